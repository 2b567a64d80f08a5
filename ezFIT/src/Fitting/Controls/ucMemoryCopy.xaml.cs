/*
 * Lets the user copy hearing-instrument memory settings between memory slots on one instrument, or
 * between the left and right instruments, and draws arrows between the memory toggle buttons to
 * preview each copy. A right-click on a memory button makes it the source (SourceSide, SourceMem)
 * and disables it. Checking another button sets the destination (DestinationSide, DestinationMem)
 * and redraws the preview arrow. The copy-selected and copy-all paths call CopyMemorySettings on
 * instruments taken from the TFittingViewModel data context, copy the matching EnvironmentMemory
 * custom parameters, raise the copy events and reset the destination back onto the source. Button
 * visibility follows the detected sides and each instrument's MaxMemories.
 */
namespace ezFIT.Fitting.Controls
{
	using System;
	using System.Linq;
	using System.Windows.Controls;
	using System.Windows.Controls.Primitives;
	using System.Windows;
	using System.Windows.Documents;
	using System.Windows.Shapes;
	using JALTENIX.Instrument.Circuit;
	using JALTENIX.App.Types;
	using System.Windows.Input;
	using System.Windows.Media;
	using JALTENIX.App.Logging;
	using Petzold.Media2D;
	using JALTENIX.App.ViewModel;

	/// <summary>
	/// Defines the ucMemoryCopy class.
	/// </summary>
	public partial class ucMemoryCopy : System.Windows.Controls.UserControl
	{
		/// <summary>
		/// Raised by CopyMemAll after one instrument's memory set has been copied onto the other,
		/// so listeners can refresh their memory lists; the args carry only the two sides.
		/// </summary>
		public delegate void OnCopyMemoryAllHandler(object sender, MemCopyEventArgs e);
		public event OnCopyMemoryAllHandler OnCopyMemoryAll;
		/// <summary>
		/// Raises OnCopyMemoryAll only when a handler is attached; with no subscriber the call does
		/// nothing.
		/// </summary>
		protected void OnCopyMemoryAllEvent(TSide aSourceSide, TSide aDestinationSide)
		{
			if (OnCopyMemoryAll != null)
			{
				OnCopyMemoryAll(this, new MemCopyEventArgs(aSourceSide, aDestinationSide));
			}
		}

		/// <summary>
		/// Raised by CopyMemSelected after a single memory was copied, with both sides and the
		/// zero-based source and destination memory indices.
		/// </summary>
		public delegate void OnCopyMemorySelectedHandler(object sender, MemCopyEventArgs e);
		public event OnCopyMemorySelectedHandler OnCopyMemorySelected;
		protected void OnCopyMemorySelectedEvent(TSide aSourceSide, TSide aDestinationSide, int aSourceMem, int aDestinationMem)
		{
			if (OnCopyMemorySelected != null)
			{
				OnCopyMemorySelected(this, new MemCopyEventArgs(aSourceSide, aDestinationSide, aSourceMem, aDestinationMem));
			}
		}

		/// <summary>
		/// Lets the host react to a close request; raised through CloseEvent with an empty
		/// EventArgs.
		/// </summary>
		public delegate void OnCloseHandler(object sender, EventArgs e);
		public event OnCloseHandler OnClose;
		protected void CloseEvent()
		{
			if (OnClose != null)
			{
				OnClose(this, new EventArgs());
			}
		}

		#region Private Variables

		/// <summary>
		/// Cached copy of the view model's detection result. DetectedSide refreshes it on each get
		/// and falls back to it when the view model throws.
		/// </summary>
		private JALTENIX.App.Types.TInstrumentDetectedResults _DetectedSide = JALTENIX.App.Types.TInstrumentDetectedResults.None;
		/// <summary>
		/// Cached instrument array, indexed by (int)TSide. It stays null until HI is read while a
		/// TFittingViewModel is the data context.
		/// </summary>
		private JALTENIX.Instrument.Circuit.THearingInstrument[] _HI = null;
		/// <summary>
		/// Holds a reference to the Path last built for a left or right source by the non-arrow
		/// drawing methods; the canvases own the drawn elements.
		/// </summary>
		private Path m_MemLinksLeft = null;
		private Path m_MemLinksRight = null;
		/// <summary>
		/// Backing field shared by PanelActiveSide and SourceSide, so setting either one changes
		/// the other.
		/// </summary>
		private JALTENIX.App.Types.TSide _PanelActiveSide = TSide.Left;
		private JALTENIX.App.Types.TSide _DestinationSide = TSide.Left;
		/// <summary>
		/// Zero-based memory indices (0 is memory 1); button btnMem{n+1} on each side stands for
		/// index n.
		/// </summary>
		private ushort _SourceMem = 0;
		private ushort _DestinationMem = 0;

		#endregion

		#region Public Properties

		public JALTENIX.App.Types.TSide PanelActiveSide
		{
			get { return _PanelActiveSide; }
			set { _PanelActiveSide = value; }
		}

		/// <summary>
		/// Returns the same value as PanelActiveSide: the side whose memory was right-clicked as
		/// the copy source.
		/// </summary>
		public JALTENIX.App.Types.TSide SourceSide
		{
			get { return _PanelActiveSide; }
			set { _PanelActiveSide = value; }
		}

		public JALTENIX.App.Types.TSide DestinationSide
		{
			get { return _DestinationSide; }
			set { _DestinationSide = value; }
		}

		public ushort SourceMem
		{
			get { return _SourceMem; }
			set { _SourceMem = value; }
		}

		/// <summary>
		/// Zero-based destination index limited to 0..4, matching the five buttons per side. Any
		/// larger value is stored as 0, so setting 7 yields memory 1.
		/// </summary>
		public ushort DestinationMem
		{
			get { return _DestinationMem; }
			set
			{
				if (value > 4)
					_DestinationMem = 0;
				else
					_DestinationMem = value;
			}
		}

		/// <summary>
		/// Re-reads Fitting.DetectedResults on every get when the data context is a
		/// TFittingViewModel. If that read throws, a message box shows the exception and the
		/// previous cached value is returned. With any other data context the cached value,
		/// initially None, is returned.
		/// </summary>
		public JALTENIX.App.Types.TInstrumentDetectedResults DetectedSide
		{
			get
			{
				if (this.DataContext != null && this.DataContext is JALTENIX.App.ViewModel.TFittingViewModel)
				{
					try
					{
						_DetectedSide = ((TFittingViewModel)this.DataContext).Fitting.DetectedResults;
					}
					catch (Exception exp)
					{
						MessageBox.Show(string.Format("get_DetectedSide(): Failed to set DetectedSide for {0} control. \n\rException: {1}", this.Name, exp));
					}
				}

				return _DetectedSide;
			}
		}

