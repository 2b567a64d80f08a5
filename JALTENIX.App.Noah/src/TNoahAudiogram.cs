/*
 * Turns audiometric session data from a module action into per-ear air and bone conduction
 * tone-threshold curves and serves them as patient audiogram objects. Data arrives in one of two
 * ways: as a binary public-data block through LoadAudiograms, decoded as a format 100 or 200
 * session with format 100 records converted field by field into format 200 structures, or as XML
 * through ReadAudiogram500. Both paths fill the shared arrays AirConductionToneTHR and
 * BoneConductionToneTHR. The audiogram properties and GetAudiogram look up each standard frequency
 * in those arrays through GetIntensityFreq, so a load has to run first; before one, they read the
 * empty records made by the constructor.
 */
using System;
using System.Linq;

using JALTENIX.App.Noah;
using JALTENIX.App.Noah.AudiogramDef200;
using Privevex.Noah.Modules;

using JALTENIX.App.Types;
using JALTENIX.App.Logging;
using System.Windows.Forms;
using System.Xml;

using JALTENIX.App.Localization;

namespace JALTENIX.App.Noah
{
    #region DEFINITION: TNoahAudiogram
    /// <summary>
    /// One instance holds the most recent load. Each load writes into the same arrays, and any
    /// entry that no record matched keeps what it held before.
    /// </summary>
    public class TNoahAudiogram
    {
        #region Member variables
        // Variables
        private TNoahActionDataFormat           DataFmtCodeStd;
        /// <summary>
        /// Holds the last format 100 session read by LoadAudiograms. LoadToneTHRAudiogram reads it
        /// only while DataFmtCodeStd is fmt100.
        /// </summary>
        private JALTENIX.App.Noah.AudiogramDef100.TAudioSession100 AudioSession100;
        /// <summary>
        /// Holds the last format 200 session. It is also the source of the tone and speech notes in
        /// DebugMeasurementNotes.
        /// </summary>
        private TAudioSession200                AudioSession200;
        // Tone audiogram représentation equivalent to JALTENIX.Patient.Audiogram
        private TToneTHRAudiogram[]             AirConductionToneTHR = new TToneTHRAudiogram[2];
        /// <summary>
        /// Each array has two entries, and GetIntensityFreq reads index 0 for the left ear and
        /// index 1 for the right. The binary load either converts into these entries or replaces
        /// them with session records, while the XML load writes curve points into them.
        /// </summary>
        private TToneTHRAudiogram[]             BoneConductionToneTHR = new TToneTHRAudiogram[2];

        // Other
        private bool _IsDebugEnabled = false;
        #endregion

        #region Public properties
        /// <summary>
        /// Gets the JALTENIX.Patient.Audiogram representation for air conduction; 
        /// uses left ear at index 0, and right ear at index 1.
        /// </summary>
        public JALTENIX.Patient.AudiologicalInfo.TAudiogram[] AirConductionAudiogram
        {
            // Builds a new array on every read, each element a fresh audiogram from GetAudiogram.
            // Edits to the result never reach the stored curves, and each read repeats the full
            // frequency lookup for both ears.
            get
            {
                return new JALTENIX.Patient.AudiologicalInfo.TAudiogram[2] {
                    GetAirConductionAudiogram(TSide.Left), 
                    GetAirConductionAudiogram(TSide.Right)
                };
            }
        }

        /// <summary>
        /// Gets the JALTENIX.Patient.Audiogram representation for air conduction - left side.
        /// </summary>
        public JALTENIX.Patient.AudiologicalInfo.TAudiogram AirConductionAudiogramLeft
        {
            // Recomputed on each read, like the array property above.
            get { return GetAirConductionAudiogram(TSide.Left); }
        }

        /// <summary>
        /// Gets the JALTENIX.Patient.Audiogram representation for air conduction - right side.
        /// </summary>
        public JALTENIX.Patient.AudiologicalInfo.TAudiogram AirConductionAudiogramRight
        {
            get { return GetAirConductionAudiogram(TSide.Right); }
        }

        /// <summary>
        /// Gets the JALTENIX.Patient.Audiogram representation for bone conduction;
        /// uses left ear at index 0, and right ear at index 1.
        /// </summary>
        public JALTENIX.Patient.AudiologicalInfo.TAudiogram[] BoneConductionAudiogram
        {
            // Works like the air conduction array, but is built from the bone conduction curves.
            get
            {
                return new JALTENIX.Patient.AudiologicalInfo.TAudiogram[2] {
                    GetBoneConductionAudiogram(TSide.Left), 
                    GetBoneConductionAudiogram(TSide.Right)
                };
            }
        }

        /// <summary>
        /// Gets the JALTENIX.Patient.Audiogram representation bone conduction - left side.
        /// </summary>
        public JALTENIX.Patient.AudiologicalInfo.TAudiogram BoneConductionAudiogramLeft
        {
            get { return GetBoneConductionAudiogram(TSide.Left); }
        }

