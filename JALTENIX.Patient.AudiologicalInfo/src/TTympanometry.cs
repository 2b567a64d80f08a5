/*
 * Holds one ear's tympanogram readings as plain settable values: a classification, five integer
 * measurements and the probe tone frequency used.
 */
using JALTENIX.App.Types;

namespace JALTENIX.Patient.AudiologicalInfo
{
    /// <summary>
    /// One ear's tympanogram as entered on the impedance screen.
    /// </summary>
    public class TTympanometry
    {
        /// <summary>
        /// Starts as Undefined, so an entry whose type was never chosen can be told apart from a
        /// classified one.
        /// </summary>
        public TTympanometryType Type { get; set; } = TTympanometryType.Undefined;
        public int PeakPressure { get; set; }
        public int EarCanalVolume { get; set; }
        public int StaticCompliance { get; set; }
        public int PeakHeight { get; set; }
        public int Gradient { get; set; }
        public TTympanometryProbeToneFrequency ProbeToneFrequency { get; set; }
    }
}
