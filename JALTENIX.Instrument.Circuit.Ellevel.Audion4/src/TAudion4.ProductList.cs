/*
 * Builds the fixed catalogue of product and style entries this chip supports, and loads the
 * parameter lists that match whichever entry is selected. Lib_CreateProductList fills a
 * TProductStyleList, with one style ID per entry, by setting a TProductStyleInfo and adding a
 * clone of it. Lib_UpdateProductStyleInfo looks up a chosen entry, or builds a default when given
 * null. It then rebuilds the memory, config and custom parameter lists that the class keeps in its
 * m_Parameters fields. Lib_LoadMemoryParameters rebuilds only the memory list. It reads the
 * TimeConstants entry from m_ParametersConfig, so the config list must be filled before it runs.
 */
namespace JALTENIX.Instrument.Circuit.Ellevel.Audion4 {
  using System.Collections.Generic;
  using JALTENIX.App.Logging;
  using JALTENIX.Instrument.Circuit.Ellevel.Base;
  using JALTENIX.App.Tools;
  using JALTENIX.App.Localization;
  using JALTENIX.App.Types;
  using JALTENIX.Instrument.Circuit;
  using JALTENIX.Patient.AudiologicalInfo;

  #region TAudion4

  public partial class TAudion4 : TEllevelBase {

    #region overrides

