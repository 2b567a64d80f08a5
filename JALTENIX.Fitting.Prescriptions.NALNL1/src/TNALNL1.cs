/*
 * Holds one ear's fitting settings and audiogram, asks TNALNL_DLL_Wrapper for prescriptive gain
 * data, and turns the 19-band results into chart series, lookup values and tubing and vent advice.
 * SetParameters and SetAudiogram load the state, then GenerateTargets runs
 * GenerateAudiologicalData (crossovers, RECD, REUR and REDD, center frequencies, compression
 * thresholds and ratios) before it computes soft, average and loud gain for the chosen output
 * type. Every wrapper call reads and writes instance arrays, so the order of calls matters:
 * thresholds must be set before targets are generated, and targets must be generated before
 * GetTargetVal reads them. Wrapper failures are caught, logged and shown in message boxes rather
 * than passed on to the caller.
 */
using System;
using System.Collections;
using System.Linq;
using System.Windows.Forms;

using JALTENIX.App.Types;
using JALTENIX.App.Tools;
using JALTENIX.App.Logging;
using JALTENIX.App.Localization;

using JALTENIX.Fitting.Prescriptions.NALNL1;

namespace JALTENIX.Fitting.Prescriptions.NALNL1
{
    /// <summary>
    /// Every field is mutable instance state that later calls reuse, so an instance carries the
    /// results of its last calculation until the next one overwrites them.
    /// </summary>
    public class TNALNL1
    {
        #region Enums

        /// <summary>
        /// Only stored through PrescriptionType; the constructor always selects NAL_NL1.
        /// </summary>
        public enum TNALType
        {
            NAL_NL1,
            NAL_RP
        }

        public enum TNALTransducerType
        {
            ttSupraAuralHeadphone,     // same call to DLL used for RP
            ttInsertEarphone,
            ttInsertEarphoneOwnMold,
            ttLoudspeaker
        }

        public enum TNALTransducerInputQty
        {
            ti_dBHL,
            ti_dBSPLinEarCanal,
            ti_dbSPLinSoundField
        }

        /// <summary>
        /// Cast to int for TccCouplerGain, EarSimulatorGain, GainAt and GetRECDindiv9, so the
        /// declaration order is the code the wrapper receives: tubLibby4 is 0 and tubNone is 7.
        /// Reordering members changes what is sent.
        /// </summary>
        public enum TNALTubing
        {
            tubLibby4,
            tubLibby3,
            tubCFA2,
            tubCFA3,
            tub13,
            tub6C5,
            tub6C10,
            tubNone                         // Not available for NAL-NL1
        }

        /// <summary>
        /// Sent to the wrapper as an int in the same calls, from ventTight as 0 to ventOpen as 5.
        /// GetVentSuggestion has a branch for each of the six members.
        /// </summary>
        public enum TNALVent
        {
            ventTight,
            ventOccluded,
            vent1mm,
            vent2mm,
            vent3mm,
            ventOpen
        }

        /// <summary>
        /// Only stored through RECDValuePurpose; the constructor sets valInit.
        /// </summary>
        public enum TNALValuePurpose
        {
            valForDisplay = 0,
            valInit = 1,
            valForCalc = 2
        }

        /// <summary>
        /// Passed as its explicit int value (0, 1 or 2) into each gain and compression-ratio call.
        /// </summary>
        public enum TNALMPOLimiting
        {
            mpoLimitOff = 0,
            mpoWidebandLimit = 1,
            mpoMultiChLimit = 2
        }

        public enum TNALMicRefPosition
        {
            refUndisturbedField = 0,
            refHeadSurface = 1
        }

        public enum TNALOrientation
        {
            orHeadAngle0 = 0,
            orHeadAngle45 = 1
        }

        /// <summary>
        /// SetParameters chooses a vent default for each member, and only itBTE also gets a tubing
        /// default. GetTubingSuggestion gives advice for itBTE only.
        /// </summary>
        public enum TNALInstrumentType
        {
            itCIC,
            itITC,
            itITE,
            itBTE
        }

        /// <summary>
        /// GenerateTargets switches on this to decide which getter fills the three target curves.
        /// The same value is cast to int for CompressionThreshold and GainAt.
        /// </summary>
        public enum TNALOutputType
        {
            outputREIG,
            outputREAG,
            output2ccCoupler,
            outputEarSimulator
        }

        /// <summary>
        /// The explicit values 0 and 1 are what TccCouplerGain and EarSimulatorGain receive.
        /// </summary>
        public enum TNALTargetType
        {
            targetREIG = 0,
            targetREAG = 1
        }

        public enum TNALTestSignalBandwidth
        {
            sigBroadband,
            sigNarrowband
        }

        /// <summary>
        /// Each member's numeric value is the level itself, so the (int) casts hand 40 to 90
        /// straight to the wrapper. GetGainAt gives 40 and 60 their own arrays, and every other
        /// level shares GainLoud.
        /// </summary>
        public enum TNALTestSignalLevel
        {
            level40 = 40,
            level50 = 50,
            level60 = 60,
            level65 = 65,
            level70 = 70,
            level80 = 80,
            level90 = 90
        }

        public enum TNALFitting
        {
            fitMonaural,
            fitBinaural
        }

        /// <summary>
        /// GenerateAudiologicalData reads predicted RECD from the wrapper and then writes it back,
        /// but for HA1 and HA2 it writes the current values first and then reads.
        /// </summary>
        public enum TNALRECDmeasType
        {
            measPredictedValues,
            measHA1,
            measHA2
        }

        public enum TNALGraphLineType
        {
            lnSolidLine,
            lnDottedLine
        }

        /// <summary>
        /// With dataProgSupplied, GenerateAudiologicalData zeroes the matching REUR or REDD arrays
        /// before the wrapper calls. With dataUserSupplied the arrays keep whatever the caller put
        /// in them.
        /// </summary>
        public enum TNALDataSupplier
        {
            dataProgSupplied,
            dataUserSupplied
        }

        /// <summary>
        /// Nineteen bands whose ordinal i is the index into every 19-element array and matches
        /// NALFreqIdx[i] in kHz, for example fq1000 is 9 and NALFreqIdx[9] is 1.0. The conversion
        /// methods cast a loop index to this type to test whether a band is selected.
        /// </summary>
        public enum TNALFreq
        {
            fq125,
            fq160,
            fq200,
            fq250,
            fq315,
            fq400,
            fq500, 
            fq630,
            fq800,
            fq1000,
            fq1250,
            fq1600,
            fq2000,
            fq2500,
            fq3150,
            fq4000,
            fq5000,
            fq6300,
            fq8000
        }

        /// <summary>
        /// Slot order of the 9-element arrays written by ConvArr19toArr9. Slot 3 (1500 Hz) is
        /// interpolated because the 19 bands have no 1500 Hz entry.
        /// </summary>
        public enum TNALFreq9
        {
            fqa250,
            fqa500,
            fqa1000,
            fqa1500,
            fqa2000,
            fqa3000,
            fqa4000,
            fqa6000,
            fqa8000
        }

        /// <summary>
        /// Ten standard frequencies, the same set NALFreqIdx10 lists in kHz.
        /// </summary>
        public enum TNALFreq10
        {
            freq10std250,
            freq10std500,
            freq10std750,
            freq10std1000,
            freq10std1500,
            freq10std2000,
            freq10std3000,
            freq10std4000,
            freq10std6000,
            freq10std8000
        }
            
        #endregion Enums

        #region Class Members

        /// <summary>
        /// Band centers in kHz, one per TNALFreq member in the same order. AssignTargetSeries uses
        /// them as chart x values, so the axis is in kHz.
        /// </summary>
        private static double[] NALFreqIdx = { 0.125, 0.16, 0.2, 0.25, 0.315, 0.4, 0.5, 0.63, 0.8, 1d, 1.25, 1.6, 2d, 2.5, 3.15, 4d, 5d, 6.3, 8d };
        /// <summary>
        /// The eleven-entry list begins at 0.125 kHz, and the ten-entry list below is the same
        /// without that first value.
        /// </summary>
        private static double[] NALFreqIdx11 = { 0.125, 0.25, 0.5, 0.75, 1d, 1.5, 2d, 3d, 4d, 6d, 8d };
        private static double[] NALFreqIdx10 = { 0.25, 0.5, 0.75, 1d, 1.5, 2d, 3d, 4d, 6d, 8d };

