using JALTENIX.App.Localization;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;

namespace JALTENIX.App.Types
{
    //---------------------------------------------
    /// <summary>
    /// Hardware defines from psoc code
    /// </summary>
    //---------------------------------------------
    public enum TNoiseEnvironment { Quiet, Moderate, Noisy }

    //---------------------------------------------
    /// <summary>
    /// 145 point frequency grid
    /// </summary>
    //---------------------------------------------
    public enum TFreq145 : ushort
    {
        /// <summary>
        /// Each member's value is its index in the grid, not a frequency in Hz. Freq0125 is 0 and
        /// Freq8000 is 144, which gives 18 rows of 8 plus one, so 145 points. Frequencies are read
        /// from the names only.
        /// </summary>
        Freq0125, Freq0130, Freq0133, Freq0137, Freq0140, Freq0145, Freq0150, Freq0155,
        Freq0160, Freq0165, Freq0170, Freq0175, Freq0180, Freq0185, Freq0190, Freq0195,
        Freq0200, Freq0206, Freq0212, Freq0218, Freq0224, Freq0230, Freq0237, Freq0244,
        Freq0250, Freq0257, Freq0265, Freq0272, Freq0280, Freq0290, Freq0300, Freq0307,
        Freq0315, Freq0325, Freq0335, Freq0345, Freq0355, Freq0365, Freq0375, Freq0387,
        Freq0400, Freq0412, Freq0425, Freq0437, Freq0450, Freq0462, Freq0475, Freq0487,
        Freq0500, Freq0515, Freq0530, Freq0545, Freq0560, Freq0580, Freq0600, Freq0615,
        Freq0630, Freq0650, Freq0670, Freq0690, Freq0710, Freq0730, Freq0750, Freq0775,
        Freq0800, Freq0825, Freq0850, Freq0875, Freq0900, Freq0925, Freq0950, Freq0975,
        /// <summary>
        /// Freq1000 here has the value 72, but it is 6 in TFreq15 and 12 in TFreq29. Casting one
        /// grid enum to another by value therefore lands on a different frequency. Converting
        /// between grids has to go by frequency.
        /// </summary>
        Freq1000, Freq1030, Freq1060, Freq1090, Freq1120, Freq1150, Freq1180, Freq1210,
        Freq1250, Freq1300, Freq1330, Freq1370, Freq1400, Freq1450, Freq1500, Freq1550,
        Freq1600, Freq1650, Freq1700, Freq1750, Freq1800, Freq1850, Freq1900, Freq1950,
        Freq2000, Freq2060, Freq2120, Freq2180, Freq2240, Freq2300, Freq2370, Freq2440,
        Freq2500, Freq2570, Freq2650, Freq2720, Freq2800, Freq2900, Freq3000, Freq3070,
        Freq3150, Freq3250, Freq3350, Freq3450, Freq3550, Freq3650, Freq3750, Freq3870,
        Freq4000, Freq4120, Freq4250, Freq4370, Freq4500, Freq4620, Freq4750, Freq4870,
        Freq5000, Freq5150, Freq5300, Freq5450, Freq5600, Freq5800, Freq6000, Freq6150,
        Freq6300, Freq6500, Freq6700, Freq6900, Freq7100, Freq7300, Freq7500, Freq7750,
        Freq8000
    }

    //---------------------------------------------
    /// <summary>
    /// 15 point frequency grid
    /// </summary>
    //---------------------------------------------
    public enum TFreq15 : ushort
    {
        /// <summary>
        /// Values run from 0 (Freq0125) to 14 (Freq10000). This grid goes up to 10 kHz, while the
        /// 145 point grid stops at 8 kHz.
        /// </summary>
        Freq0125, Freq0185, Freq0250, Freq0375, Freq0500, Freq0750, Freq1000, Freq1500,
        Freq2000, Freq3000, Freq4000, Freq6000, Freq8000, Freq9000, Freq10000
    }

    //---------------------------------------------
    /// <summary>
    /// 29 point frequency grid
    /// </summary>
    //---------------------------------------------
    public enum TFreq29 : ushort
    {
        /// <summary>
        /// Values run from 0 to 28: three rows of 8 plus 5 gives 29 points. Freq8000 is 24 here,
        /// against 12 in TFreq15 and 144 in TFreq145.
        /// </summary>
        Freq0125, Freq0155, Freq0185, Freq0212, Freq0250, Freq0315, Freq0375, Freq0437,
        Freq0500, Freq0675, Freq0750, Freq0875, Freq1000, Freq1250, Freq1500, Freq1750,
        Freq2000, Freq2500, Freq3000, Freq3550, Freq4000, Freq5000, Freq6000, Freq7100,
        Freq8000, Freq8500, Freq9000, Freq9500, Freq10000
    }

    /// <summary>
    /// FrontMic is 0, so a default value selects the front mic.
    /// </summary>
    public enum TMicToCalibrate { FrontMic, RearMic, Directional }

    //---------------------------------------------------------
    /// <summary>
    /// tuner program parameter id
    /// </summary>
    //---------------------------------------------------------
    public enum TParamName
    { 
    // order from tuner_param_defines.h
        Active_PGM,
        AD_Sens, AdaptiveDir,

        AlgVer_Major, AlgVer_Minor,

        Auto_Save_VC,       // For P2
        AutoTelecoil,  
        AutoTeleCoilMemory,

        aux1,

        aux3,

        /// <summary>
        /// The sixteen band gains have consecutive values. BEQ01_gain + n addresses band n + 1, for
        /// n from 0 to 15.
        /// </summary>
        BEQ01_gain,
        BEQ02_gain,
        BEQ03_gain,
        BEQ04_gain,
        BEQ05_gain,
        BEQ06_gain,
        BEQ07_gain,
        BEQ08_gain,
        BEQ09_gain,
        BEQ10_gain,
        BEQ11_gain,
        BEQ12_gain,
        BEQ13_gain,
        BEQ14_gain,
        BEQ15_gain,
        BEQ16_gain,

        BrandID,

        /// <summary>
        /// C1_ExpTK sits right before C2_ExpTK, so C1_ExpTK through C6_ExpTK form a consecutive run
        /// of six. C1_ExpRatio is not part of that run.
        /// </summary>
        C1_ExpRatio, C1_ExpTK,

