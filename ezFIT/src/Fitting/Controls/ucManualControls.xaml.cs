/*
 * Shows the manual volume-control settings of a fitting: an external VC control and a VC range
 * selector, each with left and right parts. When the DataContext, a TFittingViewModel, is set,
 * both controls are bound to the "ExternalVC" and "VC_Range" parameters. Their sides are then
 * shown or enabled according to which instruments were detected. The detected side and the
 * instrument array are read fresh from the view model on each property access, with index 0 used
 * for the left instrument and 1 for the right. Before any DataContext arrives, the VC range
 * control is bound to a fixed list of simulated display values.
 */
using System;
using System.Collections.ObjectModel;
using System.Windows;
using System.Windows.Controls;
using JALTENIX.App.Types;
using JALTENIX.App.ViewModel;
using JALTENIX.Instrument.Circuit;

using ezFIT.Tools;

namespace ezFIT.Fitting.Controls {
    public partial class ucManualControls : UserControl {
        /// <summary>
        /// Re-reads the detected side from the view model on each get and caches it, so with no
        /// DataContext it returns the last cached value, which starts as None. A DataContext of any
        /// other type makes the cast throw.
        /// </summary>
        public TInstrumentDetectedResults DetectedSide {
            get {
                if (this.DataContext != null) {
                    _DetectedSide = ((TFittingViewModel)this.DataContext).Fitting.DetectedResults;
                }
                return _DetectedSide;
            }
        }

        /// <summary>
        /// Instrument array from the view model. The visibility methods index it as 0 for left and
        /// 1 for right, so it must hold the entry for every detected side. Returns the last cached
        /// array, initially null, when DataContext is null.
        /// </summary>
        public THearingInstrument[] HI {
            get {
                if (this.DataContext != null) {
                    _HI = ((TFittingViewModel)this.DataContext).Fitting.Instruments;
                }
                return _HI;
            }
        }

        /// <summary>
        /// Asks the view model for its valid side, falling back to default(TSide) when no
        /// DataContext is set; nothing is cached here.
        /// </summary>
        public TSide ValidSide {
            get {
                TSide side = default(TSide);
                if (this.DataContext != null) {
                    side = ((TFittingViewModel)this.DataContext).GetValidSide();
                }
                return side;
            }
        }

        /// <summary>
        /// Placeholder values for the VC range control, bound in the constructor before real data
        /// exists; the five entries run from 50 dB down to 10 dB in 10 dB steps.
        /// </summary>
        private TSimulationData SimulatedVCRange = new TSimulationData() {
            DisplayValues = new ObservableCollection<string>() { "50 dB", "40 dB", "30 dB", "20 dB", "10 dB" }
        };
        /// <summary>
        /// Backing caches for DetectedSide and HI, so the getters have a value to return while
        /// DataContext is null.
        /// </summary>
        private TInstrumentDetectedResults _DetectedSide = TInstrumentDetectedResults.None;
        private THearingInstrument[] _HI = null;

        public ucManualControls() {
            // InitializeComponent must run first because it creates ctrlVCRange, which
            // PopulateElements binds.
            InitializeComponent();
            PopulateElements();
        }

        private void PopulateElements() {
            TBindingTools.BindControlForSimulation(ctrlVCRange, SimulatedVCRange);
        }

        private void UserControl_Loaded(object sender, RoutedEventArgs e) {
            ctrlExternalVC.Focus();
        }

        private void UserControl_DataContextChanged(object sender, DependencyPropertyChangedEventArgs e) {
            // Binding runs before the side layout; when the DataContext is cleared nothing
            // happens, so the controls keep their last bindings and visibility.
            if (this.DataContext != null) {
                SetDataBinding();
                SetBinauralView();
            }
        }

        private void SetDataBinding() {
            // A failure is shown in a message box instead of being thrown, and if the first
            // binding throws, the second is never attempted.
            try {
                TBindingTools.BindControl(this.DataContext, ctrlExternalVC, "ExternalVC", TParamType.Custom);
                TBindingTools.BindControl(this.DataContext, ctrlVCRange, "VC_Range", TParamType.Custom);
            } catch (Exception ex) {
                MessageBox.Show(String.Format("SetDataBinding(): Failed to set data binding for {0} control. \n\r\n\rException: {1}", this.Name, ex));
            }
        }

        private void SetBinauralView() {
            // If SetExternalVCVisibility throws, for example on a missing instrument entry,
            // SetVCRangeVisibility is skipped and the error is shown in a message box.
            try {
                SetExternalVCVisibility();
                SetVCRangeVisibility();
            } catch (Exception ex) {
                MessageBox.Show(String.Format("SetBinauralView(): Failed to set update binaural view in {0} control. \n\r\n\rException: {1}", this.Name, ex));
            }
        }

