/*
 * Builds a fitting report for a left/right pair of instruments and sends it to screen, printer,
 * PDF or file. When the reports tab loads, the control applies company styling and resets its
 * per-side parameter lists. It then copies each supported instrument's memory and custom
 * parameters into those lists and fills the report sections with formatted tables. The table
 * builders and GenerateReportFittingDataDictionary read instrument values through the
 * GetParamMemory accessors, which read only those copied lists, so the copy must run before any
 * table or dictionary entry is built. Printing and PDF export build a separate key/value report
 * from the same view model and hand it to TPdfDoc.
 */
using System;
using System.Collections.Generic;
using System.Windows.Controls;
using System.Windows.Media;
using System.Windows;
using System.Resources;
using System.Windows.Documents;
using System.Windows.Media.Imaging;
using Microsoft.Win32;
using System.IO;
using System.Windows.Markup;
using System.Windows.Xps;
using System.Printing;
using System.Xml.Serialization;

using JALTENIX.App.Logging;
using JALTENIX.Fitting;
using JALTENIX.App.Customization;
using JALTENIX.App.Tools;
using JALTENIX.App.Localization;
using JALTENIX.App.Types;
using JALTENIX.Instrument.Circuit;
using JALTENIX.Patient.AudiologicalInfo;
using JALTENIX.App.ViewModel;
using Localized = JALTENIX.App.Localization.Resources;

namespace ezFIT.Reports
{
    public partial class ucReports : UserControl
    {

        #region Report members declaration

        /// <summary>
        /// File name passed to every TAppLog call in this class, so all start, end and exception
        /// messages from the report code go to the same log.
        /// </summary>
        private const string LogPath = "JALTENIX.Log.txt";
        /// <summary>
        /// Sentinel meaning a measurement was not taken. The audiometry table shows an empty cell
        /// instead of the number: 35 prints as "35dB", -11 prints as nothing. The dictionary export
        /// does not check it and writes -11 as is.
        /// </summary>
        private const int NotTested = -11;

        /// <summary>
        /// Exposes the flowdocReport document itself, which is the same instance the zip save
        /// writes and the parameterless PrintFittingReport paginates.
        /// </summary>
        public FlowDocument Report
        {
            get { return flowdocReport; }
        }

        // Images

        private Image[] _imgAudiograms = new Image[2];
        /// <summary>
        /// Two audiogram images indexed by side value, 0 and 1. GenerateAudiogramTable reads both
        /// slots and copies only their Source into new Image objects, so a replacement array must
        /// still have at least two non-null elements.
        /// </summary>
        public Image[] ImgAudiograms
        {
            get { return _imgAudiograms; }
            set { _imgAudiograms = value; }
        }

        /// <summary>
        /// Fitting chart images indexed by (int)EarSide in GenerateFittingDetailsTable. Only the
        /// Source of each is used, so the same Image can feed several report rebuilds.
        /// </summary>
        private Image[] _imgFittingCharts = new Image[2];
        public Image[] ImgFittingCharts
        {
            get { return _imgFittingCharts; }
            set { _imgFittingCharts = value; }
        }

        /// <summary>
        /// Product images indexed by (int)EarSide in GenerateInstrumentGeneralSettingsTable. A
        /// replaced array needs an element for each side that has an instrument.
        /// </summary>
        private Image[] _imgProducts = new Image[2];
        public Image[] ImgProducts
        {
            get { return _imgProducts; }
            set { _imgProducts = value; }
        }

        // Params

        private TParameterList[][]  _MemParams = new TParameterList[2][]; // [aSide][allmem params]
        /// <summary>
        /// Together with _MemParams above, these hold the report's private copies of instrument
        /// parameters. The first index is the side and the second is the memory slot. The
        /// GetParamMemory and GetParamCustom accessors read only these copies and never the live
        /// instrument.
        /// </summary>
        private TParameterList[][]  _CustomMemParams = new TParameterList[2][]; // [aSide][allmem params]
        /// <summary>
        /// One custom parameter list per side, not per memory, filled from the instrument's
        /// parameterless GetParamCustom.
        /// </summary>
        private TParameterList[]    _CustomParams = new TParameterList[2]; // [aSide]

        #endregion

        #region Constructors

        /// <summary>
        /// Allocates two slots of every per-side array and fixes the memory dimension at five. An
        /// instrument reporting MaxMemories above five would index past these arrays in the copy
        /// loops.
        /// </summary>
        public ucReports()
        {
            InitializeComponent();

            for(ushort i=0; i < 2; i++)
            {
                _imgAudiograms[i] = new Image();
                _imgFittingCharts[i] = new Image();
                _imgProducts[i] = new Image();
                _MemParams[i] = new TParameterList[5]; // Max 5 memory
                _CustomMemParams[i] = new TParameterList[5]; // Max 5 memory
                // Starts with an empty list so GetParamCustom by side has something to index
                // before the first copy.
                _CustomParams[i] = new TParameterList();
            }

            //Add the event handler for handling hyperlink clicks
            this.AddHandler(Hyperlink.RequestNavigateEvent, new RoutedEventHandler(OnNavigationRequest));
        }
        
        #endregion

        #region Event Handlers

        // User control
        private void UserControl_Loaded(object sender, RoutedEventArgs e)
        {
            // Both controls are collapsed on every load, so btnSaveReport_Click cannot be reached
            // from the UI. The print and PDF handlers still read chkPrnRptAllPatients.IsChecked,
            // so its initial state decides whether the patient list is printed.
            btnSaveReport.Visibility = Visibility.Collapsed;
            chkPrnRptAllPatients.Visibility = Visibility.Collapsed;
        }

        //This methid would cause the required browser to open up pointing the required URI
        public void OnNavigationRequest(object sender, RoutedEventArgs e)
        {
            // The handler is registered on the whole control for the bubbling RequestNavigate
            // event, so any Hyperlink inside the report arrives here. Sources that are not a
            // Hyperlink are ignored.
            Hyperlink hl = e.OriginalSource as Hyperlink;
            if (hl != null)
            {
                // Process.Start with a URI string hands it to the operating system's default
                // handler for that scheme, outside the application.
                System.Diagnostics.Process.Start(hl.NavigateUri.ToString());
            }
        }
        
        // Tabs
        private void tabReports_Loaded(object sender, RoutedEventArgs e)
        {
            // The order matters. Customization only styles the header. The two Initialize calls
            // replace every parameter list with an empty one. The report generation then copies
            // fresh values in. Running the resets after generation would leave the accessors
            // reading empty lists.
            LoadReportCustomizations();
            InitializeMemParams();
            InitializeCustomParams();
            GenerateReportFittingDataFlowDoc();
        }

        // Reports Tab group
        private void LoadReportCustomizations()
        {
            if (this.DataContext != null)
            {
                // Builds a pack URI into the application's resources from the company code, so
                // each customization shows its own logo file, for example logo-<code>.png.
                TGraphics.UpdateImage(imgCompanyLogo, String.Format("pack://application:,,,/ezFIT;component/images/custom/logos/logo-{0}.png", ((TAppViewModel)this.DataContext).AppCustomization.Company.Code));

                // One company code gets a lavender header background and every other code gets a
                // transparent one.
                switch (((TAppViewModel)this.DataContext).AppCustomization.Company.Code)
                {
                    case TCustomCompany.Welnedor:
                        this.sectionReportHeader.Background = Brushes.Lavender;
                        break;
                    default:
                        this.sectionReportHeader.Background = Brushes.Transparent;
                        break;
                }
            }
        }

        /// <summary>
        /// Replaces every memory slot on both sides with a new empty list, dropping any parameters
        /// copied by an earlier report run. Slots beyond an instrument's MaxMemories stay as empty
        /// lists rather than null.
        /// </summary>
        private void InitializeMemParams()
        {
            for (ushort aSide = 0; aSide < 2; aSide++)
            {
                for (ushort aMem = 0; aMem < _MemParams[aSide].Length; aMem++)
                {
                    _MemParams[aSide][aMem] = new TParameterList();
                }
            }
        }

        /// <summary>
        /// Resets the per-side custom list and each per-memory custom list in the same way as
        /// InitializeMemParams resets the memory lists.
        /// </summary>
        private void InitializeCustomParams()
        {
            for (ushort aSide = 0; aSide < 2; aSide++)
            {
                _CustomParams[aSide] = new TParameterList();
                for (ushort aMem = 0; aMem < _CustomMemParams[aSide].Length; aMem++)
                {
                    _CustomMemParams[aSide][aMem] = new TParameterList();
                }
            }
        }

        private void btnWebsite_Click(object sender, RoutedEventArgs e)
        {
            // The company's website opens in the application's own browser window.
            if (this.DataContext != null)
            {
                // Owner ties the browser window to the window hosting this control, so it closes
                // and minimizes with it. The URL comes from the same company customization used
                // for the logo.
                ezFIT.Tools.winWebBrowser lBrowser = new ezFIT.Tools.winWebBrowser() { Owner = Window.GetWindow(this) };
                lBrowser.URL = ((TAppViewModel)this.DataContext).AppCustomization.Company.Website;
                lBrowser.Show();
            }
        }

        /// <summary>
        /// Saves the on-screen report as a XamlPackage, which is a zip-based package, hence the
        /// .zip default. The suggested path is in the user's temp folder.
        /// </summary>
        private void btnSaveReport_Click(object sender, RoutedEventArgs e)
        {
            SaveFileDialog saveFileDialog = new SaveFileDialog()
            {
                FileName = System.IO.Path.GetTempPath() + "FittingReport.zip", 
                DefaultExt = ".zip", 
                Filter = Localized.rsReportDocuments + " (.zip)|*.zip"
            };

            if (saveFileDialog.ShowDialog() == true)
            {
                FlowDocument dataDoc = flowdocReport;
                // The range spans the whole document, so the saved package contains every section,
                // including the instrument tables added at generation time.
                TextRange textRange = new TextRange(dataDoc.ContentStart, dataDoc.ContentEnd);

                // File.Create overwrites an existing file of the same name. The using block closes
                // the stream before the confirmation message appears.
                using (FileStream fileStream = System.IO.File.Create(saveFileDialog.FileName))
                {
                    textRange.Save(fileStream, DataFormats.XamlPackage);
                }
                MessageBox.Show(String.Format(Localized.rsReportWasSavedToX, saveFileDialog.FileName));
            }
        }

        /// <summary>
        /// The two checks are independent. With both boxes ticked, the patient list print dialog
        /// runs first and then the PDF save dialog. With neither ticked, the click does nothing.
        /// </summary>
        private void btnSaveReportToPDF_Click(object sender, RoutedEventArgs e)
        {
            if (chkPrnRptAllPatients.IsChecked == true)
            {
                PrintPatientList();
            }
            if (chkPrnRptFittingSession.IsChecked == true)
            {
                // Uses the overload that builds the report from the live dictionary.
                // DisplayDocument keeps its default of false, so the saved PDF is not opened
                // afterwards.
                SaveReportToPDF();

            }
        }

        /// <summary>
        /// Mirrors the PDF handler, but the fitting session goes through PrintReport, which prints
        /// the PDF-style report built by TPdfDoc rather than the on-screen flow document.
        /// </summary>
        private void btnPrintReport_Click(object sender, RoutedEventArgs e)
        {
            if (chkPrnRptAllPatients.IsChecked == true)
            {
                PrintPatientList();
            }
            if (chkPrnRptFittingSession.IsChecked == true)
            {
                PrintReport();
            }
        }

        /// <summary>
        /// Writes the report dictionary as XML to a timestamped file in the user's Personal folder,
        /// named "&lt;reports&gt;-yyyyMMdd-HHmmss.xml", then reads the file back and returns its
        /// content as a string. The file stays on disk after the call.
        /// </summary>
        private string GenReportXml()
        {
            string appDataPath = System.Environment.GetFolderPath(System.Environment.SpecialFolder.Personal);
            string filename = string.Format("{0}-{1:yyyyMMdd-HHmmss}.xml", Localized.rsReports, System.DateTime.Now);
            string tempFilePath = System.IO.Path.Combine(appDataPath, filename);
            GenerateReportFittingDataXml(tempFilePath);
            return TXmlTools.LoadFromXmlFile(tempFilePath);
        }

        /// <summary>
        /// Prints the view model's whole patient list through TPatientListReport. Nothing is
        /// printed if the dialog is cancelled or there is no DataContext. The job name is the
        /// localized list title plus today's date in yyyy-MM-dd form.
        /// </summary>
        private void PrintPatientList()
        {
            try
            {
                #region Print Profile
                PrintDialog printDialog = new PrintDialog();
                if (printDialog.ShowDialog() == true)
                {
                    if (this.DataContext != null)
                    {
                        // Create a patient list report
                        TPatientListReport PatientListRpt = new TPatientListReport(((TAppViewModel)this.DataContext).PatientList);

                        // Print document
                        printDialog.PrintDocument(((IDocumentPaginatorSource)PatientListRpt.Document).DocumentPaginator, String.Format("{0} - {1}", Localized.rsPatientList, System.DateTime.Today.ToString("yyyy-MM-dd")));
                    }
                }
                #endregion
            }
            catch (Exception ex)
            {
                // Any failure in the dialog, report construction or printing is logged under this
                // method's name and then shown with the full exception text, including the stack
                // trace, in an error box.
                TAppLog.LogException("ucReports.PrintPatientList", ex, LogPath);
                MessageBox.Show(String.Format("ucReports.PrintPatientList(): \n\r{0}", ex), Localized.rsFittingReport, MessageBoxButton.OK, MessageBoxImage.Error);
            }
        }

        /// <summary>
        /// Prints the on-screen flowdocReport directly through the WPF print dialog. The user may
        /// pick a page range in the dialog. The job title combines the localized report title, the
        /// patient's reversed full name and today's date.
        /// </summary>
        private void PrintFittingReport()
        {
            try
            {
                #region Print Profile
                PrintDialog printDialog = new PrintDialog();
                printDialog.PageRangeSelection = PageRangeSelection.AllPages;
                printDialog.UserPageRangeEnabled = true;
                if (printDialog.ShowDialog() == true)
                {
                    if (this.DataContext != null)
                    {
                        // Switching the viewer to two-page mode changes the on-screen viewer and
                        // stays in effect after printing.
                        flowdocReportViewer.ViewingMode = FlowDocumentReaderViewingMode.TwoPage;
                        // Trim removes surrounding blanks so the job title has no stray spaces
                        // around the name. A patient with an empty name gives a title with an
                        // empty middle part.
                        string memo = ((TAppViewModel)this.DataContext).Patient.FullNameReversed.Trim();
                        string title = String.Format("{0} - {1} - {2}", Localized.rsFittingReport, memo, System.DateTime.Today.ToString("yyyy-MM-dd"));
                        printDialog.PrintDocument(((IDocumentPaginatorSource)flowdocReport).DocumentPaginator, title);
                    }
                }
                #endregion
            }
            catch (Exception ex)
            {
                TAppLog.LogException("ucReports.PrintFittingReport", ex, LogPath);
                MessageBox.Show(String.Format("ucReports.PrintFittingReport(): \n\r{0}", ex), Localized.rsFittingReport, MessageBoxButton.OK, MessageBoxImage.Error);
            }
            
        }

        /// <summary>
        /// Prints a copy of the given document so that the page size and padding set below do not
        /// change the original's on-screen layout. CreateXpsDocumentWriter with a ref imageable
        /// area opens the standard print dialog and fills in the chosen printer's printable area.
        /// </summary>
        private void PrintFittingReport(FlowDocument document)
        {

            FlowDocument copy = new FlowDocument();
            SerializeDocument(document, copy);

            PrintDocumentImageableArea imageableArea = null;
            XpsDocumentWriter xpsWriter = PrintQueue.CreateXpsDocumentWriter(ref imageableArea);


            // Both values come back null when the user cancels the dialog, so nothing is printed
            // in that case.
            if (xpsWriter != null && imageableArea != null)
            {
                // Apply information from the printable area to the flow document.
                DocumentPaginator paginator = ((IDocumentPaginatorSource)copy).DocumentPaginator;
                // The page size is the full media size. The unprintable edges are handled through
                // padding rather than by shrinking the page.
                paginator.PageSize = new Size(imageableArea.MediaSizeWidth, imageableArea.MediaSizeHeight);
                // 72 device-independent units is three quarters of an inch at 96 units per inch.
                // It is the minimum margin on every side.
                Thickness pagePadding = new Thickness(72);

                // Each margin is the larger of the printer's unprintable edge and 72. For example,
                // media 816 wide with origin 12 and extent 792 leaves 816-(12+792)=12 on the
                // right, so both left and right become 72. A printer with origin 90 would get a
                // left margin of 90.
                copy.PagePadding = new Thickness(
                                Math.Max(imageableArea.OriginWidth, pagePadding.Left),
                        Math.Max(imageableArea.OriginHeight, pagePadding.Top),
                    Math.Max(imageableArea.MediaSizeWidth - (imageableArea.OriginWidth + imageableArea.ExtentWidth), pagePadding.Right),
                    Math.Max(imageableArea.MediaSizeHeight - (imageableArea.OriginHeight + imageableArea.ExtentHeight), pagePadding.Bottom));

                // An infinite column width stops the flow document from splitting the page into
                // several columns, so content runs the full width between the margins.
                copy.ColumnWidth = double.PositiveInfinity;

                // Send content to the printer.
                xpsWriter.Write(paginator);
            }

        }

