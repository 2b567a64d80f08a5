/*
 * A WPF control that turns numbers typed into audiogram text boxes into integer levels on the
 * audiometry data of a TAppViewModel held as DataContext. When a box loses focus, its handler
 * reads the frequency, ear side and masking flag from the box's Name, parses the text and stores
 * the value in the air-conduction, bone-conduction or uncomfortable-level arrays. Air and bone
 * stimulus changes then raise the side event and the any-side event. Masking and
 * uncomfortable-level changes only mark the audiometry as changed.
 */
using System;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using JALTENIX.App.ViewModel;
using JALTENIX.App.Localization;
using JALTENIX.App.Types;

namespace ezFIT.Patient.Controls
{
  using Resources = JALTENIX.App.Localization.Resources;

  /// <summary>
  /// Interaction logic for ucAudiogramInput.xaml
  /// </summary>
  public partial class ucAudiogramInput : UserControl
  {
    #region Events
    // Declare the delegate (if using non-generic pattern).
    public delegate void OnChangedAudiogramDataHandler(object sender, EventArgs e);
    // Declare the event.
    // triggered when any of the audiogram data in both screens changes
    public event OnChangedAudiogramDataHandler OnChangedAudiogramData;
    // Declare the event.
    // triggered when audiogram data for left screen changes
    public event OnChangedAudiogramDataHandler OnChangedAudiogramDataLeft;
    // Declare the event.
    // triggered when audiogram data for right screen changes
    public event OnChangedAudiogramDataHandler OnChangedAudiogramDataRight;

    protected void ChangedAudiogramDataAnySideEvent()
    {
      // The delegate is copied to a local first, so a handler removed between the null check and
      // the call cannot cause a null invocation.
      OnChangedAudiogramDataHandler handler = OnChangedAudiogramData;
      if (null != handler) handler(this, new EventArgs());
    }

    protected void ChangedAudiogramDataEvent(TSide aSide)
    {
      OnChangedAudiogramDataHandler handler = null;
      // A side other than Left or Right leaves the handler null, so no event is raised.
      switch (aSide)
      {
        case TSide.Left:
          handler = OnChangedAudiogramDataLeft;
          break;
        case TSide.Right:
          handler = OnChangedAudiogramDataRight;
          break;
      }
      if (null != handler) handler(this, new EventArgs());
    }
    #endregion

    public ucAudiogramInput()
    {
      InitializeComponent();
    }

    private void UserControl_Loaded(object sender, RoutedEventArgs e)
    {
      // Initial focus goes to the right-ear 250 air-conduction box.
      txtAC0250Right.Focus();
    }

    /// <summary>
    /// Selecting the whole text on focus means typing replaces the old value instead of adding to
    /// it.
    /// </summary>
    private void txtbox_GotFocus(object sender, RoutedEventArgs e)
    {
      (sender as TextBox).SelectionStart = 0;
      (sender as TextBox).SelectionLength = (sender as TextBox).Text.Length;
    }

    private void txtAC_LostFocus(object sender, RoutedEventArgs e)
    {
      string temp = (sender as TextBox).Name;
      // Box names hold the frequency in the four characters after the five-character prefix. For
      // example, txtAC0250Right gives "0250", which parses as TFreq10.Freq0250. A name without
      // "Left" counts as Right.
      string lVal = temp.Substring(5, 4);
      TFreq10 freq = (TFreq10)Enum.Parse(typeof(TFreq10), @"Freq" + lVal);
      bool isMasking = temp.Contains(@"Mask");
      TSide side = (temp.Contains(@"Left")) ? TSide.Left : TSide.Right;

      // -11 is the value stored for an empty box. A failed parse also leaves -11, which is still
      // written below after the message.
      int temp1 = -11;

      // Whitespace-only text counts as empty.
      if ((sender as TextBox).Text.Trim() == "")
      {
        temp1 = -11;
      }
      else
      {
        try
        {
          temp1 = int.Parse((sender as TextBox).Text);
        }
        catch (System.FormatException)
        {
          MessageBox.Show(string.Format(JALTENIX.App.Localization.Resources.rsUnableToConvertXToStimulusValue, (sender as TextBox).Text));
        }
        catch (System.OverflowException)
        {
          MessageBox.Show(string.Format(JALTENIX.App.Localization.Resources.rsUnableToConvertXToStimulusValue, (sender as TextBox).Text));
        }
      }

      // Without a DataContext, nothing is stored and no event fires. Otherwise the changed flag is
      // set before the value is written, for masking values too.
      if (null != DataContext)
      {
        (DataContext as TAppViewModel).SetAudiometryChanged();
        if (!isMasking)
        {
          (DataContext as TAppViewModel).Audiometry.Audiogram[(int)side].StimulusUninterpolated[(int)freq] = temp1;
          // The side-specific event fires before the any-side event.
          ChangedAudiogramDataEvent(side);
          // Masking values take the other branch, which stores the value but raises no events.
          ChangedAudiogramDataAnySideEvent();
        }
        else
        {
          (DataContext as TAppViewModel).Audiometry.Audiogram[(int)side].MaskingUninterpolated[(int)freq] = temp1;
        }
      }
    }

