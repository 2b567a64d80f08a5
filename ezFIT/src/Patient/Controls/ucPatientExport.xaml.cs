/*
 * Turns the export panel's three list selections into one view-model export call. The target
 * format list chooses the export method family. The patient source list chooses between the
 * selected patient and the whole patient list. The post-action list's index is passed through as
 * the follow-up action. Nothing is exported while the data context is null, and clicking a post
 * action collapses the advanced options expander.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using JALTENIX.App.Types;
using JALTENIX.App.ViewModel;

namespace ezFIT.Patient.Controls
{
    /// <summary>
    /// Interaction logic for ucPatientExport.xaml
    /// </summary>
    public partial class ucPatientExport : UserControl
    {
        public ucPatientExport()
        {
            InitializeComponent();
        }

        private void UserControl_DataContextChanged(object sender, DependencyPropertyChangedEventArgs e)
        {
        }

        /// <summary>
        /// Collapses the expander once a post action is clicked, so the advanced options are hidden
        /// again.
        /// </summary>
        private void lsExportPostActions_MouseLeftButtonUp(object sender, MouseButtonEventArgs e)
        {
            expAdvancedOptions.IsExpanded = false;
        }

        #region Export Data

        private void btnExportData_Click(object sender, RoutedEventArgs e)
        {
            if (this.DataContext != null)
            {
                // The list index is cast straight to the enum, so the list's item order must match
                // TDataExportPostAction's numeric values.
                TDataExportPostAction postAction = (TDataExportPostAction)lstExportPostActions.SelectedIndex;

                // Indices 0 to 3 select ezFIT CSV, NOAHlink CSV, ezFIT database and Noah 4 XML.
                // Any other format index, or any patient source index other than 0 or 1, exports
                // nothing.
                switch (lstTargetFormat.SelectedIndex)
                {
                    case 0: // ezFIT CSV
                        switch (lstPatientSource.SelectedIndex)
                        {
                            case 0: // Selected Patient Details
                                ((TAppViewModel)this.DataContext).ExportPatientDemographicDataToCSV(TDataExportTargetPlatform.EzFITCSV, postAction);
                                break;
                            case 1: // Patient List Details
                                ((TAppViewModel)this.DataContext).ExportPatientListDemographicDataToCSV(TDataExportTargetPlatform.EzFITCSV, postAction);
                                break;
                        }
                        break;
                    // Both CSV targets call the same demographic export methods and differ only in
                    // the platform value passed.
                    case 1: //NOAHlink CSV
                        switch (lstPatientSource.SelectedIndex)
                        {
                            case 0: // Selected Patient Details
                                ((TAppViewModel)this.DataContext).ExportPatientDemographicDataToCSV(TDataExportTargetPlatform.dxNoahLink, postAction);
                                break;
                            case 1: // Patient List Details
                                ((TAppViewModel)this.DataContext).ExportPatientListDemographicDataToCSV(TDataExportTargetPlatform.dxNoahLink, postAction);
                                break;
                        }
                        break;
                    // The database and XML targets export full patient data rather than
                    // demographics, and take no platform argument.
                    case 2: // ezFIT Database
                        switch (lstPatientSource.SelectedIndex)
                        {
                            case 0: // Selected Patient Details
                                ((TAppViewModel)this.DataContext).ExportPatientFullData(postAction);
                                break;
                            case 1: // Patient List Details
                                ((TAppViewModel)this.DataContext).ExportPatientListFullData(postAction);
                                break;
                        }
                        break;
                    case 3: // Noah 4 XML
                        switch (lstPatientSource.SelectedIndex)
                        {
                            case 0: // Selected Patient Details
                                ((TAppViewModel)this.DataContext).ExportPatientFullDataToNoah4Xml(postAction);
                                break;
                            case 1: // Patient List Details
                                ((TAppViewModel)this.DataContext).ExportPatientListFullDataToNoah4Xml(postAction);
                                break;
                        }
                        break;
                }
            }
        }
        #endregion
    }
}
