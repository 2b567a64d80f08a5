/*
 * Round-trips audiometry data through the database. A helper saves a medical history and an
 * audiometry for a patient record id. Each test then loads that patient's current audiometry into
 * a fresh TAudiometry and checks the values. The two tests use different patient ids, 7001 and
 * 7002, so neither reads the other's rows. The last check of the first test queries MedicalHistory
 * directly to confirm that the history points at the saved audiometry.
 */
using FirebirdSql.Data.FirebirdClient;
using NUnit.Framework;

using JALTENIX.App.Database;
using JALTENIX.App.Types;
using JALTENIX.Patient.AudiologicalInfo;

namespace Tests.Audiology
{
    /// <summary>
    /// 024's audiometry against the ezFIT5 test database that .ci/run creates (tests/app.config).
    /// </summary>
    [TestFixture]
    public class AudiometryTests
    {
        /// <summary>
        /// Saves, in the upgrade's order, a medical history and an audiometry for the patient.
        /// </summary>
        private static TAudiometry SaveAudiometry(int aPatientRecID)
        {
            TMedicalHistory lHistory = new TMedicalHistory { PatientRecID = aPatientRecID };
            TAudiometry lAudiometry = new TAudiometry();
            // The history is saved first because the record id it returns is what ties the
            // audiometry to it.
            lAudiometry.MedicalHistoryRecID = lHistory.SaveToDatabase();
            lAudiometry.Audiogram[(int)TSide.Left].StimulusUninterpolated = new int[] { 10, 15, 20, 25, 30, 35, 40, 45, 50, 55 };
            lAudiometry.AirConductionAudiogram[(int)TSide.Right][(int)TFreq10.Freq4000] = 60;
            lAudiometry.BoneConductionAudiogram[(int)TSide.Right].MaskingUninterpolated[(int)TFreq10.Freq1000] = 40;
            lAudiometry.SpeechTestSRT.Left = 35;
            lAudiometry.WordRecognitionTestWithNoise.RecognitionPercentageRight = 88;
            lAudiometry.Notes = "Quiet room";
            lAudiometry.SaveToDatabase();
            // Only after its own save does the audiometry have a RecID, so the history is saved a
            // second time to point its current audiometry at it.
            lHistory.CurrentAudiometry.RecID = lAudiometry.RecID;
            lHistory.SaveToDatabase();
            return lAudiometry;
        }

        [Test]
        public void SaveToDatabase_LeftAndRightAudiograms_LoadBackAsCurrentAudiometry()
        {
            TAudiometry lSaved = SaveAudiometry(7001);

            TAudiometry lLoaded = new TAudiometry();
            lLoaded.LoadFromDatabaseCurAudiometry(7001);

            Assert.AreEqual(lSaved.RecID, lLoaded.RecID);
            CollectionAssert.AreEqual(new int[] { 10, 15, 20, 25, 30, 35, 40, 45, 50, 55 }, lLoaded.Audiogram[(int)TSide.Left].StimulusUninterpolated);
            // The value was set through AirConductionAudiogram but is expected back through
            // Audiogram, so the test treats both as the same right-side data.
            Assert.AreEqual(60, lLoaded.Audiogram[(int)TSide.Right][(int)TFreq10.Freq4000]);
            // Points that were never set are expected to load as -11, not 0.
            Assert.AreEqual(-11, lLoaded.Audiogram[(int)TSide.Right][(int)TFreq10.Freq0250]);
            Assert.AreEqual(40, lLoaded.BoneConductionAudiogram[(int)TSide.Right].MaskingUninterpolated[(int)TFreq10.Freq1000]);
            Assert.AreEqual(35, lLoaded.SpeechTestSRT.Left);
            Assert.AreEqual(-11, lLoaded.SpeechTestSRT.Right);
            Assert.AreEqual(88, lLoaded.WordRecognitionTestWithNoise.RecognitionPercentageRight);
            Assert.AreEqual("Quiet room", lLoaded.Notes);

            FbCommand lQuery = new FbCommand("SELECT AudiometryRecID FROM MedicalHistory WHERE MedicalHistRecID = @RecID");
            lQuery.Parameters.Add("@RecID", lLoaded.MedicalHistoryRecID);
            // Reads the link written by the helper's second history save straight from the table,
            // without going through TAudiometry.
            Assert.AreEqual(lSaved.RecID, new TEzDatabase5().RunScalarQuery(lQuery));
        }

        [Test]
        public void DeleteAudiogramAllFromDatabase_Left_KeepsRight()
        {
            SaveAudiometry(7002).DeleteAudiogramAllFromDatabase(TSide.Left);

            TAudiometry lLoaded = new TAudiometry();
            lLoaded.LoadFromDatabaseCurAudiometry(7002);

            // Only the left audiogram is deleted, so the right-side value of 60 must survive the
            // reload.
            Assert.IsTrue(lLoaded.Audiogram[(int)TSide.Left].IsEmpty());
            Assert.AreEqual(60, lLoaded.Audiogram[(int)TSide.Right][(int)TFreq10.Freq4000]);
        }
    }
}
