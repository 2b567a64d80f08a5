/*
 * Drives a WPF panel where up to four autofit environment memories per ear, left and right, are
 * filled from a list of environments and then fitted to the detected hearing instruments. When a
 * fitting view model becomes the DataContext, the control loads the stored memory environments
 * into toggle buttons, fills the environment list and shows the columns that match the detected
 * side. Environments reach a memory slot through a select button, a double click, or a drag from
 * the list; each memory toggle button has a paired clear button, found through its element name.
 * Fitting compacts each side's memories, sends every checked slot to the view model, then raises
 * OnClickedFitSelected, while max-memory and auto-telecoil changes are passed on as per-side and
 * any-side events.
 */
using System;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Input;
using System.Windows.Media;
using JALTENIX.Fitting;
using JALTENIX.Instrument.Circuit;
using JALTENIX.App.Types;
using JALTENIX.App.ViewModel;
using System.Diagnostics;
using JALTENIX.App.Tools;
using ezFIT.Tools;
using ezFIT.Tools.Controls;
using JALTENIX.App.Logging;
using JALTENIX.Products.Specifications;

namespace ezFIT.Fitting
{	
	/// <summary>
	/// Interaction logic for ucEnvironments.xaml
	/// </summary>
	public partial class ucEnvironments : System.Windows.Controls.UserControl
	{
		#region Properties

		/// <summary>
		/// Localized placeholder shown on an empty memory button. Slots are judged empty by
		/// comparing Content against it, with Contains in some methods and exact equality in
		/// others, so an environment name must not contain this text or its slot would count as
		/// free.
		/// </summary>
		private readonly string strEmpty = JALTENIX.App.Localization.Resources.rsUndefined;
		
		/// <summary>
		/// Cache of the last detected side. It stays None until a fitting view model is the
		/// DataContext, and it is returned unchanged when reading the view model throws.
		/// </summary>
		private JALTENIX.App.Types.TInstrumentDetectedResults _DetectedSide = JALTENIX.App.Types.TInstrumentDetectedResults.None;
		/// <summary>
		/// Re-reads the view model on every access, so each use inside a method sees the current
		/// detection result; errors are shown in a message box rather than thrown.
		/// </summary>
		public JALTENIX.App.Types.TInstrumentDetectedResults DetectedSide
		{
			get
			{
				if (DataContext != null && DataContext is TFittingViewModel)
				{
					try
					{
						_DetectedSide = ((TFittingViewModel)DataContext).Fitting.DetectedResults;
					}
					catch (Exception ex)
					{
						MessageBox.Show(String.Format("get_DetectedSide(): Failed to set DetectedSide for {0} control. \n\rException: {1}", "ucEnvironments", ex));
					}
				}
				return _DetectedSide;
			}
		}

		/// <summary>
		/// Last instrument array read from the view model; null until one has been read, so code
		/// that indexes HI needs a fitting view model as DataContext first.
		/// </summary>
		private THearingInstrument[] _HI = null;
		/// <summary>
		/// Indexed by casting a TSide to int. It is refreshed from the view model on each read;
		/// without one, the cached array is returned.
		/// </summary>
		public THearingInstrument[] HI
		{
			get
			{
				if (DataContext != null && DataContext is TFittingViewModel)
				{
					_HI = ((TFittingViewModel)DataContext).Fitting.Instruments;
				}
				return _HI;
			}
		}

		/// <summary>
		/// Side whose instrument drives side-independent choices, such as whether the AdaptiveDir
		/// parameter adds an entry to the list; falls back to LeftSide without a fitting view
		/// model.
		/// </summary>
		public TSide ValidSide
		{
			get
			{
				TSide aValidSide = TSide.LeftSide;
				if (DataContext != null && DataContext is TFittingViewModel)
				{
					aValidSide = ((TFittingViewModel)DataContext).GetValidSide();
				}
				return aValidSide;
			}
		}
		#endregion

		#region Events
		/// <summary>
		/// A max-memory change raises the per-side event and then the side-neutral
		/// OnChangedMaxMemories, both from cbxMaxMemories_SelectionChanged.
		/// </summary>
		public delegate void OnChangedMaxMemoriesHandler(object sender, EventArgs e);
		public event OnChangedMaxMemoriesHandler OnChangedMaxMemories;
		public event OnChangedMaxMemoriesHandler OnChangedMaxMemoriesLeft;
		public event OnChangedMaxMemoriesHandler OnChangedMaxMemoriesRight;
		public delegate void OnClickedFitSelectedHandler(object sender, EventArgs e);
		public event OnClickedFitSelectedHandler OnClickedFitSelected;

		protected void ChangedMaxMemoriesAnySide()
		{
			// Copying the delegate to a local before the null check keeps an unsubscribe on
			// another thread from leaving a null between the test and the call.
			OnChangedMaxMemoriesHandler handler = OnChangedMaxMemories;
			if (handler != null)
			{
				handler(this, new EventArgs());
			}
		}
		/// <summary>
		/// Picks the left or right event from the side; any other TSide value raises nothing.
		/// </summary>
		protected void ChangedMaxMemories(TSide aSide)
		{
			OnChangedMaxMemoriesHandler theHandler = null;
			switch (aSide)
			{
				case TSide.LeftSide:
					theHandler = OnChangedMaxMemoriesLeft;
					break;
				case TSide.RightSide:
					theHandler = OnChangedMaxMemoriesRight;
					break;
			}
			if (theHandler != null)
			{
				theHandler(this, new EventArgs());
			}
		}
		protected void ClickedFitSelected()
		{
			// Raised at the end of btnFitSelectedMem_Click, after the view model has reset its UI
			// state, whether or not any memory was fitted.
			OnClickedFitSelectedHandler handler = OnClickedFitSelected;
			if (handler != null)
			{
				handler(this, new EventArgs());
			}
		}

		/// <summary>
		/// Same per-side plus any-side pair as the max-memory events, raised from
		/// chkSwitchAutoTelecoil_CheckedUnchecked.
		/// </summary>
		public delegate void OnChangedAutoTelecoilHandler(object sender, EventArgs e);
		public event OnChangedAutoTelecoilHandler OnChangedAutoTelecoil;
		public event OnChangedAutoTelecoilHandler OnChangedAutoTelecoilLeft;
		public event OnChangedAutoTelecoilHandler OnChangedAutoTelecoilRight;

		protected void ChangedAutoTelecoilAnySide()
		{
			OnChangedAutoTelecoilHandler handler = OnChangedAutoTelecoil;
			if (handler != null)
			{
				handler(this, new EventArgs());
			}
		}
		protected void ChangedAutoTelecoil(TSide aSide)
		{
			OnChangedAutoTelecoilHandler theHandler = null;
			switch (aSide)
			{
				case TSide.LeftSide:
					theHandler = OnChangedAutoTelecoilLeft;
					break;
				case TSide.RightSide:
					theHandler = OnChangedAutoTelecoilRight;
					break;
			}
			if (theHandler != null)
			{
				theHandler(this, new EventArgs());
			}
		}
		#endregion

		#region >>>>>>>>>>>>>>>>>>>>>>>>> Constructors

		public ucEnvironments()
		{
			InitializeComponent();

			// Starts every memory button at the placeholder with hidden clear buttons, so Content
			// is already a string before any slot code casts it to String.
			ClearAutofitButtons();
		}

		#endregion

		#region >>>>>>>>>>>>>>>>>>>>>>>>> Event Handlers
		private void UserControl_DataContextChanged(object sender, DependencyPropertyChangedEventArgs e)
		{
			// Only a fitting view model triggers a refresh; any other DataContext, including null,
			// leaves the controls as they were.
			if (DataContext != null && DataContext is TFittingViewModel)
			{
				// Binding runs first so the memory buttons hold the stored environments before the
				// layout code decides which clear buttons to show from their content.
				SetDataBinding();
				UpdateControls();
			}
		}

		#endregion >>>

		#region >>>>>>> Methods

