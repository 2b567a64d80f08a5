namespace ezFIT.Tools
{
    /// <summary>
    /// Glyphs shown as the content of the small icon buttons on the fitting screen.
    /// </summary>
    public static class TGuiService
    {
        /// <summary>Information button (circled i).</summary>
        public const string FontResource_InfoSquare = "\u24D8";
        /// <summary>Opens the chart curves panel.</summary>
        public const string FontResource_ShowCurves = "\u223F";
        /// <summary>Opens the memory copy panel.</summary>
        public const string FontResource_CopyMemories = "\u29C9";
    }
}
