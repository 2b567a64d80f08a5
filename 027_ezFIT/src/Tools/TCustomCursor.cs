using System;
using System.IO;
using System.Windows;
using System.Windows.Input;
using System.Windows.Media;
using System.Windows.Media.Imaging;

namespace ezFIT.Tools
{
    /// <summary>
    /// Makes a mouse cursor that shows a picture of a UI element, used while it is dragged.
    /// </summary>
    public static class TCustomCursor
    {
        /// <summary>
        /// Renders the element as it is on screen into a PNG and wraps it in a one-image .cur
        /// stream with the given hot spot (in pixels from the image's top left).
        /// </summary>
        public static Cursor ConvertToCursor(FrameworkElement anElement, Point aHotSpot)
        {
            int width = Math.Max(1, Math.Min(255, (int)anElement.ActualWidth));
            int height = Math.Max(1, Math.Min(255, (int)anElement.ActualHeight));
            RenderTargetBitmap bitmap = new RenderTargetBitmap(width, height, 96, 96, PixelFormats.Pbgra32);
            bitmap.Render(anElement);

            PngBitmapEncoder encoder = new PngBitmapEncoder();
            encoder.Frames.Add(BitmapFrame.Create(bitmap));
            byte[] png;
            using (MemoryStream pngStream = new MemoryStream())
            {
                encoder.Save(pngStream);
                png = pngStream.ToArray();
            }

            MemoryStream cursorStream = new MemoryStream();
            BinaryWriter writer = new BinaryWriter(cursorStream);
            // ICONDIR: reserved, type 2 (cursor), one image.
            writer.Write((short)0);
            writer.Write((short)2);
            writer.Write((short)1);
            // ICONDIRENTRY: size, no palette, hot spot, data length and offset (6 + 16 bytes).
            writer.Write((byte)width);
            writer.Write((byte)height);
            writer.Write((byte)0);
            writer.Write((byte)0);
            writer.Write((short)aHotSpot.X);
            writer.Write((short)aHotSpot.Y);
            writer.Write(png.Length);
            writer.Write(22);
            writer.Write(png);
            writer.Flush();
            cursorStream.Seek(0, SeekOrigin.Begin);
            return new Cursor(cursorStream);
        }
    }
}
