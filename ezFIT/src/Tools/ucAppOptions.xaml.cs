/*
 * Options panel that loads application settings into its controls, writes them back as the user
 * changes them, and shows or hides parts of itself according to the permissions in the
 * TAppViewModel data context. UserControl_Loaded binds the language and country lists, hooks
 * language selection, fills every control from the read-write config file, and only then raises
 * _IsUserControlInitialized. SaveAppSettings checks that flag, so the selection events fired while
 * loading do not write anything back. Nearly every change handler ends in SaveAppSettings, which
 * rewrites all keys at once rather than only the changed one. The panel also handles the
 * programming interface choice and its status display, launches external test and support tools,
 * and accepts permission codes, re-running SetVisibility after each permission change.
 */
using System;
using System.Diagnostics;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using System.Windows.Input;
using System.IO;
using System.Linq;
using System.Collections.Generic;
using Microsoft.Win32;
using JALTENIX.App.Database;
using JALTENIX.App.Localization;
using JALTENIX.App.Logging;
using JALTENIX.App.Tools;
using JALTENIX.App.ViewModel;
using JALTENIX.App.Types;
using JALTENIX.App.Tools.ProgrammerUtils;
using JALTENIX.App.Customization;
using System.Windows.Threading;

namespace ezFIT.Tools {
  /// <summary>
  /// Interaction logic for ucAppOptions.xaml
  /// </summary>
  public partial class ucAppOptions : UserControl {
    /// <summary>
    /// Raised once at the end of UserControl_Loaded and never lowered. While it is false,
    /// SaveAppSettings, the programming box save path and the logging check box do nothing, so
    /// filling the controls from the config file does not write them back.
    /// </summary>
    private bool _IsUserControlInitialized = false;
    /// <summary>
    /// Raised when the language drop-down opens and lowered after the next selection change is
    /// handled. Selections made in code, as in LoadAppSettings and SubscribeToEvents, arrive while
    /// it is false and are ignored by cbxLanguageCodes_SelectionChanged.
    /// </summary>
    private bool _IsLanguageUIControlClicked = false;
    /// <summary>
    /// Plays the same role for the country combo: only a selection that follows an opened drop-down
    /// saves and shows the restart message.
    /// </summary>
    private bool _IsCountryUIControlClicked = false;

    #region Constructor

    /* ----------------------------------------------------------------------- */
    ///<summary>
    /// Constructor for ucAppOptions user control.
    /// </summary>
    public ucAppOptions()
      : base() {
      InitializeComponent();
    }
    #endregion

    #region UserControl Event Handlers for SetDataBinding(), SubscribeToEvents(), LoadAppSettings(), IsUserControlInitialized()

    /// <summary>
    /// The order matters. Items sources must be bound before LoadAppSettings selects values in
    /// them, and the flag is raised only after loading, so handlers fired during loading skip
    /// saving. SetVisibility runs last because it reads the programming box selection that
    /// LoadAppSettings has just made.
    /// </summary>
    private void UserControl_Loaded(object sender, RoutedEventArgs e) {
      this.SetDataBinding();
      this.SubscribeToEvents();
      this.LoadAppSettings();
      _IsUserControlInitialized = true;
      ShowProgrammerDebuggingInfo();
      SetVisibility();
    }


    /* ========================================================================= */
    ///
    /// <summary>
    /// Subscribe to events.
    /// </summary>
    /* ------------------------------------------------------------------------- */
    private void SubscribeToEvents() {
      // Loaded can be raised more than once, for example when the control is re-added to the
      // visual tree. Once the flag is set, this returns early, so the handler is not attached a
      // second time.
      if ( _IsUserControlInitialized ) return;
      this.cbxLanguageCodes.SelectionChanged += new SelectionChangedEventHandler(this.cbxLanguageCodes_SelectionChanged);

      //==================================================
      //  Ininitialize objects properties and global objects related
      //  with Multilingual User Interface (MUI)
      //  Assumes:  "UICulture" is the application setting
      //      key name for current language code.

      this.cbxLanguageCodes.SelectedValue =
        TLocalizationTools.GetLanguageAndCodeFromCode(TAppSettings.GetValueFromReadWriteConfigFile("UICulture", "ezFIT"));
    }

    /* ----------------------------------------------------------------------- */
    /// <summary>
    /// Initialize data binding to this user control.
    /// </summary>
    /// <remarks>
    /// Because UI language must be among the current languages in this application,
    /// we initialize the UI control with SupportedLanguagesAndCodes.
    /// SupportedLanguagesAndCodes is in current UICulture's language..
    /// </remarks>
    /* ----------------------------------------------------------------------- */
    private void SetDataBinding() {

      // The binding has a Source and no Path, so ItemsSource binds to the supported-languages list
      // object itself. SelectedValue then holds that list's combined language-and-code strings.
      Binding binding0 = new Binding();
      binding0.Source = TLocalizationTools.SupportedLanguagesAndCodes;
      this.cbxLanguageCodes.SetBinding(ComboBox.ItemsSourceProperty, binding0);

      Binding binding1 = new Binding();
      // LoadAppSettings selects the country by index using TCountryInfoListAll.GetCountryIdx, so
      // it relies on that index following the order of this list.
      binding1.Source = TCountryInfoListAll.GetCountries();
      this.cbxCountry.SetBinding(ComboBox.ItemsSourceProperty, binding1);
    }
    #endregion

