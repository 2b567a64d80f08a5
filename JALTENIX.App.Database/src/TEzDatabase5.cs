using System;
using System.Data;

using FirebirdSql.Data.FirebirdClient;

using JALTENIX.App.Logging;

namespace JALTENIX.App.Database
{
    /// <summary>
    /// The ezFIT5 database, reached through the configured connection string ezFIT5DB_localhost.
    /// </summary>
    public class TEzDatabase5 : TFbDatabase
    {
        public TEzDatabase5()
        {
            this.ConnectionStringName = "ezFIT5DB_localhost";
        }

        public DataTable GetPatientRec(int APatientRecID)
        {
            return GetTableRec(APatientRecID, "Patient", "PatientRecID");
        }

        /// <summary>
        /// Matching is on both names at once; an empty table means no exact pair was found.
        /// </summary>
        public DataTable GetPatientRec(string APatientLastName, string APatientFirstName)
        {
            FbCommand lCommand = new FbCommand("SELECT * FROM Patient WHERE LastName = @LastName AND FirstName = @FirstName");
            lCommand.Parameters.Add("@LastName", APatientLastName);
            lCommand.Parameters.Add("@FirstName", APatientFirstName);

            return QueryDataTable(lCommand);
        }

        /// <summary>
        /// The key of the first patient with this last and first name, or 0 when there is none.
        /// </summary>
        public int GetPatientRecID(string APatientLastName, string APatientFirstName)
        {
            DataTable lPatients = GetPatientRec(APatientLastName, APatientFirstName);

            return (lPatients.Rows.Count > 0) ? (int)lPatients.Rows[0]["PatientRecID"] : 0;
        }

        /// <summary>
        /// Takes the next key from PROC_GET_PATIENTRECID, so every call hands out a new one.
        /// </summary>
        public int GetNextPatientRecID()
        {
            return (int)RunScalarQuery("SELECT PatientRecID FROM PROC_GET_PATIENTRECID");
        }

        /// <summary>
        /// Deletes every record of the patient data tables, the ones that refer to others first,
        /// and returns how many were deleted. The VERSION table is kept.
        /// </summary>
        public int ZapDatabase()
        {
            TAppLog.LogMessage("TEzDatabase5.ZapDatabase", "Start.", "JALTENIX.Log.txt");

            int lCount = 0;
            string[] lTables = { "AUDIOGRAM", "AUDIOMETRY", "HEARINGTREATMENT", "MEDICALHISTORY", "INSTRUMENTPARAMS", "FITTINGSESSION", "PATIENT" };

            foreach (string lTable in lTables)
            {
                lCount += RunNonQuery(new FbCommand("DELETE FROM " + lTable));
            }

            TAppLog.LogMessage("TEzDatabase5.ZapDatabase", String.Format("End. {0} records deleted.", lCount), "JALTENIX.Log.txt");

            return lCount;
        }
    }
}
