/*
 * Builds the list of housing specifications that a given custom company may see, and exposes it as
 * an observable collection. RefreshList empties the collection and then handles one housing at a
 * time. For each, it assigns a new specification to the shared _Housing field, appends product IDs
 * and styles through AddSupportedProducts and AddStyles, and lets AddIfVisible decide from
 * CustomCompany whether to add it. All three helpers act on whatever _Housing holds, so they must
 * run after the matching assignment and before the next one. The indexer then finds an entry by
 * housing ID.
 */
using System;
using System.Linq;
using System.Collections.ObjectModel;
using System.ComponentModel;
using JALTENIX.App.Types;
using JALTENIX.App.Customization;
using JALTENIX.App.Localization;

namespace JALTENIX.Products.Specifications
{
    /// <summary>
    /// Items keep the order in which RefreshList adds them. A housing that the company may not see
    /// is still built but never enters the collection.
    /// </summary>
    public class THousingSpecificationList : ObservableCollection<THousingSpecification>, INotifyPropertyChanged
    {
        /// <summary>
        /// This is the starting value of the company field and a member of most of the company sets
        /// below.
        /// </summary>
        private const TCustomCompany DefaultCompany = (TCustomCompany)1;

        /// <summary>
        /// These company sets are passed to AddIfVisible as the shown and hidden lists. They are
        /// static, shared by every instance, and only read through Contains. NoCompanies leaves one
        /// side empty, so that side never overrides the housing's own IsVisible.
        /// </summary>
        private static readonly TCustomCompany[] NoCompanies = new TCustomCompany[0];
        private static readonly TCustomCompany[] DefaultCompanyOnly = { DefaultCompany };
        private static readonly TCustomCompany[] PrimaryCompanies = { DefaultCompany, (TCustomCompany)8 };
        private static readonly TCustomCompany[] ExtendedCompanies = { DefaultCompany, (TCustomCompany)8, (TCustomCompany)24 };
        private static readonly TCustomCompany[] AllListedCompanies = { DefaultCompany, (TCustomCompany)8, (TCustomCompany)24, (TCustomCompany)22 };
        private static readonly TCustomCompany[] RestrictedCompanies = { (TCustomCompany)22 };
        private static readonly TCustomCompany[] LegacyRestrictedCompanies = { DefaultCompany, (TCustomCompany)8, (TCustomCompany)22 };

        /// <summary>
        /// Working specification that RefreshList fills in step by step. The three private helpers
        /// all read it, so it only has meaning during a refresh, and afterwards it still holds the
        /// last entry built.
        /// </summary>
        private THousingSpecification _Housing;

        /// <summary>
        /// AddIfVisible reads this during each refresh to choose which housings are listed.
        /// </summary>
        private TCustomCompany _CustomCompany = DefaultCompany;
        public THousingSpecification this[THousingID aHousingID]
        {
            // Returns null when no entry has the ID, which includes a housing filtered out for the
            // current company. SingleOrDefault throws InvalidOperationException if two entries
            // share the ID. The default list gives each entry its own ID, but items added later
            // through the collection could repeat one.
            get { return this.Where(n => n.ID == aHousingID).SingleOrDefault(); }
        }

        /// <summary>
        /// Setting this does not rebuild the collection; the new company only takes effect at the
        /// next RefreshList call.
        /// </summary>
        public TCustomCompany CustomCompany
        {
            get { return _CustomCompany; }
            set { _CustomCompany = value; }
        }


        public ObservableCollection<TAppPermissionType> PermissionTypeList { get; set; }

        /// <summary>
        /// Stores the company and the permission list before building, because AddIfVisible reads
        /// CustomCompany while the default list is created.
        /// </summary>
        public THousingSpecificationList(TCustomCompany aCustomCompany, ObservableCollection<TAppPermissionType> aPermissionList)
        {
            _CustomCompany = aCustomCompany;
            PermissionTypeList = aPermissionList;
           
            this.CreateDefaultList();
        }

        /// <summary>
        /// Supplies an empty permission collection, so PermissionTypeList is not null for callers
        /// of this overload.
        /// </summary>
        public THousingSpecificationList(TCustomCompany aCustomCompany) :
            this(aCustomCompany, new ObservableCollection<TAppPermissionType>())
        {
        }

        /// <summary>
        /// Delegates to RefreshList, so the first build and later rebuilds follow the same path.
        /// </summary>
        public void CreateDefaultList()
        {
            this.RefreshList();
        }

