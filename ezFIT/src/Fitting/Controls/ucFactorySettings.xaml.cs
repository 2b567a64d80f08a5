/*
 * Drives a panel of factory settings for the left and right hearing instruments of the current
 * fitting, and reads everything through a TFittingViewModel set as the DataContext. The
 * constructor fills the drop-downs with fixed simulation display lists. Each time a non-null
 * DataContext arrives, the panel binds the controls to instrument parameters first and then sets
 * visibility and enabled state from the permission list and the detected side. The DetectedSide
 * and HI properties pull fresh values from the view model on every read, and the visibility and
 * click handlers index HI by side. The button handlers act directly on one instrument: resetting
 * its datalog, restoring its active memory defaults, or, in simulation, switching the simulated
 * product and rebinding the style list.
 */
using JALTENIX.Instrument.Circuit;
using System;
using System.Collections.ObjectModel;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using System.Windows.Input;
using ezFIT.Tools;
using JALTENIX.App.Customization;
using JALTENIX.App.Types;
using JALTENIX.App.Localization;
using JALTENIX.App.ViewModel;
using JALTENIX.App.Tools;
using JALTENIX.Fitting;

namespace ezFIT.Fitting.Controls
{
    /// <summary>
    /// The factory settings user control.
    /// </summary>
    public partial class ucFactorySettings : UserControl
    {
        /// <summary>
        /// Holds the last detected side read from the view model. It stays None until a
        /// TFittingViewModel is the DataContext, and it keeps its previous value if a read fails.
        /// </summary>
        private TInstrumentDetectedResults _DetectedSide = TInstrumentDetectedResults.None;
        /// <summary>
        /// Holds the last instrument array read from the view model. It is null until a
        /// TFittingViewModel has been the DataContext.
        /// </summary>
        THearingInstrument[] _HI = null;

        /// <summary>
        /// Accessor property method for the side that was detected for the Instruments. 
        /// </summary>
        public TInstrumentDetectedResults DetectedSide
        {
            // Re-reads the view model on every access, so callers always see the current detection
            // result and not a snapshot from when the control loaded.
            get
            {
                if (DataContext != null && DataContext is TFittingViewModel)
                {
                    try
                    {
                        // If this read throws, a message box is shown and the getter returns the
                        // previously cached value, which starts as None.
                        _DetectedSide = (DataContext as TFittingViewModel).Fitting.DetectedResults;
                    }
                    catch (Exception ex)
                    {
                        // Show exceptional and get out gracefully...
                        MessageBox.Show(String.Format("get_DetectedSide(): Failed to set DetectedSide for {0} control. \n\rException: {1}", Name, ex));
                    }
                }

                return _DetectedSide;
            }
        }

        /// <summary>
        /// Accessor property method for the database trapping the instruments configuration and settings. 
        /// </summary>
        public THearingInstrument[] HI
        {
            // Re-reads the view model on every access. Without a TFittingViewModel it returns the
            // last array it cached, or null. Callers index the result with (int)TSide.Left or
            // (int)TSide.Right.
            get
            {
                if (DataContext != null && DataContext is TFittingViewModel)
                {
                    // Caches the view model's array reference itself, so later reads without a
                    // view model still return it.
                    _HI = (DataContext as TFittingViewModel).Fitting.Instruments;

                }

                return _HI;
            }
        }

        /// <summary>
        /// Accessor property method for the valid side (for simulation) that was detected for the Instruments. 
        /// </summary>
        public TSide ValidSide
        {
            // Falls back to Left when no TFittingViewModel is present. GetParamType uses this side
            // as the reference instrument for deciding which parameter collection holds a name.
            get
            {
                TSide lValidSide = TSide.Left;

                if (DataContext != null && DataContext is TFittingViewModel)
                {
                    lValidSide = (DataContext as TFittingViewModel).GetValidSide();
                }

                return lValidSide;
            }
        }

        /// <summary>
        /// Product style entries offered in the product style control through
        /// BindControlForSimulation, listed in this order.
        /// </summary>
        TSimulationData SimulatedProdStyle = new TSimulationData()
        {
            DisplayValues = new ObservableCollection<string>{
                                                               JALTENIX.App.Localization.Resources.rsMiniCIC,
                                                               JALTENIX.App.Localization.Resources.rsCIC,
                                                               JALTENIX.App.Localization.Resources.rsMiniCanal,
                                                               JALTENIX.App.Localization.Resources.rsCanal,
                                                               JALTENIX.App.Localization.Resources.rsHalfShell,
                                                               JALTENIX.App.Localization.Resources.rsFullShell,
                                                               JALTENIX.App.Localization.Resources.rsSuper60,
                                                               JALTENIX.App.Localization.Resources.rsBTE,
                                                               JALTENIX.App.Localization.Resources.rsOTE,
                                                               JALTENIX.App.Localization.Resources.rsStock
                                                             }
        };

        /// <summary>
        /// Memory access entries offered through BindControlForSimulation for the memory access
        /// control.
        /// </summary>
        TSimulationData SimulatedMemoryAccess = new TSimulationData()
        {
            DisplayValues = new ObservableCollection<string>{
                                                               JALTENIX.App.Localization.Resources.rsNone,
                                                               JALTENIX.App.Localization.Resources.rsPushButton,
                                                               JALTENIX.App.Localization.Resources.rsToggle
                                                             }
        };

