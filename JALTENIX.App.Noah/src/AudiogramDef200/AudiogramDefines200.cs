/*
 * Holds session-level audiogram data. It has a measurement-condition record that adds a speech
 * threshold type and four 15-character descriptor buffers, each with its own length field. It also
 * has point and audiogram classes in which each audiogram pairs one condition with a fixed-length
 * Curve array and dumps both through Str. TAudioSession200 gathers fixed-count arrays of every
 * audiogram kind together with notes and tone average values, and its constructor and Clear both
 * run InitializeAudiograms to put a new audiogram object in every slot. TAudioDataFmt200 pairs a
 * session with a stored blob length.
 */
using System;
using JALTENIX.App.Types;
using System.IO;

namespace JALTENIX.App.Noah.AudiogramDef200
{
    // --- TYPES ---



    public class TMeasCond200
    {
        /// <summary>
        /// Each stimulus setting appears twice, under suffix 1 and suffix 2. Value fields start at
        /// 0 or at the enum's zero value.
        /// </summary>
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
        /// A single unpaired field, printed by Str right after the two Condition lines.
        /// </summary>
        public TSpeechThresholdType SpeechThresType;

        public UInt16 LenTransDescr;        // 15 x 8 Bits
        /// <summary>
        /// Fixed at 15 chars and filled with '\0' at construction. Str turns the whole array into a
        /// string, so unused positions come out as embedded NUL characters and are not trimmed.
        /// </summary>
        public char[] TransDescr = new char[15];
        /// <summary>
        /// Each Len field is a separate UInt16 that nothing here keeps in step with its buffer or
        /// limits to 15. Code that writes a descriptor must set the matching length itself.
        /// </summary>
        public UInt16 LenHIDescr;
        public char[] HIDescr = new char[15];
        public UInt16 LenAUXParmDescr;
        public char[] AUXParmDescr = new char[15];
        public UInt16 LenWordListName;
        public char[] WordListName = new char[15];

        /// <summary>
        /// String representation of measurement condition
        /// </summary>
        /// <returns></returns>
        public string Str()
        {
            // Dumps the fields in declaration order up to Condition2, then the speech threshold
            // type and the descriptor entries. Each descriptor line uses new string(array), which
            // needs that array to be non-null.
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

            sRes += string.Format("SpeechThresType.. : {0}\n", SpeechThresType);
            sRes += string.Format("LenTransDescr..   : {0}\n", LenTransDescr);
            sRes += string.Format("TransDescr..      : {0}\n", new string(TransDescr));
            sRes += string.Format("LenHIDescr..      : {0}\n", LenHIDescr);
            sRes += string.Format("HIDescr..         : {0}\n", new string(HIDescr));
            sRes += string.Format("AUXParmDescr..    : {0}\n", new string(AUXParmDescr));
            sRes += string.Format("LenAUXParmDescr.. : {0}\n", LenAUXParmDescr);
            sRes += string.Format("WordListName..    : {0}\n", new string(WordListName));
            sRes += string.Format("LenWordListName.. : {0}\n", LenWordListName);
            return sRes;
        }
    }

    /// <summary>
    /// Adds nothing beyond an explicit parameterless constructor that chains to the base. The
    /// audiogram classes use this name for their condition.
    /// </summary>
    public class TMeasCond : TMeasCond200
    {
        public TMeasCond()
            : base()
        {
        }
    }


    // TONAL AUDIOGRAMS

    public class TToneTHRAudiogram
    {
        /// <summary>
        /// Allocated eagerly so Str works on a new instance with no setup.
        /// </summary>
        public TMeasCond MeasCond = new TMeasCond();
        /// <summary>
        /// ConvertAll gives each of the 24 slots its own new point (p is ignored). A fresh instance
        /// prints 24 all-zero points, and no two slots alias.
        /// </summary>
        public TTonePoint[] Curve = Array.ConvertAll(new TTonePoint[24], p => new TTonePoint());