        /// <summary>
        /// Saves a PDF built by TPdfDoc from an XML string, such as the one GenReportXml returns.
        /// The dialog suggests a timestamped name in the Personal folder. The file is opened in its
        /// default viewer only when DisplayDocument is true.
        /// </summary>
        private void SaveReportToPDF(string XmlData, bool DisplayDocument = false)
        {

            SaveFileDialog saveFileDialog = new SaveFileDialog()
            {
                InitialDirectory = System.Environment.GetFolderPath(System.Environment.SpecialFolder.Personal),
                FileName = string.Format("{0}-{1:yyyyMMdd-HHmmss}.pdf", Localized.rsReports, System.DateTime.Now),
                DefaultExt = ".pdf",
                Filter = "PDF documents (.pdf)|*.pdf|All files (*.*)|*.*"
            };

            if (saveFileDialog.ShowDialog() == true)
            {
                TPdfDoc.SaveDocument(TPdfDoc.CreateDocumentReport(XmlData), saveFileDialog.FileName, true);
                if (DisplayDocument)
                {
                    System.Diagnostics.Process.Start(saveFileDialog.FileName);
                }
            }
        }

        /// <summary>
        /// Same dialog and save steps as the XML overload, but the report is built from
        /// GenerateReportFittingDataDictionary. That dictionary is only built after the user
        /// confirms a file name, so cancelling costs no parameter copying.
        /// </summary>
        private void SaveReportToPDF(bool DisplayDocument = false)
        {

            SaveFileDialog saveFileDialog = new SaveFileDialog()
            {
                InitialDirectory = System.Environment.GetFolderPath(System.Environment.SpecialFolder.Personal),
                FileName = string.Format("{0}-{1:yyyyMMdd-HHmmss}.pdf", Localized.rsReports, System.DateTime.Now),
                DefaultExt = ".pdf",
                Filter = "PDF documents (.pdf)|*.pdf|All files (*.*)|*.*"
            };

            if (saveFileDialog.ShowDialog() == true)
            {
                TPdfDoc.SaveDocument(TPdfDoc.CreateDocumentReport(GenerateReportFittingDataDictionary()), saveFileDialog.FileName, true);
                if (DisplayDocument)
                {
                    System.Diagnostics.Process.Start(saveFileDialog.FileName);
                }
            }
        }

        /// <summary>
        /// Prints the same TPdfDoc report used for PDF export, so printed and saved reports share
        /// one layout. The timestamped name follows the PDF naming pattern.
        /// </summary>
        private void PrintReport()
        {
            string FileName = string.Format("{0}-{1:yyyyMMdd-HHmmss}.pdf", Localized.rsReports, System.DateTime.Now);
            TPdfDoc.PrintDocument(TPdfDoc.CreateDocumentReport(GenerateReportFittingDataDictionary()), FileName, "None");
        }

        /// <summary>
        /// Appends the whole content of srcDoc to the end of dstDoc. The source range is written
        /// into one memory stream, first with XamlWriter and then as a XamlPackage, and the stream
        /// is then loaded into an empty range at the destination's end.
        /// </summary>
        public static void SerializeDocument(FlowDocument srcDoc, FlowDocument dstDoc)
        {
            TextRange textRange = new TextRange(srcDoc.ContentStart, srcDoc.ContentEnd);
            MemoryStream stream = new MemoryStream();
            XamlWriter.Save(textRange, stream);
            textRange.Save(stream, DataFormats.XamlPackage, false);

            // A range that starts and ends at ContentEnd is empty, so Load inserts after the
            // existing blocks instead of replacing them.
            TextRange textRange2 = new TextRange(dstDoc.ContentEnd, dstDoc.ContentEnd);
            textRange2.Load(stream, DataFormats.XamlPackage);
        }

        /// <summary>
        /// Loads a loose XAML file and shows it in the viewer. If the file's root is not a
        /// FlowDocument, the as-cast yields null and the viewer is left with no document.
        /// </summary>
        private void LoadXamlFileToFlowDocumentScrollViewer(string fileName)
        {
            FileStream xamlFileStream = new FileStream(fileName, FileMode.Open, FileAccess.Read);
            FlowDocument document = XamlReader.Load(xamlFileStream) as FlowDocument;
            flowdocReportViewer.Document = document;
            xamlFileStream.Close();
        }

        /// <summary>
        /// Resets a document to an empty US Letter page. 816 by 1056 units at 96 per inch is 8.5 by
        /// 11 inches, and padding 48 is half an inch. The very large column width keeps the content
        /// in one column.
        /// </summary>
        private static void GenReportBlank(FlowDocument rpt)
        {
            rpt.Blocks.Clear();
            rpt.PageWidth = 816;
            rpt.PageHeight = 1056;
            rpt.ColumnWidth = 999999;
            rpt.PagePadding = new Thickness(48);
            rpt.FontFamily = new FontFamily("Arial");
            rpt.FontSize = 10;
        }

        /// <summary>
        /// Builds a standalone header section with a fixed logo and the localized report title on
        /// one line. This header does not follow the company customization that
        /// LoadReportCustomizations applies to the on-screen header.
        /// </summary>
        private static Section GenReportHeader()
        {
            Section sectionHeader;
            Image HeaderImage;
            Uri HeaderImageUri;
            BitmapImage HeaderBitmapImage;
            InlineUIContainer HeaderImageInline;
            TextBlock HeaderTextBlock;
            Paragraph HeaderParagraph;

            sectionHeader = new Section();
            sectionHeader.LineHeight = 1;
            sectionHeader.Background = new SolidColorBrush(Colors.Lavender);
            sectionHeader.Foreground = new SolidColorBrush(Colors.SteelBlue);
            sectionHeader.ClearFloaters = WrapDirection.None;

            HeaderImage = new Image();

            #region Logos
            // Fixed pack URI into the application's resources, not the per-company logo path used
            // in LoadReportCustomizations.
            HeaderImageUri = new Uri("pack://application:,,,/ezFIT;component/images/logos/Welnedor-Logo-Blue-248x76.png", 
                UriKind.RelativeOrAbsolute);
            HeaderBitmapImage = new BitmapImage(HeaderImageUri);
            HeaderImage.Source = HeaderBitmapImage;
            // At width 120 with a margin of 5, the logo takes 130 units. Together with the
            // 570-unit title this makes 700, which fits the 720 units left by GenReportBlank's 816
            // width minus two 48 paddings.
            HeaderImage.Width = 120;
            HeaderImage.Margin = new Thickness(5);

            #endregion

            HeaderImageInline = new InlineUIContainer(HeaderImage);
            HeaderImageInline.BaselineAlignment = BaselineAlignment.Center;

            // The fixed width with right alignment pushes the title text to the right edge of the
            // line, opposite the logo.
            HeaderTextBlock = new TextBlock() { Text=Localized.rsFittingReport, Width=570, TextAlignment=TextAlignment.Right};

            // MaxHeight stacking lets the line grow to the tallest inline, the logo image, instead
            // of clipping it at the 24-point text height.
            HeaderParagraph = new Paragraph() { FontSize = 24, LineStackingStrategy = LineStackingStrategy.MaxHeight, TextAlignment=TextAlignment.Left };
            HeaderParagraph.Inlines.Add(HeaderImageInline);
            HeaderParagraph.Inlines.Add(HeaderTextBlock);

            sectionHeader.Blocks.Add(HeaderParagraph);

            return sectionHeader;
        }

        /// <summary>
        /// Stacks four tables in this order: patient details, insurance, audiogram images and
        /// audiometry values. Each builder returns an empty Table when there is no DataContext.
        /// </summary>
        private Section GenReportPatientInfoSection()
        {
            Section sectionPatientInfo;
            Table tablePatientInfo;
            Table tableInsuranceInfo;
            Table tableAudiogram;
            Table tableAudiometry;

            sectionPatientInfo = new Section();
            tablePatientInfo = GeneratePatientInfoTable();
            sectionPatientInfo.Blocks.Add(tablePatientInfo);
            tableInsuranceInfo = GenerateInsuranceInfoTable();
            sectionPatientInfo.Blocks.Add(tableInsuranceInfo);
            tableAudiogram = GenerateAudiogramTable();
            sectionPatientInfo.Blocks.Add(tableAudiogram);
            tableAudiometry = GenerateAudiometryTable();
            sectionPatientInfo.Blocks.Add(tableAudiometry);

            return sectionPatientInfo;
        }

        /// <summary>
        /// Builds a fresh document with the blank page setup, the fixed header and the patient
        /// section, then sets it as the viewer's document. It does not modify flowdocReport.
        /// </summary>
        private void GenerateReportPatientData()
        {
            FlowDocument document = new FlowDocument();
            GenReportBlank(document);
            document.Blocks.Add(GenReportHeader());
            document.Blocks.Add(GenReportPatientInfoSection());
            flowdocReportViewer.Document = document;
        }