        private void SetExternalVCVisibility() {
            // Starts from everything collapsed and the label hidden, so a side is shown only when
            // the switch below finds a visible ExternalVC parameter; None leaves it all hidden.
            ctrlExternalVC.CollapseSide(TInstrumentDetectedResults.Both);
            ctrlExternalVC.SetVisibility(TInstrumentDetectedResults.Both, Visibility.Collapsed);
            lblExternalVC.Visibility = System.Windows.Visibility.Collapsed;
            switch (DetectedSide) {
                case TInstrumentDetectedResults.None:
                    break;

                case TInstrumentDetectedResults.Left:
                    if (HI[0].ParametersConfig["ExternalVC"] != null) {
                        if (HI[0].ParametersConfig["ExternalVC"].IsVisible) {
                            ctrlExternalVC.CollapseSide(DetectedSide);
                            ctrlExternalVC.SetVisibility(DetectedSide, Visibility.Visible);
                            lblExternalVC.Visibility = System.Windows.Visibility.Visible;
                        }
                    }
                    break;

                case TInstrumentDetectedResults.Right:
                    if (HI[1].ParametersConfig["ExternalVC"] != null) {
                        if (HI[1].ParametersConfig["ExternalVC"].IsVisible) {
                            ctrlExternalVC.CollapseSide(DetectedSide);
                            ctrlExternalVC.SetVisibility(DetectedSide, Visibility.Visible);
                            lblExternalVC.Visibility = System.Windows.Visibility.Visible;
                        }
                    }
                    break;

                case TInstrumentDetectedResults.Both:
                    // One instrument with a visible ExternalVC entry is enough to make both sides
                    // visible. The null check before IsVisible lets the other instrument lack the
                    // parameter entirely, e.g. left visible and right missing still shows the
                    // control.
                    if (HI[0].ParametersConfig["ExternalVC"] != null || HI[1].ParametersConfig["ExternalVC"] != null) {
                        if ((HI[0].ParametersConfig["ExternalVC"] != null && HI[0].ParametersConfig["ExternalVC"].IsVisible)
                            || (HI[1].ParametersConfig["ExternalVC"] != null && HI[1].ParametersConfig["ExternalVC"].IsVisible)) {
                            ctrlExternalVC.CollapseSide(DetectedSide);
                            ctrlExternalVC.SetVisibility(DetectedSide, Visibility.Visible);
                            lblExternalVC.Visibility = System.Windows.Visibility.Visible;
                        }
                    }
                    break;
            }
        }

        /// <summary>
        /// The label and control take TargetVisibility whatever side is detected; SetBinauralView
        /// passes no argument, so they end up visible. Both combo boxes start disabled, and a case
        /// enables only the side whose instrument has a VC_Range entry, without checking IsVisible.
        /// </summary>
        private void SetVCRangeVisibility(Visibility TargetVisibility = Visibility.Visible) {
            lblVCRange.Visibility = TargetVisibility;
            ctrlVCRange.Visibility = TargetVisibility;
            ctrlVCRange.cbxLeft.IsEnabled = false;
            ctrlVCRange.cbxRight.IsEnabled = false;
            switch (DetectedSide) {
                case TInstrumentDetectedResults.None:
                    break;

                case TInstrumentDetectedResults.Left:
                    ctrlVCRange.CollapseSide(DetectedSide);
                    if (HI[0].ParametersConfig["VC_Range"] != null) {
                        ctrlVCRange.cbxLeft.IsEnabled = true;
                        ctrlVCRange.cbxRight.IsEnabled = false;
                    }
                    break;

                case TInstrumentDetectedResults.Right:
                    ctrlVCRange.CollapseSide(DetectedSide);
                    if (HI[1].ParametersConfig["VC_Range"] != null) {
                        ctrlVCRange.cbxLeft.IsEnabled = false;
                        ctrlVCRange.cbxRight.IsEnabled = true;
                    }
                    break;

                case TInstrumentDetectedResults.Both:
                    ctrlVCRange.CollapseSide(DetectedSide);
                    // Either instrument having a VC_Range entry enables both combo boxes, even
                    // when the other instrument lacks one.
                    if (HI[0].ParametersConfig["VC_Range"] != null || HI[1].ParametersConfig["VC_Range"] != null) {
                        ctrlVCRange.cbxLeft.IsEnabled = true;
                        ctrlVCRange.cbxRight.IsEnabled = true;
                    }
                    break;

                // Any value outside the four named results is still passed to CollapseSide and
                // leaves both combo boxes disabled.
                default:
                    ctrlVCRange.CollapseSide(DetectedSide);
                    ctrlVCRange.cbxLeft.IsEnabled = false;
                    ctrlVCRange.cbxRight.IsEnabled = false;
                    break;
            }
        }

        private void cbxMaxMemories_SelectionChanged(object sender, SelectionChangedEventArgs e) {

        }
    }
}
