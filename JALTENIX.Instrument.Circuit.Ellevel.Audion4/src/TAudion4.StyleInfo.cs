/*
 * Reshapes the TAudion4 parameter sets once a product style is known. SetAdditionalProductInfo
 * branches on the product ID: it sets the built-in directional mic and digital VC flags, hides
 * some config and custom parameters, and narrows or relabels the Input_mux choices.
 * SetAdditionalStyleInfo branches on the first style ID and, for the RIC style, rebuilds the
 * tubing, receiver length, dome and vent parameters. Both methods change the same shared
 * dictionaries and flags in place, so whatever values they leave are what later readers of those
 * parameters see.
 */
using System;
using System.Collections.Generic;
using System.IO.Ports;
using System.Linq;
using System.Collections.ObjectModel;

using JALTENIX.Instrument.Circuit.Ellevel.Base;

using JALTENIX.App.Logging;
using JALTENIX.App.Tools;
using JALTENIX.App.Types;
using JALTENIX.App.Localization;

namespace JALTENIX.Instrument.Circuit.Ellevel.Audion4
{
public partial class TAudion4 : TEllevelBase
{
    #region Class Functions

    /// <summary>
    /// Any product ID not listed falls to the default branch, which keeps five input choices. Each
    /// case only changes what it names and leaves the rest as it was.
    /// </summary>
    private void SetAdditionalProductInfo(TProductStyleInfo a_ProductStyleInfo)
    {
        switch (a_ProductStyleInfo.m_ProductID)
        {
            // The EAR product keeps every parameter as it is.
            case TProductID.Audion4_EAR:
                break;
            case TProductID.Audion4_RIC:
                // Clears the directional mic flag, then passes false for both status flags of the
                // comm key and vent size parameters.
                m_HasBuiltInDirectionalMic = false;
                m_ParametersConfig[TParamName.m_CommKey]       .SetStatus(false, false);
                m_ParametersCustom[TParamName.VentSize]   .SetStatus(false, false);

                // With filtering on, Input_mux keeps three labels, each paired by position with a
                // raw value: microphone is 1, telecoil is 2 and mic plus telecoil is 5.
                if (m_FilterInputValues)
                    m_ParametersMemory[TParamName.Input_mux].FilterDisplayValues(new List<string> { Resources.rsMicrophoneAbbrev, Resources.rsTelecoil, Resources.rsMic1Telecoil },
                                                                                                                           new List<ushort> { 1, 2, 5 }, 
                                                                                                                           true);
                else
                {
                    // With filtering off, the labels are rewritten in place in the observable
                    // collection. The DAI entries become telecoil entries, and the option count
                    // stays the same.
                    ObservableCollection<string> l_DisplayValues = m_ParametersMemory[TParamName.Input_mux].DisplayValues;
                    // The Contains check is needed because IndexOf returns -1 for a missing label,
                    // and using -1 as an index on the collection would throw.
                    if (l_DisplayValues.Contains(Resources.rsDirectAudioInputDAIAbbrev))
                        l_DisplayValues[l_DisplayValues.IndexOf(Resources.rsDirectAudioInputDAIAbbrev)] = Resources.rsTelecoil;

                    // This check runs on its own, so a list with only one of the two DAI labels
                    // still has that one label replaced.
                    if (l_DisplayValues.Contains(Resources.rsMic1DAI))
                        l_DisplayValues[l_DisplayValues.IndexOf(Resources.rsMic1DAI)] = Resources.rsMic1Telecoil;
                }
                break;
            case TProductID.Audion4_CIC:
                m_HasBuiltInDirectionalMic = false;
                m_ParametersConfig[TParamName.m_CommKey]       .SetStatus(false, false);
                m_ParametersCustom[TParamName.VentSize]   .SetStatus(false, false);
                // The CIC product does everything the RIC product does, and also replaces the
                // tubing type choices with the OTE/BTE type and value lists.
                m_ParametersCustom[TParamName.TubingType].UpdateDisplayValues(_OTE_BTE_TubingTypesList,
                                                                                    _OTE_BTE_TubingValuesList,
                                                                                    false);

                if (m_FilterInputValues)
                    m_ParametersMemory[TParamName.Input_mux].FilterDisplayValues(new List<string> { Resources.rsMicrophoneAbbrev, Resources.rsTelecoil, Resources.rsMic1Telecoil },
                                                                                                                           new List<ushort> { 1, 2, 5 }, 
                                                                                                                           true);
                else
                {
                    ObservableCollection<string> l_DisplayValues = m_ParametersMemory[TParamName.Input_mux].DisplayValues;
                    if (l_DisplayValues.Contains(Resources.rsDirectAudioInputDAIAbbrev))
                        l_DisplayValues[l_DisplayValues.IndexOf(Resources.rsDirectAudioInputDAIAbbrev)] = Resources.rsTelecoil;

                    if (l_DisplayValues.Contains(Resources.rsMic1DAI))
                        l_DisplayValues[l_DisplayValues.IndexOf(Resources.rsMic1DAI)] = Resources.rsMic1Telecoil;
                }
                break;
            case TProductID.Audion4_EARACCESS: 
            case TProductID.Audion4_CROS_TRANSMITTER:
            // These three products share one branch. It hides vent size, sets the digital VC flag
            // and, when filtering, keeps two inputs: microphone as 1 and telecoil as 0. With
            // filtering off, no labels are rewritten.
            case TProductID.HarmonixAudion4:
                m_ParametersCustom[TParamName.VentSize].SetStatus(false, false);
                m_HasBuiltInDigitalVC = true;
                if (m_FilterInputValues)
                    m_ParametersMemory[TParamName.Input_mux].FilterDisplayValues(new List<string> { Resources.rsMicrophoneAbbrev, Resources.rsTelecoil },
                                                                                                                           new List<ushort> { 1, 0 }, 
                                                                                                                           true);
                break;
            case TProductID.Audion4_IIC_RWV: 
            case TProductID.Audion4_HEARINGHEALTH_IIC:
                // The IIC products only clear the directional mic flag, so the comm key and vent
                // size keep their status.
                m_HasBuiltInDirectionalMic = false;
                if (m_FilterInputValues)
                    m_ParametersMemory[TParamName.Input_mux].FilterDisplayValues(new List<string> { Resources.rsMicrophoneAbbrev, Resources.rsTelecoil, Resources.rsMic1Telecoil },
                                                                                                                           new List<ushort> { 1, 2, 5 }, 
                                                                                                                           true);
                break;
            case TProductID.HarmonixAudion4Plus:
                // This uses the same two inputs and values as the branch above, but passes false
                // as the last argument to FilterDisplayValues.
                if (m_FilterInputValues)
                    m_ParametersMemory[TParamName.Input_mux].FilterDisplayValues(new List<string> { Resources.rsMicrophoneAbbrev, Resources.rsTelecoil },
                                                                                                                            new List<ushort> { 1, 0 }, 
                                                                                                                            false);
                break;
            default:
                // This branch filters m_Parameters and not m_ParametersMemory. It keeps five
                // inputs, with values 1, 0, 3, 4 and 6 paired by position with the labels.
                if (m_FilterInputValues)
                    m_Parameters[TParamName.Input_mux].FilterDisplayValues(new List<string> { Resources.rsMicrophoneAbbrev, Resources.rsTelecoil,
                                                                                                Resources.rsMic2, Resources.rsHyperCardioid,
                                                                                                Resources.rsMic2Telecoil },
                                                                                         new List<ushort> { 1, 0, 3, 4, 6 }, 
                                                                                         true);
                break;
        }
    }