        /// <summary>
        /// Flattens the current patient, audiometry and instrument settings into a TReportData made
        /// of named string entries, the form that TPdfDoc and the XML export consume. Without a
        /// DataContext it returns an empty TReportData.
        /// </summary>
        private TReportData GenerateReportFittingDataDictionary()
        {
            TAppLog.LogMessage("ucReports.GenerateReportFittingDataXml", "Start.", LogPath);
            // Start time for the two elapsed-time log lines. Both measure from this point, so the
            // second includes the first.
            DateTime procStartTime = System.DateTime.Now;

            if (this.DataContext != null)
            {

                TFittingModule _Fitting = ((TAppViewModel)this.DataContext).FittingViewModel.Fitting;
                THearingInstrument[] _Instruments = ((TAppViewModel)this.DataContext).FittingViewModel.Fitting.Instruments;

                TReportData rd = new TReportData();

                // Same copy step as GenerateReportFittingDataFlowDoc. It must run here too because
                // every GetParamMemory call below reads these copies, not the instruments. A side
                // whose product is not supported keeps whatever lists it had before.
                for (ushort aSide = 0; aSide < 2; aSide++)
                {
                    if (((TAppViewModel)this.DataContext).IsProductSupported(_Instruments[aSide].DetectedProductID))
                    {
                        // Copies only the instrument's own memories, 0 to MaxMemories-1. Slots
                        // above that keep their previous content.
                        for (ushort aMem = 0; aMem < _Instruments[aSide].MaxMemories; aMem++)
                        {
                            _MemParams[aSide][aMem] = _Instruments[aSide].GetParamMemory(aMem);
                            _CustomMemParams[aSide][aMem] = _Instruments[aSide].GetParamCustom(aMem);
                        }
                        _CustomParams[aSide] = _Instruments[aSide].GetParamCustom();
                    }
                }
                System.TimeSpan elapsedTime = System.DateTime.Now - procStartTime;
                // Elapsed milliseconds are turned into seconds rounded to two places, so 1234 ms
                // is logged as 1.23.
                TAppLog.LogMessage("ucReports.GenerateReportFittingDataXml", String.Format("Copied mem & custom params. (routine exec: {0} sec)", Math.Round(elapsedTime.TotalMilliseconds / 1000, 2)), LogPath);
                
                // Header
                rd.Header.Add("Company", ((TAppViewModel)this.DataContext).AppCustomization.Company.ShortName);

                // Patient Info
                rd.PatientInfo.Add("Name", ((TAppViewModel)this.DataContext).Patient.FullName);
                rd.PatientInfo.Add("ID", ((TAppViewModel)this.DataContext).Patient.ID);
                rd.PatientInfo.Add("SSN", ((TAppViewModel)this.DataContext).Patient.SocialSecurityNumber);
                // ToShortDateString follows the current culture, so the exported date format
                // depends on the machine's regional settings.
                rd.PatientInfo.Add("BirthDate", ((TAppViewModel)this.DataContext).Patient.BirthDate.ToShortDateString());
                // Any gender value other than Female is exported as the localized male text.
                rd.PatientInfo.Add("Gender", (((TAppViewModel)this.DataContext).Patient.Gender == TGender.Female) ? Localized.rsFemale : Localized.rsMale);
                rd.PatientInfo.Add("Occupation", ((TAppViewModel)this.DataContext).Patient.Occupation);
                rd.PatientInfo.Add("Address", ((TAppViewModel)this.DataContext).Patient.ContactInfo.FullAddress);
                rd.PatientInfo.Add("Email", ((TAppViewModel)this.DataContext).Patient.ContactInfo.Email);
                rd.PatientInfo.Add("PhoneWork", ((TAppViewModel)this.DataContext).Patient.ContactInfo.PhoneWork);
                rd.PatientInfo.Add("PhoneHome", ((TAppViewModel)this.DataContext).Patient.ContactInfo.PhoneHome);
                rd.PatientInfo.Add("PhoneMobile", ((TAppViewModel)this.DataContext).Patient.ContactInfo.PhoneMobile);
                rd.PatientInfo.Add("Fax", ((TAppViewModel)this.DataContext).Patient.ContactInfo.Fax);

                // Insurance
                rd.Insurance.Add("Physician", ((TAppViewModel)this.DataContext).Patient.InsuranceInfo.Physician);
                rd.Insurance.Add("Referral", ((TAppViewModel)this.DataContext).Patient.InsuranceInfo.Referral);
                rd.Insurance.Add("Insurance1.Company", ((TAppViewModel)this.DataContext).Patient.InsuranceInfo.Insurance1);
                rd.Insurance.Add("Insurance1.Number", ((TAppViewModel)this.DataContext).Patient.InsuranceInfo.Insurance1Num);
                rd.Insurance.Add("Insurance2.Company", ((TAppViewModel)this.DataContext).Patient.InsuranceInfo.Insurance2);
                rd.Insurance.Add("Insurance2.Number", ((TAppViewModel)this.DataContext).Patient.InsuranceInfo.Insurance2Num);
                rd.Insurance.Add("Other", ((TAppViewModel)this.DataContext).Patient.InsuranceInfo.Other);

                // Audiometry
                for (int i = 0; i < 2; i++)
                {
                    // The side name is the TSide enum name for 0 and 1. It is used both in the
                    // image file names and as a key suffix.
                    string side = string.Format("{0}", (TSide)i);

                    // Only the expected file name of each side's audiogram bitmap is recorded
                    // here. Nothing in this method writes the image itself.
                    rd.AudiologicalInfo.Add(string.Format("Chart_{0}", side), string.Format("audiogram-{0}.bmp", side));

                    // With no audiometry, each side still gets its chart entry but no
                    // per-frequency values.
                    if (((TAppViewModel)this.DataContext).Audiometry != null)
                    {
                        // Frequencies are walked by casting 0 to n-1 to TFreq10 and indexing the
                        // audiogram with the same j. Names and values therefore line up only while
                        // the enum's values run from zero without gaps.
                        int totalFreq = Enum.GetValues(typeof(TFreq10)).Length;
                        TAudiogram[] Audiogram = ((TAppViewModel)this.DataContext).Audiometry.Audiogram;

                        for (int j = 0; j < totalFreq; j++)
                        {
                            string freq = string.Format("{0}", (TFreq10)j);
                            int value = Audiogram[i][j];

                            // The key is "<frequency name>.<side name>" and the value is the raw
                            // integer. A NotTested cell is exported as "-11", unlike the on-screen
                            // table, which leaves it blank.
                            rd.AudiologicalInfo.Add(string.Format("{0}.{1}", freq, side), string.Format("{0}", value));
                        }
                    }
                }

                // Memo
                rd.PatientInfo.Add("Notes", ((TAppViewModel)this.DataContext).Patient.Notes);

                #region Instrument

                for (int sid = 0; sid < 2; sid++)
                {

                    // This gate is the copy loop's condition (supported product) plus a circuit,
                    // so every GetParamMemory call below reads parameters copied in this same run.
                    if ((_Instruments[sid].Circuit != null) && ((TAppViewModel)this.DataContext).IsProductSupported(_Instruments[sid].DetectedProductID))
                    {
                        // Image entries hold file names that follow the same pattern as the
                        // audiogram ones, suffixed with the side name.
                        rd.Fittings[sid].Add("FittingChart", string.Format("fittingchart-{0}.bmp", (TSide)sid));
                        // In a custom format the "/" is the culture's date separator, so machines
                        // with another separator show that character instead.
                        rd.Fittings[sid].Add("Date", _Fitting.CurrentFittingSession.FittingDate.ToString("yyyy/MM/dd"));
                        rd.Fittings[sid].Add("Prescription", string.Format("{0}", TTypeTools.GetPrescriptionStringFromType(_Instruments[sid].PrescriptionType)));
                        // The "0000" format pads the build number to four digits, so build 42
                        // appears as "(0042)".
                        rd.Fittings[sid].Add("Software", string.Format("{0} {1} ({2:0000})", ((TAppViewModel)this.DataContext).AppCustomization.Application.AppName, ((TAppViewModel)this.DataContext).AppCustomization.Application.AppVersion.PublicVersion, ((TAppViewModel)this.DataContext).AppCustomization.Application.AppVersion.Build));
                        rd.Fittings[sid].Add("FittingNotes", _Fitting.CurrentFittingSession.Notes);

                        //Environments
                        for (int i = 1; i <= _Instruments[sid].MaxMemories; i++)
                        {
                            // Environments are numbered from 1. An entry is added only when the
                            // instrument has an EnvironmentMemory<n> parameter, so the default
                            // string assigned here is never exported on its own.
                            string environment = TTypeTools.GetAutofitStringFromType(TAutofitEnvironment.NormalWDRC);
                            if (_Instruments[sid].Parameters != null)
                            {
                                if (_Instruments[sid].Parameters.Count > 0)
                                {
                                    if (_Instruments[sid].Parameters[string.Format("EnvironmentMemory{0}", i)] != null)
                                    {
                                        // The parameter's raw Value is cast to int and then to
                                        // TAutofitEnvironment, so the stored number must match a
                                        // member of that enum.
                                        environment = TTypeTools.GetAutofitStringFromType((TAutofitEnvironment)(int)_Instruments[sid].Parameters[string.Format("EnvironmentMemory{0}", i)].Value);
                                        rd.Fittings[sid].Add(string.Format("Environment{0}", i), environment);
                                    }
                                }
                            }
                        }

                        rd.Instruments[sid].Add("Image", string.Format("product-{0}.bmp", (TSide)sid));

                        // The product ID is looked up by the instrument's EarSide, not by the loop
                        // index. An unknown product gets the localized not-available text instead
                        // of a product list name.
                        if (!(_Fitting.DetectedProductIDs[(int)_Instruments[sid].EarSide] == TProductID.prod_Unknown))
                        {
                            // The product text is "<name> (<serial abbreviation> <serial>)".
                            // Within this gate Circuit is non-null, so the "00-000000" fallback is
                            // not reached here.
                            rd.Instruments[sid].Add("Product", string.Format("{0} ({1} {2})", ((TAppViewModel)this.DataContext).ProductList[_Fitting.DetectedProductIDs[(int)_Instruments[sid].EarSide]].Name, Localized.rsSerialNumberAbbrev, (_Instruments[sid].Circuit != null) ? _Instruments[sid].Circuit.SerialNumber : "00-000000"));
                        }
                        else
                        {
                            rd.Instruments[sid].Add("Product", string.Format("{0} ({1} {2})", Localized.rsNotAvailableAbbrev, Localized.rsSerialNumberAbbrev, (_Instruments[sid].Circuit != null) ? _Instruments[sid].Circuit.SerialNumber : "00-000000"));
                        }
                        // The not-available placeholder is added first and then overwritten
                        // through the indexer. The key therefore exists even if the overwrite did
                        // not happen, and a present circuit gives "major.minor", for example 3 and
                        // 7 become "3.7".
                        rd.Instruments[sid].Add("Firmware", Localized.rsNotAvailableAbbrev);
                        if (_Instruments[sid].Circuit != null)
                        {
                            rd.Instruments[sid]["Firmware"] = string.Format("{0}.{1}", _Instruments[sid].Circuit.FirmwareMajor, _Instruments[sid].Circuit.FirmwareMinor);
                        }
                        rd.Instruments[sid].Add("FittingType", string.Format("{0}", Localized.rsNotAvailableAbbrev));

                        if (_Instruments[sid].Parameters != null)
                        {
                            if (_Instruments[sid].Parameters.Count > 0)
                            {
                                // StyleID and EQ are read from the live Parameters list without
                                // null checks, so any instrument that has parameters must define
                                // both.
                                rd.Instruments[sid].Add("Style", string.Format("{0}", _Instruments[sid].Parameters[TParamName.StyleID].DisplayValue));
                                rd.Instruments[sid].Add("StyleMatrix", TTypeTools.GetPowerMatrixFromType(_Instruments[sid].PowerMatrix));
                                rd.Instruments[sid].Add("EQCount", string.Format("{0}", _Instruments[sid].Parameters[TParamName.EQ].ParameterItems.Count));

                                // Memories are numbered from 1 in the keys but read from slot m-1.
                                // For memory 2, band 3, the code reads "BEQ03_gain" from slot 1
                                // and writes "Memory2_EQ03" with its display value and
                                // "Memory2_EQ03_Freq" with its display name.
                                for (int m = 1; m <= _Instruments[sid].MaxMemories; m++)
                                {
                                    for (int i = 1; i <= _Instruments[sid].Parameters[TParamName.EQ].ParameterItems.Count; i++)
                                    {
                                        string gain = string.Format("{0}", GetParamMemory((TSide)sid, (ushort)(m-1), string.Format("BEQ{0:00}_gain", i)).DisplayValue);
                                        string freq = string.Format("{0}", GetParamMemory((TSide)sid, (ushort)(m-1), string.Format("BEQ{0:00}_gain", i)).DisplayName);
                                        rd.Instruments[sid].Add(string.Format("Memory{0}_EQ{1:00}", m, i), gain);
                                        rd.Instruments[sid].Add(string.Format("Memory{0}_EQ{1:00}_Freq", m, i), freq);
                                    }

                                    // One overall gain entry per memory, taken from the matrix
                                    // gain parameter of that memory's copy.
                                    string gainMatrix = GetParamMemory((TSide)sid, (ushort)(m - 1), TParamName.Matrix_gain).DisplayValue;
                                    rd.Instruments[sid].Add(string.Format("Memory{0}_Gain", m), gainMatrix);

                                    // The whole cut-off group is skipped when the instrument has
                                    // no Low_Cut parameter. Inside it, feedback notch, high cut
                                    // and low-cut slope each need their own parameter.
                                    if (!(_Instruments[sid].Parameters[TParamName.Low_Cut] == null))
                                    {
                                        if (!(_Instruments[sid].Parameters[TParamName.FB_Notch] == null))
                                        {
                                            rd.Instruments[sid].Add(string.Format("Memory{0}_FB_Notch", m), GetParamMemory((TSide)sid, (ushort)(m - 1), TParamName.FB_Notch).DisplayValue);
                                        }
                                        if (!(_Instruments[sid].Parameters[TParamName.High_Cut] == null))
                                        {
                                            rd.Instruments[sid].Add(string.Format("Memory{0}_High_Cut", m), GetParamMemory((TSide)sid, (ushort)(m - 1), TParamName.High_Cut).DisplayValue);
                                        }
                                        if (!(_Instruments[sid].Parameters[TParamName.Low_Cut] == null))
                                        {
                                            rd.Instruments[sid].Add(string.Format("Memory{0}_Low_Cut", m), GetParamMemory((TSide)sid, (ushort)(m - 1), TParamName.Low_Cut).DisplayValue);
                                        }
                                        if (!(_Instruments[sid].Parameters[TParamName.LowCut_Slope] == null))
                                        {
                                            rd.Instruments[sid].Add(string.Format("Memory{0}_LowCut_Slope", m), GetParamMemory((TSide)sid, (ushort)(m - 1), TParamName.LowCut_Slope).DisplayValue);
                                        }
                                    }
                                }

                                // Second pass over memories for compression. Ratio, TK and LLGain
                                // write one entry per channel, so an instrument with 4 ratio
                                // channels yields Memory1_CR1 to Memory1_CR4, read from C1_Ratio
                                // to C4_Ratio.
                                for (int m = 1; m <= _Instruments[sid].MaxMemories; m++)
                                {
                                    if (!(_Instruments[sid].Parameters[TParamName.Ratio] == null))
                                    {
                                        for (int i = 1; i <= _Instruments[sid].Parameters[TParamName.Ratio].ParameterItems.Count; i++)
                                        {
                                            rd.Instruments[sid].Add(string.Format("Memory{0}_CR{1}", m, i), GetParamMemory((TSide)sid, (ushort)(m - 1), string.Format("C{0}_Ratio", i)).DisplayValue);
                                        }
                                    }

                                    if (!(_Instruments[sid].Parameters[(TParamName.TK)] == null))
                                    {
                                        for (int i = 1; i <= _Instruments[sid].Parameters[TParamName.TK].ParameterItems.Count; i++)
                                        {
                                            // The value comes from the memory copy, but the unit
                                            // text comes from the live instrument parameter. The
                                            // two are joined with a single space.
                                            rd.Instruments[sid].Add(string.Format("Memory{0}_TK{1}", m, i), GetParamMemory((TSide)sid, (ushort)(m - 1), string.Format("C{0}_TK", i)).DisplayValue + " " + _Instruments[sid].Parameters[string.Format("C{0}_TK", i)].Units);
                                        }
                                    }

                                    // Per-channel MPO parameters give one entry per channel. A
                                    // parameter without channel items still produces a single
                                    // "Memory<m>_MPO1" entry, so readers always find at least
                                    // MPO1.
                                    if (!(_Instruments[sid].Parameters[TParamName.MPO] == null))
                                    {
                                        if (_Instruments[sid].Parameters[TParamName.MPO].ParameterItems.Count > 0)
                                        {
                                            for (int i = 1; i <= _Instruments[sid].Parameters[TParamName.MPO].ParameterItems.Count; i++)
                                            {
                                                rd.Instruments[sid].Add(string.Format("Memory{0}_MPO{1}", m, i), GetParamMemory((TSide)sid, (ushort)(m - 1), string.Format("C{0}_MPO", i)).DisplayValue + " " + _Instruments[sid].Parameters[string.Format("C{0}_MPO", i)].Units);
                                            }
                                        }
                                        else
                                        {
                                            rd.Instruments[sid].Add(string.Format("Memory{0}_MPO1", m), GetParamMemory((TSide)sid, (ushort)(m-1), TParamName.MPO).DisplayValue + " " + _Instruments[sid].Parameters[TParamName.MPO].Units);
                                        }
                                    }

                                    // Same per-channel or single-entry pattern as MPO, applied to
                                    // the expansion threshold.
                                    if (!(_Instruments[sid].Parameters[TParamName.ExpTK] == null))
                                    {
                                        if (_Instruments[sid].Parameters[TParamName.ExpTK].ParameterItems.Count > 0)
                                        {
                                            for (int i = 1; i <= _Instruments[sid].Parameters[TParamName.ExpTK].ParameterItems.Count; i++)
                                            {
                                                rd.Instruments[sid].Add(string.Format("Memory{0}_ExpTK{1}", m, i), GetParamMemory((TSide)sid, (ushort)(m - 1), string.Format("C{0}_ExpTK", i)).DisplayValue + " " + _Instruments[sid].Parameters[string.Format("C{0}_ExpTK", i)].Units);
                                            }
                                        }
                                        else
                                        {
                                            rd.Instruments[sid].Add(string.Format("Memory{0}_ExpTK1", m), GetParamMemory((TSide)sid, (ushort)(m - 1), TParamName.ExpTK).DisplayValue + " " + _Instruments[sid].Parameters[TParamName.ExpTK].Units);
                                        }
                                    }

                                    // Same pattern again for the expansion ratio, which is
                                    // exported without units.
                                    if (!(_Instruments[sid].Parameters[TParamName.ExpRatio] == null))
                                    {
                                        if (_Instruments[sid].Parameters[TParamName.ExpRatio].ParameterItems.Count > 0)
                                        {
                                            for (int i = 1; i <= _Instruments[sid].Parameters[TParamName.ExpRatio].ParameterItems.Count; i++)
                                            {
                                                rd.Instruments[sid].Add(string.Format("Memory{0}_ExpRatio{1}", m, i), GetParamMemory((TSide)sid, (ushort)(m - 1), string.Format("C{0}_ExpRatio", i)).DisplayValue);
                                            }
                                        }
                                        else
                                        {
                                            rd.Instruments[sid].Add(string.Format("Memory{0}_ExpRatio1", m), GetParamMemory((TSide)sid, (ushort)(m - 1), TParamName.ExpRatio).DisplayValue);
                                        }
                                    }


                                    // An LLGain parameter with no channel items produces no
                                    // entries, because the loop runs zero times.
                                    if (!(_Instruments[sid].Parameters[TParamName.LLGain] == null))
                                    {
                                        for (int i = 1; i <= _Instruments[sid].Parameters[TParamName.LLGain].ParameterItems.Count; i++)
                                        {
                                            rd.Instruments[sid].Add(string.Format("Memory{0}_LLGain{1}", m, i), GetParamMemory((TSide)sid, (ushort)(m - 1), string.Format("C{0}_LLGain", i)).DisplayValue);
                                        }
                                    }
                                }
                                // One input selector entry per memory, read from Input_mux in each
                                // memory copy.
                                for (int m = 1; m <= _Instruments[sid].MaxMemories; m++)
                                {
                                    rd.Instruments[sid].Add(string.Format("Memory{0}_Input", m), GetParamMemory((TSide)sid, (ushort)(m - 1), TParamName.Input_mux).DisplayValue);
                                }

                                // Adaptive entries are written only when feedback cancellation or
                                // noise reduction exists and is marked visible on the live
                                // instrument. Either one is enough.
                                if ((_Instruments[sid].Parameters[TParamName.FBC_Enable] != null && _Instruments[sid].Parameters[TParamName.FBC_Enable].IsVisible) ||
                                    (_Instruments[sid].Parameters[TParamName.Noise_Reduction] != null && _Instruments[sid].Parameters[TParamName.Noise_Reduction].IsVisible))
                                {
                                    for (int m = 1; m <= _Instruments[sid].MaxMemories; m++)
                                    {
                                        if (_Instruments[sid].Parameters[TParamName.FBC_Enable] != null)
                                        {
                                            rd.Instruments[sid].Add(string.Format("Memory{0}_FeedbackCancellation", m), GetParamMemory((TSide)sid, (ushort)(m - 1), TParamName.FBC_Enable).DisplayValue);
                                        }
                                        if (_Instruments[sid].Parameters[TParamName.Noise_Reduction] != null)
                                        {
                                            rd.Instruments[sid].Add(string.Format("Memory{0}_NoiseReduction", m), GetParamMemory((TSide)sid, (ushort)(m - 1), TParamName.Noise_Reduction).DisplayValue);
                                        }

                                        // The default is the localized microphone abbreviation. It
                                        // is replaced by the input-derived text only when the
                                        // instrument has an AdaptiveDir parameter, and without
                                        // that parameter no AdaptiveDir entry is added.
                                        string ad_dir = Localized.rsMicrophoneAbbrev;

                                        if (_Instruments[sid].Parameters[TParamName.AdaptiveDir] != null)
                                        {
                                            ad_dir = GetAdaptiveDirectionality(GetParamMemory((TSide)sid, (ushort)(m - 1), TParamName.Input_mux));
                                        }

                                        if (_Instruments[sid].Parameters[TParamName.AdaptiveDir] != null)
                                        {
                                            rd.Instruments[sid].Add(string.Format("Memory{0}_AdaptiveDir", m), ad_dir);
                                        }
                                    }

                                    // Sensitivity is one entry per side, not per memory, and is
                                    // written only inside the adaptive block.
                                    if (_Instruments[sid].Parameters[TParamName.AD_Sens] != null)
                                    {
                                        rd.Instruments[sid].Add("AD_Sens", _Instruments[sid].Parameters[TParamName.AD_Sens].DisplayValue);
                                    }
                                }

                                // Startup delay, level and volume position are exported only when
                                // a power-on delay parameter exists. Level and position each also
                                // need their own parameter.
                                if (_Instruments[sid].Parameters[TParamName.PowerOnDelay] != null)
                                {
                                    if (_Instruments[sid].Parameters[TParamName.PowerOnDelay] != null)
                                    {
                                        rd.Instruments[sid].Add("Startup_Delay", _Instruments[sid].Parameters[TParamName.PowerOnDelay].DisplayValue);
                                    }
                                    if (_Instruments[sid].Parameters[TParamName.PowerOnLevel] != null)
                                    {
                                        rd.Instruments[sid].Add("Startup_Level", _Instruments[sid].Parameters[TParamName.PowerOnLevel].DisplayValue);
                                    }
                                    if (_Instruments[sid].Parameters[TParamName.VCStartPos] != null)
                                    {
                                        rd.Instruments[sid].Add("Startup_VCPosition", _Instruments[sid].Parameters[TParamName.VCStartPos].DisplayValue);
                                    }
                                }


                                // Tubing and dome entries need tubing type, dome size and vent
                                // size to all exist. Vent size itself is exported separately
                                // below, with no such condition.
                                if ((_Instruments[sid].Parameters[TParamName.TubingType] != null)
                                    && (_Instruments[sid].Parameters[TParamName.DomeSize] != null)
                                    && (_Instruments[sid].Parameters[TParamName.VentSize] != null))
                                {
                                    if (_Instruments[sid].Parameters[TParamName.TubingType] != null)
                                    {
                                        rd.Instruments[sid].Add("Coupling_TubingType", _Instruments[sid].Parameters[TParamName.TubingType].DisplayValue);
                                    }
                                    if (_Instruments[sid].Parameters[TParamName.TubingSize] != null)
                                    {
                                        rd.Instruments[sid].Add("Coupling_TubingSize", _Instruments[sid].Parameters[TParamName.TubingSize].DisplayValue);
                                    }
                                    if (_Instruments[sid].Parameters[TParamName.DomeSize] != null)
                                    {
                                        rd.Instruments[sid].Add("Coupling_DomeSize", _Instruments[sid].Parameters[TParamName.DomeSize].DisplayValue);
                                    }
                                }
                                if (_Instruments[sid].Parameters[TParamName.VentSize] != null)
                                {
                                    rd.Instruments[sid].Add("Coupling_VentSize", _Instruments[sid].Parameters[TParamName.VentSize].DisplayValue);
                                }

                                // Indicator entries need both a tone frequency and a tone level
                                // parameter. The memory button tone and low battery warning are
                                // then each optional.
                                if ((_Instruments[sid].Parameters[TParamName.Tone_Frequency] != null)
                                    && (_Instruments[sid].Parameters[TParamName.Tone_Level] != null))
                                {
                                    if (_Instruments[sid].Parameters[TParamName.Tone_Frequency] != null)
                                    {
                                        rd.Instruments[sid].Add("Indicators_Freq", _Instruments[sid].Parameters[TParamName.Tone_Frequency].DisplayValue + " " + _Instruments[sid].Parameters[TParamName.Tone_Frequency].Units);
                                    }
                                    if (_Instruments[sid].Parameters[TParamName.Tone_Level] != null)
                                    {
                                        rd.Instruments[sid].Add("Indicators_Level", _Instruments[sid].Parameters[TParamName.Tone_Level].DisplayValue + " " + _Instruments[sid].Parameters[TParamName.Tone_Level].Units);
                                    }
                                    if (_Instruments[sid].Parameters[TParamName.Switch_Tone] != null)
                                    {
                                        rd.Instruments[sid].Add("Indicators_MemoryButton", _Instruments[sid].Parameters[TParamName.Switch_Tone].DisplayValue);
                                    }
                                    if (_Instruments[sid].Parameters[TParamName.Low_Batt_Warning] != null)
                                    {
                                        rd.Instruments[sid].Add("Indicators_LowBatteryWarning", _Instruments[sid].Parameters[TParamName.Low_Batt_Warning].DisplayValue);
                                    }
                                }

                                if (_Instruments[sid].Parameters[TParamName.ExternalVC] != null)
                                {
                                    rd.Instruments[sid].Add("ManualControls_ExternalVC", _Instruments[sid].Parameters[TParamName.ExternalVC].DisplayValue);
                                    // MemoryAccessType is read without a null check, so any
                                    // instrument with an external volume control parameter must
                                    // also define it.
                                    rd.Instruments[sid].Add("ManualControls_MemoryAccessType", _Instruments[sid].Parameters[TParamName.MemoryAccessType].DisplayValue);
                                }

                                // The memory tap entry appears only when SoftTouch's raw value is
                                // 1. SoftTouch is read without a null check once MemoryTap exists,
                                // so that pair must come together.
                                if ((_Instruments[sid].Parameters[TParamName.MemoryTap] != null) && (_Instruments[sid].Parameters[TParamName.SoftTouch].Value == 1))
                                {
                                    if (_Instruments[sid].Parameters[TParamName.MemoryTap] != null)
                                    {
                                        rd.Instruments[sid].Add("SoftTouch_MemoryTap", _Instruments[sid].Parameters[TParamName.MemoryTap].DisplayValue);
                                    }
                                }


                                if (_Instruments[sid].Parameters[TParamName.VCSync] != null)
                                {
                                    // VCSync marks a wireless-capable instrument. The four
                                    // following parameters are then read without null checks and
                                    // must all exist.
                                    rd.Instruments[sid].Add("Wireless_VCSync", _Instruments[sid].Parameters[TParamName.VCSync].DisplayValue);
                                    rd.Instruments[sid].Add("Wireless_DeviceSideID", _Instruments[sid].Parameters[TParamName.DeviceSideID].DisplayValue);
                                    rd.Instruments[sid].Add("Wireless_LowPowerDelay", _Instruments[sid].Parameters[TParamName.LowPowerDelay].DisplayValue);
                                    rd.Instruments[sid].Add("Wireless_RemoteControl_VendorID", _Instruments[sid].Parameters[TParamName.RemoteControl_VendorID].DisplayValue);
                                    rd.Instruments[sid].Add("Wireless_RemoteControl_NetworkID", _Instruments[sid].Parameters[TParamName.RemoteControl_NetworkID].DisplayValue);
                                }
                            }
                        }
                    }
                }
                #endregion

                System.TimeSpan elapsedTime2 = System.DateTime.Now - procStartTime;
                TAppLog.LogMessage("ucReports.GenerateReportFittingDataXml", String.Format("End. (routine exec: {0} sec)", Math.Round(elapsedTime2.TotalMilliseconds / 1000, 2)), LogPath);

                return rd;
            }

                // Without a DataContext the caller gets an empty report and no end-of-routine log
                // line is written.
                return new TReportData();
        }