		/// <summary>
		/// Binds the auto-telecoil switches and copies the four stored environment memories of each
		/// instrument into its buttons, turning on the clear button of each slot that holds an
		/// environment and is enabled. Index 0 of HI fills the left column and index 1 fills the
		/// right.
		/// </summary>
		public void SetDataBinding()
		{
			TAppLog.LogMessage("ucEnvironments.SetDataBinding", "Start.", "JALTENIX.Log.txt");
			try
			{
				// Telecoil
				TBindingTools.BindControl(DataContext, chkSwitchAutoTelecoilLeft, chkSwitchAutoTelecoilRight, "AutoTelecoil", TParamType.Switch);

				// Memories
				if (HI[0].ParametersCustom != null)
				{
					// Only EnvironmentMemory1 is checked for presence; the other three are read on
					// the assumption that an instrument exposing the first exposes all four. Each
					// stored Value is cast to int, then to TAutofitEnvironment, and turned into
					// display text.
					if (HI[0].ParametersCustom["EnvironmentMemory1"] != null)
					{
						btnAutofitMem1Left.Content = TTypeTools.GetAutofitStringFromType((TAutofitEnvironment)(int)HI[0].ParametersCustom["EnvironmentMemory1"].Value);
						btnAutofitMem2Left.Content = TTypeTools.GetAutofitStringFromType((TAutofitEnvironment)(int)HI[0].ParametersCustom["EnvironmentMemory2"].Value);
						btnAutofitMem3Left.Content = TTypeTools.GetAutofitStringFromType((TAutofitEnvironment)(int)HI[0].ParametersCustom["EnvironmentMemory3"].Value);
						btnAutofitMem4Left.Content = TTypeTools.GetAutofitStringFromType((TAutofitEnvironment)(int)HI[0].ParametersCustom["EnvironmentMemory4"].Value);

						// Turn on clear buton
						if (!(btnAutofitMem1Left.Content as string).Contains(strEmpty) && btnAutofitMem1Left.IsEnabled)
						{
							// Slots that still show the placeholder, or that EnableAutofitButton
							// has disabled, keep their clear button as it was.
							GetAutofitClearButton(btnAutofitMem1Left).Visibility = Visibility.Visible;
						}
						if (!(btnAutofitMem2Left.Content as string).Contains(strEmpty) && btnAutofitMem2Left.IsEnabled)
						{
							GetAutofitClearButton(btnAutofitMem2Left).Visibility = Visibility.Visible;
						}
						if (!(btnAutofitMem3Left.Content as string).Contains(strEmpty) && btnAutofitMem3Left.IsEnabled)
						{
							GetAutofitClearButton(btnAutofitMem3Left).Visibility = Visibility.Visible;
						}
						if (!(btnAutofitMem4Left.Content as string).Contains(strEmpty) && btnAutofitMem4Left.IsEnabled)
						{
							GetAutofitClearButton(btnAutofitMem4Left).Visibility = Visibility.Visible;
						}
					}
				}
				// The right instrument goes through the same steps as the left.
				if (HI[1].ParametersCustom != null)
				{
					if (HI[1].ParametersCustom["EnvironmentMemory1"] != null)
					{
						btnAutofitMem1Right.Content = TTypeTools.GetAutofitStringFromType((TAutofitEnvironment)(int)HI[1].ParametersCustom["EnvironmentMemory1"].Value);
						btnAutofitMem2Right.Content = TTypeTools.GetAutofitStringFromType((TAutofitEnvironment)(int)HI[1].ParametersCustom["EnvironmentMemory2"].Value);
						btnAutofitMem3Right.Content = TTypeTools.GetAutofitStringFromType((TAutofitEnvironment)(int)HI[1].ParametersCustom["EnvironmentMemory3"].Value);
						btnAutofitMem4Right.Content = TTypeTools.GetAutofitStringFromType((TAutofitEnvironment)(int)HI[1].ParametersCustom["EnvironmentMemory4"].Value);

						// Turn on clear buton
						if (!(btnAutofitMem1Right.Content as string).Contains(strEmpty) && btnAutofitMem1Right.IsEnabled)
						{
							GetAutofitClearButton(btnAutofitMem1Right).Visibility = Visibility.Visible;
						}
						if (!(btnAutofitMem2Right.Content as string).Contains(strEmpty) && btnAutofitMem2Right.IsEnabled)
						{
							GetAutofitClearButton(btnAutofitMem2Right).Visibility = Visibility.Visible;
						}
						if (!(btnAutofitMem3Right.Content as string).Contains(strEmpty) && btnAutofitMem3Right.IsEnabled)
						{
							GetAutofitClearButton(btnAutofitMem3Right).Visibility = Visibility.Visible;
						}
						if (!(btnAutofitMem4Right.Content as string).Contains(strEmpty) && btnAutofitMem4Right.IsEnabled)
						{
							GetAutofitClearButton(btnAutofitMem4Right).Visibility = Visibility.Visible;
						}
					}
				}
			}
			catch
			{
				// Any failure, such as a missing instrument or parameter, ends binding at that
				// point and is shown as a generic message; the End log line is still written.
				MessageBox.Show(String.Format("SetDataBinding(): Failed to set data binding for {0} control.", "ucEnvironments"));
			}
			TAppLog.LogMessage("ucEnvironments.SetDataBinding", "End.", "JALTENIX.Log.txt");
		}

		/// <summary>
		/// Refreshes the environment list and the side layout. The instructions panel starts
		/// collapsed and is shown only while the pointer is over the list.
		/// </summary>
		public void UpdateControls()
		{
			PopulateAutofitList();
			# region Simultaneous Fit
			SetBinauralView(); // Based on the number of instruments found
			# endregion
			pnlInstructions.Visibility = Visibility.Collapsed;
		}

		/// <summary>
		/// Resets every memory control to collapsed or hidden, then reveals the ones for the
		/// detected side. None is handled like Both, so with no detection both columns stay
		/// visible; Left or Right shows only that column.
		/// </summary>
		private void SetBinauralView()
		{
			if (DataContext != null)
			{
				try
				{
					
					// Common Autofit Buttons (Left)
					SetAutofitButtonVisibility(0, TSide.LeftSide, DetectedSide, Visibility.Collapsed);
					SetAutofitButtonVisibility(1, TSide.LeftSide, DetectedSide, Visibility.Collapsed);
					SetAutofitButtonVisibility(2, TSide.LeftSide, DetectedSide, Visibility.Collapsed);
					SetAutofitButtonVisibility(3, TSide.LeftSide, DetectedSide, Visibility.Collapsed);
					// Common Autofit Buttons (Right)
					SetAutofitButtonVisibility(0, TSide.RightSide, DetectedSide, Visibility.Collapsed);
					SetAutofitButtonVisibility(1, TSide.RightSide, DetectedSide, Visibility.Collapsed);
					SetAutofitButtonVisibility(2, TSide.RightSide, DetectedSide, Visibility.Collapsed);
					SetAutofitButtonVisibility(3, TSide.RightSide, DetectedSide, Visibility.Collapsed);

					// Labels use Hidden rather than Collapsed so they keep their space in the
					// layout while invisible.
					lblMem1Left.Visibility = Visibility.Hidden;
					lblMem2Left.Visibility = Visibility.Hidden;
					lblMem3Left.Visibility = Visibility.Hidden;
					lblMem4Left.Visibility = Visibility.Hidden;
					lblMem1Right.Visibility = Visibility.Hidden;
					lblMem2Right.Visibility = Visibility.Hidden;
					lblMem3Right.Visibility = Visibility.Hidden;
					lblMem4Right.Visibility = Visibility.Hidden;

					// Select buttons and max-memory pickers are hidden as well and come back only
					// for the sides that are shown.
					btnSelectEnvironmentLeft.Visibility = Visibility.Hidden;
					btnSelectEnvironmentRight.Visibility = Visibility.Hidden;

					cbxMaxMemoriesLeft.Visibility = Visibility.Hidden;
					cbxMaxMemoriesRight.Visibility = Visibility.Hidden;
					lblMaxMemoriesLeft.Visibility = Visibility.Hidden;
					lblMaxMemoriesRight.Visibility = Visibility.Hidden;

					// DetectedSide is read again from the view model here; its value picks the
					// controls to reveal.
					switch (DetectedSide)
					{
						case TInstrumentDetectedResults.Both:
						case TInstrumentDetectedResults.None:
							SetAutofitButtonVisibility(0, TSide.LeftSide, DetectedSide, Visibility.Visible);
							SetAutofitButtonVisibility(1, TSide.LeftSide, DetectedSide, Visibility.Visible);
							SetAutofitButtonVisibility(2, TSide.LeftSide, DetectedSide, Visibility.Visible);
							SetAutofitButtonVisibility(3, TSide.LeftSide, DetectedSide, Visibility.Visible);
							SetAutofitButtonVisibility(0, TSide.RightSide, DetectedSide, Visibility.Visible);
							SetAutofitButtonVisibility(1, TSide.RightSide, DetectedSide, Visibility.Visible);
							SetAutofitButtonVisibility(2, TSide.RightSide, DetectedSide, Visibility.Visible);
							SetAutofitButtonVisibility(3, TSide.RightSide, DetectedSide, Visibility.Visible);

							lblMem1Left.Visibility = Visibility.Visible;
							lblMem2Left.Visibility = Visibility.Visible;
							lblMem3Left.Visibility = Visibility.Visible;
							lblMem4Left.Visibility = Visibility.Visible;
							lblMem1Right.Visibility = Visibility.Visible;
							lblMem2Right.Visibility = Visibility.Visible;
							lblMem3Right.Visibility = Visibility.Visible;
							lblMem4Right.Visibility = Visibility.Visible;

							btnSelectEnvironmentLeft.Visibility = Visibility.Visible;
							btnSelectEnvironmentRight.Visibility = Visibility.Visible;

							cbxMaxMemoriesLeft.Visibility = Visibility.Visible;
							cbxMaxMemoriesRight.Visibility = Visibility.Visible;
							lblMaxMemoriesLeft.Visibility = Visibility.Visible;
							lblMaxMemoriesRight.Visibility = Visibility.Visible;
							break;
						// Left only: the right column stays hidden, and SetAutofitButtonVisibility
						// also collapses any right button whenever Left alone is detected.
						case TInstrumentDetectedResults.Left:
							SetAutofitButtonVisibility(0, TSide.LeftSide, DetectedSide, Visibility.Visible);
							SetAutofitButtonVisibility(1, TSide.LeftSide, DetectedSide, Visibility.Visible);
							SetAutofitButtonVisibility(2, TSide.LeftSide, DetectedSide, Visibility.Visible);
							SetAutofitButtonVisibility(3, TSide.LeftSide, DetectedSide, Visibility.Visible);

							lblMem1Left.Visibility = Visibility.Visible;
							lblMem2Left.Visibility = Visibility.Visible;
							lblMem3Left.Visibility = Visibility.Visible;
							lblMem4Left.Visibility = Visibility.Visible;

							btnSelectEnvironmentLeft.Visibility = Visibility.Visible;

							cbxMaxMemoriesLeft.Visibility = Visibility.Visible;
							lblMaxMemoriesLeft.Visibility = Visibility.Visible;
							break;
						case TInstrumentDetectedResults.Right:
							SetAutofitButtonVisibility(0, TSide.RightSide, DetectedSide, Visibility.Visible);
							SetAutofitButtonVisibility(1, TSide.RightSide, DetectedSide, Visibility.Visible);
							SetAutofitButtonVisibility(2, TSide.RightSide, DetectedSide, Visibility.Visible);
							SetAutofitButtonVisibility(3, TSide.RightSide, DetectedSide, Visibility.Visible);

							lblMem1Right.Visibility = Visibility.Visible;
							lblMem2Right.Visibility = Visibility.Visible;
							lblMem3Right.Visibility = Visibility.Visible;
							lblMem4Right.Visibility = Visibility.Visible;

							btnSelectEnvironmentRight.Visibility = Visibility.Visible;
							
							cbxMaxMemoriesRight.Visibility = Visibility.Visible;
							lblMaxMemoriesRight.Visibility = Visibility.Visible;
							break;
					}
				}
				catch (Exception ex)
				{
					MessageBox.Show(String.Format("SetBinauralView(): Failed to set binaural view for {0} control. \n\rException: {1}", "ucEnvironments", ex));
				}
			}
		}


