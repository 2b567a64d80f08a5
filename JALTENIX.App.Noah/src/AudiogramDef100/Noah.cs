/*
 * Declares the version-100 audiogram code sets as enums with a short base. Each starts at 1 with a
 * No... member and ends with a Last... member one past its highest code; TSignal, for example,
 * uses 1 to 9 and has LastSignal = 10. The AudiogramDef200 enums of the same names keep these
 * codes below each Last... value, so a value converts between the two versions by casting its
 * number.
 */
namespace JALTENIX.App.Noah.AudiogramDef100
{
    #region Enumerations
    /// <summary>
    /// A check such as value &gt; NoSignal &amp;&amp; value &lt; LastSignal accepts exactly Tone
    /// through MIC, the codes 2 to 9.
    /// </summary>
    public enum TSignal : short
    {
        NoSignal = 1,
        Tone = 2,
        Warble = 3,
        NBN = 4,	// Narrow Band Noise
        SN = 5,	// Speech Noise
        WN = 6,	// White Noise
        PN = 7,	// Pink Noise
        AUX = 8,
        MIC = 9,
        LastSignal = 10
    }

    public enum TSignalOutput : short
    {
        NoSignalOutput = 1,
        ACL = 2,
        ACR = 3,
        ACBin = 4,
        BCL = 5,
        BCR = 6,
        BCBin = 7,
        FFL = 8,
        FFR = 9,
        FFBin = 10,
        IPL = 11,
        IPR = 12,
        IPBin = 13,
        LastSignalOutput = 14
    }

    public enum TPointStatus : short
    {
        NoStatus = 1,
        AlwaysResponse = 2,
        NoResponse = 3,
        LastPointStatus = 4
    }

    /// <summary>
    /// In the AudiogramDef200 TCondition, 4 is hc_Aided2, so casting LastCondition from this enum
    /// into that one yields hc_Aided2 and not a sentinel.
    /// </summary>
    public enum TCondition : short
    {
        NoCondition = 1,
        UnAided = 2,
        hc_Aided1 = 3,
        LastCondition = 4
    }

    public enum TPresentType : short
    {
        NoPresentType = 1,
        Continous = 2,
        Pulse = 3,
        ABLB = 4,
        AM = 5,
        FM = 6,
        Impulse = 7,
        SiSi = 8,
        LastPresentType = 9
    }

    public enum TTransCalStand : short
    {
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
        LastTransCalStand = 12
    }

    public enum TTransType : short
    {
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
        LastTransType = 11

    }

    public enum TdBWeighting : short
    {
        NodBWeighting = 1, // Unknown, default = HTL
        HTL = 2, // Hearing Threshold Level
        SPL = 3, // Sound Pressure Level
        ABS = 4, // Absolute SPL
        CSL = 5, // Cross talk Cancelled level
        LastdBWeighting = 6
    }

    /// <summary>
    /// The trailing comma after LastAUXParm is legal C# and adds no member.
    /// </summary>
    public enum TAUXParm : short
    {
        NoAUXParm = 1,
        MonoSyllabicWords = 2,
        MultiSyllabicWords = 3,
        DichoticWords = 4,
        Freiburger = 5,
        Reim = 6,
        Numerals = 7,
        LastAUXParm = 8,
    }
    #endregion
}
