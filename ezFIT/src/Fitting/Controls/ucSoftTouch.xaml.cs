/*
 * Binds its SoftTouch child to the custom parameter named SoftTouch whenever the DataContext
 * becomes a TFittingViewModel, then passes that model's detection results to CollapseSide.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using JALTENIX.App.Types;
using JALTENIX.App.ViewModel;
using ezFIT.Tools;

namespace ezFIT.Fitting.Controls
{
    /// <summary>
    /// Interaction logic for ucSoftTouch.xaml: the SoftTouch custom parameter of each detected
    /// instrument.
    /// </summary>
    public partial class ucSoftTouch : UserControl
    {
        public ucSoftTouch()
        {
            InitializeComponent();
        }

        private void UserControl_DataContextChanged(object sender, DependencyPropertyChangedEventArgs e)
        {
            // Other DataContext values, null included, are ignored.
            if (DataContext is TFittingViewModel)
            {
                try
                {
                    TBindingTools.BindControl(DataContext, SoftTouch, "SoftTouch", TParamType.Custom);
                    SoftTouch.CollapseSide(((TFittingViewModel)DataContext).Fitting.DetectedResults);
                }
                catch (Exception ex)
                {
                    // A binding failure is shown in a message box rather than thrown, so the
                    // DataContext change still completes; a throw from BindControl also skips
                    // CollapseSide.
                    MessageBox.Show(String.Format("SetDataBinding(): Failed to set data binding for ucSoftTouch control. \n\r\n\rException: {0}", ex));
                }
            }
        }
    }
}
