/*
 * Tests the app's Firebird access classes against a live server: connecting with good and wrong
 * settings, parameterised statements through TEzDatabase5, each generated table adapter driven by
 * reflection, TEzDatabase4 reads over seeded rows, record key generators and ZapDatabase. Seed
 * runs one parameterised statement and requires exactly one affected row, and SampleValue supplies
 * the Insert arguments of the adapter test. Seeded rows use fixed keys with UPDATE OR INSERT ...
 * MATCHING, so a rerun overwrites them rather than adding duplicates.
 */
using System;
using System.Data;
using System.Linq;
using System.Reflection;

using FirebirdSql.Data.FirebirdClient;
using NUnit.Framework;

using JALTENIX.App.Database;
using JALTENIX.App.Database.datasetEzFIT5DBTableAdapters;

namespace Tests.Database
{
    /// <summary>
    /// 002 against the Firebird server and the test databases that .ci/run creates (tests/app.config).
    /// </summary>
    [TestFixture]
    public class DatabaseTests
    {
        [Test]
        public void TestConnection_GoodSettings_Connects()
        {
            // TestConnection is static and uses the default connection string; the version string
            // must name Firebird.
            Assert.IsTrue(TFbDatabase.TestConnection());
            StringAssert.Contains("Firebird", new TFbDatabase().GetDbServerVersion());
        }

        [Test]
        public void OpenConnection_WrongSettings_StaysUnconnected()
        {
            // The connection string name is looked up in the test configuration and points at a
            // server that cannot be reached.
            TFbDatabase lDb = new TFbDatabase { ConnectionStringName = "ezFIT5DB_wrongsettings" };
            try
            {
                Assert.IsFalse(lDb.OpenConnection());
            }
            catch (TypeInitializationException)
            {
                // The error message box cannot be shown without a display.
            }
            // Whether OpenConnection returned false or threw, the instance must not count as
            // connected.
            Assert.IsFalse(lDb.IsConnected);
        }

        [Test]
        public void ParameterisedStatements_InsertUpdateAndQuery()
        {
            TEzDatabase5 lDb = new TEzDatabase5();
            // The key is passed as NULL and read back through RETURNING, so the database assigns
            // it.
            FbCommand lInsert = new FbCommand("INSERT INTO Patient (PatientRecID, LastName, FirstName) VALUES (NULL, @LastName, 'Ann') RETURNING PatientRecID");
            lInsert.Parameters.Add("@LastName", "Param");
            int lRecID = (int)lDb.RunScalarQuery(lInsert);

            FbCommand lUpdate = new FbCommand("UPDATE Patient SET City = @City WHERE PatientRecID = @RecID");
            lUpdate.Parameters.Add("@City", "Graz");
            lUpdate.Parameters.Add("@RecID", lRecID);
            // RunNonQuery returns the affected row count, and exactly one patient matches the new
            // key.
            Assert.AreEqual(1, lDb.RunNonQuery(lUpdate));

            FbCommand lQuery = new FbCommand("SELECT City FROM Patient WHERE PatientRecID = @RecID");
            lQuery.Parameters.Add("@RecID", lRecID);
            DataTable lTable = lDb.QueryDataTable(lQuery);
            Assert.AreEqual("Graz", lTable.Rows[0]["City"]);
            // GetPatientRecID finds the same record by last and first name.
            Assert.AreEqual(lRecID, lDb.GetPatientRecID("Param", "Ann"));
        }

