/*
 * Drives a patient contact form. On load it sets required-field borders, focuses the first name,
 * and shows or hides the prefix and initial fields and picks phone masks from the configured
 * country. Required fields are the first name, last name and the three birth date parts, found by
 * substrings of their control names. ValidateControl paints their template border red when empty
 * and dark gray when filled. Text changes mark the bound view model's patient as being edited,
 * except for two change patterns that are skipped, and then re-validate required fields.
 */
using System;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;


namespace ezFIT.Patient.Controls
{
    /// <summary>
    /// Interaction logic for ucPatientContact.xaml
    /// </summary>
    public partial class ucPatientContact : UserControl
    {
        /// <summary>
        /// Bubbling routed event, so an enclosing panel can handle a close request from this
        /// control.
        /// </summary>
        public static readonly RoutedEvent ClosePanelEvent = EventManager.RegisterRoutedEvent("ClosePanel", RoutingStrategy.Bubble, typeof(RoutedEventHandler), typeof(ucPatientContact));

        public event RoutedEventHandler ClosePanel
        {
            add { AddHandler(ClosePanelEvent, value); }
            remove { this.RemoveHandler(ClosePanelEvent, value); }
        }

        public ucPatientContact()
        {
            InitializeComponent();
        }

        private void UserControl_Loaded(object sender, RoutedEventArgs e)
        {
            // Each required field is re-validated here, so a freshly loaded record shows empty
            // required fields in red and filled ones in dark gray.
            ResetRequiredFieldErrors();
            txtFirstName.Focus();

            // The setting is matched by substring, so any value containing Korea, KOR or PRK takes
            // the first branch and every other value takes the second.
            string country = JALTENIX.App.Tools.TAppSettings.GetValueFromReadWriteConfigFile("Country", "ezFIT");
            // change mask for Korean
            if (country.Contains("Korea") || country.Contains("KOR") || country.Contains("PRK"))
            {
                // The Korean layout hides the prefix and middle initial fields.
                lblPrefix.Visibility = System.Windows.Visibility.Collapsed;
                cbxPrefix.Visibility = System.Windows.Visibility.Collapsed;
                lblInitial.Visibility = System.Windows.Visibility.Collapsed;
                txtMiddleNameInitial.Visibility = System.Windows.Visibility.Collapsed;

                // This mask has a four-digit middle group, where the other branch uses three.
                txtPhoneHome.Mask = "(999) 9999-9999 9999 99999";
                txtPhoneWork.Mask = "(999) 9999-9999 9999 99999";
                txtPhoneMobile.Mask = "(999) 9999-9999 9999 99999";
            }
            else
            {
                // Visibility is set in both branches, so the result does not depend on what the
                // XAML or an earlier load left behind.
                lblPrefix.Visibility = System.Windows.Visibility.Visible;
                cbxPrefix.Visibility = System.Windows.Visibility.Visible;
                lblInitial.Visibility = System.Windows.Visibility.Visible;
                txtMiddleNameInitial.Visibility = System.Windows.Visibility.Visible;

                txtPhoneHome.Mask = "(999) 999-9999 99999 99999";
                txtPhoneWork.Mask = "(999) 999-9999 99999 99999";
                txtPhoneMobile.Mask = "(999) 999-9999 99999 99999";
            }
        }

        #region Input Validation

        /// <summary>
        /// Validation runs with errors suppressed, so entering an empty required box only reddens
        /// its border. SelectAll makes new typing replace the existing text.
        /// </summary>
        private void txtbox_GotFocus(object sender, RoutedEventArgs e)
        {
            ValidateControl(sender, false);
            ((TextBox)sender).SelectAll();
        }

        /// <summary>
        /// Determines whether specified control is a required field
        /// </summary>
        /// <param name="ControlName">Name of control (not display label)</param>
        /// <returns>True if control is a required field, False otherwise</returns>
        private bool IsRequiredField(string ControlName)
        {
            // Lower-casing makes the match ignore case. The birthdate substring covers the year,
            // month and day boxes alike, and only the name is checked, not the content.
            ControlName = ControlName.ToLower();
            return (ControlName.Contains("firstname") || ControlName.Contains("lastname") ||
                ControlName.Contains("birthdate"));
        }

