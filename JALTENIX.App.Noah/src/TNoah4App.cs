using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.IO;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using JALTENIX.App.Logging;
using JALTENIX.App.Types;
using JALTENIX.Patient.AudiologicalInfo;
using JALTENIX.Patient.PatientInfo;
using Microsoft.Win32;
using Privevex.Noah.Modules;

using Action = Privevex.Noah.Modules.Action;

namespace JALTENIX.App.Noah
{
    /// <summary>
    /// The application's link to Noah 4 through Noah's module API: registers modules, connects as
    /// one, reads the patient selected in Noah with its audiograms, and stores fittings and other
    /// actions in a new session of that patient.
    /// </summary>
    public class TNoah4App : INoah4App, ICallbackHandler
    {
        private const string LogFile = "JALTENIX.NoahApp.log.txt";
        private const string AudiogramLogFile = "JALTENIX.NoahApp-Audiograms.log.txt";

        private readonly ModuleAPI m_ModuleAPI = new ModuleAPI();
        private TNoahPatient m_Patient;
        private TAudiometry m_Audiometry = new TAudiometry();
        /// <summary>
        /// The actions of the session not yet written, and the actions they will refer to.
        /// </summary>
        private readonly List<TNoahAction> m_Actions = new List<TNoahAction>();
        private readonly List<int> m_ReferenceActionIDs = new List<int>();

        /// <summary>
        /// The codes of this application's own module in Noah: manufacturer 44 and module 2, as
        /// the module installer registers it by default.
        /// </summary>
        public short ManufacturerID = 44;
        public short ModuleID = 2;

        #region Installation and registration
        /// <summary>
        /// Noah 4 is installed when its installation key holds a version (on 64-bit Windows the
        /// key is under Wow6432Node).
        /// </summary>
        public static bool IsNoahInstalled()
        {
            return Registry.GetValue(@"HKEY_LOCAL_MACHINE\SOFTWARE\PRIVEVEX\Installationinfo\Noah\v4", "Version", null) != null ||
                   Registry.GetValue(@"HKEY_LOCAL_MACHINE\SOFTWARE\Wow6432Node\PRIVEVEX\Installationinfo\Noah\v4", "Version", null) != null;
        }

        /// <summary>
        /// Noah's module id: the manufacturer code in the upper 16 bits, the module code in the lower.
        /// </summary>
        private static int GetModuleID(short aManufacturerID, short aModuleID)
        {
            return (aManufacturerID << 16) + aModuleID;
        }

        public bool RegisterModuleInNoah(short aManufacturerID, short aModuleID, string aModuleName, TNoahModuleCategory aModuleCategory, string aModuleExeFile, string aModuleHelpFile, string aModuleLogoFile, string aModuleTargetPath)
        {
            try
            {
                m_ModuleAPI.RegisterModule(new Module
                {
                    Id = GetModuleID(aManufacturerID, aModuleID),
                    Name = aModuleName,
                    Category = (short)aModuleCategory,
                    ExePath = Path.Combine(aModuleTargetPath, aModuleExeFile),
                    HelpPath = Path.Combine(aModuleTargetPath, aModuleHelpFile),
                    LogoPath = Path.Combine(aModuleTargetPath, aModuleLogoFile)
                });
                return true;
            }
            catch (Exception exc)
            {
                TAppLog.LogException("TNoah4App.RegisterModuleInNoah", exc, LogFile);
                return false;
            }
        }

        /// <summary>
        /// Registers this program as this application's module, with its help file and logo beside it.
        /// </summary>
        public void RegisterFittingModuleInNoah()
        {
            RegisterModuleInNoah(ManufacturerID, ModuleID, Application.ProductName, TNoahModuleCategory.Fitting, Path.GetFileName(Application.ExecutablePath),
                "UserDoc.CHM", "Noah4.FitMod.Logo.dll", Path.GetDirectoryName(Application.ExecutablePath));
        }