        /// <summary>
        /// Serializes the dictionary report through TReportData.GetXmlFromData and writes it to the
        /// given path. The copy and logging steps of GenerateReportFittingDataDictionary run as
        /// part of this call.
        /// </summary>
        private void GenerateReportFittingDataXml(string aFilePath)
        {
            TReportData rd = GenerateReportFittingDataDictionary();
            TXmlTools.SaveToXml(rd.GetXmlFromData(), aFilePath);
        }

        /// <summary>
        /// Rebuilds the on-screen report in place. It copies fresh parameters, empties the
        /// audiometry, settings and per-side instrument sections, then refills them with tables.
        /// Calling it again replaces the previous content instead of appending to it.
        /// </summary>
        private void GenerateReportFittingDataFlowDoc()
        {
            TAppLog.LogMessage("ucReports.GenerateReportFittingData", "Start.", LogPath);
            DateTime procStartTime = System.DateTime.Now;

            if (this.DataContext != null)
            {

                TFittingModule _Fitting = ((TAppViewModel)this.DataContext).FittingViewModel.Fitting;
                THearingInstrument[] _Instruments = ((TAppViewModel)this.DataContext).FittingViewModel.Fitting.Instruments;

                // Same copy step and support check as the dictionary path. The table builders
                // below read memory values only through these copies.
                for (ushort aSide = 0; aSide < 2; aSide++)
                {
                    if (((TAppViewModel)this.DataContext).IsProductSupported(_Instruments[aSide].DetectedProductID))
                    {
                        for (ushort aMem = 0; aMem < _Instruments[aSide].MaxMemories; aMem++)
                        {
                            _MemParams[aSide][aMem] = _Instruments[aSide].GetParamMemory(aMem);
                            _CustomMemParams[aSide][aMem] = _Instruments[aSide].GetParamCustom(aMem);
                        }
                        _CustomParams[aSide] = _Instruments[aSide].GetParamCustom();
                    }
                }
                System.TimeSpan elapsedTime = System.DateTime.Now - procStartTime;
                TAppLog.LogMessage("ucReports.GenerateReportFittingData", String.Format("Copied mem & custom params. (routine exec: {0} sec)", Math.Round(elapsedTime.TotalMilliseconds / 1000, 2)), LogPath);
                
                // The section array is indexed by the TSide integer, so loop index i picks the
                // section for side i. The tables inside still use each instrument's own EarSide
                // for colors and images.
                Section[] sectionInstruments;

                sectionInstruments = new Section[2];
                sectionInstruments[(int)TSide.Left] = sectionInstrumentLeft;
                sectionInstruments[(int)TSide.Right] = sectionInstrumentRight;

                // I. Clear existing report data if any
                ClearSection(sectionAudiometry);
                // sectionInstrumentSettings is emptied but not refilled by this method.
                ClearSection(sectionInstrumentSettings);
                ClearSection(sectionInstrumentLeft);
                ClearSection(sectionInstrumentRight);

                // II. Generate and add report data

                sectionAudiometry.Blocks.Add(GenerateAudiogramTable());
                // The audiometry tables are rebuilt even when no instrument is detected, so
                // patient results appear in every report.
                sectionAudiometry.Blocks.Add(GenerateAudiometryTable());

                // With no detected instruments, both instrument sections stay empty after the
                // clear above.
                if (_Fitting.DetectedResults != TInstrumentDetectedResults.None)
                {
                    for (int i = 0; i < 2; i++)
                    {
                        sectionInstruments[i].Blocks.Clear();
                        // The gate needs a non-zero CircuitID and a supported product. The support
                        // check is the same one the copy loop used, so the tables read parameters
                        // copied in this run.
                        if ((_Instruments[i].CircuitID != 0) && ((TAppViewModel)this.DataContext).IsProductSupported(_Instruments[i].DetectedProductID))
                        {
                            // The order of these calls is the order of the tables on the page.
                            // Tables with no data come back as empty Table blocks and still take a
                            // place in the section.
                            sectionInstruments[i].Blocks.Add(GenerateFittingDetailsTable(ref _Fitting, ref _Instruments[i]));
                            sectionInstruments[i].Blocks.Add(GenerateFittingEnvironmentsTable(ref _Fitting, ref _Instruments[i]));
                            sectionInstruments[i].Blocks.Add(GenerateInstrumentGeneralSettingsTable(ref _Fitting, ref _Instruments[i]));
                            sectionInstruments[i].Blocks.Add(GenerateEqualizersTable(ref _Instruments[i]));
                            sectionInstruments[i].Blocks.Add(GenerateFreqCutOffTable(ref _Instruments[i]));
                            sectionInstruments[i].Blocks.Add(GenerateCompressionTable(ref _Instruments[i]));
                            sectionInstruments[i].Blocks.Add(GenerateMicInputTable(ref _Instruments[i]));
                            sectionInstruments[i].Blocks.Add(GenerateAdaptiveTable(ref _Instruments[i]));
                            sectionInstruments[i].Blocks.Add(GenerateStartupTable(ref _Instruments[i]));
                            sectionInstruments[i].Blocks.Add(GenerateCouplingTable(ref _Instruments[i]));
                            sectionInstruments[i].Blocks.Add(GenerateIndicatorsTable(ref _Instruments[i]));
                            sectionInstruments[i].Blocks.Add(GenerateManualControlsTable(ref _Instruments[i]));
                            sectionInstruments[i].Blocks.Add(GenerateSoftTouchTable(ref _Instruments[i]));
                            sectionInstruments[i].Blocks.Add(GenerateWirelessTable(ref _Instruments[i]));
                        }
                    }

                }
            }
            // The end line is logged even when there was no DataContext and nothing was built.
            System.TimeSpan elapsedTime2 = System.DateTime.Now - procStartTime;
            TAppLog.LogMessage("ucReports.GenerateReportFittingData", String.Format("End. (routine exec: {0} sec)", Math.Round(elapsedTime2.TotalMilliseconds / 1000, 2)), LogPath);
        }

        #region Flow Document Report Tables

        /// <summary>
        /// Generates the patient information table.
        /// </summary>
        private Table GeneratePatientInfoTable()
        {
            // Returns an empty, unformatted table without a DataContext. Otherwise it builds two
            // columns with a title row spanning both, then one label/value row per patient field.
            Table tablePatientInfo = new Table();

            if (this.DataContext != null)
            {
                FormatTable(tablePatientInfo);

                GenTableColumns(tablePatientInfo, 2);
                GenTableTitleRow(tablePatientInfo, 2, Localized.rsPatientInformation);
                
                GenTableDataRow(tablePatientInfo, new List<string>() { Localized.rsName, string.Format("{0}", ((TAppViewModel)this.DataContext).Patient.FullName) });
                GenTableDataRow(tablePatientInfo, new List<string>() { Localized.rsPatientID, string.Format("{0}", ((TAppViewModel)this.DataContext).Patient.ID) });
                // Formatting through "{0}" uses DateTime's default ToString, so the birth date
                // shows with a time part. The dictionary export uses the short date instead.
                GenTableDataRow(tablePatientInfo, new List<string>() { Localized.rsBirthDate, string.Format("{0}", ((TAppViewModel)this.DataContext).Patient.BirthDate) });
                GenTableDataRow(tablePatientInfo, new List<string>() { Localized.rsSocialSecurityNumber, string.Format("{0}", ((TAppViewModel)this.DataContext).Patient.SocialSecurityNumber) });
                // The gender cell shows the enum name as is, not the localized text used by the
                // dictionary export.
                GenTableDataRow(tablePatientInfo, new List<string>() { Localized.rsGender, string.Format("{0}", ((TAppViewModel)this.DataContext).Patient.Gender) });
                GenTableDataRow(tablePatientInfo, new List<string>() { Localized.rsOccupation, string.Format("{0}", ((TAppViewModel)this.DataContext).Patient.Occupation) });
                GenTableDataRow(tablePatientInfo, new List<string>() { Localized.rsAddress, string.Format("{0}", ((TAppViewModel)this.DataContext).Patient.ContactInfo.FullAddress) });
                GenTableDataRow(tablePatientInfo, new List<string>() { Localized.rsPhoneHome, string.Format("{0}", ((TAppViewModel)this.DataContext).Patient.ContactInfo.PhoneHome) });
                GenTableDataRow(tablePatientInfo, new List<string>() { Localized.rsPhoneWork, string.Format("{0}", ((TAppViewModel)this.DataContext).Patient.ContactInfo.PhoneWork) });
                GenTableDataRow(tablePatientInfo, new List<string>() { Localized.rsPhoneMobile, string.Format("{0}", ((TAppViewModel)this.DataContext).Patient.ContactInfo.PhoneMobile) });
                GenTableDataRow(tablePatientInfo, new List<string>() { Localized.rsFax, string.Format("{0}", ((TAppViewModel)this.DataContext).Patient.ContactInfo.Fax) });
                GenTableDataRow(tablePatientInfo, new List<string>() { Localized.rsEmail, string.Format("{0}", ((TAppViewModel)this.DataContext).Patient.ContactInfo.Email) });
            }
            return tablePatientInfo;
        }

        /// <summary>
        /// Generates the patient's insurance information table.
        /// </summary>
        private Table GenerateInsuranceInfoTable()
        {
            // Same two-column layout as the patient table. Insurance numbers have their own rows,
            // labelled as "<insurance> 1 (<number>)".
            Table tableInsuranceInfo = new Table();

            if (this.DataContext != null)
            {
                FormatTable(tableInsuranceInfo);

                GenTableColumns(tableInsuranceInfo, 2);
                GenTableTitleRow(tableInsuranceInfo, 2, Localized.rsInsurance);

                GenTableDataRow(tableInsuranceInfo, new List<string>() { Localized.rsPhysician, string.Format("{0}", ((TAppViewModel)this.DataContext).Patient.InsuranceInfo.Physician) });
                GenTableDataRow(tableInsuranceInfo, new List<string>() { Localized.rsReferral, string.Format("{0}", ((TAppViewModel)this.DataContext).Patient.InsuranceInfo.Referral) });
                GenTableDataRow(tableInsuranceInfo, new List<string>() { string.Format("{0} 1", Localized.rsInsurance), string.Format("{0}", ((TAppViewModel)this.DataContext).Patient.InsuranceInfo.Insurance1) });
                GenTableDataRow(tableInsuranceInfo, new List<string>() { string.Format("{0} 1 ({1})", Localized.rsInsurance, Localized.rsNumber), string.Format("{0}", ((TAppViewModel)this.DataContext).Patient.InsuranceInfo.Insurance1Num) });
                GenTableDataRow(tableInsuranceInfo, new List<string>() { string.Format("{0} 2", Localized.rsInsurance), string.Format("{0}", ((TAppViewModel)this.DataContext).Patient.InsuranceInfo.Insurance2) });
                GenTableDataRow(tableInsuranceInfo, new List<string>() { string.Format("{0} 2 ({1})", Localized.rsInsurance, Localized.rsNumber), string.Format("{0}", ((TAppViewModel)this.DataContext).Patient.InsuranceInfo.Insurance2Num) });
                GenTableDataRow(tableInsuranceInfo, new List<string>() { Localized.rsOther, string.Format("{0}", ((TAppViewModel)this.DataContext).Patient.InsuranceInfo.Other) });
            }
            return tableInsuranceInfo;
        }