        public void txtRequiredField_LostFocus(object sender, RoutedEventArgs e)
        {
            ValidateControl(sender, false);
        }

        /// <summary>
        /// With RaiseError true, an empty first name, last name or birth date part throws an
        /// ApplicationException, which the catch below shows in a message box. With it false only
        /// the border changes, and every call in this class passes false.
        /// </summary>
        private void ValidateControl(object sender, bool RaiseError = true)
        {
            // The sender is cast before the try, so this method expects a TextBox.
            if (IsRequiredField(((TextBox)sender).Name))
            {

                SolidColorBrush RedBrush = new SolidColorBrush(System.Windows.Media.Colors.Red);
                SolidColorBrush NormalBrush = new SolidColorBrush(System.Windows.Media.Colors.DarkGray);
                string ControlName = "";

                try
                {
                    if (sender is System.Windows.Controls.TextBox)
                    {
                        ControlName = ((System.Windows.Controls.TextBox)sender).Name.ToLower();
                        // The border is looked up by the name Border inside the control template,
                        // so the template must define an element with that name.
                        if (string.IsNullOrEmpty(((System.Windows.Controls.TextBox)sender).Text))
                        {
                            // Set border red
                            ((System.Windows.Controls.Border)((System.Windows.Controls.TextBox)sender).Template.FindName("Border", (System.Windows.Controls.TextBox)sender)).BorderBrush = RedBrush;
                            if (ControlName.Contains("firstname"))
                            {
                                if (RaiseError) { throw new ApplicationException(JALTENIX.App.Localization.Resources.rsPatientFirstNameIsRequired); }
                            }
                            else if (ControlName.Contains("lastname"))
                            {
                                if (RaiseError) { throw new ApplicationException(JALTENIX.App.Localization.Resources.rsPatientLastNameIsRequired); }
                            }
                            else if (ControlName.Contains("year") || ControlName.Contains("month") || ControlName.Contains("day"))
                            {
                                // Birth date parts are recognised by year, month or day in the
                                // lower-cased name; for example, txtbirthdatemonth contains month.
                                if (RaiseError) { throw new ApplicationException(JALTENIX.App.Localization.Resources.rsValidBirthDateIsRequired); }
                            }
                        }
                        else
                        {
                            System.Windows.Controls.TextBox sdr2 = (System.Windows.Controls.TextBox)sender;
                            System.Windows.Controls.Border brdr = (Border)sdr2.Template.FindName("Border", (System.Windows.Controls.TextBox)sdr2);

                            // Reset border to normal
                            if (brdr != null) brdr.BorderBrush = NormalBrush;
                        }
                    }
                }
                catch (Exception ex)
                {
                    // Any exception from the try, including the deliberate ones above, is shown
                    // only when RaiseError is true; otherwise it is swallowed.
                    if (RaiseError)
                    {
                        MessageBox.Show(string.Format("{0}", ex.Message));
                    }
                }
            }
        }

        /// <summary>
        /// Set focus to first missing required field in patient record
        /// </summary>
        public void SetFocusToMissingPatientRecordFields()
        {
            // Fields are checked in form order and only the first missing one gets focus. Because
            // of the trim, whitespace-only text counts as missing here, while ValidateControl
            // treats it as filled.
            if (this.txtFirstName.Text.Trim() == string.Empty)
            {
                this.txtFirstName.Focus();
            }
            else if (this.txtLastName.Text.Trim() == string.Empty)
            {
                this.txtLastName.Focus();
            }
            else if (this.txtBirthdateYear.Text.Trim() == string.Empty)
            {
                this.txtBirthdateYear.Focus();
            }
            else if (this.txtBirthdateMonth.Text.Trim() == string.Empty)
            {
                this.txtBirthdateMonth.Focus();
            }
            else if (this.txtBirthdateDay.Text.Trim() == string.Empty)
            {
                this.txtBirthdateDay.Focus();
            }
        }

