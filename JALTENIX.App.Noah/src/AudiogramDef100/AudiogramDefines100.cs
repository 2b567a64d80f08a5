/*
 * Holds audiogram measurement data as classes with public fields: point records for tone, DLI,
 * DLF, SiSi, decay and speech tests, and audiogram classes that each pair one
 * measurement-condition record with a fixed-length Curve array of points. An audiogram's Str
 * builds its text dump by appending MeasCond.Str() and then the Str of every Curve slot in index
 * order. TToneTHRAudiogram is the only audiogram here that allocates its condition and its points.
 * Every other audiogram starts with a null MeasCond and a Curve of null slots, so callers must
 * assign both before any Str call.
 */
using System;
using JALTENIX.App.Types;

namespace JALTENIX.App.Noah.AudiogramDef100
{
    // --- TYPES ---

    public class TTonePoint
    {
        /// <summary>
        /// Freq1 and Intensity1 belong to the stimulus channel and Freq2 and Intensity2 to the
        /// masking channel, as the StrFull labels show. All four are signed 16-bit, so values stay
        /// within -32768..32767.
        /// </summary>
        public Int16 Freq1;
        public Int16 Intensity1;
        public Int16 Freq2;
        public Int16 Intensity2;
        /// <summary>
        /// Status prints through enum ToString, which gives the member name, or the bare number
        /// when the stored value matches no member.
        /// </summary>
        public TPointStatus Status;

        /// <summary>
        /// One-line summary that prints intensity before frequency for each channel: with Freq1 =
        /// 2, Intensity1 = 40, Freq2 = 2 and Intensity2 = 60 it yields "Stimulus: 40dB (2 kHz);
        /// Mask: 60dB (2 kHz); " followed by the status and a newline.
        /// </summary>
        public string Str()
        {
            return String.Format("Stimulus: {0}dB ({1} kHz); Mask: {2}dB ({3} kHz); Status: {4}\n",
                this.Intensity1, this.Freq1, this.Intensity2, this.Freq2, this.Status);
        }

        /// <summary>
        /// Multi-line variant: it starts with a newline, then gives one dot-padded label per field
        /// in declaration order, and adds no unit text to the numbers.
        /// </summary>
        public string StrFull()
        {
            string sRes = "\n";
            sRes += string.Format("Frequency for stimulus channel....... : {0}\n", this.Freq1);
            sRes += string.Format("Sound pressure level for stimulus.... : {0}\n", this.Intensity1);
            sRes += string.Format("Frequency for masking channel........ : {0}\n", this.Freq2);
            sRes += string.Format("Sound pressure level for mask channel : {0}\n", this.Intensity2);
            sRes += string.Format("Status............................... : {0}\n", this.Status);
            return sRes;
        }

    }

    /// <summary>
    /// Holds every stimulus setting twice, under suffix 1 and suffix 2. The Int16 and enum fields
    /// need no construction and start at 0 or at the enum's zero value.
    /// </summary>
    public class TMeasCond100
    {
        public TSignal SignalType1;
        public TSignal SignalType2;
        public Int16 WarbleModFreq1;
        public Int16 WarbleModFreq2;
        public Int16 WarbleModSize1;
        public Int16 WarbleModSize2;
        public TAUXParm AUXParm1;
        public TAUXParm AUXParm2;
        public TSignalOutput SignalOutput1;
        public TSignalOutput SignalOutput2;


        public TPresentType PresentType1;
        public TPresentType PresentType2;

        public Int16 PulseModFreq1;
        public Int16 PulseModFreq2;
        public Int16 PulseDutyCycle1;
        public Int16 PulseDutyCycle2;

        public Int16 AMModSize1;
        public Int16 AMModSize2;
        public Int16 FMModSize1;
        public Int16 FMModSize2;

        public Int16 OnTime1;
        public Int16 OnTime2;
        public Int16 OffTime1;
        public Int16 OffTime2;

