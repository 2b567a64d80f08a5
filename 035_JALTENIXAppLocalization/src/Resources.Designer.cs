namespace JALTENIX.App.Localization {
    using System.Globalization;
    using System.Resources;

    /// <summary>
    /// Strongly typed access to the localized strings of Resources.resx.
    /// </summary>
    public class Resources {
        private static ResourceManager resourceMan;

        internal Resources() {
        }

        public static ResourceManager ResourceManager {
            get {
                if (resourceMan == null)
                    resourceMan = new ResourceManager("JALTENIX.App.Localization.Resources", typeof(Resources).Assembly);
                return resourceMan;
            }
        }

        public static CultureInfo Culture { get; set; }

        public static string rsAGCO {
            get { return ResourceManager.GetString("rsAGCO", Culture); }
        }

        public static string rsAdvanced {
            get { return ResourceManager.GetString("rsAdvanced", Culture); }
        }

        public static string rsArc {
            get { return ResourceManager.GetString("rsArc", Culture); }
        }

        public static string rsAutoAdapt {
            get { return ResourceManager.GetString("rsAutoAdapt", Culture); }
        }

        public static string rsAutoTelecoil {
            get { return ResourceManager.GetString("rsAutoTelecoil", Culture); }
        }

        public static string rsBTE {
            get { return ResourceManager.GetString("rsBTE", Culture); }
        }

        public static string rsCIC {
            get { return ResourceManager.GetString("rsCIC", Culture); }
        }

        public static string rsCanal {
            get { return ResourceManager.GetString("rsCanal", Culture); }
        }

        public static string rsColorBeige {
            get { return ResourceManager.GetString("rsColorBeige", Culture); }
        }

        public static string rsColorBlack {
            get { return ResourceManager.GetString("rsColorBlack", Culture); }
        }

        public static string rsColorBlue {
            get { return ResourceManager.GetString("rsColorBlue", Culture); }
        }

        public static string rsColorBrown {
            get { return ResourceManager.GetString("rsColorBrown", Culture); }
        }

        public static string rsColorChampagne {
            get { return ResourceManager.GetString("rsColorChampagne", Culture); }
        }

        public static string rsColorCharcoal {
            get { return ResourceManager.GetString("rsColorCharcoal", Culture); }
        }

        public static string rsColorGray {
            get { return ResourceManager.GetString("rsColorGray", Culture); }
        }

        public static string rsColorLightBrown {
            get { return ResourceManager.GetString("rsColorLightBrown", Culture); }
        }

        public static string rsColorMocha {
            get { return ResourceManager.GetString("rsColorMocha", Culture); }
        }

        public static string rsColorRed {
            get { return ResourceManager.GetString("rsColorRed", Culture); }
        }

        public static string rsColorSilver {
            get { return ResourceManager.GetString("rsColorSilver", Culture); }
        }

        public static string rsColorTan {
            get { return ResourceManager.GetString("rsColorTan", Culture); }
        }

        public static string rsColorTitanium {
            get { return ResourceManager.GetString("rsColorTitanium", Culture); }
        }

        public static string rsConnectInstrument {
            get { return ResourceManager.GetString("rsConnectInstrument", Culture); }
        }

        public static string rsConsiderHornTubing {
            get { return ResourceManager.GetString("rsConsiderHornTubing", Culture); }
        }

        public static string rsConstrictingTubing {
            get { return ResourceManager.GetString("rsConstrictingTubing", Culture); }
        }

        public static string rsCustom {
            get { return ResourceManager.GetString("rsCustom", Culture); }
        }

        public static string rsDevMode {
            get { return ResourceManager.GetString("rsDevMode", Culture); }
        }

        public static string rsDispenser {
            get { return ResourceManager.GetString("rsDispenser", Culture); }
        }

        public static string rsEntry {
            get { return ResourceManager.GetString("rsEntry", Culture); }
        }

        public static string rsExclusiveMode {
            get { return ResourceManager.GetString("rsExclusiveMode", Culture); }
        }

        public static string rsExperienced {
            get { return ResourceManager.GetString("rsExperienced", Culture); }
        }

        public static string rsFactoryBuildMode {
            get { return ResourceManager.GetString("rsFactoryBuildMode", Culture); }
        }

        public static string rsFactoryMode {
            get { return ResourceManager.GetString("rsFactoryMode", Culture); }
        }

        public static string rsFamiliar {
            get { return ResourceManager.GetString("rsFamiliar", Culture); }
        }

        public static string rsFemale {
            get { return ResourceManager.GetString("rsFemale", Culture); }
        }

        public static string rsFittingFormula {
            get { return ResourceManager.GetString("rsFittingFormula", Culture); }
        }

        public static string rsFittingSoftware {
            get { return ResourceManager.GetString("rsFittingSoftware", Culture); }
        }

        public static string rsFullShell {
            get { return ResourceManager.GetString("rsFullShell", Culture); }
        }

        public static string rsHalfShell {
            get { return ResourceManager.GetString("rsHalfShell", Culture); }
        }

        public static string rsHighNoise {
            get { return ResourceManager.GetString("rsHighNoise", Culture); }
        }

        public static string rsHighPower {
            get { return ResourceManager.GetString("rsHighPower", Culture); }
        }

        public static string rsHornTubing {
            get { return ResourceManager.GetString("rsHornTubing", Culture); }
        }

        public static string rsInstafit {
            get { return ResourceManager.GetString("rsInstafit", Culture); }
        }

        public static string rsInstrumentConnectionError {
            get { return ResourceManager.GetString("rsInstrumentConnectionError", Culture); }
        }

        public static string rsIntenseNoise {
            get { return ResourceManager.GetString("rsIntenseNoise", Culture); }
        }

        public static string rsLangEnglish {
            get { return ResourceManager.GetString("rsLangEnglish", Culture); }
        }

        public static string rsLangFrench {
            get { return ResourceManager.GetString("rsLangFrench", Culture); }
        }

        public static string rsLangGerman {
            get { return ResourceManager.GetString("rsLangGerman", Culture); }
        }

        public static string rsLangItalian {
            get { return ResourceManager.GetString("rsLangItalian", Culture); }
        }

        public static string rsLangKorean {
            get { return ResourceManager.GetString("rsLangKorean", Culture); }
        }

        public static string rsLangPolish {
            get { return ResourceManager.GetString("rsLangPolish", Culture); }
        }

        public static string rsLangPortuguese {
            get { return ResourceManager.GetString("rsLangPortuguese", Culture); }
        }

        public static string rsLangSpanish {
            get { return ResourceManager.GetString("rsLangSpanish", Culture); }
        }

        public static string rsLaunchApplication {
            get { return ResourceManager.GetString("rsLaunchApplication", Culture); }
        }

        public static string rsLeft {
            get { return ResourceManager.GetString("rsLeft", Culture); }
        }

        public static string rsLinear {
            get { return ResourceManager.GetString("rsLinear", Culture); }
        }

        public static string rsLoopSystem {
            get { return ResourceManager.GetString("rsLoopSystem", Culture); }
        }

        public static string rsMRIC {
            get { return ResourceManager.GetString("rsMRIC", Culture); }
        }

        public static string rsMale {
            get { return ResourceManager.GetString("rsMale", Culture); }
        }

        public static string rsMid {
            get { return ResourceManager.GetString("rsMid", Culture); }
        }

        public static string rsMiniBTE {
            get { return ResourceManager.GetString("rsMiniBTE", Culture); }
        }

        public static string rsMiniCIC {
            get { return ResourceManager.GetString("rsMiniCIC", Culture); }
        }

        public static string rsMiniCanal {
            get { return ResourceManager.GetString("rsMiniCanal", Culture); }
        }

        public static string rsModerateNoise {
            get { return ResourceManager.GetString("rsModerateNoise", Culture); }
        }

        public static string rsModuleMode {
            get { return ResourceManager.GetString("rsModuleMode", Culture); }
        }

        public static string rsMultiple {
            get { return ResourceManager.GetString("rsMultiple", Culture); }
        }

        public static string rsMusic {
            get { return ResourceManager.GetString("rsMusic", Culture); }
        }

        public static string rsNew {
            get { return ResourceManager.GetString("rsNew", Culture); }
        }

        public static string rsNewProductPreview {
            get { return ResourceManager.GetString("rsNewProductPreview", Culture); }
        }

        public static string rsNoSelfLearning {
            get { return ResourceManager.GetString("rsNoSelfLearning", Culture); }
        }

        public static string rsNone {
            get { return ResourceManager.GetString("rsNone", Culture); }
        }

        public static string rsNormalWDRC {
            get { return ResourceManager.GetString("rsNormalWDRC", Culture); }
        }

        public static string rsNotApplicable {
            get { return ResourceManager.GetString("rsNotApplicable", Culture); }
        }

        public static string rsNotAvailableAbbrev {
            get { return ResourceManager.GetString("rsNotAvailableAbbrev", Culture); }
        }

        public static string rsOK {
            get { return ResourceManager.GetString("rsOK", Culture); }
        }

        public static string rsOTE {
            get { return ResourceManager.GetString("rsOTE", Culture); }
        }

        public static string rsPathNotFound {
            get { return ResourceManager.GetString("rsPathNotFound", Culture); }
        }

        public static string rsPleaseVerifyInstrumentConnectivity {
            get { return ResourceManager.GetString("rsPleaseVerifyInstrumentConnectivity", Culture); }
        }

        public static string rsPower {
            get { return ResourceManager.GetString("rsPower", Culture); }
        }

        public static string rsPremium {
            get { return ResourceManager.GetString("rsPremium", Culture); }
        }

        public static string rsProgBoxEMiniTec {
            get { return ResourceManager.GetString("rsProgBoxEMiniTec", Culture); }
        }

        public static string rsProgBoxHiPro {
            get { return ResourceManager.GetString("rsProgBoxHiPro", Culture); }
        }

        public static string rsProgrammingBoxTest {
            get { return ResourceManager.GetString("rsProgrammingBoxTest", Culture); }
        }

        public static string rsPushButton {
            get { return ResourceManager.GetString("rsPushButton", Culture); }
        }

        public static string rsQuiet {
            get { return ResourceManager.GetString("rsQuiet", Culture); }
        }

        public static string rsRIC {
            get { return ResourceManager.GetString("rsRIC", Culture); }
        }

        public static string rsRegionOverride {
            get { return ResourceManager.GetString("rsRegionOverride", Culture); }
        }

        public static string rsRestaurantParty {
            get { return ResourceManager.GetString("rsRestaurantParty", Culture); }
        }

        public static string rsRight {
            get { return ResourceManager.GetString("rsRight", Culture); }
        }

        public static string rsSelectTheConnectButtonToReconnectInstrument {
            get { return ResourceManager.GetString("rsSelectTheConnectButtonToReconnectInstrument", Culture); }
        }

        public static string rsSelfLearning {
            get { return ResourceManager.GetString("rsSelfLearning", Culture); }
        }

        public static string rsStandard {
            get { return ResourceManager.GetString("rsStandard", Culture); }
        }

        public static string rsStock {
            get { return ResourceManager.GetString("rsStock", Culture); }
        }

        public static string rsSuper60 {
            get { return ResourceManager.GetString("rsSuper60", Culture); }
        }

        public static string rsSuper70 {
            get { return ResourceManager.GetString("rsSuper70", Culture); }
        }

        public static string rsSuper80 {
            get { return ResourceManager.GetString("rsSuper80", Culture); }
        }

        public static string rsSuperPower {
            get { return ResourceManager.GetString("rsSuperPower", Culture); }
        }

        public static string rsTelephone {
            get { return ResourceManager.GetString("rsTelephone", Culture); }
        }

        public static string rsTelevision {
            get { return ResourceManager.GetString("rsTelevision", Culture); }
        }

        public static string rsTemporaryUnlock {
            get { return ResourceManager.GetString("rsTemporaryUnlock", Culture); }
        }

        public static string rsTheatreWorshipHall {
            get { return ResourceManager.GetString("rsTheatreWorshipHall", Culture); }
        }

        public static string rsThisToolIsNotSupportedByThisOperatingSystemPlatform {
            get { return ResourceManager.GetString("rsThisToolIsNotSupportedByThisOperatingSystemPlatform", Culture); }
        }

        public static string rsThisToolWasNotFound {
            get { return ResourceManager.GetString("rsThisToolWasNotFound", Culture); }
        }

        public static string rsThisVentSizeGeneratesOcclusion {
            get { return ResourceManager.GetString("rsThisVentSizeGeneratesOcclusion", Culture); }
        }

        public static string rsThisVentSizeNotRequired {
            get { return ResourceManager.GetString("rsThisVentSizeNotRequired", Culture); }
        }

        public static string rsToggleSwitch {
            get { return ResourceManager.GetString("rsToggleSwitch", Culture); }
        }

        public static string rsUndefined {
            get { return ResourceManager.GetString("rsUndefined", Culture); }
        }

        public static string rsViaRelay {
            get { return ResourceManager.GetString("rsViaRelay", Culture); }
        }
    }
}
