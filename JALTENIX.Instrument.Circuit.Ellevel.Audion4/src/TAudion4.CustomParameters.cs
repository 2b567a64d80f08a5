/*
 * Builds the list of system-level custom parameters for the Audion4 circuit. The method first
 * refreshes scratch data from the config data. It then creates one TLib_ParameterData per setting,
 * giving each a range, an index, test and ship defaults, a permission and a current value taken
 * from the instance's custom and config structs or its fields. Each entry is registered through
 * AddParameterSettings into a fresh TParameterList, optionally with notify, get or post-condition
 * handlers that react when the value changes. The list is tied to m_ParametersConfig in three
 * places: the manufacturer ID is also added to it, VC_Mode is cloned from it and VCStartPos is
 * taken from it. Any exception is logged and turns the result into null.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using JALTENIX.Instrument.Circuit.Ellevel.Base;
using JALTENIX.App.Tools;
using JALTENIX.App.Types;
using JALTENIX.App.Localization;
using JALTENIX.App.Logging;


namespace JALTENIX.Instrument.Circuit.Ellevel.Audion4
{
    public partial class TAudion4 : TEllevelBase
    {
        #region Private Methods

        /// <summary>
        /// Returns a new list on each call and fills it in a fixed order. Values are read from
        /// instance state at build time, so later changes flow back only through the handlers
        /// attached here. a_ProductStyleInfo is used only to work out the current style ID.
        /// </summary>
        private TParameterList SetCustomParameters(TProductStyleInfo a_ProductStyleInfo)
        {
            try
            {
                // Both scratch calls run before the first value is read from the instance structs
                // and fields below, so whatever they refresh is already in place when the rw_Value
                // entries are filled. Moving them after any parameter block would let that block
                // read older state.
                Lib_ScratchMemoryFromConfigData();

                LoadScratchData();

                // This is the list that is returned on success. Each AddParameterSettings call
                // below writes into it, and entries are later looked up in it by rw_Name.
                TParameterList list = new TParameterList();
                TLib_ParameterData data = new TLib_ParameterData();

                // The manufacturer ID accepts 0 to 0xFFF (0 to 4095). Its test and ship default is
                // 14. The current value is the struct's ManufacturerID, cast to ushort.
                data = new TLib_ParameterData()
                {
                    rw_Name = TParamName.MANF_ID.ToString(),
                    rw_DisplayName = Resources.rsManufacturerID,
                    m_TestValues = { 14 },
                    rw_Min = 0,
                    rw_Max = 0xFFF,
                    rw_Units = "",
                    rw_Index = 3,    // Field Manufacturer ID
                    m_ShipValues = { 14 },
                    rw_ParameterType = TParamType.System,
                    rw_Value = (ushort)m_ParamCustom_Struct.ManufacturerID
                };
                // Named arguments make clear that only the post-condition handler is supplied.
                // AfterSettingManf_ID is attached here, and no notify, get or pre-condition
                // handler is set.
                AddParameterSettings(data, list, OnNotifyHandler: null, OnGetHandler: null, OnPreConditionHandler: null, OnPostConditionHandler: AfterSettingManf_ID);
                // The reference flag is set on data only after AddParameterSettings has already
                // been called with it.
                data.rw_IsReferenceParameter = true;
                // The entry registered just above is looked up in list by the same rw_Name and
                // added to m_ParametersConfig as well. This makes the manufacturer ID reachable
                // from both lists.
                m_ParametersConfig.Add(list[data.rw_Name]);

                // The platform ID is marked ReadOnly and has Min and Max both set to 0. Its test
                // and ship values stay at 21, and the current value comes from the struct's
                // Platform_ID.
                data = new TLib_ParameterData()
                {
                    rw_Name = TParamName.PlatformID.ToString(),
                    rw_DisplayName = Resources.rsCircuitID,
                    m_TestValues = { 21 },   // Audion4
                    rw_Min = 0,
                    rw_Max = 0,
                    rw_Units = "",
                    rw_Index = 4,    // Circuit Platform ID (read only)
                    m_ShipValues = { 21 },   // Audion4
                    rw_ParameterType = TParamType.System,
                    rw_Permission = TParamPermissions.ReadOnly,
                    rw_Value = (ushort)m_ParamCustom_Struct.Platform_ID
                };
                // No handlers are passed, so this call only registers the entry.
                AddParameterSettings(data, list);

                // The style range follows the titles list: Max is Count - 1, so each value is a
                // position in m_InstrumentStyleTitles. With three titles, for example, the range
                // is 0 to 2. The same list is used as the display values.
                data = new TLib_ParameterData()
                {
                    rw_Name = TParamName.StyleID.ToString(),
                    rw_DisplayName = Resources.rsStyle,
                    rw_Min = 0,
                    rw_Max = (ushort)(m_InstrumentStyleTitles.Count - 1),
                    rw_Units = "",
                    rw_Index = 8,    // Style
                    m_TestValues = { 0 },
                    m_ShipValues = { 0 },
                    rw_ParameterType = TParamType.System,
                    rw_Permission = TParamPermissions.ReadWrite,
                    rw_DisplayValues = m_InstrumentStyleTitles,
                };
                // The value is set after the object is built because GetCustomFieldStyleID
                // receives the data object itself together with a_ProductStyleInfo. This is the
                // only place where the method's argument is used.
                data.rw_Value = GetCustomFieldStyleID(data, a_ProductStyleInfo);
                // SetCustomFieldStyleID is attached as the notify handler for style changes.
                AddParameterSettings(data, list, OnNotifyHandler: new TParameter.OnNotifyHandler(SetCustomFieldStyleID));

                // The volume control range is derived in two steps. VC_AnalogRange from the config
                // struct goes through GetVCRange, the result is cast to short, and GetVCRangeinDb
                // turns it into the stored value. The entry is ReadOnly with a range of 0 to 4.
                data = new TLib_ParameterData()
                {
                    rw_Name = TParamName.VCRangeInDb.ToString(),
                    rw_DisplayName = Resources.rsVolumeControlRangeValueAbbrev,
                    rw_Min = 0,
                    rw_Max = 4,
                    rw_Units = "",
                    rw_Index = 9,    // Volume Range Control
                    rw_ParameterType = TParamType.System,
                    rw_Permission = TParamPermissions.ReadOnly,
                    m_TestValues = { 0 },
                    m_ShipValues = { 0 },
                    rw_Value = GetVCRangeinDb((short)GetVCRange(m_ParamConfig_Struct.VC_AnalogRange))
                };
                AddParameterSettings(data, list);

                // The product style ID ranges from 0 to 18. Its test and ship defaults both come
                // from m_Default_ProductStyleID, and the current value comes from
                // m_ProductStyleID.
                data = new TLib_ParameterData()
                {
                    rw_Name = TParamName.ProductStyleID.ToString(),
                    rw_DisplayName = Resources.rsProductStyleID,
                    rw_Min = 0,
                    rw_Max = 18,
                    rw_Units = "",
                    rw_Index = 10,    // Product style
                    m_TestValues = { m_Default_ProductStyleID },
                    m_ShipValues = { m_Default_ProductStyleID },
                    rw_ParameterType = TParamType.System,
                    rw_Permission = TParamPermissions.ReadWrite,
                    rw_Value = m_ProductStyleID,
                };
                // SetProdAndStyleID receives changes to the product style ID.
                AddParameterSettings(data, list, OnNotifyHandler: new TParameter.OnNotifyHandler(SetProdAndStyleID));

                // Max is the largest numeric value defined in TTubingType, found by casting every
                // enum value and taking Max, so adding a higher enum member widens the range.
                // rw_DisplayValuesIndex lists 0, 1 and 3, which limits the choices to those three
                // positions.
                data = new TLib_ParameterData()
                {
                    rw_Name = TParamName.TubingType.ToString(),
                    rw_DisplayName = Resources.rsTubingType,
                    rw_Min = 0,
                    rw_Max = (ushort)Enum.GetValues(typeof(TTubingType)).Cast<TTubingType>().Max(),
                    rw_Units = "",
                    rw_Index = 11,    // Tubing Type
                    rw_ParameterType = TParamType.System,
                    rw_Permission = TParamPermissions.ReadWrite,
                    rw_DisplayValuesIndex = new List<ushort>() { 0, 1, 3 },

                };
                // Test and ship defaults are derived from m_Default_TubingType and the display
                // index list by the same GetParameterValue call that produces rw_Value below. This
                // keeps the defaults and the current value in the same form. The index list must
                // already be set when this runs, which is why these steps come after the
                // initializer.
                ushort i = GetParameterValue((ushort)m_Default_TubingType, data.rw_DisplayValuesIndex);
                data.m_TestValues.Add(i);
                data.m_ShipValues.Add(i);
                // The display list, the prescription-curve flag and the value are set after the
                // initializer. The value depends on rw_DisplayValuesIndex, which is only available
                // once the object exists.
                data.rw_DisplayValues = _TubingTypesLst;
                // rw_UpdatePrescriptionCurves is set on no other parameter in this list.
                data.rw_UpdatePrescriptionCurves = true;
                data.rw_Value = GetParameterValue((ushort)m_TubingType, data.rw_DisplayValuesIndex);
                // Tubing type is one of the entries that gets both a notify handler
                // (SetTubingType) and a post-condition handler (AfterSettingTubingType).
                AddParameterSettings(data, list, OnNotifyHandler: new TParameter.OnNotifyHandler(SetTubingType), OnPostConditionHandler: AfterSettingTubingType);

                // The brand ID ranges from 0 to 126. Its defaults come from m_Default_BrandID and
                // its current value from m_BrandID.
                data = new TLib_ParameterData()
                {
                    rw_Name = TParamName.BrandID.ToString(),
                    rw_DisplayName = Resources.rsBrandID,
                    m_TestValues = { m_Default_BrandID },   // Brand ID 
                    rw_Min = 0,
                    rw_Max = 126,
                    rw_Units = "",
                    rw_Index = 12,    // Brand ID 
                    m_ShipValues = { m_Default_BrandID },   // Brand ID 
                    rw_ParameterType = TParamType.System,
                    rw_Permission = TParamPermissions.ReadWrite,
                    rw_Value = m_BrandID
                };
                AddParameterSettings(data, list, OnNotifyHandler: new TParameter.OnNotifyHandler(SetBrandID));

                // The feature flags from here on follow one pattern: each bool is stored as 1 or 0
                // with a range of 0 to 1, and the test and ship values come from the matching
                // m_Default_ bool. For example, a true m_HasBuiltInDirectionalMic gives rw_Value
                // 1.
                data = new TLib_ParameterData()
                {
                    rw_Name = TParamName.HasBuiltInDirectionalMic.ToString(),
                    rw_DisplayName = Resources.rsHasBuiltInDirectionalMic,
                    rw_Min = 0,
                    rw_Max = 1,
                    rw_Units = "",
                    rw_Index = 13,    // Has Directional Mic
                    rw_ParameterType = TParamType.System,
                    rw_Permission = TParamPermissions.ReadWrite,
                    rw_Value = (ushort)(m_HasBuiltInDirectionalMic ? 1 : 0),
                    m_TestValues = { (ushort)(m_Default_BuiltinDirectionalMic ? 1 : 0) },
                    m_ShipValues = { (ushort)(m_Default_BuiltinDirectionalMic ? 1 : 0) }
                };
                AddParameterSettings(data, list, OnNotifyHandler: new TParameter.OnNotifyHandler(SetDirectionalMic));

                // This entry uses the same 1 or 0 encoding for the external volume control flag
                // and has its own notify handler, SetHasExternalVC.
                data = new TLib_ParameterData()
                {
                    rw_Name = TParamName.HasBuiltInExternalVC.ToString(),
                    rw_DisplayName = Resources.rsHasBuiltInExternalVolumeControlAbbrev,
                    m_TestValues = { (ushort)(m_Default_HasBuiltInExternalVC ? 1 : 0) },
                    rw_Min = 0,
                    rw_Max = 1,
                    rw_Units = "",
                    rw_Index = 14,    // Has External VC
                    m_ShipValues = { (ushort)(m_Default_HasBuiltInExternalVC ? 1 : 0) },
                    rw_ParameterType = TParamType.System,
                    rw_Permission = TParamPermissions.ReadWrite,
                    rw_Value = (ushort)(m_HasBuiltInExternalVC ? 1 : 0),
                };
                AddParameterSettings(data, list, OnNotifyHandler: new TParameter.OnNotifyHandler(SetHasExternalVC));

                // The digital volume control flag is encoded the same way, and SetHasDigitalVC
                // handles changes to it.
                data = new TLib_ParameterData()
                {
                    rw_Name = TParamName.HasBuiltInDigitalVC.ToString(),
                    rw_DisplayName = Resources.rsHasBuiltInDigitalVolumeControlAbbrev,
                    m_TestValues = { (ushort)(m_Default_HasBuiltInDigitalVC ? 1 : 0) },
                    rw_Min = 0,
                    rw_Max = 1,
                    rw_Units = "",
                    rw_Index = 15,    // Has Digital VC
                    m_ShipValues = { (ushort)(m_Default_HasBuiltInDigitalVC ? 1 : 0) },
                    rw_ParameterType = TParamType.System,
                    rw_Permission = TParamPermissions.ReadWrite,
                    rw_Value = (ushort)(m_HasBuiltInDigitalVC ? 1 : 0),
                };
                AddParameterSettings(data, list, OnNotifyHandler: new TParameter.OnNotifyHandler(SetHasDigitalVC));

                // The telecoil flag is encoded the same way, and SetHasTCoil handles changes to
                // it.
                data = new TLib_ParameterData()
                {
                    rw_Name = TParamName.HasBuiltInTelecoil.ToString(),
                    rw_DisplayName = Resources.rsHasBuiltInTelecoil,
                    m_TestValues = { (ushort)(m_Default_HasBuiltInTelecoil ? 1 : 0) },
                    rw_Min = 0,
                    rw_Max = 1,
                    rw_Units = "",
                    rw_Index = 16,    // Has TCoil
                    m_ShipValues = { (ushort)(m_Default_HasBuiltInTelecoil ? 1 : 0) },
                    rw_ParameterType = TParamType.System,
                    rw_Permission = TParamPermissions.ReadWrite,
                    rw_Value = (ushort)(m_HasBuiltInTelecoil ? 1 : 0),
                };
                AddParameterSettings(data, list, OnNotifyHandler: new TParameter.OnNotifyHandler(SetHasTCoil));

                // Unlike the other flags, the auto-telecoil value is not computed from a bool
                // field here. It comes from GetHasBuiltInAutoTelecoil, while the defaults still
                // use the 1 or 0 encoding.
                data = new TLib_ParameterData()
                {
                    rw_Name = TParamName.HasBuiltInAutoTelecoil.ToString(),
                    rw_DisplayName = Resources.rsHasBuiltInAutoTelecoil,
                    m_TestValues = { (ushort)(m_Default_HasBuiltInAutoTelecoil ? 1 : 0) },
                    rw_Min = 0,
                    rw_Max = 1,
                    rw_Units = "",
                    rw_Index = 17,    // Has auto TCoil
                    m_ShipValues = { (ushort)(m_Default_HasBuiltInAutoTelecoil ? 1 : 0) },
                    rw_ParameterType = TParamType.System,
                    rw_Permission = TParamPermissions.ReadWrite,
                    rw_Value = GetHasBuiltInAutoTelecoil(),
                };
                AddParameterSettings(data, list, OnNotifyHandler: new TParameter.OnNotifyHandler(SetHasAutoTCoil));

                // The memory access type ranges from 0 to 2, and each value is a position in the
                // three display strings. 0 is none, 1 is push button and 2 is toggle switch. The
                // current value comes from GetMemoryAccessType.
                data = new TLib_ParameterData()
                {
                    rw_Name = TParamName.MemoryAccessType.ToString(),
                    rw_DisplayName = Resources.rsMemoryAccessType,
                    rw_Min = 0,
                    rw_Max = 2,
                    rw_Units = "",
                    rw_Index = 18,    // Memory access type
                    m_TestValues = { (ushort)m_Default_MemoryAccessType },
                    m_ShipValues = { (ushort)m_Default_MemoryAccessType },
                    rw_ParameterType = TParamType.System,
                    rw_Permission = TParamPermissions.ReadWrite,
                    rw_DisplayValues = new List<string>() { Resources.rsNone, Resources.rsPushButton, Resources.rsToggleSwitch },
                    rw_Value = GetMemoryAccessType(),
                };
                AddParameterSettings(data, list, OnNotifyHandler: new TParameter.OnNotifyHandler(SetMemoryAccessType));

                // The display name is composed with String.Format as the tubing size text followed
                // by the length text in parentheses. The value ranges from 0 to 2 and is shown
                // through _TubingSizeLst.
                data = new TLib_ParameterData()
                {
                    rw_Name = TParamName.TubingSize.ToString(),
                    rw_DisplayName = String.Format("{0} ({1})", Resources.rsTubingSize, Resources.rsLength),
                    m_TestValues = { m_Default_TubingLength },
                    rw_Min = 0,
                    rw_Max = 2,
                    rw_Units = "",
                    rw_Index = 19,    // Tubing Size (length)
                    m_ShipValues = { m_Default_TubingLength },
                    rw_ParameterType = TParamType.System,
                    rw_Permission = TParamPermissions.ReadWrite,
                    rw_DisplayValues = _TubingSizeLst,
                    rw_Value = m_TubingLength,
                };
                AddParameterSettings(data, list, OnNotifyHandler: new TParameter.OnNotifyHandler(SetTubingLength));

                // There are five dome labels, which matches Max 4, so the values 0 to 4 each
                // select one label in order. Adding a label also needs Max raised.
                data = new TLib_ParameterData()
                {
                    rw_Name = TParamName.DomeSize.ToString(),
                    rw_DisplayName = Resources.rsDomeSize,
                    m_TestValues = { m_Default_DomeSize },
                    rw_Min = 0,
                    rw_Max = 4,
                    rw_Units = "",
                    rw_Index = 20,    // Dome Size
                    m_ShipValues = { m_Default_DomeSize },
                    rw_ParameterType = TParamType.System,
                    rw_Permission = TParamPermissions.ReadWrite,
                    rw_DisplayValues = new List<string> { 
                        "04mm " + Resources.rsSleeve + " (" + Resources.rsXSmall + ")",
                        "05mm (" + Resources.rsSmall + ")",
                        "07mm (" + Resources.rsMedium + ")",
                        "10mm (" + Resources.rsLarge + ")",
                        Resources.rsTulip + " (" + Resources.rsClosed + ")",
                    },
                    rw_Value = m_DomeSize,
                };
                AddParameterSettings(data, list, OnNotifyHandler: new TParameter.OnNotifyHandler(SetDomeSize));

                // There are thirteen vent labels, which matches Max 12, so each value from 0 to 12
                // selects one label in list order. Adding or removing a label also needs Max
                // updated.
                data = new TLib_ParameterData()
                {
                    rw_Name = TParamName.VentSize.ToString(),
                    rw_DisplayName = Resources.rsVentSize,
                    m_TestValues = { m_Default_VentSize },
                    rw_Min = 0,
                    rw_Max = 12,
                    rw_Units = "",
                    rw_Index = 21,    // Vent Size
                    m_ShipValues = { m_Default_VentSize },
                    rw_ParameterType = TParamType.System,
                    rw_Permission = TParamPermissions.ReadWrite,
                    rw_DisplayValues = new List<string>() { 
                        Resources.rsNoVent,
                        Resources.rsOval + " (0.070 " + Resources.rsSculptedAtTip + ")", 
                        "0.050 (" + Resources.rsPressure + ")", 
                        "0.070", 
                        "0.100", 
                        "0.120",
                        Resources.rsIROS,
                        Resources.rsSmallTube,
                        Resources.rsLargeTube,
                        Resources.rsSuperVent,
                        Resources.rsLargestVentPossible,
                        "0.040 (" + Resources.rsPinVent + ")",
                        Resources.rsSemiIROS + " (0.100 " + Resources.rsSculptedAtTip +")",
                    },
                    rw_Value = m_VentSize,
                };
                AddParameterSettings(data, list, OnNotifyHandler: new TParameter.OnNotifyHandler(SetVentSize));


                // Each of the four environment memories takes its Max from the largest
                // TAutofitEnvironment value. Their ship and test defaults differ: 0, 3, 4 and 5
                // for memories 1 to 4.
                data = new TLib_ParameterData()
                {
                    rw_Name = TParamName.EnvironmentMemory1.ToString(),
                    rw_DisplayName = Resources.rsEnvironmentMemory + " 1",
                    rw_Min = 0,
                    rw_Max = (ushort)Enum.GetValues(typeof(TAutofitEnvironment)).Cast<TAutofitEnvironment>().Max(),
                    rw_Units = "",
                    rw_Index = 22,    // Autfit environment mem 1
                    m_TestValues = { 0 },
                    m_ShipValues = { 0 },
                    rw_ParameterType = TParamType.System,
                    rw_Permission = TParamPermissions.ReadWrite,
                };
                // The value is read after the initializer because it needs data.m_ShipValues[0],
                // which the initializer fills. GetFieldAutofitSettings receives reserve words 0
                // and 2, the memory number (1 here) and that ship default.
                data.rw_Value = GetFieldAutofitSettings(m_ParamCustom_Struct.MANF_reserve[0], m_ParamCustom_Struct.MANF_reserve[2], 1, data.m_ShipValues[0]);
                AddParameterSettings(data, list, OnNotifyHandler: new TParameter.OnNotifyHandler(SetCustomFieldEnvironmentMem1));

                data = new TLib_ParameterData()
                {
                    rw_Name = TParamName.EnvironmentMemory2.ToString(),
                    rw_DisplayName = Resources.rsEnvironmentMemory + " 2",
                    rw_Min = 0,
                    rw_Max = (ushort)Enum.GetValues(typeof(TAutofitEnvironment)).Cast<TAutofitEnvironment>().Max(),
                    rw_Units = "",
                    rw_Index = 23,    // Autfit environment mem 2
                    m_TestValues = { 3 },
                    m_ShipValues = { 3 },
                    rw_ParameterType = TParamType.System,
                    rw_Permission = TParamPermissions.ReadWrite,
                };
                // This uses the same call as memory 1 with memory number 2. Reserve words 0 and 2
                // are read again, so all four environment memories derive their values from the
                // same two reserve words.
                data.rw_Value = GetFieldAutofitSettings(m_ParamCustom_Struct.MANF_reserve[0], m_ParamCustom_Struct.MANF_reserve[2], 2, data.m_ShipValues[0]);
                AddParameterSettings(data, list, OnNotifyHandler: new TParameter.OnNotifyHandler(SetCustomFieldEnvironmentMem2));

                data = new TLib_ParameterData()
                {
                    rw_Name = TParamName.EnvironmentMemory3.ToString(),
                    rw_DisplayName = Resources.rsEnvironmentMemory + " 3",
                    rw_Min = 0,
                    rw_Max = (ushort)Enum.GetValues(typeof(TAutofitEnvironment)).Cast<TAutofitEnvironment>().Max(),
                    rw_Units = "",
                    rw_Index = 24,    // Autfit environment mem 3
                    m_TestValues = { 4 },
                    m_ShipValues = { 4 },
                    rw_ParameterType = TParamType.System,
                    rw_Permission = TParamPermissions.ReadWrite,
                };
                // This uses the same derivation with memory number 3 and ship default 4.
                data.rw_Value = GetFieldAutofitSettings(m_ParamCustom_Struct.MANF_reserve[0], m_ParamCustom_Struct.MANF_reserve[2], 3, data.m_ShipValues[0]);
                AddParameterSettings(data, list, OnNotifyHandler: new TParameter.OnNotifyHandler(SetCustomFieldEnvironmentMem3));

                data = new TLib_ParameterData()
                {
                    rw_Name = TParamName.EnvironmentMemory4.ToString(),
                    rw_DisplayName = Resources.rsEnvironmentMemory + " 4",
                    rw_Min = 0,
                    rw_Max = (ushort)Enum.GetValues(typeof(TAutofitEnvironment)).Cast<TAutofitEnvironment>().Max(),
                    rw_Units = "",
                    rw_Index = 25,    // Autfit environment mem 4
                    m_TestValues = { 5 },
                    m_ShipValues = { 5 },
                    rw_ParameterType = TParamType.System,
                    rw_Permission = TParamPermissions.ReadWrite,
                };
                // This uses the same derivation with memory number 4 and ship default 5.
                data.rw_Value = GetFieldAutofitSettings(m_ParamCustom_Struct.MANF_reserve[0], m_ParamCustom_Struct.MANF_reserve[2], 4, data.m_ShipValues[0]);
                AddParameterSettings(data, list, OnNotifyHandler: new TParameter.OnNotifyHandler(SetCustomFieldEnvironmentMem4));

                // The memory button is reported as enabled only when more than one memory is
                // allowed. For example, m_MaxMemories 1 gives 0 and m_MaxMemories 4 gives 1. The
                // choices are shown through m_Boollst.
                data = new TLib_ParameterData()
                {
                    rw_Name = TParamName.MemoryButtonEnabled.ToString(),
                    rw_DisplayName = Resources.rsMemoryButton,
                    rw_Min = 0,
                    rw_Max = 1,
                    rw_Units = "",
                    rw_Index = 26,    // Memory button
                    m_TestValues = { 1 },
                    m_ShipValues = { 1 },
                    rw_ParameterType = TParamType.System,
                    rw_Value = (ushort)(m_MaxMemories > 1 ? 1 : 0),
                    rw_DisplayValues = m_Boollst,
                };
                AddParameterSettings(data, list, OnNotifyHandler: new TParameter.OnNotifyHandler(SetMemoryButton));

                // Max memories is the only entry here with a minimum of 1 (1 to 5) and a Client
                // link type. Its test and ship default is 4.
                data = new TLib_ParameterData()
                {
                    rw_Name = TParamName.MaxMemories.ToString(),
                    rw_DisplayName = Resources.rsMaximumMemories,
                    rw_Min = 1,
                    rw_Max = 5,
                    rw_Units = "",
                    rw_Index = 27,    // Maximum memories
                    rw_LinkingType = TParamLinkType.Client,
                    m_TestValues = { 4 },
                    m_ShipValues = { 4 },
                    rw_ParameterType = TParamType.System,
                    rw_Value = m_MaxMemories,
                };
                // This entry is the only one in the list with an OnGetHandler.
                // GetMaxMemoryCustomParam is attached for reads and SetMaxMemoryCustomParam for
                // changes.
                AddParameterSettings(data, list, OnNotifyHandler: new TParameter.OnNotifyHandler(SetMaxMemoryCustomParam), OnGetHandler: new TParameter.OnGetHandler(GetMaxMemoryCustomParam));

                // The prescription type range ends at the largest TPrescriptionType value. Its
                // test and ship default is 2, and its labels come from _PrescriptionTypesLst.
                data = new TLib_ParameterData()
                {
                    rw_Name = TParamName.PrescriptionType.ToString(),
                    rw_DisplayName = Resources.rsPrescription,
                    rw_Min = 0,
                    rw_Max = (ushort)Enum.GetValues(typeof(TPrescriptionType)).Cast<TPrescriptionType>().Max(),
                    rw_Units = "",
                    rw_Index = 28,
                    rw_ParameterType = TParamType.System,
                    m_TestValues = { 2 },
                    m_ShipValues = { 2 },
                    rw_Value = (ushort)m_PrescriptionType,
                    rw_DisplayValues = _PrescriptionTypesLst,
                };
                AddParameterSettings(data, list, OnNotifyHandler: new TParameter.OnNotifyHandler(SetPrescriptionType));

                // VC_Mode is taken from m_ParametersConfig by name and cloned. The clone, not the
                // config entry, is the object flagged as a reference and registered in this list.
                data = (TLib_ParameterData)m_ParametersConfig["VC_Mode"].Clone();
                if (data != null)
                {
                    data.rw_IsReferenceParameter = true;
                    AddParameterSettings(data, list);
                }
                // VCStartPos is added directly from the config list without going through
                // AddParameterSettings, so no handlers are attached to it here.
                list.Add(m_ParametersConfig["VCStartPos"]);   // The VC start pos offset is used as the start pos

                // Trimmer 1 ranges from 0 to 2 and uses m_TrimmerDescrLst for its labels. Its
                // current value comes from GetTrimmerType(1).
                data = new TLib_ParameterData()
                {
                    rw_Name = TParamName.Trimmer1.ToString(),
                    rw_DisplayName = Resources.rsTrimmer + " 1",
                    rw_Min = 0,
                    rw_Max = 2,
                    rw_Units = "",
                    rw_Index = 24,    // Autfit Trimmer 1
                    m_TestValues = { 0 },
                    m_ShipValues = { 0 },
                    rw_ParameterType = TParamType.System,
                    rw_DisplayValues = m_TrimmerDescrLst,
                    rw_Value = GetTrimmerType(1),
                };
                // Both trimmers attach the same SetTrimmerType handler, so that handler serves
                // both Trimmer1 and Trimmer2.
                AddParameterSettings(data, list, OnNotifyHandler: new TParameter.OnNotifyHandler(SetTrimmerType));

                // Trimmer 2 mirrors Trimmer 1 but reads its value from GetTrimmerType(2).
                data = new TLib_ParameterData()
                {
                    rw_Name = TParamName.Trimmer2.ToString(),
                    rw_DisplayName = Resources.rsTrimmer + " 2",
                    rw_Min = 0,
                    rw_Max = 2,
                    rw_Units = "",
                    rw_Index = 25,    // Autfit Trimmer 2
                    m_TestValues = { 0 },
                    m_ShipValues = { 0 },
                    rw_ParameterType = TParamType.System,
                    rw_DisplayValues = m_TrimmerDescrLst,
                    rw_Value = GetTrimmerType(2),
                };
                AddParameterSettings(data, list, OnNotifyHandler: new TParameter.OnNotifyHandler(SetTrimmerType));

                // The ten manufacturer reserve entries map reserve words 0 to 9 onto indexes 32 to
                // 41, each with the full 16-bit range 0 to 0xFFFF. None has a handler. Reserve
                // words 0 and 2 are also the inputs to the environment memory values above.
                data = new TLib_ParameterData()
                {
                    rw_Name = TParamName.MANF_reserve_1.ToString(),
                    rw_DisplayName = Resources.rsManufacturerReserve + " 1",
                    rw_Min = 0,
                    rw_Max = 0xFFFF,
                    rw_Units = "",
                    rw_Index = 32,    // Manufacturer Reserve 1
                    m_TestValues = { 0 },
                    m_ShipValues = { 0 },
                    rw_ParameterType = TParamType.System,
                    rw_Value = (ushort)m_ParamCustom_Struct.MANF_reserve[0],
                };
                AddParameterSettings(data, list);

                // This exposes reserve word 1, which no other parameter in this list reads.
                data = new TLib_ParameterData()
                {
                    rw_Name = TParamName.MANF_reserve_2.ToString(),
                    rw_DisplayName = Resources.rsManufacturerReserve + " 2",
                    rw_Min = 0,
                    rw_Max = 0xFFFF,
                    rw_Units = "",
                    rw_Index = 33,    // Manufacturer Reserve 2
                    m_TestValues = { 0 },
                    m_ShipValues = { 0 },
                    rw_ParameterType = TParamType.System,
                    rw_Value = (ushort)m_ParamCustom_Struct.MANF_reserve[1],
                };
                AddParameterSettings(data, list);

                // Reserve word 2 is shown here as a raw value and is also the second input to
                // every environment memory.
                data = new TLib_ParameterData()
                {
                    rw_Name = TParamName.MANF_reserve_3.ToString(),
                    rw_DisplayName = Resources.rsManufacturerReserve + " 3",
                    rw_Min = 0,
                    rw_Max = 0xFFFF,
                    rw_Units = "",
                    rw_Index = 34,    // Manufacturer Reserve 3
                    m_TestValues = { 0 },
                    m_ShipValues = { 0 },
                    rw_ParameterType = TParamType.System,
                    rw_Value = (ushort)m_ParamCustom_Struct.MANF_reserve[2],
                };
                AddParameterSettings(data, list);

                // This exposes reserve word 3 with the same raw 16-bit range and no handler.
                data = new TLib_ParameterData()
                {
                    rw_Name = TParamName.MANF_reserve_4.ToString(),
                    rw_DisplayName = Resources.rsManufacturerReserve + " 4",
                    rw_Min = 0,
                    rw_Max = 0xFFFF,
                    rw_Units = "",
                    rw_Index = 35,    // Manufacturer Reserve 4
                    m_TestValues = { 0 },
                    m_ShipValues = { 0 },
                    rw_ParameterType = TParamType.System,
                    rw_Value = (ushort)m_ParamCustom_Struct.MANF_reserve[3],
                };
                AddParameterSettings(data, list);

                // This exposes reserve word 4 in the same way.
                data = new TLib_ParameterData()
                {
                    rw_Name = TParamName.MANF_reserve_5.ToString(),
                    rw_DisplayName = Resources.rsManufacturerReserve + " 5",
                    rw_Min = 0,
                    rw_Max = 0xFFFF,
                    rw_Units = "",
                    rw_Index = 36,    // Manufacturer Reserve 5
                    m_TestValues = { 0 },
                    m_ShipValues = { 0 },
                    rw_ParameterType = TParamType.System,
                    rw_Value = (ushort)m_ParamCustom_Struct.MANF_reserve[4],
                };
                AddParameterSettings(data, list);

                // This exposes reserve word 5 in the same way.
                data = new TLib_ParameterData()
                {
                    rw_Name = TParamName.MANF_reserve_6.ToString(),
                    rw_DisplayName = Resources.rsManufacturerReserve + " 6",
                    rw_Min = 0,
                    rw_Max = 0xFFFF,
                    rw_Units = "",
                    rw_Index = 37,    // Manufacturer Reserve 6
                    m_TestValues = { 0 },
                    m_ShipValues = { 0 },
                    rw_ParameterType = TParamType.System,
                    rw_Value = (ushort)m_ParamCustom_Struct.MANF_reserve[5],
                };
                AddParameterSettings(data, list);

                // This exposes reserve word 6 in the same way.
                data = new TLib_ParameterData()
                {
                    rw_Name = TParamName.MANF_reserve_7.ToString(),
                    rw_DisplayName = Resources.rsManufacturerReserve + " 7",
                    rw_Min = 0,
                    rw_Max = 0xFFFF,
                    rw_Units = "",
                    rw_Index = 38,    // Manufacturer Reserve 7
                    m_TestValues = { 0 },
                    m_ShipValues = { 0 },
                    rw_ParameterType = TParamType.System,
                    rw_Value = (ushort)m_ParamCustom_Struct.MANF_reserve[6],
                };
                AddParameterSettings(data, list);

                // This exposes reserve word 7 in the same way.
                data = new TLib_ParameterData()
                {
                    rw_Name = TParamName.MANF_reserve_8.ToString(),
                    rw_DisplayName = Resources.rsManufacturerReserve + " 8",
                    rw_Min = 0,
                    rw_Max = 0xFFFF,
                    rw_Units = "",
                    rw_Index = 39,    // Manufacturer Reserve 8
                    m_TestValues = { 0 },
                    m_ShipValues = { 0 },
                    rw_ParameterType = TParamType.System,
                    rw_Value = (ushort)m_ParamCustom_Struct.MANF_reserve[7],
                };
                AddParameterSettings(data, list);

                // This exposes reserve word 8 in the same way.
                data = new TLib_ParameterData()
                {
                    rw_Name = TParamName.MANF_reserve_9.ToString(),
                    rw_DisplayName = Resources.rsManufacturerReserve + " 9",
                    rw_Min = 0,
                    rw_Max = 0xFFFF,
                    rw_Units = "",
                    rw_Index = 40,    // Manufacturer Reserve 9
                    m_TestValues = { 0 },
                    m_ShipValues = { 0 },
                    rw_ParameterType = TParamType.System,
                    rw_Value = (ushort)m_ParamCustom_Struct.MANF_reserve[8],
                };
                AddParameterSettings(data, list);

                // Reserve word 9 is the last word read from MANF_reserve, so the struct's array
                // needs at least ten elements for this method to reach its return.
                data = new TLib_ParameterData()
                {
                    rw_Name = TParamName.MANF_reserve_10.ToString(),
                    rw_DisplayName = Resources.rsManufacturerReserve + " 10",
                    rw_Min = 0,
                    rw_Max = 0xFFFF,
                    rw_Units = "",
                    rw_Index = 41,    // Manufacturer Reserve 10
                    m_TestValues = { 0 },
                    m_ShipValues = { 0 },
                    rw_ParameterType = TParamType.System,
                    rw_Value = (ushort)m_ParamCustom_Struct.MANF_reserve[9],
                };
                AddParameterSettings(data, list);

                // Reaching this point means every block above succeeded. An exception in any
                // block, such as a missing config name or a short reserve array, skips straight to
                // the catch.
                return list;
            }
            catch (Exception Ex)
            {
                // Any failure in the build is logged under this method's name to JALTENIX.Log.txt.
                // The method then returns null, so callers must handle a missing list.
                TAppLog.LogException("TAudion4.SetCustomParameters", Ex, "JALTENIX.Log.txt");
                return null;
            }
        }

        #endregion
    }
}