    private void txtBC_LostFocus(object sender, RoutedEventArgs e)
    {
      string temp = (sender as TextBox).Name;
      // Bone-conduction boxes use the same name layout as air-conduction boxes.
      string lVal = temp.Substring(5, 4);
      TFreq10 freq = (TFreq10)Enum.Parse(typeof(TFreq10), @"Freq" + lVal);
      bool isMasking = temp.Contains(@"Mask");
      TSide side = (temp.Contains(@"Left")) ? TSide.Left : TSide.Right;

      int temp1 = -11;

      if ((sender as TextBox).Text.Trim() == "")
      {
        temp1 = -11;
      }
      else
      {
        try
        {
          temp1 = int.Parse((sender as TextBox).Text);
        }
        catch (System.FormatException)
        {
          // Here the message depends on whether the box is a masking box.
          if (!isMasking)
          {
            MessageBox.Show(string.Format(JALTENIX.App.Localization.Resources.rsUnableToConvertXToStimulusValue, (sender as TextBox).Text));
          }
          else
          {
            MessageBox.Show(string.Format(JALTENIX.App.Localization.Resources.rsUnableToConvertXToMaskingValue, (sender as TextBox).Text));
          }
        }
        catch (System.OverflowException)
        {
          if (!isMasking)
          {
            MessageBox.Show(string.Format(JALTENIX.App.Localization.Resources.rsUnableToConvertXToStimulusValue, (sender as TextBox).Text));
          }
          else
          {
            MessageBox.Show(string.Format(JALTENIX.App.Localization.Resources.rsUnableToConvertXToMaskingValue, (sender as TextBox).Text));
          }
        }
      }

      if (null != DataContext)
      {
        (DataContext as TAppViewModel).SetAudiometryChanged();
        if (!isMasking)
        {
          (DataContext as TAppViewModel).Audiometry.BoneConductionAudiogram[(int)side].StimulusUninterpolated[(int)freq] = temp1;
          // This follows the same order as air conduction: the side event, then the any-side
          // event.
          ChangedAudiogramDataEvent(side);
          ChangedAudiogramDataAnySideEvent();
        }
        else
        {
          (DataContext as TAppViewModel).Audiometry.BoneConductionAudiogram[(int)side].MaskingUninterpolated[(int)freq] = temp1;
        }
      }
    }

    private void txtUCL_LostFocus(object sender, RoutedEventArgs e)
    {
      string temp = (sender as TextBox).Name;
      // The prefix here is six characters long, so the frequency starts at offset 6, as in
      // txtUCL0250Left.
      string lVal = temp.Substring(6, 4);
      TFreq10 freq = (TFreq10)Enum.Parse(typeof(TFreq10), @"Freq" + lVal);
      // No masking check is made, so uncomfortable-level values always go to the stimulus array.
      TSide side = (temp.Contains(@"Left")) ? TSide.Left : TSide.Right;

      int temp1 = -11;

      if ((sender as TextBox).Text.Trim() == "")
      {
        temp1 = -11;
      }
      else
      {
        try
        {
          temp1 = int.Parse((sender as TextBox).Text);
        }
        catch (System.FormatException)
        {
          MessageBox.Show(string.Format(JALTENIX.App.Localization.Resources.rsUnableToConvertXToStimulusValue, (sender as TextBox).Text));
        }
        catch (System.OverflowException)
        {
          MessageBox.Show(string.Format(JALTENIX.App.Localization.Resources.rsUnableToConvertXToStimulusValue, (sender as TextBox).Text));
        }
      }

      // The uncomfortable level is stored without raising either change event.
      if (null != DataContext)
      {
        (DataContext as TAppViewModel).SetAudiometryChanged();
        (DataContext as TAppViewModel).Audiometry.UncomfortableLevel[(int)side].StimulusUninterpolated[(int)freq] = temp1;
      }
    }
  } // end class
} // end namespace
