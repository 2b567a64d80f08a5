/*
 * Builds the product catalogue in two passes: RefreshList empties the list and adds one hard-coded
 * TProductSpecification per product, then loops over every entry and overwrites its IsVisible. An
 * initializer's IsVisible is therefore only an input to that loop. The loop reads it once and
 * replaces it with the combined result of company housings, legacy status and preview permission.
 * The housing list and the preview flag both come from CustomCompany and PermissionTypeList as
 * they are at call time, so the catalogue reflects those values only as they stood when
 * RefreshList last ran.
 */
using System.Collections.Generic;
using System.Linq;

using JALTENIX.App.Customization;
using JALTENIX.App.Types;

namespace JALTENIX.Products.Specifications
{
    public partial class TProductSpecificationList : List<TProductSpecification>
    {
        /// <summary>
        /// Rebuilds the catalogue from scratch, so calling it again never duplicates entries. Every
        /// product is listed, so a detected instrument can always be looked up by its ID; IsVisible
        /// tells whether CustomCompany offers it: one of its housings must be visible for the
        /// company (THousingSpecificationList) and support the product. An entry built with
        /// IsVisible = false is a product not yet released, shown only with the NewProductPreview
        /// permission; legacy products are never shown.
        /// </summary>
        public void RefreshList()
        {
            // Any entry added to the list from elsewhere is discarded too, since only the literals
            // below are put back.
            this.Clear();

            // Built once per call and indexed by THousingID in the loop below, where a null result
            // means that housing is not offered to the company.
            THousingSpecificationList housings = new THousingSpecificationList(CustomCompany, PermissionTypeList);
            // A null PermissionTypeList counts as having no permissions, so preview entries stay
            // hidden instead of the Contains call throwing.
            bool isPreviewAllowed = PermissionTypeList != null && PermissionTypeList.Contains(TAppPermissionType.NewProductPreview);

            // Cue names two HousingIDs, so it is offered when either IIC_Cue or Custom_Shell is
            // visible and lists prod_Cue among its supported products; Housing and Housings name
            // only Instafit and play no part in visibility.
            Add(new TProductSpecification { Name = "Cue", ProductID = TProductID.prod_Cue, CircuitFamily = "Audion", CircuitID = TCircuitID.Audion4,
                Channels = 4, TechnologyLevel = TTechnologyLevelType.Entry, BatterySize = TBatterySize.Size10AYellow, IsStockProduct = true,
                Housing = THousingType.Instafit, Housings = new[] { THousingType.Instafit }, HousingIDs = new[] { THousingID.IIC_Cue, THousingID.Custom_Shell },
                Styles = new List<TInstrumentStyle> { TInstrumentStyle.MiniCIC, TInstrumentStyle.CIC },
                HousingFilename = "images/icons/icon-housing-instafit-beige.png", ProgrammerCable = TProgrammerCableType.Black_5x_BatteryDoorConnector });

            Add(new TProductSpecification { Name = "Intuition 4", ProductFamily = "Intuition", ProductID = TProductID.prod_Intuition4, CircuitFamily = "Audion", CircuitID = TCircuitID.Audion4,
                Channels = 4, TechnologyLevel = TTechnologyLevelType.Mid, BatterySize = TBatterySize.Multiple,
                Housing = THousingType.Custom, Housings = new[] { THousingType.Custom }, HousingIDs = new[] { THousingID.Custom_Shell },
                Styles = new List<TInstrumentStyle> { TInstrumentStyle.CIC, TInstrumentStyle.Canal, TInstrumentStyle.HalfShell, TInstrumentStyle.FullShell },
                HousingFilename = "images/icons/icon-housing-custom.png", ProgrammerCable = TProgrammerCableType.Gray_4x });

            // Sparo 4 and Flx 4 share the OTE312 housing type but differ in HousingID (OTE_v1,
            // OTE_v2), so a company can be offered one without the other.
            Add(new TProductSpecification { Name = "Sparo 4", ProductFamily = "Sparo", ProductID = TProductID.prod_Sparo4, CircuitFamily = "Spin", CircuitID = TCircuitID.Spin,
                Channels = 4, TechnologyLevel = TTechnologyLevelType.Entry, BatterySize = TBatterySize.Size312Brown,
                Housing = THousingType.OTE312, Housings = new[] { THousingType.OTE312 }, HousingIDs = new[] { THousingID.OTE_v1 },
                Styles = new List<TInstrumentStyle> { TInstrumentStyle.OTE, TInstrumentStyle.BTE },
                HousingFilename = "images/icons/icon-housing-sparo-open.png", ProgrammerCable = TProgrammerCableType.Gray_4x });

            Add(new TProductSpecification { Name = "Flx 4", ProductFamily = "Flx", ProductID = TProductID.prod_Flx4, CircuitFamily = "Spin", CircuitID = TCircuitID.SpinNR,
                Channels = 4, TechnologyLevel = TTechnologyLevelType.Mid, BatterySize = TBatterySize.Size312Brown,
                Housing = THousingType.OTE312, Housings = new[] { THousingType.OTE312 }, HousingIDs = new[] { THousingID.OTE_v2 },
                Styles = new List<TInstrumentStyle> { TInstrumentStyle.OTE, TInstrumentStyle.BTE },
                HousingFilename = "images/icons/icon-housing-flx.png", ProgrammerCable = TProgrammerCableType.Black_5x });

            // The only entry that sets AdaptiveDirectionalChannels and NumberOfMicrophones; every
            // other entry keeps those properties' defaults.
            Add(new TProductSpecification { Name = "Intuition RIC 6", ProductFamily = "Intuition RIC", ProductID = TProductID.prod_IntuitionRIC6, CircuitFamily = "Audion", CircuitID = TCircuitID.Audion6,
                Channels = 6, TechnologyLevel = TTechnologyLevelType.Premium, BatterySize = TBatterySize.Size312Brown, AdaptiveDirectionalChannels = 6, NumberOfMicrophones = 2,
                Housing = THousingType.RIC312, Housings = new[] { THousingType.RIC312 }, HousingIDs = new[] { THousingID.RIC_v3 },
                Styles = new List<TInstrumentStyle> { TInstrumentStyle.RIC },
                HousingFilename = "images/icons/icon-housing-iric.png", ProgrammerCable = TProgrammerCableType.Black_5x });

            // Same BTE housing type as Octane 12 below, but its visibility follows the BTE_Classic
            // housing ID alone.
            Add(new TProductSpecification { Name = "BTE 478P", ProductFamily = "BTE", ProductID = TProductID.prod_BTE478P, CircuitFamily = "Essential", CircuitID = TCircuitID.Essential,
                Channels = 4, TechnologyLevel = TTechnologyLevelType.Entry, BatterySize = TBatterySize.Size13Orange,
                Housing = THousingType.BTE, Housings = new[] { THousingType.BTE }, HousingIDs = new[] { THousingID.BTE_Classic },
                Styles = new List<TInstrumentStyle> { TInstrumentStyle.BTE },
                HousingFilename = "images/icons/icon-housing-bte-classic.png", ProgrammerCable = TProgrammerCableType.Gray_4x });

            Add(new TProductSpecification { Name = "Octane 12", ProductFamily = "Octane", ProductID = TProductID.prod_Octane12, CircuitFamily = "Ethos", CircuitID = TCircuitID.Ethos,
                Channels = 12, TechnologyLevel = TTechnologyLevelType.Premium, BatterySize = TBatterySize.Size675Blue,
                Housing = THousingType.BTE, Housings = new[] { THousingType.BTE }, HousingIDs = new[] { THousingID.BTE_SuperPower },
                Styles = new List<TInstrumentStyle> { TInstrumentStyle.BTE },
                HousingFilename = "images/icons/icon-housing-octane.png", ProgrammerCable = TProgrammerCableType.Black_5x_StraightConnector });

            // Not yet released: IsVisible = false makes it a preview product.
            Add(new TProductSpecification { Name = "Intuition 8 OTE", ProductFamily = "Intuition OTE", ProductID = TProductID.prod_Intuition8OTE, CircuitFamily = "Audion", CircuitID = TCircuitID.Audion8,
                Channels = 8, TechnologyLevel = TTechnologyLevelType.Premium, BatterySize = TBatterySize.Size312Brown, IsVisible = false,
                Housing = THousingType.Lumen312, Housings = new[] { THousingType.Lumen312 }, HousingIDs = new[] { THousingID.OTE_v5 },
                Styles = new List<TInstrumentStyle> { TInstrumentStyle.OTE },
                HousingFilename = "images/icons/icon-housing-ote-lumen.png", ProgrammerCable = TProgrammerCableType.Black_5x_StraightConnector });

            // Only a property of each entry changes, so enumerating the list while updating it
            // leaves the list's contents unaltered.
            foreach (TProductSpecification spec in this)
            {
                // Any is false when an entry names no HousingIDs, so such a product is never
                // visible; the indexer is read twice per ID, once for the null test and once for
                // its supported IDs.
                bool isOffered = spec.HousingIDs.Any(id => housings[id] != null && housings[id].SupportedProductIDs.Contains(spec.ProductID));
                // Legacy status overrides everything, and an unreleased entry also needs
                // isPreviewAllowed. Take Intuition 8 OTE with OTE_v5 visible and supporting
                // prod_Intuition8OTE, and assume the entry is not legacy: isOffered is true and
                // IsVisible is false, so the result equals isPreviewAllowed. An entry whose
                // IsVisible was already true gets true whatever the permissions, provided it is
                // offered and not legacy.
                spec.IsVisible = isOffered && !spec.IsLegacy && (spec.IsVisible || isPreviewAllowed);
            }
        }
    }
}