		/// <summary>
		/// Returns the view model's Fitting.Instruments when available, else the last cached array,
		/// which is null until first read. Callers index it by (int)TSide, so each side they read
		/// must have an entry.
		/// </summary>
		public JALTENIX.Instrument.Circuit.THearingInstrument[] HI
		{
			get
			{
				if (this.DataContext != null && this.DataContext is JALTENIX.App.ViewModel.TFittingViewModel)
				{
					_HI = ((JALTENIX.App.ViewModel.TFittingViewModel)this.DataContext).Fitting.Instruments;
				}

				return _HI;
			}
		}

		/// <summary>
		/// Asks the view model for its valid side, and gives Left when the data context is not a
		/// TFittingViewModel.
		/// </summary>
		public JALTENIX.App.Types.TSide ValidSide
		{
			get
			{
				TSide validSide = TSide.Left;

				if (this.DataContext != null && this.DataContext is JALTENIX.App.ViewModel.TFittingViewModel)
				{
					validSide = ((TFittingViewModel)this.DataContext).GetValidSide();
				}

				return validSide;
			}
		}

		#endregion

		#region Constructor

		/// <summary>
		/// Handles the MemoryCopy control constructor.
		/// </summary>
		public ucMemoryCopy()
		{
			InitializeComponent();
		}

		#endregion

		#region Event Handlers
		/// <summary>
		/// On load the destination is reset onto the source, which clears every arrow, and focus
		/// moves to the copy-all-to-left button.
		/// </summary>
		private void UserControl_Loaded(object sender, RoutedEventArgs e)
		{
			ClearAndResetLinks();
			btnMemCopyAllToLeft.Focus();
		}

		/// <summary>
		/// When a new data context arrives, old arrows are removed first, then the button layout is
		/// rebuilt from the new view model's detected sides and memory counts. A change to null
		/// leaves the current view as it is.
		/// </summary>
		private void UserControl_DataContextChanged(object sender, DependencyPropertyChangedEventArgs e)
		{
			if (this.DataContext != null)
			{
				ClearMemLinks();
				SetDataBinding();
				SetBinauralView();
			}
		}

		#endregion

		#region Methods

		private void SetDataBinding()
		{
			try
			{
			}
			catch (Exception exp)
			{
				MessageBox.Show(string.Format("SetDataBinding(): Failed to set data binding for ucMemoryCopy control. \n\r\n\rException: {0}", exp));
			}
		}

		/// <summary>
		/// DetectedSide is a TInstrumentDetectedResults, so this picks the second CollapseSide
		/// overload with Visible as the visibility.
		/// </summary>
		private void SetBinauralView()
		{
			if (this.DataContext != null)
			{
				CollapseSide(this.DetectedSide);
			}
		}

		/// <summary>
		/// Hides memories 1-4 of the given side, shows memories 1-4 of the other side, and
		/// collapses both copy-all buttons. The memory-5 buttons are not touched, and a side other
		/// than Left or Right changes nothing.
		/// </summary>
		public void CollapseSide(TSide aSide)
		{
			switch (aSide)
			{
				case TSide.Left:
					// Collapse left side memories
					btnMem1Left.Visibility = System.Windows.Visibility.Collapsed;
					btnMem2Left.Visibility = System.Windows.Visibility.Collapsed;
					btnMem3Left.Visibility = System.Windows.Visibility.Collapsed;
					btnMem4Left.Visibility = System.Windows.Visibility.Collapsed;

					// Make sure right side are visible
					btnMem1Right.Visibility = System.Windows.Visibility.Visible;
					btnMem2Right.Visibility = System.Windows.Visibility.Visible;
					btnMem3Right.Visibility = System.Windows.Visibility.Visible;
					btnMem4Right.Visibility = System.Windows.Visibility.Visible;

					// Collapse copy btns 
					btnMemCopyAllToRight.Visibility = System.Windows.Visibility.Collapsed;
					btnMemCopyAllToLeft.Visibility = System.Windows.Visibility.Collapsed;

					break;

				case TSide.Right:
					// Make sure left side are visible
					btnMem1Left.Visibility = System.Windows.Visibility.Visible;
					btnMem2Left.Visibility = System.Windows.Visibility.Visible;
					btnMem3Left.Visibility = System.Windows.Visibility.Visible;
					btnMem4Left.Visibility = System.Windows.Visibility.Visible;

					// Collapse right side memories
					btnMem1Right.Visibility = System.Windows.Visibility.Collapsed;
					btnMem2Right.Visibility = System.Windows.Visibility.Collapsed;
					btnMem3Right.Visibility = System.Windows.Visibility.Collapsed;
					btnMem4Right.Visibility = System.Windows.Visibility.Collapsed;

					// Collapse copy btns 
					btnMemCopyAllToRight.Visibility = System.Windows.Visibility.Collapsed;
					btnMemCopyAllToLeft.Visibility = System.Windows.Visibility.Collapsed;

					break;
			}
		}

		/// <summary>
		/// Shows the detected side's memories 1-4 with aVisibility and collapses the other side and
		/// both copy-all buttons. For Both, None or any other result, all eight buttons and both
		/// copy-all buttons take aVisibility. CollapseUpToMaxMemories then hides buttons beyond
		/// each instrument's memory count, so it can collapse buttons that aVisibility has just
		/// made visible.
		/// </summary>
		public void CollapseSide(TInstrumentDetectedResults aDetectedSide, System.Windows.Visibility aVisibility = Visibility.Visible)
		{
			switch (aDetectedSide)
			{
				case TInstrumentDetectedResults.Left:
					// Set left side memories visibility
					btnMem1Left.Visibility = aVisibility;
					btnMem2Left.Visibility = aVisibility;
					btnMem3Left.Visibility = aVisibility;
					btnMem4Left.Visibility = aVisibility;

					// Collapse right side memories
					btnMem1Right.Visibility = System.Windows.Visibility.Collapsed;
					btnMem2Right.Visibility = System.Windows.Visibility.Collapsed;
					btnMem3Right.Visibility = System.Windows.Visibility.Collapsed;
					btnMem4Right.Visibility = System.Windows.Visibility.Collapsed;

					// Collapse copy btns 
					btnMemCopyAllToRight.Visibility = System.Windows.Visibility.Collapsed;
					btnMemCopyAllToLeft.Visibility = System.Windows.Visibility.Collapsed;

					break;
				case TInstrumentDetectedResults.Right:
					// Collapse Left side memories
					btnMem1Left.Visibility = System.Windows.Visibility.Collapsed;
					btnMem2Left.Visibility = System.Windows.Visibility.Collapsed;
					btnMem3Left.Visibility = System.Windows.Visibility.Collapsed;
					btnMem4Left.Visibility = System.Windows.Visibility.Collapsed;

					// Set right side memories visibility
					btnMem1Right.Visibility = aVisibility;
					btnMem2Right.Visibility = aVisibility;
					btnMem3Right.Visibility = aVisibility;
					btnMem4Right.Visibility = aVisibility;

					// Collapse copy btns 
					btnMemCopyAllToRight.Visibility = System.Windows.Visibility.Collapsed;
					btnMemCopyAllToLeft.Visibility = System.Windows.Visibility.Collapsed;

					break;
				// Both and None arrive here, so both sides and the copy-all buttons are set
				// together.
				default:
					// Set both sides visibility
					btnMem1Left.Visibility = aVisibility;
					btnMem2Left.Visibility = aVisibility;
					btnMem3Left.Visibility = aVisibility;
					btnMem4Left.Visibility = aVisibility;

					btnMem1Right.Visibility = aVisibility;
					btnMem2Right.Visibility = aVisibility;
					btnMem3Right.Visibility = aVisibility;
					btnMem4Right.Visibility = aVisibility;

					btnMemCopyAllToRight.Visibility = aVisibility;
					btnMemCopyAllToLeft.Visibility = aVisibility;
					break;
			}

			CollapseUpToMaxMemories(aDetectedSide);
		}

