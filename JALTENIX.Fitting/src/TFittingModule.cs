using System;
using System.Collections.ObjectModel;
using System.Data;
using System.IO;
using System.Linq;
using System.Text;
using System.Xml.Linq;
using FirebirdSql.Data.FirebirdClient;
using JALTENIX.App.Customization;
using JALTENIX.App.Database;
using JALTENIX.App.Database.datasetEzFIT5DBTableAdapters;
using JALTENIX.App.Logging;
using JALTENIX.App.Types;
using JALTENIX.Fitting.Autofit;
using JALTENIX.Fitting.FitSession;
using JALTENIX.Fitting.Prescriptions;
using JALTENIX.Instrument.Circuit;
using JALTENIX.Products.Specifications;

namespace JALTENIX.Fitting
{
    /// <summary>
    /// The fitting of a patient's instruments, left and right: the instruments, connected through
    /// the programming interface or simulated, their circuits taken from the supported-circuit
    /// registry; the prescriptions and chart curves; the session with its audiograms, kept in the
    /// database (FITTINGSESSION, INSTRUMENTPARAMS) with the patient.
    /// </summary>
    public class TFittingModule
    {
        #region - Events -

        public delegate void OnNotifyHandler(object sender, TInstrumentEventArgs e);
        public delegate void OnActiveInstrumentSideChangeHandler(object sender, EventArgs e);

        /// <summary>
        /// The side is in the event arguments (EarSideArgs).
        /// </summary>
        public event OnNotifyHandler OnMemoryChange;
        public event OnNotifyHandler OnTargetCurveChange;
        public event OnNotifyHandler OnResponseCurveChange;
        public event OnNotifyHandler OnAfterAutoDetect;
        public event OnActiveInstrumentSideChangeHandler OnActiveInstrumentSideChange;

        #endregion

        #region - Fields -

        /// <summary>
        /// A session keeps the environment of the four memories and the auto telecoil memory.
        /// </summary>
        private const int SESSION_MEMORIES = 5;
        /// <summary>
        /// INSTRUMENTPARAMS.PARAMSDATAFORMAT of the parameter blobs written here: XML of parameter
        /// names and values.
        /// </summary>
        private const short PARAMS_DATA_FORMAT = 1;

        private TSupportedCircuitList m_Circuits;
        private TProductSpecificationList m_Products;
        private THearingInstrument[] m_Instruments = { new THearingInstrument(TSide.Left), new THearingInstrument(TSide.Right) };
        private TProductID[] m_SelectedProductIDs = { TProductID.prod_Unknown, TProductID.prod_Unknown };
        private TPrescription[] m_Prescriptions = { new TPrescription(), new TPrescription() };
        private TFittingChartData[] m_ChartData;
        private TActiveInstrumentSide m_ActiveInstrumentSide = TActiveInstrumentSide.Binaural;
        /// <summary>
        /// The INSTRUMENTPARAMS rows of the loaded session, per side, which each simulation with
        /// the session's data takes, until a new session starts.
        /// </summary>
        private DataRow[] m_SessionParams = new DataRow[2];

        #endregion

        #region - Constructor -

        public TFittingModule(TCustomCompany aCustomCompany, ObservableCollection<TAppPermissionType> aPermissionTypeList)
        {
            m_Circuits = new TSupportedCircuitList(aCustomCompany, aPermissionTypeList);
            m_Products = new TProductSpecificationList(aCustomCompany, aPermissionTypeList);
            m_ChartData = new TFittingChartData[] { new TFittingChartData(this, TSide.Left), new TFittingChartData(this, TSide.Right) };
            ProgInterface = new TProgInterface { Type = TProgInterfaceType.Undefined, State = TProgInterfaceState.Closed };
            UserExperienceLevel = TExperienceLevel.New;
            ResetFittingSession();
        }

        #endregion

        #region - Properties -

