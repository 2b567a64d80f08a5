using System;
using System.IO;
using System.Reflection;
using JALTENIX.App.Types;
using JALTENIX.Fitting.Prescriptions;
using JALTENIX.Patient.AudiologicalInfo;
using JALTENIX.Products.Specifications;

namespace JALTENIX.Instrument.Circuit
{
    /// <summary>
    /// The hearing instrument of one ear: its circuit driver and what a fitting reads and sets on
    /// it. The driver comes from the supported-circuit registry (TSupportedCircuitList in
    /// JALTENIX.Fitting), which names for each circuit the driver's library file and class.
    /// </summary>
    public class THearingInstrument
    {
        #region - Fields -

        private TCircuit m_Circuit;
        private TSide m_EarSide;

        #endregion

        #region - Constructor -

        /// <summary>
        /// Loads the driver library aDriverFileName (a path; backslashes are taken as the path
        /// separator) and creates its class aClassName as this instrument's circuit, to be reached
        /// through aProgInterfaceType. Throws when the library or the class cannot be had.
        /// </summary>
        public THearingInstrument(string aDriverFileName, string aClassName, TProgInterfaceType aProgInterfaceType, TSide aEarSide)
        {
            Assembly l_Driver = Assembly.LoadFrom(aDriverFileName.Replace('\\', Path.DirectorySeparatorChar));
            m_Circuit = l_Driver.CreateInstance(aClassName) as TCircuit;
            if (m_Circuit == null)
                throw new ArgumentException(String.Format("THearingInstrument: {0} holds no circuit {1}", aDriverFileName, aClassName));
            m_Circuit.ProgIntfaceType = aProgInterfaceType;
            m_EarSide = aEarSide;
            Specification = new TProductSpecification();
            AutofitAlgorithm = TAutofitAlgorithm.AutofitV2;
            TriggerParameterChanges = true;
            TriggerResponseCurveChanges = true;
            TriggerTargetCurveChanges = true;
        }

        /// <summary>
        /// The side aEarSide without an instrument: no circuit, no parameter lists, not detected.
        /// </summary>
        public THearingInstrument(TSide aEarSide)
        {
            m_EarSide = aEarSide;
            Specification = new TProductSpecification();
        }

        #endregion

        #region - Events -

        /// <summary>
        /// Raised after a memory change, copy or swap made here has built the shown memory's
        /// parameters anew.
        /// </summary>
        public event EventHandler OnParametersRebuilt;

        #endregion

        #region - Properties -

        /// <summary>
        /// Null on a side without an instrument.
        /// </summary>
        public TCircuit Circuit { get { return m_Circuit; } }
        public TSide EarSide { get { return m_EarSide; } }

        public TParameterList Parameters { get { return m_Circuit?.Parameters; } }
        public TParameterList ParametersMemory { get { return m_Circuit?.ParametersMemory; } }
        public TParameterList ParametersConfig { get { return m_Circuit?.ParametersConfig; } }
        public TParameterList ParametersCustom { get { return m_Circuit?.ParametersCustom; } }

        public UInt16 Channels { get { return m_Circuit.Channels; } }
        public TCircuitID CircuitID { get { return m_Circuit?.CircuitID ?? TCircuitID.Unknown; } }
        public TProductID DetectedProductID { get { return m_Circuit?.DetectedProductID ?? TProductID.prod_Unknown; } }
        public TInstrumentStyle Style { get { return m_Circuit.Style; } }
        public TTubingType TubingType { get { return m_Circuit.TubingType; } }
        public TPowerMatrix PowerMatrix { get { return m_Circuit.PowerMatrix; } }
        public TAudiogram Audiogram { get { return m_Circuit.Audiogram; } }

        public bool IsOTE { get { return Style == TInstrumentStyle.OTE; } }
        public bool IsRIC { get { return Style == TInstrumentStyle.RIC; } }
        public bool IsMRIC { get { return Style == TInstrumentStyle.MRIC; } }

        /// <summary>
        /// The product as specified in the product list; set by the fitting.
        /// </summary>
        public TProductSpecification Specification { get; set; }

        public TAutofitAlgorithm AutofitAlgorithm { get; set; }

        /// <summary>
        /// The prescription that gives the target curves; set by the fitting.
        /// </summary>
        public TPrescription Prescription { get; set; }

