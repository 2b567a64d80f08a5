namespace JALTENIX.Patient.PatientInfo
{
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using JALTENIX.App.Types;

    #region TMarketingInfo Class

    /// <summary>
    /// Declares the Marketing Information Type (aka Data Structure)
    /// </summary>
    /// <remarks>
    /// * Implements INotifyPropertyChanged which is part of .NET's System.ComponentModel namespace
    /// </remarks>
    public class TMarketingInfo : INotifyPropertyChanged
    {
        #region Variable Declarations ...

        /// <summary>
        /// Declared internal member variable to hold marketing information unique record identifier
        /// </summary>
        private int m_RecID = 0;

        /// <summary>
        /// Declared internal member variable to hold marketing information's patient record identifier
        /// </summary>
        private int m_PatientRecID = 0;

        /// <summary>
        /// Declared internal member variable to hold product in use's instrument type
        /// </summary>
        private TInstrumentType m_ProductInUseType;

        /// <summary>
        /// Declared internal member variable to hold product in use's origin
        /// </summary>
        private TProductOrigin m_ProductInUseOrigin;

        /// <summary>
        /// Declared internal member variable to hold hearing treatment type
        /// </summary>
        private THearingTreatmentType m_HearingTreatment;

        /// <summary>
        /// Declared internal member variable to hold patient iterator
        /// </summary>
        private int m_Tag = 0;

        #endregion Variable Declarations ...

        #region Property Declarations ...

        /// <summary>
        /// Declared property to hold unique record identifier
        /// </summary>
        public int RecID
        {
            get { return m_RecID; }
            set
            {
                m_RecID = value;
                OnPropertyChanged("RecID");
            }
        }

        /// <summary>
        /// Declared property to hold patient unique identifier
        /// </summary>
        public int PatientRecID
        {
            get { return m_PatientRecID; }
            set
            {
                m_PatientRecID = value;
                OnPropertyChanged("PatientRecID");
            }
        }

        /// <summary>
        /// Declared property to hold product in use's instrument type
        /// </summary>
        public TInstrumentType ProductInUseType
        {
            get { return m_ProductInUseType; }
            set
            {
                m_ProductInUseType = value;
                OnPropertyChanged("ProductInUseType");
            }
        }

        /// <summary>
        /// Declared property to hold product in use's origin
        /// </summary>
        public TProductOrigin ProductInUseOrigin
        {
            get { return m_ProductInUseOrigin; }
            set
            {
                m_ProductInUseOrigin = value;
                OnPropertyChanged("ProductInUseOrigin");
            }
        }

        /// <summary>
        /// Declared property to hold hearing treatment type
        /// </summary>
        public THearingTreatmentType HearingTreatment
        {
            get { return m_HearingTreatment; }
            set
            {
                m_HearingTreatment = value;
                OnPropertyChanged("HearingTreatment");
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

        #region Constructors ...

        /// <summary>
        /// Declares the default constructor
        /// </summary>
        public TMarketingInfo()
        {
            // Starting values are set explicitly instead of being left at each enum's zero value.
            // ProductInUseOrigin starts as SoldByClinician.
            m_ProductInUseType = TInstrumentType.None;
            m_ProductInUseOrigin = TProductOrigin.SoldByClinician;
            m_HearingTreatment = THearingTreatmentType.None;
        }

        #endregion Constructors ...

        #region Interface Methods ...

        /// <summary>
        /// Generates an XML fragment representing the current type
        /// </summary>
        /// <param name="xml">XML collection to append to</param>
        public void ToXml(List<string> xml)
        {
            // Enum fields go through string.Format, so each is written as its member name and
            // renaming a member changes the XML text. A value with no named member is written as
            // its number.
            xml.Add(string.Format("    <MarketingInfo>", new object[0]));
            xml.Add(string.Format("      <RecID>{0}</RecID>", RecID));
            xml.Add(string.Format("      <PatientRecID>{0}</PatientRecID>", PatientRecID));
            xml.Add(string.Format("      <ProductInUseType>{0}</ProductInUseType>", ProductInUseType));
            xml.Add(string.Format("      <ProductInUseOrigin>{0}</ProductInUseOrigin>", ProductInUseOrigin));
            xml.Add(string.Format("      <HearingTreatment>{0}</HearingTreatment>", HearingTreatment));
            xml.Add(string.Format("      <Tag>{0}</Tag>", Tag));
            xml.Add(string.Format("    </MarketingInfo>", new object[0]));
        }

        /// <summary>
        /// Makes a copy of marketing information
        /// </summary>
        /// <param name="aSrcMarketingInfo">Source marketing information to copy from</param>
        public void Copy(TMarketingInfo aSrcMarketingInfo)
        {
            // aSrcMarketingInfo must be non-null. RecID and PatientRecID are copied as well, so
            // the target takes on the source's record identity and patient link.
            RecID = aSrcMarketingInfo.RecID;
            PatientRecID = aSrcMarketingInfo.PatientRecID;
            ProductInUseType = aSrcMarketingInfo.ProductInUseType;
            ProductInUseOrigin = aSrcMarketingInfo.ProductInUseOrigin;
            HearingTreatment = aSrcMarketingInfo.HearingTreatment;
            Tag = aSrcMarketingInfo.Tag;
        }

        #endregion Interface Methods ...
    }  // end TMarketingInfo Class

    #endregion TMarketingInfo Class
}
