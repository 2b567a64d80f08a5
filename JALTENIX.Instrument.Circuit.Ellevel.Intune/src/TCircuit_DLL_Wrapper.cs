/*
 * Declares the managed mirror of the native Intune.dll interface. It pairs fixed-layout structs,
 * whose field order and sizes must match the native layouts byte for byte, with static P/Invoke
 * imports that pass those structs by reference or by value. A caller allocates or fills a struct,
 * passes it to a Get_ or Set_ import, and checks the short that every import except one returns.
 * The array lengths come from constants (5 memory banks, 65 frequency points, 11 target points, 33
 * VC steps), so changing a constant changes the byte layout the DLL receives.
 */
using System;
using System.Runtime.InteropServices;

namespace JALTENIX.Instrument.Circuit.Ellevel.Intune
{
    /// <summary>
    /// Holds no instance state: every member is a nested type, a constant or a static extern, so
    /// all calls go through static members.
    /// </summary>
    public class TCircuit_DLL_Wrapper
    {
        // structures
        internal enum TDataPass
        {
            loadProgramUpdates = -2,
            passAll = -1
        }

        /// <summary>
        /// Has no StructLayout attribute, so the C# default of sequential layout with natural
        /// alignment applies. The 24 shorts fill 48 bytes, already a multiple of 4, so the ten
        /// UInt32 fields follow with no padding, for 88 bytes in all. Serializable affects only
        /// .NET serialization and does not change the marshaled layout.
        /// </summary>
        [Serializable]
        public struct TParameters_Config
        {
            /// <summary>
            /// Each short is 2 bytes on the native side; changing the type or position of any field
            /// shifts every later field the DLL reads through Get_config and Set_config.
            /// </summary>
            public short number_of_programs;
            public short Switch_Mode;
            public short VC_MAP;
            public short VC_Range;
            public short VC_pos;
            public short Dir_Spacing;
            public short Mic_Cal;
            public short Cal_Input;     // input type for DC calibration: 0 for front mic, 1 for DAI
            public short POD;
            public short POL;
            public short MANF_ID;       // manufacturing id
            public short OutMode;       // digital outmode - 0 for PWM, 1 for PDM
            public short Switch_Tone;
            public short Low_Batt_Warning;
            public short Tone_Frequency;
            public short Tone_Level;
            public short ATC;       // support for Advanced Telecoil
            public short AlgVer_Major;
            public short AlgVer_Minor;
            // add reserved data space
            public short reserved1;
            public short reserved2;
            public short reserved3;
            public short reserved4;
            // manufacting flag for InTune
            public short test;
            // EEPROM data space reserved for manufacturer to use
            public UInt32 MANF_reserve_1;
            public UInt32 MANF_reserve_2;       // even amount of entries for alignment along 16-bit boundaries when passed
            public UInt32 MANF_reserve_3;       // from dll to c#, this can be changed per manufacturer needs
            public UInt32 MANF_reserve_4;
            public UInt32 MANF_reserve_5;
            public UInt32 MANF_reserve_6;
            public UInt32 MANF_reserve_7;
            public UInt32 MANF_reserve_8;
            public UInt32 MANF_reserve_9;
            public UInt32 MANF_reserve_10;
        }

        /// <summary>
        /// Sets the SizeConst of every array in TParameters_Memory, so each array holds one entry
        /// per memory bank, indexed 0 to 4. At 5, the 27 arrays of 2-byte shorts make 270 bytes;
        /// any change alters the size the DLL receives.
        /// </summary>
        internal const ushort MAX_MEM_SUPPORTED = 5;     // maximum online memory banks supported by MSL

        /// <summary>
        /// The managed arrays make this struct non-blittable, so a ref parameter is copied into a
        /// native buffer before the call and copied back afterwards. Every array must be allocated
        /// with exactly MAX_MEM_SUPPORTED elements before any call, Get_params included, because
        /// the copy-in happens first and the marshaler throws ArgumentException when an embedded
        /// array's length differs from SizeConst.
        /// </summary>
        [StructLayout(LayoutKind.Sequential, Pack = 1)]
        [Serializable]
        public struct TParameters_Memory
        {

