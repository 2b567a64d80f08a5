using System;
using System.Diagnostics;
using System.IO;

namespace JALTENIX.App.Tools
{
    /// <summary>
    /// A simple HTML report: a title and an HTML body fragment written to one file.
    /// </summary>
    public class TReport
    {
        private string m_FileName = string.Empty;

        public string FontType { get; set; } = "Arial";
        public int FontSize { get; set; } = 10;
        public string FontSizeUnit { get; set; } = "pt";
        public string FontColor { get; set; } = "black";

        /// <summary>
        /// Shown as the page title and as the heading above Data.
        /// </summary>
        public string Title { get; set; } = string.Empty;

        /// <summary>
        /// HTML fragment written as the page body, as it is.
        /// </summary>
        public string Data { get; set; } = string.Empty;

        /// <summary>
        /// The font settings as a CSS style text, for example "font-family:Arial; font-size:10pt; color:black".
        /// </summary>
        public string GetFontStyle()
        {
            return string.Format("font-family:{0}; font-size:{1}{2}; color:{3}", FontType, FontSize, FontSizeUnit, FontColor);
        }

        /// <summary>
        /// Writes the page to Filename, replacing any existing file, and keeps the name for Open.
        /// </summary>
        public void Generate(string Filename)
        {
            string lHtml = string.Format("<html>{0}<head><title>{1}</title></head>{0}<body style='{2}'>{0}<h1>{1}</h1>{0}{3}</body>{0}</html>",
                                         Environment.NewLine, Title, GetFontStyle(), Data);
            File.WriteAllText(Filename, lHtml);
            m_FileName = Filename;
        }

        /// <summary>
        /// Opens the last generated file with the program registered for it.
        /// </summary>
        public void Open()
        {
            Process.Start(m_FileName);
        }
    }
}
