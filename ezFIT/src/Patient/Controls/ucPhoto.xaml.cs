using JALTENIX.App.Tools;
using Microsoft.Win32;
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using System.Windows.Media.Imaging;
using System.Windows.Media.TextFormatting;
using System.Windows.Shapes;
using System.Windows.Xps.Packaging;

namespace ezFIT.Patient.Controls
{
  /// <summary>
  /// Interaction logic for UcPhoto.xaml
  /// </summary>
  public partial class ucPhoto : UserControl
  {
    #region Public Properties

    /// <summary>
    /// Holds "actLoadPhoto" or "actCancel" once a button is clicked. It stays null if the window is
    /// closed some other way.
    /// </summary>
    public string SelectedAction { get; set; }

    #endregion


    #region Construction / Destruction

    /// <summary>
    /// Constructor
    /// </summary>
    public ucPhoto()
    {
      InitializeComponent();
    }

    #endregion

    #region Private methods

    /// <summary>
    /// Close this control's parent window
    /// </summary>
    /// <param name="e"></param>
    private static void CloseParentWindow(RoutedEventArgs e)
    {
      // Close this control's parent window
      var window = TWpfUtils.FindAncestor<Window>(((DependencyObject)e.OriginalSource));
      // There is no window to close when the control is not hosted in a Window.
      if (window != null)
      {
        window.Close();
      }
    }

    #endregion


    #region Event Handlers

    /// <summary>
    /// Event handler for Load Photo button click
    /// </summary>
    /// <param name="sender">Object associated with event</param>
    /// <param name="e">Routed Event Arguments</param>
    private void btnLoadPhoto_Click(object sender, RoutedEventArgs e)
    {
      // The action is set before the window closes so the caller can read it afterwards.
      SelectedAction = "actLoadPhoto";
      CloseParentWindow(e);
    }

    /// <summary>
    /// Event handler for Cancel button click
    /// </summary>
    /// <param name="sender">Object associated with event</param>
    /// <param name="e">Routed Event Arguments</param>
    private void btnCancel_Click(object sender, RoutedEventArgs e)
    {
      SelectedAction = "actCancel";
      CloseParentWindow(e);
    }

    /// <summary>
    /// Event handler for ComboBox SelectionChanged event
    /// </summary>
    /// <param name="sender">Object associated with event</param>
    /// <param name="e">Routed Event Arguments</param>
    private void cbxGenericPhotoSrc_SelectionChanged(object sender, SelectionChangedEventArgs e)
    {
      // Setting IsChecked on a radio button that is already checked raises no Checked event, so
      // the handler is called directly to refresh the preview. Otherwise, checking the button
      // raises Checked, which loads it.
      if (rdoGenericSrc.IsChecked == true)
      {
        rdoGenericSrc_Checked(sender, e);
      }
      else
      {
        rdoGenericSrc.IsChecked = true;
      }
    }

    /// <summary>
    /// Event handler for Browse (Computer) button click event
    /// </summary>
    /// <param name="sender">Object associated with event</param>
    /// <param name="e">Routed Event Arguments</param>
    private void btnBrowseComputerSrc_Click(object sender, RoutedEventArgs e)
    {
      Microsoft.Win32.OpenFileDialog dlg = new Microsoft.Win32.OpenFileDialog();
      dlg.Title = "Select a photo";
      dlg.CheckFileExists = true;
      dlg.InitialDirectory = System.IO.Path.GetDirectoryName(System.Windows.Forms.Application.ExecutablePath);
      dlg.DefaultExt = ".jpg";
      dlg.Filter = "Image files (bmp,jpg,jpeg,jpe,png)|*.bmp;*.jpg;*.jpeg;*.jpe;*.png|Bitmap files (bmp)|*.bmp|JPEG files (jpg, jpeg, jpe)|*.jpg|Portable Network Graphics files (png)|*.png"; 
      Nullable<bool> result = dlg.ShowDialog();

      // ShowDialog returns false or null on cancel, which leaves the text and preview unchanged.
      if (result == true)
      {
        string filename = dlg.FileName;
        txtComputerSrc.Text = filename;
        // The chosen file name is stored before the Checked handler runs, because that handler
        // reads txtComputerSrc.Text.
        if (rdoComputerSrc.IsChecked == true)
        {
          rdoComputerSrc_Checked(sender, e);
        }
        else
        {
          rdoComputerSrc.IsChecked = true;
        }
      }
    }

    /// <summary>
    /// Event handler for Browse (Web) button click event
    /// </summary>
    /// <param name="sender">Object associated with event</param>
    /// <param name="e">Routed Event Arguments</param>
    private void btnBrowseWebSrc_Click(object sender, RoutedEventArgs e)
    {
      // There is no dialog for the web source. This only reloads the preview from the address
      // typed in txtWebSrc, with the same checked/unchecked split as the generic source.
      if (rdoWebSrc.IsChecked == true)
      {
        rdoWebSrc_Checked(sender, e);
      }
      else
      {
        rdoWebSrc.IsChecked = true;
      }
    }

    /// <summary>
    /// Event handler for Checked event 
    /// </summary>
    /// <param name="sender">Object associated with event</param>
    /// <param name="e">Routed Event Arguments</param>
    private void rdoGenericSrc_Checked(object sender, RoutedEventArgs e)
    {
      // If ComboBox is loaded
      if (cbxGenericPhotoSrc != null)
      {
        string imageFile = "";

        // Only index 1 picks the female picture. Every other index, including -1 for no selection,
        // falls back to the male one.
        switch (cbxGenericPhotoSrc.SelectedIndex)
        {
          case 1:
            imageFile = "/ezFIT;component/images/icons/icon-patient-Female.png";
            break;
          default:
            imageFile = "/ezFIT;component/images/icons/icon-patient-Male.png";
            break;
        }
        imgPhoto.Source = LoadImageFromFile(imageFile);
      }
    }

    /// <summary>
    /// Event handler for Checked event 
    /// </summary>
    /// <param name="sender">Object associated with event</param>
    /// <param name="e">Routed Event Arguments</param>
    private void rdoComputerSrc_Checked(object sender, RoutedEventArgs e)
    {
      // Load Computer Source Image
      imgPhoto.Source = LoadImageFromFile(txtComputerSrc.Text);
    }

    /// <summary>
    /// Event handler for Checked event 
    /// </summary>
    /// <param name="sender">Object associated with event</param>
    /// <param name="e">Routed Event Arguments</param>
    private void rdoWebSrc_Checked(object sender, RoutedEventArgs e)
    {
      // Load Web Image
      imgPhoto.Source = LoadImageFromFile(txtWebSrc.Text);
    }

    #endregion

    private ImageSource LoadImageFromFile(string aFilename)
    {
      Image img = new Image();
      BitmapImage bmp = new BitmapImage();

      try
      {
        bmp.BeginInit();
        // RelativeOrAbsolute lets one method take the relative pack paths of the generic images as
        // well as absolute file paths and web addresses.
        bmp.UriSource = new Uri(aFilename, UriKind.RelativeOrAbsolute);
        bmp.EndInit();
      }
      catch (Exception)
      {
        // An address or file that cannot be loaded leaves the preview empty.
        return null;
      }

      img.Source = bmp;
      img.Stretch = System.Windows.Media.Stretch.Uniform;

      return bmp;
    }

  }
}
