/*
 * Declares the native entry points of Ethos.dll and the structs that carry data across that
 * boundary. Each exported function is bound by its entry-point name and, except the two void
 * helpers at the end, returns an Int16 status. Structs passed by ref are copied into native memory
 * before a call and copied back afterwards, so the library can both read and fill them. The size
 * constants fix the length of every inline array, so the managed layouts match the native ones
 * byte for byte.
 */
using System;
using System.Runtime.InteropServices;

namespace JALTENIX.Instrument.Circuit.Ellevel.Ethos
{
    #region Wrapper of DLL functions

    /// <summary>
    /// Wrapper for ETHOS.DLL functions.
    /// </summary>
    public class TCircuit_DLL_Wrapper
    {
        /// <summary>
        /// Every DllImport in the class resolves its entry point by name in this one library, so a
        /// different file name needs changing only here.
        /// </summary>
        private const String DLL_NAME = "Ethos.dll";

        /// <summary>
        /// Sets the inline length of every array in TParameters_Memory: 5 Int16 values, or 10 bytes
        /// per array. It is internal so other classes in the assembly can size matching arrays.
        /// </summary>
        internal const UInt16 MAX_MEM_SUPPORTED = 5;
        /// <summary>
        /// Inline length of TDataLog.Events: 512 UInt32 values occupy 2048 bytes.
        /// </summary>
        private const int MAX_NUM_EVENTS = 512;
        /// <summary>
        /// Inline length of both response structs: 65 floats (260 bytes) in TResponse and 65 Int16
        /// values (130 bytes) in TResponse_Int.
        /// </summary>
        internal const UInt16 MAX_FREQ_VALUES = 65;
        /// <summary>
        /// Inline length of each of the two TTarget curves: 11 floats, or 44 bytes per curve.
        /// </summary>
        private const UInt16 MAX_TARGET_POINTS = 11;

        // Number of parameters in the structure
        //      54 + 6*dsp_config.MAX_MEM_SUPPORTED, if HPmode = 0
        //      54 + 7*dsp_config.MAX_MEM_SUPPORTED, if HPmode > 0

        #region Interface functions

        [DllImport(DLL_NAME, EntryPoint = "Ethos_Initialize")]
        internal static extern Int16 Initialize();

        [DllImport(DLL_NAME, EntryPoint = "Ethos_Close")]
        internal static extern Int16 Close();

        [DllImport(DLL_NAME, EntryPoint = "Ethos_Read")]
        internal static extern Int16 Read(Int16 page);

        [DllImport(DLL_NAME, EntryPoint = "Ethos_Load")]
        internal static extern Int16 Load(Int16 page);

        [DllImport(DLL_NAME, EntryPoint = "Ethos_Lock")]
        internal static extern Int16 Lock();

        // Entire Detect process
        [DllImport(DLL_NAME, EntryPoint = "Ethos_Detect")]
        internal static extern short Detect(ref TDetect_Data detect);

        [DllImport(DLL_NAME, EntryPoint = "Ethos_Connected")]
        internal static extern Int16 Connected();

        [DllImport(DLL_NAME, EntryPoint = "Ethos_Audio_on")]
        internal static extern Int16 Audio_on(Int16 active_program);

        [DllImport(DLL_NAME, EntryPoint = "Ethos_Get_last_interface_error")]
        internal static extern Int16 Get_last_interface_error();

        /// <summary>
        /// Params is passed by ref, so all 43 arrays (430 bytes) are copied to the library and the
        /// values it writes are copied back into the caller's struct.
        /// </summary>
        [DllImport(DLL_NAME, EntryPoint = "Ethos_Get_params")]
        internal static extern Int16 Get_params(Int16 version,
            ref TParameters_Memory Params);

        /// <summary>
        /// Uses the same by-ref layout as Get_params, so the struct shape must stay identical for
        /// both directions.
        /// </summary>
        [DllImport(DLL_NAME, EntryPoint = "Ethos_Set_params")]
        internal static extern Int16 Set_params(Int16 version,
            ref TParameters_Memory Params);

        /// <summary>
        /// Copies the 92-byte TParameters_Config in and back out, in the same way that Get_params
        /// handles the memory struct.
        /// </summary>
        [DllImport(DLL_NAME, EntryPoint = "Ethos_Get_config")]
        internal static extern Int16 Get_config(Int16 version,
            ref TParameters_Config config);