        /// <summary>
        /// May be called again at any time, for example after changing CustomCompany. The
        /// collection is cleared first, so entries are not duplicated across refreshes.
        /// </summary>
        public void RefreshList()
        {
            // Clear raises a reset notification to bound views, and each later Add raises its own
            // add notification.
            this.Clear();

            // The IsVisible set here is the default that AddIfVisible keeps when the company is in
            // neither of the sets passed to it.
            _Housing = new THousingSpecification
            {
                Name = string.Format("{0}", Resources.rsCustom),
                ID = THousingID.Custom_Shell,
                HousingFilename = "images/icons/icon-housing-custom.png",
                ProgrammerCable = TProgrammerCableType.Gray_4x,
                HousingProgPort = THousingProgPort.Custom,
                IsProgPortAdapterRequired = false,
                Notes = string.Empty,
                IsLegacy = false,
                IsVisible = true
            };
            // The helpers cast these integers to product and style enum values, and the casts do
            // not check that a value is defined.
            AddSupportedProducts(35, 51, 74, 96, 32, 36, 33, 52, 71, 59, 79, 78, 54, 58, 55, 53, 94, 64, 80, 105);
            AddStyles(1, 2, 3, 4, 5, 6, 7, 14);
            // Worked example: company 22 is in the hidden set, so this housing is skipped. Company
            // 8 is in the shown set, so it is added. A company in neither set keeps IsVisible true
            // and is also added.
            AddIfVisible(ExtendedCompanies, RestrictedCompanies);

            _Housing = new THousingSpecification
            {
                Name = string.Format("{0} ({1})", Resources.rsCIC, Resources.rsStock),
                ID = THousingID.IIC_Cue,
                HousingFilename = "images/icons/icon-housing-instafit-beige.png",
                ProgrammerCable = TProgrammerCableType.Black_5x_BatteryDoorConnector,
                HousingProgPort = THousingProgPort.BatteryDoor,
                IsProgPortAdapterRequired = false,
                Notes = string.Empty,
                IsLegacy = false,
                IsVisible = true
            };
            AddSupportedProducts(74);
            AddStyles(1);
            AddIfVisible(PrimaryCompanies, RestrictedCompanies);

            _Housing = new THousingSpecification
            {
                Name = string.Format("{0} ({1})", Resources.rsCIC, Resources.rsStock),
                ID = THousingID.CIC_InstaFIT,
                HousingFilename = "images/icons/icon-housing-instafit-beige.png",
                ProgrammerCable = TProgrammerCableType.Gray_4x_BatteryDoorConnector,
                HousingProgPort = THousingProgPort.BatteryDoor,
                IsProgPortAdapterRequired = false,
                Notes = string.Empty,
                IsLegacy = false,
                IsVisible = true
            };
            AddSupportedProducts(129, 74, 71);
            AddStyles(2);
            AddIfVisible(PrimaryCompanies, RestrictedCompanies);

            _Housing = new THousingSpecification
            {
                Name = string.Format("{0} ({1})", Resources.rsCanal, Resources.rsStock),
                ID = THousingID.Canal_Stock,
                HousingFilename = "images/icons/icon-housing-instafit-beige.png",
                ProgrammerCable = TProgrammerCableType.None,
                HousingProgPort = THousingProgPort.Trimmer,
                IsProgPortAdapterRequired = false,
                Notes = string.Empty,
                IsLegacy = false,
                IsVisible = false
            };
            AddStyles(4);
            AddIfVisible(NoCompanies, LegacyRestrictedCompanies);

            _Housing = new THousingSpecification
            {
                Name = string.Format("{0}", Resources.rsOTE),
                ID = THousingID.OTE_v1,
                HousingFilename = "images/icons/icon-housing-sparo-open.png",
                ProgrammerCable = TProgrammerCableType.Gray_4x,
                HousingProgPort = THousingProgPort.Flexstrip,
                IsProgPortAdapterRequired = false,
                Notes = string.Empty,
                IsLegacy = false,
                IsVisible = true
            };
            AddSupportedProducts(60, 76, 77, 56, 61, 97, 70);
            AddStyles(12, 8);
            AddIfVisible(PrimaryCompanies, RestrictedCompanies);

            _Housing = new THousingSpecification
            {
                Name = string.Format("{0}", Resources.rsOTE),
                ID = THousingID.OTE_v2,
                HousingFilename = "images/icons/icon-housing-flx.png",
                ProgrammerCable = TProgrammerCableType.Black_5x,
                HousingProgPort = THousingProgPort.Port,
                IsProgPortAdapterRequired = false,
                Notes = "Products manufactured before Sep 2013 require GRAY cables. Products starting Sep 2013 (with serial num 13-1256xx or higher) require BLACK cables.",
                IsLegacy = false,
                IsVisible = true
            };
            AddSupportedProducts(130, 65, 85, 100, 98, 86);
            AddStyles(12, 8);
            AddIfVisible(ExtendedCompanies, RestrictedCompanies);

            _Housing = new THousingSpecification
            {
                Name = string.Format("{0}", Resources.rsOTE),
                ID = THousingID.OTE_v3,
                HousingFilename = "images/icons/icon-housing-nve.png",
                ProgrammerCable = TProgrammerCableType.Black_5x,
                HousingProgPort = THousingProgPort.Flexstrip,
                IsProgPortAdapterRequired = false,
                Notes = string.Empty,
                IsLegacy = true,
                IsVisible = false
            };
            AddSupportedProducts(72, 73);
            AddStyles(12);
            AddIfVisible(NoCompanies, LegacyRestrictedCompanies);

            _Housing = new THousingSpecification
            {
                Name = Resources.rsOTE,
                ID = THousingID.OTE_v4,
                HousingFilename = "images/icons/icon-housing-arro-open.png",
                ProgrammerCable = TProgrammerCableType.Black_5x,
                HousingProgPort = THousingProgPort.Flexstrip,
                IsProgPortAdapterRequired = true,
                Notes = string.Empty,
                IsLegacy = false,
                IsVisible = false
            };
            AddSupportedProducts(128, 114, 115, 116);
            AddStyles(12);
            // This housing starts hidden and only the default company is in the shown set, so only
            // that company gets it. Every other company falls through both checks and keeps false.
            AddIfVisible(DefaultCompanyOnly, NoCompanies);

            _Housing = new THousingSpecification
            {
                Name = string.Format("{0}", Resources.rsRIC),
                ID = THousingID.RIC_v1,
                HousingFilename = "images/icons/icon-housing-nve.png",
                ProgrammerCable = TProgrammerCableType.Gray_4x,
                HousingProgPort = THousingProgPort.Flexstrip,
                IsProgPortAdapterRequired = false,
                Notes = string.Empty,
                IsLegacy = true,
                IsVisible = false
            };
            AddSupportedProducts(68, 67, 69);
            AddStyles(10);
            AddIfVisible(NoCompanies, LegacyRestrictedCompanies);

            _Housing = new THousingSpecification
            {
                Name = string.Format("{0}", Resources.rsRIC),
                ID = THousingID.RIC_v2,
                HousingFilename = "images/icons/icon-housing-cue-mric.png",
                ProgrammerCable = TProgrammerCableType.Black_5x,
                HousingProgPort = THousingProgPort.Flexstrip,
                IsProgPortAdapterRequired = false,
                Notes = string.Empty,
                IsLegacy = true,
                IsVisible = false
            };
            AddSupportedProducts(74);
            AddStyles(10);
            AddIfVisible(NoCompanies, LegacyRestrictedCompanies);

            _Housing = new THousingSpecification
            {
                Name = string.Format("{0}", Resources.rsRIC),
                ID = THousingID.RIC_v3,
                HousingFilename = "images/icons/icon-housing-iric.png",
                ProgrammerCable = TProgrammerCableType.Black_5x,
                HousingProgPort = THousingProgPort.Flexstrip,
                IsProgPortAdapterRequired = false,
                Notes = string.Empty,
                IsLegacy = false,
                IsVisible = true
            };
            AddSupportedProducts(68, 67, 69, 72, 73, 84, 95, 95, 82);
            AddStyles(10);
            AddIfVisible(ExtendedCompanies, RestrictedCompanies);

            _Housing = new THousingSpecification
            {
                Name = Resources.rsRIC,
                ID = THousingID.RIC_v4,
                HousingFilename = "images/icons/icon-housing-arro-ric.png",
                ProgrammerCable = TProgrammerCableType.Black_5x,
                HousingProgPort = THousingProgPort.Flexstrip,
                IsProgPortAdapterRequired = true,
                Notes = string.Empty,
                IsLegacy = false,
                IsVisible = false
            };
            AddSupportedProducts(118, 119, 120);
            AddStyles(10);
            AddIfVisible(DefaultCompanyOnly, NoCompanies);

            _Housing = new THousingSpecification
            {
                Name = string.Format("{0}", Resources.rsBTE),
                ID = THousingID.BTE_Classic,
                HousingFilename = "images/icons/icon-housing-bte-classic.png",
                ProgrammerCable = TProgrammerCableType.Gray_4x,
                HousingProgPort = THousingProgPort.Port,
                IsProgPortAdapterRequired = false,
                Notes = string.Empty,
                IsLegacy = false,
                IsVisible = true
            };
            AddSupportedProducts(63, 87, 43, 42, 81, 44, 99, 125);
            AddStyles(8);
            // The hidden set is empty and IsVisible starts true, so this housing is listed for
            // every company, not only the four in the shown set.
            AddIfVisible(AllListedCompanies, NoCompanies);

            _Housing = new THousingSpecification
            {
                Name = string.Format("{0}", Resources.rsBTE),
                ID = THousingID.BTE_Euro,
                HousingFilename = "images/icons/icon-housing-bte-euro.png",
                ProgrammerCable = TProgrammerCableType.Black_5x,
                HousingProgPort = THousingProgPort.Flexstrip,
                IsProgPortAdapterRequired = true,
                Notes = string.Empty,
                IsLegacy = false,
                IsVisible = true
            };
            AddStyles(8);
            AddIfVisible(ExtendedCompanies, RestrictedCompanies);

            _Housing = new THousingSpecification
            {
                Name = string.Format("{0}", Resources.rsBTE),
                ID = THousingID.BTE_Int,
                HousingFilename = "images/icons/icon-housing-bte-int.png",
                ProgrammerCable = TProgrammerCableType.Gray_4x,
                HousingProgPort = THousingProgPort.Port,
                IsProgPortAdapterRequired = false,
                Notes = string.Empty,
                IsLegacy = false,
                IsVisible = true
            };
            AddSupportedProducts(58);
            AddStyles(8);
            AddIfVisible(ExtendedCompanies, RestrictedCompanies);

            _Housing = new THousingSpecification
            {
                Name = string.Format("{0} ({1})", Resources.rsBTE, Resources.rsSuperPower),
                ID = THousingID.BTE_SuperPower,
                HousingFilename = "images/icons/icon-housing-octane.png",
                ProgrammerCable = TProgrammerCableType.Black_5x_StraightConnector,
                HousingProgPort = THousingProgPort.Port,
                IsProgPortAdapterRequired = false,
                Notes = string.Empty,
                IsLegacy = false,
                IsVisible = true
            };
            AddSupportedProducts(101, 112, 93, 92, 103);
            AddStyles(8);
            AddIfVisible(ExtendedCompanies, RestrictedCompanies);

            _Housing = new THousingSpecification
            {
                Name = Resources.rsOTE,
                ID = THousingID.OTE_v5,
                HousingFilename = "images/icons/icon-housing-ote-lumen.png",
                ProgrammerCable = TProgrammerCableType.Black_5x_StraightConnector,
                HousingProgPort = THousingProgPort.Port,
                IsProgPortAdapterRequired = false,
                Notes = string.Empty,
                IsLegacy = false,
                IsVisible = true
            };
            AddSupportedProducts(127, 134, 135);
            AddStyles(12);
            // This follows the same pattern with a single shown company: IsVisible already starts
            // true and nothing is hidden, so every company gets this entry.
            AddIfVisible(DefaultCompanyOnly, NoCompanies);
        }

