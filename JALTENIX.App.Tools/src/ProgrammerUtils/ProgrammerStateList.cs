using System;
using System.Collections.Generic;
using JALTENIX.App.Types;

namespace JALTENIX.App.Tools.ProgrammerUtils
{
    /// <summary>
    /// The state of the programming interfaces, looked up by interface type. The boxes' drivers
    /// are not reachable from this assembly, so every interface is reported as not connected
    /// until a driver sets its state.
    /// </summary>
    public class ProgrammerStateList
    {
        private readonly Dictionary<TProgInterfaceType, ProgrammerState> _States = new Dictionary<TProgInterfaceType, ProgrammerState>();

        /// <summary>
        /// aWindowHandle is the window that a driver would report to; aProgInterfaceType is the
        /// interface selected.
        /// </summary>
        public ProgrammerStateList(IntPtr aWindowHandle, TProgInterfaceType aProgInterfaceType)
        {
            _States[aProgInterfaceType] = new ProgrammerState(aProgInterfaceType);
        }

        /// <summary>
        /// The state of the interface; an interface not yet listed is added as not connected.
        /// </summary>
        public ProgrammerState this[TProgInterfaceType aProgInterfaceType]
        {
            get
            {
                ProgrammerState state;
                if (!_States.TryGetValue(aProgInterfaceType, out state))
                {
                    state = new ProgrammerState(aProgInterfaceType);
                    _States[aProgInterfaceType] = state;
                }
                return state;
            }
        }
    }
}