        /// <summary>
        /// Gets the JALTENIX.Patient.Audiogram representation for bone conduction - right side.
        /// </summary>
        public JALTENIX.Patient.AudiologicalInfo.TAudiogram BoneConductionAudiogramRight
        {
            get { return GetBoneConductionAudiogram(TSide.Right); }
        }
        #endregion

        #region Construction and destruction
        /// <summary>
        /// Default constructor.
        /// </summary>
        public TNoahAudiogram()
        {
            // Getters called before any load read the freshly made records set up here.
            InitializeAudiogramStorage();
        }
        #endregion

        #region Events
        #endregion

        #region Methods / Initialization
        /// <summary>
        /// Initializes audiogram buffers.
        /// </summary>
        private void InitializeAudiogramStorage()
        {
            // All four slots get an object, so GetIntensityFreq always has a record to select for
            // either side and content type.
            AirConductionToneTHR[0] = new TToneTHRAudiogram();
            AirConductionToneTHR[1] = new TToneTHRAudiogram();
            BoneConductionToneTHR[0] = new TToneTHRAudiogram();
            BoneConductionToneTHR[1] = new TToneTHRAudiogram();

            // fmt000 matches no case in LoadToneTHRAudiogram, so until a load sets a format,
            // nothing is copied from the sessions.
            DataFmtCodeStd = TNoahActionDataFormat.fmt000;
            AudioSession100 = new JALTENIX.App.Noah.AudiogramDef100.TAudioSession100();
            AudioSession200 = new TAudioSession200();
        }
        #endregion

        #region Methods / Audiogram access
        /// <summary>
        /// Access an audiogram for any side and any kind of signal (AC, BC).
        /// </summary>
        /// <param name="aSide"></param>
        /// <param name="aContentType"></param>
        /// <returns></returns>
        public JALTENIX.Patient.AudiologicalInfo.TAudiogram GetAudiogram(TSide aSide, TAudiogramContentType aContentType = TAudiogramContentType.AirConduction)
        {
            // Creates a new audiogram on every call. Its Stimulus slots are filled by position,
            // one per TFreq10 value.
            JALTENIX.Patient.AudiologicalInfo.TAudiogram result = new JALTENIX.Patient.AudiologicalInfo.TAudiogram();

            // Casting the counter to TFreq10 relies on the enum values running from 0 to count-1
            // in order, so that slot i matches the i-th standard frequency.
            for (int i = 0; i < Enum.GetValues(typeof(TFreq10)).Length; i++)
            {
                // By nice coincidence the code are frequency values
                Int16 freqCode = (Int16)TTypeTools.GetFreq((TFreq10)i);
                // Each slot gets whole dB from GetIntensityFreq, or -1 when that frequency has no
                // point. A missing 250 Hz value may be interpolated from its neighbours.
                result.Stimulus[i] = GetIntensityFreq(freqCode, aSide, aContentType);
            }

            return result;
        }

        /// <summary>
        /// Gets the JALTENIX.Patient.Audiogram representation for air conduction.
        /// </summary>
        public JALTENIX.Patient.AudiologicalInfo.TAudiogram GetAirConductionAudiogram(TSide aSide)
        {
            return GetAudiogram(aSide, TAudiogramContentType.AirConduction);
        }

        /// <summary>
        /// Gets the JALTENIX.Patient.Audiogram representation for bone conduction.
        /// </summary>
        public JALTENIX.Patient.AudiologicalInfo.TAudiogram GetBoneConductionAudiogram(TSide aSide)
        {
            return GetAudiogram(aSide, TAudiogramContentType.BoneConduction);
        }
        #endregion

