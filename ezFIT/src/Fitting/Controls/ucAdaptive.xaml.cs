/*
 * Shows the adaptive feedback canceller, adaptive noise reduction and adaptive directionality
 * settings for the detected hearing instruments, with a polar plot image beside the directionality
 * choice. The constructor binds the noise reduction and directionality controls to local display
 * lists. Each time a non-null DataContext arrives, the controls are bound to named instrument
 * parameters and then shown or collapsed. Visibility depends on which side was detected and on
 * whether that instrument's parameter exists and has IsVisible set. DetectedSide, HI and ValidSide
 * are read from the TFittingViewModel on every access, so visibility follows the current fitting
 * rather than a snapshot.
 */
using System;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media.Imaging;
using System.Windows.Data;
using JALTENIX.App.Localization;
using JALTENIX.App.Types;
using JALTENIX.App.ViewModel;
using JALTENIX.Instrument.Circuit;
using ezFIT.Tools;

namespace ezFIT.Fitting.Controls
{
	/// <summary>
	/// Interaction logic for ucAdaptive.xaml
	/// </summary>
    public partial class ucAdaptive : UserControl
	{
        /// <summary>
        /// Information related to the Detected Side
        /// </summary>
	    public TInstrumentDetectedResults DetectedSide
        { 
            // Refreshes _DetectedSide from the view model whenever the DataContext is a
            // TFittingViewModel. Otherwise it returns the last cached value, which starts as None,
            // so the visibility switches fall through to their collapsed paths.
            get
            {
                // Return the DATA from the DataContext
                if (DataContext != null && DataContext is TFittingViewModel)
                {
                    try
                    {
                        // Any exception while reading Fitting.DetectedResults is caught below, so
                        // the getter still returns the previously cached side after the message
                        // box.
                        _DetectedSide = ((TFittingViewModel)DataContext).Fitting.DetectedResults;

                    }
                    catch (Exception ex)
                    {
                        MessageBox.Show(String.Format("get_DetectedSide(): Failed to set DetectedSide for {0} control. \n\rException: {1}", Name, ex));
                    }
                }
                
                // The visibility methods switch on this value and map Left to HI[0] and Right to
                // HI[1].
                return _DetectedSide; 
            } 
        }

        /// <summary>
        /// Information related to the HI array
        /// </summary>
        public THearingInstrument[] HI
        {   
            // Unlike DetectedSide there is no try/catch, so an exception reading
            // Fitting.Instruments reaches the caller. _HI stays null until a TFittingViewModel
            // DataContext is seen, yet the visibility methods index HI[0] and HI[1] whenever a
            // side is detected.
            get
            {
                // Return the DATA from the DataContext
                if (DataContext != null && DataContext is TFittingViewModel)
                {
                    _HI = ((TFittingViewModel)DataContext).Fitting.Instruments;
                }
                
                return _HI; 
            }
        }

        /// <summary>
        /// Information related to the valid side
        /// </summary>
	    public TSide ValidSide
	    {
	        // Nothing is cached here, and without a view model the result falls back to Left. The
	        // feedback canceller logic casts this value to int and uses it directly as an HI
	        // index.
	        get
	        {
	            var fValidSide = TSide.Left;
	            if (DataContext != null && DataContext is TFittingViewModel)
	            {
	                fValidSide = ((TFittingViewModel) DataContext).GetValidSide();
	            }
	            return fValidSide;
	        }
	    }

        /// <summary>
        /// Local copy of the Simulated values for adaptive NR
        /// </summary>
        private TSimulationData SimulatedAdaptiveNR = new TSimulationData
            {
                    DisplayValues = new System.Collections.ObjectModel.ObservableCollection<string>
                       { 
                            JALTENIX.App.Localization.Resources.rsOff,
                            String.Format("{0} (7 dB)", JALTENIX.App.Localization.Resources.rsLow),
                            String.Format("{0} (10 dB)", JALTENIX.App.Localization.Resources.rsMedium), 
                            String.Format("{0} (13 dB)", JALTENIX.App.Localization.Resources.rsHigh),
                            String.Format("{0} (17 dB)", JALTENIX.App.Localization.Resources.rsMaximum)
                       }
            };

