using System;
using System.IO;
using System.IO.Packaging;
using System.Printing;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Documents.Serialization;
using System.Windows.Markup;
using System.Windows.Media;
using System.Windows.Xps;
using System.Windows.Xps.Packaging;
using System.Windows.Xps.Serialization;

using JALTENIX.App.Logging;

namespace JALTENIX.App.Tools
{
    public static class TPrinting
    {
        /// <summary>
        /// Main printing command for Flow Documents
        /// </summary>
        public static void PrintDocument(FlowDocument aFlowDoc, string aDocumentTitle)
        {
            // Errors are logged and shown to the user, not rethrown.
            try
            {
                // Create a print dialog
                System.Windows.Controls.PrintDialog aPrintDlg = new System.Windows.Controls.PrintDialog();
                if (aPrintDlg.ShowDialog() == true)
                {
                    // Print the paginator
                    aPrintDlg.PrintDocument((((IDocumentPaginatorSource)aFlowDoc).DocumentPaginator), aDocumentTitle);
                }
            }
            catch (Exception ExceptionObj)
            {
                TAppLog.LogException("TPrinting.PrintDocument", ExceptionObj, "JALTENIX.Log.txt");
                MessageBox.Show(String.Format("TPrinting.PrintDocument(): \n\r{0}", ExceptionObj), "Flow Document Print", MessageBoxButton.OK, MessageBoxImage.Hand);
            }
        }

        #region PrintScreen -- Hack for printing XpsDocument
        /// <summary>
        /// Print from a virtualized screen
        /// </summary>
        public static void PrintScreen(Grid aScreenGrid, string aDocumentTitle)
        {
            System.Windows.Controls.PrintDialog printDlg = new PrintDialog();
            if (printDlg.ShowDialog() == true)
            {
                // The grid is printed at its current size and position, with no scaling.
                printDlg.PrintVisual(aScreenGrid, aDocumentTitle);
            } // else, cancel, do nothing
        }

        /// <summary>
        /// Send any visual control to printer
        /// </summary>
        /// <param name="aVisualControl">Visual control returns include UI elements like Flow Document as well</param>
        /// <param name="aDescription">a description (or title) for the printer's work queue</param>
        public static void PrintVisualControl(System.Windows.Controls.Control aVisualControl, string aDescription)
        {
            var pd = new PrintDialog();

            // open the printing dialog so the user can select a printer to print
            if (pd.ShowDialog() == true)
            {
                // get the actual printer capabilites so that the image adjusts to the selected printer
                PrintCapabilities capabilities = pd.PrintQueue.GetPrintCapabilities(pd.PrintTicket);

                // get the scale of the print wrt to screen of BodyCanvas and rescale to fit within printable area on paper
                double scale = Math.Min(capabilities.PageImageableArea.ExtentWidth / aVisualControl.ActualWidth,
                               capabilities.PageImageableArea.ExtentHeight / aVisualControl.ActualHeight);

                // adjust current control by lay out transform to adjust to the selected printer
                aVisualControl.LayoutTransform = new System.Windows.Media.ScaleTransform(scale, scale);

                // now apply to the control for measurement and rendering
                var size = new Size(capabilities.PageImageableArea.ExtentWidth, capabilities.PageImageableArea.ExtentHeight);
                // Same fitting to the imageable area as TGraphics.PrintVisualControl.
                aVisualControl.Measure(size);
                aVisualControl.Arrange(new Rect(new Point(capabilities.PageImageableArea.OriginWidth, capabilities.PageImageableArea.OriginHeight), size));

                // induce a print
                pd.PrintVisual(aVisualControl, aDescription);

                // reset the layout transform...otherwise it looks strange on the screen
                aVisualControl.LayoutTransform = new System.Windows.Media.ScaleTransform(1,1);
            }
        }

        #endregion

