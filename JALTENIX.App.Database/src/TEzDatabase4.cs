/*
 * Reads ezFIT4 records from a Firebird database into DataTables and checks that a patient table
 * has the columns the upgrade reads. Lookups by key pass a record ID, table name and key column to
 * the inherited GetTableRec. Lookups by name, instrument and audiometry build a parameterized
 * SELECT, fill a fresh DataSet with an FbDataAdapter and return its first table. GetPatientData
 * opens the inherited Connection itself, writes each patient row to the log and closes the
 * connection in a finally block.
 */
using System;
using System.Data;
using System.Data.Common;
using System.Windows.Forms;

using FirebirdSql.Data.FirebirdClient;

using JALTENIX.App.Logging;

namespace JALTENIX.App.Database
{
    public class TEzDatabase4 : TFbDatabase
    {
        public TEzDatabase4()
        {
            // Every instance starts with this fixed connection string name, set before any query
            // method can run.
            this.ConnectionStringName = "ezFIT4DB_localhost";
        }

        public DataTable GetPatientRec(int APatientRecID)
        {
            // Passes the ID, the table name and its key column to the inherited GetTableRec; the
            // fitting session, medical history, hearing treatment and audiometry lookups below
            // follow the same pattern.
            return GetTableRec(APatientRecID, "Patient", "PatientRecID");
        }

        public DataTable GetPatientRec(string APatientLastName, string APatientFirstName)
        {
            TAppLog.LogMessage("TFbDatabase.GetPatientRec", String.Format("Start.  Getting patient = {0}, {1}.", APatientLastName, APatientFirstName), "JALTENIX.Log.txt");

            DataSet  DataSet     = new DataSet();

            // this FbDataAdapter is not actually used to do any commands, but
            // simply available to use its Fill method to get the dataset of
            // records for the query
            FbDataAdapter  DataAdapter = new FbDataAdapter("SELECT * FROM patient WHERE LastName = @APatientLastName AND FirstName = @APatientFirstName", ConnectionStringCfgMgr); 
            DataAdapter.SelectCommand.Parameters.Add("@APatientLastName",  APatientLastName); 
            DataAdapter.SelectCommand.Parameters.Add("@APatientFirstName", APatientFirstName); 
            // Fill opens and closes the connection itself and creates Tables[0] with the query's
            // columns even when no row matches, so the return below gives an empty table rather
            // than failing.
            DataAdapter.Fill(DataSet); 

            // Several patients can share a name, and all of them are returned. For example, with
            // two matching "Smith, Anna" rows both come back, but only the first row's RecID is
            // logged.
            if (DataSet.Tables[0].Rows.Count > 0)
            {
                TAppLog.LogMessage("TFbDatabase.GetPatientRec", String.Format("Found records. RecID={0}, LastName={1}, FirstName={2}", DataSet.Tables[0].Rows[0]["PatientRecID"], DataSet.Tables[0].Rows[0]["LastName"], DataSet.Tables[0].Rows[0]["FirstName"]), "JALTENIX.Log.txt");
            }
            else
            {
                TAppLog.LogMessage("TFbDatabase.GetPatientRec", "No records found.", "JALTENIX.Log.txt");
            }

            TAppLog.LogMessage("TFbDatabase.GetPatientRec", "End.", "JALTENIX.Log.txt");
            
            return DataSet.Tables[0];
        }

        /// <summary>
        /// True when the table has every column an ezFIT4 patient row is read by: the key and the
        /// fields that the upgrade copies into an ezFIT5 patient.
        /// </summary>
        public bool IsValidEzFIT4PatientTable(DataTable APatientTable)
        {
            string[] lColumns = { "PatientRecID", "PatientID", "LastName", "FirstName", "Address1", "Address2", "City", "State",
                                  "Zip", "Country", "HomePhone", "WorkPhone", "MobilePhone", "Email", "Gender", "BirthDate" };

            // Stops at the first missing column, so only that one is logged. For example, a table
            // lacking both Email and Gender logs only Email, because Email comes first in the
            // array.
            foreach (string lColumn in lColumns)
            {
                if (!APatientTable.Columns.Contains(lColumn))
                {
                    TAppLog.LogMessage("TEzDatabase4.IsValidEzFIT4PatientTable", String.Format("Column {0} is missing.", lColumn), "JALTENIX.Log.txt");
                    return false;
                }
            }

            return true;
        }

        public DataTable GetFittingSessionRec(int AFittingSessionRecID)
        {
            // The key column is FitSessionRecID, the same column the InstrumentParams query
            // filters on.
            return GetTableRec( AFittingSessionRecID, "FittingSession", "FitSessionRecID");
        }

