/*
 * Holds the patients as an observable collection and answers searches over them, both in memory
 * and through Firebird queries on serial number or phone. Setting FilterBy and FilterCriteria
 * normalizes the search text and raises PropertyChangedEvent for FilteredCollection, and each read
 * of FilteredCollection runs Filter again. Patients are loaded from the database or from a CSV
 * file, and they can be saved, exported to CSV or written into an HTML table through the shared
 * m_Report. Sort reorders the collection in place, while GetCollectionSortedByLastName, ToList and
 * Filter work on copies.
 */
using System;
using System.Linq;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Collections.ObjectModel;
using System.Windows.Forms;
using System.Data;

using JALTENIX.App.Tools;
using JALTENIX.App.Types;
using JALTENIX.App.Logging;
using JALTENIX.App.Database;

using FirebirdSql.Data.FirebirdClient;

namespace JALTENIX.Patient.PatientInfo
{
    public class TPatientList : ObservableCollection<TPatient>
	{
        #region Members
        /// <summary>
        /// Builds a new collection on every read from the current text and criteria. It gives null
        /// when the list is empty, so binders must handle that.
        /// </summary>
        public ObservableCollection<TPatient> FilteredCollection
        {
            get
            {
                return Filter(m_FilterBy, m_FilterCriteria);
            }
        }

        private string m_FilterBy = "";
        public string FilterBy
        {
            get{return m_FilterBy;}
            set 
            {
                // The raw text is kept so that switching back to a name or ID criterion can
                // restore it without the characters stripped below.
                m_OriginalSearchTerm = value;

                // The stripping follows the criterion that is in force at the moment the text is
                // set. For example, "12-34 56" becomes "123456" under SerialNumber, and "(555)
                // 123-4567" becomes "555 1234567" under Phone, where spaces are kept.
                if (m_FilterCriteria == TPatientSearchCriteria.SerialNumber)
                    m_FilterBy = value.Replace("-", "").Replace(" ", "");
                else if (m_FilterCriteria == TPatientSearchCriteria.Phone)
                {
                    string tmpFilterBy = value.Replace("-", "");
                    tmpFilterBy = tmpFilterBy.Replace("(", "");
                    tmpFilterBy = tmpFilterBy.Replace(")", "");
                    m_FilterBy = tmpFilterBy;
                }
                else
                    m_FilterBy = value;

                // These events go to PropertyChangedEvent, a separate event from the base
                // collection's PropertyChanged, so listeners must subscribe to this one.
                OnPropertyChanged("FilterBy");
                OnPropertyChanged("FilteredCollection");             
            }
        }

        private TPatientSearchCriteria m_FilterCriteria = TPatientSearchCriteria.All;
        public TPatientSearchCriteria FilterCriteria
        {
            get{return m_FilterCriteria;}
            set 
            {
                // A switch to SerialNumber or Phone leaves m_FilterBy as it is. The stripped form
                // therefore applies only when FilterBy is set after the criterion has been chosen.
                if (value != TPatientSearchCriteria.SerialNumber && value != TPatientSearchCriteria.Phone)
                    m_FilterBy = m_OriginalSearchTerm;

                m_FilterCriteria = value;

                OnPropertyChanged("FilterCriteria");
                OnPropertyChanged("FilteredCollection");                
            }
        }

        /// <summary>
        /// Created in the constructor and filled by GenerateReport, which reads it without a null
        /// check.
        /// </summary>
        private TReport m_Report = null;
        public TReport Report
        {
            get{return m_Report;}
            set{m_Report = value;OnPropertyChanged("Report");}
        }

        private int m_Tag = 0;
        public int Tag
        {
            get{return m_Tag;}
            set 
            {
                m_Tag = value;
                OnPropertyChanged("Tag");
            }
        }
        #endregion

        #region Events
        public event PropertyChangedEventHandler PropertyChangedEvent;
        
        /// <summary>
        /// An overload by name only. It raises this class's own event and not the base
        /// INotifyPropertyChanged event.
        /// </summary>
        protected void OnPropertyChanged(string name)
        {
            PropertyChangedEventHandler handler = PropertyChangedEvent;
            if (null != handler)
                handler(this, new PropertyChangedEventArgs(name));
        }
        #endregion

        #region Constructors
        public TPatientList() : base()
        {                                    
            m_Report = new TReport();
        }
        #endregion

        #region Interface
        #region Filtering
        string m_OriginalSearchTerm = "";

