/*
 * Builds the table of product styles this instrument supports and, once a style is chosen,
 * rebuilds the instance's parameter lists for it. Lib_CreateProductList fills a new list with one
 * TProductStyleInfo per style ID, all with manufacturer 14 and brand 0. Lib_UpdateProductStyleInfo
 * resolves a style, either by looking it up in that list or by taking it directly, and regenerates
 * the memory, config and custom parameter lists held in the m_Parameters fields.
 * Lib_LoadMemoryParameters regenerates only the memory list and then updates the "AdaptiveDir"
 * custom parameter, so the custom list must already have been built by Lib_UpdateProductStyleInfo.
 * Both paths finish by applying SetAdditionalProductInfo and SetAdditionalStyleInfo.
 */
using System;
using System.Collections.Generic;
using JALTENIX.App.Types;
using JALTENIX.Instrument.Circuit.Ellevel.Base;

namespace JALTENIX.Instrument.Circuit.Ellevel.Audion6
{
    public partial class TAudion6 : TEllevelBase
    {
        /// <summary>
        /// Entries are added out of style ID order (1, 2, 16, 15, 5, 6, 3 and so on), so an entry's
        /// position in the list is not its style ID. Each entry carries a one-element m_StyleIDs
        /// list, and no ID repeats in the table. Entries that do not set m_Tubing keep
        /// TProductStyleInfo's default for that field.
        /// </summary>
        protected override void Lib_CreateProductList(ref TProductStyleList a_ProductStyleList)
        {
            // Assigning through the ref parameter replaces the caller's list reference, so any
            // list passed in is dropped rather than extended.
            a_ProductStyleList = new TProductStyleList();

            // Runs once for each catalogue build, before any entry is created.
            CreateParametersAndHistoryList();

            TProductStyleInfo aProductStyleInfo = new TProductStyleInfo();

            // Style 1 is the base form of AUDION_R in the ITCPolaris shell: mic D, receiver E and
            // no power matrix.
            aProductStyleInfo = new TProductStyleInfo { m_StyleIDs = new List<ushort> { 1 }, m_ProductID = TProductID.AUDION_R, m_ManID = 14, m_BrandID = 0, m_Style = TInstrumentStyle.ITCPolaris, m_MicModel = TMicReceiverModels.TMicReceiverModelD, m_ReceiverModel = TMicReceiverModels.TMicReceiverModelE, m_PowerMatrix = TPowerMatrix.TPowerMatrixNone };
            a_ProductStyleList.Add(aProductStyleInfo.Clone());

            // Style 2 matches style 1 except for receiver B and TPowerMatrix675. The same E/none
            // versus B/675 pairing repeats for CIC (styles 5 and 6), ITE (3 and 4) and CICPolaris
            // (7 and 8).
            aProductStyleInfo = new TProductStyleInfo { m_StyleIDs = new List<ushort> { 2 }, m_ProductID = TProductID.AUDION_R, m_ManID = 14, m_BrandID = 0, m_Style = TInstrumentStyle.ITCPolaris, m_MicModel = TMicReceiverModels.TMicReceiverModelD, m_ReceiverModel = TMicReceiverModels.TMicReceiverModelB, m_PowerMatrix = TPowerMatrix.TPowerMatrix675 };
            a_ProductStyleList.Add(aProductStyleInfo.Clone());

            // _Monarch (Canadian)
            aProductStyleInfo = new TProductStyleInfo { m_StyleIDs = new List<ushort> { 16 }, m_ProductID = TProductID.AUDIONU2_R, m_ManID = 14, m_BrandID = 0, m_Style = TInstrumentStyle.ITCMonarch, m_MicModel = TMicReceiverModels.TMicReceiverModelD, m_ReceiverModel = TMicReceiverModels.TMicReceiverModelE, m_PowerMatrix = TPowerMatrix.TPowerMatrixNone };
            // Style 16 uses the same mic, receiver and power settings as style 1, but has its own
            // product ID and the ITCMonarch style.
            a_ProductStyleList.Add(aProductStyleInfo.Clone());

            aProductStyleInfo = new TProductStyleInfo { m_StyleIDs = new List<ushort> { 15 }, m_ProductID = TProductID.AUDIONU3ANH_ITCMONARCH_VSIBZCAN_R, m_ManID = 14, m_BrandID = 0, m_Style = TInstrumentStyle.ITCMonarch, m_MicModel = TMicReceiverModels.TMicReceiverModelJ, m_ReceiverModel = TMicReceiverModels.TMicReceiverModelX, m_PowerMatrix = TPowerMatrix.TPowerMatrixNone };
            // Style 15 shares the ITCMonarch style with style 16 but uses mic J and receiver X.
            a_ProductStyleList.Add(aProductStyleInfo.Clone());

            aProductStyleInfo = new TProductStyleInfo { m_StyleIDs = new List<ushort> { 5 }, m_ProductID = TProductID.AUDION_R, m_ManID = 14, m_BrandID = 0, m_Style = TInstrumentStyle.CIC, m_MicModel = TMicReceiverModels.TMicReceiverModelD, m_ReceiverModel = TMicReceiverModels.TMicReceiverModelE, m_PowerMatrix = TPowerMatrix.TPowerMatrixNone };
            a_ProductStyleList.Add(aProductStyleInfo.Clone());

            aProductStyleInfo = new TProductStyleInfo { m_StyleIDs = new List<ushort> { 6 }, m_ProductID = TProductID.AUDION_R, m_ManID = 14, m_BrandID = 0, m_Style = TInstrumentStyle.CIC, m_MicModel = TMicReceiverModels.TMicReceiverModelD, m_ReceiverModel = TMicReceiverModels.TMicReceiverModelB, m_PowerMatrix = TPowerMatrix.TPowerMatrix675 };
            a_ProductStyleList.Add(aProductStyleInfo.Clone());

            aProductStyleInfo = new TProductStyleInfo { m_StyleIDs = new List<ushort> { 3 }, m_ProductID = TProductID.AUDION_R, m_ManID = 14, m_BrandID = 0, m_Style = TInstrumentStyle.ITE, m_MicModel = TMicReceiverModels.TMicReceiverModelD, m_ReceiverModel = TMicReceiverModels.TMicReceiverModelE, m_PowerMatrix = TPowerMatrix.TPowerMatrixNone };
            a_ProductStyleList.Add(aProductStyleInfo.Clone());

            aProductStyleInfo = new TProductStyleInfo { m_StyleIDs = new List<ushort> { 4 }, m_ProductID = TProductID.AUDION_R, m_ManID = 14, m_BrandID = 0, m_Style = TInstrumentStyle.ITE, m_MicModel = TMicReceiverModels.TMicReceiverModelD, m_ReceiverModel = TMicReceiverModels.TMicReceiverModelB, m_PowerMatrix = TPowerMatrix.TPowerMatrix675 };
            a_ProductStyleList.Add(aProductStyleInfo.Clone());

            aProductStyleInfo = new TProductStyleInfo { m_StyleIDs = new List<ushort> { 7 }, m_ProductID = TProductID.AUDION_R, m_ManID = 14, m_BrandID = 0, m_Style = TInstrumentStyle.CICPolaris, m_MicModel = TMicReceiverModels.TMicReceiverModelD, m_ReceiverModel = TMicReceiverModels.TMicReceiverModelE, m_PowerMatrix = TPowerMatrix.TPowerMatrixNone };
            a_ProductStyleList.Add(aProductStyleInfo.Clone());

            aProductStyleInfo = new TProductStyleInfo { m_StyleIDs = new List<ushort> { 8 }, m_ProductID = TProductID.AUDION_R, m_ManID = 14, m_BrandID = 0, m_Style = TInstrumentStyle.CICPolaris, m_MicModel = TMicReceiverModels.TMicReceiverModelD, m_ReceiverModel = TMicReceiverModels.TMicReceiverModelB, m_PowerMatrix = TPowerMatrix.TPowerMatrix675 };
            a_ProductStyleList.Add(aProductStyleInfo.Clone());

            // ITE Audions (American) _Available
            aProductStyleInfo = new TProductStyleInfo { m_StyleIDs = new List<ushort> { 9 }, m_ProductID = TProductID.AUDION_R, m_ManID = 14, m_BrandID = 0, m_Style = TInstrumentStyle.ITE_AudionU1, m_MicModel = TMicReceiverModels.TMicReceiverModelD, m_ReceiverModel = TMicReceiverModels.TMicReceiverModelA, m_PowerMatrix = TPowerMatrix.TPowerMatrixNone };
            // The ITE_AudionU1 pair follows the two-entry pattern above, but with receivers A and
            // C in place of E and B: style 9 has no power matrix and style 10 uses
            // TPowerMatrix675.
            a_ProductStyleList.Add(aProductStyleInfo.Clone());

            aProductStyleInfo = new TProductStyleInfo { m_StyleIDs = new List<ushort> { 10 }, m_ProductID = TProductID.AUDION_R, m_ManID = 14, m_BrandID = 0, m_Style = TInstrumentStyle.ITE_AudionU1, m_MicModel = TMicReceiverModels.TMicReceiverModelD, m_ReceiverModel = TMicReceiverModels.TMicReceiverModelC, m_PowerMatrix = TPowerMatrix.TPowerMatrix675 };
            a_ProductStyleList.Add(aProductStyleInfo.Clone());

            // HS ITC Trio (no blank HS ITC exists and the existing ones are non functionnal.)
            aProductStyleInfo = new TProductStyleInfo { m_StyleIDs = new List<ushort> { 11 }, m_ProductID = TProductID.AUDION_R, m_ManID = 14, m_BrandID = 0, m_Style = TInstrumentStyle.HSITCTrio, m_MicModel = TMicReceiverModels.TMicReceiverModelD, m_ReceiverModel = TMicReceiverModels.TMicReceiverModelBlank, m_PowerMatrix = TPowerMatrix.TPowerMatrixNone };
            // Style 11 is the only entry that uses TMicReceiverModelBlank as its receiver.
            a_ProductStyleList.Add(aProductStyleInfo.Clone());

            // PRIVEVEX ITC 10A (new_071212)
            aProductStyleInfo = new TProductStyleInfo { m_StyleIDs = new List<ushort> { 29 }, m_ProductID = TProductID.AUDIONU11_ITC_HALF_SHELL_K, m_ManID = 14, m_BrandID = 0, m_Style = TInstrumentStyle.ITC_AudionU11, m_MicModel = TMicReceiverModels.TMicReceiverModelK, m_ReceiverModel = TMicReceiverModels.TMicReceiverModelI, m_PowerMatrix = TPowerMatrix.TPowerMatrixNone };
            // Styles 29 and 28 each have their own product ID, style and mic/receiver models, and
            // both use no power matrix.
            a_ProductStyleList.Add(aProductStyleInfo.Clone());

            // PRIVEVEX ITE 10A
            aProductStyleInfo = new TProductStyleInfo { m_StyleIDs = new List<ushort> { 28 }, m_ProductID = TProductID.AUDIONU11_ITE_HALF_SHELL_HH, m_ManID = 14, m_BrandID = 0, m_Style = TInstrumentStyle.ITE_AudionU11, m_MicModel = TMicReceiverModels.TMicReceiverModelIGHHH, m_ReceiverModel = TMicReceiverModels.TMicReceiverModelAI_SHHH, m_PowerMatrix = TPowerMatrix.TPowerMatrixNone };
            a_ProductStyleList.Add(aProductStyleInfo.Clone());

            // Aero7-RIC
            aProductStyleInfo = new TProductStyleInfo { m_StyleIDs = new List<ushort> { 13 }, m_ProductID = TProductID.AERO7, m_ManID = 14, m_BrandID = 0, m_Style = TInstrumentStyle.RIC_Aero, m_MicModel = TMicReceiverModels.TMicReceiverModelO, m_ReceiverModel = TMicReceiverModels.TMicReceiverModelV, m_PowerMatrix = TPowerMatrix.TPowerMatrixNone, m_Tubing = TTubingType.ClosedBTEEarHook };
            // Style 13 sets ClosedBTEEarHook tubing. Style 37 below reuses its mic O and receiver
            // V but uses the RIC style and leaves tubing at the default.
            a_ProductStyleList.Add(aProductStyleInfo.Clone());

            // CROS Aero
            aProductStyleInfo = new TProductStyleInfo { m_StyleIDs = new List<ushort> { 26 }, m_ProductID = TProductID.AERO7CROS, m_ManID = 14, m_BrandID = 0, m_Style = TInstrumentStyle.CROSAero, m_MicModel = TMicReceiverModels.TMicReceiverModelP, m_ReceiverModel = TMicReceiverModels.TMicReceiverModel_B, m_PowerMatrix = TPowerMatrix.TPowerMatrix730S };
            // Style 26 is the only entry that uses TPowerMatrix730S.
            a_ProductStyleList.Add(aProductStyleInfo.Clone());

            // BTE Canada
            aProductStyleInfo = new TProductStyleInfo { m_StyleIDs = new List<ushort> { 27 }, m_ProductID = TProductID.AUDION_BTEFR, m_ManID = 14, m_BrandID = 0, m_Style = TInstrumentStyle.BTE_AUDION_CAN, m_Tubing = TTubingType.ThinTube, m_MicModel = TMicReceiverModels.TMicReceiverModelJ, m_ReceiverModel = TMicReceiverModels.TMicReceiverModelS, m_PowerMatrix = TPowerMatrix.TPowerMatrixNone };
            // Style 27 sets ThinTube tubing explicitly, as do styles 33 and 34, which share its
            // BTE_AUDION_CAN style.
            a_ProductStyleList.Add(aProductStyleInfo.Clone());

            // CP BTE Canada
            aProductStyleInfo = new TProductStyleInfo { m_StyleIDs = new List<ushort> { 30 }, m_ProductID = TProductID.AUDION_CP_BTEFR, m_ManID = 14, m_BrandID = 0, m_Style = TInstrumentStyle.BTE_AUDION_CAN, m_MicModel = TMicReceiverModels.TMicReceiverModelJ, m_ReceiverModel = TMicReceiverModels.TMicReceiverModel_N, m_PowerMatrix = TPowerMatrix.TPowerMatrix650P };
            // Style 30 shares style 27's BTE_AUDION_CAN style and mic J, but it leaves tubing at
            // the default and uses receiver _N with TPowerMatrix650P.
            a_ProductStyleList.Add(aProductStyleInfo.Clone());

            // Aero7-RIC can model
            aProductStyleInfo = new TProductStyleInfo { m_StyleIDs = new List<ushort> { 31 }, m_ProductID = TProductID.AUDION_CP_ITC_AERO7_CAN, m_ManID = 14, m_BrandID = 0, m_Style = TInstrumentStyle.CanNuAero7, m_MicModel = TMicReceiverModels.TMicReceiverModelD, m_ReceiverModel = TMicReceiverModels.TMicReceiverModelZ, m_PowerMatrix = TPowerMatrix.TPowerMatrix650P };
            // Style 31 has mic D, receiver Z and TPowerMatrix650P under the CanNuAero7 style.
            a_ProductStyleList.Add(aProductStyleInfo.Clone());

            // Aero7-RIC can model
            aProductStyleInfo = new TProductStyleInfo { m_StyleIDs = new List<ushort> { 32 }, m_ProductID = TProductID.AERO7_CAN, m_ManID = 14, m_BrandID = 0, m_Style = TInstrumentStyle.RIC_Aero, m_MicModel = TMicReceiverModels.TMicReceiverModelQ, m_Tubing = TTubingType.ClosedBTEEarHook, m_ReceiverModel = TMicReceiverModels.TMicReceiverModelW, m_PowerMatrix = TPowerMatrix.TPowerMatrixNone };
            // Style 32 differs from style 13 in product ID, mic Q and receiver W; the RIC_Aero
            // style and ClosedBTEEarHook tubing stay the same.
            a_ProductStyleList.Add(aProductStyleInfo.Clone());

            // BTE Canada
            aProductStyleInfo = new TProductStyleInfo { m_StyleIDs = new List<ushort> { 33 }, m_ProductID = TProductID.AUDION_BTEF_CAN, m_ManID = 14, m_BrandID = 0, m_Style = TInstrumentStyle.BTE_AUDION_CAN, m_Tubing = TTubingType.ThinTube, m_MicModel = TMicReceiverModels.TMicReceiverModelQ, m_ReceiverModel = TMicReceiverModels.TMicReceiverModelS, m_PowerMatrix = TPowerMatrix.TPowerMatrixNone };
            a_ProductStyleList.Add(aProductStyleInfo.Clone());

            // BTE Canada
            aProductStyleInfo = new TProductStyleInfo { m_StyleIDs = new List<ushort> { 34 }, m_ProductID = TProductID.AUDION_BTE_ASTM_BLKBOX_CAN, m_ManID = 14, m_BrandID = 0, m_Style = TInstrumentStyle.BTE_AUDION_CAN, m_Tubing = TTubingType.ThinTube, m_MicModel = TMicReceiverModels.TMicReceiverModelQ, m_ReceiverModel = TMicReceiverModels.TMicReceiverModelS, m_PowerMatrix = TPowerMatrix.TPowerMatrixNone };
            // Style 34 is identical to style 33 except for the style ID and the product ID.
            a_ProductStyleList.Add(aProductStyleInfo.Clone());

            // ITE Audion CM
            aProductStyleInfo = new TProductStyleInfo { m_StyleIDs = new List<ushort> { 35 }, m_ProductID = TProductID.AUDIONU1_ITE_HALF_SHELL_CM, m_ManID = 14, m_BrandID = 0, m_Style = TInstrumentStyle.ITE_AudionU1, m_Tubing = TTubingType.ClosedBTEEarHook, m_MicModel = TMicReceiverModels.TMicReceiverModelQ, m_ReceiverModel = TMicReceiverModels.TMicReceiverModelW, m_PowerMatrix = TPowerMatrix.TPowerMatrixNone };
            // Style 35 uses the ITE_AudionU1 style with the same Q/W pair and ClosedBTEEarHook
            // tubing as style 32.
            a_ProductStyleList.Add(aProductStyleInfo.Clone());

            // Aero9-RIC CZ 2.1
            aProductStyleInfo = new TProductStyleInfo { m_StyleIDs = new List<ushort> { 36 }, m_ProductID = TProductID.AERO9_RIC_CZ21, m_ManID = 14, m_BrandID = 0, m_Style = TInstrumentStyle.RIC_Aero, m_MicModel = TMicReceiverModels.TMicReceiverModelR, m_ReceiverModel = TMicReceiverModels.TMicReceiverModelM, m_PowerMatrix = TPowerMatrix.TPowerMatrixNone };
            // Style 36 uses the RIC_Aero style without setting tubing, with mic R and receiver M.
            a_ProductStyleList.Add(aProductStyleInfo.Clone());

            // Intuition RIC 6, the product of the catalogue on this chip (receiver as the Aero7-RIC)
            aProductStyleInfo = new TProductStyleInfo { m_StyleIDs = new List<ushort> { 37 }, m_ProductID = TProductID.prod_IntuitionRIC6, m_ManID = 14, m_BrandID = 0, m_Style = TInstrumentStyle.RIC, m_MicModel = TMicReceiverModels.TMicReceiverModelO, m_ReceiverModel = TMicReceiverModels.TMicReceiverModelV, m_PowerMatrix = TPowerMatrix.TPowerMatrixNone };
            a_ProductStyleList.Add(aProductStyleInfo.Clone());
        }

