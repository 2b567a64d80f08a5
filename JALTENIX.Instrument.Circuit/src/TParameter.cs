/*
 * Holds one instrument setting as a position in a list of display strings, kept between m_Min and
 * m_Max, with an optional index list that turns each position into the number used by the command
 * set. A write to Value is range-checked and mapped to that number, then passes through the
 * pre-condition, changing, post-condition, changed and log-operation handlers, and the changing
 * handler accepts or rejects it. Update reads the setting back through OnGetMethod and maps it
 * back to a position. UpdateDisplayValues and FilterDisplayValues replace the lists, recompute Max
 * and carry the current selection across, reversing or mirroring them according to Direction.
 * PropertyChanged keeps bound views in step.
 */
using System;
using JALTENIX.App.Localization;
using JALTENIX.App.Customization;
using JALTENIX.App.Types;
using JALTENIX.App.Tools;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Windows.Forms;
using JALTENIX.App.Logging;

namespace JALTENIX.Instrument.Circuit
{
    /// <summary>
    ///		Defines a parameter data type that contains a parameter value for an instrument.
    ///		An instrument can return an instance that contains a list of these data types.
    /// </summary>
	public abstract class TParameter : INotifyPropertyChanged, ICloneable
	{
		#region - Fields -

		/// <summary>
		/// Index of each instrument in the fitting's Instruments array (the same as TSide).
		/// </summary>
		public const int LeftInstrumentIndex = 0;
		public const int RightInstrumentIndex = 1;

		protected string					m_Name;
		protected string					m_DisplayName;

		/// <summary>
		/// Replaced by a new collection whenever the list changes, never edited in place, so
		/// holders of the old instance must re-read DisplayValues after its PropertyChanged
		/// notification.
		/// </summary>
		protected ObservableCollection<string>		m_DisplayValues = new ObservableCollection<string>();
		protected List <string>				m_DisplayValuesUnfiltered = new List<string>();
		/// <summary>
		/// Maps a display position to the number the instrument uses, e.g. [0, 4, 9] maps position
		/// 1 to 4. It is applied only while its Count - 1 equals m_Max, so a list of another length
		/// is ignored.
		/// </summary>
		protected List <ushort>				m_DisplayValuesIndex  = new List<ushort>();

		/// <summary>
		/// A position in m_DisplayValues, not the instrument number; FilterIndexValue gives the
		/// mapped number.
		/// </summary>
		protected ushort					m_Value;
		protected ushort					m_PreviousValue;
		protected ushort					m_TestValue;
		protected ushort					m_ShipValue;

		protected TParamListType			m_ListType = TParamListType.ListBox;
		protected TParamLinkType			m_LinkingType = TParamLinkType.Automatic;

		/// <summary>
		/// Put back to m_DefaultParamLink at the end of every SetParamValue, so any other value
		/// lasts for one write only.
		/// </summary>
		protected internal Boolean			m_ParamLinking = true;
		protected internal Boolean			m_DefaultParamLink = true;

		protected ushort					m_Max;
		protected ushort					m_Min;
		protected ushort					m_DbSteps = 2;
		protected String					m_units;
		protected TParamPermissions	m_Permission = TParamPermissions.ReadOnly;
		protected ushort					m_Index;
		protected object					m_IndexName;
		protected TParamDirection			m_Direction = TParamDirection.IncrementalOrder;
		protected TParamType				m_ParameterType = TParamType.NonLinear;

		protected Boolean					m_IsEnabled = true;
		protected Boolean					m_IsVisible = true;
		
        protected TParameterList            m_ParameterItems = new TParameterList();
        protected bool                      m_UpdatePrescriptionCurves=false;
        protected bool                      m_IsReferenceParameter = false;

		#endregion

		#region - Properties -

		public String Name
		{
			get
            {
                return m_Name;
            }
		}

		public String DisplayName
		{
			get
            {
                return m_DisplayName;
            }
		}

        public ushort Value
        {
            get
            {
                return m_Value;
            }
            // While Update runs, an assignment here only raises notifications and sends nothing,
            // so a binding that writes the value back during Update's notifications does not
            // trigger a second write. The notifications are raised even when SetParamValue throws
            // no exception but the change is rejected.
            set
            {
                if (!_IsUpdatingInProcess)
                { 
                    SetParamValue(value);
                }

                OnPropertyChanged("Value");
                OnPropertyChanged("DisplayValue");
                OnPropertyChanged("DisplayValues");
                OnPropertyChanged("PreviousValue");
                OnPropertyChanged("DisplayUnitsWithParentheses");
            }
        }

