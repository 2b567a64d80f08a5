/*
 * Seeds two patients into the old database and runs the upgrade with the database directory
 * setting pointed at the test data. It then checks that the complete patient arrives in the new
 * database with city, gender, birth date and both 1000 Hz thresholds.
 */
using System;
using DBInstaller;
using FirebirdSql.Data.FirebirdClient;
using JALTENIX.App.Database;
using JALTENIX.App.Types;
using JALTENIX.Patient.AudiologicalInfo;
using JALTENIX.Patient.PatientInfo;
using NUnit.Framework;

namespace Tests.Patients
{
    /// <summary>
    /// DBInstaller's (026) upgrade from the ezFIT4 test database into the ezFIT5 one (tests/app.config).
    /// </summary>
    [TestFixture]
    public class DatabaseUpgradeTests
    {
        private static void Seed(int aRecID, string aLastName, string aFirstName, object aBirthDate, object aLeft1000)
        {
            // UPDATE OR INSERT ... MATCHING (PatientRecID) updates a row with the same record ID
            // instead of inserting another, so a rerun against the same database still finds just
            // these two rows.
            FbCommand lCommand = new FbCommand("UPDATE OR INSERT INTO Patient (PatientRecID, PatientID, LastName, FirstName, City, Gender, BirthDate, AudiogramLeft1000, AudiogramRight1000) " +
                                               "VALUES (@RecID, @ID, @Last, @First, 'Wels', 'F', @Birth, @Left, 55) MATCHING (PatientRecID)");
            lCommand.Parameters.Add("@RecID", aRecID);
            // PatientID is derived from the record ID, for example 9102 gives "U9102"; City,
            // Gender 'F' and a right threshold of 55 are the same for every seeded row.
            lCommand.Parameters.Add("@ID", "U" + aRecID);
            lCommand.Parameters.Add("@Last", aLastName);
            lCommand.Parameters.Add("@First", aFirstName);
            lCommand.Parameters.Add("@Birth", aBirthDate);
            lCommand.Parameters.Add("@Left", aLeft1000);
            new TEzDatabase4().RunNonQuery(lCommand);
        }

        [Test]
        public void PerformUpgrade_CopiesPatientsWithAudiograms()
        {
            // The broken row (no first name, birth date or threshold) comes first; the good one is
            // still copied after it.
            Seed(9101, "Broken", null, null, null);
            Seed(9102, "Upgraded", "Gail", new DateTime(1948, 7, 1), 40);

            // DBInstaller finds the ezFIT4 database as <DatabaseDir>\ezFIT4db.gdb.
            string lDatabaseDir = JALTENIX.App.Tools.TAppSettings.GetValueFromReadWriteConfigFile("DatabaseDir", "ezFIT");
            // The setting is changed for the upgrade only and restored in finally, even if
            // PerformUpgrade throws.
            JALTENIX.App.Tools.TAppSettings.SetValue("DatabaseDir", "/var/lib/firebird/3.0/data", "ezFIT");
            try
            {
                Assert.IsTrue(new TEzDatabaseUpgrade().PerformUpgrade());
            }
            finally
            {
                JALTENIX.App.Tools.TAppSettings.SetValue("DatabaseDir", lDatabaseDir, "ezFIT");
            }

            TPatient lPatient = new TPatient();
            // The upgraded patient is looked up by last and first name, and its record ID then
            // loads both the patient and the current audiometry.
            lPatient.LoadFromDatabase_EzDB5(new TEzDatabase5().GetPatientRecID("Upgraded", "Gail"));
            Assert.AreEqual("Wels", lPatient.ContactInfo.Address.City);
            Assert.AreEqual(TGender.Female, lPatient.Gender);
            Assert.AreEqual(new DateTime(1948, 7, 1), lPatient.BirthDate);

            TAudiometry lAudiometry = new TAudiometry();
            lAudiometry.LoadFromDatabaseCurAudiometry(lPatient.RecID);
            Assert.AreEqual(40, lAudiometry.Audiogram[(int)TSide.Left].StimulusUninterpolated[(int)TFreq10.Freq1000]);
            // The right threshold of 55 comes from the constant in Seed, the left 40 from its
            // argument.
            Assert.AreEqual(55, lAudiometry.Audiogram[(int)TSide.Right].StimulusUninterpolated[(int)TFreq10.Freq1000]);
        }
    }
}
