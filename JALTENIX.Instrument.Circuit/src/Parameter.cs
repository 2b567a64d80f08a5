/*
 * Holds hearing instrument parameters in an observable collection that can be looked up by
 * position, by text name or by enum name, where the overloads taking a linking flag also write
 * that flag onto the parameter they return. SetDefault raises a before event, writes shipping or
 * test defaults into the manufacturing parameters that are not reference parameters, then raises
 * an after event with the last parameter it handled. The three copy methods differ in what they
 * share with the source list. The remaining classes carry a name and value pair for data contract
 * serialization and bundle a parameter with its ear side and circuit error for event handlers.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using JALTENIX.App.Types;
using JALTENIX.App.Customization;
using JALTENIX.Products.Specifications;
using System.Runtime.Serialization;

namespace JALTENIX.Instrument.Circuit
{
    /// <summary>
    ///  Container Class for the Hearing Instrument Parameters
    /// </summary>
    public class TParameterList : ObservableCollection<TParameter>, ICloneable
    {

        #region Public Delegates, Events, Properties, Members, and Methods 

        /// <summary>
        /// Raised with no arguments by SetDefault before any value is written.
        /// </summary>
        public delegate void OnDefaultNotifyHandler(); //Used by OnDefault Notification
        public event OnDefaultNotifyHandler OnBeforeDefault;

        /// <summary>
        /// Receives the last parameter SetDefault handled, and is not raised when none was handled.
        /// </summary>
        public delegate void OnAfterDefaultNotifyHandler(TParameter LastParam);//Used by OnDefault Notification
        public event OnAfterDefaultNotifyHandler OnAfterDefault;

        /// <summary>
        /// Retrieves a Parameter Indexed by Int with Specified Parameter Linking Mode
        /// </summary>
        /// <param name="Index"></param>
        /// <returns></returns>
        public TParameter this[Int32 Index, Boolean LinkParam]
        {
            get
            {
                // An out-of-range index returns null instead of throwing like the base indexer.
                if (Index < 0 || Index >= (Count)) return null;
                // The getter changes the stored parameter itself, so the linking flag stays set
                // for later reads through any indexer.
                this[Index].m_ParamLinking = LinkParam;
                return this[Index];
            }

        }

        /// <summary>
        /// Retrieves the Parameter with Specified Name
        /// </summary>
        /// <param name="Name"></param>
        /// <returns></returns>
        public TParameter this[string Name]
        {
            get { return FindinParamList(Name); }
        }

        /// <summary>
        /// Retrieves the Parameter with Specified Name and Specified Parameter Linking Mode
        /// </summary>
        /// <param name="Name"></param>
        /// <param name="LinkParam"></param>
        /// <returns></returns>
        public TParameter this[string Name, Boolean LinkParam]
        {
            get { return FindinParamList(Name, LinkParam); }
        }

        /// <summary>
        /// Retrieves the ParamName as TParameter
        /// </summary>
        /// <param name="Name"></param>
        /// <returns></returns>
        public TParameter this[TParamName Name]
        {
            // The enum member is turned into its identifier text, so it matches by the same
            // case-insensitive rule as a string name.
            get { return FindinParamList(Name.ToString()); }
        }

        // ParamName as TParameter with Specified Parameter Linking Mode
        public TParameter this[TParamName Name, Boolean LinkParam]
        {
            get { return FindinParamList(Name.ToString(), LinkParam); }
        }

        //Looking For Specified in HandMates ParameterList
        private TParameter FindinParamList(string a_Name)

        {
            // Copies the items into a List only to use FindIndex, so every lookup walks the whole
            // collection.
            List<TParameter> ParamList = new List<TParameter>((System.Collections.Generic.IEnumerable<TParameter>)this);
            TParameter foundParameter = null;

            int ParamPlace = -1;
            ParamPlace = ParamList.FindIndex(delegate (TParameter a_ParameterData)
            {
                // Both sides are lowered, so "Gain" matches "GAIN", and with duplicate names the
                // first one in list order wins.
                return a_ParameterData.Name.ToLower() == a_Name.ToLower();
            });

            // FindIndex gives -1 when nothing matches, which leaves the result null.
            if (ParamPlace > -1)
            {
                foundParameter = ParamList[ParamPlace];
            }
            return foundParameter;
        }

        //Looking For Specified in HandMates ParameterList with Specified Parameter Linking
        private TParameter FindinParamList(string a_Name, Boolean LinkParam)

        {
            TParameter foundParameter;
            foundParameter = FindinParamList(a_Name); //Find the Parameter
            if (foundParameter != null)
            {
                // The flag is only written when a match exists, and a missing name returns null
                // with nothing changed.
                foundParameter.m_ParamLinking = LinkParam;
            }
            return foundParameter;
        }

        /// <summary>
        /// Sets All the Parameters set to Permission Side to Default as Implementer Published (Shipping Defaults)
        /// </summary>
        public void SetDefault(TInstrumentDefaultsType aDefaultType = TInstrumentDefaultsType.Shipping)
        {
            // Stays -1 while no parameter has been handled, which keeps the after event from being
            // raised.
            int LastNoneDefParam = -1;

            if (OnBeforeDefault != null)
                OnBeforeDefault();
            try
            {
                for (int i = 0; i < this.Count; i++)
                {
                    // Only parameters with manufacturing permission are reset, and reference
                    // parameters are skipped.
                    if (this[i].Permission == TParamPermissions.Manufacturing)
                    {
                        if ((this[i].IsReferenceParameter == false))
                        {
                            // A default type other than Shipping or Test writes nothing, yet the
                            // index below is still recorded, so the after event fires anyway.
                            if (aDefaultType == TInstrumentDefaultsType.Shipping)
                                this[i].Value = this[i].ShippingDefaultValue;
                            else if (aDefaultType == TInstrumentDefaultsType.Test)
                                this[i].Value = this[i].TestDefaultValue;
                            LastNoneDefParam = i;
                        }
                    }
                }
            }
            finally
            {
                // Runs in finally, so if a Value setter throws at index 5, the event still reports
                // the parameter handled before it, and then the exception propagates.
                if (OnAfterDefault != null && LastNoneDefParam > -1)
                    OnAfterDefault(this[LastNoneDefParam]);
            }
        }

        /// <summary>
        /// Make a Shallow Copy of this ParameterList
        /// </summary>
        /// <returns></returns>
        public object Clone()
        {
            // The new list holds the same TParameter instances and the same event subscribers, so
            // changing a parameter is seen through both lists.
            TParameterList Copy = new TParameterList();
            Copy.OnBeforeDefault = OnBeforeDefault;
            Copy.OnAfterDefault = OnAfterDefault;
            for (int i = 0; i < this.Count; i++)
                Copy.Add(this[i]);
            return Copy;
        }

        public object ShallowCopy()
        {
            // MemberwiseClone copies the reference to the collection's inner item storage, so
            // adding or removing items through either object affects both.
            return MemberwiseClone();
        }

        public object DeepCopy()
        {
            // Each parameter is cloned through its own Clone, and the default event subscribers
            // are not carried over.
            TParameterList Copy = new TParameterList();
            for (int i = 0; i < this.Count; i++)
                Copy.Add((TParameter)(this[i].Clone()));
            return Copy;
        }
        #endregion

    }

    /// <summary>
    /// Only the two members marked DataMember are serialized.
    /// </summary>
    [DataContract]
    public class TParameterSerializable
    {
        [DataMember]
        public string Name;
        [DataMember]
        public ushort Value; 

        /// <summary>
        /// Stores the enum member as its identifier text.
        /// </summary>
        public TParameterSerializable(TParamName aName, UInt16 aValue)
            : this(aName.ToString(), aValue)
        { }

        public TParameterSerializable(string aName, UInt16 aValue)
        {
            Name = aName;
            Value = aValue;
        }

        // For Serialization
        public TParameterSerializable()
            : this(TParamName.Invalid, 0)
        {}
    }

    public class TInstrumentEventArgs : EventArgs
    {
        public TCircuitErrors CircuitError
        {
            set { _CircuitError = value; }
            get { return _CircuitError; }
        }
        public TProgInterfaceSide EarSideArgs
        {
            set { _EarSideArgs = value; }
            get { return _EarSideArgs; }
        }

        /// <summary>
        /// These are the values handlers see when a property is never set.
        /// </summary>
        private TCircuitErrors _CircuitError = TCircuitErrors.NotDetected;
        private TProgInterfaceSide _EarSideArgs = TProgInterfaceSide.Left;

    } // TInstrumentEventArgs

    public class TParamEventArgs : TInstrumentEventArgs
    {
        public TParameter ParamData
        {
            set { _ParamData = value; }
            get { return _ParamData; }
        }

        private TParameter _ParamData = null;

        public TParamEventArgs()
        { /* ctor */ }

        /// <summary>
        /// Fills all three values in one step for handlers that need the parameter, the ear side
        /// and the error together.
        /// </summary>
        public TParamEventArgs(TParameter aParam, TProgInterfaceSide anEarSide, TCircuitErrors aCircuitError)
        {
            ParamData = aParam;
            EarSideArgs = anEarSide;
            CircuitError = aCircuitError;
        }

    }

    /// <summary>
    /// Not derived from EventArgs, and it gives the side as TSide rather than TProgInterfaceSide.
    /// </summary>
    public class TParamDataEventArgs
    {
        public TParameter Parameter;
        public TSide Side;

        public TParamDataEventArgs(TParameter aParam, TSide aSide)
        {
            Parameter = aParam; Side = aSide;
        }
    }

}