    /// <summary>
    /// Replaces whatever list the caller passed in through the ref parameter with 24 new entries.
    /// In order, their style IDs are 13, 46, 26 to 45, 47 and 48. Every entry has manufacturer 14
    /// and brand 0. The entries differ in product ID, style, mic model, receiver model and power
    /// matrix.
    /// </summary>
    protected override void Lib_CreateProductList(ref TProductStyleList a_ProductStyleList) {
      a_ProductStyleList = new TProductStyleList();
      CreateParametersAndHistoryList();

      // This first entry is also the template for the AUDION_2 entry that follows, so every field
      // set here is carried over to it.
      TProductStyleInfo l_ProductInfo = new TProductStyleInfo();
      l_ProductInfo.m_StyleIDs = new List<ushort>() { 13 };
      l_ProductInfo.m_ProductID = TProductID.AUDION;
      l_ProductInfo.m_ManID = 14;
      l_ProductInfo.m_BrandID = 0;
      l_ProductInfo.m_Style = TInstrumentStyle.BTE2;
      l_ProductInfo.m_MicModel = TMicReceiverModels.AUDION_BTE;
      l_ProductInfo.m_ReceiverModel = TMicReceiverModels.AUDION_REC_POK;
      l_ProductInfo.m_PowerMatrix = TPowerMatrix.P10_H;
      // Tubing is set only on this template. AUDION_2 inherits notSet, but the entries built from
      // a new TProductStyleInfo further down leave Tubing at whatever the constructor gives.
      l_ProductInfo.m_Tubing = TTubingType.notSet;

      // A clone goes into the list because l_ProductInfo is changed again right after. The next
      // step assigns a new List to m_StyleIDs rather than changing the old one, so the entry
      // already added keeps its own {13} list however deep Clone copies.
      a_ProductStyleList.Add((TProductStyleInfo)l_ProductInfo.Clone());

      // AUDION_2 changes only its style ID (46) and product ID. Its style BTE2, its
      // AUDION_BTE/AUDION_REC_POK models, its P10_H matrix and its notSet tubing all come from the
      // entry above.
      l_ProductInfo.m_StyleIDs = new List<ushort>() { 46 };
      l_ProductInfo.m_ProductID = TProductID.AUDION_2;
      a_ProductStyleList.Add((TProductStyleInfo)l_ProductInfo.Clone());

      // A new object here, unlike the reuse above, starts each following entry from the
      // constructor's defaults, so nothing leaks in from the previous entry.
      l_ProductInfo = new TProductStyleInfo();
      l_ProductInfo.m_StyleIDs = new List<ushort>() { 26 };
      l_ProductInfo.m_ProductID = TProductID.AUDION_MINI_GT;
      l_ProductInfo.m_ManID = 14;
      l_ProductInfo.m_BrandID = 0;
      l_ProductInfo.m_Style = TInstrumentStyle.RICE;
      l_ProductInfo.m_MicModel = TMicReceiverModels.AUDION_MINI_BTE;
      l_ProductInfo.m_ReceiverModel = TMicReceiverModels.AUDION_MINI_REC_MF;
      l_ProductInfo.m_PowerMatrix = TPowerMatrix.CIC_H;
      a_ProductStyleList.Add((TProductStyleInfo)l_ProductInfo.Clone());

      l_ProductInfo = new TProductStyleInfo();
      l_ProductInfo.m_StyleIDs = new List<ushort>() { 27 };
      l_ProductInfo.m_ProductID = TProductID.AUDION_MINI_TA;
      l_ProductInfo.m_ManID = 14;
      l_ProductInfo.m_BrandID = 0;
      l_ProductInfo.m_Style = TInstrumentStyle.RICE;
      l_ProductInfo.m_MicModel = TMicReceiverModels.AUDION_MINI_BTE;
      l_ProductInfo.m_ReceiverModel = TMicReceiverModels.AUDION_MINI_REC_MF;
      l_ProductInfo.m_PowerMatrix = TPowerMatrix.CIC_H;
      a_ProductStyleList.Add((TProductStyleInfo)l_ProductInfo.Clone());

      l_ProductInfo = new TProductStyleInfo();
      l_ProductInfo.m_StyleIDs = new List<ushort>() { 28 };
      l_ProductInfo.m_ProductID = TProductID.AUDION_RITEFIT_CIC;
      l_ProductInfo.m_ManID = 14;
      l_ProductInfo.m_BrandID = 0;
      l_ProductInfo.m_Style = TInstrumentStyle.BTE2;
      l_ProductInfo.m_MicModel = TMicReceiverModels.AUDION_RTF_BTE;
      l_ProductInfo.m_ReceiverModel = TMicReceiverModels.AUDION_RTF_REC_XX;
      l_ProductInfo.m_PowerMatrix = TPowerMatrix.P10_H;
      a_ProductStyleList.Add((TProductStyleInfo)l_ProductInfo.Clone());

      l_ProductInfo = new TProductStyleInfo();
      l_ProductInfo.m_StyleIDs = new List<ushort>() { 29 };
      l_ProductInfo.m_ProductID = TProductID.AUDION_RITEFIT_LP;
      l_ProductInfo.m_ManID = 14;
      l_ProductInfo.m_BrandID = 0;
      l_ProductInfo.m_Style = TInstrumentStyle.RITE;
      l_ProductInfo.m_MicModel = TMicReceiverModels.AUDION_RTF_BTE;
      l_ProductInfo.m_ReceiverModel = TMicReceiverModels.AUDION_RTF_REC_FL;
      l_ProductInfo.m_PowerMatrix = TPowerMatrix.P10_H;
      a_ProductStyleList.Add((TProductStyleInfo)l_ProductInfo.Clone());

      l_ProductInfo = new TProductStyleInfo();
      l_ProductInfo.m_StyleIDs = new List<ushort>() { 30 };
      l_ProductInfo.m_ProductID = TProductID.AUDION_SILK;
      l_ProductInfo.m_ManID = 14;
      l_ProductInfo.m_BrandID = 0;
      l_ProductInfo.m_Style = TInstrumentStyle.RICE;
      l_ProductInfo.m_MicModel = TMicReceiverModels.AUDION_SILK_BTE;
      l_ProductInfo.m_ReceiverModel = TMicReceiverModels.AUDION_SILK_REC_IN;
      l_ProductInfo.m_PowerMatrix = TPowerMatrix.P10_H;
      a_ProductStyleList.Add((TProductStyleInfo)l_ProductInfo.Clone());

      l_ProductInfo = new TProductStyleInfo();
      l_ProductInfo.m_StyleIDs = new List<ushort>() { 31 };
      l_ProductInfo.m_ProductID = TProductID.AUDION_STYLE;
      l_ProductInfo.m_ManID = 14;
      l_ProductInfo.m_BrandID = 0;
      l_ProductInfo.m_Style = TInstrumentStyle.BTE2;
      l_ProductInfo.m_MicModel = TMicReceiverModels.AUDION_STYLE_BTE;
      l_ProductInfo.m_ReceiverModel = TMicReceiverModels.AUDION_STYLE_REC_MF;
      l_ProductInfo.m_PowerMatrix = TPowerMatrix.P10_H;
      a_ProductStyleList.Add((TProductStyleInfo)l_ProductInfo.Clone());

      // Style IDs 32 to 45 all carry the product ID AUDION_TWIN_MICRO2_TG_BTE and the
      // AUDION_TWIN_BTE mic. They are told apart only by style ID, style, receiver and power
      // matrix. From 32 to 40, a POK receiver goes with CIC_H and an MF receiver goes with P10_H.
      // For example, style 33 is MICRO/POK/CIC_H and style 34 is MICRO/MF/P10_H.
      l_ProductInfo = new TProductStyleInfo();
      l_ProductInfo.m_StyleIDs = new List<ushort>() { 32 };
      l_ProductInfo.m_ProductID = TProductID.AUDION_TWIN_MICRO2_TG_BTE;
      l_ProductInfo.m_ManID = 14;
      l_ProductInfo.m_BrandID = 0;
      l_ProductInfo.m_Style = TInstrumentStyle.CIC;
      l_ProductInfo.m_MicModel = TMicReceiverModels.AUDION_TWIN_BTE;
      l_ProductInfo.m_ReceiverModel = TMicReceiverModels.AUDION_TWIN_REC_POK;
      l_ProductInfo.m_PowerMatrix = TPowerMatrix.CIC_H;
      a_ProductStyleList.Add((TProductStyleInfo)l_ProductInfo.Clone());

      l_ProductInfo = new TProductStyleInfo();
      l_ProductInfo.m_StyleIDs = new List<ushort>() { 33 };
      l_ProductInfo.m_ProductID = TProductID.AUDION_TWIN_MICRO2_TG_BTE;
      l_ProductInfo.m_ManID = 14;
      l_ProductInfo.m_BrandID = 0;
      l_ProductInfo.m_Style = TInstrumentStyle.MICRO;
      l_ProductInfo.m_MicModel = TMicReceiverModels.AUDION_TWIN_BTE;
      l_ProductInfo.m_ReceiverModel = TMicReceiverModels.AUDION_TWIN_REC_POK;
      l_ProductInfo.m_PowerMatrix = TPowerMatrix.CIC_H;
      a_ProductStyleList.Add((TProductStyleInfo)l_ProductInfo.Clone());

      l_ProductInfo = new TProductStyleInfo();
      l_ProductInfo.m_StyleIDs = new List<ushort>() { 34 };
      l_ProductInfo.m_ProductID = TProductID.AUDION_TWIN_MICRO2_TG_BTE;
      l_ProductInfo.m_ManID = 14;
      l_ProductInfo.m_BrandID = 0;
      l_ProductInfo.m_Style = TInstrumentStyle.MICRO;
      l_ProductInfo.m_MicModel = TMicReceiverModels.AUDION_TWIN_BTE;
      l_ProductInfo.m_ReceiverModel = TMicReceiverModels.AUDION_TWIN_REC_MF;
      l_ProductInfo.m_PowerMatrix = TPowerMatrix.P10_H;
      a_ProductStyleList.Add((TProductStyleInfo)l_ProductInfo.Clone());

      l_ProductInfo = new TProductStyleInfo();
      l_ProductInfo.m_StyleIDs = new List<ushort>() { 35 };
      l_ProductInfo.m_ProductID = TProductID.AUDION_TWIN_MICRO2_TG_BTE;
      l_ProductInfo.m_ManID = 14;
      l_ProductInfo.m_BrandID = 0;
      l_ProductInfo.m_Style = TInstrumentStyle.MINI;
      l_ProductInfo.m_MicModel = TMicReceiverModels.AUDION_TWIN_BTE;
      l_ProductInfo.m_ReceiverModel = TMicReceiverModels.AUDION_TWIN_REC_POK;
      l_ProductInfo.m_PowerMatrix = TPowerMatrix.CIC_H;
      a_ProductStyleList.Add((TProductStyleInfo)l_ProductInfo.Clone());

      l_ProductInfo = new TProductStyleInfo();
      l_ProductInfo.m_StyleIDs = new List<ushort>() { 36 };
      l_ProductInfo.m_ProductID = TProductID.AUDION_TWIN_MICRO2_TG_BTE;
      l_ProductInfo.m_ManID = 14;
      l_ProductInfo.m_BrandID = 0;
      l_ProductInfo.m_Style = TInstrumentStyle.MINI;
      l_ProductInfo.m_MicModel = TMicReceiverModels.AUDION_TWIN_BTE;
      l_ProductInfo.m_ReceiverModel = TMicReceiverModels.AUDION_TWIN_REC_MF;
      l_ProductInfo.m_PowerMatrix = TPowerMatrix.P10_H;
      a_ProductStyleList.Add((TProductStyleInfo)l_ProductInfo.Clone());

      l_ProductInfo = new TProductStyleInfo();
      l_ProductInfo.m_StyleIDs = new List<ushort>() { 37 };
      l_ProductInfo.m_ProductID = TProductID.AUDION_TWIN_MICRO2_TG_BTE;
      l_ProductInfo.m_ManID = 14;
      l_ProductInfo.m_BrandID = 0;
      l_ProductInfo.m_Style = TInstrumentStyle.SUPERCIC;
      l_ProductInfo.m_MicModel = TMicReceiverModels.AUDION_TWIN_BTE;
      l_ProductInfo.m_ReceiverModel = TMicReceiverModels.AUDION_TWIN_REC_POK;
      l_ProductInfo.m_PowerMatrix = TPowerMatrix.CIC_H;
      a_ProductStyleList.Add((TProductStyleInfo)l_ProductInfo.Clone());

      l_ProductInfo = new TProductStyleInfo();
      l_ProductInfo.m_StyleIDs = new List<ushort>() { 38 };
      l_ProductInfo.m_ProductID = TProductID.AUDION_TWIN_MICRO2_TG_BTE;
      l_ProductInfo.m_ManID = 14;
      l_ProductInfo.m_BrandID = 0;
      l_ProductInfo.m_Style = TInstrumentStyle.SUPERCIC;
      l_ProductInfo.m_MicModel = TMicReceiverModels.AUDION_TWIN_BTE;
      l_ProductInfo.m_ReceiverModel = TMicReceiverModels.AUDION_TWIN_REC_MF;
      l_ProductInfo.m_PowerMatrix = TPowerMatrix.P10_H;
      a_ProductStyleList.Add((TProductStyleInfo)l_ProductInfo.Clone());

      l_ProductInfo = new TProductStyleInfo();
      l_ProductInfo.m_StyleIDs = new List<ushort>() { 39 };
      l_ProductInfo.m_ProductID = TProductID.AUDION_TWIN_MICRO2_TG_BTE;
      l_ProductInfo.m_ManID = 14;
      l_ProductInfo.m_BrandID = 0;
      l_ProductInfo.m_Style = TInstrumentStyle.TINY;
      l_ProductInfo.m_MicModel = TMicReceiverModels.AUDION_TWIN_BTE;
      l_ProductInfo.m_ReceiverModel = TMicReceiverModels.AUDION_TWIN_REC_POK;
      l_ProductInfo.m_PowerMatrix = TPowerMatrix.CIC_H;
      a_ProductStyleList.Add((TProductStyleInfo)l_ProductInfo.Clone());

      l_ProductInfo = new TProductStyleInfo();
      l_ProductInfo.m_StyleIDs = new List<ushort>() { 40 };
      l_ProductInfo.m_ProductID = TProductID.AUDION_TWIN_MICRO2_TG_BTE;
      l_ProductInfo.m_ManID = 14;
      l_ProductInfo.m_BrandID = 0;
      l_ProductInfo.m_Style = TInstrumentStyle.TINY;
      l_ProductInfo.m_MicModel = TMicReceiverModels.AUDION_TWIN_BTE;
      l_ProductInfo.m_ReceiverModel = TMicReceiverModels.AUDION_TWIN_REC_MF;
      l_ProductInfo.m_PowerMatrix = TPowerMatrix.P10_H;
      a_ProductStyleList.Add((TProductStyleInfo)l_ProductInfo.Clone());

      l_ProductInfo = new TProductStyleInfo();
      l_ProductInfo.m_StyleIDs = new List<ushort>() { 41 };
      l_ProductInfo.m_ProductID = TProductID.AUDION_TWIN_MICRO2_TG_BTE;
      l_ProductInfo.m_ManID = 14;
      l_ProductInfo.m_BrandID = 0;
      l_ProductInfo.m_Style = TInstrumentStyle.BTE2;
      l_ProductInfo.m_MicModel = TMicReceiverModels.AUDION_TWIN_BTE;
      l_ProductInfo.m_ReceiverModel = TMicReceiverModels.AUDION_TWIN_REC_PEX;
      l_ProductInfo.m_PowerMatrix = TPowerMatrix.P10_H;
      a_ProductStyleList.Add((TProductStyleInfo)l_ProductInfo.Clone());

      l_ProductInfo = new TProductStyleInfo();
      l_ProductInfo.m_StyleIDs = new List<ushort>() { 42 };
      l_ProductInfo.m_ProductID = TProductID.AUDION_TWIN_MICRO2_TG_BTE;
      l_ProductInfo.m_ManID = 14;
      l_ProductInfo.m_BrandID = 0;
      l_ProductInfo.m_Style = TInstrumentStyle.BTE2;
      l_ProductInfo.m_MicModel = TMicReceiverModels.AUDION_TWIN_BTE;
      // Style 42 (NP receiver) is the one entry in the BTE2 group of 41 to 43 that uses CIC_H; its
      // neighbours 41 (PEX) and 43 (GD) use P10_H.
      l_ProductInfo.m_ReceiverModel = TMicReceiverModels.AUDION_TWIN_REC_NP;
      l_ProductInfo.m_PowerMatrix = TPowerMatrix.CIC_H;
      a_ProductStyleList.Add((TProductStyleInfo)l_ProductInfo.Clone());

      l_ProductInfo = new TProductStyleInfo();
      l_ProductInfo.m_StyleIDs = new List<ushort>() { 43 };
      l_ProductInfo.m_ProductID = TProductID.AUDION_TWIN_MICRO2_TG_BTE;
      l_ProductInfo.m_ManID = 14;
      l_ProductInfo.m_BrandID = 0;
      l_ProductInfo.m_Style = TInstrumentStyle.BTE2;
      l_ProductInfo.m_MicModel = TMicReceiverModels.AUDION_TWIN_BTE;
      l_ProductInfo.m_ReceiverModel = TMicReceiverModels.AUDION_TWIN_REC_GD;
      l_ProductInfo.m_PowerMatrix = TPowerMatrix.P10_H;
      a_ProductStyleList.Add((TProductStyleInfo)l_ProductInfo.Clone());

      l_ProductInfo = new TProductStyleInfo();
      l_ProductInfo.m_StyleIDs = new List<ushort>() { 44 };
      l_ProductInfo.m_ProductID = TProductID.AUDION_TWIN_MICRO2_TG_BTE;
      l_ProductInfo.m_ManID = 14;
      l_ProductInfo.m_BrandID = 0;
      l_ProductInfo.m_Style = TInstrumentStyle.PING;
      l_ProductInfo.m_MicModel = TMicReceiverModels.AUDION_TWIN_BTE;
      l_ProductInfo.m_ReceiverModel = TMicReceiverModels.AUDION_TWIN_REC_GP;
      // Style 44 is the only entry in the catalogue with the DUAL power matrix.
      l_ProductInfo.m_PowerMatrix = TPowerMatrix.DUAL;
      a_ProductStyleList.Add((TProductStyleInfo)l_ProductInfo.Clone());

      l_ProductInfo = new TProductStyleInfo();
      l_ProductInfo.m_StyleIDs = new List<ushort>() { 45 };
      l_ProductInfo.m_ProductID = TProductID.AUDION_TWIN_MICRO2_TG_BTE;
      l_ProductInfo.m_ManID = 14;
      l_ProductInfo.m_BrandID = 0;
      l_ProductInfo.m_Style = TInstrumentStyle.TING;
      l_ProductInfo.m_MicModel = TMicReceiverModels.AUDION_TWIN_BTE;
      // Style 45 uses REC_OPEN_VENT, which differs from the REC_OPEN receiver given to the default
      // entry built when no instrument info is passed to Lib_UpdateProductStyleInfo.
      l_ProductInfo.m_ReceiverModel = TMicReceiverModels.AUDION_TWIN_REC_OPEN_VENT;
      l_ProductInfo.m_PowerMatrix = TPowerMatrix.P10_H;
      a_ProductStyleList.Add((TProductStyleInfo)l_ProductInfo.Clone());

      // The products of the catalogue on this chip, Cue and Intuition 4, each in the first of its
      // styles the prescriptions know.
      l_ProductInfo = new TProductStyleInfo();
      l_ProductInfo.m_StyleIDs = new List<ushort>() { 47 };
      l_ProductInfo.m_ProductID = TProductID.prod_Cue;
      l_ProductInfo.m_ManID = 14;
      l_ProductInfo.m_BrandID = 0;
      l_ProductInfo.m_Style = TInstrumentStyle.MiniCIC;
      l_ProductInfo.m_MicModel = TMicReceiverModels.AUDION_TWIN_BTE;
      l_ProductInfo.m_ReceiverModel = TMicReceiverModels.AUDION_TWIN_REC_POK;
      l_ProductInfo.m_PowerMatrix = TPowerMatrix.CIC_H;
      a_ProductStyleList.Add((TProductStyleInfo)l_ProductInfo.Clone());

      // Intuition 4 reuses the Cue object and changes only its style ID (48), product ID and style
      // (CIC). It keeps the manufacturer, brand, mic, receiver (POK) and power matrix (CIC_H) of
      // the Cue entry.
      l_ProductInfo.m_StyleIDs = new List<ushort>() { 48 };
      l_ProductInfo.m_ProductID = TProductID.prod_Intuition4;
      l_ProductInfo.m_Style = TInstrumentStyle.CIC;
      a_ProductStyleList.Add((TProductStyleInfo)l_ProductInfo.Clone());
    }