    /// <summary>
    /// Four panels and the reset button are collapsed on every call. Development or service
    /// permission shows the registration-code generator, and tabAdvanced ends up visible in both
    /// branches. Callers must have a TAppViewModel as DataContext, because every access goes
    /// through an unchecked as-cast.
    /// </summary>
    private void SetVisibility() {
      pnlGeneral.Visibility = Visibility.Collapsed;

      pnlStartup.Visibility = Visibility.Collapsed;      
      pnlFitting.Visibility = Visibility.Collapsed;
      pnlGraphs.Visibility = Visibility.Collapsed;
      btnAppSettingsReset.Visibility = Visibility.Collapsed;

      if ( (this.DataContext as TAppViewModel).AppPermissionList[ TAppPermissionType.DevelopmentPermissions ].Active ||
           (this.DataContext as TAppViewModel).AppPermissionList[ TAppPermissionType.ServicePermissions ].Active ) {

        // The screen resolution chooser needs development permission or an attached debugger.
        // Service permission alone is not enough.
        if ( (this.DataContext as TAppViewModel).AppPermissionList[ TAppPermissionType.DevelopmentPermissions ].Active ||
             Debugger.IsAttached ) {

          this.spScreenResolution.Visibility = Visibility.Visible;
        }

        this.btnGenAppTodayRegistrationCode.Visibility = Visibility.Visible;
        this.tabAdvanced.Visibility = Visibility.Visible;
      } else {

        this.spScreenResolution.Visibility = Visibility.Collapsed;

        this.btnGenAppTodayRegistrationCode.Visibility = Visibility.Collapsed;
        this.tabAdvanced.Visibility = Visibility.Visible;
      }
      
      // With a valid NOAHlink permission the interface entry is added to the view model's list.
      // Otherwise it is removed, after first moving the selection away from it if it was selected.
      if ( (this.DataContext as TAppViewModel).AppPermissionList.IsValid( TAppPermissionType.NoahlinkPermissions ) ) {
        (this.DataContext as TAppViewModel).ProgInterfaceList.Add( new TProgInterfaceInfo( JALTENIX.App.Localization.Resources.rsProgBoxNOAHlink, TProgInterfaceType.NOAHlink ) );
      } else {
        // The selection is moved before the removal so the combo lands on the HiPro entry, or on
        // null if FirstOrDefault finds none, instead of on an item that is about to disappear.
        // After initialization, this selection change also saves through
        // cbxProgrammingBox_SelectionChanged.
        if ( ( cbxProgrammingBox.SelectedValue is TProgInterfaceInfo ) && (cbxProgrammingBox.SelectedValue as TProgInterfaceInfo ).ProgInterfaceType == TProgInterfaceType.NOAHlink ) {
          // set the prog box back to HiPro
          var item = (this.DataContext as TAppViewModel).ProgInterfaceList.Where( x => x.ProgInterfaceType == TProgInterfaceType.HiPro ).FirstOrDefault();
          this.cbxProgrammingBox.SelectedItem = item;
        }
        (this.DataContext as TAppViewModel).ProgInterfaceList.Remove( TProgInterfaceType.NOAHlink );
      }
    }

    #region Settings Panel
    // ------------------------------------------------------------------------- 
    // Settings Panel
    // ------------------------------------------------------------------------- 
    private void lstThemes_SelectionChanged( object sender, SelectionChangedEventArgs e ) {
      // Each theme and sidebar change saves the whole settings set. SaveAppSettings ignores calls
      // made before initialization.
      SaveAppSettings();
    }

    private void chkThemeTransparency_Clicked( object sender, RoutedEventArgs e ) {
      SaveAppSettings();
    }

    private void chkUseDefaultSideBar_Click( object sender, RoutedEventArgs e ) {
      SaveAppSettings();
    }
    #endregion

    /// <summary>
    /// Opening the drop-down is taken as the sign that the next selection change comes from the
    /// user.
    /// </summary>
    private void cbxCountry_DropDownOpened( object sender, EventArgs e ) {
      _IsCountryUIControlClicked = true;
    }

    private void cbxCountry_SelectionChanged( object sender, SelectionChangedEventArgs e ) {
      // The flag is lowered before saving, so one drop-down opening allows one save and one
      // message.
      if ( _IsCountryUIControlClicked ) {
        _IsCountryUIControlClicked = false;
        SaveAppSettings();
        // The country is written to the config file right away, but the message tells the user it
        // takes effect only after a restart.
        MessageBox.Show( JALTENIX.App.Localization.Resources.rsRestartApplicationForChangesToTakePlace, JALTENIX.App.Localization.Resources.rsCountry, MessageBoxButton.OK, MessageBoxImage.Information );
      }
    }

    private void cbxLanguageCodes_DropDownOpened( object sender, EventArgs e ) {
      _IsLanguageUIControlClicked = true;
    }