		/// <summary>
		/// This function populate the environment list box
		/// </summary>
		private void PopulateAutofitList()
		{
			// Rebuilds the list from scratch on each call, so repeated updates never duplicate
			// entries. Items are plain localized strings, which is why readers of SelectedItem
			// also handle the String case.
			lstAvailableEnvironments.Items.Clear();

			# region Adaptive Directionality
			// The auto-adapt entry is offered only when the valid side's instrument has a visible
			// AdaptiveDir parameter, and it is then listed first.
			if (DataContext != null)
			{
				if (HI[(int)ValidSide].ParametersCustom != null)
				{
					if (HI[(int)ValidSide].ParametersCustom["AdaptiveDir"] != null)
					{
						if (HI[(int)ValidSide].ParametersCustom["AdaptiveDir"].IsVisible)
						{
							lstAvailableEnvironments.Items.Add(JALTENIX.App.Localization.Resources.rsAutoAdapt);
						}
					}
				}
			}
			# endregion
			// These eight entries are added after it on every call, in this order.
			lstAvailableEnvironments.Items.Add(JALTENIX.App.Localization.Resources.rsNormalWDRC);
			lstAvailableEnvironments.Items.Add(JALTENIX.App.Localization.Resources.rsLinear);
			lstAvailableEnvironments.Items.Add(JALTENIX.App.Localization.Resources.rsIntenseNoise);
			lstAvailableEnvironments.Items.Add(JALTENIX.App.Localization.Resources.rsMusic);
			lstAvailableEnvironments.Items.Add(JALTENIX.App.Localization.Resources.rsRestaurantParty);
			lstAvailableEnvironments.Items.Add(JALTENIX.App.Localization.Resources.rsTelephone);
			lstAvailableEnvironments.Items.Add(JALTENIX.App.Localization.Resources.rsTelevision);
			lstAvailableEnvironments.Items.Add(JALTENIX.App.Localization.Resources.rsTheatreWorshipHall);
		}

		/// <summary>
		/// Set autofit buttons to empty.
		/// </summary>
		public void ClearAutofitButtons()
		{
			// Clear Autofit Buttons
			btnAutofitMem1Right.Content = strEmpty;
			// Writes the placeholder into all eight memory buttons; since emptiness is judged by
			// this text, every slot then counts as free for LoadEnvironmentListSelection.
			btnAutofitMem2Right.Content = strEmpty;
			btnAutofitMem3Right.Content = strEmpty;
			btnAutofitMem4Right.Content = strEmpty;
			
			btnAutofitMem1Left.Content = strEmpty;
			btnAutofitMem2Left.Content = strEmpty;
			btnAutofitMem3Left.Content = strEmpty;
			btnAutofitMem4Left.Content = strEmpty;
			
			// Clear Autofit Clear Buttons
			GetAutofitClearButton(btnAutofitMem1Right).Visibility = Visibility.Hidden;
			// Clear buttons are hidden rather than collapsed, so they keep their layout space;
			// SetDataBinding and later steps show the ones whose slot is filled.
			GetAutofitClearButton(btnAutofitMem2Right).Visibility = Visibility.Hidden;
			GetAutofitClearButton(btnAutofitMem3Right).Visibility = Visibility.Hidden;
			GetAutofitClearButton(btnAutofitMem4Right).Visibility = Visibility.Hidden;

			GetAutofitClearButton(btnAutofitMem1Left).Visibility = Visibility.Hidden;
			GetAutofitClearButton(btnAutofitMem2Left).Visibility = Visibility.Hidden;
			GetAutofitClearButton(btnAutofitMem3Left).Visibility = Visibility.Hidden;
			GetAutofitClearButton(btnAutofitMem4Left).Visibility = Visibility.Hidden;
		}
		/// <summary>
		/// Empties every memory slot whose toggle is checked, on both sides: placeholder content,
		/// unchecked, and its clear button hidden. Unchecked slots are left alone.
		/// </summary>
		private void btnClearSelectedMem_Click(object sender, RoutedEventArgs e)
		{
			TAppLog.LogMessage("ucEnvironments.btnClearSelectedMem_Click", "Start.", "JALTENIX.Log.txt");
			TAppLog.LogMessage("ucEnvironments.btnClearSelectedMem_Click", "Clearing selected autofit buttons (set to [--Empty--]).", "JALTENIX.Log.txt");
			
			// Clear Autofit Buttons
			if (btnAutofitMem1Left.IsChecked == true)
			{
				btnAutofitMem1Left.Content = strEmpty;
				btnAutofitMem1Left.IsChecked = false;
				btnClearMem1Left.Visibility = Visibility.Hidden;
			}
			if (btnAutofitMem2Left.IsChecked == true)
			{
				btnAutofitMem2Left.Content = strEmpty;
				btnAutofitMem2Left.IsChecked = false;
				btnClearMem2Left.Visibility = Visibility.Hidden;
			}
			if (btnAutofitMem3Left.IsChecked == true)
			{
				btnAutofitMem3Left.Content = strEmpty;
				btnAutofitMem3Left.IsChecked = false;
				btnClearMem3Left.Visibility = Visibility.Hidden;
			}
			if (btnAutofitMem4Left.IsChecked == true)
			{
				btnAutofitMem4Left.Content = strEmpty;
				btnAutofitMem4Left.IsChecked = false;
				btnClearMem4Left.Visibility = Visibility.Hidden;
			}
			if (btnAutofitMem1Right.IsChecked == true)
			{
				btnAutofitMem1Right.Content = strEmpty;
				btnAutofitMem1Right.IsChecked = false;
				btnClearMem1Right.Visibility = Visibility.Hidden;
			}
			if (btnAutofitMem2Right.IsChecked == true)
			{
				btnAutofitMem2Right.Content = strEmpty;
				btnAutofitMem2Right.IsChecked = false;
				btnClearMem2Right.Visibility = Visibility.Hidden;
			}
			if (btnAutofitMem3Right.IsChecked == true)
			{
				btnAutofitMem3Right.Content = strEmpty;
				btnAutofitMem3Right.IsChecked = false;
				btnClearMem3Right.Visibility = Visibility.Hidden;
			}
			if (btnAutofitMem4Right.IsChecked == true)
			{
				btnAutofitMem4Right.Content = strEmpty;
				btnAutofitMem4Right.IsChecked = false;
				btnClearMem4Right.Visibility = Visibility.Hidden;
			}
			TAppLog.LogMessage("ucEnvironments.btnClearSelectedMem_Click", "End.", "JALTENIX.Log.txt");
		}

		/// <summary>
		/// Handler shared by the eight clear buttons. The pressed button hides itself, and its
		/// memory button, found through the clear button's element name, is reset to the
		/// placeholder and unchecked.
		/// </summary>
		private void btnClearMem_Click(object sender, RoutedEventArgs e)
		{
			TAppLog.LogMessage("ucEnvironments.btnClearMem_Click", "Start.", "JALTENIX.Log.txt");
			TAppLog.LogMessage("ucEnvironments.btnClearMem_Click", String.Format("Clearing autofit button {0} (set to [--Empty--]).", ((Button)sender).Name), "JALTENIX.Log.txt");

			((Button)sender).Visibility = Visibility.Hidden;
			ToggleButton aButtonMem = GetAutofitMemButton(((Button)sender));
			if (aButtonMem != null)
			{
				aButtonMem.Content = strEmpty;
				aButtonMem.IsChecked = false;
			}
			TAppLog.LogMessage("ucEnvironments.btnClearMem_Click", "End.", "JALTENIX.Log.txt");
		}
		/// <summary>
		/// Public refresh of enabled state: memory buttons are enabled up to each instrument's
		/// MaxMemories, then auto-telecoil switches are shown for instruments that have one. Does
		/// nothing without a DataContext.
		/// </summary>
		public void SetVisibility()
		{
			if (DataContext != null)
			{
				EnableAutofitButtonAll();
				SetAutoTelecoilMemVisibility();
			}
		}

