/*
 * Holds one patient's identity, contact, insurance and marketing data as a bindable object. It
 * moves that data between memory, Firebird tables, typed or untyped DataRows, CSV text, log
 * entries and a message box. Setters store the value and raise PropertyChanged for the property
 * and for each property derived from it, so bound controls refresh together. The name setters also
 * copy into the primary TContactInfo, so the constructor creates all nested objects first. RecID
 * is the shared key: zero or less means the patient has no stored row yet, and saving, deleting
 * and record mapping each branch on it.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Data;
using System.ComponentModel;
using System.IO;
using FirebirdSql.Data;
using FirebirdSql.Data.FirebirdClient;
using JALTENIX.App.Localization;
using JALTENIX.App.Types;
using JALTENIX.App.Tools;
using JALTENIX.App.Database;
using JALTENIX.App.Logging;





namespace JALTENIX.Patient.PatientInfo
{
    /// <summary>
    /// Implements INotifyPropertyChanged so forms can bind to any property, and IComparable so
    /// lists of patients sort by FullNameReversed.
    /// </summary>
    public class TPatient : INotifyPropertyChanged, IComparable
    {
        /// <summary>
        /// Key of the patient's row in the patient table. The default 0, and any negative value,
        /// makes SaveToDatabase insert, DeleteFromDatabase skip the delete, and LoadToRecord draw a
        /// fresh key.
        /// </summary>
        private int m_RecID = 0;
        private string m_PatientID = string.Empty;
        private string m_LastName = string.Empty;
        private string m_FirstName = string.Empty;
        public int RecID
        {
            get
            {
                return m_RecID;
            }
            set
            {
              m_RecID = value;
              OnPropertyChanged("RecID");
            }
        }
        public string LastName
        {
            get
            {
                return m_LastName;
            }
            set
            {
              // Trims the value once for the field and again for the copy sent into the primary
              // contact. A null value throws NullReferenceException from Trim before anything is
              // stored. Both full-name properties are announced because each is built from this
              // field.
              m_LastName = value.Trim();
              // Writes through the field m_ContactInfo rather than through a fresh object. If
              // ContactInfo is later replaced through its setter, the new object gets the current
              // names only when a name setter runs again.
              m_ContactInfo.LastName = value.Trim();
              OnPropertyChanged("LastName");
              OnPropertyChanged("FullName");
              OnPropertyChanged("FullNameReversed");
            }
        }
        public string FirstName
        {
            get
            {
                return m_FirstName;
            }
            set
            {
              // Same trim-and-copy steps as LastName. The first name leads FullName and follows
              // the comma in FullNameReversed.
              m_FirstName = value.Trim();
              m_ContactInfo.FirstName = value.Trim();
              OnPropertyChanged("FirstName");
              OnPropertyChanged("FullName");
              OnPropertyChanged("FullNameReversed");
            }
        }

        private string m_MiddleName = String.Empty;
        public string MiddleName
        {
            get
            {
                return m_MiddleName;
            }
            set
            {
              // Trimming here means the first character, which both full-name properties use as
              // the middle initial, is never a leading space.
              m_MiddleName = value.Trim();
              m_ContactInfo.MiddleName = value.Trim();
              OnPropertyChanged("MiddleName");
              OnPropertyChanged("FullName");
              OnPropertyChanged("FullNameReversed");
            }
        }

        private string m_Prefix = "";
        public string Prefix
        {
          get
          {
            return m_Prefix;
          }
          set
          {
            // Stored as given, without the trimming the name parts get, and copied into the
            // primary contact. Prefix is not part of either full-name property, so only its own
            // change name is raised.
            m_Prefix = value;
            m_ContactInfo.Prefix = value;

            OnPropertyChanged("Prefix");
          }
        }

        public string FullName
        {
            get
            {
                // Produces "First M Last". The middle part is its first character plus a space, or
                // nothing when the trimmed middle name is empty. So "First", "Middle", "Last"
                // gives "First M Last", and an empty middle name gives "First Last".
                return String.Format("{0} {1}{2}",
                    m_FirstName.Trim(),
                    m_MiddleName.Trim() != string.Empty ? String.Format("{0} ", m_MiddleName[0]) : String.Empty,
                    m_LastName.Trim());
            }
        }

        public string FullNameReversed
        {
            get
            {
                // Produces "Last, First M". With no middle name a space character takes the
                // initial's place, so "Last", "First" and an empty middle name give "Last, First "
                // with a trailing space. CompareTo sorts on this string.
                return String.Format("{0}, {1} {2}",
                  m_LastName.Trim(),
                  m_FirstName.Trim(),
                  m_MiddleName.Trim() != String.Empty ? m_MiddleName[0] : Convert.ToChar(' '));
            }
        }

        /// <summary>
        /// PatientID and ID read and write the same m_PatientID field, so setting either one
        /// changes what both return.
        /// </summary>
        public string PatientID
        {
            get
            {
                return m_PatientID;
            }
            set
            {
              m_PatientID = value;
              OnPropertyChanged("PatientID");
            }
        }


        /// <summary>
        /// Alias over the same field as PatientID. Its setter raises the "ID" change name.
        /// </summary>
        public string ID
        {
          get
          {
            return m_PatientID;
          }
          set
          {
            m_PatientID = value;
            OnPropertyChanged("ID");
          }
        }

        /// <summary>
        /// Created by the constructor and filled in place by Clear, Copy and the load methods. The
        /// name setters write into it, so it must not be null when a name is assigned.
        /// </summary>
        private TContactInfo m_ContactInfo;  // primary address
        public TContactInfo ContactInfo
        {
            get
            {
                return m_ContactInfo;
            }
            set
            {
              m_ContactInfo = value;
              OnPropertyChanged("ContactInfo");
            }
        }

        private TContactInfo m_ContactInfoSecondary;  // Alternate/secondary address
        public TContactInfo ContactInfoSecondary
        {
            get
            {
                return m_ContactInfoSecondary;
            }
            set
            {
              m_ContactInfoSecondary = value;
              OnPropertyChanged("ContactInfoSecondary");
            }
        }


        private TContactInfo m_ContactInfoEmergency;  // Emergency contact
        public TContactInfo ContactInfoEmergency
        {
            get
            {
                return m_ContactInfoEmergency;
            }
            set
            {
              m_ContactInfoEmergency = value;
              OnPropertyChanged("ContactInfoEmergency");
            }
        }

        /// <summary>
        /// Male is also the fallback that LoadFromRecord and LoadFromRecord_EzDB5 use for any
        /// stored gender code other than 0 or 1.
        /// </summary>
        private TGender m_Gender = TGender.Male;
        public TGender Gender
        {
            get
            {
                return m_Gender;
            }
            set
            {
              m_Gender = value;
              OnPropertyChanged("Gender");
            }
        }

        private DateTime m_BirthDate;
        public DateTime BirthDate
        {
            get
            {
                return m_BirthDate;
            }
            set
            {
              // Passes the value through GetValidatedBirthDate, which moves a year later than the
              // current one back a century. It then announces the date, its three parts and Age,
              // because all of them derive from this one field.
              m_BirthDate = GetValidatedBirthDate(value);

              OnPropertyChanged("BirthDate");
              OnPropertyChanged("BirthDateYear");
              OnPropertyChanged("BirthDateMonth");
              OnPropertyChanged("BirthDateDay");

              OnPropertyChanged("Age");
            }
        }

        public int BirthDateYear
        {
          get
          {
            return m_BirthDate.Year;
          }
          set
          {
            // Goes through SetBirthdateYear, which replaces only the year and does not apply the
            // century shift that the BirthDate setter applies.
            SetBirthdateYear(value);
          }
        }

        public int BirthDateMonth
        {
          get
          {
            return m_BirthDate.Month;
          }
          set
          {
            SetBirthdateMonth(value);
          }
        }

        public int BirthDateDay
        {
          get
          {
            return m_BirthDate.Day;
          }
          set
          {
            SetBirthdateDay(value);
          }
        }

        public string Age
        {
          get 
          {
            // Computed from today's date on every read, and the read also queries the culture
            // setting. No change event fires as days pass, only when the birth date changes.
            return GetAge();
          }
        }
        
        private string m_Occupation = String.Empty;
        public string Occupation
        {
            get
            {
                return m_Occupation;
            }
            set
            {
              m_Occupation = value;
              OnPropertyChanged("Occupation");
            }
        }

        /// <summary>
        /// Backing field for both SocialSecurityNumber and NationalHealthID. Each setter raises
        /// both change names, so bindings to either alias refresh.
        /// </summary>
        private string m_SSNNationalHealthID = String.Empty;


        public string SocialSecurityNumber
        {
            get
            {
                return m_SSNNationalHealthID;
            }
            set
            {
              m_SSNNationalHealthID = value;
              OnPropertyChanged("SocialSecurityNumber");
              OnPropertyChanged("NationalHealthID");
            }
        }

        public string NationalHealthID
        {
            get
            {
                return m_SSNNationalHealthID;
            }
            set
            {
              m_SSNNationalHealthID = value;
              OnPropertyChanged("SocialSecurityNumber");
              OnPropertyChanged("NationalHealthID");
            }
        }

        /// <summary>
        /// Created by the constructor. Clear and Copy change its contents in place rather than
        /// replacing the object.
        /// </summary>
        private TInsuranceInfo m_InsuranceInfo;  // Primary Insurance
        public TInsuranceInfo InsuranceInfo
        {
            get
            {
                return m_InsuranceInfo;
            }
            set
            {
              m_InsuranceInfo = value;
              OnPropertyChanged("InsuranceInfo");
            }
        }

        private TMarketingInfo m_MarketingInfo;  // Optional marketing indo
        public TMarketingInfo MarketingInfo
        {
          get
          {
            return m_MarketingInfo;
          }
          set
          {
            m_MarketingInfo = value;
            OnPropertyChanged("MarketingInfo");
          }
        }

        private string m_RecModifiedBy = String.Empty;
        public string RecModifiedBy
        {
            get
            {
                return m_RecModifiedBy;
            }
            set
            {
              m_RecModifiedBy = value;
              OnPropertyChanged("ModifiedBy");;
            }
        }

        /// <summary>
        /// Clear stamps the current time here. Both CSV layouts export this value in their
        /// creation-date column.
        /// </summary>
        private DateTime m_RecModifiedDateTime;
        public DateTime RecModifiedDateTime
        {
            get
            {
                return m_RecModifiedDateTime;
            }
            set
            {
              m_RecModifiedDateTime = value;
              OnPropertyChanged("RecModifiedDateTime");
            }
        }

        private string m_Notes = String.Empty;
        public string Notes
        {
            get
            {
                return m_Notes;
            }
            set
            {
              m_Notes = value;
              OnPropertyChanged("Notes");
            }
        }

        private int m_PrivateDataFormat = 0;
        public int PrivateDataFormat
        {
            get
            {
                return m_PrivateDataFormat;
            }
            set
            {
              m_PrivateDataFormat = value;
              OnPropertyChanged("PrivateDataFormat");
            }
        }

        /// <summary>
        /// Starts as a new plain object. Str calls ToString on it, so setting it to null makes Str,
        /// Display and WriteToLog throw NullReferenceException. Copy shares this reference rather
        /// than duplicating it.
        /// </summary>
        private Object m_PrivateData;
        public Object PrivateData
        {
            get
            {
                return m_PrivateData;
            }
            set
            {
              m_PrivateData = value;
              OnPropertyChanged("PrivateData");
            }
        }


        private int m_Tag = 0;
        public int Tag
        {
          get
          {
            return m_Tag;
          }
          set
          {
            m_Tag = value;
            OnPropertyChanged("Tag");
          }
        }


        /// <summary>
        /// A new object starts in Add. SaveToDatabase sets View even when the save fails, and so do
        /// LoadFromRecord and LoadFromRecord_EzDB5.
        /// </summary>
        private TOperationType m_RecordState = TOperationType.Add;
        public TOperationType RecordState
        {
          get
          {
            return m_RecordState;
          }
          set
          {
            m_RecordState = value;
            OnPropertyChanged("RecordState");
          }
        }


        public event PropertyChangedEventHandler PropertyChanged;
        protected void OnPropertyChanged(String name)
        {
            // Copying the delegate to a local first means the null check and the call see the same
            // subscriber list, even if another thread removes the last handler in between.
            PropertyChangedEventHandler handler = PropertyChanged;
            if (handler != null)
            {
              handler(this, new PropertyChangedEventArgs(name));
            }
        }


        /// <summary>
        /// Creates every nested object up front, so no getter starts out null and the name setters
        /// can run right after construction. m_BirthDate keeps DateTime's default, year 1, until it
        /// is set.
        /// </summary>
        public TPatient()
        {
            m_ContactInfo = new TContactInfo();
            m_ContactInfoSecondary = new TContactInfo();
            m_ContactInfoEmergency = new TContactInfo();
            m_InsuranceInfo = new TInsuranceInfo();
            m_MarketingInfo = new TMarketingInfo();
            m_PrivateData = new Object();
        }

        private void SetBirthdateYear(int value)
        {
          // Rebuilds the date with the new year and the current month and day, without the century
          // shift. The DateTime constructor throws ArgumentOutOfRangeException for a year outside
          // 1 to 9999. It also throws when the current date is the 29th of February and the new
          // year is not a leap year.
          m_BirthDate = new DateTime(value, m_BirthDate.Month, m_BirthDate.Day);

          OnPropertyChanged("BirthDate");
          OnPropertyChanged("BirthDateYear");
          OnPropertyChanged("BirthDateMonth");
          OnPropertyChanged("BirthDateDay");

          OnPropertyChanged("Age");
        }

        private void SetBirthdateMonth(int value)
        {
          // Keeps the year and the day. A month that lacks the current day, such as month 4 while
          // the day is 31, throws before the field changes, so no events fire.
          m_BirthDate = new DateTime(m_BirthDate.Year, value, m_BirthDate.Day);

          OnPropertyChanged("BirthDate");
          OnPropertyChanged("BirthDateYear");
          OnPropertyChanged("BirthDateMonth");
          OnPropertyChanged("BirthDateDay");

          OnPropertyChanged("Age");
        }

        private void SetBirthdateDay(int value)
        {
          // A day beyond the current month's length, for example 30 in month 2, throws before
          // assignment and leaves m_BirthDate untouched.
          m_BirthDate = new DateTime(m_BirthDate.Year, m_BirthDate.Month, value);

          OnPropertyChanged("BirthDate");
          OnPropertyChanged("BirthDateYear");
          OnPropertyChanged("BirthDateMonth");
          OnPropertyChanged("BirthDateDay");

          OnPropertyChanged("Age");
        }

        /// <summary>
        /// Returns the age in whole years as text, adjusted by the culture setting. For 110 years
        /// or more it returns the not-available resource text instead.
        /// </summary>
        private string GetAge()
        {
          // Whole years are counted up to the last birthday on or before today.
          int lYears = DateTime.Today.Year - m_BirthDate.Year;
          // AddYears(-lYears) moves today back by the year difference. If the birth date is still
          // later than that day, this year's birthday has not come yet and one year is removed.
          // For example, a year difference of 40 with the birthday later in the calendar than
          // today gives 39.
          if (m_BirthDate > DateTime.Today.AddYears(-lYears)) lYears--;
          int lMonths = ((DateTime.Today - m_BirthDate).Days % 365) / 30;

          // This threshold also covers the default birth date. Year 1 yields an age in the
          // thousands, so a cleared or never-set patient shows the not-available text.
          if (lYears < 110)
          {
            // The whole culture string is compared. Only the exact value "ko" adds one year,
            // turning 39 into "40". A value such as "ko-KR" takes the default branch.
            switch (GetAppCulture())
            {
              case "ko":
                return string.Format("{0}", lYears + 1);
              default:
                return string.Format("{0}", lYears);
            }
          }
          else
          {
            return String.Format(Resources.rsNotAvailableAbbrev);
          }
        }

        private string GetAppCulture()
        {
          // Reads the Culture setting from the read/write configuration file on every call, so
          // every Age read touches configuration. An empty result falls back to "en-US".
          string lCulture = TAppSettings.GetValueFromReadWriteConfigFile("Culture", "ezFIT");

          if (lCulture == string.Empty)
          {
            lCulture = "en-US";
          }

          return lCulture;
        }

        private DateTime GetValidatedBirthDate(DateTime aBirthDate)
        {
          // Only the year is adjusted; the month and day are kept. A 29th of February whose
          // adjusted year is not a leap year therefore makes the constructor throw.
          return new DateTime(GetValidatedBirthDateYear(aBirthDate.Year), aBirthDate.Month, aBirthDate.Day);
        }

        private int GetValidatedBirthDateYear(int aBirthDateYear)
        {
          // Century support
          int lBirthDateYear;

          // A year after the current one is taken as a century too far, so the current year plus
          // 20 becomes the current year minus 80. A year equal to the current year is kept even if
          // the date is still ahead of today.
          if (aBirthDateYear > DateTime.Now.Year)
          {
            lBirthDateYear = aBirthDateYear - 100;
          }
          else
          {
            lBirthDateYear = aBirthDateYear;
          }

          // Results of 0 or less are raised to 1, the smallest year DateTime accepts.
          lBirthDateYear = (lBirthDateYear > 0 ? lBirthDateYear : 1);

          return lBirthDateYear;
        }

        private int GetValidatedBirthDateMonth(int aBirthDateMonth)
        {
          int lBirthDateMonth = (aBirthDateMonth >= 1 && aBirthDateMonth <= 12 ? aBirthDateMonth : 1);

          return lBirthDateMonth;
        }

        private int GetValidatedBirthDateDay(int aBirthDateDay, DateTime aTargetDate)
        {
          int lBirthDateDay = (aBirthDateDay >= 1 && aBirthDateDay <= 31 ? aBirthDateDay : 1);

          DateTime lDate = new DateTime();

          try
          {
            lDate = new DateTime(aTargetDate.Year, aTargetDate.Month, aBirthDateDay);
          }
          catch
          {
            lBirthDateDay = 1;
          }

          return lBirthDateDay;
        }

        public int CompareTo(object obj)
        {
          // Using "as" means a null argument and a non-patient argument both reach the
          // ArgumentException rather than an InvalidCastException.
          TPatient lOtherPatient = obj as TPatient;
          if (lOtherPatient == null)
            throw (new ArgumentException("TPatient.CompareTo(): Object is not TPatient"));

          // Compares the whole "Last, First M" strings with String.CompareTo, which follows the
          // current culture's ordering rules.
          return (FullNameReversed.CompareTo(lOtherPatient.FullNameReversed));
        }

        public void RunUnitTest()
        {
        	// Logs the current state, overwrites this same instance with fixed sample values, then
        	// logs again, giving a before-and-after pair in the log. The values go through the
        	// normal setters, so bound controls receive change events.
        	WriteToLog();
         
          RecID = 11; 
          PatientID = "12345"; 
          FirstName = "Doe"; 
          LastName = "John"; 

          // Writes through ContactInfo.Address, so it relies on the contact object exposing a
          // non-null Address.
          ContactInfo.Address.AddressLn1 = "14 Maple St"; 
          ContactInfo.Address.AddressLn2 = "Apt 1004"; 
          ContactInfo.Address.AddressLn3 = "Suite 100"; 
          ContactInfo.Address.City = "Orlando"; 
          ContactInfo.Address.Country = "USA";   
          ContactInfo.PhoneHome = "407-111-2222"; 
          ContactInfo.PhoneWork = "407-333-444"; 
          ContactInfo.PhoneMobile = "407-222-3333"; 
          ContactInfo.Fax = "407-444-5555"; 
          ContactInfo.Email = "noreply@nodomain.example"; 

          Gender = TGender.Male; 
          BirthDate = DateTime.Parse("03/14/1950"); 
          SocialSecurityNumber = "111-222-4444";
          
          InsuranceInfo.Insurance1 = "Ins1"; 
          InsuranceInfo.Insurance2 = "Ins2"; 
          InsuranceInfo.Insurance1Num = "111"; 
          InsuranceInfo.Insurance2Num = "222"; 
          
          Occupation = "Health Worker"; 
          RecModifiedBy = "ABC"; 
          RecModifiedDateTime = DateTime.Now; 
          PrivateDataFormat = 100; 

			    WriteToLog();
        }
        
        public void Display()
        {
          // TPatient does not override ToString, so the first line is the type's full name and the
          // field dump below it comes from Str. The call blocks until the message box is closed.
          System.Windows.Forms.MessageBox.Show(this.ToString() + Environment.NewLine + Environment.NewLine + Str());
        }

        /// <summary>
        /// Appends the same dump as Display to JALTENIX.Log.txt under the "Display()" label.
        /// </summary>
        public void WriteToLog()
        {
          TAppLog.LogMessage("Display()",
                            this.ToString() + Environment.NewLine + Environment.NewLine + Str(),
                            "JALTENIX.Log.txt");
        }

        public string Str()
        {
          // Builds a labelled, line-per-field dump. Only the primary contact is included, not the
          // secondary or emergency contact.
          string lStr = string.Empty;

          lStr += string.Format("Rec ID................ : {0}{1}", RecID, Environment.NewLine);
          lStr += string.Format("Patient ID............ : {0}{1}", PatientID, Environment.NewLine);
          // Here {0} is the dashed separator plus a newline and {1} is the nested dump, so the
          // nested Str output supplies its own line endings.
          lStr += string.Format("Contact Info.......... : {0}{1}", "---------" + Environment.NewLine, ContactInfo.Str());
          lStr += string.Format("Gender................ : {0}{1}", Gender, Environment.NewLine);
          lStr += string.Format("Birth Date............ : {0}{1}", BirthDate.ToString(), Environment.NewLine);
          lStr += string.Format("Social Security Num... : {0}{1}", SocialSecurityNumber, Environment.NewLine);
          lStr += string.Format("Insurance Info........ : {0}{1}", "---------" + Environment.NewLine, InsuranceInfo.Str());
          lStr += string.Format("Occupation............ : {0}{1}", Occupation, Environment.NewLine);
          lStr += string.Format("Rec Modified By....... : {0}{1}", RecModifiedBy, Environment.NewLine);
          lStr += string.Format("Rec Modified Date Time : {0}{1}", RecModifiedDateTime.ToString(), Environment.NewLine);
          lStr += string.Format("Private Data Format... : {0}{1}", PrivateDataFormat, Environment.NewLine);
          // Throws NullReferenceException if PrivateData has been set to null.
          lStr += string.Format("Private Data.......... : {0}{1}", PrivateData.ToString(), Environment.NewLine);

          return lStr;
        }

        public void Clear()
        {
          // Resets fields through their setters, so each reset raises its change event.
          // MiddleName, Prefix, Notes, MarketingInfo, PrivateData, Tag and RecordState keep their
          // current values.
          RecID = 0;
          PatientID = String.Empty;
          FirstName = String.Empty;
          LastName = String.Empty;

          // The nested contact objects are cleared in place rather than replaced, so references
          // other code holds to them stay valid.
          ContactInfo.Clear();
          ContactInfoSecondary.Clear();
          ContactInfoEmergency.Clear();

          Gender = TGender.Male;
          // Parsed with the current culture. The intended result is DateTime's minimum, year 1,
          // which the BirthDate setter keeps and GetAge reports as not available.
          BirthDate = DateTime.Parse("01/01/0001");
          SocialSecurityNumber = String.Empty;
          Occupation = String.Empty;
          InsuranceInfo.Clear();
          RecModifiedBy = String.Empty;
          // The modification time is reset to the current moment rather than left blank.
          RecModifiedDateTime = DateTime.Now;
          PrivateDataFormat = 0;
        }
        
        private void SetRecModificationStamp(string UserID, DateTime ADateTime)
        {
          m_RecModifiedBy = UserID;
          m_RecModifiedDateTime = DateTime.Now;
        }

        /// <summary>
        /// Writes every column in one Firebird UPDATE OR INSERT keyed on PatientRecID and returns
        /// the key the database reports. It returns the RecID held on entry instead when the
        /// connection fails or any step throws. Exceptions are logged, not rethrown, so a caller
        /// sees failure only as an unchanged key.
        /// </summary>
        public int SaveToDatabase()
        {
          // Starting from the current RecID means a failed save both keeps and returns the key the
          // object already had.
          int lSavedRecID = RecID;

          TAppLog.LogMessage("TPatient.SaveToDatabase", "Start.", "JALTENIX.Log.txt");
          TEzDatabase5 DB = new TEzDatabase5();

          try
          {
            TAppLog.LogMessage("TPatient.SaveToDatabase", "Open database connection.", "JALTENIX.Log.txt");
            
            // OpenConnection signals failure by returning false. That path only logs, and the
            // finally block still runs.
            if (DB.OpenConnection())
            {
              // Column order here must match the VALUES placeholders below position by position,
              // because the insert pairs columns and values by position.
              string FieldList = "PatientRecID, PatientID, LastName, FirstName, MiddleName, Prefix," +
                               "Address1, Address2, Address3, City, StateProv, PostalCode, Country, " +
                               "PhoneHome, PhoneWork, PhoneMobile, Fax, Email, Website, " +
                               "AltAddress1, AltAddress2, AltAddress3, AltCity, AltStateProv, AltPostalCode, AltCountry, " +
                               "AltPhoneHome, AltPhoneWork, AltPhoneMobile, AltFax, AltEmail, AltWebsite, " +
                               "IceAddress1, IceAddress2, IceAddress3, IceCity, IceStateProv, IcePostalCode, IceCountry, " +
                               "IcePhoneHome, IcePhoneWork, IcePhoneMobile, IceFax, IceEmail, IceWebsite, " +
                               "Gender, BirthDate, NationalHealthID, Occupation, Physician, Referral, Insurance1, Insurance1Num, " +
                               "Insurance2, Insurance2Num, Other, ClientGroup, ProductInUseType, ProductInUseOrigin, " +
                               "RecModifiedBy, RecModifiedDateTime, Notes, Photo";

              TAppLog.LogMessage("TPatient.SaveToDatabase", String.Format("Update or Insert Patient Record [{0}]...", RecID), "JALTENIX.Log.txt");
              
              FbCommand lCommand = new FbCommand();
              // MATCHING (PatientRecID) makes Firebird update the row with that key if one exists
              // and insert a new row otherwise. RETURNING hands back the key of the row written,
              // which is read as the scalar result.
              lCommand.CommandText = String.Format("UPDATE OR INSERT INTO patient ( {0} ) VALUES (" +
                                                   "  @PatientRecID, @PatientID, @LastName, @FirstName, @MiddleName, @Prefix, " +
                                                   "  @Address1, @Address2, @Address3, @City, @StateProv, @PostalCode, @Country, " +
                                                   "  @PhoneHome, @PhoneWork, @PhoneMobile, @Fax, @Email, @Website, " +
                                                   "  @AltAddress1, @AltAddress2, @AltAddress3, @AltCity, @AltStateProv, @AltPostalCode, @AltCountry, " +
                                                   "  @AltPhoneHome, @AltPhoneWork, @AltPhoneMobile, @AltFax, @AltEmail, @AltWebsite, " +
                                                   "  @IceAddress1, @IceAddress2, @IceAddress3, @IceCity, @IceStateProv, @IcePostalCode, @IceCountry, " +
                                                   "  @IcePhoneHome, @IcePhoneWork, @IcePhoneMobile, @IceFax, @IceEmail, @IceWebsite, " +
                                                   "  @Gender, @BirthDate, @NationalHealthID, @Occupation, @Physician, @Referral, @Insurance1, @Insurance1Num, " +
                                                   "  @Insurance2, @Insurance2Num, @Other, @ClientGroup, @ProductInUseType, @ProductInUseOrigin, " +
                                                   "  @RecModifiedBy, @RecModifiedDateTime, @Notes, @Photo ) " +
                                                   "MATCHING (PatientRecID) RETURNING PatientRecID", FieldList);

              // A key of 0 or less is sent as null, so no existing row can match and the statement
              // inserts. Whatever key the new row receives is returned and becomes the object's
              // RecID in the finally block.
              if(RecID > 0)
              {
                lCommand.Parameters.Add("@PatientRecID", RecID);
              }
              else
              {
                lCommand.Parameters.Add("@PatientRecID", null);
              }
              // GetFieldContent cuts each text value to the given length, so a 50-character last
              // name is sent as its first 40 characters. The same per-column limits repeat for the
              // primary, secondary and emergency contact groups.
              lCommand.Parameters.Add("@PatientID", GetFieldContent(PatientID, 13));
              lCommand.Parameters.Add("@LastName", GetFieldContent(LastName, 40));
              lCommand.Parameters.Add("@FirstName", GetFieldContent(FirstName, 25));
              lCommand.Parameters.Add("@MiddleName", GetFieldContent(MiddleName, 25));
              lCommand.Parameters.Add("@Prefix", GetFieldContent(Prefix, 15));
              
              // Primary Contact Information
              lCommand.Parameters.Add("@Address1", GetFieldContent(ContactInfo.Address.AddressLn1, 255));
              lCommand.Parameters.Add("@Address2", GetFieldContent(ContactInfo.Address.AddressLn2, 255));
              lCommand.Parameters.Add("@Address3", GetFieldContent(ContactInfo.Address.AddressLn3, 255));
              lCommand.Parameters.Add("@City", GetFieldContent(ContactInfo.Address.City, 255));
              lCommand.Parameters.Add("@StateProv", GetFieldContent(ContactInfo.Address.StateProv, 100));
              lCommand.Parameters.Add("@PostalCode", GetFieldContent(ContactInfo.Address.PostalCode, 30));
              lCommand.Parameters.Add("@Country", GetFieldContent(ContactInfo.Address.Country, 40));
              lCommand.Parameters.Add("@PhoneHome", GetFieldContent(ContactInfo.PhoneHome, 20));
              lCommand.Parameters.Add("@PhoneWork", GetFieldContent(ContactInfo.PhoneWork, 20));
              lCommand.Parameters.Add("@PhoneMobile", GetFieldContent(ContactInfo.PhoneMobile, 20));
              lCommand.Parameters.Add("@Fax", GetFieldContent(ContactInfo.Fax, 20));
              lCommand.Parameters.Add("@Email", GetFieldContent(ContactInfo.Email, 50));
              lCommand.Parameters.Add("@Website", GetFieldContent(ContactInfo.Website, 255));
              
              // Secondary Contact Information
              lCommand.Parameters.Add("@AltAddress1", GetFieldContent(ContactInfoSecondary.Address.AddressLn1, 255));
              lCommand.Parameters.Add("@AltAddress2", GetFieldContent(ContactInfoSecondary.Address.AddressLn2, 255));
              lCommand.Parameters.Add("@AltAddress3", GetFieldContent(ContactInfoSecondary.Address.AddressLn3, 255));
              lCommand.Parameters.Add("@AltCity", GetFieldContent(ContactInfoSecondary.Address.City, 255));
              lCommand.Parameters.Add("@AltStateProv", GetFieldContent(ContactInfoSecondary.Address.StateProv, 100));
              lCommand.Parameters.Add("@AltPostalCode", GetFieldContent(ContactInfoSecondary.Address.PostalCode, 30));
              lCommand.Parameters.Add("@AltCountry", GetFieldContent(ContactInfoSecondary.Address.Country, 40));
              lCommand.Parameters.Add("@AltPhoneHome", GetFieldContent(ContactInfoSecondary.PhoneHome, 20));
              lCommand.Parameters.Add("@AltPhoneWork", GetFieldContent(ContactInfoSecondary.PhoneWork, 20));
              lCommand.Parameters.Add("@AltPhoneMobile", GetFieldContent(ContactInfoSecondary.PhoneMobile, 20));
              lCommand.Parameters.Add("@AltFax", GetFieldContent(ContactInfoSecondary.Fax, 20));
              lCommand.Parameters.Add("@AltEmail", GetFieldContent(ContactInfoSecondary.Email, 50));
              lCommand.Parameters.Add("@AltWebsite", GetFieldContent(ContactInfoSecondary.Website, 255));

              // Emergency Contact Information
              lCommand.Parameters.Add("@IceAddress1", GetFieldContent(ContactInfoEmergency.Address.AddressLn1, 255));
              lCommand.Parameters.Add("@IceAddress2", GetFieldContent(ContactInfoEmergency.Address.AddressLn2, 255));
              lCommand.Parameters.Add("@IceAddress3", GetFieldContent(ContactInfoEmergency.Address.AddressLn3, 255));
              lCommand.Parameters.Add("@IceCity", GetFieldContent(ContactInfoEmergency.Address.City, 255));
              lCommand.Parameters.Add("@IceStateProv", GetFieldContent(ContactInfoEmergency.Address.StateProv, 100));
              lCommand.Parameters.Add("@IcePostalCode", GetFieldContent(ContactInfoEmergency.Address.PostalCode, 30));
              lCommand.Parameters.Add("@IceCountry", GetFieldContent(ContactInfoEmergency.Address.Country, 40));
              lCommand.Parameters.Add("@IcePhoneHome", GetFieldContent(ContactInfoEmergency.PhoneHome, 20));
              lCommand.Parameters.Add("@IcePhoneWork", GetFieldContent(ContactInfoEmergency.PhoneWork, 20));
              lCommand.Parameters.Add("@IcePhoneMobile", GetFieldContent(ContactInfoEmergency.PhoneMobile, 20));
              lCommand.Parameters.Add("@IceFax", GetFieldContent(ContactInfoEmergency.Fax, 20));
              lCommand.Parameters.Add("@IceEmail", GetFieldContent(ContactInfoEmergency.Email, 50));
              lCommand.Parameters.Add("@IceWebsite", GetFieldContent(ContactInfoEmergency.Website, 255));
              
              // Gender is sent as its underlying enum value narrowed to short.
              lCommand.Parameters.Add("@Gender", (short)Gender);
              // The date goes as text. In a custom format string, '/' is the current culture's
              // date separator, so the text uses that separator rather than always a slash.
              lCommand.Parameters.Add("@BirthDate", String.Format("{0:yyyy/MM/dd}", BirthDate) );
              lCommand.Parameters.Add("@NationalHealthID", GetFieldContent(NationalHealthID, 20));
              lCommand.Parameters.Add("@Occupation", GetFieldContent(Occupation, 30));
              lCommand.Parameters.Add("@Physician", GetFieldContent(InsuranceInfo.Physician, 30));
              lCommand.Parameters.Add("@Referral", GetFieldContent(InsuranceInfo.Referral, 30));
              lCommand.Parameters.Add("@Insurance1", GetFieldContent(InsuranceInfo.Insurance1, 30));
              lCommand.Parameters.Add("@Insurance1Num", GetFieldContent(InsuranceInfo.Insurance1Num, 30));
              lCommand.Parameters.Add("@Insurance2", GetFieldContent(InsuranceInfo.Insurance2, 30));
              lCommand.Parameters.Add("@Insurance2Num", GetFieldContent(InsuranceInfo.Insurance2Num, 30));
              lCommand.Parameters.Add("@Other", GetFieldContent(InsuranceInfo.Other, 30));
              lCommand.Parameters.Add("@ClientGroup", GetFieldContent(InsuranceInfo.ClientGroup, 30));
              // Marketing values are passed as their enum values, without the truncation applied
              // to text fields.
              lCommand.Parameters.Add("@ProductInUseType", MarketingInfo.ProductInUseType);
              lCommand.Parameters.Add("@ProductInUseOrigin", MarketingInfo.ProductInUseOrigin);
              // The modified-by and modified-time columns receive the literal "SYS" and the clock
              // at save time. The object's RecModifiedBy and RecModifiedDateTime are not sent.
              lCommand.Parameters.Add("@RecModifiedBy", "SYS");
              lCommand.Parameters.Add("@RecModifiedDateTime", String.Format("{0:yyyy/MM/dd HH:mm:ss}", DateTime.Now) );
              lCommand.Parameters.Add("@Notes", Notes);
              lCommand.Parameters.Add("@Photo", null);

              //  Execute Query
              lSavedRecID = (int)DB.RunScalarQuery(lCommand);
                  
            }
            else
            {
              TAppLog.LogMessage("TPatient.SaveToDatabase", "Failed to open database connection.", "JALTENIX.Log.txt");
            }
          }
          catch (Exception lEx)
          {
            // Every exception lands here, including one from unboxing the scalar result, and is
            // only logged. lSavedRecID then still holds the entry RecID.
            TAppLog.LogException("TPatient.SaveToDatabase", lEx, "JALTENIX.Log.txt");
          }
          finally
          {
            // Runs on success and on failure alike. RecordState becomes View and RecID takes
            // lSavedRecID, raising change events for both even when nothing was saved.
            RecordState = TOperationType.View;
            
            RecID = lSavedRecID;

            TAppLog.LogMessage("TPatient.SaveToDatabase", "Close database connection.", "JALTENIX.Log.txt");

            // Also runs when OpenConnection returned false, so CloseConnection can be called on a
            // connection that never opened.
            DB.CloseConnection();
          }

          TAppLog.LogMessage("TPatient.SaveToDatabase", "End.", "JALTENIX.Log.txt");

          return lSavedRecID;
        }
        
        
        /// <summary>
        /// Returns at most aMaxLength leading characters; shorter text comes back whole. A null
        /// field or a negative length throws inside the try, is logged, and the original argument
        /// is returned unchanged.
        /// </summary>
        private string GetFieldContent(string aField, int aMaxLength)
        {
          try
          {
            return(aField.Substring(0, Math.Min(aField.Length, aMaxLength)));
          }
          catch (Exception lEx)
          {
            TAppLog.LogException("TPatient.GetFieldContent", lEx, "JALTENIX.Log.txt");
            
            return (aField);
          }
        }
        
        /// <summary>
        /// Looks up the stored row first, then builds either an UPDATE or an INSERT. It has no
        /// catch block, so exceptions reach the caller after the finally block closes the
        /// connection.
        /// </summary>
        public int SaveToDatabase_OldRoutine()
        {
          int lSavedRecID = 0;

          TAppLog.LogMessage("TPatient.SaveToDatabase", "Start.", "JALTENIX.Log.txt");

          TEzDatabase5 DB = new TEzDatabase5();

          string FieldList = "PATIENTRECID, PATIENTID, LASTNAME, FIRSTNAME, ADDRESS1, ADDRESS2, ADDRESS3, CITY, STATEPROV, " +
                           "POSTALCODE, COUNTRY, PHONEHOME, PHONEWORK, PHONEMOBILE, FAX, EMAIL, WEBSITE, " +
                           "ALTADDRESS1, ALTADDRESS2, ALTADDRESS3, ALTCITY, ALTSTATEPROV, ALTPOSTALCODE, ALTCOUNTRY, " +
                           "ALTPHONEHOME, ALTPHONEWORK, ALTPHONEMOBILE, ALTFAX, ALTEMAIL, ALTWEBSITE," +
                           "ICEADDRESS1, ICEADDRESS2, ICEADDRESS3, ICECITY, ICESTATEPROV, ICEPOSTALCODE, ICECOUNTRY, " +
                           "ICEPHONEHOME, ICEPHONEWORK, ICEPHONEMOBILE, ICEFAX, ICEEMAIL, ICEWEBSITE," +
                           "GENDER, BIRTHDATE, NATIONALHEALTHID, OCCUPATION, PHYSICIAN, REFERRAL, INSURANCE1, INSURANCE1NUM, " +
                           "INSURANCE2, INSURANCE2NUM, OTHER, CLIENTGROUP," +
                           "PRODUCTINUSETYPE, PRODUCTINUSEORIGIN, RECMODIFIEDBY, RECMODIFIEDDATETIME, NOTES";

          try
          {
            TAppLog.LogMessage("TPatient.SaveToDatabase", "Open database connection.", "JALTENIX.Log.txt");
            if (DB.OpenConnection())
            {
              TAppLog.LogMessage("TPatient.SaveToDatabase", String.Format("Getting Patient Record [{0}]...", RecID), "JALTENIX.Log.txt");

              DataTable lPatientsTable;
              
              // With a positive key the row is fetched by key. Otherwise it is searched for by
              // last and first name.
              if (RecID > 0)
              {
                lPatientsTable = DB.GetPatientRec(RecID);
              }
              else
              {
                // Without a key, the first row sharing both names is adopted as this patient's
                // RecID. Saving a new patient whose names match a stored one therefore targets
                // that stored row.
                lPatientsTable = DB.GetPatientRec(LastName, FirstName);

                if (lPatientsTable.Rows.Count > 0)
                {
                  RecID = (int)lPatientsTable.Rows[0]["PatientRecID"];
                }
              }

              

              FbCommand lCommand = new FbCommand();

              // A row found by either lookup selects the update branch and keeps the current key
              // as the result.
              if (lPatientsTable.Rows.Count > 0)
              {
                TAppLog.LogMessage("TPatient.SaveToDatabase", String.Format("Record found (RecID=[{0}]). Updating it...", RecID), "JALTENIX.Log.txt");

                lSavedRecID = RecID;

                lCommand.CommandText = String.Format(
                  "UPDATE patient SET " +
                    "PatientID = @PatientID, " +
                    "LastName = @LastName, " +
                    "FirstName = @FirstName', " +
                    "ADDRESS1=@ADDRESS1, " +
                    "ADDRESS2=@ADDRESS2, " +
                    "ADDRESS3=@ADDRESS3, " +
                    "CITY=@CITY, " +
                    "STATEPROV=@STATEPROV, " +
                    "POSTALCODE=@POSTALCODE, " +
                    "COUNTRY=@COUNTRY, " +
                    "PHONEHOME=@PHONEHOME', " +
                    "PHONEWORK=@PHONEWORK, " +
                    "PHONEMOBILE=@PHONEMOBILE, " +
                    "FAX=@FAX, " +
                    "EMAIL=@EMAIL, " +
                    "WEBSITE=@WEBSITE, " +
                    "ALTADDRESS1=@ALTADDRESS1, " +
                    "ALTADDRESS2=@ALTADDRESS2, " +
                    "ALTADDRESS3=@ALTADDRESS3, " +
                    "ALTCITY=@ALTCITY, " +
                    "ALTSTATEPROV=@ALTSTATEPROV, " +
                    "ALTPOSTALCODE=@ALTPOSTALCODE, " +
                    "ALTCOUNTRY=@ALTCOUNTRY, " +
                    "ALTPHONEHOME=@ALTPHONEHOME, " +
                    "ALTPHONEWORK=@ALTPHONEWORK, " +
                    "ALTPHONEMOBILE=@ALTPHONEMOBILE, " +
                    "ALTFAX=@ALTFAX, " +
                    "ALTEMAIL=@ALTEMAIL, " +
                    "ALTWEBSITE=@ALTWEBSITE, " +
                    "ICEADDRESS1=@ICEADDRESS1, " +
                    "ICEADDRESS2=@ICEADDRESS2, " +
                    "ICEADDRESS3=@ICEADDRESS3, " +
                    "ICECITY=@ICECITY, " +
                    "ICESTATEPROV=@ICESTATEPROV, " +
                    "ICEPOSTALCODE=@ICEPOSTALCODE, " +
                    "ICECOUNTRY=@ICECOUNTRY, " +
                    "ICEPHONEHOME=@ICEPHONEHOME, " +
                    "ICEPHONEWORK=@ICEPHONEWORK, " +
                    "ICEPHONEMOBILE=@ICEPHONEMOBILE, " +
                    "ICEFAX=@ICEFAX, " +
                    "ICEEMAIL=@ICEEMAIL, " +
                    "ICEWEBSITE=@ICEWEBSITE, " +
                    "GENDER=@Gender " +
                    ",BIRTHDATE=@BirthDate, " +
                    "NATIONALHEALTHID=@NationalHealthID, " +
                    "OCCUPATION=@Occupation, " +
                    "PHYSICIAN=@Physician, " +
                    "REFERRAL=@Referral, " +
                    "INSURANCE1=@Insurance1, " +
                    "INSURANCE1NUM=@Insurance1Num, " +
                    "INSURANCE2=@Insurance2, " +
                    "INSURANCE2NUM=@Insurance2Num, " +
                    "OTHER=@Other, " +
                    "CLIENTGROUP=@ClientGroup, " +
                    "PRODUCTINUSETYPE=@ProductInUseType, " +
                    "PRODUCTINUSEORIGIN=@ProductInUseOrigin, " +
                    "RECMODIFIEDBY=@RecModifiedBy, " +
                    "RECMODIFIEDDATETIME=@RecModifiedDateTime, " +
                    "NOTES=@Notes " +
                  "WHERE patientrecid = @RecID");
              }
              else
              {
                TAppLog.LogMessage("TPatient.SaveToDatabase", String.Format("Record not found. Inserting it..."), "JALTENIX.Log.txt");

                // An insert takes its key from GetNextPatientRecID and assigns it to RecID before
                // the command runs.
                RecID = DB.GetNextPatientRecID();
                lSavedRecID = RecID;

                lCommand.CommandText = String.Format("INSERT INTO patient ( {0} ) VALUES ( " +
                  "@RecID, @PatientID, @LastName, @FirstName, @AddressLn1, @AddressLn2, @AddressLn3, " +
                  "@City, @StateProv, @PostalCode, @Country, " +
                  "@PhoneHome, @PhoneWork, @PhoneMobile, @Fax, @Email, @Website, " +
                  "@AltAddressLn1, @AltAddressLn2, @AltAddressLn3, @AltCity, @AltStateProv, @AltPostalCode, @AltCountry, " +
                  "@AltPhoneHome, @AltPhoneWork, @AltPhoneMobile, @AltFax, @AltEmail, @AltWebsite, " +
                  "@IceAddressLn1, @IceAddressLn2, @IceAddressLn3, @IceCity, @IceStateProv, @IcePostalCode, @IceCountry, " +
                  "@IcePhoneHome, @IcePhoneWork, @IcePhoneMobile, @IceFax, @IceEmail, @IceWebsite, " +
                  "@Gender, @BirthDate, @NationalHealthID, @Occupation, @Physician, @Referral, @Insurance1, @Insurance1Num, " +
                  "@Insurance2, @Insurance2Num, @Other, @ClientGroup, @ProductInUseType, @ProductInUseOrigin, " +
                  "@RecModifiedBy, @RecModifiedDateTime, @Notes )", FieldList);
              }

              lCommand.Parameters.Add("@RecID", RecID);
              lCommand.Parameters.Add("@PatientID", PatientID);
              lCommand.Parameters.Add("@LastName", LastName);
              lCommand.Parameters.Add("@FirstName", FirstName);

              // Primary Contact Information
              lCommand.Parameters.Add("@AddressLn1", ContactInfo.Address.AddressLn1);
              lCommand.Parameters.Add("@AddressLn2", ContactInfo.Address.AddressLn2);
              lCommand.Parameters.Add("@AddressLn3", ContactInfo.Address.AddressLn3);
              lCommand.Parameters.Add("@City", ContactInfo.Address.City);
              lCommand.Parameters.Add("@StateProv", ContactInfo.Address.StateProv);
              lCommand.Parameters.Add("@PostalCode", ContactInfo.Address.PostalCode);
              lCommand.Parameters.Add("@Country", ContactInfo.Address.Country);
              lCommand.Parameters.Add("@PhoneHome", ContactInfo.PhoneHome);
              lCommand.Parameters.Add("@PhoneWork", ContactInfo.PhoneWork);
              lCommand.Parameters.Add("@PhoneMobile", ContactInfo.PhoneMobile);
              lCommand.Parameters.Add("@Fax", ContactInfo.Fax);
              lCommand.Parameters.Add("@Email", ContactInfo.Email);
              lCommand.Parameters.Add("@Website", ContactInfo.Website);

              // Secondary Contact Information
              lCommand.Parameters.Add("@AltAddressLn1", ContactInfoSecondary.Address.AddressLn1);
              lCommand.Parameters.Add("@AltAddressLn2", ContactInfoSecondary.Address.AddressLn2);
              lCommand.Parameters.Add("@AltAddressLn3", ContactInfoSecondary.Address.AddressLn3);
              lCommand.Parameters.Add("@AltCity", ContactInfoSecondary.Address.City);
              lCommand.Parameters.Add("@AltStateProv", ContactInfoSecondary.Address.StateProv);
              lCommand.Parameters.Add("@AltPostalCode", ContactInfoSecondary.Address.PostalCode);
              lCommand.Parameters.Add("@AltCountry", ContactInfoSecondary.Address.Country);
              lCommand.Parameters.Add("@AltPhoneHome", ContactInfoSecondary.PhoneHome);
              lCommand.Parameters.Add("@AltPhoneWork", ContactInfoSecondary.PhoneWork);
              lCommand.Parameters.Add("@AltPhoneMobile", ContactInfoSecondary.PhoneMobile);
              lCommand.Parameters.Add("@AltFax", ContactInfoSecondary.Fax);
              lCommand.Parameters.Add("@AltEmail", ContactInfoSecondary.Email);
              lCommand.Parameters.Add("@AltWebsite", ContactInfoSecondary.Website);

              // Emergency Contact Information
              lCommand.Parameters.Add("@IceAddressLn1", ContactInfoEmergency.Address.AddressLn1);
              lCommand.Parameters.Add("@IceAddressLn2", ContactInfoEmergency.Address.AddressLn2);
              lCommand.Parameters.Add("@IceAddressLn3", ContactInfoEmergency.Address.AddressLn3);
              lCommand.Parameters.Add("@IceCity", ContactInfoEmergency.Address.City);
              lCommand.Parameters.Add("@IceStateProv", ContactInfoEmergency.Address.StateProv);
              lCommand.Parameters.Add("@IcePostalCode", ContactInfoEmergency.Address.PostalCode);
              lCommand.Parameters.Add("@IceCountry", ContactInfoEmergency.Address.Country);
              lCommand.Parameters.Add("@IcePhoneHome", ContactInfoEmergency.PhoneHome);
              lCommand.Parameters.Add("@IcePhoneWork", ContactInfoEmergency.PhoneWork);
              lCommand.Parameters.Add("@IcePhoneMobile", ContactInfoEmergency.PhoneMobile);
              lCommand.Parameters.Add("@IceFax", ContactInfoEmergency.Fax);
              lCommand.Parameters.Add("@IceEmail", ContactInfoEmergency.Email);
              lCommand.Parameters.Add("@IceWebsite", ContactInfoEmergency.Website);

              lCommand.Parameters.Add("@Gender", (short)Gender);
              lCommand.Parameters.Add("@BirthDate", String.Format("{0:yyyy/MM/dd}", BirthDate));
              lCommand.Parameters.Add("@NationalHealthID", NationalHealthID);
              lCommand.Parameters.Add("@Occupation", Occupation);
              lCommand.Parameters.Add("@Physician", InsuranceInfo.Physician);
              lCommand.Parameters.Add("@Referral", InsuranceInfo.Referral);
              lCommand.Parameters.Add("@Insurance1", InsuranceInfo.Insurance1);
              lCommand.Parameters.Add("@Insurance1Num", InsuranceInfo.Insurance1Num);
              lCommand.Parameters.Add("@Insurance2", InsuranceInfo.Insurance2);
              lCommand.Parameters.Add("@Insurance2Num", InsuranceInfo.Insurance2Num);
              lCommand.Parameters.Add("@Other", InsuranceInfo.Other);
              lCommand.Parameters.Add("@ClientGroup", InsuranceInfo.ClientGroup);
              lCommand.Parameters.Add("@ProductInUseType", (short)MarketingInfo.ProductInUseType);
              lCommand.Parameters.Add("@ProductInUseOrigin", (short)MarketingInfo.ProductInUseOrigin);
              lCommand.Parameters.Add("@RecModifiedBy", RecModifiedBy);
              lCommand.Parameters.Add("@RecModifiedDateTime", String.Format("{0:yyyy/MM/dd HH:mm:ss}", RecModifiedDateTime));
              lCommand.Parameters.Add("@Notes", Notes);

              // Runs without a result, so the returned key is the one chosen above rather than
              // anything reported by the database.
              DB.RunNonQuery(lCommand);

            }
            else
            {
              TAppLog.LogMessage("TPatient.SaveToDatabase", "Failed to open database connection.", "JALTENIX.Log.txt"); 
            }
          }
          finally
          {
            TAppLog.LogMessage("TPatient.SaveToDatabase", "Close database connection.", "JALTENIX.Log.txt");
            
            DB.CloseConnection();
          }

          TAppLog.LogMessage("TPatient.SaveToDatabase", "End.", "JALTENIX.Log.txt");

          return (lSavedRecID);
        }

        /// <summary>
        /// The RecID parameter shadows the RecID property inside this method, so every use here
        /// refers to the argument. A missing row or an unopened connection clears the object.
        /// Exceptions from the lookup propagate after the connection is closed.
        /// </summary>
        public void LoadFromDatabase_EzDB5(int RecID)
        {
          TEzDatabase5 DB = new TEzDatabase5();

          try
          {
            if (DB.OpenConnection())
            {
              DataTable lPatientsTable = DB.GetPatientRec(RecID);

              if (lPatientsTable.Rows.Count > 0)
              {
                // Only the first returned row is loaded, through the current-schema mapping.
                LoadFromRecord_EzDB5((DataRow)lPatientsTable.Rows[0]);
              }
              else
              {
                Clear();
              }
            }
            else
            {
              TAppLog.LogMessage("TPatient.LoadFromDatabase", "Failed to open database connection.", "JALTENIX.Log.txt");
              Clear();
            }
          }
          finally
          {
            DB.CloseConnection();
          }
        }

        /// <summary>
        /// Same flow against TEzDatabase4, with rows mapped by LoadFromRecord_ezDB4. That mapping
        /// sets RecID to 0, so a loaded patient is treated as unsaved.
        /// </summary>
        public void LoadFromDatabase_ezDB4(int RecID)
        {
          TEzDatabase4 DB = new TEzDatabase4();

          try
          {
            if (DB.OpenConnection())
            {
              DataTable lPatientsTable = DB.GetPatientRec(RecID);

              if (lPatientsTable.Rows.Count > 0)
              {
                LoadFromRecord_ezDB4(lPatientsTable.Rows[0]);
              }
              else
              {
                Clear();
              }
            }
            else
            {
              TAppLog.LogMessage("TPatient.LoadFromDatabase", "Failed to open database connection.", "JALTENIX.Log.txt");
              Clear();
            }
          }
          finally
          {
            DB.CloseConnection();
          }
        }

        /// <summary>
        /// Copies a subset of fields into a typed PATIENT row between BeginEdit and EndEdit: ID,
        /// names, gender, birth date, and the primary address, email and phones. Any exception is
        /// logged and not rethrown.
        /// </summary>
        public void LoadToRecord(datasetEzFIT5DB.PATIENTRow ARow)
        {
          try
          {
            ARow.BeginEdit();

            // When RecID is 0 or less, a new key is drawn from TDatabaseModule and written only to
            // the row. The object's own RecID is left unchanged.
            if (RecID > 0)
              ARow.PATIENTRECID = RecID;
            else
              ARow.PATIENTRECID = TDatabaseModule.GetNextPatientRecID();

            ARow.PATIENTID = PatientID;
            ARow.LASTNAME = LastName;
            ARow.FIRSTNAME = FirstName;
            
            ARow.GENDER = (short)Gender;
            ARow.BIRTHDATE = BirthDate;

            ARow.ADDRESS1 = ContactInfo.Address.AddressLn1;
            ARow.ADDRESS2 = ContactInfo.Address.AddressLn2;
            ARow.ADDRESS3 = ContactInfo.Address.AddressLn3;
            ARow.CITY = ContactInfo.Address.City;
            ARow.STATEPROV = ContactInfo.Address.StateProv;
            ARow.POSTALCODE = ContactInfo.Address.PostalCode;
            ARow.COUNTRY = ContactInfo.Address.Country;
            ARow.EMAIL = ContactInfo.Email;
            ARow.PHONEHOME = ContactInfo.PhoneHome;
            ARow.PHONEWORK = ContactInfo.PhoneWork;
            ARow.PHONEMOBILE = ContactInfo.PhoneMobile;

            ARow.EndEdit();
          }
          catch (Exception lEx)
          {
            TAppLog.LogException("TPatient.LoadToRecord", lEx, "JALTENIX.Log.txt");
          }
        }
        
        /// <summary>
        /// Untyped counterpart that fills every column by name, including the secondary and
        /// emergency contacts, insurance, marketing and audit fields. Values are assigned as
        /// stored, without the length cuts SaveToDatabase applies. Any exception is logged and not
        /// rethrown.
        /// </summary>
        public void LoadToRecord(DataRow ARow)
        {
          try
          {
            ARow.BeginEdit();

            // Same key rule as the typed overload: a fresh key goes into the row, and the object's
            // RecID stays as it was.
            if (RecID > 0)
              ARow["PATIENTRECID"] = RecID;
            else
              ARow["PATIENTRECID"] = TDatabaseModule.GetNextPatientRecID();

            ARow["PATIENTID"] = PatientID;
            ARow["LASTNAME"] = LastName;
            ARow["FIRSTNAME"] = FirstName;
            ARow["MIDDLENAME"] = MiddleName;
            ARow["PREFIX"] = Prefix;

            // Primary Contact Information
            ARow["ADDRESS1"] = ContactInfo.Address.AddressLn1;
            ARow["ADDRESS2"] = ContactInfo.Address.AddressLn2;
            ARow["ADDRESS3"] = ContactInfo.Address.AddressLn3;
            ARow["CITY"] = ContactInfo.Address.City;
            ARow["STATEPROV"] = ContactInfo.Address.StateProv;
            ARow["POSTALCODE"] = ContactInfo.Address.PostalCode;
            ARow["COUNTRY"] = ContactInfo.Address.Country;
            ARow["PHONEHOME"] = ContactInfo.PhoneHome;
            ARow["PHONEWORK"] = ContactInfo.PhoneWork;
            ARow["PHONEMOBILE"] = ContactInfo.PhoneMobile;
            ARow["FAX"] = ContactInfo.Fax;
            ARow["EMAIL"] = ContactInfo.Email;
            ARow["WEBSITE"] = ContactInfo.Website;

            // Secondary Contact Information
            ARow["ALTADDRESS1"] = ContactInfoSecondary.Address.AddressLn1;
            ARow["ALTADDRESS2"] = ContactInfoSecondary.Address.AddressLn2;
            ARow["ALTADDRESS3"] = ContactInfoSecondary.Address.AddressLn3;
            ARow["ALTCITY"] = ContactInfoSecondary.Address.City;
            ARow["ALTSTATEPROV"] = ContactInfoSecondary.Address.StateProv;
            ARow["ALTPOSTALCODE"] = ContactInfoSecondary.Address.PostalCode;
            ARow["ALTCOUNTRY"] = ContactInfoSecondary.Address.Country;
            ARow["ALTPHONEHOME"] = ContactInfoSecondary.PhoneHome;
            ARow["ALTPHONEWORK"] = ContactInfoSecondary.PhoneWork;
            ARow["ALTPHONEMOBILE"] = ContactInfoSecondary.PhoneMobile;
            ARow["ALTFAX"] = ContactInfoSecondary.Fax;
            ARow["ALTEMAIL"] = ContactInfoSecondary.Email;
            ARow["ALTWEBSITE"] = ContactInfoSecondary.Website;

            // Emergency Contact Information
            ARow["ICEADDRESS1"] = ContactInfoEmergency.Address.AddressLn1;
            ARow["ICEADDRESS2"] = ContactInfoEmergency.Address.AddressLn2;
            ARow["ICEADDRESS3"] = ContactInfoEmergency.Address.AddressLn3;
            ARow["ICECITY"] = ContactInfoEmergency.Address.City;
            ARow["ICESTATEPROV"] = ContactInfoEmergency.Address.StateProv;
            ARow["ICEPOSTALCODE"] = ContactInfoEmergency.Address.PostalCode;
            ARow["ICECOUNTRY"] = ContactInfoEmergency.Address.Country;
            ARow["ICEPHONEHOME"] = ContactInfoEmergency.PhoneHome;
            ARow["ICEPHONEWORK"] = ContactInfoEmergency.PhoneWork;
            ARow["ICEPHONEMOBILE"] = ContactInfoEmergency.PhoneMobile;
            ARow["ICEFAX"] = ContactInfoEmergency.Fax;
            ARow["ICEEMAIL"] = ContactInfoEmergency.Email;
            ARow["ICEWEBSITE"] = ContactInfoEmergency.Website;
            

            // Gender is stored as its underlying value narrowed to short, matching the code the
            // loaders map back.
            ARow["GENDER"] = (short)Gender;
            ARow["BIRTHDATE"] = BirthDate;
            ARow["NATIONALHEALTHID"] = NationalHealthID;
            ARow["OCCUPATION"] = Occupation;
            ARow["PHYSICIAN"] = InsuranceInfo.Physician;
            ARow["REFERRAL"] = InsuranceInfo.Referral;
            ARow["INSURANCE1"] = InsuranceInfo.Insurance1;
            ARow["INSURANCE1NUM"] = InsuranceInfo.Insurance1Num;
            ARow["INSURANCE2"] = InsuranceInfo.Insurance2;
            ARow["INSURANCE2NUM"] = InsuranceInfo.Insurance2Num;
            ARow["OTHER"] = InsuranceInfo.Other;
            ARow["CLIENTGROUP"] = InsuranceInfo.ClientGroup;

            // Marketing enums are assigned as boxed enum values, leaving conversion to the
            // column's type to the DataRow.
            ARow["PRODUCTINUSETYPE"] = MarketingInfo.ProductInUseType;
            ARow["PRODUCTINUSEORIGIN"] = MarketingInfo.ProductInUseOrigin;

            ARow["RECMODIFIEDBY"] = RecModifiedBy;
            ARow["RECMODIFIEDDATETIME"] = RecModifiedDateTime;
            ARow["NOTES"] = Notes;

            ARow.EndEdit();
          }
          catch (Exception lEx)
          {
            TAppLog.LogException("TPatient.LoadToRecord", lEx, "JALTENIX.Log.txt");
          }
        }


        public void LoadFromRecord(datasetEzFIT5DB.PATIENTRow ARow)
        {
          try
          {
            // Set before any field is copied, so the object reports View even if a later field
            // fails to load.
            RecordState = TOperationType.View;

            // The typed columns are copied through the normal setters, so each loaded field raises
            // its change event.
            RecID = ARow.PATIENTRECID;
            PatientID = ARow.PATIENTID.ToString();
            FirstName = ARow.FIRSTNAME.ToString();
            LastName = ARow.LASTNAME.ToString();

            // Only the codes 0 and 1 are cast to TGender. Any other code, such as 2 or -1, becomes
            // Male.
            Gender = (ARow.GENDER < 0 || ARow.GENDER > 1 ? TGender.Male : (TGender)ARow.GENDER);

            // A null BIRTHDATE falls back to a fixed date parsed with the current culture.
            // Otherwise the value is converted to text and parsed back. Either result passes
            // through the BirthDate setter's century check.
            BirthDate = 
              (ARow.IsNull("BIRTHDATE") ? 
                 DateTime.Parse("01/01/1900") : 
                 DateTime.Parse(ARow.BIRTHDATE.ToString()));

            ContactInfo.Address.AddressLn1 = ARow.ADDRESS1.ToString();
            ContactInfo.Address.AddressLn2 = ARow.ADDRESS2.ToString();
            ContactInfo.Address.City = ARow.CITY.ToString();
            ContactInfo.Address.StateProv = ARow.STATEPROV.ToString();
            ContactInfo.Address.PostalCode = ARow.POSTALCODE.ToString();
            ContactInfo.Address.Country = ARow.COUNTRY.ToString();
            ContactInfo.Email = ARow.EMAIL.ToString();
            ContactInfo.PhoneHome = ARow.PHONEHOME.ToString();
            ContactInfo.PhoneWork = ARow.PHONEWORK.ToString();
            ContactInfo.PhoneMobile = ARow.PHONEMOBILE.ToString();
          }
          catch (Exception lEx)
          {
            // On failure the fields already copied keep their new values and the rest keep their
            // old ones. A modal box shows the exception text.
            TAppLog.LogException("TPatient.LoadFromRecord", lEx, "JALTENIX.Log.txt");
            
            MessageBox.Show(string.Format("TPatient.LoadFromRecord(): Exception \n\r{0}", lEx), "Load From Record", MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Error);
          }
        }

        /// <summary>
        /// Reads every column by name and converts text columns with ToString, so a DBNull becomes
        /// an empty string. Any exception stops the load partway, leaving earlier fields loaded and
        /// later ones as they were.
        /// </summary>
        public void LoadFromRecord_EzDB5(DataRow ARow)
        {
          try 
          {
            RecordState = TOperationType.View;

            // The (int) unboxing requires the column to hold an Int32. Any other type throws here,
            // ending the load with only RecordState changed.
            RecID = (int)ARow["PATIENTRECID"];
            PatientID = ARow["PATIENTID"].ToString();
            LastName = ARow["LASTNAME"].ToString();
            FirstName = ARow["FIRSTNAME"].ToString();
            MiddleName = ARow["MIDDLENAME"].ToString();
            Prefix = ARow["PREFIX"].ToString();

            // Primary Contact Information
            ContactInfo.Address.AddressLn1 = ARow["ADDRESS1"].ToString();
            ContactInfo.Address.AddressLn2 = ARow["ADDRESS2"].ToString();
            ContactInfo.Address.AddressLn3 = ARow["ADDRESS3"].ToString();
            ContactInfo.Address.City = ARow["CITY"].ToString();
            ContactInfo.Address.StateProv = ARow["STATEPROV"].ToString();
            ContactInfo.Address.PostalCode = ARow["POSTALCODE"].ToString();
            ContactInfo.Address.Country = ARow["COUNTRY"].ToString();
            ContactInfo.PhoneHome = ARow["PHONEHOME"].ToString();
            ContactInfo.PhoneWork = ARow["PHONEWORK"].ToString();
            ContactInfo.PhoneMobile = ARow["PHONEMOBILE"].ToString();
            ContactInfo.Fax = ARow["FAX"].ToString();
            ContactInfo.Email = ARow["EMAIL"].ToString();
            ContactInfo.Website = ARow["WEBSITE"].ToString();

            // Secondary Contact Information
            ContactInfoSecondary.Address.AddressLn1 = ARow["ALTADDRESS1"].ToString();
            ContactInfoSecondary.Address.AddressLn2 = ARow["ALTADDRESS2"].ToString();
            ContactInfoSecondary.Address.AddressLn3 = ARow["ALTADDRESS3"].ToString();
            ContactInfoSecondary.Address.City = ARow["ALTCITY"].ToString();
            ContactInfoSecondary.Address.StateProv = ARow["ALTSTATEPROV"].ToString();
            ContactInfoSecondary.Address.PostalCode = ARow["ALTPOSTALCODE"].ToString();
            ContactInfoSecondary.Address.Country = ARow["ALTCOUNTRY"].ToString();
            ContactInfoSecondary.PhoneHome = ARow["ALTPHONEHOME"].ToString();
            ContactInfoSecondary.PhoneWork = ARow["ALTPHONEWORK"].ToString();
            ContactInfoSecondary.PhoneMobile = ARow["ALTPHONEMOBILE"].ToString();
            ContactInfoSecondary.Fax = ARow["ALTFAX"].ToString();
            ContactInfoSecondary.Email = ARow["ALTEMAIL"].ToString();
            ContactInfoSecondary.Website = ARow["ALTWEBSITE"].ToString();

            // Emergency Contact Information
            ContactInfoEmergency.Address.AddressLn1 = ARow["ICEADDRESS1"].ToString();
            ContactInfoEmergency.Address.AddressLn2 = ARow["ICEADDRESS2"].ToString();
            ContactInfoEmergency.Address.AddressLn3 = ARow["ICEADDRESS3"].ToString();
            ContactInfoEmergency.Address.City = ARow["ICECITY"].ToString();
            ContactInfoEmergency.Address.StateProv = ARow["ICESTATEPROV"].ToString();
            ContactInfoEmergency.Address.PostalCode = ARow["ICEPOSTALCODE"].ToString();
            ContactInfoEmergency.Address.Country = ARow["ICECOUNTRY"].ToString();
            ContactInfoEmergency.PhoneHome = ARow["ICEPHONEHOME"].ToString();
            ContactInfoEmergency.PhoneWork = ARow["ICEPHONEWORK"].ToString();
            ContactInfoEmergency.PhoneMobile = ARow["ICEPHONEMOBILE"].ToString();
            ContactInfoEmergency.Fax = ARow["ICEFAX"].ToString();
            ContactInfoEmergency.Email = ARow["ICEEMAIL"].ToString();
            ContactInfoEmergency.Website = ARow["ICEWEBSITE"].ToString();

            // GENDER is read as text and parsed as an integer, so non-numeric text throws
            // FormatException. Values outside 0 to 1 map to Male, as in the typed loader.
            Gender = 
              (int.Parse(ARow["GENDER"].ToString()) < 0 || int.Parse(ARow["GENDER"].ToString()) > 1 ? 
                TGender.Male : 
                (TGender)int.Parse(ARow["GENDER"].ToString()));

            // Direct unboxing means a null or non-DateTime BIRTHDATE throws, and every field after
            // this one stays unloaded.
            BirthDate = (DateTime)ARow["BIRTHDATE"];
            NationalHealthID = ARow["NATIONALHEALTHID"].ToString();
            Occupation = ARow["OCCUPATION"].ToString();
            InsuranceInfo.Physician = ARow["PHYSICIAN"].ToString();
            InsuranceInfo.Referral = ARow["REFERRAL"].ToString();
            InsuranceInfo.Insurance1 = ARow["INSURANCE1"].ToString();
            InsuranceInfo.Insurance1Num = ARow["INSURANCE1NUM"].ToString();
            InsuranceInfo.Insurance2 = ARow["INSURANCE2"].ToString();
            InsuranceInfo.Insurance2Num = ARow["INSURANCE2NUM"].ToString();
            InsuranceInfo.Other = ARow["OTHER"].ToString();
            InsuranceInfo.ClientGroup = ARow["CLIENTGROUP"].ToString();
            // Each marketing column must hold a string. Enum.Parse accepts either a member name or
            // the numeric text of a value.
            MarketingInfo.ProductInUseType = (TInstrumentType)Enum.Parse(typeof(TInstrumentType), (string)ARow["PRODUCTINUSETYPE"]);
            MarketingInfo.ProductInUseOrigin = (TProductOrigin)Enum.Parse(typeof(TProductOrigin), (string)ARow["PRODUCTINUSEORIGIN"]);
            RecModifiedBy = ARow["RECMODIFIEDBY"].ToString();
            // Like BIRTHDATE, a null modification time throws here, so Notes is not loaded.
            RecModifiedDateTime = (DateTime)ARow["RECMODIFIEDDATETIME"];
            Notes = ARow["NOTES"].ToString();
          }
          catch (Exception lEx)
          {
            TAppLog.LogException("TPatient.LoadFromRecord", lEx, "JALTENIX.Log.txt");
            
            MessageBox.Show(string.Format("TPatient.LoadFromRecord(): Exception \n\r{0}", lEx), "Load From Record", MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Error);
          }
        }


        /// <summary>
        /// Maps a row whose columns use different names, such as STATE, ZIP and HOMEPHONE.
        /// RecordState is left unchanged.
        /// </summary>
        public void LoadFromRecord_ezDB4(DataRow ARow)
        {
          try 
          {
            // Forcing the key to 0 means a later SaveToDatabase inserts the patient as a new row
            // rather than matching a stored key.
            RecID = 0;
            PatientID = ARow["PATIENTID"].ToString();
            LastName = ARow["LASTNAME"].ToString();
            FirstName = ARow["FIRSTNAME"].ToString();
            
            ContactInfo.Address.AddressLn1 = ARow["ADDRESS1"].ToString();
            ContactInfo.Address.AddressLn2 = ARow["ADDRESS2"].ToString();
            ContactInfo.Address.City = ARow["CITY"].ToString();
            ContactInfo.Address.StateProv = ARow["STATE"].ToString();
            ContactInfo.Address.PostalCode = ARow["ZIP"].ToString();
            ContactInfo.Address.Country = ARow["COUNTRY"].ToString();
            
            ContactInfo.PhoneHome = ARow["HOMEPHONE"].ToString();
            ContactInfo.PhoneWork = ARow["WORKPHONE"].ToString();
            ContactInfo.PhoneMobile = ARow["MOBILEPHONE"].ToString();
            ContactInfo.Email = ARow["EMAIL"].ToString();

            // Gender is stored as a letter. Exactly "F" gives Female; anything else, including
            // empty or lowercase text, gives Male.
            Gender = (ARow["GENDER"].ToString() == "F" ? TGender.Female : TGender.Male);
            // Birth-date errors are swallowed by this inner try. A null or non-date BIRTHDATE
            // leaves BirthDate as it was while the rest of the row has already loaded.
            try
            {
              BirthDate = (DateTime)ARow["BIRTHDATE"];

              // The setter already moves years after the current one back a century. This check
              // also catches a date in the current year that is still ahead of today, moving it
              // back 100 years too.
              if (BirthDate > DateTime.Today)
              {
                BirthDate = BirthDate.AddYears(-100);
              }
            }
            catch (Exception)
            {
            }
          }
          catch (Exception lEx)
          {
            TAppLog.LogException("TPatient.LoadFromRecord_ezDB4", lEx, "JALTENIX.Log.txt");

            MessageBox.Show(string.Format("TPatient.LoadFromRecord_ezDB4(): Exception \n\r{0}", lEx), "Load From Record", MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Error);
          }
        }


        /// <summary>
        /// Deletes the row keyed by RecID; a key of 0 or less is only logged. It returns the RecID
        /// held on entry in every case, so the return value does not show whether a row was
        /// removed. Exceptions propagate after the connection is closed.
        /// </summary>
        public int DeleteFromDatabase()
        {
          int lCurrentRecID = RecID;

          TAppLog.LogMessage("TPatient.DeleteFromDatabase", "Start.", "JALTENIX.Log.txt");
          TEzDatabase5 DB = new TEzDatabase5();

          try
          {
            TAppLog.LogMessage("TPatient.DeleteFromDatabase", "Open database connection.", "JALTENIX.Log.txt");
            if (DB.OpenConnection())
            {
              TAppLog.LogMessage("TPatient.DeleteFromDatabase", String.Format("Delete Patient Record [{0}]...", RecID), "JALTENIX.Log.txt");

              FbCommand lCommand = new FbCommand();

              lCommand.CommandText = "DELETE FROM patient " +
                "WHERE PatientRecID = @PatientRecID ";

              if (RecID > 0)
              {
                lCommand.Parameters.Add("@PatientRecID", RecID);
                
                DB.RunNonQuery(lCommand);
              }
              else
              {
                TAppLog.LogMessage("TPatient.DeleteFromDatabase", "Failed to delete record 0. Invalid RecID.", "JALTENIX.Log.txt");
              }
            }
            else
            {
              TAppLog.LogMessage("TPatient.DeleteFromDatabase", "Failed to open database connection.", "JALTENIX.Log.txt");
            }
          }
          finally
          {
            // Reassigning the saved key raises a RecID change event even though the value is the
            // same.
            RecID = lCurrentRecID;

            TAppLog.LogMessage("TPatient.DeleteFromDatabase", "Close database connection.", "JALTENIX.Log.txt");
            
            DB.CloseConnection();
          }

          TAppLog.LogMessage("TPatient.DeleteFromDatabase", "End.", "JALTENIX.Log.txt");

          return (RecID);
        }
        
        /// <summary>
        /// Looks up a key by last and first name without assigning it to RecID, leaving that choice
        /// to the caller. Unlike save and load, a failed connection throws after logging, and the
        /// finally block still closes the connection.
        /// </summary>
        public int GetRecIDFromDatabase()
        {
          TAppLog.LogMessage("TPatient.GetRecIDFromDatabase", "Start.", "JALTENIX.Log.txt");
          
          int lRecID = 0;

          TEzDatabase5 lDB = new TEzDatabase5();
          
          try
          {
            TAppLog.LogMessage("TPatient.GetRecIDFromDatabase", "Opening DB connection...", "JALTENIX.Log.txt");
            
            if (lDB.OpenConnection())
            {
              TAppLog.LogMessage("TPatient.GetRecIDFromDatabase", String.Format("Getting Patient RecID for {0} {1}.", LastName, FirstName), "JALTENIX.Log.txt");
              
              lRecID = lDB.GetPatientRecID(LastName, FirstName);
            }
            else
            {
              TAppLog.LogMessage("TPatient.GetRecIDFromDatabase", "Failed to open database connection.", "JALTENIX.Log.txt");

              throw (new Exception("Failed to connect to database.  Server not running or connection string is misconfigured."));
            }
          }
          finally
          {
            lDB.CloseConnection();
          }

          TAppLog.LogMessage("TPatient.GetRecIDFromDatabase", "End.", "JALTENIX.Log.txt");
          
          return (lRecID);
        }


        /// <summary>
        /// Writes one header line and one data line for the chosen layout, replacing any existing
        /// file of that name. For a platform other than the two handled, both lines are empty
        /// strings.
        /// </summary>
        public void ExportToCSVFile(String aFileName, TDataExportTargetPlatform DataExportTargetPlatform = TDataExportTargetPlatform.EzFITCSV)
        {
          List<String> lContents = new List<string>();

          lContents.Add(GetPatientCSVFormatHeader(DataExportTargetPlatform));
          lContents.Add(GetPatientInCSVFormat(DataExportTargetPlatform));
          
          File.WriteAllLines(aFileName, lContents);
        }
        
        public String GetPatientCSVFormatHeader(TDataExportTargetPlatform DataExportTargetPlatform = TDataExportTargetPlatform.EzFITCSV)
        {
          // The EzFITCSV header names 27 columns and the EzDERM header names 30.
          // GetPatientInCSVFormat must emit values in exactly this order for each layout.
          switch (DataExportTargetPlatform)
          {
            case TDataExportTargetPlatform.EzFITCSV:
              return "PatientID," +
                "PatientNumber," +
                "FirstName," +
                "LastName," +
                "MiddleName," +
                "Prefix," +
                "Gender,BirthDate," +
                "AddressLn1,AddressLn2,AddressLn3," +
                "City,StateProv,PostalCode,Country,Email,PhoneHome,PhoneWork,PhoneMobile,NationalHealthID,Insurance1,Insurance2," +
                "Physician,Referral,Other,CreatedBy,CreatedDate";
            case TDataExportTargetPlatform.EzDERM:
              return "PatientGUID,PatientNo,FirstName,LastName,MiddleName,Gender,BirthDate,"+
                "Address1,Address2,Address3,CreateDate,UserID,Salutation,ZipCode,City,CreatedBy,Title,"+
                "Province,Country,HomeTelephone,WorkTelephone,SSNumber,EMail,Insurance1,Insurance2,Referral,"+
                "Physician,MobileTelephone,Other1,Other2";
            default:
              return (string.Empty);
          }
        }

        /// <summary>
        /// Builds one data line whose field order mirrors GetPatientCSVFormatHeader. Every value is
        /// followed by a comma, so the line ends with a comma after the last column while the
        /// header does not.
        /// </summary>
        public String GetPatientInCSVFormat(TDataExportTargetPlatform DataExportTargetPlatform = TDataExportTargetPlatform.EzFITCSV)
        {
          // Used for the user columns in the EzDERM layout; the EzFIT branch writes the same text
          // as a literal.
          const string lDefaultUser = "SYS";
          string lResult = "";

          switch (DataExportTargetPlatform)
          {
            case TDataExportTargetPlatform.EzFITCSV:
              // The RecID key is written unpadded and unquoted into the PatientID column.
              lResult += String.Format("{0},", RecID);
              
              lResult += String.Format("{0},", SanitizeField(String.Format("{0:D7}", PatientID)));
              lResult += String.Format("{0},", SanitizeField(FirstName.ToUpper()));
              lResult += String.Format("{0},", SanitizeField(LastName.ToUpper()));
              lResult += String.Format("{0},", SanitizeField(MiddleName.ToUpper()));
              lResult += String.Format("{0},", SanitizeField(Prefix.ToUpper()));
              // Gender is written as the enum member name, for example "Female".
              lResult += String.Format("{0},", Gender);
              // D4 and D2 pad the date parts with zeros to four and two digits, so month 3 becomes
              // "03".
              lResult += String.Format("{0},", string.Format("{0:D4}-{1:D2}-{2:D2}", BirthDate.Year, BirthDate.Month, BirthDate.Day));

              lResult += String.Format("{0},", SanitizeField(ContactInfo.Address.AddressLn1.ToUpper()));
              lResult += String.Format("{0},", SanitizeField(ContactInfo.Address.AddressLn2.ToUpper()));
              lResult += String.Format("{0},", SanitizeField(ContactInfo.Address.AddressLn3.ToUpper()));
              lResult += String.Format("{0},", SanitizeField(ContactInfo.Address.City.ToUpper()));
              lResult += String.Format("{0},", SanitizeField(ContactInfo.Address.StateProv.ToUpper()));
              lResult += String.Format("{0},", SanitizeField(ContactInfo.Address.PostalCode.ToUpper()));
              lResult += String.Format("{0},", SanitizeField(ContactInfo.Address.Country.ToUpper()));
              
              // Email is lowercased, while names, addresses, physician and other are uppercased.
              // Phones, IDs, insurance names and referral keep their stored case.
              lResult += String.Format("{0},", SanitizeField(ContactInfo.Email.ToLower()));
              lResult += String.Format("{0},", SanitizeField(ContactInfo.PhoneHome));
              lResult += String.Format("{0},", SanitizeField(ContactInfo.PhoneWork));
              lResult += String.Format("{0},", SanitizeField(ContactInfo.PhoneMobile));
              
              lResult += String.Format("{0},", SanitizeField(NationalHealthID));
              lResult += String.Format("{0},", SanitizeField(InsuranceInfo.Insurance1));
              lResult += String.Format("{0},", SanitizeField(InsuranceInfo.Insurance2));
              lResult += String.Format("{0},", SanitizeField(InsuranceInfo.Physician.ToUpper()));
              lResult += String.Format("{0},", SanitizeField(InsuranceInfo.Referral));
              lResult += String.Format("{0},", SanitizeField(InsuranceInfo.Other.ToUpper()));
              
              lResult += "SYS,";
              // The record's modification time fills the CreatedDate column as year-month-day, a
              // T, then hours, minutes and seconds.
              lResult += string.Format("{0},", string.Format("{0:D4}-{1:D2}-{2:D2}T{3:D2}:{4:D2}:{5:D2}", RecModifiedDateTime.Year, RecModifiedDateTime.Month, RecModifiedDateTime.Day, RecModifiedDateTime.Hour, RecModifiedDateTime.Minute, RecModifiedDateTime.Second));
            break;
            
            case TDataExportTargetPlatform.EzDERM:
              // A fresh GUID is generated on every call, so exporting the same patient twice
              // yields different PatientGUID values.
              lResult += string.Format("{0},", Guid.NewGuid().ToString());
              // The key is padded to seven digits, so 42 becomes "0000042". Longer keys are
              // written in full.
              lResult += string.Format("{0},", SanitizeField(String.Format("{0:D7}", RecID)));
              lResult += String.Format("{0},", SanitizeField(FirstName.ToUpper()));
              lResult += String.Format("{0},", SanitizeField(LastName.ToUpper()));
              lResult += String.Format("{0},", SanitizeField(MiddleName.ToUpper()));
              lResult += String.Format("{0},", Gender);
              // The birth date is written with a fixed midnight time part.
              lResult += String.Format("{0},", string.Format("{0:D4}-{1:D2}-{2:D2}T00:00:00", BirthDate.Year, BirthDate.Month, BirthDate.Day));
              lResult += String.Format("{0},", SanitizeField(ContactInfo.Address.AddressLn1.ToUpper()));
              lResult += String.Format("{0},", SanitizeField(ContactInfo.Address.AddressLn2.ToUpper()));
              lResult += String.Format("{0},", SanitizeField(ContactInfo.Address.AddressLn3.ToUpper()));
              lResult += string.Format("{0},", string.Format("{0:D4}-{1:D2}-{2:D2}T{3:D2}:{4:D2}:{5:D2}", RecModifiedDateTime.Year, RecModifiedDateTime.Month, RecModifiedDateTime.Day, RecModifiedDateTime.Hour, RecModifiedDateTime.Minute, RecModifiedDateTime.Second));
              lResult += string.Format("{0},", lDefaultUser); // UserID
              // Prefix fills the Salutation column here and the Title column below.
              lResult += String.Format("{0},", SanitizeField(Prefix.ToUpper()));
              lResult += String.Format("{0},", SanitizeField(ContactInfo.Address.PostalCode.ToUpper()));
              lResult += String.Format("{0},", SanitizeField(ContactInfo.Address.City.ToUpper()));
              lResult += string.Format("{0},", lDefaultUser);  // CreatedBy
              lResult += String.Format("{0},", SanitizeField(Prefix.ToUpper()));
              lResult += String.Format("{0},", SanitizeField(ContactInfo.Address.StateProv.ToUpper()));
              lResult += String.Format("{0},", SanitizeField(ContactInfo.Address.Country.ToUpper()));
              lResult += String.Format("{0},", SanitizeField(ContactInfo.PhoneHome));
              lResult += String.Format("{0},", SanitizeField(ContactInfo.PhoneWork));
              lResult += String.Format("{0},", SanitizeField(NationalHealthID));
              lResult += String.Format("{0},", SanitizeField(ContactInfo.Email.ToLower()));
              lResult += String.Format("{0},", SanitizeField(InsuranceInfo.Insurance1));
              lResult += String.Format("{0},", SanitizeField(InsuranceInfo.Insurance2));
              lResult += String.Format("{0},", SanitizeField(InsuranceInfo.Referral));
              lResult += String.Format("{0},", SanitizeField(InsuranceInfo.Physician.ToUpper()));
              lResult += String.Format("{0},", SanitizeField(ContactInfo.PhoneMobile));
              lResult += String.Format("{0},", SanitizeField(InsuranceInfo.Other.ToUpper()));
              // Empty Other2 column, still followed by the trailing comma.
              lResult += string.Format("{0},", string.Empty); // Other2
              break;
          }
          return lResult;
        }

        /// <summary>
        /// Wraps a value in double quotes only when it contains a comma, so Apt 4, Unit B becomes
        /// "Apt 4, Unit B". A null value throws NullReferenceException.
        /// </summary>
        private String SanitizeField(String data)
        {
          return (data.Contains(",") ? String.Format("\"{0}\"", data) : data);
        }
        
        /// <summary>
        /// Copies every field from the source through the setters. Nested contact, insurance and
        /// marketing objects are filled in place through their own Copy methods, while PrivateData
        /// is shared by reference. RecordState is not copied, and a null source throws on the first
        /// line.
        /// </summary>
        public void Copy(TPatient aSrcPatient)
        {
          RecID = aSrcPatient.RecID;
          PatientID = aSrcPatient.PatientID;
          // The names are set before ContactInfo.Copy runs, so whatever the contact copy writes
          // replaces the names the setters copied into the primary contact.
          LastName = aSrcPatient.LastName;
          FirstName = aSrcPatient.FirstName;
          MiddleName = aSrcPatient.MiddleName;
          Prefix = aSrcPatient.Prefix;
          ContactInfo.Copy(aSrcPatient.ContactInfo);
          ContactInfoSecondary.Copy(aSrcPatient.ContactInfoSecondary);
          ContactInfoEmergency.Copy(aSrcPatient.ContactInfoEmergency);
          Gender = aSrcPatient.Gender;
          BirthDate = aSrcPatient.BirthDate;
          Occupation = aSrcPatient.Occupation;
          NationalHealthID = aSrcPatient.NationalHealthID;
          InsuranceInfo.Copy(aSrcPatient.InsuranceInfo);
          MarketingInfo.Copy(aSrcPatient.MarketingInfo);
          RecModifiedBy = aSrcPatient.RecModifiedBy;
          RecModifiedDateTime = aSrcPatient.RecModifiedDateTime;
          Notes = aSrcPatient.Notes;
          PrivateDataFormat = aSrcPatient.PrivateDataFormat;
          PrivateData = aSrcPatient.PrivateData;
          Tag = aSrcPatient.Tag;

          // The nested objects changed in place without their setters running, so their change
          // names are raised here to refresh bindings to them.
          OnPropertyChanged("ContactInfo");
          OnPropertyChanged("ContactInfoSecondary");
          OnPropertyChanged("ContactInfoEmergency");
          OnPropertyChanged("InsuranceInfo");
          OnPropertyChanged("MarketingInfo");
        }




    }
}