        /// <summary>
        /// Local copy of the Simulated values for Adaptive directionality
        /// </summary>
        private TSimulationData SimulatedAdaptiveDir = new TSimulationData
        {
            DisplayValues = new System.Collections.ObjectModel.ObservableCollection<string>
                       { 
                            String.Format("{0} ({1})", JALTENIX.App.Localization.Resources.rsOff, JALTENIX.App.Localization.Resources.rsFixedPattern),
                            String.Format("{0}", JALTENIX.App.Localization.Resources.rsCardioid),
                            String.Format("{0}", JALTENIX.App.Localization.Resources.rsSuperCardioid), 
                            String.Format("{0}", JALTENIX.App.Localization.Resources.rsHyperCardioid)
                       }
        };

        /// <summary>
        /// Local copy of the detected side used for the control
        /// </summary>
        private TInstrumentDetectedResults _DetectedSide = TInstrumentDetectedResults.None;
        
        /// <summary>
        /// Local copy of the hearing instruments array
        /// </summary>
        private THearingInstrument[] _HI = null;

        /// <summary>
        /// InitializeComponent must run first because it creates the named controls that
        /// PopulateElements binds.
        /// </summary>
        public ucAdaptive()
		{
			InitializeComponent();
            // The simulation bindings are set once and do not depend on the DataContext, unlike
            // the parameter bindings made in SetDataBinding.
            PopulateElements();
		}

        /// <summary>
        /// Binds only the noise reduction and directionality controls to their display lists. The
        /// list entries are positional: for example, index 3 of SimulatedAdaptiveDir is the
        /// hyper-cardioid entry, which SelectPolarPlot also maps to index 3.
        /// </summary>
        private void PopulateElements()
        {
            TBindingTools.BindControlForSimulation(AdaptNoiseReduction, SimulatedAdaptiveNR);
            TBindingTools.BindControlForSimulation(ctrlAdaptiveDir, SimulatedAdaptiveDir);
        }

        /// <summary>
        /// Runs when the control is loaded, independent of any DataContext change.
        /// </summary>
        private void UserControl_Loaded(object sender, RoutedEventArgs e)
        {
            // Set the focus on the first control
            ctrlAdaptFeedbackCanceller.Focus();
        }

        private void UserControl_DataContextChanged(object sender, System.Windows.DependencyPropertyChangedEventArgs e)
        {
            // A DataContext cleared to null leaves the existing bindings and visibility untouched.
            if (DataContext != null)
            {
                // Bindings are made before visibility is decided. The two steps have separate
                // try/catch blocks, so a binding failure does not stop the visibility update.
                SetDataBinding();
                SetControlsVisibility();
            }
        }

        /// <summary>
        /// Sets the data bindings for the controls
        /// </summary>
        private void SetDataBinding()
        {
            try
            {
                // The parameter name and TParamType select the same collection the visibility code
                // checks later: Memory for FBC_Enable and Noise_Reduction, Config for AD_Sens, and
                // Custom for AdaptiveDir.
                TBindingTools.BindControl(DataContext, ctrlAdaptFeedbackCanceller, "FBC_Enable",TParamType.Memory);
                TBindingTools.BindControl(DataContext, AdaptNoiseReduction, "Noise_Reduction", TParamType.Memory);
                TBindingTools.BindControl(DataContext, ctrlAdaptiveDirSens, "AD_Sens", TParamType.Config);
                // AdaptiveDir is bound OneWay, so selections in ctrlAdaptiveDir are not written
                // back to the parameter through this binding.
                TBindingTools.BindControl(DataContext, ctrlAdaptiveDir,    "AdaptiveDir",TParamType.Custom, BindingMode.OneWay);

            }
            catch (Exception ex)
            {
                MessageBox.Show(String.Format("SetDataBinding(): Failed to set data binding for {0} control. \n\r\n\rException: {1}", Name, ex));
            }
        }

        /// <summary>
        /// Sets the visibility of the control elements
        /// </summary>
        private void SetControlsVisibility()
        {
            // All three steps share one try block, so an exception in an earlier step skips the
            // later ones and leaves their controls in their previous state.
            try
            {
                // Directionality runs first. Its helper calls SetControlVisibility for the AD_Sens
                // sensitivity row, which is separate from the other two groups.
                SetAdaptiveDirectionalityVisibilityDetected();
                SetAdaptFeedbackCancellerVisibilityDetected();
                SetAdaptNoiseReductionVisibilityDetected();
            }
            catch (Exception ex)
            {
                MessageBox.Show(String.Format("SetControlsVisibility(): Failed to set visibility for elements in {0} control. {1}", Name, ex));
            }
        }

