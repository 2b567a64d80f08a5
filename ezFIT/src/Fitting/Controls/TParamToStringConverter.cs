/*
 * Formats a named parameter for one-way display: the bound parameter list is searched with the
 * converter parameter as key, and that entry's display text and units are joined with a space.
 */
using System;
using System.Windows.Data;
using JALTENIX.Instrument.Circuit;

namespace ezFIT.Fitting.Controls
{
/// <summary> Converter to populate corresponding UI elements with display values and units </summary>
    [ValueConversion(typeof(TParameter), typeof(string))]
    public class TParamToStringConverter : System.Windows.Data.IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            TParameterList HI_Parameters = (TParameterList)value;
            string ParameterName = (string)parameter;

            if (HI_Parameters != null)
            {
                TParameter parameter_; parameter_ = HI_Parameters[ParameterName];
                // The numeric Value, truncated to int, indexes DisplayValues, so a Value of 2
                // shows the third display entry followed by Units.
                return String.Format("{0} {1}", parameter_.DisplayValues[(int)parameter_.Value], parameter_.Units);
            }

            // A null list yields an empty string rather than an error.
            return "";
        }

        public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            // Binding back from text is not supported.
            throw new NotSupportedException();
        }
    }
}
