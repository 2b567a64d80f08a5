/*
 * Builds the list of instrument-specific ("custom") parameters for this product by filling one
 * TLib_ParameterData per setting and handing it to the base class's AddParameterSettings. Each
 * setting gets a name, a localized display name, a range, an index, test and ship values, a type,
 * a permission and a current value read from instance state or helper getters. LoadScratchData
 * runs before any of those values is read. Each setting is paired with a notify callback on this
 * class, and a few also get a get handler or a post-condition handler. The toggle-switch entry is
 * also copied into m_ParametersConfig. Any exception during the build is logged and the method
 * returns null instead of a partial list.
 */
namespace JALTENIX.Instrument.Circuit.Ellevel.SpinNR
{
    using JALTENIX.App.Localization;
    using JALTENIX.App.Logging;
    using JALTENIX.App.Types;
    using JALTENIX.Instrument.Circuit;
    using JALTENIX.Instrument.Circuit.Ellevel.Base;
    using JALTENIX.Patient.AudiologicalInfo;
    using System;
    using System.Collections.Generic;
    using System.Linq;

    public partial class TSpinNR : TEllevelBase
    {
        /// <summary>
        /// Returns the filled list, or null if anything throws. The list is returned only after the
        /// last trimmer is added, so a failure partway through discards every entry already built.
        /// a_ProductStyleInfo is used only to work out the style value through
        /// GetCustomFieldStyleID.
        /// </summary>
        private TParameterList SetCustomParameters(TProductStyleInfo a_ProductStyleInfo)
        {
            TParameterList settings;
            try
            {
                settings = new TParameterList();
                // A new TLib_ParameterData is created before each parameter, so fields set for one
                // entry, such as rw_DisplayValues, rw_LinkingType or rw_UpdatePrescriptionCurves,
                // do not carry over into the next one.
                TLib_ParameterData data = new TLib_ParameterData();

                // Must run before the first rw_Value is read, because the values below come from
                // fields such as m_ParamConfig_Struct, m_TubingType and m_MaxMemories.
                LoadScratchData();

                //SpeechProcessor_CP
                data.rw_Name = TParamName.ProductStyleID.ToString();
                data.rw_DisplayName = Resources.rsStyle;
                data.m_TestValues = new List<ushort>() { 0 };
                data.rw_Min = 0;
                // The upper bound is the last valid position in m_InstrumentStyleTitles, which is
                // also used as the display list; for example, 3 titles give a range of 0 to 2. If
                // the list is empty, Count - 1 is -1, which an unchecked cast turns into 65535.
                data.rw_Max = (ushort)(m_InstrumentStyleTitles.Count - 1);
                data.rw_Units = "";
                // The enum is cast to int first and then narrowed to ushort. The same pattern is
                // used for most indexes below.
                data.rw_Index = (ushort)(int)TParameterIndex.Style;
                data.m_ShipValues = new List<ushort>() { 0 };
                data.rw_ParameterType = TParamType.Uint;
                data.rw_Permission = TParamPermissions.ReadOnly;
                data.rw_DisplayValues = m_InstrumentStyleTitles;
                // The current style is not a plain field. GetCustomFieldStyleID works it out from
                // the partly filled data and the supplied product style info.
                data.rw_Value = GetCustomFieldStyleID(data, a_ProductStyleInfo);
                // Only the notify slot is filled here; the get, pre-condition and post-condition
                // slots are left null.
                base.AddParameterSettings(data, settings, new TParameter.OnNotifyHandler(this.SetCustomFieldStyleID), null, null, null);

                //VCInfo_CP //the reason why this parameter is defined here and treated as a "custom", is because the vc range
                //           in Spin is set to 50 dB. Not doing so would caused the vc range in this platform to be mismatched to V3+
                //           and therefore behave differently
                data = new TLib_ParameterData();
                data.rw_Name = TParamName.VCRangeInDb.ToString();
                data.rw_DisplayName = Resources.rsVolumeControlRangeValueAbbrev;
                data.m_TestValues = new List<ushort>() { 0 };
                data.rw_Min = 0;
                // Fixed at 50 rather than taken from an enum or list, which keeps the reason in
                // the comment above. It is one of the few entries marked ReadWrite.
                data.rw_Max = 50;
                data.rw_Units = "";
                data.rw_Index = (ushort)TParameterIndex.VolumeControl;
                data.m_ShipValues = new List<ushort>() { 0 };
                data.rw_ParameterType = TParamType.Uint;
                data.rw_Permission = TParamPermissions.ReadWrite;
                // The stored VC_Range field is converted to decibels by GetVCRangeinDb before it
                // is shown.
                data.rw_Value = GetVCRangeinDb(m_ParamConfig_Struct.VC_Range);
                // No notify handler is passed, so this entry has no callback on this class when
                // its value changes.
                base.AddParameterSettings(data, settings, null, null, null, null);

                //Use ProductStyleNumber as ParameterID instead of ProductID (as in TIntricBase, it simply does (ProductID == m_Default_ProductStyleID)
                data = new TLib_ParameterData();
                data.rw_Name = TParamName.ProdAndStyleID.ToString();
                data.rw_DisplayName = Resources.rsProductStyleID;
                // Test and ship values both start from m_Default_ProductStyleID, while the live
                // value comes from m_ProductStyleID. The bound of 18 is fixed here.
                data.m_TestValues = new List<ushort>() { m_Default_ProductStyleID };
                data.rw_Min = 0;
                data.rw_Max = 18;
                data.rw_Units = "";
                data.rw_Index = (ushort)(int)TParameterIndex.ProductID;
                data.m_ShipValues = new List<ushort>() { m_Default_ProductStyleID };
                data.rw_ParameterType = TParamType.Uint;
                data.rw_Permission = TParamPermissions.ReadOnly;
                data.rw_Value = m_ProductStyleID;
                base.AddParameterSettings(data, settings, new TParameter.OnNotifyHandler(this.SetProdAndStyleID), null, null, null);


                // stuff with Tubing Type
                data = new TLib_ParameterData();
                // This index list has four TTubingType values in a fixed order. It must be
                // assigned before the next line, because GetParameterValue receives it to turn a
                // tubing type into the value stored for this parameter.
                data.rw_DisplayValuesIndex = new List<ushort> { 
                    (ushort) TTubingType.ClosedPower, (ushort) TTubingType.ClosedHighPower, (ushort) TTubingType.RIC270, (ushort) TTubingType.RIC1300
                 };
                // This derived default is used for both the test and the ship value, so those two
                // always agree for tubing type.
                ushort DefaultTubingTypeIdx = GetParameterValue((ushort)m_Default_TubingType, data.rw_DisplayValuesIndex);

                // 1: TubingType_CP
                data.rw_Name = TParamName.TubingType.ToString();
                data.rw_DisplayName = Resources.rsTubingType;
                data.m_TestValues = new List<ushort> { DefaultTubingTypeIdx };
                data.rw_Min = (ushort)TTubingType.ClosedPower;
                // The bounds come from TTubingType itself: the minimum is ClosedPower's value and
                // the maximum is the largest value in the enum. Adding an enum member therefore
                // widens the range without any edit here.
                data.rw_Max = (ushort)Enum.GetValues(typeof(TTubingType)).Cast<TTubingType>().Max();

                data.rw_Units = "";
                data.rw_Index = (ushort)TParameterIndex.TubingType;
                data.m_ShipValues = new List<ushort> { DefaultTubingTypeIdx };
                data.rw_ParameterType = TParamType.Uint;
                data.rw_Permission = TParamPermissions.ReadOnly;
                data.rw_DisplayValues = _TubingTypesLst;
                // This is the only entry in this method that asks for prescription curves to be
                // updated when it changes.
                data.rw_UpdatePrescriptionCurves = true;
                // The current value goes through the same GetParameterValue mapping as the
                // default, using m_TubingType in place of m_Default_TubingType.
                data.rw_Value = GetParameterValue((ushort)m_TubingType, data.rw_DisplayValuesIndex);

                // Apart from SetTubingType as the notify handler, this is the only entry here that
                // fills the last slot, with AfterSettingTubingType as a post-condition handler.
                base.AddParameterSettings(data, settings, new TParameter.OnNotifyHandler(this.SetTubingType), null, null, new TParameter.OnPostConditionHandler(this.AfterSettingTubingType));


                // brand ID
                data = new TLib_ParameterData();

                data.rw_Name = TParamName.BrandID.ToString();
                data.rw_DisplayName = Resources.rsBrandID;
                data.m_TestValues = new List<ushort>() { m_Default_BrandID };
                data.rw_Min = 0;
                // The brand ID range is fixed at 0 to 126. The defaults come from
                // m_Default_BrandID and the live value from m_BrandID.
                data.rw_Max = 126;
                data.rw_Units = "";
                data.rw_Index = (ushort)(int)TParameterIndex.BrandID;
                data.m_ShipValues = new List<ushort>() { m_Default_BrandID };
                data.rw_ParameterType = TParamType.Uint;
                data.rw_Permission = TParamPermissions.ReadOnly;
                data.rw_Value = m_BrandID;
                base.AddParameterSettings(data, settings, new TParameter.OnNotifyHandler(this.SetBrandID), null, null, null);

                // directional mic
                data = new TLib_ParameterData();

                data.rw_Name = TParamName.HasBuiltInDirectionalMic.ToString();
                data.rw_DisplayName = Resources.rsHasBuiltInDirectionalMic;
                // Boolean capabilities are stored as ushort 0 or 1, with a range of 0 to 1. The
                // same conversion is repeated for the external VC, digital VC, telecoil and auto
                // telecoil entries.
                data.m_TestValues = new List<ushort>() { (ushort)(m_Default_BuiltinDirectionalMic ? 1 : 0) };
                data.rw_Min = 0;
                data.rw_Max = 1;
                data.rw_Units = "";
                data.rw_Index = (ushort)(int)TParameterIndex.HasBuiltInDirectionalMic;
                data.m_ShipValues = new List<ushort>() { (ushort)(m_Default_BuiltinDirectionalMic ? 1 : 0) };
                data.rw_ParameterType = TParamType.Uint;
                data.rw_Permission = TParamPermissions.ReadOnly;
                data.rw_Value = (ushort)(m_HasBuiltInDirectionalMic ? 1 : 0);
                base.AddParameterSettings(data, settings, new TParameter.OnNotifyHandler(this.SetDirectionalMic), null, null, null);

                // external VolumeControl
                data = new TLib_ParameterData();

                data.rw_Name = TParamName.HasBuiltInExternalVC.ToString();
                data.rw_DisplayName = Resources.rsHasBuiltInExternalVolumeControlAbbrev;
                data.m_TestValues = new List<ushort>() { (ushort)(m_Default_HasBuiltInExternalVC ? 1 : 0) };
                data.rw_Min = 0;
                data.rw_Max = 1;
                data.rw_Units = "";
                data.rw_Index = (ushort)(int)TParameterIndex.HasBuiltInExternalVolumeControl;
                data.m_ShipValues = new List<ushort>() { (ushort)(m_Default_HasBuiltInExternalVC ? 1 : 0) };
                data.rw_ParameterType = TParamType.Uint;
                data.rw_Permission = TParamPermissions.ReadOnly;
                data.rw_Value = (ushort)(m_HasBuiltInExternalVC ? 1 : 0);
                base.AddParameterSettings(data, settings, new TParameter.OnNotifyHandler(this.SetHasExternalVC), null, null, null);

                // digital volumecontrol
                data = new TLib_ParameterData();

                data.rw_Name = TParamName.HasBuiltInDigitalVC.ToString();
                data.rw_DisplayName = Resources.rsHasBuiltInDigitalVolumeControlAbbrev;
                data.m_TestValues = new List<ushort>() { (ushort)(m_Default_HasBuiltInDigitalVC ? 1 : 0) };
                data.rw_Min = 0;
                data.rw_Max = 1;
                data.rw_Units = "";
                data.rw_Index = (ushort)(int)TParameterIndex.HasBuiltInDigitalVolumeControl;
                data.m_ShipValues = new List<ushort>() { (ushort)(m_Default_HasBuiltInDigitalVC ? 1 : 0) };
                data.rw_ParameterType = TParamType.Uint;
                data.rw_Permission = TParamPermissions.ReadOnly;
                data.rw_Value = (ushort)(m_HasBuiltInDigitalVC ? 1 : 0);
                base.AddParameterSettings(data, settings, new TParameter.OnNotifyHandler(this.SetHasDigitalVC), null, null, null);

                // HasBuiltInTelecoil
                data = new TLib_ParameterData();

                data.rw_Name = TParamName.HasBuiltInTelecoil.ToString();
                data.rw_DisplayName = Resources.rsHasBuiltInTelecoil;
                data.m_TestValues = new List<ushort>() { (ushort)(m_Default_HasBuiltInTelecoil ? 1 : 0) };
                data.rw_Min = 0;
                data.rw_Max = 1;
                data.rw_Units = "";
                data.rw_Index = (ushort)(int)TParameterIndex.HasBuiltInTelecoil;
                data.m_ShipValues = new List<ushort>() { (ushort)(m_Default_HasBuiltInTelecoil ? 1 : 0) };
                data.rw_ParameterType = TParamType.Uint;
                data.rw_Permission = TParamPermissions.ReadOnly;
                data.rw_Value = (ushort)(m_HasBuiltInTelecoil ? 1 : 0);
                base.AddParameterSettings(data, settings, new TParameter.OnNotifyHandler(this.SetHasTCoil), null, null, null);

                // HasBuiltInAutoTelecoil
                data = new TLib_ParameterData();

                data.rw_Name = TParamName.HasBuiltInAutoTelecoil.ToString();
                data.rw_DisplayName = Resources.rsHasBuiltInAutoTelecoil;
                data.rw_Min = 0;
                data.rw_Max = 1;
                data.rw_Units = "";
                data.rw_Index = (ushort)(int)TParameterIndex.HasBuiltInAutoTelecoil;
                data.rw_ParameterType = TParamType.Uint;
                data.rw_Permission = TParamPermissions.ReadOnly;
                // Unlike the other capability flags, the current value is read from the base class
                // through GetHasBuiltInAutoTelecoil rather than from a field of this class. The
                // test and ship lists are set after it; the order does not matter because they are
                // separate fields.
                data.rw_Value = base.GetHasBuiltInAutoTelecoil();
                data.m_TestValues = new List<ushort>() { (ushort)(m_Default_HasBuiltInAutoTelecoil ? 1 : 0) };
                data.m_ShipValues = new List<ushort>() { (ushort)(m_Default_HasBuiltInAutoTelecoil ? 1 : 0) };
                base.AddParameterSettings(data, settings, new TParameter.OnNotifyHandler(this.SetHasAutoTCoil), null, null, null);

                // Tubing Size - Length
                data = new TLib_ParameterData();

                data.rw_Name = TParamName.TubingSize.ToString();
                // The display name combines two resources, giving a text such as "<tubing size>
                // (<length>)".
                data.rw_DisplayName = String.Format("{0} ({1})", Resources.rsTubingSize, Resources.rsLength);
                data.m_TestValues = new List<ushort>() { m_Default_TubingLength };
                data.rw_Min = 0;
                data.rw_Max = 2;
                data.rw_Units = "";
                // This index is a literal rather than a TParameterIndex member, so changing that
                // enum does not move it. Indexes 15 to 18 below are written the same way.
                data.rw_Index = 12;
                data.m_ShipValues = new List<ushort>() { m_Default_TubingLength };
                data.rw_ParameterType = TParamType.Uint;
                data.rw_Permission = TParamPermissions.ReadOnly;
                data.rw_DisplayValues = _TubingSizeLst;
                data.rw_Value = m_TubingLength;
                base.AddParameterSettings(data, settings, new TParameter.OnNotifyHandler(this.SetTubingLength), null, null, null);

                // domesize
                data = new TLib_ParameterData();

                data.rw_Name = TParamName.DomeSize.ToString();
                data.rw_DisplayName = Resources.rsDomeSize;
                data.m_TestValues = new List<ushort>() { m_Default_DomeSize };
                data.rw_Min = 0;
                // Dome size is limited to 0 to 4, with labels taken from _DomeSizeLst.
                data.rw_Max = 4;
                data.rw_Units = "";
                data.rw_Index = (ushort)(int)TParameterIndex.DomeSize;
                data.m_ShipValues = new List<ushort>() { m_Default_DomeSize };
                data.rw_ParameterType = TParamType.Uint;
                data.rw_Permission = TParamPermissions.ReadOnly;
                data.rw_DisplayValues = _DomeSizeLst;
                data.rw_Value = m_DomeSize;
                base.AddParameterSettings(data, settings, new TParameter.OnNotifyHandler(this.SetDomeSize), null, null, null);

                // ventSize
                data = new TLib_ParameterData();

                data.rw_Name = TParamName.VentSize.ToString();
                data.rw_DisplayName = Resources.rsVentSize;
                data.m_TestValues = new List<ushort>() { m_Default_VentSize };
                data.rw_Min = 0;
                data.rw_Max = 12;
                data.rw_Units = "";
                data.rw_Index = (ushort)(int)TParameterIndex.VentSize;
                data.m_ShipValues = new List<ushort>() { m_Default_VentSize };
                data.rw_ParameterType = TParamType.Uint;
                data.rw_Permission = TParamPermissions.ReadOnly;
                // The list has 13 labels, so positions 0 to 12 line up with rw_Min and rw_Max
                // above. Adding a label means raising rw_Max to match.
                data.rw_DisplayValues = new List<string> {Resources.rsNoVent, String.Format("{0} (0.070 {1})", Resources.rsOval, Resources.rsSculptedAtTip),
                                                          String.Format("0.050 ({0})", Resources.rsPressure), "0.070", "0.100", "0.120", Resources.rsIROS,
                                                          Resources.rsSmallTube, Resources.rsLargeTube, Resources.rsSuperVent, Resources.rsLargestVentPossible,
                                                          String.Format("0.040 ({0})", Resources.rsPinVent), String.Format("{0} (0.100 {1})", Resources.rsSemiIROS, Resources.rsSculptedAtTip)};
                data.rw_Value = m_VentSize;
                base.AddParameterSettings(data, settings, new TParameter.OnNotifyHandler(this.SetVentSize), null, null, null);

                // EnvironmentMemory1
                data = new TLib_ParameterData();

                data.rw_Name = TParamName.EnvironmentMemory1.ToString();
                data.rw_DisplayName = String.Format("{0} 1", Resources.rsEnvironmentMemory);
                data.m_TestValues = new List<ushort>() { 0 };
                data.rw_Min = 0;
                // The upper bound is the largest TAutofitEnvironment value, so all four
                // environment memories share the same range.
                data.rw_Max = (ushort)Enum.GetValues(typeof(TAutofitEnvironment)).Cast<TAutofitEnvironment>().Max();
                data.rw_Units = "";
                data.rw_Index = 15;
                data.m_ShipValues = new List<ushort>() { 0 };
                data.rw_ParameterType = TParamType.Uint;
                data.rw_Permission = TParamPermissions.ReadOnly;
                // The value is decoded from the two reserved config words for memory 1. The ship
                // value is passed as the last argument by reading back m_ShipValues[0], so the
                // ship list must be assigned before this line. Memory 1 passes 0, and memories 2,
                // 3 and 4 pass 3, 4 and 5.
                data.rw_Value = GetFieldAutofitSettings((ushort)m_ParamConfig_Struct.MANF_reserve_1, (ushort)m_ParamConfig_Struct.MANF_reserve_3, 1, data.m_ShipValues[0]);
                base.AddParameterSettings(data, settings, new TParameter.OnNotifyHandler(this.SetCustomFieldEnvironmentMem1), null, null, null);

                // EnvironmentMemory2
                data = new TLib_ParameterData();

                data.rw_Name = TParamName.EnvironmentMemory2.ToString();
                data.rw_DisplayName = String.Format("{0} 2", Resources.rsEnvironmentMemory);
                data.m_TestValues = new List<ushort>() { 3 };
                data.rw_Min = 0;
                data.rw_Max = (ushort)Enum.GetValues(typeof(TAutofitEnvironment)).Cast<TAutofitEnvironment>().Max();
                data.rw_Units = "";
                data.rw_Index = 16;
                data.m_ShipValues = new List<ushort>() { 3 };
                data.rw_ParameterType = TParamType.Uint;
                data.rw_Permission = TParamPermissions.ReadOnly;
                // Same decoding as memory 1, with memory number 2 and ship value 3.
                data.rw_Value = GetFieldAutofitSettings((ushort)m_ParamConfig_Struct.MANF_reserve_1, (ushort)m_ParamConfig_Struct.MANF_reserve_3, 2, data.m_ShipValues[0]);
                base.AddParameterSettings(data, settings, new TParameter.OnNotifyHandler(this.SetCustomFieldEnvironmentMem2), null, null, null);

                // EnvironmentMemory3
                data = new TLib_ParameterData();

                data.rw_Name = TParamName.EnvironmentMemory3.ToString();
                data.rw_DisplayName = String.Format("{0} 3", Resources.rsEnvironmentMemory);
                data.m_TestValues = new List<ushort>() { 4 };
                data.rw_Min = 0;
                data.rw_Max = (ushort)Enum.GetValues(typeof(TAutofitEnvironment)).Cast<TAutofitEnvironment>().Max();
                data.rw_Units = "";
                data.rw_Index = 17;
                data.m_ShipValues = new List<ushort>() { 4 };
                data.rw_ParameterType = TParamType.Uint;
                data.rw_Permission = TParamPermissions.ReadOnly;
                // Same decoding, with memory number 3 and ship value 4.
                data.rw_Value = GetFieldAutofitSettings((ushort)m_ParamConfig_Struct.MANF_reserve_1, (ushort)m_ParamConfig_Struct.MANF_reserve_3, 3, data.m_ShipValues[0]);
                base.AddParameterSettings(data, settings, new TParameter.OnNotifyHandler(this.SetCustomFieldEnvironmentMem3), null, null, null);

                // EnvironmentMemory4
                data = new TLib_ParameterData();

                data.rw_Name = TParamName.EnvironmentMemory4.ToString();
                data.rw_DisplayName = String.Format("{0} 4", Resources.rsEnvironmentMemory);
                data.m_TestValues = new List<ushort>() { 5 };
                data.rw_Min = 0;
                data.rw_Max = (ushort)Enum.GetValues(typeof(TAutofitEnvironment)).Cast<TAutofitEnvironment>().Max();
                data.rw_Units = "";
                data.rw_Index = 18;
                data.m_ShipValues = new List<ushort>() { 5 };
                data.rw_ParameterType = TParamType.Uint;
                data.rw_Permission = TParamPermissions.ReadOnly;
                // Same decoding, with memory number 4 and ship value 5.
                data.rw_Value = GetFieldAutofitSettings((ushort)m_ParamConfig_Struct.MANF_reserve_1, (ushort)m_ParamConfig_Struct.MANF_reserve_3, 4, data.m_ShipValues[0]);
                base.AddParameterSettings(data, settings, new TParameter.OnNotifyHandler(this.SetCustomFieldEnvironmentMem4), null, null, null);

                // MemoryButton
                data = new TLib_ParameterData();

                data.rw_Name = TParamName.MemoryButtonEnabled.ToString();
                data.rw_DisplayName = Resources.rsMemoryButton;
                data.m_TestValues = new List<ushort>() { 1 };
                data.rw_Min = 0;
                data.rw_Max = 1;
                data.rw_Units = "";
                data.rw_Index = (ushort)(int)TParameterIndex.MemoryButton;
                data.m_ShipValues = new List<ushort>() { 1 };
                data.rw_ParameterType = TParamType.Uint;
                // The button state is derived from the memory count rather than stored:
                // m_MaxMemories of 4 gives 1 and m_MaxMemories of 1 gives 0. No permission is set
                // for this entry, so rw_Permission keeps whatever TLib_ParameterData starts with.
                data.rw_Value = (ushort)(m_MaxMemories > 1 ? 1 : 0);
                data.rw_DisplayValues = m_Boollst;
                base.AddParameterSettings(data, settings, new TParameter.OnNotifyHandler(this.SetMemoryButton), null, null, null);

                // MaxMemories
                data = new TLib_ParameterData();

                data.rw_Name = TParamName.MaxMemories.ToString();
                data.rw_DisplayName = Resources.rsMaximumMemories;
                data.m_TestValues = new List<ushort>() { 4 };
                // This is the only range here that starts at 1, so the memory count can never be
                // set to zero through this entry. The test and ship value is 4.
                data.rw_Min = 1;
                data.rw_Max = 5;
                data.rw_Units = "";
                data.rw_Index = (ushort)(int)TParameterIndex.MaximumMemories;
                // This is the only entry here that sets a linking type, marking it as tied to the
                // memories.
                data.rw_LinkingType = TParamLinkType.Memories;
                data.m_ShipValues = new List<ushort>() { 4 };
                data.rw_ParameterType = TParamType.Uint;
                data.rw_Value = m_MaxMemories;
                // This is the only entry in this method with a get handler:
                // GetMaxMemoryCustomParam fills the second slot next to the notify handler.
                base.AddParameterSettings(data, settings, new TParameter.OnNotifyHandler(this.SetMaxMemoryCustomParam), new TParameter.OnGetHandler(this.GetMaxMemoryCustomParam), null, null);

                //AccessorySwitch //ToggleSwitch
                data = new TLib_ParameterData();

                data.rw_Name = TParamName.program_switch_mode.ToString();
                data.rw_DisplayName = Resources.rsToggleSwitch;
                data.m_TestValues = new List<ushort>() { 0 };
                data.rw_Min = 0;
                data.rw_Max = 1;
                data.rw_Units = "";
                data.rw_Index = (ushort)(int)TParameterIndex.AccessorySwitch;
                data.m_ShipValues = new List<ushort>() { 0 };
                data.rw_ParameterType = TParamType.Uint;
                // The switch state comes from GetToggleSwitch rather than a field, and its labels
                // come from m_SwitchModeLst.
                data.rw_Value = GetToggleSwitch();
                data.rw_DisplayValues = m_SwitchModeLst;
                // The reference flag is true only for this AddParameterSettings call and is
                // cleared straight afterwards.
                data.rw_IsReferenceParameter = true;
                base.AddParameterSettings(data, settings, new TParameter.OnNotifyHandler(this.SetToggleSwitch), null, null, null);
                data.rw_IsReferenceParameter = false;
                // The entry just added is looked up in settings by its rw_Name and also stored in
                // m_ParametersConfig. This relies on AddParameterSettings having added it under
                // that name.
                m_ParametersConfig.Add(settings[data.rw_Name]);

                //PushButtonMode //MemoryAccessType
                data = new TLib_ParameterData();

                data.rw_Name = TParamName.MemoryAccessType.ToString();
                data.rw_DisplayName = Resources.rsMemoryAccessType;
                data.m_TestValues = new List<ushort>() { (ushort)m_Default_MemoryAccessType };
                data.rw_Min = 0;
                // The range 0 to 2 matches the three labels below: none, push button and toggle
                // switch.
                data.rw_Max = 2;
                data.rw_Units = "";
                data.rw_Index = (ushort)(int)TParameterIndex.PushbuttonMode;
                data.m_ShipValues = new List<ushort>() { (ushort)m_Default_MemoryAccessType };
                data.rw_ParameterType = TParamType.Uint;
                data.rw_Permission = TParamPermissions.ReadOnly;
                data.rw_DisplayValues = new List<string>() { Resources.rsNone, Resources.rsPushButton, Resources.rsToggleSwitch };
                // The current access type is worked out by GetMemoryAccessType, while the defaults
                // come from m_Default_MemoryAccessType.
                data.rw_Value = GetMemoryAccessType();
                base.AddParameterSettings(data, settings, new TParameter.OnNotifyHandler(this.SetMemoryAccessType), null, null, null);

                //Prescription_CP
                data = new TLib_ParameterData();

                data.rw_Name = TParamName.PrescriptionType.ToString();
                data.rw_DisplayName = Resources.rsPrescription;
                data.m_TestValues = new List<ushort>() { 2 };
                data.rw_Min = 0;
                // The bounds follow TPrescriptionType, so a new prescription type is accepted
                // without an edit here. The test and ship value is 2.
                data.rw_Max = (ushort)Enum.GetValues(typeof(TPrescriptionType)).Cast<TPrescriptionType>().Max();
                data.rw_Units = "";
                data.rw_Index = (ushort)(int)TParameterIndex.Prescription;
                data.m_ShipValues = new List<ushort>() { 2 };
                data.rw_ParameterType = TParamType.Uint;
                data.rw_Value = (ushort)m_PrescriptionType;
                data.rw_DisplayValues = _PrescriptionTypesLst;
                base.AddParameterSettings(data, settings, new TParameter.OnNotifyHandler(this.SetPrescriptionType), null, null, null);

                // VCMode_CP // previously VCInfo3_CP but is better matched to vc_mode
                data = new TLib_ParameterData();

                data.rw_Name = TParamName.VC_Mode.ToString();
                data.rw_DisplayName = Resources.rsVolumeControlType;
                data.m_TestValues = new List<ushort>() { 0 };
                data.rw_Min = 0;
                data.rw_Max = 1;
                data.rw_Units = "";
                data.rw_Index = (ushort)(int)TParameterIndex.VolumeControlType;
                data.m_ShipValues = new List<ushort>() { 0 };
                data.rw_ParameterType = TParamType.Uint;
                // There are two labels for the range 0 to 1: the second joins the digital and
                // rocker abbreviations with a slash, so both share the value 1.
                data.rw_DisplayValues = new List<string> { Resources.rsAnalogVolumeControlAbbrev, Resources.rsDigitalVolumeControlAbbrev + "/" + Resources.rsRockerVolumeControlAbbrev };
                data.rw_Value = GetVCModeCustomParameter();
                // The permission is set after the value and is ReadWrite, like the VC range entry.
                // Most other entries here are ReadOnly.
                data.rw_Permission = TParamPermissions.ReadWrite;
                base.AddParameterSettings(data, settings, new TParameter.OnNotifyHandler(this.SetVCModeCustomParam), null, null, null);


                // TRIMMER SETTINGS

                //SpeechProcessorTrimmerSetting1 //Trimmer (Rcvr)1
                data = new TLib_ParameterData();

                data.rw_Name = TParamName.Trimmer1.ToString();
                data.rw_DisplayName = String.Format("{0} 1", Resources.rsTrimmer);
                data.m_TestValues = new List<ushort>() { 0 };
                data.rw_Min = 0;
                data.rw_Max = 2;
                data.rw_Units = "";
                // All three trimmers share m_TrimmerDescrLst, the range 0 to 2 and the
                // SetTrimmerType handler. They differ only in name, index and the number passed to
                // GetTrimmerType.
                data.rw_Index = (ushort)(int)TParameterIndex.SpeechProcessorTrimmerSetting1;
                data.m_ShipValues = new List<ushort>() { 0 };
                data.rw_ParameterType = TParamType.Uint;
                data.rw_DisplayValues = m_TrimmerDescrLst;
                // GetTrimmerType(1) reads the first trimmer's setting. The entries below pass 2
                // and 3.
                data.rw_Value = GetTrimmerType(1);
                base.AddParameterSettings(data, settings, new TParameter.OnNotifyHandler(this.SetTrimmerType), null, null, null);

                //Trimmer (Rcvr)2
                data = new TLib_ParameterData();

                data.rw_Name = TParamName.Trimmer2.ToString();
                data.rw_DisplayName = String.Format("{0} 2", Resources.rsTrimmer);
                data.m_TestValues = new List<ushort>() { 0 };
                data.rw_Min = 0;
                data.rw_Max = 2;
                data.rw_Units = "";
                data.rw_Index = (ushort)(int)TParameterIndex.SpeechProcessorTrimmerSetting2;
                data.m_ShipValues = new List<ushort>() { 0 };
                data.rw_ParameterType = TParamType.Uint;
                data.rw_DisplayValues = m_TrimmerDescrLst;
                // Second trimmer: same setup, with index SpeechProcessorTrimmerSetting2 and
                // GetTrimmerType(2).
                data.rw_Value = GetTrimmerType(2);
                base.AddParameterSettings(data, settings, new TParameter.OnNotifyHandler(this.SetTrimmerType), null, null, null);

                //Trimmer (Rcvr)3
                data = new TLib_ParameterData();

                data.rw_Name = TParamName.Trimmer3.ToString();
                data.rw_DisplayName = String.Format("{0} 3", Resources.rsTrimmer);
                data.m_TestValues = new List<ushort>() { 0 };
                data.rw_Min = 0;
                data.rw_Max = 2;
                data.rw_Units = "";
                data.rw_Index = (ushort)(int)TParameterIndex.SpeechProcessorTrimmerSetting3;
                data.m_ShipValues = new List<ushort>() { 0 };
                data.rw_ParameterType = TParamType.Uint;
                data.rw_DisplayValues = m_TrimmerDescrLst;
                // Third trimmer: GetTrimmerType(3) and index SpeechProcessorTrimmerSetting3
                // complete the set.
                data.rw_Value = GetTrimmerType(3);
                base.AddParameterSettings(data, settings, new TParameter.OnNotifyHandler(this.SetTrimmerType), null, null, null);
                // Reached only when every entry above was added without an exception.
                return settings;
            }
            catch (Exception ex)
            {
                // The exception is logged with this method's name to the application log file and
                // is not rethrown. Callers only see the null return value, so they must check for
                // null.
                TAppLog.LogException("TSpinNR.SetCustomParameters", ex, "JALTENIX.Log.txt");
                return null;
            }
        }
    }
}
