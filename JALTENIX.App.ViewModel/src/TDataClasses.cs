/*
 * Supplies WPF binding helpers for the view model: three observable collections of UI element
 * state, a set of IValueConverter classes, and an execution-mode enum. Each collection adds a
 * case-insensitive lookup by element name that returns the first match or null, plus a Reset that
 * forwards to every item. Each converter keeps no state and casts its input directly, so a null or
 * wrongly typed value throws InvalidCastException or NullReferenceException. Several ConvertBack
 * methods return DependencyProperty.UnsetValue rather than a value when the input has no matching
 * source value.
 */
using System;
using System.Collections.ObjectModel;
using System.Collections.Generic;
using System.Windows.Data;
using JALTENIX.Fitting;
using JALTENIX.App.Types;
using JALTENIX.App.Localization;


namespace JALTENIX.App.ViewModel
{
    //** TUIElementStateList 

    public class TUIElementStateList : ObservableCollection<TUIElementState>
    {
        /// <summary>
        /// Overloads the inherited integer indexer with a read-only lookup by name, so bindings and
        /// code can fetch an element by its Name. It returns null rather than throwing when nothing
        /// matches.
        /// </summary>
        public TUIElementState this[string Name]
        {
            get { return GetUIElementData(Name); }
        }

        /// <summary>
        /// Get the TUIElementState with the element name passed.
        /// </summary>
        private TUIElementState GetUIElementData(string anElementName)
        {
            List<TUIElementState> lItems;
            int lIndex = -1;
            // Copies the items into a List so that FindIndex can take a predicate, which means
            // each lookup walks the whole collection once to copy and again to search.
            lItems = new List<TUIElementState>(this);
            // Lower-casing both sides makes the match case-insensitive, so "VOLUME" finds an item
            // named "Volume". The first match wins when names repeat. A null argument or an item
            // with a null Name throws NullReferenceException.
            lIndex = lItems.FindIndex(delegate(TUIElementState aUIElementData) { return aUIElementData.Name.ToLower() == anElementName.ToLower(); });
            if (lIndex > -1)
            {
                return (TUIElementState)lItems[lIndex];
            }
            else
            {
                return null;
            }
        }
        /// <summary>
        /// Resets the state of each element in place; the items themselves stay in the collection.
        /// </summary>
        public void Reset()
        {
            foreach (TUIElementState lItem in this)
            {
                lItem.Reset();
            }
        }
    }

    //** TUIElementStateBinauralList **

    public class TUIElementStateBinauralList : ObservableCollection<TUIElementStateBinaural>
    {
        /// <summary>
        /// Uses the same name lookup as TUIElementStateList, applied to binaural element states.
        /// </summary>
        public TUIElementStateBinaural this[string Name]
        {
            get { return GetUIElementData(Name); }
        }

        /// <summary>
        /// Get the TUIElementStateBinaural with the element name passed.
        /// </summary>
        private TUIElementStateBinaural GetUIElementData(string anElementName)
        {
            List<TUIElementStateBinaural> lItems;
            int lIndex = -1;
            lItems = new List<TUIElementStateBinaural>(this);
            // Case-insensitive, first match wins, and null names throw, as in the other lists.
            lIndex = lItems.FindIndex(delegate(TUIElementStateBinaural aUIElementData) { return aUIElementData.Name.ToLower() == anElementName.ToLower(); });
            if (lIndex > -1)
            {
                return (TUIElementStateBinaural)lItems[lIndex];
            }
            else
            {
                return null;
            }
        }
        public void Reset()
        {
            foreach (TUIElementStateBinaural lItem in this)
            {
                lItem.Reset();
            }
        }
    }

    //** TUIElementStateMultiMemoryList **

    public class TUIElementStateMultiMemoryList : ObservableCollection<TUIElementStateMultiMemory>
    {
        /// <summary>
        /// Uses the same name lookup as the other lists, applied to multi-memory element states.
        /// </summary>
        public TUIElementStateMultiMemory this[string Name]
        {
            get { return GetUIElementData(Name); }
        }

