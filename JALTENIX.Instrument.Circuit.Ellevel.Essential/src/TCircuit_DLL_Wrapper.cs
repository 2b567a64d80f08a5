/*
 * Declares the managed entry points into a native device library and the structs exchanged with
 * it; the class holds only constants, so any device or session state lives on the native side.
 * Nearly every function returns an Int16 status, and two return nothing. Parameter and response
 * data cross the boundary as fixed-layout structs whose array lengths come from the constants
 * below. No call order is enforced here, so callers must follow whatever sequence the native
 * library expects.
 */
using System;
using System.Runtime.InteropServices;

namespace JALTENIX.Instrument.Circuit.Ellevel.Essential
{
    public class TCircuit_DLL_Wrapper
    {
        /// <summary>
        /// The runtime resolves this name through its normal native search path when a function is
        /// first called, not when the class loads, so a missing file surfaces as a
        /// DllNotFoundException at that first call.
        /// </summary>
        private const string DLL_NAME = @"Essential.dll";

        /// <summary>
        /// Sets the length of every array in TParameters_Memory; it is internal so callers can
        /// allocate arrays of matching length before marshaling.
        /// </summary>
        internal const ushort MAX_MEM_SUPPORTED = 5;
        /// <summary>
        /// Sets the length of the element arrays in TResponse and TResponse_Int: 65 floats is 260
        /// bytes, and 65 Int16 values is 130 bytes.
        /// </summary>
        internal const ushort MAX_FREQ_VALUES = 65;
        /// <summary>
        /// Used only to size the two TTarget arrays: 11 floats each, 44 bytes per array.
        /// </summary>
        private const ushort MAX_TARGET_POINTS = 11;

        /// <summary>
        /// No arguments; the meaning of the Int16 result is defined by the native library, not
        /// here.
        /// </summary>
        [DllImport(DLL_NAME)]
        internal static extern Int16 Initialize();

        [DllImport(DLL_NAME)]
        internal static extern Int16 Close();

        /// <summary>
        /// Read and Load both take an Int16 page number and return only a status.
        /// </summary>
        [DllImport(DLL_NAME)]
        internal static extern Int16 Read(Int16 page);

        [DllImport(DLL_NAME)]
        internal static extern Int16 Load(Int16 page);

        [DllImport(DLL_NAME)]
        internal static extern Int16 Lock();

        /// <summary>
        /// TDetect_Data holds only blittable fields, so it is pinned and passed directly, and the
        /// native side writes straight into the caller's struct.
        /// </summary>
        [DllImport(DLL_NAME)]
        internal static extern Int16 Detect(ref TDetect_Data detect);

        [DllImport(DLL_NAME)]
        internal static extern Int16 Connected();

        [DllImport(DLL_NAME)]
        internal static extern Int16 Audio_on(Int16 active_program);

        [DllImport(DLL_NAME)]
        internal static extern Int16 Get_last_interface_error();

        /// <summary>
        /// TParameters_Memory contains arrays and so is not blittable; with ref, the marshaler
        /// copies the whole struct to native memory and back, so the arrays must already be
        /// allocated at their declared length even for a Get.
        /// </summary>
        [DllImport(DLL_NAME)]
        internal static extern Int16 Get_params(Int16 version, ref TParameters_Memory Params);

        [DllImport(DLL_NAME)]
        internal static extern Int16 Set_params(Int16 version, ref TParameters_Memory Params);

        /// <summary>
        /// Passing config by ref lets the native side fill or read the 100-byte struct in place;
        /// the version argument is passed through unchanged.
        /// </summary>
        [DllImport(DLL_NAME)]
        internal static extern Int16 Get_config(Int16 version, ref TParameters_Config config);

        [DllImport(DLL_NAME)]
        internal static extern Int16 Set_config(Int16 version, ref TParameters_Config config);

