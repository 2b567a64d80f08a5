namespace JALTENIX.Patient.PatientInfo
{
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Security;
    using System.Windows.Forms;
    using JALTENIX.App.Logging;

    #region Class TInsuranceInfo

    /// <summary>
    /// Declares the Insurance Information Type (aka Data Structure)
    /// </summary>
    /// <remarks>
    /// * Implements INotifyPropertyChanged which is part of .NET's System.ComponentModel namespace
    /// </remarks>
    public class TInsuranceInfo : INotifyPropertyChanged
    {
        #region Variable Declarations ...

        /// <summary>
        /// Declared internal member variable to hold patient physician name
        /// </summary>
        private string m_Physician = string.Empty;

        /// <summary>
        /// Declared internal member variable to hold patient referral name
        /// </summary>
        private string m_Referral = string.Empty;

        /// <summary>
        /// Declared internal member variable to hold patient Insurance 1 name
        /// </summary>
        private string m_Insurance1 = string.Empty;

        /// <summary>
        /// Declared internal member variable to hold patient Insurance 1 number
        /// </summary>
        private string m_Insurance1Num = string.Empty;

        /// <summary>
        /// Declared interal member variable to hold patient Insurance 2 name
        /// </summary>
        /// <remarks>
        /// * Naming follows SQL database's table/field naming convention which does not permit digits at the 
        ///   beginning of a field's name
        /// </remarks>
        private string m_Insurance2 = string.Empty;

        /// <summary>
        /// Declared internal member variable to hold patient Insurance 2 number
        /// </summary>
        private string m_Insurance2Num = string.Empty;

        /// <summary>
        /// Declared internal member variable to hold patient Other information
        /// </summary>
        private string m_Other = string.Empty;

        /// <summary>
        /// Declared internal member variable to hold patient Client Group information
        /// </summary>
        private string m_ClientGroup = string.Empty;

        /// <summary>
        /// Declared internal member variable to hold patient iterator
        /// </summary>
        private int m_Tag = 0;

        #endregion Variable Declarations ...

        #region Property Declarations ...

        /// <summary>
        /// Declared property to hold patient physician name
        /// </summary>
        public string Physician
        {
            get { return m_Physician; }
            set
            {
                m_Physician = value;
                OnPropertyChanged("Physician");
            }
        }

        /// <summary>
        /// Declared property to hold patient referral name
        /// </summary>
        public string Referral
        {
            get { return m_Referral; }
            set
            {
                m_Referral = value;
                OnPropertyChanged("Referral");
            }
        }

        /// <summary>
        /// Declared property to hold patient primary insurance name
        /// </summary>
        public string Insurance1
        {
            get { return m_Insurance1; }
            set
            {
                m_Insurance1 = value;
                OnPropertyChanged("Insurance1");
            }
        }

        /// <summary>
        /// Declared property to hold patient primary insurance number
        /// </summary>
        public string Insurance1Num
        {
            get { return m_Insurance1Num; }
            set
            {
                m_Insurance1Num = value;
                OnPropertyChanged("Insurance1Num");
            }
        }

        /// <summary>
        /// Declared property to hold patient secondary insurance name
        /// </summary>
        public string Insurance2
        {
            get { return m_Insurance2; }
            set
            {
                m_Insurance2 = value;
                OnPropertyChanged("Insurance2");
            }
        }

        /// <summary>
        /// Declared property to hold patient secondary insurance number
        /// </summary>
        public string Insurance2Num
        {
            get { return m_Insurance2Num; }
            set
            {
                m_Insurance2Num = value;
                OnPropertyChanged("Insurance2Num");
            }
        }

        /// <summary>
        /// Declared property to hold patient other information
        /// </summary>
        public string Other
        {
            get { return m_Other; }
            set
            {
                m_Other = value;
                OnPropertyChanged("Other");
            }
        }

        /// <summary>
        /// Declared property to hold patient client group
        /// </summary>
        public string ClientGroup
        {
            get { return m_ClientGroup; }
            set
            {
                m_ClientGroup = value;
                OnPropertyChanged("ClientGroup");
            }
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

        /// <summary>
        /// Generates an XML fragment representing the current type
        /// </summary>
        /// <param name="xml">XML collection to append to</param>
        public void ToXml(List<string> xml)
        {
            // Values are written in declaration order, each escaped as XML text, with Tag last inside
            // the element.
            xml.Add(string.Format("    <InsuranceInfo>", new object[0]));
            xml.Add(string.Format("      <Physician>{0}</Physician>", SecurityElement.Escape(Physician)));
            xml.Add(string.Format("      <Referral>{0}</Referral>", SecurityElement.Escape(Referral)));
            xml.Add(string.Format("      <Insurance1>{0}</Insurance1>", SecurityElement.Escape(Insurance1)));
            xml.Add(string.Format("      <Insurance1Num>{0}</Insurance1Num>", SecurityElement.Escape(Insurance1Num)));
            xml.Add(string.Format("      <Insurance2>{0}</Insurance2>", SecurityElement.Escape(Insurance2)));
            xml.Add(string.Format("      <Insurance2Num>{0}</Insurance2Num>", SecurityElement.Escape(Insurance2Num)));
            xml.Add(string.Format("      <Other>{0}</Other>", SecurityElement.Escape(Other)));
            xml.Add(string.Format("      <ClientGroup>{0}</ClientGroup>", SecurityElement.Escape(ClientGroup)));
            xml.Add(string.Format("      <Tag>{0}</Tag>", Tag));
            xml.Add(string.Format("    </InsuranceInfo>", new object[0]));
        }

        /// <summary>
        /// Makes a copy of insurance information
        /// </summary>
        /// <param name="aSrcInsuranceInfo">Source insurance information to copy from</param>
        public void Copy(TInsuranceInfo aSrcInsuranceInfo)
        {
            // aSrcInsuranceInfo must be non-null. Every field, including Tag, is copied through
            // its setter, so each copied field raises its own change event.
            Physician = aSrcInsuranceInfo.Physician;
            Referral = aSrcInsuranceInfo.Referral;
            Insurance1 = aSrcInsuranceInfo.Insurance1;
            Insurance1Num = aSrcInsuranceInfo.Insurance1Num;
            Insurance2 = aSrcInsuranceInfo.Insurance2;
            Insurance2Num = aSrcInsuranceInfo.Insurance2Num;
            Other = aSrcInsuranceInfo.Other;
            ClientGroup = aSrcInsuranceInfo.ClientGroup;
            Tag = aSrcInsuranceInfo.Tag;
        }

        /// <summary>
        /// Displays the current insurance information in a MessageBox window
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
        /// Writes the current insurance information to the application's log file
        /// </summary>
        public void WriteToLog()
        {
            // Writes to the same log file as TContactInfo and TAddress, so the entries from all
            // three interleave there.
            TAppLog.LogMessage(
                "WriteToLog()",
                ToString() + Environment.NewLine + Environment.NewLine + Str(),
                "JALTENIX.Log.txt");
        }

        /// <summary>
        /// Serializes insurance information to string
        /// </summary>
        /// <returns>Serialized string</returns>
        public string Str()
        {
            // Unlike the contact and address summaries, this summary includes Tag.
            string s = string.Format("Physician............. : {0}{1}", m_Physician, Environment.NewLine);
            s += string.Format("Referral.............. : {0}{1}", m_Referral, Environment.NewLine);
            s += string.Format("Insurance 1........... : {0}{1}", m_Insurance1, Environment.NewLine);
            s += string.Format("Insurance 1 Num....... : {0}{1}", m_Insurance1Num, Environment.NewLine);
            s += string.Format("Insurance 2........... : {0}{1}", m_Insurance2, Environment.NewLine);
            s += string.Format("Insurance 2 Num....... : {0}{1}", m_Insurance2Num, Environment.NewLine);
            s += string.Format("Other................. : {0}{1}", m_Other, Environment.NewLine);
            s += string.Format("Client Group.......... : {0}{1}", m_ClientGroup, Environment.NewLine);
            s += string.Format("Tag................... : {0}{1}", m_Tag, Environment.NewLine);
            return s;
        }

        /// <summary>
        /// Clears member variables to default values
        /// </summary>
        public void Clear()
        {
            // Goes through the setters, so bound screens are notified for every field. This
            // differs from TAddress.Clear, which raises nothing. Tag is not reset here, although
            // Copy does take it from the source.
            Physician = string.Empty;
            Referral = string.Empty;
            Insurance1 = string.Empty;
            Insurance2 = string.Empty;
            Insurance1Num = string.Empty;
            Insurance2Num = string.Empty;
            Other = string.Empty;
            ClientGroup = string.Empty;
        }

    } // end TInsuranceInfo Class

    #endregion Class TInsuranceInfo
}
