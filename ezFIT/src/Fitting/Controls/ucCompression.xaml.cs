/*
 * Code-behind for a WPF panel that adjusts per-channel compression parameters (Ratio, TK, MPO,
 * ExpTK, ExpRatio, LLGain) of the hearing instruments held by a TFittingViewModel set as
 * DataContext. GetParamCategoryName maps the entry selected in lstParamSelector to a category key.
 * GetParamList gives that key's channel count on the valid side, and the count drives both which
 * spinners are bound (BindControlsAll) and which are shown (SetControlsVisibility). Spinner clicks
 * and the group Up/Down buttons step memory parameters on the left, right or both instruments
 * according to ActiveHI, with Ratio and MPO reversed when IsSpinnerAffectingCurvesDirectly is
 * true. With no instrument circuit, or once DataContext is cleared, the spinners are bound instead
 * to local TSimulationData lists, and the click handlers step those lists. The view-model
 * properties are re-read on each get while DataContext is a TFittingViewModel, and most handlers
 * need an item selected in lstParamSelector.
 */
using System;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using JALTENIX.App.Types;
using JALTENIX.Instrument.Circuit;
using JALTENIX.App.Localization;
using ezFIT.Tools;
using JALTENIX.App.ViewModel;
using JALTENIX.Fitting;

namespace ezFIT.Fitting.Controls
{
    public partial class ucCompression : UserControl
    {
        // Local properties
        //
        public TInstrumentDetectedResults DetectedSide
        {
            get
            {
                // Refreshes the cached _DetectedSide from the view model on each read. If
                // DataContext is not a TFittingViewModel, or the lookup throws, the last cached
                // value is returned, which is None until a view model has been read. The click
                // handlers treat any value other than None as a connected instrument and change
                // real parameters; None sends them to the simulation lists.
                if (DataContext != null && DataContext is TFittingViewModel)
                {
                    try
                    {
                        _DetectedSide = (DataContext as TFittingViewModel).Fitting.DetectedResults;
                    }
                    catch (Exception ex)
                    {
                        // The failure is only reported in a message box; execution continues and
                        // the getter returns the previously cached side.
                        MessageBox.Show(string.Format("get_DetectedSide(): Failed to set DetectedSide for {0} control. \n\rException: {1}",
                                Name, ex));
                    }
                }
                return _DetectedSide;
            }
        }
        private bool _IsSpinnerAffectingCurvesDirectly = false;
        /// <summary>
        /// When true, Up and Down for the Ratio and MPO categories move the parameter the opposite
        /// way, in both the single-spinner handlers and AdjustChannelGroup; other categories keep
        /// their normal direction.
        /// </summary>
        public bool IsSpinnerAffectingCurvesDirectly
        {
            get
            {
                return _IsSpinnerAffectingCurvesDirectly;
            }
            set
            {
                _IsSpinnerAffectingCurvesDirectly = value;
            }
        }
        private TInstrumentDetectedResults _DetectedSide = TInstrumentDetectedResults.None;

        /// <summary>
        /// Instrument array from the fitting, re-read whenever DataContext is a TFittingViewModel;
        /// otherwise the last array seen is returned, which is null before any view model was
        /// attached. This control indexes it with (int)TSide, and lstParamSelector_SelectionChanged
        /// reads indices 0 and 1 directly, so two entries are expected.
        /// </summary>
        public THearingInstrument[] HI
        {
            get
            {
                // Update HI object, based on DataContext object
                if (DataContext != null && DataContext is TFittingViewModel)
                {
                    _HI = (DataContext as TFittingViewModel).Fitting.Instruments;
                }
                return _HI;
            }
        }
        THearingInstrument[] _HI = null;

        public TSide ValidSide
        {
            get
            {
                // Falls back to Right when there is no view model. SetBinauralView, GetParamType,
                // GetParamList and SetControlsVisibility read parameters from this one side only,
                // so the channel layout shown is that side's.
                TSide validside = TSide.Right;

                if (DataContext != null && DataContext is TFittingViewModel)
                {
                    validside = (DataContext as TFittingViewModel).GetValidSide();
                }
                return validside;
            }
        }

        public TActiveInstrumentSide ActiveHI
        {
            get
            {
                // Same caching pattern as DetectedSide, with Binaural as the initial and fallback
                // value. Left or Right limits adjustments to one instrument; Binaural applies each
                // change to both.
                if (DataContext != null && DataContext is TFittingViewModel)
                {
                    try
                    {
                        _ActiveHI = (DataContext as TFittingViewModel).Fitting.ActiveInstrumentSide;
                    }
                    catch (Exception ex)
                    {
                        MessageBox.Show(string.Format("get_ActiveInstrument(): Failed to set ActiveHI for {0} control. \n\rException: {1}",
                            Name, ex));
                    }
                }
                return _ActiveHI;
            }

        }
        TActiveInstrumentSide _ActiveHI = TActiveInstrumentSide.Binaural;
        /// <summary>
        /// Display values for the Ratio category, shown when no instrument circuit is available.
        /// BindControlsAllForSimulation binds the spinners to one of these lists by category, and
        /// the click handlers move through it with IncrementBy and DecrementBy. This list is also
        /// the fallback for any category not matched there or in the simulation branches of the
        /// click handlers.
        /// </summary>
        TSimulationData SimulatedCR = new TSimulationData()
        {
            DisplayValues = new System.Collections.ObjectModel.ObservableCollection<string>()
                { "1:1", "1.05:1", "1.11:1","1.18:1","1.18:1","1.25:1",
                "1.33:1",   "1.43:1",  "1.54:1", "1.67:1", "1.82:1", "2:1",
                "2.22:1", "2.5:1", "2.86:1","3.33:1", "4:1"}
        };

        /// <summary>
        /// Display values for the TK category in simulation; Up steps this list with IncrementBy.
        /// </summary>
        TSimulationData SimulatedTK = new TSimulationData()
        {
            DisplayValues = new System.Collections.ObjectModel.ObservableCollection<string>()
                { "40", "40", "45", "50", "55", "60", "65", "70", "75" }
        };

