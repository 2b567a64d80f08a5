using System;
using System.IO;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Markup;
using System.Windows.Media;
using System.Windows.Media.Imaging;
using System.Windows.Resources;

using System.Printing.IndexedProperties;
using System.Printing;
using System.Windows.Xps;
using System.Windows.Xps.Serialization;
using System.Windows.Documents.Serialization;

namespace JALTENIX.App.Tools
{
    public class TGraphics
    {
        /// <summary>
        /// Export any graphics as a PNG image to the clipboard
        /// </summary>
        public static void ExportToPng(Canvas surface)
        {
            // - save current canvas transform
            var transform = surface.LayoutTransform;
            // - get size of canvas
            var size = new Size(surface.ActualWidth, surface.ActualHeight);
            // - reset transform
            surface.LayoutTransform = null;

            // - recall canvas size and render
            surface.Measure(size);
            // Measuring and arranging at the on-screen size with the transform removed renders the
            // content unscaled. At 96 dpi the bitmap has one pixel per device-independent unit.
            surface.Arrange(new Rect(size));

            // Fractional sizes are truncated, so a width of 100.7 gives a 100-pixel bitmap.
            var renderBitmap = new RenderTargetBitmap((int)size.Width, (int)size.Height, 96, 96, PixelFormats.Pbgra32);
            renderBitmap.Render(surface);
            surface.LayoutTransform = transform;

            PngBitmapEncoder pngImage = new PngBitmapEncoder();
            pngImage.Frames.Add(BitmapFrame.Create(renderBitmap));

            MemoryStream ms = new MemoryStream();
            pngImage.Save(ms);

            // The PNG round trip produces a System.Drawing image, which is the type the Windows
            // Forms clipboard takes.
            System.Drawing.Image imgTemp = System.Drawing.Image.FromStream(ms);
            System.Windows.Forms.Clipboard.SetImage(imgTemp);
        }

        /// <summary>
        /// Export any control as a PNG image to the clipboard
        /// </summary>
        public static void ExportToPng(FrameworkElement surface)
        {
            // - save current canvas transform
            var transform = surface.LayoutTransform;
            // - get size of canvas
            var size = new Size(surface.ActualWidth, surface.ActualHeight);
            // - reset transform
            surface.LayoutTransform = null;

            // - recall canvas size and render
            surface.Measure(size);
            // Same layout pass as the Canvas overload, for any element.
            surface.Arrange(new Rect(size));

            var renderBitmap = new RenderTargetBitmap((int)size.Width, (int)size.Height, 96, 96, PixelFormats.Pbgra32);
            renderBitmap.Render(surface);
            surface.LayoutTransform = transform;

            PngBitmapEncoder pngImage = new PngBitmapEncoder();
            pngImage.Frames.Add(BitmapFrame.Create(renderBitmap));

            MemoryStream ms = new MemoryStream();
            pngImage.Save(ms);

            System.Drawing.Image imgTemp = System.Drawing.Image.FromStream(ms);
            System.Windows.Forms.Clipboard.SetImage(imgTemp);
        }

        /// <summary>
        /// Export to clipboard in Any of the Drawing Canvas
        /// </summary>
        public static void ExportToClipboard(Canvas surface)
        {
            // - save current canvas transform
            var transform = surface.LayoutTransform;
            // - reset transform
            surface.LayoutTransform = null;
            // - recall canvas size and render
            var size = new Size(surface.Width, surface.Height);
            // This uses the declared Width and Height rather than the laid-out size, so both must
            // be set on the canvas.
            surface.Measure(size);
            surface.Arrange(new Rect(size));

            var renderBitmap = new RenderTargetBitmap((int)(size.Width), (int)(size.Height), 96, 96, PixelFormats.Pbgra32);
            renderBitmap.Render(surface);
            surface.LayoutTransform = transform;

            PngBitmapEncoder pngImage = new PngBitmapEncoder();
            pngImage.Frames.Add(BitmapFrame.Create(renderBitmap));

            MemoryStream ms = new MemoryStream();
            pngImage.Save(ms);

            System.Windows.Forms.IDataObject data = new System.Windows.Forms.DataObject();
            // The PNG stream is stored under the format name "PNG". autoConvert is off, so no
            // other formats are offered.
            data.SetData("PNG", false, ms);

            System.Windows.Forms.Clipboard.Clear();
            // Passing false keeps the data on the clipboard only while this application runs.
            System.Windows.Forms.Clipboard.SetDataObject(data, false);
        }

        /// <summary>
        /// Primary route for export to clipboard
        /// </summary>
        public static void ExportToClipboard(ImageSource anImageSource)
        {
            // Only a BitmapSource passes through; any other ImageSource becomes null here.
            BitmapSource bitmap = anImageSource as BitmapSource;// create the destination bmp image
            System.Windows.Clipboard.SetImage(bitmap);        // then export to clipboard
        }

        public static void ExportFromClipboard(string anOutputFilename)
        {
            // This returns null when the clipboard holds no image, and BitmapFrame.Create then
            // fails.
            BitmapSource bmp = System.Windows.Clipboard.GetImage();

            BitmapEncoder enc = new PngBitmapEncoder();
            enc.Frames.Add(BitmapFrame.Create(bmp));
            // FileMode.Create overwrites an existing file.
            using (FileStream Stream = new FileStream(anOutputFilename, FileMode.Create))
            {
                enc.Save(Stream);
            }   
        }

