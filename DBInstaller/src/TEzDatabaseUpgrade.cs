/*
 * Copies patient records from a version 4 database into a version 5 database. TEzDatabaseInfo only
 * pairs a file path with a version number. TEzDatabaseUpgrade's constructor creates both database
 * objects, points db4 at a file named in the read-write config, and fills the source and target
 * info. PerformUpgrade reads the whole Patient table from db4 and checks its layout. It then turns
 * each row into a patient and an audiogram and passes them to SavePatient, which writes the
 * patient, medical history and audiometry in a fixed order so each later record can hold the key
 * of an earlier one. PerformUpgrade and SavePatient log failures instead of throwing them.
 */
using System;
using System.Data;
using System.Data.OleDb;





using JALTENIX.App.Database;
using JALTENIX.App.Logging;
using JALTENIX.Patient.PatientInfo;
using JALTENIX.Patient.AudiologicalInfo;


namespace DBInstaller
{
    /// <summary>
    /// Holds one database file's path and version, which stay an empty path and 0.0 until they are
    /// set.
    /// </summary>
    public class TEzDatabaseInfo
    {
        private string _Path = "";
        private double _Version = 0.0;


        public String Path
        {
            get { return _Path; }
            set { _Path = value; }
        }


        public Double Version
        {
            get { return _Version; }
            set { _Version = value; }
        }


        public TEzDatabaseInfo()
        {
        }
    }


    public class TEzDatabaseUpgrade
    {
        private TEzDatabaseInfo _SrcDatabaseInfo;
        private TEzDatabaseInfo _DstDatabaseInfo;

        /// <summary>
        /// db4 is the source that PerformUpgrade reads; in this class db5 is used only by
        /// ZapDatabase, because records are saved through the patient, history and audiometry
        /// objects themselves.
        /// </summary>
        private TEzDatabase4 db4;
        private TEzDatabase5 db5;

        private TPatientList _PatientList;


        public TEzDatabaseInfo SrcDatabaseInfo
        {
            get { return _SrcDatabaseInfo; }
            set { _SrcDatabaseInfo = value; }
        }


        public TEzDatabaseInfo DstDatabaseInfo
        {
            get { return _DstDatabaseInfo; }
            set { _DstDatabaseInfo = value; }
        }


        public TEzDatabaseUpgrade()
        {
            db4 = new TEzDatabase4();
            // The source file is the DatabaseDir config value joined with a fixed file name, and
            // it is assigned before SetupDatabases runs BuildConnectionString.
            db4.Database = System.IO.Path.Combine(JALTENIX.App.Tools.TAppSettings.GetValueFromReadWriteConfigFile("DatabaseDir", "ezFIT"), "ezFIT4db.gdb");
            
            db5 = new TEzDatabase5();
            _PatientList = new TPatientList();

            this.SetupDatabases();
        }



        /// <summary>
        /// From a known ezFIT4 database path, configure the source and target database objects.
        /// </summary>
        private void SetupDatabases()
        {
            TAppLog.LogMessage("TEzDatabaseUpgrade.SetupDatabases", "Start.", "ezFIT-DBInstaller.log");

            db4.BuildConnectionString();
            
            _SrcDatabaseInfo = new TEzDatabaseInfo();
            // Source and target info both point into the same folder under common application data
            // and differ only in file name; these paths are kept apart from db4.Database, which
            // was set from the config.
            _SrcDatabaseInfo.Path = JALTENIX.App.Tools.TFileUtils.GetSpecialFolder("{commonappdata}") + "\\Welnedor\\ezFIT5\\ezfit4db.gdb";
            _SrcDatabaseInfo.Version = 4.0;

            _DstDatabaseInfo = new TEzDatabaseInfo();
            _DstDatabaseInfo.Path = JALTENIX.App.Tools.TFileUtils.GetSpecialFolder("{commonappdata}") + "\\Welnedor\\ezFIT5\\ezfit5db.gdb";
            _DstDatabaseInfo.Version = 5.0;

            TAppLog.LogMessage("TEzDatabaseUpgrade.SetupDatabases", "End.", "ezFIT-DBInstaller.log");
        }


