/*
 * Holds pieces of an audiogram record as plain data classes: date and time stamps, measurement
 * notes, tone-average slots and single tone points. Each class has a Str method that renders its
 * fields as labelled text lines for the log. Text fields are fixed-size char buffers, each paired
 * with a length field, and Str shows only the first Len characters. The length must therefore be
 * set whenever a buffer is filled, and it must not exceed the buffer size, or the String
 * constructor throws ArgumentOutOfRangeException.
 */
using System;

namespace JALTENIX.App.Noah.AudiogramDef200
{
    /// <summary>
    /// Stores a date and time text of up to 24 characters and a time-differential text of up to 7.
    /// Each text has its own count of used characters.
    /// </summary>
    public class TNOAHDateAndTime
    {
        public char[] DateAndTime = new char[24];
        public UInt16 LenDateAndTime;
        public char[] timeDifferential = new char[7];
        public UInt16 lenTimeDifferential;

        /// <summary>
        /// The output starts with a newline, so when it is nested after a label, as in
        /// TMeasurementNotes.Str, it begins on a line of its own.
        /// </summary>
        public String Str()
        {
            String sMsg = "\n";
            sMsg += String.Format("Date and Time......... : {0}\n", new String(DateAndTime, 0, LenDateAndTime));
            sMsg += String.Format("Date and Time Length.. : {0}\n", LenDateAndTime);
            sMsg += String.Format("Time Difference....... : {0}\n", new String(timeDifferential, 0, lenTimeDifferential));
            sMsg += String.Format("Time Difference Length : {0}\n", lenTimeDifferential);
            return sMsg;
        }
    }

    public class TMeasurementNotes
    {
        public char[] MakeModel = new char[40];
        public UInt16 LenMakeModel;
        public char[] SerialNo = new char[40];
        public UInt16 LenSerialNo;
        /// <summary>
        /// This field is not created with the object and stays null until assigned; Str then prints
        /// an empty value for it.
        /// </summary>
        public TNOAHDateAndTime DateOfLastCalibration;
        public char[] TestMethod = new char[40];
        public UInt16 LenTestMethod;
        public char[] TestReliability = new char[40];
        public UInt16 LenTestReliability;

        /// <summary>
        /// Each text field is printed next to its stored length, so a wrong length shows up in the
        /// log beside the text it cuts.
        /// </summary>
        public String Str()
        {
            String sMsg = "\n";
            sMsg += String.Format("Audiometer Make Model....... : {0}\n", new String(MakeModel, 0, LenMakeModel));
            sMsg += String.Format("Audiometer Make Model Length : {0}\n", LenMakeModel);
            sMsg += String.Format("Audiometer Serial Num....... : {0}\n", new String(SerialNo, 0, LenSerialNo));
            sMsg += String.Format("Audiometer Serial Num Length : {0}\n", LenSerialNo);
            sMsg += String.Format("Date of Last Calibration.... : {0}\n", DateOfLastCalibration == null ? "" : DateOfLastCalibration.Str());
            sMsg += String.Format("Audiogram Test Method....... : {0}\n", new String(TestMethod, 0, LenTestMethod));
            sMsg += String.Format("Audiogram Test Method Length : {0}\n", LenTestMethod);
            sMsg += String.Format("Test Reliability............ : {0}\n", new String(TestReliability, 0, LenTestReliability));
            sMsg += String.Format("Test Reliability Length..... : {0}\n", LenTestReliability);
            return sMsg;
        }
    } 
    

    /// <summary>
    /// Str formats each slot with {0}, so the text shown comes from the ToString of TToneAvg.
    /// </summary>
    public class TToneAvgCalcValues
    {
        public JALTENIX.App.Noah.AudiogramDef200.TToneAvg LeftEar1;
        public JALTENIX.App.Noah.AudiogramDef200.TToneAvg LeftEar2;
        public JALTENIX.App.Noah.AudiogramDef200.TToneAvg RightEar1;
        public JALTENIX.App.Noah.AudiogramDef200.TToneAvg RightEar2;

        public String Str()
        {
            String sMsg = "\n";
            sMsg += String.Format("Tone Audiogram Average Guideline Left  1 : {0}\n", LeftEar1);
            sMsg += String.Format("Tone Audiogram Average Guideline Left  2 : {0}\n", LeftEar2);
            sMsg += String.Format("Tone Audiogram Average Guideline Right 1 : {0}\n", RightEar1);
            sMsg += String.Format("Tone Audiogram Average Guideline Right 2 : {0}\n", RightEar2);
            return sMsg;
        }
    }

    /// <summary>
    /// Has to be identical to Noah_Definition_AudiometryApp_mod
    /// </summary>
    public class TTonePoint
    {
        public Int16 Freq1;       // Stimulus Freq
        /// <summary>
        /// In tenths of dB: GetIntensityFreq divides this value by 10 before returning it, and
        /// ReadAudiogram500 stores the rounded whole dB times 10 here.
        /// </summary>
        public Int16 Intensity1;  // Stimulus dB SPL
        public Int16 Freq2;       // Mask Freq
        public Int16 Intensity2;  // Mask dB SPL
        public JALTENIX.App.Noah.AudiogramDef200.TPointStatus Status; // Indicates whether threshold was determined for an actual level

        /// <summary>
        /// Str puts all five fields on one line with their raw values, while StrFull shows the same
        /// fields one per line.
        /// </summary>
        public String Str()
        {
            return String.Format("Stimulus: {0}dB ({1} kHz); Mask: {2}dB ({3} kHz); Status: {4}\n", Intensity1, Freq1, Intensity2, Freq2, Status);
        }

        public String StrFull()
        {
            String sMsg = "\n";
            sMsg += String.Format("Frequency for stimulus channel....... : {0}\n", Freq1);
            sMsg += String.Format("Sound pressure level for stimulus.... : {0}\n", Intensity1);
            sMsg += String.Format("Frequency for masking channel........ : {0}\n", Freq2);
            sMsg += String.Format("Sound pressure level for mask channel : {0}\n", Intensity2);
            sMsg += String.Format("Status............................... : {0}\n", Status);
            return sMsg;
        }
    }
} // END OF -> namespace JALTENIX.App.Noah.AudiogramDef200
