using JALTENIX.App.Types;

namespace JALTENIX.Fitting
{
    /// <summary>
    /// The programming interface the instruments are reached through, and how far it got.
    /// </summary>
    public class TProgInterface
    {
        public TProgInterfaceType Type { get; set; }

        public TProgInterfaceState State { get; set; }
    }
}
