/*
 * Builds the configuration parameter list for the TSpinNR circuit: it refreshes the device
 * configuration with Lib_GetConfig, then reads each field of m_ParamConfig_Struct into a
 * TLib_ParameterData entry and registers it through AddParameterSettings. Thirty-nine entries are
 * added with rw_Index running from 0 to 38 without gaps, each with rw_Min 0, TParamType.Config,
 * and single-element test and ship lists that hold the same value. A few values pass through
 * converters such as GetMaxMemory, GetExternalVC, GetAutoTelecoilMemory and GetTimeConstVal rather
 * than a plain cast. Five entries attach pre- or post-condition handlers. The method also updates
 * m_AutoTelecoilMemory and m_ParametersMemory as side effects, and returns null on any exception.
 */
using System;
using System.Collections.Generic;
using JALTENIX.App.Localization;
using JALTENIX.App.Types;
using JALTENIX.Instrument.Circuit.Ellevel.Base;
using JALTENIX.App.Logging;

namespace JALTENIX.Instrument.Circuit.Ellevel.SpinNR
{
    public partial class TSpinNR : TEllevelBase
    {
        /// <summary>
        /// Returns a new TParameterList on each call, filled in a fixed order from the current
        /// contents of m_ParamConfig_Struct. Callers must treat a null result as failure, because
        /// every exception is caught below.
        /// </summary>
        private TParameterList SetConfigParameters(TProductStyleInfo a_ProductStyleInfo)
        {
            // A single try block covers the refresh, the construction of every entry and the name
            // lookup near the end. If any step throws, the list built so far is discarded and the
            // caller gets null, not a partial list.
            try
            {
                // Each AddParameterSettings call below receives this list and the entry being
                // registered. The lookup by name after TimeConstants depends on the list holding
                // entries under their rw_Name.
                TParameterList lstParams = new TParameterList();
                // This runs before any field of m_ParamConfig_Struct is read, so every rw_Value
                // below reflects whatever state this call leaves in the struct. Moving it lower
                // would let earlier entries pick up stale values.
                Lib_GetConfig();
                // The program count is the only entry whose range and defaults depend on
                // m_MaxMemoriesSupported. For example, with m_MaxMemoriesSupported = 4, rw_Max is
                // 3, the test and ship values are both 3, and CreateItemsList is called as (1, 4,
                // 1, 3, false). The stored struct value is not cast directly; it goes through
                // GetMaxMemory.
                TLib_ParameterData parameter = new TLib_ParameterData
                {
                    rw_Name = (TParamName.number_of_programs).ToString(),
                    rw_DisplayName = Resources.rsNumberOfPrograms,
                    m_TestValues = new List<ushort>() { (ushort)(m_MaxMemoriesSupported - 1) },
                    rw_Min = 0,
                    rw_Max = (ushort)(m_MaxMemoriesSupported - 1),
                    rw_Units = "",
                    rw_Index = 0,
                    rw_LinkingType = TParamLinkType.Relative,
                    m_ShipValues = new List<UInt16>() { (ushort)(m_MaxMemoriesSupported - 1) },
                    rw_DisplayValues = CreateItemsList(1, m_MaxMemoriesSupported, 1, (ushort)(m_MaxMemoriesSupported - 1), false),
                    rw_ParameterType = TParamType.Config,
                    rw_Value = GetMaxMemory(m_ParamConfig_Struct.number_of_programs),
                };
                // In simulation, before session parameters have been loaded,
                // number_of_programs is overwritten with the value just read through GetMaxMemory,
                // so the struct and the parameter start out equal. Once
                // m_SessionConfigParametersLoaded is set, or for any other interface, the struct
                // is left as read.
                if (m_ProgIntfaceType == TProgInterfaceType.Simulation && !m_SessionConfigParametersLoaded)
                    m_ParamConfig_Struct.number_of_programs = (short)parameter.rw_Value;

                // Registered with a pre-condition handler, BeforeSettingNumberOfPrograms, and a
                // post-condition handler, AfterSettingMaxMemory. The two null arguments before
                // them are passed as null by every call in this method.
                AddParameterSettings(parameter, lstParams, null, null,
                    new TParameter.OnPreConditionHandler(BeforeSettingNumberOfPrograms),
                    new TParameter.OnPostConditionHandler(AfterSettingMaxMemory));

                // The `parameter` variable is reassigned to a fresh object for each entry. Later
                // assignments therefore never touch an entry that has already been registered. The
                // value comes from VC_MAP through GetExternalVC, and the two display strings, off
                // and on, line up with the 0 to 1 range.
                parameter = new TLib_ParameterData
                {
                    rw_Name = (TParamName.ExternalVC).ToString(),
                    rw_DisplayName = Resources.rsExternalVolumeControlAbbrev,
                    m_TestValues = new List<ushort>() { 0 },
                    rw_Min = 0,
                    rw_Max = 1,
                    rw_Units = "",
                    rw_Index = (ushort)(1),
                    m_ShipValues = new List<UInt16>() { (ushort)0 },
                    rw_ParameterType = TParamType.Config,
                    rw_DisplayValues = new List<string>() { Resources.rsOff, Resources.rsOn },
                    rw_Value = GetExternalVC(m_ParamConfig_Struct.VC_MAP)
                };
                // Like the program count, this entry has both a pre-condition handler and a
                // post-condition handler. All other entries up to the auto telecoil memory are
                // registered without handlers.
                AddParameterSettings(parameter, lstParams, null, null, new TParameter.OnPreConditionHandler(BeforeSettingExternalVC),
                    new TParameter.OnPostConditionHandler(AfterSettingExternalVC));

                // The range is 0 to 4, five steps, labelled from the shared m_VC_RangeLst with
                // unit "dB". The stored VC_Range value is cast directly to ushort with no
                // conversion helper.
                parameter = new TLib_ParameterData
                {
                    rw_Name = TParamName.VC_Range.ToString(),
                    rw_DisplayName = Resources.rsVolumeControlRangeAbbrev,
                    m_TestValues = new List<ushort>() { 0 },
                    rw_Min = 0,
                    rw_Max = 4,
                    rw_Units = "dB",
                    rw_Index = (ushort)2,
                    m_ShipValues = new List<UInt16>() { (ushort)0 },
                    rw_ParameterType = TParamType.Config,
                    rw_DisplayValues = m_VC_RangeLst,
                    rw_Value = (ushort)m_ParamConfig_Struct.VC_Range,
                };
                // Registered with no handlers, so changing this value runs no extra logic from
                // this class at registration.
                AddParameterSettings(parameter, lstParams, null, null, null, null);
                // No rw_DisplayValues is set here, unlike the neighbouring entries. The range of 0
                // to 31 gives 32 positions.
                parameter = new TLib_ParameterData
                {
                    rw_Name = (TParamName.VC_Pos).ToString(),
                    rw_DisplayName = Resources.rsVolumeControlPositionAbbrev,
                    m_TestValues = new List<ushort>() { 0 },
                    rw_Min = 0,
                    rw_Max = 31,
                    rw_Units = "",
                    rw_Index = 3,
                    m_ShipValues = new List<UInt16>() { (ushort)0 },
                    rw_ParameterType = TParamType.Config,
                    rw_Value = (ushort)m_ParamConfig_Struct.VC_pos
                };
                AddParameterSettings(parameter, lstParams, null, null, null, null);
                // The threshold kneepoint, high cut, low cut and MPO entries follow one pattern.
                // Each has a range of 0 to 4, default 0, no display list, no handlers, and takes
                // the matching *_MAP field of the struct unchanged.
                parameter = new TLib_ParameterData
                {
                    rw_Name = (TParamName.TK_MAP).ToString(),
                    rw_DisplayName = Resources.rsThresholdKneepointAbbrev,
                    m_TestValues = new List<ushort>() { 0 },
                    rw_Min = 0,
                    rw_Max = 4,
                    rw_Units = "",
                    rw_Index = 4,
                    m_ShipValues = new List<UInt16>() { (ushort)0 },
                    rw_ParameterType = TParamType.Config,
                    rw_Value = (ushort)m_ParamConfig_Struct.TK_MAP,

                };
                AddParameterSettings(parameter, lstParams, null, null, null, null);
                // High cut, index 5, is read straight from HC_MAP.
                parameter = new TLib_ParameterData
                {
                    rw_Name = (TParamName.HC_MAP).ToString(),
                    rw_DisplayName = Resources.rsHighCut,
                    m_TestValues = new List<ushort>() { 0 },
                    rw_Min = 0,
                    rw_Max = 4,
                    rw_Units = "",
                    rw_Index = 5,
                    m_ShipValues = new List<UInt16>() { (ushort)0 },
                    rw_ParameterType = TParamType.Config,
                    rw_Value = (ushort)m_ParamConfig_Struct.HC_MAP,
                };
                AddParameterSettings(parameter, lstParams, null, null, null, null);
                // Low cut, index 6, is read straight from LC_MAP.
                parameter = new TLib_ParameterData
                {
                    rw_Name = (TParamName.LC_MAP).ToString(),
                    rw_DisplayName = Resources.rsLowCut,
                    m_TestValues = new List<ushort>() { 0 },
                    rw_Min = 0,
                    rw_Max = 4,
                    rw_Units = "",
                    rw_Index = 6,
                    m_ShipValues = new List<UInt16>() { (ushort)0 },
                    rw_ParameterType = TParamType.Config,
                    rw_Value = (ushort)m_ParamConfig_Struct.LC_MAP,
                };
                AddParameterSettings(parameter, lstParams, null, null, null, null);
                // The parameter is named MPO, but its value comes from the struct field MPO_MAP.
                parameter = new TLib_ParameterData
                {
                    rw_Name = (TParamName.MPO).ToString(),
                    rw_DisplayName = Resources.rsMPO,
                    m_TestValues = new List<ushort>() { 0 },
                    rw_Min = 0,
                    rw_Max = 4,
                    rw_Units = "",
                    rw_Index = 7,
                    m_ShipValues = new List<UInt16>() { (ushort)0 },
                    rw_ParameterType = TParamType.Config,
                    rw_Value = (ushort)m_ParamConfig_Struct.MPO_MAP,
                };
                AddParameterSettings(parameter, lstParams, null, null, null, null);
                // The three trimmer direction entries share m_TrimmerDirectionLst for their
                // labels. They differ only in the number passed to string.Format, in rw_Index (8
                // to 10) and in the struct field they read. Each has a range of 0 to 1.
                parameter = new TLib_ParameterData
                {
                    rw_Name = (TParamName.T1_DIR).ToString(),
                    rw_DisplayName = string.Format(Resources.rsTrimmerXDirection, 1),
                    m_TestValues = new List<ushort>() { 0 },
                    rw_Min = 0,
                    rw_Max = 1,
                    rw_Units = "",
                    rw_Index = 8,
                    m_ShipValues = new List<UInt16>() { (ushort)(0) },
                    rw_ParameterType = TParamType.Config,
                    rw_Value = (ushort)m_ParamConfig_Struct.T1_DIR,
                    rw_DisplayValues = m_TrimmerDirectionLst
                };
                AddParameterSettings(parameter, lstParams, null, null, null, null);
                // Trimmer 2 direction, index 9, uses the same 0 to 1 range and shared label list
                // as trimmer 1.
                parameter = new TLib_ParameterData
                {
                    rw_Name = (TParamName.T2_DIR).ToString(),
                    rw_DisplayName = string.Format(Resources.rsTrimmerXDirection, 2),
                    m_TestValues = new List<ushort>() { 0 },
                    rw_Min = 0,
                    rw_Max = 1,
                    rw_Units = "",
                    rw_Index = 9,
                    m_ShipValues = new List<UInt16>() { (ushort)(0) },
                    rw_ParameterType = TParamType.Config,
                    rw_Value = (ushort)m_ParamConfig_Struct.T2_DIR,
                    rw_DisplayValues = m_TrimmerDirectionLst
                };
                AddParameterSettings(parameter, lstParams, null, null, null, null);
                // Trimmer 3 direction, index 10, completes the run of three direction entries.
                parameter = new TLib_ParameterData
                {
                    rw_Name = (TParamName.T3_DIR).ToString(),
                    rw_DisplayName = string.Format(Resources.rsTrimmerXDirection, 3),
                    m_TestValues = new List<ushort>() { 0 },
                    rw_Min = 0,
                    rw_Max = 1,
                    rw_Units = "",
                    rw_Index = 10,
                    m_ShipValues = new List<UInt16>() { (ushort)(0) },
                    rw_ParameterType = TParamType.Config,
                    rw_Value = (ushort)m_ParamConfig_Struct.T3_DIR,
                    rw_DisplayValues = m_TrimmerDirectionLst
                };
                AddParameterSettings(parameter, lstParams, null, null, null, null);
                // One of the few entries whose test and ship value is not 0; both are 4, the top
                // of the 0 to 4 range. The stored CoilPGM field is converted by
                // GetAutoTelecoilMemory instead of being cast.
                parameter = new TLib_ParameterData
                {
                    rw_Name = (TParamName.AutoTeleCoilMemory).ToString(),
                    rw_DisplayName = Resources.rsAutoTelecoilMemory,
                    m_TestValues = new List<ushort>() { 4 },
                    rw_Min = 0,
                    rw_Max = 4,
                    rw_Units = "",
                    rw_Index = 11,
                    m_ShipValues = new List<UInt16>() { 4 },
                    rw_ParameterType = TParamType.Config,
                    rw_DisplayValues = m_CoilPGMLst,
                    rw_Value = GetAutoTelecoilMemory(m_ParamConfig_Struct.CoilPGM)
                };
                // The converted value is cached in m_AutoTelecoilMemory before registration. The
                // field therefore matches this entry's starting value, not the raw CoilPGM field.
                m_AutoTelecoilMemory = parameter.rw_Value;
                // Only a post-condition handler is attached here, AfterSettingAutoTcoilMemory;
                // there is no pre-condition check.
                AddParameterSettings(parameter, lstParams, null, null, null, new TParameter.OnPostConditionHandler(AfterSettingAutoTcoilMemory));
                // The range of 0 to 255 fits one byte, and the test and ship values are both 14.
                // No display list is set. Registration below attaches the AfterSettingManf_ID
                // post-condition handler.
                parameter = new TLib_ParameterData
                {
                    rw_Name = (TParamName.MANF_ID).ToString(),
                    rw_DisplayName = Resources.rsManufacturerID,
                    m_TestValues = new List<ushort>() { 14 },
                    rw_Min = 0,
                    rw_Max = 255,
                    rw_Units = "",
                    rw_Index = 12,
                    m_ShipValues = new List<UInt16>() { 14 },
                    rw_ParameterType = TParamType.Config,
                    rw_Value = (ushort)m_ParamConfig_Struct.MANF_ID,
                };
                AddParameterSettings(parameter, lstParams, null, null, null, new TParameter.OnPostConditionHandler(AfterSettingManf_ID));
                // Output mode defaults to 1 for both test and ship values, unlike the switch tone
                // and low battery entries that follow, which default to 0. The struct field read
                // is OutMode.
                parameter = new TLib_ParameterData
                {
                    rw_Name = (TParamName.Out_Mode).ToString(),
                    rw_DisplayName = Resources.rsOutputMode,
                    m_TestValues = new List<ushort>() { 1 },
                    rw_Min = 0,
                    rw_Max = 1,
                    rw_Units = "",
                    rw_Index = 13,
                    m_ShipValues = new List<UInt16>() { (ushort)1 },
                    rw_ParameterType = TParamType.Config,
                    rw_DisplayValues = new List<string>() { Resources.rsOff, Resources.rsOn },
                    rw_Value = (ushort)m_ParamConfig_Struct.OutMode
                };
                AddParameterSettings(parameter, lstParams, null, null, null, null);
                // Switch tone is an off/on entry, index 14, with a default of 0.
                parameter = new TLib_ParameterData
                {
                    rw_Name = (TParamName.Switch_Tone).ToString(),
                    rw_DisplayName = Resources.rsSwitchTone,
                    m_TestValues = new List<ushort>() { 0 },
                    rw_Min = 0,
                    rw_Max = 1,
                    rw_Units = "",
                    rw_Index = 14,
                    m_ShipValues = new List<UInt16>() { (ushort)0 },
                    rw_ParameterType = TParamType.Config,
                    rw_DisplayValues = new List<string>() { Resources.rsOff, Resources.rsOn },
                    rw_Value = (ushort)m_ParamConfig_Struct.Switch_Tone
                };
                AddParameterSettings(parameter, lstParams, null, null, null, null);
                // Low battery warning is an off/on entry, index 15, with a default of 0.
                parameter = new TLib_ParameterData
                {
                    rw_Name = (TParamName.Low_Batt_Warning).ToString(),
                    rw_DisplayName = Resources.rsLowBatteryWarning,
                    m_TestValues = new List<ushort>() { 0 },
                    rw_Min = 0,
                    rw_Max = 1,
                    rw_Units = "",
                    rw_Index = 15,
                    m_ShipValues = new List<UInt16>() { 0 },
                    rw_ParameterType = TParamType.Config,
                    rw_DisplayValues = new List<string>() { Resources.rsOff, Resources.rsOn },
                    rw_Value = (ushort)m_ParamConfig_Struct.Low_Batt_Warning,
                };
                AddParameterSettings(parameter, lstParams, null, null, null, null);
                // The range is 0 to 3, four steps, with unit "Hz" and labels from
                // m_Tone_FrequencyLst. The stored value is used unchanged.
                parameter = new TLib_ParameterData
                {
                    rw_Name = (TParamName.Tone_Frequency).ToString(),
                    rw_DisplayName = Resources.rsToneFrequency,
                    m_TestValues = new List<ushort>() { 0 },
                    rw_Min = 0,
                    rw_Max = 3,
                    rw_Units = "Hz",
                    rw_Index = 16,
                    m_ShipValues = new List<UInt16>() { (ushort)0 },
                    rw_ParameterType = TParamType.Config,
                    rw_DisplayValues = m_Tone_FrequencyLst,
                    rw_Value = (ushort)m_ParamConfig_Struct.Tone_Frequency,
                };
                AddParameterSettings(parameter, lstParams, null, null, null, null);
                // Also a range of 0 to 3, with the combined unit string "dB/dBSPL" and labels from
                // m_Tone_LevelLst.
                parameter = new TLib_ParameterData
                {
                    rw_Name = (TParamName.Tone_Level).ToString(),
                    rw_DisplayName = Resources.rsToneLevel,
                    m_TestValues = new List<ushort>() { 0 },
                    rw_Min = 0,
                    rw_Max = 3,
                    rw_Units = "dB/dBSPL",
                    rw_Index = 17,
                    m_ShipValues = new List<UInt16>() { (ushort)0 },
                    rw_ParameterType = TParamType.Config,
                    rw_DisplayValues = m_Tone_LevelLst,
                    rw_Value = (ushort)m_ParamConfig_Struct.Tone_Level,
                };
                AddParameterSettings(parameter, lstParams, null, null, null, null);
                // The value comes from the struct field ATC, as an off/on entry. Registration
                // below attaches the AfterSettingAutoTcoil post-condition handler. This is
                // separate from the auto telecoil memory entry at index 11.
                parameter = new TLib_ParameterData
                {
                    rw_Name = (TParamName.AutoTelecoil).ToString(),
                    rw_DisplayName = Resources.rsAutoTelecoil,
                    m_TestValues = new List<ushort>() { 0 },
                    rw_Min = 0,
                    rw_Max = 1,
                    rw_Units = "",
                    rw_Index = 18,
                    m_ShipValues = new List<UInt16>() { 0 },
                    rw_ParameterType = TParamType.Config,
                    rw_DisplayValues = new List<string>() { Resources.rsOff, Resources.rsOn },
                    rw_Value = (ushort)m_ParamConfig_Struct.ATC,
                };
                // This is the fifth and last entry in the method to carry a handler.
                AddParameterSettings(parameter, lstParams, null, null, null, new TParameter.OnPostConditionHandler(AfterSettingAutoTcoil));
                // This is the only entry marked as a reference parameter and given
                // rw_DisplayValuesIndex. The range of 0 to 8 spans nine values, but the index list
                // names only 1, 4 and 7. The test and ship value is 2. The stored field is
                // converted by GetTimeConstVal.
                parameter = new TLib_ParameterData
                {
                    rw_Name = (TParamName.TimeConstants).ToString(),
                    rw_DisplayName = Resources.rsTimeConstants,
                    m_TestValues = new List<ushort>() { 2 },
                    rw_Min = 0,
                    rw_Max = 8,
                    rw_Units = "",
                    rw_Index = 19,
                    m_ShipValues = new List<UInt16>() { 2 },
                    rw_ParameterType = TParamType.Config,
                    rw_DisplayValues = m_TimeConstantsLst,
                    rw_DisplayValuesIndex = new List<ushort>() { 1, 4, 7 },
                    rw_IsReferenceParameter = true,
                    rw_Value = GetTimeConstVal(m_ParamConfig_Struct.TimeConstants)
                };

                // The reference flag is still true at this point, so the entry is registered while
                // marked as a reference parameter.
                AddParameterSettings(parameter, lstParams, null, null, null, null);

                // The flag is cleared on the local data object only after registration.
                parameter.rw_IsReferenceParameter = false;
                // m_ParametersMemory receives the entry looked up by name from lstParams, not the
                // local data object. If the name were missing from the list, the exception would
                // make the whole method return null.
                m_ParametersMemory.Add(lstParams[parameter.rw_Name]);


                // Expansion is an off/on entry, index 20, whose test and ship value is 1.
                parameter = new TLib_ParameterData
                {
                    rw_Name = (TParamName.Mic_Expansion).ToString(),
                    rw_DisplayName = Resources.rsExpansion,
                    m_TestValues = new List<ushort>() { 1 },
                    rw_Min = 0,
                    rw_Max = 1,
                    rw_Units = "mm",
                    rw_Index = 20,
                    m_ShipValues = new List<UInt16>() { (ushort)1 },
                    rw_ParameterType = TParamType.Config,
                    rw_DisplayValues = new List<string>() { Resources.rsOff, Resources.rsOn },
                    rw_Value = (ushort)m_ParamConfig_Struct.Mic_Expansion
                };
                AddParameterSettings(parameter, lstParams, null, null, null, null);
                // The four reserved entries get rw_Max 0 and TParamPermissions.ReadOnly, so their
                // range allows only 0. rw_Value still carries whatever the struct holds.
                parameter = new TLib_ParameterData
                {
                    rw_Name = (TParamName.reserved1).ToString(),
                    rw_DisplayName = Resources.rsReserved,
                    m_TestValues = new List<ushort>() { 0 },
                    rw_Min = 0,
                    rw_Max = 0,
                    rw_Units = "",
                    rw_Index = 21,
                    m_ShipValues = new List<UInt16>() { (ushort)(0) },
                    rw_ParameterType = TParamType.Config,
                    rw_Permission = TParamPermissions.ReadOnly,
                    rw_Value = (ushort)m_ParamConfig_Struct.reserved1
                };
                AddParameterSettings(parameter, lstParams, null, null, null, null);

                // reserved2 and reserved4 are labelled with the checksum resource string, while
                // reserved1 and reserved3 use the reserved label. All four share the same
                // read-only 0 to 0 setup.
                parameter = new TLib_ParameterData
                {
                    rw_Name = (TParamName.reserved2).ToString(),
                    rw_DisplayName = Resources.rsChecksum,
                    m_TestValues = new List<ushort>() { 0 },
                    rw_Min = 0,
                    rw_Max = 0,
                    rw_Units = "",
                    rw_Index = 22,
                    m_ShipValues = new List<UInt16>() { (ushort)(0) },
                    rw_ParameterType = TParamType.Config,
                    rw_Permission = TParamPermissions.ReadOnly,
                    rw_Value = (ushort)m_ParamConfig_Struct.reserved2
                };
                AddParameterSettings(parameter, lstParams, null, null, null, null);

                // reserved3, index 23, has the same read-only 0 to 0 range as reserved1.
                parameter = new TLib_ParameterData
                {
                    rw_Name = (TParamName.reserved3).ToString(),
                    rw_DisplayName = Resources.rsReserved,
                    m_TestValues = new List<ushort>() { 0 },
                    rw_Min = 0,
                    rw_Max = 0,
                    rw_Units = "",
                    rw_Index = 23,
                    m_ShipValues = new List<UInt16>() { 0 },
                    rw_ParameterType = TParamType.Config,
                    rw_Permission = TParamPermissions.ReadOnly,
                    rw_Value = (ushort)m_ParamConfig_Struct.reserved3
                };
                AddParameterSettings(parameter, lstParams, null, null, null, null);

                // reserved4, index 24, is the last of the four read-only reserved entries and
                // carries the checksum label.
                parameter = new TLib_ParameterData
                {
                    rw_Name = (TParamName.reserved4).ToString(),
                    rw_DisplayName = Resources.rsChecksum,
                    m_TestValues = new List<ushort>() { 0 },
                    rw_Min = 0,
                    rw_Max = 0,
                    rw_Units = "",
                    rw_Index = 24,
                    m_ShipValues = new List<UInt16>() { (ushort)(0) },
                    rw_ParameterType = TParamType.Config,
                    rw_Permission = TParamPermissions.ReadOnly,
                    rw_Value = (ushort)m_ParamConfig_Struct.reserved4
                };
                AddParameterSettings(parameter, lstParams, null, null, null, null);
                // The test field is shown under the access flag label. It is writable, unlike the
                // reserved entries around it, and has a range of 0 to 29300 with no display list.
                parameter = new TLib_ParameterData
                {
                    rw_Name = (TParamName.test).ToString(),
                    rw_DisplayName = Resources.rsAccessFlag,
                    m_TestValues = new List<ushort>() { 0 },
                    rw_Min = 0,
                    rw_Max = 29300,
                    rw_Units = "",
                    rw_Index = 25,
                    m_ShipValues = new List<UInt16>() { (ushort)(0) },
                    rw_ParameterType = TParamType.Config,
                    rw_Value = (ushort)m_ParamConfig_Struct.test
                };
                AddParameterSettings(parameter, lstParams, null, null, null, null);

                // The trimmer positions are registered with a 0 to 0 range and
                // TParamPermissions.ReadOnly. rw_Value still carries the position read from the
                // struct.
                parameter = new TLib_ParameterData
                {
                    rw_Name = TParamName.T1_Pos.ToString(),
                    rw_DisplayName = $"{Resources.rsTrimmer} 1",
                    m_TestValues = new List<ushort>() { 0 },
                    rw_Min = 0,
                    rw_Max = 0,
                    rw_Units = "",
                    rw_Index = (ushort)(26),
                    m_ShipValues = new List<UInt16>() { 0 },
                    rw_ParameterType = TParamType.Config,
                    rw_Permission = TParamPermissions.ReadOnly,
                    rw_Value = (ushort)m_ParamConfig_Struct.T1_POS
                };
                // Trimmer 1 position, index 26, is registered as read-only with no handlers.
                AddParameterSettings(parameter, lstParams, null, null, null, null);
                // Trimmer 2 position, index 27, differs from trimmer 1 only in its number, index
                // and struct field T2_POS.
                parameter = new TLib_ParameterData
                {
                    rw_Name = (TParamName.T2_Pos).ToString(),
                    rw_DisplayName = $"{Resources.rsTrimmer} 2",
                    m_TestValues = new List<ushort>() { 0 },
                    rw_Min = 0,
                    rw_Max = 0,
                    rw_Units = "",
                    rw_Index = (ushort)(27),
                    m_ShipValues = new List<UInt16>() { 0 },
                    rw_ParameterType = TParamType.Config,
                    rw_Permission = TParamPermissions.ReadOnly,
                    rw_Value = (ushort)m_ParamConfig_Struct.T2_POS
                };
                AddParameterSettings(parameter, lstParams, null, null, null, null);
                
                // Trimmer 3 position, index 28, closes the read-only block before the manufacturer
                // reserves.
                parameter = new TLib_ParameterData
                {
                    rw_Name = (TParamName.T3_Pos).ToString(),
                    rw_DisplayName = $"{Resources.rsTrimmer} 3",
                    m_TestValues = new List<ushort>() { 0 },
                    rw_Min = 0,
                    rw_Max = 0,
                    rw_Units = "",
                    rw_Index = (ushort)(28),
                    m_ShipValues = new List<UInt16>() { 0 },
                    rw_ParameterType = TParamType.Config,
                    rw_Permission = TParamPermissions.ReadOnly,
                    rw_Value = (ushort)m_ParamConfig_Struct.T3_POS
                };
                AddParameterSettings(parameter, lstParams, null, null, null, null);
                // The ten manufacturer reserve entries, indexes 29 to 38, are writable. Each spans
                // the full ushort range, 0 to 65535, via UInt16.MaxValue, and has a default of 0.
                // Their display names append the numbers 1 to 10 to one resource string.
                parameter = new TLib_ParameterData
                {
                    rw_Name = (TParamName.MANF_reserve_1).ToString(),
                    rw_DisplayName = $"{Resources.rsManufacturerReserve} 1",
                    m_TestValues = new List<ushort>() { 0 },
                    rw_Min = 0,
                    rw_Max = (ushort)UInt16.MaxValue,
                    rw_Units = "",
                    rw_Index = (ushort)(29),
                    m_ShipValues = new List<UInt16>() { 0 },
                    rw_ParameterType = TParamType.Config,
                    rw_Value = (ushort)m_ParamConfig_Struct.MANF_reserve_1
                };
                AddParameterSettings(parameter, lstParams, null, null, null, null);
                // Manufacturer reserve 2, index 30, reads MANF_reserve_2.
                parameter = new TLib_ParameterData
                {
                    rw_Name = (TParamName.MANF_reserve_2).ToString(),
                    rw_DisplayName = $"{Resources.rsManufacturerReserve} 2",
                    m_TestValues = new List<ushort>() { 0 },
                    rw_Min = 0,
                    rw_Max = (ushort)UInt16.MaxValue,
                    rw_Units = "",
                    rw_Index = (ushort)(30),
                    m_ShipValues = new List<UInt16>() { 0 },
                    rw_ParameterType = TParamType.Config,
                    rw_Value = (ushort)m_ParamConfig_Struct.MANF_reserve_2
                };
                AddParameterSettings(parameter, lstParams, null, null, null, null);
                // Manufacturer reserve 3, index 31, reads MANF_reserve_3.
                parameter = new TLib_ParameterData
                {
                    rw_Name = (TParamName.MANF_reserve_3).ToString(),
                    rw_DisplayName = $"{Resources.rsManufacturerReserve} 3",
                    m_TestValues = new List<ushort>() { 0 },
                    rw_Min = 0,
                    rw_Max = (ushort)UInt16.MaxValue,
                    rw_Units = "",
                    rw_Index = (ushort)(31),
                    m_ShipValues = new List<UInt16>() { 0 },
                    rw_ParameterType = TParamType.Config,
                    rw_Value = (ushort)m_ParamConfig_Struct.MANF_reserve_3
                };
                AddParameterSettings(parameter, lstParams, null, null, null, null);
                // Manufacturer reserve 4, index 32, reads MANF_reserve_4.
                parameter = new TLib_ParameterData
                {
                    rw_Name = (TParamName.MANF_reserve_4).ToString(),
                    rw_DisplayName = $"{Resources.rsManufacturerReserve} 4",
                    m_TestValues = new List<ushort>() { 0 },
                    rw_Min = 0,
                    rw_Max = (ushort)UInt16.MaxValue,
                    rw_Units = "",
                    rw_Index = (ushort)(32),
                    m_ShipValues = new List<UInt16>() { 0 },
                    rw_ParameterType = TParamType.Config,
                    rw_Value = (ushort)m_ParamConfig_Struct.MANF_reserve_4
                };
                AddParameterSettings(parameter, lstParams, null, null, null, null);
                // Manufacturer reserve 5, index 33, reads MANF_reserve_5.
                parameter = new TLib_ParameterData
                {
                    rw_Name = (TParamName.MANF_reserve_5).ToString(),
                    rw_DisplayName = $"{Resources.rsManufacturerReserve} 5",
                    m_TestValues = new List<ushort>() { 0 },
                    rw_Min = 0,
                    rw_Max = (ushort)UInt16.MaxValue,
                    rw_Units = "",
                    rw_Index = (ushort)(33),
                    m_ShipValues = new List<UInt16>() { 0 },
                    rw_ParameterType = TParamType.Config,
                    rw_Value = (ushort)m_ParamConfig_Struct.MANF_reserve_5
                };
                AddParameterSettings(parameter, lstParams, null, null, null, null);
                // Manufacturer reserve 6, index 34, reads MANF_reserve_6.
                parameter = new TLib_ParameterData
                {
                    rw_Name = (TParamName.MANF_reserve_6).ToString(),
                    rw_DisplayName = $"{Resources.rsManufacturerReserve} 6",
                    m_TestValues = new List<ushort>() { 0 },
                    rw_Min = 0,
                    rw_Max = (ushort)UInt16.MaxValue,
                    rw_Units = "",
                    rw_Index = (ushort)(34),
                    m_ShipValues = new List<UInt16>() { 0 },
                    rw_ParameterType = TParamType.Config,
                    rw_Value = (ushort)m_ParamConfig_Struct.MANF_reserve_6
                };
                AddParameterSettings(parameter, lstParams, null, null, null, null);
                // Manufacturer reserve 7, index 35, reads MANF_reserve_7.
                parameter = new TLib_ParameterData
                {
                    rw_Name = (TParamName.MANF_reserve_7).ToString(),
                    rw_DisplayName = $"{Resources.rsManufacturerReserve} 7",
                    m_TestValues = new List<ushort>() { 0 },
                    rw_Min = 0,
                    rw_Max = (ushort)UInt16.MaxValue,
                    rw_Units = "",
                    rw_Index = (ushort)(35),
                    m_ShipValues = new List<UInt16>() { 0 },
                    rw_ParameterType = TParamType.Config,
                    rw_Value = (ushort)m_ParamConfig_Struct.MANF_reserve_7
                };
                AddParameterSettings(parameter, lstParams, null, null, null, null);
                // Manufacturer reserve 8, index 36, reads MANF_reserve_8.
                parameter = new TLib_ParameterData
                {
                    rw_Name = (TParamName.MANF_reserve_8).ToString(),
                    rw_DisplayName = $"{Resources.rsManufacturerReserve} 8",
                    m_TestValues = new List<ushort>() { 0 },
                    rw_Min = 0,
                    rw_Max = (ushort)UInt16.MaxValue,
                    rw_Units = "",
                    rw_Index = (ushort)(36),
                    m_ShipValues = new List<UInt16>() { 0 },
                    rw_ParameterType = TParamType.Config,
                    rw_Value = (ushort)m_ParamConfig_Struct.MANF_reserve_8
                };
                AddParameterSettings(parameter, lstParams, null, null, null, null);
                // Manufacturer reserve 9, index 37, reads MANF_reserve_9.
                parameter = new TLib_ParameterData
                {
                    rw_Name = (TParamName.MANF_reserve_9).ToString(),
                    rw_DisplayName = $"{Resources.rsManufacturerReserve} 9",
                    m_TestValues = new List<ushort>() { 0 },
                    rw_Min = 0,
                    rw_Max = (ushort)UInt16.MaxValue,
                    rw_Units = "",
                    rw_Index = (ushort)(37),
                    m_ShipValues = new List<UInt16>() { 0 },
                    rw_ParameterType = TParamType.Config,
                    rw_Value = (ushort)m_ParamConfig_Struct.MANF_reserve_9
                };
                AddParameterSettings(parameter, lstParams, null, null, null, null);
                // Manufacturer reserve 10, index 38, is the last entry, so indexes 0 to 38 are all
                // taken with none repeated.
                parameter = new TLib_ParameterData
                {
                    rw_Name = (TParamName.MANF_reserve_10).ToString(),
                    rw_DisplayName = $"{Resources.rsManufacturerReserve} 10",
                    m_TestValues = new List<ushort>() { 0 },
                    rw_Min = 0,
                    rw_Max = (ushort)UInt16.MaxValue,
                    rw_Units = "",
                    rw_Index = (ushort)(38),
                    m_ShipValues = new List<UInt16>() { 0 },
                    rw_ParameterType = TParamType.Config,
                    rw_Value = (ushort)m_ParamConfig_Struct.MANF_reserve_10
                };
                AddParameterSettings(parameter, lstParams, null, null, null, null);
                // This point is reached only when all 39 registrations and the lookup by name
                // succeeded. The returned list is the only non-null outcome.
                return lstParams;
            }
            catch (Exception e)
            {
                // The log entry names this method and goes to JALTENIX.Log.txt. The exception is
                // not rethrown, so a null return is the only failure signal the caller gets.
                TAppLog.LogException("TSpinNR.SetConfigParameters", e, "JALTENIX.Log.txt");
                return null;
            }
        }
    }
}