        public void RegisterMeasurementModuleInNoah()
        {
            RegisterModuleInNoah(ManufacturerID, ModuleID, Application.ProductName, TNoahModuleCategory.Measurement, Path.GetFileName(Application.ExecutablePath),
                "UserDoc.CHM", "Noah4.FitMod.Logo.dll", Path.GetDirectoryName(Application.ExecutablePath));
        }

        public bool UnregisterFromNoah()
        {
            return UnregisterFromNoah(ManufacturerID, ModuleID);
        }

        /// <summary>
        /// True when the module is no longer registered.
        /// </summary>
        public bool UnregisterFromNoah(short ManufacturerID, short ModuleID)
        {
            try
            {
                m_ModuleAPI.UnregisterModule(GetModuleID(ManufacturerID, ModuleID));
                return true;
            }
            catch (Exception exc)
            {
                TAppLog.LogException("TNoah4App.UnregisterFromNoah", exc, LogFile);
                return false;
            }
        }
        #endregion

        #region Connection
        /// <summary>
        /// Connects as the module aFittingModuleID (Noah's id), or as this application's module for
        /// -1; false when Noah has no such module.
        /// </summary>
        public bool ConnectFittingModuleToNoah(int aFittingModuleID = -1)
        {
            try
            {
                m_ModuleAPI.Connect(aFittingModuleID == -1 ? GetModuleID(ManufacturerID, ModuleID) : aFittingModuleID, this);
                return true;
            }
            catch (InvalidOperationException exc)
            {
                TAppLog.LogException("TNoah4App.ConnectFittingModuleToNoah", exc, LogFile);
                return false;
            }
        }

        public void ConnectMeasurementModuleToNoah(int anAudiogramModuleID = -1)
        {
            ConnectFittingModuleToNoah(anAudiogramModuleID);
        }

        public void Disconnect()
        {
            m_ModuleAPI.Disconnect();
        }

        /// <summary>
        /// Disconnects and lets go of the patient.
        /// </summary>
        public void DisconnectFromNoah()
        {
            Disconnect();
            m_Patient = null;
        }

        /// <summary>
        /// Noah may disconnect the module at any time.
        /// </summary>
        public bool AcceptToDisconnect()
        {
            return true;
        }

        /// <summary>
        /// The patient may not be switched while a fitting is not stored yet.
        /// </summary>
        public bool CanSwitchPatient()
        {
            return m_Actions.Count == 0;
        }

        public double GetNoahServerVersion()
        {
            return m_ModuleAPI.Version;
        }
        #endregion

        #region Patient
        /// <summary>
        /// Logs whether patient data can be enabled, that is whether a patient is selected in Noah.
        /// </summary>
        public void CanEnableDisablePatientData()
        {
            TAppLog.LogMessage("TNoah4App.CanEnableDisablePatientData", IsPatientSelected() ? "Patient data enabled." : "Patient data disabled: no patient selected in Noah.", LogFile);
        }

        /// <summary>
        /// Takes the patient selected in Noah as the patient to work on.
        /// </summary>
        public void SetPatient()
        {
            m_Patient = m_ModuleAPI.CurrentPatient == null ? null : new TNoahPatient(m_ModuleAPI.CurrentPatient);
        }

        public bool IsPatientSelected()
        {
            return m_ModuleAPI.CurrentPatient != null;
        }

        /// <summary>
        /// Takes the patient selected in Noah and its latest audiogram.
        /// </summary>
        public void LoadCurrentPatientData()
        {
            SetPatient();
            LoadAudiometry();
        }

        /// <summary>
        /// The patient as a new TPatient, with a new patient's values when there is none.
        /// </summary>
        public TPatient GetCurrentPatient()
        {
            return (m_Patient ?? new TNoahPatient(null)).GetNoahPatientAsPatient();
        }

        public void GetCurrentPatient(TPatient aPatient)
        {
            m_Patient.GetNoahPatientAsPatient(aPatient);
        }