        C2_ExpTK, C3_ExpTK, C4_ExpTK, C5_ExpTK, C6_ExpTK,
        /// <summary>
        /// The eight LLGain members and the eight Ratio members are each consecutive. C1_xxx + k
        /// addresses channel k + 1, for k from 0 to 7.
        /// </summary>
        C1_LLGain, C2_LLGain, C3_LLGain, C4_LLGain, C5_LLGain, C6_LLGain, C7_LLGain, C8_LLGain,
        C1_Ratio, C2_Ratio, C3_Ratio, C4_Ratio, C5_Ratio, C6_Ratio, C7_Ratio, C8_Ratio,
        Exp_Release,

        /// <summary>
        /// C1_MPO through C8_MPO are consecutive, so channel k + 1 is C1_MPO + k.
        /// </summary>
        C1_MPO, C2_MPO, C3_MPO, C4_MPO, C5_MPO, C6_MPO, C7_MPO, C8_MPO,

        /// <summary>
        /// C1_TK through C8_TK are consecutive, so channel k + 1 is C1_TK + k.
        /// </summary>
        C1_TK, C2_TK, C3_TK, C4_TK, C5_TK, C6_TK, C7_TK, C8_TK,

        Cal_Input,

        ChannelCrossover,

        Dir_Spacing,
        DomeSize,

        EnableHPmode,

        /// <summary>
        /// The four environment memories are consecutive: EnvironmentMemory1 + m is memory m + 1.
        /// </summary>
        EnvironmentMemory1,
        EnvironmentMemory2,
        EnvironmentMemory3,
        EnvironmentMemory4,

        EQ,

        ExternalVC,
        Exp_Attack,
        Expansion_Enable,
        ExpRatio,
        ExpTK,

        FB_Filter_Config, FB_Notch,
        FBC_Enable,
        FBN_MAP,

        HasBuiltInDirectionalMic, HasBuiltInExternalVC, HasBuiltInDigitalVC, HasBuiltInTelecoil, HasBuiltInAutoTelecoil,
        HC_MAP, High_Cut, HighCut_Order, HCR_MAP, HCTH_MAP,

        Input_mux,

        LC_MAP, LCR_MAP, LCSlope_Map, LCTH_MAP,
        LLGain,
        Low_Batt_Warning,
        Low_Cut, LowCut_Slope, LowCut_Order,

        /// <summary>
        /// MANF_reserve_1 through MANF_reserve_10 follow MANF_ID directly, so MANF_ID + n is
        /// reserve n.
        /// </summary>
        MANF_ID, MANF_reserve_1, MANF_reserve_2, MANF_reserve_3, MANF_reserve_4, MANF_reserve_5, MANF_reserve_6, MANF_reserve_7, MANF_reserve_8, MANF_reserve_9, MANF_reserve_10,
        MaxMemories, 
        Matrix_gain,
        MemoryAccessType,
        MemoryButtonEnabled,
        MemoryTap,
        Mic_Cal, Mic_Expansion, MPO, MPO_Attack, MPO_MAP, MPO_Release,

        Noise_Level, Noise_Reduction,

        number_of_programs,

        Out_Mode,
        PrescriptionType,

        Preamp_gain0, Preamp_gain1,PlatformID,

        PowerOnLevel, PowerOnDelay,

        ProductStyleID,
        Program_StartUp,
        program_switch_mode,

        Ratio,

        reserved1, reserved2, reserved3, reserved4,

        SoftTouch,
        StyleID, Switch_Tone,

        /// <summary>
        /// The four DIR members come first, then the four Pos members. T1_Pos is therefore T1_DIR +
        /// 4.
        /// </summary>
        T1_DIR, T2_DIR, T3_DIR, T4_DIR, T1_Pos, T2_Pos, T3_Pos, T4_Pos,

        TG_MAP,
        test,
        TimeConstants,
        /// <summary>
        /// TimeConstants1 through TimeConstants6 are consecutive and come right after
        /// TimeConstants.
        /// </summary>
        TimeConstants1, TimeConstants2, TimeConstants3, TimeConstants4, TimeConstants5, TimeConstants6,
        TK, TK_MAP,

        Tone_Frequency, Tone_Level, Tone_Reference, 

        TubingSize, TubingType,

        VentSize,

        VC_Beep_Enable,VC_DigitalNumSteps,VC_DigitalStepSize, VC_Mode, VC_Range, VC_Pos, VC_prompt_mode, VCRangeInDb, VCStartPos,

        /// <summary>
        /// Members from here on come after the VC block. Adding new ids at the end keeps the values
        /// of all earlier ids.
        /// </summary>
        DeviceSideID,
        RemoteControl_VendorID, RemoteControl_NetworkID,
        MemSelectionSync,VCSync,
        InterAuralAudioDelay,
        NFMITxLevel,

        LowPowerDelay,
        MemSelection2Lock,
        RelativeMemSelectionMaxMem,

        Streaming_Enabled,
        StereoAudio_LocalMicWirelessAttenuation,
        StereoAudio_StreamingWirelessAttenuation,
        Phone_LocalMicWirelessAttenuation,
        Phone_StreamingWirelessAttenuation,
        /// <summary>
        /// Trimmer1 through Trimmer4 are consecutive, and Trimmer4 is the highest id.
        /// </summary>
        Trimmer1,Trimmer2,Trimmer3,Trimmer4,
        Invalid,
        paramProgUI_Mode,
        paramBatUI_Mode,
        ProdAndStyleID,
        CompressionCR, CRForOHFInputs, FrequencyResponse, HighThroughFreq, LowThroughFreq, ImpulseNoiseExternalOutputLimit, ImpulseOrWind,
        InputLevelMatrix, InputLevelMatrixPeakClippingMode, MicInputLocation, ProgramNumber, RMSInputLevelCapMemory1,
        CorrectionFilterGain1, CorrectionFilterGain2, CorrectionFilterGain3, CorrectionFilterGain4,
        CorrectionFilterCenterFrequency1, CorrectionFilterCenterFrequency2, CorrectionFilterCenterFrequency3, CorrectionFilterCenterFrequency4,
        AmplificationMode, DirectionalMode, DirectionalSensitivity, DirectionalSteering, EnvironmentMode_Behavior, EnvironmentMode_Mute, EnvironmentMode_PowerOnMode, FGC_Enable, ImprovedS_N, OmniCardioSwitchable, SoftGain,
        Soft_500, Soft_1000, Soft_1500, Soft_2000, Soft_3000, Soft_4000, Soft_6000, Soft_8000, TK_InterTyp, TK_Wearer, TS_Dir_Dis, TS_On_TC_EN,
        TS_Set_Mic_Sel, TS_Vol_Dis, T_S_Conflict, Tinnitus, Tinnitus_Mode, VC, VC_MaximumGain, VC_StepSizeIndex, VC_TK_Max, VC_TotalTicks,
        InstrumentStyleID,
        m_CommKey,

