/*
 * Holds WPF value converters for one-way XAML bindings. Two of them turn a relative image path or
 * a programmer cable type into a pack URI for an image in the application assembly. One turns a
 * cable type into a localized color name, and one turns a stored integer into display text. Each
 * ConvertBack throws NotSupportedException, so these converters can only serve bindings that never
 * write back to their source.
 */
using System;
using System.Globalization;
using JALTENIX.App.Localization;
using JALTENIX.Products.Specifications;
using System.Windows.Data;

namespace ezFIT.Tools.Controls
{
    //To provide a custom string format, you should provide a converter of  type System.Windows.Data.IValueConverter

    public class TImgPathConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            // The cast throws InvalidCastException for a non-string value. A null string yields
            // just the prefix, because string concatenation treats null as empty.
            string imgPathSrc = (string)value;

            // The path is appended unchanged after the fixed component prefix; for example,
            // images/logo.png ends up directly after component/.
            return "pack://application:,,,/ezFIT;component/" + imgPathSrc;
        }

        public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            throw new NotSupportedException();
        }
    }

    public class TCableImgPathConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            string strHousingConnection;

            // Unboxes the bound value, so it must be a TProgrammerCableType. AIR_GRAYPILL and any
            // value not listed fall into the default gray picture.
            switch ((TProgrammerCableType)value)
            {
                case TProgrammerCableType.AIR_GRAY:
                    strHousingConnection = "black";
                    break;
                case TProgrammerCableType.AIR_BLACKPILL:
                    strHousingConnection = "blackpill";
                    break;
                case TProgrammerCableType.AIR:
                default:
                    strHousingConnection = "gray";
                    break;
            }

            // For example, AIR_BLACKPILL resolves to images/accessories/cable-blackpill.png and
            // AIR_GRAY to cable-black.png.
            return "pack://application:,,,/ezFIT;component/images/accessories/cable-" + strHousingConnection.ToLower() + ".png";
        }

        public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            throw new NotSupportedException();
        }
    }

    public class TProgrammerCableTypeConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            string strHousingConnection;

            // Uses the same grouping as GetCableColor in the connection wizard: AIR_BLACKPILL and
            // AIR_GRAY give the localized black, and all other values give the localized gray.
            switch ((TProgrammerCableType)value)
            {
                case TProgrammerCableType.AIR_BLACKPILL:
                case TProgrammerCableType.AIR_GRAY:
                    strHousingConnection = Resources.rsColorBlack;
                    break;
                case TProgrammerCableType.AIR:
                case TProgrammerCableType.AIR_GRAYPILL:
                default:
                    strHousingConnection = Resources.rsColorGray;
                    break;
            }
            return strHousingConnection;
        }

        public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            throw new NotSupportedException();
        }
    }

    /// <summary>
    /// Shows a stored audiometric value; NotTested (-11) shows as the empty box that stores it back.
    /// </summary>
    public class TNotTestedToTextConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            // The value must be a boxed int; for example, 25 displays as "25" and -11 as an empty
            // string.
            return ((int)value == -11) ? String.Empty : value.ToString();
        }

        public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            throw new NotSupportedException();
        }
    }
}
