/*
 * Declares the platform-invoke bindings to a native prescription calculator as static extern
 * methods, one per exported routine, with no managed code between the caller and the library.
 * Callers fill the int[] and double[] inputs, allocate the double[] outputs, and then call. The
 * marshaler pins these blittable arrays and passes the native routine pointers into them, so
 * anything the native code writes is in the same managed arrays on return. All imports are
 * internal, so only code in this assembly can call them.
 */
using System.Runtime.InteropServices;

namespace JALTENIX.Fitting.Prescriptions.NALNL1
{
    /// <summary>
    /// Managed entry points to the native NALNL1 calculator. Each method takes caller-allocated
    /// arrays and the native code writes its results into them, so every output array must be
    /// allocated at the size the native routine expects before the call. Nothing here checks
    /// lengths. The int each method returns is passed through unchanged.
    /// </summary>
    public class TNALNL_DLL_Wrapper
    {
        /// <summary>
        /// The library is loaded by this file name through the normal DLL search order. Every
        /// import below depends on it, so renaming it breaks all calls at first use rather than at
        /// load.
        /// </summary>
        private const string DLL_NAME = "NALNL1.DLL";

        /// <summary>
        /// The entry points use the decorated x86 stdcall form "_Name@N", where N is the byte size
        /// of the arguments. These names exist only in a 32-bit build, so the host process must run
        /// as x86. The default DllImport calling convention on Windows is stdcall, which matches.
        /// Changing a parameter's type or count changes N and must match the export exactly.
        /// </summary>
        [DllImport(DLL_NAME, EntryPoint = "_AidedThreshold@36")]
        internal static extern int AidedThreshold(
            double[] AT,
            int[] AC,
            int[] BC,
            double[] CT,
            int dbOption,
            int[] ACother,
            int noOfAids,
            int limiting,
            int channels);

        [DllImport(DLL_NAME, EntryPoint = "_CenterFrequencies@12")]
        internal static extern int CenterFrequencies(
            int[] centerF,
            double[] CFArray,
            int channels);

        [DllImport(DLL_NAME, EntryPoint = "_CompressionRatio@44")]
        internal static extern int CompressionRatio(
            double[] CR,
            int channels,
            double[] crossOver,
            int[] centreFreq,
            int[] AC,
            int[] BC,
            int direction,
            int mic,
            int limiting,
            int[] ACother,
            int noOfAids);

        /// <summary>
        /// A bool[] is not blittable, so it is copied to native memory as 4-byte BOOLs and is
        /// passed in only. Changes the native code makes to calcCh are not copied back.
        /// </summary>
        [DllImport(DLL_NAME, EntryPoint = "_CompressionThreshold@32")]
        internal static extern int CompressionThreshold(
            double[] CT,
            int bandWidth,
            int selection,
            int WBCT,
            int aidType,
            int direction,
            int mic,
            bool[] calcCh);

        /// <summary>
        /// Each array, whatever its element type, is a 4-byte pointer on x86, so these five
        /// arguments make 20 bytes.
        /// </summary>
        [DllImport(DLL_NAME, EntryPoint = "_CrossOverFrequencies@20")]
        internal static extern int CrossOverFrequencies(
            double[] CFArray,
            int channels,
            int[] AC,
            int[] BC,
            int[] FreqInCh);

        /// <summary>
        /// L is an int passed by value here, while Speech_o_Gram takes an argument named L as a
        /// double. The types must stay as declared because they set both the bytes pushed and the
        /// suffix.
        /// </summary>
        [DllImport(DLL_NAME, EntryPoint = "_Discrim@16")]
        internal static extern int Discrim(
            int L,
            int[] AC,
            int[] BC,
            int[] result);

        /// <summary>
        /// Both arguments are ref int, so the native routine gets the addresses of the caller's two
        /// variables and can write the version numbers directly into them. C# requires them to be
        /// definitely assigned before the call.
        /// </summary>
        [DllImport(DLL_NAME, EntryPoint = "_dllVersion@8")]
        internal static extern int dllVersion(
            ref int Major,
            ref int Minor);

        [DllImport(DLL_NAME, EntryPoint = "_EarSimulatorGain@64")]
        internal static extern int EarSimulatorGain(
            double[] ESG,
            int[] AC,
            int[] BC,
            int L,
            int direction,
            int mic,
            int limiting,
            int channels,
            int target,
            int aidType,
            int[] ACother,
            int noOfAids,
            int tubing,
            int vent,
            int RECDmeasType,
            int[] lineType);