        [DllImport(DLL_NAME, EntryPoint = "Ethos_Set_config")]
        internal static extern Int16 Set_config(Int16 version,
            ref TParameters_Config config);

        /// <summary>
        /// The program number comes back through the ref argument. The Int16 return value is a
        /// separate status and not the program.
        /// </summary>
        [DllImport(DLL_NAME, EntryPoint = "Ethos_Get_active_program")]
        internal static extern Int16 Get_active_program(ref Int16 program);

        [DllImport(DLL_NAME, EntryPoint = "Ethos_Set_active_program")]
        internal static extern Int16 Set_active_program(Int16 program);

        [DllImport(DLL_NAME, EntryPoint = "Ethos_SetProgram")]
        internal static extern Int16 SetProgram(Int16 program);

        [DllImport(DLL_NAME, EntryPoint = "Ethos_Set_RL_channel")]
        internal static extern Int16 Set_RL_channel(Int16 channel);

        /// <summary>
        /// Like Get_active_program, the channel is written into the caller's variable and the
        /// return value is only a status.
        /// </summary>
        [DllImport(DLL_NAME, EntryPoint = "Ethos_Get_RL_channel")]
        internal static extern Int16 Get_RL_channel(ref Int16 channel);

        [DllImport(DLL_NAME, EntryPoint = "Ethos_Set_interface_type")]
        internal static extern Int16 Set_interface_type(Int16 type);

        /// <summary>
        /// Returns the interface type through the ref argument, mirroring Set_interface_type.
        /// </summary>
        [DllImport(DLL_NAME, EntryPoint = "Ethos_Get_interface_type")]
        internal static extern Int16 Get_interface_type(ref Int16 type);

        /// <summary>
        /// Fills the 65-element float array of response; Get_IntFR_array below gives the same shape
        /// as Int16 values.
        /// </summary>
        [DllImport(DLL_NAME, EntryPoint = "Ethos_Get_FR_array")]
        internal static extern Int16 Get_FR_array(Int16 input_level, ref TResponse response);

        /// <summary>
        /// The float and _Int variants differ only in element type, 4-byte float against 2-byte
        /// Int16, so each needs its matching struct.
        /// </summary>
        [DllImport(DLL_NAME, EntryPoint = "Ethos_Set_mic_response")]
        internal static extern Int16 Set_mic_response(ref TResponse mic_array);

        [DllImport(DLL_NAME, EntryPoint = "Ethos_Set_mic_response_Int")]
        internal static extern Int16 Set_mic_response_Int(ref TResponse_Int mic_array);

        [DllImport(DLL_NAME, EntryPoint = "Ethos_Set_rec_response")]
        internal static extern Int16 Set_rec_response(ref TResponse rec_array);

        [DllImport(DLL_NAME, EntryPoint = "Ethos_Set_rec_response_Int")]
        internal static extern Int16 Set_rec_response_Int(ref TResponse_Int rec_array);

        /// <summary>
        /// Unlike the other struct arguments, target_params is passed by value: the library gets a
        /// copy, and no change it makes is returned to the caller.
        /// </summary>
        [DllImport(DLL_NAME, EntryPoint = "Ethos_AutoFit")]
        internal static extern Int16 AutoFit(Int16 Datversion, Int16 ManID, TTarget target_params);

        [DllImport(DLL_NAME, EntryPoint = "Ethos_SetToTest")]
        internal static extern Int16 SetToTest(Int16 Datversion, Int16 ManID);

        [DllImport(DLL_NAME, EntryPoint = "Ethos_Set_platform_id")]
        internal static extern Int16 Set_platform_id(Int16 ID);

        /// <summary>
        /// TResponse_Int is passed by ref, so the library fills the caller's struct in place.
        /// </summary>
        [DllImport(DLL_NAME, EntryPoint = "Ethos_Get_IntFR_array")]
        internal static extern Int16 Get_IntFR_array(Int16 input_level, ref TResponse_Int response);

        [DllImport(DLL_NAME, EntryPoint = "Ethos_Mute")]
        internal static extern Int16 Mute();

        [DllImport(DLL_NAME, EntryPoint = "Ethos_TestTone")]
        internal static extern Int16 TestTone(Int16 numBeeps);

        [DllImport(DLL_NAME, EntryPoint = "Ethos_GetEEPROMData")]
        internal static extern Int16 GetEEPROMData();

