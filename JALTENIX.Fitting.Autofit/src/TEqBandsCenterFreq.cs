/*
 * Four enums hold equalizer band center frequencies for 10-, 12- and 16-band layouts. Each
 * member's integer value is its frequency in hertz, so casting a member to int gives the
 * frequency. Values rise in declaration order, so Enum.GetValues lists the bands from lowest to
 * highest.
 */
namespace JALTENIX.Fitting.Autofit
{
    #region TEq10BandsCenterFreq

    /// <summary>
    /// Runs from 1000 to 5000 Hz in 500 Hz steps, then jumps 1500 Hz to 6500 Hz for the last band.
    /// </summary>
    public enum TEq10BandsCenterFreq
    {
        BEQ01_1000hz = 1000,
        BEQ02_1500hz = 1500,
        BEQ03_2000hz = 2000,
        BEQ04_2500hz = 2500,
        BEQ05_3000hz = 3000,
        BEQ06_3500hz = 3500,
        BEQ07_4000hz = 4000,
        BEQ08_4500hz = 4500,
        BEQ09_5000hz = 5000,
        BEQ10_6500hz = 6500
    }

    #endregion TEq10BandsCenterFreq

    #region TEq12BandsCenterFreq

    /// <summary>
    /// Uses 500 Hz steps up to 3500 Hz, then wider gaps to 4001, 5100, 6100 and 7250 Hz.
    /// </summary>
    public enum TEq12BandsCenterFreq
    {
        BEQ01_200hz = 200,
        BEQ02_500hz = 500,
        BEQ03_1000hz = 1000,
        BEQ04_1500hz = 1500,
        BEQ05_2000hz = 2000,
        BEQ06_2500hz = 2500,
        BEQ07_3000hz = 3000,
        BEQ08_3500hz = 3500,
        BEQ09_4001hz = 4001,
        BEQ10_5100hz = 5100,
        BEQ11_6100hz = 6100,
        BEQ12_7250hz = 7250,
    }

    #endregion TEq12BandsCenterFreq

    #region TEq16BandsCenterFreq

    /// <summary>
    /// Starts at 200 and 500 Hz, then runs from 1000 to 7500 Hz in even 500 Hz steps.
    /// </summary>
    public enum TEq16BandsCenterFreq
    {
        BEQ01_200hz = 200,
        BEQ02_500hz = 500,
        BEQ03_1000hz = 1000,
        BEQ04_1500hz = 1500,
        BEQ05_2000hz = 2000,
        BEQ06_2500hz = 2500,
        BEQ07_3000hz = 3000,
        BEQ08_3500hz = 3500,
        BEQ09_4000hz = 4000,
        BEQ10_4500hz = 4500,
        BEQ11_5000hz = 5000,
        BEQ12_5500hz = 5500,
        BEQ13_6000hz = 6000,
        BEQ14_6500hz = 6500,
        BEQ15_7000hz = 7000,
        BEQ16_7500hz = 7500,
    }

    #endregion TEq16BandsCenterFreq

    #region TEqAudion16BandsCenterFreq

    /// <summary>
    /// Has the same bands as the 16-band layout except the first and last, which are 125 and 7625
    /// Hz instead of 200 and 7500.
    /// </summary>
    public enum TEqAudion16BandsCenterFreq
    {
        BEQ01_125hz = 125,
        BEQ02_500hz = 500,
        BEQ03_1000hz = 1000,
        BEQ04_1500hz = 1500,
        BEQ05_2000hz = 2000,
        BEQ06_2500hz = 2500,
        BEQ07_3000hz = 3000,
        BEQ08_3500hz = 3500,
        BEQ09_4000hz = 4000,
        BEQ10_4500hz = 4500,
        BEQ11_5000hz = 5000,
        BEQ12_5500hz = 5500,
        BEQ13_6000hz = 6000,
        BEQ14_6500hz = 6500,
        BEQ15_7000hz = 7000,
        BEQ16_7625hz = 7625,
    }

    #endregion TEqAudion16BandsCenterFreq
}
