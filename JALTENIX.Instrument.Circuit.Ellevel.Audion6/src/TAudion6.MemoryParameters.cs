/*
 * Builds the Audion6 circuit's own parameter list for the active memory and returns it as a
 * TParameterList; the base class supplies the shared parameters. Each parameter starts as a
 * TLib_ParameterData record holding its name, label, range, units, display strings, test and ship
 * presets, and its current value, read from m_ParamMemory_Struct at index m_ActiveMemory. Each
 * record is then passed to base.AddParameterSettings. Multi-channel settings are built as a group
 * entry followed by band or channel entries, and each of those is also appended to the group's
 * ParameterItems, so the group must be registered before its members. Some entries hand callbacks
 * to AddParameterSettings for getting or setting their value. Any exception is logged and makes
 * the method return null.
 */
using System;
using System.Collections.Generic;
using JALTENIX.Instrument.Circuit.Ellevel.Base;
using JALTENIX.Instrument.Circuit;
using JALTENIX.App.Types;
using JALTENIX.Patient.AudiologicalInfo;
using JALTENIX.App.Logging;
using JALTENIX.App.Localization;

namespace JALTENIX.Instrument.Circuit.Ellevel.Audion6
{
    /// <summary>
    /// Encapsulates the Audion6 circuit
    /// </summary>
    public partial class TAudion6 : TEllevelBase
    {
        /// <summary>
        /// (Re)Creates the circuit memory parameters for all memories.  The base class
        /// handles the common parameters (e.g. attack) for all circuits.  This function
        /// only creates this circuit's additional parameters.  The base class has already
        /// added its parameters and if they are being added to a single tree, the base
        /// class does NOT delete the base tree. 
        /// </summary>
        /// <param name="a_ProductStyleInfo">The product style info struct.</param>
        protected override TParameterList SetMemoryParameters(TProductStyleInfo a_ProductStyleInfo)
        {
            // Everything from Lib_GetParams to the final return sits in this one try block. A
            // failure at any single registration or group lookup abandons the whole list instead
            // of skipping that entry.
            try
            {
                // A new list is created on every call. Every AddParameterSettings call below
                // appends into it, and the by-name lookups such as l_Params["EQ"] search only this
                // list, so nothing registered by an earlier call is found or reused.
                TParameterList l_Params = new TParameterList();

                TLib_ParameterData l_Data = new TLib_ParameterData();
                // Called once before the first record is built, so every rw_Value below is read
                // from m_ParamMemory_Struct after this call has run. Moving it below any record
                // would make that record capture the struct as it stood before the call.
                Lib_GetParams();

                //EQ_Gain_1
                l_Data = new TLib_ParameterData()
                {
                    rw_Name = TParamName.EQ.ToString(),
                    rw_DisplayName = "200 Hz",
                    m_TestValues = new List<ushort> { 17, 17, 17, 17, 17 }, //0 dB
                    rw_Min = 0,
                    rw_Max = 20,
                    rw_Units = "dB",
                    rw_Index = 1,
                    m_ShipValues = new List<ushort> { 18, 18, 18, 18, 17 }, // +2, +2, +2, +2, 0
                    rw_DisplayValues = m_EqualizerLst,
                    rw_LinkingType = TParamLinkType.kLinked,
                    rw_Value = (ushort)m_ParamMemory_Struct.BEQ1_gain[m_ActiveMemory]
                };
                // Registers the EQ group entry. It copies the first band's label, range 0..20 (21
                // steps), presets, m_EqualizerLst labels, rw_Index 1 and source array BEQ1_gain,
                // so it starts out equal to BEQ01_gain. Each band below finds this group through
                // the literal "EQ", so that string has to equal TParamName.EQ.ToString(), or the
                // lookups would not find this entry.
                base.AddParameterSettings(l_Data, l_Params);

                // Clone EQ gain 1 to be used for EQ Banks
                l_Data = new TLib_ParameterData()
                {
                    rw_Name = TParamName.BEQ01_gain.ToString(),
                    rw_DisplayName = "200 Hz",
                    m_TestValues = new List<ushort> { 17, 17, 17, 17, 17 }, //0 dB
                    rw_Min = 0,
                    rw_Max = 20,
                    rw_Units = "dB",
                    rw_Index = 1,
                    m_ShipValues = new List<ushort> { 18, 18, 18, 18, 17 }, // +2, +2, +2, +2, 0
                    rw_DisplayValues = m_EqualizerLst,
                    rw_LinkingType = TParamLinkType.kLinked,
                    rw_Value = (ushort)m_ParamMemory_Struct.BEQ1_gain[m_ActiveMemory]
                };
                // BEQ01_gain is a second record for the 200 Hz band, with every setting identical
                // to the group entry just registered. Unlike the group, it becomes a member of the
                // group on the next line.
                base.AddParameterSettings(l_Data, l_Params);

                // Looks up the group by the literal "EQ" and the band just added by
                // l_Data.rw_Name, then appends the band to the group's ParameterItems. Both
                // lookups depend on order: the group and this band must already be in l_Params, so
                // a band registered before the group could not be attached. Across the twelve
                // bands these appends add BEQ01_gain to BEQ12_gain in ascending frequency.
                l_Params["EQ"].ParameterItems.Add(l_Params[l_Data.rw_Name]);

                //EQ_Gain_2
                l_Data = new TLib_ParameterData()
                {
                    rw_Name = TParamName.BEQ02_gain.ToString(),
                    rw_DisplayName = "500 Hz",
                    m_TestValues = new List<ushort> { 17, 17, 17, 17, 17 }, //0 dB
                    rw_Min = 0,
                    rw_Max = 20,
                    rw_Units = "dB",
                    rw_Index = 2,
                    m_ShipValues = new List<ushort> { 18, 18, 18, 18, 17 }, // +2, +2, +2, +2, 0
                    rw_DisplayValues = m_EqualizerLst,
                    rw_LinkingType = TParamLinkType.kLinked,
                    rw_Value = (ushort)m_ParamMemory_Struct.BEQ2_gain[m_ActiveMemory]
                };
                // Band 2, labelled 500 Hz. rw_Index rises by one per band, from 1 for 200 Hz to 12
                // for 7.2 kHz, and each band reads its own BEQn_gain array at the active memory,
                // so band 2 takes BEQ2_gain.
                base.AddParameterSettings(l_Data, l_Params);
                // Every band from here on repeats this pair of calls, registration first and then
                // the append to "EQ". Keeping that order is what lets the name lookup find the
                // band.
                l_Params["EQ"].ParameterItems.Add(l_Params[l_Data.rw_Name]);

                //EQ_Gain_3
                l_Data = new TLib_ParameterData()
                {
                    rw_Name = TParamName.BEQ03_gain.ToString(),
                    rw_DisplayName = "1.0 kHz",
                    m_TestValues = new List<ushort> { 17, 17, 17, 17, 17 }, //0 dB
                    rw_Min = 0,
                    rw_Max = 20,
                    rw_Units = "dB",
                    rw_Index = 3,
                    m_ShipValues = new List<ushort> { 18, 18, 18, 18, 17 }, // +2, +2, +2, +2, 0
                    rw_DisplayValues = m_EqualizerLst,
                    rw_LinkingType = TParamLinkType.kLinked,
                    rw_Value = (ushort)m_ParamMemory_Struct.BEQ3_gain[m_ActiveMemory]
                };
                // Band 3, labelled 1.0 kHz, rw_Index 3, with its value cast from BEQ3_gain for the
                // active memory. The cast to ushort is applied to each stored gain before it
                // reaches the record.
                base.AddParameterSettings(l_Data, l_Params);
                l_Params["EQ"].ParameterItems.Add(l_Params[l_Data.rw_Name]);

                //EQ_Gain_4
                l_Data = new TLib_ParameterData()
                {
                    rw_Name = TParamName.BEQ04_gain.ToString(),
                    rw_DisplayName = "1.5 kHz",
                    m_TestValues = new List<ushort> { 17, 17, 17, 17, 17 }, //0 dB
                    rw_Min = 0,
                    rw_Max = 20,
                    rw_Units = "dB",
                    rw_Index = 4,
                    m_ShipValues = new List<ushort> { 18, 18, 18, 18, 17 }, // +2, +2, +2, +2, 0
                    rw_DisplayValues = m_EqualizerLst,
                    rw_LinkingType = TParamLinkType.kLinked,
                    rw_Value = (ushort)m_ParamMemory_Struct.BEQ4_gain[m_ActiveMemory]
                };
                // Band 4, labelled 1.5 kHz, rw_Index 4. All twelve bands share the same test and
                // ship presets, so a fresh fitting starts every band at the same step, and only
                // the value read from the struct tells the bands apart.
                base.AddParameterSettings(l_Data, l_Params);
                l_Params["EQ"].ParameterItems.Add(l_Params[l_Data.rw_Name]);

                //EQ_Gain_5
                l_Data = new TLib_ParameterData()
                {
                    rw_Name = TParamName.BEQ05_gain.ToString(),
                    rw_DisplayName = "2.0 kHz",
                    m_TestValues = new List<ushort> { 17, 17, 17, 17, 17 }, //0 dB
                    rw_Min = 0,
                    rw_Max = 20,
                    rw_Units = "dB",
                    rw_Index = 5,
                    m_ShipValues = new List<ushort> { 18, 18, 18, 18, 17 }, // +2, +2, +2, +2, 0
                    rw_DisplayValues = m_EqualizerLst,
                    rw_LinkingType = TParamLinkType.kLinked,
                    rw_Value = (ushort)m_ParamMemory_Struct.BEQ5_gain[m_ActiveMemory]
                };
                // Band 5, labelled 2.0 kHz, rw_Index 5. All bands use kLinked linking and the
                // shared m_EqualizerLst labels, so a change to that list relabels every band and
                // the group entry at once.
                base.AddParameterSettings(l_Data, l_Params);
                l_Params["EQ"].ParameterItems.Add(l_Params[l_Data.rw_Name]);

                //EQ_Gain_6
                l_Data = new TLib_ParameterData()
                {
                    rw_Name = TParamName.BEQ06_gain.ToString(),
                    rw_DisplayName = "2.5 kHz",
                    m_TestValues = new List<ushort> { 17, 17, 17, 17, 17 }, //0 dB
                    rw_Min = 0,
                    rw_Max = 20,
                    rw_Units = "dB",
                    rw_Index = 6,
                    m_ShipValues = new List<ushort> { 18, 18, 18, 18, 17 }, // +2, +2, +2, +2, 0
                    rw_DisplayValues = m_EqualizerLst,
                    rw_LinkingType = TParamLinkType.kLinked,
                    rw_Value = (ushort)m_ParamMemory_Struct.BEQ6_gain[m_ActiveMemory]
                };
                // Band 6, labelled 2.5 kHz, rw_Index 6, with its value taken from BEQ6_gain for
                // the active memory.
                base.AddParameterSettings(l_Data, l_Params);
                l_Params["EQ"].ParameterItems.Add(l_Params[l_Data.rw_Name]);

                //EQ_Gain_7
                l_Data = new TLib_ParameterData()
                {
                    rw_Name = TParamName.BEQ07_gain.ToString(),
                    rw_DisplayName = "3.0 kHz",
                    m_TestValues = new List<ushort> { 17, 17, 17, 17, 17 }, //0 dB
                    rw_Min = 0,
                    rw_Max = 20,
                    rw_Units = "dB",
                    rw_Index = 7,
                    m_ShipValues = new List<ushort> { 18, 18, 18, 18, 17 }, // +2, +2, +2, +2, 0
                    rw_DisplayValues = m_EqualizerLst,
                    rw_LinkingType = TParamLinkType.kLinked,
                    rw_Value = (ushort)m_ParamMemory_Struct.BEQ7_gain[m_ActiveMemory]
                };
                // Band 7, labelled 3.0 kHz, rw_Index 7. None of the EQ entries pass callbacks to
                // AddParameterSettings; they use only the two-argument form.
                base.AddParameterSettings(l_Data, l_Params);
                l_Params["EQ"].ParameterItems.Add(l_Params[l_Data.rw_Name]);

                //EQ_Gain_8
                l_Data = new TLib_ParameterData()
                {
                    rw_Name = TParamName.BEQ08_gain.ToString(),
                    rw_DisplayName = "3.5 kHz",
                    m_TestValues = new List<ushort> { 17, 17, 17, 17, 17 }, //0 dB
                    rw_Min = 0,
                    rw_Max = 20,
                    rw_Units = "dB",
                    rw_Index = 8,
                    m_ShipValues = new List<ushort> { 18, 18, 18, 18, 17 }, // +2, +2, +2, +2, 0
                    rw_DisplayValues = m_EqualizerLst,
                    rw_LinkingType = TParamLinkType.kLinked,
                    rw_Value = (ushort)m_ParamMemory_Struct.BEQ8_gain[m_ActiveMemory]
                };
                // Band 8, labelled 3.5 kHz, rw_Index 8, with its value read from BEQ8_gain.
                base.AddParameterSettings(l_Data, l_Params);
                l_Params["EQ"].ParameterItems.Add(l_Params[l_Data.rw_Name]);

                //EQ_Gain_9
                l_Data = new TLib_ParameterData()
                {
                    rw_Name = TParamName.BEQ09_gain.ToString(),
                    rw_DisplayName = "4.2 kHz",
                    m_TestValues = new List<ushort> { 17, 17, 17, 17, 17 }, //0 dB
                    rw_Min = 0,
                    rw_Max = 20,
                    rw_Units = "dB",
                    rw_Index = 9,
                    m_ShipValues = new List<ushort> { 18, 18, 18, 18, 17 }, // +2, +2, +2, +2, 0
                    rw_DisplayValues = m_EqualizerLst,
                    rw_LinkingType = TParamLinkType.kLinked,
                    rw_Value = (ushort)m_ParamMemory_Struct.BEQ9_gain[m_ActiveMemory]
                };
                // Band 9, labelled 4.2 kHz, rw_Index 9. From here the spacing between band labels
                // widens, and each band still keeps the same 0..20 range.
                base.AddParameterSettings(l_Data, l_Params);
                l_Params["EQ"].ParameterItems.Add(l_Params[l_Data.rw_Name]);

                //EQ_Gain_10
                l_Data = new TLib_ParameterData()
                {
                    rw_Name = TParamName.BEQ10_gain.ToString(),
                    rw_DisplayName = "5.2 kHz",
                    m_TestValues = new List<ushort> { 17, 17, 17, 17, 17 }, //0 dB
                    rw_Min = 0,
                    rw_Max = 20,
                    rw_Units = "dB",
                    rw_Index = 10,
                    m_ShipValues = new List<ushort> { 18, 18, 18, 18, 17 }, // +2, +2, +2, +2, 0
                    rw_DisplayValues = m_EqualizerLst,
                    rw_LinkingType = TParamLinkType.kLinked,
                    rw_Value = (ushort)m_ParamMemory_Struct.BEQ10_gain[m_ActiveMemory]
                };
                // Band 10, labelled 5.2 kHz, rw_Index 10, with its value from BEQ10_gain.
                base.AddParameterSettings(l_Data, l_Params);
                l_Params["EQ"].ParameterItems.Add(l_Params[l_Data.rw_Name]);

                //EQ_Gain_11
                l_Data = new TLib_ParameterData()
                {
                    rw_Name = TParamName.BEQ11_gain.ToString(),
                    rw_DisplayName = "6.2 kHz",
                    m_TestValues = new List<ushort> { 17, 17, 17, 17, 17 }, //0 dB
                    rw_Min = 0,
                    rw_Max = 20,
                    rw_Units = "dB",
                    rw_Index = 11,
                    m_ShipValues = new List<ushort> { 18, 18, 18, 18, 17 }, // +2, +2, +2, +2, 0
                    rw_DisplayValues = m_EqualizerLst,
                    rw_LinkingType = TParamLinkType.kLinked,
                    rw_Value = (ushort)m_ParamMemory_Struct.BEQ11_gain[m_ActiveMemory]
                };
                // Band 11, labelled 6.2 kHz, rw_Index 11, with its value from BEQ11_gain.
                base.AddParameterSettings(l_Data, l_Params);
                l_Params["EQ"].ParameterItems.Add(l_Params[l_Data.rw_Name]);

                //EQ_Gain_12
                l_Data = new TLib_ParameterData()
                {
                    rw_Name = TParamName.BEQ12_gain.ToString(),
                    rw_DisplayName = "7.2 kHz",
                    m_TestValues = new List<ushort> { 17, 17, 17, 17, 17 }, //0 dB
                    rw_Min = 0,
                    rw_Max = 20,
                    rw_Units = "dB",
                    rw_Index = 12,
                    m_ShipValues = new List<ushort> { 18, 18, 18, 18, 17 }, // +2, +2, +2, +2, 0
                    rw_DisplayValues = m_EqualizerLst,
                    rw_LinkingType = TParamLinkType.kLinked,
                    rw_Value = (ushort)m_ParamMemory_Struct.BEQ12_gain[m_ActiveMemory]
                };
                // Band 12, labelled 7.2 kHz, is the last EQ entry at rw_Index 12. The next index,
                // 13, goes to the expansion-threshold group, so rw_Index stays contiguous across
                // parameter kinds.
                base.AddParameterSettings(l_Data, l_Params);
                // After this append the "EQ" group holds twelve band members. A new band would
                // need its own registration, its own append and an rw_Index that does not collide
                // with 13.
                l_Params["EQ"].ParameterItems.Add(l_Params[l_Data.rw_Name]);
         

                //ET_Knee1
                l_Data = new TLib_ParameterData()
                {
                    rw_Name = TParamName.ExpTK.ToString(),
                    rw_DisplayName = string.Format("{0} 1", Resources.rsExpansionThreshold),
                    m_TestValues = new List<ushort> { 0, 0, 0, 0, 0 },
                    rw_Min = 0,
                    rw_Max = 15,
                    rw_Units = "",
                    rw_Index = 13,
                    m_ShipValues = new List<ushort> { 0, 0, 0, 0, 0 },
                    rw_DisplayValues = m_ExpansionTKLst,
                    rw_LinkingType = TParamLinkType.kLinked,
                    rw_Value = (ushort)m_ParamMemory_Struct.C1_ExpTK[m_ActiveMemory]
                };
                // Registers the ExpTK group entry. It reads C1_ExpTK and shares rw_Index 13 and
                // the label with channel 1. Unlike the EQ entries, it passes null in the third and
                // fourth argument positions and BeforeSettingExpansionTK in the fifth. The group
                // and all six channel entries are registered with that same callback, so any
                // channel added later should get it too to keep the set uniform. The range is
                // 0..15 with m_ExpansionTKLst labels.
                base.AddParameterSettings(l_Data, l_Params, null, null, BeforeSettingExpansionTK);

                //C1_ExpTK
                l_Data = new TLib_ParameterData()
                {
                    rw_Name = TParamName.C1_ExpTK.ToString(),
                    rw_DisplayName = string.Format("{0} 1", Resources.rsExpansionThreshold),
                    m_TestValues = new List<ushort> { 0, 0, 0, 0, 0 },
                    rw_Min = 0,
                    rw_Max = 15,
                    rw_Units = "",
                    rw_Index = 13,
                    m_ShipValues = new List<ushort> { 0, 0, 0, 0, 0 },
                    rw_DisplayValues = m_ExpansionTKLst,
                    rw_LinkingType = TParamLinkType.kLinked,
                    rw_Value = (ushort)m_ParamMemory_Struct.C1_ExpTK[m_ActiveMemory]
                };
                // Channel 1's record duplicates the group's settings, including the C1_ExpTK
                // source and rw_Index 13. It is attached under "ExpTK" on the next line, which
                // again needs the group to be registered first.
                base.AddParameterSettings(l_Data, l_Params, null, null, BeforeSettingExpansionTK);
                // The literal "ExpTK" must equal TParamName.ExpTK.ToString(), the rw_Name the
                // group was registered under, for this lookup to find it.
                l_Params["ExpTK"].ParameterItems.Add(l_Params[l_Data.rw_Name]);

                //C2_ExpTK
                l_Data = new TLib_ParameterData()
                {
                    rw_Name = TParamName.C2_ExpTK.ToString(),
                    rw_DisplayName = string.Format("{0} 2", Resources.rsExpansionThreshold),
                    m_TestValues = new List<ushort> { 0, 0, 0, 0, 0 },
                    rw_Min = 0,
                    rw_Max = 15,
                    rw_Units = "",
                    rw_Index = 14,
                    m_ShipValues = new List<ushort> { 0, 0, 0, 0, 0 },
                    rw_DisplayValues = m_ExpansionTKLst,
                    rw_LinkingType = TParamLinkType.kLinked,
                    rw_Value = (ushort)m_ParamMemory_Struct.C2_ExpTK[m_ActiveMemory]
                };
                // Channel 2. Its label comes from string.Format on the localized threshold name,
                // so "{0} 2" yields that name followed by " 2". rw_Index continues at 14.
                base.AddParameterSettings(l_Data, l_Params, null, null, BeforeSettingExpansionTK);
                l_Params["ExpTK"].ParameterItems.Add(l_Params[l_Data.rw_Name]);

                //C3_ExpTK
                l_Data = new TLib_ParameterData()
                {
                    rw_Name = TParamName.C3_ExpTK.ToString(),
                    rw_DisplayName = string.Format("{0} 3", Resources.rsExpansionThreshold),
                    m_TestValues = new List<ushort> { 0, 0, 0, 0, 0 },
                    rw_Min = 0,
                    rw_Max = 15,
                    rw_Units = "",
                    rw_Index = 15,
                    m_ShipValues = new List<ushort> { 0, 0, 0, 0, 0 },
                    rw_DisplayValues = m_ExpansionTKLst,
                    rw_LinkingType = TParamLinkType.kLinked,
                    rw_Value = (ushort)m_ParamMemory_Struct.C3_ExpTK[m_ActiveMemory]
                };
                // Channel 3, rw_Index 15, with its value read from C3_ExpTK. The test and ship
                // presets are 0 in all five positions for every threshold channel.
                base.AddParameterSettings(l_Data, l_Params, null, null, BeforeSettingExpansionTK);
                l_Params["ExpTK"].ParameterItems.Add(l_Params[l_Data.rw_Name]);

                //C4_ExpTK
                l_Data = new TLib_ParameterData()
                {
                    rw_Name = TParamName.C4_ExpTK.ToString(),
                    rw_DisplayName = string.Format("{0} 4", Resources.rsExpansionThreshold),
                    m_TestValues = new List<ushort> { 0, 0, 0, 0, 0 },
                    rw_Min = 0,
                    rw_Max = 15,
                    rw_Units = "",
                    rw_Index = 16,
                    m_ShipValues = new List<ushort> { 0, 0, 0, 0, 0 },
                    rw_DisplayValues = m_ExpansionTKLst,
                    rw_LinkingType = TParamLinkType.kLinked,
                    rw_Value = (ushort)m_ParamMemory_Struct.C4_ExpTK[m_ActiveMemory]
                };
                // Channel 4, rw_Index 16, registered with the same BeforeSettingExpansionTK
                // callback as the group.
                base.AddParameterSettings(l_Data, l_Params, null, null, BeforeSettingExpansionTK);
                l_Params["ExpTK"].ParameterItems.Add(l_Params[l_Data.rw_Name]);

                //C5_ExpTK
                l_Data = new TLib_ParameterData()
                {
                    rw_Name = TParamName.C5_ExpTK.ToString(),
                    rw_DisplayName = string.Format("{0} 5", Resources.rsExpansionThreshold),
                    m_TestValues = new List<ushort> { 0, 0, 0, 0, 0 },
                    rw_Min = 0,
                    rw_Max = 15,
                    rw_Units = "",
                    rw_Index = 17,
                    m_ShipValues = new List<ushort> { 0, 0, 0, 0, 0 },
                    rw_DisplayValues = m_ExpansionTKLst,
                    rw_LinkingType = TParamLinkType.kLinked,
                    rw_Value = (ushort)m_ParamMemory_Struct.C5_ExpTK[m_ActiveMemory]
                };
                // Channel 5, rw_Index 17, with its value read from C5_ExpTK.
                base.AddParameterSettings(l_Data, l_Params, null, null, BeforeSettingExpansionTK);
                l_Params["ExpTK"].ParameterItems.Add(l_Params[l_Data.rw_Name]);

                //C6_ExpTK
                l_Data = new TLib_ParameterData()
                {
                    rw_Name = TParamName.C6_ExpTK.ToString(),
                    rw_DisplayName = string.Format("{0} 6", Resources.rsExpansionThreshold),
                    m_TestValues = new List<ushort> { 0, 0, 0, 0, 0 },
                    rw_Min = 0,
                    rw_Max = 15,
                    rw_Units = "",
                    rw_Index = 18,
                    m_ShipValues = new List<ushort> { 0, 0, 0, 0, 0 },
                    rw_DisplayValues = m_ExpansionTKLst,
                    rw_LinkingType = TParamLinkType.kLinked,
                    rw_Value = (ushort)m_ParamMemory_Struct.C6_ExpTK[m_ActiveMemory]
                };
                // Channel 6, rw_Index 18, is the last threshold channel. The group ends up holding
                // C1_ExpTK to C6_ExpTK in order.
                base.AddParameterSettings(l_Data, l_Params, null, null, BeforeSettingExpansionTK);
                l_Params["ExpTK"].ParameterItems.Add(l_Params[l_Data.rw_Name]);


                //PS_Limit1
                l_Data = new TLib_ParameterData()
                {
                    rw_Name = TParamName.MPO.ToString(),
                    rw_DisplayName = string.Format("{0} 1", Resources.rsMaximumPowerOutputAbbrev),
                    m_TestValues = new List<ushort> { 11, 11, 11, 11, 11 }, //85 dB
                    rw_Min = 0,
                    rw_Max = 11,
                    rw_Units = "dB",
                    rw_Index = 19,
                    m_ShipValues = new List<ushort> { 11, 11, 11, 11, 11 }, //85 dB
                    rw_DisplayValues = m_MPOLst,
                    rw_Direction = TParamDirection.kWriteOnly,
                    rw_LinkingType = TParamLinkType.kLinked,
                    rw_Value = (ushort)m_ParamMemory_Struct.C1_MPO[m_ActiveMemory]
                };
                // Registers the MPO group entry for channel 1. It is marked kWriteOnly, like all
                // six MPO channel entries, and uses range 0..11 with m_MPOLst labels. Its test and
                // ship presets are 11, the top of the range, in every position. It shares rw_Index
                // 19 and the C1_MPO source with the first channel.
                base.AddParameterSettings(l_Data, l_Params);

                //C1_MPO
                l_Data = new TLib_ParameterData()
                {
                    rw_Name = TParamName.C1_MPO.ToString(),
                    rw_DisplayName = string.Format("{0} 1", Resources.rsMaximumPowerOutputAbbrev),
                    m_TestValues = new List<ushort> { 11, 11, 11, 11, 11 }, //85 dB
                    rw_Min = 0,
                    rw_Max = 11,
                    rw_Units = "dB",
                    rw_Index = 19,
                    m_ShipValues = new List<ushort> { 11, 11, 11, 11, 11 }, //85 dB
                    rw_DisplayValues = m_MPOLst,
                    rw_Direction = TParamDirection.kWriteOnly,
                    rw_LinkingType = TParamLinkType.kLinked,
                    rw_Value = (ushort)m_ParamMemory_Struct.C1_MPO[m_ActiveMemory]
                };
                // C1_MPO repeats the group entry's settings. Like the other channel records, it is
                // attached to its group by the literal group name on the next line.
                base.AddParameterSettings(l_Data, l_Params);
                // The literal "MPO" has to match TParamName.MPO.ToString(), under which the group
                // was registered at rw_Index 19.
                l_Params["MPO"].ParameterItems.Add(l_Params[l_Data.rw_Name]);

                //C2_MPO
                l_Data = new TLib_ParameterData()
                {
                    rw_Name = TParamName.C2_MPO.ToString(),
                    rw_DisplayName = string.Format("{0} 2", Resources.rsMaximumPowerOutputAbbrev),
                    m_TestValues = new List<ushort> { 11, 11, 11, 11, 11 }, //85 dB
                    rw_Min = 0,
                    rw_Max = 11,
                    rw_Units = "dB",
                    rw_Index = 20,
                    m_ShipValues = new List<ushort> { 11, 11, 11, 11, 11 }, //85 dB
                    rw_DisplayValues = m_MPOLst,
                    rw_Direction = TParamDirection.kWriteOnly,
                    rw_LinkingType = TParamLinkType.kLinked,
                    rw_Value = (ushort)m_ParamMemory_Struct.C2_MPO[m_ActiveMemory]
                };
                // Channel 2, rw_Index 20, reading C2_MPO. The MPO entries pass no callbacks, only
                // the record and the list.
                base.AddParameterSettings(l_Data, l_Params);
                l_Params["MPO"].ParameterItems.Add(l_Params[l_Data.rw_Name]);

                //C3_MPO
                l_Data = new TLib_ParameterData()
                {
                    rw_Name = TParamName.C3_MPO.ToString(),
                    rw_DisplayName = string.Format("{0} 3", Resources.rsMaximumPowerOutputAbbrev),
                    m_TestValues = new List<ushort> { 11, 11, 11, 11, 11 }, //85 dB
                    rw_Min = 0,
                    rw_Max = 11,
                    rw_Units = "dB",
                    rw_Index = 21,
                    m_ShipValues = new List<ushort> { 11, 11, 11, 11, 11 }, //85 dB
                    rw_DisplayValues = m_MPOLst,
                    rw_Direction = TParamDirection.kWriteOnly,
                    rw_LinkingType = TParamLinkType.kLinked,
                    rw_Value = (ushort)m_ParamMemory_Struct.C3_MPO[m_ActiveMemory]
                };
                // Channel 3, rw_Index 21, with its value read from C3_MPO for the active memory.
                base.AddParameterSettings(l_Data, l_Params);
                l_Params["MPO"].ParameterItems.Add(l_Params[l_Data.rw_Name]);

                //C4_MPO
                l_Data = new TLib_ParameterData()
                {
                    rw_Name = TParamName.C4_MPO.ToString(),
                    rw_DisplayName = string.Format("{0} 4", Resources.rsMaximumPowerOutputAbbrev),
                    m_TestValues = new List<ushort> { 11, 11, 11, 11, 11 }, //85 dB
                    rw_Min = 0,
                    rw_Max = 11,
                    rw_Units = "dB",
                    rw_Index = 22,
                    m_ShipValues = new List<ushort> { 11, 11, 11, 11, 11 }, //85 dB
                    rw_DisplayValues = m_MPOLst,
                    rw_Direction = TParamDirection.kWriteOnly,
                    rw_LinkingType = TParamLinkType.kLinked,
                    rw_Value = (ushort)m_ParamMemory_Struct.C4_MPO[m_ActiveMemory]
                };
                // Channel 4, rw_Index 22. It keeps the same 0..11 range and the top-of-range
                // presets as the other channels.
                base.AddParameterSettings(l_Data, l_Params);
                l_Params["MPO"].ParameterItems.Add(l_Params[l_Data.rw_Name]);

                //C5_MPO
                l_Data = new TLib_ParameterData()
                {
                    rw_Name = TParamName.C5_MPO.ToString(),
                    rw_DisplayName = string.Format("{0} 5", Resources.rsMaximumPowerOutputAbbrev),
                    m_TestValues = new List<ushort> { 11, 11, 11, 11, 11 }, //85 dB
                    rw_Min = 0,
                    rw_Max = 11,
                    rw_Units = "dB",
                    rw_Index = 23,
                    m_ShipValues = new List<ushort> { 11, 11, 11, 11, 11 }, //85 dB
                    rw_DisplayValues = m_MPOLst,
                    rw_Direction = TParamDirection.kWriteOnly,
                    rw_LinkingType = TParamLinkType.kLinked,
                    rw_Value = (ushort)m_ParamMemory_Struct.C5_MPO[m_ActiveMemory]
                };
                // Channel 5, rw_Index 23, reading C5_MPO.
                base.AddParameterSettings(l_Data, l_Params);
                l_Params["MPO"].ParameterItems.Add(l_Params[l_Data.rw_Name]);

                //C6_MPO
                l_Data = new TLib_ParameterData()
                {
                    rw_Name = TParamName.C6_MPO.ToString(),
                    rw_DisplayName = string.Format("{0} 6", Resources.rsMaximumPowerOutputAbbrev),
                    m_TestValues = new List<ushort> { 11, 11, 11, 11, 11 }, //85 dB
                    rw_Min = 0,
                    rw_Max = 11,
                    rw_Units = "dB",
                    rw_Index = 24,
                    m_ShipValues = new List<ushort> { 11, 11, 11, 11, 11 }, //85 dB
                    rw_DisplayValues = m_MPOLst,
                    rw_Direction = TParamDirection.kWriteOnly,
                    rw_LinkingType = TParamLinkType.kLinked,
                    rw_Value = (ushort)m_ParamMemory_Struct.C6_MPO[m_ActiveMemory]
                };
                // Channel 6, rw_Index 24, is the last MPO channel. Index 25 starts the compression
                // ratio entries.
                base.AddParameterSettings(l_Data, l_Params);
                l_Params["MPO"].ParameterItems.Add(l_Params[l_Data.rw_Name]);


                //MPO_COMP_OUTLIM_RATIO_1
                l_Data = new TLib_ParameterData()
                {
                    rw_Name = TParamName.Ratio.ToString(),
                    rw_DisplayName = string.Format("{0} 1", Resources.rsCompressionRatioAbbrev),
                    m_TestValues = new List<ushort> { 8, 8, 8, 8, 0 }, //1:4.5, 1:4.5, 1:4.5, 1:4.5, 1:1 
                    rw_Min = 0,
                    rw_Max = 15,
                    rw_Units = "",
                    rw_Index = 25,
                    m_ShipValues = new List<ushort> { 8, 8, 8, 8, 0 }, //1:4.5, 1:4.5, 1:4.5, 1:4.5, 1:1
                    rw_DisplayValues = m_CompressionRatioLst,
                    rw_LinkingType = TParamLinkType.kLinked,
                    rw_Value = (ushort)m_ParamMemory_Struct.C1_Ratio[m_ActiveMemory]
                };
                // Registers the compression ratio group entry, with range 0..15 and
                // m_CompressionRatioLst labels. It reads C1_Ratio and shares rw_Index 25 with
                // channel 1. Across the channels the first four presets step down: 8 for channels
                // 1 and 2, 7 for channels 3 and 4, and 6 for channels 5 and 6. The fifth preset is
                // 0 for every channel.
                base.AddParameterSettings(l_Data, l_Params);

                //C1_Ratio
                l_Data = new TLib_ParameterData()
                {
                    rw_Name = TParamName.C1_Ratio.ToString(),
                    rw_DisplayName = string.Format("{0} 1", Resources.rsCompressionRatioAbbrev),
                    m_TestValues = new List<ushort> { 8, 8, 8, 8, 0 }, //1:4.5, 1:4.5, 1:4.5, 1:4.5, 1:1
                    rw_Min = 0,
                    rw_Max = 15,
                    rw_Units = "",
                    rw_Index = 25,
                    m_ShipValues = new List<ushort> { 8, 8, 8, 8, 0 }, //1:4.5, 1:4.5, 1:4.5, 1:4.5, 1:1
                    rw_DisplayValues = m_CompressionRatioLst,
                    rw_LinkingType = TParamLinkType.kLinked,
                    rw_Value = (ushort)m_ParamMemory_Struct.C1_Ratio[m_ActiveMemory]
                };
                // C1_Ratio duplicates the group entry, with the same presets of 8 and the same
                // C1_Ratio source, and becomes the first member of "Ratio".
                base.AddParameterSettings(l_Data, l_Params);
                // The literal "Ratio" must equal TParamName.Ratio.ToString(). The group has to be
                // registered before this lookup, as with the other groups.
                l_Params["Ratio"].ParameterItems.Add(l_Params[l_Data.rw_Name]);

                //C2_Ratio
                l_Data = new TLib_ParameterData()
                {
                    rw_Name = TParamName.C2_Ratio.ToString(),
                    rw_DisplayName = string.Format("{0} 2", Resources.rsCompressionRatioAbbrev),
                    m_TestValues = new List<ushort> { 8, 8, 8, 8, 0 }, //1:4.5, 1:4.5, 1:4.5, 1:4.5, 1:1
                    rw_Min = 0,
                    rw_Max = 15,
                    rw_Units = "",
                    rw_Index = 26,
                    m_ShipValues = new List<ushort> { 8, 8, 8, 8, 0 }, //1:4.5, 1:4.5, 1:4.5, 1:4.5, 1:1
                    rw_DisplayValues = m_CompressionRatioLst,
                    rw_LinkingType = TParamLinkType.kLinked,
                    rw_Value = (ushort)m_ParamMemory_Struct.C2_Ratio[m_ActiveMemory]
                };
                // Channel 2, rw_Index 26, keeps the presets of 8 used by channel 1.
                base.AddParameterSettings(l_Data, l_Params);
                l_Params["Ratio"].ParameterItems.Add(l_Params[l_Data.rw_Name]);

                //C3_Ratio
                l_Data = new TLib_ParameterData()
                {
                    rw_Name = TParamName.C3_Ratio.ToString(),
                    rw_DisplayName = string.Format("{0} 3", Resources.rsCompressionRatioAbbrev),
                    m_TestValues = new List<ushort> { 7, 7, 7, 7, 0 }, //1:4, 1:4, 1:4, 1:4, 1:1
                    rw_Min = 0,
                    rw_Max = 15,
                    rw_Units = "",
                    rw_Index = 27,
                    m_ShipValues = new List<ushort> { 7, 7, 7, 7, 0 }, //1:4, 1:4, 1:4, 1:4, 1:1
                    rw_DisplayValues = m_CompressionRatioLst,
                    rw_LinkingType = TParamLinkType.kLinked,
                    rw_Value = (ushort)m_ParamMemory_Struct.C3_Ratio[m_ActiveMemory]
                };
                // From channel 3, rw_Index 27, the first four presets drop from 8 to 7, while the
                // fifth stays 0.
                base.AddParameterSettings(l_Data, l_Params);
                l_Params["Ratio"].ParameterItems.Add(l_Params[l_Data.rw_Name]);

                //C4_Ratio
                l_Data = new TLib_ParameterData()
                {
                    rw_Name = TParamName.C4_Ratio.ToString(),
                    rw_DisplayName = string.Format("{0} 4", Resources.rsCompressionRatioAbbrev),
                    m_TestValues = new List<ushort> { 7, 7, 7, 7, 0 }, //1:4, 1:4, 1:4, 1:4, 1:1 
                    rw_Min = 0,
                    rw_Max = 15,
                    rw_Units = "",
                    rw_Index = 28,
                    m_ShipValues = new List<ushort> { 7, 7, 7, 7, 0 }, //1:4, 1:4, 1:4, 1:4, 1:1
                    rw_DisplayValues = m_CompressionRatioLst,
                    rw_LinkingType = TParamLinkType.kLinked,
                    rw_Value = (ushort)m_ParamMemory_Struct.C4_Ratio[m_ActiveMemory]
                };
                // Channel 4, rw_Index 28, shares channel 3's presets of 7.
                base.AddParameterSettings(l_Data, l_Params);
                l_Params["Ratio"].ParameterItems.Add(l_Params[l_Data.rw_Name]);

                //C5_Ratio
                l_Data = new TLib_ParameterData()
                {
                    rw_Name = TParamName.C5_Ratio.ToString(),
                    rw_DisplayName = string.Format("{0} 5", Resources.rsCompressionRatioAbbrev),
                    m_TestValues = new List<ushort> { 6, 6, 6, 6, 0 }, //1:3.5, 1:3.5, 1:3.5, 1:3.5, 1:1
                    rw_Min = 0,
                    rw_Max = 15,
                    rw_Units = "",
                    rw_Index = 29,
                    m_ShipValues = new List<ushort> { 6, 6, 6, 6, 0 }, //1:3.5, 1:3.5, 1:3.5, 1:3.5, 1:1
                    rw_DisplayValues = m_CompressionRatioLst,
                    rw_LinkingType = TParamLinkType.kLinked,
                    rw_Value = (ushort)m_ParamMemory_Struct.C5_Ratio[m_ActiveMemory]
                };
                // Channel 5, rw_Index 29, lowers the first four presets again, to 6.
                base.AddParameterSettings(l_Data, l_Params);
                l_Params["Ratio"].ParameterItems.Add(l_Params[l_Data.rw_Name]);

                //C6_Ratio
                l_Data = new TLib_ParameterData()
                {
                    rw_Name = TParamName.C6_Ratio.ToString(),
                    rw_DisplayName = string.Format("{0} 6", Resources.rsCompressionRatioAbbrev),
                    m_TestValues = new List<ushort> { 6, 6, 6, 6, 0 }, //1:3.5, 1:3.5, 1:3.5, 1:3.5, 1:1
                    rw_Min = 0,
                    rw_Max = 15,
                    rw_Units = "",
                    rw_Index = 30,
                    m_ShipValues = new List<ushort> { 6, 6, 6, 6, 0 }, //1:3.5, 1:3.5, 1:3.5, 1:3.5, 1:1
                    rw_DisplayValues = m_CompressionRatioLst,
                    rw_LinkingType = TParamLinkType.kLinked,
                    rw_Value = (ushort)m_ParamMemory_Struct.C6_Ratio[m_ActiveMemory]
                };
                // Channel 6, rw_Index 30, is the last ratio channel and keeps channel 5's presets
                // of 6.
                base.AddParameterSettings(l_Data, l_Params);
                l_Params["Ratio"].ParameterItems.Add(l_Params[l_Data.rw_Name]);

                //MPO_COMP_OUTLIM_KNEE_1
                l_Data = new TLib_ParameterData()
                {
                    rw_Name = TParamName.TK.ToString(),
                    rw_DisplayName = string.Format("{0} 1", Resources.rsThresholdKneepointAbbrev),
                    m_TestValues = new List<ushort> { 8, 8, 8, 8, 0 },
                    rw_Min = 0,
                    rw_Max = 15,
                    rw_Units = "dBSPL",
                    rw_Index = 31,
                    m_ShipValues = new List<ushort> { 8, 8, 8, 8, 0 },
                    rw_DisplayValues = m_CompressionTKLst,
                    rw_LinkingType = TParamLinkType.kLinked,
                    rw_Value = (ushort)m_ParamMemory_Struct.C1_TK[m_ActiveMemory]
                };
                // Registers the compression kneepoint group entry, with units "dBSPL", range 0..15
                // and m_CompressionTKLst labels. Its presets are 8 in the first four positions and
                // 0 in the fifth. It and all six channel entries pass BeforeSettingCRTK in the
                // fifth argument position, the slot the ExpTK entries use for
                // BeforeSettingExpansionTK.
                base.AddParameterSettings(l_Data, l_Params, null, null, BeforeSettingCRTK);

                //C1_TK
                l_Data = new TLib_ParameterData()
                {
                    rw_Name = TParamName.C1_TK.ToString(),
                    rw_DisplayName = string.Format("{0} 1", Resources.rsThresholdKneepointAbbrev),
                    m_TestValues = new List<ushort> { 8, 8, 8, 8, 0 },
                    rw_Min = 0,
                    rw_Max = 15,
                    rw_Units = "dBSPL",
                    rw_Index = 31,
                    m_ShipValues = new List<ushort> { 8, 8, 8, 8, 0 },
                    rw_DisplayValues = m_CompressionTKLst,
                    rw_LinkingType = TParamLinkType.kLinked,
                    rw_Value = (ushort)m_ParamMemory_Struct.C1_TK[m_ActiveMemory]
                };
                // C1_TK duplicates the group entry, including rw_Index 31 and the C1_TK source,
                // and is registered with the same callback.
                base.AddParameterSettings(l_Data, l_Params, null, null, BeforeSettingCRTK);
                // The literal "TK" must equal TParamName.TK.ToString() for this lookup to reach
                // the group registered above.
                l_Params["TK"].ParameterItems.Add(l_Params[l_Data.rw_Name]);

                //C2_TK
                l_Data = new TLib_ParameterData()
                {
                    rw_Name = TParamName.C2_TK.ToString(),
                    rw_DisplayName = string.Format("{0} 2", Resources.rsThresholdKneepointAbbrev),
                    m_TestValues = new List<ushort> { 8, 8, 8, 8, 0 },
                    rw_Min = 0,
                    rw_Max = 15,
                    rw_Units = "dBSPL",
                    rw_Index = 32,
                    m_ShipValues = new List<ushort> { 8, 8, 8, 8, 0 },
                    rw_DisplayValues = m_CompressionTKLst,
                    rw_LinkingType = TParamLinkType.kLinked,
                    rw_Value = (ushort)m_ParamMemory_Struct.C2_TK[m_ActiveMemory]
                };
                // Channel 2, rw_Index 32. Unlike the ratio channels, all six kneepoint channels
                // share the same presets.
                base.AddParameterSettings(l_Data, l_Params, null, null, BeforeSettingCRTK);
                l_Params["TK"].ParameterItems.Add(l_Params[l_Data.rw_Name]);

                //C3_TK
                l_Data = new TLib_ParameterData()
                {
                    rw_Name = TParamName.C3_TK.ToString(),
                    rw_DisplayName = string.Format("{0} 3", Resources.rsThresholdKneepointAbbrev),
                    m_TestValues = new List<ushort> { 8, 8, 8, 8, 0 },
                    rw_Min = 0,
                    rw_Max = 15,
                    rw_Units = "dBSPL",
                    rw_Index = 33,
                    m_ShipValues = new List<ushort> { 8, 8, 8, 8, 0 },
                    rw_DisplayValues = m_CompressionTKLst,
                    rw_LinkingType = TParamLinkType.kLinked,
                    rw_Value = (ushort)m_ParamMemory_Struct.C3_TK[m_ActiveMemory]
                };
                // Channel 3, rw_Index 33, with its value read from C3_TK.
                base.AddParameterSettings(l_Data, l_Params, null, null, BeforeSettingCRTK);
                l_Params["TK"].ParameterItems.Add(l_Params[l_Data.rw_Name]);

                //C4_TK
                l_Data = new TLib_ParameterData()
                {
                    rw_Name = TParamName.C4_TK.ToString(),
                    rw_DisplayName = string.Format("{0} 4", Resources.rsThresholdKneepointAbbrev),
                    m_TestValues = new List<ushort> { 8, 8, 8, 8, 0 },
                    rw_Min = 0,
                    rw_Max = 15,
                    rw_Units = "dBSPL",
                    rw_Index = 34,
                    m_ShipValues = new List<ushort> { 8, 8, 8, 8, 0 },
                    rw_DisplayValues = m_CompressionTKLst,
                    rw_LinkingType = TParamLinkType.kLinked,
                    rw_Value = (ushort)m_ParamMemory_Struct.C4_TK[m_ActiveMemory]
                };
                // Channel 4, rw_Index 34, with the same callback and range as the other channels.
                base.AddParameterSettings(l_Data, l_Params, null, null, BeforeSettingCRTK);
                l_Params["TK"].ParameterItems.Add(l_Params[l_Data.rw_Name]);

                //C5_TK
                l_Data = new TLib_ParameterData()
                {
                    rw_Name = TParamName.C5_TK.ToString(),
                    rw_DisplayName = string.Format("{0} 5", Resources.rsThresholdKneepointAbbrev),
                    m_TestValues = new List<ushort> { 8, 8, 8, 8, 0 },
                    rw_Min = 0,
                    rw_Max = 15,
                    rw_Units = "dBSPL",
                    rw_Index = 35,
                    m_ShipValues = new List<ushort> { 8, 8, 8, 8, 0 },
                    rw_DisplayValues = m_CompressionTKLst,
                    rw_LinkingType = TParamLinkType.kLinked,
                    rw_Value = (ushort)m_ParamMemory_Struct.C5_TK[m_ActiveMemory]
                };
                // Channel 5, rw_Index 35, reading C5_TK.
                base.AddParameterSettings(l_Data, l_Params, null, null, BeforeSettingCRTK);
                l_Params["TK"].ParameterItems.Add(l_Params[l_Data.rw_Name]);

                //C6_TK
                l_Data = new TLib_ParameterData()
                {
                    rw_Name = TParamName.C6_TK.ToString(),
                    rw_DisplayName = string.Format("{0} 6", Resources.rsThresholdKneepointAbbrev),
                    m_TestValues = new List<ushort> { 8, 8, 8, 8, 0 },
                    rw_Min = 0,
                    rw_Max = 15,
                    rw_Units = "dBSPL",
                    rw_Index = 36,
                    m_ShipValues = new List<ushort> { 8, 8, 8, 8, 0 },
                    rw_DisplayValues = m_CompressionTKLst,
                    rw_LinkingType = TParamLinkType.kLinked,
                    rw_Value = (ushort)m_ParamMemory_Struct.C6_TK[m_ActiveMemory]
                };
                // Channel 6, rw_Index 36, is the last grouped compression entry. The entries that
                // follow are standalone until the time-constant group.
                base.AddParameterSettings(l_Data, l_Params, null, null, BeforeSettingCRTK);
                l_Params["TK"].ParameterItems.Add(l_Params[l_Data.rw_Name]);


                //MPO_COMP_OUTLIM_ATTACK
                l_Data = new TLib_ParameterData()
                {
                    rw_Name = TParamName.Exp_Attack.ToString(),
                    rw_DisplayName = string.Format("{0} ({1})", Resources.rsAttack, Resources.rsExpansion),
                    m_TestValues = new List<ushort> { 2, 2, 2, 2, 0 }, //12 mSec, 12 mSec, 12 mSec, 12 mSec, 3 msec 
                    rw_Min = 0,
                    rw_Max = 7,
                    rw_Units = "mSec",
                    rw_Index = 37,
                    m_ShipValues = new List<ushort> { 2, 2, 2, 2, 0 }, //12 mSec, 12 mSec, 12 mSec, 12 mSec, 3 msec
                    rw_DisplayValues = new List<String>() { "3", "6", "12", "24", "48", "96", "192", "384" },
                    rw_LinkingType = TParamLinkType.kLinked,
                    rw_Value = (ushort)m_ParamMemory_Struct.Exp_Attack[m_ActiveMemory]

                };
                // A single expansion attack entry, with no group and no channels. Its eight inline
                // labels double at each step, so value i shows 3 × 2^i: 0 shows "3" and 5 shows 3
                // × 32 = 96. rw_Max 7 matches the eight strings; changing one without the other
                // would leave a value with no label or a label with no value.
                base.AddParameterSettings(l_Data, l_Params);

                //EAGC_Ratio_1
                l_Data = new TLib_ParameterData()
                {
                    rw_Name = TParamName.ExpRatio.ToString(),
                    rw_DisplayName = string.Format("{0} ({1})", Resources.rsExpansion, Resources.rsRatio),
                    m_TestValues = new List<ushort> { 0, 0, 0, 0, 0 }, //1 : 1.25 
                    rw_Min = 0,
                    rw_Max = 3,
                    rw_Units = "",
                    rw_Index = 38,
                    m_ShipValues = new List<ushort> { 0, 0, 0, 0, 0 }, //1 : 1.25
                    rw_DisplayValues = new List<String>() { "1 : 1.25", "1 : 1.50", "1 : 1.75", "1 : 2.00" },
                    rw_LinkingType = TParamLinkType.kLinked,
                    rw_Value = (ushort)m_ParamMemory_Struct.Exp_Ratio[m_ActiveMemory]
                };
                // Registers the expansion ratio group entry over four inline labels. rw_Max 3
                // gives each value 0..3 exactly one label. This entry and its child C1_ExpRatio
                // both read the Exp_Ratio array and both carry rw_Index 38.
                base.AddParameterSettings(l_Data, l_Params);

                //EAGC_Ratio_1
                l_Data = new TLib_ParameterData()
                {
                    rw_Name = TParamName.C1_ExpRatio.ToString(),
                    rw_DisplayName = string.Format("{0} ({1})", Resources.rsExpansion, Resources.rsRatio),
                    m_TestValues = new List<ushort> { 0, 0, 0, 0, 0 }, //1 : 1.25 
                    rw_Min = 0,
                    rw_Max = 3,
                    rw_Units = "",
                    rw_Index = 38,
                    m_ShipValues = new List<ushort> { 0, 0, 0, 0, 0 }, //1 : 1.25
                    rw_DisplayValues = new List<String>() { "1 : 1.25", "1 : 1.50", "1 : 1.75", "1 : 2.00" },
                    rw_LinkingType = TParamLinkType.kLinked,
                    rw_Value = (ushort)m_ParamMemory_Struct.Exp_Ratio[m_ActiveMemory]
                };
                // C1_ExpRatio is the group's only member. No C2 to C6 entries exist for the
                // expansion ratio, unlike the threshold, MPO, ratio and kneepoint groups.
                base.AddParameterSettings(l_Data, l_Params);
                // The literal "ExpRatio" has to equal TParamName.ExpRatio.ToString(). After this
                // append the group holds a single item.
                l_Params["ExpRatio"].ParameterItems.Add(l_Params[l_Data.rw_Name]);


                //MAX_PWR_OUTPUT_RELEASE_TIME_MS
                l_Data = new TLib_ParameterData()
                {
                    rw_Name = TParamName.Exp_Release.ToString(),
                    rw_DisplayName = string.Format("{0} ({1})", Resources.rsRelease, Resources.rsExpansion),
                    m_TestValues = new List<ushort> { 2, 2, 2, 2, 0 }, //120 mSec, 120 mSec, 120 mSec, 120 mSec, 30 msec 
                    rw_Min = 0,
                    rw_Max = 7,
                    rw_Units = "mSec",
                    rw_Index = 39,
                    m_ShipValues = new List<ushort> { 2, 2, 2, 2, 0 }, //120 mSec, 120 mSec, 120 mSec, 120 mSec, 30 msec
                    rw_DisplayValues = new List<String>() { "30", "60", "120", "240", "480", "960", "1920", "3840" },
                    rw_LinkingType = TParamLinkType.kLinked,
                    rw_Value = (ushort)m_ParamMemory_Struct.Exp_Release[m_ActiveMemory]
                };
                // Expansion release, with eight labels scaling as 30 × 2^i, from "30" at 0 to
                // "3840" at 7. For example, value 5 shows 30 × 32 = 960. rw_Max 7 matches the
                // eight strings, as it does for the attack entry.
                base.AddParameterSettings(l_Data, l_Params);


                //FeedbackCancelEnable
                l_Data = new TLib_ParameterData()
                {
                    rw_Name = TParamName.FBC_Enable.ToString(),
                    rw_DisplayName = Resources.rsFeedbackCancellation, //"Feedback Cancellation",
                    m_TestValues = new List<ushort> { 0, 0, 0, 0, 0 },
                    rw_Min = 0,
                    rw_Max = 1,
                    rw_Units = "",
                    rw_Index = 40,
                    m_ShipValues = new List<ushort> { 0, 0, 0, 0, 0 },
                    rw_DisplayValues = m_Boollst,
                    rw_Value = (ushort)m_ParamMemory_Struct.FBC_Enable[m_ActiveMemory]
                };
                // Feedback cancellation on or off, range 0..1 with m_Boollst labels. No
                // rw_LinkingType is set, so the entry keeps the default that TLib_ParameterData
                // gives. The noise reduction, preamp and time-constant entries below also leave it
                // unset.
                base.AddParameterSettings(l_Data, l_Params);

                //MicrophoneMode
                l_Data = new TLib_ParameterData()
                {
                    rw_Name = TParamName.Input_mux.ToString(),
                    rw_DisplayName = Resources.rsMicrophoneInput, // "Microphone Input",
                    m_TestValues = new List<ushort> { 0, 0, 0, 0, 0 },
                    rw_Min = 0,
                    rw_Units = "",
                    rw_Index = 41,
                    m_ShipValues = new List<ushort> { 0, 0, 0, 0, 0 },
                    rw_DisplayValues = new List<string>()
                    {
                        Resources.rsTelecoil, //"Telecoil Only"
                        Resources.rsMicrophoneAbbrev, //"Microphone Only"
                        Resources.rsDirectAudioInputDAIAbbrev, //"Direct Audio Input (DAI) Only"
                        Resources.rsRearMicOnly, //"Rear Mic Only" 
                        Resources.rsCardioid, //"Cardioid"
                        Resources.rsSuperCardioid, //"Super Cardioid"
                        Resources.rsHyperCardioid, //"Hyper Cardioid"
                        string.Format("{0} ({1})", Resources.rsAdaptiveDirectionalAbbrev, Resources.rsCardioid), //"Adaptive Directional (Cardioid)", 
                        string.Format("{0} ({1})", Resources.rsAdaptiveDirectionalAbbrev, Resources.rsSuperCardioid), //"Adaptive Directional (Super Cardioid)", 
                        string.Format("{0} ({1})", Resources.rsAdaptiveDirectionalAbbrev, Resources.rsHyperCardioid), //"Adaptive Directional (Hyper Cardioid)", 
                        Resources.rsMic2Telecoil, //"Mic 2 + Telecoil"
                        Resources.rsMic1DAI, //"Mic 1 + DAI"
                    },
                    rw_DisplayValuesIndex = new List<ushort>()
                    {
                        0, 1, 2, 3, 4, 5, 6, 7, 8, 9, 13, 14
                    }
                };

                // rw_Max is derived from the label count instead of a literal: 12 labels give 12 −
                // 1 = 11. That maximum is a position in the label list, not one of the numbers in
                // rw_DisplayValuesIndex. That list is paired with the labels by position:
                // positions 0..9 hold 0..9, and positions 10 and 11 hold 13 and 14, so 10, 11 and
                // 12 do not appear. Adding a label therefore needs a matching index entry so both
                // lists stay 12 long together.
                l_Data.rw_Max = (ushort)(l_Data.rw_DisplayValues.Count - 1); // Must be set after rw_DisplayValuesIndex is set

                // Of all the entries here, only this rw_Value is not cast straight from
                // m_ParamMemory_Struct. GetMicInputFilteredIndexValue receives the finished
                // record, so it runs after the labels, index list and rw_Max are in place, and
                // before registration, so the entry is added with its value already set.
                l_Data.rw_Value = GetMicInputFilteredIndexValue(l_Data);

                // The mic input entry passes the most callbacks of any entry here: null in the
                // third position, GetMicInput in the fourth, BeforeSettingMicInput in the fifth,
                // and AfterSettingMicInput in a sixth position that no other entry uses. It stays
                // outside any group. Its test and ship presets are 0 in all five positions.
                base.AddParameterSettings(l_Data, l_Params, null, GetMicInput, BeforeSettingMicInput, AfterSettingMicInput);


                //MatrixMixerControl
                l_Data = new TLib_ParameterData()
                {
                    rw_Name = TParamName.Matrix_gain.ToString(),
                    rw_DisplayName = Resources.rsGain,
                    m_TestValues = new List<ushort> { 7, 0xF, 0x11, 0x10, 0xC },
                    rw_Min = 0,
                    rw_Max = 47,
                    rw_Units = "dB",
                    rw_Index = 42,
                    m_ShipValues = new List<ushort> { 27, 27, 27, 27, 27 },
                    rw_DisplayValues = base.CreateItemsList(0, 47, 1, 47, true),
                    rw_Direction = TParamDirection.kReadWrite,
                    rw_LinkingType = TParamLinkType.kLinked,
                    rw_Value = (ushort)m_ParamMemory_Struct.matrix_gain[m_ActiveMemory]

                };
                // Matrix gain is the only entry that sets kReadWrite explicitly. Its range 0..47
                // matches the 0 and 47 passed to CreateItemsList. Its test presets differ from
                // position to position, while all five ship presets are 27.
                base.AddParameterSettings(l_Data, l_Params);

                //attack_BCI_by_MPO
                l_Data = new TLib_ParameterData()
                {
                    rw_Name = TParamName.MPO_Attack.ToString(),
                    rw_DisplayName = string.Format("{0} ({1}) ", Resources.rsAttack ,Resources.rsMPO),
                    m_TestValues = new List<ushort> { 1, 1, 1, 1, 1 },
                    rw_Min = 0,
                    rw_Max = 3,
                    rw_Units = "msec",
                    rw_Index = 43,
                    m_ShipValues = new List<ushort> { 1, 1, 1, 1, 1 },
                    rw_DisplayValues = new List<String>() { "2", "5", "10", "20" },
                    rw_LinkingType = TParamLinkType.kLinked,
                    rw_Value = (ushort)m_ParamMemory_Struct.MPO_Attack[m_ActiveMemory]
                };
                // MPO attack, with four inline labels for rw_Max 3, so value 0 shows "2" and the
                // preset 1 shows "5". Unlike the MPO release entry below, it keeps the default
                // direction instead of kWriteOnly.
                base.AddParameterSettings(l_Data, l_Params);


                //release_BCI_by_MPO
                l_Data = new TLib_ParameterData()
                {
                    rw_Name = TParamName.MPO_Release.ToString(),
                    rw_DisplayName = string.Format("{0} ({1}) ", Resources.rsRelease , Resources.rsMPO),
                    m_TestValues = new List<ushort> { 1, 1, 1, 1, 1 },
                    rw_Min = 0,
                    rw_Max = 3,
                    rw_Units = "msec",
                    rw_Index = 44,
                    m_ShipValues = new List<ushort> { 1, 1, 1, 1, 1 },
                    rw_DisplayValues = new List<String>() { "30", "60", "120", "240" },
                    rw_Direction = TParamDirection.kWriteOnly,
                    rw_LinkingType = TParamLinkType.kLinked,
                    rw_Value = (ushort)m_ParamMemory_Struct.MPO_Release[m_ActiveMemory]
                };
                // MPO release is kWriteOnly, like the MPO channel entries. Its labels double per
                // step as 30 × 2^i for i from 0 to 3, so the preset 1 shows "60" and the maximum 3
                // shows "240".
                base.AddParameterSettings(l_Data, l_Params);


                //Noise_Reduction
                l_Data = new TLib_ParameterData()
                {
                    rw_Name = TParamName.Noise_Reduction.ToString(),
                    rw_DisplayName = Resources.rsNoiseReduction,
                    m_TestValues = new List<ushort> { 0, 0, 0, 0, 0 },
                    rw_Min = 0,
                    rw_Max = 3,
                    rw_Units = "dB",
                    rw_Index = 45,
                    m_ShipValues = new List<ushort> { 0, 0, 0, 0, 0 },
                    rw_DisplayValues = m_NoiseReductionLst,
                    rw_Value = (ushort)m_ParamMemory_Struct.Noise_Reduction[m_ActiveMemory]
                };
                // Noise reduction, range 0..3 with m_NoiseReductionLst labels and presets of 0 in
                // all five positions. It is a standalone entry with no callbacks and no group.
                base.AddParameterSettings(l_Data, l_Params);

                //PreampGain0
                l_Data = new TLib_ParameterData()
                {
                    rw_Name = TParamName.Preamp_gain0.ToString(),
                    rw_DisplayName = string.Format("{0} 0", Resources.rsPreampGain),
                    m_TestValues = new List<ushort> { 4, 4, 4, 4, 4 },
                    rw_Min = 0,
                    rw_Max = 7,
                    rw_Units = "dB",
                    rw_Index = 46,
                    m_ShipValues = new List<ushort> { 4, 4, 4, 4, 4 },
                    rw_DisplayValues = m_PreampGainLst,
                    rw_Value = (ushort)m_ParamMemory_Struct.preamp_gain0[m_ActiveMemory]
                };
                // Preamp gain 0, range 0..7 with m_PreampGainLst labels and preset 4 everywhere,
                // reading preamp_gain0 for the active memory. It is standalone, like preamp gain 1
                // below.
                base.AddParameterSettings(l_Data, l_Params);

                //PreampGain1
                l_Data = new TLib_ParameterData()
                {
                    rw_Name = TParamName.Preamp_gain1.ToString(),
                    rw_DisplayName = string.Format("{0} 1", Resources.rsPreampGain),
                    m_TestValues = new List<ushort> { 4, 4, 4, 4, 4 },
                    rw_Min = 0,
                    rw_Max = 7,
                    rw_Units = "dB",
                    rw_Index = 47,
                    m_ShipValues = new List<ushort> { 4, 4, 4, 4, 4 },
                    rw_DisplayValues = m_PreampGainLst,
                    rw_Value = (ushort)m_ParamMemory_Struct.preamp_gain1[m_ActiveMemory]
                };
                // Preamp gain 1 matches preamp gain 0 except for its label, its rw_Index of 47 and
                // its source array, preamp_gain1.
                base.AddParameterSettings(l_Data, l_Params);

                // Time Constants
                l_Data = new TLib_ParameterData()
                {
                    rw_Name = TParamName.TimeConstants.ToString(),
                    rw_DisplayName = string.Format("{0} 1", Resources.rsTimeConstants),
                    m_TestValues = new List<ushort> { 2, 2, 2, 2, 2 },
                    rw_Min = 0,
                    rw_Max = 8,
                    rw_Units = "msec",
                    rw_Index = 48,
                    m_ShipValues = new List<ushort> { 2, 2, 2, 2, 2 },
                    rw_DisplayValues = m_TimeConstantsLst,
                    rw_DisplayValuesIndex = new List<ushort>() { 1, 4, 7 },
                    rw_Value = GetTimeConstVal(m_ParamMemory_Struct.TimeConstants1[m_ActiveMemory])
                };
                // Registers the time-constant group entry. Its rw_Value passes the stored
                // TimeConstants1 value through GetTimeConstVal instead of casting it directly, and
                // all six members use the same conversion on their own arrays. rw_Max is 8, while
                // rw_DisplayValuesIndex lists only 1, 4 and 7 against m_TimeConstantsLst.
                base.AddParameterSettings(l_Data, l_Params);

                // Time constants
                l_Data = new TLib_ParameterData()
                {
                    rw_Name = TParamName.TimeConstants1.ToString(),
                    rw_DisplayName = string.Format("{0} 1", Resources.rsTimeConstants),
                    m_TestValues = new List<ushort> { 2, 2, 2, 2, 2 },
                    rw_Min = 0,
                    rw_Max = 8,
                    rw_Units = "msec",
                    rw_Index = 48,
                    m_ShipValues = new List<ushort> { 2, 2, 2, 2, 2 },
                    rw_DisplayValues = m_TimeConstantsLst,
                    rw_DisplayValuesIndex = new List<ushort>() { 1, 4, 7 },
                    rw_Value = GetTimeConstVal(m_ParamMemory_Struct.TimeConstants1[m_ActiveMemory])
                };
                // TimeConstants1 duplicates the group entry, with the same label, rw_Index 48 and
                // source array, and becomes the group's first member.
                base.AddParameterSettings(l_Data, l_Params);

                // The literal "TimeConstants" has to equal TParamName.TimeConstants.ToString(),
                // under which the group was registered two registrations earlier.
                l_Params["TimeConstants"].ParameterItems.Add(l_Params[l_Data.rw_Name]);


                // Time Constants 2_bilevel
                l_Data = new TLib_ParameterData()
                {
                    rw_Name = TParamName.TimeConstants2.ToString(),
                    rw_DisplayName = string.Format("{0} 2", Resources.rsTimeConstants),
                    m_TestValues = new List<ushort> { 2, 2, 2, 2, 2 },
                    rw_Min = 0,
                    rw_Max = 8,
                    rw_Units = "msec",
                    rw_Index = 49,
                    m_ShipValues = new List<ushort> { 2, 2, 2, 2, 2 },
                    rw_DisplayValues = m_TimeConstantsLst,
                    rw_DisplayValuesIndex = new List<ushort>() { 1, 4, 7 },
                    rw_Value = GetTimeConstVal(m_ParamMemory_Struct.TimeConstants2[m_ActiveMemory])
                };
                // Channel 2 converts TimeConstants2 through GetTimeConstVal and takes rw_Index 49.
                // It keeps the same restricted index list, 1, 4 and 7.
                base.AddParameterSettings(l_Data, l_Params);
                // Appended right after registration, as for every member. A member registered but
                // not appended would stay in l_Params without belonging to the group.
                l_Params["TimeConstants"].ParameterItems.Add(l_Params[l_Data.rw_Name]);

                // Time constants
                l_Data = new TLib_ParameterData()
                {
                    rw_Name = TParamName.TimeConstants3.ToString(),
                    rw_DisplayName = string.Format("{0} 3", Resources.rsTimeConstants),
                    m_TestValues = new List<ushort> { 2, 2, 2, 2, 2 },
                    rw_Min = 0,
                    rw_Max = 8,
                    rw_Units = "msec",
                    rw_Index = 50,
                    m_ShipValues = new List<ushort> { 2, 2, 2, 2, 2 },
                    rw_DisplayValues = m_TimeConstantsLst,
                    rw_DisplayValuesIndex = new List<ushort>() { 1, 4, 7 },
                    rw_Value = GetTimeConstVal(m_ParamMemory_Struct.TimeConstants3[m_ActiveMemory])
                };
                // Channel 3, rw_Index 50, with its value from TimeConstants3 for the active
                // memory.
                base.AddParameterSettings(l_Data, l_Params);

                l_Params["TimeConstants"].ParameterItems.Add(l_Params[l_Data.rw_Name]);


                //Time constants
                l_Data = new TLib_ParameterData()
                {
                    rw_Name = TParamName.TimeConstants4.ToString(),
                    rw_DisplayName = string.Format("{0} 4", Resources.rsTimeConstants),
                    m_TestValues = new List<ushort> { 2, 2, 2, 2, 2 },
                    rw_Min = 0,
                    rw_Max = 8,
                    rw_Units = "msec",
                    rw_Index = 51,
                    m_ShipValues = new List<ushort> { 2, 2, 2, 2, 2 },
                    rw_DisplayValues = m_TimeConstantsLst,
                    rw_DisplayValuesIndex = new List<ushort>() { 1, 4, 7 },
                    rw_Value = GetTimeConstVal(m_ParamMemory_Struct.TimeConstants4[m_ActiveMemory])
                };
                // Channel 4, rw_Index 51, with the same presets of 2 and range 0..8 as the other
                // members.
                base.AddParameterSettings(l_Data, l_Params);

                l_Params["TimeConstants"].ParameterItems.Add(l_Params[l_Data.rw_Name]);

                //Time constants
                l_Data = new TLib_ParameterData()
                {
                    rw_Name = TParamName.TimeConstants5.ToString(),
                    rw_DisplayName = string.Format("{0} 5", Resources.rsTimeConstants),
                    m_TestValues = new List<ushort> { 2, 2, 2, 2, 2 },
                    rw_Min = 0,
                    rw_Max = 8,
                    rw_Units = "msec",
                    rw_Index = 52,
                    m_ShipValues = new List<ushort> { 2, 2, 2, 2, 2 },
                    rw_DisplayValues = m_TimeConstantsLst,
                    rw_DisplayValuesIndex = new List<ushort>() { 1, 4, 7 },
                    rw_Value = GetTimeConstVal(m_ParamMemory_Struct.TimeConstants5[m_ActiveMemory])
                };
                // Channel 5, rw_Index 52, converting TimeConstants5.
                base.AddParameterSettings(l_Data, l_Params);
                l_Params["TimeConstants"].ParameterItems.Add(l_Params[l_Data.rw_Name]);

                // Time constants
                l_Data = new TLib_ParameterData()
                {
                    rw_Name = TParamName.TimeConstants6.ToString(),
                    rw_DisplayName = string.Format("{0} 6", Resources.rsTimeConstants),
                    m_TestValues = new List<ushort> { 2, 2, 2, 2, 2 },
                    rw_Min = 0,
                    rw_Max = 8,
                    rw_Units = "msec",
                    rw_Index = 53,
                    m_ShipValues = new List<ushort> { 2, 2, 2, 2, 2 },
                    rw_DisplayValues = m_TimeConstantsLst,
                    rw_DisplayValuesIndex = new List<ushort>() { 1, 4, 7 },
                    rw_Value = GetTimeConstVal(m_ParamMemory_Struct.TimeConstants6[m_ActiveMemory])
                };
                // Channel 6, rw_Index 53, is the last grouped entry. After its append,
                // "TimeConstants" holds six members in channel order.
                base.AddParameterSettings(l_Data, l_Params);
                l_Params["TimeConstants"].ParameterItems.Add(l_Params[l_Data.rw_Name]);

                //Volume_Control 
                l_Data = new TLib_ParameterData()
                {
                    rw_Name = TParamName.VC_Pos.ToString(),
                    rw_DisplayName = Resources.rsVolumeControlPositionAbbrev,
                    m_TestValues = new List<ushort> { 0 },
                    rw_Min = 0,
                    rw_Max = 31,
                    rw_Units = "",
                    rw_Index = 54,
                    m_ShipValues = new List<ushort> { 0 },
                    rw_Value = (ushort)m_ParamMemory_Struct.VcPosition
                };
                // Volume control position is the only entry not indexed by m_ActiveMemory. It
                // reads the single VcPosition value and carries one test preset and one ship
                // preset instead of five. Its range is 0..31. It passes SetActiveVCPosition in the
                // third argument position, which every other entry either leaves null or omits.
                base.AddParameterSettings(l_Data, l_Params, SetActiveVCPosition);

                // Reached only when every registration and group append has succeeded. The list
                // then holds the entries registered in this method, with rw_Index running from 1
                // to 54 and each group sharing its index with its first member.
                return l_Params;
            }
            catch (Exception ex)
            {

                // Logs the exception with the method name and a fixed log file name. The exception
                // is not rethrown.
                TAppLog.LogException("TAudion6.SetMemoryParameters", ex, "JALTENIX.Log.txt");
                // Callers get null on any failure instead of a partial list, so they must check
                // for null before using the result. Entries registered before the failure are
                // dropped along with l_Params.
                return null;
            }
        }
    }
}
