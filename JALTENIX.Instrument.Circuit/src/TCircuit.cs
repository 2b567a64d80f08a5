using System;
using System.Collections.Generic;
using JALTENIX.App.Types;
using JALTENIX.Patient.AudiologicalInfo;

namespace JALTENIX.Instrument.Circuit
{
    /// <summary>
    /// The base of every hearing instrument circuit (chip) driver: the state of one instrument, its
    /// parameter lists and the operations a fitting runs on it. The manufacturer bases (Ellevel,
    /// OnSemi) implement the operations over their vendor libraries.
    /// </summary>
    public abstract class TCircuit : ICloneable
    {
        #region - Fields -

        protected TProgInterfaceType m_ProgIntfaceType = TProgInterfaceType.Undefined;
        protected TProgInterfaceState m_ProgIntfaceState = TProgInterfaceState.Closed;
        protected TProgInterfaceSide m_ProgIntfaceSide = TProgInterfaceSide.Left;

        /// <summary>
        /// Memory numbers are zero-based. m_MaxMemories is how many the wearer can use, at most
        /// m_MaxMemoriesSupported.
        /// </summary>
        protected UInt16 m_ActiveMemory = 0;
        protected UInt16 m_FirstMemory = 0;
        protected UInt16 m_MaxMemories = 1;
        protected UInt16 m_MaxMemoriesSupported = 1;
        protected bool[] m_ModifiedMemories = new bool[1];

        protected TParameterList m_ParametersMemory = new TParameterList();
        protected TParameterList m_ParametersConfig = new TParameterList();
        protected TParameterList m_ParametersCustom = new TParameterList();
        protected bool m_SessionMemoryParametersLoaded = false;
        protected bool m_SessionConfigParametersLoaded = false;
        protected bool m_SessionCustomParametersLoaded = false;
        protected TParametersData m_ParametersData = new TParametersData();
        protected TWriteImmediately m_WriteImmediately = TWriteImmediately.ToInstrumentRAM;

        protected TInstrumentStyle m_InstrumentStyle = TInstrumentStyle.Undefined;
        protected TPowerMatrix m_PowerMatrix = TPowerMatrix.TPowerMatrixNone;
        protected TTubingType m_TubingType = TTubingType.notSet;
        protected TInstrumentStyleList m_InstrumentStyleAllList = new TInstrumentStyleList();
        protected List<string> m_InstrumentStyleTitles = new List<string>();

        protected TCircuitID m_CircuitID = TCircuitID.Unknown;
        protected TProductID m_DetectedProductID = TProductID.PRODUCTID_NONE;
        protected UInt16 m_Channels = 0;
        protected int m_FirmwareMajor = 0;
        protected int m_FirmwareMinor = 0;
        protected string m_SerialNumber = "";
        protected UInt16 m_ManufacturerID = 0;
        protected TAudiogram m_Audiogram = new TAudiogram();
        protected TPrescriptionType m_PrescriptionType = TPrescriptionType.Undefined;

        protected bool m_IsMuted = false;
        protected bool m_ExternalVC = false;
        protected bool m_IsDatalogSupported = false;
        protected UInt16 m_AutoTelecoilMemory = 0;

        protected bool m_HasBuiltInDirectionalMic = false;
        protected bool m_HasBuiltInExternalVC = false;
        protected bool m_HasBuiltInDigitalVC = false;
        protected bool m_HasBuiltInTelecoil = false;
        protected bool m_HasBuiltInAutoTelecoil = false;
        protected TMemAccessType m_MemoryAccessType = TMemAccessType.None;
        protected bool m_MemoryButtonEnabled = false;
        protected UInt16 m_BrandID = 0;
        protected UInt16 m_ProductStyleID = 0;
        protected UInt16 m_TubingLength = 0;
        protected UInt16 m_DomeSize = 0;
        protected UInt16 m_VentSize = 0;
        protected TExperienceLevel m_Acclimatization = TExperienceLevel.New;