            /// <summary>
            /// Index n of this array and of every other array in the struct is memory bank n, so
            /// one bank's settings are the entries at the same index across all 27 arrays.
            /// </summary>
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = MAX_MEM_SUPPORTED)]
            public short[] input_mux;   // input muxing configuration: 0=T, 1=M, 2=I, 3=DM

            [MarshalAs(UnmanagedType.ByValArray, SizeConst = MAX_MEM_SUPPORTED)]
            public short[] preamp_gain;   // preamp gain: -30...10 dB

            [MarshalAs(UnmanagedType.ByValArray, SizeConst = MAX_MEM_SUPPORTED)]
            public short[] C1_Ratio;  // C1 ratio: 0=1:1, 1=1.5:1, 2=2:1, 3=3:1

            [MarshalAs(UnmanagedType.ByValArray, SizeConst = MAX_MEM_SUPPORTED)]
            public short[] C2_Ratio;  // C2 ratio: 0=1:1, 1=1.5:1, 2=2:1, 3=3:1

            [MarshalAs(UnmanagedType.ByValArray, SizeConst = MAX_MEM_SUPPORTED)]
            public short[] C3_Ratio;  // C3 ratio: 0=1:1, 1=1.5:1, 2=2:1, 3=3:1

            [MarshalAs(UnmanagedType.ByValArray, SizeConst = MAX_MEM_SUPPORTED)]
            public short[] C4_Ratio;  // C4 ratio: 0=1:1, 1=1.5:1, 2=2:1, 3=3:1

            [MarshalAs(UnmanagedType.ByValArray, SizeConst = MAX_MEM_SUPPORTED)]
            public short[] C1_TK;     // C1 compression threshold knee

            [MarshalAs(UnmanagedType.ByValArray, SizeConst = MAX_MEM_SUPPORTED)]
            public short[] C2_TK;     // C2 compression threshold knee

            [MarshalAs(UnmanagedType.ByValArray, SizeConst = MAX_MEM_SUPPORTED)]
            public short[] C3_TK;     // C3 compression threshold knee

            [MarshalAs(UnmanagedType.ByValArray, SizeConst = MAX_MEM_SUPPORTED)]
            public short[] C4_TK;     // C4 compression threshold knee

            [MarshalAs(UnmanagedType.ByValArray, SizeConst = MAX_MEM_SUPPORTED)]
            public short[] TimeConstants;  // Compression time constants: 0=fast, 1=slow 

            [MarshalAs(UnmanagedType.ByValArray, SizeConst = MAX_MEM_SUPPORTED)]
            public short[] Noise_Reduction;   // Noise Reduction on/off: 0=off, 1=on 

