/*
 * Holds one session's audiogram records in fixed-size arrays, grouped by test type. The arrays
 * start with null elements, and Clear fills every slot with a fresh object, so Clear must run
 * before elements are read. TAudioSession adds nothing to TAudioSession100. TAudioDataFmt100 pairs
 * a 16-bit length with a session reference.
 */
using System;

namespace JALTENIX.App.Noah.AudiogramDef100
{

    // version 1.00.001
    public class TAudioSession100
    {

        /// <summary>
        /// Replaces every element with a new object, which drops any earlier results. Each loop
        /// takes its bound from the first array in its group. If another array in that group were
        /// shorter, this would throw IndexOutOfRangeException; if it were longer, its extra slots
        /// would stay null.
        /// </summary>
        public void Clear()
        {
            int i = 0;
            for (i = 0; i < ToneTHRAudiogram.Length; i++)
            {
                ToneTHRAudiogram[i] = new TToneTHRAudiogram();
                ToneMCLAudiogram[i] = new TToneMCLAudiogram();
                ToneUCLAudiogram[i] = new TToneUCLAudiogram();
            }
            for (i = 0; i < ABLBAudiogram.Length; i++)
            {
                ABLBAudiogram[i] = new TABLBAudiogram();
                StengerAudiogram[i] = new TStengerAudiogram();
            }
            // The DLI length of 2 also bounds the DLF, SiSi and Decay arrays.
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
        }

        /// <summary>
        /// Array sizes within each group must stay equal, because Clear indexes them together.
        /// </summary>
        public TToneTHRAudiogram[] ToneTHRAudiogram = new TToneTHRAudiogram[6];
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
    };



    // this is the current version.
    public class TAudioSession : TAudioSession100 { }

    public class TAudioDataFmt100
    {
        public UInt16 BlobLength;
        /// <summary>
        /// This is null until assigned. Its base type lets a TAudioSession be stored here.
        /// </summary>
        public TAudioSession100 Audio;
    };
} // end namespace