        /// <summary>
        /// Appends to the product list of the current _Housing. Housings that skip this call, or
        /// call it with no arguments, gain no product IDs here.
        /// </summary>
        private void AddSupportedProducts(params int[] aProductIDs)
        {
            foreach (int productID in aProductIDs)
            {
                _Housing.SupportedProductIDs.Add((TProductID)productID);
            }
        }

        /// <summary>
        /// Appends style values to the current _Housing in the order given; for example,
        /// AddStyles(12, 8) adds style 12 and then style 8.
        /// </summary>
        private void AddStyles(params int[] aStyles)
        {
            foreach (int style in aStyles)
            {
                _Housing.Styles.Add((TInstrumentStyle)style);
            }
        }

        /// <summary>
        /// Settles visibility for the current _Housing in priority order. The shown set wins over
        /// the hidden set, and a company in neither keeps the value from the initializer. Only
        /// visible housings are added, so hidden ones never reach the collection or the indexer.
        /// </summary>
        private void AddIfVisible(TCustomCompany[] aShownFor, TCustomCompany[] aHiddenFor)
        {
            // A company listed in both sets would be shown, because this check comes first. None
            // of the set pairs used in RefreshList overlap.
            if (aShownFor.Contains(CustomCompany))
            {
                _Housing.IsVisible = true;
            }
            else if (aHiddenFor.Contains(CustomCompany))
            {
                _Housing.IsVisible = false;
            }

            // Any entry that reaches the collection has IsVisible true, whichever branch set it.
            if (_Housing.IsVisible)
            {
                this.Add(_Housing);
            }
        }
    }
}
