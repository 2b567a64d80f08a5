namespace JALTENIX.Patient.PatientInfo
{
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Security;
    using System.Windows.Forms;
    using JALTENIX.App.Localization;
    using JALTENIX.App.Tools;
    using JALTENIX.App.Logging;

    #region TContactInfo Class

    /// <summary>
    /// Declares the Contact Information Type (aka Data Structure)
    /// </summary>
    /// <remarks>
    /// * Implements INotifyPropertyChanged which is part of .NET's System.ComponentModel namespace
    /// </remarks>
    public class TContactInfo : INotifyPropertyChanged
    {
        #region Variable Declarations ...

        /// <summary>
        /// Declared internal member variable to hold patient address information
        /// </summary>
        private TAddress m_Address;

        /// <summary>
        /// Declared internal member variable to hold patient last name
        /// </summary>
        private string m_LastName = string.Empty;

        /// <summary>
        /// Declared internal member variable to hold patient first name
        /// </summary>
        private string m_FirstName = string.Empty;

        /// <summary>
        /// Declared internal member variable to hold patient middle name
        /// </summary>
        private string m_MiddleName = string.Empty;

        /// <summary>
        /// Declared internal member variable to hold patient prefix
        /// </summary>
        private string m_Prefix = string.Empty;

        /// <summary>
        /// Declared internal member variable to hold patient home phone number
        /// </summary>
        private string m_PhoneHome = string.Empty;

        /// <summary>
        /// Declared internal member variable to hold patient work phone number
        /// </summary>
        private string m_PhoneWork = string.Empty;

        /// <summary>
        /// Declared internal member variable to hold patient cell/mobile phone number
        /// </summary>
        private string m_PhoneMobile = string.Empty;

        /// <summary>
        /// Declared internal member variable to hold patient fax number
        /// </summary>
        private string m_Fax = string.Empty;

        /// <summary>
        /// Declared internal member variable to hold patient e-mail address
        /// </summary>
        private string m_Email = string.Empty;

        /// <summary>
        /// Declared internal member variable to hold patient website
        /// </summary>
        private string m_Website = string.Empty;

        /// <summary>
        /// Declared internal member variable to hold patient's phone number(s) mask
        /// </summary>
        /// <remarks>
        /// * Mask values represented by groups of pound ("#") characters, use "-" character and other 
        ///   separators as required
        /// 
        /// ** Default (US) format is: "###-###-####"
        /// ** Korean format is:       "###-####-####"
        /// </remarks>
        private string _PhoneMask = "###-###-####";

        /// <summary>
        /// Declared internal member variable to hold interator
        /// </summary>
        private int m_Tag = 0;

        #endregion Variable Declarations ...

        #region Property Declarations ...

        /// <summary>
        /// Declared property to hold patient last name
        /// </summary>
        public string LastName
        {
            get { return m_LastName; }
            set
            {
                m_LastName = value;
                OnPropertyChanged("LastName");
            }
        }

        /// <summary>
        /// Declared property to hold patient first name
        /// </summary>
        public string FirstName
        {
            get { return m_FirstName; }
            set
            {
                m_FirstName = value;
                OnPropertyChanged("FirstName");
            }
        }

        /// <summary>
        /// Declared property to hold patient middle name
        /// </summary>
        public string MiddleName
        {
            get { return m_MiddleName; }
            set
            {
                m_MiddleName = value;
                OnPropertyChanged("MiddleName");
            }
        }

        /// <summary>
        /// Declared property to hold patient prefix
        /// </summary>
        /// <remarks>
        /// * Prefix could also be used for "Suffix" in certain cultures while "Suffix" could be used 
        ///   for designations in those cultures
        /// </remarks>
        public string Prefix
        {
            get { return m_Prefix; }
            set
            {
                m_Prefix = value;
                OnPropertyChanged("Prefix");
            }
        }

        /// <summary>
        /// Declared property to hold patient address information
        /// </summary>
        public TAddress Address
        {
            get { return m_Address; }
            set
            {
                m_Address = value;
                // Both names are raised because FullAddress is read from the new object; a binding
                // to either would otherwise keep showing the old address.
                OnPropertyChanged("Address");
                OnPropertyChanged("FullAddress");
            }
        }

        /// <summary>
        /// Declared property to hold patient full address
        /// </summary>
        public string FullAddress
        {
            // Reads through m_Address, so this throws if Address has been set to null; the
            // constructor always assigns one. Edits made through Address.City and the like raise
            // their events on the TAddress object, not on this one.
            get { return m_Address.FullAddress; }
        }

        /// <summary>
        /// Declared property to hold patient home phone number
        /// </summary>
        public string PhoneHome
        {
            get { return m_PhoneHome; }
            set
            {
                // Only digits are stored: "407-111-2222" becomes "4071112222", and null becomes an
                // empty string. Phones and PhonesMasked are raised too because both are built from
                // this field.
                m_PhoneHome = CleanPhoneNumber(value);
                OnPropertyChanged("Phones");
                OnPropertyChanged("PhonesMasked");
                OnPropertyChanged("PhoneHome");
            }
        }
        /// <summary>
        /// Declared property to hold patient work phone number
        /// </summary>
        public string PhoneWork
        {
            get { return m_PhoneWork; }
            set
            {
                // Same digit-only rule and notifications as PhoneHome.
                m_PhoneWork = CleanPhoneNumber(value);
                OnPropertyChanged("Phones");
                OnPropertyChanged("PhonesMasked");
                OnPropertyChanged("PhoneWork");
            }
        }

        /// <summary>
        /// Declared property to hold patient cell/mobile phone number
        /// </summary>
        public string PhoneMobile
        {
            get { return m_PhoneMobile; }
            set
            {
                // Same digit-only rule and notifications as PhoneHome.
                m_PhoneMobile = CleanPhoneNumber(value);
                OnPropertyChanged("Phones");
                OnPropertyChanged("PhonesMasked");
                OnPropertyChanged("PhoneMobile");
            }
        }

        /// <summary>
        /// Declared property to hold patient phone numbers
        /// </summary>
        public string Phones
        {
            get
            {
                string phoneHomeLabel = string.Empty;
                string phoneMobileLabel = string.Empty;
                string phoneWorkLabel = string.Empty;

                // Output order is home, mobile, work. The home and work labels end in ", " while
                // the mobile label has no comma; the final Trim and TrimEnd remove whatever
                // trailing space and comma the last label leaves.
                if (m_PhoneHome != string.Empty)
                    phoneHomeLabel = string.Format("({0}), ", Resources.rsPhoneHomeAbbrev);

                if (m_PhoneMobile != string.Empty)
                    phoneMobileLabel = string.Format("({0})", Resources.rsPhoneMobileAbbrev.Substring(0, 1));

                if (m_PhoneWork != string.Empty)
                    phoneWorkLabel = string.Format("({0}), ", Resources.rsPhoneWorkAbbrev);

                // Empty numbers still fill their slots in the format string, so inner spaces can
                // double up; only the two ends are trimmed. With all three numbers empty the
                // result is an empty string.
                return string.Format("{0} {1} {2} {3} {4} {5}", CleanPhoneNumber(m_PhoneHome), phoneHomeLabel, CleanPhoneNumber(m_PhoneMobile), phoneMobileLabel, CleanPhoneNumber(m_PhoneWork), phoneWorkLabel).Trim().TrimEnd(new char[] { ',' });
            }
        }

        /// <summary>
        /// Declared property to hold masked patient phone numbers
        /// </summary>
        public string PhonesMasked
        {
            get
            {
                string phoneHomeLabel = string.Empty;
                string phoneMobileLabel = string.Empty;
                string phoneWorkLabel = string.Empty;

                if (m_PhoneHome != string.Empty)
                    phoneHomeLabel = string.Format("({0}), ", Resources.rsPhoneHomeAbbrev);

                if (m_PhoneMobile != string.Empty)
                    phoneMobileLabel = string.Format("({0})", Resources.rsPhoneMobileAbbrev.Substring(0, 1));

                if (m_PhoneWork != string.Empty)
                    phoneWorkLabel = string.Format("({0}), ", Resources.rsPhoneWorkAbbrev);

                // Only the exact value "ko" selects the Korean mask; any other value, including
                // "ko-KR" or the "en-US" fallback, gets the US mask. The setting is read and
                // _PhoneMask is overwritten on every read of this property, replacing any value
                // assigned through PhoneMask.
                switch (GetAppCulture())
                {
                    case "ko": // Korean
                        _PhoneMask = "###-####-####";
                        break;

                    default:   // default (US)
                        _PhoneMask = "###-###-####";
                        break;
                }
                // With the US mask, home "4071112222" comes out as "407-111-2222". An empty number
                // still produces the mask's separators, "--", but no label.
                return string.Format("{0} {1} {2} {3} {4} {5}", MaskText(m_PhoneHome, _PhoneMask), phoneHomeLabel, MaskText(m_PhoneMobile, _PhoneMask), phoneMobileLabel, MaskText(m_PhoneWork, _PhoneMask), phoneWorkLabel).Trim().TrimEnd(new char[] { ',' });
            }
        }

        /// <summary>
        /// Declared property to hold patient fax number
        /// </summary>
        public string Fax
        {
            get { return m_Fax; }
            set
            {
                m_Fax = value;
                OnPropertyChanged("Fax");
            }
        }

        /// <summary>
        /// Declared property to hold patient e-mail address
        /// </summary>
        public string Email
        {
            get { return m_Email; }
            set
            {
                m_Email = value;
                OnPropertyChanged("Email");
            }
        }
        
        /// <summary>
        /// Declared property to hold patient website
        /// </summary>
        public string Website
        {
            get { return m_Website; }
            set
            {
                m_Website = value;
                OnPropertyChanged("Website");
            }
        }
                
        /// <summary>
        /// Declared property to hold patient's phone number(s) mask
        /// </summary>
        /// <remarks>
        /// * Mask values represented by groups of pound ("#") characters, use "-" character and other 
        ///   separators as required
        /// 
        /// ** Default (US) format is: "###-###-####"
        /// ** Korean format is:       "###-####-####"
        /// </remarks>
        public string PhoneMask
        {
            get { return _PhoneMask; }
            set { _PhoneMask = value; }
        }

        /// <summary>
        /// Declared property to hold patient iterator
        /// </summary>
        public int Tag
        {
            get { return m_Tag; }
            set
            {
                m_Tag = value;
                OnPropertyChanged("Tag");
            }
        }

        #endregion Property Declarations ...

        #region PropertyChanged Implementation ...

        /// <summary>
        /// Declares the PropertyChanged event
        /// </summary>
        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// Declares the OnPropertyChanged event
        /// </summary>
        /// <param name="name">Name of the changed property</param>
        protected void OnPropertyChanged(string name)
        {
            // The handler is copied to a local so that a subscriber removed between the null check
            // and the call cannot cause a null invocation.
            PropertyChangedEventHandler handler = PropertyChanged;
            if (handler != null)
            {
                handler(this, new PropertyChangedEventArgs(name));
            }
        }

        #endregion PropertyChanged Implementation ...

        #region Constructor ...

        /// <summary>
        /// Declares the default constructor
        /// </summary>
        public TContactInfo()
        {
            // Going through the setter gives Address a non-null starting value, which FullAddress,
            // Clear, Copy and ToXml rely on. No handler can be attached yet, so the events raised
            // here reach nobody.
            Address = new TAddress();
        }

        #endregion Constructor ...

        #region Helper Methods ...

        /// <summary>
        /// Masks text according to given mask
        /// </summary>
        /// <param name="aValue">Value to mask as string</param>
        /// <param name="aMask">Mask to apply as string</param>
        /// <returns>Masked value as string</returns>
        private string MaskText(string aValue, string aMask)
        {
            string sResult = "";
            int iExtraChars = 0;
            // j counts the separators copied so far, so aValue[i - j] is the next unused digit.
            // For "4071112222" and "###-###-####", mask position 4 reads aValue[3]. Only '#' takes
            // a digit; every other mask character is copied as a separator, even after the value
            // has run out. "407333444" therefore gives "407-333-444", and "" gives "--".
            for (int i = 0, j = 0; i < aMask.Length; i++)
            {
                if (aMask[i] == '#')
                {
                    if (i - j < aValue.Length)
                        sResult += aValue[i - j];
                }
                else
                {
                    sResult += aMask[i];
                    j++;
                    // After the loop this holds the total separator count, so the mask length
                    // minus this count is the number of digit slots: 10 for the US mask and 11 for
                    // the Korean one. Digits beyond those slots are appended after an extra "-":
                    // "407111222299" gives "407-111-2222-99".
                    iExtraChars = j;
                }
            }
            // append overflow characters if value exceeds mask's digit positions
            if (aValue.Length > aMask.Length - iExtraChars)
                sResult += string.Format("-{0}", aValue.Substring(aMask.Length - iExtraChars));

            return sResult;
        }

        /// <summary>
        /// Removes any non-digit characters from the given phone number
        /// </summary>
        /// <param name="aPhoneNumber">Phone number to clean as string</param>
        /// <returns>Cleaned (i.e. digits only) phone number as string</returns>
        private string CleanPhoneNumber(string aPhoneNumber)
        {
            // Null becomes empty, so the phone setters never store null. Char.IsDigit accepts any
            // Unicode decimal digit, not just 0-9, and such digits are kept too.
            if (aPhoneNumber != null)
            {
                string sResult = "";
                foreach (char c in aPhoneNumber)
                {
                    if (Char.IsDigit(c))
                        sResult += String.Format("{0}", c);
                }
                return sResult;
            }
            else
                return string.Empty;
        }

        /// <summary>
        /// Gets the culture under which the application is running
        /// </summary>
        /// <returns>Current culture as string</returns>
        private string GetAppCulture()
        {
            // Only an empty setting is replaced by "en-US"; any other value is passed through
            // unchanged for PhonesMasked to compare.
            string aCurrentCulture = TAppSettings.GetValueFromReadWriteConfigFile("Culture", "ezFIT");
            if (aCurrentCulture == string.Empty)
                aCurrentCulture = "en-US";
            return aCurrentCulture;
        }

        #endregion Helper Methods ...
       
        #region Unit Test Methods ...

        /// <summary>
        /// Runs unit tests for this class
        /// </summary>
        public void RunUnitTest()
        {
            // Logs the record before and after filling it, and the test values replace whatever
            // the record held. The phones are logged as stored digits, with the work number at
            // nine digits. Fax keeps its dashes because its setter does not clean the value.
            WriteToLog();
            LastName = "Doe";
            FirstName = "John";
            MiddleName = "E";
            Prefix = "Mr";
            Address.AddressLn1 = "13 Maple St";
            Address.AddressLn2 = "Apt 1004";
            Address.AddressLn3 = "Suite 100";
            Address.City = "Orlando";
            Address.StateProv = "FL";
            Address.PostalCode = "32750";
            Address.Country = "USA";
            PhoneHome = "407-111-2222";
            PhoneMobile = "407-222-3333";
            PhoneWork = "407-333-444";
            Fax = "407-444-5555";
            Email = "noreply@nodomain.com";
            WriteToLog();
        }

        #endregion Unit Test Methods ...

        #region Interface Methods ...

        /// <summary>
        /// Clears member variables to default values
        /// </summary>
        public void Clear()
        {
            // TAddress.Clear writes its fields directly and raises no change events, and
            // FullAddress is not raised here either. The names, Website, PhoneMask and Tag keep
            // their values.
            Address.Clear();
            PhoneHome = string.Empty;
            PhoneWork = string.Empty;
            PhoneMobile = string.Empty;
            Fax = string.Empty;
            Email = string.Empty;
        }

        /// <summary>
        /// Generates an XML fragment representing the current type
        /// </summary>
        /// <param name="xml">XML collection to append to</param>
        public void ToXml(List<string> xml)
        {
            // The fragment is indented four spaces deep. Address.ToXml writes its own lines at six
            // and eight spaces so that they nest inside ContactInfo.
            xml.Add(string.Format("    <ContactInfo>", new object[0]));
            xml.Add(string.Format("      <LastName>{0}</LastName>", SecurityElement.Escape(LastName)));
            xml.Add(string.Format("      <FirstName>{0}</FirstName>", SecurityElement.Escape(FirstName)));
            xml.Add(string.Format("      <MiddleName>{0}</MiddleName>", SecurityElement.Escape(MiddleName)));
            xml.Add(string.Format("      <Prefix>{0}</Prefix>", SecurityElement.Escape(Prefix)));
            // address ...
            Address.ToXml(xml);
            // Phone values are written as their stored digits, not masked.
            xml.Add(string.Format("      <PhoneHome>{0}</PhoneHome>", PhoneHome));
            xml.Add(string.Format("      <PhoneWork>{0}</PhoneWork>", PhoneWork));
            xml.Add(string.Format("      <PhoneMobile>{0}</PhoneMobile>", PhoneMobile));
            xml.Add(string.Format("      <Fax>{0}</Fax>", SecurityElement.Escape(Fax)));
            xml.Add(string.Format("      <Email>{0}</Email>", SecurityElement.Escape(Email)));
            xml.Add(string.Format("      <Website>{0}</Website>", SecurityElement.Escape(Website)));
            // This is whichever mask was stored last, either through the setter or by the most
            // recent read of PhonesMasked.
            xml.Add(string.Format("      <PhoneMask>{0}</PhoneMask>", SecurityElement.Escape(PhoneMask)));
            xml.Add(string.Format("      <Tag>{0}</Tag>", Tag));
            xml.Add(string.Format("    </ContactInfo>", new object[0]));
        }

        /// <summary>
        /// Makes a copy of contact information
        /// </summary>
        /// <param name="aSrcContactInfo">Source contact information to copy from</param>
        public void Copy(TContactInfo aSrcContactInfo)
        {
            // aSrcContactInfo and its Address must be non-null. The address parts are copied into
            // this object's own TAddress instead of sharing the source's instance, so later edits
            // to one do not show in the other. Website, PhoneMask and Tag are not copied.
            LastName = aSrcContactInfo.LastName;
            FirstName = aSrcContactInfo.FirstName;
            MiddleName = aSrcContactInfo.MiddleName;
            Prefix = aSrcContactInfo.Prefix;
            Address.AddressLn1 = aSrcContactInfo.Address.AddressLn1;
            Address.AddressLn2 = aSrcContactInfo.Address.AddressLn2;
            Address.AddressLn3 = aSrcContactInfo.Address.AddressLn3;
            Address.City = aSrcContactInfo.Address.City;
            Address.StateProv = aSrcContactInfo.Address.StateProv;
            Address.PostalCode = aSrcContactInfo.Address.PostalCode;
            Address.Country = aSrcContactInfo.Address.Country;
            PhoneHome = aSrcContactInfo.PhoneHome;
            PhoneMobile = aSrcContactInfo.PhoneMobile;
            PhoneWork = aSrcContactInfo.PhoneWork;
            Fax = aSrcContactInfo.Fax;
            Email = aSrcContactInfo.Email;
            // The address setters above raise events on the TAddress object only, so Address is
            // raised here for bindings that watch this object; FullAddress is not raised.
            OnPropertyChanged("Address");
        }

        /// <summary>
        /// Displays the current contact information in a MessageBox window
        /// </summary>
        /// <remarks>
        /// * For unit testing purposes only
        /// </remarks>
        public void Display()
        {
            System.Windows.Forms.MessageBox.Show(
                ToString() + Environment.NewLine + Environment.NewLine +
                Str());
        }

        /// <summary>
        /// Writes the current contact information to the application's log file
        /// </summary>
        public void WriteToLog()
        {
            TAppLog.LogMessage(
                "WriteToLog()",
                ToString() + Environment.NewLine + Environment.NewLine + Str(),
                "JALTENIX.Log.txt");
        }

        /// <summary>
        /// Serializes contact information to string
        /// </summary>
        /// <returns>Serialized string</returns>
        public string Str()
        {
            // Phones appear as stored digits, unmasked. PhoneMask and Tag are not included.
            string s = string.Empty;
            s += string.Format("Last Name............. : {0}{1}", LastName, Environment.NewLine);
            s += string.Format("First Name............ : {0}{1}", FirstName, Environment.NewLine);
            s += string.Format("Middle Name........... : {0}{1}", MiddleName, Environment.NewLine);
            s += string.Format("Prefix................ : {0}{1}", Prefix, Environment.NewLine);
            s += string.Format("Address............... : {0}{1}", FullAddress, Environment.NewLine);
            s += string.Format("Phone (Home).......... : {0}{1}", PhoneHome, Environment.NewLine);
            s += string.Format("Phone (Work).......... : {0}{1}", PhoneWork, Environment.NewLine);
            s += string.Format("Phone (Mobile)........ : {0}{1}", PhoneMobile, Environment.NewLine);
            s += string.Format("Fax................... : {0}{1}", Fax, Environment.NewLine);
            s += string.Format("Email................. : {0}{1}", Email, Environment.NewLine);
            s += string.Format("Website............... : {0}{1}", Website, Environment.NewLine);
            return s;
        }

        #endregion // Interface Methods ...
    } // end TContactInfo Class

    #endregion TContactInfo Class

    #region TAddress Class

    /// <summary>
    /// Declares the Address Type (aka Data Structure)
    /// </summary>
    /// <remarks>
    /// * Implements INotifyPropertyChanged which is part of .NET's System.ComponentModel namespace
    /// </remarks>
    public class TAddress : INotifyPropertyChanged
    {
        #region Variable Declarations ...

        /// <summary>
        /// Declared internal member variable to hold first address line
        /// </summary>
        private string m_AddressLn1 = string.Empty;

        /// <summary>
        /// Declared internal member variable to hold second address line
        /// </summary>
        private string m_AddressLn2 = string.Empty;

        /// <summary>
        /// Declared internal member variable to hold third address line
        /// </summary>
        private string m_AddressLn3 = string.Empty;

        /// <summary>
        /// Declared internal member variable to hold City
        /// </summary>
        private string m_City = string.Empty;

        /// <summary>
        /// Declared internal member variable to hold State/Province
        /// </summary>
        private string m_StateProv = string.Empty;

        /// <summary>
        /// Declared internal member variable to hold Postal Code
        /// </summary>
        private string m_PostalCode = string.Empty;

        /// <summary>
        /// Declared internal member variable to hold Country
        /// </summary>
        private string m_Country = string.Empty;

        /// <summary>
        /// Declared internal member variable to hold interator 
        /// </summary>
        private int m_Tag = 0;

        #endregion Variable Declarations ...

        #region Property Declarations ...

        /// <summary>
        /// Declared property to hold first address line
        /// </summary>
        public string AddressLn1
        {
            get { return m_AddressLn1; }
            set
            {
                // Every address setter also raises FullAddress, because that property is built
                // from all seven parts.
                m_AddressLn1 = value;
                OnPropertyChanged("AddressLn1");
                OnPropertyChanged("FullAddress");
            }
        }

        /// <summary>
        /// Declared property to hold second address line
        /// </summary>
        public string AddressLn2
        {
            get { return m_AddressLn2; }
            set
            {
                m_AddressLn2 = value;
                OnPropertyChanged("AddressLn2");
                OnPropertyChanged("FullAddress");
            }
        }
        
        /// <summary>
        /// Declared property to hold third address line
        /// </summary>
        public string AddressLn3
        {
            get { return m_AddressLn3; }
            set
            {
                m_AddressLn3 = value;
                OnPropertyChanged("AddressLn3");
                OnPropertyChanged("FullAddress");
            }
        }
        
        /// <summary>
        /// Declared property to hold city
        /// </summary>
        public string City
        {
            get { return m_City; }
            set
            {
                m_City = value;
                OnPropertyChanged("City");
                OnPropertyChanged("FullAddress");
            }
        }
        
        /// <summary>
        /// Declared property to hold State/Province
        /// </summary>
        public string StateProv
        {
            get { return m_StateProv; }
            set
            {
                m_StateProv = value;
                OnPropertyChanged("StateProv");
                OnPropertyChanged("FullAddress");
            }
        }
        
        /// <summary>
        /// Declared property to hold postal code
        /// </summary>
        public string PostalCode
        {
            get { return m_PostalCode; }
            set
            {
                m_PostalCode = value;
                OnPropertyChanged("PostalCode");
                OnPropertyChanged("FullAddress");
            }
        }

        /// <summary>
        /// Declared property to hold country
        /// </summary>
        public string Country
        {
            get { return m_Country; }
            set
            {
                m_Country = value;
                OnPropertyChanged("Country");
                OnPropertyChanged("FullAddress");
            }
        }

        /// <summary>
        /// Declared property to hold full (formatted) address
        /// </summary>
        public string FullAddress
        {
            get
            {
                // Each part that is non-blank after trimming is followed by ", ", and Country
                // comes last with no separator. For example, "13 Maple St", "", "", "Orlando",
                // "FL", "32750", "" gives "13 Maple St, Orlando, FL, 32750". A whitespace-only
                // part adds its spaces but no comma. Trim() is called on every part except
                // Country, so those six parts must not be null.
                string s =
                    m_AddressLn1 + (m_AddressLn1.Trim() == string.Empty ? string.Empty : ", ") +
                    m_AddressLn2 + (m_AddressLn2.Trim() == string.Empty ? string.Empty : ", ") +
                    m_AddressLn3 + (m_AddressLn3.Trim() == string.Empty ? string.Empty : ", ") +
                    m_City + (m_City.Trim() == string.Empty ? string.Empty : ", ") +
                    m_StateProv + (m_StateProv.Trim() == string.Empty ? string.Empty : ", ") +
                    m_PostalCode + (m_PostalCode.Trim() == string.Empty ? string.Empty : ", ") +
                    m_Country;
                // Trim runs first to drop the trailing space, which lets TrimEnd reach the comma.
                // When every part is empty, the result is an empty string.
                return s.Trim().TrimEnd(new char[] { ',' });
            }
        }

        /// <summary>
        /// Declared property to hold iterator
        /// </summary>
        public int Tag
        {
            get { return m_Tag; }
            set
            {
                m_Tag = value;
                OnPropertyChanged("Tag");
            }
        }

        #endregion Property Declarations ...

        #region PropertyChanged Implementation ...

        /// <summary>
        /// Declares the PropertyChanged event
        /// </summary>
        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// Declares the OnPropertyChanged event
        /// </summary>
        /// <param name="name">Name of the changed property</param>
        protected void OnPropertyChanged(string name)
        {
            // The handler is copied to a local so that a subscriber removed between the null check
            // and the call cannot cause a null invocation.
            PropertyChangedEventHandler handler = PropertyChanged;
            if (handler != null)
            {
                handler(this, new PropertyChangedEventArgs(name));
            }
        }

        #endregion PropertyChanged Implementation ...

        /// <summary>
        /// Declares the default constructor
        /// </summary>
        public TAddress()
        {
        }

        /// <summary>
        /// Generates an XML fragment representing the current type
        /// </summary>
        /// <param name="xml">XML collection to append to</param>
        public void ToXml(List<string> xml)
        {
            // The lines are indented six and eight spaces so that they nest inside the four-space
            // ContactInfo element written by TContactInfo.ToXml.
            xml.Add(string.Format("      <Address>", new object[0]));
            xml.Add(string.Format("        <AddressLn1>{0}</AddressLn1>", SecurityElement.Escape(AddressLn1)));
            xml.Add(string.Format("        <AddressLn2>{0}</AddressLn2>", SecurityElement.Escape(AddressLn2)));
            xml.Add(string.Format("        <AddressLn3>{0}</AddressLn3>", SecurityElement.Escape(AddressLn3)));
            xml.Add(string.Format("        <City>{0}</City>", SecurityElement.Escape(City)));
            xml.Add(string.Format("        <StateProv>{0}</StateProv>", SecurityElement.Escape(StateProv)));
            xml.Add(string.Format("        <PostalCode>{0}</PostalCode>", SecurityElement.Escape(PostalCode)));
            xml.Add(string.Format("        <Country>{0}</Country>", SecurityElement.Escape(Country)));
            xml.Add(string.Format("        <Tag>{0}</Tag>", Tag));
            xml.Add(string.Format("      </Address>", new object[0]));
        }
        
        /// <summary>
        /// Displays the current address in a MessageBox window
        /// </summary>
        /// <remarks>
        /// * For unit testing purposes only
        /// </remarks>
        public void Display()
        {
            System.Windows.Forms.MessageBox.Show(
                ToString() + Environment.NewLine + Environment.NewLine +
                Str());
        }

        /// <summary>
        /// Writes the current address to the application's log file
        /// </summary>
        public void WriteToLog()
        {
            TAppLog.LogMessage(
                "WriteToLog()",
                ToString() + Environment.NewLine + Environment.NewLine + Str(),
                "JALTENIX.Log.txt");
        }

        /// <summary>
        /// Serializes address information to string
        /// </summary>
        /// <returns>Serialized string</returns>
        public string Str()
        {
            // FullAddress is appended after the raw parts, so the log shows both the parts and the
            // combined form.
            string s = string.Format("Address Line 1........ : {0}{1}", m_AddressLn1, Environment.NewLine);
            s += string.Format("Address Line 2........ : {0}{1}", m_AddressLn2, Environment.NewLine);
            s += string.Format("Address Line 3........ : {0}{1}", m_AddressLn3, Environment.NewLine);
            s += string.Format("City.................. : {0}{1}", m_City, Environment.NewLine);
            s += string.Format("State/Province........ : {0}{1}", m_StateProv, Environment.NewLine);
            s += string.Format("Postal Code........... : {0}{1}", m_PostalCode, Environment.NewLine);
            s += string.Format("Country............... : {0}{1}", m_Country, Environment.NewLine);
            s += string.Format("Full Address.......... : {0}{1}", FullAddress, Environment.NewLine);
            return s;
        }

        /// <summary>
        /// Clears member variables to default values
        /// </summary>
        public void Clear()
        {
            // Fields are written directly, so no PropertyChanged is raised, including for
            // FullAddress. Bound screens keep showing the old values until some other change is
            // raised. Tag is left as it is.
            m_AddressLn1 = string.Empty;
            m_AddressLn2 = string.Empty;
            m_AddressLn3 = string.Empty;
            m_City = string.Empty;
            m_StateProv = string.Empty;
            m_PostalCode = string.Empty;
            m_Country = string.Empty;
        }

    } // end TAddress Class

    #endregion TAddress Class
}