    /// <summary>
    /// ApplySelectedLanguage writes Culture and UICulture and shows its message. The flag is then
    /// cleared, and SaveAppSettings writes every key, including those two again.
    /// </summary>
    private void cbxLanguageCodes_SelectionChanged( object sender, SelectionChangedEventArgs e ) {
      if ( _IsLanguageUIControlClicked ) {
        this.ApplySelectedLanguage();
        _IsLanguageUIControlClicked = false;
        SaveAppSettings();
      }
    }

    /// <summary>
    /// SelectedValue is a combined language-and-code display string from
    /// SupportedLanguagesAndCodes. GetCodeFromLanguageAndCode turns it into the culture code stored
    /// under both keys, while the message shows the display string as selected.
    /// </summary>
    private void ApplySelectedLanguage() {
      //  1.  Get language code.
      String languageCode = (String)this.cbxLanguageCodes.SelectedValue;

      //  2.  Convert language code to culture info code.
      String fullCultureInfoCode = TLocalizationTools.GetCodeFromLanguageAndCode(languageCode);

      //  3.  Update language settings to reflect user's setting.
      this.StoreLanguageUserSetting(fullCultureInfoCode);

      MessageBox.Show(
        string.Format(JALTENIX.App.Localization.Resources.rsLanguageCodeSelected, languageCode)
        , JALTENIX.App.Localization.Resources.rsLanguage, MessageBoxButton.OK, MessageBoxImage.Information );
    }

    /// <summary>
    /// Writes the same code under both Culture and UICulture, defaulting to "en-US" when called
    /// with no argument. The bool results of SetValue are not checked here. In the language
    /// handler, the SaveAppSettings call that follows does check them.
    /// </summary>
    public void StoreLanguageUserSetting( String NewLanguageCode = "en-US" ) {
      TAppSettings.SetValue( "Culture", NewLanguageCode, "ezFIT" );
      TAppSettings.SetValue( "UICulture", NewLanguageCode, "ezFIT" );
    }

    private void btnAppSettingsApply_Click( object sender, RoutedEventArgs e ) {
      SaveAppSettings();
    }

    /// <summary>
    /// Saves, then walks up from the clicked element to the enclosing ucMain and asks it to display
    /// its settings panel. The result of FindAncestor is used without a null check, so the button
    /// must sit inside a ucMain.
    /// </summary>
    private void btnAppSettingsOK_Click( object sender, RoutedEventArgs e ) {
      this.SaveAppSettings();
      ucMain parent = TWpfUtils.FindAncestor<ucMain>( (DependencyObject)e.OriginalSource );
      parent.DisplaySettingsPanel();
    }

    /// <summary>
    /// Reloads the stored values into the controls and writes them straight back. Because most
    /// changes are saved at once, this restores what is already in the config file, not built-in
    /// defaults.
    /// </summary>
    private void btnAppSettingsReset_Click( object sender, RoutedEventArgs e ) {
      LoadAppSettings();
      SaveAppSettings();
    }

    private void btnSupportTools_Click( object sender, RoutedEventArgs e ) {
      this.LaunchSupportToolsApp();
    }