        // Property Backer Variables
        private TNALType FPrescriptionType = TNALType.NAL_NL1;
        private double FDLLVersion = 0.0f;
        private TNALInstrumentType FInstrumentType = TNALInstrumentType.itCIC;
        private TNALTargetType FTargetType = TNALTargetType.targetREIG;
        private TNALOutputType FOutputType = TNALOutputType.output2ccCoupler;   //REAG is not supported for BW = HF, so default to 2-cc coupler 
        /// <summary>
        /// Sent as the channel count to every wrapper call. GenerateAudiologicalData has fallback
        /// crossovers only for 2, 4 and 8.
        /// </summary>
        private int FNumChannels = 4;
        private TNALGraphLineType FGraphLineType = TNALGraphLineType.lnSolidLine;
        private TNALRECDmeasType FRECDMeasType = TNALRECDmeasType.measPredictedValues;
        private TNALTubing FTubing = TNALTubing.tubNone;
        private TNALVent FVent = TNALVent.ventTight;
        private TNALFitting FFittingType = TNALFitting.fitMonaural;     //fitMonaural=0; fitBinaural=1;
        private TNALMicRefPosition FMicRefPosition = TNALMicRefPosition.refHeadSurface;       //Mic position relative to pinna; refUndisturbedField=0; refHeadSurface=1;
        private TNALOrientation FSoundDirection = TNALOrientation.orHeadAngle0;             //Azimuth; orHeadAngle0=0; orHeadAngle45=1;
        private TNALMPOLimiting FMPOLimiting = TNALMPOLimiting.mpoLimitOff;     // 0=off, 1=wideband, 2=multichannel
        /// <summary>
        /// Birth date as a yyyymmdd integer, the form the RECD and REUR wrapper calls receive. The
        /// PatientBirthDate setter rebuilds it.
        /// </summary>
        private int FBirthDate = 0;
        private TNALTestSignalBandwidth FTestSignalBandwidth = TNALTestSignalBandwidth.sigBroadband;     //sigBroadband=0; sigNarrowband=1
        /// <summary>
        /// Input level for every gain getter. GenerateTargets overwrites it three times and leaves
        /// it at the loud level.
        /// </summary>
        private TNALTestSignalLevel FCurTestSignalLevel = TNALTestSignalLevel.level50;
        /// <summary>
        /// The three levels GenerateTargets computes targets at and GetGainAt then evaluates. With
        /// the defaults these are 40, 60 and 80.
        /// </summary>
        private TNALTestSignalLevel FLevelLoudTarget = TNALTestSignalLevel.level80;
        private TNALTestSignalLevel FLevelSoftTarget = TNALTestSignalLevel.level40;
        private TNALTestSignalLevel FLevelAvgTarget = TNALTestSignalLevel.level60;
        private bool FDisplayErrors = false;
        private TNALDataSupplier FREDDMeasType = TNALDataSupplier.dataProgSupplied;     //dataProgSupplied=0; dataUserSupplied=1
        private TNALDataSupplier FREURMeasType = TNALDataSupplier.dataProgSupplied;     //dataProgSupplied=0; dataUserSupplied=1
        /// <summary>
        /// The constructor replaces this 0 with 52 before any use. CompressionThreshold receives it
        /// in both places it is called.
        /// </summary>
        private int FWidebandCompressionThresh = 0;     //Unused valid values = 36, 40, or 52 (default)
        private TNALValuePurpose FRECDValuePurpose = TNALValuePurpose.valInit;
        private TNALTransducerInputQty FTransducerInputQuantity = TNALTransducerInputQty.ti_dBHL;        //ti_dBHL=0; ti_dBSPLinEarCanal=1; ti_dbSPLinSoundField=2
        private TNALTransducerType FTransducerType = TNALTransducerType.ttSupraAuralHeadphone;          // ttSupraAuralHeadphone=0; ttInsertEarphone=1; ttInsertEarphoneOwnMold=2; ttLoudspeaker=3

        // Misc Vars
        private string FTubingSuggestion = String.Empty;
        private string FVentSuggestion = String.Empty;
        /// <summary>
        /// Remains DateTime.MinValue until PatientBirthDate is set, while the constructor already
        /// gives FBirthDate 20000101, so the two can disagree until then.
        /// </summary>
        DateTime m_PatientBirthDate = DateTime.MinValue;

        // Audiogram Thresholds
        int[] AirConductionThresholds = new int[9];
        /// <summary>
        /// Nine-slot thresholds filled by SetAudiogram, which skips input index 2.
        /// isAudiogramEmpty, both suggestion methods and every wrapper call read these slots.
        /// </summary>
        int[] BoneConductionThresholds = new int[9];
        /// <summary>
        /// SetParameters fills this with the other ear's thresholds for a binaural fitting and with
        /// zeros otherwise.
        /// </summary>
        int[] AirConductionThresholdsOther = new int[9];

        // Prescriptive Targets
        double[] SoftTarget = new double[19];
        /// <summary>
        /// The three 19-band targets are copied element by element from the getter arrays in
        /// GenerateTargets. GetValAtFreq reads them through GetTargetVal.
        /// </summary>
        double[] AvgTarget = new double[19];
        double[] LoudTarget = new double[19];

        // 9-channel pure tone equivs of 20-element arrays for display
        double[] RealEarCouplerDiff9 = new double[9];
        /// <summary>
        /// Nine-slot versions that the RECD, REUR and REDD wrapper calls in
        /// GenerateAudiologicalData read and write.
        /// </summary>
        double[] RealEarUnaidedResp9 = new double[9];
        double[] RealEarDialDiff9 = new double[9];
        double[] REIR9 = new double[9];
        double[] REAG9 = new double[9];
        double[] ESG9 = new double[9];
        double[] TwoCCCouplerGain9 = new double[9];

        // 11-channel dialable equivs of 20-element arrays for display
        double[] TwoCCCouplerGain11 = new double[11];

        // Predictive stimulus responses for graph./tables
        double[] REIR = new double[19];
        /// <summary>
        /// Each getter reuses its array on every call, so the next call at another level overwrites
        /// the previous result in place.
        /// </summary>
        double[] REAG = new double[19];
        double[] ESG = new double[19];
        double[] TwoCCCouplerGain = new double[19];
        /// <summary>
        /// Filled by GetGainAt: GainSoft for level 40, GainAvg for level 60, and GainLoud for any
        /// other level.
        /// </summary>
        double[] GainSoft = new double[19];
        double[] GainAvg = new double[19];
        double[] GainLoud = new double[19];

        // 19-channel? versions of DLL arrays for computation/display
        double[] RealEarCouplerDiff = new double[19];
        /// <summary>
        /// Full 19-band real-ear arrays. GenerateAudiologicalData zeroes them only when their data
        /// is program-supplied or predicted.
        /// </summary>
        double[] RealEarUnaidedResp = new double[19];
        double[] RealEarDialDiff = new double[19];
        /// <summary>
        /// Eighteen crossover slots in kHz. Slot 0 is never plotted, and the 2, 4 and 8 channel
        /// fallbacks fill slots from 1 upward.
        /// </summary>
        double[] CrossoverFreq = new double[18];
        double[] CompressionThresh = new double[19];
        double[] CR = new double[19];
        /// <summary>
        /// CenterFreq is computed from CrossoverFreq and then read by CompressionRatio and GainAt,
        /// so it must be filled before those calls.
        /// </summary>
        int[] CenterFreq = new int[19];
        int[] FreqInCh = new int[19];
        int[] GraphLine = new int[19];
        /// <summary>
        /// Twenty per-channel flags for CompressionThreshold. GenerateAudiologicalData sets all of
        /// them true, and SetCompressionThresholds sets all of them false.
        /// </summary>
        bool[] CalcChannel = new bool[20];

        // NAL Target Chart Line Series
        private TChartSeries m_SoftTargetSeries = new TChartSeries();
        /// <summary>
        /// Each series object is created once and is only cleared and refilled afterwards, so a
        /// caller holding a reference from a property sees every later update.
        /// </summary>
        private TChartSeries m_AvgTargetSeries = new TChartSeries();
        private TChartSeries m_LoudTargetSeries = new TChartSeries();
        private TChartSeries m_CrossoverSeries = new TChartSeries();

        #endregion Class Members