        public DataTable GetInstrumentParamsRec(int aFittingSessionRecID, string aProductCode, int anEarSide)
        {
            TAppLog.LogMessage("TFbDatabase.GetInstrumentParamsRec", String.Format("Start.  Getting patient RecID = {0}.", aFittingSessionRecID), "JALTENIX.Log.txt");

            DataSet  DataSet     = new DataSet();

            // this FbDataAdapter is not actually used to do any commands, but
            // simply available to use its Fill method to get the dataset of
            // records for the query
            FbDataAdapter  DataAdapter = new FbDataAdapter("SELECT * FROM InstrumentParams"
                                                         + " WHERE FitSessionRecID = @FitSessionRecID"
                                                         + "   AND ProductCode     = @ProductCode"
                                                         + "   AND EarSide         = @EarSide", ConnectionStringCfgMgr); 

            // A row must match all three values. With session 12, a product code and an ear side,
            // every InstrumentParams row holding those three values is returned, which may be none
            // or several.
            DataAdapter.SelectCommand.Parameters.Add("@FitSessionRecID", aFittingSessionRecID);
            DataAdapter.SelectCommand.Parameters.Add("@ProductCode",     aProductCode);
            DataAdapter.SelectCommand.Parameters.Add("@EarSide",         anEarSide);

            DataAdapter.Fill(DataSet); 

            TAppLog.LogMessage("TFbDatabase.GetInstrumentParamsRec", "End.", "JALTENIX.Log.txt");
            
            return DataSet.Tables[0];
        }

        public DataTable GetMedicalHistRec(int AMedicalHistRecID)
        {
            return GetTableRec(AMedicalHistRecID, "MedicalHistory", "MedicalHistRecID");
        }

        public DataTable GetHearingTreatmentHistRec(int AHearingTreatmentRecID)
        {
            return GetTableRec(AHearingTreatmentRecID, "HearingTreatment", "HearingTreatmentRecID");
        }

        public DataTable GetAudiometryRec(int AnAudiometryRecID)
        {
            return GetTableRec(AnAudiometryRecID, "Audiometry", "AudiometryRecID");
        }

        public DataTable GetAudiometryRecFromPatientRecID(int PatientRecID)
        {
            TAppLog.LogMessage("TFbDatabase.GetAudiometryRecFromPatientRecID", String.Format("Start.  Getting audiometry for patient RecID = {0}.", PatientRecID), "JALTENIX.Log.txt");

            DataSet  DataSet     = new DataSet();

            // this FbDataAdapter is not actually used to do any commands, but
            // simply available to use its Fill method to get the dataset of
            // records for the query
            FbDataAdapter  DataAdapter = new FbDataAdapter("SELECT * FROM audiometry" 
                                                         + " WHERE MedicalHistRecID IN (SELECT MedicalHistRecID FROM MedicalHistory WHERE PatientRecID = @PatientRecID) ",  
                                                         ConnectionStringCfgMgr); 
            // The patient's audiometry is found through the patient's medical history records.
            DataAdapter.SelectCommand.Parameters.Add("@PatientRecID",  PatientRecID); 
            // A patient with no MedicalHistory rows gets an empty table. Audiometry rows from all
            // of the patient's medical histories come back together in one table.
            DataAdapter.Fill(DataSet); 

            TAppLog.LogMessage("TFbDatabase.GetAudiometryRecFromPatientRecID", "End.", "JALTENIX.Log.txt");
            
            return DataSet.Tables[0];
        }

        public void GetPatientData()
        {
            TAppLog.LogMessage("TFbDatabase.GetPatientData", "Start.", "JALTENIX.Log.txt");
            
            // The open happens before the try, so if it throws, neither CloseConnection nor the
            // End message runs.
            OpenConnection();

            FbCommand     FbCommand = new FbCommand("SELECT PatientRecID, LastName, FirstName FROM patient", Connection);

            try
            {
                // The using block sits inside the try, so the reader is disposed before the
                // finally block closes the connection.
                using (FbDataReader  Reader    = FbCommand.ExecuteReader())
                {
                    while (Reader.Read())
                    {
                        // The rows are only written to the log. The method returns nothing, so
                        // callers get no data from it.
                        TAppLog.LogMessage("TFbDatabase.GetPatientData", String.Format("RecID = [{0}], LastName = [{1}, FirstName = [{2}].", Reader.GetString(0), Reader.GetString(1), Reader.GetString(2)), "JALTENIX.Log.txt");
                    }
                }
            }
            finally
            {
                CloseConnection();

                TAppLog.LogMessage("TFbDatabase.GetPatientData", "End.", "JALTENIX.Log.txt");
            }
        }
       
    }
    
}