        InputPowerMode,
        RemoteGain,
        ResetButton,
        BrtnMux, FlagsWord3, RdyTestFail, Tone,
        Indicators_enableMemSwitchTones, Battery_enableBatteryTones,
        ST_CB_EN, S_MIC_ATTEN, S_ST_ATTEN, ST_MIC_ATTEN, PH_ST_ATTEN,
        P_WA_WIRELESS_ADDRESS_, P_P2_VENDOR_ID_, P_P2_NETWORK_ID, P_WA_PWR_LOW_THRSHLD,
    };

    //---------------------------------------------
    /// <summary>
    /// from tuner_param_defines.pdf
    /// </summary>
    //---------------------------------------------
    public enum TParamPermissions
    {
        /// <summary>
        /// ReadOnly is 0, so a default value means read-only.
        /// </summary>
        ReadOnly,
        ReadWrite,
        Manufacturing,
        ClinicModify,
        Factory,
        Clients,
        Initial_Fitting,
        HIDDEN,
    };

    public enum TParamLinkType { Absolute, Relative, Automatic, ShowLinking, Channel, ShowIf, Left, TPARAM_LT_BINAURAL, PROGRAM_MEMORY, Client, kLinked, gtProgram, SimpleToggle, CLSPT, Memories, CHILD, NotLinked }

    //---------------------------------------------
    /// <summary>
    /// from tuner_param_defines.pdf
    /// </summary>
    //---------------------------------------------
    public enum TParamListType
    {
        /// <summary>
        /// List parameter used with text labels
        /// </summary>
        TextList,
        /// <summary>
        /// List parameter with discrete index and text labels
        /// </summary>
        TextDiscreteList,
        /// <summary>
        /// List parameter based on incremental numbers
        /// </summary>
        NumericList,
        /// <summary>
        /// List parameter based on booleans
        /// </summary>
        booleanList,
        /// <summary>
        /// List parameter based on specific data
        /// </summary>
        DataList,
        ListBox,
        TextBox,
        ComboBox
    }

    //---------------------------------------------
    /// <summary>
    /// from tuner_param_defines.pdf.  
    /// This is used as an index into the tuner_param array
    /// </summary>
    //---------------------------------------------
    public enum TParamDirection
    {
        /// <summary>
        /// Param direction requires all parameters to be sent in order by 
        /// parameter id.  This is used primarily for RAM Updates
        /// </summary>
        IncrementalOrder = 0,
        /// <summary>
        /// Param direction requires all parameters to be sent in in reverse order
        /// using the index from the parameter defined array
        /// </summary>
        ReverseOrderIndex = 1,
        /// <summary>
        /// Param direction requires all parameters to be sent in in reverse order
        /// using the index from the parameter list array
        /// </summary>
        ReverseOrderList = 2,
        /// <summary>
        /// Param direction requires all parameters to be sent in in reverse order
        /// using the index from the parameter defined array and the order parameter defined
        /// </summary>
        ReverseOrderBoth = 3,
        Reverse = 4,
        Flipped = 5,
        ReverseFlipped = 6,
        singleDirection = 7,
        increasingDirection = 8,
        Both = 9,
        Transmit = 10,
        None = 11,
        InputOutput = 12,
        High_to_Low = 13,
        TPARAM_DIR_IN = 14,
        kReadWrite = 15,
        kWriteOnly = 16,
        rlDownSep = 17,
        MPO = 18,
        GAIN_CONTROL = 19,
        READ = 20,
        WRITE = 21,
    }

    //---------------------------------------------
    /// <summary>
    /// from hipro_tuner_defines.h
    /// </summary>
    //---------------------------------------------
    public enum TMemAccessType
    {
        /// <summary>
        /// None is the only member without a Description attribute, so it has no display label.
        /// </summary>
        None,
        /// <summary>
        /// multiple memories available
        /// </summary>
        [Description("Push Button")]
        PushButton,
        /// <summary>
        /// memories are toggled either up or down
        /// </summary>
        [Description("Toggle Switch")]
        ToggleSwitch,
        /// <summary>
        /// dual control rocker switch
        /// </summary>
        [Description("Rocker")]
        Rocker,
        /// <summary>
        /// Acoustap shows the label "SoftTouch", which is unlike its name. Mapping the label back
        /// to the enum yields Acoustap.
        /// </summary>
        [Description("SoftTouch")]
        Acoustap,
        stock,
    }

    //---------------------------------------------
    /// <summary>
    /// from hipro_tuner_defines.h
    /// </summary>
    //---------------------------------------------
    public enum TStatusType
    {
        /// <summary>
        /// Unassigned is 0, True is 1 and False is 2. A default value is Unassigned, not False, and
        /// these values must not be cast to or from bool.
        /// </summary>
        Unassigned,
        True,
        False,
        /// <summary>
        /// The answers of the autofit screens' questions; Info means the user is still to be asked.
        /// </summary>
        Info = 3,
    }

    //---------------------------------------------
    /// <summary>
    /// from hipro_tuner_defines.h
    /// </summary>
    //---------------------------------------------
    public enum TPowerMatrix
    {
        [Description("Standard")]
        Standard,
        [Description("HighPower")]
        HighPower,
        [Description("Power")]
        Power,
        [Description("Super70")]
        Super70,
        [Description("Super80")]
        Super80,
        BTE_105,
        BTE_105_P,
        CIC_H,
        DUAL,
        P10_H,
        TPowerMatrix650P,
        TPowerMatrix675,
        TPowerMatrix730S,
        P1210,
        P312,
        P13,
        PZE,
        PPG,
        Power1,
        Power3,
        Power4,
        Low,
        MM13Low,
        Linear,
        PowerMatrixA,
        PowerMatrixExtra,
        TPowerMatrixNone = -1,
    }

