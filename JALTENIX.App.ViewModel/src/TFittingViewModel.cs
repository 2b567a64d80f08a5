using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Linq;
using JALTENIX.App.Customization;
using JALTENIX.App.Types;
using JALTENIX.Fitting;
using JALTENIX.Instrument.Circuit;
using JALTENIX.Products.Specifications;

namespace JALTENIX.App.ViewModel
{
    /// <summary>
    /// The fitting as the fitting screens use it: the fitting module with its instruments, the
    /// commands the screens give, and what the screens keep between showings (the state of their
    /// elements, whether to read the environments from the instruments).
    /// </summary>
    public class TFittingViewModel : INotifyPropertyChanged
    {
        /// <summary>
        /// The screen elements whose state is kept, by their x:Name: one per side and memory, and
        /// one for both sides.
        /// </summary>
        private static readonly string[] MULTI_MEMORY_ELEMENTS = { "ctrlFeedback", "ctrlOcclusion", "ctrlNasal", "ctrlSibilant", "ctrlBackgroundNoiseReduction", "ctrlLoudSounds" };
        private static readonly string[] ELEMENTS = { "sliderBalance" };
        /// <summary>
        /// The four memories and the auto telecoil memory.
        /// </summary>
        private const int MEMORIES = 5;

        private TFittingSolution m_FittingSolution;
        private TAutofitAlgorithm m_AutofitAlgorithm = TAutofitAlgorithm.AutofitV2;
        private bool m_IsControlAvailable = false;

        public event PropertyChangedEventHandler PropertyChanged;

        public TFittingViewModel(TCompanyInfo aCustomCompanyInfo, ObservableCollection<TAppPermissionType> aPermissionTypeList)
        {
            CustomCompanyInfo = aCustomCompanyInfo;
            PermissionTypeList = aPermissionTypeList;
            Fitting = new TFittingModule(aCustomCompanyInfo.Code, aPermissionTypeList);
            UIElements = new TUIElementStateList();
            foreach (string lName in ELEMENTS)
                UIElements.Add(new TUIElementState(lName));
            UIElementsMultiMem = new TUIElementStateMultiMemoryList[] { new TUIElementStateMultiMemoryList(), new TUIElementStateMultiMemoryList() };
            foreach (TUIElementStateMultiMemoryList lList in UIElementsMultiMem)
                foreach (string lName in MULTI_MEMORY_ELEMENTS)
                    lList.Add(new TUIElementStateMultiMemory(lName, MEMORIES));
            MustLoadEnvironmentsFromDevice = new bool[2];
            DefaultToAutoAdaptEnvironment = new bool?[2];
            ResetUIControlsStates();
        }

        #region - Properties -

        public TFittingModule Fitting { get; private set; }

        public TCompanyInfo CustomCompanyInfo { get; private set; }

        public ObservableCollection<TAppPermissionType> PermissionTypeList { get; private set; }

        public TInstrumentDetectedResults DetectedResults { get { return Fitting.DetectedResults; } }

        /// <summary>
        /// True while there are instruments to fit; the fitting screens bind to it.
        /// </summary>
        public bool IsControlAvailable
        {
            get { return m_IsControlAvailable; }
            private set
            {
                if (m_IsControlAvailable != value)
                {
                    m_IsControlAvailable = value;
                    OnPropertyChanged("IsControlAvailable");
                }
            }
        }

        public TUIElementStateList UIElements { get; private set; }

        /// <summary>
        /// Indexed by TSide.
        /// </summary>
        public TUIElementStateMultiMemoryList[] UIElementsMultiMem { get; private set; }

        /// <summary>
        /// Per side: the environment labels are still to be read from the instrument.
        /// </summary>
        public bool[] MustLoadEnvironmentsFromDevice { get; private set; }

        /// <summary>
        /// Per side: whether a memory is to be fitted for AutoAdapt instead; null until asked.
        /// </summary>
        public bool?[] DefaultToAutoAdaptEnvironment { get; private set; }

        public TAutofitAlgorithm AutofitAlgorithm
        {
            get { return m_AutofitAlgorithm; }
            set
            {
                m_AutofitAlgorithm = value;
                foreach (THearingInstrument lInstrument in Fitting.Instruments)
                    lInstrument.AutofitAlgorithm = value;
            }
        }

        /// <summary>
        /// The solutions guide for the product and style of the active instrument, made when first
        /// asked for after the instruments changed.
        /// </summary>
        public TFittingSolution FittingSolution
        {
            get
            {
                if (m_FittingSolution == null)
                    m_FittingSolution = new TFittingSolution(GetProductSpecs(GetValidSide()),
                        Fitting.ActiveInstrument.WasDetected ? Fitting.ActiveInstrument.Style : TInstrumentStyle.Undefined);
                return m_FittingSolution;
            }
        }

