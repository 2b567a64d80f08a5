/*
 * Detected sides are zero or above; None is -1, and values from -2 downward name failure
 * conditions.
 */
namespace JALTENIX.App.Types
{
    public enum TInstrumentSideDetected
    {
        None = -1,
        Left = 0,
        Right = 1,
        Both = 2,
        Unsupported = -2,
        NoProgrammer = -3,
        InvalidLibrary = -4,
        InvalidManID = -5,
        InvalidCompCode = -6,
        UpgradeRequired = -7,
        ExceptionError = -8
    }
}