        /// <summary>
        /// VC range entries are literal strings rather than localized resources, so they appear the
        /// same in every language.
        /// </summary>
        TSimulationData SimulatedVCRange = new TSimulationData()
        {
            DisplayValues = new ObservableCollection<string>{
                                                               "50 dB",
                                                               "40 dB",
                                                               "30 dB",
                                                               "20 dB",
                                                               "10 dB"
                                                             }
        };

        /// <summary>
        /// Tone reference entries offered through BindControlForSimulation.
        /// </summary>
        TSimulationData SimulatedToneReference = new TSimulationData()
        {
            DisplayValues = new ObservableCollection<string>{
                                                               JALTENIX.App.Localization.Resources.rsInputReferred,
                                                               JALTENIX.App.Localization.Resources.rsOutputReferred,
                                                             }
        };

        /// <summary>
        /// Soft touch sensitivity entries offered through BindControlForSimulation.
        /// </summary>
        TSimulationData SimulatedSoftTouchSensitivity = new TSimulationData()
        {
            DisplayValues = new ObservableCollection<string>{
                                                               JALTENIX.App.Localization.Resources.rsLow,
                                                               JALTENIX.App.Localization.Resources.rsHigh,
                                                             }
        };

        /// <summary>
        /// Time constant entries offered through BindControlForSimulation, listed in this order.
        /// </summary>
        TSimulationData SimulatedTimeConstants = new TSimulationData()
        {
            DisplayValues = new ObservableCollection<string>{
                                                               // Typically, Time Constants are either Slow(AGCi) or Dual(AGCi+AGCo) for DSL. 
                                                               JALTENIX.App.Localization.Resources.rsTimeConstSlow,
                                                               JALTENIX.App.Localization.Resources.rsTimeConstDual,
                                                               
                                                               // Reach uses Ultra-Fast (AGCi) or Ultra-Slow (AGCi+AGCo).
                                                               JALTENIX.App.Localization.Resources.rsTimeConstReach,
                                                               
                                                             }
        };

        /// <summary>
        /// Explicit parameterless constructor. 
        /// </summary>
        public ucFactorySettings()
        {
            // Must run first, because the named controls used by PopulateElements are created here
            // and are null before it.
            InitializeComponent();
            // Fills the drop-downs from the fixed simulation lists. It does not depend on the
            // DataContext, so it can run before any view model is attached.
            PopulateElements();
        }

        /// <summary>
        /// Populates all visual elements in the User Control with the appropriate elements.
        /// </summary>
        private void PopulateElements()
        {
            // Each call pairs one binaural control with its fixed display list. Real parameter
            // bindings are added later by SetDataBinding once a DataContext exists.
            ezFIT.Tools.TBindingTools.BindControlForSimulation(ctrlProdStyle, SimulatedProdStyle);
            ezFIT.Tools.TBindingTools.BindControlForSimulation(ctrlMemoryAccess , SimulatedMemoryAccess );
            ezFIT.Tools.TBindingTools.BindControlForSimulation(ctrlVCRange, SimulatedVCRange);
            ezFIT.Tools.TBindingTools.BindControlForSimulation(ctrlToneReference, SimulatedToneReference);
            ezFIT.Tools.TBindingTools.BindControlForSimulation(ctrlSoftTouchSensitivity, SimulatedSoftTouchSensitivity);
            ezFIT.Tools.TBindingTools.BindControlForSimulation(ctrlTimeConstants, SimulatedTimeConstants);
        }

        #region Window Event Handlers

        /// <summary>
        /// The Loaded event handler implementation. 
        /// </summary>
        private void UserControl_Loaded(object sender, RoutedEventArgs e)
        {
            // Gives keyboard focus to the right datalog reset button when the control loads.
            btnResetDatalogRight.Focus();
        }

        /// <summary>
        /// The DataContext changed event handler implementation. 
        /// </summary>
        private void UserControl_DataContextChanged(object sender, DependencyPropertyChangedEventArgs e)
        {
            // A DataContext change to null does nothing, so existing bindings and visibility
            // settings are left as they were.
            if (DataContext != null)
            {
                // Binding runs before visibility, and it also writes the firmware text.
                // SetControlVisibility then collapses or shows those same elements based on the
                // detected side.
                SetDataBinding();
                SetControlVisibility();

                // Collpase the Switch Product controls because they are unused at this point and cause errors in the binding: 
                // 1. They bind the Target Profile data to the user control in the case that we Switch Product Style;
                // 2. Initialization of Target Profiles has not occurred at this stage, so we cannot find the ParametersMemory volume target to display. 
                lblSwitchProduct.Visibility = System.Windows.Visibility.Collapsed;
                btnSwitchProduct.Visibility = Visibility.Collapsed;
            }
        }

        #endregion // Window Event Handlers

        #region Misc Methods

