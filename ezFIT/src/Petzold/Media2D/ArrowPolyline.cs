using System.Windows;
using System.Windows.Media;
using System.Windows.Shapes;

namespace Petzold.Media2D
{
    /// <summary>
    /// A polyline through Points with an arrowhead of ArrowLength at the ends named by ArrowEnds.
    /// The arrowhead is two strokes at 45 degrees to the last segment.
    /// </summary>
    public class ArrowPolyline : Shape
    {
        public static readonly DependencyProperty PointsProperty =
            DependencyProperty.Register("Points", typeof(PointCollection), typeof(ArrowPolyline),
                new FrameworkPropertyMetadata(null, FrameworkPropertyMetadataOptions.AffectsMeasure));

        public static readonly DependencyProperty ArrowEndsProperty =
            DependencyProperty.Register("ArrowEnds", typeof(ArrowEnds), typeof(ArrowPolyline),
                new FrameworkPropertyMetadata(ArrowEnds.End, FrameworkPropertyMetadataOptions.AffectsMeasure));

        public static readonly DependencyProperty ArrowLengthProperty =
            DependencyProperty.Register("ArrowLength", typeof(double), typeof(ArrowPolyline),
                new FrameworkPropertyMetadata(12.0, FrameworkPropertyMetadataOptions.AffectsMeasure));

        /// <summary>
        /// The corners of the line; points added later redraw it.
        /// </summary>
        public PointCollection Points
        {
            get { return (PointCollection)GetValue(PointsProperty); }
            set { SetValue(PointsProperty, value); }
        }

        /// <summary>
        /// The ends that carry an arrowhead.
        /// </summary>
        public ArrowEnds ArrowEnds
        {
            get { return (ArrowEnds)GetValue(ArrowEndsProperty); }
            set { SetValue(ArrowEndsProperty, value); }
        }

        /// <summary>
        /// The length of each arrowhead stroke, in device-independent units.
        /// </summary>
        public double ArrowLength
        {
            get { return (double)GetValue(ArrowLengthProperty); }
            set { SetValue(ArrowLengthProperty, value); }
        }

        public ArrowPolyline()
        {
            Points = new PointCollection();
        }

        protected override Geometry DefiningGeometry
        {
            get
            {
                PathGeometry geometry = new PathGeometry();
                PointCollection points = Points;
                if (points == null || points.Count < 2)
                    return geometry;

                PathFigure line = new PathFigure { StartPoint = points[0], IsFilled = false };
                for (int i = 1; i < points.Count; i++)
                    line.Segments.Add(new LineSegment(points[i], true));
                geometry.Figures.Add(line);

                if ((ArrowEnds & ArrowEnds.Start) == ArrowEnds.Start)
                    geometry.Figures.Add(CreateArrowhead(points[1], points[0]));
                if ((ArrowEnds & ArrowEnds.End) == ArrowEnds.End)
                    geometry.Figures.Add(CreateArrowhead(points[points.Count - 2], points[points.Count - 1]));

                return geometry;
            }
        }

        /// <summary>
        /// The arrowhead at aTip of the segment coming from aFrom.
        /// </summary>
        private PathFigure CreateArrowhead(Point aFrom, Point aTip)
        {
            Vector back = aFrom - aTip;
            if (back.Length > 0)
                back.Normalize();
            back *= ArrowLength;

            Matrix rotation = Matrix.Identity;
            rotation.Rotate(45);
            Vector side1 = rotation.Transform(back);
            rotation.Rotate(-90);
            Vector side2 = rotation.Transform(back);

            PathFigure arrowhead = new PathFigure { StartPoint = aTip + side1, IsFilled = false };
            arrowhead.Segments.Add(new LineSegment(aTip, true));
            arrowhead.Segments.Add(new LineSegment(aTip + side2, true));
            return arrowhead;
        }
    }
}
