/*
 * Shows the products from the view model's VisibleProductList and lets the user connect to one,
 * simulate one, or open its catalog PDF. Every path runs through SelectInstrument, which stores
 * the chosen TProductSpecification in _SelectedProduct and writes its ProductID to both ears of
 * the fitting. The connect path then raises OnClickedSelected, and the simulate path raises the
 * bubbling SimulateInstrument routed event. A double click simulates when the SelectionToFit
 * permission is valid or simulate mode is on, and connects otherwise. RefreshList restyles the
 * generated item containers from ListDisplayType and IsSimulateMode, so it must run after the list
 * has rendered and again after those properties change, because their setters do not restyle
 * anything.
 */
using JALTENIX.App.Customization;
using JALTENIX.App.Tools;
using JALTENIX.App.ViewModel;
using JALTENIX.Products.Specifications;
using ezFIT.Tools;
using ezFIT.Tools.Controls;
using System;
using System.IO;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using System.Windows.Input;
using System.Windows.Media.Effects;
using System.Windows.Navigation;


namespace ezFIT.Products
{
	//-----------------------------------------------------------------------
	/// <summary>
	/// <para>
	/// Product Selection enables the user interface to select an instrument and 
	/// start the actual connection to Instrumentation or a simulation.  This page will typically be 
	/// the starting point for client fitting. </para> </summary>
	//-----------------------------------------------------------------------
	public partial class ucInstrumentSelection : UserControl
	{
		/// <summary>
		/// Signature for OnClickedSelected; each place in this class that raises it passes this
		/// control as sender and a new empty EventArgs.
		/// </summary>
		public delegate void OnClickedSelectedHandler(Object sender, EventArgs e);

		//-----------------------------------------------------------------------
		/// <summary>
		/// Events 
		/// </summary>
		//-----------------------------------------------------------------------
		public event OnClickedSelectedHandler OnClickedSelected;

		//-----------------------------------------------------------------------
		/// <summary>
		/// Methods 
		/// </summary>
		//-----------------------------------------------------------------------
		protected void ClickedSelectedEvent()
		{
			if (OnClickedSelected != null)
				OnClickedSelected(this, new EventArgs());
		}


		//-----------------------------------------------------------------------
		/// <summary>
		/// Variables 
		/// </summary>
		//-----------------------------------------------------------------------
		private TProductSpecification _SelectedProduct = new TProductSpecification();
        /// <summary>
        /// Replaced by a new instance on each ShowProductSpecFileEmbedded call;
        /// aWebBrowser_LoadCompleted reads this field, so scripts always go to the most recently
        /// created browser.
        /// </summary>
        private WebBrowser aWebBrowser = new WebBrowser();

		//-----------------------------------------------------------------------
		/// <summary>
		/// Routed Events 
		/// </summary>
		//-----------------------------------------------------------------------
		public static readonly RoutedEvent SimulateInstrumentEvent = EventManager.RegisterRoutedEvent("SimulateInstrument", RoutingStrategy.Bubble, typeof(RoutedEventHandler), typeof(ucInstrumentSelection));


		//-----------------------------------------------------------------------
		/// <summary>
		/// Properties 
		/// </summary>
		//-----------------------------------------------------------------------

		public TProductSpecification SelectedProduct
		{
			// Holds the product last stored by SelectInstrument; before any selection it is a
			// default-constructed TProductSpecification rather than null.
			get { return (this._SelectedProduct); }
		}

		public TListDisplayType ListDisplayType
		{
			get 
			{
				return _ListDisplayType;
			}
			set 
			{
				// Changing the display type alone does not alter items already shown; call
				// RefreshList afterwards.
				_ListDisplayType = value;
			}
		}

		TListDisplayType _ListDisplayType = TListDisplayType.FullData;

		public bool IsDisplaySimpleList
		{
			get
			{
				// Reads true only for SimpleData, so any other display type reads as false.
				return _ListDisplayType == TListDisplayType.SimpleData;
			}
			set
			{
				if (value)
					_ListDisplayType = TListDisplayType.SimpleData;
				else
					_ListDisplayType = TListDisplayType.FullData;
			}
		}


