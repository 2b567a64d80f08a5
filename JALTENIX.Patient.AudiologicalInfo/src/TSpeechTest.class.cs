namespace JALTENIX.Patient.AudiologicalInfo
{
    /// <summary>
    /// One speech test (SRT, MCL, UCL or a speech optimizer setting) in dB, per ear and binaural.
    /// Every value starts as NotTested (-11), which the reports print as an empty cell.
    /// </summary>
    public class TSpeechTest
    {
        public int Left { get; set; } = -11;
        public int Right { get; set; } = -11;
        public int Binaural { get; set; } = -11;
        public int MaskLeft { get; set; } = -11;
        public int MaskRight { get; set; } = -11;
    }
}