        /// <summary>
        /// The names of the prescriptions that can be chosen, in alphabetical order.
        /// </summary>
        public List<string> PrescriptionDescriptionsSorted
        {
            get
            {
                List<string> lDescriptions = TTypeTools.GetPrescriptionTypeList();
                lDescriptions.Sort();
                return lDescriptions;
            }
        }

        #endregion

        #region - Methods -

        /// <summary>
        /// The side with an instrument: Right when only the right one is there, else Left.
        /// </summary>
        public TSide GetValidSide()
        {
            return Fitting.DetectedResults == TInstrumentDetectedResults.Right ? TSide.Right : TSide.Left;
        }

        /// <summary>
        /// The product of the instrument of aSide; an empty specification without one.
        /// </summary>
        public TProductSpecification GetProductSpecs(TSide aSide)
        {
            return Fitting.Instruments[(int)aSide].Specification;
        }

        /// <summary>
        /// Records the environment (its display text) memory aMemory of side aSide is fitted for.
        /// </summary>
        public void SetAutofit(string anEnvironment, UInt16 aSide, UInt16 aMemory)
        {
            if (aMemory < MEMORIES)
                Fitting.AutofitEnvironments[aSide][aMemory] = TTypeTools.GetAutofitTypeFromString(anEnvironment);
        }

        /// <summary>
        /// Fits a memory for an environment given by its display text.
        /// </summary>
        public void cmdAutofitMemory(string anEnvironment, TSide aSide, UInt16 aMemory, bool aHasTelecoil)
        {
            Fitting.Autofit(aSide, aMemory, TTypeTools.GetAutofitTypeFromString(anEnvironment), aHasTelecoil);
        }

        public void cmdSelectMemory(UInt16 aMemory, TFittingSide aSide)
        {
            Fitting.SelectMemory(aSide == TFittingSide.Right ? TSide.Right : TSide.Left, aMemory);
        }

        public void cmdMuteInstrument(TSide aSide, bool aMute)
        {
            Fitting.Mute(aSide, aMute);
        }

        /// <summary>
        /// Simulates the selected products, with the parameters of the loaded session when
        /// LoadDataFromSession is set.
        /// </summary>
        public void cmdSimulateInstrument(bool LoadDataFromSession)
        {
            Fitting.Simulate(LoadDataFromSession);
            AfterInstrumentsChanged();
        }

        public void cmdSetProgrammer(TProgInterfaceType aProgInterfaceType)
        {
            Fitting.ProgInterface.Type = aProgInterfaceType;
        }

        public void cmdAutoDetectAndReadInstrument()
        {
            Fitting.AutoDetectAndRead();
            AfterInstrumentsChanged();
        }

        public void cmdClose()
        {
            Fitting.Close();
        }

        /// <summary>
        /// Starts a new session: no instruments, and nothing kept of the screens.
        /// </summary>
        public void ResetFittingSession()
        {
            Fitting.ResetFittingSession();
            m_FittingSolution = null;
            DefaultToAutoAdaptEnvironment[(int)TSide.Left] = null;
            DefaultToAutoAdaptEnvironment[(int)TSide.Right] = null;
            ResetUIControlsStates();
            IsControlAvailable = false;
        }

        /// <summary>
        /// Forgets the state of the screen elements; each memory's value starts at 0.
        /// </summary>
        public void ResetUIControlsStates()
        {
            UIElements.Reset();
            foreach (TUIElementStateMultiMemoryList lList in UIElementsMultiMem)
                lList.Reset(0.0);
        }

        /// <summary>
        /// Shows the wait cursor over the application while aBusy is set.
        /// </summary>
        public void SetBusyIndicator(bool aBusy)
        {
            System.Windows.Input.Mouse.OverrideCursor = aBusy ? System.Windows.Input.Cursors.Wait : null;
        }

        private void AfterInstrumentsChanged()
        {
            m_FittingSolution = null;
            AutofitAlgorithm = m_AutofitAlgorithm;
            MustLoadEnvironmentsFromDevice[(int)TSide.Left] = true;
            MustLoadEnvironmentsFromDevice[(int)TSide.Right] = true;
            IsControlAvailable = Fitting.DetectedResults != TInstrumentDetectedResults.None;
        }

        private void OnPropertyChanged(string aName)
        {
            PropertyChangedEventHandler lHandler = PropertyChanged;
            if (lHandler != null)
                lHandler(this, new PropertyChangedEventArgs(aName));
        }

        #endregion
    }
}
