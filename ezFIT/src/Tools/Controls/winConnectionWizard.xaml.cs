/*
 * Drives a connection-troubleshooting wizard window. When its DataContext, a TAppViewModel, is
 * set, it preselects the programming box matching the current fitting's interface and the first
 * housing. Those selections trigger handlers that load matching pictures and cable text onto
 * several wizard pages. Page changes fill in localized lists of possible reasons.
 * SelectedProgBoxSpec is shared by the selection handlers, SetProgBoxInterface and the Finish
 * handler, which raises OnFinished with the chosen interface type or falls back to PROG_BOX; a
 * button starts Device Manager through LaunchApp.
 */
using System;
using System.ComponentModel;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using System.Windows.Input;
using System.Windows.Media;
using System.Windows.Media.Imaging;
using JALTENIX.App.ViewModel;
using JALTENIX.Products.Specifications;
using JALTENIX.App.Localization;
using JALTENIX.App.Types;
using JALTENIX.App.Tools;
using System.IO;
using JALTENIX.App.Database;

namespace ezFIT.Tools.Controls
{
    /// <summary>
    /// Interaction logic for winConnectionWizard.xaml
    /// </summary>
    public partial class winConnectionWizard : Window
    {
        public delegate void OnFinishedHandler(object sender, OnWizConnectionFinishedEventArgs e);
        public event OnFinishedHandler OnFinished;

        /// <summary>
        /// Copies the event to a local first, so a subscriber removed between the null check and
        /// the call cannot cause a null invocation; with no subscribers nothing happens.
        /// </summary>
        protected void OnFinishedEvent(TProgInterfaceType aProgIntf)
        {
            OnFinishedHandler handler = OnFinished;
            if (handler != null) handler(this, new OnWizConnectionFinishedEventArgs(aProgIntf));
        }

        /// <summary>
        /// Written by the constructor, the box selection and double-click handlers and
        /// SetProgBoxInterface; it becomes null when the box list's selection is cleared.
        /// </summary>
        public TProgBoxSpecification SelectedProgBoxSpec { get; set; }

        public THousingSpecification SelectedHousingSpec { get; set; }

        public winConnectionWizard()
        {
            InitializeComponent();

            // Starts with a PROG_BOX spec, so Finish has a value even before any box is selected.
            this.SelectedProgBoxSpec = new TProgBoxSpecification();
            this.SelectedProgBoxSpec.ProgInterfaceType = TProgInterfaceType.PROG_BOX;

            THousingSpecification housingSpec = new THousingSpecification();
            housingSpec.ID = THousingID.HA_NOT_INSTALLED;
        }

        #region Wizard Methods

        /// <summary>
        /// Runs on every DataContext change, and the casts below assume a TAppViewModel and throw
        /// for any other type.
        /// </summary>
        private void Window_DataContextChanged(object sender, DependencyPropertyChangedEventArgs e)
        {
            // Ensure it's not from design view
            if (DataContext != null)
            {
                // Preselect programming box
                if (((TAppViewModel)DataContext).FittingVM.Fitting.ProgInterface.Type == TProgInterfaceType.DECIBELS || ((TAppViewModel)DataContext).FittingVM.Fitting.ProgInterface.Type == TProgInterfaceType.PROG_BOX)
                {
                    // Clearing first makes the next assignment a real change, so SelectionChanged
                    // fires and refreshes the pictures even if that box was already selected.
                    // DECIBELS and PROG_BOX both map to the first listed box, and an empty list
                    // makes Items[0] throw.
                    lstProgBoxesHorz.SelectedIndex = -1;
                    lstProgBoxesHorz.SelectedItem = (TProgBoxSpecification)lstProgBoxesHorz.Items[0];
                }
                else
                {
                    // Picks the first box whose interface type equals the fitting's. If none
                    // matches, the list stays unselected and the selection handler has already
                    // cleared the pictures.
                    lstProgBoxesHorz.SelectedIndex = -1;
                    for (int i = 0; i < lstProgBoxesHorz.Items.Count; i++)
                    {
                        TProgBoxSpecification progBoxSpec = (TProgBoxSpecification)lstProgBoxesHorz.Items[i];

                        if (progBoxSpec.ProgInterfaceType == ((TAppViewModel)DataContext).FittingVM.Fitting.ProgInterface.Type)
                        {
                            lstProgBoxesHorz.SelectedItem = progBoxSpec;
                            break;
                        }
                    }
                }

                // Preselect connection (testbox)
                lstHousingsHorz.SelectedIndex = -1;
                // As with the boxes, clearing and then setting index 0 makes
                // lstHousings_SelectionChanged run for the first housing.
                lstHousingsHorz.SelectedIndex = 0;

                // Set data binding
                SetDataBinding();
            }
        }