		// turn the fitting feature on or off
		bool _IsSimulateMode = false;
		public bool IsSimulateMode
		{
			get
			{
				return _IsSimulateMode;
			}
			set
			{
				_IsSimulateMode = value;
				// Turning simulate mode on forces the simple layout, but turning it off leaves the
				// display type as it is, so the list stays simple until ListDisplayType or
				// IsDisplaySimpleList is set again.
				if (value)
					_ListDisplayType = TListDisplayType.SimpleData;
			}
		}



		//-----------------------------------------------------------------------
		/// <summary>
		/// Constructor 
		/// </summary>
		//-----------------------------------------------------------------------
		public ucInstrumentSelection()
		{
			
			
			InitializeComponent();
		}


		//-----------------------------------------------------------------------
		/// <summary>
		/// Event Handlers 
		/// </summary>
		//-----------------------------------------------------------------------

		private void UserControl_DataContextChanged(object sender, DependencyPropertyChangedEventArgs e)
		{
			// A null data context leaves the previous ItemsSource binding in place.
			if (this.DataContext != null)
			{
				// The old binding is cleared before binding VisibleProductList of the new view model. The
				// cast below throws if the data context is not a TAppViewModel.
				lstInstruments.ClearValue(ListBox.ItemsSourceProperty);	// important line, this hopefully forces binding to update later
				Binding newBinding = new Binding("VisibleProductList");
				// OneWay, so the list reads VisibleProductList from the view model and never
				// writes back to it.
				newBinding.Mode = BindingMode.OneWay;
				newBinding.Source = (TAppViewModel)this.DataContext;
				lstInstruments.SetBinding(ListBox.ItemsSourceProperty, newBinding);

			}

		}


		private void UserControl_Loaded(object sender, RoutedEventArgs e)
		{
			grdLayoutRoot.RowDefinitions[0].Height = new GridLength(1.0);				// collapse message area
			// Item containers only exist once the list is bound through the data context, so
			// without one there is nothing to restyle.
			if (this.DataContext != null)
			{
				RefreshList();
			}
		}


		private void lstInstruments_SelectionChanged(object sender, SelectionChangedEventArgs e)
		{
				// Runs on every selection change, including those this control makes itself in
				// SelectButtonOwner and ValidateInstrumentSelection, so the fitting's product IDs
				// follow the list selection.
				SelectInstrument();
		}

		private void lstInstruments_MouseDoubleClick(object sender, MouseButtonEventArgs e)
		{
			// When this handler is attached to a button, the double click skips selection and the
			// permission check and raises OnClickedSelected directly.
			if (sender is Button)
			{
				OnClickedSelected(this, new EventArgs());
			}
			else
			{
				// A double click counts only with a row selected and the pointer inside the list's
				// inner area, away from its edges.
				if (lstInstruments.SelectedIndex > -1 && IsMouseClickWithinListBox(lstInstruments, e))
				{
					// Users holding SelectionToFit, or anyone in simulate mode, get a simulation;
					// everyone else goes down the connect path.
					if (((TAppViewModel)this.DataContext).AppPermissionList.IsValid(TAppPermissionType.SelectionToFit) || _IsSimulateMode)
					{
						SelectInstrument();
						SimulateInstrument();
					}
					else
					{
						ConnectToInstrument(sender);
					}
				}
			}
		}

		private bool IsMouseClickWithinListBox(ListBox aListBox, MouseButtonEventArgs e)
		{
			Point mouse = e.GetPosition(lstInstruments);
			// The bounds are measured against lstInstruments with a 20-unit margin on each side;
			// for a list 300 wide, X must lie strictly between 20 and 280, so X = 20 is outside.
			bool isWithin = ((mouse.X > 20 && mouse.X < lstInstruments.ActualWidth - 20)
							&& (mouse.Y > 20 && mouse.Y < lstInstruments.ActualHeight - 20));
			return isWithin;
		}

		private void ConnectToInstrument(object sender)
		{
			// OnClickedSelected is raised only when a data context exists.
			if (this.DataContext != null)
			{
				OnClickedSelected(this, new EventArgs());

			}
		}


