/*
 * Turns report data into a MigraDocCore document, then renders it to PDF to save, open or print.
 * Report data comes as a TReportData, or as XML that is parsed into one. CreateDocumentReport sets
 * up a Letter page and calls the Add* section builders in a fixed order, first for the
 * patient-level sections and then once per side for the fitting and instrument sections. Most
 * builders call SetupSectionTable to get a bordered table with a merged title row and an empty
 * body row to fill; each one checks its own key in the side's dictionary and adds nothing when
 * that key is absent. The finished document goes to SaveDocument, or to PrintDocument, which saves
 * it as a temp PDF and passes it to the shell's "printto" verb. The remaining helpers load
 * embedded images and convert WPF visuals and bitmaps to files or System.Drawing bitmaps.
 */
using System;
using System.Diagnostics;
using System.Linq;
using System.ComponentModel;

using System.IO;
using System.Runtime.InteropServices;

//=> MigraDoc Namespaces.
using MigraDocCore.DocumentObjectModel;
using MigraDocCore.DocumentObjectModel.Shapes;
using MigraDocCore.DocumentObjectModel.Tables;
using MigraDocCore.DocumentObjectModel.MigraDoc.DocumentObjectModel.Shapes;

//=> PdfSharp Namespaces.
using PdfSharpCore.Pdf;
using PdfSharpCore.Drawing;
using PdfSharpCore.Utils;
using SixLabors.ImageSharp.PixelFormats;

using JALTENIX.App.Logging;

using System.Windows.Media.Imaging;
using MigraDocCore.Rendering;
using System.Windows.Forms;
using JALTENIX.App.Customization;
using System.Drawing.Printing;
using JALTENIX.App.Types;
using System.Drawing.Imaging;
using System.Reflection;
using JALTENIX.App.Localization;

namespace ezFIT.Reports
{
    //----------------------------------------------------------------------------------------------
    /// <summary>
    /// Description of TPdfDoc.
    /// </summary>
    //----------------------------------------------------------------------------------------------
    public class TPdfDoc 
    {
        /// <summary>
        /// A static constructor runs once, before the first use of any static member of this class.
        /// That makes every report builder and renderer below see the same image source setting
        /// without an explicit call.
        /// </summary>
        static TPdfDoc()
        {
            // MigraDocCore reads the report's images through PdfSharpCore's ImageSharp image source.
            ImageSource.ImageSourceImpl = new ImageSharpImageSource<Rgba32>();
        }