        #region Methods / Loading Audiogram from NOAH public data
        /// <summary>
        /// Loads audiogram data from PubData block and converts it into an JALTENIX.Patient.Audiogram structure
        /// </summary>
        /// <param name="aDataFmtCodeStd">Is controlling how the imported data from PubData is converted into JALTENIX.Patient.Audiogram</param>
        public void LoadAudiograms(byte[] PubData, TNoahActionDataFormat aDataFmtCodeStd)
        {
            TAppLog.LogMessage("TNoahAudiogram.LoadAudiograms", "Start.", "JALTENIX.NoahApp.log.txt");
            // Everything after the start log line runs inside this try block. A failure while
            // decoding is logged and swallowed, so the caller gets no error and the curve arrays
            // keep their earlier contents.
            try
            {
                // Set before decoding so that LoadToneTHRAudiogram picks the matching branch. It
                // stays set even if decoding then fails.
                DataFmtCodeStd = aDataFmtCodeStd;
                // Reset buffer
                TAppLog.LogMessage("TNoahAudiogram.LoadAudiograms", "Initializing audiogram buffer...", "JALTENIX.NoahApp.log.txt");
                // Clearing first means that if Read throws below, the session is left cleared
                // rather than still holding the previous load.
                switch (aDataFmtCodeStd)
                {
                    case TNoahActionDataFormat.fmt100:
                        AudioSession100.Clear();
                        break;

                    case TNoahActionDataFormat.fmt200:
                        AudioSession200.Clear();
                        break;

                    // Any format code other than fmt100 or fmt200 is cleared and decoded as format
                    // 200.
                    default:
                        AudioSession200.Clear();
                        break;
                }

                // Store loaded received data
                TAppLog.LogMessage("TNoahAudiogram.LoadAudiograms", "Storing audiogram data...", "JALTENIX.NoahApp.log.txt");
                switch (aDataFmtCodeStd)
                {
                    case TNoahActionDataFormat.fmt100:
                        // Read decodes PubData into the given record type, and its Audio member
                        // then replaces the session object.
                        AudioSession100 = TAudioRecord.Read<JALTENIX.App.Noah.AudiogramDef100.TAudioDataFmt100>(PubData).Audio;
                        break;

                    case TNoahActionDataFormat.fmt200:
                        AudioSession200 = TAudioRecord.Read<JALTENIX.App.Noah.AudiogramDef200.TAudioDataFmt200>(PubData).Audio;
                        break;

                    default:
                        AudioSession200 = TAudioRecord.Read<JALTENIX.App.Noah.AudiogramDef200.TAudioDataFmt200>(PubData).Audio;
                        break;
                }

                TAppLog.LogMessage("TNoahAudiogram.LoadAudiograms", "Calling LoadToneTHRAudiogram()...", "JALTENIX.NoahApp.log.txt");
                // Must run after the session is stored, because it reads whichever session
                // DataFmtCodeStd selects.
                LoadToneTHRAudiogram();

            }
            catch (Exception e)
            {
                // Exceptions end here: they are logged under this method's name and not rethrown.
                TAppLog.LogException("TNoahAudiogram.LoadAudiograms", e, "JALTENIX.NoahApp.log.txt");
            }
            TAppLog.LogMessage("TNoahAudiogram.LoadAudiograms", "End.", "JALTENIX.NoahApp.log.txt");
        }

