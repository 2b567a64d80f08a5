/*
 * Wraps a Noah module Action so its description and data-type code can be read and edited through
 * properties, and builds new actions with byte data attached. Either an existing Action is wrapped
 * as is, or the second constructor creates one, sets its device type and data-type code and
 * format, and attaches public and private data depending on the data type. Every property reads
 * from or writes to the wrapped Action, so edits land on that object directly. AddRefAction links
 * the wrapped action to one other action by its id.
 */
namespace JALTENIX.App.Noah
{
    using JALTENIX.App.Logging;

    using Privevex.Noah.Modules;

    using System;
    using System.ComponentModel;

    using Action = Privevex.Noah.Modules.Action;

    public class TNoahAction : INotifyPropertyChanged
    {
        /// <summary>
        /// The object behind every property, GetAction and AddRefAction; if it is null, those
        /// members throw when used.
        /// </summary>
        public Action NhAction;

        public event PropertyChangedEventHandler PropertyChanged;

        public int ID
        {
            get { return this.NhAction.Id; }
        }

        public DateTime CreateDate
        {
            get { return this.NhAction.CreateDate; }
        }

        public string Description
        {
            get { return this.NhAction.Description; }
            set { this.NhAction.Description = value; }
        }

        public string DataType
        {
            get
            {
                // Maps the numeric code to a display label; any code outside these five, for
                // example 2, yields an empty string rather than throwing.
                switch (this.NhAction.DataType.Code)
                {
                    case 1:
                        return "Audiogram";

                    case 129:
                        return "Product Select L";

                    case 130:
                        return "Product Select R";

                    case 131:
                        return "Parameter Change L";

                    case 132:
                        return "Parameter Change R";

                    default:
                        return "";
                }
            }
            set
            {
                // Reverse of the getter: only the five exact, case-sensitive labels change the
                // code, and any other string, including empty or null, leaves the current code
                // untouched.
                switch (value)
                {
                    case "Audiogram":
                        this.NhAction.DataType.Code = 1;
                        break;

                    case "Product Select L":
                        this.NhAction.DataType.Code = 129;
                        break;

                    case "Product Select R":
                        this.NhAction.DataType.Code = 130;
                        break;

                    case "Parameter Change L":
                        this.NhAction.DataType.Code = 131;
                        break;

                    case "Parameter Change R":
                        this.NhAction.DataType.Code = 132;
                        break;
                }
            }
        }

        public TNoahAction(Action anAction)
        {
            this.NhAction = anAction;
        }

        public TNoahAction(DateTime aCreationDate, string aDescription, short aDeviceType, TNoahActionDataType aDataType, TNoahActionDataFormat aDataFormatPublic, byte[] pubdata = null, short aDataFormatPriv = 0, byte[] privdata = null)
        {
            TAppLog.LogMessage("TNoahAction.ctor", "Start.", "JALTENIX.NoahApp.log.txt");

            TAppLog.LogMessage("TNoahAction.ctor", string.Format("Assigning data to action for {0}.", aDataType), "JALTENIX.NoahApp.log.txt");

            // Code is the enum value cast to short and FormatExt starts at 0; the switch below may
            // change FormatExt and attach data.
            this.NhAction = new Action { Description = aDescription, DeviceType = aDeviceType, DataType = new DataType { Code = (short)aDataType, Format = (short)aDataFormatPublic, FormatExt = 0 } };

            // Data types other than the three handled here produce an action with no public or
            // private data attached.
            switch (aDataType)
            {
                case TNoahActionDataType.dtc_Audiogram:
                    TAppLog.LogMessage("TNoahAction.ctor", "Assigning Audiogram action public data.", "JALTENIX.NoahApp.log.txt");
                    if (pubdata != null)
                    {
                        // Payloads must be under 3 * 1024 * 1000 = 3,072,000 bytes; a larger array
                        // is skipped silently and the action is kept without public data.
                        if (pubdata.Length < 3 * 1024 * 1000)
                        {
                            this.NhAction.SetPublicData(pubdata);
                        }
                    }

                    break;

                case TNoahActionDataType.dtc_HIFitting_L:
                case TNoahActionDataType.dtc_HIFitting_R:

                    TAppLog.LogMessage("TNoahAction.ctor", "Assigning HI Fitting action public data.", "JALTENIX.NoahApp.log.txt");

                    this.NhAction.DataType.Format = (short)aDataFormatPublic;
                    if (pubdata != null)
                    {
                        if (pubdata.Length < 3 * 1024 * 1000)
                        {
                            this.NhAction.SetPublicData(pubdata);
                        }
                    }

                    TAppLog.LogMessage("TNoahAction.ctor", "Assigning HI Fitting action private data.", "JALTENIX.NoahApp.log.txt");

                    // FormatExt is set to the private format first, then reset to 0 when privdata
                    // is null or too large, so a nonzero extension is only kept alongside stored
                    // private data.
                    this.NhAction.DataType.FormatExt = aDataFormatPriv;

                    if (privdata != null)
                    {
                        if (privdata.Length < 3 * 1024 * 1000)
                        {
                            this.NhAction.SetPrivateData(privdata);
                        }

                        else
                        {
                            this.NhAction.DataType.FormatExt = 0;
                        }
                    }
                    else
                    {
                        this.NhAction.DataType.FormatExt = 0;
                    }

                    break;
            }

            TAppLog.LogMessage("TNoahAction.ctor", "End.", "JALTENIX.NoahApp.log.txt");
        }

        private void NotifyPropertyChanged(string name)
        {
            if (this.PropertyChanged != null)
            {
                this.PropertyChanged(this, new PropertyChangedEventArgs(name));
            }
        }

        public Action GetAction()
        {
            return this.NhAction;
        }

        public void AddRefAction(Action refAction)
        {
            TAppLog.LogMessage("TNoahAction.AddRefAction", "Start.", "JALTENIX.NoahApp.log.txt");

            // Replaces any existing references with a one-element array holding refAction's Id, so
            // a second call keeps only the last reference; passing null clears the references.
            this.NhAction.ReferencedActions = refAction == null ? null : new[] { refAction.Id };

            TAppLog.LogMessage("TNoahAction.AddRefAction", "End.", "JALTENIX.NoahApp.log.txt");
        }
    }
}
