namespace JALTENIX.App.Customization
{
    using JALTENIX.App.Localization;
    using JALTENIX.App.Logging;
    using JALTENIX.App.Tools;
    using JALTENIX.App.Types;
    using System;
    using System.IO;
    using System.Windows.Forms;

    public class TAppCustomization
    {
        /// <summary>
        /// Current brand record. SetAppInfo reads its Code, ShortName and Name, so it must be
        /// assigned before SetAppInfo runs.
        /// </summary>
        private TCompanyInfo _Company;
        /// <summary>
        /// Created once in the constructor and never replaced. SetAppInfo writes into this same
        /// instance, so a reference obtained earlier from Application sees later changes.
        /// </summary>
        private TAppInfo _Application;
        private string m_Data = string.Empty;

        public TAppCustomization()
        {
            // The new list already holds the default catalogue, filled by its own constructor, so
            // RetrieveCompany can find brands right away.
            this.Companies = new TCompanyInfoList();
            this._Company = new TCompanyInfo();
            this._Application = new TAppInfo();
            // Runs after both fields exist, because SetAppInfo dereferences _Company and
            // _Application. The default TCompanyInfo carries code Welnedor, so the empty name
            // selects ezFIT.
            this.SetAppInfo("", "");
        }

        public void Display()
        {
            // Shows the full type name from the inherited object.ToString, a blank line, and then
            // the company and application blocks from Str. The text appears in a modal message box
            // with an empty caption.
            MessageBox.Show(this.ToString() + Environment.NewLine + Environment.NewLine + this.Str(), "");
        }

        public TCustomCompany DecryptCompanyCode(string anEncryptedCompanyCode)
        {
            string aStr = JALTENIX.App.Tools.Crypto.Decrypt(anEncryptedCompanyCode);
            // This Enum.Parse overload is case-sensitive. It throws ArgumentException when the
            // decrypted text names no TCustomCompany member, and a numeric string is accepted and
            // cast even if no member has that value.
            return (TCustomCompany)Enum.Parse(typeof(TCustomCompany), aStr);
        }

        public string DecryptCompanyname(string anEncryptedCompanyName)
        {
            return JALTENIX.App.Tools.Crypto.Decrypt(anEncryptedCompanyName);
        }

        public void DecodeFile()
        {
        }

        public string EncryptCompanyCode()
        {
            // Encrypts the enum member name, for example "ZalviTor", which is the form
            // DecryptCompanyCode parses back.
            return JALTENIX.App.Tools.Crypto.Encrypt(this.Company.Code.ToString());
        }

        public string EncryptCompanyCode(TCustomCompany aCompanyCode)
        {
            return JALTENIX.App.Tools.Crypto.Encrypt(aCompanyCode.ToString());
        }

        public string EncryptCompanyName()
        {
            return JALTENIX.App.Tools.Crypto.Encrypt(this.Company.Name);
        }

        public string EncryptCompanyName(string aCompanyName)
        {
            return JALTENIX.App.Tools.Crypto.Encrypt(aCompanyName);
        }

        public void LoadFromASCIIFile(string Filename)
        {
        }

        public void LoadFromFile(string filename)
        {
        }

        public void RetrieveCompany(string anEncryptedCompanyCode)
        {
            // If decryption or parsing throws, the exception propagates before the list is
            // searched, so Company stays as it was.
            TCustomCompany custom = this.DecryptCompanyCode(anEncryptedCompanyCode);
            this.RetrieveCompany(custom);
        }

        public void RetrieveCompany(TCustomCompany aCustomCompanyCode)
        {
            TCustomCompany company = aCustomCompanyCode;
            // Linear search: the first entry with a matching code wins. When nothing matches,
            // Company and the application strings are left unchanged.
            foreach (TCompanyInfo info in this.Companies)
            {
                if (info.Code == company)
                {
                    // Assigns through the Company setter rather than the field, so SetAppInfo
                    // recomputes the strings for the new brand. The list entry itself is stored,
                    // not a copy.
                    this.Company = info;
                    break;
                }
            }
        }

        public void RunUnitTest()
        {
            this.WriteToLog();
            this.LoadFromASCIIFile(Path.GetTempPath() + "ezfit.cfg");
            this.WriteToLog();
        }

