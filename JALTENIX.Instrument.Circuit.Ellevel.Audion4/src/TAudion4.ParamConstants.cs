using System;

namespace JALTENIX.Instrument.Circuit.Ellevel.Audion4
{
    public partial class TAudion4
    {
        /// <summary>
        /// rw_Index of the next configuration parameter SetConfigParameters builds: the position of
        /// its field in TParameters_Config.
        /// </summary>
        private ushort m_ParamIndex = 0;

        /// <summary>
        /// The block version the library's Get_/Set_ calls of the configuration, custom and memory
        /// blocks take.
        /// </summary>
        private static class TEllevel_ProgInterfaceSide
        {
            internal const Int16 Left = 1;
        }

        /// <summary>
        /// The passcode Get_MDA takes to read the custom block's mapped area.
        /// </summary>
        private static class TEllevel_EEMemoryBank
        {
            internal const Int16 MappedArea1 = 0;
        }

        /// <summary>
        /// Raw bounds of the on/off parameters.
        /// </summary>
        private static class TBoolLst
        {
            internal const ushort OFF = 0;
            internal const ushort ON = 1;
        }

        /// <summary>
        /// Raw bounds of the matrix gain, 0 to 47 dB in 1 dB steps.
        /// </summary>
        private static class TMatrixGainLst
        {
            internal const ushort GAIN_0_DB = 0;
            internal const ushort GAIN_47_DB = 47;
        }
    }
}
