/*
 * Maps the active instrument side to a fixed WPF brush for bindings (right steel blue, left
 * crimson, binaural dim gray) and turns those three brushes back into sides.
 */
using JALTENIX.Fitting;
using System.Windows;
using System.Windows.Media;
using JALTENIX.App.Types;

namespace JALTENIX.App.ViewModel
{
    [System.Windows.Data.ValueConversion(typeof(TActiveInstrumentSide), typeof(Brushes))]
    public class TActiveInstrumentSideToBrushConverter : System.Windows.Data.IValueConverter
    {
        public object Convert(object value, System.Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            // The value must be a boxed side enum; targetType, parameter and culture are ignored.
            switch ((TActiveInstrumentSide)value)
            {
                case TActiveInstrumentSide.Right:
                    return Brushes.SteelBlue;
                case TActiveInstrumentSide.Left:
                    return Brushes.Crimson;
                case TActiveInstrumentSide.Binaural:
                    return Brushes.DimGray;
                // Any other side value draws black, which ConvertBack does not map back.
                default:
                    return Brushes.Black;
            }
        }
        public object ConvertBack(object value, System.Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            Brush aSelectedBrush = value as Brush;
            // Equals is compared against the same predefined brushes that Convert returns.
            if (aSelectedBrush.Equals(Brushes.SteelBlue))
            {
                return TActiveInstrumentSide.Right;
            }
            else if (aSelectedBrush.Equals(Brushes.Crimson))
            {
                return TActiveInstrumentSide.Left;
            }
            else if (aSelectedBrush.Equals(Brushes.DimGray))
            {
                return TActiveInstrumentSide.Binaural;
            }
            else
            {
                // UnsetValue tells the binding that no value was produced, so nothing is written
                // back to the source.
                return DependencyProperty.UnsetValue;
            }
        }
    }
}
