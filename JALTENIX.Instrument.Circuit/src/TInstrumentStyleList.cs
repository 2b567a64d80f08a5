using System.Collections.Generic;
using JALTENIX.App.Types;

namespace JALTENIX.Instrument.Circuit
{
    /// <summary>
    /// The styles of a circuit, looked up by title or by style and power matrix. Both lookups give
    /// null when nothing matches.
    /// </summary>
    public class TInstrumentStyleList : List<TInstrumentStyleInfo>
    {
        public TInstrumentStyleInfo this[string a_Title]
        {
            get { return Find(a_StyleInfo => a_StyleInfo.Title == a_Title); }
        }

        public TInstrumentStyleInfo this[TInstrumentStyle a_Style, TPowerMatrix a_PowerMatrix]
        {
            get { return Find(a_StyleInfo => a_StyleInfo.Style == a_Style && a_StyleInfo.PowerMatrix == a_PowerMatrix); }
        }
    }
}