        #region Method: LoadToneTHRAudiogram
        /// <summary>
        /// Gets and converts measured audiogram data into an JALTENIX.Patient.Audiogram structure
        /// </summary>
        private void LoadToneTHRAudiogram()
        {
            // Scans every record of the current session and routes those weighted in HTL to an ear
            // slot by their first signal output. Left or binaural air goes to
            // AirConductionToneTHR[0] and right or binaural air to [1], and bone conduction is
            // routed the same way. A binaural record fills both ears, a later match for the same
            // slot overwrites an earlier one, and a slot that no record matches keeps its previous
            // content.
            TAppLog.LogMessage("TNoahAudiogram.LoadToneTHRAudiogram", "Start.", "JALTENIX.NoahApp.log.txt");

            switch (DataFmtCodeStd)
            {
                case TNoahActionDataFormat.fmt100:
                    for (int i = 0; i < AudioSession100.ToneTHRAudiogram.Length; i++)
                    {
                        // For example, a record with output ACBin and weighting HTL passes this
                        // test and the next one, so its curve is copied into both the left and
                        // right air slots. The same record with any other weighting is skipped by
                        // all four tests.
                        if (((AudioSession100.ToneTHRAudiogram[i].MeasCond.SignalOutput1 == JALTENIX.App.Noah.AudiogramDef100.TSignalOutput.ACL) || (AudioSession100.ToneTHRAudiogram[i].MeasCond.SignalOutput1 == JALTENIX.App.Noah.AudiogramDef100.TSignalOutput.ACBin)) &&
                            (AudioSession100.ToneTHRAudiogram[i].MeasCond.dBWeighting1 == JALTENIX.App.Noah.AudiogramDef100.TdBWeighting.HTL))
                        {
                            // A format 100 record is converted into the existing slot object
                            // rather than replacing it.
                            Convert100To200ToneTHRAudiogram(AudioSession100.ToneTHRAudiogram[i], AirConductionToneTHR[0]);
                        }
                        if (((AudioSession100.ToneTHRAudiogram[i].MeasCond.SignalOutput1 == JALTENIX.App.Noah.AudiogramDef100.TSignalOutput.ACR) || (AudioSession100.ToneTHRAudiogram[i].MeasCond.SignalOutput1 == JALTENIX.App.Noah.AudiogramDef100.TSignalOutput.ACBin)) &&
                            (AudioSession100.ToneTHRAudiogram[i].MeasCond.dBWeighting1 == JALTENIX.App.Noah.AudiogramDef100.TdBWeighting.HTL))
                        {
                            Convert100To200ToneTHRAudiogram(AudioSession100.ToneTHRAudiogram[i], AirConductionToneTHR[1]);
                        }
                        if (((AudioSession100.ToneTHRAudiogram[i].MeasCond.SignalOutput1 == JALTENIX.App.Noah.AudiogramDef100.TSignalOutput.BCL) || (AudioSession100.ToneTHRAudiogram[i].MeasCond.SignalOutput1 == JALTENIX.App.Noah.AudiogramDef100.TSignalOutput.BCBin)) &&
                            (AudioSession100.ToneTHRAudiogram[i].MeasCond.dBWeighting1 == JALTENIX.App.Noah.AudiogramDef100.TdBWeighting.HTL))
                        {
                            Convert100To200ToneTHRAudiogram(AudioSession100.ToneTHRAudiogram[i], BoneConductionToneTHR[0]);
                        }
                        if (((AudioSession100.ToneTHRAudiogram[i].MeasCond.SignalOutput1 == JALTENIX.App.Noah.AudiogramDef100.TSignalOutput.BCR) || (AudioSession100.ToneTHRAudiogram[i].MeasCond.SignalOutput1 == JALTENIX.App.Noah.AudiogramDef100.TSignalOutput.BCBin)) &&
                            (AudioSession100.ToneTHRAudiogram[i].MeasCond.dBWeighting1 == JALTENIX.App.Noah.AudiogramDef100.TdBWeighting.HTL))
                        {
                            Convert100To200ToneTHRAudiogram(AudioSession100.ToneTHRAudiogram[i], BoneConductionToneTHR[1]);
                        }
                    }
                    break;

                case TNoahActionDataFormat.fmt200:
                    // Format 200 records need no conversion, so the matching record itself is
                    // placed in the slot.
                    for (int i = 0; i < AudioSession200.ToneTHRAudiogram.Length; i++)
                    {
                        if (((AudioSession200.ToneTHRAudiogram[i].MeasCond.SignalOutput1 == JALTENIX.App.Noah.AudiogramDef200.TSignalOutput.so_ACL) || (AudioSession200.ToneTHRAudiogram[i].MeasCond.SignalOutput1 == JALTENIX.App.Noah.AudiogramDef200.TSignalOutput.so_ACBin)) &&
                            (AudioSession200.ToneTHRAudiogram[i].MeasCond.dBWeighting1 == JALTENIX.App.Noah.AudiogramDef200.TdBWeighting.HTL))
                        {
                            AirConductionToneTHR[0] = AudioSession200.ToneTHRAudiogram[i];
                        }

                        if (((AudioSession200.ToneTHRAudiogram[i].MeasCond.SignalOutput1 == JALTENIX.App.Noah.AudiogramDef200.TSignalOutput.so_ACR) || (AudioSession200.ToneTHRAudiogram[i].MeasCond.SignalOutput1 == JALTENIX.App.Noah.AudiogramDef200.TSignalOutput.so_ACBin)) &&
                            (AudioSession200.ToneTHRAudiogram[i].MeasCond.dBWeighting1 == JALTENIX.App.Noah.AudiogramDef200.TdBWeighting.HTL))
                        {
                            AirConductionToneTHR[1] = AudioSession200.ToneTHRAudiogram[i];
                        }

                        if (((AudioSession200.ToneTHRAudiogram[i].MeasCond.SignalOutput1 == JALTENIX.App.Noah.AudiogramDef200.TSignalOutput.so_BCL) || (AudioSession200.ToneTHRAudiogram[i].MeasCond.SignalOutput1 == JALTENIX.App.Noah.AudiogramDef200.TSignalOutput.so_BCBin)) &&
                            (AudioSession200.ToneTHRAudiogram[i].MeasCond.dBWeighting1 == JALTENIX.App.Noah.AudiogramDef200.TdBWeighting.HTL))
                        {
                            BoneConductionToneTHR[0] = AudioSession200.ToneTHRAudiogram[i];
                        }

                        if (((AudioSession200.ToneTHRAudiogram[i].MeasCond.SignalOutput1 == JALTENIX.App.Noah.AudiogramDef200.TSignalOutput.so_BCR) || (AudioSession200.ToneTHRAudiogram[i].MeasCond.SignalOutput1 == JALTENIX.App.Noah.AudiogramDef200.TSignalOutput.so_BCBin)) &&
                            (AudioSession200.ToneTHRAudiogram[i].MeasCond.dBWeighting1 == JALTENIX.App.Noah.AudiogramDef200.TdBWeighting.HTL))
                        {
                            BoneConductionToneTHR[1] = AudioSession200.ToneTHRAudiogram[i];
                        }
                    }
                    break;
            }

            String sMsg = "";
            // Curve dumps are built only when debugging is on; the Data log line below is written
            // either way.
            if (_IsDebugEnabled)
            {
                sMsg += DebugToneTHRAudiograms(AirConductionToneTHR);
                sMsg += DebugToneTHRAudiograms(AirConductionToneTHR);
                sMsg += DebugToneTHRAudiograms(BoneConductionToneTHR);
                sMsg += DebugToneTHRAudiograms(BoneConductionToneTHR);
            }
            TAppLog.LogMessage("TNoahAudiogram.LoadToneTHRAudiogram", String.Format("Data:\n{0}", sMsg), "JALTENIX.NoahApp.log.txt");
            TAppLog.LogMessage("TNoahAudiogram.LoadToneTHRAudiogram", "End.", "JALTENIX.NoahApp.log.txt");
        }
        #endregion