		/// <summary>
		/// Hides the upper memory buttons of each side shown, reading MaxMemories from HI. With
		/// MaxMemories 2, memories 4 and 3 are collapsed while 1 and 2 stay. Memory 1 is never
		/// collapsed and memory 5 is not touched here. HI must be non-null when this runs.
		/// </summary>
		private void CollapseUpToMaxMemories(TInstrumentDetectedResults aDetectedSide)
		{
			// With Left detected only HI[Left] is read, with Right only HI[Right], and with Both
			// or None both entries are read.
			if (aDetectedSide == TInstrumentDetectedResults.Left || aDetectedSide == TInstrumentDetectedResults.Both || aDetectedSide == TInstrumentDetectedResults.None)
			{
				// Handle Left side
				if (HI[(int)TSide.Left].MaxMemories <= 3)
					btnMem4Left.Visibility = Visibility.Collapsed;

				if (HI[(int)TSide.Left].MaxMemories <= 2)
					btnMem3Left.Visibility = Visibility.Collapsed;

				if (HI[(int)TSide.Left].MaxMemories <= 1)
					btnMem2Left.Visibility = Visibility.Collapsed;
			}

			if (aDetectedSide == TInstrumentDetectedResults.Right || aDetectedSide == TInstrumentDetectedResults.Both || aDetectedSide == TInstrumentDetectedResults.None)
			{
				// Handle Right side
				if (HI[(int)TSide.Right].MaxMemories <= 3)
					btnMem4Right.Visibility = Visibility.Collapsed;

				if (HI[(int)TSide.Right].MaxMemories <= 2)
					btnMem3Right.Visibility = Visibility.Collapsed;

				if (HI[(int)TSide.Right].MaxMemories <= 1)
					btnMem2Right.Visibility = Visibility.Collapsed;
			}
		}

		/// <summary>
		/// Instrument memory-change handler; it only calls SetDataBinding.
		/// </summary>
		public void Instrument_OnMemoryChange(object sender, TInstrumentEventArgs e)
		{
			SetDataBinding();
		}

		#endregion

		#region Copy Memory Selected

		private void btnMemCopySelected_Click(object sender, RoutedEventArgs e)
		{
			CopyMemSelected();
		}

		/// <summary>
		/// Copies only when there is a data context and the destination button is still checked, so
		/// a cleared selection does nothing. The destination instrument receives the source's
		/// memory object with both indices. Only a true result from CopyMemorySettings leads to the
		/// environment copy, the event, the reset and the notice; on false nothing is shown.
		/// </summary>
		private void CopyMemSelected()
		{
			if (this.DataContext != null)
			{
				// The button is looked up before ClearAndResetLinks moves the destination onto the
				// source, so the later uncheck still reaches the button the user picked.
				ToggleButton dstButton = GetMemButton(DestinationSide, DestinationMem);

				if (dstButton != null && dstButton.IsChecked == true)
				{
					// Source and destination can be the same instrument when both memories are on
					// one side.
					if (HI[(int)DestinationSide].CopyMemorySettings(HI[(int)SourceSide].ParametersMemoryObj, (short)SourceMem, (short)DestinationMem))
					{
						// Clipping copy again for cases where sides are mirrored, i.e. RIC Dark Grey & Light Blue
						string dstParamName;
						string srcParamName;

						// Parameter names are one-based, so memory index 2 maps to
						// EnvironmentMemory3. The value is copied only when both parameters exist,
						// and the destination is read with the two-argument indexer.
						dstParamName = string.Format("EnvironmentMemory{0}", DestinationMem + 1);
						srcParamName = string.Format("EnvironmentMemory{0}", SourceMem + 1);

						// Only memories 1-4 carry an environment; memory 5 has no EnvironmentMemory5.
						if (HI[(int)DestinationSide].ParametersCustom[dstParamName, false] != null && HI[(int)SourceSide].ParametersCustom[srcParamName] != null)
							HI[(int)DestinationSide].ParametersCustom[dstParamName, false].Value = HI[(int)SourceSide].ParametersCustom[srcParamName].Value;
						
						// Update Lists
						OnCopyMemorySelectedEvent(SourceSide, DestinationSide, SourceMem, DestinationMem);

						// After this reset DestinationSide and DestinationMem equal the source, so
						// the preview has no arrow to draw.
						ClearAndResetLinks();

						dstButton.IsChecked = false;

                        this.msgUserNotification.SendUserNotification(JALTENIX.App.Localization.Resources.rsCopiedMemoriesSuccessfully, JALTENIX.App.Localization.Resources.rsCopyMemories, MessageBoxImage.None, 5, VerticalAlignment.Center);

                    }
				}
			}
		}

		#endregion

		#region Copy Memory All

		/// <summary>
		/// The sender's name sets the direction: a name containing "ToLeft" copies from Right, and
		/// any other name copies from Left.
		/// </summary>
		private void btnMemCopyAll_Click(object sender, RoutedEventArgs e)
		{
			string senderName = ((Button)sender).Name;

			TSide srcSide = senderName.Contains("ToLeft") ? TSide.Right : TSide.Left;

			CopyMemAll(srcSide);
		}

