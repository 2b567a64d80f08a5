/*
 * Declares the managed entry points into the native SpinNR.dll and the fixed-layout structures
 * passed to and from it. Each extern is a static P/Invoke stub with no managed logic, and all but
 * two return an Int16 result code that the stubs themselves never inspect. Data moves mostly
 * through ref structs whose array fields are marshalled as inline fixed-length blocks, so the size
 * constants below decide the byte layout the library receives. Get_params, Set_params, Get_config
 * and Set_config also take a block version, one of the constants declared further down.
 */
using System;
using System.Runtime.InteropServices;

namespace JALTENIX.Instrument.Circuit.Ellevel.SpinNR
{
    public class TCircuit_DLL_Wrapper
    {
        /// <summary>
        /// The loader resolves this name on the first call of any extern here, not when the class
        /// loads. If the library cannot be found, that first call throws DllNotFoundException.
        /// </summary>
        private const string DLL_NAME = "SpinNR.dll";

        /// <summary>
        /// Its values are negative, like READ_FROM_FLASH. The enum is int-based, so a member must
        /// be cast wherever an Int16 argument is expected.
        /// </summary>
        internal enum TDataPass
        {
            loadProgramUpdates = -2,
            passAll = -1
        }

        /* Exported functions */
        [DllImport(DLL_NAME, EntryPoint = "Initialize")]
        internal static extern Int16 Initialize();
        /// <summary>
        /// Each EntryPoint repeats the C# method name, so every stub binds to the export of exactly
        /// that name. All stubs use the platform default calling convention, which on Windows is
        /// stdcall.
        /// </summary>
        [DllImport(DLL_NAME, EntryPoint = "Close")]
        internal static extern Int16 Close();

        /// <summary>
        /// Read and Load take the page as a 16-bit signed value, so the negative constants in this
        /// class fit the same parameter.
        /// </summary>
        [DllImport(DLL_NAME, EntryPoint = "Read")]
        internal static extern Int16 Read(Int16 page);

        [DllImport(DLL_NAME, EntryPoint = "Load")]
        internal static extern Int16 Load(Int16 page);

        [DllImport(DLL_NAME, EntryPoint = "Lock")]
        internal static extern Int16 Lock();

        /// <summary>
        /// Fills a caller-supplied TDetect_Data. That struct has no StructLayout attribute, so it
        /// is marshalled sequentially with default packing: eight Int16 values and then ten Int32
        /// values, 56 bytes in all.
        /// </summary>
        [DllImport(DLL_NAME, EntryPoint = "Detect")]
        internal static extern Int16 Detect(ref TDetect_Data detect);

        [DllImport(DLL_NAME, EntryPoint = "Connected")]
        internal static extern Int16 Connected();

        [DllImport(DLL_NAME, EntryPoint = "Audio_on")]
        internal static extern Int16 Audio_on(Int16 active_program); //run audio to start hearing aid audio output

        [DllImport(DLL_NAME, EntryPoint = "Get_last_interface_error")]
        internal static extern Int16 Get_last_interface_error();

        /// <summary>
        /// The struct goes by ref, so each of its arrays is marshalled in as five Int16 values. The
        /// version argument takes one of the block-version constants declared below.
        /// </summary>
        [DllImport(DLL_NAME, EntryPoint = "Get_params")]
        internal static extern Int16 Get_params(UInt16 version, ref TParameters_Memory Params);

        [DllImport(DLL_NAME, EntryPoint = "Set_params")]
        internal static extern Int16 Set_params(UInt16 version, ref TParameters_Memory Params);

        [DllImport(DLL_NAME, EntryPoint = "Get_config")]
        internal static extern Int16 Get_config(UInt16 version, ref TParameters_Config config);

        [DllImport(DLL_NAME, EntryPoint = "Set_config")]
        internal static extern Int16 Set_config(UInt16 version, ref TParameters_Config config);

        /// <summary>
        /// The program comes back through the ref Int16, leaving the return value free for the
        /// result code. Get_RL_channel and Get_interface_type follow the same pattern.
        /// </summary>
        [DllImport(DLL_NAME, EntryPoint = "Get_active_program")]
        internal static extern Int16 Get_active_program(ref Int16 program);

        [DllImport(DLL_NAME, EntryPoint = "Set_active_program")]
        internal static extern Int16 Set_active_program(Int16 program);

        [DllImport(DLL_NAME, EntryPoint = "SetProgram")]
        internal static extern Int16 SetProgram(Int16 program);

        [DllImport(DLL_NAME, EntryPoint = "Set_RL_channel")]
        internal static extern Int16 Set_RL_channel(Int16 channel);

        [DllImport(DLL_NAME, EntryPoint = "Get_RL_channel")]
        internal static extern Int16 Get_RL_channel(ref Int16 channel);