    //---------------------------------------------
    /// <summary>
    /// from hipro_tuner_defines.h
    /// </summary>
    //---------------------------------------------
    public enum TVCMode
    {
        /// <summary>
        /// volume control cannot be adjusted
        /// </summary>
        [Description("None")]
        None,
        /// <summary>
        /// analog volume control knob
        /// </summary>
        [Description("Analog Wheel")]
        Analog,
        /// <summary>
        /// digital volume control knob
        /// </summary>
        [Description("Digital Wheel")]
        Digital,
        /// <summary>
        /// rocker switch
        /// </summary>
        [Description("Rocker Switch")]
        Rocker
    }

    public enum TPrescriptionType
    {
        /// <summary>
        /// Values are explicit and not in declaration order. V3 is 4 and NAL-NL1 is 3, so sorting
        /// by value puts NAL-NL1 before V3. Reordering the lines leaves stored values intact.
        /// </summary>
        [Description("Undefined")]
        Undefined = 0,
        [Description("Fitting Formula v.1 (2001)")]FIG6WelnedorV1 = 1,
        [Description("Fitting Formula v.2 (2006)")]FIG6WelnedorV2 = 2,
        [Description("Fitting Formula v.3 (2009)")]FIG6WelnedorV3 = 4,
        [Description("NAL-NL1")]NALNL1 = 3,
        [Description("DSL v5.0 Pediatric")]DSLV5Ped = 5,
        [Description("User")]User = 6
    }

    /// <summary>
    /// None is 0 and is the default. Only Shipping has a display label.
    /// </summary>
    public enum TInstrumentDefaultsType
    {
        None,
        [Description("Ship")]
        Shipping,
        Test,
    }

    //---------------------------------------------
    /// <summary>
    /// from hipro_tuner_defines.h
    /// </summary>
    //---------------------------------------------
    public enum TTubingType
    {
        /// <summary>
        /// Values are positions. Standard is 5, so inserting above it changes the value of every
        /// type after it.
        /// </summary>
        Open,
        Closed,
        ClosedRealEarSimulated,
        ClosedBTEEarHook,
        OpenRealEarSimulated,
        Standard,                                   // Power tubing
        ClosedPower,
        ClosedHighPower,
        RIC270,
        RIC500,
        RIC1300,
        Classic,
        Normal,
        ThinTube,
        RIC_Standard,
        RIC_Power,
        RIC_HighPower,
        BTE,
        WaterResistant,
        WaterResistantV2,
        LP,
        LargeShort,
        Long01,
        Long02,
        Short02,
        StandardShort,
        Stubby,
        Extra_Slim,
        Marathon,
        Slim,
        Standard_offline,
        Super_Slim,
        Thin_offline,
        Thin_online,
        UMO_offline,
        UMO_online,
        Premium,
        Mini,
        XPower,
        Super70,
        Medium,
        NOTUBE,
        Small,
        Large,
        SlimTube,
        Youth,
        CShell,
        notSet = -1,
    }


    //---------------------------------------------
    /// <summary>
    /// self explanatory
    /// </summary>
    //---------------------------------------------
    public enum TGender { Male, Female, NotSet }


    //---------------------------------------------
    /// <summary>
    /// used for side or device id
    /// </summary>
    //---------------------------------------------
    public enum TSide { Left, Right, Both, Unknown }


    //---------------------------------------------
    /// <summary>
    /// used to identify manufacturer, given to manufacturer by HID
    /// </summary>
    //---------------------------------------------
    public enum TManufacturerID { Oticon = 3, Welnedor = 14, SBK = Welnedor, ExSilent = 25, Custom = 53, Generic = Custom, Custom1 = 53, Custom2 = 54, Custom3 = 53, Custom4 = 54, Zendevik = 53 }


    //---------------------------------------------
    /// <summary>
    /// used to identify the type of interface used to communicate to HI
    /// </summary>
    //---------------------------------------------
    public enum TProgInterfaceType
    {
        /// <summary>
        /// Undefined is 0, so a default value means no interface type has been chosen.
        /// </summary>
        Undefined,
        Simulation,
        [Description("HI-PRO")]
        HiPro,
        MicroCard,
        GennumDSP,
        NOAHlink,
        CF2,
        EMiniTec,
        iProgRear,
        WirelessProgInterface,
        DiagInterface,
        PIC,
        File,
        HIGHSIDE,
        Recipe,
        Noah3,
        USB,
        Acoustic,
        EzFit,
        LM1,
        CTC,
        // Newer members used by ezFIT's options, wizards and fitting screens (027).
        TCP = CTC + 1, DECIBELS, PROG_BOX, EZprog, PedPort, Dummy
    };

    /// <summary>
    /// Left is 0 and Right is 1, the same numbers as TSide.Left and TSide.Right.
    /// </summary>
    public enum TProgInterfaceSide { Left, Right };

    public enum TProgInterfaceState
    {
        Open,
        Closed,
        Detected,
        Initialized,
        GraphParamData,
        DetectedGraphParamData
    }

    public enum THearingTreatmentType
    {
        None,
        HearingLoss,
        Tinnitus,
        Balance,
        AuditoryProcessingDisorders
    }

    public enum THIWearRecurrence
    {
        Never,
        PartialDay,
        AllDay
    }

    public enum TReceiverTipType { Propeller, Ziptip, Dome, CustomEarMold }

    public enum TToneReference { InputReferred, OutputReferred }

