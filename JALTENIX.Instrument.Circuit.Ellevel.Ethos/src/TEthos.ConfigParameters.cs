/*
 * Builds the list of configuration parameter descriptors for a TEthos device from the current
 * m_ParamConfig_Struct, one TLib_ParameterData per setting. SetConfigParameters first calls
 * Lib_GetConfig. It then fills each descriptor with its name, display text, range, test and ship
 * values and current value, and passes it with retList to AddParameterSettings, sometimes along
 * with extra handler methods. Two steps write back into shared state instead of only reading it:
 * an LM1 interface can overwrite number_of_programs, and an LM1 Ethos product forces AlgVer_Major
 * to 4. Any exception is logged and makes the whole result null.
 */
using System;
using System.Collections.Generic;
using JALTENIX.App.Localization;
using JALTENIX.App.Logging;
using JALTENIX.App.Types;
using JALTENIX.Instrument.Circuit;
using System.Windows.Forms;
using JALTENIX.Instrument.Circuit.Ellevel.Base;

namespace JALTENIX.Instrument.Circuit.Ellevel.Ethos
{
    public partial class TEthos : TEllevelBase
    {
        /// <summary>
        /// The product style is used only to decide the AlgVer_Major override. Every other entry
        /// depends on instance fields such as m_ParamConfig_Struct, m_MaxMemoriesSupported,
        /// m_ProgIntfaceType and the prepared label lists like m_SwitchModeLst. The rw_Index values
        /// run from 0 to 35 in call order, so an entry inserted between two others breaks that run
        /// unless the later ones are renumbered.
        /// </summary>
        private TParameterList SetConfigParameters(TProductStyleInfo a_ProductStyleInfo)
        {
            // The try covers Lib_GetConfig and every entry. A failure at any point, including
            // inside helper calls such as GetMaxMemory, GetExternalVC or CreateItemsList, ends in
            // the catch below rather than returning a partly filled list.
            try
            {
                // One variable is reused for all entries, but each region assigns a fresh object
                // from an initializer. Later assignments therefore never alter a descriptor that
                // was already passed to AddParameterSettings.
                TLib_ParameterData pData;
                // Created inside the try, so on failure it is discarded together with whatever
                // entries were already added to it.
                TParameterList retList = new TParameterList();

                
                
                // Runs before the first read of m_ParamConfig_Struct, so every rw_Value below is
                // taken after this call returns. Moving it lower would let the earlier entries
                // read whatever the struct held before the call.
                Lib_GetConfig();
                #region Num_Progs
                //Num_Progs
                pData = new TLib_ParameterData
                {
                    rw_Name = TParamName.number_of_programs.ToString(),
                    rw_DisplayName = Resources.rsNumberOfPrograms,
                    m_TestValues = new List<ushort> { (ushort)(m_MaxMemoriesSupported - 1) },
                    rw_Min = 0,
                    rw_Max = (ushort)(m_MaxMemoriesSupported - 1),
                    rw_Units = "",
                    rw_Index = 0,
                    rw_LinkingType = TParamLinkType.NotLinked,
                    m_ShipValues = new List<ushort>() { (ushort)(m_MaxMemoriesSupported - 1) },

                    rw_DisplayValues = CreateItemsList(1, m_MaxMemoriesSupported, 1, (ushort)(m_MaxMemoriesSupported - 1)),
                    rw_ParameterType = TParamType.COMBOBOX,
                    rw_Value = (ushort)GetMaxMemory(m_ParamConfig_Struct.number_of_programs),
                };

                //Force number of memories value for LM1 since HEXREAD doesn't set LM1 value correctly
                if (m_ProgIntfaceType == TProgInterfaceType.LM1)
                {
                    // The struct is changed only while session config parameters are not yet
                    // loaded; once they are, the session value is kept and only the descriptor
                    // carries GetMaxMemory's result. The value written back is the descriptor's
                    // rw_Value narrowed to short, so the struct field and the entry's value hold
                    // the same number afterwards.
                    if (!m_SessionConfigParametersLoaded)
                        m_ParamConfig_Struct.number_of_programs = (short)pData.rw_Value;
                }

                // Worked example: with m_MaxMemoriesSupported of 8, rw_Max, the test value and the
                // ship value are all 7. The CreateItemsList arguments describe 1 to 8 in steps of
                // 1, which is eight values for the indexes 0 to 7. This entry and the external VC
                // entry are the only ones that fill both the fifth and sixth slots, here with
                // BeforeSettingNumberOfPrograms and AfterSettingMaxMemory.
                AddParameterSettings(pData, retList,
                    null,
                    null, BeforeSettingNumberOfPrograms, AfterSettingMaxMemory);
                #endregion
                #region Switch_Mode
                //Switch_Mode
                pData = new TLib_ParameterData
                {
                    rw_Name = TParamName.program_switch_mode.ToString(),
                    rw_DisplayName = Resources.rsToggleSwitch,
                    m_TestValues = new List<ushort> { 0 },
                    rw_Min = 0,
                    rw_Max = 1,
                    rw_Units = "",
                    rw_Index = 1,
                    m_ShipValues = new List<ushort> { 0 },
                    rw_ParameterType = TParamType.COMBOBOX,
                    rw_Value = (ushort)m_ParamConfig_Struct.Switch_Mode,
                    rw_DisplayValues = m_SwitchModeLst

                };
                // Switch mode is a two-value choice, 0 or 1, labeled from m_SwitchModeLst. It
                // tests and ships at 0 and is added with no extra handlers, which is the plain
                // form most entries use.
                AddParameterSettings(pData, retList);

                #endregion
                #region VC_Map
                //VC_Map
                pData = new TLib_ParameterData
                {
                    rw_Name = TParamName.ExternalVC.ToString(),
                    rw_DisplayName = Resources.rsExternalVolumeControlAbbrev,
                    m_TestValues = new List<ushort> { 0 },
                    rw_Min = 0,
                    rw_Max = 3,
                    rw_Units = "",
                    rw_Index = 2,
                    m_ShipValues = new List<ushort> { 0 },
                    rw_ParameterType = TParamType.COMBOBOX,
                    rw_DisplayValues = m_VC_MapLst,
                    rw_DisplayValuesIndex = null,
                    rw_Value = GetExternalVC(m_ParamConfig_Struct.VC_MAP)
                };
                // Like the number of programs, the current value is converted rather than cast
                // from the struct: GetExternalVC maps VC_MAP first. This is also the only entry
                // that sets rw_DisplayValuesIndex, here to null. BeforeSettingExternalVC and
                // AfterSettingExternalVC go in the same slots the number-of-programs entry uses.
                AddParameterSettings(pData, retList,
                    null,
                    null, BeforeSettingExternalVC, AfterSettingExternalVC);

                #endregion
                #region VC_Range
                //VC_Range
                pData = new TLib_ParameterData
                {
                    rw_Name = TParamName.VC_Range.ToString(),
                    rw_DisplayName = Resources.rsVolumeControlRangeAbbrev,
                    m_TestValues = new List<ushort> { 0 },
                    rw_Min = 0,
                    rw_Max = 4,
                    rw_Units = "dB",
                    rw_Index = 3,
                    m_ShipValues = new List<ushort> { 0 },
                    rw_ParameterType = TParamType.COMBOBOX,
                    rw_DisplayValues = m_VC_RangeLst,
                    rw_Value = (ushort)m_ParamConfig_Struct.VC_Range,

                };
                // Volume control range has five choices, 0 to 4, labeled by m_VC_RangeLst with dB
                // as the unit. The stored field is cast straight to ushort.
                AddParameterSettings(pData, retList);
                #endregion
                #region VC_Pos
                //VC_Pos   
                pData = new TLib_ParameterData
                {
                    rw_Name = TParamName.VC_Pos.ToString(),
                    rw_DisplayName = Resources.rsVolumeControlPositionAbbrev,
                    m_TestValues = new List<ushort> { 0 },
                    rw_Min = 0,
                    rw_Max = 31,
                    rw_Units = "",
                    rw_Index = 4,
                    m_ShipValues = new List<ushort> { 0 },
                    rw_ParameterType = TParamType.COMBOBOX,
                    rw_Value = (ushort)m_ParamConfig_Struct.VC_pos, 
                };

                // Volume control position allows 0 to 31. Unlike its neighbours, it gets no
                // rw_DisplayValues list, so no labels are attached to this descriptor.
                AddParameterSettings(pData, retList);
                #endregion
                #region Dir_Spacing
                //Dir_Spacing
                pData = new TLib_ParameterData
                {
                    rw_Name = TParamName.Dir_Spacing.ToString(),
                    rw_DisplayName = Resources.rsMicrophoneSpacingAbbrev,
                    m_TestValues = new List<ushort> { 0 },
                    rw_Min = 0,
                    rw_Max = 7,
                    rw_Units = "",
                    rw_Index = 5,
                    m_ShipValues = new List<ushort> { 0 },
                    rw_ParameterType = TParamType.COMBOBOX,
                    rw_DisplayValues = m_Dir_SpacingLst,
                    rw_Value = (ushort)m_ParamConfig_Struct.Dir_Spacing,
                };
                // Microphone spacing has eight choices, 0 to 7, from m_Dir_SpacingLst.
                // GetDirSpacing goes in the fourth slot, the same slot later used by GetCalInput
                // and GetMicCal. No call in this method fills the third slot with anything but
                // null.
                AddParameterSettings(pData, retList,
                    null, GetDirSpacing);
                #endregion
                #region Dir_Sens
                //Dir_Sens
                pData = new TLib_ParameterData
                {
                    rw_Name = TParamName.AD_Sens.ToString(),
                    rw_DisplayName = Resources.rsAdaptiveDirectionalitySensitivity,
                    m_TestValues = new List<ushort> { 0 },
                    rw_Min = 0,
                    rw_Max = 3,
                    rw_Units = "",
                    rw_Index = 6,
                    m_ShipValues = new List<ushort> { 0 },
                    rw_ParameterType = TParamType.COMBOBOX,
                    rw_DisplayValues = m_AD_SensLst,
                    rw_Direction = TParamDirection.Both,
                    rw_Value = (ushort)m_ParamConfig_Struct.AD_Sens,
                };
                // This is the only entry marked TParamDirection.Both. The other entries
                // keep the default direction.
                AddParameterSettings(pData, retList);
                #endregion
                #region Manf_ID
                //Manf_ID
                pData = new TLib_ParameterData
                {
                    rw_Name = TParamName.MANF_ID.ToString(),
                    rw_DisplayName = Resources.rsManufacturerID,
                    m_TestValues = new List<ushort> { 14 },
                    rw_Min = 0,
                    rw_Max = 0XFF,
                    rw_Units = "",
                    rw_Index = 7,
                    m_ShipValues = new List<ushort> { 14 },
                    rw_ParameterType = TParamType.COMBOBOX,
                    rw_Value = (ushort)m_ParamConfig_Struct.MANF_ID,
                };
                // Manufacturer ID is the only entry that is not read-only and has a fixed test and
                // ship value above 1, namely 14. Its range runs to 0xFF, which is 255. Only
                // AfterSettingManf_ID is passed, in the sixth slot, with the three slots before it
                // null.
                AddParameterSettings(pData, retList,
                    null, null, null, AfterSettingManf_ID);

                #endregion
                #region Switch_Tone
                //Switch_Tone
                pData = new TLib_ParameterData
                {
                    rw_Name = TParamName.Switch_Tone.ToString(),
                    rw_DisplayName = Resources.rsSwitchTone,
                    m_TestValues = new List<ushort> { 0 },
                    rw_Min = 0,
                    rw_Max = 1,
                    rw_Units = "",
                    rw_Index = 8,
                    m_ShipValues = new List<ushort> { 0 },
                    rw_ParameterType = TParamType.COMBOBOX,
                    rw_DisplayValues = new List<string> { Resources.rsOff, Resources.rsOn},
                    rw_Value = (ushort)m_ParamConfig_Struct.Switch_Tone,
                };
                // Switch tone is an off/on pair built inline from rsOff and rsOn, so the first
                // label belongs to value 0 and the second to value 1. It tests and ships at 0.
                AddParameterSettings(pData, retList);
                #endregion
                #region Low_Batt_Warning
                //Low_Batt_Warning
                pData = new TLib_ParameterData
                {
                    rw_Name = TParamName.Low_Batt_Warning.ToString(),
                    rw_DisplayName = Resources.rsLowBatteryWarning,
                    m_TestValues = new List<ushort> { 0 },
                    rw_Min = 0,
                    rw_Max = 1,
                    rw_Units = "",
                    rw_Index = 9,
                    m_ShipValues = new List<ushort> { 0 },
                    rw_ParameterType = TParamType.COMBOBOX,
                    rw_DisplayValues = new List<string> { Resources.rsOff, Resources.rsOn },
                    rw_Value = (ushort)m_ParamConfig_Struct.Low_Batt_Warning,
                };
                // Low battery warning uses the same inline off/on labels and the same 0 defaults,
                // and is added with no handlers.
                AddParameterSettings(pData, retList);
                #endregion
                #region Tone_Frequency
                //Tone_Frequency
                pData = new TLib_ParameterData
                {
                    rw_Name = TParamName.Tone_Frequency.ToString(),
                    rw_DisplayName = Resources.rsToneFrequency,
                    m_TestValues = new List<ushort> { 0 },
                    rw_Min = 0,
                    rw_Max = 3,
                    rw_Units = "Hz",
                    rw_Index = 10,
                    m_ShipValues = new List<ushort> { 0 },
                    rw_ParameterType = TParamType.COMBOBOX,
                    rw_DisplayValues = m_Tone_FrequencyLst,
                    rw_Value = (ushort)m_ParamConfig_Struct.Tone_Frequency,
                    rw_IsEnabled = false, //no UI support
                    rw_IsVisible = false,//no UI support                   
                };
                // Tone frequency is one of two entries built with rw_IsEnabled and rw_IsVisible
                // false; the other is noise level. It is still added with its current struct
                // value, so it stays part of the returned set.
                AddParameterSettings(pData, retList);
                #endregion
                #region Tone_Level
                //Tone_Level
                pData = new TLib_ParameterData
                {
                    rw_Name = TParamName.Tone_Level.ToString(),
                    rw_DisplayName = Resources.rsToneLevel,
                    m_TestValues = new List<ushort> { 0 },
                    rw_Min = 0,
                    rw_Max = 3,
                    rw_Units = "dB/dBSPL",
                    rw_Index = 11,
                    m_ShipValues = new List<ushort> { 0 },
                    rw_ParameterType = TParamType.COMBOBOX,
                    rw_DisplayValues = m_Tone_LevelLst,
                    rw_Value = (ushort)m_ParamConfig_Struct.Tone_Level,
               };
                // Tone level has four choices, 0 to 3, labeled from m_Tone_LevelLst. Unlike tone
                // frequency, it keeps the default enabled and visible flags.
                AddParameterSettings(pData, retList);
                #endregion
                #region Tone_Reference
                //Tone_Reference
                pData = new TLib_ParameterData
                {
                    rw_Name = TParamName.Tone_Reference.ToString(),
                    rw_DisplayName = Resources.rsToneReference,
                    m_TestValues = new List<ushort> { 1 },
                    rw_Min = 0,
                    rw_Max = 1,
                    rw_Units = "",
                    rw_Index = 12,
                    m_ShipValues = new List<ushort> { 1 },
                    rw_ParameterType = TParamType.COMBOBOX,
                    rw_DisplayValues = new List<string> { Resources.rsInputReferred, Resources.rsOutputReferred },
                    rw_Value = (ushort)m_ParamConfig_Struct.Tone_Reference,
                };
                // Tone reference is the only two-label entry that tests and ships at 1, which
                // selects its second label, rsOutputReferred, rather than rsInputReferred.
                AddParameterSettings(pData, retList);

                #endregion
                #region Noise_Level
                //Noise_Level
                pData = new TLib_ParameterData
                {
                    rw_Name = TParamName.Noise_Level.ToString(),
                    rw_DisplayName = Resources.rsNoiseLevel,
                    m_TestValues = new List<ushort> { 0 },
                    rw_Min = 0,
                    rw_Max = 7,
                    rw_Units = "dBSPL",
                    rw_Index = 13,
                    m_ShipValues = new List<ushort> { 0 },
                    rw_ParameterType = TParamType.COMBOBOX,
                    rw_DisplayValues = m_Noise_LevelLst,
                    rw_Value = (ushort)m_ParamConfig_Struct.Noise_Level,
                    rw_IsEnabled = false, //no UI support
                    rw_IsVisible = false, //no UI support
                };
                // Noise level spans eight choices, 0 to 7, in dBSPL. It is hidden and disabled in
                // the same way as tone frequency.
                AddParameterSettings(pData, retList);
                #endregion
                #region ATC
                //ATC             
                pData = new TLib_ParameterData
                {
                    rw_Name = TParamName.AutoTelecoil.ToString(),
                    rw_DisplayName = Resources.rsAutoTelecoil,
                    m_TestValues = new List<ushort> { 0 },
                    rw_Min = 0,
                    rw_Max = 1,
                    rw_Units = "",
                    rw_Index = 14,
                    m_ShipValues = new List<ushort> { 0 },
                    rw_ParameterType = TParamType.COMBOBOX,
                    rw_Value = (ushort)m_ParamConfig_Struct.ATC,
                };
                // Auto telecoil is a 0/1 entry without display labels. AfterSettingAutoTcoil is
                // its only handler, passed in the sixth slot.
                AddParameterSettings(pData, retList,
                    null,
                    null, null, AfterSettingAutoTcoil);
                #endregion
                #region POL
                //POL
                pData = new TLib_ParameterData
                {
                    rw_Name = TParamName.PowerOnLevel.ToString(),
                    rw_DisplayName = Resources.rsPowerOnLevel,
                    m_TestValues = new List<ushort> { 0 },
                    rw_Min = 0,
                    rw_Max = 3,
                    rw_Units = "dB",
                    rw_Index = 15,
                    m_ShipValues = new List<ushort> { 0 },
                    rw_ParameterType = TParamType.COMBOBOX,
                    rw_DisplayValues = m_POLLst,
                    rw_Value = (ushort)m_ParamConfig_Struct.POL,
                };
                // Power-on level offers 0 to 3 in dB, labeled by m_POLLst. Like the other plain
                // entries, its value is cast straight from the struct.
                AddParameterSettings(pData, retList);
                #endregion
                #region POD
                //POD
                pData = new TLib_ParameterData
                {
                    rw_Name = TParamName.PowerOnDelay.ToString(),
                    rw_DisplayName = Resources.rsPowerOnDelay,
                    m_TestValues = new List<ushort> { 0 },
                    rw_Min = 0,
                    rw_Max = 3,
                    rw_Units = "sec",
                    rw_Index = 16,
                    m_ShipValues = new List<ushort> { 0 },
                    rw_ParameterType = TParamType.COMBOBOX,
                    rw_DisplayValues = m_PODLst,
                    rw_Value = (ushort)m_ParamConfig_Struct.POD,
                };
                // Power-on delay offers 0 to 3 with seconds as the unit, labeled by m_PODLst, and
                // has no handlers.
                AddParameterSettings(pData, retList);
                #endregion
                #region Cal_Input
                //Cal_Input
                pData = new TLib_ParameterData
                {
                    rw_Name = TParamName.Cal_Input.ToString(),
                    rw_DisplayName = Resources.rsCalibrationInput,
                    m_TestValues = new List<ushort> { 0 },
                    rw_Min = 0,
                    rw_Max = 1,
                    rw_Units = "",
                    rw_Index = 17,
                    m_ShipValues = new List<ushort> { 0 },
                    rw_ParameterType = TParamType.COMBOBOX,
                    rw_DisplayValues = m_Cal_InputLst,
                    rw_Value = (ushort)m_ParamConfig_Struct.Cal_Input,
                };
                // Calibration input is a two-value choice labeled from m_Cal_InputLst, with
                // GetCalInput in the fourth slot.
                AddParameterSettings(pData, retList,
                    null,
                    GetCalInput);
                #endregion
                #region Mic_Cal
                //Mic_Cal
                pData = new TLib_ParameterData
                {
                    rw_Name = TParamName.Mic_Cal.ToString(),
                    rw_DisplayName = Resources.rsMicrophoneCalibration,
                    m_TestValues = new List<ushort> { 0 },
                    rw_Min = 0,
                    rw_Max = 31,
                    rw_Units = "dB",
                    rw_Index = 18,
                    m_ShipValues = new List<ushort> { 0 },
                    rw_ParameterType = TParamType.COMBOBOX,
                    rw_DisplayValues = CreateItemsList(0, -3.1, -0.1, 31),
                    rw_Value = (ushort)m_ParamConfig_Struct.Mic_Cal,
                };
                // The label arguments run from 0 to -3.1 in steps of -0.1, with 31 as the last
                // argument. That span holds 32 values (0, -0.1, and so on down to -3.1), one for
                // each index from 0 to 31 allowed by rw_Max. If the list follows the span in
                // order, index 5 reads -0.5. GetMicCal goes in the fourth slot.
                AddParameterSettings(pData, retList,
                    null, GetMicCal);
                #endregion
                #region EnableHPmode
                //HPM
                pData = new TLib_ParameterData
                {
                    rw_Name = TParamName.EnableHPmode.ToString(),
                    rw_DisplayName = Resources.rsHighPowerMode,
                    m_TestValues = new List<ushort> { 0 },
                    rw_Min = 0,
                    rw_Max = 1,
                    rw_Units = "",
                    rw_Index = 19,
                    m_ShipValues = new List<ushort> { 0 },
                    rw_ParameterType = TParamType.COMBOBOX,
                    rw_Value = (ushort)m_ParamConfig_Struct.EnableHPmode,
                };
                // High power mode is a 0/1 entry with neither labels nor handlers.
                AddParameterSettings(pData, retList);
                #endregion
                #region PlatformID
                //PlatformID
                pData = new TLib_ParameterData
                {
                    rw_Name = TParamName.PlatformID.ToString(),
                    rw_DisplayName = Resources.rsCircuitID,
                    m_TestValues = new List<ushort> { 10 },
                    rw_Min = 0,
                    rw_Max = 0,
                    rw_Units = "",
                    rw_Index = 20,
                    m_ShipValues = new List<ushort> { 10 },
                    rw_ParameterType = TParamType.COMBOBOX,
                    rw_Permission = TParamPermissions.ReadOnly,
                    rw_Value = (ushort)m_ParamConfig_Struct.PlatformID,
                };
                // Platform ID is read-only, with a test and ship value of 10, and shows the struct
                // field as read after Lib_GetConfig. It is the first of five consecutive read-only
                // entries, ending with the one labeled as checksum.
                AddParameterSettings(pData, retList);
                #endregion
                #region Alg_Major_Version
                //Alg_Major_Version
                pData = new TLib_ParameterData
                {
                    rw_Name = TParamName.AlgVer_Major.ToString(),
                    rw_DisplayName = Resources.rsFirmwareMajorVersion,
                    m_TestValues = new List<ushort> { 0 },
                    rw_Min = 0,
                    rw_Max = 0,
                    rw_Units = "",
                    rw_Index = 21,
                    m_ShipValues = new List<ushort> { 0 },
                    rw_ParameterType = TParamType.COMBOBOX,
                    rw_Permission = TParamPermissions.ReadOnly,
                };
                //Set ethos to use 4 major. With
                //LM3.2 Ethos EEPROM will be programmed with its major vesion number as 4.
                //The Firmware versioning is a conglomeration of major.minor which creates 3.2.
                //The fitting file does not care if Ethos's firmware is actually what is written in the EEPROM.
                //Denoted by there is not going to be a silicon change in LM3.2.
                if ((m_ProgIntfaceType == TProgInterfaceType.LM1) && (a_ProductStyleInfo.m_ProductID == TProductID.ETHOS))
                    m_ParamConfig_Struct.AlgVer_Major = (byte)4;

                // rw_Value is assigned here, after the override above, rather than in the
                // initializer. This way an LM1 Ethos product reports 4 whatever the struct held;
                // assigning it in the initializer would capture the old major version instead. The
                // override also stays in m_ParamConfig_Struct after this method returns.
                pData.rw_Value = (ushort)m_ParamConfig_Struct.AlgVer_Major;

                // Added only after rw_Value is set, so the descriptor that is handed over already
                // carries the final major version.
                AddParameterSettings(pData, retList);
                #endregion
                #region Alg_Minor_Version
                //Alg_Minor_Version
                pData = new TLib_ParameterData
                {
                    rw_Name = TParamName.AlgVer_Minor.ToString(),
                    rw_DisplayName = Resources.rsFirmwareMinorVersion,
                    m_TestValues = new List<ushort> { 0 },
                    rw_Min = 0,
                    rw_Max = 0,
                    rw_Units = "",
                    rw_Index = 22,
                    m_ShipValues = new List<ushort> { 0 },
                    rw_ParameterType = TParamType.COMBOBOX,
                    rw_Permission = TParamPermissions.ReadOnly,
                    rw_Value = (ushort)m_ParamConfig_Struct.AlgVer_Minor,
                };
                // Minor version is read-only and shown from the struct as it is. Unlike the major
                // version, no interface or product check changes it.
                AddParameterSettings(pData, retList);
                #endregion
                #region Reserved1
                //Reserved1
                pData = new TLib_ParameterData
                {
                    rw_Name = TParamName.reserved1.ToString(),
                    rw_DisplayName = Resources.rsReserved,
                    m_TestValues = new List<ushort> { 0 },
                    rw_Min = 0,
                    rw_Max = 0,
                    rw_Units = "",
                    rw_Index = 23,
                    m_ShipValues = new List<ushort> { 0 },
                    rw_ParameterType = TParamType.COMBOBOX,
                    rw_Permission = TParamPermissions.ReadOnly,
                    rw_Value = (ushort)m_ParamConfig_Struct.reserved1,
                };
                // reserved1 is read-only, shown under the reserved display name, and carries
                // whatever value the struct holds.
                AddParameterSettings(pData, retList);
                #endregion
                #region Reserved2
                //Reserved2
                pData = new TLib_ParameterData
                {
                    rw_Name = TParamName.reserved2.ToString(),
                    rw_DisplayName = Resources.rsChecksum,
                    m_TestValues = new List<ushort> { 0 },
                    rw_Min = 0,
                    rw_Max = 0,
                    rw_Units = "",
                    rw_Index = 24,
                    m_ShipValues = new List<ushort> { 0 },
                    rw_ParameterType = TParamType.COMBOBOX,
                    rw_Permission = TParamPermissions.ReadOnly,
                    rw_Value = (ushort)m_ParamConfig_Struct.reserved2,
                };
                // reserved2 is read-only like reserved1, but it is labeled with the checksum
                // display name rather than the reserved one.
                AddParameterSettings(pData, retList);
                #endregion
                #region Access_Flags
                //Access_Flags
                pData = new TLib_ParameterData
                {
                    rw_Name = TParamName.test.ToString(),
                    rw_DisplayName = Resources.rsAccessFlag,
                    m_TestValues = new List<ushort> { 0 },
                    rw_Min = 0,
                    rw_Max = 29300,
                    rw_Units = "",
                    rw_Index = 25,
                    m_ShipValues = new List<ushort> { 0 },
                    rw_ParameterType = TParamType.COMBOBOX,
                    rw_Value = (ushort)m_ParamConfig_Struct.test,
                };
                // Access flags are stored under the parameter name test and the struct field test,
                // with a range of 0 to 29300. Unlike the five read-only entries before it, this
                // entry is writable.
                AddParameterSettings(pData, retList);
                #endregion
                #region Mfr_Reserve1
                //Mfr_Reserve1
                pData = new TLib_ParameterData
                {
                    rw_Name = TParamName.MANF_reserve_1.ToString(),
                    rw_DisplayName = Resources.rsManufacturerReserve + " 1",
                    m_TestValues = new List<ushort> { 0 },
                    rw_Min = 0,
                    rw_Max = 65535,
                    rw_Units = "",
                    rw_Index = 26,
                    m_ShipValues = new List<ushort> { 0 },
                    rw_ParameterType = TParamType.COMBOBOX,
                    rw_Value = (ushort)m_ParamConfig_Struct.MANF_reserve_1,
                };
                // Manufacturer reserve entries 1 to 10 share one pattern: the full ushort range 0
                // to 65535, test and ship value 0, no labels and no handlers. Only the name, the
                // number appended to rsManufacturerReserve and rw_Index differ from one to the
                // next.
                AddParameterSettings(pData, retList);
                #endregion
                #region Mfr_Reserve2
                //Mfr_Reserve2
                pData = new TLib_ParameterData
                {
                    rw_Name = TParamName.MANF_reserve_2.ToString(),
                    rw_DisplayName = Resources.rsManufacturerReserve + " 2",
                    m_TestValues = new List<ushort> { 0 },
                    rw_Min = 0,
                    rw_Max = 65535,
                    rw_Units = "",
                    rw_Index = 27,
                    m_ShipValues = new List<ushort> { 0 },
                    rw_ParameterType = TParamType.COMBOBOX,
                    rw_Value = (ushort)m_ParamConfig_Struct.MANF_reserve_2,
                };
                // Reserve 2, at index 27. The appended text starts with a space so that the number
                // is separated from the resource string.
                AddParameterSettings(pData, retList);
                #endregion
                #region Mfr_Reserve3
                //Mfr_Reserve3
                pData = new TLib_ParameterData
                {
                    rw_Name = TParamName.MANF_reserve_3.ToString(),
                    rw_DisplayName = Resources.rsManufacturerReserve + " 3",
                    m_TestValues = new List<ushort> { 0 },
                    rw_Min = 0,
                    rw_Max = 65535,
                    rw_Units = "",
                    rw_Index = 28,
                    m_ShipValues = new List<ushort> { 0 },
                    rw_ParameterType = TParamType.COMBOBOX,
                    rw_Value = (ushort)m_ParamConfig_Struct.MANF_reserve_3,
                };
                // Reserve 3, at index 28, with the same range and defaults as reserve 1.
                AddParameterSettings(pData, retList);
                #endregion
                #region Mfr_Reserve4
                //Mfr_Reserve4
                pData = new TLib_ParameterData
                {
                    rw_Name = TParamName.MANF_reserve_4.ToString(),
                    rw_DisplayName = Resources.rsManufacturerReserve + " 4",
                    m_TestValues = new List<ushort> { 0 },
                    rw_Min = 0,
                    rw_Max = 65535,
                    rw_Units = "",
                    rw_Index = 29,
                    m_ShipValues = new List<ushort> { 0 },
                    rw_ParameterType = TParamType.COMBOBOX,
                    rw_Value = (ushort)m_ParamConfig_Struct.MANF_reserve_4,
                };
                AddParameterSettings(pData, retList);
                #endregion
                #region Mfr_Reserve5
                //Mfr_Reserve5
                pData = new TLib_ParameterData
                {
                    rw_Name = TParamName.MANF_reserve_5.ToString(),
                    rw_DisplayName = Resources.rsManufacturerReserve + " 5",
                    m_TestValues = new List<ushort> { 0 },
                    rw_Min = 0,
                    rw_Max = 65535,
                    rw_Units = "",
                    rw_Index = 30,
                    m_ShipValues = new List<ushort> { 0 },
                    rw_ParameterType = TParamType.COMBOBOX,
                    rw_Value = (ushort)m_ParamConfig_Struct.MANF_reserve_5,
                };
                // Reserve 5, at index 30. Its value is cast from MANF_reserve_5 like the others in
                // this run.
                AddParameterSettings(pData, retList);
                #endregion
                #region Mfr_Reserve6
                //Mfr_Reserve6
                pData = new TLib_ParameterData
                {
                    rw_Name = TParamName.MANF_reserve_6.ToString(),
                    rw_DisplayName = Resources.rsManufacturerReserve + " 6",
                    m_TestValues = new List<ushort> { 0 },
                    rw_Min = 0,
                    rw_Max = 65535,
                    rw_Units = "",
                    rw_Index = 31,
                    m_ShipValues = new List<ushort> { 0 },
                    rw_ParameterType = TParamType.COMBOBOX,
                    rw_Value = (ushort)m_ParamConfig_Struct.MANF_reserve_6,
                };
                AddParameterSettings(pData, retList);
                #endregion
                #region Mfr_Reserve7
                //Mfr_Reserve7
                pData = new TLib_ParameterData
                {
                    rw_Name = TParamName.MANF_reserve_7.ToString(),
                    rw_DisplayName = Resources.rsManufacturerReserve + " 7",
                    m_TestValues = new List<ushort> { 0 },
                    rw_Min = 0,
                    rw_Max = 65535,
                    rw_Units = "",
                    rw_Index = 32,
                    m_ShipValues = new List<ushort> { 0 },
                    rw_ParameterType = TParamType.COMBOBOX,
                    rw_Value = (ushort)m_ParamConfig_Struct.MANF_reserve_7,
                };
                // Reserve 7, at index 32.
                AddParameterSettings(pData, retList);
                #endregion
                #region Mfr_Reserve8
                //Mfr_Reserve8
                pData = new TLib_ParameterData
                {
                    rw_Name = TParamName.MANF_reserve_8.ToString(),
                    rw_DisplayName = Resources.rsManufacturerReserve + " 8",
                    m_TestValues = new List<ushort> { 0 },
                    rw_Min = 0,
                    rw_Max = 65535,
                    rw_Units = "",
                    rw_Index = 33,
                    m_ShipValues = new List<ushort> { 0 },
                    rw_ParameterType = TParamType.COMBOBOX,
                    rw_Value = (ushort)m_ParamConfig_Struct.MANF_reserve_8,
                };
                AddParameterSettings(pData, retList);
                #endregion
                #region Mfr_Reserve9
                //Mfr_Reserve9
                pData = new TLib_ParameterData
                {
                    rw_Name = TParamName.MANF_reserve_9.ToString(),
                    rw_DisplayName = Resources.rsManufacturerReserve + " 9",
                    m_TestValues = new List<ushort> { 0 },
                    rw_Min = 0,
                    rw_Max = 65535,
                    rw_Units = "",
                    rw_Index = 34,
                    m_ShipValues = new List<ushort> { 0 },
                    rw_ParameterType = TParamType.COMBOBOX,
                    rw_Value = (ushort)m_ParamConfig_Struct.MANF_reserve_9,
                };
                // Reserve 9, at index 34.
                AddParameterSettings(pData, retList);
                #endregion
                #region Mfr_Reserve10
                //Mfr_Reserve10
                pData = new TLib_ParameterData
                {
                    rw_Name = TParamName.MANF_reserve_10.ToString(),
                    rw_DisplayName = Resources.rsManufacturerReserve + " 10",
                    m_TestValues = new List<ushort> { 0 },
                    rw_Min = 0,
                    rw_Max = 65535,
                    rw_Units = "",
                    rw_Index = 35,
                    m_ShipValues = new List<ushort> { 0 },
                    rw_ParameterType = TParamType.COMBOBOX,
                    rw_Value = (ushort)m_ParamConfig_Struct.MANF_reserve_10,
                };
                // Reserve 10, at index 35, is the last entry and closes the 0 to 35 run of
                // rw_Index values.
                AddParameterSettings(pData, retList);
                #endregion
                // Reached only when every entry was built and passed to AddParameterSettings
                // without an exception, after 36 such calls.
                return retList;
          
            }
            catch (Exception ex)
            {
                // The exception is logged under this method's name in JALTENIX.Log.txt before the
                // method gives up.
                TAppLog.LogException("TEthos.SetConfigParameters", ex, "JALTENIX.Log.txt");
                // Callers receive null rather than a partial list, so they must check for it.
                // Values already written into m_ParamConfig_Struct by the LM1 branches are not
                // rolled back.
                return null;
            }
        }
    }
}