        [DllImport(DLL_NAME, EntryPoint = "Ethos_SetValidationMode")]
        internal static extern Int16 SetValidationMode(Int16 Mode);

        [DllImport(DLL_NAME, EntryPoint = "Ethos_PlayTone")]
        internal static extern Int16 PlayTone(Int16 Freq, Int16 Level, Int16 Duration);

        [DllImport(DLL_NAME, EntryPoint = "Ethos_SetVC_Start")]
        internal static extern Int16 SetVC_Start(Int16 Start_Val);

        /// <summary>
        /// Despite the parameter name, the value written back is the counterpart of what
        /// SetVC_Start sets.
        /// </summary>
        [DllImport(DLL_NAME, EntryPoint = "Ethos_GetVC_Start")]
        internal static extern Int16 GetVC_Start(ref Int16 Mode);

        /// <summary>
        /// Copies the 2064-byte TDataLog (four UInt32 header fields plus 512 events) back into the
        /// caller's struct.
        /// </summary>
        [DllImport(DLL_NAME, EntryPoint = "Ethos_Get_DataLog")]
        internal static extern Int16 Get_DataLog(short version, ref TDataLog Data_Log);

        [DllImport(DLL_NAME, EntryPoint = "Ethos_Reset_DataLog")]
        internal static extern Int16 Reset_DataLog(short version);

        #endregion Interface functions

        /// <summary>
        /// Pack = 1 removes all padding, so the block is 44 + 44 bytes of curves plus two Int16
        /// fields, 92 bytes in total, in declared order.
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
        };

