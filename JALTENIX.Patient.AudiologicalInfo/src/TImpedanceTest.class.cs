namespace JALTENIX.Patient.AudiologicalInfo
{
    /// <summary>
    /// The middle ear assessment: acoustic reflex thresholds and tympanograms, each array indexed
    /// by TSide (0 left, 1 right). The database has no columns for it, so it lives in memory only.
    /// </summary>
    public class TImpedanceTest
    {
        public TAudiogram[] ContralateralAcousticReflexes { get; } = { new TAudiogram(), new TAudiogram() };
        public TAudiogram[] IpsilateralAcousticReflexes { get; } = { new TAudiogram(), new TAudiogram() };
        public TTympanometry[] Tympanometry { get; } = { new TTympanometry(), new TTympanometry() };
        public string Notes { get; set; } = "";
    }
}