    /// <summary>
    /// Rebuilds only the memory parameter list for the given entry, then applies the extra product
    /// and style info. The config and custom lists are left as they are.
    /// </summary>
    protected override TParameterList Lib_LoadMemoryParameters(TProductStyleInfo a_ProductStyleInfo) {
      // The list that SetMemoryParameters returns is cloned before it is stored, so the
      // TimeConstants entry added below lands on the clone held in m_ParametersMemory.
      m_ParametersMemory = (TParameterList)SetMemoryParameters(a_ProductStyleInfo).Clone();
      SetAdditionalProductInfo(a_ProductStyleInfo);
      SetAdditionalStyleInfo(a_ProductStyleInfo);
      // Reads TimeConstants by key from m_ParametersConfig. The config list must already hold that
      // key, for example from an earlier Lib_UpdateProductStyleInfo call, before this method runs.
      m_ParametersMemory.Add(m_ParametersConfig["TimeConstants"]);
      return m_ParametersMemory;
    }

    /// <summary>
    /// Picks the entry that the list's indexer yields for a_ProductStyle. It then goes through the
    /// single-entry overload, so both overloads rebuild the parameter lists the same way.
    /// </summary>
    protected override TProductStyleInfo Lib_UpdateProductStyleInfo(TProductStyleList a_ProductStyleList, ushort a_ProductStyle) {
      TProductStyleInfo l_ProductStyleInfo = new TProductStyleInfo();
      l_ProductStyleInfo = a_ProductStyleList[a_ProductStyle];
      return Lib_UpdateProductStyleInfo(l_ProductStyleInfo);
    }