        #region Method: Convert100To200ToneTHRAudiogram
        /// <summary>
        /// Converts a OAE Audiogram Definition 1.00 into the structure of definition 2.00
        /// </summary>
        /// <param name="src"></param>
        /// <param name="dst"></param>
        private void Convert100To200ToneTHRAudiogram(JALTENIX.App.Noah.AudiogramDef100.TToneTHRAudiogram src, TToneTHRAudiogram dst)
        {
            //TSignal
            dst.MeasCond.SignalType1 = (TSignal)src.MeasCond.SignalType1;
            // Enum fields are cast by numeric value, so each pair of 1.00 and 2.00 enums must
            // share the same numbering. A value with no 2.00 counterpart passes through as an
            // unnamed value without any error.
            dst.MeasCond.SignalType2 = (TSignal)src.MeasCond.SignalType2;

            // Single / Float
            dst.MeasCond.WarbleModFreq1 = src.MeasCond.WarbleModFreq1;
            // Float parameters are copied unchanged, with no unit conversion.
            dst.MeasCond.WarbleModFreq2 = src.MeasCond.WarbleModFreq2;
            dst.MeasCond.WarbleModSize1 = src.MeasCond.WarbleModSize1;
            dst.MeasCond.WarbleModSize2 = src.MeasCond.WarbleModSize2;

            // TAUXParm
            dst.MeasCond.AUXParm1 = (TAUXParm)src.MeasCond.AUXParm1;
            dst.MeasCond.AUXParm2 = (TAUXParm)src.MeasCond.AUXParm2;

            // TSignalOutput
            dst.MeasCond.SignalOutput1 = (TSignalOutput)src.MeasCond.SignalOutput1;
            dst.MeasCond.SignalOutput2 = (TSignalOutput)src.MeasCond.SignalOutput2;

            // TPresentType
            dst.MeasCond.PresentType1 = (TPresentType)src.MeasCond.PresentType1;
            dst.MeasCond.PresentType2 = (TPresentType)src.MeasCond.PresentType2;

            // float 
            dst.MeasCond.PulseModFreq1 = src.MeasCond.PulseModFreq1;
            dst.MeasCond.PulseModFreq2 = src.MeasCond.PulseModFreq2;
            // float 
            dst.MeasCond.PulseDutyCycle1 = src.MeasCond.PulseDutyCycle1;
            dst.MeasCond.PulseDutyCycle2 = src.MeasCond.PulseDutyCycle2;

            // float 
            dst.MeasCond.AMModSize1 = src.MeasCond.AMModSize1;
            dst.MeasCond.AMModSize2 = src.MeasCond.AMModSize2;
            // float 
            dst.MeasCond.FMModSize1 = src.MeasCond.FMModSize1;
            dst.MeasCond.FMModSize2 = src.MeasCond.FMModSize2;

            // float 
            dst.MeasCond.OnTime1 = src.MeasCond.OnTime1;
            dst.MeasCond.OnTime2 = src.MeasCond.OnTime2;

            // float 
            dst.MeasCond.OffTime1 = src.MeasCond.OffTime1;
            dst.MeasCond.OffTime2 = src.MeasCond.OffTime2;

            // float 
            dst.MeasCond.SiSiParm1 = src.MeasCond.SiSiParm1;
            dst.MeasCond.SiSiParm2 = src.MeasCond.SiSiParm2;

            // TTransType	struct for each channel
            dst.MeasCond.TransType1 = (TTransType)src.MeasCond.TransType1;
            dst.MeasCond.TransType2 = (TTransType)src.MeasCond.TransType2;
            // TTransCalStand	struct for each channel
            dst.MeasCond.TransCalStand1 = (TTransCalStand)src.MeasCond.TransCalStand1;
            dst.MeasCond.TransCalStand2 = (TTransCalStand)src.MeasCond.TransCalStand2;

            // TdBWeighting	struct for each channel
            dst.MeasCond.dBWeighting1 = (TdBWeighting)src.MeasCond.dBWeighting1;
            dst.MeasCond.dBWeighting2 = (TdBWeighting)src.MeasCond.dBWeighting2;

            // TCondition	struct for each channel
            dst.MeasCond.Condition1 = (TCondition)src.MeasCond.Condition1;
            dst.MeasCond.Condition2 = (TCondition)src.MeasCond.Condition2;

            // TSpeechThresholdType	struct for each channel
            // != def 1.0
            dst.MeasCond.SpeechThresType = TSpeechThresholdType.th_NotUsed;

            // Nothing is taken from the source for the description fields. They are replaced by
            // empty 15-character buffers with length 0, which discards whatever dst held.
            dst.MeasCond.LenTransDescr = 0;
            dst.MeasCond.TransDescr = new char[15];
            dst.MeasCond.LenHIDescr = 0;
            dst.MeasCond.HIDescr = new char[15];
            dst.MeasCond.AUXParmDescr = new char[15];
            dst.MeasCond.LenAUXParmDescr = 0;
            dst.MeasCond.WordListName = new char[15];
            dst.MeasCond.LenWordListName = 0;

            // TTonePoint is the same
            for (int i = 0; i < dst.Curve.Length; i++)
            {
                // The loop is bounded by dst.Curve, so src.Curve must have at least as many
                // points. Intensities are copied unscaled, so GetIntensityFreq reads the 1.00
                // values as tenths of dB.
                dst.Curve[i].Freq1 = src.Curve[i].Freq1;
                dst.Curve[i].Intensity1 = src.Curve[i].Intensity1;
                dst.Curve[i].Freq2 = src.Curve[i].Freq2;
                dst.Curve[i].Intensity2 = src.Curve[i].Intensity2;
                // Point status is cast by numeric value, like the enums above.
                dst.Curve[i].Status = (TPointStatus)src.Curve[i].Status;
            }
        }
        #endregion

