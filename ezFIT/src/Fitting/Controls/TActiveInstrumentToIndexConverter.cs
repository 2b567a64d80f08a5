/*
 * Maps an instrument side to an integer index for WPF binding and back again: Binaural is 0, Right
 * is 1 and Left is 2.
 */
using System;
using System.Globalization;
using System.Windows.Data;
using JALTENIX.Fitting;

namespace ezFIT.Fitting.Controls
{
    [ValueConversion(typeof(TActiveInstrumentSide), typeof(int))]
    public class TActiveInstrumentToIndexConverter : IValueConverter
    {
        public Object Convert(Object value, Type targetType, Object parameter, CultureInfo culture)
        {
            // A null value or a value that is not a side makes this cast throw rather than fall
            // through to the default.
            switch ((TActiveInstrumentSide)value)
            {
                case TActiveInstrumentSide.Binaural:
                    return 0;

                case TActiveInstrumentSide.Left:
                    return 2;

                // Right, and any other side, shows as index 1.
                default:
                    return 1;
            }
        }

        public Object ConvertBack(Object value, Type targetType, Object parameter, CultureInfo culture)
        {
            switch ((int)value)
            {
                case 2:
                    return TActiveInstrumentSide.Left;

                case 0:
                    return TActiveInstrumentSide.Binaural;

                // Index 1, and any unmatched index such as -1, reads back as Right.
                default:
                    return TActiveInstrumentSide.Right;
            }
        }
    }
}