		private void SetAutofitButtonAllVisibility()
		{
			ushort aMaxMemHILeft = 5;
			ushort aMaxMemHIRight = 5;
			if (DataContext != null)
			{
				switch (DetectedSide)
				{
					case TInstrumentDetectedResults.Left:
						aMaxMemHILeft = HI[(int)TSide.LeftSide].MaxMemories;
						break;
					case TInstrumentDetectedResults.Right:
						aMaxMemHIRight = HI[(int)TSide.RightSide].MaxMemories;
						break;
					case TInstrumentDetectedResults.Both:
						aMaxMemHILeft = HI[(int)TSide.LeftSide].MaxMemories;
						aMaxMemHIRight = HI[(int)TSide.RightSide].MaxMemories;
						break;
				}
			}
			// First Memory
			SetAutofitButtonVisibility(0, TSide.LeftSide, DetectedSide, Visibility.Visible);
			SetAutofitButtonVisibility(0, TSide.RightSide, DetectedSide, Visibility.Visible);
			// Other Memories (if not IsEnabled)
			// Second
			SetAutofitButtonVisibility(1, TSide.LeftSide, DetectedSide, Visibility.Hidden);
			SetAutofitButtonVisibility(1, TSide.RightSide, DetectedSide, Visibility.Hidden);
			SetAutofitButtonVisibility(2, TSide.LeftSide, DetectedSide, Visibility.Hidden);
			SetAutofitButtonVisibility(2, TSide.RightSide, DetectedSide, Visibility.Hidden);
			SetAutofitButtonVisibility(3, TSide.LeftSide, DetectedSide, Visibility.Hidden);
			SetAutofitButtonVisibility(3, TSide.RightSide, DetectedSide, Visibility.Hidden);
			// Other Memories Labels (if not Enabled)

			lblMem2Right.Visibility = Visibility.Hidden;
			lblMem3Right.Visibility = Visibility.Hidden;
			lblMem4Right.Visibility = Visibility.Hidden;
			lblMem2Left.Visibility = Visibility.Hidden;
			lblMem3Left.Visibility = Visibility.Hidden;
			lblMem4Left.Visibility = Visibility.Hidden;

			// Allow Simultaneous Fit to overwrite above to visible - width:auto
			if (aMaxMemHILeft > 1)
			{
				SetAutofitButtonVisibility(1, TSide.LeftSide, DetectedSide, Visibility.Visible);
				if (DetectedSide != TInstrumentDetectedResults.Right)
				{
					lblMem2Left.Visibility = Visibility.Visible;
				}
			}
			if (aMaxMemHIRight > 1)
			{
				SetAutofitButtonVisibility(1, TSide.RightSide, DetectedSide, Visibility.Visible);
				if (DetectedSide != TInstrumentDetectedResults.Left)
				{
					lblMem2Right.Visibility = Visibility.Visible;
				}
			}
			if (aMaxMemHILeft > 2)
			{
				SetAutofitButtonVisibility(2, TSide.LeftSide, DetectedSide, Visibility.Visible);
				if (DetectedSide != TInstrumentDetectedResults.Right)
				{
					lblMem3Left.Visibility = Visibility.Visible;
				}
			}
			if (aMaxMemHIRight > 2)
			{
				SetAutofitButtonVisibility(2, TSide.RightSide, DetectedSide, Visibility.Visible);
				if (DetectedSide != TInstrumentDetectedResults.Left)
				{
					lblMem3Right.Visibility = Visibility.Visible;
				}
			}
			if (aMaxMemHILeft > 3)
			{
				SetAutofitButtonVisibility(3, TSide.LeftSide, DetectedSide, Visibility.Visible);
				if (DetectedSide != TInstrumentDetectedResults.Right)
				{
					lblMem4Left.Visibility = Visibility.Visible;
				}
			}
			if (aMaxMemHIRight > 3)
			{
				SetAutofitButtonVisibility(3, TSide.RightSide, DetectedSide, Visibility.Visible);
				if (DetectedSide != TInstrumentDetectedResults.Left)
				{
					lblMem4Right.Visibility = Visibility.Visible;
				}
			}

			// Switch Column Order (if Left only)
			if (_DetectedSide == TInstrumentDetectedResults.Left)
			{
				// Autofit buttons
				Grid.SetColumn(btnAutofitMem1Left, Grid.GetColumn(btnAutofitMem1Right));
				Grid.SetColumn(btnAutofitMem2Left, Grid.GetColumn(btnAutofitMem2Right));
				Grid.SetColumn(btnAutofitMem3Left, Grid.GetColumn(btnAutofitMem3Right));
				Grid.SetColumn(btnAutofitMem4Left, Grid.GetColumn(btnAutofitMem4Right));
				// Clear buttons
				Grid.SetColumn(btnClearMem1Left, Grid.GetColumn(btnClearMem1Right));
				Grid.SetColumn(btnClearMem2Left, Grid.GetColumn(btnClearMem2Right));
				Grid.SetColumn(btnClearMem3Left, Grid.GetColumn(btnClearMem3Right));
				Grid.SetColumn(btnClearMem4Left, Grid.GetColumn(btnClearMem4Right));

			}
			else
			{
				// Autofit buttons
				Grid.SetColumn(btnAutofitMem1Left, Grid.GetColumn(btnAutofitMem1Right) + 4);
				Grid.SetColumn(btnAutofitMem2Left, Grid.GetColumn(btnAutofitMem2Right) + 4);
				Grid.SetColumn(btnAutofitMem3Left, Grid.GetColumn(btnAutofitMem3Right) + 4);
				Grid.SetColumn(btnAutofitMem4Left, Grid.GetColumn(btnAutofitMem4Right) + 4);
				// Clear buttons
				Grid.SetColumn(btnClearMem1Left, Grid.GetColumn(btnClearMem1Right) + 4);
				Grid.SetColumn(btnClearMem2Left, Grid.GetColumn(btnClearMem2Right) + 4);
				Grid.SetColumn(btnClearMem3Left, Grid.GetColumn(btnClearMem3Right) + 4);
				Grid.SetColumn(btnClearMem4Left, Grid.GetColumn(btnClearMem4Right) + 4);
			}
		}

		/// <summary>
		/// Sets one memory button's visibility and mirrors it on its clear button when the slot
		/// holds something other than the exact placeholder. On a side that was not detected (left
		/// when only Right is found, right when only Left) the button and its clear button are
		/// collapsed whatever aVisibility asks. A slot showing the placeholder leaves its clear
		/// button as it was; non-string content hides it.
		/// </summary>
		private void SetAutofitButtonVisibility(int aMem, TSide aSide, TInstrumentDetectedResults aDetectedSide, Visibility aVisibility)
		{
			ToggleButton aButton = GetAutofitButton(aMem, aSide);
			switch (aSide)
			{
				case TSide.LeftSide:
					if (aDetectedSide != TInstrumentDetectedResults.Right)
					{
						aButton.Visibility = aVisibility;
						if (aButton.Content is string)
						{
							if ((string)aButton.Content != strEmpty)
							{
								GetAutofitClearButton(aButton).Visibility = aVisibility;
							}
						}
						else
						{
							GetAutofitClearButton(aButton).Visibility = Visibility.Hidden; // No content yet
						}
					}
					else
					{
						aButton.Visibility = Visibility.Collapsed;
						GetAutofitClearButton(aButton).Visibility = Visibility.Collapsed;
					}
					break;
				case TSide.RightSide:
					if (aDetectedSide != TInstrumentDetectedResults.Left)
					{
						aButton.Visibility = aVisibility;
						if (aButton.Content is string)
						{
							if ((string)aButton.Content != strEmpty)
							{
								GetAutofitClearButton(aButton).Visibility = aVisibility;
							}
						}
						else
						{
							GetAutofitClearButton(aButton).Visibility = Visibility.Hidden; // No content yet
						}
					}
					else
					{
						aButton.Visibility = Visibility.Collapsed;
						GetAutofitClearButton(aButton).Visibility = Visibility.Collapsed;
					}
					break;
			}

		}
		
		/// <summary>
		/// Enables memory 1 on each side, disables memories 2-4 and their labels, then re-enables
		/// memory n+1 where that side's MaxMemories is above n. A side not read from an instrument
		/// keeps the default of 5 and passes every test; with None detected this enables every
		/// slot, while with one side detected EnableAutofitButton still disables the other side.
		/// </summary>
		private void EnableAutofitButtonAll()
		{
			ushort aMaxMemHILeft = 5;
			ushort aMaxMemHIRight = 5;
			if (DataContext != null)
			{
				switch (DetectedSide)
				{
					case TInstrumentDetectedResults.Left:
						aMaxMemHILeft = HI[(int)TSide.LeftSide].MaxMemories;
						break;
					case TInstrumentDetectedResults.Right:
						aMaxMemHIRight = HI[(int)TSide.RightSide].MaxMemories;
						break;
					case TInstrumentDetectedResults.Both:
						aMaxMemHILeft = HI[(int)TSide.LeftSide].MaxMemories;
						aMaxMemHIRight = HI[(int)TSide.RightSide].MaxMemories;
						break;
				}
			}
			// First Memory
			EnableAutofitButton(0, TSide.LeftSide, DetectedSide, true);
			EnableAutofitButton(0, TSide.RightSide, DetectedSide, true);
			// Other Memories (if not IsEnabled)
			// Second
			EnableAutofitButton(1, TSide.LeftSide, DetectedSide, false);
			EnableAutofitButton(1, TSide.RightSide, DetectedSide, false);
			EnableAutofitButton(2, TSide.LeftSide, DetectedSide, false);
			EnableAutofitButton(2, TSide.RightSide, DetectedSide, false);
			EnableAutofitButton(3, TSide.LeftSide, DetectedSide, false);
			EnableAutofitButton(3, TSide.RightSide, DetectedSide, false);
			// Other Memories Labels (if not IsEnabled)
			lblMem2Right.IsEnabled = false;
			lblMem3Right.IsEnabled = false;
			lblMem4Right.IsEnabled = false;
			lblMem2Left.IsEnabled = false;
			lblMem3Left.IsEnabled = false;
			lblMem4Left.IsEnabled = false;

			// Allow Simultaneous Fit to overwrite above to Enabled
			if (aMaxMemHILeft > 1)
			{
				EnableAutofitButton(1, TSide.LeftSide, DetectedSide, true);
				if (DetectedSide != TInstrumentDetectedResults.Right)
				{
					lblMem2Left.IsEnabled = true;
				}
			}
			if (aMaxMemHIRight > 1)
			{
				EnableAutofitButton(1, TSide.RightSide, DetectedSide, true);
				if (DetectedSide != TInstrumentDetectedResults.Left)
				{
					lblMem2Right.IsEnabled = true;
				}
			}
			if (aMaxMemHILeft > 2)
			{
				EnableAutofitButton(2, TSide.LeftSide, DetectedSide, true);
				if (DetectedSide != TInstrumentDetectedResults.Right)
				{
					lblMem3Left.IsEnabled = true;
				}
			}
			if (aMaxMemHIRight > 2)
			{
				EnableAutofitButton(2, TSide.RightSide, DetectedSide, true);
				if (DetectedSide != TInstrumentDetectedResults.Left)
				{
					lblMem3Right.IsEnabled = true;
				}
			}
			if (aMaxMemHILeft > 3)
			{
				EnableAutofitButton(3, TSide.LeftSide, DetectedSide, true);
				if (DetectedSide != TInstrumentDetectedResults.Right)
				{
					lblMem4Left.IsEnabled = true;
				}
			}
			if (aMaxMemHIRight > 3)
			{
				EnableAutofitButton(3, TSide.RightSide, DetectedSide, true);
				if (DetectedSide != TInstrumentDetectedResults.Left)
				{
					lblMem4Right.IsEnabled = true;
				}
			}
		}

