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

        public static string rsAccessFlag {
            get { return ResourceManager.GetString("rsAccessFlag", Culture); }
        }

        public static string rsAdaptive {
            get { return ResourceManager.GetString("rsAdaptive", Culture); }
        }

        public static string rsAdaptiveDirectional {
            get { return ResourceManager.GetString("rsAdaptiveDirectional", Culture); }
        }

        public static string rsAdaptiveDirectionalAbbrev {
            get { return ResourceManager.GetString("rsAdaptiveDirectionalAbbrev", Culture); }
        }

        public static string rsAdaptiveDirectionality {
            get { return ResourceManager.GetString("rsAdaptiveDirectionality", Culture); }
        }

        public static string rsAdaptiveDirectionalitySensitivity {
            get { return ResourceManager.GetString("rsAdaptiveDirectionalitySensitivity", Culture); }
        }

        public static string rsAdaptiveFeedbackCanceller {
            get { return ResourceManager.GetString("rsAdaptiveFeedbackCanceller", Culture); }
        }

        public static string rsAdaptiveNoiseReduction {
            get { return ResourceManager.GetString("rsAdaptiveNoiseReduction", Culture); }
        }

        public static string rsAdvanced {
            get { return ResourceManager.GetString("rsAdvanced", Culture); }
        }

        public static string rsAnalogVCEnabled {
            get { return ResourceManager.GetString("rsAnalogVCEnabled", Culture); }
        }

        public static string rsAnalogVolumeControlAbbrev {
            get { return ResourceManager.GetString("rsAnalogVolumeControlAbbrev", Culture); }
        }

        public static string rsArc {
            get { return ResourceManager.GetString("rsArc", Culture); }
        }

        public static string rsAutoAdapt {
            get { return ResourceManager.GetString("rsAutoAdapt", Culture); }
        }

        public static string rsAutoAdaptiveDirectional {
            get { return ResourceManager.GetString("rsAutoAdaptiveDirectional", Culture); }
        }

        public static string rsAutoTelecoil {
            get { return ResourceManager.GetString("rsAutoTelecoil", Culture); }
        }

        public static string rsAutoTelecoilMemory {
            get { return ResourceManager.GetString("rsAutoTelecoilMemory", Culture); }
        }

        public static string rsBTE {
            get { return ResourceManager.GetString("rsBTE", Culture); }
        }

        public static string rsBassBoost {
            get { return ResourceManager.GetString("rsBassBoost", Culture); }
        }

        public static string rsBinauralTelecoil {
            get { return ResourceManager.GetString("rsBinauralTelecoil", Culture); }
        }

        public static string rsBrandID {
            get { return ResourceManager.GetString("rsBrandID", Culture); }
        }

        public static string rsCIC {
            get { return ResourceManager.GetString("rsCIC", Culture); }
        }

        public static string rsCalibrationInput {
            get { return ResourceManager.GetString("rsCalibrationInput", Culture); }
        }

        public static string rsCallSupportToAskAboutDirectionalMics {
            get { return ResourceManager.GetString("rsCallSupportToAskAboutDirectionalMics", Culture); }
        }

        public static string rsCanal {
            get { return ResourceManager.GetString("rsCanal", Culture); }
        }

        public static string rsCardioid {
            get { return ResourceManager.GetString("rsCardioid", Culture); }
        }

        public static string rsChannel {
            get { return ResourceManager.GetString("rsChannel", Culture); }
        }

        public static string rsChannelAbbrev {
            get { return ResourceManager.GetString("rsChannelAbbrev", Culture); }
        }

        public static string rsChannelCrossover {
            get { return ResourceManager.GetString("rsChannelCrossover", Culture); }
        }

        public static string rsCheckEarCanalForWaxDebris {
            get { return ResourceManager.GetString("rsCheckEarCanalForWaxDebris", Culture); }
        }

        public static string rsCheckReceiverDirectionAndCanalLength {
            get { return ResourceManager.GetString("rsCheckReceiverDirectionAndCanalLength", Culture); }
        }

        public static string rsChecksum {
            get { return ResourceManager.GetString("rsChecksum", Culture); }
        }

        public static string rsCircuitID {
            get { return ResourceManager.GetString("rsCircuitID", Culture); }
        }

        public static string rsClosed {
            get { return ResourceManager.GetString("rsClosed", Culture); }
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

        public static string rsComfortable {
            get { return ResourceManager.GetString("rsComfortable", Culture); }
        }

        public static string rsCompression {
            get { return ResourceManager.GetString("rsCompression", Culture); }
        }

        public static string rsCompressionRatio {
            get { return ResourceManager.GetString("rsCompressionRatio", Culture); }
        }

        public static string rsCompressionRatioAbbrev {
            get { return ResourceManager.GetString("rsCompressionRatioAbbrev", Culture); }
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

        public static string rsCounsel {
            get { return ResourceManager.GetString("rsCounsel", Culture); }
        }

        public static string rsCustom {
            get { return ResourceManager.GetString("rsCustom", Culture); }
        }

        public static string rsDecreaseX {
            get { return ResourceManager.GetString("rsDecreaseX", Culture); }
        }

        public static string rsDecreaseXinX {
            get { return ResourceManager.GetString("rsDecreaseXinX", Culture); }
        }

        public static string rsDevMode {
            get { return ResourceManager.GetString("rsDevMode", Culture); }
        }

        public static string rsDigitalVCEnabled {
            get { return ResourceManager.GetString("rsDigitalVCEnabled", Culture); }
        }

        public static string rsDigitalVolumeControlAbbrev {
            get { return ResourceManager.GetString("rsDigitalVolumeControlAbbrev", Culture); }
        }

        public static string rsDirectAudioInputDAIAbbrev {
            get { return ResourceManager.GetString("rsDirectAudioInputDAIAbbrev", Culture); }
        }

        public static string rsDirectional {
            get { return ResourceManager.GetString("rsDirectional", Culture); }
        }

        public static string rsDisabled {
            get { return ResourceManager.GetString("rsDisabled", Culture); }
        }

        public static string rsDispenser {
            get { return ResourceManager.GetString("rsDispenser", Culture); }
        }

        public static string rsDomeSize {
            get { return ResourceManager.GetString("rsDomeSize", Culture); }
        }

        public static string rsEnableX {
            get { return ResourceManager.GetString("rsEnableX", Culture); }
        }

        public static string rsEnabled {
            get { return ResourceManager.GetString("rsEnabled", Culture); }
        }

        public static string rsEnlargeAndOrReduceVent {
            get { return ResourceManager.GetString("rsEnlargeAndOrReduceVent", Culture); }
        }

        public static string rsEnlargeVent {
            get { return ResourceManager.GetString("rsEnlargeVent", Culture); }
        }

        public static string rsEntry {
            get { return ResourceManager.GetString("rsEntry", Culture); }
        }

        public static string rsEnvironmentMemory {
            get { return ResourceManager.GetString("rsEnvironmentMemory", Culture); }
        }

        public static string rsEqualizerAbbrev {
            get { return ResourceManager.GetString("rsEqualizerAbbrev", Culture); }
        }

        public static string rsEqualizers {
            get { return ResourceManager.GetString("rsEqualizers", Culture); }
        }

        public static string rsExclusiveMode {
            get { return ResourceManager.GetString("rsExclusiveMode", Culture); }
        }

        public static string rsExpansion {
            get { return ResourceManager.GetString("rsExpansion", Culture); }
        }

        public static string rsExpansionThreshold {
            get { return ResourceManager.GetString("rsExpansionThreshold", Culture); }
        }

        public static string rsExperienced {
            get { return ResourceManager.GetString("rsExperienced", Culture); }
        }

        public static string rsExternalVolumeControlAbbrev {
            get { return ResourceManager.GetString("rsExternalVolumeControlAbbrev", Culture); }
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

        public static string rsFeedBackNotchMap {
            get { return ResourceManager.GetString("rsFeedBackNotchMap", Culture); }
        }

        public static string rsFeedbackCancellation {
            get { return ResourceManager.GetString("rsFeedbackCancellation", Culture); }
        }

        public static string rsFeedbackNotch {
            get { return ResourceManager.GetString("rsFeedbackNotch", Culture); }
        }

        public static string rsFemale {
            get { return ResourceManager.GetString("rsFemale", Culture); }
        }

        public static string rsFirmwareMajorVersion {
            get { return ResourceManager.GetString("rsFirmwareMajorVersion", Culture); }
        }

        public static string rsFirmwareMinorVersion {
            get { return ResourceManager.GetString("rsFirmwareMinorVersion", Culture); }
        }

        public static string rsFittingFormula {
            get { return ResourceManager.GetString("rsFittingFormula", Culture); }
        }

        public static string rsFittingSoftware {
            get { return ResourceManager.GetString("rsFittingSoftware", Culture); }
        }

        public static string rsFixed {
            get { return ResourceManager.GetString("rsFixed", Culture); }
        }

        public static string rsFullShell {
            get { return ResourceManager.GetString("rsFullShell", Culture); }
        }

        public static string rsGain {
            get { return ResourceManager.GetString("rsGain", Culture); }
        }

        public static string rsHalfShell {
            get { return ResourceManager.GetString("rsHalfShell", Culture); }
        }

        public static string rsHasBuiltInAutoTelecoil {
            get { return ResourceManager.GetString("rsHasBuiltInAutoTelecoil", Culture); }
        }

        public static string rsHasBuiltInDigitalVolumeControlAbbrev {
            get { return ResourceManager.GetString("rsHasBuiltInDigitalVolumeControlAbbrev", Culture); }
        }

        public static string rsHasBuiltInDirectionalMic {
            get { return ResourceManager.GetString("rsHasBuiltInDirectionalMic", Culture); }
        }

        public static string rsHasBuiltInExternalVolumeControlAbbrev {
            get { return ResourceManager.GetString("rsHasBuiltInExternalVolumeControlAbbrev", Culture); }
        }

        public static string rsHasBuiltInTelecoil {
            get { return ResourceManager.GetString("rsHasBuiltInTelecoil", Culture); }
        }

        public static string rsHigh {
            get { return ResourceManager.GetString("rsHigh", Culture); }
        }

        public static string rsHighCut {
            get { return ResourceManager.GetString("rsHighCut", Culture); }
        }

        public static string rsHighDefinitionAbbrev {
            get { return ResourceManager.GetString("rsHighDefinitionAbbrev", Culture); }
        }

        public static string rsHighNoise {
            get { return ResourceManager.GetString("rsHighNoise", Culture); }
        }

        public static string rsHighPower {
            get { return ResourceManager.GetString("rsHighPower", Culture); }
        }

        public static string rsHighPowerMode {
            get { return ResourceManager.GetString("rsHighPowerMode", Culture); }
        }

        public static string rsHornTubing {
            get { return ResourceManager.GetString("rsHornTubing", Culture); }
        }

        public static string rsHyperCardioid {
            get { return ResourceManager.GetString("rsHyperCardioid", Culture); }
        }

        public static string rsIROS {
            get { return ResourceManager.GetString("rsIROS", Culture); }
        }

        public static string rsIncreaseDomeSizeToBeMoreClosed {
            get { return ResourceManager.GetString("rsIncreaseDomeSizeToBeMoreClosed", Culture); }
        }

        public static string rsIncreaseX {
            get { return ResourceManager.GetString("rsIncreaseX", Culture); }
        }

        public static string rsIncreaseXinX {
            get { return ResourceManager.GetString("rsIncreaseXinX", Culture); }
        }

        public static string rsInstafit {
            get { return ResourceManager.GetString("rsInstafit", Culture); }
        }

        public static string rsInstrument {
            get { return ResourceManager.GetString("rsInstrument", Culture); }
        }

        public static string rsInstrumentConnectionError {
            get { return ResourceManager.GetString("rsInstrumentConnectionError", Culture); }
        }

        public static string rsIntenseNoise {
            get { return ResourceManager.GetString("rsIntenseNoise", Culture); }
        }

        public static string rsInvalidMemory {
            get { return ResourceManager.GetString("rsInvalidMemory", Culture); }
        }

        public static string rsInvalidMicrophoneReceiverModelValues {
            get { return ResourceManager.GetString("rsInvalidMicrophoneReceiverModelValues", Culture); }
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

        public static string rsLarge {
            get { return ResourceManager.GetString("rsLarge", Culture); }
        }

        public static string rsLargeTube {
            get { return ResourceManager.GetString("rsLargeTube", Culture); }
        }

        public static string rsLargestVentPossible {
            get { return ResourceManager.GetString("rsLargestVentPossible", Culture); }
        }

        public static string rsLaunchApplication {
            get { return ResourceManager.GetString("rsLaunchApplication", Culture); }
        }

        public static string rsLeft {
            get { return ResourceManager.GetString("rsLeft", Culture); }
        }

        public static string rsLength {
            get { return ResourceManager.GetString("rsLength", Culture); }
        }

        public static string rsLinear {
            get { return ResourceManager.GetString("rsLinear", Culture); }
        }

        public static string rsLong {
            get { return ResourceManager.GetString("rsLong", Culture); }
        }

        public static string rsLoopSystem {
            get { return ResourceManager.GetString("rsLoopSystem", Culture); }
        }

        public static string rsLow {
            get { return ResourceManager.GetString("rsLow", Culture); }
        }

        public static string rsLowBatteryWarning {
            get { return ResourceManager.GetString("rsLowBatteryWarning", Culture); }
        }

        public static string rsLowCut {
            get { return ResourceManager.GetString("rsLowCut", Culture); }
        }

        public static string rsLowCutSlope {
            get { return ResourceManager.GetString("rsLowCutSlope", Culture); }
        }

        public static string rsMPO {
            get { return ResourceManager.GetString("rsMPO", Culture); }
        }

        public static string rsMPOMap {
            get { return ResourceManager.GetString("rsMPOMap", Culture); }
        }

        public static string rsMRIC {
            get { return ResourceManager.GetString("rsMRIC", Culture); }
        }

        public static string rsMale {
            get { return ResourceManager.GetString("rsMale", Culture); }
        }

        public static string rsManufacturerID {
            get { return ResourceManager.GetString("rsManufacturerID", Culture); }
        }

        public static string rsManufacturerReserve {
            get { return ResourceManager.GetString("rsManufacturerReserve", Culture); }
        }

        public static string rsMap {
            get { return ResourceManager.GetString("rsMap", Culture); }
        }

        public static string rsMaximum {
            get { return ResourceManager.GetString("rsMaximum", Culture); }
        }

        public static string rsMaximumAbbrev {
            get { return ResourceManager.GetString("rsMaximumAbbrev", Culture); }
        }

        public static string rsMaximumMemories {
            get { return ResourceManager.GetString("rsMaximumMemories", Culture); }
        }

        public static string rsMaximumPowerOutputAbbrev {
            get { return ResourceManager.GetString("rsMaximumPowerOutputAbbrev", Culture); }
        }

        public static string rsMedium {
            get { return ResourceManager.GetString("rsMedium", Culture); }
        }

        public static string rsMemoryAccessType {
            get { return ResourceManager.GetString("rsMemoryAccessType", Culture); }
        }

        public static string rsMemoryButton {
            get { return ResourceManager.GetString("rsMemoryButton", Culture); }
        }

        public static string rsMic1BinauralTelecoil {
            get { return ResourceManager.GetString("rsMic1BinauralTelecoil", Culture); }
        }

        public static string rsMic1DAI {
            get { return ResourceManager.GetString("rsMic1DAI", Culture); }
        }

        public static string rsMic1NoiseGenerator {
            get { return ResourceManager.GetString("rsMic1NoiseGenerator", Culture); }
        }

        public static string rsMic1Telecoil {
            get { return ResourceManager.GetString("rsMic1Telecoil", Culture); }
        }

        public static string rsMic2 {
            get { return ResourceManager.GetString("rsMic2", Culture); }
        }

        public static string rsMicrophoneAbbrev {
            get { return ResourceManager.GetString("rsMicrophoneAbbrev", Culture); }
        }

        public static string rsMicrophoneCalibration {
            get { return ResourceManager.GetString("rsMicrophoneCalibration", Culture); }
        }

        public static string rsMicrophoneInput {
            get { return ResourceManager.GetString("rsMicrophoneInput", Culture); }
        }

        public static string rsMicrophoneSpacingAbbrev {
            get { return ResourceManager.GetString("rsMicrophoneSpacingAbbrev", Culture); }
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

        public static string rsMomentary {
            get { return ResourceManager.GetString("rsMomentary", Culture); }
        }

        public static string rsMultiple {
            get { return ResourceManager.GetString("rsMultiple", Culture); }
        }

        public static string rsMusic {
            get { return ResourceManager.GetString("rsMusic", Culture); }
        }

        public static string rsMuted {
            get { return ResourceManager.GetString("rsMuted", Culture); }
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

        public static string rsNoVent {
            get { return ResourceManager.GetString("rsNoVent", Culture); }
        }

        public static string rsNoiseGenerator {
            get { return ResourceManager.GetString("rsNoiseGenerator", Culture); }
        }

        public static string rsNoiseLevel {
            get { return ResourceManager.GetString("rsNoiseLevel", Culture); }
        }

        public static string rsNoiseReduction {
            get { return ResourceManager.GetString("rsNoiseReduction", Culture); }
        }

        public static string rsNone {
            get { return ResourceManager.GetString("rsNone", Culture); }
        }

        public static string rsNormal {
            get { return ResourceManager.GetString("rsNormal", Culture); }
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

        public static string rsNumberOfPrograms {
            get { return ResourceManager.GetString("rsNumberOfPrograms", Culture); }
        }

        public static string rsOK {
            get { return ResourceManager.GetString("rsOK", Culture); }
        }

        public static string rsOTE {
            get { return ResourceManager.GetString("rsOTE", Culture); }
        }

        public static string rsOff {
            get { return ResourceManager.GetString("rsOff", Culture); }
        }

        public static string rsOn {
            get { return ResourceManager.GetString("rsOn", Culture); }
        }

        public static string rsOpen {
            get { return ResourceManager.GetString("rsOpen", Culture); }
        }

        public static string rsOutputMode {
            get { return ResourceManager.GetString("rsOutputMode", Culture); }
        }

        public static string rsOval {
            get { return ResourceManager.GetString("rsOval", Culture); }
        }

        public static string rsOverallGain {
            get { return ResourceManager.GetString("rsOverallGain", Culture); }
        }

        public static string rsPathNotFound {
            get { return ResourceManager.GetString("rsPathNotFound", Culture); }
        }

        public static string rsPhoneHomeAbbrev {
            get { return ResourceManager.GetString("rsPhoneHomeAbbrev", Culture); }
        }

        public static string rsPhoneMobileAbbrev {
            get { return ResourceManager.GetString("rsPhoneMobileAbbrev", Culture); }
        }

        public static string rsPhoneWorkAbbrev {
            get { return ResourceManager.GetString("rsPhoneWorkAbbrev", Culture); }
        }

        public static string rsPinVent {
            get { return ResourceManager.GetString("rsPinVent", Culture); }
        }

        public static string rsPleaseVerifyInstrumentConnectivity {
            get { return ResourceManager.GetString("rsPleaseVerifyInstrumentConnectivity", Culture); }
        }

        public static string rsPower {
            get { return ResourceManager.GetString("rsPower", Culture); }
        }

        public static string rsPowerOnDelay {
            get { return ResourceManager.GetString("rsPowerOnDelay", Culture); }
        }

        public static string rsPowerOnLevel {
            get { return ResourceManager.GetString("rsPowerOnLevel", Culture); }
        }

        public static string rsPreampGain {
            get { return ResourceManager.GetString("rsPreampGain", Culture); }
        }

        public static string rsPreampGainAbbrev {
            get { return ResourceManager.GetString("rsPreampGainAbbrev", Culture); }
        }

        public static string rsPremium {
            get { return ResourceManager.GetString("rsPremium", Culture); }
        }

        public static string rsPrescription {
            get { return ResourceManager.GetString("rsPrescription", Culture); }
        }

        public static string rsPressure {
            get { return ResourceManager.GetString("rsPressure", Culture); }
        }

        public static string rsProductStyleID {
            get { return ResourceManager.GetString("rsProductStyleID", Culture); }
        }

        public static string rsProgBoxEMiniTec {
            get { return ResourceManager.GetString("rsProgBoxEMiniTec", Culture); }
        }

        public static string rsProgBoxHiPro {
            get { return ResourceManager.GetString("rsProgBoxHiPro", Culture); }
        }

        public static string rsProgramPromptMode {
            get { return ResourceManager.GetString("rsProgramPromptMode", Culture); }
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

        public static string rsRatio {
            get { return ResourceManager.GetString("rsRatio", Culture); }
        }

        public static string rsRearMicOnly {
            get { return ResourceManager.GetString("rsRearMicOnly", Culture); }
        }

        public static string rsReceiver {
            get { return ResourceManager.GetString("rsReceiver", Culture); }
        }

        public static string rsReceivers {
            get { return ResourceManager.GetString("rsReceivers", Culture); }
        }

        public static string rsReduceVent {
            get { return ResourceManager.GetString("rsReduceVent", Culture); }
        }

        public static string rsRegionOverride {
            get { return ResourceManager.GetString("rsRegionOverride", Culture); }
        }

        public static string rsRemakeToShortenLengthenCanalAccordingly {
            get { return ResourceManager.GetString("rsRemakeToShortenLengthenCanalAccordingly", Culture); }
        }

        public static string rsRememberVCandMemory {
            get { return ResourceManager.GetString("rsRememberVCandMemory", Culture); }
        }

        public static string rsRepositionPhoneByEarDifferentAngle {
            get { return ResourceManager.GetString("rsRepositionPhoneByEarDifferentAngle", Culture); }
        }

        public static string rsReserved {
            get { return ResourceManager.GetString("rsReserved", Culture); }
        }

        public static string rsRestaurantParty {
            get { return ResourceManager.GetString("rsRestaurantParty", Culture); }
        }

        public static string rsReviewPhysicalFactorsSuchAsChewingObjectsCloseToHeadEtc {
            get { return ResourceManager.GetString("rsReviewPhysicalFactorsSuchAsChewingObjectsCloseToHeadEtc", Culture); }
        }

        public static string rsReviewPhysicalFittingOfInstrumentInTheEar {
            get { return ResourceManager.GetString("rsReviewPhysicalFittingOfInstrumentInTheEar", Culture); }
        }

        public static string rsRight {
            get { return ResourceManager.GetString("rsRight", Culture); }
        }

        public static string rsRocker {
            get { return ResourceManager.GetString("rsRocker", Culture); }
        }

        public static string rsRockerVCEnabled {
            get { return ResourceManager.GetString("rsRockerVCEnabled", Culture); }
        }

        public static string rsRockerVolumeControlAbbrev {
            get { return ResourceManager.GetString("rsRockerVolumeControlAbbrev", Culture); }
        }

        public static string rsSculptedAtTip {
            get { return ResourceManager.GetString("rsSculptedAtTip", Culture); }
        }

        public static string rsSeconds {
            get { return ResourceManager.GetString("rsSeconds", Culture); }
        }

        public static string rsSelectTheConnectButtonToReconnectInstrument {
            get { return ResourceManager.GetString("rsSelectTheConnectButtonToReconnectInstrument", Culture); }
        }

        public static string rsSelfLearning {
            get { return ResourceManager.GetString("rsSelfLearning", Culture); }
        }

        public static string rsSemiIROS {
            get { return ResourceManager.GetString("rsSemiIROS", Culture); }
        }

        public static string rsSerialID {
            get { return ResourceManager.GetString("rsSerialID", Culture); }
        }

        public static string rsShort {
            get { return ResourceManager.GetString("rsShort", Culture); }
        }

        public static string rsSide {
            get { return ResourceManager.GetString("rsSide", Culture); }
        }

        public static string rsSinglePushButtonVC {
            get { return ResourceManager.GetString("rsSinglePushButtonVC", Culture); }
        }

        public static string rsSleeve {
            get { return ResourceManager.GetString("rsSleeve", Culture); }
        }

        public static string rsSmall {
            get { return ResourceManager.GetString("rsSmall", Culture); }
        }

        public static string rsSmallTube {
            get { return ResourceManager.GetString("rsSmallTube", Culture); }
        }

        public static string rsSoft {
            get { return ResourceManager.GetString("rsSoft", Culture); }
        }

        public static string rsSoftTouch {
            get { return ResourceManager.GetString("rsSoftTouch", Culture); }
        }

        public static string rsStandard {
            get { return ResourceManager.GetString("rsStandard", Culture); }
        }

        public static string rsStartup {
            get { return ResourceManager.GetString("rsStartup", Culture); }
        }

        public static string rsStatic {
            get { return ResourceManager.GetString("rsStatic", Culture); }
        }

        public static string rsStock {
            get { return ResourceManager.GetString("rsStock", Culture); }
        }

        public static string rsStreaming {
            get { return ResourceManager.GetString("rsStreaming", Culture); }
        }

        public static string rsStyle {
            get { return ResourceManager.GetString("rsStyle", Culture); }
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

        public static string rsSuperCardioid {
            get { return ResourceManager.GetString("rsSuperCardioid", Culture); }
        }

        public static string rsSuperPower {
            get { return ResourceManager.GetString("rsSuperPower", Culture); }
        }

        public static string rsSuperVent {
            get { return ResourceManager.GetString("rsSuperVent", Culture); }
        }

        public static string rsSwitchTone {
            get { return ResourceManager.GetString("rsSwitchTone", Culture); }
        }

        public static string rsTK {
            get { return ResourceManager.GetString("rsTK", Culture); }
        }

        public static string rsTaperCanal {
            get { return ResourceManager.GetString("rsTaperCanal", Culture); }
        }

        public static string rsTelecoil {
            get { return ResourceManager.GetString("rsTelecoil", Culture); }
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

        public static string rsThresholdKneepointAbbrev {
            get { return ResourceManager.GetString("rsThresholdKneepointAbbrev", Culture); }
        }

        public static string rsTimeConstantDual {
            get { return ResourceManager.GetString("rsTimeConstantDual", Culture); }
        }

        public static string rsTimeConstantReach {
            get { return ResourceManager.GetString("rsTimeConstantReach", Culture); }
        }

        public static string rsTimeConstantSlow {
            get { return ResourceManager.GetString("rsTimeConstantSlow", Culture); }
        }

        public static string rsTimeConstants {
            get { return ResourceManager.GetString("rsTimeConstants", Culture); }
        }

        public static string rsTip {
            get { return ResourceManager.GetString("rsTip", Culture); }
        }

        public static string rsToggleSwitch {
            get { return ResourceManager.GetString("rsToggleSwitch", Culture); }
        }

        public static string rsToneFrequency {
            get { return ResourceManager.GetString("rsToneFrequency", Culture); }
        }

        public static string rsToneLevel {
            get { return ResourceManager.GetString("rsToneLevel", Culture); }
        }

        public static string rsTones {
            get { return ResourceManager.GetString("rsTones", Culture); }
        }

        public static string rsTrimmer {
            get { return ResourceManager.GetString("rsTrimmer", Culture); }
        }

        public static string rsTrimmerXDirection {
            get { return ResourceManager.GetString("rsTrimmerXDirection", Culture); }
        }

        public static string rsTubingSize {
            get { return ResourceManager.GetString("rsTubingSize", Culture); }
        }

        public static string rsTubingType {
            get { return ResourceManager.GetString("rsTubingType", Culture); }
        }

        public static string rsTulip {
            get { return ResourceManager.GetString("rsTulip", Culture); }
        }

        public static string rsUndefined {
            get { return ResourceManager.GetString("rsUndefined", Culture); }
        }

        public static string rsUseNewAndAccurateEarMoldForTightFit {
            get { return ResourceManager.GetString("rsUseNewAndAccurateEarMoldForTightFit", Culture); }
        }

        public static string rsUseSuperHeavyThickWall13TubingForMoreAttenuation {
            get { return ResourceManager.GetString("rsUseSuperHeavyThickWall13TubingForMoreAttenuation", Culture); }
        }

        public static string rsVCDigitalNumSteps {
            get { return ResourceManager.GetString("rsVCDigitalNumSteps", Culture); }
        }

        public static string rsVCDigitalStepSize {
            get { return ResourceManager.GetString("rsVCDigitalStepSize", Culture); }
        }

        public static string rsVCPromptMode {
            get { return ResourceManager.GetString("rsVCPromptMode", Culture); }
        }

        public static string rsVendorID {
            get { return ResourceManager.GetString("rsVendorID", Culture); }
        }

        public static string rsVentSize {
            get { return ResourceManager.GetString("rsVentSize", Culture); }
        }

        public static string rsVenting {
            get { return ResourceManager.GetString("rsVenting", Culture); }
        }

        public static string rsViaRelay {
            get { return ResourceManager.GetString("rsViaRelay", Culture); }
        }

        public static string rsVoicePrompts {
            get { return ResourceManager.GetString("rsVoicePrompts", Culture); }
        }

        public static string rsVolumeControlPositionAbbrev {
            get { return ResourceManager.GetString("rsVolumeControlPositionAbbrev", Culture); }
        }

        public static string rsVolumeControlRangeAbbrev {
            get { return ResourceManager.GetString("rsVolumeControlRangeAbbrev", Culture); }
        }

        public static string rsVolumeControlRangeValueAbbrev {
            get { return ResourceManager.GetString("rsVolumeControlRangeValueAbbrev", Culture); }
        }

        public static string rsVolumeControlStartPosition {
            get { return ResourceManager.GetString("rsVolumeControlStartPosition", Culture); }
        }

        public static string rsVolumeControlType {
            get { return ResourceManager.GetString("rsVolumeControlType", Culture); }
        }

        public static string rsWarningPromptMode {
            get { return ResourceManager.GetString("rsWarningPromptMode", Culture); }
        }

        public static string rsXLarge {
            get { return ResourceManager.GetString("rsXLarge", Culture); }
        }

        public static string rsXSmall {
            get { return ResourceManager.GetString("rsXSmall", Culture); }
        }

        public static string rsiScenceDetect {
            get { return ResourceManager.GetString("rsiScenceDetect", Culture); }
        }

        public static string rsiSceneDetectSingleMicMode {
            get { return ResourceManager.GetString("rsiSceneDetectSingleMicMode", Culture); }
        }

        public static string rsiSceneDetectStaticDirectionalMode {
            get { return ResourceManager.GetString("rsiSceneDetectStaticDirectionalMode", Culture); }
        }
    }
}
