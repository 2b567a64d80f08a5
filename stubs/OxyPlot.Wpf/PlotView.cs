// Stand-in for OxyPlot.Wpf.PlotView of OxyPlot.Wpf (not served here): a plain WPF Control holding
// the PlotModel and the controller that its caller binds to it. It does not draw the model (that
// is the real library's renderer); it shows only its background and border. SaveBitmap writes
// what the control shows, scaled to the size asked, on the given background.
using System.IO;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using System.Windows.Media.Imaging;

namespace OxyPlot.Wpf
{
    /// <summary>
    /// A view of a <see cref="PlotModel"/>.
    /// </summary>
    public class PlotView : Control
    {
        /// <summary>
        /// The default template: a border showing the control's background, border brush and
        /// thickness.
        /// </summary>
        static PlotView()
        {
            FrameworkElementFactory border = new FrameworkElementFactory(typeof(Border));
            border.SetValue(Border.BackgroundProperty, new TemplateBindingExtension(BackgroundProperty));
            border.SetValue(Border.BorderBrushProperty, new TemplateBindingExtension(BorderBrushProperty));
            border.SetValue(Border.BorderThicknessProperty, new TemplateBindingExtension(BorderThicknessProperty));
            TemplateProperty.OverrideMetadata(typeof(PlotView), new FrameworkPropertyMetadata(new ControlTemplate(typeof(PlotView)) { VisualTree = border }));
        }

        public static readonly DependencyProperty ModelProperty = DependencyProperty.Register("Model", typeof(PlotModel), typeof(PlotView), new PropertyMetadata(null));

        public static readonly DependencyProperty ControllerProperty = DependencyProperty.Register("Controller", typeof(IPlotController), typeof(PlotView), new PropertyMetadata(null));

        /// <summary>
        /// The plot model shown.
        /// </summary>
        public PlotModel Model
        {
            get { return (PlotModel)GetValue(ModelProperty); }
            set { SetValue(ModelProperty, value); }
        }

        /// <summary>
        /// The controller of the mouse and key bindings.
        /// </summary>
        public IPlotController Controller
        {
            get { return (IPlotController)GetValue(ControllerProperty); }
            set { SetValue(ControllerProperty, value); }
        }

        /// <summary>
        /// Saves the view as a bitmap of the given size: BMP for a .bmp file name, PNG otherwise.
        /// </summary>
        public void SaveBitmap(string fileName, int width, int height, OxyColor background)
        {
            DrawingVisual visual = new DrawingVisual();
            using (DrawingContext context = visual.RenderOpen())
            {
                Rect area = new Rect(0, 0, width, height);
                context.DrawRectangle(new SolidColorBrush(Color.FromArgb(background.A, background.R, background.G, background.B)), null, area);
                context.DrawRectangle(new VisualBrush(this) { Stretch = Stretch.Uniform }, null, area);
            }

            RenderTargetBitmap bitmap = new RenderTargetBitmap(width, height, 96, 96, PixelFormats.Pbgra32);
            bitmap.Render(visual);
            BitmapEncoder encoder = Path.GetExtension(fileName).ToLower() == ".bmp" ? (BitmapEncoder)new BmpBitmapEncoder() : new PngBitmapEncoder();
            encoder.Frames.Add(BitmapFrame.Create(bitmap));
            using (FileStream stream = File.Create(fileName))
            {
                encoder.Save(stream);
            }
        }
    }
}