        /// <summary>
        /// Setting it changes the instrument to that memory.
        /// </summary>
        public UInt16 ActiveMemory
        {
            get { return m_Circuit?.ActiveMemory ?? 0; }
            set { AfterRebuild(m_Circuit.ChangeMemoryTo(value)); }
        }

        /// <summary>
        /// Shows the parameters of another memory without switching the instrument to it.
        /// </summary>
        public UInt16 SimulatedActiveMemory
        {
            get { return m_Circuit.ActiveMemory; }
            set { AfterRebuild(m_Circuit.ChangeMemoryTo(value, true)); }
        }

        public UInt16 MaxMemories { get { return m_Circuit?.MaxMemories ?? 0; } set { m_Circuit.MaxMemories = value; } }

        /// <summary>
        /// The number of the last memory in use (memories count from 0).
        /// </summary>
        public UInt16 LastMemory { get { return (UInt16)(MaxMemories - 1); } }
        public UInt16 AutoTelecoilMemory { get { return m_Circuit.AutoTelecoilMemory; } }
        public bool HasAutoTelecoil { get { return m_Circuit.HasBuiltInAutoTelecoil; } }
        public bool HasBuiltInAutoTelecoil { get { return m_Circuit.HasBuiltInAutoTelecoil; } }
        public bool HasBuiltInDigitalVC { get { return m_Circuit.HasBuiltInDigitalVC; } }
        public bool HasBuiltInDirectionalMic { get { return m_Circuit.HasBuiltInDirectionalMic; } }
        public bool IsMuted { get { return m_Circuit != null && m_Circuit.IsMuted; } }
        public bool IsDatalogSupported { get { return m_Circuit.IsDatalogSupported; } }
        public TPrescriptionType PrescriptionType { get { return m_Circuit.PrescriptionType; } }
        public string SerialNumber { get { return m_Circuit.SerialNumber; } }
        public bool ExternalVC { get { return m_Circuit.ExternalVC; } }

        /// <summary>
        /// The label of the instrument's memory access type (e.g. "Push Button").
        /// </summary>
        public string MemoryAccessTypeName { get { return TTypeTools.GetEnumDescription(m_Circuit.MemoryAccessType); } }

        public TWriteImmediately WriteImmediately
        {
            get { return m_Circuit.WriteImmediately; }
            set { m_Circuit.WriteImmediately = value; }
        }

        /// <summary>
        /// Set by the last Detect.
        /// </summary>
        public bool WasDetected { get; private set; }

        /// <summary>
        /// While false the fitting holds back its parameter, response curve and target curve
        /// change notices, for a run of changes it reports once at the end.
        /// </summary>
        public bool TriggerParameterChanges { get; set; }
        public bool TriggerResponseCurveChanges { get; set; }
        public bool TriggerTargetCurveChanges { get; set; }

        #endregion

        #region - Methods -

        /// <summary>
        /// Opens the programming interface when it is closed, selects this ear and detects the
        /// instrument.
        /// </summary>
        public TCircuitErrors Detect()
        {
            TCircuitErrors l_Result = m_Circuit.OpenProgInterface();
            if (l_Result == TCircuitErrors.None)
                l_Result = m_Circuit.SetProgInterfaceSide(m_EarSide == TSide.Right ? TProgInterfaceSide.Right : TProgInterfaceSide.Left);
            if (l_Result == TCircuitErrors.None)
                l_Result = m_Circuit.Detect();
            WasDetected = l_Result == TCircuitErrors.None;
            return l_Result;
        }

        public TCircuitErrors Read(bool GetEEPROMData = true, bool LoadReadData = true)
        {
            return m_Circuit.Read(GetEEPROMData, LoadReadData);
        }

        public double GetFreqResponse(UInt16 aInputLevel, UInt16 aFrequency, bool aInputResponse = true, bool aAlwaysGetLatestValues = false)
        {
            return m_Circuit.GetFreqResponse(aInputLevel, aFrequency, aInputResponse, aAlwaysGetLatestValues);
        }

