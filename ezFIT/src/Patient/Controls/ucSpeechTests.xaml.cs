/*
 * Code-behind for a WPF user control whose text boxes feed speech-test, word-recognition,
 * speech-optimizer, real-ear and notes values into the Audiometry model of the TAppViewModel held
 * in DataContext. Each LostFocus handler finds its target from the sending box's Name: substrings
 * such as Left, Right, Mask, WithNoise, Tilt or a four-digit frequency pick the model object and
 * field, so renaming a box in XAML changes where its value is stored. The text is parsed as an
 * int, with empty text turned into a fixed default and unparsable text reported in a message box.
 * The view model is then flagged as changed and the field is written. The clear button blanks the
 * speech, word-recognition and real-ear boxes and resets the matching model data directly, because
 * setting Text does not raise LostFocus.
 */
using System;
using System.Linq;
using System.Windows.Controls;
using System.Windows;
using JALTENIX.App.Localization;
using JALTENIX.App.ViewModel;
using JALTENIX.Patient.AudiologicalInfo;
using JALTENIX.App.Types;

namespace ezFIT.Patient.Controls
{
	public partial class ucSpeechTests : UserControl
	{
		#region Initialization
		/// <summary>
		/// InitializeComponent loads the XAML and creates the named box fields used below, so none
		/// of them can be touched before this call.
		/// </summary>
		public ucSpeechTests()
		{
			this.InitializeComponent();
		}

		/// <summary>
		/// Focus is set on Loaded rather than in the constructor because a box cannot take keyboard
		/// focus until it is part of the visual tree.
		/// </summary>
		private void UserControl_Loaded(object sender, RoutedEventArgs e)
		{
			this.txtSRTLeft.Focus(); // Default focus on Left SRT.
		}

		/// <summary>
		/// Selects the whole text so that typing replaces the old value instead of inserting into
		/// it; for example, with "45" fully selected, typing 5 leaves "5". The sender is cast to
		/// TextBox, so this handler may only be attached to text boxes.
		/// </summary>
		private void txtbox_GotFocus(object sender, RoutedEventArgs e)
		{
			((TextBox)sender).SelectionStart = 0;
			((TextBox)sender).SelectionLength = ((TextBox)sender).Text.Length;
		}
		#endregion

		#region Speech Test


		/// <summary>
		/// Stores a speech reception threshold. For example, "txtSRTRightMask" contains Mask and
		/// Right, so the value goes to SpeechTestSRT.MaskRight, while "txtSRTBinaural" goes to
		/// SpeechTestSRT.Binaural.
		/// </summary>
		private void txtSpeechTestSRT_LostFocus(object sender, RoutedEventArgs e)
		{
			string name = ((TextBox)sender).Name; // Retrieve name.
			bool checkIfMask = name.Contains("Mask"); // True = Left/RightMask, False = Left/Right/Binaural
			int testResult = 0;
			// Left is tested before Right, so a name holding both counts as Left; a name holding
			// neither counts as Binaural.
			TSpeechTestSide side = name.Contains("Left") ? TSpeechTestSide.Left : name.Contains("Right") ? TSpeechTestSide.Right : TSpeechTestSide.Binaural;

			// Parsing empty text to integer will throw exception so we assign zero by default.
			if (((TextBox)sender).Text.Trim() == "")
			{
				// Empty or whitespace-only text stores 0 in the model.
				testResult = 0;
			}
			else
			{
				try
				{
					// int.Parse accepts surrounding whitespace and a sign; "12.5" raises
					// FormatException and "99999999999" raises OverflowException. After either
					// message testResult keeps its 0 and execution goes on, so 0 is still written
					// to the model.
					testResult = int.Parse(((TextBox)sender).Text); // Retrieve result.
				}
				catch (OverflowException)
				{
					MessageBox.Show(string.Format(JALTENIX.App.Localization.Resources.rsUnableToConvertXToValue, ((TextBox)sender).Text));
				}
				catch (FormatException)
				{
					MessageBox.Show(string.Format(JALTENIX.App.Localization.Resources.rsUnableToConvertXToValue, ((TextBox)sender).Text));
				}
			}
			// Without a DataContext the parsed value is dropped. The cast throws if DataContext
			// holds another type, and the changed flag is set on every focus loss, even when the
			// value is the same.
			if (this.DataContext != null)
			{
				((TAppViewModel)this.DataContext).SetAudiometryChanged();
				// Speech Test.
				if (!checkIfMask)
				{
					switch (side)
					{
						case TSpeechTestSide.Left:
							((TAppViewModel)this.DataContext).Audiometry.SpeechTestSRT.Left = testResult; // Apply result to corresponding side model.
							break;
						case TSpeechTestSide.Right:
							((TAppViewModel)this.DataContext).Audiometry.SpeechTestSRT.Right = testResult;
							break;
						case TSpeechTestSide.Binaural:
							((TAppViewModel)this.DataContext).Audiometry.SpeechTestSRT.Binaural = testResult;
							break;
					}
				}
				else // Mask.
				{
					// The mask switch has no Binaural case, so a Mask name with neither side
					// writes nothing, though the model is already flagged changed.
					switch (side)
					{
						case TSpeechTestSide.Left:
							((TAppViewModel)this.DataContext).Audiometry.SpeechTestSRT.MaskLeft = testResult; // Apply result to corresponding side model.
							break;
						case TSpeechTestSide.Right:
							((TAppViewModel)this.DataContext).Audiometry.SpeechTestSRT.MaskRight = testResult;
							break;
					}
				}
			}
		}