        /// <summary>
        /// Name mode finds the text anywhere in FullNameReversed, ignoring case. The other mode
        /// needs the Phones string to start with the text and to be strictly longer than it, so a
        /// search that equals the whole string does not match. Empty text returns a copy of every
        /// item.
        /// </summary>
        internal ObservableCollection<TPatient> Filter(string searchText,  bool isByName)
        {
            if (searchText.Length > 0)
            {
                IEnumerable<TPatient> dataSet;
                if (isByName)
                {
                    dataSet = Items.Where(x => x.FullNameReversed.Length >= searchText.Length)
                                   .Where(x => x.FullNameReversed.ToUpper().Contains(searchText.ToUpper()));
                }
                else
                {
                    dataSet = Items.Where(x => x.ContactInfo.Phones.ToString().Length > searchText.Length)
                        .Where(x => x.ContactInfo.Phones.ToString().Substring(0, searchText.Length) == searchText);
                }
                return new ObservableCollection<TPatient>(dataSet);
            }
            else
                return new ObservableCollection<TPatient>(this.Items);
        }

        /// <summary>
        /// Empty text returns every item sorted. Text that matches nothing returns an empty
        /// collection. Only a list with no patients gives null.
        /// </summary>
        internal ObservableCollection<TPatient> Filter(string searchText, TPatientSearchCriteria searchCriteria)
        {
            if (Items.Count < 1)
                return null;

            List<TPatient> results = new List<TPatient>();
            if (searchText.Length > 0)
                switch (searchCriteria)
                {
                    case TPatientSearchCriteria.All:
                        // The digit-only serial lookup goes to the database, and the in-memory
                        // name matches are added to its results with Union.
                        if ((searchText.Length > 2) && searchText.All(char.IsDigit))
                            results = GetPatientsFromSerialNum(searchText );

                        IEnumerable<TPatient> otherMatches = Items.Where(x => (x.FirstName.Length >= searchText.Length || x.LastName.Length >= searchText.Length) &&
                                            (x.FirstName.ToUpper().StartsWith(searchText.ToUpper()) || x.LastName.ToUpper().StartsWith(searchText.ToUpper())));

                        results = results.Union(otherMatches).ToList();
                        
                        break;
                    case TPatientSearchCriteria.FirstAndLastName:
                        // Without a slash, either name may match by prefix, ignoring case.
                        if (!searchText.Contains("/"))
                        {
                            results = Items.Where(x => x.FirstName.ToUpper().StartsWith(searchText.ToUpper()) ||
                                           x.LastName.ToUpper().StartsWith(searchText.ToUpper())).ToList();
                        }
                        else
                        {
                            // The split uses the last slash. For "Jo/Sm", slashPos is 2, so 2 is
                            // passed to LeftString and 5-2-1 = 2 to RightString, the lengths on
                            // either side of the slash. With "/" alone both parts are empty and no
                            // patients match.
                            int slashPos = searchText.LastIndexOf('/');
                            string FirstName = searchText.LeftString(slashPos);                                         
                            string LastName = searchText.RightString(searchText.Length - slashPos - 1);

                            if (FirstName != "")
                                results.AddRange(Items.Where(x => x.FirstName.ToUpper().StartsWith(FirstName.ToUpper())));

                            // When the first-name part is empty, the last-name matches are taken
                            // from all items.
                            if (LastName != "")
                                results = (FirstName != "" ? results : Items.ToList()).Intersect(Items.Where(x => x.LastName.ToUpper().StartsWith(LastName.ToUpper()))).ToList();
                        }
                        
                                                
                        break;
                    case TPatientSearchCriteria.LastName:
                        results = Items.Where(x => x.LastName.Length >= searchText.Length)
                                               .Where(x => x.LastName.ToUpper().StartsWith(searchText.ToUpper())).ToList();
                        break;

                    case TPatientSearchCriteria.FirstName:
                        results = Items.Where(x => x.FirstName.Length >= searchText.Length)
                                               .Where(x => x.FirstName.ToUpper().StartsWith(searchText.ToUpper())).ToList();
                        break;

                    case TPatientSearchCriteria.PatientID:
                        // The PatientID matches anywhere in the ID, not only as a prefix.
                        results = Items.Where(x => x.PatientID.Length >= searchText.Length)
                                               .Where(x => x.PatientID.ToUpper().Contains(searchText.ToUpper())).ToList();
                        break;

                    case TPatientSearchCriteria.SerialNumber:
                        // The split uses the first slash. Each side is sent as its own database
                        // query with its own connection, and the two result lists are merged with
                        // Union.
                        if (searchText.Contains("/"))
                        {
                            int slashPos = searchText.IndexOf('/');
                            string leftString = searchText.LeftString(slashPos);
                            string rightString = searchText.RightString(searchText.Length - slashPos - 1);

                            results = GetPatientsFromSerialNum(leftString).Union(GetPatientsFromSerialNum(rightString)).ToList();
                        }
                        else
                        {
                            results = GetPatientsFromSerialNum(searchText);
                        }
                        break;
                    case TPatientSearchCriteria.Phone:
                        results = GetPatientsFromPhone(searchText);
                        break;
                }
            else
                results = Items.ToList();

            // sort results
            results.Sort();

            return new ObservableCollection<TPatient>(results);
        }