        private void SetDataBinding()
        {
            try
            {
            }
            catch (Exception a)
            {
                System.Windows.MessageBox.Show(string.Format("SetDataBinding(): Failed to set data binding for winConnectionWizard control. \n\r" + "\n\r" + "Exception: {0}", a));
            }
        }

        /// <summary>
        /// Gives the list a one-way binding of its DataContext to the given housing list; the
        /// binding takes over from the DataContext value assigned just before.
        /// </summary>
        private void BindControl(Object aDataContext, ListBox element, THousingSpecificationList data)
        {
            element.DataContext = aDataContext;
            Binding binding = new Binding();
            binding.Mode = BindingMode.OneWay;
            binding.Source = data;
            element.SetBinding(DataContextProperty, binding);
        }

        /// <summary>
        /// Pages are matched by reference against the named wizard pages. Only the intro,
        /// cable-verification and plugged-in pages get text here, and it is rebuilt on every visit.
        /// </summary>
        private void wizConnectionTroubleshooting_PageChanged(object sender, RoutedEventArgs e)
        {
            // First page accessed, setup text concerning reasons of non - connection
            if (wizConnectionTroubleshooting.CurrentPage == wizpageIntro)
            {
                SetupIntroPage();
            }
            else if (wizConnectionTroubleshooting.CurrentPage == wizpageProgBoxVerification)
            {

            }
            else if (wizConnectionTroubleshooting.CurrentPage == wizpageProgBoxResetVerification)
            {

            }
            else if (wizConnectionTroubleshooting.CurrentPage == wizpageHousingSelection)
            {

            }
            else if (wizConnectionTroubleshooting.CurrentPage == wizpageCableVerification)
            {
                // Produces a heading ending in a colon, followed by three lines that each start
                // with a dash and name one reason.
                wizpageCableVerification.Description = string.Format("{0}: \n- {1}\n- {2}\n- {3}", JALTENIX.App.Localization.Resources.rsPossibleReasons, JALTENIX.App.Localization.Resources.rsWrongProgrammingCablesOrFlextrips, JALTENIX.App.Localization.Resources.rsLooseConnectionToInstrumentOrProgrammingBox, JALTENIX.App.Localization.Resources.rsFaultyProgrammingCablesOrFlexstrips);
            }
            else if (wizConnectionTroubleshooting.CurrentPage == wizpagePluggedInVerification)
            {
                // Uses the same layout with two reasons; the loose-connection reason also appears
                // on the cable page.
                wizpagePluggedInVerification.Description = string.Format("{0}: \n- {1}\n- {2}", JALTENIX.App.Localization.Resources.rsPossibleReasons, JALTENIX.App.Localization.Resources.rsLooseConnectionToInstrumentOrProgrammingBox, JALTENIX.App.Localization.Resources.rsSwapCablesToOppositeSideToDetermineWhetherTheyAreGood);
            }
            else if (wizConnectionTroubleshooting.CurrentPage == wizpageFinish)
            {
            }
        }

        /// <summary>
        /// Reports the chosen box's interface type, or PROG_BOX when the box selection was cleared
        /// and SelectedProgBoxSpec is null.
        /// </summary>
        private void wizConnectionTroubleshooting_Finish(object sender, RoutedEventArgs e)
        {
            OnFinishedEvent(this.SelectedProgBoxSpec != null ? this.SelectedProgBoxSpec.ProgInterfaceType : TProgInterfaceType.PROG_BOX);
        }

