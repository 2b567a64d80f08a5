namespace ezFIT.Patient
{
    /// <summary>
    /// Same names and numbers as TMarkerType in ezFIT.Fitting.Controls; keep both matching wherever
    /// a marker passes between them by its number.
    /// </summary>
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


    /// <summary>
    /// Matches TDataPointOperation in ezFIT.Fitting.Controls value for value. Nothing is zero, so
    /// an unset operation changes no point.
    /// </summary>
    internal enum TDataPointOperation
    {

        /// <summary>
        /// No append, update, or insert new point.
        /// </summary>
        Nothing = 0,

        /// <summary>
        /// Update selected point.
        /// </summary>
        Update = 1,

        /// <summary>
        /// Insert a new point.
        /// </summary>
        Insert = 2,

        /// <summary>
        /// Append a new point.
        /// </summary>
        Append = 3

    }


    /// <summary>
    /// HearingLevel is zero, so an unset display type shows dB HL rather than dB SPL.
    /// </summary>
    public enum TAudiogramDisplayType
    {

        /// <summary>
        /// Display the audiogram in db Hearing Level.
        /// </summary>
        HearingLevel = 0,

        /// <summary>
        /// Display the audiogram in db SPL Hearing Threshold.
        /// </summary>
        HearingThreshold = 1

    }


    /// <summary>
    /// Defines what action to perform with the Patient Info Tool.
    /// </summary>
    public enum TPatientInfoAction
    {

        /// <summary>
        /// Add patient info.
        /// </summary>
        Add = 0,

        /// <summary>
        /// Edit Audiogram Info.
        /// </summary>
        EditAudiogram = 1,

        /// <summary>
        /// Edit Contact Info.
        /// </summary>
        EditContact = 2,

        /// <summary>
        /// Edit Insurance Info.
        /// </summary>
        EditInsurance = 3,

        /// <summary>
        /// Edit Notes Info.
        /// </summary>
        EditNotes = 4,

        /// <summary>
        /// Delete Patient Info.
        /// </summary>
        Delete = 5,

        /// <summary>
        /// Save Patient Info.
        /// </summary>
        Save = 6,

        /// <summary>
        /// View Contact Info.
        /// </summary>
        ViewContact = 7,

        /// <summary>
        /// View History Info.
        /// </summary>
        ViewHistory = 8,

        /// <summary>
        /// View Search Info.
        /// </summary>
        ViewSearch = 9

    }

}