        /// <summary>
        /// A single inline block of 65 floats with no header. The layout is 260 bytes.
        /// </summary>
        [StructLayout(LayoutKind.Sequential, Pack = 1)]
        public struct TResponse
        {
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = MAX_FREQ_VALUES)]
            public float[] element;
        };

        /// <summary>
        /// Same shape as TResponse but with 2-byte elements, 130 bytes in total.
        /// </summary>
        [StructLayout(LayoutKind.Sequential, Pack = 1)]
        public struct TResponse_Int
        {
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = MAX_FREQ_VALUES)]
            public Int16[] element;
        };

        internal enum TDataPass
        {
            passAll = -1,
            loadProgramUpdates = -2
        }

        #region structures

        /// <summary>
        /// Holds 43 arrays of 5 Int16 each, laid out back to back with Pack = 1, so the native side
        /// sees exactly 430 bytes. Reordering, adding or removing a field shifts every later
        /// offset. In TimeConstants, the value 0x0A1F decodes as control 31 (bits 4-0), 0 in bits
        /// 7-5, and airtime 10 (bits 12-8).
        /// </summary>
        [Serializable]
        [StructLayout(LayoutKind.Sequential, Pack = 1)]
        public struct TParameters_Memory
        {
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = MAX_MEM_SUPPORTED)]
            public Int16[] input_mux;
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = MAX_MEM_SUPPORTED)]
            public Int16[] preamp_gain0;
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = MAX_MEM_SUPPORTED)]
            public Int16[] preamp_gain1;
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = MAX_MEM_SUPPORTED)]
            public Int16[] C1_Ratio;
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = MAX_MEM_SUPPORTED)]
            public Int16[] C2_Ratio;
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = MAX_MEM_SUPPORTED)]
            public Int16[] C3_Ratio;
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = MAX_MEM_SUPPORTED)]
            public Int16[] C4_Ratio;
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = MAX_MEM_SUPPORTED)]
            public Int16[] C5_Ratio;
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = MAX_MEM_SUPPORTED)]
            public Int16[] C6_Ratio;
            // + HPmode
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = MAX_MEM_SUPPORTED)]
            public Int16[] C7_Ratio;
            // + HPmode
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = MAX_MEM_SUPPORTED)]
            public Int16[] C8_Ratio;

            [MarshalAs(UnmanagedType.ByValArray, SizeConst = MAX_MEM_SUPPORTED)]
            public Int16[] C1_TK;
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = MAX_MEM_SUPPORTED)]
            public Int16[] C2_TK;
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = MAX_MEM_SUPPORTED)]
            public Int16[] C3_TK;
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = MAX_MEM_SUPPORTED)]
            public Int16[] C4_TK;
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = MAX_MEM_SUPPORTED)]
            public Int16[] C5_TK;
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = MAX_MEM_SUPPORTED)]
            public Int16[] C6_TK;
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = MAX_MEM_SUPPORTED)]
            public Int16[] C7_TK;
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = MAX_MEM_SUPPORTED)]
            public Int16[] C8_TK;

            [MarshalAs(UnmanagedType.ByValArray, SizeConst = MAX_MEM_SUPPORTED)]
            public Int16[] C1_MPO;
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = MAX_MEM_SUPPORTED)]
            public Int16[] C2_MPO;
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = MAX_MEM_SUPPORTED)]
            public Int16[] C3_MPO;
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = MAX_MEM_SUPPORTED)]
            public Int16[] C4_MPO;
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = MAX_MEM_SUPPORTED)]
            public Int16[] C5_MPO;
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = MAX_MEM_SUPPORTED)]
            public Int16[] C6_MPO;
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = MAX_MEM_SUPPORTED)]
            public Int16[] C7_MPO;
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = MAX_MEM_SUPPORTED)]
            public Int16[] C8_MPO;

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
            // + HPmode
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
            public Int16[] Noise_Reduction;
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = MAX_MEM_SUPPORTED)]
            public Int16[] FBC_Enable;

            // It is a bit field and should contain:
            //  control = parameters.TimeConstants[0:5].ToString("X");
            //  airtime = parameters.TimeConstants[8:13].ToString("X");
            //  TimeConstants = {control (bits 4-0), reserved + channel (bits 7-5), airtime (bits 12-8), reserved (bits 15-13)}
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = MAX_MEM_SUPPORTED)]
            public Int16[] TimeConstants;
        };

        /// <summary>
        /// Has no StructLayout attribute, so the C# default sequential layout applies. The 26 Int16
        /// fields take 52 bytes, which is a multiple of 4, so the ten UInt32 fields start aligned
        /// without padding, giving 92 bytes.
        /// </summary>
        [Serializable]
        public struct TParameters_Config
        {
            public Int16 number_of_programs;
            public Int16 Switch_Mode;
            public Int16 VC_MAP;
            public Int16 VC_Range;
            public Int16 VC_pos;
            public Int16 Dir_Spacing;
            public Int16 AD_Sens;
            public Int16 MANF_ID;
            public Int16 Switch_Tone;
            public Int16 Low_Batt_Warning;
            public Int16 Tone_Frequency;
            public Int16 Tone_Level;
            public Int16 Tone_Reference;
            public Int16 Noise_Level;
            public Int16 ATC;
            public Int16 POL;
            public Int16 POD;
            public Int16 Cal_Input;
            public Int16 Mic_Cal;
            public Int16 EnableHPmode;
            public Int16 PlatformID;
            public Int16 AlgVer_Major;
            public Int16 AlgVer_Minor;
            public Int16 reserved1;
            public Int16 reserved2;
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
        };

        /// <summary>
        /// Filled by Detect through its ref argument. With the default sequential layout, the eight
        /// Int16 fields take 16 bytes and the ten Int32 fields follow aligned, 56 bytes in all.
        /// </summary>
        public struct TDetect_Data
        {
            public Int16 Platform_ID;
            public Int16 AlgVer_Major;
            public Int16 AlgVer_Minor;
            public Int16 MANF_ID;

            // Future mfg items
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

        internal struct TDataLogEvents
        {
            internal UInt32 EventStatus;
        };

        /// <summary>
        /// The four header fields take 16 bytes, followed by the 512-entry inline Events array,
        /// 2064 bytes in total, which Get_DataLog fills through ref.
        /// </summary>
        internal struct TDataLog
        {
            internal UInt32 WorkOrder;
            internal UInt32 Clock;
            internal UInt32 NumEvents;
            internal UInt32 EventPtr;
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = MAX_NUM_EVENTS)]
            internal UInt32[] Events;
        };


        #endregion structures



        #region internal functions

        /// <summary>
        /// Returns void, so unlike the interface functions above it gives the caller no status code
        /// to check.
        /// </summary>
        [DllImport(DLL_NAME, EntryPoint = "fill_platform_data")]
        internal static extern void fill_platform_data(Int16 Platform_ID);

        /// <summary>
        /// Also returns void and takes no arguments, so its effect is visible only through later
        /// calls into the library.
        /// </summary>
        [DllImport(DLL_NAME, EntryPoint = "init_variables")]
        internal static extern void init_variables();

        #endregion internal functions
    }

    #endregion Wrapper of DLL functions
}
