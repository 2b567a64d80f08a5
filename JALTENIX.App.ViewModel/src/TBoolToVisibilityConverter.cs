using System;
using System.Windows;
using System.Windows.Data;

namespace JALTENIX.App.ViewModel
{
    /// <summary>
    /// True shows the element and false collapses it, so it takes no room.
    /// </summary>
    [ValueConversion(typeof(Boolean), typeof(Visibility))]
    public class TBoolToVisibilityConverter : IValueConverter
    {
        public object Convert(object value, Type targetType,
            object parameter, System.Globalization.CultureInfo culture)
        {
            return (bool)value ? Visibility.Visible : Visibility.Collapsed;
        }

        public object ConvertBack(object value, Type targetType,
            object parameter, System.Globalization.CultureInfo culture)
        {
            return (Visibility)value == Visibility.Visible;
        }
    }
}
