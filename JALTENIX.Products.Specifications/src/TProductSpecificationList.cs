/*
 * Holds product specifications that can be looked up by product ID, along with the company and
 * permission types they were built for. Both constructors store these settings first and then fill
 * the list through CreateDefaultList, which calls RefreshList.
 */
using JALTENIX.App.Customization;
using JALTENIX.App.Localization;
using JALTENIX.App.Logging;
using JALTENIX.App.Types;
using System;
using System.CodeDom;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Runtime.Remoting.Lifetime;
using System.Security.Permissions;
using System.Security.Policy;
using System.Windows;
using JALTENIX.App.Tools;

namespace JALTENIX.Products.Specifications
{
    public partial class TProductSpecificationList : List<TProductSpecification>
    {
        private TCustomCompany _CustomCompany = TCustomCompany.DRAVARIX;

        // The indexer returns the 'Product Specification' by using the 'Product ID' for the key.
        public TProductSpecification this[TProductID aProductID]
        {
            get
            {
                // SingleOrDefault gives the default value when no entry has the ID, and throws if
                // two entries share it.
                return (from n in this where n.ProductID == aProductID select n).SingleOrDefault();
            }
        }

        public TCustomCompany CustomCompany
        {
            get { return _CustomCompany; }
            set { _CustomCompany = value; }
        }

        public ObservableCollection<TAppPermissionType> PermissionTypeList { get; set; }

        /// <summary>
        /// The company and permissions are assigned before CreateDefaultList runs, so the refresh
        /// starts with them already in place.
        /// </summary>
        public TProductSpecificationList(TCustomCompany aCustomCompany, ObservableCollection<TAppPermissionType> aPermissionList) : base()
        {
            _CustomCompany = aCustomCompany;
            PermissionTypeList = aPermissionList;
            CreateDefaultList();
        }

        /// <summary>
        /// Passes an empty collection rather than null, so PermissionTypeList is always set after
        /// this constructor.
        /// </summary>
        public TProductSpecificationList(TCustomCompany aCustomCompany) :
            this(aCustomCompany, new ObservableCollection<TAppPermissionType>()){}

        public void CreateDefaultList()
        {
            try
            {
                RefreshList();
            }
            catch (Exception Ex)
            {
                // The exception is logged and shown but not rethrown, so construction still
                // completes with whatever RefreshList left in the list.
                TAppLog.LogException("TProductSpecificationList.CreateDefaultList", Ex, "JALTENIX.Log.txt");
                MessageBox.Show(Ex.Message, "TProductSpecificationList.CreateDefaultList() Exception", MessageBoxButton.OK, MessageBoxImage.Error);
            }
        }
    }
}
