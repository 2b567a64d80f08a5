/*
 * Declares the enums the application shares, from audiogram kind, side and source through export
 * targets, autofit algorithms and environments, and circuit errors and IDs, to the ten audiogram
 * frequencies. Most count up from 0 by position. Some carry explicit numbers with gaps or out of
 * declaration order, so those numbers define the values, not where the members sit. TTypeTools
 * turns several of these enums into display texts and reads TFreq10 names as the numbers 250 to
 * 8000.
 */
namespace JALTENIX.App.Types
{
    #region Enums
    public enum TAudiogramContentType
    {
        Undefined,
        AirConduction,
        BoneConduction,
        InSitu,
        MostComfortableLevel,
        UncomfortableLevel,
        SpeakerThreshold,
        SpeakerThresholdAided,
        RealEarToCouplerDiff,
        RealEarUnaidedGain,
        RealEarToDialDiff,
        Other
    };

    /// <summary>
    /// None is -1 and the sides count 0 to 2, while TEarCount gives Left, Right and Both the values
    /// 1, 2 and 3, so casting an int between the two enums changes which side is meant.
    /// Enum.GetValues sorts by unsigned value, so None comes last in EnumToList.
    /// </summary>
    public enum TAudiogramSide
    {
        None = -1,
        Left,
        Right,
        Both
    };

    public enum TAudiogramSource
    {
        None = 0,
        Database,
        Instrument
    };

    public enum TDataExportTargetPlatform
    {
        ezFIT4,
        ezFIT5,
        Noah3,
        Noah4,
        EzFITCSV,
        EzDERM,
        IOS,
        dxNoahLink,
    };

    public enum TDataExportPostAction
    {
        None,
        OpenFolder,
        OpenFile
    };

    /// <summary>
    /// Only the first two members carry a Description, so GetEnumDescription returns that text for
    /// them and the bare member name for the other two.
    /// </summary>
    public enum TAutofitAlgorithm
    {
        [System.ComponentModel.Description("Autofit v.1 (2010)")]
        AutofitV1,
        [System.ComponentModel.Description("Autofit v.2 (2014)")]
        AutofitV2,
        SansSines1257,
        AdaptiveKASamples

    };

    /// <summary>
    /// Values count up implicitly from NormalWDRC = 0, so inserting a member shifts every later
    /// value. HomeOfficeTV is 6, so TheatreWorshipHall is 7 and the relay
    /// types end at 16. Undefined is set apart at 0xFF (255).
    /// </summary>
    public enum TAutofitEnvironment
    {
        /// <summary>
        /// Sorted by value, Undefined (255) comes after AdaptiveDirectional (19), so EnumToList and
        /// EnumDescriptionToList put it last even though it is declared first.
        /// </summary>
        Undefined = 0xFF,
        NormalWDRC = 0,
        AGCo,
        Linear,
        RestaurantParty,
        TelephoneInductionLoop,
        Music,
        HomeOfficeTV,
        TheatreWorshipHall,
        IntenseNoise,
        AutoAdapt,
        AutoSceneDetection,
        SpeechOptimizer,
        BackgroundNoiseCarMachines,
        Loop,
        TelephoneViaRelay,
        MusicViaRelay,
        TelevisionViaRelay,
        InterviewCommunication,
        LoopForce,
        AdaptiveDirectional,
    };

    public enum TCircuitErrors
    {
        None = 0,
        NoProgrammer,
        NoInstrument,
        BadArgument,
        NotInitialized,
        NotRead,
        ChecksumError,
        InvalidVersion,
        ProgrammerError,
        CMFError,
        WrongInstrument,
        BootError,
        NoNLDriver,
        NLInUse,
        LibraryError,
        ProductError,
        InvalidMemory,
        InvalidParamName,
        InvalidParamIndex,
        InvalidParamValue,
        SaveToRAMError,
        SaveToEEPROMError,
        ChangingMemoryError,
        ParameterListError,
        FeatureNOTSupported,
        NoProgIntfaceSide,
        UnknownError,
        NotDetected,
        CustomMethodExecutionFailed,
        CustomMethodParamError,
        Setting,
        CircuitOpenError,
        EACIsClosed,
        EACOpenError,
        EACReadError,
        EACWriteOutputLimitsError,
        UnableToSetCircuit,
        WriteMemoryError,
    };

