/*
 * Builds the list of fitting settings for the TSpinNR circuit from the memory slot chosen by
 * m_ActiveMemory. After Lib_GetParams is called, one TLib_ParameterData is created per setting and
 * filled with its name, label, raw range, units, index, test and ship defaults, display list and
 * current value, then handed to AddParameterSettings. The compression-ratio and equalizer settings
 * are also attached as children of the "Ratio" and "EQ" entries, so those two parents have to be
 * registered before their children. Any exception during the build is logged, and null is returned
 * instead of a partly filled list.
 */
using System;
using System.Collections.Generic;

using JALTENIX.App.Types;
using JALTENIX.App.Tools;
using JALTENIX.App.Localization;
using JALTENIX.App.Logging;
using JALTENIX.Patient.AudiologicalInfo;

using JALTENIX.Instrument.Circuit.Ellevel.Base;

namespace JALTENIX.Instrument.Circuit.Ellevel.SpinNR
{
    public partial class TSpinNR : TEllevelBase 
    {
        #region Methods

        /// <summary>
        /// Returns a new TParameterList on each call, with no list shared between calls; a null
        /// result means the build failed and the exception was logged. a_ProductStyleInfo is not
        /// read anywhere in this body, so the output depends only on the fields shown here.
        /// </summary>
        protected override TParameterList SetMemoryParameters(TProductStyleInfo a_ProductStyleInfo)
        {
            // A single try covers the whole build, so a failure at any setting, including the
            // later group lookups, discards every entry built so far.
            try
            {
                // Each setting is built in a fresh TLib_ParameterData that is assigned to this one
                // variable, so changing paramData for one setting never alters an object already
                // passed to AddParameterSettings.
                TParameterList paramList = new TParameterList();
                TLib_ParameterData paramData;

                // Lib_GetParams runs before any setting is built, because every rw_Value below
                // reads from m_ParamMemory_Struct and Input_mux goes through GetMicInput.
                Lib_GetParams();

                // The m_TestValues and m_ShipValues lists in this method have five entries, one
                // for each default set. Cal_Input is the only setting that has a single entry.
                paramData = new TLib_ParameterData() { rw_Name = TParamName.Input_mux.ToString(), rw_DisplayName = Resources.rsMicrophoneInput };
                // The test and ship lists are indexed by default set, and here all five sets pick
                // raw value 1.
                paramData.m_TestValues = new List<ushort>() { 1, 1, 1, 1, 1 };
                paramData.rw_Min = 0;
                // The raw range is 0..5, which gives six positions that m_MicInputLst labels for
                // display.
                paramData.rw_Max = 5;
                paramData.rw_Units = "";
                paramData.rw_Index = 0;
                paramData.m_ShipValues = new List<ushort>() { 1, 1, 1, 1, 1 };
                paramData.rw_DisplayValues = m_MicInputLst;
                // Input_mux is the only setting whose value comes from a helper instead of a
                // direct read of m_ParamMemory_Struct. The helper is given the setting itself and
                // null as its second argument.
                paramData.rw_Value = GetMicInput(paramData, null);
                // After this call the entry can be looked up by rw_Name in paramList, and the
                // group lines further down rely on that lookup.
                AddParameterSettings(paramData, paramList);

                // The two preamp gains differ only in the label suffix " 0" or " 1", their
                // rw_Index (1 or 2) and the source array. Both use m_PreampGainLst and the raw
                // range 0..7, and both default to 4 in every set.
                paramData = new TLib_ParameterData() { rw_Name = TParamName.Preamp_gain0.ToString(), rw_DisplayName = string.Format("{0} 0", Resources.rsPreampGain) };
                paramData.m_TestValues = new List<ushort> { 4, 4, 4, 4, 4 };
                paramData.rw_Min = 0;
                paramData.rw_Max = 7;
                paramData.rw_Units = "dB";
                paramData.rw_Index = 1;
                paramData.m_ShipValues = new List<ushort> { 4, 4, 4, 4, 4 };
                paramData.rw_DisplayValues = m_PreampGainLst;
                // The struct holds one value per memory slot, and m_ActiveMemory picks the slot.
                // For example, if m_ActiveMemory were 2, this would read preamp_gain0[2] and cast
                // it to ushort.
                paramData.rw_Value = (ushort)m_ParamMemory_Struct.preamp_gain0[m_ActiveMemory];
                AddParameterSettings(paramData, paramList);

                // Mirrors Preamp_gain0 except for the " 1" label suffix, rw_Index 2 and the
                // preamp_gain1 source array.
                paramData = new TLib_ParameterData() { rw_Name = TParamName.Preamp_gain1.ToString(), rw_DisplayName = string.Format("{0} 1", Resources.rsPreampGain) };
                paramData.m_TestValues = new List<ushort> { 4, 4, 4, 4, 4 };
                paramData.rw_Min = 0;
                paramData.rw_Max = 7;
                paramData.rw_Units = "dB";
                paramData.rw_Index = 2;
                paramData.m_ShipValues = new List<ushort> { 4, 4, 4, 4, 4 };
                paramData.rw_DisplayValues = m_PreampGainLst;
                paramData.rw_Value = (ushort)m_ParamMemory_Struct.preamp_gain1[m_ActiveMemory];
                AddParameterSettings(paramData, paramList);

                // "Ratio" is registered before C1_Ratio and C2_Ratio because both of them are
                // added to its ParameterItems, and that lookup needs the "Ratio" key to be
                // present. With a resource label of X, the display name formats to "X 1".
                paramData = new TLib_ParameterData() { rw_Name = TParamName.Ratio.ToString(), rw_DisplayName = string.Format("{0} 1", Resources.rsCompressionRatioAbbrev) };
                paramData.m_TestValues = new List<ushort> { 3, 3, 3, 3, 3 };
                paramData.rw_Min = 0;
                paramData.rw_Max = 6;
                paramData.rw_Units = "";
                paramData.rw_Index = 3;
                paramData.m_ShipValues = new List<ushort> { 3, 3, 3, 3, 3 };
                paramData.rw_DisplayValues = m_CompressionRatioLst;
                // Channel linking is set on the ratio entries, TK, the low and high cuts, every EQ
                // entry, Matrix_gain and MPO. Input_mux, the preamps, Noise_Reduction, FBC_Enable,
                // Mic_Cal and Cal_Input leave rw_LinkingType at its default.
                paramData.rw_LinkingType = TParamLinkType.Channel;
                paramData.rw_Value = (ushort)m_ParamMemory_Struct.CRL[m_ActiveMemory];
                AddParameterSettings(paramData, paramList);

                // C1_Ratio repeats the "Ratio" entry: same display label, same rw_Index of 3 and
                // the same CRL source value. C1_Ratio is added to the "Ratio" group, so the two
                // entries show the same device value.
                paramData = new TLib_ParameterData() { rw_Name = TParamName.C1_Ratio.ToString(), rw_DisplayName = string.Format("{0} 1", Resources.rsCompressionRatioAbbrev) };
                paramData.m_TestValues = new List<ushort> { 3, 3, 3, 3, 3 };
                paramData.rw_Min = 0;
                paramData.rw_Max = 6;
                paramData.rw_Units = "";
                paramData.rw_Index = 3;
                paramData.m_ShipValues = new List<ushort> { 3, 3, 3, 3, 3 };
                paramData.rw_DisplayValues = m_CompressionRatioLst;
                paramData.rw_LinkingType = TParamLinkType.Channel;
                paramData.rw_Value = (ushort)m_ParamMemory_Struct.CRL[m_ActiveMemory];
                AddParameterSettings(paramData, paramList);
                // The entry added to the group is the one fetched back from paramList by name, so
                // the group holds whatever AddParameterSettings stored under that key, not
                // necessarily paramData itself.
                paramList["Ratio"].ParameterItems.Add(paramList[paramData.rw_Name]);

                // The second ratio takes the " 2" suffix and rw_Index 4, and otherwise shares the
                // range 0..6, default 3 and display list of the first ratio.
                paramData = new TLib_ParameterData() { rw_Name = TParamName.C2_Ratio.ToString(), rw_DisplayName = string.Format("{0} 2", Resources.rsCompressionRatioAbbrev) };
                paramData.m_TestValues = new List<ushort> { 3, 3, 3, 3, 3 };
                paramData.rw_Min = 0;
                paramData.rw_Max = 6;
                paramData.rw_Units = "";
                paramData.rw_Index = 4;
                paramData.m_ShipValues = new List<ushort> { 3, 3, 3, 3, 3 };
                paramData.rw_DisplayValues = m_CompressionRatioLst;
                paramData.rw_LinkingType = TParamLinkType.Channel;
                // C2_Ratio reads CRH, which is the high-side ratio, while Ratio and C1_Ratio both
                // read CRL.
                paramData.rw_Value = (ushort)m_ParamMemory_Struct.CRH[m_ActiveMemory];
                AddParameterSettings(paramData, paramList);
                // After this line the "Ratio" group has C1_Ratio and C2_Ratio as children, in that
                // order.
                paramList["Ratio"].ParameterItems.Add(paramList[paramData.rw_Name]);

                // The threshold uses the raw range 0..6 with default 2 in every set, and
                // m_CompressionTKLst supplies the labels for those seven positions.
                paramData = new TLib_ParameterData() { rw_Name = TParamName.TK.ToString(), rw_DisplayName = Resources.rsThresholdKneepointAbbrev };
                paramData.m_TestValues = new List<ushort> { 2, 2, 2, 2, 2 };
                paramData.rw_Min = 0;
                paramData.rw_Max = 6;
                paramData.rw_Units = "dBSPL";
                paramData.rw_Index = 5;
                paramData.m_ShipValues = new List<ushort> { 2, 2, 2, 2, 2 };
                paramData.rw_DisplayValues = m_CompressionTKLst;
                paramData.rw_LinkingType = TParamLinkType.Channel;
                paramData.rw_Value = (ushort)m_ParamMemory_Struct.threshold[m_ActiveMemory];
                AddParameterSettings(paramData, paramList);

                // Low_Cut and High_Cut share the raw range 0..6. Low_Cut defaults to the bottom
                // position 0 and High_Cut to the top position 6.
                paramData = new TLib_ParameterData() { rw_Name = TParamName.Low_Cut.ToString(), rw_DisplayName = Resources.rsLowCut };
                paramData.m_TestValues = new List<ushort>() { 0, 0, 0, 0, 0 };
                paramData.rw_Min = 0;
                paramData.rw_Max = 6;
                paramData.rw_Units = "Hz";
                paramData.rw_Index = 6;
                paramData.m_ShipValues = new List<ushort> { 0, 0, 0, 0, 0 };
                paramData.rw_DisplayValues = m_LowCutLst;
                paramData.rw_LinkingType = TParamLinkType.Channel;
                paramData.rw_Value = (ushort)m_ParamMemory_Struct.Low_Cut[m_ActiveMemory];
                AddParameterSettings(paramData, paramList);

                // Unlike Low_Cut, this entry also sets rw_Direction.
                paramData = new TLib_ParameterData() { rw_Name = TParamName.High_Cut.ToString(), rw_DisplayName = Resources.rsHighCut };
                paramData.m_TestValues = new List<ushort>() { 6, 6, 6, 6, 6 };
                paramData.rw_Min = 0;
                paramData.rw_Max = 6;
                paramData.rw_Units = "Hz";
                paramData.rw_Index = 7;
                paramData.m_ShipValues = new List<ushort> { 6, 6, 6, 6, 6 };
                paramData.rw_DisplayValues = m_HighCutLst;
                // HIGH_CUT and MAXIMUM_POWER_OUTPUT are set to TParamDirection.Both, and
                // MATRIX_GAIN is set to UP. The other settings do not set rw_Direction, so they
                // keep the default from TLib_ParameterData.
                paramData.rw_Direction = TParamDirection.Both;
                paramData.rw_LinkingType = TParamLinkType.Channel;
                paramData.rw_Value = (ushort)m_ParamMemory_Struct.High_Cut[m_ActiveMemory];
                AddParameterSettings(paramData, paramList);

                // Noise reduction has four raw positions (0..3), defaults to 0 in every set and is
                // not channel-linked.
                paramData = new TLib_ParameterData() { rw_Name = TParamName.Noise_Reduction.ToString(), rw_DisplayName = Resources.rsNoiseReduction };
                paramData.m_TestValues = new List<ushort>() { 0, 0, 0, 0, 0 };
                paramData.rw_Min = 0;
                paramData.rw_Max = 3;
                paramData.rw_Units = "dB";
                paramData.rw_Index = 8;
                paramData.m_ShipValues = new List<ushort>() { 0, 0, 0, 0, 0 };
                paramData.rw_DisplayValues = m_NoiseReductionLst;
                paramData.rw_Value = (ushort)m_ParamMemory_Struct.Noise_Reduction[m_ActiveMemory];
                AddParameterSettings(paramData, paramList);

                // "EQ" is registered first so that the BEQ entries below can be appended to its
                // ParameterItems. Its label is the fixed text "200 Hz" and is not localized.
                paramData = new TLib_ParameterData() { rw_Name = TParamName.EQ.ToString(), rw_DisplayName = "200 Hz" };
                paramData.m_TestValues = new List<ushort>() { 11, 11, 11, 11, 11 };
                paramData.rw_Min = 0;
                paramData.rw_Max = 15;
                paramData.rw_Units = "dB";
                paramData.rw_Index = 9;
                paramData.m_ShipValues = new List<ushort>() { 11, 11, 11, 11, 11 };
                paramData.rw_DisplayValues = m_EqualizerLst;
                paramData.rw_LinkingType = TParamLinkType.Channel;
                paramData.rw_Value = (ushort)m_ParamMemory_Struct.BEQ1_gain[m_ActiveMemory];
                AddParameterSettings(paramData, paramList);

                // BEQ01_gain repeats the "EQ" entry with the same label, rw_Index 9 and BEQ1_gain
                // source. "EQ" stays outside the group, and BEQ01_gain is the entry placed in it.
                paramData = new TLib_ParameterData() { rw_Name = TParamName.BEQ01_gain.ToString(), rw_DisplayName = "200 Hz" };
                paramData.m_TestValues = new List<ushort>() { 11, 11, 11, 11, 11 };
                paramData.rw_Min = 0;
                paramData.rw_Max = 15;
                paramData.rw_Units = "dB";
                paramData.rw_Index = 9;
                paramData.m_ShipValues = new List<ushort>() { 11, 11, 11, 11, 11 };
                paramData.rw_DisplayValues = m_EqualizerLst;
                paramData.rw_LinkingType = TParamLinkType.Channel;
                paramData.rw_Value = (ushort)m_ParamMemory_Struct.BEQ1_gain[m_ActiveMemory];
                AddParameterSettings(paramData, paramList);
                // "EQ" must already exist in paramList, in the same way as "Ratio". Only the BEQ
                // entries from BEQ01_gain onward are added to it, so the EQ group holds 12
                // bands.
                paramList["EQ"].ParameterItems.Add(paramList[paramData.rw_Name]);

                // Each band from here to BEQ12_gain follows one pattern: rw_Index goes up by one
                // (10..20), the label is a fixed frequency string, and the source is the matching
                // BEQn_gain array. The raw range is 0..15 with default 11 in every set.
                paramData = new TLib_ParameterData() { rw_Name = TParamName.BEQ02_gain.ToString(), rw_DisplayName = "500 Hz" };
                paramData.m_TestValues = new List<ushort>() { 11, 11, 11, 11, 11 };
                paramData.rw_Min = 0;
                paramData.rw_Max = 15;
                paramData.rw_Units = "dB";
                paramData.rw_Index = 10;
                paramData.m_ShipValues = new List<ushort>() { 11, 11, 11, 11, 11 };
                paramData.rw_DisplayValues = m_EqualizerLst;
                paramData.rw_LinkingType = TParamLinkType.Channel;
                // The enum name carries two digits (BEQ02) while the struct field has one
                // (BEQ2_gain), so a new band has to be matched by hand on both sides.
                paramData.rw_Value = (ushort)m_ParamMemory_Struct.BEQ2_gain[m_ActiveMemory];
                AddParameterSettings(paramData, paramList);
                paramList["EQ"].ParameterItems.Add(paramList[paramData.rw_Name]);

                paramData = new TLib_ParameterData() { rw_Name = TParamName.BEQ03_gain.ToString(), rw_DisplayName = "1.0 kHz" };
                paramData.m_TestValues = new List<ushort>() { 11, 11, 11, 11, 11 };
                paramData.rw_Min = 0;
                paramData.rw_Max = 15;
                paramData.rw_Units = "dB";
                paramData.rw_Index = 11;
                paramData.m_ShipValues = new List<ushort>() { 11, 11, 11, 11, 11 };
                paramData.rw_DisplayValues = m_EqualizerLst;
                paramData.rw_LinkingType = TParamLinkType.Channel;
                paramData.rw_Value = (ushort)m_ParamMemory_Struct.BEQ3_gain[m_ActiveMemory];
                AddParameterSettings(paramData, paramList);
                paramList["EQ"].ParameterItems.Add(paramList[paramData.rw_Name]);

                paramData = new TLib_ParameterData() { rw_Name = TParamName.BEQ04_gain.ToString(), rw_DisplayName = "1.5 kHz" };
                paramData.m_TestValues = new List<ushort>() { 11, 11, 11, 11, 11 };
                paramData.rw_Min = 0;
                paramData.rw_Max = 15;
                paramData.rw_Units = "dB";
                paramData.rw_Index = 12;
                paramData.m_ShipValues = new List<ushort>() { 11, 11, 11, 11, 11 };
                paramData.rw_DisplayValues = m_EqualizerLst;
                paramData.rw_LinkingType = TParamLinkType.Channel;
                paramData.rw_Value = (ushort)m_ParamMemory_Struct.BEQ4_gain[m_ActiveMemory];
                AddParameterSettings(paramData, paramList);
                paramList["EQ"].ParameterItems.Add(paramList[paramData.rw_Name]);

                paramData = new TLib_ParameterData() { rw_Name = TParamName.BEQ05_gain.ToString(), rw_DisplayName = "2.0 kHz" };
                paramData.m_TestValues = new List<ushort>() { 11, 11, 11, 11, 11 };
                paramData.rw_Min = 0;
                paramData.rw_Max = 15;
                paramData.rw_Units = "dB";
                paramData.rw_Index = 13;
                paramData.m_ShipValues = new List<ushort>() { 11, 11, 11, 11, 11 };
                paramData.rw_DisplayValues = m_EqualizerLst;
                paramData.rw_LinkingType = TParamLinkType.Channel;
                paramData.rw_Value = (ushort)m_ParamMemory_Struct.BEQ5_gain[m_ActiveMemory];
                AddParameterSettings(paramData, paramList);
                paramList["EQ"].ParameterItems.Add(paramList[paramData.rw_Name]);

                paramData = new TLib_ParameterData() { rw_Name = TParamName.BEQ06_gain.ToString(), rw_DisplayName = "2.5 kHz" };
                paramData.m_TestValues = new List<ushort>() { 11, 11, 11, 11, 11 };
                paramData.rw_Min = 0;
                paramData.rw_Max = 15;
                paramData.rw_Units = "dB";
                paramData.rw_Index = 14;
                paramData.m_ShipValues = new List<ushort>() { 11, 11, 11, 11, 11 };
                paramData.rw_DisplayValues = m_EqualizerLst;
                paramData.rw_LinkingType = TParamLinkType.Channel;
                paramData.rw_Value = (ushort)m_ParamMemory_Struct.BEQ6_gain[m_ActiveMemory];
                AddParameterSettings(paramData, paramList);
                paramList["EQ"].ParameterItems.Add(paramList[paramData.rw_Name]);

                paramData = new TLib_ParameterData() { rw_Name = TParamName.BEQ07_gain.ToString(), rw_DisplayName = "3.0 kHz" };
                paramData.m_TestValues = new List<ushort>() { 11, 11, 11, 11, 11 };
                paramData.rw_Min = 0;
                paramData.rw_Max = 15;
                paramData.rw_Units = "dB";
                paramData.rw_Index = 15;
                paramData.m_ShipValues = new List<ushort>() { 11, 11, 11, 11, 11 };
                paramData.rw_DisplayValues = m_EqualizerLst;
                paramData.rw_LinkingType = TParamLinkType.Channel;
                paramData.rw_Value = (ushort)m_ParamMemory_Struct.BEQ7_gain[m_ActiveMemory];
                AddParameterSettings(paramData, paramList);
                paramList["EQ"].ParameterItems.Add(paramList[paramData.rw_Name]);

                paramData = new TLib_ParameterData() { rw_Name = TParamName.BEQ08_gain.ToString(), rw_DisplayName = "3.5 kHz" };
                paramData.m_TestValues = new List<ushort>() { 11, 11, 11, 11, 11 };
                paramData.rw_Min = 0;
                paramData.rw_Max = 15;
                paramData.rw_Units = "dB";
                paramData.rw_Index = 16;
                paramData.m_ShipValues = new List<ushort>() { 11, 11, 11, 11, 11 };
                paramData.rw_DisplayValues = m_EqualizerLst;
                paramData.rw_LinkingType = TParamLinkType.Channel;
                paramData.rw_Value = (ushort)m_ParamMemory_Struct.BEQ8_gain[m_ActiveMemory];
                AddParameterSettings(paramData, paramList);
                paramList["EQ"].ParameterItems.Add(paramList[paramData.rw_Name]);

                paramData = new TLib_ParameterData() { rw_Name = TParamName.BEQ09_gain.ToString(), rw_DisplayName = "4.2 kHz" };
                paramData.m_TestValues = new List<ushort>() { 11, 11, 11, 11, 11 };
                paramData.rw_Min = 0;
                paramData.rw_Max = 15;
                paramData.rw_Units = "dB";
                paramData.rw_Index = 17;
                paramData.m_ShipValues = new List<ushort>() { 11, 11, 11, 11, 11 };
                paramData.rw_DisplayValues = m_EqualizerLst;
                paramData.rw_LinkingType = TParamLinkType.Channel;
                paramData.rw_Value = (ushort)m_ParamMemory_Struct.BEQ9_gain[m_ActiveMemory];
                AddParameterSettings(paramData, paramList);
                paramList["EQ"].ParameterItems.Add(paramList[paramData.rw_Name]);

                paramData = new TLib_ParameterData() { rw_Name = TParamName.BEQ10_gain.ToString(), rw_DisplayName = "5.2 kHz" };
                paramData.m_TestValues = new List<ushort>() { 11, 11, 11, 11, 11 };
                paramData.rw_Min = 0;
                paramData.rw_Max = 15;
                paramData.rw_Units = "dB";
                paramData.rw_Index = 18;
                paramData.m_ShipValues = new List<ushort>() { 11, 11, 11, 11, 11 };
                paramData.rw_DisplayValues = m_EqualizerLst;
                paramData.rw_LinkingType = TParamLinkType.Channel;
                paramData.rw_Value = (ushort)m_ParamMemory_Struct.BEQ10_gain[m_ActiveMemory];
                AddParameterSettings(paramData, paramList);
                paramList["EQ"].ParameterItems.Add(paramList[paramData.rw_Name]);

                paramData = new TLib_ParameterData() { rw_Name = TParamName.BEQ11_gain.ToString(), rw_DisplayName = "6.2 kHz" };
                paramData.m_TestValues = new List<ushort>() { 11, 11, 11, 11, 11 };
                paramData.rw_Min = 0;
                paramData.rw_Max = 15;
                paramData.rw_Units = "dB";
                paramData.rw_Index = 19;
                paramData.m_ShipValues = new List<ushort>() { 11, 11, 11, 11, 11 };
                paramData.rw_DisplayValues = m_EqualizerLst;
                paramData.rw_LinkingType = TParamLinkType.Channel;
                paramData.rw_Value = (ushort)m_ParamMemory_Struct.BEQ11_gain[m_ActiveMemory];
                AddParameterSettings(paramData, paramList);
                paramList["EQ"].ParameterItems.Add(paramList[paramData.rw_Name]);

                paramData = new TLib_ParameterData() { rw_Name = TParamName.BEQ12_gain.ToString(), rw_DisplayName = "7.2 kHz" };
                paramData.m_TestValues = new List<ushort>() { 11, 11, 11, 11, 11 };
                paramData.rw_Min = 0;
                paramData.rw_Max = 15;
                paramData.rw_Units = "dB";
                paramData.rw_Index = 20;
                paramData.m_ShipValues = new List<ushort>() { 11, 11, 11, 11, 11 };
                paramData.rw_DisplayValues = m_EqualizerLst;
                paramData.rw_LinkingType = TParamLinkType.Channel;
                paramData.rw_Value = (ushort)m_ParamMemory_Struct.BEQ12_gain[m_ActiveMemory];
                AddParameterSettings(paramData, paramList);
                paramList["EQ"].ParameterItems.Add(paramList[paramData.rw_Name]);

                // Matrix gain is the only setting whose test defaults differ between sets, and the
                // only one whose display list is generated here instead of taken from a field.
                paramData = new TLib_ParameterData() { rw_Name = TParamName.Matrix_gain.ToString(), rw_DisplayName = Resources.rsGain };
                // The first default set uses raw 7, the second 15, the third 17, the fourth 16 and
                // the fifth 12.
                paramData.m_TestValues = new List<ushort>() { 7, 15, 17, 16, 12 };
                paramData.rw_Min = 0;
                paramData.rw_Max = 47;
                paramData.rw_Units = "dB";
                paramData.rw_Index = 21;
                // Every ship default is 27, while the test defaults range from 7 to 17.
                paramData.m_ShipValues = new List<ushort> { 27, 27, 27, 27, 27 };
                // The list runs from 0.0 to 47.0 in steps of 1.0, which gives 48 points. That
                // matches the raw range 0..rw_Max, because rw_Max is set to 47 just above.
                paramData.rw_DisplayValues = CreateItemsList(0.0, 47.0, 1.0, paramData.rw_Max, true);
                // This is the only setting given increasingDirection; High_Cut and MPO use Both.
                paramData.rw_Direction = TParamDirection.increasingDirection;
                paramData.rw_LinkingType = TParamLinkType.Channel;
                paramData.rw_Value = (ushort)m_ParamMemory_Struct.matrix_gain[m_ActiveMemory];
                AddParameterSettings(paramData, paramList);

                // MPO has seven raw positions (0..6), labelled by m_MPOLst.
                paramData = new TLib_ParameterData() { rw_Name = TParamName.MPO.ToString(), rw_DisplayName = Resources.rsMaximumPowerOutputAbbrev };
                paramData.m_TestValues = new List<ushort>() { 0, 0, 0, 0, 0 };
                paramData.rw_Min = 0;
                paramData.rw_Max = 6;
                paramData.rw_Units = "dB";
                paramData.rw_Index = 22;
                // MPO is the one setting whose ship defaults (1) differ from its test defaults (0)
                // while every set still has the same value.
                paramData.m_ShipValues = new List<ushort>() { 1, 1, 1, 1, 1 };
                paramData.rw_DisplayValues = m_MPOLst;
                paramData.rw_Direction = TParamDirection.Both;
                paramData.rw_LinkingType = TParamLinkType.Channel;
                paramData.rw_Value = (ushort)m_ParamMemory_Struct.MPO_level[m_ActiveMemory];
                AddParameterSettings(paramData, paramList);

                // Feedback cancellation is a two-position setting (0..1) shown through m_Boollst
                // and defaults to 0 for both test and ship.
                paramData = new TLib_ParameterData() { rw_Name = TParamName.FBC_Enable.ToString(), rw_DisplayName = Resources.rsFeedbackCancellation };
                paramData.m_TestValues = new List<ushort>() { 0, 0, 0, 0, 0 };
                paramData.rw_Min = 0;
                paramData.rw_Max = 1;
                paramData.rw_Units = "";
                paramData.rw_Index = 23;
                paramData.m_ShipValues = new List<ushort>() { 0, 0, 0, 0, 0 };
                paramData.rw_DisplayValues = m_Boollst;
                paramData.rw_Value = (ushort)m_ParamMemory_Struct.FBC_Enable[m_ActiveMemory];
                AddParameterSettings(paramData, paramList);

                // Microphone calibration uses the raw range 0..31, default 0, and is not
                // channel-linked.
                paramData = new TLib_ParameterData() { rw_Name = TParamName.Mic_Cal.ToString(), rw_DisplayName = Resources.rsMicrophoneCalibration };
                paramData.m_TestValues = new List<ushort>() { 0, 0, 0, 0, 0 };
                paramData.rw_Min = 0;
                paramData.rw_Max = 31;
                paramData.rw_Units = "dB";
                paramData.rw_Index = 24;
                paramData.m_ShipValues = new List<ushort>() { 0, 0, 0, 0, 0 };
                // Counting from 0.0 down to -3.1 in steps of -0.1 gives 32 points, the same count
                // as the raw positions 0..31. The last argument is false here, while Matrix_gain
                // passes true.
                paramData.rw_DisplayValues = CreateItemsList(0.0, -3.1, -0.1, paramData.rw_Max, false);
                paramData.rw_Value = (ushort)m_ParamMemory_Struct.Mic_Cal[m_ActiveMemory];
                AddParameterSettings(paramData, paramList);

                paramData = new TLib_ParameterData() { rw_Name = TParamName.Cal_Input.ToString(), rw_DisplayName = Resources.rsCalibrationInput };
                // Cal_Input has a single test default and a single ship default, unlike the
                // five-entry lists used everywhere else.
                paramData.m_TestValues = new List<ushort> { 0 };
                paramData.rw_Min = 0;
                paramData.rw_Max = 1;
                paramData.rw_Units = "";
                paramData.rw_Index = 25;
                paramData.m_ShipValues = new List<ushort>() { 0 };
                // Cal_Input is the last setting added, with rw_Index 25, so the indexes run from 0
                // to 25, and 3 and 9 each appear twice.
                paramData.rw_DisplayValues = m_Cal_InputLst;
                paramData.rw_Value = (ushort)m_ParamMemory_Struct.Cal_Input[m_ActiveMemory];
                AddParameterSettings(paramData, paramList);

                // The list is only returned once every setting and both groups have been built
                // without an exception.
                return paramList;
            }

            catch (Exception e)
            {
                // The log entry names this method and writes to "JALTENIX.Log.txt" before the null
                // return.
                TAppLog.LogException("TSpinNR.SetMemoryParameters", e, "JALTENIX.Log.txt");

                // Returning null instead of rethrowing leaves callers to treat a null list as a
                // failed build.
                return null;
            }
        }
        #endregion Methods
    }
}
