/*
 * Declares the managed bindings to the Ellevel Audion6 driver library, along with the parameter
 * blocks that are passed to it by reference. A driver class calls these externs and compares their
 * Int16 status with NO_ERROR. The configuration block holds settings for the whole instrument. The
 * memory block holds one Int16 per memory for each setting. TResponse carries a frequency curve,
 * both out of the library and into it. A field's position in a block is the rw_Index the fitting
 * layer uses to address it, so reordering fields changes both the native layout and which
 * parameter each index writes.
 */
using System;
using System.Runtime.InteropServices;

namespace JALTENIX.Instrument.Circuit.Ellevel.Audion6
{
    /// <summary>
    /// Holds no state; it has only constants, struct layouts and static extern declarations.
    /// </summary>
    public class TCircuit_DLL_Wrapper
    {
        /// <summary>
        /// DllImport loads this library on the first call that is made, not when the class loads.
        /// If the file is missing, that first call throws DllNotFoundException.
        /// </summary>
        private const string DLL_NAME = "Audion6.dll";

        /// <summary>
        /// Each memory array has this many elements, and the element at position n belongs to
        /// memory n, counting from 0. A write for the active memory changes only its own element,
        /// but the whole block is sent back.
        /// </summary>
        internal const ushort MAX_MEM_SUPPORTED = 5;
        /// <summary>
        /// A response curve has this many elements. The fitting layer reads them as 0 Hz upward in
        /// 125 Hz steps, so element 64 is 64 * 125 = 8000 Hz.
        /// </summary>
        internal const ushort MAX_FREQ_VALUES = 65;
        /// <summary>
        /// Declared as a const so it can be used as SizeConst in the attribute. 94 UInt16 words are
        /// 188 bytes, which makes TParameters_Custom 14 + 188 = 202 bytes.
        /// </summary>
        private const short MAX_MANF_RESERVEDWORDS = 94;

        #region Return codes

        /// <summary>
        /// Status returned by the driver calls; 0 means the call succeeded.
        /// </summary>
        internal enum TReturn_codes : short
        {
            /// <summary>
            /// The only code named here. Every other value of the Int16 returns is treated as a
            /// failure of that call.
            /// </summary>
            NO_ERROR = 0
        };

        #endregion

        #region Detect data structs

        /// <summary>
        /// Filled by Detect. It has no StructLayout, so the default sequential layout applies: ten
        /// Int16 (20 bytes), then ten UInt32 starting at a 4-aligned offset, 60 bytes in all.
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

            /// <summary>
            /// The fitting layer keeps only the low 16 bits of each of these ten words as its
            /// detected scratch memory, where the product fields are packed.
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
        };

        #endregion

        #region TParameters_Config struct

        /// <summary>
        /// Marshalled by ref to Get_config and Set_config; twenty Int16 fields in the order of the
        /// configuration settings' rw_Index (0 to 19).
        /// </summary>
        [Serializable]
        public struct TParameters_Config
        {
            /// <summary>
            /// rw_Index 0. The following fields take 1, 2 and so on in declaration order.
            /// </summary>
            public Int16 Auto_Telecoil_Enable;
            public Int16 Cal_Input;
            public Int16 Dir_Spacing;
            public Int16 Low_Battery_Warning;
            public Int16 Mic_Cal;
            /// <summary>
            /// Holds the number of programs minus one. For example, 4 gives the wearer five
            /// programs.
            /// </summary>
            public Int16 number_of_programs;
            public Int16 Output_Mode;
            public Int16 Power_On_Delay;
            public Int16 Power_On_Level;
            public Int16 Program_Beep_Enable;
            public Int16 Program_StartUp;
            public Int16 Switch_Mode;
            public Int16 Tone_Frequency;
            public Int16 Tone_Level;
            public Int16 VC_AnalogRange;
            public Int16 VC_Enable;
            public Int16 VC_Mode;
            public Int16 VC_DigitalNumSteps;
            public Int16 VC_StartUp;
            /// <summary>
            /// rw_Index 19, the last field. The block is 20 * 2 = 40 bytes.
            /// </summary>
            public Int16 VC_DigitalStepSize;
        }

        #endregion

        #region TParameters_Custom struct