    public enum TTympanometryType
    {
        /// <summary>
        /// With Undefined set to -1, the following types take 0 and up: A is 0, B is 3 and Other is
        /// 7.
        /// </summary>
        Undefined = -1,
        /// <summary>
        /// They are characterised by a peak amplitude or compliance that falls within 
        /// normal limits (approximately 0.3 to 1.2 cc). In addition, the 30-degree 
        /// gradients from the peak are normal (&lt;0.2 cc/30 daPa).Type A tympanograms indicate normal ossicular chain mobility
        /// </summary>
        A,
        /// <summary>
        /// Type As tympanograms possess "shallow compliance" and can occur in classic 
        /// otosclerosis. Absence of the stapedius muscle reflex can accompany either 
        /// a type As or a type B tympanogram and may be indicative of otosclerosis. 
        /// It is present in up to 20 percent of children with no middle ear disease.
        /// </summary>
        As,
        /// <summary>
        /// They have a high amplitude of compliance with normal gradients from the 
        /// peak pressure point. However, the tympanic membrane peak pressure 
        /// (max compliance) is outside normal limits. Type Ad tympanograms can be 
        /// observed in mobile, flaccid ear drums, for example subsequent to middle 
        /// ear surgery or extensive middle ear inflammation. In children a type Ad 
        /// tympanogram can indicate a healed tympanic membrane perforation. Patients 
        /// with an ossicular discontinuity—for example, after a traumatic ossicular 
        /// dislocation—occasionally demonstrate a type Ad tympanogram. Chronic 
        /// otitis media occasionally can result in a type Ad tympanogram.
        /// </summary>
        Ad,
        /// <summary>
        /// They are characterized by a normal ear-canal volume and zero abscissa for 
        /// peak pressure point, but show little or a complete lack of tympanic 
        /// membrane mobility, as evidenced by aflat tympanogram with no appreciable 
        /// change in compliance along the pressure range. This finding is consistent 
        /// with fluid behind an intact tympanic membrane or with a stiffness of 
        /// middle-ear structures such as may occur with tympanosclerosis.
        /// </summary>
        B,
        /// <summary>
        /// Type C (with negative pressure) tympanograms indicate malfunction of the 
        /// Eustachian tube and sometimes are observed in otitis media.
        /// This tympanogram type is commonly found in patients suffering from allergies 
        /// and is considered by many to be indicative of a mild degree of middle-ear 
        /// effusion.
        /// </summary>
        C,
        /// <summary>
        /// Type D tympanograms are characterised by a broadly flattened curve of high 
        /// amplitude and abnormally high gradients. Type D tympanograms can exist in 
        /// cases of ossicular discontinuity associated with a perforation of the 
        /// tympanic membrane. Due to the perforation, only a single air volume that 
        /// includes ear canal and middle ear is being assessed with the probe tip.
        /// </summary>
        D,
        /// <summary>
        /// Type E tympanograms are characterised by two peaks (double-peaked). They 
        /// are similar to type A curves with the exception that type E curves rise 
        /// to a maximum on either the positive or negative tail of the tympanogram 
        /// and then may descend to a second peak before descending to a minimum 
        /// again on the other extreme of the tympanogram contour. A type E 
        /// tympanogram reveals a compliance maximum that does not occur at zero 
        /// pressure, but at a bigger static pressure, e.g. -200 daPa. This type of 
        /// tympanogram is characteristic of “atrophic scars” in the tympanic membrane.
        /// </summary>
        E,
        /// <summary>
        /// unknown type of tympanogram
        /// </summary>
        Other
    }

    //---------------------------------------------
    /// <summary>
    /// The two different probe tone frequencies that acoustic immittance 
    /// devices detect are 220 Hz in the United States, and 226 or 
    /// 226 Hz in Europe, and 1000 Hz applications with infant 
    /// </summary>
    //---------------------------------------------
    public enum TTympanometryProbeToneFrequency
    {
        /// <summary>
        /// The values are 0 to 2 and do not encode Hz. Freq0226 is 0, so a default value selects
        /// 226 Hz, not FreqUndefined.
        /// </summary>
        FreqUndefined = -1,
        Freq0226 = 0,
        Freq0778 = 1,
        Freq1000 = 2
    }


    //--------------------------------------------------------------
    public enum TParamType
    {
        /// <summary>
        /// No member has the value 0. A default TParamType therefore matches no named member, and
        /// Undefined has to be set explicitly.
        /// </summary>
        Undefined = -1,
        Custom = 1,
        Memory = 2,
        Config = 3,
        NonLinear = 4,
        dtypeDiscreet = 5,
        Uint = 6,
        Byte = 7,
        BIT = 8,
        System = 9,
        ListParameter = 10,
        ptSetting = 11,
        COMBOBOX = 12,
    }

