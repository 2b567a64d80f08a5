using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;

using FirebirdSql.Data.FirebirdClient;

using JALTENIX.App.Database;
using JALTENIX.App.Logging;
using JALTENIX.App.Types;

using TColumn = System.Tuple<string, System.Func<int>, System.Action<int>>;

namespace JALTENIX.Patient.AudiologicalInfo
{
    /// <summary>
    /// One audiometric session of a patient: its audiograms per content type, each array indexed
    /// by TSide (0 left, 1 right), the speech and word recognition tests and the impedance test.
    /// It is stored as an AUDIOMETRY record under a MEDICALHISTORY record, with one AUDIOGRAM
    /// record per content type and ear. The impedance test is not stored.
    /// </summary>
    public class TAudiometry
    {
        private const int NotTested = -11;

        /// <summary>
        /// The content types held and stored, each as a left and a right audiogram.
        /// </summary>
        private static readonly TAudiogramContentType[] ContentTypes = { TAudiogramContentType.AirConduction, TAudiogramContentType.BoneConduction,
            TAudiogramContentType.UncomfortableLevel, TAudiogramContentType.RealEarToCouplerDiff, TAudiogramContentType.RealEarUnaidedGain, TAudiogramContentType.RealEarToDialDiff };

        private readonly Dictionary<TAudiogramContentType, TAudiogram[]> m_Audiograms = new Dictionary<TAudiogramContentType, TAudiogram[]>();

        public TAudiometry()
        {
            foreach (TAudiogramContentType lContentType in ContentTypes)
                m_Audiograms[lContentType] = new TAudiogram[] { new TAudiogram(), new TAudiogram() };
        }

        /// <summary>
        /// The AUDIOMETRY key: 0 until saved or loaded, and a save with 0 inserts a new record.
        /// </summary>
        public int RecID { get; set; }

        /// <summary>
        /// The MEDICALHISTORY record the audiometry belongs to, 0 for none.
        /// </summary>
        public int MedicalHistoryRecID { get; set; }

        /// <summary>
        /// The air conduction audiograms; AirConductionAudiogram is the same array.
        /// </summary>
        public TAudiogram[] Audiogram { get { return m_Audiograms[TAudiogramContentType.AirConduction]; } }
        public TAudiogram[] AirConductionAudiogram { get { return Audiogram; } }
        public TAudiogram[] BoneConductionAudiogram { get { return m_Audiograms[TAudiogramContentType.BoneConduction]; } }
        public TAudiogram[] UncomfortableLevel { get { return m_Audiograms[TAudiogramContentType.UncomfortableLevel]; } }
        public TAudiogram[] RealEarToCouplerDiff { get { return m_Audiograms[TAudiogramContentType.RealEarToCouplerDiff]; } }
        public TAudiogram[] RealEarUnaidedGain { get { return m_Audiograms[TAudiogramContentType.RealEarUnaidedGain]; } }
        public TAudiogram[] RealEarToDialDiff { get { return m_Audiograms[TAudiogramContentType.RealEarToDialDiff]; } }

        public TSpeechTest SpeechTestSRT { get; private set; } = new TSpeechTest();
        public TSpeechTest SpeechTestMCL { get; private set; } = new TSpeechTest();
        public TSpeechTest SpeechTestUCL { get; private set; } = new TSpeechTest();
        public TSpeechTest SpeechOptimizerBump { get; private set; } = new TSpeechTest();
        public TSpeechTest SpeechOptimizerTilt { get; private set; } = new TSpeechTest();
        public TSpeechTest SpeechOptimizerGain { get; private set; } = new TSpeechTest();
        public TWordRecognitionTest WordRecognitionTest { get; private set; } = new TWordRecognitionTest();
        public TWordRecognitionTest WordRecognitionTestWithNoise { get; private set; } = new TWordRecognitionTest();
        public TImpedanceTest ImpedanceTest { get; private set; } = new TImpedanceTest();

        /// <summary>
        /// The notes of the speech tests.
        /// </summary>
        public string Notes { get; set; } = "";

        /// <summary>
        /// Replaces the SRT, MCL and UCL tests and both word recognition tests with untested ones.
        /// </summary>
        public void ClearSpeechTests()
        {
            SpeechTestSRT = new TSpeechTest();
            SpeechTestMCL = new TSpeechTest();
            SpeechTestUCL = new TSpeechTest();
            WordRecognitionTest = new TWordRecognitionTest();
            WordRecognitionTestWithNoise = new TWordRecognitionTest();
        }

