/*
 * Adjusts the style-dependent parameters of a TIntune instrument according to the first style ID
 * of the product style info. SetAdditionalStyleInfo groups product styles in one switch and does
 * one or more of three things per group: it narrows the Input_mux choices, it calls
 * SetStatus(false, false) on custom or config parameters, or, for the two RIC styles, it rewrites
 * the TubingType, TubingSize, DomeSize and VentSize parameter data in place. The values it writes
 * come from instance state and lists held elsewhere in the class.
 */
using System.Collections.Generic;
using JALTENIX.App.Tools;
using JALTENIX.App.Types;
using JALTENIX.Instrument.Circuit.Ellevel.Base;
using Resources = JALTENIX.App.Localization.Resources;

namespace JALTENIX.Instrument.Circuit.Ellevel.Intune
{
    public partial class TIntune : TEllevelBase
    {
        /// <summary>
        /// Only m_StyleIDs[0] is read, so an empty list throws. Styles not named in any case match
        /// nothing and leave every parameter as it was.
        /// </summary>
        private void SetAdditionalStyleInfo(TProductStyleInfo a_ProductStyleInfo)
        {
            switch ((TCircuitProdStyle)a_ProductStyleInfo.m_StyleIDs[0])
            {
                case TCircuitProdStyle.I4Plus_CIC:
                case TCircuitProdStyle.I4Plus_MiniCIC:
                case TCircuitProdStyle.I4Plus_CIC_Power:
                    // Only this group checks m_FilterInputValues before filtering; the BTE group
                    // below filters every time.
                    if (m_FilterInputValues)
                    {
                        // Labels and values pair by position, so the microphone entry gets value 1
                        // and the telecoil entry gets 0; both lists must stay the same length.
                        m_ParametersMemory["Input_mux"].FilterDisplayValues(new List<string> { Resources.rsMicrophoneAbbrev, Resources.rsTelecoil }, new List<ushort> { 1, 0 });
                    }

                    m_ParametersCustom["AdaptiveDir"].SetStatus(false, false);
                    m_ParametersCustom["TubingType"].SetStatus(false, false);
                    m_ParametersCustom["TubingSize"].SetStatus(false, false);
                    m_ParametersCustom["DomeSize"].SetStatus(false, false);
                    break;
                case TCircuitProdStyle.I4AD_FSS:
                case TCircuitProdStyle.I4AD_HS:
                case TCircuitProdStyle.I4AD_Super60:
                case TCircuitProdStyle.I4Plus_MiniCanal:
                case TCircuitProdStyle.I4Plus_Canal:
                case TCircuitProdStyle.I4Plus_HS:
                case TCircuitProdStyle.I4Plus_FSS:
                case TCircuitProdStyle.I4Plus_Super60:
                case TCircuitProdStyle.I4Plus_ezHear:
                case TCircuitProdStyle.I4Plus_MiniCanal_Power:
                case TCircuitProdStyle.I4Plus_Canal_Power:
                case TCircuitProdStyle.I4Plus_HS_Power:
                case TCircuitProdStyle.I4Plus_FSS_Power:
                case TCircuitProdStyle.I4Plus_Super70:
                case TCircuitProdStyle.I4AD_Super70:
                    m_ParametersCustom["TubingType"].SetStatus(false, false);
                    m_ParametersCustom["TubingSize"].SetStatus(false, false);
                    m_ParametersCustom["DomeSize"].SetStatus(false, false);
                    break;
                case TCircuitProdStyle.I4AD_BTE:
                case TCircuitProdStyle.TransEarPlus:
                case TCircuitProdStyle.I4Plus_BTE:
                    // This is the same position pairing with eight labels and eight values. For
                    // example, the fourth label, rsCardioid, is paired with value 4, and the last
                    // label, rsMic1DAI, is paired with value 14.
                    m_ParametersMemory["Input_mux"].FilterDisplayValues(new List<string> { Resources.rsMicrophoneAbbrev, Resources.rsTelecoil, Resources.rsDirectAudioInputDAIAbbrev, Resources.rsCardioid, Resources.rsSuperCardioid, Resources.rsHyperCardioid, Resources.rsMic1Telecoil, Resources.rsMic1DAI }, new List<ushort> { 1, 0, 2, 4, 5, 6, 13, 14 });
                    m_ParametersCustom["TubingType"].SetStatus(false, false);
                    m_ParametersCustom["TubingSize"].SetStatus(false, false);
                    m_ParametersCustom["DomeSize"].SetStatus(false, false);
                    break;
                case TCircuitProdStyle.SparoAD_OTE:
                    m_ParametersConfig["ExternalVC"].SetStatus(false, false);
                    m_ParametersCustom["VentSize"].SetStatus(false, false);
                    break;
                case TCircuitProdStyle.nVeAD_RIC:
                case TCircuitProdStyle.IRIC4_RIC:
                    m_ParametersConfig["ExternalVC"].SetStatus(false, false);

                    // The explicit cast turns a null entry into null, which the check below skips.
                    // An entry of another type makes the cast throw.
                    var TubingTypeParam = (TLib_ParameterData)m_ParametersCustom["TubingType"];
                    if (TubingTypeParam != null)
                    {
                        TubingTypeParam.rw_IsVisible = true;
                        TubingTypeParam.rw_IsEnabled = true;

                        // This case serves two styles, so the raw ID is compared again to choose
                        // the IRIC receiver list or the nVe list.
                        if (a_ProductStyleInfo.m_StyleIDs[0] == (ushort)TCircuitProdStyle.IRIC4_RIC)
                        {
                            TubingTypeParam.rw_DisplayValues = _IRIC_TubingTypesLst;
                            TubingTypeParam.rw_DisplayName = string.Format("{0} ({1})", Resources.rsReceivers, Resources.rsHighDefinitionAbbrev);
                            // rw_Max is the last position of the three-entry index list (positions
                            // 0 to 2). The else branch keeps the same rule with two entries and a
                            // maximum of 1.
                            TubingTypeParam.rw_Max = 2;
                            TubingTypeParam.rw_DisplayValuesIndex = new List<ushort> { 5, 6, 7 };
                        }
                        else
                        {
                            TubingTypeParam.rw_DisplayValues = _Nve_TubingTypesLst;
                            TubingTypeParam.rw_Max = 1;
                            TubingTypeParam.rw_DisplayValuesIndex = new List<ushort> { 0, 1 };
                        }

                        // The index list must already be set, because GetParameterValue receives
                        // the list chosen above. The test and ship values therefore follow the
                        // selected style.
                        var defaultValue = GetParameterValue((ushort)m_Default_TubingType, TubingTypeParam.rw_DisplayValuesIndex);
                        TubingTypeParam.m_TestValues = new List<ushort> { defaultValue };
                        TubingTypeParam.m_ShipValues = new List<ushort> { defaultValue };

                        // The current value is derived through the same index list, but
                        // SetTubingTypeModels below receives the unmapped m_TubingType.
                        TubingTypeParam.rw_Value = GetParameterValue((ushort)m_TubingType, TubingTypeParam.rw_DisplayValuesIndex);

                        SetTubingTypeModels(a_ProductStyleInfo, m_TubingType);

                        // Update runs only after every field has been assigned, and the other
                        // three parameter blocks keep this order as well.
                        TubingTypeParam.Update();
                    }

                    var TubingSizeParam = (TLib_ParameterData)m_ParametersCustom["TubingSize"];
                    if (TubingSizeParam != null)
                    {
                        TubingSizeParam.rw_IsVisible = true;
                        TubingSizeParam.rw_IsEnabled = true;
                        TubingSizeParam.rw_DisplayName = string.Format("{0} ({1})", Resources.rsLength, Resources.rsReceiver);
                        TubingSizeParam.Update();
                    }

                    var DomeSizeParam = (TLib_ParameterData)m_ParametersCustom["DomeSize"];
                    if (DomeSizeParam != null)
                    {
                        DomeSizeParam.rw_IsVisible = true;
                        DomeSizeParam.rw_IsEnabled = true;
                        DomeSizeParam.rw_DisplayName = string.Format("{0} ({1})", Resources.rsTip, Resources.rsReceiver);
                        DomeSizeParam.rw_Max = 2;
                        // DomeSize uses the fixed slot 14 and VentSize uses slot 15, so these two
                        // numbers must not collide.
                        DomeSizeParam.rw_Index = 14;
                        DomeSizeParam.m_TestValues = new List<ushort>() { 0 };
                        DomeSizeParam.m_ShipValues = new List<ushort>() { 0 };
                        DomeSizeParam.rw_DisplayValues = _ReceiverTipLst;
                        // Unlike the tubing type, m_DomeSize is assigned directly with no index
                        // mapping. The test and ship values are a fixed 0 rather than a stored
                        // default.
                        DomeSizeParam.rw_Value = m_DomeSize;
                        DomeSizeParam.Update();
                    }

                    var VentSizeParam = (TLib_ParameterData)m_ParametersCustom["VentSize"];
                    if (VentSizeParam != null)
                    {
                        // Unlike the three blocks above, this block does not set visibility or
                        // enabled state. Whatever status VentSize already has is left as it is.
                        VentSizeParam.rw_DisplayName = Resources.rsVenting;
                        VentSizeParam.rw_Max = 3;
                        VentSizeParam.rw_Index = 15;
                        // The test and ship values take m_Default_VentSize, while the live value
                        // takes m_VentSize.
                        VentSizeParam.m_TestValues = new List<ushort>() { m_Default_VentSize };
                        VentSizeParam.m_ShipValues = new List<ushort>() { m_Default_VentSize };
                        VentSizeParam.rw_DisplayValues = _ZipTipVentingLst;
                        VentSizeParam.rw_Value = m_VentSize;
                        VentSizeParam.Update();
                    }

                    break;
            }
        }
    }
}
