/*
 * Drives one circuit type through the ARK library for the base circuit class. It supplies the
 * libraries the circuit can use, opens and identifies the chip, reads memories, keeps each
 * memory's valid flag and mutes output. Its other job is to build three parameter lists: memory,
 * config and custom. For most entries it reads the field's range from the library with
 * GetParamDataFromArkLib, then overrides display names, ranges and texts, and registers the entry,
 * sometimes with change callbacks. Lib_Initialize takes the first entry of m_LibraryInfoList, and
 * Lib_ValidateCircuit later picks the entry again from the detected product or library ID.
 * Lib_UpdateProductStyleInfo rebuilds the lists in a fixed order, and product ID 103 gets extra
 * wireless and sync parameters that other products do not.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using JALTENIX.Instrument.Circuit;
using JALTENIX.App.Types;
using JALTENIX.App.Logging;
using JALTENIX.App.Localization;
using JALTENIX.Instrument.Circuit.OnSemi.Base;
using System.Threading;
using ARK;

namespace JALTENIX.Instrument.Circuit.OnSemi.Wolverine
{
    /// <summary>
    /// Circuit class for the library entries created in Lib_CreateLibraryList. Several fields are
    /// shared across its methods. m_LibraryInfo and m_CircuitID are set at initialization and again
    /// at validation. m_DetectedProductID chooses which product-specific parameters the builders
    /// add. m_MaxMemoriesSupported and m_MaxMemories bound the program and memory counts used by
    /// the parameter ranges and by the five-value test and ship lists.
    /// </summary>
    public class TWolverine : TOnSemiBase, ICloneable
    {
        /// <summary>
        /// The audio memory parameter flagging the memory as valid (in use).
        /// </summary>
        private const string VALIDMEM_PARAM = "MemValid";

        /// <summary>
        /// The display texts of the parameters, filled by the constructor.
        /// </summary>
        private List<string> m_SwitchModeLst, m_VC_MapLst, m_VC_RangeLst, m_Dir_SpacingLst, m_AD_SensLst, m_Tone_FrequencyLst,
            m_Tone_LevelLst, m_POLLst, m_PODLst, m_Cal_InputLst, m_Noise_LevelLst, m_PreampGainLst, m_CompressionRatioLst,
            m_CompressionTKLst, m_Boollst, m_MPOLst, m_TimeConstantsLst, m_NoiseReductionLst, _TugingSizeLst, m_EqualizerLst,
            m_MicInputLst, m_AdaptiveDirLst, m_VCModeLst;

        #region Parameter Change Notifications
        /// <summary>
        /// Switches the instrument style to the entry picked in the display list. aLoadProductinfo
        /// is false, so the parameter lists are not rebuilt from inside this change notification.
        /// </summary>
        private bool SetCustomFieldStyleID(TParameter Param_Data, TParamEventArgs e)
        {
            // DisplayValue picks the style entry from m_InstrumentStyleAllList;
            // GetCustomFieldStyleID maps the other way, from the current style and power matrix
            // back to a title position.
            TInstrumentStyleInfo currStyle = m_InstrumentStyleAllList[Param_Data.DisplayValue];
            return SetInstrumentStyle(currStyle.Style, currStyle.PowerMatrix, aLoadProductinfo: false);
        }
        /// <summary>
        /// Runs before the expansion switch changes. Expansion is only on or off here, with no
        /// threshold to keep apart from the compression thresholds, so the change always goes
        /// through.
        /// </summary>
        private bool BeforeSettingExpansionTK(TParameter Param_Data, ref ushort a_NewValue, TParamEventArgs e)
        {
            return true;
        }
        /// <summary>
        /// Finds the position of the current style's title in m_InstrumentStyleTitles, which
        /// becomes the StyleID parameter value in SetCustomParameters. The current style is fetched
        /// through the two-key indexer of m_InstrumentStyleAllList with m_InstrumentStyle and
        /// m_PowerMatrix, and FindIndex returns the first matching position when titles repeat.
        /// </summary>
        private ushort GetCustomFieldStyleID(TParameter Param_Data)
        {
            int leveL0 = m_InstrumentStyleTitles.FindIndex(a_StyleTitles => a_StyleTitles == m_InstrumentStyleAllList[m_InstrumentStyle, m_PowerMatrix].Title);
            if (leveL0 < 0)
            {
                leveL0 = -1;
            }
            // A position from 0 upward is returned as is; for no match, -1 is cast, which gives
            // 65535 in the default unchecked context.
            return (ushort)(leveL0);
        }
        #endregion

        #region Constructor
        //   Constructor
        public TWolverine()
            : base()
        {
            // Builds the display texts once per instance; the parameter builders later give some
            // of these lists to rw_DisplayValues, so the order inside each list decides which text
            // stands for which stored value.
            m_SwitchModeLst = new List<string> { Resources.rsMomentary, Resources.rsStatic };
            m_VC_MapLst = new List<string> { Resources.rsDisabled, Resources.rsAnalogVCEnabled, Resources.rsDigitalVCEnabled, Resources.rsRockerVCEnabled };
            // Range texts run downward: the first entry is the largest, 50, and the last is 10.
            m_VC_RangeLst = new List<string> { "50", "40", "30", "20", "10" };
            m_Dir_SpacingLst = new List<string> { "5", "6", "7", "8", "9", "10", "12", "14" };
            m_AD_SensLst = new List<string> { Resources.rsMaximum, Resources.rsHigh, Resources.rsMid, Resources.rsLow };
            m_Tone_FrequencyLst = new List<string> { "500", "1000", "1500", "2000" };
            m_Tone_LevelLst = new List<string> { "90", "95", "100", "105" };
            // Each power-on level text pairs a name with its offset: the first is shown as muted,
            // then -10, -20 and -30.
            m_POLLst = new List<string> { string.Format("{0} ({1})", Resources.rsNormal, Resources.rsMuted), string.Format("{0} ({1})", Resources.rsComfortable, "-10"), string.Format("{0} ({1})", Resources.rsSoft, "-20"), string.Format("{0} ({1})", Resources.rsQuiet, "-30") };
            m_PODLst = new List<string> { "3 " + Resources.rsSeconds, "5 " + Resources.rsSeconds, "10 " + Resources.rsSeconds, "15 " + Resources.rsSeconds };
            m_Cal_InputLst = new List<string> { string.Format("{0} 0", Resources.rsPreampGainAbbrev), string.Format("{0} 1", Resources.rsPreampGainAbbrev) };
            m_Noise_LevelLst = new List<string> { "30", "35", "40", "45", "50", "55", "60", "65" };
            m_PreampGainLst = new List<string> { "0", "12", "15", "18", "21", "24", "27", "30" };
            // Sixteen ratio texts from 1 : 1 up to 4 : 1, so a field shown with this list needs a
            // range of 0 to 15.
            m_CompressionRatioLst = new List<string>{ "1 : 1", "1.05 : 1", "1.11 : 1", "1.18 : 1", "1.25 : 1", "1.33 : 1", 
                                                                    "1.43 : 1", "1.54 : 1", "1.67 : 1", "1.82 : 1", "2 : 1", "2.22 : 1", 
                                                                    "2.5 : 1", "2.86 : 1", "3.33 : 1", "4 : 1" };
            m_CompressionTKLst = new List<string> { "40", "45", "50", "55", "60", "65", "70", "75" };
            m_Boollst = new List<string> { Resources.rsOff, Resources.rsOn };
            // Twelve texts: the maximum abbreviation first, then 0 down to -20 in steps of 2.
            m_MPOLst = new List<string> { Resources.rsMaximumAbbrev, "0", "-2", "-4", "-6", "-8", "-10", "-12", "-14", "-16", "-18", "-20" };
            m_TimeConstantsLst = new List<string> { Resources.rsTimeConstantSlow, Resources.rsTimeConstantDual, Resources.rsTimeConstantReach };
            // Five noise reduction texts: off, then four levels, each shown with its dB figure.
            m_NoiseReductionLst = new List<string> { Resources.rsOff, string.Format("{0} ({1})", Resources.rsLow, "7dB"), string.Format("{0} ({1})", Resources.rsMedium, "10dB"), string.Format("{0} ({1})", Resources.rsHigh, "13dB"), string.Format("{0} ({1})", Resources.rsMaximum, "17dB") };
            _TugingSizeLst = new List<string> { Resources.rsShort, Resources.rsMedium, Resources.rsLong };

            // Twenty-one texts from -40 to 0 in steps of 2, so position 0 reads -40 and position
            // 20 reads 0.
            m_EqualizerLst = new List<string> { "-40", "-38", "-36", "-34", "-32", "-30", "-28", "-26", "-24", "-22", "-20", "-18", "-16", "-14", "-12", "-10", "-8", "-6", "-4", "-2", "0" };

            // Fourteen input texts; this list becomes the display list of the microphone input
            // parameter built from the library's FEMode field in SetMemoryParameters, so changing
            // the order changes which text is shown for a given value.
            m_MicInputLst = new List<string> {  Resources.rsMicrophoneAbbrev, 
                                                Resources.rsMic2,
                                                Resources.rsDirectional, 
                                                Resources.rsTelecoil, 
                                                Resources.rsMic1Telecoil,                                                 
                                                Resources.rsMic2, 
                                                Resources.rsiSceneDetectSingleMicMode,
                                                Resources.rsiSceneDetectStaticDirectionalMode,
                                                Resources.rsMic1DAI,
                                                Resources.rsAdaptiveDirectional,                                    
                                                Resources.rsAutoAdaptiveDirectional,
                                                Resources.rsiScenceDetect ,
                                                Resources.rsBinauralTelecoil ,
                                                Resources.rsMic1BinauralTelecoil 
                                              };

            m_AdaptiveDirLst = new List<string> { string.Format("{0} ({1})", Resources.rsOff, Resources.rsFixed), Resources.rsCardioid, Resources.rsSuperCardioid, Resources.rsHyperCardioid };
            // Three volume control mode texts: analog, digital and rocker, in that order.
            m_VCModeLst = new List<string> { Resources.rsAnalogVolumeControlAbbrev, Resources.rsDigitalVolumeControlAbbrev, Resources.rsRockerVolumeControlAbbrev };

        }
        #endregion

        #region Lib_ Virtual Methods
        protected override Memory Lib_GetControllerMemory(LocationConstants a_Location, MemoryConstants a_MemType, ref Memory a_Memory) {
            // Passes straight through to the product style object; both the returned memory and
            // the ref argument come from GetControllerMemoryEx.
            return m_ARKProductStyle.GetControllerMemoryEx(a_Location, a_MemType, ref a_Memory);
        }

        /// <summary>
        /// Opens the first library entry and fills the circuit identity. With a PIC interface
        /// nothing is read from the chip: the controller and circuit ID come from the entry, and
        /// the memory count is fixed at 5. Otherwise the control memory layout goes through InitEx,
        /// and the circuit, library, manufacturer and firmware IDs are read from memory parameters.
        /// Both branches set 8 channels, matching the eight per-channel loops of
        /// SetMemoryParameters, and copy m_MaxMemoriesSupported into m_MaxMemories.
        /// </summary>
        protected override TCircuitErrors Lib_Initialize()
        {
            try
            {
                // ------------------------------------------
                base.InitArkLibrary();
                // Takes the first entry of m_LibraryInfoList, so the list has to be filled before
                // this runs.
                m_LibraryInfo = m_LibraryInfoList[0];
                // ------------------------------------------

                if (SetLibrary(m_LibraryInfo.LibraryName, m_LibraryInfo.Password, 0))
                {
                    if (m_ProgIntfaceType == TProgInterfaceType.PIC)
                    {
                        m_DetectedLibController = LIBRARY_CONTROLLER;
                        m_CircuitID = m_LibraryInfo.CircuitID;
                        m_MaxMemoriesSupported = 5;
                    }
                    else
                    {
                        // The full control layout is fetched and passed by reference to InitEx,
                        // which also yields the timing value kept in m_Timing; the ID reads below
                        // come after that call.
                        m_ARKMemory = m_ARKProductStyle.GetFull(MemoryConstants.fControl);
                        m_Timing = m_ARKProgInterface.InitEx((EarConstants)this.m_ProgIntfaceSide, ref m_ARKMemory);
                        // Each ID is cast from the parameter's Value; the firmware minor number is
                        // not read and is fixed to 0.
                        m_CircuitID = (TCircuitID)GetMemParam(HYBRIDID_PARAM).Value;
                        m_LibraryID = (UInt16)GetMemParam(LIBRARYID_PARAM).Value;
                        m_ManufacturerID = (UInt16)GetMemParam(MANID_PARAM).Value;
                        m_FirmwareMajor = (UInt16)GetMemParam(FIRMWARE_PARAM).Value;
                        m_FirmwareMinor = 0;
                    }
                    m_Channels = 8;
                    m_MaxMemories = m_MaxMemoriesSupported;

                    return TCircuitErrors.None;
                }
                return TCircuitErrors.LibraryError;
            }
            catch (Exception e)
            {
                // Any failure is written to the console and reported as UnableToSetCircuit; an ARK
                // library that cannot be opened gives LibraryError instead.
                Console.WriteLine(String.Format("TWolverine.Lib_Initialize() Exception: {0} {1} {2}", e.GetType(), e.Message, e.InnerException));
            }

            // Reached only after an exception; that case is written to the console, not to the
            // application log used by the parameter builders.
            return TCircuitErrors.UnableToSetCircuit;
        }

        /// <summary>
        /// Picks the library entry for the detected chip and switches the library to it. A PIC
        /// interface first looks up by m_DetectedProductID. If that gives no entry, or for any
        /// other interface, the lookup uses m_LibraryID, which non-PIC initialization reads from
        /// the chip. On a match the product and circuit IDs are overwritten from the entry and true
        /// is returned. With no match, false is returned and m_LibraryInfo holds null.
        /// </summary>
        protected override bool Lib_ValidateCircuit()
        {
            bool result = false;
            bool found = false;

            if (m_ProgIntfaceType == TProgInterfaceType.PIC)
            {
                // The assignment and the null test share one expression, so m_LibraryInfo holds
                // the lookup result, null included, before the fallback lookup runs.
                found = (m_LibraryInfo = m_LibraryInfoList[m_DetectedProductID]) != null;
            }
            if (!found)
            {
                found = (m_LibraryInfo = m_LibraryInfoList[m_LibraryID]) != null;
            }

            if (found)
            {
                // The product ID written here is the one the product switches in
                // SetAdditionalProductInfo and the parameter builders test to add product-specific
                // fields.
                m_DetectedProductID = m_LibraryInfo.ProductID;
                m_CircuitID = m_LibraryInfo.CircuitID;
                // The library is reopened with the chosen entry's name and password at the same
                // index 0 that Lib_Initialize uses.
                SetLibrary(m_LibraryInfo.LibraryName, m_LibraryInfo.Password, 0);
                result = true;
            }

            return result;
        }

        /// <summary>
        /// Reads one memory slot into a fresh full resistor layout. a_Memory is replaced with that
        /// layout before ReadEx runs, so after a failed read the caller's reference already points
        /// at it, and only the false return tells the two cases apart; every exception is
        /// swallowed.
        /// </summary>
        protected override bool Lib_Read(ref Memory a_Memory, short a_MemoryNo)
        {
            try
            {
                a_Memory = m_ARKProductStyle.GetFull(MemoryConstants.fResistor);
                // a_MemoryNo selects the slot, read on the side held in m_ProgIntfaceSide, cast to
                // EarConstants as in InitEx.
                m_ARKProgInterface.ReadEx((EarConstants)this.m_ProgIntfaceSide, a_MemoryNo, ref a_Memory);
                return true;
            }
            catch (Exception)
            {
            }

            return false;
        }

        protected override short Lib_GetMemoryCount()
        {
            // Gives 0 until chip information is available, so callers see no memories instead of
            // an exception.
            if (m_ARKchipInfo != null)
                return m_ARKchipInfo.MemoryCount;
            else
                return 0;
        }

        /// <summary>
        /// Takes the memory's valid flag into m_ValidMemories; a memory not read counts as valid.
        /// </summary>
        protected override bool Lib_GetValidMemory(Memory a_Memory, short a_MemoryNo)
        {
            // Example: a memory whose MemValid field reads 2 counts as valid, since any nonzero
            // value does, and 0 marks it invalid; a_MemoryNo must be within m_ValidMemories.
            m_ValidMemories[a_MemoryNo] = (a_Memory == null) || (a_Memory.Parameters[VALIDMEM_PARAM].Value != 0);
            return m_ValidMemories[a_MemoryNo];
        }

        /// <summary>
        /// Sets the memory's valid flag (burnt with the memory) and m_ValidMemories.
        /// </summary>
        protected override bool Lib_SetValidMemory(ref Memory a_Memory, short a_MemoryNo, bool a_status)
        {
            // A null memory changes nothing, not even m_ValidMemories, and reports false.
            if (a_Memory == null)
                return false;
            // Stores 1 for valid and 0 for invalid, values that Lib_GetValidMemory reads back as
            // true and false.
            a_Memory.Parameters[VALIDMEM_PARAM].Value = a_status ? 1 : 0;
            m_ValidMemories[a_MemoryNo] = a_status;
            return true;
        }

        /// <summary>
        /// Mutes or unmutes through the product style's Mute call. The style object is cast with
        /// as, so a style that is not an IVentureProduct9 leaves VenProd null and the call throws.
        /// That exception, like any other from Mute, is caught and reported as WriteMemoryError.
        /// </summary>
        protected override TCircuitErrors SetMute(bool aMute)
        {
            TCircuitErrors result = TCircuitErrors.None;

            try
            {
                IVentureProduct9 VenProd = m_ARKProductStyle as IVentureProduct9;
                // ProgIntfaceSide is cast to EarConstants, the same side conversion used for
                // InitEx and ReadEx.
                VenProd.Mute(m_ARKProgInterface, (EarConstants)this.ProgIntfaceSide, aMute);
            }
            catch
            {
                result = TCircuitErrors.WriteMemoryError;
            }

            return result;
        }
        #endregion

        #region Lib_ Virtual Initializeion Methods
        //
        protected override void Lib_CreateLibraryList(ref TLibraryInfoList aLibraryList)
        {
            // Replaces whatever list the caller passed with a new one holding three entries, each
            // a clone of a freshly filled TLibraryInfo. All three share the controller and circuit
            // ID and differ in name, library ID, product ID and manufacturer ID. The third entry
            // sets no password, so it keeps whatever TLibraryInfo starts with.
            aLibraryList = new TLibraryInfoList();

            CreateParametersAndHistoryList();

            TLibraryInfo info = new TLibraryInfo();
            info.LibraryName = "EZWIRELESS";
            info.Controller = LIBRARY_CONTROLLER;
            info.LibraryID = 51;
            // Product IDs 103 and 121 are the values the product switches in this class test; the
            // third entry's 104 matches no case, so that product gets only the shared parameters.
            info.ProductID = (TProductID)103;
            info.ManID = 14;
            info.BrandID = 0;
            info.CircuitID = TCircuitID.Wolverine;
            info.Password = "LIBRARY_PASSWORD";
            aLibraryList.Add((TLibraryInfo)info.Clone());

            info = new TLibraryInfo();
            info.LibraryName = "EZRHYTHM";
            info.Controller = LIBRARY_CONTROLLER;
            info.LibraryID = 56;
            info.ProductID = (TProductID)121;
            info.ManID = 14;
            info.BrandID = 0;
            info.CircuitID = TCircuitID.Wolverine;
            info.Password = "LIBRARY_PASSWORD";
            aLibraryList.Add((TLibraryInfo)info.Clone());

            info = new TLibraryInfo();
            info.LibraryName = "R3910";
            info.Controller = LIBRARY_CONTROLLER;
            info.LibraryID = 27;
            info.ProductID = (TProductID)104;
            info.ManID = 1;
            info.BrandID = 0;
            info.CircuitID = TCircuitID.Wolverine;
            aLibraryList.Add((TLibraryInfo)info.Clone());
        }

        protected override TParameterList Lib_LoadMemoryParameters()
        {
            // Rebuilds the memory list and keeps a clone in m_ParametersMemory, which is also the
            // value returned; SetAdditionalProductInfo runs after that field is set.
            m_ParametersMemory = (TParameterList)SetMemoryParameters().Clone();
            SetAdditionalProductInfo();
            return m_ParametersMemory;
        }

        void SetAdditionalProductInfo()
        {
            // Both known products have empty branches and any other ID matches no case, so this
            // call changes no state.
            switch (m_DetectedProductID)
            {
                case (TProductID)103: // Wolverine
                    {
                    }
                    break;
                case (TProductID)121: // EZRhythm
                    {
                    }
                    break;
            }
        }

        protected override void Lib_UpdateProductStyleInfo()
        {
            // Order matters here. The style list is set up ahead of SetCustomParameters, which
            // reads m_InstrumentStyleTitles for the StyleID range and texts. The config list is
            // stored before the custom list is built because SetCustomParameters also adds the
            // manufacturer ID entry to m_ParametersConfig.
            SetInstrumentStyleList();
           
            m_ParametersMemory = (TParameterList)SetMemoryParameters().Clone();
            m_ParametersConfig = (TParameterList)SetConfigParameters().Clone();
            m_ParametersCustom = (TParameterList)SetCustomParameters().Clone();
        }

        /// <summary>
        /// Builds the memory parameter list from ARK library fields. Each entry starts from
        /// GetParamDataFromArkLib with a library field name and a TParamName. It then gets its
        /// display name and any range or text override, and is registered with
        /// AddParameterSettings. The group entries EQ, Ratio, TK and LLGain are registered first;
        /// their per-band or per-channel entries are appended to the group's ParameterItems
        /// afterwards. Any exception is logged and null is returned in place of a partial list.
        /// </summary>
        protected override TParameterList SetMemoryParameters()
        {
            try
            {
                TParameterList rwMemoryParameterList = new TParameterList();

                TLib_ParameterData pData = GetParamDataFromArkLib("VC", TParamName.Matrix_gain, rwMemoryParameterList, TParamType.Memory, TParamDirection.None);
                pData.rw_DisplayName = Resources.rsGain;
                pData.rw_LinkingType = TParamLinkType.Left;
                pData.rw_DbSteps = 1;
                pData.rw_DisplayValues = CreateItemsList(0, pData.rw_Max, 1, pData.rw_Max, true);
                // Test and ship lists hold five values, one per memory, matching the five memories
                // that PIC initialization allows; every ship value here is 27.
                pData.m_TestValues = new List<UInt16>() { 7, 15, 17, 16, 12 };
                pData.m_ShipValues = new List<UInt16>() { 27, 27, 27, 27, 27 };

                AddParameterSettings(pData, rwMemoryParameterList);

                pData = GetParamDataFromArkLib("FEMode", TParamName.Input_mux, rwMemoryParameterList, TParamType.Memory, TParamDirection.None);
                pData.rw_DisplayName = Resources.rsMicrophoneInput;
                pData.rw_DisplayValues = m_MicInputLst;
                AddParameterSettings(pData, rwMemoryParameterList);
                
                // MPO keeps the library's range and texts; only its display name and linking type
                // are set.
                pData = GetParamDataFromArkLib("AGCO", TParamName.MPO, rwMemoryParameterList, TParamType.Memory, TParamDirection.None);
                pData.rw_DisplayName = Resources.rsMaximumPowerOutputAbbrev;
                pData.rw_LinkingType = TParamLinkType.Left;
                AddParameterSettings(pData, rwMemoryParameterList);
                
                pData = GetParamDataFromArkLib("Noise Reduction", TParamName.Noise_Reduction, rwMemoryParameterList, TParamType.Memory, TParamDirection.None);
                pData.rw_DisplayName = Resources.rsNoiseReduction;
                AddParameterSettings(pData, rwMemoryParameterList);
                
                pData = GetParamDataFromArkLib("FeedBackCanceller", TParamName.FBC_Enable, rwMemoryParameterList, TParamType.Memory, TParamDirection.None);
                pData.rw_DisplayName = Resources.rsFeedbackCancellation;
                AddParameterSettings(pData, rwMemoryParameterList);                

                // Expansion is reduced to an on/off switch on the SQRATIO1 field: range 0 to 1 and
                // the Off/On texts, whatever range the library reports.
                pData = GetParamDataFromArkLib("SQRATIO1", TParamName.Expansion_Enable, rwMemoryParameterList, TParamType.Memory, TParamDirection.None);
                pData.rw_DisplayName = string.Format("{0}", Resources.rsExpansion);
                pData.m_TestValues = new List<ushort>() {0,0,0,0,0};
                pData.rw_Min = 0;
                pData.rw_Max = 1;
                pData.rw_Units = "";
                pData.m_ShipValues = new List<ushort>() {0, 0, 0, 0, 0 };
                pData.rw_DisplayValues = m_Boollst;
                
                // A library value above the new maximum is clamped; for example, a field read as 3
                // is stored as 1, so the entry starts inside its 0 to 1 range.
                if (pData.rw_Value > pData.rw_Max)
                    pData.rw_Value = pData.rw_Max;

                // BeforeSettingExpansionTK goes in the fifth position, the before-set slot; it
                // returns true for every value.
                AddParameterSettings(pData, rwMemoryParameterList, null, null, BeforeSettingExpansionTK, null);

                // Product ID 121 adds nothing here, and product ID 103 adds streaming and wireless
                // attenuation fields; any other product, such as 104, gets neither.
                switch (m_DetectedProductID)
                {
                    case (TProductID)121: // EZRhythm
                    {
                        break;
                    }
                    case (TProductID)103: // Wolverine
                    {
                        // Streaming is limited to 0 and 1 with Disabled/Enabled texts, regardless
                        // of the field's library range.
                        pData = GetParamDataFromArkLib("Streaming Enabled", TParamName.Streaming_Enabled, rwMemoryParameterList, TParamType.Memory, TParamDirection.None);
                        pData.rw_DisplayName = Resources.rsStreaming;
                        pData.rw_DisplayValues = new List<string> { Resources.rsDisabled, Resources.rsEnabled };
                        pData.rw_Min = 0;
                        pData.rw_Max = 1;
                        AddParameterSettings(pData, rwMemoryParameterList);

                        // The four attenuation fields keep the range read from the library; only
                        // their display names are set.
                        pData = GetParamDataFromArkLib("Stereo MWAtten", TParamName.StereoAudio_LocalMicWirelessAttenuation, rwMemoryParameterList, TParamType.Memory, TParamDirection.None);
                        pData.rw_DisplayName = "Mic Attenuation (Stereo Audio source)";
                        AddParameterSettings(pData, rwMemoryParameterList);

                        pData = GetParamDataFromArkLib("Stereo WAtten", TParamName.StereoAudio_StreamingWirelessAttenuation, rwMemoryParameterList, TParamType.Memory, TParamDirection.None);
                        pData.rw_DisplayName = "Streaming Audio Attenuation (Stereo Audio source)";
                        AddParameterSettings(pData, rwMemoryParameterList);

                        pData = GetParamDataFromArkLib("Phone MWAtten", TParamName.Phone_LocalMicWirelessAttenuation, rwMemoryParameterList, TParamType.Memory, TParamDirection.None);
                        pData.rw_DisplayName = "Mic Attenuation (Phone source)";
                        AddParameterSettings(pData, rwMemoryParameterList);

                        pData = GetParamDataFromArkLib("Phone WAtten", TParamName.Phone_StreamingWirelessAttenuation, rwMemoryParameterList, TParamType.Memory, TParamDirection.None);
                        pData.rw_DisplayName = "Streaming Audio Attenuation (Phone source)";
                        AddParameterSettings(pData, rwMemoryParameterList);

                        break;
                    }
                }
                // The 125 Hz library field is registered twice: once as the "EQ" group entry and
                // once as the BEQ01_gain band below.
                pData = GetParamDataFromArkLib("125 Hz", TParamName.EQ, rwMemoryParameterList, TParamType.Memory, TParamDirection.InputOutput);
                pData.rw_DisplayName = string.Format("{0}", Resources.rsEqualizerAbbrev);
                pData.rw_LinkingType = TParamLinkType.Left;
                pData.rw_DbSteps = 1;
                AddParameterSettings(pData, rwMemoryParameterList);                
                
                pData = GetParamDataFromArkLib("125 Hz", TParamName.BEQ01_gain, rwMemoryParameterList, TParamType.Memory, TParamDirection.InputOutput);
                // The band entry reads the same 125 Hz field as the group but under its own
                // TParamName, so it is a separate list entry.
                pData.rw_DisplayName = "125 Hz";
                pData.rw_LinkingType = TParamLinkType.Left;
                pData.rw_DbSteps = 1;
                // After registering, the band is fetched back from the list by rw_Name and
                // appended to the EQ group; the lookup of "EQ" relies on the group entry having
                // been stored under that name above.
                AddParameterSettings(pData, rwMemoryParameterList);
                ((TParameterList)rwMemoryParameterList["EQ"].ParameterItems).Add(rwMemoryParameterList[pData.rw_Name]);
                
                pData = GetParamDataFromArkLib("500 Hz", TParamName.BEQ02_gain, rwMemoryParameterList, TParamType.Memory, TParamDirection.InputOutput);
                pData.rw_DisplayName = "500 Hz";
                pData.rw_LinkingType = TParamLinkType.Left;
                pData.rw_DbSteps = 1;
                AddParameterSettings(pData, rwMemoryParameterList);
                ((TParameterList)rwMemoryParameterList["EQ"].ParameterItems).Add(rwMemoryParameterList[pData.rw_Name]);

                // Whole-kilohertz bands get a decimal display name, for example the library's 1
                // kHz field is shown as 1.0 kHz.
                pData = GetParamDataFromArkLib("1 kHz", TParamName.BEQ03_gain, rwMemoryParameterList, TParamType.Memory, TParamDirection.InputOutput);
                pData.rw_DisplayName = "1.0 kHz";
                pData.rw_LinkingType = TParamLinkType.Left;
                pData.rw_DbSteps = 1;
                AddParameterSettings(pData, rwMemoryParameterList);
                ((TParameterList)rwMemoryParameterList["EQ"].ParameterItems).Add(rwMemoryParameterList[pData.rw_Name]);

                pData = GetParamDataFromArkLib("1.5 kHz", TParamName.BEQ04_gain, rwMemoryParameterList, TParamType.Memory, TParamDirection.InputOutput);
                pData.rw_DisplayName = "1.5 kHz";
                pData.rw_LinkingType = TParamLinkType.Left;
                pData.rw_DbSteps = 1;
                AddParameterSettings(pData, rwMemoryParameterList);
                ((TParameterList)rwMemoryParameterList["EQ"].ParameterItems).Add(rwMemoryParameterList[pData.rw_Name]);

                pData = GetParamDataFromArkLib("2 kHz", TParamName.BEQ05_gain, rwMemoryParameterList, TParamType.Memory, TParamDirection.InputOutput);
                pData.rw_DisplayName = "2.0 kHz";
                pData.rw_LinkingType = TParamLinkType.Left;
                pData.rw_DbSteps = 1;
                AddParameterSettings(pData, rwMemoryParameterList);
                ((TParameterList)rwMemoryParameterList["EQ"].ParameterItems).Add(rwMemoryParameterList[pData.rw_Name]);
                
                pData = GetParamDataFromArkLib("2.5 kHz", TParamName.BEQ06_gain, rwMemoryParameterList, TParamType.Memory, TParamDirection.InputOutput);
                pData.rw_DisplayName = "2.5 kHz";
                pData.rw_LinkingType = TParamLinkType.Left;
                pData.rw_DbSteps = 1;
                AddParameterSettings(pData, rwMemoryParameterList);
                ((TParameterList)rwMemoryParameterList["EQ"].ParameterItems).Add(rwMemoryParameterList[pData.rw_Name]);
                
                pData = GetParamDataFromArkLib("3 kHz", TParamName.BEQ07_gain, rwMemoryParameterList, TParamType.Memory, TParamDirection.InputOutput);
                pData.rw_DisplayName = "3.0 kHz";
                pData.rw_LinkingType = TParamLinkType.Left;
                pData.rw_DbSteps = 1;
                AddParameterSettings(pData, rwMemoryParameterList);
                ((TParameterList)rwMemoryParameterList["EQ"].ParameterItems).Add(rwMemoryParameterList[pData.rw_Name]);
                
                pData = GetParamDataFromArkLib("3.5 kHz", TParamName.BEQ08_gain, rwMemoryParameterList, TParamType.Memory, TParamDirection.InputOutput);
                pData.rw_DisplayName = "3.5 kHz";
                pData.rw_LinkingType = TParamLinkType.Left;
                pData.rw_DbSteps = 1;
                AddParameterSettings(pData, rwMemoryParameterList);
                ((TParameterList)rwMemoryParameterList["EQ"].ParameterItems).Add(rwMemoryParameterList[pData.rw_Name]);

                // From here the EQ group takes only every other band number. The 4.5, 5.5, 6.5 and
                // 7.5 kHz bands (BEQ10, 12, 14 and 16) join the group and carry
                // SetPairEQAfterParameterSetting. The 4, 5, 6 and 7 kHz bands below are registered
                // but not added to the group.
                pData = GetParamDataFromArkLib("4.5 kHz", TParamName.BEQ10_gain, rwMemoryParameterList, TParamType.Memory, TParamDirection.InputOutput);
                pData.rw_DisplayName = "4.5 kHz";
                pData.rw_LinkingType = TParamLinkType.Left;
                pData.rw_DbSteps = 1;
                // SetPairEQAfterParameterSetting sits in the sixth position, the after-set slot,
                // as AfterSettingExternalVC does in the config list.
                AddParameterSettings(pData, rwMemoryParameterList, null, null, null, SetPairEQAfterParameterSetting);
                ((TParameterList)rwMemoryParameterList["EQ"].ParameterItems).Add(rwMemoryParameterList[pData.rw_Name]);

                pData = GetParamDataFromArkLib("5.5 kHz", TParamName.BEQ12_gain, rwMemoryParameterList, TParamType.Memory, TParamDirection.InputOutput);
                pData.rw_DisplayName = "5.5 kHz";
                pData.rw_LinkingType = TParamLinkType.Left;
                pData.rw_DbSteps = 1;
                AddParameterSettings(pData, rwMemoryParameterList, null, null, null, SetPairEQAfterParameterSetting);
                ((TParameterList)rwMemoryParameterList["EQ"].ParameterItems).Add(rwMemoryParameterList[pData.rw_Name]);
            
                pData = GetParamDataFromArkLib("6.5 kHz", TParamName.BEQ14_gain, rwMemoryParameterList, TParamType.Memory, TParamDirection.InputOutput);
                pData.rw_DisplayName = "6.5 kHz";
                pData.rw_LinkingType = TParamLinkType.Left;
                pData.rw_DbSteps = 1;
                AddParameterSettings(pData, rwMemoryParameterList, null, null, null, SetPairEQAfterParameterSetting);
                ((TParameterList)rwMemoryParameterList["EQ"].ParameterItems).Add(rwMemoryParameterList[pData.rw_Name]);

                pData = GetParamDataFromArkLib("7.5 kHz", TParamName.BEQ16_gain, rwMemoryParameterList, TParamType.Memory, TParamDirection.InputOutput);
                pData.rw_DisplayName = "7.5 kHz";
                pData.rw_LinkingType = TParamLinkType.Left;
                pData.rw_DbSteps = 1;
                AddParameterSettings(pData, rwMemoryParameterList, null, null, null, SetPairEQAfterParameterSetting);
                ((TParameterList)rwMemoryParameterList["EQ"].ParameterItems).Add(rwMemoryParameterList[pData.rw_Name]);

                // These four bands are memory parameters in the list but stay outside the EQ
                // group's ParameterItems, so code that walks the group does not see them.
                pData = GetParamDataFromArkLib("4 kHz", TParamName.BEQ09_gain, rwMemoryParameterList, TParamType.Memory, TParamDirection.InputOutput);
                pData.rw_DisplayName = "4 kHz";
                pData.rw_LinkingType = TParamLinkType.Left;
                pData.rw_DbSteps = 1;
                AddParameterSettings(pData, rwMemoryParameterList);

                pData = GetParamDataFromArkLib("5 kHz", TParamName.BEQ11_gain, rwMemoryParameterList, TParamType.Memory, TParamDirection.InputOutput);
                pData.rw_DisplayName = "5 kHz";
                pData.rw_LinkingType = TParamLinkType.Left;
                pData.rw_DbSteps = 1;
                AddParameterSettings(pData, rwMemoryParameterList);
                
                pData = GetParamDataFromArkLib("6 kHz", TParamName.BEQ13_gain, rwMemoryParameterList, TParamType.Memory, TParamDirection.InputOutput);
                pData.rw_DisplayName = "6 kHz";
                pData.rw_LinkingType = TParamLinkType.Left;
                pData.rw_DbSteps = 1;
                AddParameterSettings(pData, rwMemoryParameterList);
                
                pData = GetParamDataFromArkLib("7 kHz", TParamName.BEQ15_gain, rwMemoryParameterList, TParamType.Memory, TParamDirection.InputOutput);
                pData.rw_DisplayName = "7 kHz";
                pData.rw_LinkingType = TParamLinkType.Left;
                pData.rw_DbSteps = 1;
                AddParameterSettings(pData, rwMemoryParameterList);


                // The overall ratio entry reads channel 1's field and serves as the group; its
                // per-channel children follow.
                pData = GetParamDataFromArkLib("CR1", TParamName.Ratio, rwMemoryParameterList, TParamType.Memory, TParamDirection.None);
                pData.rw_DisplayName = string.Format("{0} ", Resources.rsCompressionRatioAbbrev);
                pData.rw_LinkingType = TParamLinkType.Left;
                AddParameterSettings(pData, rwMemoryParameterList);

                // Eight iterations, one per channel, matching the eight channels set in
                // Lib_Initialize.
                for (int i = 1; i <= 8; i++)
                {
                    // Channel 1 is read again here under the per-channel name, even though "CR1"
                    // already backs the overall "Ratio" parameter above.
                    pData = GetParamDataFromArkLib(String.Format("CR{0}", i), (TParamName)Enum.Parse(typeof(TParamName), "C" + i + "_Ratio"), rwMemoryParameterList, TParamType.Memory, TParamDirection.None);
                    pData.rw_DisplayName = string.Format("{0} {1}", Resources.rsCompressionRatioAbbrev, i);
                    pData.rw_LinkingType = TParamLinkType.Left;
                    AddParameterSettings(pData, rwMemoryParameterList);
                    ((TParameterList)rwMemoryParameterList["Ratio"].ParameterItems).Add(rwMemoryParameterList[pData.rw_Name]);
                }

                // Threshold group from channel 1's LTH1 field, then LTH1 to LTH8 as children under
                // C1_TK to C8_TK.
                pData = GetParamDataFromArkLib("LTH1", TParamName.TK, rwMemoryParameterList, TParamType.Memory, TParamDirection.None);
                pData.rw_DisplayName = string.Format("{0}", Resources.rsThresholdKneepointAbbrev);
                pData.rw_LinkingType = TParamLinkType.Left;
                AddParameterSettings(pData, rwMemoryParameterList);

                for (int i = 1; i <= 8; i++)
                {
                    pData = GetParamDataFromArkLib(String.Format("LTH{0}",i), (TParamName)Enum.Parse(typeof(TParamName), "C" + i + "_TK"), rwMemoryParameterList, TParamType.Memory, TParamDirection.None);
                    pData.rw_DisplayName = string.Format("{0} {1}", Resources.rsThresholdKneepointAbbrev, i);
                    pData.rw_LinkingType = TParamLinkType.Left;
                    AddParameterSettings(pData, rwMemoryParameterList);
                    ((TParameterList)rwMemoryParameterList["TK"].ParameterItems).Add(rwMemoryParameterList[pData.rw_Name]);
                }

                // Soft gain group from LLGAIN1, then LLGAIN1 to LLGAIN8 as children under
                // C1_LLGain to C8_LLGain.
                pData = GetParamDataFromArkLib("LLGAIN1", TParamName.LLGain, rwMemoryParameterList, TParamType.Memory, TParamDirection.None);
                pData.rw_DisplayName = string.Format("{0} {1}", Resources.rsSoft, Resources.rsGain);
                pData.rw_LinkingType = TParamLinkType.Left;
                AddParameterSettings(pData, rwMemoryParameterList);

                for (int i = 1; i <= 8; i++)
                {
                    pData = GetParamDataFromArkLib(String.Format("LLGAIN{0}", i), (TParamName)Enum.Parse(typeof(TParamName), "C" + i + "_LLGain"), rwMemoryParameterList, TParamType.Memory, TParamDirection.None);
                    pData.rw_DisplayName = string.Format("{0} {1} {2}", Resources.rsSoft, Resources.rsGain, i);
                    pData.rw_LinkingType = TParamLinkType.Left;
                    AddParameterSettings(pData, rwMemoryParameterList);
                    ((TParameterList)rwMemoryParameterList["LLGain"].ParameterItems).Add(rwMemoryParameterList[pData.rw_Name]);
                }

                return rwMemoryParameterList;
            }
            catch (Exception ex)
            {
                // Logged under this method's name to the application log file; callers get null,
                // not a partial list.
                TAppLog.LogException("TWolverine.SetMemoryParameters", ex, "JALTENIX.Log.txt");
                return null;
            }
        }
        /// <summary>
        /// Builds the config list. It starts with a number-of-programs entry made by hand, then
        /// adds library-backed fields for volume control, power-on delay, battery warning, switch
        /// mode and switch tone. For product ID 103 it also adds the wireless, sync and lock
        /// fields. As in SetMemoryParameters, any exception is logged and null is returned.
        /// </summary>
        private TParameterList SetConfigParameters()
        {
            try
            {
                TParameterList rwConfigParameterList = new TParameterList();

                // number_of_programs is built by hand, not read from the library, and is stored
                // zero-based: with m_MaxMemoriesSupported = 5, rw_Max, the test value, the ship
                // value and the start value are all 4, while the display texts are built starting
                // from 1.
                TLib_ParameterData pData = new TLib_ParameterData();
                pData.rw_Name = TParamName.number_of_programs.ToString();
                pData.rw_DisplayName = Resources.rsNumberOfPrograms;
                // If m_MaxMemoriesSupported were 0, Convert.ToUInt16(-1) would throw
                // OverflowException and the catch would return null.
                pData.m_TestValues = new List<ushort>() { Convert.ToUInt16(m_MaxMemoriesSupported-1) };
                pData.rw_Min = 0;
                pData.rw_Max = Convert.ToUInt16(m_MaxMemoriesSupported-1);
                pData.rw_Units = "";
                pData.rw_Index = 0;
                pData.rw_LinkingType = TParamLinkType.Left;
                pData.m_ShipValues = new List<ushort>() { Convert.ToUInt16(m_MaxMemoriesSupported-1) };
                // display 1 - (m_MaxMemoriesSupported) -1
                pData.rw_DisplayValues = CreateItemsList(1, m_MaxMemoriesSupported, 1, pData.rw_Max, false);
                pData.rw_ParameterType = TParamType.Custom;
                pData.rw_Value = (ushort)(m_MaxMemoriesSupported - 1);

                // SetNumberOfPrograms goes in the third position, the set callback.
                AddParameterSettings(pData, rwConfigParameterList, SetNumberOfPrograms);

                pData = GetParamDataFromArkLib("ExtVC", TParamName.ExternalVC, rwConfigParameterList, TParamType.Config, TParamDirection.None);
                pData.rw_DisplayName = Resources.rsExternalVolumeControlAbbrev;
                // UpdateOverAllGainParameter runs before the entry is registered, passing whether
                // the ExtVC field read as 1; AfterSettingExternalVC is registered as the after-set
                // callback for later changes.
                UpdateOverAllGainParameter((pData.Value == 1) ? true : false);
                AddParameterSettings(pData, rwConfigParameterList, null, null, null, AfterSettingExternalVC);

                pData = GetParamDataFromArkLib("PowerOnDelay", TParamName.PowerOnDelay, rwConfigParameterList, TParamType.Config, TParamDirection.None);
                pData.rw_DisplayName = Resources.rsPowerOnDelay;
                AddParameterSettings(pData, rwConfigParameterList);

                pData = GetParamDataFromArkLib("LowBatMode", TParamName.Low_Batt_Warning, rwConfigParameterList, TParamType.Config, TParamDirection.None);
                pData.rw_DisplayName = Resources.rsLowBatteryWarning;
                AddParameterSettings(pData, rwConfigParameterList);

                pData = GetParamDataFromArkLib("DigVCRange", TParamName.VC_Range, rwConfigParameterList, TParamType.Config, TParamDirection.None);
                pData.rw_DisplayName = Resources.rsVolumeControlRangeAbbrev;
                AddParameterSettings(pData, rwConfigParameterList);

                pData = GetParamDataFromArkLib("MSSMode", TParamName.program_switch_mode, rwConfigParameterList, TParamType.Config, TParamDirection.None);
                pData.rw_DisplayName = Resources.rsToggleSwitch;
                pData.rw_DisplayValues = m_SwitchModeLst;
                AddParameterSettings(pData, rwConfigParameterList);

                pData = GetParamDataFromArkLib("MemIndicatorEn", TParamName.Switch_Tone, rwConfigParameterList, TParamType.Config, TParamDirection.None);
                pData.rw_DisplayName = Resources.rsSwitchTone;
                pData.rw_DisplayValues = new List<string> { Resources.rsOff, Resources.rsOn };
                AddParameterSettings(pData, rwConfigParameterList);
                // Product 121 adds nothing; product 103 adds side, remote control IDs, sync
                // switches, the NFMI level, the no-audio timeout and the memory selection fields.
                switch (m_DetectedProductID)
                {
                    case (TProductID)121: // EZRHythm
                        {
                            break;
                        }
                    case (TProductID)103: // Wolverine
                        {

                            // Side is forced to 0 or 1, shown as Left and Right.
                            pData = GetParamDataFromArkLib("DeviceID", TParamName.DeviceSideID, rwConfigParameterList, TParamType.Config, TParamDirection.None);
                            pData.rw_DisplayName = string.Format("{0} ({1})", Resources.rsSide, Resources.rsInstrument);
                            pData.rw_DisplayValues = new List<string> { Resources.rsLeft, Resources.rsRight };
                            pData.rw_Min = 0;
                            pData.rw_Max = 1;
                            AddParameterSettings(pData, rwConfigParameterList);

                            pData = GetParamDataFromArkLib("VendorID", TParamName.RemoteControl_VendorID, rwConfigParameterList, TParamType.Config, TParamDirection.None);
                            pData.rw_DisplayName = Resources.rsVendorID;
                            pData.rw_Min = 0;
                            pData.rw_Max = 255;
                            AddParameterSettings(pData, rwConfigParameterList);

                            // The serial ID takes the full 16-bit range, 0 to 65535.
                            pData = GetParamDataFromArkLib("NetworkID", TParamName.RemoteControl_NetworkID, rwConfigParameterList, TParamType.Config, TParamDirection.None);
                            pData.rw_DisplayName = Resources.rsSerialID;
                            pData.rw_Min = 0;
                            pData.rw_Max = 65535;
                            AddParameterSettings(pData, rwConfigParameterList);

                            pData = GetParamDataFromArkLib("MSSynch", TParamName.MemSelectionSync, rwConfigParameterList, TParamType.Config, TParamDirection.None);
                            pData.rw_DisplayName = "Mem Selection Sync";
                            pData.rw_DisplayValues = new List<string> { Resources.rsDisabled, Resources.rsEnabled };
                            pData.rw_Min = 0;
                            pData.rw_Max = 1;
                            AddParameterSettings(pData, rwConfigParameterList);

                            pData = GetParamDataFromArkLib("VCSynch", TParamName.VCSync, rwConfigParameterList, TParamType.Config, TParamDirection.None);
                            pData.rw_DisplayName = "VC Sync";
                            pData.rw_DisplayValues = new List<string> { Resources.rsDisabled, Resources.rsEnabled };
                            pData.rw_Min = 0;
                            pData.rw_Max = 1;
                            AddParameterSettings(pData, rwConfigParameterList);

                            // Delay gets no display texts, only the range 0 to 32.
                            pData = GetParamDataFromArkLib("InterAuralDelay", TParamName.InterAuralAudioDelay, rwConfigParameterList, TParamType.Config, TParamDirection.None);
                            pData.rw_DisplayName = "Interaural Audio Delay";
                            pData.rw_Min = 0;
                            pData.rw_Max = 32;
                            AddParameterSettings(pData, rwConfigParameterList);

                            pData = GetParamDataFromArkLib("TxLevel", TParamName.NFMITxLevel, rwConfigParameterList, TParamType.Config, TParamDirection.None);
                            pData.rw_DisplayName = "NFMI Transmiter Signal Level";
                            // Sixteen texts for values 0 to 15; the last, 15, is the one marked
                            // default.
                            pData.rw_DisplayValues = new List<string> { "12.74V", "11.15V", "10.18V", "9.30V", "8.59V", "7.86V", "7.29V", "6.53V", "6.11V", "5.71V", "5.38V", "5.10V", "4.89V", "4.74V", "4.65V", "4.60V (Default)" };
                            pData.rw_Min = 0;
                            pData.rw_Max = 15;
                            AddParameterSettings(pData, rwConfigParameterList);

                            pData = GetParamDataFromArkLib("LowPowerDelay", TParamName.LowPowerDelay, rwConfigParameterList, TParamType.Config, TParamDirection.None);
                            pData.rw_DisplayName = "No Audio Timeout";
                            // Thirteen texts for 0 to 12 in 5-second steps: value 3 shows 20 sec
                            // and value 12 shows 65 sec.
                            pData.rw_DisplayValues = new List<string> { "5 sec", "10 sec", "15 sec", "20 sec", "25 sec", "30 sec", "35 sec", "40 sec", "45 sec", "50 sec", "55 sec", "60 sec", "65 sec" };
                            pData.rw_Units = Resources.rsSeconds;
                            pData.rw_Min = 0;
                            pData.rw_Max = 12;
                            AddParameterSettings(pData, rwConfigParameterList);

                            pData = GetParamDataFromArkLib("MS2Lock", TParamName.MemSelection2Lock, rwConfigParameterList, TParamType.Config, TParamDirection.None);
                            pData.rw_DisplayName = "Memory Selection 2 Lock";
                            pData.rw_DisplayValues = new List<string> { "Unlocked", "Locked" };
                            pData.rw_Min = 0;
                            pData.rw_Max = 1;
                            AddParameterSettings(pData, rwConfigParameterList);

                            pData = GetParamDataFromArkLib("RelativeMSMaxMem", TParamName.RelativeMemSelectionMaxMem, rwConfigParameterList, TParamType.Config, TParamDirection.None);
                            pData.rw_DisplayName = "Relative Memory Selection Max Memory";
                            // Six texts for 0 to 5, so the stored value is one below the memory
                            // number: 0 shows Mem 1.
                            pData.rw_DisplayValues = new List<string> { "Mem 1", "Mem 2", "Mem 3", "Mem 4", "Mem 5", "Mem 6" };
                            pData.rw_Min = 0;
                            pData.rw_Max = 5;
                            AddParameterSettings(pData, rwConfigParameterList);


                            break;
                        }

                }
                return rwConfigParameterList;
            }
            catch (Exception ex)
            {
                TAppLog.LogException("TWolverine.SetConfigParameters", ex, "JALTENIX.Log.txt");
                return null;
            }
        }
        /// <summary>
        /// Builds the custom list by hand; none of these entries are read from the library. Each
        /// takes its start value from a field of this object or a getter. Its test and ship values
        /// mostly come from the m_Default_ fields, and each has a set callback. The manufacturer ID
        /// entry at the end is also added to m_ParametersConfig. Any exception is logged and null
        /// is returned.
        /// </summary>
        private TParameterList SetCustomParameters()
        {
            try
            {
                TParameterList rwCustomParameterList = new TParameterList();
                //------------------
                TLib_ParameterData pData = new TLib_ParameterData();
                pData.rw_Name = TParamName.StyleID.ToString();
                pData.rw_DisplayName = Resources.rsStyle;
                pData.m_TestValues = new List<ushort>() { 0 };
                pData.rw_Min = 0;
                // The style range is one less than the title count: with 6 titles it is 0 to 5; an
                // empty title list gives (ushort)(-1), which is 65535 in the default unchecked
                // context.
                pData.rw_Max = (ushort)(m_InstrumentStyleTitles.Count - 1);
                pData.rw_Units = "";
                pData.rw_Index = 0;
                pData.m_ShipValues = new List<ushort>() { 0 };
                pData.rw_ParameterType = TParamType.Custom;
                pData.rw_Permission = TParamPermissions.Clients;
                pData.rw_DisplayValues = m_InstrumentStyleTitles;
                // The start value is the position of the current style's title from
                // GetCustomFieldStyleID, so value and display list share the
                // m_InstrumentStyleTitles order.
                pData.rw_Value = GetCustomFieldStyleID(pData);
                AddParameterSettings(pData, rwCustomParameterList, SetCustomFieldStyleID);
                //------------------

                pData = new TLib_ParameterData();
                pData.rw_Name = TParamName.EnvironmentMemory1.ToString();
                pData.rw_DisplayName = string.Format("{0} 1", Resources.rsEnvironmentMemory);
                pData.m_TestValues = new List<ushort>() { 0 };
                pData.rw_Min = (ushort)0;// First environment on the list box
                // The highest TAutofitEnvironment value bounds the range; Max compares enum
                // values, not declaration order.
                pData.rw_Max = (ushort)Enum.GetValues(typeof(TAutofitEnvironment)).Cast<TAutofitEnvironment>().Max();// Last environment on the list box
                pData.rw_Units = "";
                pData.rw_Index = 1;
                pData.m_ShipValues = new List<ushort>() { 0 };
                pData.rw_ParameterType = TParamType.Custom;
                pData.rw_Permission = TParamPermissions.Clients;
                // GetFieldAutofitSettings gets the memory number 1 and the ship value 0 as
                // arguments.
                pData.rw_Value = GetFieldAutofitSettings(1, pData.m_ShipValues[0]);
                AddParameterSettings(pData, rwCustomParameterList, SetCustomFieldEnvironmentMem1);
                //------------------

                pData = new TLib_ParameterData();
                pData.rw_Name = TParamName.EnvironmentMemory2.ToString();
                pData.rw_DisplayName = string.Format("{0} 2", Resources.rsEnvironmentMemory);
                // Memories 2, 3 and 4 have test and ship environments 3, 4 and 5, against 0 for
                // memory 1.
                pData.m_TestValues = new List<ushort>() { 3 };
                pData.rw_Min = (ushort)0;// First environment on the list box
                pData.rw_Max = (ushort)Enum.GetValues(typeof(TAutofitEnvironment)).Cast<TAutofitEnvironment>().Max();// Last environment on the list box
                pData.rw_Units = "";
                pData.rw_Index = 2;
                pData.m_ShipValues = new List<ushort>() { 3 };
                pData.rw_ParameterType = TParamType.Custom;
                pData.rw_Permission = TParamPermissions.Clients;
                pData.rw_Value = GetFieldAutofitSettings(2, pData.m_ShipValues[0]);
                AddParameterSettings(pData, rwCustomParameterList, SetCustomFieldEnvironmentMem2);
                //------------------

                pData = new TLib_ParameterData();
                pData.rw_Name = TParamName.EnvironmentMemory3.ToString();
                pData.rw_DisplayName = string.Format("{0} 3", Resources.rsEnvironmentMemory);
                pData.m_TestValues = new List<ushort>() { 4 };
                pData.rw_Min = (ushort)0;// First environment on the list box
                pData.rw_Max = (ushort)Enum.GetValues(typeof(TAutofitEnvironment)).Cast<TAutofitEnvironment>().Max();// Last environment on the list box
                pData.rw_Units = "";
                pData.rw_Index = 3;
                pData.m_ShipValues = new List<ushort>() { 4 };
                pData.rw_ParameterType = TParamType.Custom;
                pData.rw_Permission = TParamPermissions.Clients;
                pData.rw_Value = GetFieldAutofitSettings(3, pData.m_ShipValues[0]);
                AddParameterSettings(pData, rwCustomParameterList, SetCustomFieldEnvironmentMem3);
                //------------------

                pData = new TLib_ParameterData();
                pData.rw_Name = TParamName.EnvironmentMemory4.ToString();
                pData.rw_DisplayName = string.Format("{0} 4", Resources.rsEnvironmentMemory);
                pData.m_TestValues = new List<ushort>() { 5 };
                pData.rw_Min = (ushort)0;// First environment on the list box
                pData.rw_Max = (ushort)Enum.GetValues(typeof(TAutofitEnvironment)).Cast<TAutofitEnvironment>().Max();// Last environment on the list box
                pData.rw_Units = "";
                pData.rw_Index = 4;
                pData.m_ShipValues = new List<ushort>() { 5 };
                pData.rw_ParameterType = TParamType.Custom;
                pData.rw_Permission = TParamPermissions.Clients;
                pData.rw_Value = GetFieldAutofitSettings(4, pData.m_ShipValues[0]);
                AddParameterSettings(pData, rwCustomParameterList, SetCustomFieldEnvironmentMem4);
                //------------------
                pData = new TLib_ParameterData();
                pData.rw_Name = TParamName.HasBuiltInDirectionalMic.ToString();
                pData.rw_DisplayName = Resources.rsHasBuiltInDirectionalMic;
                pData.rw_Min = 0;
                pData.rw_Max = 1;
                pData.rw_Units = "";
                pData.rw_Index = 7;
                pData.rw_ParameterType = TParamType.Custom;
                pData.rw_Permission = TParamPermissions.Clients;
                // The start value comes from m_HasBuiltInDirectionalMic, while test and ship
                // values come from the default flag, so they can differ from the start value.
                pData.rw_Value = (ushort)(m_HasBuiltInDirectionalMic ? 1:0);
                pData.m_TestValues = new List<ushort>() { (ushort)(m_Default_BuiltinDirectionalMic ? 1 : 0) };
                pData.m_ShipValues = new List<ushort>() { (ushort)(m_Default_BuiltinDirectionalMic ? 1 : 0) };
                AddParameterSettings(pData, rwCustomParameterList, SetDirectionalMic);
                //------------------
                pData = new TLib_ParameterData();
                pData.rw_Name = TParamName.HasBuiltInExternalVC.ToString();
                pData.rw_DisplayName = Resources.rsHasBuiltInExternalVolumeControlAbbrev;
                pData.m_TestValues = new List<ushort>() { (ushort)(m_Default_HasBuiltInExternalVC ? 1 : 0) };
                pData.rw_Min = 0;
                pData.rw_Max = 1;
                pData.rw_Units = "";
                pData.rw_Index = 8;
                pData.m_ShipValues = new List<ushort>() { (ushort)(m_Default_HasBuiltInExternalVC ? 1 : 0) };
                pData.rw_ParameterType = TParamType.Custom;
                pData.rw_Permission = TParamPermissions.Clients;
                pData.rw_Value = (ushort)(m_HasBuiltInExternalVC ? 1 : 0);
                AddParameterSettings(pData, rwCustomParameterList, SetHasExternalVC);
                //------------------
                pData = new TLib_ParameterData();
                pData.rw_Name = TParamName.HasBuiltInDigitalVC.ToString();
                pData.rw_DisplayName = Resources.rsHasBuiltInDigitalVolumeControlAbbrev;
                pData.m_TestValues = new List<ushort>() { (ushort)(m_Default_HasBuiltInDigitalVC ? 1 : 0) };
                pData.rw_Min = 0;
                pData.rw_Max = 1;
                pData.rw_Units = "";
                pData.rw_Index = 9;
                pData.m_ShipValues = new List<ushort>() { (ushort)(m_Default_HasBuiltInDigitalVC ? 1 : 0) };
                pData.rw_ParameterType = TParamType.Custom;
                pData.rw_Permission = TParamPermissions.Clients;
                pData.rw_Value = (ushort)(m_HasBuiltInDigitalVC ? 1 : 0);
                AddParameterSettings(pData, rwCustomParameterList, SetHasDigitalVC);
                //------------------
                pData = new TLib_ParameterData();
                pData.rw_Name = TParamName.HasBuiltInTelecoil.ToString();
                pData.rw_DisplayName = Resources.rsHasBuiltInTelecoil;
                pData.m_TestValues = new List<ushort>() { (ushort)(m_Default_HasBuiltInTelecoil ? 1 : 0) };
                pData.rw_Min = 0;
                pData.rw_Max = 1;
                pData.rw_Units = "";
                pData.rw_Index = 10;
                pData.m_ShipValues = new List<ushort>() { (ushort)(m_Default_HasBuiltInTelecoil ? 1 : 0) };
                pData.rw_ParameterType = TParamType.Custom;
                pData.rw_Permission = TParamPermissions.Clients;
                pData.rw_Value = (ushort)(m_HasBuiltInTelecoil ? 1 : 0);
                AddParameterSettings(pData, rwCustomParameterList, SetHasTCoil);
                //------------------
                pData = new TLib_ParameterData();
                pData.rw_Name = TParamName.HasBuiltInAutoTelecoil.ToString();
                pData.rw_DisplayName = Resources.rsHasBuiltInAutoTelecoil;
                pData.m_TestValues = new List<ushort>() { (ushort)(m_Default_HasBuiltInAutoTelecoil ? 1 : 0) };
                pData.rw_Min = 0;
                pData.rw_Max = 1;
                pData.rw_Units = "";
                pData.rw_Index = 11;
                pData.m_ShipValues = new List<ushort>() { (ushort)(m_Default_HasBuiltInAutoTelecoil ? 1 : 0) };
                pData.rw_ParameterType = TParamType.Custom;
                pData.rw_Permission = TParamPermissions.Clients;
                pData.rw_Value = (ushort)(m_HasBuiltInAutoTelecoil ? 1 : 0);
                AddParameterSettings(pData, rwCustomParameterList, SetHasAutoTCoil);
                //------------------
                pData = new TLib_ParameterData();
                pData.rw_Name = TParamName.MemoryAccessType.ToString();
                pData.rw_DisplayName = Resources.rsMemoryAccessType;
                pData.m_TestValues = new List<ushort>() { (ushort)m_Default_MemoryAccessType };
                pData.rw_Min = (ushort)0;
                pData.rw_Max = 2;
                pData.rw_Units = "";
                pData.rw_Index = 5;
                pData.m_ShipValues = new List<ushort>() { (ushort)m_Default_MemoryAccessType };
                pData.rw_ParameterType = TParamType.Custom;
                pData.rw_Permission = TParamPermissions.Clients;
                pData.rw_DisplayValues = new List<string>() { Resources.rsNone, Resources.rsPushButton, Resources.rsToggleSwitch };
                // Three texts for 0 to 2: none, push button and toggle switch.
                pData.rw_Value = GetMemoryAccessType();
                AddParameterSettings(pData, rwCustomParameterList, SetMemoryAccessType);
                //------------------
                pData = new TLib_ParameterData();
                pData.rw_Name = TParamName.MemoryButtonEnabled.ToString();
                pData.rw_DisplayName = Resources.rsMemoryButton;
                pData.m_TestValues = new List<ushort>() { 1 };
                pData.rw_Min = 0;
                pData.rw_Max = 1;
                pData.rw_Units = "";
                pData.rw_Index = 20;
                pData.m_ShipValues = new List<ushort>() { 1 };
                pData.rw_ParameterType = TParamType.Custom;
                // Example: with m_MaxMemories = 1 the button starts as 0 (off); with 2 or more it
                // starts as 1.
                pData.rw_Value = (ushort)(m_MaxMemories > 1 ? 1: 0);
                pData.rw_DisplayValues = m_Boollst;                
                AddParameterSettings(pData, rwCustomParameterList, SetMemoryButton);
                //------------------
                pData = new TLib_ParameterData();
                pData.rw_Name = TParamName.MaxMemories.ToString();
                pData.rw_DisplayName = Resources.rsMaximumMemories;
                pData.m_TestValues = new List<ushort>() { 4 };
                pData.rw_Min = 1;
                // Range 1 to 5, counted from 1, unlike the zero-based number_of_programs entry in
                // the config list.
                pData.rw_Max = 5;
                pData.rw_Units = "";
                pData.rw_Index = 6;
                pData.rw_LinkingType = TParamLinkType.Left;
                pData.m_ShipValues = new List<ushort>() { 4 };
                pData.rw_ParameterType = TParamType.Custom;
                pData.rw_Value = m_MaxMemories;
                // The only entry in this list with a get callback as well as a set callback,
                // passed as the fourth argument.
                AddParameterSettings(pData, rwCustomParameterList, SetMaxMemoryCustomParam, GetMaxMemoryCustomParam);
                //------------------
                pData = new TLib_ParameterData();
                pData.rw_Name = TParamName.PrescriptionType.ToString();
                pData.rw_DisplayName = Resources.rsPrescription;
                pData.m_TestValues = new List<ushort>() { 2 };
                pData.rw_Min = 0;
                // The range runs up to the highest TPrescriptionType value; test and ship value
                // are 2.
                pData.rw_Max = (ushort)Enum.GetValues(typeof(TPrescriptionType)).Cast<TPrescriptionType>().Max();
                pData.rw_Units = "";
                pData.rw_Index = 22;
                pData.m_ShipValues = new List<ushort>() { 2 };
                pData.rw_ParameterType = TParamType.Custom;
                pData.rw_Value = (ushort)m_PrescriptionType;
                pData.rw_DisplayValues = TTypeTools.PrescriptionTypesLst;
                AddParameterSettings(pData, rwCustomParameterList, SetPrescriptionType);
                //------------------
                pData = new TLib_ParameterData();
                pData.rw_Name = TParamName.TubingSize.ToString();
                pData.rw_DisplayName = string.Format("{0} ({1})", Resources.rsTubingSize, Resources.rsLength);
                pData.m_TestValues = new List<ushort>() { m_Default_TubingLength };
                pData.rw_Min = 0;
                pData.rw_Max = 2;
                pData.rw_Units = "";
                pData.rw_Index = 20;
                pData.m_ShipValues = new List<ushort>() { m_Default_TubingLength };
                pData.rw_ParameterType = TParamType.Custom;
                pData.rw_Permission = TParamPermissions.Clients;
                // Three tubing texts for 0 to 2.
                pData.rw_DisplayValues = _TugingSizeLst;
                pData.rw_Value = m_TubingLength;
                AddParameterSettings(pData, rwCustomParameterList, SetTubingLength);
                //------------------
                pData = new TLib_ParameterData();
                pData.rw_Name = TParamName.DomeSize.ToString();
                pData.rw_DisplayName = Resources.rsDomeSize;
                pData.m_TestValues = new List<ushort>() { m_Default_DomeSize };
                pData.rw_Min = 0;
                pData.rw_Max = 4;
                pData.rw_Units = "";
                pData.rw_Index = 21;
                pData.m_ShipValues = new List<ushort>() { m_Default_DomeSize };
                pData.rw_ParameterType = TParamType.Custom;
                pData.rw_Permission = TParamPermissions.Clients;
                // Five dome texts for 0 to 4.
                pData.rw_DisplayValues = new List<string>() { string.Format("04mm {0} ({1})", Resources.rsSleeve, Resources.rsXSmall), string.Format("05mm ({0})", Resources.rsSmall), string.Format("07mm ({0})", Resources.rsMedium), string.Format("10mm ({0})", Resources.rsLarge), string.Format("{0} ({1})", Resources.rsTulip, Resources.rsClosed) };
                pData.rw_Value = m_DomeSize;
                AddParameterSettings(pData, rwCustomParameterList, SetDomeSize);
                //------------------
                pData = new TLib_ParameterData();
                pData.rw_Name = TParamName.VentSize.ToString();
                pData.rw_DisplayName = Resources.rsVentSize;
                pData.m_TestValues = new List<ushort>() { m_Default_VentSize };
                pData.rw_Min = 0;
                pData.rw_Max = 12;
                pData.rw_Units = "";
                pData.rw_Index = 22;
                pData.m_ShipValues = new List<ushort>() { m_Default_VentSize };
                pData.rw_ParameterType = TParamType.Custom;
                pData.rw_Permission = TParamPermissions.Clients;
                // Thirteen vent texts for 0 to 12.
                pData.rw_DisplayValues = new List<string>() { Resources.rsNoVent, 
                                                              string.Format("{0} (0.070 {1})", Resources.rsOval, Resources.rsSculptedAtTip), 
                                                              string.Format("0.050 ({0})", Resources.rsPressure), 
                                                              "0.070", 
                                                              "0.100", 
                                                              "0.120", 
                                                              Resources.rsIROS, 
                                                              Resources.rsSmallTube, 
                                                              Resources.rsLargeTube, 
                                                              Resources.rsSuperVent, 
                                                              Resources.rsLargestVentPossible, 
                                                              string.Format("0.040 ({0})", Resources.rsPinVent), 
                                                              string.Format("{0} (0.100 {1})", Resources.rsSemiIROS, Resources.rsSculptedAtTip) };
                pData.rw_Value = m_VentSize;
                AddParameterSettings(pData, rwCustomParameterList, SetVentSize);
                //------------------
                pData = new TLib_ParameterData();
                pData.rw_Name = TParamName.MANF_ID.ToString();
                pData.rw_DisplayName = Resources.rsManufacturerID;
                pData.m_TestValues = new List<ushort>() { 0 };
                pData.rw_Min = 0;
                pData.rw_Max = 255;
                pData.rw_Units = "";
                pData.rw_Index = 23;
                pData.m_ShipValues = new List<ushort>() { 0 };
                pData.rw_ParameterType = TParamType.Custom;
                pData.rw_Permission = TParamPermissions.Clients;
                // The start value is m_ManufacturerID, which non-PIC initialization reads from the
                // chip; the PIC branch of this class does not set it.
                pData.rw_Value = m_ManufacturerID;
                AddParameterSettings(pData, rwCustomParameterList, SetManID);

                // The same entry is also added to m_ParametersConfig; Lib_UpdateProductStyleInfo
                // stores the new config list before calling this method, so the entry lands in
                // that fresh list.
                AddParameterSettings(pData, m_ParametersConfig, SetManID);

                return rwCustomParameterList;
            }
            catch (Exception ex)
            {
                TAppLog.LogException("TWolverine.SetCustomParameters", ex, "JALTENIX.Log.txt");
                return null;
            }
        }
        private bool  CustomListBehavior(string a_StyleTitles)
        {
            // Tests whether a title equals the current style's title, the same test
            // GetCustomFieldStyleID makes inside FindIndex, so it can serve as a predicate over
            // m_InstrumentStyleTitles.
            return a_StyleTitles == m_InstrumentStyleAllList[m_InstrumentStyle, m_PowerMatrix].Title;
        }

        #endregion
    }
}
