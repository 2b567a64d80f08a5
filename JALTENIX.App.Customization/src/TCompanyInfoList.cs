/*
 * Holds the bundled catalogue of brand records, without application data, and answers lookups by
 * code. The constructor runs CreateDefaultList, which adds thirteen fully described brands and
 * then three records that receive only a code. TAppCustomization uses an instance as its Companies
 * list, and both CustomBrands getters build a new instance and clear it before filtering. Each
 * entry is a separate object, and the indexers and CustomBrands hand out references into this
 * collection rather than copies.
 */
namespace JALTENIX.App.Customization
{
    using JALTENIX.App.Types;
    using System;
    using System.Collections.Generic;
    using System.Collections.ObjectModel;
    using System.Linq;

    public class TCompanyInfoList : ObservableCollection<TCompanyInfo>
    {
        public TCompanyInfoList()
        {
            // Because the constructor always fills the list, a caller that needs an empty instance
            // must Clear it first.
            this.CreateDefaultList();
        }
        public TCompanyInfo this[string aCustomCompanyString]
        {
            get
            {
                // Compares lowercased enum names, so "lantavex" and "LANTAVEX" both find lantaVex.
                // Returns null when nothing matches, and SingleOrDefault throws
                // InvalidOperationException if two entries carry the code.
                return this.Where<TCompanyInfo>(n => n.Code.ToString().ToLower() == aCustomCompanyString.ToLower()).SingleOrDefault<TCompanyInfo>();
            }
        }

        public TCompanyInfo this[TCustomCompany aCustomCompany]
        {
            get
            {
                // Each code appears once in the default catalogue, so this returns a single entry
                // or null unless a duplicate is added later.
                return this.Where<TCompanyInfo>(n => n.Code == aCustomCompany).SingleOrDefault<TCompanyInfo>();
            }
        }

        public List<string> Names
        {
            get
            {
                // Four entries carry the same default Name: the Welnedor entry and the three
                // code-only records. This list therefore repeats that name four times.
                List<string> list = new List<string>();
                foreach (TCompanyInfo info in this)
                {
                    list.Add(info.Name);
                }
                return list;
            }
        }

         /// <summary>
         /// Returns a new list holding only the Welnedor and Talsatra entries, in collection order.
         /// The entries are the same objects, not copies.
         /// </summary>
         public TCompanyInfoList CustomBrands
        {
            get
            {
                TCompanyInfoList customBrands = new TCompanyInfoList();
                // Clear removes the sixteen defaults the new list's constructor just added.
                // Without it, every default would appear in the result alongside the matches, and
                // the matches themselves twice.
                customBrands.Clear();
                foreach (TCompanyInfo info in this)
                {
                    switch (info.Code)
                    {
                        case TCustomCompany.Welnedor:
                        case TCustomCompany.Talsatra:
                            customBrands.Add(info);
                            break;
                    }
                }
                return customBrands;
            }
        }

