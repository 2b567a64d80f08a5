/*
 * Builds an observable, fixed catalogue of six programming boxes that bindings can watch for
 * changes. Each constructor records the company setting and the permission collection, then fills
 * the list through CreateDefaultList, which delegates to RefreshList. RefreshList clears the
 * collection and re-adds every entry from scratch, so calling it again restores the defaults.
 */
using System.Collections.ObjectModel;

using JALTENIX.App.Customization;
using JALTENIX.App.Types;

namespace JALTENIX.Products.Specifications
{
    public class TProgBoxSpecificationList : ObservableCollection<TProgBoxSpecification>
    {
        /// <summary>
        /// Scratch reference that RefreshList reuses while it builds entries. Afterwards it points
        /// at the last box added and holds no other state.
        /// </summary>
        TProgBoxSpecification _ProgBox;
        public ObservableCollection<TAppPermissionType> PermissionTypeList { get; set; }

        TCustomCompany _CustomCompany = TCustomCompany.Unbranded;

        public TProgBoxSpecificationList(TCustomCompany aCustomCompany, ObservableCollection<TAppPermissionType> aPermissionList)
        {
            _CustomCompany = aCustomCompany;
            this.PermissionTypeList = aPermissionList;
            this.CreateDefaultList();
        }

        /// <summary>
        /// Without a permission list a new empty collection is assigned, so PermissionTypeList is
        /// not null after construction through either constructor.
        /// </summary>
        public TProgBoxSpecificationList(TCustomCompany aCustomCompany)
        {
            _CustomCompany = aCustomCompany;
            this.PermissionTypeList = new ObservableCollection<TAppPermissionType>();
            this.CreateDefaultList();
        }

        /// <summary>
        /// Chains to the company constructor with Unbranded, so this constructor also builds the
        /// default list.
        /// </summary>
        public TProgBoxSpecificationList() : this(TCustomCompany.Unbranded)
        {
        }

        public void CreateDefaultList()
        {
            this.RefreshList();
        }

        public void RefreshList()
        {
            // Clearing first stops repeated calls from duplicating entries. ObservableCollection
            // raises a Reset notification here and one Add notification per box below, and boxes
            // taken from the list earlier stay alive but are no longer members.
            this.Clear();

            // A new instance is needed before each entry because _ProgBox is shared; reassigning
            // properties on the same object would change the box already added and leave six
            // references to one box.
            _ProgBox = new TProgBoxSpecification();
            _ProgBox.Name = "HiPro Classic";
            _ProgBox.ID = TProgBoxID.HiProClassic;
            _ProgBox.ProgInterfaceType = TProgInterfaceType.HiPro;
            _ProgBox.ImageFilename = @"images/icons/icon-ProgBox-HiPro-Classic.jpg";
            // HiPro Classic is the only entry in this list marked as needing an adapter.
            _ProgBox.IsAdapterRequired = true;
            _ProgBox.IsLegacy = false;
            _ProgBox.IsVisible = true;
            this.Add(_ProgBox);

            _ProgBox = new TProgBoxSpecification();
            _ProgBox.Name = "HiPro (USB)";
            _ProgBox.ID = TProgBoxID.HiProUSB_v1;
            _ProgBox.ProgInterfaceType = TProgInterfaceType.HiPro;
            _ProgBox.ImageFilename = @"images/icons/icon-ProgBox-HiPro-USB-v1.jpg";
            _ProgBox.IsAdapterRequired = false;
            _ProgBox.IsLegacy = false;
            _ProgBox.IsVisible = true;
            this.Add(_ProgBox);

            _ProgBox = new TProgBoxSpecification();
            _ProgBox.Name = "HiPro 2 (USB)";
            _ProgBox.ID = TProgBoxID.HiProUSB_v2;
            _ProgBox.ProgInterfaceType = TProgInterfaceType.HiPro;
            _ProgBox.ImageFilename = @"images/icons/icon-ProgBox-HiPro-USB-v2.jpg";
            _ProgBox.IsAdapterRequired = false;
            _ProgBox.IsLegacy = false;
            _ProgBox.IsVisible = true;
            this.Add(_ProgBox);

            _ProgBox = new TProgBoxSpecification();
            _ProgBox.Name = "NOAHlink";
            _ProgBox.ID = TProgBoxID.NOAHlink;
            _ProgBox.ProgInterfaceType = TProgInterfaceType.NOAHlink;
            _ProgBox.ImageFilename = @"images/icons/icon-ProgBox-NOAHlink.jpg";
            _ProgBox.IsAdapterRequired = false;
            _ProgBox.IsLegacy = false;
            _ProgBox.IsVisible = true;
            // Exclusion lists are filled before Add. EMiniTec 2 below carries both the product
            // exclusion and the housing exclusion of the two boxes before it.
            _ProgBox.UnsupportedHousingIDs.Add(THousingID.BTE_Int);
            this.Add(_ProgBox);

            _ProgBox = new TProgBoxSpecification();
            _ProgBox.Name = "EMiniTec";
            _ProgBox.ID = TProgBoxID.EMiniTec_v1;
            _ProgBox.ProgInterfaceType = TProgInterfaceType.EMiniTec;
            _ProgBox.ImageFilename = @"images/icons/icon-ProgBox-EMiniTec-v1.jpg";
            _ProgBox.IsAdapterRequired = false;
            _ProgBox.IsLegacy = false;
            _ProgBox.IsVisible = true;
            _ProgBox.UnsupportedProductIDs.Add(TProductID.IO_4);
            this.Add(_ProgBox);

            _ProgBox = new TProgBoxSpecification();
            _ProgBox.Name = "EMiniTec 2";
            _ProgBox.ID = TProgBoxID.EMiniTec_v2;
            _ProgBox.ProgInterfaceType = TProgInterfaceType.EMiniTec;
            _ProgBox.ImageFilename = @"images/icons/icon-ProgBox-EMiniTec-v2.jpg";
            _ProgBox.IsAdapterRequired = false;
            _ProgBox.IsLegacy = false;
            _ProgBox.IsVisible = true;
            _ProgBox.UnsupportedProductIDs.Add(TProductID.IO_4);
            _ProgBox.UnsupportedHousingIDs.Add(THousingID.BTE_Int);
            this.Add(_ProgBox);
        }
    }
}