        #region Method: ReadAudiogram500
        /// <summary>
        /// Reads audiometric standard (NOAH Format 500) and stores it in our JALTENIX.Patient.Audiogram structure.
        /// </summary>
        /// <param name="anAction">NOAH module action</param>
        public void ReadAudiogram500(Privevex.Noah.Modules.Action anAction)
        {
            // These defaults, left side and air conduction, apply to any frequency element met
            // before a StimulusSignalOutput element.
            TSide curSide = TSide.Left;
            // AC only points at one of the two member arrays. The signal-output switch reassigns
            // it, which redirects the following curve writes to the air or bone array.
            TToneTHRAudiogram[] AC = AirConductionToneTHR;   // select target structure
            // Had to switch to MemoryStream and -Reader in order to improve performance. (The default file reader was too slow on some Windows XP systems.) 
            using (System.IO.MemoryStream stream = new System.IO.MemoryStream(anAction.GetPublicData()))
            using (XmlTextReader reader = new XmlTextReader(stream))
            {
                // With no resolver set, external entities and DTDs referenced by the XML are not
                // fetched.
                reader.XmlResolver = null;
                // Throws XmlException if the root is not this element. Unlike LoadAudiograms, this
                // method catches nothing, so parse errors reach the caller.
                reader.ReadStartElement("PRIVEVEXAudiometricStandard");

                // i counts the points of the current audiogram and picks the Curve slot each point
                // is written to.
                int i = 0;
                do
                {
                    // The do-while tests the current node before advancing, so the node right
                    // after the root start tag is examined too.
                    if ((reader.NodeType == XmlNodeType.Element) && (reader.Name == "ToneThresholdAudiogram"))
                    {
                        // get a reader restricted to current child element...
                        XmlReader childReader = reader.ReadSubtree();
                        // Restarted for every ToneThresholdAudiogram element, so the points of
                        // each audiogram begin at the same slot.
                        i = 0; // initialize frequency counter for each ear

                        // iterate through child elements
                        while (childReader.Read())
                        {
                            if ((childReader.NodeType == XmlNodeType.Element) && (childReader.Name == "StimulusSignalOutput"))
                            {
                                // The element text selects the target array and side; only the
                                // output field of the chosen slot is set here.
                                switch (reader.ReadString())
                                {
                                    case "AirConductorLeft":
                                        curSide = TSide.Left;
                                        AC = AirConductionToneTHR;
                                        AC[(int)curSide].MeasCond.SignalOutput1 = TSignalOutput.so_ACL;
                                        break;
                                    case "AirConductorRight":
                                        curSide = TSide.Right;
                                        AC = AirConductionToneTHR;
                                        AC[(int)curSide].MeasCond.SignalOutput1 = TSignalOutput.so_ACR;
                                        break;
                                    case "BoneConductorLeft":
                                        curSide = TSide.Left;
                                        AC = BoneConductionToneTHR;
                                        AC[(int)curSide].MeasCond.SignalOutput2 = TSignalOutput.so_BCL;
                                        break;
                                    case "BoneConductorRight":
                                        curSide = TSide.Right;
                                        AC = BoneConductionToneTHR;
                                        AC[(int)curSide].MeasCond.SignalOutput2 = TSignalOutput.so_BCR;
                                        break;
                                    // Any unknown output text falls back to left air conduction.
                                    default:
                                        curSide = TSide.Left;
                                        AC = AirConductionToneTHR;
                                        AC[(int)curSide].MeasCond.SignalOutput1 = TSignalOutput.so_ACL;
                                        break;
                                }
                                // Logs which ear the following points are written to.
                                TAppLog.LogMessage("TNoahAudiogram.ReadAudiogram500()",
                                    String.Format("Audiogram ({0})", (curSide == TSide.Right) ? "R" : "L"),
                                    "JALTENIX.NoahApp.log.txt"
                                );
                            }
                            else if ((childReader.NodeType == XmlNodeType.Element) && (childReader.Name == "StimulusFrequency"))
                            {
                                // StimulusLevel, MaskingFrequency and MaskingLevel are expected
                                // after StimulusFrequency as siblings in that order;
                                // ReadToNextSibling skips any other elements in between. Without
                                // whitespace the reader already stands on the next element, which
                                // IsStartElement takes as it is.
                                int curFreq = childReader.ReadElementContentAsInt();
                                if (!childReader.IsStartElement("StimulusLevel")) childReader.ReadToNextSibling("StimulusLevel");
                                // Levels may be fractional and are rounded half away from zero.
                                // For example, 22.5 becomes 23 and -2.5 becomes -3, which are
                                // later stored as 230 and -30.
                                int curDB = Convert.ToInt32(Math.Round(childReader.ReadElementContentAsFloat(), MidpointRounding.AwayFromZero));
                                if (!childReader.IsStartElement("MaskingFrequency")) childReader.ReadToNextSibling("MaskingFrequency");
                                // The masking frequency is read as an integer in the same way as
                                // the stimulus frequency.
                                int maskFreq = childReader.ReadElementContentAsInt();
                                if (!childReader.IsStartElement("MaskingLevel")) childReader.ReadToNextSibling("MaskingLevel");
                                int maskDB = Convert.ToInt32(Math.Round(childReader.ReadElementContentAsFloat(), MidpointRounding.AwayFromZero));

                                TAppLog.LogMessage("TNoahAudiogram.ReadAudiogram500()",
                                    String.Format("Stimulus: Freq{0}={1}; Masking: Freq{2}={3}", curFreq, curDB, maskFreq, maskDB),
                                    "JALTENIX.NoahApp.log.txt"
                                );

                                i++;
                                // Levels are stored in tenths of dB, as GetIntensityFreq reads them.
                                // Values are narrowed to 16 bits without an overflow check, so
                                // anything outside the Int16 range wraps.
                                AC[(int)curSide].Curve[i].Freq1 = (short)curFreq;
                                AC[(int)curSide].Curve[i].Intensity1 = (short)(curDB * 10);
                                AC[(int)curSide].Curve[i].Freq2 = (short)maskFreq;
                                AC[(int)curSide].Curve[i].Intensity2 = (short)(maskDB * 10);
                            }

                        } // END OF -> Inner Child loop
                    }
                }
                while (reader.Read());
            } // END OF -> Outer Child loop
        }

