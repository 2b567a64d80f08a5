/*
 * Connects the base driver TEllevelBase to a two-channel circuit reached through
 * TCircuit_DLL_Wrapper. It keeps three cached structures: detect data, the configuration block and
 * the per-memory parameter block. It translates them to and from the TParameterList objects the
 * base class works with. The Lib_* overrides are thin wrapper calls that read into or write from
 * those caches, using the wrapper's status codes as TErrorCode values. SetMemoryParameters and
 * SetConfigParameters read the device first and then build lists whose raw values are positions in
 * the option lists declared at the top. Handlers registered through AddParameterSettings write
 * edits back into the caches, and Lib_UpdateProductStyleInfo rebuilds config before custom because
 * the custom trimmer entries read the config list.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using JALTENIX.Instrument.Circuit.Ellevel.Base;
using JALTENIX.App.Logging;
using JALTENIX.Instrument.Circuit;
using JALTENIX.App.Types;
using JALTENIX.App.Localization;
using JALTENIX.App.Tools;

namespace JALTENIX.Instrument.Circuit.Ellevel.NZDriver
{
    /// <summary>
    /// Supplies the Lib_* hooks and parameter builders that TEllevelBase calls. State moves one way
    /// through it: the wrapper fills the cached structs, the builders copy values out of those
    /// structs into parameter items, and the handlers or SaveParameter change struct fields and
    /// send the whole struct back. Nothing here reads the device on its own between those calls, so
    /// the caches are only as current as the last Get_config or Get_params.
    /// </summary>
    public class TNZDriver : TEllevelBase
    {

        #region Constants

        /// <summary>
        /// Copied into m_Library_CircuitID by Lib_Initialize. The validity test in Lib_ValidCircuit
        /// compares the detected circuit ID with TCircuitID.NearZero directly rather than with this
        /// constant.
        /// </summary>
        private const TCircuitID LIBRARY_CIRCUITID = TCircuitID.NearZero;
        /// <summary>
        /// Copied into m_Channels by Lib_Initialize once the first config read succeeds. It is not
        /// applied before initialization runs.
        /// </summary>
        private const ushort LIBRARY_CHANNELS = 2;
        /// <summary>
        /// Copied into m_IsDatalogSupported; the datalog calls below report FeatureNOTSupported.
        /// </summary>
        private const Boolean DATALOGSUPPORTED = false;
        private const ushort DEFAULT_AUTOTELECOILMEM = 4;

        /// <summary>
        /// Enum with Input multiplexer definitions
        /// </summary>
        private enum TInput_Mux
        {
            /// <summary>
            /// Raw input_mux codes stored per memory in m_ParamMemory_Struct. GetMicInput falls
            /// back to FrontMic (3) when a stored code is missing from the entry's index list.
            /// SetAdditionalStyleInfo pairs these same three codes with different labels depending
            /// on the style.
            /// </summary>
            Telecoil = 1,
            Aux = 2,
            FrontMic = 3
        };

        /// <summary>
        /// Enum with device style definitions
        /// </summary>
        private enum TCircuitProdStyle
        {
            /// <summary>
            /// undefined style
            /// </summary>
            Undefined = 0,
            /// <summary>
            /// BTE_I2
            /// </summary>
            Intuition2_BTE_I2 = 3,
            /// <summary>
            /// FSS_I2
            /// </summary>
            Intuition2_FSS_I2 = 4,
            /// <summary>
            /// ITE_I2
            /// </summary>
            Intuition2_ITE_I2 = 5,
            /// <summary>
            /// CIC_I2
            /// </summary>
            Intuition2_CIC_I2 = 21,
            /// <summary>
            /// HS_I2
            /// </summary>
            Intuition2_HS_I2 = 22,
            /// <summary>
            /// MiniCanal_I2
            /// </summary>
            Intuition2_MiniCanal_I2 = 23,
            /// <summary>
            /// Canal_I2
            /// </summary>
            Intuition2_Canal_I2 = 24,
            /// <summary>
            /// Super60_I2
            /// </summary>
            Intuition2_Super60_I2 = 25,
            /// <summary>
            /// Simplex_BTE
            /// </summary>
            BTE_Simplex2P = 53
        };
        #endregion

        #region Variables

        /// <summary>
        /// Filled by Lib_Detect through the wrapper. Lib_Initialize takes platform, manufacturer
        /// and firmware values from it, and GetFieldBrandID and Lib_SetToTest read it later.
        /// Lib_ScratchMemoryFromDetectedData copies its ten reserve words, so these values come
        /// from whichever Detect ran last.
        /// </summary>
        private TCircuit_DLL_Wrapper.TDetect_Data m_Detect_Data_Struct = new TCircuit_DLL_Wrapper.TDetect_Data();            // Structure for Type Detect data
        /// <summary>
        /// Cache of the configuration block. Lib_GetConfig reads into it and Set_config sends it
        /// whole. Handlers change single fields, such as the map fields or MANF_reserve_1 to 4, so
        /// a field edited here reaches the device only when the complete struct is next written.
        /// </summary>
        private TCircuit_DLL_Wrapper.TParameters_Config m_ParamConfig_Struct = new TCircuit_DLL_Wrapper.TParameters_Config();    // parameter data structure

        /// <summary>
        /// Cache of the per-memory parameter arrays, each indexed by m_ActiveMemory when the memory
        /// list is built. Lib_GetParams reads it and Set_params sends it whole. SaveParameter edits
        /// one array element through a ref before sending.
        /// </summary>
        private TCircuit_DLL_Wrapper.TParameters_Memory m_ParamMemory_Struct = new TCircuit_DLL_Wrapper.TParameters_Memory();

        /// <summary>
        /// Reused output buffer for Get_FR_array. Lib_GetFreqResponse hands callers a clone of its
        /// element array, so a later call that refills this buffer does not alter an array a caller
        /// already holds.
        /// </summary>
        private TCircuit_DLL_Wrapper.TResponse m_FreqResponse = new TCircuit_DLL_Wrapper.TResponse();

        // Memory Param
        private List<string> m_SwitchModeLst = new List<string>() { Resources.rsMomentary, Resources.rsStatic };

        private List<string> m_VC_MapLst = new List<string>() { Resources.rsDisabled, Resources.rsAnalogVCEnabled, Resources.rsDigitalVCEnabled };

        private List<string> m_VC_RangeLst = new List<string>() { "50", "40", "30", "20", "10" };

        private List<string> m_Dir_SpacingLst = new List<string>() { "5", "6", "7", "8", "9", "10", "12", "14" };

        private List<string> m_AD_SensLst = new List<string>() { Resources.rsMaximum, Resources.rsHigh, Resources.rsMid, Resources.rsLow };

        private List<string> m_Tone_FrequencyLst = new List<string>() { "500", "1000", "1500", "2000" };

        private List<string> m_Mic_SpacingLst = new List<string>() { "5", "6", "7", "8", "9", "10", "12", "14" };

        private List<string> m_Tone_LevelLst = new List<string>() { "60", "66", "72", "78" };

        /// <summary>
        /// Low cut corner options in Hz. The stored hp_filter_corner value is a position in this
        /// list, so the Low_Cut range 0 to 6 covers the seven entries and a stored 2 shows 750.
        /// </summary>
        private List<string> m_LowCutLst = new List<string>() { "200", "500", "750", "1000", "1500", "2000", "3000" };

        /// <summary>
        /// Low cut slope options in dB per octave. Positions 0 to 3 of hp_filter_order show 0, 6,
        /// 12 and 18, and the ship value 0 shows a slope of 0.
        /// </summary>
        private List<string> m_LowCutSlopeLst = new List<string>() { "0", "6", "12", "18" };

        /// <summary>
        /// High cut options. Position 0 is Off, and positions 1 to 6 fall from 4000 to 1250 Hz. The
        /// ship and test value 6 used by the High_Cut entry selects 1250.
        /// </summary>
        private List<string> m_HighCutLst = new List<string>() { Resources.rsOff, "4000", "3150", "2500", "2000", "1600", "1250" };

        /// <summary>
        /// Channel crossover options in Hz for the ChannelCrossover entry. Its ship and test value
        /// 2 selects 2000.
        /// </summary>
        private List<string> m_ChannelCrossoverLst = new List<string>() { "1000", "1500", "2000", "2500", "3000", "3500", "7000" };

        private List<string> m_Cal_InputLst = new List<string>() { string.Format( "{0} 0", Resources.rsPreampGainAbbrev), string.Format("{0} 1", Resources.rsPreampGainAbbrev) };

        private List<string> m_Noise_LevelLst = new List<string>() { "30", "35", "40", "45", "50", "55", "60", "65" };

        /// <summary>
        /// Preamp gain options in dB for the Preamp_gain0 entry, positions 0 to 7. The ship value 4
        /// shows 21 dB.
        /// </summary>
        private List<string> m_PreampGainLst = new List<string>() { "0", "12", "15", "18", "21", "24", "27", "30" };

        private List<string> m_CoilPGMLst = new List<string>() { "Jump to Program 1", "Jump to Program 2", "Jump to Program 3", "Jump to Program 4", "Jump to Program 5" };

        /// <summary>
        /// Seven compression ratio labels shared by the Ratio group entry and both channel entries.
        /// Each of those entries uses the range 0 to 6.
        /// </summary>
        private List<string> m_CompressionRatioLst = new List<string>() { "1 : 1", "1.14 : 1", "1.33 : 1", "1.6 : 1", "2 : 1", "2.65 : 1", "4 : 1" };

        /// <summary>
        /// Compression threshold options in dBSPL for the TK group and both channels. Their ship
        /// value 2 shows 50.
        /// </summary>
        private List<string> m_CompressionTKLst = new List<string>() { "40", "45", "50", "55", "60", "65", "70" };

        /// <summary>
        /// MPO options. Position 0 is Off, position 1 is Max, and positions 2 to 6 step down by 4
        /// to -20. The MPO entry ships at 1, Max, and tests at 0, Off.
        /// </summary>
        private List<string> m_MPOLst = new List<string>() { Resources.rsOff, "Max", "-4", "-8", "-12", "-16", "-20" };

        /// <summary>
        /// Three labels for the time constant entries. Those entries pair the labels with the raw
        /// codes 1, 4 and 7 through rw_DisplayValuesIndex rather than using the list position as
        /// the raw value.
        /// </summary>
        private List<string> m_TimeConstantsLst = new List<string>() { Resources.rsTimeConstantSlow, Resources.rsTimeConstantDual, Resources.rsTimeConstantReach };

        /// <summary>
        /// Feedback notch labels for positions 0 to 6 of feedback_notch. Position 0 is Off, and the
        /// FB_Notch entry ships at 0.
        /// </summary>
        private List<string> m_FeedbackNotchLst = new List<string>() { Resources.rsOff, "4500", "4000", "3500", "3000", "2500", "4000" };

        /// <summary>
        /// Off/On pair for the MemoryButtonEnabled entry. Position 0 is Off and position 1 is On,
        /// which matches the 0/1 value derived from m_MaxMemories.
        /// </summary>
        private List<string> m_Boollst = new List<string>() { Resources.rsOff, Resources.rsOn };

        /// <summary>
        /// Equalizer steps from -10 to 5.0 in 2.5 dB increments, positions 0 to 6. The EQ entries
        /// ship at 4, which shows -0.0.
        /// </summary>
        private List<string> m_EqualizerLst = new List<string>() { "-10", "-7.5", "-5.0", "-2.5", "-0.0", "2.5", "5.0" };

        private List<string> m_CrossoverFreqLst = new List<string>() { "1000", "1500", "2000", "2500", "3000", "3500", "7000" };

        /// <summary>
        /// Expansion threshold options. Position 0 is Off, and positions 1 to 3 are 40, 45 and 50.
        /// All three expansion entries use the range 0 to 3 and ship at 0.
        /// </summary>
        private List<string> m_ExpansionLst = new List<string>() { Resources.rsOff, "40", "45", "50" };

        /// <summary>
        /// Labels for the T1_DIR to T4_DIR entries. Position 0 is forward and position 1 is
        /// reverse, matching the 0 to 1 range of trim_dir_1 to 4.
        /// </summary>
        private List<string> m_TrimmerDirectionLst = new List<string>() { "forward", "reverse" };

        /// <summary>
        /// Trimmer type labels. Position 0 is Off, and positions 1 to 4 line up with
        /// m_TrimmerMapLst positions 0 to 3. That alignment is what SetTrimmerType and
        /// GetTrimmerType rely on when they translate between a shown type and a config map.
        /// </summary>
        private List<string> m_TrimmerDescrLst = new List<string>() { Resources.rsOff, Resources.rsLowCut, Resources.rsMPO, string.Format("{0} 1 {1}", Resources.rsChannel, Resources.rsThresholdKneepointAbbrev), Resources.rsGain };

        /// <summary>
        /// The order fixes the meaning of trimmer type numbers: type = position + 1, so LC_MAP is
        /// 1, MPO_MAP 2, LCTH_MAP 3 and TG_MAP 4. The config entry of each map holds the trimmer
        /// number (1 to 4) assigned to it, or 0 when unassigned. Reordering this list changes what
        /// stored types mean.
        /// </summary>
        private List<TParamName> m_TrimmerMapLst = new List<TParamName> { TParamName.LC_MAP, TParamName.MPO_MAP, TParamName.LCTH_MAP , TParamName.TG_MAP };
        #endregion



        #region Event Handlers

        /// <summary>
        /// Converts the active memory's raw input_mux code into the value the Input_mux entry
        /// shows. With a non-empty DisplayValuesIndex, the position of the raw code in that list is
        /// returned. For the list {0, 3, 1, 2} built in SetMemoryParameters, a stored 2 (Aux) gives
        /// 3 and a stored 3 (FrontMic) gives 1. Without an index list the raw code is returned
        /// unchanged.
        /// </summary>
        private ushort GetMicInput(TParameter Param_Data, TParamEventArgs e)
        {
            ushort Value = (ushort)m_ParamMemory_Struct.input_mux[(int)m_ActiveMemory];
            if (Param_Data.DisplayValuesIndex != null && Param_Data.DisplayValuesIndex.Count > 0)
            {
                // FindIndex returns -1 when no entry equals the raw code, for example a stored 5.
                int iIndex = Param_Data.DisplayValuesIndex.FindIndex(a_FilterValue => a_FilterValue == Value);
                if(iIndex == -1)
                {
                    // Fallback path: the code is reset to FrontMic, and SaveParameter stores it in
                    // the same cache element and sends the memory struct. No parameter object is
                    // passed, so nothing is refreshed after the save. The value returned in this
                    // case is the FrontMic code 3 itself.
                    Value = (ushort)TInput_Mux.FrontMic;
                    SaveParameter(ref m_ParamMemory_Struct.input_mux[(int)m_ActiveMemory], (short)Value, null,(TParamType)TCircuitParam.PARAMETERS);
                }
                else
                {
                    Value = (ushort)iIndex;
                }
            }
            // The returned ushort is assigned to rw_Value by SetMemoryParameters before the entry
            // is added to the list.
            return Value;
        }

        private void SetTubingTypeModels(TProductStyleInfo a_ProductStyleInfo, TTubingType a_TubingType)
        {
        }

        /// <summary>
        /// This handler is invoked upon setting the tubing type 
        /// </summary>
        /// <param name="Param_Data">object of <see cref="TLib_ParameterData"/></param>
        /// <param name="e"><see cref="TParamEventArgs"/> that contains event data</param>
        /// <returns></returns>
        private bool SetTubingType(TParameter Param_Data, TParamEventArgs e)
        {
            // The raw parameter value is taken as a TTubingType code and kept for later use by
            // this driver and the base class.
            m_TubingType = (TTubingType)Param_Data.Value;

            // Passes the stored tubing type along with the current product style info. The handler
            // then reports success regardless of the models.
            SetTubingTypeModels(m_ProductStyleInfo, m_TubingType);

            return true;

        }

        /// <summary>
        /// This handler is invoked upon setting the style and product ID
        /// </summary>
        /// <param name="Param_Data">object of <see cref="TLib_ParameterData"/></param>
        /// <param name="e"><see cref="TParamEventArgs"/> that contains event data</param>
        /// <returns></returns>
        private bool SetProdAndStyleID(TParameter Param_Data, TParamEventArgs e)
        {
            // Stored first, because Lib_SaveScratchMemory repacks MANF_reserve_2 from
            // m_ProductStyleID and would otherwise overwrite this choice with an older value.
            m_ProductStyleID = Param_Data.Value;

            SetFieldProdAndStyleID((int)m_ProductStyleID, ref m_ParamConfig_Struct.MANF_reserve_2);   // Set the Product and Style ID field in the manufacturer reserved parameter
            // Only the cached config changes here. The device sees the new reserve word when the
            // config struct is next written, for example by Lib_SaveScratchMemory or
            // Lib_SetConfigMem.
            return true;
        }

        /// <summary>
        /// This handler is invoked upon setting the prescription type
        /// </summary>
        /// <param name="Param_Data">object of <see cref="TLib_ParameterData"/></param>
        /// <param name="e"><see cref="TParamEventArgs"/> that contains event data</param>
        /// <returns></returns>
        private bool SetPrescriptionType(TParameter Param_Data, TParamEventArgs e)
        {
            // Kept in the field because Lib_SaveScratchMemory packs m_PrescriptionType into
            // MANF_reserve_2 again each time it runs.
            m_PrescriptionType = (TPrescriptionType)Param_Data.Value;

            // Reports success without sending anything; the packed field travels with the next
            // config write.
            SetFieldPrescriptionType(m_PrescriptionType, ref m_ParamConfig_Struct.MANF_reserve_2);   // Set the prescription type field in the manufacturer reserved parameter
            return true;
        }

        /// <summary>
        /// This handler is invoked upon setting the brand ID
        /// </summary>
        /// <param name="Param_Data">object of <see cref="TLib_ParameterData"/></param>
        /// <param name="e"><see cref="TParamEventArgs"/> that contains event data</param>
        /// <returns></returns>
        private bool SetBrandID(TParameter Param_Data, TParamEventArgs e)
        {
            // Only the field changes. No reserve word is touched, so the brand ID is not packed
            // into the config by this handler.
            m_BrandID = Param_Data.Value;
            return true;
        }

        /// <summary>
        /// This handler is invoked upon setting the built-in directional microphone
        /// </summary>
        /// <param name="Param_Data">object of <see cref="TLib_ParameterData"/></param>
        /// <param name="e"><see cref="TParamEventArgs"/> that contains event data</param>
        /// <returns></returns>
        private bool SetDirectionalMic(TParameter Param_Data, TParamEventArgs e)
        {
            // Convert.ToBoolean maps 0 to false and any non-zero value to true. The same mapping
            // is used by the external VC, digital VC and telecoil handlers below.
            m_HasBuiltInDirectionalMic = Convert.ToBoolean(Param_Data.Value);
            return true;
        }

        /// <summary>
        /// This handler is invoked upon setting the built-in external volume control
        /// </summary>
        /// <param name="Param_Data">object of <see cref="TLib_ParameterData"/></param>
        /// <param name="e"><see cref="TParamEventArgs"/> that contains event data</param>
        private bool SetHasExternalVC(TParameter Param_Data, TParamEventArgs e)
        {
            // Applying style info for the BTE_I2 or BTE_Simplex2P style IDs sets this same flag to
            // true again. For those styles, an Off chosen here does not last past the next
            // SetAdditionalStyleInfo.
            m_HasBuiltInExternalVC = Convert.ToBoolean(Param_Data.Value);
            return true;
        }

        /// <summary>
        /// This handler is invoked upon setting the built-in digital volume control
        /// </summary>
        /// <param name="Param_Data">object of <see cref="TLib_ParameterData"/></param>
        /// <param name="e"><see cref="TParamEventArgs"/> that contains event data</param>
        private bool SetHasDigitalVC(TParameter Param_Data, TParamEventArgs e)
        {
            // Stored as a 0/non-zero flag. SetCustomParameters turns it back into 1 or 0 when it
            // rebuilds the HasBuiltInDigitalVC entry.
            m_HasBuiltInDigitalVC = Convert.ToBoolean(Param_Data.Value);
            return true;
        }

        /// <summary>
        /// This handler is invoked upon setting the built-in telecoil
        /// </summary>
        /// <param name="Param_Data">object of <see cref="TLib_ParameterData"/></param>
        /// <param name="e"><see cref="TParamEventArgs"/> that contains event data</param>
        private bool SetHasTCoil(TParameter Param_Data, TParamEventArgs e)
        {
            // Stored as a 0/non-zero flag and read back as 1 or 0 by the HasBuiltInTelecoil entry
            // when the custom list is rebuilt.
            m_HasBuiltInTelecoil = Convert.ToBoolean(Param_Data.Value);
            return true;
        }

        /// <summary>
        /// This handler is invoked upon setting the built-in auto telecoil
        /// </summary>
        /// <param name="Param_Data">object of <see cref="TLib_ParameterData"/></param>
        /// <param name="e"><see cref="TParamEventArgs"/> that contains event data</param>
        private bool SetHasAutoTCoil(TParameter Param_Data, TParamEventArgs e)
        {
            // The chosen value is not read, so the flag ends up false whether On or Off was
            // picked. Lib_Initialize also sets _AutoTelecoilMemorySupported to false.
            m_HasBuiltInAutoTelecoil = false;
            return true;
        }

        /// <summary>
        /// This handler is invoked upon setting the memory access
        /// </summary>
        /// <param name="Param_Data">object of <see cref="TLib_ParameterData"/></param>
        /// <param name="e"><see cref="TParamEventArgs"/> that contains event data</param>
        private bool SetMemoryAccessType(TParameter Param_Data, TParamEventArgs e)
        {
            // The raw value is cast to TMemAccessType: 0 None, 1 push button, 2 toggle switch,
            // matching the display list of the MemoryAccessType entry.
            m_MemoryAccessType = (TMemAccessType)Param_Data.Value;
            // Any access type other than None turns the memory button on, and None turns it off.
            m_MemoryButtonEnabled = (m_MemoryAccessType == TMemAccessType.None) ? false : true;

            // Set the access type preference flags in the manufacturer reserved parameter
            SetMemoryAccessType(m_MemoryAccessType);
            return true;
        }

        /// <summary>
        /// This handler is invoked upon setting the tubing length
        /// </summary>
        /// <param name="Param_Data">object of <see cref="TLib_ParameterData"/></param>
        /// <param name="e"><see cref="TParamEventArgs"/> that contains event data</param>
        /// <returns></returns>
        private bool SetTubingLength(TParameter Param_Data, TParamEventArgs e)
        {
            // Stored for use by the base class; no struct field or reserve word is updated here.
            m_TubingLength = Param_Data.Value;
            return true;
        }

        /// <summary>
        /// This handler is invoked upon setting the dome size
        /// </summary>
        /// <param name="Param_Data">object of <see cref="TLib_ParameterData"/></param>
        /// <param name="e"><see cref="TParamEventArgs"/> that contains event data</param>
        /// <returns></returns>
        private bool SetDomeSize(TParameter Param_Data, TParamEventArgs e)
        {
            // Stored for use by the base class; the config cache is not changed by this handler.
            m_DomeSize = Param_Data.Value;
            return true;
        }

        /// <summary>
        /// This handler is invoked upon setting the vent size
        /// </summary>
        /// <param name="Param_Data">object of <see cref="TLib_ParameterData"/></param>
        /// <param name="e"><see cref="TParamEventArgs"/> that contains event data</param>
        /// <returns></returns>
        private bool SetVentSize(TParameter Param_Data, TParamEventArgs e)
        {
            // Stored for use by the base class; like the tubing length and dome size handlers, it
            // sends nothing to the device.
            m_VentSize = Param_Data.Value;
            return true;
        }

        /// <summary>
        /// This handler is invoked upon setting the custom field product style
        /// </summary>
        /// <param name="Param_Data">object of <see cref="TLib_ParameterData"/></param>
        /// <param name="e"><see cref="TParamEventArgs"/> that contains event data</param>
        /// <returns></returns>
        private bool SetCustomFieldStyleID(TParameter Param_Data, TParamEventArgs e)
        {
            // Uses the chosen display string as a key into m_InstrumentStyleAllList to recover the
            // style and power matrix for that title.
            TInstrumentStyleInfo TempStyleInfo = m_InstrumentStyleAllList[Param_Data.DisplayValue];

            // The handler's result is whatever SetInstrumentStyle returns, with false passed as
            // its third argument.
            return SetInstrumentStyle(TempStyleInfo.Style, TempStyleInfo.PowerMatrix, false);

        }

        /// <summary>
        /// This function returns the style ID index into the instrument style title list
        /// </summary>
        /// <param name="Param_Data">object of <see cref="TLib_ParameterData"/></param>
        /// <param name="a_ProductStyleInfo"><see cref="TProductStyleInfo"/> that contains product & style data</param>
        private ushort GetCustomFieldStyleID(TParameter Param_Data, TProductStyleInfo a_ProductStyleInfo)
        {
            // Finds the title registered for the product's style and power matrix, then its
            // position among m_InstrumentStyleTitles, which is also the display list of the
            // ProductStyleID entry. The null-conditional makes a missing style entry yield a null
            // title that matches no element.
            int iIndex = m_InstrumentStyleTitles.FindIndex(a_StyleTitles => a_StyleTitles == m_InstrumentStyleAllList[a_ProductStyleInfo.m_Style, a_ProductStyleInfo.m_PowerMatrix]?.Title);
            if (iIndex < 0)
                iIndex = -1;    // Sets the style ID to -1 (meaning not found) instead of 0, because style 0 means (device not present)
            // A not-found -1 is returned through the ushort cast as 65535.
            return (ushort)iIndex;
        }

        /// <summary>
        /// This handler is invoked upon setting the custom field environment memory
        /// </summary>
        /// <param name="Param_Data">object of <see cref="TLib_ParameterData"/></param>
        /// <param name="e"><see cref="TParamEventArgs"/> that contains event data</param>
        private bool SetCustomFieldEnvironmentMem1(TParameter Param_Data, TParamEventArgs e)
        {
            // Memory 1's environment choice is packed across MANF_reserve_1 and MANF_reserve_3 of
            // the cached config. The handlers for memories 2 to 4 differ only in the memory number
            // passed. GetFieldAutofitSettings reads the same two words when the entries are built.
            SetFieldAutofitSettings(1, Param_Data.Value, ref m_ParamConfig_Struct.MANF_reserve_1, ref m_ParamConfig_Struct.MANF_reserve_3);
            return true;
        }

        /// <summary>
        /// This handler is invoked upon setting the custom field environment memory
        /// </summary>
        /// <param name="Param_Data">object of <see cref="TLib_ParameterData"/></param>
        /// <param name="e"><see cref="TParamEventArgs"/> that contains event data</param>
        private bool SetCustomFieldEnvironmentMem2(TParameter Param_Data, TParamEventArgs e)
        {
            SetFieldAutofitSettings(2, Param_Data.Value, ref m_ParamConfig_Struct.MANF_reserve_1, ref m_ParamConfig_Struct.MANF_reserve_3);
            return true;
        }

        /// <summary>
        /// This handler is invoked upon setting the custom field environment memory
        /// </summary>
        /// <param name="Param_Data">object of <see cref="TLib_ParameterData"/></param>
        /// <param name="e"><see cref="TParamEventArgs"/> that contains event data</param>
        private bool SetCustomFieldEnvironmentMem3(TParameter Param_Data, TParamEventArgs e)
        {
            SetFieldAutofitSettings(3, Param_Data.Value, ref m_ParamConfig_Struct.MANF_reserve_1, ref m_ParamConfig_Struct.MANF_reserve_3);
            return true;
        }

        /// <summary>
        /// This handler is invoked upon setting the custom field environment memory
        /// </summary>
        /// <param name="Param_Data">object of <see cref="TLib_ParameterData"/></param>
        /// <param name="e"><see cref="TParamEventArgs"/> that contains event data</param>
        private bool SetCustomFieldEnvironmentMem4(TParameter Param_Data, TParamEventArgs e)
        {
            SetFieldAutofitSettings(4, Param_Data.Value, ref m_ParamConfig_Struct.MANF_reserve_1, ref m_ParamConfig_Struct.MANF_reserve_3);
            return true;
        }

        /// <summary>
        /// This function returns the trimmer type index for a given trimmer number
        /// </summary>
        /// <param name="TrimmerNumber">Trimmer number (1 - 4)</param>
        protected ushort GetTrimmerType(ushort TrimmerNumber)
        {
            // Reverse of SetTrimmerType: finds which map holds this trimmer number and turns the
            // map's position into a type. For example, if LCTH_MAP holds 2, GetTrimmerType(2)
            // returns 2 + 1 = 3, the channel 1 threshold label.
            TParamName? Map = GetAssociatedTrimmerMap(TrimmerNumber);

            if (!Map.HasValue)
                return 0;

            // IndexOf returns a position from 0 to 3 for any map found, so the result is 1 to 4,
            // and 0 means Off.
            return (ushort)(m_TrimmerMapLst.IndexOf(Map.Value) + 1);
        }

        /// <summary>
        /// This function returns the associated Trimmer map parameter for the given trimmer number, or null if it has not been configured
        /// </summary>
        /// <param name="TrimmerNumber">Trimmer number (1 - 4)</param>
        protected TParamName? GetAssociatedTrimmerMap(ushort TrimmerNumber)
        {
            // Find if any were already configured
            IEnumerable<TParamName> AssociatedMaps = m_TrimmerMapLst.Where(Map => m_ParametersConfig[Map].Value == TrimmerNumber);

            // The Where query is lazy, so Count and First each re-read m_ParametersConfig. When
            // several maps hold the same number, the first in m_TrimmerMapLst order is returned.
            // Passing 0 matches every unassigned map.
            if (AssociatedMaps.Count() > 0)
                return AssociatedMaps.First();

            return null;
        }


        /// <summary>
        /// This handler is invoked upon setting the trimmer type custom parameter
        /// </summary>
        /// <param name="Param_Data">object of <see cref="TLib_ParameterData"/></param>
        /// <param name="e"><see cref="TParamEventArgs"/> that contains event data</param>
        protected bool SetTrimmerType(TParameter Param_Data, TParamEventArgs e)
        {
            // The trimmer number is parsed from the parameter's Name. If parsing yields 0, the
            // clearing loop below is skipped.
            ushort TrimmerNum = (ushort)StringUtils.ToInt32Safe(Param_Data.Name);   // Trimmer Number = trimmer display Number

            // Event will get fired twice (Set and Clear), so we just use the Setting instead of the Clearing, since it gets called twice
            TParamName? Map = GetAssociatedTrimmerMap(TrimmerNum);

            // Clear any associated maps
            while (TrimmerNum != 0 && Map.HasValue)
            {
                // Each pass zeroes one map that holds this trimmer number. A zeroed map no longer
                // matches a non-zero number, so the loop ends after at most four passes. The
                // TrimmerNum != 0 guard matters because, with 0, a zeroed map would match again
                // and the loop would not end.
                m_ParametersConfig[Map.Value].Value = 0;
                Map = GetAssociatedTrimmerMap(TrimmerNum);
            }

            if (Param_Data.Value == 0)
                return true;    // Nothing special to do for "Off"

            // If any other trimmers have this value, turn them off
            for (ushort Trimmer = 1; Trimmer <= 4; Trimmer++)
            {
                if (Trimmer == TrimmerNum)
                    continue;

                // Keeps a type on one trimmer at a time: another trimmer entry already showing
                // this type is switched to Off. Entries are looked up by the names Trimmer1 to
                // Trimmer4, and a name missing from m_ParametersCustom is skipped by the null
                // check.
                if (m_ParametersCustom[string.Format("Trimmer{0}", Trimmer)] != null && m_ParametersCustom[string.Format("Trimmer{0}", Trimmer)].Value == Param_Data.Value)
                    m_ParametersCustom[string.Format("Trimmer{0}", Trimmer)].Value = 0;
            }

            // Type values 1 to 4 select m_TrimmerMapLst positions 0 to 3. For example, trimmer 2
            // set to type 3 picks LCTH_MAP.
            TParamName MapData = m_TrimmerMapLst[Param_Data.Value - 1];
            // Writing the trimmer number into the map entry makes a later GetTrimmerType call on
            // this trimmer find the map again.
            m_ParametersConfig[MapData].Value = TrimmerNum;

            return true;
        }

        #endregion

        #region Construction

        /// <summary>
        /// Constructor
        /// </summary>
        public TNZDriver()
        {
        }

        /// <summary>
        /// Deconstructor
        /// </summary>
        ~TNZDriver()
        {
        }

        /// <summary>
        /// This function returns the brand ID
        /// </summary>
        /// <param name="Word8">manufacturer reserve bits that contain product type</param>
        protected override ushort GetFieldBrandID(ushort Word8)
        {
            // The result is derived from the detected manufacturer ID rather than from Word8. A
            // detected ID of 14 gives 1, 53 gives 8, and any other ID gives 0.
            switch (m_Detect_Data_Struct.MANF_ID)
            {
                case 14:
                    return 1;

                case 53:
                    return 8;
            }
            return (0);
        }


        #endregion Construction



        #region Library Level Functions

        /// <summary>
        /// This function opens the programming interface
        /// </summary>
        protected override TErrorCode Lib_OpenProgInterface()
        {
            // The wrapper's return value is used as a TErrorCode without any mapping. The same
            // direct cast is used for the other wrapper calls in this driver.
            return (TErrorCode)TCircuit_DLL_Wrapper.Initialize();
        }


        /// <summary>
        /// This function closes the programming interface
        /// </summary>
        protected override TErrorCode Lib_CloseProgInterface()
        {
            // Closes the wrapper session opened by Lib_OpenProgInterface and returns its status
            // with the same direct cast.
            return (TErrorCode)TCircuit_DLL_Wrapper.Close();
        }


        /// <summary>
        /// Sets programmer interface (0= com port, 1 =USB)
        /// </summary>
        /// <param name="a_ProgIntf">programmer interface type: 0=COM Port, 1=USB; uses <see cref="TEllevel_ProgInterfaceType"/></param>
        protected override TErrorCode Lib_SetProgrammerInterface(TEllevel_ProgInterfaceType a_ProgIntf)
        {
            // The enum value is passed to the wrapper as a short, so its numeric value must match
            // what Set_interface_type expects.
            return ((TErrorCode)TCircuit_DLL_Wrapper.Set_interface_type((short)a_ProgIntf));
        }

        /// <summary>
        /// Sets current RL channel
        /// </summary>
        /// <param name="a_Channel">programmer interface channel: 0=Left, 1=Right; uses <see cref="TRL_Channel"/></param>
        protected override TErrorCode Lib_SetSide(TRL_Channel a_Channel)
        {
            // The channel enum is passed as a short. The selected side also steers later reads and
            // writes, which is why those calls reselect it through SetProgInterfaceSide.
            return ((TErrorCode)TCircuit_DLL_Wrapper.Set_RL_channel((short)a_Channel));
        }

        /// <summary>
        /// Retrieves current RL channel
        /// </summary>
        /// <param name="a_Channel">programmer interface channel: 0=Left, 1=Right; uses <see cref="TRL_Channel"/></param>
        protected override TErrorCode Lib_GetSide(ref TRL_Channel a_Channel)
        {
            // The current value seeds the ref argument, which the wrapper overwrites. The result
            // is converted back to TRL_Channel for the caller along with the status.
            short temp = (short)a_Channel;
            TErrorCode Result = (TErrorCode)TCircuit_DLL_Wrapper.Get_RL_channel(ref temp);
            a_Channel = (TRL_Channel)temp;
            return Result;
        }

        /// <summary>
        /// This function Detects the programming interface
        /// </summary>
        protected override TErrorCode Lib_Detect()
        {
            // Fills m_Detect_Data_Struct. Lib_Initialize reads its platform, manufacturer and
            // firmware fields, so those values reflect the last Detect before initialization.
            return (TErrorCode)TCircuit_DLL_Wrapper.Detect(ref m_Detect_Data_Struct);
        }


        /// <summary>
        /// This function gets the EEPROM data from the programming interface
        /// </summary>
        protected override TErrorCode Lib_GetEEPROMData()
        {
            // No EEPROM read is made; success is reported directly.
            return TErrorCode.errNone;
        }


        /// <summary>
        /// This function reloads the calibration parameters
        /// </summary>
        protected override TErrorCode Lib_ReloadCalibrationParameters()
        {
            // No calibration data is reloaded; success is reported directly.
            return TErrorCode.errNone;
        }

        /// <summary>
        /// This function reads the configuration parameters from the programming interface
        /// </summary>
        protected override TErrorCode Lib_GetConfig()
        {
            // The side is reselected before each config read so the data comes from the channel in
            // m_ProgIntfaceSide. The first argument 1 is passed to Get_config exactly as in the
            // other config and parameter calls.
            SetProgInterfaceSide(m_ProgIntfaceSide);
            return ((TErrorCode)TCircuit_DLL_Wrapper.Get_config(1, ref m_ParamConfig_Struct));
        }

        /// <summary>
        /// This function reads the custom configuration parameters from the programming interface
        /// </summary>
        protected TErrorCode Lib_GetCustomData()
        {
            // Custom values live in the config block for this driver, so reading custom data is
            // the same config read.
            return Lib_GetConfig();
        }


        /// <summary>
        /// This function writes the configuration parameters to the programming interface memory, but does not Save
        /// </summary>
        protected override TErrorCode Lib_SetConfigMem(Object a_Config_Struct = null)
        {
            // A supplied struct replaces the cache before the write. An argument of another type
            // throws InvalidCastException from the unboxing cast. Null sends the cache as it is.
            if (a_Config_Struct != null)
                m_ParamConfig_Struct = (TCircuit_DLL_Wrapper.TParameters_Config)a_Config_Struct;

            // Writes to the device memory only; making the change persistent takes a separate save
            // call.
            return ((TErrorCode)TCircuit_DLL_Wrapper.Set_config(1, ref m_ParamConfig_Struct));
        }


        /// <summary>
        /// This function writes the custom parameters to the programming interface memory, but does not Save
        /// </summary>
        protected override TErrorCode Lib_SetCustomMem(Object a_Custom_Struct = null)
        {
            // Custom parameters are stored in the config struct, so writing them is a config write
            // with the same replace-then-send behavior.
            return Lib_SetConfigMem(a_Custom_Struct);
        }

        /// <summary>
        /// This function reads the memory parameters from the programming interface
        /// </summary>
        protected TErrorCode Lib_GetParams()
        {
            // As with the config read, the side is selected before Get_params so the parameter
            // block comes from the current channel.
            SetProgInterfaceSide(m_ProgIntfaceSide);
            return ((TErrorCode)TCircuit_DLL_Wrapper.Get_params(1, ref m_ParamMemory_Struct));
        }


        /// <summary>
        /// This function writes the memory parameters to the programming interface memory, but does not Save
        /// </summary>
        protected override TErrorCode Lib_SetParamsMem(Object a_Parameter_Struct = null)
        {
            // A supplied struct replaces the memory cache before Set_params sends it. Null sends
            // the current cache.
            if (a_Parameter_Struct != null)
                m_ParamMemory_Struct = (TCircuit_DLL_Wrapper.TParameters_Memory)a_Parameter_Struct;

            return ((TErrorCode)TCircuit_DLL_Wrapper.Set_params(1, ref m_ParamMemory_Struct));
        }

        /// <summary>
        /// This function writes the memory parameters to the programming interface memory, but does not Save
        /// </summary>
        protected override TErrorCode Lib_SetDeserializeParamsMem(String XMLstr, int VersionNo)
        {
            try
            {
                // The XML must deserialize to TParameters_Memory. VersionNo is not used. The
                // result replaces the cache only when it is not null.
                Object deserializedObject = TSerialization.DeserializeFromXml(XMLstr, typeof(TCircuit_DLL_Wrapper.TParameters_Memory));
                if (deserializedObject != null)
                {
                    m_ParamMemory_Struct = (TCircuit_DLL_Wrapper.TParameters_Memory)deserializedObject;
                    // The new cache is sent at once, and the wrapper status becomes the result.
                    return ((TErrorCode)TCircuit_DLL_Wrapper.Set_params(1, ref m_ParamMemory_Struct));
                }
                else
                    return (TErrorCode.errNL_Write_Error);
            }
            catch
            {
                // A parse failure and a null result both report errNL_Write_Error; the cache is left
                // unchanged in those cases.
                return (TErrorCode.errNL_Write_Error);
            }
        }

        /// <summary>
        /// This function writes the configuration parameters to the programming interface memory, but does not Save
        /// </summary>
        protected override TErrorCode Lib_SetDeserializeParamsConfig(String XMLstr, int VersionNo)
        {
            try
            {
                // Same flow as the memory version for the config block: deserialize, replace the
                // cache if non-null, send with Set_config, and report errNL_Write_Error on
                // failure.
                Object deserializedObject = TSerialization.DeserializeFromXml(XMLstr, typeof(TCircuit_DLL_Wrapper.TParameters_Config));
                if (deserializedObject != null)
                {
                    m_ParamConfig_Struct = (TCircuit_DLL_Wrapper.TParameters_Config)deserializedObject;
                    return ((TErrorCode)TCircuit_DLL_Wrapper.Set_config(1, ref m_ParamConfig_Struct));
                }
                else
                    return (TErrorCode.errNL_Write_Error);
            }
            catch
            {
                // A parse failure and a null result both report errNL_Write_Error; the cache is left
                // unchanged in those cases.
                return (TErrorCode.errNL_Write_Error);
            }
        }

        /// <summary>
        /// This function writes the custom parameters to the programming interface memory, but does not Save
        /// </summary>
        protected override TErrorCode Lib_SetDeserializeParamsCustom(String XMLstr, int VersionNo)
        {
            return (TErrorCode.errNL_Write_Error);     // Custom Parameters not supported in this driver
        }

        /// <summary>
        /// This function returns the programming interfaces parameter memory structure
        /// </summary>
        protected override Object Lib_GetParamMemoryStruct()
        {
            // Returns the cached memory struct as an object. Callers cast it back to
            // TCircuit_DLL_Wrapper.TParameters_Memory, as Lib_SetParamsMem does.
            return (m_ParamMemory_Struct);
        }

        /// <summary>
        /// This function returns the programming interfaces parameter config structure
        /// </summary>
        protected override Object Lib_GetParamConfigStruct()
        {
            return (m_ParamConfig_Struct);
        }

        /// <summary>
        /// This function returns the programming interfaces parameter custom structure
        /// </summary>
        protected override Object Lib_GetParamCustomStruct()
        {
            // There is no separate custom structure; custom values are read from and written to
            // the config struct.
            return (null);
        }

        /// <summary>
        /// This function sets the hearing instrument into test mode
        /// </summary>
        protected override TErrorCode Lib_SetToTest()
        {
            return (TErrorCode)TCircuit_DLL_Wrapper.SetToTest(m_Detect_Data_Struct.Platform_ID, (short)m_ManufacturerID);  // Param1 = Prod_ID(DO NOT USE!), Param2 = Man_ID
        }

        /// <summary>
        /// This function saves the programmer memory to RAM
        /// </summary>
        /// <param name="SaveType">
        /// optional parameter because for Ellevel -1 means save to RAM
        /// </param>
        protected override TErrorCode Lib_SaveToRAM(short SaveType = -1, TParamType a_ParamType = (TParamType)(-1))
        {
            // SaveType is handed straight to Load, with the default -1 meaning RAM. The
            // a_ParamType argument is not passed on.
            return ((TErrorCode)TCircuit_DLL_Wrapper.Load(SaveType));
        }


        /// <summary>
        /// This function saves the programmer memory to ROM
        /// </summary>
        protected override TErrorCode Lib_SaveToROM()
        {
            // Lock is called with no side or struct argument; it acts on whatever earlier
            // Set_config and Set_params calls loaded.
            return ((TErrorCode)TCircuit_DLL_Wrapper.Lock());
        }

        /// <summary>
        /// This function puts the instrument's audio on
        /// </summary>
        protected override TErrorCode Lib_Audio_On()
        {
            // Audio on takes no arguments, and its status is returned without changes, unlike
            // Lib_Mute.
            return ((TErrorCode)TCircuit_DLL_Wrapper.Audio_on());
        }

        /// <summary>
        /// This function mutes the PC stream
        /// </summary>
        protected override TErrorCode Lib_Mute()
        {
            TErrorCode Result = (TErrorCode)TCircuit_DLL_Wrapper.Mute();

            // A missing-EEPROM warning from Mute is treated as success, so callers see errNone in
            // that case.
            if (Result == TErrorCode.WarnNoEEChip)
                Result = TErrorCode.errNone;

            return (Result);
        }

        /// <summary>
        /// This function reads params, runtime, and datalog from the programming interface
        /// </summary>
        /// <param name="ReadType">
        /// optional parameter; -2 is passed on, any other value is read as -1
        /// </param>
        protected override TErrorCode Lib_Read(short ReadType = (short)-1)
        {
            if (ReadType != -2)
                ReadType = -1;

            if (m_ProgIntfaceType == TProgInterfaceType.USB)
                return (TErrorCode.errNone); // This is to disregard a read only
            else
                return ((TErrorCode)TCircuit_DLL_Wrapper.Read(ReadType));
        }

        /// <summary>
        /// Copies a model of exactly MAX_FREQ_VALUES doubles into a new float array in the response
        /// struct, narrowing each value to float.
        /// </summary>
        private void FillResponseValues(ref TCircuit_DLL_Wrapper.TResponse a_ResponseValues, double[] a_Models)
        {
            // Any other length throws ArgumentException with a localized message before the struct
            // is touched. The error reaches callers as an exception, not as an error code.
            if (a_Models.Length != TCircuit_DLL_Wrapper.MAX_FREQ_VALUES)
                throw new System.ArgumentException(Resources.rsInvalidMicrophoneReceiverModelValues);

            // A new array is allocated on each call, so the struct does not share storage with an
            // earlier response.
            a_ResponseValues.element = new float[TCircuit_DLL_Wrapper.MAX_FREQ_VALUES];
            for (int i = 0; i < a_Models.Length; i++)
                a_ResponseValues.element[i] = (float)a_Models[i];
        }

        /// <summary>
        /// This function sets the receiver frequency response
        /// </summary>
        protected override TErrorCode Lib_SetRecResponse(double[] a_RecModel)
        {
            // A fresh response struct is built for each call and passed by ref to the wrapper.
            // Lib_SetMicResponse follows the same steps with Set_mic_response.
            TCircuit_DLL_Wrapper.TResponse ResponseValues = new TCircuit_DLL_Wrapper.TResponse();

            FillResponseValues(ref ResponseValues, a_RecModel);

            return ((TErrorCode)TCircuit_DLL_Wrapper.Set_rec_response(ref ResponseValues));
        }

        /// <summary>
        /// This function sets the microphone frequency response
        /// </summary>
        protected override TErrorCode Lib_SetMicResponse(double[] a_MicModel)
        {
            TCircuit_DLL_Wrapper.TResponse ResponseValues = new TCircuit_DLL_Wrapper.TResponse();

            FillResponseValues(ref ResponseValues, a_MicModel);

            return ((TErrorCode)TCircuit_DLL_Wrapper.Set_mic_response(ref ResponseValues));
        }

        /// <summary>
        /// Get the frequency response array for Total Response Display
        /// Ultimately, it's internally set based on the receiver and microphone response
        /// </summary>
        protected override TErrorCode Lib_GetFreqResponse(ushort a_inputlevel, ref float[] a_FreqResponse)
        {
            // The input level is cast to short for the wrapper, which fills m_FreqResponse.
            TErrorCode Result = (TErrorCode)TCircuit_DLL_Wrapper.Get_FR_array((short)a_inputlevel, ref m_FreqResponse);
            // The element array is cloned even when Result reports an error, so callers receive
            // whatever the buffer holds after the call.
            a_FreqResponse = (float[])m_FreqResponse.element.Clone();

            return (Result);
        }

        /// <summary>
        /// This function sets the memory that is active in the library
        /// </summary>
        protected override TErrorCode Lib_SetActiveMemory(ushort a_MemoryNo)
        {
            // The memory number is cast to short for Set_active_program, and the status is
            // returned unchanged.
            TErrorCode Result = (TErrorCode)TCircuit_DLL_Wrapper.Set_active_program((short)a_MemoryNo);

            return (Result);
        }


        /// <summary>
        /// This function sets the memory that is active in the library as if it's been changed on the instrument
        /// </summary>
        protected override TErrorCode Lib_SetSimulatedActiveMemory(ushort a_MemoryNo)
        {
            // Uses the same wrapper call and argument as Lib_SetActiveMemory, so the library
            // receives the simulated change exactly like a real one.
            return ((TErrorCode)TCircuit_DLL_Wrapper.Set_active_program((short)a_MemoryNo));
        }

        /// <summary>
        /// This function gets the memory that is active in the library
        /// </summary>
        protected override ushort Lib_GetActiveMemory()
        {
            short CurMem = 0;
            // The wrapper status is not checked. CurMem starts at 0, and the short is cast to
            // ushort for callers.
            TCircuit_DLL_Wrapper.Get_active_program(ref CurMem);

            return ((ushort)CurMem);
        }

        /// <summary>
        /// Is PlayTone supported
        /// </summary>
        protected override Boolean Lib_isPlayToneSupported()
        {
            // Both tone checks return false, matching Lib_PlayTone and Lib_TestTone, which return
            // FeatureNOTSupported without calling the wrapper.
            return (false);
        }


        /// <summary>
        /// Is TestTone supported
        /// </summary>
        protected override Boolean Lib_isTestToneSupported()
        {
            return (false);
        }

        /// <summary>
        /// This function puts the instrument's speaker on to a specific freq, level, and duration
        /// </summary>
        protected override TCircuitErrors Lib_PlayTone(short Freq, short Level, short Duration)
        {
            // No wrapper call is made, so the arguments are not used.
            return (TCircuitErrors.FeatureNOTSupported);
        }


        /// <summary>
        /// This function turns the instrument's speaker on with a 'beep, pause' pattern for number given
        /// </summary>
        /// <param name="numofbeeps">number of beeps the device should issue</param>
        protected override TCircuitErrors Lib_TestTone(short numofbeeps)
        {
            return (TCircuitErrors.FeatureNOTSupported);
        }


        /// <summary>
        /// This function reads the datalog from the hearing instrument
        /// </summary>
        protected override TCircuitErrors Lib_GetDatalog()
        {
            return (TCircuitErrors.FeatureNOTSupported);
        }


        /// <summary>
        /// This function resets the datalog in the hearing instrument
        /// </summary>
        protected override TCircuitErrors Lib_ResetDatalog()
        {
            return (TCircuitErrors.FeatureNOTSupported);
        }


        /// <summary>
        /// This function sets the scratch memory config from the config struct of the driver
        /// </summary>
        protected override void Lib_ScratchMemoryFromConfigData()
        {
            // Ten slots: the first four come from the config reserve words cast to ushort, and
            // slots 4 to 9 are set to 0. This differs from the detected copy below, which fills
            // all ten from the device.
            m_ScratchMemory_Config = new ushort[10];
            m_ScratchMemory_Config[0] = (ushort)m_ParamConfig_Struct.MANF_reserve_1;
            m_ScratchMemory_Config[1] = (ushort)m_ParamConfig_Struct.MANF_reserve_2;
            m_ScratchMemory_Config[2] = (ushort)m_ParamConfig_Struct.MANF_reserve_3;
            m_ScratchMemory_Config[3] = (ushort)m_ParamConfig_Struct.MANF_reserve_4;
            m_ScratchMemory_Config[4] = 0;
            m_ScratchMemory_Config[5] = 0;
            m_ScratchMemory_Config[6] = 0;
            m_ScratchMemory_Config[7] = 0;
            m_ScratchMemory_Config[8] = 0;
            m_ScratchMemory_Config[9] = 0;
        }


        /// <summary>
        /// This function sets the scratch memory config from the detected data of the driver
        /// </summary>
        protected override void Lib_ScratchMemoryFromDetectedData()
        {
            // All ten detected reserve words are copied in order, so slots 4 to 9 here can hold
            // data that the config-based copy sets to zero.
            m_ScratchMemory_Detected = new ushort[10];
            m_ScratchMemory_Detected[0] = (ushort)m_Detect_Data_Struct.MANF_reserve_1;
            m_ScratchMemory_Detected[1] = (ushort)m_Detect_Data_Struct.MANF_reserve_2;
            m_ScratchMemory_Detected[2] = (ushort)m_Detect_Data_Struct.MANF_reserve_3;
            m_ScratchMemory_Detected[3] = (ushort)m_Detect_Data_Struct.MANF_reserve_4;
            m_ScratchMemory_Detected[4] = (ushort)m_Detect_Data_Struct.MANF_reserve_5;
            m_ScratchMemory_Detected[5] = (ushort)m_Detect_Data_Struct.MANF_reserve_6;
            m_ScratchMemory_Detected[6] = (ushort)m_Detect_Data_Struct.MANF_reserve_7;
            m_ScratchMemory_Detected[7] = (ushort)m_Detect_Data_Struct.MANF_reserve_8;
            m_ScratchMemory_Detected[8] = (ushort)m_Detect_Data_Struct.MANF_reserve_9;
            m_ScratchMemory_Detected[9] = (ushort)m_Detect_Data_Struct.MANF_reserve_10;
        }


        /// <summary>
        /// This function initializes the library
        /// </summary>
        protected override TErrorCode Lib_Initialize()
        {
            // Initialization starts with a config read. If it fails, none of the fields below are
            // set, and the wrapper status is returned.
            TErrorCode Status = (TErrorCode)TCircuit_DLL_Wrapper.Get_config(1, ref m_ParamConfig_Struct);

            if (Status == TErrorCode.errNone)
            {
                // On USB, the platform ID is overwritten with INTUITION2CU, so m_CircuitID below
                // comes from that value rather than from Detect. On other interfaces the detected
                // platform ID is kept, and the detected product ID is set to unknown.
                if (m_ProgIntfaceType == TProgInterfaceType.USB)
                    m_Detect_Data_Struct.Platform_ID = (short)TCircuit_DLL_Wrapper.TCircuitPlatform.INTUITION2CU;
                else
                    m_DetectedProductID = TProductID.prod_Unknown;

                m_Library_CircuitID = LIBRARY_CIRCUITID;
                m_Channels = LIBRARY_CHANNELS;
                m_IsDatalogSupported = DATALOGSUPPORTED;
                m_AutoTelecoilMemory = 3;

                // Lib_ValidCircuit passes only when the platform ID cast here equals
                // TCircuitID.NearZero.
                m_CircuitID = (TCircuitID)m_Detect_Data_Struct.Platform_ID;
                // Stored for Lib_SetToTest, which passes it as its second argument.
                m_ManufacturerID = (ushort)m_Detect_Data_Struct.MANF_ID;
                m_FirmwareMajor = m_Detect_Data_Struct.AlgVer_Major;
                m_FirmwareMinor = m_Detect_Data_Struct.AlgVer_Minor;
                // The wrapper's constants set the memory limit used for number_of_programs and the
                // exact array length FillResponseValues requires.
                m_MaxMemoriesSupported = TCircuit_DLL_Wrapper.MAX_MEM_SUPPORTED;
                m_MaxFreqValues = TCircuit_DLL_Wrapper.MAX_FREQ_VALUES;
                _AutoTelecoilMemorySupported = false;

                // Scratch data is loaded last, after the IDs and limits above are in place.
                LoadScratchData();
            }
            return Status;
        }

        /// <summary>
        /// This function saves the programmer memory to Scratch Memory
        /// </summary>
        protected override void Lib_SaveScratchMemory()
        {
            // Product/style and prescription type are both written into MANF_reserve_2, and the
            // serial number is spread across reserves 1, 3 and 4. Lib_SetConfigMem with no
            // argument then sends the updated cache.
            SetFieldProdAndStyleID((int)m_ProductStyleID, ref m_ParamConfig_Struct.MANF_reserve_2);    // include the product and style
            SetFieldPrescriptionType(m_PrescriptionType, ref m_ParamConfig_Struct.MANF_reserve_2);
            SetSerialNumber(m_SerialNumber, ref m_ParamConfig_Struct.MANF_reserve_1, ref m_ParamConfig_Struct.MANF_reserve_3, ref m_ParamConfig_Struct.MANF_reserve_4);
            Lib_SetConfigMem();
        }

        /// <summary>
        /// This function checks if the programming interfaces connected hearing instrument is valid for the circuit
        /// </summary>
        protected override Boolean Lib_ValidCircuit()
        {
            return m_CircuitID == TCircuitID.NearZero;
        }
        #endregion

        #region Helper Functions

        /// <summary>
        /// This function does a readback of the param value and sets the radiobuttonlst object with respect to the param value
        /// </summary>
        /// <param name="a_Param">short referencing a manf base struct memory parameter</param>
        /// <param name="a_Value">Proposed short value</param>
        /// <param name="a_ParamData"><see cref="TLib_ParameterData"/> helper to update after the save</param>
        /// <param name="a_ParamType"><see cref="TParamType"/> that defines which parameter section to save</param>
        private TCircuitErrors SaveParameter(ref short a_Param, short a_Value, TParameter a_ParamData = null, TParamType a_ParamType = (TParamType)TCircuitParam.PARAMETERS)
        {
            // Starts at UnknownError, so the result stays a failure unless a write succeeds and
            // the save to RAM reports success.
            TCircuitErrors Status = TCircuitErrors.UnknownError;
            TErrorCode WriteResult = TErrorCode.errNL_Write_Error;
            // The side is selected before the value is stored and sent, so the write goes to the
            // current channel.
            SetProgInterfaceSide(m_ProgIntfaceSide);
            // a_Param is a ref into one of the cached structs, so this assignment changes the
            // cache that the Set_params or Set_config call then sends whole. For example,
            // GetMicInput passes an input_mux array element.
            a_Param = a_Value;
            // For any other a_ParamType nothing is sent, and WriteResult stays at errNL_Write_Error.
            if (a_ParamType == (TParamType)TCircuitParam.PARAMETERS)
            {
                // Worked case: if Set_params fails, WriteResult is an error, SaveToRAM is skipped,
                // and UnknownError is returned while the cache keeps the new value.
                WriteResult = ((TErrorCode)TCircuit_DLL_Wrapper.Set_params(1, ref m_ParamMemory_Struct));
            }
            else if (a_ParamType == (TParamType)TCircuitParam.CONFIGURATION)
            {
                WriteResult = ((TErrorCode)TCircuit_DLL_Wrapper.Set_config(1, ref m_ParamConfig_Struct));
            }

            if (WriteResult == TErrorCode.errNone)
                Status = TCircuitErrors.None;
            // SaveToRAM runs only when the write succeeded or nothing was sent.
            if (WriteResult == TErrorCode.errNone || (a_ParamType != (TParamType)TCircuitParam.PARAMETERS && a_ParamType != (TParamType)TCircuitParam.CONFIGURATION))
                Status = SaveToRAM(a_ParamType);

            // The parameter object is refreshed only after a successful save to RAM. A null
            // a_ParamData, as passed by GetMicInput, skips the refresh.
            if (Status == TCircuitErrors.None && a_ParamData != null)
                a_ParamData.Update();

            return Status;

        }

        #endregion



        #region Client Interface Functions

        /// <summary>
        /// This function creates the list of available product style devices that this library supports.
        /// </summary>
        /// <param name="a_ProductStyleList">Client uses this for what product styles that are supported</param>
        protected override void Lib_CreateProductList(ref TProductStyleList a_ProductStyleList)
        {
            // The caller's list is replaced rather than appended to.
            a_ProductStyleList = new TProductStyleList();
            
            // Parameter and history lists are created each time the product list is built, before
            // any style entry is added.
            CreateParametersAndHistoryList();

            // CIC Styles
            // 21 - CIC
            TProductStyleInfo TempProdStyle = new TProductStyleInfo();
            // Each entry carries one TCircuitProdStyle ID. SetAdditionalStyleInfo later reads
            // m_StyleIDs[0] of the chosen entry to choose the input filter.
            TempProdStyle.m_StyleIDs = new System.Collections.Generic.List<ushort>() { (ushort)TCircuitProdStyle.Intuition2_CIC_I2 };
            TempProdStyle.m_ProductID = TProductID.prod_Intuition2;
            TempProdStyle.m_ManID = 14;
            TempProdStyle.m_BrandID = 0;
            TempProdStyle.m_Style = TInstrumentStyle.CIC;
            TempProdStyle.m_MicModel = TMicReceiverModels.I17_FN;
            TempProdStyle.m_ReceiverModel = TMicReceiverModels.R3_CIC_FNU;
            TempProdStyle.m_PowerMatrix = TPowerMatrix.TPowerMatrixNone;
            // A clone is added, so later changes to TempProdStyle do not reach the list. Nine
            // entries are added in all, each with manufacturer ID 14, brand ID 0 and
            // TPowerMatrixNone.
            a_ProductStyleList.Add((TProductStyleInfo)TempProdStyle.Clone());

            // HS Styles
            // 24 - HS
            TempProdStyle = new TProductStyleInfo();
            TempProdStyle.m_StyleIDs = new System.Collections.Generic.List<ushort>() { (ushort)TCircuitProdStyle.Intuition2_Canal_I2 };
            TempProdStyle.m_ProductID = TProductID.prod_Intuition2;
            TempProdStyle.m_ManID = 14;
            TempProdStyle.m_BrandID = 0;
            TempProdStyle.m_Style = TInstrumentStyle.HalfShell;
            TempProdStyle.m_MicModel = TMicReceiverModels.I17_FN;
            TempProdStyle.m_ReceiverModel = TMicReceiverModels.R3_CIC_FNU;
            TempProdStyle.m_PowerMatrix = TPowerMatrix.TPowerMatrixNone;
            a_ProductStyleList.Add((TProductStyleInfo)TempProdStyle.Clone());

            // 23 - MiniCanal
            TempProdStyle = new TProductStyleInfo();
            TempProdStyle.m_StyleIDs = new System.Collections.Generic.List<ushort>() { (ushort)TCircuitProdStyle.Intuition2_MiniCanal_I2 };
            TempProdStyle.m_ProductID = TProductID.prod_Intuition2;
            TempProdStyle.m_ManID = 14;
            TempProdStyle.m_BrandID = 0;
            TempProdStyle.m_Style = TInstrumentStyle.MiniCanal;
            TempProdStyle.m_MicModel = TMicReceiverModels.I17_FN;
            TempProdStyle.m_ReceiverModel = TMicReceiverModels.R3_CIC_FNU;
            TempProdStyle.m_PowerMatrix = TPowerMatrix.TPowerMatrixNone;
            a_ProductStyleList.Add((TProductStyleInfo)TempProdStyle.Clone());

            // 22 - Canal
            TempProdStyle = new TProductStyleInfo();
            TempProdStyle.m_StyleIDs = new System.Collections.Generic.List<ushort>() { (ushort)TCircuitProdStyle.Intuition2_HS_I2 };
            TempProdStyle.m_ProductID = TProductID.prod_Intuition2;
            TempProdStyle.m_ManID = 14;
            TempProdStyle.m_BrandID = 0;
            TempProdStyle.m_Style = TInstrumentStyle.Canal;
            TempProdStyle.m_MicModel = TMicReceiverModels.I17_FN;
            TempProdStyle.m_ReceiverModel = TMicReceiverModels.R3_CIC_FNU;
            TempProdStyle.m_PowerMatrix = TPowerMatrix.TPowerMatrixNone;
            a_ProductStyleList.Add((TProductStyleInfo)TempProdStyle.Clone());

            // ITE Styles
            // 4 - ITE - Full3
            TempProdStyle = new TProductStyleInfo();
            TempProdStyle.m_StyleIDs = new System.Collections.Generic.List<ushort>() { (ushort)TCircuitProdStyle.Intuition2_FSS_I2 };
            TempProdStyle.m_ProductID = TProductID.prod_Intuition2;
            TempProdStyle.m_ManID = 14;
            TempProdStyle.m_BrandID = 0;
            TempProdStyle.m_Style = TInstrumentStyle.ITE;
            TempProdStyle.m_MicModel = TMicReceiverModels.I17_FN;
            TempProdStyle.m_ReceiverModel = TMicReceiverModels.R1_ITC_FNS;
            TempProdStyle.m_PowerMatrix = TPowerMatrix.TPowerMatrixNone;
            a_ProductStyleList.Add((TProductStyleInfo)TempProdStyle.Clone());

            // 25 - ITE (Open) - SuperCanal / Slim Tip
            TempProdStyle = new TProductStyleInfo();
            // The Slim entry pairs the I17 mic model with the R4_ITE_FNU receiver model.
            TempProdStyle.m_StyleIDs = new System.Collections.Generic.List<ushort>() { (ushort)TCircuitProdStyle.Intuition2_Super60_I2 };
            TempProdStyle.m_ProductID = TProductID.prod_Intuition2;
            TempProdStyle.m_ManID = 14;
            TempProdStyle.m_BrandID = 0;
            TempProdStyle.m_Style = TInstrumentStyle.Slim;
            TempProdStyle.m_MicModel = TMicReceiverModels.I17_FN;  
            TempProdStyle.m_ReceiverModel = TMicReceiverModels.R4_ITE_FNU;  
            TempProdStyle.m_PowerMatrix = TPowerMatrix.TPowerMatrixNone;
            a_ProductStyleList.Add((TProductStyleInfo)TempProdStyle.Clone());

            // 5 - BTE
            TempProdStyle = new TProductStyleInfo();
            TempProdStyle.m_StyleIDs = new System.Collections.Generic.List<ushort>() { (ushort)TCircuitProdStyle.Intuition2_ITE_I2 };
            TempProdStyle.m_ProductID = TProductID.prod_Intuition2;
            TempProdStyle.m_ManID = 14;
            TempProdStyle.m_BrandID = 0;
            TempProdStyle.m_Style = TInstrumentStyle.BTE;
            TempProdStyle.m_MicModel = TMicReceiverModels.I17_FN;
            TempProdStyle.m_ReceiverModel = TMicReceiverModels.R1_BTE_FNS;
            TempProdStyle.m_PowerMatrix = TPowerMatrix.TPowerMatrixNone;
            a_ProductStyleList.Add((TProductStyleInfo)TempProdStyle.Clone());

            // 3 - Full Shell
            TempProdStyle = new TProductStyleInfo();
            TempProdStyle.m_StyleIDs = new System.Collections.Generic.List<ushort>() { (ushort)TCircuitProdStyle.Intuition2_BTE_I2 };
            TempProdStyle.m_ProductID = TProductID.prod_Intuition2;
            TempProdStyle.m_ManID = 14;
            TempProdStyle.m_BrandID = 0;
            TempProdStyle.m_Style = TInstrumentStyle.FullShell;
            // This FullShell entry and the one below share the I19 mic and R2 ITC receiver models.
            // They differ in product ID and style ID.
            TempProdStyle.m_MicModel = TMicReceiverModels.I19_FN;
            TempProdStyle.m_ReceiverModel = TMicReceiverModels.R2_ITC_FNU;
            TempProdStyle.m_PowerMatrix = TPowerMatrix.TPowerMatrixNone;
            a_ProductStyleList.Add((TProductStyleInfo)TempProdStyle.Clone());

            // 53 - Simplex
            TempProdStyle = new TProductStyleInfo();
            TempProdStyle.m_StyleIDs = new System.Collections.Generic.List<ushort>() { (ushort)TCircuitProdStyle.BTE_Simplex2P };
            // prod_Simplex2PBTE is the only product ID in the list other than prod_Intuition2. Its
            // BTE_Simplex2P style ID selects the two-source input filter.
            TempProdStyle.m_ProductID = TProductID.prod_Simplex2PBTE;
            TempProdStyle.m_ManID = 14;
            TempProdStyle.m_BrandID = 0;
            TempProdStyle.m_Style = TInstrumentStyle.FullShell;
            TempProdStyle.m_MicModel = TMicReceiverModels.I19_FN;
            TempProdStyle.m_ReceiverModel = TMicReceiverModels.R2_ITC_FNU;
            TempProdStyle.m_PowerMatrix = TPowerMatrix.TPowerMatrixNone;
            a_ProductStyleList.Add((TProductStyleInfo)TempProdStyle.Clone());
        }

        /// <summary>
        /// This function loads the parameters for a selected memory from the programming interface
        /// </summary>
        protected override TParameterList Lib_LoadMemoryParameters(TProductStyleInfo a_ProductStyleInfo)
        {
            // The memory list is rebuilt from a fresh device read and cloned, then the style
            // filters are applied to it again. The config and custom lists are left as they are.
            m_ParametersMemory = (TParameterList)SetMemoryParameters(a_ProductStyleInfo).Clone();
            SetAdditionalProductInfo(a_ProductStyleInfo);
            SetAdditionalStyleInfo(a_ProductStyleInfo);
            return m_ParametersMemory;
        }
        
        /// <summary>
        /// This function updates the product to support the new product style list given
        /// which is a not normally expected event, but happens when the product is swapped out
        /// for a different one by design.
        /// </summary>
        protected override TProductStyleInfo Lib_UpdateProductStyleInfo(TProductStyleList a_ProductStyleList, ushort a_ProductStyle)
        {
            // The style info is picked by index from the given list and passed to the overload
            // below, which does the rebuild.
            TProductStyleInfo TempProductStyleInfo = new TProductStyleInfo();
            TempProductStyleInfo = a_ProductStyleList[a_ProductStyle];
            return Lib_UpdateProductStyleInfo(TempProductStyleInfo);

        }

        /// <summary>
        /// This function updates the product to support the style info object given
        /// which is a not normally expected event, but happens when the product is swapped
        /// out for a different one by design.
        /// </summary>
        protected override TProductStyleInfo Lib_UpdateProductStyleInfo(TProductStyleInfo a_ProductStyleInfo)
        {

            // With no style info, a placeholder with Undefined style and style ID 0 is used. ID 0
            // matches no case in SetAdditionalStyleInfo, so only the default input filter applies.
            if (a_ProductStyleInfo == null)
            {
                a_ProductStyleInfo = new TProductStyleInfo();
                a_ProductStyleInfo.m_ProductID = TProductID.prod_Unknown;
                a_ProductStyleInfo.m_ManID = 14;
                a_ProductStyleInfo.m_BrandID = 0;
                a_ProductStyleInfo.m_Style = TInstrumentStyle.Undefined;
                a_ProductStyleInfo.m_MicModel = TMicReceiverModels.I17_FN;
                a_ProductStyleInfo.m_ReceiverModel = TMicReceiverModels.R2_BTE_FNU;
                a_ProductStyleInfo.m_StyleIDs = new List<ushort>() { (ushort)TCircuitProdStyle.Undefined };
                
            }
            // Runs before the lists are built, because SetCustomParameters reads
            // m_InstrumentStyleTitles and m_InstrumentStyleAllList for its style entry.
            GetInstrumentStyleList();
            m_ParametersMemory = (TParameterList)SetMemoryParameters(a_ProductStyleInfo).Clone();
            // Config is built before custom because the Trimmer1 to Trimmer4 entries call
            // GetTrimmerType, which reads m_ParametersConfig.
            m_ParametersConfig = (TParameterList)SetConfigParameters(a_ProductStyleInfo).Clone();
            m_ParametersCustom = (TParameterList)SetCustomParameters(a_ProductStyleInfo).Clone();
            SetAdditionalProductInfo(a_ProductStyleInfo);
            // Style info is applied last because it changes entries in both m_ParametersMemory and
            // m_ParametersCustom.
            SetAdditionalStyleInfo(a_ProductStyleInfo);
            // Returns the given object, or the placeholder when null was passed in.
            return a_ProductStyleInfo;
        }

        /// <summary>
        /// This function configures the parameters with the additional info specific to the different product families.
        /// </summary>
        private void SetAdditionalProductInfo(TProductStyleInfo a_ProductStyleInfo)
        {
            // Both listed product IDs break without any change, and other IDs match no case, so no
            // parameter is altered by this method.
            switch(a_ProductStyleInfo.m_ProductID)
            {
                case TProductID.prod_Intuition2:
                case TProductID.prod_Simplex2PBTE:
                    break;
            }
        }

        /// <summary>
        /// This function configures the parameters with the additional info specific to the different products styles.
        /// </summary>
        private void SetAdditionalStyleInfo(TProductStyleInfo a_ProductStyleInfo)
        {
            // Remove DAI from being a source for any non BTE device
            TParameter InputMux = m_ParametersMemory[TParamName.Input_mux.ToString()];

            // Default filter for every style: the labels Mic, Telecoil and Directional paired with
            // raw codes 3, 1 and 2. The style cases below may apply a different filter when
            // m_FilterInputValues is set.
            InputMux.FilterDisplayValues(new List<String>() { Resources.rsMicrophoneAbbrev, Resources.rsTelecoil, Resources.rsDirectional }, new List<ushort>() { (ushort)TInput_Mux.FrontMic, (ushort)TInput_Mux.Telecoil, (ushort)TInput_Mux.Aux });

            // Only the first style ID is examined, so m_StyleIDs needs at least one entry.
            switch ((TCircuitProdStyle)a_ProductStyleInfo.m_StyleIDs[0])
            {
                case TCircuitProdStyle.Intuition2_FSS_I2:
                case TCircuitProdStyle.Intuition2_ITE_I2:
                case TCircuitProdStyle.Intuition2_CIC_I2:
                case TCircuitProdStyle.Intuition2_HS_I2:
                case TCircuitProdStyle.Intuition2_MiniCanal_I2:
                case TCircuitProdStyle.Intuition2_Canal_I2:
                case TCircuitProdStyle.Intuition2_Super60_I2:
                    // These styles apply the same three labels and codes as the default filter
                    // once more.
                    if (m_FilterInputValues)
                    {
                        TParameter InputMux2 = m_ParametersMemory[TParamName.Input_mux.ToString()];

                        InputMux2.FilterDisplayValues(new List<String>() { Resources.rsMicrophoneAbbrev, Resources.rsTelecoil, Resources.rsDirectional }, new List<ushort>() { (ushort)TInput_Mux.FrontMic, (ushort)TInput_Mux.Telecoil, (ushort)TInput_Mux.Aux });
                    }
                    break;

                case TCircuitProdStyle.Intuition2_BTE_I2:
                // BTE uses DAI and should always be on
                if (m_FilterInputValues)
                    {
                        TParameter InputMux2 = m_ParametersMemory[TParamName.Input_mux.ToString()];

                        // The BTE_I2 style labels code 2 (Aux) as direct audio input instead of
                        // directional.
                        InputMux2.FilterDisplayValues(new List<String>() { Resources.rsMicrophoneAbbrev, Resources.rsTelecoil, Resources.rsDirectAudioInputDAIAbbrev }, new List<ushort>() { (ushort)TInput_Mux.FrontMic, (ushort)TInput_Mux.Telecoil, (ushort)TInput_Mux.Aux });
                    }
                    // These styles are marked as having an external VC whatever the fitter chose,
                    // and its custom entry is set to 1 to match.
                    m_HasBuiltInExternalVC = true;
                    // The variable declared here is also assigned in the Simplex case, because all
                    // switch sections share one scope. A missing custom entry is skipped by the
                    // null check.
                    TLib_ParameterData IsExternalVCEnabled = (TLib_ParameterData)m_ParametersCustom[TParamName.HasBuiltInExternalVC];
                    if (IsExternalVCEnabled != null)
                    {
                        IsExternalVCEnabled.rw_Value = 1;
                        IsExternalVCEnabled.Update();
                    }

                    break;

                case TCircuitProdStyle.BTE_Simplex2P:
                    // BTE uses DAI and should always be on
                    if (m_FilterInputValues)
                    {
                        TParameter InputMux2 = m_ParametersMemory[TParamName.Input_mux.ToString()];

                        // BTE_Simplex2P offers only microphone and telecoil; code 2 (Aux) is not
                        // among its choices.
                        InputMux2.FilterDisplayValues(new List<String>() { Resources.rsMicrophoneAbbrev, Resources.rsTelecoil}, new List<ushort>() { (ushort)TInput_Mux.FrontMic, (ushort)TInput_Mux.Telecoil});
                    }
                    // As in the BTE_I2 case, the external VC flag and its custom entry are set to
                    // on.
                    m_HasBuiltInExternalVC = true;
                    IsExternalVCEnabled = (TLib_ParameterData)m_ParametersCustom[TParamName.HasBuiltInExternalVC];
                    if (IsExternalVCEnabled != null)
                    {
                        IsExternalVCEnabled.rw_Value = 1;
                        IsExternalVCEnabled.Update();
                    }

                    break;
            }
        }
        #endregion


        #region Parameter Functions

        /// <summary>
        /// This function sets the memory parameters
        /// </summary>
        /// <param name="a_ProductStyleInfo"><see cref="TProductStyleInfo"/> that contains product, style</param>
        protected override TParameterList SetMemoryParameters(TProductStyleInfo a_ProductStyleInfo)
        {
            // Any exception while building is logged, and null is returned instead of a partial
            // list.
            try
            {
                TParameterList TempList = new TParameterList();
                TLib_ParameterData TempItem = new TLib_ParameterData();
                // The memory struct is refreshed from the device first. The status is not checked,
                // so the list is built from whatever the cache holds after the call.
                Lib_GetParams();

                // Mic Input
                TempItem.rw_Name = TParamName.Input_mux.ToString();
                // The range 0 to 3 is a position in the four display values. Position 0 is a blank
                // label paired with raw code 0.
                TempItem.rw_DisplayName = Resources.rsMicrophoneInput;
                TempItem.m_TestValues = new List<ushort>() { 0, 0, 0, 0 };
                TempItem.rw_Min = 0;
                TempItem.rw_Max = 3;
                TempItem.rw_Units = "";
                TempItem.rw_Index = 0;
                TempItem.m_ShipValues = new List<ushort>() { 0, 0, 0, 0 };
                TempItem.rw_DisplayValues = new List<String>() { "", Resources.rsMicrophoneAbbrev, Resources.rsTelecoil, Resources.rsDirectional };
                TempItem.rw_DisplayValuesIndex = new List<ushort>() { 0, (ushort)TInput_Mux.FrontMic, (ushort)TInput_Mux.Telecoil, (ushort)TInput_Mux.Aux };
                // The value is computed from the item itself, so rw_DisplayValuesIndex has to be
                // set before this call. A stored code outside the index list is reset and saved to
                // the device during this build.
                TempItem.rw_Value = GetMicInput(TempItem, null);

                AddParameterSettings(TempItem, TempList);

                // Preamp Gain
                TempItem = new TLib_ParameterData();
                TempItem.rw_Name = TParamName.Preamp_gain0.ToString();
                TempItem.rw_DisplayName = string.Format("{0} 0", Resources.rsPreampGain);
                TempItem.m_TestValues = new List<ushort>() { 4, 4, 4, 4 };
                TempItem.rw_Min = 0;
                TempItem.rw_Max = 7;
                TempItem.rw_Units = "dB";
                TempItem.rw_Index = 1;
                TempItem.m_ShipValues = new List<ushort>() { 4, 4, 4, 4 };
                TempItem.rw_DisplayValues = m_PreampGainLst;
                // Values are read from the slot of the memory active at build time. Switching
                // memory needs a rebuild, such as Lib_LoadMemoryParameters, for the list to
                // follow.
                TempItem.rw_Value = (ushort)m_ParamMemory_Struct.preamp_gain[(int)m_ActiveMemory];

                AddParameterSettings(TempItem, TempList);

                // Low Pass Filter Order
                TempItem = new TLib_ParameterData();
                TempItem.rw_Name = TParamName.LowCut_Slope.ToString();
                TempItem.rw_DisplayName = Resources.rsLowCutSlope;
                TempItem.m_TestValues = new List<ushort>() { 0, 0, 0, 0 };
                TempItem.rw_Min = 0;
                TempItem.rw_Max = 3;
                TempItem.rw_Units = "dB/oct";
                TempItem.rw_Index = 2;
                TempItem.m_ShipValues = new List<ushort>() { 0, 0, 0, 0 };
                TempItem.rw_DisplayValues = m_LowCutSlopeLst;
                TempItem.rw_LinkingType = TParamLinkType.Channel;
                // hp_filter_order feeds the LowCut_Slope entry, whose positions show 0, 6, 12 or
                // 18 dB/oct.
                TempItem.rw_Value = (ushort)m_ParamMemory_Struct.hp_filter_order[(int)m_ActiveMemory];

                AddParameterSettings(TempItem, TempList);

                // HP Filter Corner
                TempItem = new TLib_ParameterData();
                TempItem.rw_Name = TParamName.Low_Cut.ToString();
                TempItem.rw_DisplayName = Resources.rsLowCut;
                TempItem.m_TestValues = new List<ushort>() { 0, 0, 0, 0 };
                TempItem.rw_Min = 0;
                TempItem.rw_Max = 6;
                TempItem.rw_Units = "Hz";
                TempItem.rw_Index = 3;
                TempItem.m_ShipValues = new List<ushort>() { 0, 0, 0, 0 };
                TempItem.rw_DisplayValues = m_LowCutLst;
                TempItem.rw_LinkingType = TParamLinkType.Channel;
                // hp_filter_corner feeds the Low_Cut entry; for example, a stored 3 shows 1000 Hz.
                TempItem.rw_Value = (ushort)m_ParamMemory_Struct.hp_filter_corner[(int)m_ActiveMemory];

                AddParameterSettings(TempItem, TempList);

                // LP Filter Corner
                TempItem = new TLib_ParameterData();
                TempItem.rw_Name = TParamName.High_Cut.ToString();
                TempItem.rw_DisplayName = Resources.rsHighCut;
                TempItem.m_TestValues = new List<ushort>() { 6, 6, 6, 6 };
                TempItem.rw_Min = 0;
                TempItem.rw_Max = 6;
                TempItem.rw_Units = "Hz";
                TempItem.rw_Index = 4;
                TempItem.m_ShipValues = new List<ushort>() { 6, 6, 6, 6 };
                TempItem.rw_DisplayValues = m_HighCutLst;
                TempItem.rw_Direction = TParamDirection.increasingDirection;
                TempItem.rw_LinkingType = TParamLinkType.Channel;
                // lp_filter_corner feeds High_Cut. Its ship and test value 6 shows 1250 Hz, and 0
                // shows Off.
                TempItem.rw_Value = (ushort)m_ParamMemory_Struct.lp_filter_corner[(int)m_ActiveMemory];

                AddParameterSettings(TempItem, TempList);

                // Feedback Notch
                TempItem = new TLib_ParameterData();
                TempItem.rw_Name = TParamName.FB_Notch.ToString();
                TempItem.rw_DisplayName = Resources.rsFeedbackNotch;
                TempItem.m_TestValues = new List<ushort>() { 0, 0, 0, 0 };
                TempItem.rw_Min = 0;
                TempItem.rw_Max = 6;
                TempItem.rw_Units = "Hz";
                TempItem.rw_Index = 5;
                TempItem.m_ShipValues = new List<ushort>() { 0, 0, 0, 0 };
                TempItem.rw_DisplayValues = m_FeedbackNotchLst;
                // feedback_notch feeds FB_Notch, which ships at 0 (Off).
                TempItem.rw_Value = (ushort)m_ParamMemory_Struct.feedback_notch[(int)m_ActiveMemory];

                AddParameterSettings(TempItem, TempList);

                // Channel Crossover
                TempItem = new TLib_ParameterData();
                TempItem.rw_Name = TParamName.ChannelCrossover.ToString();
                TempItem.rw_DisplayName = Resources.rsChannelCrossover;
                TempItem.m_TestValues = new List<ushort>() { 2, 2, 2, 2 };
                TempItem.rw_Min = 0;
                TempItem.rw_Max = 6;
                TempItem.rw_Units = "Hz";
                TempItem.rw_Index = 6;
                TempItem.m_ShipValues = new List<ushort>() { 2, 2, 2, 2 };
                TempItem.rw_DisplayValues = m_ChannelCrossoverLst;
                // Ship value 2 selects 2000 Hz. This entry has no channel linking type, unlike the
                // filter entries before it.
                TempItem.rw_Value = (ushort)m_ParamMemory_Struct.channel_crossover[(int)m_ActiveMemory];

                AddParameterSettings(TempItem, TempList);

                // LC Ratio
                TempItem = new TLib_ParameterData();
                // The Ratio group entry reads LC_ratio, the same field as its channel 1 child, and
                // shares rw_Index 11 with it. Channel 2 reads HC_ratio at index 7.
                TempItem.rw_Name = TParamName.Ratio.ToString();
                TempItem.rw_DisplayName = string.Format("{0} 1", Resources.rsCompressionRatioAbbrev);
                TempItem.m_TestValues = new List<ushort>() { 3, 3, 3, 3 }; // 2:1
                TempItem.rw_Min = 0;
                TempItem.rw_Max = 6;
                TempItem.rw_Units = "";
                TempItem.rw_Index = 11;
                TempItem.m_ShipValues = new List<ushort>() { 3, 3, 3, 3 }; // 2:1
                TempItem.rw_DisplayValues = m_CompressionRatioLst;
                TempItem.rw_LinkingType = TParamLinkType.Channel;
                TempItem.rw_Value = (ushort)m_ParamMemory_Struct.LC_ratio[(int)m_ActiveMemory];

                AddParameterSettings(TempItem, TempList);

                TempItem = new TLib_ParameterData();
                TempItem.rw_Name = TParamName.C1_Ratio.ToString();
                TempItem.rw_DisplayName = string.Format("{0} 1", Resources.rsCompressionRatioAbbrev);
                TempItem.m_TestValues = new List<ushort>() { 3, 3, 3, 3 }; // 2:1
                TempItem.rw_Min = 0;
                TempItem.rw_Max = 6;
                TempItem.rw_Units = "";
                TempItem.rw_Index = 11;
                TempItem.m_ShipValues = new List<ushort>() { 3, 3, 3, 3 }; // 2:1
                TempItem.rw_DisplayValues = m_CompressionRatioLst;
                TempItem.rw_LinkingType = TParamLinkType.Channel;
                TempItem.rw_Value = (ushort)m_ParamMemory_Struct.LC_ratio[(int)m_ActiveMemory];

                AddParameterSettings(TempItem, TempList);
                // The child is fetched back from TempList by name, so the group holds the entry as
                // stored in the list. The C2_Ratio child is attached the same way.
                TempList[TParamName.Ratio.ToString()].ParameterItems.Add(TempList[TempItem.rw_Name]);

                TempItem = new TLib_ParameterData();
                TempItem.rw_Name = TParamName.C2_Ratio.ToString();
                TempItem.rw_DisplayName = string.Format("{0} 2", Resources.rsCompressionRatioAbbrev);
                TempItem.m_TestValues = new List<ushort>() { 3, 3, 3, 3 }; // 2:1
                TempItem.rw_Min = 0;
                TempItem.rw_Max = 6;
                TempItem.rw_Units = "";
                TempItem.rw_Index = 7;
                TempItem.m_ShipValues = new List<ushort>() { 3, 3, 3, 3 }; // 2:1
                TempItem.rw_DisplayValues = m_CompressionRatioLst;
                TempItem.rw_LinkingType = TParamLinkType.Channel;
                TempItem.rw_Value = (ushort)m_ParamMemory_Struct.HC_ratio[(int)m_ActiveMemory];

                AddParameterSettings(TempItem, TempList);
                TempList[TParamName.Ratio.ToString()].ParameterItems.Add(TempList[TempItem.rw_Name]);

                // LC Threshold
                TempItem = new TLib_ParameterData();
                // The TK group and its channel 1 child both read LC_threshold at index 12, while
                // channel 2 reads HC_threshold at index 8. The ship value 2 shows 50 dBSPL.
                TempItem.rw_Name = TParamName.TK.ToString();
                TempItem.rw_DisplayName = Resources.rsThresholdKneepointAbbrev;
                TempItem.m_TestValues = new List<ushort>() { 2, 2, 2, 2 };
                TempItem.rw_Min = 0;
                TempItem.rw_Max = 6;
                TempItem.rw_Units = "dBSPL";
                TempItem.rw_Index = 12;
                TempItem.m_ShipValues = new List<ushort>() { 2, 2, 2, 2 };
                TempItem.rw_DisplayValues = m_CompressionTKLst;
                TempItem.rw_LinkingType = TParamLinkType.Channel;
                TempItem.rw_Value = (ushort)m_ParamMemory_Struct.LC_threshold[(int)m_ActiveMemory];

                AddParameterSettings(TempItem, TempList);

                TempItem = new TLib_ParameterData();
                TempItem.rw_Name = TParamName.C1_TK.ToString();
                TempItem.rw_DisplayName = string.Format("{0} 1", Resources.rsThresholdKneepointAbbrev);
                TempItem.m_TestValues = new List<ushort>() { 2, 2, 2, 2 };
                TempItem.rw_Min = 0;
                TempItem.rw_Max = 6;
                TempItem.rw_Units = "dBSPL";
                TempItem.rw_Index = 12;
                TempItem.m_ShipValues = new List<ushort>() { 2, 2, 2, 2 };
                TempItem.rw_DisplayValues = m_CompressionTKLst;
                TempItem.rw_LinkingType = TParamLinkType.Channel;
                TempItem.rw_Value = (ushort)m_ParamMemory_Struct.LC_threshold[(int)m_ActiveMemory];

                AddParameterSettings(TempItem, TempList);
                TempList[TParamName.TK.ToString()].ParameterItems.Add(TempList[TempItem.rw_Name]);

                TempItem = new TLib_ParameterData();
                TempItem.rw_Name = TParamName.C2_TK.ToString();
                TempItem.rw_DisplayName = string.Format("{0} 2", Resources.rsThresholdKneepointAbbrev);
                TempItem.m_TestValues = new List<ushort>() { 2, 2, 2, 2 };
                TempItem.rw_Min = 0;
                TempItem.rw_Max = 6;
                TempItem.rw_Units = "dBSPL";
                TempItem.rw_Index = 8;
                TempItem.m_ShipValues = new List<ushort>() { 2, 2, 2, 2 };
                TempItem.rw_DisplayValues = m_CompressionTKLst;
                TempItem.rw_LinkingType = TParamLinkType.Channel;
                TempItem.rw_Value = (ushort)m_ParamMemory_Struct.HC_threshold[(int)m_ActiveMemory];

                AddParameterSettings(TempItem, TempList);
                TempList[TParamName.TK.ToString()].ParameterItems.Add(TempList[TempItem.rw_Name]);

                // LC TimeConstants
                TempItem = new TLib_ParameterData();
                // The three time constant labels are paired with raw codes 1, 4 and 7 through
                // rw_DisplayValuesIndex. The group and channel 1 read LC_time_const at index 13,
                // and channel 2 reads HC_time_const at index 9.
                TempItem.rw_Name = TParamName.TimeConstants.ToString();
                TempItem.rw_DisplayName = string.Format("{0} 1", Resources.rsTimeConstants);
                TempItem.m_TestValues = new List<ushort>() { 2, 2, 2, 2 };
                TempItem.rw_Min = 0;
                TempItem.rw_Max = 8;
                TempItem.rw_Units = "msec";
                TempItem.rw_Index = 13;
                TempItem.m_ShipValues = new List<ushort>() { 2, 2, 2, 2 };
                TempItem.rw_DisplayValues = m_TimeConstantsLst;
                TempItem.rw_DisplayValuesIndex = new List<ushort>() { 1, 4, 7 };
                // GetTimeConstVal converts the stored time constant before it is assigned, rather
                // than casting it directly as the other entries do.
                TempItem.rw_Value = GetTimeConstVal(m_ParamMemory_Struct.LC_time_const[(int)m_ActiveMemory]);

                AddParameterSettings(TempItem, TempList);

                TempItem = new TLib_ParameterData();
                TempItem.rw_Name = TParamName.TimeConstants1.ToString();
                TempItem.rw_DisplayName = string.Format("{0} 1", Resources.rsTimeConstants);
                TempItem.m_TestValues = new List<ushort>() { 2, 2, 2, 2 };
                TempItem.rw_Min = 0;
                TempItem.rw_Max = 8;
                TempItem.rw_Units = "msec";
                TempItem.rw_Index = 13;
                TempItem.m_ShipValues = new List<ushort>() { 2, 2, 2, 2 };
                TempItem.rw_DisplayValues = m_TimeConstantsLst;
                TempItem.rw_DisplayValuesIndex = new List<ushort>() { 1, 4, 7 };
                TempItem.rw_Value = GetTimeConstVal(m_ParamMemory_Struct.LC_time_const[(int)m_ActiveMemory]);

                AddParameterSettings(TempItem, TempList);
                TempList[TParamName.TimeConstants.ToString()].ParameterItems.Add(TempList[TempItem.rw_Name]);

                TempItem = new TLib_ParameterData();
                TempItem.rw_Name = TParamName.TimeConstants2.ToString();
                TempItem.rw_DisplayName = string.Format("{0} 2", Resources.rsTimeConstants);
                TempItem.m_TestValues = new List<ushort>() { 2, 2, 2, 2 };
                TempItem.rw_Min = 0;
                TempItem.rw_Max = 8;
                TempItem.rw_Units = "msec";
                TempItem.rw_Index = 9;
                TempItem.m_ShipValues = new List<ushort>() { 2, 2, 2, 2 };
                TempItem.rw_DisplayValues = m_TimeConstantsLst;
                TempItem.rw_DisplayValuesIndex = new List<ushort>() { 1, 4, 7 };
                TempItem.rw_Value = GetTimeConstVal(m_ParamMemory_Struct.HC_time_const[(int)m_ActiveMemory]);

                AddParameterSettings(TempItem, TempList);
                TempList[TParamName.TimeConstants.ToString()].ParameterItems.Add(TempList[TempItem.rw_Name]);

                // Expansion
                TempItem = new TLib_ParameterData();
                // The ExpTK group and channel 1 read LC_expansion at index 14, and channel 2 reads
                // HC_expansion at index 10. Position 0 is Off, and all three ship at 0.
                TempItem.rw_Name = TParamName.ExpTK.ToString();
                TempItem.rw_DisplayName = string.Format("{0} 1", Resources.rsExpansionThreshold);
                TempItem.m_TestValues = new List<ushort>() { 0, 0, 0, 0 };
                TempItem.rw_Min = 0;
                TempItem.rw_Max = 3;
                TempItem.rw_Units = "";
                TempItem.rw_Index = 14;
                TempItem.m_ShipValues = new List<ushort>() { 0, 0, 0, 0 };
                TempItem.rw_DisplayValues = m_ExpansionLst;
                TempItem.rw_LinkingType = TParamLinkType.Channel;
                TempItem.rw_Value = (ushort)m_ParamMemory_Struct.LC_expansion[(int)m_ActiveMemory];

                AddParameterSettings(TempItem, TempList);

                TempItem = new TLib_ParameterData();
                TempItem.rw_Name = TParamName.C1_ExpTK.ToString();
                TempItem.rw_DisplayName = string.Format("{0} 1", Resources.rsExpansionThreshold);
                TempItem.m_TestValues = new List<ushort>() { 0, 0, 0, 0 };
                TempItem.rw_Min = 0;
                TempItem.rw_Max = 3;
                TempItem.rw_Units = "";
                TempItem.rw_Index = 14;
                TempItem.m_ShipValues = new List<ushort>() { 0, 0, 0, 0 };
                TempItem.rw_DisplayValues = m_ExpansionLst;
                TempItem.rw_LinkingType = TParamLinkType.Channel;
                TempItem.rw_Value = (ushort)m_ParamMemory_Struct.LC_expansion[(int)m_ActiveMemory];

                AddParameterSettings(TempItem, TempList);
                TempList[TParamName.ExpTK.ToString()].ParameterItems.Add(TempList[TempItem.rw_Name]);

                TempItem = new TLib_ParameterData();
                TempItem.rw_Name = TParamName.C2_ExpTK.ToString();
                TempItem.rw_DisplayName = string.Format("{0} 2", Resources.rsExpansionThreshold);
                TempItem.m_TestValues = new List<ushort>() { 0, 0, 0, 0 };
                TempItem.rw_Min = 0;
                TempItem.rw_Max = 3;
                TempItem.rw_Units = "";
                TempItem.rw_Index = 10;
                TempItem.m_ShipValues = new List<ushort>() { 0, 0, 0, 0 };
                TempItem.rw_DisplayValues = m_ExpansionLst;
                TempItem.rw_LinkingType = TParamLinkType.Channel;
                TempItem.rw_Value = (ushort)m_ParamMemory_Struct.HC_expansion[(int)m_ActiveMemory];

                AddParameterSettings(TempItem, TempList);
                TempList[TParamName.ExpTK.ToString()].ParameterItems.Add(TempList[TempItem.rw_Name]);

                // BEQ1_gain
                TempItem = new TLib_ParameterData();
                // The EQ group entry reads BEQ1_gain and uses index 15. The ship value 4 selects
                // -0.0 dB from m_EqualizerLst.
                TempItem.rw_Name = TParamName.EQ.ToString();
                TempItem.rw_DisplayName = "1.0 kHz";
                TempItem.m_TestValues = new List<ushort>() { 4, 4, 4, 4 };
                TempItem.rw_Min = 0;
                TempItem.rw_Max = 6;
                TempItem.rw_Units = "dB";
                TempItem.rw_Index = 15;
                TempItem.m_ShipValues = new List<ushort>() { 4, 4, 4, 4 };
                TempItem.rw_DisplayValues = m_EqualizerLst;
                TempItem.rw_LinkingType = TParamLinkType.Channel;
                TempItem.rw_Value = (ushort)m_ParamMemory_Struct.BEQ1_gain[(int)m_ActiveMemory];


                AddParameterSettings(TempItem, TempList);

                TempItem = new TLib_ParameterData();
                // This second 1.0 kHz item reads the same BEQ1_gain value as the group entry. It
                // and the following bands are added as items of the EQ group.
                TempItem.rw_Name = TParamName.BEQ01_gain.ToString();
                TempItem.rw_DisplayName = "1.0 kHz";
                TempItem.m_TestValues = new List<ushort>() { 4, 4, 4, 4 };
                TempItem.rw_Min = 0;
                TempItem.rw_Max = 6;
                TempItem.rw_Units = "dB";
                TempItem.rw_Index = 15;
                TempItem.m_ShipValues = new List<ushort>() { 4, 4, 4, 4 };
                TempItem.rw_DisplayValues = m_EqualizerLst;
                TempItem.rw_LinkingType = TParamLinkType.Channel;
                TempItem.rw_Value = (ushort)m_ParamMemory_Struct.BEQ1_gain[(int)m_ActiveMemory];


                AddParameterSettings(TempItem, TempList);
                TempList[TParamName.EQ.ToString()].ParameterItems.Add(TempList[TempItem.rw_Name]);

                // BEQ2_gain
                TempItem = new TLib_ParameterData();
                // Each band follows the same steps: read its BEQn_gain slot for the active memory,
                // add the item, then attach the stored item to the EQ group. Bands 1.0 to 6.5 kHz
                // use indexes 15 to 24.
                TempItem.rw_Name = TParamName.BEQ02_gain.ToString();
                TempItem.rw_DisplayName = "1.5 kHz";
                TempItem.m_TestValues = new List<ushort>() { 4, 4, 4, 4 };
                TempItem.rw_Min = 0;
                TempItem.rw_Max = 6;
                TempItem.rw_Units = "dB";
                TempItem.rw_Index = 16;
                TempItem.m_ShipValues = new List<ushort>() { 4, 4, 4, 4 };
                TempItem.rw_DisplayValues = m_EqualizerLst;
                TempItem.rw_LinkingType = TParamLinkType.Channel;
                TempItem.rw_Value = (ushort)m_ParamMemory_Struct.BEQ2_gain[(int)m_ActiveMemory];

                AddParameterSettings(TempItem, TempList);
                TempList[TParamName.EQ.ToString()].ParameterItems.Add(TempList[TempItem.rw_Name]);

                // BEQ3_gain
                TempItem = new TLib_ParameterData();
                TempItem.rw_Name = TParamName.BEQ03_gain.ToString();
                TempItem.rw_DisplayName = "2.0 kHz";
                TempItem.m_TestValues = new List<ushort>() { 4, 4, 4, 4 };
                TempItem.rw_Min = 0;
                TempItem.rw_Max = 6;
                TempItem.rw_Units = "dB";
                TempItem.rw_Index = 17;
                TempItem.m_ShipValues = new List<ushort>() { 4, 4, 4, 4 };
                TempItem.rw_DisplayValues = m_EqualizerLst;
                TempItem.rw_LinkingType = TParamLinkType.Channel;
                TempItem.rw_Value = (ushort)m_ParamMemory_Struct.BEQ3_gain[(int)m_ActiveMemory];

                AddParameterSettings(TempItem, TempList);
                TempList[TParamName.EQ.ToString()].ParameterItems.Add(TempList[TempItem.rw_Name]);

                // BEQ4_gain
                TempItem = new TLib_ParameterData();
                TempItem.rw_Name = TParamName.BEQ04_gain.ToString();
                TempItem.rw_DisplayName = "2.5 kHz";
                TempItem.m_TestValues = new List<ushort>() { 4, 4, 4, 4 };
                TempItem.rw_Min = 0;
                TempItem.rw_Max = 6;
                TempItem.rw_Units = "dB";
                TempItem.rw_Index = 18;
                TempItem.m_ShipValues = new List<ushort>() { 4, 4, 4, 4 };
                TempItem.rw_DisplayValues = m_EqualizerLst;
                TempItem.rw_LinkingType = TParamLinkType.Channel;
                TempItem.rw_Value = (ushort)m_ParamMemory_Struct.BEQ4_gain[(int)m_ActiveMemory];

                AddParameterSettings(TempItem, TempList);
                TempList[TParamName.EQ.ToString()].ParameterItems.Add(TempList[TempItem.rw_Name]);

                // BEQ5_gain
                TempItem = new TLib_ParameterData();
                TempItem.rw_Name = TParamName.BEQ05_gain.ToString();
                TempItem.rw_DisplayName = "3.0 kHz";
                TempItem.m_TestValues = new List<ushort>() { 4, 4, 4, 4 };
                TempItem.rw_Min = 0;
                TempItem.rw_Max = 6;
                TempItem.rw_Units = "dB";
                TempItem.rw_Index = 19;
                TempItem.m_ShipValues = new List<ushort>() { 4, 4, 4, 4 };
                TempItem.rw_DisplayValues = m_EqualizerLst;
                TempItem.rw_LinkingType = TParamLinkType.Channel;
                TempItem.rw_Value = (ushort)m_ParamMemory_Struct.BEQ5_gain[(int)m_ActiveMemory];

                AddParameterSettings(TempItem, TempList);
                TempList[TParamName.EQ.ToString()].ParameterItems.Add(TempList[TempItem.rw_Name]);

                // BEQ6_gain
                TempItem = new TLib_ParameterData();
                TempItem.rw_Name = TParamName.BEQ06_gain.ToString();
                TempItem.rw_DisplayName = "3.5 kHz";
                TempItem.m_TestValues = new List<ushort>() { 4, 4, 4, 4 };
                TempItem.rw_Min = 0;
                TempItem.rw_Max = 6;
                TempItem.rw_Units = "dB";
                TempItem.rw_Index = 20;
                TempItem.m_ShipValues = new List<ushort>() { 4, 4, 4, 4 };
                TempItem.rw_DisplayValues = m_EqualizerLst;
                TempItem.rw_LinkingType = TParamLinkType.Channel;
                TempItem.rw_Value = (ushort)m_ParamMemory_Struct.BEQ6_gain[(int)m_ActiveMemory];

                AddParameterSettings(TempItem, TempList);
                TempList[TParamName.EQ.ToString()].ParameterItems.Add(TempList[TempItem.rw_Name]);

                // BEQ7_gain
                TempItem = new TLib_ParameterData();
                TempItem.rw_Name = TParamName.BEQ07_gain.ToString();
                TempItem.rw_DisplayName = "4.0 kHz";
                TempItem.m_TestValues = new List<ushort>() { 4, 4, 4, 4 };
                TempItem.rw_Min = 0;
                TempItem.rw_Max = 6;
                TempItem.rw_Units = "dB";
                TempItem.rw_Index = 21;
                TempItem.m_ShipValues = new List<ushort>() { 4, 4, 4, 4 };
                TempItem.rw_DisplayValues = m_EqualizerLst;
                TempItem.rw_LinkingType = TParamLinkType.Channel;
                TempItem.rw_Value = (ushort)m_ParamMemory_Struct.BEQ7_gain[(int)m_ActiveMemory];

                AddParameterSettings(TempItem, TempList);
                TempList[TParamName.EQ.ToString()].ParameterItems.Add(TempList[TempItem.rw_Name]);

                // BEQ8_gain
                TempItem = new TLib_ParameterData();
                TempItem.rw_Name = TParamName.BEQ08_gain.ToString();
                TempItem.rw_DisplayName = "4.5 kHz";
                TempItem.m_TestValues = new List<ushort>() { 4, 4, 4, 4 };
                TempItem.rw_Min = 0;
                TempItem.rw_Max = 6;
                TempItem.rw_Units = "dB";
                TempItem.rw_Index = 22;
                TempItem.m_ShipValues = new List<ushort>() { 4, 4, 4, 4 };
                TempItem.rw_DisplayValues = m_EqualizerLst;
                TempItem.rw_LinkingType = TParamLinkType.Channel;
                TempItem.rw_Value = (ushort)m_ParamMemory_Struct.BEQ8_gain[(int)m_ActiveMemory];

                AddParameterSettings(TempItem, TempList);
                TempList[TParamName.EQ.ToString()].ParameterItems.Add(TempList[TempItem.rw_Name]);

                // BEQ9_gain
                TempItem = new TLib_ParameterData();
                TempItem.rw_Name = TParamName.BEQ09_gain.ToString();
                TempItem.rw_DisplayName = "5.0 kHz";
                TempItem.m_TestValues = new List<ushort>() { 4, 4, 4, 4 };
                TempItem.rw_Min = 0;
                TempItem.rw_Max = 6;
                TempItem.rw_Units = "dB";
                TempItem.rw_Index = 23;
                TempItem.m_ShipValues = new List<ushort>() { 4, 4, 4, 4 };
                TempItem.rw_DisplayValues = m_EqualizerLst;
                TempItem.rw_LinkingType = TParamLinkType.Channel;
                TempItem.rw_Value = (ushort)m_ParamMemory_Struct.BEQ9_gain[(int)m_ActiveMemory];

                AddParameterSettings(TempItem, TempList);
                TempList[TParamName.EQ.ToString()].ParameterItems.Add(TempList[TempItem.rw_Name]);

                // BEQ10_gain
                TempItem = new TLib_ParameterData();
                TempItem.rw_Name = TParamName.BEQ10_gain.ToString();
                // The tenth band is labelled 6.5 kHz, following 5.0 kHz for the ninth, and reads
                // BEQ10_gain.
                TempItem.rw_DisplayName = "6.5 kHz";
                TempItem.m_TestValues = new List<ushort>() { 4, 4, 4, 4 };
                TempItem.rw_Min = 0;
                TempItem.rw_Max = 6;
                TempItem.rw_Units = "dB";
                TempItem.rw_Index = 24;
                TempItem.m_ShipValues = new List<ushort>() { 4, 4, 4, 4 };
                TempItem.rw_DisplayValues = m_EqualizerLst;
                TempItem.rw_LinkingType = TParamLinkType.Channel;
                TempItem.rw_Value = (ushort)m_ParamMemory_Struct.BEQ10_gain[(int)m_ActiveMemory];

                AddParameterSettings(TempItem, TempList);
                TempList[TParamName.EQ.ToString()].ParameterItems.Add(TempList[TempItem.rw_Name]);

                // Input/Output Gain
                TempItem = new TLib_ParameterData();
                TempItem.rw_Name = TParamName.Matrix_gain.ToString();
                TempItem.rw_DisplayName = Resources.rsGain;
                TempItem.m_TestValues = new List<ushort>() { 7, 15, 17, 12 };
                TempItem.rw_Min = 0;
                TempItem.rw_Max = 47;
                TempItem.rw_Units = "dB";
                TempItem.rw_Index = 25;
                TempItem.m_ShipValues = new List<ushort>() { 27, 27, 27, 27 };
                // Gain offers 48 steps, 0 to 47, built by CreateItemsList, with direction
                // High_to_Low. It ships at 27 in each slot, while the test values differ per slot:
                // 7, 15, 17, 12.
                TempItem.rw_DisplayValues = CreateItemsList(0, 47, 1, TempItem.rw_Max, true);
                TempItem.rw_Direction = TParamDirection.High_to_Low;
                TempItem.rw_LinkingType = TParamLinkType.Channel;
                TempItem.rw_Value = (ushort)m_ParamMemory_Struct.matrix_gain[(int)m_ActiveMemory];

                AddParameterSettings(TempItem, TempList);

                // MPO (MAP)
                TempItem = new TLib_ParameterData();
                TempItem.rw_Name = TParamName.MPO.ToString();
                TempItem.rw_DisplayName = Resources.rsMaximumPowerOutputAbbrev;
                TempItem.m_TestValues = new List<ushort>() { 0, 0, 0, 0 };
                TempItem.rw_Min = 0;
                TempItem.rw_Max = 6;
                TempItem.rw_Units = "dB";
                TempItem.rw_Index = 26;
                TempItem.m_ShipValues = new List<ushort>() { 1, 1, 1, 1 };
                // MPO position 1 is Max, the ship value. The test value 0 is Off.
                TempItem.rw_DisplayValues = m_MPOLst;
                TempItem.rw_Direction = TParamDirection.increasingDirection;
                TempItem.rw_LinkingType = TParamLinkType.Channel;
                TempItem.rw_Value = (ushort)m_ParamMemory_Struct.MPO[(int)m_ActiveMemory];

                AddParameterSettings(TempItem, TempList);

                // MPO Time Constants
                TempItem = new TLib_ParameterData();
                TempItem.rw_Name = TParamName.MPO_Release.ToString();
                TempItem.rw_DisplayName = string.Format("{0} ({1}) ", Resources.rsTimeConstants, Resources.rsMPO);
                TempItem.m_TestValues = new List<ushort>() { 0, 0, 0, 0 };
                TempItem.rw_Min = 0;
                TempItem.rw_Max = 1;
                TempItem.rw_Units = "msec";
                TempItem.rw_Index = 27;
                TempItem.m_ShipValues = new List<ushort>() { 0, 0, 0, 0 };
                // The MPO time constant is a two-position Off/On choice built inline rather than
                // taken from m_Boollst.
                TempItem.rw_DisplayValues = new List<String>() { Resources.rsOff, Resources.rsOn };
                TempItem.rw_Direction = TParamDirection.increasingDirection;
                TempItem.rw_LinkingType = TParamLinkType.Channel;
                TempItem.rw_Value = (ushort)m_ParamMemory_Struct.MPO_time_const[(int)m_ActiveMemory];

                AddParameterSettings(TempItem, TempList);

                return TempList;
            }
            catch (Exception ex)
            {
                // The exception is logged under this method's name before null is returned.
                TAppLog.LogException("TNZDriver.SetMemoryParameters", ex, "JALTENIX.Log.txt");
                return null;
            }
        }


        /// <summary>
        /// This function sets the config parameters
        /// </summary>
        /// <param name="a_ProductStyleInfo"><see cref="TProductStyleInfo"/> that contains product, style</param>
        private TParameterList SetConfigParameters(TProductStyleInfo a_ProductStyleInfo)
        {
            // Same build pattern as the memory list, but each item is tagged as CONFIGURATION and
            // reads the config cache. An exception is logged and gives null.
            try
            {
                TParameterList TempList = new TParameterList();
                TLib_ParameterData TempItem = new TLib_ParameterData();

                // The config block is read first. As in the memory builder, its status is not
                // checked.
                Lib_GetConfig();

                TempItem.rw_Name = TParamName.number_of_programs.ToString();
                TempItem.rw_DisplayName = Resources.rsNumberOfPrograms;
                // The raw range is 0 to the supported count minus one. CreateItemsList is asked
                // for labels from 1 to m_MaxMemoriesSupported, and the test and ship values select
                // the highest position.
                TempItem.m_TestValues = new List<ushort>() { (ushort)(m_MaxMemoriesSupported - 1) };
                TempItem.rw_Min = 0;
                TempItem.rw_Max = (ushort)(m_MaxMemoriesSupported - 1);
                TempItem.rw_Units = "";
                TempItem.rw_Index = 0;
                TempItem.rw_LinkingType = TParamLinkType.Channel;
                TempItem.m_ShipValues = new List<ushort>() { (ushort)(m_MaxMemoriesSupported - 1) };
                TempItem.rw_DisplayValues = CreateItemsList(1, m_MaxMemoriesSupported, 1, TempItem.rw_Max, false);
                TempItem.rw_ParameterType = (TParamType)TCircuitParam.CONFIGURATION;
                // The shown value comes from GetMaxMemory applied to the stored
                // number_of_programs, not from the raw field directly.
                TempItem.rw_Value = GetMaxMemory(m_ParamConfig_Struct.number_of_programs);

                // Special case to guarantee value. Only when loading a session that does not contain info about Config parameters to avoid erasing what
                // GetMaxMemory() last returned and depends on the number of memories being editable
                if (m_ProgIntfaceType == TProgInterfaceType.USB && !m_SessionConfigParametersLoaded)
                    m_ParamConfig_Struct.number_of_programs = (short)TempItem.rw_Value;

                // Number of programs is registered with before and after callbacks from the base
                // class, and the after callback is the one used for max memory.
                AddParameterSettings(TempItem, TempList, null, null, BeforeSettingNumberOfPrograms, AfterSettingMaxMemory);

                // Switch Mode 
                TempItem = new TLib_ParameterData();
                TempItem.rw_Name = TParamName.program_switch_mode.ToString();
                TempItem.rw_DisplayName = Resources.rsToggleSwitch;
                TempItem.m_TestValues = new List<ushort>() { 0 };
                TempItem.rw_Min = 0;
                TempItem.rw_Max = 1;
                TempItem.rw_Units = "";
                TempItem.rw_Index = 1;
                TempItem.m_ShipValues = new List<ushort>() { 0 };
                TempItem.rw_ParameterType = (TParamType)TCircuitParam.CONFIGURATION;
                // Switch mode 0 shows Momentary and 1 shows Static, from m_SwitchModeLst.
                TempItem.rw_Value = (ushort)m_ParamConfig_Struct.Switch_Mode;
                TempItem.rw_DisplayValues = m_SwitchModeLst;

                AddParameterSettings(TempItem, TempList);

                // HPFO_MAP
                TempItem = new TLib_ParameterData();
                TempItem.rw_Name = TParamName.LCSlope_Map.ToString();
                TempItem.rw_DisplayName = string.Format("{0} {1}", Resources.rsLowCutSlope, Resources.rsMap);
                TempItem.m_TestValues = new List<ushort>() { 0 };
                TempItem.rw_Min = 0;
                TempItem.rw_Max = 4;
                TempItem.rw_Units = "";
                TempItem.rw_Index = 2;
                TempItem.m_ShipValues = new List<ushort>() { 0 };
                TempItem.rw_ParameterType = (TParamType)TCircuitParam.CONFIGURATION;
                // Map entries in this block share the range 0 to 4. LC_MAP, MPO_MAP, LCTH_MAP and
                // TG_MAP are also set by SetTrimmerType to the trimmer number assigned to them.
                TempItem.rw_Value = (ushort)m_ParamConfig_Struct.HPFO_MAP;

                AddParameterSettings(TempItem, TempList);

                // HPFC_MAP
                TempItem = new TLib_ParameterData();
                TempItem.rw_Name = TParamName.LC_MAP.ToString();
                TempItem.rw_DisplayName = string.Format("{0} {1}", Resources.rsLowCut, Resources.rsMap);
                TempItem.m_TestValues = new List<ushort>() { 0 };
                TempItem.rw_Min = 0;
                TempItem.rw_Max = 4;
                TempItem.rw_Units = "";
                TempItem.rw_Index = 3;
                TempItem.m_ShipValues = new List<ushort>() { 0 };
                TempItem.rw_ParameterType = (TParamType)TCircuitParam.CONFIGURATION;
                // The LC_MAP entry reads the HPFC_MAP field; the entry name and the struct field
                // name differ.
                TempItem.rw_Value = (ushort)m_ParamConfig_Struct.HPFC_MAP;

                AddParameterSettings(TempItem, TempList);

                // LPF_MAP
                TempItem = new TLib_ParameterData();
                TempItem.rw_Name = TParamName.HC_MAP.ToString();
                TempItem.rw_DisplayName = string.Format("{0} {1}", Resources.rsHighCut, Resources.rsMap);
                TempItem.m_TestValues = new List<ushort>() { 0 };
                TempItem.rw_Min = 0;
                TempItem.rw_Max = 4;
                TempItem.rw_Units = "";
                TempItem.rw_Index = 4;
                TempItem.m_ShipValues = new List<ushort>() { 0 };
                TempItem.rw_ParameterType = (TParamType)TCircuitParam.CONFIGURATION;
                // The HC_MAP entry reads the LPF_MAP field of the config struct.
                TempItem.rw_Value = (ushort)m_ParamConfig_Struct.LPF_MAP;

                AddParameterSettings(TempItem, TempList);

                // FBN_MAP
                TempItem = new TLib_ParameterData();
                TempItem.rw_Name = TParamName.FBN_MAP.ToString();
                TempItem.rw_DisplayName = Resources.rsFeedBackNotchMap;
                TempItem.m_TestValues = new List<ushort>() { 0 };
                TempItem.rw_Min = 0;
                TempItem.rw_Max = 4;
                TempItem.rw_Units = "";
                TempItem.rw_Index = 5;
                TempItem.m_ShipValues = new List<ushort>() { 0 };
                TempItem.rw_ParameterType = (TParamType)TCircuitParam.CONFIGURATION;
                TempItem.rw_Value = (ushort)m_ParamConfig_Struct.FBN_MAP;

                AddParameterSettings(TempItem, TempList);

                // HCTH_MAP
                TempItem = new TLib_ParameterData();
                TempItem.rw_Name = TParamName.HCTH_MAP.ToString();
                TempItem.rw_DisplayName = string.Format("{0} {1} {2}", Resources.rsHighCut, Resources.rsTK, Resources.rsMap);
                TempItem.m_TestValues = new List<ushort>() { 0 };
                TempItem.rw_Min = 0;
                TempItem.rw_Max = 4;
                TempItem.rw_Units = "";
                TempItem.rw_Index = 6;
                TempItem.m_ShipValues = new List<ushort>() { 0 };
                TempItem.rw_ParameterType = (TParamType)TCircuitParam.CONFIGURATION;
                TempItem.rw_Value = (ushort)m_ParamConfig_Struct.HCTH_MAP;

                AddParameterSettings(TempItem, TempList);

                // LCTH_MAP
                TempItem = new TLib_ParameterData();
                TempItem.rw_Name = TParamName.LCTH_MAP.ToString();
                TempItem.rw_DisplayName = string.Format("{0} {1} {2}", Resources.rsLowCut, Resources.rsTK, Resources.rsMap);
                TempItem.m_TestValues = new List<ushort>() { 0 };
                TempItem.rw_Min = 0;
                TempItem.rw_Max = 4;
                TempItem.rw_Units = "";
                TempItem.rw_Index = 7;
                TempItem.m_ShipValues = new List<ushort>() { 0 };
                TempItem.rw_ParameterType = (TParamType)TCircuitParam.CONFIGURATION;
                TempItem.rw_Value = (ushort)m_ParamConfig_Struct.LCTH_MAP;

                AddParameterSettings(TempItem, TempList);

                // HCR_MAP
                TempItem = new TLib_ParameterData();
                TempItem.rw_Name = TParamName.HCR_MAP.ToString();
                TempItem.rw_DisplayName = string.Format("{0} {1} {2}", Resources.rsHighCut, Resources.rsRatio, Resources.rsMap);
                TempItem.m_TestValues = new List<ushort>() { 0 };
                TempItem.rw_Min = 0;
                TempItem.rw_Max = 4;
                TempItem.rw_Units = "";
                TempItem.rw_Index = 8;
                TempItem.m_ShipValues = new List<ushort>() { 0 };
                TempItem.rw_ParameterType = (TParamType)TCircuitParam.CONFIGURATION;
                TempItem.rw_Value = (ushort)m_ParamConfig_Struct.HCR_MAP;

                AddParameterSettings(TempItem, TempList);

                // LCR_MAP
                TempItem = new TLib_ParameterData();
                TempItem.rw_Name = TParamName.LCR_MAP.ToString();
                TempItem.rw_DisplayName = string.Format("{0} {1} {2}", Resources.rsLowCut, Resources.rsRatio, Resources.rsMap);
                TempItem.m_TestValues = new List<ushort>() { 0 };
                TempItem.rw_Min = 0;
                TempItem.rw_Max = 4;
                TempItem.rw_Units = "";
                TempItem.rw_Index = 9;
                TempItem.m_ShipValues = new List<ushort>() { 0 };
                TempItem.rw_ParameterType = (TParamType)TCircuitParam.CONFIGURATION;
                TempItem.rw_Value = (ushort)m_ParamConfig_Struct.LCR_MAP;

                AddParameterSettings(TempItem, TempList);

                // TG_MAP
                TempItem = new TLib_ParameterData();
                TempItem.rw_Name = TParamName.TG_MAP.ToString();
                TempItem.rw_DisplayName = string.Format("{0} {1} {2}", Resources.rsTrimmer, Resources.rsGain, Resources.rsMap);
                TempItem.m_TestValues = new List<ushort>() { 0 };
                TempItem.rw_Min = 0;
                TempItem.rw_Max = 4;
                TempItem.rw_Units = "";
                TempItem.rw_Index = 10;
                TempItem.m_ShipValues = new List<ushort>() { 0 };
                TempItem.rw_ParameterType = (TParamType)TCircuitParam.CONFIGURATION;
                TempItem.rw_Value = (ushort)m_ParamConfig_Struct.TG_MAP;

                AddParameterSettings(TempItem, TempList);

                // MPO_MAP
                TempItem = new TLib_ParameterData();
                TempItem.rw_Name = TParamName.MPO_MAP.ToString();
                TempItem.rw_DisplayName = Resources.rsMPOMap;
                TempItem.m_TestValues = new List<ushort>() { 0 };
                TempItem.rw_Min = 0;
                TempItem.rw_Max = 4;
                TempItem.rw_Units = "";
                TempItem.rw_Index = 11;
                TempItem.m_ShipValues = new List<ushort>() { 0 };
                TempItem.rw_ParameterType = (TParamType)TCircuitParam.CONFIGURATION;
                TempItem.rw_Value = (ushort)m_ParamConfig_Struct.MPO_MAP;

                AddParameterSettings(TempItem, TempList);

                // VC_MAP
                TempItem = new TLib_ParameterData();
                TempItem.rw_Name = TParamName.ExternalVC.ToString();
                TempItem.rw_DisplayName = Resources.rsExternalVolumeControlAbbrev;
                TempItem.m_TestValues = new List<ushort>() { 0 };
                TempItem.rw_Min = 0;
                TempItem.rw_Max = 1;
                TempItem.rw_Units = "";
                TempItem.rw_Index = 12;
                TempItem.m_ShipValues = new List<ushort>() { 0 };
                TempItem.rw_ParameterType = (TParamType)TCircuitParam.CONFIGURATION;
                TempItem.rw_DisplayValues = new List<String> { Resources.rsOff, Resources.rsOn };
                // VC_MAP is reduced to Off/On by GetExternalVC. Changes are handled by
                // BeforeSettingExternalVC and AfterSettingExternalVC, registered on the next line.
                TempItem.rw_Value = GetExternalVC(m_ParamConfig_Struct.VC_MAP);

                AddParameterSettings(TempItem, TempList, null, null, BeforeSettingExternalVC, AfterSettingExternalVC);

                // Trimmer 1 Direction
                TempItem = new TLib_ParameterData();
                TempItem.rw_Name = TParamName.T1_DIR.ToString();
                // rsTrimmerXDirection is a format string that takes the trimmer number 1 to 4.
                TempItem.rw_DisplayName = string.Format(Resources.rsTrimmerXDirection, 1);
                TempItem.m_TestValues = new List<ushort>() { 0 };
                TempItem.rw_Min = 0;
                TempItem.rw_Max = 1;
                TempItem.rw_Units = "";
                TempItem.rw_Index = 14;
                TempItem.m_ShipValues = new List<ushort>() { 0 };
                TempItem.rw_ParameterType = (TParamType)TCircuitParam.CONFIGURATION;
                TempItem.rw_Value = (ushort)m_ParamConfig_Struct.trim_dir_1;
                TempItem.rw_DisplayValues = m_TrimmerDirectionLst;

                AddParameterSettings(TempItem, TempList);

                // Trimmer 2 Direction
                TempItem = new TLib_ParameterData();
                TempItem.rw_Name = TParamName.T2_DIR.ToString();
                TempItem.rw_DisplayName = string.Format(Resources.rsTrimmerXDirection, 2);
                TempItem.m_TestValues = new List<ushort>() { 0 };
                TempItem.rw_Min = 0;
                TempItem.rw_Max = 1;
                TempItem.rw_Units = "";
                TempItem.rw_Index = 15;
                TempItem.m_ShipValues = new List<ushort>() { 0 };
                TempItem.rw_ParameterType = (TParamType)TCircuitParam.CONFIGURATION;
                TempItem.rw_Value = (ushort)m_ParamConfig_Struct.trim_dir_2;
                TempItem.rw_DisplayValues = m_TrimmerDirectionLst;

                AddParameterSettings(TempItem, TempList);

                // Trimmer 3 Direction
                TempItem = new TLib_ParameterData();
                TempItem.rw_Name = TParamName.T3_DIR.ToString();
                TempItem.rw_DisplayName = string.Format(Resources.rsTrimmerXDirection, 3);
                TempItem.m_TestValues = new List<ushort>() { 0 };
                TempItem.rw_Min = 0;
                TempItem.rw_Max = 1;
                TempItem.rw_Units = "";
                TempItem.rw_Index = 16;
                TempItem.m_ShipValues = new List<ushort>() { 0 };
                TempItem.rw_ParameterType = (TParamType)TCircuitParam.CONFIGURATION;
                TempItem.rw_Value = (ushort)m_ParamConfig_Struct.trim_dir_3;
                TempItem.rw_DisplayValues = m_TrimmerDirectionLst;

                AddParameterSettings(TempItem, TempList);

                // Trimmer 4 Direction
                TempItem = new TLib_ParameterData();
                TempItem.rw_Name = TParamName.T4_DIR.ToString();
                TempItem.rw_DisplayName = string.Format(Resources.rsTrimmerXDirection, 4);
                TempItem.m_TestValues = new List<ushort>() { 0 };
                TempItem.rw_Min = 0;
                TempItem.rw_Max = 1;
                TempItem.rw_Units = "";
                TempItem.rw_Index = 17;
                TempItem.m_ShipValues = new List<ushort>() { 0 };
                TempItem.rw_ParameterType = (TParamType)TCircuitParam.CONFIGURATION;
                TempItem.rw_Value = (ushort)m_ParamConfig_Struct.trim_dir_4;
                TempItem.rw_DisplayValues = m_TrimmerDirectionLst;

                AddParameterSettings(TempItem, TempList);

                // Trimmer 1 (Forward or Reverse) position
                TempItem = new TLib_ParameterData();
                TempItem.rw_Name = TParamName.T1_Pos.ToString();
                TempItem.rw_DisplayName = string.Format("{0} 1", Resources.rsTrimmer);
                TempItem.m_TestValues = new List<ushort>() { 0 };
                TempItem.rw_Min = 0;
                TempItem.rw_Max = 0;
                TempItem.rw_Units = "";
                TempItem.rw_Index = 18;
                TempItem.m_ShipValues = new List<ushort>() { 0 };
                TempItem.rw_ParameterType = (TParamType)TCircuitParam.CONFIGURATION;
                // Trimmer positions are read-only, with range 0 to 0, and show the values read
                // from the config block.
                TempItem.rw_Permission = TParamPermissions.ReadOnly;
                TempItem.rw_Value = (ushort)m_ParamConfig_Struct.trim_pos_1;

                AddParameterSettings(TempItem, TempList);

                // Trimmer 2 (Forward or Reverse) position
                TempItem = new TLib_ParameterData();
                TempItem.rw_Name = TParamName.T2_Pos.ToString();
                TempItem.rw_DisplayName = string.Format("{0} 2", Resources.rsTrimmer);
                TempItem.m_TestValues = new List<ushort>() { 0 };
                TempItem.rw_Min = 0;
                TempItem.rw_Max = 0;
                TempItem.rw_Units = "";
                TempItem.rw_Index = 19;
                TempItem.m_ShipValues = new List<ushort>() { 0 };
                TempItem.rw_ParameterType = (TParamType)TCircuitParam.CONFIGURATION;
                TempItem.rw_Permission = TParamPermissions.ReadOnly;
                TempItem.rw_Value = (ushort)m_ParamConfig_Struct.trim_pos_2;

                AddParameterSettings(TempItem, TempList);

                // Trimmer 3 (Forward or Reverse) position
                TempItem = new TLib_ParameterData();
                TempItem.rw_Name = TParamName.T3_Pos.ToString();
                TempItem.rw_DisplayName = string.Format("{0} 3", Resources.rsTrimmer);
                TempItem.m_TestValues = new List<ushort>() { 0 };
                TempItem.rw_Min = 0;
                TempItem.rw_Max = 0;
                TempItem.rw_Units = "";
                TempItem.rw_Index = 20;
                TempItem.m_ShipValues = new List<ushort>() { 0 };
                TempItem.rw_ParameterType = (TParamType)TCircuitParam.CONFIGURATION;
                TempItem.rw_Permission = TParamPermissions.ReadOnly;
                TempItem.rw_Value = (ushort)m_ParamConfig_Struct.trim_pos_3;

                AddParameterSettings(TempItem, TempList);

                // Trimmer 4 (Forward or Reverse) position
                TempItem = new TLib_ParameterData();
                TempItem.rw_Name = TParamName.T4_Pos.ToString();
                TempItem.rw_DisplayName = string.Format("{0} 4", Resources.rsTrimmer);
                TempItem.m_TestValues = new List<ushort>() { 0 };
                TempItem.rw_Min = 0;
                TempItem.rw_Max = 0;
                TempItem.rw_Units = "";
                TempItem.rw_Index = 21;
                TempItem.m_ShipValues = new List<ushort>() { 0 };
                TempItem.rw_ParameterType = (TParamType)TCircuitParam.CONFIGURATION;
                TempItem.rw_Permission = TParamPermissions.ReadOnly;
                TempItem.rw_Value = (ushort)m_ParamConfig_Struct.trim_pos_4;

                AddParameterSettings(TempItem, TempList);

                // VC Position
                TempItem = new TLib_ParameterData();
                TempItem.rw_Name = TParamName.VC_Pos.ToString();
                TempItem.rw_DisplayName = Resources.rsVolumeControlPositionAbbrev;
                TempItem.m_TestValues = new List<ushort>() { 0 };
                TempItem.rw_Min = 0;
                TempItem.rw_Max = 31;
                TempItem.rw_Units = "";
                TempItem.rw_Index = 22;
                TempItem.m_ShipValues = new List<ushort>() { 0 };
                TempItem.rw_ParameterType = (TParamType)TCircuitParam.CONFIGURATION;
                // The volume control position ranges from 0 to 31 and ships at 0.
                TempItem.rw_Value = (ushort)m_ParamConfig_Struct.VC_pos;

                AddParameterSettings(TempItem, TempList);

                // manufacture ID
                TempItem = new TLib_ParameterData();
                TempItem.rw_Name = TParamName.MANF_ID.ToString();
                TempItem.rw_DisplayName = Resources.rsManufacturerID;
                TempItem.m_TestValues = new List<ushort>() { 14 };
                TempItem.rw_Min = 0;
                TempItem.rw_Max = 255;
                TempItem.rw_Units = "";
                TempItem.rw_Index = 23;
                TempItem.m_ShipValues = new List<ushort>() { 14 };
                TempItem.rw_ParameterType = (TParamType)TCircuitParam.CONFIGURATION;
                // Manufacturer ID accepts 0 to 255 and ships as 14, the ID given to every entry in
                // Lib_CreateProductList. AfterSettingManf_ID runs after a change.
                TempItem.rw_Value = (ushort)m_ParamConfig_Struct.MANF_ID;

                AddParameterSettings(TempItem, TempList, null, null, null, AfterSettingManf_ID);

                // manufacturer Reserved Parameters x 4
                TempItem = new TLib_ParameterData();
                TempItem.rw_Name = TParamName.MANF_reserve_1.ToString();
                TempItem.rw_DisplayName = string.Format("{0} 1", Resources.rsManufacturerReserve);
                TempItem.m_TestValues = new List<ushort>() { 0 };
                TempItem.rw_Min = 0;
                // Reserve words take the full 16-bit range, 0 to 65535, because they hold packed
                // fields written by the custom-field handlers and Lib_SaveScratchMemory.
                TempItem.rw_Max = 0xFFFF;
                TempItem.rw_Units = "";
                TempItem.rw_Index = 24;
                TempItem.m_ShipValues = new List<ushort>() { 0 };
                TempItem.rw_ParameterType = (TParamType)TCircuitParam.CONFIGURATION;
                TempItem.rw_Value = (ushort)m_ParamConfig_Struct.MANF_reserve_1;

                AddParameterSettings(TempItem, TempList);

                TempItem = new TLib_ParameterData();
                TempItem.rw_Name = TParamName.MANF_reserve_2.ToString();
                TempItem.rw_DisplayName = string.Format("{0} 2", Resources.rsManufacturerReserve);
                TempItem.m_TestValues = new List<ushort>() { 0 };
                TempItem.rw_Min = 0;
                TempItem.rw_Max = 0xFFFF;
                TempItem.rw_Units = "";
                TempItem.rw_Index = 25;
                TempItem.m_ShipValues = new List<ushort>() { 0 };
                TempItem.rw_ParameterType = (TParamType)TCircuitParam.CONFIGURATION;
                TempItem.rw_Value = (ushort)m_ParamConfig_Struct.MANF_reserve_2;

                AddParameterSettings(TempItem, TempList);

                TempItem = new TLib_ParameterData();
                TempItem.rw_Name = TParamName.MANF_reserve_3.ToString();
                TempItem.rw_DisplayName = string.Format("{0} 3", Resources.rsManufacturerReserve);
                TempItem.m_TestValues = new List<ushort>() { 0 };
                TempItem.rw_Min = 0;
                TempItem.rw_Max = 0xFFFF;
                TempItem.rw_Units = "";
                TempItem.rw_Index = 26;
                TempItem.m_ShipValues = new List<ushort>() { 0 };
                TempItem.rw_ParameterType = (TParamType)TCircuitParam.CONFIGURATION;
                TempItem.rw_Value = (ushort)m_ParamConfig_Struct.MANF_reserve_3;

                AddParameterSettings(TempItem, TempList);

                TempItem = new TLib_ParameterData();
                TempItem.rw_Name = TParamName.MANF_reserve_4.ToString();
                TempItem.rw_DisplayName = string.Format("{0} 4", Resources.rsManufacturerReserve);
                TempItem.m_TestValues = new List<ushort>() { 0 };
                TempItem.rw_Min = 0;
                TempItem.rw_Max = 0xFFFF;
                TempItem.rw_Units = "";
                TempItem.rw_Index = 27;
                TempItem.m_ShipValues = new List<ushort>() { 0 };
                TempItem.rw_ParameterType = (TParamType)TCircuitParam.CONFIGURATION;
                TempItem.rw_Value = (ushort)m_ParamConfig_Struct.MANF_reserve_4;

                AddParameterSettings(TempItem, TempList);

                // Aux Function
                TempItem = new TLib_ParameterData();
                TempItem.rw_Name = TParamName.aux1.ToString();
                TempItem.rw_DisplayName = Resources.rsOutputMode;
                TempItem.m_TestValues = new List<ushort>() { 1 };
                TempItem.rw_Min = 0;
                TempItem.rw_Max = 1;
                TempItem.rw_Units = "";
                TempItem.rw_Index = 28;
                TempItem.m_ShipValues = new List<ushort>() { 1 };
                TempItem.rw_ParameterType = (TParamType)TCircuitParam.CONFIGURATION;
                TempItem.rw_DisplayValues = new List<String> { Resources.rsOff, Resources.rsOn };
                // Output mode is an Off/On choice that ships and tests at 1 (On).
                TempItem.rw_Value = (ushort)m_ParamConfig_Struct.aux1;

                AddParameterSettings(TempItem, TempList);

                // Reserved
                TempItem = new TLib_ParameterData();
                TempItem.rw_Name = TParamName.reserved1.ToString();
                TempItem.rw_DisplayName = Resources.rsReserved;
                TempItem.m_TestValues = new List<ushort>() { 0 };
                TempItem.rw_Min = 0;
                TempItem.rw_Max = 0;
                TempItem.rw_Units = "";
                TempItem.rw_Index = 29;
                TempItem.m_ShipValues = new List<ushort>() { 0 };
                TempItem.rw_ParameterType = (TParamType)TCircuitParam.CONFIGURATION;
                TempItem.rw_Permission = TParamPermissions.ReadOnly;
                TempItem.rw_Value = (ushort)m_ParamConfig_Struct.reserved1;

                AddParameterSettings(TempItem, TempList);

                // checksum
                TempItem = new TLib_ParameterData();
                TempItem.rw_Name = TParamName.reserved2.ToString();
                TempItem.rw_DisplayName = Resources.rsChecksum;
                TempItem.m_TestValues = new List<ushort>() { 0 };
                TempItem.rw_Min = 0;
                TempItem.rw_Max = 0;
                TempItem.rw_Units = "";
                TempItem.rw_Index = 30;
                TempItem.m_ShipValues = new List<ushort>() { 0 };
                TempItem.rw_ParameterType = (TParamType)TCircuitParam.CONFIGURATION;
                TempItem.rw_Permission = TParamPermissions.ReadOnly;
                // reserved2 is shown as the checksum and is read-only. Like reserved1 and
                // reserved3, it uses the range 0 to 0.
                TempItem.rw_Value = (ushort)m_ParamConfig_Struct.reserved2;

                AddParameterSettings(TempItem, TempList);

                // Reserved
                TempItem = new TLib_ParameterData();
                TempItem.rw_Name = TParamName.reserved3.ToString();
                TempItem.rw_DisplayName = Resources.rsReserved;
                TempItem.m_TestValues = new List<ushort>() { 0 };
                TempItem.rw_Min = 0;
                TempItem.rw_Max = 0;
                TempItem.rw_Units = "";
                TempItem.rw_Index = 31;
                TempItem.m_ShipValues = new List<ushort>() { 0 };
                TempItem.rw_ParameterType = (TParamType)TCircuitParam.CONFIGURATION;
                TempItem.rw_Permission = TParamPermissions.ReadOnly;
                TempItem.rw_Value = (ushort)m_ParamConfig_Struct.reserved3;

                AddParameterSettings(TempItem, TempList);

                // Access flag
                TempItem = new TLib_ParameterData();
                TempItem.rw_Name = TParamName.test.ToString();
                TempItem.rw_DisplayName = Resources.rsAccessFlag;
                TempItem.m_TestValues = new List<ushort>() { 0 };
                TempItem.rw_Min = 0;
                TempItem.rw_Max = 29300;
                TempItem.rw_Units = "";
                TempItem.rw_Index = 32;
                TempItem.m_ShipValues = new List<ushort>() { 0 };
                TempItem.rw_ParameterType = (TParamType)TCircuitParam.CONFIGURATION;
                TempItem.rw_Value = (ushort)m_ParamConfig_Struct.test;

                AddParameterSettings(TempItem, TempList);

                // Firmware major version
                TempItem = new TLib_ParameterData();
                TempItem.rw_Name = TParamName.AlgVer_Major.ToString();
                TempItem.rw_DisplayName = Resources.rsFirmwareMajorVersion;
                TempItem.m_TestValues = new List<ushort>() { 0 };
                TempItem.rw_Min = 0;
                TempItem.rw_Max = 0;
                TempItem.rw_Units = "";
                TempItem.rw_Index = 33;
                TempItem.m_ShipValues = new List<ushort>() { 0 };
                TempItem.rw_ParameterType = (TParamType)TCircuitParam.CONFIGURATION;
                TempItem.rw_Permission = TParamPermissions.ReadOnly;
                // Firmware versions here are read from the config block, while Lib_Initialize
                // takes m_FirmwareMajor and m_FirmwareMinor from the detect data.
                TempItem.rw_Value = (ushort)m_ParamConfig_Struct.AlgVer_Major;

                AddParameterSettings(TempItem, TempList);

                // Firmware minor version
                TempItem = new TLib_ParameterData();
                TempItem.rw_Name = TParamName.AlgVer_Minor.ToString();
                TempItem.rw_DisplayName = Resources.rsFirmwareMinorVersion;
                TempItem.m_TestValues = new List<ushort>() { 0 };
                TempItem.rw_Min = 0;
                TempItem.rw_Max = 0;
                TempItem.rw_Units = "";
                TempItem.rw_Index = 34;
                TempItem.m_ShipValues = new List<ushort>() { 0 };
                TempItem.rw_ParameterType = (TParamType)TCircuitParam.CONFIGURATION;
                TempItem.rw_Permission = TParamPermissions.ReadOnly;
                TempItem.rw_Value = (ushort)m_ParamConfig_Struct.AlgVer_Minor;

                AddParameterSettings(TempItem, TempList);

                return TempList;
            }
            catch (Exception ex)
            {
                // The exception is logged under the name given here before null is returned.
                TAppLog.LogException("TEssential.SetConfigParameters", ex, "JALTENIX.Log.txt");
                return null;
            }
        }

        /// <summary>
        /// This function sets the custom parameters
        /// </summary>
        /// <param name="a_ProductStyleInfo"><see cref="TProductStyleInfo"/> that contains product, style</param>
        private TParameterList SetCustomParameters(TProductStyleInfo a_ProductStyleInfo)
        {
            try
            {
                // Custom entries are tagged TParamType.Custom and keep their values in driver
                // fields or packed reserve words, not in a separate struct.
                TParameterList TempList = new TParameterList();

                // Loading overridden miscellaneous properties stored in scratch memory else they will default to hard-coded values
                LoadScratchData();

                TLib_ParameterData TempItem = new TLib_ParameterData();

                TempItem.rw_Name = TParamName.ProductStyleID.ToString();
                TempItem.rw_DisplayName = Resources.rsStyle;
                TempItem.m_TestValues = new List<ushort>() { 0 };
                TempItem.rw_Min = 0;
                // The raw value is a position in m_InstrumentStyleTitles, so the range follows the
                // number of titles.
                TempItem.rw_Max = (ushort)(m_InstrumentStyleTitles.Count - 1);
                TempItem.rw_Units = "";
                TempItem.rw_Index = 0;
                TempItem.m_ShipValues = new List<ushort>() { 0 };
                TempItem.rw_ParameterType = TParamType.Custom;
                TempItem.rw_Permission = TParamPermissions.ReadWrite;
                TempItem.rw_DisplayValues = m_InstrumentStyleTitles;
                // GetCustomFieldStyleID finds the product's title position, and
                // SetCustomFieldStyleID maps a chosen title back to a style.
                TempItem.rw_Value = GetCustomFieldStyleID(TempItem, a_ProductStyleInfo);
                AddParameterSettings(TempItem, TempList, SetCustomFieldStyleID);

                TempItem = new TLib_ParameterData();
                TempItem.rw_Name = TParamName.ProdAndStyleID.ToString();
                TempItem.rw_DisplayName = Resources.rsProductStyleID;
                // Test and ship defaults come from the base defaults, and the current value comes
                // from m_ProductStyleID. The range is 0 to 18.
                TempItem.m_TestValues = new List<ushort>() { m_Default_ProductStyleID };
                TempItem.rw_Min = 0;
                TempItem.rw_Max = 18;
                TempItem.rw_Units = "";
                TempItem.rw_Index = 3;
                TempItem.m_ShipValues = new List<ushort>() { m_Default_ProductStyleID };
                TempItem.rw_ParameterType = TParamType.Custom;
                TempItem.rw_Permission = TParamPermissions.ReadWrite;
                TempItem.rw_Value = m_ProductStyleID;
                AddParameterSettings(TempItem, TempList, SetProdAndStyleID);

                TempItem = new TLib_ParameterData();
                TempItem.rw_Name = TParamName.BrandID.ToString();
                TempItem.rw_DisplayName = Resources.rsBrandID;
                TempItem.m_TestValues = new List<ushort>() { m_Default_BrandID };
                TempItem.rw_Min = 0;
                TempItem.rw_Max = 126;
                TempItem.rw_Units = "";
                TempItem.rw_Index = 5;
                TempItem.m_ShipValues = new List<ushort>() { m_Default_BrandID };
                TempItem.rw_ParameterType = TParamType.Custom;
                TempItem.rw_Permission = TParamPermissions.ReadWrite;
                TempItem.rw_Value = m_BrandID;
                // Brand ID ranges from 0 to 126; the value is kept only in m_BrandID by
                // SetBrandID.
                AddParameterSettings(TempItem, TempList, SetBrandID);

                // Directional Mic
                TempItem = new TLib_ParameterData();
                TempItem.rw_Name = TParamName.HasBuiltInDirectionalMic.ToString();
                TempItem.rw_DisplayName = Resources.rsHasBuiltInDirectionalMic;
                // Boolean defaults and current flags are turned into 0/1 with ternaries here and
                // in the flag entries that follow.
                TempItem.m_TestValues = new List<ushort>() { m_Default_BuiltinDirectionalMic ? (ushort)1 : (ushort)0 };
                TempItem.rw_Min = 0;
                TempItem.rw_Max = 1;
                TempItem.rw_Units = "";
                TempItem.rw_Index = 6;
                TempItem.m_ShipValues = new List<ushort>() { m_Default_BuiltinDirectionalMic ? (ushort)1 : (ushort)0 };
                TempItem.rw_ParameterType = TParamType.Custom;
                TempItem.rw_Permission = TParamPermissions.ReadWrite;
                TempItem.rw_Value = m_HasBuiltInDirectionalMic ? (ushort)1 : (ushort)0;
                AddParameterSettings(TempItem, TempList, SetDirectionalMic);

                // Has External VC or Volume Control
                TempItem = new TLib_ParameterData();
                TempItem.rw_Name = TParamName.HasBuiltInExternalVC.ToString();
                TempItem.rw_DisplayName = Resources.rsHasBuiltInExternalVolumeControlAbbrev;
                TempItem.m_TestValues = new List<ushort>() { m_Default_HasBuiltInExternalVC ? (ushort)1 : (ushort)0 };
                TempItem.rw_Min = 0;
                TempItem.rw_Max = 1;
                TempItem.rw_Units = "";
                TempItem.rw_Index = 7;
                TempItem.m_ShipValues = new List<ushort>() { m_Default_HasBuiltInExternalVC ? (ushort)1 : (ushort)0 };
                TempItem.rw_ParameterType = TParamType.Custom;
                TempItem.rw_Permission = TParamPermissions.ReadWrite;
                TempItem.rw_Value = m_HasBuiltInExternalVC ? (ushort)1 : (ushort)0;
                AddParameterSettings(TempItem, TempList, SetHasExternalVC);

                // Has Digital VC
                TempItem = new TLib_ParameterData();
                TempItem.rw_Name = TParamName.HasBuiltInDigitalVC.ToString();
                TempItem.rw_DisplayName = Resources.rsHasBuiltInDigitalVolumeControlAbbrev;
                TempItem.m_TestValues = new List<ushort>() { m_Default_HasBuiltInDigitalVC ? (ushort)1 : (ushort)0 };
                TempItem.rw_Min = 0;
                TempItem.rw_Max = 1;
                TempItem.rw_Units = "";
                TempItem.rw_Index = 8;
                TempItem.m_ShipValues = new List<ushort>() { m_Default_HasBuiltInDigitalVC ? (ushort)1 : (ushort)0 };
                TempItem.rw_ParameterType = TParamType.Custom;
                TempItem.rw_Permission = TParamPermissions.ReadWrite;
                TempItem.rw_Value = m_HasBuiltInDigitalVC ? (ushort)1 : (ushort)0;
                AddParameterSettings(TempItem, TempList, SetHasDigitalVC);

                // Has TCoil
                TempItem = new TLib_ParameterData();
                TempItem.rw_Name = TParamName.HasBuiltInTelecoil.ToString();
                TempItem.rw_DisplayName = Resources.rsHasBuiltInTelecoil;
                TempItem.m_TestValues = new List<ushort>() { m_Default_HasBuiltInTelecoil ? (ushort)1 : (ushort)0 };
                TempItem.rw_Min = 0;
                TempItem.rw_Max = 1;
                TempItem.rw_Units = "";
                TempItem.rw_Index = 9;
                TempItem.m_ShipValues = new List<ushort>() { m_Default_HasBuiltInTelecoil ? (ushort)1 : (ushort)0 };
                TempItem.rw_ParameterType = TParamType.Custom;
                TempItem.rw_Permission = TParamPermissions.ReadWrite;
                TempItem.rw_Value = m_HasBuiltInTelecoil ? (ushort)1 : (ushort)0;
                AddParameterSettings(TempItem, TempList, SetHasTCoil);

                TempItem = new TLib_ParameterData();
                TempItem.rw_Name = TParamName.HasBuiltInAutoTelecoil.ToString();
                TempItem.rw_DisplayName = Resources.rsHasBuiltInAutoTelecoil;
                TempItem.rw_Min = 0;
                TempItem.rw_Max = 1;
                TempItem.rw_Units = "";
                TempItem.rw_Index = 10;
                TempItem.rw_ParameterType = TParamType.Custom;
                TempItem.rw_Permission = TParamPermissions.ReadWrite;
                // The current value comes from GetHasBuiltInAutoTelecoil, but SetHasAutoTCoil
                // stores false whatever is chosen.
                TempItem.rw_Value = GetHasBuiltInAutoTelecoil();
                TempItem.m_TestValues = new List<ushort> { m_Default_HasBuiltInAutoTelecoil ? (ushort)1 : (ushort)0 };
                TempItem.m_ShipValues = new List<ushort> { m_Default_HasBuiltInAutoTelecoil ? (ushort)1 : (ushort)0 };
                AddParameterSettings(TempItem, TempList, SetHasAutoTCoil);

                // Custom fields environment memory 1-4
                TempItem = new TLib_ParameterData();
                TempItem.rw_Name = TParamName.EnvironmentMemory1.ToString();
                TempItem.rw_DisplayName = string.Format("{0} 1", Resources.rsEnvironmentMemory);
                TempItem.m_TestValues = new List<ushort>() { (ushort)TAutofitEnvironment.BackgroundNoiseCarMachines };
                TempItem.rw_Min = 0;
                // rw_Max is the largest TAutofitEnvironment value, found with LINQ Max over
                // Enum.GetValues, so the range follows the enum.
                TempItem.rw_Max = (ushort)Enum.GetValues(typeof(TAutofitEnvironment)).Cast<TAutofitEnvironment>().Max<TAutofitEnvironment>();
                TempItem.rw_Units = "";
                TempItem.rw_Index = 15;
                TempItem.m_ShipValues = new List<ushort>() { (ushort)TAutofitEnvironment.BackgroundNoiseCarMachines };
                TempItem.rw_ParameterType = TParamType.Custom;
                TempItem.rw_Permission = TParamPermissions.ReadWrite;
                // The value is unpacked from MANF_reserve_1 and MANF_reserve_3 for memory 1, with
                // the ship value passed as the last argument. SetCustomFieldEnvironmentMem1 packs
                // it back.
                TempItem.rw_Value = GetFieldAutofitSettings((ushort)m_ParamConfig_Struct.MANF_reserve_1, (ushort)m_ParamConfig_Struct.MANF_reserve_3, 1, TempItem.m_ShipValues[0]);
                AddParameterSettings(TempItem, TempList, SetCustomFieldEnvironmentMem1);

                TempItem = new TLib_ParameterData();
                TempItem.rw_Name = TParamName.EnvironmentMemory2.ToString();
                TempItem.rw_DisplayName = string.Format("{0} 2", Resources.rsEnvironmentMemory);
                TempItem.m_TestValues = new List<ushort>() { (ushort)TAutofitEnvironment.BackgroundNoiseCarMachines };           // In Car
                TempItem.rw_Min = 0;
                TempItem.rw_Max = (ushort)Enum.GetValues(typeof(TAutofitEnvironment)).Cast<TAutofitEnvironment>().Max<TAutofitEnvironment>();
                TempItem.rw_Units = "";
                TempItem.rw_Index = 16;
                TempItem.m_ShipValues = new List<ushort>() { (ushort)TAutofitEnvironment.BackgroundNoiseCarMachines };           // In Car
                TempItem.rw_ParameterType = TParamType.Custom;
                TempItem.rw_Permission = TParamPermissions.ReadWrite;
                TempItem.rw_Value = GetFieldAutofitSettings((ushort)m_ParamConfig_Struct.MANF_reserve_1, (ushort)m_ParamConfig_Struct.MANF_reserve_3, 2, TempItem.m_ShipValues[0]);
                AddParameterSettings(TempItem, TempList, SetCustomFieldEnvironmentMem2);

                TempItem = new TLib_ParameterData();
                TempItem.rw_Name = TParamName.EnvironmentMemory3.ToString();
                TempItem.rw_DisplayName = string.Format("{0} 3", Resources.rsEnvironmentMemory);
                TempItem.m_TestValues = new List<ushort>() { (ushort)TAutofitEnvironment.TheatreWorshipHall };      // Large Room
                TempItem.rw_Min = 0;
                TempItem.rw_Max = (ushort)Enum.GetValues(typeof(TAutofitEnvironment)).Cast<TAutofitEnvironment>().Max<TAutofitEnvironment>();
                TempItem.rw_Units = "";
                TempItem.rw_Index = 17;
                TempItem.m_ShipValues = new List<ushort>() { (ushort)TAutofitEnvironment.TheatreWorshipHall };      // Large Room
                TempItem.rw_ParameterType = TParamType.Custom;
                TempItem.rw_Permission = TParamPermissions.ReadWrite;
                TempItem.rw_Value = GetFieldAutofitSettings((ushort)m_ParamConfig_Struct.MANF_reserve_1, (ushort)m_ParamConfig_Struct.MANF_reserve_3, 3, TempItem.m_ShipValues[0]);
                AddParameterSettings(TempItem, TempList, SetCustomFieldEnvironmentMem3);

                TempItem = new TLib_ParameterData();
                TempItem.rw_Name = TParamName.EnvironmentMemory4.ToString();
                TempItem.rw_DisplayName = string.Format("{0} 4", Resources.rsEnvironmentMemory);
                TempItem.m_TestValues = new List<ushort>() { (ushort)TAutofitEnvironment.RestaurantParty };      // Reverberant (Restaurant)
                TempItem.rw_Min = 0;
                TempItem.rw_Max = (ushort)Enum.GetValues(typeof(TAutofitEnvironment)).Cast<TAutofitEnvironment>().Max<TAutofitEnvironment>();
                TempItem.rw_Units = "";
                TempItem.rw_Index = 18;
                TempItem.m_ShipValues = new List<ushort>() { (ushort)TAutofitEnvironment.RestaurantParty };      // Reverberant (Restaurant)
                TempItem.rw_ParameterType = TParamType.Custom;
                TempItem.rw_Permission = TParamPermissions.ReadWrite;
                TempItem.rw_Value = GetFieldAutofitSettings((ushort)m_ParamConfig_Struct.MANF_reserve_1, (ushort)m_ParamConfig_Struct.MANF_reserve_3, 4, TempItem.m_ShipValues[0]);
                AddParameterSettings(TempItem, TempList, SetCustomFieldEnvironmentMem4);

                // Memory Button
                TempItem = new TLib_ParameterData();
                TempItem.rw_Name = TParamName.MemoryButtonEnabled.ToString();
                TempItem.rw_DisplayName = Resources.rsMemoryButton;
                TempItem.m_TestValues = new List<ushort>() { (ushort)1 };
                TempItem.rw_Min = 0;
                TempItem.rw_Max = 1;
                TempItem.rw_Units = "";
                TempItem.rw_Index = 19;
                TempItem.m_ShipValues = new List<ushort>() { (ushort)1 };
                TempItem.rw_ParameterType = TParamType.Custom;
                // Shown as On when more than one memory is allowed. Changes go to
                // base.SetMemoryButton.
                TempItem.rw_Value = m_MaxMemories > 1 ? (ushort)1 : (ushort)0;
                TempItem.rw_DisplayValues = m_Boollst;
                AddParameterSettings(TempItem, TempList, base.SetMemoryButton);

                // Max Memories
                TempItem = new TLib_ParameterData();
                TempItem.rw_Name = TParamName.MaxMemories.ToString();
                TempItem.rw_DisplayName = Resources.rsMaximumMemories;
                TempItem.m_TestValues = new List<ushort>() { 4 };
                // Max memories ranges from 1 to 5, ships as 4, and uses the base get and set
                // handlers.
                TempItem.rw_Min = 1;
                TempItem.rw_Max = 5;
                TempItem.rw_Units = "";
                TempItem.rw_Index = 20;
                TempItem.rw_LinkingType = TParamLinkType.Channel;
                TempItem.m_ShipValues = new List<ushort>() { 4 };
                TempItem.rw_ParameterType = TParamType.Custom;
                TempItem.rw_Value = m_MaxMemories;
                AddParameterSettings(TempItem, TempList, base.SetMaxMemoryCustomParam, base.GetMaxMemoryCustomParam);

                // Memory Access Type
                TempItem = new TLib_ParameterData();
                TempItem.rw_Name = TParamName.MemoryAccessType.ToString();
                TempItem.rw_DisplayName = Resources.rsMemoryAccessType;
                TempItem.m_TestValues = new List<ushort>() { (ushort)m_Default_MemoryAccessType };
                TempItem.rw_Min = 0;
                TempItem.rw_Max = 2;
                TempItem.rw_Units = "";
                TempItem.rw_Index = 11;
                TempItem.m_ShipValues = new List<ushort>() { (ushort)m_Default_MemoryAccessType };
                TempItem.rw_ParameterType = TParamType.Custom;
                TempItem.rw_Permission = TParamPermissions.ReadWrite;
                TempItem.rw_DisplayValues = new List<String>() { Resources.rsNone, Resources.rsPushButton, Resources.rsToggleSwitch };
                // The access type is 0 None, 1 push button or 2 toggle switch. SetMemoryAccessType
                // also updates the memory button flag.
                TempItem.rw_Value = GetMemoryAccessType();
                AddParameterSettings(TempItem, TempList, SetMemoryAccessType);

                // Prescription Type
                TempItem = new TLib_ParameterData();
                TempItem.rw_Name = TParamName.PrescriptionType.ToString();
                TempItem.rw_DisplayName = Resources.rsPrescription;
                TempItem.m_TestValues = new List<ushort>() { (ushort)TPrescriptionType.DSLV5Ped };
                TempItem.rw_Min = 0;
                // The range covers TPrescriptionType up to its largest value, and test and ship
                // both default to DSLV5Ped.
                TempItem.rw_Max = (ushort)Enum.GetValues(typeof(TPrescriptionType)).Cast<TPrescriptionType>().Max<TPrescriptionType>();
                TempItem.rw_Units = "";
                TempItem.rw_Index = 22;
                TempItem.m_ShipValues = new List<ushort>() { (ushort)TPrescriptionType.DSLV5Ped };
                TempItem.rw_ParameterType = TParamType.Custom;
                TempItem.rw_Value = (ushort)m_PrescriptionType;
                TempItem.rw_DisplayValues = _PrescriptionTypesLst;
                AddParameterSettings(TempItem, TempList, SetPrescriptionType);

                // Trimmer 1 Type
                TempItem = new TLib_ParameterData();
                TempItem.rw_Name = TParamName.Trimmer1.ToString();
                TempItem.rw_DisplayName = string.Format("{0} 1", Resources.rsTrimmer);
                TempItem.m_TestValues = new List<ushort>() { (ushort)0 };
                TempItem.rw_Min = 0;
                TempItem.rw_Max = 3;
                TempItem.rw_Units = "";
                TempItem.rw_Index = 23;
                TempItem.m_ShipValues = new List<ushort> {(ushort)0 };
                TempItem.rw_ParameterType = TParamType.Custom;
                TempItem.rw_DisplayValues = m_TrimmerDescrLst;
                // Trimmer types are read from the config maps built earlier, so m_ParametersConfig
                // must already hold this product's entries.
                TempItem.rw_Value = GetTrimmerType(1);
                // All four trimmer entries share SetTrimmerType, which takes the trimmer number
                // from the parameter's name.
                AddParameterSettings(TempItem, TempList, SetTrimmerType);

                // Trimmer 2 Type
                TempItem = new TLib_ParameterData();
                TempItem.rw_Name = TParamName.Trimmer2.ToString();
                TempItem.rw_DisplayName = string.Format("{0} 2", Resources.rsTrimmer);
                TempItem.m_TestValues = new List<ushort>() { (ushort)0 };
                TempItem.rw_Min = 0;
                TempItem.rw_Max = 3;
                TempItem.rw_Units = "";
                TempItem.rw_Index = 24;
                TempItem.m_ShipValues = new List<ushort> { (ushort)0 };
                TempItem.rw_ParameterType = TParamType.Custom;
                TempItem.rw_DisplayValues = m_TrimmerDescrLst;
                TempItem.rw_Value = GetTrimmerType(2);
                AddParameterSettings(TempItem, TempList, SetTrimmerType);

                // Trimmer 3 Type
                TempItem = new TLib_ParameterData();
                TempItem.rw_Name = TParamName.Trimmer3.ToString();
                TempItem.rw_DisplayName = string.Format("{0} 3", Resources.rsTrimmer);
                TempItem.m_TestValues = new List<ushort>() { (ushort)0 };
                TempItem.rw_Min = 0;
                TempItem.rw_Max = 3;
                TempItem.rw_Units = "";
                TempItem.rw_Index = 25;
                TempItem.m_ShipValues = new List<ushort> { (ushort)0 };
                TempItem.rw_ParameterType = TParamType.Custom;
                TempItem.rw_DisplayValues = m_TrimmerDescrLst;
                TempItem.rw_Value = GetTrimmerType(3);
                AddParameterSettings(TempItem, TempList, SetTrimmerType);

                // Trimmer 4 Type
                TempItem = new TLib_ParameterData();
                TempItem.rw_Name = TParamName.Trimmer4.ToString();
                TempItem.rw_DisplayName = string.Format("{0} 4", Resources.rsTrimmer);
                TempItem.m_TestValues = new List<ushort>() { (ushort)0 };
                TempItem.rw_Min = 0;
                TempItem.rw_Max = 3;
                TempItem.rw_Units = "";
                TempItem.rw_Index = 26;
                TempItem.m_ShipValues = new List<ushort> { (ushort)0 };
                TempItem.rw_ParameterType = TParamType.Custom;
                TempItem.rw_DisplayValues = m_TrimmerDescrLst;
                TempItem.rw_Value = GetTrimmerType(4);
                AddParameterSettings(TempItem, TempList, SetTrimmerType);

                // Volume Control Type
                TempItem = new TLib_ParameterData();
                TempItem.rw_Name = TParamName.VC_Mode.ToString();
                TempItem.rw_DisplayName = Resources.rsVolumeControlType;
                TempItem.m_TestValues = new List<ushort>() { (ushort)0 };
                TempItem.rw_Min = 0;
                TempItem.rw_Max = 2;
                TempItem.rw_Units = "";
                TempItem.rw_Index = 16;
                TempItem.m_ShipValues = new List<ushort>() { (ushort)0 };
                // Tagged as Config although it sits in the custom list. It has a single analog
                // label, the value 1, and no handler, so no struct field is tied to it.
                TempItem.rw_ParameterType = TParamType.Config;
                TempItem.rw_DisplayValues = new List<String>() { Resources.rsAnalogVolumeControlAbbrev };
                TempItem.rw_Value = 1;
                AddParameterSettings(TempItem, TempList);

                return TempList;
            }
            catch (Exception ex)
            {
                // Logged, and null is returned instead of a partial custom list.
                TAppLog.LogException("TEssential.SetCustomParameters", ex, "JALTENIX.Log.txt");
                return null;
            }
        }

        #endregion
    }
}