    /// <summary>
    /// Writes every setting in one pass. Because success &amp;= x evaluates x every time, one
    /// failing SetValue still lets the later keys be written and only produces the warning at the
    /// end. A null selection in the country, programming box or autofit combos throws, and the
    /// catch logs and reports it; keys written before that point stay written.
    /// </summary>
    private void SaveAppSettings() {
      bool success = true;

      if ( _IsUserControlInitialized ) {

        try {
          // With no language selected, "en-US" is stored for both culture keys.
          string languageCode = (( this.cbxLanguageCodes.SelectedValue != null ) ? TLocalizationTools.GetCodeFromLanguageAndCode((String)this.cbxLanguageCodes.SelectedValue) : "en-US");

          success &= TAppSettings.SetValue( "Culture", languageCode, "ezFIT" );
          success &= TAppSettings.SetValue( "UICulture", languageCode, "ezFIT" );
          // The country is stored as its three-letter ISO code, the same form LoadAppSettings
          // passes to GetCountryIdx.
          success &= TAppSettings.SetValue( "Country", ( cbxCountry.SelectedValue as TCountryInfo ).CountryISOCode3, "ezFIT" );
          success &= TAppSettings.SetValue( "ProgrammingBox", ( cbxProgrammingBox.SelectedValue as TProgInterfaceInfo ).ProgInterfaceType.ToString(), "ezFIT" );
          // The selected index is cast straight to TComputerType and stored by name. The combo's
          // item order must therefore match the enum's values, since LoadAppSettings parses the
          // name back into that same index.
          success &= TAppSettings.SetValue( "ComputerType", ( (TComputerType)lstComputerType.SelectedIndex ).ToString(), "ezFIT" );
          success &= TAppSettings.SetValue( "DatabaseServer", txtDataServer.Text, "ezFIT" );
          success &= TAppSettings.SetValue( "DatabaseDir", txtDataPath.Text, "ezFIT" );
          // Each autofit combo holds ComboBoxItems with string content. The shown text is mapped
          // to a TAutofitEnvironment and stored by enum name; LoadAppSettings reverses this with
          // GetAutofitStringFromType and GetIndexOf.
          success &= TAppSettings.SetValue( "AutofitTypePresetMem1", ( (string)( (ComboBoxItem)cbxAutofitMem1.SelectedItem ).Content ).GetAutofitTypeFromString().ToString(), "ezFIT" );
          success &= TAppSettings.SetValue( "AutofitTypePresetMem2", ( (string)( (ComboBoxItem)cbxAutofitMem2.SelectedItem ).Content ).GetAutofitTypeFromString().ToString(), "ezFIT" );
          success &= TAppSettings.SetValue( "AutofitTypePresetMem3", ( (string)( (ComboBoxItem)cbxAutofitMem3.SelectedItem ).Content ).GetAutofitTypeFromString().ToString(), "ezFIT" );
          success &= TAppSettings.SetValue( "AutofitTypePresetMem4", ( (string)( (ComboBoxItem)cbxAutofitMem4.SelectedItem ).Content ).GetAutofitTypeFromString().ToString(), "ezFIT" );
          // Like the computer type, the algorithm's index must line up with the TAutofitAlgorithm
          // values.
          success &= TAppSettings.SetValue( "AutofitAlgorithm", ( (TAutofitAlgorithm)this.cbxAutofitAlgorithm.SelectedIndex).ToString(), "ezFIT" );
          // Logging is not written to the config file here. It only switches TAppLog, while the
          // registry value it is loaded from is written by chkEnableLogging_CheckStateChanged.
          TAppLog.SetIsLoggingEnabled( this.chkEnableLogging.IsChecked == true );

          // Check the return value for failure
          if ( !success ) {
            MessageBox.Show( "Failed to save settings correctly!", "Application Settings", MessageBoxButton.OK, MessageBoxImage.Warning );
          }
        } catch ( Exception ex ) {
          TAppLog.LogException( "ucAppOptions.SaveAppSettings", ex, "JALTENIX.Log.txt" );
          MessageBox.Show( String.Format( "Failed to save settings.  Exception \n\r{0}", ex ), "Save Settings", MessageBoxButton.OK, MessageBoxImage.Error );
        }
      }
    }

    /// <summary>
    /// A single try covers every key. A missing value or unknown enum name makes Enum.Parse throw,
    /// which stops loading at that key and leaves the later controls as they were. During Reset the
    /// flag is already raised, so selection handlers fired here may save while some controls still
    /// hold their old values.
    /// </summary>
    private void LoadAppSettings() {
      try {
        // The stored culture code is turned back into the display form so it can match an item in
        // the bound list. If nothing matches, the combo has no selection and a later save falls
        // back to "en-US".
        this.cbxLanguageCodes.SelectedValue = TLocalizationTools.GetLanguageAndCodeFromCode(TAppSettings.GetValueFromReadWriteConfigFile("UICulture", "ezFIT"));
        this.cbxCountry.SelectedIndex = TCountryInfoListAll.GetCountryIdx( TAppSettings.GetValueFromReadWriteConfigFile( "Country", "ezFIT" ) );
        this.cbxProgrammingBox.SelectedIndex = GetProgrammingBoxIdx( TAppSettings.GetValueFromReadWriteConfigFile( "ProgrammingBox", "ezFIT" ) );
        this.lstComputerType.SelectedIndex = (int)Enum.Parse( typeof( TComputerType ), TAppSettings.GetValueFromReadWriteConfigFile("ComputerType", "ezFIT"));
        // The server name is shown in upper case, and since saving reads txtDataServer.Text, the
        // next save stores that upper-case form.
        this.txtDataServer.Text = TAppSettings.GetValueFromReadWriteConfigFile( "DatabaseServer", "ezFIT" ).ToUpper();
        // The server box is editable only for NetworkDatabaseClient, the same rule
        // lstComputerType_SelectionChanged applies.
        this.txtDataServer.IsEnabled = (TComputerType)Enum.Parse(typeof(TComputerType), TAppSettings.GetValueFromReadWriteConfigFile( "ComputerType", "ezFIT" ) ) == TComputerType.NetworkDatabaseClient;
        this.txtDataPath.Text = TAppSettings.GetValueFromReadWriteConfigFile( "DatabaseDir", "ezFIT" );
        // If the mapped string matches no item, GetIndexOf returns -1 and the combo has no
        // selection. A later SaveAppSettings then throws on the null SelectedItem and reports the
        // failure.
        this.cbxAutofitMem1.SelectedIndex = GetIndexOf( this.cbxAutofitMem1, ( (TAutofitEnvironment)Enum.Parse( typeof( TAutofitEnvironment ), TAppSettings.GetValueFromReadWriteConfigFile("AutofitTypePresetMem1", "ezFIT"))).GetAutofitStringFromType() );
        this.cbxAutofitMem2.SelectedIndex = GetIndexOf( this.cbxAutofitMem2, ( (TAutofitEnvironment)Enum.Parse( typeof( TAutofitEnvironment ), TAppSettings.GetValueFromReadWriteConfigFile("AutofitTypePresetMem2", "ezFIT"))).GetAutofitStringFromType() );
        this.cbxAutofitMem3.SelectedIndex = GetIndexOf( this.cbxAutofitMem3, ( (TAutofitEnvironment)Enum.Parse( typeof( TAutofitEnvironment ), TAppSettings.GetValueFromReadWriteConfigFile("AutofitTypePresetMem3", "ezFIT"))).GetAutofitStringFromType() );
        this.cbxAutofitMem4.SelectedIndex = GetIndexOf( this.cbxAutofitMem4, ( (TAutofitEnvironment)Enum.Parse( typeof( TAutofitEnvironment ), TAppSettings.GetValueFromReadWriteConfigFile("AutofitTypePresetMem4", "ezFIT"))).GetAutofitStringFromType() );
        // Logging is read from HKCU Software\JALTENIX IsLoggingEnabled. Only a value of 1 checks
        // the box.
        this.chkEnableLogging.IsChecked = ( RegistryUtils.ReadInt( Microsoft.Win32.Registry.CurrentUser, @"Software\JALTENIX", "IsLoggingEnabled" ) == 1 );
        this.cbxAutofitAlgorithm.SelectedIndex = (int)Enum.Parse( typeof( TAutofitAlgorithm ), TAppSettings.GetValueFromReadWriteConfigFile("AutofitAlgorithm", "ezFIT"));
      } catch ( Exception ex ) {
        TAppLog.LogException( "ucAppOptions.LoadAppSettings", ex, "JALTENIX.Log.txt" );
        MessageBox.Show( String.Format( "Failed to load settings.  Exception \n\r{0}", ex ), "Load Settings", MessageBoxButton.OK, MessageBoxImage.Error );
      }
      // Logged whether or not loading failed.
      TAppLog.LogMessage( "ucAppOptions.LoadAppSettings", "End.", "JALTENIX.Log.txt" );
    }

