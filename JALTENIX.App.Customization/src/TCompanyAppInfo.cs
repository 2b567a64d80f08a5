/*
 * Pairs one brand record with one application identity so a list can keep both per brand. The
 * constructor gives each part a fresh default object, and the setters replace those references.
 */
namespace JALTENIX.App.Customization
{
    public class TCompanyAppInfo
    {
        private TCompanyInfo _CompanyInfo;
        private TAppInfo _AppInfo;

        /// <summary>
        /// Both parts start as the Welnedor defaults until they are overwritten.
        /// </summary>
        public TCompanyAppInfo() 
        { 
            this._CompanyInfo = new TCompanyInfo();
            this._AppInfo = new TAppInfo();
        }

        public TCompanyInfo CompanyInfo
        {
            get { return this._CompanyInfo; }
            set { this._CompanyInfo = value; }
        }

        public TAppInfo AppInfo
        {
            get { return this._AppInfo; }
            set { this._AppInfo = value; }
        }
    }
}