        public void GetCurrentPatientDataForDelphi(out int RecID, out int Gender, out string FirstName, out string LastName, out int BirthDateYear, out int BirthDateMonth, out int BirthDateDay)
        {
            TPatient patient = GetCurrentPatient();
            RecID = m_Patient == null ? 0 : m_Patient.NhPatient.Id;
            Gender = (int)patient.Gender;
            FirstName = patient.FirstName;
            LastName = patient.LastName;
            BirthDateYear = patient.BirthDate.Year;
            BirthDateMonth = patient.BirthDate.Month;
            BirthDateDay = patient.BirthDate.Day;
        }

        /// <summary>
        /// Keeps text given for the patient as an action of other information in the session.
        /// </summary>
        public void SetPatientData(string PatientData)
        {
            TNoahAction action = new TNoahAction(DateTime.Now, "Patient data", 0, TNoahActionDataType.dtc_OtherInfo, TNoahActionDataFormat.fmt000);
            action.GetAction().SetPublicData(Encoding.UTF8.GetBytes(PatientData));
            m_Actions.Add(action);
        }

        /// <summary>
        /// The actions of all the patient's sessions, oldest session first.
        /// </summary>
        private IEnumerable<Action> GetPatientActions()
        {
            return m_Patient == null ? Enumerable.Empty<Action>() : m_Patient.Sessions.SelectMany(s => s.Actions);
        }

        /// <summary>
        /// Logs every action of the patient's sessions.
        /// </summary>
        public void IterateThroughPatientObjects()
        {
            foreach (Action action in GetPatientActions())
                TAppLog.LogMessage("TNoah4App.IterateThroughPatientObjects", string.Format("Action {0}: type {1}, format {2}, {3}", action.Id, action.DataType.Code, action.DataType.Format, action.Description), LogFile);
        }

        /// <summary>
        /// Logs the patient's actions of that data type and format.
        /// </summary>
        public void FilterSession(TNoahActionDataType aCode, TNoahActionDataFormat aFormat, short aFormatExt)
        {
            foreach (Action action in GetPatientActions().Where(a => a.DataType.Code == (short)aCode && a.DataType.Format == (short)aFormat && a.DataType.FormatExt == aFormatExt))
                TAppLog.LogMessage("TNoah4App.FilterSession", string.Format("Action {0}: {1}", action.Id, action.Description), LogFile);
        }
        #endregion

        #region Actions and sessions
        public void AddNewAction(TNoahActionDataType aDataType, string aDescription, short aDeviceType, byte[] publicdata)
        {
            m_Actions.Add(new TNoahAction(DateTime.Now, aDescription, aDeviceType, aDataType, TNoahActionDataFormat.fmt200, publicdata));
        }

        /// <summary>
        /// Adds an audiogram (public data of format 2.00) to the session not yet written.
        /// </summary>
        public void AddAudiogramToCurrentSession(byte[] data)
        {
            AddNewAction(TNoahActionDataType.dtc_Audiogram, "Audiogram", 0, data);
        }

        public void WriteActionToSession(TNoahAction anAction)
        {
            m_Actions.Add(anAction);
        }

        public void RemoveActionFromList(TNoahActionDataType aDataType)
        {
            m_Actions.RemoveAll(a => a.NhAction.DataType.Code == (short)aDataType);
        }

        public void AddReferenceActionToList(int ActionID)
        {
            m_ReferenceActionIDs.Add(ActionID);
        }

        /// <summary>
        /// The actions of the patient's latest session become the ones the next actions refer to.
        /// </summary>
        public void AddReferenceActionsFromCurSessionActions()
        {
            if (m_Patient != null && m_Patient.Sessions.Count > 0)
                m_ReferenceActionIDs.AddRange(m_Patient.Sessions.Last().Actions.Select(a => a.Id));
        }