    /// <summary>
    /// Linear scan with no early exit, so with duplicate texts the last match wins. It returns -1
    /// for an empty combo or no match, and every item must be a ComboBoxItem with string content or
    /// the cast throws.
    /// </summary>
    private int GetIndexOf( ComboBox aComboBox, string aValue ) {
      int returnIndex = -1;
      for ( int i = 0; i < aComboBox.Items.Count; ++i ) {
        if ( (string)( (ComboBoxItem)aComboBox.Items[i] ).Content == aValue ) {
          returnIndex = i;
        }
      }
      return returnIndex;
    }

    /// <summary>
    /// Searches a fresh TProgInterfaceInfoList, not the view model's ProgInterfaceList that
    /// SetVisibility edits, for the stored enum name. For example, "TCP" gives the TCP entry's
    /// position, while an empty or unknown name falls back to HiPro's position. The result is -1
    /// only if HiPro is absent too.
    /// </summary>
    private int GetProgrammingBoxIdx( string aProgBoxCode) {

      List<TProgInterfaceInfo> ProgInterfaceInfoList = new List<TProgInterfaceInfo>(new TProgInterfaceInfoList());
      int index = ProgInterfaceInfoList.FindIndex( ( aProgInterfaceInfo ) => aProgInterfaceInfo.ProgInterfaceType.ToString() == aProgBoxCode);

      if ( index == -1 ) {
        index = ProgInterfaceInfoList.FindIndex( ( aProgInterfaceInfo ) => aProgInterfaceInfo.ProgInterfaceType.ToString() == TProgInterfaceType.HiPro.ToString() );
      }

      return index;
    }



    /// <summary>
    /// The dialog starts at the current text. Cancelling leaves the text unchanged, but the
    /// settings are saved either way.
    /// </summary>
    private void btnBrowseDataPath_Click( object sender, RoutedEventArgs e ) {
      System.Windows.Forms.FolderBrowserDialog dlg = new System.Windows.Forms.FolderBrowserDialog();

      dlg.SelectedPath = txtDataPath.Text;
      dlg.RootFolder = Environment.SpecialFolder.MyComputer;
      dlg.Description = JALTENIX.App.Localization.Resources.rsDatabaseLocation;

      if ( dlg.ShowDialog() == System.Windows.Forms.DialogResult.OK ) {
        this.txtDataPath.Text = dlg.SelectedPath;
      }
      SaveAppSettings();
    }

    private void btnResetDataPath_Click( object sender, RoutedEventArgs e ) {
      if ( this.DataContext != null ) {
        // Builds CommonApplicationData, then the company short name, then the application name
        // with "5" appended, so an app name "X" gives a last folder of "X5".
        this.txtDataPath.Text = Path.Combine( Environment.GetFolderPath( Environment.SpecialFolder.CommonApplicationData ),
                                              (this.DataContext as TAppViewModel).AppCustomization.Company.ShortName,
                                              $"{(this.DataContext as TAppViewModel).AppCustomization.Application.AppName}5" );
      }
    }