		/// <summary>
		/// Same parse-and-route pattern as the SRT handler, writing into SpeechTestMCL; for
		/// example, "txtMCLLeft" sets SpeechTestMCL.Left.
		/// </summary>
		private void txtSpeechTestMCL_LostFocus(object sender, RoutedEventArgs e)
		{
			string name = ((TextBox)sender).Name;
			bool checkIfMask = name.Contains("Mask");
			int testResult = 0;
			TSpeechTestSide side = name.Contains("Left") ? TSpeechTestSide.Left : name.Contains("Right") ? TSpeechTestSide.Right : TSpeechTestSide.Binaural;

			if (((TextBox)sender).Text.Trim() == "")
			{
				testResult = 0;
			}
			else
			{
				try
				{
					testResult = int.Parse(((TextBox)sender).Text);
				}
				catch (OverflowException)
				{
					MessageBox.Show(string.Format(JALTENIX.App.Localization.Resources.rsUnableToConvertXToValue, ((TextBox)sender).Text));
				}
				catch (FormatException)
				{
					MessageBox.Show(string.Format(JALTENIX.App.Localization.Resources.rsUnableToConvertXToValue, ((TextBox)sender).Text));
				}
			}
			if (this.DataContext != null)
			{
				((TAppViewModel)this.DataContext).SetAudiometryChanged();
				// Speech Test.
				if (!checkIfMask)
				{
					switch (side)
					{
						case TSpeechTestSide.Left:
							((TAppViewModel)this.DataContext).Audiometry.SpeechTestMCL.Left = testResult;
							break;
						case TSpeechTestSide.Right:
							((TAppViewModel)this.DataContext).Audiometry.SpeechTestMCL.Right = testResult;
							break;
						case TSpeechTestSide.Binaural:
							((TAppViewModel)this.DataContext).Audiometry.SpeechTestMCL.Binaural = testResult;
							break;
					}
				}
				else // Mask.
				{
					switch (side)
					{
						case TSpeechTestSide.Left:
							((TAppViewModel)this.DataContext).Audiometry.SpeechTestMCL.MaskLeft = testResult;
							break;
						case TSpeechTestSide.Right:
							((TAppViewModel)this.DataContext).Audiometry.SpeechTestMCL.MaskRight = testResult;
							break;
					}
				}
			}
		}