        /// <summary>
        /// Twelve entries: the localized maximum label first, then 0 dB down to -20 dB in 2 dB
        /// steps. Up clicks step it with DecrementBy, the same as the Ratio list.
        /// </summary>
        TSimulationData SimulatedMPO = new TSimulationData()
        {
            DisplayValues = new System.Collections.ObjectModel.ObservableCollection<string>()
                { JALTENIX.App.Localization.Resources.rsMaximumAbbrev, "0 dB", "-2 dB", "-4 dB", "-6 dB", "-8 dB", "-10 dB",
				"-12 dB", "-14 dB", "-16 dB", "-18 dB", "-20 dB", }
        };

        /// <summary>
        /// Sixteen entries: the localized Off label first, then 30 to 58 in steps of 2.
        /// </summary>
        TSimulationData SimulatedExpTK = new TSimulationData()
        {
            DisplayValues = new System.Collections.ObjectModel.ObservableCollection<string>()
                { JALTENIX.App.Localization.Resources.rsOff, "30", "32", "34", "36", "38", "40", "42", "44", "46", "48", "50", "52", "54", "56", "58" }
        };

        /// <summary>
        /// Four expansion ratio strings from 1 : 1.25 to 1 : 2.00 in steps of 0.25.
        /// </summary>
        TSimulationData SimulatedExpRatio = new TSimulationData()
        {
            DisplayValues = new System.Collections.ObjectModel.ObservableCollection<string>()
                { "1 : 1.25", "1 : 1.50", "1 : 1.75", "1 : 2.00"  }
        };

        /// <summary>
        /// Thirty-one entries from 42 down to -18 in steps of 2, so the list is stored in
        /// descending order, while Up still steps it with IncrementBy.
        /// </summary>
        TSimulationData SimulatedLLGain = new TSimulationData()
        {
            DisplayValues = new System.Collections.ObjectModel.ObservableCollection<string>()
                { "42", "40", "38", "36", "34", "32", "30", "28", "26", "24", "22", "20", "18",
				"16", "14", "12", "10", "8", "6", "4", "2", "0", "-2", "-4", "-6", "-8", "-10", "-12", "-14", "-16", "-18" }
        };

        /// <summary>
        /// Three localized time-constant labels used as display values.
        /// </summary>
        TSimulationData SimulatedTimeConstants = new TSimulationData()
        {
            DisplayValues = new System.Collections.ObjectModel.ObservableCollection<string>()
                { JALTENIX.App.Localization.Resources.rsTimeConstSlow, JALTENIX.App.Localization.Resources.rsTimeConstDual, JALTENIX.App.Localization.Resources.rsTimeConstReach }
        };


        public ucCompression()
        {
            InitializeComponent();
            PopulateElements();
        }

        private void PopulateElements()
        {
        }

        /// <summary>
        /// Binds all eight spinners to one simulated list picked by the selected category, whatever
        /// the channel count. spinCh1 stays null until InitializeComponent has connected the named
        /// elements, so calls made before then do nothing.
        /// </summary>
        private void BindControlsAllForSimulation()
        {
            // Bind controls in LayoutRoot panel
            if (spinCh1 != null)
            {
                TSimulationData SimulatedParam;
                switch (GetParamCategoryName())
                {
                    // The default label shares the Ratio case, so an unknown key still gets the
                    // Ratio list.
                    default:
                    case "Ratio":
                        SimulatedParam = SimulatedCR;
                        break;
                    case "TK":
                        SimulatedParam = SimulatedTK;
                        break;
                    case "MPO":
                        SimulatedParam = SimulatedMPO;
                        break;
                    case "ExpTK":
                        SimulatedParam = SimulatedExpTK;
                        break;
                    case "ExpRatio":
                        SimulatedParam = SimulatedExpRatio;
                        break;
					case "LLGain":
						SimulatedParam = SimulatedLLGain;
						break;
                }
                // All eight spinners receive the same TSimulationData instance.
                TBindingTools.BindControlForSimulation(spinCh1, SimulatedParam);
                TBindingTools.BindControlForSimulation(spinCh2, SimulatedParam);
                TBindingTools.BindControlForSimulation(spinCh3, SimulatedParam);
                TBindingTools.BindControlForSimulation(spinCh4, SimulatedParam);
                TBindingTools.BindControlForSimulation(spinCh5, SimulatedParam);
                TBindingTools.BindControlForSimulation(spinCh6, SimulatedParam);
                TBindingTools.BindControlForSimulation(spinCh7, SimulatedParam);
                TBindingTools.BindControlForSimulation(spinCh8, SimulatedParam);
            }
        }

        #region Control Event Handlers

        /// <summary>
        /// A non-null DataContext gets the fitting bindings and the optional selector entries for
        /// the valid side. A null one switches the spinners to simulation data. SetBinauralView
        /// reads HI through try/catch, so a DataContext that is not a fitting view model ends in
        /// the message box, not an unhandled exception.
        /// </summary>
        private void UserControl_DataContextChanged(object sender, DependencyPropertyChangedEventArgs e)
        {
            if (DataContext != null)
            {
                SetDataBinding();
                SetBinauralView();
            }
            else
            {
                BindControlsAllForSimulation();
            }
        }
        /// <summary>
        /// The two assignments below also run lstParamSelector_SelectionChanged for index 1 on the
        /// way, so both the second and then the first entry are bound and laid out when the control
        /// loads.
        /// </summary>
        private void UserControl_Loaded(object sender, RoutedEventArgs e)
        {
            // Set default selection to show Ratio
            lstParamSelector.Focus();
            lstParamSelector.SelectedIndex = 1; // We will get index[0] event for selecting first item
            lstParamSelector.SelectedIndex = 0; // If the above index is the same as this one, then this event will not fire if it previously fired 
        }
        #endregion

        private void SetDataBinding()
        {
            try
            {
            }
            catch (Exception ex)
            {
                MessageBox.Show(string.Format("SetDataBinding(): Failed to set data binding for {0} control. {1}",
                    Name, ex));
            }
        }