        public Int16 SiSiParm1;
        public Int16 SiSiParm2;

        public TTransType TransType1;
        public TTransType TransType2;
        public TTransCalStand TransCalStand1;
        public TTransCalStand TransCalStand2;


        public TdBWeighting dBWeighting1;
        public TdBWeighting dBWeighting2;

        public TCondition Condition1;
        public TCondition Condition2;


        /// <summary>
        /// String representation of measurement condition
        /// </summary>
        /// <returns></returns>
        public string Str()
        {
            // Builds the dump by repeated concatenation, one labelled line per field in
            // declaration order with each pair kept adjacent. The labels are padded with dots so
            // the colons line up in monospaced output.
            string sRes = "\n";

            sRes += string.Format("MeasCond:\n");
            sRes += string.Format("SignalType1..     : {0}\n", SignalType1);
            sRes += string.Format("SignalType2..     : {0}\n", SignalType2);
            sRes += string.Format("WarbleModFeq1..   : {0}\n", WarbleModFreq1);
            sRes += string.Format("WarbleModFreq2..  : {0}\n", WarbleModFreq2);
            sRes += string.Format("WarbleModSize1..  : {0}\n", WarbleModSize1);
            sRes += string.Format("WarbleModSize2..  : {0}\n", WarbleModSize2);
            sRes += string.Format("AUXParm1..        : {0}\n", AUXParm1);
            sRes += string.Format("AUXParm2..        : {0}\n", AUXParm2);
            sRes += string.Format("SignalOutput1..   : {0}\n", SignalOutput1);
            sRes += string.Format("SignalOutput2..   : {0}\n", SignalOutput2);

            sRes += string.Format("PresentType1..    : {0}\n", PresentType1);
            sRes += string.Format("PresentType2..    : {0}\n", PresentType2);
            sRes += string.Format("PulseModFreq1..   : {0}\n", PulseModFreq1);
            sRes += string.Format("PulseModFreq2..   : {0}\n", PulseModFreq2);
            sRes += string.Format("PulseDutyCycle1.. : {0}\n", PulseDutyCycle1);
            sRes += string.Format("PulseDutyCycle2.. : {0}\n", PulseDutyCycle2);

            sRes += string.Format("AMModSize1..      : {0}\n", AMModSize1);
            sRes += string.Format("AMModSize2..      : {0}\n", AMModSize2);
            sRes += string.Format("FMModSize1..      : {0}\n", FMModSize1);
            sRes += string.Format("FMModSize2..      : {0}\n", FMModSize2);
            sRes += string.Format("OnTime1..         : {0}\n", OnTime1);
            sRes += string.Format("OnTime2..         : {0}\n", OnTime2);
            sRes += string.Format("OffTime1..        : {0}\n", OffTime1);
            sRes += string.Format("OffTime2..        : {0}\n", OffTime2);
            sRes += string.Format("SiSiParm1..       : {0}\n", SiSiParm1);
            sRes += string.Format("SiSiParm2..       : {0}\n", SiSiParm2);
            sRes += string.Format("TransType1..      : {0}\n", TransType1);
            sRes += string.Format("TransType2..      : {0}\n", TransType2);
            sRes += string.Format("TransCalStand1..  : {0}\n", TransCalStand1);
            sRes += string.Format("TransCalStand2..  : {0}\n", TransCalStand2);

            sRes += string.Format("dBWeighting1..    : {0}\n", dBWeighting1);
            sRes += string.Format("dBWeighting2..    : {0}\n", dBWeighting2);

            sRes += string.Format("Condition1..      : {0}\n", Condition1);
            sRes += string.Format("Condition2..      : {0}\n", Condition2);

            return sRes;
        }
    }

    /// <summary>
    /// Adds no members. The audiogram classes refer to this name, so whatever TMeasCond100 declares
    /// is what every audiogram's condition carries.
    /// </summary>
    public class TMeasCond : TMeasCond100
    {
    }