    private void btnTestDataPath_Click( object sender, RoutedEventArgs e ) {
      // Both outcomes use the information icon and differ only in the status word shown.
      if ( TFbDatabase.TestConnection() ) {
        MessageBox.Show( $"{JALTENIX.App.Localization.Resources.rsStatus}: {JALTENIX.App.Localization.Resources.rsOK}", JALTENIX.App.Localization.Resources.rsDatabase, MessageBoxButton.OK, MessageBoxImage.Information );
      } else {
        MessageBox.Show( $"{JALTENIX.App.Localization.Resources.rsStatus}: {JALTENIX.App.Localization.Resources.rsNotAvailable}", JALTENIX.App.Localization.Resources.rsDatabase, MessageBoxButton.OK, MessageBoxImage.Information );
      }
    }


    private void lstComputerType_SelectionChanged( object sender, SelectionChangedEventArgs e ) {

      // Selections made before the combo has loaded are ignored. The sender is assumed to be a
      // ComboBox, since the as-cast result is used without a check.
      if ( ( sender as ComboBox ).IsLoaded ) {
        // Only NetworkDatabaseClient enables the server box. An index matching no case leaves it
        // unchanged, but the settings are still saved.
        switch ( this.lstComputerType.SelectedIndex ) {
          case (int)TComputerType.Standalone:
            this.txtDataServer.IsEnabled = false;
            break;
          case (int)TComputerType.NetworkDatabaseClient:
            this.txtDataServer.IsEnabled = true;
            break;
          case (int)TComputerType.NetworkDatabaseServer:
            this.txtDataServer.IsEnabled = false;
            break;
        }

        SaveAppSettings();
      }
    }

    private void cbxScreenResolution_SelectionChanged( object sender, SelectionChangedEventArgs e ) {
      // Nothing happens if the control has no ancestor Window.
      Window appWindow = TWpfUtils.FindAncestor<Window>( (DependencyObject)e.OriginalSource );
      if ( appWindow != null ) {
        switch ( cbxScreenResolution.SelectedIndex ) {
          // Index 0 and any unlisted index maximize the window. Width and height are still set to
          // 1024x710, which becomes the size when the window is restored from maximized.
          case 0: // maximized window
          default:
            appWindow.WindowState = WindowState.Maximized;
            appWindow.Width = 1024;
            appWindow.Height = 710;
            break;
          case 1: // 1920x1080
            appWindow.WindowState = WindowState.Normal;
            appWindow.Width = 1920;
            appWindow.Height = 1080;
            break;
          case 2: // 1680x1050
            appWindow.WindowState = WindowState.Normal;
            appWindow.Width = 1680;
            appWindow.Height = 1050;
            break;
          case 3: // 1280x800
            appWindow.WindowState = WindowState.Normal;
            appWindow.Width = 1280;
            appWindow.Height = 800;
            break;
          case 4: // 1280x720
            appWindow.WindowState = WindowState.Normal;
            appWindow.Width = 1280;
            appWindow.Height = 720;
            break;
          case 5: // 1024x710
            appWindow.WindowState = WindowState.Normal;
            appWindow.Width = 1024;
            appWindow.Height = 710;
            break;

          case 6: // "1024x600"
            appWindow.WindowState = WindowState.Normal;
            appWindow.Width = 1024;
            appWindow.Height = 600;
            break;
        }

      }
    }

    #region ProgrammerInfo

    /// <summary>
    /// An open programming interface is closed only for a one-for-one swap between
    /// TProgInterfaceInfo items of different types while its state is not Closed. The first
    /// selection has no removed item, so it never closes anything.
    /// </summary>
    private void cbxProgrammingBox_SelectionChanged( object sender, SelectionChangedEventArgs e ) {

      if ( (e.RemovedItems.Count == 1) && (e.AddedItems.Count == 1) ) {
        if ( (e.RemovedItems[0].GetType() == typeof( TProgInterfaceInfo )) && (e.AddedItems[0].GetType() == typeof( TProgInterfaceInfo ))) {
          if ( ((e.RemovedItems[0] as TProgInterfaceInfo).ProgInterfaceType != (e.AddedItems[0] as TProgInterfaceInfo).ProgInterfaceType) 
                && ( (DataContext as TAppViewModel).FittingVM.Fitting.ProgInterface.State != TProgInterfaceState.Closed ) ) {
            (this.DataContext as TAppViewModel).FittingVM.cmdClose();
          }
        }
      }
      btnProgBoxTest.IsEnabled = false;

      Shield.Source = null; // hide the shield if any
      Shield.Visibility = Visibility.Collapsed;

      // A null selection, possible when SetVisibility finds no HiPro entry, makes this cast throw.
      // HiPro and NOAHlink enable the test button, and HiPro on Windows Vista or later also shows
      // the UAC shield image; TCP leaves both off.
      switch ( (cbxProgrammingBox.SelectedValue as TProgInterfaceInfo).ProgInterfaceType ) {
        case TProgInterfaceType.HiPro:
          btnProgBoxTest.IsEnabled = true;
          if ( btnProgBoxTest.IsEnabled && ( TSystemInfoSummary.WindowsVersion() >= TSystemInfoSummary.__WindowsVersion.WindowsVista ) ) {
            Shield.Source = TSystemInfoSummary.LoadUACShield();
            Shield.Visibility = Visibility.Visible;
          }
          break;
        case TProgInterfaceType.NOAHlink:
          btnProgBoxTest.IsEnabled = true;
          break;
        case TProgInterfaceType.TCP:
          break;
        default: break;
      }

      // During initial loading, UserControl_Loaded calls ShowProgrammerDebuggingInfo itself and no
      // save is wanted, so both steps wait for the flag.
      if ( _IsUserControlInitialized ) {
        this.ShowProgrammerDebuggingInfo();
        SaveAppSettings();
      }
    }

