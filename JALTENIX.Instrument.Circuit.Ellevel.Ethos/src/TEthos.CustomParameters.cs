/*
 * Builds the ordered list of 25 device-specific parameters this class exposes for one product
 * style. Each entry is a fresh TLib_ParameterData record holding a name, a localized display name,
 * a range, single-entry test and ship values, a permission, optional display strings and a current
 * value. Each record is handed to AddParameterSettings together with the one TParameterList and a
 * change handler, plus a getter or post-condition handler for a few entries. Current values come
 * from instance fields, from m_ParamConfig_Struct and from getter methods, all read after
 * base.LoadScratchData. If any step throws, the error is logged and null is returned instead of a
 * partial list.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using JALTENIX.Instrument.Circuit.Ellevel.Base;
using JALTENIX.App.Types;

namespace JALTENIX.Instrument.Circuit.Ellevel.Ethos
{
    public partial class TEthos : TEllevelBase
    {
        /// <summary>
        /// Specify device specific(platform) custom function and command parameters
        /// </summary>
        private TParameterList SetCustomParameters(JALTENIX.Instrument.Circuit.Ellevel.Base.TProductStyleInfo a_ProductStyleInfo)
        {
            // The whole build sits in one try block, so an exception from any getter, cast or Enum
            // lookup below abandons every entry already added and ends in the catch at the bottom.
            try
            {
                // This single list collects all 25 entries and is the value returned on success;
                // entries are added to it in rw_Index order, 0 through 24.
                TParameterList BustersList = new TParameterList();
                // This first record is used only for the style entry; every later entry starts
                // from its own new record.
                TLib_ParameterData data = new TLib_ParameterData();

                // Runs before any current value is read, so it must stay ahead of the first getter
                // call below; moving it down would let earlier entries read their values before it
                // has run.
                base.LoadScratchData();

                #region Set Parameters
                data.rw_Name = TParamName.ProductStyleID.ToString();
                data.rw_DisplayName = JALTENIX.App.Localization.Resources.rsStyle;
                // Test and ship defaults are one-element lists; for this entry both are 0, the
                // first style.
                data.m_TestValues = new List<ushort>() { 0 };
                data.rw_Min = 0;
                // The upper bound follows the number of style titles, so the range always matches
                // the display list set two lines below: with 3 titles the range is 0 to 2. With no
                // titles, Count - 1 is -1, which in the default unchecked context casts to 65535.
                data.rw_Max = (ushort)(m_InstrumentStyleTitles.Count - 1);
                data.rw_Units = "";
                data.rw_Index = 0;
                data.m_ShipValues = new List<ushort>() { 0 };
                data.rw_ParameterType = TParamType.Undefined;
                data.rw_Permission = TParamPermissions.ReadOnly;
                data.rw_DisplayValues = m_InstrumentStyleTitles;
                // The getter receives the record being filled and the product style info passed
                // into this method, so the current style depends on the caller's argument.
                data.rw_Value = GetCustomFieldStyleID(data, a_ProductStyleInfo);
                // Registers the style entry with SetCustomFieldStyleID as the handler to call when
                // its value changes.
                AddParameterSettings(data, BustersList, new TParameter.OnNotifyHandler(SetCustomFieldStyleID));


                // A new record for each entry means no field set for an earlier parameter, such as
                // rw_DisplayValues or rw_IsReferenceParameter, carries over into the next one.
                data = new TLib_ParameterData();
                data.rw_Name = TParamName.VCStartPos.ToString();                //Volume Control Start Position
                data.rw_DisplayName = JALTENIX.App.Localization.Resources.rsVolumeControlStartPosition;
                data.m_TestValues = new List<ushort>() { 0 };
                data.rw_Min = 0;
                // The range 0 to 31 gives 32 positions, labelled by the strings in _VCStartPosLst.
                data.rw_Max = 31;
                data.rw_Units = "";
                data.rw_Index = 1;
                data.m_ShipValues = new List<ushort>() { 0 };
                data.rw_ParameterType = TParamType.Undefined;
                data.rw_Permission = TParamPermissions.ReadOnly;
                data.rw_DisplayValues = _VCStartPosLst;
                data.rw_Value = GetVCStart();
                AddParameterSettings(data, BustersList, new TParameter.OnNotifyHandler(OnSetVC_Start));

                // Adaptive directionality is the only entry in this method flagged as a reference
                // parameter. It is one of two entries, with MaxMemories, that also register a get
                // handler.
                data = new TLib_ParameterData();
                data.rw_Name = TParamName.AdaptiveDir.ToString();
                data.rw_DisplayName = JALTENIX.App.Localization.Resources.rsAdaptiveDirectionality;
                data.m_TestValues = new List<ushort>() { 0 };
                data.rw_Min = 0;
                data.rw_Max = 4;
                data.rw_Units = "";
                data.rw_Index = 2;
                data.m_ShipValues = new List<ushort>() { 0 };
                data.rw_ParameterType = TParamType.Undefined;
                data.rw_Permission = TParamPermissions.ReadOnly;
                data.rw_DisplayValues = m_AdaptiveDirLst;
                // The same GetAdaptiveDirectionality method is called here with a null second
                // argument to seed the value and is passed again below as the entry's
                // OnGetHandler.
                data.rw_Value = GetAdaptiveDirectionality(data, null);
                data.rw_IsReferenceParameter = true;
                AddParameterSettings(data, BustersList, new TParameter.OnNotifyHandler(SetAdaptiveDirectionality), new TParameter.OnGetHandler(GetAdaptiveDirectionality));


                // Volume control range has no display strings and is marked HIDDEN. Like
                // SoftTouch, it is registered with no change handler.
                data = new TLib_ParameterData();                                //Volume control range value
                data.rw_Name = TParamName.VCRangeInDb.ToString();
                data.rw_DisplayName = JALTENIX.App.Localization.Resources.rsVolumeControlRangeValueAbbrev;
                data.m_TestValues = new List<ushort>() { 0 };
                data.rw_Min = 0;
                data.rw_Max = 50;
                data.rw_Units = "";
                data.rw_Index = 3;
                data.m_ShipValues = new List<ushort>() { 0 };
                data.rw_ParameterType = TParamType.Undefined;
                data.rw_Permission = TParamPermissions.HIDDEN;
                // The value comes from converting the raw VC_Range field of the configuration
                // struct through GetVCRangeinDb, not from a separate instance field.
                data.rw_Value = GetVCRangeinDb(m_ParamConfig_Struct.VC_Range);
                AddParameterSettings(data, BustersList);

                data = new TLib_ParameterData();
                data.rw_Name = TParamName.ProdAndStyleID.ToString();                //Product Style ID
                data.rw_DisplayName = JALTENIX.App.Localization.Resources.rsProductStyleID;
                // Test and ship both use the default product style ID, while the current value at
                // the end of this block is the live m_ProductStyleID. The range is fixed at 0 to
                // 18.
                data.m_TestValues = new List<ushort>() { m_Default_ProductStyleID };
                data.rw_Min = 0;
                data.rw_Max = 18;
                data.rw_Units = "";
                data.rw_Index = 4;
                data.m_ShipValues = new List<ushort>() { m_Default_ProductStyleID };
                data.rw_ParameterType = TParamType.Undefined;
                data.rw_Permission = TParamPermissions.ReadOnly;
                data.rw_Value = m_ProductStyleID;
                AddParameterSettings(data, BustersList, new TParameter.OnNotifyHandler(SetProdAndStyleID));


                #region Reset to Standard DSP
                // Tubing type maps stored values through a short index list. The same list and the
                // same GetParameterValue lookup produce the test, ship and current values, so all
                // three stay consistent.
                data = new TLib_ParameterData();
                ushort w_TubingTypeIndex;
                // The index list skips 2: it holds only 0, 1 and 3. It must be assigned before the
                // lookup on the next line and again when the current value is computed, because
                // both read data.rw_DisplayValuesIndex.
                data.rw_DisplayValuesIndex = new List<ushort>() 
                {                                              
                0,
                1,
                3
                };
                // The default tubing type is converted through the index list once here and reused
                // for both the test and ship lists.
                w_TubingTypeIndex = GetParameterValue((ushort)m_Default_TubingType, data.rw_DisplayValuesIndex);

                data.rw_Name = TParamName.TubingType.ToString();
                data.rw_DisplayName = JALTENIX.App.Localization.Resources.rsTubingType;
                data.m_TestValues = new List<ushort>() { w_TubingTypeIndex };
                data.rw_Min = 0;
                // The upper bound is the largest value defined in TTubingType, found by
                // Enum.GetValues, Cast and Max. If the enum had no members, Max would throw
                // InvalidOperationException and the method would return null.
                data.rw_Max = (ushort)Enum.GetValues(typeof(TTubingType)).Cast<TTubingType>().Max();
                data.rw_Units = "";
                data.rw_Index = 5;
                data.m_ShipValues = new List<ushort>() { w_TubingTypeIndex };
                data.rw_ParameterType = TParamType.Undefined;
                data.rw_Permission = TParamPermissions.ReadOnly;
                data.rw_DisplayValues = _TubingTypesLst;
                // Tubing type is the only entry here flagged to update prescription curves when it
                // changes.
                data.rw_UpdatePrescriptionCurves = true;
                data.rw_Value = GetParameterValue((ushort)m_TubingType, data.rw_DisplayValuesIndex);
                // The two nulls fill unused handler slots, so that base.AfterSettingTubingType
                // lands in the post-condition position and runs after SetTubingType.
                AddParameterSettings(data, BustersList, new TParameter.OnNotifyHandler(SetTubingType), null, null, new TParameter.OnPostConditionHandler(base.AfterSettingTubingType));
                #endregion

                data = new TLib_ParameterData();
                // Brand ID takes its test and ship values from m_Default_BrandID and its current
                // value from m_BrandID, within a fixed range of 0 to 126.
                data.rw_Name = TParamName.BrandID.ToString();                //Brand ID
                data.rw_DisplayName = JALTENIX.App.Localization.Resources.rsBrandID;
                data.m_TestValues = new List<ushort>() { m_Default_BrandID };
                data.rw_Min = 0;
                data.rw_Max = 126;
                data.rw_Units = "";
                data.rw_Index = 6;
                data.m_ShipValues = new List<ushort>() { m_Default_BrandID };
                data.rw_ParameterType = TParamType.Undefined;
                data.rw_Permission = TParamPermissions.ReadOnly;
                data.rw_Value = m_BrandID;
                AddParameterSettings(data, BustersList, new TParameter.OnNotifyHandler(SetBrandID));

                data = new TLib_ParameterData();
                // The built-in feature flags from here on map a bool to 0 or 1: true gives 1 and
                // false gives 0. Test and ship use the m_Default_ flags and the current value uses
                // the live field.
                data.rw_Name = TParamName.HasBuiltInDirectionalMic.ToString();                //Directional Mic Availible
                data.rw_DisplayName = JALTENIX.App.Localization.Resources.rsHasBuiltInDirectionalMic;
                data.rw_Min = 0;
                data.rw_Max = 1;
                data.rw_Units = "";
                data.rw_Index = 7;
                data.rw_ParameterType = TParamType.Undefined;
                data.rw_Permission = TParamPermissions.ReadOnly;
                // For this entry the current value is set before the test and ship lists; the
                // order of these assignments does not matter, because none of them reads another.
                data.rw_Value = (ushort)(m_HasBuiltInDirectionalMic ? 1 : 0);
                data.m_TestValues = new List<ushort>() { (ushort)(m_Default_BuiltinDirectionalMic ? 1 : 0) };
                data.m_ShipValues = new List<ushort>() { (ushort)(m_Default_BuiltinDirectionalMic ? 1 : 0) };
                AddParameterSettings(data, BustersList, new TParameter.OnNotifyHandler(SetDirectionalMic));


                data = new TLib_ParameterData();
                data.rw_Name = TParamName.HasBuiltInExternalVC.ToString();           //EVC Availible
                data.rw_DisplayName = JALTENIX.App.Localization.Resources.rsHasBuiltInExternalVolumeControlAbbrev;
                data.m_TestValues = new List<ushort>() { (ushort)(m_Default_HasBuiltInExternalVC ? 1 : 0) };
                data.rw_Min = 0;
                data.rw_Max = 1;
                data.rw_Units = "";
                data.rw_Index = 8;
                data.m_ShipValues = new List<ushort>() { (ushort)(m_Default_HasBuiltInExternalVC ? 1 : 0) };
                data.rw_ParameterType = TParamType.Undefined;
                data.rw_Permission = TParamPermissions.ReadOnly;
                data.rw_Value = (ushort)(m_HasBuiltInExternalVC ? 1 : 0);
                AddParameterSettings(data, BustersList, new TParameter.OnNotifyHandler(SetHasExternalVC));


                data = new TLib_ParameterData();
                data.rw_Name = TParamName.HasBuiltInDigitalVC.ToString();           //DVC Availible
                data.rw_DisplayName = JALTENIX.App.Localization.Resources.rsHasBuiltInDigitalVolumeControlAbbrev;
                data.m_TestValues = new List<ushort>() { (ushort)(m_Default_HasBuiltInDigitalVC ? 1 : 0) };
                data.rw_Min = 0;
                data.rw_Max = 1;
                data.rw_Units = "";
                data.rw_Index = 9;
                data.m_ShipValues = new List<ushort>() { (ushort)(m_Default_HasBuiltInDigitalVC ? 1 : 0) };
                data.rw_ParameterType = TParamType.Undefined;
                data.rw_Permission = TParamPermissions.ReadOnly;
                data.rw_Value = (ushort)(m_HasBuiltInDigitalVC ? 1 : 0);
                AddParameterSettings(data, BustersList, new TParameter.OnNotifyHandler(SetHasDigitalVC));


                data = new TLib_ParameterData();
                data.rw_Name = TParamName.HasBuiltInTelecoil.ToString();                //Telecoil Availible
                data.rw_DisplayName = JALTENIX.App.Localization.Resources.rsHasBuiltInTelecoil;
                data.m_TestValues = new List<ushort>() { (ushort)(m_Default_HasBuiltInTelecoil ? 1 : 0) };
                data.rw_Min = 0;
                data.rw_Max = 1;
                data.rw_Units = "";
                data.rw_Index = 10;
                data.m_ShipValues = new List<ushort>() { (ushort)(m_Default_HasBuiltInTelecoil ? 1 : 0) };
                data.rw_ParameterType = TParamType.Undefined;
                data.rw_Permission = TParamPermissions.ReadOnly;
                data.rw_Value = (ushort)(m_HasBuiltInTelecoil ? 1 : 0);
                AddParameterSettings(data, BustersList, new TParameter.OnNotifyHandler(SetHasTCoil));



                data = new TLib_ParameterData();
                // Unlike the three flags above it, the auto telecoil entry reads its current value
                // through GetHasBuiltInAutoTelecoil instead of converting a bool field inline.
                data.rw_Name = TParamName.HasBuiltInAutoTelecoil.ToString();                //Auto Telecoil Availible
                data.rw_DisplayName = JALTENIX.App.Localization.Resources.rsHasBuiltInAutoTelecoil;
                data.m_TestValues = new List<ushort>() { (ushort)(m_Default_HasBuiltInAutoTelecoil ? 1 : 0) };
                data.rw_Min = 0;
                data.rw_Max = 1;
                data.rw_Units = "";
                data.rw_Index = 11;
                data.m_ShipValues = new List<ushort>() { (ushort)(m_Default_HasBuiltInAutoTelecoil ? 1 : 0) };
                data.rw_ParameterType = TParamType.Undefined;
                data.rw_Permission = TParamPermissions.ReadOnly;
                data.rw_Value = GetHasBuiltInAutoTelecoil();
                AddParameterSettings(data, BustersList, new TParameter.OnNotifyHandler(SetHasAutoTCoil));



                data = new TLib_ParameterData();
                // Memory access type has three choices whose positions match the range 0 to 2: 0
                // is None, 1 is Push Button and 2 is Toggle Switch.
                data.rw_Name = TParamName.MemoryAccessType.ToString();                //Memory Access Type
                data.rw_DisplayName = JALTENIX.App.Localization.Resources.rsMemoryAccessType;
                data.m_TestValues = new List<ushort>() { (ushort)m_Default_MemoryAccessType };
                data.rw_Min = 0;
                data.rw_Max = 2;
                data.rw_Units = "";
                data.rw_Index = 12;
                data.m_ShipValues = new List<ushort>() { (ushort)m_Default_MemoryAccessType };
                data.rw_ParameterType = TParamType.Undefined;
                data.rw_Permission = TParamPermissions.ReadOnly;
                data.rw_DisplayValues = new List<string>() {
                                            JALTENIX.App.Localization.Resources.rsNone, 
                                            JALTENIX.App.Localization.Resources.rsPushButton, 
                                            JALTENIX.App.Localization.Resources.rsToggleSwitch,
                                            };
                data.rw_Value = GetMemoryAccessType();
                AddParameterSettings(data, BustersList, new TParameter.OnNotifyHandler(SetMemoryAccessType));



                data = new TLib_ParameterData();
                data.rw_Name = TParamName.TubingSize.ToString();           //  Tubing Length   
                // The display name joins two localized strings, giving the tubing size label
                // followed by the length label in parentheses.
                data.rw_DisplayName = string.Format("{0} ({1})", JALTENIX.App.Localization.Resources.rsTubingSize, JALTENIX.App.Localization.Resources.rsLength);
                data.m_TestValues = new List<ushort>() { m_Default_TubingLength };
                data.rw_Min = 0;
                data.rw_Max = 2;
                data.rw_Units = "";
                data.rw_Index = 13;
                data.m_ShipValues = new List<ushort>() { m_Default_TubingLength };
                data.rw_ParameterType = TParamType.Undefined;
                data.rw_Permission = TParamPermissions.ReadOnly;
                data.rw_DisplayValues = _TubingSizeLst;
                // Tubing length is stored directly as an index into _TubingSizeLst, within the
                // range 0 to 2.
                data.rw_Value = m_TubingLength;
                AddParameterSettings(data, BustersList, new TParameter.OnNotifyHandler(SetTubingLength));


                data = new TLib_ParameterData();
                data.rw_Name = TParamName.DomeSize.ToString();                   // Dome Size       
                data.rw_DisplayName = JALTENIX.App.Localization.Resources.rsDomeSize;
                data.m_TestValues = new List<ushort>() { m_Default_DomeSize };
                data.rw_Min = 0;
                data.rw_Max = 4;
                data.rw_Units = "";
                data.rw_Index = 14;
                data.m_ShipValues = new List<ushort>() { m_Default_DomeSize };
                data.rw_ParameterType = TParamType.Undefined;
                data.rw_Permission = TParamPermissions.ReadOnly;
                // The five labels are indices 0 to 4, matching rw_Max = 4. The numeric parts are
                // fixed text and only the words in parentheses are localized.
                data.rw_DisplayValues = new List<string>() {
                                            string.Format("04mm {0} ({1})", JALTENIX.App.Localization.Resources.rsSleeve, JALTENIX.App.Localization.Resources.rsXSmall),
                                            string.Format("05mm ({0})", JALTENIX.App.Localization.Resources.rsSmall),
                                            string.Format("07mm ({0})", JALTENIX.App.Localization.Resources.rsMedium),
                                            string.Format("10mm ({0})", JALTENIX.App.Localization.Resources.rsLarge),
                                            string.Format("{0} ({1})",  JALTENIX.App.Localization.Resources.rsTulip, JALTENIX.App.Localization.Resources.rsClosed) 
                                            };
                data.rw_Value = m_DomeSize;
                AddParameterSettings(data, BustersList, new TParameter.OnNotifyHandler(SetDomeSize));

                data = new TLib_ParameterData();
                data.rw_Name = TParamName.VentSize.ToString();                //Vent Size
                data.rw_DisplayName = JALTENIX.App.Localization.Resources.rsVentSize;
                data.m_TestValues = new List<ushort>() { m_Default_VentSize };
                data.rw_Min = 0;
                data.rw_Max = 12;
                data.rw_Units = "";
                data.rw_Index = 15;
                data.m_ShipValues = new List<ushort>() { m_Default_VentSize };
                data.rw_ParameterType = TParamType.Undefined;
                data.rw_Permission = TParamPermissions.ReadOnly;
                // The thirteen labels are indices 0 to 12, matching rw_Max = 12, so the list
                // position of each label is the stored vent size value.
                data.rw_DisplayValues = new List<string>() {JALTENIX.App.Localization.Resources.rsNoVent, 
                                                            string.Format("{0} (0.070 {1})",JALTENIX.App.Localization.Resources.rsOval, JALTENIX.App.Localization.Resources.rsSculptedAtTip),
                                                            string.Format("0.050 ({0})",JALTENIX.App.Localization.Resources.rsPressure),
                                                            "0.070",
                                                            "0.100",
                                                            "0.120",
                                                            JALTENIX.App.Localization.Resources.rsIROS,
                                                            JALTENIX.App.Localization.Resources.rsSmallTube,
                                                            JALTENIX.App.Localization.Resources.rsLargeTube,
                                                            JALTENIX.App.Localization.Resources.rsSuperVent,
                                                            JALTENIX.App.Localization.Resources.rsLargestVentPossible,
                                                            string.Format("0.040 ({0})",JALTENIX.App.Localization.Resources.rsPinVent),
                                                            string.Format("{0} (0.100 {1})",JALTENIX.App.Localization.Resources.rsSemiIROS, JALTENIX.App.Localization.Resources.rsSculptedAtTip)
                                                            };
                data.rw_Value = m_VentSize;
                AddParameterSettings(data, BustersList, new TParameter.OnNotifyHandler(SetVentSize));


                // The four environment memory entries share one pattern and differ only in memory
                // number (1 to 4), index (16 to 19) and ship default (0, 3, 4 and 5).
                data = new TLib_ParameterData();                                //Environment Memory 1
                data.rw_Name = TParamName.EnvironmentMemory1.ToString();                 //Environment Memory 1
                data.rw_DisplayName = string.Format("{0} 1", JALTENIX.App.Localization.Resources.rsEnvironmentMemory);
                data.m_TestValues = new List<ushort>() { 0 };
                data.rw_Min = 0;
                // The range of each environment memory runs up to the largest value defined in
                // TAutofitEnvironment.
                data.rw_Max = (ushort)(Enum.GetValues(typeof(TAutofitEnvironment)).Cast<TAutofitEnvironment>().Max());
                data.rw_Units = "";
                data.rw_Index = 16;
                data.m_ShipValues = new List<ushort>() { 0 };
                data.rw_ParameterType = TParamType.Undefined;
                data.rw_Permission = TParamPermissions.ReadOnly;
                // MANF_reserve_1, MANF_reserve_3, the memory number and the ship default are all
                // passed to GetFieldAutofitSettings. m_ShipValues must be assigned before this
                // line, because its first entry is read here.
                data.rw_Value = GetFieldAutofitSettings((ushort)m_ParamConfig_Struct.MANF_reserve_1, (ushort)m_ParamConfig_Struct.MANF_reserve_3, 1, data.m_ShipValues[0]);
                AddParameterSettings(data, BustersList, new TParameter.OnNotifyHandler(SetCustomFieldEnvironmentMem1));


                data = new TLib_ParameterData();
                data.rw_Name = TParamName.EnvironmentMemory2.ToString();                 //Environment Memory 2
                data.rw_DisplayName = string.Format("{0} 2", JALTENIX.App.Localization.Resources.rsEnvironmentMemory);
                data.m_TestValues = new List<ushort>() { 3 };
                data.rw_Min = 0;
                data.rw_Max = (ushort)(Enum.GetValues(typeof(TAutofitEnvironment)).Cast<TAutofitEnvironment>().Max());
                data.rw_Units = "";
                data.rw_Index = 17;
                data.m_ShipValues = new List<ushort>() { 3 };
                data.rw_ParameterType = TParamType.Undefined;
                data.rw_Permission = TParamPermissions.ReadOnly;
                // Same call as for memory 1, but with memory number 2 and ship default 3.
                data.rw_Value = GetFieldAutofitSettings((ushort)m_ParamConfig_Struct.MANF_reserve_1, (ushort)m_ParamConfig_Struct.MANF_reserve_3, 2, data.m_ShipValues[0]);
                AddParameterSettings(data, BustersList, new TParameter.OnNotifyHandler(SetCustomFieldEnvironmentMem2));


                data = new TLib_ParameterData();
                data.rw_Name = TParamName.EnvironmentMemory3.ToString();                 //Environment Memory 3
                data.rw_DisplayName = string.Format("{0} 3", JALTENIX.App.Localization.Resources.rsEnvironmentMemory);
                data.m_TestValues = new List<ushort>() { 4 };
                data.rw_Min = 0;
                data.rw_Max = (ushort)(Enum.GetValues(typeof(TAutofitEnvironment)).Cast<TAutofitEnvironment>().Max());
                data.rw_Units = "";
                data.rw_Index = 18;
                data.m_ShipValues = new List<ushort>() { 4 };
                data.rw_ParameterType = TParamType.Undefined;
                data.rw_Permission = TParamPermissions.ReadOnly;
                // Memory number 3, with ship default 4.
                data.rw_Value = GetFieldAutofitSettings((ushort)m_ParamConfig_Struct.MANF_reserve_1, (ushort)m_ParamConfig_Struct.MANF_reserve_3, 3, data.m_ShipValues[0]);
                AddParameterSettings(data, BustersList, new TParameter.OnNotifyHandler(SetCustomFieldEnvironmentMem3));


                data = new TLib_ParameterData();
                data.rw_Name = TParamName.EnvironmentMemory4.ToString();                 //Environment Memory 4
                data.rw_DisplayName = string.Format("{0} 4", JALTENIX.App.Localization.Resources.rsEnvironmentMemory);
                data.m_TestValues = new List<ushort>() { 5 };
                data.rw_Min = 0;
                data.rw_Max = (ushort)(Enum.GetValues(typeof(TAutofitEnvironment)).Cast<TAutofitEnvironment>().Max());
                data.rw_Units = "";
                data.rw_Index = 19;
                data.m_ShipValues = new List<ushort>() { 5 };
                data.rw_ParameterType = TParamType.Undefined;
                data.rw_Permission = TParamPermissions.ReadOnly;
                // Memory number 4, with ship default 5.
                data.rw_Value = GetFieldAutofitSettings((ushort)m_ParamConfig_Struct.MANF_reserve_1, (ushort)m_ParamConfig_Struct.MANF_reserve_3, 4, data.m_ShipValues[0]);
                AddParameterSettings(data, BustersList, new TParameter.OnNotifyHandler(SetCustomFieldEnvironmentMem4));


                data = new TLib_ParameterData();
                // From this entry down to VC_Mode, rw_Permission is never assigned, so these four
                // entries keep the record's default permission instead of ReadOnly or HIDDEN.
                data.rw_Name = TParamName.MemoryButtonEnabled.ToString();                        //Enable/Disable Memory Button
                data.rw_DisplayName = JALTENIX.App.Localization.Resources.rsMemoryButton;
                data.m_TestValues = new List<ushort>() { 1 };
                data.rw_Min = 0;
                data.rw_Max = (ushort)1;
                data.rw_Units = "";
                data.rw_Index = 20;
                data.m_ShipValues = new List<ushort>() { 1 };
                data.rw_ParameterType = TParamType.Undefined;
                // The button is on only when more than one memory exists. For example,
                // m_MaxMemories of 4 gives 1 and m_MaxMemories of 1 gives 0, even though the test
                // and ship values are 1.
                data.rw_Value = (ushort)(m_MaxMemories > 1 ? 1 : 0);     // Enabled only if more than 1 memory
                data.rw_DisplayValues = m_Boollst;
                AddParameterSettings(data, BustersList, new TParameter.OnNotifyHandler(base.SetMemoryButton));


                data = new TLib_ParameterData();
                data.rw_Name = TParamName.MaxMemories.ToString();                        //Maximum Memories
                data.rw_DisplayName = JALTENIX.App.Localization.Resources.rsMaximumMemories;
                data.m_TestValues = new List<ushort>() { 4 };
                // This is the only entry whose minimum is above 0: at least one memory, at most 5,
                // with 4 as the test and ship value.
                data.rw_Min = 1;
                data.rw_Max = (ushort)5;
                data.rw_Units = "";
                data.rw_Index = 21;
                // MaxMemories is the only entry here marked with the CHILD link type.
                data.rw_LinkingType = TParamLinkType.CHILD;
                data.m_ShipValues = new List<ushort>() { 4 };
                data.rw_ParameterType = TParamType.Undefined;
                data.rw_Value = m_MaxMemories;
                // Both the change handler and the get handler for this entry come from the base
                // class.
                AddParameterSettings(data, BustersList, new TParameter.OnNotifyHandler(base.SetMaxMemoryCustomParam), new TParameter.OnGetHandler(base.GetMaxMemoryCustomParam));

                data = new TLib_ParameterData();
                data.rw_Name = TParamName.PrescriptionType.ToString();             //Prescription Type
                data.rw_DisplayName = JALTENIX.App.Localization.Resources.rsPrescription;
                data.m_TestValues = new List<ushort>() { 2 };
                data.rw_Min = 0;
                // The prescription range runs up to the largest defined TPrescriptionType, and the
                // current value is that enum field cast to ushort.
                data.rw_Max = (ushort)Enum.GetValues(typeof(TPrescriptionType)).Cast<TPrescriptionType>().Max();
                data.rw_Units = "";
                data.rw_Index = 22;
                data.m_ShipValues = new List<ushort>() { 2 };
                data.rw_ParameterType = TParamType.Undefined;
                data.rw_Value = (ushort)m_PrescriptionType;
                data.rw_DisplayValues = _PrescriptionTypesLst;
                AddParameterSettings(data, BustersList, new TParameter.OnNotifyHandler(SetPrescriptionType));

                data = new TLib_ParameterData();
                data.rw_Name = TParamName.SoftTouch.ToString();                     //Soft Touch
                data.rw_DisplayName = JALTENIX.App.Localization.Resources.rsSoftTouch;
                data.m_TestValues = new List<ushort>() { 0 };
                data.rw_Min = 0;
                data.rw_Max = 1;
                data.rw_Units = "";
                data.rw_Index = 23;
                data.m_ShipValues = new List<ushort>() { 0 };
                data.rw_ParameterType = TParamType.Undefined;
                data.rw_Permission = TParamPermissions.HIDDEN;
                // Soft touch is derived from the algorithm major version, not from a stored flag.
                // A major version of 3 gives 0, while 4 or higher gives 1. It is hidden and has no
                // change handler.
                data.rw_Value = (ushort)(m_ParamConfig_Struct.AlgVer_Major < 4 ? 0 : 1);
                AddParameterSettings(data, BustersList);

                data = new TLib_ParameterData();
                data.rw_Name = TParamName.VC_Mode.ToString();                                     // VC Mode
                data.rw_DisplayName = JALTENIX.App.Localization.Resources.rsVolumeControlType;
                data.m_TestValues = new List<ushort>() { 0 };
                data.rw_Min = 0;
                data.rw_Max = 2;
                data.rw_Units = "";
                data.rw_Index = 24;
                data.m_ShipValues = new List<ushort>() { 0 };
                data.rw_ParameterType = TParamType.Undefined;
                data.rw_DisplayValues = m_VCModeLst;
                // VC_MAP is shifted down by one, and any value of 0 or less is clamped to 0. For
                // example, 2 gives 1, and both 1 and 0 give 0, so these two stored values show the
                // same mode.
                data.rw_Value = (ushort)(m_ParamConfig_Struct.VC_MAP > 0 ? m_ParamConfig_Struct.VC_MAP - 1 : 0);
                AddParameterSettings(data, BustersList, new TParameter.OnNotifyHandler(this.SetVCModeCustomParam));
                #endregion

                return BustersList;
            }
            catch (Exception e)
            {
                // The method name and the exception are written to the named log file. The caller
                // then receives null rather than the partly filled list, so it has to handle a
                // null result.
                JALTENIX.App.Logging.TAppLog.LogException("TEthos.SetCustomParameters", e, "JALTENIX.Log.txt");
                return null;
            }
        }
    }
}
