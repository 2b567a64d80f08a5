using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Runtime.InteropServices;
using JALTENIX.App.Noah.AudiogramDef100;
using JALTENIX.Patient.AudiologicalInfo;
using JALTENIX.Patient.PatientInfo;
using Privevex.Noah.Modules;

namespace JALTENIX.App.Noah
{
    /// <summary>
    /// Application interface to the Noah system
    /// </summary>
    [Guid("044CD362-AEE5-40B1-A6F7-7EA5755F89AF")]
    [InterfaceType(ComInterfaceType.InterfaceIsDual)]
    public interface INoah4App
    {
        /// <summary>
        /// Returns whether registration succeeded; category tells Noah which kind of module this
        /// is.
        /// </summary>
        bool RegisterModuleInNoah(short aManufacturerID, short aModuleID, string aModuleName, TNoahModuleCategory aModuleCategory, string aModuleExeFile, string aModuleHelpFile, string aModuleLogoFile, string aModuleTargetPath);
        void RegisterFittingModuleInNoah();
        void RegisterMeasurementModuleInNoah();
        bool UnregisterFromNoah();
        /// <summary>
        /// Overload that unregisters a specific manufacturer and module pair instead of this
        /// application's own.
        /// </summary>
        bool UnregisterFromNoah(short ManufacturerID, short ModuleID);
        /// <summary>
        /// A value of -1 is the default when no explicit module id is passed.
        /// </summary>
        bool ConnectFittingModuleToNoah(int aFittingModuleID = -1);
        void ConnectMeasurementModuleToNoah(int anAudiogramModuleID = -1);
        void CanEnableDisablePatientData();
        void Disconnect();
        void DisconnectFromNoah();
        void SetPatient();
        TPatient GetCurrentPatient();
        void GetCurrentPatient(TPatient aPatient);
        /// <summary>
        /// Flattens the current patient into primitive out values so a non-.NET caller can read
        /// them through the dual COM interface.
        /// </summary>
        void GetCurrentPatientDataForDelphi(out int RecID, out int Gender, out string FirstName, out string LastName, out int BirthDateYear, out int BirthDateMonth, out int BirthDateDay);
        /// <summary>
        /// Returns one threshold per fixed frequency for the given side, in the order of the
        /// parameter names.
        /// </summary>
        void GetCurrentAudiogramForDelphi(int side, out int fq250, out int fq500, out int fq750, out int fq1000, out int fq1500, out int fq2000, out int fq3000, out int fq4000, out int fq6000, out int fq8000);
        bool IsPatientSelected();
        void LoadCurrentPatientData();
        void IterateThroughPatientObjects();
        double GetNoahServerVersion();
        /// <summary>
        /// aFormatExt is a raw short passed alongside the format code.
        /// </summary>
        void FilterSession(TNoahActionDataType aCode, TNoahActionDataFormat aFormat, short aFormatExt);
        void SetPatientData(string PatientData);
        /// <summary>
        /// Overloads with PublicData also store a byte payload with the fitting; the simulated and
        /// message flags default to off.
        /// </summary>
        void SaveFitting(TNoahSide EarSide, short DevTypeCode, string Model, string Style, int SerialNum, bool isSimulatedFitting = false, bool ShowMesg = false);
        void SaveFitting(TNoahSide EarSide, short DevTypeCode, string Model, string Style, int SerialNum, byte[] PublicData, bool isSimulatedFitting = false, bool ShowMesg = false);
        /// <summary>
        /// Takes plain ints for side and style so COM callers need no managed enum types.
        /// </summary>
        void SaveDelphiFitting(int EarSide, int ProdStyleCode, string Model, string Style, int SerialNum, bool Simulated);
        void SaveDelphiFitting(int EarSide, int ProdStyleCode, string Model, string Style, int SerialNum, byte[] PublicData, bool Simulated);
        void AddNewAction(TNoahActionDataType aDataType, string aDescription, short aDeviceType, byte[] publicdata);
        TNoahAction GetLatestActionByType(TNoahActionDataType aDataType);
        void RemoveActionFromList(TNoahActionDataType aDataType);
        void WriteActionToSession(TNoahAction anAction);
        void WriteSession(bool ShowMesg = false);
        void AddReferenceActionsFromCurSessionActions();
        void AddReferenceActionToList(int ActionID);
        void GetAllAudiogram500SessionToXml();
        void GetLatestAudiogram500SessionToXml();
        void AddAudiogramToCurrentSession(byte[] data);
        void LoadAudiometry();
        void LoadAudiometry(int aPatientRecID);
        TAudiometry GetCurrentAudiometry();
        /// <summary>
        /// When aSession is null the session to search is left to the implementation.
        /// </summary>
        ObservableCollection<TNoahAction> GetAllActionsByType(TNoahActionDataType aDataType, Session aSession = null);
        ObservableCollection<TNoahAction> GetAllActionsByType(List<TNoahActionDataType> DataTypes, Session aSession = null);
        TAudiometry ConvertAndGetAudiogram(Action anAction);
        TAudiometry ConvertAndGetReferencedAudiogram(Action anAction);
    }

