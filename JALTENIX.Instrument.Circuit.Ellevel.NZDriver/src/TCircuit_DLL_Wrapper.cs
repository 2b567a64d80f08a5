/*
 * Declares P/Invoke entry points into NZDriver.dll and the structures they exchange with it,
 * grouped in one class that holds no instance state. Each native function returns a short result,
 * and data moves through ref structure arguments: the marshaler copies them into native memory
 * before the call and back afterwards. Arrays inside the structures are marshaled inline through
 * ByValArray, so their SizeConst counts and the packing must match the native layout byte for
 * byte. The constants at the top name the same counts that the structures repeat as literals.
 */
using System;
using System.Runtime.InteropServices;

namespace JALTENIX.Instrument.Circuit.Ellevel.NZDriver
{
    /// <summary>
    /// This is a wrapper class around NZDriver.dll, in order
    /// to provide only one implementation, regardless of the underlying dll implementation.
    /// </summary>
    public class TCircuit_DLL_Wrapper
    {
        /// <summary>
        /// The platform loader resolves this name the first time any import below is called, not
        /// when the class loads. If the library cannot be found, that first call throws
        /// DllNotFoundException.
        /// </summary>
        private const string DLL_NAME = "NZDriver.dll";

        /// <summary>
        /// These counts repeat the SizeConst literals in the structures below: 4 for each
        /// TParameters_Memory array, 65 for TResponse and TResponse_Int, 11 for each TTarget array
        /// and 33 for TVC_Array. Changing one without the other leaves managed code and the
        /// marshaled layout disagreeing.
        /// </summary>
        internal const UInt16 MAX_MEM_SUPPORTED	= 4;	// maximum memory supported.
        internal const UInt16 MAX_FREQ_VALUES	= 65;	// maximum number of frequency values
        private const UInt16 MAX_TARGET_POINTS = 11;	// maximum number of target thresholds in Autofit
        private const UInt16 MAX_VC_ARRAY	= 33;		// maximum number of VC values in VC curve

        /// <summary>
        /// Both values are negative and the underlying type is int. A member must be cast
        /// explicitly before it can go into one of the short parameters of the imports below.
        /// </summary>
        internal enum TDataPass {
            passAll = -1,
            loadProgramUpdates = -2,
        }

        /// <summary>
        /// The platform ID the library reports for the chip; valued as its TCircuitID.
        /// </summary>
        internal enum TCircuitPlatform
        {
            INTUITION2CU = 22
        }

        #region Dll Functions

        /// <summary>
        /// Every import hands back the native function's short result unchanged. Nothing here
        /// checks it or throws on it, so callers must test each value themselves.
        /// </summary>
        [DllImport(DLL_NAME, EntryPoint = "NZ_initialize")]
        internal static extern short Initialize();

        [DllImport(DLL_NAME, EntryPoint = "NZ_close")]
        internal static extern short Close();

        /// <summary>
        /// The structure is passed by ref, so it goes to the native side, and whatever the native
        /// side writes there is copied back into the caller's variable when the call returns.
        /// </summary>
        [DllImport(DLL_NAME, EntryPoint = "NZ_detect")]
        internal static extern short Detect(ref TDetect_Data detect);

        [DllImport(DLL_NAME, EntryPoint = "NZ_read")]
        internal static extern short Read(short page);

        [DllImport(DLL_NAME, EntryPoint = "NZ_connected")]
        internal static extern short Connected();

        [DllImport(DLL_NAME, EntryPoint = "NZ_load")]
        internal static extern short Load(short page);

        [DllImport(DLL_NAME, EntryPoint = "NZ_lock")]
        internal static extern short Lock();

        [DllImport(DLL_NAME, EntryPoint = "NZ_audio_on")]
        internal static extern short Audio_on();

        [DllImport(DLL_NAME, EntryPoint = "NZ_get_last_interface_error")]
        internal static extern short Get_last_interface_error();

        /// <summary>
        /// Get_params fills the caller's structure and Set_params sends it, both with the same
        /// layout. Callers allocate all 29 inline arrays with 4 elements each before either call,
        /// because the marshaler lays them out as fixed inline slots.
        /// </summary>
        [DllImport(DLL_NAME, EntryPoint = "NZ_get_params")]
        internal static extern short Get_params(short version, ref TParameters_Memory Params);

        [DllImport(DLL_NAME, EntryPoint = "NZ_set_params")]
        internal static extern short Set_params(short version, ref TParameters_Memory Params);

        [DllImport(DLL_NAME, EntryPoint = "NZ_get_config")]
        internal static extern short Get_config(short version, ref TParameters_Config config);