    private void btnProgBoxTest_Click( object sender, RoutedEventArgs e ) {
      // HiPro runs the confirm-and-close test, and NOAHlink opens its properties tool. Other types
      // do nothing.
      switch ( (cbxProgrammingBox.SelectedValue as TProgInterfaceInfo).ProgInterfaceType ) {
        case TProgInterfaceType.HiPro:
          LaunchHiProTest();
          break;
        case TProgInterfaceType.NOAHlink:
          NoahlinkUtils.LaunchNoahlinkProperties();
          break;
      }
    }

    /// <summary>
    /// Reads the selected interface's state through a ProgrammerStateList built from the main
    /// window handle. TCP shows the connected panel; HiPro shows the version, COM port and
    /// INI-match panels; both show refresh. A HiPro with Version 2 reads "HiPro 2" and any other
    /// version "HiPro USB". COM port 3 reads "COM3", and if the INI names port 4 the match line
    /// reads "No (COM4)".
    /// </summary>
    private void ShowProgrammerDebuggingInfo() {

      try {

        var progInterfaceType = ( cbxProgrammingBox.SelectedValue as TProgInterfaceInfo ).ProgInterfaceType;
        var states = new ProgrammerStateList( new System.Windows.Interop.WindowInteropHelper( System.Windows.Application.Current.MainWindow ).Handle, progInterfaceType );
        bool forTcp = progInterfaceType == TProgInterfaceType.TCP;
        bool forHiPro = progInterfaceType == TProgInterfaceType.HiPro;
        bool forHiPro2 = progInterfaceType == TProgInterfaceType.HiPro;

        this.pnlConnected.Visibility = ( forTcp ) ? Visibility.Visible : Visibility.Collapsed;
        this.pnlVersion.Visibility = ( forHiPro2 ) ? Visibility.Visible : Visibility.Collapsed;
        this.pnlComPort.Visibility = ( forHiPro ) ? Visibility.Visible : Visibility.Collapsed;
        this.pnlMatchesINI.Visibility = this.pnlComPort.Visibility;
        this.btnProgBoxRefresh.Visibility = ( forTcp | forHiPro ) ? Visibility.Visible : Visibility.Collapsed;

        switch ( progInterfaceType ) {

          case TProgInterfaceType.HiPro:
            var iniComPort = HiProUtils.GetHiProIniComPort();
            this.lblConnected.Text = states[TProgInterfaceType.HiPro].Connected ? JALTENIX.App.Localization.Resources.rsYes : JALTENIX.App.Localization.Resources.rsNo;
            if ( states[TProgInterfaceType.HiPro].Connected ) {
              this.lblVersion.Text = ( states[TProgInterfaceType.HiPro].Version == 2 ) ? "HiPro 2" : "HiPro USB";
              this.lblComPort.Text = string.Concat( "COM", states[TProgInterfaceType.HiPro].COMPort );
              this.lblMatchesINI.Text = ( states[TProgInterfaceType.HiPro].COMPort == iniComPort ) ? JALTENIX.App.Localization.Resources.rsYes : $"{JALTENIX.App.Localization.Resources.rsNo} (COM{iniComPort})";
            } else {
              this.pnlConnected.Visibility = Visibility.Collapsed;
              this.pnlComPort.Visibility = Visibility.Collapsed;
              this.pnlMatchesINI.Visibility = this.pnlComPort.Visibility;
            }

            break;
          case TProgInterfaceType.TCP:
            this.lblConnected.Text = states[TProgInterfaceType.TCP].Connected ? JALTENIX.App.Localization.Resources.rsYes : JALTENIX.App.Localization.Resources.rsNo;
            break;
          default:
            break;

        }

      } catch ( Exception ex ) {
        // On any failure the message is shown and the status panels and refresh button are hidden,
        // while the version panel keeps its previous visibility.
        var msg = ex.Message;
        MessageBox.Show( msg );

        this.pnlConnected.Visibility = Visibility.Collapsed;
        this.pnlComPort.Visibility = Visibility.Collapsed;
        this.pnlMatchesINI.Visibility = Visibility.Collapsed;

        this.btnProgBoxRefresh.Visibility = Visibility.Collapsed;
      }

    }