        /// <summary>
        /// Returns the program through the ref argument, while the Int16 result stays free for
        /// status.
        /// </summary>
        [DllImport(DLL_NAME)]
        internal static extern Int16 Get_active_program(ref Int16 program);

        /// <summary>
        /// Set_active_program and SetProgram are separate native entry points with the same
        /// signature; which one to call depends on the native library.
        /// </summary>
        [DllImport(DLL_NAME)]
        internal static extern Int16 Set_active_program(Int16 program);

        [DllImport(DLL_NAME)]
        internal static extern Int16 SetProgram(Int16 program);

        [DllImport(DLL_NAME)]
        internal static extern Int16 Set_RL_channel(Int16 channel);

        /// <summary>
        /// Like Get_active_program, this returns the channel through the ref argument and keeps the
        /// Int16 result for status.
        /// </summary>
        [DllImport(DLL_NAME)]
        internal static extern Int16 Get_RL_channel(ref Int16 channel);

        [DllImport(DLL_NAME)]
        internal static extern Int16 Set_interface_type(Int16 type);

        [DllImport(DLL_NAME)]
        internal static extern Int16 Get_interface_type(ref Int16 type);

        /// <summary>
        /// Fills the caller's TResponse with 65 float values for the given input level.
        /// </summary>
        [DllImport(DLL_NAME)]
        internal static extern Int16 Get_FR_array(Int16 input_level, ref TResponse response);

        [DllImport(DLL_NAME)]
        internal static extern Int16 Set_mic_response(ref TResponse mic_array);

        /// <summary>
        /// The _Int variants send 65 Int16 values instead of floats; MarshalAs Struct matches the
        /// default for a struct argument.
        /// </summary>
        [DllImport(DLL_NAME)]
        internal static extern Int16 Set_mic_response_Int([MarshalAs(UnmanagedType.Struct)] ref TResponse_Int mic_array);

        [DllImport(DLL_NAME)]
        internal static extern Int16 Set_rec_response(ref TResponse rec_array);

        [DllImport(DLL_NAME)]
        internal static extern Int16 Set_rec_response_Int([MarshalAs(UnmanagedType.Struct)] ref TResponse_Int rec_array);

        /// <summary>
        /// TTarget is passed by value, so the native side receives a copy and nothing it changes is
        /// copied back.
        /// </summary>
        [DllImport(DLL_NAME)]
        internal static extern Int16 AutoFit(Int16 Datversion, Int16 ManID, [MarshalAs(UnmanagedType.Struct)] TTarget target_params);

        [DllImport(DLL_NAME)]
        internal static extern Int16 SetToTest(Int16 Datversion, Int16 ManID);

        [DllImport(DLL_NAME)]
        internal static extern Int16 Set_platform_id(Int16 ID);

        /// <summary>
        /// The response is passed by ref here, like Get_FR_array, so values the native side
        /// writes into it are copied back to the caller's struct.
        /// </summary>
        [DllImport(DLL_NAME)]
        internal static extern Int16 Get_IntFR_array(Int16 input_level, [MarshalAs(UnmanagedType.Struct)] ref TResponse_Int response);

        [DllImport(DLL_NAME)]
        internal static extern Int16 Mute();

        [DllImport(DLL_NAME)]
        internal static extern Int16 ResetBootStatus();

        [DllImport(DLL_NAME)]
        internal static extern Int16 TestTone(Int16 numBeeps);

        [DllImport(DLL_NAME)]
        internal static extern Int16 GetEEPROMData();

        /// <summary>
        /// These two return void, so no status code is available from them.
        /// </summary>
        [DllImport(DLL_NAME)]
        internal static extern void fill_platform_data(Int16 Platform_ID);

        [DllImport(DLL_NAME)]
        internal static extern void init_variables();


        /// <summary>
        /// The enum's underlying type is int, so a member must be cast to Int16 before it can be
        /// passed to any of the Int16 parameters above.
        /// </summary>
        internal enum TDataPass
        {
            loadProgramUpdates = -2,
            passAll = -1
        };