        /// <summary>
        /// Seven Int16 fields (fourteen bytes) and then the reserve words, so no padding is needed.
        /// MANF_reserve must hold exactly MAX_MANF_RESERVEDWORDS elements before marshalling.
        /// </summary>
        [Serializable]
        public struct TParameters_Custom
        {
            /// <summary>
            /// The seven Int16 header fields take rw_Index 0 to 6, and MANF_reserve is index 7.
            /// </summary>
            public Int16 AlgVer_Major;
            public Int16 AlgVer_Minor;
            public Int16 LayoutVersion;
            public Int16 ManufacturerID;
            public Int16 ModelID;
            public Int16 PassCode;
            public Int16 Platform_ID;
            /// <summary>
            /// ByValArray copies the array inline into the native struct. On return the marshaller
            /// builds a new managed array of this size.
            /// </summary>
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = MAX_MANF_RESERVEDWORDS)]
            public UInt16[] MANF_reserve;
        }

        #endregion

        #region TParameters_Memory struct

        /// <summary>
        /// Pack = 1 with the single VcPosition and 53 arrays of MAX_MEM_SUPPORTED Int16 gives
        /// 2 + 53 * 5 * 2 = 532 bytes. The arrays' positions are the memory settings' rw_Index (1 to
        /// 53); VcPosition, first, is set through Set_Active_VC_Position, not by its position.
        /// Each array must be allocated with exactly five elements before a call.
        /// </summary>
        [Serializable, StructLayout(LayoutKind.Sequential, Pack = 1)]
        public struct TParameters_Memory
        {
            /// <summary>
            /// One volume-control position for the instrument, not one per memory.
            /// </summary>
            public Int16 VcPosition;
            /// <summary>
            /// rw_Index 1. With Pack = 1 the field at rw_Index n starts at byte 2 + (n - 1) * 10.
            /// For example, matrix_gain (index 42) starts at 2 + 41 * 10 = 412.
            /// </summary>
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
            /// <summary>
            /// The four groups of six channel settings (ExpTK, MPO, Ratio, TK) take rw_Index 13 to
            /// 36, in the order they are declared.
            /// </summary>
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = MAX_MEM_SUPPORTED)]
            public Int16[] C1_ExpTK;
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = MAX_MEM_SUPPORTED)]
            public Int16[] C2_ExpTK;
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = MAX_MEM_SUPPORTED)]
            public Int16[] C3_ExpTK;
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = MAX_MEM_SUPPORTED)]
            public Int16[] C4_ExpTK;
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = MAX_MEM_SUPPORTED)]
            public Int16[] C5_ExpTK;
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = MAX_MEM_SUPPORTED)]
            public Int16[] C6_ExpTK;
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
            /// <summary>
            /// Exp_Attack through preamp_gain1 take rw_Index 37 to 47.
            /// </summary>
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = MAX_MEM_SUPPORTED)]
            public Int16[] Exp_Attack;
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = MAX_MEM_SUPPORTED)]
            public Int16[] Exp_Ratio;
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = MAX_MEM_SUPPORTED)]
            public Int16[] Exp_Release;
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = MAX_MEM_SUPPORTED)]
            public Int16[] FBC_Enable;
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = MAX_MEM_SUPPORTED)]
            public Int16[] input_mux;
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = MAX_MEM_SUPPORTED)]
            public Int16[] matrix_gain;
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = MAX_MEM_SUPPORTED)]
            public Int16[] MPO_Attack;
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = MAX_MEM_SUPPORTED)]
            public Int16[] MPO_Release;
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = MAX_MEM_SUPPORTED)]
            public Int16[] Noise_Reduction;
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = MAX_MEM_SUPPORTED)]
            public Int16[] preamp_gain0;
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = MAX_MEM_SUPPORTED)]
            public Int16[] preamp_gain1;
            /// <summary>
            /// TimeConstants1 to 6 take rw_Index 48 to 53, the last fields, which ends the block at
            /// byte 2 + 53 * 10 = 532.
            /// </summary>
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = MAX_MEM_SUPPORTED)]
            public Int16[] TimeConstants1;
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = MAX_MEM_SUPPORTED)]
            public Int16[] TimeConstants2;
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = MAX_MEM_SUPPORTED)]
            public Int16[] TimeConstants3;
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = MAX_MEM_SUPPORTED)]
            public Int16[] TimeConstants4;
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = MAX_MEM_SUPPORTED)]
            public Int16[] TimeConstants5;
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = MAX_MEM_SUPPORTED)]
            public Int16[] TimeConstants6;
        }

        #endregion

        #region TResponse struct

        /// <summary>
        /// 65 floats with no padding, 260 bytes. The element array must hold exactly
        /// MAX_FREQ_VALUES entries, both for the setters and before Get_FR_array fills it.
        /// </summary>
        [StructLayout(LayoutKind.Sequential, Pack = 1)]
        public struct TResponse
        {
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = MAX_FREQ_VALUES)]
            public float[] element;
        }

        #endregion

        #region Driver Function Wrapper

        #region Main

        /// <summary>
        /// EntryPoint maps the managed name onto the native export. No CallingConvention is given,
        /// so the default Winapi convention applies, and the export must use it.
        /// </summary>
        [DllImport(DLL_NAME, EntryPoint = "InitializeDriver")]
        internal static extern Int16 Initialize();

        [DllImport(DLL_NAME, EntryPoint = "Close")]
        internal static extern Int16 Close();

        /// <summary>
        /// Takes a page number as its only argument. Read, Load and Lock each take this same single
        /// page argument.
        /// </summary>
        [DllImport(DLL_NAME, EntryPoint = "Read")]
        internal static extern Int16 Read(Int16 page);

        [DllImport(DLL_NAME, EntryPoint = "Load")]
        internal static extern Int16 Load(Int16 page);

        [DllImport(DLL_NAME, EntryPoint = "Lock")]
        internal static extern Int16 Lock(Int16 page);

        /// <summary>
        /// The library writes the detected identity into the caller's struct through the reference.
        /// </summary>
        [DllImport(DLL_NAME, EntryPoint = "Detect")]
        internal static extern Int16 Detect(ref TDetect_Data detect);

        [DllImport(DLL_NAME, EntryPoint = "TestTone")]
        internal static extern Int16 TestTone(Int16 numBeeps);

        /// <summary>
        /// Frequency, level and duration are passed through unchanged, as Int16.
        /// </summary>
        [DllImport(DLL_NAME, EntryPoint = "PlayTone")]
        internal static extern Int16 PlayTone(Int16 Freq, Int16 Level, Int16 Duration);

        /// <summary>
        /// Mode 0 turns the audio on and mode 1 mutes it.
        /// </summary>
        [DllImport(DLL_NAME, EntryPoint = "SetValidationMode")]
        internal static extern Int16 SetValidationMode(Int16 Mode);

        #endregion

        #region Get

        [DllImport(DLL_NAME, EntryPoint = "GetEEPROMData")]
        internal static extern Int16 GetEEPROMData();

        /// <summary>
        /// The current program is written through the reference. The return value is only the
        /// status.
        /// </summary>
        [DllImport(DLL_NAME, EntryPoint = "Get_active_program")]
        internal static extern Int16 Get_active_program(ref Int16 program);

        /// <summary>
        /// version selects which block version the library fills. The same struct is then passed,
        /// changed, to Set_config.
        /// </summary>
        [DllImport(DLL_NAME, EntryPoint = "Get_config")]
        internal static extern Int16 Get_config(Int16 version, ref TParameters_Config config_params);

        [DllImport(DLL_NAME, EntryPoint = "Set_config")]
        internal static extern Int16 Set_config(Int16 version, ref TParameters_Config config_params);

        /// <summary>
        /// Bound to the native Get_MDA export; a passcode is passed ahead of the version.
        /// </summary>
        [DllImport(DLL_NAME, EntryPoint = "Get_MDA")]
        internal static extern Int16 Get_Custom(Int16 passcode, Int16 version, ref TParameters_Custom custom_params);

        /// <summary>
        /// Unlike Get_Custom, the write takes no passcode, only the version and the block.
        /// </summary>
        [DllImport(DLL_NAME, EntryPoint = "Set_MDA")]
        internal static extern Int16 Set_Custom(Int16 version, ref TParameters_Custom custom_params);

        /// <summary>
        /// A single call moves the settings of all MAX_MEM_SUPPORTED memories at once, because
        /// every field is an array per memory.
        /// </summary>
        [DllImport(DLL_NAME, EntryPoint = "Get_params")]
        internal static extern Int16 Get_params(Int16 version, ref TParameters_Memory Params);

        [DllImport(DLL_NAME, EntryPoint = "Set_params")]
        internal static extern Int16 Set_params(Int16 version, ref TParameters_Memory Params);

        [DllImport(DLL_NAME, EntryPoint = "Set_interface_type")]
        internal static extern Int16 Set_interface_type(Int16 type);

        [DllImport(DLL_NAME, EntryPoint = "Set_active_program")]
        internal static extern Int16 Set_active_program(Int16 program);

        /// <summary>
        /// The library holds both ears. The fitting layer selects this instrument's channel before
        /// each read or write, so a call made without that selection would address the other ear.
        /// </summary>
        [DllImport(DLL_NAME, EntryPoint = "Set_RL_channel")]
        internal static extern Int16 Set_RL_channel(Int16 channel);

        [DllImport(DLL_NAME, EntryPoint = "Get_RL_channel")]
        internal static extern Int16 Get_RL_channel(ref Int16 channel);

        /// <summary>
        /// Fills response with the library's computed curve for the given input level.
        /// </summary>
        [DllImport(DLL_NAME, EntryPoint = "Get_FR_array")]
        internal static extern Int16 Get_FR_array(Int16 input_level, ref TResponse response);

        /// <summary>
        /// Sends a microphone model curve of MAX_FREQ_VALUES points to the library.
        /// </summary>
        [DllImport(DLL_NAME, EntryPoint = "Set_mic_response")]
        internal static extern Int16 Set_mic_response(ref TResponse mic_array);

        [DllImport(DLL_NAME, EntryPoint = "Set_rec_response")]
        internal static extern Int16 Set_rec_response(ref TResponse rec_array);

        /// <summary>
        /// Returns the status as TReturn_codes, which the caller compares with NO_ERROR.
        /// </summary>
        [DllImport(DLL_NAME, EntryPoint = "Set_Active_VC_Position")]
        internal static extern TReturn_codes Set_Active_VC_Position(Int16 position);

        /// <summary>
        /// Takes a data version and a manufacturer ID as Int16.
        /// </summary>
        [DllImport(DLL_NAME, EntryPoint = "SetToTest")]
        internal static extern Int16 SetToTest(Int16 Datversion, Int16 ManID);

        /// <summary>
        /// A separate export from Set_active_program. Both take a single Int16 program.
        /// </summary>
        [DllImport(DLL_NAME, EntryPoint = "SetProgram")]
        internal static extern Int16 SetProgram(Int16 program);

        #endregion

        #endregion
    }
}
