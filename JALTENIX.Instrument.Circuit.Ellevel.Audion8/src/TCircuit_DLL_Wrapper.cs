/*
 * Declares the native interface to Audion8.dll. Constants fix the sizes of the arrays in the
 * structures. The structures are marshalled to and from the library, by ref or by value. Each
 * extern maps a C# method onto a named export and returns a short, except fill_platform_data and
 * init_variables, which return nothing. Field order, types and array sizes in each structure must
 * match the native layout byte for byte.
 */
using System;
using System.Runtime.InteropServices;


namespace JALTENIX.Instrument.Circuit.Ellevel.Audion8
{
    /// <summary>
    /// Holds no instance state; everything is static externs, constants and nested types.
    /// </summary>
    public class TCircuit_DLL_Wrapper
    {
        /// <summary>
        /// Every DllImport below resolves this name. Standard P/Invoke loads the library on the
        /// first call to any extern and throws DllNotFoundException there if it cannot be found.
        /// </summary>
        private const string DLL_NAME = "Audion8.dll";

        #region Constants

        /// <summary>
        /// Equals the literal SizeConst = 5 in TParameters_Memory, so the two must change together.
        /// </summary>
        internal const ushort MAX_MEM_SUPPORTED = 5;
        /// <summary>
        /// Sizes TDataLog.Events: 512 uints, or 2048 bytes.
        /// </summary>
        private const int MAX_NUM_EVENTS = 512;
        /// <summary>
        /// Sizes TResponse (65 floats, 260 bytes) and TResponse_Int (65 shorts, 130 bytes).
        /// </summary>
        internal const ushort MAX_FREQ_VALUES = 65;
        private const ushort MAX_TARGET_POINTS = 11;
        /// <summary>
        /// Sizes the CR and MPO arrays of TTarget2.
        /// </summary>
        private const ushort NUM_CR_CHANNELS = 8;

        #endregion Constants

        #region Enumerations

        /// <summary>
        /// Explicit values start at 1. Passed by ref, the enum marshals as its underlying 4-byte
        /// int.
        /// </summary>
        internal enum TVpLanguage
        {
            English = 1,
            Russian = 2,
            Turkish = 3,
            Chinese = 4,
            German = 5
        }

        internal enum TDataPass
        {
            loadProgramUpdates = -2, passAll = -1
        }
        #endregion enumerations

        #region Structures

        [Serializable]
        public struct TParameters_Config
        {
            /// <summary>
            /// Thirty-two shorts take 64 bytes, and the ten uints that follow take 40, 104 bytes in
            /// all. Because 64 is a multiple of 4, the uints need no padding even without Pack = 1.
            /// </summary>
            public short AutoSave_Enable, ATC, EnableHPmode, Noise_Level, POL, POD, AD_Sens,
                    Cal_Input, Dir_Spacing, Mic_Cal, number_of_programs, PGM_Startup, Switch_Mode,
                    Program_Prompt_Mode, Warning_Prompt_Mode, Tone_Frequency, Tone_Level, VC_Enable,
                    VC_Analog_Range, VC_Digital_Numsteps, VC_Digital_Startup, VC_Digital_Stepsize,
                    VC_Mode, VC_pos, VC_Prompt_Mode, AlgVer_Major, AlgVer_Minor, MANF_ID, PlatformID,
                    reserved1, reserved2, test;

            public uint MANF_reserve_1, MANF_reserve_2, MANF_reserve_3, MANF_reserve_4,
                 MANF_reserve_5, MANF_reserve_6, MANF_reserve_7, MANF_reserve_8, MANF_reserve_9,
                 MANF_reserve_10;

        }