        /// <summary>
        /// An empty AppName picks the product name from the brand code: Talsatra gives fitPRO,
        /// lantaVex gives AccuFit, ZalviTor gives MDTune, and every other code gives ezFIT. The
        /// field order matters, because AppQualifiedName and AppRegKey read the AppName chosen
        /// here.
        /// </summary>
        private void SetAppInfo(string AppName = "", string AppCaption = "")
        {
            // Both calls in this class pass empty arguments, so the brand switch below always
            // picks the name here.
            if (AppName != string.Empty)
            {
                this._Application.AppName = AppName;
            }
            else
            {
                TCustomCompany code = this._Company.Code;
                if (code == TCustomCompany.Talsatra)
                {
                    this._Application.AppName = "fitPRO";
                }
                else if (code == TCustomCompany.lantaVex)
                {
                    this._Application.AppName = "AccuFit";
                }
                else if (code == TCustomCompany.ZalviTor)
                {
                    this._Application.AppName = "MDTune";
                }
                else
                {
                    this._Application.AppName = "ezFIT";
                }
            }
            // For example, code Welnedor and name ezFIT give "Welnedor ezFIT".
            this._Application.AppQualifiedName = string.Format("{0} {1}", this._Company.ShortName, this._Application.AppName);
            if (AppCaption != string.Empty)
            {
                this._Application.AppCaption = this._Application.AppName;
            }
            else
            {
                // The caption comes from the localized resource string, not from the brand.
                this._Application.AppCaption = Resources.rsFittingSoftware;
            }
            this._Application.AppDescription = this._Application.AppCaption;
            // The "ezFIT" part is fixed for every brand, so the mutex name varies only by company
            // code, for example "TalsatraezFITMutex".
            this._Application.AppMutex = string.Format("{0}{1}Mutex", this._Company.Code, "ezFIT");
            // Uses AppVersion.Version (Major.Minor). With 5.0 and the default brand this gives
            // \SOFTWARE\Welnedor\ezFIT\5.0\Setup.
            this._Application.AppRegKey = string.Format(@"\SOFTWARE\{0}\{1}\{2}\Setup", this._Company.Code, this._Application.AppName, this._Application.AppVersion.Version);
            // Unlike AppRegKey, the legacy key uses the GetDescription() text of the code and a
            // fixed 4.0 version segment.
            this._Application.AppLegacyRegKey = string.Format(@"\SOFTWARE\{0}\{1}\4.0\Setup", this._Company.Code.GetDescription(), this._Application.AppName);
            // The year range ends at the current year at the time of each call, and the holder is
            // the full company Name, not ShortName.
            this._Application.AppCopyright = string.Format("Copyright © 2010-{0}, {1}", DateTime.Now.Year, this._Company.Name);
        }

        public string Str()
        {
            string str = string.Empty;
            // The company block comes first, then the application block, and each already ends
            // with a line break.
            str = str + this.Company.Str();
            return (str + this.Application.Str());
        }

        public void WriteToLog()
        {
            // Passes the same text that Display shows to TAppLog.LogMessage, labelled "Display()"
            // and with the file name JALTENIX.Log.txt.
            TAppLog.LogMessage("Display()", this.ToString() + Environment.NewLine + Environment.NewLine + this.Str(), "JALTENIX.Log.txt");
        }

        public TAppInfo Application
        {
            get
            {
                return this._Application;
            }
        }

        /// <summary>
        /// The public setter lets callers replace the lookup list, and RetrieveCompany searches
        /// whichever list is set here.
        /// </summary>
        public TCompanyInfoList Companies { get; set; }

        public TCompanyInfo Company
        {
            get
            {
                return this._Company;
            }
            set
            {
                this._Company = value;
                // Editing fields of the assigned object later does not rerun SetAppInfo, so the
                // derived strings go stale until Company is assigned again. Assigning null sets
                // the field and then throws NullReferenceException inside SetAppInfo.
                this.SetAppInfo("", "");
            }
        }

        public int Tag { get; set; }
    }

    /// <summary>
    /// Contact and logo data for one brand. A new instance defaults to the Welnedor brand until its
    /// fields are overwritten.
    /// </summary>
    public class TCompanyInfo
    {
        public TCompanyInfo()
        {
            // These defaults apply to every new instance. List builders that set only some fields
            // keep the rest, such as Website, from these values.
            this.Name = "Welnedor Hearing Instruments, Inc.";
            this.Code = TCustomCompany.Welnedor;
            this.ManufacturerID = TManufacturerID.SBK;
            this.Address = "P.O. Box 1000, Springfield, ST 00000, USA";
            this.Phone = "800-555-0100, 407-555-0101";
            this.Fax = "407-555-0102";
            this.Email = "info@maker.example";
            this.Website = "http://www.maker.example";
            this.Logo = @"images/custom/logos/logo-welnedor.png";
        }

        public string Str()
        {
            string str = string.Empty;
            // The format string has no placeholders and only adds the header line.
            str = str + string.Format("Company........ : " + Environment.NewLine, new object[0]);
            str = str + string.Format("Name........... : {0}" + Environment.NewLine, this.Name);
            str = str + string.Format("Short Name..... : {0}" + Environment.NewLine, this.ShortName);
            str = str + string.Format("Code........... : {0}" + Environment.NewLine, this.Code);
            str = str + string.Format("Manufacturer ID : {0}" + Environment.NewLine, this.ManufacturerID);
            str = str + string.Format("Address........ : {0}" + Environment.NewLine, this.Address);
            str = str + string.Format("Phone.......... : {0}" + Environment.NewLine, this.Phone);
            str = str + string.Format("Fax............ : {0}" + Environment.NewLine, this.Fax);
            str = str + string.Format("Email.......... : {0}" + Environment.NewLine, this.Email);
            str = str + string.Format("Website........ : {0}" + Environment.NewLine, this.Website);
            return (str + string.Format("Logo........... : {0}" + Environment.NewLine, this.Logo));
        }

        public string Address { get; set; }

        public TCustomCompany Code { get; set; }

        public string Email { get; set; }

        public string Fax { get; set; }

        public string Logo { get; set; }

        public TManufacturerID ManufacturerID { get; set; }

        public string Name { get; set; }

        public string Phone { get; set; }

        public string ShortName
        {
            get
            {
                // Computed on each read, so changing Code changes it too. An underscore in the
                // enum name becomes a space, and names without one, such as BralaNor, come back
                // unchanged.
                return this.Code.ToString().Replace("_", " ");
            }
        }

        public string Website { get; set; }
    }
}