        [TestCase("PATIENT", "PATIENTRECID", "LASTNAME", 900001)]
        [TestCase("AUDIOMETRY", "AUDIOMETRYRECID", "DESCRIPTION", 900002)]
        [TestCase("AUDIOGRAM", "AUDIOGRAMRECID", "CONTENTTYPE", 900003)]
        [TestCase("INSTRUMENTPARAMS", "RECID", "PRODUCTNAME", 900004)]
        public void TableAdapter_InsertFillUpdateDelete(string aTable, string aKeyColumn, string anEditColumn, int aKey)
        {
            // The adapter type is found by name in the adapter namespace, e.g. "PATIENT" gives
            // PATIENTTableAdapter.
            object lAdapter = Activator.CreateInstance(typeof(PATIENTTableAdapter).Assembly.GetType(typeof(PATIENTTableAdapter).Namespace + "." + aTable + "TableAdapter"));
            DataTable lTable = new datasetEzFIT5DB().Tables[aTable];
            lTable.DataSet.EnforceConstraints = false;   // other tests leave rows with NULLs the typed table refuses
            Type lType = lAdapter.GetType();
            MethodInfo lFill = lType.GetMethod("Fill");

            MethodInfo lInsert = lType.GetMethod("Insert");
            // Each Insert parameter is matched by name: the key column gets the case's fixed key
            // (900001 for PATIENT), and every other parameter gets a value for its type.
            object[] lValues = lInsert.GetParameters().Select(p => p.Name == aKeyColumn ? aKey : SampleValue(p.ParameterType)).ToArray();
            Assert.AreEqual(1, lInsert.Invoke(lAdapter, lValues));

            lFill.Invoke(lAdapter, new object[] { lTable });
            // Rows.Find works only because the typed table defines a primary key.
            DataRow lRow = lTable.Rows.Find(aKey);
            lRow[anEditColumn] = "Edited";
            // The Update(DataRow) overload is picked by its parameter types because the adapter
            // has several methods named Update.
            Assert.AreEqual(1, lType.GetMethod("Update", new[] { typeof(DataRow) }).Invoke(lAdapter, new object[] { lRow }));

            // Filling again shows what the database now holds rather than the edited copy in
            // memory.
            lFill.Invoke(lAdapter, new object[] { lTable });
            lRow = lTable.Rows.Find(aKey);
            Assert.AreEqual("Edited", lRow[anEditColumn]);

            MethodInfo lDelete = lType.GetMethod("Delete");
            // Delete parameters are named "Original_" plus a column name; stripping the prefix
            // gives the column, e.g. Original_PATIENTRECID reads PATIENTRECID.
            object[] lOriginals = lDelete.GetParameters().Select(p => lRow[p.Name.Substring("Original_".Length)]).ToArray();
            Assert.AreEqual(1, lDelete.Invoke(lAdapter, lOriginals));
        }

        [Test]
        public void AudiometryAdapter_RowWithNulls_UpdatesAndDeletes()
        {
            // As TAudiometry.SaveToDatabase leaves them, the description, date and other optional columns are NULL.
            Seed(new TEzDatabase5(), "UPDATE OR INSERT INTO Audiometry (AudiometryRecID) VALUES (@Id) MATCHING (AudiometryRecID)", "@Id", 900005);
            AUDIOMETRYTableAdapter lAdapter = new AUDIOMETRYTableAdapter();
            datasetEzFIT5DB lSet = new datasetEzFIT5DB { EnforceConstraints = false };
            lAdapter.Fill(lSet.AUDIOMETRY);
            // Constraints are off on the dataset so the row with NULLs can be loaded.
            DataRow lRow = lSet.Tables["AUDIOMETRY"].Rows.Find(900005);

            lRow["DESCRIPTION"] = "Edited";
            Assert.AreEqual(1, lAdapter.Update(lRow));
            lRow.Delete();
            // Delete only marks the row; Update sends the DELETE and must affect one row.
            Assert.AreEqual(1, lAdapter.Update(lRow));
        }