        /// <summary>
        /// Print a copy of the flow document to a printer chosen by the user
        /// </summary>
        public static void DoThePrint(FlowDocument document)
        {
            // Save Flow document in memory stream and reload to avoid altering the original
            System.IO.MemoryStream s = new System.IO.MemoryStream();
            // Printing a XAML copy means the padding and column width set below never touch the
            // displayed document.
            TextRange source = new TextRange(document.ContentStart, document.ContentEnd);
            source.Save(s, DataFormats.Xaml);
            FlowDocument clone = new FlowDocument();
            TextRange dest = new TextRange(clone.ContentStart, clone.ContentEnd);
            s.Position = 0;
            dest.Load(s, DataFormats.Xaml);

            // Apply page margins (set to Normal at time of writing).
            var pageMargin = new Thickness(72);
            PrintDocumentImageableArea ia = null;
            // This shows the print dialog. If the user cancels, the writer or the imageable area
            // stays null and nothing is printed.
            System.Windows.Xps.XpsDocumentWriter xpsdw = PrintQueue.CreateXpsDocumentWriter(ref ia);
            // Each padding side is the larger of the printer's unprintable margin and 72, one inch
            // at 96 dpi. On 816-wide media with origin 18 and extent 780, the right side is
            // max(18, 72) = 72.
            if (xpsdw != null && ia != null)
            {
                //Paginator for all pages
                DocumentPaginator paginatorAll = ((IDocumentPaginatorSource)clone).DocumentPaginator;

                //Change the size to match the size defined by the PrintTicket (taken from the PrintDialog).
                paginatorAll.PageSize = new Size(ia.MediaSizeWidth, ia.MediaSizeHeight);

                // This would produce a borderless print-out, however, the content page margins
                // will be saturated to the edges. Hence, we apply the PagePadding sizes as bitmasks
                // so they allways fit at the side of the new PrintMedia size.
                clone.PagePadding = new Thickness(
                    Math.Max(ia.OriginWidth, pageMargin.Left),
                    Math.Max(ia.OriginHeight, pageMargin.Top),
                    Math.Max(ia.MediaSizeWidth - (ia.OriginWidth + ia.ExtentWidth), pageMargin.Right),
                    Math.Max(ia.MediaSizeHeight - (ia.OriginHeight + ia.ExtentHeight), pageMargin.Bottom));

                // The paginator comes from the clone, so padding and column width set after it
                // still apply when Write paginates. An infinite width keeps one column.
                clone.ColumnWidth = double.PositiveInfinity;

                // Send content to the printer.
                xpsdw.Write(paginatorAll);
            }
        }
 
        public static int SaveAsXps(string fileName)
        {
            // Load the root element from the XAML file so we can detect
            // whether it is a DocumentPaginatorSource.
            object root;
            System.IO.FileInfo fileInf = new FileInfo(fileName);
            using (System.IO.FileStream s = fileInf.OpenRead())
            {
                ParserContext pc = new ParserContext();
                // The base URI lets relative references inside the XAML resolve against the file's
                // folder.
                pc.BaseUri = new Uri(fileInf.FullName, UriKind.Absolute);
                root = XamlReader.Load(s, pc);
            }
            // Only a root that can paginate, such as a FlowDocument or FixedDocument, can be
            // serialized; any other root returns -1.
            if (!(root is IDocumentPaginatorSource))
            {
                Console.WriteLine("DocumentPaginatorSource expected");
                return -1;
            }

            // Serialize the content
            using (Package package = Package.Open(fileName + ".xps", FileMode.Create))
            {
                // The package above is named by appending .xps, so report.xaml becomes
                // report.xaml.xps, and FileMode.Create overwrites an existing one.
                using (XpsDocument doc = new XpsDocument(package, CompressionOption.Maximum))
                {
                    XpsSerializationManager rsm = new XpsSerializationManager(new XpsPackagingPolicy(doc), false);

                    // Get content for pagination
                    DocumentPaginator paginator = ((IDocumentPaginatorSource)root).DocumentPaginator;

                    paginator = new DocumentPaginatorWrapper(paginator, new Size(768, 676), new Size(48, 48));
                    
                    rsm.SaveAsXaml(paginator);
                }
            }

            Console.WriteLine("{0} generated.", fileName + ".xps");
            return 0;
        }

    }
}