        /// <summary>
        /// Sets the working defaults. Where they differ from the field initializers these values
        /// win: MicRefPosition becomes refUndisturbedField, the wideband threshold becomes 52 and
        /// the birth date becomes 20000101.
        /// </summary>
        public TNALNL1()
        {
            // DLL calls for following function return values:
            // 0 = Success
            // 1 = Frequency index out of range (0<=F<=20).
            // 2 = Level is not one of the recognized values (40, 50, 60, 65, 70, 75, 80, 85, 90).
            // 3 = At least one of the audition thresholds is out range (0 <= threshold <= 120).
            // 4 = Birthday is not valid (must have a 4-digit year).
            // 5 = Array full
            // 6 = No appropriate input has been made so far
            // 7 = Number of channel parameter must be 2,4,6, or 8 (formerly 1 or 4 valid)
            // 8 = Number of target gain parameter must be 1,2 or 3

            FPrescriptionType = TNALType.NAL_NL1;
            FTubing = TNALTubing.tubNone;
            FTestSignalBandwidth = TNALTestSignalBandwidth.sigBroadband;
            FCurTestSignalLevel = TNALTestSignalLevel.level50;
            FMPOLimiting = TNALMPOLimiting.mpoLimitOff;
            FMicRefPosition = TNALMicRefPosition.refUndisturbedField;
            FBirthDate = 20000101; // 1/1/2000
            FSoundDirection = TNALOrientation.orHeadAngle0;
            FTargetType = TNALTargetType.targetREIG;
            FOutputType = TNALOutputType.output2ccCoupler;
            FNumChannels = 4;
            FDisplayErrors = false;
            FRECDMeasType = TNALRECDmeasType.measPredictedValues;
            FREURMeasType = TNALDataSupplier.dataProgSupplied;
            FREDDMeasType = TNALDataSupplier.dataProgSupplied;
            FWidebandCompressionThresh = 52;
            FRECDValuePurpose = TNALValuePurpose.valInit;
   
            // Newly created arrays already hold zeros, so these loops do not change any value. All
            // arrays in this first loop have 19 elements, which makes the shared bound safe.
            for (int i = 0; i < RealEarCouplerDiff.Length; i++)
            {                      
                RealEarCouplerDiff[i] = 0f;
                RealEarUnaidedResp[i] = 0f;
                RealEarDialDiff[i] = 0f;
                TwoCCCouplerGain[i] = 0f;
                GainSoft[i] = 0f;
                GainAvg[i] = 0f;
                GainLoud[i] = 0f;
                CR[i] = 0f;
                CenterFreq[i] = 0;
                FreqInCh[i] = 0;
                SoftTarget[i] = 0f;
                AvgTarget[i] = 0f;
                LoudTarget[i] = 0f;
            }

            for (int i = 0; i < TwoCCCouplerGain11.Length; i++)
            {
                TwoCCCouplerGain11[i] = 0f;
            }

            for (int i = 0; i < CrossoverFreq.Length; i++)
            {
                CrossoverFreq[i] = 0f;
            }

            for (int i = 0; i < RealEarCouplerDiff9.Length; i++)
            {
                RealEarCouplerDiff9[i] = 0f;
                RealEarUnaidedResp9[i] = 0f;
                RealEarDialDiff9[i] = 0f;
                REIR9[i] = 0f;
                REAG9[i] = 0f;
                ESG9[i] = 0f;
                TwoCCCouplerGain9[i] = 0f;
            }

            // All three threshold arrays have nine slots, so one bound serves the three of them.
            for (int i = 0; i < AirConductionThresholds.Length; i++)
            {
                AirConductionThresholds[i] = 0;
                BoneConductionThresholds[i] = 0;
                AirConductionThresholdsOther[i] = 0;
            }

            FLevelSoftTarget = TNALTestSignalLevel.level40;
            FLevelAvgTarget = TNALTestSignalLevel.level60;
            FLevelLoudTarget = TNALTestSignalLevel.level80;
        }

        #region Properties
        public TNALType PrescriptionType
        {
            get { return this.FPrescriptionType; }
            set { this.FPrescriptionType = value; }
        }

        public double NALDLLVersion
        {
            get 
            {
                // Asks the wrapper on each read, so the value reflects the loaded library rather
                // than anything stored in this instance.
                double dllVersion;
                int iMajor = 0;
                int iMinor = 0;

                if (TNALNL_DLL_Wrapper.dllVersion(ref iMajor, ref iMinor) == 0)
                {
                    // Minor is treated as a tenth: major 1 and minor 4 give 1.4.
                    dllVersion = iMajor + (iMinor / 10.0);                    
                }
                else
                {
                    // A nonzero status from dllVersion is reported as -1 rather than thrown.
                    dllVersion = -1;
                }

                return dllVersion;
            }

            set
            {
                FDLLVersion = value; 
            }
        }

        public TNALInstrumentType InstrumentType
        {
            get { return this.FInstrumentType; }
            set { this.FInstrumentType = value; }
        }

        public TNALTargetType TargetType
        {
            get { return this.FTargetType; }
            set { this.FTargetType = value; }
        }

        public TNALOutputType OutputType
        {
            get { return this.FOutputType; }
            set { this.FOutputType = value; }
        }

        public int NumChannels  //DLL uses 19 channels. FNumChannels is for the HI hardware or GUI - 2, 4(current?), 6, or 8. 
        {
            get { return this.FNumChannels; }
            set 
            {
                this.FNumChannels = value;
            }
        }

        public TNALTubing Tubing
        {
            get { return this.FTubing; }
            set { this.FTubing = value; }
        }

        public TNALVent Vent
        {
            get { return this.FVent; }
            set { this.FVent = value; }
        }

        public TNALRECDmeasType RECDMeasType
        {
            get { return this.FRECDMeasType; }
            set { this.FRECDMeasType = value; }
        }

        public TNALDataSupplier REDDMeasType
        {
            get { return this.FREDDMeasType; }
            set { this.FREDDMeasType = value; }
        }

        public TNALDataSupplier REURMeasType
        {
            get { return this.FREURMeasType; }
            set { this.FREURMeasType = value; }
        }

        public TNALGraphLineType GraphLineType
        {
            get { return this.FGraphLineType; }
            set { this.FGraphLineType = value; }
        }

        public TNALFitting FittingType
        {
            get { return this.FFittingType; }
            set { this.FFittingType = value; }
        }

        public TNALOrientation SoundDirection
        {
            get { return this.FSoundDirection; }
            set { this.FSoundDirection = value; }
        }

        public TNALMicRefPosition MicRefPosition
        {
            get { return this.FMicRefPosition; }
            set { this.FMicRefPosition = value; }
        }

        public TNALMPOLimiting MPOLimiting
        {
            get { return this.FMPOLimiting; }
            set { this.FMPOLimiting = value; }
        }

        public DateTime PatientBirthDate
        {
            get { return m_PatientBirthDate; }
            set
            {
                // A DateTime.MinValue input is first replaced by January 1 of the year 65 years
                // before the current year.
                m_PatientBirthDate = ValidatePatientBirthdate(value);
                // Builds the yyyymmdd integer, for example 7 March 1958 gives "19580307" and
                // therefore 19580307.
                FBirthDate = Convert.ToInt32(String.Format("{0:0000}{1:00}{2:00}", m_PatientBirthDate.Year, m_PatientBirthDate.Month, m_PatientBirthDate.Day));
            }
        }

        public TNALTestSignalBandwidth TestSignalBandwidth
        {
            get { return this.FTestSignalBandwidth; }
            set { this.FTestSignalBandwidth = value; }
        }

        public TNALTestSignalLevel CurTestLevel
        {
            get { return this.FCurTestSignalLevel; }
            set { this.FCurTestSignalLevel = value; }
        }

        public TNALTestSignalLevel LevelSoftTarget
        {
            get { return this.FLevelSoftTarget; }
            set { this.FLevelSoftTarget = value; }
        }

        public TNALTestSignalLevel LevelAvgTarget
        {
            get { return this.FLevelAvgTarget; }
            set { this.FLevelAvgTarget = value; }
        }

        public TNALTestSignalLevel LevelLoudTarget
        {
            get { return this.FLevelLoudTarget; }
            set { this.FLevelLoudTarget = value; }
        }

        public bool DisplayErrors
        {
            get { return this.FDisplayErrors; }
            set { this.FDisplayErrors = value; }
        }

        public int WidebandCompressionThresh
        {
            get { return this.FWidebandCompressionThresh; }
            set { this.FWidebandCompressionThresh = value; }
        }

        public TNALValuePurpose RECDValuePurpose
        {
            get { return this.FRECDValuePurpose; }
            set { this.FRECDValuePurpose = value; }
        }

        public TNALTransducerType TransducerType
        {
            get { return this.FTransducerType; }
            set { this.FTransducerType = value; }
        }

        public TNALTransducerInputQty TransducerInputQuantity
        {
            get { return this.FTransducerInputQuantity; }
            set { this.FTransducerInputQuantity = value; }
        }

        /// <summary>
        /// Returns the text from the last GetTubingSuggestion call and stays empty until that
        /// method runs; VentSuggestion works the same way with GetVentSuggestion.
        /// </summary>
        public string TubingSuggestion
        { get { return FTubingSuggestion; } }

        public string VentSuggestion
        { get { return FVentSuggestion; } }

        #region NAL Target Chart Line Properties
        public TChartSeries SoftTargetSeries
        { get { return m_SoftTargetSeries; } }
        public TChartSeries AvgTargetSeries
        { get { return m_AvgTargetSeries; } }
        public TChartSeries LoudTargetSeries
        { get { return m_LoudTargetSeries; } }

        public TChartSeries CrossoverSeries
        { get { return m_CrossoverSeries; } }
        #endregion

        #endregion Properties