        /// <summary>
        /// Sets up a two-way binding between the usercontrol and the underlying view model depending on
        /// the elements in the view control.
        /// </summary>
        private void SetDataBinding()
        {
            // All bindings share one try block. If any call throws, the message box is shown and
            // every binding after the failing one is skipped for this DataContext.
            try
            {
                // Writes firmware text once, as plain text rather than a binding, so a later
                // firmware change is not reflected until the DataContext changes again.
                GetFirmware(txtFirmwareLeft , txtFirmwareRight);

                // The TParamType argument picks which parameter collection (Custom, Memory or
                // Config) the named parameter is read from.
                TBindingTools.BindControl(DataContext , ctrlProdStyle, "StyleID", TParamType.Custom);
                TBindingTools.BindControl(DataContext , ctrlPlusPower, "PowerMatrix", TParamType.Memory);
                TBindingTools.BindControl(DataContext , ctrlHasAutoTelecoil, "HasBuiltInAutoTelecoil", TParamType.Custom);
                // Memory access is bound OneWay, so the control shows the value but selecting an
                // entry does not write back to the instrument.
                TBindingTools.BindControl(DataContext , ctrlMemoryAccess, "MemoryAccessType", TParamType.Custom, BindingMode.OneWay);

                // One call binds the left and right serial number text boxes to the same parameter
                // name.
                TBindingTools.BindControl(DataContext , txtSerialNumLeft, txtSerialNumRight, "SerialNumber");

                TBindingTools.BindControl(DataContext , ctrlVCRange, "VC_Range", TParamType.Config);
                TBindingTools.BindControl(DataContext , ctrlToneReference, "Tone_Reference", TParamType.Config);
                TBindingTools.BindControl(DataContext , ctrlSoftTouchSensitivity, "MemoryTap", TParamType.Config);

                // Time constants have no fixed collection. GetParamType looks the name up on
                // ValidSide's instrument in the order Memory, Config, Custom, and the first match
                // decides.
                TParamType lMemoryTap = GetParamType("TimeConstants");

                // When the name is found in none of the three collections, the time constants
                // control is left without a data binding.
                if (lMemoryTap != TParamType.Undefined)
                {
                    TBindingTools.BindControl(DataContext , ctrlTimeConstants, "TimeConstants", lMemoryTap);
                }
            }
            catch (Exception ex)
            {
                // Show exceptional and get out gracefully...
                MessageBox.Show(String.Format("SetDataBinding(): Failed to set data binding for {0} control. \n\r\n\rException: {1}", Name, ex));
            }
        }

