/*
 * Holds housing colours and raises change notifications when items are added or removed.
 */
using System.Collections.ObjectModel;

namespace JALTENIX.Products.Specifications
{
    public class THousingColorList : ObservableCollection<THousingColor>
    {
        public THousingColorList()
        { }
        
    }
}