    /// <summary>
    /// Enumerations/ data type declarations specific to Noah
    /// </summary>
    #region Enumerations
    /// <summary>
    /// ModuleCategory     
    /// </summary>
    public enum TNoahModuleCategory : short
    {
        Fitting = 0,
        Measurement = 1,
        Other = 2,
        ProductOrder = 3
    }

    /// <summary>
    /// Indentification for client
    /// </summary>	
    ///	 
    public enum TNoahClientID
    {
        Empty = 0
    }

    /// <summary>
    /// Describe the ID of a user loading the module
    /// </summary>
    public enum TNoahUserID
    {
        Empty = 0
    }

    /// <summary>
    /// Describes the Noah Plug modes.
    /// </summary>
    public enum TNoahAllowedModules
    {
        Client = 0,
        Audiogram = 1,
        Selection = 2,
        Fitting = 3,
        InsertionGain = 4,
        Journal = 5,
        Print = 6,
        MeasSelect = 7
    }

    /// <summary>
    /// Describes the Plug operation result
    /// </summary>
    public enum TNoahError
    {
        UnexpectedError = 1,
        Normal = 2
    }

    /// <summary>
    /// describes the operation type (swith patient, disconnect)
    /// </summary>
    public enum TNoahAppOperation
    {
        None = 0,
        CanSwitchPatient,	// request if it can swith the patient. Uset can not switch the patient when is in fitting state and the setup is not stored yet
        AcceptToDisconnect	// request if it can disconnect the plug. the user can switch patient but must select only fitting + MeasSelect modules.
    }

    /// <summary>
    /// Describes the fitting mode
    /// </summary>
    public enum TNoahFittingMode
    {
        fm_SessisonUpdate
    }

    /// <summary>
    /// Describes the data format of an action
    /// </summary>
    public enum TNoahActionDataFormat : short
    {
        /// <summary>
        /// Numeric values equal the format number itself, so a format can be read straight from the
        /// stored code.
        /// </summary>
        fmt000 = 0,
        fmt100 = 100,
        fmt200 = 200,
        fmt500 = 500
    }

    /// <summary>
    /// describes the DataType(action) that the module can store to teh database
    /// </summary>
    public enum TNoahActionDataType : short
    {
        dtc_Audiogram = 0x1,
        dtc_REM_L = 0x3,
        dtc_REM_R = 0x4,
        dtc_HITest_L = 0x5,
        dtc_HITest_R = 0x6,
        dtc_ERA_L = 0x7,
        dtc_ERA_R = 0x8,
        dtc_SOE_L = 0x9,
        dtc_SOE_R = 0xA,
        dtc_TEOE_L = 0xB,
        dtc_TEOE_R = 0xC,
        dtc_DPOE_L = 0xD,
        dtc_DPOE_R = 0xE,
        dtc_Impedance_L = 0xF,
        dtc_Impedance_R = 0x10,
        dtc_LoudnessScaling_L = 0x11,
        dtc_LoudnessScaling_R = 0x12,
        dtc_MCR_L = 0x13,
        dtc_MCR_R = 0x14,
        dtc_NYS_L = 0x15,
        dtc_NYS_R = 0x16,
        dtc_VideoOtoscopy_L = 0x17,
        dtc_VideoOtoscopy_R = 0x18,
        dtc_DPIOC_L = 0x19,
        dtc_DPIOC_R = 0x1A,
        dtc_OAEProbeFitting_L = 0x1B,
        dtc_OAEProbeFitting_R = 0x1C,
        dtc_OAEScreening_L = 0x1D,
        dtc_OAEScreening_R = 0x1E,
        dtc_OtherMeasurement_L = 0x7D,
        dtc_OtherMeasurement_R = 0x7E,

        /// <summary>
        /// Selection and device names share a code on each side, so either name compares equal and
        /// a switch over this enum cannot list both.
        /// </summary>
        dtc_HISelection_L = 0x81,
        dtc_HIDev_L = 0x81,
        dtc_HISelection_R = 0x82,
        dtc_HIDev_R = 0x82,
        dtc_HIFitting_L = 0x83,
        dtc_HIFitting_R = 0x84,
        /// <summary>
        /// RCSelection and RCDev share 0x85 in the same way.
        /// </summary>
        dtc_RCSelection = 0x85,
        dtc_RCDev = 0x85,
        dtc_HIInfo = 0x87,
        dtc_OtherFitting_L = 0x88,
        dtc_OtherFitting_R = 0x89,
        /// <summary>
        /// Codes from 0x100 upward are not tied to an ear side.
        /// </summary>
        dtc_JournalEntry = 0x100,
        dtc_OtherInfo = 0x101,
        dtc_OrderForm = 0x102,
        dtc_QuestionaireInfo = 0x103,
        dtc_FileAttachment = 0x104,
        dtc_eTONAProductOrder = 0x12C,
        dtc_eTONAStatusUpdate = 0x12D,
        dtc_eTONATransactionProductOrder = 0x12E,

