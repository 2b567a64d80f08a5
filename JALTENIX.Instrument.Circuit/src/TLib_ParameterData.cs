/*
 * Holds an instrument parameter's settings behind rw_ properties, plus a container that fetches
 * and imports memory, configuration and custom XML through two events, and a list of named
 * filters. Setting the value, range or display lists raises property-change notifications through
 * the base class. Assigning display values also resets the maximum to the last list index and
 * fills the unfiltered list the first time. TParametersData does no parsing itself: its importers
 * store the XML and version and then hand off to OnSetXMLDataEvent, while its XML getters ask
 * OnGetXMLDataEvent on every read. TFilterList finds filters by name, ignoring case, and compares
 * their values as strings.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using JALTENIX.App.Types;

namespace JALTENIX.Instrument.Circuit
{
    /// <summary>
    /// Parameter record whose rw_ properties read and write their fields directly, with no range
    /// checks; only rw_Value, rw_Max, rw_Min and the two display-list setters notify listeners.
    /// </summary>
    public class TLib_ParameterData : TParameter, ICloneable, INotifyPropertyChanged
    {

        #region TParameter Members

        public string rw_Name
        {
            get
            {
                return m_Name;
            }
            set
            {
                m_Name = value;
            }
        }

        public string rw_DisplayName
        {
            get
            {
                return m_DisplayName;
            }
            set
            {
                m_DisplayName = value;
            }
        }

        public ushort rw_Value
        {
            get
            {
                return m_Value;
            }
            set
            {
                m_Value = value;
                // Notifies "DisplayValue" rather than a name matching this property, so bindings
                // showing the value's display text refresh whenever the numeric value changes.
                base.OnPropertyChanged("DisplayValue");
            }
        }

        public ushort rw_PreviousValue
        {
            get
            {
                return m_PreviousValue;
            }
            set
            {
                m_PreviousValue = value;
            }
        }

        /// <summary>
        /// Backed by m_TestValue, just as rw_ShippingDefaultValue below is backed by m_ShipValue;
        /// code reading the fields directly must use these names.
        /// </summary>
        public ushort rw_DefaultValue
        {
            get
            {
                return m_TestValue;
            }
            set
            {
                m_TestValue = value;
            }
        }

        public ushort rw_ShippingDefaultValue
        {
            get
            {
                return m_ShipValue;
            }
            set
            {
                m_ShipValue = value;
            }
        }

        public ushort rw_Max
        {
            get
            {
                return m_Max;
            }
            set
            {
                m_Max = value;
                // Raised here only; assigning rw_DisplayValues changes m_Max directly and sends no
                // "Max" notification.
                base.OnPropertyChanged("Max");
            }
        }

        public ushort rw_Min
        {
            get
            {
                return m_Min;
            }
            set
            {
                m_Min = value;
                base.OnPropertyChanged("Min");
            }
        }
        /// <summary>
        /// Public lists that no code in this class reads or fills.
        /// </summary>
        public List<ushort> m_TestValues = new List<ushort>();
        public List<ushort> m_ShipValues = new List<ushort>();

        /// <summary>
        /// The getter returns a new copy, so adding to the returned list leaves the parameter
        /// unchanged; assign a whole list to change it.
        /// </summary>
        public List<string> rw_DisplayValues
        {
            get
            {
                return new List<string>( m_DisplayValues );
            }
            set
            {
                m_DisplayValues = new ObservableCollection<string>(value);
                base.OnPropertyChanged("DisplayValue");
                // Max becomes the last valid index of the display list: 5 entries give 4. An empty
                // list gives Count - 1 = -1, which Math.Max raises to 0 before the cast, so the
                // ushort never wraps.
                m_Max = (ushort)Math.Max(0, value.Count - 1);
                // The unfiltered list is filled only while it is null or empty. If the full list
                // of 10 entries is assigned first and a filtered list of 3 later, the unfiltered
                // copy keeps all 10 and only m_DisplayValues and Max shrink.
                if ((m_DisplayValuesUnfiltered == null) || (m_DisplayValuesUnfiltered.Count == 0))
                {
                    m_DisplayValuesUnfiltered = new List<string>(value);
                    base.OnPropertyChanged("DisplayValuesUnfiltered");
                }
            }
        }

        /// <summary>
        /// The getter copies the stored list, so the stored list must already be set; the List copy
        /// constructor throws ArgumentNullException on null.
        /// </summary>
        public List<string> rw_DisplayValuesUnfiltered
        {
            get
            {
                return new List<string>(m_DisplayValuesUnfiltered);
            }
            set
            {
                m_DisplayValuesUnfiltered = new List<string>(value);
                base.OnPropertyChanged("DisplayValuesUnfiltered");
            }
        }
        /// <summary>
        /// Unlike the display lists, this returns and stores the list object itself, so the caller
        /// and the parameter share one list.
        /// </summary>
        public List<ushort> rw_DisplayValuesIndex
        {
            get 
            {
                return m_DisplayValuesIndex; 
            }
            set
            {
                m_DisplayValuesIndex = value;
            }
        }
        public TParamListType rw_ListType
        {
            get
            {
                return m_ListType;
            }
            set
            {
                m_ListType = value;
            }
        }

        public bool rw_ParamLinking
        {
            get
            {
                return m_ParamLinking;
            }
            set
            {
                m_ParamLinking = value;
            }
        }

        public bool rw_DefaultParamLink
        {
            get { return m_DefaultParamLink; }
            set { m_DefaultParamLink = value; }
        }

        public TParamLinkType rw_LinkingType
        {
            get
            {
                return m_LinkingType;
            }
            set
            {
                m_LinkingType = value;
            }
        }

        public ushort rw_DbSteps
        {
            get
            {
                return m_DbSteps;
            }
            set
            {
                m_DbSteps = value;
            }
        }

        public string rw_Units
        {
            get
            {
                return m_units;
            }
            set
            {
                m_units = value;
            }
        }

        public TParamPermissions rw_Permission
        {
            get
            {
                return m_Permission;
            }
            set
            {
                m_Permission = value;
            }
        }

        public ushort rw_Index
        {
            get
            {
                return m_Index;
            }
            set
            {
                m_Index = value;
            }
        }

        /// <summary>
        /// Typed as object, so callers must cast the stored value to whatever type was assigned.
        /// </summary>
        public object rw_IndexName
        {
            get
            {
                return m_IndexName;
            }
            set
            {
                m_IndexName = value;
            }
        }

        public TParamDirection rw_Direction
        {
            get
            {
                return m_Direction;
            }
            set
            {
                m_Direction = value;
            }
        }

        public TParamType rw_ParameterType
        {
            get
            {
                return m_ParameterType;
            }
            set
            {
                m_ParameterType = value;
            }
        }

        public bool rw_IsEnabled
        {
            get
            {
                return m_IsEnabled;
            }
            set
            {
                m_IsEnabled = value;
            }
        }

        public bool rw_IsVisible
        {
            get
            {
                return m_IsVisible;
            }
            set
            {
                m_IsVisible = value;
            }
        }

        public bool rw_UpdatePrescriptionCurves
        {
            get
            {
                return m_UpdatePrescriptionCurves;
            }
            set
            {
                m_UpdatePrescriptionCurves = value;
            }
        }

        public bool rw_IsReferenceParameter
        {
            get
            {
                return m_IsReferenceParameter;
            }
            set
            {
                m_IsReferenceParameter = value;
            }
        }

        #endregion
    }


    /// <summary>
    /// This class acts as the container for the XML memory, configuration and custom parameters data.
    /// </summary>
    public class TParametersData : ICloneable
    {
        #region Member delegates and event handlers
        /// <summary>
        /// A get handler returns the XML text for the requested parameter type.
        /// </summary>
        public delegate string OnGetXMLDataNotifyHandler(TParametersData sender, TParamType a_Paramtype, TParamEventArgs e);
        /// <summary>
        /// A set handler reports with its bool result whether it accepted the stored XML of the
        /// given type.
        /// </summary>
        public delegate bool OnSetXMLDataNotifyHandler(TParametersData sender, TParamType a_Paramtype, TParamEventArgs e);

        public event OnSetXMLDataNotifyHandler OnSetXMLDataEvent;
        public event OnGetXMLDataNotifyHandler OnGetXMLDataEvent;
        #endregion

        #region Constants, Private members
        /// <summary>
        /// Hold the last imported XML and version for each type; the public XML properties never
        /// read these, but handlers can, since the sender is passed to them.
        /// </summary>
        protected internal string m_XMLMemoryData = "";
        protected internal string m_XMLConfigData = "";
        protected internal string m_XMLCustomData = "";
        protected internal int m_MemoryDataVersion = 0;
        protected internal int m_ConfigDataVersion = 0;
        protected internal int m_CustomDataVersion = 0;
        protected internal TProductID m_DetectedProductID = TProductID.PRODUCTID_NONE;
        protected internal TCircuitID m_DetectedCircuitID = TCircuitID.Unknown;
        /// <summary>
        /// Returns the handler's string, or "" when nobody subscribes; with several subscribers,
        /// the multicast call returns only the last handler's result.
        /// </summary>
        private string GetXMLMemoryData()
        {
            if (OnGetXMLDataEvent != null)
                return OnGetXMLDataEvent(this, TParamType.Memory, new TParamEventArgs());
            return "";
        }
        private string GetXMLConfigData()
        {
            if (OnGetXMLDataEvent != null)
                return OnGetXMLDataEvent(this, TParamType.Config, new TParamEventArgs());
            return "";
        }
        private string GetXMLCustomData()
        {
            if (OnGetXMLDataEvent != null)
                return OnGetXMLDataEvent(this, TParamType.Custom, new TParamEventArgs());
            return "";
        }
        #endregion

        #region Public Properties
        /// <summary>
        /// Each read raises the event again; nothing is cached, so repeated reads may differ if the
        /// handler's data changes.
        /// </summary>
        public string XMLMemoryData
        {
            get
            {
                return GetXMLMemoryData();
            }
        }

        public string XMLConfigData
        {
            get
            {
                return GetXMLConfigData();
            }
        }

        public string XMLCustomData
        {
            get
            {
                return GetXMLCustomData();
            }
        }

        public int MemoryDataVersion
        {
            get
            {
                return m_MemoryDataVersion;
            }
        }

        public int ConfigDataVersion
        {
            get
            {
                return m_ConfigDataVersion;
            }
        }

        public TProductID DetectedProductID
        {
            get
            {
                return m_DetectedProductID;
            }
        }

        public TCircuitID DetectedCircuitID
        {
            get
            {
                return m_DetectedCircuitID;
            }
        }
        #endregion

        #region Public Methods
        /// <summary>
        /// The XML and version are stored before any check, so null or empty input still replaces
        /// earlier data. The method returns false for null or empty text or when there is no
        /// subscriber; otherwise it returns the handler's result. For example, ("", 3) clears the
        /// memory XML, sets version 3 and returns false without raising the event.
        /// </summary>
        public bool ImportXMLMemoryData(string xmlMemoryData, int VersionNo)
        {
            m_XMLMemoryData = xmlMemoryData;
            m_MemoryDataVersion = VersionNo;
            if (xmlMemoryData != null && xmlMemoryData != string.Empty)
                if (OnSetXMLDataEvent != null)
                    return OnSetXMLDataEvent(this, TParamType.Memory, new TParamEventArgs());
            return false;
        }

        /// <summary>
        /// Same store-then-notify order as the memory import, for configuration data.
        /// </summary>
        public bool ImportXMLConfigData(string xmlConfigData, int VersionNo)
        {
            m_XMLConfigData = xmlConfigData;
            m_ConfigDataVersion = VersionNo;
            if (xmlConfigData != null && xmlConfigData != string.Empty)
                if (OnSetXMLDataEvent != null)
                    return OnSetXMLDataEvent(this, TParamType.Config, new TParamEventArgs());
            return false;
        }

        /// <summary>
        /// Same order for custom data; its version field has no public getter in this class.
        /// </summary>
        public bool ImportXMLCustomData(string xmlCustomData, int VersionNo)
        {
            m_XMLCustomData = xmlCustomData;
            m_CustomDataVersion = VersionNo;
            if (xmlCustomData != null && xmlCustomData != string.Empty)
                if (OnSetXMLDataEvent != null)
                    return OnSetXMLDataEvent(this, TParamType.Custom, new TParamEventArgs());
            return false;
        }
        #endregion

        #region ICloneable Members

        /// <summary>
        /// Shallow copy: the clone shares the same event subscriber delegates, so handlers receive
        /// the clone as sender but act on whatever state they captured.
        /// </summary>
        public Object Clone()
        {
            return this.MemberwiseClone();
        }

        #endregion
    }

    /// <summary>
    /// Filter class that holds a named filter value.
    /// </summary>
    public class TFilter
    {
        #region members

        public string Name = "";
        public object Value = null;

        #endregion

        #region methods

        /// <summary>
        /// Casts Value to string; a null Value yields null, and any non-string value throws
        /// InvalidCastException.
        /// </summary>
        public string GetValueAsString()
        {
            return (string)Value;
        }

        public object GetValueAsObject()
        {
            return Value;
        }

        /// <summary>
        /// Unboxes Value as int, so it must hold a boxed int; a null Value or another numeric type
        /// such as a long throws.
        /// </summary>
        public int GetValueAsInt()
        {
            return (int)Value;
        }
        #endregion
    }

    /// <summary>
    /// Filter container class that holds a Filter list.
    /// </summary>
    public class TFilterList : List<TFilter>
    {
        /// <summary>
        /// Lookup by name, ignoring case; returns null when no filter matches rather than throwing.
        /// </summary>
        public TFilter this[string Name]
        {
            get
            {
                return FindInFilterList(Name);
            }
        }

        /// <summary>
        /// False when the filter is missing. Otherwise the value text is compared with ordinal
        /// string equality, so unlike the name lookup, value case matters: a filter Mode = "Auto"
        /// does not match "auto".
        /// </summary>
        public bool IsValueExists(string aFilterName, string aFilterValue)
        {
            if (this[aFilterName] == null)
                return false;
            else
                return ( this[aFilterName].GetValueAsString() == aFilterValue );
        }

        /// <summary>
        /// Same result as IsValueExists; both names give callers the same check.
        /// </summary>
        public bool ValueExists(string aFilterName, string aFilterValue)
        {
            return IsValueExists(aFilterName, aFilterValue);
        }

        /// <summary>
        /// Copies the filter list and returns the first filter whose lowercased name equals the
        /// lowercased search name, so with duplicate names the earliest one wins. ToLower uses the
        /// current culture, and both the search name and each filter's Name must be non-null.
        /// </summary>
        private TFilter FindInFilterList(string aFilterName)
        {
            TFilter ret = null;
            List<TFilter> FilterData = new List<TFilter>(this);
            int MatchIndex = -1;
            MatchIndex = FilterData.FindIndex(
                delegate(TFilter aFilterData)
                {
                    return aFilterData.Name.ToLower() == aFilterName.ToLower();
                });
            if (MatchIndex > -1)
            {
                ret = FilterData[MatchIndex];
            }
            return ret;
        }

    }
}
