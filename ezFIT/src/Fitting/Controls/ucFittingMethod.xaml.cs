/*
 * Lets the user pick a prescription (fitting method) from a list and writes that choice into the
 * fitting's left and right prescriptions and into the "PrescriptionType" custom parameter of the
 * detected instruments. On load, the list is filled from the view model's sorted descriptions and
 * the current instrument type is preselected, with _IsLoadingPrescriptionList set so that the
 * preselection does not write anything back. Later selection changes and mouse clicks go through
 * ApplySelectedPrescription to SaveFormSettings, which raises OnChangedTargetCurves only when the
 * type actually changes. The Done button saves and then closes the hosting window.
 */
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using System.Windows.Input;
using ezFIT.Tools;
using JALTENIX.App.ViewModel;
using JALTENIX.App.Types;
using JALTENIX.Fitting;
using JALTENIX.App.Customization;

namespace ezFIT.Fitting.Controls
{
    public partial class ucFittingMethod : UserControl
    {
        /// <summary>
        /// True only while LoadPrescriptions runs; the finally block in UserControl_Loaded clears
        /// it even if loading throws.
        /// </summary>
        private Boolean _IsLoadingPrescriptionList = false;

        public ucFittingMethod()
        {
            InitializeComponent();
        }

        #region [ Window Events ]

        private void UserControl_Loaded(object sender, RoutedEventArgs e)
        {
            lstPrescription.Focus();

            if (this.DataContext != null)
            {
                SetDataBinding();

                // The flag must be set before loading, because setting SelectedValue during the
                // load raises SelectionChanged, which would otherwise save settings and could fire
                // OnChangedTargetCurves before the user has chosen anything.
                _IsLoadingPrescriptionList = true;
                try
                {
                    LoadPrescriptions();
                }
                finally
                {
                    _IsLoadingPrescriptionList = false;
                }
            }
        }

        void LoadPrescriptions()
        {
            // The DataContext must be a TAppViewModel; any other type makes this cast, and every
            // later one in the class, throw.
            List<String> PrescriptionDescriptions = ((TAppViewModel)this.DataContext).FittingViewModel.PrescriptionDescriptionsSorted;

            foreach (String s in PrescriptionDescriptions)
            {
                // The undefined entry is left out so it cannot be chosen; if an instrument's type
                // maps to that string, the SelectedValue assignment below finds no matching item.
                if (s != JALTENIX.App.Localization.Resources.rsUndefined)
                    lstPrescription.Items.Add(s);
            }

            // In a simulation the left instrument drives the preselection, both side texts are
            // filled, and their visibility is left as it is.
            if (((TAppViewModel)this.DataContext).FittingViewModel.Fitting.IsSimulation)
            {
                lstPrescription.SelectedValue = TTypeTools.GetPrescriptionStringFromType(((TAppViewModel)this.DataContext).FittingViewModel.Fitting.InstrumentLeft.PrescriptionType);

                txtFittingMethodDetectedLeft.Text = TTypeTools.GetPrescriptionStringFromType(((TAppViewModel)this.DataContext).FittingViewModel.Fitting.InstrumentLeft.PrescriptionType);
                txtFittingMethodDetectedRight.Text = TTypeTools.GetPrescriptionStringFromType(((TAppViewModel)this.DataContext).FittingViewModel.Fitting.InstrumentRight.PrescriptionType);
            }
            else
            {
                // Outside a simulation, the detected side decides which instrument drives the
                // preselection and which side text is shown. For Both, the left instrument is
                // used. A value not handled by the cases leaves the list and texts untouched.
                switch (((TAppViewModel)this.DataContext).FittingViewModel.Fitting.DetectedResults)
                {
                    case TInstrumentDetectedResults.Left:
                        lstPrescription.SelectedValue = TTypeTools.GetPrescriptionStringFromType(((TAppViewModel)this.DataContext).FittingViewModel.Fitting.InstrumentLeft.PrescriptionType);

                        txtFittingMethodDetectedLeft.Text = TTypeTools.GetPrescriptionStringFromType(((TAppViewModel)this.DataContext).FittingViewModel.Fitting.InstrumentLeft.PrescriptionType);
                        // The undetected side shows the not-available abbreviation and is
                        // collapsed.
                        txtFittingMethodDetectedRight.Text = JALTENIX.App.Localization.Resources.rsNotAvailableAbbrev;

                        txtFittingMethodDetectedLeft.Visibility = Visibility.Visible;
                        txtFittingMethodDetectedRight.Visibility = Visibility.Collapsed;
                        break;
                    case TInstrumentDetectedResults.Right:
                        lstPrescription.SelectedValue = TTypeTools.GetPrescriptionStringFromType(((TAppViewModel)this.DataContext).FittingViewModel.Fitting.InstrumentRight.PrescriptionType);

                        txtFittingMethodDetectedLeft.Text = JALTENIX.App.Localization.Resources.rsNotAvailableAbbrev;
                        txtFittingMethodDetectedRight.Text = TTypeTools.GetPrescriptionStringFromType(((TAppViewModel)this.DataContext).FittingViewModel.Fitting.InstrumentRight.PrescriptionType);

                        txtFittingMethodDetectedLeft.Visibility = Visibility.Collapsed;
                        txtFittingMethodDetectedRight.Visibility = Visibility.Visible;
                        break;
                    case TInstrumentDetectedResults.Both:
                        lstPrescription.SelectedValue = TTypeTools.GetPrescriptionStringFromType(((TAppViewModel)this.DataContext).FittingViewModel.Fitting.InstrumentLeft.PrescriptionType);

                        txtFittingMethodDetectedLeft.Text = TTypeTools.GetPrescriptionStringFromType(((TAppViewModel)this.DataContext).FittingViewModel.Fitting.InstrumentLeft.PrescriptionType);
                        txtFittingMethodDetectedRight.Text = TTypeTools.GetPrescriptionStringFromType(((TAppViewModel)this.DataContext).FittingViewModel.Fitting.InstrumentRight.PrescriptionType);

                        txtFittingMethodDetectedLeft.Visibility = Visibility.Visible;
                        txtFittingMethodDetectedRight.Visibility = Visibility.Visible;
                        break;
                }
            }
        }

