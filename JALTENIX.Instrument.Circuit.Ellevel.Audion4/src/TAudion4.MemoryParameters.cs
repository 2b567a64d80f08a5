/*
 * Builds the list of adjustable settings for the active memory. For each setting it fills a
 * TLib_ParameterData with a name, a label, a range, units, an index, test and ship value lists,
 * display values and the current value read from m_ParamMemory_Struct at m_ActiveMemory, then
 * registers it through AddParameterSettings. Lib_GetParams runs before any current value is read.
 * The EQ and Ratio group entries are registered ahead of their members. Each member is then looked
 * up again by name and appended to its group's ParameterItems, so registration order decides group
 * membership. Any exception during the build is logged and the method returns null.
 */
using System;
using System.Collections.Generic;
using JALTENIX.Instrument.Circuit.Ellevel.Base;
using JALTENIX.App.Types;
using JALTENIX.App.Localization;
using JALTENIX.App.Logging;
using JALTENIX.App.Tools;
using JALTENIX.Patient.AudiologicalInfo;

namespace JALTENIX.Instrument.Circuit.Ellevel.Audion4
{
    public partial class TAudion4 : TEllevelBase
    {
        #region Initialization Methods - Used in Circuit Start

        /// <summary>
        /// Returns the filled list, or null when any step of the build throws. The list is returned
        /// only after the last setting has been registered, so callers get either every setting or
        /// null, never a partial list.
        /// </summary>
        protected override TParameterList SetMemoryParameters(TProductStyleInfo a_ProductStyleInfo)
        {
            // A single try covers the whole build. A failure in any one setting, such as the
            // library load, a struct read at m_ActiveMemory or a lookup by name, discards every
            // setting built before it.
            try
            {
                // *** Order Matters: under "EQ" and under "Ratio" ***
                TParameterList paramlist = new TParameterList();
                TLib_ParameterData data = new TLib_ParameterData();

                // Load Paramaters from Lib ************************************************************
                Lib_GetParams();

                // The EQ entry is a group header. It copies the settings of the first band (label
                // 200 Hz, index 0, value from BEQ1_gain) so it shows a real value. It must be
                // registered before any band is appended, because each append looks the header up
                // as paramlist["EQ"], and that literal has to equal TParamName.EQ.ToString().
                data = new TLib_ParameterData()
                {
                    rw_Name = TParamName.EQ.ToString(),
                    rw_DisplayName = "200 Hz",
                    m_TestValues = new List<ushort> { 11, 11, 11, 11, 11 },
                    rw_Min = 0,
                    rw_Max = 15,
                    rw_Units = "dB",
                    rw_Index = 0,
                    m_ShipValues = new List<ushort> { 11, 11, 11, 11, 11 },
                    rw_DisplayValues = m_EqualizerLst,
                    rw_LinkingType = TParamLinkType.TPARAM_LT_BINAURAL,
                    rw_Value = m_ParamMemory_Struct.BEQ1_gain[m_ActiveMemory]
                };
                // After this call paramlist["EQ"] has to resolve, since it is the target of all
                // twelve band appends below.
                AddParameterSettings(data, paramlist);

                // This is the first of twelve band entries, BEQ01 to BEQ12. Each has a range of 0
                // to 15 dB, test and ship lists of five entries all set to 11, binaural linking
                // and the shared m_EqualizerLst labels. The bands differ only in name, label,
                // index (0 to 11) and the BEQn_gain field they read.
                data = new TLib_ParameterData()
                {
                    rw_Name = TParamName.BEQ01_gain.ToString(),
                    rw_DisplayName = "200 Hz",
                    m_TestValues = new List<ushort> { 11, 11, 11, 11, 11 },
                    rw_Min = 0,
                    rw_Max = 15,
                    rw_Units = "dB",
                    rw_Index = 0,
                    m_ShipValues = new List<ushort> { 11, 11, 11, 11, 11 },
                    rw_DisplayValues = m_EqualizerLst,
                    rw_LinkingType = TParamLinkType.TPARAM_LT_BINAURAL,
                    rw_Value = m_ParamMemory_Struct.BEQ1_gain[m_ActiveMemory]
                };

                AddParameterSettings(data, paramlist);
                // Fetches the entry just registered by its own name and appends it to the EQ
                // header's children. This relies on AddParameterSettings having stored it under
                // data.rw_Name. Append order sets the child order, so BEQ01 becomes child 0.
                paramlist["EQ"].ParameterItems.Add(paramlist[data.rw_Name]);

                // Second band, index 1. The enum name uses two digits (BEQ02) while the struct
                // field does not (BEQ2_gain), and each band must pair the matching two.
                data = new TLib_ParameterData()
                {
                    rw_Name = TParamName.BEQ02_gain.ToString(),
                    rw_DisplayName = "500 Hz",
                    m_TestValues = new List<ushort> { 11, 11, 11, 11, 11 },
                    rw_Min = 0,
                    rw_Max = 15,
                    rw_Units = "dB",
                    rw_Index = 1,
                    m_ShipValues = new List<ushort> { 11, 11, 11, 11, 11 },
                    rw_DisplayValues = m_EqualizerLst,
                    rw_LinkingType = TParamLinkType.TPARAM_LT_BINAURAL,
                    rw_Value = m_ParamMemory_Struct.BEQ2_gain[m_ActiveMemory]
                };

                AddParameterSettings(data, paramlist);
                // Appended after BEQ01, so the children stay in ascending frequency order.
                paramlist["EQ"].ParameterItems.Add(paramlist[data.rw_Name]);

                // Index 2 reads BEQ3_gain. From 1.0 kHz the labels rise in 0.5 kHz steps up to 3.5
                // kHz at index 7.
                data = new TLib_ParameterData()
                {
                    rw_Name = TParamName.BEQ03_gain.ToString(),
                    rw_DisplayName = "1.0 kHz",
                    m_TestValues = new List<ushort> { 11, 11, 11, 11, 11 },
                    rw_Min = 0,
                    rw_Max = 15,
                    rw_Units = "dB",
                    rw_Index = 2,
                    m_ShipValues = new List<ushort> { 11, 11, 11, 11, 11 },
                    rw_DisplayValues = m_EqualizerLst,
                    rw_LinkingType = TParamLinkType.TPARAM_LT_BINAURAL,
                    rw_Value = m_ParamMemory_Struct.BEQ3_gain[m_ActiveMemory]
                };

                AddParameterSettings(data, paramlist);
                paramlist["EQ"].ParameterItems.Add(paramlist[data.rw_Name]);

                data = new TLib_ParameterData()
                {
                    rw_Name = TParamName.BEQ04_gain.ToString(),
                    rw_DisplayName = "1.5 kHz",
                    m_TestValues = new List<ushort> { 11, 11, 11, 11, 11 },
                    rw_Min = 0,
                    rw_Max = 15,
                    rw_Units = "dB",
                    rw_Index = 3,
                    m_ShipValues = new List<ushort> { 11, 11, 11, 11, 11 },
                    rw_DisplayValues = m_EqualizerLst,
                    rw_LinkingType = TParamLinkType.TPARAM_LT_BINAURAL,
                    rw_Value = m_ParamMemory_Struct.BEQ4_gain[m_ActiveMemory]
                };

                AddParameterSettings(data, paramlist);
                paramlist["EQ"].ParameterItems.Add(paramlist[data.rw_Name]);

                // Index 4, labelled 2.0 kHz, reads BEQ5_gain. The band index is always one less
                // than the struct field's number.
                data = new TLib_ParameterData()
                {
                    rw_Name = TParamName.BEQ05_gain.ToString(),
                    rw_DisplayName = "2.0 kHz",
                    m_TestValues = new List<ushort> { 11, 11, 11, 11, 11 },
                    rw_Min = 0,
                    rw_Max = 15,
                    rw_Units = "dB",
                    rw_Index = 4,
                    m_ShipValues = new List<ushort> { 11, 11, 11, 11, 11 },
                    rw_DisplayValues = m_EqualizerLst,
                    rw_LinkingType = TParamLinkType.TPARAM_LT_BINAURAL,
                    rw_Value = m_ParamMemory_Struct.BEQ5_gain[m_ActiveMemory]
                };

                AddParameterSettings(data, paramlist);
                paramlist["EQ"].ParameterItems.Add(paramlist[data.rw_Name]);

                data = new TLib_ParameterData()
                {
                    rw_Name = TParamName.BEQ06_gain.ToString(),
                    rw_DisplayName = "2.5 kHz",
                    m_TestValues = new List<ushort> { 11, 11, 11, 11, 11 },
                    rw_Min = 0,
                    rw_Max = 15,
                    rw_Units = "dB",
                    rw_Index = 5,
                    m_ShipValues = new List<ushort> { 11, 11, 11, 11, 11 },
                    rw_DisplayValues = m_EqualizerLst,
                    rw_LinkingType = TParamLinkType.TPARAM_LT_BINAURAL,
                    rw_Value = m_ParamMemory_Struct.BEQ6_gain[m_ActiveMemory]
                };

                AddParameterSettings(data, paramlist);
                paramlist["EQ"].ParameterItems.Add(paramlist[data.rw_Name]);

                data = new TLib_ParameterData()
                {
                    rw_Name = TParamName.BEQ07_gain.ToString(),
                    rw_DisplayName = "3.0 kHz",
                    m_TestValues = new List<ushort> { 11, 11, 11, 11, 11 },
                    rw_Min = 0,
                    rw_Max = 15,
                    rw_Units = "dB",
                    rw_Index = 6,
                    m_ShipValues = new List<ushort> { 11, 11, 11, 11, 11 },
                    rw_DisplayValues = m_EqualizerLst,
                    rw_LinkingType = TParamLinkType.TPARAM_LT_BINAURAL,
                    rw_Value = m_ParamMemory_Struct.BEQ7_gain[m_ActiveMemory]
                };

                AddParameterSettings(data, paramlist);
                paramlist["EQ"].ParameterItems.Add(paramlist[data.rw_Name]);

                data = new TLib_ParameterData()
                {
                    rw_Name = TParamName.BEQ08_gain.ToString(),
                    rw_DisplayName = "3.5 kHz",
                    m_TestValues = new List<ushort> { 11, 11, 11, 11, 11 },
                    rw_Min = 0,
                    rw_Max = 15,
                    rw_Units = "dB",
                    rw_Index = 7,
                    m_ShipValues = new List<ushort> { 11, 11, 11, 11, 11 },
                    rw_DisplayValues = m_EqualizerLst,
                    rw_LinkingType = TParamLinkType.TPARAM_LT_BINAURAL,
                    rw_Value = m_ParamMemory_Struct.BEQ8_gain[m_ActiveMemory]
                };

                AddParameterSettings(data, paramlist);
                paramlist["EQ"].ParameterItems.Add(paramlist[data.rw_Name]);

                // From index 8 the labels rise in 1 kHz steps: 4.2, 5.2, 6.2 and 7.2 kHz.
                data = new TLib_ParameterData()
                {
                    rw_Name = TParamName.BEQ09_gain.ToString(),
                    rw_DisplayName = "4.2 kHz",
                    m_TestValues = new List<ushort> { 11, 11, 11, 11, 11 },
                    rw_Min = 0,
                    rw_Max = 15,
                    rw_Units = "dB",
                    rw_Index = 8,
                    m_ShipValues = new List<ushort> { 11, 11, 11, 11, 11 },
                    rw_DisplayValues = m_EqualizerLst,
                    rw_LinkingType = TParamLinkType.TPARAM_LT_BINAURAL,
                    rw_Value = m_ParamMemory_Struct.BEQ9_gain[m_ActiveMemory]
                };

                AddParameterSettings(data, paramlist);
                paramlist["EQ"].ParameterItems.Add(paramlist[data.rw_Name]);

                data = new TLib_ParameterData()
                {
                    rw_Name = TParamName.BEQ10_gain.ToString(),
                    rw_DisplayName = "5.2 kHz",
                    m_TestValues = new List<ushort> { 11, 11, 11, 11, 11 },
                    rw_Min = 0,
                    rw_Max = 15,
                    rw_Units = "dB",
                    rw_Index = 9,
                    m_ShipValues = new List<ushort> { 11, 11, 11, 11, 11 },
                    rw_DisplayValues = m_EqualizerLst,
                    rw_LinkingType = TParamLinkType.TPARAM_LT_BINAURAL,
                    rw_Value = m_ParamMemory_Struct.BEQ10_gain[m_ActiveMemory]
                };

                AddParameterSettings(data, paramlist);
                paramlist["EQ"].ParameterItems.Add(paramlist[data.rw_Name]);

                data = new TLib_ParameterData()
                {
                    rw_Name = TParamName.BEQ11_gain.ToString(),
                    rw_DisplayName = "6.2 kHz",
                    m_TestValues = new List<ushort> { 11, 11, 11, 11, 11 },
                    rw_Min = 0,
                    rw_Max = 15,
                    rw_Units = "dB",
                    rw_Index = 10,
                    m_ShipValues = new List<ushort> { 11, 11, 11, 11, 11 },
                    rw_DisplayValues = m_EqualizerLst,
                    rw_LinkingType = TParamLinkType.TPARAM_LT_BINAURAL,
                    rw_Value = m_ParamMemory_Struct.BEQ11_gain[m_ActiveMemory]
                };

                AddParameterSettings(data, paramlist);
                paramlist["EQ"].ParameterItems.Add(paramlist[data.rw_Name]);

                // Last band, index 11, labelled 7.2 kHz and reading BEQ12_gain.
                data = new TLib_ParameterData()
                {
                    rw_Name = TParamName.BEQ12_gain.ToString(),
                    rw_DisplayName = "7.2 kHz",
                    m_TestValues = new List<ushort> { 11, 11, 11, 11, 11 },
                    rw_Min = 0,
                    rw_Max = 15,
                    rw_Units = "dB",
                    rw_Index = 11,
                    m_ShipValues = new List<ushort> { 11, 11, 11, 11, 11 },
                    rw_DisplayValues = m_EqualizerLst,
                    rw_LinkingType = TParamLinkType.TPARAM_LT_BINAURAL,
                    rw_Value = m_ParamMemory_Struct.BEQ12_gain[m_ActiveMemory]
                };

                AddParameterSettings(data, paramlist);
                // After this append the EQ header holds twelve children at indices 0 to 11. The
                // next index, 12, goes to the Ratio group.
                paramlist["EQ"].ParameterItems.Add(paramlist[data.rw_Name]);

                // Ratio
                data = new TLib_ParameterData()
                {
                    rw_Name = TParamName.Ratio.ToString(),
                    rw_DisplayName = string.Format("{0} 1", Resources.rsCompressionRatioAbbrev),
                    m_TestValues = new List<ushort> { 3, 3, 3, 3, 3 },
                    rw_Min = 0,
                    rw_Max = 6,
                    rw_Units = "",
                    rw_Index = 12,
                    m_ShipValues = new List<ushort> { 3, 3, 3, 3, 3 },
                    rw_DisplayValues = m_CompressionRatioLst,
                    rw_LinkingType = TParamLinkType.TPARAM_LT_BINAURAL,
                    rw_Value = m_ParamMemory_Struct.C1_Ratio[m_ActiveMemory]
                };

                // Registers the Ratio header. It copies C1_Ratio's settings, including index 12
                // and its current value, so the header and its first child share both. It must
                // come before the four appends to paramlist["Ratio"].
                AddParameterSettings(data, paramlist);

                // This is the first of four compression-ratio channels, C1 to C4. Each ranges from
                // 0 to 6 with test and ship values of 3, uses m_CompressionRatioLst for display,
                // and gets a label formed by the localized abbreviation followed by the channel
                // number.
                data = new TLib_ParameterData()
                {
                    rw_Name = TParamName.C1_Ratio.ToString(),
                    rw_DisplayName = string.Format("{0} 1", Resources.rsCompressionRatioAbbrev),
                    m_TestValues = new List<ushort> { 3, 3, 3, 3, 3 },
                    rw_Min = 0,
                    rw_Max = 6,
                    rw_Units = "",
                    rw_Index = 12,
                    m_ShipValues = new List<ushort> { 3, 3, 3, 3, 3 },
                    rw_DisplayValues = m_CompressionRatioLst,
                    rw_LinkingType = TParamLinkType.TPARAM_LT_BINAURAL,
                    rw_Value = m_ParamMemory_Struct.C1_Ratio[m_ActiveMemory]
                };

                AddParameterSettings(data, paramlist);
                // Uses the same lookup-and-append pattern as the EQ bands. The literal "Ratio"
                // must equal TParamName.Ratio.ToString() for the header lookup to succeed.
                paramlist["Ratio"].ParameterItems.Add(paramlist[data.rw_Name]);

                // Channel 2, index 13, reads C2_Ratio. Its label ends in "2".
                data = new TLib_ParameterData()
                {
                    rw_Name = TParamName.C2_Ratio.ToString(),
                    rw_DisplayName = string.Format("{0} 2", Resources.rsCompressionRatioAbbrev),
                    m_TestValues = new List<ushort> { 3, 3, 3, 3, 3 },
                    rw_Min = 0,
                    rw_Max = 6,
                    rw_Units = "",
                    rw_Index = 13,
                    m_ShipValues = new List<ushort> { 3, 3, 3, 3, 3 },
                    rw_DisplayValues = m_CompressionRatioLst,
                    rw_LinkingType = TParamLinkType.TPARAM_LT_BINAURAL,
                    rw_Value = m_ParamMemory_Struct.C2_Ratio[m_ActiveMemory]
                };

                AddParameterSettings(data, paramlist);
                paramlist["Ratio"].ParameterItems.Add(paramlist[data.rw_Name]);

                data = new TLib_ParameterData()
                {
                    rw_Name = TParamName.C3_Ratio.ToString(),
                    rw_DisplayName = string.Format("{0} 3", Resources.rsCompressionRatioAbbrev),
                    m_TestValues = new List<ushort> { 3, 3, 3, 3, 3 },
                    rw_Min = 0,
                    rw_Max = 6,
                    rw_Units = "",
                    rw_Index = 14,
                    m_ShipValues = new List<ushort> { 3, 3, 3, 3, 3 },
                    rw_DisplayValues = m_CompressionRatioLst,
                    rw_LinkingType = TParamLinkType.TPARAM_LT_BINAURAL,
                    rw_Value = m_ParamMemory_Struct.C3_Ratio[m_ActiveMemory]
                };

                AddParameterSettings(data, paramlist);
                paramlist["Ratio"].ParameterItems.Add(paramlist[data.rw_Name]);

                // Channel 4, index 15. After it, indices continue at 16 for the settings that
                // belong to no group.
                data = new TLib_ParameterData()
                {
                    rw_Name = TParamName.C4_Ratio.ToString(),
                    rw_DisplayName = string.Format("{0} 4", Resources.rsCompressionRatioAbbrev),
                    m_TestValues = new List<ushort> { 3, 3, 3, 3, 3 },
                    rw_Min = 0,
                    rw_Max = 6,
                    rw_Units = "",
                    rw_Index = 15,
                    m_ShipValues = new List<ushort> { 3, 3, 3, 3, 3 },
                    rw_DisplayValues = m_CompressionRatioLst,
                    rw_LinkingType = TParamLinkType.TPARAM_LT_BINAURAL,
                    rw_Value = m_ParamMemory_Struct.C4_Ratio[m_ActiveMemory]
                };

                AddParameterSettings(data, paramlist);
                // The Ratio header now has four children in channel order: C1, C2, C3, C4.
                paramlist["Ratio"].ParameterItems.Add(paramlist[data.rw_Name]);


                // Non EQ/Ratio Parameters
                data = new TLib_ParameterData()
                {
                    rw_Name = TParamName.Expansion_Enable.ToString(),
                    rw_DisplayName = String.Format("{0}", Resources.rsExpansion),
                    m_TestValues = new List<ushort> { 0, 0, 0, 0, 0 },
                    rw_Min = TBoolLst.OFF,
                    rw_Max = TBoolLst.ON,
                    rw_Units = "",
                    rw_Index = 16,
                    m_ShipValues = new List<ushort> { 0, 0, 0, 0, 0 },
                    rw_DisplayValues = m_Boollst,
                    rw_Value = m_ParamMemory_Struct.Expansion_Enable[m_ActiveMemory]
                };
                // Expansion_Enable is an OFF/ON value shown through m_Boollst. Its initializer
                // sets no rw_LinkingType, so it keeps TLib_ParameterData's default for that field.
                // FBC_Enable, Input_mux, Noise_Reduction and both preamp gains are set up the same
                // way.
                AddParameterSettings(data, paramlist);

                // ExpTK is registered from the same data object with only the name changed. It
                // therefore carries Expansion_Enable's label, OFF/ON range, index 16, display list
                // and current Expansion_Enable value.
                data.rw_Name = TParamName.ExpTK.ToString();
                AddParameterSettings(data, paramlist);

                data = new TLib_ParameterData()
                {
                    rw_Name = TParamName.FBC_Enable.ToString(), // Adaptive Feedback Cancellation
                    rw_DisplayName = Resources.rsFeedbackCancellation,
                    m_TestValues = new List<ushort> { 0, 0, 0, 0, 0 },
                    rw_Min = TBoolLst.OFF,
                    rw_Max = TBoolLst.ON,
                    rw_Units = "",
                    rw_Index = 17,
                    m_ShipValues = new List<ushort> { 0, 0, 0, 0, 0 },
                    rw_DisplayValues = m_Boollst,
                    rw_Value = m_ParamMemory_Struct.FBC_Enable[m_ActiveMemory]
                };
                // FBC_Enable takes index 17, ranges from OFF to ON, and has test and ship values
                // of 0.
                AddParameterSettings(data, paramlist);


                // High_Cut ranges from 0 to 6, and its test and ship values sit at the top of that
                // range (6). It is one of three settings with rw_Direction set: High_Cut and MPO
                // use InputOutput, and Matrix_gain uses TPARAM_DIR_IN.
                data = new TLib_ParameterData()
                {
                    rw_Name = TParamName.High_Cut.ToString(),
                    rw_DisplayName = Resources.rsHighCut,
                    m_TestValues = new List<ushort> { 6, 6, 6, 6, 6 },
                    rw_Min = 0,
                    rw_Max = 6,
                    rw_Units = "Hz",
                    rw_Index = 18,
                    m_ShipValues = new List<ushort> { 6, 6, 6, 6, 6 },
                    rw_DisplayValues = m_HighCutLst,
                    rw_Direction = TParamDirection.InputOutput,
                    rw_LinkingType = TParamLinkType.TPARAM_LT_BINAURAL,
                    rw_Value = m_ParamMemory_Struct.High_Cut[m_ActiveMemory]
                };
                AddParameterSettings(data, paramlist);

                // Input_mux has seven localized labels, paired one-to-one with
                // rw_DisplayValuesIndex 0 to 6, which matches the range of 0 to 6. Its initializer
                // leaves rw_Value unset.
                data = new TLib_ParameterData()
                {
                    rw_Name = TParamName.Input_mux.ToString(),
                    rw_DisplayName = Resources.rsMicrophoneInput,
                    m_TestValues = new List<ushort> { 1, 1, 1, 1, 1 },
                    rw_Min = 0,
                    rw_Max = 6,
                    rw_Units = "",
                    rw_Index = 19,
                    m_ShipValues = new List<ushort> { 1, 1, 1, 1, 1 },
                    rw_DisplayValues = new List<string>() { Resources.rsTelecoil, Resources.rsMicrophoneAbbrev, Resources.rsDirectAudioInputDAIAbbrev, Resources.rsRearMicOnly, Resources.rsHyperCardioid, Resources.rsMic1DAI, Resources.rsMic2Telecoil },
                    rw_DisplayValuesIndex = new List<ushort>() { 0, 1, 2, 3, 4, 5, 6 }
                };
                // The current value is set only after construction because GetMicInput takes the
                // filled data object. Its result is passed through data.GetFilterListIndex with
                // false, and that result is stored as rw_Value.
                data.rw_Value = data.GetFilterListIndex(GetMicInput(data, null), false);
                // Registered only after rw_Value is set, so the entry carries the computed
                // microphone input and not the object's initial value.
                AddParameterSettings(data, paramlist);

                // Low_Cut ranges from 0 to 6, and its test and ship values sit at the bottom of
                // that range (0), the opposite end from High_Cut. It takes index 20.
                data = new TLib_ParameterData()
                {
                    rw_Name = TParamName.Low_Cut.ToString(),
                    rw_DisplayName = Resources.rsLowCut,
                    m_TestValues = new List<ushort> { 0, 0, 0, 0, 0 },
                    rw_Min = 0,
                    rw_Max = 6,
                    rw_Units = "Hz",
                    rw_Index = 20,
                    m_ShipValues = new List<ushort> { 0, 0, 0, 0, 0 },
                    rw_DisplayValues = m_LowCutLst,
                    rw_LinkingType = TParamLinkType.TPARAM_LT_BINAURAL,
                    rw_Value = m_ParamMemory_Struct.Low_Cut[m_ActiveMemory]
                };
                AddParameterSettings(data, paramlist);

                // Matrix_gain is the only setting whose test list varies by entry (7, 15, 17, 16,
                // 12), while every ship entry is 27. Its range runs from GAIN_0_DB to GAIN_47_DB,
                // and its value is read from the lowercase matrix_gain field.
                data = new TLib_ParameterData()
                {
                    rw_Name = TParamName.Matrix_gain.ToString(),
                    rw_DisplayName = Resources.rsGain,
                    m_TestValues = new List<ushort> { 7, 15, 17, 16, 12 },
                    rw_Min = TMatrixGainLst.GAIN_0_DB,
                    rw_Max = TMatrixGainLst.GAIN_47_DB,
                    rw_Units = "dB",
                    rw_Index = 21,
                    m_ShipValues = new List<ushort> { 27, 27, 27, 27, 27 },
                    rw_DisplayValues = CreateItemsList(0d, 47d, 1d, TMatrixGainLst.GAIN_47_DB, true),
                    rw_Direction = TParamDirection.TPARAM_DIR_IN,
                    rw_LinkingType = TParamLinkType.TPARAM_LT_BINAURAL,
                    rw_Value = m_ParamMemory_Struct.matrix_gain[m_ActiveMemory]
                };
                // Its display labels come from CreateItemsList, called with a start of 0, an end
                // of 47, a step of 1 and GAIN_47_DB.
                AddParameterSettings(data, paramlist);

                // MPO reads the MPO_level field. Its test values are 0 but its ship values are 1.
                // Matrix_gain and MPO are the only two settings whose test and ship lists differ.
                data = new TLib_ParameterData()
                {
                    rw_Name = TParamName.MPO.ToString(),
                    rw_DisplayName = Resources.rsMaximumPowerOutputAbbrev,
                    m_TestValues = new List<ushort> { 0, 0, 0, 0, 0 },
                    rw_Min = 0,
                    rw_Max = 6,
                    rw_Units = "dB",
                    rw_Index = 22,
                    m_ShipValues = new List<ushort> { 1, 1, 1, 1, 1 },
                    rw_DisplayValues = m_MPOLst,
                    rw_Direction = TParamDirection.InputOutput,
                    rw_LinkingType = TParamLinkType.TPARAM_LT_BINAURAL,
                    rw_Value = m_ParamMemory_Struct.MPO_level[m_ActiveMemory]
                };
                AddParameterSettings(data, paramlist);

                // Noise_Reduction has the narrowest non-boolean range here, 0 to 3, with test and
                // ship values of 0. It takes index 23.
                data = new TLib_ParameterData()
                {
                    rw_Name = TParamName.Noise_Reduction.ToString(),
                    rw_DisplayName = Resources.rsNoiseReduction,
                    m_TestValues = new List<ushort> { 0, 0, 0, 0, 0 },
                    rw_Min = 0,
                    rw_Max = 3,
                    rw_Units = "dB",
                    rw_Index = 23,
                    m_ShipValues = new List<ushort> { 0, 0, 0, 0, 0 },
                    rw_DisplayValues = m_NoiseReductionLst,
                    rw_Value = m_ParamMemory_Struct.Noise_Reduction[m_ActiveMemory]
                };
                AddParameterSettings(data, paramlist);

                // The two preamp gains take indices 24 and 25 and range from 0 to 7, eight steps
                // where most settings have seven. Their labels add the suffix 0 or 1 to the
                // localized preamp label, and they read preamp_gain0 and preamp_gain1.
                data = new TLib_ParameterData()
                {
                    rw_Name = TParamName.Preamp_gain0.ToString(),
                    rw_DisplayName = string.Format("{0} 0", Resources.rsPreampGain),
                    m_TestValues = new List<ushort> { 4, 4, 4, 4, 4 },
                    rw_Min = 0,
                    rw_Max = 7,
                    rw_Units = "dB",
                    rw_Index = 24,
                    m_ShipValues = new List<ushort> { 4, 4, 4, 4, 4 },
                    rw_DisplayValues = m_PreampGainLst,
                    rw_Value = m_ParamMemory_Struct.preamp_gain0[m_ActiveMemory]
                };
                AddParameterSettings(data, paramlist);

                data = new TLib_ParameterData()
                {
                    rw_Name = TParamName.Preamp_gain1.ToString(),
                    rw_DisplayName = string.Format("{0} 1", Resources.rsPreampGain),
                    m_TestValues = new List<ushort> { 4, 4, 4, 4, 4 },
                    rw_Min = 0,
                    rw_Max = 7,
                    rw_Units = "dB",
                    rw_Index = 25,
                    m_ShipValues = new List<ushort> { 4, 4, 4, 4, 4 },
                    rw_DisplayValues = m_PreampGainLst,
                    rw_Value = m_ParamMemory_Struct.preamp_gain1[m_ActiveMemory]
                };
                AddParameterSettings(data, paramlist);

                // TK is the last entry, at index 26, with units of dBSPL. It reads the threshold
                // field, not a field named after the parameter.
                data = new TLib_ParameterData()
                {
                    rw_Name = TParamName.TK.ToString(),
                    rw_DisplayName = Resources.rsThresholdKneepointAbbrev,
                    m_TestValues = new List<ushort> { 2, 2, 2, 2, 2 },
                    rw_Min = 0,
                    rw_Max = 6,
                    rw_Units = "dBSPL",
                    rw_Index = 26,
                    m_ShipValues = new List<ushort> { 2, 2, 2, 2, 2 },
                    rw_DisplayValues = m_CompressionTKLst,
                    rw_LinkingType = TParamLinkType.TPARAM_LT_BINAURAL,
                    rw_Value = m_ParamMemory_Struct.threshold[m_ActiveMemory]
                };
                AddParameterSettings(data, paramlist);

                // The list now holds indices 0 to 26. The EQ header shares index 0 with BEQ01, the
                // Ratio header shares index 12 with C1_Ratio, and ExpTK shares index 16 with
                // Expansion_Enable.
                return paramlist;
            }
            catch (Exception e)
            {
                // Logs the exception under the method's qualified name to the named log file
                // before the null return.
                TAppLog.LogException("TAudion4.SetMemoryParameters", e, "JALTENIX.Log.txt");
                // Null is the only failure signal. Every entry built before the exception is
                // dropped, and the caller has to handle a missing list.
                return null;
            }
        }


        #endregion
    }
}
