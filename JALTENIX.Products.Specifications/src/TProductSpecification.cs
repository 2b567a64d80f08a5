/*
 * Describes one product as a set of settable attributes, derives display strings and dependent
 * flags from them, and supplies comparers for ordering lists of such descriptions. Several
 * properties are computed on each read rather than stored: ProductFamily falls back to Name,
 * AdaptiveDirectionality and SupportsFixedDirectionality follow IsStockProduct and the channel and
 * microphone counts, and SupportedMemAccessTypes switches to a fixed list for stock products. Some
 * properties share storage, so EnvironmentalRecognition mirrors NoiseReduction and
 * DataloggerAvailable reads and writes DataloggerType. The enum name properties turn values into
 * resource strings or fixed labels and return an empty string for values they do not list. The
 * sorters compare ProductFamily, Housing, Channels and TechnologyLevel in fixed priority orders.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Imaging;
using System.Runtime.CompilerServices;

using JALTENIX.App.Types;
using JALTENIX.App.Logging;
using JALTENIX.App.Localization;
using JALTENIX.App.Tools;

namespace JALTENIX.Products.Specifications
{
    public class TProductSpecification
    {
        #region Properties

        /// <summary>
        /// Empty means unset: the ProductFamily getter then returns Name, so Name "Alpha" with no
        /// family gives "Alpha". Only the empty string triggers the fallback, so assigning null
        /// makes the getter return null.
        /// </summary>
        private string _ProductFamily = string.Empty;

        public string Name { get; set; }

        public string ProductFamily
            
        {
            get
            {
                return _ProductFamily == string.Empty ? Name : _ProductFamily;
            }
            set
            {
                _ProductFamily = value;
            }
        }
        public TProductID ProductID { get; set; }
        /// <summary>
        /// Computed from ProductID on each read, so it always matches the current ID and cannot be
        /// assigned.
        /// </summary>
        public string Code { get { return ProductID.ToString(); } }
        public string CircuitFamily { get; set; }
        public TCircuitID CircuitID { get; set; }

        public int Generation { get; set; }
        public TTechnologyLevelType TechnologyLevel { get; set; }
        public TBatterySize BatterySize { get; set; }
        public int Channels { get; set; }
        public TEnvironmentType Environment { get; set; }
        /// <summary>
        /// Has no storage of its own: reading or writing it reads or writes NoiseReduction, so the
        /// two can never differ.
        /// </summary>
        public bool EnvironmentalRecognition { get { return NoiseReduction; } set { NoiseReduction = value; } }
        public int AutoEnvironmentSwitching { get; set; }
        /// <summary>
        /// Derived, not stored: stock products with at least one adaptive directional channel give
        /// Standard, non-stock ones with channels give Optional, and a count of zero or less gives
        /// Unavailable. The setter keeps nothing, so assignments have no effect; for example
        /// IsStockProduct false with two channels yields Optional.
        /// </summary>
        public TOptionType AdaptiveDirectionality
        {
            get
            {
                if (IsStockProduct && AdaptiveDirectionalChannels > 0)
                    return TOptionType.Standard;
                else if (AdaptiveDirectionalChannels > 0)
                    return TOptionType.Optional;
                else
                    return TOptionType.Unavailable;
                
            }
            set { }
        }

        public int AdaptiveDirectionalChannels { get; set; }
        public int NumberOfMicrophones { get; set; }
        public int GainBands { get; set; }
        public bool NoiseReduction { get; set; }

        /// <summary>
        /// Non-stock products always return false. For stock products the result is true when there
        /// is more than one microphone or AdaptiveDirectionality is Standard, which for stock means
        /// AdaptiveDirectionalChannels above zero; the setter discards its value.
        /// </summary>
        public bool SupportsFixedDirectionality
        {
            get
            {
                if (IsStockProduct)
                    if (NumberOfMicrophones > 1 || AdaptiveDirectionality == TOptionType.Standard)
                        return true;

                return false;
            }
            set { }
        }

        public bool BluetoothCompatible { get; set; }
        public bool AudioLoopSystemCompatible { get; set; }
        public bool FMLoopSystemCompatible { get; set; }
        public bool PhoneLoopSystemCompatible { get; set; }
        public TOptionType AutoTelecoil { get; set; }
        public TOptionType Telecoil { get; set; }
        public bool AdaptiveFeedbackCanceller { get; set; }
        public TDataloggerType DataloggerType { get; set; }
        /// <summary>
        /// A view over DataloggerType: any type other than None reads as true. Writing true always
        /// selects NoSelfLearning, so assigning true to a SelfLearning product changes it to
        /// NoSelfLearning; writing false selects None.
        /// </summary>
        public bool DataloggerAvailable
        {
            get
            {
                return DataloggerType != TDataloggerType.None;
            }

            set
            {
                if (value == true)
                {
                    DataloggerType = TDataloggerType.NoSelfLearning;
                }
                else
                {
                    DataloggerType = TDataloggerType.None;
                }
            }
        }

        public bool WindManager { get; set; }
        public bool TinnitusNoiseGenerator { get; set; }
        public int ManualPrograms { get; set; }
        /// <summary>
        /// Returns the stored array itself, so callers that change elements change this
        /// specification; the setter swaps in the caller's array, and its length is not checked
        /// against the ten-slot default.
        /// </summary>
        public int[] FittingRangeMin
        {
            get { return m_FittingRangeMin; }
            set { m_FittingRangeMin = value; }
        }
        public int[] FittingRangeMax
        { 
            get { return m_FittingRangeMax; }
            set { m_FittingRangeMax = value; }
        }
        /// <summary>
        /// Each read calls DrawGraph with zoom 0.6 before returning m_imgFittingRange; outside code
        /// cannot assign the image because the setter is private.
        /// </summary>
        public Image imgFittingRange {
            get
            {
                DrawGraph(.6);        
                return m_imgFittingRange;
            }
            private set { m_imgFittingRange = value; }
        }

        public string TechnologyLevelName
        {
            get
            {
                // Three variants of each tier share one label, so Entry2 and Entry3 both show the
                // Entry text; a value missing from the switch returns the empty string set here.
                string name = "";
                switch (TechnologyLevel)
                {
                    case TTechnologyLevelType.Undefined:
                        name = Resources.rsUndefined;
                        break;

                    case TTechnologyLevelType.Entry:
                    case TTechnologyLevelType.Entry2:
                    case TTechnologyLevelType.Entry3:
                        name = Resources.rsEntry;
                        break;

                    case TTechnologyLevelType.Mid:
                    case TTechnologyLevelType.Mid2:
                    case TTechnologyLevelType.Mid3:
                        name = Resources.rsMid;
                        break;

                    case TTechnologyLevelType.Premium:
                    case TTechnologyLevelType.Premium2:
                    case TTechnologyLevelType.Premium3:
                        name = Resources.rsPremium;
                        break;
                }

                return name;
            }
        }

        private List<TInstrumentStyle> _Styles = new List<TInstrumentStyle>();

        public List<TInstrumentStyle> Styles
        {
            get { return _Styles; }
            set { _Styles = value; }
        }

        public string StyleNames
        {
            get
            {
                // Builds "A, B, " and then trims: Trim drops the final space and TrimEnd(',') the
                // final comma, so styles X and Y give "X, Y". With no styles the None resource is
                // returned after the same trimming.
                string sStyles = "";
                foreach (TInstrumentStyle style in _Styles)
                {
                    sStyles += string.Format("{0}, ", TTypeTools.GetInstrumentStyleStringFromType(style));
                }
                if (sStyles == string.Empty)
                {
                    sStyles = Resources.rsNone;
                }
                return sStyles.Trim().TrimEnd(',');
            }
        }

        public string BatterySizeName
        {
            get
            {
                // Physical sizes come back as fixed numeric labels that are not localized, while
                // Undefined, Multiple and Custom use resource strings; other values give an empty
                // string.
                string name = "";
                switch (BatterySize)
                {
                    case TBatterySize.Undefined:
                        name = Resources.rsUndefined;
                        break;

                    case TBatterySize.Multiple:
                        name = Resources.rsMultiple;
                        break;

                    case TBatterySize.Custom:
                        name = Resources.rsCustom;
                        break;

                    case TBatterySize.Size10AYellow:
                        name = "10A";
                        break;

                    case TBatterySize.Size13Orange:
                        name = "13";
                        break;

                    case TBatterySize.Size312Brown:
                        name = "312";
                        break;

                    case TBatterySize.Size675Blue:
                        name = "675";
                        break;
                }

                return name;
            }
        }

        public string EnvironmentName
        {
            get
            {
                // Any value not listed returns the empty string rather than the Undefined text.
                string name = "";
                switch (Environment)
                {
                    case TEnvironmentType.Undefined:
                        name = Resources.rsUndefined;
                        break;

                    case TEnvironmentType.Quiet:
                        name = Resources.rsQuiet;
                        break;

                    case TEnvironmentType.ModerateNoise:
                        name = Resources.rsModerateNoise;
                        break;

                    case TEnvironmentType.HighNoise:
                        name = Resources.rsHighNoise;
                        break;

                    case TEnvironmentType.Advanced:
                        name = Resources.rsAdvanced;
                        break;
                }

                return name;
            }
        }

        public string DataloggerTypeName
        {
            get
            {
                string name = "";
                switch (DataloggerType)
                {
                    case TDataloggerType.None:
                        name = Resources.rsNone;
                        break;

                    case TDataloggerType.NoSelfLearning:
                        name = Resources.rsNoSelfLearning;
                        break;

                    case TDataloggerType.SelfLearning:
                        name = Resources.rsSelfLearning;
                        break;
                }

                return name;
            }
        }
        
        public string HousingFilename { get; set; }
        public THousingType Housing { get; set; }
        public THousingType[] Housings { get; set; }
        public string HousingName
        {
            get
            {
                // HSP and HFX show the enum member name itself, not a resource. The combined cases
                // join the Custom text and the second part with " / ", so CustomHSP reads as the
                // Custom resource followed by " / HSP", because string.Format calls ToString on
                // the enum.
                string name = "";

                switch (Housing)
                {
                    case THousingType.Undefined:
                        name = Resources.rsUndefined;
                        break;

                    case THousingType.Custom:
                        name = Resources.rsCustom;
                        break;

                    case THousingType.BTE:
                        name = Resources.rsBTE;
                        break;

                    case THousingType.MiniBTE:
                        name = Resources.rsMiniBTE;
                        break;

                    case THousingType.HSP:
                        name = THousingType.HSP.ToString();
                        break;

                    case THousingType.HFX:
                        name = THousingType.HFX.ToString();
                        break;

                    case THousingType.CustomBTE:
                        name = string.Format("{0} / {1}", Resources.rsCustom, Resources.rsBTE);
                        break;

                    case THousingType.CustomMiniBTE:
                        name = string.Format("{0} / {1}", Resources.rsCustom, Resources.rsMiniBTE);
                        break;

                    case THousingType.CustomHSP:
                        name = string.Format("{0} / {1}", Resources.rsCustom, THousingType.HSP);
                        break;

                    case THousingType.CustomHFX:
                        name = string.Format("{0} / {1}", Resources.rsCustom, THousingType.HFX);
                        break;
                }

                return name;
            }
        }

        public THousingID[] HousingIDs { get; set; }

        public System.Drawing.Point[] ShadedArea1 { get; set; }
        public System.Drawing.Point[] ShadedArea2 { get; set; }
        public System.Drawing.Point[] ShadedArea3 { get; set; }
        public string ShadedArea1Text { get; set; }
        public string ShadedArea2Text { get; set; }
        public string ShadedArea3Text { get; set; }

        public TProgrammerCableType ProgrammerCable { get; set; }

        public THousingColorList HousingColor { get; set; }

        public string ConnectivityFilename { get; set; }
        public bool IsLegacy { get; set; }

        private List<string> _Options = new List<string>();

        public List<string> Options
        {
            get { return _Options; }
            set { _Options = value; }
        }

        public string OptionsString
        {
            get
            {
                // Uses the same join and trim pattern as StyleNames: options "A" and "B" become
                // "A, B", and an empty list yields the None resource.
                string sOptions = "";
                foreach (string option in _Options)
                {
                    sOptions += string.Format("{0}, ", option);
                }
                if (sOptions == string.Empty)
                {
                    sOptions = Resources.rsNone;
                }
                return sOptions.Trim().TrimEnd(',');
            }
        }

        private List<TVCMode> _SupportedVCTypes = new List<TVCMode>();

        public List<TVCMode> SupportedVCTypes
        {
            get { return _SupportedVCTypes; }
            set { _SupportedVCTypes = value; }
        }

        private List<TMemAccessType> _SupportedMemAccessTypes = new List<TMemAccessType>();

        public List<TMemAccessType> SupportedMemAccessTypes
        {
            get {
                // For stock products a new one-element list holding stock is built on each read,
                // so items added to it are lost and the stored list is ignored. Otherwise the
                // stored list itself is returned, and since there is no setter, changing that
                // returned list is the only way to fill it.
                if (IsStockProduct)
                    return new List<TMemAccessType>() { TMemAccessType.stock };
                else
                    return _SupportedMemAccessTypes; 
            }
        }

        public bool IsVisible { get; set; }

        public bool IsStockProduct { get; set; }
        public DateTime DateReleased { get; set; }
        public DateTime DateDiscontinued { get; set; }
        public string Notes { get; set; }

        #endregion

        #region "Private Data"

        /// <summary>
        /// Both fitting range arrays start with ten zeroed slots.
        /// </summary>
        private int[] m_FittingRangeMin = new int[10];
        private int[] m_FittingRangeMax = new int[10];

        #endregion

        #region Constructors

        public TProductSpecification()
        {
            // Sets defaults for each scalar property. ProductFamily is left unset so it reads as
            // Name, HousingColor stays null, the date properties keep DateTime.MinValue, and
            // Housings and HousingIDs start as one-element arrays holding their types' default
            // value.
            Name = string.Empty;
            CircuitFamily = string.Empty;
            CircuitID = TCircuitID.Unknown;
            Generation = 1;
            TechnologyLevel = TTechnologyLevelType.Undefined;
            Channels = 4;
            Environment = TEnvironmentType.Undefined;
            AutoEnvironmentSwitching = 0;

            //adaptive directionality
            AdaptiveDirectionalChannels = 0;

            NumberOfMicrophones = 1;
            GainBands = 12;
            NoiseReduction = true;
            BluetoothCompatible = false;
            AudioLoopSystemCompatible = false;
            FMLoopSystemCompatible = false;
            PhoneLoopSystemCompatible = false;
            AutoTelecoil = TOptionType.Optional;
            Telecoil = TOptionType.Optional;
            AdaptiveFeedbackCanceller = true;
            DataloggerType = TDataloggerType.None;
            WindManager = false;
            TinnitusNoiseGenerator = false;
            ManualPrograms = 4;
            Housing = THousingType.Undefined;
            Housings = new THousingType[1];
            HousingIDs = new THousingID[1];
            HousingFilename = string.Empty;
            ProductID = TProductID.PRODUCTID_NONE;
            ProgrammerCable = TProgrammerCableType.Gray_4x;
            ConnectivityFilename = string.Empty;
            IsLegacy = false;
            Notes = string.Empty;
            IsVisible = true;
            IsStockProduct = false;
        }

        #endregion

        public override string ToString()
        {
            // Formats as Name, an equals sign, then ProductID's text; with the constructor
            // defaults Name is empty, so the result starts with the equals sign.
            return string.Format("{0}={1}", Name, ProductID);
        }



        /// <summary>
        /// imgFittingRange calls this with zoom 0.6 on every read; other callers get 1.0 unless
        /// they pass a zoom.
        /// </summary>
        public void DrawGraph(double zoom = 1.0){
        }


        public void LoadFitRange(string prodname)
        {
        }

        private Image m_imgFittingRange;
    }

    #region Sorters

    /// <summary>
    /// Sort (ascending) by product family first, then channels, then technology level
    /// </summary>
    public class TProductSpecificationSorterDefault : IComparer<TProductSpecification>
    {
        /// <summary>
        /// ProductFamily is compared first, then Channels, then TechnologyLevel by its underlying
        /// enum value. Equality uses ordinal == while ordering uses string.CompareTo, which is
        /// culture-sensitive, and both arguments and their ProductFamily must be non-null or the
        /// call throws.
        /// </summary>
        public int Compare(TProductSpecification a, TProductSpecification b)
        {
            if (a.ProductFamily == b.ProductFamily)
            {
                if (a.Channels == b.Channels)
                {
                    return a.TechnologyLevel.CompareTo(b.TechnologyLevel);
                }

                return a.Channels.CompareTo(b.Channels);
            }

            return a.ProductFamily.CompareTo(b.ProductFamily);
        }
    }

    /// <summary>
    /// Sort (ascending) by channels first, then technology level
    /// </summary>
    public class TProductSpecificationSorterChannelTech : IComparer<TProductSpecification>
    {
        /// <summary>
        /// Ignores ProductFamily entirely: with channel counts 4 and 8 the 4-channel item sorts
        /// first, and equal counts fall through to TechnologyLevel.
        /// </summary>
        public int Compare(TProductSpecification a, TProductSpecification b)
        {
            if (a.Channels == b.Channels)
            {
                return a.TechnologyLevel.CompareTo(b.TechnologyLevel);
            }

            return a.Channels.CompareTo(b.Channels);
        }
    }

    /// <summary>
    /// Sort (ascending) by product family first, then housing, then channels, then technology level
    /// </summary>
    public class TProductSpecificationSorterFamilyHousingChannelTech : IComparer<TProductSpecification>
    {
        /// <summary>
        /// Works like the default sorter with Housing inserted after ProductFamily; housings are
        /// ordered by their enum values, not by HousingName text.
        /// </summary>
        public int Compare(TProductSpecification a, TProductSpecification b)
        {
            if (a.ProductFamily == b.ProductFamily)
            {
                if (a.Housing == b.Housing)
                {
                    if (a.Channels == b.Channels)
                    {
                        return a.TechnologyLevel.CompareTo(b.TechnologyLevel);
                    }

                    return a.Channels.CompareTo(b.Channels);
                }

                return a.Housing.CompareTo(b.Housing);
            }

            return a.ProductFamily.CompareTo(b.ProductFamily);
        }
    }

    #endregion
}