        /// <summary>
        /// Shipping values of the fields above, put back by SetDefaults.
        /// </summary>
        protected bool m_Default_BuiltinDirectionalMic = false;
        protected bool m_Default_HasBuiltInExternalVC = false;
        protected bool m_Default_HasBuiltInDigitalVC = false;
        protected bool m_Default_HasBuiltInTelecoil = false;
        protected bool m_Default_HasBuiltInAutoTelecoil = false;
        protected TMemAccessType m_Default_MemoryAccessType = TMemAccessType.None;
        protected UInt16 m_Default_BrandID = 0;
        protected UInt16 m_Default_ProductStyleID = 0;
        protected TTubingType m_Default_TubingType = TTubingType.notSet;
        protected UInt16 m_Default_TubingLength = 0;
        protected UInt16 m_Default_DomeSize = 0;
        protected UInt16 m_Default_VentSize = 0;
        protected TPrescriptionType m_Default_PrescriptionType = TPrescriptionType.Undefined;

        #endregion

        #region - Properties -

        /// <summary>
        /// The memory, configuration and custom parameters in one list, in that order, built anew on
        /// each read so it always holds the current parameter objects. A name found in two lists
        /// gives the first.
        /// </summary>
        protected TParameterList m_Parameters
        {
            get
            {
                TParameterList l_Parameters = new TParameterList();
                foreach (TParameterList l_List in new TParameterList[] { m_ParametersMemory, m_ParametersConfig, m_ParametersCustom })
                    if (l_List != null)
                        foreach (TParameter l_Param in l_List)
                            l_Parameters.Add(l_Param);
                return l_Parameters;
            }
        }

        public TParameterList Parameters { get { return m_Parameters; } }
        public TParameterList ParametersMemory { get { return m_ParametersMemory; } }
        public TParameterList ParametersConfig { get { return m_ParametersConfig; } }
        public TParameterList ParametersCustom { get { return m_ParametersCustom; } }

        /// <summary>
        /// Set before the interface is opened; it decides how OpenProgInterface reaches the
        /// instrument.
        /// </summary>
        public TProgInterfaceType ProgIntfaceType
        {
            get { return m_ProgIntfaceType; }
            set { m_ProgIntfaceType = value; }
        }

        public TProgInterfaceSide ProgIntfaceSide { get { return m_ProgIntfaceSide; } }

        public UInt16 ActiveMemory { get { return m_ActiveMemory; } }

        /// <summary>
        /// Values outside 1..MaxMemoriesSupported are refused with an ArgumentException.
        /// </summary>
        public UInt16 MaxMemories
        {
            get { return m_MaxMemories; }
            set
            {
                if (value < 1 || value > m_MaxMemoriesSupported)
                    throw new ArgumentException(String.Format("MaxMemories: {0} is outside 1..{1}", value, m_MaxMemoriesSupported));
                m_MaxMemories = value;
            }
        }

        public UInt16 MaxMemoriesSupported { get { return m_MaxMemoriesSupported; } }

        /// <summary>
        /// Whether a parameter change is written to the instrument as it is made.
        /// </summary>
        public TWriteImmediately WriteImmediately
        {
            get { return m_WriteImmediately; }
            set { m_WriteImmediately = value; }
        }

        public TCircuitID CircuitID { get { return m_CircuitID; } }
        public TProductID DetectedProductID { get { return m_DetectedProductID; } }
        public UInt16 Channels { get { return m_Channels; } }
        public int FirmwareMajor { get { return m_FirmwareMajor; } }
        public int FirmwareMinor { get { return m_FirmwareMinor; } }
        public string SerialNumber { get { return m_SerialNumber; } }
        public TInstrumentStyle Style { get { return m_InstrumentStyle; } }
        public TPowerMatrix PowerMatrix { get { return m_PowerMatrix; } }
        public TTubingType TubingType { get { return m_TubingType; } }
        public TPrescriptionType PrescriptionType { get { return m_PrescriptionType; } }

        /// <summary>
        /// The audiogram kept with the instrument; saving writes it to the instrument.
        /// </summary>
        public TAudiogram Audiogram
        {
            get { return m_Audiogram; }
            set { m_Audiogram = value ?? new TAudiogram(); }
        }

        /// <summary>
        /// The product a simulated instrument is, set before Detect.
        /// </summary>
        public TProductID SimulatedProductID { get; set; }

        public bool IsMuted { get { return m_IsMuted; } }
        public bool ExternalVC { get { return m_ExternalVC; } }
        public bool IsDatalogSupported { get { return m_IsDatalogSupported; } }
        public UInt16 AutoTelecoilMemory { get { return m_AutoTelecoilMemory; } }
        public bool HasBuiltInDirectionalMic { get { return m_HasBuiltInDirectionalMic; } }
        public bool HasBuiltInDigitalVC { get { return m_HasBuiltInDigitalVC; } }
        public bool HasBuiltInAutoTelecoil { get { return m_HasBuiltInAutoTelecoil; } }
        public TMemAccessType MemoryAccessType { get { return m_MemoryAccessType; } }