    /// <summary>
    /// The test tool needs this application closed, so the user must confirm first. If the launch
    /// reports success the application shuts down; if not, a not-found message is shown. Answering
    /// No does nothing.
    /// </summary>
    private void LaunchHiProTest() {
      if ( MessageBox.Show( $"{JALTENIX.App.Localization.Resources.rsThisToolRequiresTheMainApplicationToClose} {JALTENIX.App.Localization.Resources.rsProceedQuestion}",
                            JALTENIX.App.Localization.Resources.rsProgrammingBoxTest, MessageBoxButton.YesNo, MessageBoxImage.Question ) == MessageBoxResult.Yes ) {

        if ( HiProUtils.LaunchHiProTest() ) {
          System.Windows.Application.Current.Shutdown();
        } else {
          MessageBox.Show( JALTENIX.App.Localization.Resources.rsThisToolWasNotFound, JALTENIX.App.Localization.Resources.rsProgrammingBoxTest, MessageBoxButton.OK, MessageBoxImage.Information );
        }
      }
    }

    private void LaunchSupportToolsApp() {
      string path = Path.GetDirectoryName( System.Windows.Forms.Application.ExecutablePath );
      string filePath = string.Empty;

      // Under a debugger the executable's own folder is replaced by a path built from
      // TFileUtils.GetSpecialFolder and a fixed subfolder.
      if ( Debugger.IsAttached ) {
        path = Path.Combine( TFileUtils.GetSpecialFolder( @"{pf}" ), @"Welnedor\ezFIT5" );
      }

      filePath = Path.Combine( path, @"ezSupport.exe" );
      if ( File.Exists( filePath ) ) {
        TSystemUtils.LaunchExternalApp( filePath, "", "" );
      } else {
        // The not-found message reuses the programming box test title.
        MessageBox.Show( JALTENIX.App.Localization.Resources.rsThisToolWasNotFound, JALTENIX.App.Localization.Resources.rsProgrammingBoxTest, MessageBoxButton.OK, MessageBoxImage.Information );
      }
    }

    #endregion

    /// <summary>
    /// Activates whatever permission the typed code unlocks, clears the box, rebinds the permission
    /// list and re-runs SetVisibility so newly granted permissions change the visible controls and
    /// the NOAHlink entry. Focus returns to the box for the next code.
    /// </summary>
    private void btnAddAppRegistrationCode_Click( object sender, RoutedEventArgs e ) {
      if ( this.DataContext != null ) {
        (this.DataContext as TAppViewModel).AppPermissionList.ActivatePermission( txtAppRegistrationCode.Text );
        txtAppRegistrationCode.Clear();
        this.BindToAppPermissions();
        SetVisibility();
        txtAppRegistrationCode.Focus();
      }
    }

    private void btnAppPermissionsReset_Click( object sender, RoutedEventArgs e ) {
      if ( this.DataContext != null ) {
        (this.DataContext as TAppViewModel).AppPermissionList.ResetPermissions( true );
        this.BindToAppPermissions();
        SetVisibility();
      }
    }

    private void btnGenAppTodayRegistrationCode_Click( object sender, RoutedEventArgs e ) {
      if ( this.DataContext != null ) {
        // Only fills in the daily permission code; it still has to be added with the add button or
        // the Return key.
        this.txtAppRegistrationCode.Text = ( this.DataContext as TAppViewModel ).AppPermissionList[TAppPermissionType.DailyPermissions].Code;
      }
    }

    private void BindToAppPermissions() {
      if ( this.DataContext != null ) {
        // A new binding to the view model's AppPermissionList replaces the previous one, so the
        // list shows the changed permissions.
        Binding binding0 = new Binding( "AppPermissionList" );
        binding0.Source = (TAppViewModel)this.DataContext;
        this.lstAppPermissionList.SetBinding( ItemsControl.ItemsSourceProperty, binding0 );
      }
    }

    private void txtAppRegistrationCode_KeyUp( object sender, KeyEventArgs e ) {
      // Return acts like the add button, and the KeyEventArgs passes as the RoutedEventArgs
      // argument.
      if ( e.Key == Key.Return || e.Key == Key.Return ) {
        this.btnAddAppRegistrationCode_Click( sender, e );
      }
    }
    
    /// <summary>
    /// Writes 1 or 0 to the same registry value LoadAppSettings reads. It is skipped during initial
    /// loading, so setting IsChecked there does not rewrite it.
    /// </summary>
    private void chkEnableLogging_CheckStateChanged( object sender, RoutedEventArgs e ) {
      if ( _IsUserControlInitialized ) {
        int value = ( (CheckBox)sender ).IsChecked == true ? 1 : 0;
        RegistryUtils.Write( Microsoft.Win32.Registry.CurrentUser, @"Software\JALTENIX", "IsLoggingEnabled", value );
      }
    }

    private void ConnectionTextChanged( object sender, TextChangedEventArgs e ) {
      // Every text change triggers a full save of all settings.
      SaveAppSettings();
    }

    private void cbxAutofitAlgorithm_SelectionChanged( object sender, SelectionChangedEventArgs e ) {
      SaveAppSettings();
    }

    private void btnProgBoxRefresh_Click( object sender, RoutedEventArgs e ) {
      // Reads the current interface state again on request.
      this.ShowProgrammerDebuggingInfo();
    }
  }
}
