/*
 * Drives one ear's panel of four memory slots, each a toggle button whose text is the environment
 * assigned to that memory, and takes the user through choosing, reordering, swapping, deleting,
 * copying and autofitting those environments. Nearly every member reaches the fitting data by
 * casting DataContext to TFittingViewModel and indexing per-side arrays with (int)Side, so the
 * host must set Side and a TFittingViewModel DataContext before the control is used. Button
 * contents are what the code treats as each memory's environment; empty slots are pushed to the
 * end by ReorderEnvironmentButtons, and the instrument's EnvironmentMemory1-4 and MaxMemories
 * parameters are brought in line after edits. One sliding panel at a time, held in _pnl, shows
 * either the environment list or the memory-copy view, and its selections come back through
 * handlers that call SetMemory or raise copy events. Changes are reported to the host through the
 * public events at the end of the class.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;
using System.Windows.Controls.Primitives;
using System.Collections.Generic;
using JALTENIX.App.Types;
using JALTENIX.App.Tools;
using JALTENIX.App.ViewModel;
using JALTENIX.App.Logging;
using JALTENIX.Patient.PatientInfo;
using JALTENIX.Patient.AudiologicalInfo;
using JALTENIX.Instrument.Circuit;
using JALTENIX.Products.Specifications;
using JALTENIX.Fitting;
using JALTENIX.Fitting.Prescriptions;
using Localization = JALTENIX.App.Localization;

namespace ezFIT.Fitting.Autofit
{
    /// <summary>
    /// Interaction logic for ucEnvironmentSelection.xaml
    /// </summary>
    public partial class ucEnvironmentSelection : UserControl
    {
        #region Members
        /// <summary>
        /// The memory button whose environment is being chosen; btnSetEnvironments_Click sets it
        /// before opening the list panel, and EnvironmentList_OnChangedSelection reads it to know
        /// which memory to write.
        /// </summary>
        private ToggleButton _CurEnvironmentButton;
        /// <summary>
        /// The one sliding panel shared by the environment list and the memory-copy view; each open
        /// method closes whatever it holds before building a new one.
        /// </summary>
        private TSlidingPanel _pnl = null;
        /// <summary>
        /// Last detected-instrument result read from the view model; the DetectedSide getter
        /// refreshes it and falls back to it when the read fails.
        /// </summary>
        private TInstrumentDetectedResults _DetectedSide = TInstrumentDetectedResults.None;
        /// <summary>
        /// Cached instrument array; the HI getter refreshes it on each read while DataContext is a
        /// TFittingViewModel, and returns the cached value (null at first) otherwise.
        /// </summary>
        private THearingInstrument[] _HI = null;
        #endregion

        #region Properties

        /// <summary>
        /// Ear this control edits; cast to int it indexes HI, DefaultToAutoAdaptEnvironment and
        /// MustLoadEnvironmentsFromDevice, and it also picks the colour theme in
        /// UserControl_Loaded.
        /// </summary>
        public TSide Side
        {
            get;
            set;
        }
        
        /// <summary>
        /// Which instruments the fitting reports as present; GetInstrumentMaxMemories and the
        /// enable and visibility helpers use it to decide whether this side's buttons apply.
        /// </summary>
        public TInstrumentDetectedResults DetectedSide
        {
            get
            {
                if (DataContext != null)
                {
                    if (DataContext is TFittingViewModel)
                    {
                        try
                        {
                            // Re-read on every access so the value follows the current fitting
                            // rather than the state at load time.
                            _DetectedSide = ((TFittingViewModel)DataContext).Fitting.DetectedResults;
                        }
                        catch (Exception ex)
                        {
                            // A failed read shows a message box and the getter then returns the
                            // previously cached value instead of throwing.
                            MessageBox.Show(string.Format("get_DetectedSide(): Failed to set DetectedSide for {0} control. \n\rException: {1}", "ucEnvironmentSelection", ex));
                        }

                    }
                }

                return _DetectedSide;
            }
        }

        public THearingInstrument[] HI
        {
            get
            {
                if (DataContext != null)
                {
                    if (DataContext is TFittingViewModel)
                        _HI = ((TFittingViewModel)DataContext).Fitting.Instruments;
                }
                
                return _HI;
            }
        }
        
        /// <summary>
        /// Side reported by the view model's GetValidSide; with no TFittingViewModel DataContext it
        /// defaults to Left. PopulateAvailEnvironmentList uses it to look up the AdaptiveDir
        /// parameter.
        /// </summary>
        public TSide ValidSide
        {
            get
            {
                TSide _validside = TSide.Left;
                
                if (DataContext != null)
                {
                    if (DataContext is TFittingViewModel)
                    {
                        _validside = ((TFittingViewModel)DataContext).GetValidSide();                      
                    }
                }                

                return _validside;
            }
        }
        
        /// <summary>
        /// Memory count stored on this Side's instrument, read and written directly; unlike
        /// GetInstrumentMaxMemories it ignores DetectedSide. SetMemoryContent, GetMemoryContent,
        /// SetMemoryInInstrument and IsMaxMemCountChanged compare against it.
        /// </summary>
        public ushort MaxMemories
        {
            get
            {
                return HI[(int)this.Side].MaxMemories;
            }
            set
            {
                HI[(int)this.Side].MaxMemories = value;
            }
        }

        /// <summary>
        /// Three-state choice for switching a memory to AutoAdapt during autofit: true switches
        /// without asking, false leaves the memory as is, null asks the user and stores the answer.
        /// The getter returns false when there is no DataContext.
        /// </summary>
        public bool? DefaultToAutoAdaptEnvironment
        {
            get
            {   
                if (DataContext != null)
                {
                    // The cast is unchecked, so a non-null DataContext of another type throws
                    // here.
                    return ((TFittingViewModel)DataContext).DefaultToAutoAdaptEnvironment[(int)Side];
                }
                else
                    return false;
            }
            set
            {
                if (DataContext != null)
                {
                    ((TFittingViewModel)DataContext).DefaultToAutoAdaptEnvironment[(int)Side] = value;
                }
            }
        }

        // True if the deleted environment is the same as the deleted environment on the other side
        public bool IsOppositeDeletedEnvironmentTheSame { get; set; }

        #endregion

        #region Construction / Initialization

        public ucEnvironmentSelection()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Runs on each Loaded event: applies the side's theme, loads labels from the instrument
        /// once when the view model asks for it, then clears buttons beyond the instrument's memory
        /// count.
        /// </summary>
        private void UserControl_Loaded(object sender, RoutedEventArgs e)
        {
            switch (Side)
            {
                case TSide.Left:
                    LoadThemeBlue();
                    break;
                case TSide.Right:
                    LoadThemeRed();
                    break;
                default:
                    LoadThemeDefault();
                    break;
            }
            
            if (DataContext != null)
            {
                // The per-side flag is consumed here: labels are read from the instrument, the
                // flag is cleared so a later Loaded does not overwrite user edits, and all
                // selections are unchecked.
                if (((TFittingViewModel)DataContext).MustLoadEnvironmentsFromDevice[(int)Side])
                {
                    LoadEnvironmentsFromInstrument();
                    ((TFittingViewModel)DataContext).MustLoadEnvironmentsFromDevice[(int)Side] = false;
                    UnselectAutofitMemoriesAll();
                }
            }
            
            // Set visibility for autofit mem buttons
            ActivateAutofitButtonAll();
        }

        /// <summary>
        /// Theme for a side that is neither Left nor Right: flat gray for the options bar and light
        /// gray for the main panel.
        /// </summary>
        public void LoadThemeDefault()
        {
            pnlOptionsForAll.Background = Brushes.Gray;
            pnlMain.Background = Brushes.LightGray;
        }

        /// <summary>
        /// Sets a two-stop linear gradient on the options bar only; pnlMain keeps its XAML
        /// background.
        /// </summary>
        public void LoadThemeBlue()
        {
            LinearGradientBrush grad = new LinearGradientBrush();
            grad.GradientStops.Add(new GradientStop(Color.FromArgb(0xFF, 0x30, 0x64, 0xAA), 0));
            grad.GradientStops.Add(new GradientStop(Color.FromArgb(0xFF, 0x46, 0x82, 0xB4), 1));
            pnlOptionsForAll.Background = grad;
        }

        /// <summary>
        /// Sets a two-stop linear gradient on the options bar; the SolidColorBrush built first is
        /// not applied to any element.
        /// </summary>
        public void LoadThemeRed()
        {
            SolidColorBrush sbg = new SolidColorBrush() { Color = Color.FromArgb(0xFF, 0xfc, 0xe5, 0xe9) };
            LinearGradientBrush grad = new LinearGradientBrush();
            grad.GradientStops.Add(new GradientStop(Color.FromArgb(0xFF, 0xa8, 0x4c, 0x5a), 0));
            grad.GradientStops.Add(new GradientStop(Color.FromArgb(0xFF, 0xff, 0xa3, 0xb0), 1));
            pnlOptionsForAll.Background = grad;
        }

        #endregion        
        #region EnvironmentList CLASS Event Handling

        /// <summary>
        /// Opens the environment list for the memory whose button hosts the clicked control,
        /// subject to the instrument's MemoryAccessType parameter. When that parameter is missing
        /// nothing opens.
        /// </summary>
        private void btnSetEnvironments_Click(object sender, RoutedEventArgs e)
        {
            _CurEnvironmentButton = GetParentEnvironmentButton(sender);            
            
            // Memory Access Type
            if (HI[(int)Side].ParametersCustom["MemoryAccessType"] != null)
            {
                // Example: with Rocker access, clicking memory 3 (index 2) gives 2, which is not
                // below 2, so the user sees a warning instead of the list; indexes 0 and 1 open
                // the list.
                switch ((TMemAccessType)HI[(int)Side].ParametersCustom["MemoryAccessType"].Value)
                {
                    case TMemAccessType.ToggleSwitch:
                        OpenPanelEnvironmentList();
                        break;
                    case TMemAccessType.Rocker:
                        if (this.GetAutofitMem(_CurEnvironmentButton) < 2)   // only 1st & 2nd mems are set manually
                            OpenPanelEnvironmentList();
                        else
                            msgUserNotification.SendUserNotification(String.Format(Localization.Resources.rsInstrumentDoesNotSupportMoreMemoriesBecauseMemoryAccessTypeIsX, Localization.Resources.rsToggle), Localization.Resources.rsEnvironment, MessageBoxImage.Warning, 5, VerticalAlignment.Center);
                        break;                        
                    case TMemAccessType.PushButton:                        
                    default:                        
                        OpenPanelEnvironmentList();
                        break;
                }
            }
            
        }

        /// <summary>
        /// Closes the panel when the environment list raises its close event.
        /// </summary>
        private void EnvironmentList_OnClose(object sender, EventArgs e)
        {
            _pnl.Close();
        }

        private void pnlMemCopy_OnClose(object sender, EventArgs e)
        {
            _pnl.Close();
        }

        /// <summary>
        /// Writes the environment picked in the list panel into the memory recorded in
        /// _CurEnvironmentButton. The list holds plain strings added by
        /// PopulateAvailEnvironmentList, but a ListBoxItem is handled too by taking its Content.
        /// </summary>
        private void EnvironmentList_OnChangedSelection(object sender, EventArgs e)
        {
            string _s = "";
            if (_CurEnvironmentButton != null)
            {
                if (((ucEnvironmentList)sender).SelectedItem is ListBoxItem)
                    _s = string.Format("{0}", ((ListBoxItem)((ucEnvironmentList)sender).SelectedItem).Content);
                else if (((ucEnvironmentList)sender).SelectedItem is string)
                    _s = string.Format("{0}", (string)((ucEnvironmentList)sender).SelectedItem);

                // Triggers the added-memory event and highlights the memory; any other selected
                // item type leaves _s empty and the memory is set to an empty label.
                SetMemory(GetAutofitMem(_CurEnvironmentButton), _s, true, true);
            }
        }

        #endregion

        #region Methods
        
        /// <summary>
        /// Replaces all memories with the configured presets, asking for confirmation only when at
        /// least one memory already has an environment.
        /// </summary>
        private void btnLoadPresetEnvironments_Click(object sender, RoutedEventArgs e)
        {
            if (!IsAllMemoriesEmpty())
            {
                if (MessageBox.Show(Localization.Resources.rsReplaceAllMemoriesWithPresetEnvironments, Localization.Resources.rsLoadPresetEnvironments, MessageBoxButton.YesNo, MessageBoxImage.Information) == MessageBoxResult.Yes)
                    LoadEnvironmentPresets();
            }
            else
                LoadEnvironmentPresets();
        }

        /// <summary>
        /// Fills memories from four preset names in the ezFIT read-write config, limited by the
        /// instrument's memory access type. Each SetMemory call is marked as a global operation and
        /// raises the added-memory event.
        /// </summary>
        public void LoadEnvironmentPresets()
        {
            TAppLog.LogMessage( "ucEnvironmentSelection.LoadEnvironmentPresets", "Loading Environment Presets...", "JALTENIX.Log.txt");
            // Each config value must be a TAutofitEnvironment member name; Enum.Parse throws
            // ArgumentException for any other text, and the enum is then turned into its display
            // string.
            string[] _mem = {TTypeTools.GetAutofitStringFromType( (TAutofitEnvironment) Enum.Parse(typeof(TAutofitEnvironment), TAppSettings.GetValueFromReadWriteConfigFile("AutofitTypePresetMem1","ezFIT"))) ,
                             TTypeTools.GetAutofitStringFromType( (TAutofitEnvironment) Enum.Parse(typeof(TAutofitEnvironment), TAppSettings.GetValueFromReadWriteConfigFile("AutofitTypePresetMem2","ezFIT"))) ,
                             TTypeTools.GetAutofitStringFromType( (TAutofitEnvironment) Enum.Parse(typeof(TAutofitEnvironment), TAppSettings.GetValueFromReadWriteConfigFile("AutofitTypePresetMem3","ezFIT"))) ,
                             TTypeTools.GetAutofitStringFromType( (TAutofitEnvironment) Enum.Parse(typeof(TAutofitEnvironment), TAppSettings.GetValueFromReadWriteConfigFile("AutofitTypePresetMem4","ezFIT"))) };
            
            for (int i = 0; i < _mem.Length; i++)
            {
                // The access type is re-read for every slot; if the MemoryAccessType parameter is
                // missing no preset is written at all.
                if (HI[(int)this.Side].ParametersCustom["MemoryAccessType"] != null)
                {
                    switch((TMemAccessType)HI[(int)this.Side].ParametersCustom["MemoryAccessType"].Value)
                    {
                        // PushButton writes only the first preset, Rocker the first two,
                        // ToggleSwitch and any other value all four. Example: Rocker gives
                        // memories 1 and 2 from AutofitTypePresetMem1 and AutofitTypePresetMem2.
                        case TMemAccessType.PushButton:                        
                            if (i < 1)
                                SetMemory(i, _mem[i], true, true, true);
                            break;
                        case TMemAccessType.Rocker:
                            if (i < 2)
                                SetMemory(i, _mem[i], true, true, true);
                            break;
                        case TMemAccessType.ToggleSwitch:                        
                        default:
                            SetMemory(i, _mem[i], true, true, true);
                            break;
                    }
                }
            }
        }

        /// <summary>
        /// Restores one button's label from the instrument's EnvironmentMemoryN parameter, without
        /// events or reordering; btnAutofitMem_Unchecked calls it.
        /// </summary>
        public void LoadEnvironmentFromInstrument(int aMem)
        {
            if (HI[(int)Side].ParametersCustom != null)
            {
                // Clamps to 0..3 so the parameter name stays in range. Example: aMem 7 becomes 3
                // and reads EnvironmentMemory4; aMem -1 becomes 0 and reads EnvironmentMemory1.
                aMem = aMem < 0 ? 0 : aMem > 3 ? 3 : aMem;

                string _envparamname = string.Format("EnvironmentMemory{0}", aMem + 1);
                if (HI[(int)Side].ParametersCustom[_envparamname] != null)
                {
                    SetMemoryContent(aMem, TTypeTools.GetAutofitStringFromType((TAutofitEnvironment)HI[(int)Side].ParametersCustom[_envparamname].Value), false);
                }
            }
        }

        /// <summary>
        /// Copies all four instrument environment parameters into the button labels. Only
        /// EnvironmentMemory1 is tested for presence; SetMemoryContent then skips slots at or
        /// beyond MaxMemories.
        /// </summary>
        public void LoadEnvironmentsFromInstrument()
        {   
            if (HI[(int)Side].ParametersCustom != null)
            {
                if (HI[(int)Side].ParametersCustom["EnvironmentMemory1"] != null)
                {
                    SetMemoryContent(0, TTypeTools.GetAutofitStringFromType((TAutofitEnvironment)HI[(int)Side].ParametersCustom["EnvironmentMemory1"].Value), false);
                    SetMemoryContent(1, TTypeTools.GetAutofitStringFromType((TAutofitEnvironment)HI[(int)Side].ParametersCustom["EnvironmentMemory2"].Value), false);
                    SetMemoryContent(2, TTypeTools.GetAutofitStringFromType((TAutofitEnvironment)HI[(int)Side].ParametersCustom["EnvironmentMemory3"].Value), false);
                    SetMemoryContent(3, TTypeTools.GetAutofitStringFromType((TAutofitEnvironment)HI[(int)Side].ParametersCustom["EnvironmentMemory4"].Value), false);
                }
            }
        }
        
        /// <summary>
        /// Main entry for assigning an environment to a slot from the UI or presets: sets the
        /// label, compacts empty slots forward, optionally highlights, raises the added-memory
        /// event and may adjust the instrument memory count. An aMem outside 0..3 leaves
        /// _autofitbtn null, so no label changes.
        /// </summary>
        public void SetMemory(int aMem, string anEnvironmentValue, bool MustTriggerEvent = true, bool HighlightMemory = false, bool IsGlobalOperation = false)
        {
            ToggleButton _autofitbtn = null;
            string _PreviousEnvironment = "";
            switch (aMem)
            {
                case 0:
                    _autofitbtn = btnAutofitMem1;
                    break;
                case 1:
                    _autofitbtn = btnAutofitMem2;
                    break;
                case 2:
                    _autofitbtn = btnAutofitMem3;
                    break;
                case 3:
                    _autofitbtn = btnAutofitMem4;
                    break;
                default:
                    break;

            }

            if (_autofitbtn != null)
            {
                // The old label is kept so the added-memory event can report both the new and the
                // replaced environment.
                _PreviousEnvironment = (string)_autofitbtn.Content;
                _autofitbtn.Content = anEnvironmentValue;

                // Reorder the memories if necessary and set instrument param values accordingly
                int _index = ReorderEnvironmentButtons(_autofitbtn);

                // Insure Autofit Button of set Mem is checked
                if (HighlightMemory)
                    GetAutofitButton(_index).IsChecked = true;
            }

            // The event carries the index of the button originally written, while the highlight
            // above uses the index after reordering.
            if (MustTriggerEvent)
                AddedMemoryEvent(this.Side, GetAutofitMem(_autofitbtn), anEnvironmentValue, _PreviousEnvironment, HighlightMemory, IsGlobalOperation);

            // If any changes to items in list, correct instrument max mems if necessary
            if (IsMaxMemCountChanged(-1))
                ChangedMaxMemoriesEvent(this.Side);
        }

        /// <summary>
        /// Pushes each button's label into its matching EnvironmentMemory parameter;
        /// SetMemoryInInstrument skips slots beyond MaxMemories.
        /// </summary>
        private void SaveButtonEnvironmentsToInstrument()
        {
            SetMemoryInInstrument(0, (string)btnAutofitMem1.Content);
            SetMemoryInInstrument(1, (string)btnAutofitMem2.Content);
            SetMemoryInInstrument(2, (string)btnAutofitMem3.Content);
            SetMemoryInInstrument(3, (string)btnAutofitMem4.Content);
        }

        /// <summary>
        /// Sets a label without reordering, events or instrument writes; used when loading from the
        /// instrument. Slots at or beyond MaxMemories are left as they are.
        /// </summary>
        public void SetMemoryContent(int aMem, string anEnvironmentValue, bool HighlightMemory = false)
        {
            if (aMem < MaxMemories)
            {
                ToggleButton _autofitbtn = null;
                switch (aMem)
                {
                    case 0:
                        _autofitbtn = btnAutofitMem1;
                        break;
                    case 1:
                        _autofitbtn = btnAutofitMem2;
                        break;
                    case 2:
                        _autofitbtn = btnAutofitMem3;
                        break;
                    case 3:
                        _autofitbtn = btnAutofitMem4;
                        break;
                    default:
                        break;

                }

                if (_autofitbtn != null)
                {
                    _autofitbtn.Content = anEnvironmentValue;

                    if (HighlightMemory)
                        _autofitbtn.IsChecked = true;
                }
            }
        }

        /// <summary>
        /// Returns a slot's label, or an empty string when the slot is at or beyond MaxMemories or
        /// outside 0..3. The cast requires Content to be a string or null.
        /// </summary>
        public string GetMemoryContent(int aMem)
        {
            string _content = string.Empty;

            if (aMem < MaxMemories)
            {
                ToggleButton _autofitbtn = null;
                switch (aMem)
                {
                    case 0:
                        _autofitbtn = btnAutofitMem1;
                        break;
                    case 1:
                        _autofitbtn = btnAutofitMem2;
                        break;
                    case 2:
                        _autofitbtn = btnAutofitMem3;
                        break;
                    case 3:
                        _autofitbtn = btnAutofitMem4;
                        break;
                    default:
                        break;

                }

                if (_autofitbtn != null)
                    _content = (string)_autofitbtn.Content;
            }

            return _content;
        }       

        /// <summary>
        /// Stores a label in the instrument by converting it back to its TAutofitEnvironment value
        /// and writing that as a ushort into EnvironmentMemory1-4. Nothing is written when aMem is
        /// not below MaxMemories, ParametersCustom is null or EnvironmentMemory1 is absent.
        /// </summary>
        public void SetMemoryInInstrument(int aMem, string aValue)
        {
             if (aMem < MaxMemories && HI[(int)Side].ParametersCustom != null)
             {                 
                 if (HI[(int)Side].ParametersCustom["EnvironmentMemory1"] != null)
                 {
                     switch (aMem)            
                     {
                         case 0:                            
                             HI[(int)Side].ParametersCustom["EnvironmentMemory1"].Value = (ushort)TTypeTools.GetAutofitTypeFromString(aValue);
                             break;
                         case 1:                            
                             HI[(int)Side].ParametersCustom["EnvironmentMemory2"].Value = (ushort)TTypeTools.GetAutofitTypeFromString(aValue);
                             break;
                         case 2:                            
                             HI[(int)Side].ParametersCustom["EnvironmentMemory3"].Value = (ushort)TTypeTools.GetAutofitTypeFromString(aValue);
                             break;
                         case 3:                            
                             HI[(int)Side].ParametersCustom["EnvironmentMemory4"].Value = (ushort)TTypeTools.GetAutofitTypeFromString(aValue);
                             break;
                     }                     
                 }
             }           
        }
        #endregion
        
        #region Event Handling
        
        /// <summary>
        /// Checking an empty slot is turned into a request to assign one: the check is undone and
        /// the environment list opens. SelectAutofitMemoriesAll sets IgnoreMemoryCheckEvent to
        /// bypass this while it checks buttons in bulk.
        /// </summary>
        private void btnAutofitMem_Checked(object sender, RoutedEventArgs e)
        {
            if (!IgnoreMemoryCheckEvent)
            {   // If a mem has not been prescribed and an user attempts to check it, open environment selection
                if (IsMemoryEmpty((ToggleButton)sender))
                {
                    ((ToggleButton)sender).IsChecked = false;
                    // The ToggleButton itself is passed as sender; GetParentEnvironmentButton then
                    // resolves it to itself because FindAncestor tests the starting element first.
                    btnSetEnvironments_Click(sender, e);
                }
            }
        }

        /// <summary>
        /// Unchecking a slot replaces its label with the value stored in the instrument parameter
        /// for that memory. ClearButton and SwapButtonContents change IsChecked before Content so
        /// their own content assignment wins over this reload.
        /// </summary>
        private void btnAutofitMem_Unchecked(object sender, RoutedEventArgs e)
        {
            ToggleButton _btn = e.Source as ToggleButton;
            int _mem = GetAutofitMem(_btn);
            LoadEnvironmentFromInstrument(_mem);
        }

        /// <summary>
        /// A click from the per-memory button inside a slot's template checks that slot and fits
        /// only it; a click from any other element fits every checked slot.
        /// </summary>
        private void btnAutofit_Click(object sender, RoutedEventArgs e)
        {
            if (sender is Button)
            {
                ToggleButton _ancestorToggleButton = FindAncestor<ToggleButton>((Button)sender);
                _ancestorToggleButton.IsChecked = true;

                this.AutofitMemAfterCheckingForEmpty(_ancestorToggleButton);

            }
            else
                AutofitSelectedMemories();
        }

        /// <summary>
        /// Fits the four slots one after another, each with its own empty check and user
        /// notification.
        /// </summary>
        public void AutofitAllMem()
        {
            AutofitMemAfterCheckingForEmpty(btnAutofitMem1);
            AutofitMemAfterCheckingForEmpty(btnAutofitMem2);
            AutofitMemAfterCheckingForEmpty(btnAutofitMem3);
            AutofitMemAfterCheckingForEmpty(btnAutofitMem4);
        }

        /// <summary>
        /// The memory number shown to the user is the suffix of the button name. Example:
        /// "btnAutofitMem3" minus the prefix gives "3".
        /// </summary>
        private void AutofitMemAfterCheckingForEmpty(ToggleButton aButton)
        {            
            if (string.Format("{0}", aButton.Content) == string.Empty)
            {
                msgUserNotification.SendUserNotification(String.Format(Localization.Resources.rsMemoryXIsEmpty + " " + Localization.Resources.rsMemoryWasNotAutofitted, aButton.Name.Substring("btnAutofitMem".Length)), Localization.Resources.rsInitialFit, MessageBoxImage.Information, 5, VerticalAlignment.Center);
            }
            else
            {   
                // AutofitMemory uses the label only if the button is checked, so the caller is
                // expected to have checked it first, as btnAutofit_Click does.
                AutofitMemory(GetAutofitMem(aButton));
                msgUserNotification.SendUserNotification(String.Format(Localization.Resources.rsMemoryXWasAutofittedWithXEnvironment, aButton.Name.Substring("btnAutofitMem".Length), aButton.Content), Localization.Resources.rsInitialFit, MessageBoxImage.Information, 5, VerticalAlignment.Center);
            }
        }
        
        /// <summary>
        /// Fits every checked slot in one pass and returns how many fittings were requested. The
        /// cursor stays at Wait except while a message box is shown, and all selections are cleared
        /// at the end.
        /// </summary>
        public int AutofitSelectedMemories()
        {
            Cursor = Cursors.Wait;

            // Array length follows the detected-side memory count. Example: with a count of 2,
            // only checked slots 1 and 2 are copied and slots 3 and 4 are ignored; with 5, index 4
            // stays null and is skipped.
            ushort _MaxMemories = GetInstrumentMaxMemories();    
            int _MemCount = 0;
            TStatusType _st = TStatusType.Info;
            string _EnvironmentStr;
            TProductSpecification _ProdSpecs = ((TFittingViewModel)this.DataContext).GetProductSpecs(Side);
            ((TFittingViewModel)this.DataContext).AutofitAlgorithm = (TAutofitAlgorithm) Enum.Parse(typeof(TAutofitAlgorithm), TAppSettings.GetValueFromReadWriteConfigFile("AutofitAlgorithm", "ezFIT"));

            string[] _MemoryString = new string[(int)_MaxMemories];

            if (btnAutofitMem1.IsChecked == true && _MemoryString.Length > 0) 
                _MemoryString[0] = btnAutofitMem1.Content.ToString();
            
            if (btnAutofitMem2.IsChecked == true && _MemoryString.Length > 1)
                _MemoryString[1] = btnAutofitMem2.Content.ToString();

            if (btnAutofitMem3.IsChecked == true && _MemoryString.Length > 2)
                _MemoryString[2] = btnAutofitMem3.Content.ToString();

            if (btnAutofitMem4.IsChecked == true && _MemoryString.Length > 3)
                _MemoryString[3] = btnAutofitMem4.Content.ToString();
            
            if (DataContext != null)
            {
                Cursor = Cursors.Wait;

                // Only slots whose string was set above, checked and within the count, are fitted;
                // null entries are unchecked or out-of-range slots.
                for (ushort _ChannelIndex = 0; _ChannelIndex < _MaxMemories; _ChannelIndex++)
                {
                    if (_MemoryString[(int)_ChannelIndex] != null)
                    {
                        _EnvironmentStr = _MemoryString[_ChannelIndex];

                        //Special Case for Auto Adapt and Telephone if the product is equipped with the respective option this becomes invalid
                        switch (TTypeTools.GetAutofitTypeFromString(_EnvironmentStr))
                        {
                            case TAutofitEnvironment.AutoAdapt:                          
                                // The AutoAdapt path applies only when the product's adaptive
                                // directionality is not Unavailable, no slot already holds
                                // AutoAdapt, and the instrument Style value is at least 5.
                                if (_ProdSpecs.AdaptiveDirectionality != TOptionType.Unavailable && !IsAutoAdaptEnvironmentPresentInAnyMem() && (int)HI[(int)Side].Style >= 5)
                                {
                                    if (DefaultToAutoAdaptEnvironment == true)
                                    {
                                        _EnvironmentStr = Localization.Resources.rsAutoAdapt;
                                        SetMemory(_ChannelIndex, _EnvironmentStr, false);
                                    }
                                    else if (DefaultToAutoAdaptEnvironment == false)
                                    { }
                                    else
                                    {
                                        // With no stored choice the user is asked only when the
                                        // product has the option as Standard, or as Optional and
                                        // the instrument has a built-in directional mic; otherwise
                                        // the answer is taken as no and false is stored.
                                        Cursor = Cursors.Arrow;

                                        if ((_ProdSpecs.AdaptiveDirectionality == TOptionType.Standard || (_ProdSpecs.AdaptiveDirectionality == TOptionType.Optional && HI[(int)Side].HasBuiltInDirectionalMic)) &&
                                            MessageBox.Show(string.Format(Localization.Resources.rsUseAdaptiveDirAutofit, new string[] {_EnvironmentStr, (_ChannelIndex+1).ToString(), TTypeTools.GetEarSideStringFromType(Side), Localization.Resources.rsAutoAdapt}), Localization.Resources.rsFitSelectedMemories, MessageBoxButton.YesNo, MessageBoxImage.Question) == MessageBoxResult.Yes)
                                        {
                                            Cursor = Cursors.Wait;
                                            DefaultToAutoAdaptEnvironment = true;
                                            _EnvironmentStr = Localization.Resources.rsAutoAdapt;
                                            SetMemory(_ChannelIndex, _EnvironmentStr, false);
                                        }
                                        else
                                        {
                                            Cursor = Cursors.Wait;
                                            DefaultToAutoAdaptEnvironment = false;
                                        }
                                    }
                                }
                                break;
                            // These environments need a telecoil answer; PromptForTelecoilOption
                            // decides it from the product spec or by asking.
                            case TAutofitEnvironment.TelephoneInductionLoop:
                            case TAutofitEnvironment.Loop:
                            case TAutofitEnvironment.HomeOfficeTV:                               
                                Cursor = Cursors.Arrow;
                                // _st is declared outside the loop, so a telecoil answer stays in
                                // effect for later memories in the same pass.
                                _st = PromptForTelecoilOption();                             
                                break;                              
                            default:
                                break;
                        }

                        // The view model is told the environment for this side and memory, then
                        // asked to fit it; the last argument is true only when the telecoil answer
                        // is True.
                        Cursor = Cursors.Wait;
                        ((TFittingViewModel)this.DataContext).SetAutofit(_EnvironmentStr, (ushort)Side, _ChannelIndex);
                        ((TFittingViewModel)this.DataContext).cmdAutofitMemory(_EnvironmentStr, Side, _ChannelIndex, _st == TStatusType.True);
                        _MemCount++;
                    }
                }

                // Autofit the auxiliary memory when auto telecoil is enabled
                if (HI[(int)Side].HasBuiltInAutoTelecoil && HI[(int)Side].ParametersConfig["AutoTelecoil"].Value == 1)
                {
                    ((TFittingViewModel)this.DataContext).cmdAutofitMemory(Localization.Resources.rsTelephone, Side, 4, true);
                    // The auxiliary fit at memory index 4 counts toward the total so the fitting
                    // solution is reset even when no slot was checked.
                    _MemCount++;
                }

                // The solution reset uses the active instrument's style and happens only when at
                // least one fitting was requested.
                if (_MemCount > 0)
                {
                    ((TFittingViewModel)this.DataContext).FittingSolution.Reset(((TFittingViewModel)this.DataContext).Fitting.ActiveInstrument.Style);                    
                }
            }

            // Each uncheck runs btnAutofitMem_Unchecked, which reloads the label from the
            // instrument; the host is then told the fit finished.
            UnselectAutofitMemoriesAll();
            ClickedFitSelectedEvent();
            Cursor = Cursors.Arrow;
            
            return _MemCount;
        }

        /// <summary>
        /// Single-slot version of AutofitSelectedMemories with the same AutoAdapt and telecoil
        /// handling; returns 1 if a fit was requested and 0 otherwise.
        /// </summary>
        public int AutofitMemory(int aMem)
        {
            Cursor = Cursors.Wait;
            int _MemCount = 0;
            
            TStatusType _st = TStatusType.Info;            

            TProductSpecification _ProdSpecs = ((TFittingViewModel)this.DataContext).GetProductSpecs(this.Side);
            
            ((TFittingViewModel)this.DataContext).AutofitAlgorithm = (TAutofitAlgorithm)Enum.Parse(typeof(TAutofitAlgorithm), TAppSettings.GetValueFromReadWriteConfigFile("AutofitAlgorithm", "ezFIT"));

            string _MemoryString = string.Empty;
            ToggleButton _btn = GetAutofitButton(aMem);
            // An unchecked button leaves the string empty, so nothing is fitted and the count
            // stays 0.
            if (_btn.IsChecked == true)
                _MemoryString = _btn.Content.ToString();

            if (DataContext != null)
            {                
                if (_MemoryString != string.Empty)
                {
                    //Special Case for Auto Adapt and Telephone if the product is equipped with the respective option this becomes invalid
                    switch (TTypeTools.GetAutofitTypeFromString(_MemoryString))
                    {
                        case TAutofitEnvironment.AutoAdapt:                            
                            // Same AutoAdapt conditions as the multi-slot path: option not
                            // Unavailable, no AutoAdapt label in any slot, Style value at least 5.
                            if (_ProdSpecs.AdaptiveDirectionality != TOptionType.Unavailable && !IsAutoAdaptEnvironmentPresentInAnyMem() && (int)HI[(int)Side].Style >= 5)
                            {
                                if (DefaultToAutoAdaptEnvironment == true)
                                {
                                    _MemoryString = Localization.Resources.rsAutoAdapt;
                                    SetMemory(aMem, _MemoryString, false);
                                }
                                else if (DefaultToAutoAdaptEnvironment == false)
                                { }
                                else
                                {
                                    // The prompt names the environment, the memory number counted
                                    // from 1, the ear and AutoAdapt; a yes stores true for later
                                    // fits on this side.
                                    Cursor = Cursors.Arrow;

                                    if ((_ProdSpecs.AdaptiveDirectionality == TOptionType.Standard || (_ProdSpecs.AdaptiveDirectionality == TOptionType.Optional && HI[(int)Side].HasBuiltInDirectionalMic)) &&
                                        MessageBox.Show(string.Format(Localization.Resources.rsUseAdaptiveDirAutofit, new string[] { _MemoryString, (aMem + 1).ToString(), TTypeTools.GetEarSideStringFromType(Side), Localization.Resources.rsAutoAdapt }), Localization.Resources.rsFitSelectedMemories, MessageBoxButton.YesNo, MessageBoxImage.Question) == MessageBoxResult.Yes)
                                    {
                                        Cursor = Cursors.Wait;
                                        DefaultToAutoAdaptEnvironment = true;
                                        _MemoryString = Localization.Resources.rsAutoAdapt;
                                        SetMemory(aMem, _MemoryString, false);
                                    }
                                    else
                                    {
                                        Cursor = Cursors.Wait;
                                        DefaultToAutoAdaptEnvironment = false;
                                    }
                                }
                            }
                            break;
                        case TAutofitEnvironment.TelephoneInductionLoop:
                        case TAutofitEnvironment.Loop:
                        case TAutofitEnvironment.HomeOfficeTV:                            
                            Cursor = Cursors.Arrow;
                            _st = PromptForTelecoilOption();                            
                            break;                              
                        default:
                            break;
                    }

                    Cursor = Cursors.Wait;
                    ((TFittingViewModel)this.DataContext).SetAutofit(_MemoryString, (ushort)Side, (ushort)aMem);
                    ((TFittingViewModel)this.DataContext).cmdAutofitMemory(_MemoryString, Side, (ushort)aMem, _st == TStatusType.True);
                    _MemCount++;
                }
            }
            // Unlike the multi-slot path, the reset here targets only this side and memory.
            if (_MemCount > 0)
            {
                ((TFittingViewModel)this.DataContext).FittingSolution.Reset(this.Side, aMem);                
            }

            // Only this slot is unchecked, which reloads its label from the instrument through the
            // Unchecked handler.
            UnselectAutofitMemory(aMem);
            ClickedFitSelectedEvent();
            Cursor = Cursors.Arrow;
            
            return _MemCount;
        }

        /// <summary>
        /// Turns the product's telecoil option into a status: Standard gives True, Unavailable
        /// gives False, and any other value asks the user. Starting from Info guarantees
        /// DisplayPromptMsg shows its question.
        /// </summary>
        private TStatusType PromptForTelecoilOption()
        {            
            TProductSpecification _ProdSpecs = ((TFittingViewModel)this.DataContext).GetProductSpecs(Side);

            switch (_ProdSpecs.Telecoil)
            {
                case TOptionType.Standard: return TStatusType.True;
                case TOptionType.Unavailable: return TStatusType.False;                
                default:
                    TStatusType _st = TStatusType.Info;
                    DisplayPromptMsg(ref _st,
                                      String.Format(Localization.Resources.rsIsXInstrumentEquippedWithTelecoil, TTypeTools.GetEarSideStringFromType(Side)),
                                      Localization.Resources.rsTelecoil);                    
                    return _st;
            }

        }
        
        /// <summary>
        /// True when any of the four slots holds exactly the localized AutoAdapt label.
        /// </summary>
        public bool IsAutoAdaptEnvironmentPresentInAnyMem()
        {
            bool _MemFound = true;

            if (IsAutoAdaptEnvironmentPresent(btnAutofitMem1) || IsAutoAdaptEnvironmentPresent(btnAutofitMem2) || IsAutoAdaptEnvironmentPresent(btnAutofitMem3) || IsAutoAdaptEnvironmentPresent(btnAutofitMem4))
                _MemFound = true;
            else
                _MemFound = false;

            return _MemFound;

        }

        /// <summary>
        /// Compares the trimmed label with the localized AutoAdapt string; case or extra text make
        /// it not match.
        /// </summary>
        public bool IsAutoAdaptEnvironmentPresent(ToggleButton aMemoryButton)
        {
            bool _MemFound = true;
            string _Environment = GetEnvironmentStringFromButton(aMemoryButton);            

            if (_Environment != Localization.Resources.rsAutoAdapt)
                _MemFound = false;
            
            return _MemFound;
        }

        /// <summary>
        /// Looks up the slot button, clamped to 0..3, and returns its trimmed label.
        /// </summary>
        public string GetEnvironmentStringFromMem(int aMemory)
        {
            return GetEnvironmentStringFromButton(GetAutofitButton(aMemory));
        }

        /// <summary>
        /// Content may be a string or a ListBoxItem; null or any other type yields an empty string,
        /// which is how cleared slots read as empty.
        /// </summary>
        public string GetEnvironmentStringFromButton(ToggleButton aMemoryButton)
        {
            string _Environment = "";

            if (aMemoryButton.Content is string)
                _Environment = string.Format("{0}", aMemoryButton.Content).Trim();
            else if (aMemoryButton.Content is ListBoxItem)
                _Environment = string.Format("{0}", ((ListBoxItem)aMemoryButton.Content).Content).Trim();

            return _Environment;
        }
        #endregion

        #region Button Events
        /// <summary>
        /// Handles both the delete-all and the per-slot delete buttons, told apart by "DeleteAll"
        /// in the sender's name, then lets IsMaxMemCountChanged bring the instrument memory count
        /// in line.
        /// </summary>
        private void btnDelete_Click(object sender, RoutedEventArgs e)
        {                        
            int _input = -1;
            bool _LinkSides = true;
            bool _IsDeleteAll = ((Button)sender).Name.Contains("DeleteAll");

            if (_IsDeleteAll)
            {
                if (MessageBox.Show(String.Format("{0}", Localization.Resources.rsDeleteAllMemories), Localization.Resources.rsDelete, MessageBoxButton.YesNo, MessageBoxImage.Question) == MessageBoxResult.Yes)
                    DeleteMemoryAll();
            }
            else
            {
                ToggleButton _ancestorToggleButton = GetParentEnvironmentButton(sender);
                // The index is taken before the confirmation, so a declined delete still passes it
                // on; linking then stays true because _LinkSides is only replaced on confirmation.
                _input = GetAutofitMem(_ancestorToggleButton);

                // Ask to confirm delete mem X
                string _memmsg = String.Format(Localization.Resources.rsDeleteMemoryX, (GetAutofitMem(_ancestorToggleButton) + 1).ToString());
                if (MessageBox.Show(_memmsg, Localization.Resources.rsDelete, MessageBoxButton.YesNo, MessageBoxImage.Question) == MessageBoxResult.Yes)
                {
                    DeleteMemoryButton(_ancestorToggleButton);

                    // After a confirmed single delete, whether the count change is linked to the
                    // other ear comes from IsOppositeDeletedEnvironmentTheSame, set by the host.
                    _LinkSides = this.IsOppositeDeletedEnvironmentTheSame;
                }
            }

            if (IsMaxMemCountChanged(_input, _LinkSides))
                ChangedMaxMemoriesEvent(Side);
        }

        /// <summary>
        /// Clears slots 4, 3 and 2 in that order and keeps slot 1. Going from the end means each
        /// reorder has nothing after the cleared slot to pull forward, so each call clears the slot
        /// it names.
        /// </summary>
        public void DeleteMemoryAll()
        {   
            DeleteMemoryButton(btnAutofitMem4, true, true);
            DeleteMemoryButton(btnAutofitMem3, true, true);
            DeleteMemoryButton(btnAutofitMem2, true, true);
        }

        /// <summary>
        /// Clears a slot by index, compacts the remaining slots and moves instrument parameters
        /// with them, then raises the deleted-memory event with the label read before clearing.
        /// </summary>
        public void DeleteMemory(int aMem, bool MustTriggerEvent = true, bool IsGlobalOperation = false)
        {
            // Use string when creating log
            string _EnvironmentValue = GetEnvironmentStringFromMem(aMem);

            // Only slots below the instrument's MaxMemories are deleted; others keep their label
            // and raise no event.
            if (aMem < ((TFittingViewModel)this.DataContext).Fitting.Instruments[(int)Side].MaxMemories)
            {
                ClearButton(GetAutofitButton(aMem));
                this.ReorderEnvironmentButtons(null, true);

                if (MustTriggerEvent)
                    DeletedMemoryEvent(Side, aMem, _EnvironmentValue, IsGlobalOperation);
            }
        }

        /// <summary>
        /// Button-based counterpart of DeleteMemory with the same checks, compaction and event.
        /// </summary>
        private void DeleteMemoryButton(ToggleButton aButton, bool MustTriggerEvent = true, bool IsGlobalOperation = false)
        {
            int _mem = GetAutofitMem(aButton);
            // Use string when creating log
            string _EnvironmentValue = GetEnvironmentStringFromMem(_mem);

            if (_mem < ((TFittingViewModel)this.DataContext).Fitting.Instruments[(int)Side].MaxMemories)
            {
                ClearButton(aButton);
                this.ReorderEnvironmentButtons(null, true);

                if (MustTriggerEvent)
                    DeletedMemoryEvent(Side, _mem, _EnvironmentValue, IsGlobalOperation);
            }
        }

        /// <summary>
        /// IsChecked is set first so the Unchecked handler's reload from the instrument is then
        /// overwritten by the null Content, leaving the slot empty.
        /// </summary>
        private void ClearButton(ToggleButton aButton)
        {
            aButton.IsChecked = false;
            aButton.Content = null;
        }

        /// <summary>
        /// Swaps a slot with the one before it; for slot 1 GetPreviousButton returns slot 1 itself.
        /// The mouse-enter logic hides this control for the first slot and for empty slots.
        /// </summary>
        private void UpButton_Click(object sender, RoutedEventArgs e)
        {
            ToggleButton _ancestorToggleButton = GetParentEnvironmentButton(sender);
            this.SwapMemories(GetAutofitMem(_ancestorToggleButton), GetAutofitMem(GetPreviousButton(_ancestorToggleButton)));            
        }

        /// <summary>
        /// Swaps a slot with the one after it; for slot 4 GetNextButton returns slot 4 itself.
        /// </summary>
        private void DownButton_Click(object sender, RoutedEventArgs e)
        {
            ToggleButton _ancestorToggleButton = GetParentEnvironmentButton(sender);
            this.SwapMemories(GetAutofitMem(_ancestorToggleButton), GetAutofitMem(GetNextButton(_ancestorToggleButton)));
        }

        /// <summary>
        /// Swaps by button: labels move first, then instrument parameters for the two indexes, then
        /// the event, then a compaction that also moves parameters.
        /// </summary>
        public void SwapMemories(ToggleButton btnA, ToggleButton btnB, bool MustTriggerEvent = true)
        {
            SwapButtonContents(btnA, btnB);
            SwapMemoryParams(GetAutofitMem(btnA), GetAutofitMem(btnB));

            if (MustTriggerEvent)            
                SwapMemoryEvent(this.Side, GetAutofitMem(btnA), GetAutofitMem(btnB));
            
            this.ReorderEnvironmentButtons(null, true);
        }

        /// <summary>
        /// Swaps by index with the same order of steps as the button overload; the final compaction
        /// matters when one of the swapped slots was empty.
        /// </summary>
        public void SwapMemories(int aMemA, int aMemB, bool MustTriggerEvent = true)
        {
            SwapMemoryLabels(aMemA, aMemB);
            SwapMemoryParams(aMemA, aMemB);

            if (MustTriggerEvent)            
                SwapMemoryEvent(this.Side, aMemA, aMemB);

            this.ReorderEnvironmentButtons(null, true);
        }

        /// <summary>
        /// Swaps two EnvironmentMemory parameters in the instrument. Write mode is switched to
        /// ToComputerMemory for the four accesses and restored in finally, even when one throws.
        /// Returns true only when all four accesses completed.
        /// </summary>
        private bool SwapEnvironmentsInInstrument(int aMemA, int aMemB)
        {
            ushort _a, _b;
            bool _SwapResult = false;
            TWriteImmediately _wtemp = HI[(int)Side].WriteImmediately;

            if (DataContext != null)
            {                
                if (HI[(int)Side].ParametersCustom != null)
                {                    
                    try
                    {
                        HI[(int)Side].WriteImmediately = TWriteImmediately.ToComputerMemory;
                        // The indexer's second argument is passed as false for these reads and
                        // writes; the new values are written crosswise from the saved copies.
                        _a = HI[(int)Side].ParametersCustom[string.Format("EnvironmentMemory{0}", aMemA + 1), false].Value;
                        _b = HI[(int)Side].ParametersCustom[string.Format("EnvironmentMemory{0}", aMemB + 1), false].Value;

                        HI[(int)Side].ParametersCustom[string.Format("EnvironmentMemory{0}", aMemA + 1), false].Value = _b;
                        HI[(int)Side].ParametersCustom[string.Format("EnvironmentMemory{0}", aMemB + 1), false].Value = _a;

                        _SwapResult = true;
                    }
                    finally
                    {
                        HI[(int)Side].WriteImmediately = _wtemp;                        
                    }                        
                }
            }
            
            return _SwapResult;
        }

        /// <summary>
        /// Exchanges IsChecked, Content and Visibility of two slots, using a spare ToggleButton as
        /// holder. IsChecked is set before Content on each button so labels written by the Checked
        /// or Unchecked handlers are replaced by the swapped content.
        /// </summary>
        private void SwapButtonContents(ToggleButton btnA, ToggleButton btnB)
        {
            // Temp values from button A                              
            ToggleButton _temp = new ToggleButton();
            _temp.IsChecked = btnA.IsChecked;
            _temp.Content = btnA.Content;            
            _temp.Visibility = btnA.Visibility;

            // Swap 
            btnA.IsChecked = btnB.IsChecked;
            btnA.Content = btnB.Content;
            btnA.Visibility = btnB.Visibility;

            // Set Temp to B
            btnB.IsChecked = _temp.IsChecked;
            btnB.Content = _temp.Content;            
            btnB.Visibility = _temp.Visibility;         
        }
        private void SwapMemoryLabels(int aMemA, int aMemB)
        {            
            SwapButtonContents(GetAutofitButton(aMemA), GetAutofitButton(aMemB));
        }

        /// <summary>
        /// Swaps memory parameters in the instrument first; the environment parameters are swapped
        /// only when that call returns true. Returns false with no DataContext.
        /// </summary>
        private bool SwapMemoryParams(int aMemA, int aMemB)
        {            
            bool _SwapResult = false;

            if (DataContext != null)
            {
                if (HI[(int)Side].SwapMemoryParameters((ushort)aMemA, (ushort)aMemB))                
                    _SwapResult = SwapEnvironmentsInInstrument(aMemA, aMemB);
            }

            return _SwapResult;
        }

        /// <summary>
        /// Maps a slot to the one before it by the number after "btnAutofitMem"; slot 1 and unknown
        /// numbers give slot 1. Convert.ToInt32 throws FormatException if the suffix is not
        /// numeric.
        /// </summary>
        private ToggleButton GetPreviousButton(ToggleButton aButton)
        {
            ToggleButton _btn;

            switch (Convert.ToInt32(aButton.Name.Substring("btnAutofitMem".Length)))
            {
                case 1:
                    _btn = btnAutofitMem1;
                    break;
                case 2:
                    _btn = btnAutofitMem1;
                    break;
                case 3:
                    _btn = btnAutofitMem2;
                    break;
                case 4:
                    _btn = btnAutofitMem3;
                    break;
                default:
                    _btn = btnAutofitMem1;
                    break;
            }

            return _btn;
        }

        /// <summary>
        /// Maps a slot to the one after it; slot 4 stays at slot 4 and unknown numbers give slot 1.
        /// </summary>
        private ToggleButton GetNextButton(ToggleButton aButton)
        {
            ToggleButton _btn;

            switch (Convert.ToInt32(aButton.Name.Substring("btnAutofitMem".Length)))
            {
                case 1:
                    _btn = btnAutofitMem2;
                    break;
                case 2:
                    _btn = btnAutofitMem3;
                    break;
                case 3:
                    _btn = btnAutofitMem4;
                    break;
                case 4:
                    _btn = btnAutofitMem4;
                    break;
                default:
                    _btn = btnAutofitMem1;
                    break;
            }

            return _btn;
        }

        /// <summary>
        /// Resolves the memory slot a click belongs to: a Button inside a slot's template walks up
        /// the visual tree to the enclosing ToggleButton, and a ToggleButton resolves to itself.
        /// </summary>
        private ToggleButton GetParentEnvironmentButton(object senderChildActionButton)
        {
            if ((senderChildActionButton) is Button)
                return FindAncestor<ToggleButton>((Button)senderChildActionButton);
            else
                return FindAncestor<ToggleButton>((ToggleButton)senderChildActionButton);  
        }

        // Returns index of aMemButtonToTrack after the memories are moved
        public int ReorderEnvironmentButtons(ToggleButton aMemButtonToTrack = null, bool AffectInstrumentParams = false)
        {            
            // Moves non-empty slots forward so empty ones collect at the end, optionally moving
            // instrument parameters with them. Example: [A, empty, empty, B] with slot 4 tracked
            // becomes [A, B, empty, empty] and returns 1.
            int _TrackedMem = -1;
            int _IndexOfMemToTrack=-1;
            if (aMemButtonToTrack != null)
            {
                _TrackedMem = GetAutofitMem(aMemButtonToTrack);
                _IndexOfMemToTrack = _TrackedMem; //Default to original mem index as it is where empty mems have been removed
            }

            //Move any Empty Mems to end of button list and sorted params accordingly
            ToggleButton[] _btnlist = { btnAutofitMem1, btnAutofitMem2, btnAutofitMem3, btnAutofitMem4 };
            // Only the first three positions are filled from later ones; once they are compacted
            // the last position is empty or already holds the last label.
            for (int i = 0; i < _btnlist.Length-1; i++)//Last button will then be empty by default
            {
                //Always update next immediate to avoid swapping constantly on multiple empty mems
                int j=i+1;
                // For an empty slot i, search forward for the first filled slot, swap once and
                // stop; the break keeps a slot from being swapped again in the same pass.
                while(IsMemoryEmpty(_btnlist[i]) && j < _btnlist.Length)
                {
                    if(!IsMemoryEmpty(_btnlist[j]))
                    {
                        if (AffectInstrumentParams)
                            SwapMemoryParams(i, j);
                        SwapButtonContents(_btnlist[i], _btnlist[j]);
                        // When the tracked slot is the one moved forward, its new position becomes
                        // the returned index; otherwise it stays at its own index, or -1 when
                        // nothing is tracked.
                        if (_TrackedMem == j)
                            _IndexOfMemToTrack = i;
                        break;
                    }
                    j++;
                }
            }

            return _IndexOfMemToTrack; // Index of tracked mem being used during swaps. Initial at call.
        }

        /// <summary>
        /// Opens the copy panel for this side with the clicked slot as the source memory.
        /// </summary>
        private void btnCopyMem_Click(object sender, RoutedEventArgs e)
        {
            int _srcMem = -1;

            if (sender is Button)
            {
                ToggleButton _ancestorToggleButton = FindAncestor<ToggleButton>((Button)sender);
                _srcMem = GetAutofitMem(_ancestorToggleButton);
                _srcMem = _srcMem > -1 ? _srcMem : 0;

                this.OpenPanelMemCopy(this.Side, (ushort)_srcMem);
            }
        }

        private void btnCopyMemAll_Click(object sender, RoutedEventArgs e)
        {
            if (sender is Button)
            {
                ushort _srcMem = 0;   // src mem is always mem num 1 when copying all                

                // CopyAllMem makes the panel draw links for every memory instead of a single
                // source.
                this.OpenPanelMemCopy(this.Side, _srcMem, TTargetMemCopyOperation.CopyAllMem);
            }
        }

        /// <summary>
        /// The per-row option buttons are shown only while the pointer is over the options bar.
        /// </summary>
        private void pnlOptionsForAll_MouseEnter(object sender, MouseEventArgs e)
        {
            pnlOptions.Visibility = Visibility.Visible;
        }

        private void pnlOptionsForAll_MouseLeave(object sender, MouseEventArgs e)
        {
            pnlOptions.Visibility = Visibility.Collapsed;
        }

        private void btnSetEnvironment_MouseEnter(object sender, MouseEventArgs e)
        {
        }

        /// <summary>
        /// Sets which per-slot controls show while the pointer is over a slot, then raises the
        /// mouse-enter event. Delete hides with fewer than 2 memories or an empty slot; move-up
        /// hides on the first slot or an empty one; move-down hides on the last usable slot, on
        /// slot 4 or on an empty one.
        /// </summary>
        private void btnAutofitMem_MouseEnter(object sender, MouseEventArgs e)//Checkbox
        {
            ushort _MaxMems = GetInstrumentMaxMemories();

            ToggleButton _btnToggle = e.Source as ToggleButton;
            int _mem = GetAutofitMem(_btnToggle);
            
            // The controls live in the ToggleButton's template, so they are found by name;
            // _btnDelete is reused for each control looked up below.
            Button _btnDelete = _btnToggle.Template.FindName("btnDelete", _btnToggle) as Button;
            if (_MaxMems < 2)
            {
                _btnDelete.Visibility = Visibility.Collapsed;
            }
            else
            {
                if (!IsMemoryEmpty(_btnToggle))
                {
                    _btnDelete.Visibility = Visibility.Visible;
                }
                else
                {
                    _btnDelete.Visibility = Visibility.Collapsed;
                }
            }

            _btnDelete = _btnToggle.Template.FindName("btnMoveUp", _btnToggle) as Button;
            if (_mem == 0)
            {
                _btnDelete.Visibility = Visibility.Collapsed;
            }
            else
            {
                if (!IsMemoryEmpty(_btnToggle))
                {
                    _btnDelete.Visibility = Visibility.Visible;
                }
                else
                {
                    _btnDelete.Visibility = Visibility.Collapsed;
                }
            }            

            _btnDelete = _btnToggle.Template.FindName("btnMoveDown", _btnToggle) as Button;
            // Example: with 3 memories, slot index 2 hides move-down because it equals 3 - 1, and
            // index 3 hides it in any case.
            if (_mem == _MaxMems - 1 || (_mem == 3))
            {
                _btnDelete.Visibility = Visibility.Collapsed;
            }
            else
            {
                if (!IsMemoryEmpty(_btnToggle))
                {
                    _btnDelete.Visibility = Visibility.Visible;
                }
                else
                {
                    _btnDelete.Visibility = Visibility.Collapsed;
                }
            }

            // Show/Hide Info
            TextBlock _InfoText = _btnToggle.Template.FindName("txtInfo", _btnToggle) as TextBlock;
            if (this.HI[(int)Side].ParametersCustom != null)
            {
                if (this.HI[(int)Side].ParametersCustom["MemoryAccessType"] != null)
                {
                    switch ((TMemAccessType)HI[(int)Side].ParametersCustom["MemoryAccessType"].Value)
                    {
                        case TMemAccessType.PushButton:                            
                            break;
                        case TMemAccessType.Rocker:
                            // Mem 1 & 2
                            if (IsMemoryEmpty(_btnToggle) && _mem >= 2)
                            {   // for empty mems above 2, "N/A" to indicate they are not available or need to be accessed earlier via a button press                            
                                // Example: under Rocker access, an empty slot 3 or 4 shows the
                                // not-available text and hides both its set-environment and
                                // autofit controls.
                                _InfoText.Text = Localization.Resources.rsNotAvailable;
                                _btnDelete = _btnToggle.Template.FindName("btnSetEnvironment", _btnToggle) as Button;
                                _btnDelete.Visibility = Visibility.Collapsed;
                                _btnDelete = _btnToggle.Template.FindName("btnAutofit", _btnToggle) as Button;
                                _btnDelete.Visibility = Visibility.Collapsed;
                            }
                            break;
                        case TMemAccessType.ToggleSwitch:                            
                        default:    
                            // Under ToggleSwitch and unknown access types the info text is cleared
                            // and autofit shows only for a filled slot; PushButton changes nothing
                            // here.
                            _InfoText.Text = "";
                            if (IsMemoryEmpty(_btnToggle))
                            {                                
                                _btnDelete = _btnToggle.Template.FindName("btnAutofit", _btnToggle) as Button;
                                _btnDelete.Visibility = Visibility.Collapsed;
                            }
                            else
                            {
                                _btnDelete = _btnToggle.Template.FindName("btnAutofit", _btnToggle) as Button;
                                _btnDelete.Visibility = Visibility.Visible;
                            }
                            break;
                    }
                }                
            }


            // Hosts receive the side, the slot index and the slot's current label.
            OnMouseEnterEnvironmentButtonEvent(this.Side, _mem, this.GetEnvironmentStringFromMem(_mem));
        }

        /// <summary>
        /// Undoes every change the mouse-enter handler may have made on any slot: info texts
        /// cleared and all four autofit controls shown again, whichever slot the pointer left.
        /// </summary>
        private void btnAutofitMem_MouseLeave(object sender, MouseEventArgs e)//Checkbox
        {
            ((TextBlock)btnAutofitMem1.Template.FindName("txtInfo", btnAutofitMem1)).Text = String.Empty;
            ((TextBlock)btnAutofitMem2.Template.FindName("txtInfo", btnAutofitMem2)).Text = String.Empty;
            ((TextBlock)btnAutofitMem3.Template.FindName("txtInfo", btnAutofitMem3)).Text = String.Empty;
            ((TextBlock)btnAutofitMem4.Template.FindName("txtInfo", btnAutofitMem4)).Text = String.Empty;            
            ((Button)btnAutofitMem1.Template.FindName("btnAutofit", btnAutofitMem1)).Visibility = Visibility.Visible;
            ((Button)btnAutofitMem2.Template.FindName("btnAutofit", btnAutofitMem2)).Visibility = Visibility.Visible;
            ((Button)btnAutofitMem3.Template.FindName("btnAutofit", btnAutofitMem3)).Visibility = Visibility.Visible;
            ((Button)btnAutofitMem4.Template.FindName("btnAutofit", btnAutofitMem4)).Visibility = Visibility.Visible;

            ushort _MaxMems = GetInstrumentMaxMemories();

            // The leave event reports the slot taken from the event source, with its current
            // label.
            ToggleButton _btn = e.Source as ToggleButton;
            int _mem = GetAutofitMem(_btn);

            OnMouseLeaveEnvironmentButtonEvent(this.Side, _mem, this.GetEnvironmentStringFromMem(_mem));
       
        }
#endregion      

        #region Panel Open Close Methods

        /// <summary>
        /// Acts as a toggle: clicking while a panel is open only closes it, whichever view _pnl
        /// holds; a closed panel is discarded and a fresh list panel is built.
        /// </summary>
        private void OpenPanelEnvironmentList()
        {
            if (_pnl != null)
            {
                if (_pnl.IsOpen)
                {
                    _pnl.ClosePanel();
                    _pnl.Close();
                }
                else
                {
                    _pnl.Close();
                    CreatePanelAvailEnvironmentList();
                }
            }
            else
                CreatePanelAvailEnvironmentList();            
        }
        
        private void CreatePanelAvailEnvironmentList()
        {            
            // The list's DataContext is this control, not the view model; grdRootLayout hosts the
            // sliding panel.
            _pnl = new TSlidingPanel(this.grdRootLayout, new ucEnvironmentList() { DataContext = this }, Localization.Resources.rsSelectEnvironment, 0, 1, 1, 1);
            // The list is filled before its events are wired; each handler is removed and added
            // again, so it is never attached twice to this control.
            PopulateAvailEnvironmentList();
            
            // Events are coming from the new control
            ((ucEnvironmentList)_pnl.MainControl).OnChangedSelection -= new ucEnvironmentList.OnChangedSelectionHandler(EnvironmentList_OnChangedSelection);
            ((ucEnvironmentList)_pnl.MainControl).OnChangedSelection += new ucEnvironmentList.OnChangedSelectionHandler(EnvironmentList_OnChangedSelection);

            ((ucEnvironmentList)_pnl.MainControl).OnClose -= new ucEnvironmentList.OnCloseHandler(EnvironmentList_OnClose);
            ((ucEnvironmentList)_pnl.MainControl).OnClose += new ucEnvironmentList.OnCloseHandler(EnvironmentList_OnClose);
        }

        /// <summary>
        /// Builds the choice list from localized names, adding AutoAdapt, relay variants and the
        /// loop system according to the product spec for this side.
        /// </summary>
        private void PopulateAvailEnvironmentList()
        {
            // populate names into the listbox
            ListBox _source = ((ucEnvironmentList)_pnl.MainControl).lstAvailableEnvironments;
            _source.Items.Clear();
            _source.Items.Add(Localization.Resources.rsNormalWDRC);            
            _source.Items.Add(Localization.Resources.rsLinear);
            _source.Items.Add(Localization.Resources.rsIntenseNoise);            
            _source.Items.Add(Localization.Resources.rsMusic);
            _source.Items.Add(Localization.Resources.rsRestaurantParty);
            _source.Items.Add(Localization.Resources.rsTelephone);
            _source.Items.Add(Localization.Resources.rsTelevision);
            _source.Items.Add(Localization.Resources.rsTheatreWorshipHall);

            //  Autoadaptive option availability
            TProductSpecification _specs = ((TFittingViewModel)this.DataContext).GetProductSpecs(Side);
            bool _isautoadaptiveavail = false;
            switch (_specs.AdaptiveDirectionality)
            {
                case TOptionType.Unavailable:
                    _isautoadaptiveavail = false;       //  No autoadaptive option
                    break;
                case TOptionType.Standard:
                    _isautoadaptiveavail = true;       
                    break;
                case TOptionType.Optional:                
                    // For an optional feature, AutoAdapt is offered only when the AdaptiveDir
                    // parameter exists on the valid side's instrument and is visible.
                    _isautoadaptiveavail = HI[(int)ValidSide].ParametersCustom["AdaptiveDir"] != null && HI[(int)ValidSide].ParametersCustom["AdaptiveDir"].IsVisible;
                    break;
            }
            // AutoAdapt is placed first so it appears at the top of the list.
            if (_isautoadaptiveavail)
                _source.Items.Insert(0, Localization.Resources.rsAutoAdapt);

            if (_specs.BluetoothCompatible)
            {                
                // Each relay entry goes right after its base name. Example: Music, Music (via
                // relay), Restaurant/Party, Telephone, Telephone (via relay), Television,
                // Television (via relay), Theatre.
                List<string> _viarelay = new List<string>() { Localization.Resources.rsMusic, Localization.Resources.rsTelephone, Localization.Resources.rsTelevision };

                foreach (string _var in _viarelay)                
                    _source.Items.Insert(_source.Items.IndexOf(_var) + 1, String.Format("{0} ({1})", _var, Localization.Resources.rsViaRelay));
            }
            
            // Add loop system, if a telecoil is available
            if (!_specs.Telecoil.Equals(TOptionType.Unavailable))            
                _source.Items.Add(Localization.Resources.rsLoopSystem);
        }
        
        #endregion

        #region Memory Copy Panel
        
        /// <summary>
        /// Toggle behaviour for the copy panel: an open copy panel for the same side is closed; any
        /// other open or closed panel is replaced by a new copy panel.
        /// </summary>
        private void OpenPanelMemCopy(TSide aSourceSide, ushort aSourceMem, TTargetMemCopyOperation anOperation = TTargetMemCopyOperation.CopySingleMem)
        {
            if (_pnl != null)
            {
                if (_pnl.IsOpen)
                {
                    if (_pnl.MainControl is ucMemoryCopy && ((ucMemoryCopy)_pnl.MainControl).PanelActiveSide == aSourceSide)
                    {                        
                        _pnl.ClosePanel();
                        _pnl.Close();
                    }
                    else
                    {
                        _pnl.ClosePanel();
                        _pnl.Close();
                        CreatePanelMemoryCopy(aSourceSide, aSourceMem, anOperation);
                    }
                }
                else
                {
                    _pnl.Close();
                    CreatePanelMemoryCopy(aSourceSide, aSourceMem, anOperation);
                }
            }
            else
                CreatePanelMemoryCopy(aSourceSide, aSourceMem, anOperation);
        }

        private void CreatePanelMemoryCopy(TSide aSrcSide, ushort aSourceMem, TTargetMemCopyOperation anOperation = TTargetMemCopyOperation.CopySingleMem)
        {
            // The copy view gets the view model as DataContext and the source side, unlike the
            // environment list, which gets this control.
            _pnl = new TSlidingPanel(this.grdRootLayout, new ucMemoryCopy() { DataContext = this.DataContext, PanelActiveSide = aSrcSide }, Localization.Resources.rsCopyMemories, 0, 0, 8, 8);

            if (_pnl.MainControl != null)
            {
                ((ucMemoryCopy)_pnl.MainControl).OnCopyMemorySelected -= new ucMemoryCopy.OnCopyMemorySelectedHandler(pnlMemoryCopy_OnCopyMemorySelected);
                ((ucMemoryCopy)_pnl.MainControl).OnCopyMemorySelected += new ucMemoryCopy.OnCopyMemorySelectedHandler(pnlMemoryCopy_OnCopyMemorySelected);

                ((ucMemoryCopy)_pnl.MainControl).OnCopyMemoryAll -= new ucMemoryCopy.OnCopyMemoryAllHandler(pnlMemoryCopy_OnCopyMemoryAll);
                ((ucMemoryCopy)_pnl.MainControl).OnCopyMemoryAll += new ucMemoryCopy.OnCopyMemoryAllHandler(pnlMemoryCopy_OnCopyMemoryAll);

                ((ucMemoryCopy)_pnl.MainControl).OnClose -= new ucMemoryCopy.OnCloseHandler(pnlMemCopy_OnClose);
                ((ucMemoryCopy)_pnl.MainControl).OnClose += new ucMemoryCopy.OnCloseHandler(pnlMemCopy_OnClose);

                // operation specific setup
                ((ucMemoryCopy)_pnl.MainControl).TargetMemCopyOperation = anOperation;
                // A single copy marks the source memory and clears earlier links; a copy-all draws
                // links to the opposite instrument's memories.
                switch (anOperation)
                {
                    case TTargetMemCopyOperation.CopySingleMem:
                        ((ucMemoryCopy)_pnl.MainControl).SetActiveMemory(aSourceMem);
                        ((ucMemoryCopy)_pnl.MainControl).ClearAndResetLinks();
                        break;
                    case TTargetMemCopyOperation.CopyAllMem:
                        ((ucMemoryCopy)_pnl.MainControl).DrawOppositeInstrumentMemoryAllLinksWithArrows(aSrcSide);
                        break;
                    default:
                        break;
                }
            }
        }
        
        /// <summary>
        /// Relays the copy panel's selection as this control's own copy event with the same sides
        /// and memories.
        /// </summary>
        private void pnlMemoryCopy_OnCopyMemorySelected(object sender, MemCopyEventArgs ev)
        {
            OnCopyMemorySelectedEvent(ev.srcSide, ev.dstSide, ev.srcMem, ev.dstMem);
        }

        private void pnlMemoryCopy_OnCopyMemoryAll(object sender, MemCopyEventArgs ev)
        {
            OnCopyMemoryAllEvent(ev.srcSide, ev.dstSide);
        }

        #endregion

        /// <summary>
        /// Re-applies the memory-count limits to the slots; does nothing until a DataContext is
        /// set.
        /// </summary>
        public void SetVisibility()
        {
            if (this.DataContext != null)
            {
                ActivateAutofitButtonAll();
            }
        }

        

        /// <summary>
        /// Enables slot 1 and disables the rest, then enables each further slot the memory count
        /// allows. Example: with 2 memories, slots 1 and 2 are enabled and 3 and 4 disabled.
        /// </summary>
        private void EnableAutofitButtonAll()
        {
            ushort _MaxMemories = GetInstrumentMaxMemories();

            EnableAutofitButton(0, Side, DetectedSide, true);
            EnableAutofitButton(1, Side, DetectedSide, false);
            EnableAutofitButton(2, Side, DetectedSide, false);
            EnableAutofitButton(3, Side, DetectedSide, false);

            if (_MaxMemories > 1)
                EnableAutofitButton(1, Side, DetectedSide, true);
            if (_MaxMemories > 2)
                EnableAutofitButton(2, Side, DetectedSide, true);
            if (_MaxMemories > 3)
                EnableAutofitButton(3, Side, DetectedSide, true);
        }

        /// <summary>
        /// A Left control is disabled when only the right instrument is detected, and a Right
        /// control when only the left one is; otherwise IsEnabled is applied. Any other Side value
        /// changes nothing.
        /// </summary>
        private void EnableAutofitButton(int aMem, TSide aSide, TInstrumentDetectedResults aDetectedSide, bool IsEnabled = true)
        {   
            ToggleButton _currenAutofitBtn = GetAutofitButton(aMem);
            
            switch (aSide)
            {
                case TSide.Left:
                    if (aDetectedSide == TInstrumentDetectedResults.Right)
                    {
                        _currenAutofitBtn.IsEnabled = false;
                    }
                    else
                    {
                        _currenAutofitBtn.IsEnabled = IsEnabled;
                    }
                    break;
                case TSide.Right:
                    if (aDetectedSide == TInstrumentDetectedResults.Left)
                    {
                        _currenAutofitBtn.IsEnabled = false;
                    }
                    else
                    {
                        _currenAutofitBtn.IsEnabled = IsEnabled;
                    }
                    break;
                default:
                    break;
            }
        }

        /// <summary>
        /// Clears each slot at or beyond the memory count; slot 1 is never cleared. Example: with 2
        /// memories, slots 3 and 4 are cleared.
        /// </summary>
        private void ActivateAutofitButtonAll()
        {
            ushort _MaxMemories = GetInstrumentMaxMemories();

            if (_MaxMemories < 4)
                ClearButton(btnAutofitMem4);

            if (_MaxMemories < 3)
                ClearButton(btnAutofitMem3);

            if (_MaxMemories < 2)
                ClearButton(btnAutofitMem2);
        }

        /// <summary>
        /// Same enable rule as EnableAutofitButton: the opposite-side-only detection disables the
        /// slot, otherwise IsEnabled is applied.
        /// </summary>
        private void ActivateAutofitButton(int aMem, TSide aSide, TInstrumentDetectedResults aDetectedSide, bool IsEnabled = true)
        {
            ToggleButton _currenAutofitBtn = GetAutofitButton(aMem);

            switch (aSide)
            {
                case TSide.Left:
                    if (aDetectedSide == TInstrumentDetectedResults.Right)
                    {
                        _currenAutofitBtn.IsEnabled = false;
                    }
                    else
                    {
                        _currenAutofitBtn.IsEnabled = IsEnabled;
                    }
                    break;
                case TSide.Right:
                    if (aDetectedSide == TInstrumentDetectedResults.Left)
                    {
                        _currenAutofitBtn.IsEnabled = false;
                    }
                    else
                    {
                        _currenAutofitBtn.IsEnabled = IsEnabled;
                    }
                    break;
                default:
                    break;
            }
        }

        /// <summary>
        /// Shows slot 1, hides the others, then shows those the memory count allows. Hidden keeps
        /// the layout space of the unused slots.
        /// </summary>
        private void SetAutofitButtonAllVisibility()
        {
            ushort _MaxMemories = GetInstrumentMaxMemories();

            SetAutofitButtonVisibility(0, Side, DetectedSide, Visibility.Visible);
            SetAutofitButtonVisibility(1, Side, DetectedSide, Visibility.Hidden);
            SetAutofitButtonVisibility(2, Side, DetectedSide, Visibility.Hidden);
            SetAutofitButtonVisibility(3, Side, DetectedSide, Visibility.Hidden);

            if (_MaxMemories > 1)
                SetAutofitButtonVisibility(1, Side, DetectedSide, Visibility.Visible);
            if (_MaxMemories > 2)
                SetAutofitButtonVisibility(2, Side, DetectedSide, Visibility.Visible);
            if (_MaxMemories > 3)
                SetAutofitButtonVisibility(3, Side, DetectedSide, Visibility.Visible);
        }

        /// <summary>
        /// A slot on the side that was not detected is collapsed and takes no space; otherwise the
        /// requested visibility is applied.
        /// </summary>
        private void SetAutofitButtonVisibility(int aMem, TSide aSide, TInstrumentDetectedResults aDetectedSide, Visibility aVisibility)
        {
            ToggleButton _currenAutofitBtn = GetAutofitButton(aMem);

            switch (aSide)
            {
                case TSide.Left:
                    if (aDetectedSide == TInstrumentDetectedResults.Right)
                    {
                        _currenAutofitBtn.Visibility = Visibility.Collapsed;
                    }
                    else
                    {
                        _currenAutofitBtn.Visibility = aVisibility;
                    }
                    break;
                case TSide.Right:
                    if (aDetectedSide == TInstrumentDetectedResults.Left)
                    {
                        _currenAutofitBtn.Visibility = Visibility.Collapsed;
                    }
                    else
                    {
                        _currenAutofitBtn.Visibility = aVisibility;
                    }
                    break;
                default:
                    break;
            }
        }

        /// <summary>
        /// True when at least one of the four slots is checked.
        /// </summary>
        public bool IsAnyAutofitMemoriesSelected()
        {
            bool _IsAnySelected = false;

            if (btnAutofitMem1.IsChecked == true) _IsAnySelected = true;
            if (btnAutofitMem2.IsChecked == true) _IsAnySelected = true;
            if (btnAutofitMem3.IsChecked == true) _IsAnySelected = true;
            if (btnAutofitMem4.IsChecked == true) _IsAnySelected = true;

            return _IsAnySelected;
        }

        /// <summary>
        /// The flag stops btnAutofitMem_Checked from opening the environment list for empty slots
        /// during the bulk check. Slot 1 is checked even when empty; with CheckForValidMem false
        /// all four are checked.
        /// </summary>
        public void SelectAutofitMemoriesAll(bool CheckForValidMem = true)
        {
            IgnoreMemoryCheckEvent = true;
            if (CheckForValidMem)
            {
                btnAutofitMem1.IsChecked = true;
                if (!IsMemoryEmpty(btnAutofitMem2)) btnAutofitMem2.IsChecked = true;
                if (!IsMemoryEmpty(btnAutofitMem3)) btnAutofitMem3.IsChecked = true;
                if (!IsMemoryEmpty(btnAutofitMem4)) btnAutofitMem4.IsChecked = true;
            }
            else
            {
                btnAutofitMem1.IsChecked = true;
                btnAutofitMem2.IsChecked = true;
                btnAutofitMem3.IsChecked = true;
                btnAutofitMem4.IsChecked = true;
            }
            IgnoreMemoryCheckEvent = false;
        }

        /// <summary>
        /// Each change from checked to unchecked runs btnAutofitMem_Unchecked, which reloads that
        /// slot's label from the instrument.
        /// </summary>
        public void UnselectAutofitMemoriesAll()
        {
            btnAutofitMem1.IsChecked = false;
            btnAutofitMem2.IsChecked = false;
            btnAutofitMem3.IsChecked = false;
            btnAutofitMem4.IsChecked = false;
        }

        /// <summary>
        /// Slot index is clamped to 0..3 by GetAutofitButton.
        /// </summary>
        public void UnselectAutofitMemory(int aMem)
        {                       
            GetAutofitButton(aMem).IsChecked = false;
        }

        // Check to see if the number of memories in the instrument need to change in order to match currently moved/filled/cleared mems
        // MemDeleted -2=deleted but nothing to track, -1=not deleted (no track neede/wanted), 0-3=deleted
        private bool IsMaxMemCountChanged(int MemDeleted = -1, bool LinkSides = true)
        {
            // Counts non-empty slots and, when that differs from the instrument's MaxMemories,
            // writes the new count to the MaxMemories parameter. Example: three filled slots with
            // MaxMemories 4 writes 3; no filled slots writes 1.
            bool _MemCountChanged = false;
            
            // Count memories set and update memcount in instrument
            int _MemCounter = 0;
            ushort _CurrentMax = MaxMemories;            

            if (!IsMemoryEmpty(btnAutofitMem1)) _MemCounter++;
            if (!IsMemoryEmpty(btnAutofitMem2)) _MemCounter++;
            if (!IsMemoryEmpty(btnAutofitMem3)) _MemCounter++;
            if (!IsMemoryEmpty(btnAutofitMem4)) _MemCounter++;
            
            if (_MemCounter > 4) _MemCounter = 4; // only 4 possible
            
            if (_MemCounter > _CurrentMax)
            {
                _MemCountChanged = true;
            }
            else if (_MemCounter < _CurrentMax)
            {                
                _MemCountChanged = true;
            }
            else
                _MemCountChanged = false;
                        

            // Update Instr
            if (_MemCountChanged)
            {
                if (DetectedSide == TInstrumentDetectedResults.Both)
                {                    
                    // With both instruments present, linking the change to the other ear is
                    // dropped when the deleted slot does not exist there. Example: deleting index
                    // 2 while the other ear has 2 memories gives 2 < 2, false.
                    TSide _OtherSide = Side == TSide.Left ? TSide.Right : TSide.Left;
                    
                    // If deleting memory i and i >= otherside max mem, cancel linking
                    if (LinkSides && MemDeleted > -1)                                                
                        LinkSides = MemDeleted < HI[(int)_OtherSide].MaxMemories;                    
                }          
                
                // The count is written through the indexer with LinkSides as its second argument;
                // a count of 0 is raised to 1.
                HI[(int)Side].ParametersCustom["MaxMemories", LinkSides].Value = (ushort)(_MemCounter > 0 ? _MemCounter : _MemCounter + 1);
            }            
            
            return _MemCountChanged;
        }

        #region Get/Set Memory Button

        /// <summary>
        /// Memory count used for the UI: the detected instrument's count when only one is present,
        /// this Side's count when both are, and 5 when none is detected.
        /// </summary>
        private ushort GetInstrumentMaxMemories()
        {
            ushort _MaxMemories = 5;
            switch (DetectedSide)
            {
                case TInstrumentDetectedResults.Left:
                    _MaxMemories = HI[(int)TSide.Left].MaxMemories;
                    break;
                case TInstrumentDetectedResults.Right:
                    _MaxMemories = HI[(int)TSide.Right].MaxMemories;
                    break;
                case TInstrumentDetectedResults.Both:
                    _MaxMemories = HI[(int)Side].MaxMemories;
                    break;
                default:
                    _MaxMemories = 5;
                    break;
            }

            return _MaxMemories;
        }

        /// <summary>
        /// Maps a slot button to its index 0..3 by name; any other name gives 0.
        /// </summary>
        private int GetAutofitMem(ToggleButton aMemButton)
        {
            switch (aMemButton.Name)
            {
                case "btnAutofitMem1":
                    return 0;
                case "btnAutofitMem2":
                    return 1;
                case "btnAutofitMem3":
                    return 2;
                case "btnAutofitMem4":
                    return 3;
                default:
                    return 0;
            }
        }

        /// <summary>
        /// Maps an index to its slot button after clamping to 0..3. Example: -2 gives slot 1 and 9
        /// gives slot 4.
        /// </summary>
        private ToggleButton GetAutofitButton(int aMem)
        {
            ToggleButton _currenAutofitBtn = null;

            if (aMem < 0) aMem = 0;
            if (aMem > 3) aMem = 3;

            switch (aMem)
            {
                case 0:
                    _currenAutofitBtn = btnAutofitMem1;
                    break;
                case 1:
                    _currenAutofitBtn = btnAutofitMem2;
                    break;
                case 2:
                    _currenAutofitBtn = btnAutofitMem3;
                    break;
                case 3:
                    _currenAutofitBtn = btnAutofitMem4;
                    break;
                default:
                    break;
            }
            return _currenAutofitBtn;
        }
        
        /// <summary>
        /// True only when all four slots have empty or whitespace labels.
        /// </summary>
        public bool IsAllMemoriesEmpty()
        {
            return IsMemoryEmpty(btnAutofitMem1) && IsMemoryEmpty(btnAutofitMem2) && IsMemoryEmpty(btnAutofitMem3) && IsMemoryEmpty(btnAutofitMem4);
        }

        /// <summary>
        /// A slot is empty when its label, read as string or ListBoxItem content, is empty after
        /// trimming; null content counts as empty.
        /// </summary>
        public bool IsMemoryEmpty(ToggleButton aMemoryButton)
        {
            string _str;
            bool _isEmpty = true;

            _str = GetEnvironmentStringFromButton(aMemoryButton);
            if (_str.Trim() != string.Empty)
                _isEmpty = false;

            return _isEmpty;
        }
        #endregion

        #region Misc Methods

        /// <summary>
        /// Asks a yes/no question only while the status is still Info, mapping yes to True and no
        /// to False; a status already decided is left unchanged.
        /// </summary>
        private void DisplayPromptMsg(ref TStatusType aStatus, string aMsg, string aTitle)
        {
            if (aStatus == TStatusType.Info)
            {
                // pop up msg                        
                if (MessageBox.Show(aMsg, aTitle, MessageBoxButton.YesNo, MessageBoxImage.Question) == MessageBoxResult.Yes)
                    aStatus = TStatusType.True;
                else
                    aStatus = TStatusType.False;
            }
        }

        /// <summary>
        /// Uses the Windows Forms clipboard API rather than the WPF one.
        /// </summary>
        public void CopyDataToClipboard(string aString)
        {
            System.Windows.Forms.Clipboard.SetText(aString);
        }
        #endregion

        #region Event Handling

        /// <summary>
        /// Raised when the instrument's memory count was rewritten; subscribers get plain
        /// EventArgs, so the aSide argument is not passed on.
        /// </summary>
        public delegate void OnChangedMaxMemoriesHandler(object sender, EventArgs e);
        public event OnChangedMaxMemoriesHandler OnChangedMaxMemories;
        protected void ChangedMaxMemoriesEvent(TSide aSide)
        {
            if (OnChangedMaxMemories != null)
                OnChangedMaxMemories(this, new EventArgs());
        }

        /// <summary>
        /// Raised after SetMemory with the side, the originally addressed slot, the new and
        /// previous labels, and the highlight and global flags.
        /// </summary>
        public delegate void OnAddedMemoryHandler(object sender, MemUpdateEventArgs e);
        public event OnAddedMemoryHandler OnAddedMemory;
        protected void AddedMemoryEvent(TSide aSide, int aMem, string anEnvironment, string anEnvironmentPrevious, bool HighlightMemory, bool IsGlobalOperation)
        {
            if (OnAddedMemory != null)
                OnAddedMemory(this, new MemUpdateEventArgs(aSide, aMem, anEnvironment, anEnvironmentPrevious, HighlightMemory, IsGlobalOperation));
        }

        /// <summary>
        /// Raised after a delete with the label the slot held before clearing; previous environment
        /// is empty and highlight is false.
        /// </summary>
        public delegate void OnDeletedMemoryHandler(object sender, MemUpdateEventArgs e);
        public event OnDeletedMemoryHandler OnDeletedMemory;
        protected void DeletedMemoryEvent(TSide aSide, int aMem, string anEnvironment, bool IsGlobalOperation)
        {
            if (OnDeletedMemory != null)
                OnDeletedMemory(this, new MemUpdateEventArgs(aSide, aMem, anEnvironment, "", false, IsGlobalOperation));
        }
        
        /// <summary>
        /// Raised after two slots swap labels and instrument parameters, before the final
        /// compaction.
        /// </summary>
        public delegate void OnSwapMemoryHandler(object sender, MemSwapEventArgs e);
        public event OnSwapMemoryHandler OnSwapMemory;
        protected void SwapMemoryEvent(TSide aSide, int aMemA, int aMemB)
        {
            if (OnSwapMemory != null)
                OnSwapMemory(this, new MemSwapEventArgs(aSide, aMemA, aMemB));
        }

        /// <summary>
        /// Raised at the end of each autofit run, whether or not anything was fitted.
        /// </summary>
        public delegate void OnClickedFitSelectedHandler(object sender, EventArgs e);
        public event OnClickedFitSelectedHandler OnClickedFitSelected;
        protected void ClickedFitSelectedEvent()
        {
            if (OnClickedFitSelected != null)
                OnClickedFitSelected(this, new EventArgs());
        }

        /// <summary>
        /// Raised when the pointer enters a slot, after the slot's controls are shown or hidden.
        /// </summary>
        public delegate void OnMouseEnterEnvironmentButtonHandler(object sender, MouseHoverEnvironmentButtonEventArgs e);
        public event OnMouseEnterEnvironmentButtonHandler OnMouseEnterEnvironmentButton;
        protected void OnMouseEnterEnvironmentButtonEvent(TSide aSide, int aMem, string anEnvironment = "")
        {
            if (this.OnMouseEnterEnvironmentButton != null)
                this.OnMouseEnterEnvironmentButton(this, new MouseHoverEnvironmentButtonEventArgs(aSide, aMem, anEnvironment));
        }

        public delegate void OnMouseLeaveEnvironmentButtonHandler(object sender, MouseHoverEnvironmentButtonEventArgs e);
        public event OnMouseLeaveEnvironmentButtonHandler OnMouseLeaveEnvironmentButton;
        protected void OnMouseLeaveEnvironmentButtonEvent(TSide aSide, int aMem, string anEnvironment = "")
        {
            if (this.OnMouseLeaveEnvironmentButton != null)
                this.OnMouseLeaveEnvironmentButton(this, new MouseHoverEnvironmentButtonEventArgs(aSide, aMem, anEnvironment));
        }

        /// <summary>
        /// Relays a copy-all request from the copy panel with the source and destination sides.
        /// </summary>
        public delegate void OnCopyMemoryAllHandler(object sender, MemCopyEventArgs e);
        public event OnCopyMemoryAllHandler OnCopyMemoryAll;
        protected void OnCopyMemoryAllEvent(TSide aSourceSide, TSide aDestinationSide)
        {
            if (this.OnCopyMemoryAll != null)
                this.OnCopyMemoryAll(this, new MemCopyEventArgs(aSourceSide, aDestinationSide));
        }

        /// <summary>
        /// Relays a single-memory copy from the copy panel with both sides and both memory indexes.
        /// </summary>
        public delegate void OnCopyMemorySelectedHandler(object sender, MemCopyEventArgs e);
        public event OnCopyMemorySelectedHandler OnCopyMemorySelected;
        protected void OnCopyMemorySelectedEvent(TSide aSourceSide, TSide aDestinationSide, int aSourceMem, int aDestinationMem)
        {
            if (this.OnCopyMemorySelected != null)
                this.OnCopyMemorySelected(this, new MemCopyEventArgs(aSourceSide, aDestinationSide, aSourceMem, aDestinationMem));
        }
        #endregion

        #region Helper Methods
       
       
        /// <summary>
        /// Walks up the visual tree starting with the element itself and returns the first element
        /// of type T, or null when the root is passed without a match.
        /// </summary>
        public static T FindAncestor<T>(DependencyObject current) where T : DependencyObject
        {
            do
            {
                if (current is T)
                {
                    return (T)current;
                }
                current = VisualTreeHelper.GetParent(current);
            }
            while (current != null);
            return null;
        }

        /// <summary>
        /// Any side other than Left is reported as Right.
        /// </summary>
        private string SideToStr(TSide aSide)
        {
            return aSide == TSide.Left ? Localization.Resources.rsLeft : Localization.Resources.rsRight;
        }
        #endregion
        
        /// <summary>
        /// Set only by SelectAutofitMemoriesAll around its bulk check so btnAutofitMem_Checked does
        /// not open the environment list for empty slots.
        /// </summary>
        private bool IgnoreMemoryCheckEvent = false;

        
    }
}