        /// <summary>
        /// Generates the patient's audiogram table.
        /// </summary>
        private Table GenerateAudiogramTable()
        {
            // Builds a two-column table whose body is a caption row and an image row holding both
            // audiograms at 300 by 300.
            TFittingModule _Fitting = ((TAppViewModel)this.DataContext).FittingViewModel.Fitting;
            Table tableAudiogram = new Table();

            if (this.DataContext != null)
            {
                FormatTable(tableAudiogram);

                int _totalCols = 2;
                // aSide -1 together with alternating colors turned off leaves every column without
                // a background, so the image cells stay plain.
                GenTableColumns(tableAudiogram, _totalCols, -1, false);
                GenTableTitleRow(tableAudiogram, _totalCols, Localized.rsAudiogram);
                // The two-image overload puts the right-side caption and image in the first column
                // and the left-side ones in the second.
                GenTableImageRow(tableAudiogram, Localized.rsLeft, Localized.rsRight, ImgAudiograms[0], ImgAudiograms[1], 300, 300);
            }
            return tableAudiogram;
        }

        /// <summary>
        /// Generates the patient's audiometry table.
        /// </summary>
        private Table GenerateAudiometryTable()
        {
            // Builds one wide table of all audiometry results. It starts with a title row and a
            // frequency header row. Without audiometry data only those two rows are present.
            TFittingModule _Fitting = ((TAppViewModel)this.DataContext).FittingViewModel.Fitting;
            Table tableAudiometry = new Table();

            if (this.DataContext != null)
            {
                FormatTable(tableAudiometry);

                // Eleven columns allow one label column plus ten value columns. The frequency row
                // and the side rows add one cell per TFreq10 member, so a different member count
                // changes how many cells each row fills.
                int _totalCols = 11;
                GenTableColumns(tableAudiometry, _totalCols);
                GenTableTitleRow(tableAudiometry, _totalCols, Localized.rsAudiometry);

                // The leading empty string keeps the label column blank in the frequency header
                // row.
                List<String> data = new List<string>() { string.Empty };
                int totalFreq = Enum.GetValues(typeof(TFreq10)).Length;
                for (int i = 0; i < totalFreq; i++)
                {
                    // The enum name gets "Hz" appended, loses its first four characters and then
                    // its leading zeros. A name made of four prefix characters and 0250 therefore
                    // becomes "0250Hz" and then "250Hz".
                    string freq = string.Format("{0}Hz", (TFreq10)i).Substring(4).TrimStart(new char[] { '0' });
                    data.Add(string.Format("{0}", freq));
                }
                // The 150 width applies to the first column of the whole table, since WPF sizes
                // columns table-wide.
                GenTableDataRow(tableAudiometry, data, 150);

                // The two blank audiograms are only a starting value. Every use below reassigns
                // the array from the audiometry object first.
                TAudiogram[] _Audiogram = new TAudiogram[] {new TAudiogram(),new TAudiogram()};
                List<String> headers = null;

                if (((TAppViewModel)this.DataContext).Audiometry != null)
                {
                    // A single-item row spans all eleven columns, so this acts as a section
                    // heading.
                    GenTableDataRow(tableAudiometry, new List<string>() { Localized.rsAirConduction });
                    _Audiogram = ((TAppViewModel)this.DataContext).Audiometry.Audiogram;
                    // Each side gets one row: the side name followed by "<n>dB" for every
                    // frequency, or a blank cell where the value is NotTested.
                    for (int i = 0; i < 2; i++)
                    {
                        headers = new List<string>() { string.Format("{0}", (TSide)i) };

                        totalFreq = Enum.GetValues(typeof(TFreq10)).Length;

                        for (int j = 0; j < totalFreq; j++)
                        {
                            string freq = string.Format("{0}", (TFreq10)j);
                            int value = _Audiogram[i][j];
                            string valueText = (value != NotTested) ? string.Format("{0}dB", value) : string.Empty;

                            headers.Add(string.Format("{0}", valueText));
                        }
                        GenTableDataRow(tableAudiometry, headers);
                    }

                    // The underscore text is also a single-item row, so it spans the table as a
                    // visual separator between result groups.
                    GenTableDataRow(tableAudiometry, new List<string>() { "_______________________________________________________________________________________________________________________________" });

                    GenTableDataRow(tableAudiometry, new List<string>() { Localized.rsBoneConduction });
                    _Audiogram = ((TAppViewModel)this.DataContext).Audiometry.BoneConductionAudiogram;
                    for (int i = 0; i < 2; i++)
                    {
                        headers = new List<string>() { string.Format("{0}", (TSide)i) };

                        totalFreq = Enum.GetValues(typeof(TFreq10)).Length;

                        for (int j = 0; j < totalFreq; j++)
                        {
                            string freq = string.Format("{0}", (TFreq10)j);
                            int value = _Audiogram[i][j];
                            string valueText = (value != NotTested) ? string.Format("{0}dB", value) : string.Empty;

                            headers.Add(string.Format("{0}", valueText));
                        }
                        GenTableDataRow(tableAudiometry, headers);
                    }

                    GenTableDataRow(tableAudiometry, new List<string>() { "_______________________________________________________________________________________________________________________________" });

                    GenTableDataRow(tableAudiometry, new List<string>() { Localized.rsUncomfortableLevel });
                    _Audiogram = ((TAppViewModel)this.DataContext).Audiometry.UncomfortableLevel;
                    for (int i = 0; i < 2; i++)
                    {
                        headers = new List<string>() { string.Format("{0}", (TSide)i) };

                        totalFreq = Enum.GetValues(typeof(TFreq10)).Length;

                        for (int j = 0; j < totalFreq; j++)
                        {
                            string freq = string.Format("{0}", (TFreq10)j);
                            int value = _Audiogram[i][j];
                            string valueText = (value != NotTested) ? string.Format("{0}dB", value) : string.Empty;

                            headers.Add(string.Format("{0}", valueText));
                        }
                        GenTableDataRow(tableAudiometry, headers);
                    }

                    GenTableDataRow(tableAudiometry, new List<string>() { "_______________________________________________________________________________________________________________________________" });

                    GenTableDataRow(tableAudiometry, new List<string>() { Localized.rsSpeechTests + ": " + Localized.rsSpeechRecognitionThreshold });
                    TSpeechTest SRT = ((TAppViewModel)this.DataContext).Audiometry.SpeechTestSRT;
                    // Each side's row holds the threshold and its mask. Both cells are blanked
                    // based only on the threshold value, so a mask is never shown for an untested
                    // side.
                    GenTableDataRow(tableAudiometry, new List<string>() 
                    { 
                        Localized.rsLeft, 
                        (SRT.Left!=NotTested)?string.Format("{0}dB", SRT.Left):string.Empty, 
                        (SRT.Left!=NotTested)?string.Format("{0}dB", SRT.MaskLeft):string.Empty 
                    });
                    GenTableDataRow(tableAudiometry, new List<string>() 
                    { 
                        Localized.rsRight, 
                        (SRT.Right!=NotTested)?string.Format("{0}dB", SRT.Right):string.Empty, 
                        (SRT.Right!=NotTested)?string.Format("{0}dB", SRT.MaskRight):string.Empty 
                    });
                    // The binaural row has no mask cell, so its row stops after the threshold.
                    GenTableDataRow(tableAudiometry, new List<string>() 
                    { 
                        Localized.rsBinaural, 
                        (SRT.Binaural!=NotTested)?string.Format("{0}dB", SRT.Binaural):string.Empty
                    });
                    GenTableDataRow(tableAudiometry, new List<string>() { "_______________________________________________________________________________________________________________________________" });

                    GenTableDataRow(tableAudiometry, new List<string>() { Localized.rsSpeechTests + ": " + Localized.rsMostComfortableLevel });
                    TSpeechTest MCL = ((TAppViewModel)this.DataContext).Audiometry.SpeechTestMCL;
                    GenTableDataRow(tableAudiometry, new List<string>() 
                    { 
                        Localized.rsLeft, 
                        (MCL.Left!=NotTested)?string.Format("{0}dB", MCL.Left):string.Empty
                    });
                    GenTableDataRow(tableAudiometry, new List<string>() 
                    { 
                        Localized.rsRight, 
                        (MCL.Right!=NotTested)?string.Format("{0}dB", MCL.Right):string.Empty
                    });
                    GenTableDataRow(tableAudiometry, new List<string>() 
                    { 
                        Localized.rsBinaural, 
                        (MCL.Binaural!=NotTested)?string.Format("{0}dB", MCL.Binaural):string.Empty
                    });
                    GenTableDataRow(tableAudiometry, new List<string>() { "_______________________________________________________________________________________________________________________________" });

                    GenTableDataRow(tableAudiometry, new List<string>() { Localized.rsSpeechTests + ": " + Localized.rsUncomfortableLevel });
                    TSpeechTest UCL = ((TAppViewModel)this.DataContext).Audiometry.SpeechTestUCL;
                    GenTableDataRow(tableAudiometry, new List<string>() 
                    { 
                        Localized.rsLeft, 
                        (UCL.Left!=NotTested)?string.Format("{0}dB", UCL.Left):string.Empty
                    });
                    GenTableDataRow(tableAudiometry, new List<string>() 
                    { 
                        Localized.rsRight, 
                        (UCL.Right!=NotTested)?string.Format("{0}dB", UCL.Right):string.Empty
                    });
                    GenTableDataRow(tableAudiometry, new List<string>() 
                    { 
                        Localized.rsBinaural, 
                        (UCL.Binaural!=NotTested)?string.Format("{0}dB", UCL.Binaural):string.Empty
                    });
                    GenTableDataRow(tableAudiometry, new List<string>() { "_______________________________________________________________________________________________________________________________" });

                    // A four-cell header row for word recognition, labelling the percentage,
                    // stimulus and mask columns.
                    GenTableDataRow(tableAudiometry, new List<string>() { Localized.rsWordRecognition, "%", "dB", Localized.rsMask });
                    TWordRecognitionTest WRT = ((TAppViewModel)this.DataContext).Audiometry.WordRecognitionTest;
                    // Word recognition values are shown without a NotTested check, so an untested
                    // side displays whatever stored values it has, such as "-11%".
                    GenTableDataRow(tableAudiometry, new List<string>() 
                    {   
                        Localized.rsLeft, 
                        string.Format("{0}%", WRT.RecognitionPercentageLeft),
                        string.Format("{0}dB", WRT.StimulusLeft),
                        string.Format("{0}dB", WRT.StimulusMaskLeft)
                    });
                    GenTableDataRow(tableAudiometry, new List<string>() 
                    {   
                        Localized.rsRight, 
                        string.Format("{0}%", WRT.RecognitionPercentageRight),
                        string.Format("{0}dB", WRT.StimulusRight),
                        string.Format("{0}dB", WRT.StimulusMaskRight)
                    });
                    // The binaural row has three cells because there is no binaural mask value.
                    GenTableDataRow(tableAudiometry, new List<string>() 
                    {  
                        Localized.rsBinaural, 
                        string.Format("{0}%", WRT.RecognitionPercentageBinaural),
                        string.Format("{0}dB", WRT.StimulusBinaural),
                    });
                    GenTableDataRow(tableAudiometry, new List<string>() { "_______________________________________________________________________________________________________________________________" });

                    GenTableDataRow(tableAudiometry, new List<string>() { Localized.rsWordRecognitionWithNoise, "%", "dB", Localized.rsMask });
                    // WRT is reused for the with-noise results, which fill the same three-row
                    // layout.
                    WRT = ((TAppViewModel)this.DataContext).Audiometry.WordRecognitionTestWithNoise;
                    GenTableDataRow(tableAudiometry, new List<string>() 
                    {   
                        Localized.rsLeft, 
                        string.Format("{0}%", WRT.RecognitionPercentageLeft),
                        string.Format("{0}dB", WRT.StimulusLeft),
                        string.Format("{0}dB", WRT.StimulusMaskLeft)
                    });
                    GenTableDataRow(tableAudiometry, new List<string>() 
                    {   
                        Localized.rsRight, 
                        string.Format("{0}%", WRT.RecognitionPercentageRight),
                        string.Format("{0}dB", WRT.StimulusRight),
                        string.Format("{0}dB", WRT.StimulusMaskRight)
                    });
                    GenTableDataRow(tableAudiometry, new List<string>() 
                    {  
                        Localized.rsBinaural, 
                        string.Format("{0}%", WRT.RecognitionPercentageBinaural),
                        string.Format("{0}dB", WRT.StimulusBinaural),
                    });
                    GenTableDataRow(tableAudiometry, new List<string>() { "_______________________________________________________________________________________________________________________________" });

                    // The same frequency label list is added again so the real-ear sections have
                    // their own header row. New cells are created, so reusing the list does not
                    // move the earlier row.
                    GenTableDataRow(tableAudiometry, data);
                    GenTableDataRow(tableAudiometry, new List<string>() { Localized.rsRealEarToCouplerDifference });
                    // Real-ear coupler, unaided gain and dial difference tables follow the same
                    // per-side, per-frequency pattern and use the same NotTested blanking.
                    _Audiogram = ((TAppViewModel)this.DataContext).Audiometry.RealEarToCouplerDiff;
                    for (int i = 0; i < 2; i++)
                    {
                        headers = new List<string>() { string.Format("{0}", (TSide)i) };

                        totalFreq = Enum.GetValues(typeof(TFreq10)).Length;

                        for (int j = 0; j < totalFreq; j++)
                        {
                            string freq = string.Format("{0}", (TFreq10)j);
                            int value = _Audiogram[i][j];
                            string valueText = (value != NotTested) ? string.Format("{0}dB", value) : string.Empty;

                            headers.Add(string.Format("{0}", valueText));
                        }
                        GenTableDataRow(tableAudiometry, headers);
                    }
                    GenTableDataRow(tableAudiometry, new List<string>() { "_______________________________________________________________________________________________________________________________" });

                    GenTableDataRow(tableAudiometry, new List<string>() { Localized.rsRealEarUnaidedGain });
                    _Audiogram = ((TAppViewModel)this.DataContext).Audiometry.RealEarUnaidedGain;
                    for (int i = 0; i < 2; i++)
                    {
                        headers = new List<string>() { string.Format("{0}", (TSide)i) };

                        totalFreq = Enum.GetValues(typeof(TFreq10)).Length;

                        for (int j = 0; j < totalFreq; j++)
                        {
                            string freq = string.Format("{0}", (TFreq10)j);
                            int value = _Audiogram[i][j];
                            string valueText = (value != NotTested) ? string.Format("{0}dB", value) : string.Empty;

                            headers.Add(string.Format("{0}", valueText));
                        }
                        GenTableDataRow(tableAudiometry, headers);
                    }
                    GenTableDataRow(tableAudiometry, new List<string>() { "_______________________________________________________________________________________________________________________________" });

                    GenTableDataRow(tableAudiometry, new List<string>() { Localized.rsRealEarToDialDifference });
                    _Audiogram = ((TAppViewModel)this.DataContext).Audiometry.RealEarToDialDiff;
                    for (int i = 0; i < 2; i++)
                    {
                        headers = new List<string>() { string.Format("{0}", (TSide)i) };

                        totalFreq = Enum.GetValues(typeof(TFreq10)).Length;

                        for (int j = 0; j < totalFreq; j++)
                        {
                            string freq = string.Format("{0}", (TFreq10)j);
                            int value = _Audiogram[i][j];
                            string valueText = (value != NotTested) ? string.Format("{0}dB", value) : string.Empty;

                            headers.Add(string.Format("{0}", valueText));
                        }
                        GenTableDataRow(tableAudiometry, headers);
                    }
                }
            }
            return tableAudiometry;
        }

        /// <summary>
        /// Generates the instrument fitting details table.
        /// </summary>