        internal void CreateDefaultList()
        {
            // Each block creates a new TCompanyInfo, whose constructor prefills the Welnedor
            // contact data, and then overwrites the fields it lists.
            TCompanyInfo info = new TCompanyInfo();
            info.Code = TCustomCompany.Welnedor;
            info.ManufacturerID = TManufacturerID.SBK;
            info.Name = "Welnedor Hearing Instruments, Inc.";
            info.Address = "P.O. Box 1000, Springfield, ST 00000, USA";
            info.Phone = "800-555-0100, 407-555-0101";
            info.Fax = "407-555-0102";
            info.Email = "info@maker.example";
            info.Website = "http://www.maker.example";
            info.Logo = @"images/custom/logos/logo-Welnedor.png";
            base.Add(info);

            info = new TCompanyInfo();
            info.Code = TCustomCompany.Brinevan;
            info.ManufacturerID = TManufacturerID.SBK;
            info.Name = "Brinevan";
            info.Address = "Argentina";
            info.Phone = "";
            info.Fax = "";
            info.Email = "";
            info.Website = "http://www.partner-ar.example";
            info.Logo = @"images/custom/logos/logo-Brinevan.png";
            base.Add(info);

            info = new TCompanyInfo();
            info.Code = TCustomCompany.Acoustics;
            info.ManufacturerID = TManufacturerID.SBK;
            info.Name = "Shamrock Sound Ltd.";
            info.Address = "Ireland";
            info.Phone = "";
            info.Fax = "";
            info.Email = "";
            info.Website = "";
            info.Logo = @"images/custom/logos/logo-Acoustics.png";
            base.Add(info);

            info = new TCompanyInfo();
            info.Code = TCustomCompany.RaldaVio;
            info.ManufacturerID = TManufacturerID.SBK;
            info.Name = "RaldaVio";
            info.Address = "USA";
            info.Phone = "";
            info.Fax = "";
            info.Email = "";
            info.Website = "http://www.partner-us1.example";
            info.Logo = @"images/custom/logos/logo-RaldaVio.png";
            base.Add(info);

            info = new TCompanyInfo();
            info.Code = TCustomCompany.Talsatra;
            info.ManufacturerID = TManufacturerID.Generic;
            info.Name = "Talsatra";
            info.Address = "USA";
            info.Phone = "";
            info.Fax = "";
            info.Email = "";
            info.Website = "http://www.partner-us2.example";
            info.Logo = @"images/custom/logos/logo-Talsatra.png";
            base.Add(info);

            info = new TCompanyInfo();
            info.Code = TCustomCompany.GarreNo;
            info.ManufacturerID = TManufacturerID.SBK;
            // This Name is only display text; ShortName, and with it any qualified name, still
            // comes from the GarreNo code.
            info.Name = "Northwind Sound Partners";
            info.Address = "USA";
            info.Phone = "";
            info.Fax = "";
            info.Email = "";
            info.Website = "http://www.partner-us3.example";
            info.Logo = @"images/custom/logos/logo-VistaHIA.png";
            base.Add(info);

            info = new TCompanyInfo();
            info.Code = TCustomCompany.BralaNor;
            info.ManufacturerID = TManufacturerID.SBK;
            info.Name = "Audi-nat";
            info.Address = "Mexico";
            info.Phone = "";
            info.Fax = "";
            info.Email = "";
            info.Website = "http://www.partner-mx.example";
            info.Logo = @"images/custom/logos/logo-BralaNor.png";
            base.Add(info);

            info = new TCompanyInfo();
            info.Code = TCustomCompany.DalveTix;
            info.ManufacturerID = TManufacturerID.SBK;
            info.Name = "DalveTix";
            info.Address = "USA";
            info.Phone = "";
            info.Fax = "";
            info.Email = "";
            info.Website = "http://www.partner-us4.example";
            info.Logo = @"images/custom/logos/logo-DalveTix.png";
            base.Add(info);

            info = new TCompanyInfo();
            info.Code = TCustomCompany.Custom;
            info.ManufacturerID = TManufacturerID.Generic;
            info.Name = "Generic custom brand";
            info.Address = "";
            info.Phone = "";
            info.Fax = "";
            info.Email = "";
            // Website is not assigned here, so this entry keeps the website default from the
            // TCompanyInfo constructor.
            info.Logo = @"images/custom/logos/logo-Custom.png";
            base.Add(info);

            info = new TCompanyInfo();
            info.Code = TCustomCompany.AlvoBex;
            info.ManufacturerID = TManufacturerID.Oticon;
            info.Name = "AlvoBex";
            info.Address = "Netherlands";
            info.Phone = "";
            info.Fax = "";
            info.Email = "";
            info.Website = "";
            info.Logo = @"images/custom/logos/logo-AlvoBex.png";
            base.Add(info);

            info = new TCompanyInfo();
            info.Code = TCustomCompany.Zendevik;
            info.ManufacturerID = TManufacturerID.Generic;
            info.Name = "Zendevik";
            info.Address = "Switzerland";
            info.Phone = "";
            info.Fax = "";
            info.Email = "";
            info.Website = "";
            info.Logo = @"images/custom/logos/logo-Zendevik.png";
            base.Add(info);

            info = new TCompanyInfo();
            info.Code = TCustomCompany.ZalviTor;
            info.ManufacturerID = TManufacturerID.SBK;
            info.Name = "ZalviTor";
            info.Address = "100 Main Street, Anytown, ST 00000, USA";
            info.Phone = "1-800-555-0103";
            info.Fax = "";
            info.Email = "support@partner-us5.example";
            info.Website = "http://www.partner-us5.example";
            info.Logo = @"images/custom/logos/logo-ZalviTor.png";
            base.Add(info);

            info = new TCompanyInfo();
            info.Code = TCustomCompany.lantaVex;
            info.ManufacturerID = TManufacturerID.SBK;
            info.Name = "lantaVex";
            info.Address = "200 Main Street, Anytown, ST 00000, USA";
            info.Phone = "+1 (555) 555-0104";
            info.Fax = "";
            info.Email = "info@partner-us6.example";
            info.Website = "http://www.partner-us6.example";
            info.Logo = @"images/custom/logos/logo-lantaVex.png";
            base.Add(info);

            // These three codes get only their Code. Name, contact data and logo stay the
            // constructor defaults, while ShortName follows the code, for example "Calmeno".
            foreach (TCustomCompany code in new[] { TCustomCompany.Calmeno, TCustomCompany.JalteNixN, TCustomCompany.EVLEVIKTest })
            {
                info = new TCompanyInfo();
                info.Code = code;
                // Added in array order after the thirteen entries above, so they sit at indexes 13
                // to 15 and the list holds sixteen entries.
                base.Add(info);
            }

        }
    }
}