        dtc_Reserved = 0x200
    }

    /// <summary>
    /// Describes the store modes
    /// </summary>
    public enum TNoahActionStoreMode
    {
        /// <summary>
        /// Update keeps the original timestamp; Store is the mode for changing ear, device, style
        /// or comments.
        /// </summary>
        Add = 1,		// Stores a new action
        Update = 2,		// Changes only the payload values of the action, timestamp is not changed.
        Store = 3		// Stores changes in EAR/DEV/STYLE or comments.
    }

    /// <summary>
    /// Describes additional Noah data storage modes.
    /// </summary>
    public enum TNoahDataStorageMode
    {
        SessionUpdate = 0
    }

    /// <summary>
    /// Noah 10log undefined value
    /// </summary>
    public enum TNoahDb10
    {
        /// <summary>
        /// Reserved levels mark values outside the measurable range; TooSmall is the negation of
        /// TooBig and CantMeasure sits one above TooSmall.
        /// </summary>
        db_TooBig = 0x7FFF,
        db_TooSmall = -0x7FFF,
        db_CantMeasure = -0x7FFE
    }

    /// <summary>
    /// Noah Gender
    /// </summary>
    public enum TNoahGender
    {
        Unknown = 0,
        Male = 1,
        Female = 2
    }

    /// <summary>
    /// Noah Direction of ear
    /// </summary>
    public enum TNoahSide
    {
        /// <summary>
        /// Zero-based side code; TNoahEarType below numbers the same sides from 1 with Both at 0,
        /// so the two must not be cast into each other.
        /// </summary>
        Left = 0,
        Right = 1
    }

    /// <summary>
    /// Noah Blob-size constants
    /// </summary>
    public enum TNoahBlobSize
    {
        /// <summary>
        /// Sizes are in bytes: the public and private limits are 3072000, the client and setup
        /// limits 131072.
        /// </summary>
        MaxPublicData = 3072000,
        MaxPrivateData = 3072000,
        MaxClientData = 131072,
        MaxSetupData = 131072
    }

    /// <summary>
    /// Noah undefined values
    /// </summary>
    public enum TNoahUndefinedValue
    {
        /// <summary>
        /// UndefLong is one above int.MinValue and UndefInt equals db_TooSmall, so an undefined int
        /// and a too-small level are indistinguishable by value.
        /// </summary>
        UndefLong = -2147483647,
        UndefInt = -0x7FFF
    }

    /// <summary>
    /// Noah storage Operations
    /// </summary>
    public enum TNoahOperation
    {
        Add,
    }

    /// <summary>
    /// Noah manufacturer codes
    /// </summary>
    public enum TNoahManufacturer : short
    {
        mfc_PRIVEVEX = 0x1,
        mfc_GNDanavox = 0x2,
        mfc_Oticon = 0x3,
        mfc_Widex = 0x4,
        mfc_Phonak = 0x5,
        mfc_Siemens = 0x6,
        mfc_Rexton = 0x7,
        mfc_Philips = 0x8,
        mfc_Starkey = 0x9,
        mfc_ResoundViennatone = 0xA,
        mfc_Intrason = 0xB,
        mfc_Bernafon = 0xC,
        mfc_Resound = 0xD,
        mfc_Unitron = 0xE,
        mfc_3M = 0xF,
        mfc_Argosy = 0x10,
        mfc_Hansaton = 0x11,
        mfc_Interton = 0x12,
        mfc_Qualitone = 0x13,
        mfc_MadsenElectronics = 0x14,
        mfc_RextonDanplex = 0x15,
        mfc_Interacoustics = 0x16,
        mfc_AMHearing = 0x17,
        mfc_AudioService = 0x18,
        mfc_RION = 0x19,
        mfc_GroeneveldWinkelbedrijven = 0x1A,
        mfc_Acousticon = 0x1B,
        mfc_Geers = 0x1C,
        mfc_AudisInformatik = 0x1D,
        mfc_Kind = 0x1E,
        mfc_MAICO = 0x1F,
        mfc_GSI = 0x20,
        mfc_HOERMANNaudifon = 0x21,
        mfc_GIPA2Entendre = 0x22,
        mfc_BeltoneElectronics = 0x23,
        mfc_Dahlberg = 0x24,
        mfc_GRAEHNERTPRAECITRONIC = 0x25,
        mfc_Amplifon = 0x26,
        mfc_ISOSonic = 0x28,
        mfc_Omni = 0x29,
        mfc_NuEar = 0x2A,
        mfc_AustralianHearingServices = 0x2B,
        mfc_AudinaHearingInstruments = 0x2C,
        /// <summary>
        /// Two names for the same manufacturer code 0x2C.
        /// </summary>
        mfc_Audina = 0x2C,
        mfc_MicroTechHearingInstruments = 0x2D,
        mfc_TELEX = 0x2E,
        mfc_Audioscan = 0x2F,
        mfc_Magnatone = 0x30,
        mfc_SONICInnovations = 0x31,
        mfc_MedRX = 0x32,
        mfc_Coselgi = 0x33,
        mfc_Electone = 0x35,
        mfc_LORIMEDICALLABORATORIES = 0x36,
        mfc_PURETONE = 0x38,
        mfc_AuthorizedHearingSystems = 0x3D,
        mfc_GNResound = 0x4F,
        mfc_SymphonixDevices = 0x5D,
        mfc_Other = 0xFE,
        mfc_Reserved = 0xFF
    }

