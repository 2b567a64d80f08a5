using System.Windows.Controls;

using JALTENIX.Patient.AudiologicalInfo;

namespace ezFIT.Products
{
    /// <summary>
    /// Defines what DisplayMode can be used when calculating expected gain.
    /// </summary>
    public enum DisplayMode
    {

        /// <summary>
        /// Simulate
        /// </summary>
        Simulate = 0,

        /// <summary>
        /// DisplaySimple
        /// </summary>
        DisplaySimple = 1,

        /// <summary>
        /// DisplayAdvanced
        /// </summary>
        DisplayAdvanced = 2

    }

    /// <summary>
    /// FullData is zero and so the default view; the explicit numbers stay fixed even if members
    /// are reordered.
    /// </summary>
    public enum TListDisplayType
    {

        /// <summary>
        /// FullData
        /// </summary>
        FullData = 0,

        /// <summary>
        /// SimpleData
        /// </summary>
        SimpleData = 1,

        /// <summary>
        /// SimulateData
        /// </summary>
        SimulateData = 2,

        /// <summary>
        /// IconsOnly
        /// </summary>
        IconsOnly = 3

    }

}