		/// <summary>
		/// Same parse-and-route pattern again, writing into SpeechTestUCL; for example,
		/// "txtUCLBinaural" sets SpeechTestUCL.Binaural.
		/// </summary>
		private void txtSpeechTestUCL_LostFocus(object sender, RoutedEventArgs e)
		{
			string name = ((TextBox)sender).Name;
			bool checkIfMask = name.Contains("Mask");
			int testResult = 0;
			TSpeechTestSide side = name.Contains("Left") ? TSpeechTestSide.Left : name.Contains("Right") ? TSpeechTestSide.Right : TSpeechTestSide.Binaural;

			if (((TextBox)sender).Text.Trim() == "")
			{
				testResult = 0;
			}
			else
			{
				try
				{
					testResult = int.Parse(((TextBox)sender).Text);
				}
				catch (OverflowException)
				{
					MessageBox.Show(string.Format(JALTENIX.App.Localization.Resources.rsUnableToConvertXToValue, ((TextBox)sender).Text));
				}
				catch (FormatException)
				{
					MessageBox.Show(string.Format(JALTENIX.App.Localization.Resources.rsUnableToConvertXToValue, ((TextBox)sender).Text));
				}
			}
			if (this.DataContext != null)
			{
				((TAppViewModel)this.DataContext).SetAudiometryChanged();
				// Speech Test.
				if (!checkIfMask)
				{
					switch (side)
					{
						case TSpeechTestSide.Left:
							((TAppViewModel)this.DataContext).Audiometry.SpeechTestUCL.Left = testResult;
							break;
						case TSpeechTestSide.Right:
							((TAppViewModel)this.DataContext).Audiometry.SpeechTestUCL.Right = testResult;
							break;
						case TSpeechTestSide.Binaural:
							((TAppViewModel)this.DataContext).Audiometry.SpeechTestUCL.Binaural = testResult;
							break;
					}
				}
				else // Mask.
				{
					switch (side)
					{
						case TSpeechTestSide.Left:
							((TAppViewModel)this.DataContext).Audiometry.SpeechTestUCL.MaskLeft = testResult;
							break;
						case TSpeechTestSide.Right:
							((TAppViewModel)this.DataContext).Audiometry.SpeechTestUCL.MaskRight = testResult;
							break;
					}
				}
			}
		}

		/// <summary>
		/// The keyword flags are independent, so one box can set more than one field. For example,
		/// "txtWordRecognitionWithNoiseMaskLeft" selects the with-noise model and sets
		/// StimulusMaskLeft, while "txtWordRecognitionPercentRight" sets RecognitionPercentageRight
		/// on the plain model.
		/// </summary>
		private void txtWordRecognitionTest_LostFocus(object sender, RoutedEventArgs e)
		{
			string name = ((TextBox)sender).Name;
			bool checkIfRecognitionPercentage = name.Contains("Percent");
			bool checkIfStimulus = name.Contains("Stimulus");
			bool checkIfMask = name.Contains("Mask");
			bool checkIfWithNoise = name.Contains("WithNoise");
			TSpeechTestSide side = name.Contains("Left") ? TSpeechTestSide.Left : name.Contains("Right") ? TSpeechTestSide.Right : TSpeechTestSide.Binaural;
			int testResult = 0;

			if (((TextBox)sender).Text.Trim() == "")
			{
				testResult = 0;
			}
			else
			{
				try
				{
					testResult = int.Parse(((TextBox)sender).Text);
				}
				catch (OverflowException)
				{
					MessageBox.Show(string.Format(JALTENIX.App.Localization.Resources.rsUnableToConvertXToValue, ((TextBox)sender).Text));
				}
				catch (FormatException)
				{
					MessageBox.Show(string.Format(JALTENIX.App.Localization.Resources.rsUnableToConvertXToValue, ((TextBox)sender).Text));
				}
			}
			if (this.DataContext != null)
			{
				((TAppViewModel)this.DataContext).SetAudiometryChanged();
				// The plain word-recognition model is the default; a WithNoise name switches to
				// WordRecognitionTestWithNoise before the side switch.
				TWordRecognitionTest testModel = ((TAppViewModel)this.DataContext).Audiometry.WordRecognitionTest;
				if (checkIfWithNoise)
				{
					testModel = ((TAppViewModel)this.DataContext).Audiometry.WordRecognitionTestWithNoise;
				}

				switch (side)
				{
					case TSpeechTestSide.Left:
						if (checkIfRecognitionPercentage) testModel.RecognitionPercentageLeft = testResult;
						if (checkIfStimulus) testModel.StimulusLeft = testResult;
						if (checkIfMask) testModel.StimulusMaskLeft = testResult;
						break;
					case TSpeechTestSide.Right:
						if (checkIfRecognitionPercentage) testModel.RecognitionPercentageRight = testResult;
						if (checkIfStimulus) testModel.StimulusRight = testResult;
						if (checkIfMask) testModel.StimulusMaskRight = testResult;
						break;
					// The Binaural case ignores the Mask flag, so a binaural mask box writes
					// nothing.
					case TSpeechTestSide.Binaural:
						if (checkIfRecognitionPercentage) testModel.RecognitionPercentageBinaural = testResult;
						if (checkIfStimulus) testModel.StimulusBinaural = testResult;
						break;
				}
			}
		}