        /// <summary>
        /// Keeps the optional selector entries (soft gain, expansion TK, expansion ratio) in step
        /// with the valid side's memory parameters. Each is appended when its category exists and
        /// missing from the list, and removed when the category is absent. Entries are matched by
        /// localized display text through GetParamSelectorIndexOf, so calling this repeatedly never
        /// duplicates them. Nothing changes when the side has no memory parameters.
        /// </summary>
        private void SetBinauralView()
        {
            try
            {
                // Add for Binaural Adjustments
                if (HI[(int)ValidSide].ParametersMemory != null)
                {
                    // A category counts as present when the lookup returns non-null. The key
                    // strings here must match those produced by GetParamCategoryName for the same
                    // display text.
                    if (HI[(int)ValidSide].ParametersMemory["LLGain"] != null)
                    {
                        if (GetParamSelectorIndexOf(JALTENIX.App.Localization.Resources.rsSoftGain) < 0)
                        {
                            lstParamSelector.Items.Add(new ListBoxItem() { Content = JALTENIX.App.Localization.Resources.rsSoftGain });
                        }
                    }
                    else
                    {
                        if (GetParamSelectorIndexOf(JALTENIX.App.Localization.Resources.rsSoftGain) > -1)
                        {
                            lstParamSelector.Items.RemoveAt(GetParamSelectorIndexOf(JALTENIX.App.Localization.Resources.rsSoftGain));
                        }
                    }
                    if (HI[(int)ValidSide].ParametersMemory["ExpTK"] != null)
                    {
                        if (GetParamSelectorIndexOf(JALTENIX.App.Localization.Resources.rsExpansionTK) < 0)
                        {
                            lstParamSelector.Items.Add(new ListBoxItem() { Content = JALTENIX.App.Localization.Resources.rsExpansionTK });
                        }
                    }
                    else
                    {
                        if (GetParamSelectorIndexOf(JALTENIX.App.Localization.Resources.rsExpansionTK) > -1)
                        {
                            lstParamSelector.Items.RemoveAt(GetParamSelectorIndexOf(JALTENIX.App.Localization.Resources.rsExpansionTK));
                        }
                    }
                    if (HI[(int)ValidSide].ParametersMemory["ExpRatio"] != null)
                    {
                        if (GetParamSelectorIndexOf(JALTENIX.App.Localization.Resources.rsExpansionRatio) < 0)
                        {
                            lstParamSelector.Items.Add(new ListBoxItem() { Content = JALTENIX.App.Localization.Resources.rsExpansionRatio });
                        }
                    }
                    else
                    {
                        if (GetParamSelectorIndexOf(JALTENIX.App.Localization.Resources.rsExpansionRatio) > -1)
                        {
                            lstParamSelector.Items.RemoveAt(GetParamSelectorIndexOf(JALTENIX.App.Localization.Resources.rsExpansionRatio));
                        }
                    }

				}
			}
            catch (Exception ex)
            {
                MessageBox.Show(string.Format("SetBinauralView(): Failed to set update binaural view in {0} control. {1}",
                   Name, ex));
            }
        }

        /// <summary>
        /// Linear search that returns the position of the first item whose content text equals
        /// aString, or -1 when none does. Every item is cast to ListBoxItem, so the list must hold
        /// ListBoxItem objects rather than plain strings.
        /// </summary>
        private int GetParamSelectorIndexOf(string aString)
        {
            int index = -1;
            // Cycle until item is found
            for (int i = 0; i < lstParamSelector.Items.Count; i++)
            {
                ListBoxItem lbi = (ListBoxItem)lstParamSelector.Items[i];
                if (lbi.Content.ToString() == aString)
                {
                    index = i;
                    break;
                }
            }
            return index;
        }
        /// <summary>
        /// Nothing happens while DataContext is null. A non-null Circuit on either instrument
        /// selects real bindings and layout; otherwise the spinners get simulation data, and their
        /// visibility is left as it was.
        /// </summary>
        private void lstParamSelector_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            if(DataContext != null)
            {
                if (HI[0].Circuit != null || HI[1].Circuit != null)
                {
                    BindControlsAll();
                    SetControlsVisibility();
                }
                else
                {
                    BindControlsAllForSimulation();
                }
            }
        }