        [DllImport(DLL_NAME, EntryPoint = "_EarSimulatorInputOutputCurve@76")]
        internal static extern int EarSimulatorInputOutputCurve(
            double[] ESIO,
            double[] ESIOunl,
            int[] AC,
            int[] BC,
            int graphFreq,
            int startLevel,
            int finishLevel,
            int direction,
            int mic,
            int limiting,
            int channels,
            int target,
            int aidType,
            int[] ACother,
            int noOfAids,
            int tubing,
            int vent,
            int RECmeasType,
            int[] lineType);

        [DllImport(DLL_NAME, EntryPoint = "_GainAt@72")]
        internal static extern int GainAt(
            double[] Gain,
            int level,
            int channels,
            int bandWidth,
            int selection,
            int[] centreFreq,
            int[] AC,
            int[] BC,
            int direction,
            int mic,
            int limiting,
            int target,
            int aidType,
            int[] ACother,
            int noOfAids,
            int tubing,
            int vent,
            int RECDmeasType);

        [DllImport(DLL_NAME, EntryPoint = "_GetMLE@16")]
        internal static extern int GetMLE(
            double[] MLE,
            int aidType,
            int direction,
            int mic);

        /// <summary>
        /// The C# name only has to match the EntryPoint string by convention. The symbol lookup
        /// uses "_getMPO@24" exactly, including its lowercase first letter.
        /// </summary>
        [DllImport(DLL_NAME, EntryPoint = "_getMPO@24")]
        internal static extern int getMPO(
            double[] MPO,
            int type,
            int[] AC,
            int[] BC,
            int channels,
            int limiting);

        /// <summary>
        /// dateOfBirth is an int passed by value, so the caller must already have it as an integer.
        /// This wrapper does no conversion.
        /// </summary>
        [DllImport(DLL_NAME, EntryPoint = "_GetRECDindiv9@24")]
        internal static extern int GetRECDindiv9(
            double[] RECD,
            int measType,
            int dateOfBirth,
            int aidType,
            int tubing,
            int vent);

        [DllImport(DLL_NAME, EntryPoint = "_GetRECDindiv@24")]
        internal static extern int GetRECDindiv(
            double[] RECD,
            int measType,
            int dateOfBirth,
            int aidType,
            int tubing,
            int vent);

        [DllImport(DLL_NAME, EntryPoint = "_GetREDDindiv9@8")]
        internal static extern int GetREDDindiv9(
            double[] REDD,
            int defValues);

        [DllImport(DLL_NAME, EntryPoint = "_GetREDDindiv@8")]
        internal static extern int GetREDDindiv(
            double[] REDD,
            int defValues);

        [DllImport(DLL_NAME, EntryPoint = "_GetREURindiv9@20")]
        internal static extern int GetREURindiv9(
            double[] REUR,
            int defValues,
            int dateOfBirth,
            int direction,
            int mic);

        [DllImport(DLL_NAME, EntryPoint = "_GetREURindiv@20")]
        internal static extern int GetREURindiv(
            double[] REUR,
            int defValues,
            int dateOfBirth,
            int direction,
            int mic);

        [DllImport(DLL_NAME, EntryPoint = "_GetTubing9@8")]
        internal static extern int GetTubing9(
            ref double[] Tubing,
            int aTubing);

        [DllImport(DLL_NAME, EntryPoint = "_GetTubing@8")]
        internal static extern int GetTubing(
            double[] Tubing,
            int aTubing);

        /// <summary>
        /// vent is passed by value as an int, the same type that the gain and curve imports use for
        /// their vent argument.
        /// </summary>
        [DllImport(DLL_NAME, EntryPoint = "_GetVentOut9@8")]
        internal static extern int GetVentOut9(
            double[] Ventout,
            int vent);

        [DllImport(DLL_NAME, EntryPoint = "_GetVentOut@8")]
        internal static extern int GetVentOut(
            double[] Ventout,
            int vent);

        /// <summary>
        /// s is a by-value int placed between the array arguments. data_av, REAG and Limit are each
        /// a pinned pointer, so the total is 4 × 4 = 16 bytes.
        /// </summary>
        [DllImport(DLL_NAME, EntryPoint = "_Get_SI@16")]
        internal static extern int Get_SI(
            double[] data_av,
            int s,
            double[] REAG,
            double[] Limit);

        [DllImport(DLL_NAME, EntryPoint = "_Get_SII@28")]
        internal static extern int Get_SII(
            int nCompSpeed,
            double[] Speech_thresh,
            int s,
            double[] REAG,
            double[] REAGp,
            double[] REAGm,
            double[] REUR);

