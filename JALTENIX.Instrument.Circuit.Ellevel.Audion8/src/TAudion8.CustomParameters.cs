/*
 * Builds the list of custom fitting parameters for this instrument family. It calls
 * LoadScratchData first, then creates one TLib_ParameterData descriptor per parameter. Each
 * descriptor gets a name, a display name, test and ship defaults, a Min/Max range, an index, a
 * type, usually a permission, and a current value read from instance fields or getter methods.
 * Each descriptor is then registered through AddParameterSettings together with the handlers that
 * react to it. The VC_Mode and VCStartPos entries come from m_ParametersConfig rather than being
 * built here. Any exception is logged and the method returns null instead of a partial list.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using JALTENIX.App.Types;
using JALTENIX.App.Localization;
using JALTENIX.App.Logging;
using JALTENIX.Instrument;
using JALTENIX.Instrument.Circuit.Ellevel.Base;
using JALTENIX.Patient.AudiologicalInfo;

namespace JALTENIX.Instrument.Circuit.Ellevel.Audion8
{
    /// <summary>
    /// TAudion8 Class holds all of Audion8's instruments circuit parameter configurations.
    /// </summary>
    public partial class TAudion8 : TEllevelBase {

        #region Activation
        /// <summary>
        /// Returns the parameters in the order they are added below, or null if any step throws.
        /// a_ProductStyleInfo is only consulted for the style parameter's current value. The
        /// AddParameterSettings calls pass the notify handler first and the get handler second; the
        /// tubing-type entry shows the fourth slot takes a post-condition handler.
        /// </summary>
        private TParameterList SetCustomParameters(TProductStyleInfo a_ProductStyleInfo)
        {
            // A single try covers every block, so a failure in any one parameter discards the
            // whole list rather than returning the ones already built.
            try
            {
                // Entries land in this list in the order the blocks below run, so moving a block
                // changes the order callers receive them in.
                TParameterList CustomParm = new TParameterList();
                // This one variable is reused for every parameter. Each block assigns a fresh
                // TLib_ParameterData before setting fields, so AddParameterSettings receives a
                // distinct object each time.
                TLib_ParameterData lTempPCD;

                // Called before any descriptor is built, so whatever it loads is in place when the
                // fields and getters below are read for current values.
                LoadScratchData();

                #region ProductStyleID
                lTempPCD = new TLib_ParameterData();
                lTempPCD.rw_Name = TParamName.ProductStyleID.ToString();
                lTempPCD.rw_DisplayName = Resources.rsStyle;
                lTempPCD.m_TestValues = new List<ushort> { 0 };
                lTempPCD.rw_Min = 0;
                // The range follows the number of style titles. For example, three titles give Min
                // 0 and Max 2, one index per title shown through rw_DisplayValues.
                lTempPCD.rw_Max = (ushort)(m_InstrumentStyleTitles.Count - 1);
                lTempPCD.rw_Units = "";
                lTempPCD.rw_Index = (ushort)ParamIndex.ProductStyleID;
                lTempPCD.m_ShipValues = new List<ushort> { 0 };
                lTempPCD.rw_ParameterType = TParamType.Uint;
                lTempPCD.rw_Permission = TParamPermissions.ClinicModify;
                lTempPCD.rw_DisplayValues = m_InstrumentStyleTitles;
                // The current value comes from GetCustomFieldStyleID, given the half-built
                // descriptor and the product style info passed in. For that reason the
                // descriptor's range and display values are set before this call.
                lTempPCD.rw_Value = GetCustomFieldStyleID(lTempPCD,a_ProductStyleInfo);
                // Only a notify handler is attached, so changes to the style are routed to
                // SetCustomFieldStyleID; no getter is registered for it.
                AddParameterSettings(lTempPCD, CustomParm, (TParameter.OnNotifyHandler)SetCustomFieldStyleID,null,null,null);
                #endregion ProductStyleID

                #region Adaptive Directionality
                lTempPCD = new TLib_ParameterData();
                lTempPCD.rw_Name = TParamName.AdaptiveDir.ToString();
                lTempPCD.rw_DisplayName = Resources.rsAdaptiveDirectionality;
                lTempPCD.m_TestValues = new List<ushort> { 0 };
                lTempPCD.rw_Min = 0;
                lTempPCD.rw_Max = 4;
                lTempPCD.rw_Units = "";
                lTempPCD.rw_Index = (ushort)ParamIndex.AdaptiveDirectionality;
                lTempPCD.m_ShipValues = new List<ushort> { 0 };
                lTempPCD.rw_ParameterType = TParamType.Uint;
                lTempPCD.rw_Permission = TParamPermissions.ClinicModify;
                // Five display entries are expected from m_AdaptiveDirLst to cover values 0
                // through 4.
                lTempPCD.rw_DisplayValues = m_AdaptiveDirLst;
                // The initial value is read through the same getter that is registered as the get
                // handler below, called here with null as its second argument.
                lTempPCD.rw_Value = GetAdaptiveDirectionality(lTempPCD, null);
                // Adaptive directionality is marked as a reference parameter, as the VC_Mode entry
                // is further down.
                lTempPCD.rw_IsReferenceParameter = true;
                // This entry registers both a notify handler and a get handler, so reads and
                // writes after setup go through GetAdaptiveDirectionality and
                // SetAdaptiveDirectionality.
                AddParameterSettings(lTempPCD, CustomParm, (TParameter.OnNotifyHandler)SetAdaptiveDirectionality, (TParameter.OnGetHandler)GetAdaptiveDirectionality,null,null);
                #endregion Adaptive Directionality

                #region Volume Control Range
                lTempPCD = new TLib_ParameterData();
                lTempPCD.rw_Name = TParamName.VCRangeInDb.ToString();
                lTempPCD.rw_DisplayName = Resources.rsVolumeControlRangeValueAbbrev;
                lTempPCD.m_TestValues = new List<ushort> { 0 };
                lTempPCD.rw_Min = 0;
                lTempPCD.rw_Max = 4;
                lTempPCD.rw_Units = "";
                lTempPCD.rw_Index = (ushort)ParamIndex.VolCtrlRange;
                lTempPCD.m_ShipValues = new List<ushort> { 0 };
                lTempPCD.rw_ParameterType = TParamType.Uint;
                // Factory permission, and no handlers are passed below, so nothing in this class
                // is notified if the value changes.
                lTempPCD.rw_Permission = TParamPermissions.Factory;
                // Derived in two steps: the raw VC_Analog_Range from the config struct goes
                // through GetVCRange, is cast to short, and is then converted by GetVCRangeinDb
                // into the value stored here.
                lTempPCD.rw_Value = GetVCRangeinDb((short)GetVCRange(m_ParamConfig_Struct.VC_Analog_Range));
                AddParameterSettings(lTempPCD, CustomParm, null,null,null,null);
                #endregion Volume Control Range

                #region ProdAndStyleID
                lTempPCD = new TLib_ParameterData();
                lTempPCD.rw_Name = TParamName.ProdAndStyleID.ToString();
                lTempPCD.rw_DisplayName = Resources.rsProductStyleID;
                // Test and ship values both use m_Default_ProductStyleID, while the current value
                // below comes from m_ProductStyleID; the range is fixed at 0 to 18.
                lTempPCD.m_TestValues = new List<ushort> { m_Default_ProductStyleID };
                lTempPCD.rw_Min = 0;
                lTempPCD.rw_Max = 18;
                lTempPCD.rw_Units = "";
                lTempPCD.rw_Index = (ushort)ParamIndex.ProdAndStyleID;
                lTempPCD.m_ShipValues = new List<ushort> { m_Default_ProductStyleID };
                lTempPCD.rw_ParameterType = TParamType.Uint;
                lTempPCD.rw_Permission = TParamPermissions.ClinicModify;
                lTempPCD.rw_Value = (ushort)m_ProductStyleID;
                AddParameterSettings(lTempPCD, CustomParm, (TParameter.OnNotifyHandler)SetProdAndStyleID,null,null,null);
                #endregion ProdAndStyleID

                #region Tubing Type
                lTempPCD = new TLib_ParameterData();
                lTempPCD.rw_Name = TParamName.TubingType.ToString();
                // Lists which TTubingType members this instrument offers, in display order. The
                // same list is passed to GetParameterValue for both the default and the current
                // value, so both are expressed the same way.
                lTempPCD.rw_DisplayValuesIndex = new List<ushort> { (ushort)TTubingType.BTE, (ushort)TTubingType.WaterResistant, (ushort)TTubingType.WaterResistantV2 };
                // Computed once and used for both the test and ship defaults.
                ushort lTempVal = GetParameterValue((ushort)m_Default_TubingType, lTempPCD.rw_DisplayValuesIndex);
                lTempPCD.rw_DisplayName = Resources.rsTubingType;
                lTempPCD.m_TestValues = new List<ushort> { lTempVal };
                lTempPCD.rw_Min = 0;
                // Max is the largest TTubingType enum value, not the length of the index list
                // above, so it stays tied to the enum even if fewer types are offered.
                lTempPCD.rw_Max = (ushort)System.Enum.GetValues(typeof(TTubingType)).Cast<TTubingType>().Max();
                lTempPCD.rw_Units = "";
                lTempPCD.rw_Index = (ushort)ParamIndex.TubingType;
                lTempPCD.m_ShipValues = new List<ushort> { lTempVal };
                lTempPCD.rw_ParameterType = TParamType.Uint;
                lTempPCD.rw_Permission = TParamPermissions.ClinicModify;
                lTempPCD.rw_DisplayValues = _TubingTypesLst;
                // This is the only descriptor in this method flagged to update prescription
                // curves, so a tubing change is the one edit here that asks for the curves to be
                // recalculated.
                lTempPCD.rw_UpdatePrescriptionCurves = true;
                // The current tubing type goes through the same GetParameterValue mapping and
                // index list as the defaults above.
                lTempPCD.rw_Value = GetParameterValue((ushort)m_TubingType, lTempPCD.rw_DisplayValuesIndex);
                // Besides SetTubingType as the notify handler, AfterSettingTubingType is passed in
                // the post-condition slot, the only entry in this method that uses it.
                AddParameterSettings(lTempPCD, CustomParm, (TParameter.OnNotifyHandler)SetTubingType,null,null,(TParameter.OnPostConditionHandler)AfterSettingTubingType);
                #endregion Tubing Type

                #region BrandID
                lTempPCD = new TLib_ParameterData();
                lTempPCD.rw_Name = TParamName.BrandID.ToString();
                lTempPCD.rw_DisplayName = Resources.rsBrandID;
                lTempPCD.m_TestValues = new List<ushort> { m_Default_BrandID };
                lTempPCD.rw_Min = 0;
                lTempPCD.rw_Max = 126;
                lTempPCD.rw_Units = "";
                lTempPCD.rw_Index = (ushort)ParamIndex.BrandID;
                lTempPCD.m_ShipValues = new List<ushort> { m_Default_BrandID };
                lTempPCD.rw_ParameterType = TParamType.Uint;
                lTempPCD.rw_Permission = TParamPermissions.ClinicModify;
                lTempPCD.rw_Value = m_BrandID;
                AddParameterSettings(lTempPCD, CustomParm, (TParameter.OnNotifyHandler)SetBrandID,null,null,null);
                #endregion BrandID

                #region HasBuiltInDirectionalMic
                lTempPCD = new TLib_ParameterData();
                lTempPCD.rw_Name = TParamName.HasBuiltInDirectionalMic.ToString();
                lTempPCD.rw_DisplayName = Resources.rsHasBuiltInDirectionalMic;
                lTempPCD.rw_Min = 0;
                lTempPCD.rw_Max = 1;
                lTempPCD.rw_Units = "";
                lTempPCD.rw_Index = (ushort)ParamIndex.HasBuiltInDirectionalMic;
                lTempPCD.rw_ParameterType = TParamType.Uint;
                lTempPCD.rw_Permission = TParamPermissions.ClinicModify;
                // Boolean fields are stored as 1 for true and 0 for false, matching the 0 to 1
                // range; for example, a device with a built-in directional mic shows 1.
                lTempPCD.rw_Value = (ushort)(m_HasBuiltInDirectionalMic ? 1 : 0);
                lTempPCD.m_TestValues = new List<ushort> { (ushort)(m_Default_BuiltinDirectionalMic ? 1 : 0) };
                // Test and ship values both follow m_Default_BuiltinDirectionalMic, while the
                // current value follows m_HasBuiltInDirectionalMic.
                lTempPCD.m_ShipValues = new List<ushort>{(ushort)(m_Default_BuiltinDirectionalMic? 1 : 0)};
                AddParameterSettings(lTempPCD, CustomParm, (TParameter.OnNotifyHandler)SetDirectionalMic,null,null,null);
                #endregion HasBuiltInDirectionalMic

                #region HasBuiltInExternalVC
                lTempPCD = new TLib_ParameterData();
                lTempPCD.rw_Name = TParamName.HasBuiltInExternalVC.ToString();
                lTempPCD.rw_DisplayName = Resources.rsHasBuiltInExternalVolumeControlAbbrev;
                lTempPCD.m_TestValues = new List<ushort> { (ushort)(m_Default_HasBuiltInExternalVC ? 1 : 0) };
                lTempPCD.rw_Min = 0;
                lTempPCD.rw_Max = 1;
                lTempPCD.rw_Units = "";
                lTempPCD.rw_Index = (ushort)ParamIndex.HasBuiltInExternalVC;
                lTempPCD.m_ShipValues = new List<ushort> { (ushort)(m_Default_HasBuiltInExternalVC ? 1 : 0) };
                lTempPCD.rw_ParameterType = TParamType.Uint;
                lTempPCD.rw_Permission = TParamPermissions.ClinicModify;
                // Same 1/0 encoding as the other feature flags; the default and current state come
                // from separate fields.
                lTempPCD.rw_Value = (ushort)(m_HasBuiltInExternalVC ? 1 : 0);
                AddParameterSettings(lTempPCD, CustomParm, (TParameter.OnNotifyHandler)SetHasExternalVC,null,null,null);
                #endregion HasBuiltInExternalVC

                #region HasBuiltInDigitalVC
                lTempPCD = new TLib_ParameterData();
                lTempPCD.rw_Name = TParamName.HasBuiltInDigitalVC.ToString();
                lTempPCD.rw_DisplayName = Resources.rsHasBuiltInDigitalVolumeControlAbbrev;
                lTempPCD.m_TestValues = new List<ushort> { (ushort)(m_Default_HasBuiltInDigitalVC ? 1 : 0) };
                lTempPCD.rw_Min = 0;
                lTempPCD.rw_Max = 1;
                lTempPCD.rw_Units = "";
                lTempPCD.rw_Index = (ushort)ParamIndex.HasBuiltInDigitalVC;
                lTempPCD.m_ShipValues = new List<ushort> { (ushort)(m_Default_HasBuiltInDigitalVC ? 1 : 0) };
                lTempPCD.rw_ParameterType = TParamType.Uint;
                lTempPCD.rw_Permission = TParamPermissions.ClinicModify;
                // Encoded 1/0 like the external VC flag, with SetHasDigitalVC reacting to changes.
                lTempPCD.rw_Value = (ushort)(m_HasBuiltInDigitalVC ? 1 : 0);
                AddParameterSettings(lTempPCD, CustomParm, (TParameter.OnNotifyHandler)SetHasDigitalVC,null,null,null);
                #endregion HasBuiltInDigitalVC

                #region HasBuiltInTelecoil
                lTempPCD = new TLib_ParameterData();
                lTempPCD.rw_Name = TParamName.HasBuiltInTelecoil.ToString();
                lTempPCD.rw_DisplayName = Resources.rsHasBuiltInTelecoil;
                lTempPCD.m_TestValues = new List<ushort> { (ushort)(m_Default_HasBuiltInTelecoil ? 1 : 0) };
                lTempPCD.rw_Min = 0;
                lTempPCD.rw_Max = 1;
                lTempPCD.rw_Units = "";
                lTempPCD.rw_Index = (ushort)ParamIndex.HasBuiltInTelecoil;
                lTempPCD.m_ShipValues = new List<ushort> { (ushort)(m_Default_HasBuiltInTelecoil ? 1 : 0) };
                lTempPCD.rw_ParameterType = TParamType.Uint;
                lTempPCD.rw_Permission = TParamPermissions.ClinicModify;
                // Encoded 1/0 from m_HasBuiltInTelecoil; the test and ship defaults use
                // m_Default_HasBuiltInTelecoil.
                lTempPCD.rw_Value = (ushort)(m_HasBuiltInTelecoil ? 1 : 0);
                AddParameterSettings(lTempPCD, CustomParm, (TParameter.OnNotifyHandler)SetHasTCoil,null,null,null);
                #endregion HasBuiltInTelecoil

                #region HasBuiltInAutoTelecoil
                lTempPCD = new TLib_ParameterData();
                lTempPCD.rw_Name = TParamName.HasBuiltInAutoTelecoil.ToString();
                lTempPCD.rw_DisplayName = Resources.rsHasBuiltInAutoTelecoil;
                lTempPCD.m_TestValues = new List<ushort> { (ushort)(m_Default_HasBuiltInAutoTelecoil ? 1 : 0) };
                lTempPCD.rw_Min = 0;
                lTempPCD.rw_Max = 1;
                lTempPCD.rw_Units = "";
                lTempPCD.rw_Index = (ushort)ParamIndex.HasBuiltInAutoTelecoil;
                lTempPCD.m_ShipValues = new List<ushort> { (ushort)(m_Default_HasBuiltInAutoTelecoil ? 1 : 0) };
                lTempPCD.rw_ParameterType = TParamType.Uint;
                lTempPCD.rw_Permission = TParamPermissions.ClinicModify;
                // Unlike the neighbouring flags, the current value comes from
                // GetHasBuiltInAutoTelecoil rather than straight from a boolean field.
                lTempPCD.rw_Value = GetHasBuiltInAutoTelecoil();
                AddParameterSettings(lTempPCD, CustomParm, (TParameter.OnNotifyHandler)SetHasAutoTCoil,null,null,null);
                #endregion HasBuiltInAutoTelecoil

		#region MemoryAccessType
                lTempPCD = new TLib_ParameterData();
                lTempPCD.rw_Name = TParamName.MemoryAccessType.ToString();
                lTempPCD.rw_DisplayName = Resources.rsMemoryAccessType;
                lTempPCD.m_TestValues = new List<ushort> { (ushort)m_Default_MemoryAccessType };
                lTempPCD.rw_Min = 0;
                lTempPCD.rw_Max = 3;
                lTempPCD.rw_Units = "";
                lTempPCD.rw_Index = (ushort)ParamIndex.MemoryAccessType;
                lTempPCD.m_ShipValues = new List<ushort> { (ushort)m_Default_MemoryAccessType };
                lTempPCD.rw_ParameterType = TParamType.Uint;
                lTempPCD.rw_Permission = TParamPermissions.ClinicModify;
                // Four labels for values 0 through 3, matching Min and Max. For example, a stored
                // 2 is shown with the rsToggleSwitch label.
                lTempPCD.rw_DisplayValues = new List<string> { Resources.rsNone, Resources.rsPushButton, Resources.rsToggleSwitch, Resources.rsRocker };
                // The current value is read through GetMemoryAccessType; the defaults come from
                // m_Default_MemoryAccessType cast to ushort.
                lTempPCD.rw_Value = GetMemoryAccessType();
                AddParameterSettings(lTempPCD, CustomParm, (TParameter.OnNotifyHandler)SetMemoryAccessType,null,null,null);
                #endregion MemoryAccessType

                #region Tubing Length
                lTempPCD = new TLib_ParameterData();
                lTempPCD.rw_Name = TParamName.TubingSize.ToString();
                // The display name joins the size and length resources, for example "<size>
                // (<length>)".
                lTempPCD.rw_DisplayName = string.Format("{0} ({1})", Resources.rsTubingSize, Resources.rsLength);
                lTempPCD.m_TestValues = new List<ushort> { m_Default_TubingLength };
                lTempPCD.rw_Min = 0;
                lTempPCD.rw_Max = 2;
                lTempPCD.rw_Units = "";
                lTempPCD.rw_Index = (ushort)ParamIndex.TubingLength;
                lTempPCD.m_ShipValues = new List<ushort> { m_Default_TubingLength };
                lTempPCD.rw_ParameterType = TParamType.Uint;
                lTempPCD.rw_Permission = TParamPermissions.ClinicModify;
                // _TubingSizeLst supplies the labels for values 0 through 2.
                lTempPCD.rw_DisplayValues = _TubingSizeLst;
                lTempPCD.rw_Value = m_TubingLength;
                AddParameterSettings(lTempPCD, CustomParm, (TParameter.OnNotifyHandler)SetTubingLength,null,null,null);
                #endregion Tubing Length

                #region Dome Size
                lTempPCD = new TLib_ParameterData();
                lTempPCD.rw_Name = TParamName.DomeSize.ToString();
                lTempPCD.rw_DisplayName = Resources.rsDomeSize;
                lTempPCD.m_TestValues = new List<ushort> { m_Default_DomeSize };
                lTempPCD.rw_Min = 0;
                lTempPCD.rw_Max = 4;
                lTempPCD.rw_Units = "";
                lTempPCD.rw_Index = (ushort)ParamIndex.DomeSize;
                lTempPCD.m_ShipValues = new List<ushort> { m_Default_DomeSize };
                lTempPCD.rw_ParameterType = TParamType.Uint;
                lTempPCD.rw_Permission = TParamPermissions.ClinicModify;
                // Five labels cover values 0 through 4. Index 0 is the extra-small sleeve and
                // index 4 is the closed tulip, so a stored value of 3 is shown as the 10mm large
                // dome.
                lTempPCD.rw_DisplayValues = new List<string>{string.Format("04mm {0} ({1})", Resources.rsSleeve, Resources.rsXSmall)
                                                        ,string.Format("05mm ({0})", Resources.rsSmall)
                                                        ,string.Format("07mm ({0})", Resources.rsMedium)
                                                        ,string.Format("10mm ({0})", Resources.rsLarge)
                                                        ,string.Format("{0} ({1})", Resources.rsTulip, Resources.rsClosed)
                                                            };
                lTempPCD.rw_Value = m_DomeSize;
                AddParameterSettings(lTempPCD, CustomParm, (TParameter.OnNotifyHandler)SetDomeSize,null,null,null);
                #endregion Dome Size
					
				#region Vent Diameter
                lTempPCD = new TLib_ParameterData();
                lTempPCD.rw_Name = TParamName.VentSize.ToString();
                lTempPCD.rw_DisplayName = Resources.rsVentSize;
                lTempPCD.m_TestValues = new List<ushort> { m_Default_VentSize };
                lTempPCD.rw_Min = 0;
                lTempPCD.rw_Max = 12;
                lTempPCD.rw_Units = "";
                lTempPCD.rw_Index = (ushort)ParamIndex.VentSize;
                lTempPCD.m_ShipValues = new List<ushort> { m_Default_VentSize };
                lTempPCD.rw_ParameterType = TParamType.Uint;
                lTempPCD.rw_Permission = TParamPermissions.ClinicModify;
                // Thirteen labels cover values 0 through 12 in order, from no vent at 0 to the
                // semi-IROS sculpted vent at 12. Inserting or reordering a label shifts the
                // meaning of every stored value after it.
                lTempPCD.rw_DisplayValues = new List<string>{   
                                                                Resources.rsNoVent,
                                                                string.Format("{0} ({1} {2})", Resources.rsOval, "0.070", Resources.rsSculptedAtTip),
                                                                string.Format("{0} ({1})", "0.050", Resources.rsPressure),
                                                                "0.070",
                                                                "0.100",
                                                                "0.120",
                                                                Resources.rsIROS,
                                                                Resources.rsSmallTube,
                                                                Resources.rsLargeTube,
                                                                Resources.rsSuperVent,
                                                                Resources.rsLargestVentPossible,
                                                                string.Format("{0} ({1})", "0.040", Resources.rsPinVent),
                                                                string.Format("{0} ({1} {2})", Resources.rsSemiIROS, "0.100", Resources.rsSculptedAtTip),
                                                            };
                lTempPCD.rw_Value = m_VentSize;
                AddParameterSettings(lTempPCD, CustomParm, (TParameter.OnNotifyHandler)SetVentSize,null,null,null);
                #endregion Vent Diameter

                #region EnvCategory1
                lTempPCD = new TLib_ParameterData();
                lTempPCD.rw_Name = TParamName.EnvironmentMemory1.ToString();
                lTempPCD.rw_DisplayName = string.Format("{0} {1}", Resources.rsEnvironmentMemory, 1);
                lTempPCD.m_TestValues = new List<ushort> { 0 };
                lTempPCD.rw_Min = 0;
                // Max is the largest TAutofitEnvironment value, so each environment memory can
                // hold any member of that enum; the four memory blocks use the same bound.
                lTempPCD.rw_Max = (ushort)System.Enum.GetValues(typeof(TAutofitEnvironment)).Cast<TAutofitEnvironment>().Max();
                lTempPCD.rw_Units = "";
                lTempPCD.rw_Index = (ushort)ParamIndex.EnvCategory1;
                lTempPCD.m_ShipValues = new List<ushort> { 0 };
                lTempPCD.rw_ParameterType = TParamType.Uint;
                lTempPCD.rw_Permission = TParamPermissions.ClinicModify;
                // The current value is decoded by GetFieldAutofitSettings from MANF_reserve_1 and
                // MANF_reserve_3 for memory number 1, with this entry's ship value passed as the
                // last argument. m_ShipValues is therefore assigned before this line.
                lTempPCD.rw_Value = GetFieldAutofitSettings(m_ParamConfig_Struct.MANF_reserve_1, m_ParamConfig_Struct.MANF_reserve_3, 1, lTempPCD.m_ShipValues[0]);
                AddParameterSettings(lTempPCD, CustomParm, (TParameter.OnNotifyHandler)SetCustomFieldEnvironmentMem1,null,null,null);
                #endregion EnvCategory1

                #region EnvCategory2
                lTempPCD = new TLib_ParameterData();
                lTempPCD.rw_Name = TParamName.EnvironmentMemory2.ToString();
                lTempPCD.rw_DisplayName = string.Format("{0} {1}", Resources.rsEnvironmentMemory, 2);
                // Each environment memory has its own default. Memories 1 to 4 use 0, 3, 4 and 5,
                // and each block sets the same number for both test and ship.
                lTempPCD.m_TestValues = new List<ushort> { 3 };
                lTempPCD.rw_Min = 0;
                lTempPCD.rw_Max = (ushort)System.Enum.GetValues(typeof(TAutofitEnvironment)).Cast<TAutofitEnvironment>().Max();
                lTempPCD.rw_Units = "";
                lTempPCD.rw_Index = (ushort)ParamIndex.EnvCategory2;
                lTempPCD.m_ShipValues = new List<ushort> { 3 };
                lTempPCD.rw_ParameterType = TParamType.Uint;
                lTempPCD.rw_Permission = TParamPermissions.ClinicModify;
                // Same decoding as memory 1 with memory number 2; the ship value 3 is passed
                // through.
                lTempPCD.rw_Value = GetFieldAutofitSettings(m_ParamConfig_Struct.MANF_reserve_1, m_ParamConfig_Struct.MANF_reserve_3, 2, lTempPCD.m_ShipValues[0]);
                AddParameterSettings(lTempPCD, CustomParm, (TParameter.OnNotifyHandler)SetCustomFieldEnvironmentMem2,null,null,null);
                #endregion EnvCategory2

                #region EnvCategory3
                lTempPCD = new TLib_ParameterData();
                lTempPCD.rw_Name = TParamName.EnvironmentMemory3.ToString();
                lTempPCD.rw_DisplayName = string.Format("{0} {1}", Resources.rsEnvironmentMemory, 3);
                lTempPCD.m_TestValues = new List<ushort> { 4 };
                lTempPCD.rw_Min = 0;
                lTempPCD.rw_Max = (ushort)System.Enum.GetValues(typeof(TAutofitEnvironment)).Cast<TAutofitEnvironment>().Max();
                lTempPCD.rw_Units = "";
                lTempPCD.rw_Index = (ushort)ParamIndex.EnvCategory3;
                lTempPCD.m_ShipValues = new List<ushort> { 4 };
                lTempPCD.rw_ParameterType = TParamType.Uint;
                lTempPCD.rw_Permission = TParamPermissions.ClinicModify;
                // Memory number 3 with ship value 4 passed to GetFieldAutofitSettings.
                lTempPCD.rw_Value = GetFieldAutofitSettings(m_ParamConfig_Struct.MANF_reserve_1, m_ParamConfig_Struct.MANF_reserve_3, 3, lTempPCD.m_ShipValues[0]);
                AddParameterSettings(lTempPCD, CustomParm, (TParameter.OnNotifyHandler)SetCustomFieldEnvironmentMem3,null,null,null);
                #endregion EnvCategory3

                #region EnvCategory4
                lTempPCD = new TLib_ParameterData();
                lTempPCD.rw_Name = TParamName.EnvironmentMemory4.ToString();
                lTempPCD.rw_DisplayName = string.Format("{0} {1}", Resources.rsEnvironmentMemory, 4);
                lTempPCD.m_TestValues = new List<ushort> { 5 };
                lTempPCD.rw_Min = 0;
                lTempPCD.rw_Max = (ushort)System.Enum.GetValues(typeof(TAutofitEnvironment)).Cast<TAutofitEnvironment>().Max();
                lTempPCD.rw_Units = "";
                lTempPCD.rw_Index = (ushort)ParamIndex.EnvCategory4;
                lTempPCD.m_ShipValues = new List<ushort> { 5 };
                lTempPCD.rw_ParameterType = TParamType.Uint;
                lTempPCD.rw_Permission = TParamPermissions.ClinicModify;
                // Memory number 4 with ship value 5; each of the four blocks registers its own
                // SetCustomFieldEnvironmentMem handler.
                lTempPCD.rw_Value = GetFieldAutofitSettings(m_ParamConfig_Struct.MANF_reserve_1, m_ParamConfig_Struct.MANF_reserve_3, 4, lTempPCD.m_ShipValues[0]);
                AddParameterSettings(lTempPCD, CustomParm, (TParameter.OnNotifyHandler)SetCustomFieldEnvironmentMem4,null,null,null);
                #endregion EnvCategory4

                #region MemoryButton
                // This block and the next two set no rw_Permission, unlike the blocks above.
                lTempPCD = new TLib_ParameterData();
                lTempPCD.rw_Name = TParamName.MemoryButtonEnabled.ToString();
                lTempPCD.rw_DisplayName = Resources.rsMemoryButton;
                lTempPCD.m_TestValues = new List<ushort> { 1 };
                lTempPCD.rw_Min = 0;
                lTempPCD.rw_Max = 1;
                lTempPCD.rw_Units = "";
                lTempPCD.rw_Index = (ushort)ParamIndex.MemoryButton;
                lTempPCD.m_ShipValues = new List<ushort> { 1 };
                lTempPCD.rw_ParameterType = TParamType.Uint;
                // Derived from the memory count rather than stored directly. For example,
                // m_MaxMemories of 4 gives 1 (enabled) and 1 gives 0 (disabled).
                lTempPCD.rw_Value = (ushort)(m_MaxMemories > 1 ? 1 : 0);
                // m_Boollst provides the two labels for 0 and 1.
                lTempPCD.rw_DisplayValues = m_Boollst;
                AddParameterSettings(lTempPCD, CustomParm, (TParameter.OnNotifyHandler)SetMemoryButton,null,null,null);
                #endregion MemoryButton

                #region MaxMemory
                lTempPCD = new TLib_ParameterData();
                lTempPCD.rw_Name = TParamName.MaxMemories.ToString();
                lTempPCD.rw_DisplayName = Resources.rsMaximumMemories;
                lTempPCD.m_TestValues = new List<ushort> { 4 };
                // The range starts at 1, not 0, so at least one memory is always allowed; test and
                // ship both default to 4.
                lTempPCD.rw_Min = 1;
                lTempPCD.rw_Max = 5;
                lTempPCD.rw_Units = "";
                lTempPCD.rw_Index = (ushort)ParamIndex.MaxMemories;
                // Marked with the ShowIf link type, the only entry in this method given a linking
                // type.
                lTempPCD.rw_LinkingType = TParamLinkType.ShowIf;
                lTempPCD.m_ShipValues = new List<ushort> { 4 };
                lTempPCD.rw_ParameterType = TParamType.Uint;
                lTempPCD.rw_Value = m_MaxMemories;
                // Like adaptive directionality, this one has both a get and a notify handler, so
                // later reads go through GetMaxMemoryCustomParam instead of the field value
                // captured here.
                AddParameterSettings(lTempPCD, CustomParm, (TParameter.OnNotifyHandler)SetMaxMemoryCustomParam, (TParameter.OnGetHandler)GetMaxMemoryCustomParam, null, null);
                #endregion MaxMemory

                #region PrescriptionType
                lTempPCD = new TLib_ParameterData();
                lTempPCD.rw_Name = TParamName.PrescriptionType.ToString();
                lTempPCD.rw_DisplayName = Resources.rsPrescription;
                lTempPCD.m_TestValues = new List<ushort> { 2 };
                lTempPCD.rw_Min = 0;
                // Max is the largest TPrescriptionType value; test and ship both default to 2, and
                // _PrescriptionTypesLst provides the labels.
                lTempPCD.rw_Max = (ushort)System.Enum.GetValues(typeof(TPrescriptionType)).Cast<TPrescriptionType>().Max();
                lTempPCD.rw_Units = "";
                lTempPCD.rw_Index = (ushort)ParamIndex.PrescriptionType;
                lTempPCD.m_ShipValues = new List<ushort> { 2 };
                lTempPCD.rw_ParameterType = TParamType.Uint;
                lTempPCD.rw_Value = (ushort)m_PrescriptionType;
                lTempPCD.rw_DisplayValues = _PrescriptionTypesLst;
                AddParameterSettings(lTempPCD, CustomParm, (TParameter.OnNotifyHandler)SetPrescriptionType, null, null, null);
                #endregion Prescription Type

                #region SoftTouch
				lTempPCD = new TLib_ParameterData();
                lTempPCD.rw_Name = TParamName.SoftTouch.ToString();
                lTempPCD.rw_DisplayName = Resources.rsSoftTouch;
                lTempPCD.m_TestValues = new List<ushort> { 0 };
                lTempPCD.rw_Min = 0;
                lTempPCD.rw_Max = 1;
                lTempPCD.rw_Units = "";
                lTempPCD.rw_Index = (ushort)ParamIndex.SoftTouch;
                lTempPCD.m_ShipValues = new List<ushort> { 0 };
                lTempPCD.rw_ParameterType = TParamType.Uint;
                // Factory permission with no handlers passed, so this is reported from the
                // algorithm version and not driven by a setter here.
                lTempPCD.rw_Permission = TParamPermissions.Factory;
                // Set to 1 when the algorithm's major version is 4 or higher and 0 otherwise. For
                // example, AlgVer_Major 3 gives 0 and 5 gives 1.
                lTempPCD.rw_Value = Convert.ToUInt16(m_ParamConfig_Struct.AlgVer_Major < 4 ? false : true);
                AddParameterSettings(lTempPCD, CustomParm, null, null, null, null);
                #endregion SoftTouch

                #region Special case for VC_Mode so it can be communicated as internal for use by the app side.
                // VC_Mode is not built here. It is fetched from m_ParametersConfig by name,
                // cloned, and cast to the descriptor type before being flagged below.
                lTempPCD = (TLib_ParameterData)m_ParametersConfig["VC_Mode"].Clone();
                // The reference flag is set, and the entry added, only when a descriptor came
                // back; otherwise VC_Mode is left out of the list.
                if (lTempPCD != null)
                {
                    // Flagged as a reference parameter so it is listed alongside the custom
                    // entries for the app side.
                    lTempPCD.rw_IsReferenceParameter = true;
                    // Registered with no handlers, so no notification is wired up for VC_Mode in
                    // this list.
                    AddParameterSettings(lTempPCD, CustomParm, null, null, null, null); 
                }
                #endregion

                #region VCStartPos
                // VCStartPos is added straight from m_ParametersConfig with no clone and without
                // going through AddParameterSettings, so no handlers are attached at this point.
                CustomParm.Add(m_ParametersConfig["VCStartPos"]);
                #endregion
                
                // Returned only when every block above completed.
                return CustomParm;
            }
            catch (Exception ex)
            {
                // The exception is written to the named log file, tagged with this method's name.
                TAppLog.LogException("TAudion8.SetCustomParameters", ex, "JALTENIX.Log.txt");
                // Returning null rather than rethrowing means callers must check for null; a
                // partial list is never returned.
                return null;
            }
        } 
        #endregion
    }
}