        /// <summary>
        /// It has no StructLayout attribute, but C# structs default to sequential layout. Eight
        /// Int16 fields take 16 bytes, and the ten Int32 fields then start at offset 16, already
        /// 4-aligned, for 56 bytes in all.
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
            public Int16 reserved4;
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
        };

        /// <summary>
        /// Serializable only enables runtime serialization and does not affect marshaling. Thirty
        /// Int16 fields take 60 bytes, then ten uint fields start at offset 60 with no padding, for
        /// 100 bytes total.
        /// </summary>
        [Serializable]
        public struct TParameters_Config
        {
            public Int16 number_of_programs;
            public Int16 VC_MAP;
            public Int16 VC_Range;
            public Int16 VC_pos; //used only by the manufacturers
            public Int16 SW_Mode;
            public Int16 TK_MAP;
            public Int16 HC_MAP;
            public Int16 LC_MAP;
            public Int16 MPO_MAP;
            public Int16 FBN_MAP;
            public Int16 T1_DIR;
            public Int16 T2_DIR;
            public Int16 T3_DIR;
            public Int16 CoilPGM;
            public Int16 MANF_ID; //manufacturer ID
            public Int16 OutMode;
            public Int16 Switch_Tone;
            public Int16 Low_Batt_Warning;
            public Int16 Tone_Frequency;
            public Int16 Tone_Level;
            public Int16 ATC; //audio tone check
            public Int16 TimeConstants;
            public Int16 reserved1;
            public Int16 reserved2;
            public Int16 reserved3;
            public Int16 reserved4;
            public Int16 test;
            public Int16 T1_POS;
            public Int16 T2_POS;
            public Int16 T3_POS;
            /// <summary>
            /// These reserve fields are uint here, while the matching ones in TDetect_Data are
            /// Int32; both are 4 bytes, so the layout is the same either way.
            /// </summary>
            public uint MANF_reserve_1;
            public uint MANF_reserve_2;
            public uint MANF_reserve_3;
            public uint MANF_reserve_4;
            public uint MANF_reserve_5;
            public uint MANF_reserve_6;
            public uint MANF_reserve_7;
            public uint MANF_reserve_8;
            public uint MANF_reserve_9;
            public uint MANF_reserve_10;
        }