        /// <summary>
        /// This will set the control visibility, given a label and a control (the button is optional parameter, but can be used as well)
        /// </summary>
        /// <param name="aLabel">Label</param>
        /// <param name="aControl">Control</param>
        /// <param name="aParam">Parameter</param>
        /// <param name="aButton">Optional Button</param>
        private void SetControlVisibility(TextBlock aLabel, UserControl aControl, TParameter aParam, Button aButton = null)
        {
            //Collapse the label and the control we're checking
            if (aLabel != null) aLabel.Visibility = Visibility.Collapsed;
            // Everything is collapsed first, so a null parameter or one with IsVisible false
            // leaves the label, button and control hidden. Only a non-null, visible parameter
            // turns them back on.
            if (aButton != null) aButton.Visibility = Visibility.Collapsed;
            if (aControl != null) aControl.Visibility = Visibility.Collapsed;

            //Check to see if the param is available
            if (aParam != null && aParam.IsVisible)
            {
                if (aLabel != null)   aLabel.Visibility = Visibility.Visible;
                if (aButton != null) aButton.Visibility = Visibility.Visible;
                if (aControl != null) aControl.Visibility = Visibility.Visible;
            }
        }

        /// <summary>
        /// Sets the Visibility of the Adaptive NR Control
        /// </summary>
        private void SetAdaptNoiseReductionVisibilityDetected()
        {
            // For Both, visibility follows the left instrument's Noise_Reduction parameter only.
            // None and any other value pass null, which collapses the row.
            switch (DetectedSide)
            {
                case TInstrumentDetectedResults.Left:
                case TInstrumentDetectedResults.Both:
                    SetControlVisibility(lblAdaptiveNoiseReduction, AdaptNoiseReduction,HI[0].ParametersMemory["Noise_Reduction"]);
                    break;
                case TInstrumentDetectedResults.Right:
                    SetControlVisibility(lblAdaptiveNoiseReduction, AdaptNoiseReduction,HI[1].ParametersMemory["Noise_Reduction"]);
                    break;
                default:
                    //default to not detected
                    SetControlVisibility(lblAdaptiveNoiseReduction, AdaptNoiseReduction, null);
                    break;
            }

            // Runs after the row's visibility is set, and hides the per-side part of the control
            // according to the detected side.
            AdaptNoiseReduction.CollapseSide(DetectedSide);
        }

        /// <summary>
        /// Sets the visibility of the controls
        /// </summary>
        private void SetAdaptFeedbackCancellerVisibilityDetected()
        {
            // Both sides and the label are reset to collapsed before the switch, so every path
            // that does not explicitly show them leaves them hidden.
            ctrlAdaptFeedbackCanceller.SetVisibility(TInstrumentDetectedResults.Both, Visibility.Collapsed);
            lblAdaptiveFeedbackCanceller.Visibility = Visibility.Collapsed;
            switch (DetectedSide)
            {
                case TInstrumentDetectedResults.None:
                    break;
                case TInstrumentDetectedResults.Left:
                    // Left and Right each show only their own side of the control, and only when
                    // that instrument's FBC_Enable exists and is visible.
                    if (HI[0].ParametersMemory["FBC_Enable"] != null)
                    {
                        if (HI[0].ParametersMemory["FBC_Enable"].IsVisible)
                        {
                            lblAdaptiveFeedbackCanceller.Visibility = Visibility.Visible;
                            ctrlAdaptFeedbackCanceller.SetVisibility(TInstrumentDetectedResults.Left, Visibility.Visible);
                        }
                    }
                    break;
                case TInstrumentDetectedResults.Right:
                       if (HI[1].ParametersMemory["FBC_Enable"] != null)
                       { 
                           if (HI[1].ParametersMemory["FBC_Enable"].IsVisible)
                            {
                                lblAdaptiveFeedbackCanceller.Visibility = Visibility.Visible;
                                ctrlAdaptFeedbackCanceller.SetVisibility(TInstrumentDetectedResults.Right, Visibility.Visible);
                            }
                        }
                    break;
                case TInstrumentDetectedResults.Both:
                    // The outer test passes if either instrument has FBC_Enable, but the inner
                    // test decides from the ValidSide instrument alone. For example, with
                    // ValidSide Right and HI[1] lacking FBC_Enable, the row stays collapsed even
                    // if HI[0] has a visible one.
                    if ((HI[0].ParametersMemory["FBC_Enable"] != null) || (HI[1].ParametersMemory["FBC_Enable"] != null))
                    {
                        if (HI[(int)ValidSide].ParametersMemory["FBC_Enable"] != null && HI[(int)ValidSide].ParametersMemory["FBC_Enable"].IsVisible)
                        {
                            ctrlAdaptFeedbackCanceller.SetVisibility(TInstrumentDetectedResults.Both, Visibility.Visible);
                            lblAdaptiveFeedbackCanceller.Visibility = Visibility.Visible;
                        }
                    }
                      break;
                   }


            // Applied after the switch, so it has the last word over the per-side visibility set
            // above.
            ctrlAdaptFeedbackCanceller.CollapseSide(DetectedSide);
        }