        /// <summary>
        /// Pack = 1 lays the fields end to end. There are 43 arrays of 5 two-byte elements, so the
        /// struct is 430 bytes.
        /// </summary>
        [Serializable]
        [StructLayout(LayoutKind.Sequential, Pack = 1)]
        public struct TParameters_Memory
        {

            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 5)]
            public short[] input_mux;
            /// <summary>
            /// One MarshalAs on a multi-field declaration applies to every field in it, so each of
            /// these 42 ushort arrays is a fixed block of 5.
            /// </summary>
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 5)]
            public ushort[] preamp_gain0, preamp_gain1, C1_Ratio, C2_Ratio, C3_Ratio, C4_Ratio,
                C5_Ratio, C6_Ratio, C7_Ratio, C8_Ratio, C1_TK, C2_TK, C3_TK, C4_TK, C5_TK, C6_TK, C7_TK, C8_TK,
                C1_MPO, C2_MPO, C3_MPO, C4_MPO, C5_MPO, C6_MPO, C7_MPO, C8_MPO,
                BEQ1_gain, BEQ2_gain, BEQ3_gain, BEQ4_gain, BEQ5_gain, BEQ6_gain, BEQ7_gain,
                BEQ8_gain, BEQ9_gain, BEQ10_gain, BEQ11_gain, BEQ12_gain, matrix_gain,
                Noise_Reduction, FBC_Enable, TimeConstants;


        }

        /// <summary>
        /// Filled by Detect through ref. Ten shorts (20 bytes) are followed by ten ints (40 bytes).
        /// With 20 a multiple of 4, the default layout adds no padding, giving 60 bytes.
        /// </summary>
        public struct TDetect_Data
        {
            public short Platform_ID,
                AlgVer_Major,
                AlgVer_Minor,
                LayoutVersion,
                MANF_ID,
                ModelID,
                reserved1,
                reserved2,
                reserved3,
                reserved4;

            public int MANF_reserve_1,
                MANF_reserve_2,
                MANF_reserve_3,
                MANF_reserve_4,
                MANF_reserve_5,
                MANF_reserve_6,
                MANF_reserve_7,
                MANF_reserve_8,
                MANF_reserve_9,
                MANF_reserve_10;

        }

        /// <summary>
        /// Carries 65 frequency values. Get_FR_array fills it, and Set_mic_response and
        /// Set_rec_response read it.
        /// </summary>
        [StructLayout(LayoutKind.Sequential, Pack = 1)]
        public struct TResponse
        {
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = MAX_FREQ_VALUES)]
            public float[] element;
        }

        [StructLayout(LayoutKind.Sequential, Pack = 1)]
        public struct TResponse_Int
        {
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = MAX_FREQ_VALUES)]
            public short[] element;
        }


        /// <summary>
        /// Holds two 11-point float curves (88 bytes) plus two shorts, 92 bytes with Pack = 1.
        /// AutoFit receives it by value.
        /// </summary>
        [StructLayout(LayoutKind.Sequential, Pack = 1)]
        public struct TTarget
        {
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = MAX_TARGET_POINTS)]
            public float[] sng50;
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = MAX_TARGET_POINTS)]
            public float[] sng80;
            public short MPO;
            public short ResGain;
        }

        /// <summary>
        /// Unlike TTarget it has no Pack = 1, so default alignment applies. It adds eight CR
        /// floats, a SpeechTK short and eight MPO shorts, and AutoFit2 receives it by value.
        /// </summary>
        public struct TTarget2
        {
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = MAX_TARGET_POINTS)]
            public float[] sng50;
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = MAX_TARGET_POINTS)]
            public float[] sng80;
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = NUM_CR_CHANNELS)]
            public float[] CR;
            public short SpeechTK;
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = NUM_CR_CHANNELS)]
            public short[] MPO;
            public short ResGain;
            public short Use_CR;
        }

        /// <summary>
        /// Wraps a single 32-bit word, whereas TDataLog keeps its events as raw uints.
        /// </summary>
        internal struct TDataLogEvents
        {
            internal uint EventStatus;
        }

        /// <summary>
        /// Four header uints (16 bytes) plus 512 event words make 2064 bytes, which Get_DataLog
        /// fills through ref.
        /// </summary>
        internal struct TDataLog
        {
            internal uint WorkOrder;
            internal uint Clock;
            internal uint NumEvents;
            internal uint EventPtr;
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = MAX_NUM_EVENTS)]
            internal uint[] Events;
        }

        #endregion Structures

        #region dll references


        /// <summary>
        /// The C# name differs from the export, so EntryPoint alone ties this method to
        /// InitializeDriver. Renaming the method is harmless, but the string must keep matching the
        /// export.
        /// </summary>
        [DllImport(DLL_NAME, EntryPoint = "InitializeDriver")]
        internal static extern short Initialize();

        [DllImport(DLL_NAME, EntryPoint = "Close")]
        internal static extern short Close();

        /// <summary>
        /// Read and Load both take a short page number.
        /// </summary>
        [DllImport(DLL_NAME, EntryPoint = "Read")]
        internal static extern short Read(short page);

        [DllImport(DLL_NAME, EntryPoint = "Load")]
        internal static extern short Load(short page);

        [DllImport(DLL_NAME, EntryPoint = "Lock")]
        internal static extern short Lock();

        [DllImport(DLL_NAME, EntryPoint = "Detect")]
        internal static extern short Detect(ref TDetect_Data detect);

        [DllImport(DLL_NAME, EntryPoint = "Connected")]
        internal static extern short Connected();

        [DllImport(DLL_NAME, EntryPoint = "Audio_on")]
        internal static extern short Audio_on(short active_program);

        [DllImport(DLL_NAME, EntryPoint = "Get_last_interface_error")]
        internal static extern short Get_last_interface_error();

        /// <summary>
        /// Get_params and Set_params share TParameters_Memory by ref, so one struct can be read,
        /// edited and written back. The first argument is a version number.
        /// </summary>
        [DllImport(DLL_NAME, EntryPoint = "Get_params")]
        internal static extern short Get_params(short version, ref TParameters_Memory Params);

        [DllImport(DLL_NAME, EntryPoint = "Set_params")]
        internal static extern short Set_params(short version, ref TParameters_Memory Params);

        /// <summary>
        /// Get_config and Set_config follow the same pattern with TParameters_Config.
        /// </summary>
        [DllImport(DLL_NAME, EntryPoint = "Get_config")]
        internal static extern short Get_config(short version, ref TParameters_Config config);

        [DllImport(DLL_NAME, EntryPoint = "Set_config")]
        internal static extern short Set_config(short version, ref TParameters_Config config);

        /// <summary>
        /// The result comes back through the ref short, leaving the return value free for the
        /// status short.
        /// </summary>
        [DllImport(DLL_NAME, EntryPoint = "Get_active_program")]
        internal static extern short Get_active_program(ref short program);

        [DllImport(DLL_NAME, EntryPoint = "Set_active_program")]
        internal static extern short Set_active_program(short program);

        [DllImport(DLL_NAME, EntryPoint = "Set_RL_channel")]
        internal static extern short Set_RL_channel(short channel);

        [DllImport(DLL_NAME, EntryPoint = "Get_RL_channel")]
        internal static extern short Get_RL_channel(ref short channel);

        [DllImport(DLL_NAME, EntryPoint = "Set_interface_type")]
        internal static extern short Set_interface_type(short type);

        [DllImport(DLL_NAME, EntryPoint = "Get_interface_type")]
        internal static extern short Get_interface_type(ref short type);

        [DllImport(DLL_NAME, EntryPoint = "Get_FR_array")]
        internal static extern short Get_FR_array(short input_level, ref TResponse response);

        /// <summary>
        /// Receives the language as a 4-byte int written into the enum. A value outside 1–5 still
        /// lands in the variable, since C# enums do not reject undefined values.
        /// </summary>
        [DllImport(DLL_NAME, EntryPoint = "Get_Voice_Prompt_Language")]
        internal static extern short Get_Voice_Prompt_Language(ref TVpLanguage languageValue);

        [DllImport(DLL_NAME, EntryPoint = "Set_mic_response")]
        internal static extern short Set_mic_response(ref TResponse mic_array);

        [DllImport(DLL_NAME, EntryPoint = "Set_rec_response")]
        internal static extern short Set_rec_response(ref TResponse rec_array);

        /// <summary>
        /// The target is passed by value, so the library gets a copy and changes it makes are not
        /// seen by the caller.
        /// </summary>
        [DllImport(DLL_NAME, EntryPoint = "AutoFit")]
        internal static extern short AutoFit(short Datversion, short ManID, TTarget target_params);

        [DllImport(DLL_NAME, EntryPoint = "AutoFit2")]
        internal static extern short AutoFit2(short Earmold, TTarget2 target_params2);

        [DllImport(DLL_NAME, EntryPoint = "SetToTest")]
        internal static extern short SetToTest(short Datversion, short ManID);

        [DllImport(DLL_NAME, EntryPoint = "Set_platform_id")]
        internal static extern short Set_platform_id(short ID);

        [DllImport(DLL_NAME, EntryPoint = "Mute")]
        internal static extern short Mute();

        [DllImport(DLL_NAME, EntryPoint = "GetEEPROMData")]
        internal static extern short GetEEPROMData();

        /// <summary>
        /// With the default CharSet, the path string marshals as a null-terminated ANSI char
        /// pointer.
        /// </summary>
        [DllImport(DLL_NAME, EntryPoint = "Set_extension")]
        internal static extern short Set_extension(string path);

        [DllImport(DLL_NAME, EntryPoint = "SetValidationMode")]
        internal static extern short SetValidationMode(short Mode);

        [DllImport(DLL_NAME, EntryPoint = "PlayTone")]
        internal static extern short PlayTone(short Freq, short Level, short Duration);

        [DllImport(DLL_NAME, EntryPoint = "SetActive_VCPos")]
        internal static extern short SetActive_VCPos(short VC_Position);

        /// <summary>
        /// The version argument comes first, as in Get_params.
        /// </summary>
        [DllImport(DLL_NAME, EntryPoint = "Get_DataLog")]
        internal static extern short Get_DataLog(short version, ref TDataLog Data_Log);

        [DllImport(DLL_NAME, EntryPoint = "Reset_DataLog")]
        internal static extern short Reset_DataLog(short version);

        [DllImport(DLL_NAME, EntryPoint = "SetProgram")]
        internal static extern short SetProgram(short program);

        /// <summary>
        /// The level crosses as a 4-byte float, the only float parameter among these entry points.
        /// </summary>
        [DllImport(DLL_NAME, EntryPoint = "SetRec_Saturation")]
        internal static extern short SetRec_Saturation(float Sat_level);

        [DllImport(DLL_NAME, EntryPoint = "TestPrompt")]
        internal static extern short TestPrompt(short numBeeps, short Prompt1, short Prompt2);

        [DllImport(DLL_NAME, EntryPoint = "isConnectedStealth")]
        internal static extern short isConnectedStealth();

        /// <summary>
        /// Returns void, so no status comes back, unlike the short-returning entry points above.
        /// </summary>
        [DllImport(DLL_NAME, EntryPoint = "fill_platform_data")]
        internal static extern void fill_platform_data(short Platform_ID);

        [DllImport(DLL_NAME, EntryPoint = "init_variables")]
        internal static extern void init_variables();

        #endregion dll references
    }
}
