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
                bool l_Right = m_ActiveInstrumentSide == TActiveInstrumentSide.Right || DetectedResults == TInstrumentDetectedResults.Right;
                return m_Instruments[(int)(l_Right ? TSide.Right : TSide.Left)];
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
            for (int l_Side = 0; l_Side < 2; l_Side++)
            {
                TProductSpecification l_Product = m_Products[m_SelectedProductIDs[l_Side]];
                if (l_Product != null && m_Circuits[l_Product.CircuitID] != null)
                    m_Instruments[l_Side] = DetectAndRead(m_Circuits[l_Product.CircuitID], (TSide)l_Side);
                if (aLoadDataFromSession)
                    LoadSessionParams((TSide)l_Side);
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
            for (int l_Side = 0; l_Side < 2; l_Side++)
                foreach (TSupportedCircuit l_Circuit in m_Circuits.AutoDetectList)
                {
                    m_Instruments[l_Side] = DetectAndRead(l_Circuit, (TSide)l_Side);
                    if (m_Instruments[l_Side].WasDetected)
                        break;
                }
            AfterInstrumentsChanged();
        }

        /// <summary>
        /// Closes the programming interface of the instruments; they stay as they are.
        /// </summary>
        public void Close()
        {
            foreach (THearingInstrument l_Instrument in m_Instruments.Where(a_Instrument => a_Instrument.WasDetected))
                l_Instrument.Circuit.CloseProgInterface();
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
            THearingInstrument l_Instrument = m_Instruments[(int)aSide];
            if (!l_Instrument.WasDetected)
                return TCircuitErrors.NoInstrument;
            TCircuitErrors l_Result = l_Instrument.Circuit.ChangeMemoryTo(aMemory);
            HookParameters(aSide);
            RaiseNotify(OnMemoryChange, aSide, l_Result);
            return l_Result;
        }

        public TCircuitErrors Mute(TSide aSide, bool aMute)
        {
            THearingInstrument l_Instrument = m_Instruments[(int)aSide];
            return !l_Instrument.WasDetected ? TCircuitErrors.NoInstrument : l_Instrument.Circuit.Mute(aMute);
        }

        /// <summary>
        /// Fits memory aMemory of one side for an environment from the patient's audiogram, the
        /// memory being fitted shown (not played) meanwhile.
        /// </summary>
        public TCircuitErrors Autofit(TSide aSide, UInt16 aMemory, TAutofitEnvironment anEnvironment, bool aHasTelecoil)
        {
            THearingInstrument l_Instrument = m_Instruments[(int)aSide];
            if (!l_Instrument.WasDetected)
                return TCircuitErrors.NoInstrument;
            UInt16 l_ActiveMemory = l_Instrument.ActiveMemory;
            TCircuitErrors l_Result = l_Instrument.Circuit.ChangeMemoryTo(aMemory, true);
            if (l_Result != TCircuitErrors.None)
                return l_Result;
            try
            {
                // One ear's fitting is not made on the other, linked or not.
                l_Instrument.TriggerParameterChanges = false;
                PreparePrescription(aSide, DetectedResults);
                new TAutofit().Execute(l_Instrument, anEnvironment, aHasTelecoil);
            }
            finally
            {
                l_Instrument.TriggerParameterChanges = true;
                l_Instrument.Circuit.ChangeMemoryTo(l_ActiveMemory, true);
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
            THearingInstrument l_Instrument = m_Instruments[(int)aSide];
            TFreq10[] l_Freqs = (TFreq10[])Enum.GetValues(typeof(TFreq10));
            int[][] l_Range = new int[2][];
            for (int l_Row = 0; l_Row < 2; l_Row++)
            {
                l_Range[l_Row] = new int[l_Freqs.Length];
                if (!l_Instrument.WasDetected)
                    continue;
                foreach (TParameter l_Param in l_Instrument.ParametersMemory)
                    if (l_Param.Name.IndexOf("gain", StringComparison.OrdinalIgnoreCase) >= 0 && l_Param.IsEnabled && !l_Param.IsReferenceParameter)
                        l_Param.Value = l_Row == 0 ? l_Param.Min : l_Param.Max;
                for (int l_Freq = 0; l_Freq < l_Freqs.Length; l_Freq++)
                    l_Range[l_Row][l_Freq] = (int)Math.Round(l_Instrument.GetFreqResponse((UInt16)TCurves.Average, (UInt16)TTypeTools.GetFreq(l_Freqs[l_Freq]), true, l_Freq == 0));
            }
            return l_Range;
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
                XElement l_Settings = new XElement("CircuitSettings");
                for (int l_Side = 0; l_Side < 2; l_Side++)
                {
                    THearingInstrument l_Instrument = m_Instruments[l_Side];
                    if (l_Instrument.WasDetected)
                        l_Settings.Add(new XElement("Instrument", new XAttribute("Side", (TSide)l_Side), new XAttribute("Circuit", l_Instrument.CircuitID),
                            new XAttribute("Product", GetDetectedProductID((TSide)l_Side)), new XAttribute("SerialNumber", l_Instrument.Circuit.SerialNumber),
                            GetMemoriesXml(l_Instrument), GetParametersXml("Config", l_Instrument.ParametersConfig), GetParametersXml("Custom", l_Instrument.ParametersCustom)));
                }
                new XDocument(l_Settings).Save(aFileName);
                return l_Settings.HasElements;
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
            FbCommand l_Insert = new FbCommand("INSERT INTO FittingSession (FitSessionRecID, PatientRecID, Notes) VALUES (NULL, @PatientRecID, @Notes) RETURNING FitSessionRecID");
            l_Insert.Parameters.Add("@PatientRecID", aPatientRecID);
            l_Insert.Parameters.Add("@Notes", CurrentFittingSession.Notes);
            object l_RecID = new TEzDatabase5().RunScalarQuery(l_Insert);
            if (l_RecID == null)
                return -1;
            CurrentFittingSession.RecID = Convert.ToInt32(l_RecID);

            INSTRUMENTPARAMSTableAdapter l_Adapter = new INSTRUMENTPARAMSTableAdapter();
            for (int l_Side = 0; l_Side < 2; l_Side++)
            {
                THearingInstrument l_Instrument = m_Instruments[l_Side];
                if (!l_Instrument.WasDetected)
                    continue;
                short[] l_Environments = AutofitEnvironments[l_Side].Select(a_Environment => (short)a_Environment).ToArray();
                l_Adapter.Insert(TDatabaseModule.GetNextInstrumentParamsRecID(), CurrentFittingSession.RecID, GetDetectedProductID((TSide)l_Side).ToString(),
                    (short)l_Side, Truncate(l_Instrument.Specification.Name, 25), Truncate(l_Instrument.Circuit.SerialNumber, 12), (short)l_Instrument.MaxMemories,
                    l_Environments[0], l_Environments[1], l_Environments[2], l_Environments[3], l_Environments[4], PARAMS_DATA_FORMAT,
                    ToBytes(GetParametersXml("Config", l_Instrument.ParametersConfig)), ToBytes(GetParametersXml("Custom", l_Instrument.ParametersCustom)),
                    ToBytes(GetMemoriesXml(l_Instrument)));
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
            TEzDatabase5 l_Db = new TEzDatabase5();
            FbCommand l_Last = new FbCommand("SELECT MAX(FitSessionRecID) FROM FittingSession WHERE PatientRecID = @PatientRecID");
            l_Last.Parameters.Add("@PatientRecID", aPatientRecID);
            object l_RecID = (aFitSessionRecID >= 0) ? aFitSessionRecID : l_Db.RunScalarQuery(l_Last);
            if (l_RecID == null || l_RecID is DBNull)
                return false;
            FbCommand l_Params = new FbCommand("SELECT * FROM InstrumentParams WHERE FitSessionRecID = @FitSessionRecID");
            l_Params.Parameters.Add("@FitSessionRecID", Convert.ToInt32(l_RecID));
            DataTable l_Table = l_Db.QueryDataTable(l_Params);

            CurrentFittingSession.RecID = Convert.ToInt32(l_RecID);
            FbCommand l_Notes = new FbCommand("SELECT Notes FROM FittingSession WHERE FitSessionRecID = @FitSessionRecID");
            l_Notes.Parameters.Add("@FitSessionRecID", CurrentFittingSession.RecID);
            CurrentFittingSession.Notes = Convert.ToString(l_Db.RunScalarQuery(l_Notes));
            m_SessionParams = new DataRow[2];
            foreach (DataRow l_Row in l_Table.Rows)
            {
                int l_Side = Convert.ToInt32(l_Row["EARSIDE"]);
                m_SessionParams[l_Side] = l_Row;
                m_SelectedProductIDs[l_Side] = (TProductID)Enum.Parse(typeof(TProductID), l_Row["PRODUCTCODE"].ToString());
                for (int l_Memory = 0; l_Memory < SESSION_MEMORIES; l_Memory++)
                    AutofitEnvironments[l_Side][l_Memory] = (TAutofitEnvironment)Convert.ToInt32(l_Row["AUTOFITENV" + (l_Memory + 1)]);
            }
            return l_Table.Rows.Count > 0;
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
            THearingInstrument l_Instrument = m_Instruments[(int)aSide];
            TPrescription l_Prescription = m_Prescriptions[(int)aSide];
            l_Instrument.Circuit.Audiogram = CurrentFittingSession.AudiogramAC[(int)aSide];
            l_Instrument.Prescription = l_Prescription;
            l_Prescription.DetectedSide = aDetectedResults;
            l_Prescription.SetPrescriptionData(l_Instrument.Style, l_Instrument.Audiogram.StimulusInterpolated, l_Instrument.Channels, l_Instrument.AutofitAlgorithm);
        }

        private TProductID GetDetectedProductID(TSide aSide)
        {
            THearingInstrument l_Instrument = m_Instruments[(int)aSide];
            if (!l_Instrument.WasDetected)
                return TProductID.prod_Unknown;
            return IsSimulation ? m_SelectedProductIDs[(int)aSide] : l_Instrument.DetectedProductID;
        }

        /// <summary>
        /// The instrument of aCircuit on aSide, detected and read (in simulation the product
        /// selected for that side); one without a circuit when it is not there.
        /// </summary>
        private THearingInstrument DetectAndRead(TSupportedCircuit aCircuit, TSide aSide)
        {
            try
            {
                THearingInstrument l_Instrument = new THearingInstrument(aCircuit.FileName, aCircuit.ClassName, ProgInterface.Type, aSide);
                l_Instrument.Circuit.SimulatedProductID = m_SelectedProductIDs[(int)aSide];
                if (l_Instrument.Detect() == TCircuitErrors.None && l_Instrument.Read() == TCircuitErrors.None)
                    return l_Instrument;
                // Both ears share the library and the programming box: they stay open for an
                // instrument of the same circuit found on the other ear.
                if (!m_Instruments.Any(a_Instrument => a_Instrument.WasDetected && a_Instrument.Circuit.GetType() == l_Instrument.Circuit.GetType()))
                    l_Instrument.Circuit.CloseProgInterface();
            }
            catch (Exception ex)
            {
                TAppLog.LogException("TFittingModule.DetectAndRead", ex, "JALTENIX.Log.txt");
            }
            return new THearingInstrument(aSide);
        }

        private void ClearInstruments()
        {
            for (int l_Side = 0; l_Side < 2; l_Side++)
                m_Instruments[l_Side] = new THearingInstrument((TSide)l_Side);
        }

        /// <summary>
        /// Takes over the new instruments: product, prescription and audiogram, the change
        /// notices of their parameters, and tells the listeners.
        /// </summary>
        private void AfterInstrumentsChanged()
        {
            bool l_Left = m_Instruments[(int)TSide.Left].WasDetected, l_Right = m_Instruments[(int)TSide.Right].WasDetected;
            DetectedResults = (l_Left && l_Right) ? TInstrumentDetectedResults.Both : l_Left ? TInstrumentDetectedResults.Left
                : l_Right ? TInstrumentDetectedResults.Right : TInstrumentDetectedResults.None;
            ProgInterface.State = (l_Left || l_Right) ? TProgInterfaceState.Initialized : TProgInterfaceState.Closed;
            for (int l_Side = 0; l_Side < 2; l_Side++)
            {
                THearingInstrument l_Instrument = m_Instruments[l_Side];
                InstrumentAudiograms[l_Side] = l_Instrument.WasDetected ? l_Instrument.Audiogram : null;
                if (!l_Instrument.WasDetected)
                    continue;
                l_Instrument.Specification = m_Products[GetDetectedProductID((TSide)l_Side)] ?? new TProductSpecification();
                if (l_Instrument.Circuit.PrescriptionType != TPrescriptionType.Undefined)
                    m_Prescriptions[l_Side].Type = l_Instrument.Circuit.PrescriptionType;
                PreparePrescription((TSide)l_Side, DetectedResults);
                HookParameters((TSide)l_Side);
                l_Instrument.OnParametersRebuilt += Instrument_OnParametersRebuilt;
                RaiseNotify(OnAfterAutoDetect, (TSide)l_Side);
                RaiseNotify(OnTargetCurveChange, (TSide)l_Side);
                RaiseNotify(OnResponseCurveChange, (TSide)l_Side);
            }
        }

        /// <summary>
        /// Gives the instrument of aSide the parameters of the loaded session: memory count,
        /// configuration, custom and each memory's parameters.
        /// </summary>
        private void LoadSessionParams(TSide aSide)
        {
            THearingInstrument l_Instrument = m_Instruments[(int)aSide];
            DataRow l_Row = m_SessionParams[(int)aSide];
            if (!l_Instrument.WasDetected || l_Row == null)
                return;
            l_Instrument.Circuit.MaxMemories = Convert.ToUInt16(l_Row["MAXMEMORIES"]);
            SetParameterValues(l_Instrument.ParametersConfig, FromBytes(l_Row["PARAMSCONFIG"]));
            SetParameterValues(l_Instrument.ParametersCustom, FromBytes(l_Row["PARAMSCUSTOM"]));
            UInt16 l_ActiveMemory = l_Instrument.ActiveMemory;
            foreach (XElement l_Memory in FromBytes(l_Row["PARAMSMEMORY"]).Elements("Memory"))
                if (l_Instrument.Circuit.ChangeMemoryTo((UInt16)(int)l_Memory.Attribute("Number"), true) == TCircuitErrors.None)
                    SetParameterValues(l_Instrument.ParametersMemory, l_Memory);
            l_Instrument.Circuit.ChangeMemoryTo(l_ActiveMemory, true);
        }

        private static void SetParameterValues(TParameterList aParameters, XElement aValues)
        {
            foreach (XElement l_Value in aValues.Elements("Parameter"))
            {
                TParameter l_Param = aParameters[(string)l_Value.Attribute("Name")];
                UInt16 l_NewValue = (UInt16)(int)l_Value.Attribute("Value");
                if (l_Param != null && l_Param.Value != l_NewValue)
                    l_Param.Value = l_NewValue;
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
                XElement l_Memory = GetParametersXml("Memory", anInstrument.Circuit.GetParamMemory((UInt16)a_Memory));
                l_Memory.SetAttributeValue("Number", a_Memory);
                return l_Memory;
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
            THearingInstrument l_Instrument = m_Instruments[(int)aSide];
            if (!l_Instrument.WasDetected)
                return;
            TParameter.OnNotifyHandler l_Handler = aSide == TSide.Left ? new TParameter.OnNotifyHandler(LeftParameter_OnChanged) : RightParameter_OnChanged;
            foreach (TParameter l_Param in l_Instrument.Parameters)
            {
                l_Param.OnChanged -= l_Handler;
                l_Param.OnChanged += l_Handler;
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
            THearingInstrument l_Instrument = m_Instruments[(int)aSide];
            if (InstrumentsLinked && aParam.ParamLinking && l_Instrument.TriggerParameterChanges && l_Instrument.ParametersMemory.Contains(aParam))
                LinkParameter(m_Instruments[1 - (int)aSide], aParam);
            if (l_Instrument.TriggerResponseCurveChanges)
                RaiseNotify(OnResponseCurveChange, aSide);
            if (l_Instrument.TriggerTargetCurveChanges && aParam.UpdatePrescriptionCurves)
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