        /// <summary>
        /// Rebuilds only the memory list; the config and custom lists are left as the last
        /// Lib_UpdateProductStyleInfo call set them. The return value is the m_ParametersMemory
        /// field itself, so the caller and this instance share one list object.
        /// </summary>
        protected override TParameterList Lib_LoadMemoryParameters(TProductStyleInfo a_ProductStyleInfo)
        {
            // Update Parameters
            m_ParametersMemory = (TParameterList)SetMemoryParameters(a_ProductStyleInfo).Clone();
            // The extra product and style info is applied only after m_ParametersMemory has been
            // reassigned, so it acts on the newly built list.
            SetAdditionalProductInfo(a_ProductStyleInfo);
            SetAdditionalStyleInfo(a_ProductStyleInfo);

            // Indexes m_ParametersCustom, which this method does not rebuild. It therefore depends
            // on Lib_UpdateProductStyleInfo having built the custom list first.
            m_ParametersCustom["AdaptiveDir"].Update(); // Convert from old to new directional type and save to memory (So all format modes doesnt have to handle it)

            // Return memory version
            return m_ParametersMemory;
        }

        /// <summary>
        /// a_ProductStyle is passed directly to TProductStyleList's indexer. Whatever comes back
        /// goes to the overload below, where a null result is replaced with a default style.
        /// </summary>
        protected override TProductStyleInfo Lib_UpdateProductStyleInfo(TProductStyleList a_ProductStyleList, UInt16 a_ProductStyle)
        {
            TProductStyleInfo aProductStyleInfo = new TProductStyleInfo();

            aProductStyleInfo = a_ProductStyleList[a_ProductStyle];
            return Lib_UpdateProductStyleInfo(aProductStyleInfo);
        }