        /// <summary>
        /// Indexed by TSide; a side without an instrument holds one without a circuit (WasDetected
        /// false).
        /// </summary>
        public THearingInstrument[] Instruments { get { return m_Instruments; } }
        public THearingInstrument InstrumentLeft { get { return m_Instruments[(int)TSide.Left]; } }
        public THearingInstrument InstrumentRight { get { return m_Instruments[(int)TSide.Right]; } }

        /// <summary>
        /// The audiograms the instruments held when they were read, before the session's took
        /// their place; indexed by TSide, null without an instrument.
        /// </summary>
        public JALTENIX.Patient.AudiologicalInfo.TAudiogram[] InstrumentAudiograms { get; } = new JALTENIX.Patient.AudiologicalInfo.TAudiogram[2];

        /// <summary>
        /// The right instrument when the right side alone is fitted or present, else the left one.
        /// </summary>
        public THearingInstrument ActiveInstrument
        {
            get
            {
                bool lRight = m_ActiveInstrumentSide == TActiveInstrumentSide.Right || DetectedResults == TInstrumentDetectedResults.Right;
                return m_Instruments[(int)(lRight ? TSide.Right : TSide.Left)];
            }
        }

        public TInstrumentDetectedResults DetectedResults { get; private set; }

        public TActiveInstrumentSide ActiveInstrumentSide
        {
            get { return m_ActiveInstrumentSide; }
            set
            {
                if (m_ActiveInstrumentSide != value)
                {
                    m_ActiveInstrumentSide = value;
                    if (OnActiveInstrumentSideChange != null)
                        OnActiveInstrumentSideChange(this, EventArgs.Empty);
                }
            }
        }

        /// <summary>
        /// Both instruments are there and adjusted together.
        /// </summary>
        public bool InstrumentsLinked
        {
            get { return m_ActiveInstrumentSide == TActiveInstrumentSide.Binaural && DetectedResults == TInstrumentDetectedResults.Both; }
        }

        public TProgInterface ProgInterface { get; private set; }

        public bool IsSimulation { get { return ProgInterface.Type == TProgInterfaceType.Simulation; } }

        public TPrescription PrescriptionLeft { get { return m_Prescriptions[(int)TSide.Left]; } }
        public TPrescription PrescriptionRight { get { return m_Prescriptions[(int)TSide.Right]; } }

        public TFittingChartData ChartDataLeft { get { return m_ChartData[(int)TSide.Left]; } }
        public TFittingChartData ChartDataRight { get { return m_ChartData[(int)TSide.Right]; } }

        public TFittingSession CurrentFittingSession { get; private set; }

        public TExperienceLevel UserExperienceLevel { get; set; }

        /// <summary>
        /// The environment each memory was fitted for, per side (TSide) and memory; Undefined
        /// where none was.
        /// </summary>
        public TAutofitEnvironment[][] AutofitEnvironments { get; private set; }

        /// <summary>
        /// The product of each side's instrument, indexed by TSide: the selected product in
        /// simulation, else the one the instrument reports; Unknown without an instrument.
        /// </summary>
        public TProductID[] DetectedProductIDs { get { return new TProductID[] { DetectedProductIDLeft, DetectedProductIDRight }; } }
        public TProductID DetectedProductIDLeft { get { return GetDetectedProductID(TSide.Left); } }
        public TProductID DetectedProductIDRight { get { return GetDetectedProductID(TSide.Right); } }

        /// <summary>
        /// The products chosen to simulate.
        /// </summary>
        public TProductID SelectedProductIDLeft
        {
            get { return m_SelectedProductIDs[(int)TSide.Left]; }
            set { m_SelectedProductIDs[(int)TSide.Left] = value; }
        }
        public TProductID SelectedProductIDRight
        {
            get { return m_SelectedProductIDs[(int)TSide.Right]; }
            set { m_SelectedProductIDs[(int)TSide.Right] = value; }
        }

        #endregion

        #region - Instruments -

