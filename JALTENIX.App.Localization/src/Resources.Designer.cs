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

        public static string rs2ccCouplerGain {
            get { return ResourceManager.GetString("rs2ccCouplerGain", Culture); }
        }

        public static string rsAGCO {
            get { return ResourceManager.GetString("rsAGCO", Culture); }
        }

        public static string rsAccessFlag {
            get { return ResourceManager.GetString("rsAccessFlag", Culture); }
        }

        public static string rsAcclimatization {
            get { return ResourceManager.GetString("rsAcclimatization", Culture); }
        }

        public static string rsAcousticGain {
            get { return ResourceManager.GetString("rsAcousticGain", Culture); }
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

        public static string rsAddress {
            get { return ResourceManager.GetString("rsAddress", Culture); }
        }

        public static string rsAdvanced {
            get { return ResourceManager.GetString("rsAdvanced", Culture); }
        }

        public static string rsAirConduction {
            get { return ResourceManager.GetString("rsAirConduction", Culture); }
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

        public static string rsAttack {
            get { return ResourceManager.GetString("rsAttack", Culture); }
        }

        public static string rsAudiogram {
            get { return ResourceManager.GetString("rsAudiogram", Culture); }
        }

        public static string rsAudiogramIsEmpty {
            get { return ResourceManager.GetString("rsAudiogramIsEmpty", Culture); }
        }

        public static string rsAudiometry {
            get { return ResourceManager.GetString("rsAudiometry", Culture); }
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

        public static string rsAverage {
            get { return ResourceManager.GetString("rsAverage", Culture); }
        }

        public static string rsBTE {
            get { return ResourceManager.GetString("rsBTE", Culture); }
        }

        public static string rsBTEEarhook {
            get { return ResourceManager.GetString("rsBTEEarhook", Culture); }
        }

        public static string rsBalance {
            get { return ResourceManager.GetString("rsBalance", Culture); }
        }

        public static string rsBalanceDescription {
            get { return ResourceManager.GetString("rsBalanceDescription", Culture); }
        }

        public static string rsBalanceDescriptionDisabled {
            get { return ResourceManager.GetString("rsBalanceDescriptionDisabled", Culture); }
        }

        public static string rsBasic {
            get { return ResourceManager.GetString("rsBasic", Culture); }
        }

        public static string rsBassBoost {
            get { return ResourceManager.GetString("rsBassBoost", Culture); }
        }

        public static string rsBestFit {
            get { return ResourceManager.GetString("rsBestFit", Culture); }
        }

        public static string rsBinaural {
            get { return ResourceManager.GetString("rsBinaural", Culture); }
        }

        public static string rsBinauralTelecoil {
            get { return ResourceManager.GetString("rsBinauralTelecoil", Culture); }
        }

        public static string rsBirthDate {
            get { return ResourceManager.GetString("rsBirthDate", Culture); }
        }

        public static string rsBoneConduction {
            get { return ResourceManager.GetString("rsBoneConduction", Culture); }
        }

        public static string rsBoth {
            get { return ResourceManager.GetString("rsBoth", Culture); }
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

        public static string rsChartCurves {
            get { return ResourceManager.GetString("rsChartCurves", Culture); }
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

        public static string rsClass {
            get { return ResourceManager.GetString("rsClass", Culture); }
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

        public static string rsCompany {
            get { return ResourceManager.GetString("rsCompany", Culture); }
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

        public static string rsCopiedMemoriesSuccessfully {
            get { return ResourceManager.GetString("rsCopiedMemoriesSuccessfully", Culture); }
        }

        public static string rsCopyMemories {
            get { return ResourceManager.GetString("rsCopyMemories", Culture); }
        }

        public static string rsCounsel {
            get { return ResourceManager.GetString("rsCounsel", Culture); }
        }

        public static string rsCountry {
            get { return ResourceManager.GetString("rsCountry", Culture); }
        }

        public static string rsCoupling {
            get { return ResourceManager.GetString("rsCoupling", Culture); }
        }

        public static string rsCoverAndTap {
            get { return ResourceManager.GetString("rsCoverAndTap", Culture); }
        }

        public static string rsCustom {
            get { return ResourceManager.GetString("rsCustom", Culture); }
        }

        public static string rsDatabase {
            get { return ResourceManager.GetString("rsDatabase", Culture); }
        }

        public static string rsDatabaseLocation {
            get { return ResourceManager.GetString("rsDatabaseLocation", Culture); }
        }

        public static string rsDatalog {
            get { return ResourceManager.GetString("rsDatalog", Culture); }
        }

        public static string rsDate {
            get { return ResourceManager.GetString("rsDate", Culture); }
        }

        public static string rsDecreaseX {
            get { return ResourceManager.GetString("rsDecreaseX", Culture); }
        }

        public static string rsDecreaseXinX {
            get { return ResourceManager.GetString("rsDecreaseXinX", Culture); }
        }

        public static string rsDefaultActiveMemory {
            get { return ResourceManager.GetString("rsDefaultActiveMemory", Culture); }
        }

        public static string rsDelay {
            get { return ResourceManager.GetString("rsDelay", Culture); }
        }

        public static string rsDelete {
            get { return ResourceManager.GetString("rsDelete", Culture); }
        }

        public static string rsDeleteAllMemories {
            get { return ResourceManager.GetString("rsDeleteAllMemories", Culture); }
        }

        public static string rsDeleteCurrentPatient {
            get { return ResourceManager.GetString("rsDeleteCurrentPatient", Culture); }
        }

        public static string rsDeleteMemoryX {
            get { return ResourceManager.GetString("rsDeleteMemoryX", Culture); }
        }

        public static string rsDeletePatient {
            get { return ResourceManager.GetString("rsDeletePatient", Culture); }
        }

        public static string rsDevMode {
            get { return ResourceManager.GetString("rsDevMode", Culture); }
        }

        public static string rsDigitalVCBeep {
            get { return ResourceManager.GetString("rsDigitalVCBeep", Culture); }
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

        public static string rsDome {
            get { return ResourceManager.GetString("rsDome", Culture); }
        }

        public static string rsDomeSize {
            get { return ResourceManager.GetString("rsDomeSize", Culture); }
        }

        public static string rsDoubleTap {
            get { return ResourceManager.GetString("rsDoubleTap", Culture); }
        }

        public static string rsEmail {
            get { return ResourceManager.GetString("rsEmail", Culture); }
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

        public static string rsEnterAValidAddressToSeeMap {
            get { return ResourceManager.GetString("rsEnterAValidAddressToSeeMap", Culture); }
        }

        public static string rsEntry {
            get { return ResourceManager.GetString("rsEntry", Culture); }
        }

        public static string rsEnvironment {
            get { return ResourceManager.GetString("rsEnvironment", Culture); }
        }

        public static string rsEnvironmentMemory {
            get { return ResourceManager.GetString("rsEnvironmentMemory", Culture); }
        }

        public static string rsEnvironmentalNoiseIsAmplified {
            get { return ResourceManager.GetString("rsEnvironmentalNoiseIsAmplified", Culture); }
        }

        public static string rsEnvironments {
            get { return ResourceManager.GetString("rsEnvironments", Culture); }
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

        public static string rsExpansionRatio {
            get { return ResourceManager.GetString("rsExpansionRatio", Culture); }
        }

        public static string rsExpansionTK {
            get { return ResourceManager.GetString("rsExpansionTK", Culture); }
        }

        public static string rsExpansionThreshold {
            get { return ResourceManager.GetString("rsExpansionThreshold", Culture); }
        }

        public static string rsExperienced {
            get { return ResourceManager.GetString("rsExperienced", Culture); }
        }

        public static string rsExportCircuitSettings {
            get { return ResourceManager.GetString("rsExportCircuitSettings", Culture); }
        }

        public static string rsExternalVolumeControl {
            get { return ResourceManager.GetString("rsExternalVolumeControl", Culture); }
        }

        public static string rsExternalVolumeControlAbbrev {
            get { return ResourceManager.GetString("rsExternalVolumeControlAbbrev", Culture); }
        }

        public static string rsFBFilterConfig {
            get { return ResourceManager.GetString("rsFBFilterConfig", Culture); }
        }

        public static string rsFactoryBuildMode {
            get { return ResourceManager.GetString("rsFactoryBuildMode", Culture); }
        }

        public static string rsFactoryMode {
            get { return ResourceManager.GetString("rsFactoryMode", Culture); }
        }

        public static string rsFactorySettings {
            get { return ResourceManager.GetString("rsFactorySettings", Culture); }
        }

        public static string rsFailedToCopySelectedMemory {
            get { return ResourceManager.GetString("rsFailedToCopySelectedMemory", Culture); }
        }

        public static string rsFamiliar {
            get { return ResourceManager.GetString("rsFamiliar", Culture); }
        }

        public static string rsFaultyProgrammingCablesOrFlexstrips {
            get { return ResourceManager.GetString("rsFaultyProgrammingCablesOrFlexstrips", Culture); }
        }

        public static string rsFax {
            get { return ResourceManager.GetString("rsFax", Culture); }
        }

        public static string rsFeedBackNotchMap {
            get { return ResourceManager.GetString("rsFeedBackNotchMap", Culture); }
        }

        public static string rsFeedbackCancellation {
            get { return ResourceManager.GetString("rsFeedbackCancellation", Culture); }
        }

        public static string rsFeedbackControl {
            get { return ResourceManager.GetString("rsFeedbackControl", Culture); }
        }

        public static string rsFeedbackManagementAbbrev {
            get { return ResourceManager.GetString("rsFeedbackManagementAbbrev", Culture); }
        }

        public static string rsFeedbackNotch {
            get { return ResourceManager.GetString("rsFeedbackNotch", Culture); }
        }

        public static string rsFemale {
            get { return ResourceManager.GetString("rsFemale", Culture); }
        }

        public static string rsFineAdjustments {
            get { return ResourceManager.GetString("rsFineAdjustments", Culture); }
        }

        public static string rsFinish {
            get { return ResourceManager.GetString("rsFinish", Culture); }
        }

        public static string rsFirmware {
            get { return ResourceManager.GetString("rsFirmware", Culture); }
        }

        public static string rsFirmwareMajorVersion {
            get { return ResourceManager.GetString("rsFirmwareMajorVersion", Culture); }
        }

        public static string rsFirmwareMinorVersion {
            get { return ResourceManager.GetString("rsFirmwareMinorVersion", Culture); }
        }

        public static string rsFitSelectedMemories {
            get { return ResourceManager.GetString("rsFitSelectedMemories", Culture); }
        }

        public static string rsFitting {
            get { return ResourceManager.GetString("rsFitting", Culture); }
        }

        public static string rsFittingDate {
            get { return ResourceManager.GetString("rsFittingDate", Culture); }
        }

        public static string rsFittingFormula {
            get { return ResourceManager.GetString("rsFittingFormula", Culture); }
        }

        public static string rsFittingMethod {
            get { return ResourceManager.GetString("rsFittingMethod", Culture); }
        }

        public static string rsFittingReport {
            get { return ResourceManager.GetString("rsFittingReport", Culture); }
        }

        public static string rsFittingSoftware {
            get { return ResourceManager.GetString("rsFittingSoftware", Culture); }
        }

        public static string rsFittingTargets {
            get { return ResourceManager.GetString("rsFittingTargets", Culture); }
        }

        public static string rsFittingType {
            get { return ResourceManager.GetString("rsFittingType", Culture); }
        }

        public static string rsFixed {
            get { return ResourceManager.GetString("rsFixed", Culture); }
        }

        public static string rsFixedPattern {
            get { return ResourceManager.GetString("rsFixedPattern", Culture); }
        }

        public static string rsFollowingInstrumentsDontSupportToneSimulation {
            get { return ResourceManager.GetString("rsFollowingInstrumentsDontSupportToneSimulation", Culture); }
        }

        public static string rsFrequency {
            get { return ResourceManager.GetString("rsFrequency", Culture); }
        }

        public static string rsFrequencyAbbrev {
            get { return ResourceManager.GetString("rsFrequencyAbbrev", Culture); }
        }

        public static string rsFrequencyCutOff {
            get { return ResourceManager.GetString("rsFrequencyCutOff", Culture); }
        }

        public static string rsFullShell {
            get { return ResourceManager.GetString("rsFullShell", Culture); }
        }

        public static string rsGain {
            get { return ResourceManager.GetString("rsGain", Culture); }
        }

        public static string rsGender {
            get { return ResourceManager.GetString("rsGender", Culture); }
        }

        public static string rsGetMap {
            get { return ResourceManager.GetString("rsGetMap", Culture); }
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

        public static string rsHearingLevel {
            get { return ResourceManager.GetString("rsHearingLevel", Culture); }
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

        public static string rsHighFrequencyWhistlingSensationOfEasyFeedback {
            get { return ResourceManager.GetString("rsHighFrequencyWhistlingSensationOfEasyFeedback", Culture); }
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

        public static string rsHistory {
            get { return ResourceManager.GetString("rsHistory", Culture); }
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

        public static string rsIfNoInstrumentAvailableSelectProductToSimulate {
            get { return ResourceManager.GetString("rsIfNoInstrumentAvailableSelectProductToSimulate", Culture); }
        }

        public static string rsImpedanceTests {
            get { return ResourceManager.GetString("rsImpedanceTests", Culture); }
        }

        public static string rsImport {
            get { return ResourceManager.GetString("rsImport", Culture); }
        }

        public static string rsInSituVerification {
            get { return ResourceManager.GetString("rsInSituVerification", Culture); }
        }

        public static string rsInSituVerificationAbbrev {
            get { return ResourceManager.GetString("rsInSituVerificationAbbrev", Culture); }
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

        public static string rsIndicators {
            get { return ResourceManager.GetString("rsIndicators", Culture); }
        }

        public static string rsInfoIconForReceivers {
            get { return ResourceManager.GetString("rsInfoIconForReceivers", Culture); }
        }

        public static string rsInitialFit {
            get { return ResourceManager.GetString("rsInitialFit", Culture); }
        }

        public static string rsInput {
            get { return ResourceManager.GetString("rsInput", Culture); }
        }

        public static string rsInputOptions {
            get { return ResourceManager.GetString("rsInputOptions", Culture); }
        }

        public static string rsInputOptionsButNoFineAdjustments {
            get { return ResourceManager.GetString("rsInputOptionsButNoFineAdjustments", Culture); }
        }

        public static string rsInputReferred {
            get { return ResourceManager.GetString("rsInputReferred", Culture); }
        }

        public static string rsInputResponse {
            get { return ResourceManager.GetString("rsInputResponse", Culture); }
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

        public static string rsInstrumentDoesNotSupportMoreMemoriesBecauseMemoryAccessTypeIsX {
            get { return ResourceManager.GetString("rsInstrumentDoesNotSupportMoreMemoriesBecauseMemoryAccessTypeIsX", Culture); }
        }

        public static string rsInstrumentLinking {
            get { return ResourceManager.GetString("rsInstrumentLinking", Culture); }
        }

        public static string rsInstrumentLinkingRequiresParalleLinking {
            get { return ResourceManager.GetString("rsInstrumentLinkingRequiresParalleLinking", Culture); }
        }

        public static string rsInstrumentNeedsAutofittingAfterStyleChange {
            get { return ResourceManager.GetString("rsInstrumentNeedsAutofittingAfterStyleChange", Culture); }
        }

        public static string rsInstrumentNotManufacturedbyThisManufacturer {
            get { return ResourceManager.GetString("rsInstrumentNotManufacturedbyThisManufacturer", Culture); }
        }

        public static string rsInstrumentNotSupported {
            get { return ResourceManager.GetString("rsInstrumentNotSupported", Culture); }
        }

        public static string rsInstrumentParameters {
            get { return ResourceManager.GetString("rsInstrumentParameters", Culture); }
        }

        public static string rsInstrumentSetup {
            get { return ResourceManager.GetString("rsInstrumentSetup", Culture); }
        }

        public static string rsInsurance {
            get { return ResourceManager.GetString("rsInsurance", Culture); }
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

        public static string rsIsXInstrumentEquippedWithTelecoil {
            get { return ResourceManager.GetString("rsIsXInstrumentEquippedWithTelecoil", Culture); }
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

        public static string rsLanguage {
            get { return ResourceManager.GetString("rsLanguage", Culture); }
        }

        public static string rsLanguageCodeSelected {
            get { return ResourceManager.GetString("rsLanguageCodeSelected", Culture); }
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

        public static string rsLevel {
            get { return ResourceManager.GetString("rsLevel", Culture); }
        }

        public static string rsLinear {
            get { return ResourceManager.GetString("rsLinear", Culture); }
        }

        public static string rsLinkInstrumentsAtMemoryX {
            get { return ResourceManager.GetString("rsLinkInstrumentsAtMemoryX", Culture); }
        }

        public static string rsLoadPresetEnvironments {
            get { return ResourceManager.GetString("rsLoadPresetEnvironments", Culture); }
        }

        public static string rsLong {
            get { return ResourceManager.GetString("rsLong", Culture); }
        }

        public static string rsLoopSystem {
            get { return ResourceManager.GetString("rsLoopSystem", Culture); }
        }

        public static string rsLooseConnectionToInstrumentOrProgrammingBox {
            get { return ResourceManager.GetString("rsLooseConnectionToInstrumentOrProgrammingBox", Culture); }
        }

        public static string rsLoud {
            get { return ResourceManager.GetString("rsLoud", Culture); }
        }

        public static string rsLoudSoundsAreAnnoyingEvenWhenAnotherDeviceWorksFine {
            get { return ResourceManager.GetString("rsLoudSoundsAreAnnoyingEvenWhenAnotherDeviceWorksFine", Culture); }
        }

        public static string rsLoudSoundsAreAnnoyingOrNotEasilyTolerated {
            get { return ResourceManager.GetString("rsLoudSoundsAreAnnoyingOrNotEasilyTolerated", Culture); }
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

        public static string rsLowSoundsAreLoudAndAnnoying {
            get { return ResourceManager.GetString("rsLowSoundsAreLoudAndAnnoying", Culture); }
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

        public static string rsManualControls {
            get { return ResourceManager.GetString("rsManualControls", Culture); }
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

        public static string rsMask {
            get { return ResourceManager.GetString("rsMask", Culture); }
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

        public static string rsMelodies {
            get { return ResourceManager.GetString("rsMelodies", Culture); }
        }

        public static string rsMemory {
            get { return ResourceManager.GetString("rsMemory", Culture); }
        }

        public static string rsMemory1 {
            get { return ResourceManager.GetString("rsMemory1", Culture); }
        }

        public static string rsMemory2 {
            get { return ResourceManager.GetString("rsMemory2", Culture); }
        }

        public static string rsMemory3 {
            get { return ResourceManager.GetString("rsMemory3", Culture); }
        }

        public static string rsMemory4 {
            get { return ResourceManager.GetString("rsMemory4", Culture); }
        }

        public static string rsMemory5 {
            get { return ResourceManager.GetString("rsMemory5", Culture); }
        }

        public static string rsMemoryAbbrev {
            get { return ResourceManager.GetString("rsMemoryAbbrev", Culture); }
        }

        public static string rsMemoryAccessAbbrev {
            get { return ResourceManager.GetString("rsMemoryAccessAbbrev", Culture); }
        }

        public static string rsMemoryAccessType {
            get { return ResourceManager.GetString("rsMemoryAccessType", Culture); }
        }

        public static string rsMemoryButton {
            get { return ResourceManager.GetString("rsMemoryButton", Culture); }
        }

        public static string rsMemoryWasNotAutofitted {
            get { return ResourceManager.GetString("rsMemoryWasNotAutofitted", Culture); }
        }

        public static string rsMemoryXIsEmpty {
            get { return ResourceManager.GetString("rsMemoryXIsEmpty", Culture); }
        }

        public static string rsMemoryXWasAutofittedWithXEnvironment {
            get { return ResourceManager.GetString("rsMemoryXWasAutofittedWithXEnvironment", Culture); }
        }

        public static string rsMic1BinauralTelecoil {
            get { return ResourceManager.GetString("rsMic1BinauralTelecoil", Culture); }
        }

        public static string rsMic1DAI {
            get { return ResourceManager.GetString("rsMic1DAI", Culture); }
        }

        public static string rsMic1LoopSystem {
            get { return ResourceManager.GetString("rsMic1LoopSystem", Culture); }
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

        public static string rsMic2Telecoil {
            get { return ResourceManager.GetString("rsMic2Telecoil", Culture); }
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

        public static string rsMiddleEarAssessment {
            get { return ResourceManager.GetString("rsMiddleEarAssessment", Culture); }
        }

        public static string rsMild {
            get { return ResourceManager.GetString("rsMild", Culture); }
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

        public static string rsMinimum {
            get { return ResourceManager.GetString("rsMinimum", Culture); }
        }

        public static string rsMinimumAbbrev {
            get { return ResourceManager.GetString("rsMinimumAbbrev", Culture); }
        }

        public static string rsModerate {
            get { return ResourceManager.GetString("rsModerate", Culture); }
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

        public static string rsMostComfortableLevel {
            get { return ResourceManager.GetString("rsMostComfortableLevel", Culture); }
        }

        public static string rsMultiFunctionPushButton {
            get { return ResourceManager.GetString("rsMultiFunctionPushButton", Culture); }
        }

        public static string rsMultiple {
            get { return ResourceManager.GetString("rsMultiple", Culture); }
        }

        public static string rsMusic {
            get { return ResourceManager.GetString("rsMusic", Culture); }
        }

        public static string rsMusicIsTooSoft {
            get { return ResourceManager.GetString("rsMusicIsTooSoft", Culture); }
        }

        public static string rsMuted {
            get { return ResourceManager.GetString("rsMuted", Culture); }
        }

        public static string rsName {
            get { return ResourceManager.GetString("rsName", Culture); }
        }

        public static string rsNew {
            get { return ResourceManager.GetString("rsNew", Culture); }
        }

        public static string rsNewProductPreview {
            get { return ResourceManager.GetString("rsNewProductPreview", Culture); }
        }

        public static string rsNo {
            get { return ResourceManager.GetString("rsNo", Culture); }
        }

        public static string rsNoAudioTimeout {
            get { return ResourceManager.GetString("rsNoAudioTimeout", Culture); }
        }

        public static string rsNoInstrumentHasBeenSelected {
            get { return ResourceManager.GetString("rsNoInstrumentHasBeenSelected", Culture); }
        }

        public static string rsNoInstrumentsPluggedIntoProgrammingBox {
            get { return ResourceManager.GetString("rsNoInstrumentsPluggedIntoProgrammingBox", Culture); }
        }

        public static string rsNoMemoriesWereFitted {
            get { return ResourceManager.GetString("rsNoMemoriesWereFitted", Culture); }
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

        public static string rsNotApplicableAbbrev {
            get { return ResourceManager.GetString("rsNotApplicableAbbrev", Culture); }
        }

        public static string rsNotAvailable {
            get { return ResourceManager.GetString("rsNotAvailable", Culture); }
        }

        public static string rsNotAvailableAbbrev {
            get { return ResourceManager.GetString("rsNotAvailableAbbrev", Culture); }
        }

        public static string rsNotes {
            get { return ResourceManager.GetString("rsNotes", Culture); }
        }

        public static string rsNumber {
            get { return ResourceManager.GetString("rsNumber", Culture); }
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

        public static string rsOcclusionControl {
            get { return ResourceManager.GetString("rsOcclusionControl", Culture); }
        }

        public static string rsOcclusionControlIntensity {
            get { return ResourceManager.GetString("rsOcclusionControlIntensity", Culture); }
        }

        public static string rsOccupation {
            get { return ResourceManager.GetString("rsOccupation", Culture); }
        }

        public static string rsOff {
            get { return ResourceManager.GetString("rsOff", Culture); }
        }

        public static string rsOmniMic {
            get { return ResourceManager.GetString("rsOmniMic", Culture); }
        }

        public static string rsOn {
            get { return ResourceManager.GetString("rsOn", Culture); }
        }

        public static string rsOpen {
            get { return ResourceManager.GetString("rsOpen", Culture); }
        }

        public static string rsOpenEarCouplerGain {
            get { return ResourceManager.GetString("rsOpenEarCouplerGain", Culture); }
        }

        public static string rsOther {
            get { return ResourceManager.GetString("rsOther", Culture); }
        }

        public static string rsOutput {
            get { return ResourceManager.GetString("rsOutput", Culture); }
        }

        public static string rsOutputMode {
            get { return ResourceManager.GetString("rsOutputMode", Culture); }
        }

        public static string rsOutputReferred {
            get { return ResourceManager.GetString("rsOutputReferred", Culture); }
        }

        public static string rsOutputResponse {
            get { return ResourceManager.GetString("rsOutputResponse", Culture); }
        }

        public static string rsOval {
            get { return ResourceManager.GetString("rsOval", Culture); }
        }

        public static string rsOverallGain {
            get { return ResourceManager.GetString("rsOverallGain", Culture); }
        }

        public static string rsOwnVoiceIsNotLoudEnoughOrLacksFullness {
            get { return ResourceManager.GetString("rsOwnVoiceIsNotLoudEnoughOrLacksFullness", Culture); }
        }

        public static string rsOwnVoiceIsTooLoudOrBoomy {
            get { return ResourceManager.GetString("rsOwnVoiceIsTooLoudOrBoomy", Culture); }
        }

        public static string rsOwnVoiceIsTooSoft {
            get { return ResourceManager.GetString("rsOwnVoiceIsTooSoft", Culture); }
        }

        public static string rsOwnVoiceIsTooSoftAndBoomy {
            get { return ResourceManager.GetString("rsOwnVoiceIsTooSoftAndBoomy", Culture); }
        }

        public static string rsPathNotFound {
            get { return ResourceManager.GetString("rsPathNotFound", Culture); }
        }

        public static string rsPatient {
            get { return ResourceManager.GetString("rsPatient", Culture); }
        }

        public static string rsPatientDataIncomplete {
            get { return ResourceManager.GetString("rsPatientDataIncomplete", Culture); }
        }

        public static string rsPatientDataIncompleteAbandonChanges {
            get { return ResourceManager.GetString("rsPatientDataIncompleteAbandonChanges", Culture); }
        }

        public static string rsPatientFirstNameIsRequired {
            get { return ResourceManager.GetString("rsPatientFirstNameIsRequired", Culture); }
        }

        public static string rsPatientID {
            get { return ResourceManager.GetString("rsPatientID", Culture); }
        }

        public static string rsPatientInformation {
            get { return ResourceManager.GetString("rsPatientInformation", Culture); }
        }

        public static string rsPatientLastNameIsRequired {
            get { return ResourceManager.GetString("rsPatientLastNameIsRequired", Culture); }
        }

        public static string rsPatientList {
            get { return ResourceManager.GetString("rsPatientList", Culture); }
        }

        public static string rsPatientRecordWasSavedSuccessfully {
            get { return ResourceManager.GetString("rsPatientRecordWasSavedSuccessfully", Culture); }
        }

        public static string rsPhoneHome {
            get { return ResourceManager.GetString("rsPhoneHome", Culture); }
        }

        public static string rsPhoneHomeAbbrev {
            get { return ResourceManager.GetString("rsPhoneHomeAbbrev", Culture); }
        }

        public static string rsPhoneMobile {
            get { return ResourceManager.GetString("rsPhoneMobile", Culture); }
        }

        public static string rsPhoneMobileAbbrev {
            get { return ResourceManager.GetString("rsPhoneMobileAbbrev", Culture); }
        }

        public static string rsPhoneProgramForMeetingsIsTooLoud {
            get { return ResourceManager.GetString("rsPhoneProgramForMeetingsIsTooLoud", Culture); }
        }

        public static string rsPhoneWork {
            get { return ResourceManager.GetString("rsPhoneWork", Culture); }
        }

        public static string rsPhoneWorkAbbrev {
            get { return ResourceManager.GetString("rsPhoneWorkAbbrev", Culture); }
        }

        public static string rsPhysician {
            get { return ResourceManager.GetString("rsPhysician", Culture); }
        }

        public static string rsPinVent {
            get { return ResourceManager.GetString("rsPinVent", Culture); }
        }

        public static string rsPleaseVerifyInstrumentConnectivity {
            get { return ResourceManager.GetString("rsPleaseVerifyInstrumentConnectivity", Culture); }
        }

        public static string rsPossibleReasons {
            get { return ResourceManager.GetString("rsPossibleReasons", Culture); }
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

        public static string rsPreferences {
            get { return ResourceManager.GetString("rsPreferences", Culture); }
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

        public static string rsProceedQuestion {
            get { return ResourceManager.GetString("rsProceedQuestion", Culture); }
        }

        public static string rsProduct {
            get { return ResourceManager.GetString("rsProduct", Culture); }
        }

        public static string rsProductImage {
            get { return ResourceManager.GetString("rsProductImage", Culture); }
        }

        public static string rsProductOrdering {
            get { return ResourceManager.GetString("rsProductOrdering", Culture); }
        }

        public static string rsProductSpecifications {
            get { return ResourceManager.GetString("rsProductSpecifications", Culture); }
        }

        public static string rsProductSpecificationsMatrix {
            get { return ResourceManager.GetString("rsProductSpecificationsMatrix", Culture); }
        }

        public static string rsProductStyle {
            get { return ResourceManager.GetString("rsProductStyle", Culture); }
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

        public static string rsProgBoxNOAHlink {
            get { return ResourceManager.GetString("rsProgBoxNOAHlink", Culture); }
        }

        public static string rsProgramPromptMode {
            get { return ResourceManager.GetString("rsProgramPromptMode", Culture); }
        }

        public static string rsProgrammingBoxMayNeedResetting {
            get { return ResourceManager.GetString("rsProgrammingBoxMayNeedResetting", Culture); }
        }

        public static string rsProgrammingBoxTest {
            get { return ResourceManager.GetString("rsProgrammingBoxTest", Culture); }
        }

        public static string rsPushButton {
            get { return ResourceManager.GetString("rsPushButton", Culture); }
        }

        public static string rsQuickAdjustments {
            get { return ResourceManager.GetString("rsQuickAdjustments", Culture); }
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

        public static string rsRealEar {
            get { return ResourceManager.GetString("rsRealEar", Culture); }
        }

        public static string rsRealEarToCouplerDifference {
            get { return ResourceManager.GetString("rsRealEarToCouplerDifference", Culture); }
        }

        public static string rsRealEarToDialDifference {
            get { return ResourceManager.GetString("rsRealEarToDialDifference", Culture); }
        }

        public static string rsRealEarUnaidedGain {
            get { return ResourceManager.GetString("rsRealEarUnaidedGain", Culture); }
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

        public static string rsReferral {
            get { return ResourceManager.GetString("rsReferral", Culture); }
        }

        public static string rsRegionOverride {
            get { return ResourceManager.GetString("rsRegionOverride", Culture); }
        }

        public static string rsRelease {
            get { return ResourceManager.GetString("rsRelease", Culture); }
        }

        public static string rsRemakeToShortenLengthenCanalAccordingly {
            get { return ResourceManager.GetString("rsRemakeToShortenLengthenCanalAccordingly", Culture); }
        }

        public static string rsRememberVCandMemory {
            get { return ResourceManager.GetString("rsRememberVCandMemory", Culture); }
        }

        public static string rsReplaceAllMemoriesWithPresetEnvironments {
            get { return ResourceManager.GetString("rsReplaceAllMemoriesWithPresetEnvironments", Culture); }
        }

        public static string rsReportDocuments {
            get { return ResourceManager.GetString("rsReportDocuments", Culture); }
        }

        public static string rsReportGenerated {
            get { return ResourceManager.GetString("rsReportGenerated", Culture); }
        }

        public static string rsReportWasSavedToX {
            get { return ResourceManager.GetString("rsReportWasSavedToX", Culture); }
        }

        public static string rsReports {
            get { return ResourceManager.GetString("rsReports", Culture); }
        }

        public static string rsRepositionPhoneByEarDifferentAngle {
            get { return ResourceManager.GetString("rsRepositionPhoneByEarDifferentAngle", Culture); }
        }

        public static string rsReserved {
            get { return ResourceManager.GetString("rsReserved", Culture); }
        }

        public static string rsRestartApplicationForChangesToTakePlace {
            get { return ResourceManager.GetString("rsRestartApplicationForChangesToTakePlace", Culture); }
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

        public static string rsRightLeftMemoriesNotSynchronized {
            get { return ResourceManager.GetString("rsRightLeftMemoriesNotSynchronized", Culture); }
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

        public static string rsSaveFittingButNoFineAdjustments {
            get { return ResourceManager.GetString("rsSaveFittingButNoFineAdjustments", Culture); }
        }

        public static string rsSavePatient {
            get { return ResourceManager.GetString("rsSavePatient", Culture); }
        }

        public static string rsSculptedAtTip {
            get { return ResourceManager.GetString("rsSculptedAtTip", Culture); }
        }

        public static string rsSearchPatient {
            get { return ResourceManager.GetString("rsSearchPatient", Culture); }
        }

        public static string rsSeconds {
            get { return ResourceManager.GetString("rsSeconds", Culture); }
        }

        public static string rsSelectEnvironment {
            get { return ResourceManager.GetString("rsSelectEnvironment", Culture); }
        }

        public static string rsSelectMemoryToFit {
            get { return ResourceManager.GetString("rsSelectMemoryToFit", Culture); }
        }

        public static string rsSelectTheConnectButtonToReconnectInstrument {
            get { return ResourceManager.GetString("rsSelectTheConnectButtonToReconnectInstrument", Culture); }
        }

        public static string rsSelectedMemoriesWereFittedSuccessfully {
            get { return ResourceManager.GetString("rsSelectedMemoriesWereFittedSuccessfully", Culture); }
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

        public static string rsSerialNumberAbbrev {
            get { return ResourceManager.GetString("rsSerialNumberAbbrev", Culture); }
        }

        public static string rsSetMemoryXinXSideToXEnvironmentAsWellQuestion {
            get { return ResourceManager.GetString("rsSetMemoryXinXSideToXEnvironmentAsWellQuestion", Culture); }
        }

        public static string rsShort {
            get { return ResourceManager.GetString("rsShort", Culture); }
        }

        public static string rsShowCurves {
            get { return ResourceManager.GetString("rsShowCurves", Culture); }
        }

        public static string rsSide {
            get { return ResourceManager.GetString("rsSide", Culture); }
        }

        public static string rsSinglePushButtonVC {
            get { return ResourceManager.GetString("rsSinglePushButtonVC", Culture); }
        }

        public static string rsSingleTap {
            get { return ResourceManager.GetString("rsSingleTap", Culture); }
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

        public static string rsSocialSecurityNumber {
            get { return ResourceManager.GetString("rsSocialSecurityNumber", Culture); }
        }

        public static string rsSocialSecurityNumberAbbrev {
            get { return ResourceManager.GetString("rsSocialSecurityNumberAbbrev", Culture); }
        }

        public static string rsSoft {
            get { return ResourceManager.GetString("rsSoft", Culture); }
        }

        public static string rsSoftGain {
            get { return ResourceManager.GetString("rsSoftGain", Culture); }
        }

        public static string rsSoftTouch {
            get { return ResourceManager.GetString("rsSoftTouch", Culture); }
        }

        public static string rsSoftware {
            get { return ResourceManager.GetString("rsSoftware", Culture); }
        }

        public static string rsSoftwareUpgradeRequired {
            get { return ResourceManager.GetString("rsSoftwareUpgradeRequired", Culture); }
        }

        public static string rsSolutions {
            get { return ResourceManager.GetString("rsSolutions", Culture); }
        }

        public static string rsSoundsAreLoudForHeadphoneAndStreamingPrograms {
            get { return ResourceManager.GetString("rsSoundsAreLoudForHeadphoneAndStreamingPrograms", Culture); }
        }

        public static string rsSoundsAreTooLoudInQuietSituations {
            get { return ResourceManager.GetString("rsSoundsAreTooLoudInQuietSituations", Culture); }
        }

        public static string rsSpeechIsDullOrMuffled {
            get { return ResourceManager.GetString("rsSpeechIsDullOrMuffled", Culture); }
        }

        public static string rsSpeechIsLoudAndAnnoying {
            get { return ResourceManager.GetString("rsSpeechIsLoudAndAnnoying", Culture); }
        }

        public static string rsSpeechIsMuffledOrDullWithSteeplySlopingHearingLoss {
            get { return ResourceManager.GetString("rsSpeechIsMuffledOrDullWithSteeplySlopingHearingLoss", Culture); }
        }

        public static string rsSpeechIsNotEasilyUnderstoodInNoiseOrNoiseIsAnnoying {
            get { return ResourceManager.GetString("rsSpeechIsNotEasilyUnderstoodInNoiseOrNoiseIsAnnoying", Culture); }
        }

        public static string rsSpeechIsTooLoud {
            get { return ResourceManager.GetString("rsSpeechIsTooLoud", Culture); }
        }

        public static string rsSpeechIsTooSoftEspeciallySoftSounds {
            get { return ResourceManager.GetString("rsSpeechIsTooSoftEspeciallySoftSounds", Culture); }
        }

        public static string rsSpeechRecognitionThreshold {
            get { return ResourceManager.GetString("rsSpeechRecognitionThreshold", Culture); }
        }

        public static string rsSpeechShadow {
            get { return ResourceManager.GetString("rsSpeechShadow", Culture); }
        }

        public static string rsSpeechTests {
            get { return ResourceManager.GetString("rsSpeechTests", Culture); }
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

        public static string rsStatus {
            get { return ResourceManager.GetString("rsStatus", Culture); }
        }

        public static string rsStock {
            get { return ResourceManager.GetString("rsStock", Culture); }
        }

        public static string rsStreaming {
            get { return ResourceManager.GetString("rsStreaming", Culture); }
        }

        public static string rsStrong {
            get { return ResourceManager.GetString("rsStrong", Culture); }
        }

        public static string rsStyle {
            get { return ResourceManager.GetString("rsStyle", Culture); }
        }

        public static string rsStyleMatrix {
            get { return ResourceManager.GetString("rsStyleMatrix", Culture); }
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

        public static string rsSwapCablesToOppositeSideToDetermineWhetherTheyAreGood {
            get { return ResourceManager.GetString("rsSwapCablesToOppositeSideToDetermineWhetherTheyAreGood", Culture); }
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

        public static string rsTarget {
            get { return ResourceManager.GetString("rsTarget", Culture); }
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

        public static string rsThereIsNoAddressAvailableForPatient {
            get { return ResourceManager.GetString("rsThereIsNoAddressAvailableForPatient", Culture); }
        }

        public static string rsThisToolIsNotSupportedByThisOperatingSystemPlatform {
            get { return ResourceManager.GetString("rsThisToolIsNotSupportedByThisOperatingSystemPlatform", Culture); }
        }

        public static string rsThisToolRequiresTheMainApplicationToClose {
            get { return ResourceManager.GetString("rsThisToolRequiresTheMainApplicationToClose", Culture); }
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

        public static string rsThisWizardWillWalkYouThroughTroubleshootingYourFaultyConnection {
            get { return ResourceManager.GetString("rsThisWizardWillWalkYouThroughTroubleshootingYourFaultyConnection", Culture); }
        }

        public static string rsThresholdKneepointAbbrev {
            get { return ResourceManager.GetString("rsThresholdKneepointAbbrev", Culture); }
        }

        public static string rsTimeConstDual {
            get { return ResourceManager.GetString("rsTimeConstDual", Culture); }
        }

        public static string rsTimeConstReach {
            get { return ResourceManager.GetString("rsTimeConstReach", Culture); }
        }

        public static string rsTimeConstSlow {
            get { return ResourceManager.GetString("rsTimeConstSlow", Culture); }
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

        public static string rsTipTypePropeller {
            get { return ResourceManager.GetString("rsTipTypePropeller", Culture); }
        }

        public static string rsToggle {
            get { return ResourceManager.GetString("rsToggle", Culture); }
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

        public static string rsToneReference {
            get { return ResourceManager.GetString("rsToneReference", Culture); }
        }

        public static string rsTones {
            get { return ResourceManager.GetString("rsTones", Culture); }
        }

        public static string rsTooNoisyOrTooSoft {
            get { return ResourceManager.GetString("rsTooNoisyOrTooSoft", Culture); }
        }

        public static string rsTrimmer {
            get { return ResourceManager.GetString("rsTrimmer", Culture); }
        }

        public static string rsTrimmerXDirection {
            get { return ResourceManager.GetString("rsTrimmerXDirection", Culture); }
        }

        public static string rsTubing {
            get { return ResourceManager.GetString("rsTubing", Culture); }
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

        public static string rsUnableToConvertXToMaskingValue {
            get { return ResourceManager.GetString("rsUnableToConvertXToMaskingValue", Culture); }
        }

        public static string rsUnableToConvertXToStimulusValue {
            get { return ResourceManager.GetString("rsUnableToConvertXToStimulusValue", Culture); }
        }

        public static string rsUnableToConvertXToValue {
            get { return ResourceManager.GetString("rsUnableToConvertXToValue", Culture); }
        }

        public static string rsUncomfortableLevel {
            get { return ResourceManager.GetString("rsUncomfortableLevel", Culture); }
        }

        public static string rsUndefined {
            get { return ResourceManager.GetString("rsUndefined", Culture); }
        }

        public static string rsUseAdaptiveDirAutofit {
            get { return ResourceManager.GetString("rsUseAdaptiveDirAutofit", Culture); }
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

        public static string rsVCStartPosition {
            get { return ResourceManager.GetString("rsVCStartPosition", Culture); }
        }

        public static string rsValidBirthDateIsRequired {
            get { return ResourceManager.GetString("rsValidBirthDateIsRequired", Culture); }
        }

        public static string rsVendorID {
            get { return ResourceManager.GetString("rsVendorID", Culture); }
        }

        public static string rsVent {
            get { return ResourceManager.GetString("rsVent", Culture); }
        }

        public static string rsVentSize {
            get { return ResourceManager.GetString("rsVentSize", Culture); }
        }

        public static string rsVenting {
            get { return ResourceManager.GetString("rsVenting", Culture); }
        }

        public static string rsVerifyAllOfAboveOrContactManufacturer {
            get { return ResourceManager.GetString("rsVerifyAllOfAboveOrContactManufacturer", Culture); }
        }

        public static string rsViaRelay {
            get { return ResourceManager.GetString("rsViaRelay", Culture); }
        }

        public static string rsVoice {
            get { return ResourceManager.GetString("rsVoice", Culture); }
        }

        public static string rsVoicePrompts {
            get { return ResourceManager.GetString("rsVoicePrompts", Culture); }
        }

        public static string rsVolumeControlPosition {
            get { return ResourceManager.GetString("rsVolumeControlPosition", Culture); }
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

        public static string rsWhistlingWhenChewingOrWithObjectsCloseToTheHead {
            get { return ResourceManager.GetString("rsWhistlingWhenChewingOrWithObjectsCloseToTheHead", Culture); }
        }

        public static string rsWhistlingWhenUsingThePhone {
            get { return ResourceManager.GetString("rsWhistlingWhenUsingThePhone", Culture); }
        }

        public static string rsWideband {
            get { return ResourceManager.GetString("rsWideband", Culture); }
        }

        public static string rsWireless {
            get { return ResourceManager.GetString("rsWireless", Culture); }
        }

        public static string rsWordRecognition {
            get { return ResourceManager.GetString("rsWordRecognition", Culture); }
        }

        public static string rsWordRecognitionWithNoise {
            get { return ResourceManager.GetString("rsWordRecognitionWithNoise", Culture); }
        }

        public static string rsWouldYouLikeToOrderTheseProducts {
            get { return ResourceManager.GetString("rsWouldYouLikeToOrderTheseProducts", Culture); }
        }

        public static string rsWrongProgrammingCablesOrFlextrips {
            get { return ResourceManager.GetString("rsWrongProgrammingCablesOrFlextrips", Culture); }
        }

        public static string rsXLarge {
            get { return ResourceManager.GetString("rsXLarge", Culture); }
        }

        public static string rsXSmall {
            get { return ResourceManager.GetString("rsXSmall", Culture); }
        }

        public static string rsYes {
            get { return ResourceManager.GetString("rsYes", Culture); }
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