        /// <summary>
        /// When the input is not null, the same object is returned unchanged. When it is null, a
        /// default with PRODUCTID_NONE, the ITEMellon style and style ID 0 is built and returned;
        /// no entry in the catalogue uses style ID 0.
        /// </summary>
        protected override TProductStyleInfo Lib_UpdateProductStyleInfo(TProductStyleInfo a_ProductStyleInfo)
        {
            if (a_ProductStyleInfo == null)
            {
                a_ProductStyleInfo = new TProductStyleInfo
                {
                    m_ProductID = TProductID.PRODUCTID_NONE,
                    m_ManID = 14,
                    m_BrandID = 0,
                    m_Style = TInstrumentStyle.ITEMellon,
                    m_MicModel = TMicReceiverModels.TMicReceiverModelD,
                    m_ReceiverModel = TMicReceiverModels.TMicReceiverModelA,
                    m_StyleIDs = new List<ushort> { 0 }
                };
            }

            // Called before the parameter lists are rebuilt; any value it returns is not used
            // here.
            GetInstrumentStyleList();

            // Update Parameters
            m_ParametersMemory = (TParameterList)SetMemoryParameters(a_ProductStyleInfo).Clone();
            // Unlike Lib_LoadMemoryParameters, this path also rebuilds the config and custom lists
            // from the same style. Each list is stored as the result of Clone on whatever the
            // matching Set method returns.
            m_ParametersConfig = (TParameterList)SetConfigParameters(a_ProductStyleInfo).Clone();
            // Building the custom list here is what gives Lib_LoadMemoryParameters an
            // "AdaptiveDir" entry to update.
            m_ParametersCustom = (TParameterList)SetCustomParameters(a_ProductStyleInfo).Clone();
            // Runs after all three lists have been reassigned, so the extra product and style info
            // applies to the new lists.
            SetAdditionalProductInfo(a_ProductStyleInfo);
            SetAdditionalStyleInfo(a_ProductStyleInfo);

            // Return
            return a_ProductStyleInfo;
        }
    }
}