        private void UserControl_DataContextChanged(object sender, DependencyPropertyChangedEventArgs e)
        {
            // A null DataContext is skipped, because every later step casts it.
            if (this.DataContext != null)
            {
                SetDataBinding();
                SetVisibility();
            }
        }
        #endregion

        #region [ Data Binding ]

        void SetDataBinding()
        {
        }

        void SetVisibility()
        {
        }
        #endregion

        #region [ Prescription Events ]
        private void lstPrescription_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            if (this.DataContext != null && !_IsLoadingPrescriptionList)
            {
                // AddedItems is empty when the selection is cleared, and then nothing is applied.
                // Only the first added item is used.
                if (e.AddedItems.Count > 0)
                {
                    String SelectedPrescription = (String)e.AddedItems[0];
                    ApplySelectedPrescription(SelectedPrescription);
                }
            }
        }

        /// <summary>
        /// The switch on the converted type performs no action for any case. SaveFormSettings then
        /// reads the list's SelectedValue itself rather than this argument.
        /// </summary>
        private void ApplySelectedPrescription(String aSelectedPrescription)
        {
            switch (TTypeTools.GetPrescriptionTypeFromString(aSelectedPrescription))
            {
                case TPrescriptionType.FIG6WelnedorV1:
                case TPrescriptionType.FIG6WelnedorV2:
                case TPrescriptionType.FIG6WelnedorV3:
                case TPrescriptionType.NALNL1:
                case TPrescriptionType.DSLV5Ped:
                    break;
            }

            SaveFormSettings();
        }

        /// <summary>
        /// Re-applies the current selection even when it did not change, for example a click on the
        /// item already selected. In that case SaveFormSettings finds the types equal and only
        /// refreshes the side texts.
        /// </summary>
        private void lstPrescription_MouseLeftButtonUp(object sender, MouseButtonEventArgs e)
        {
            String SelectedPrescription = (String)lstPrescription.SelectedValue;
            ApplySelectedPrescription(SelectedPrescription);
        }

