/*
 * WPF value converter that maps an integer gender code to a localized label and back: 0 becomes
 * male, 1 becomes female, and any other value becomes the not-available abbreviation.
 */
using System;
using System.Linq;
using System.Windows.Data;
using System.Globalization;

//----------------------------------------------------------------------------------------
/// <summary>
/// <para>
/// The TGenderIntToString class handles value conversion from Binary Int to String </para>
/// </summary>
//----------------------------------------------------------------------------------------

namespace ezFIT.Reports
{
	[ValueConversion(typeof(int), typeof(string))]
	public class TGenderIntToString : IValueConverter
	{
		public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
		{
			// A direct unboxing cast, so it throws when value is null or not a boxed int.
			int lGender = (int)value;
			string lResult = JALTENIX.App.Localization.Resources.rsNotAvailableAbbrev;

			switch (lGender)
			{
				case 0:
					lResult = JALTENIX.App.Localization.Resources.rsMale;
					break;
				case 1:
					lResult = JALTENIX.App.Localization.Resources.rsFemale;
					break;
				default:
					lResult = JALTENIX.App.Localization.Resources.rsNotAvailableAbbrev;
					break;
			}
			return (lResult);

		}

		public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
		{
			string lValue = (string)value;
			// Matches the current localized strings exactly, so labels in another language, or the
			// not-available abbreviation, convert back to -1.
			if (lValue == JALTENIX.App.Localization.Resources.rsMale)
				return 0;
			else if (lValue == JALTENIX.App.Localization.Resources.rsFemale)
				return 1;
			else
				return -1;

		}
	}
}