        /// <summary>
        /// This requires MeasCond and every Curve slot, which this class allocates.
        /// </summary>
        public string Str()
        {
            string sRes = "\n";
            sRes += string.Format("Measuring Conditions: \n{0}\n", this.MeasCond.Str());

            // Bounded by Curve.Length, and the heading is repeated before each point.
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
        /// Left null. Str dereferences it first, so assign a condition before calling Str.
        /// </summary>
        public TMeasCond MeasCond;
        /// <summary>
        /// Holds 24 null references until the caller assigns points, and Str calls Str on each
        /// slot.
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
        /// Has 192 slots, so Str outputs 192 heading-and-point pairs and every slot must be filled.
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
        /// Same shape as the tone curves; Str differs only in its heading.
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
        /// Same channel fields as TTonePoint plus ModSize, which the text methods label as a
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
            // ModSize is the fifth placeholder and Status the sixth, so ModSize = 3 shows as "Diff
            // Limen Thresh: 3dB".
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
        /// MeasCond and all 24 points must be assigned before Str, as in the other audiograms.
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
    /// The same fields as TDLIPoint but without text methods, so neither this point nor
    /// TDLFAudiogram has a dump.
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
    /// Has no Status field. The two counts are independent Int16 values.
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
    /// Both times are signed 16-bit, so neither can exceed 32767.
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
        /// Has 50 slots rather than 24.
        /// </summary>
        public TDecayPoint[] Curve = new TDecayPoint[50];
    }

    /// <summary>
    /// Has no frequency fields, only the channel levels and the score in two forms.
    /// </summary>
    public class TSpeechPoint
    {
        public Int16 Intensity1;       // SPL for stimulus chl (dB)
        public Int16 Intensity2;       // SPL for mask chl (dB)
        public Int16 ScorePct;         // Hit rate (%)
        public Int16 Words;            // Hit rate in words

