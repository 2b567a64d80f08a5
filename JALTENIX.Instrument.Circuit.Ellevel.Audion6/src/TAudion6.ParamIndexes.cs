namespace JALTENIX.Instrument.Circuit.Ellevel.Audion6
{
    public partial class TAudion6
    {
        /// <summary>
        /// Positions in TProductStyleInfo.m_StyleIDs: Product is the product style.
        /// </summary>
        private enum eStyleIDIdx
        {
            Product
        }

        /// <summary>
        /// rw_Index of the dome size (receiver tip) custom parameter, as SetCustomParameters builds
        /// it.
        /// </summary>
        private enum ParamIndex_DomeSize
        {
            Domes = 21
        }

        /// <summary>
        /// rw_Index of the vent size custom parameter, as SetCustomParameters builds it.
        /// </summary>
        private enum ParamIndex_Vent
        {
            Sizes = 22
        }

        /// <summary>
        /// Positions in the receiver tip list.
        /// </summary>
        private enum DomeSize
        {
            Regular
        }
    }
}