        #endregion

        #region - Operations the manufacturer bases implement -

        public abstract TCircuitErrors OpenProgInterface(bool ForceOpen = false);

        public abstract TCircuitErrors CloseProgInterface(bool ForceClose = false);

        /// <summary>
        /// Finds the instrument on the open interface, checks it is this circuit and builds its
        /// parameter lists.
        /// </summary>
        public abstract TCircuitErrors Detect();

        /// <summary>
        /// Reads the instrument's settings into the parameter lists.
        /// </summary>
        public abstract TCircuitErrors Read(bool GetEEPROMData = true, bool LoadReadData = true);

        /// <summary>
        /// Makes a_MemoryNo the active memory. A simulated change only shows that memory's
        /// parameters and leaves the instrument playing the one it had.
        /// </summary>
        public abstract TCircuitErrors ChangeMemoryTo(UInt16 a_MemoryNo, bool SimulateMemoryChange = false);

        protected abstract TCircuitErrors SaveToRAM(TParamType a_ParamType = TParamType.Undefined);

        protected abstract TCircuitErrors SaveToEEPROM(short a_SaveType = -1, TParamType a_ParamType = TParamType.Undefined, bool SaveCustomParamToScratch = true);

        protected abstract TCircuitErrors SetMute(bool aMute);

        public abstract bool IsPlayToneSupported();

        public abstract bool IsTestToneSupported();

        public abstract TCircuitErrors PlayTone(Int16 Freq, Int16 Level, Int16 Duration);

        public abstract TCircuitErrors TestTone(Int16 numofbeeps);

        public abstract TCircuitErrors GetDatalog();

        public abstract TCircuitErrors ResetDatalog();

        /// <summary>
        /// The gain in dB at a_Frequency for a_InputLevel dB SPL input; a negative value when there
        /// is none. With a_InputResponse false the input level is added back (output level).
        /// </summary>
        public abstract double GetFreqResponse(UInt16 a_InputLevel, UInt16 a_Frequency, bool a_InputResponse = true, bool a_AlwaysGetlatestValues = false);

        public abstract TParameterList GetParamMemory(UInt16 srcMem);

        public abstract TParameterList GetParamCustom(UInt16 srcMem);

        #endregion

        #region - Operations with a default -

        public virtual TCircuitErrors SetProgInterfaceSide(TProgInterfaceSide newSide)
        {
            m_ProgIntfaceSide = newSide;
            return TCircuitErrors.None;
        }

        /// <summary>
        /// Sets the style and power matrix; a base that keeps product information per style reloads
        /// it when aLoadProductinfo is set.
        /// </summary>
        protected virtual bool SetInstrumentStyle(TInstrumentStyle aStyle, TPowerMatrix aPowerMatrix, bool aLoadProductinfo = true)
        {
            m_InstrumentStyle = aStyle;
            m_PowerMatrix = aPowerMatrix;
            return true;
        }

        /// <summary>
        /// Fills m_InstrumentStyleAllList and m_InstrumentStyleTitles; here with the current style
        /// only.
        /// </summary>
        protected virtual void SetInstrumentStyleList()
        {
            m_InstrumentStyleAllList.Clear();
            AddInstrumentStyle(m_InstrumentStyle, m_PowerMatrix);
        }

        protected virtual void RefreshStyles()
        {
            SetInstrumentStyleList();
        }

        protected virtual bool SerializeParameters(ref string SerializedData, TParamType aParamType)
        {
            SerializedData = "";
            return false;
        }

        protected virtual bool DeserializeParameters(string XMLstr, int VersionNo, TParamType aParamType)
        {
            return false;
        }

        public virtual bool LoadImportedProductInformation() { return false; }

        /// <summary>
        /// The thresholds of anAudiogram as the instrument keeps them; here as they are.
        /// </summary>
        public virtual int[] GetStoredThresholds(TAudiogram anAudiogram)
        {
            return anAudiogram.StimulusUninterpolated;
        }