    /// <summary>
    /// Given an entry, or null, this method rebuilds all three parameter lists and the extra
    /// product and style info. It returns the entry it used, which is a new default object when
    /// null was passed.
    /// </summary>
    protected override TProductStyleInfo Lib_UpdateProductStyleInfo(TProductStyleInfo a_ProductStyleInfo) {
      // hearing instrument is not connected
      if (a_ProductStyleInfo == null) {
        // set default parameter list
        a_ProductStyleInfo = new TProductStyleInfo();
        // The default entry has product PRODUCTID_NONE, style Undefined and style ID 0. No
        // catalogue entry uses ID 0, since the catalogue IDs run from 13 to 48. The power matrix
        // and tubing are not set and keep the constructor's values.
        a_ProductStyleInfo.m_ProductID = TProductID.PRODUCTID_NONE;
        a_ProductStyleInfo.m_ManID = 14;
        a_ProductStyleInfo.m_BrandID = 0;
        a_ProductStyleInfo.m_Style = TInstrumentStyle.Undefined;
        a_ProductStyleInfo.m_MicModel = TMicReceiverModels.AUDION_TWIN_BTE;
        a_ProductStyleInfo.m_ReceiverModel = TMicReceiverModels.AUDION_TWIN_REC_OPEN;
        a_ProductStyleInfo.m_StyleIDs = new List<ushort>() { 0 };
      }

      // GetInstrumentStyleList runs before any parameter list is rebuilt for the chosen entry.
      GetInstrumentStyleList();
      // Each of the three lists is stored as a clone of what its Set method returns. Unlike
      // Lib_LoadMemoryParameters, no TimeConstants entry is appended to the memory list here.
      m_ParametersMemory = (TParameterList)SetMemoryParameters(a_ProductStyleInfo).Clone();
      m_ParametersConfig = (TParameterList)SetConfigParameters(a_ProductStyleInfo).Clone();
      m_ParametersCustom = (TParameterList)SetCustomParameters(a_ProductStyleInfo).Clone();

      // The extra product and style info is applied only after all three lists are in place, in
      // the same order as in Lib_LoadMemoryParameters.
      SetAdditionalProductInfo(a_ProductStyleInfo);
      SetAdditionalStyleInfo(a_ProductStyleInfo);

      // Returns the default built above when the caller passed null, so callers receive an entry
      // they can use whatever the input.
      return a_ProductStyleInfo;
    }

    #endregion overrides
  }

  #endregion TAudion4
}