        private Table GenerateFittingDetailsTable(ref TFittingModule fitting, ref THearingInstrument AnInstrument)
        {
            // Builds the fitting summary for one instrument: the fitting chart image, date,
            // prescription, software version and session notes, with column tint by ear side.
            Table tableFittingDetails = new Table();

            FormatTable(tableFittingDetails);

            GenTableColumns(tableFittingDetails, 2, (int)AnInstrument.EarSide);
            GenTableTitleRow(tableFittingDetails, 2, Localized.rsFitting);
            GenTableImageRow(tableFittingDetails, Localized.rsFittingTargets, ImgFittingCharts[(int)AnInstrument.EarSide], 300, 300);
            // The date shown is the moment the report is generated (DateTime.Now), while the
            // dictionary export uses the fitting session's own date.
            GenTableDataRow(tableFittingDetails, new List<string>() { Localized.rsFittingDate, string.Format("{0}", System.DateTime.Now) });
            GenTableDataRow(tableFittingDetails, new List<string>() {  Localized.rsPrescription, string.Format("{0}", TTypeTools.GetPrescriptionStringFromType(AnInstrument.PrescriptionType)) });

            if (this.DataContext != null)
            {
                // Software is shown as "<name> <version> (<build>)", with the build padded to four
                // digits as in the dictionary export.
                GenTableDataRow(tableFittingDetails, new List<string>() { Localized.rsSoftware, string.Format("{0} {1} ({2:0000})", ((TAppViewModel)this.DataContext).AppCustomization.Application.AppName, ((TAppViewModel)this.DataContext).AppCustomization.Application.AppVersion.PublicVersion, ((TAppViewModel)this.DataContext).AppCustomization.Application.AppVersion.Build) });
            }
            GenTableDataRow(tableFittingDetails, new List<string>() { Localized.rsNotes, string.Format("{0}", fitting.CurrentFittingSession.Notes) });

            return tableFittingDetails;
        }

        /// <summary>
        /// Generates the instrument fitting environments table.
        /// </summary>

        private Table GenerateFittingEnvironmentsTable(ref TFittingModule fitting, ref THearingInstrument AnInstrument)
        {
            // Builds a memory-by-environment grid with a header row "Memory, 1..n" and one
            // environment row. There is no title row, and the column count is fixed at 5.
            Table tableFittingEnvironments = new Table();

            FormatTable(tableFittingEnvironments);

            List<String> data;
            int totalCols = 5;
            GenTableColumns(tableFittingEnvironments, totalCols, (int)AnInstrument.EarSide);

            // GenTableHeaderRow and GenTableDataRow write into RowGroups[0]. Because no title row
            // creates that group here, this explicit group is what the later rows land in.
            tableFittingEnvironments.RowGroups.Add(new TableRowGroup());
            List<String> headers = new List<string>() {Localized.rsMemory};
            for (ushort i = 0; i < AnInstrument.MaxMemories; i++)
            {
                headers.Add(string.Format("{0}", i+1));
            }
            GenTableHeaderRow(tableFittingEnvironments, headers);

            if (AnInstrument.ParametersCustom != null)
            {
                data = new List<string>() { Localized.rsEnvironment };
                for (ushort i = 0; i < AnInstrument.MaxMemories; i++)
                {
                    string parTitle = string.Format("EnvironmentMemory{0}", i + 1);
                    // A memory without an EnvironmentMemory<n> parameter adds no cell, so later
                    // memories' values move one column to the left of their header.
                    if(AnInstrument.ParametersCustom[parTitle] != null)
                    {
                        data.Add(string.Format("{0}", TTypeTools.GetAutofitStringFromType((TAutofitEnvironment)(int)AnInstrument.ParametersCustom[parTitle].Value)));
                    }
                }
                GenTableDataRow(tableFittingEnvironments, data);
            }
            return tableFittingEnvironments;
        }


        /// <summary>
        /// Generates the instrument general settings table.
        /// </summary>
        private Table GenerateInstrumentGeneralSettingsTable(ref TFittingModule aFitting, ref THearingInstrument AnInstrument)
        {
            // Builds the instrument identity table: product image, product name with serial
            // number, then firmware, fitting type, style, power matrix and memory access type.
            // Circuit is read directly, so the instrument must have one.
            Table tableInstrumentSettings = new Table();

            FormatTable(tableInstrumentSettings);

            GenTableColumns(tableInstrumentSettings, 2, (int)AnInstrument.EarSide);
            GenTableTitleRow(tableInstrumentSettings, 2, Localized.rsInstrument);
            GenTableImageRow(tableInstrumentSettings, Localized.rsProductImage, ImgProducts[(int)AnInstrument.EarSide], 100, 100);

            List<String> data;
            // As in the dictionary export, the product name comes from the view model's product
            // list by the detected ID for this ear. An unknown ID shows the not-available text.
            if (aFitting.DetectedProductIDs[(int)AnInstrument.EarSide] != TProductID.prod_Unknown)
            {
                data = new List<string>() { Localized.rsProduct, string.Format("{0} ({1} {2})", ((TAppViewModel)this.DataContext).ProductList[aFitting.DetectedProductIDs[(int)AnInstrument.EarSide]].Name, Localized.rsSerialNumberAbbrev, AnInstrument.Circuit.SerialNumber) };
            }
            else
            {
                data = new List<string>() { Localized.rsProduct, string.Format("{0} ({1} {2})", Localized.rsNotAvailableAbbrev, Localized.rsSerialNumberAbbrev, AnInstrument.Circuit.SerialNumber) };
            }

            GenTableDataRow(tableInstrumentSettings, data);
            // The firmware and style rows appear only when memory parameters exist. StyleID and
            // MemoryAccessType are then read from the custom parameters without null checks.
            if (AnInstrument.ParametersMemory != null)
            {
                data = new List<string>() { Localized.rsFirmware, string.Format("{0}.{1}", AnInstrument.Circuit.FirmwareMajor, AnInstrument.Circuit.FirmwareMinor) };
                GenTableDataRow(tableInstrumentSettings, data);
                data = new List<string>() { Localized.rsFittingType, string.Format("{0}", Localized.rsNotAvailableAbbrev) };
                GenTableDataRow(tableInstrumentSettings, data);
                data = new List<string>() { Localized.rsStyle, string.Format("{0}", AnInstrument.ParametersCustom["StyleID"].DisplayValue) };
                GenTableDataRow(tableInstrumentSettings, data);
                // The style-matrix row is left out when no power matrix is set.
                if (AnInstrument.PowerMatrix != TPowerMatrix.TPowerMatrixNone)
                {
                    // The power matrix is shown by its enum name here, while the dictionary export
                    // converts it with GetPowerMatrixFromType.
                    data = new List<string>() { Localized.rsStyleMatrix, string.Format("{0}", AnInstrument.PowerMatrix) };
                    GenTableDataRow(tableInstrumentSettings, data);
                }
                data = new List<string>() { Localized.rsMemoryAccessType, string.Format("{0}", AnInstrument.ParametersCustom["MemoryAccessType"].DisplayValue) };
                GenTableDataRow(tableInstrumentSettings, data);
            }
            return tableInstrumentSettings;
        }

        /// <summary>
        /// Generates the instrument equalizers memory settings table.
        /// </summary>

        private Table GenerateEqualizersTable(ref THearingInstrument AnInstrument)
        {
            // Builds one row per memory, each holding the gain of every EQ band and the overall
            // matrix gain. The band count is read from the live instrument's EQ items.
            Table tableEQMemories = new Table();

            FormatTable(tableEQMemories);

            List<String> data;
            // The column count is the number of bands plus one for the row label and one for the
            // gain. For example, 8 bands give 10 columns.
            int totalCols = AnInstrument.Parameters[TParamName.EQ].ParameterItems.Count + 2;
            GenTableColumns(tableEQMemories, totalCols, (int)AnInstrument.EarSide);

            GenTableTitleRow(tableEQMemories, totalCols, Localized.rsEqualizers);

            List<String> headers = new List<string>() { string.Format("{0} Hz", Localized.rsFrequencyAbbrev) };
            for (int i = 1; i <= AnInstrument.Parameters[TParamName.EQ].ParameterItems.Count; i++)
            {
                // Band frequency labels are taken from memory slot 0's parameters (every
                // instrument has it) and used over all memory rows.
                headers.Add(string.Format("{0}", GetParamMemory(AnInstrument.EarSide, 0, string.Format("BEQ{0:00}_gain", i)).DisplayName));
            }

            headers.Add(Localized.rsGain);
            GenTableHeaderRow(tableEQMemories, headers);

            // Each memory row is labelled with the memory abbreviation and a 1-based number. It
            // then lists "BEQ01_gain" onward from that memory's copy, ending with the matrix gain.
            if (AnInstrument.ParametersMemory != null)
            {
                for (ushort sense = 0; sense < AnInstrument.MaxMemories; sense++)
                {
                    TSide aSide = AnInstrument.EarSide;      

                    data = new List<string>() { string.Format("{0} {1}", Localized.rsMemoryAbbrev, sense + 1) };

                    for (int i = 1; i <= AnInstrument.Parameters[TParamName.EQ].ParameterItems.Count; i++)
                    {
                        data.Add(string.Format("{0}", GetParamMemory(aSide, sense, string.Format("BEQ{0:00}_gain", i)).DisplayValue));
                    }

                    data.Add(string.Format("{0}", GetParamMemory(aSide, sense, TParamName.Matrix_gain).DisplayValue));

                    GenTableDataRow(tableEQMemories, data);
                }
            }
            return tableEQMemories;
        }

        /// <summary>
        /// Generates the instrument frequency cut off table.
        /// </summary>

        private Table GenerateFreqCutOffTable(ref THearingInstrument AnInstrument)
        {
            // Returns a bare, unformatted table, with no border or rows, when there are no memory
            // parameters or no Low_Cut parameter, so the section shows nothing for this table.
            Table tableFreqCutOff = new Table();

            if (AnInstrument.ParametersMemory != null)
            {
                if(AnInstrument.ParametersMemory[TParamName.Low_Cut] != null)
                {
                    FormatTable(tableFreqCutOff);

                    List<String> data;
                    int totalCols = 2;
                    GenTableColumns(tableFreqCutOff, totalCols, (int)AnInstrument.EarSide);

                    GenTableTitleRow(tableFreqCutOff, totalCols, Localized.rsFrequencyCutOff);
                    TSide aSide = AnInstrument.EarSide;
                    if(AnInstrument.ParametersMemory[TParamName.High_Cut] != null)
                    {
                        // Giving the label a second, empty cell keeps it to one column,
                        // right-aligned, instead of spanning the table like a single-item row
                        // would.
                        data = new List<string>() { string.Format("{0} ({1})", Localized.rsFeedbackControl, Localized.rsHighCut), string.Empty };
                        GenTableDataRow(tableFreqCutOff, data);
                        for (ushort sense = 0; sense < AnInstrument.MaxMemories; sense++)
                        {
                            // Each memory row shows the memory's high-cut display value. The unit
                            // comes from the live memory parameter, not from the copy.
                            data = new List<string>() { string.Format("{0} {1}", Localized.rsMemoryAbbrev, sense + 1), string.Format("{0} {1}", GetParamMemory(aSide, sense, TParamName.High_Cut).DisplayValue, AnInstrument.ParametersMemory[TParamName.High_Cut].Units) };
                            GenTableDataRow(tableFreqCutOff, data);
                        }
                    }
                    if (AnInstrument.ParametersMemory[TParamName.Low_Cut] != null)
                    {
                        data = new List<string>() { string.Format("{0} {1}", Localized.rsOcclusionControl, Localized.rsLowCut), string.Empty };
                        GenTableDataRow(tableFreqCutOff, data);
                        for (ushort sense = 0; sense < AnInstrument.MaxMemories; sense++)
                        {
                            data = new List<string>() { string.Format("{0} ({1})", Localized.rsMemoryAbbrev, sense + 1), string.Format("{0} {1}", GetParamMemory(aSide, sense, TParamName.Low_Cut).DisplayValue, AnInstrument.ParametersMemory[TParamName.Low_Cut].Units) };
                            GenTableDataRow(tableFreqCutOff, data);
                        }
                    }
                }
            }
            return tableFreqCutOff;
        }

        /// <summary>
        /// Generates the instrument compression memory settings table.
        /// </summary>

        private Table GenerateCompressionTable(ref THearingInstrument AnInstrument)
        {
            // Builds the compression grid: ratio, kneepoint and MPO groups, each with a label row
            // followed by one row per memory showing every channel's value.
            Table tableDRC = new Table();

            FormatTable(tableDRC);

            List<String> data;
            // Columns are the channel count, with a minimum of 8, plus one label column. 4
            // channels give 9 columns and 12 channels give 13.
            int totalCols = ((AnInstrument.Parameters[TParamName.Ratio].ParameterItems.Count > 8) ? (AnInstrument.Parameters[TParamName.Ratio].ParameterItems.Count) : 8)+1;
            GenTableColumns(tableDRC, totalCols, (int)AnInstrument.EarSide);

            GenTableTitleRow(tableDRC, totalCols, Localized.rsCompression);

            List<String> headers = new List<string>() { Localized.rsChannel };
            // Header cells follow the memory parameters' Ratio channel count, while the column
            // count above uses the live Parameters list.
            for (int i = 1; i <= AnInstrument.ParametersMemory[TParamName.Ratio].ParameterItems.Count; i++)
            {
                headers.Add(string.Format("{0}", i));
            }
            GenTableHeaderRow(tableDRC, headers);

            if (AnInstrument.ParametersMemory != null)
            {
                // With zero channels the static overload returns the label plus one empty cell,
                // which makes a group label row.
                data = GetParamValues(AnInstrument, Localized.rsRatio, "Ratio", 0); 
                GenTableDataRow(tableDRC, data);

                for (ushort i = 0; i < AnInstrument.MaxMemories; i++)
                {
                    // The instance overload reads each channel from the copy of memory i, using
                    // the channel count of the live memory parameter.
                    data = 
                        GetParamValues(AnInstrument, 
                            string.Format("{0} {1}", Localized.rsMemoryAbbrev, (i + 1)), 
                            "Ratio", 
                            AnInstrument.ParametersMemory[TParamName.Ratio].ParameterItems.Count, 
                            i);
                    GenTableDataRow(tableDRC, data);
                }
                data = GetParamValues(AnInstrument, Localized.rsThresholdKneepointAbbrev, "TK", 0);  
                GenTableDataRow(tableDRC, data);

                for (ushort i = 0; i < AnInstrument.MaxMemories; i++)
                {
                    data =
                        GetParamValues(AnInstrument,
                            string.Format("{0} {1}", Localized.rsMemoryAbbrev, (i + 1)),
                            "TK",
                            AnInstrument.ParametersMemory[TParamName.TK].ParameterItems.Count,
                            i);
                    GenTableDataRow(tableDRC, data);
                }
                data = GetParamValues(AnInstrument, Localized.rsMaximumPowerOutputAbbrev, "MPO", 0);  
                GenTableDataRow(tableDRC, data);

                for (ushort i = 0; i < AnInstrument.MaxMemories; i++)
                {
                    data =
                        GetParamValues(AnInstrument,
                            string.Format("{0} {1}", Localized.rsMemoryAbbrev, (i + 1)),
                            "MPO",
                            AnInstrument.ParametersMemory[TParamName.MPO].ParameterItems.Count,
                            i);
                    GenTableDataRow(tableDRC, data);
                }
            }
            return tableDRC;
        }

        /// <summary>
        /// Builds a label cell followed by one "&lt;value&gt; &lt;unit&gt;" cell per channel, read
        /// from the instrument's live memory parameters. A channel count below 1 yields the label
        /// and a single empty cell instead.
        /// </summary>
        private static List<String> GetParamValues(THearingInstrument AnInstrument, string ParamName, string ParamCode, int TotalChannels)
        {
            List<String> data = new List<string>() { ParamName };
            if (TotalChannels < 1)
            {
                data.Add(string.Empty);
            }
            else
            {
                for (int i = 0; i < TotalChannels; i++)
                {
                    data.Add(string.Format("{0} {1}", AnInstrument.ParametersMemory[ParamCode].ParameterItems[i].DisplayValue, AnInstrument.ParametersMemory[ParamCode].ParameterItems[i].Units));
                }
            }
            return data;
        }
        /// <summary>
        /// Same row shape, but values come from the report's copy of memory aMemory. A channel
        /// count below 1 shows the whole parameter's value and unit. Otherwise it shows one cell
        /// per channel item, looking up the copy again for each value and unit.
        /// </summary>
        private List<String> GetParamValues(THearingInstrument AnInstrument, string ParamName, string ParamCode, int TotalChannels, ushort aMemory)
        {
            List<String> data = new List<string>() { ParamName };
            TSide aSide = AnInstrument.EarSide;
            if (TotalChannels < 1)
            {
                data.Add(string.Format("{0} {1}", GetParamMemory(aSide, aMemory, ParamCode).DisplayValue, GetParamMemory(aSide, aMemory, ParamCode).Units));
            }
            else
            {
                for (int i = 0; i < TotalChannels; i++)
                {
                    data.Add(string.Format("{0} {1}", GetParamMemory(aSide, aMemory, ParamCode).ParameterItems[i].DisplayValue, GetParamMemory(aSide, aMemory, ParamCode).ParameterItems[i].Units));
                }
            }
            return data;
        }