    /// <summary>
    /// Only the first entry of m_StyleIDs is used; an empty m_StyleIDs makes this index throw.
    /// Styles other than the ones listed leave every parameter untouched.
    /// </summary>
    private void SetAdditionalStyleInfo(TProductStyleInfo a_ProductStyleInfo)
    {
        switch ((TCircuitProdStyle)a_ProductStyleInfo.m_StyleIDs[0])
        {
            // Both OTE styles only hide the vent size parameter.
            case TCircuitProdStyle.Flx4_OTE: case TCircuitProdStyle.HarmonixFlx4_OTE:
                m_ParametersCustom[TParamName.VentSize].SetStatus(false, false);
                break;
            case TCircuitProdStyle.Arro4_RIC:
                {
                    #region RECEIVER

                    // An explicit cast throws if the entry is some other type. The null check
                    // therefore only guards against a null entry.
                    TLib_ParameterData l_ParamData = (TLib_ParameterData)m_ParametersCustom[TParamName.TubingType];
                    if (l_ParamData != null)
                    {
                        l_ParamData.rw_IsVisible = true;
                        l_ParamData.rw_IsEnabled = true;
                        l_ParamData.rw_DisplayValues = _IRIC_TubingTypesLst;
                        l_ParamData.rw_DisplayName   = string.Format("{0} ({1})", Resources.rsReceivers, Resources.rsHighDefinitionAbbrev);
                        // The maximum of 2 is the last position in this three-entry list, whose
                        // entries pair with raw codes 5, 6 and 7.
                        l_ParamData.rw_Max           = 2;

                        // The index list must be in place first, because both GetParameterValue
                        // calls below map through it.
                        l_ParamData.rw_DisplayValuesIndex = new List<ushort> { 5, 6, 7 };

                        // Start with the default since we don't know what the currently loaded receiver is, yet!
                        ushort l_Value = GetParameterValue((ushort)m_Default_TubingType, l_ParamData.rw_DisplayValuesIndex);
                        // The test and ship values both take the default receiver, while rw_Value
                        // below takes the current one.
                        l_ParamData.m_TestValues = new List<ushort>() { l_Value };
                        l_ParamData.m_ShipValues = new List<ushort>() { l_Value };

                        // Now update the value to the current receiver so that the display shows the correct information.
                        l_ParamData.rw_Value = GetParameterValue((ushort)m_TubingType, l_ParamData.rw_DisplayValuesIndex); 
                        // This runs after rw_Value is set and receives the current m_TubingType.
                        SetTubingTypeModels(a_ProductStyleInfo, m_TubingType);
                    
                        // Undo the UpdateDisplay by calling the base!!!
                        ((TParameter)l_ParamData).Update();
                    }
                    #endregion RECEIVER

                    #region RECEIVER LENGTH

                    // The receiver length parameter only becomes visible and enabled and gets a
                    // new name. Its range and values stay as they were.
                    l_ParamData = (TLib_ParameterData)m_ParametersCustom[TParamName.TubingSize];
                    if (l_ParamData != null)
                    {
                        l_ParamData.rw_IsVisible = true;
                        l_ParamData.rw_IsEnabled = true;
                        l_ParamData.rw_DisplayName = string.Format("{0} ({1})", Resources.rsLength, Resources.rsReceiver);

                        // Undo the UpdateDisplay by calling the base!!!
                        ((TParameter)l_ParamData).Update();
                    }

                    #endregion RECEIVER LENGTH

                    #region ReceiverTip

                    l_ParamData = (TLib_ParameterData)m_ParametersCustom[TParamName.DomeSize];
                    if (l_ParamData != null)
                    {
                        l_ParamData.rw_IsVisible = true;
                        l_ParamData.rw_IsEnabled = true;
                        l_ParamData.rw_DisplayName = string.Format("{0} ({1})", Resources.rsTip, Resources.rsReceiver);
                        l_ParamData.rw_Max = 2; // Override the Dome Size to hide Earmold.
                        l_ParamData.rw_Index = 14;
                        // The dome size test and ship values are fixed at 0, and the shown value
                        // comes from m_DomeSize.
                        l_ParamData.m_TestValues = new List<ushort>() { 0 };
                        l_ParamData.m_ShipValues = new List<ushort>() { 0 };
                        l_ParamData.rw_DisplayValues = _ReceiverTipLst;
                        l_ParamData.rw_Value = m_DomeSize;

                        // Undo the UpdateDisplay by calling the base!!!
                        ((TParameter)l_ParamData).Update();
                    }

                    #endregion ReceiverTip

                    #region VENTING

                    // For this style the venting parameter is shown and enabled. Its maximum is 3,
                    // its test and ship values come from m_Default_VentSize, and its current value
                    // comes from m_VentSize.
                    l_ParamData = (TLib_ParameterData)m_ParametersCustom[TParamName.VentSize];
                    if (l_ParamData != null)
                    {
                        l_ParamData.rw_IsVisible = true;
                        l_ParamData.rw_IsEnabled = true;
                        l_ParamData.rw_DisplayName = Resources.rsVenting;
                        l_ParamData.rw_Max = 3;
                        l_ParamData.rw_Index = 15;
                        l_ParamData.m_TestValues = new List<ushort>() { m_Default_VentSize };
                        l_ParamData.m_ShipValues = new List<ushort>() { m_Default_VentSize };
                        l_ParamData.rw_DisplayValues = _ZipTipVentingLst;
                        l_ParamData.rw_Value = m_VentSize;

                        // Undo the UpdateDisplay by calling the base!!!
                        ((TParameter)l_ParamData).Update();
                    }

                    #endregion VENTING
                }
                // Any other style reaches this point without changing any custom parameter.
                break;
        }
    }

    #endregion Class Functions
}
}