        /// <summary>
        /// Simulates an instrument of the selected product on each side that has one. With
        /// aLoadDataFromSession the instruments take the parameters of the loaded session.
        /// </summary>
        public void Simulate(bool aLoadDataFromSession)
        {
            Close();
            ProgInterface.Type = TProgInterfaceType.Simulation;
            ClearInstruments();
            for (int lSide = 0; lSide < 2; lSide++)
            {
                TProductSpecification lProduct = m_Products[m_SelectedProductIDs[lSide]];
                if (lProduct != null && m_Circuits[lProduct.CircuitID] != null)
                    m_Instruments[lSide] = DetectAndRead(m_Circuits[lProduct.CircuitID], (TSide)lSide);
                if (aLoadDataFromSession)
                    LoadSessionParams((TSide)lSide);
            }
            AfterInstrumentsChanged();
        }

        /// <summary>
        /// Looks for an instrument on each side through the programming interface, trying the
        /// circuits the registry detects automatically, and reads the ones found.
        /// </summary>
        public void AutoDetectAndRead()
        {
            Close();
            ClearInstruments();
            for (int lSide = 0; lSide < 2; lSide++)
                foreach (TSupportedCircuit lCircuit in m_Circuits.AutoDetectList)
                {
                    m_Instruments[lSide] = DetectAndRead(lCircuit, (TSide)lSide);
                    if (m_Instruments[lSide].WasDetected)
                        break;
                }
            AfterInstrumentsChanged();
        }

        /// <summary>
        /// Closes the programming interface of the instruments; they stay as they are.
        /// </summary>
        public void Close()
        {
            foreach (THearingInstrument lInstrument in m_Instruments.Where(a_Instrument => a_Instrument.WasDetected))
                lInstrument.Circuit.CloseProgInterface();
            ProgInterface.State = TProgInterfaceState.Closed;
        }

        /// <summary>
        /// Starts a new session without instruments, environments or audiograms.
        /// </summary>
        public void ResetFittingSession()
        {
            Close();
            ClearInstruments();
            DetectedResults = TInstrumentDetectedResults.None;
            CurrentFittingSession = new TFittingSession();
            AutofitEnvironments = new TAutofitEnvironment[][] { NewEnvironments(), NewEnvironments() };
            m_SessionParams = new DataRow[2];
        }

        public TCircuitErrors SelectMemory(TSide aSide, UInt16 aMemory)
        {
            THearingInstrument lInstrument = m_Instruments[(int)aSide];
            if (!lInstrument.WasDetected)
                return TCircuitErrors.NoInstrument;
            TCircuitErrors lResult = lInstrument.Circuit.ChangeMemoryTo(aMemory);
            HookParameters(aSide);
            RaiseNotify(OnMemoryChange, aSide, lResult);
            return lResult;
        }

        public TCircuitErrors Mute(TSide aSide, bool aMute)
        {
            THearingInstrument lInstrument = m_Instruments[(int)aSide];
            return !lInstrument.WasDetected ? TCircuitErrors.NoInstrument : lInstrument.Circuit.Mute(aMute);
        }

        /// <summary>
        /// Fits memory aMemory of one side for an environment from the patient's audiogram, the
        /// memory being fitted shown (not played) meanwhile.
        /// </summary>
        public TCircuitErrors Autofit(TSide aSide, UInt16 aMemory, TAutofitEnvironment anEnvironment, bool aHasTelecoil)
        {
            THearingInstrument lInstrument = m_Instruments[(int)aSide];
            if (!lInstrument.WasDetected)
                return TCircuitErrors.NoInstrument;
            UInt16 lActiveMemory = lInstrument.ActiveMemory;
            TCircuitErrors lResult = lInstrument.Circuit.ChangeMemoryTo(aMemory, true);
            if (lResult != TCircuitErrors.None)
                return lResult;
            try
            {
                // One ear's fitting is not made on the other, linked or not.
                lInstrument.TriggerParameterChanges = false;
                PreparePrescription(aSide, DetectedResults);
                new TAutofit().Execute(lInstrument, anEnvironment, aHasTelecoil);
            }
            finally
            {
                lInstrument.TriggerParameterChanges = true;
                lInstrument.Circuit.ChangeMemoryTo(lActiveMemory, true);
                HookParameters(aSide);
            }
            RaiseNotify(OnResponseCurveChange, aSide);
            return TCircuitErrors.None;
        }