        public String DisplayValue
        {
            // Returns the entry at m_Value, or the not-available text when the list is empty or
            // m_Value is past its end; e.g. with three entries, m_Value 3 passes the first check
            // but fails the second.
            get
            {
                // Check if the DisplayValues count is invalid
                if ((m_DisplayValues == null) || (m_DisplayValues.Count < 1) || (m_Value < 0) || (m_Value > m_DisplayValues.Count))
                    return Resources.rsNotAvailableAbbrev;  // Can also return an empty string
                
                // Check if the value is under the DisplayValues.Count boundary
                if (m_Value < (m_DisplayValues.Count))
                {
                    return m_DisplayValues[m_Value];
                }
                else
                {
                    return Resources.rsNotAvailableAbbrev; // Can also return an empty string
                }
            }
        }

        public ushort Value_OverrideReadOnly
        {
            get
            {
                return m_Value;
            }
            // Goes through the ordinary Value setter, so the same range check and handlers apply;
            // afterwards "Value" is raised again along with this property's own name.
            set
            {
                Value = value;

                //  notify property changed 
                OnPropertyChanged("Value");
                OnPropertyChanged("Value_OverrideReadOnly");
            }
        }

        public ushort FilterIndexValue
        {
            // With index [0, 4, 9] and m_Max 2, m_Value 1 gives 4; with no matching index list the
            // position itself is returned.
            get
            {
                // Apply the index filter only if it is defined and the Max value is equal to the index array count.
                if (m_DisplayValuesIndex != null && m_DisplayValuesIndex.Count-1 == m_Max)
                {
                    // convert the name index to the filter index referenced in the command set.
                    return m_DisplayValuesIndex[m_Value];
                }
                else
                {
                    return m_Value;
                }
            }
        }

        public ushort PreviousValue
        {
            get
            {
                return m_PreviousValue;
            }
        }

        public String PreviousDisplayValue
        {
            // Same bounds rules as DisplayValue, applied to m_PreviousValue.
            get
            {
                if ((m_DisplayValues == null) || (m_DisplayValues.Count < 1) || (m_PreviousValue < 0) || (m_PreviousValue > m_DisplayValues.Count))
                    return Resources.rsNotAvailableAbbrev;

                return (m_PreviousValue < (m_DisplayValues.Count)) ? m_DisplayValues[m_PreviousValue] : Resources.rsNotAvailableAbbrev;
            }
        }
		
        public String DisplayUnitsWithParentheses
		{
			get
            {
                return GetDisplayUnitsWithParentheses();
            }
		}

		public ushort DefaultValue
		{
			get
            {
                return m_ShipValue;
            }
		}

		public ushort ShippingDefaultValue
		{
			get
            {
                return m_ShipValue;
            }
		}

        public ushort TestDefaultValue
        {
            get
            {
                return m_TestValue;
            }
        }

		public ushort Max
		{
			get
            {
                return m_Max;
            }
		}

		public ushort Min
		{
			get
            {
                return m_Min;
            }
		}

        public ObservableCollection<string> DisplayValues
        {
            get
            {
                return m_DisplayValues;
            }
        }

        public ObservableCollection<string> DisplayValuesUnfiltered
        {
            // Each read builds a new collection, so edits to the result do not reach the stored
            // list.
            get
            {
                return new ObservableCollection<string>(m_DisplayValuesUnfiltered);
            }
        }

        public List <ushort> DisplayValuesIndex
        {
            get
            {
                return m_DisplayValuesIndex;
            }
        }

		public TParamListType ListType
		{
			get
            {
                return m_ListType;
            }
		}

		public TParamLinkType LinkingType
		{
			get
            {
                return m_LinkingType;
            }
		}

		public Boolean ParamLinking
		{
			get
            {
                return m_ParamLinking;
            }
		}

		public ushort DbSteps
		{
			get
            {
                return m_DbSteps;
            }
		}

		public String Units
		{
			get
            {
                return m_units;
            }
		}

		public TParamPermissions Permission
		{
			get
            {
                return m_Permission;
            }
		}

		public ushort Index
		{
			get
            {
                return m_Index;
            }
		}

		public object IndexName
		{
			get
            {
                return m_IndexName;
            }
		}

		public TParamDirection Direction
		{
			get
            {
                return m_Direction;
            }
		}

		public Boolean IsEnabled
		{
			get
            {
                return m_IsEnabled;
            }
		}

		public Boolean IsVisible
		{
			get
            {
                return m_IsVisible;
            }
		}
		
		public TParamType ParameterType
		{
			get
            {
                return m_ParameterType;
            }
		}

        public TParameterList ParameterItems
        {
            get
            {
                return m_ParameterItems;
            }
        }

        public Boolean UpdatePrescriptionCurves
        {
            get
            {
                return m_UpdatePrescriptionCurves;
            }
        }