        /// <summary>
        /// Pack = 1 lays the arrays out back to back with no padding; each field is an inline block
        /// of five Int16s, one per memory, so the struct is 26 x 5 x 2 = 260 bytes and must match
        /// the native layout field for field.
        /// </summary>
        [Serializable, StructLayout(LayoutKind.Sequential, Pack = 1)]
        public struct TParameters_Memory
        {
            /// <summary>
            /// SizeConst fixes each inline block at five elements; an array shorter than that
            /// cannot be marshaled into the fixed slot.
            /// </summary>
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = (int)TCircuit_DLL_Wrapper.MAX_MEM_SUPPORTED)]
            public Int16[] input_mux;
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = (int)TCircuit_DLL_Wrapper.MAX_MEM_SUPPORTED)]
            public Int16[] preamp_gain0;
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = (int)TCircuit_DLL_Wrapper.MAX_MEM_SUPPORTED)]
            public Int16[] preamp_gain1; //not currently in eeprom
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = (int)TCircuit_DLL_Wrapper.MAX_MEM_SUPPORTED)]
            public Int16[] CRL;
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = (int)TCircuit_DLL_Wrapper.MAX_MEM_SUPPORTED)]
            public Int16[] CRH;
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = (int)TCircuit_DLL_Wrapper.MAX_MEM_SUPPORTED)]
            public Int16[] threshold;
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = (int)TCircuit_DLL_Wrapper.MAX_MEM_SUPPORTED)]
            public Int16[] Mic_Expansion;
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = (int)TCircuit_DLL_Wrapper.MAX_MEM_SUPPORTED)]
            public Int16[] Low_Cut;
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = (int)TCircuit_DLL_Wrapper.MAX_MEM_SUPPORTED)]
            public Int16[] High_Cut;
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = (int)TCircuit_DLL_Wrapper.MAX_MEM_SUPPORTED)]
            public Int16[] FB_Notch;
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = (int)TCircuit_DLL_Wrapper.MAX_MEM_SUPPORTED)]
            public Int16[] BEQ1_gain;
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = (int)TCircuit_DLL_Wrapper.MAX_MEM_SUPPORTED)]
            public Int16[] BEQ2_gain;
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = (int)TCircuit_DLL_Wrapper.MAX_MEM_SUPPORTED)]
            public Int16[] BEQ3_gain;
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = (int)TCircuit_DLL_Wrapper.MAX_MEM_SUPPORTED)]
            public Int16[] BEQ4_gain;
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = (int)TCircuit_DLL_Wrapper.MAX_MEM_SUPPORTED)]
            public Int16[] BEQ5_gain;
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = (int)TCircuit_DLL_Wrapper.MAX_MEM_SUPPORTED)]
            public Int16[] BEQ6_gain;
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = (int)TCircuit_DLL_Wrapper.MAX_MEM_SUPPORTED)]
            public Int16[] BEQ7_gain;
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = (int)TCircuit_DLL_Wrapper.MAX_MEM_SUPPORTED)]
            public Int16[] BEQ8_gain;
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = (int)TCircuit_DLL_Wrapper.MAX_MEM_SUPPORTED)]
            public Int16[] BEQ9_gain;
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = (int)TCircuit_DLL_Wrapper.MAX_MEM_SUPPORTED)]
            public Int16[] BEQ10_gain;
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = (int)TCircuit_DLL_Wrapper.MAX_MEM_SUPPORTED)]
            public Int16[] BEQ11_gain;
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = (int)TCircuit_DLL_Wrapper.MAX_MEM_SUPPORTED)]
            public Int16[] BEQ12_gain;
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = (int)TCircuit_DLL_Wrapper.MAX_MEM_SUPPORTED)]
            public Int16[] matrix_gain;
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = (int)TCircuit_DLL_Wrapper.MAX_MEM_SUPPORTED)]
            public Int16[] MPO_level;
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = (int)TCircuit_DLL_Wrapper.MAX_MEM_SUPPORTED)]
            public Int16[] Cal_Input;
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = (int)TCircuit_DLL_Wrapper.MAX_MEM_SUPPORTED)]
            public Int16[] Mic_Cal;
        }

        /// <summary>
        /// 65 floats back to back make this struct 260 bytes.
        /// </summary>
        [StructLayout(LayoutKind.Sequential, Pack = 1)]
        public struct TResponse
        {
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = (int)TCircuit_DLL_Wrapper.MAX_FREQ_VALUES)]
            public float[] element;
        }

        /// <summary>
        /// The same 65 points as TResponse, but stored as Int16, so the native block is 130 bytes.
        /// </summary>
        [StructLayout(LayoutKind.Sequential, Pack = 1)]
        public struct TResponse_Int
        {
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = (int)TCircuit_DLL_Wrapper.MAX_FREQ_VALUES)]
            public Int16[] element;
        }
                                  
        /// <summary>
        /// Pack = 1 puts MPO directly after the 88 bytes of the two float arrays and ResGain right
        /// after it, for 92 bytes in all.
        /// </summary>
        [StructLayout(LayoutKind.Sequential, Pack = 1)]
        public struct TTarget
        {
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = (int)TCircuit_DLL_Wrapper.MAX_TARGET_POINTS)]
            public float[] sng50;
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = (int)TCircuit_DLL_Wrapper.MAX_TARGET_POINTS)]
            public float[] sng80;
            /// <summary>
            /// MPO and ResGain are passed to AutoFit as plain Int16 values alongside the two
            /// 11-point float arrays.
            /// </summary>
            public Int16 MPO;
            public Int16 ResGain;
        }
    }
}