        void SaveFormSettings()
        {
            if (this.DataContext != null)
            {
                TPrescriptionType PrescriptionType = TTypeTools.GetPrescriptionTypeFromString((string)lstPrescription.SelectedValue);
                // If either side differs, both sides are overwritten. Example: left NALNL1 and
                // right DSLV5Ped with DSLV5Ped selected; the left side differs, so both become
                // DSLV5Ped, the parameters are written and the event is raised.
                if ((((TAppViewModel)this.DataContext).FittingViewModel.Fitting.PrescriptionLeft.Type != PrescriptionType) ||
                    (((TAppViewModel)this.DataContext).FittingViewModel.Fitting.PrescriptionRight.Type != PrescriptionType))
                {
                    ((TAppViewModel)this.DataContext).FittingViewModel.Fitting.PrescriptionLeft.Type = PrescriptionType;
                    ((TAppViewModel)this.DataContext).FittingViewModel.Fitting.PrescriptionRight.Type = PrescriptionType;

                    // The enum is stored in the instrument parameter as its UInt16 value. Both,
                    // and any unlisted result, write to both instruments.
                    switch (((TAppViewModel)this.DataContext).FittingViewModel.Fitting.DetectedResults)
                    {
                        case TInstrumentDetectedResults.Left:
                            ((TAppViewModel)this.DataContext).FittingViewModel.Fitting.InstrumentLeft.ParametersCustom["PrescriptionType"].Value = (UInt16)PrescriptionType;
                            break;
                        case TInstrumentDetectedResults.Right:
                            ((TAppViewModel)this.DataContext).FittingViewModel.Fitting.InstrumentRight.ParametersCustom["PrescriptionType"].Value = (UInt16)PrescriptionType;
                            break;
                        case TInstrumentDetectedResults.Both:
                        default:
                            ((TAppViewModel)this.DataContext).FittingViewModel.Fitting.InstrumentLeft.ParametersCustom["PrescriptionType"].Value = (UInt16)PrescriptionType;
                            ((TAppViewModel)this.DataContext).FittingViewModel.Fitting.InstrumentRight.ParametersCustom["PrescriptionType"].Value = (UInt16)PrescriptionType;
                            break;
                    }

                    // Raised only on an actual change, so listeners recompute target curves once
                    // per new selection.
                    OnChangedTargetCurvesEvent();
                }

                // Refreshed on every call, even without a change, from the instruments'
                // PrescriptionType rather than from the list.
                txtFittingMethodDetectedLeft.Text = TTypeTools.GetPrescriptionStringFromType(((TAppViewModel)this.DataContext).FittingViewModel.Fitting.InstrumentLeft.PrescriptionType);
                txtFittingMethodDetectedRight.Text = TTypeTools.GetPrescriptionStringFromType(((TAppViewModel)this.DataContext).FittingViewModel.Fitting.InstrumentRight.PrescriptionType);
            }
        }
        #endregion

        #region [ OK ]
        private void btnDone_Click(object sender, RoutedEventArgs e)
        {
            // Saving before closing ensures the last selection is written even if no selection
            // event applied it.
            SaveFormSettings();
            CloseWindow();
        }
        #endregion

        #region [ Close Window ]
        void CloseWindow()
        {
            // This assumes the control sits directly inside a Grid that is the window's content;
            // any other parent layout makes these casts throw.
            Window CurrentWindow = (Window)((Grid)(this.Parent)).Parent;
            CurrentWindow.Close();
        }
        #endregion

        public delegate void OnChangedTargetCurvesHandler(object sender, EventArgs ev);
        public event OnChangedTargetCurvesHandler OnChangedTargetCurves;
        protected void OnChangedTargetCurvesEvent()
        {
            // The handler is copied to a local first, so a handler removed between the null check
            // and the call cannot cause a null invocation.
            OnChangedTargetCurvesHandler OnChangedTargetCurves = this.OnChangedTargetCurves;
            if (OnChangedTargetCurves != null)
            {
                OnChangedTargetCurves(this, new EventArgs());
            }
        }
    }
}