        #region Core Algorithm

        /// <summary>
        /// Recomputes coupler gain at the current FCurTestSignalLevel, then shows the 19-band array
        /// together with the 9-slot coupler array as it is currently stored.
        /// </summary>
        public void DisplayTwoCCCouplerGain()
        {
            GetTwoCCCouplerGain();

            string s = "Std Octave Audiometric Freq: \r\n";
            for (int i = 0; i < TwoCCCouplerGain.Length; i++)
            {
                s = s + " [" + Convert.ToString(TwoCCCouplerGain[i]) + "]";
            }

            s = s + "\r\n\r\nStd Audiometric Freq: \r\n";
            for (int i = 0; i < TwoCCCouplerGain9.Length; i++)
            {
                s = s + " [" + Convert.ToString(TwoCCCouplerGain9[i]) + "]";
            }

            MessageBox.Show("2-cc Coupler Gain: \r\n" + s);
          }

        /// <summary>
        /// Passes the instance's thresholds and settings to TccCouplerGain and returns the shared
        /// TwoCCCouplerGain array itself. A caller's reference therefore changes on the next call,
        /// and GenerateTargets copies it out for that reason.
        /// </summary>
        public double[] GetTwoCCCouplerGain()
        {

            try
            {
                TNALNL_DLL_Wrapper.TccCouplerGain(TwoCCCouplerGain,
                                           AirConductionThresholds,
                                           BoneConductionThresholds,
                                           (int)FCurTestSignalLevel,
                                           (int)SoundDirection,
                                           (int)MicRefPosition,
                                           (int)MPOLimiting,
                                           FNumChannels,
                                           (int)FTargetType,
                                           (int)InstrumentType,
                                           AirConductionThresholds,     //spare
                                           (int)FittingType,
                                           false,                       // TRUE debug mode; FALSE normal operation
                                           0,                           //not used
                                           (int)Tubing,
                                           (int)Vent,
                                           (int)RECDMeasType,           //data is predicted (0), HA1 (1), or HA2 (2)
                                           GraphLine);                  //output variable
                
                // Only the 8 kHz slot (index 18) is patched, and only when it is exactly 0. If
                // index 17 holds 32 and index 18 holds 0, index 18 becomes 32.
                int idx=TwoCCCouplerGain.Length-1;
                if(TwoCCCouplerGain[idx]==0)
                {
                    TwoCCCouplerGain[idx]=TwoCCCouplerGain[idx-1];
                }

                // Refreshes the 11-slot dialable version from the patched 19 bands.
                ConvArr19toArr11(ref TwoCCCouplerGain11, TwoCCCouplerGain);
            }
            catch (Exception ex)
            {
                TAppLog.LogException("TNALNL1.GetTwoCCCouplerGain", ex, "JALTENIX.Log.txt");
                MessageBox.Show(String.Format("TNALNL1.GetTwoCCCouplerGain(): \n\r{0}", ex.ToString()),
                                              "Get Two CC Coupler Gain",
                                              MessageBoxButtons.OK,
                                              MessageBoxIcon.Error);
            }

            return TwoCCCouplerGain;
        }

        /// <summary>
        /// Reduces 19 third-octave bands to nine audiometric slots in TNALFreq9 order. Six slots
        /// are copied directly, and 1500, 3000 and 6000 Hz are interpolated from the two bands
        /// around them.
        /// </summary>
        public void ConvArr19toArr9(ref double[] dst_Arr9, double[] src_Arr19)
        {
            int i;
            int j;
            // This local list takes the place of the static NALFreqIdx within the method and holds
            // enum members, not kHz values.
            TNALFreq[] NALFreqIdx = { TNALFreq.fq250, TNALFreq.fq500, TNALFreq.fq1000, TNALFreq.fq1600, 
                                      TNALFreq.fq2000, TNALFreq.fq3150, TNALFreq.fq4000, 
                                      TNALFreq.fq6300, TNALFreq.fq8000 };

            //Set 9-chan pure tone respsonses to 0
            for (i = 0; i < dst_Arr9.Length; i++)
            {
                dst_Arr9[i] = 0;
            }

            j = 0;
            for (i = 0; i < src_Arr19.Length; i++)
            {
                // Casting the loop index to TNALFreq checks whether band i is one of the nine
                // selected bands, so the source is indexed by band ordinal.
                if (NALFreqIdx.Contains((TNALFreq)i))
                {
                    // Band 11 is 1600 Hz. Its result is the value at 1500 Hz taken from bands 10
                    // (1250 Hz) and 11, and it lands in slot 3.
                    if (i == 11)
                    {
                        dst_Arr9[j] = TMath.Interpolate(1250.0, src_Arr19[i - 1], 1600.0, src_Arr19[i], 1500.0);
                    }
                    else if (i == 14)
                    {
                        dst_Arr9[j] = TMath.Interpolate(2500.0, src_Arr19[i - 1], 3150.0, src_Arr19[i], 3000.0);
                    }
                    else if (i == 17)
                    {
                        dst_Arr9[j] = TMath.Interpolate(5000.0, src_Arr19[i - 1], 6300.0, src_Arr19[i], 6000.0);
                    }
                    else
                    {
                        dst_Arr9[j] = src_Arr19[i];
                    }

                    // j advances only on selected bands, so the nine matches fill slots 0 to 8 in
                    // order. The destination needs at least nine slots.
                    j = j + 1;
                }
            }

        }

        /// <summary>
        /// Picks eleven of the 19 bands (0, 3, 6, 9, 11, 12, 14, 15, 16, 17, 18) and writes them to
        /// consecutive slots 0 to 10. Bands 9, 11, 14 and 17 are written as interpolated values and
        /// the rest are copied.
        /// </summary>
        public void ConvArr19toArr11(ref double[] dst_Arr11, double[] src_Arr19)
        {
            int i;
            int j;
            TNALFreq[] NALFreqIdx = { TNALFreq.fq125, TNALFreq.fq250, TNALFreq.fq500, TNALFreq.fq1000, TNALFreq.fq1600, TNALFreq.fq2000, 
                                      TNALFreq.fq3150, TNALFreq.fq4000, TNALFreq.fq5000, TNALFreq.fq6300, TNALFreq.fq8000 };

            //Set 9-Ch Dialable responses to 0
            for (i = 0; i < dst_Arr11.Length; i++)
            {
                dst_Arr11[i] = 0;
            }

            //Assume 500 and 750 are the same and 1250 and 1500 are the same 
            j = 0;        
            for (i = 0; i < src_Arr19.Length; i++)
            {
                if (NALFreqIdx.Contains((TNALFreq)i))
                {
                    // At band 9 the value is taken at 750 with bands 8 and 9 as the two ends,
                    // passed as 500 and 1000. The result lands in slot 3 because three bands were
                    // matched before it.
                    if (i == 9)
                    {
                        dst_Arr11[j] = TMath.Interpolate(500.0, src_Arr19[i - 1], 1000.0, src_Arr19[i], 750.0);
                    }
                    else if (i == 11)
                    {
                        dst_Arr11[j] = TMath.Interpolate(1250.0, src_Arr19[i - 1], 1600.0, src_Arr19[i], 1500.0);
                    }
                    else if (i == 14)
                    {
                        dst_Arr11[j] = TMath.Interpolate(2500.0, src_Arr19[i - 1], 3150.0, src_Arr19[i], 3000.0);
                    }
                    else if (i == 17)
                    {
                        dst_Arr11[j] = TMath.Interpolate(5000.0, src_Arr19[i - 1], 6300.0, src_Arr19[i], 6000.0);
                    }
                    else
                    {
                        dst_Arr11[j] = src_Arr19[i];
                    }

                    // Slot j equals the number of matches so far: band 11 goes to slot 4, band 14
                    // to slot 6 and band 17 to slot 9.
                    j = j + 1;
                }
            }

        }

        /// <summary>
        /// Computes insertion gain at the current FCurTestSignalLevel and returns the shared REIR
        /// array, which the next call overwrites.
        /// </summary>
        public double[] GetRealEarInsertionGain()
        {
            try
            {
                TNALNL_DLL_Wrapper.RealEarInsertionGain(REIR,
                                                 AirConductionThresholds,
                                                 BoneConductionThresholds,
                                                 (int)FCurTestSignalLevel,
                                                 (int)FMPOLimiting,
                                                 FNumChannels,
                                                 (int)FSoundDirection,
                                                 (int)FMicRefPosition,
                                                 AirConductionThresholds,
                                                 (int)FFittingType);
                int idx = REIR.Length - 1;
                // Unlike the coupler path, this copy is unconditional: the 8 kHz slot always takes
                // the 6.3 kHz value.
                REIR[idx] = REIR[idx - 1];
                // Refreshes the nine-slot REIR9 from the patched bands.
                ConvArr19toArr9(ref REIR9, REIR);

            }
            catch (Exception ex)
            {
                TAppLog.LogException("TNALNL1.GetRealEarInsertionGain()", ex, "JALTENIX.Log.txt");
                MessageBox.Show(String.Format("TNALNL1.GetRealEarInsertionGain(): \n\r{0}", ex.ToString()),
                                              "Get Real Ear Insertion Gain",
                                              MessageBoxButtons.OK,
                                              MessageBoxIcon.Error);
            }

            return REIR;
        }

