using JALTENIX.App.Types;

namespace JALTENIX.App.Tools.ProgrammerUtils
{
    /// <summary>
    /// What was found of one programming interface.
    /// </summary>
    public class ProgrammerState
    {
        public ProgrammerState(TProgInterfaceType aProgInterfaceType)
        {
            ProgInterfaceType = aProgInterfaceType;
        }

        public TProgInterfaceType ProgInterfaceType { get; private set; }

        /// <summary>
        /// True when the box answered.
        /// </summary>
        public bool Connected { get; set; }

        /// <summary>
        /// The box's hardware version (HiPro: 2 for HiPro 2), 0 when unknown.
        /// </summary>
        public int Version { get; set; }

        /// <summary>
        /// The COM port number the box was found on, 0 when none.
        /// </summary>
        public int COMPort { get; set; }
    }
}
