// Replacement for the Arc shape of Microsoft.Expression.Drawing (no package registry serves it):
// a band of ArcThickness drawn clockwise from StartAngle to EndAngle, in degrees from the top.
using System;
using System.Windows;
using System.Windows.Media;
using System.Windows.Shapes;

namespace Microsoft.Expression.Shapes
{
    public class Arc : Shape
    {
        public static readonly DependencyProperty StartAngleProperty = DependencyProperty.Register("StartAngle", typeof(double), typeof(Arc),
            new FrameworkPropertyMetadata(0.0, FrameworkPropertyMetadataOptions.AffectsRender));

        public static readonly DependencyProperty EndAngleProperty = DependencyProperty.Register("EndAngle", typeof(double), typeof(Arc),
            new FrameworkPropertyMetadata(90.0, FrameworkPropertyMetadataOptions.AffectsRender));

        public static readonly DependencyProperty ArcThicknessProperty = DependencyProperty.Register("ArcThickness", typeof(double), typeof(Arc),
            new FrameworkPropertyMetadata(0.0, FrameworkPropertyMetadataOptions.AffectsRender));

        public double StartAngle
        {
            get { return (double)GetValue(StartAngleProperty); }
            set { SetValue(StartAngleProperty, value); }
        }

        public double EndAngle
        {
            get { return (double)GetValue(EndAngleProperty); }
            set { SetValue(EndAngleProperty, value); }
        }

        public double ArcThickness
        {
            get { return (double)GetValue(ArcThicknessProperty); }
            set { SetValue(ArcThicknessProperty, value); }
        }

        protected override Geometry DefiningGeometry
        {
            get
            {
                double radius = Math.Min(RenderSize.Width, RenderSize.Height) / 2;
                double inner = Math.Max(0, radius - ArcThickness);
                double sweep = Math.Min(359.99, Math.Abs(EndAngle - StartAngle));
                if (radius <= 0 || sweep <= 0)
                    return Geometry.Empty;
                Point center = new Point(RenderSize.Width / 2, RenderSize.Height / 2);
                double start = Math.Min(StartAngle, EndAngle);
                double end = start + sweep;
                StreamGeometry band = new StreamGeometry();
                using (StreamGeometryContext context = band.Open())
                {
                    context.BeginFigure(OnCircle(center, radius, start), ArcThickness > 0, ArcThickness > 0);
                    context.ArcTo(OnCircle(center, radius, end), new Size(radius, radius), 0, sweep > 180, SweepDirection.Clockwise, true, false);
                    if (ArcThickness > 0)
                    {
                        context.LineTo(OnCircle(center, inner, end), true, false);
                        context.ArcTo(OnCircle(center, inner, start), new Size(inner, inner), 0, sweep > 180, SweepDirection.Counterclockwise, true, false);
                    }
                }
                band.Freeze();
                return band;
            }
        }

        private static Point OnCircle(Point center, double radius, double degrees)
        {
            double radians = degrees * Math.PI / 180;
            return new Point(center.X + radius * Math.Sin(radians), center.Y - radius * Math.Cos(radians));
        }
    }
}