        /// <summary>
        /// The response at average input (60 dB) in each TFreq10 band with every gain of the
        /// active memory at its minimum (row 0) and then at its maximum (row 1). The gains stay at
        /// their maximum, so the instrument needs fitting again.
        /// </summary>
        public int[][] GetFittingRange(TSide aSide)
        {
            THearingInstrument lInstrument = m_Instruments[(int)aSide];
            TFreq10[] lFreqs = (TFreq10[])Enum.GetValues(typeof(TFreq10));
            int[][] lRange = new int[2][];
            for (int lRow = 0; lRow < 2; lRow++)
            {
                lRange[lRow] = new int[lFreqs.Length];
                if (!lInstrument.WasDetected)
                    continue;
                foreach (TParameter lParam in lInstrument.ParametersMemory)
                    if (lParam.Name.IndexOf("gain", StringComparison.OrdinalIgnoreCase) >= 0 && lParam.IsEnabled && !lParam.IsReferenceParameter)
                        lParam.Value = lRow == 0 ? lParam.Min : lParam.Max;
                for (int lFreq = 0; lFreq < lFreqs.Length; lFreq++)
                    lRange[lRow][lFreq] = (int)Math.Round(lInstrument.GetFreqResponse((UInt16)TCurves.Average, (UInt16)TTypeTools.GetFreq(lFreqs[lFreq]), true, lFreq == 0));
            }
            return lRange;
        }