		/// <summary>
		/// Copies from aSrcSide onto the opposite instrument, then copies the four
		/// EnvironmentMemory parameters one by one. The CopyMemorySettings result only chooses
		/// between the success and failure notices. The environment copy, active-memory sync, event
		/// and reset all run even when it is false.
		/// </summary>
		private void CopyMemAll(TSide aSrcSide)
		{
			if (this.DataContext != null)
			{
				bool bResult = false;
				TSide srcSide = aSrcSide;
				TSide dstSide = (srcSide == TSide.Right) ? TSide.Left : TSide.Right;

				// Passes -1 for both memory indices, where CopyMemSelected passes a real pair.
				bResult = HI[(int)dstSide].CopyMemorySettings(HI[(int)srcSide].ParametersMemoryObj, -1, -1);

				// Copy Memory All Custom Params
				for (int copyMem = 0; copyMem < 4; copyMem++)
				{
					// Runs for EnvironmentMemory1 to EnvironmentMemory4 regardless of either
					// instrument's MaxMemories.
					string envMemParamName = string.Format("EnvironmentMemory{0}", copyMem + 1);

					HI[(int)dstSide].ParametersCustom[envMemParamName, false].Value = HI[(int)srcSide].ParametersCustom[envMemParamName].Value;
				}

				#region Set Active memories sync

				// The sync uses the SourceSide and SourceMem properties, which hold the
				// right-clicked source, not aSrcSide. The opposite instrument takes the same
				// active memory only if it has more memories than that index. For example,
				// SourceMem 3 with an opposite MaxMemories of 3 fails 3 < 3 and leaves it
				// unchanged.
				HI[(int)SourceSide].ActiveMemory = this.SourceMem; // Make sure active memory is updated

				// Sanity check for # memories. Desired behaviour is for memory change to occur if source has more mems than destination
				if (this.SourceMem < HI[(int)GetOppositeSide(SourceSide)].MaxMemories)
				{
					HI[(int)GetOppositeSide(this.SourceSide)].ActiveMemory = this.SourceMem; // Sync up active memory
				}

				#endregion

				// Broadcast message to update Memory lists
				OnCopyMemoryAllEvent(srcSide, dstSide);

				// GetMemButton returns a button for Left and Right, falling back to memory 1 when
				// the index is out of range.
				GetMemButton(this.DestinationSide, this.DestinationMem).IsChecked = false;

				ClearAndResetLinks();

				if (bResult == true)
				{
					this.msgUserNotification.SendUserNotification(JALTENIX.App.Localization.Resources.rsCopiedMemoriesSuccessfully, JALTENIX.App.Localization.Resources.rsCopyMemories, MessageBoxImage.None, 5, VerticalAlignment.Center);
				}
				else
				{
					// Inform user of failure of request
					MessageBox.Show(JALTENIX.App.Localization.Resources.rsFailedToCopySelectedMemory, JALTENIX.App.Localization.Resources.rsCopyMemories, MessageBoxButton.OK, MessageBoxImage.Information);

					// On failure the user first gets a modal message box, then, once it is closed,
					// the same text as a notification.
					this.msgUserNotification.SendUserNotification(JALTENIX.App.Localization.Resources.rsFailedToCopySelectedMemory, JALTENIX.App.Localization.Resources.rsCopyMemories, MessageBoxImage.Exclamation, 5, VerticalAlignment.Center);
				}

			}

		}

		/// <summary>
		/// Hovering a copy-all button previews the copy. "ToRight" in the name means a Left source,
		/// otherwise Right, matching the mapping btnMemCopyAll_Click makes from "ToLeft".
		/// </summary>
		private void btnMemCopyAllToOppositeSide_MouseEnter(object sender, MouseEventArgs e)
		{
			string senderName = ((Button)sender).Name;

			TSide srcSide = senderName.Contains("ToRight") ? TSide.Left : TSide.Right;

			DrawOppositeInstrumentMemoryAllLinksWithArrows(srcSide);
		}

		/// <summary>
		/// Leaving the button replaces the copy-all preview with the arrow for the current single
		/// selection, if there is one.
		/// </summary>
		private void btnMemCopyAllToOppositeSide_MouseLeave(object sender, MouseEventArgs e)
		{
			DrawSingleMemSelection();
		}

		#endregion

		#region Wiring logic

		/// <summary>
		/// Any value other than Left or Right maps to Right.
		/// </summary>
		private TSide GetOppositeSide(JALTENIX.App.Types.TSide aSide)
		{
			switch (aSide)
			{
				case JALTENIX.App.Types.TSide.Left:
					return JALTENIX.App.Types.TSide.Right;
				case JALTENIX.App.Types.TSide.Right:
					return JALTENIX.App.Types.TSide.Left;
			}

			return JALTENIX.App.Types.TSide.Right;
		}

		/// <summary>
		/// Maps a side and zero-based index to its toggle button. An index above 4 falls back to
		/// memory 1, and a side other than Left or Right returns null.
		/// </summary>
		private ToggleButton GetMemButton(TSide aSide, ushort aMem)
		{
			ToggleButton retButton = null;

			switch (aSide)
			{
				case TSide.Left:
					switch (aMem)
					{
						case 0: retButton = btnMem1Left; break;
						case 1: retButton = btnMem2Left; break;
						case 2: retButton = btnMem3Left; break;
						case 3: retButton = btnMem4Left; break;
						case 4: retButton = btnMem5Left; break;
						default: retButton = btnMem1Left; break;
					}
					break;
				case TSide.Right:
					switch (aMem)
					{
						case 0: retButton = btnMem1Right; break;
						case 1: retButton = btnMem2Right; break;
						case 2: retButton = btnMem3Right; break;
						case 3: retButton = btnMem4Right; break;
						case 4: retButton = btnMem5Right; break;
						default: retButton = btnMem1Right; break;
					}
					break;
			}

			return retButton;
		}

		/// <summary>
		/// Returns the instrument's active memory, or 0 when there is no data context; HI must hold
		/// an entry for that side.
		/// </summary>
		private ushort GetActiveMem(TSide aSide)
		{
			if (this.DataContext != null)
			{
				return HI[(int)aSide].ActiveMemory;
			}
			else
			{
				return 0;
			}
		}

