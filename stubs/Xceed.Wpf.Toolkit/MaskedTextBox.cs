// Stand-in for Xceed.Wpf.Toolkit.MaskedTextBox of the Extended WPF Toolkit (not served here): a
// plain WPF TextBox that holds its Mask (for instance "(999) 999-9999") without applying it, so
// its text is what was typed.
using System.Windows;
using System.Windows.Controls;

namespace Xceed.Wpf.Toolkit
{
    /// <summary>
    /// A text box with an input mask.
    /// </summary>
    public class MaskedTextBox : TextBox
    {
        public static readonly DependencyProperty MaskProperty = DependencyProperty.Register("Mask", typeof(string), typeof(MaskedTextBox), new PropertyMetadata(string.Empty));

        /// <summary>
        /// The input mask.
        /// </summary>
        public string Mask
        {
            get { return (string)GetValue(MaskProperty); }
            set { SetValue(MaskProperty, value); }
        }
    }
}