    /// <summary>
    /// from hipro_tuner_defines.h
    /// </summary>
    public enum TInstrumentStyle
    {
        /// <summary>
        /// The labels differ from the names in places. MiniCIC shows "IIC" and MiniCanal shows
        /// "Mini_Canal", so lookups by label must use these strings.
        /// </summary>
        [Description("Undefined")]
        Undefined = 0,
        [Description("IIC")]
        MiniCIC = 1,
        [Description("CIC")]
        CIC = 2,
        [Description("Mini_Canal")]
        MiniCanal = 3,
        [Description("Canal")]
        Canal = 4,
        [Description("HalfShell")]
        HalfShell = 5,
        [Description("FullShell")]
        FullShell = 6,
        [Description("Super60")]
        Super60 = 7,
        [Description("BTE")]
        BTE = 8,
        [Description("Arc")]
        Arc = 9,
        [Description("RIC")]
        RIC = 10,
        [Description("Stock")]
        Stock = 11,
        [Description("OTE")]
        OTE = 12,
        [Description("MRIC")]
        MRIC = 13,
        [Description("Super70")]
        Super70 = 14,
        [Description("Instafit")]
        Instafit = 15,
        [Description("ITC")]
        ITC = 16,
        [Description("BTERitz")]
        BTERitz = 17,
        [Description("Open")]
        Open = 18,
        [Description("Slim")]
        Slim = 19,
        [Description("IDO")]
        IDO = 20,
        [Description("Other")]
        Other = 21,
        [Description("ITE")]
        ITE = 22,
        [Description("RITE")]
        RITE = 23,
        [Description("BTE100")]
        BTE100 = 24,
        [Description("BTE90")]
        BTE90 = 25,
        [Description("BodyWorn")]
        BodyWorn = 26,
        [Description("RIE")]
        RIE = 27,
        [Description("MiniRIC")]
        MiniRIC = 28,
        [Description("Ultra")]
        Ultra = 29,
        [Description("Pocket")]
        Pocket = 30,
        [Description("MiniBTE")]
        MiniBTE = 31,
        [Description("BTE2")]
        BTE2 = 32,
        [Description("MICRO")]
        MICRO = 33,
        [Description("MINI")]
        MINI = 34,
        [Description("PING")]
        PING = 35,
        [Description("RICE")]
        RICE = 36,
        [Description("SUPERCIC")]
        SUPERCIC = 37,
        [Description("TING")]
        TING = 38,
        [Description("TINY")]
        TINY = 39,
        [Description("BTE_AUDION_CAN")]
        BTE_AUDION_CAN = 40,
        [Description("CICPolaris")]
        CICPolaris = 41,
        [Description("CROSAero")]
        CROSAero = 42,
        [Description("CanNuAero7")]
        CanNuAero7 = 43,
        [Description("HSITCTrio")]
        HSITCTrio = 44,
        [Description("ITCMonarch")]
        ITCMonarch = 45,
        [Description("ITCPolaris")]
        ITCPolaris = 46,
        [Description("ITC_AudionU11")]
        ITC_AudionU11 = 47,
        [Description("ITEMellon")]
        ITEMellon = 48,
        [Description("ITE_AudionU1")]
        ITE_AudionU1 = 49,
        [Description("ITE_AudionU11")]
        ITE_AudionU11 = 50,
        [Description("RIC_Aero")]
        RIC_Aero = 51,
        [Description("AMP")]
        AMP = 52,
        [Description("BIO")]
        BIO = 53,
        [Description("BTEOTE")]
        BTEOTE = 54,
        [Description("CHARM")]
        CHARM = 55,
        [Description("CTE")]
        CTE = 56,
        [Description("CTEM")]
        CTEM = 57,
        [Description("DW")]
        DW = 58,
        [Description("MCRIC")]
        MCRIC = 59,
        [Description("MEDBTE")]
        MEDBTE = 60,
        [Description("PHONAK")]
        PHONAK = 61,
        [Description("RICBTE")]
        RICBTE = 62,
        [Description("SICBTE")]
        SICBTE = 63,
        [Description("TEL")]
        TEL = 64,
        [Description("POE")]
        POE = 65,
        [Description("ITE_MICRO")]
        ITE_MICRO = 66,
        [Description("Tube")]
        Tube = 67,
        [Description("Closed")]
        Closed = 68,
        [Description("BTE1")]
        BTE1 = 69,
        [Description("DeepMemory_CIC")]
        DeepMemory_CIC = 70,
        [Description("FT_CIC")]
        FT_CIC = 71,
        [Description("FT_MAX")]
        FT_MAX = 72,
        [Description("MC_CIC")]
        MC_CIC = 73,
        [Description("RIC1")]
        RIC1 = 74,
        [Description("Scroll")]
        Scroll = 75,
        [Description("Wire")]
        Wire = 76,
        [Description("PCIC")]
        PCIC = 77,
        MC = 78,
        MCTS = 79,
        BTE_Receiver = 80,
        BTE_Speaker = 81,
    }
    
    /// <summary>
    /// from hipro_tuner_defines.h
    /// </summary>
    public enum TInstrumentTechnology { None=0, Linear, Digital }

    /// <summary>
    /// Zero and positive values carry the same numbers as TSide: Left 0, Right 1, Both 2. Every
    /// failure is negative, so a result of 0 or more means a side was detected. None (-1) also
    /// counts as not detected.
    /// </summary>
    public enum TInstrumentDetectedResults
    {
        None = -1,
        Left = 0,
        Right = 1,
        Both = 2,
        Unsupported = -2,
        NoProgrammer = -3,
        InvalidLibrary = -4,
        NoInstrumentORNoProgrammer = -5,
        InvalidManID = -6,
        InvalidCompanyCode = -7,
        UpgradeRequired = -8,
        ExceptionError = -9,
        DetectionMismatch = -10,
        UnsupportedPrivateLabelOrBrand = -11,
        InvalidBranding = -12,
    }

    /// <summary>
    /// Describes the speech test side
    /// </summary>
    public enum TSpeechTestSide { Left, Right, Binaural }

    /// <summary>
    /// describes the units the speech test was performed in.
    /// </summary>
    public enum TSpeechTestUnits { dBHTL, dBSPL }


    /// <summary>
    /// ToComputerMemory is 0 and is the default target.
    /// </summary>
    public enum TWriteImmediately { ToComputerMemory, ToInstrumentRAM, ToInstrumentEEPROM }


    //--------------------------------------------
    /// <summary>
    /// from hipro_tuner_defines.h
    /// complete product list as of v1.0
    /// any new native products should be added to the bottom of this list
    /// </summary>
    //--------------------------------------------
    public enum TProductID
    {
        /// <summary>
        /// Values are explicit and leave gaps, so a new product takes a new unused number instead
        /// of depending on its position. prod_Unknown is -2, and prod_Unbranded is 0, which is also
        /// the default.
        /// </summary>
        prod_Unknown = -2,
        PRODUCTID_NONE = -1,
        prod_Unbranded = 0,

        prod_Instinct = 10,
        prod_Venture = 11,
        prod_VentureLD = 12,
        prod_VentureARC = 13,

        prod_P2BTE = 20,
        prod_P2 = 22,
        prod_P4 = 24,
        prod_P4eq = 25,

        prod_EQ2 = 32,
        prod_EQ3 = 33,
        prod_AGCO = 35,
        prod_EQ2S = 36,

        /// <summary>
        /// The Cfg ids (40, 42) sit next to their product ids (41, 43) and are kept apart from
        /// them.
        /// </summary>
        prod_FoundationCfg = 40,    // C-Code product ID used for data base lookups
        prod_Foundation = 41,
        prod_BTE478PCfg = 42,       // C-Code product ID used for data base lookups
        prod_BTE478P = 43,
        prod_BTE675DP = 44,

        prod_ClariD = 51,

        prod_Intuition2 = 52,
        prod_Intuition4Plus = 53,
        prod_Intuition4 = 54,
        prod_Intuition4D = 55,

        prod_Sparo4 = 56,
        prod_TransEar = 57,
        prod_Intuition4AD = 58,
        prod_Intuition2FC = 59,
        prod_Sparo2 = 60,
        prod_SparoAD = 61,
        prod_TransEarPlus = 62,
        prod_Simplex2PBTE = 63,