		/// <summary>
		/// Applies the enabled state to one memory button and its clear button. On the undetected
		/// side both are disabled and the clear button collapsed. Otherwise the clear button
		/// follows IsEnabled only when the slot holds something other than the exact placeholder,
		/// and becomes visible when enabled; disabling does not hide it. Non-string content
		/// disables and collapses the clear button.
		/// </summary>
		private void EnableAutofitButton(int aMem, TSide aSide, TInstrumentDetectedResults aDetectedSide, bool IsEnabled = true)
		{
			ToggleButton aButton = GetAutofitButton(aMem, aSide);
			switch (aSide)
			{
				case TSide.LeftSide:
					if (aDetectedSide != TInstrumentDetectedResults.Right)
					{
						aButton.IsEnabled = IsEnabled;
						if (aButton.Content is string)
						{
							if ((string)aButton.Content != strEmpty)
							{
								GetAutofitClearButton(aButton).IsEnabled = IsEnabled;
								if (aButton.IsEnabled)
								{
									GetAutofitClearButton(aButton).Visibility = Visibility.Visible;
								}
							}
						}
						else
						{
							GetAutofitClearButton(aButton).IsEnabled = false;
							GetAutofitClearButton(aButton).Visibility = Visibility.Collapsed;
						}
					}
					else
					{
						aButton.IsEnabled = false;
						GetAutofitClearButton(aButton).IsEnabled = false;
						GetAutofitClearButton(aButton).Visibility = Visibility.Collapsed;
					}
					break;
				case TSide.RightSide:
					if (aDetectedSide != TInstrumentDetectedResults.Left)
					{
						aButton.IsEnabled = IsEnabled;
						if (aButton.Content is string)
						{
							if ((string)aButton.Content != strEmpty)
							{
								GetAutofitClearButton(aButton).IsEnabled = IsEnabled;
								if (aButton.IsEnabled)
								{
									GetAutofitClearButton(aButton).Visibility = Visibility.Visible;
								}
							}
						}
						else
						{
							GetAutofitClearButton(aButton).IsEnabled = false;
							GetAutofitClearButton(aButton).Visibility = Visibility.Collapsed;
						}
					}
					else
					{
						aButton.IsEnabled = false;
						GetAutofitClearButton(aButton).IsEnabled = false;
						GetAutofitClearButton(aButton).Visibility = Visibility.Collapsed;
					}
					break;
			}

		}

		/// <summary>
		/// Collapses all auto-telecoil switches and labels, then shows them for the detected side
		/// only where its instrument reports a built-in auto telecoil. With Both detected, both
		/// instruments must have one or neither side is shown; None shows nothing.
		/// </summary>
		public void SetAutoTelecoilMemVisibility()
		{
			chkSwitchAutoTelecoilLeft.Visibility = Visibility.Collapsed;
			chkSwitchAutoTelecoilRight.Visibility = Visibility.Collapsed;
			lblAutoTelecoilRight.Visibility = Visibility.Collapsed;
			lblAutoTelecoilLeft.Visibility = Visibility.Collapsed;

			switch (DetectedSide)
			{
				case TInstrumentDetectedResults.None:
					break;
				case TInstrumentDetectedResults.Left:
					if (HI[(int)TSide.LeftSide].HasBuiltInAutoTelecoil)
					{
						chkSwitchAutoTelecoilLeft.Visibility = Visibility.Visible;
						lblAutoTelecoilLeft.Visibility = Visibility.Visible;
					}
					break;
				case TInstrumentDetectedResults.Right:
					if (HI[(int)TSide.RightSide].HasBuiltInAutoTelecoil)
					{
						chkSwitchAutoTelecoilRight.Visibility = Visibility.Visible;
						lblAutoTelecoilRight.Visibility = Visibility.Visible;
					}
					break;
				case TInstrumentDetectedResults.Both:
					if (HI[(int)TSide.LeftSide].HasBuiltInAutoTelecoil && HI[(int)TSide.RightSide].HasBuiltInAutoTelecoil)
					{
						chkSwitchAutoTelecoilLeft.Visibility = Visibility.Visible;
						chkSwitchAutoTelecoilRight.Visibility = Visibility.Visible;
						lblAutoTelecoilLeft.Visibility = Visibility.Visible;
						lblAutoTelecoilRight.Visibility = Visibility.Visible;
					}
					break;
			}
		}

		/// <summary>
		/// Asks a yes/no question at most once per status variable: an Unassigned status is set to
		/// True or False by the answer, and later calls return the stored result without prompting.
		/// A status already True, for example from the product specification, skips the prompt and
		/// returns true.
		/// </summary>
		private bool DisplayPromptMsg(ref TStatusType aStatus, String aMsg, String aTitle)
		{
			if (aStatus == TStatusType.Unassigned)
			{
				if (MessageBox.Show(aMsg, aTitle, MessageBoxButton.YesNo, MessageBoxImage.Question) == MessageBoxResult.Yes)
				{
					aStatus = TStatusType.True;
				}
				else
				{
					aStatus = TStatusType.False;
				}

				return (aStatus == TStatusType.True);
			}
			return (aStatus == TStatusType.True);
		}