        /// <summary>
        /// Here, for a driver without a copy of its own, the values are set parameter by
        /// parameter (SetMemoryValues).
        /// </summary>
        public virtual bool SwapMemoryParameters(UInt16 MemoryA, UInt16 MemoryB)
        {
            TParameterList l_ParamsA = GetParamMemory(MemoryA);
            return SetMemoryValues(GetParamMemory(MemoryB), MemoryA) && SetMemoryValues(l_ParamsA, MemoryB);
        }

        public virtual bool CopyMemorySettings(UInt16 MemoryFrom, UInt16 MemoryTo)
        {
            return SetMemoryValues(GetParamMemory(MemoryFrom), MemoryTo);
        }

        /// <summary>
        /// ParametersObjFrom is what ParametersMemoryObj of a circuit of the same kind gave. With
        /// MemoryFrom -1 every memory is copied to the memory of the same number.
        /// </summary>
        public virtual bool CopyMemorySettings(object ParametersObjFrom, short MemoryFrom = -1, short MemoryTo = -1)
        {
            TParameterList[] l_From = ParametersObjFrom as TParameterList[];
            if (l_From == null)
                return false;
            if (MemoryFrom >= 0)
                return MemoryFrom < l_From.Length && SetMemoryValues(l_From[MemoryFrom], (UInt16)(MemoryTo < 0 ? MemoryFrom : MemoryTo));
            bool l_Result = true;
            for (int l_Memory = 0; l_Memory < Math.Min(l_From.Length, m_MaxMemoriesSupported); l_Memory++)
                l_Result &= SetMemoryValues(l_From[l_Memory], (UInt16)l_Memory);
            return l_Result;
        }

        /// <summary>
        /// The parameters of every memory as they are now, indexed by memory number.
        /// </summary>
        public virtual object ParametersMemoryObj()
        {
            TParameterList[] l_Memories = new TParameterList[m_MaxMemoriesSupported];
            for (UInt16 l_Memory = 0; l_Memory < m_MaxMemoriesSupported; l_Memory++)
                l_Memories[l_Memory] = GetParamMemory(l_Memory);
            return l_Memories;
        }

        public virtual object ParametersConfigObj() { return null; }

        protected internal virtual void UpdateEQs(Int32 Freq, Int32 Gain) { }

        protected virtual void SetExternalVC_Position(UInt16 aValue) { }

        public virtual void SetZendevikParameters(TZendevikProgram aSelectedProgram, int aOrderNumber) { }

        public virtual TZendevikProgram GetStockProgram() { return TZendevikProgram.Unknown; }

        public virtual int GetZendevikOrderNumber() { return 0; }

        public virtual void SetupForDirectionalMicCalibration() { }

        public virtual void SetMicInputForDirectionalMicCalibration(TMicToCalibrate aMic) { }

        public virtual void SaveDirectionalMicCalibrationData(UInt16 CalculatedCalibrationInput, UInt16 CalculatedCalibrationValue, UInt16 DirectionalMicPortSpacing) { }

        public virtual Object Clone()
        {
            return this.MemberwiseClone();
        }

        #endregion

        #region - Helpers for the circuit drivers -

        /// <summary>
        /// Saves the instrument's settings: to its EEPROM, so they stay after power-off, or only to
        /// its RAM.
        /// </summary>
        public TCircuitErrors Save(bool aToEEPROM = true)
        {
            return aToEEPROM ? SaveToEEPROM() : SaveToRAM();
        }

        /// <summary>
        /// Mutes (or unmutes) the instrument's output; IsMuted follows when the instrument accepts.
        /// </summary>
        public TCircuitErrors Mute(bool aMute)
        {
            TCircuitErrors l_Result = SetMute(aMute);
            if (l_Result == TCircuitErrors.None)
                m_IsMuted = aMute;
            return l_Result;
        }

        /// <summary>
        /// Starts new, empty memory, configuration and custom lists (the base keeps no change
        /// history).
        /// </summary>
        protected void CreateParametersAndHistoryList()
        {
            m_ParametersMemory = new TParameterList();
            m_ParametersConfig = new TParameterList();
            m_ParametersCustom = new TParameterList();
        }