        public Boolean IsReferenceParameter
        {
            get
            {
                return m_IsReferenceParameter;
            }
        }

        /// <summary>
        /// Set only for the duration of Update; the Value setter checks it to skip SetParamValue.
        /// </summary>
        protected bool _IsUpdatingInProcess = false;

        /// <summary>
        /// This the value and display value in each of these values
        /// </summary>
        protected bool m_UseUnfilteredDisplayValues = false;
        private List<string> m_TempDisplayValues = new List<string>();
        private List<ushort> m_TempDisplayValuesIndex = new List<ushort>();
        public bool UseUnfilteredDisplayValues
        {
            get { return m_UseUnfilteredDisplayValues; }
            set
            {
                // Switching on saves the current filtered lists, then loads the unfiltered list
                // with no index list, so Max follows its count and the selection is carried over
                // by matching display text. UpdateDisplayValues here writes the value to the
                // instrument immediately.
                if ((value != m_UseUnfilteredDisplayValues) && (this.m_DisplayValuesUnfiltered != null)  & value) // set to use unfiltered
                {
                    m_TempDisplayValues = new List<string>(m_DisplayValues);
                    m_TempDisplayValuesIndex = (m_DisplayValuesIndex != null) ? new List<ushort>(m_DisplayValuesIndex) : null;
                    if (m_Direction == TParamDirection.Reverse || m_Direction == TParamDirection.ReverseFlipped)
                    {
                        // Save in the order given so that UpdateDisplayValues reverses them only once.
                        m_TempDisplayValues.Reverse();
                        if (m_TempDisplayValuesIndex != null)
                            m_TempDisplayValuesIndex.Reverse();
                    }
                    UpdateDisplayValues(m_DisplayValuesUnfiltered);
                    OnPropertyChanged("DisplayValue");
                    OnPropertyChanged("DisplayValues");
                }
                else if ((value != m_UseUnfilteredDisplayValues) && (this.m_TempDisplayValues != null) && !value) // set to use filtered
                {
                    // Switching off restores the lists saved when switching on, including their
                    // index list.
                    UpdateDisplayValues(m_TempDisplayValues,m_TempDisplayValuesIndex);
                    OnPropertyChanged("DisplayValue");
                    OnPropertyChanged("DisplayValues");
                }
                // Stored even when the value is unchanged, in which case nothing else happens.
                m_UseUnfilteredDisplayValues = value;
            }
        }

		#endregion

		#region - Events -

		/// <summary>
		/// For every handler type that returns a value, a multicast call gives only the last
		/// subscriber's result.
		/// </summary>
		public delegate Boolean OnNotifyHandler(TParameter sender, TParamEventArgs e);
        public event OnNotifyHandler OnChanging;
        public event OnNotifyHandler OnChanged;
        public event OnNotifyHandler OnCustomMethod;

		protected void OnChangedEvent()
        {
            // Copying the event to a local keeps a handler removed between the null check and the
            // call from causing a NullReferenceException.
            OnNotifyHandler changed = OnChanged;
            if (changed != null)
                changed(this, new TParamEventArgs());
        }

		public delegate void OnLogOperationHandler(TParameter sender, TParamDataEventArgs e);
        public event OnLogOperationHandler OnLogOperation;
		/// <summary>
		/// SetParamValue passes the parameter itself and the default TSide.Unknown.
		/// </summary>
		protected void OnLogOperationEvent(TParameter aParam, TSide aSide = TSide.Unknown)
        {
            OnLogOperationHandler notify = OnLogOperation;
            if (notify != null)
                notify(this, new TParamDataEventArgs(aParam, aSide));
        }
		/// <summary>
		/// The handler may change a_Value by reference. The changed value is what ExecuteChange
		/// tries to apply, and returning false cancels the write.
		/// </summary>
		public delegate Boolean OnPreConditionHandler(TParameter sender, ref ushort a_Value, TParamEventArgs e);
        public event OnPreConditionHandler OnPreCondition;
        
		public delegate Boolean OnPostConditionHandler(TParameter sender, TParamEventArgs e);
        public event OnPostConditionHandler OnPostCondition;
        
		/// <summary>
		/// Must return the instrument's number, not a position; GetParamValue maps it back through
		/// GetFilterListIndex.
		/// </summary>
		public delegate ushort OnGetHandler(TParameter sender, TParamEventArgs e);
        public event OnGetHandler OnGetMethod;

        public event PropertyChangedEventHandler PropertyChanged;

        protected void OnPropertyChanged(string name)
        {
            PropertyChangedEventHandler handler = PropertyChanged;
            if (handler != null)
            {
                handler(this, new PropertyChangedEventArgs(name));
            }
        }
		#endregion

