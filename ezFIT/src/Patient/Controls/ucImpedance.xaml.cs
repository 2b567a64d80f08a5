/*
 * A WPF user control that copies what the user types into impedance-test fields straight into the
 * view model when each field loses focus. Each handler works out what to update from the sending
 * control's Name: which substrings it contains, which side it is for, and for acoustic reflexes a
 * four-character frequency code. Values go into arrays indexed by (int)TSide on the TAppViewModel
 * held in DataContext. If DataContext is null, the handlers parse the input but store nothing.
 */
using System;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using JALTENIX.App.ViewModel;
using JALTENIX.Patient.PatientInfo;
using JALTENIX.Patient.AudiologicalInfo;
using JALTENIX.Fitting.Prescriptions;
using JALTENIX.App.Localization;
using JALTENIX.App.Types;


namespace ezFIT.Patient.Controls
{
    /// <summary>
    /// Interaction logic for ucImpedance.xaml
    /// </summary>
    public partial class ucImpedance : UserControl
    {
        #region Constructors and Event Handlers

        public ucImpedance()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Puts focus on the first contralateral reflex box once the control is loaded, so typing
        /// can start without a click.
        /// </summary>
        private void UserControl_Loaded(object sender, RoutedEventArgs e)
        {
            txtContralateralAcousticReflexes0250Left.Focus();
        }

        /// <summary>
        /// Selects the whole text on focus, so a new entry replaces the old value instead of being
        /// added to it.
        /// </summary>
        private void txtbox_GotFocus(object sender, RoutedEventArgs e)
        {
            ((TextBox)sender).SelectionStart = 0;
            ((TextBox)sender).SelectionLength = ((TextBox)sender).Text.Length;
        }

        /// <summary>
        /// Stores an acoustic reflex value. An empty box is saved as -11. When the text fails to
        /// parse, a message is shown and the -11 set beforehand is still written.
        /// </summary>
        private void txtImpedanceTest_LostFocus(object sender, RoutedEventArgs e)
        {
            string Name = ((TextBox)sender).Name;

            bool isCon = Name.Contains("Contralateral");
            bool isIps = Name.Contains("Ipsilateral");
            bool isRedd = Name.Contains("REDD");
            // A name with neither "Left" nor "Right" counts as Left.
            TSide side = Name.Contains("Left") ? TSide.Left : Name.Contains("Right") ? TSide.Right : TSide.Left;

            string tstFreq;

            int testValue = -11;

            if (((TextBox)sender).Text.Trim() == "")
            {
                testValue = -11;
            }
            else
            {
                try
                {
                    testValue = int.Parse(((TextBox)sender).Text);
                }
                catch (FormatException)
                {
                    MessageBox.Show(string.Format(JALTENIX.App.Localization.Resources.rsUnableToConvertXToValue, ((TextBox)sender).Text)); ;
                }
                catch (OverflowException)
                {
                    MessageBox.Show(string.Format(JALTENIX.App.Localization.Resources.rsUnableToConvertXToValue, ((TextBox)sender).Text)); ;
                }
            }

            // Takes the four characters right after the prefix, so
            // "txtContralateralAcousticReflexes0250Left" gives "0250". Any name without
            // "Contralateral" is cut using the ipsilateral prefix length.
            if (isCon) tstFreq = Name.Substring("txtContralateralAcousticReflexes".Length, 4);
            else tstFreq = Name.Substring("txtIpsilateralAcousticReflexes".Length, 4);

            // "0250" becomes "Freq0250", and its enum value is the index into the stimulus array.
            // Enum.Parse throws ArgumentException if no TFreq10 member has that name.
            TFreq10 freq = (TFreq10)Enum.Parse(typeof(TFreq10), "Freq" + tstFreq);

            if (DataContext != null)
            {
                TAudiogram[] testItem = ((TAppViewModel)DataContext).Audiometry.RealEarToCouplerDiff;

                if (isCon) testItem = ((TAppViewModel)DataContext).Audiometry.ImpedanceTest.ContralateralAcousticReflexes;
                else testItem = ((TAppViewModel)DataContext).Audiometry.ImpedanceTest.IpsilateralAcousticReflexes;

                // Overwrites one frequency for one side of the chosen reflex array, for example
                // the left row at the Freq0250 index.
                testItem[(int)side].StimulusUninterpolated[(Int32)freq] = testValue;
            }

        }