        [DllImport(DLL_NAME, EntryPoint = "Set_interface_type")]
        internal static extern Int16 Set_interface_type(Int16 type);

        [DllImport(DLL_NAME, EntryPoint = "Get_interface_type")]
        internal static extern Int16 Get_interface_type(ref Int16 type);

        [DllImport(DLL_NAME, EntryPoint = "Get_FR_array")]
        internal static extern Int16 Get_FR_array(Int16 input_level, ref TResponse response);

        /// <summary>
        /// The float and _Int variants carry the same 65-point curve, as 260 bytes of floats or 130
        /// bytes of Int16 values.
        /// </summary>
        [DllImport(DLL_NAME, EntryPoint = "Set_mic_response")]
        internal static extern Int16 Set_mic_response(ref TResponse mic_array);

        [DllImport(DLL_NAME, EntryPoint = "Set_mic_response_Int")]
        internal static extern Int16 Set_mic_response_Int(ref TResponse_Int mic_array);

        [DllImport(DLL_NAME, EntryPoint = "Set_rec_response")]
        internal static extern Int16 Set_rec_response(ref TResponse rec_array);

        [DllImport(DLL_NAME, EntryPoint = "Set_rec_response_Int")]
        internal static extern Int16 Set_rec_response_Int(ref TResponse_Int rec_array);

        /// <summary>
        /// Unlike the other struct calls, TTarget is passed by value. The library receives a
        /// 92-byte copy, and nothing it writes into that copy returns to the caller.
        /// </summary>
        [DllImport(DLL_NAME, EntryPoint = "AutoFit")]
        internal static extern Int16 AutoFit(Int16 Datversion, Int16 ManID, TTarget target_params);

        [DllImport(DLL_NAME, EntryPoint = "SetToTest")]
        internal static extern Int16 SetToTest(Int16 Datversion, Int16 ManID);

        [DllImport(DLL_NAME, EntryPoint = "Set_platform_id")]
        internal static extern Int16 Set_platform_id(Int16 ID);
        
         /// <summary>
         /// Like the other response calls, this passes the struct by ref. Values the library
         /// writes into it come back to the caller.
         /// </summary>
         [DllImport(DLL_NAME, EntryPoint = "Get_IntFR_array")]
        internal static extern Int16 Get_IntFR_array(Int16 input_level, ref TResponse_Int response);

        [DllImport(DLL_NAME, EntryPoint = "Mute")]
        internal static extern Int16 Mute();

        [DllImport(DLL_NAME, EntryPoint = "ResetBootStatus")]
        internal static extern Int16 ResetBootStatus();

        [DllImport(DLL_NAME, EntryPoint = "TestTone")]
        internal static extern Int16 TestTone(Int16 numBeeps);

        [DllImport(DLL_NAME, EntryPoint = "GetEEPROMData")]
        internal static extern Int16 GetEEPROMData();

        /// <summary>
        /// This and init_variables are the only exports that return nothing, so a failure in either
        /// cannot be seen through a result code.
        /// </summary>
        [DllImport(DLL_NAME, EntryPoint = "fill_platform_data")]
        internal static extern void fill_platform_data(Int16 Platform_ID);

        [DllImport(DLL_NAME, EntryPoint = "init_variables")]
        internal static extern void init_variables();

        [DllImport(DLL_NAME, EntryPoint = "Set_VC_Mode")]
        internal static extern Int16 Set_VC_Mode(Int16 mode);

        /* DEF Files*/
        /// <summary>
        /// Read request for the instrument's flash (see TConstants.READ_FROM_RAM).
        /// </summary>
        internal const Int16 READ_FROM_FLASH = -3;
        /// <summary>
        /// Block versions: Get_config copies the block into the library's scratch copy, Set_params
        /// and Set_config combine the given block with it.
        /// </summary>
        internal const UInt16 COPY_2_SCRATCH = 1;
        internal const UInt16 COMBINE_PARAMS_2_SCRATCH = 2;
        /// <summary>
        /// The product ID a SpinNR chip is taken for (the first product of its catalogue).
        /// </summary>
        internal const Int16 PID_TCValidation = (Int16)JALTENIX.App.Types.TProductID.TwinkleField1;
        /// <summary>
        /// Gives the number of slots in every TParameters_Memory array. With 26 arrays of 5 Int16
        /// values each, that struct marshals as 260 bytes, so changing this value changes the
        /// layout the library reads.
        /// </summary>
        internal const UInt16 MAX_MEM_SUPPORTED = 5;
        /// <summary>
        /// Gives the number of points per response curve: TResponse is 65 × 4 = 260 bytes and
        /// TResponse_Int is 65 × 2 = 130 bytes.
        /// </summary>
        internal const UInt16 MAX_FREQ_VALUES = 65;
        /// <summary>
        /// Private, since only TTarget inside this class uses it; each of that struct's two curves
        /// holds 11 floats.
        /// </summary>
        private const UInt16 MAX_TARGET_POINTS = 11;