        /// <summary>
        /// Saves the audiometry with one UPDATE OR INSERT keyed on RecID, then every audiogram
        /// with one keyed on the audiometry, content type and ear, and returns the key. Errors are
        /// logged, not thrown.
        /// </summary>
        public int SaveToDatabase()
        {
            TAppLog.LogMessage("TAudiometry.SaveToDatabase", String.Format("Start. Audiometry [{0}].", RecID), "JALTENIX.Log.txt");
            TEzDatabase5 DB = new TEzDatabase5();

            try
            {
                List<TColumn> lColumns = GetTestColumns();
                FbCommand lCommand = new FbCommand(String.Format("UPDATE OR INSERT INTO Audiometry (AudiometryRecID, MedicalHistRecID, Notes, {0}) " +
                                                                 "VALUES (@AudiometryRecID, @MedicalHistRecID, @Notes, {1}) MATCHING (AudiometryRecID) RETURNING AudiometryRecID",
                                                                 String.Join(", ", lColumns.Select(c => c.Item1)), String.Join(", ", lColumns.Select(c => "@" + c.Item1))));
                // A key of 0 is sent as null, and the table's trigger then gives the new row its key.
                lCommand.Parameters.Add("@AudiometryRecID", (RecID > 0) ? (object)RecID : null);
                lCommand.Parameters.Add("@MedicalHistRecID", (MedicalHistoryRecID > 0) ? (object)MedicalHistoryRecID : null);
                lCommand.Parameters.Add("@Notes", Notes);
                foreach (TColumn lColumn in lColumns)
                    lCommand.Parameters.Add("@" + lColumn.Item1, (short)lColumn.Item2());

                RecID = (int)DB.RunScalarQuery(lCommand);

                foreach (TAudiogramContentType lContentType in ContentTypes)
                    for (int lSide = 0; lSide < 2; lSide++)
                        SaveAudiogram(DB, lContentType, lSide);
            }
            catch (Exception lEx)
            {
                TAppLog.LogException("TAudiometry.SaveToDatabase", lEx, "JALTENIX.Log.txt");
            }

            TAppLog.LogMessage("TAudiometry.SaveToDatabase", "End.", "JALTENIX.Log.txt");

            return RecID;
        }

        private void SaveAudiogram(TEzDatabase5 DB, TAudiogramContentType aContentType, int aSide)
        {
            TAudiogram lAudiogram = m_Audiograms[aContentType][aSide];
            string[] lBands = Enumerable.Range(0, lAudiogram.StimulusUninterpolated.Length).Select(GetBandName).ToArray();

            FbCommand lCommand = new FbCommand(String.Format("UPDATE OR INSERT INTO Audiogram (AudiometryRecID, ContentType, EarSide, Stimulus{0}, Masked{1}) " +
                                                             "VALUES (@AudiometryRecID, @ContentType, @EarSide, @Stimulus{2}, @Masked{3}) MATCHING (AudiometryRecID, ContentType, EarSide)",
                                                             String.Join(", Stimulus", lBands), String.Join(", Masked", lBands),
                                                             String.Join(", @Stimulus", lBands), String.Join(", @Masked", lBands)));
            lCommand.Parameters.Add("@AudiometryRecID", RecID);
            lCommand.Parameters.Add("@ContentType", aContentType.ToString());
            lCommand.Parameters.Add("@EarSide", (short)aSide);
            for (int lBand = 0; lBand < lBands.Length; lBand++)
            {
                lCommand.Parameters.Add("@Stimulus" + lBands[lBand], (short)lAudiogram.StimulusUninterpolated[lBand]);
                lCommand.Parameters.Add("@Masked" + lBands[lBand], (short)lAudiogram.MaskingUninterpolated[lBand]);
            }

            DB.RunNonQuery(lCommand);
        }