        private void SetupIntroPage()
        {
            // Builds a heading, six numbered causes and then three closing paragraphs after a
            // blank line, and puts the result into the intro page's text block.
            string aVerificationText = "";

            aVerificationText += string.Format("{0}:\n", JALTENIX.App.Localization.Resources.rsPossibleReasons);
            aVerificationText += string.Format("1. {0}\n", JALTENIX.App.Localization.Resources.rsNoInstrumentsPluggedIntoProgrammingBox);
            aVerificationText += string.Format("2. {0}\n", JALTENIX.App.Localization.Resources.rsLooseConnectionToInstrumentOrProgrammingBox);
            aVerificationText += string.Format("3. {0}\n", JALTENIX.App.Localization.Resources.rsFaultyProgrammingCablesOrFlexstrips);
            aVerificationText += string.Format("4. {0}\n", JALTENIX.App.Localization.Resources.rsWrongProgrammingCablesOrFlextrips);
            aVerificationText += string.Format("5. {0}\n", JALTENIX.App.Localization.Resources.rsProgrammingBoxMayNeedResetting);
            aVerificationText += string.Format("6. {0}\n", JALTENIX.App.Localization.Resources.rsInstrumentNotManufacturedbyThisManufacturer);
            aVerificationText += string.Format("\n{0}\n{1}\n\n{2}", JALTENIX.App.Localization.Resources.rsVerifyAllOfAboveOrContactManufacturer, JALTENIX.App.Localization.Resources.rsIfNoInstrumentAvailableSelectProductToSimulate, JALTENIX.App.Localization.Resources.rsThisWizardWillWalkYouThroughTroubleshootingYourFaultyConnection);

            aPageIntroMessage.Text = aVerificationText;
        }

        #endregion Wizard Methods

        private void lstProgBoxes_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            // Skips every update while imgProgBoxCable is still null, which is the case if the
            // list raises SelectionChanged before that element exists.
            if (imgProgBoxCable != null)
            {
                // Copies the list selection, including null when it is cleared, so Finish then
                // falls back to PROG_BOX.
                SelectedProgBoxSpec = (TProgBoxSpecification)lstProgBoxesHorz.SelectedItem;

                if (SelectedProgBoxSpec != null)
                {
                    imgProgBoxCable.Source = GetImageSource(GetProgBoxCableImg(SelectedProgBoxSpec));
                    // Picture names are built from the enum name of the box ID; for example,
                    // SERIAL_USB gives cable-progbox-SERIAL_USB-connect-power.jpg. The same
                    // connect-power picture is used again for imgProgBoxConnect below.
                    imgProgBoxCableBack.Source = GetImageSource(string.Format("/ezFIT;component/images/accessories/cable-progbox-{0}-connect-power.jpg", SelectedProgBoxSpec.ID.ToString()));

                    // Also update other tabs in this wizard
                    imgProgBoxDisconnect.Source = GetImageSource(string.Format("/ezFIT;component/images/accessories/cable-progbox-{0}-disconnect-power.jpg", SelectedProgBoxSpec.ID.ToString()));
                    imgProgBoxConnect.Source = GetImageSource(string.Format("/ezFIT;component/images/accessories/cable-progbox-{0}-connect-power.jpg", SelectedProgBoxSpec.ID.ToString()));
                }
                else
                {
                    // With no selection, all four pictures are cleared instead of keeping the
                    // previous box's images.
                    imgProgBoxCable.Source = null;
                    imgProgBoxCableBack.Source = null;

                    imgProgBoxDisconnect.Source = null;
                    imgProgBoxConnect.Source = null;
                }
            }
        }

        private void lstProgBoxes_MouseDoubleClick(object sender, MouseButtonEventArgs e)
        {
            SelectedProgBoxSpec = (TProgBoxSpecification)lstProgBoxesHorz.SelectedItem;
        }

