using JALTENIX.App.Localization;

namespace JALTENIX.App.Customization
{
    /// <summary>
    /// One permission kind with the registration code stored for it. The permission counts only
    /// while that code is one the maker's registration service issues.
    /// </summary>
    public class TAppPermission
    {
        public TAppPermission(TAppPermissionType aPermissionType, string aHash = "")
        {
            this.Type = aPermissionType;
            this.Hash = aHash;
        }

        public TAppPermissionType Type { get; private set; }

        /// <summary>
        /// The value stored in the registry for this kind, empty when none is stored.
        /// </summary>
        public string Hash { get; internal set; }

        /// <summary>
        /// The stored registration code. Nothing here makes a code: codes come only from the maker's
        /// registration service.
        /// </summary>
        public string Code
        {
            get { return this.Hash; }
        }

        /// <summary>
        /// True only when the stored code passes the registration check, which refuses every code here.
        /// </summary>
        public bool Active
        {
            get { return TAppPermissionTools.IsRegistrationCodeValid(this.Hash); }
        }

        public string DisplayValue
        {
            get { return GetDisplayValue(this.Type); }
        }

        /// <summary>
        /// The localized name of a kind. Undefined gives an empty string; kinds without a localized
        /// name give their enum name.
        /// </summary>
        public static string GetDisplayValue(TAppPermissionType aPermissionType)
        {
            switch (aPermissionType)
            {
                case TAppPermissionType.Undefined: return string.Empty;
                case TAppPermissionType.DispenserMode: return Resources.rsDispenser;
                case TAppPermissionType.NewProductPreview: return Resources.rsNewProductPreview;
                case TAppPermissionType.TemporaryUnlock: return Resources.rsTemporaryUnlock;
                case TAppPermissionType.ModuleMode: return Resources.rsModuleMode;
                case TAppPermissionType.FactoryMode: return Resources.rsFactoryMode;
                case TAppPermissionType.ExclusiveMode: return Resources.rsExclusiveMode;
                case TAppPermissionType.DevMode: return Resources.rsDevMode;
                case TAppPermissionType.FactoryBuildMode: return Resources.rsFactoryBuildMode;
                case TAppPermissionType.RegionOverride: return Resources.rsRegionOverride;
                default: return aPermissionType.ToString();
            }
        }

        /// <summary>
        /// The options page lists the permissions without an item template, so this is the text shown.
        /// </summary>
        public override string ToString()
        {
            return this.DisplayValue;
        }
    }
}
