/*
 * Converts between the application's enums and the resource texts of Localization.Resources in
 * both directions, and adds reflection helpers that list an enum's values or their Description
 * attributes. Each FromString method compares the input with resource texts by ordinal string
 * equality and falls back to a fixed default when nothing matches. Each StringFromType method
 * switches on the value and also falls back to a default text. A round trip therefore holds only
 * where both sides list the member and the texts differ. TProgInterfaceInfo and its observable
 * list pair an interface type with a title, keep a selection, and fill themselves with two entries
 * on construction.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Reflection;

namespace JALTENIX.App.Types
{
    public static class TTypeTools
    {

        /// <summary>
        /// Extension method on string. It builds the three relay texts and then compares the input
        /// with each resource text in turn. The first equal text wins, and input that matches none
        /// stays Undefined.
        /// </summary>
        public static TAutofitEnvironment GetAutofitTypeFromString(this string anEnvironment)
        {
            var _Environment = TAutofitEnvironment.Undefined;
            

            // The relay texts use the same "{0} ({1})" shape that GetAutofitStringFromType
            // appends. For example, base text T and relay text R give "T (R)". Changing either
            // format breaks the round trip for the three relay environments.
            var compTele = string.Format("{0} ({1})", Localization.Resources.rsTelephone, Localization.Resources.rsViaRelay);
            var compMus = string.Format("{0} ({1})", Localization.Resources.rsMusic, Localization.Resources.rsViaRelay);
            var compTV = string.Format("{0} ({1})", Localization.Resources.rsTelevision, Localization.Resources.rsViaRelay);

            // Both rsAutoTelecoil and rsTelephone map to TelephoneInductionLoop, while the reverse
            // method gives back only rsTelephone. AutoSceneDetection, SpeechOptimizer,
            // BackgroundNoiseCarMachines and every member after TelevisionViaRelay have no text
            // here, so they cannot be parsed and come back as Undefined. If two resources held the
            // same text, the earlier branch would decide.
            if (anEnvironment == Localization.Resources.rsUndefined) _Environment = TAutofitEnvironment.Undefined;
            else if (anEnvironment == Localization.Resources.rsNormalWDRC) _Environment = TAutofitEnvironment.NormalWDRC;
            else if (anEnvironment == Localization.Resources.rsAGCO) _Environment = TAutofitEnvironment.AGCo;
            else if (anEnvironment == Localization.Resources.rsLinear) _Environment = TAutofitEnvironment.Linear;
            else if (anEnvironment == Localization.Resources.rsRestaurantParty) _Environment = TAutofitEnvironment.RestaurantParty;
            else if (anEnvironment == Localization.Resources.rsTheatreWorshipHall) _Environment = TAutofitEnvironment.TheatreWorshipHall;
            else if (anEnvironment == Localization.Resources.rsIntenseNoise) _Environment = TAutofitEnvironment.IntenseNoise;
            else if (anEnvironment == Localization.Resources.rsAutoAdapt) _Environment = TAutofitEnvironment.AutoAdapt;
            else if (anEnvironment == Localization.Resources.rsAutoTelecoil) _Environment = TAutofitEnvironment.TelephoneInductionLoop;
            else if (anEnvironment == Localization.Resources.rsLoopSystem) _Environment = TAutofitEnvironment.Loop;


            else if (anEnvironment == Localization.Resources.rsTelephone) _Environment = TAutofitEnvironment.TelephoneInductionLoop;
            else if (anEnvironment == compTele) _Environment = TAutofitEnvironment.TelephoneViaRelay;
            else if (anEnvironment == Localization.Resources.rsMusic) _Environment = TAutofitEnvironment.Music;
            else if (anEnvironment == compMus) _Environment = TAutofitEnvironment.MusicViaRelay;
            else if (anEnvironment == Localization.Resources.rsTelevision) _Environment = TAutofitEnvironment.HomeOfficeTV;
            else if (anEnvironment == compTV) _Environment = TAutofitEnvironment.TelevisionViaRelay;

            return (_Environment);
        }

        /// <summary>
        /// The first switch picks a base text and the second adds the relay suffix. Each relay
        /// value therefore shares its base text with a non-relay value, and only the suffix sets
        /// them apart. For example, MusicViaRelay gives rsMusic followed by " (", rsViaRelay and
        /// ")".
        /// </summary>
        public static string GetAutofitStringFromType(this TAutofitEnvironment anAutofitType)
        {
            string _Environment = String.Empty;
            switch (anAutofitType)
            {
                case TAutofitEnvironment.NormalWDRC:
                    _Environment = Localization.Resources.rsNormalWDRC;
                    break;
                case TAutofitEnvironment.AGCo:
                    _Environment = Localization.Resources.rsAGCO;
                    break;
                case TAutofitEnvironment.Linear:
                    _Environment = Localization.Resources.rsLinear;
                    break;
                case TAutofitEnvironment.RestaurantParty:
                    _Environment = Localization.Resources.rsRestaurantParty;
                    break;
                case TAutofitEnvironment.TelephoneInductionLoop:
                case TAutofitEnvironment.TelephoneViaRelay:
                    _Environment = Localization.Resources.rsTelephone;
                    break;
                case TAutofitEnvironment.Music:
                case TAutofitEnvironment.MusicViaRelay:
                    _Environment = Localization.Resources.rsMusic;
                    break;
                case TAutofitEnvironment.HomeOfficeTV:
                case TAutofitEnvironment.TelevisionViaRelay:
                    _Environment = Localization.Resources.rsTelevision;
                    break;
                case TAutofitEnvironment.TheatreWorshipHall:
                    _Environment = Localization.Resources.rsTheatreWorshipHall;
                    break;
                case TAutofitEnvironment.IntenseNoise:
                    _Environment = Localization.Resources.rsIntenseNoise;
                    break;
                case TAutofitEnvironment.AutoAdapt:
                    _Environment = Localization.Resources.rsAutoAdapt;
                    break;
                // These three have no text of their own and show as rsUndefined, so parsing the
                // result yields Undefined rather than the value passed in.
                case TAutofitEnvironment.AutoSceneDetection:
                    _Environment = Localization.Resources.rsUndefined;
                    break;
                case TAutofitEnvironment.SpeechOptimizer:
                    _Environment = Localization.Resources.rsUndefined;
                    break;
                case TAutofitEnvironment.BackgroundNoiseCarMachines:
                    _Environment = Localization.Resources.rsUndefined;
                    break;
                case TAutofitEnvironment.Loop:
                    _Environment = Localization.Resources.rsLoopSystem;
                    break;
                case TAutofitEnvironment.Undefined:
                    _Environment = Localization.Resources.rsUndefined;
                    break;
                // Reached by InterviewCommunication, LoopForce, AdaptiveDirectional, and any
                // integer cast to the enum that has no member.
                default:
                    _Environment = Localization.Resources.rsUndefined;
                    break;
            }

            // Runs after the base text is set, so the suffix lands on the text of the matching
            // non-relay environment.
            switch (anAutofitType)
            {
                case TAutofitEnvironment.TelephoneViaRelay:
                case TAutofitEnvironment.MusicViaRelay:
                case TAutofitEnvironment.TelevisionViaRelay:
                    _Environment += " (" + Localization.Resources.rsViaRelay + ")";
                    break;
            }

            return (_Environment);
        }

        /// <summary>
        /// A static field filled once when TTypeTools is first initialised, so its texts stay as
        /// the resources gave them at that moment. It has five entries, leaves out DSLV5Ped, and
        /// includes the first and third formula versions, unlike GetPrescriptionTypeList.
        /// </summary>
        public static System.Collections.Generic.List<String> PrescriptionTypesLst = new System.Collections.Generic.List<string>()
         {
             GetPrescriptionStringFromType (TPrescriptionType.Undefined),
             GetPrescriptionStringFromType (TPrescriptionType.FIG6WelnedorV1),
             GetPrescriptionStringFromType (TPrescriptionType.FIG6WelnedorV2),
             GetPrescriptionStringFromType (TPrescriptionType.FIG6WelnedorV3),
             GetPrescriptionStringFromType (TPrescriptionType.NALNL1)
        };

        /// <summary>
        /// Formats every enum value and compares it with the input. There is no break, so if
        /// several values give the same text, the one Enum.GetValues yields last wins, which is the
        /// highest by unsigned value. Input equal to no text returns Undefined.
        /// </summary>
        public static TPrescriptionType GetPrescriptionTypeFromString(string aPrescription)
        {
            var _PrescriptionType = TPrescriptionType.Undefined;

            foreach (TPrescriptionType _Type in Enum.GetValues(typeof(TPrescriptionType)))
            {
                if (aPrescription == GetPrescriptionStringFromType(_Type))
                    _PrescriptionType = _Type;
            }

            return (_PrescriptionType);

        }

        /// <summary>
        /// The three formula versions share one format; for example, the second gives
        /// rsFittingFormula followed by " v.2 (2006)". NALNL1 and DSLV5Ped return fixed texts that
        /// do not come from the resources. Any member not listed falls through to rsUndefined.
        /// </summary>
        public static string GetPrescriptionStringFromType(TPrescriptionType aPrescriptionType)
        {
            switch (aPrescriptionType)
            {
                case TPrescriptionType.Undefined:
                    return Localization.Resources.rsUndefined;
                case TPrescriptionType.FIG6WelnedorV1:
                    return string.Format("{0} v.{1} ({2})", Localization.Resources.rsFittingFormula, 1, 2001);
                case TPrescriptionType.FIG6WelnedorV2:
                    return string.Format("{0} v.{1} ({2})", Localization.Resources.rsFittingFormula, 2, 2006);
                case TPrescriptionType.FIG6WelnedorV3:
                    return string.Format("{0} v.{1} ({2})", Localization.Resources.rsFittingFormula, 3, 2009);
                case TPrescriptionType.NALNL1:
                    return "NAL-NL1";
                case TPrescriptionType.DSLV5Ped:
                    return "DSL v5.0 Pediatric";
            }

            return Localization.Resources.rsUndefined;
        }

        /// <summary>
        /// Skips FIG6WelnedorV1 and FIG6WelnedorV3, so list positions do not equal enum values. The
        /// list is rebuilt on each call in the current culture.
        /// </summary>
        public static System.Collections.Generic.List<String> GetPrescriptionTypeList()
        {
            var _PrescriptionTypeLst = new List<string>(); 
            // Order follows Enum.GetValues, ascending by value.
            foreach (TPrescriptionType _Value in Enum.GetValues(typeof(TPrescriptionType)))
            {
                if (_Value != TPrescriptionType.FIG6WelnedorV1 && _Value != TPrescriptionType.FIG6WelnedorV3)
                {
                    _PrescriptionTypeLst.Add(GetPrescriptionStringFromType(_Value));
                }
            }
            return _PrescriptionTypeLst;
        }

        /// <summary>
        /// Any text that matches none of the three resources, including an empty string, returns
        /// None, the same result as rsNone.
        /// </summary>
        public static TMemAccessType GetMemAccessTypeFromString(string aMemAccess)
        {
            var _MemAccessType = TMemAccessType.None;
            
            if (aMemAccess == Localization.Resources.rsNone)
            {
                _MemAccessType = TMemAccessType.None;
            }
            else if (aMemAccess == Localization.Resources.rsPushButton)
            {
                _MemAccessType = TMemAccessType.PushButton;
            }
            else if (aMemAccess == Localization.Resources.rsToggleSwitch)
            {
                _MemAccessType = TMemAccessType.ToggleSwitch;
            }

            return (_MemAccessType);
        }

        /// <summary>
        /// Values outside the three listed fall back to rsNone, so they read back as None.
        /// </summary>
        public static string GetMemAccessStringFromType(TMemAccessType aMemAccessType)
        {
            switch (aMemAccessType)
            {
                case TMemAccessType.None:
                    return Localization.Resources.rsNone;
                case TMemAccessType.PushButton:
                    return Localization.Resources.rsPushButton;
                case TMemAccessType.ToggleSwitch:
                    return Localization.Resources.rsToggleSwitch;
            }

            return Localization.Resources.rsNone;
        }

        /// <summary>
        /// Unmatched text, including an empty string, returns Male, so a failed match cannot be
        /// told apart from rsMale.
        /// </summary>
        public static TGender GetGenderTypeFromString(string aGenderName)
        {
            var _GenderType = TGender.Male;

            if (aGenderName == Localization.Resources.rsMale)
            {
                _GenderType = TGender.Male;
            }
            else if (aGenderName == Localization.Resources.rsFemale)
            {
                _GenderType = TGender.Female;
            }

            return (_GenderType);
        }

        /// <summary>
        /// Any value other than Male and Female gives rsMale.
        /// </summary>
        public static string GetGenderStringFromType(TGender aGender)
        {
            switch (aGender)
            {
                case TGender.Male:
                    return Localization.Resources.rsMale;
                case TGender.Female:
                    return Localization.Resources.rsFemale;
            }

            return Localization.Resources.rsMale;
        }

        /// <summary>
        /// Only Left and Right have texts; every other TSide value shows as rsLeft.
        /// </summary>
        public static string GetEarSideStringFromType(TSide aSide)
        {
            switch (aSide)
            {
                case TSide.Left:
                    return Localization.Resources.rsLeft;
                case TSide.Right:
                    return Localization.Resources.rsRight;
            }

            return Localization.Resources.rsLeft;
        }

        /// <summary>
        /// Falls back to New for text that matches no level.
        /// </summary>
        public static TExperienceLevel GetExperienceLevelTypeFromString(string anExperienceLevel)
        {
            var _ExperienceLevel = TExperienceLevel.New;

            if (anExperienceLevel == Localization.Resources.rsNew)
            {
                _ExperienceLevel = TExperienceLevel.New;
            }
            else if (anExperienceLevel == Localization.Resources.rsFamiliar)
            {
                _ExperienceLevel = TExperienceLevel.Familiar;
            }
            else if (anExperienceLevel == Localization.Resources.rsExperienced)
            {
                _ExperienceLevel = TExperienceLevel.Experienced;
            }

            return (_ExperienceLevel);
        }

        public static string GetExperienceLevelStringFromType(TExperienceLevel anExperienceLevelType)
        {
            switch (anExperienceLevelType)
            {
                case TExperienceLevel.New:
                    return Localization.Resources.rsNew;
                case TExperienceLevel.Familiar:
                    return Localization.Resources.rsFamiliar;
                case TExperienceLevel.Experienced:
                    return Localization.Resources.rsExperienced;
            }

            return Localization.Resources.rsNew;
        }

        /// <summary>
        /// TExperienceLevel runs 0, 1, 2 without gaps, so each list index equals the cast value of
        /// its level and an index can be cast straight back.
        /// </summary>
        public static System.Collections.Generic.List<String> GetExperienceLevelList()
        {
            System.Collections.Generic.List<String> _ExperienceLevelLst = new System.Collections.Generic.List<string>();
            Array _TypeList = Enum.GetValues(typeof(TExperienceLevel));
            foreach (TExperienceLevel _Type in _TypeList)
            {
                _ExperienceLevelLst.Add(GetExperienceLevelStringFromType(_Type));
            }
            return _ExperienceLevelLst;
        }

        /// <summary>
        /// Checks the sixteen style texts in order, and anything else returns Undefined. Because
        /// rsSuper70 is also the text GetPowerMatrixFromType gives, that text parses here as
        /// TInstrumentStyle.Super70.
        /// </summary>
        public static TInstrumentStyle GetInstrumentStyleTypeFromString(string aStyle)
        {
            var _InstrumentStyle = TInstrumentStyle.Undefined;
            
            if (aStyle == Localization.Resources.rsUndefined)
            {
                _InstrumentStyle = TInstrumentStyle.Undefined;
            }
            else if (aStyle == Localization.Resources.rsMiniCIC)
            {
                _InstrumentStyle = TInstrumentStyle.MiniCIC;
            }
            else if (aStyle == Localization.Resources.rsCIC)
            {
                _InstrumentStyle = TInstrumentStyle.CIC;
            }
            else if (aStyle == Localization.Resources.rsMiniCanal)
            {
                _InstrumentStyle = TInstrumentStyle.MiniCanal;
            }
            else if (aStyle == Localization.Resources.rsCanal)
            {
                _InstrumentStyle = TInstrumentStyle.Canal;
            }
            else if (aStyle == Localization.Resources.rsHalfShell)
            {
                _InstrumentStyle = TInstrumentStyle.HalfShell;
            }
            else if (aStyle == Localization.Resources.rsFullShell)
            {
                _InstrumentStyle = TInstrumentStyle.FullShell;
            }
            else if (aStyle == Localization.Resources.rsSuper60)
            {
                _InstrumentStyle = TInstrumentStyle.Super60;
            }
            else if (aStyle == Localization.Resources.rsSuper70)
            {
                _InstrumentStyle = TInstrumentStyle.Super70;
            }
            else if (aStyle == Localization.Resources.rsBTE)
            {
                _InstrumentStyle = TInstrumentStyle.BTE;
            }
            else if (aStyle == Localization.Resources.rsArc)
            {
                _InstrumentStyle = TInstrumentStyle.Arc;
            }
            else if (aStyle == Localization.Resources.rsRIC)
            {
                _InstrumentStyle = TInstrumentStyle.RIC;
            }
            else if (aStyle == Localization.Resources.rsStock)
            {
                _InstrumentStyle = TInstrumentStyle.Stock;
            }
            else if (aStyle == Localization.Resources.rsInstafit)
            {
                _InstrumentStyle = TInstrumentStyle.Instafit;
            }
            else if (aStyle == Localization.Resources.rsOTE)
            {
                _InstrumentStyle = TInstrumentStyle.OTE;
            }
            else if (aStyle == Localization.Resources.rsMRIC)
            {
                _InstrumentStyle = TInstrumentStyle.MRIC;
            }

            return (_InstrumentStyle);
        }

        /// <summary>
        /// Mirrors the parser branch for branch, so the sixteen styles round-trip as long as their
        /// resource texts differ. Other values show as rsUndefined.
        /// </summary>
        public static string GetInstrumentStyleStringFromType(TInstrumentStyle anInstrumentStyleType)
        {
            switch (anInstrumentStyleType)
            {
                case TInstrumentStyle.Undefined:
                    return Localization.Resources.rsUndefined;
                case TInstrumentStyle.MiniCIC:
                    return Localization.Resources.rsMiniCIC;
                case TInstrumentStyle.CIC:
                    return Localization.Resources.rsCIC;
                case TInstrumentStyle.MiniCanal:
                    return Localization.Resources.rsMiniCanal;
                case TInstrumentStyle.Canal:
                    return Localization.Resources.rsCanal;
                case TInstrumentStyle.HalfShell:
                    return Localization.Resources.rsHalfShell;
                case TInstrumentStyle.FullShell:
                    return Localization.Resources.rsFullShell;
                case TInstrumentStyle.Super60:
                    return Localization.Resources.rsSuper60;
                case TInstrumentStyle.Super70:
                    return Localization.Resources.rsSuper70;
                case TInstrumentStyle.BTE:
                    return Localization.Resources.rsBTE;
                case TInstrumentStyle.Arc:
                    return Localization.Resources.rsArc;
                case TInstrumentStyle.RIC:
                    return Localization.Resources.rsRIC;
                case TInstrumentStyle.Stock:
                    return Localization.Resources.rsStock;
                case TInstrumentStyle.Instafit:
                    return Localization.Resources.rsInstafit;
                case TInstrumentStyle.OTE:
                    return Localization.Resources.rsOTE;
                case TInstrumentStyle.MRIC:
                    return Localization.Resources.rsMRIC;
            }

            return Localization.Resources.rsUndefined;
        }

        /// <summary>
        /// Matches member names ignoring case. Null, empty or unknown names make Enum.Parse throw
        /// and yield prod_Unknown. A numeric string such as "12", however, parses to that number
        /// even when no member has it.
        /// </summary>
        public static TProductID GetProductID(string aProductCode)
        {
            var _productId = TProductID.prod_Unknown;

            try
            {
                _productId = (TProductID)Enum.Parse(typeof(TProductID), aProductCode, true);
            }
            catch (Exception)
            {
                _productId = TProductID.prod_Unknown;
            }

            return _productId;
        }

        /// <summary>
        /// Cuts the four-letter prefix from the member name and converts the digits; for example,
        /// Freq0750 gives "0750" and then 750. A value with no member prints as bare digits, such
        /// as "12" for (TFreq10)12, and Substring(4) then throws ArgumentOutOfRangeException.
        /// </summary>
        public static short GetFreq(TFreq10 aFreq)
        {
            var _tmpStr = aFreq.ToString().Substring(4);

            var _FreqValue = Convert.ToInt16(_tmpStr);
            return _FreqValue;
        }

        /// <summary>
        /// Inverse of GetFreq for the ten exact values. Any other number, such as 0 or 125, returns
        /// Freq0250, the same result as 250.
        /// </summary>
        public static TFreq10 GetFreq10FromValue(int aFreqValue)
        {
            var _Freq = TFreq10.Freq0250;
            switch (aFreqValue)
            {
                case 250:
                    _Freq = TFreq10.Freq0250;
                    break;
                case 500:
                    _Freq = TFreq10.Freq0500;
                    break;
                case 750:
                    _Freq = TFreq10.Freq0750;
                    break;
                case 1000:
                    _Freq = TFreq10.Freq1000;
                    break;
                case 1500:
                    _Freq = TFreq10.Freq1500;
                    break;
                case 2000:
                    _Freq = TFreq10.Freq2000;
                    break;
                case 3000:
                    _Freq = TFreq10.Freq3000;
                    break;
                case 4000:
                    _Freq = TFreq10.Freq4000;
                    break;
                case 6000:
                    _Freq = TFreq10.Freq6000;
                    break;
                case 8000:
                    _Freq = TFreq10.Freq8000;
                    break;
            }

            return _Freq;
        }

        /// <summary>
        /// Unlisted values show as rsStandard. Super70 shares the rsSuper70 text with
        /// TInstrumentStyle.Super70.
        /// </summary>
        public static string GetPowerMatrixFromType(TPowerMatrix aPowerMatrixType)
        {
            switch (aPowerMatrixType)
            {
                case TPowerMatrix.Standard:
                    return Localization.Resources.rsStandard;
                case TPowerMatrix.Power:
                    return Localization.Resources.rsPower;
                case TPowerMatrix.Super70:
                    return Localization.Resources.rsSuper70;
                case TPowerMatrix.Super80:
                    return Localization.Resources.rsSuper80;
                case TPowerMatrix.HighPower:
                    return Localization.Resources.rsHighPower;
            }
            return Localization.Resources.rsStandard;
        }

        /// <summary>
        /// Returns null for a value with no member.
        /// </summary>
        public static string GetEnumString(TAutofitEnvironment obj)
        {
            return (Enum.GetName(typeof(TAutofitEnvironment), obj));
        }

        /// <summary>
        /// Looks up the field whose name is the value's text and returns its first
        /// DescriptionAttribute, or else that name. For example, TAutofitAlgorithm.AutofitV1 gives
        /// "Autofit v.1 (2010)" and SansSines1257 gives "SansSines1257". A value with no member
        /// prints as digits, GetField finds no field, and the call on fi throws
        /// NullReferenceException.
        /// </summary>
        public static string GetEnumDescription(Enum value)
        {
            FieldInfo fi = value.GetType().GetField(value.ToString());

            DescriptionAttribute[] attributes =
                (DescriptionAttribute[])fi.GetCustomAttributes(
                typeof(DescriptionAttribute), false);

            if (attributes != null && attributes.Length > 0)
                return attributes[0].Description;
            else
                return value.ToString();
           
        }
        /// <summary>
        /// Returns the values sorted by unsigned value, not in declaration order. For example,
        /// TAudiogramSide.None (-1) comes last, and TCircuitID's member set to 4 comes right after
        /// the one set to 2. The BaseType check rejects types that are not enums.
        /// </summary>
        public static IEnumerable<T> EnumToList<T>()
        {
            var argumentType = typeof(T);

            if (argumentType.BaseType != typeof(Enum))
                throw new ArgumentException("T must be of type System.Enum");

            var enumValues = Enum.GetValues(argumentType);

            var inputList = new List<T>(enumValues.Length);

            // Unboxing each value as int needs an int underlying type; any other underlying type
            // throws InvalidCastException. Each value is turned into digits and parsed back into
            // T.
            foreach (int val in enumValues)
                inputList.Add((T)Enum.Parse(argumentType, val.ToString()));           

            return inputList;

        }
        /// <summary>
        /// Same listing as EnumToList, but each entry is the member's Description or its name. For
        /// example, TAutofitAlgorithm yields "Autofit v.1 (2010)", "Autofit v.2 (2014)",
        /// "SansSines1257", "AdaptiveKASamples".
        /// </summary>
        public static List<string> EnumDescriptionToList<T>()
        {
            var argumentType = typeof(T);

            if (argumentType.BaseType != typeof(Enum))
                throw new ArgumentException("T must be of type System.Enum");

            var enumValues = Enum.GetValues(argumentType);

            var inputList = new List<string>(enumValues.Length);

            foreach (int val in enumValues)
            {
                var enumItem = (Enum)Enum.Parse(argumentType, val.ToString());
                inputList.Add(GetEnumDescription((Enum)enumItem));
            }
            return inputList;

        }

    }   // ~class

    /// <summary>
    /// Pairs a display title with a programming interface type. The properties are read-only, but
    /// the fields are protected internal, so code in this assembly or a subclass can change them,
    /// and no change notification is raised.
    /// </summary>
    public class TProgInterfaceInfo
    {
        public string Title { get { return m_Title; } }
        public TProgInterfaceType ProgInterfaceType { get { return m_ProgInterfaceType; } }

        protected internal string m_Title = "";
        protected internal TProgInterfaceType m_ProgInterfaceType;

        public TProgInterfaceInfo()
        {
            ;
        }

        public TProgInterfaceInfo(string a_Title, TProgInterfaceType a_ProgInterfaceType)
        {
            m_Title = a_Title;
            m_ProgInterfaceType = a_ProgInterfaceType;
        }

    }   // ~class

    /// <summary>
    /// Listing INotifyPropertyChanged again with a public PropertyChanged event re-implements the
    /// interface. Subscribers through the interface therefore receive only the SelectedIndex and
    /// SelectedValue notifications raised here. Count and indexer changes go to the base class's
    /// protected event, while item changes still arrive through CollectionChanged.
    /// </summary>
    public class TProgInterfaceInfoList : System.Collections.ObjectModel.ObservableCollection<TProgInterfaceInfo>, System.ComponentModel.INotifyPropertyChanged
    {
        private int _SelectedIndex = 0;

        public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// Finds the entry for one interface type. It returns null when there is none, and
        /// SingleOrDefault throws InvalidOperationException when two entries share the type.
        /// </summary>
        public TProgInterfaceInfo this[TProgInterfaceType ProgrammingBox]
        {
            get
            {
                return this.Where(n => n.ProgInterfaceType == ProgrammingBox).SingleOrDefault();
            }
        }

        /// <summary>
        /// Hides Collection.Add rather than overriding it, so the duplicate check runs only through
        /// a TProgInterfaceInfoList reference. Contains compares by reference, because
        /// TProgInterfaceInfo does not override Equals, so a second object with the same type is
        /// still added.
        /// </summary>
        public void Add(TProgInterfaceInfo a_NewInterface)
        {
            if (!this.Contains(a_NewInterface))
            {
                base.Add(a_NewInterface);
            }
        }
        /// <summary>
        /// Removes the first entry of that type and does nothing when none exists. SelectedIndex is
        /// left as it was, so it may then point past the end or at a different entry.
        /// </summary>
        public void Remove(TProgInterfaceType a_Interface)
        {
            var itemToRemove = this.Where(x => x.ProgInterfaceType == a_Interface).FirstOrDefault();
            if (itemToRemove != null)
            {
                base.RemoveItem(this.IndexOf(itemToRemove));
            }
        }

        /// <summary>
        /// Starts at 0 and accepts any value without a range check, raising the notification even
        /// when the value is unchanged.
        /// </summary>
        public int SelectedIndex
        {
            get { return _SelectedIndex; }
            set
            {
                _SelectedIndex = value;
                OnPropertyChanged("SelectedIndex");
            }
        }

        /// <summary>
        /// Any index of 0 or more goes straight to the base indexer. That indexer throws
        /// ArgumentOutOfRangeException when the index is not below Count, for example on an empty
        /// list with the starting index 0.
        /// </summary>
        public TProgInterfaceInfo SelectedValue
        {
            get
            {
                if (_SelectedIndex > -1)
                    return this[_SelectedIndex];
                else
                    return null;
            }
            // Compares by reference. On a match it moves the index, writes the same object back
            // into its slot (raising a Replace through CollectionChanged), and notifies
            // SelectedValue but not SelectedIndex. A value not in the list changes nothing, and if
            // the value appears twice the last match wins.
            set
            {
                for (int x = 0; x < this.Count; x++)
                {
                    if (this[x] == value)
                    {
                        _SelectedIndex = x;
                        this[_SelectedIndex] = value;
                        OnPropertyChanged("SelectedValue");
                    }
                }
            }
        }

        /// <summary>
        /// Copies the delegate to a local first, so a subscriber removed between the null check and
        /// the call cannot leave it null.
        /// </summary>
        public void OnPropertyChanged(string name)
        {
            var handler = PropertyChanged;
            if (handler != null)
            {
                handler(this, new PropertyChangedEventArgs(name));
            }
        }

        /// <summary>
        /// Builds the two entries before any caller sees the list, so the starting SelectedIndex of
        /// 0 is valid at first.
        /// </summary>
        public TProgInterfaceInfoList()
        {
            PopulateProgInterfaceList();
        }

        /// <summary>
        /// Adds the two interface entries in a fixed order through the duplicate-checking Add, with
        /// titles read from the resources at this moment.
        /// </summary>
        private void PopulateProgInterfaceList()
        {
            Add(new TProgInterfaceInfo(Localization.Resources.rsProgBoxHiPro, TProgInterfaceType.HiPro));
            Add(new TProgInterfaceInfo(Localization.Resources.rsProgBoxEMiniTec, TProgInterfaceType.EMiniTec));
        }
    }   // ~class




}