		/// <summary>
		/// The Bump model is the default and Tilt is checked before Gain. A name with both Tilt and
		/// Gain goes to Tilt, and a name with none of the three keywords still goes to Bump.
		/// </summary>
		private void txtSpeechOptimizerTest_LostFocus(object sender, RoutedEventArgs e)
		{
			string name = ((TextBox)sender).Name;
			bool checkIfBump = name.Contains("Bump");
			bool checkIfTilt = name.Contains("Tilt");
			bool checkIfGain = name.Contains("Gain");
			TSpeechTestSide side = name.Contains("Left") ? TSpeechTestSide.Left : name.Contains("Right") ? TSpeechTestSide.Right : TSpeechTestSide.Binaural;
			int testResult = 0;

			if (((TextBox)sender).Text.Trim() == "")
			{
				testResult = 0;
			}
			else
			{
				try
				{
					testResult = int.Parse(((TextBox)sender).Text);
				}
				catch (OverflowException)
				{
					MessageBox.Show(string.Format(JALTENIX.App.Localization.Resources.rsUnableToConvertXToValue, ((TextBox)sender).Text));
				}
				catch (FormatException)
				{
					MessageBox.Show(string.Format(JALTENIX.App.Localization.Resources.rsUnableToConvertXToValue, ((TextBox)sender).Text));
				}
			}
			if (this.DataContext != null)
			{
				((TAppViewModel)this.DataContext).SetAudiometryChanged();
				TSpeechTest testModel = ((TAppViewModel)this.DataContext).Audiometry.SpeechOptimizerBump;
				if (checkIfTilt)
				{
					testModel = ((TAppViewModel)this.DataContext).Audiometry.SpeechOptimizerTilt;
				}
				else if (checkIfGain)
				{
					testModel = ((TAppViewModel)this.DataContext).Audiometry.SpeechOptimizerGain;
				}

				switch (side)
				{
					case TSpeechTestSide.Left:
						testModel.Left = testResult;
						break;
					case TSpeechTestSide.Right:
						testModel.Right = testResult;
						break;
					case TSpeechTestSide.Binaural:
						testModel.Binaural = testResult;
						break;
				}
			}
		}