        /// <summary>
        /// Handles both text boxes and combo boxes for tympanometry. Numeric text is parsed, a
        /// combo box gives its SelectedIndex, and an empty text box gives 0.
        /// </summary>
        private void txtTympanometry_LostFocus(object sender, RoutedEventArgs e)
        {
            string Name = "";

            if (sender is ComboBox)
            {
                Name = ((ComboBox)sender).Name;
            }
            else
            {
                Name = ((TextBox)sender).Name;
            }
            // A failed parse shows a message and leaves this 0 in place, so 0 is what gets stored.
            int testValue = 0;

            if (!(sender is ComboBox) && ((TextBox)sender).Text.Trim() == "")
            {
                testValue = 0;
            }
            else
            {
                if (sender is ComboBox)
                {
                    // The index is used directly as the enum value for Type and ProbeToneFreq, so
                    // item order in the combo must match the enum order. With nothing selected,
                    // SelectedIndex is -1.
                    testValue = ((ComboBox)sender).SelectedIndex;
                }
                else
                {
                    try
                    {
                        testValue = int.Parse(((TextBox)sender).Text);
                    }
                    catch (FormatException)
                    {
                        MessageBox.Show(string.Format(JALTENIX.App.Localization.Resources.rsUnableToConvertXToValue, ((TextBox)sender).Text)); ;
                    }
                    catch (OverflowException)
                    {
                        MessageBox.Show(string.Format(JALTENIX.App.Localization.Resources.rsUnableToConvertXToValue, ((TextBox)sender).Text)); ;
                    }
                }
            }

            TSide side = Name.Contains("Left") ? TSide.Left : Name.Contains("Right") ? TSide.Right : TSide.Left;

            if (DataContext != null)
            {
                // The checks run in this order and the first substring found decides the field. A
                // name matching none of them updates nothing.
                if (Name.Contains("Type"))
                {
                    ((TAppViewModel)DataContext).Audiometry.ImpedanceTest.Tympanometry[(int)side].Type = (TTympanometryType)testValue;
                }
                else if (Name.Contains("PeakPressure"))
                {
                    ((TAppViewModel)DataContext).Audiometry.ImpedanceTest.Tympanometry[(int)side].PeakPressure = testValue;
                }
                else if (Name.Contains("EarCanalVolume"))
                {
                    ((TAppViewModel)DataContext).Audiometry.ImpedanceTest.Tympanometry[(int)side].EarCanalVolume = testValue;
                }
                else if (Name.Contains("StaticCompliance"))
                {
                    ((TAppViewModel)DataContext).Audiometry.ImpedanceTest.Tympanometry[(int)side].StaticCompliance = testValue;
                }
                else if (Name.Contains("PeakHeight"))
                {
                    ((TAppViewModel)DataContext).Audiometry.ImpedanceTest.Tympanometry[(int)side].PeakHeight = testValue;
                }
                else if (Name.Contains("Gradient"))
                {
                    ((TAppViewModel)DataContext).Audiometry.ImpedanceTest.Tympanometry[(int)side].Gradient = testValue;
                }
                else if (Name.Contains("ProbeToneFreq"))
                {
                    ((TAppViewModel)DataContext).Audiometry.ImpedanceTest.Tympanometry[(int)side].ProbeToneFrequency = (TTympanometryProbeToneFrequency)testValue;
                }

            }

        }

        /// <summary>
        /// Saves free-text notes. Names containing "SpeechTest" go to the audiometry notes, names
        /// containing "ImpedanceTest" go to the impedance test notes, and any other name is
        /// ignored.
        /// </summary>
        private void txtTestNotes_LostFocus(object sender, RoutedEventArgs e)
        {
            string Name = ((TextBox)sender).Name;

            if (DataContext != null)
            {
                if (Name.Contains("SpeechTest"))
                {
                    ((TAppViewModel)DataContext).Audiometry.Notes = ((TextBox)sender).Text;
                }
                else if (Name.Contains("ImpedanceTest"))
                {
                    ((TAppViewModel)DataContext).Audiometry.ImpedanceTest.Notes = ((TextBox)sender).Text;
                }
            }
        }
        #endregion
    }
}