		/// <summary>
		/// EnableMemButtons first re-enables and unchecks buttons 1-4 on both sides. SourceMem is
		/// then taken from the source instrument's ActiveMemory, and that button is disabled and
		/// checked, so it shows as the source and cannot be clicked as a destination. An index
		/// outside 0..4 updates SourceMem but marks no button.
		/// </summary>
		public void SetActiveMemory()
		{
			if (this.DataContext != null)
			{
				EnableMemButtons();

				switch (SourceSide)
				{
					case TSide.Left:
						SourceMem = HI[(int)TSide.Left].ActiveMemory;

						switch (SourceMem)
						{
							case 0:
								btnMem1Left.IsEnabled = false;
								btnMem1Left.IsChecked = true;
								break;
							case 1:
								btnMem2Left.IsEnabled = false;
								btnMem2Left.IsChecked = true;
								break;
							case 2:
								btnMem3Left.IsEnabled = false;
								btnMem3Left.IsChecked = true;
								break;
							case 3:
								btnMem4Left.IsEnabled = false;
								btnMem4Left.IsChecked = true;
								break;
							case 4:
								btnMem5Left.IsEnabled = false;
								btnMem5Left.IsChecked = true;
								break;
						}
						break;
					case TSide.Right:
						SourceMem = HI[(int)TSide.Right].ActiveMemory;

						switch (SourceMem)
						{
							case 0:
								btnMem1Right.IsEnabled = false;
								btnMem1Right.IsChecked = true;
								break;
							case 1:
								btnMem2Right.IsEnabled = false;
								btnMem2Right.IsChecked = true;
								break;
							case 2:
								btnMem3Right.IsEnabled = false;
								btnMem3Right.IsChecked = true;
								break;
							case 3:
								btnMem4Right.IsEnabled = false;
								btnMem4Right.IsChecked = true;
								break;
							case 4:
								btnMem5Right.IsEnabled = false;
								btnMem5Right.IsChecked = true;
								break;
						}
						break;
				}
			}
		}

		/// <summary>
		/// Works like SetActiveMemory() but uses aSourceMem instead of the instrument's
		/// ActiveMemory, and does not write it to the instrument. btnMem_MouseRightButtonUp calls
		/// it after parsing the clicked button.
		/// </summary>
		public void SetActiveMemory(ushort aSourceMem)
		{
			if (this.DataContext != null)
			{
				EnableMemButtons();

				switch (SourceSide)
				{
					case TSide.Left:
						SourceMem = aSourceMem;

						switch (SourceMem)
						{
							case 0:
								btnMem1Left.IsEnabled = false;
								btnMem1Left.IsChecked = true;
								break;
							case 1:
								btnMem2Left.IsEnabled = false;
								btnMem2Left.IsChecked = true;
								break;
							case 2:
								btnMem3Left.IsEnabled = false;
								btnMem3Left.IsChecked = true;
								break;
							case 3:
								btnMem4Left.IsEnabled = false;
								btnMem4Left.IsChecked = true;
								break;
							case 4:
								btnMem5Left.IsEnabled = false;
								btnMem5Left.IsChecked = true;
								break;
						}
						break;
					case TSide.Right:
						SourceMem = aSourceMem;

						switch (SourceMem)
						{
							case 0:
								btnMem1Right.IsEnabled = false;
								btnMem1Right.IsChecked = true;
								break;
							case 1:
								btnMem2Right.IsEnabled = false;
								btnMem2Right.IsChecked = true;
								break;
							case 2:
								btnMem3Right.IsEnabled = false;
								btnMem3Right.IsChecked = true;
								break;
							case 3:
								btnMem4Right.IsEnabled = false;
								btnMem4Right.IsChecked = true;
								break;
							case 4:
								btnMem5Right.IsEnabled = false;
								btnMem5Right.IsChecked = true;
								break;
						}
						break;
				}
			}
		}

		/// <summary>
		/// Resets memories 1-4 on both sides to enabled and unchecked; the memory-5 buttons are not
		/// reset here.
		/// </summary>
		private void EnableMemButtons()
		{
			// Left
			btnMem1Left.IsEnabled = true;
			btnMem2Left.IsEnabled = true;
			btnMem3Left.IsEnabled = true;
			btnMem4Left.IsEnabled = true;

			btnMem1Left.IsChecked = false;
			btnMem2Left.IsChecked = false;
			btnMem3Left.IsChecked = false;
			btnMem4Left.IsChecked = false;

			// Right
			btnMem1Right.IsEnabled = true;
			btnMem2Right.IsEnabled = true;
			btnMem3Right.IsEnabled = true;
			btnMem4Right.IsEnabled = true;

			btnMem1Right.IsChecked = false;
			btnMem2Right.IsChecked = false;
			btnMem3Right.IsChecked = false;
			btnMem4Right.IsChecked = false;
		}

		#endregion

		#region Wiring Links and Arrows

		/// <summary>
		/// Handles the MemoryCopy DrawMemoryLinks within the same ear or same instrument.
		/// </summary>
		private void DrawSingleInstrumentMemoryLinks(TSide srcSide, int srcMem, int dstMem)
		{
			// Builds a plain bracket line with no arrowhead on the source side's canvas and
			// replaces whatever that canvas held. With srcMem 0 and dstMem 2 on the left, the
			// points are (-10,0), (0,0), (0,50), (-10,50); the right side mirrors the x values to
			// +10. The Path is also kept in m_MemLinksLeft or m_MemLinksRight.
			TAppLog.LogMessage("ucFitting.DrawMemoryLinksGrid", "Start.", "JALTENIX.Log.txt");

			PolyLineSegment segment = new PolyLineSegment();
			PathFigure figure = new PathFigure();
			PathGeometry geo = new PathGeometry();
			Canvas canvasParent = canvasMemLinksLeft;
			// The canvas defaults to the left one, so a side other than Left or Right draws there
			// with no stroke set.
			Path p = new Path() { StrokeThickness = 1 };

			switch (srcSide)
			{
				case TSide.Left:
					p.Name = "pathMemLinksLeft";
					p.Stroke = new SolidColorBrush(Colors.SteelBlue);

					this.m_MemLinksLeft = p;
					canvasParent = canvasMemLinksLeft;
					break;
				case TSide.Right:
					p.Name = "pathMemLinksRight";
					p.Stroke = new SolidColorBrush(Colors.Crimson);

					this.m_MemLinksRight = p;
					canvasParent = canvasMemLinksRight;
					break;
			}

			double xStart = 0;
			double yStart = 0;

			switch (srcSide)
			{
				case TSide.Left:
					yStart = GetYCoordForMem(srcMem);
					segment.Points.Add(new Point(xStart - 10, yStart)); // Start away from arrow by 10
					segment.Points.Add(new Point(xStart, yStart));      // Run straight until arrow

					yStart = GetYCoordForMem(dstMem);
					segment.Points.Add(new Point(xStart, yStart - 0));     // Vertical straight down turn at source
					segment.Points.Add(new Point(xStart - 10, yStart));  // Run back away from arrow
					break;
				case TSide.Right:
					yStart = GetYCoordForMem(srcMem);
					segment.Points.Add(new Point(xStart + 10, yStart)); // Start away from arrow by 10
					segment.Points.Add(new Point(xStart, yStart));      // Run straight until arrow

					yStart = GetYCoordForMem(dstMem);
					segment.Points.Add(new Point(xStart, yStart - 0));     // Vertical straight down turn at source
					segment.Points.Add(new Point(xStart + 10, yStart));  // Run back away from arrow
					break;
			}

			// The first point serves as both the figure's StartPoint and the segment's first
			// point, so the line opens with a zero-length step.
			figure.StartPoint = segment.Points[0];
			figure.Segments.Add(segment);
			geo.Figures.Add(figure);
			p.Data = geo;

			// Reset Canvas
			switch (srcSide)
			{
				case TSide.Left:
					// Top 10 shifts every link down 10 pixels. The left path is anchored to the
					// canvas's right edge and the right path to its left edge, matching their
					// mirrored x offsets.
					Canvas.SetTop(p, 10);
					Canvas.SetRight(p, 0);
					break;
				case TSide.Right:
					Canvas.SetTop(p, 10);
					Canvas.SetLeft(p, 0);
					break;
			}

			// Clearing first leaves only this one link on the canvas.
			canvasParent.Children.Clear();
			canvasParent.Children.Add(p);

			TAppLog.LogMessage("ucFitting.DrawMemoryLinksGrid", "End.", "JALTENIX.Log.txt");
		}