        /// <summary>
        /// Returns every patient with a fitting session whose instrument serial number starts with
        /// the given text. For example, "123" is sent as the LIKE pattern "123%", and any % or _ in
        /// the input keeps its LIKE meaning. Query errors are logged and swallowed, so the caller
        /// gets whatever rows loaded before the error, which may be none. The connection is closed
        /// in the finally block whatever the outcome.
        /// </summary>
        public List<TPatient> GetPatientsFromSerialNum(string SerialNum)
        {
            TAppLog.LogMessage("TFittingSession.GetPatientFromSerialNum", "Start.", "JALTENIX.Log.txt");

            List<TPatient> patientList = new List<TPatient>();
            TEzDatabase5 db = new TEzDatabase5();
            try
            {
                string queryString = "SELECT DISTINCT Patient.* FROM Patient, FittingSession, InstrumentParams WHERE   FittingSession.PatientRecID = Patient.PatientRecID   AND InstrumentParams.FitSessionRecID = FittingSession.FitSessionRecID  AND InstrumentParams.SerialNum LIKE @SerialNum ";
                FbCommand queryCommand = new FbCommand(queryString);
                queryCommand.Parameters.Add("@SerialNum", SerialNum + "%");

                DataTable dt = db.QueryDataTable(queryCommand);
                foreach (DataRow row in dt.Rows)
                {
                    TPatient pPatient = new TPatient();
                    pPatient.LoadFromRecord_EzDB5(row);
                    patientList.Add(pPatient);
                }
            }
            catch (Exception exc)
            {
                TAppLog.LogException("TFittingSession.GetPatientFromSerialNum", exc, "JALTENIX.Log.txt");
            }
            finally
            {
                db.CloseConnection();
            }
            TAppLog.LogMessage("TFittingSession.GetPatientFromSerialNum", "End.", "JALTENIX.Log.txt");
            return patientList;
        }

        /// <summary>
        /// The same prefix search runs against the home, work and mobile columns through one shared
        /// parameter. A patient is returned once when any of the three columns starts with the
        /// text. Errors are logged and give an empty or partial list.
        /// </summary>
        private List<TPatient> GetPatientsFromPhone(string aPhoneNum)
        {
            TAppLog.LogMessage("TFittingSession.GetPatientsFromPhone", "Start.", "JALTENIX.Log.txt");

            List<TPatient> patientList = new List<TPatient>();
            TEzDatabase5 db = new TEzDatabase5();
            try
            {
                string queryString = "SELECT DISTINCT Patient.* FROM Patient WHERE " +
                                     "  Patient.PhoneHome LIKE @aPhoneNum " +
                                     "OR  Patient.PhoneWork LIKE @aPhoneNum " +
                                     "OR  Patient.PhoneMobile LIKE @aPhoneNum ";
                FbCommand queryCommand = new FbCommand(queryString);
                queryCommand.Parameters.Add("@aPhoneNum", aPhoneNum + "%");

                DataTable dt = db.QueryDataTable(queryCommand);
                foreach (DataRow row in dt.Rows)
                {
                    TPatient pPatient = new TPatient();
                    pPatient.LoadFromRecord_EzDB5(row);
                    patientList.Add(pPatient);
                }
            }
            catch (Exception exc)
            {
                TAppLog.LogException("TFittingSession.GetPatientsFromPhone", exc, "JALTENIX.Log.txt");
            }
            finally
            {
                db.CloseConnection();
            }
            TAppLog.LogMessage("TFittingSession.GetPatientsFromPhone", "End.", "JALTENIX.Log.txt");
            return patientList;
        }