		/// <summary>
		/// Marks a side's telecoil status True when the product specification for that side's
		/// detected product ID lists the telecoil as installed; otherwise the status is left as it
		/// was, normally Unassigned, so DisplayPromptMsg will ask. aSide is both cast to TSide and
		/// used as the index into DetectedProductIDs.
		/// </summary>
		private void SetHasTeleCoilStatus(TProductSpecificationList aProdList, ref TStatusType Left_HasTCoil, ref TStatusType Right_HasTCoil, ushort aSide)
		{
			switch ((TSide)aSide)
			{
				case TSide.LeftSide:
					if (aProdList[((TFittingViewModel)DataContext).Fitting.DetectedProductIDs[(int)aSide]].Telecoil == TOptionType.Installed)
					{
						Left_HasTCoil = TStatusType.True;
					}
					break;
				case TSide.RightSide:
					if (aProdList[((TFittingViewModel)DataContext).Fitting.DetectedProductIDs[(int)aSide]].Telecoil == TOptionType.Installed)
					{
						Right_HasTCoil = TStatusType.True;
					}
					break;
			}
		}
		/// <summary>
		/// Fits every checked memory slot, up to each instrument's MaxMemories, to its side through
		/// the view model. Slots are compacted, each checked slot's text is collected per side,
		/// telecoil environments get a confirmation, and each slot is sent with SetAutofit and
		/// cmdAutofitMemory. All slots are then unchecked, the view model resets UI state,
		/// OnClickedFitSelected is raised and the user is told whether anything was fitted.
		/// </summary>
		private void btnFitSelectedMem_Click(object sender, RoutedEventArgs e)
		{
			ushort aSideOuterMostLoopCounter = 0;
			ushort aMemInnerMostLoopStartCounter = 0;
			ushort aMaxMemHILeft = 0;
			ushort aMaxMemHIRight = 0;
			ushort aMaxMemHICheck = 0;
			int aMemCounter = 0;
			TStatusType l_HasTcoil = TStatusType.Unassigned;
			TStatusType r_HasTCoil = TStatusType.Unassigned;
			bool fitmsg = false;
			// Compaction runs before the checked state is read; since SwapButtonContent moves
			// IsChecked with Content, a checked environment keeps its check after moving to a
			// lower slot.
			ReorderAutofitMemories();

			// The loop bounds pick the sides to fit: Left gives aSide 0 only, Right gives 1 only,
			// Both gives 0 and 1. Any other result leaves both bounds and both maxima at 0, so
			// nothing is fitted and the no-memories message is shown.
			switch (DetectedSide)
			{
				case TInstrumentDetectedResults.Left:
					aMaxMemHILeft = HI[(int)TSide.LeftSide].MaxMemories;
					aSideOuterMostLoopCounter = 1;
					aMemInnerMostLoopStartCounter = 0;
					break;
				case TInstrumentDetectedResults.Right:
					aMaxMemHIRight = HI[(int)TSide.RightSide].MaxMemories;
					aSideOuterMostLoopCounter = 2;
					aMemInnerMostLoopStartCounter = 1;
					break;
				case TInstrumentDetectedResults.Both:
					aMaxMemHILeft = HI[(int)TSide.LeftSide].MaxMemories;
					aMaxMemHIRight = HI[(int)TSide.RightSide].MaxMemories;
					aSideOuterMostLoopCounter = 2;
					aMemInnerMostLoopStartCounter = 0;
					break;
				default:
					aSideOuterMostLoopCounter = 0;
					aMaxMemHILeft = 0;
					aMaxMemHIRight = 0;
					break;
			}
			// One array per side sized by that side's MaxMemories; an undetected side gets length
			// 0. Entries stay null unless the matching button is checked, and slots at or past the
			// maximum are skipped. Example: left MaxMemories 2 with memories 1 and 3 checked gives
			// values[0] = {memory 1 text, null}. Only four buttons exist, so indexes from 4 upward
			// stay null.
			String[][] values = new String[2][];
			values[0] = new String[aMaxMemHILeft];
			values[1] = new String[aMaxMemHIRight];

			if (btnAutofitMem1Left.IsChecked == true && values[0].Length > 0)
			{
				values[0][0] = btnAutofitMem1Left.Content.ToString();
			}
			if (btnAutofitMem2Left.IsChecked == true && values[0].Length > 1)
			{
				values[0][1] = btnAutofitMem2Left.Content.ToString();
			}
			if (btnAutofitMem3Left.IsChecked == true && values[0].Length > 2)
			{
				values[0][2] = btnAutofitMem3Left.Content.ToString();
			}
			if (btnAutofitMem4Left.IsChecked == true && values[0].Length > 3)
			{
				values[0][3] = btnAutofitMem4Left.Content.ToString();
			}

			if (btnAutofitMem1Right.IsChecked == true && values[1].Length > 0)
			{
				values[1][0] = btnAutofitMem1Right.Content.ToString();
			}
			if (btnAutofitMem2Right.IsChecked == true && values[1].Length > 1)
			{
				values[1][1] = btnAutofitMem2Right.Content.ToString();
			}
			if (btnAutofitMem3Right.IsChecked == true && values[1].Length > 2)
			{
				values[1][2] = btnAutofitMem3Right.Content.ToString();
			}
			if (btnAutofitMem4Right.IsChecked == true && values[1].Length > 3)
			{
				values[1][3] = btnAutofitMem4Right.Content.ToString();
			}

			if (DataContext != null)
			{
				// The product list is built from the view model's company code and permission
				// types and is used here only to look up whether each detected product has a
				// telecoil.
				TProductSpecificationList aProdList = new TProductSpecificationList(((TFittingViewModel)DataContext).CustomCompanyInfo.Code, ((TFittingViewModel)DataContext).PermissionTypeList);
				for (ushort aSide = aMemInnerMostLoopStartCounter; aSide < aSideOuterMostLoopCounter; aSide++)
				{
					// Side 0 uses the left maximum and side 1 the right, matching the rows of
					// values.
					if (aSide == 0)
					{
						aMaxMemHICheck = aMaxMemHILeft;
					}
					else
					{
						aMaxMemHICheck = aMaxMemHIRight;
					}
					// Runs once per side before its slots, so a specification that shows a
					// telecoil sets the status True and suppresses the question for that side.
					SetHasTeleCoilStatus(aProdList, ref l_HasTcoil, ref r_HasTCoil, aSide);

					for (ushort aMem = 0; aMem < aMaxMemHICheck; aMem++)
					{
						// Null entries are unchecked or out-of-range slots and are skipped.
						if (values[aSide][aMem]!= null)
						{
							// The three telecoil environments need a telecoil in the instrument;
							// the user is asked once per side unless the specification already
							// confirmed one, and the result goes to cmdAutofitMemory as fitmsg.
							if (TTypeTools.GetAutofitTypeFromString(values[aSide][aMem]) ==  TAutofitEnvironment.GenericTelecoil
								|| TTypeTools.GetAutofitTypeFromString(values[aSide][aMem]) == TAutofitEnvironment.LinearTelecoil
								|| TTypeTools.GetAutofitTypeFromString(values[aSide][aMem]) == TAutofitEnvironment.WDRCTelecoil)
							{
								switch (aSide)
								{
									case 0:
										fitmsg = DisplayPromptMsg(ref l_HasTcoil, String.Format(JALTENIX.App.Localization.Resources.rsIsXInstrumentEquippedWithTelecoil, JALTENIX.App.Localization.Resources.rsLeft)
											, JALTENIX.App.Localization.Resources.rsTelecoil);
										break;
									case 1:
										fitmsg = DisplayPromptMsg(ref r_HasTCoil, String.Format(JALTENIX.App.Localization.Resources.rsIsXInstrumentEquippedWithTelecoil,JALTENIX.App.Localization.Resources.rsRight)
											, JALTENIX.App.Localization.Resources.rsTelecoil);
										break;
								}
							}
							((TFittingViewModel)DataContext).SetAutofit(values[aSide][aMem], aSide, aMem);
							((TFittingViewModel)DataContext).cmdAutofitMemory(values[aSide][aMem], (TSide)aSide, aMem, fitmsg);
							// Counts fitted slots to choose the closing message.
							aMemCounter++;
						}

					}
				}
				
			}
			// Every slot is unchecked, fitted or not, so the next fit starts with no selection.
			UnselectAutofitMemories();
			if (DataContext != null)
			{
				((TFittingViewModel)DataContext).ResetUIControlsStates();
			}

			ClickedFitSelected();
			// Zero fitted slots shows the no-memories text followed by the prompt to select a
			// memory.
			if (aMemCounter > 0)
			{
				MessageBox.Show(JALTENIX.App.Localization.Resources.rsSelectedMemoriesWereFittedSuccessfully, JALTENIX.App.Localization.Resources.rsFitSelectedMemories,
				MessageBoxButton.OK, MessageBoxImage.Asterisk);
			}
			else
			{
				MessageBox.Show(String.Format("{0} {1}", JALTENIX.App.Localization.Resources.rsNoMemoriesWereFitted, JALTENIX.App.Localization.Resources.rsSelectMemoryToFit), JALTENIX.App.Localization.Resources.rsFitSelectedMemories,
				MessageBoxButton.OK, MessageBoxImage.Asterisk);
			}
		}
		private void UnselectAutofitMemories()
		{
			// Unselect All Autofit Memories
			btnAutofitMem1Left.IsChecked = false;
			btnAutofitMem2Left.IsChecked = false;
			btnAutofitMem3Left.IsChecked = false;
			btnAutofitMem4Left.IsChecked = false;

			btnAutofitMem1Right.IsChecked = false;
			btnAutofitMem2Right.IsChecked = false;
			btnAutofitMem3Right.IsChecked = false;
			btnAutofitMem4Right.IsChecked = false;

		}
		/// <summary>
		/// Moves each side's environments toward memory 1 so placeholder slots end up last, keeping
		/// their order. A slot holding the placeholder swaps with each following slot in turn until
		/// it receives an environment or runs out. Example: [empty, A, empty, B] becomes [A, empty,
		/// empty, B] at slot 0 and [A, B, empty, empty] at slot 1.
		/// </summary>
		private void ReorderAutofitMemories()
		{
			ToggleButton[] ButtonsLeft = new ToggleButton[] { btnAutofitMem1Left, btnAutofitMem2Left, btnAutofitMem3Left, btnAutofitMem4Left };
			ToggleButton[] ButtonsRight = new ToggleButton[] { btnAutofitMem1Right, btnAutofitMem2Right, btnAutofitMem3Right, btnAutofitMem4Right };
			// Only slots 0-2 act as targets, since the last slot has nothing after it; both sides
			// are compacted independently in the same pass.
			for (int counter = 0, nextCounter = counter; counter < ButtonsLeft.Length - 1; counter++)
			{
				nextCounter = counter + 1;
				// The String cast needs every memory button's Content to be text, as the
				// placeholder set in the constructor is.
				while (((String)ButtonsLeft[counter].Content).Contains(strEmpty) && nextCounter < ButtonsLeft.Length)
				{
					SwapButtonContent(ButtonsLeft[counter], ButtonsLeft[nextCounter]);
					nextCounter = nextCounter + 1;
				}

				nextCounter = counter + 1;
				while (((String)ButtonsRight[counter].Content).Contains(strEmpty) && nextCounter < ButtonsRight.Length)
				{
					SwapButtonContent(ButtonsRight[counter], ButtonsRight[nextCounter]);
					nextCounter = nextCounter + 1;
				}
			}
		}
		
		/// <summary>
		/// Exchanges Content and IsChecked between two memory buttons, using a detached
		/// ToggleButton only as temporary storage, and exchanges the visibility of their clear
		/// buttons.
		/// </summary>
		private void SwapButtonContent(ToggleButton a, ToggleButton b)
		{
			ToggleButton buttonTmp = new ToggleButton();
			Button btnAClear = GetAutofitClearButton(a);
			Button btnBClear = GetAutofitClearButton(a);
			Button btnTmpClear = GetAutofitClearButton(b);
			buttonTmp.Content = a.Content;
			buttonTmp.IsChecked = a.IsChecked;
			Visibility visTmp = Visibility.Visible;
			// visTmp keeps the first button's clear-button visibility; btnBClear is also the first
			// button's clear button and btnTmpClear the second's, so after the steps below each
			// clear button carries the other's former visibility.
			visTmp = btnAClear.Visibility;
			a.Content = b.Content;
			a.IsChecked = b.IsChecked;
			if (btnBClear != null)
			{
				btnBClear.Visibility = btnTmpClear.Visibility;
			}
			b.Content = buttonTmp.Content;
			b.IsChecked = buttonTmp.IsChecked;

			if (btnTmpClear != null)
			{
				btnTmpClear.Visibility = visTmp;
			}
		}