		private void SelectInstrument()
		{
			// Each nested guard returns silently, leaving _SelectedProduct and the fitting
			// unchanged when nothing is selected or the view model parts are missing.
			if (lstInstruments.SelectedItem != null)
			{
				if (this.DataContext != null)
				{
					if (((TAppViewModel)this.DataContext).ProductList != null)
					{
						if (((TAppViewModel)this.DataContext).FittingViewModel != null)
						{
							// The index must fall inside VisibleProductList. Both ears get the same
							// product ID, so left and right always match after a selection.
							if (lstInstruments.SelectedIndex > -1
								&& lstInstruments.SelectedIndex < ((TAppViewModel)this.DataContext).VisibleProductList.Count)
							{
								// Re-reads the item from VisibleProductList at the selected index
								// so the item that is cast and stored matches that index; the cast
								// throws if the entry is not a TProductSpecification.
								lstInstruments.SelectedItem = ((TAppViewModel)this.DataContext).VisibleProductList[lstInstruments.SelectedIndex];
								_SelectedProduct = (TProductSpecification)lstInstruments.SelectedItem;
								((TAppViewModel)this.DataContext).FittingViewModel.Fitting.SelectedProductIDLeft = _SelectedProduct.ProductID;
								((TAppViewModel)this.DataContext).FittingViewModel.Fitting.SelectedProductIDRight = _SelectedProduct.ProductID;
							}
						}
					}
				}
			}

		}


		private void btnConnectToInstrument_Click(object sender, RoutedEventArgs e)
		{
			// Order matters: the clicked button's row is selected first, so SelectInstrument takes
			// that row's product rather than an earlier selection, and the fitting is updated
			// before ConnectToInstrument raises the event.
			SelectButtonOwner(sender);
			SelectInstrument();
			ConnectToInstrument(sender);
		}

		private void btnSimulateInstrument_Click(object sender, RoutedEventArgs e)
		{
			// Clears any earlier notification, such as a missing specification message, before
			// simulating.
			this.msgUserNotification.ClearUserNotification();
			SelectButtonOwner(sender);
			SelectInstrument();
			SimulateInstrument();
		}

		private void SelectButtonOwner(object sender)
		{
			// The buttons sit inside each item's template, so the nearest ListBoxItem ancestor's
			// Content is the clicked row's product; a sender outside any item leaves the selection
			// unchanged.
			ListBoxItem lButtonOwner = TWpfUtils.FindAncestor<ListBoxItem>((sender as DependencyObject));
			if (lButtonOwner != null)
			{
				lstInstruments.SelectedItem = lButtonOwner.Content;
			}
		}


		private void SimulateInstrument()
		{
			// SimulateInstrumentEvent is raised only when a product is selected or the list can
			// supply its first entry.
			if (ValidateInstrumentSelection())
			{
				this.RaiseEvent(new RoutedEventArgs(SimulateInstrumentEvent));
			}
		}

		private bool ValidateInstrumentSelection()
		{
			// With nothing selected, the first product is picked. The result is false only when
			// VisibleProductList is empty.
			bool lSelectComplete = false;
			if (lstInstruments.SelectedIndex > -1)
			{
				SelectInstrument();
				lSelectComplete = true;
			}
			else
			{
				if (((TAppViewModel)this.DataContext).VisibleProductList.Count > 0)
				{
					// Setting SelectedIndex to 0 raises SelectionChanged, which already calls
					// SelectInstrument; the explicit call below runs the same update again.
					lstInstruments.SelectedIndex = 0;
					SelectInstrument();
					lSelectComplete = true;
				}
			}
			return (lSelectComplete);
		}


		private void btnShowSpecsFile_Click(object sender, RoutedEventArgs e)
		{
			// Selecting the owning row raises SelectionChanged, which updates _SelectedProduct
			// before it is read on the next line.
			SelectButtonOwner(sender);
			ShowProductSpecFile(_SelectedProduct);
		}

		private void ShowProductSpecFile(TProductSpecification aProduct)
		{
			// The path is relative to the current working directory; for example, ProductID 1234
			// gives .\Products\Catalog\1234.pdf.
			string lFileSpec = String.Format(@".\Products\Catalog\{0}.pdf", aProduct.ProductID.ToString());

			try
			{
				TSystemUtils.LaunchExternalApp(lFileSpec, "", "");
			}
			catch
			{
				msgUserNotification.SendUserNotification(string.Format("{0} - {1}: {2}", _SelectedProduct.Name, JALTENIX.App.Localization.Resources.rsProductSpecifications, JALTENIX.App.Localization.Resources.rsNotAvailable), JALTENIX.App.Localization.Resources.rsProductSpecifications, MessageBoxImage.Warning, 5d, VerticalAlignment.Center);
			}

		}

