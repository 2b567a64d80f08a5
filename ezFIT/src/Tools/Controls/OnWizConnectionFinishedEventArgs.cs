/*
 * Carries the programming interface type chosen when the connection wizard finishes to its
 * OnFinished subscribers.
 */
using System;
using JALTENIX.App.Types;

namespace ezFIT.Tools.Controls
{
    public class OnWizConnectionFinishedEventArgs : EventArgs
    {
        public TProgInterfaceType ProgIntf;

        public OnWizConnectionFinishedEventArgs(TProgInterfaceType aProgIntf)
        {
            ProgIntf = aProgIntf;
        }
    }
}
