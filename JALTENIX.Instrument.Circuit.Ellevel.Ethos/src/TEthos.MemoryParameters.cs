/*
 * Builds the list of memory parameters for the hearing instrument. Each parameter entry holds its
 * range, units, display texts, five test and five ship defaults, and its current value read from
 * m_ParamMemory_Struct for the active memory. Lib_GetParams runs first, then the entries are
 * appended in a fixed order with rw_Index running from 0 to 42. The per-channel compression ratio,
 * kneepoint and MPO entries and the per-band equalizer entries are also attached under four group
 * entries, which are looked up by name once added. Any exception is logged and the caller receives
 * null instead of a list.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;

using JALTENIX.App.Localization;
using JALTENIX.App.Logging;
using JALTENIX.App.Tools;
using JALTENIX.App.Types;
using JALTENIX.Instrument.Circuit.Ellevel.Base;


namespace JALTENIX.Instrument.Circuit.Ellevel.Ethos
{
    public partial class TEthos : TEllevelBase
    {
        #region Overrides

        /// <summary>
        /// Fills a fresh TParameterList one entry at a time. For each entry it prepares a
        /// TLib_ParameterData and passes it to AddParameterSettings. It returns 47 entries: the mic
        /// input, two preamp gains, nine ratio entries, nine TK entries, nine MPO entries, thirteen
        /// EQ entries, matrix gain, noise reduction, FBC and time constants. The four group entries
        /// share rw_Index 3, 11, 19 and 27 with their first member, so only 43 distinct index
        /// values occur.
        /// </summary>
        protected override TParameterList SetMemoryParameters(TProductStyleInfo a_ProductStyleInfo)
        {
            // The whole build, including creation of the list, sits inside this try. A failure at
            // any entry therefore discards everything built so far and ends in the catch, never in
            // a partly filled result.
            try
            {
                // A new list is created on each call, so entries from an earlier call are never
                // mixed into this result.
                TParameterList _ParamList = new TParameterList();
                // This single variable is reassigned to a new TLib_ParameterData before each
                // entry. Fields an entry does not set, such as rw_LinkingType, rw_Direction or
                // rw_DisplayValuesIndex, therefore keep the type's defaults instead of carrying
                // over from the entry before.
                TLib_ParameterData _DisplayData = new TLib_ParameterData();

                // Lib_GetParams runs once, before any field of m_ParamMemory_Struct is read below.
                // Moving it after the first entry would place reads of the memory struct ahead of
                // it.
                Lib_GetParams();

                // *** Input Group ***

                // Mic. Input
                _DisplayData.rw_Name = TParamName.Input_mux.ToString();
                // The display name comes from localized resources. rw_Name, not this text, is what
                // later lookups pass to _ParamList.
                _DisplayData.rw_DisplayName = Resources.rsMicrophoneInput;
                // All five test slots are 0, which is the position of the first display string.
                _DisplayData.m_TestValues = new List<ushort>() { 0, 0, 0, 0, 0 };
                // The range starts at 0, matching the first position in rw_DisplayValuesIndex.
                _DisplayData.rw_Min = 0;
                _DisplayData.rw_Units = "";    // Microphone input has no units.
                // Mic input takes rw_Index 0. Each later distinct parameter takes the next number,
                // up to 42 for time constants.
                _DisplayData.rw_Index = 0;
                // The ship defaults equal the test defaults here, all 0.
                _DisplayData.m_ShipValues = new List<ushort>() { 0, 0, 0, 0, 0 };
                // Fourteen display strings are defined. Entries 7 to 9 are composed as
                // "abbreviation (pattern)", for example the adaptive directional abbreviation
                // followed by the cardioid text in parentheses.
                _DisplayData.rw_DisplayValues = new List<string>
                    {
                        Resources.rsMicrophoneAbbrev,
                        Resources.rsDirectAudioInputDAIAbbrev,
                        Resources.rsTelecoil,
                        Resources.rsRearMicOnly,
                        Resources.rsCardioid,
                        Resources.rsSuperCardioid,
                        Resources.rsHyperCardioid,
                        string.Format("{0} ({1})", Resources.rsAdaptiveDirectionalAbbrev, Resources.rsCardioid),
                        string.Format("{0} ({1})", Resources.rsAdaptiveDirectionalAbbrev, Resources.rsSuperCardioid),
                        string.Format("{0} ({1})", Resources.rsAdaptiveDirectionalAbbrev, Resources.rsHyperCardioid),
                        Resources.rsNoiseGenerator,
                        Resources.rsMic1Telecoil,
                        Resources.rsMic1DAI,
                        Resources.rsMic1NoiseGenerator
                    };
                // This index list holds 0 to 13, one value per display string, so both lists are
                // 14 long. Adding a display string without adding an index here makes the two
                // lists differ in length.
                _DisplayData.rw_DisplayValuesIndex = new List<ushort>()
                    {
                        0, 1, 2, 3, 4, 5, 6, 7, 8, 9, 10, 11, 12, 13
                    };
                // rw_Max is derived from the display list rather than written as a literal: 14
                // strings give 14 - 1 = 13. This must come after rw_DisplayValues is assigned. A
                // new string raises the maximum automatically, but not the index list above.
                _DisplayData.rw_Max = (ushort)(_DisplayData.rw_DisplayValues.Count - 1);
                // Unlike every other entry, the value is not cast straight from
                // m_ParamMemory_Struct. It is computed by GetMicInputFilteredIndexValue from this
                // prepared object, so that call must stay after the display values and index list
                // are set.
                _DisplayData.rw_Value = this.GetMicInputFilteredIndexValue(_DisplayData);

                // This is the only entry that passes a getter (GetMicInput) and before and after
                // setting callbacks. Every other entry passes null for all four trailing
                // arguments. The third argument is null for every entry.
                AddParameterSettings(_DisplayData, _ParamList, null, this.GetMicInput, this.BeforeSettingMicInput, this.AfterSettingMicInput);

                //Preamp Gain
                _DisplayData = new TLib_ParameterData();
                // Preamp gain 0 and preamp gain 1 are two separate parameters with no group entry.
                // Each reads its own memory field.
                _DisplayData.rw_Name = TParamName.Preamp_gain0.ToString();
                // The display text is the localized preamp gain label followed by " 0". The second
                // preamp entry uses " 1".
                _DisplayData.rw_DisplayName = string.Format("{0} 0", Resources.rsPreampGain);
                // Both preamp gains default to 4 in all five test and ship slots. That is the
                // middle of the range 0 to 7.
                _DisplayData.m_TestValues = new List<ushort>() { 4, 4, 4, 4, 4 };
                _DisplayData.rw_Min = 0;
                // A maximum of 7 gives eight positions, 0 to 7, which are shown through
                // m_PreampGainLst.
                _DisplayData.rw_Max = 7;
                _DisplayData.rw_Units = "dB";
                // rw_Index 1 comes right after the mic input.
                _DisplayData.rw_Index = 1;
                _DisplayData.m_ShipValues = new List<ushort>() { 4, 4, 4, 4, 4 };
                // Both preamp entries are given m_PreampGainLst as their display list.
                _DisplayData.rw_DisplayValues = m_PreampGainLst;
                // The memory fields are arrays indexed by m_ActiveMemory. The list therefore
                // reflects only the memory that is active when this method runs.
                _DisplayData.rw_Value = (ushort)m_ParamMemory_Struct.preamp_gain0[m_ActiveMemory];
                // No rw_LinkingType is set for the preamp gains, so they keep the default of a new
                // TLib_ParameterData.
                this.AddParameterSettings(_DisplayData, _ParamList, null, null, null, null);

                // Preamp Gain
                _DisplayData = new TLib_ParameterData();
                // This entry mirrors preamp gain 0 but reads preamp_gain1 and uses rw_Index 2.
                _DisplayData.rw_Name = TParamName.Preamp_gain1.ToString();
                _DisplayData.rw_DisplayName = string.Format("{0} 1", Resources.rsPreampGain);
                _DisplayData.m_TestValues = new List<ushort>() { 4, 4, 4, 4, 4 };
                _DisplayData.rw_Min = 0;
                _DisplayData.rw_Max = 7;
                _DisplayData.rw_Units = "dB";
                // rw_Index 2 is the last single entry before the compression ratio block starting
                // at 3.
                _DisplayData.rw_Index = 2;
                _DisplayData.m_ShipValues = new List<ushort>() { 4, 4, 4, 4, 4 };
                _DisplayData.rw_DisplayValues = m_PreampGainLst;
                // The value comes from preamp_gain1, not preamp_gain0, at the same active memory.
                _DisplayData.rw_Value = (ushort)m_ParamMemory_Struct.preamp_gain1[m_ActiveMemory];
                this.AddParameterSettings(_DisplayData, _ParamList, null, null, null, null);

                // Compression ratio: the "Ratio" group entry (channel 1)
                _DisplayData = new TLib_ParameterData();
                // The "Ratio" entry serves as the group. Its ParameterItems collection receives
                // C1_Ratio through C8_Ratio once each of those has been added.
                _DisplayData.rw_Name = TParamName.Ratio.ToString();
                // The group entry's display text carries the channel number " 1", since it shows
                // channel 1's value.
                _DisplayData.rw_DisplayName = string.Format("{0} 1", Resources.rsCompressionRatioAbbrev);
                // The first four slots default to 8 and the fifth to 0. Across channels 1 to 8 the
                // first four slots default to 8, 8, 7, 7, 6, 6, 5 and 0.
                _DisplayData.m_TestValues = new List<ushort>() { 8, 8, 8, 8, 0 };
                _DisplayData.rw_Min = 0;
                // A maximum of 15 gives sixteen positions in m_CompressionRatioLst.
                _DisplayData.rw_Max = 15;
                _DisplayData.rw_Units = "";
                // rw_Index 3 is shared with C1_Ratio below. C2 to C8 then continue at 4 to 10.
                _DisplayData.rw_Index = 3;
                _DisplayData.m_ShipValues = new List<ushort>() { 8, 8, 8, 8, 0 };
                _DisplayData.rw_DisplayValues = m_CompressionRatioLst;
                // CLSPT linking is set on every ratio, TK, MPO and EQ entry and on matrix gain.
                // The mic input, preamp gains, noise reduction, FBC and time constants entries
                // leave it at the default.
                _DisplayData.rw_LinkingType = TParamLinkType.CLSPT;
                // The group entry reads C1_Ratio, the same field as the channel 1 entry.
                _DisplayData.rw_Value = (ushort)m_ParamMemory_Struct.C1_Ratio[m_ActiveMemory];
                // The group entry must be added here, before the first _ParamList["Ratio"] lookup
                // that follows C1_Ratio.
                this.AddParameterSettings(_DisplayData, _ParamList, null, null, null, null);

                // Compression ratio (Same name as Prescriptive parameter).
                _DisplayData = new TLib_ParameterData();
                // C1_Ratio uses the same rw_Index (3) and the same memory field (C1_Ratio) as
                // the "Ratio" group entry above, so both names edit one stored value. Only C1_Ratio
                // through C8_Ratio join the group. Changing the index or source of one without the
                // other would let the two names diverge.
                _DisplayData.rw_Name = TParamName.C1_Ratio.ToString();
                // Unlike the group entry, this display text is the abbreviation alone, without a
                // channel number.
                _DisplayData.rw_DisplayName = string.Format("{0}", Resources.rsCompressionRatioAbbrev);
                _DisplayData.m_TestValues = new List<ushort>() { 8, 8, 8, 8, 0 };
                _DisplayData.rw_Min = 0;
                _DisplayData.rw_Max = 15;
                _DisplayData.rw_Units = "";
                _DisplayData.rw_Index = 3;
                _DisplayData.m_ShipValues = new List<ushort>() { 8, 8, 8, 8, 0 };
                _DisplayData.rw_DisplayValues = m_CompressionRatioLst;
                _DisplayData.rw_LinkingType = TParamLinkType.CLSPT;
                _DisplayData.rw_Value = (ushort)m_ParamMemory_Struct.C1_Ratio[m_ActiveMemory];
                // C1_Ratio is added under its own name as well. The list therefore holds both
                // "Ratio" and "C1_Ratio" as top-level entries before C1_Ratio is also attached to
                // the group.
                this.AddParameterSettings(_DisplayData, _ParamList, null, null, null, null);
                // The item is looked up by rw_Name after AddParameterSettings has run, so this
                // line must stay after that call. The "Ratio" group entry is added first, and the
                // same pattern applies to the "TK", "MPO" and "EQ" groups below.
                _ParamList["Ratio"].ParameterItems.Add(_ParamList[_DisplayData.rw_Name]);

                // Compression ratio
                _DisplayData = new TLib_ParameterData();
                // Each channel entry follows the same pattern. The name, the display number, the
                // memory field and rw_Index change together; rw_Index is the channel number plus
                // 2.
                _DisplayData.rw_Name = TParamName.C2_Ratio.ToString();
                _DisplayData.rw_DisplayName = string.Format("{0} 2", Resources.rsCompressionRatioAbbrev);
                _DisplayData.m_TestValues = new List<ushort>() { 8, 8, 8, 8, 0 };
                _DisplayData.rw_Min = 0;
                _DisplayData.rw_Max = 15;
                _DisplayData.rw_Units = "";
                // Channel 2 gives 2 + 2 = 4.
                _DisplayData.rw_Index = 4;
                _DisplayData.m_ShipValues = new List<ushort>() { 8, 8, 8, 8, 0 };
                _DisplayData.rw_DisplayValues = m_CompressionRatioLst;
                _DisplayData.rw_LinkingType = TParamLinkType.CLSPT;
                // Each channel reads its own Cn_Ratio array at the active memory.
                _DisplayData.rw_Value = (ushort)m_ParamMemory_Struct.C2_Ratio[m_ActiveMemory];
                this.AddParameterSettings(_DisplayData, _ParamList, null, null, null, null);
                // The literal "Ratio" must equal TParamName.Ratio.ToString(). That call yields the
                // enum member's name, so renaming that member would leave this lookup pointing at
                // a name no entry has.
                _ParamList["Ratio"].ParameterItems.Add(_ParamList[_DisplayData.rw_Name]);

                // Compression ratio
                _DisplayData = new TLib_ParameterData();
                _DisplayData.rw_Name = TParamName.C3_Ratio.ToString();
                _DisplayData.rw_DisplayName = string.Format("{0} 3", Resources.rsCompressionRatioAbbrev);
                // Channels 3 and 4 default to 7 in the first four slots.
                _DisplayData.m_TestValues = new List<ushort>() { 7, 7, 7, 7, 0 };
                _DisplayData.rw_Min = 0;
                _DisplayData.rw_Max = 15;
                _DisplayData.rw_Units = "";
                // Channel 3 gives 3 + 2 = 5.
                _DisplayData.rw_Index = 5;
                _DisplayData.m_ShipValues = new List<ushort>() { 7, 7, 7, 7, 0 };
                _DisplayData.rw_DisplayValues = m_CompressionRatioLst;
                _DisplayData.rw_LinkingType = TParamLinkType.CLSPT;
                _DisplayData.rw_Value = (ushort)m_ParamMemory_Struct.C3_Ratio[m_ActiveMemory];
                this.AddParameterSettings(_DisplayData, _ParamList, null, null, null, null);
                // Each channel is attached to the group right after its own AddParameterSettings
                // call, so the group lists the channels in order 1 to 8.
                _ParamList["Ratio"].ParameterItems.Add(_ParamList[_DisplayData.rw_Name]);

                // Compression ratio
                _DisplayData = new TLib_ParameterData();
                _DisplayData.rw_Name = TParamName.C4_Ratio.ToString();
                _DisplayData.rw_DisplayName = string.Format("{0} 4", Resources.rsCompressionRatioAbbrev);
                _DisplayData.m_TestValues = new List<ushort>() { 7, 7, 7, 7, 0 };
                _DisplayData.rw_Min = 0;
                _DisplayData.rw_Max = 15;
                _DisplayData.rw_Units = "";
                // Channel 4 gives 4 + 2 = 6.
                _DisplayData.rw_Index = 6;
                _DisplayData.m_ShipValues = new List<ushort>() { 7, 7, 7, 7, 0 };
                _DisplayData.rw_DisplayValues = m_CompressionRatioLst;
                _DisplayData.rw_LinkingType = TParamLinkType.CLSPT;
                _DisplayData.rw_Value = (ushort)m_ParamMemory_Struct.C4_Ratio[m_ActiveMemory];
                this.AddParameterSettings(_DisplayData, _ParamList, null, null, null, null);
                _ParamList["Ratio"].ParameterItems.Add(_ParamList[_DisplayData.rw_Name]);

                // Compression ratio
                _DisplayData = new TLib_ParameterData();
                _DisplayData.rw_Name = TParamName.C5_Ratio.ToString();
                _DisplayData.rw_DisplayName = string.Format("{0} 5", Resources.rsCompressionRatioAbbrev);
                // Channels 5 and 6 default to 6 in the first four slots.
                _DisplayData.m_TestValues = new List<ushort>() { 6, 6, 6, 6, 0 };
                _DisplayData.rw_Min = 0;
                _DisplayData.rw_Max = 15;
                _DisplayData.rw_Units = "";
                // Channel 5 gives 5 + 2 = 7.
                _DisplayData.rw_Index = 7;
                _DisplayData.m_ShipValues = new List<ushort>() { 6, 6, 6, 6, 0 };
                _DisplayData.rw_DisplayValues = m_CompressionRatioLst;
                _DisplayData.rw_LinkingType = TParamLinkType.CLSPT;
                _DisplayData.rw_Value = (ushort)m_ParamMemory_Struct.C5_Ratio[m_ActiveMemory];
                this.AddParameterSettings(_DisplayData, _ParamList, null, null, null, null);
                _ParamList["Ratio"].ParameterItems.Add(_ParamList[_DisplayData.rw_Name]);

                // Compression ratio
                _DisplayData = new TLib_ParameterData();
                _DisplayData.rw_Name = TParamName.C6_Ratio.ToString();
                _DisplayData.rw_DisplayName = string.Format("{0} 6", Resources.rsCompressionRatioAbbrev);
                _DisplayData.m_TestValues = new List<ushort>() { 6, 6, 6, 6, 0 };
                _DisplayData.rw_Min = 0;
                _DisplayData.rw_Max = 15;
                _DisplayData.rw_Units = "";
                // Channel 6 gives 6 + 2 = 8.
                _DisplayData.rw_Index = 8;
                _DisplayData.m_ShipValues = new List<ushort>() { 6, 6, 6, 6, 0 };
                _DisplayData.rw_DisplayValues = m_CompressionRatioLst;
                _DisplayData.rw_LinkingType = TParamLinkType.CLSPT;
                _DisplayData.rw_Value = (ushort)m_ParamMemory_Struct.C6_Ratio[m_ActiveMemory];
                this.AddParameterSettings(_DisplayData, _ParamList, null, null, null, null);
                _ParamList["Ratio"].ParameterItems.Add(_ParamList[_DisplayData.rw_Name]);

                // Compression ratio
                _DisplayData = new TLib_ParameterData();
                _DisplayData.rw_Name = TParamName.C7_Ratio.ToString();
                _DisplayData.rw_DisplayName = string.Format("{0} 7", Resources.rsCompressionRatioAbbrev);
                // Channel 7 defaults to 5 in the first four slots.
                _DisplayData.m_TestValues = new List<ushort>() { 5, 5, 5, 5, 0 };
                _DisplayData.rw_Min = 0;
                _DisplayData.rw_Max = 15;
                _DisplayData.rw_Units = "";
                // Channel 7 gives 7 + 2 = 9.
                _DisplayData.rw_Index = 9;
                _DisplayData.m_ShipValues = new List<ushort>() { 5, 5, 5, 5, 0 };
                _DisplayData.rw_DisplayValues = m_CompressionRatioLst;
                _DisplayData.rw_LinkingType = TParamLinkType.CLSPT;
                _DisplayData.rw_Value = (ushort)m_ParamMemory_Struct.C7_Ratio[m_ActiveMemory];
                this.AddParameterSettings(_DisplayData, _ParamList, null, null, null, null);
                _ParamList["Ratio"].ParameterItems.Add(_ParamList[_DisplayData.rw_Name]);

                // Compression ratio
                _DisplayData = new TLib_ParameterData();
                _DisplayData.rw_Name = TParamName.C8_Ratio.ToString();
                _DisplayData.rw_DisplayName = string.Format("{0} 8", Resources.rsCompressionRatioAbbrev);
                // Channel 8 is the only ratio channel whose test and ship defaults are 0 in all
                // five slots.
                _DisplayData.m_TestValues = new List<ushort>() { 0, 0, 0, 0, 0 };
                _DisplayData.rw_Min = 0;
                _DisplayData.rw_Max = 15;
                _DisplayData.rw_Units = "";
                // rw_Index 10 is the last ratio index. The kneepoint block starts at 11.
                _DisplayData.rw_Index = 10;
                _DisplayData.m_ShipValues = new List<ushort>() { 0, 0, 0, 0, 0 };
                _DisplayData.rw_DisplayValues = m_CompressionRatioLst;
                _DisplayData.rw_LinkingType = TParamLinkType.CLSPT;
                _DisplayData.rw_Value = (ushort)m_ParamMemory_Struct.C8_Ratio[m_ActiveMemory];
                this.AddParameterSettings(_DisplayData, _ParamList, null, null, null, null);
                // After this line the "Ratio" group holds eight items, C1_Ratio to C8_Ratio.
                _ParamList["Ratio"].ParameterItems.Add(_ParamList[_DisplayData.rw_Name]);

                // Threshold kneepoint
                _DisplayData = new TLib_ParameterData();
                // The "TK" entry is the kneepoint group. Like "Ratio", it must be added before the
                // first _ParamList["TK"] lookup.
                _DisplayData.rw_Name = TParamName.TK.ToString();
                // The group entry's display text has no channel number, while C1_TK below adds "
                // 1". This is the reverse of the ratio pair.
                _DisplayData.rw_DisplayName = string.Format("{0}", Resources.rsThresholdKneepointAbbrev);
                // Every kneepoint channel defaults to 2 in the first four slots and 0 in the
                // fifth, for both test and ship values.
                _DisplayData.m_TestValues = new List<ushort>() { 2, 2, 2, 2, 0 };
                _DisplayData.rw_Min = 0;
                // A maximum of 7 gives eight positions in m_CompressionTKLst.
                _DisplayData.rw_Max = 7;
                // Kneepoints use "dBSPL" as units, unlike the gains, MPO and EQ entries, which use
                // "dB".
                _DisplayData.rw_Units = "dBSPL";
                // rw_Index 11 is shared with C1_TK. C2_TK to C8_TK continue at 12 to 18.
                _DisplayData.rw_Index = 11;
                _DisplayData.m_ShipValues = new List<ushort>() { 2, 2, 2, 2, 0 };
                _DisplayData.rw_DisplayValues = m_CompressionTKLst;
                _DisplayData.rw_LinkingType = TParamLinkType.CLSPT;
                // The group entry shows channel 1's stored kneepoint.
                _DisplayData.rw_Value = (ushort)m_ParamMemory_Struct.C1_TK[m_ActiveMemory];
                this.AddParameterSettings(_DisplayData, _ParamList, null, null, null, null);

                // Threshold kneepoint
                _DisplayData = new TLib_ParameterData();
                // C1_TK repeats the "TK" group entry: same rw_Index 11, same field C1_TK and same
                // defaults. Only C1_TK through C8_TK are added to the "TK" group.
                _DisplayData.rw_Name = TParamName.C1_TK.ToString();
                _DisplayData.rw_DisplayName = string.Format("{0} 1", Resources.rsThresholdKneepointAbbrev);
                _DisplayData.m_TestValues = new List<ushort>() { 2, 2, 2, 2, 0 };
                _DisplayData.rw_Min = 0;
                _DisplayData.rw_Max = 7;
                _DisplayData.rw_Units = "dBSPL";
                _DisplayData.rw_Index = 11;
                _DisplayData.m_ShipValues = new List<ushort>() { 2, 2, 2, 2, 0 };
                _DisplayData.rw_DisplayValues = m_CompressionTKLst;
                _DisplayData.rw_LinkingType = TParamLinkType.CLSPT;
                _DisplayData.rw_Value = (ushort)m_ParamMemory_Struct.C1_TK[m_ActiveMemory];
                this.AddParameterSettings(_DisplayData, _ParamList, null, null, null, null);
                // The literal "TK" must match TParamName.TK.ToString() for this lookup to find the
                // group entry.
                _ParamList["TK"].ParameterItems.Add(_ParamList[_DisplayData.rw_Name]);

                // Threshold kneepoint
                _DisplayData = new TLib_ParameterData();
                _DisplayData.rw_Name = TParamName.C2_TK.ToString();
                _DisplayData.rw_DisplayName = string.Format("{0} 2", Resources.rsThresholdKneepointAbbrev);
                _DisplayData.m_TestValues = new List<ushort>() { 2, 2, 2, 2, 0 };
                _DisplayData.rw_Min = 0;
                _DisplayData.rw_Max = 7;
                _DisplayData.rw_Units = "dBSPL";
                // For kneepoints, rw_Index is the channel number plus 10, so channel 2 gives 12.
                _DisplayData.rw_Index = 12;
                _DisplayData.m_ShipValues = new List<ushort>() { 2, 2, 2, 2, 0 };
                _DisplayData.rw_DisplayValues = m_CompressionTKLst;
                _DisplayData.rw_LinkingType = TParamLinkType.CLSPT;
                // Each channel reads its own Cn_TK array at the active memory.
                _DisplayData.rw_Value = (ushort)m_ParamMemory_Struct.C2_TK[m_ActiveMemory];
                this.AddParameterSettings(_DisplayData, _ParamList, null, null, null, null);
                _ParamList["TK"].ParameterItems.Add(_ParamList[_DisplayData.rw_Name]);

                // Threshold kneepoint
                _DisplayData = new TLib_ParameterData();
                _DisplayData.rw_Name = TParamName.C3_TK.ToString();
                _DisplayData.rw_DisplayName = string.Format("{0} 3", Resources.rsThresholdKneepointAbbrev);
                _DisplayData.m_TestValues = new List<ushort>() { 2, 2, 2, 2, 0 };
                _DisplayData.rw_Min = 0;
                _DisplayData.rw_Max = 7;
                _DisplayData.rw_Units = "dBSPL";
                // Channel 3 gives 3 + 10 = 13.
                _DisplayData.rw_Index = 13;
                _DisplayData.m_ShipValues = new List<ushort>() { 2, 2, 2, 2, 0 };
                _DisplayData.rw_DisplayValues = m_CompressionTKLst;
                _DisplayData.rw_LinkingType = TParamLinkType.CLSPT;
                _DisplayData.rw_Value = (ushort)m_ParamMemory_Struct.C3_TK[m_ActiveMemory];
                this.AddParameterSettings(_DisplayData, _ParamList, null, null, null, null);
                _ParamList["TK"].ParameterItems.Add(_ParamList[_DisplayData.rw_Name]);

                // Threshold kneepoint
                _DisplayData = new TLib_ParameterData();
                _DisplayData.rw_Name = TParamName.C4_TK.ToString();
                _DisplayData.rw_DisplayName = string.Format("{0} 4", Resources.rsThresholdKneepointAbbrev);
                _DisplayData.m_TestValues = new List<ushort>() { 2, 2, 2, 2, 0 };
                _DisplayData.rw_Min = 0;
                _DisplayData.rw_Max = 7;
                _DisplayData.rw_Units = "dBSPL";
                // Channel 4 gives 4 + 10 = 14.
                _DisplayData.rw_Index = 14;
                _DisplayData.m_ShipValues = new List<ushort>() { 2, 2, 2, 2, 0 };
                _DisplayData.rw_DisplayValues = m_CompressionTKLst;
                _DisplayData.rw_LinkingType = TParamLinkType.CLSPT;
                _DisplayData.rw_Value = (ushort)m_ParamMemory_Struct.C4_TK[m_ActiveMemory];
                this.AddParameterSettings(_DisplayData, _ParamList, null, null, null, null);
                _ParamList["TK"].ParameterItems.Add(_ParamList[_DisplayData.rw_Name]);

                // Threshold kneepoint
                _DisplayData = new TLib_ParameterData();
                _DisplayData.rw_Name = TParamName.C5_TK.ToString();
                _DisplayData.rw_DisplayName = string.Format("{0} 5", Resources.rsThresholdKneepointAbbrev);
                _DisplayData.m_TestValues = new List<ushort>() { 2, 2, 2, 2, 0 };
                _DisplayData.rw_Min = 0;
                _DisplayData.rw_Max = 7;
                _DisplayData.rw_Units = "dBSPL";
                // Channel 5 gives 5 + 10 = 15.
                _DisplayData.rw_Index = 15;
                _DisplayData.m_ShipValues = new List<ushort>() { 2, 2, 2, 2, 0 };
                _DisplayData.rw_DisplayValues = m_CompressionTKLst;
                _DisplayData.rw_LinkingType = TParamLinkType.CLSPT;
                _DisplayData.rw_Value = (ushort)m_ParamMemory_Struct.C5_TK[m_ActiveMemory];
                this.AddParameterSettings(_DisplayData, _ParamList, null, null, null, null);
                _ParamList["TK"].ParameterItems.Add(_ParamList[_DisplayData.rw_Name]);

                // Threshold kneepoint
                _DisplayData = new TLib_ParameterData();
                _DisplayData.rw_Name = TParamName.C6_TK.ToString();
                _DisplayData.rw_DisplayName = string.Format("{0} 6", Resources.rsThresholdKneepointAbbrev);
                _DisplayData.m_TestValues = new List<ushort>() { 2, 2, 2, 2, 0 };
                _DisplayData.rw_Min = 0;
                _DisplayData.rw_Max = 7;
                _DisplayData.rw_Units = "dBSPL";
                // Channel 6 gives 6 + 10 = 16.
                _DisplayData.rw_Index = 16;
                _DisplayData.m_ShipValues = new List<ushort>() { 2, 2, 2, 2, 0 };
                _DisplayData.rw_DisplayValues = m_CompressionTKLst;
                _DisplayData.rw_LinkingType = TParamLinkType.CLSPT;
                _DisplayData.rw_Value = (ushort)m_ParamMemory_Struct.C6_TK[m_ActiveMemory];
                this.AddParameterSettings(_DisplayData, _ParamList, null, null, null, null);
                _ParamList["TK"].ParameterItems.Add(_ParamList[_DisplayData.rw_Name]);

                // Threshold kneepoint
                _DisplayData = new TLib_ParameterData();
                _DisplayData.rw_Name = TParamName.C7_TK.ToString();
                _DisplayData.rw_DisplayName = string.Format("{0} 7", Resources.rsThresholdKneepointAbbrev);
                _DisplayData.m_TestValues = new List<ushort>() { 2, 2, 2, 2, 0 };
                _DisplayData.rw_Min = 0;
                _DisplayData.rw_Max = 7;
                _DisplayData.rw_Units = "dBSPL";
                // Channel 7 gives 7 + 10 = 17.
                _DisplayData.rw_Index = 17;
                _DisplayData.m_ShipValues = new List<ushort>() { 2, 2, 2, 2, 0 };
                _DisplayData.rw_DisplayValues = m_CompressionTKLst;
                _DisplayData.rw_LinkingType = TParamLinkType.CLSPT;
                _DisplayData.rw_Value = (ushort)m_ParamMemory_Struct.C7_TK[m_ActiveMemory];
                this.AddParameterSettings(_DisplayData, _ParamList, null, null, null, null);
                _ParamList["TK"].ParameterItems.Add(_ParamList[_DisplayData.rw_Name]);

                // Threshold kneepoint
                _DisplayData = new TLib_ParameterData();
                _DisplayData.rw_Name = TParamName.C8_TK.ToString();
                _DisplayData.rw_DisplayName = string.Format("{0} 8", Resources.rsThresholdKneepointAbbrev);
                _DisplayData.m_TestValues = new List<ushort>() { 2, 2, 2, 2, 0 };
                _DisplayData.rw_Min = 0;
                _DisplayData.rw_Max = 7;
                _DisplayData.rw_Units = "dBSPL";
                // rw_Index 18 is the last kneepoint index. MPO starts at 19.
                _DisplayData.rw_Index = 18;
                _DisplayData.m_ShipValues = new List<ushort>() { 2, 2, 2, 2, 0 };
                _DisplayData.rw_DisplayValues = m_CompressionTKLst;
                _DisplayData.rw_LinkingType = TParamLinkType.CLSPT;
                _DisplayData.rw_Value = (ushort)m_ParamMemory_Struct.C8_TK[m_ActiveMemory];
                this.AddParameterSettings(_DisplayData, _ParamList, null, null, null, null);
                // After this line the "TK" group holds C1_TK to C8_TK.
                _ParamList["TK"].ParameterItems.Add(_ParamList[_DisplayData.rw_Name]);

                // Maximum Power Output
                _DisplayData = new TLib_ParameterData();
                // The "MPO" entry is the output limit group. It is added before the first
                // _ParamList["MPO"] lookup, and its display text carries " 1", like C1_MPO.
                _DisplayData.rw_Name = TParamName.MPO.ToString();
                _DisplayData.rw_DisplayName = string.Format("{0} 1", Resources.rsMaximumPowerOutputAbbrev);
                // The MPO defaults are 11 in all five slots, which equals rw_Max. Every channel
                // therefore starts at the top of its range.
                _DisplayData.m_TestValues = new List<ushort>() { 11, 11, 11, 11, 11 };
                _DisplayData.rw_Min = 0;
                // A maximum of 11 gives twelve positions in m_MPOLst.
                _DisplayData.rw_Max = 11;
                _DisplayData.rw_Units = "dB";
                _DisplayData.rw_Index = 19;
                _DisplayData.m_ShipValues = new List<ushort>() { 11, 11, 11, 11, 11 };
                _DisplayData.rw_DisplayValues = m_MPOLst;
                // rw_Direction is set to MPO only on the nine MPO entries. Matrix gain uses
                // GAIN_CONTROL, and all other entries leave rw_Direction at its default.
                _DisplayData.rw_Direction = TParamDirection.MPO;
                _DisplayData.rw_LinkingType = TParamLinkType.CLSPT;
                // The group entry reads C1_MPO, the same field as the channel 1 entry.
                _DisplayData.rw_Value = (ushort)m_ParamMemory_Struct.C1_MPO[m_ActiveMemory];
                this.AddParameterSettings(_DisplayData, _ParamList, null, null, null, null);

                // Maximum Power Output (Same name as Prescriptive parameter)
                _DisplayData = new TLib_ParameterData();
                // C1_MPO repeats the "MPO" group entry at rw_Index 19 with the same field. Only
                // C1_MPO through C8_MPO join the "MPO" group.
                _DisplayData.rw_Name = TParamName.C1_MPO.ToString();
                _DisplayData.rw_DisplayName = string.Format("{0} 1", Resources.rsMaximumPowerOutputAbbrev);
                _DisplayData.m_TestValues = new List<ushort>() { 11, 11, 11, 11, 11 };
                _DisplayData.rw_Min = 0;
                _DisplayData.rw_Max = 11;
                _DisplayData.rw_Units = "dB";
                _DisplayData.rw_Index = 19;
                _DisplayData.m_ShipValues = new List<ushort>() { 11, 11, 11, 11, 11 };
                _DisplayData.rw_DisplayValues = m_MPOLst;
                _DisplayData.rw_Direction = TParamDirection.MPO;
                _DisplayData.rw_LinkingType = TParamLinkType.CLSPT;
                _DisplayData.rw_Value = (ushort)m_ParamMemory_Struct.C1_MPO[m_ActiveMemory];
                this.AddParameterSettings(_DisplayData, _ParamList, null, null, null, null);
                // The literal "MPO" must match TParamName.MPO.ToString() for this lookup to reach
                // the group entry.
                _ParamList["MPO"].ParameterItems.Add(_ParamList[_DisplayData.rw_Name]);

                // Maximum Power Output
                _DisplayData = new TLib_ParameterData();
                _DisplayData.rw_Name = TParamName.C2_MPO.ToString();
                _DisplayData.rw_DisplayName = string.Format("{0} 2", Resources.rsMaximumPowerOutputAbbrev);
                _DisplayData.m_TestValues = new List<ushort>() { 11, 11, 11, 11, 11 };
                _DisplayData.rw_Min = 0;
                _DisplayData.rw_Max = 11;
                _DisplayData.rw_Units = "dB";
                // For MPO, rw_Index is the channel number plus 18, so channel 2 gives 20.
                _DisplayData.rw_Index = 20;
                _DisplayData.m_ShipValues = new List<ushort>() { 11, 11, 11, 11, 11 };
                _DisplayData.rw_DisplayValues = m_MPOLst;
                _DisplayData.rw_Direction = TParamDirection.MPO;
                _DisplayData.rw_LinkingType = TParamLinkType.CLSPT;
                // Each channel reads its own Cn_MPO array at the active memory.
                _DisplayData.rw_Value = (ushort)m_ParamMemory_Struct.C2_MPO[m_ActiveMemory];
                this.AddParameterSettings(_DisplayData, _ParamList, null, null, null, null);
                _ParamList["MPO"].ParameterItems.Add(_ParamList[_DisplayData.rw_Name]);

                // Maximum Power Output
                _DisplayData = new TLib_ParameterData();
                _DisplayData.rw_Name = TParamName.C3_MPO.ToString();
                _DisplayData.rw_DisplayName = string.Format("{0} 3", Resources.rsMaximumPowerOutputAbbrev);
                _DisplayData.m_TestValues = new List<ushort>() { 11, 11, 11, 11, 11 };
                _DisplayData.rw_Min = 0;
                _DisplayData.rw_Max = 11;
                _DisplayData.rw_Units = "dB";
                // Channel 3 gives 3 + 18 = 21.
                _DisplayData.rw_Index = 21;
                _DisplayData.m_ShipValues = new List<ushort>() { 11, 11, 11, 11, 11 };
                _DisplayData.rw_DisplayValues = m_MPOLst;
                _DisplayData.rw_Direction = TParamDirection.MPO;
                _DisplayData.rw_LinkingType = TParamLinkType.CLSPT;
                _DisplayData.rw_Value = (ushort)m_ParamMemory_Struct.C3_MPO[m_ActiveMemory];
                this.AddParameterSettings(_DisplayData, _ParamList, null, null, null, null);
                _ParamList["MPO"].ParameterItems.Add(_ParamList[_DisplayData.rw_Name]);

                // Maximum Power Output
                _DisplayData = new TLib_ParameterData();
                _DisplayData.rw_Name = TParamName.C4_MPO.ToString();
                _DisplayData.rw_DisplayName = string.Format("{0} 4", Resources.rsMaximumPowerOutputAbbrev);
                _DisplayData.m_TestValues = new List<ushort>() { 11, 11, 11, 11, 11 };
                _DisplayData.rw_Min = 0;
                _DisplayData.rw_Max = 11;
                _DisplayData.rw_Units = "dB";
                // Channel 4 gives 4 + 18 = 22.
                _DisplayData.rw_Index = 22;
                _DisplayData.m_ShipValues = new List<ushort>() { 11, 11, 11, 11, 11 };
                _DisplayData.rw_DisplayValues = m_MPOLst;
                _DisplayData.rw_Direction = TParamDirection.MPO;
                _DisplayData.rw_LinkingType = TParamLinkType.CLSPT;
                _DisplayData.rw_Value = (ushort)m_ParamMemory_Struct.C4_MPO[m_ActiveMemory];
                this.AddParameterSettings(_DisplayData, _ParamList, null, null, null, null);
                _ParamList["MPO"].ParameterItems.Add(_ParamList[_DisplayData.rw_Name]);

                // Maximum Power Output
                _DisplayData = new TLib_ParameterData();
                _DisplayData.rw_Name = TParamName.C5_MPO.ToString();
                _DisplayData.rw_DisplayName = string.Format("{0} 5", Resources.rsMaximumPowerOutputAbbrev);
                _DisplayData.m_TestValues = new List<ushort>() { 11, 11, 11, 11, 11 };
                _DisplayData.rw_Min = 0;
                _DisplayData.rw_Max = 11;
                _DisplayData.rw_Units = "dB";
                // Channel 5 gives 5 + 18 = 23.
                _DisplayData.rw_Index = 23;
                _DisplayData.m_ShipValues = new List<ushort>() { 11, 11, 11, 11, 11 };
                _DisplayData.rw_DisplayValues = m_MPOLst;
                _DisplayData.rw_Direction = TParamDirection.MPO;
                _DisplayData.rw_LinkingType = TParamLinkType.CLSPT;
                _DisplayData.rw_Value = (ushort)m_ParamMemory_Struct.C5_MPO[m_ActiveMemory];
                this.AddParameterSettings(_DisplayData, _ParamList, null, null, null, null);
                _ParamList["MPO"].ParameterItems.Add(_ParamList[_DisplayData.rw_Name]);

                // Maximum Power Output
                _DisplayData = new TLib_ParameterData();
                _DisplayData.rw_Name = TParamName.C6_MPO.ToString();
                _DisplayData.rw_DisplayName = string.Format("{0} 6", Resources.rsMaximumPowerOutputAbbrev);
                _DisplayData.m_TestValues = new List<ushort>() { 11, 11, 11, 11, 11 };
                _DisplayData.rw_Min = 0;
                _DisplayData.rw_Max = 11;
                _DisplayData.rw_Units = "dB";
                // Channel 6 gives 6 + 18 = 24.
                _DisplayData.rw_Index = 24;
                _DisplayData.m_ShipValues = new List<ushort>() { 11, 11, 11, 11, 11 };
                _DisplayData.rw_DisplayValues = m_MPOLst;
                _DisplayData.rw_Direction = TParamDirection.MPO;
                _DisplayData.rw_LinkingType = TParamLinkType.CLSPT;
                _DisplayData.rw_Value = (ushort)m_ParamMemory_Struct.C6_MPO[m_ActiveMemory];
                this.AddParameterSettings(_DisplayData, _ParamList, null, null, null, null);
                _ParamList["MPO"].ParameterItems.Add(_ParamList[_DisplayData.rw_Name]);

                // Maximum Power Output
                _DisplayData = new TLib_ParameterData();
                _DisplayData.rw_Name = TParamName.C7_MPO.ToString();
                _DisplayData.rw_DisplayName = string.Format("{0} 7", Resources.rsMaximumPowerOutputAbbrev);
                _DisplayData.m_TestValues = new List<ushort>() { 11, 11, 11, 11, 11 };
                _DisplayData.rw_Min = 0;
                _DisplayData.rw_Max = 11;
                _DisplayData.rw_Units = "dB";
                // Channel 7 gives 7 + 18 = 25.
                _DisplayData.rw_Index = 25;
                _DisplayData.m_ShipValues = new List<ushort>() { 11, 11, 11, 11, 11 };
                _DisplayData.rw_DisplayValues = m_MPOLst;
                _DisplayData.rw_Direction = TParamDirection.MPO;
                _DisplayData.rw_LinkingType = TParamLinkType.CLSPT;
                _DisplayData.rw_Value = (ushort)m_ParamMemory_Struct.C7_MPO[m_ActiveMemory];
                this.AddParameterSettings(_DisplayData, _ParamList, null, null, null, null);
                _ParamList["MPO"].ParameterItems.Add(_ParamList[_DisplayData.rw_Name]);

                // Maximum Power Output
                _DisplayData = new TLib_ParameterData();
                _DisplayData.rw_Name = TParamName.C8_MPO.ToString();
                _DisplayData.rw_DisplayName = string.Format("{0} 8", Resources.rsMaximumPowerOutputAbbrev);
                _DisplayData.m_TestValues = new List<ushort>() { 11, 11, 11, 11, 11 };
                _DisplayData.rw_Min = 0;
                _DisplayData.rw_Max = 11;
                _DisplayData.rw_Units = "dB";
                // rw_Index 26 is the last MPO index. The equalizer starts at 27.
                _DisplayData.rw_Index = 26;
                _DisplayData.m_ShipValues = new List<ushort>() { 11, 11, 11, 11, 11 };
                _DisplayData.rw_DisplayValues = m_MPOLst;
                _DisplayData.rw_Direction = TParamDirection.MPO;
                _DisplayData.rw_LinkingType = TParamLinkType.CLSPT;
                _DisplayData.rw_Value = ((ushort)m_ParamMemory_Struct.C8_MPO[m_ActiveMemory]);
                this.AddParameterSettings(_DisplayData, _ParamList, null, null, null, null);
                // After this line the "MPO" group holds C1_MPO to C8_MPO.
                _ParamList["MPO"].ParameterItems.Add(_ParamList[_DisplayData.rw_Name]);

                // Equalizer band gain
                _DisplayData = new TLib_ParameterData();
                // The "EQ" entry is the equalizer group and must be added before the first
                // _ParamList["EQ"] lookup. Its display name is a fixed frequency text, not a
                // localized resource.
                _DisplayData.rw_Name = TParamName.EQ.ToString();
                _DisplayData.rw_DisplayName = "200 Hz";
                // The test defaults are 17 in all five slots, while the ship defaults below are 18
                // in the first four. EQ and matrix gain are the entries whose test and ship
                // defaults differ.
                _DisplayData.m_TestValues = new List<ushort>() { 17, 17, 17, 17, 17 };
                _DisplayData.rw_Min = 0;
                // A maximum of 20 gives twenty-one positions in m_EqualizerLst.
                _DisplayData.rw_Max = 20;
                _DisplayData.rw_Units = "dB";
                // rw_Index 27 is shared with BEQ01_gain. The other bands continue at 28 to 38.
                _DisplayData.rw_Index = 27;
                _DisplayData.m_ShipValues = new List<ushort>() { 18, 18, 18, 18, 17 };
                _DisplayData.rw_DisplayValues = m_EqualizerLst;
                _DisplayData.rw_LinkingType = TParamLinkType.CLSPT;
                // The group entry shows band 1's stored gain.
                _DisplayData.rw_Value = ((ushort)m_ParamMemory_Struct.BEQ1_gain[m_ActiveMemory]);
                this.AddParameterSettings(_DisplayData, _ParamList, null, null, null, null);

                // Equalizer band gain (Same name as Prescriptive parameter)
                _DisplayData = new TLib_ParameterData();
                // BEQ1_gain repeats the "EQ" group entry at rw_Index 27 with the same field and
                // defaults. BEQ1 through BEQ12 join the "EQ" group, so the group holds 12 bands.
                _DisplayData.rw_Name = TParamName.BEQ01_gain.ToString();
                // Same fixed frequency text as the group entry, so both show "200 Hz".
                _DisplayData.rw_DisplayName = "200 Hz";
                _DisplayData.m_TestValues = new List<ushort>() { 17, 17, 17, 17, 17 };
                _DisplayData.rw_Min = 0;
                _DisplayData.rw_Max = 20;
                _DisplayData.rw_Units = "dB";
                _DisplayData.rw_Index = 27;
                _DisplayData.m_ShipValues = new List<ushort>() { 18, 18, 18, 18, 17 };
                _DisplayData.rw_DisplayValues = m_EqualizerLst;
                _DisplayData.rw_LinkingType = TParamLinkType.CLSPT;
                // Band 1 reads BEQ1_gain, the same field as the group entry.
                _DisplayData.rw_Value = ((ushort)m_ParamMemory_Struct.BEQ1_gain[m_ActiveMemory]);
                this.AddParameterSettings(_DisplayData, _ParamList, null, null, null, null);
                _ParamList["EQ"].ParameterItems.Add(_ParamList[_DisplayData.rw_Name]);

                // Equalizer band gain
                _DisplayData = new TLib_ParameterData();
                // The parameter names are zero-padded (BEQ02_gain), while the memory fields are
                // not (BEQ2_gain). Both must be updated when a band is changed.
                _DisplayData.rw_Name = TParamName.BEQ02_gain.ToString();
                _DisplayData.rw_DisplayName = "500 Hz";
                _DisplayData.m_TestValues = new List<ushort>() { 17, 17, 17, 17, 17 };
                _DisplayData.rw_Min = 0;
                _DisplayData.rw_Max = 20;
                _DisplayData.rw_Units = "dB";
                // For bands, rw_Index is the band number plus 26, so band 2 gives 28.
                _DisplayData.rw_Index = 28;
                _DisplayData.m_ShipValues = new List<ushort>() { 18, 18, 18, 18, 17 };
                _DisplayData.rw_DisplayValues = m_EqualizerLst;
                _DisplayData.rw_LinkingType = TParamLinkType.CLSPT;
                _DisplayData.rw_Value = ((ushort)m_ParamMemory_Struct.BEQ2_gain[m_ActiveMemory]);
                this.AddParameterSettings(_DisplayData, _ParamList, null, null, null, null);
                _ParamList["EQ"].ParameterItems.Add(_ParamList[_DisplayData.rw_Name]);

                // Equalizer band gain
                _DisplayData = new TLib_ParameterData();
                _DisplayData.rw_Name = TParamName.BEQ03_gain.ToString();
                // The band labels rise from 200 Hz to 7.2 kHz over the twelve bands and are fixed
                // strings in this code.
                _DisplayData.rw_DisplayName = "1.0 kHz";
                _DisplayData.m_TestValues = new List<ushort>() { 17, 17, 17, 17, 17 };
                _DisplayData.rw_Min = 0;
                _DisplayData.rw_Max = 20;
                _DisplayData.rw_Units = "dB";
                // Band 3 gives 3 + 26 = 29.
                _DisplayData.rw_Index = 29;
                _DisplayData.m_ShipValues = new List<ushort>() { 18, 18, 18, 18, 17 };
                _DisplayData.rw_DisplayValues = m_EqualizerLst;
                _DisplayData.rw_LinkingType = TParamLinkType.CLSPT;
                _DisplayData.rw_Value = ((ushort)m_ParamMemory_Struct.BEQ3_gain[m_ActiveMemory]);
                this.AddParameterSettings(_DisplayData, _ParamList, null, null, null, null);
                _ParamList["EQ"].ParameterItems.Add(_ParamList[_DisplayData.rw_Name]);

                // Equalizer band gain
                _DisplayData = new TLib_ParameterData();
                _DisplayData.rw_Name = TParamName.BEQ04_gain.ToString();
                _DisplayData.rw_DisplayName = "1.5 kHz";
                _DisplayData.m_TestValues = new List<ushort>() { 17, 17, 17, 17, 17 };
                _DisplayData.rw_Min = 0;
                _DisplayData.rw_Max = 20;
                _DisplayData.rw_Units = "dB";
                // Band 4 gives 4 + 26 = 30.
                _DisplayData.rw_Index = 30;
                _DisplayData.m_ShipValues = new List<ushort>() { 18, 18, 18, 18, 17 };
                _DisplayData.rw_DisplayValues = m_EqualizerLst;
                _DisplayData.rw_LinkingType = TParamLinkType.CLSPT;
                _DisplayData.rw_Value = ((ushort)m_ParamMemory_Struct.BEQ4_gain[m_ActiveMemory]);
                this.AddParameterSettings(_DisplayData, _ParamList, null, null, null, null);
                _ParamList["EQ"].ParameterItems.Add(_ParamList[_DisplayData.rw_Name]);

                // Equalizer band gain
                _DisplayData = new TLib_ParameterData();
                _DisplayData.rw_Name = TParamName.BEQ05_gain.ToString();
                _DisplayData.rw_DisplayName = "2.0 kHz";
                _DisplayData.m_TestValues = new List<ushort>() { 17, 17, 17, 17, 17 };
                _DisplayData.rw_Min = 0;
                _DisplayData.rw_Max = 20;
                _DisplayData.rw_Units = "dB";
                // Band 5 gives 5 + 26 = 31.
                _DisplayData.rw_Index = 31;
                _DisplayData.m_ShipValues = new List<ushort>() { 18, 18, 18, 18, 17 };
                _DisplayData.rw_DisplayValues = m_EqualizerLst;
                _DisplayData.rw_LinkingType = TParamLinkType.CLSPT;
                _DisplayData.rw_Value = ((ushort)m_ParamMemory_Struct.BEQ5_gain[m_ActiveMemory]);
                this.AddParameterSettings(_DisplayData, _ParamList, null, null, null, null);
                _ParamList["EQ"].ParameterItems.Add(_ParamList[_DisplayData.rw_Name]);

                // Equalizer band gain
                _DisplayData = new TLib_ParameterData();
                _DisplayData.rw_Name = TParamName.BEQ06_gain.ToString();
                _DisplayData.rw_DisplayName = "2.5 kHz";
                _DisplayData.m_TestValues = new List<ushort>() { 17, 17, 17, 17, 17 };
                _DisplayData.rw_Min = 0;
                _DisplayData.rw_Max = 20;
                _DisplayData.rw_Units = "dB";
                // Band 6 gives 6 + 26 = 32.
                _DisplayData.rw_Index = 32;
                _DisplayData.m_ShipValues = new List<ushort>() { 18, 18, 18, 18, 17 };
                _DisplayData.rw_DisplayValues = m_EqualizerLst;
                _DisplayData.rw_LinkingType = TParamLinkType.CLSPT;
                _DisplayData.rw_Value = ((ushort)m_ParamMemory_Struct.BEQ6_gain[m_ActiveMemory]);
                this.AddParameterSettings(_DisplayData, _ParamList, null, null, null, null);
                _ParamList["EQ"].ParameterItems.Add(_ParamList[_DisplayData.rw_Name]);

                // Equalizer band gain
                _DisplayData = new TLib_ParameterData();
                _DisplayData.rw_Name = TParamName.BEQ07_gain.ToString();
                _DisplayData.rw_DisplayName = "3.0 kHz";
                _DisplayData.m_TestValues = new List<ushort>() { 17, 17, 17, 17, 17 };
                _DisplayData.rw_Min = 0;
                _DisplayData.rw_Max = 20;
                _DisplayData.rw_Units = "dB";
                // Band 7 gives 7 + 26 = 33.
                _DisplayData.rw_Index = 33;
                _DisplayData.m_ShipValues = new List<ushort>() { 18, 18, 18, 18, 17 };
                _DisplayData.rw_DisplayValues = m_EqualizerLst;
                _DisplayData.rw_LinkingType = TParamLinkType.CLSPT;
                _DisplayData.rw_Value = ((ushort)m_ParamMemory_Struct.BEQ7_gain[m_ActiveMemory]);
                this.AddParameterSettings(_DisplayData, _ParamList, null, null, null, null);
                _ParamList["EQ"].ParameterItems.Add(_ParamList[_DisplayData.rw_Name]);

                // Equalizer band gain
                _DisplayData = new TLib_ParameterData();
                _DisplayData.rw_Name = TParamName.BEQ08_gain.ToString();
                _DisplayData.rw_DisplayName = "3.5 kHz";
                _DisplayData.m_TestValues = new List<ushort>() { 17, 17, 17, 17, 17 };
                _DisplayData.rw_Min = 0;
                _DisplayData.rw_Max = 20;
                _DisplayData.rw_Units = "dB";
                // Band 8 gives 8 + 26 = 34.
                _DisplayData.rw_Index = 34;
                _DisplayData.m_ShipValues = new List<ushort>() { 18, 18, 18, 18, 17 };
                _DisplayData.rw_DisplayValues = m_EqualizerLst;
                _DisplayData.rw_LinkingType = TParamLinkType.CLSPT;
                _DisplayData.rw_Value = ((ushort)m_ParamMemory_Struct.BEQ8_gain[m_ActiveMemory]);
                this.AddParameterSettings(_DisplayData, _ParamList, null, null, null, null);
                _ParamList["EQ"].ParameterItems.Add(_ParamList[_DisplayData.rw_Name]);

                // Equalizer band gain
                _DisplayData = new TLib_ParameterData();
                _DisplayData.rw_Name = TParamName.BEQ09_gain.ToString();
                _DisplayData.rw_DisplayName = "4.2 kHz";
                _DisplayData.m_TestValues = new List<ushort>() { 17, 17, 17, 17, 17 };
                _DisplayData.rw_Min = 0;
                _DisplayData.rw_Max = 20;
                _DisplayData.rw_Units = "dB";
                // Band 9 gives 9 + 26 = 35.
                _DisplayData.rw_Index = 35;
                _DisplayData.m_ShipValues = new List<ushort>() { 18, 18, 18, 18, 17 };
                _DisplayData.rw_DisplayValues = m_EqualizerLst;
                _DisplayData.rw_LinkingType = TParamLinkType.CLSPT;
                _DisplayData.rw_Value = ((ushort)m_ParamMemory_Struct.BEQ9_gain[m_ActiveMemory]);
                this.AddParameterSettings(_DisplayData, _ParamList, null, null, null, null);
                _ParamList["EQ"].ParameterItems.Add(_ParamList[_DisplayData.rw_Name]);

                // Equalizer band gain
                _DisplayData = new TLib_ParameterData();
                _DisplayData.rw_Name = TParamName.BEQ10_gain.ToString();
                _DisplayData.rw_DisplayName = "5.2 kHz";
                _DisplayData.m_TestValues = new List<ushort>() { 17, 17, 17, 17, 17 };
                _DisplayData.rw_Min = 0;
                _DisplayData.rw_Max = 20;
                _DisplayData.rw_Units = "dB";
                // Band 10 gives 10 + 26 = 36.
                _DisplayData.rw_Index = 36;
                _DisplayData.m_ShipValues = new List<ushort>() { 18, 18, 18, 18, 17 };
                _DisplayData.rw_DisplayValues = m_EqualizerLst;
                _DisplayData.rw_LinkingType = TParamLinkType.CLSPT;
                _DisplayData.rw_Value = ((ushort)m_ParamMemory_Struct.BEQ10_gain[m_ActiveMemory]);
                this.AddParameterSettings(_DisplayData, _ParamList, null, null, null, null);
                _ParamList["EQ"].ParameterItems.Add(_ParamList[_DisplayData.rw_Name]);

                // Equalizer band gain
                _DisplayData = new TLib_ParameterData();
                _DisplayData.rw_Name = TParamName.BEQ11_gain.ToString();
                _DisplayData.rw_DisplayName = "6.2 kHz";
                _DisplayData.m_TestValues = new List<ushort>() { 17, 17, 17, 17, 17 };
                _DisplayData.rw_Min = 0;
                _DisplayData.rw_Max = 20;
                _DisplayData.rw_Units = "dB";
                // Band 11 gives 11 + 26 = 37.
                _DisplayData.rw_Index = 37;
                _DisplayData.m_ShipValues = new List<ushort>() { 18, 18, 18, 18, 17 };
                _DisplayData.rw_DisplayValues = m_EqualizerLst;
                _DisplayData.rw_LinkingType = TParamLinkType.CLSPT;
                _DisplayData.rw_Value = ((ushort)m_ParamMemory_Struct.BEQ11_gain[m_ActiveMemory]);
                this.AddParameterSettings(_DisplayData, _ParamList, null, null, null, null);
                _ParamList["EQ"].ParameterItems.Add(_ParamList[_DisplayData.rw_Name]);

                // Equalizer band gain
                _DisplayData = new TLib_ParameterData();
                _DisplayData.rw_Name = TParamName.BEQ12_gain.ToString();
                _DisplayData.rw_DisplayName = "7.2 kHz";
                _DisplayData.m_TestValues = new List<ushort>() { 17, 17, 17, 17, 17 };
                _DisplayData.rw_Min = 0;
                _DisplayData.rw_Max = 20;
                _DisplayData.rw_Units = "dB";
                // Band 12 gives 12 + 26 = 38, the last EQ index. Matrix gain follows at 39.
                _DisplayData.rw_Index = 38;
                _DisplayData.m_ShipValues = new List<ushort>() { 18, 18, 18, 18, 17 };
                _DisplayData.rw_DisplayValues = m_EqualizerLst;
                _DisplayData.rw_LinkingType = TParamLinkType.CLSPT;
                _DisplayData.rw_Value = ((ushort)m_ParamMemory_Struct.BEQ12_gain[m_ActiveMemory]);
                this.AddParameterSettings(_DisplayData, _ParamList, null, null, null, null);
                // After this line the "EQ" group holds twelve bands, BEQ01_gain to BEQ12_gain.
                _ParamList["EQ"].ParameterItems.Add(_ParamList[_DisplayData.rw_Name]);

                // Matrix Gain Control
                _DisplayData = new TLib_ParameterData();
                // Matrix gain is a single entry with no group. It is added with null callbacks
                // like the others.
                _DisplayData.rw_Name = TParamName.Matrix_gain.ToString();
                _DisplayData.rw_DisplayName = Resources.rsGain;
                // The test defaults differ per slot (7, 15, 17, 16, 12), while every ship slot is
                // 27. These are the only entries where the five test slots are not all equal.
                _DisplayData.m_TestValues = new List<ushort>() { 7, 15, 17, 16, 12 };
                _DisplayData.rw_Min = 0;
                // A maximum of 47 gives forty-eight steps, 0 to 47.
                _DisplayData.rw_Max = 47;
                _DisplayData.rw_Units = "dB";
                _DisplayData.rw_Index = 39;
                _DisplayData.m_ShipValues = new List<ushort>() { 27, 27, 27, 27, 27 };
                // Its display list is generated by CreateItemsList rather than taken from a
                // prepared field. It uses rw_Max, which is why rw_Max is assigned before this
                // line. The arguments 0, 47 and 1 repeat the range written above.
                _DisplayData.rw_DisplayValues = CreateItemsList(0, 47, 1, (double)_DisplayData.rw_Max, true);
                // Matrix gain is the only entry with rw_Direction GAIN_CONTROL.
                _DisplayData.rw_Direction = TParamDirection.GAIN_CONTROL;
                _DisplayData.rw_LinkingType = TParamLinkType.CLSPT;
                // The value comes from matrix_gain at the active memory.
                _DisplayData.rw_Value = ((ushort)m_ParamMemory_Struct.matrix_gain[m_ActiveMemory]);
                this.AddParameterSettings(_DisplayData, _ParamList, null, null, null, null);

                // Noise Reduction
                _DisplayData = new TLib_ParameterData();
                // Noise reduction has no linking type or direction set, so both keep the defaults
                // of a new TLib_ParameterData.
                _DisplayData.rw_Name = TParamName.Noise_Reduction.ToString();
                _DisplayData.rw_DisplayName = Resources.rsNoiseReduction;
                // The test and ship defaults are 0 in all five slots, the bottom of the range.
                _DisplayData.m_TestValues = new List<ushort>() { 0, 0, 0, 0, 0 };
                _DisplayData.rw_Min = 0;
                // A maximum of 4 gives five positions in m_NoiseReductionLst.
                _DisplayData.rw_Max = 4;
                _DisplayData.rw_Units = "dB";
                // rw_Index 40 follows matrix gain at 39.
                _DisplayData.rw_Index = 40;
                _DisplayData.m_ShipValues = new List<ushort>() { 0, 0, 0, 0, 0 };
                _DisplayData.rw_DisplayValues = m_NoiseReductionLst;
                // The value comes from Noise_Reduction at the active memory.
                _DisplayData.rw_Value = ((ushort)m_ParamMemory_Struct.Noise_Reduction[m_ActiveMemory]);
                this.AddParameterSettings(_DisplayData, _ParamList, null, null, null, null);

                // FBC
                _DisplayData = new TLib_ParameterData();
                // Feedback cancellation is a two-state entry with no group, linking type or
                // direction.
                _DisplayData.rw_Name = TParamName.FBC_Enable.ToString();
                _DisplayData.rw_DisplayName = Resources.rsFeedbackCancellation;
                // The test and ship defaults are 0 in all five slots.
                _DisplayData.m_TestValues = new List<ushort>() { 0, 0, 0, 0, 0 };
                _DisplayData.rw_Min = 0;
                // A maximum of 1 allows exactly two values, 0 and 1, shown through m_Boollst.
                _DisplayData.rw_Max = 1;
                _DisplayData.rw_Units = "";    // FBC status has no units.
                // rw_Index 41 follows noise reduction.
                _DisplayData.rw_Index = 41;
                _DisplayData.m_ShipValues = new List<ushort>() { 0, 0, 0, 0, 0 };
                _DisplayData.rw_DisplayValues = m_Boollst;
                // The value comes from FBC_Enable at the active memory.
                _DisplayData.rw_Value = ((ushort)m_ParamMemory_Struct.FBC_Enable[m_ActiveMemory]);
                this.AddParameterSettings(_DisplayData, _ParamList, null, null, null, null);

                // Timing (Attack/Release)
                _DisplayData = new TLib_ParameterData();
                // Time constants form the last entry in the list.
                _DisplayData.rw_Name = TParamName.TimeConstants.ToString();
                _DisplayData.rw_DisplayName = Resources.rsTimeConstants;
                // The test and ship defaults are 2 in all five slots.
                _DisplayData.m_TestValues = new List<ushort>() { 2, 2, 2, 2, 2 };
                _DisplayData.rw_Min = 0;
                // A maximum of 8 gives nine positions in m_TimeConstantsLst.
                _DisplayData.rw_Max = 8;
                _DisplayData.rw_Units = "msec";
                _DisplayData.rw_Index = 42;
                _DisplayData.m_ShipValues = new List<ushort>() { 2, 2, 2, 2, 2 };
                _DisplayData.rw_DisplayValues = m_TimeConstantsLst;
                // Unlike the mic input, whose index list covers every position 0 to 13, this index
                // list names only three values, 1, 4 and 7, inside the range 0 to 8.
                _DisplayData.rw_DisplayValuesIndex = new List<ushort>() { 1, 4, 7 };
                // As with the mic input, the value is not cast straight from memory.
                // GetTimeConstVal converts the stored TimeConstants entry, so the result depends
                // on that method.
                _DisplayData.rw_Value = GetTimeConstVal(m_ParamMemory_Struct.TimeConstants[m_ActiveMemory]);
                // rw_Index 42 is the highest index used. This call completes the 47 entries.
                this.AddParameterSettings(_DisplayData, _ParamList, null, null, null, null);

                // The list is returned only after every entry and all four groups have been
                // filled.
                return _ParamList;
            }
            catch (Exception _Exp)
            {
                // The exception is logged with the method name and the log file name before the
                // catch returns.
                TAppLog.LogException("TEthos.SetMemoryParameters", _Exp, "JALTENIX.Log.txt");
                // On any failure the caller receives null rather than a list, so callers have to
                // handle a null result.
                return null;
            }
        }

        #endregion
    }
}