        /// <summary>
        /// Writes the settings of each instrument (every memory, configuration and custom
        /// parameter with its value) as XML to aFileName, or to CircuitSettings.xml in the
        /// user's documents when it is empty. False when there is no instrument or the file
        /// cannot be written.
        /// </summary>
        public bool ExportCircuitSettings(string aFileName)
        {
            try
            {
                if (String.IsNullOrEmpty(aFileName))
                    aFileName = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.MyDocuments), "CircuitSettings.xml");
                XElement lSettings = new XElement("CircuitSettings");
                for (int lSide = 0; lSide < 2; lSide++)
                {
                    THearingInstrument lInstrument = m_Instruments[lSide];
                    if (lInstrument.WasDetected)
                        lSettings.Add(new XElement("Instrument", new XAttribute("Side", (TSide)lSide), new XAttribute("Circuit", lInstrument.CircuitID),
                            new XAttribute("Product", GetDetectedProductID((TSide)lSide)), new XAttribute("SerialNumber", lInstrument.Circuit.SerialNumber),
                            GetMemoriesXml(lInstrument), GetParametersXml("Config", lInstrument.ParametersConfig), GetParametersXml("Custom", lInstrument.ParametersCustom)));
                }
                new XDocument(lSettings).Save(aFileName);
                return lSettings.HasElements;
            }
            catch (Exception ex)
            {
                TAppLog.LogException("TFittingModule.ExportCircuitSettings", ex, "JALTENIX.Log.txt");
                return false;
            }
        }

        #endregion

        #region - Session -

        /// <summary>
        /// Saves the session for the patient: a FITTINGSESSION row with the session's notes, and an
        /// INSTRUMENTPARAMS row for each instrument with its product, memory environments and
        /// parameters. Returns the session's RecID, -1 when it could not be saved.
        /// </summary>
        public int SaveFittingSession(int aPatientRecID)
        {
            FbCommand lInsert = new FbCommand("INSERT INTO FittingSession (FitSessionRecID, PatientRecID, Notes) VALUES (NULL, @PatientRecID, @Notes) RETURNING FitSessionRecID");
            lInsert.Parameters.Add("@PatientRecID", aPatientRecID);
            lInsert.Parameters.Add("@Notes", CurrentFittingSession.Notes);
            object lRecID = new TEzDatabase5().RunScalarQuery(lInsert);
            if (lRecID == null)
                return -1;
            CurrentFittingSession.RecID = Convert.ToInt32(lRecID);

            INSTRUMENTPARAMSTableAdapter lAdapter = new INSTRUMENTPARAMSTableAdapter();
            for (int lSide = 0; lSide < 2; lSide++)
            {
                THearingInstrument lInstrument = m_Instruments[lSide];
                if (!lInstrument.WasDetected)
                    continue;
                short[] lEnvironments = AutofitEnvironments[lSide].Select(a_Environment => (short)a_Environment).ToArray();
                lAdapter.Insert(TDatabaseModule.GetNextInstrumentParamsRecID(), CurrentFittingSession.RecID, GetDetectedProductID((TSide)lSide).ToString(),
                    (short)lSide, Truncate(lInstrument.Specification.Name, 25), Truncate(lInstrument.Circuit.SerialNumber, 12), (short)lInstrument.MaxMemories,
                    lEnvironments[0], lEnvironments[1], lEnvironments[2], lEnvironments[3], lEnvironments[4], PARAMS_DATA_FORMAT,
                    ToBytes(GetParametersXml("Config", lInstrument.ParametersConfig)), ToBytes(GetParametersXml("Custom", lInstrument.ParametersCustom)),
                    ToBytes(GetMemoriesXml(lInstrument)));
            }
            return CurrentFittingSession.RecID;
        }

        /// <summary>
        /// Loads the patient's last saved session (the session aFitSessionRecID when one is given,
        /// as ezFIT's session list does): its products become the selected ones and its notes and
        /// memory environments the current ones; Simulate(true) then gives the instruments its
        /// parameters. False when the patient has no session.
        /// </summary>
        public bool LoadFittingSession(int aPatientRecID, int aFitSessionRecID = -1)
        {
            TEzDatabase5 lDb = new TEzDatabase5();
            FbCommand lLast = new FbCommand("SELECT MAX(FitSessionRecID) FROM FittingSession WHERE PatientRecID = @PatientRecID");
            lLast.Parameters.Add("@PatientRecID", aPatientRecID);
            object lRecID = (aFitSessionRecID >= 0) ? aFitSessionRecID : lDb.RunScalarQuery(lLast);
            if (lRecID == null || lRecID is DBNull)
                return false;
            FbCommand lParams = new FbCommand("SELECT * FROM InstrumentParams WHERE FitSessionRecID = @FitSessionRecID");
            lParams.Parameters.Add("@FitSessionRecID", Convert.ToInt32(lRecID));
            DataTable lTable = lDb.QueryDataTable(lParams);

            CurrentFittingSession.RecID = Convert.ToInt32(lRecID);
            FbCommand lNotes = new FbCommand("SELECT Notes FROM FittingSession WHERE FitSessionRecID = @FitSessionRecID");
            lNotes.Parameters.Add("@FitSessionRecID", CurrentFittingSession.RecID);
            CurrentFittingSession.Notes = Convert.ToString(lDb.RunScalarQuery(lNotes));
            m_SessionParams = new DataRow[2];
            foreach (DataRow lRow in lTable.Rows)
            {
                int lSide = Convert.ToInt32(lRow["EARSIDE"]);
                m_SessionParams[lSide] = lRow;
                m_SelectedProductIDs[lSide] = (TProductID)Enum.Parse(typeof(TProductID), lRow["PRODUCTCODE"].ToString());
                for (int lMemory = 0; lMemory < SESSION_MEMORIES; lMemory++)
                    AutofitEnvironments[lSide][lMemory] = (TAutofitEnvironment)Convert.ToInt32(lRow["AUTOFITENV" + (lMemory + 1)]);
            }
            return lTable.Rows.Count > 0;
        }

        /// <summary>
        /// Whether the instrument of aSide was read holding an audiogram other than anAudiogram,
        /// the two compared at the precision the instrument keeps thresholds in.
        /// </summary>
        public bool IsOtherAudiogramRead(TSide aSide, JALTENIX.Patient.AudiologicalInfo.TAudiogram anAudiogram)
        {
            JALTENIX.Patient.AudiologicalInfo.TAudiogram lRead = InstrumentAudiograms[(int)aSide];
            return lRead != null && !lRead.IsEmpty() && !lRead.StimulusUninterpolated.SequenceEqual(m_Instruments[(int)aSide].Circuit.GetStoredThresholds(anAudiogram));
        }

        #endregion

        #region - Helpers -

        /// <summary>
        /// Gives the instrument of aSide its prescription, prescribed from the session's
        /// audiogram of that ear for the sides detected.
        /// </summary>
        internal void PreparePrescription(TSide aSide, TInstrumentDetectedResults aDetectedResults)
        {
            THearingInstrument lInstrument = m_Instruments[(int)aSide];
            TPrescription lPrescription = m_Prescriptions[(int)aSide];
            lInstrument.Circuit.Audiogram = CurrentFittingSession.AudiogramAC[(int)aSide];
            lInstrument.Prescription = lPrescription;
            lPrescription.DetectedSide = aDetectedResults;
            lPrescription.SetPrescriptionData(lInstrument.Style, lInstrument.Audiogram.StimulusInterpolated, lInstrument.Channels, lInstrument.AutofitAlgorithm);
        }

        private TProductID GetDetectedProductID(TSide aSide)
        {
            THearingInstrument lInstrument = m_Instruments[(int)aSide];
            if (!lInstrument.WasDetected)
                return TProductID.prod_Unknown;
            return IsSimulation ? m_SelectedProductIDs[(int)aSide] : lInstrument.DetectedProductID;
        }

        /// <summary>
        /// The instrument of aCircuit on aSide, detected and read (in simulation the product
        /// selected for that side); one without a circuit when it is not there.
        /// </summary>
        private THearingInstrument DetectAndRead(TSupportedCircuit aCircuit, TSide aSide)
        {
            try
            {
                THearingInstrument lInstrument = new THearingInstrument(aCircuit.FileName, aCircuit.ClassName, ProgInterface.Type, aSide);
                lInstrument.Circuit.SimulatedProductID = m_SelectedProductIDs[(int)aSide];
                if (lInstrument.Detect() == TCircuitErrors.None && lInstrument.Read() == TCircuitErrors.None)
                    return lInstrument;
                // Both ears share the library and the programming box: they stay open for an
                // instrument of the same circuit found on the other ear.
                if (!m_Instruments.Any(a_Instrument => a_Instrument.WasDetected && a_Instrument.Circuit.GetType() == lInstrument.Circuit.GetType()))
                    lInstrument.Circuit.CloseProgInterface();
            }
            catch (Exception ex)
            {
                TAppLog.LogException("TFittingModule.DetectAndRead", ex, "JALTENIX.Log.txt");
            }
            return new THearingInstrument(aSide);
        }

        private void ClearInstruments()
        {
            for (int lSide = 0; lSide < 2; lSide++)
                m_Instruments[lSide] = new THearingInstrument((TSide)lSide);
        }

        /// <summary>
        /// Takes over the new instruments: product, prescription and audiogram, the change
        /// notices of their parameters, and tells the listeners.
        /// </summary>
        private void AfterInstrumentsChanged()
        {
            bool lLeft = m_Instruments[(int)TSide.Left].WasDetected, lRight = m_Instruments[(int)TSide.Right].WasDetected;
            DetectedResults = (lLeft && lRight) ? TInstrumentDetectedResults.Both : lLeft ? TInstrumentDetectedResults.Left
                : lRight ? TInstrumentDetectedResults.Right : TInstrumentDetectedResults.None;
            ProgInterface.State = (lLeft || lRight) ? TProgInterfaceState.Initialized : TProgInterfaceState.Closed;
            for (int lSide = 0; lSide < 2; lSide++)
            {
                THearingInstrument lInstrument = m_Instruments[lSide];
                InstrumentAudiograms[lSide] = lInstrument.WasDetected ? lInstrument.Audiogram : null;
                if (!lInstrument.WasDetected)
                    continue;
                lInstrument.Specification = m_Products[GetDetectedProductID((TSide)lSide)] ?? new TProductSpecification();
                if (lInstrument.Circuit.PrescriptionType != TPrescriptionType.Undefined)
                    m_Prescriptions[lSide].Type = lInstrument.Circuit.PrescriptionType;
                PreparePrescription((TSide)lSide, DetectedResults);
                HookParameters((TSide)lSide);
                lInstrument.OnParametersRebuilt += Instrument_OnParametersRebuilt;
                RaiseNotify(OnAfterAutoDetect, (TSide)lSide);
                RaiseNotify(OnTargetCurveChange, (TSide)lSide);
                RaiseNotify(OnResponseCurveChange, (TSide)lSide);
            }
        }

        /// <summary>
        /// Gives the instrument of aSide the parameters of the loaded session: memory count,
        /// configuration, custom and each memory's parameters.
        /// </summary>
        private void LoadSessionParams(TSide aSide)
        {
            THearingInstrument lInstrument = m_Instruments[(int)aSide];
            DataRow lRow = m_SessionParams[(int)aSide];
            if (!lInstrument.WasDetected || lRow == null)
                return;
            lInstrument.Circuit.MaxMemories = Convert.ToUInt16(lRow["MAXMEMORIES"]);
            SetParameterValues(lInstrument.ParametersConfig, FromBytes(lRow["PARAMSCONFIG"]));
            SetParameterValues(lInstrument.ParametersCustom, FromBytes(lRow["PARAMSCUSTOM"]));
            UInt16 lActiveMemory = lInstrument.ActiveMemory;
            foreach (XElement lMemory in FromBytes(lRow["PARAMSMEMORY"]).Elements("Memory"))
                if (lInstrument.Circuit.ChangeMemoryTo((UInt16)(int)lMemory.Attribute("Number"), true) == TCircuitErrors.None)
                    SetParameterValues(lInstrument.ParametersMemory, lMemory);
            lInstrument.Circuit.ChangeMemoryTo(lActiveMemory, true);
        }

        private static void SetParameterValues(TParameterList aParameters, XElement aValues)
        {
            foreach (XElement lValue in aValues.Elements("Parameter"))
            {
                TParameter lParam = aParameters[(string)lValue.Attribute("Name")];
                UInt16 lNewValue = (UInt16)(int)lValue.Attribute("Value");
                if (lParam != null && lParam.Value != lNewValue)
                    lParam.Value = lNewValue;
            }
        }

        private static XElement GetParametersXml(string aName, TParameterList aParameters)
        {
            return new XElement(aName, (aParameters ?? new TParameterList()).Select(a_Param => new XElement("Parameter",
                new XAttribute("Name", a_Param.Name), new XAttribute("Value", a_Param.Value), new XAttribute("DisplayValue", a_Param.DisplayValue))));
        }

        /// <summary>
        /// The parameters of every memory the circuit has.
        /// </summary>
        private static XElement GetMemoriesXml(THearingInstrument anInstrument)
        {
            return new XElement("Memories", Enumerable.Range(0, anInstrument.Circuit.MaxMemoriesSupported).Select(a_Memory =>
            {
                XElement lMemory = GetParametersXml("Memory", anInstrument.Circuit.GetParamMemory((UInt16)a_Memory));
                lMemory.SetAttributeValue("Number", a_Memory);
                return lMemory;
            }));
        }

        private static byte[] ToBytes(XElement anElement)
        {
            return Encoding.UTF8.GetBytes(anElement.ToString(SaveOptions.DisableFormatting));
        }

        private static XElement FromBytes(object aBlob)
        {
            return aBlob is byte[] ? XElement.Parse(Encoding.UTF8.GetString((byte[])aBlob)) : new XElement("Parameters");
        }

        private static string Truncate(string aText, int aLength)
        {
            aText = aText ?? "";
            return aText.Length > aLength ? aText.Substring(0, aLength) : aText;
        }

        private static TAutofitEnvironment[] NewEnvironments()
        {
            return Enumerable.Repeat(TAutofitEnvironment.Undefined, SESSION_MEMORIES).ToArray();
        }

        /// <summary>
        /// Hands every parameter change of the instrument on as a change of its response curve,
        /// and of its target curves for a parameter the prescription depends on. The lists are
        /// built anew when the memory changes, so this runs again after each change.
        /// </summary>
        private void HookParameters(TSide aSide)
        {
            THearingInstrument lInstrument = m_Instruments[(int)aSide];
            if (!lInstrument.WasDetected)
                return;
            TParameter.OnNotifyHandler lHandler = aSide == TSide.Left ? new TParameter.OnNotifyHandler(LeftParameter_OnChanged) : RightParameter_OnChanged;
            foreach (TParameter lParam in lInstrument.Parameters)
            {
                lParam.OnChanged -= lHandler;
                lParam.OnChanged += lHandler;
            }
        }

        /// <summary>
        /// A copy, swap or memory change made on the instrument itself built its shown parameters
        /// anew.
        /// </summary>
        private void Instrument_OnParametersRebuilt(object sender, EventArgs e)
        {
            HookParameters(((THearingInstrument)sender).EarSide);
        }

        private bool LeftParameter_OnChanged(TParameter sender, TParamEventArgs e)
        {
            return Parameter_OnChanged(TSide.Left, sender);
        }

        private bool RightParameter_OnChanged(TParameter sender, TParamEventArgs e)
        {
            return Parameter_OnChanged(TSide.Right, sender);
        }

        /// <summary>
        /// With the ears linked a change of one ear's memory parameter (unless made without
        /// linking) is made on the other ear's parameter of that name too.
        /// </summary>
        private bool Parameter_OnChanged(TSide aSide, TParameter aParam)
        {
            THearingInstrument lInstrument = m_Instruments[(int)aSide];
            if (InstrumentsLinked && aParam.ParamLinking && lInstrument.TriggerParameterChanges && lInstrument.ParametersMemory.Contains(aParam))
                LinkParameter(m_Instruments[1 - (int)aSide], aParam);
            if (lInstrument.TriggerResponseCurveChanges)
                RaiseNotify(OnResponseCurveChange, aSide);
            if (lInstrument.TriggerTargetCurveChanges && aParam.UpdatePrescriptionCurves)
                RaiseNotify(OnTargetCurveChange, aSide);
            return true;
        }

        /// <summary>
        /// Moves anInstrument's parameter named as aParam by the step aParam made (to aParam's
        /// value for an absolute link), within its range and without linking it back.
        /// </summary>
        private static void LinkParameter(THearingInstrument anInstrument, TParameter aParam)
        {
            TParameter lLinked = anInstrument.ParametersMemory[aParam.Name];
            if (lLinked == null)
                return;
            int lValue = aParam.LinkingType == TParamLinkType.Absolute ? aParam.Value : lLinked.Value + aParam.Value - aParam.PreviousValue;
            lValue = Math.Max(lLinked.Min, Math.Min(lLinked.Max, lValue));
            if (lValue != lLinked.Value)
                anInstrument.ParametersMemory[aParam.Name, false].Value = (UInt16)lValue;
        }

        private void RaiseNotify(OnNotifyHandler aHandler, TSide aSide, TCircuitErrors aCircuitError = TCircuitErrors.None)
        {
            if (aHandler != null)
                aHandler(this, new TInstrumentEventArgs { EarSideArgs = aSide == TSide.Right ? TProgInterfaceSide.Right : TProgInterfaceSide.Left, CircuitError = aCircuitError });
        }

        #endregion
    }
}
