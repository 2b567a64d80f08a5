using System.Windows;
using System.Windows.Documents;

namespace JALTENIX.App.Tools
{
    /// <summary>
    /// Run whose text can be set through a binding
    /// </summary>
    public class TBindableRun : Run
    {
        public static readonly DependencyProperty BoundTextProperty = DependencyProperty.Register("BoundText", typeof(string), typeof(TBindableRun), new PropertyMetadata(new PropertyChangedCallback(onBoundTextChanged)));

        /// <summary>
        /// The copy runs one way only. Setting Text directly does not update BoundText, and the
        /// next BoundText change overwrites it.
        /// </summary>
        private static void onBoundTextChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            ((Run)d).Text = (string)e.NewValue;
        }

        /// <summary>
        /// Bindable text of the run
        /// </summary>
        public string BoundText
        {
            get { return (string)GetValue(BoundTextProperty); }
            set { SetValue(BoundTextProperty, value); }
        }
    }
}
