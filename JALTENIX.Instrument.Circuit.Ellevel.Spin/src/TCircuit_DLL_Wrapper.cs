/*
 * Declares the managed side of a native library interface: constants that fix array lengths,
 * structs whose marshaled layouts must match the native side byte for byte, and static extern
 * entry points that pass those structs and Int16 values across. Callers hand most structs over by
 * ref, so results come back in the caller's own fields. Every entry point returns an Int16, except
 * fill_platform_data and init_variables, which return nothing. The ByValArray sizes come from the
 * constants, so changing a constant changes the marshaled layout.
 */
using System;
using System.Runtime.InteropServices;

namespace JALTENIX.Instrument.Circuit.Ellevel.Spin
{
    /// <summary>
    /// Holds no instance state; every member is static or a nested type, so nothing here needs an
    /// instance.
    /// </summary>
    public class TCircuit_DLL_Wrapper
    {
        /// <summary>
        /// Every DllImport below names this library, so the runtime loads it on the first call into
        /// any entry point. Each method binds to the export named by its EntryPoint string, so
        /// renaming a C# method does not change which native export it reaches.
        /// </summary>
        private const string DLL_NAME = "Spin.dll";

        ///////////////////////////////////////////////////////////////////////////////////////
        //
        //	C O N S T A N T S
        //
        ///////////////////////////////////////////////////////////////////////////////////////

        internal const UInt16 MAX_MEM_SUPPORTED = 5 ;
        /// <summary>
        /// Length of every frequency-response array. TResponse carries 65 floats (260 bytes) and
        /// TResponse_Int carries 65 Int16 values (130 bytes), and the marshaler copies exactly that
        /// many elements each way.
        /// </summary>
        internal const UInt16 MAX_FREQ_VALUES = 65 ;
        /// <summary>
        /// Used only inside this class, for TTarget's two curves of 11 floats each, which is 44
        /// bytes per curve.
        /// </summary>
        private const UInt16 MAX_TARGET_POINTS = 11 ;


        ///////////////////////////////////////////////////////////////////////////////////////
        //
        //	E N U M E R A T I O N S
        //
        ///////////////////////////////////////////////////////////////////////////////////////

        internal enum TDataPass { loadProgramUpdates=-2, passAll };

        ///////////////////////////////////////////////////////////////////////////////////////
        //
        //	S T R U C T U R E S
        //
        ///////////////////////////////////////////////////////////////////////////////////////