        prod_Intuition12 = 64,
        prod_Flx = 65,
        prod_Intellio = 66,
        /// <summary>
        /// prod_IntellioV2 has the same value, 66, as prod_Intellio. The two names cannot be told
        /// apart once a value is stored, and turning 66 back into a name can return either one.
        /// </summary>
        prod_nVe4 = 67,
        prod_nVe2 = 68,
        prod_nVeAD = 69,
        prod_Sparo12 = 70,
        prod_Intuition2ER = 71,
        prod_Loon = 72,
        prod_Pluros = 73,
        prod_Cue = 74,
        prod_TransEar12 = 75,
        prod_Sparo2ER = 76,
        prod_Sparo2Plus = 77,
        prod_Intuition2Plus = 78,
        prod_Intuition2FCPlus = 79,
        prod_Simplex = 80,
        prod_BTE478PPlus = 81,
        prod_IntuitionRIC12 = 82,
        prod_IntuitionRIC4 = 83,
        prod_IntuitionRIC2 = 84,
        prod_Flx2 = 85,
        prod_Flx12 = 86,
        prod_BTED6P = 87,
        prod_BTE6AD = 88,
        prod_Nueve = 90,
        prod_Clik = 91,
        prod_Octane12 = 92,
        prod_Octane6 = 93,
        prod_Intuition6 = 94,
        prod_IntuitionRIC6 = 95,
        prod_Cue6 = 96,
        prod_Sparo6 = 97,

        prod_Flx6 = 98,
        prod_BTE675DPPlus = 99,
        prod_Flx4 = 100,
        prod_Octane4 = 101,
        prod_IntuitionAudion4 = 102,
        prod_Ayre = 103,    // CIC
        /// <summary>
        /// The value 104 keeps the number it had under its earlier name, so stored data keeps the
        /// same meaning.
        /// </summary>
        prod_IntellioV3 = 104, // Formerly prod_Ayre1
        prod_AnalogPlus = 105,
        prod_Octane8 = 106,
        prod_BTED6HP = 107,
        prod_GOhear1 = 108,
        prod_GOhear2 = 109,
        prod_GOhear3 = 110,
        prod_GOhear4 = 111,
        prod_OctaneT = 112,
        prod_Arro2OTE = 113,
        prod_Arro4OTE = 114,
        prod_Arro6OTE = 115,
        prod_Arro12OTE = 116,
        prod_Arro2RIC = 117,
        prod_Arro4RIC = 118,
        prod_Arro6RIC = 119,
        prod_Arro12RIC = 120,
        prod_RhythmCustom = 121,
        prod_Arro6ADOTE = 122,
        prod_Arro6ADRIC = 123,
        /// <summary>
        /// In this product the built-in directional mic is attenuated when the vol_mux preamp
        /// setting is 0.
        /// </summary>
        prod_BTE675DP2 = 124,  // New v3.0 built-in directional (and inferrior rear) mic attenuated by vol_mux preamp setting = 0
        prod_BTED4P = 125,
        prod_Shooter150 = 126,
        prod_Intuition4OTE = 127,
        prod_Harmonix2EROTE = 128,
        prod_Harmonix2ERITE = 129,
        prod_HarmonixFlx4 = 130,
        prod_HarmonixCue = 131,
        prod_Shooter8 = 132,
        prod_IntuitionAudion8 = 133,
        prod_Intuition6OTE = 134,
        prod_Intuition8OTE = 135,
        IO_4 = 136,
        AHD = 137,
        AUDION = 138,
        AUDION_2 = 139,
        AUDION_MINI_GT = 140,
        AUDION_MINI_TA = 141,
        AUDION_RITEFIT_CIC = 142,
        AUDION_RITEFIT_LP = 143,
        AUDION_SILK = 144,
        AUDION_STYLE = 145,
        AUDION_TWIN_MICRO2_TG_BTE = 146,
        Audion4_CIC = 147,
        Audion4_CROS_TRANSMITTER = 148,
        Audion4_EAR = 149,
        Audion4_EARACCESS = 150,
        Audion4_HEARINGHEALTH_IIC = 151,
        Audion4_IIC_RWV = 152,
        Audion4_RIC = 153,
        HarmonixAudion4 = 154,
        HarmonixAudion4Plus = 155,
        AERO7 = 156,
        AERO7CROS = 157,
        AERO7_CAN = 158,
        AERO9_RIC_CZ21 = 159,
        AUDIONU11_ITC_HALF_SHELL_K = 160,
        AUDIONU11_ITE_HALF_SHELL_HH = 161,
        AUDIONU1_ITE_HALF_SHELL_CM = 162,
        AUDIONU2_R = 163,
        AUDIONU3ANH_ITCMONARCH_VSIBZCAN_R = 164,
        AUDION_BTEFR = 165,
        AUDION_BTEF_CAN = 166,
        AUDION_BTE_ASTM_BLKBOX_CAN = 167,
        AUDION_CP_BTEFR = 168,
        AUDION_CP_ITC_AERO7_CAN = 169,
        AUDION_R = 170,
        ELLEVEL_3DIC2010 = 171,
        TwinkleField1 = 172,
        TwinkleField2 = 173,
        TwinkleField3 = 174,
        ToyBox1 = 175,
        ToyBox2 = 176,
        ToyBox3 = 177,
        ToyBox4 = 178,
        Mombasa6 = 179,
        Mombasa8 = 180,
        Madagascar6 = 181,
        Madagascar8 = 182,
        ETHOS = 183,
        TRUE_SERIES = 184,
        IDO = 185,
        ETHOS_FT = 186,
        IDO_SLIM = 187,
        IDO_MAX = 188,
        TRUE_SERIES_FT = 189,
        IDO_INVISIBLE = 190,
        IDO_FT = 191,
        ETHOS_PL = 192,
        TRUE_SERIES_PL = 193,
        XE_BOX = 194,
        BOX = 195,
        XACTO = 196,
        CI_ITC = 197,
        FEELH_OTC = 198,
        OTC1 = 199,
        ITC1 = 200,
        PCC1 = 201,
        PCC2 = 202,
        PCC3 = 203,
        HS2 = 204,
        S3F = 205,
        S660 = 206,
        S670 = 207,
        T700 = 208,
        EzHear = 209,
        IReA = 210,
        BTE2 = 211,
    };

