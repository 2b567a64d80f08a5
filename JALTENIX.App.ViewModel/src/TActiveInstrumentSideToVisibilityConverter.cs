using System;
using System.Windows;
using System.Windows.Data;
using JALTENIX.Fitting;

namespace JALTENIX.App.ViewModel
{
    /// <summary>
    /// Shows an element only while the active side is the side given as the converter parameter
    /// (a boxed TActiveInstrumentSide); any other side collapses it.
    /// </summary>
    [ValueConversion(typeof(TActiveInstrumentSide), typeof(Visibility))]
    public class TActiveInstrumentSideToVisibilityConverter : IValueConverter
    {
        public object Convert(object value, Type targetType,
            object parameter, System.Globalization.CultureInfo culture)
        {
            if ((TActiveInstrumentSide)value == (TActiveInstrumentSide)parameter)
                return Visibility.Visible;
            else
                return Visibility.Collapsed;
        }

        public object ConvertBack(object value, Type targetType,
            object parameter, System.Globalization.CultureInfo culture)
        {
            throw new NotImplementedException();
        }
    }
}
