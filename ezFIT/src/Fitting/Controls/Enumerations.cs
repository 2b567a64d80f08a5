/*
 * Declares five enumerations, three internal and two public; most give every member an explicit
 * value.
 */
namespace ezFIT.Fitting.Controls
{
    public enum TFittingChartSide
    {
        /// <summary>
        /// None is -1 so Left and Right keep 0 and 1.
        /// </summary>
        None = -1,

        Left = 0,

        Right = 1

    }


    internal enum TEQGroup
    {

        Unknown = 0,

        Group1 = 1,

        Group2 = 2,

        Group3 = 3,

        Group4 = 4,

        All = 5

    }


    internal enum TMarkerType
    {

        AirConductionUnmasked = 0,

        AirConductionMasked = 1,

        BoneConductionUnmasked = 2,

        BoneConductionMasked = 3,

        MCL = 4,

        UCL = 5,

        SoundFieldUnaided = 6,

        SoundFieldAided = 7

    }


    internal enum TDataPointOperation
    {

        Nothing = 0,

        Update = 1,

        Insert = 2,

        Append = 3

    }

    /// <summary>
    /// With no explicit values, Default is 0 and is the type's default value.
    /// </summary>
    public enum TSliderStyle
    {
        Default,
        Crescendo,
        RoudThumb
    }

}