    //--------------------------------------------
    /// <summary>
    /// results and recommendations of the productID validator
    /// </summary>
    //---------------------------------------------
    public enum TProductIDValidation
    {
        /// <summary>
        /// The proper action was taken or is to be taken based on the 
        /// valid data
        /// </summary>
        Valid,
        /// <summary>
        /// this is recorded data from another brand, an upgrade or a lateral convert
        /// may be recommended
        /// </summary>
        OtherBrand,
        /// <summary>
        /// this is recorded data from unbranded HT, an upgrade or lateral convert 
        /// may be recommended
        /// </summary>
        Unbranded,
        /// <summary>
        /// this is recorded data from another brand, but the database is not updated 
        /// to use this product style.  If the product style is OTE, it is best to switch
        /// to the Welnedor OTE platform.
        /// </summary>
        UpdateNeeded,
        /// <summary>
        /// this is recorded data from an instrument with a product ID not defined.  
        /// </summary>
        Unknown
    }

    /// <summary>
    /// Simple is 0 and is the default.
    /// </summary>
    public enum TImportType
    {
        Simple, Default
    }


    /// <summary>
    /// The two negative values are set explicitly. Numbering after them restarts at 0:
    /// passParamsAndConfig is 0, passMDA 1, passParams 2 and passConfig 3.
    /// </summary>
    public enum TEllevelDataPass
    {
        loadProgramUpdates = -2,
        passAll = -1,
        passParamsAndConfig,
        passMDA,
        passParams,
        passConfig
    }

    public enum TZendevikProductStyle
    {
        [Description("OTE")]
        OTE,
        [Description("ITE")]
        ITE,
        [Description("RIC")]
        RIC
    }

    public enum TZendevikProgram
    {
        /// <summary>
        /// Unknown is -1, so the default value 0 is ZendevikOTE4_Test, not Unknown.
        /// </summary>
        [Description("None")]
        Unknown = -1,               //	DEV_TD	Other
        [Description("OTE 4 - Test")]
        ZendevikOTE4_Test = 0,       // 	DEV_TD	P01
        [Description("OTE 4 - 1")]
        ZendevikOTE4_1 = 1,          // 	DM_SK	P02	Omron 1.08 devices P1-2	
        [Description("OTE 4 - 2")]
        ZendevikOTE4_2 = 2,          // 	NONBD	P03	Omron 1.08 devices P3-4	
        [Description("OTE 4 - 3")]
        ZendevikOTE4_3 = 3,          // 	OFFSH	P04	Omron 1.08 devices P5-6	
        [Description("OTE 4 - 4")]
        ZendevikOTE4_4 = 4,          // 	NORMA	P05	Omron 1.08 devices P7-8
        /// <summary>
        /// The _Omron members reuse the labels of 1 to 4 ("OTE 4 - 1" and so on). A label cannot be
        /// mapped back to a single member, so selections must keep the enum value itself.
        /// </summary>
        [Description("OTE 4 - 1")]
        ZendevikOTE4_1_Omron = 5,    // 	P01_4	P06	OMRON 1.12 devices P01-04
        [Description("OTE 4 - 2")]
        ZendevikOTE4_2_Omron = 6,    // 	P05_8	P07	OMRON 1.12 devices P05-08
        [Description("OTE 4 - 3")]
        ZendevikOTE4_3_Omron = 7,    // 	OMP36	P08	Omron 1.08 devices P3-6	
        [Description("OTE 4 - 4")]
        ZendevikOTE4_4_Omron = 8,    // 	NPLUS	P09	Nplus P1-4 for pump bangs	
        /// <summary>
        /// The ITE 16, RIC 16 and OTE 16 groups use the same codes in their trailing comments. Only
        /// the enum value tells the three styles apart.
        /// </summary>
        [Description("ITE 16 - Test")]
        ZendevikITE16_Test = 9,      // 	DEV16	P16	Dev Test programs	
        [Description("ITE 16 - 1")]
        ZendevikITE16_1 = 10,        // 	SEG6F	P17	SEGA6 P1-4	
        [Description("ITE 16 - 2")]
        ZendevikITE16_2 = 11,        // 	SEG6L	P18	SEGA6 P5-8
        [Description("ITE 16 - 3")]
        ZendevikITE16_3 = 12,        // 	SEG6M	P19	SEGA6 P9-12
        [Description("ITE 16 - 4")]
        ZendevikITE16_4 = 13,        // 	SEG6N	P20	SEGA6 P13-16
        [Description("OTE 4 - 1F")]
        ZendevikOTE4_1F = 14,        // 	GRP8F		Fixed OMRON P01-P08	
        [Description("OTE 4 - 2F")]
        ZendevikOTE4_2F = 15,        // 	USOTF		Fixed OMRON P01-04	
        [Description("OTE 4 - 3F")]
        ZendevikOTE4_3F = 16,        // 	NZOTF		Fixed OMRON P01-04	
        [Description("OTE 4 - 4F")]
        ZendevikOTE4_4F = 17,        // 	PHOTF		Fixed OMRON P01-04	
        [Description("RIC 16 - Test")]
        ZendevikRIC16_Test = 18,     // 	DEV16	P16	Test programs	
        [Description("RIC 16 - 1")]
        ZendevikRIC16_1 = 19,        // 	SEG6F	P17	SEGA6 P1-4	
        [Description("RIC 16 - 2")]
        ZendevikRIC16_2 = 20,        // 	SEG6L	P18	SEGA6 P5-8	
        [Description("RIC 16 - 3")]
        ZendevikRIC16_3 = 21,        // 	SEG6M	P19	SEGA6 P9-12	
        [Description("RIC 16 - 4")]
        ZendevikRIC16_4 = 22,        // 	SEG6N	P20	SEGA6 P13-16	
        [Description("OTE 16 - Test")]
        ZendevikOTE16_Test = 23,     // 	NDEV16	P16	Test programs
        [Description("OTE 16 - 1")]
        ZendevikOTE16_1 = 24,        // 	SEG6F	P17	SEGA6 P1-4	
        [Description("OTE 16 - 2")]
        ZendevikOTE16_2 = 25,        // 	SEG6L	P18	SEGA6 P5-8	
        [Description("OTE 16 - 3")]
        ZendevikOTE16_3 = 26,        // 	SEG6M	P19	SEGA6 P9-12	
        [Description("OTE 16 - 4")]
        ZendevikOTE16_4 = 27,        // 	SEG6N	P20	SEGA6 P13-16	
    }
}
