/*
 * Builds a printable WPF FlowDocument listing patients. The constructor stores the list and at
 * once calls GenerateReport. GenerateReport replaces the document with a fresh one, applies the
 * shared blank layout from TFlowDocHelper, adds a header with a logo and the localized title, and
 * then adds a section holding one table. The table has a styled header row and one data row per
 * patient with name, phones and email, on alternating background brushes. Setting PatientList does
 * not rebuild the document, so GenerateReport must be called again after changing it.
 */
using System;
using System.Collections.Generic;
using System.Security.Principal;
using JALTENIX.Patient.PatientInfo;
using System.Windows.Controls;
using JALTENIX.App.Localization;
using MigraDocCore.Rendering;
using JALTENIX.App.Tools;
using System.Windows.Documents;

namespace ezFIT.Reports
{
    public class TPatientListReport
    {
        private TPatientList _PatientList;
        private FlowDocument _doc = new FlowDocument();

        /// <summary>
        /// Each GenerateReport call replaces the document, so a reference read before a rebuild
        /// still points at the old document.
        /// </summary>
        public FlowDocument Document { get { return _doc; } set { _doc = value; } }
        public TPatientList PatientList
        {
            get { return _PatientList; }
            set { _PatientList = value; }
        }
        public TPatientListReport() : this(new TPatientList()) { }
        public TPatientListReport(TPatientList aPatientList)
        {
            _PatientList = aPatientList;

            GenerateReport();
        }

        public void GenerateReport()
        {
            // Starting from a new document keeps repeated calls from stacking a second header and
            // table onto the old blocks.
            _doc = new FlowDocument();

            // The blank layout is applied before any block is added, and the header goes in before
            // the details, which is the order they appear on the page.
            TFlowDocHelper.GenReportBlank(_doc);
            _doc.Blocks.Add(TFlowDocHelper.GenReportHeader(GetCompanyLogo(),Resources.rsPatientList));
            _doc.Blocks.Add(GenReportDetails());
        }

        private Image GetCompanyLogo()
        {
            Image img = new Image();

            // Loads the logo from a resource compiled into the application assembly through a pack
            // URI; it is drawn 120 device-independent units wide with a 5-unit margin on every
            // side.
            Uri resourceUri = new Uri("pack://application:,,,/ezFIT;component/images/logos/Welnedor-Logo-Blue-248x76.png", UriKind.RelativeOrAbsolute);
            System.Windows.Media.Imaging.BitmapImage imgSource = new System.Windows.Media.Imaging.BitmapImage(resourceUri);
            img.Source = imgSource;
            img.Width = 120;
            img.Margin = new System.Windows.Thickness(5);

            return img;
        }

        private Section GenReportDetails()
        {
            Section section = new Section();

            section.Blocks.Add(GeneratePatientListTable());

            return section;
        }

        private Table GeneratePatientListTable()
        {
            Table table = new Table();
            TFlowDocHelper.FormatTable(table);

            List<string> rowData;

            int numCols = 4;
            // The two brushes passed here are the same pair used below to shade alternating data
            // rows.
            TFlowDocHelper.GenTableColumns(table, numCols, System.Windows.Media.Brushes.WhiteSmoke, System.Windows.Media.Brushes.Lavender, true);

            List<string> tableColNames = new List<string>() { Resources.rsPatient, Resources.rsTelephone, Resources.rsEmail };
            TFlowDocHelper.GenTableHeaderRow(table, tableColNames, System.Windows.Media.Brushes.White, System.Windows.Media.Brushes.SteelBlue);

            bool isShadingEnabled = true;

            #region Rows for each patient summaryInfo
            // Rows follow list order and shading alternates by index: rows 0, 2 and 4 get
            // WhiteSmoke, and rows 1, 3 and 5 get Lavender.
            for (int index = 0; index < PatientList.Count; index++)
            {
                rowData = new List<string> { PatientList[index].FullName, PatientList[index].ContactInfo.Phones, PatientList[index].ContactInfo.Email };

                if (isShadingEnabled == true)
                {
                    if (index % 2 == 0)
                    {
                        TFlowDocHelper.GenTableDataRow(table, rowData, System.Windows.Media.Brushes.Black, System.Windows.Media.Brushes.WhiteSmoke);
                    }
                    else
                    {
                        TFlowDocHelper.GenTableDataRow(table, rowData, System.Windows.Media.Brushes.Black, System.Windows.Media.Brushes.Lavender);
                    }
                }
            }
            #endregion

            return table;
        }
    }
}