		#region - Methods -

        /// <summary>
        /// Builds the text with a leading space. For a TextBox parameter the display text is parsed
        /// as a number, and a kOhms value above 1000 becomes "(Open)" while 0.15 or less becomes
        /// "(Short)". For example, display "2.2" with units "kOhms" gives " (2.2 kOhms)". List and
        /// combo parameters show the display text with the units, and any other list type gives a
        /// single space.
        /// </summary>
        private String GetDisplayUnitsWithParentheses()
        {
			String	Units = "";

            try
            {
                if (m_ListType == TParamListType.TextBox)
                {
                    // The not-available text or other non-numeric text throws here and drops to
                    // the catch below.
                    double displayValue = System.Convert.ToDouble(DisplayValue);

                    if ((String.Compare(m_units, "kOhms") == 0) || (String.Compare(m_units, "k") == 0))
                    {
                        if (displayValue > 1000)
                        {
                            Units = "(Open)";
                        }
                        else if (displayValue <= 0.15)
                        {
                            Units = "(Short)";
                        }
                        else
                        {
                            Units = "(" + System.Convert.ToString(displayValue) + " " + m_units + ")";
                        }
                    }
                    else 
                    {
                        if (m_units.Length > 0)
                            Units = "(" + System.Convert.ToString(displayValue) + " " + m_units + ")";
                        else
                            Units = "(" + System.Convert.ToString(displayValue) + ")";
                    }
                }
                else if (m_ListType == TParamListType.ListBox || m_ListType == TParamListType.ComboBox)
                {
                    String DisplayValue = this.DisplayValue;
                    // A null m_units throws here too and ends in the same fallback.
                    if (m_units.Length > 0)
                        Units = "(" + DisplayValue + " " + m_units + ")";
                    else
                        Units = "(" + DisplayValue + ")";
                }

                return " " + Units;
            }
            catch
            {
                // Fallback text of the form "Name = position" when parsing or the units lookup
                // throws.
                return String.Format(this.m_Name + " = " + this.m_Value);
            }
        }

        /// <summary>
        /// Maps a position to the instrument number using the same rule as FilterIndexValue, but
        /// checks idx against Min..Max first. An out-of-range idx is logged and then throws
        /// ArgumentException. With no matching index list the input is returned unchanged.
        /// </summary>
        public ushort GetFilterListValue(ushort idx)
        {
            ushort FilterValue = idx;

            // Apply the index filter only if it is defined and the Max value is equal to the index array count, 
            // and idx value is larger than m_Min and not larger than m_Max.
            if (m_DisplayValuesIndex != null && m_DisplayValuesIndex.Count - 1 == m_Max)
            {
                if (idx >= m_Min && idx <= m_Max)
                {
                    FilterValue = m_DisplayValuesIndex[idx];
                }
                else
                {
                    // This is a configuration issue if this occurs, since the command sets are configured with invalid 
                    // index value for this parameter or the BaseToInstrument.config file is missing the valid index values for this parameter.
                    TAppLog.LogMessage("TParameter.GetFilterListValue", String.Format("Invalid Filter index: {0} = [{1}])", this.m_Name, idx), "JALTENIX.Log.txt");
                    throw new ArgumentException(String.Format("GetFilterListValue(): Invalid Filter index: {0} = [{1}] ", this.m_Name, idx));
                }
            }

            return FilterValue;
        }

        /// <summary>
        /// Reverse of GetFilterListValue: finds the position of an instrument number in the index
        /// list, e.g. 9 in [0, 4, 9] gives 2. Without a matching index list the input is returned
        /// unchanged.
        /// </summary>
        public ushort GetFilterListIndex(ushort a_Value, bool throwexception = true)
        {
            ushort SearchValue = a_Value;

            // Apply the value filter only if it is defined and the Max value is equal to the index array count.
            if (m_DisplayValuesIndex != null && m_DisplayValuesIndex.Count-1 == m_Max)
            {
                // return the filter index referenced in the command set.
                int filterindex = -1;
                filterindex = m_DisplayValuesIndex.FindIndex(delegate(ushort a_FilterValue)                    
                {
                    return a_FilterValue == SearchValue ;
                }
                );

                if (filterindex > -1)
                {
                    SearchValue =  (ushort) filterindex;
                }
                else
                {
                    // This is a configuration issue if this occurs, since the command sets are configured with invalid 
                    // index value for this parameter or the BaseToInstrument.config file is missing the valid index values for this parameter.
                    TAppLog.LogMessage("TParameter.GetFilterListIndex", String.Format("Invalid Filter value: {0} = [{1}])", this.m_Name, a_Value), "JALTENIX.Log.txt");
                    if (throwexception)
                    {
                        throw new ArgumentException(String.Format("GetFilterListIndex(): Invalid Filter value: {0} = [{1}] ", this.m_Name, a_Value));
                    }
                    else
                    {
                        // With throwexception false, an unknown number is logged and the list's
                        // first entry is returned in place of a position.
                        return m_DisplayValuesIndex[0];
                    }
                }

            }
            return SearchValue;
        }

