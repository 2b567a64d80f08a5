/*
 * Holds one patient together with one audiometry record as public fields, filled by the
 * two-argument constructor or set after the empty constructor.
 */
using JALTENIX.Patient.PatientInfo;
using JALTENIX.Patient.AudiologicalInfo;
using JALTENIX.App.Localization;

namespace JALTENIX.App.ViewModel
{
    public class TPatientAudiometry
    {
        public TPatient Patient;
        public TAudiometry Audiometry;

        public TPatientAudiometry()
        {
        }

        public TPatientAudiometry(TPatient aPatient, TAudiometry aAudiometry)
        {
            Patient = aPatient;
            Audiometry = aAudiometry;
        }
    }
}