        #endregion

        #endregion

        #region Methods
        #region Methode: GetIntensityFreq
        /// <summary>
        /// This version Uses Noah_Definition_2_0 and
        ///   an exact frequency comparison.
        /// </summary>
        /// <param name="FreqToUse">frequency to search</param>
        /// <param name="aSide"></param>
        /// <param name="aContentType"></param>
        /// <returns></returns>
        public short GetIntensityFreq(short FreqToUse, TSide aSide, TAudiogramContentType aContentType = TAudiogramContentType.AirConduction)
        {
            // Any side or content type outside the listed cases falls back to the left ear or to
            // air conduction.
            TToneTHRAudiogram ToneTHRAudiogram;

            switch (aContentType)
            {
                case TAudiogramContentType.AirConduction:
                    switch (aSide)
                    {
                        case TSide.Left:
                            ToneTHRAudiogram = AirConductionToneTHR[0];
                            break;
                        case TSide.Right:
                            ToneTHRAudiogram = AirConductionToneTHR[1];
                            break;
                        default:
                            ToneTHRAudiogram = AirConductionToneTHR[0];
                            break;
                    }
                    break;
                case TAudiogramContentType.BoneConduction:
                    switch (aSide)
                    {
                        case TSide.Left:
                            ToneTHRAudiogram = BoneConductionToneTHR[0];
                            break;
                        case TSide.Right:
                            ToneTHRAudiogram = BoneConductionToneTHR[1];
                            break;
                        default:
                            ToneTHRAudiogram = BoneConductionToneTHR[0];
                            break;
                    }
                    break;
                default:
                    switch (aSide)
                    {
                        case TSide.Left:
                            ToneTHRAudiogram = AirConductionToneTHR[0];
                            break;
                        case TSide.Right:
                            ToneTHRAudiogram = AirConductionToneTHR[1];
                            break;
                        default:
                            ToneTHRAudiogram = AirConductionToneTHR[0];
                            break;
                    }
                    break;
            }

            // -1 is the result when no value is found, and GetAudiogram stores it as is for a
            // missing frequency.
            Int16 int_dBMeas = -1;

            // The loop does not stop at a match, so if several points share the frequency, the
            // last one wins. Intensity1 holds tenths of dB, and integer division truncates toward
            // zero: 235 gives 23 and -55 gives -5.
            for (int i = 0; i < ToneTHRAudiogram.Curve.Length; i++)
            {
                if (FreqToUse == ToneTHRAudiogram.Curve[i].Freq1)
                {
                    int_dBMeas = (short)(ToneTHRAudiogram.Curve[i].Intensity1 / 10);
                }
            }

            // Only 250 Hz gets a fallback. When no point has exactly 250 Hz, its value is
            // interpolated linearly between neighbouring points.
            if (FreqToUse == 250)
            {
                if (int_dBMeas == -1)
                {
                    Int16 int_frequency1;
                    Int16 int_frequency2;
                    Int16 int_dB1;
                    Int16 int_dB2;

                    int_frequency1 = -1;
                    int_dB1 = -1;
                    int_frequency2 = -1;
                    int_dB2 = -1;

                    // The lower neighbour is the last point with a frequency above 0 and below 250
                    // seen before the first point above 250, where the scan stops. This yields the
                    // two nearest neighbours when points are in ascending frequency order, and
                    // points with frequency 0 or below are never taken as the lower neighbour.
                    for (int i = 0; i < ToneTHRAudiogram.Curve.Length; i++)
                    {
                        if (ToneTHRAudiogram.Curve[i].Freq1 < 250 && ToneTHRAudiogram.Curve[i].Freq1 > 0)
                        {
                            int_frequency1 = ToneTHRAudiogram.Curve[i].Freq1;
                            int_dB1 = (short)(ToneTHRAudiogram.Curve[i].Intensity1 / 10);
                        }

                        if (ToneTHRAudiogram.Curve[i].Freq1 > 250)
                        {
                            int_frequency2 = ToneTHRAudiogram.Curve[i].Freq1;
                            int_dB2 = (short)(ToneTHRAudiogram.Curve[i].Intensity1 / 10);
                            break;
                        }
                    }

                    // Both neighbours are needed; if either is missing, the result stays -1.
                    if (int_frequency1 > -1 && int_frequency2 > -1)
                    {
                        // For example, 125 Hz at 20 dB and 500 Hz at 35 dB give
                        // (35-20)*(250-125)/(500-125)+20 = 15*125/375+20 = 25. The arithmetic is
                        // done in int, so fractions are truncated before the result is narrowed to
                        // Int16.
                        int_dBMeas = (short)((int_dB2 - int_dB1) * (250 - int_frequency1) / (int_frequency2 - int_frequency1) + int_dB1);
                    }
                }
            }
            return int_dBMeas;
        }
        #endregion