        /// <summary>
        /// Generates the microphone inputs table.
        /// </summary>

        private Table GenerateMicInputTable(ref THearingInstrument AnInstrument)
        {
            // Builds an input section: a label row, then one row per memory showing that memory's
            // Input_mux value with the live parameter's unit.
            Table tableMicInputs = new Table();

            FormatTable(tableMicInputs);

            List<String> data;
            int totalCols = 2;
            GenTableColumns(tableMicInputs, totalCols, (int)AnInstrument.EarSide);

            GenTableTitleRow(tableMicInputs, totalCols, Localized.rsInput);

            if (AnInstrument.ParametersMemory != null)
            {
                data = new List<string>() { Localized.rsInput, string.Empty };
                GenTableDataRow(tableMicInputs, data);

                for (ushort i = 0; i < AnInstrument.MaxMemories; i++)
                {
                    data = new List<string>() { string.Format("{0} {1}", Localized.rsMemoryAbbrev, (i + 1)), string.Format("{0} {1}", GetParamMemory(AnInstrument.EarSide, i, TParamName.Input_mux).DisplayValue, AnInstrument.ParametersMemory[TParamName.Input_mux].Units) };
                    GenTableDataRow(tableMicInputs, data);
                }
            }
            return tableMicInputs;
        }

        /// <summary>
        /// Generates the adaptive settings table.
        /// </summary>

        private Table GenerateAdaptiveTable(ref THearingInstrument AnInstrument)
        {
            // Builds the adaptive features table. It is filled only when feedback cancellation or
            // noise reduction exists and at least one present feature is visible. Otherwise the
            // title row stands alone.
            Table tableAdaptive = new Table();

            FormatTable(tableAdaptive);

            List<String> data;
            int totalCols = 2;
            GenTableColumns(tableAdaptive, totalCols, (int)AnInstrument.EarSide);

            GenTableTitleRow(tableAdaptive, totalCols, Localized.rsAdaptive);

            if (AnInstrument.ParametersMemory != null)
            {
                if (AnInstrument.ParametersMemory[TParamName.FBC_Enable] != null || AnInstrument.ParametersMemory[TParamName.Noise_Reduction] != null)
                {
                    if ((AnInstrument.ParametersMemory[TParamName.FBC_Enable] != null && AnInstrument.ParametersMemory[TParamName.FBC_Enable].IsVisible) ||
                        (AnInstrument.ParametersMemory[TParamName.Noise_Reduction] != null && AnInstrument.ParametersMemory[TParamName.Noise_Reduction].IsVisible))
                    {
                        if (AnInstrument.ParametersMemory[TParamName.FBC_Enable] != null)
                        {
                            // Feedback cancellation rows need the parameter to be visible. The
                            // noise reduction block below only checks that its parameter exists.
                            if (AnInstrument.ParametersMemory[TParamName.FBC_Enable].IsVisible)
                            {
                                data = new List<string>() { Localized.rsFeedbackCancellation, string.Empty };
                                GenTableDataRow(tableAdaptive, data);
                                for (ushort i = 0; i < AnInstrument.MaxMemories; i++)
                                {
                                    data = new List<string>() { string.Format("{0} {1}", Localized.rsMemoryAbbrev, (i + 1)), string.Format("{0}", GetParamMemory(AnInstrument.EarSide, i, TParamName.FBC_Enable).DisplayValue) };
                                    GenTableDataRow(tableAdaptive, data);
                                }
                            }
                        }
                        if (AnInstrument.ParametersMemory[TParamName.Noise_Reduction] != null)
                        {
                            data = new List<string>() { Localized.rsNoiseReduction, string.Empty };
                            GenTableDataRow(tableAdaptive, data);
                            for (ushort i = 0; i < AnInstrument.MaxMemories; i++)
                            {
                                data = new List<string>() { string.Format("{0} {1}", Localized.rsMemoryAbbrev, (i + 1)), string.Format("{0}", GetParamMemory(AnInstrument.EarSide, i, TParamName.Noise_Reduction).DisplayValue) };
                                GenTableDataRow(tableAdaptive, data);
                            }
                        }

                        // The directionality rows depend on AdaptiveDir being visible among the
                        // custom parameters. Sensitivity is read from the config parameters and is
                        // shown only if present there.
                        if (AnInstrument.ParametersCustom[TParamName.AdaptiveDir] != null)
                        {
                            if (AnInstrument.ParametersCustom[TParamName.AdaptiveDir].IsVisible)
                            {
                                if (AnInstrument.ParametersConfig[TParamName.AD_Sens] != null)
                                {
                                    data = new List<string>() { Localized.rsAdaptiveDirectionalitySensitivity, string.Format("{0} {1}", AnInstrument.ParametersConfig[TParamName.AD_Sens].DisplayValue, AnInstrument.ParametersConfig[TParamName.AD_Sens].Units) };
                                    GenTableDataRow(tableAdaptive, data);
                                }

                                data = new List<string>() { Localized.rsAdaptiveDirectionality, string.Empty };
                                GenTableDataRow(tableAdaptive, data);
                                for (ushort i = 0; i < AnInstrument.MaxMemories; i++)
                                {
                                    // Without an AdaptiveDir parameter in the live list, the
                                    // memory row shows the plain microphone abbreviation.
                                    string ad_dir = Localized.rsMicrophoneAbbrev;

                                    if (AnInstrument.Parameters[TParamName.AdaptiveDir] != null)
                                    {
                                        ad_dir = GetAdaptiveDirectionality(GetParamMemory(AnInstrument.EarSide, i, TParamName.Input_mux));
                                    }
                                    data = new List<string>() { string.Format("{0} {1}", Localized.rsMemoryAbbrev, (i + 1)), ad_dir };
                                    GenTableDataRow(tableAdaptive, data);
                                }
                            }
                        }
                    }
                }
            }
            return tableAdaptive;
        }

        /// <summary>
        /// Generates the startup table.
        /// </summary>

        private Table GenerateStartupTable(ref THearingInstrument AnInstrument)
        {
            // The whole startup table, title included, depends on a power-on delay config
            // parameter. Without one the section gets a bare empty table.
            Table tableStartup = new Table();

            if (AnInstrument.ParametersMemory != null)
            {
                if (AnInstrument.ParametersConfig["PowerOnDelay"] != null)
                {
                    FormatTable(tableStartup);

                    List<String> data;
                    int totalCols = 2;
                    GenTableColumns(tableStartup, totalCols, (int)AnInstrument.EarSide);

                    GenTableTitleRow(tableStartup, totalCols, Localized.rsStartup);

                    // Each startup row also requires its parameter to be visible, so a present but
                    // hidden delay still yields a title row without a delay row.
                    if (AnInstrument.ParametersConfig["PowerOnDelay"] != null)
                    {
                        if (AnInstrument.ParametersConfig["PowerOnDelay"].IsVisible)
                        {
                            data = new List<string>() { Localized.rsDelay, AnInstrument.ParametersConfig["PowerOnDelay"].DisplayValue };
                            GenTableDataRow(tableStartup, data);
                        }
                    }
                    if (AnInstrument.ParametersConfig["PowerOnLevel"] != null)
                    {
                        if (AnInstrument.ParametersConfig["PowerOnLevel"].IsVisible)
                        {
                            data = new List<string>() { Localized.rsLevel, AnInstrument.ParametersConfig["PowerOnLevel"].DisplayValue };
                            GenTableDataRow(tableStartup, data);
                        }
                    }

                    if (AnInstrument.ParametersCustom["VCStartPos"] != null)
                    {
                        if (AnInstrument.ParametersCustom["VCStartPos"].IsVisible)
                        {
                            data = new List<string>() { Localized.rsVolumeControlPosition, string.Format("{0} {1}", AnInstrument.ParametersCustom["VCStartPos"].DisplayValue, AnInstrument.ParametersCustom["VCStartPos"].Units) };
                            GenTableDataRow(tableStartup, data);
                        }
                    }
                }
            }
            return tableStartup;
        }

        /// <summary>
        /// Generates the coupling table.
        /// </summary>

        private Table GenerateCouplingTable(ref THearingInstrument AnInstrument)
        {
            // Builds coupling rows from custom parameters, using each parameter's own display name
            // as the label.
            Table tableCoupling = new Table();

            FormatTable(tableCoupling);

            List<String> data;
            int totalCols = 2;
            GenTableColumns(tableCoupling, totalCols, (int)AnInstrument.EarSide);

            GenTableTitleRow(tableCoupling, totalCols, Localized.rsCoupling);

            if (AnInstrument.ParametersMemory != null)
            {
                // Tubing and dome rows apply only to the three listed styles. Every other style
                // falls through with no rows from this switch.
                switch (AnInstrument.Style)
                {
                    case TInstrumentStyle.RIC:
                    case TInstrumentStyle.BTE_Receiver:
                    case TInstrumentStyle.BTE_Speaker:
                        if (AnInstrument.ParametersCustom["TubingType"] != null)
                        {
                            if (AnInstrument.ParametersCustom["TubingType"].IsVisible)
                            {
                                data = new List<string>() { string.Format("{0}", AnInstrument.ParametersCustom["TubingType"].DisplayName), string.Format("{0}", AnInstrument.ParametersCustom["TubingType"].DisplayValue) };
                                GenTableDataRow(tableCoupling, data);
                            }
                        }
                        if (AnInstrument.ParametersCustom["TubingSize"] != null)
                        {
                            if (AnInstrument.ParametersCustom["TubingSize"].IsVisible)
                            {
                                data = new List<string>() { string.Format("{0}", AnInstrument.ParametersCustom["TubingSize"].DisplayName), string.Format("{0}", AnInstrument.ParametersCustom["TubingSize"].DisplayValue) };
                                GenTableDataRow(tableCoupling, data);
                            }
                        }
                        if (AnInstrument.ParametersCustom["DomeSize"] != null)
                        {
                            if (AnInstrument.ParametersCustom["DomeSize"].IsVisible)
                            {
                                data = new List<string>() { string.Format("{0}", AnInstrument.ParametersCustom["DomeSize"].DisplayName), string.Format("{0}", AnInstrument.ParametersCustom["DomeSize"].DisplayValue) };
                                GenTableDataRow(tableCoupling, data);
                            }
                        }

                        break;
                }
                // Vent size is shown for every style when it exists and is visible.
                if (AnInstrument.ParametersCustom["VentSize"] != null)
                {
                    if (AnInstrument.ParametersCustom["VentSize"].IsVisible)
                    {
                        data = new List<string>() { string.Format("{0}", AnInstrument.ParametersCustom["VentSize"].DisplayName), string.Format("{0}", AnInstrument.ParametersCustom["VentSize"].DisplayValue) };
                        GenTableDataRow(tableCoupling, data);
                    }
                }
            }
            return tableCoupling;
        }

        /// <summary>
        /// Generates the indicators table.
        /// </summary>

        private Table GenerateIndicatorsTable(ref THearingInstrument AnInstrument)
        {
            // Builds indicator rows from config parameters. Each row is independent and appears
            // only when its parameter exists. Frequency and level carry their unit.
            Table tableIndicators = new Table();

            FormatTable(tableIndicators);

            List<String> data;
            int totalCols = 2;
            GenTableColumns(tableIndicators, totalCols, (int)AnInstrument.EarSide);

            GenTableTitleRow(tableIndicators, totalCols, Localized.rsIndicators);

            if (AnInstrument.ParametersConfig != null)
            {
                data = new List<string>() { };

                if (AnInstrument.ParametersConfig["Tone_Frequency"] != null)
                {
                    data = new List<string>() { Localized.rsFrequency, string.Format("{0} {1}", AnInstrument.ParametersConfig["Tone_Frequency"].DisplayValue, AnInstrument.ParametersConfig["Tone_Frequency"].Units) };
                    GenTableDataRow(tableIndicators, data);
                }

                if (AnInstrument.ParametersConfig["Tone_Level"] != null)
                {
                    data = new List<string>() { Localized.rsLevel, string.Format("{0} {1}", AnInstrument.ParametersConfig["Tone_Level"].DisplayValue, AnInstrument.ParametersConfig["Tone_Level"].Units) };
                    GenTableDataRow(tableIndicators, data);
                }

                if (AnInstrument.ParametersConfig["Switch_Tone"] != null)
                {
                    data = new List<string>() { Localized.rsMemoryButton, string.Format("{0}", AnInstrument.ParametersConfig["Switch_Tone"].DisplayValue) };
                    GenTableDataRow(tableIndicators, data);
                }

                if (AnInstrument.ParametersConfig["Low_Batt_Warning"] != null)
                {
                    data = new List<string>() { Localized.rsLowBatteryWarning, string.Format("{0}", AnInstrument.ParametersConfig["Low_Batt_Warning"].DisplayValue) };
                    GenTableDataRow(tableIndicators, data);
                }
            }
            return tableIndicators;
        }

        /// <summary>
        /// Generates the manual controls table.
        /// </summary>

        private Table GenerateManualControlsTable(ref THearingInstrument AnInstrument)
        {
            // Builds the manual controls table. It shows On/Off from the instrument's ExternalVC
            // flag and the memory access type, which is read from the custom parameters without a
            // null check.
            Table tableManualControls = new Table();

            FormatTable(tableManualControls);

            List<String> data;
            int totalCols = 2;
            GenTableColumns(tableManualControls, totalCols, (int)AnInstrument.EarSide);

            GenTableTitleRow(tableManualControls, totalCols, Localized.rsManualControls);

            if (AnInstrument.ParametersMemory != null)
            {
                data = new List<string>() { Localized.rsExternalVolumeControl, string.Format("{0}", (AnInstrument.ExternalVC) ? Localized.rsOn : Localized.rsOff) };
                GenTableDataRow(tableManualControls, data);

                data = new List<string>() { Localized.rsMemoryAccessType, string.Format("{0}", AnInstrument.ParametersCustom["MemoryAccessType"].DisplayValue) };
                GenTableDataRow(tableManualControls, data);

            }
            return tableManualControls;
        }

        /// <summary>
        /// Generates the SoftTouch table.
        /// </summary>

        private Table GenerateSoftTouchTable(ref THearingInstrument AnInstrument)
        {
            // Returns a formatted table only when memory parameters exist and the instrument has a
            // SoftTouch parameter. Otherwise the section gets a bare empty table.
            Table tableSoftTouch = new Table();

            if (AnInstrument.ParametersMemory != null && AnInstrument.Parameters[TParamName.SoftTouch] != null)
            {
                FormatTable(tableSoftTouch);

                List<String> data;
                int totalCols = 2;
                GenTableColumns(tableSoftTouch, totalCols, (int)AnInstrument.EarSide);

                GenTableTitleRow(tableSoftTouch, totalCols, Localized.rsSoftTouch);
                data = new List<string>() { Localized.rsSoftTouch, AnInstrument.Parameters[TParamName.SoftTouch].DisplayValue };
                GenTableDataRow(tableSoftTouch, data);
            }
            return tableSoftTouch;
        }

        /// <summary>
        /// Generates the Wireless table.
        /// </summary>

        private Table GenerateWirelessTable(ref THearingInstrument AnInstrument)
        {
            // Wireless rows are built only when VCSync exists. Side, timeout, vendor and network
            // IDs are then read directly and must all be present.
            Table tableWireless = new Table();

            if (AnInstrument.ParametersMemory != null && AnInstrument.Parameters[TParamName.VCSync] != null)
            {
                FormatTable(tableWireless);

                List<String> data;
                int totalCols = 2;
                GenTableColumns(tableWireless, totalCols, (int)AnInstrument.EarSide);

                GenTableTitleRow(tableWireless, totalCols, Localized.rsWireless);
                data = new List<string>() { Localized.rsSide, AnInstrument.Parameters[TParamName.DeviceSideID].DisplayValue };
                GenTableDataRow(tableWireless, data);
                data = new List<string>() { Localized.rsNoAudioTimeout, AnInstrument.Parameters[TParamName.LowPowerDelay].DisplayValue };
                GenTableDataRow(tableWireless, data);
                data = new List<string>() { Localized.rsVendorID, AnInstrument.Parameters[TParamName.RemoteControl_VendorID].DisplayValue };
                GenTableDataRow(tableWireless, data);
                data = new List<string>() { Localized.rsSerialID, AnInstrument.Parameters[TParamName.RemoteControl_NetworkID].DisplayValue };
                GenTableDataRow(tableWireless, data);
            }
            return tableWireless;
        }