		/// <summary>
		/// Handles the MemoryCopy DrawMemoryLinks within the same ear.
		/// </summary>
		private void DrawSingleInstrumentMemoryLinksWithArrows(TSide srcSide, int srcMem, int dstMem, bool IsCummulative = false)
		{
			// Draws the same four-point bracket as DrawSingleInstrumentMemoryLinks, but as an
			// ArrowPolyline with an 8-long arrowhead on its last point, at the destination
			// memory's row. With IsCummulative true, earlier arrows on the canvas are kept so
			// several can stack. Nothing is stored in the m_MemLinks fields.
			TAppLog.LogMessage("ucFitting.DrawSingleInstrumentMemoryLinksWithArrows", "Start.", "JALTENIX.Log.txt");

			Canvas canvasParent = canvasMemLinksLeft;
			ArrowPolyline arrowPoly = new ArrowPolyline();
			arrowPoly.ArrowEnds = ArrowEnds.End;
			arrowPoly.ArrowLength = 8;
			arrowPoly.StrokeThickness = 1;

			switch (srcSide)
			{
				case TSide.Left:
					arrowPoly.Stroke = new SolidColorBrush(Colors.SteelBlue);
					canvasParent = canvasMemLinksLeft;
					break;
				case TSide.Right:
					arrowPoly.Stroke = new SolidColorBrush(Colors.Crimson);
					canvasParent = canvasMemLinksRight;
					break;
			}

			double xStart = 0;
			double yStart = 0;

			switch (srcSide)
			{
				case TSide.Left:
					yStart = GetYCoordForMem(srcMem);
					arrowPoly.Points.Add(new Point(xStart - 10, yStart)); // Start away from arrow by 10
					arrowPoly.Points.Add(new Point(xStart, yStart));      // Run straight until arrow

					yStart = GetYCoordForMem(dstMem);
					arrowPoly.Points.Add(new Point(xStart, yStart));     // Vertical straight down turn at source
					arrowPoly.Points.Add(new Point(xStart - 10, yStart));  // Run back away from arrow
					break;
				case TSide.Right:
					yStart = GetYCoordForMem(srcMem);
					arrowPoly.Points.Add(new Point(xStart + 10, yStart)); // Start away from arrow by 10
					arrowPoly.Points.Add(new Point(xStart, yStart));      // Run straight until arrow

					yStart = GetYCoordForMem(dstMem);
					arrowPoly.Points.Add(new Point(xStart, yStart));     // Vertical straight down turn at source
					arrowPoly.Points.Add(new Point(xStart + 10, yStart));  // Run back away from arrow
					break;
			}


			// Reset Canvas
			switch (srcSide)
			{
				case TSide.Left:
					Canvas.SetTop(arrowPoly, 10);
					Canvas.SetRight(arrowPoly, 0);
					break;
				case TSide.Right:
					Canvas.SetTop(arrowPoly, 10);
					Canvas.SetLeft(arrowPoly, 0);
					break;
			}

			// DrawSingleMemSelection passes false, so a single selection always replaces the
			// previous arrow.
			if (!IsCummulative)
			{
				// Flush canvase children
				canvasParent.Children.Clear();
			}

			canvasParent.Children.Add(arrowPoly);


			TAppLog.LogMessage("ucFitting.DrawSingleInstrumentMemoryLinksWithArrows", "End.", "JALTENIX.Log.txt");
		}

		/// <summary>
		/// Draws stacked arrows from the SourceSide and SourceMem properties to memory 1, and to
		/// memories 2-4 as far as the source instrument's MaxMemories allows. With MaxMemories 3,
		/// the arrows go to indices 0, 1 and 2. The canvas is not cleared first, and the arrow to
		/// the source's own index has zero height.
		/// </summary>
		private void DrawSingleInstrumentMemoryAllLinksWithArrows(TSide srcSide, int srcMem)
		{
			TAppLog.LogMessage("ucFitting.DrawSingleInstrumentMemoryAllLinksWithArrows", "Start.", "JALTENIX.Log.txt");

			DrawSingleInstrumentMemoryLinksWithArrows(SourceSide, SourceMem, 0, true);

			if (HI[(int)SourceSide].MaxMemories > 1)
			{
				DrawSingleInstrumentMemoryLinksWithArrows(SourceSide, SourceMem, 1, true);
			}

			if (HI[(int)SourceSide].MaxMemories > 2)
			{
				DrawSingleInstrumentMemoryLinksWithArrows(SourceSide, SourceMem, 2, true);
			}

			if (HI[(int)SourceSide].MaxMemories > 3)
			{
				DrawSingleInstrumentMemoryLinksWithArrows(SourceSide, SourceMem, 3, true);
			}

			TAppLog.LogMessage("ucFitting.DrawSingleInstrumentMemoryAllLinksWithArrows", "End.", "JALTENIX.Log.txt");
		}