        /// <summary>
        /// Sets the visibility of the elements in the view control depending on the permissions
        /// and the detected instruments.
        /// </summary>
        private void SetControlVisibility()
        {
            // The checks below assume the DataContext is a TFittingViewModel, because they read
            // PermissionTypeList through an as-cast.
            if (DataContext != null)
            {
                // The same variable is used twice. It first holds the visibility for firmware,
                // datalog, VC range, tone reference, soft touch and time constants, and is then
                // reassigned for plus power, auto telecoil and serial number.
                Visibility TargetVisibility = Visibility.Visible;

                //
                // Firmware:
                //
                if ((((DataContext as TFittingViewModel).PermissionTypeList.Contains(TAppPermissionType.Consultation_Fine_Tuning))
                    ||
                    ((DataContext as TFittingViewModel).PermissionTypeList.Contains(TAppPermissionType.Consultation_Direct_Audio_Input)))
                    ||
                    ((DataContext as TFittingViewModel).PermissionTypeList.Contains(TAppPermissionType.Greetings_Fitter_Fine_Tuning))
                    )
                {
                    // Any one of the three consultation or greetings permissions is enough to show
                    // the firmware group.
                    TargetVisibility = Visibility.Visible;
                }
                else
                {
                    TargetVisibility = Visibility.Collapsed;
                }

                // The label and its divider follow the permission result alone. Each side's text
                // box also depends on the detected side.
                lblFirmware.Visibility = TargetVisibility;
                lblFirmwareDiv.Visibility = TargetVisibility;

                // The left text shows unless only the right instrument was detected. With None or
                // Both detected, both sides follow TargetVisibility.
                txtFirmwareLeft.Visibility = DetectedSide != TInstrumentDetectedResults.Right ? TargetVisibility : System.Windows.Visibility.Collapsed;
                txtFirmwareRight.Visibility = DetectedSide != TInstrumentDetectedResults.Left ? TargetVisibility : System.Windows.Visibility.Collapsed;

                //
                // Datalog:
                //
                SetDatalogVisibility(TargetVisibility);

                //
                // VC Range:
                //
                SetVCRangeVisibility(TargetVisibility);

                //
                // Tone Reference:
                //
                SetToneReferenceVisibility(TargetVisibility);

                //
                // Soft Touch Sensitivity:
                //
                SetSoftTouchSensitivityVisibility(TargetVisibility);

                //
                // Time Constants:
                //
                SetTimeConstVisibility(TargetVisibility);

                //
                // Other Configurations: 
                //
                if ((((DataContext as TFittingViewModel).PermissionTypeList.Contains(TAppPermissionType.Fitter_Fine_Tuning))
                    ||
                    ((DataContext as TFittingViewModel).PermissionTypeList.Contains(TAppPermissionType.Fitter_Direct_Audio_Input))
                    ||
                    ((DataContext as TFittingViewModel).PermissionTypeList.Contains(TAppPermissionType.Consultation_Fine_Tuning))
                    ||
                    ((DataContext as TFittingViewModel).PermissionTypeList.Contains(TAppPermissionType.Consultation_Direct_Audio_Input)))
                    ||
                    ((DataContext as TFittingViewModel).PermissionTypeList.Contains(TAppPermissionType.Greetings_Fitter_Fine_Tuning))
                    )
                {
                    // This second set of five permissions is a superset of the firmware set,
                    // adding the two fitter permissions.
                    TargetVisibility = Visibility.Visible;
                }
                else
                {
                    TargetVisibility = Visibility.Collapsed;
                }

                // Collapse side if not detected: 
                ctrlProdStyle.CollapseSide(this.DetectedSide);
                ctrlMemoryAccess.CollapseSide(this.DetectedSide);
                ctrlPlusPower.CollapseSide(this.DetectedSide);
                ctrlHasAutoTelecoil.CollapseSide(this.DetectedSide);

                // Plus power and auto telecoil then also take the broader permission visibility,
                // applied according to the detected side.
                ctrlPlusPower.SetVisibility(this.DetectedSide, TargetVisibility);
                ctrlHasAutoTelecoil.SetVisibility(this.DetectedSide, TargetVisibility);

                // The fitter fine-tuning permission hides the serial number group outright, even
                // though the same permission makes TargetVisibility Visible above.
                if ((DataContext as TFittingViewModel).PermissionTypeList.Contains(TAppPermissionType.Fitter_Fine_Tuning))
                {
                    lblSerialNum.Visibility = Visibility.Collapsed;
                    txtSerialNumLeft.Visibility = Visibility.Collapsed;
                    txtSerialNumRight.Visibility = Visibility.Collapsed;
                }
                else
                {
                    lblSerialNum.Visibility = TargetVisibility;
                    // Each serial number box follows the same side rule as the firmware text
                    // boxes.
                    txtSerialNumLeft.Visibility = DetectedSide != TInstrumentDetectedResults.Right ? TargetVisibility : System.Windows.Visibility.Collapsed;
                    txtSerialNumRight.Visibility = DetectedSide != TInstrumentDetectedResults.Left ? TargetVisibility : System.Windows.Visibility.Collapsed;
                }

                // Fix for grid column positions being left at default locations:
                if (DetectedSide == TInstrumentDetectedResults.Left)
                {
                    // With only the left instrument present, the left button and serial box take
                    // over the right controls' column. For example, if btnResetDatalogRight sits
                    // in column 2, btnResetDatalogLeft moves to column 2. In every other case it
                    // goes to column 3.
                    Grid.SetColumn(btnResetDatalogLeft, Grid.GetColumn(btnResetDatalogRight));
                    Grid.SetColumn(txtSerialNumLeft, Grid.GetColumn(txtSerialNumRight));
                }
                else
                {
                    Grid.SetColumn(btnResetDatalogLeft, Grid.GetColumn(btnResetDatalogRight) + 1);
                    Grid.SetColumn(txtSerialNumLeft, Grid.GetColumn(txtSerialNumRight) + 1);
                }
            }
        }

        /// <summary>
        /// Shows the datalog row for the detected sides and enables the reset buttons only when an
        /// instrument reports datalog support.
        /// </summary>
        private void SetDatalogVisibility(Visibility TargetVisibility = Visibility.Visible)
        {
            // Starts with the label hidden and both buttons disabled, so None, and any side
            // without datalog support, ends up disabled. In the None case the buttons' visibility
            // is not touched.
            lblDatalog.Visibility = Visibility.Collapsed;
            btnResetDatalogLeft.IsEnabled = false;
            btnResetDatalogRight.IsEnabled = false;

            switch (DetectedSide)
            {
                case TInstrumentDetectedResults.None:
                    break;
                case TInstrumentDetectedResults.Left:
                    lblDatalog.Visibility = TargetVisibility;
                    btnResetDatalogLeft.Visibility = TargetVisibility;
                    btnResetDatalogRight.Visibility = Visibility.Collapsed;

                    // Reads HI, so it needs the view model's instrument array to hold an entry at
                    // the left index.
                    if (HI[(int)TSide.Left].IsDatalogSupported)
                    {
                        btnResetDatalogLeft.IsEnabled = true;
                        btnResetDatalogRight.IsEnabled = false;
                    }
                    break;
                case TInstrumentDetectedResults.Right:
                    lblDatalog.Visibility = TargetVisibility;
                    btnResetDatalogLeft.Visibility = Visibility.Collapsed;
                    btnResetDatalogRight.Visibility = TargetVisibility;

                    if (HI[(int)TSide.Right].IsDatalogSupported)
                    {
                        btnResetDatalogLeft.IsEnabled = false;
                        btnResetDatalogRight.IsEnabled = true;
                    }
                    break;
                // In the Both case one supporting instrument is enough to enable both buttons. The
                // click handler then calls ResetDatalog on whichever side's button was pressed.
                case TInstrumentDetectedResults.Both:
                    lblDatalog.Visibility = TargetVisibility;
                    btnResetDatalogLeft.Visibility = TargetVisibility;
                    btnResetDatalogRight.Visibility = TargetVisibility;

                    // Enable whichever is supported:
                    if (HI[(int)TSide.Left].IsDatalogSupported || HI[(int)TSide.Right].IsDatalogSupported)
                    {
                        btnResetDatalogLeft.IsEnabled = true;
                        btnResetDatalogRight.IsEnabled = true;
                    }
                    break;
                // Covers any enum value outside the four named cases by showing and enabling both
                // buttons without checking support.
                default:
                    lblDatalog.Visibility = TargetVisibility;
                    btnResetDatalogLeft.Visibility = TargetVisibility;
                    btnResetDatalogRight.Visibility = TargetVisibility;
                    btnResetDatalogLeft.IsEnabled = true;
                    btnResetDatalogRight.IsEnabled = true;
                    break;
            }
        } // SetDatalogVisibility()