        /// <summary>
        /// Get the TUIElementStateMultiMemory with the element name passed.
        /// </summary>
        private TUIElementStateMultiMemory GetUIElementData(string anElementName)
        {
            List<TUIElementStateMultiMemory> lItems;
            int lIndex = -1;
            lItems = new List<TUIElementStateMultiMemory>(this);
            lIndex = lItems.FindIndex(delegate(TUIElementStateMultiMemory aUIElementData) { return aUIElementData.Name.ToLower() == anElementName.ToLower(); });
            if (lIndex > -1)
            {
                return (TUIElementStateMultiMemory)lItems[lIndex];
            }
            else
            {
                return null;
            }
        }
        public void Reset()
        {
            foreach (TUIElementStateMultiMemory lItem in this)
            {
                lItem.Reset();
            }
        }
        /// <summary>
        /// Passes the same value to every item's Reset, so all memories start again from one common
        /// value.
        /// </summary>
        public void Reset(object aValue)
        {
            foreach (TUIElementStateMultiMemory lItem in this)
            {
                lItem.Reset(aValue);
            }
        }
    }


    [ValueConversion(typeof(DateTime), typeof(String))]
    public class TDateTimeToStringConverter : IValueConverter
    {
        public object Convert(object value, Type targetType,
            object parameter, System.Globalization.CultureInfo culture)
        {
            // The unboxing cast throws when the bound value is null or is not a DateTime.
            DateTime date = (DateTime)value;
            // Without a format provider, the "d" specifier uses the short date pattern of the
            // current thread culture, not the culture argument.
            return String.Format("{0:d}", date);
        }

        public object ConvertBack(object value, Type targetType,
            object parameter, System.Globalization.CultureInfo culture)
        {
            string strValue = (string)value;
            // Text that cannot be parsed gives UnsetValue, so the binding reports a conversion
            // error. Parsing uses the current thread culture, not the culture argument.
            DateTime resultDateTime = DateTime.Today;
            try
            {
                resultDateTime = DateTime.Parse(strValue);
            }
            catch { return System.Windows.DependencyProperty.UnsetValue; }
            return resultDateTime;
        }
    }

    [ValueConversion(typeof(DateTime), typeof(String))]
    public class TDateStringToAgeStringConverter : IValueConverter
    {
        public object Convert(object value, Type targetType,
            object parameter, System.Globalization.CultureInfo culture)
        {
            int Years, Months;
            // Input that is not a string becomes null, TryParse then fails, and the age shown is
            // 0.
            string dob = value as String;
            DateTime date;
            

            if (DateTime.TryParse(dob, out date))
            {
                // Whole years are counted up to the last birthday on or before today.
                Years = DateTime.Today.Year - date.Year;
                // For example, someone whose 40th birthday falls next month first gets 40 from the
                // year difference. Their birthday this year is still ahead of today, so Years
                // drops to 39.
                if (date > DateTime.Today.AddYears(-Years)) Years--;
                Months = ((DateTime.Today - date).Days % 365) / 30;
            }
            else
            {
                // Unparsable or missing input gives an age of zero.
                Years = 0; Months = 0;
            }

            // Any age below 110, including zero from unparsable input, is shown as a plain number.
            // Ages of 110 or more show the localized "not available" abbreviation instead.
            if (Years < 110)
                return String.Format("{0}", Years);
            else
                return string.Format(Resources.rsNotAvailableAbbrev);
        }

        public object ConvertBack(object value, Type targetType,
            object parameter, System.Globalization.CultureInfo culture)
        {
            throw new NotImplementedException();
        }
    }
    
    [ValueConversion(typeof(Boolean), typeof(Nullable<Boolean>))]
    public class TBoolToCheckedConverter : IValueConverter
    {
        public object Convert(object value, Type targetType,
            object parameter, System.Globalization.CultureInfo culture)
        {
            Nullable<Boolean> retVal;
            // Copies the bool into a Nullable so that a control with a three-state checked
            // property receives a matching type; a null input throws on the cast.
            if ((bool)value) retVal = true; else retVal = false;
            
            return (retVal);
        }

        public object ConvertBack(object value, Type targetType,
            object parameter, System.Globalization.CultureInfo culture)
        {
            // The cast accepts a boxed bool or null; a null from an indeterminate state becomes a
            // Nullable without a value.
            Nullable<Boolean> value1 = (Nullable<Boolean>) value;

            // Only true is converted back. False and null both return UnsetValue, so unchecking
            // never produces false for the source.
            if (value1 == true)
                return true;
            else
                return System.Windows.DependencyProperty.UnsetValue;
        }
    }
    
