/*
 * Tests patient records and the patient list against the test database. The record tests cover
 * save, edit, load, delete and the mapping to and from a dataset row, and age is checked as well.
 * The list tests cover search, filters, sorting, CSV export and import, and the HTML report.
 * NewPatient gives every patient the same city, gender and birth date, so the asserts know what to
 * expect. The search test also writes a fitting session and an instrument row straight to the
 * database, with random digits, so rows from earlier runs are unlikely to match its phone and
 * serial filters.
 */
using System;
using System.IO;
using System.Linq;
using FirebirdSql.Data.FirebirdClient;
using JALTENIX.App.Database;
using JALTENIX.App.Types;
using JALTENIX.Patient.PatientInfo;
using NUnit.Framework;

namespace Tests.Patients
{
    /// <summary>
    /// 032's patient and patient list against the ezFIT5 test database (tests/app.config).
    /// </summary>
    [TestFixture]
    public class PatientInfoTests
    {
        private static TPatient NewPatient(string aLast, string aFirst, string aPhone = "")
        {
            TPatient lPatient = new TPatient();
            // PatientID is "P-" plus the first name, for example "P-Mary", which the patient ID
            // filter and the CSV test look for.
            lPatient.PatientID = "P-" + aFirst;
            lPatient.LastName = aLast;
            lPatient.FirstName = aFirst;
            lPatient.Gender = TGender.Female;
            lPatient.BirthDate = new DateTime(1950, 3, 14);
            lPatient.ContactInfo.Address.City = "Graz";
            lPatient.ContactInfo.PhoneHome = aPhone;
            lPatient.ContactInfo.Email = aFirst.ToLower() + "@example.org";
            return lPatient;
        }

        [Test]
        public void SaveEditLoadAndDelete()
        {
            TPatient lPatient = NewPatient("Saved", "Ann");
            // SaveToDatabase returns the record ID: a new one above zero on the first save, the
            // same one when the same patient is saved again.
            int lRecID = lPatient.SaveToDatabase();
            Assert.Greater(lRecID, 0);

            TPatient lLoaded = new TPatient();
            lLoaded.LoadFromDatabase_EzDB5(lRecID);
            Assert.AreEqual("Ann", lLoaded.FirstName);
            Assert.AreEqual("Graz", lLoaded.ContactInfo.Address.City);
            Assert.AreEqual(new DateTime(1950, 3, 14), lLoaded.BirthDate);
            Assert.AreEqual(TGender.Female, lLoaded.Gender);
            Assert.AreEqual(lRecID, lLoaded.GetRecIDFromDatabase());

            lLoaded.ContactInfo.Address.City = "Linz";
            Assert.AreEqual(lRecID, lLoaded.SaveToDatabase());
            // The edit is read back into the first object, which still held the old city.
            lPatient.LoadFromDatabase_EzDB5(lRecID);
            Assert.AreEqual("Linz", lPatient.ContactInfo.Address.City);

            lPatient.DeleteFromDatabase();
            Assert.AreEqual(0, new TEzDatabase5().GetPatientRec(lRecID).Rows.Count);
        }

        [Test]
        public void RecordRoundTrip_KeepsCityAndBirthDate()
        {
            datasetEzFIT5DB.PATIENTRow lRow = (datasetEzFIT5DB.PATIENTRow)new datasetEzFIT5DB().Tables["PATIENT"].NewRow();
            TPatient lPatient = NewPatient("Row", "Bea");
            lPatient.RecID = 5;
            // LoadToRecord and LoadFromRecord run on an unsaved dataset row, so this checks the
            // field mapping without touching the database.
            lPatient.LoadToRecord(lRow);

            TPatient lLoaded = new TPatient();
            lLoaded.LoadFromRecord(lRow);
            Assert.AreEqual("Graz", lLoaded.ContactInfo.Address.City);
            Assert.AreEqual(new DateTime(1950, 3, 14), lLoaded.BirthDate);
        }

