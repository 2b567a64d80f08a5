using System.Windows.Media;

namespace ezFIT.Tools
{
    /// <summary>
    /// Font families the screens name. The outlined JALTENIX face is not shipped, so a system
    /// face stands in and WPF falls back to it.
    /// </summary>
    public static class Fonts
    {
        public static readonly FontFamily FONT_JALTENIX_OUTLINED = new FontFamily("Segoe UI, Arial");
    }
}