        /// <summary>
        /// Search for a partial string in LastName, FirstName and PatientID
        /// No Filter Implementation
        /// </summary>
        /// <param name="ALastName"></param>
        /// <param name="AFirstName"></param>
        /// <param name="APatientID"></param>
        /// <returns></returns>
        public int Search(String ALastName,String AFirstName,String APatientID)
        {
            // Returns the index of the first record whose last name, first name or ID contains the
            // matching argument, ignoring case. No match also gives 0, so a miss cannot be told
            // apart from a hit on the first record. An empty argument matches every record and
            // gives 0.
            int Index = 0;
            TPatient TheRecord;

            for (int x = 0; x < this.Count; x++)
            {  
                TheRecord = this[x];
                if (TheRecord.LastName.ToLower().Contains(ALastName.ToLower()))
                {
                    Index = x;
                    break;
                }
                if (TheRecord.FirstName.ToLower().Contains(AFirstName.ToLower()))
                {
                    Index = x;
                    break;
                }
                if (TheRecord.PatientID.ToLower().Contains(APatientID.ToLower()))
                {
                    Index = x;
                    break;
                }
            }
            return Index; 
        }

        /// <summary>
        /// Search for a partial string in LastName FirstName and PatientID
        /// No Filter Implementation
        /// </summary>
        /// <param name="aSearchTerm"></param>
        /// <returns></returns>
        public int Search(String aSearchTerm)
        {
            // The same single term is checked against the last name, then the first name, then the
            // ID. The first record to match any of them decides the index, and no match gives 0.
            int Index = 0;
            TPatient TheRecord;

            for (int x = 0; x < this.Count; x++)
            {
                TheRecord = this[x];
                if (TheRecord.LastName.ToLower().Contains(aSearchTerm.ToLower()))
                {
                    Index = x;
                    break;
                }
                if (TheRecord.FirstName.ToLower().Contains(aSearchTerm.ToLower()))
                {
                    Index = x;
                    break;
                }
                if (TheRecord.PatientID.ToLower().Contains(aSearchTerm.ToLower()))
                {
                    Index = x;
                    break;
                }
            }
            return Index;
        }
        #endregion
        #region Add
        /// <summary>
        /// Adds a new Patient Object which includes the First and Last Names
        /// from the input parameters.  To avoid possible ambiguities, all other input
        /// parameters must be entered as members.
        /// </summary>
        /// <param name="ALastName"></param>
        /// <param name="AFirstName"></param>        
        public void Add(string ALastName,  string AFirstName)
        {
            TPatient Patient = new TPatient();
            Patient.LastName = ALastName;
            Patient.FirstName = AFirstName;
            // This goes through the base collection's Add, so CollectionChanged is raised for the
            // new patient.
            this.Add(Patient);
        }
        #endregion
        #region GetRecord
        /// <summary>
        /// Gets a Patient Object based on its RecID
        /// </summary>
        /// <param name="RecID"></param>
        /// <returns>Patient Object</returns>
        public TPatient GetRecord(Int32 RecID)
        {
            TPatient LocalRecord = new TPatient();
            TPatient ReadRecord;
            // The scan does not stop at a match, so if RecIDs repeat, the last matching patient is
            // returned. When none match, the caller gets a new empty TPatient rather than null.
            for (int x = 0; x < this.Count; x++)
            {                
                ReadRecord = this[x];
                if (ReadRecord.RecID == RecID)
                {
                    LocalRecord = ReadRecord;
                }
            }
            return LocalRecord;
        }
        #endregion
        #region Display
        public void Display()
        {            
            MessageBox.Show(
                this.ToString() + Environment.NewLine + Environment.NewLine +
                this.Str()
                );
        }
        #endregion
        #region WriteToLog
        public void WriteToLog()
        {
            TAppLog.LogMessage("WriteToLog()",this.ToString() + Environment.NewLine + Environment.NewLine + this.Str(),"JALTENIX.Log.txt");
        }
        #endregion
        #region Display Record
        public void DisplayRecord(Int32 RecID)
        {                        
            // The argument is used as a position in the list, not looked up by RecID, and a value
            // outside 0..Count-1 throws ArgumentOutOfRangeException.
            TPatient Record = this[RecID];                                    
            MessageBox.Show(
                this.ToString() + Environment.NewLine + Environment.NewLine +
                Record.Str()
                );
        }
        #endregion
        #region Write Record to Log
        public void WriteRecordToLog(Int32 RecID)
        {
            // As in DisplayRecord, the argument is treated as a list position.
            TPatient Record = this[RecID];
            TAppLog.LogMessage("WriteRecordToLog()", this.ToString() + Environment.NewLine + Environment.NewLine +
                Record.Str(), "JALTENIX.Log.txt");
        }
        #endregion
        #region Str
        public string Str()
        {
            string Result = string.Empty;
            TPatient Record;

            for (int i = 0; i < this.Count; i++)
            {
                Record = this[i];                                                
                // Each patient contributes its ToString, then its own Str text, then a dashed
                // separator and a blank line.
                Result += string.Format("{0} {1}" + Environment.NewLine,Record,Record.Str());
                Result = Result + "----------------------" + Environment.NewLine + Environment.NewLine;
            }

            return Result;
        }
        #endregion
        #region RunUnitTest
        /// <summary>
        /// Appends two sample patients to whatever the list already holds and logs the list after
        /// each step. It then imports %TEMP%\patients.csv if that file exists, writes
        /// %TEMP%\Report.htm and opens it through m_Report.
        /// </summary>
        public void RunUnitTest()
        {
            TPatient Record = new TPatient();
            WriteToLog();

            Record.RecID = 1;            
            Record.LastName = "Doe";
            Record.FirstName = "John";                        
            this.Add(Record);
            WriteToLog();
                        
            Record = new TPatient();                        
            Record.RecID = 2;            
            Record.LastName = "Doe";
            Record.FirstName = "Jane";                                    
            this.Add(Record);
            WriteToLog();

            string PatientFilename = Environment.GetEnvironmentVariable("TEMP")  + @"\patients.csv";
            if (System.IO.File.Exists(PatientFilename))
            {
                LoadFromCSVFile(PatientFilename);                
            }
            else
            {
                TAppLog.LogMessage("RunUnitTest()", string.Format("Could not import patients. File {0} does not exist",PatientFilename),"JALTENIX.Log.txt");            
            }

            string ReportFilename = Environment.GetEnvironmentVariable("TEMP")  + @"\Report.htm";
            GenerateReport(ReportFilename);
            m_Report.Open();

        }
        #endregion

