using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;

namespace Melnolin.Styles.Controls
{
    /// <summary>
    /// The help panel of a HelpCanvas; a click on a button named "Close" inside it raises CloseEvent.
    /// </summary>
    public class HelpMessage : ContentControl
    {
        public static readonly RoutedEvent CloseEvent = EventManager.RegisterRoutedEvent("Close", RoutingStrategy.Bubble, typeof(RoutedEventHandler), typeof(HelpMessage));

        public HelpMessage()
        {
            AddHandler(ButtonBase.ClickEvent, new RoutedEventHandler((sender, e) =>
            {
                if ((e.OriginalSource as FrameworkElement)?.Name == "Close")
                    RaiseEvent(new RoutedEventArgs(CloseEvent, this));
            }));
        }
    }
}
