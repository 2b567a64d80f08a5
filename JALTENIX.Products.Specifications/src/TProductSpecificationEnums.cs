/*
 * Declares the enumerations that product and programming-box specifications use for battery,
 * housing, style, cable, option and technology-level choices. None of the enums sets explicit
 * values, so each member's integer is its position counting from zero. Inserting or reordering
 * members therefore changes the integer of every later member for any code that stores or compares
 * them as numbers.
 */
namespace JALTENIX.Products.Specifications
{
    /// <summary>
    /// Undefined is the first member, so a TBatterySize field that is never assigned reads as
    /// Undefined rather than as a real size.
    /// </summary>
    public enum TBatterySize
    {
        Undefined,
        Multiple,
        Custom,
        Size10AYellow,
        Size13Orange,
        Size312Brown,
        Size675Blue
    }

    public enum TDataloggerType
    {
        None,
        NoSelfLearning,
        SelfLearning
    }

    public enum TEnvironmentType
    {
        Undefined,
        Quiet,
        ModerateNoise,
        HighNoise,
        Advanced
    }

    /// <summary>
    /// There is no Undefined member here, so an unset THousingColorType field defaults to Beige and
    /// cannot be told apart from a deliberate Beige choice.
    /// </summary>
    public enum THousingColorType
    {
        Beige,
        Black,
        Blue,
        Brown,
        Champagne,
        Charcoal,
        Gray,
        LightBrown,
        Mocha,
        Pink,
        Red,
        Silver,
        Tan,
        Titanium
    }

    public enum THousingID
    {
        Undefined,
        Custom_Shell,
        IIC_Cue,
        CIC_InstaFIT,
        Canal_Stock,
        OTE_v1,
        OTE_v2,
        OTE_v3,
        OTE_v4,
        OTE_v5,
        RIC_v1,
        RIC_v2,
        RIC_v3,
        RIC_v4,
        BTE_Classic,
        BTE_Euro,
        BTE_Int,
        BTE_SuperPower,
        HA_NOT_INSTALLED
    }

    public enum THousingProgPort
    {
        Undefined,
        Custom,
        Port,
        Flexstrip,
        BatteryDoor,
        Pill,
        Trimmer
    }

    public enum THousingType
    {
        Undefined,
        Custom,
        BTE,
        MiniBTE,
        HSP,
        HFX,
        CustomBTE,
        CustomMiniBTE,
        CustomHSP,
        CustomHFX,
        OTE312,
        RIC312,
        Lumen312,
        Instafit,
        StockCanal
    }

    /// <summary>
    /// Unavailable has value 0, so an option field that is never assigned reads as Unavailable.
    /// </summary>
    public enum TOptionType
    {
        Unavailable,        // Product does not have the option at all
        Optional,           // Product has the option, but it is optional
        Standard            // Product always has the option
    }

    public enum TProgBoxID
    {
        Undefined,
        HiProClassic,
        HiProUSB_v1,
        HiProUSB_v2,
        NOAHlink,
        EMiniTec_v1,
        EMiniTec_v2,
        SERIAL_USB,
        SERIAL_BLUE,
        USB_EXP,
        USB_NEW,
        USB_REBRANDING,
        USB_ZIGZAG
    }

    /// <summary>
    /// None comes first, as in TDataloggerType, so a default cable value reads as None.
    /// </summary>
    public enum TProgrammerCableType
    {
        None,
        Gray_4x,
        Gray_4x_BatteryDoorConnector,
        Black_5x_BatteryDoorConnector,
        Black_5x,
        Black_5x_StraightConnector,
        AIR,
        AIR_GRAY,
        AIR_BLACKPILL,
        AIR_GRAYPILL,
        ezSerialII,
        ezVenousShort,
        ezUniversalExCoax,
        ezTranscendShort,
        ezTranscendLong
    }

    public enum TStyleType
    {
        Undefined,
        MiniITE,
        ITE,
        BTE,
        ITEBTE,
        OTEThinTube,
        OTEThinTubeBTEEarhook,
        OTEMRIC,
        OTERIC,
        OTERICCustomMold,
        PowerBTE,
        Stock,
        Multiple
    }

    /// <summary>
    /// Levels are declared from Entry to Premium3, so numeric comparison follows this order only
    /// while new levels are inserted at their ranked place.
    /// </summary>
    public enum TTechnologyLevelType
    {
        Undefined,
        Entry,
        Entry2,
        Entry3,
        Mid,
        Mid2,
        Mid3,
        Premium,
        Premium2,
        Premium3
    }
}
