// Stand-in for Xceed.Wpf.Toolkit.WatermarkTextBox of the Extended WPF Toolkit (not served here): a
// plain WPF TextBox that holds its Watermark (the hint for an empty box) without showing it.
using System.Windows;
using System.Windows.Controls;

namespace Xceed.Wpf.Toolkit
{
    /// <summary>
    /// A text box with a watermark.
    /// </summary>
    public class WatermarkTextBox : TextBox
    {
        public static readonly DependencyProperty WatermarkProperty = DependencyProperty.Register("Watermark", typeof(object), typeof(WatermarkTextBox), new PropertyMetadata(null));

        /// <summary>
        /// The hint for an empty box.
        /// </summary>
        public object Watermark
        {
            get { return GetValue(WatermarkProperty); }
            set { SetValue(WatermarkProperty, value); }
        }
    }
}