        private void lstHousings_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            // A cleared selection leaves SelectedHousingSpec and every picture at its previous
            // value.
            if (lstHousingsHorz.SelectedItem != null)
            {
                SelectedHousingSpec = (THousingSpecification)lstHousingsHorz.SelectedItem;

                // Also update other tabs in this wizard
                if (imgCableRequired != null && txtCableRequired != null)
                {
                    // The cable pictures use the enum name of the housing's programmer cable, and
                    // the main and preview images show the same left-side picture.
                    imgCableRequired.Source = GetImageSource(string.Format("/ezFIT;component/images/accessories/cable-prog-{0}-left.jpg", SelectedHousingSpec.ProgrammerCable.ToString()));
                    imgCableRequiredPreview.Source = GetImageSource(string.Format("/ezFIT;component/images/accessories/cable-prog-{0}-left.jpg", SelectedHousingSpec.ProgrammerCable.ToString()));

                    // The cable color comes from GetCableColor; for example, AIR_GRAY shows the
                    // localized black.
                    txtCableRequired.Text = GetCableColor(SelectedHousingSpec.ProgrammerCable);

                    // The port picture joins two enum names, housing ID and programming port, into
                    // housing-conn-<ID>-<port>.jpg.
                    imgHousingProgPort.Source = GetImageSource(string.Format("/ezFIT;component/images/accessories/housing-conn-{0}-{1}.jpg", SelectedHousingSpec.ID.ToString(), SelectedHousingSpec.HousingProgPort.ToString()));

                    txtHousingNotes.Text = SelectedHousingSpec.Notes;
                }
            }
        }

        private ImageSource GetImageSource(string aUriString)
        {
            // RelativeOrAbsolute accepts both the relative component paths built in this class and
            // full pack URIs.
            Uri resourceUri = new Uri(aUriString, UriKind.RelativeOrAbsolute);
            BitmapImage img = new BitmapImage(resourceUri);
            return img;
        }

        private string GetProgBoxCableImg(TProgBoxSpecification aProgBoxSpec)
        {
            string imgPath = "";
            // IDs not listed here take the picture named after the ID (the boxes of 025's list).
            switch (aProgBoxSpec.ID)
            {
                case TProgBoxID.SERIAL_USB:
                    imgPath = "/ezFIT;component/images/accessories/cable-progbox-serialusb.jpg";
                    break;
               
                // All four USB variants share one cable picture, while SERIAL_USB and SERIAL_BLUE
                // each have their own.
                case TProgBoxID.USB_EXP:
                case TProgBoxID.USB_NEW:
                case TProgBoxID.USB_REBRANDING:
                case TProgBoxID.USB_ZIGZAG:
                    imgPath = "/ezFIT;component/images/accessories/cable-progbox-usb.jpg";
                    break;


                case TProgBoxID.SERIAL_BLUE:
                    imgPath = "/ezFIT;component/images/accessories/cable-progbox-bluetooth.jpg";
                    break;

                default:
                    imgPath = string.Format("/ezFIT;component/images/accessories/cable-progbox-{0}.jpg", aProgBoxSpec.ID);
                    break;
            }
            return imgPath;
        }

        /// <summary>
        /// Maps a cable type to a lowercase picture name: AIR_GRAYPILL gives cable-graypill.png,
        /// AIR_GRAY gives cable-black.png, and AIR or any other value gives cable-gray.png. It
        /// returns a relative component path, not the full pack URI that TCableImgPathConverter
        /// returns.
        /// </summary>
        private string GetCableImg(TProgrammerCableType aProgCableType)
        {
            string strHousingConnection;

            switch (aProgCableType)
            {
                case TProgrammerCableType.AIR_GRAY:
                    strHousingConnection = "Black";
                    break;
                case TProgrammerCableType.AIR_BLACKPILL:
                    strHousingConnection = "Blackpill";
                    break;
                case TProgrammerCableType.AIR_GRAYPILL:
                    strHousingConnection = "Graypill";
                    break;
                case TProgrammerCableType.AIR:
                default:
                    strHousingConnection = "Gray";
                    break;
            }

            return "/ezFIT;component/images/accessories/cable-" + strHousingConnection.ToLower() + ".png";
        }

        /// <summary>
        /// Sorts cable types into two localized color names: AIR_BLACKPILL and AIR_GRAY are black,
        /// while AIR, AIR_GRAYPILL and anything else are gray.
        /// </summary>
        private string GetCableColor(TProgrammerCableType aProgCableType)
        {
            string strHousingConnection;

            switch (aProgCableType)
            {
                case TProgrammerCableType.AIR_BLACKPILL:
                case TProgrammerCableType.AIR_GRAY:
                    strHousingConnection = JALTENIX.App.Localization.Resources.rsColorBlack;
                    break;
                case TProgrammerCableType.AIR:
                case TProgrammerCableType.AIR_GRAYPILL:
                default:
                    strHousingConnection = JALTENIX.App.Localization.Resources.rsColorGray;
                    break;
            }
            return strHousingConnection;
        }

        private void lstHousings_MouseDoubleClick(object sender, MouseButtonEventArgs e)
        {
            SelectedHousingSpec = (THousingSpecification)lstHousingsHorz.SelectedItem;
        }

        private void btnCheckDevManager_Click(object sender, RoutedEventArgs e)
        {
            // devmgmt.msc is on LaunchApp's list of system tools, so it is started by name with no
            // file check and with empty arguments.
            LaunchApp("Hardware Device Manager", "devmgmt.msc");
        }

        /// <summary>
        /// Returns true only when TSystemUtils.LaunchExternalApp returns without throwing; every
        /// other path shows a message box and returns false. Tool names are compared trimmed and
        /// lowercased, but lApp keeps the caller's original spelling.
        /// </summary>
        private bool LaunchApp(string AppTitle, string AppExeFile, string AppArgs = "", String AppWorkDir = "")
        {
            bool lAppLaunched = false;
            // Tools that are not on the system list are looked up in the folder of the running
            // executable, taken from the Windows Forms application path.
            string lAppDir = System.IO.Path.GetDirectoryName(System.Windows.Forms.Application.ExecutablePath);

            string lApp = String.Empty;

            if ((AppExeFile.ToLower().Trim() == "explorer.exe")
                || (AppExeFile.ToLower().Trim() == "notepad.exe")
                || (AppExeFile.ToLower().Trim() == "hh.exe")
                || (AppExeFile.ToLower().Trim() == "control.exe")
                || (AppExeFile.ToLower().Trim() == "services.msc")
                || (AppExeFile.ToLower().Trim() == "devmgmt.msc")
                || (AppExeFile.ToLower().Trim() == "sysdm.cpl")
                || (AppExeFile.ToLower().Trim() == "start"))
            {
                //\ These tools are launched via the system itself
                //\ It is not necessary (although still possible) to provide the full path
                lApp = AppExeFile;
            }
            else
            {
                //\ This tool is launched from the folder of the ezFIT executable
                //\ Call Path.Combine to build the full path
                if (File.Exists(Path.Combine(lAppDir, AppExeFile)))
                {
                    // If no file exists at the combined path, lApp stays empty and the not-found
                    // message is shown below.
                    lApp = Path.Combine(lAppDir, AppExeFile);
                }
            }

            if (lApp == String.Empty)
            {
                //\ If the app string is empty, we were unable to build the full path to the executable
                System.Windows.MessageBox.Show(JALTENIX.App.Localization.Resources.rsThisToolWasNotFound, JALTENIX.App.Localization.Resources.rsLaunchApplication, MessageBoxButton.OK, MessageBoxImage.Asterisk);
            }
            else if ((lApp.ToLower().Trim() == "explorer.exe") && (!File.Exists(AppArgs) && !System.IO.Directory.Exists(AppArgs)))
            {
                //\ If the provided file or folder for explorer to open is not found, display an error
                System.Windows.MessageBox.Show(String.Format("{0}: {1}", JALTENIX.App.Localization.Resources.rsPathNotFound, AppArgs), JALTENIX.App.Localization.Resources.rsLaunchApplication, MessageBoxButton.OK, MessageBoxImage.Asterisk);
            }
            else if (((lApp.ToLower().Trim() == "notepad.exe") || (lApp.ToLower().Trim() == "hh.exe")) && (!File.Exists(AppArgs)))
            {
                //\ If the provided file for notepad to open is not found, display an error
                System.Windows.MessageBox.Show(String.Format("{0}: {1}", JALTENIX.App.Localization.Resources.rsPathNotFound, AppArgs), JALTENIX.App.Localization.Resources.rsLaunchApplication, MessageBoxButton.OK, MessageBoxImage.Asterisk);
            }
            else
            {
                try
                {
                    // Explorer reaches this point only with an existing file or folder in AppArgs,
                    // and notepad or hh only with an existing file.
                    TSystemUtils.LaunchExternalApp(lApp, AppArgs, AppWorkDir);
                    lAppLaunched = true;
                }
                catch (System.Exception lException)
                {
                    // A launch exception is shown with its type name and message instead of
                    // passing to the caller.
                    System.Windows.MessageBox.Show(String.Format("Launch App exception {0}: {1}", lException.GetType().FullName, lException.Message), JALTENIX.App.Localization.Resources.rsLaunchApplication, MessageBoxButton.OK, MessageBoxImage.Asterisk);
                    lAppLaunched = false;
                }
            }

            return lAppLaunched;
        }

        /// <summary>
        /// Keeps the current spec and changes only its interface type, unless the spec is null or
        /// DECIBELS is passed. In those cases a new spec set to Simulation replaces it, so DECIBELS
        /// always ends up as Simulation.
        /// </summary>
        public void SetProgBoxInterface(TProgInterfaceType aProgInterface)
        {
            if (this.SelectedProgBoxSpec != null && aProgInterface != TProgInterfaceType.DECIBELS)
            {
                this.SelectedProgBoxSpec.ProgInterfaceType = aProgInterface;
            }
            else
            {
                this.SelectedProgBoxSpec = new TProgBoxSpecification();
                this.SelectedProgBoxSpec.ProgInterfaceType = TProgInterfaceType.Simulation;
            }
        }
    }
}