        /// <summary>
        /// By default the bool useLevel is marshaled as a 4-byte Win32 BOOL, so it counts 4 toward
        /// the suffix: twelve arguments × 4 = 48.
        /// </summary>
        [DllImport(DLL_NAME, EntryPoint = "_RealEarAidedGain@48")]
        internal static extern int RealEarAidedGain(
            double[] REAG,
            int[] AC,
            int[] BC,
            int L,
            int direction,
            int mic,
            int limiting,
            int channels,
            int[] ACother,
            int noOfAids,
            bool useLevel,
            int level);

        [DllImport(DLL_NAME, EntryPoint = "_RealEarInputOutputCurve@56")]
        internal static extern int RealEarInputOutputCurve(
            double[] REIO,
            double[] REIOunl,
            int[] AC,
            int[] BC,
            int graphFreq,
            int startLevel,
            int finishLevel,
            int direction,
            int mic,
            int limiting,
            int channels,
            int target,
            int[] ACother,
            int noOfAids);

        /// <summary>
        /// limiting and channels come before direction and mic here, an order that differs from
        /// RealEarAidedGain. Arguments must follow this declaration.
        /// </summary>
        [DllImport(DLL_NAME, EntryPoint = "_RealEarInsertionGain@40")]
        internal static extern int RealEarInsertionGain(
            double[] REIR,
            int[] AC,
            int[] BC,
            int L,
            int limiting,
            int channels,
            int direction,
            int mic,
            int[] ACother,
            int noOfAids);

        [DllImport(DLL_NAME, EntryPoint = "_ReturnValues@20")]
        internal static extern int ReturnValues(
            double[] MAF,
            double[] BWC,
            double[] ESCD,
            int directions,
            int mic);

        /// <summary>
        /// channels comes before the crossOver array here, the reverse of their relative order in
        /// CompressionRatio.
        /// </summary>
        [DllImport(DLL_NAME, EntryPoint = "_setBWC@8")]
        internal static extern int setBWC(
            int channels,
            double[] crossOver);

        [DllImport(DLL_NAME, EntryPoint = "_SetRECDindiv9@4")]
        internal static extern int SetRECDindiv9(
            double[] RECD);

        [DllImport(DLL_NAME, EntryPoint = "_SetRECDindiv@4")]
        internal static extern int SetRECDindiv(
            double[] RECD);

        [DllImport(DLL_NAME, EntryPoint = "_SetREDDindiv9@8")]
        internal static extern int SetREDDindiv9(
            double[] REDD,
            int defValues);

        [DllImport(DLL_NAME, EntryPoint = "_SetREDDindiv@8")]
        internal static extern int SetREDDindiv(
            double[] REDD,
            int defValues);

        [DllImport(DLL_NAME, EntryPoint = "_SetREURindiv9@20")]
        internal static extern int SetREURindiv9(
            double[] REUR,
            int defValues,
            int dateOfBirth,
            int direction,
            int mic);

        [DllImport(DLL_NAME, EntryPoint = "_SetREURindiv@20")]
        internal static extern int SetREURindiv(
            double[] REUR,
            int defValues,
            int dateOfBirth,
            int direction,
            int mic);

        [DllImport(DLL_NAME, EntryPoint = "_Speech_o_Gram@48")]
        internal static extern int Speech_o_Gram(
            double[] Speech_rms,
            double[] Speech_max,
            double[] Speech_min,
            double[] Speech_thresh,
            int[] AC,
            int[] BC,
            double L,
            int direction,
            int mic,
            int[] ACother,
            int noOfAids);

        [DllImport(DLL_NAME, EntryPoint = "_TccCouplerGain@72")]
        internal static extern int TccCouplerGain(
            double[] TccCG,
            int[] AC,
            int[] BC,
            int L,
            int direction,
            int mic,
            int limiting,
            int channels,
            int target,
            int aidType,
            int[] ACother,
            int noOfAids,
            bool useLevel,
            int level,
            int tubing,
            int vent,
            int RECDmeasType,
            int[] lineType);

        /// <summary>
        /// The io and unl arrays are both written by the native code. They must hold enough points
        /// for the range from startLevel to finishLevel.
        /// </summary>
        [DllImport(DLL_NAME, EntryPoint = "_TccInputOutputCurve@76")]
        internal static extern int TccInputOutputCurve(
            double[] TccIO,
            double[] TccIOunl,
            int[] AC,
            int[] BC,
            int graphFreq,
            int startLevel,
            int finishLevel,
            int direction,
            int mic,
            int limiting,
            int channels,
            int target,
            int aidType,
            int[] ACother,
            int noOfAids,
            int tubing,
            int vent,
            int RECDmeasType,
            int[] lineType);
    }
}
