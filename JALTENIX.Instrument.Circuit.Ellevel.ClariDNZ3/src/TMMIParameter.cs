using JALTENIX.Instrument.Circuit;

namespace JALTENIX.Instrument.Circuit.Ellevel.ClariDNZ3
{
    /// <summary>
    /// The items of a combined parameter ("Ratio", "TK", "EQ"): a parameter's ParameterItems taken
    /// as one, to which the driver adds the parameters the combined one sets together.
    /// </summary>
    internal class TMMIParameter
    {
        private readonly TParameterList m_Items;

        private TMMIParameter(TParameterList a_Items)
        {
            m_Items = a_Items;
        }

        public static explicit operator TMMIParameter(TParameterList a_Items)
        {
            return new TMMIParameter(a_Items);
        }

        public void Add(TParameter a_Parameter)
        {
            m_Items.Add(a_Parameter);
        }
    }
}
