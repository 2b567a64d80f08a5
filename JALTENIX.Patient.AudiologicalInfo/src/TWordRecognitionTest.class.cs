namespace JALTENIX.Patient.AudiologicalInfo
{
    /// <summary>
    /// A word recognition test: the percentage of words recognised, the stimulus level and the
    /// masking level (dB), per ear and binaural. Values start at 0, what an empty box stores.
    /// </summary>
    public class TWordRecognitionTest
    {
        public int RecognitionPercentageLeft { get; set; }
        public int RecognitionPercentageRight { get; set; }
        public int RecognitionPercentageBinaural { get; set; }
        public int StimulusLeft { get; set; }
        public int StimulusRight { get; set; }
        public int StimulusBinaural { get; set; }
        public int StimulusMaskLeft { get; set; }
        public int StimulusMaskRight { get; set; }
    }
}
