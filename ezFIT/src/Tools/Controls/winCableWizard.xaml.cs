/*
 * A WPF wizard window lets the user pick a product from a list and shows the programmer cable
 * colour, housing notes and cable and port images for it. On finish it raises OnFinished with the
 * programming interface type held in SelectedProgBoxSpec. Picking a product looks up its first
 * housing ID in a housing list built once per window, and that housing's cable and port values
 * form the image paths. When the data context is set, the product selection is reset to the first
 * item so the display fills in. SetProgBoxInterface may change the interface type that finishing
 * reports.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using System.Windows.Input;
using System.Windows.Media;
using System.Windows.Media.Imaging;
using JALTENIX.Products.Specifications;
using JALTENIX.App.ViewModel;
using JALTENIX.App.Types;

using JALTENIX.App.Customization;

namespace ezFIT.Tools.Controls
{
    public partial class winCableWizard : Window
    {
        /// <summary>
        /// Holds the interface type the Finish handler reports; the constructor starts it at
        /// EZprog.
        /// </summary>
        public TProgBoxSpecification SelectedProgBoxSpec { get; set; }
        public THousingSpecification SelectedHousingSpec { get; set; }
        public TProductSpecification SelectedProductSpec { get; set; }

        public event OnFinishedHandler OnFinished;
        public delegate void OnFinishedHandler(object sender, OnWizConnectionFinishedEventArgs e);
        /// <summary>
        /// Raises OnFinished only when a handler is attached, passing the given interface type in
        /// the event arguments.
        /// </summary>
        protected void OnFinishedEvent(TProgInterfaceType aProgIntf)
        {
            if (OnFinished != null)
                OnFinished(this, new OnWizConnectionFinishedEventArgs(aProgIntf));
        }

        /// <summary>
        /// Housing lookup for JALTENIX, built once per window.
        /// </summary>
        THousingSpecificationList _housings = new THousingSpecificationList(TCustomCompany.JALTENIX);

        //**********************************************************************
        public winCableWizard()
        {
            InitializeComponent();

            SelectedProgBoxSpec = new TProgBoxSpecification();
            SelectedProgBoxSpec.ProgInterfaceType = TProgInterfaceType.EZprog;

            THousingSpecification housingSpec = new THousingSpecification();
            housingSpec.ID = THousingID.HA_NOT_INSTALLED;

            TProductSpecification productSpec = new TProductSpecification();
            productSpec.ProductID = TProductID.PRODUCTID_NONE;
        }

        private void Window_DataContextChanged(object sender, DependencyPropertyChangedEventArgs e)
        {
            // A non-null DataContext of any type other than TAppViewModel makes the casts below
            // throw InvalidCastException.
            if (DataContext != null)
            {
                if (((TAppViewModel)DataContext).FittingVM.Fitting.ProgInterface.Type == TProgInterfaceType.Undefined ||
                    ((TAppViewModel)DataContext).FittingVM.Fitting.ProgInterface.Type == TProgInterfaceType.EZprog)
                {
                }
                else
                {
                }

                // Setting -1 first makes the move to 0 a real change even if item 0 was already
                // selected, so lstProducts_SelectionChanged runs and fills the display; its null
                // check covers the -1 step.
                lstProductsHorz.SelectedIndex = -1;
                lstProductsHorz.SelectedIndex = 0;

                SetDataBinding();
            }
        }

        //**********************************************************************
        private void SetDataBinding()
        {
            try
            {
            }
            catch (Exception exc)
            {
                MessageBox.Show(String.Format("SetDataBinding(): Failed to set data binding for winCableWizard control. \n\r\n\rException: {0}", exc));
            }
        }

        private void BindControl(object aDataContext, ListBox element, TProductSpecificationList data)
        {
            // The binding set below on DataContextProperty replaces this assigned value, so the
            // list ends up bound to data.
            element.DataContext = aDataContext;
            
            var binding         = new System.Windows.Data.Binding();
            binding.Mode        = BindingMode.OneWay;
            binding.Source      = data;                             // Reference to data

            element.SetBinding(FrameworkElement.DataContextProperty, binding);
        }

        private void wizConnectionTroubleshooting_PageChanged(object sender, RoutedEventArgs e)
        {
            if (wizConnectionTroubleshooting.CurrentPage == wizpageProductSelection)
            {
            }

            else if (wizConnectionTroubleshooting.CurrentPage == wizpageFinish)
            {
            }
        }

        private void wizConnectionTroubleshooting_Finish(object sender, RoutedEventArgs e)
        {
            OnFinishedEvent(SelectedProgBoxSpec.ProgInterfaceType);
        }
        
        private void lstProducts_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            if (lstProductsHorz.SelectedItem != null)
            {
                SelectedProductSpec = (TProductSpecification)lstProductsHorz.SelectedItem;
                // Only the first of the product's housing IDs is looked up.
                SelectedHousingSpec = _housings[SelectedProductSpec.HousingIDs[0]];

                // Skips the display update while either control is still null.
                if (imgCableRequired != null && txtCableRequired != null)
                {
                    // The colour comes from the product's ProgrammerCable, while the images below
                    // use the housing's ProgrammerCable.
                    txtCableRequired.Text = GetCableColor(SelectedProductSpec.ProgrammerCable);

                    // A failure in any step below leaves the later steps unapplied, so the notes
                    // come before the images.
                    try
                    {
                        txtHousingNotes.Text = SelectedHousingSpec.Notes;

                        // Example: a housing cable of ezSerialII yields
                        // /ezFIT;component/images/accessories/cable-prog-ezSerialII-left.jpg,
                        // since the enum's ToString gives its member name.
                        imgCableRequired.Source = GetImageSource(String.Format("/ezFIT;component/images/accessories/cable-prog-{0}-left.jpg",                              SelectedHousingSpec.ProgrammerCable.ToString()));
                        imgCableRequiredPreview.Source = GetImageSource(String.Format("/ezFIT;component/images/accessories/cable-prog-{0}-left.jpg",                     SelectedHousingSpec.ProgrammerCable.ToString()));
                        // The port image name joins the housing ID and its programming port as
                        // housing-conn-{ID}-{port}.jpg.
                        imgHousingProgPort.Source = GetImageSource(String.Format("/ezFIT;component/images/accessories/housing-conn-{0}-{1}.jpg", SelectedHousingSpec.ID.ToString(), SelectedHousingSpec.HousingProgPort.ToString()));
                    }
                    catch
                    {
                    }
                }
            }
        }

        private ImageSource GetImageSource(String aUriString)
        {
            // RelativeOrAbsolute lets the relative resource paths built above parse without a
            // scheme; BitmapImage then loads the image from that URI.
            Uri imgUri = new Uri(aUriString, UriKind.RelativeOrAbsolute);
            return new BitmapImage(imgUri);
        }

        /// <summary>
        /// Maps a cable type to a localized colour name: the three cables listed first give black,
        /// and every other value, the two Transcend cables included, gives gray.
        /// </summary>
        private String GetCableColor(TProgrammerCableType aProgCableType)
        {
            switch (aProgCableType)
            {
                case TProgrammerCableType.ezSerialII:
                case TProgrammerCableType.ezVenousShort:
                case TProgrammerCableType.ezUniversalExCoax:
                    return JALTENIX.App.Localization.Resources.rsColorBlack;

                case TProgrammerCableType.ezTranscendShort:
                case TProgrammerCableType.ezTranscendLong:
                default:
                    return JALTENIX.App.Localization.Resources.rsColorGray;
            }
        }

        private void lstProducts_MouseDoubleClick(object sender, MouseButtonEventArgs e)
        {
            // A null selection casts to null, so SelectedProductSpec can be set to null here.
            SelectedProductSpec = (TProductSpecification)lstProductsHorz.SelectedItem;
        }

        public void SetProgBoxInterface(TProgInterfaceType aProgInterface)
        {
            // A defined interface updates the existing spec in place; Undefined, or a null spec,
            // replaces it with a new spec set to PedPort.
            if (SelectedProgBoxSpec != null && aProgInterface != TProgInterfaceType.Undefined)
                SelectedProgBoxSpec.ProgInterfaceType = aProgInterface;
            else
            {
                SelectedProgBoxSpec = new TProgBoxSpecification();
                SelectedProgBoxSpec.ProgInterfaceType = TProgInterfaceType.PedPort;
            }
        }
    }
}