        /// <summary>
        /// Shows the VC range row and enables each side's combo box only where that instrument has
        /// a VC_Range entry in its config parameters.
        /// </summary>
        private void SetVCRangeVisibility(Visibility TargetVisibility = Visibility.Visible)
        {
            lblVCRange.Visibility = TargetVisibility;
            ctrlVCRange.Visibility = TargetVisibility;
            // Both combo boxes start disabled, so None, a missing parameter and the default case
            // all leave them disabled.
            ctrlVCRange.cbxLeft.IsEnabled = false;
            ctrlVCRange.cbxRight.IsEnabled = false;

            switch (DetectedSide)
            {
                case TInstrumentDetectedResults.None:
                    break;
                case TInstrumentDetectedResults.Left:
                    // CollapseSide hides the half of the binaural control for the side that was
                    // not detected.
                    ctrlVCRange.CollapseSide(DetectedSide);

                    // A null lookup result means the instrument has no VC_Range config parameter,
                    // so the left box stays disabled.
                    if(HI[(int)TSide.Left].ParametersConfig["VC_Range"] != null)
                    {
                        ctrlVCRange.cbxLeft.IsEnabled = true;
                        ctrlVCRange.cbxRight.IsEnabled = false;
                    }
                    break;
                case TInstrumentDetectedResults.Right:
                    ctrlVCRange.CollapseSide(DetectedSide);

                    if (HI[(int)TSide.Right].ParametersConfig["VC_Range"] != null)
                    {
                        ctrlVCRange.cbxLeft.IsEnabled = false;
                        ctrlVCRange.cbxRight.IsEnabled = true;
                    }
                    break;
                case TInstrumentDetectedResults.Both:
                    ctrlVCRange.CollapseSide(DetectedSide);

                    // If either instrument has the parameter, both boxes are enabled, even when
                    // the other instrument lacks it.
                    if ((HI[(int)TSide.Left].ParametersConfig["VC_Range"] != null) || (HI[(int)TSide.Right].ParametersConfig["VC_Range"] != null))
                    {
                        ctrlVCRange.cbxLeft.IsEnabled = true;
                        ctrlVCRange.cbxRight.IsEnabled = true;
                    }
                    break;
                default:
                    ctrlVCRange.CollapseSide(DetectedSide);
                    ctrlVCRange.cbxLeft.IsEnabled = false;
                    ctrlVCRange.cbxRight.IsEnabled = false;
                    break;
            }
        } // SetVCRangeVisibility()

        /// <summary>
        /// Uses the same pattern as SetVCRangeVisibility, keyed on the Tone_Reference config
        /// parameter of each detected instrument.
        /// </summary>
        private void SetToneReferenceVisibility(Visibility TargetVisibility = Visibility.Visible)
        {
            lblToneReference.Visibility = TargetVisibility;
            ctrlToneReference.Visibility = TargetVisibility;
            // Disabled first, so only a detected side with the parameter becomes editable.
            ctrlToneReference.cbxLeft.IsEnabled = false;
            ctrlToneReference.cbxRight.IsEnabled = false;

            switch (DetectedSide)
            {
                case TInstrumentDetectedResults.None:
                    break;
                case TInstrumentDetectedResults.Left:
                    ctrlToneReference.CollapseSide(DetectedSide);

                    // A null result leaves the left box disabled even though it is visible.
                    if (HI[(int)TSide.Left].ParametersConfig["Tone_Reference"] != null)
                    {
                        ctrlToneReference.cbxLeft.IsEnabled = true;
                        ctrlToneReference.cbxRight.IsEnabled = false;
                    }
                    break;
                case TInstrumentDetectedResults.Right:
                    ctrlToneReference.CollapseSide(DetectedSide);

                    if (HI[(int)TSide.Right].ParametersConfig["Tone_Reference"] != null)
                    {
                        ctrlToneReference.cbxLeft.IsEnabled = false;
                        ctrlToneReference.cbxRight.IsEnabled = true;
                    }
                    break;
                case TInstrumentDetectedResults.Both:
                    ctrlToneReference.CollapseSide(DetectedSide);

                    // Either instrument having Tone_Reference enables both boxes.
                    if ((HI[(int)TSide.Left].ParametersConfig["Tone_Reference"] != null) || (HI[(int)TSide.Right].ParametersConfig["Tone_Reference"] != null))
                    {
                        ctrlToneReference.cbxLeft.IsEnabled = true;
                        ctrlToneReference.cbxRight.IsEnabled = true;
                    }
                    break;
                default:
                    ctrlToneReference.CollapseSide(DetectedSide);
                    ctrlToneReference.cbxLeft.IsEnabled = false;
                    ctrlToneReference.cbxRight.IsEnabled = false;
                    break;
            }
        } // SetToneReferenceVisibility()