        public bool PerformUpgrade()
        {
            TAppLog.LogMessage("TEzDatabaseUpgrade.PerformUpgrade", "Start.", "ezFIT-DBInstaller.log");

            bool result = false;

            try
            {
                TAppLog.LogMessage("TEzDatabaseUpgrade.PerformUpgrade", "Getting Patient data from ezFIT4 DB...", "ezFIT-DBInstaller.log");

                TPatient patient;
                TAudiometry audiometry;
                TMedicalHistory medHistory;

                // The whole Patient table is loaded at once. If the layout check below fails, the
                // outer catch logs it and PerformUpgrade returns false without converting any row.
                DataTable dtb4 = db4.GetTable("Patient", "", true);
                dtb4.TableName = "Patient";

                if (!db4.IsValidEzFIT4PatientTable(dtb4))
                    throw new Exception(String.Format("PerformUpgrade(): Invalid ezFIT4 'Patient' table or using the wrong database: {0}", db4.Database));

                // Each row has its own try block, so a bad row is logged with its index and
                // skipped while later rows go on; result is still set true when some or all rows
                // fail, or when the table is empty.
                for (int i = 0; i < dtb4.Rows.Count; i++)
                {
                    try
                    {
                        // 1. Get the Patient Info into the ezFIT5 Patient object.
                        patient = new TPatient();
                        patient.LoadFromRecord_ezDB4(dtb4.Rows[i]);
                        TAppLog.LogMessage("TEzDatabaseUpgrade.PerformUpgrade", String.Format("Patient: {0}", patient.FullNameReversed), "ezFIT-DBInstaller.log");

                        // 2. Get the Audiometry data into the ezFIT5 Audiometry object.
                        audiometry = new TAudiometry();
                        // The audiogram is read from the same Patient row as the patient details.
                        audiometry.LoadAudiogramFromRecord_ezDB4(dtb4.Rows[i]);



                        // 3. Insert the Patient data into the ezFIT5 database.
                        medHistory = new TMedicalHistory();
                        // The patient's RecID is set to 0 before SavePatient, whatever
                        // LoadFromRecord_ezDB4 left in it.
                        patient.RecID = 0;
                        this.SavePatient(patient, audiometry, medHistory);

                        patient = null;
                        audiometry = null;
                        medHistory = null;
                    }
                    catch (Exception ex)
                    {
                        TAppLog.LogMessage("TEzDatabaseUpgrade.PerformUpgrade", String.Format("Failed for last patient (row={0}).", i), "ezFIT-DBInstaller.log");
                        TAppLog.LogException("TEzDatabaseUpgrade.PerformUpgrade", ex, "ezFIT-DBInstaller.log");
                    }
                }

                result = true;
            }
            catch (Exception ex)
            {
                TAppLog.LogException("TEzDatabaseUpgrade.PerformUpgrade", ex, "ezFIT-DBInstaller.log");
                result = false;
            }

            TAppLog.LogMessage("TEzDatabaseUpgrade.PerformUpgrade", "End.", "ezFIT-DBInstaller.log");

            return result;
        }


        /// <summary>
        /// Returns true only when db5.ZapDatabase returns a value above zero, so a return of 0
        /// gives false.
        /// </summary>
        public bool ZapDatabase()
        {
            return db5.ZapDatabase() > 0;
        }


        /// <summary>
        /// This method assumes that MedHistory and Audiometry objects' infotables 
        ///  have only 1 row filled with relevant information.  At the end,
        ///  their RecID values are configured in accordance to their roles.
        /// </summary>
        public void SavePatient(TPatient aPatient, TAudiometry anAudiometry, TMedicalHistory aMedicalHistory)
        {
            try
            {
                // The order matters. The patient's saved key becomes the history's PatientRecID,
                // the history's first saved key becomes the audiometry's MedicalHistoryRecID, and
                // once the audiometry is saved its RecID goes into CurrentAudiometry so a second
                // history save can store that link.
                aMedicalHistory.PatientRecID = aPatient.SaveToDatabase();

                anAudiometry.MedicalHistoryRecID = aMedicalHistory.SaveToDatabase();
                anAudiometry.SaveToDatabase();

                aMedicalHistory.CurrentAudiometry.RecID = anAudiometry.RecID;
                aMedicalHistory.SaveToDatabase();

            }
            catch (Exception ex)
            {
                // A failure part way through is only logged, so earlier records may stay saved,
                // and PerformUpgrade still treats the row as done.
                TAppLog.LogException("TEzDatabaseUpgrade.SavePatient", ex, "ezFIT-DBInstaller.log");
            }
        }
    }
}