        /// <summary>
        /// Loads the patient's current audiometry, the last one saved under the patient's medical
        /// history, with its audiograms. Without one, everything is left cleared and RecID is 0, so
        /// the next save inserts a new record. Errors are logged, not thrown.
        /// </summary>
        public void LoadFromDatabaseCurAudiometry(int aPatientRecID)
        {
            TAppLog.LogMessage("TAudiometry.LoadFromDatabaseCurAudiometry", String.Format("Start. Patient [{0}].", aPatientRecID), "JALTENIX.Log.txt");
            Clear();
            TEzDatabase5 DB = new TEzDatabase5();

            try
            {
                FbCommand lCommand = new FbCommand("SELECT FIRST 1 a.* FROM Audiometry a JOIN MedicalHistory m ON m.MedicalHistRecID = a.MedicalHistRecID " +
                                                   "WHERE m.PatientRecID = @PatientRecID ORDER BY a.AudiometryRecID DESC");
                lCommand.Parameters.Add("@PatientRecID", aPatientRecID);
                DataTable lAudiometryTable = DB.QueryDataTable(lCommand);

                if (lAudiometryTable.Rows.Count > 0)
                {
                    DataRow lRow = lAudiometryTable.Rows[0];
                    RecID = GetValue(lRow, "AudiometryRecID", 0);
                    MedicalHistoryRecID = GetValue(lRow, "MedicalHistRecID", 0);
                    Notes = lRow["Notes"].ToString();
                    // An empty column keeps the value of the untested object.
                    foreach (TColumn lColumn in GetTestColumns())
                        lColumn.Item3(GetValue(lRow, lColumn.Item1, lColumn.Item2()));

                    lCommand = new FbCommand("SELECT * FROM Audiogram WHERE AudiometryRecID = @AudiometryRecID");
                    lCommand.Parameters.Add("@AudiometryRecID", RecID);
                    foreach (DataRow lAudiogramRow in DB.QueryDataTable(lCommand).Rows)
                    {
                        TAudiogramContentType lContentType;
                        int lSide = GetValue(lAudiogramRow, "EarSide", -1);
                        if (Enum.TryParse(lAudiogramRow["ContentType"].ToString(), out lContentType) && m_Audiograms.ContainsKey(lContentType) && (lSide == 0 || lSide == 1))
                        {
                            TAudiogram lAudiogram = m_Audiograms[lContentType][lSide];
                            for (int lBand = 0; lBand < lAudiogram.StimulusUninterpolated.Length; lBand++)
                            {
                                lAudiogram.StimulusUninterpolated[lBand] = GetValue(lAudiogramRow, "Stimulus" + GetBandName(lBand), NotTested);
                                lAudiogram.MaskingUninterpolated[lBand] = GetValue(lAudiogramRow, "Masked" + GetBandName(lBand), NotTested);
                            }
                        }
                    }
                }
            }
            catch (Exception lEx)
            {
                TAppLog.LogException("TAudiometry.LoadFromDatabaseCurAudiometry", lEx, "JALTENIX.Log.txt");
            }

            TAppLog.LogMessage("TAudiometry.LoadFromDatabaseCurAudiometry", String.Format("End. Audiometry [{0}].", RecID), "JALTENIX.Log.txt");
        }

        /// <summary>
        /// Deletes at once every stored audiogram of one ear of this audiometry. The audiograms
        /// held in memory are left as they are.
        /// </summary>
        public void DeleteAudiogramAllFromDatabase(TSide aSide)
        {
            TAppLog.LogMessage("TAudiometry.DeleteAudiogramAllFromDatabase", String.Format("Audiometry [{0}], side {1}.", RecID, aSide), "JALTENIX.Log.txt");

            if (RecID > 0)
            {
                FbCommand lCommand = new FbCommand("DELETE FROM Audiogram WHERE AudiometryRecID = @AudiometryRecID AND EarSide = @EarSide");
                lCommand.Parameters.Add("@AudiometryRecID", RecID);
                lCommand.Parameters.Add("@EarSide", (short)aSide);
                new TEzDatabase5().RunNonQuery(lCommand);
            }
        }

        /// <summary>
        /// Takes the air conduction audiograms of an ezFIT4 Patient record: columns
        /// AudiogramLeft0250 to AudiogramRight8000, one per ear and TFreq10 band, an empty one
        /// being NotTested. Everything else is cleared and RecID is 0, so the next save inserts.
        /// </summary>
        public void LoadAudiogramFromRecord_ezDB4(DataRow ARow)
        {
            Clear();
            for (int lSide = 0; lSide < 2; lSide++)
                for (int lBand = 0; lBand < Audiogram[lSide].StimulusUninterpolated.Length; lBand++)
                    Audiogram[lSide].StimulusUninterpolated[lBand] = GetValue(ARow, "Audiogram" + (TSide)lSide + GetBandName(lBand), NotTested);
        }

