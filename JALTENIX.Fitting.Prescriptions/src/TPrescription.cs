/*
 * Computes gain targets for a soft, average or loud curve at one frequency from a single threshold
 * value a_HTL, and lets the caller cap and roll off those targets by instrument style. The caller
 * sets Type and DetectedSide, then calls SetPrescriptionData. That call stores a copy of the
 * audiogram, the style and the autofit algorithm, and for the NALNL1 type only it configures the
 * TNALNL1 object and generates its targets. GetPrescription then either reads those NAL targets or
 * evaluates one of several FIG6 piecewise curve families, picked by style, power matrix and
 * tubing. LimitTargets and RolloffTargets are called separately and read the same stored style,
 * type and algorithm fields, so all three results depend on the last SetPrescriptionData call.
 */
using System;
using System.Linq;
using System.ComponentModel;

namespace JALTENIX.Fitting.Prescriptions
{
    /// <summary>
    /// Prescription class. Used to keep all the tooling related to the Prescriptions in one place.
    /// </summary>
    public class TPrescription : ICloneable, INotifyPropertyChanged
    //==========================================================================
    {
        /// <summary>
        /// Holds the enum's default value until Type is set. SetPrescriptionData, GetPrescription
        /// and LimitTargets all branch on it, so it must be set before SetPrescriptionData for NAL
        /// targets to be generated.
        /// </summary>
        private App.Types.TPrescriptionType m_prescriptionType;
        /// <summary>
        /// Read only when NAL parameters are built. The default Right gives a monaural NAL fitting,
        /// so it must be changed before SetPrescriptionData to get a binaural one.
        /// </summary>
        private App.Types.TInstrumentDetectedResults m_DetectedSide = App.Types.TInstrumentDetectedResults.Right;
        /// <summary>
        /// Stays Undefined until SetPrescriptionData runs. While Undefined, the FIG6 dispatch falls
        /// to its default and returns 0, LimitTargets returns the chosen curve value unchanged, and
        /// the NAL instrument type maps to itITE.
        /// </summary>
        private App.Types.TInstrumentStyle m_Style = App.Types.TInstrumentStyle.Undefined;
        /// <summary>
        /// Defaults to AutofitV2, which selects the open-ear frequency remap and the deeper rolloff
        /// table until SetPrescriptionData stores another algorithm.
        /// </summary>
        private App.Types.TAutofitAlgorithm m_AutofitAlgorithm = App.Types.TAutofitAlgorithm.AutofitV2;
        /// <summary>
        /// Private copy taken in SetPrescriptionData, so later changes to the caller's array do not
        /// reach the NAL setup.
        /// </summary>
        private int[] m_Audiogram;
        /// <summary>
        /// Created once in the constructor and reused. Its targets are regenerated each time
        /// SetPrescriptionData runs while the type is NALNL1.
        /// </summary>
        private Prescriptions.NALNL1.TNALNL1 m_NALNL1;

        /// <summary>
        /// Raised only from the Type setter, through OnPropertyChanged.
        /// </summary>
        public event PropertyChangedEventHandler PropertyChanged;

        #region Constructors
        /// <summary>
        /// Initialize the Prescription
        /// </summary>
        public TPrescription()
        {
            // The NAL object is allocated here and is assigned nowhere else, so SetNALParameters
            // and GetPrescription use it without null checks.
            m_NALNL1 = new NALNL1.TNALNL1();
        }
        #endregion

        #region Properties
        /// <summary>
        /// The Prescription type <see cref="App.Types.TPrescriptionType"/>
        /// </summary>
        public App.Types.TPrescriptionType Type
        {
            get { return m_prescriptionType; }
            set 
            {
                this.m_prescriptionType = value;
                // The event is raised on every assignment, even when the new value equals the old
                // one.
                this.OnPropertyChanged("Type");
            }
        }

        /// <summary>
        /// Unlike Type, assigning this raises no PropertyChanged event. The value only takes effect
        /// at the next SetPrescriptionData call made while the type is NALNL1.
        /// </summary>
        public App.Types.TInstrumentDetectedResults DetectedSide
        {
            get { return m_DetectedSide; }
            set { m_DetectedSide = value; }
        }
        #endregion


        #region Methods
        protected void OnPropertyChanged(string name)
        {
            // Copying the delegate to a local first means a handler removed on another thread
            // between the null check and the call cannot lead to invoking null.
            PropertyChangedEventHandler handler = this.PropertyChanged;
            if (handler != null)
            {
                handler(this, new PropertyChangedEventArgs(name));
            }
        }

        public object Clone()
        {
            // MemberwiseClone copies fields shallowly. The clone therefore shares the NAL object
            // with the original, so SetPrescriptionData on either one regenerates targets that
            // both see. It also starts with the same audiogram array and the same event
            // subscribers.
            return this.MemberwiseClone();
        }

        /// <summary>
        /// Sets the Prescription fitting variables.
        /// </summary>
        /// <param name="a_Style">The instrument style</param>
        /// <param name="a_Audiogram">The left or right ear audiogram</param>
        /// <param name="NumOfChannels">Number of channels assigned to PWR</param>
        /// <param name="a_AutofitAlgorithm">The Autofit algorithm: Classic or Pro</param>
        public void SetPrescriptionData(App.Types.TInstrumentStyle a_Style, int[] a_Audiogram, int NumOfChannels, App.Types.TAutofitAlgorithm a_AutofitAlgorithm)
        //================================================================
        {
            // A null a_Audiogram throws here, before any other field changes. Otherwise the copy
            // replaces the previous audiogram.
            this.m_Audiogram = (int[])a_Audiogram.Clone();
            this.m_Style = a_Style;
            this.m_AutofitAlgorithm = a_AutofitAlgorithm;

            // Only the NAL targets have to be pregenerated at this time
            if (this.m_prescriptionType == App.Types.TPrescriptionType.NALNL1)
            {
                // Parameters must be passed before GenerateTargets, which works from them. For
                // every other type nothing is generated here, because FIG6 curves are computed on
                // demand in GetPrescription.
                this.SetNALParameters(NumOfChannels);
                this.m_NALNL1.GenerateTargets();
            }
        }

        /// <summary>
        /// Sets the NAL Targets Paramaters to be ready for target determination.
        /// </summary>
        private void SetNALParameters(int NumOfChannels)
        //==============================================
        {
            // These are fixed inputs for SetParameters: the earliest DateTime and a nine-element
            // int array left at its default values.
            DateTime BirthDate = DateTime.MinValue;
            NALNL1.TNALNL1.TNALFitting Storeside;
            int[] speechmap = new int[9];

            // The NAL object receives the private copy of the audiogram, not the caller's array.
            this.m_NALNL1.SetAudiogram(this.m_Audiogram);

            // Only Right maps to fitMonaural. Every other detected side, including unknown
            // values, maps to fitBinaural.
            if (this.m_DetectedSide == App.Types.TInstrumentDetectedResults.Right)
            {
                Storeside = Prescriptions.NALNL1.TNALNL1.TNALFitting.fitMonaural;
            }
            else
            {
                Storeside = Prescriptions.NALNL1.TNALNL1.TNALFitting.fitBinaural;
            }

            // Channel counts above 4 are cut to 4 before they reach the NAL object, so 6 becomes
            // 4. Counts of 4 or fewer pass through unchanged.
            if(NumOfChannels>4) NumOfChannels = 4;

            // The stored style is translated to a NAL instrument class through
            // GetNALInstrumentType.
            this.m_NALNL1.SetParameters(Storeside, this.GetNALInstrumentType(this.m_Style), NumOfChannels, BirthDate, speechmap);
        }

        /// <summary>
        /// Returns one target for one curve, frequency and threshold value. Tubing type and power
        /// matrix matter only on the FIG6 path, and the style and algorithm always come from the
        /// stored fields, not from arguments.
        /// </summary>
        public double GetPrescription(App.Types.TCurves a_TargetCurve, App.Types.TFreq10 a_Frequency, int a_HTL, App.Types.TTubingType a_TubingType, App.Types.TPowerMatrix a_PowerMatrix)
        //====================================================================
        {
            switch (this.m_prescriptionType)
            {
                // At this time no difference between FIG6 First and FIG6 Welnedor 
                case App.Types.TPrescriptionType.FIG6WelnedorV1:
                case App.Types.TPrescriptionType.FIG6WelnedorV2:
                    // Both FIG6 versions share one calculation, which is driven by the stored
                    // m_Style.
                    return this.FIG6WelnedorV2(this.m_Style, a_TargetCurve, a_Frequency, a_HTL, a_TubingType, a_PowerMatrix);

                case App.Types.TPrescriptionType.DSLV5Ped:
                    return 0.0;

                // NALNL1 is part f the NALNL1 Assembly
                case App.Types.TPrescriptionType.NALNL1:
                    // Reads a value precomputed by GenerateTargets, so SetPrescriptionData must
                    // have run with this type first. a_HTL, tubing and power matrix are not used
                    // on this path. The frequency enum goes through TTypeTools.GetFreq and is cast
                    // to int to form the lookup key.
                    return (this.m_NALNL1.GetTargetVal(a_TargetCurve, (int)App.Types.TTypeTools.GetFreq(a_Frequency)));
                
                // The default is to not have a target curve.
                default:
                    return 0.0;
            }
        }

        /// <summary>
        /// Picks a curve family from the style, then from the power matrix or tubing type, and
        /// evaluates it at a_HTL. Styles not listed, such as Undefined and Other, return 0.
        /// </summary>
        private double FIG6WelnedorV2(App.Types.TInstrumentStyle a_Style, App.Types.TCurves a_TargetCurve, App.Types.TFreq10 a_Frequency, int a_HTL, App.Types.TTubingType a_TubingType, App.Types.TPowerMatrix a_PowerMatrix)
        //================================================================
        {
            double target = 0.0;

            switch (a_Style)
            {
                // QUICKFIT is EYEFIT historically
                case App.Types.TInstrumentStyle.CIC:
                case App.Types.TInstrumentStyle.ITC:
                case App.Types.TInstrumentStyle.MiniCIC:
                case App.Types.TInstrumentStyle.MiniCanal:
                    target = this.FIG6WelnedorV2_CIC_MiniCanal(a_TargetCurve, a_Frequency, a_HTL);
                    break;

                // ACCUFIT is HEARFIT historically
                // Very Small Behind The Ear/ Receiver in Canal
                case App.Types.TInstrumentStyle.Canal:
                case App.Types.TInstrumentStyle.RIC:
                    target = this.FIG6WelnedorV2_Canal_HShell(a_TargetCurve, a_Frequency, a_HTL);
                    break;

                // Behind The Ear (Classic BTEs)
                case App.Types.TInstrumentStyle.BTE:
                case App.Types.TInstrumentStyle.BTERitz:
                    // With Super70 the classic BTE styles use the Super70 curves, and all other
                    // power matrices use the BTE and FShell curves.
                    if (a_PowerMatrix == App.Types.TPowerMatrix.Super70)
                        target = this.FIG6WelnedorV2_Super70(a_TargetCurve, a_Frequency, a_HTL);
                    else
                        target = this.FIG6WelnedorV2_BTE_FShell(a_TargetCurve, a_Frequency, a_HTL);
                    break;

                // BTE 4 channel ProWin
                case App.Types.TInstrumentStyle.Super60:
                    target = this.FIG6WelnedorV2_Super60(a_TargetCurve, a_Frequency, a_HTL);
                    break;

                // BTE 4 channel HW
                case App.Types.TInstrumentStyle.Super70:
                    target = this.FIG6WelnedorV2_Super70(a_TargetCurve, a_Frequency, a_HTL);
                    break;
                
                // Open Style (RICs and Open stens with tubes, also BTEs with open/power domes)
                case App.Types.TInstrumentStyle.Open:
                case App.Types.TInstrumentStyle.Slim:
                case App.Types.TInstrumentStyle.IDO:
                    // For the open styles the tubing decides first: the three RIC tubes and
                    // Standard use the BTE and FShell curves, whatever the style.
                    switch (a_TubingType)
                    {
                        case App.Types.TTubingType.RIC270:
                        case App.Types.TTubingType.RIC500:
                        case App.Types.TTubingType.RIC1300:
                        case App.Types.TTubingType.Standard:
                            target = this.FIG6WelnedorV2_BTE_FShell(a_TargetCurve, a_Frequency, a_HTL);
                            break;
                        default:
                            // Any other tubing is split by style. Open uses the Canal and HShell
                            // curves, while Slim and IDO use the open-ear table, the only curve
                            // family whose result depends on a_Frequency.
                            if (a_Style == App.Types.TInstrumentStyle.Open)
                                target = this.FIG6WelnedorV2_Canal_HShell(a_TargetCurve, a_Frequency, a_HTL);
                            else
                                target = this.FIG6WelnedorV2_OpenEar(a_TargetCurve, a_Frequency, a_HTL);
                            break;
                    }
                    break;

                default:
                    target = 0.0;
                    break;
            }

            return target;
        }

        /// <summary>
        /// Maps the stored style to one of four NAL instrument classes. Styles not listed, such as
        /// Super70 and Undefined, get itITE, the same as RIC and BTERitz.
        /// </summary>
        private NALNL1.TNALNL1.TNALInstrumentType GetNALInstrumentType(App.Types.TInstrumentStyle ProductStyle)
        //================================================================
        {
            NALNL1.TNALNL1.TNALInstrumentType result;

            switch (ProductStyle)
            {
                case App.Types.TInstrumentStyle.CIC:
                case App.Types.TInstrumentStyle.ITC:
                case App.Types.TInstrumentStyle.MiniCIC:
                    result = NALNL1.TNALNL1.TNALInstrumentType.itCIC;
                    break;
                case App.Types.TInstrumentStyle.MiniCanal:
                case App.Types.TInstrumentStyle.Canal: // HC - 10 channel Canal
                    result = NALNL1.TNALNL1.TNALInstrumentType.itITC;
                    break;
                case App.Types.TInstrumentStyle.RIC: // RC
                case App.Types.TInstrumentStyle.BTERitz:
                    result = NALNL1.TNALNL1.TNALInstrumentType.itITE;
                    break;
                case App.Types.TInstrumentStyle.Super60:
                case App.Types.TInstrumentStyle.BTE:
                case App.Types.TInstrumentStyle.Other:
                case App.Types.TInstrumentStyle.Open:      // HC - Open Ear was sold with tubes - SA10S
                case App.Types.TInstrumentStyle.Slim: // HS at the time
                case App.Types.TInstrumentStyle.IDO:          // 10 channels
                    result = NALNL1.TNALNL1.TNALInstrumentType.itBTE;
                    break;
                default:
                    result = NALNL1.TNALNL1.TNALInstrumentType.itITE;
                    break;
            }
            return result;
        }

        /// <summary>
        /// Prescription Gain calculation
        /// CIC - MiniCanal
        /// <b>ACCUFIT ONLY HERE:</b> BTE HW (sometimes this differs from below)
        /// </summary>
        private double FIG6WelnedorV2_CIC_MiniCanal(App.Types.TCurves a_TargetCurve, App.Types.TFreq10 a_Frequency, int a_HTL)
        //================================================================
        {
            double target = 0.0;

            // Each curve depends on a_HTL alone, and the Soft and Average formulas are divided by
            // 1.65.
            switch (a_TargetCurve)
            {
                case App.Types.TCurves.Soft:
                    // Values 21 to 25 get 2 and 26 to 30 get 4. From 31 the formula applies: 40
                    // gives (40 - 25) / 1.65 ≈ 9.1, and 70 gives (70 - 22.5 - 5) / 1.65 ≈ 25.8.
                    // The value 255 is tested first, so it gets 0 rather than the top value 31.
                    if (a_HTL <= 20 || a_HTL == 255)
                        target = 0.0;
                    else if (a_HTL <= 25)
                        target = 2.0;
                    else if (a_HTL <= 30)
                        target = 4.0;
                    else if (a_HTL <= 55)
                        target = (a_HTL - 25) / 1.65;
                    else if (a_HTL <= 85)
                        target = (a_HTL - 22.5 - 0.5 * (a_HTL - 60)) / 1.65;
                    else
                        target = 31;
                    break;
                
                case App.Types.TCurves.Average:
                    // At 55 the first formula gives 21 / 1.65 ≈ 12.7, and at 56 the second gives
                    // (44.24 - 23) / 1.65 ≈ 12.9. At 85 the curve reaches about 26.8, just below
                    // the fixed 27 used above that.
                    if (a_HTL <= 20 || a_HTL == 255)
                        target = 0.0;
                    else if (a_HTL <= 55)
                        target = (0.6 * (a_HTL - 20)) / 1.65;
                    else if (a_HTL <= 85)
                        target = (0.79 * a_HTL - 23) / 1.65;
                    else
                        target = 27;
                    break;

                case App.Types.TCurves.Loud:
                    // Traced through the final if: 60 gives 0.1 × 20^1.4 ≈ 6.6 from
                    // DefaultLoudTarget, 100 gives 25, and 255 gives 0.
                    if (a_HTL <= 40 || a_HTL == 255)
                        target = 0.0;
                    else if (a_HTL <= 95)
                        target = 0.1 * Math.Pow(a_HTL - 40, 1.4);
                         // This if stands apart from the chain above, so whatever the chain set is
                         // overwritten. Above 95 the result is 25 (not for the no-response level
                         // 255), otherwise DefaultLoudTarget decides.
                         if(a_HTL > 95 && a_HTL != 255) target = 25; // do NOT replace this with an else. This it is the default.
                    else target = DefaultLoudTarget(a_HTL);
                    break;

                default:
                    target = 0.0;
                    break;
            }

            return target;
        }


        /// <summary>
        /// Prescription Gain calculation
        /// Canal and H Shell
        /// <b>ACCUFIT ONLY HERE:</b> RITZ
        /// </summary>
        private double FIG6WelnedorV2_Canal_HShell(App.Types.TCurves a_TargetCurve, App.Types.TFreq10 a_Frequency, int a_HTL)
        //================================================================
        {
            double target = 0.0 ;

            // Uses the same break points as the CIC curves, but the Soft and Average formulas are
            // divided by 1.45 instead, so Soft at 40 gives 15 / 1.45 ≈ 10.3.
            switch (a_TargetCurve)
            {
                case App.Types.TCurves.Soft:
                    // The value 255 is tested before the range checks, so it yields 0 rather than
                    // the top value 42.
                    if (a_HTL <= 20 || a_HTL == 255)
                        target = 0.0;
                    else if (a_HTL <= 25)
                        target = 3.0;
                    else if (a_HTL <= 30)
                        target = 5.0;
                    else if (a_HTL <= 55)
                        target = (a_HTL - 25) / 1.45;
                    else if (a_HTL <= 85)
                        target = (a_HTL - 22.5 - 0.5 * (a_HTL - 60)) / 1.45;
                    else
                        target = 42;
                    break;

                case App.Types.TCurves.Average:
                    // Average is a single straight segment up to 85, where 0.6 × 65 / 1.45 ≈ 26.9,
                    // and is fixed at 32 above that.
                    if (a_HTL <= 20 || a_HTL == 255)
                        target = 0.0;
                    else if (a_HTL <= 85)
                        target = (0.6 * (a_HTL - 20)) / 1.45;
                    else
                        target = 32;
                    break;

                case App.Types.TCurves.Loud:
                    // Loud uses only the shared DefaultLoudTarget curve.
                    target = DefaultLoudTarget(a_HTL);
                    break;

                default:
                    target = 0.0;
                    break;
            }

            return target;
        }

        /// <summary>
        /// Prescription Gain calculation
        /// BTE - FShell
        /// <b>ACCUFIT ONLY HERE:</b> BTE HW (sometimes this differs from above)
        /// <b>ACCUFIT ONLY HERE:</b> BTE D-BTERitz return tube
        /// </summary>
        private double FIG6WelnedorV2_BTE_FShell(App.Types.TCurves a_TargetCurve, App.Types.TFreq10 a_Frequency, int a_HTL)
        //================================================================
        {
            double target = 0.0;

            // No divisor is applied, so for the same a_HTL these curves sit above the CIC and
            // Canal ones. Soft at 40 gives 15 here.
            switch (a_TargetCurve)
            {
                case App.Types.TCurves.Soft:
                    // Soft at 70 gives 70 - 22.5 - 0.5 × 10 = 42.5. At 85 the formula gives
                    // exactly 50, which matches the fixed value used above 85.
                    if (a_HTL <= 20 || a_HTL == 255) target = 0.0;
                    else if (a_HTL <= 25) target = 3.0;
                    else if (a_HTL <= 30) target = 6.0;
                    else if (a_HTL <= 55) target = a_HTL - 25.0;
                    else if (a_HTL <= 85) target = a_HTL - 22.5 - 0.5 * (a_HTL - 60);
                    else target = 50.0;
                    break;

                // Average has three segments. Up to 45 it is 0.6 × (a_HTL - 20), giving 15 at 45.
                // From 46 to 55 the origin moves to 16.5, giving 20.1 at 50. From 56 to 75 it is
                // 0.85 × a_HTL - 23, giving 40.75 at 75. Higher values other than 255 get 46.
                case App.Types.TCurves.Average:
                    // HC - 77 82 87 57 72 72 37 37 17 0
                    if (a_HTL <= 20 || a_HTL == 255) target = 0.0;
                    else if (a_HTL <= 45) target = 0.6 * (a_HTL - 20);
                    else if (a_HTL <= 55) target = 0.6 * (a_HTL - 16.5);
                    else if (a_HTL <= 75) target = 0.85 * a_HTL - 23;
                    else target = 46.0;
                    break;

                case App.Types.TCurves.Loud:
                    target = DefaultLoudTarget(a_HTL);
                    break;
                
                default:
                    target = 0.0;
                    break;
            }

            return target;
        }

        /// <summary>
        /// Prescription Gain calculation
        /// 4 channel BTE (Classic, ProWin) - <see cref="App.Types.TInstrumentStyle"/> 
        /// <b>ACCUFIT ONLY HERE:</b> Voyage
        /// </summary>
        private double FIG6WelnedorV2_Super60(App.Types.TCurves a_TargetCurve, App.Types.TFreq10 a_Frequency, int a_HTL)
        //================================================================
        {
            double target = 0.0;

            // Same shape as the BTE curves, but the upper segments run to 105 instead of 85 or 75.
            switch (a_TargetCurve)
            {
                case App.Types.TCurves.Soft:
                    // Soft at 105 gives 105 - 22.5 - 22.5 = 60, equal to the fixed value used
                    // above 105.
                    if (a_HTL <= 20 || a_HTL == 255) target = 0.0;
                    else if (a_HTL <= 25) target = 3.0;
                    else if (a_HTL <= 30) target = 6.0;
                    else if (a_HTL <= 55) target = a_HTL - 25;
                    else if (a_HTL <= 105) target = a_HTL - 22.5 - 0.5 * (a_HTL - 60);
                    else target = 60.0;
                    break;

                case App.Types.TCurves.Average:
                    // Average at 105 gives 0.79 × 105 - 23 ≈ 59.95, and values above 105 get 59.
                    if (a_HTL <= 20 || a_HTL == 255) target = 0.0;
                    else if (a_HTL <= 55) target = 0.6 * (a_HTL - 20);
                    else if (a_HTL <= 105) target = 0.79 * a_HTL - 23;
                    else target = 59.0;
                    break;

                case App.Types.TCurves.Loud:
                    target = DefaultLoudTarget(a_HTL);
                    break;

                default:
                    target = 0.0;
                    break;
            }

            return target;

        }

        /// <summary>
        /// Table-driven curves that, unlike the other families, change with frequency as well as
        /// with a_HTL.
        /// </summary>
        private double FIG6WelnedorV2_OpenEar(App.Types.TCurves a_TargetCurve, App.Types.TFreq10 a_Frequency, int a_HTL)
        //================================================================
        {
            double target = 0.0;
            
            // remap frequency
            if (this.m_AutofitAlgorithm == App.Types.TAutofitAlgorithm.AutofitV2)
            {
                // Under AutofitV2 a request at 4000 is answered from the 6000 rows, and a request
                // at 6000 from the 8000 rows. No curve below has an 8000 row, so 6000 then falls
                // to the default 0, as does 8000 under any algorithm.
                switch (a_Frequency)
                {
                    case App.Types.TFreq10.Freq4000:   
                        a_Frequency = App.Types.TFreq10.Freq6000; break;
                    case App.Types.TFreq10.Freq6000: 
                        a_Frequency = App.Types.TFreq10.Freq8000; break;
                }
            }

            switch (a_TargetCurve)
            {
                case App.Types.TCurves.Soft:
                    switch (a_Frequency)
                    {
                        case App.Types.TFreq10.Freq0250:
                            target = 0.0;
                            break;
                        
                         /*----------------------------------------------------
                        \-------------------------Rule 7-----------------------
                        \----500 and 750 gain of 0 dB for hearing <=40 dB HL.---
                        \-------Gain = (Hearing Level -55) x 0.5 at 55--------- 
                        \--------------------------------------------------- */
                        case App.Types.TFreq10.Freq0500:
                        case App.Types.TFreq10.Freq0750:
                            // The checks run from the highest threshold down, so the first one
                            // a_HTL reaches wins. For example, 52 gives 12, 60 or more gives 20,
                            // and 255 or above gives 0.
                            if (a_HTL >= 255) target = 0;
                            else if (a_HTL >= 60) target = 20;
                            else if (a_HTL >= 55) target = 15;
                            else if (a_HTL >= 50) target = 12;
                            else if (a_HTL >= 45) target = 10;
                            else if (a_HTL >= 40) target = 7;
                            else if (a_HTL >= 35) target = 5;
                            else if (a_HTL >= 30) target = 2;
                            else target = 0;
                            break;
                        
                        /*----------------------------------------------------
                        \-------------------------Rule 7-----------------------
                        \--------------1.0, 1.5 and 2 kHz -----------------------
                        \------------Gain = (HL / 3) at HLs <= 70 dB------------
                        \---------Gain = ((2 x (HL -55))/ 3) +30 at HL >70------
                        \--------------------------------------------------- */
                        case App.Types.TFreq10.Freq1000:
                        case App.Types.TFreq10.Freq1500:
                        case App.Types.TFreq10.Freq2000:
                            // Between 45 and 74 the gain is a_HTL / 2.5 rounded, so 50 gives 20.
                            // Between 30 and 44 it is a_HTL / 3 rounded, so 36 gives 12.
                            if (a_HTL >= 255) target = 0;
                            else if (a_HTL >= 75) target = 30;
                            else if (a_HTL >= 45) target = Math.Round((double)a_HTL / 2.5);
                            else if (a_HTL >= 30) target = Math.Round((double)a_HTL / 3.0);
                            else target = 0;
                            break;
                        
                        /*----------------------------------------------------
                        \-------------------------Rule 7-----------------------
                        \------------------------3 kHz -------------------------
                        \------------Gain = (HL / 3) at HLs <= 70 dB------------
                        \----------Gain = ((1.75 x (HL -55))/ 3) +30 at HL >70--------------------
                        \--------------------------------------------------- */
                        case App.Types.TFreq10.Freq3000:
                            // a_HTL / 2 is integer division, so 45 gives 22, not 22.5. Above 80
                            // the value is fixed at 40.
                            if (a_HTL >= 255) target = 0;
                            else if (a_HTL <= 80) target = a_HTL / 2;
                            else target = 40;
                            break;

                        case App.Types.TFreq10.Freq4000:
                            // Integer halving followed by a 6 dB cut, so 50 gives 25 - 6 = 19.
                            // Above 70 the value is fixed at 30.
                            if (a_HTL >= 255) target = 0;
                            else if (a_HTL <= 70) target = a_HTL / 2 - 6;
                            else
                                target = 30;
                            break;
                        case App.Types.TFreq10.Freq6000:
                            // Same pattern as 4000 but with a 16 dB cut, so 50 gives 9. Above 70
                            // the value is 20.
                            if (a_HTL >= 255) target = 0;
                            else if (a_HTL <= 70) target = a_HTL/2 - 16;
                            else
                                target = 20;
                            break;
                        default:
                            target = 0;
                            break;
                    }

                    break;
                
                case App.Types.TCurves.Average:
                    switch (a_Frequency)
                    {
                        case App.Types.TFreq10.Freq0250:
                            target = 0.0;
                            break;
                        
                        /*----------------------------------------------------
                        \-------------------------Rule 7-----------------------
                        \----500 and 750 gain of 0 dB for hearing <=40 dB HL.---
                        \-------Gain = (Hearing Level -55) x 0.5 at 55--------- 
                        \--------------------------------------------------- */
                        case App.Types.TFreq10.Freq0500:
                        case App.Types.TFreq10.Freq0750:
                            // Each step is 3 lower than the Soft steps from 35 up, so 60 gives 17
                            // against 20. Below 35 the value is 0, while Soft still gives 2 from
                            // 30.
                            if (a_HTL >= 255) target = 0;
                            else if (a_HTL >= 60) target = 17;
                            else if (a_HTL >= 55) target = 12;
                            else if (a_HTL >= 50) target = 9;
                            else if (a_HTL >= 45) target = 7;
                            else if (a_HTL >= 40) target = 4;
                            else if (a_HTL >= 35) target = 2;
                            else target = 0;
                            break;
                        
                        /*----------------------------------------------------
                        \-------------------------Rule 7-----------------------
                        \--------------1.0, 1.5 and 2 kHz -----------------------
                        \------------Gain = (HL / 3) - 3 at HLs <= 70 dB------------
                        \---------Gain = ((2 x (HL -55))/ 3) +30-3 at HL >70------
                        \--------------------------------------------------- */
                        case App.Types.TFreq10.Freq1000:
                        case App.Types.TFreq10.Freq1500:
                        case App.Types.TFreq10.Freq2000:
                            // These are the Soft values less 3, but the lower segment starts at 35
                            // instead of 30. So 50 gives 20 - 3 = 17, 36 gives 12 - 3 = 9, and 75
                            // or more gives 27.
                            if (a_HTL >= 255) target = 0;
                            else if (a_HTL >= 75) target = 27;
                            else if (a_HTL >= 45) target = Math.Round(a_HTL / 2.5) - 3;
                            else if (a_HTL >= 35) target = Math.Round(a_HTL / 3.0) - 3;
                            else target = 0;
                            break;
                       
                        /*----------------------------------------------------
                        \-------------------------Rule 7-----------------------
                        \------------------------3 kHz -------------------------
                        \------------Gain = (HL / 3) - 3 at HLs <= 50 dB------------
                        \----------Gain = ((1.75 x (HL -55))/ 3) +30-3 at HL >70--------------------
                        \--------------------------------------------------- */
                        case App.Types.TFreq10.Freq3000:
                            // At exactly 80 this gives 37, where Soft gives 40. From 35 to 80 the
                            // value is the integer half less 3, so 45 gives 19.
                            if (a_HTL >= 255) target = 0;
                            else if (a_HTL > 80) target = 37;
                            else if (a_HTL >= 35) target = a_HTL / 2 - 3;
                            else target = 0;
                            break;

                        /*----------------------------------------------------
                        \-------------------------Rule 7-----------------------
                        \--------------4, 5 and 6 kHz-----------------------
                        \------------Gain = (HL / 2) - 6 to 70 dB------------
                        \----------Gain = 30 dB at HLs > 70 dB--------------------
                        \--------------------------------------------------- */
                        case App.Types.TFreq10.Freq4000:
                            // Above 70 the value is 27. From 35 to 70 it is the integer half less
                            // 9, so 50 gives 16.
                            if (a_HTL >= 255) target = 0;
                            else if (a_HTL > 70) target = 27;
                            else if (a_HTL >= 35) target = a_HTL / 2 - 9;
                            else target = 0;
                            break;
                        
                        case App.Types.TFreq10.Freq6000:
                            // Above 70 the value is 17. From 35 to 70 it is the integer half less
                            // 19, so 50 gives 6.
                            if (a_HTL >= 255) target = 0;
                            else if (a_HTL > 70) target = 17;
                            else if (a_HTL >= 35) target = a_HTL / 2 - 19;
                            else target = 0;
                            break;
                        default:
                            target = 0;
                            break;
                    }

                    break;
                
                case App.Types.TCurves.Loud:
                    switch (a_Frequency)
                    {
                        /*----------------------------------------------------
                        \-------------------------Rule 7-----------------------
                        \---- gain of 0 dB for hearing <=40 dB HL.---
                        \---- gain of 30.16 dB for hearing >110 dB HL.--------- 
                        \--------------------------------------------------- */
                        case App.Types.TFreq10.Freq0250:
                            target = 0.0;
                            break;
                        // Loud from 500 to 2000 uses DefaultLoudTarget unchanged.
                        case App.Types.TFreq10.Freq0500:
                        case App.Types.TFreq10.Freq0750:
                        case App.Types.TFreq10.Freq1000:
                        case App.Types.TFreq10.Freq1500:
                        case App.Types.TFreq10.Freq2000:
                            target = DefaultLoudTarget(a_HTL);
                            break;
                        /*----------------------------------------------------
                        \-------------------------Rule 7-----------------------
                        \--generic nonlinear Loud formula above 100 less 4 kHz----------------------
                        \------------Gain = 32 dB at HLs > 100 dB------------
                        \----------Gain = (2 x (HL -110)) below 170 dB--------------------
                        \--------------------------------------------------- */
                        case App.Types.TFreq10.Freq3000:
                            // At 3000 the curve is fixed at 32 from 100 up. Below that it is the
                            // DefaultLoudTarget formula written out inline, so 99 gives about
                            // 30.1.
                            if (a_HTL >= 255) target = 0;
                            else if (a_HTL >= 100) target = 32;
                            else if (a_HTL > 40) target = 0.1 * Math.Pow(a_HTL - 40, 1.4);
                            else target = 0;
                            break;
                        case App.Types.TFreq10.Freq4000:
                            // Below 100 this is the default loud curve lowered by 6, so 80 gives
                            // 0.1 × 40^1.4 - 6 ≈ 11.5.
                            if (a_HTL >= 255) target = 0;
                            else if (a_HTL >= 100) target = 32;
                            else target = DefaultLoudTarget(a_HTL) - 6;
                            break;
                        case App.Types.TFreq10.Freq6000:
                            // Same as 4000 but lowered by 16, so 80 gives about 1.5. From 100 up
                            // the value is 32.
                            if (a_HTL >= 255) target = 0;
                            else if (a_HTL >= 100) target = 32;
                            else target = DefaultLoudTarget(a_HTL) - 16;
                            break;
                        default:
                            target = 0.0;
                            break;
                    }
                    break;
                
                default:
                    target = 0.0;
                    break;
            }
            
            return target;
        }

        private double FIG6WelnedorV2_Super70(App.Types.TCurves a_TargetCurve, App.Types.TFreq10 a_Frequency, int a_HTL)
        //================================================================
        {
            double target = 0.0;

            switch (a_TargetCurve)
            {
                // Soft at 50 gives -25 + 68.375 - 31.75 + 16.105 ≈ 27.7.
                case App.Types.TCurves.Soft:
                    // From 79 up the target is fixed at 60 (the no-response level 255 gets 0). The
                    // polynomial gives about 59.4 at 78, so the step to the cap stays small.
                    if (a_HTL == 255) target = 0.0;
                    else if (a_HTL >= 79) target = 60.0;
                    else target = ((-4E-06 * Math.Pow(a_HTL, 4)) + (0.000547 * Math.Pow(a_HTL, 3)) - (0.0127 * Math.Pow(a_HTL, 2)) + (0.3221 * a_HTL));
                    break;

                case App.Types.TCurves.Average:
                    // Up to 44 Average is the straight line floored at 0, giving 14.4 at 44. From
                    // 45 the cubic takes over at about 14.9, so the two pieces meet closely.
                    if (a_HTL <= 44) target = Math.Max(0, (a_HTL - 20) * 0.6);
                    else target = ((-0.00016 * Math.Pow(a_HTL, 3)) + (0.0275 * Math.Pow(a_HTL, 2)) - (0.5825 * a_HTL));
                    break;

                case App.Types.TCurves.Loud:
                    target = DefaultLoudTarget(a_HTL);
                    break;

                default:
                    target = 0.0;
                    break;
            }

            // When TMath.IsNegative reports the value negative, it is replaced by 0. On the
            // Average curve, 255 has no early check and the cubic gives about -1013 there, so this
            // step decides its result.
            if (App.Tools.TMath.IsNegative(target)) target = 0.0;

            return target;
        }

        private double FIG6WelnedorV2_Super80(App.Types.TCurves a_TargetCurve, App.Types.TFreq10 a_Frequency, int a_HTL)
        //================================================================
        {
            double target = 0.0;

            switch (a_TargetCurve)
            {
                case App.Types.TCurves.Soft:
                    if (a_HTL < 57)
                        target = FIG6WelnedorV2_Super70(a_TargetCurve, a_Frequency, a_HTL);
                    else
                        target = Math.Min(70, 36 + ((a_HTL - 57) * 1.13));
                    break;

                case App.Types.TCurves.Average:
                    if (a_HTL < 45)
                        target = FIG6WelnedorV2_Super70(a_TargetCurve, a_Frequency, a_HTL);
                    else
                        target = FIG6WelnedorV2_Super70(a_TargetCurve, a_Frequency, a_HTL) + (((a_HTL - 44) * (a_HTL - 44)) / 280);
                    break;

                case App.Types.TCurves.Loud:
                    target = DefaultLoudTarget(a_HTL);
                    break;

                default:
                    target = 0.0;
                    break;
            }

            if (App.Tools.TMath.IsNegative(target)) target = 0.0;

            return target;
        }

        private static double DefaultLoudTarget(int a_HTL)
        //==========================================================
        {
            // This is the shared loud curve. It is 0 for 40 or below and for 255 or above;
            // otherwise it is 0.1 × (a_HTL - 40)^1.4, so 60 gives about 6.6 and 100 about 30.9.
            if ((a_HTL <= 40) || (a_HTL >= 255))
            {
                return 0.0;
            }

            return 0.1 * Math.Pow(a_HTL - 40, 1.4);
        }

        private static double GetTargetValue(App.Types.TCurves a_TargetCurve, double loud, double average, double soft)
        //=====================================================================
        {
            double result = 0.0;

            // Soft, and any curve other than Loud or Average, gets the soft value.
            switch (a_TargetCurve)
            {
                case App.Types.TCurves.Loud: result = loud; break;
                case App.Types.TCurves.Average: result = average; break;
                default: result = soft; break;
            }

            return result;
        }

        /// <summary>
        /// Takes the three curve values already computed for one frequency and returns the
        /// requested one after applying the style's limit. NAL targets are returned as given. The
        /// CIC, Canal, RIC and IDO styles are capped through LimitTargetGain, and BTE and every
        /// other style are returned without a cap.
        /// </summary>
        public double LimitTargets(App.Types.TFreq10 Freq, 
            App.Types.TCurves a_TargetCurve, double loud, double average, double soft, 
            App.Types.TTubingType a_TubingType, App.Types.TPowerMatrix a_PowerMatrix)
        //======================================================================
        {
            double result = 0.0f;

            // If this is a NAL targets then leave them be, just return the requested target curve.
            if (this.m_prescriptionType == App.Types.TPrescriptionType.NALNL1)
            {
                return GetTargetValue(a_TargetCurve, loud, average, soft);
            }

            // Set limits depending on product style
            switch (this.m_Style)
            {
                case App.Types.TInstrumentStyle.CIC:
                case App.Types.TInstrumentStyle.ITC:
                case App.Types.TInstrumentStyle.MiniCIC:
                case App.Types.TInstrumentStyle.MiniCanal:
                    // The number passed to LimitTargetGain is the highest gain any of the three
                    // curves may keep: 30 for these styles and 40 for Canal and RIC below.
                    result = LimitTargetGain(a_TargetCurve, 30, loud, average, soft);
                    break;

                case App.Types.TInstrumentStyle.Canal:
                case App.Types.TInstrumentStyle.RIC:
                    result = LimitTargetGain(a_TargetCurve, 40, loud, average, soft);
                    break;

                case App.Types.TInstrumentStyle.IDO:
                    {
                        // RIC270 tubing raises the IDO limit from 30 to 35.
                        var adjustment = a_TubingType == App.Types.TTubingType.RIC270 ? 35 : 30;
                        result = LimitTargetGain(a_TargetCurve, adjustment, loud, average, soft);
                    }
                    break;

                case App.Types.TInstrumentStyle.BTE:
                    {
                        result = GetTargetValue(a_TargetCurve, loud, average, soft);
                        // Super70 BTEs are not capped but are cut by a fixed amount at the top two
                        // bands. An average target of 40 at 8000 becomes 10.
                        if (a_PowerMatrix == App.Types.TPowerMatrix.Super70)
                        {
                            if (Freq == App.Types.TFreq10.Freq6000) result -= 15;
                            else if (Freq == App.Types.TFreq10.Freq8000) result -= 30;
                        }
                    }
                    break;

                default:
                    // Open, Slim, Super60, Super70, BTERitz and any other style return the
                    // requested value with no limit and no band cut.
                    result = GetTargetValue(a_TargetCurve, loud, average, soft);
                    break;
            }

            return result;
        }

        /// <summary>
        /// Returns a fixed non-positive offset for the frequency. Only 4000, 6000 and 8000 get a
        /// non-zero base value, and the table is chosen by the stored m_AutofitAlgorithm.
        /// </summary>
        public int RolloffTargets(App.Types.TFreq10 Freq, App.Types.TTubingType a_TubingType, App.Types.TAutofitAlgorithm AutofitAlg)
        //================================================================
        {
            // Slim with Classic or Normal tubing gets no base rolloff. Every other style and
            // tubing combination goes through the algorithm tables.
            int rollofftarget = 0;

            // if the instrument style is a BTE (FI) and is classic, or does not have power ports then don't rolloff.
            if ((this.m_Style == App.Types.TInstrumentStyle.Slim) && ((a_TubingType == App.Types.TTubingType.Classic) || (a_TubingType == App.Types.TTubingType.Normal)))
                    rollofftarget = 0;
            else
            {
                // Any algorithm other than AutofitV2 takes the shallower table below, which is 3
                // dB less at 4000 and 6000 and 2 dB less at 8000.
                if (this.m_AutofitAlgorithm == App.Types.TAutofitAlgorithm.AutofitV2) // Autofit PRO rolloff
                {
                    switch (Freq)
                    {
                        case App.Types.TFreq10.Freq4000:
                            rollofftarget = -18;
                            break;
                        case App.Types.TFreq10.Freq6000:
                            rollofftarget = -26;
                            break;
                        case App.Types.TFreq10.Freq8000:
                            rollofftarget = -30;
                            break;
                        default:
                            rollofftarget = 0;
                            break;
                    }
                }
                else // Autofit Classic rolloff
                {
                    switch (Freq)
                    {
                        case App.Types.TFreq10.Freq4000:
                            rollofftarget = -15;
                            break;
                        case App.Types.TFreq10.Freq6000:
                            rollofftarget = -23;
                            break;
                        case App.Types.TFreq10.Freq8000:
                            rollofftarget = -28;
                            break;
                        default:
                            rollofftarget = 0;
                            break;
                    }
                }
            }

            // IDO adds -5 at every frequency, including those that would otherwise be 0. For
            // example, AutofitV2 at 6000 gives -26 - 5 = -31, and 1000 gives -5.
            if (this.m_Style == App.Types.TInstrumentStyle.IDO)
                rollofftarget = rollofftarget + -5;

            return rollofftarget;
        }

        // The lowest target, for styles with limits
        private double LimitTargetGain(App.Types.TCurves a_TargetCurve, int Adjustment,  double loud, double average, double soft)
        //================================
        {
            // Soft is checked against Adjustment first, then average, then loud, and the first one
            // over it triggers a shift. In each branch the largest of the three is pinned to
            // Adjustment and the other two drop by the same amount, so the gaps between curves are
            // kept. With Adjustment 30, soft 34, average 28 and loud 20 become 30, 24 and 16. If
            // none exceeds Adjustment, the values pass through unchanged.
            if (soft > Adjustment)
            {
                // move downwards
                if (average > soft && average >= loud) // average
                {
                    // Average is the largest here, with a tie against loud going to average. With
                    // limit 30, soft 32, average 36 and loud 25 become 26, 30 and 19.
                    soft = Adjustment - (average - soft);
                    loud = Adjustment - (average - loud);
                    average = Adjustment;
                }
                else if (loud > soft && loud >= average)
                {
                    // Loud is strictly above soft and at least equal to average, so loud is
                    // pinned.
                    soft = Adjustment - (loud - soft);
                    average = Adjustment - (loud - average);
                    loud = Adjustment;
                }
                else
                {
                    // Reached when soft is at least as large as both of the others.
                    average = Adjustment - (soft - average);
                    loud = Adjustment - (soft - loud);
                    soft = Adjustment;
                }
            }
            else if (average > Adjustment)
            {
                // move downwards
                if (soft > average && soft >= loud)
                {
                    // Soft is the largest here, with a tie against loud going to soft.
                    average = Adjustment - (soft - average);
                    loud = Adjustment - (soft - loud);
                    soft = Adjustment;
                }
                else if (loud > average && loud >= soft)
                {
                    soft = Adjustment - (loud - soft);
                    average = Adjustment - (loud - average);
                    loud = Adjustment;
                }
                else
                {
                    // Average is at least as large as both of the others here, so it is the value
                    // pinned to Adjustment.
                    soft = Adjustment - (average - soft);
                    loud = Adjustment - (average - loud);
                    average = Adjustment;
                }
            }
            else if (loud > Adjustment)
            {
                // move downwards
                if (average > loud && average >= soft)
                {
                    // Average is the largest here, with a tie against soft going to average.
                    soft = Adjustment - (average - soft);
                    loud = Adjustment - (average - loud);
                    average = Adjustment;
                }
                else if (soft > loud && soft >= average)
                {
                    loud = Adjustment - (soft - loud);
                    average = Adjustment - (soft - average);
                    soft = Adjustment;
                }
                else
                {
                    // Loud is at least as large as both of the others here.
                    average = Adjustment - (loud - average);
                    soft = Adjustment - (loud - soft);
                    loud = Adjustment;
                }
            }

            // Any curve other than Soft or Average returns loud, whereas the fallback in
            // GetTargetValue is soft.
            switch (a_TargetCurve)
            {
                case App.Types.TCurves.Soft:
                    return soft;
                case App.Types.TCurves.Average:
                    return average;
                default:
                    return loud;
            }
        }
        #endregion
    }
}