		/// <summary>
		/// Writes one frequency point of a real-ear curve. RECD is the default target; REUG or REDD
		/// in the name switches the array.
		/// </summary>
		private void txtRealEar_LostFocus(object sender, RoutedEventArgs e)
		{
			string name = ((TextBox)sender).Name;
			bool checkIfRECD = name.Contains("RECD");
			bool checkIfREUG = name.Contains("REUG");
			bool checkIfREDD = name.Contains("REDD");
			// A name with neither Left nor Right falls back to Left here rather than Binaural,
			// because the value indexes a per-side array.
			TSide side = name.Contains("Left") ? TSide.Left : name.Contains("Right") ? TSide.Right : TSide.Left;
			// The frequency is cut from a fixed position. For example, "txtRECD0250Left" gives
			// "0250" and then "Freq0250". The name must keep a three-letter prefix, a four-letter
			// measurement code and a zero-padded four-digit frequency. A shorter name throws
			// ArgumentOutOfRangeException, and a string that is not a TFreq10 member makes
			// Enum.Parse throw ArgumentException.
			string strFreq = name.Substring(7, 4); // Retrieve frequency from name.
			TFreq10 freq = (TFreq10)Enum.Parse(typeof(TFreq10), "Freq" + strFreq); // Convert frequency string to enum value.
			// Unlike the other handlers, empty or unparsable text stores -11 instead of 0.
			int testResult = -11;

			// Parsing empty text to integer will throw exception so we assign the invalid marker by default.
			if (((TextBox)sender).Text.Trim() == "")
			{
				testResult = -11;
			}
			else
			{
				try
				{
					testResult = int.Parse(((TextBox)sender).Text);
				}
				catch (OverflowException)
				{
					MessageBox.Show(string.Format(JALTENIX.App.Localization.Resources.rsUnableToConvertXToValue, ((TextBox)sender).Text));
				}
				catch (FormatException)
				{
					MessageBox.Show(string.Format(JALTENIX.App.Localization.Resources.rsUnableToConvertXToValue, ((TextBox)sender).Text));
				}
			}
			if (this.DataContext != null)
			{
				((TAppViewModel)this.DataContext).SetAudiometryChanged();
				TAudiogram[] ear = ((TAppViewModel)this.DataContext).Audiometry.RealEarToCouplerDiff;
				if (checkIfREUG)
				{
					ear = ((TAppViewModel)this.DataContext).Audiometry.RealEarUnaidedGain;
				}
				else if (checkIfREDD)
				{
					ear = ((TAppViewModel)this.DataContext).Audiometry.RealEarToDialDiff;
				}
				// Both enum values are used as array indexes: side selects the audiogram and freq
				// selects the StimulusUninterpolated entry, so their numeric values must match the
				// array layout.
				ear[(int)side].StimulusUninterpolated[(int)freq] = testResult; // Apply result to corresponding frequency and side model.
			}
		}

		/// <summary>
		/// Notes are stored as raw text with no parsing. SpeechTest names go to Audiometry.Notes
		/// and ImpedanceTest names go to ImpedanceTest.Notes; any other name stores nothing but
		/// still flags the model as changed.
		/// </summary>
		private void txtTestNotes_LostFocus(object sender, RoutedEventArgs e)
		{
			string name = ((TextBox)sender).Name;
			if (this.DataContext != null)
			{
				((TAppViewModel)this.DataContext).SetAudiometryChanged();
				if (name.Contains("SpeechTest"))
				{
					((TAppViewModel)this.DataContext).Audiometry.Notes = ((TextBox)sender).Text;
				}
				else if (name.Contains("ImpedanceTest"))
				{
					((TAppViewModel)this.DataContext).Audiometry.ImpedanceTest.Notes = ((TextBox)sender).Text;
				}
			}
		}