        //----------------------------------------------------------------------------------------
        /// <summary>
        /// ShowProductSpecFileEmbedded </summary>
        /// <param name="aProductCode"></param>
        /// <remarks>
        /// <para> 
        /// To use the web browser, there is a async criteria.  To manage the load, the callback
        /// must be called after the web browser opens the page.  Therefore, a load complete
        /// event is used to call the javascript, and invoke the load of the pdf file.
        /// </para>
        /// </remarks>
        //----------------------------------------------------------------------------------------
        private void ShowProductSpecFileEmbedded(string aProductCode)
		{
			try
			{
				// Navigation to prodspec.htm is asynchronous, so the PDF is loaded from the
				// LoadCompleted handler and not here; the -= before += keeps the handler attached
				// only once.
				this.aWebBrowser = new WebBrowser();
				this.aWebBrowser.LoadCompleted -= aWebBrowser_LoadCompleted;
				this.aWebBrowser.LoadCompleted += aWebBrowser_LoadCompleted;
				this.aWebBrowser.Source = new Uri(@"pack://siteoforigin:,,,/Products/Catalog/prodspec.htm", UriKind.RelativeOrAbsolute);
                TAdjustmentsPanel lViewPanel = new TAdjustmentsPanel(this.grdLayoutRoot, this.aWebBrowser, string.Format("{0}: {1}", JALTENIX.App.Localization.Resources.rsProductSpecifications, _SelectedProduct.Name), 0, 1, 1, 1, 0);
				lViewPanel.OpenPanel();
			}
			catch (Exception e)
			{
				msgUserNotification.SendUserNotification(string.Format("{0} - {1}: {2}", _SelectedProduct.Name, JALTENIX.App.Localization.Resources.rsProductSpecifications, JALTENIX.App.Localization.Resources.rsNotAvailable), JALTENIX.App.Localization.Resources.rsProductSpecifications, MessageBoxImage.Warning, 5d, VerticalAlignment.Center);
				// A failure is reported twice: as a notification bar warning and as a message box
				// showing the exception's source, message and inner message.
				MessageBox.Show(String.Format("ShowProductSpecFileEmbedded() Exception {0}: {1}.\n{2}", e.Source, e.Message, (e.InnerException != null) ? e.InnerException.Message : String.Empty));

			}
		}