        /// <summary>
        /// Same pattern as insertion gain, using RealEarAidedGain with its debug flag false and its
        /// last argument 0, and returning the shared REAG array.
        /// </summary>
        public double[] GetRealEarAidedGain()
        {
            try
            {
                TNALNL_DLL_Wrapper.RealEarAidedGain(REAG,
                                             AirConductionThresholds,
                                             BoneConductionThresholds,
                                             (int)FCurTestSignalLevel,
                                             (int)FSoundDirection,
                                             (int)FMicRefPosition,
                                             (int)FMPOLimiting,
                                             FNumChannels,
                                             AirConductionThresholds,
                                             (int)FFittingType,
                                             false,
                                             0);
                int idx = REAG.Length - 1;
                // Always copies the 6.3 kHz value into the 8 kHz slot before the nine-slot
                // conversion.
                REAG[idx] = REAG[idx - 1];
                ConvArr19toArr9(ref REAG9, REAG);

            }
            catch (Exception ex)
            {
                TAppLog.LogException("TNALNL1.GetRealEarAidedGain()", ex, "JALTENIX.Log.txt");
                MessageBox.Show(String.Format("TNALNL1.GetRealEarAidedGain(): \n\r{0}", ex.ToString()),
                                              "Get Real Ear Aided Gain",
                                              MessageBoxButtons.OK,
                                              MessageBoxIcon.Error);
            }

            return REAG;
        }

        /// <summary>
        /// Ear-simulator gain also sends target type, instrument, tubing, vent and RECD source, and
        /// the wrapper writes GraphLine as a second output.
        /// </summary>
        public double[] GetEarSimulatorGain()
        {
            try
            {
                TNALNL_DLL_Wrapper.EarSimulatorGain(ESG,
                                             AirConductionThresholds,
                                             BoneConductionThresholds,
                                             (int)FCurTestSignalLevel,
                                             (int)FSoundDirection,
                                             (int)FMicRefPosition,
                                             (int)FMPOLimiting,
                                             FNumChannels,
                                             (int)FTargetType,
                                             (int)FInstrumentType,
                                             AirConductionThresholds,
                                             (int)FFittingType,
                                             (int)FTubing,
                                             (int)FVent,
                                             (int)FRECDMeasType,
                                             GraphLine);
                int idx = ESG.Length - 1;
                // Overwrites the 8 kHz slot with the 6.3 kHz value each time, as the other
                // real-ear getters do.
                ESG[idx] = ESG[idx - 1];
                ConvArr19toArr9(ref ESG9, ESG);

            }
            catch (Exception ex)
            {
                TAppLog.LogException("TNALNL1.GetEarSimulatorGain()", ex, "JALTENIX.Log.txt");
                MessageBox.Show(String.Format("TNALNL1.GetEarSimulatorGain(): \n\r{0}", ex.ToString()),
                                              "Get Ear Simulator Gain",
                                              MessageBoxButtons.OK,
                                              MessageBoxIcon.Error);
            }

            return ESG;
        }

        /// <summary>
        /// Loads a caller audiogram of at least ten values into the nine-slot arrays. Zeros at
        /// input indexes 4 and 6 become 999 markers, and so does a zero at index 8 when index 9 is
        /// nonzero. Both the air and the bone arrays receive the same input values.
        /// </summary>
        public void SetAudiogram(int[] AirConduction)
        {
            // 4k not available
            if (AirConduction[4] == 0)
            {
                // The marker is written into the caller's own array, so the caller sees 999 there
                // after the method returns.
                AirConduction[4] = 999;
            }

            // 6k not available
            if (AirConduction[6] == 0)
            {
                AirConduction[6] = 999;
            }

            // 8k not available
            if ((AirConduction[8] == 0) && (AirConduction[9] != 0))
            {
                AirConduction[8] = 999;
            }

            int j;
            int k = 0;
            // With input index 2 skipped, slots 0 to 8 take input indexes 0, 1, 3, 4, 5, 6, 7, 8
            // and 9. The markers from input 4, 6 and 8 land in slots 3, 5 and 7.
            for (j = 0; j < AirConductionThresholds.Length; j++)
            {
                if (k == 2)
                {
                    k = k + 1; //Skip .125 KHz.
                }

                AirConductionThresholds[j] = AirConduction[k];
                BoneConductionThresholds[j] = AirConduction[k];
                k = k + 1;
            }
        }
        
        /// <summary>
        /// Returns true as soon as any of slots 1, 2, 4 or 6 is 0, which are input indexes 1, 3, 5
        /// and 7. A 999 marker counts as present, so only real zeros make the audiogram empty.
        /// </summary>
        public bool isAudiogramEmpty()
        { 
            bool bIsEmpty;
            if ((AirConductionThresholds[1] != 0) && (AirConductionThresholds[2] != 0) && 
                (AirConductionThresholds[4] != 0) && (AirConductionThresholds[6] != 0))
            {
                bIsEmpty = false;
            }
            else
            {
                bIsEmpty = true;
            }

            return bIsEmpty;
        }