        /// <summary>
        /// Checks the position against Min..Max and, when an index list applies, replaces the
        /// argument with the mapped instrument number. From here on the caller holds that number
        /// rather than the position.
        /// </summary>
        private Boolean IsValueValid(ref ushort a_Value)
        {
            Boolean success=false;

            if (a_Value >= m_Min && a_Value <= m_Max) 
            {
                // Apply the index filter only if it is defined and the Max value is equal to the index array count.
                if (m_DisplayValuesIndex != null && m_DisplayValuesIndex.Count-1 == m_Max)
                {
                    // convert the name index to the filter index referenced in the command set.
                    a_Value = m_DisplayValuesIndex[a_Value];
                }
                success = true;
            }
            return success;
        }
        
        /// <summary>
        /// Applies the change only when OnChanging has a subscriber. Without one, nothing is stored
        /// and false is returned, so OnChanged and OnLogOperation do not fire. NewValue is the
        /// mapped number before the pre-condition ran, and NewValue_Idx is the number after it.
        /// </summary>
        private Boolean ExecuteChange(ushort NewValue, ushort NewValue_Idx)
        {
            Boolean success=false;

            ushort CurrentValue = this.m_Value;
            ushort CurrentPreviousValue = this.m_PreviousValue;
            
                if (OnChanging != null)
                {
                    // m_Value briefly holds the instrument number, not a position, so that the
                    // OnChanging handlers can read the value being applied.
                    m_PreviousValue = CurrentValue;
                    m_Value = NewValue_Idx;

                    if (OnChanging(this, new TParamEventArgs()))
                    {
                        // Converts the accepted number back to a position; an unknown number
                        // throws ArgumentException out through SetParamValue.
                        m_Value = GetFilterListIndex(NewValue_Idx);

                        // Without an index list, the lookup leaves the number unchanged, and a
                        // value altered by the pre-condition is replaced by the one from before
                        // it. For example, setting 5 with a pre-condition that turns it into 3
                        // stores 5.
                        if(m_Value == NewValue_Idx && NewValue != NewValue_Idx)
                        {
                            m_Value = NewValue;
                        }

						m_PreviousValue =  CurrentValue;
						success = true;
                    }
                    else
                    {
                        // On rejection both values are restored, the failure is logged and a modal
                        // error box is shown. The call blocks until the box is closed.
                        m_PreviousValue = CurrentPreviousValue;
                        m_Value = CurrentValue;

                        // Report the Error
                        TAppLog.LogMessage("TCircuit.TParameter.SetParamValue", Resources.rsInstrumentConnectionError + 
                            String.Format(" Invalid parameter value: {0} = [{1}] (Min = {2}, Max = {3})", this.m_Name, NewValue, this.m_Min, this.m_Max, NewValue_Idx), "JALTENIX.Log.txt");
                        MessageBox.Show(Resources.rsInstrumentConnectionError + "\n1. " + Resources.rsPleaseVerifyInstrumentConnectivity + "\n2. " + 
                            Resources.rsSelectTheConnectButtonToReconnectInstrument + "\n\n" +
                            String.Format("Param = {0}, Value = [{1}] (Min = {2}, Max = {3}, Value Index {4}) ", this.m_Name, NewValue, this.m_Min, this.m_Max, NewValue_Idx),
                            Resources.rsConnectInstrument, MessageBoxButtons.OK, MessageBoxIcon.Error);
                    
                    }
                }

            return success;
        }