		void aWebBrowser_LoadCompleted(object sender, NavigationEventArgs e)
		{
			// Unlike ShowProductSpecFile, this path is anchored to the application directory and
			// not the working directory.
			string lAppPath = TFileUtils.GetAppDirPath();
			string lPDFFullPath = Path.Combine(lAppPath, String.Format(@"Products\Catalog\{0}.pdf", _SelectedProduct.ProductID.ToString()));
			string lHTMLFileURIPath = @"file:///" + lPDFFullPath.Replace(@"\", @"\\");
			if (File.Exists(lPDFFullPath))
			{
				// InvokeScript needs the loaded document, which is why this runs from
				// LoadCompleted; LoadDoc is a function expected in prodspec.htm.
				aWebBrowser.InvokeScript("LoadDoc", new Object[] { lHTMLFileURIPath });
			}
			else
			{
				// A missing PDF is reported both inside the embedded page and in the control's
				// notification bar.
				aWebBrowser.InvokeScript("DisplayUserNotification", new Object[] { String.Format("{0} - {1}: {2}", _SelectedProduct.Name, JALTENIX.App.Localization.Resources.rsProductSpecifications, JALTENIX.App.Localization.Resources.rsNotAvailable) });
				msgUserNotification.SendUserNotification(string.Format("{0} - {1}: {2}", _SelectedProduct.Name, JALTENIX.App.Localization.Resources.rsProductSpecifications, JALTENIX.App.Localization.Resources.rsNotAvailable), JALTENIX.App.Localization.Resources.rsProductSpecifications, MessageBoxImage.Warning, 5d, VerticalAlignment.Center);
			}
		}


		private void btnProductOrder_Click(object sender, RoutedEventArgs e)
		{
			// The ordering prompt appears only while a row is selected; otherwise an informational
			// notification is shown.
			if (lstInstruments.SelectedIndex > -1)
			{
				MessageBoxResult lResult = MessageBox.Show(JALTENIX.App.Localization.Resources.rsWouldYouLikeToOrderTheseProducts, JALTENIX.App.Localization.Resources.rsProductOrdering, MessageBoxButton.YesNo, MessageBoxImage.Question);
				switch (lResult)
				{
					case MessageBoxResult.Yes:
						break;
					case MessageBoxResult.No:
						break;
				}
			}
			else
				msgUserNotification.SendUserNotification(JALTENIX.App.Localization.Resources.rsNoInstrumentHasBeenSelected, JALTENIX.App.Localization.Resources.rsProductOrdering, MessageBoxImage.Information, 5d, VerticalAlignment.Center);
		}



		/// <summary>
		/// dynamic template of our list is loaded after it is connected to the data source and rendered;
		/// use this method after the list has rendered
		/// </summary>
		public void RefreshList()
		{
			// Does nothing until the templates have been applied and at least one item exists,
			// which is why it is called after loading.
			if (lstInstruments.Template != null && lstInstruments.ItemTemplate != null && lstInstruments.Items.Count > 0)
			{
				for (int x = 0; x < lstInstruments.Items.Count; x++)
				{
					// ContainerFromIndex returns null for items whose containers have not been
					// generated yet, so those rows are skipped and keep their earlier look until
					// RefreshList runs again.
					ListBoxItem lListBoxCurrentItem = (lstInstruments.ItemContainerGenerator.ContainerFromIndex(x) as ListBoxItem);
					if (lListBoxCurrentItem != null)
					{
						// adjust button panel orientation and captions
						StackPanel lListBoxCurrentItemButtonPanel = lListBoxCurrentItem.Template.FindName("pnlButtons", lListBoxCurrentItem) as StackPanel;
						TextBlock lListBoxCurrentItemTextConnectBtn = lListBoxCurrentItem.Template.FindName("btntxtConnect", lListBoxCurrentItem) as TextBlock;
						TextBlock lListBoxCurrentItemTextSimulationBtn = lListBoxCurrentItem.Template.FindName("btntxtSimulation", lListBoxCurrentItem) as TextBlock;
						TextBlock lListBoxCurrentItemTextSpecsBtn = lListBoxCurrentItem.Template.FindName("btntxtSpecs", lListBoxCurrentItem) as TextBlock;
						// The simple list lays the buttons out horizontally without captions; the
						// full list stacks them vertically with captions.
						if (IsDisplaySimpleList)
						{
							if (lListBoxCurrentItemButtonPanel != null)
								lListBoxCurrentItemButtonPanel.Orientation = Orientation.Horizontal;
							if (lListBoxCurrentItemTextConnectBtn != null)
								lListBoxCurrentItemTextConnectBtn.Visibility = Visibility.Collapsed;
							if (lListBoxCurrentItemTextSimulationBtn != null)
								lListBoxCurrentItemTextSimulationBtn.Visibility = Visibility.Collapsed;
							if (lListBoxCurrentItemTextSpecsBtn != null)
								lListBoxCurrentItemTextSpecsBtn.Visibility = Visibility.Collapsed;
						}
						else
						{
							if (lListBoxCurrentItemButtonPanel != null)
								lListBoxCurrentItemButtonPanel.Orientation = Orientation.Vertical;
							if (lListBoxCurrentItemTextConnectBtn != null)
								lListBoxCurrentItemTextConnectBtn.Visibility = Visibility.Visible;
							if (lListBoxCurrentItemTextSimulationBtn != null)
								lListBoxCurrentItemTextSimulationBtn.Visibility = Visibility.Visible;
							if (lListBoxCurrentItemTextSpecsBtn != null)
								lListBoxCurrentItemTextSpecsBtn.Visibility = Visibility.Visible;
						}

						// collapse the connect button\panel if in simulate mode selection; but don't collapse the form since we still want to
						// access other properties of the simulate mode button
						Button lListBoxConnectToInstrumentButton = lListBoxCurrentItem.Template.FindName("btnConnectToInstrument", lListBoxCurrentItem) as Button;
						Button lListBoxShowSpecsFileButton = lListBoxCurrentItem.Template.FindName("btnShowSpecsFile", lListBoxCurrentItem) as Button;
						// In simulate mode the connect and specification buttons are hidden
						// whatever the display type, leaving only the simulate button.
						if (lListBoxConnectToInstrumentButton != null)
							lListBoxConnectToInstrumentButton.Visibility = (IsSimulateMode) ? Visibility.Collapsed : Visibility.Visible;
						if (lListBoxShowSpecsFileButton != null)
							lListBoxShowSpecsFileButton.Visibility = (IsSimulateMode) ? Visibility.Collapsed : Visibility.Visible;


						// handle instrument display
						ContentPresenter lCP_DataTemplate = TWpfUtils.FindVisualChild<ContentPresenter>(lListBoxCurrentItem);
						if (lCP_DataTemplate != null)
						{
							DataTemplate lDT_ProductTemplate = (lCP_DataTemplate as ContentPresenter).ContentTemplate;
							Border lBrdProductBorder = lDT_ProductTemplate.FindName("borderItem", lCP_DataTemplate) as Border;
							Image lImageProductHousing = lDT_ProductTemplate.FindName("imgProdListItemHousing", lCP_DataTemplate) as Image;
							ucBasicChart lChartFittingRangeBinaural = lDT_ProductTemplate.FindName("chartFittingRangeBinaural", lCP_DataTemplate) as ucBasicChart;
							Panel lPanelProductDetails = lDT_ProductTemplate.FindName("pnlProductDetails", lCP_DataTemplate) as Panel;
							Panel lPanelInstrumentColorOptions = lDT_ProductTemplate.FindName("pnlInstrumentColorOptions", lCP_DataTemplate) as Panel;
							Panel lPanelChannels = lDT_ProductTemplate.FindName("pnlChannelsSupported", lCP_DataTemplate) as Panel;
							Panel lPanelCableType = lDT_ProductTemplate.FindName("pnlCableType", lCP_DataTemplate) as Panel;
							Panel lPanelTelecoilProduct = lDT_ProductTemplate.FindName("pnlConnectivity", lCP_DataTemplate) as Panel;

							// In the simple layout the image and chart shrink to 50 by 50 without
							// a shadow; in the full layout the image is 150 by 150, the chart 100
							// by 100, and the border gets a drop shadow.
							if (IsDisplaySimpleList)
							{
								if (lBrdProductBorder != null)
									lBrdProductBorder.Effect = null;
								if (lImageProductHousing != null)
								{
									lImageProductHousing.Width = 50.0;
									lImageProductHousing.Height = 50.0;
								}
								if (lChartFittingRangeBinaural != null)
								{
									lChartFittingRangeBinaural.Width = 50.0;
									lChartFittingRangeBinaural.Height = 50.0;
									lChartFittingRangeBinaural.Margin = new Thickness(20, 0, 10, 0);
								}
								if (lPanelProductDetails != null)
									lPanelProductDetails.Visibility = Visibility.Collapsed;
								if (lPanelInstrumentColorOptions != null)
									lPanelInstrumentColorOptions.Visibility = Visibility.Collapsed;
								if (lPanelCableType != null)
									lPanelCableType.Visibility = Visibility.Collapsed;
							}
							else
							{
								if (lBrdProductBorder != null)
									lBrdProductBorder.Effect = new DropShadowEffect { Opacity = .5, ShadowDepth = 3, BlurRadius = 10 };
								if (lImageProductHousing != null)
								{
									lImageProductHousing.Width = 150.0;
									lImageProductHousing.Height = 150.0;
								}
								if (lChartFittingRangeBinaural != null)
								{
									lChartFittingRangeBinaural.Width = 100.0;
									lChartFittingRangeBinaural.Height = 100.0;
									lChartFittingRangeBinaural.Margin = new Thickness(20, -15, 10, 0);
								}
								if (lPanelProductDetails != null)
									lPanelProductDetails.Visibility = Visibility.Visible;
								if (lPanelInstrumentColorOptions != null)
									lPanelInstrumentColorOptions.Visibility = Visibility.Visible;
								if (lPanelCableType != null)
									lPanelCableType.Visibility = Visibility.Visible;
							}

							// Hide channel messaging in SK and NK countries
							string lLocale = TAppSettings.GetValueFromReadWriteConfigFile("Country", "ezFIT");
							// The country setting is read from the config file for every item on
							// every refresh and matched by substring, so any value containing
							// Korea, KOR or PRK hides the channels panel; other values leave it as
							// it was.
							if (lLocale.Contains("Korea") || lLocale.Contains("KOR") || lLocale.Contains("PRK"))
								lPanelChannels.Visibility = System.Windows.Visibility.Collapsed;
						}
					}
				}
			}
		}

	}


}
