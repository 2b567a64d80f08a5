/*
 * Adjusts the circuit's parameter collections for the connected product and its style by hiding,
 * filtering or reconfiguring entries. SetAdditionalProductInfo keys on the product ID and the
 * "Country" setting from the read-write config file. SetAdditionalStyleInfo keys on the first
 * style ID of the same TProductStyleInfo. Both methods change shared state in place: the
 * m_Parameters, m_ParametersMemory, m_ParametersCustom and m_ParametersConfig collections and
 * flags such as m_HasBuiltInDirectionalMic and m_HasBuiltInDigitalVC. The "USA" test is an exact,
 * case-sensitive string comparison, so any other spelling takes the non-USA branch.
 */
using JALTENIX.App.Types;
using JALTENIX.App.Localization;
using JALTENIX.App.Logging;
using JALTENIX.App.Tools;

using JALTENIX.Instrument.Circuit.Ellevel.Base;
using JALTENIX.Instrument.Circuit;

using JALTENIX.Patient;
using System;
using System.Collections.Generic;

namespace JALTENIX.Instrument.Circuit.Ellevel.Ethos
{
    public partial class TEthos : TEllevelBase
    {
        //==========================================================================
        private void SetAdditionalProductInfo(TProductStyleInfo a_ProductStyleInfo)
        {
            /*
             * Configured for Hybrid-Ready.  So, we have a combination of global and product specific rules. 
             */
            string _Country = TAppSettings.GetValueFromReadWriteConfigFile("Country", "ezFIT"); //Get current country option from Config file.
            //---------------------------------------------------------------------
            //Check for additional product info.
            if (m_FilterInputValues)
            {
                //Check for USA option.
                if (_Country == "USA")
                {
                    //USA filtering.  This may be required for all products across devices, so this logic can be used
                    //at the beginnning of any case.
                    m_Parameters[TParamName.Input_mux].FilterDisplayValues(new List<string>() { Resources.rsMicrophoneAbbrev,
                                                                                             Resources.rsTelecoil, Resources.rsCardioid, Resources.rsSuperCardioid, Resources.rsHyperCardioid,
                                                                                             Resources.rsMic1Telecoil },
                                                                        new List<UInt16>() { 0, 2, 4, 5, 6, 11 }, false);
                }
                else
                {
                    //Filtering done for countries besides the USA, that may be required for new products. 
                    //This can be used as the beginnning of new logic as well.
                    m_Parameters[TParamName.Input_mux].FilterDisplayValues(new List<string>() { Resources.rsMicrophoneAbbrev,
                                                                                             Resources.rsTelecoil, Resources.rsCardioid, Resources.rsSuperCardioid, Resources.rsHyperCardioid,Resources.rsNoiseGenerator, 
                                                                                             Resources.rsMic1Telecoil,Resources.rsMic1NoiseGenerator },
                                                                        new List<UInt16>() { 0, 2, 4, 5, 6, 10, 11, 13 }, false);
                }
            }
            //---------------------------------------------------------------------
            //Now make all the product specific changes.
            //---------------------------------------------------------------------
            //Check the product ID first...
            //  - Update product specific parameter
            //  - Set/Remove flags to handling special cases
            //Special Case Examples:
            //  - m_HasBuiltInDirectionalMic: This flag is used to hold the TTransFitState to DirActive allowing 
            //    only the standard directional program to run without overall system gain change.
            //                                  
            SetMemoryTapParameter();
            // SetMemoryTapParameter has already run at this point, so it runs even when
            // a_ProductStyleInfo is null and the method then throws.
            if (a_ProductStyleInfo != null)  //This should always be.
            {
                // The switch has no default, so a product ID not listed here leaves every
                // parameter and flag as the general filtering above set it.
                switch (a_ProductStyleInfo.m_ProductID)
                {
                    // The Input_mux filter here targets m_ParametersMemory, not m_Parameters,
                    // which the country-wide filter above changed. For this product that
                    // collection gets a shorter list: only the microphone entry (value 0) for USA,
                    // or three entries (0, 10, 13) elsewhere.
                    case TProductID.prod_Clik:
                        m_ParametersCustom[TParamName.Tone].SetStatus(false);
                        m_ParametersConfig[TParamName.BrtnMux].SetStatus(false);
                        m_ParametersCustom[TParamName.RdyTestFail].SetStatus(false);
                        m_ParametersMemory[TParamName.FlagsWord3].SetStatus(true);
                        // The first branch runs only when filtering is on and the country is
                        // exactly "USA". The else-if runs for every other country when filtering
                        // is on. With filtering off, neither runs and Input_mux keeps its
                        // unfiltered values.
                        if (m_FilterInputValues && _Country == "USA")
                        {
                            m_ParametersMemory[TParamName.Input_mux].FilterDisplayValues(new List<string>() { Resources.rsMicrophoneAbbrev }, 
                                                                                   new List<UInt16>() { 0 }, false);
                        }
                        else if (m_FilterInputValues)
                        {
                            // Labels and values are matched by position, so the
                            // rsMic1NoiseGenerator label goes with 13. Both lists must grow or
                            // shrink together.
                            m_ParametersMemory[TParamName.Input_mux].FilterDisplayValues(new List<string>() { Resources.rsMicrophoneAbbrev, 
                                                                                                                  Resources.rsNoiseGenerator, Resources.rsMic1NoiseGenerator },
                                                                                   new List<UInt16>() { 0, 10, 13 }, false);
                        }
                        break;
                    // Loon follows the same steps as Clik, except that BrtnMux and RdyTestFail
                    // keep their status.
                    case TProductID.prod_Loon:
                        m_ParametersCustom[TParamName.Tone].SetStatus(false);
                        m_ParametersMemory[TParamName.FlagsWord3].SetStatus(true);
                        if (m_FilterInputValues && _Country == "USA")
                        {
                            m_ParametersMemory[TParamName.Input_mux].FilterDisplayValues(new List<string>() { Resources.rsMicrophoneAbbrev }, 
                                                                                   new List<UInt16>() { 0 }, false);
                        }
                        else if (m_FilterInputValues)
                        {
                            m_ParametersMemory[TParamName.Input_mux].FilterDisplayValues(new List<string>() { Resources.rsMicrophoneAbbrev, 
                                                                                                                  Resources.rsNoiseGenerator, Resources.rsMic1NoiseGenerator },
                                                                                   new List<UInt16>() { 0, 10, 13 }, false);
                        }
                        break;
                    // XE_BOX and BOX share one body, so both only set the built-in directional mic
                    // flag.
                    case TProductID.XE_BOX:
                    case TProductID.BOX:
                        m_HasBuiltInDirectionalMic = true;
                        break;
                    // XACTO has an explicit empty case, so it gets exactly what an unlisted
                    // product gets: only the country-wide filtering above.
                    case TProductID.XACTO: //OTC - MidPri
                        break;
                    // CI_ITC sets the directional mic flag and also turns off the same two
                    // parameters that the Clik case does.
                    case TProductID.CI_ITC:
                        m_HasBuiltInDirectionalMic = true;
                        m_ParametersConfig[TParamName.BrtnMux].SetStatus(false);  
                        m_ParametersCustom[TParamName.RdyTestFail].SetStatus(false);
                        break;
                    // FEELH_OTC changes only the directional mic flag. No parameter status is
                    // changed for it.
                    case TProductID.FEELH_OTC: //Embedded styles always 12LP...
                        m_HasBuiltInDirectionalMic = true;
                        break;
                }
            }
            else
            {
                // A null a_ProductStyleInfo ends the method here with a general Exception. No
                // product-specific changes have been applied by then, though the global Input_mux
                // filter and SetMemoryTapParameter have already run.
                throw new Exception("Invalid Product ID.  This product is not supported.  Call support.");
            }
        }
        //==========================================================================
        private void SetAdditionalStyleInfo(TProductStyleInfo a_ProductStyleInfo)
        {

            /*
             * Circuit Configured for Style-Based, with some Hybrid along the way.  So, we have a set of global rules along with
             * the chance to further define/tweak things based on a product.
             * 
             * The "Switch" statement already has started our framework.
             */

            //Defaults:
            //=======================
            TLib_ParameterData _NewParam; //Utility parameter to use.

            // Get current country option from Config file.
            string _Country = TAppSettings.GetValueFromReadWriteConfigFile("Country", "ezFIT");

            //Pull in the collection index for the style.
            TCircuitProdStyle _ProdCollectionIndex = (TCircuitProdStyle)a_ProductStyleInfo.m_StyleIDs[0];

            // Only m_StyleIDs[0] selects the style, cast directly to TCircuitProdStyle. Any
            // further style IDs are ignored here, and a style not listed below changes nothing.
            switch (_ProdCollectionIndex)
            {
                // The I12 series of collection styles...
                case TCircuitProdStyle.I12_CIC:
                // I12_CIC and I12_CIC_Power share this body. It is the only style case here that
                // also filters Input_mux by country.
                case TCircuitProdStyle.I12_CIC_Power:
                    //Check for USA option.
                    if (m_FilterInputValues)
                    {
                        // For USA the list keeps three entries (values 0, 2, 11). Elsewhere it
                        // adds the two noise-generator entries (10, 13), giving five. Labels and
                        // values stay matched by position.
                        if (_Country == "USA")
                        {
                            m_ParametersMemory[TParamName.Input_mux].FilterDisplayValues(new List<string>() { Resources.rsMicrophoneAbbrev,
                                                                                                                Resources.rsTelecoil, 
                                                                                                                Resources.rsMic1Telecoil },
                                                                                        new List<UInt16>() { 0, 2, 11 }, false);
                        }
                        else
                        {
                            m_ParametersMemory[TParamName.Input_mux].FilterDisplayValues(new List<string>() { Resources.rsMicrophoneAbbrev,
                                                                                                                Resources.rsTelecoil, Resources.rsNoiseGenerator, 
                                                                                                                Resources.rsMic1Telecoil,Resources.rsMic1NoiseGenerator },
                                                                                        new List<UInt16>() { 0, 2, 10, 11, 13 }, false);
                        }
                    }

                    // AD_Sens is switched off for every SoftTouch value except exactly 1. For
                    // example, 0 or 2 turn it off, while 1 leaves AD_Sens as it was.
                    if (m_ParametersCustom["SoftTouch"].Value != 1)
                    {
                        m_ParametersConfig["AD_Sens"].SetStatus(false);
                    }
                    // These four status changes run whether or not input filtering is on, so the
                    // tubing and dome settings are always removed for this style.
                    m_ParametersCustom["AdaptiveDir"].SetStatus(false);
                    m_ParametersCustom["TubingType"].SetStatus(false);
                    m_ParametersCustom["TubingSize"].SetStatus(false);
                    m_ParametersCustom["DomeSize"].SetStatus(false);
                    break;
                // I12_MiniCIC repeats the CIC body without the country-based Input_mux filtering.
                case TCircuitProdStyle.I12_MiniCIC:
                    if (m_ParametersCustom["SoftTouch"].Value != 1)
                    {
                        m_ParametersConfig["AD_Sens"].SetStatus(false);
                    }
                    m_ParametersCustom["AdaptiveDir"].SetStatus(false);
                    m_ParametersCustom["TubingType"].SetStatus(false);
                    m_ParametersCustom["TubingSize"].SetStatus(false);
                    m_ParametersCustom["DomeSize"].SetStatus(false);
                    break;
                // These shell, canal and ezHear styles keep VentSize, AdaptiveDir and AD_Sens, and
                // turn off only the three tubing and dome entries.
                case TCircuitProdStyle.I12_MiniCanal:
                case TCircuitProdStyle.I12_MiniCanal_Power:
                case TCircuitProdStyle.I12_Canal:
                case TCircuitProdStyle.I12_Canal_Power:
                case TCircuitProdStyle.I12_HalfShell:
                case TCircuitProdStyle.I12_HalfShell_Power:
                case TCircuitProdStyle.I12_FullShell:
                case TCircuitProdStyle.I12_FullShell_Power:
                case TCircuitProdStyle.I12_Super60:
                case TCircuitProdStyle.I12_Super70:
                case TCircuitProdStyle.I12_ezHear:
                case TCircuitProdStyle.Harmonix_Cue_Instafit:
                case TCircuitProdStyle.Cue_MiniCIC:
                    m_ParametersCustom["TubingType"].SetStatus(false);
                    m_ParametersCustom["TubingSize"].SetStatus(false);
                    m_ParametersCustom["DomeSize"].SetStatus(false);
                    break;
                // Both OTE styles drop VentSize and set m_HasBuiltInDigitalVC. No other style in
                // this switch sets that flag.
                case TCircuitProdStyle.Flx12_OTE:
                case TCircuitProdStyle.Flx_OTE:
                    m_ParametersCustom["VentSize"].SetStatus(false);
                    m_HasBuiltInDigitalVC = true;
                    break;
                // Sparo12_OTE turns off the ExternalVC config entry as well as VentSize, but
                // leaves the digital VC flag alone.
                case TCircuitProdStyle.Sparo12_OTE:
                    m_ParametersConfig["ExternalVC"].SetStatus(false);
                    m_ParametersCustom["VentSize"].SetStatus(false);
                    break;
                // The four MRIC styles share this body. They re-enable TubingType and DomeSize and
                // give them their own value lists, while VentSize is turned off.
                case TCircuitProdStyle.Cue_MRIC:
                case TCircuitProdStyle.CuePro_MRIC:
                case TCircuitProdStyle.Ytango_MRIC:
                case TCircuitProdStyle.YtangoPro_MRIC:
                    m_ParametersCustom["VentSize"].SetStatus(false);

                    // The cast is direct, so each block below is skipped only when the cast result
                    // is null. The same pattern repeats for each parameter that follows.
                    _NewParam = (TLib_ParameterData)m_ParametersCustom["TubingType"];
                    if (_NewParam != null)
                    {
                        _NewParam.rw_IsVisible = true;
                        _NewParam.rw_IsEnabled = true;
                        // rw_Max is 1, so two choices are allowed. This matches the two-entry
                        // index list set a few lines below.
                        _NewParam.rw_DisplayValues = _MRIC_TubingTypesLst; _NewParam.rw_Max = 1;
                        // This reset must come before the two GetParameterValue calls below,
                        // because they read m_TubingType and m_Default_TubingType. In an EzFit
                        // session whose config parameters are not yet loaded, both become Closed.
                        if (m_ProgIntfaceType == TProgInterfaceType.EzFit && m_SessionConfigParametersLoaded == false)
                        {
                            m_TubingType = TTubingType.Closed;
                            m_Default_TubingType = TTubingType.Closed;
                        }
                        // The index list is set before either mapping call, so the default (test
                        // and ship) value and the live value go through the same {1, 0} mapping.
                        _NewParam.rw_DisplayValuesIndex = new List<UInt16>() { 1, 0 };
                        UInt16 _NewTubingValue1 = base.GetParameterValue((UInt16)m_Default_TubingType, _NewParam.rw_DisplayValuesIndex);
                        _NewParam.m_TestValues = new List<UInt16>() { _NewTubingValue1 };
                        _NewParam.m_ShipValues = new List<UInt16>() { _NewTubingValue1 };
                        // The live value comes from m_TubingType and the test and ship values from
                        // m_Default_TubingType. These differ once a session has set a non-default
                        // tubing type.
                        _NewParam.rw_Value = base.GetParameterValue((UInt16)m_TubingType, _NewParam.rw_DisplayValuesIndex);
                        _NewParam.Update();
                    }

                    // DomeSize gets three sizes with rw_Max 2. Its index list is cleared, so
                    // values are used directly.
                    _NewParam = (TLib_ParameterData)m_ParametersCustom["DomeSize"];
                    if (_NewParam != null)
                    {
                        _NewParam.rw_IsVisible = true;
                        _NewParam.rw_IsEnabled = true;
                        _NewParam.rw_DisplayValues = new List<string>() { Resources.rsMedium, Resources.rsLarge, Resources.rsXLarge };
                        _NewParam.rw_Max = 2;
                        _NewParam.rw_DisplayValuesIndex = null;
                        _NewParam.m_TestValues = new List<UInt16>() { 0 };
                        _NewParam.m_ShipValues = new List<UInt16>() { 0 };
                        // This clamp keeps a value from a wider list inside the new range. For
                        // example, a stored 4 exceeds rw_Max 2 and is reset to the ship value 0,
                        // while 1 is kept.
                        if (_NewParam.rw_Value > _NewParam.rw_Max)
                        {
                            _NewParam.rw_Value = _NewParam.m_ShipValues[0];
                        }
                        _NewParam.Update();
                    }
                    break;
                // IRIC12_RIC turns off ExternalVC and then re-labels and re-limits TubingType,
                // TubingSize, DomeSize and VentSize using the RIC lists.
                case TCircuitProdStyle.IRIC12_RIC:
                    m_ParametersConfig["ExternalVC"].SetStatus(false);

                    // The receiver list is mapped through the index list {5, 6, 7} with rw_Max 2,
                    // giving three choices. Default and current tubing types are mapped the same
                    // way as in the MRIC case.
                    _NewParam = (TLib_ParameterData)m_ParametersCustom["TubingType"];
                    if (_NewParam != null)
                    {
                        _NewParam.rw_IsVisible = true;
                        _NewParam.rw_IsEnabled = true;
                        _NewParam.rw_DisplayValues = _IRIC_TubingTypesLst;
                        _NewParam.rw_DisplayName = string.Format("{0} ({1})", Resources.rsReceivers, Resources.rsHighDefinitionAbbrev);
                        _NewParam.rw_Max = 2;
                        // The index list must be in place before both GetParameterValue calls,
                        // which map the stored tubing types through it.
                        _NewParam.rw_DisplayValuesIndex = new List<UInt16>() { 5, 6, 7 };
                        UInt16 _NewTubingValue2 = base.GetParameterValue((UInt16)m_Default_TubingType, _NewParam.rw_DisplayValuesIndex);
                        _NewParam.m_TestValues = new List<UInt16>() { _NewTubingValue2 };
                        _NewParam.m_ShipValues = new List<UInt16>() { _NewTubingValue2 };
                        _NewParam.rw_Value = base.GetParameterValue((UInt16)m_TubingType, _NewParam.rw_DisplayValuesIndex);
                        // SetTubingTypeModels is passed the unmapped m_TubingType, not the mapped
                        // rw_Value, together with the product style info.
                        SetTubingTypeModels(a_ProductStyleInfo, m_TubingType);
                    }

                    // TubingSize keeps its existing values and range. Only its visibility, enabled
                    // state and display name change.
                    _NewParam = (TLib_ParameterData)m_ParametersCustom["TubingSize"];
                    if (_NewParam != null)
                    {
                        _NewParam.rw_IsVisible = true;
                        _NewParam.rw_IsEnabled = true;
                        _NewParam.rw_DisplayName = string.Format("{0} ({1})", Resources.rsLength, Resources.rsReceiver);
                        _NewParam.Update();
                    }

                    // The receiver tip value is copied straight from m_DomeSize with no range
                    // check, unlike the MRIC DomeSize clamp above.
                    _NewParam = (TLib_ParameterData)m_ParametersCustom["DomeSize"];
                    if (_NewParam != null)
                    {
                        _NewParam.rw_IsVisible = true;
                        _NewParam.rw_IsEnabled = true;
                        _NewParam.rw_DisplayName = string.Format("{0} ({1})", Resources.rsTip, Resources.rsReceiver);
                        _NewParam.rw_Max = 2;
                        // rw_Index is set to 14 here and to 15 for VentSize below.
                        _NewParam.rw_Index = 14;
                        _NewParam.m_TestValues = new List<UInt16>() { 0 };
                        _NewParam.m_ShipValues = new List<UInt16>() { 0 };
                        _NewParam.rw_DisplayValues = _ReceiverTipLst;
                        _NewParam.rw_Value = m_DomeSize;
                        _NewParam.Update();
                    }

                    // Venting allows four choices (rw_Max 3). Test and ship values come from
                    // m_Default_VentSize and the live value from m_VentSize.
                    _NewParam = (TLib_ParameterData)m_ParametersCustom["VentSize"];
                    if (_NewParam != null)
                    {
                        _NewParam.rw_IsVisible = true;
                        _NewParam.rw_IsEnabled = true;
                        _NewParam.rw_DisplayName = Resources.rsVenting;
                        _NewParam.rw_Max = 3;
                        _NewParam.rw_Index = 15;
                        _NewParam.m_TestValues = new List<UInt16>() { m_Default_VentSize };
                        _NewParam.m_ShipValues = new List<UInt16>() { m_Default_VentSize };
                        _NewParam.rw_DisplayValues = _ZipTipVentingLst;
                        _NewParam.rw_Value = m_VentSize;
                        _NewParam.Update();
                    }
                    break;
                // The three OTC-type OTE styles below each only turn off VentSize. Unlike Flx_OTE,
                // none of them sets the digital VC flag.
                case TCircuitProdStyle.Clik_OTE: //OTC embedded 12LP Style
                  m_ParametersCustom["VentSize"].SetStatus(false);
                    break;
                case TCircuitProdStyle.Loon_OTE: 
                    m_ParametersCustom["VentSize"].SetStatus(false);
                    break;
                case TCircuitProdStyle.Pluros_OTE:
                    m_ParametersCustom["VentSize"].SetStatus(false);
                    break;
            }
        }
    }
}
