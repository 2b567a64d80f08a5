namespace JALTENIX.App.Customization
{
    using JALTENIX.App.Localization;
    using JALTENIX.App.Tools;
    using JALTENIX.App.Types;
    using System;
    using System.Collections.Generic;
    using System.Collections.ObjectModel;
    using System.Linq;

    public class TCompanyAppInfoList : ObservableCollection<TCompanyAppInfo>
    {
        public TCompanyAppInfoList() 
        {             
            this.CreateDefaultList();
        }

        public TCompanyAppInfo this[string aCustomCompanyString]
        {
            get
            {
                // Matches the enum name without regard to case, so "zalvitor" finds ZalviTor.
                // SingleOrDefault returns null when nothing matches and throws
                // InvalidOperationException if two entries share the code.
                return this.Where<TCompanyAppInfo>(n => n.CompanyInfo.Code.ToString().ToLower() == aCustomCompanyString.ToLower()).SingleOrDefault<TCompanyAppInfo>();
            }
        }

        public TCompanyAppInfo this[TCustomCompany aCustomCompany]
        {
            get
            {
                // Follows the same rule for a code value: null when absent, an exception on
                // duplicates. Calmeno, JalteNixN and EVLEVIKTest have entries only in
                // TCompanyInfoList, so here they return null.
                return this.Where<TCompanyAppInfo>(n => n.CompanyInfo.Code == aCustomCompany).SingleOrDefault<TCompanyAppInfo>();
            }
        }

        public List<string> CompanyNames
        {
            get
            {
                // Lists names in collection order, one per entry, keeping duplicates.
                List<string> list = new List<string>();
                foreach (TCompanyAppInfo info in this)
                {
                    list.Add(info.CompanyInfo.Name);
                }
                return list;
            }
        }

        /// <summary>
        /// Returns only the Welnedor and Talsatra company records, without their application data.
        /// </summary>
        public TCompanyInfoList CustomBrands
        {
            get
            {
                TCompanyInfoList customBrands = new TCompanyInfoList();
                // The TCompanyInfoList constructor fills the new list with its own default
                // catalogue. Clear empties it before the filtered records are added; without it
                // the result would hold those defaults plus the matches.
                customBrands.Clear();
                foreach (TCompanyAppInfo info in this)
                {
                    switch (info.CompanyInfo.Code)
                    {
                        case TCustomCompany.Welnedor:
                        case TCustomCompany.Talsatra:
                            // Adds the TCompanyInfo object held by the entry itself, so edits made
                            // through the result also change this collection.
                            customBrands.Add(info.CompanyInfo);
                            break;
                    }
                }
                return customBrands;
            }
        }

        internal void CreateDefaultList()
        {
            // Each entry starts as a TCompanyAppInfo whose company part carries the TCompanyInfo
            // constructor defaults, and fields not assigned below keep those values.
            TCompanyAppInfo info = new TCompanyAppInfo();
            info.CompanyInfo.Code = TCustomCompany.Welnedor;
            info.CompanyInfo.ManufacturerID = TManufacturerID.SBK;
            info.CompanyInfo.Name = "Welnedor Hearing Instruments, Inc.";
            info.CompanyInfo.Address = "P.O. Box 1000, Springfield, ST 00000, USA";
            info.CompanyInfo.Phone = "800-555-0100, 407-555-0101";
            info.CompanyInfo.Fax = "407-555-0102";
            info.CompanyInfo.Email = "info@maker.example";
            info.CompanyInfo.Website = "http://www.maker.example";
            info.CompanyInfo.Logo = @"images/custom/logos/logo-Welnedor.png";
            SetAppInfo(info, "ezFIT");
            base.Add(info);

            // A fresh object is needed for every entry. Reusing the previous one would make every
            // slot refer to the same record, holding only the last values written.
            info = new TCompanyAppInfo();
            info.CompanyInfo.Code = TCustomCompany.Brinevan;
            info.CompanyInfo.ManufacturerID = TManufacturerID.SBK;
            info.CompanyInfo.Name = "Brinevan";
            info.CompanyInfo.Address = "Argentina";
            info.CompanyInfo.Phone = "";
            info.CompanyInfo.Fax = "";
            info.CompanyInfo.Email = "";
            info.CompanyInfo.Website = "http://www.partner-ar.example";
            info.CompanyInfo.Logo = @"images/custom/logos/logo-Brinevan.png";
            // For Brinevan this gives qualified name "Brinevan ezFIT", mutex "BrinevanezFITMutex"
            // and registry key \SOFTWARE\Brinevan\ezFIT\5.0\Setup. Called before the code was set,
            // it would build these strings from Welnedor instead.
            SetAppInfo(info, "ezFIT");
            base.Add(info);

            info = new TCompanyAppInfo();
            info.CompanyInfo.Code = TCustomCompany.Acoustics;
            info.CompanyInfo.ManufacturerID = TManufacturerID.SBK;
            info.CompanyInfo.Name = "Shamrock Sound Ltd.";
            info.CompanyInfo.Address = "Ireland";
            info.CompanyInfo.Phone = "";
            info.CompanyInfo.Fax = "";
            info.CompanyInfo.Email = "";
            info.CompanyInfo.Website = "";
            info.CompanyInfo.Logo = @"images/custom/logos/logo-Acoustics.png";
            SetAppInfo(info, "ezFIT");
            base.Add(info);

            info = new TCompanyAppInfo();
            info.CompanyInfo.Code = TCustomCompany.RaldaVio;
            info.CompanyInfo.ManufacturerID = TManufacturerID.SBK;
            info.CompanyInfo.Name = "RaldaVio";
            info.CompanyInfo.Address = "USA";
            info.CompanyInfo.Phone = "";
            info.CompanyInfo.Fax = "";
            info.CompanyInfo.Email = "";
            info.CompanyInfo.Website = "http://www.partner-us1.example";
            info.CompanyInfo.Logo = @"images/custom/logos/logo-RaldaVio.png";
            SetAppInfo(info, "ezFIT");
            base.Add(info);

            info = new TCompanyAppInfo();
            info.CompanyInfo.Code = TCustomCompany.Talsatra;
            info.CompanyInfo.ManufacturerID = TManufacturerID.Generic;
            info.CompanyInfo.Name = "Talsatra";
            info.CompanyInfo.Address = "USA";
            info.CompanyInfo.Phone = "";
            info.CompanyInfo.Fax = "";
            info.CompanyInfo.Email = "";
            info.CompanyInfo.Website = "http://www.partner-us2.example";
            info.CompanyInfo.Logo = @"images/custom/logos/logo-Talsatra.png";
            // Talsatra is one of the brands with its own product name.
            SetAppInfo(info, "fitPRO");
            base.Add(info);

            info = new TCompanyAppInfo();
            info.CompanyInfo.Code = TCustomCompany.GarreNo;
            info.CompanyInfo.ManufacturerID = TManufacturerID.SBK;
            info.CompanyInfo.Name = "Northwind Sound Partners";
            info.CompanyInfo.Address = "USA";
            info.CompanyInfo.Phone = "";
            info.CompanyInfo.Fax = "";
            info.CompanyInfo.Email = "";
            info.CompanyInfo.Website = "http://www.partner-us3.example";
            info.CompanyInfo.Logo = @"images/custom/logos/logo-VistaHIA.png";
            SetAppInfo(info, "ezFIT");
            // The qualified name comes from the code through ShortName, giving "GarreNo ezFIT",
            // not from the Name assigned above.
            base.Add(info);

            info = new TCompanyAppInfo();
            info.CompanyInfo.Code = TCustomCompany.BralaNor;
            info.CompanyInfo.ManufacturerID = TManufacturerID.SBK;
            info.CompanyInfo.Name = "Audi-nat";
            info.CompanyInfo.Address = "Mexico";
            info.CompanyInfo.Phone = "";
            info.CompanyInfo.Fax = "";
            info.CompanyInfo.Email = "";
            info.CompanyInfo.Website = "http://www.partner-mx.example";
            info.CompanyInfo.Logo = @"images/custom/logos/logo-BralaNor.png";
            SetAppInfo(info, "ezFIT");
            base.Add(info);

            info = new TCompanyAppInfo();
            info.CompanyInfo.Code = TCustomCompany.DalveTix;
            info.CompanyInfo.ManufacturerID = TManufacturerID.SBK;
            info.CompanyInfo.Name = "DalveTix";
            info.CompanyInfo.Address = "USA";
            info.CompanyInfo.Phone = "";
            info.CompanyInfo.Fax = "";
            info.CompanyInfo.Email = "";
            info.CompanyInfo.Website = "http://www.partner-us4.example";
            info.CompanyInfo.Logo = @"images/custom/logos/logo-DalveTix.png";
            SetAppInfo(info, "ezFIT");
            base.Add(info);

            // Website is not assigned for this entry, so it keeps the default from the
            // TCompanyInfo constructor.
            info = new TCompanyAppInfo();
            info.CompanyInfo.Code = TCustomCompany.Custom;
            info.CompanyInfo.ManufacturerID = TManufacturerID.Generic;
            info.CompanyInfo.Name = "Generic custom brand";
            info.CompanyInfo.Address = "";
            info.CompanyInfo.Phone = "";
            info.CompanyInfo.Fax = "";
            info.CompanyInfo.Email = "";
            info.CompanyInfo.Logo = @"images/custom/logos/logo-Custom.png";
            SetAppInfo(info, "ezFIT");
            base.Add(info);

            info = new TCompanyAppInfo();
            info.CompanyInfo.Code = TCustomCompany.AlvoBex;
            info.CompanyInfo.ManufacturerID = TManufacturerID.Oticon;
            info.CompanyInfo.Name = "AlvoBex";
            info.CompanyInfo.Address = "Netherlands";
            info.CompanyInfo.Phone = "";
            info.CompanyInfo.Fax = "";
            info.CompanyInfo.Email = "";
            info.CompanyInfo.Website = "";
            info.CompanyInfo.Logo = @"images/custom/logos/logo-AlvoBex.png";
            SetAppInfo(info, "ezFIT");
            base.Add(info);

            info = new TCompanyAppInfo();
            info.CompanyInfo.Code = TCustomCompany.Zendevik;
            info.CompanyInfo.ManufacturerID = TManufacturerID.Generic;
            info.CompanyInfo.Name = "Zendevik";
            info.CompanyInfo.Address = "Switzerland";
            info.CompanyInfo.Phone = "";
            info.CompanyInfo.Fax = "";
            info.CompanyInfo.Email = "";
            info.CompanyInfo.Website = "";
            info.CompanyInfo.Logo = @"images/custom/logos/logo-Zendevik.png";
            SetAppInfo(info, "ezFIT");
            base.Add(info);

            info = new TCompanyAppInfo();
            info.CompanyInfo.Code = TCustomCompany.ZalviTor;
            info.CompanyInfo.ManufacturerID = TManufacturerID.SBK;
            info.CompanyInfo.Name = "ZalviTor";
            info.CompanyInfo.Address = "100 Main Street, Anytown, ST 00000, USA";
            info.CompanyInfo.Phone = "1-800-555-0103";
            info.CompanyInfo.Fax = "";
            info.CompanyInfo.Email = "support@partner-us5.example";
            info.CompanyInfo.Website = "http://www.partner-us5.example";
            info.CompanyInfo.Logo = @"images/custom/logos/logo-ZalviTor.png";
            // ZalviTor uses MDTune, so its registry key becomes
            // \SOFTWARE\ZalviTor\MDTune\5.0\Setup.
            SetAppInfo(info, "MDTune");
            base.Add(info);

            info = new TCompanyAppInfo();
            info.CompanyInfo.Code = TCustomCompany.lantaVex;
            info.CompanyInfo.ManufacturerID = TManufacturerID.SBK;
            info.CompanyInfo.Name = "lantaVex";
            info.CompanyInfo.Address = "200 Main Street, Anytown, ST 00000, USA";
            info.CompanyInfo.Phone = "+1 (555) 555-0104";
            info.CompanyInfo.Fax = "";
            info.CompanyInfo.Email = "info@partner-us6.example";
            info.CompanyInfo.Website = "http://www.partner-us6.example";
            info.CompanyInfo.Logo = @"images/custom/logos/logo-lantaVex.png";
            // AccuFit is also the name TAppCustomization.SetAppInfo picks for lantaVex, so both
            // paths produce the registry key \SOFTWARE\lantaVex\AccuFit\5.0\Setup.
            SetAppInfo(info, "AccuFit");
            base.Add(info);
        }

        internal void SetAppInfo(TCompanyAppInfo aCompanyApp, string AppName = "ezFIT", string AppCaption = "")
        {
            // The name is set first, because the qualified name and the registry key below read it
            // back.
            aCompanyApp.AppInfo.AppName = AppName;
            aCompanyApp.AppInfo.AppQualifiedName = string.Format("{0} {1}", aCompanyApp.CompanyInfo.ShortName, aCompanyApp.AppInfo.AppName);
            if (AppCaption != string.Empty)
            {
                aCompanyApp.AppInfo.AppCaption = AppName;
            }
            else
            {
                aCompanyApp.AppInfo.AppCaption = Resources.rsFittingSoftware;
            }
            aCompanyApp.AppInfo.AppDescription = aCompanyApp.AppInfo.AppCaption;
            // The mutex keeps the fixed ezFIT part even when AppName differs, so the lantaVex
            // entry gets "lantaVexezFITMutex".
            aCompanyApp.AppInfo.AppMutex = string.Format("{0}{1}Mutex", aCompanyApp.CompanyInfo.Code, "ezFIT");
            // AppVersion.Version comes from the TAppVersion built by the TAppInfo constructor, so
            // every default entry gets the 5.0 segment.
            aCompanyApp.AppInfo.AppRegKey = string.Format(@"\SOFTWARE\{0}\{1}\{2}\Setup", aCompanyApp.CompanyInfo.Code, aCompanyApp.AppInfo.AppName, aCompanyApp.AppInfo.AppVersion.Version);
            // The legacy key combines the GetDescription() text of the code with the product name
            // and a fixed 4.0.
            aCompanyApp.AppInfo.AppLegacyRegKey = string.Format(@"\SOFTWARE\{0}\{1}\4.0\Setup", aCompanyApp.CompanyInfo.Code.GetDescription(), aCompanyApp.AppInfo.AppName);
            aCompanyApp.AppInfo.AppCopyright = string.Format("Copyright © 2010-{0}, {1}", DateTime.Now.Year, aCompanyApp.CompanyInfo.Name);
        }
    }
}