        [Test]
        public void AgeCountsWholeYearsUpToTheLastBirthday()
        {
            TPatient lPatient = new TPatient();
            // Ten days before the 40th birthday the age is still 39.
            lPatient.BirthDate = DateTime.Today.AddYears(-40).AddDays(10);
            Assert.AreEqual("39", lPatient.Age);
        }

        [Test]
        public void SearchAndFilters()
        {
            TPatientList lList = new TPatientList();
            lList.Add(NewPatient("Smith", "John"));
            lList.Add(NewPatient("Jones", "Mary"));
            Assert.AreEqual(1, lList.Search("mar"));
            Assert.AreEqual(1, lList.Search("jones", "x", "x"));

            // A saved patient with a phone number and a fitted instrument, for the database filters;
            // the numbers differ from run to run.
            string lTag = new Random().Next(100000, 999999).ToString();
            // With tag 123456 the stored phone is "(316) 1234560" and the serial is "12345612".
            TPatient lFitted = NewPatient("Fitted", "Carl", "(316) " + lTag + "0");
            int lRecID = lFitted.SaveToDatabase();
            TEzDatabase5 lDb = new TEzDatabase5();
            FbCommand lSession = new FbCommand("INSERT INTO FittingSession (FitSessionRecID, PatientRecID) VALUES (NULL, @RecID) RETURNING FitSessionRecID");
            lSession.Parameters.Add("@RecID", lRecID);
            // RETURNING gives back the session ID generated for the NULL key, and the instrument
            // row then refers to it.
            int lSessionID = (int)lDb.RunScalarQuery(lSession);
            FbCommand lParams = new FbCommand("INSERT INTO InstrumentParams (RecID, FitSessionRecID, SerialNum) VALUES (NULL, @Session, @Serial)");
            lParams.Parameters.Add("@Session", lSessionID);
            lParams.Parameters.Add("@Serial", lTag + "12");
            lDb.RunNonQuery(lParams);

            Func<TPatientSearchCriteria, string, string[]> lFilter = (aCriteria, aText) =>
            {
                lList.FilterCriteria = aCriteria;
                lList.FilterBy = aText;
                return lList.FilteredCollection.Select(p => p.FirstName).ToArray();
            };
            CollectionAssert.AreEquivalent(new[] { "John" }, lFilter(TPatientSearchCriteria.All, "smi"));
            CollectionAssert.AreEquivalent(new[] { "Mary" }, lFilter(TPatientSearchCriteria.LastName, "jo"));
            CollectionAssert.AreEquivalent(new[] { "John" }, lFilter(TPatientSearchCriteria.FirstName, "jo"));
            // The patient ID filter finds "-mar" inside "P-Mary", and matching ignores case, as
            // "jo" finding John and Jones shows.
            CollectionAssert.AreEquivalent(new[] { "Mary" }, lFilter(TPatientSearchCriteria.PatientID, "-mar"));
            CollectionAssert.AreEquivalent(new[] { "Mary" }, lFilter(TPatientSearchCriteria.FirstAndLastName, "M/J"));
            // In "first/last" the part before the slash is matched against the first name and the
            // part after it against the last name; an empty first part, as in "/J", matches any
            // first name.
            CollectionAssert.AreEquivalent(new[] { "Mary" }, lFilter(TPatientSearchCriteria.FirstAndLastName, "/J"));
            // Carl was never added to lList, yet the serial and phone filters return him, so these
            // criteria read the saved records; with tag 123456, "123-456 1" matches serial
            // "12345612" and "(316)-123-456" matches "(316) 1234560".
            CollectionAssert.AreEquivalent(new[] { "Carl" }, lFilter(TPatientSearchCriteria.SerialNumber, lTag.Insert(3, "-") + " 1"));
            CollectionAssert.AreEquivalent(new[] { "Carl" }, lFilter(TPatientSearchCriteria.Phone, "(316)-" + lTag.Insert(3, "-")));
            // An empty text with All returns just the two listed patients, not the saved one.
            CollectionAssert.AreEquivalent(new[] { "John", "Mary" }, lFilter(TPatientSearchCriteria.All, ""));
        }

