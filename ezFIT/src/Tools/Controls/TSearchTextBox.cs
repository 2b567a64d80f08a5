using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;

namespace ezFIT.Tools.Controls
{
    /// <summary>
    /// A text box that shows LabelText in grey while it is empty.
    /// </summary>
    public class TSearchTextBox : TextBox
    {
        public static readonly DependencyProperty LabelTextProperty =
            DependencyProperty.Register("LabelText", typeof(string), typeof(TSearchTextBox),
                new PropertyMetadata(string.Empty, (d, e) => ((TSearchTextBox)d).ShowLabel()));

        /// <summary>
        /// The hint shown in the empty box, such as "Search patient".
        /// </summary>
        public string LabelText
        {
            get { return (string)GetValue(LabelTextProperty); }
            set { SetValue(LabelTextProperty, value); }
        }

        protected override void OnTextChanged(TextChangedEventArgs e)
        {
            base.OnTextChanged(e);
            ShowLabel();
        }

        /// <summary>
        /// The label is painted as the background of the empty box.
        /// </summary>
        private void ShowLabel()
        {
            if (string.IsNullOrEmpty(Text))
            {
                TextBlock label = new TextBlock { Text = LabelText, Foreground = Brushes.Gray, Margin = new Thickness(2, 0, 0, 0) };
                Background = new VisualBrush(label) { Stretch = Stretch.None, AlignmentX = AlignmentX.Left };
            }
            else
            {
                ClearValue(BackgroundProperty);
            }
        }
    }
}