    [ValueConversion(typeof(TActiveInstrumentSide), typeof(Boolean))]
    public class TActiveInstrumentSideToBoolConverter : IValueConverter
    {
        public object Convert(object value, Type targetType,
            object parameter, System.Globalization.CultureInfo culture)
        {
            // Only Right maps to true. Left and Binaural map to false, and an enum value outside
            // these cases falls through to the final false.
            switch ((TActiveInstrumentSide)value)
            {
                case TActiveInstrumentSide.Left:
                    return false;
                case TActiveInstrumentSide.Right:
                    return true;
                case TActiveInstrumentSide.Binaural:
                    return false;
            }

            return false;
        }

        public object ConvertBack(object value, Type targetType,
            object parameter, System.Globalization.CultureInfo culture)
        {
            bool BoolValue = (bool)value;
            // True goes back as Right. False returns UnsetValue, so this converter never yields
            // Left or Binaural.
            if(BoolValue)
                return TActiveInstrumentSide.Right;
            else
                return System.Windows.DependencyProperty.UnsetValue;
        }
    }
    
    [ValueConversion(typeof(TExperienceLevel), typeof(Int32))]
    public class TExperienceLevelToIntConverter : IValueConverter
    {
        public object Convert(object value, Type targetType,
            object parameter, System.Globalization.CultureInfo culture)
        {
            TExperienceLevel IntExpLevel = (TExperienceLevel)value;

            // Exposes the enum's underlying integer, for example as a selected index.
            return (Int32)IntExpLevel;
        }

        public object ConvertBack(object value, Type targetType,
            object parameter, System.Globalization.CultureInfo culture)
        {
            int signNumber = (int)value;
            // Indexes 0 to 2 cast straight to the enum. Any other value, including -1 from an
            // empty selection, becomes Experienced.
            if ((signNumber >= 0) && (signNumber <= 2))
                return (TExperienceLevel)signNumber;
            else
                return (TExperienceLevel)TExperienceLevel.Experienced;
        }
    }

    [ValueConversion(typeof(TExperienceLevel), typeof(String))]
    public class TExperienceLevelToStringConverter : IValueConverter
    {
        public object Convert(object value, Type targetType,
            object parameter, System.Globalization.CultureInfo culture)
        {
            // Both directions delegate to TTypeTools; in ConvertBack a value that is not a string
            // is passed on as null.
            string expLevel = TTypeTools.GetExperienceLevelStringFromType((TExperienceLevel)value);
            return expLevel;
        }

        public object ConvertBack(object value, Type targetType,
            object parameter, System.Globalization.CultureInfo culture)
        {
            return TTypeTools.GetExperienceLevelTypeFromString(value as string);
        }
    }

    [ValueConversion(typeof(TPrescriptionType), typeof(String))]
    public class TPrescriptionTypeToStringConverter : IValueConverter
    {
        public object Convert(object value, Type targetType,
            object parameter, System.Globalization.CultureInfo culture)
        {
            // Text mapping is left to TTypeTools in both directions, as in the experience level
            // converter.
            string expLevel = TTypeTools.GetPrescriptionStringFromType((TPrescriptionType)value);
            return expLevel;
        }

        public object ConvertBack(object value, Type targetType,
            object parameter, System.Globalization.CultureInfo culture)
        {
            return TTypeTools.GetPrescriptionTypeFromString(value as string);
        }
    }
    
    [ValueConversion(typeof(TGender), typeof(Int32))]
    public class TGenderToIntConverter : IValueConverter
    {
        public object Convert(object value, Type targetType,
            object parameter, System.Globalization.CultureInfo culture)
        {
            TGender IntGender = (TGender)value;

            // Gives the enum's underlying integer for index-based controls.
            return (Int32)IntGender;
        }

        public object ConvertBack(object value, Type targetType,
            object parameter, System.Globalization.CultureInfo culture)
        {
            int signNumber = (int)value;
            // Only 0 and 1 are cast to the enum. Any other index, such as -1 from an empty
            // selection, falls back to Male.
            if ((signNumber >= 0) && (signNumber <= 1))
                return (TGender)signNumber;
            else
                return (TGender)TGender.Male;
        }
    }

    [ValueConversion(typeof(TGender), typeof(String))]
    public class TGenderToStringConverter : IValueConverter
    {
        public object Convert(object value, Type targetType,
            object parameter, System.Globalization.CultureInfo culture)
        {
            // Text mapping is left to TTypeTools in both directions; in ConvertBack a value that
            // is not a string arrives there as null.
            string sGender = JALTENIX.App.Types.TTypeTools.GetGenderStringFromType((TGender)value);
            return sGender;
        }

