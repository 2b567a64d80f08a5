using System.Windows;
using System.Windows.Controls;
using ezFIT.Patient;
using ezFIT.Fitting;
using ezFIT.Properties;
using JALTENIX.Patient.PatientInfo;
using JALTENIX.Fitting;
using JALTENIX.Products.Specifications;
using JALTENIX.Instrument.Circuit;
using JALTENIX.App.Types;
using JALTENIX.Fitting.Prescriptions;
using ezFIT.Fitting.Controls;

namespace ezFIT.Fitting.Solutions
{
    /// <summary>
    /// User control for the Basic solutions.
    /// Shows the feedback management, comfort control or speech clarity
    /// controls, depending on the selected category tab.
    /// </summary>
    public partial class ucSolutionsBasic : UserControl
    {
        /// <summary>
        /// Class Constructor
        /// </summary>
        public ucSolutionsBasic()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Called when the Basic Solution Category is changed.
        /// -- Change the visibility of the solution and controls
        /// -- accordingly
        /// </summary>
        private void tcBasicSolutionsCategory_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            // SelectionChanged can fire inside InitializeComponent when the first tab gets
            // selected, before the controls declared later in the XAML are assigned; this check
            // skips that early call, and the XAML's initial Visibility values cover it.
            if (ctrlFeedbackMgmt != null)
            {
                // Collapse all three first so at most one stays visible; with no selected tab
                // (index -1) none is shown.
                ctrlFeedbackMgmt.Visibility = System.Windows.Visibility.Collapsed;
                ctrlComfortControl.Visibility = System.Windows.Visibility.Collapsed;
                ctrlSpeechClarity.Visibility = System.Windows.Visibility.Collapsed;

                // Indices follow the TabItem order in the XAML, so reordering tabs means updating
                // these cases.
                switch (tcBasicSolutionsCategory.SelectedIndex)
                {
                    case 0:
                        ctrlFeedbackMgmt.Visibility = System.Windows.Visibility.Visible;
                        break;
                    case 1:
                        ctrlComfortControl.Visibility = System.Windows.Visibility.Visible;
                        break;
                    case 2:
                        ctrlSpeechClarity.Visibility = System.Windows.Visibility.Visible;
                        break;                    
                }
            }
        }
    }
}