        /// <summary>
        /// The prescription's target gain of aCurve at aFrequency for this ear's audiogram; -1
        /// without a prescription. Between two audiogram bands (where the equalizer centres lie)
        /// the target runs straight between the targets of the two bands.
        /// </summary>
        public double GetTargetValue(TCurves aCurve, UInt16 aFrequency)
        {
            if (Prescription == null)
                return -1;
            int l_High = 0;
            while (l_High < (int)TFreq10.Freq8000 && TTypeTools.GetFreq((TFreq10)l_High) < aFrequency)
                l_High++;
            int l_Low = TTypeTools.GetFreq((TFreq10)l_High) > aFrequency ? Math.Max(0, l_High - 1) : l_High;
            double l_Fraction = l_Low == l_High ? 0 : (aFrequency - TTypeTools.GetFreq((TFreq10)l_Low)) / (double)(TTypeTools.GetFreq((TFreq10)l_High) - TTypeTools.GetFreq((TFreq10)l_Low));
            return GetBandTarget(aCurve, (TFreq10)l_Low) * (1 - l_Fraction) + GetBandTarget(aCurve, (TFreq10)l_High) * l_Fraction;
        }

        private double GetBandTarget(TCurves aCurve, TFreq10 aBand)
        {
            return Prescription.GetPrescription(aCurve, aBand, Audiogram.StimulusInterpolated[(int)aBand], TubingType, PowerMatrix);
        }

        /// <summary>
        /// The parameters of every memory, for CopyMemorySettings of another instrument.
        /// </summary>
        public object ParametersMemoryObj { get { return m_Circuit.ParametersMemoryObj(); } }

        /// <summary>
        /// The parameters of memory srcMem (memories count from 0), apart from the active memory's list.
        /// </summary>
        public TParameterList GetParamMemory(UInt16 srcMem) { return m_Circuit.GetParamMemory(srcMem); }

        /// <summary>
        /// The custom parameters of memory srcMem; without a memory, those of the instrument.
        /// </summary>
        public TParameterList GetParamCustom(UInt16 srcMem) { return m_Circuit.GetParamCustom(srcMem); }
        public TParameterList GetParamCustom() { return m_Circuit.ParametersCustom; }

        /// <summary>
        /// Copies memory MemoryFrom of ParametersObjFrom (another instrument's
        /// ParametersMemoryObj) to memory MemoryTo; with -1 every memory.
        /// </summary>
        public bool CopyMemorySettings(object ParametersObjFrom, short MemoryFrom = -1, short MemoryTo = -1)
        {
            return AfterRebuild(m_Circuit.CopyMemorySettings(ParametersObjFrom, MemoryFrom, MemoryTo));
        }

        /// <summary>
        /// Sets the parameters of the given memory list back to the defaults the driver stores
        /// with each: the shipping value for Shipping, else the test value (the factory settings'
        /// default buttons). Reference parameters keep their values.
        /// </summary>
        public void DefaultActiveMemory(TParameterList aParameters, TInstrumentDefaultsType aDefaultType)
        {
            foreach (TParameter l_Param in aParameters)
                if (!l_Param.IsReferenceParameter)
                    l_Param.Value = (aDefaultType == TInstrumentDefaultsType.Shipping) ? l_Param.ShippingDefaultValue : l_Param.TestDefaultValue;
        }

        public bool SwapMemoryParameters(UInt16 MemoryA, UInt16 MemoryB)
        {
            return AfterRebuild(m_Circuit.SwapMemoryParameters(MemoryA, MemoryB));
        }

        public TCircuitErrors ChangeMemoryTo(UInt16 a_MemoryNo, bool SimulateMemoryChange = false)
        {
            return AfterRebuild(m_Circuit.ChangeMemoryTo(a_MemoryNo, SimulateMemoryChange));
        }

        private T AfterRebuild<T>(T aResult)
        {
            if (OnParametersRebuilt != null)
                OnParametersRebuilt(this, EventArgs.Empty);
            return aResult;
        }

        public bool IsPlayToneSupported()
        {
            return m_Circuit.IsPlayToneSupported();
        }

        /// <summary>
        /// Moves the equalizer gain at Freq (Hz) by Gain (dB), as a drag on the fitting chart does.
        /// </summary>
        public void UpdateEQs(Int32 Freq, Int32 Gain)
        {
            m_Circuit.UpdateEQs(Freq, Gain);
        }

        public TCircuitErrors PlayTone(Int16 Freq, Int16 Level, Int16 Duration)
        {
            return m_Circuit.PlayTone(Freq, Level, Duration);
        }

        public TCircuitErrors TestTone(Int16 numofbeeps)
        {
            return m_Circuit.TestTone(numofbeeps);
        }

        #endregion
    }
}
