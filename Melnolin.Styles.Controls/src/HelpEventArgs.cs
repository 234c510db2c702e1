/*
 * Routed event arguments for HelpButton's Tap event, holding the help title, text, command and
 * command caption.
 */
using System.Windows;
using System.Windows.Input;

namespace Melnolin.Styles.Controls
{
    public class HelpEventArgs : RoutedEventArgs
    {
        public HelpEventArgs(RoutedEvent routedEvent, object source) : base(routedEvent, source)
        {
        }

        /// <summary>
        /// Init-only, so handlers further up the route can read but not change them.
        /// </summary>
        public string Title { get; init; }
        public string Text { get; init; }
        public ICommand Command { get; init; }
        public string CommandTitle { get; init; }
    }
}