    // TONAL AUDIOGRAMS

    public class TToneTHRAudiogram
    {
        /// <summary>
        /// Allocated eagerly so that Str works on a freshly constructed instance without the caller
        /// setting a condition.
        /// </summary>
        public TMeasCond MeasCond = new TMeasCond();
        /// <summary>
        /// ConvertAll maps each of the 24 null slots to its own new TTonePoint (the lambda ignores
        /// p). No two slots share one object, and a fresh instance prints 24 all-zero points.
        /// </summary>
        public TTonePoint[] Curve = Array.ConvertAll(new TTonePoint[24], p => new TTonePoint());

        /// <summary>
        /// Str dereferences MeasCond and every Curve entry, which this class allocates.
        /// </summary>
        public string Str()
        {
            string sRes = "\n";
            sRes += string.Format("Measuring Conditions: \n{0}\n", this.MeasCond.Str());

            // Bounded by Curve.Length rather than a fixed count, so the loop stays correct if
            // Curve is replaced by an array of another length. The heading text is repeated before
            // each point, giving 24 headings for 24 points.
            for (int k = 0; k < this.Curve.Length; k++)
            {
                sRes += string.Format("Tone Threshold points:\n {0}\n", this.Curve[k].Str());
            }
            return sRes;
        }
    }

    public class TToneMCLAudiogram
    {
        /// <summary>
        /// Left null. Str dereferences it at once, so a condition must be assigned before Str is
        /// called.
        /// </summary>
        public TMeasCond MeasCond;
        /// <summary>
        /// new TTonePoint[24] allocates 24 null references, not points. Every slot must hold a
        /// point before Str, because the loop calls Str on each one.
        /// </summary>
        public TTonePoint[] Curve = new TTonePoint[24];

        public string Str()
        {
            string sRes = "\n";
            sRes += string.Format("Measuring Conditions: \n{0}\n", this.MeasCond.Str());

            for (int k = 0; k < this.Curve.Length; k++)
            {
                sRes += string.Format("Tone MCL Threshold points:\n {0}\n", this.Curve[k].Str());
            }
            return sRes;
        }
    }

    public class TToneUCLAudiogram
    {
        public TMeasCond MeasCond;
        public TTonePoint[] Curve = new TTonePoint[24];

        public string Str()
        {
            string sRes = "\n";
            sRes += string.Format("Measuring Conditions: \n{0}\n", this.MeasCond.Str());

            for (int k = 0; k < this.Curve.Length; k++)
            {
                sRes += string.Format("Tone UCL Threshold points:\n {0}\n", this.Curve[k].Str());
            }
            return sRes;
        }
    }

    public class TABLBAudiogram
    {
        public TMeasCond MeasCond;
        /// <summary>
        /// Has 192 slots, so Str emits 192 heading-and-point pairs and every one of those slots
        /// must be filled first.
        /// </summary>
        public TTonePoint[] Curve = new TTonePoint[192];

        public string Str()
        {
            string sRes = "\n";
            sRes += string.Format("Measuring Conditions: \n{0}\n", this.MeasCond.Str());

            for (int k = 0; k < this.Curve.Length; k++)
            {
                sRes += string.Format("ABLB points:\n {0}\n", this.Curve[k].Str());
            }
            return sRes;
        }
    }

    public class TStengerAudiogram
    {
        public TMeasCond MeasCond;
        /// <summary>
        /// Same layout as the tone audiograms; only the heading text in Str differs.
        /// </summary>
        public TTonePoint[] Curve = new TTonePoint[24];

        public string Str()
        {
            string sRes = "\n";
            sRes += string.Format("Measuring Conditions: \n{0}\n", this.MeasCond.Str());

            for (int k = 0; k < this.Curve.Length; k++)
            {
                sRes += string.Format("Num Response in Good Ear points:\n {0}\n", this.Curve[k].Str());
            }
            return sRes;
        }
    }

    // SPEECH AUDIOGRAM