        [Test]
        public void SortOfManySameNamePatients()
        {
            // 80 patients over 7 surnames, 40 of them Smith, some with the same full name, in the
            // order they were entered.
            string[] lLastNames = { "Smith", "Adams", "Young", "Brown", "Miller", "Clark", "Evans" };
            TPatientList lList = new TPatientList();
            for (int i = 0; i < 80; i++)
                lList.Add(NewPatient(i < 40 ? "Smith" : lLastNames[i % 7], "First" + ((i * 37) % 23)));
            // The expected order is FullNameReversed sorted with the current culture's comparer.
            string[] lExpected = lList.Select(p => p.FullNameReversed).OrderBy(n => n, StringComparer.CurrentCulture).ToArray();

            // The patient list's search (ucPatientList.UpdateFilteredList), then the re-sort after
            // a saved edit (ucPatientInfo.SavePatient).
            lList.FilterCriteria = TPatientSearchCriteria.All;
            lList.FilterBy = "";
            CollectionAssert.AreEqual(lExpected, lList.FilteredCollection.Select(p => p.FullNameReversed));
            lList.FilterBy = "smi";
            // Filtering on "smi" keeps the same relative order and leaves only the names that
            // start with "Smith,".
            CollectionAssert.AreEqual(lExpected.Where(n => n.StartsWith("Smith,")), lList.FilteredCollection.Select(p => p.FullNameReversed));
            // Sort reorders the list itself, so enumerating it afterwards yields the full expected
            // order.
            lList.Sort();
            CollectionAssert.AreEqual(lExpected, lList.Select(p => p.FullNameReversed));
        }

        [Test]
        public void CsvExportThenImport()
        {
            string lFile = Path.Combine(Path.GetTempPath(), "patients-" + Guid.NewGuid().ToString("N") + ".csv");
            TPatientList lList = new TPatientList();
            lList.Add(NewPatient("Smith", "John", "555-1234"));
            lList.Add(NewPatient("Jones", "Mary"));
            try
            {
                lList.ExportToCSVFile(lFile, TDataExportTargetPlatform.EzFITCSV);

                TPatientList lImported = new TPatientList();
                lImported.LoadFromCSVFile(lFile);
                Assert.AreEqual(2, lImported.Count);
                Assert.AreEqual("P-John", lImported[0].PatientID);
                // Names come back upper-case after import while the patient ID is unchanged, and
                // the two rows keep their export order.
                Assert.AreEqual("JOHN", lImported[0].FirstName);
                Assert.AreEqual("JONES", lImported[1].LastName);
            }
            finally
            {
                File.Delete(lFile);
            }
        }

        [Test]
        public void GenerateReport_WritesHtml()
        {
            string lFile = Path.Combine(Path.GetTempPath(), "report-" + Guid.NewGuid().ToString("N") + ".htm");
            TPatientList lList = new TPatientList();
            lList.Add(NewPatient("Smith", "John"));
            // This Add overload takes the last and first name as strings instead of a TPatient.
            lList.Add("Jones", "Mary");
            lList.Add(NewPatient("<b>Neil</b>", "Sam"));
            try
            {
                lList.GenerateReport(lFile);
                string lHtml = File.ReadAllText(lFile);
                StringAssert.Contains("<title>Patient List</title>", lHtml);
                StringAssert.Contains("<td>Smith</td>", lHtml);
                StringAssert.Contains("<td>Mary</td>", lHtml);
                // The HTML tags in the last name must appear as escaped entities in the table
                // cell.
                StringAssert.Contains("<td>&lt;b&gt;Neil&lt;/b&gt;</td>", lHtml);
            }
            finally
            {
                File.Delete(lFile);
            }
        }
    }
}