        //------------------------------------------------------------------------------------------
        // Public Methods
        //------------------------------------------------------------------------------------------
        public static void SaveDocument(MigraDocCore.DocumentObjectModel.Document srcDocument, string dstFilename, bool DisplayDocument = true)
        {
            // Renders srcDocument to a PDF at dstFilename and, by default, starts the saved file
            // with Process.Start. An IOException is logged and shown in a message box and then
            // swallowed, so the caller returns normally without knowing the save failed. Any other
            // exception is logged and thrown again. PrintDocument calls this with DisplayDocument
            // false, so the temp PDF it prints is never opened.
            try
            {
                // Written to the console only. The log file receives nothing unless an exception
                // follows.
                Console.WriteLine("Saving data to PDF file {0}", dstFilename);
                // The flag is set on the caller's document itself, so it stays set after this
                // call. It makes the renderer write colours in CMYK, the same colour model as the
                // title colour set with FromCmyk in CreateDocumentReport.
                srcDocument.UseCmykColor = true;

                // The true argument asks the renderer for Unicode text encoding. The localized
                // resource strings in the report can then carry characters outside a single-byte
                // code page.
                MigraDocCore.Rendering.PdfDocumentRenderer pdfRenderer = new MigraDocCore.Rendering.PdfDocumentRenderer(true);
                // The document has to be assigned before RenderDocument. The renderer lays out
                // only what it is given here.
                pdfRenderer.Document = srcDocument;
                // Layout and PDF generation both happen in this call. pdfRenderer.PdfDocument is
                // ready to save only after it returns.
                pdfRenderer.RenderDocument();

                // Save writes over any file already at dstFilename. If that file is locked, for
                // example because a viewer has it open, the IOException is handled by the first
                // catch below.
                pdfRenderer.PdfDocument.Save(dstFilename);

                // Only the interactive path shows the file. The print path leaves the rendered PDF
                // in the temp folder without opening it.
                if (DisplayDocument == true)
                {
                    // The PDF path itself is passed as the process to start. What opens it depends
                    // on how the system handles .pdf files.
                    Process.Start(dstFilename);
                }
            }
            catch (System.IO.IOException ex)
            {
                // Every failure in this method is written to the same fixed log file under the
                // method's name.
                TAppLog.LogException("TPdfDoc.SaveDocument", ex, "JALTENIX.Log.txt");
                // The message box shows the target path and the exception text on separate lines.
                // It uses an information icon, and there is no retry.
                System.Windows.Forms.MessageBox.Show(string.Format("Cannot write file {0}. \r\n\r\n{1}",
                    dstFilename, ex.Message), "Saving PDF Document", MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
            catch (Exception ex)
            {
                // Logged here before rethrowing, so a caller that also logs, such as
                // PrintDocument, records the same failure a second time.
                TAppLog.LogException("TPdfDoc.SaveDocument", ex, "JALTENIX.Log.txt");
                // Rethrown to the caller, so failures other than IO still stop report generation.
                throw ex;
            }
        }

        //------------------------------------------------------------------------------------------
        public static void PrintDocument(MigraDocCore.DocumentObjectModel.Document srcMigraDocument, string docName = "Document", string PrinterName = "None")
        {
            // MigraDocCore has no print adapter: the document is rendered to a PDF in the temp folder
            // and handed to the shell's "printto" verb. With uiPrint true, the user confirms the
            // printer in the print dialog first.
            bool uiPrint = true;

            Console.WriteLine("Printing data for document '{0}'", docName);
            try
            {
                // These settings set the dialog's initial state. When the dialog is skipped, they
                // are what PrintPdfFile receives.
                System.Drawing.Printing.PrinterSettings printerSettings = new System.Drawing.Printing.PrinterSettings();

                // "None" is the parameter's default and selects the branch that leaves the name
                // empty. Any other string is taken as a printer name exactly as given.
                if (PrinterName != "None")
                {
                    printerSettings.PrinterName = PrinterName;
                }
                else
                {
                    printerSettings.PrinterName = ""; // Use Default
                }
                // docName here is a plain label such as "Document". The same value also picks the
                // temp PDF's file name below.
                printerSettings.PrintFileName = docName;
                // System.Drawing paper sizes are in hundredths of an inch, so 850 × 1100 is 8.5 ×
                // 11 inches. That matches the page size set in CreateDocumentReport.
                printerSettings.DefaultPageSettings.PaperSize = new System.Drawing.Printing.PaperSize("USLetter", 850, 1100);
                // Margins also use hundredths of an inch: 10 units is 0.1 inch on every edge. The
                // PDF that gets printed has its own margins from CreateDocumentReport.
                printerSettings.DefaultPageSettings.Margins = new System.Drawing.Printing.Margins(10, 10, 10, 10);
                // A single copy is the starting value. The user can change it in the dialog, but
                // PrintPdfFile passes on only the printer name.
                printerSettings.Copies = 1;

                // The dialog edits printerSettings in place. After OK, printDialog.PrinterSettings
                // holds the printer the user picked.
                System.Windows.Forms.PrintDialog printDialog = new System.Windows.Forms.PrintDialog();
                printDialog.PrinterSettings = printerSettings;
                // Turned off before the dialog is shown, so the Selection option never appears.
                printDialog.AllowSelection = false;
                // The dialog offers a page range, but the shell's printto verb prints the whole PDF.
                // Selection printing stays off because the document has no selection.
                printDialog.AllowSomePages = true;

                // Only the file-name part of docName is kept, and its extension is replaced or
                // added. For example, "Document" becomes "%TEMP%\Document.pdf" and
                // "C:\Out\Fit.txt" becomes "%TEMP%\Fit.pdf". Each call overwrites the file of the
                // same name.
                string pdfFile = Path.Combine(Path.GetTempPath(), Path.ChangeExtension(Path.GetFileName(docName), ".pdf"));
                // The PDF is rendered before the dialog opens, so the file exists even when the
                // user cancels. If SaveDocument meets an IOException it reports it and returns
                // normally, and this method goes on to the dialog.
                SaveDocument(srcMigraDocument, pdfFile, false);

                // uiPrint is a local fixed to true, so the dialog path is the one that runs. The
                // branch without a dialog is reached only if that value changes.
                if (uiPrint == true)
                {
                    // Printing happens only on OK. Cancel or closing the dialog returns without
                    // printing and leaves the temp PDF in place.
                    if (printDialog.ShowDialog() == System.Windows.Forms.DialogResult.OK)
                    {
                        // The PDF goes to the printer chosen in the dialog.
                        PrintPdfFile(pdfFile, printDialog.PrinterSettings);
                    }
                }
                else
                {
                    // The dialog is skipped here, so the file goes to the printer named in
                    // printerSettings, or to the empty name when PrinterName was "None".
                    PrintPdfFile(pdfFile, printerSettings);
                }
            }
            catch (Exception ex)
            {
                // Every failure is logged first, including the one that is then swallowed.
                TAppLog.LogException("TPdfDoc.PrintDocument", ex, "JALTENIX.Log.txt");
                // An exception whose message is exactly this text is not rethrown. The match is
                // ordinal and whole, so any other wording, including a translated message, is
                // rethrown.
                if (ex.Message != "The operation completed successfully")
                {
                    throw ex;
                }
            }
        }

        //------------------------------------------------------------------------------------------
        private static void PrintPdfFile(string pdfFile, System.Drawing.Printing.PrinterSettings settings)
        {
            // With UseShellExecute on, the shell runs the "printto" verb registered for .pdf
            // files. The printer name goes in quotes so a name with spaces stays one argument, and
            // an empty name is passed as "". The call returns once the process has started, not
            // when printing ends.
            Process.Start(new ProcessStartInfo(pdfFile) { Verb = "printto", Arguments = "\"" + settings.PrinterName + "\"", UseShellExecute = true });
        }

        //------------------------------------------------------------------------------------------
        private static void AddHeaderInformation(Cell aRootCell, ref TReportData data, string aTitleFontName = "DejaVu Mono Sans")
        {
        }

        //------------------------------------------------------------------------------------------
        private static void AddPatientInfoSection()
        {
        }

        //------------------------------------------------------------------------------------------
        private static void AddFittingData()
        {
        }

        //------------------------------------------------------------------------------------------
        private static void AddPatientInformation(Section aSection, ref TReportData data, Font aFont)
        {
            // Two columns: identity fields on the left and contact fields on the right. The title
            // adds the patient's name after the localized label when a Name entry exists, and
            // leaves it blank after the colon otherwise.
            int columns = 2;
            Row row = TPdfDoc.SetupSectionTable(aSection, string.Format("{0}: {1}",
                JALTENIX.App.Localization.Resources.rsPatientInformation,
                data.PatientInfo.ContainsKey("Name") ? data.PatientInfo["Name"] : string.Empty), columns, MigraDocCore.DocumentObjectModel.Colors.LightGray, aFont);
            // Name is the only key checked. When it is present, every other key below is read
            // through the indexer without a check, so the data must carry all of them together.
            // When it is absent, the body row stays empty under the title.
            if (data.PatientInfo.ContainsKey("Name"))
            {
                // Each field ends with CR LF, so all the fields stack as separate lines inside one
                // paragraph of the cell, as "Label: value".
                Paragraph paragraph = row.Cells[0].AddParagraph();
                paragraph.AddFormattedText(string.Format("{0}: {1}\r\n", JALTENIX.App.Localization.Resources.rsName,
                    data.PatientInfo["Name"]));
                paragraph.AddFormattedText(string.Format("{0}: {1}\r\n", JALTENIX.App.Localization.Resources.rsPatientID, 
                    data.PatientInfo["ID"]));
                paragraph.AddFormattedText(string.Format("{0}: {1}\r\n", JALTENIX.App.Localization.Resources.rsSocialSecurityNumberAbbrev, 
                    data.PatientInfo["SSN"]));
                paragraph.AddFormattedText(string.Format("{0}: {1}\r\n", JALTENIX.App.Localization.Resources.rsBirthDate, 
                    data.PatientInfo["BirthDate"]));
                paragraph.AddFormattedText(string.Format("{0}: {1}\r\n", JALTENIX.App.Localization.Resources.rsGender, 
                    data.PatientInfo["Gender"]));
                paragraph.AddFormattedText(string.Format("{0}: {1}\r\n", JALTENIX.App.Localization.Resources.rsOccupation, 
                    data.PatientInfo["Occupation"]));

                // The second cell repeats the same pattern for the address, email and phone
                // entries.
                paragraph = row.Cells[1].AddParagraph();
                paragraph.AddFormattedText(string.Format("{0}: {1}\r\n", JALTENIX.App.Localization.Resources.rsAddress, 
                    data.PatientInfo["Address"]));
                paragraph.AddFormattedText(string.Format("{0}: {1}\r\n", JALTENIX.App.Localization.Resources.rsEmail, 
                    data.PatientInfo["Email"]));
                paragraph.AddFormattedText(string.Format("{0}: {1}\r\n", JALTENIX.App.Localization.Resources.rsPhoneWork, 
                    data.PatientInfo["PhoneWork"]));
                paragraph.AddFormattedText(string.Format("{0}: {1}\r\n", JALTENIX.App.Localization.Resources.rsPhoneHome, 
                    data.PatientInfo["PhoneHome"]));
                paragraph.AddFormattedText(string.Format("{0}: {1}\r\n", JALTENIX.App.Localization.Resources.rsPhoneMobile, 
                    data.PatientInfo["PhoneMobile"]));
                paragraph.AddFormattedText(string.Format("{0}: {1}\r\n", JALTENIX.App.Localization.Resources.rsFax, 
                    data.PatientInfo["Fax"]));
            }
        }

        //------------------------------------------------------------------------------------------
        private static void AddInsuranceInformation(Section aSection, ref TReportData data, Font aFont)
        {
            // Three equal columns, each 20.5 / 3 ≈ 6.833 cm wide: referral details, first
            // insurance and second insurance.
            Row row = TPdfDoc.SetupSectionTable(aSection, JALTENIX.App.Localization.Resources.rsInsurance, 3, MigraDocCore.DocumentObjectModel.Colors.LightGray, aFont);
            // Physician is the only key checked. The referral and both insurance entries are read
            // through the indexer whenever it is present.
            if (data.Insurance.ContainsKey("Physician"))
            {
                Paragraph paragraph = row.Cells[0].AddParagraph();
                paragraph.AddFormattedText(string.Format("{0}: {1}\r\n", JALTENIX.App.Localization.Resources.rsPhysician, 
                    data.Insurance["Physician"]));
                paragraph.AddFormattedText(string.Format("{0}: {1}\r\n", JALTENIX.App.Localization.Resources.rsReferral, 
                    data.Insurance["Referral"]));
                paragraph.AddFormattedText(string.Format("{0}: {1}\r\n", JALTENIX.App.Localization.Resources.rsOther, 
                    data.Insurance["Other"]));

                paragraph = row.Cells[1].AddParagraph();
                // The heading is the localized word followed by a literal 1, and the second cell
                // uses a literal 2. The numbers match the Insurance1 and Insurance2 key prefixes.
                paragraph.AddFormattedText(string.Format("{0} 1\r\n", JALTENIX.App.Localization.Resources.rsInsurance));
                paragraph.AddFormattedText(string.Format("{0}: {1}\r\n", JALTENIX.App.Localization.Resources.rsCompany, 
                    data.Insurance["Insurance1.Company"]));
                paragraph.AddFormattedText(string.Format("{0}: {1}\r\n", JALTENIX.App.Localization.Resources.rsNumber, 
                    data.Insurance["Insurance1.Number"]));

                paragraph = row.Cells[2].AddParagraph();
                paragraph.AddFormattedText(string.Format("{0} 2\r\n", JALTENIX.App.Localization.Resources.rsInsurance));
                paragraph.AddFormattedText(string.Format("{0}: {1}\r\n", JALTENIX.App.Localization.Resources.rsCompany, 
                    data.Insurance["Insurance2.Company"]));
                paragraph.AddFormattedText(string.Format("{0}: {1}\r\n", JALTENIX.App.Localization.Resources.rsNumber, 
                    data.Insurance["Insurance2.Number"]));
            }
        }

        //------------------------------------------------------------------------------------------
        private static void AddAudiogramInformation(Section aSection, ref TReportData data, Font aFont)
        {
            // Builds its own table rather than calling SetupSectionTable, because it needs two
            // heading rows: the merged title and a per-side row. The body then holds one chart
            // image per side.
            int columns = 2;
            Color HeaderColor = Colors.LightGray;

            Table table = aSection.AddTable();
            table.Borders.Color = MigraDocCore.DocumentObjectModel.Colors.Black;
            table.Borders.Width = 0.25;
            table.Borders.Left.Width = 0.5;
            table.Borders.Right.Width = 0.5;
            table.Rows.LeftIndent = 0;
            table.Format.Font = aFont.Clone();
            table.Format.Font.Size = 8;

            // Add the first two columns
            Column columnL = null;
            // 20.5 cm is the width between the 0.5 cm side margins of the 8.5-inch (21.59 cm)
            // page, rounded down. With two columns this gives "10.250cm".
            string tableWidth = string.Format("{0:0.000}cm", (20.5 / columns));
            for (int column = 0; column < columns; column++)
            {
                columnL = table.AddColumn(tableWidth);
                columnL.Format.Alignment = ParagraphAlignment.Left;
            }

            // Add Header Row (composite header for all columns)
            Row row = table.AddRow();
            // Both heading rows are marked as headings, so if the table breaks across pages they
            // repeat at the top of the next page.
            row.HeadingFormat = true;
            row.Format.Alignment = ParagraphAlignment.Center;
            row.Format.Font.Bold = true;
            row.Shading.Color = HeaderColor;
            row.Cells[0].AddParagraph(JALTENIX.App.Localization.Resources.rsAudiogram);
            row.Cells[0].Format.Alignment = ParagraphAlignment.Left;
            row.Cells[0].Format.Font.Size = 10;
            // MergeRight counts the extra cells to join, so 1 here spans the title across both
            // columns.
            row.Cells[0].MergeRight = columns - 1;

            // Add Header Row (for second set of columns)
            row = table.AddRow();
            row.HeadingFormat = true;
            row.Format.Alignment = ParagraphAlignment.Center;
            row.Format.Font.Bold = true;
            // col counts down from 1 to 0 while c counts up, so cell 0 shows the side numbered 1
            // and cell 1 the side numbered 0. Cell 0 gets the Right label with pink shading, and
            // cell 1 gets Left with light blue, matching the colours of the per-side sections.
            for (int col = 1, c = 0; col >= 0; col--, c++)
            {
                row.Cells[c].AddParagraph(string.Format("{0}", (col == 1) ? JALTENIX.App.Localization.Resources.rsRight : JALTENIX.App.Localization.Resources.rsLeft));
                row.Cells[c].Format.Alignment = ParagraphAlignment.Left;
                row.Cells[c].Format.Font.Size = 10;
                row.Cells[c].Shading.Color = (col == 1) ? Colors.Pink : Colors.LightBlue;
            }

            // Add Audiogram Charts
            row = table.AddRow();
            row.Format.Alignment = ParagraphAlignment.Left;
            // Same reversed walk as the heading row, so each chart lands under the matching side
            // label.
            for (int col = 1, c = 0; col >= 0; col--, c++)
            {
                Paragraph paragraph = row.Cells[c].AddParagraph();
                paragraph.Format.Alignment = ParagraphAlignment.Left;
                // The key is "Chart_" followed by the TSide member name, for example
                // "Chart_Right". If a side's key is missing, its cell gets only the empty
                // paragraphs.
                if (data.AudiologicalInfo.ContainsKey(string.Format("Chart_{0}", (TSide)col)))
                {
                    try
                    {
                        // The stored value is a file name, which is joined to the temp folder
                        // path. Whatever wrote the chart is expected to have put it there.
                        string chartFile = Path.Combine(Path.GetTempPath(), data.AudiologicalInfo[string.Format("Chart_{0}", (TSide)col)]);

                        // The image is read through the ImageSharp source set in the static
                        // constructor. A width of 10 cm fits inside the 10.25 cm column. Any
                        // exception while adding it leaves that side's cell without a chart.
                        Image image = paragraph.AddImage(ImageSource.FromFile(chartFile));
                        image.Width = "10cm";
                    }
                    catch (Exception)
                    {
                        // Squelch error in case chart is not written out !!
                    }
                }

                // A trailing empty paragraph adds a blank line under each chart inside the cell.
                paragraph = row.Cells[c].AddParagraph();
            }
        }

        //------------------------------------------------------------------------------------------
        private static void AddAudiometryInformation(Section aSection, ref TReportData data, Font aFont)
        {
            // One label column plus one column per frequency. With 11 columns, each is 20.5 / 11 ≈
            // 1.864 cm wide.
            int columns = 11;
            Color HeaderColor = Colors.LightGray;

            // The title row and the body row returned here are what this method fills.
            Row row = TPdfDoc.SetupSectionTable(aSection, JALTENIX.App.Localization.Resources.rsAudiometry, columns, HeaderColor, aFont);

            Table table = aSection.AddTable();
            table.Borders.Color = MigraDocCore.DocumentObjectModel.Colors.Black;
            table.Borders.Width = 0.25;
            table.Borders.Left.Width = 0.5;
            table.Borders.Right.Width = 0.5;
            table.Rows.LeftIndent = 0;
            table.Format.Font = aFont.Clone();
            table.Format.Font.Size = 8;

            Column columnL = null;
            string tableWidth = string.Format("{0:0.000}cm", (20.5 / columns));
            for (int column = 0; column < columns; column++)
            {
                columnL = table.AddColumn(tableWidth);
                columnL.Format.Alignment = ParagraphAlignment.Left;
            }
            // Values in the body row are right-aligned. The first cell's paragraphs override this
            // and align left.
            row.Format.Alignment = ParagraphAlignment.Right;

            // Add frequency headers
            Paragraph paragraph = row.Cells[0].AddParagraph();
            paragraph.Format.Alignment = ParagraphAlignment.Left;
            // The loop casts 0 to count−1 back to TFreq10, which assumes the members are numbered
            // from 0 with no gaps. With 11 columns, TFreq10 can have at most 10 members, since
            // header cells run from 1 to freqCount.
            int freqCount = Enum.GetValues(typeof(TFreq10)).Length;
            for (int i = 0; i < freqCount; i++)
            {
                // The first four characters of the member name are dropped, then any leading
                // zeros. A member named Freq0250 gives "0250", then "250", then "250Hz".
                row.Cells[i + 1].AddParagraph(string.Format("{0}Hz", ((TFreq10)i).ToString().Substring(4).TrimStart(new char[] { '0' })));
            }

            // Add Each ReadingsSet side and frequency values ...
            for (int side = 0; side < 2; side++)
            {
                // The Freq0250.Left key gates both sides, so the table shows either both sides or
                // neither. Each side appends one paragraph to every cell of the same body row, so
                // side 0's line sits above side 1's inside each cell.
                if (data.AudiologicalInfo.ContainsKey("Freq0250.Left")) 
                {
                    // The label is the TSide member name as it stands, not the localized Right or
                    // Left string used by the other sections.
                    row.Cells[0].AddParagraph(string.Format("{0}", (TSide)side)); // Output column header for each ReadingsSet side: Left / Right ...
                    for (int freq = 0; freq < freqCount; freq++)
                    {
                        // Keys combine the frequency member name and the side name, for example
                        // "Freq0250.Left". This is the same naming the gate check above relies on.
                        string readingsValue = data.AudiologicalInfo[string.Format("{0}.{1}", (TFreq10)freq, (TSide)side)];
                        // The exact string "-11" prints as blank and any other value gets a dB
                        // suffix, so "25" becomes "25dB". Because both sides add one paragraph per
                        // cell, a blank still keeps the two sides' lines aligned.
                        readingsValue = (readingsValue != "-11") ? string.Format("{0}dB", readingsValue) : string.Empty;

                        row.Cells[freq + 1].AddParagraph(readingsValue);
                    }
                }
            }
        }

        //------------------------------------------------------------------------------------------
        private static void AddPatientNotes(Section aSection, ref TReportData data, Font aFont)
        {
            // A single column spanning the full 20.5 cm, with the title over it.
            Row row = TPdfDoc.SetupSectionTable(aSection, JALTENIX.App.Localization.Resources.rsNotes, 1, MigraDocCore.DocumentObjectModel.Colors.LightGray, aFont);
            if (data.PatientInfo.ContainsKey("Notes"))
            {
                Paragraph paragraph = row.Cells[0].AddParagraph();
                // Four newlines after the notes pad the cell, leaving blank space under short or
                // empty notes.
                paragraph.AddFormattedText(string.Format("{0}\n\n\n\n", data.PatientInfo["Notes"]));
            }
        }

        //------------------------------------------------------------------------------------------
        private static void AddFittingInformation(Section aSection, ref TReportData data, TSide aSide, Font aFont)
        {
            // Fittings is indexed by the side's integer value, so it must hold an entry for each
            // side the caller loops over. FittingChart is the key that turns the whole section on.
            if (data.Fittings[(int)aSide].ContainsKey("FittingChart"))
            {
                // The title reads like "Fitting (Right)". Pink marks the right side and light blue
                // the left, as in the audiogram heading.
                string side = string.Format("{0}", (aSide == TSide.Right) ? JALTENIX.App.Localization.Resources.rsRight : JALTENIX.App.Localization.Resources.rsLeft);
                Color headerColor = (aSide == TSide.Right) ? Colors.Pink : Colors.LightBlue;
                Row row = TPdfDoc.SetupSectionTable(aSection, string.Format("{0} ({1})", JALTENIX.App.Localization.Resources.rsFitting, side), 2, headerColor, aFont);

                Cell cell = row.Cells[0];
                Paragraph paragraph = cell.AddParagraph();
                paragraph.Format.Alignment = ParagraphAlignment.Left;
                // Date, Prescription and Software are read without checks, so each must exist
                // whenever FittingChart does.
                paragraph.AddFormattedText(string.Format("{0}: {1}\r\n", JALTENIX.App.Localization.Resources.rsDate, 
                    data.Fittings[(int)aSide]["Date"]));
                paragraph.AddFormattedText(string.Format("{0}: {1}\r\n", JALTENIX.App.Localization.Resources.rsPrescription, 
                    data.Fittings[(int)aSide]["Prescription"]));
                paragraph.AddFormattedText(string.Format("{0}: {1}\r\n", JALTENIX.App.Localization.Resources.rsSoftware, 
                    data.Fittings[(int)aSide]["Software"]));
                paragraph.AddFormattedText(string.Format("\r\n"));

                // Environment entries are numbered from 1 and read until the first gap. With
                // Environment1, Environment2 and Environment4 present, only the first two lines
                // appear.
                int counter = 1;
                while (data.Fittings[(int)aSide].ContainsKey(string.Format("Environment{0}", counter)))
                {
                    paragraph.AddFormattedText(string.Format("{0} {1}: {2}\r\n", JALTENIX.App.Localization.Resources.rsEnvironment, 
                        counter, data.Fittings[(int)aSide][string.Format("Environment{0}", counter)]));
                    counter++;
                }

                // A blank line separates the environment list from the notes. FittingNotes is also
                // read without a check.
                paragraph.AddFormattedText(string.Format("\r\n"));
                paragraph.AddFormattedText(string.Format("{0}: {1}\r\n", JALTENIX.App.Localization.Resources.rsNotes, 
                    data.Fittings[(int)aSide]["FittingNotes"]));

                paragraph = row.Cells[1].AddParagraph();
                paragraph.Format.Alignment = ParagraphAlignment.Left;
                try
                {
                    // The second column shows the fitting chart from the temp folder. The whole
                    // image step sits inside the try, so a missing file or entry leaves that cell
                    // empty.
                    string chartFile = Path.Combine(Path.GetTempPath(), data.Fittings[(int)aSide]["FittingChart"]);
                    Image image = paragraph.AddImage(ImageSource.FromFile(chartFile));
                    image.Width = "10cm";
                }
                catch (Exception)
                {
                    // Squelch error in case chart is not available !!
                }
            }
        }

        //------------------------------------------------------------------------------------------
        private static void AddInstrumentInformation(Section aSection, ref TReportData data, TSide aSide, Font aFont)
        {
            // Product is the key that turns the section on. The optional fields fall back to the
            // localized "not applicable" text instead of failing.
            if (data.Instruments[(int)aSide].ContainsKey("Product"))
            {
                // The title is the same for both sides. Only the header colour shows which side
                // the table belongs to.
                Color headerColor = (aSide == TSide.Right) ? Colors.Pink : Colors.LightBlue;
                Row row = TPdfDoc.SetupSectionTable(aSection, JALTENIX.App.Localization.Resources.rsInstrument, 2, 
                    headerColor, aFont);

                Cell cell = row.Cells[0];
                Paragraph paragraph = cell.AddParagraph();
                paragraph.Format.Alignment = ParagraphAlignment.Left;
                paragraph.AddFormattedText(string.Format("{0}: {1}\r\n", JALTENIX.App.Localization.Resources.rsProduct, 
                    data.Instruments[(int)aSide]["Product"]));
                paragraph.AddFormattedText(string.Format("{0}: {1}\r\n", JALTENIX.App.Localization.Resources.rsFirmware, 
                    (data.Instruments[(int)aSide].ContainsKey("Firmware")) ? data.Instruments[(int)aSide]["Firmware"] : JALTENIX.App.Localization.Resources.rsNotApplicableAbbrev));
                paragraph.AddFormattedText(string.Format("{0}: {1}\r\n", JALTENIX.App.Localization.Resources.rsStyle, 
                    (data.Instruments[(int)aSide].ContainsKey("Style")) ? data.Instruments[(int)aSide]["Style"] : JALTENIX.App.Localization.Resources.rsNotApplicableAbbrev));
                paragraph.AddFormattedText(string.Format("{0}: {1}\r\n", JALTENIX.App.Localization.Resources.rsStyleMatrix, 
                    (data.Instruments[(int)aSide].ContainsKey("StyleMatrix")) ? data.Instruments[(int)aSide]["StyleMatrix"] : JALTENIX.App.Localization.Resources.rsNotApplicableAbbrev));

                paragraph = row.Cells[1].AddParagraph();
                paragraph.Format.Alignment = ParagraphAlignment.Left;
                try
                {
                    // The Image entry is read inside the try, so a missing key is caught just like
                    // a missing file. A width of 2 cm keeps the product picture small beside the
                    // text.
                    string chartFile = Path.Combine(Path.GetTempPath(), data.Instruments[(int)aSide]["Image"]);
                    Image image = paragraph.AddImage(ImageSource.FromFile(chartFile));
                    image.Width = "2cm";
                }
                catch (Exception)
                {
                    // Squelch error in case image is not available !!
                }
            }
        }

        //------------------------------------------------------------------------------------------
        private static void AddInstrumentEqualizers(Section aSection, ref TReportData data, TSide aSide, Font aFont)
        {
            // 14 columns: one label column, up to 12 band columns and one gain column, each 20.5 /
            // 14 ≈ 1.464 cm wide. Memory1_EQ01 is the key that turns the section on.
            if (data.Instruments[(int)aSide].ContainsKey("Memory1_EQ01"))
            {
                Color headerColor = (aSide == TSide.Right) ? Colors.Pink : Colors.LightBlue;
                // LastTable is the table SetupSectionTable just added, since nothing else is added
                // to the section in between. The memory rows are appended to it.
                Row row = TPdfDoc.SetupSectionTable(aSection, JALTENIX.App.Localization.Resources.rsEqualizers, 14, headerColor, aFont);
                Table tableParam = aSection.LastTable;

                row.Cells[0].AddParagraph(JALTENIX.App.Localization.Resources.rsFrequencyAbbrev);
                int counter = 1;
                // Band numbers are two-digit with zero padding (EQ01, EQ02 and so on) and are read
                // until the first gap. Each band's column heading comes from its "_Freq" entry.
                // After 12 bands, counter is 13, the last cell.
                while (data.Instruments[(int)aSide].ContainsKey(string.Format("Memory1_EQ{0:00}", counter)))
                {
                    row.Cells[counter].AddParagraph(string.Format("{0}", data.Instruments[(int)aSide][string.Format("Memory1_EQ{0:00}_Freq", counter)]));
                    counter++;
                }
                // Gain goes in the cell right after the last band. With 5 bands it lands in cell
                // 6, and the rest of the row stays empty.
                row.Cells[counter].AddParagraph(JALTENIX.App.Localization.Resources.rsGain);

                // A single row holds all four memories. Each memory appends one paragraph per
                // cell, so memories 1 to 4 stack vertically inside the same cells.
                row = tableParam.AddRow();
                for (int i = 1; i <= 4; i++)
                {
                    row.Cells[0].AddParagraph(string.Format("{0} {1}", JALTENIX.App.Localization.Resources.rsMemoryAbbrev, i));
                    counter = 1;
                    // counter restarts at 1 for every memory. Each memory's band count is found on
                    // its own, and that count decides where its gain value lands.
                    while (data.Instruments[(int)aSide].ContainsKey(string.Format("Memory{0}_EQ{1:00}", i, counter)))
                    {
                        row.Cells[counter].AddParagraph(data.Instruments[(int)aSide][string.Format("Memory{0}_EQ{1:00}", i, counter)]);
                        counter++;
                    }
                    // Gain is added only when present. If a memory has more bands than memory 1,
                    // its gain can land in a cell with no heading.
                    if (data.Instruments[(int)aSide].ContainsKey(string.Format("Memory{0}_Gain", i)))
                    {
                        row.Cells[counter].AddParagraph(data.Instruments[(int)aSide][string.Format("Memory{0}_Gain", i)]);
                    }
                }
            }
        }

        //------------------------------------------------------------------------------------------
        private static void AddInstrumentFrequencyCutOff(Section aSection, ref TReportData data, TSide aSide, Font aFont)
        {
            // Two columns, parameter label and value. Memory1_Low_Cut turns the section on, and
            // each optional block below adds its own row to the table just built.
            if (data.Instruments[(int)aSide].ContainsKey("Memory1_Low_Cut"))
            {
                Color headerColor = (aSide == TSide.Right) ? Colors.Pink : Colors.LightBlue;
                Row row = TPdfDoc.SetupSectionTable(aSection, JALTENIX.App.Localization.Resources.rsFrequencyCutOff, 2, headerColor, aFont);
                Table tableParam = aSection.LastTable;

                if (data.Instruments[(int)aSide].ContainsKey("Memory1_FB_Notch"))
                {
                    // Each block starts with a heading line in the label cell, paired with an
                    // empty paragraph in the value cell. That keeps the lines of the two cells
                    // level. The block then always lists memories 1 to 4, showing the localized
                    // "not available" text where a value is missing.
                    row = tableParam.AddRow();
                    for (int i = 1; i <= 4; i++)
                    {
                        if (i == 1)
                        {
                            row.Cells[0].AddParagraph(JALTENIX.App.Localization.Resources.rsFeedbackNotch);
                            row.Cells[1].AddParagraph(string.Empty);
                        }
                        row.Cells[0].AddParagraph(string.Format("- {0} {1}", JALTENIX.App.Localization.Resources.rsMemory, i));
                        row.Cells[1].AddParagraph((data.Instruments[(int)aSide].ContainsKey(string.Format("Memory{0}_FB_Notch", i))) ? 
                            data.Instruments[(int)aSide][string.Format("Memory{0}_FB_Notch", i)] : JALTENIX.App.Localization.Resources.rsNotAvailableAbbrev);
                    }
                }

                // High cut is shown only when memory 1 has it, but memories 2 to 4 are then listed
                // even if some lack a value.
                if (data.Instruments[(int)aSide].ContainsKey("Memory1_High_Cut"))
                {
                    row = tableParam.AddRow();
                    for (int i = 1; i <= 4; i++)
                    {
                        if (i == 1)
                        {
                            row.Cells[0].AddParagraph(string.Format("{0} ({1})", JALTENIX.App.Localization.Resources.rsFeedbackControl, JALTENIX.App.Localization.Resources.rsHighCut));
                            row.Cells[1].AddParagraph(string.Empty);
                        }
                        row.Cells[0].AddParagraph(string.Format("- {0} {1}", JALTENIX.App.Localization.Resources.rsMemory, i));
                        row.Cells[1].AddParagraph((data.Instruments[(int)aSide].ContainsKey(string.Format("Memory{0}_High_Cut", i))) ? 
                            data.Instruments[(int)aSide][string.Format("Memory{0}_High_Cut", i)] : JALTENIX.App.Localization.Resources.rsNotAvailableAbbrev);
                    }
                }

                // The low-cut block uses the same key that turns on the section, so it appears
                // whenever the section does.
                if (data.Instruments[(int)aSide].ContainsKey("Memory1_Low_Cut"))
                {
                    row = tableParam.AddRow();
                    for (int i = 1; i <= 4; i++)
                    {
                        if (i == 1)
                        {
                            row.Cells[0].AddParagraph(string.Format("{0} ({1})", JALTENIX.App.Localization.Resources.rsOcclusionControl, JALTENIX.App.Localization.Resources.rsLowCut));
                            row.Cells[1].AddParagraph(string.Empty);
                        }
                        row.Cells[0].AddParagraph(string.Format("- {0} {1}", JALTENIX.App.Localization.Resources.rsMemory, i));
                        row.Cells[1].AddParagraph((data.Instruments[(int)aSide].ContainsKey(string.Format("Memory{0}_Low_Cut", i))) ? 
                            data.Instruments[(int)aSide][string.Format("Memory{0}_Low_Cut", i)] : JALTENIX.App.Localization.Resources.rsNotAvailableAbbrev);
                    }
                }

                // The slope block is optional, like the feedback notch and high-cut blocks, and
                // follows the same heading-then-memories layout.
                if (data.Instruments[(int)aSide].ContainsKey("Memory1_LowCut_Slope"))
                {
                    row = tableParam.AddRow();
                    for (int i = 1; i <= 4; i++)
                    {
                        if (i == 1)
                        {
                            row.Cells[0].AddParagraph(string.Format("{0} ({1})", JALTENIX.App.Localization.Resources.rsOcclusionControlIntensity, JALTENIX.App.Localization.Resources.rsLowCutSlope));
                            row.Cells[1].AddParagraph(string.Empty);
                        }
                        row.Cells[0].AddParagraph(string.Format("- {0} {1}", JALTENIX.App.Localization.Resources.rsMemory, i));
                        row.Cells[1].AddParagraph((data.Instruments[(int)aSide].ContainsKey(string.Format("Memory{0}_LowCut_Slope", i))) ? 
                            data.Instruments[(int)aSide][string.Format("Memory{0}_LowCut_Slope", i)] : JALTENIX.App.Localization.Resources.rsNotAvailableAbbrev);
                    }
                }
            }
        }

        //------------------------------------------------------------------------------------------
        private static void AddInstrumentCompression(Section aSection, ref TReportData data, TSide aSide, Font aFont)
        {
            // 9 columns: one label column and up to 8 channel columns. Memory1_CR1 turns the
            // section on, and each parameter below gets its own row.
            if (data.Instruments[(int)aSide].ContainsKey("Memory1_CR1"))
            {
                Color headerColor = (aSide == TSide.Right) ? Colors.Pink : Colors.LightBlue;
                Row row = TPdfDoc.SetupSectionTable(aSection, JALTENIX.App.Localization.Resources.rsCompression, 
                    9, headerColor, aFont);
                Table tableParam = aSection.LastTable;

                int counter = 1;
                row.Cells[0].AddParagraph(JALTENIX.App.Localization.Resources.rsChannel);
                // Channel numbers are read from memory 1's CR keys until the first gap. The count
                // is not limited, so more than 8 channels would need a cell that the 9-column
                // table lacks.
                while (data.Instruments[(int)aSide].ContainsKey(string.Format("Memory1_CR{0}", counter)))
                {
                    row.Cells[counter].AddParagraph(string.Format("{0}", counter));
                    counter++;
                }

                if (data.Instruments[(int)aSide].ContainsKey("Memory1_CR1"))
                {
                    row = tableParam.AddRow();
                }
                // Unlike the cut-off section, memories here are counted until the first one
                // without a channel-1 value, not fixed at four.
                for (int i = 1; data.Instruments[(int)aSide].ContainsKey(string.Format("Memory{0}_CR1", i)); i++)
                {
                    // Memory 1 first puts the parameter heading in cell 0 and an empty paragraph
                    // in each value cell. For example, with 3 channels and 2 memories, cell 0
                    // shows "CR", "- Mem 1", "- Mem 2" and cell 1 shows "", then memory 1's and
                    // memory 2's values.
                    if (i == 1)
                    {
                        row.Cells[0].AddParagraph(JALTENIX.App.Localization.Resources.rsCompressionRatioAbbrev);
                    }
                    row.Cells[0].AddParagraph(string.Format("- {0} {1}", JALTENIX.App.Localization.Resources.rsMemoryAbbrev, i));
                    // Channels for each memory are read until the first gap. A memory with fewer
                    // channels leaves its lower lines out of the later cells, and the columns then
                    // no longer line up by memory.
                    for (int j = 1; data.Instruments[(int)aSide].ContainsKey(string.Format("Memory{0}_CR{1}", i, j)); j++)
                    {
                        if (i == 1)
                        {
                            row.Cells[j].AddParagraph(string.Empty);
                        }
                        row.Cells[j].AddParagraph(data.Instruments[(int)aSide][string.Format("Memory{0}_CR{1}", i, j)]);
                    }
                }
                // The blocks below repeat the same layout, each keyed by its own suffix: threshold
                // kneepoint, maximum power output, expansion kneepoint, expansion ratio and gain.
                // A block appears only when memory 1 has its channel-1 value.
                if (data.Instruments[(int)aSide].ContainsKey("Memory1_TK1"))
                {
                    row = tableParam.AddRow();
                }
                for (int i = 1; data.Instruments[(int)aSide].ContainsKey(string.Format("Memory{0}_TK1", i)); i++)
                {
                    if (i == 1)
                    {
                        row.Cells[0].AddParagraph(JALTENIX.App.Localization.Resources.rsThresholdKneepointAbbrev);
                    }
                    row.Cells[0].AddParagraph(string.Format("- {0} {1}", JALTENIX.App.Localization.Resources.rsMemoryAbbrev, i));
                    for (int j = 1; data.Instruments[(int)aSide].ContainsKey(string.Format("Memory{0}_TK{1}", i, j)); j++)
                    {
                        if (i == 1)
                        {
                            row.Cells[j].AddParagraph(string.Empty);
                        }
                        row.Cells[j].AddParagraph(data.Instruments[(int)aSide][string.Format("Memory{0}_TK{1}", i, j)]);
                    }
                }
                // Maximum power output uses the same heading-then-memories layout as the two
                // blocks above.
                if (data.Instruments[(int)aSide].ContainsKey("Memory1_MPO1"))
                {
                    row = tableParam.AddRow();
                }
                for (int i = 1; data.Instruments[(int)aSide].ContainsKey(string.Format("Memory{0}_MPO1", i)); i++)
                {
                    if (i == 1)
                    {
                        row.Cells[0].AddParagraph(JALTENIX.App.Localization.Resources.rsMaximumPowerOutputAbbrev);
                    }
                    row.Cells[0].AddParagraph(string.Format("- {0} {1}", JALTENIX.App.Localization.Resources.rsMemoryAbbrev, i));
                    for (int j = 1; data.Instruments[(int)aSide].ContainsKey(string.Format("Memory{0}_MPO{1}", i, j)); j++)
                    {
                        if (i == 1)
                        {
                            row.Cells[j].AddParagraph(string.Empty);
                        }
                        row.Cells[j].AddParagraph(data.Instruments[(int)aSide][string.Format("Memory{0}_MPO{1}", i, j)]);
                    }
                }
                // The expansion kneepoint heading joins two localized strings, for example
                // "Expansion (TK)", so it reads differently from the plain kneepoint row.
                if (data.Instruments[(int)aSide].ContainsKey("Memory1_ExpTK1"))
                {
                    row = tableParam.AddRow();
                }
                for (int i = 1; data.Instruments[(int)aSide].ContainsKey(string.Format("Memory{0}_ExpTK1", i)); i++)
                {
                    if (i == 1)
                    {
                        row.Cells[0].AddParagraph(string.Format("{0} ({1})", JALTENIX.App.Localization.Resources.rsExpansion, JALTENIX.App.Localization.Resources.rsThresholdKneepointAbbrev));
                    }
                    row.Cells[0].AddParagraph(string.Format("- {0} {1}", JALTENIX.App.Localization.Resources.rsMemoryAbbrev, i));
                    for (int j = 1; data.Instruments[(int)aSide].ContainsKey(string.Format("Memory{0}_ExpTK{1}", i, j)); j++)
                    {
                        if (i == 1)
                        {
                            row.Cells[j].AddParagraph(string.Empty);
                        }
                        row.Cells[j].AddParagraph(data.Instruments[(int)aSide][string.Format("Memory{0}_ExpTK{1}", i, j)]);
                    }
                }
                // The expansion ratio block uses only the plain expansion label as its heading.
                if (data.Instruments[(int)aSide].ContainsKey("Memory1_ExpRatio1"))
                {
                    row = tableParam.AddRow();
                }
                for (int i = 1; data.Instruments[(int)aSide].ContainsKey(string.Format("Memory{0}_ExpRatio1", i)); i++)
                {
                    if (i == 1)
                    {
                        row.Cells[0].AddParagraph(JALTENIX.App.Localization.Resources.rsExpansion);
                    }
                    row.Cells[0].AddParagraph(string.Format("- {0} {1}", JALTENIX.App.Localization.Resources.rsMemoryAbbrev, i));
                    for (int j = 1; data.Instruments[(int)aSide].ContainsKey(string.Format("Memory{0}_ExpRatio{1}", i, j)); j++)
                    {
                        if (i == 1)
                        {
                            row.Cells[j].AddParagraph(string.Empty);
                        }
                        row.Cells[j].AddParagraph(data.Instruments[(int)aSide][string.Format("Memory{0}_ExpRatio{1}", i, j)]);
                    }
                }
                // The last block, keyed by "LLGain", is headed with the general gain string.
                if (data.Instruments[(int)aSide].ContainsKey("Memory1_LLGain1"))
                {
                    row = tableParam.AddRow();
                }
                for (int i = 1; data.Instruments[(int)aSide].ContainsKey(string.Format("Memory{0}_LLGain1", i)); i++)
                {
                    if (i == 1)
                    {
                        row.Cells[0].AddParagraph(JALTENIX.App.Localization.Resources.rsGain);
                    }
                    row.Cells[0].AddParagraph(string.Format("- {0} {1}", JALTENIX.App.Localization.Resources.rsMemoryAbbrev, i));
                    for (int j = 1; data.Instruments[(int)aSide].ContainsKey(string.Format("Memory{0}_LLGain{1}", i, j)); j++)
                    {
                        if (i == 1)
                        {
                            row.Cells[j].AddParagraph(string.Empty);
                        }
                        row.Cells[j].AddParagraph(data.Instruments[(int)aSide][string.Format("Memory{0}_LLGain{1}", i, j)]);
                    }
                }
            }
        }

        //------------------------------------------------------------------------------------------
        private static void AddInstrumentInputs(Section aSection, ref TReportData data, TSide aSide, Font aFont)
        {
            // Memory1_Input turns the section on. Every memory that has an input entry, counted
            // until the first gap, adds one line to each of the two cells of the single body row.
            if (data.Instruments[(int)aSide].ContainsKey("Memory1_Input"))
            {
                Color headerColor = (aSide == TSide.Right) ? Colors.Pink : Colors.LightBlue;
                Row row = TPdfDoc.SetupSectionTable(aSection, JALTENIX.App.Localization.Resources.rsInput, 
                    2, headerColor, aFont);

                for (int i = 1; data.Instruments[(int)aSide].ContainsKey(string.Format("Memory{0}_Input", i)); i++)
                {
                    row.Cells[0].AddParagraph(string.Format("{0} {1}", JALTENIX.App.Localization.Resources.rsMemory, i));
                    row.Cells[1].AddParagraph(data.Instruments[(int)aSide][string.Format("Memory{0}_Input", i)]);
                }
            }
        }

        //------------------------------------------------------------------------------------------
        private static void AddInstrumentAdaptive(Section aSection, ref TReportData data, 
         TSide aSide, Font aFont)
        {
            // The section depends on Memory1_NoiseReduction, while its first block shows feedback
            // cancellation. If feedback cancellation is missing, the first body row stays empty
            // and the blocks that follow start on new rows.
            if (data.Instruments[(int)aSide].ContainsKey("Memory1_NoiseReduction"))
            {
                Color headerColor = (aSide == TSide.Right) ? Colors.Pink : Colors.LightBlue;
                    Row row = TPdfDoc.SetupSectionTable(aSection, JALTENIX.App.Localization.Resources.rsAdaptive, 2, headerColor, aFont);
                Table tableParam = aSection.LastTable;

                // Memories are counted until the first gap. The heading goes in as the first line
                // with an empty partner line so that labels and values stay level.
                for (int i = 1; data.Instruments[(int)aSide].ContainsKey(string.Format("Memory{0}_FeedbackCancellation", i)); i++)
                {
                    if (i == 1)
                    {
                        row.Cells[0].AddParagraph(string.Format("{0}", JALTENIX.App.Localization.Resources.rsFeedbackCancellation));
                        row.Cells[1].AddParagraph(string.Empty);
                    }
                    row.Cells[0].AddParagraph(string.Format("- {0} {1}", JALTENIX.App.Localization.Resources.rsMemory, i));
                    row.Cells[1].AddParagraph(data.Instruments[(int)aSide][string.Format("Memory{0}_FeedbackCancellation", i)]);
                }

                if (data.Instruments[(int)aSide].ContainsKey("Memory1_NoiseReduction"))
                {
                    row = tableParam.AddRow();
                }
                for (int i = 1; data.Instruments[(int)aSide].ContainsKey(string.Format("Memory{0}_NoiseReduction", i)); i++)
                {
                    if (i == 1)
                    {
                        row.Cells[0].AddParagraph(string.Format("{0}", JALTENIX.App.Localization.Resources.rsNoiseReduction));
                        row.Cells[1].AddParagraph(string.Empty);
                    }
                    row.Cells[0].AddParagraph(string.Format("- {0} {1}", JALTENIX.App.Localization.Resources.rsMemory, i));
                    row.Cells[1].AddParagraph(data.Instruments[(int)aSide][string.Format("Memory{0}_NoiseReduction", i)]);
                }

                // Adaptive directionality sensitivity is a single value for the instrument, not
                // per memory, so it gets a plain one-line row.
                if (data.Instruments[(int)aSide].ContainsKey("AD_Sens"))
                {
                    row = tableParam.AddRow();
                    row.Cells[0].AddParagraph(string.Format("{0}", JALTENIX.App.Localization.Resources.rsAdaptiveDirectionalitySensitivity));
                    row.Cells[1].AddParagraph(data.Instruments[(int)aSide]["AD_Sens"]);
                }

                // The adaptive directionality values per memory follow in the same layout as the
                // feedback and noise blocks.
                if (data.Instruments[(int)aSide].ContainsKey("Memory1_AdaptiveDir"))
                {
                    row = tableParam.AddRow();
                }
                for (int i = 1; data.Instruments[(int)aSide].ContainsKey(string.Format("Memory{0}_AdaptiveDir", i)); i++)
                {
                    if (i == 1)
                    {
                        row.Cells[0].AddParagraph(string.Format("{0}", JALTENIX.App.Localization.Resources.rsAdaptiveDirectionality));
                        row.Cells[1].AddParagraph(string.Empty);
                    }
                    row.Cells[0].AddParagraph(string.Format("- {0} {1}", JALTENIX.App.Localization.Resources.rsMemory, i));
                    row.Cells[1].AddParagraph(data.Instruments[(int)aSide][string.Format("Memory{0}_AdaptiveDir", i)]);
                }
            }
        }

        //------------------------------------------------------------------------------------------
        private static void AddInstrumentStartup(Section aSection, ref TReportData data, TSide aSide, Font aFont)
        {
            // Startup_Delay turns the section on. The three fixed fields each fall back to the
            // localized "not available" text, stacked as label and value lines in one row.
            if (data.Instruments[(int)aSide].ContainsKey("Startup_Delay"))
            {
                Color headerColor = (aSide == TSide.Right) ? Colors.Pink : Colors.LightBlue;
                Row row = TPdfDoc.SetupSectionTable(aSection, JALTENIX.App.Localization.Resources.rsStartup, 2, headerColor, aFont);

                row.Cells[0].AddParagraph(JALTENIX.App.Localization.Resources.rsDelay);
                row.Cells[1].AddParagraph((data.Instruments[(int)aSide].ContainsKey("Startup_Delay")) ? 
                    data.Instruments[(int)aSide]["Startup_Delay"] : JALTENIX.App.Localization.Resources.rsNotAvailableAbbrev);
                row.Cells[0].AddParagraph(JALTENIX.App.Localization.Resources.rsLevel);
                row.Cells[1].AddParagraph((data.Instruments[(int)aSide].ContainsKey("Startup_Level")) ? 
                    data.Instruments[(int)aSide]["Startup_Level"] : JALTENIX.App.Localization.Resources.rsNotAvailableAbbrev);
                row.Cells[0].AddParagraph(JALTENIX.App.Localization.Resources.rsVCStartPosition);
                row.Cells[1].AddParagraph((data.Instruments[(int)aSide].ContainsKey("Startup_VCPosition")) ? 
                    data.Instruments[(int)aSide]["Startup_VCPosition"] : JALTENIX.App.Localization.Resources.rsNotAvailableAbbrev);
            }
        }

        //------------------------------------------------------------------------------------------
        private static void AddInstrumentCoupling(Section aSection, ref TReportData data, TSide aSide, Font aFont)
        {
            // Coupling_TubingType turns the section on. Tubing type, tubing size, dome size and
            // vent size then follow as four label and value line pairs, each with the "not
            // available" fallback.
            if (data.Instruments[(int)aSide].ContainsKey("Coupling_TubingType"))
            {
                Color headerColor = (aSide == TSide.Right) ? Colors.Pink : Colors.LightBlue;
                Row row = TPdfDoc.SetupSectionTable(aSection, JALTENIX.App.Localization.Resources.rsCoupling, 2, 
                    headerColor, aFont);

                row.Cells[0].AddParagraph(JALTENIX.App.Localization.Resources.rsTubingType);
                row.Cells[1].AddParagraph((data.Instruments[(int)aSide].ContainsKey("Coupling_TubingType")) ? 
                    data.Instruments[(int)aSide]["Coupling_TubingType"] : JALTENIX.App.Localization.Resources.rsNotAvailableAbbrev);
                row.Cells[0].AddParagraph(JALTENIX.App.Localization.Resources.rsTubingSize);
                row.Cells[1].AddParagraph((data.Instruments[(int)aSide].ContainsKey("Coupling_TubingSize")) ? 
                    data.Instruments[(int)aSide]["Coupling_TubingSize"] : JALTENIX.App.Localization.Resources.rsNotAvailableAbbrev);
                row.Cells[0].AddParagraph(JALTENIX.App.Localization.Resources.rsDomeSize);
                row.Cells[1].AddParagraph((data.Instruments[(int)aSide].ContainsKey("Coupling_DomeSize")) ? 
                    data.Instruments[(int)aSide]["Coupling_DomeSize"] : JALTENIX.App.Localization.Resources.rsNotAvailableAbbrev);
                row.Cells[0].AddParagraph(JALTENIX.App.Localization.Resources.rsVentSize);
                row.Cells[1].AddParagraph((data.Instruments[(int)aSide].ContainsKey("Coupling_VentSize")) ? 
                    data.Instruments[(int)aSide]["Coupling_VentSize"] : JALTENIX.App.Localization.Resources.rsNotAvailableAbbrev);
            }
        }

        //------------------------------------------------------------------------------------------
        private static void AddInstrumentIndicators(Section aSection, ref TReportData data, TSide aSide, Font aFont)
        {
            // Indicators_Freq turns the section on. The four indicator settings are listed in
            // order, and any missing value shows the "not available" text.
            if (data.Instruments[(int)aSide].ContainsKey("Indicators_Freq"))
            {
                Color headerColor = (aSide == TSide.Right) ? Colors.Pink : Colors.LightBlue;
                Row row = TPdfDoc.SetupSectionTable(aSection, JALTENIX.App.Localization.Resources.rsIndicators, 2, headerColor, aFont);

                row.Cells[0].AddParagraph(JALTENIX.App.Localization.Resources.rsFrequencyAbbrev);
                row.Cells[1].AddParagraph((data.Instruments[(int)aSide].ContainsKey("Indicators_Freq")) ? data.Instruments[(int)aSide]["Indicators_Freq"] : JALTENIX.App.Localization.Resources.rsNotAvailableAbbrev);
                row.Cells[0].AddParagraph(JALTENIX.App.Localization.Resources.rsLevel);
                row.Cells[1].AddParagraph((data.Instruments[(int)aSide].ContainsKey("Indicators_Level")) ? data.Instruments[(int)aSide]["Indicators_Level"] : JALTENIX.App.Localization.Resources.rsNotAvailableAbbrev);
                row.Cells[0].AddParagraph(JALTENIX.App.Localization.Resources.rsMemoryButton);
                row.Cells[1].AddParagraph((data.Instruments[(int)aSide].ContainsKey("Indicators_MemoryButton")) ? data.Instruments[(int)aSide]["Indicators_MemoryButton"] : JALTENIX.App.Localization.Resources.rsNotAvailableAbbrev);
                row.Cells[0].AddParagraph(JALTENIX.App.Localization.Resources.rsLowBatteryWarning);
                row.Cells[1].AddParagraph((data.Instruments[(int)aSide].ContainsKey("Indicators_LowBatteryWarning")) ? data.Instruments[(int)aSide]["Indicators_LowBatteryWarning"] : JALTENIX.App.Localization.Resources.rsNotAvailableAbbrev);
            }
        }

        //------------------------------------------------------------------------------------------
        private static void AddInstrumentManualControls(Section aSection, ref TReportData data, TSide aSide, Font aFont)
        {
            // ManualControls_ExternalVC turns the section on. It lists the external volume control
            // and the memory access type, falling back to "not available" for each.
            if (data.Instruments[(int)aSide].ContainsKey("ManualControls_ExternalVC"))
            {
                Color headerColor = (aSide == TSide.Right) ? Colors.Pink : Colors.LightBlue;
                Row row = TPdfDoc.SetupSectionTable(aSection, JALTENIX.App.Localization.Resources.rsManualControls, 
                    2, headerColor, aFont);

                row.Cells[0].AddParagraph(JALTENIX.App.Localization.Resources.rsExternalVolumeControlAbbrev);
                row.Cells[1].AddParagraph((data.Instruments[(int)aSide].ContainsKey("ManualControls_ExternalVC")) ? 
                    data.Instruments[(int)aSide]["ManualControls_ExternalVC"] : JALTENIX.App.Localization.Resources.rsNotAvailableAbbrev);
                row.Cells[0].AddParagraph(JALTENIX.App.Localization.Resources.rsMemoryAccessType);
                row.Cells[1].AddParagraph((data.Instruments[(int)aSide].ContainsKey("ManualControls_MemoryAccessType")) ? 
                    data.Instruments[(int)aSide]["ManualControls_MemoryAccessType"] : JALTENIX.App.Localization.Resources.rsNotAvailableAbbrev);
            }
        }

        //------------------------------------------------------------------------------------------
        private static void AddInstrumentSoftTouch(Section aSection, ref TReportData data, TSide aSide, Font aFont)
        {
            // The section appears only when SoftTouch_MemoryTap exists, and that single value is
            // its only line.
            if (data.Instruments[(int)aSide].ContainsKey("SoftTouch_MemoryTap"))
            {
                Color headerColor = (aSide == TSide.Right) ? Colors.Pink : Colors.LightBlue;
                Row row = TPdfDoc.SetupSectionTable(aSection, JALTENIX.App.Localization.Resources.rsSoftTouch, 
                    2, headerColor, aFont);

                row.Cells[0].AddParagraph(JALTENIX.App.Localization.Resources.rsSoftTouch);
                row.Cells[1].AddParagraph((data.Instruments[(int)aSide].ContainsKey("SoftTouch_MemoryTap")) ? 
                    data.Instruments[(int)aSide]["SoftTouch_MemoryTap"] : JALTENIX.App.Localization.Resources.rsNotAvailableAbbrev);
            }
        }

        //------------------------------------------------------------------------------------------
        private static void AddInstrumentWireless(Section aSection, ref TReportData data, TSide aSide, Font aFont)
        {
            // The section appears when Wireless_VCSync exists, but the lines shown read other
            // keys: device side, no-audio timeout, remote vendor ID and remote network ID. Each
            // falls back to "not available" when missing.
            if (data.Instruments[(int)aSide].ContainsKey("Wireless_VCSync"))
            {
                Color headerColor = (aSide == TSide.Right) ? Colors.Pink : Colors.LightBlue;
                Row row = TPdfDoc.SetupSectionTable(aSection, JALTENIX.App.Localization.Resources.rsWireless, 
                    2, headerColor, aFont);

                row.Cells[0].AddParagraph(JALTENIX.App.Localization.Resources.rsSide);
                row.Cells[1].AddParagraph((data.Instruments[(int)aSide].ContainsKey("Wireless_DeviceSideID")) ? 
                    data.Instruments[(int)aSide]["Wireless_DeviceSideID"] : JALTENIX.App.Localization.Resources.rsNotAvailableAbbrev);
                row.Cells[0].AddParagraph(JALTENIX.App.Localization.Resources.rsNoAudioTimeout);
                row.Cells[1].AddParagraph((data.Instruments[(int)aSide].ContainsKey("Wireless_LowPowerDelay")) ? 
                    data.Instruments[(int)aSide]["Wireless_LowPowerDelay"] : JALTENIX.App.Localization.Resources.rsNotAvailableAbbrev);
                row.Cells[0].AddParagraph(JALTENIX.App.Localization.Resources.rsVendorID);
                row.Cells[1].AddParagraph((data.Instruments[(int)aSide].ContainsKey("Wireless_RemoteControl_VendorID")) ? 
                    data.Instruments[(int)aSide]["Wireless_RemoteControl_VendorID"] : JALTENIX.App.Localization.Resources.rsNotAvailableAbbrev);
                row.Cells[0].AddParagraph(JALTENIX.App.Localization.Resources.rsSerialID);
                row.Cells[1].AddParagraph((data.Instruments[(int)aSide].ContainsKey("Wireless_RemoteControl_NetworkID")) ? 
                    data.Instruments[(int)aSide]["Wireless_RemoteControl_NetworkID"] : JALTENIX.App.Localization.Resources.rsNotAvailableAbbrev);
            }
        }

        //------------------------------------------------------------------------------------------
        private static Row SetupSectionTable(Section aSection, string aTitle, int aColumnCount, Color aColor, Font aDocFont)
        {
            // Splits the 20.5 cm usable width evenly. With 2 columns each is 10.25 cm, and with 14
            // each is about 1.464 cm. aColumnCount must be at least 1, since 0 would give an empty
            // width array and a title merge of −1.
            double tableWidth = 20.5 / aColumnCount;
            double[] ColumnWidths = new double[aColumnCount];
            for (int i = 0; i < ColumnWidths.Length; i++)
            {
                ColumnWidths[i] = tableWidth;
            }
            return SetupSectionTable(aSection, aTitle, ColumnWidths, aColor, aDocFont);
        }
        
        //------------------------------------------------------------------------------------------
        private static Row SetupSectionTable(Section aSection, string aTitle, double[] ColumnWidthsInCm, Color aColor, Font aDocFont)
        {
            // Holds the table styling that every section shares: black borders with thicker left
            // and right edges, no indent, and 8-point text.
            Table table = aSection.AddTable();
            table.Borders.Color = MigraDocCore.DocumentObjectModel.Colors.Black;
            table.Borders.Width = 0.25;
            table.Borders.Left.Width = 0.5;
            table.Borders.Right.Width = 0.5;
            table.Rows.LeftIndent = 0;
            // The font is cloned, so setting the size to 8 changes only this table and not the
            // caller's shared document font.
            table.Format.Font = aDocFont.Clone();
            table.Format.Font.Size = 8;

            Column column = null;
            int columns = ColumnWidthsInCm.Length;
            for (int i = 0; i < columns; i++)
            {
                // Each width is written as a centimetre string with three decimals, for example
                // 6.8333 becomes "6.833cm", and converted to a unit by AddColumn.
                string columnWidths = string.Format("{0:0.000}cm", ColumnWidthsInCm[i]);
                column = table.AddColumn(columnWidths);
                column.Format.Alignment = ParagraphAlignment.Left;
            }

            // HeaderRow Header - Composite header for all columns ...
            Row row = table.AddRow();
            // A heading row repeats at the top of each page if the table breaks across pages.
            row.HeadingFormat = true;
            row.Format.Alignment = ParagraphAlignment.Center;
            row.Format.Font.Bold = true;
            row.Shading.Color = aColor;
            row.Cells[0].AddParagraph(aTitle);
            row.Cells[0].Format.Alignment = ParagraphAlignment.Left;
            row.Cells[0].Format.Font.Size = 10;
            // The title cell spans every column. With a single column, MergeRight is 0 and nothing
            // is merged.
            row.Cells[0].MergeRight = columns - 1;

            // The returned body row is left-aligned and empty. Callers fill its cells and may add
            // more rows through the section's LastTable.
            row = table.AddRow();
            row.Format.Alignment = ParagraphAlignment.Left;
            return row;
        }

        //------------------------------------------------------------------------------------------
        private static void AddTrimmerMapImage(Cell aRootCell)
        {
            // Loads a PNG embedded in the assembly and adds it to the cell as a 6 cm wide image,
            // with no temp file involved.
            try
            {
                byte[] imageArray = LoadEmbeddedResourceImage("ezFIT.images.report.InstrumentControlSystem-TrimmerMap.png");
                string tempFile = MigraDocFilenameFromByteArray(imageArray);
                // MigraDocFilenameFromByteArray puts "base64:" in front of every name it returns,
                // so the image branch runs whenever the resource loads. A missing resource throws
                // in LoadEmbeddedResourceImage and ends in the catch, adding nothing to the cell.
                if (tempFile.Contains("base64"))
                {
                    // FromBinary takes the name to identify the image and the lambda to supply its
                    // bytes. The lambda returns the same array that was loaded above.
                    Image image = aRootCell.AddImage(ImageSource.FromBinary(tempFile, () => imageArray));
                    image.Width = "6cm";
                }
                else
                {
                    // Place Message in a text paragraph...
                    aRootCell.AddParagraph("No Trimmer Map Available");
                }
            }
            catch (Exception)
            {
                // Squelch error in case image is not available !!
            }
        }

        //------------------------------------------------------------------------------------------
        private static void AddLogoImage(Cell aRootCell)
        {
            try
            {
                // Same steps as the trimmer map, with the logo resource. On success the logo is 6
                // cm wide, and on failure nothing is added.
                byte[] imageArray = LoadEmbeddedResourceImage("ezFIT.images.logos.Welnedor-Logo.png");
                string tempFile = MigraDocFilenameFromByteArray(imageArray);
                if (tempFile.Contains("base64"))
                {
                    Image image = aRootCell.AddImage(ImageSource.FromBinary(tempFile, () => imageArray));
                    image.Width = "6cm";
                }
                else
                {
                    // Place Message in a text paragraph...
                    aRootCell.AddParagraph("No Logo Available");
                }
            }
            catch (Exception)
            {
                // Squelch error in case image is not available !!
            }
        }

        //------------------------------------------------------------------------------------------
        private static Paragraph AddReportTimeStamp(Section section)
        {
            // Add time stamp
            Paragraph paragraph = section.AddParagraph(string.Format("{0}: ", JALTENIX.App.Localization.Resources.rsReportGenerated));
            // A date field is filled in by MigraDoc when the document is rendered, so the stamp
            // shows the render date, not the build date.
            paragraph.AddDateField();
            // Small right-aligned text, placed after the last section by CreateDocumentReport.
            paragraph.Format.Font.Size = 8;
            paragraph.Format.Alignment = ParagraphAlignment.Right;
            return paragraph;
        }

        //------------------------------------------------------------------------------------------
        public static Document CreateDocumentReport(string XmlData)
        {
            // GetDataFromXml fills the new TReportData from the XML string. Report building then
            // continues exactly as for data the caller supplies directly.
            TReportData data = new TReportData();
            data.GetDataFromXml(XmlData);
            return CreateDocumentReport(data);
        }

        //------------------------------------------------------------------------------------------
        public static Document CreateDocumentReport(TReportData dict)
        {
            // Create a new MigraDoc document.
            Font defaultPdfFont = new Font() { Name = "Arial" };
            // The title, subject and author set here become the PDF's document properties when it
            // is rendered.
            Document document = new Document();
            document.Info.Title = "Report";
            document.Info.Subject = "Fitting Information";
            document.Info.Author = "ezFIT";

            // With 0.5 cm left and right margins, the 21.59 cm Letter width leaves 20.59 cm. That
            // is why every table here is sized to 20.5 cm.
            document.DefaultPageSetup.TopMargin = (Unit)"1.0cm";
            document.DefaultPageSetup.BottomMargin = (Unit)"1.0cm";
            document.DefaultPageSetup.LeftMargin = (Unit)"0.5cm";
            document.DefaultPageSetup.RightMargin = (Unit)"0.5cm";
            // Height and width are also set explicitly as 11 × 8.5 inches, matching the Letter
            // format and portrait orientation.
            document.DefaultPageSetup.PageFormat = PageFormat.Letter;
            document.DefaultPageSetup.Orientation = MigraDocCore.DocumentObjectModel.Orientation.Portrait;
            document.DefaultPageSetup.PageHeight = "11in";
            document.DefaultPageSetup.PageWidth = "8.5in";

            // Create an empty MigraDoc section in the document
            Section targetSection = document.AddSection();
            // This first paragraph carries the report title. It stays empty when the header has no
            // Company entry.
            Paragraph targetParagraph = targetSection.AddParagraph();

            // The title block appears only when the Header dictionary has a Company entry.
            if (dict.Header.ContainsKey("Company"))
            {
                // A CMYK colour, in keeping with the CMYK output SaveDocument turns on.
                targetParagraph.Format.Font.Color = Color.FromCmyk(100, 30, 20, 50);
                targetParagraph.Format.Font.Size = 16;
                string company = (dict.Header["Company"] != "N/A") ? dict.Header["Company"] : "Welnedor";
                // The title is the localized report name in bold at 16 points.
                targetParagraph.AddFormattedText(JALTENIX.App.Localization.Resources.rsFittingReport, TextFormat.Bold);
                targetParagraph.Format.Font.Size = 16;
                // A new paragraph with a line break leaves a blank line under the title.
                targetParagraph = targetSection.AddParagraph();
                targetParagraph.AddLineBreak();
            }

            // Patient, insurance, audiogram, audiometry and notes come first, in that order. Each
            // is followed by an empty paragraph with a line break that acts as a spacer.
            AddPatientInformation(targetSection, ref dict, defaultPdfFont);
            targetSection.AddParagraph().AddLineBreak();

            AddInsuranceInformation(targetSection, ref dict, defaultPdfFont);
            targetSection.AddParagraph().AddLineBreak();

            AddAudiogramInformation(targetSection, ref dict, defaultPdfFont);
            targetSection.AddParagraph().AddLineBreak();

            AddAudiometryInformation(targetSection, ref dict, defaultPdfFont);
            targetSection.AddParagraph().AddLineBreak();

            AddPatientNotes(targetSection, ref dict, defaultPdfFont);
            targetSection.AddParagraph().AddLineBreak();
            //------------------------------------------------

            for (int side = 0; side < 2; side++)
            {
                // Sides are handled as 0 then 1. Every builder checks its own key for that side
                // and may add nothing, so a side without data produces only the spacer line.
                AddFittingInformation(targetSection, ref dict, (TSide)side, defaultPdfFont);
                AddInstrumentInformation(targetSection, ref dict, (TSide)side, defaultPdfFont);
                AddInstrumentEqualizers(targetSection, ref dict, (TSide)side, defaultPdfFont);
                AddInstrumentFrequencyCutOff(targetSection, ref dict, (TSide)side, defaultPdfFont);
                AddInstrumentCompression(targetSection, ref dict, (TSide)side, defaultPdfFont);
                AddInstrumentInputs(targetSection, ref dict, (TSide)side, defaultPdfFont);
                AddInstrumentAdaptive(targetSection, ref dict, (TSide)side, defaultPdfFont);
                AddInstrumentStartup(targetSection, ref dict, (TSide)side, defaultPdfFont);
                AddInstrumentCoupling(targetSection, ref dict, (TSide)side, defaultPdfFont);
                AddInstrumentIndicators(targetSection, ref dict, (TSide)side, defaultPdfFont);
                AddInstrumentManualControls(targetSection, ref dict, (TSide)side, defaultPdfFont);
                AddInstrumentSoftTouch(targetSection, ref dict, (TSide)side, defaultPdfFont);
                AddInstrumentWireless(targetSection, ref dict, (TSide)side, defaultPdfFont);

                // One spacer after each side's group of sections.
                targetSection.AddParagraph().AddLineBreak();
            }
            //------------------------------------------------
            targetParagraph = AddReportTimeStamp(targetSection);

            // Save Document in DDL format ...
            MigraDocCore.DocumentObjectModel.IO.DdlWriter writer = new MigraDocCore.DocumentObjectModel.IO.DdlWriter(Path.Combine(Path.GetTempPath(), "ANSITestRpt.mdddl"));
            // The document is written as MigraDoc DDL text to a fixed file in the temp folder,
            // replacing it each run. Dispose then closes the writer.
            writer.WriteDocument(document); writer.Dispose();

            // The returned document has not been rendered. SaveDocument or PrintDocument turns it
            // into a PDF.
            return document;
        }

        //------------------------------------------------------------------------------------------
        public static void GenBarcodeImage(string aSerialNumber, string aBarcodeImgFilename)
        {
        }

        //------------------------------------------------------------------------------------------
        private static void FillTableTHD(Table table, string[] THD_Values, string[] THD_Freqs, string[] THD_Sources)
        {
            // Gives the table the same border styling as SetupSectionTable, but uses three fixed 3
            // cm right-aligned columns.
            table.Borders.Color = MigraDocCore.DocumentObjectModel.Colors.Black;
            table.Borders.Width = 0.25;
            table.Borders.Left.Width = 0.5;
            table.Borders.Right.Width = 0.5;
            table.Rows.LeftIndent = 0;

            Column column = table.AddColumn(Unit.FromCentimeter(3));
            column.Format.Alignment = ParagraphAlignment.Right;
            column = table.AddColumn(Unit.FromCentimeter(3));
            column.Format.Alignment = ParagraphAlignment.Right;
            column = table.AddColumn(Unit.FromCentimeter(3));
            column.Format.Alignment = ParagraphAlignment.Right;

            // Add titel for table
            Row row = table.AddRow();
            // The heading row holds the fixed labels THD, Freq and Source, left-aligned over
            // right-aligned values.
            row.HeadingFormat = true;
            row.Format.Alignment = ParagraphAlignment.Center;
            row.Format.Font.Bold = true;
            row.Shading.Color = MigraDocCore.DocumentObjectModel.Colors.LightGray;
            row.Cells[0].AddParagraph("THD");
            row.Cells[0].Format.Alignment = ParagraphAlignment.Left;
            row.Cells[1].AddParagraph("Freq");
            row.Cells[1].Format.Alignment = ParagraphAlignment.Left;
            row.Cells[2].AddParagraph("Source");
            row.Cells[2].Format.Alignment = ParagraphAlignment.Left;

            // Add THD data in table rows
            for (int i = 0; i < 3; i++)
            {
                // Always three data rows, so each of the three arrays must have at least three
                // entries. Any extra entries are ignored.
                row = table.AddRow();
                row.HeadingFormat = false;
                row.Format.Alignment = ParagraphAlignment.Left;
                row.Format.Font.Bold = false;
                // A transparent background keeps data rows unshaded, unlike the grey heading.
                row.Shading.Color = MigraDocCore.DocumentObjectModel.Colors.Transparent;
                row.Cells[0].AddParagraph(string.Format("{0}", THD_Values[i]));
                row.Cells[0].Format.Alignment = ParagraphAlignment.Right;
                row.Cells[1].AddParagraph(string.Format("{0}", THD_Freqs[i]));
                row.Cells[1].Format.Alignment = ParagraphAlignment.Right;
                row.Cells[2].AddParagraph(string.Format("{0}", THD_Sources[i]));
                row.Cells[2].Format.Alignment = ParagraphAlignment.Right;
            }
        }
        
        //------------------------------------------------------------------------------------------
        private static void SaveToBmp(System.Windows.FrameworkElement visual, string fileName)
        {
            // Picks the BMP encoder. The rendering and file writing are shared with SaveToPng
            // through SaveUsingEncoder.
            var encoder = new System.Windows.Media.Imaging.BmpBitmapEncoder();
            SaveUsingEncoder(visual, fileName, encoder);
        }

        //------------------------------------------------------------------------------------------
        private static void SaveToPng(System.Windows.FrameworkElement visual, string fileName)
        {
            // Same as SaveToBmp, except the frame is encoded as PNG.
            var encoder = new System.Windows.Media.Imaging.PngBitmapEncoder();
            SaveUsingEncoder(visual, fileName, encoder);
        }

        //------------------------------------------------------------------------------------------
        private static void SaveUsingEncoder(System.Windows.FrameworkElement visual, string fileName,
            System.Windows.Media.Imaging.BitmapEncoder encoder)
        {
            // Renders at the element's current layout size, at 96 DPI. At that DPI one
            // device-independent unit is one pixel, so a 300 × 200 element gives a 300 × 200 pixel
            // image. The size is truncated to whole pixels.
            System.Windows.Media.Imaging.RenderTargetBitmap bitmap =
                new System.Windows.Media.Imaging.RenderTargetBitmap((int)visual.ActualWidth,
                (int)visual.ActualHeight, 96, 96, System.Windows.Media.PixelFormats.Pbgra32);
            // The element is drawn as it currently looks. Its layout must already have been
            // measured, or the size above will not reflect it.
            bitmap.Render(visual);
            System.Windows.Media.Imaging.BitmapFrame frame =
                System.Windows.Media.Imaging.BitmapFrame.Create(bitmap);
            // A single frame is added, since BMP and PNG files here hold one image.
            encoder.Frames.Add(frame);
            // File.Create replaces any existing file. The using block closes the stream even if
            // encoding throws.
            using (var stream = File.Create(fileName))
            {
                encoder.Save(stream);
            }
        }

        //------------------------------------------------------------------------------------------
        private static void SaveToPng(System.Windows.Media.Imaging.BitmapSource imgSource, string dstFilename)
        {
            // An empty destination name makes the call do nothing, without an error.
            if (dstFilename != String.Empty)
            {
                using (System.IO.FileStream stream1 = new System.IO.FileStream(dstFilename,
                    System.IO.FileMode.Create))
                {
                    System.Windows.Media.Imaging.PngBitmapEncoder encoder1 =
                        new System.Windows.Media.Imaging.PngBitmapEncoder();
                    // The bitmap source is encoded as it is, without the 96 DPI re-render that
                    // SaveUsingEncoder performs.
                    encoder1.Frames.Add(System.Windows.Media.Imaging.BitmapFrame.Create(imgSource));
                    encoder1.Save(stream1);
                    stream1.Close();
                }
            }
        }        

        //------------------------------------------------------------------------------------------
        public static System.Drawing.Bitmap BitmapSourceToBitmap2(System.Windows.Media.Imaging.BitmapSource srs)
        {
            // Whatever its own depth, the source is read as 32 bpp BGRA, the memory layout of
            // Format32bppArgb, so each row is a whole number of 4-byte units.
            srs = new FormatConvertedBitmap(srs, System.Windows.Media.PixelFormats.Bgra32, null, 0);
            // Width and height are in pixels of the converted source.
            int width = srs.PixelWidth;
            int height = srs.PixelHeight;
            // Bytes per pixel are rounded up from bits. After the conversion above that is
            // (32 + 7) / 8 = 4, so a 10-pixel-wide row takes 40 bytes.
            int stride = width * ((srs.Format.BitsPerPixel + 7) / 8);

            // The buffer pointer starts at zero, so the finally block can tell whether allocation
            // happened before a failure.
            IntPtr ptr = IntPtr.Zero;
            try
            {
                // The buffer holds the whole image. A 10 × 5 pixel image with a 40-byte stride
                // takes 200 bytes.
                ptr = Marshal.AllocHGlobal(height * stride);
                // Copies every pixel row into the unmanaged buffer, using the same stride the
                // Bitmap constructor below expects.
                srs.CopyPixels(new System.Windows.Int32Rect(0, 0, width, height), ptr, height * stride, stride);
                // This Bitmap only points at the unmanaged buffer and does not own it. Copying it
                // into a new Bitmap gives the caller its own pixel memory, which stays valid after
                // the buffer is freed below.
                using (var bmp = new System.Drawing.Bitmap(width, height, stride, PixelFormat.Format32bppArgb, ptr))
                {
                    return new System.Drawing.Bitmap(bmp);
                }
            }
            finally
            {
                // The buffer is freed whether the copy succeeds or throws, and only when it was
                // allocated.
                if (ptr != IntPtr.Zero)
                    Marshal.FreeHGlobal(ptr);
            }
        }

        //------------------------------------------------------------------------------------------
        /// <summary>
        /// Helper method that returns a base64 encoded image as a filename, if the image type isn't
        /// natively supported by MigraDoc.
        /// </summary>
        //------------------------------------------------------------------------------------------
        private static string MigraDocFilenameFromByteArray(byte[] image)
        {
            // Prefixes the Base64 text of the bytes with "base64:". For example, the bytes 1, 2, 3
            // give "base64:AQID". The image helpers above check for this marker.
            return "base64:" + Convert.ToBase64String(image);
        }

        //------------------------------------------------------------------------------------------
        private static byte[] LoadEmbeddedResourceImage(string name)
        {
            // Manifest resource names are the default namespace plus the folder path, joined with
            // dots, such as "ezFIT.images.logos.…". The name passed in must match one of them
            // exactly.
            Assembly asm = Assembly.GetExecutingAssembly();
            string[] strRes = asm.GetManifestResourceNames();
            FileStream[] fs = asm.GetFiles();

            // The using block disposes the resource stream after the bytes are read.
            using (Stream input = asm.GetManifestResourceStream(name))
            {
                // GetManifestResourceStream returns null for an unknown name. That becomes an
                // ArgumentException, which the image helpers catch.
                if (input == null)
                    throw new ArgumentException("No resource with name " + name);

                // The array is sized to the whole stream length and filled with a single Read call
                // starting at offset 0.
                int count = (int)input.Length;
                byte[] data = new byte[count];
                input.Read(data, 0, count);
                return data;
            }
        }    
    }
}
