using System;
using JALTENIX.Patient.AudiologicalInfo;

namespace JALTENIX.Fitting.FitSession
{
    /// <summary>
    /// One fitting of a patient: when it took place, the notes taken, and the air conduction
    /// audiograms (left, right) the targets are prescribed from. A saved session has the RecID of
    /// its FITTINGSESSION row.
    /// </summary>
    public class TFittingSession
    {
        public TFittingSession()
        {
            RecID = -1;
            FittingDate = DateTime.Now;
            Notes = "";
            AudiogramAC = new TAudiogram[] { new TAudiogram(), new TAudiogram() };
        }

        public int RecID { get; set; }

        public DateTime FittingDate { get; set; }

        public string Notes { get; set; }

        /// <summary>
        /// Indexed by TSide: 0 is the left ear, 1 the right.
        /// </summary>
        public TAudiogram[] AudiogramAC { get; private set; }
    }
}