		/// <summary>
		/// Entry point of every Value write: validate and map, run the pre-condition, apply through
		/// ExecuteChange, run the post-condition, then raise OnChanged and OnLogOperation on
		/// success. An out-of-range position is logged and throws ArgumentException.
		/// </summary>
		internal void SetParamValue(ushort a_Value)
		{
            Boolean success = false;
			
            try
			{
                if (IsValueValid(ref a_Value))
                {
                    if (OnPreCondition != null)
                    {
                        ushort NewValue = a_Value;

                        // If the pre-condition returns false, Update reloads the value from the
                        // instrument so the display reverts; no handler after this point runs.
                        if (OnPreCondition(this, ref a_Value, new TParamEventArgs()))
                        {
                            success = ExecuteChange(NewValue, a_Value);
                        }
                        else
                        {
                            // restore the display per prior filter values
                            this.Update();
                        }
                    }
                    else
                    {
                        // Execute Change with no Pre and Post Condition
                        success = ExecuteChange(a_Value, a_Value);
                    }
                    
                    // Execute a post condition if it exists.  Ignore the response.
                    if (success && OnPostCondition != null)
                        if (OnPostCondition(this, new TParamEventArgs()))
                        {
                        }

                    // Fire the events if val setting executed.
                    if (success)
                    {
                        OnChangedEvent();
                        OnLogOperationEvent(this);
					}
				}
                else
                {
                    TAppLog.LogMessage("TParameter.SetParamValue", String.Format("Invalid parameter value: {0} = [{1}] (Min = {2}, Max = {3})", this.m_Name, a_Value, this.m_Min, this.m_Max), "JALTENIX.Log.txt");
					throw new ArgumentException(String.Format("SetParamValue(): Invalid parameter value: {0} = [{1}] (Min = {2}, Max = {3})", this.m_Name, a_Value, this.m_Min, this.m_Max));
				}
            }
            finally
            {
				// Runs whether the write succeeded, was rejected or threw.
				ResetLinking();
			}
		}

		/// <summary>
		/// Matches the text against the display list without regard to case, then assigns the
		/// matching position to Value, so the full write path runs. Text that matches no entry is
		/// logged and throws ArgumentException.
		/// </summary>
		public void SetParamValueByDisplay(String aDisplayStr)
		{
            int FoundIndex = -1;
            List<string> strList = new List<string>(m_DisplayValues);

			if (m_DisplayValues.Count > 0)
            {
                FoundIndex = strList.FindIndex(delegate(string _DisplayStr)
                    {
                        return _DisplayStr.ToLower() == aDisplayStr.ToLower();
                    } );
            }

			if (FoundIndex > -1)
			{
				Value = (ushort) FoundIndex;
			}
			else
			{
                TAppLog.LogMessage("TParameter.SetParamValueByDisplay", String.Format("Invalid parameter value: {0} = [{1}] (Min = {2}, Max = {3})", this.m_Name, aDisplayStr, this.m_Min, this.m_Max), "JALTENIX.Log.txt");
                throw new System.ArgumentException(String.Format("SetParamValueByDisplay(): Invalid parameter value: {0} = [{1}] (Min = {2}, Max = {3})", this.m_Name, aDisplayStr, this.m_Min, this.m_Max));
			}
		}

        /// <summary>
        /// Same case-insensitive match as SetParamValueByDisplay, but only returns the position, or
        /// -1 when nothing matches or the list is empty.
        /// </summary>
        public Int32 GetParamValueByDisplay(String aDisplayStr)
        {
            int FoundIndex = -1;
            List<string> strList = new List<string>(m_DisplayValues);

            if (m_DisplayValues.Count > 0)
            {
                FoundIndex = strList.FindIndex(delegate(string _DisplayStr)
                {
                    return _DisplayStr.ToLower() == aDisplayStr.ToLower();
                });
            }

            return FoundIndex;
        }

		/// <summary>
		/// Sets m_Value directly instead of going through Value, so the read-back value is not
		/// written to the instrument again. The finally block clears the flag even if GetParamValue
		/// throws.
		/// </summary>
		public void Update()
		{
            try
            {
                _IsUpdatingInProcess = true;
                m_Value = GetParamValue();
                OnPropertyChanged("DisplayValues");
                OnPropertyChanged("Value");
                OnPropertyChanged("DisplayValue");
                OnPropertyChanged("DisplayUnitsWithParentheses");
            }
            finally
            {
                _IsUpdatingInProcess = false;
            }
		}

		/// <summary>
		/// Returns CustomMethodExecutionFailed when no handler is subscribed, None when the last
		/// handler returns true, and CustomMethodParamError otherwise.
		/// </summary>
		public TCircuitErrors ExecuteCustomMethod()
		{
            TCircuitErrors success = TCircuitErrors.CustomMethodExecutionFailed;

            if (OnCustomMethod != null)
            {
                if (OnCustomMethod(this, new TParamEventArgs()))
                {
                    success = TCircuitErrors.None;
                }
                else
                {
                    success = TCircuitErrors.CustomMethodParamError;
				}
			}

            return success;
		}

		/// <summary>
		/// Without an OnGetMethod subscriber the current position is kept. A returned number
		/// missing from the index list throws, because GetFilterListIndex is called with its
		/// exception enabled.
		/// </summary>
		private ushort GetParamValue()
		{
			ushort ParamValue = m_Value;

            if (OnGetMethod != null)
            {
				ParamValue = GetFilterListIndex(OnGetMethod(this, new TParamEventArgs()));
            }
            return ParamValue;
		}

