using System;
using System.IO;
using ezFIT.Reports;
using JALTENIX.App.Types;
using MigraDocCore.DocumentObjectModel.IO;
using NUnit.Framework;

namespace Tests.Reports
{
    /// <summary>
    /// The fitting report that ucReports saves as a PDF: TPdfDoc.CreateDocumentReport over a
    /// TReportData, then TPdfDoc.SaveDocument (MigraDocCore and PdfSharpCore).
    /// </summary>
    [TestFixture]
    public class ReportTests
    {
        // A 1x1 PNG, standing in for the audiogram charts ucReports writes to the temp folder.
        private const string ChartPng = "iVBORw0KGgoAAAANSUhEUgAAAAEAAAABCAYAAAAfFcSJAAAADUlEQVR42mP8/5+hHgAHggJ/PchI7wAAAABJRU5ErkJggg==";

        /// <summary>
        /// A patient with a right and a left audiogram, as GenerateReportFittingDataDictionary
        /// fills it before any instrument is connected.
        /// </summary>
        private static TReportData PatientWithTwoAudiograms()
        {
            TReportData data = new TReportData();
            data.Header.Add("Company", "Welnedor");
            foreach (string key in new[] { "ID", "SSN", "Occupation", "Address", "Email", "PhoneWork", "PhoneHome", "PhoneMobile", "Fax" })
                data.PatientInfo.Add(key, "N/A");
            data.PatientInfo.Add("Name", "Jane Doe");
            data.PatientInfo.Add("BirthDate", "1950-04-01");
            data.PatientInfo.Add("Gender", "Female");
            data.PatientInfo.Add("Notes", "Second visit");
            foreach (string key in new[] { "Physician", "Referral", "Other", "Insurance1.Company", "Insurance1.Number", "Insurance2.Company", "Insurance2.Number" })
                data.Insurance.Add(key, "N/A");
            for (int side = 0; side < 2; side++)
            {
                string chart = string.Format("ReportTests-Chart_{0}.png", (TSide)side);
                File.WriteAllBytes(Path.Combine(Path.GetTempPath(), chart), Convert.FromBase64String(ChartPng));
                data.AudiologicalInfo.Add(string.Format("Chart_{0}", (TSide)side), chart);
                for (int freq = 0; freq < Enum.GetNames(typeof(TFreq10)).Length; freq++)
                    data.AudiologicalInfo.Add(string.Format("{0}.{1}", (TFreq10)freq, (TSide)side), (side == 0) ? (20 + 5 * freq).ToString() : "-11");
            }
            return data;
        }

        [Test]
        public void PdfReportOfAPatientWithTwoAudiogramsIsWritten()
        {
            string pdfFile = Path.Combine(Path.GetTempPath(), "ReportTests-FittingReport.pdf");
            File.Delete(pdfFile);

            var document = TPdfDoc.CreateDocumentReport(PatientWithTwoAudiograms());
            TPdfDoc.SaveDocument(document, pdfFile, false);

            string ddl = DdlWriter.WriteToString(document);
            Assert.That(ddl, Does.Contain("Jane Doe"));
            Assert.That(ddl, Does.Contain("20dB").And.Contain("65dB"));     // left thresholds, 250 Hz and 8 kHz
            using (var pdf = PdfSharpCore.Pdf.IO.PdfReader.Open(pdfFile, PdfSharpCore.Pdf.IO.PdfDocumentOpenMode.ReadOnly))
                Assert.That(pdf.PageCount, Is.EqualTo(1));
            // Both audiogram charts are drawn into the PDF as images.
            string pdfText = File.ReadAllText(pdfFile);
            Assert.That(pdfText.Split(new[] { "/Subtype /Image" }, StringSplitOptions.None).Length - 1, Is.GreaterThanOrEqualTo(2));
        }

        [Test]
        public void PdfReportIsBuiltFromTheReportXml()
        {
            TReportData data = PatientWithTwoAudiograms();
            var document = TPdfDoc.CreateDocumentReport(data.GetXmlFromData());

            string ddl = DdlWriter.WriteToString(document);
            Assert.That(ddl, Does.Contain("Jane Doe").And.Contain("Second visit").And.Contain("45dB"));

            // Without a Name entry the patient section is left empty and the rest is still built.
            data.PatientInfo.Remove("Name");
            Assert.That(DdlWriter.WriteToString(TPdfDoc.CreateDocumentReport(data)), Does.Contain("Second visit"));
        }
    }
}
