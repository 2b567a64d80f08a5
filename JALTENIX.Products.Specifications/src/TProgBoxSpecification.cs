/*
 * Describes one programming interface box, including the product and housing IDs it cannot be used
 * with.
 */
using JALTENIX.App.Types;

using System.Collections.Generic;

namespace JALTENIX.Products.Specifications
{
    public class TProgBoxSpecification
    {
        public string Name { get; set; }
        public TProgBoxID ID { get; set; }
        public TProgInterfaceType ProgInterfaceType { get; set; }
        public string ImageFilename { get; set; }
        public bool IsAdapterRequired { get; set; }
        public bool IsLegacy { get; set; }
        public bool IsVisible { get; set; }
        public List<TProductID> UnsupportedProductIDs { get; set; }
        public List<THousingID> UnsupportedHousingIDs { get; set; }
        public string Notes { get; set; }

        /// <summary>
        /// Sets empty strings, Undefined IDs and empty, non-null exclusion lists, so callers can
        /// add to UnsupportedProductIDs or UnsupportedHousingIDs directly; IsVisible starts true
        /// and the other flags start false.
        /// </summary>
        public TProgBoxSpecification()
        {
            this.Name = "";
            this.ID = TProgBoxID.Undefined;
            this.ProgInterfaceType = TProgInterfaceType.Undefined;
            this.ImageFilename = "";
            this.IsAdapterRequired = false;
            this.UnsupportedProductIDs = new List<TProductID>();
            this.UnsupportedHousingIDs = new List<THousingID>();
            this.IsLegacy = false;
            this.IsVisible = true;
            this.Notes = "";
        }
    }
}