        /// <summary>
        /// Wires a parameter's handlers and adds it to a_ParamList. Without OnNotifyHandler the
        /// change goes to OnParameterChanging, the driver's own write of the value.
        /// </summary>
        protected void AddParameterSettings(TLib_ParameterData a_ParamData, TParameterList a_ParamList,
            TParameter.OnNotifyHandler OnNotifyHandler = null, TParameter.OnGetHandler OnGetHandler = null,
            TParameter.OnPreConditionHandler OnPreConditionHandler = null, TParameter.OnPostConditionHandler OnPostConditionHandler = null)
        {
            a_ParamData.OnChanging += OnNotifyHandler ?? OnParameterChanging;
            // The first of the driver's test and shipping values is the parameter's default.
            if (a_ParamData.m_TestValues.Count > 0)
                a_ParamData.rw_DefaultValue = a_ParamData.m_TestValues[0];
            if (a_ParamData.m_ShipValues.Count > 0)
                a_ParamData.rw_ShippingDefaultValue = a_ParamData.m_ShipValues[0];
            if (OnGetHandler != null)
                a_ParamData.OnGetMethod += OnGetHandler;
            if (OnPreConditionHandler != null)
                a_ParamData.OnPreCondition += OnPreConditionHandler;
            if (OnPostConditionHandler != null)
                a_ParamData.OnPostCondition += OnPostConditionHandler;
            a_ParamList.Add(a_ParamData);
        }

        /// <summary>
        /// The same under the parameter names that TAudion4's configuration list uses. It is generic
        /// only so that a call naming no handler takes the method above.
        /// </summary>
        protected void AddParameterSettings<T>(T a_ParamData, TParameterList a_ParamList,
            TParameter.OnNotifyHandler notifyHandler = null, TParameter.OnGetHandler getDataHandler = null,
            TParameter.OnPreConditionHandler preConditionHandler = null, TParameter.OnPostConditionHandler postConditionHandler = null) where T : TLib_ParameterData
        {
            AddParameterSettings((TLib_ParameterData)a_ParamData, a_ParamList, notifyHandler, getDataHandler, preConditionHandler, postConditionHandler);
        }

        /// <summary>
        /// Writes a changed parameter that has no handler of its own; true accepts the change.
        /// </summary>
        protected virtual bool OnParameterChanging(TParameter a_Param, TParamEventArgs e)
        {
            return true;
        }

        /// <summary>
        /// Display labels for raw values 0..a_Max, from a_From by a_Step (a_To only documents the
        /// end). Labels are whole numbers when a_Integer is set, else whole numbers or one decimal.
        /// </summary>
        protected List<string> CreateItemsList(double a_From, double a_To, double a_Step, double a_Max, bool a_Integer = false)
        {
            List<string> l_Items = new List<string>();
            for (int Index = 0; Index <= a_Max; Index++)
            {
                double l_Value = Math.Round(a_From + Index * a_Step, 2);
                l_Items.Add(a_Integer || l_Value == Math.Floor(l_Value) ? l_Value.ToString("0") : l_Value.ToString("0.0"));
            }
            return l_Items;
        }

        protected TCircuitErrors ValidateMemoryRange(ref UInt16 a_MemoryNo)
        {
            return (a_MemoryNo >= m_FirstMemory && a_MemoryNo < m_FirstMemory + m_MaxMemoriesSupported) ? TCircuitErrors.None : TCircuitErrors.InvalidMemory;
        }

        /// <summary>
        /// Inputs of 0..120 dB SPL at 100 Hz..10 kHz have a response.
        /// </summary>
        protected bool ValidateFreqInputData(UInt16 a_InputLevel, UInt16 a_Frequency)
        {
            return a_InputLevel <= 120 && a_Frequency >= 100 && a_Frequency <= 10000;
        }

        /// <summary>
        /// Sets the parameters of memory a_MemoryNo to the values of a_Values, matched by name and
        /// not linked to another instrument, that memory being shown meanwhile; false when it
        /// cannot be shown or a value is refused.
        /// </summary>
        protected bool SetMemoryValues(TParameterList a_Values, UInt16 a_MemoryNo)
        {
            UInt16 l_ActiveMemory = m_ActiveMemory;
            if (a_Values == null || ChangeMemoryTo(a_MemoryNo, true) != TCircuitErrors.None)
                return false;
            try
            {
                foreach (TParameter l_Value in a_Values)
                {
                    TParameter l_Param = m_ParametersMemory[l_Value.Name];
                    if (l_Param != null && !l_Param.IsReferenceParameter && l_Param.Value != l_Value.Value)
                        m_ParametersMemory[l_Value.Name, false].Value = l_Value.Value;
                }
                return true;
            }
            catch (ArgumentException)
            {
                return false;
            }
            finally
            {
                ChangeMemoryTo(l_ActiveMemory, true);
            }
        }

