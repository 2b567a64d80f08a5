// Stand-in for the brushes and colours of WPF's PresentationCore (System.Windows.Media), not on
// Mono: plain objects that hold their colour or gradient and draw nothing.
using System.Collections.Generic;
using System.Reflection;

[assembly: AssemblyVersion("4.0.0.0")]

namespace System.Windows.Media
{
    public struct Color
    {
        public byte A, R, G, B;

        public static Color FromRgb(byte r, byte g, byte b) { return new Color { A = 255, R = r, G = g, B = b }; }
    }

    public static class Colors
    {
        public static Color Crimson { get { return Color.FromRgb(0xDC, 0x14, 0x3C); } }
        public static Color SteelBlue { get { return Color.FromRgb(0x46, 0x82, 0xB4); } }
    }

    public abstract class Brush { }

    public sealed class SolidColorBrush : Brush
    {
        public SolidColorBrush(Color color) { Color = color; }

        public Color Color { get; private set; }
    }

    public static class Brushes
    {
        /// <summary>
        /// Transparent has all four channels 0 in this stub, while WPF's Transparent is #00FFFFFF
        /// (zero alpha, white RGB).
        /// </summary>
        private static readonly SolidColorBrush s_Transparent = new SolidColorBrush(new Color());
        private static readonly SolidColorBrush s_SteelBlue = new SolidColorBrush(Colors.SteelBlue);
        private static readonly SolidColorBrush s_Crimson = new SolidColorBrush(Colors.Crimson);

        public static SolidColorBrush Transparent { get { return s_Transparent; } }
        public static SolidColorBrush SteelBlue { get { return s_SteelBlue; } }
        public static SolidColorBrush Crimson { get { return s_Crimson; } }
    }

    public sealed class GradientStop
    {
        public GradientStop(Color color, double offset) { Color = color; Offset = offset; }

        public Color Color { get; private set; }
        public double Offset { get; private set; }
    }

    public sealed class GradientStopCollection : List<GradientStop>
    {
        public new void Add(GradientStop value) { base.Add(value); }
    }

    public abstract class GradientBrush : Brush
    {
        private readonly GradientStopCollection m_GradientStops = new GradientStopCollection();

        public GradientStopCollection GradientStops { get { return m_GradientStops; } }
    }

    public sealed class LinearGradientBrush : GradientBrush
    {
        public Point StartPoint { get; set; }
        /// <summary>
        /// Both points default to (0,0) in this stub, while WPF's LinearGradientBrush defaults
        /// EndPoint to (1,1).
        /// </summary>
        public Point EndPoint { get; set; }
    }
}