        /// <summary>
        /// Load file to clipboard
        /// </summary>
        public static void LoadFileToClipboard( string aFileName)
        {
            using (System.Drawing.Image imgTemp = System.Drawing.Image.FromFile(aFileName))
            {
                System.Windows.Forms.Clipboard.SetImage(imgTemp);
            }
        }

        /// <summary>
        /// Update an icon image based on a path
        /// </summary>
        public static void UpdateIcon( System.Windows.Controls.Image dstImage, string srcImgPath )
        {
            UpdateImage(dstImage, srcImgPath);
        }

        /// <summary>
        /// Update an image based a path
        /// </summary>
        public static void UpdateImage( System.Windows.Controls.Image dstImage, string srcImgPath )
        {
            // RelativeOrAbsolute accepts relative or pack resource paths as well as absolute file
            // paths.
            Uri resourceUri = new Uri(srcImgPath, UriKind.RelativeOrAbsolute);
            BitmapImage bmpTemp = new BitmapImage(resourceUri);
            
            dstImage.Source = bmpTemp;
        }

        /// <summary>
        /// Send any visual control to printer
        /// </summary>
        /// <param name="aVisualControl">Visual control returns include UI elements like Flow Document as well</param>
        /// <param name="aDescription">a description (or title) for the printer's work queue</param>
        public static void PrintVisualControl(System.Windows.Controls.Control aVisualControl, string aDescription)
        {
            var pd = new PrintDialog();

            // - open the printing dialog so the user can select a printer to print
            if (pd.ShowDialog() == true)
            {
                // - get the actual printer capabilites so that the image adjusts to the selected printer
                PrintCapabilities capabilities = pd.PrintQueue.GetPrintCapabilities(pd.PrintTicket);

                // - get the scale of the print wrt to screen of BodyCanvas and rescale to fit within printable area on paper
                double scale = Math.Min(capabilities.PageImageableArea.ExtentWidth / aVisualControl.ActualWidth,
                               capabilities.PageImageableArea.ExtentHeight / aVisualControl.ActualHeight);

                // - adjust current control by lay out transform to adjust to the selected printer
                aVisualControl.LayoutTransform = new System.Windows.Media.ScaleTransform(scale, scale);

                // - now apply to the control for measurement and rendering
                var size = new Size(capabilities.PageImageableArea.ExtentWidth, capabilities.PageImageableArea.ExtentHeight);
                // The scale is the smaller of the two ratios, so the whole control fits and keeps
                // its aspect. For example, a 1400 x 950 control on a 700 x 950 area gets 0.5.
                aVisualControl.Measure(size);
                // Arranging at the imageable origin offsets the output past the printer's
                // unprintable margin.
                aVisualControl.Arrange(new Rect(new Point(capabilities.PageImageableArea.OriginWidth, capabilities.PageImageableArea.OriginHeight), size));

                // - induce a print
                pd.PrintVisual(aVisualControl, aDescription);

                // - reset the layout transform...otherwise it looks strange on the screen
                aVisualControl.LayoutTransform = new System.Windows.Media.ScaleTransform(1,1);
            }
        }

        /// <summary>
        /// Apply zoom using scale transform
        /// </summary>
        public static void ZoomVisualControl( System.Windows.Controls.Control aVisualControl, double ZoomScaleX, double ZoomScaleY )
        {
            // This replaces any existing LayoutTransform; 1,1 shows the control at normal size.
            aVisualControl.LayoutTransform = new System.Windows.Media.ScaleTransform(ZoomScaleX, ZoomScaleY);
        }

        /// <summary>
        /// Create an image source
        /// </summary>
        public static System.Windows.Controls.Image CreateImageFromPath(String path)
        {
            System.Windows.Controls.Image imagex = new System.Windows.Controls.Image();
            imagex.Source = LoadResource<ImageSource>(path);

            // The size comes from the decoded source in device-independent units. If the path is
            // neither an image nor XAML, Source stays null and this line throws.
            imagex.Width = imagex.Source.Width;
            imagex.Height = imagex.Source.Height;

            return imagex;
        }

        /// <summary>
        /// Load any image resource
        /// </summary>
        public static T LoadResource<T>(String path)
        {
            T returnValue = default(T);
            StreamResourceInfo info = Application.GetResourceStream(new Uri(path, UriKind.RelativeOrAbsolute));
            // XAML resources are parsed and cast straight to T, so the XAML root must be of type
            // T.
            if (info.ContentType == "application/xaml+xml")
            {
                returnValue = (T)XamlReader.Load(info.Stream);
            }
            else if (info.ContentType.IndexOf("image") >= 0)
            {
                // Any content type containing "image", such as image/png, is decoded as a bitmap.
                BitmapImage imageTemp = new BitmapImage();
                imageTemp.BeginInit();
                imageTemp.CacheOption = BitmapCacheOption.OnLoad;
                imageTemp.StreamSource = info.Stream;
                imageTemp.EndInit();

                // Only ImageSource and Image are produced; for any other T the default value is
                // returned.
                if (typeof(T) == typeof(ImageSource))
                {
                    returnValue = (T)(object)imageTemp;
                }
                else if (typeof(T) == typeof(System.Windows.Controls.Image))
                {
                    System.Windows.Controls.Image imagex = new System.Windows.Controls.Image();
                    imagex.Source = imageTemp;
                    returnValue = (T)(object)imagex;
                }
            }
            info.Stream.Close();
            info.Stream.Dispose();

            return returnValue;
        }
    }
}
