using System;

using FirebirdSql.Data.FirebirdClient;

using JALTENIX.App.Database;
using JALTENIX.App.Logging;

namespace JALTENIX.Patient.AudiologicalInfo
{
    /// <summary>
    /// A patient's medical history record (MEDICALHISTORY), which points at the patient and at the
    /// current audiometry.
    /// </summary>
    public class TMedicalHistory
    {
        private int m_RecID = 0;

        public int PatientRecID { get; set; }

        /// <summary>
        /// The current audiometry; its RecID is the one saved with the record.
        /// </summary>
        public TAudiometry CurrentAudiometry { get; } = new TAudiometry();

        /// <summary>
        /// Saves with one UPDATE OR INSERT keyed on the record's own key and returns that key. The
        /// first save inserts, later ones update the same record. Errors are logged, not thrown,
        /// and the key then stays as it was.
        /// </summary>
        public int SaveToDatabase()
        {
            TAppLog.LogMessage("TMedicalHistory.SaveToDatabase", String.Format("Start. Medical history [{0}] of patient [{1}].", m_RecID, PatientRecID), "JALTENIX.Log.txt");

            try
            {
                FbCommand lCommand = new FbCommand("UPDATE OR INSERT INTO MedicalHistory (MedicalHistRecID, PatientRecID, AudiometryRecID) " +
                                                   "VALUES (@MedicalHistRecID, @PatientRecID, @AudiometryRecID) MATCHING (MedicalHistRecID) RETURNING MedicalHistRecID");
                // A key of 0 is sent as null, and the table's trigger then gives the new row its key.
                lCommand.Parameters.Add("@MedicalHistRecID", (m_RecID > 0) ? (object)m_RecID : null);
                lCommand.Parameters.Add("@PatientRecID", PatientRecID);
                lCommand.Parameters.Add("@AudiometryRecID", (CurrentAudiometry.RecID > 0) ? (object)CurrentAudiometry.RecID : null);

                m_RecID = (int)new TEzDatabase5().RunScalarQuery(lCommand);
            }
            catch (Exception lEx)
            {
                TAppLog.LogException("TMedicalHistory.SaveToDatabase", lEx, "JALTENIX.Log.txt");
            }

            TAppLog.LogMessage("TMedicalHistory.SaveToDatabase", "End.", "JALTENIX.Log.txt");

            return m_RecID;
        }
    }
}
