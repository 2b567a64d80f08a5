/*
 * Binds a native library through P/Invoke and defines the by-value structs it exchanges, with
 * constants that fix the length of every embedded array. Each entry point returns an Int16 status
 * code. Getters fill a struct or an Int16 passed by ref, and setters take a value or a ref struct.
 * Paired entry points such as interface type, RL channel, active program and matrix gain ceiling
 * exchange their values only through the native library, because this class has no instance
 * fields. Arrays inside the structs must be allocated by the caller at their declared sizes before
 * any call marshals them.
 */
using System;
using System.Runtime.InteropServices;

namespace JALTENIX.Instrument.Circuit.Ellevel.Audion4
{
    public class TCircuit_DLL_Wrapper
    {
        /// <summary>
        /// Every DllImport below names this file, so the runtime resolves it through its normal
        /// native library search when the first entry point is called.
        /// </summary>
        private const string DLL_NAME = "Audion4.dll";

        /// <summary>
        /// Internal so other classes can size the per-memory arrays of TParameters_Memory, which
        /// hold one element for each of the five memories.
        /// </summary>
        internal const ushort MAX_MEM_SUPPORTED = 5;
        private const int MAX_NUM_EVENTS = 512;
        /// <summary>
        /// Sets the length of TResponse and TResponse_Int, which is 65 elements, so a caller must
        /// allocate arrays of exactly this size.
        /// </summary>
        internal const ushort MAX_FREQ_VALUES = 65;
        /// <summary>
        /// Sizes both sng50 and sng80 in TTarget at 11 floats each.
        /// </summary>
        private const ushort MAX_TARGET_POINTS = 11;
        /// <summary>
        /// A short constant is still accepted as SizeConst because it converts implicitly to int.
        /// It sets TParameters_Custom.MANF_reserve to 94 words, which is 376 bytes.
        /// </summary>
        private const short MAX_MANF_RESERVEDWORDS = 94;
        /// <summary>
        /// Sizes the CR array in TTarget at 4 floats.
        /// </summary>
        internal const ushort LIBRARY_CHANNELS = 4;

        #region DataPass Enum

        internal enum TDataPass : int
        {
            loadProgramUpdates = -2,
            passAll = -1,
            passParamsAndConfig = 0,
            passMDA = 1
        };

        #endregion

        #region Detect data structs

        /// <summary>
        /// Without a StructLayout attribute a C# struct is still laid out sequentially. Ten Int16
        /// fields take 20 bytes, and the ten UInt32 fields then start at the 4-aligned offset 20,
        /// giving 60 bytes with no padding. Detect fills this struct through a ref argument.
        /// </summary>
        public struct TDetect_Data
        {
            public Int16 Platform_ID;
            public Int16 AlgVer_Major;
            public Int16 AlgVer_Minor;
            public Int16 LayoutVersion;
            public Int16 MANF_ID;
            public Int16 ModelID;
            public Int16 reserved1;
            public Int16 reserved2;
            public Int16 reserved3;
            public Int16 reserved4;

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

        #endregion

        #region TParameters2_Config struct

        /// <summary>
        /// Holds 34 Int16 fields in default sequential layout, which is 68 bytes with no padding.
        /// Get_config fills this struct, and Set_config sends it, each along with a version number.
        /// </summary>
        [Serializable]
        public struct TParameters_Config
        {
            public Int16 Auto_Telecoil_Enable;
            public Int16 Auto_Save;
            public Int16 Cal_Input;
            public Int16 Dir_Spacing;
            public Int16 Low_Battery_Warning;
            public Int16 HC_MAP;
            public Int16 LC_MAP;
            public Int16 MPO_MAP;
            public Int16 TK_MAP;
            public Int16 Mic_Cal;
            public Int16 number_of_programs;
            public Int16 Power_On_Level;
            public Int16 Power_On_Delay;
            public Int16 Program_StartUp;
            public Int16 Output_Mode;
            public Int16 Switch_Mode;
            public Int16 Switch_Tone;
            public Int16 T1_DIR;
            public Int16 T2_DIR;
            public Int16 test;
            public Int16 Tone_Frequency;
            public Int16 Tone_Level;
            public Int16 TimeConstants;
            public Int16 VC_AnalogRange;
            public Int16 VC_Beep_Enable;
            public Int16 VC_DigitalNumSteps;
            public Int16 VC_DigitalStepSize;
            public Int16 VC_Enable;
            public Int16 VC_Mode;
            public Int16 VC_StartUp;
            public Int16 Active_PGM;
            public Int16 T1_POS;
            public Int16 T2_POS;
            public Int16 VC_Pos;
        }

        #endregion

        #region TParameters2_Custom struct

