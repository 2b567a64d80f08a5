/*
 * Event data naming a side, a Mem and an environment string, copied unchanged by the constructor
 * into public fields.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using JALTENIX.App.Localization;
using JALTENIX.App.Customization;
using JALTENIX.App.Types;

namespace ezFIT.Fitting.Autofit
{
    public class MouseHoverEnvironmentButtonEventArgs : EventArgs
    {
        public TSide Side;
        public int Mem;
        /// <summary>
        /// Holds the empty string when the constructor is called with only side and Mem, so
        /// handlers see a non-null value in that case.
        /// </summary>
        public string Environment;

        /// <summary>
        /// MouseHoverEnvironmentButtonEventArgs.
        /// </summary>
        /// <param name="aSide">What Side</param>
        /// <param name="aMem">Which Mem</param>
        /// <param name="anEnvironment">Which Environment</param>
        public MouseHoverEnvironmentButtonEventArgs(TSide aSide, int aMem, string anEnvironment = "")
        {
            Side = aSide;
            Mem = aMem;
            Environment = anEnvironment;
        }
    }
}