        /// <summary>
        /// Uses the same pattern as the VC range helper, keyed on the MemoryTap config parameter,
        /// which is the parameter bound to the soft touch control.
        /// </summary>
        private void SetSoftTouchSensitivityVisibility(Visibility TargetVisibility = Visibility.Visible)
        {
            lblSoftTouchSensitivity.Visibility = TargetVisibility;
            ctrlSoftTouchSensitivity.Visibility = TargetVisibility;
            // Disabled first, so None and a missing MemoryTap leave both boxes disabled.
            ctrlSoftTouchSensitivity.cbxLeft.IsEnabled = false;
            ctrlSoftTouchSensitivity.cbxRight.IsEnabled = false;

            switch (DetectedSide)
            {
                case TInstrumentDetectedResults.None:
                    break;
                case TInstrumentDetectedResults.Left:
                    ctrlSoftTouchSensitivity.CollapseSide(DetectedSide);

                    // Only the config collection is checked here, which matches the Config type
                    // used when the control is bound.
                    if (HI[(int)TSide.Left].ParametersConfig["MemoryTap"] != null)
                    {
                        ctrlSoftTouchSensitivity.cbxLeft.IsEnabled = true;
                        ctrlSoftTouchSensitivity.cbxRight.IsEnabled = false;
                    }
                    break;
                case TInstrumentDetectedResults.Right:
                    ctrlSoftTouchSensitivity.CollapseSide(DetectedSide);

                    if (HI[(int)TSide.Right].ParametersConfig["MemoryTap"] != null)
                    {
                        ctrlSoftTouchSensitivity.cbxLeft.IsEnabled = false;
                        ctrlSoftTouchSensitivity.cbxRight.IsEnabled = true;
                    }
                    break;
                case TInstrumentDetectedResults.Both:
                    ctrlSoftTouchSensitivity.CollapseSide(DetectedSide);

                    // Either instrument having MemoryTap enables both boxes.
                    if ((HI[(int)TSide.Left].ParametersConfig["MemoryTap"] != null) || (HI[(int)TSide.Right].ParametersConfig["MemoryTap"] != null))
                    {
                        ctrlSoftTouchSensitivity.cbxLeft.IsEnabled = true;
                        ctrlSoftTouchSensitivity.cbxRight.IsEnabled = true;
                    }
                    break;
                default:
                    ctrlSoftTouchSensitivity.CollapseSide(DetectedSide);
                    ctrlSoftTouchSensitivity.cbxLeft.IsEnabled = false;
                    ctrlSoftTouchSensitivity.cbxRight.IsEnabled = false;
                    break;
            }
        } // SetSoftTouchSensitivityVisibility()

        /// <summary>
        /// Uses the same pattern as the other helpers, but the time constants parameter may live in
        /// different collections, so its presence is tested through ParamExists.
        /// </summary>
        private void SetTimeConstVisibility(Visibility TargetVisibility = Visibility.Visible)
        {
            lblTimeConstants.Visibility = TargetVisibility;
            ctrlTimeConstants.Visibility = TargetVisibility;
            // Disabled first, so an unbound or missing time constants parameter stays disabled.
            ctrlTimeConstants.cbxLeft.IsEnabled = false;
            ctrlTimeConstants.cbxRight.IsEnabled = false;

            switch (DetectedSide)
            {
                case TInstrumentDetectedResults.None:
                    break;
                case TInstrumentDetectedResults.Left:
                    ctrlTimeConstants.CollapseSide(DetectedSide);

                    // ParamExists picks the collection from ValidSide and then checks the left
                    // instrument in that collection.
                    if (ParamExists(TSide.Left, "TimeConstants"))
                    {
                        ctrlTimeConstants.cbxLeft.IsEnabled = true;
                        ctrlTimeConstants.cbxRight.IsEnabled = false;
                    }
                    break;
                case TInstrumentDetectedResults.Right:
                    ctrlTimeConstants.CollapseSide(DetectedSide);

                    if (ParamExists(TSide.Right, "TimeConstants"))
                    {
                        ctrlTimeConstants.cbxLeft.IsEnabled = false;
                        ctrlTimeConstants.cbxRight.IsEnabled = true;
                    }
                    break;
                case TInstrumentDetectedResults.Both:
                    ctrlTimeConstants.CollapseSide(DetectedSide);

                    // Either side having the parameter enables both boxes.
                    if (ParamExists(TSide.Left, "TimeConstants") || ParamExists(TSide.Right, "TimeConstants"))
                    {
                        ctrlTimeConstants.cbxLeft.IsEnabled = true;
                        ctrlTimeConstants.cbxRight.IsEnabled = true;
                    }
                    break;
                default:
                    ctrlTimeConstants.CollapseSide(DetectedSide);
                    ctrlTimeConstants.cbxLeft.IsEnabled = false;
                    ctrlTimeConstants.cbxRight.IsEnabled = false;
                    break;
            }
        } // SetTimeConstVisibility()