        /// <summary>
        /// Resets the per-run outputs, then, for a non-empty audiogram, runs the wrapper steps in
        /// dependency order: crossovers, bandwidth setup, RECD, REUR and REDD, center frequencies,
        /// compression thresholds and compression ratios. Each step has its own try, so a failure
        /// is reported and the later steps still run on whatever the arrays hold.
        /// </summary>
        public void GenerateAudiologicalData()
        {
            int i;

            for (i = 0; i < CrossoverFreq.Length; i++)
            {
                CrossoverFreq[i] = 0;
            }

            for (i = 0; i < FreqInCh.Length; i++)
            {
                FreqInCh[i] = 0;
                CenterFreq[i] = 0;
                CR[i] = 0;
            }

            // Measured RECD (HA1 or HA2) is left untouched so the values supplied by the user
            // reach SetRECDindiv9 below.
            if (FRECDMeasType == TNALRECDmeasType.measPredictedValues)
            {
                for (i = 0; i < RealEarCouplerDiff.Length; i++)
                {
                    RealEarCouplerDiff[i] = 0;
                }

                for (i = 0; i < RealEarCouplerDiff9.Length; i++)
                {
                    RealEarCouplerDiff9[i] = 0;
                }
            }

            // User-supplied REUR data is kept; only the program-supplied case starts from zeros.
            if (FREURMeasType == TNALDataSupplier.dataProgSupplied)
            {
                for (i = 0; i < RealEarUnaidedResp.Length; i++)
                {
                    RealEarUnaidedResp[i] = 0;
                }

                for (i = 0; i < RealEarUnaidedResp9.Length; i++)
                {
                    RealEarUnaidedResp9[i] = 0;
                }
            }


            if (FREDDMeasType == TNALDataSupplier.dataProgSupplied)
            {
                for (i = 0; i < RealEarDialDiff9.Length - 1; i++)
                {
                    RealEarDialDiff[i] = 0;
                }

                for (i = 0; i < RealEarDialDiff9.Length; i++)
                {
                    RealEarDialDiff9[i] = 0;
                }
            }

            // For an empty audiogram no wrapper step runs. Crossover, center frequency and
            // compression ratio stay at the zeros set above, and compression thresholds are zeroed
            // too.
            if (isAudiogramEmpty())
            {
                for (i = 0; i < CompressionThresh.Length; i++)
                {
                    CompressionThresh[i] = 0;
                }
            }
            else    //We have enough data to attempt to calculate targets.
            {
                try
                {
                    // FreqInCh is passed as a further output alongside CrossoverFreq and is
                    // cleared above before each run.
                    TNALNL_DLL_Wrapper.CrossOverFrequencies(CrossoverFreq, FNumChannels, AirConductionThresholds, BoneConductionThresholds, FreqInCh);
                    bool bIsEmpty = true;
                    // The scan stops at the first nonzero crossover. Only an all-zero result
                    // triggers the fallback below.
                    for (i = 0; i < CrossoverFreq.Length; i++)
                    {
                        if (CrossoverFreq[i] != 0)
                        {
                            bIsEmpty = false;
                            break;
                        }
                    }

                    //NOTE: This is a "bug" workaround (i.e. the DLL calculation for n (1) channel is giving crossover=0, which is not valid).
                    if (bIsEmpty)
                    {
                        // Fallback crossovers in kHz start at slot 1. For 4 channels this gives
                        // 0.75, 1.75 and 3.75. Any count other than 2, 4 or 8 keeps all zeros.
                        switch (FNumChannels)
                        {
                            case 2:
                                CrossoverFreq[1] = 1.75f;
                                break;
                            case 4:
                                CrossoverFreq[1] = 0.75f;
                                CrossoverFreq[2] = 1.75f;
                                CrossoverFreq[3] = 3.75f;
                                break;
                            case 8:
                                CrossoverFreq[1] = 0.25f;
                                CrossoverFreq[2] = 0.75f;
                                CrossoverFreq[3] = 1.25f;
                                CrossoverFreq[4] = 1.75f;
                                CrossoverFreq[5] = 2.75f;
                                CrossoverFreq[6] = 3.75f;
                                CrossoverFreq[7] = 5.5f;
                                break;
                        }
                    }

                }
                catch (Exception ex)
                {
                    TAppLog.LogException("TNALNL1.GenerateAudiologicalData()", ex, "JALTENIX.Log.txt");
                    MessageBox.Show(String.Format("TNALNL1.GenerateAudiologicalData(): \n\r{0}", ex.ToString()),
                                                  "Generate Audiological Data",
                                                  MessageBoxButtons.OK,
                                                  MessageBoxIcon.Error);
                }

                try //Added for versions 1.4.90.6 to specifically set the BWC 
                {
                    // Receives CrossoverFreq after the fallback, so the wrapper sees the
                    // substituted values when the computed ones were all zero.
                    TNALNL_DLL_Wrapper.setBWC(FNumChannels, CrossoverFreq);
                }
                catch (Exception ex)
                {
                    TAppLog.LogException("TNALNL1.GenerateAudiologicalData()", ex, "JALTENIX.Log.txt");
                    MessageBox.Show(String.Format("TNALNL1.GenerateAudiologicalData(): \n\r{0}", ex.ToString()),
                                                  "Generate Audiological Data",
                                                  MessageBoxButtons.OK,
                                                  MessageBoxIcon.Error);
                }

                //Generate RECD - For predictive, compute the difference to feed back to the DLL. User input replaces the difference
                // array values for [1] to [9]
                try
                {
                    switch (FRECDMeasType)
                    {
                        case TNALRECDmeasType.measPredictedValues:
                            // For predicted values the wrapper first fills the nine slots and the
                            // same slots are then written back unchanged.
                            TNALNL_DLL_Wrapper.GetRECDindiv9(RealEarCouplerDiff9, (int)FRECDMeasType, FBirthDate, 
                                                        (int)FInstrumentType, (int)FTubing, (int)FVent);
                            TNALNL_DLL_Wrapper.SetRECDindiv9(RealEarCouplerDiff9);
                            break;
                        case TNALRECDmeasType.measHA1:
                        case TNALRECDmeasType.measHA2:
                            // For measured data the user's nine values are written first and then
                            // read back, so RealEarCouplerDiff9 ends holding what the wrapper
                            // returns.
                            TNALNL_DLL_Wrapper.SetRECDindiv9(RealEarCouplerDiff9);
                            TNALNL_DLL_Wrapper.GetRECDindiv9(RealEarCouplerDiff9, (int)FRECDMeasType, FBirthDate,
                                                             (int)FInstrumentType, (int)FTubing, (int)FVent);

                            break;
                    }

                    //Generate REUR
                    TNALNL_DLL_Wrapper.SetREURindiv9(RealEarUnaidedResp9, (int)FREURMeasType, FBirthDate, 
                                                     (int)FSoundDirection, (int)FMicRefPosition);
                    TNALNL_DLL_Wrapper.GetREURindiv9(RealEarUnaidedResp9, (int)FREURMeasType, FBirthDate, 
                                                     (int)FSoundDirection, (int)FMicRefPosition);

                    //Generate REDD
                    TNALNL_DLL_Wrapper.SetREDDindiv9(RealEarDialDiff9, (int)FREDDMeasType);
                    TNALNL_DLL_Wrapper.GetREDDindiv9(RealEarDialDiff9, (int)FREDDMeasType);
                }
                catch (Exception ex)
                {
                    TAppLog.LogException("TNALNL1.GenerateAudiologicalData()", ex, "JALTENIX.Log.txt");
                    MessageBox.Show(String.Format("TNALNL1.GenerateAudiologicalData(): \n\r{0}", ex.ToString()),
                                                  "Generate Audiological Data",
                                                  MessageBoxButtons.OK,
                                                  MessageBoxIcon.Error);
                }

                try
                {
                    // Uses the crossovers settled above, so this call must follow both the
                    // crossover step and the fallback.
                    TNALNL_DLL_Wrapper.CenterFrequencies(CenterFreq, CrossoverFreq, FNumChannels);
                }
                catch (Exception ex)
                {
                    TAppLog.LogException("TNALNL1.GenerateAudiologicalData()", ex, "JALTENIX.Log.txt");
                    MessageBox.Show(String.Format("TNALNL1.GenerateAudiologicalData(): \n\r{0}", ex.ToString()),
                                                  "Generate Audiological Data",
                                                  MessageBoxButtons.OK,
                                                  MessageBoxIcon.Error);
                }

                try
                {
                    //NOTE v1.4.90.6: The return values of the following function are invalid so exceptions are not generated. 
                    //                See postive verification by checking the CrossoverSeries data.
                    //
                    //Select active channels
                    for (i = 0; i < CalcChannel.Length; i++)
                    {
                        CalcChannel[i] = true;
                    }

                    //Compression Thresholds
                    TNALNL_DLL_Wrapper.CompressionThreshold(CompressionThresh, (int)FTestSignalBandwidth, (int)FOutputType,
                                                      FWidebandCompressionThresh, (int)FInstrumentType, (int)FSoundDirection,
                                                      (int)FMicRefPosition, CalcChannel);
                }
                catch (Exception ex)
                {
                    TAppLog.LogException("TNALNL1.GenerateAudiologicalData()", ex, "JALTENIX.Log.txt");
                    MessageBox.Show(String.Format("TNALNL1.GenerateAudiologicalData(): \n\r{0}", ex.ToString()),
                                                  "Generate Audiological Data",
                                                  MessageBoxButtons.OK,
                                                  MessageBoxIcon.Error);
                }

                // Compression Ratios
                try
                {
                    // Reads CrossoverFreq and CenterFreq, so it must come after both steps above.
                    TNALNL_DLL_Wrapper.CompressionRatio(CR, FNumChannels, CrossoverFreq, CenterFreq, AirConductionThresholds, BoneConductionThresholds,
                                                   (int)FSoundDirection, (int)FMicRefPosition, (int)FMPOLimiting, 
                                                   AirConductionThresholds, (int)FFittingType);
                }
                catch (Exception ex)
                {
                    // When FDisplayErrors is false a failure here is silent and CR keeps the zeros
                    // set at the start of this run.
                    if (FDisplayErrors)
                    {
                        TAppLog.LogException("FDisplayErrors TNALNL1.GenerateAudiologicalData()", ex, "JALTENIX.Log.txt");
                        MessageBox.Show(String.Format("TNALNL1.GenerateAudiologicalData(): \n\r{0}", ex.ToString()),
                                                      "Generate Audiological Data",
                                                      MessageBoxButtons.OK,
                                                      MessageBoxIcon.Error);
                    }
                }

                if (FDisplayErrors)
                {
                    DisplayCompressionRatio();
                }
            }
        }
        
        /// <summary>
        /// Shows all 19 compression ratios in one message box, each in brackets.
        /// </summary>
        public void DisplayCompressionRatio()
        {
            int i;
            string s = "Compression Ratio = ";

            for (i = 0; i < CR.Length; i++)
            {
                s = s + "[" + Convert.ToString(CR[i]) + "] ";
            }

            MessageBox.Show(s);
        }

        /// <summary>
        /// Computes gain at one level into the array matched to that level. The loud default of 80
        /// is not listed, so it reaches GainLoud through the default branch, as do 50, 65 and 90.
        /// </summary>
        public void GetGainAt(TNALTestSignalLevel SignalLevel)
        {
            double[] Vals;

            switch (SignalLevel)
            {
                case TNALTestSignalLevel.level40:
                    Vals = GainSoft;
                    break;
                case TNALTestSignalLevel.level60:
                    Vals = GainAvg;
                    break;
                case TNALTestSignalLevel.level70:
                    Vals = GainLoud;
                    break;
                default:
                    Vals = GainLoud;
                    break;
            }

            try
            {
                // Depends on CenterFreq, so GenerateAudiologicalData must have run first for the
                // results to follow the current crossovers.
                TNALNL_DLL_Wrapper.GainAt(Vals, (int)SignalLevel, FNumChannels, (int)FTestSignalBandwidth, (int)FOutputType,
                                      CenterFreq, AirConductionThresholds, BoneConductionThresholds,
                                      (int)FSoundDirection, (int)FMicRefPosition, (int)FMPOLimiting,
                                      (int)FOutputType, (int)FInstrumentType, AirConductionThresholds,
                                      (int)FFittingType, (int)FTubing, (int)FVent, (int)FRECDMeasType);
            }
            catch (Exception ex)
            {
                // Failures are only logged and shown when FDisplayErrors is set; otherwise the
                // gain array keeps its earlier values.
                if (FDisplayErrors)
                {
                    TAppLog.LogException("TNALNL1.GetGainAt()", ex, "JALTENIX.Log.txt");
                    MessageBox.Show(String.Format("TNALNL1.GetGainAt(): \n\r{0}", ex.ToString()),
                                                  "Get Gain At",
                                                  MessageBoxButtons.OK,
                                                  MessageBoxIcon.Error);
                }
            }
        }