        #region AddAuditTrailEntry
        public void AddAuditTrailEntry()
        {
        }
        #endregion

        #region Generate
        public void GenerateReport(string Filename)
        {
            string strReport = string.Empty;
            int Count = 0;         
            // Only the placeholders {4} and {5} appear in this format string, so the table style
            // comes from GetFontStyle.
            strReport += string.Format("<table border='1' cellpadding='1' cellspacing='0' style='{4}'>{5}"
                                       ,m_Report.FontType
                                       ,m_Report.FontSize
                                       ,m_Report.FontSizeUnit
                                       ,m_Report.FontColor
                                       ,m_Report.GetFontStyle()
                                       ,Environment.NewLine);
            strReport += string.Format("<tr>{0}",Environment.NewLine);
            strReport += string.Format("  <th>{0}</th>{1}","No." ,Environment.NewLine);
            strReport += string.Format("  <th>{0}</th>{1}","Patient ID",Environment.NewLine);                        
            strReport += string.Format("  <th>{0}</th>{1}","Last Name"  ,Environment.NewLine);
            strReport += string.Format("  <th>{0}</th>{1}","First Name" ,Environment.NewLine);
            strReport += string.Format("  <th>{0}</th>{1}", "Phone (Home)", Environment.NewLine);
            strReport += string.Format("  <th>{0}</th>{1}", "Phone (Mobile)", Environment.NewLine);            
            strReport += string.Format("  <th>{0}</th>{1}", "Email", Environment.NewLine);
            strReport += string.Format("</tr>{0}",Environment.NewLine);

            // Field values are HTML-encoded before they are written into the HTML.
            foreach(TPatient Record in this)
            {
                strReport += string.Format("<tr>{0}",Environment.NewLine);

                // The row number is pre-incremented, so the rows are numbered from 1.
                strReport += string.Format("  <td>{0}</td>{1}",++Count,Environment.NewLine);
                strReport += string.Format("  <td>{0}</td>{1}",System.Net.WebUtility.HtmlEncode(Record.PatientID),Environment.NewLine);                
                strReport += string.Format("  <td>{0}</td>{1}",System.Net.WebUtility.HtmlEncode(Record.LastName),Environment.NewLine);
                strReport += string.Format("  <td>{0}</td>{1}",System.Net.WebUtility.HtmlEncode(Record.FirstName),Environment.NewLine);
                strReport += string.Format("  <td>{0}</td>{1}", System.Net.WebUtility.HtmlEncode(Record.ContactInfo.PhoneHome), Environment.NewLine);
                strReport += string.Format("  <td>{0}</td>{1}", System.Net.WebUtility.HtmlEncode(Record.ContactInfo.PhoneMobile), Environment.NewLine);
                strReport += string.Format("  <td>{0}</td>{1}", System.Net.WebUtility.HtmlEncode(Record.ContactInfo.Email), Environment.NewLine);
                
                strReport += string.Format("</tr>{0}",Environment.NewLine);
                
            }
            strReport += string.Format("</table>" + Environment.NewLine);

            // Title and Data must be set before Generate, which writes the finished report to
            // Filename.
            m_Report.Title = "Patient List";
            m_Report.Data = strReport;

            m_Report.Generate(Filename);                                       
        }