		/// <summary>
		/// Maps a zero-based memory index and side to its toggle button; indexes other than 0-3, or
		/// a side other than Left or Right, give null, so callers pass only those values.
		/// </summary>
		private ToggleButton GetAutofitButton(int aMem, TSide aSide)
		{
			ToggleButton aButton = null;
			switch (aMem)
			{
				case 0:
					switch (aSide)
					{
						case TSide.LeftSide:
							aButton = btnAutofitMem1Left;
							break;
						case TSide.RightSide:
							aButton = btnAutofitMem1Right;
							break;
					}
					break;
				case 1:
					switch (aSide)
					{
						case TSide.LeftSide:
							aButton = btnAutofitMem2Left;
							break;
						case TSide.RightSide:
							aButton = btnAutofitMem2Right;
							break;
					}
					break;
				case 2:
					switch (aSide)
					{
						case TSide.LeftSide:
							aButton = btnAutofitMem3Left;
							break;
						case TSide.RightSide:
							aButton = btnAutofitMem3Right;
							break;
					}
					break;
				case 3:
					switch (aSide)
					{
						case TSide.LeftSide:
							aButton = btnAutofitMem4Left;
							break;
						case TSide.RightSide:
							aButton = btnAutofitMem4Right;
							break;
					}
					break;
				default:
					break;
			}
			return aButton;
		}

		/// <summary>
		/// Returns both sides' buttons for a memory index; any index outside 0-3 falls back to
		/// memory 1.
		/// </summary>
		private void GetAutofitMemButton(int aMem, out ToggleButton btnLeft, out ToggleButton btnRight)
		{
			switch (aMem)
			{
				case 0:
					btnLeft = btnAutofitMem1Left;
					btnRight = btnAutofitMem1Right;
					break;
				case 1:
					btnLeft = btnAutofitMem2Left;
					btnRight = btnAutofitMem2Right;
					break;
				case 2:
					btnLeft = btnAutofitMem3Left;
					btnRight = btnAutofitMem3Right;
					break;
				case 3:
					btnLeft = btnAutofitMem4Left;
					btnRight = btnAutofitMem4Right;
					break;
				default:
					btnLeft = btnAutofitMem1Left;
					btnRight = btnAutofitMem1Right;
					break;
			}
		}

		/// <summary>
		/// Side-specific wrapper: RightSide gives the right button, every other side the left one.
		/// </summary>
		private ToggleButton GetAutofitMemButton(int aMem, TSide aSide)
		{
			ToggleButton btnLeft;
			ToggleButton btnRight;
			GetAutofitMemButton(aMem, out btnLeft, out btnRight);
			switch (aSide)
			{
				case TSide.LeftSide:
					return btnLeft;
				case TSide.RightSide:
					return btnRight;
			}
			return btnLeft;
		}
		
		/// <summary>
		/// Finds a memory button's clear button by the sender's element name, so renaming either
		/// control in the XAML breaks the pairing. sender must be a ToggleButton. Each lookup
		/// writes start, name and end lines to the log file.
		/// </summary>
		private Button GetAutofitClearButton(object sender)
		{
			TAppLog.LogMessage("ucEnvironments.GetAutofitClearButton", "Start.", "JALTENIX.Log.txt");
			TAppLog.LogMessage("ucEnvironments.GetAutofitClearButton", String.Format("Getting autofit clear button for: {0}.", ((ToggleButton)sender).Name), "JALTENIX.Log.txt");
			Button btn = null;
			switch (((ToggleButton)sender).Name)
			{
				case "btnAutofitMem1Right":
					btn = btnClearMem1Right;
					break;
				case "btnAutofitMem2Right":
					btn = btnClearMem2Right;
					break;
				case "btnAutofitMem3Right":
					btn = btnClearMem3Right;
					break;
				case "btnAutofitMem4Right":
					btn = btnClearMem4Right;
					break;
				case "btnAutofitMem1Left":
					btn = btnClearMem1Left;
					break;
				case "btnAutofitMem2Left":
					btn = btnClearMem2Left;
					break;
				case "btnAutofitMem3Left":
					btn = btnClearMem3Left;
					break;
				case "btnAutofitMem4Left":
					btn = btnClearMem4Left;
					break;
			}
			TAppLog.LogMessage("ucEnvironments.GetAutofitClearButton", String.Format("Clear button is: {0}.", btn.Name), "JALTENIX.Log.txt");
			TAppLog.LogMessage("ucEnvironments.GetAutofitClearButton", "End.", "JALTENIX.Log.txt");
			return btn;
		}

		/// <summary>
		/// Inverse of GetAutofitClearButton: maps a clear button's element name to its memory
		/// button; sender must be a Button.
		/// </summary>
		private ToggleButton GetAutofitMemButton(object sender)
		{
			TAppLog.LogMessage("ucEnvironments.GetAutofitMemButton", "Start.", "JALTENIX.Log.txt");
			TAppLog.LogMessage("ucEnvironments.GetAutofitMemButton", String.Format("Getting autofit memory button for: {0}.", ((Button)sender).Name), "JALTENIX.Log.txt");
			ToggleButton btn = null;
			switch (((Button)sender).Name)
			{
				case "btnClearMem1Right":
					btn = btnAutofitMem1Right;
					break;
				case "btnClearMem2Right":
					btn = btnAutofitMem2Right;
					break;
				case "btnClearMem3Right":
					btn = btnAutofitMem3Right;
					break;
				case "btnClearMem4Right":
					btn = btnAutofitMem4Right;
					break;
				case "btnClearMem1Left":
					btn = btnAutofitMem1Left;
					break;
				case "btnClearMem2Left":
					btn = btnAutofitMem2Left;
					break;
				case "btnClearMem3Left":
					btn = btnAutofitMem3Left;
					break;
				case "btnClearMem4Left":
					btn = btnAutofitMem4Left;
					break;
			}
			TAppLog.LogMessage("ucEnvironments.GetAutofitMemButton", String.Format("Mem button is: {0}.", btn.Name), "JALTENIX.Log.txt");
			TAppLog.LogMessage("ucEnvironments.GetAutofitMemButton", "End.", "JALTENIX.Log.txt");
			return btn;
		}

		/// <summary>
		/// Puts an environment into a memory button and checks it, returning true, only when the
		/// fitting's detected side equals the button's side or is Both or None. The clear button
		/// copies the memory button's current visibility, so it appears only where the slot is
		/// shown. Returns false without a DataContext or for an undetected side.
		/// </summary>
		private bool SetButtonEnvironment(ToggleButton aButton, TInstrumentDetectedResults aButtonSide, String anEnvironmentName)
		{
			bool aEnvironmentWasSet = false;

			if ((DataContext != null))
			{
				TInstrumentDetectedResults fittingDetectedResults = ((TFittingViewModel)DataContext).Fitting.DetectedResults;
				if ((fittingDetectedResults == aButtonSide) || (fittingDetectedResults == TInstrumentDetectedResults.Both) || (fittingDetectedResults == TInstrumentDetectedResults.None))
				{
					aButton.Content = anEnvironmentName;
					aButton.IsChecked = true;
					Button btnClear = GetAutofitClearButton(aButton);
					if (btnClear != null)
					{
						btnClear.Visibility = aButton.Visibility;
					}
					aEnvironmentWasSet = true;
				}
			}
			return aEnvironmentWasSet;
		}
		private void btnSelectEnvironment_Click(object sender, RoutedEventArgs e)
		{
			// Side comes from the button's name: any name containing Left means the left column,
			// every other name the right.
			String sbtnName = ((Button)sender).Name;
			TInstrumentDetectedResults btnSide = (sbtnName.Contains("Left")) ? TInstrumentDetectedResults.Left : TInstrumentDetectedResults.Right;
			TInstrumentDetectedResults SideToApply = TInstrumentDetectedResults.Both;
			if (DataContext != null)
			{
				// When the active instrument side is Left or Right, only the clicked side is
				// filled; any other active side, or no DataContext, fills both.
				switch (((TFittingViewModel)DataContext).Fitting.ActiveInstrumentSide)
				{
					case TActiveInstrumentSide.Left:
					case TActiveInstrumentSide.Right:
						SideToApply = btnSide;
						break;
					default:
						SideToApply = TInstrumentDetectedResults.Both;
						break;
				}
			}

			LoadEnvironmentListSelection(lstAvailableEnvironments, SideToApply);
		}

