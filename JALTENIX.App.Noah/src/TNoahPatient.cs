/*
 * Wraps a Noah Patient object and exposes it in two ways. Read-only properties pass single fields
 * through, and GetNoahPatientAsPatient copies the whole record into the application's TPatient,
 * either as a new object or into one the caller supplies. Both routes read the shared NhPatient
 * field, which the constructor sets and which stays public, so other code can replace the wrapped
 * patient. Only the overload that returns a new TPatient checks NhPatient for null.
 */
using JALTENIX.Patient.PatientInfo;

namespace JALTENIX.App.Noah
{
    public class TNoahPatient
    {
        /// <summary>
        /// None of the properties below checks this field, so each of them throws
        /// NullReferenceException while it is null.
        /// </summary>
        public Privevex.Noah.Modules.Patient NhPatient;

        #region Properties

        public string FirstName
        {
            get { return NhPatient.FirstName; }
        }

        public string MiddleName
        {
            get { return NhPatient.MiddleName; }
        }

        public string LastName
        {
            get { return NhPatient.LastName; }
        }

        /// <summary>
        /// The parts are joined with single spaces even when one is empty or null, so a patient
        /// with no middle name gives two spaces, as in "Ann  Lee".
        /// </summary>
        public string FullName
        {
            get { return string.Format("{0} {1} {2}", NhPatient.FirstName, NhPatient.MiddleName, NhPatient.LastName); }
        }

        /// <summary>
        /// Only the two address lines go in, and city, province and postal code are left out. An
        /// empty second line leaves a trailing space.
        /// </summary>
        public string Address
        {
            get { return string.Format("{0} {1}", NhPatient.Address1, NhPatient.Address2); }
        }

        public string PostalCode
        {
            get { return NhPatient.PostalCode; }
        }

        public Privevex.Noah.Modules.Sessions Sessions
        {
            get { return NhPatient.Sessions; }
        }

        #endregion
        
        #region Construction/Destruction
        /// <summary>
        /// The allocation is logged before aPatient is stored. A null patient is accepted here and
        /// fails only when a member is read.
        /// </summary>
        public TNoahPatient(Privevex.Noah.Modules.Patient aPatient)
        {
            JALTENIX.App.Logging.TAppLog.LogMessage("TNoahPatient.ctor", "Alloc patient mem...", "JALTENIX.NoahApp.log.txt");

            NhPatient = aPatient;
        }
        #endregion

        #region Methods

        public TPatient GetNoahPatientAsPatient()
        {
            TPatient aPatient = new TPatient();

            // With no wrapped patient, the method returns a TPatient whose fields stay as its
            // constructor set them.
            if (NhPatient != null)
            {
                aPatient.LastName = NhPatient.LastName;
                aPatient.FirstName = NhPatient.FirstName;
                aPatient.MiddleName = NhPatient.MiddleName;
                // The numeric Id becomes the string PatientID, so an Id of 42 gives "42".
                aPatient.PatientID = string.Format("{0}", NhPatient.Id);

                // NoahSSN is used to store regular patient ID number because Noah patient object only has SSN field available. We are mapping the data back and forth from the SSN field
                aPatient.SocialSecurityNumber = NhPatient.Number;
                aPatient.BirthDate = NhPatient.BirthDate;
                // Only the Female code maps to Female. Male, Unknown and any other value all
                // become Male.
                aPatient.Gender = NhPatient.Gender == (short)TNoahGender.Female ? App.Types.TGender.Female : App.Types.TGender.Male;

                // These lines write through ContactInfo.Address and InsuranceInfo, so the new
                // TPatient must already hold those sub-objects.
                aPatient.ContactInfo.Address.AddressLn1 = NhPatient.Address1;
                aPatient.ContactInfo.Address.AddressLn2 = NhPatient.Address2;
                aPatient.ContactInfo.Address.City = NhPatient.City;
                aPatient.ContactInfo.Address.PostalCode = NhPatient.PostalCode;
                aPatient.ContactInfo.Address.StateProv = NhPatient.Province;
                aPatient.ContactInfo.PhoneHome = NhPatient.HomeTelephone;
                aPatient.ContactInfo.PhoneWork = NhPatient.WorkTelephone;
                aPatient.ContactInfo.Email = NhPatient.Email;

                aPatient.InsuranceInfo.Insurance1 = NhPatient.Insurance1;
                aPatient.InsuranceInfo.Insurance2 = NhPatient.Insurance2;
                aPatient.InsuranceInfo.Physician = NhPatient.Physician;
                aPatient.InsuranceInfo.Referral = NhPatient.Referral;

                // The Noah creation date and creator fill the record's modified date and
                // modified-by fields.
                aPatient.RecModifiedDateTime = NhPatient.CreateDate;
                aPatient.RecModifiedBy = NhPatient.CreatedBy;
            }
            return aPatient;
        }

        /// <summary>
        /// This performs the same field copy as the overload above but into the caller's object, so
        /// the two must be changed together. It has no null check on NhPatient or aPatient, so
        /// either being null throws. Fields of aPatient not assigned here keep their earlier
        /// values.
        /// </summary>
        public void GetNoahPatientAsPatient(TPatient aPatient)
        {
            aPatient.LastName = NhPatient.LastName;
            aPatient.FirstName = NhPatient.FirstName;
            aPatient.MiddleName = NhPatient.MiddleName;
            aPatient.PatientID = string.Format("{0}", NhPatient.Id);

            // NoahSSN is used to store regular patient ID number because Noah patient object only has SSN field available. We are mapping the data back and forth from the SSN field
            aPatient.SocialSecurityNumber = NhPatient.Number;
            aPatient.BirthDate = NhPatient.BirthDate;
            aPatient.Gender = NhPatient.Gender == (short)TNoahGender.Female ? App.Types.TGender.Female : App.Types.TGender.Male;

            aPatient.ContactInfo.Address.AddressLn1 = NhPatient.Address1;
            aPatient.ContactInfo.Address.AddressLn2 = NhPatient.Address2;
            aPatient.ContactInfo.Address.City = NhPatient.City;
            aPatient.ContactInfo.Address.PostalCode = NhPatient.PostalCode;
            aPatient.ContactInfo.Address.StateProv = NhPatient.Province;
            aPatient.ContactInfo.PhoneHome = NhPatient.HomeTelephone;
            aPatient.ContactInfo.PhoneWork = NhPatient.WorkTelephone;
            aPatient.ContactInfo.Email = NhPatient.Email;

            aPatient.InsuranceInfo.Insurance1 = NhPatient.Insurance1;
            aPatient.InsuranceInfo.Insurance2 = NhPatient.Insurance2;
            aPatient.InsuranceInfo.Physician = NhPatient.Physician;
            aPatient.InsuranceInfo.Referral = NhPatient.Referral;

            aPatient.RecModifiedDateTime = NhPatient.CreateDate;
            aPatient.RecModifiedBy = NhPatient.CreatedBy;
        }

        #endregion
    }
}