    /// <summary>
    /// Noah function results
    /// </summary>
    public enum TNoahFunctionResult
    {
        /// <summary>
        /// Positive values report a status and negative values a failure.
        /// </summary>
        OK = 1,
        NotReady = 2,
        NoData = 3,
        Aborted = 4,
        NotSupported = 5,
        NotLegal = -1,
        NoSpace = -2,
        NotFound = -3,
        DBError = -4,
        CantAcceptMod = -5,
        NoFitting = -6,
        MeasNotSupp = -7,
        NoConnection = -8,
        StillConnected = -9,
        CouldNotStart = -10,
        NoSpaceLeft = -11,
        NoSpaceRight = -12,
        NoSpaceBoth = -13,
        SizeError = -14,
        AudiLink = -15,
        IllegalHandle = -16,
        OLServerError = -17,
        Disconnected = -18
    }

    /// <summary>
    /// This enum corresponds to enumPlugSetupResults in OL Noah Plugs
    /// </summary>
    public enum TNoahSetupResult : int
    {
        Success,			// Updated module co 
        NonCritFailure,     // Updated module com, but result code is not OK
        CriticalFailure,    // Module launched failure, update result will not be stored
        Aborted             // User aborted launching of plug, update result will not be stored
    }

    /// <summary>
    /// Noah ear side codes
    /// </summary>
    public enum TNoahEarType
    {
        /// <summary>
        /// Both ears t
        /// </summary>
        Both = 0,
        /// <summary>
        /// Left ear t
        /// </summary>
        Left = 1,
        /// <summary>
        /// Right ear t
        /// </summary>
        Right = 2,
        /// <summary>
        /// Side not applicable or unknown
        /// </summary>
        NotApplicable = 3
    }

    /// <summary>
    /// Noah equipment status codes
    /// </summary>
    public enum TNoahEquipmentStatus
    {
        /// <summary>
        /// Equipment instal t
        /// </summary>
        Installed = 0
    }

    /// <summary>
    /// Noah session codes
    /// </summary>
    public enum TNoahSessionCode
    {
        /// <summary>
        /// Normal session. Optional field t
        /// </summary>
        Normal = 1,
        /// <summary>
        /// Equipment borrowed for patient t
        /// </summary>
        Borrow = 2,
        /// <summary>
        /// Equipment returned to clinic t
        /// </summary>
        Returned = 3,
        /// <summary>
        /// Reserved for future expansion t
        /// </summary>
        Reserved = 255
    }

    /// <summary>
    /// This document lists the product categories accepted by Noah. These codes are used, for example in the Product Delivery module. You may use all or some of these product categories.
    /// </summary>
    public enum TNoahProductCategory
    {
        /// <summary>
        /// Hearing instruments including BTE, ITE etc t
        /// </summary>
        HearingInstruments = 0,
        /// <summary>
        /// Remote controls t
        /// </summary>
        RemoteControls = 1,
        /// <summary>
        /// Batteries t
        /// </summary>
        Batteries = 2,
        /// <summary>
        /// Ear molds. May also be sent as miscellaneous alternatives
        /// </summary>
        EarMolds = 3
    }

    /// <summary>
    /// This document lists the comment types recognized by Noah. These codes are used in the ActionComment module. You may use all or some of these comment types.
    /// </summary>
    public enum TNoahCommentType
    {
        /// <summary>
        /// Device comment t
        /// </summary>
        DeviceComment = 0,
        /// <summary>
        /// Fitting comment
        /// </summary>
        FittingComment = 1
    }
    #endregion
}