        /// <summary>
        /// Sets the visibility of the controls
        /// </summary>
        private void SetAdaptiveDirectionalityVisibilityDetected()
        {
            // Starts from everything collapsed. Only the Visible calls in the cases below bring
            // the directionality group back.
            SetAdaptiveDirectionalityVisibility(Visibility.Collapsed);
            switch (DetectedSide)
            {
                case TInstrumentDetectedResults.None:
                    break;
                case TInstrumentDetectedResults.Left:
                    if (HI[0].ParametersCustom["AdaptiveDir"] != null)
                    {
                        if (HI[0].ParametersCustom["AdaptiveDir"].IsVisible)
                        {
                            SetAdaptiveDirectionalityVisibility(Visibility.Visible);
                        }
                    }
                    break;
                case TInstrumentDetectedResults.Right:
                    if (HI[1].ParametersCustom["AdaptiveDir"] != null)
                    { 
                        if (HI[1].ParametersCustom["AdaptiveDir"].IsVisible)
                        { 
                            SetAdaptiveDirectionalityVisibility(Visibility.Visible);
                        }
                    }
                    break;
                case TInstrumentDetectedResults.Both:
                    // For Both, the outer test accepts either instrument, but only HI[0]'s
                    // AdaptiveDir decides visibility. This differs from the feedback canceller,
                    // which uses ValidSide.
                    if ((HI[0].ParametersCustom["AdaptiveDir"] != null) || (HI[1].ParametersCustom["AdaptiveDir"] != null))
                    { 
                        if (HI[0].ParametersCustom["AdaptiveDir"] != null && HI[0].ParametersCustom["AdaptiveDir"].IsVisible)
                        { 
                           SetAdaptiveDirectionalityVisibility(Visibility.Visible);
                        }
                    }
                    break;
                    }

            // Both directionality controls get the same side collapse after the group's visibility
            // is decided.
            ctrlAdaptiveDir.CollapseSide(DetectedSide);
            ctrlAdaptiveDirSens.CollapseSide(DetectedSide);
        }

        /// <summary>
        /// Sets the visibility of the adaptive directionality controls
        /// </summary>
        /// <param name="aVisibility"></param>
        private void SetAdaptiveDirectionalityVisibility(Visibility aVisibility)
        {
            // Applies one visibility to the whole directionality group, including the info button
            // and both polar plots. The switch below then refines the plots and the sensitivity
            // row for the detected side.
            lblAdaptiveDirSensibility.Visibility     = aVisibility;
            lblAdaptiveDir.Visibility                = aVisibility;
            btnAdaptiveDirInfo.Visibility            = aVisibility;
            ctrlAdaptiveDir.Visibility               = aVisibility;
            ctrlAdaptiveDirSens.Visibility           = aVisibility;
            imgPolarPlotLeft.Visibility              = aVisibility;
            imgPolarPlotRight.Visibility             = aVisibility;

            // Restores the right plot's column and margin on every call. Without this, a Right
            // detection that moved the plot into the left plot's place would leave it there for a
            // later Both detection.
            Grid.SetColumn(imgPolarPlotRight, 2);
            imgPolarPlotRight.Margin = new Thickness(0, 0, 22, 0);
            
            switch (DetectedSide)
            {
                case TInstrumentDetectedResults.Left:
                    //Set for Left (row 1 col 1), and hide the right
                    imgPolarPlotLeft.Visibility = aVisibility;
                    imgPolarPlotRight.Visibility = Visibility.Collapsed;
                    // SetControlVisibility overrides the sensitivity label and control set above,
                    // using the left instrument's AD_Sens config parameter.
                    SetControlVisibility(lblAdaptiveDirSensibility, ctrlAdaptiveDirSens, HI[0].ParametersConfig["AD_Sens"]);
                    break;
                case TInstrumentDetectedResults.Right:
                    //Set for right (row 1, col 1) then hide the left
                    imgPolarPlotLeft.Visibility  = Visibility.Collapsed;
                    imgPolarPlotRight.Visibility = aVisibility;
                    SetControlVisibility(lblAdaptiveDirSensibility, ctrlAdaptiveDirSens, HI[1].ParametersConfig["AD_Sens"]);

                    //Move the right polar plot to the position of the left one
                    Grid.SetColumn(imgPolarPlotRight, Grid.GetColumn(imgPolarPlotLeft));
                    // Copying the margin as well as the column makes the right plot occupy exactly
                    // the left plot's place when only the right side is detected.
                    imgPolarPlotRight.Margin = imgPolarPlotLeft.Margin;

                    break;
                // Both, None and any other value show both plots and take the sensitivity
                // visibility from HI[0].
                case TInstrumentDetectedResults.Both:
                default:
                    //update to BiNax by default
                    imgPolarPlotLeft.Visibility = aVisibility;
                    imgPolarPlotRight.Visibility = aVisibility;
                    SetControlVisibility(lblAdaptiveDirSensibility, ctrlAdaptiveDirSens, HI[0].ParametersConfig["AD_Sens"]);
                    break;
            }

        }