    public class TDLIPoint
    {
        /// <summary>
        /// Same channel fields as TTonePoint plus ModSize, which both text methods label as a
        /// difference limen threshold in dB.
        /// </summary>
        public Int16 Freq1;
        public Int16 Intensity1;
        public Int16 Freq2;
        public Int16 Intensity2;
        public Int16 ModSize;
        public TPointStatus Status;

        public string Str()
        {
            // ModSize fills the fifth placeholder and Status the sixth, so a point with ModSize =
            // 2 shows "Diff Limen Thresh: 2dB" just before its status.
            return String.Format("Stimulus: {0}dB ({1} kHz); Mask: {2}dB ({3} kHz); Diff Limen Thresh: {4}dB; Status: {5}\n",
                this.Intensity1, this.Freq1, this.Intensity2, this.Freq2, this.ModSize, this.Status);
        }
        public string StrFull()
        {
            string sRes = "\n";
            sRes += string.Format("Frequency for stimulus channel....... : {0}\n", this.Freq1);
            sRes += string.Format("Sound pressure level for stimulus.... : {0}\n", this.Intensity1);
            sRes += string.Format("Frequency for masking channel........ : {0}\n", this.Freq2);
            sRes += string.Format("Sound pressure level for mask channel : {0}\n", this.Intensity2);
            sRes += string.Format("Difference Limen Threshold dB........ : {0}\n", this.ModSize);
            sRes += string.Format("Status............................... : {0}\n", this.Status);
            return sRes;
        }
    }

    public class TDLIAudiogram
    {
        public TMeasCond MeasCond;
        /// <summary>
        /// Same precondition as the other audiograms: MeasCond and each of the 24 points must be
        /// assigned before Str.
        /// </summary>
        public TDLIPoint[] Curve = new TDLIPoint[24];

        public string Str()
        {
            string sRes = "\n";
            sRes += string.Format("Measuring Conditions: \n{0}\n", this.MeasCond.Str());

            for (int k = 0; k < this.Curve.Length; k++)
            {
                sRes += string.Format("DLI points:\n {0}\n", this.Curve[k].Str());
            }
            return sRes;
        }
    }

    /// <summary>
    /// Field-for-field identical to TDLIPoint but without text methods, and TDLFAudiogram below has
    /// no Str either.
    /// </summary>
    public class TDLFPoint
    {
        public Int16 Freq1;
        public Int16 Intensity1;
        public Int16 Freq2;
        public Int16 Intensity2;
        public Int16 ModSize;
        public TPointStatus Status;
    }

    public class TDLFAudiogram
    {
        public TMeasCond MeasCond;
        public TDLFPoint[] Curve = new TDLFPoint[24];
    }

    /// <summary>
    /// Unlike the other point types, this one has no Status. NOFHits and NOFIncrements are separate
    /// Int16 counts that nothing here relates to each other.
    /// </summary>
    public class TSiSiPoint
    {
        public Int16 Freq1;
        public Int16 Intensity1;
        public Int16 Freq2;
        public Int16 Intensity2;
        public Int16 ModSize;
        public Int16 NOFHits;
        public Int16 NOFIncrements;
    }

    public class TSiSiAudiogram
    {
        public TMeasCond MeasCond;
        public TSiSiPoint[] Curve = new TSiSiPoint[24];
    }
    /// <summary>
    /// StartTimeSec and EndTimeSec are signed 16-bit, which caps either one at 32767. Nothing here
    /// compares the two.
    /// </summary>
    public class TDecayPoint
    {
        public Int16 Freq1;
        public Int16 Intensity1;
        public Int16 Freq2;
        public Int16 Intensity2;
        public Int16 StartTimeSec;
        public Int16 EndTimeSec;
    }

    public class TDecayAudiogram
    {
        public TMeasCond MeasCond;
        /// <summary>
        /// Has 50 slots rather than the 24 used by most curves here.
        /// </summary>
        public TDecayPoint[] Curve = new TDecayPoint[50];
    }