        /// <summary>
        /// Reset all required fields to not error. Typically called when the entire 
        /// patient new or current profile is refreshed
        /// </summary>
        public void ResetRequiredFieldErrors()
        {
            // Each field is validated without raising errors. Filled fields return to dark gray,
            // while empty ones are painted red.
            ValidateControl(this.txtFirstName, false);
            ValidateControl(this.txtLastName, false);
            ValidateControl(this.txtBirthdateYear, false);
            ValidateControl(this.txtBirthdateMonth, false);
            ValidateControl(this.txtBirthdateDay, false);
        }

        private bool IsTextAllowed(string text)
        {
            // Only digits and control characters pass. An empty string passes, since TrueForAll is
            // true for an empty array, and Char.IsDigit also accepts non-ASCII decimal digits.
            return Array.TrueForAll(text.ToCharArray(), c => Char.IsDigit(c) || Char.IsControl(c));
        }

        private void PreviewTextInputHandler(object sender, System.Windows.Input.TextCompositionEventArgs e)
        {
            // Marking the event handled keeps rejected characters out of the text box.
            e.Handled = !IsTextAllowed(e.Text);
        }

        private void PastingHandler(object sender, DataObjectPastingEventArgs e)
        {
            // Non-text pastes are cancelled outright. A text paste is cancelled as a whole if any
            // character fails the check, so pasting 12a3 inserts nothing.
            if (e.DataObject.GetDataPresent(typeof(String)))
            {
                String text = (String)e.DataObject.GetData(typeof(String));
                if (!IsTextAllowed(text))
                {
                    e.CancelCommand();
                }
            }
            else
            {
                e.CancelCommand();
            }
        }

        private void Field_TextChanged(object sender, TextChangedEventArgs e)
        {
            // ignore event when date is cleared
            if (sender is Xceed.Wpf.Toolkit.MaskedTextBox)
            {
                Xceed.Wpf.Toolkit.MaskedTextBox tb1 = (Xceed.Wpf.Toolkit.MaskedTextBox)sender;

                if (tb1.Name.StartsWith("txtPhone"))
                {
                    // The literal is the 26-character blank phone mask. A single change that adds
                    // all 26 characters and leaves exactly that text returns early, so it neither
                    // marks the record edited nor validates.
                    if (e.Changes.Count == 1 && tb1.Text == "(   )    -                ")
                    {
                        foreach (TextChange change in e.Changes)
                        {
                            if (change.AddedLength == 26)
                                return;
                        };
                    }

                }
            }
            else if (sender is Xceed.Wpf.Toolkit.WatermarkTextBox)
            {
                Xceed.Wpf.Toolkit.WatermarkTextBox tb1 = (Xceed.Wpf.Toolkit.WatermarkTextBox)sender;

                if (tb1.Name.StartsWith("txtBirthdate"))
                {
                    // In the same way, a single one-character insertion that leaves a birth date
                    // box holding exactly 1 is skipped.
                    if (e.Changes.Count == 1 && tb1.Text == "1")
                    {
                        foreach (TextChange change in e.Changes)
                        {
                            if (change.AddedLength == 1)
                                return;
                        };
                    }

                }
            }

            // Every other change flags the patient as being edited. A non-null data context must
            // be a TAppViewModel, or the cast throws.
            if (this.DataContext != null)
            {
                ((JALTENIX.App.ViewModel.TAppViewModel)this.DataContext).Patient.RecordState = JALTENIX.Patient.PatientInfo.TOperationType.Edit;
            }

            // Validate fields that have input validation
            if (sender is TextBox)
            {
                // Only required fields are re-validated, which keeps their border colour in step
                // with the text as the user types.
                if (IsRequiredField(((TextBox)sender).Name))
                {
                    ValidateControl(sender, false);
                }
            }
        }

        #endregion
    }
}