        public object ConvertBack(object value, Type targetType,
            object parameter, System.Globalization.CultureInfo culture)
        {
            return TTypeTools.GetGenderTypeFromString(value as string);
        }
    }
    
    public class TInstrumentSideDetectedToVisibilityConverter : IValueConverter
    {
        public object Convert(object value, Type targetType,
            object parameter, System.Globalization.CultureInfo culture)
        {
            TInstrumentDetectedResults instrumentDetected = (TInstrumentDetectedResults)value;

            // The parameter must be a boxed TSide or the cast throws. A side is visible when
            // detection names that side, reports Both, or reports None. For example, detection
            // Left with parameter Right gives Collapsed. Any other side value gives Collapsed.
            if ((instrumentDetected == TInstrumentDetectedResults.Left && (TSide)parameter == TSide.Left) ||
                (instrumentDetected == TInstrumentDetectedResults.Both && (TSide)parameter == TSide.Left) ||
                (instrumentDetected == TInstrumentDetectedResults.None && (TSide)parameter == TSide.Left) ||
                (instrumentDetected == TInstrumentDetectedResults.Right && (TSide)parameter == TSide.Right) ||
                (instrumentDetected == TInstrumentDetectedResults.Both && (TSide)parameter == TSide.Right) ||
                (instrumentDetected == TInstrumentDetectedResults.None && (TSide)parameter == TSide.Right))
                return System.Windows.Visibility.Visible;
            else
                return System.Windows.Visibility.Collapsed;
        }

        public object ConvertBack(object value, Type targetType,
            object parameter, System.Globalization.CultureInfo culture)
        {
            // Visibility is one-way; a binding that writes back through this converter throws.
            throw new NotImplementedException();
        }
    }
    
    [ValueConversion(typeof(UInt16), typeof(Int32))]
    public class TMaxMemToComboBoxIndexConverter : IValueConverter
    {
        public object Convert(object value, Type targetType,
            object parameter, System.Globalization.CultureInfo culture)
        {
            // Subtracting the int literal promotes the result to int, so 3 becomes index 2. A
            // stored value of 0 yields -1.
            UInt16 maxMem = (UInt16)value; // Convert 1...3 to 0...2
            return maxMem - 1;
        }

        public object ConvertBack(object value, Type targetType,
            object parameter, System.Globalization.CultureInfo culture)
        {
            int maxMem = (int)value; // Get the 0...2, return 1...3
            // Maps the index back by adding one, for example 2 to 3. An index of -1 from an empty
            // selection yields 0.
            return (UInt16)(maxMem + 1);
        }
    }
    
    [ValueConversion(typeof(TExperienceLevel), typeof(Int32))]
    public class TAutofitTypeToIntConverter : IValueConverter
    {
        public object Convert(object value, Type targetType,
            object parameter, System.Globalization.CultureInfo culture)
        {
            TAutofitEnvironment autoFitType = (TAutofitEnvironment)value;

            // Gives the enum's underlying integer for index-based controls.
            return (Int32)autoFitType;
        }

        public object ConvertBack(object value, Type targetType,
            object parameter, System.Globalization.CultureInfo culture)
        {
            // This starting value is always overwritten by the TryParse out parameter below.
            TAutofitEnvironment autoFitType = (TAutofitEnvironment)TAutofitEnvironment.Undefined;
            // When TryParse fails, it resets autoFitType to default(TAutofitEnvironment), not
            // Undefined. A numeric string outside the defined names still parses and gives an
            // undefined enum value.
            Enum.TryParse(((int)value).ToString(), out autoFitType);
            // The index is formatted as text and parsed again, so a defined index comes back as
            // the enum member with that number.
            return autoFitType;
        }
    }
    
    [ValueConversion(typeof(TExperienceLevel), typeof(String))]
    public class TAutofitTypeToStringConverter : IValueConverter
    {
        public object Convert(object value, Type targetType,
            object parameter, System.Globalization.CultureInfo culture)
        {
            // Both directions delegate to TTypeTools; in ConvertBack a value that is not a string
            // is passed on as null.
            string autofit = TTypeTools.GetAutofitStringFromType((TAutofitEnvironment)value);
            return autofit;
        }

        public object ConvertBack(object value, Type targetType,
            object parameter, System.Globalization.CultureInfo culture)
        {
            return TTypeTools.GetAutofitTypeFromString(value as string);
        }
    }

    public enum TAppExecMode
    {
        Standalone,
        NoahFittingModule
    }

}