        #region Methode: DebugToneTHRAudiograms
        /// <summary>
        /// There is one debug helper per record kind, and each starts its text with a header line
        /// in the same style.
        /// </summary>
        private String DebugToneTHRAudiograms(TToneTHRAudiogram[] audiograms)
        {
            String sMsg = "--- Tone THR Audiograms --------------------------------------'";
            for (Int32 i = 0; i < audiograms.Length; i++)
            {
                audiograms[i].Str();
            }
            return sMsg;
        }

        private String DebugToneTHRAudiograms(JALTENIX.App.Noah.AudiogramDef100.TToneTHRAudiogram[] audiograms)
        {
            String sMsg = "--- Tone THR Audiograms --------------------------------------'";
            for (Int32 i = 0; i < audiograms.Length; i++)
            {
                audiograms[i].Str();
            }
            return sMsg;
        }

        private String DebugToneMCLAudiograms(TToneMCLAudiogram[] audiograms)
        {
            String sMsg = "--- Speech MCL Audiograms --------------------------------------'";
            for (Int32 i = 0; i < audiograms.Length; i++)
            {
                audiograms[i].Str();
            }
            return sMsg;
        }

        private String DebugToneUCLAudiograms(TToneUCLAudiogram[] audiograms)
        {
            String sMsg = "--- Tone UCL Audiograms --------------------------------------'";
            for (Int32 i = 0; i < audiograms.Length; i++)
            {
                audiograms[i].Str();
            }
            return sMsg;
        }
        
        private String DebugSpeechDLAudiograms(TSpeechDLAudiogram[] audiograms)
        {
            String sMsg = "--- Speech DL Audiograms --------------------------------------'";
            for (Int32 i = 0; i < audiograms.Length; i++)
            {
                audiograms[i].Str();
            }
            return sMsg;
        }

        private String DebugSpeechSRTAudiograms(TSpeechSRTAudiogram[] audiograms)
        {
            String sMsg = "--- Speech SRT Audiograms --------------------------------------'";
            for (Int32 i = 0; i < audiograms.Length; i++)
            {
                audiograms[i].Str();
            }
            return sMsg;
        }

        private String DebugSpeechMCLAudiograms(TSpeechMCLAudiogram[] audiograms)
        {
            String sMsg = "--- Speech MCL Audiograms --------------------------------------'";
            for (Int32 i = 0; i < audiograms.Length; i++)
            {
                audiograms[i].Str();
            }
            return sMsg;
        }

        private String DebugSpeechUCLAudiograms(TSpeechUCLAudiogram[] audiograms)
        {
            String sMsg = "--- Speech UCL Audiograms --------------------------------------'";
            for (Int32 i = 0; i < audiograms.Length; i++)
            {
                audiograms[i].Str();
            }
            return sMsg;
        }

        /// <summary>
        /// Format 100 carries no measurement notes. For format 200, both the tone and speech notes
        /// are rendered with TMeasurementNotes.Str, and any other format code gets only the header
        /// and the trailing newline.
        /// </summary>
        private String DebugMeasurementNotes()
        {
            String sMsg = "--- Measurement Notes ------------------------------------";
            switch (DataFmtCodeStd)
            {
                case TNoahActionDataFormat.fmt100:
                    sMsg += "No measurements notes available (not supported in format 100).";
                    break;

                case TNoahActionDataFormat.fmt200:
                    sMsg += AudioSession200.ToneNotes.Str();
                    sMsg += AudioSession200.SpeechNotes.Str();
                    break;
            }
            sMsg += "\n";
            return sMsg;
        }
        #endregion
        #endregion
    }
    #endregion
}