        /// <summary>
        /// Writes caller thresholds into slots 1 to 4 of the 19-slot array. The other slots keep
        /// what the last CompressionThreshold call left, and the call is made with every channel
        /// flag false.
        /// </summary>
        public void SetCompressionThresholds(double CT1, double CT2, double CT3, double CT4)
        {
            CompressionThresh[1] = CT1;     //Unused Chan
            CompressionThresh[2] = CT2;     //Chan 1
            CompressionThresh[3] = CT3;     //Chan 2
            CompressionThresh[4] = CT4;     //Chan 3

            for (int i = 0; i < CalcChannel.Length; i++)
            {
                CalcChannel[i] = false;
            }

            try
            {
                TNALNL_DLL_Wrapper.CompressionThreshold(CompressionThresh, (int)FTestSignalBandwidth, (int)FOutputType,
                                                    FWidebandCompressionThresh, (int)FInstrumentType, (int)FSoundDirection,
                                                    (int)FMicRefPosition, CalcChannel);
            }
            catch (Exception ex)
            {
                TAppLog.LogException("TNALNL1.SetCompressionThresholds()", ex, "JALTENIX.Log.txt");
                MessageBox.Show(String.Format("TNALNL1.SetCompressionThresholds(): \n\r{0}", ex.ToString()),
                                              "Set Compression Thresholds",
                                              MessageBoxButtons.OK,
                                              MessageBoxIcon.Error);
            } 
        }
        
        /// <summary>
        /// Soft and Average pick their curves, and every other TCurves value reads LoudTarget.
        /// FreqPos is in Hz and is passed on unchanged.
        /// </summary>
        public double GetTargetVal(TCurves TargetCurve, int FreqPos)
        {
            double TV = 0;
            switch (TargetCurve)
            {
                case TCurves.Soft:
                    TV = GetValAtFreq(SoftTarget, FreqPos);
                    break;
                case TCurves.Average:
                    TV = GetValAtFreq(AvgTarget, FreqPos);
                    break;
                default:
                    TV = GetValAtFreq(LoudTarget, FreqPos);
                    break;
            }

            return TV;
        }
        
        /// <summary>
        /// Maps an audiometric frequency in Hz to a band of a 19-element target array. For example
        /// 1000 reads band 9, and 750 is taken at 0.75 between bands 7 (0.63 kHz) and 8 (0.8 kHz).
        /// </summary>
        public double GetValAtFreq(double[] Target, int FreqPos)
        {
            double TV = 0;

            switch (FreqPos)
            {
                case 250:
                    TV = Target[3];
                    break;
                case 500:
                    TV = Target[6];
                    break;
                case 750:
                    TV = TMath.Interpolate(0.63, Target[7], 0.8, Target[8], 0.75);
                    break;
                case 1000:
                    TV = Target[9];
                    break;
                case 1500:
                    TV = TMath.Interpolate(1.25, Target[10], 1.6, Target[11], 1.5);
                    break;
                case 2000:
                    TV = Target[12];
                    break;
                case 3000:
                    TV = TMath.Interpolate(2.5, Target[13], 3.15, Target[14], 3.0);
                    break;
                case 4000:
                    TV = Target[15];
                    break;
                case 6000:
                    // 6000 Hz reads the 6.3 kHz band directly, without interpolation.
                    TV = Target[17];
                    break;
                case 8000:
                    TV = Target[18];
                    break;
                default:
                    // Any frequency not listed, such as 125 or 5000, returns the -999 sentinel, so
                    // callers must test for it before plotting or comparing.
                    TV = -999;  //Freq not found.
                    break;
            }

            return TV;
        }

        /// <summary>
        /// Runs GenerateAudiologicalData first, so crossovers, center frequencies and compression
        /// data are current before any gain is computed. It then fills the three targets for the
        /// chosen output type and rebuilds all four chart series.
        /// </summary>
        public void GenerateTargets(bool Use3rdOctaves)
        {
            GenerateAudiologicalData();

            // An empty audiogram leaves the four series cleared while the target arrays keep their
            // previous values.
            if (isAudiogramEmpty())
            {
                //Default or Error Values
                SoftTargetSeries.Clear();
                AvgTargetSeries.Clear();
                LoudTargetSeries.Clear();
                CrossoverSeries.Clear();
            }
            else
            {
                switch (FOutputType)
                {
                    case TNALOutputType.outputREIG:
                        // Each level is set before its getter because the getter reads
                        // FCurTestSignalLevel. The result is copied out at once, since all three
                        // calls reuse REIR and without the copy only the loud result would remain.
                        FCurTestSignalLevel = FLevelSoftTarget;
                        GetRealEarInsertionGain();
                        AssignTargetArr(ref SoftTarget, ref REIR);

                        FCurTestSignalLevel = FLevelAvgTarget;
                        GetRealEarInsertionGain();
                        AssignTargetArr(ref AvgTarget, ref REIR);

                        FCurTestSignalLevel = FLevelLoudTarget;
                        GetRealEarInsertionGain();
                        AssignTargetArr(ref LoudTarget, ref REIR);
                        break;

                    case TNALOutputType.outputREAG:
                        FCurTestSignalLevel = FLevelSoftTarget;
                        GetRealEarAidedGain();
                        AssignTargetArr(ref SoftTarget, ref REAG);

                        FCurTestSignalLevel = FLevelAvgTarget;
                        GetRealEarAidedGain();
                        AssignTargetArr(ref AvgTarget, ref REAG);

                        FCurTestSignalLevel = FLevelLoudTarget;
                        GetRealEarAidedGain();
                        AssignTargetArr(ref LoudTarget, ref REAG);
                        break;

                    case TNALOutputType.output2ccCoupler:
                        // Each coupler call also patches a zero 8 kHz slot and refreshes the
                        // 11-slot array before the copy.
                        FCurTestSignalLevel = FLevelSoftTarget;
                        GetTwoCCCouplerGain();
                        AssignTargetArr(ref SoftTarget, ref TwoCCCouplerGain);

                        FCurTestSignalLevel = FLevelAvgTarget;
                        GetTwoCCCouplerGain();
                        AssignTargetArr(ref AvgTarget, ref TwoCCCouplerGain);

                        FCurTestSignalLevel = FLevelLoudTarget;
                        GetTwoCCCouplerGain();
                        AssignTargetArr(ref LoudTarget, ref TwoCCCouplerGain);
                        break;

                    case TNALOutputType.outputEarSimulator:
                        FCurTestSignalLevel = FLevelSoftTarget;
                        GetEarSimulatorGain();
                        AssignTargetArr(ref SoftTarget, ref ESG);

                        FCurTestSignalLevel = FLevelAvgTarget;
                        GetEarSimulatorGain();
                        AssignTargetArr(ref AvgTarget, ref ESG);

                        FCurTestSignalLevel = FLevelLoudTarget;
                        GetEarSimulatorGain();
                        AssignTargetArr(ref LoudTarget, ref ESG);
                        break;
                }

                // Each series gets 19 points at the NALFreqIdx kHz positions.
                AssignTargetSeries(SoftTargetSeries, SoftTarget);
                AssignTargetSeries(AvgTargetSeries, AvgTarget);
                AssignTargetSeries(LoudTargetSeries, LoudTarget);

                // Gain arrays are computed after the targets and do not feed the series; GainSoft,
                // GainAvg and GainLoud are filled for the three levels.
                GetGainAt(FLevelSoftTarget);
                GetGainAt(FLevelAvgTarget);
                GetGainAt(FLevelLoudTarget);

                CrossoverSeries.Clear();
                int cnt = CrossoverFreq.Length;
                // Index 0 is skipped and only positive crossovers are plotted. They are already in
                // kHz, the same axis as the target series. For example, a value of 1.75 plots at
                // 1.75.
                for (int i = 1; i < cnt; i++)
                {
                    if (CrossoverFreq[i] > 0)
                    {
                        // Every crossover marker has y fixed at 100, and x is the crossover in
                        // kHz.
                        CrossoverSeries.Add(new TChartSeriesPoint(CrossoverFreq[i], 100));
                    }
                }
            }
        }