		/// <summary>
		/// Handles the MemoryCopy DrawMemoryLinks between two instruments.
		/// </summary>
		private void DrawOppositeInstrumentMemoryLinks(TSide srcSide, int srcMem, int dstMem)
		{
			// Draws a straight line from the source row to the destination row on the cross-side
			// canvas for the source's side, replacing its contents. A left source runs from (30,
			// ySrc) to (0, yDst) and a right source from (0, ySrc) to (30, yDst). For example,
			// memory 1 to memory 3 from the left gives (30,0) to (0,50).
			TAppLog.LogMessage("ucMemoryCopy.DrawOppositeInstrumentMemoryLinks", "Start.", "JALTENIX.Log.txt");

			TSide newSide = ((srcSide == JALTENIX.App.Types.TSide.Left) ? TSide.Right : TSide.Left);

			PolyLineSegment segment = new PolyLineSegment();
			PathFigure figure = new PathFigure();
			PathGeometry geo = new PathGeometry();
			Canvas canvasParent = canvasMemLinksLeft;
			Path p = new Path() { StrokeThickness = 1 };

			switch (srcSide)
			{
				case TSide.Left:
					p.Name = "pathMemLinksLeftToRight";
					p.Stroke = new SolidColorBrush(Colors.SteelBlue);

					this.m_MemLinksLeft = p;
					canvasParent = canvasMemLinksLeftToRight;
					break;
				case TSide.Right:
					p.Name = "pathMemLinksRightToLeft";
					p.Stroke = new SolidColorBrush(Colors.Crimson);

					this.m_MemLinksRight = p;
					canvasParent = canvasMemLinksRightToLeft;
					break;
			}

			double xStart = 0;
			double yStart = 0;

			switch (srcSide)
			{
				case JALTENIX.App.Types.TSide.Left:
					yStart = GetYCoordForMem(srcMem);
					segment.Points.Add(new Point(xStart + 30, yStart));	  // Draw From Left Side Right

					yStart = GetYCoordForMem(dstMem);
					segment.Points.Add(new Point(xStart, yStart));      // Run straight until arrow
					break;
				case JALTENIX.App.Types.TSide.Right:
					yStart = GetYCoordForMem(srcMem);
					segment.Points.Add(new Point(xStart, yStart));      // Start away from arrow by 10

					yStart = GetYCoordForMem(dstMem);
					segment.Points.Add(new Point(xStart + 30, yStart));     // Draw from right side Left
					break;
			}


			figure.StartPoint = segment.Points[0];
			figure.Segments.Add(segment);
			geo.Figures.Add(figure);
			p.Data = geo;

			// Reset Canvas
			switch (srcSide)
			{
				case TSide.Left:
					Canvas.SetTop(p, 10);
					// Cross-side lines are anchored 60 pixels from the canvas's right edge for a
					// left source and from its left edge for a right source, unlike the same-side
					// brackets at 0.
					Canvas.SetRight(p, 60);
					break;
				case TSide.Right:
					Canvas.SetTop(p, 10);
					Canvas.SetLeft(p, 60);
					break;
			}

			canvasParent.Children.Clear();
			canvasParent.Children.Add(p);

			TAppLog.LogMessage("ucMemoryCopy.DrawOppositeInstrumentMemoryLinks", "End.", "JALTENIX.Log.txt");
		}

		/// <summary>
		/// Handles the MemoryCopy DrawMemoryLinks between two instruments.
		/// </summary>
		private void DrawOppositeInstrumentMemoryLinksWithArrows(TSide srcSide, int srcMem, int dstMem, bool IsCummulative = false)
		{
			// Arrow version of DrawOppositeInstrumentMemoryLinks. The arrowhead sits on the last
			// point, at x 0 for a left source and x 30 for a right source, so it always points at
			// the destination row. IsCummulative keeps earlier arrows so the copy-all preview can
			// stack them.
			TAppLog.LogMessage("ucMemoryCopy.DrawOppositeInstrumentMemoryLinksWithArrows", "Start.", "JALTENIX.Log.txt");

			TSide newSide = ((srcSide == JALTENIX.App.Types.TSide.Left) ? TSide.Right : TSide.Left);

			Canvas canvasParent = canvasMemLinksLeft;
			ArrowPolyline arrowPoly = new ArrowPolyline();
			arrowPoly.ArrowEnds = ArrowEnds.End;
			arrowPoly.ArrowLength = 8;
			arrowPoly.StrokeThickness = 1;

			switch (srcSide)
			{
				case TSide.Left:
					arrowPoly.Stroke = new SolidColorBrush(Colors.SteelBlue);
					canvasParent = canvasMemLinksLeftToRight;
					break;
				case TSide.Right:
					arrowPoly.Stroke = new SolidColorBrush(Colors.Crimson);
					canvasParent = canvasMemLinksRightToLeft;
					break;
			}

			double xStart = 0;
			double yStart = 0;

			switch (srcSide)
			{
				case TSide.Left:
					yStart = GetYCoordForMem(srcMem);
					arrowPoly.Points.Add(new Point(xStart + 30, yStart));	 // Draw From Left Side Right

					yStart = GetYCoordForMem(dstMem);
					arrowPoly.Points.Add(new Point(xStart, yStart));     // Run straight until arrow
					break;
				case TSide.Right:
					yStart = GetYCoordForMem(srcMem);
					arrowPoly.Points.Add(new Point(xStart, yStart)); // Start away from arrow by 10

					yStart = GetYCoordForMem(dstMem);
					arrowPoly.Points.Add(new Point(xStart + 30, yStart));     // Draw from right side Left
					break;
			}

			// Reset Canvas
			switch (srcSide)
			{
				case TSide.Left:
					Canvas.SetTop(arrowPoly, 10);
					Canvas.SetRight(arrowPoly, 60);
					break;
				case TSide.Right:
					Canvas.SetTop(arrowPoly, 10);
					Canvas.SetLeft(arrowPoly, 60);
					break;
			}

			if (!IsCummulative)
			{
				// Flush canvase children
				canvasParent.Children.Clear();
			}

			canvasParent.Children.Add(arrowPoly);

			TAppLog.LogMessage("ucMemoryCopy.DrawOppositeInstrumentMemoryLinksWithArrows", "End.", "JALTENIX.Log.txt");
		}

		/// <summary>
		/// Handles the MemoryCopy DrawMemoryLinks between two instruments.
		/// </summary>
		public void DrawOppositeInstrumentMemoryAllLinksWithArrows(TSide srcSide)
		{
			// Clears all four link canvases, then links memory 1 to memory 1 unconditionally. Each
			// higher index i is linked to i only while both instruments have more than i memories.
			// A source with 4 memories and a destination with 3 yields arrows for indices 0, 1 and
			// 2.
			TAppLog.LogMessage("ucMemoryCopy.DrawOppositeInstrumentMemoryAllLinksWithArrows", "Start.", "JALTENIX.Log.txt");

			JALTENIX.App.Types.TSide newSide = ((srcSide == JALTENIX.App.Types.TSide.Left) ? TSide.Right : TSide.Left);

			ClearMemLinks();

			DrawOppositeInstrumentMemoryLinksWithArrows(srcSide, 0, 0, true);

			// Sanitaty check for # memories. Desired behaviour is to copy over only as many memories as one device has to another device e.g. Corda to Yami
			if (HI[(int)srcSide].MaxMemories > 1 && HI[(int)newSide].MaxMemories > 1)
			{
				DrawOppositeInstrumentMemoryLinksWithArrows(srcSide, 1, 1, true);
			}

			// Sanitaty check for # memories. Desired behaviour is to copy over only as many memories as one device has to another device e.g. Corda to Yami
			if (HI[(int)srcSide].MaxMemories > 2 && HI[(int)newSide].MaxMemories > 2)
			{
				DrawOppositeInstrumentMemoryLinksWithArrows(srcSide, 2, 2, true);
			}

			// Sanitaty check for # memories. Desired behaviour is to copy over only as many memories as one device has to another device e.g. Corda to Yami
			if (HI[(int)srcSide].MaxMemories > 3 && HI[(int)newSide].MaxMemories > 3)
			{
				DrawOppositeInstrumentMemoryLinksWithArrows(srcSide, 3, 3, true);
			}

			TAppLog.LogMessage("ucMemoryCopy.DrawOppositeInstrumentMemoryAllLinksWithArrows", "End.", "JALTENIX.Log.txt");
		}