		/// =================================================================================
		/// <summary>
		/// This is used to load the memories when the user double click the ListBox.
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void lstAvailableEnvironments_MouseDoubleClick(object sender, MouseButtonEventArgs e)
		{
			// A double click always targets both sides; SetButtonEnvironment still refuses a side
			// that was not detected.
			TInstrumentDetectedResults SideToApply = TInstrumentDetectedResults.Both;
			LoadEnvironmentListSelection((ListBox)sender, SideToApply);
		}
		/// <summary>
		/// Writes the list's selected environment into the first empty memory slot of each
		/// requested side, searching from memory 1 up to that instrument's MaxMemories. A side with
		/// no empty slot is left unchanged.
		/// </summary>
		private void LoadEnvironmentListSelection(ListBox anEnvironmentListBox, TInstrumentDetectedResults SideToApply)
		{
			ToggleButton autofitMem;
			ToggleButton autofitMemRight;
			// Starts empty, so no selection, or a selection of any other type, leaves every slot
			// untouched.
			String environment = "";
			if (DataContext != null)
			{
				// Items may be ListBoxItem wrappers or plain strings; PopulateAutofitList adds
				// strings.
				if (anEnvironmentListBox.SelectedItem is ListBoxItem)
				{
					environment = (String)((ListBoxItem)((ListBox)anEnvironmentListBox).SelectedItem).Content;
				}
				else if (anEnvironmentListBox.SelectedItem is String)
				{
					environment = (String)anEnvironmentListBox.SelectedItem;
				}

				if (environment != String.Empty)
				{
					if (SideToApply == TInstrumentDetectedResults.Left || SideToApply == TInstrumentDetectedResults.Both)
					{
						bool isPopulated = false;
						// The bound is the instrument's MaxMemories; indexes past 3 map back to
						// memory 1 through GetAutofitMemButton, which is then no longer empty once
						// memory 1 is filled.
						for (int i = 0; i < HI[(int)TSide.LeftSide].MaxMemories; i++)
						{
							autofitMem = GetAutofitMemButton(i, TSide.LeftSide);

							if (((String)autofitMem.Content).Contains(strEmpty))
							{
								isPopulated = SetButtonEnvironment(autofitMem, TInstrumentDetectedResults.Left, environment);
							}

							// Stops at the first slot actually filled; if SetButtonEnvironment
							// refuses the side, the loop visits the remaining empty slots without
							// filling any.
							if (isPopulated)
							{
								break;
							}
						}
					}

					if (SideToApply == TInstrumentDetectedResults.Right || SideToApply == TInstrumentDetectedResults.Both)
					{
						bool isPopulated = false;
						for (int i = 0; i < HI[(int)TSide.RightSide].MaxMemories; i++)
						{
							autofitMemRight = GetAutofitMemButton(i, TSide.RightSide);

							if (((String)autofitMemRight.Content).Contains(strEmpty))
							{
								isPopulated = SetButtonEnvironment(autofitMemRight, TInstrumentDetectedResults.Right, environment);
							}

							if (isPopulated)
							{
								break;
							}
						}
					}
				}
			}
		}

		private ushort GetLowestMaxMemories()
{
			ushort aMaxMem = 0;
			switch (DetectedSide)
			{
				case TInstrumentDetectedResults.Left:
					if (HI[(int)TSide.LeftSide].MaxMemories > 0)
					{
						aMaxMem = HI[(int)TSide.LeftSide].MaxMemories;
					}
					break;
				case TInstrumentDetectedResults.Right:
					if (HI[(int)TSide.RightSide].MaxMemories > 0)
					{
						aMaxMem = HI[(int)TSide.RightSide].MaxMemories;
					}
					break;
				case TInstrumentDetectedResults.None:
				case TInstrumentDetectedResults.Both:
				default:
					if (HI[(int)TSide.LeftSide].MaxMemories > 0 && HI[(int)TSide.RightSide].MaxMemories > 0)
					{
						aMaxMem = (ushort)Math.Min(HI[(int)TSide.LeftSide].MaxMemories, HI[(int)TSide.RightSide].MaxMemories);
					}
					else if (HI[(int)TSide.LeftSide].MaxMemories > 0 && HI[(int)TSide.RightSide].MaxMemories == 0)
					{
						aMaxMem = HI[(int)TSide.LeftSide].MaxMemories;
					}
					else if (HI[(int)TSide.RightSide].MaxMemories > 0 && HI[(int)TSide.LeftSide].MaxMemories == 0)
					{
						aMaxMem = HI[(int)TSide.RightSide].MaxMemories;
					}
					break;
			}
			return aMaxMem;
		}
		private void cbxMaxMemories_SelectionChanged(object sender, SelectionChangedEventArgs e)
		{
			// Side comes from the combo box name: a name containing Left means left, any other
			// name right.
			String sCbxName = ((ComboBox)sender).Name;
			TSide nSide = (sCbxName.Contains("Left")) ? TSide.LeftSide : TSide.RightSide;

			if (DataContext != null)
			{
				// Enabled states are recomputed from the instruments' MaxMemories before the
				// per-side event and then the any-side event are raised.
				EnableAutofitButtonAll();
				ChangedMaxMemories(nSide);
				ChangedMaxMemoriesAnySide();
			}
		}
		private void chkSwitchAutoTelecoil_CheckedUnchecked(object sender, RoutedEventArgs e)
		{
			// sender must be a ucIPadSwitch; its name decides the side, and the per-side event is
			// raised before the any-side one without a DataContext check.
			String schkSwitchName = ((ucIPadSwitch)sender).Name;
			TSide nSide = (schkSwitchName.Contains("Left")) ? TSide.LeftSide : TSide.RightSide;

			ChangedAutoTelecoil(nSide);
			ChangedAutoTelecoilAnySide();
		}
		private void lstAvailableEnvironments_MouseEnter(object sender, MouseEventArgs e)
		{
			pnlInstructions.Visibility = Visibility.Visible;
		}

		private void lstAvailableEnvironments_MouseLeave(object sender, MouseEventArgs e)
		{
			pnlInstructions.Visibility = Visibility.Collapsed;
		}

		/// <summary>
		/// Pointer position at the last left-button press, from GetPosition(null); MouseMove
		/// compares against it to decide when a drag starts.
		/// </summary>
		private Point startPoint;
		private void lstAvailableEnvironments_PreviewMouseLeftButtonDown(object sender, MouseButtonEventArgs e)
		{
			startPoint = e.GetPosition(null);
		}
		/// <summary>
		/// Starts a drag once the left button is held and the pointer has moved past the system
		/// minimum drag distance on either axis. The ListBoxItem under the pointer supplies the
		/// drag cursor, while the payload is the list's selected item text, stored under the String
		/// type that the drop handlers read.
		/// </summary>
		private void lstAvailableEnvironments_MouseMove(object sender, MouseEventArgs e)
		{


			// Get the current mouse position
			Point mousePos = e.GetPosition(null);
			Vector diff = startPoint - mousePos;

			if (e.LeftButton == MouseButtonState.Pressed &&
				(Math.Abs(diff.X) > SystemParameters.MinimumHorizontalDragDistance ||
					Math.Abs(diff.Y) > SystemParameters.MinimumVerticalDragDistance))
			{

				// Get the dragged ListBoxItem
				ListBox listView = sender as ListBox;
				// OriginalSource is usually an inner visual of the item, so the visual tree is
				// walked up to the containing ListBoxItem; a move outside any item starts no drag.
				ListBoxItem listViewItem =
					FindAnchestor<ListBoxItem>((DependencyObject)e.OriginalSource);

				if (listViewItem != null)
				{
					this.Cursor = TCustomCursor.ConvertToCursor(listViewItem, new Point(0, 0));
					String NameToDrag = "";
					if (listView.SelectedItem is ListBoxItem)
					{
						NameToDrag = ((ListBoxItem)listView.SelectedItem).Content.ToString();
					}
					else if (listView.SelectedItem is String)
					{
						NameToDrag = (String)listView.SelectedItem;
					}

					// Initialize the drag & drop operation
					DataObject dragData = new DataObject(typeof(String), NameToDrag);
					// DoDragDrop blocks until the drop finishes or is cancelled, so the arrow
					// cursor is restored afterwards in both cases.
					DragDrop.DoDragDrop(listViewItem, dragData, DragDropEffects.Move);
					this.Cursor = Cursors.Arrow;
				}
			}
		}

		// Helper to search up the VisualTree
		private static T FindAnchestor<T>(DependencyObject current)
			where T : DependencyObject
		{
			// Returns current itself when it is already a T, otherwise the nearest visual ancestor
			// of type T, or null once the root is passed.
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

		private void lblAutofitMem1Right_DragEnter(object sender, DragEventArgs e)
		{
			if (!e.Data.GetDataPresent("str") ||
				sender == e.Source)
			{
				e.Effects = DragDropEffects.None;
			}
		}

		private void lblAutofitMem1Right_Drop(object sender, DragEventArgs e)
		{
			// Replaces the TextBlock's text with a dropped string; drops without String data are
			// ignored.
			if (e.Data.GetDataPresent(typeof(String)))
			{
				String name = e.Data.GetData(typeof(String)) as String;
				TextBlock lb = sender as TextBlock;
				lb.Text = name;
			}
		}
		private void btnAutofitMem_DragEnter(object sender, DragEventArgs e)
		{
			if (!e.Data.GetDataPresent("str") ||
				sender == e.Source)
			{
				e.Effects = DragDropEffects.None;
			}
		}

		private void btnAutofitMem_Drop(object sender, DragEventArgs e)
		{
			// A dropped environment replaces the slot's content whether or not it was empty,
			// checks the slot so the next fit includes it, and shows its clear button.
			if (e.Data.GetDataPresent(typeof(String)))
			{
				String name = e.Data.GetData(typeof(String)) as String;
				ToggleButton btn = sender as ToggleButton;

				btn.Content = name;
				btn.IsChecked = true;
				Button btnClear = GetAutofitClearButton(btn);
				if (btnClear != null)
				{
					btnClear.Visibility = Visibility.Visible;
				}
				// Restores the cursor that MouseMove changed for the drag.
				this.Cursor = Cursors.Arrow;
			}

		}
		#endregion <<<
	}
}