        #endregion // Misc Methods

        #region Binding Methods / Handlers

        /// <summary>
        /// Writes the firmware version of each detected instrument into the given elements.
        /// </summary>
        public void GetFirmware(TextBlock elementLeft, TextBlock elementRight)
        {
            // Writes "major.minor" for each detected side. For example, FirmwareMajor 3 and
            // FirmwareMinor 12 give "3.12". With None detected, neither text is changed.
            if(DetectedSide == TInstrumentDetectedResults.Left || DetectedSide == TInstrumentDetectedResults.Both)
                elementLeft.Text = String.Format("{0}.{1}" , HI[(int)TSide.Left ].Circuit.FirmwareMajor, HI[(int)TSide.Left ].Circuit.FirmwareMinor);

            if(DetectedSide == TInstrumentDetectedResults.Right || DetectedSide == TInstrumentDetectedResults.Both)
                elementRight.Text = String.Format("{0}.{1}", HI[(int)TSide.Right].Circuit.FirmwareMajor, HI[(int)TSide.Right].Circuit.FirmwareMinor);
        }


        /// <summary>
        /// Binds the product style combo box list. This is same called from the view model
        /// after a SwitchProduct to update the display names.
        /// </summary>
        public void BindControlProdStyleList(object aDataContext, ucBinauralComboBox element)
        {
            // Left tries to bind for LeftInstrument or BothInstruments
            if (DetectedSide == TInstrumentDetectedResults.Left || DetectedSide == TInstrumentDetectedResults.Both)
            {
                // The instrument custom parameters style binding
                Binding styleListBinding = TBindingTools.GetInstrumentParamBinding("InstrumentStyleList.DisplayNames", (int)TSide.Left, BindingMode.OneWay);
                // Items come OneWay from the left instrument's style list display names, so the
                // list refreshes when those names change.
                element.cbxLeft.SetBinding(ComboBox.ItemsSourceProperty, styleListBinding);

                // The instrument custom parameters style binding
                Binding styleBinding = TBindingTools.GetInstrumentParamBinding("Style", (int)TSide.Left, BindingMode.TwoWay);
                // SelectedIndex is bound TwoWay to Style, so the chosen position in the list is
                // written back as the left instrument's style value.
                element.cbxLeft.SetBinding(ComboBox.SelectedIndexProperty, styleBinding);
            }

            // Right tries to bind for RightInstrument or BothInstruments
            if (DetectedSide == TInstrumentDetectedResults.Right || DetectedSide == TInstrumentDetectedResults.Both)
            {
                // The instrument custom parameters style binding
                Binding styleListBinding = TBindingTools.GetInstrumentParamBinding("InstrumentStyleList.DisplayNames", (int)TSide.Right, BindingMode.OneWay);
                // Same item-source binding for the right instrument's style list display names.
                element.cbxRight.SetBinding(ComboBox.ItemsSourceProperty, styleListBinding);
                
                // The instrument custom parameters style binding
                Binding styleBinding = TBindingTools.GetInstrumentParamBinding("Style", (int)TSide.Right, BindingMode.TwoWay);
                // Same TwoWay SelectedIndex binding for the right instrument's style.
                element.cbxRight.SetBinding(ComboBox.SelectedIndexProperty, styleBinding);
            }
        }

        /// <summary>
        /// Resets the selected instrument to its default state (per the settings menenu in demo mode).
        /// </summary>
        private void btnDefaultActiveMem_Click(object sender, RoutedEventArgs e)
        {
            //
            // Call thru the instrument and set it to a the memory stored default: 
            //
            if (DataContext != null)
            {
                // The side comes from the button's Name: any name containing "Left" means Left,
                // and every other name means Right.
                TSide side = ((sender as Button).Name.Contains("Left")) ? TSide.Left : TSide.Right;
                // A name containing "Shipping" restores the shipping defaults. Any other name
                // passes None.
                TInstrumentDefaultsType aDefaultType = (((sender as Button).Name.Contains("Shipping")) ? TInstrumentDefaultsType.Shipping : TInstrumentDefaultsType.None);

                switch (side)
                {
                    case TSide.Left:
                        // Defaults the left instrument's active memory, passing in its own memory
                        // parameter set.
                        HI[(int)TSide.Left].DefaultActiveMemory(HI[(int)TSide.Left].ParametersMemory, aDefaultType);
                        break;
                    case TSide.Right:
                        HI[(int)TSide.Right].DefaultActiveMemory(HI[(int)TSide.Right].ParametersMemory, aDefaultType);
                        break;
                }
            }
        }