        /// <summary>
        /// Default packing aligns the UInt32 fields. The five Int16 fields end at byte 10, two pad
        /// bytes follow, ModelID sits at 12, PassCode at 16, and MANF_reserve at 20, giving a total
        /// of 20 + 376 = 396 bytes. MANF_reserve must hold 94 elements when the struct is
        /// marshalled to the library.
        /// </summary>
        [Serializable]
        public struct TParameters_Custom
        {
            public Int16 AlgVer_Major;
            public Int16 AlgVer_Minor;
            public Int16 LayoutVersion;
            public Int16 ManufacturerID;
            public Int16 Platform_ID;
            public UInt32 ModelID;
            public UInt32 PassCode;
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = MAX_MANF_RESERVEDWORDS)]
            public UInt32[] MANF_reserve;
        }

        #endregion

        #region TParameters2_Memory struct

        /// <summary>
        /// Pack = 1 with 27 arrays of MAX_MEM_SUPPORTED 16-bit values gives 27 * 5 * 2 = 270 bytes; each
        /// array holds one value per memory and must be allocated with exactly five elements before
        /// a call.
        /// </summary>
        [Serializable, StructLayout(LayoutKind.Sequential, Pack = 1)]
        public struct TParameters_Memory
        {
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = MAX_MEM_SUPPORTED)]
            public UInt16[] BEQ1_gain;
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = MAX_MEM_SUPPORTED)]
            public UInt16[] BEQ2_gain;
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = MAX_MEM_SUPPORTED)]
            public UInt16[] BEQ3_gain;
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = MAX_MEM_SUPPORTED)]
            public UInt16[] BEQ4_gain;
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = MAX_MEM_SUPPORTED)]
            public UInt16[] BEQ5_gain;
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = MAX_MEM_SUPPORTED)]
            public UInt16[] BEQ6_gain;
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = MAX_MEM_SUPPORTED)]
            public UInt16[] BEQ7_gain;
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = MAX_MEM_SUPPORTED)]
            public UInt16[] BEQ8_gain;
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = MAX_MEM_SUPPORTED)]
            public UInt16[] BEQ9_gain;
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = MAX_MEM_SUPPORTED)]
            public UInt16[] BEQ10_gain;
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = MAX_MEM_SUPPORTED)]
            public UInt16[] BEQ11_gain;
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = MAX_MEM_SUPPORTED)]
            public UInt16[] BEQ12_gain;
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = MAX_MEM_SUPPORTED)]
            public UInt16[] C1_Ratio;
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = MAX_MEM_SUPPORTED)]
            public UInt16[] C2_Ratio;
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = MAX_MEM_SUPPORTED)]
            public UInt16[] C3_Ratio;
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = MAX_MEM_SUPPORTED)]
            public UInt16[] C4_Ratio;
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = MAX_MEM_SUPPORTED)]
            public UInt16[] Expansion_Enable;
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = MAX_MEM_SUPPORTED)]
            public UInt16[] FBC_Enable;
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = MAX_MEM_SUPPORTED)]
            public UInt16[] High_Cut;
            /// <summary>
            /// This is the only signed array in the struct. It still occupies five 16-bit slots, so
            /// the 270-byte layout is unchanged.
            /// </summary>
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = MAX_MEM_SUPPORTED)]
            public Int16[] input_mux;
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = MAX_MEM_SUPPORTED)]
            public UInt16[] Low_Cut;
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = MAX_MEM_SUPPORTED)]
            public UInt16[] matrix_gain;
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = MAX_MEM_SUPPORTED)]
            public UInt16[] MPO_level;
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = MAX_MEM_SUPPORTED)]
            public UInt16[] Noise_Reduction;
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = MAX_MEM_SUPPORTED)]
            public UInt16[] preamp_gain0;
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = MAX_MEM_SUPPORTED)]
            public UInt16[] preamp_gain1;
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = MAX_MEM_SUPPORTED)]
            public UInt16[] threshold;
        }

        #endregion

        #region TResponse struct

        /// <summary>
        /// Holds 65 floats, which is 260 bytes. Pack = 1 adds nothing here because each float is
        /// already 4-aligned. Get_FR_array fills this struct, and Set_mic_response and
        /// Set_rec_response supply it.
        /// </summary>
        [StructLayout(LayoutKind.Sequential, Pack = 1)]
        public struct TResponse
        {
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = MAX_FREQ_VALUES)]
            public float[] element;
        }

        /// <summary>
        /// Holds 65 Int16 values, which is 130 bytes, with the same length rule as TResponse.
        /// </summary>
        [StructLayout(LayoutKind.Sequential, Pack = 1)]
        public struct TResponse_Int
        {
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = MAX_FREQ_VALUES)]
            public Int16[] element;
        }

        #endregion

        #region TTarget struct

        /// <summary>
        /// With Pack = 1 the layout is 44 + 44 + 16 bytes of float arrays followed by five Int16
        /// fields, giving 114 bytes. Default packing would pad this to 116. All three arrays must
        /// be allocated at 11, 11 and 4 elements before AutoFit is called.
        /// </summary>
        [StructLayout(LayoutKind.Sequential, Pack = 1)]
        public struct TTarget
        {
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = MAX_TARGET_POINTS)]
            public float[] sng50;
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = MAX_TARGET_POINTS)]
            public float[] sng80;
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = LIBRARY_CHANNELS)]
            public float[] CR;
            public Int16 TK;
            public Int16 MPO;
            public Int16 ResGain;
            public Int16 useCR;
            public Int16 isNL2;
        }

        #endregion

        #region Driver Function Wrapper

        #region Main

        /// <summary>
        /// None of these imports sets SetLastError or a CallingConvention, so the platform default
        /// convention applies. Errors surface only through the Int16 return values and
        /// Get_last_interface_error.
        /// </summary>
        [DllImport(DLL_NAME, EntryPoint = "InitializeDriver")]
        internal static extern Int16 Initialize();

        [DllImport(DLL_NAME, EntryPoint = "Close")]
        internal static extern Int16 Close();

        [DllImport(DLL_NAME, EntryPoint = "Read")]
        internal static extern Int16 Read(Int16 page);

        [DllImport(DLL_NAME, EntryPoint = "Load")]
        internal static extern Int16 Load(Int16 page);

        [DllImport(DLL_NAME, EntryPoint = "Lock")]
        internal static extern Int16 Lock(Int16 page);

        /// <summary>
        /// Because TDetect_Data contains no arrays, a default-initialized struct can be passed
        /// straight in for the library to fill.
        /// </summary>
        [DllImport(DLL_NAME, EntryPoint = "Detect")]
        internal static extern Int16 Detect(ref TDetect_Data detect);

        [DllImport(DLL_NAME, EntryPoint = "Connected")]
        internal static extern Int16 Connected();

        [DllImport(DLL_NAME, EntryPoint = "Audio_on")]
        internal static extern Int16 Audio_on(Int16 active_program);

        [DllImport(DLL_NAME, EntryPoint = "Mute")]
        internal static extern Int16 Mute();

        /// <summary>
        /// target_params holds arrays, so it is non-blittable. As a ref argument it is copied to
        /// native memory before the call and copied back afterwards, which means any values the
        /// library writes reach the caller's arrays.
        /// </summary>
        [DllImport(DLL_NAME, EntryPoint = "AutoFit")]
        internal static extern Int16 AutoFit(Int16 Datversion, Int16 ManID, ref TTarget target_params);

        [DllImport(DLL_NAME, EntryPoint = "TestTone")]
        internal static extern Int16 TestTone(Int16 numBeeps);

        #endregion

        #region Get

        [DllImport(DLL_NAME, EntryPoint = "GetEEPROMData")]
        internal static extern Int16 GetEEPROMData();

        [DllImport(DLL_NAME, EntryPoint = "Get_active_program")]
        internal static extern Int16 Get_active_program(ref Int16 program);

        [DllImport(DLL_NAME, EntryPoint = "Get_Autofit_Matrix_gain_ceiling")]
        internal static extern Int16 Get_Autofit_Matrix_gain_ceiling(ref Int16 ceiling);

        /// <summary>
        /// The version argument is passed alongside the struct. The 68-byte struct has no arrays
        /// and needs no pre-allocation.
        /// </summary>
        [DllImport(DLL_NAME, EntryPoint = "Get_config")]
        internal static extern Int16 Get_config(Int16 version, ref TParameters_Config config_params);

        /// <summary>
        /// The struct is passed by ref here too, so it is copied back into the caller's variable
        /// after the call.
        /// </summary>
        [DllImport(DLL_NAME, EntryPoint = "Set_config")]
        internal static extern Int16 Set_config(Int16 version, ref TParameters_Config config_params);

        /// <summary>
        /// The managed name differs from the export: EntryPoint binds this method to Get_MDA. The
        /// passcode is an Int16 argument, whereas TParameters_Custom stores PassCode as a UInt32.
        /// </summary>
        [DllImport(DLL_NAME, EntryPoint = "Get_MDA")]
        internal static extern Int16 Get_Custom(Int16 passcode, Int16 version, ref TParameters_Custom custom_params);

        /// <summary>
        /// Bound to the Set_MDA export, and unlike Get_Custom it takes no passcode argument.
        /// </summary>
        [DllImport(DLL_NAME, EntryPoint = "Set_MDA")]
        internal static extern Int16 Set_Custom(Int16 version, ref TParameters_Custom custom_params);

        /// <summary>
        /// Every one of the 27 arrays in Params must already hold five elements. Being
        /// non-blittable, the struct is copied in and then back out through a 270-byte native
        /// buffer.
        /// </summary>
        [DllImport(DLL_NAME, EntryPoint = "Get_params")]
        internal static extern Int16 Get_params(Int16 version, ref TParameters_Memory Params);

        [DllImport(DLL_NAME, EntryPoint = "Set_params")]
        internal static extern Int16 Set_params(Int16 version, ref TParameters_Memory Params);

        /// <summary>
        /// Takes no arguments and returns the error code directly, rather than through a ref slot.
        /// </summary>
        [DllImport(DLL_NAME, EntryPoint = "Get_last_interface_error")]
        internal static extern Int16 Get_last_interface_error();
        
        [DllImport(DLL_NAME, EntryPoint = "Set_interface_type")]
        internal static extern Int16 Set_interface_type(Int16 type);

        /// <summary>
        /// The getter returns its status code and writes the value into the ref Int16. The setter
        /// above takes the value directly.
        /// </summary>
        [DllImport(DLL_NAME, EntryPoint = "Get_interface_type")]
        internal static extern Int16 Get_interface_type(ref Int16 type);

        [DllImport(DLL_NAME, EntryPoint = "Set_platform_id")]
        internal static extern Int16 Set_platform_id(Int16 ID);

        [DllImport(DLL_NAME, EntryPoint = "Set_active_program")]
        internal static extern Int16 Set_active_program(Int16 program);

        [DllImport(DLL_NAME, EntryPoint = "Set_RL_channel")]
        internal static extern Int16 Set_RL_channel(Int16 channel);

        /// <summary>
        /// Uses the same pattern as the interface-type pair: the value goes in by value and comes
        /// back through a ref Int16.
        /// </summary>
        [DllImport(DLL_NAME, EntryPoint = "Get_RL_channel")]
        internal static extern Int16 Get_RL_channel(ref Int16 channel);

        /// <summary>
        /// response.element must already hold 65 floats, which come back filled for the given input
        /// level.
        /// </summary>
        [DllImport(DLL_NAME, EntryPoint = "Get_FR_array")]
        internal static extern Int16 Get_FR_array(Int16 input_level, ref TResponse response);

        /// <summary>
        /// Both response setters take the 65-element TResponse by ref, so it is copied back after
        /// the call.
        /// </summary>
        [DllImport(DLL_NAME, EntryPoint = "Set_mic_response")]
        internal static extern Int16 Set_mic_response(ref TResponse mic_array);

        [DllImport(DLL_NAME, EntryPoint = "Set_rec_response")]
        internal static extern Int16 Set_rec_response(ref TResponse rec_array);

        [DllImport(DLL_NAME, EntryPoint = "Set_Active_VC_Position")]
        internal static extern Int16 Set_Active_VC_Position(Int16 position);

        /// <summary>
        /// Counterpart of Get_Autofit_Matrix_gain_ceiling, which reads the value back through a ref
        /// Int16.
        /// </summary>
        [DllImport(DLL_NAME, EntryPoint = "Set_Autofit_Matrix_gain_ceiling")]
        internal static extern Int16 Set_Autofit_Matrix_gain_ceiling(Int16 ceiling);

        /// <summary>
        /// Takes the same Datversion and ManID pair as AutoFit.
        /// </summary>
        [DllImport(DLL_NAME, EntryPoint = "SetToTest")]
        internal static extern Int16 SetToTest(Int16 Datversion, Int16 ManID);

        /// <summary>
        /// Both codes are Int16, so only values from -32768 to 32767 can be passed, even though
        /// TParameters_Custom holds PassCode as a UInt32.
        /// </summary>
        [DllImport(DLL_NAME, EntryPoint = "Set_PassCode")]
        internal static extern Int16 Set_PassCode(Int16 Passcode, Int16 NewPasscode);

        [DllImport(DLL_NAME, EntryPoint = "SetProgram")]
        internal static extern Int16 SetProgram(Int16 program);

        [DllImport(DLL_NAME, EntryPoint = "haveAnyParamErrors")]
        internal static extern Int16 haveAnyParamErrors();

        /// <summary>
        /// Passes the level by value as a 32-bit float.
        /// </summary>
        [DllImport(DLL_NAME, EntryPoint = "SetRec_Saturation")]
        internal static extern Int16 SetRec_Saturation(float Sat_level);

        #endregion

        #endregion
    }
}