        public string Str()
        {
            // Words prints before ScorePct: Words = 18 and ScorePct = 72 give "Score: 18 (72%)".
            // Neither value is computed from the other.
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
        /// Has one slot, so Str prints exactly one heading and point.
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
        /// Single slot as well; MeasCond and Curve[0] must be set before Str.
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

    /// <summary>
    /// Audiogram Session Data
    /// </summary>
    public class TAudioSession200
    {
        /// <summary>
        /// Created in InitializeAudiograms, so a new or cleared session never holds null notes or
        /// average values.
        /// </summary>
        public TMeasurementNotes ToneNotes;
        public TMeasurementNotes SpeechNotes;
        public TToneAvgCalcValues ToneAvgCalcValues;

        /// <summary>
        /// Holds 18 threshold, 6 MCL, 6 UCL, 1 ABLB and 1 Stenger audiograms, 2 each of DLI, DLF,
        /// SiSi and decay, and 12 of each speech kind. Field initializers run before the
        /// constructor body, so these arrays already exist, still holding nulls, when
        /// InitializeAudiograms fills them.
        /// </summary>
        public TToneTHRAudiogram[] ToneTHRAudiogram = new TToneTHRAudiogram[18];
        public TToneMCLAudiogram[] ToneMCLAudiogram = new TToneMCLAudiogram[6];
        public TToneUCLAudiogram[] ToneUCLAudiogram = new TToneUCLAudiogram[6];
        public TABLBAudiogram[] ABLBAudiogram = new TABLBAudiogram[1];
        public TStengerAudiogram[] StengerAudiogram = new TStengerAudiogram[1];

        public TDLIAudiogram[] DLIAudiogram = new TDLIAudiogram[2];
        public TDLFAudiogram[] DLFAudiogram = new TDLFAudiogram[2];
        public TSiSiAudiogram[] SiSiAudiogram = new TSiSiAudiogram[2];
        public TDecayAudiogram[] DecayAudiogram = new TDecayAudiogram[2];

        public TSpeechDLAudiogram[] SpeechDLAudiogram = new TSpeechDLAudiogram[12];
        public TSpeechSRTAudiogram[] SpeechSRTAudiogram = new TSpeechSRTAudiogram[12];
        public TSpeechMCLAudiogram[] SpeechMCLAudiogram = new TSpeechMCLAudiogram[12];
        public TSpeechUCLAudiogram[] SpeechUCLAudiogram = new TSpeechUCLAudiogram[12];

        /// <summary>
        /// Construction fills every slot at once, so no separate setup call is needed.
        /// </summary>
        public TAudioSession200()
        {
            InitializeAudiograms();
        }

        /// <summary>
        /// Each loop fills several arrays with one index, so arrays that share a loop must keep
        /// equal lengths: ToneMCL and ToneUCL (6), ABLB and Stenger (1), DLI, DLF, SiSi and Decay
        /// (2), and the four speech arrays (12). A longer partner array would keep null slots past
        /// the loop bound, and a shorter one would throw IndexOutOfRangeException.
        /// </summary>
        private void InitializeAudiograms()
        {
            int i;

            // Every slot gets its own instance, so no two audiograms share one object. MeasCond
            // and the Curve points are left null here, except in the threshold audiograms.
            for (i = 0; i < ToneTHRAudiogram.Length; i++)
            {
                ToneTHRAudiogram[i] = new TToneTHRAudiogram();
            }

            for (i = 0; i < ToneMCLAudiogram.Length; i++)
            {
                ToneMCLAudiogram[i] = new TToneMCLAudiogram();
                ToneUCLAudiogram[i] = new TToneUCLAudiogram();
            }

            for (i = 0; i < ABLBAudiogram.Length; i++)
            {
                ABLBAudiogram[i] = new TABLBAudiogram();
                StengerAudiogram[i] = new TStengerAudiogram();
            }

            for (i = 0; i < DLIAudiogram.Length; i++)
            {
                DLIAudiogram[i] = new TDLIAudiogram();
                DLFAudiogram[i] = new TDLFAudiogram();
                SiSiAudiogram[i] = new TSiSiAudiogram();
                DecayAudiogram[i] = new TDecayAudiogram();
            }

            for (i = 0; i < SpeechDLAudiogram.Length; i++)
            {
                SpeechDLAudiogram[i] = new TSpeechDLAudiogram();
                SpeechSRTAudiogram[i] = new TSpeechSRTAudiogram();
                SpeechMCLAudiogram[i] = new TSpeechMCLAudiogram();
                SpeechUCLAudiogram[i] = new TSpeechUCLAudiogram();
            }

            ToneNotes = new TMeasurementNotes();
            SpeechNotes = new TMeasurementNotes();
            ToneAvgCalcValues = new TToneAvgCalcValues();
        }

        /// <summary>
        /// Replaces every audiogram, note and average object with a new one instead of resetting it
        /// in place, so references taken earlier still see the old data. The array objects
        /// themselves are kept.
        /// </summary>
        public void Clear()
        {
            InitializeAudiograms();
        }

        public Byte[] Serialize()
        {
            using (var mstm = new MemoryStream())
            {
                using (var wr = new BinaryWriter(mstm))
                {
                }

                return mstm.ToArray();
            }
        }

        public TAudioSession200 Deserialize(Byte[] data)
        {
            TAudioSession200 audioSession = new TAudioSession200();

            int i = 0;
            while (i < data.Length)
            {
                i++;
            }

            return audioSession;
        }
    }

    /// <summary>
    /// Adds only a constructor that chains to TAudioSession200, which already fills every slot.
    /// </summary>
    public class TAudioSession : TAudioSession200
    {
        public TAudioSession()
            : base()
        {
        }
    }

    /// <summary>
    /// BlobLength is UInt16, so it holds at most 65535. Audio is not allocated here and stays null
    /// until assigned.
    /// </summary>
    public class TAudioDataFmt200
    {
        public UInt16 BlobLength;       // as stored in the database table
        public TAudioSession200 Audio;
    }

}