        /// <summary>
        /// Offers the products in ucSwitchProduct, in a dialog of its own.
        /// </summary>
        private void btnSwitchProduct_Click(object sender, RoutedEventArgs e)
        {
            // Lists every TProductID value once. Distinct drops repeats that Enum.GetValues
            // returns for enum names sharing the same underlying value.
            ucSwitchProduct ctrlSwitchProduct = new ucSwitchProduct();
            ctrlSwitchProduct.cbxProduct.ItemsSource = Enum.GetValues(typeof(TProductID)).Cast<TProductID>().Distinct();
            // The handler is attached before ShowDialog, because ShowDialog blocks until the
            // dialog window is closed, which the handler does itself.
            ctrlSwitchProduct.AddHandler(ucSwitchProduct.SwitchProductEvent, new ucSwitchProduct.SwitchProductRoutedEventHandler(ctrlSwitchProduct_SwitchProduct));
            // Owner ties the modal dialog to this control's window, and the dialog title reuses
            // the text of the switch product label.
            new Window() { Content = ctrlSwitchProduct, Title = lblSwitchProduct.Text, SizeToContent = SizeToContent.WidthAndHeight, Owner = Window.GetWindow(this) }.ShowDialog();
        }

        /// <summary>
        /// The chosen product is simulated on each detected side (simulation only), then the product
        /// style list is bound again for its display names.
        /// </summary>
        private void ctrlSwitchProduct_SwitchProduct(object sender, ucSwitchProduct.SwitchProductRoutedEventArgs e)
        {
            // Closes the dialog first, so ShowDialog in the click handler returns even when the
            // fitting is not a simulation.
            Window.GetWindow((DependencyObject)sender).Close();
            TFittingViewModel lFittingViewModel = DataContext as TFittingViewModel;
            // Product switching takes effect only in simulation. In any other case the choice is
            // discarded after the dialog closes.
            if (lFittingViewModel != null && lFittingViewModel.Fitting.IsSimulation)
            {
                // Sets each side that is not excluded: Left-only sets left, Right-only sets right,
                // and None or Both set both.
                if (DetectedSide != TInstrumentDetectedResults.Right)
                    lFittingViewModel.Fitting.SelectedProductIDLeft = e.ProductID;
                if (DetectedSide != TInstrumentDetectedResults.Left)
                    lFittingViewModel.Fitting.SelectedProductIDRight = e.ProductID;
                // Rebuilds the simulated instruments, so the style list is rebound afterwards to
                // pick up the new product's display names.
                lFittingViewModel.cmdSimulateInstrument(false);
                BindControlProdStyleList(DataContext, ctrlProdStyle);
            }
        }

        /// <summary>
        /// Event Handler for onclick of the reset datalog. 
        /// </summary>
        private void btnResetDatalog_Click(object sender, RoutedEventArgs e)
        {
            if (DataContext != null)
            {
                // Selects the side the same way btnDefaultActiveMem_Click does: a name containing
                // "Left" means Left, anything else means Right.
                switch (((sender as Button).Name.Contains("Left")) ? TSide.Left : TSide.Right)
                {
                    case TSide.Left:
                        // Calls the left instrument's circuit directly. The button is enabled only
                        // when SetDatalogVisibility found datalog support.
                        HI[(int)TSide.Left].Circuit.ResetDatalog();
                        break;
                    case TSide.Right:
                        HI[(int)TSide.Right].Circuit.ResetDatalog();
                        break;
                }
            }
        }
        #endregion // Binding Methods / Handlers

        #region Misc Helper Functions

        /// <summary>
        /// Finds which parameter collection of the ValidSide instrument holds aParamName, checking
        /// Memory, then Config, then Custom. For example, a name present in both Config and Custom
        /// returns Config.
        /// </summary>
        private TParamType GetParamType(string aParamName)
        {
            if (HI[(int)ValidSide].ParametersMemory[aParamName] != null)
            {
                return TParamType.Memory;
            }
            else if (HI[(int)ValidSide].ParametersConfig[aParamName] != null)
            {
                return TParamType.Config;
            }
            else if (HI[(int)ValidSide].ParametersCustom[aParamName] != null)
            {
                return TParamType.Custom;
            }

            // Returned when none of the three collections has the name. Callers treat this as the
            // parameter being absent.
            return TParamType.Undefined;
        }

        /// <summary>
        /// Tells whether aSide's instrument has aParamName in the collection chosen from the
        /// ValidSide instrument, so both sides are checked against one reference layout.
        /// </summary>
        private Boolean ParamExists(TSide aSide, string aParamName)
        {
            bool lResult = false;

            // If the reference instrument lacks the parameter, the result is false for every side,
            // without looking at aSide.
            TParamType lMemoryTap = GetParamType(aParamName);

            if (lMemoryTap != TParamType.Undefined)
            {
                // Only Config and Memory are checked here. A Custom result falls through, and
                // lResult stays false.
                switch (lMemoryTap)
                {
                    case TParamType.Config:
                        // For example, if ValidSide has TimeConstants in Config, then Right
                        // returns true only when Right's Config also contains TimeConstants.
                        if (HI[(int)aSide].ParametersConfig[aParamName] != null)
                        {
                            lResult = true;
                        }
                        break;
                    case TParamType.Memory:
                        if (HI[(int)aSide].ParametersMemory[aParamName] != null)
                        {
                            lResult = true;
                        }
                        break;
                }
            }

            return lResult;
        }

        #endregion Misc Helper Functions
    }
}