    /// <summary>
    /// Carries no frequency fields, only the two channel levels and the score given in two forms.
    /// </summary>
    public class TSpeechPoint
    {
        public Int16 Intensity1;       // SPL for stimulus chl (dB)
        public Int16 Intensity2;       // SPL for mask chl (dB)
        public Int16 ScorePct;         // Hit rate (%)
        public Int16 Words;            // Hit rate in words

        public string Str()
        {
            // Prints Words before ScorePct: Intensity1 = 50, Intensity2 = 30, Words = 18 and
            // ScorePct = 72 give "Stimulus: 50dB; Mask: 30dB; Score: 18 (72%)". Both scores print
            // as stored; neither is derived from the other.
            return String.Format("Stimulus: {0}dB; Mask: {1}dB; Score: {2} ({3}%)\n",
                this.Intensity1, this.Intensity2, this.Words, this.ScorePct);
        }

        public string StrFull()
        {
            string sRes = "\n";
            sRes += string.Format("Sound Pressure Level for stimulus channel : {0}\n", this.Intensity1);
            sRes += string.Format("Sound Pressure Level for mask channel.... : {0}\n", this.Intensity2);
            sRes += string.Format("Score Hit Rate in percentage............. : {0}\n", this.ScorePct);
            sRes += string.Format("Score Hit Rate in number of words........ : {0}\n", this.Words);
            return sRes;
        }

    }
    public class TSpeechDLAudiogram
    {
        public TMeasCond MeasCond;
        /// <summary>
        /// Holds 24 null slots that the caller fills before Str, as with the other audiograms.
        /// </summary>
        public TSpeechPoint[] Curve = new TSpeechPoint[24];

        public string Str()
        {
            string sRes = "\n";
            sRes += string.Format("Measuring Conditions: \n{0}\n", this.MeasCond.Str());

            for (int k = 0; k < this.Curve.Length; k++)
            {
                sRes += string.Format("Speech DL points:\n {0}\n", this.Curve[k].Str());
            }
            return sRes;
        }
    }

    public class TSpeechSRTAudiogram
    {
        public TMeasCond MeasCond;
        public TSpeechPoint[] Curve = new TSpeechPoint[24];

        public string Str()
        {
            string sRes = "\n";
            sRes += string.Format("Measuring Conditions: \n{0}\n", this.MeasCond.Str());

            for (int k = 0; k < this.Curve.Length; k++)
            {
                sRes += string.Format("Speech SRT points:\n {0}\n", this.Curve[k].Str());
            }
            return sRes;
        }
    }

    public class TSpeechMCLAudiogram
    {
        public TMeasCond MeasCond;
        /// <summary>
        /// Has one slot only, so Str's loop runs once and prints a single heading and point.
        /// </summary>
        public TSpeechPoint[] Curve = new TSpeechPoint[1];

        public string Str()
        {
            string sRes = "\n";
            sRes += string.Format("Measuring Conditions: \n{0}\n", this.MeasCond.Str());

            for (int k = 0; k < this.Curve.Length; k++)
            {
                sRes += string.Format("Speech MCL points:\n {0}\n", this.Curve[k].Str());
            }
            return sRes;
        }
    }

    public class TSpeechUCLAudiogram
    {
        public TMeasCond MeasCond;
        /// <summary>
        /// A single-slot curve like the MCL one; MeasCond and Curve[0] must be set before Str.
        /// </summary>
        public TSpeechPoint[] Curve = new TSpeechPoint[1];

        public string Str()
        {
            string sRes = "\n";
            sRes += string.Format("Measuring Conditions: \n{0}\n", this.MeasCond.Str());

            for (int k = 0; k < this.Curve.Length; k++)
            {
                sRes += string.Format("Speech UCL points:\n {0}\n", this.Curve[k].Str());
            }
            return sRes;
        }
    }

}
