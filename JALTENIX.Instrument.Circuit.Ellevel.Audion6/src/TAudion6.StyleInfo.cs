/*
 * Adjusts this circuit's input-mode choices and its telecoil, tubing, dome and vent parameters to
 * the product and style in a TProductStyleInfo. SetAdditionalProductInfo works from the product
 * ID. It first narrows Input_mux to eight modes, then narrows or renames that list per product and
 * sets the m_HasBuiltInDirectionalMic, m_HasBuiltInTelecoil and m_HasBuiltInDigitalVC flags.
 * SetAdditionalStyleInfo works from the first style ID and either calls SetStatus(false, false) on
 * custom parameters or, for the RIC styles, fills them with names, lists, limits, defaults and
 * current values. Both methods write into the shared m_Parameters, m_ParametersMemory,
 * m_ParametersCustom and m_ParametersConfig tables, and every FilterDisplayValues call here runs
 * only when m_FilterInputValues is set.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Collections.ObjectModel;
using JALTENIX.App.Types;
using JALTENIX.App.Localization;
using JALTENIX.Instrument.Circuit.Ellevel.Base;

namespace JALTENIX.Instrument.Circuit.Ellevel.Audion6
{
   public partial class TAudion6 : JALTENIX.Instrument.Circuit.Ellevel.Base.TEllevelBase
   {

      /// <summary>
      /// Runs the generic input-mode filter first and the product-specific pass second, so a
      /// product case that filters m_Parameters again does so after the generic call. Products with
      /// no case get only the generic filter, with no flags or custom parameters changed.
      /// </summary>
      private void SetAdditionalProductInfo(JALTENIX.Instrument.Circuit.Ellevel.Base.TProductStyleInfo a_ProductStyleInfo)
      {
         // Microphone, Telecoil, Cardioid, SuperCardioid, HyperCardioid, Rear Mic Only, "Direct Audio Input (DAI)", Mic1/DAI
         if (m_FilterInputValues)
         {
            // Display strings pair by position with indexValuesAll: Microphone with 1, Telecoil
            // with 0, the three directional patterns with 4, 5 and 6, Rear Mic Only with 3, DAI
            // with 2 and Mic1/DAI with 14. Both lists must therefore keep the same length and
            // order.
            List<string> displayValuesAll = new List<string>
               {
                   Resources.rsMicrophoneAbbrev
                   ,Resources.rsTelecoil
                   ,Resources.rsCardioid
                   ,Resources.rsSuperCardioid
                   ,Resources.rsHyperCardioid
                   ,Resources.rsRearMicOnly
                   ,Resources.rsDirectAudioInputDAIAbbrev
                   ,Resources.rsMic1DAI
               };
            // The values follow the order of the display list, not ascending numeric order.
            List<ushort> indexValuesAll = new List<ushort>
               {
                   1
                   ,0
                   ,4
                   ,5
                   ,6
                   ,3
                   ,2
                   ,14
               };
            // Applies the full eight-mode list to m_Parameters before any product-specific
            // narrowing below.
            m_Parameters[TParamName.Input_mux].FilterDisplayValues(displayValuesAll, indexValuesAll);
         }

         switch (a_ProductStyleInfo.m_ProductID)
         {
            // The six modes are the full list without DAI and Mic1/DAI, with every index value
            // kept; for example, Rear Mic Only still pairs with 3.
            case TProductID.prod_Intuition6:   // Audion_ISO
               // Initial program input values
               if (m_FilterInputValues)
               {
               List<string> displayValues94 = new List<string>
                  {
                      Resources.rsMicrophoneAbbrev
                      ,Resources.rsTelecoil
                      ,Resources.rsCardioid
                      ,Resources.rsSuperCardioid
                      ,Resources.rsHyperCardioid
                      ,Resources.rsRearMicOnly
                  };
               List<ushort> indexValues94 = new List<ushort>
                  {
                      1
                      ,0
                      ,4
                      ,5
                      ,6
                      ,3
                  };
               // Narrows m_Parameters, the same table filtered at the top of the method, whereas
               // the 3DIC case below narrows m_ParametersMemory.
               m_Parameters[TParamName.Input_mux].FilterDisplayValues(displayValues94, indexValues94);
               }
               break;
            case TProductID.ELLEVEL_3DIC2010:   // ISO_3DIC
               // Initial program input values
               if (m_FilterInputValues)
               {
               // Here Telecoil pairs with 2 rather than 0, the value the full list gives to DAI,
               // and Mic1/Telecoil takes 14, the value of Mic1/DAI. The telecoil entries therefore
               // sit on the DAI index values for this product.
               List<string> displayValues93 = new List<string>
                  {
                      Resources.rsMicrophoneAbbrev
                      ,Resources.rsTelecoil
                      ,Resources.rsCardioid
                      ,Resources.rsSuperCardioid
                      ,Resources.rsHyperCardioid
                     ,Resources.rsMic1Telecoil
                  };
               List<ushort> indexValues93 = new List<ushort>
                  {
                      1
                      ,2
                      ,4
                      ,5
                      ,6                     
                     ,14
                  };
               // Filters m_ParametersMemory, not m_Parameters, so the generic eight-mode filter on
               // m_Parameters is left as it was.
               m_ParametersMemory[TParamName.Input_mux].FilterDisplayValues(displayValues93, indexValues93);
               }
               break;
            case TProductID.prod_BTED6P:   // Audion_Standard  
            case TProductID.prod_BTED6HP:   // HA_Standard
               // C# scopes customConfig over the whole switch block even though it is declared in
               // this case. The BTE6AD case below reuses it by plain assignment, so moving or
               // removing this declaration breaks that case.
               TLib_ParameterData customConfig = (TLib_ParameterData)m_ParametersCustom[TParamName.HasBuiltInTelecoil];

               // No telecoil
               m_ParametersCustom[TParamName.HasBuiltInTelecoil].SetStatus(false, false);
               // Update is called only after SetStatus, so it runs on the entry with its new
               // status.
               customConfig.Update();

               if (m_FilterInputValues)
               {
                  // Only Microphone (1) and Telecoil (0) remain for these two products.
                  List<string> displayValues91 = new List<string>
                  {
                      Resources.rsMicrophoneAbbrev
                      ,Resources.rsTelecoil
                  };
                  List<ushort> indexValues91 = new List<ushort>
                  {
                      1
                      ,0
                  };
                  // Filtered on m_ParametersMemory after the telecoil status change above.
                  m_ParametersMemory[TParamName.Input_mux].FilterDisplayValues(displayValues91, indexValues91);
               }
               break;
            case TProductID.prod_BTE6AD:   // Audion_Standard_DIR
               // Has directional mic/dimple/vent
               m_HasBuiltInDirectionalMic = true;
               // This is the only place in this file that sets m_HasBuiltInTelecoil; unlike the
               // BTED6 pair, this case passes true, true to SetStatus on the telecoil entry.
               m_HasBuiltInTelecoil = true;

               // The assignment is needed because the declaration in the BTED6 case is not
               // definitely assigned when control enters here.
               customConfig = (TLib_ParameterData)m_ParametersCustom[TParamName.HasBuiltInTelecoil];

               m_ParametersCustom[TParamName.HasBuiltInTelecoil].SetStatus(true, true);
               customConfig.Update();

               if (m_FilterInputValues)
               {
                   // Uses the same six modes and index values as the Intuition6 case, applied to
                   // m_Parameters.
                   List<string> displayValues88 = new List<string>
                      {
                          Resources.rsMicrophoneAbbrev
                          ,Resources.rsTelecoil
                          ,Resources.rsCardioid
                          ,Resources.rsSuperCardioid
                          ,Resources.rsHyperCardioid
                          ,Resources.rsRearMicOnly
                      };
                   List<ushort> indexValues88 = new List<ushort>
                      {
                          1
                          ,0
                          ,4
                          ,5
                          ,6
                          ,3
                      };
                   // Rear Mic Only
                   m_Parameters[TParamName.Input_mux].FilterDisplayValues(displayValues88, indexValues88);
               }
               break;
            case TProductID.prod_Flx6:   // Audion_Modular_DIR
               // Has directional mic/dimple/vent
               m_HasBuiltInDirectionalMic = true;
               // m_HasBuiltInDigitalVC is set only here and in the Intuition6OTE case.
               m_HasBuiltInDigitalVC = true;

               // Input modes
               if (m_FilterInputValues)
               {
               // Five modes with Rear Mic Only (3) left out, filtered on m_ParametersMemory.
               List<string> displayValues98 = new List<string>
                  {
                      Resources.rsMicrophoneAbbrev
                      ,Resources.rsTelecoil
                      ,Resources.rsCardioid
                      ,Resources.rsSuperCardioid
                      ,Resources.rsHyperCardioid
                  };
               List<ushort> indexValues98 = new List<ushort>
                  {
                      1
                      ,0
                      ,4
                      ,5
                      ,6
                  };
               m_ParametersMemory[TParamName.Input_mux].FilterDisplayValues(displayValues98, indexValues98);
               }
               break;
            case TProductID.prod_Arro6RIC:   // Endura_Standard  
            // Both products share this case. The comparison below sets the directional flag true
            // for prod_Arro6ADRIC and false for prod_Arro6RIC, so it overwrites any earlier value
            // instead of only setting it.
            case TProductID.prod_Arro6ADRIC:   // Endura_Standard_DIR
               // Modular = direc/rear mic dimple/vent, standard = omni/side mic dimple/vent
               m_HasBuiltInDirectionalMic = (a_ProductStyleInfo.m_ProductID == TProductID.prod_Arro6ADRIC);

               // No Autophone
               m_ParametersConfig[TParamName.AutoTelecoil].SetStatus(false, false);

               // No Custom Config Parameters 
               m_ParametersCustom[TParamName.VentSize].SetStatus(false, false);

               // When filtering, the list is rebuilt with Telecoil on 2 and Mic1/Telecoil on 14.
               // When not filtering, the else branch reaches matching labels by renaming the DAI
               // entries already in the list.
               if (m_FilterInputValues)
               {
                  List<string> displayValues119 = new List<string>
                  {
                      Resources.rsMicrophoneAbbrev
                      ,Resources.rsTelecoil
                      ,Resources.rsCardioid
                      ,Resources.rsSuperCardioid
                      ,Resources.rsHyperCardioid
                     ,Resources.rsMic1Telecoil
                  };
                  List<ushort> indexValues119 = new List<ushort>
                  {
                      1
                      ,2
                      ,4
                      ,5
                      ,6
                     ,14
                  };

                  m_ParametersMemory[TParamName.Input_mux].FilterDisplayValues(displayValues119, indexValues119);
               }
               else
               {
                  // At this point, the Standard non-DAI display list for Input Mode will be "Microphone, Cardioid, Super-Cardioid, Hyper-Cardioid, "DAI", "Mic1/DAI"
                  // We need it to instead be "Microphone, Cardioid, Super-Cardioid, Hyper-Cardioid, "Telecoil, "Mic1/Telecoil"
                  ObservableCollection<string> inputModeList = m_ParametersMemory[TParamName.Input_mux].DisplayValues;
                  // Contains guards IndexOf, which would return -1 for a missing entry and make
                  // the indexer throw. Only the first matching entry is replaced.
                  if (inputModeList.Contains(Resources.rsDirectAudioInputDAIAbbrev))
                  {
                     // Replacing in place keeps the entry's position, so whatever index value
                     // pairs with that position now shows as Telecoil. ObservableCollection raises
                     // a replace notification for this assignment.
                     inputModeList[inputModeList.IndexOf(Resources.rsDirectAudioInputDAIAbbrev)] = Resources.rsTelecoil;
                  }
                  if (inputModeList.Contains(Resources.rsMic1DAI))
                  {
                     // Applies the same in-place rename to the combined Mic1 entry.
                     inputModeList[inputModeList.IndexOf(Resources.rsMic1DAI)] = Resources.rsMic1Telecoil;
                  }
               }
               break;

            case TProductID.prod_Arro6OTE:   // Insight_Standard  
            // This OTE pair repeats the RIC pair's flag and input-mode handling, and it also swaps
            // the tubing type choices to the OTE/BTE lists.
            case TProductID.prod_Arro6ADOTE:   // InSight_Standard_DIR

               // Modular = direc/rear mic dimple/vent, standard = omni/side mic dimple/vent
               m_HasBuiltInDirectionalMic = (a_ProductStyleInfo.m_ProductID == TProductID.prod_Arro6ADOTE);

               // No Autophone
               m_ParametersConfig[TParamName.AutoTelecoil].SetStatus(false, false);
               // No Custom Config Parameters 
               m_ParametersCustom[TParamName.VentSize].SetStatus(false, false);
               // Set OTE/BTE receiver length tubing type
               m_ParametersCustom[TParamName.TubingType].UpdateDisplayValues(_OTE_BTE_TubingTypesList, _OTE_BTE_TubingValuesList, false, 0, false);

               if (m_FilterInputValues)
               {
                  List<string> displayValuesText = new List<string>
                  {
                     Resources.rsMicrophoneAbbrev
                     ,Resources.rsTelecoil
                     ,Resources.rsCardioid
                     ,Resources.rsSuperCardioid
                     ,Resources.rsHyperCardioid
                     ,Resources.rsMic1Telecoil
                 };
                  // Uses the same index values as the RIC pair: Telecoil on 2 and Mic1/Telecoil on
                  // 14.
                  List<ushort> indexValuesText = new List<ushort>
                  {
                     1
                     , 2
                     , 4
                     , 5
                     , 6
                     , 14
                  };

                  m_ParametersMemory[TParamName.Input_mux].FilterDisplayValues(displayValuesText, indexValuesText);
               }
               else
               {
                  // At this point, the Standard non-DAI display list for Input Mode will be "Microphone, Cardioid, Super-Cardioid, Hyper-Cardioid, "DAI", "Mic1/DAI"
                  // We need it to instead be "Microphone, Cardioid, Super-Cardioid, Hyper-Cardioid, "Telecoil, "Mic1/Telecoil"
                  ObservableCollection<string> inputModeList = m_ParametersMemory[TParamName.Input_mux].DisplayValues;
                  // The Contains check stops a missing entry from reaching the indexer with -1,
                  // exactly as in the RIC branch.
                  if (inputModeList.Contains(Resources.rsDirectAudioInputDAIAbbrev))
                  {
                     inputModeList[inputModeList.IndexOf(Resources.rsDirectAudioInputDAIAbbrev)] = Resources.rsTelecoil;
                  }
                  if (inputModeList.Contains(Resources.rsMic1DAI))
                  {
                     inputModeList[inputModeList.IndexOf(Resources.rsMic1DAI)] = Resources.rsMic1Telecoil;
                  }
               }
               break;

            // Uses the same six modes and values as the Intuition6 case on m_Parameters, and, like
            // the Arro6 cases, it calls SetStatus(false, false) on AutoTelecoil in
            // m_ParametersConfig.
            case TProductID.prod_IntuitionRIC6:  // Endura_Standard_DIR_NT
               // Has directional mic/dimple/vent
               m_HasBuiltInDirectionalMic = true;

               // No Autophone
               m_ParametersConfig[TParamName.AutoTelecoil].SetStatus(false, false);

               // Input modes
               if (m_FilterInputValues)
               {
               List<string> displayValues95 = new List<string>
                  {
                      Resources.rsMicrophoneAbbrev
                      ,Resources.rsTelecoil
                      ,Resources.rsCardioid
                      ,Resources.rsSuperCardioid
                      ,Resources.rsHyperCardioid
                      ,Resources.rsRearMicOnly
                  };
               List<ushort> indexValues95 = new List<ushort>
                  {
                      1
                      ,0
                      ,4
                      ,5
                      ,6
                      ,3
                  };
               m_Parameters[TParamName.Input_mux].FilterDisplayValues(displayValues95, indexValues95);
               }
               break;

            case TProductID.prod_Intuition6OTE:   // Unity2_Standard

               // No Custom Config Parameters 
               m_ParametersCustom[TParamName.VentSize].SetStatus(false, false);

               // Has directional mic/dimple/vent
               m_HasBuiltInDirectionalMic = true;
               // Like Flx6, this product sets both the directional and digital VC flags, but it
               // also switches off VentSize.
               m_HasBuiltInDigitalVC = true;

               // Input modes
               if (m_FilterInputValues)
               {
               // The three adaptive entries are built with String.Format under the current
               // culture, giving the adaptive abbreviation followed by a pattern in parentheses.
               // They pair with 7, 8 and 9, while Rear Mic Only keeps 3 at the end.
               List<string> displayValues134 = new List<string>
                  {
                      Resources.rsMicrophoneAbbrev
                      ,Resources.rsTelecoil
                      ,Resources.rsCardioid
                      ,Resources.rsSuperCardioid
                      ,Resources.rsHyperCardioid
                      ,String.Format("{0} ({1})", Resources.rsAdaptiveDirectionalAbbrev, Resources.rsCardioid)
                      ,String.Format("{0} ({1})", Resources.rsAdaptiveDirectionalAbbrev, Resources.rsSuperCardioid)
                      ,String.Format("{0} ({1})", Resources.rsAdaptiveDirectionalAbbrev, Resources.rsHyperCardioid)
                      ,Resources.rsRearMicOnly
                  };
               List<ushort> indexValues134 = new List<ushort>
                  {
                      1
                      ,0
                      ,4
                      ,5
                      ,6
                      ,7
                      ,8
                      ,9
                      ,3
                  };
               // This is the longest list in the method, nine entries, and it is applied to
               // m_Parameters.
               m_Parameters[TParamName.Input_mux].FilterDisplayValues(displayValues134, indexValues134);
               }
               break;
         }
      }

      /// <summary>
      /// Only m_StyleIDs[0] is read and cast to TCircuitProdStyle, so an info with several style
      /// IDs is handled by its first one. Styles without a case leave every parameter untouched.
      /// </summary>
      private void SetAdditionalStyleInfo(JALTENIX.Instrument.Circuit.Ellevel.Base.TProductStyleInfo a_ProductStyleInfo)
      {
         // Reused across the RIC case and reassigned for each custom parameter in turn.
         TLib_ParameterData paramData;

         switch ((TCircuitProdStyle)(a_ProductStyleInfo.m_StyleIDs[0]))
         {
            #region Flex
            // Cue6_MiniCIC switches off tubing type, tubing size and dome size but leaves vent
            // size alone; Flx6_OTE below does the reverse and touches only vent size.
            case TCircuitProdStyle.Cue6_MiniCIC:
               m_ParametersCustom[TParamName.TubingType].SetStatus(false, false);
               m_ParametersCustom[TParamName.TubingSize].SetStatus(false, false);
               m_ParametersCustom[TParamName.DomeSize].SetStatus(false, false);
               break;
            #endregion

            #region FlexOTE
            case TCircuitProdStyle.Flx6_OTE:
               m_ParametersCustom[TParamName.VentSize].SetStatus(false, false);
               break;
            #endregion

            #region FlexPRO
            case TCircuitProdStyle.I6_CIC:
            case TCircuitProdStyle.I6_CIC_Power:

               // The input list narrows only when filtering is on, but the SetStatus calls after
               // it run regardless of m_FilterInputValues.
               if (m_FilterInputValues)
               {
                  // No Rear Mic Only
                  List<string> displayValuesCIC = new List<string>
                  {
                      Resources.rsMicrophoneAbbrev
                      ,Resources.rsTelecoil
                  };
                  // Microphone keeps 1 and Telecoil keeps 0, the same pairing as in the full list.
                  List<ushort> indexValuesCIC = new List<ushort>
                  {
                      1
                      ,0
                  };

                  m_ParametersMemory[TParamName.Input_mux].FilterDisplayValues(displayValuesCIC, indexValuesCIC);
               }

               // Don't allow to edit tubing or type
               m_ParametersCustom[TParamName.HasBuiltInTelecoil].SetStatus(false, false);
               // Besides tubing and dome, the CIC styles also switch off HasBuiltInTelecoil, which
               // the twelve styles below leave alone.
               m_ParametersCustom[TParamName.TubingType].SetStatus(false, false);
               m_ParametersCustom[TParamName.TubingSize].SetStatus(false, false);
               m_ParametersCustom[TParamName.DomeSize].SetStatus(false, false);
               break;
            // These twelve styles switch off the same three tubing and dome parameters as the CIC
            // styles, but they touch neither HasBuiltInTelecoil nor Input_mux.
            case TCircuitProdStyle.I6_MiniCanal:
            case TCircuitProdStyle.I6_MiniCanal_Power:
            case TCircuitProdStyle.I6_Canal:
            case TCircuitProdStyle.I6_Canal_Power:
            case TCircuitProdStyle.I6_HalfShell:
            case TCircuitProdStyle.I6_HalfShell_Power:
            case TCircuitProdStyle.I6_FullShell:
            case TCircuitProdStyle.I6_FullShell_Power:
            case TCircuitProdStyle.I6_Super60:
            case TCircuitProdStyle.I6_ezHear:
            case TCircuitProdStyle.I6_MiniCIC:
            case TCircuitProdStyle.I6_Super70:
               // Don't allow to edit tubing or type
               m_ParametersCustom[TParamName.TubingType].SetStatus(false, false);
               m_ParametersCustom[TParamName.TubingSize].SetStatus(false, false);
               m_ParametersCustom[TParamName.DomeSize].SetStatus(false, false);
               break;
            #endregion

            #region RIC
            // Unlike the other styles, the RIC styles turn the custom fitting parameters on and
            // give each one a name, display list, range, defaults and current value before calling
            // Update.
            case TCircuitProdStyle.IRIC6_RIC:
            case TCircuitProdStyle.Arro6AD_RIC:
            case TCircuitProdStyle.Arro6_RIC:
               paramData = (TLib_ParameterData)m_ParametersCustom[TParamName.TubingType];
               // The explicit cast throws on a wrong type, so this check only skips an entry that
               // the table returns as null.
               if (paramData != null)
               {
                  paramData.rw_IsVisible = true;
                  paramData.rw_IsEnabled = true;
                  paramData.rw_DisplayValues = _IRIC_TubingTypesLst;
                  paramData.rw_DisplayName = String.Format("{0} ({1})", Resources.rsReceivers, Resources.rsHighDefinitionAbbrev);
                  paramData.rw_Max = 2;
                  // rw_DisplayValuesIndex must be set before the GetParameterValue calls below,
                  // which read it to convert the raw default and current tubing types; the list
                  // holds three values to match rw_Max of 2.
                  paramData.rw_DisplayValuesIndex = new List<ushort>() { 5, 6, 7 };
                  ushort index = GetParameterValue((ushort)m_Default_TubingType, paramData.rw_DisplayValuesIndex);
                  // Test and ship values both take the converted default, so they start out equal.
                  paramData.m_TestValues = new List<ushort>() { index };
                  paramData.m_ShipValues = new List<ushort>() { index };
                  // The current value is converted the same way from m_TubingType, while
                  // SetTubingTypeModels below still receives the raw m_TubingType.
                  paramData.rw_Value = GetParameterValue((ushort)m_TubingType, paramData.rw_DisplayValuesIndex);

                  SetTubingTypeModels(a_ProductStyleInfo, m_TubingType);
                  // Update comes last, after every property and SetTubingTypeModels, so it runs on
                  // the complete set.
                  paramData.Update();
               }

               paramData = (TLib_ParameterData)m_ParametersCustom[TParamName.TubingSize];
               if (paramData != null)
               {
                  paramData.rw_IsVisible = true;
                  paramData.rw_IsEnabled = true;
                  // Receiver length only gets a new name, visibility and enabled state; its lists
                  // and range are not changed here.
                  paramData.rw_DisplayName = String.Format("{0} ({1})", Resources.rsLength, Resources.rsReceiver);
                  paramData.Update();
               }

               paramData = (TLib_ParameterData)m_ParametersCustom[TParamName.DomeSize];
               if (paramData != null)
               {
                  paramData.rw_IsVisible = true;
                  paramData.rw_IsEnabled = true;
                  paramData.rw_DisplayName = String.Format("{0} ({1})", Resources.rsTip, Resources.rsReceiver);
                  paramData.rw_Max = 2;
                  // Unlike tubing type, dome size uses a fixed rw_Index and stores m_DomeSize
                  // directly, with no index-list conversion; test and ship values both default to
                  // DomeSize.Regular.
                  paramData.rw_Index = (ushort)ParamIndex_DomeSize.Domes;
                  paramData.m_TestValues = new List<ushort>() { (ushort)DomeSize.Regular };
                  paramData.m_ShipValues = new List<ushort>() { (ushort)DomeSize.Regular };
                  paramData.rw_DisplayValues = _ReceiverTipLst;
                  paramData.rw_Value = m_DomeSize;
                  paramData.Update();
               }

               paramData = (TLib_ParameterData)m_ParametersCustom[TParamName.VentSize];
               if (paramData != null)
               {
                  paramData.rw_IsVisible = true;
                  paramData.rw_IsEnabled = true;
                  paramData.rw_DisplayName = Resources.rsVenting;
                  // Vent size allows up to 3, one more than tubing type and dome size, with test
                  // and ship values taken from m_Default_VentSize.
                  paramData.rw_Max = 3;
                  paramData.rw_Index = (ushort)ParamIndex_Vent.Sizes;
                  paramData.m_TestValues = new List<ushort>() { (ushort)(m_Default_VentSize) };
                  paramData.m_ShipValues = new List<ushort>() { (ushort)(m_Default_VentSize) };
                  paramData.rw_DisplayValues = _ZipTipVentingLst;
                  // The current value comes straight from m_VentSize, with no conversion.
                  paramData.rw_Value = m_VentSize;
                  paramData.Update();
               }
               break;
            #endregion
         }
      }
   }
}