        public struct TDetect_Data
        {
            public Int16 Platform_ID;
            public Int16 AlgVer_Major;
            public Int16 AlgVer_Minor;
            public Int16 MANF_ID;
            public Int16 reserved1;
            public Int16 reserved2;
            public Int16 reserved3;
            public Int16 reserved4;
            /// <summary>
            /// The Int32 fields start at offset 16, already 4-byte aligned, so default packing adds
            /// no padding here.
            /// </summary>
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

        /// <summary>
        /// There is no StructLayout attribute, so the layout is sequential with default packing.
        /// The 29 Int16 fields end at byte 58, two padding bytes follow so that MANF_reserve_1
        /// starts at 60, and the struct marshals as 100 bytes.
        /// </summary>
        [Serializable]
        public struct TParameters_Config
        {
            public Int16 number_of_programs;
            public Int16 VC_MAP;
            public Int16 VC_Range;
            public Int16 VC_pos;
            public Int16 TK_MAP;
            public Int16 HC_MAP;
            public Int16 LC_MAP;
            public Int16 MPO_MAP;
            public Int16 T1_DIR;
            public Int16 T2_DIR;
            public Int16 T3_DIR;
            public Int16 CoilPGM;
            public Int16 MANF_ID;
            public Int16 OutMode;
            public Int16 Switch_Tone;
            public Int16 Low_Batt_Warning;
            public Int16 Tone_Frequency;
            public Int16 Tone_Level;
            public Int16 ATC;
            public Int16 TimeConstants;
            public Int16 Mic_Expansion;
            public Int16 reserved1;
            public Int16 reserved2;
            public Int16 reserved3;
            public Int16 reserved4;
            public Int16 test;
            public Int16 T1_POS;
            public Int16 T2_POS;
            public Int16 T3_POS;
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
        //Arrays to persist
        [Serializable()]
        [StructLayout(LayoutKind.Sequential, Pack = 1)]
        public struct TParameters_Memory
        {
            /// <summary>
            /// Every array field marshals as exactly MAX_MEM_SUPPORTED inline Int16 values, indexed
            /// 0 to 4, and Pack = 1 keeps the blocks back to back. default(TParameters_Memory)
            /// leaves every array null.
            /// </summary>
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = MAX_MEM_SUPPORTED)]
            public Int16[] input_mux;
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = MAX_MEM_SUPPORTED)]
            public Int16[] preamp_gain0;
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = MAX_MEM_SUPPORTED)]
            public Int16[] preamp_gain1;
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = MAX_MEM_SUPPORTED)]
            public Int16[] CRL;
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = MAX_MEM_SUPPORTED)]
            public Int16[] CRH;
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = MAX_MEM_SUPPORTED)]
            public Int16[] threshold;
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = MAX_MEM_SUPPORTED)]
            public Int16[] Low_Cut;
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = MAX_MEM_SUPPORTED)]
            public Int16[] High_Cut;
            /// <summary>
            /// This block ends at byte 89; the twelve BEQ gain arrays that follow occupy bytes 90
            /// to 209.
            /// </summary>
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = MAX_MEM_SUPPORTED)]
            public Int16[] Noise_Reduction;
            //filters----------------------------------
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
            //-----------------------------------------
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = MAX_MEM_SUPPORTED)]
            public Int16[] matrix_gain;
            /// <summary>
            /// matrix_gain sits at bytes 210 to 219, so this block takes 220 to 229.
            /// </summary>
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = MAX_MEM_SUPPORTED)]
            public Int16[] MPO_level;
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = MAX_MEM_SUPPORTED)]
            public Int16[] FBC_Enable;
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = MAX_MEM_SUPPORTED)]
            public Int16[] Cal_Input;
            /// <summary>
            /// The last block, bytes 250 to 259, completes the 260-byte structure.
            /// </summary>
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = MAX_MEM_SUPPORTED)]
            public Int16[] Mic_Cal;

        }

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
            public Int16[] element;
        }
        /// <summary>
        /// With Pack = 1, sng50 sits at offset 0, sng80 at 44, MPO at 88 and ResGain at 90, giving
        /// 92 bytes.
        /// </summary>
        [StructLayout(LayoutKind.Sequential, Pack = 1)]
        public struct TTarget
        {
            //For AutoFit
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = MAX_TARGET_POINTS)]
            public float[] sng50;
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = MAX_TARGET_POINTS)]
            public float[] sng80;
            public Int16 MPO;
            public Int16 ResGain;
        }

    }
}
