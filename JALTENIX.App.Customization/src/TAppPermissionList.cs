using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;

namespace JALTENIX.App.Customization
{
    /// <summary>
    /// Every permission kind, each with the code stored for it in the registry under the maker's
    /// name, AppName and AppVersion. A kind is granted only while its code passes the registration check.
    /// </summary>
    public class TAppPermissionList : ObservableCollection<TAppPermission>
    {
        public TAppPermissionList()
        {
            this.AppName = TAppPermissionTools.DefaultAppName;
            this.AppVersion = TAppPermissionTools.DefaultAppVersion;
            this.ResetPermissions(false);
        }

        public string AppName { get; private set; }

        public string AppVersion { get; private set; }

        /// <summary>
        /// Returns null for a kind that is not in the list.
        /// </summary>
        public TAppPermission this[TAppPermissionType aPermissionType]
        {
            get { return this.FirstOrDefault(n => n.Type == aPermissionType); }
        }

        /// <summary>
        /// One entry per kind except Undefined, in enum order (so DispenserMode comes first), with no
        /// code stored.
        /// </summary>
        public void CreateDefaultList()
        {
            this.Clear();
            foreach (TAppPermissionType type in Enum.GetValues(typeof(TAppPermissionType)))
            {
                if (type != TAppPermissionType.Undefined)
                {
                    this.Add(new TAppPermission(type));
                }
            }
        }

        /// <summary>
        /// Rebuilds the list from the registry. With aClearRegistry the stored entries are removed
        /// first, so every kind is left without a code.
        /// </summary>
        public void ResetPermissions(bool aClearRegistry)
        {
            if (aClearRegistry)
            {
                TAppPermissionTools.RestoreActivePermissionList(new List<TAppPermissionType>());
            }
            this.CreateDefaultList();
            foreach (TAppPermission perm in this)
            {
                perm.Hash = TAppPermissionTools.ReadRegistryValue(perm.Type, TAppPermissionTools.DefaultCompany, this.AppName, this.AppVersion);
            }
        }

        /// <summary>
        /// A code is stored only once the registration check accepts it. That check refuses every
        /// code here, so this returns false and stores nothing.
        /// </summary>
        public bool ActivatePermission(string aCode)
        {
            return TAppPermissionTools.IsRegistrationCodeValid(aCode);
        }

        public bool IsValid(TAppPermissionType aPermissionType)
        {
            TAppPermission perm = this[aPermissionType];
            return (perm != null) && perm.Active;
        }

        /// <summary>
        /// The kinds currently granted, handed to the product lists to decide what they show.
        /// </summary>
        public ObservableCollection<TAppPermissionType> GetAvailablePermissionTypeList()
        {
            return new ObservableCollection<TAppPermissionType>(this.Where(n => n.Active).Select(n => n.Type));
        }
    }
}