        protected void ClearAudiogram()
        {
            m_Audiogram = new TAudiogram();
        }

        /// <summary>
        /// Puts back the shipping defaults: the memory parameters and the product fields. With
        /// aSaveToRAM the instrument gets them at once.
        /// </summary>
        protected bool SetDefaults(bool aSaveToRAM)
        {
            m_ParametersMemory.SetDefault(TInstrumentDefaultsType.Shipping);
            m_HasBuiltInDirectionalMic = m_Default_BuiltinDirectionalMic;
            m_HasBuiltInExternalVC = m_Default_HasBuiltInExternalVC;
            m_HasBuiltInDigitalVC = m_Default_HasBuiltInDigitalVC;
            m_HasBuiltInTelecoil = m_Default_HasBuiltInTelecoil;
            m_HasBuiltInAutoTelecoil = m_Default_HasBuiltInAutoTelecoil;
            m_MemoryAccessType = m_Default_MemoryAccessType;
            m_BrandID = m_Default_BrandID;
            m_ProductStyleID = m_Default_ProductStyleID;
            m_TubingType = m_Default_TubingType;
            m_TubingLength = m_Default_TubingLength;
            m_DomeSize = m_Default_DomeSize;
            m_VentSize = m_Default_VentSize;
            m_PrescriptionType = m_Default_PrescriptionType;
            return !aSaveToRAM || SaveToRAM() == TCircuitErrors.None;
        }

        /// <summary>
        /// With an external volume control the wearer sets the overall gain, so its parameter is
        /// disabled.
        /// </summary>
        protected void UpdateOverAllGainParameter(bool aExternalVC)
        {
            TParameter l_OverallGain = m_Parameters[TParamName.Matrix_gain];
            if (l_OverallGain != null)
                l_OverallGain.SetStatus(!aExternalVC, l_OverallGain.IsVisible);
        }

        /// <summary>
        /// Refills the style lists and returns them.
        /// </summary>
        protected TInstrumentStyleList GetInstrumentStyleList()
        {
            SetInstrumentStyleList();
            return m_InstrumentStyleAllList;
        }

        /// <summary>
        /// Adds a style once, titled by its name and, when set, its power matrix.
        /// </summary>
        protected void AddInstrumentStyle(TInstrumentStyle a_Style, TPowerMatrix a_PowerMatrix)
        {
            if (m_InstrumentStyleAllList[a_Style, a_PowerMatrix] == null)
            {
                string l_Title = TTypeTools.GetEnumDescription(a_Style);
                if (a_PowerMatrix != TPowerMatrix.TPowerMatrixNone)
                    l_Title += " " + TTypeTools.GetEnumDescription(a_PowerMatrix);
                m_InstrumentStyleAllList.Add(new TInstrumentStyleInfo(a_Style, a_PowerMatrix, l_Title));
            }
            m_InstrumentStyleTitles = m_InstrumentStyleAllList.ConvertAll(a_StyleInfo => a_StyleInfo.Title);
        }

        /// <summary>
        /// Handler of TParametersData.OnGetXMLDataEvent: the parameters of a_ParamType as XML.
        /// </summary>
        protected string GetXMLData_Event(TParametersData sender, TParamType a_ParamType, TParamEventArgs e)
        {
            string l_Data = "";
            SerializeParameters(ref l_Data, a_ParamType);
            return l_Data;
        }

        /// <summary>
        /// Handler of TParametersData.OnSetXMLDataEvent: loads the XML the sender was given.
        /// </summary>
        protected bool SetXMLData_Event(TParametersData sender, TParamType a_ParamType, TParamEventArgs e)
        {
            switch (a_ParamType)
            {
                case TParamType.Memory: return DeserializeParameters(sender.m_XMLMemoryData, sender.m_MemoryDataVersion, a_ParamType);
                case TParamType.Config: return DeserializeParameters(sender.m_XMLConfigData, sender.m_ConfigDataVersion, a_ParamType);
                case TParamType.Custom: return DeserializeParameters(sender.m_XMLCustomData, sender.m_CustomDataVersion, a_ParamType);
                default: return false;
            }
        }

        #endregion
    }
}
