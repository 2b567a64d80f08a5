/*
 * Converts a TTympanometryProbeToneFrequency to Int32 for WPF bindings, and bound text back to a
 * frequency.
 */
using System;
using System.Windows.Data;
using JALTENIX.App.Types;

namespace JALTENIX.Patient.AudiologicalInfo
  {
  [ValueConversion (typeof (TTympanometryProbeToneFrequency), typeof (Int32))]
  public class TTympanometryProbeToneFrequencyToIntConverter : IValueConverter
    {
    public Object Convert (Object value, Type targetType, Object parameter, System.Globalization.CultureInfo culture)
      {
      // value must hold a TTympanometryProbeToneFrequency, or this cast throws.
      return (Int32)(TTympanometryProbeToneFrequency)value;
      }

    public object ConvertBack (Object value, Type targetType, Object parameter, System.Globalization.CultureInfo culture)
      {
      Int32 x;
      // Non-string input becomes null, which TryParse rejects.
      var s = value as string;
      // A failed parse leaves x at 0, so "abc" yields the frequency cast from 0.
      if (Int32.TryParse (s, out x))
        return (TTympanometryProbeToneFrequency)x;
      else
        return (TTympanometryProbeToneFrequency)x;
      }
    }
  }
