namespace JALTENIX.Instrument.Circuit.Ellevel.Audion8
{
    public partial class TAudion8
    {
        /// <summary>
        /// rw_Index of the custom parameters, in the order SetCustomParameters builds them. The
        /// chip has no custom block, so the index addresses no field.
        /// </summary>
        private enum ParamIndex
        {
            ProductStyleID, AdaptiveDirectionality, VolCtrlRange, ProdAndStyleID, TubingType, BrandID,
            HasBuiltInDirectionalMic, HasBuiltInExternalVC, HasBuiltInDigitalVC, HasBuiltInTelecoil, HasBuiltInAutoTelecoil,
            MemoryAccessType, TubingLength, DomeSize, VentSize, EnvCategory1, EnvCategory2, EnvCategory3, EnvCategory4,
            MemoryButton, MaxMemories, PrescriptionType, SoftTouch
        }

        /// <summary>
        /// The block version the library's Get_/Set_ calls take.
        /// </summary>
        private enum TMemID
        {
            Mem_1 = 1
        }
    }
}