        /// <summary>
        /// Shared look for every report table: no cell spacing or padding, white background and a
        /// one-unit gray border.
        /// </summary>
        private static void FormatTable(Table _table)
        {
            _table.CellSpacing = 0;
            _table.Padding = new Thickness(0);
            _table.Background = Brushes.White;
            _table.BorderBrush = Brushes.Gray;
            _table.BorderThickness = new Thickness(1);
        }

        /// <summary>
        /// Adds the columns and tints them. Even indexes are always WhiteSmoke. Odd indexes are
        /// Lavender for the left side, MistyRose for the right and white when aSide is -1 or any
        /// other value. A five-column left table is colored WhiteSmoke, Lavender, WhiteSmoke,
        /// Lavender, WhiteSmoke.
        /// </summary>
        private static void GenTableColumns(Table _table, int NumberOfColumns, int aSide = -1, bool UseAlternatingColors = true)
        {
            for (int i = 0; i < NumberOfColumns; i++)
            {
                _table.Columns.Add(new TableColumn());
                if (UseAlternatingColors)
                {
                    if (i % 2 == 0)
                    {
                        _table.Columns[i].Background = Brushes.WhiteSmoke;
                    }
                    else
                    {
                        switch (aSide)
                        {
                            case (int)TSide.Left:
                                _table.Columns[i].Background = Brushes.Lavender;
                                break;
                            case (int)TSide.Right:
                                _table.Columns[i].Background = Brushes.MistyRose;
                                break;
                            default:
                                _table.Columns[i].Background = Brushes.White;
                                break;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Must be the first row added to a table. It adds a new row group but writes into group 0
        /// and into row 0 by index, which only lines up when the table was empty.
        /// </summary>
        private static void GenTableTitleRow(Table _table, int TitleColSpan, string Title)
        {
            _table.RowGroups.Add(new TableRowGroup());

            _table.RowGroups[0].Rows.Add(new TableRow());
            _table.RowGroups[0].Rows[0].Background = Brushes.Silver;
            _table.RowGroups[0].Rows[0].FontSize = 16;
            _table.RowGroups[0].Rows[0].FontWeight = FontWeights.Bold;
            _table.RowGroups[0].Rows[0].Cells.Add(new TableCell(new Paragraph(new Run(Title)) { Margin = new Thickness(5) }));
            // The title cell spans the given number of columns, normally the full table width.
            _table.RowGroups[0].Rows[0].Cells[0].ColumnSpan = TitleColSpan;
        }

        /// <summary>
        /// Appends a bold row to group 0, so a title row or an explicitly added group must already
        /// exist.
        /// </summary>
        private static void GenTableHeaderRow(Table _table, List<String> Headers)
        {
            _table.RowGroups[0].Rows.Add(new TableRow());
            int row = _table.RowGroups[0].Rows.Count - 1;
            _table.RowGroups[0].Rows[row].FontSize = 10;
            _table.RowGroups[0].Rows[row].FontWeight = FontWeights.Bold;
            for (int i = 0; i < Headers.Count; i++)
            {
                _table.RowGroups[0].Rows[row].Cells.Add(new TableCell(new Paragraph(new Run(string.Format("{0}", Headers[i]))) { Margin = new Thickness(3) }));
            }
        }

        /// <summary>
        /// Appends a row to group 0. A single-item row spans every column and serves as a heading
        /// or separator. A longer row gets a bold, right-aligned first cell as its label.
        /// </summary>
        private static void GenTableDataRow(Table _table, List<String> Data, int FirstColWidth = 0)
        {
            _table.RowGroups[0].Rows.Add(new TableRow());
            int row = _table.RowGroups[0].Rows.Count -1;
            _table.RowGroups[0].Rows[row].FontSize = 10;
            _table.RowGroups[0].Rows[row].FontWeight = FontWeights.Normal;

            // A positive width resets the first column's width for the whole table, not just for
            // this row.
            if ((_table.Columns.Count > 0) && (FirstColWidth > 0))
            {
                _table.Columns[0].Width = new GridLength(FirstColWidth);
            }

            for (int i = 0; i < Data.Count; i++)
            {
                _table.RowGroups[0].Rows[row].Cells.Add(new TableCell(new Paragraph(new Run(String.Format("{0}", Data[i]))) { Margin = new Thickness(3) }));
            }

            if (_table.RowGroups[0].Rows[row].Cells.Count > 0)
            {
                _table.RowGroups[0].Rows[row].Cells[0].FontWeight = FontWeights.Bold;        
                if (Data.Count == 1)
                {
                    // With 11 columns, a one-item separator row gets ColumnSpan 11.
                    _table.RowGroups[0].Rows[row].Cells[0].ColumnSpan = _table.Columns.Count;        
                }
                else
                {
                    _table.RowGroups[0].Rows[row].Cells[0].TextAlignment = TextAlignment.Right;        
                }
            }
        }

        /// <summary>
        /// Loads the image from an application resource path through GetImageSourceFromResource and
        /// hands it to the Image-based overload.
        /// </summary>
        private static void GenTableImageRow(Table _table, string ImageCaption, string ImagePath, int ImageHeight=-1, 
            int ImageWidth=-1)
        {
            Paragraph par = new Paragraph();
            Image img = new Image();
            img.Source = GetImageSourceFromResource("ezFIT", ImagePath);
            GenTableImageRow(_table, ImageCaption, img, ImageHeight, ImageWidth);
        }

        /// <summary>
        /// Adds a caption cell and an image cell. The Source is copied into a new Image because a
        /// WPF element can have only one parent, so the caller's Image can be reused across report
        /// rebuilds. A size of -1 leaves that dimension unset.
        /// </summary>
        private static void GenTableImageRow(Table _table, string ImageCaption, Image anImage, int ImageHeight = -1,
            int ImageWidth = -1)
        {
            TAppLog.LogMessage("ucReports.GenTableImageRow", "Start.", LogPath);

            Paragraph par = new Paragraph();
            InlineUIContainer imgContainer = new InlineUIContainer();
            imgContainer.BaselineAlignment = BaselineAlignment.Center;
            Image img = new Image();
            img.Source = anImage.Source;
            if (ImageHeight > -1)
            {
                img.Height = ImageHeight;
            }
            if (ImageWidth > -1)
            {
                img.Width = ImageWidth;
            }
            imgContainer.Child = img;
            par.Inlines.Add(imgContainer);

            _table.RowGroups[0].Rows.Add(new TableRow());
            int newRow = _table.RowGroups[0].Rows.Count - 1;
            _table.RowGroups[0].Rows[newRow].FontSize = 10;
            _table.RowGroups[0].Rows[newRow].FontWeight = FontWeights.Normal;
            _table.RowGroups[0].Rows[newRow].Cells.Add(new TableCell(new Paragraph(new Run(ImageCaption)) { Margin = new Thickness(3) }));
            // The image cell has no border thickness, so the SteelBlue brush does not show.
            _table.RowGroups[0].Rows[newRow].Cells.Add(
                new TableCell(par) 
                { 
                    BorderBrush = Brushes.SteelBlue, 
                    BorderThickness = new Thickness(0) 
                }
            );
            _table.RowGroups[0].Rows[newRow].Cells[0].FontWeight = FontWeights.Bold;
            TAppLog.LogMessage("ucReports.GenTableImageRow", "End.", LogPath);
        }
        /// <summary>
        /// Adds two rows: a caption row and then an image row, right side in the first column and
        /// left side in the second. Both images share the same optional height and width, and a
        /// value of -1 leaves that dimension unset.
        /// </summary>
        private void GenTableImageRow(Table _table, string ImageCaptionLeft, string ImageCaptionRight, Image anImageLeft, Image anImageRight, int ImageHeight = -1,
            int ImageWidth = -1)
        {
            TAppLog.LogMessage("ucReports.GenTableImageRow", "Start.", LogPath);

            Paragraph parLeft = new Paragraph() {Margin = new Thickness(5)};
            Paragraph parRight = new Paragraph() { Margin = new Thickness(5) };
            InlineUIContainer imgContainerLeft = new InlineUIContainer();
            InlineUIContainer imgContainerRight = new InlineUIContainer();
            imgContainerLeft.BaselineAlignment = BaselineAlignment.Center;
            imgContainerRight.BaselineAlignment = BaselineAlignment.Center;
            Image imgLeft = new Image();
            Image imgRight = new Image();
            imgLeft.Source = anImageLeft.Source;
            imgRight.Source = anImageRight.Source;
            if (ImageHeight > -1)
            {
                imgLeft.Height = ImageHeight;
                imgRight.Height = ImageHeight;
            }
            if (ImageWidth > -1)
            {
                imgLeft.Width = ImageWidth;
                imgRight.Width = ImageWidth;
            }
            imgContainerLeft.Child = imgLeft;
            imgContainerRight.Child = imgRight;
            parLeft.Inlines.Add(imgContainerLeft);
            parRight.Inlines.Add(imgContainerRight);

            _table.RowGroups[0].Rows.Add(new TableRow());
            int newRow = _table.RowGroups[0].Rows.Count - 1;
            _table.RowGroups[0].Rows[newRow].FontSize = 10;
            _table.RowGroups[0].Rows[newRow].FontWeight = FontWeights.Normal;
            _table.RowGroups[0].Rows[newRow].Cells.Add(new TableCell(new Paragraph(new Run(ImageCaptionRight)) { Margin = new Thickness(5) }));
            _table.RowGroups[0].Rows[newRow].Cells.Add(new TableCell(new Paragraph(new Run(ImageCaptionLeft)) { Margin = new Thickness(5) }));
            _table.RowGroups[0].Rows[newRow].Cells[0].FontWeight = FontWeights.Bold;
            _table.RowGroups[0].Rows[newRow].Cells[1].FontWeight = FontWeights.Bold;
            // The caption backgrounds match GenTableColumns' side tints: MistyRose for the right
            // side and Lavender for the left.
            _table.RowGroups[0].Rows[newRow].Cells[0].Background = Brushes.MistyRose;
            _table.RowGroups[0].Rows[newRow].Cells[1].Background = Brushes.Lavender;

            _table.RowGroups[0].Rows.Add(new TableRow());
            newRow = _table.RowGroups[0].Rows.Count - 1;

            _table.RowGroups[0].Rows[newRow].Cells.Add(
                new TableCell(parRight)
                {
                    BorderBrush = Brushes.White,
                    BorderThickness = new Thickness(0)
                }
            );
            _table.RowGroups[0].Rows[newRow].Cells.Add(
                new TableCell(parLeft)
                {
                    BorderBrush = Brushes.White,
                    BorderThickness = new Thickness(0)
                }
            );
            TAppLog.LogMessage("ucReports.GenTableImageRow", "End.", LogPath);
        }
        /// <summary>
        /// Appends a light gray row with one cell spanning FooterColSpan columns. Like the other
        /// row helpers, it needs group 0 to exist already.
        /// </summary>
        private static void GenTableFooterRow(Table _table, int FooterColSpan, string Content)
        {
            _table.RowGroups[0].Rows.Add(new TableRow());
            int row = _table.RowGroups[0].Rows.Count - 1;
            _table.RowGroups[0].Rows[row].Background = Brushes.LightGray;
            _table.RowGroups[0].Rows[row].FontSize = 12;
            _table.RowGroups[0].Rows[row].FontWeight = FontWeights.Normal;
            _table.RowGroups[0].Rows[row].Cells.Add(new TableCell(new Paragraph(new Run(Content))));
            _table.RowGroups[0].Rows[row].Cells[0].ColumnSpan = FooterColSpan;
        }

        internal static System.Windows.Media.ImageSource GetImageSourceFromResource(string psAssemblyName, string psResourceName)
        {
            Uri oUri = new Uri(
                "pack://application:,,,/" + psAssemblyName + ";component/" + psResourceName, 
                UriKind.RelativeOrAbsolute);
            return BitmapFrame.Create(oUri);
        }

        /// <summary>
        /// Removes blocks from the end until none remain, leaving the section itself in place in
        /// the document.
        /// </summary>
        private void ClearSection(Section ASection)
        {
            while (ASection.Blocks.Count > 0)
            {
                ASection.Blocks.Remove(ASection.Blocks.LastBlock);
            }
        }
        #endregion
        #region Parameters retrieval
        /// <summary>
        /// Reads a parameter from the report's copy of one memory on one side. Values reflect the
        /// last copy run. Before any run they come from the empty lists set by the constructor or
        /// InitializeMemParams. A memory index of 5 or more is outside the array.
        /// </summary>
        public TParameter GetParamMemory(TSide aSide, ushort aMem, TParamName aParamName)
        {
            return (_MemParams[(int)aSide][aMem])[aParamName];
        }
        /// <summary>
        /// Same as the enum overload but looks the parameter up by its string name, as used for
        /// numbered names such as "BEQ03_gain" or "C2_TK".
        /// </summary>
        public TParameter GetParamMemory(TSide aSide, ushort aMem, string aParamName)
        {
            return (_MemParams[(int)aSide][aMem])[aParamName];
        }

        /// <summary>
        /// Reads from the single per-side custom copy taken by the parameterless GetParamCustom on
        /// the instrument.
        /// </summary>
        public TParameter GetParamCustom(TSide aSide, TParamName aParamName)
        {
            return (_CustomParams[(int)aSide])[aParamName];
        }
        public TParameter GetParamCustom(TSide aSide, string aParamName)
        {
            return (_CustomParams[(int)aSide])[aParamName];
        }

        /// <summary>
        /// Reads from the per-memory custom copy, with the same index range as GetParamMemory.
        /// </summary>
        public TParameter GetParamCustom(TSide aSide, ushort aMem, TParamName aParamName)
        {
            return (_CustomMemParams[(int)aSide][aMem])[aParamName];
        }
        public TParameter GetParamCustom(TSide aSide, ushort aMem, string aParamName)
        {
            return (_CustomMemParams[(int)aSide][aMem])[aParamName];
        }
        #endregion

        #region Functions

        /// <summary>
        /// Gets Adaptive Directionality values for Reports Tab
        /// </summary>
        /// <param name="aParam"></param>
        /// <returns></returns>
        private string GetAdaptiveDirectionality(TParameter aParam)
        {
            // If the input's display text contains the localized microphone abbreviation, the
            // result is "<off> (<mic>)". Any other display text is returned unchanged, so
            // directional settings show under their own names.
            string adaptiveDirectionality;

            if (aParam.DisplayValue.Contains(string.Format("{0}", Localized.rsMicrophoneAbbrev)))
            {
                adaptiveDirectionality = string.Format("{0} ({1})", Localized.rsOff, Localized.rsMicrophoneAbbrev);        
            }
            else
            {
                adaptiveDirectionality = aParam.DisplayValue;
            }

            return adaptiveDirectionality;
        }

        #endregion


        #region Utility
        
        /// <summary>
        /// Appends srcDoc's whole content to the end of dstDoc through one memory stream, with the
        /// same steps as SerializeDocument.
        /// </summary>
        public static void CopyFlowDocument(FlowDocument srcDoc, FlowDocument dstDoc)
        {
            TextRange textRange = new TextRange(srcDoc.ContentStart, srcDoc.ContentEnd);
            MemoryStream stream = new MemoryStream();
            XamlWriter.Save(textRange, stream);
            textRange.Save(stream, DataFormats.XamlPackage, false);

            TextRange textRange2 = new TextRange(dstDoc.ContentEnd, dstDoc.ContentEnd);
            textRange2.Load(stream, DataFormats.XamlPackage);
        }

        /// <summary>
        /// Appends the content of a single block to the end of dstDoc, with the same stream steps
        /// as CopyFlowDocument. A null block is ignored and leaves the document unchanged.
        /// </summary>
        public static void AddBlock(Block srcBlock, FlowDocument dstDoc)
        {
            if (srcBlock != null)
            {
                TextRange textRange = new TextRange(srcBlock.ContentStart, srcBlock.ContentEnd);
                MemoryStream stream = new MemoryStream();
                XamlWriter.Save(textRange, stream);
                textRange.Save(stream, DataFormats.XamlPackage, false);

                TextRange textRange2 = new TextRange(dstDoc.ContentEnd, dstDoc.ContentEnd);
                textRange2.Load(stream, DataFormats.XamlPackage);
            }
        }
        #endregion


    }
    #endregion
}