        [DllImport(DLL_NAME, EntryPoint = "NZ_set_config")]
        internal static extern short Set_config(short version, ref TParameters_Config config);

        /// <summary>
        /// The return value is the status, while the program number itself arrives through the ref
        /// argument.
        /// </summary>
        [DllImport(DLL_NAME, EntryPoint = "NZ_get_active_program")]
        internal static extern short Get_active_program(ref short program);

        [DllImport(DLL_NAME, EntryPoint = "NZ_set_active_program")]
        internal static extern short Set_active_program(short program);

        [DllImport(DLL_NAME, EntryPoint = "NZ_set_RL_channel")]
        internal static extern short Set_RL_channel(short channel);

        [DllImport(DLL_NAME, EntryPoint = "NZ_get_RL_channel")]
        internal static extern short Get_RL_channel(ref short channel);

        [DllImport(DLL_NAME, EntryPoint = "NZ_set_interface_type")]
        internal static extern short Set_interface_type(short type);

        [DllImport(DLL_NAME, EntryPoint = "NZ_get_interface_type")]
        internal static extern short Get_interface_type(ref short type);

        /// <summary>
        /// input_level is passed by value. The 65 response values come back through the ref
        /// TResponse, whose element array must already hold 65 floats.
        /// </summary>
        [DllImport(DLL_NAME, EntryPoint = "NZ_get_FR_array")]
        internal static extern short Get_FR_array(short input_level, ref TResponse response);

        [DllImport(DLL_NAME, EntryPoint = "NZ_set_mic_response")]
        internal static extern short Set_mic_response(ref TResponse mic_array);

        [DllImport(DLL_NAME, EntryPoint = "NZ_set_mic_response_Int")]
        internal static extern short Set_mic_response_Int(ref TResponse_Int mic_array);

        [DllImport(DLL_NAME, EntryPoint = "NZ_set_rec_response")]
        internal static extern short Set_rec_response(ref TResponse rec_array);

        [DllImport(DLL_NAME, EntryPoint = "NZ_set_rec_response_Int")]
        internal static extern short Set_rec_response_Int(ref TResponse_Int rec_array);

        /// <summary>
        /// TTarget is passed by value, so the native side gets a copy and the caller never sees a
        /// change it makes to the target. Only the short result comes back.
        /// </summary>
        [DllImport(DLL_NAME, EntryPoint = "NZ_AutoFit")]
        internal static extern short AutoFit(short Datversion, short ManID, TTarget target_params);

        [DllImport(DLL_NAME, EntryPoint = "NZ_SetToTest")]
        internal static extern short SetToTest(short Datversion, short ManID);

        [DllImport(DLL_NAME, EntryPoint = "NZ_set_platform_id")]
        internal static extern short Set_platform_id(short ID);

        /// <summary>
        /// The response is passed by ref, so the array contents written by the native side are
        /// copied back to the caller.
        /// </summary>
        [DllImport(DLL_NAME, EntryPoint = "NZ_get_IntFR_array")]
        internal static extern short Get_IntFR_array(short input_level, ref TResponse_Int response);

        [DllImport(DLL_NAME, EntryPoint = "NZ_mute")]
        internal static extern short Mute();

        [DllImport(DLL_NAME, EntryPoint = "NZ_ResetBootStatus")]
        internal static extern short ResetBootStatus();

        /// <summary>
        /// The managed name differs from the exported symbol read_NZ1. The loader looks up the
        /// EntryPoint string, not the method name.
        /// </summary>
        [DllImport(DLL_NAME, EntryPoint = "read_NZ1")]
        static internal extern short read_NZ(short page);

        /// <summary>
        /// This is declared void, so unlike the other imports it returns no status to check.
        /// </summary>
        [DllImport(DLL_NAME, EntryPoint = "fill_platform_data")]
        static internal extern void fill_platform_data(short Platform_ID);
        #endregion

        #region Structures

        /// <summary>
        /// No StructLayout is given, so the struct defaults to sequential layout with natural
        /// alignment. The seven shorts take 14 bytes, two padding bytes follow, and the ten ints
        /// start at offset 16, giving 56 bytes in all.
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
            public int MANF_reserve_1;
            public int MANF_reserve_2;
            public int MANF_reserve_3;
            public int MANF_reserve_4;
            public int MANF_reserve_5;
            public int MANF_reserve_6;
            public int MANF_reserve_7;
            public int MANF_reserve_8;
            public int MANF_reserve_9;
            public int MANF_reserve_10;
        };

