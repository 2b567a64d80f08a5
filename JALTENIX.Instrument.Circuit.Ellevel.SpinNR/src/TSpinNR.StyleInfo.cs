/*
 * Builds and adjusts the SpinNR circuit's parameter lists for one product and style description.
 * Lib_UpdateProductStyleInfo rebuilds the memory, config and custom lists, then runs
 * SetAdditionalProductInfo, which switches on the product ID, and SetAdditionalStyleInfo, which
 * switches on the first style ID; these two rewrite entries in the shared fields
 * m_ParametersMemory, m_ParametersConfig and m_ParametersCustom, so they must run after the lists
 * exist. Lib_LoadMemoryParameters rebuilds only the memory list and reuses the config list as it
 * stands, so it depends on an earlier update having filled m_ParametersConfig. Narrowing of the
 * Input_mux choices happens only while m_FilterInputValues is true.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using JALTENIX.App.Localization;
using JALTENIX.App.Tools;
using JALTENIX.App.Types;
using JALTENIX.Patient.AudiologicalInfo;
using JALTENIX.Instrument.Circuit.Ellevel.Base;

namespace JALTENIX.Instrument.Circuit.Ellevel.SpinNR
{
    public partial class TSpinNR : TEllevelBase
    {
        #region Public Configuration Functions

        /// <summary>
        /// Rebuilds only the memory list for the given description and returns it, with the product
        /// and style rules reapplied on top.
        /// </summary>
        protected override TParameterList Lib_LoadMemoryParameters(TProductStyleInfo a_ProductStyleInfo)
        {
            // The memory list is replaced before the rules run, so their status changes and
            // filters land on the new list; the config and custom lists are not rebuilt here, so
            // the rules are applied again to whatever those lists already hold.
            m_ParametersMemory = (TParameterList)SetMemoryParameters(a_ProductStyleInfo).Clone();

            // Product rules run before style rules; where both touch the same parameter, such as
            // Input_mux, the style rule acts last.
            SetAdditionalProductInfo(a_ProductStyleInfo);
            SetAdditionalStyleInfo(a_ProductStyleInfo);

            // TimeConstants comes from the config list built by the last
            // Lib_UpdateProductStyleInfo call, so that call has to come first for this entry to be
            // present.
            m_ParametersMemory.Add(m_ParametersConfig["TimeConstants"]);

            return m_ParametersMemory;
        }

        protected override TProductStyleInfo Lib_UpdateProductStyleInfo(TProductStyleList a_ProductStyleList, ushort a_ProductStyle)
        {
            TProductStyleInfo ProductStyleInfo = new TProductStyleInfo();
            // The instance created on the line above is replaced by this lookup on the style
            // number; if the lookup yields null, the overload below substitutes its default
            // description.
            ProductStyleInfo = a_ProductStyleList[a_ProductStyle];

            return Lib_UpdateProductStyleInfo(ProductStyleInfo);
        }

        /// <summary>
        /// Rebuilds all three parameter lists from the description, applies the product and style
        /// rules, and returns the description it used, which is the newly built default when the
        /// input was null.
        /// </summary>
        protected override TProductStyleInfo Lib_UpdateProductStyleInfo(TProductStyleInfo a_ProductStyleInfo)
        {
            // A null input is replaced by a default SpinEvo description whose only style is
            // Undefined. No case in SetAdditionalStyleInfo matches that style, so
            // only the product rules change the lists.
            if (a_ProductStyleInfo == null)
            {
                a_ProductStyleInfo = new TProductStyleInfo();
                a_ProductStyleInfo.m_ProductID = (TProductID)TProduct.SpinEvo; 
                a_ProductStyleInfo.m_ManID = (ushort)14;
                a_ProductStyleInfo.m_BrandID = (ushort)0;
                a_ProductStyleInfo.m_Style = (TInstrumentStyle)0;
                a_ProductStyleInfo.m_MicModel = (TMicReceiverModels)TMicReceiver.MR2_T;
                a_ProductStyleInfo.m_ReceiverModel = (TMicReceiverModels)TMicReceiver.R161_2;
                // m_StyleIDs needs at least one entry, because SetAdditionalStyleInfo reads
                // element 0 to choose its case.
                a_ProductStyleInfo.m_StyleIDs = new List<ushort>(){(ushort)TSpinNR.TCircuitProdStyle.Undefined};
            }

            // Get all the styles for this SpinNR circuit.
            GetInstrumentStyleList();

            //Get the Memory Parameters
            m_ParametersMemory = (TParameterList)SetMemoryParameters(a_ProductStyleInfo).Clone();
            //Get the Config Parameters
            m_ParametersConfig = (TParameterList)SetConfigParameters(a_ProductStyleInfo).Clone();
            //Get the Custom Parameters (Shorthook, Fitting, Instrument and MicReceiver Parameters)
            m_ParametersCustom = (TParameterList)SetCustomParameters(a_ProductStyleInfo).Clone();

            // Both rule methods index into the three lists just assigned, so they must stay after
            // the three Set...Parameters calls.
            SetAdditionalProductInfo(a_ProductStyleInfo);

            //Set the Circuit specific hardware values
            SetAdditionalStyleInfo(a_ProductStyleInfo);

            // The same object is returned, so a caller that passed null gets the SpinEvo default
            // description back.
            return a_ProductStyleInfo;
        }
        #endregion

        #region Private Functions
        /// <summary>
        /// Applies changes keyed on the product ID; any product not listed reaches the default case
        /// and leaves the lists untouched.
        /// </summary>
        private void SetAdditionalProductInfo(TProductStyleInfo a_ProductStyleInfo)
        {
            switch (a_ProductStyleInfo.m_ProductID)
            {
                case TProduct.I2PlusCIC:
                    //This instrument does not have an indicator
                    m_ParametersMemory[TParamName.RemoteGain].SetStatus(false, false);
                    m_ParametersMemory[TParamName.ResetButton].SetStatus(false, false);
                    break;

                case TProduct.I2FCPlusMiniCanal:
                    //This instrument does not have a Reset button
                    m_ParametersMemory[TParamName.ResetButton].SetStatus(false, false);
                    break;

                case TProduct.Flx2:
                    m_ParametersMemory[TParamName.ResetButton].SetStatus(false, false);
                    break;

                case TProduct.SparoPlus:
                    // InputPowerMode lives in the config list, while the other entries touched
                    // here live in the memory or custom lists, so each line must use the list that
                    // holds its parameter.
                    m_ParametersConfig[TParamName.InputPowerMode].SetStatus(false, false);
                    
                    // When m_FilterInputValues is false, the full set of Input_mux choices built
                    // by SetMemoryParameters is left as it is.
                    if (m_FilterInputValues)
                    {
                        // The two lists are paired by position, so they must stay the same length
                        // and order: the first label maps to Mic1, the second to Mic1Telecoil and
                        // the third to Telecoil.
                        m_ParametersMemory[TParamName.Input_mux].FilterDisplayValues(new List<string> { Resources.rsMicrophoneAbbrev , Resources.rsMic1Telecoil, Resources.rsTelecoil }, new List<ushort> { (ushort)MemoryMicInput.Mic1, (ushort)MemoryMicInput.Mic1Telecoil, (ushort)MemoryMicInput.Telecoil }, true);
                    }
                    break;

                case TProduct.SpeakUp:
                // SpeakUp and SpeakUp2 fall through to the same rules.
                case TProduct.SpeakUp2:
                    // Need to change some parameter values and display items for the OTE Speak Up
                    m_ParametersConfig[TParamName.InputPowerMode].SetStatus(false, false);
                    m_ParametersCustom[TParamName.VentSize].SetStatus(false, false);
                    // The tubing-type labels and their values are swapped together for the OTE and
                    // BTE pair of lists, so both lists must keep matching entries.
                    m_ParametersCustom[TParamName.TubingType].UpdateDisplayValues(_OTE_BTE_TubingTypesList, _OTE_BTE_TubingValuesList);
                    if (m_FilterInputValues)
                    {
                        m_ParametersMemory[TParamName.Input_mux].FilterDisplayValues(new List<string> { Resources.rsMicrophoneAbbrev, Resources.rsMic1Telecoil, Resources.rsTelecoil }, new List<ushort> { (ushort)MemoryMicInput.Mic1, (ushort)MemoryMicInput.Mic1Telecoil, (ushort)MemoryMicInput.Telecoil }, true);
                    }
               
                    break;

                case TProduct.Enzo2:
                    m_ParametersConfig[TParamName.InputPowerMode].SetStatus(false, false);
 
                    if (m_FilterInputValues)
                    {
                        // Here the telecoil label is paired with MemoryMicInput.Invalid; the
                        // Flx2_OTE style case below uses the same pairing.
                        m_ParametersMemory[TParamName.Input_mux].FilterDisplayValues(new List<string> { Resources.rsMicrophoneAbbrev, Resources.rsTelecoil }, new List<ushort> { (ushort)MemoryMicInput.Mic1, (ushort)MemoryMicInput.Invalid }, true);
                    }
                    break;

                default:
                    break;
            }
        }

        /// <summary>
        /// Chooses a case from the first style ID only, so any further IDs in m_StyleIDs are
        /// ignored, and an empty list makes the index on the switch line fail. Styles with no case,
        /// including Undefined, leave all lists unchanged.
        /// </summary>
        private void SetAdditionalStyleInfo(TProductStyleInfo a_ProductStyleInfo)
        {
            // One temporary holder is reused for each custom parameter that the two RIC cases
            // rewrite in turn.
            TLib_ParameterData l_ParameterData_Tmp;

            switch ((TCircuitProdStyle)a_ProductStyleInfo.m_StyleIDs[0])
            {
                case TSpinNR.TCircuitProdStyle.I2ER_CIC:
                case TSpinNR.TCircuitProdStyle.I2ER_CIC_Power:
                case TSpinNR.TCircuitProdStyle.I2ER_MiniCanal:
                case TSpinNR.TCircuitProdStyle.I2ER_MiniCanal_Power:
                case TSpinNR.TCircuitProdStyle.I2ER_Canal:
                case TSpinNR.TCircuitProdStyle.I2ER_Canal_Power:
                case TSpinNR.TCircuitProdStyle.I2ER_Super60:
                case TSpinNR.TCircuitProdStyle.I2ER_ezHear:
                case TSpinNR.TCircuitProdStyle.I2ER_MiniCIC:

                case TSpinNR.TCircuitProdStyle.I2Plus_MiniCIC:
                case TSpinNR.TCircuitProdStyle.I2Plus_CIC:
                case TSpinNR.TCircuitProdStyle.I2Plus_CIC_Power:
                case TSpinNR.TCircuitProdStyle.I2Plus_MiniCanal:
                case TSpinNR.TCircuitProdStyle.I2Plus_MiniCanal_Power:
                case TSpinNR.TCircuitProdStyle.I2Plus_Canal:
                case TSpinNR.TCircuitProdStyle.I2Plus_Canal_Power:
                case TSpinNR.TCircuitProdStyle.I2Plus_Super60:
                case TSpinNR.TCircuitProdStyle.I2Plus_ezHear:

                case TSpinNR.TCircuitProdStyle.I2FCPlus_MiniCIC:
                case TSpinNR.TCircuitProdStyle.I2FCPlus_CIC:
                case TSpinNR.TCircuitProdStyle.I2FCPlus_CIC_Power:
                case TSpinNR.TCircuitProdStyle.I2FCPlus_MiniCanal:
                case TSpinNR.TCircuitProdStyle.I2FCPlus_MiniCanal_Power:
                case TSpinNR.TCircuitProdStyle.I2FCPlus_Canal:
                case TSpinNR.TCircuitProdStyle.I2FCPlus_Canal_Power:
                case TSpinNR.TCircuitProdStyle.I2FCPlus_Super60:
                case TSpinNR.TCircuitProdStyle.I2FCPlus_ezHear:

                case TSpinNR.TCircuitProdStyle.I2Plus_Super70:
                case TSpinNR.TCircuitProdStyle.I2FCPlus_Super70:
                case TSpinNR.TCircuitProdStyle.I2ER_Super70:
                // All the in-the-ear styles from here up fall through to one rule that offers two
                // input choices: Mic1 and Telecoil.
                case TSpinNR.TCircuitProdStyle.Harmonix2ER_ITE:
                    // Has a telecoil but no directional microphone - filter input values...
                    if (m_FilterInputValues)
                    {
                        m_ParametersMemory[TParamName.Input_mux].FilterDisplayValues(new List<string> { Resources.rsMicrophoneAbbrev, Resources.rsTelecoil }, new List<ushort> { (ushort)MemoryMicInput.Mic1, (ushort)MemoryMicInput.Telecoil }, true);
                    }
                    break;

                case TSpinNR.TCircuitProdStyle.I2ER_FSS:
                case TSpinNR.TCircuitProdStyle.I2ER_FSS_Power:
                case TSpinNR.TCircuitProdStyle.I2ER_HS:
                case TSpinNR.TCircuitProdStyle.I2ER_HS_Power:
                case TSpinNR.TCircuitProdStyle.I2Plus_HS:
                case TSpinNR.TCircuitProdStyle.I2Plus_HS_Power:
                case TSpinNR.TCircuitProdStyle.I2Plus_FSS:
                case TSpinNR.TCircuitProdStyle.I2Plus_FSS_Power:
                case TSpinNR.TCircuitProdStyle.I2FCPlus_HS:
                case TSpinNR.TCircuitProdStyle.I2FCPlus_HS_Power:
                case TSpinNR.TCircuitProdStyle.I2FCPlus_FSS:
                // These styles get four paired choices, adding Mic1Telecoil and Directional to the
                // two above.
                case TSpinNR.TCircuitProdStyle.I2FCPlus_FSS_Power:
                    // Has a telecoil and a directional microphone - filter input values...
                    if (m_FilterInputValues)
                    {
                        m_ParametersMemory[TParamName.Input_mux].FilterDisplayValues(new List<string> { Resources.rsMicrophoneAbbrev, Resources.rsMic1Telecoil, Resources.rsTelecoil, Resources.rsDirectional }, new List<ushort> { (ushort)MemoryMicInput.Mic1,  (ushort)MemoryMicInput.Mic1Telecoil, (ushort)MemoryMicInput.Telecoil, (ushort)MemoryMicInput.Directional }, true);
                    }
                    break;

                case TSpinNR.TCircuitProdStyle.Flx2_OTE:
                    // This product is different from the Flx2_BTE
                    m_ParametersCustom[TParamName.VentSize].SetStatus(false, false);
                    // Although there is a VC built into the Instrument there is also an external VC.
                    m_HasBuiltInDigitalVC = true;
                    // No other case in this method writes these two flags, so for other styles
                    // they keep whatever value they held before this call.
                    m_HasBuiltInDirectionalMic = false;
                    if (m_FilterInputValues)
                    {
                        m_ParametersMemory[TParamName.Input_mux].FilterDisplayValues(new List<string> { Resources.rsMicrophoneAbbrev, Resources.rsTelecoil }, new List<ushort> { (ushort)MemoryMicInput.Mic1, (ushort)MemoryMicInput.Invalid }, true);
                    }
                    break;

                case TSpinNR.TCircuitProdStyle.Sparo2ER_OTE:
                case TSpinNR.TCircuitProdStyle.Sparo2Plus_OTE:
                    m_ParametersConfig[TParamName.InputPowerMode].SetStatus(false, false);
                    m_ParametersCustom[TParamName.VentSize].SetStatus(false, false);
                    // The Sparo2 styles clear the digital-VC flag and also switch off
                    // InputPowerMode and VentSize.
                    m_HasBuiltInDigitalVC = false;
                    break;

                case TSpinNR.TCircuitProdStyle.IRIC2_RIC:
                    // IRIC2_RIC differs from Arro2_RIC below only by this InputPowerMode line;
                    // everything else in the two cases is the same, so a change to one block has
                    // to be copied to the other to keep the styles alike.
                    m_ParametersConfig[TParamName.InputPowerMode].SetStatus(false, false);

                    // The cast gives access to the raw fields; a null lookup skips the block,
                    // while an entry of another type makes the cast throw.
                    l_ParameterData_Tmp = (TLib_ParameterData)m_ParametersCustom[TParamName.TubingType];
                    if (l_ParameterData_Tmp != null)
                    {
                        //Overawriting and making unique value list.
                        l_ParameterData_Tmp.rw_DisplayValues = _IRIC_TubingTypesLst;
                        l_ParameterData_Tmp.rw_DisplayName = string.Format("{0} ({1})", Resources.rsReceivers, Resources.rsHighDefinitionAbbrev);
                        // A maximum of 2 matches the three allowed codes set on the next line, at
                        // positions 0 to 2.
                        l_ParameterData_Tmp.rw_Max = 2;
                        l_ParameterData_Tmp.rw_DisplayValuesIndex = new List<UInt16>() { (ushort)TubingVents.LongHD4499, (ushort)TubingVents.MediumHD4455, (ushort)TubingVents.ShortHD4446 };

                        // GetParameterValue receives the stored default tubing type together with
                        // the three allowed codes, and its result is used as both the test value
                        // and the ship value.
                        ushort DefaultToUse = GetParameterValue((ushort)m_Default_TubingType, l_ParameterData_Tmp.rw_DisplayValuesIndex);
                        l_ParameterData_Tmp.m_TestValues = new List<UInt16>() { DefaultToUse };
                        l_ParameterData_Tmp.m_ShipValues = new List<UInt16>() { DefaultToUse };
                        // The current value goes through the same mapping, but SetTubingTypeModels
                        // receives the unmapped m_TubingType.
                        l_ParameterData_Tmp.rw_Value = GetParameterValue((ushort)m_TubingType, l_ParameterData_Tmp.rw_DisplayValuesIndex);
                        SetTubingTypeModels(a_ProductStyleInfo, m_TubingType);
                        // Update is called only after every field has been assigned, so it sees
                        // the finished set of values.
                        l_ParameterData_Tmp.Update();
                    }

                    // For tubing size, only the display name is rewritten; its values and limits
                    // stay as SetCustomParameters built them.
                    l_ParameterData_Tmp = (TLib_ParameterData)m_ParametersCustom[TParamName.TubingSize];
                    if (l_ParameterData_Tmp != null)
                    {
                        //Overawriting and making unique value list.
                        l_ParameterData_Tmp.rw_DisplayName = string.Format("{0} {1}", Resources.rsReceiver, Resources.rsLength);
                        l_ParameterData_Tmp.Update();
                    }

                    l_ParameterData_Tmp = (TLib_ParameterData)m_ParametersCustom[TParamName.DomeSize];
                    if (l_ParameterData_Tmp != null)
                    {
                        //Overawriting and making unique value list.
                        l_ParameterData_Tmp.rw_DisplayName = string.Format("{0} {1}", Resources.rsReceiver, Resources.rsTip);
                        //Hard code the max here.
                        l_ParameterData_Tmp.rw_Max = (ushort)2;
                        //Hard code these to Open for testing.
                        //Also Part of the Hack to get Open Dome available when a domes4 is on the instrument.
                        l_ParameterData_Tmp.rw_Index = (ushort)14;
                        // Test and ship values are fixed at DomeSize.Open, while the current value
                        // on the lines below is taken from m_DomeSize.
                        l_ParameterData_Tmp.m_TestValues = new List<UInt16>() { (ushort)DomeSize.Open };
                        l_ParameterData_Tmp.m_ShipValues = new List<UInt16>() { (ushort)DomeSize.Open };
                        l_ParameterData_Tmp.rw_DisplayValues = _ReceiverTipLst;
                        // We know that the currem "m_DomeSize" will be a "wrong" value since i forced it to 'open' so do not update with that. use the memory value instead.
                        l_ParameterData_Tmp.rw_Value = m_DomeSize;
                        l_ParameterData_Tmp.Update();
                    }

                    l_ParameterData_Tmp = (TLib_ParameterData)m_ParametersCustom[TParamName.VentSize];
                    if (l_ParameterData_Tmp != null)
                    {
                        //Overawriting and making unique value list.
                        l_ParameterData_Tmp.rw_DisplayName = Resources.rsVenting;
                        // A maximum of 3 covers the four venting labels (open, 8, 6, Closed) at
                        // positions 0 to 3.
                        l_ParameterData_Tmp.rw_Max = (ushort)3;
                        l_ParameterData_Tmp.rw_Index = (ushort)15;

                        // Default is already set at "Closed"
                        l_ParameterData_Tmp.m_TestValues = new List<UInt16>() { m_Default_VentSize };
                        l_ParameterData_Tmp.m_ShipValues = new List<UInt16>() { m_Default_VentSize };
                        l_ParameterData_Tmp.rw_DisplayValues = _ZipTipVentingLst;          // open,8,6,Closed
                        // We know that the current "m_VentSize" will soon be a "wrong" value so do not update with this. use the memory value instead.
                        l_ParameterData_Tmp.rw_Value = m_VentSize;
                        l_ParameterData_Tmp.Update();
                    }
                    break;

                case TSpinNR.TCircuitProdStyle.Arro2_RIC:
                    // The same rewrite as IRIC2_RIC, but InputPowerMode is left as built.
                    l_ParameterData_Tmp = (TLib_ParameterData)m_ParametersCustom[TParamName.TubingType];
                    if (l_ParameterData_Tmp != null)
                    {
                        //Overawriting and making unique value list.
                        l_ParameterData_Tmp.rw_DisplayValues = _IRIC_TubingTypesLst;
                        l_ParameterData_Tmp.rw_DisplayName = string.Format("{0} ({1})", Resources.rsReceivers, Resources.rsHighDefinitionAbbrev);
                        l_ParameterData_Tmp.rw_Max = 2;
                        l_ParameterData_Tmp.rw_DisplayValuesIndex = new List<UInt16>() { (ushort)TubingVents.LongHD4499, (ushort)TubingVents.MediumHD4455, (ushort)TubingVents.ShortHD4446 };

                        // As above, the mapped default becomes both the test and ship values, and
                        // the mapped m_TubingType becomes the current value.
                        ushort DefaultToUse = GetParameterValue((ushort)m_Default_TubingType, l_ParameterData_Tmp.rw_DisplayValuesIndex);
                        l_ParameterData_Tmp.m_TestValues = new List<UInt16>() { DefaultToUse };
                        l_ParameterData_Tmp.m_ShipValues = new List<UInt16>() { DefaultToUse };
                        l_ParameterData_Tmp.rw_Value = GetParameterValue((ushort)m_TubingType, l_ParameterData_Tmp.rw_DisplayValuesIndex);
                        SetTubingTypeModels(a_ProductStyleInfo, m_TubingType);
                        l_ParameterData_Tmp.Update();
                    }

                    l_ParameterData_Tmp = (TLib_ParameterData)m_ParametersCustom[TParamName.TubingSize];
                    if (l_ParameterData_Tmp != null)
                    {
                        //Overawriting and making unique value list.
                        l_ParameterData_Tmp.rw_DisplayName = string.Format("{0} {1}", Resources.rsReceiver, Resources.rsLength);
                        l_ParameterData_Tmp.Update();
                    }

                    // The dome settings match IRIC2_RIC: the maximum is 2, and the test and ship
                    // values are fixed at Open.
                    l_ParameterData_Tmp = (TLib_ParameterData)m_ParametersCustom[TParamName.DomeSize];
                    if (l_ParameterData_Tmp != null)
                    {
                        //Overawriting and making unique value list.
                        l_ParameterData_Tmp.rw_DisplayName = string.Format("{0} {1}", Resources.rsReceiver, Resources.rsTip);
                        //Hard code the max here.
                        l_ParameterData_Tmp.rw_Max = (ushort)2;
                        //Hard code these to Open for testing.
                        //Also Part of the Hack to get Open Dome available when a domes4 is on the instrument.
                        l_ParameterData_Tmp.rw_Index = (ushort)14;
                        l_ParameterData_Tmp.m_TestValues = new List<UInt16>() { (ushort)DomeSize.Open };
                        l_ParameterData_Tmp.m_ShipValues = new List<UInt16>() { (ushort)DomeSize.Open };
                        l_ParameterData_Tmp.rw_DisplayValues = _ReceiverTipLst;
                        // We know that the currem "m_DomeSize" will be a "wrong" value since i forced it to 'open' so do not update with that. use the memory value instead.
                        l_ParameterData_Tmp.rw_Value = m_DomeSize;
                        l_ParameterData_Tmp.Update();
                    }

                    // The venting settings match IRIC2_RIC: the maximum is 3 for four labels, and
                    // the current value comes from m_VentSize.
                    l_ParameterData_Tmp = (TLib_ParameterData)m_ParametersCustom[TParamName.VentSize];
                    if (l_ParameterData_Tmp != null)
                    {
                        //Overawriting and making unique value list.
                        l_ParameterData_Tmp.rw_DisplayName = Resources.rsVenting;
                        l_ParameterData_Tmp.rw_Max = (ushort)3;
                        l_ParameterData_Tmp.rw_Index = (ushort)15;

                        // Default is already set at "Closed"
                        l_ParameterData_Tmp.m_TestValues = new List<UInt16>() { m_Default_VentSize };
                        l_ParameterData_Tmp.m_ShipValues = new List<UInt16>() { m_Default_VentSize };
                        l_ParameterData_Tmp.rw_DisplayValues = _ZipTipVentingLst;          // open,8,6,Closed
                        // We know that the current "m_VentSize" will soon be a "wrong" value so do not update with this. use the memory value instead.
                        l_ParameterData_Tmp.rw_Value = m_VentSize;
                        l_ParameterData_Tmp.Update();
                    }
                    // The switch has no default case, so a style with no matching case leaves all
                    // three lists unchanged.
                    break;
            }
        }
        #endregion
    }
}