        private void Clear()
        {
            RecID = 0;
            MedicalHistoryRecID = 0;
            Notes = "";
            foreach (TAudiogram[] lAudiograms in m_Audiograms.Values)
                foreach (TAudiogram lAudiogram in lAudiograms)
                    lAudiogram.Clear();
            ClearSpeechTests();
            SpeechOptimizerBump = new TSpeechTest();
            SpeechOptimizerTilt = new TSpeechTest();
            SpeechOptimizerGain = new TSpeechTest();
            ImpedanceTest = new TImpedanceTest();
        }

        /// <summary>
        /// The AUDIOMETRY columns of the speech and word recognition tests, each with the read and
        /// the write of its value. Built on each use, so it reaches the test objects held then.
        /// </summary>
        private List<TColumn> GetTestColumns()
        {
            List<TColumn> lColumns = new List<TColumn>();
            AddSpeechTestColumns(lColumns, "SpeechTestSRT", SpeechTestSRT, true);
            AddSpeechTestColumns(lColumns, "SpeechTestMCL", SpeechTestMCL, true);
            AddSpeechTestColumns(lColumns, "SpeechTestUCL", SpeechTestUCL, false);
            AddSpeechTestColumns(lColumns, "SpeechOptimizerBump", SpeechOptimizerBump, false);
            AddSpeechTestColumns(lColumns, "SpeechOptimizerTilt", SpeechOptimizerTilt, false);
            AddSpeechTestColumns(lColumns, "SpeechOptimizerGain", SpeechOptimizerGain, false);
            AddWordRecognitionColumns(lColumns, "WordRecog", WordRecognitionTest);
            AddWordRecognitionColumns(lColumns, "WordRecogNoise", WordRecognitionTestWithNoise);
            return lColumns;
        }

        private static void AddSpeechTestColumns(List<TColumn> aColumns, string aPrefix, TSpeechTest aTest, bool HasMask)
        {
            aColumns.Add(new TColumn(aPrefix + "Left", () => aTest.Left, v => aTest.Left = v));
            aColumns.Add(new TColumn(aPrefix + "Right", () => aTest.Right, v => aTest.Right = v));
            aColumns.Add(new TColumn(aPrefix + "Binaural", () => aTest.Binaural, v => aTest.Binaural = v));
            if (HasMask)
            {
                aColumns.Add(new TColumn(aPrefix + "MaskLeft", () => aTest.MaskLeft, v => aTest.MaskLeft = v));
                aColumns.Add(new TColumn(aPrefix + "MaskRight", () => aTest.MaskRight, v => aTest.MaskRight = v));
            }
        }

        private static void AddWordRecognitionColumns(List<TColumn> aColumns, string aPrefix, TWordRecognitionTest aTest)
        {
            aColumns.Add(new TColumn(aPrefix + "PercentLeft", () => aTest.RecognitionPercentageLeft, v => aTest.RecognitionPercentageLeft = v));
            aColumns.Add(new TColumn(aPrefix + "PercentRight", () => aTest.RecognitionPercentageRight, v => aTest.RecognitionPercentageRight = v));
            aColumns.Add(new TColumn(aPrefix + "PercentBinaural", () => aTest.RecognitionPercentageBinaural, v => aTest.RecognitionPercentageBinaural = v));
            aColumns.Add(new TColumn(aPrefix + "StimLeft", () => aTest.StimulusLeft, v => aTest.StimulusLeft = v));
            aColumns.Add(new TColumn(aPrefix + "StimRight", () => aTest.StimulusRight, v => aTest.StimulusRight = v));
            aColumns.Add(new TColumn(aPrefix + "StimBinaural", () => aTest.StimulusBinaural, v => aTest.StimulusBinaural = v));
            aColumns.Add(new TColumn(aPrefix + "MaskLeft", () => aTest.StimulusMaskLeft, v => aTest.StimulusMaskLeft = v));
            aColumns.Add(new TColumn(aPrefix + "MaskRight", () => aTest.StimulusMaskRight, v => aTest.StimulusMaskRight = v));
        }

        /// <summary>
        /// The four-digit frequency that ends a band's column names, e.g. "0250" for Freq0250.
        /// </summary>
        private static string GetBandName(int aBand)
        {
            return String.Format("{0:0000}", TTypeTools.GetFreq((TFreq10)aBand));
        }

        private static int GetValue(DataRow aRow, string aColumn, int aDefault)
        {
            return (aRow[aColumn] == DBNull.Value) ? aDefault : Convert.ToInt32(aRow[aColumn]);
        }
    }
}
