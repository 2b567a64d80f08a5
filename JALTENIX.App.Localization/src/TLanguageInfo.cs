namespace JALTENIX.App.Localization
{
    /// <summary>
    /// One supported language: its name in that language, its English name and its culture code.
    /// </summary>
    public class TLanguageInfo
    {
        public string LanguageNative { get; set; }
        public string LanguageEnglish { get; set; }
        public string LanguageCode { get; set; }
    }
}
