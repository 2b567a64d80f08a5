/*
 * Declares the version-200 audiogram code sets. Each coded enum here uses 0 for an unknown value
 * and 21 to 23 for three user codes. Those that also exist in AudiogramDef100 keep its codes from
 * 1 up to their Last... member. Some, such as TPointStatus and TAUXParm, add further codes between
 * Last... and 21, so Last... is no longer the highest value. TToneAvg is a bit set, not a code
 * list. It and TSpeechThresholdType use ushort, and the rest use short.
 */
using System;

namespace JALTENIX.App.Noah.AudiogramDef200
{
    /// <summary>
    /// Members combine with |, so a three-frequency average is pta_500 | pta_1000 | pta_2000 = 0x4
    /// | 0x10 | 0x40 = 0x54. The ushort base is required because pta_User3 = 0x8000 is outside the
    /// short range.
    /// </summary>
    public enum TToneAvg : ushort	// USHORT, 1 bit/each pure tone average
    {
        pta_125 = 0x1,
        pta_250 = 0x2,
        pta_500 = 0x4,
        pta_750 = 0x8,
        pta_1000 = 0x10,
        pta_1500 = 0x20,
        pta_2000 = 0x40,
        pta_3000 = 0x80,
        pta_4000 = 0x100,
        pta_6000 = 0x200,
        pta_8000 = 0x400,
        pta_12000 = 0x800,
        pta_16000 = 0x1000,
        pta_User1 = 0x2000,
        pta_User2 = 0x4000,
        pta_User3 = 0x8000
    }

    /// <summary>
    /// Codes 9 to 12 sit above LastAUXParm = 8, so a range check that stops at LastAUXParm rejects
    /// ta_ConversationalSpeech through ta_BodyParts.
    /// </summary>
    public enum TAUXParm : short	// SHORT : Phonetically balanced signals
    {
        ta_Unknown = 0,
        NoAUXParm = 1,
        MonoSyllabicWords = 2,
        MultiSyllabicWords = 3,
        DichoticWords = 4,
        Freiburger = 5,
        Reim = 6,
        Numerals = 7,
        LastAUXParm = 8,
        ta_ConversationalSpeech = 9,
        ta_PhoneticallyBalanced = 10,
        ta_SentenceMaterial = 11,
        ta_BodyParts = 12,
        ta_User1 = 21,
        ta_User2 = 22,
        ta_User3 = 23
    }

    /// <summary>
    /// This enum has no LastCondition member. Code 4 names hc_Aided2 here, while the
    /// AudiogramDef100 TCondition uses 4 as its sentinel.
    /// </summary>
    public enum TCondition : short	// Hearing Condition : SHORT
    {
        hc_Unknown = 0,
        NoCondition = 1,
        UnAided = 2,
        hc_Aided1 = 3,
        hc_Aided2 = 4,
        hc_User1 = 21,
        hc_User2 = 22,
        hc_User3 = 23
    }

    /// <summary>
    /// ps_DidNotTest = 5 and ps_CouldNotTest = 6 come after LastPointStatus = 4.
    /// </summary>
    public enum TPointStatus : short	// SHORT : Thresholding behavior
    {
        ps_Unknown = 0,
        NoStatus = 1,
        AlwaysResponse = 2,
        NoResponse = 3,
        LastPointStatus = 4,
        ps_DidNotTest = 5,
        ps_CouldNotTest = 6,
        ps_User1 = 21,
        ps_User2 = 22,
        ps_User3 = 23
    }

    public enum TPresentType : short	// SHORT : Signal Preassentation type
    {
        pt_Unknown = 0,
        NoPresentType = 1,
        Continous = 2,
        Pulse = 3,
        ABLB = 4,
        AM = 5,
        FM = 6,
        Impulse = 7,
        SiSi = 8,
        LastPresentType = 9,
        pt_User1 = 21,
        pt_User2 = 22,
        pt_User3 = 23
    }

    public enum TSignal : short	// SHORT : Signal Type
    {
        st_Unknown = 0,
        NoSignal = 1,
        Tone = 2,
        Warble = 3,
        NBN = 4,
        SN = 5,
        WN = 6,
        PN = 7,
        AUX = 8,
        MIC = 9,
        LastSignal = 10,
        st_User1 = 21,
        st_User2 = 22,
        st_User3 = 23
    }

    /// <summary>
    /// Members carry an so_ prefix, unlike the AudiogramDef100 TSignalOutput, but the numbers
    /// match. A cast between the two keeps the code, while converting by member name needs the
    /// prefix added or removed.
    /// </summary>
    public enum TSignalOutput : short	// SHORT : Signal Output Type
    {
        so_Unknown = 0,
        so_NoSignalOutput = 1,
        so_ACL = 2,
        so_ACR = 3,
        so_ACBin = 4,
        so_BCL = 5,
        so_BCR = 6,
        so_BCBin = 7,
        so_FFL = 8,
        so_FFR = 9,
        so_FFBin = 10,
        so_IPL = 11,
        so_IPR = 12,
        so_IPBin = 13,
        so_LastSignalOutput = 14,
        so_User1 = 21,
        so_User2 = 22,
        so_User3 = 23
    }

    public enum TTransCalStand : short // Calibration Standards : SHORT 
    {
        tc_Unknown = 0,
        NoTransCalStand = 1,
        ISO389 = 2,
        ISO389_FFEQ = 3,
        ISO7566 = 4,
        ISO7566_FFEQ = 5,
        ISO8798 = 6,
        ISO8798_FFEQ = 7,
        ISO226 = 8,
        ISO226_FFEQ = 9,
        ANSIS36 = 10,
        ANSIS36_FFEQ = 11,
        LastTransCalStand = 12,
        tc_User1 = 21,
        tc_User2 = 22,
        tc_User3 = 23
    }

    public enum TTransType : short // Transducer Type : SHORT
    {
        tt_Unknown = 0,
        NoTransType = 1,
        TDH39 = 2,
        HDA200 = 3,
        EARTONE3A = 4,
        DT48 = 5,
        TDH49 = 6,
        B71 = 7,
        B72 = 8,
        Beoton = 9,
        Holmberg = 10,
        LastTransType = 11,
        tt_User1 = 21,
        tt_User2 = 22,
        tt_User3 = 23
    }

    /// <summary>
    /// This enum has no AudiogramDef100 counterpart. It uses ushort like TToneAvg, although all its
    /// values would also fit in short.
    /// </summary>
    public enum TSpeechThresholdType : ushort	// USHORT : Type of speech threshold
    {
        th_Unknown = 0,
        th_NotUsed = 1,
        th_SRT = 2,
        th_SDT = 3,
        th_SAT = 4,
        th_User1 = 21,
        th_User2 = 22,
        th_User3 = 23

    }

    public enum TdBWeighting : short	// SHORT : Threshold Level
    {
        dw_Unknown = 0,
        NodBWeighting = 1,
        HTL = 2,
        SPL = 3,
        ABS = 4,
        CSL = 5,
        LastdBWeighting = 6,
        dw_User1 = 21,
        dw_User2 = 22,
        dw_User3 = 23
    }
}