        #endregion

        #region SaveToDatabase
        public void SaveToDatabase()
        {           
            // Each patient saves itself in list order. An exception stops the loop, and the
            // patients already saved stay saved.
            for (int i = 0; i < this.Count ; i++)
            {
                this[i].SaveToDatabase();
            }
        }
        #endregion
        #region LoadFromDatabase
        public void LoadFromDatabase()
        {
            LoadFromDatabase_EzDB5();            
        }
        #endregion
        #region LoadFromDatabase_EzDB5
        public void LoadFromDatabase_EzDB5()
        {            
            TEzDatabase5 db = new TEzDatabase5();
            // The table is fetched before the list is cleared, so if GetTable throws, the current
            // items stay. Each row added afterwards raises its own CollectionChanged.
            DataTable dt = db.GetTable("Patient", "Lastname, Firstname", true);
            this.Clear();
            TPatient Patient;
            for (Int32 i = 0; i < dt.Rows.Count; i++)
            {
                Patient = new TPatient();
                Patient.LoadFromRecord_EzDB5(dt.Rows[i]);
                this.Add(Patient);
                Patient = null;
            }
        }
        #endregion
        #region LoadFromDatabase_EzDB4
        public void LoadFromDatabase_EzDB4()
        {            
            TEzDatabase4 db = new TEzDatabase4();
            // Does the same as the EzDB5 loader but through TEzDatabase4 and the ezDB4 record
            // reader.
            DataTable dt = db.GetTable("Patient", "Lastname, Firstname", true);
            this.Clear();
            TPatient Patient;
            for (Int32 i = 0; i < dt.Rows.Count; i++)
            {
                Patient = new TPatient();
                Patient.LoadFromRecord_ezDB4(dt.Rows[i]);
                this.Add(Patient);
                Patient = null;
            }
        }
        #endregion
        #region LoadFromCSVFile
        /// <summary>
        /// Appends patients to the current list without clearing it first. A line is split on a
        /// plain comma or on "," with its quotes, and leading and trailing quotes are then trimmed.
        /// For example, "1","P01","John" gives 1, P01 and John. A comma inside a quoted value also
        /// splits the field, which shifts the columns that follow.
        /// </summary>
        public void LoadFromCSVFile(string Filename)
        {
            TPatient Patient;
            String[] Buffer;            
            String[] SplitString = new String[2] { ",", "\",\"" };            
            char[] TrimChar = new char[1] { '"' };

            string[] Records = System.IO.File.ReadAllLines(Filename);
            foreach (string Line in Records)
            {
                if (Line.Length > 0)
                {
                    Buffer = Line.Split(SplitString,StringSplitOptions.None);
                    for(int j = 0; j < Buffer.Length;j++)
                    {
                        Buffer[j] = Buffer[j].TrimStart(TrimChar);
                        Buffer[j] = Buffer[j].TrimEnd(TrimChar);
                    }
                    
                    // A header line is recognized when its first field contains "Patient", and
                    // that line is skipped. For data lines, field 0 is ignored and fields 1 to 15
                    // are read. A line with fewer than 16 fields throws IndexOutOfRangeException,
                    // and the patients added before it remain in the list.
                    if (!Buffer[0].Contains("Patient"))
                    {
                        Patient = new TPatient();
                        Patient.PatientID = Buffer[1];
                        Patient.FirstName = Buffer[2];
                        Patient.LastName = Buffer[3];
                        int GenderValue;
                        // A gender value that is not an integer falls back to TGender.NotSet. A
                        // birth date that cannot be parsed with the current culture falls back to
                        // 1900-01-01.
                        Patient.Gender = int.TryParse(Buffer[4], out GenderValue) ? (TGender)GenderValue : TGender.NotSet;
                        DateTime BirthDate;
                        Patient.BirthDate = DateTime.TryParse(Buffer[5], out BirthDate) ? BirthDate : DateTime.Parse("01/01/1900");
                                                
                        Patient.ContactInfo.Address.AddressLn1 = Buffer[6];
                        Patient.ContactInfo.Address.AddressLn2 = Buffer[7];
                        Patient.ContactInfo.Address.City = Buffer[8];
                        Patient.ContactInfo.Address.StateProv = Buffer[9];
                        Patient.ContactInfo.Address.PostalCode = Buffer[10];
                        Patient.ContactInfo.Address.Country = Buffer[11];
                        
                        Patient.ContactInfo.Email = Buffer[12];
                        Patient.ContactInfo.PhoneHome = Buffer[13];
                        Patient.ContactInfo.PhoneWork = Buffer[14];
                        Patient.ContactInfo.PhoneMobile = Buffer[15];

                        this.Add(Patient);
                        Patient = null;
                    }
                }
            }
        }
        #endregion
        #region ExportToCSVFile
        /// <summary>
        /// Overwrites aFileName. The header row is taken from the first patient, then one line is
        /// written per patient for the chosen target platform. An empty list writes the single line
        /// "No records".
        /// </summary>
        public void ExportToCSVFile(String aFileName, TDataExportTargetPlatform DataExportTargetPlatform = TDataExportTargetPlatform.IOS)
        {            
            List<String> lines = new List<string>();
            if (this.Count > 0)
            {
                lines.Add(this[0].GetPatientCSVFormatHeader(DataExportTargetPlatform));
                foreach (TPatient Record in this)
                {
                    lines.Add(Record.GetPatientInCSVFormat(DataExportTargetPlatform));                                                                 
                }
            }
            else
            {
                lines.Add("No records");
            }            
            System.IO.File.WriteAllLines(aFileName,lines);            
        }
        #endregion

