/*
 * A WPF button that holds a help title, text, command and command caption as dependency properties
 * and, on each click, sends them up the element tree in a bubbling Tap event with HelpEventArgs.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;

namespace Melnolin.Styles.Controls
{
    /// <summary>
    /// A button whose click raises TapEvent carrying the help it holds, for the enclosing HelpCanvas.
    /// </summary>
    public class HelpButton : Button
    {
        /// <summary>
        /// Bubbling lets any ancestor handle Tap with one handler for HelpButton.TapEvent instead
        /// of wiring each button.
        /// </summary>
        public static readonly RoutedEvent TapEvent = EventManager.RegisterRoutedEvent("Tap", RoutingStrategy.Bubble, typeof(RoutedEventHandler), typeof(HelpButton));

        /// <summary>
        /// Registered without metadata, so each property defaults to null and can be set or bound
        /// from XAML.
        /// </summary>
        public static readonly DependencyProperty TitleProperty = DependencyProperty.Register("Title", typeof(string), typeof(HelpButton));
        public static readonly DependencyProperty TextProperty = DependencyProperty.Register("Text", typeof(string), typeof(HelpButton));
        public static readonly DependencyProperty HelpCommandProperty = DependencyProperty.Register("HelpCommand", typeof(ICommand), typeof(HelpButton));
        public static readonly DependencyProperty CommandTitleProperty = DependencyProperty.Register("CommandTitle", typeof(string), typeof(HelpButton));

        public string Title { get => (string)GetValue(TitleProperty); set => SetValue(TitleProperty, value); }
        public string Text { get => (string)GetValue(TextProperty); set => SetValue(TextProperty, value); }
        public ICommand HelpCommand { get => (ICommand)GetValue(HelpCommandProperty); set => SetValue(HelpCommandProperty, value); }
        public string CommandTitle { get => (string)GetValue(CommandTitleProperty); set => SetValue(CommandTitleProperty, value); }

        protected override void OnClick()
        {
            // base.OnClick raises Click and runs the button's own Command first; Tap comes after.
            base.OnClick();
            // The property values are read at click time, so a handler gets them as they were at
            // that moment.
            RaiseEvent(new HelpEventArgs(TapEvent, this) { Title = Title, Text = Text, Command = HelpCommand, CommandTitle = CommandTitle });
        }
    }
}
