/*
 * Defines the Audion8 chip's input-mux and product-style numbering and builds its product list.
 * That list holds one entry, Intuition 8 OTE. Its style ID is the numeric value of
 * TCircuitProdStyle.Arro12_OTE.
 */
using System.Collections.Generic;
using JALTENIX.App.Types;
using JALTENIX.Instrument.Circuit.Ellevel.Base;
using JALTENIX.App.Localization;

namespace JALTENIX.Instrument.Circuit.Ellevel.Audion8
{
    public partial class TAudion8 : TEllevelBase
    {
        #region Enumerations

        /// <summary>
        /// Members take default numbering, so FrontMic is 0 and Open2 is 15, sixteen values in all.
        /// </summary>
        private enum TInput_Mux
        {
            FrontMic, DAI, Telecoil, RearMic, FixedCardioid, FixedSuperCardioid,
            FixedHyperCardioid, AdaptiveCardioid, AdaptiveSuperCardioid,
            AdaptiveHyperCardioid, NoiseGenerator, FrontMic_Telecoil,
            FrontMic_DAI, FrontMic_NoiseGenerator, Open1, Open2
        }


        /// <summary>
        /// Values run on from Undefined = 0, so Arro12_OTE is 13 and Arro12_RIC is 14. After those,
        /// the explicit values restart the count: I12_MiniCIC = 20 makes I12_Super70 21, and
        /// IRIC12_RIC = 26 makes Octane_BTE 27.
        /// </summary>
        private enum TCircuitProdStyle
        {
            Undefined,
            I12_CIC, I12_CIC_Power,
            I12_MiniCanal, I12_MiniCanal_Power,
            I12_Canal, I12_Canal_Power,
            I12_HalfShell, I12_HalfShell_Power,
            I12_FullShell, I12_FullShell_Power,
            I12_Super60,
            I12_ezHear,
            Arro12_OTE, Arro12_RIC,
            I12_MiniCIC = 20,
            I12_Super70,
            IRIC12_RIC = 26,
            Octane_BTE,
            Shooter8_FullShell = 37
        } ;

        #endregion Enumerations

        /// <summary>
        /// The chip's catalogue: Intuition 8 OTE, the product of the catalogue on this chip, as an
        /// open fitting with a thin tube (the OTE style is not one the prescriptions know).
        /// </summary>
        protected override void Lib_CreateProductList(ref TProductStyleList a_ProductStyleList)
        {
            // Replaces whatever list the caller passed by ref, so any entries it held are
            // discarded.
            a_ProductStyleList = new TProductStyleList();
            CreateParametersAndHistoryList();
            // The cast stores the style as the ushort 13.
            a_ProductStyleList.Add(new TProductStyleInfo { m_StyleIDs = new List<ushort> { (ushort)TCircuitProdStyle.Arro12_OTE }, m_ProductID = TProductID.prod_Intuition8OTE, m_ManID = 14, m_BrandID = 0,
                m_Style = TInstrumentStyle.Open, m_MicModel = TMicReceiverModels.Undefined, m_ReceiverModel = TMicReceiverModels.OTE_ThinTube, m_Tubing = TTubingType.ThinTube });
        }


    }

}