		/// <summary>
		/// Rows are 25 pixels apart, so indices 0..4 give 0, 25, 50, 75 and 100. Any other index
		/// gives 0, the same row as memory 1.
		/// </summary>
		private static double GetYCoordForMem(int srcMem)
		{
			double yCoord = 0;

			switch (srcMem)
			{
				case 0: yCoord = 0;
					break;
				case 1: yCoord = 25;
					break;
				case 2: yCoord = 50;
					break;
				case 3: yCoord = 75;
					break;
				case 4: yCoord = 100;
					break;
				default: break;
			}
			return yCoord;
		}

		/// <summary>
		/// Clears all arrows and makes the destination equal the source, which
		/// DrawSingleMemSelection treats as nothing to draw. The DestinationMem setter still
		/// clamps, so a SourceMem above 4 becomes destination 0.
		/// </summary>
		private void ClearAndResetLinks()
		{
			ClearMemLinks();
			DestinationSide = SourceSide;
			DestinationMem = SourceMem;
		}

		/// <summary>
		/// Empties all four link canvases, both the same-side and the cross-side ones.
		/// </summary>
		private void ClearMemLinks()
		{
			// Clear links
			canvasMemLinksLeft.Children.Clear();
			canvasMemLinksRight.Children.Clear();
			canvasMemLinksLeftToRight.Children.Clear();
			canvasMemLinksRightToLeft.Children.Clear();
		}

		/// <summary>
		/// Redraws the preview from scratch. The same side and memory draws nothing, the same side
		/// with another memory draws one bracket arrow, and a different side draws one cross-side
		/// arrow.
		/// </summary>
		private void DrawSingleMemSelection()
		{
			ClearMemLinks();

			if (SourceSide == DestinationSide)
			{
				if (SourceMem != DestinationMem)
					DrawSingleInstrumentMemoryLinksWithArrows(SourceSide, SourceMem, DestinationMem);
			}
			else
			{
				DrawOppositeInstrumentMemoryLinksWithArrows(SourceSide, SourceMem, DestinationMem);
			}
		}

		#endregion

		#region Buttons Events

		/// <summary>
		/// Makes the checked button the only checked one, then takes the destination from its name
		/// and redraws the preview; the source is left unchanged.
		/// </summary>
		private void btnMem_Checked(object sender, RoutedEventArgs e)
		{
			CheckMutuallyExclusiveButtons(sender);

			string senderName = ((ToggleButton)sender).Name;

			// Names follow btnMem{digit}{Left|Right}. For "btnMem3Right", the text after the first
			// 7 characters is "Right", so the side is Right, and the digit at index 6 is 3, giving
			// DestinationMem 2. A name without a digit in that place makes Convert.ToInt32 throw.
			DestinationSide = senderName.Substring("btnMem1".Length).Contains("Left") ? TSide.Left : TSide.Right;
			SourceMem = SourceMem;
			DestinationMem = (ushort)(Convert.ToInt32(senderName.Substring("btnMem".Length, 1)) - 1);

			DrawSingleMemSelection();
		}

		/// <summary>
		/// Unchecking any memory button moves the selection back onto the source and clears the
		/// arrows.
		/// </summary>
		private void btnMem_Unchecked(object sender, RoutedEventArgs e)
		{
			ClearAndResetLinks();
		}

		/// <summary>
		/// Gives the ten memory toggle buttons radio-button behaviour by unchecking all but the
		/// sender; the sender must be a ToggleButton or the cast throws.
		/// </summary>
		private void CheckMutuallyExclusiveButtons(object sender)
		{
			ToggleButton[] memButtons = { btnMem1Left, btnMem2Left, btnMem3Left, btnMem4Left, btnMem5Left, btnMem1Right, btnMem2Right, btnMem3Right, btnMem4Right, btnMem5Right };

			foreach (ToggleButton btn in memButtons)
			{
				if (((ToggleButton)sender) != btn)
					btn.IsChecked = false;
			}
		}

		/// <summary>
		/// Unchecks all ten memory buttons, including memory 5 on each side.
		/// </summary>
		private void UncheckAllButtons()
		{
			btnMem1Left.IsChecked = false;
			btnMem2Left.IsChecked = false;
			btnMem3Left.IsChecked = false;
			btnMem4Left.IsChecked = false;
			btnMem5Left.IsChecked = false;

			btnMem1Right.IsChecked = false;
			btnMem2Right.IsChecked = false;
			btnMem3Right.IsChecked = false;
			btnMem4Right.IsChecked = false;
			btnMem5Right.IsChecked = false;
		}

		/// <summary>
		/// Clears every button, then checks all five on the given side; any other side leaves
		/// everything unchecked.
		/// </summary>
		private void CheckAllButtons(TSide aSide)
		{
			UncheckAllButtons();

			switch (aSide)
			{
				case TSide.Left:
					btnMem1Left.IsChecked = true;
					btnMem2Left.IsChecked = true;
					btnMem3Left.IsChecked = true;
					btnMem4Left.IsChecked = true;
					btnMem5Left.IsChecked = true;
					break;
				case TSide.Right:
					btnMem1Right.IsChecked = true;
					btnMem2Right.IsChecked = true;
					btnMem3Right.IsChecked = true;
					btnMem4Right.IsChecked = true;
					btnMem5Right.IsChecked = true;
					break;
			}
		}

		/// <summary>
		/// Right-click picks the source. The side and zero-based memory are parsed from the button
		/// name the same way as in btnMem_Checked, and SetActiveMemory marks and disables that
		/// button. The destination is not reset here.
		/// </summary>
		private void btnMem_MouseRightButtonUp(object sender, MouseButtonEventArgs e)
		{
			string senderName = ((ToggleButton)sender).Name;

			// SourceSide shares its field with PanelActiveSide, so this also changes the panel's
			// active side.
			SourceSide = senderName.Substring("btnMem1".Length).Contains("Left") ? TSide.Left : TSide.Right;
			SourceMem = (ushort)(Convert.ToInt32(senderName.Substring("btnMem".Length, 1)) - 1);

			SetActiveMemory(SourceMem);
		}

		#endregion
	}
}