            /// <summary>
            /// The twelve band gains are separate fields laid out back to back, starting with band
            /// 1; that order is what places each band at its native offset.
            /// </summary>
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = MAX_MEM_SUPPORTED)]
            public short[] BEQ1_gain;  // BEQ1-12 gain settings
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = MAX_MEM_SUPPORTED)]
            public short[] BEQ2_gain;  // each value in array is the
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = MAX_MEM_SUPPORTED)]
            public short[] BEQ3_gain;  // gain for respective database
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = MAX_MEM_SUPPORTED)]
            public short[] BEQ4_gain;  // represented by array number.
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = MAX_MEM_SUPPORTED)]
            public short[] BEQ5_gain;
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = MAX_MEM_SUPPORTED)]
            public short[] BEQ6_gain;
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = MAX_MEM_SUPPORTED)]
            public short[] BEQ7_gain;
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = MAX_MEM_SUPPORTED)]
            public short[] BEQ8_gain;
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = MAX_MEM_SUPPORTED)]
            public short[] BEQ9_gain;
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = MAX_MEM_SUPPORTED)]
            public short[] BEQ10_gain;
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = MAX_MEM_SUPPORTED)]
            public short[] BEQ11_gain;
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = MAX_MEM_SUPPORTED)]
            public short[] BEQ12_gain;

            [MarshalAs(UnmanagedType.ByValArray, SizeConst = MAX_MEM_SUPPORTED)]
            public short[] matrix_gain; // DM_gain in dB for each memory

            [MarshalAs(UnmanagedType.ByValArray, SizeConst = MAX_MEM_SUPPORTED)]
            public short[] MPO;

            // Feedback Canceller Control
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = MAX_MEM_SUPPORTED)]
            public short[] FBC_Enable;
        }

        // freqs supported: .125, 0.25, 0.375, 0.5, 0.625, 0.75, 0.875, 1...1.75(by .125), 2...4(by1), 
        //      5...9 (by .5), 10...12 (by1)
        //	one less val to round out no. of terms to 8 bytes
        internal const ushort MAX_FREQ_VALUES = 65;
        /// <summary>
        /// 65 floats at 4 bytes each make 260 bytes, and element must hold exactly 65 values.
        /// Get_FR_array, Set_mic_response and Set_rec_response pass this struct by ref.
        /// </summary>
        [StructLayout(LayoutKind.Sequential, Pack = 1)]
        public struct TResponse
        {
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = MAX_FREQ_VALUES)]
            public float[] element;
        }

        /// <summary>
        /// Carries the same 65 points as TResponse but as shorts, 130 bytes. The _Int variants of
        /// the mic and receiver setters and Get_IntFR_array use it.
        /// </summary>
        [StructLayout(LayoutKind.Sequential, Pack = 1)]
        public struct TResponse_Int
        {
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = MAX_FREQ_VALUES)]
            public short[] element;
        }

        // Audfit Target Parameters
        // frequencies for .125K thru 8K in a 10 value array
        private const ushort MAX_TARGET_POINTS = 11;	// made 11 to equal Spirit/Millennia
        /// <summary>
        /// Two curves of 11 floats (44 bytes each) plus two shorts give 92 bytes with Pack = 1.
        /// AutoFit takes this struct by value, so the DLL works on a copy and nothing it changes
        /// comes back to the caller.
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
        /// Has no StructLayout, so the default sequential layout applies: 8 shorts fill 16 bytes,
        /// and the ten Int32 fields start on a 4-byte boundary without padding, 56 bytes in all.
        /// Unlike TParameters_Config, the reserve fields here are signed, so a stored value of 2^31
        /// or more reads back as negative.
        /// </summary>
        public struct TDetect_Data
        {
            public short Platform_ID;
            public short AlgVer_Major;
            public short AlgVer_Minor;
            public short MANF_ID;
            public short reserved1;
            public short reserved2;
            public short reserved3;
            public short reserved4;
            public Int32 MANF_reserve_1;
            public Int32 MANF_reserve_2;       // even amount of entries for alignment along 16-bit boundaries when passed
            public Int32 MANF_reserve_3;       // from dll to c#, this can be changed per manufacturer needs
            public Int32 MANF_reserve_4;
            public Int32 MANF_reserve_5;
            public Int32 MANF_reserve_6;
            public Int32 MANF_reserve_7;
            public Int32 MANF_reserve_8;
            public Int32 MANF_reserve_9;
            public Int32 MANF_reserve_10;
        }

        private const int MAX_NUM_EVENTS = 512;
        /// <summary>
        /// Fixes TVC_Array at 33 shorts, 66 bytes, which is the table LoadVCTable sends. The
        /// element array must hold exactly 33 entries before the call.
        /// </summary>
        private const ushort MAX_VC_ARRAY = 33;     // maximum number of VC's 
        [StructLayout(LayoutKind.Sequential, Pack = 1)]
        public struct TVC_Array
        {
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = MAX_VC_ARRAY)]
            public short[] element;
        }

        // 	DLL
        private const String DLL_NAME = "Intune.dll";

        // ------------------------------- 
        // Basic Functions
        // ------------------------------- 
        [DllImport(DLL_NAME, EntryPoint = "InTune_Initialize")]
        unsafe internal static extern short Initialize();

        /// <summary>
        /// No import sets CallingConvention or CharSet, so the platform default applies (stdcall on
        /// 32-bit Windows). The DLL is loaded on the first call, which is also when a missing file
        /// or export raises DllNotFoundException or EntryPointNotFoundException.
        /// </summary>
        [DllImport(DLL_NAME, EntryPoint = "InTune_Close")]
        unsafe internal static extern short Close();

        [DllImport(DLL_NAME, EntryPoint = "InTune_Read")]
        unsafe internal static extern short Read(short page);

        [DllImport(DLL_NAME, EntryPoint = "InTune_Load")]
        unsafe internal static extern short Load(short page);

        [DllImport(DLL_NAME, EntryPoint = "InTune_Lock")]
        unsafe internal static extern short Lock();

        /// <summary>
        /// TDetect_Data is blittable, so the marshaler pins the caller's variable and passes its
        /// address; Detect writes its results straight into it.
        /// </summary>
        [DllImport(DLL_NAME, EntryPoint = "InTune_Detect")]
        unsafe internal static extern short Detect(ref TDetect_Data detect);

        [DllImport(DLL_NAME, EntryPoint = "InTune_Connected")]
        unsafe internal static extern short Connected();

        [DllImport(DLL_NAME, EntryPoint = "InTune_Audio_on")]
        unsafe internal static extern short Audio_on();

        [DllImport(DLL_NAME, EntryPoint = "InTune_Get_last_interface_error")]
        unsafe internal static extern short Get_last_interface_error();

        // -------------------------
        // Parameter Functions
        // -------------------------
        [DllImport(DLL_NAME, EntryPoint = "InTune_Get_params")]
        unsafe internal static extern short Get_params(ushort version, ref TParameters_Memory Params);

        /// <summary>
        /// Get_params and Set_params both take the 270-byte memory struct by ref. Because it is
        /// copied back after the call, the caller's struct is refreshed from the native buffer even
        /// after Set_params.
        /// </summary>
        [DllImport(DLL_NAME, EntryPoint = "InTune_Set_params")]
        unsafe internal static extern short Set_params(ushort version, ref TParameters_Memory Params);

        /// <summary>
        /// The config struct is blittable, so ref passes the caller's own memory pinned, and
        /// Get_config writes into it directly.
        /// </summary>
        [DllImport(DLL_NAME, EntryPoint = "InTune_Get_config")]
        unsafe internal static extern short Get_config(ushort version, ref TParameters_Config config);

        [DllImport(DLL_NAME, EntryPoint = "InTune_Set_config")]
        unsafe internal static extern short Set_config(ushort version, ref TParameters_Config config);

        /// <summary>
        /// The program number comes back through the ref argument, while the return value stays the
        /// status short.
        /// </summary>
        [DllImport(DLL_NAME, EntryPoint = "InTune_Get_active_program")]
        unsafe internal static extern short Get_active_program(ref short program);

        [DllImport(DLL_NAME, EntryPoint = "InTune_Set_active_program")]
        unsafe internal static extern short Set_active_program(short program);

        /// <summary>
        /// Entry-point lookup is case-sensitive, so "Intune_SetProgram" must match the export
        /// exactly. Its casing differs from the InTune_ prefix of the neighbouring imports.
        /// </summary>
        [DllImport(DLL_NAME, EntryPoint = "Intune_SetProgram")]
        unsafe internal static extern short SetProgram(short program);

        [DllImport(DLL_NAME, EntryPoint = "InTune_Set_RL_channel")]
        unsafe internal static extern short Set_RL_channel(short channel);

        [DllImport(DLL_NAME, EntryPoint = "InTune_Get_RL_channel")]
        unsafe internal static extern short Get_RL_channel(ref short channel);

        [DllImport(DLL_NAME, EntryPoint = "InTune_Set_interface_type")]
        unsafe internal static extern short Set_interface_type(short type);

        [DllImport(DLL_NAME, EntryPoint = "InTune_Get_interface_type")]
        unsafe internal static extern short Get_interface_type(ref short type);

        /// <summary>
        /// The 65 points come back in response.element. That array must already hold 65 floats
        /// before the call, because the struct is copied in as well as out.
        /// </summary>
        [DllImport(DLL_NAME, EntryPoint = "InTune_Get_FR_array")]
        unsafe internal static extern short Get_FR_array(short input_level, ref TResponse response);

        [DllImport(DLL_NAME, EntryPoint = "InTune_Set_mic_response")]
        unsafe internal static extern short Set_mic_response(ref TResponse mic_array);

        [DllImport(DLL_NAME, EntryPoint = "InTune_Set_mic_response_Int")]
        unsafe internal static extern short Set_mic_response_Int(ref TResponse_Int mic_array);

        [DllImport(DLL_NAME, EntryPoint = "InTune_Set_rec_response")]
        unsafe internal static extern short Set_rec_response(ref TResponse rec_array);

        [DllImport(DLL_NAME, EntryPoint = "InTune_Set_rec_response_Int")]
        unsafe internal static extern short Set_rec_response_Int(ref TResponse_Int rec_array);

        [DllImport(DLL_NAME, EntryPoint = "InTune_AutoFit")]
        unsafe internal static extern short AutoFit(short Datversion, short ManID, TTarget target_params);

        [DllImport(DLL_NAME, EntryPoint = "InTune_SetToTest")]
        unsafe internal static extern short SetToTest(short Datversion, short ManID);

        [DllImport(DLL_NAME, EntryPoint = "InTune_Set_platform_id")]
        unsafe internal static extern short Set_platform_id(short ID);

        [DllImport(DLL_NAME, EntryPoint = "InTune_Get_IntFR_array")]
        unsafe internal static extern short Get_IntFR_array(short input_level, ref TResponse_Int response);

        [DllImport(DLL_NAME, EntryPoint = "InTune_Mute")]
        unsafe internal static extern short Mute();

        [DllImport(DLL_NAME, EntryPoint = "InTune_ResetBootStatus")]
        unsafe internal static extern short ResetBootStatus();

        [DllImport(DLL_NAME, EntryPoint = "InTune_TestTone")]
        unsafe internal static extern short TestTone(short numBeeps);

        [DllImport(DLL_NAME, EntryPoint = "InTune_GetEEPROMData")]
        unsafe internal static extern short GetEEPROMData();

        [DllImport(DLL_NAME, EntryPoint = "InTune_SetValidationMode")]
        unsafe internal static extern short SetValidationMode(short Mode);

        /// <summary>
        /// The table is copied to the DLL through a native buffer, and element must contain exactly
        /// MAX_VC_ARRAY shorts or marshaling fails.
        /// </summary>
        [DllImport(DLL_NAME, EntryPoint = "InTune_LoadVCTable")]
        unsafe internal static extern short LoadVCTable(ref TVC_Array VCTable);

        [DllImport(DLL_NAME, EntryPoint = "InTune_PlayTone")]
        unsafe internal static extern short PlayTone(short Freq, short Level, short Duration);

        /// <summary>
        /// This entry point and fill_platform_data carry no InTune_ prefix, so the EntryPoint
        /// strings must spell them exactly.
        /// </summary>
        [DllImport(DLL_NAME, EntryPoint = "read_InTune")]
        unsafe internal static extern short read_InTune(short page);

        /// <summary>
        /// Returns void, so unlike every other import in this class it gives back no status to
        /// check.
        /// </summary>
        [DllImport(DLL_NAME, EntryPoint = "fill_platform_data")]
        unsafe extern static internal void fill_platform_data(short Platform_ID);
    }
}