        #region Sort
        public void Sort()
        {            
            // Sorts the collection in place. Each swap inside BubbleSort is a Remove followed by
            // an Insert, so CollectionChanged fires twice per swap.
            IList ilist = this as IList;
            ilist.BubbleSort();
        }
        #endregion
        #region GetCollectionSortedByLastName
        public ObservableCollection<TPatient> GetCollectionSortedByLastName()
        {
            List<TPatient> ListOfPatients = new List<TPatient>(this);
            // string.Compare here is culture-sensitive and case-sensitive, and null last names
            // sort first. The result is a copy, and the list itself keeps its order.
            ListOfPatients.Sort((x, y) => string.Compare(x.LastName, y.LastName));
            return new ObservableCollection<TPatient>(ListOfPatients);
        }
        #endregion
        #region ToList
        /// <summary>
        /// Because this instance method takes precedence over LINQ's ToList, the call returns a new
        /// List that holds the same patient objects.
        /// </summary>
        public List<TPatient> ToList()
        {
            return new List<TPatient>(this);
        }
        #endregion
        #endregion
    }

    public static class TPatientListExtension
    {
        /// <summary>
        /// After each outer pass, the largest element left has moved to position i. For example,
        /// [3,1,2] becomes [1,3,2] and then [1,2,3] on the first pass. Items are swapped only when
        /// CompareTo is above 0, so equal items keep their order. An item that does not implement
        /// IComparable throws InvalidCastException.
        /// </summary>
        public static void BubbleSort(this IList objlist)
        {
            for (int i = objlist.Count - 1; i >= 0; i--)
            {
                for (int j = 1; j <= i; j++)
                {
                    object objListI = objlist[j - 1];
                    object objListI1 = objlist[j];

                    if (((IComparable)objListI).CompareTo(objListI1) > 0)
                    {
                        // The swap is done by removing the left item and inserting it back one
                        // place to the right, at index j.
                        objlist.Remove(objListI);
                        objlist.Insert(j, objListI);
                    }
                }
            }
        }
    }

}