        [Test]
        public void EzDatabase4_ReadsSeededDatabase()
        {
            TEzDatabase4 lDb = new TEzDatabase4();
            // The seeds form one chain: patient 7, medical history 12 for it, audiometry 8 and
            // hearing treatment 9 under that history, fitting session 10 for the patient, and
            // instrument parameters 11 for product E8 on ear side 1 in that session.
            Seed(lDb, "UPDATE OR INSERT INTO Patient (PatientRecID, PatientID, LastName, FirstName, City, Gender, BirthDate) VALUES (7, @Id, @Last, @First, 'Linz', 'F', '1950-05-06') MATCHING (PatientRecID)", "@Id", "P7", "@Last", "Old", "@First", "Eve");
            Seed(lDb, "UPDATE OR INSERT INTO MedicalHistory (MedicalHistRecID, PatientRecID) VALUES (@Id, 7) MATCHING (MedicalHistRecID)", "@Id", 12);
            Seed(lDb, "UPDATE OR INSERT INTO Audiometry (AudiometryRecID, MedicalHistRecID) VALUES (@Id, 12) MATCHING (AudiometryRecID)", "@Id", 8);
            Seed(lDb, "UPDATE OR INSERT INTO HearingTreatment (HearingTreatmentRecID, MedicalHistRecID) VALUES (@Id, 12) MATCHING (HearingTreatmentRecID)", "@Id", 9);
            Seed(lDb, "UPDATE OR INSERT INTO FittingSession (FitSessionRecID, PatientRecID) VALUES (@Id, 7) MATCHING (FitSessionRecID)", "@Id", 10);
            Seed(lDb, "UPDATE OR INSERT INTO InstrumentParams (InstParamsRecID, FitSessionRecID, ProductCode, EarSide) VALUES (11, 10, @Code, 1) MATCHING (InstParamsRecID)", "@Code", "E8");

            Assert.AreEqual("Old", lDb.GetPatientRec(7).Rows[0]["LastName"]);
            Assert.AreEqual(7, lDb.GetPatientRec("Old", "Eve").Rows[0]["PatientRecID"]);
            Assert.AreEqual(1, lDb.GetMedicalHistRec(12).Rows.Count);
            Assert.AreEqual(1, lDb.GetAudiometryRec(8).Rows.Count);
            Assert.AreEqual(8, lDb.GetAudiometryRecFromPatientRecID(7).Rows[0]["AudiometryRecID"]);
            Assert.AreEqual(1, lDb.GetHearingTreatmentHistRec(9).Rows.Count);
            Assert.AreEqual(7, lDb.GetFittingSessionRec(10).Rows[0]["PatientRecID"]);
            Assert.AreEqual(1, lDb.GetInstrumentParamsRec(10, "E8", 1).Rows.Count);
            // A Patient table read through TEzDatabase4 is accepted, while the one from
            // TEzDatabase5 is rejected.
            Assert.IsTrue(lDb.IsValidEzFIT4PatientTable(lDb.GetTable("Patient", "LastName", true)));
            Assert.IsFalse(lDb.IsValidEzFIT4PatientTable(new TEzDatabase5().GetTable("Patient")));
            Assert.DoesNotThrow(lDb.GetPatientData);
        }

        [Test]
        public void GetNextPatientRecID_HandsOutNewKeys()
        {
            int lFirst = TDatabaseModule.GetNextPatientRecID();
            // Both calls draw from the same key source, so the second key is one above the first
            // unless another caller takes a key in between.
            Assert.AreEqual(lFirst + 1, new TEzDatabase5().GetNextPatientRecID());
            Assert.Greater(TDatabaseModule.GetNextFittingSessionRecID(), 0);
            Assert.Greater(TDatabaseModule.GetNextInstrumentParamsRecID(), 0);
        }

        [Test]
        public void ZapDatabase_DeletesAllRecords()
        {
            TEzDatabase5 lDb = new TEzDatabase5();
            FbCommand lInsert = new FbCommand("INSERT INTO Patient (PatientRecID, LastName) VALUES (NULL, @LastName)");
            lInsert.Parameters.Add("@LastName", "Zap");
            lDb.RunNonQuery(lInsert);

            // At least the row inserted above must be counted as deleted.
            Assert.GreaterOrEqual(lDb.ZapDatabase(), 1);
            Assert.AreEqual(0, lDb.GetTable("Patient").Rows.Count);
        }

        private static void Seed(TFbDatabase aDb, string aSql, params object[] aNamesAndValues)
        {
            FbCommand lCommand = new FbCommand(aSql);
            // Arguments come in pairs: the even index holds the parameter name and the next one
            // its value, e.g. "@Id", 12.
            for (int i = 0; i < aNamesAndValues.Length; i += 2)
                lCommand.Parameters.Add((string)aNamesAndValues[i], aNamesAndValues[i + 1]);
            Assert.AreEqual(1, aDb.RunNonQuery(lCommand));
        }

        private static object SampleValue(Type aType)
        {
            // Any type not matched below gets the string "x".
            if (aType == typeof(int)) return 1;
            if (aType == typeof(short)) return (short)2;
            if (aType == typeof(DateTime)) return new DateTime(2020, 1, 2);
            if (aType == typeof(byte[])) return new byte[] { 1, 2, 3 };
            return "x";
        }
    }
}
