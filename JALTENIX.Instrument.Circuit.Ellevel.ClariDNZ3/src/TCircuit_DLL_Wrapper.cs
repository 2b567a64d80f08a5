/*
 * Declares the managed bindings to the native ClariDNZ3 library: the fixed-layout structures it
 * exchanges and the static extern entry points that call it. A caller allocates a structure with
 * every array sized to its SizeConst and passes it to an import. For `ref` parameters the interop
 * marshaller copies the data into native memory, runs the call, and copies the results back into
 * the caller's structure. Every import returns a raw status value, except fill_platform_data,
 * which returns nothing. The caller must interpret that status.
 */
#region Using Directives

using System;
using System.Runtime.InteropServices;
using System.Runtime.Remoting;
using System.Runtime.Remoting.Lifetime;

#endregion

#region Bridging code

namespace JALTENIX.Instrument.Circuit.Ellevel.ClariDNZ3
{
    /// <summary>
    /// This class is a wrapper to the ClariDNZ DLL.
    /// </summary>
    public class TCircuit_DLL_Wrapper
    {
        #region Structure
        /// <summary>
        /// Carries 65 float values (MAX_FREQ_VALUES), 260 bytes in all. Pack = 1 leaves no padding.
        /// `element` must be allocated with exactly 65 entries before the struct is handed to an
        /// import, or the marshaller cannot lay it out.
        /// </summary>
        [StructLayout(LayoutKind.Sequential, Pack = 1)]
        public struct TResponse
        {
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = MAX_FREQ_VALUES)]
            public float[] element;
        }

        /// <summary>
        /// Integer counterpart of TResponse for the `_Int` entry points: 65 Int16 values make 130
        /// bytes.
        /// </summary>
        [StructLayout(LayoutKind.Sequential, Pack = 1)]
        public struct TResponse_Int
        {
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = MAX_FREQ_VALUES)]
            public Int16[] element;
        }

        /// <summary>
        /// Laid out as 11 floats of sng50, then 11 floats of sng80, then MPO at byte offset 88 and
        /// ResGain at 90, for 92 bytes in total. Pack = 1 keeps the two Int16 fields directly after
        /// the arrays with no alignment gap.
        /// </summary>
        [StructLayout(LayoutKind.Sequential, Pack = 1)]
        public struct TTarget
        {
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = MAX_TARGET_POINTS)]
            public float[] sng50;
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = MAX_TARGET_POINTS)]
            public float[] sng80;
            public Int16 MPO;
            public Int16 ResGain;
        }

        internal enum TDataPass
        {
            loadProgramUpdates = -2,
            passAll = -1  // pass all data including padded signature onto firmware
        }

        //Get Parameters
        [StructLayout(LayoutKind.Sequential, Pack = 1)]
        [Serializable]
        public struct TParameters_Memory
        {
            /// <summary>
            /// Each of the 27 fields is an array of MAX_MEM_SUPPORTED (4) Int16 values, with one
            /// entry per index 0..3. The layout is field by field: all four input_mux values come
            /// first, then all four preamp_gain values, and so on. That makes 27 × 4 × 2 = 216
            /// bytes. Every array must be allocated with length 4 before a Get_params or Set_params
            /// call.
            /// </summary>
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = MAX_MEM_SUPPORTED)]
            public Int16[] input_mux;
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = MAX_MEM_SUPPORTED)]
            public Int16[] preamp_gain;
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = MAX_MEM_SUPPORTED)]
            public Int16[] C1_Ratio;
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = MAX_MEM_SUPPORTED)]
            public Int16[] C2_Ratio;
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = MAX_MEM_SUPPORTED)]
            public Int16[] C3_Ratio;
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = MAX_MEM_SUPPORTED)]
            public Int16[] C4_Ratio;
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = MAX_MEM_SUPPORTED)]
            public Int16[] C1_TK;
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = MAX_MEM_SUPPORTED)]
            public Int16[] C2_TK;
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = MAX_MEM_SUPPORTED)]
            public Int16[] C3_TK;
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = MAX_MEM_SUPPORTED)]
            public Int16[] C4_TK;
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = MAX_MEM_SUPPORTED)]
            public Int16[] TimeConstants;
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = MAX_MEM_SUPPORTED)]
            public Int16[] Noise_Reduction;
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = MAX_MEM_SUPPORTED)]
            public Int16[] BEQ1_gain;
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = MAX_MEM_SUPPORTED)]
            public Int16[] BEQ2_gain;
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = MAX_MEM_SUPPORTED)]
            public Int16[] BEQ3_gain;
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = MAX_MEM_SUPPORTED)]
            public Int16[] BEQ4_gain;
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = MAX_MEM_SUPPORTED)]
            public Int16[] BEQ5_gain;
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = MAX_MEM_SUPPORTED)]
            public Int16[] BEQ6_gain;
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = MAX_MEM_SUPPORTED)]
            public Int16[] BEQ7_gain;
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = MAX_MEM_SUPPORTED)]
            public Int16[] BEQ8_gain;
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = MAX_MEM_SUPPORTED)]
            public Int16[] BEQ9_gain;
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = MAX_MEM_SUPPORTED)]
            public Int16[] BEQ10_gain;
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = MAX_MEM_SUPPORTED)]
            public Int16[] BEQ11_gain;
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = MAX_MEM_SUPPORTED)]
            public Int16[] BEQ12_gain;
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = MAX_MEM_SUPPORTED)]
            public Int16[] matrix_gain;
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = MAX_MEM_SUPPORTED)]
            public Int16[] MPO;
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = MAX_MEM_SUPPORTED)]
            public Int16[] FBC_Enable;
        }

        /// <summary>
        /// This struct has no StructLayout attribute, so the C# default of sequential layout with
        /// default packing applies. The 20 Int16 fields (number_of_programs through test) occupy 40
        /// bytes, which puts the first UInt32 at offset 40. That offset is already 4-aligned, so no
        /// padding appears, and the struct totals 80 bytes.
        /// </summary>
        [Serializable]
        public struct TParameters_Config
        {
            public Int16 number_of_programs;
            public Int16 Switch_Mode;
            public Int16 VC_MAP;
            public Int16 VC_pos;
            public Int16 Dir_Spacing;
            public Int16 Mic_Cal;
            public Int16 Cal_Input;
            public Int16 FB_Filter_Config;
            public Int16 MANF_ID;
            public Int16 OutMode;
            public Int16 Switch_Tone;
            public Int16 Low_Batt_Warning;
            public Int16 Tone_Frequency;
            public Int16 Tone_Level;
            public Int16 AlgVer_Major;
            public Int16 AlgVer_Minor;
            public Int16 reserved1;
            public Int16 reserved2;
            public Int16 reserved3;

            /// <summary>
            /// `test` is the 20th Int16. Adding or removing a single Int16 ahead of the UInt32 run
            /// would leave MANF_reserve_1 misaligned, and default packing would then insert 2
            /// hidden padding bytes.
            /// </summary>
            public Int16 test;
            public UInt32 MANF_reserve_1;
            public UInt32 MANF_reserve_2;
            public UInt32 MANF_reserve_3;
            public UInt32 MANF_reserve_4;
            public UInt32 MANF_reserve_5;
            public UInt32 MANF_reserve_6;
            public UInt32 MANF_reserve_7;
            public UInt32 MANF_reserve_8;
            public UInt32 MANF_reserve_9;
            public UInt32 MANF_reserve_10;
        }

        /// <summary>
        /// Seven Int16 fields make 14 bytes. With default packing the runtime pads 2 bytes so that
        /// MANF_reserve_1 (Int32) starts at offset 16, and the struct totals 56 bytes. Unlike
        /// TParameters_Config, the reserve fields here are signed.
        /// </summary>
        public struct TDetect_Data
        {
            public Int16 Platform_ID;
            public Int16 AlgVer_Major;
            public Int16 AlgVer_Minor;

            public Int16 MANF_ID;
            public Int16 reserved1;
            public Int16 reserved2;
            public Int16 reserved3;
            public Int32 MANF_reserve_1;
            public Int32 MANF_reserve_2;
            public Int32 MANF_reserve_3;
            public Int32 MANF_reserve_4;
            public Int32 MANF_reserve_5;
            public Int32 MANF_reserve_6;
            public Int32 MANF_reserve_7;
            public Int32 MANF_reserve_8;
            public Int32 MANF_reserve_9;
            public Int32 MANF_reserve_10;
        }

        [StructLayout(LayoutKind.Sequential, Pack = 1)]
        public struct TVC_Array
        {
            /// <summary>
            /// Holds 33 Int16 values (MAX_VC_ARRAY), which is 66 bytes with no padding.
            /// </summary>
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = MAX_VC_ARRAY)]
            public Int16[] element;
        }
        #endregion

        #region DLL Imports

        /// <summary>
        /// The library is located by the normal DLL search when an import is first called. If it
        /// cannot be found, that first call fails with DllNotFoundException; loading this type does
        /// not.
        /// </summary>
        private const string DLL_NAME = "ClariDNZ3.dll";
        /// <summary>
        /// These constants feed the SizeConst values above, so changing one changes the byte size
        /// the native side receives. MAX_MEM_SUPPORTED and MAX_FREQ_VALUES are internal so that
        /// other code in the assembly can size its arrays to match.
        /// </summary>
        internal const ushort MAX_MEM_SUPPORTED = 4;
        internal const ushort MAX_FREQ_VALUES = 65;
        private const ushort MAX_TARGET_POINTS = 11;
        private const ushort MAX_VC_ARRAY = 33;

        /// <summary>
        /// No CallingConvention is given, so each import uses the platform default (stdcall on
        /// 32-bit Windows). The native exports must use the same convention or the stack is
        /// unbalanced.
        /// </summary>
        [DllImport(DLL_NAME, EntryPoint = "NZ3_initialize")]
        internal static extern Int16 Initialize();

        [DllImport(DLL_NAME, EntryPoint = "NZ3_close")]
        internal static extern Int16 Close();

        [DllImport(DLL_NAME, EntryPoint = "NZ3_read")]
        internal static extern Int16 Read(Int16 page);

        [DllImport(DLL_NAME, EntryPoint = "NZ3_load")]
        internal static extern Int16 Load(Int16 page);

        [DllImport(DLL_NAME, EntryPoint = "NZ3_lock")]
        internal static extern Int16 Lock();

        /// <summary>
        /// Passed by `ref`, so the struct is copied to native memory and the values written there
        /// come back into the caller's TDetect_Data.
        /// </summary>
        [DllImport(DLL_NAME, EntryPoint = "NZ3_detect")]
        internal static extern Int16 Detect(ref TDetect_Data detect);

        [DllImport(DLL_NAME, EntryPoint = "NZ3_connected")]
        internal static extern Int16 Connected();

        [DllImport(DLL_NAME, EntryPoint = "NZ3_audio_on")]
        internal static extern Int16 Audio_on();

        [DllImport(DLL_NAME, EntryPoint = "NZ3_get_last_interface_error")]
        internal static extern Int16 Get_last_interface_error();

        /// <summary>
        /// `version` is passed as an unsigned 16-bit value. Params is copied in both directions, so
        /// its arrays must already exist with length 4 even on a read.
        /// </summary>
        [DllImport(DLL_NAME, EntryPoint = "NZ3_get_params")]
        internal static extern Int16 Get_params(UInt16 version, ref TParameters_Memory Params);

        [DllImport(DLL_NAME, EntryPoint = "NZ3_set_params")]
        internal static extern Int16 Set_params(UInt16 version, ref TParameters_Memory Params);

        [DllImport(DLL_NAME, EntryPoint = "NZ3_get_config")]
        internal static extern Int16 Get_config(UInt16 version, ref TParameters_Config config);

        [DllImport(DLL_NAME, EntryPoint = "NZ3_set_config")]
        internal static extern Int16 Set_config(UInt16 version, ref TParameters_Config config);

        /// <summary>
        /// Uses the `ref Int16` pattern: the caller's variable is overwritten with the value the
        /// native side stores, as with Get_RL_channel and Get_interface_type.
        /// </summary>
        [DllImport(DLL_NAME, EntryPoint = "NZ3_get_active_program")]
        internal static extern Int16 Get_active_program(ref Int16 program);

        [DllImport(DLL_NAME, EntryPoint = "NZ3_set_active_program")]
        internal static extern Int16 Set_active_program(Int16 program);

        [DllImport(DLL_NAME, EntryPoint = "NZ3_SetProgram")]
        internal static extern Int16 SetProgram(Int16 program);

        [DllImport(DLL_NAME, EntryPoint = "NZ3_set_RL_channel")]
        internal static extern Int16 Set_RL_channel(Int16 channel);

        [DllImport(DLL_NAME, EntryPoint = "NZ3_get_RL_channel")]
        internal static extern Int16 Get_RL_channel(ref Int16 channel);

        [DllImport(DLL_NAME, EntryPoint = "NZ3_set_interface_type")]
        internal static extern Int16 Set_interface_type(Int16 type);

        [DllImport(DLL_NAME, EntryPoint = "NZ3_get_interface_type")]
        internal static extern Int16 Get_interface_type(ref Int16 type);

        /// <summary>
        /// input_level is passed by value. The 65 response values are copied back into the caller's
        /// TResponse, so the caller must pre-allocate `element` with 65 entries.
        /// </summary>
        [DllImport(DLL_NAME, EntryPoint = "NZ3_get_FR_array")]
        internal static extern Int16 Get_FR_array(Int16 input_level, ref TResponse response);

        [DllImport(DLL_NAME, EntryPoint = "NZ3_set_mic_response")]
        internal static extern Int16 Set_mic_response(ref TResponse mic_array);

        [DllImport(DLL_NAME, EntryPoint = "NZ3_set_mic_response_Int")]
        internal static extern Int16 Set_mic_response_Int(ref TResponse_Int mic_array);

        [DllImport(DLL_NAME, EntryPoint = "NZ3_set_rec_response")]
        internal static extern Int16 Set_rec_response(ref TResponse rec_array);

        [DllImport(DLL_NAME, EntryPoint = "NZ3_set_rec_response_Int")]
        internal static extern Int16 Set_rec_response_Int(ref TResponse_Int rec_array);

        /// <summary>
        /// target_params is passed by value, so the native side receives a marshalled copy and any
        /// change it makes is not seen by the caller. Both arrays must still hold exactly 11
        /// floats.
        /// </summary>
        [DllImport(DLL_NAME, EntryPoint = "NZ3_AutoFit")]
        internal static extern Int16 AutoFit(Int16 Datversion, Int16 ManID, TTarget target_params);

        [DllImport(DLL_NAME, EntryPoint = "NZ3_SetToTest")]
        internal static extern Int16 SetToTest(Int16 Datversion, Int16 ManID);

        /// <summary>
        /// DllImportAttribute is the full name of the same attribute used on the other imports, so
        /// this binding behaves identically.
        /// </summary>
        [DllImportAttribute(DLL_NAME, EntryPoint = "NZ3_set_platform_id")]
        internal static extern Int16 Set_platform_id(Int16 ID);

        /// <summary>
        /// response is passed by ref, so values written by the native side are copied back
        /// into the caller's struct.
        /// </summary>
        [DllImport(DLL_NAME, EntryPoint = "NZ3_get_IntFR_array")]
        internal static extern Int16 Get_IntFR_array(Int16 input_level, ref TResponse_Int response);

        [DllImport(DLL_NAME, EntryPoint = "NZ3_mute")]
        internal static extern Int16 Mute();

        [DllImport(DLL_NAME, EntryPoint = "NZ3_ResetBootStatus")]
        internal static extern Int16 ResetBootStatus();

        [DllImport(DLL_NAME, EntryPoint = "NZ3_TestTone")]
        internal static extern Int16 TestTone(Int16 numBeeps);

        [DllImport(DLL_NAME, EntryPoint = "NZ3_GetEEPROMData")]
        internal static extern Int16 GetEEPROMData();

        /// <summary>
        /// This export and fill_platform_data have no NZ3_ prefix. EntryPoint must match the
        /// exported name exactly, case included, or the call fails with
        /// EntryPointNotFoundException.
        /// </summary>
        [DllImport(DLL_NAME, EntryPoint = "read_NZ3")]
        internal static extern Int16 read_NZ3(Int16 page);

        /// <summary>
        /// Returns void, so this call gives back no status value to check.
        /// </summary>
        [DllImport(DLL_NAME, EntryPoint = "fill_platform_data")]
        internal static extern void fill_platform_data(Int16 Platform_ID);
        #endregion
    }
}

#endregion