        /// <summary>
        /// Does nothing when already at Max, and otherwise clamps to Max; e.g. value 8, Max 10,
        /// Steps 5 gives 10. The sum is computed as int, so it cannot wrap around.
        /// </summary>
        public void IncrementBy(ushort Steps)
		{
            if(m_Value != m_Max)
			{
				if (m_Value + Steps > m_Max)
				{
					Value = m_Max;
				}
				else
				{
                    Value = (ushort)(m_Value + Steps);
				}
			}
		}

        /// <summary>
        /// Signed version that clamps at both ends; e.g. value 2, Min 0, Steps -5 gives 0. It
        /// assigns Value even when already at a limit, so the write path runs again.
        /// </summary>
        public void StepBy(Int16 Steps)
        {
            if (m_Value + Steps > m_Max)
            {
                Value = m_Max;
            }
            else if (m_Value + Steps < m_Min)
            {
                Value = m_Min;
            }
            else
            {
                Value = (ushort)(m_Value + Steps);
            } 
        }

        /// <summary>
        /// Does nothing when already at Min. The difference is computed as int, so value 2 with
        /// Steps 5 gives -3 and is clamped to Min instead of wrapping.
        /// </summary>
        public void DecrementBy(ushort Steps)
		{
            if(m_Value != m_Min)
			{
				if (m_Value - Steps < m_Min)
				{
					Value = m_Min;
				}
				else
				{
                    Value = (ushort)(m_Value - Steps);
				}
			}
		}

		private void ResetLinking()
		{
			m_ParamLinking = m_DefaultParamLink;
		}

		/// <summary>
		/// Stores both flags without raising PropertyChanged and returns true.
		/// </summary>
		public Boolean SetStatus(Boolean IsEnabled, Boolean IsVisible)
		{
            Boolean success = true;

            try
            {
                m_IsEnabled = IsEnabled;
                m_IsVisible = IsVisible;
            }
            catch
            {
                success = false;
			}

            return success;
		}

        /// <summary>
        /// Shows and enables the parameter (true) or hides and disables it (false).
        /// </summary>
        public Boolean SetStatus(Boolean IsEnabledAndVisible)
        {
            return SetStatus(IsEnabledAndVisible, IsEnabledAndVisible);
        }