        /// <summary>
        /// Stores the actions not yet written, referring to the reference actions, as a new session
        /// of the patient.
        /// </summary>
        public void WriteSession(bool ShowMesg = false)
        {
            if (m_Patient == null || m_Actions.Count == 0)
                return;

            Session session = new Session();
            foreach (TNoahAction action in m_Actions)
            {
                if (m_ReferenceActionIDs.Count > 0)
                    action.NhAction.ReferencedActions = m_ReferenceActionIDs.ToArray();
                session.Actions.Add(action.GetAction());
            }
            m_Patient.Sessions.Add(session);
            TAppLog.LogMessage("TNoah4App.WriteSession", string.Format("{0} action(s) stored.", m_Actions.Count), LogFile);
            m_Actions.Clear();
            m_ReferenceActionIDs.Clear();

            if (ShowMesg)
                MessageBox.Show(string.Format("{0} action(s) stored in Noah.", session.Actions.Count), "Noah");
        }

        public void SaveFitting(TNoahSide EarSide, short DevTypeCode, string Model, string Style, int SerialNum, bool isSimulatedFitting = false, bool ShowMesg = false)
        {
            SaveFitting(EarSide, DevTypeCode, Model, Style, SerialNum, null, isSimulatedFitting, ShowMesg);
        }

        /// <summary>
        /// Stores a fitting of one ear, replacing one of that ear not yet written, with the rest of
        /// the session.
        /// </summary>
        public void SaveFitting(TNoahSide EarSide, short DevTypeCode, string Model, string Style, int SerialNum, byte[] PublicData, bool isSimulatedFitting = false, bool ShowMesg = false)
        {
            TNoahActionDataType dataType = EarSide == TNoahSide.Left ? TNoahActionDataType.dtc_HIFitting_L : TNoahActionDataType.dtc_HIFitting_R;
            RemoveActionFromList(dataType);
            AddNewAction(dataType, string.Format("{0} {1} #{2}{3}", Model, Style, SerialNum, isSimulatedFitting ? " (simulated)" : ""), DevTypeCode, PublicData);
            WriteSession(ShowMesg);
        }

        public void SaveDelphiFitting(int EarSide, int ProdStyleCode, string Model, string Style, int SerialNum, bool Simulated)
        {
            SaveFitting((TNoahSide)EarSide, (short)ProdStyleCode, Model, Style, SerialNum, Simulated);
        }

        public void SaveDelphiFitting(int EarSide, int ProdStyleCode, string Model, string Style, int SerialNum, byte[] PublicData, bool Simulated)
        {
            SaveFitting((TNoahSide)EarSide, (short)ProdStyleCode, Model, Style, SerialNum, PublicData, Simulated);
        }

        /// <summary>
        /// The patient's latest action of that type, null when there is none.
        /// </summary>
        public TNoahAction GetLatestActionByType(TNoahActionDataType aDataType)
        {
            Action latest = GetPatientActions().Where(a => a.DataType.Code == (short)aDataType).OrderBy(a => a.CreateDate).ThenBy(a => a.Id).LastOrDefault();
            return latest == null ? null : new TNoahAction(latest);
        }

        /// <summary>
        /// The actions of those types in aSession, or in all the patient's sessions.
        /// </summary>
        public ObservableCollection<TNoahAction> GetAllActionsByType(List<TNoahActionDataType> DataTypes, Session aSession = null)
        {
            IEnumerable<Action> actions = aSession == null ? GetPatientActions() : aSession.Actions;
            return new ObservableCollection<TNoahAction>(actions.Where(a => DataTypes.Contains((TNoahActionDataType)a.DataType.Code)).Select(a => new TNoahAction(a)));
        }

        public ObservableCollection<TNoahAction> GetAllActionsByType(TNoahActionDataType aDataType, Session aSession = null)
        {
            return GetAllActionsByType(new List<TNoahActionDataType> { aDataType }, aSession);
        }
        #endregion

        #region Audiometry
        /// <summary>
        /// The air and bone conduction audiograms of an audiogram action, of format 1.00, 2.00 or
        /// 500 (XML).
        /// </summary>
        public TAudiometry ConvertAndGetAudiogram(Action anAction)
        {
            TNoahAudiogram noahAudiogram = new TNoahAudiogram();
            if (anAction.DataType.Format == (short)TNoahActionDataFormat.fmt500)
                noahAudiogram.ReadAudiogram500(anAction);
            else
                noahAudiogram.LoadAudiograms(anAction.GetPublicData(), (TNoahActionDataFormat)anAction.DataType.Format);

            TAudiometry audiometry = new TAudiometry();
            Array.Copy(noahAudiogram.AirConductionAudiogram, audiometry.AirConductionAudiogram, 2);
            Array.Copy(noahAudiogram.BoneConductionAudiogram, audiometry.BoneConductionAudiogram, 2);
            return audiometry;
        }

