/*
 * A WPF content control that shows a help message and lets the user drag it around, placing it
 * with Canvas Right and Top values. Routed events bubbling up from descendants drive it. A help
 * button tap copies the title, text, command and command title from HelpEventArgs into dependency
 * properties and shows the message. A close event collapses the message, and thumb drag deltas
 * move it. Both dragging and resizing clamp the position so the message stays inside the control's
 * actual size.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;

namespace Melnolin.Styles.Controls
{
    /// <summary>
    /// The template must supply a HelpMessage with this name; OnApplyTemplate looks it up to get
    /// the element that gets moved and clamped.
    /// </summary>
    [TemplatePart(Name = "PART_HELPMESSAGE", Type = typeof(HelpMessage))]
    public class HelpCanvas : ContentControl
    {
        /// <summary>
        /// Set in OnApplyTemplate; null until a template is applied, or when the template has no
        /// HelpMessage named PART_HELPMESSAGE.
        /// </summary>
        private HelpMessage _helpMessage;

        /// <summary>
        /// Defaults to Collapsed, so the message stays hidden until a help button tap.
        /// </summary>
        public static readonly DependencyProperty HelpMessageVisibilityProperty = DependencyProperty.Register("HelpMessageVisibility",
            typeof (Visibility), typeof (HelpCanvas), new PropertyMetadata(Visibility.Collapsed));

        public static readonly DependencyProperty HelpMessageTextProperty = DependencyProperty.Register("HelpMessageText",
            typeof(string), typeof(HelpCanvas), new PropertyMetadata(null));

        public static readonly DependencyProperty HelpMessageCommandProperty = DependencyProperty.Register("HelpMessageCommand",
            typeof(System.Windows.Input.ICommand), typeof(HelpCanvas), new PropertyMetadata(null));

        public static readonly DependencyProperty HelpMessageTitleProperty = DependencyProperty.Register("HelpMessageTitle",
            typeof(string), typeof(HelpCanvas), new PropertyMetadata(null));

        public static readonly DependencyProperty HelpCommandTitleProperty = DependencyProperty.Register("HelpCommandTitle",
            typeof(string), typeof(HelpCanvas), new PropertyMetadata(null));

        public HelpCanvas()
        {
            // Handlers added on the control itself receive these events as they bubble from any
            // descendant, whether in the content or in the template.
            AddHandler(Thumb.DragDeltaEvent, new RoutedEventHandler(DragDeltaRoutedEventHandler));
            AddHandler(HelpButton.TapEvent, new RoutedEventHandler(HelpButtonTapRoutedEventHandler));
            AddHandler(HelpMessage.CloseEvent, new RoutedEventHandler(HelpMessageCloseRoutedEventHandler));
            AddHandler(SizeChangedEvent, new RoutedEventHandler(SizeChangeRoutedEventHandler));
        }

        private void SizeChangeRoutedEventHandler(object sender, RoutedEventArgs e)
        {
            // Update the helpmessage position on changes to the canvas so that it stays within the canvas.
            if (_helpMessage == null)
                return;

            var currentRight = Canvas.GetRight(_helpMessage);
            var currentTop = Canvas.GetTop(_helpMessage);

            // NaN means Canvas.Right was never set on the message, so 10 is used as the starting
            // offset before clamping.
            if (double.IsNaN(currentRight))
                currentRight = 10;

            if (double.IsNaN(currentTop))
                currentTop = 10;

            Canvas.SetRight(_helpMessage, CoerceRight(currentRight));
            Canvas.SetTop(_helpMessage, CoerceTop(currentTop));

        }

        private void HelpMessageCloseRoutedEventHandler(object sender, RoutedEventArgs e)
        {
            // Only the visibility changes; title, text and command keep their values until the
            // next tap replaces them.
            HelpMessageVisibility = Visibility.Collapsed;
        }

        public Visibility HelpMessageVisibility
        {
            get { return (Visibility)GetValue(HelpMessageVisibilityProperty); }
            set { SetValue(HelpMessageVisibilityProperty, value); }
        }


        public string HelpMessageText
        {
            get { return (string)GetValue(HelpMessageTextProperty); }
            set { SetValue(HelpMessageTextProperty, value); }
        }

        public System.Windows.Input.ICommand HelpMessageCommand
        {
            get { return (System.Windows.Input.ICommand)GetValue(HelpMessageCommandProperty); }
            set { SetValue(HelpMessageCommandProperty, value); }
        }

        public string HelpMessageTitle
        {
            get { return (string)GetValue(HelpMessageTitleProperty); }
            set { SetValue(HelpMessageTitleProperty, value); }
        }

        public string HelpCommandTitle
        {
            get { return (string)GetValue(HelpCommandTitleProperty); }
            set { SetValue(HelpCommandTitleProperty, value); }
        }

        private void HelpButtonTapRoutedEventHandler(object sender, RoutedEventArgs e)
        {
            // A tap whose args are not HelpEventArgs still shows the message, with whatever title
            // and text were set before.
            var args = e as HelpEventArgs;

            if (args != null)
            {
                HelpMessageTitle = args.Title;
                HelpMessageText = args.Text;
                HelpMessageCommand = args.Command;
                HelpCommandTitle = args.CommandTitle;
            }

            HelpMessageVisibility = Visibility.Visible;
        }

        private void DragDeltaRoutedEventHandler(object sender, RoutedEventArgs e)
        {
            var originalSource = e.OriginalSource as FrameworkElement;

            // Only drags from an element named "Thumb" move the message, so other thumbs such as
            // scrollbar thumbs are ignored; a source that is not a FrameworkElement is not
            // filtered.
            if (originalSource != null && originalSource.Name != "Thumb") return;

            var args = e as DragDeltaEventArgs;
            if (args != null)
            {
                // Set the right and set value for the message

                var currentRight = Canvas.GetRight(_helpMessage);
                var currentTop = Canvas.GetTop(_helpMessage);

                if (double.IsNaN(currentRight))
                    currentRight = 10;

                if (double.IsNaN(currentTop))
                    currentTop = 10;

                // Right is measured from the right edge, so a drag to the right lowers it: Right
                // 50 with HorizontalChange +20 becomes 30. Top grows with VerticalChange.
                Canvas.SetRight(_helpMessage, CoerceRight(currentRight - args.HorizontalChange));
                Canvas.SetTop(_helpMessage, CoerceTop(currentTop + args.VerticalChange));

            }
        }

        private double CoerceTop(double top)
        {
            // Example: control height 400 and message height 100 give a maximum of 300, so 350
            // becomes 300 and -5 becomes 0. The lower bound is checked first, so if the message is
            // taller than the control, a negative input gives 0.
            var maxHeight = ActualHeight - _helpMessage.ActualHeight;
            if (top < 0)
                return 0;
            if (top > maxHeight)
                return maxHeight;
            return top;
        }

        private double CoerceRight(double right)
        {
            // Same clamping as CoerceTop, applied to width: a control 600 wide with a message 200
            // wide limits Right to the range 0 to 400.
            var maxWidth = ActualWidth - _helpMessage.ActualWidth;
            if (right < 0)
                return 0;
            if (right > maxWidth)
                return maxWidth;
            return right;
        }

        public override void OnApplyTemplate()
        {
            // The as-cast yields null when the part is missing or is not a HelpMessage, and the
            // size handler then does nothing.
            _helpMessage = GetTemplateChild("PART_HELPMESSAGE") as HelpMessage;
        }

        static HelpCanvas()
        {
            // Makes WPF look for a default style keyed by HelpCanvas instead of the ContentControl
            // style, so the template containing PART_HELPMESSAGE is applied.
            DefaultStyleKeyProperty.OverrideMetadata(typeof(HelpCanvas), new FrameworkPropertyMetadata(typeof(HelpCanvas)));
        }
    }
}