    /// <summary>
    /// Every value is set explicitly and some numbers are skipped (3, 8, 11 to 15, 17). The member
    /// set to 4 is declared after the one set to 24, and Other is 999, so anything listed through
    /// Enum.GetValues follows the numbers rather than this order.
    /// </summary>
    public enum TCircuitID
    {
        Unknown = 0,

        DigitalOne2ITE = 1,
        DigitalOne2CT = 2,

        DigitalOne4AFC = 5,
        DigitalOne4NRPlus = 6,
        [System.ComponentModel.Description("Intune")]
        InTune = 7,
        Spin = 9,
        Ethos = 10,
        SpinNR = 16,
        Essential = 18,
        Audion6 = 20,
        Audion4 = 21,
        Audion8 = 23,
        [System.ComponentModel.Description("Audion16")]
        Audion16 = 24,
        EllevelClassic = 4,
        ClariDNZ3 = 19,
        NearZero = 22,
        DSP2Ch = 34,
        Voyageur = 35,
        Wolverine = 36,
        Other = 999,
    };

    public enum TCircuitManufCode
    {
        Unassigned = 0,
        Ellevel = 1,
        OnSemi = 2,
    };

    public enum TCompanyValidation
    {
        OK = 0,
        InvalidManID = 1,
        InvalidCompanyCode = 2,
        Unknown = 3
    };

    public enum TComputerType
    {
        Standalone,
        NetworkDatabaseClient,
        NetworkDatabaseServer,
    };

    public enum TControlDirection
    {
        None,
        TopOrLeft,
        BottomOrRight
    };

    public enum TControlValueManipulation
    {
        NoChange,
        Increase,
        Decrease,
    };

    public enum TCurveTypes
    {
        ReponseCurves = 0,
        TargetCurves,
        Both,
    };
    
    /// <summary>
    /// These values are explicit, so a cast gives 40, 60, 80 or 90 rather than a position from 0 to
    /// 3.
    /// </summary>
    public enum TCurves
    {
        Soft = 40,
        Average = 60,
        Loud = 80,
        Output90 = 90,
    };

    /// <summary>
    /// The member set to 25 is followed by five implicit ones valued 26 to 30, and the values
    /// before it skip numbers. The Description on Unbranded is what GetEnumDescription returns for
    /// that member.
    /// </summary>
    public enum TCustomCompany
    {
        [System.ComponentModel.Description("Welnedor Hearing Instruments")]
        Unbranded = 0,
        Welnedor = 1,
        Brinevan = 3,
        Acoustics = 4,
        RaldaVio = 7,
        Talsatra = 8,
        GarreNo = 10,
        BralaNor = 12,
        DalveTix = 14,
        Custom = 19,
        AlvoBex = 20,
        Zendevik = 21,
        ZalviTor = 22,
        PelreVan = 23,
        lantaVex = 24,
        JALTENIX = 25,
        Calmeno,
        JalteNixN,
        EVLEVIKTest,
        DRAVARIX,
        LordaTia

    };

    public enum TEarCount
    {
        None = 0,
        Left = 1,
        Right = 2,
        Both = 3
    };

    public enum TExperienceLevel
    {
        New = 0,
        Familiar,
        Experienced
    };

    /// <summary>
    /// GetFreq reads the number from the member name after its four-letter prefix, so every name
    /// must stay "Freq" followed by digits. GetFreq10FromValue maps those numbers back.
    /// </summary>
    public enum TFreq10
    {
        Freq0250 = 0,
        Freq0500,
        Freq0750,
        Freq1000,
        Freq1500,
        Freq2000,
        Freq3000,
        Freq4000,
        Freq6000,
        Freq8000
    };
    #endregion
}