        /// <summary>
        /// The audiogram the action refers to, an empty audiometry when it refers to none.
        /// </summary>
        public TAudiometry ConvertAndGetReferencedAudiogram(Action anAction)
        {
            Action audiogram = GetPatientActions().LastOrDefault(a => a.DataType.Code == (short)TNoahActionDataType.dtc_Audiogram &&
                anAction.ReferencedActions != null && anAction.ReferencedActions.Contains(a.Id));
            return audiogram == null ? new TAudiometry() : ConvertAndGetAudiogram(audiogram);
        }

        /// <summary>
        /// Takes the patient's latest audiogram from Noah; an empty audiometry when there is none.
        /// </summary>
        public void LoadAudiometry()
        {
            TNoahAction latest = GetLatestActionByType(TNoahActionDataType.dtc_Audiogram);
            m_Audiometry = latest == null ? new TAudiometry() : ConvertAndGetAudiogram(latest.NhAction);
        }

        /// <summary>
        /// Takes the current audiometry of the patient aPatientRecID from the application's database.
        /// </summary>
        public void LoadAudiometry(int aPatientRecID)
        {
            m_Audiometry = new TAudiometry();
            m_Audiometry.LoadFromDatabaseCurAudiometry(aPatientRecID);
        }

        public TAudiometry GetCurrentAudiometry()
        {
            return m_Audiometry;
        }

        /// <summary>
        /// The air conduction thresholds of one ear (0 left, 1 right) of the current audiometry.
        /// </summary>
        public void GetCurrentAudiogramForDelphi(int side, out int fq250, out int fq500, out int fq750, out int fq1000, out int fq1500, out int fq2000, out int fq3000, out int fq4000, out int fq6000, out int fq8000)
        {
            int[] values = m_Audiometry.AirConductionAudiogram[side].Stimulus;
            fq250 = values[(int)TFreq10.Freq0250];
            fq500 = values[(int)TFreq10.Freq0500];
            fq750 = values[(int)TFreq10.Freq0750];
            fq1000 = values[(int)TFreq10.Freq1000];
            fq1500 = values[(int)TFreq10.Freq1500];
            fq2000 = values[(int)TFreq10.Freq2000];
            fq3000 = values[(int)TFreq10.Freq3000];
            fq4000 = values[(int)TFreq10.Freq4000];
            fq6000 = values[(int)TFreq10.Freq6000];
            fq8000 = values[(int)TFreq10.Freq8000];
        }

        /// <summary>
        /// Writes the XML of every audiogram of format 500 of the patient to the audiogram log.
        /// </summary>
        public void GetAllAudiogram500SessionToXml()
        {
            foreach (Action action in GetPatientActions().Where(a => a.DataType.Code == (short)TNoahActionDataType.dtc_Audiogram && a.DataType.Format == (short)TNoahActionDataFormat.fmt500))
                TAppLog.LogMessage("TNoah4App.GetAllAudiogram500SessionToXml", Encoding.UTF8.GetString(action.GetPublicData()), AudiogramLogFile);
        }

        /// <summary>
        /// Writes the XML of the patient's latest audiogram of format 500 to the audiogram log.
        /// </summary>
        public void GetLatestAudiogram500SessionToXml()
        {
            Action latest = GetPatientActions().LastOrDefault(a => a.DataType.Code == (short)TNoahActionDataType.dtc_Audiogram && a.DataType.Format == (short)TNoahActionDataFormat.fmt500);
            if (latest != null)
                TAppLog.LogMessage("TNoah4App.GetLatestAudiogram500SessionToXml", Encoding.UTF8.GetString(latest.GetPublicData()), AudiogramLogFile);
        }
        #endregion
    }
}