		/// <summary>
		/// Resets the speech-test and real-ear entries on screen and in the model. The notes boxes
		/// are not touched here.
		/// </summary>
		private void btnClearSpeechTests_Click(object sender, RoutedEventArgs e)
		{
			// Setting Text does not raise LostFocus, so the handlers above do not run for these
			// boxes; the model is reset separately below.
			this.txtSRTLeft.Text = ""; this.txtSRTLeftMask.Text = ""; this.txtSRTRight.Text = ""; this.txtSRTRightMask.Text = ""; this.txtSRTBinaural.Text = "";
			this.txtMCLLeft.Text = ""; this.txtMCLRight.Text = ""; this.txtMCLBinaural.Text = "";
			this.txtUCLLeft.Text = ""; this.txtUCLRight.Text = ""; this.txtUCLBinaural.Text = "";
			this.txtWordRecognitionPercentLeft.Text = ""; this.txtWordRecognitionStimulusLeft.Text = ""; this.txtWordRecognitionMaskLeft.Text = ""; this.txtWordRecognitionPercentRight.Text = ""; this.txtWordRecognitionStimulusRight.Text = ""; this.txtWordRecognitionMaskRight.Text = ""; this.txtWordRecognitionPercentBinaural.Text = ""; this.txtWordRecognitionStimulusBinaural.Text = "";
			this.txtWordRecognitionWithNoisePercentLeft.Text = ""; this.txtWordRecognitionWithNoiseStimulusLeft.Text = ""; this.txtWordRecognitionWithNoiseMaskLeft.Text = ""; this.txtWordRecognitionWithNoisePercentRight.Text = ""; this.txtWordRecognitionWithNoiseStimulusRight.Text = ""; this.txtWordRecognitionWithNoiseMaskRight.Text = ""; this.txtWordRecognitionWithNoisePercentBinaural.Text = ""; this.txtWordRecognitionWithNoiseStimulusBinaural.Text = "";
			this.txtRECD0250Left.Text = ""; this.txtRECD0500Left.Text = ""; this.txtRECD0750Left.Text = ""; this.txtRECD1000Left.Text = ""; this.txtRECD1500Left.Text = ""; this.txtRECD2000Left.Text = ""; this.txtRECD3000Left.Text = ""; this.txtRECD4000Left.Text = ""; this.txtRECD6000Left.Text = ""; this.txtRECD8000Left.Text = ""; this.txtRECD0250Right.Text = ""; this.txtRECD0500Right.Text = ""; this.txtRECD0750Right.Text = ""; this.txtRECD1000Right.Text = ""; this.txtRECD1500Right.Text = ""; this.txtRECD2000Right.Text = ""; this.txtRECD3000Right.Text = ""; this.txtRECD4000Right.Text = ""; this.txtRECD6000Right.Text = ""; this.txtRECD8000Right.Text = "";
			this.txtREUG0250Left.Text = ""; this.txtREUG0500Left.Text = ""; this.txtREUG0750Left.Text = ""; this.txtREUG1000Left.Text = ""; this.txtREUG1500Left.Text = ""; this.txtREUG2000Left.Text = ""; this.txtREUG3000Left.Text = ""; this.txtREUG4000Left.Text = ""; this.txtREUG6000Left.Text = ""; this.txtREUG8000Left.Text = ""; this.txtREUG0250Right.Text = ""; this.txtREUG0500Right.Text = ""; this.txtREUG0750Right.Text = ""; this.txtREUG1000Right.Text = ""; this.txtREUG1500Right.Text = ""; this.txtREUG2000Right.Text = ""; this.txtREUG3000Right.Text = ""; this.txtREUG4000Right.Text = ""; this.txtREUG6000Right.Text = ""; this.txtREUG8000Right.Text = "";
			this.txtREDD0250Left.Text = ""; this.txtREDD0500Left.Text = ""; this.txtREDD0750Left.Text = ""; this.txtREDD1000Left.Text = ""; this.txtREDD1500Left.Text = ""; this.txtREDD2000Left.Text = ""; this.txtREDD3000Left.Text = ""; this.txtREDD4000Left.Text = ""; this.txtREDD6000Left.Text = ""; this.txtREDD8000Left.Text = "";
			this.txtREDD0250Right.Text = ""; this.txtREDD0500Right.Text = ""; this.txtREDD0750Right.Text = ""; this.txtREDD1000Right.Text = ""; this.txtREDD1500Right.Text = ""; this.txtREDD2000Right.Text = ""; this.txtREDD3000Right.Text = ""; this.txtREDD4000Right.Text = ""; this.txtREDD6000Right.Text = ""; this.txtREDD8000Right.Text = "";

			// The boxes are blanked even without a DataContext, but the model is reset only when
			// one is present. The loop clears entries 0 and 1 of each of the three real-ear
			// arrays, matching the side indexes used in txtRealEar_LostFocus.
			if (this.DataContext != null)
			{
				((TAppViewModel)this.DataContext).SetAudiometryChanged();
				((TAppViewModel)this.DataContext).Audiometry.ClearSpeechTests();

				// Real Ear.
				for (int side = 0; side < 2; side++)
				{
					((TAppViewModel)this.DataContext).Audiometry.RealEarToCouplerDiff[side].Clear();
					((TAppViewModel)this.DataContext).Audiometry.RealEarUnaidedGain[side].Clear();
					((TAppViewModel)this.DataContext).Audiometry.RealEarToDialDiff[side].Clear();
				}
			}
		}
		#endregion
	}
}