        #region "Adaptive Directionality Polar Plot Updates"

        /// <summary>
        /// Handles the index changed event - Left - to update the image
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void ctrlAdaptiveDir_OnSelectionChangedLeft(object sender, RoutedEventArgs e)
        {
            // Each side's selection updates only that side's plot image.
            SelectPolarPlot(TSide.Left, ctrlAdaptiveDir.SelectedIndexLeft);
        }

        /// <summary>
        /// Handles the index changed event - Right - to update the image
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void ctrlAdaptiveDir_OnSelectionChangedRight(object sender, RoutedEventArgs e)
        {
            // Mirrors the left handler, but uses the right selection index and the right plot.
            SelectPolarPlot(TSide.Right, ctrlAdaptiveDir.SelectedIndexRight);
        }

        /// <summary>
        /// Selects the polar plot based upon  an index (enum)
        /// </summary>
        /// <param name="aSide"></param>
        /// <param name="idx"></param>
        private void SelectPolarPlot(TSide aSide, int idx)
        {
            // Indexes follow the order of SimulatedAdaptiveDir: 0 Off (fixed pattern), 1 cardioid,
            // 2 super-cardioid, 3 hyper-cardioid. Any other index, such as -1 when nothing is
            // selected, falls back to the omnidirectional image.
            switch (idx)
            {
                case 0: //OMNI   
                    UpdatePolarPlotImage(aSide, "/ezFIT;component/images/objects/PolarPlot-OmniDirectional.png");
                    break;
                case 1: //CARDIOID 
                    UpdatePolarPlotImage(aSide, "/ezFIT;component/images/objects/PolarPlot-Cardioid.png");
                    break;
                case 2: //SUPER-CARDIOID 
                    UpdatePolarPlotImage(aSide, "/ezFIT;component/images/objects/PolarPlot-SuperCardioid.png");
                    break;
                case 3:  //HYPER-CARDIOID
                    UpdatePolarPlotImage(aSide, "/ezFIT;component/images/objects/PolarPlot-HyperCardioid.png");
                    break;
                default:  //OMNI
                    UpdatePolarPlotImage(aSide, "/ezFIT;component/images/objects/PolarPlot-OmniDirectional.png");
                   
                    break;
            }
        }

        /// <summary>
        /// Updates the polar plot image with the path for the image
        /// </summary>
        /// <param name="aSide"></param>
        /// <param name="imgpath"></param>
        private void UpdatePolarPlotImage(TSide aSide, string imgpath)
        {
            //Load the selected image
            var fRelitiveUri = new Uri(imgpath, UriKind.RelativeOrAbsolute);
            // The path uses the WPF pack component syntax, so the image is loaded as a resource
            // embedded in the ezFIT assembly. A new BitmapImage is built on every selection
            // change.
            var fNewImgSrc   = new BitmapImage(fRelitiveUri);

            // Only Left and Right have an image to update; any other TSide value leaves both plots
            // unchanged.
            switch (aSide)
            {
                case TSide.Left:
                    imgPolarPlotLeft.Source = fNewImgSrc;
                    break;
                case TSide.Right:
                    imgPolarPlotRight.Source = fNewImgSrc;
                    break;
            }
        }

        #endregion

    }
}