        /// <summary>
        /// Replaces the display list and optional index list and recomputes Max, Min is left as it
        /// was. Also resets the ship and test defaults to NewDefaultValue and works out the
        /// position of the current selection in the new lists. With UpdateImmediately it writes
        /// that position through Value; otherwise it only stores it. Any exception, including a
        /// failed write, makes the result false, and fields already assigned by then keep their new
        /// values.
        /// </summary>
        public Boolean UpdateDisplayValues(List<string> NewDisplayValues, List<ushort> NewDisplayValuesIndex=null, Boolean UseManufacturerIndexValue=false, ushort NewDefaultValue = 0, Boolean UpdateImmediately = true)
		{
            Boolean success = true;
            Boolean linked = true;

            int CurrentValueIndex = 0;

            try
            {
                if (NewDisplayValuesIndex != null && UseManufacturerIndexValue)
                {
                    // With manufacturer index values, the current selection is carried over by its
                    // instrument number, looked up in the new index list.
                    CurrentValueIndex = NewDisplayValuesIndex.FindIndex(delegate(ushort a_FilterValue)
                    {
                        return a_FilterValue == FilterIndexValue;
                    }
                    );
                }
                else
                {
                    // Otherwise it is carried over by its display text; an m_Value outside the old
                    // list throws and ends in the catch.
                    CurrentValueIndex = NewDisplayValues.IndexOf(this.m_DisplayValues[m_Value]);
                }

                if (CurrentValueIndex >= 0 && (m_Direction == TParamDirection.Reverse || m_Direction == TParamDirection.ReverseFlipped))
                {
                    // Mirror the position found in the list as given to match the reversed list.
                    CurrentValueIndex = ((NewDisplayValuesIndex != null && UseManufacturerIndexValue) ? NewDisplayValuesIndex.Count : NewDisplayValues.Count) - 1 - CurrentValueIndex;
                }

                // A selection not found in the new lists falls back to NewDefaultValue. It is not
                // mirrored, so it already counts from the start of the reversed list. For example,
                // the text "b" in [a, b, c, d] is at 1 and becomes 4 - 1 - 1 = 2 after mirroring,
                // which is where "b" sits in [d, c, b, a].
                if (CurrentValueIndex < 0)
                {
                    // the default Value = 0.
                    CurrentValueIndex = NewDefaultValue;
				}

                // The position found above has already been mirrored to match this reversal.
                if (m_Direction == TParamDirection.Reverse || m_Direction == TParamDirection.ReverseFlipped)
                {
                    // Copies are reversed so the caller's lists keep their order.
                    List<string> TempDisplayValues = new List<string>(NewDisplayValues);
                    List<ushort> TempDisplayValuesIndex = (NewDisplayValuesIndex != null) ? new List<ushort>(NewDisplayValuesIndex) : null;

                    TempDisplayValues.Reverse();
					if (TempDisplayValuesIndex != null)
						TempDisplayValuesIndex.Reverse();

                    m_DisplayValues = new ObservableCollection<string>(TempDisplayValues);
                    m_DisplayValuesIndex = TempDisplayValuesIndex;
				}
				else
				{
					m_DisplayValues = new ObservableCollection<string> (NewDisplayValues);
                    // The caller's index list is stored by reference, not copied, so later changes
                    // the caller makes to it show up here.
                    m_DisplayValuesIndex = NewDisplayValuesIndex;
				}

                // For special parameters like permissible hearing level that are sized differently in the .out file, since it is a count of max audio reached in countries globally,
                // the index in the command set value must be convertible to the filter index.  Then Max index value is set based upon the DisplayValuesIndex.Count, rather than the DisplayValues.count
                // as in all other parameters.
                if (m_DisplayValuesIndex != null && m_DisplayValuesIndex.Count > 0)
                {
                    // If both lists are empty, Max keeps its old value.
                    m_Max = (ushort)(m_DisplayValuesIndex.Count - 1);
                }
                else if (m_DisplayValues.Count > 0)
                {
                    m_Max = (ushort)(m_DisplayValues.Count - 1);
                }

                m_ShipValue = NewDefaultValue;      // default if not set by a command set.
                m_TestValue = NewDefaultValue;      // default if not set by a command set.
                // Set again after the write below, because ExecuteChange would otherwise record
                // the old position as the previous value.
                m_PreviousValue = (ushort)CurrentValueIndex;   //  no need to be exact in this method.


                if (UpdateImmediately)
                {
                    // Make better value is one allowed if auto link turned-on
                    linked = m_ParamLinking; 
                    try
                    {
                        // SetParamValue's finally resets linking to its default, and the finally
                        // here then puts back the value saved before the call, in that order.
                        m_ParamLinking = false; // set no link always here.  Otherwise a double hit may occur
                        Value = (ushort)CurrentValueIndex;	
                        m_PreviousValue = (ushort)CurrentValueIndex;	// set again to prior value which is the same.
                    }
                    finally
                    {
                        m_ParamLinking = linked;    // restore it for the rest of display around since there are times when the filter is the intent of auto link
                    }
                }
                else
                {
                    // assume the display values will be updated after this call.
                    // then the Value can be set per this assumption by the caller.
                    if (m_Direction == TParamDirection.Flipped || m_Direction == TParamDirection.ReverseFlipped)
                    {
                        // Flipped directions store the position counted from Max, e.g. Max 3 and
                        // position 1 store 2. Nothing is sent to the instrument.
                        m_Value = (ushort)(m_Max - CurrentValueIndex);
                    }
                    else 
                    {
                        m_Value = (ushort)CurrentValueIndex;	
                    }
                    m_PreviousValue = (ushort)CurrentValueIndex;	// set again to prior value which is the same.
                }
            }
            catch
            {
                success = false;
            }
         
            return success;
		}

        /// <summary>
        /// A negative default becomes 0. The lists are replaced without writing to the instrument,
        /// and Update then reads the actual value back. If an OnGetMethod handler is subscribed,
        /// the read-back replaces the position computed by UpdateDisplayValues. When
        /// UpdateDisplayValues fails, Update is skipped and false is returned.
        /// </summary>
        public Boolean FilterDisplayValues(List<string> NewDisplayValues, List<ushort> NewDisplayValuesIndex = null, Boolean UseManufacturerIndexValue = false, Int16 NewDefaultValue = -1)
        {
            if (NewDefaultValue < 0)
                NewDefaultValue = 0;

            if (UpdateDisplayValues(NewDisplayValues, NewDisplayValuesIndex, UseManufacturerIndexValue, (ushort)NewDefaultValue, false))
            {
                this.Update();
                return true;
            }
            else
            {
                return false;
            }
        }

		/// <summary>
		/// MemberwiseClone copies the fields only, so the copy shares the lists, collections and
		/// event subscribers of the original.
		/// </summary>
		public Object Clone()
		{
			return (this.MemberwiseClone());
		}

        public Object DeepCopy()
        {
            return (this.MemberwiseClone());
        }
		#endregion
	}
}