        /// <summary>
        /// Like TDetect_Data, this struct has no Pack setting, so natural alignment applies. The 24
        /// shorts before MANF_reserve_1 end at offset 48 and the four uints end at 64. aux1 sits at
        /// 64, two padding bytes push reserved1 to 68, and the last five shorts run to 82, so the
        /// size rounds up to 84.
        /// </summary>
        [Serializable]
        public struct TParameters_Config
        {
            public short number_of_programs;
            public short Switch_Mode;
            public short HPFO_MAP;
            public short HPFC_MAP;
            public short LPF_MAP;
            public short FBN_MAP;
            public short HCTH_MAP;
            public short LCTH_MAP;
            public short HCR_MAP;
            public short LCR_MAP;
            public short TG_MAP;
            public short MPO_MAP;
            public short VC_MAP;
            public short aux3;
            public short trim_dir_1, trim_dir_2, trim_dir_3, trim_dir_4;
            public short trim_pos_1, trim_pos_2, trim_pos_3, trim_pos_4;
            public short VC_pos;
            public short MANF_ID;
            public uint MANF_reserve_1;
            public uint MANF_reserve_2;
            public uint MANF_reserve_3;
            public uint MANF_reserve_4;
            public short aux1;
            public uint reserved1;
            public short reserved2;      
            public short reserved3;      
            public short test;
            public short AlgVer_Major;
            public short AlgVer_Minor;
        };

        /// <summary>
        /// Pack = 1 with only short arrays gives no padding: 29 inline arrays of 4 shorts each, 232
        /// bytes, laid out in field order. Reordering or adding a field shifts every later offset
        /// the native side reads.
        /// </summary>
        [Serializable]
        [StructLayout(LayoutKind.Sequential, Pack = 1)]
        public struct TParameters_Memory
        {
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 4)]
            public short[] input_mux;

            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 4)]
            public short[] preamp_gain;

            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 4)]
            public short[] hp_filter_order;

            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 4)]
            public short[] hp_filter_corner;

            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 4)]
            public short[] lp_filter_corner;

            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 4)]
            public short[] feedback_notch;

            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 4)]
            public short[] channel_crossover;

            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 4)]
            public short[] HC_ratio;

            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 4)]
            public short[] HC_threshold;

            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 4)]
            public short[] HC_time_const;

            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 4)]
            public short[] HC_expansion;

            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 4)]
            public short[] LC_ratio;

            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 4)]
            public short[] LC_threshold;

            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 4)]
            public short[] LC_time_const;

            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 4)]
            public short[] LC_expansion;

            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 4)]
            public short[] BEQ1_gain;

            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 4)]
            public short[] BEQ2_gain;

            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 4)]
            public short[] BEQ3_gain;

            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 4)]
            public short[] BEQ4_gain;

            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 4)]
            public short[] BEQ5_gain;

            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 4)]
            public short[] BEQ6_gain;

            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 4)]
            public short[] BEQ7_gain;

            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 4)]
            public short[] BEQ8_gain;

            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 4)]
            public short[] BEQ9_gain;

            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 4)]
            public short[] BEQ10_gain;

            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 4)]
            public short[] matrix_gain;

            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 4)]
            public short[] MPO;

            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 4)]
            public short[] MPO_time_const;

            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 4)]
            public short[] aux2;
        };

        /// <summary>
        /// The 65 floats of 4 bytes each marshal as one 260-byte block. Callers allocate element
        /// with 65 entries before passing the struct by ref.
        /// </summary>
        [StructLayout(LayoutKind.Sequential, Pack = 1)]
        public struct TResponse
        {
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 65)]

            public float[] element;

        };

        /// <summary>
        /// This has the same 65-point shape as TResponse but with shorts, 130 bytes inline, and it
        /// is used by the _Int forms of the response imports.
        /// </summary>
        [StructLayout(LayoutKind.Sequential, Pack = 1)]
        public struct TResponse_Int
        {
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 65)]

            public short[] element;

        };

        /// <summary>
        /// Two 11-float arrays of 44 bytes each come first, so with Pack = 1 MPO sits at offset 88,
        /// ResGain at 90, and the structure is 92 bytes.
        /// </summary>
        [StructLayout(LayoutKind.Sequential, Pack = 1)]
        public struct TTarget
        {
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 11)]
            public float[] sng50;
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 11)]
            public float[] sng80;
            public short MPO;
            public short ResGain;
        };

        /// <summary>
        /// The 33 shorts take 66 bytes inline, a count that must stay equal to MAX_VC_ARRAY.
        /// </summary>
        [StructLayout(LayoutKind.Sequential, Pack = 1)]
        public struct TVC_Array
        {
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 33)]
            public short[] element;
        };
        #endregion
    }
}
