using JALTENIX.App.Types;
using System;
using System.Collections.Generic;
using System.Linq;

namespace JALTENIX.Products.Specifications
{
    // Housing spec, read from file at application startup
    public class THousingSpecification
    {
        public THousingID ID { get; set; }                        // MUST BE UNIQUE
        public string Name { get; set; }                   // output to user in a dialog

        public string HousingFilename { get; set; }          // Supplier name and other data. eg., TG-HSG-DIG_<SupplierName>.txt

        public TProgrammerCableType ProgrammerCable { get; set; }  // Cable required to connect to instrument, TG-CBL-PRG-GRY-4x

        /// <summary>
        /// see TOptions.ProgPortPIN - That 5th pin is for the option
        /// </summary>
        public THousingProgPort HousingProgPort { get; set; }  // Pin-6 pinouts are different for 6- AND 7-pin headers

        /// <summary>
        /// This is here for documentation purpose. It's faster to read it from
        /// one place instead of cross-referencing the xml file
        /// </summary>
        public bool IsProgPortAdapterRequired { get; set; }       // true if THousingProgPort <> TProgPort1Pin

        /// <summary>
        /// Product types that can be used with this housing.
        /// Refer to JALTENIX.Products.Types.TProductType to see how these names are constructed
        /// </summary>
        public List<TProductID> SupportedProductIDs { get; set; }

        public string Notes { get; set; }                  // Notes for hardware or firmware
        public bool IsLegacy { get; set; }                 // True => Obsolete product
        public bool IsVisible { get; set; }                // Some housings are not currently NEW options for customers. DEFAULT = True

        /// <summary>
        /// All products types using this housing. An array is used if more than one
        /// style is allowed.
        /// </summary>
        public List<TInstrumentStyle> Styles
        {
            get { return _Styles; }
            // The setter takes the caller's list as is, so a null assigned here makes StyleNames
            // throw when it is read.
            set { _Styles = value; }
        }
        private List<TInstrumentStyle> _Styles = new List<TInstrumentStyle>();
        public string StyleNames
        {
            get
            {
                string lRets = "";
                // Each style is appended as "name, ", so for two styles the text is "A, B, " until
                // the trim below removes the tail.
                foreach (TInstrumentStyle style in _Styles)
                {
                    lRets += string.Format("{0}, ", TTypeTools.GetInstrumentStyleStringFromType(style));
                }
                // With no styles the text stays empty, and the localized "none" resource is shown
                // instead of a blank.
                if (lRets == string.Empty)
                {
                    lRets = App.Localization.Resources.rsNone;
                }
                // Trim drops the trailing space first so TrimEnd can reach the final comma. A
                // style name that itself ends in a comma would lose it too.
                return lRets.Trim().TrimEnd(',');
            }
        }

        /// <summary>
        /// These defaults describe a housing that is still visible, not legacy, and has an
        /// undefined ID and port until the file values are applied.
        /// </summary>
        public THousingSpecification()
        {
            ID = THousingID.Undefined;
            Name = "";
            HousingFilename = "";
            // The gray cable is the default, so a spec that never sets ProgrammerCable still names
            // a cable.
            ProgrammerCable = TProgrammerCableType.Gray_4x;
            HousingProgPort = THousingProgPort.Undefined;
            IsProgPortAdapterRequired = false;
            SupportedProductIDs = new List<TProductID>();
            Notes = "";
            IsLegacy = false;
            IsVisible = true;
        }
    }

}
