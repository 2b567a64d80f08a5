using JALTENIX.App.Types;

namespace JALTENIX.Instrument.Circuit
{
    /// <summary>
    /// One style a circuit can be fitted as: the instrument style with its power matrix, and the
    /// title shown for the pair.
    /// </summary>
    public class TInstrumentStyleInfo
    {
        public TInstrumentStyle Style { get; set; }

        public TPowerMatrix PowerMatrix { get; set; }

        public string Title { get; set; }

        public TInstrumentStyleInfo(TInstrumentStyle a_Style, TPowerMatrix a_PowerMatrix, string a_Title)
        {
            Style = a_Style;
            PowerMatrix = a_PowerMatrix;
            Title = a_Title;
        }
    }
}
