/*
 * Checks the product list built from a company and a set of permissions. It checks which products
 * are marked visible, that hidden ones can still be looked up by ID and by name, and that the CSV
 * export writes a header and then one line for each list entry.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.IO;
using System.Linq;
using JALTENIX.App.Customization;
using JALTENIX.App.Types;
using JALTENIX.Products.Specifications;
using NUnit.Framework;

namespace Tests.Products
{
    /// <summary>
    /// The product catalogue (025) for a company and its permissions.
    /// </summary>
    [TestFixture]
    public class ProductSpecificationListTests
    {
        /// <summary>
        /// Wraps the permissions in the ObservableCollection the constructor takes; with none
        /// given, the list has no NewProductPreview permission.
        /// </summary>
        private static TProductSpecificationList NewList(TCustomCompany company, params TAppPermissionType[] permissions)
        {
            return new TProductSpecificationList(company, new ObservableCollection<TAppPermissionType>(permissions));
        }

        /// <summary>
        /// Intuition 8 OTE shows up only with NewProductPreview, for both companies; without it,
        /// ZalviTor sees BTE 478P alone.
        /// </summary>
        [TestCase(TCustomCompany.Welnedor, false, "BTE 478P,Cue,Flx 4,Intuition 4,Intuition RIC 6,Octane 12,Sparo 4")]
        [TestCase(TCustomCompany.Welnedor, true, "BTE 478P,Cue,Flx 4,Intuition 4,Intuition 8 OTE,Intuition RIC 6,Octane 12,Sparo 4")]
        [TestCase(TCustomCompany.ZalviTor, false, "BTE 478P")]
        [TestCase(TCustomCompany.ZalviTor, true, "BTE 478P,Intuition 8 OTE")]
        public void VisibleProductsFollowCompanyAndPreviewPermission(TCustomCompany company, bool preview, string expected)
        {
            var list = preview ? NewList(company, TAppPermissionType.NewProductPreview) : NewList(company);

            // The names are sorted before joining, so the check does not depend on the list's own
            // order.
            Assert.That(string.Join(",", list.Where(p => p.IsVisible).Select(p => p.Name).OrderBy(n => n)), Is.EqualTo(expected));
            // Hidden products stay in the list, so a detected instrument is still found by its ID.
            Assert.That(list[TProductID.prod_Cue].Name, Is.EqualTo("Cue"));
            Assert.That(list.GetProductID("Octane 12"), Is.EqualTo(TProductID.prod_Octane12));
            // An unknown name maps to prod_Unknown.
            Assert.That(list.GetProductID("none"), Is.EqualTo(TProductID.prod_Unknown));
        }

        [Test]
        public void ExportToCsvFileWritesHeaderAndOneLinePerProduct()
        {
            var list = NewList(TCustomCompany.Welnedor);
            string file = Path.GetTempFileName();
            try
            {
                list.ExportToCsvFile(file, ";");
                string[] lines = File.ReadAllLines(file);

                // One line per list entry, plus the header line.
                Assert.That(lines.Length, Is.EqualTo(list.Count + 1));
                Assert.That(lines[0], Does.StartWith("Name;ProductID;ProductFamily;CircuitFamily;CircuitID;"));
                string[] cue = lines.Single(l => l.StartsWith("Cue;")).Split(';');
                // The first nine fields follow the header's column order.
                Assert.That(cue.Take(9), Is.EqualTo(new[] { "Cue", "prod_Cue", "Cue", "Audion", "Audion4", "1", "Entry", "Size10AYellow", "4" }));
                Assert.That(cue[33], Is.EqualTo("True"));   // IsStockProduct
            }
            finally
            {
                // Deleted in finally, so the temp file goes even when an assertion fails.
                File.Delete(file);
            }
        }
    }
}
