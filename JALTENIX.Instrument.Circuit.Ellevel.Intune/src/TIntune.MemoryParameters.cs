/*
 * Builds the table of adjustable settings for the active memory: each setting is a hard-coded
 * TLib_ParameterData descriptor carrying its range, units, display strings, five-entry test and
 * ship value lists and a current value read from m_ParamMemory_Struct at the m_ActiveMemory
 * position. Every descriptor is registered into a new TParameterList through AddParameterSettings.
 * Compression ratio, kneepoint and equalizer settings are also grouped: a group entry is
 * registered first, and each channel entry is then fetched back from the list and appended to that
 * group's ParameterItems. Lib_GetParams runs before any value is read, and any exception is logged
 * and turns the result into null.
 */
using System;
using System.Collections.Generic;
using JALTENIX.App.Localization;
using JALTENIX.App.Logging;
using JALTENIX.App.Tools;
using JALTENIX.App.Types;
using JALTENIX.Instrument.Circuit.Ellevel.Base;
using JALTENIX.Patient.AudiologicalInfo;


namespace JALTENIX.Instrument.Circuit.Ellevel.Intune
{
    public partial class TIntune : TEllevelBase
    {
        #region Setup Parameter List
        /// <summary>
        /// Sets up the parameter list which holds information about each parameter such as Display Name, Value
        /// , Index, min and max values.
        /// </summary>
        /// <param name="a_ProductStyleInfo">Product Style to get ProductIndex and Line Items that are mapped to parameters</param>
        /// <returns>Parameter List holding information about each parameter</returns>
        protected override TParameterList SetMemoryParameters(TProductStyleInfo a_ProductStyleInfo)
        {
            // The whole build sits in one try, so a failure at any step, including a group lookup
            // by name further down, abandons the partly filled list and falls through to the
            // catch.
            try
            {
                // A new list is created on every call; nothing from an earlier call is reused, and
                // all descriptors below are added to this one instance.
                TParameterList paramList = new TParameterList();

                // This call comes before any descriptor is built, so every rw_Value below and
                // GetMicInputFilteredIndexValue read m_ParamMemory_Struct only after it has run;
                // moving it lower would make the earlier descriptors read the structure before
                // this call.
                Lib_GetParams();
                // The twelve display strings are paired by position with rw_DisplayValuesIndex:
                // positions 0 to 9 pair with codes 0 to 9, position 10 pairs with 13 and position
                // 11 with 14, so codes 10 to 12 are never offered. For example, the Mic1 DAI
                // string at position 11 stands for code 14. Both lists must keep the same length
                // and order.
                TLib_ParameterData microphoneTLibData = new TLib_ParameterData
                {
                    rw_Name = TParamName.Input_mux.ToString(),
                    rw_DisplayName = Resources.rsMicrophoneInput,
                    m_TestValues = new List<ushort> { 0, 0, 0, 0, 0 },
                    rw_Min = 0,
                    rw_Units = "",
                    rw_Index = 0,
                    m_ShipValues = new List<ushort> { 0, 0, 0, 0, 0 },
                    rw_DisplayValues = new List<string> {
                        Resources.rsTelecoil,
                        Resources.rsMicrophoneAbbrev,
                        Resources.rsDirectAudioInputDAIAbbrev,
                        Resources.rsRearMicOnly,
                        Resources.rsCardioid,
                        Resources.rsSuperCardioid,
                        Resources.rsHyperCardioid,
                        string.Format("{0} ({1})",Resources.rsAdaptiveDirectionalAbbrev,Resources.rsCardioid),
                        string.Format("{0} ({1})",Resources.rsAdaptiveDirectionalAbbrev,Resources.rsSuperCardioid),
                        string.Format("{0} ({1})",Resources.rsAdaptiveDirectionalAbbrev,Resources.rsHyperCardioid),
                        Resources.rsMic1Telecoil,
                        Resources.rsMic1DAI
                    },
                    rw_DisplayValuesIndex = new List<ushort>() { 0, 1, 2, 3, 4, 5, 6, 7, 8, 9, 13, 14 }
                };
                // Max is derived from the string count rather than written out: 12 strings give 12
                // - 1 = 11, so the range 0 to 11 covers display positions, not the raw codes,
                // which go up to 14. Adding a string moves Max automatically, but
                // rw_DisplayValuesIndex has to grow with it.
                microphoneTLibData.rw_Max = (ushort)(microphoneTLibData.rw_DisplayValues.Count - 1);
                // The value is set only after Max and both display lists are in place, because
                // GetMicInputFilteredIndexValue receives the whole descriptor instead of a raw
                // element of m_ParamMemory_Struct, unlike every other setting here.
                microphoneTLibData.rw_Value = GetMicInputFilteredIndexValue(microphoneTLibData);

                // This is the only registration that passes extra arguments: null followed by the
                // GetMicInput, BeforeSettingMicInput and AfterSettingMicInput methods. Every other
                // setting uses the two-argument form.
                AddParameterSettings(microphoneTLibData, paramList, null, GetMicInput, BeforeSettingMicInput, AfterSettingMicInput);

                #region CAI
                //Preamp Gain
                TLib_ParameterData preampGainTLibdData = new TLib_ParameterData
                {
                    rw_Name = TParamName.Preamp_gain0.ToString(),
                    rw_DisplayName = string.Format("{0} 0",Resources.rsPreampGain),
                    m_TestValues = new List<ushort> { 3, 3, 3, 3, 3 },
                    rw_Min = 0,
                    rw_Max = 3,
                    rw_Units = "dB",
                    rw_Index = 1,
                    m_ShipValues = new List<ushort> { 3, 3, 3, 3, 3 },
                    rw_DisplayValues = m_PreampGainLst,
                    rw_Value = (ushort)m_ParamMemory_Struct.preamp_gain[(int)m_ActiveMemory]
                };
                // Preamp gain spans 0 to 3 with labels from m_PreampGainLst, and all five test and
                // ship entries are 3. The stored element is cast to ushort. No linking type is
                // set, unlike the compression settings.
                AddParameterSettings(preampGainTLibdData, paramList);

                //Compression Ratio
                TLib_ParameterData ratio = new TLib_ParameterData
                {
                    rw_Name = TParamName.Ratio.ToString(),
                    rw_DisplayName = string.Format("{0} 1",Resources.rsCompressionRatioAbbrev),
                    m_TestValues = new List<ushort> { 8, 8, 8, 8, 0 },
                    rw_Min = 0,
                    rw_Max = 15,
                    rw_Units = "",
                    rw_Index = (ushort)2,
                    m_ShipValues = new List<ushort> { 8, 8, 8, 8, 0 },
                    rw_DisplayValues = m_CompressionRatioLst,
                    rw_LinkingType = TParamLinkType.Channel,
                    rw_Value = (ushort)m_ParamMemory_Struct.C1_Ratio[(int)m_ActiveMemory]
                };
                // The "Ratio" group and C1_Ratio both read C1_Ratio and share rw_Index 2; the
                // channel entries are added to the group.
                AddParameterSettings(ratio, paramList);

                // Reassigning the ratio variable does not touch the group descriptor already
                // passed to AddParameterSettings; a new object is created for channel 1. As with
                // the group, the range is 0 to 15, giving 16 positions in m_CompressionRatioLst.
                ratio = new TLib_ParameterData
                {
                    rw_Name = TParamName.C1_Ratio.ToString(),
                    rw_DisplayName = string.Format("{0} 1", Resources.rsCompressionRatioAbbrev),
                    m_TestValues = new List<ushort> { 8, 8, 8, 8, 0 },
                    rw_Min = 0,
                    rw_Max = 15,
                    rw_Units = "",
                    rw_Index = (ushort)2,
                    m_ShipValues = new List<ushort> { 8, 8, 8, 8, 0 },
                    rw_DisplayValues = m_CompressionRatioLst,
                    rw_LinkingType = TParamLinkType.Channel,
                    rw_Value = (ushort)m_ParamMemory_Struct.C1_Ratio[(int)m_ActiveMemory] 
                };
                // The channel entry must be registered before the next line, which looks it up by
                // rw_Name.
                AddParameterSettings(ratio, paramList);
                // The literal "Ratio" must equal TParamName.Ratio.ToString() used for the group
                // above. What gets appended is the item the list holds under the channel's name,
                // not the TLib_ParameterData object itself.
                paramList["Ratio"].ParameterItems.Add(paramList[ratio.rw_Name]);

                //Channel 2, 3 and 4 
                ratio = new TLib_ParameterData
                {
                    rw_Name = TParamName.C2_Ratio.ToString(),
                    rw_DisplayName = string.Format("{0} 2", Resources.rsCompressionRatioAbbrev),
                    m_TestValues = new List<ushort> { 8, 8, 8, 8, 0 },
                    rw_Min = 0,
                    rw_Max = 15,
                    rw_Units = "",
                    rw_Index = (ushort)3,
                    m_ShipValues = new List<ushort> { 8, 8, 8, 8, 0 },
                    rw_DisplayValues = m_CompressionRatioLst,
                    rw_LinkingType = TParamLinkType.Channel,
                    rw_Value = (ushort)m_ParamMemory_Struct.C2_Ratio[(int)m_ActiveMemory]
                };
                // Channels 2 to 4 take indices 3, 4 and 5, straight after index 2, which the group
                // shares with channel 1. Each channel reads its own C2_Ratio, C3_Ratio or C4_Ratio
                // array.
                AddParameterSettings(ratio, paramList);
                // Channel 2 is appended after channel 1, so ParameterItems receives the channels
                // in order C1, C2, C3, C4.
                paramList["Ratio"].ParameterItems.Add(paramList[ratio.rw_Name]);

                // Channels 3 and 4 use 7 as their first four test and ship values, where channels
                // 1 and 2 use 8. All four ratio channels and the group use 0 as their fifth entry.
                ratio = new TLib_ParameterData
                {
                    rw_Name = TParamName.C3_Ratio.ToString(),
                    rw_DisplayName = string.Format("{0} 3", Resources.rsCompressionRatioAbbrev),
                    m_TestValues = new List<ushort> { 7, 7, 7, 7, 0 },
                    rw_Min = 0,
                    rw_Max = 15,
                    rw_Units = "",
                    rw_Index = (ushort)4,
                    m_ShipValues = new List<ushort> { 7, 7, 7, 7, 0 },
                    rw_DisplayValues = m_CompressionRatioLst,
                    rw_LinkingType = TParamLinkType.Channel,
                    rw_Value = (ushort)m_ParamMemory_Struct.C3_Ratio[(int)m_ActiveMemory]
                };
                AddParameterSettings(ratio, paramList);
                paramList["Ratio"].ParameterItems.Add(paramList[ratio.rw_Name]);

                ratio = new TLib_ParameterData
                {
                    rw_Name = TParamName.C4_Ratio.ToString(),
                    rw_DisplayName = string.Format("{0} 4", Resources.rsCompressionRatioAbbrev),
                    m_TestValues = new List<ushort> { 7, 7, 7, 7, 0 },
                    rw_Min = 0,
                    rw_Max = 15,
                    rw_Units = "",
                    rw_Index = (ushort)5,
                    m_ShipValues = new List<ushort> { 7, 7, 7, 7, 0 },
                    rw_DisplayValues = m_CompressionRatioLst,
                    rw_LinkingType = TParamLinkType.Channel,
                    rw_Value = (ushort)m_ParamMemory_Struct.C4_Ratio[(int)m_ActiveMemory]   
                };
                AddParameterSettings(ratio, paramList);
                // Channel 4 is the last ratio entry appended. The kneepoint block below repeats
                // the same group-then-channels pattern.
                paramList["Ratio"].ParameterItems.Add(paramList[ratio.rw_Name]);

                //Compression TK
                TLib_ParameterData compKnee = new TLib_ParameterData
                {
                    rw_Name = TParamName.TK.ToString(),
                    rw_DisplayName = string.Format("{0} 1",Resources.rsThresholdKneepointAbbrev),
                    m_TestValues = new List<ushort> { 2, 2, 2, 2, 0 },
                    rw_Min = 0,
                    rw_Max = 6,
                    rw_Units = "dBSPL",
                    rw_Index = (ushort)6,
                    m_ShipValues = new List<ushort> { 2, 2, 2, 2, 0 },
                    rw_DisplayValues = m_CompressionTKLst,
                    rw_LinkingType = TParamLinkType.Channel,
                    rw_Value = (ushort)m_ParamMemory_Struct.C1_TK[(int)m_ActiveMemory]
                };
                // The TK group reads C1_TK and shares rw_Index 6 with the C1_TK entry that
                // follows. The range is 0 to 6, giving seven positions in m_CompressionTKLst, in
                // dBSPL.
                AddParameterSettings(compKnee, paramList);

                compKnee = new TLib_ParameterData
                {
                    rw_Name = TParamName.C1_TK.ToString(),
                    rw_DisplayName = string.Format("{0} 1", Resources.rsThresholdKneepointAbbrev),
                    m_TestValues = new List<ushort> { 2, 2, 2, 2, 0 },
                    rw_Min = 0,
                    rw_Max = 6,
                    rw_Units = "dBSPL",
                    rw_Index = (ushort)6,
                    m_ShipValues = new List<ushort> { 2, 2, 2, 2, 0 },
                    rw_DisplayValues = m_CompressionTKLst,
                    rw_LinkingType = TParamLinkType.Channel,
                    rw_Value = (ushort)m_ParamMemory_Struct.C1_TK[(int)m_ActiveMemory]
                };
                AddParameterSettings(compKnee, paramList);
                // The literal "TK" has to match TParamName.TK.ToString() from the group
                // registration above; otherwise the lookup does not find the group.
                paramList["TK"].ParameterItems.Add(paramList[compKnee.rw_Name]);

                //Channel 2,3, and 4
                compKnee = new TLib_ParameterData
                {
                    rw_Name = TParamName.C2_TK.ToString(),
                    rw_DisplayName = string.Format("{0} 2", Resources.rsThresholdKneepointAbbrev),
                    m_TestValues = new List<ushort> { 2, 2, 2, 2, 0 },
                    rw_Min = 0,
                    rw_Max = 6,
                    rw_Units = "dBSPL",
                    rw_Index = (ushort)7,
                    m_ShipValues = new List<ushort> { 2, 2, 2, 2, 0 },
                    rw_DisplayValues = m_CompressionTKLst,
                    rw_LinkingType = TParamLinkType.Channel,
                    rw_Value = (ushort)m_ParamMemory_Struct.C2_TK[(int)m_ActiveMemory]
                };
                // Kneepoint channels 2, 3 and 4 take indices 7, 8 and 9 and read C2_TK, C3_TK and
                // C4_TK. Their test and ship values are 2 on the first four entries and 0 on the
                // fifth, the same as channel 1.
                AddParameterSettings(compKnee, paramList);
                paramList["TK"].ParameterItems.Add(paramList[compKnee.rw_Name]);

                compKnee = new TLib_ParameterData
                {
                    rw_Name = TParamName.C3_TK.ToString(),
                    rw_DisplayName = string.Format("{0} 3", Resources.rsThresholdKneepointAbbrev),
                    m_TestValues = new List<ushort> { 2, 2, 2, 2, 0 },
                    rw_Min = 0,
                    rw_Max = 6,
                    rw_Units = "dBSPL",
                    rw_Index = (ushort)8,
                    m_ShipValues = new List<ushort> { 2, 2, 2, 2, 0 },
                    rw_DisplayValues = m_CompressionTKLst,
                    rw_LinkingType = TParamLinkType.Channel,
                    rw_Value = (ushort)m_ParamMemory_Struct.C3_TK[(int)m_ActiveMemory]
                };
                AddParameterSettings(compKnee, paramList);
                paramList["TK"].ParameterItems.Add(paramList[compKnee.rw_Name]);

                compKnee = new TLib_ParameterData
                {
                    rw_Name = TParamName.C4_TK.ToString(),
                    rw_DisplayName = string.Format("{0} 4", Resources.rsThresholdKneepointAbbrev),
                    m_TestValues = new List<ushort> { 2, 2, 2, 2, 0 },
                    rw_Min = 0,
                    rw_Max = 6,
                    rw_Units = "dBSPL",
                    rw_Index = (ushort)9,
                    m_ShipValues = new List<ushort> { 2, 2, 2, 2, 0 },
                    rw_DisplayValues = m_CompressionTKLst,
                    rw_LinkingType = TParamLinkType.Channel,
                    rw_Value = (ushort)m_ParamMemory_Struct.C4_TK[(int)m_ActiveMemory]
                };
                AddParameterSettings(compKnee, paramList);
                // Channel 4 completes the TK group, so index 10 is next free, and the time
                // constant setting takes it.
                paramList["TK"].ParameterItems.Add(paramList[compKnee.rw_Name]);

                //Time Constants
                TLib_ParameterData tcData = new TLib_ParameterData
                {
                    rw_Name = TParamName.TimeConstants.ToString(),
                    rw_DisplayName = Resources.rsTimeConstants,
                    m_TestValues = new List<ushort> { 2, 2, 2, 2, 2 },
                    rw_Min = 0,
                    rw_Max = 8,
                    rw_Units = "msec",
                    rw_Index = (ushort)10,
                    m_ShipValues = new List<ushort> { 2, 2, 2, 2, 2 },
                    rw_DisplayValues = m_TimeConstantsLst,
                    rw_DisplayValuesIndex = new List<ushort> { 1, 4, 7 },
                    rw_Value = GetTimeConstVal(m_ParamMemory_Struct.TimeConstants[(int)m_ActiveMemory])
                };
                // The range 0 to 8 spans nine entries of m_TimeConstantsLst, but
                // rw_DisplayValuesIndex lists only codes 1, 4 and 7, so three choices are offered.
                // The value is passed through GetTimeConstVal rather than cast straight from the
                // structure, unlike the plain settings around it.
                AddParameterSettings(tcData, paramList);

                //Noise Reduction
                TLib_ParameterData noiseReduction = new TLib_ParameterData
                {
                    rw_Name = TParamName.Noise_Reduction.ToString(),
                    rw_DisplayName = Resources.rsNoiseReduction,
                    m_TestValues = new List<ushort> { 0, 0, 0, 0, 0 },
                    rw_Min = 0,
                    rw_Max = 3,
                    rw_Units = "dB",
                    rw_Index = (ushort)11,
                    m_ShipValues = new List<ushort> { 0, 0, 0, 0, 0 },
                    rw_DisplayValues = m_NoiseReductionLst,
                    rw_Value = (ushort)m_ParamMemory_Struct.Noise_Reduction[(int)m_ActiveMemory]
                };
                // Noise reduction spans 0 to 3 in dB with labels from m_NoiseReductionLst. Like
                // time constants and preamp gain, it has no linking type.
                AddParameterSettings(noiseReduction, paramList);

                //Equalizer
                TLib_ParameterData tempdata = new TLib_ParameterData
                {
                    rw_Name = TParamName.EQ.ToString(),
                    rw_DisplayName = "500 Hz",
                    m_TestValues = new List<ushort> { 17, 17, 17, 17, 17 },
                    rw_Min = 0,
                    rw_Max = 20,
                    rw_Units = "dB",
                    rw_Index = (ushort)12,
                    m_ShipValues = new List<ushort> { 18, 18, 18, 18, 17 },
                    rw_DisplayValues = m_EqualizerLst,
                    rw_LinkingType = TParamLinkType.Channel,
                    rw_Value = (ushort)m_ParamMemory_Struct.BEQ1_gain[(int)m_ActiveMemory]
                };
                // The EQ group reads BEQ1_gain and shares rw_Index 12 with the BEQ01_gain band
                // registered next. Every band uses a 0 to 20 range, giving 21 positions in
                // m_EqualizerLst.
                AddParameterSettings(tempdata, paramList);

                tempdata = new TLib_ParameterData
                {
                    rw_Name = TParamName.BEQ01_gain.ToString(),
                    rw_DisplayName = "200 Hz",
                    m_TestValues = new List<ushort> { 17, 17, 17, 17, 17 },
                    rw_Min = 0,
                    rw_Max = 20,
                    rw_Units = "dB",
                    rw_Index = (ushort)12,
                    m_ShipValues = new List<ushort> { 18, 18, 18, 18, 17 },
                    rw_DisplayValues = m_EqualizerLst,
                    rw_LinkingType = TParamLinkType.Channel,
                    rw_Value = (ushort)m_ParamMemory_Struct.BEQ1_gain[(int)m_ActiveMemory]
                };
                // The band must be in the list before the next line fetches it by name.
                AddParameterSettings(tempdata, paramList);
                // The literal "EQ" must match TParamName.EQ.ToString() used for the group
                // registration.
                paramList["EQ"].ParameterItems.Add(paramList[tempdata.rw_Name]);

                tempdata = new TLib_ParameterData
                {
                    rw_Name = TParamName.BEQ02_gain.ToString(),
                    rw_DisplayName = "500Hz",
                    m_TestValues = new List<ushort> { 17, 17, 17, 17, 17 },
                    rw_Min = 0,
                    rw_Max = 20,
                    rw_Units = "dB",
                    rw_Index = (ushort)13,
                    m_ShipValues = new List<ushort> { 18, 18, 18, 18, 17 },
                    rw_DisplayValues = m_EqualizerLst,
                    rw_LinkingType = TParamLinkType.Channel,
                    rw_Value = (ushort)m_ParamMemory_Struct.BEQ2_gain[(int)m_ActiveMemory]
                };
                // From here on, each band takes the next index, running 13 to 23, and reads its
                // own BEQn_gain array. The enum names carry a leading zero (BEQ02_gain), while the
                // structure fields do not (BEQ2_gain).
                AddParameterSettings(tempdata, paramList);
                paramList["EQ"].ParameterItems.Add(paramList[tempdata.rw_Name]);

                tempdata = new TLib_ParameterData
                {
                    rw_Name = TParamName.BEQ03_gain.ToString(),
                    rw_DisplayName = "1.0 kHz",
                    m_TestValues = new List<ushort> { 17, 17, 17, 17, 17 },
                    rw_Min = 0,
                    rw_Max = 20,
                    rw_Units = "dB",
                    rw_Index = (ushort)14,
                    m_ShipValues = new List<ushort> { 18, 18, 18, 18, 17 },
                    rw_DisplayValues = m_EqualizerLst,
                    rw_LinkingType = TParamLinkType.Channel,
                    rw_Value = (ushort)m_ParamMemory_Struct.BEQ3_gain[(int)m_ActiveMemory]
                };
                AddParameterSettings(tempdata, paramList);
                paramList["EQ"].ParameterItems.Add(paramList[tempdata.rw_Name]);

                tempdata = new TLib_ParameterData
                {
                    rw_Name = TParamName.BEQ04_gain.ToString(),
                    rw_DisplayName = "1.5 kHz",
                    m_TestValues = new List<ushort> { 17, 17, 17, 17, 17 },
                    rw_Min = 0,
                    rw_Max = 20,
                    rw_Units = "dB",
                    rw_Index = (ushort)15,
                    m_ShipValues = new List<ushort> { 18, 18, 18, 18, 17 },
                    rw_DisplayValues = m_EqualizerLst,
                    rw_LinkingType = TParamLinkType.Channel,
                    rw_Value = (ushort)m_ParamMemory_Struct.BEQ4_gain[(int)m_ActiveMemory]
                };
                AddParameterSettings(tempdata, paramList);
                // Every band has test values of 17 on all five entries and ship values of 18 on
                // the first four and 17 on the fifth. A new band must follow the same pattern to
                // stay consistent with its neighbours.
                paramList["EQ"].ParameterItems.Add(paramList[tempdata.rw_Name]);

                tempdata = new TLib_ParameterData
                {
                    rw_Name = TParamName.BEQ05_gain.ToString(),
                    rw_DisplayName = "2.0 kHz",
                    m_TestValues = new List<ushort> { 17, 17, 17, 17, 17 },
                    rw_Min = 0,
                    rw_Max = 20,
                    rw_Units = "dB",
                    rw_Index = (ushort)16,
                    m_ShipValues = new List<ushort> { 18, 18, 18, 18, 17 },
                    rw_DisplayValues = m_EqualizerLst,
                    rw_LinkingType = TParamLinkType.Channel,
                    rw_Value = (ushort)m_ParamMemory_Struct.BEQ5_gain[(int)m_ActiveMemory]
                };
                AddParameterSettings(tempdata, paramList);
                paramList["EQ"].ParameterItems.Add(paramList[tempdata.rw_Name]);

                tempdata = new TLib_ParameterData
                {
                    rw_Name = TParamName.BEQ06_gain.ToString(),
                    rw_DisplayName = "2.5 kHz",
                    m_TestValues = new List<ushort> { 17, 17, 17, 17, 17 },
                    rw_Min = 0,
                    rw_Max = 20,
                    rw_Units = "dB",
                    rw_Index = (ushort)17,
                    m_ShipValues = new List<ushort> { 18, 18, 18, 18, 17 },
                    rw_DisplayValues = m_EqualizerLst,
                    rw_LinkingType = TParamLinkType.Channel,
                    rw_Value = (ushort)m_ParamMemory_Struct.BEQ6_gain[(int)m_ActiveMemory]
                };
                AddParameterSettings(tempdata, paramList);
                paramList["EQ"].ParameterItems.Add(paramList[tempdata.rw_Name]);

                tempdata = new TLib_ParameterData
                {
                    rw_Name = TParamName.BEQ07_gain.ToString(),
                    rw_DisplayName = "3.0 kHz",
                    m_TestValues = new List<ushort> { 17, 17, 17, 17, 17 },
                    rw_Min = 0,
                    rw_Max = 20,
                    rw_Units = "dB",
                    rw_Index = (ushort)18,
                    m_ShipValues = new List<ushort> { 18, 18, 18, 18, 17 },
                    rw_DisplayValues = m_EqualizerLst,
                    rw_LinkingType = TParamLinkType.Channel,
                    rw_Value = (ushort)m_ParamMemory_Struct.BEQ7_gain[(int)m_ActiveMemory]
                };
                AddParameterSettings(tempdata, paramList);
                // Bands are appended in rising index order, so ParameterItems lists them in the
                // order they are registered here.
                paramList["EQ"].ParameterItems.Add(paramList[tempdata.rw_Name]);

                tempdata = new TLib_ParameterData
                {
                    rw_Name = TParamName.BEQ08_gain.ToString(),
                    rw_DisplayName = "3.5 kHz",
                    m_TestValues = new List<ushort> { 17, 17, 17, 17, 17 },
                    rw_Min = 0,
                    rw_Max = 20,
                    rw_Units = "dB",
                    rw_Index = (ushort)19,
                    m_ShipValues = new List<ushort> { 18, 18, 18, 18, 17 },
                    rw_DisplayValues = m_EqualizerLst,
                    rw_LinkingType = TParamLinkType.Channel,
                    rw_Value = (ushort)m_ParamMemory_Struct.BEQ8_gain[(int)m_ActiveMemory]
                };
                AddParameterSettings(tempdata, paramList);
                paramList["EQ"].ParameterItems.Add(paramList[tempdata.rw_Name]);

                tempdata = new TLib_ParameterData
                {
                    rw_Name = TParamName.BEQ09_gain.ToString(),
                    rw_DisplayName = "4.2 kHz",
                    m_TestValues = new List<ushort> { 17, 17, 17, 17, 17 },
                    rw_Min = 0,
                    rw_Max = 20,
                    rw_Units = "dB",
                    rw_Index = (ushort)20,
                    m_ShipValues = new List<ushort> { 18, 18, 18, 18, 17 },
                    rw_DisplayValues = m_EqualizerLst,
                    rw_LinkingType = TParamLinkType.Channel,
                    rw_Value = (ushort)m_ParamMemory_Struct.BEQ9_gain[(int)m_ActiveMemory]
                };
                AddParameterSettings(tempdata, paramList);
                paramList["EQ"].ParameterItems.Add(paramList[tempdata.rw_Name]);

                tempdata = new TLib_ParameterData
                {
                    rw_Name = TParamName.BEQ10_gain.ToString(),
                    rw_DisplayName = "5.2 kHz",
                    m_TestValues = new List<ushort> { 17, 17, 17, 17, 17 },
                    rw_Min = 0,
                    rw_Max = 20,
                    rw_Units = "dB",
                    rw_Index = (ushort)21,
                    m_ShipValues = new List<ushort> { 18, 18, 18, 18, 17 },
                    rw_DisplayValues = m_EqualizerLst,
                    rw_LinkingType = TParamLinkType.Channel,
                    rw_Value = (ushort)m_ParamMemory_Struct.BEQ10_gain[(int)m_ActiveMemory]
                };
                AddParameterSettings(tempdata, paramList);
                paramList["EQ"].ParameterItems.Add(paramList[tempdata.rw_Name]);

                tempdata = new TLib_ParameterData
                {
                    rw_Name = TParamName.BEQ11_gain.ToString(),
                    rw_DisplayName = "6.2 kHz",
                    m_TestValues = new List<ushort> { 17, 17, 17, 17, 17 },
                    rw_Min = 0,
                    rw_Max = 20,
                    rw_Units = "dB",
                    rw_Index = (ushort)22,
                    m_ShipValues = new List<ushort> { 18, 18, 18, 18, 17 },
                    rw_DisplayValues = m_EqualizerLst,
                    rw_LinkingType = TParamLinkType.Channel,
                    rw_Value = (ushort)m_ParamMemory_Struct.BEQ11_gain[(int)m_ActiveMemory]
                };
                AddParameterSettings(tempdata, paramList);
                paramList["EQ"].ParameterItems.Add(paramList[tempdata.rw_Name]);

                tempdata = new TLib_ParameterData
                {
                    rw_Name = TParamName.BEQ12_gain.ToString(),
                    rw_DisplayName = "7.2 kHz",
                    m_TestValues = new List<ushort> { 17, 17, 17, 17, 17 },
                    rw_Min = 0,
                    rw_Max = 20,
                    rw_Units = "dB",
                    rw_Index = 23,
                    m_ShipValues = new List<ushort> { 18, 18, 18, 18, 17 },
                    rw_DisplayValues = m_EqualizerLst,
                    rw_LinkingType = TParamLinkType.Channel,
                    rw_Value = (ushort)m_ParamMemory_Struct.BEQ12_gain[(int)m_ActiveMemory]
                };
                // The index 23 is written without a cast; the constant fits ushort, so C# converts
                // it implicitly. The same applies to 24, 25 and 26 below.
                AddParameterSettings(tempdata, paramList);
                // This is the twelfth and last band appended, which leaves index 24 free for the
                // gain setting.
                paramList["EQ"].ParameterItems.Add(paramList[tempdata.rw_Name]);

                //Gain
                TLib_ParameterData gain_data = new TLib_ParameterData
                {
                    rw_Name = TParamName.Matrix_gain.ToString(),
                    rw_DisplayName = Resources.rsGain,
                    m_TestValues = new List<ushort> { 7, 15, 17, 16, 12 },
                    rw_Min = 0,
                    rw_Max = 47,
                    rw_Units = "dB",
                    rw_Index = 24,
                    m_ShipValues = new List<ushort> { 27, 27, 27, 27, 27 },
                    rw_DisplayValues = CreateItemsList(0, 47, 1, 47, true),
                    rw_Direction = TParamDirection.InputOutput,
                    rw_LinkingType = TParamLinkType.Channel,
                    rw_Value = (ushort)m_ParamMemory_Struct.matrix_gain[(int)m_ActiveMemory]
                };
                // Gain spans 0 to 47, which is 48 positions, and builds its labels from
                // CreateItemsList instead of a shared list. Its test values differ per entry (7,
                // 15, 17, 16, 12) while every ship value is 27. It is the only setting marked
                // InputOutput.
                AddParameterSettings(gain_data, paramList);
                             
                //MPO
                TLib_ParameterData MPO_data = new TLib_ParameterData
                {
                    rw_Name = TParamName.MPO.ToString(),
                    rw_DisplayName = string.Format("{0} 1", Resources.rsMaximumPowerOutputAbbrev),
                    m_TestValues = new List<ushort> { 10, 10, 10, 10, 10 },
                    rw_Min = 0,
                    rw_Max = 11,
                    rw_Units = "dB",
                    rw_Index = 25,
                    m_ShipValues = new List<ushort> { 10, 10, 10, 10, 10 },
                    rw_DisplayValues = m_MPOLst,
                    rw_Direction = TParamDirection.Transmit,
                    rw_LinkingType = TParamLinkType.Channel,
                    rw_Value = (ushort)m_ParamMemory_Struct.MPO[(int)m_ActiveMemory]
                };
                // MPO spans 0 to 11 with labels from m_MPOLst and is the only setting marked
                // Transmit. Only gain and MPO set rw_Direction.
                AddParameterSettings(MPO_data, paramList);

                //FBCEnable
                TLib_ParameterData FBCEnable = new TLib_ParameterData
                {
                    rw_Name = TParamName.FBC_Enable.ToString(),
                    rw_DisplayName = Resources.rsFeedbackCancellation,
                    m_TestValues = new List<ushort> { 0, 0, 0, 0, 0 },
                    rw_Min = 0,
                    rw_Max = (UInt16)1,
                    rw_Units = "",
                    rw_Index = 26,
                    m_ShipValues = new List<ushort> { 0, 0, 0, 0, 0 },
                    rw_DisplayValues = m_Boollst,
                    rw_Value = (ushort)m_ParamMemory_Struct.FBC_Enable[(int)m_ActiveMemory]
                };
                // Feedback cancellation is a two-state setting, 0 or 1, labelled from m_Boollst.
                // Index 26 is the highest assigned, so a new setting would take 27.
                AddParameterSettings(FBCEnable, paramList);
                #endregion

                // The list is returned after 30 AddParameterSettings calls, whose rw_Index values
                // cover 0 through 26. The three shared indices come from the group entries.
                return paramList;
            }
            catch (Exception ex)
            {
                // The method name is passed as a literal string, so it has to be edited by hand if
                // the method is renamed, or the log entry will name the wrong place.
                TAppLog.LogException("TIntune.SetMemoryParameters", ex, "JALTENIX.Log.txt");
                // Any failure yields null rather than an empty or partial list, so callers must
                // test for null before using the result.
                return null;
            }
        }
        #endregion
    }

}