        public struct TDetect_Data
        {
            /// <summary>
            /// Filled in by Detect through a ref argument. With no StructLayout attribute the
            /// struct keeps the default sequential layout: the eight Int16 fields take offsets 0 to
            /// 15, and the ten Int32 fields follow from 16 without padding, 56 bytes in all.
            /// </summary>
            public Int16 Platform_ID;
            public Int16 AlgVer_Major;
            public Int16 AlgVer_Minor;
            public Int16 MANF_ID;
            public Int16 reserved1;
            public Int16 reserved2;
            public Int16 reserved3;
            public Int16 reserved4;
            /// <summary>
            /// The Int32 block starts at offset 16, which is already 4-byte aligned. Adding or
            /// removing a single Int16 above would shift every field from here down and add
            /// padding.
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
        /// With Pack = 1 there is no padding, and each of the 25 arrays is copied inline as
        /// MAX_MEM_SUPPORTED Int16 values. That makes 25 × 5 × 2 = 250 bytes laid out in field
        /// order.
        /// </summary>
        [Serializable]
        [StructLayout(LayoutKind.Sequential, Pack = 1)]
        public struct TParameters_Memory
        {
            /// <summary>
            /// Each array must be allocated with exactly MAX_MEM_SUPPORTED elements before the
            /// struct goes to Get_params or Set_params. ByValArray copies a fixed SizeConst count
            /// inline rather than passing a pointer.
            /// </summary>
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = (int)MAX_MEM_SUPPORTED)]
            public Int16[] input_mux; //memory input mux
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = (int)MAX_MEM_SUPPORTED)]
            public Int16[] preamp_gain0; //preamp gain "0"
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = (int)MAX_MEM_SUPPORTED)]
            public Int16[] preamp_gain1; //preamp gain "1"
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = (int)MAX_MEM_SUPPORTED)]
            public Int16[] CRL; //CRL for all channels
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = (int)MAX_MEM_SUPPORTED)]
            public Int16[] CRH; //CRH for all memories
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = (int)MAX_MEM_SUPPORTED)]
            public Int16[] threshold; //AGCo threshold for all channels
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = (int)MAX_MEM_SUPPORTED)]
            public Int16[] Low_Cut; //AGCo LP cutoff
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = (int)MAX_MEM_SUPPORTED)]
            public Int16[] High_Cut; //AGCo HP cutoff
            /// <summary>
            /// The twelve BEQ gain arrays that start here sit at byte offsets 80 through 199, after
            /// eight 10-byte arrays. Reordering them moves every later field.
            /// </summary>
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = (int)MAX_MEM_SUPPORTED)]
            public Int16[] BEQ1_gain; //BEQ1 gain for all channels
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = (int)MAX_MEM_SUPPORTED)]
            public Int16[] BEQ2_gain; //BEQ2 gain for all channels
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = (int)MAX_MEM_SUPPORTED)]
            public Int16[] BEQ3_gain; //BEQ3 gain for all channels
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = (int)MAX_MEM_SUPPORTED)]
            public Int16[] BEQ4_gain; //BEQ4 gain for all channels
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = (int)MAX_MEM_SUPPORTED)]
            public Int16[] BEQ5_gain; //BEQ5 gain for all channels
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = (int)MAX_MEM_SUPPORTED)]
            public Int16[] BEQ6_gain; //BEQ6 gain for all channels
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = (int)MAX_MEM_SUPPORTED)]
            public Int16[] BEQ7_gain; //BEQ7 gain for all channels
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = (int)MAX_MEM_SUPPORTED)]
            public Int16[] BEQ8_gain; //BEQ8 gain for all channels
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = (int)MAX_MEM_SUPPORTED)]
            public Int16[] BEQ9_gain; //BEQ9 gain for all channels
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = (int)MAX_MEM_SUPPORTED)]
            public Int16[] BEQ10_gain; //BEQ10 gain for all channels
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = (int)MAX_MEM_SUPPORTED)]
            public Int16[] BEQ11_gain; //BEQ11 gain for all channels
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = (int)MAX_MEM_SUPPORTED)]
            public Int16[] BEQ12_gain; //BEQ12 gain for all channels
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = (int)MAX_MEM_SUPPORTED)]
            public Int16[] matrix_gain; //matrix gain for all channels
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = (int)MAX_MEM_SUPPORTED)]
            public Int16[] MPO_level; //MPO Level
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = (int)MAX_MEM_SUPPORTED)]
            public Int16[] FBC_Enable; // Feedback canceller
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = (int)MAX_MEM_SUPPORTED)]
            public Int16[] Cal_Input; // Cal level
            /// <summary>
            /// Mic_Cal is the 25th array and occupies offsets 240 to 249, ending the 250-byte
            /// block.
            /// </summary>
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = (int)MAX_MEM_SUPPORTED)]
            public Int16[] Mic_Cal; // Noise suppression
        };

        /// <summary>
        /// Exchanged through Get_config and Set_config. It has no Pack = 1, so default sequential
        /// alignment applies: 29 Int16 fields fill offsets 0 to 57, two padding bytes follow, and
        /// the ten UInt32 fields run from 60 to 99, 100 bytes in all.
        /// </summary>
        [Serializable]
        public struct TParameters_Config
        {
            /// <summary>
            /// Nothing in this class checks the 1 to 5 range. A count above MAX_MEM_SUPPORTED would
            /// exceed the five slots in each TParameters_Memory array.
            /// </summary>
            public Int16 number_of_programs;      //1 to 5
            public Int16 VC_MAP;                  //volume control type mapping
            public Int16 VC_Range;                //Volume control range
            public Int16 VC_pos;                  //Volume control setting (1-17)
            public Int16 TK_MAP;                  //telecoil knee point
            public Int16 HC_MAP;                  //headset output maps
            public Int16 LC_MAP;                  //line output maps
            public Int16 MPO_MAP;                 //MPO maps (in dB SPL)
            public Int16 T1_DIR;                  //T1 direction (enable/disable)
            public Int16 T2_DIR;                  //T2 direction (enable/disable)
            public Int16 T3_DIR;                  //T3 direction (enable/disable)
            public Int16 CoilPGM;                 // 1-> enable coil dynamic program change  0-> no
            public Int16 MANF_ID;                 // manufacturer id
            public Int16 OutMode;                 // 0-> HS, 1-> LO, 2->HS.cont, 3->LO.cont
            public Int16 Switch_Tone;             // 0-LoBatt.Switch_tone, 1-Low_Batt_Warning, 2-Disabled  
            public Int16 Low_Batt_Warning;        // 0-Battery warning tone, 1-Beep
            public Int16 Tone_Frequency;          // 0-262,1-294,2-330,3-349,4-392,5-330,6-494,7-523
            public Int16 Tone_Level;              // 0-6.0V - 2.1V in 0.15V steps
            public Int16 ATC;                     // 0-15
            public Int16 TimeConstants;           // Attack times
            public Int16 Mic_Expansion;
            public Int16 reserved1;
            public Int16 reserved2;
            public Int16 reserved3;
            public Int16 reserved4;
            public Int16 test;
            public Int16 T1_POS;                  // Volume control setting (1-17)
            public Int16 T2_POS;                  // Volume control setting (1-17)
            public Int16 T3_POS;                  // Volume control setting (1-17)
            /// <summary>
            /// Starts at offset 60, not 58, because of the two alignment padding bytes after the
            /// last Int16.
            /// </summary>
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
        /// Used by Get_FR_array and by the float setters Set_mic_response and Set_rec_response.
        /// element must hold MAX_FREQ_VALUES floats before any ref call, since that fixed count is
        /// copied in and back out.
        /// </summary>
        [StructLayout(LayoutKind.Sequential, Pack = 1)]
        public struct TResponse
        {
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = MAX_FREQ_VALUES)]
            public float[] element;
        }

        /// <summary>
        /// Int16 counterpart of TResponse with the same 65-point length, used by Get_IntFR_array
        /// and the _Int setters. At half the element width it is 130 bytes instead of 260.
        /// </summary>
        [StructLayout(LayoutKind.Sequential, Pack = 1)]
        public struct TResponse_Int
        {
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = MAX_FREQ_VALUES)]
            public Int16[] element;
        }

        /// <summary>
        /// With Pack = 1 the layout is sng50 at offset 0, sng80 at 44, MPO at 88 and ResGain at 90,
        /// 92 bytes in all. Both arrays must be allocated with MAX_TARGET_POINTS floats.
        /// </summary>
        [StructLayout(LayoutKind.Sequential, Pack = 1)]
        public struct TTarget
        {
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = MAX_TARGET_POINTS)]
            public float[] sng50;
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = MAX_TARGET_POINTS)]
            public float[] sng80;
            /// <summary>
            /// MPO follows the second curve directly at offset 88, with no padding, because of Pack
            /// = 1.
            /// </summary>
            public Int16 MPO;
            public Int16 ResGain;
        }


        ///////////////////////////////////////////////////////////////////////////////////////
        //
        //  M E T H O D S
        //
        ///////////////////////////////////////////////////////////////////////////////////////

        [DllImport(DLL_NAME, EntryPoint = "Initialize")]
        internal static extern Int16 Initialize();

        [DllImport(DLL_NAME, EntryPoint = "Close")]
        internal static extern Int16 Close();

        /// <summary>
        /// Read and Load pass the page number straight through as an Int16. No range check happens
        /// on this side.
        /// </summary>
        [DllImport(DLL_NAME, EntryPoint = "Read")]
        internal static extern Int16 Read(Int16 page);

        [DllImport(DLL_NAME, EntryPoint = "Load")]
        internal static extern Int16 Load(Int16 page);

        [DllImport(DLL_NAME, EntryPoint = "Lock")]
        internal static extern Int16 Lock();

        /// <summary>
        /// The struct is passed by ref, so fields the native call writes appear in the caller's
        /// TDetect_Data when the call returns.
        /// </summary>
        [DllImport(DLL_NAME, EntryPoint = "Detect")]
        internal static extern Int16 Detect(ref TDetect_Data detect);

        [DllImport(DLL_NAME, EntryPoint = "Connected")]
        internal static extern Int16 Connected();

        [DllImport(DLL_NAME, EntryPoint = "Audio_on")]
        internal static extern Int16 Audio_on(Int16 active_program);

        [DllImport(DLL_NAME, EntryPoint = "Get_last_interface_error")]
        internal static extern Int16 Get_last_interface_error();

        /// <summary>
        /// Params goes by ref, so the caller's preallocated arrays receive whatever the native call
        /// leaves in them. The version argument travels alongside the struct as a separate Int16.
        /// </summary>
        [DllImport(DLL_NAME, EntryPoint = "Get_params")]
        internal static extern Int16 Get_params(Int16 version, ref TParameters_Memory Params);

        [DllImport(DLL_NAME, EntryPoint = "Set_params")]
        internal static extern Int16 Set_params(Int16 version, ref TParameters_Memory Params);

        /// <summary>
        /// Same by-ref pattern as Get_params, applied to the 100-byte config layout. The caller's
        /// struct is copied out and the native contents are copied back.
        /// </summary>
        [DllImport(DLL_NAME, EntryPoint = "Get_config")]
        internal static extern Int16 Get_config(Int16 version, ref TParameters_Config config);

        [DllImport(DLL_NAME, EntryPoint = "Set_config")]
        internal static extern Int16 Set_config(Int16 version, ref TParameters_Config config);

        /// <summary>
        /// The program number comes back through the ref argument, leaving the Int16 return for the
        /// call's own result. Set_active_program and SetProgram both take the number by value
        /// instead.
        /// </summary>
        [DllImport(DLL_NAME, EntryPoint = "Get_active_program")]
        internal static extern Int16 Get_active_program(ref Int16 program);

        [DllImport(DLL_NAME, EntryPoint = "Set_active_program")]
        internal static extern Int16 Set_active_program(Int16 program);

        [DllImport(DLL_NAME, EntryPoint = "SetProgram")]
        internal static extern Int16 SetProgram(Int16 program);

        [DllImport(DLL_NAME, EntryPoint = "Set_RL_channel")]
        internal static extern Int16 Set_RL_channel(Int16 channel);

        /// <summary>
        /// Same pattern as Get_active_program: the channel is written into the ref argument, and
        /// the return value is separate.
        /// </summary>
        [DllImport(DLL_NAME, EntryPoint = "Get_RL_channel")]
        internal static extern Int16 Get_RL_channel(ref Int16 channel);

        [DllImport(DLL_NAME, EntryPoint = "Set_interface_type")]
        internal static extern Int16 Set_interface_type(Int16 type);

        [DllImport(DLL_NAME, EntryPoint = "Get_interface_type")]
        internal static extern Int16 Get_interface_type(ref Int16 type);

        /// <summary>
        /// response.element must already hold MAX_FREQ_VALUES floats. The curve for the given
        /// input_level is copied back into that array on return.
        /// </summary>
        [DllImport(DLL_NAME, EntryPoint = "Get_FR_array")]
        internal static extern Int16 Get_FR_array(Int16 input_level, ref TResponse response);

        [DllImport(DLL_NAME, EntryPoint = "Set_mic_response")]
        internal static extern Int16 Set_mic_response(ref TResponse mic_array);

        [DllImport(DLL_NAME, EntryPoint = "Set_mic_response_Int")]
        internal static extern Int16 Set_mic_response_Int(ref TResponse_Int mic_array);

        [DllImport(DLL_NAME, EntryPoint = "Set_rec_response")]
        internal static extern Int16 Set_rec_response(ref TResponse rec_array);

        [DllImport(DLL_NAME, EntryPoint = "Set_rec_response_Int")]
        internal static extern Int16 Set_rec_response_Int(ref TResponse_Int rec_array);

        /// <summary>
        /// TTarget is marshaled by value here, unlike the by-ref structs elsewhere. Its curves are
        /// copied to native code, but nothing written to them there reaches target_params.
        /// </summary>
        [DllImport(DLL_NAME, EntryPoint = "AutoFit")]
        internal static extern Int16 AutoFit(Int16 Datversion, Int16 ManID, TTarget target_params);

        /// <summary>
        /// Takes the same Datversion and ManID pair as AutoFit but no target.
        /// </summary>
        [DllImport(DLL_NAME, EntryPoint = "SetToTest")]
        internal static extern Int16 SetToTest(Int16 Datversion, Int16 ManID);

        [DllImport(DLL_NAME, EntryPoint = "Set_platform_id")]
        internal static extern Int16 Set_platform_id(Int16 ID);

        [DllImport(DLL_NAME, EntryPoint = "Get_IntFR_array")]
        internal static extern Int16 Get_IntFR_array(Int16 input_level, ref TResponse_Int response);

        [DllImport(DLL_NAME, EntryPoint = "Mute")]
        internal static extern Int16 Mute();

        [DllImport(DLL_NAME, EntryPoint = "ResetBootStatus")]
        internal static extern Int16 ResetBootStatus();

        /// <summary>
        /// numBeeps is passed through unchanged as an Int16.
        /// </summary>
        [DllImport(DLL_NAME, EntryPoint = "TestTone")]
        internal static extern Int16 TestTone(Int16 numBeeps);

        [DllImport(DLL_NAME, EntryPoint = "GetEEPROMData")]
        internal static extern Int16 GetEEPROMData();

        /// <summary>
        /// Declared void, so these two calls report no status through a return value.
        /// </summary>
        [DllImport(DLL_NAME, EntryPoint = "fill_platform_data")]
        internal static extern void fill_platform_data(Int16 Platform_ID);

        [DllImport(DLL_NAME, EntryPoint = "init_variables")]
        internal static extern void init_variables();
    }
}