        /// <summary>
        /// Looks the name up in the valid side's memory, config and custom parameters, in that
        /// order, and reports the first collection that returns a non-null entry, or Undefined when
        /// none does.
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
            else
            {
                return TParamType.Undefined;
            }
        }

        /// <summary>
        /// Binds spinners to the memory parameters of the selected category, using the channel
        /// count from GetParamList. One channel binds spinCh1 to the bare key; 2, 4, 6 or 8
        /// channels bind spinCh1 to spinChN to the keys C1_ to CN_ plus the category. Other counts
        /// bind nothing, and spinners beyond N keep any earlier binding; SetControlsVisibility
        /// collapses them.
        /// </summary>
        private void BindControlsAll()
        {
                string ctrlCategory = GetParamCategoryName();
                // Bind controls in LayoutRoot panel
                if (spinCh1 != null)
                {
                    try
                    {
                        // Bind memory
                        TParameterList ctrlList = GetParamList(GetParamCategoryName());
                        if (ctrlList != null)
                        {
                            // Example: Ratio with four items binds spinCh3 to "C3_Ratio" and
                            // leaves spinCh5 to spinCh8 alone.
                            switch (ctrlList.Count)
                            {
                                case 0:
                                case 1:
                                    TBindingTools.BindControl(DataContext, spinCh1, ctrlCategory, TParamType.Memory);
                                    break;
                                case 2:
                                    TBindingTools.BindControl(DataContext, spinCh1, "C1_" + ctrlCategory, TParamType.Memory);
                                    TBindingTools.BindControl(DataContext, spinCh2, "C2_" + ctrlCategory, TParamType.Memory);
                                    break;
                                case 4:
                                    TBindingTools.BindControl(DataContext, spinCh1, "C1_" + ctrlCategory, TParamType.Memory);
                                    TBindingTools.BindControl(DataContext, spinCh2, "C2_" + ctrlCategory, TParamType.Memory);
                                    TBindingTools.BindControl(DataContext, spinCh3, "C3_" + ctrlCategory, TParamType.Memory);
                                    TBindingTools.BindControl(DataContext, spinCh4, "C4_" + ctrlCategory, TParamType.Memory);
                                    break;
                                case 6:
                                    TBindingTools.BindControl(DataContext, spinCh1, "C1_" + ctrlCategory, TParamType.Memory);
                                    TBindingTools.BindControl(DataContext, spinCh2, "C2_" + ctrlCategory, TParamType.Memory);
                                    TBindingTools.BindControl(DataContext, spinCh3, "C3_" + ctrlCategory, TParamType.Memory);
                                    TBindingTools.BindControl(DataContext, spinCh4, "C4_" + ctrlCategory, TParamType.Memory);
                                    TBindingTools.BindControl(DataContext, spinCh5, "C5_" + ctrlCategory, TParamType.Memory);
                                    TBindingTools.BindControl(DataContext, spinCh6, "C6_" + ctrlCategory, TParamType.Memory);
                                    break;
                                case 8:
                                    TBindingTools.BindControl(DataContext, spinCh1, "C1_" + ctrlCategory, TParamType.Memory);
                                    TBindingTools.BindControl(DataContext, spinCh2, "C2_" + ctrlCategory, TParamType.Memory);
                                    TBindingTools.BindControl(DataContext, spinCh3, "C3_" + ctrlCategory, TParamType.Memory);
                                    TBindingTools.BindControl(DataContext, spinCh4, "C4_" + ctrlCategory, TParamType.Memory);
                                    TBindingTools.BindControl(DataContext, spinCh5, "C5_" + ctrlCategory, TParamType.Memory);
                                    TBindingTools.BindControl(DataContext, spinCh6, "C6_" + ctrlCategory, TParamType.Memory);
                                    TBindingTools.BindControl(DataContext, spinCh7, "C7_" + ctrlCategory, TParamType.Memory);
                                    TBindingTools.BindControl(DataContext, spinCh8, "C8_" + ctrlCategory, TParamType.Memory);
                                    break;
                            }
                        }
                    }
                    catch (Exception ex)
                    {
                        MessageBox.Show(string.Format("BindControlsAll(): Failed to set data binding for {0} control. {1}",
                            Name, ex));
                    }
                }
        }

        /// <summary>
        /// Resets channels 2 to 8 and groups 2 and 3 to Collapsed, then reveals them in cumulative
        /// steps by channel count, so each later block only adds to the earlier ones. spinCh1 and
        /// brdChGroup1 are never collapsed here. Nothing is changed when the valid side has no
        /// config parameters.
        /// </summary>
        private void SetControlsVisibility()
        {
            if (DataContext != null)
            {
                try
                {
                    TParameterList ctrlList;

                    if (HI[(int)ValidSide].ParametersConfig != null)
                    {
                        ctrlList = GetParamList(GetParamCategoryName());

                        // Hide all spinChx's to start off
                        spinCh2.Visibility = Visibility.Collapsed;
                        spinCh3.Visibility = Visibility.Collapsed;
                        spinCh4.Visibility = Visibility.Collapsed;
                        spinCh5.Visibility = Visibility.Collapsed;
                        spinCh6.Visibility = Visibility.Collapsed;
                        spinCh7.Visibility = Visibility.Collapsed;
                        spinCh8.Visibility = Visibility.Collapsed;

                        lblCh2.Visibility = Visibility.Collapsed;
                        lblCh3.Visibility = Visibility.Collapsed;
                        lblCh4.Visibility = Visibility.Collapsed;
                        lblCh5.Visibility = Visibility.Collapsed;
                        lblCh6.Visibility = Visibility.Collapsed;
                        lblCh7.Visibility = Visibility.Collapsed;
                        lblCh8.Visibility = Visibility.Collapsed;

                        brdChGroup2.Visibility = Visibility.Collapsed;
                        brdChGroup3.Visibility = Visibility.Collapsed;

                        // Now progressively show spins that have more than one link option.
                        // Always show at least one spinner
                        if(ctrlList.Count <= 1)
                        {
                            // One channel resets the link type to index 0, the unlinked layout in
                            // SetChannelGroupsBorder, and hides the link panel. lblCh1 becomes
                            // Hidden rather than Collapsed, so its place in the layout is kept.
                            lstLinkType.SelectedIndex = 0;
                            pnlLink.Visibility = Visibility.Collapsed;
                            lblCh1.Visibility = Visibility.Hidden;
                        }
                        // link options at two or more channels
                        if (ctrlList.Count > 1)
                        {
                            pnlLink.Visibility = Visibility.Collapsed;
                            lblCh1.Visibility = Visibility.Visible;
                            spinCh2.Visibility = Visibility.Visible;
                            lblCh2.Visibility = Visibility.Visible;
                        }
                        //// link options at three or more channels
                        if (ctrlList.Count > 2)
                        {
                            // The link panel appears only from three channels; with exactly two,
                            // both spinners show without link options.
                            pnlLink.Visibility = Visibility.Visible;
                            spinCh3.Visibility = Visibility.Visible;
                            spinCh4.Visibility = Visibility.Visible;
                            lblCh3.Visibility = Visibility.Visible;
                            lblCh4.Visibility = Visibility.Visible;
                            brdChGroup2.Visibility = Visibility.Visible;
                        }
                        //// link options at five or more channels
                        if (ctrlList.Count > 4)
                        {
                            // From five channels group 3's border is shown too, even though
                            // spinCh7 and spinCh8 stay collapsed until more than six.
                            spinCh5.Visibility = Visibility.Visible;
                            spinCh6.Visibility = Visibility.Visible;
                            lblCh5.Visibility = Visibility.Visible;
                            lblCh6.Visibility = Visibility.Visible;
                            brdChGroup2.Visibility = Visibility.Visible;
                            brdChGroup3.Visibility = Visibility.Visible;
                        }
                        //// link options at seven or more channels
                        if (ctrlList.Count > 6)
                        {
                            // Trace for six channels: the blocks for more than one, two and four
                            // run, showing spinners and labels 1 to 6 with borders for groups 2
                            // and 3, while 7 and 8 stay collapsed.
                            spinCh7.Visibility = Visibility.Visible;
                            spinCh8.Visibility = Visibility.Visible;
                            lblCh7.Visibility = Visibility.Visible;
                            lblCh8.Visibility = Visibility.Visible;
                            brdChGroup3.Visibility = Visibility.Visible;
                        }
                    }
                }
                catch (Exception ex)
                {
                    MessageBox.Show(string.Format("SetControlsVisibility(): Failed to set visibility for elements in {0} control. {1}",
                            Name, ex));
                }
            }
        }


        /// <summary>
        /// Returns the sub-items of the category's memory parameter when it has any, one per
        /// channel; otherwise a new list holding only that parameter. The count is therefore at
        /// least 1 for an existing category. The category must exist in the valid side's memory,
        /// since ParameterItems is read from the lookup result directly. The default "Ratio"
        /// matches GetParamCategoryName's fallback.
        /// </summary>
        private TParameterList GetParamList(string aParamCatName = "Ratio")
        {
            TParameterList pList = new TParameterList();

            if (HI[(int)ValidSide].ParametersMemory[aParamCatName].ParameterItems.Count > 0)
            {
                pList = HI[(int)ValidSide].ParametersMemory[aParamCatName].ParameterItems;
            }
            else 
            {
                pList.Add(HI[(int)ValidSide].ParametersMemory[aParamCatName]);
            }

            return pList;
        }

        /// <summary>
        /// Only the layout responds to a link-type change; no instrument parameter is written here.
        /// </summary>
        private void lstLinkType_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            SetChannelGroupsBorder(lstLinkType.SelectedIndex);
        }

        /// <summary>
        /// Gives the Up/Down button row for the chosen link mode a height of 40 and collapses the
        /// others to 0. Unlinked shows no row, linked channels shows one row per group, and linked
        /// groups shows the single all-channels row. Group borders follow the same pattern. Any
        /// other index, such as -1 when nothing is selected, falls through to the unlinked layout.
        /// </summary>
        private void SetChannelGroupsBorder(int GroupIdx)
        {
            switch (GroupIdx)
            {
                default:
                case 0: // unlinked channels
                    brdChGroupAll.BorderThickness = new Thickness(2);
                    brdChGroupAll.BorderBrush = Brushes.Transparent;
                    brdChGroupAll.BorderThickness = new Thickness(0);
                    brdChGroup1.BorderThickness = new Thickness(0);
                    brdChGroup2.BorderThickness = new Thickness(0);
                    brdChGroup3.BorderThickness = new Thickness(0);

                    rowBtnsGroupAll.Height = new GridLength(0);
                    rowBtnsGroup1.Height = new GridLength(0);
                    rowBtnsGroup2.Height = new GridLength(0);
                    rowBtnsGroup3.Height = new GridLength(0);
                    break;
                case 1: // linked channels
                    brdChGroupAll.BorderThickness = new Thickness(0);
                    brdChGroupAll.BorderBrush = Brushes.Transparent;
                    brdChGroup1.BorderThickness = new Thickness(2);
                    brdChGroup2.BorderThickness = new Thickness(2);
                    brdChGroup3.BorderThickness = new Thickness(2);

                    rowBtnsGroupAll.Height = new GridLength(0);
                    rowBtnsGroup1.Height = new GridLength(40);
                    rowBtnsGroup2.Height = new GridLength(40);
                    rowBtnsGroup3.Height = new GridLength(40);
                    break;
                case 2: // linked channel groups
                    brdChGroupAll.BorderThickness = new Thickness(2);
                    brdChGroupAll.BorderBrush = Brushes.DarkGray;
                    brdChGroup1.BorderThickness = new Thickness(0);
                    brdChGroup2.BorderThickness = new Thickness(0);
                    brdChGroup3.BorderThickness = new Thickness(0);

                    rowBtnsGroupAll.Height = new GridLength(40);
                    rowBtnsGroup1.Height = new GridLength(0);
                    rowBtnsGroup2.Height = new GridLength(0);
                    rowBtnsGroup3.Height = new GridLength(0);
                    break;
            }

        }



        /// <summary>
        /// Shared Click handler for the group and all-channel buttons, with everything derived from
        /// the button's Name. "Up" anywhere in it means increment, otherwise decrement; "All"
        /// selects every group, and each digit 1 to 4 found anywhere in the name selects that
        /// group. A name containing "Up" and "2" therefore raises group 2 only.
        /// </summary>
        private void btnUpDownGroupAll_Click(object sender, RoutedEventArgs e)
        {
            string senderName = ((Button)sender).Name;
            bool IsIncrement = senderName.Contains("Up");
            bool IsChGroupAll = senderName.Contains("All");
            bool IsChGroup1 = senderName.Contains("1");
            bool IsChGroup2 = senderName.Contains("2");
            bool IsChGroup3 = senderName.Contains("3");
            bool IsChGroup4 = senderName.Contains("4");

            // A side is adjusted only when its memory parameters are loaded. Binaural, and any
            // unlisted value, applies the same change to left and then right.
            switch (this.ActiveHI)
            {
                case TActiveInstrumentSide.Left:
                    if (HI[(int)TSide.Left].ParametersMemory != null)
                    {
                        AdjustChannelGroup((int)TSide.Left, GetParamCategoryName(), IsIncrement,
                                            IsChGroup1, IsChGroup2, IsChGroup3, IsChGroup4, IsChGroupAll);
                    }
                    break;
                case TActiveInstrumentSide.Right:
                    if (HI[(int)TSide.Right].ParametersMemory != null)
                    {
                        AdjustChannelGroup((int)TSide.Right, GetParamCategoryName(), IsIncrement,
                                            IsChGroup1, IsChGroup2, IsChGroup3, IsChGroup4, IsChGroupAll);
                    }
                    break;
                default:
                case TActiveInstrumentSide.Binaural:
                    if (HI[(int)TSide.Left].ParametersMemory != null)
                    {
                        AdjustChannelGroup((int)TSide.Left, GetParamCategoryName(), IsIncrement,
                                            IsChGroup1, IsChGroup2, IsChGroup3, IsChGroup4, IsChGroupAll);
                    }
                    if (HI[(int)TSide.Right].ParametersMemory != null)
                    {
                        AdjustChannelGroup((int)TSide.Right, GetParamCategoryName(), IsIncrement,
                        IsChGroup1, IsChGroup2, IsChGroup3, IsChGroup4, IsChGroupAll);
                    }
                    break;
            }
        }

        /// <summary>
        /// Steps one or all channel groups of one side by one unit. GetParamList's count, taken
        /// from the valid side, decides which C1_ to C8_ memory parameters each group covers. With
        /// eight channels groups 1, 2 and 3 are C1–C2, C3–C5 and C6–C8; with six they are C1–C2,
        /// C3–C5 and C6; with four, C1–C2 and C3–C4.
        /// </summary>
        private void AdjustChannelGroup(int side, string ParamCategoryName, bool IsIncrement, bool IsChGroup1, bool IsChGroup2,
                                        bool IsChGroup3, bool IsChGroup4, bool IsChGroupAll)
        {
            bool IsIncrementUpdate = IsIncrement;
            TParameterList ctrlList = GetParamList(ParamCategoryName);

            // Ratio and MPO are reversed when IsSpinnerAffectingCurvesDirectly is true, matching
            // the single-spinner handlers; every other category keeps the requested direction.
            if (IsSpinnerAffectingCurvesDirectly)
            {
                switch (ParamCategoryName)
                {
                    default:
                        break;
                    case "Ratio":
                    case "MPO":
                        IsIncrementUpdate = !IsIncrement;
                        break;
                }
            }
            if (IsIncrementUpdate)
            {
                // Each adjustment starts under ToComputerMemory. When a single group is chosen,
                // WriteImmediately is switched to ToInstrumentRAM just before that group's last
                // parameter, so only its final IncrementBy runs in RAM mode; for group 1 the
                // switch falls between C1 and C2. Whatever mode is set last stays on HI[side]
                // after the method returns.
                HI[side].WriteImmediately = TWriteImmediately.ToComputerMemory;
                if (IsChGroup1 | IsChGroupAll)
                {
                    HI[side].ParametersMemory["C1_" + ParamCategoryName].IncrementBy(1);
                    if (IsChGroup1) HI[side].WriteImmediately = TWriteImmediately.ToInstrumentRAM;
                    HI[side].ParametersMemory["C2_" + ParamCategoryName].IncrementBy(1);
                }
                if ((IsChGroup2 | IsChGroupAll) && ctrlList.Count > 2)
                {
                    HI[side].ParametersMemory["C3_" + ParamCategoryName].IncrementBy(1);
                    
                    // With three or four channels group 2 ends at C4, so the switch comes before
                    // C4. With five or more it ends at C5, and the switch moves to after C4.
                    if (ctrlList.Count < 5)
                    {
                        if (IsChGroup2) HI[side].WriteImmediately = TWriteImmediately.ToInstrumentRAM;
                    }
                    
                    HI[side].ParametersMemory["C4_" + ParamCategoryName].IncrementBy(1);
                    
                    if (ctrlList.Count >= 5)
                    {
                        if (IsChGroup2) HI[side].WriteImmediately = TWriteImmediately.ToInstrumentRAM;
                        
                        HI[side].ParametersMemory["C5_" + ParamCategoryName].IncrementBy(1);
                    }
                }
                if (IsChGroup3 | IsChGroupAll)
                {
                    // Group 3 exists only from six channels: six gives C6 alone, and more give C6
                    // to C8 with the switch before C8. This block sets ToInstrumentRAM without
                    // checking which group was chosen, so in the All case the switch happens here.
                    if (ctrlList.Count >= 6)
                    {
                        if (ctrlList.Count == 6)
                        {
                            HI[side].WriteImmediately = TWriteImmediately.ToInstrumentRAM;

                            HI[side].ParametersMemory["C6_" + ParamCategoryName].IncrementBy(1);
                        }
                        else
                        {
                            HI[side].ParametersMemory["C6_" + ParamCategoryName].IncrementBy(1);
                            HI[side].ParametersMemory["C7_" + ParamCategoryName].IncrementBy(1);

                            HI[side].WriteImmediately = TWriteImmediately.ToInstrumentRAM;

                            HI[side].ParametersMemory["C8_" + ParamCategoryName].IncrementBy(1);
                        }
                    }
                }
            }
            else
            // decrements
            {
                // Mirror of the increment branch, using DecrementBy with the same groups and the
                // same WriteImmediately switch points.
                HI[side].WriteImmediately = TWriteImmediately.ToComputerMemory;
                if (IsChGroup1 | IsChGroupAll)
                {
                    HI[side].ParametersMemory["C1_" + ParamCategoryName].DecrementBy(1);
                    if (IsChGroup1) HI[side].WriteImmediately = TWriteImmediately.ToInstrumentRAM;
                    HI[side].ParametersMemory["C2_" + ParamCategoryName].DecrementBy(1);
                }
                if ((IsChGroup2 | IsChGroupAll) && ctrlList.Count > 2)
                {
                    HI[side].ParametersMemory["C3_" + ParamCategoryName].DecrementBy(1);

                    if (ctrlList.Count < 5)
                    {
                        if (IsChGroup2) HI[side].WriteImmediately = TWriteImmediately.ToInstrumentRAM;
                    }

                    HI[side].ParametersMemory["C4_" + ParamCategoryName].DecrementBy(1);

                    if (ctrlList.Count >= 5)
                    {
                        if (IsChGroup2) HI[side].WriteImmediately = TWriteImmediately.ToInstrumentRAM;

                        HI[side].ParametersMemory["C5_" + ParamCategoryName].DecrementBy(1);
                    }
                }
                if (IsChGroup3 | IsChGroupAll)
                {
                    if (ctrlList.Count >= 6)
                    {
                        if (ctrlList.Count == 6)
                        {
                            HI[side].WriteImmediately = TWriteImmediately.ToInstrumentRAM;

                            HI[side].ParametersMemory["C6_" + ParamCategoryName].DecrementBy(1);
                        }
                        else
                        {
                            HI[side].ParametersMemory["C6_" + ParamCategoryName].DecrementBy(1);
                            HI[side].ParametersMemory["C7_" + ParamCategoryName].DecrementBy(1);
                            
                            HI[side].WriteImmediately = TWriteImmediately.ToInstrumentRAM;
                            
                            HI[side].ParametersMemory["C8_" + ParamCategoryName].DecrementBy(1);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Maps the selected entry's display text to the key used in the instrument's parameter
        /// collections by comparing it with the localized resource strings. Anything unmatched,
        /// including the Ratio entry itself, yields "Ratio". A ListBoxItem must be selected, since
        /// its Content is read directly.
        /// </summary>
        private string GetParamCategoryName()
        {
            string aParamCatName = "Ratio";
            string selectedItem = (lstParamSelector.SelectedItem as ListBoxItem).Content.ToString();
            if (selectedItem == JALTENIX.App.Localization.Resources.rsTK)
            {
                aParamCatName = "TK";
            }
            else if (selectedItem == JALTENIX.App.Localization.Resources.rsMPO)
            {
                aParamCatName = "MPO";
            }
            else if (selectedItem == JALTENIX.App.Localization.Resources.rsExpansionTK)
            {
                aParamCatName = "ExpTK";
            }
            else if (selectedItem == JALTENIX.App.Localization.Resources.rsExpansionRatio)
            {
                aParamCatName = "ExpRatio";
            }
            else if (selectedItem == JALTENIX.App.Localization.Resources.rsSoftGain)
            {
                aParamCatName = "LLGain";
            }
            return aParamCatName;
        }

        /// <summary>
        /// Builds a spinner's memory parameter name from the single character at position 6 of its
        /// control name, so names must follow spinChN with a one-digit N: "spinCh3" under Ratio
        /// gives "C3_Ratio". When the category has fewer than two channels the bare key, such as
        /// "Ratio", is used, matching how BindControlsAll binds spinCh1 in that case.
        /// </summary>
        private string GetParamNameFromControlName(string controlname)
        {
            string pName = GetParamCategoryName();
            TParameterList pList = GetParamList(pName);

            int controlIndex = Convert.ToInt32(controlname.Substring(6, 1)); // "spinChID"
            string id = string.Format("C{0}_{1}", controlIndex, pName);
            if (pList.Count < 2)
            {
                id = pName;
            }

            return id;
        }

        #region Adjusting Parameters
        /// <summary>
        /// With a detected instrument, changes the spinner's memory parameter on the sides chosen
        /// by ActiveHI. Up increments, except for Ratio and MPO when
        /// IsSpinnerAffectingCurvesDirectly is true, where it decrements. Without a detected
        /// instrument, the category's simulated list is stepped instead.
        /// </summary>
        private void spinChannel_OnClickUp(object sender, RoutedEventArgs e)
        {
            string pName = GetParamNameFromControlName(((ucBinauralParamSpinnerEx)sender).Name);

            // This handler uses DetectedSide to choose between real and simulated values, while
            // selection changes use the instruments' Circuit.
            if (this.DetectedSide != TInstrumentDetectedResults.None)
            {
                switch (GetParamCategoryName())
                {
                    default: // not in the CR or MPO

                        if (ActiveHI == TActiveInstrumentSide.Left || ActiveHI == TActiveInstrumentSide.Binaural)
                        {
                            // The name comes from the valid side's channel list and is used
                            // unchanged on both sides, so both instruments need the same channel
                            // layout for this category.
                            HI[(int)TSide.Left].ParametersMemory[pName].IncrementBy(1);
                        }
                        if (ActiveHI == TActiveInstrumentSide.Right || ActiveHI == TActiveInstrumentSide.Binaural)
                        {
                            HI[(int)TSide.Right].ParametersMemory[pName].IncrementBy(1);
                        }
                        break;

                    case "Ratio": // CR
                    case "MPO":

                        if (IsSpinnerAffectingCurvesDirectly)
                        {
                            if (ActiveHI == TActiveInstrumentSide.Left || ActiveHI == TActiveInstrumentSide.Binaural)
                            {
                                HI[(int)TSide.Left].ParametersMemory[pName].DecrementBy(1);
                            }
                            if (ActiveHI == TActiveInstrumentSide.Right || ActiveHI == TActiveInstrumentSide.Binaural)
                            {
                                HI[(int)TSide.Right].ParametersMemory[pName].DecrementBy(1);
                            }
                        }
                        else
                        {
                            if (ActiveHI == TActiveInstrumentSide.Left || ActiveHI == TActiveInstrumentSide.Binaural)
                            {
                                HI[(int)TSide.Left].ParametersMemory[pName].IncrementBy(1);
                            }
                            if (ActiveHI == TActiveInstrumentSide.Right || ActiveHI == TActiveInstrumentSide.Binaural)
                            {
                                HI[(int)TSide.Right].ParametersMemory[pName].IncrementBy(1);
                            }
                        }

                        break;
                }
            }
            else
            {
                // In simulation, Up steps the Ratio list (the default) and the MPO list with
                // DecrementBy, and the TK, ExpTK, ExpRatio and LLGain lists with IncrementBy.
                switch (GetParamCategoryName())
                {
                    default:

                        if (ActiveHI == TActiveInstrumentSide.Left || ActiveHI == TActiveInstrumentSide.Binaural)
                        {
                            this.SimulatedCR.DecrementBy(1);
                        }

                        if (ActiveHI == TActiveInstrumentSide.Right || ActiveHI == TActiveInstrumentSide.Binaural)
                        {
                            this.SimulatedCR.DecrementBy(1);
                        }
                        break;

                    case "MPO":

                        if (ActiveHI == TActiveInstrumentSide.Left || ActiveHI == TActiveInstrumentSide.Binaural)
                        {
                            this.SimulatedMPO.DecrementBy(1);
                        }

                        if (ActiveHI == TActiveInstrumentSide.Right || ActiveHI == TActiveInstrumentSide.Binaural)
                        {
                            this.SimulatedMPO.DecrementBy(1);
                        }
                        break;

                    case "TK":

                        if (ActiveHI == TActiveInstrumentSide.Left || ActiveHI == TActiveInstrumentSide.Binaural)
                        {
                            this.SimulatedTK.IncrementBy(1);
                        }

                        if (ActiveHI == TActiveInstrumentSide.Right || ActiveHI == TActiveInstrumentSide.Binaural)
                        {
                            this.SimulatedTK.IncrementBy(1);
                        }
                        break;
                    case "ExpTK":

                        if (ActiveHI == TActiveInstrumentSide.Left || ActiveHI == TActiveInstrumentSide.Binaural)
                        {
                            this.SimulatedExpTK.IncrementBy(1);
                        }

                        if (ActiveHI == TActiveInstrumentSide.Right || ActiveHI == TActiveInstrumentSide.Binaural)
                        {
                            this.SimulatedExpTK.IncrementBy(1);
                        }
                        break;
                    case "ExpRatio":

                        if (ActiveHI == TActiveInstrumentSide.Left || ActiveHI == TActiveInstrumentSide.Binaural)
                        {
                            this.SimulatedExpRatio.IncrementBy(1);
                        }

                        if (ActiveHI == TActiveInstrumentSide.Right || ActiveHI == TActiveInstrumentSide.Binaural)
                        {
                            this.SimulatedExpRatio.IncrementBy(1);
                        }
                        break;
                    case "LLGain":

                        if (ActiveHI == TActiveInstrumentSide.Left || ActiveHI == TActiveInstrumentSide.Binaural)
                        {
                            this.SimulatedLLGain.IncrementBy(1);
                        }

                        if (ActiveHI == TActiveInstrumentSide.Right || ActiveHI == TActiveInstrumentSide.Binaural)
                        {
                            this.SimulatedLLGain.IncrementBy(1);
                        }
                        break;
                }
            }
        }
        /// <summary>
        /// Exact mirror of spinChannel_OnClickUp: each IncrementBy there is a DecrementBy here and
        /// the reverse, including the Ratio and MPO reversal and every simulation case.
        /// </summary>
        private void spinChannel_OnClickDown(object sender, RoutedEventArgs e)
        {
            string pName = GetParamNameFromControlName(((ucBinauralParamSpinnerEx)sender).Name);

            if (this.DetectedSide != TInstrumentDetectedResults.None)
            {
                switch (GetParamCategoryName())
                {
                    default: // not in the CR or MPO

                        if (ActiveHI == TActiveInstrumentSide.Left || ActiveHI == TActiveInstrumentSide.Binaural)
                        {
                            HI[(int)TSide.Left].ParametersMemory[pName].DecrementBy(1);
                        }
                        if (ActiveHI == TActiveInstrumentSide.Right || ActiveHI == TActiveInstrumentSide.Binaural)
                        {
                            HI[(int)TSide.Right].ParametersMemory[pName].DecrementBy(1);
                        }

                        break;
                    case "Ratio": // CR
                    case "MPO":

                        if (IsSpinnerAffectingCurvesDirectly)
                        {
                            if (ActiveHI == TActiveInstrumentSide.Left || ActiveHI == TActiveInstrumentSide.Binaural)
                            {
                                HI[(int)TSide.Left].ParametersMemory[pName].IncrementBy(1);
                            }
                            if (ActiveHI == TActiveInstrumentSide.Right || ActiveHI == TActiveInstrumentSide.Binaural)
                            {
                                HI[(int)TSide.Right].ParametersMemory[pName].IncrementBy(1);
                            }
                        }
                        else
                        {
                            if (ActiveHI == TActiveInstrumentSide.Left || ActiveHI == TActiveInstrumentSide.Binaural)
                            {
                                HI[(int)TSide.Left].ParametersMemory[pName].DecrementBy(1);
                            }
                            if (ActiveHI == TActiveInstrumentSide.Right || ActiveHI == TActiveInstrumentSide.Binaural)
                            {
                                HI[(int)TSide.Right].ParametersMemory[pName].DecrementBy(1);
                            }
                        }

                        break;
                }
            }
            else
            {
                // In simulation, Down steps the Ratio list (the default) and the MPO list with
                // IncrementBy, and the other lists with DecrementBy.
                switch (GetParamCategoryName())
                {
                    default:

                        if (ActiveHI == TActiveInstrumentSide.Left || ActiveHI == TActiveInstrumentSide.Binaural)
                        {
                            this.SimulatedCR.IncrementBy(1);
                        }

                        if (ActiveHI == TActiveInstrumentSide.Right || ActiveHI == TActiveInstrumentSide.Binaural)
                        {
                            this.SimulatedCR.IncrementBy(1);
                        }
                        break;

                    case "MPO":

                        if (ActiveHI == TActiveInstrumentSide.Left || ActiveHI == TActiveInstrumentSide.Binaural)
                        {
                            this.SimulatedMPO.IncrementBy(1);
                        }

                        if (ActiveHI == TActiveInstrumentSide.Right || ActiveHI == TActiveInstrumentSide.Binaural)
                        {
                            this.SimulatedMPO.IncrementBy(1);
                        }
                        break;

                    case "TK":

                        if (ActiveHI == TActiveInstrumentSide.Left || ActiveHI == TActiveInstrumentSide.Binaural)
                        {
                            this.SimulatedTK.DecrementBy(1);
                        }

                        if (ActiveHI == TActiveInstrumentSide.Right || ActiveHI == TActiveInstrumentSide.Binaural)
                        {
                            this.SimulatedTK.DecrementBy(1);
                        }
                        break;
                    case "ExpTK":

                        if (ActiveHI == TActiveInstrumentSide.Left || ActiveHI == TActiveInstrumentSide.Binaural)
                        {
                            this.SimulatedExpTK.DecrementBy(1);
                        }

                        if (ActiveHI == TActiveInstrumentSide.Right || ActiveHI == TActiveInstrumentSide.Binaural)
                        {
                            this.SimulatedExpTK.DecrementBy(1);
                        }
                        break;
                    case "ExpRatio":

                        if (ActiveHI == TActiveInstrumentSide.Left || ActiveHI == TActiveInstrumentSide.Binaural)
                        {
                            this.SimulatedExpRatio.DecrementBy(1);
                        }

                        if (ActiveHI == TActiveInstrumentSide.Right || ActiveHI == TActiveInstrumentSide.Binaural)
                        {
                            this.SimulatedExpRatio.DecrementBy(1);
                        }
                        break;
                    case "LLGain":

                        if (ActiveHI == TActiveInstrumentSide.Left || ActiveHI == TActiveInstrumentSide.Binaural)
                        {
                            this.SimulatedLLGain.DecrementBy(1);
                        }

                        if (ActiveHI == TActiveInstrumentSide.Right || ActiveHI == TActiveInstrumentSide.Binaural)
                        {
                            this.SimulatedLLGain.DecrementBy(1);
                        }
                        break;
                }
            }
        }
        #endregion
    }
}