        /// <summary>
        /// Shorthand for GenerateTargets(true).
        /// </summary>
        public void GenerateTargets()
        {
            GenerateTargets(true);
        }

        /// <summary>
        /// Rebuilds the series in place from 19 kHz x values. The target array must have at least
        /// 19 elements or indexing fails.
        /// </summary>
        public void AssignTargetSeries(TChartSeries TargetSeries, double[] Target)
        {
            TargetSeries.Clear();
            for (int i = 0; i <= NALFreqIdx.GetUpperBound(0); i++)
            {
                TargetSeries.Add(new TChartSeriesPoint(NALFreqIdx[i], Target[i]));
            }
        }
        
        /// <summary>
        /// Copies values rather than references, so later getter calls do not change the stored
        /// target. The source must be at least as long as the destination.
        /// </summary>
        public void AssignTargetArr(ref double[] dst, ref double[] src)
        {
            for (int i = 0; i < dst.Length; i++)
            {
                dst[i] = src[i];
            }
        }

        /// <summary>
        /// Sets fitting type, instrument, channel count and birth date, resets tubing and vent to
        /// defaults for the instrument, and loads or zeroes the other ear's thresholds.
        /// </summary>
        public void SetParameters(
            TNALFitting thisFittingType, TNALInstrumentType thisInstrumentType, int thisNumChannels,
            DateTime thisPatientBirthdate,
            int[] thisAirConductionOtherSide    // A separate instance used to generate binaural weighting, Other than Self  (unless Monoaural; then zero-array)
        )
        {
            this.FFittingType = thisFittingType;
            this.FInstrumentType = thisInstrumentType;
            this.FNumChannels = thisNumChannels;
            // Goes through the property so that FBirthDate is rebuilt and a MinValue date is
            // replaced.
            this.PatientBirthDate = thisPatientBirthdate;
            this.FTubing = TNALTubing.tubNone;
            this.FVent = TNALVent.vent2mm;          // Default for In-The-Ear instruments

            // set vent per instrument type
            switch (thisInstrumentType)
            {
                case TNALInstrumentType.itCIC:
                    FVent = TNALVent.vent1mm;
                    break;
                case TNALInstrumentType.itITC:
                    FVent = TNALVent.vent2mm;
                    break;
                case TNALInstrumentType.itITE:
                    FVent = TNALVent.vent3mm;
                    break;
                case TNALInstrumentType.itBTE:
                    FVent = TNALVent.vent2mm;           // Default for BTE
                    FTubing = TNALTubing.tubLibby4;     // Default for BTE
                    break;
            }

            // Set Other Side or zero
            if (this.FFittingType == TNALFitting.fitBinaural)
            {
                // The other-side array must hold at least nine values for a binaural fitting. For
                // a monaural fitting it is never read.
                for (int i = 0; i < this.AirConductionThresholdsOther.Length; i++)
                {
                    this.AirConductionThresholdsOther[i] = thisAirConductionOtherSide[i];
                }
            }
            else
            {
                for (int i = 0; i < this.AirConductionThresholdsOther.Length; i++)
                {
                    this.AirConductionThresholdsOther[i] = 0;
                }
            }
        }

        /// <summary>
        /// Returns the date unchanged unless it is DateTime.MinValue, which becomes January 1 of
        /// the year 65 years before the current year.
        /// </summary>
        public DateTime ValidatePatientBirthdate(DateTime PatientDOB)
        {
            if (PatientDOB == DateTime.MinValue)
            {
                //If no date is set, default is to set one for 65 years prior, i.e. ~average
                PatientDOB = new DateTime((DateTime.Now.Year - 65), 1, 1);
            }

            return PatientDOB;
        }

        /// <summary>
        /// Advice for BTE tubing, decided by d = slot 6 minus slot 4, which are input indexes 7 and
        /// 5. The branches are tested in order and the first match wins. For example, a BTE with
        /// Libby4 tubing, slot 6 at 30 and slot 4 at 40 gives d = -10, below -5, so horn tubing is
        /// suggested.
        /// </summary>
        public string GetTubingSuggestion()
        {
            //if no BTE and no tubing then set to "".
            if ((FInstrumentType != TNALInstrumentType.itBTE) || 
                (new System.Collections.ArrayList {TNALTubing.tubNone}).Contains(FTubing))
            {
                // Any non-BTE instrument, or a BTE with tubNone, gets the not-applicable text
                // without looking at thresholds.
                FTubingSuggestion = Resources.rsNotApplicable;
            }
            else if (((AirConductionThresholds[6] - AirConductionThresholds[4]) > 0) &&
                     (new System.Collections.ArrayList {TNALTubing.tub6C5, TNALTubing.tub6C10}).Contains(FTubing) &&
                     (FInstrumentType == TNALInstrumentType.itBTE))
            {
                FTubingSuggestion = Resources.rsConstrictingTubing;
            }
            else if (((AirConductionThresholds[6] - AirConductionThresholds[4]) < -5) &&
                     (new System.Collections.ArrayList { TNALTubing.tubLibby4, TNALTubing.tubLibby3}).Contains(FTubing) &&
                     (FInstrumentType == TNALInstrumentType.itBTE))
            {
                FTubingSuggestion = Resources.rsHornTubing;
            }
            else if (((AirConductionThresholds[6] - AirConductionThresholds[4]) > 20) &&
                     (AirConductionThresholds[6] < 90) && 
                     (new System.Collections.ArrayList { TNALTubing.tub13, TNALTubing.tub6C5, TNALTubing.tub6C10}).Contains(FTubing) &&
                     (FInstrumentType == TNALInstrumentType.itBTE))
            {
                FTubingSuggestion = Resources.rsConsiderHornTubing;
            }
            else
            {
                // Any BTE case matched by none of the branches above gets the OK text.
                FTubingSuggestion = Resources.rsOK;
            }

            return FTubingSuggestion;
        }

        /// <summary>
        /// Judges the vent from slot 1 alone (input index 1). Each vent size has an occlusion limit
        /// at or below which it warns, and most have an upper limit above which the vent is called
        /// unnecessary. All six vent values have a branch, so the text is always refreshed.
        /// </summary>
        public string GetVentSuggestion()
        {
            if (new System.Collections.ArrayList { TNALVent.ventTight }.Contains(FVent))
            {
                // A tight vent warns up to 45 dB and is OK above that.
                if (AirConductionThresholds[1] <= 45)
                {
                    FVentSuggestion = Resources.rsThisVentSizeGeneratesOcclusion;
                }
                else
                {
                    FVentSuggestion = Resources.rsOK;
                }
            }
            else if (new System.Collections.ArrayList { TNALVent.ventOccluded }.Contains(Vent))
            {
                if (AirConductionThresholds[1] <= 35)
                {
                    FVentSuggestion = Resources.rsThisVentSizeGeneratesOcclusion;
                }
                else
                {
                    FVentSuggestion = Resources.rsOK;
                }
            }
            else if (new System.Collections.ArrayList { TNALVent.vent1mm }.Contains(Vent))
            {
                // A 1 mm vent warns at 35 or below, is not required above 55, and is OK in
                // between. For example, 60 gives the not-required text.
                if (AirConductionThresholds[1] <= 35)
                {
                    FVentSuggestion = Resources.rsThisVentSizeGeneratesOcclusion;
                }
                else if (AirConductionThresholds[1] > 55)
                {
                    FVentSuggestion = Resources.rsThisVentSizeNotRequired;
                }
                else
                {
                    FVentSuggestion = Resources.rsOK;
                }
            }
            else if (new System.Collections.ArrayList { TNALVent.vent2mm }.Contains(Vent))
            {
                // A 2 mm vent is OK from 26 to 45. For example, 30 is above 25 and not above 45,
                // so the result is OK.
                if (AirConductionThresholds[1] <= 25)
                {
                    FVentSuggestion = Resources.rsThisVentSizeGeneratesOcclusion;
                }
                else if (AirConductionThresholds[1] > 45)
                {
                    FVentSuggestion = Resources.rsThisVentSizeNotRequired;
                }
                else
                {
                    FVentSuggestion = Resources.rsOK;
                }
            }
            else if (new System.Collections.ArrayList { TNALVent.vent3mm, TNALVent.ventOpen }.Contains(Vent))
            {
                // 3 mm and open vents never warn of occlusion; above 35 they are reported as not
                // required.
                if (AirConductionThresholds[1] > 35)
                {
                    FVentSuggestion = Resources.rsThisVentSizeNotRequired;
                }
                else
                {
                    FVentSuggestion = Resources.rsOK;
                }
            }
 
            return FVentSuggestion;
        }
        #endregion Core Algorithm
    }
}
