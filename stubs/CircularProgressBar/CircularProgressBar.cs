// Replacement for the outside CircularProgressBar control (no package registry serves it): only
// what BrowserCleener uses, a ring whose filled part follows Value (0-100), drawn in BarColor.
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;

namespace CircularProgressBar
{
    public class CircularProgressBar : Control
    {
        public static readonly DependencyProperty ValueProperty = DependencyProperty.Register("Value", typeof(double), typeof(CircularProgressBar),
            new FrameworkPropertyMetadata(0.0, FrameworkPropertyMetadataOptions.AffectsRender, null, CoerceValue));

        public static readonly DependencyProperty BarColorProperty = DependencyProperty.Register("BarColor", typeof(Brush), typeof(CircularProgressBar),
            new FrameworkPropertyMetadata(Brushes.SteelBlue, FrameworkPropertyMetadataOptions.AffectsRender));

        public double Value
        {
            get { return (double)GetValue(ValueProperty); }
            set { SetValue(ValueProperty, value); }
        }

        public Brush BarColor
        {
            get { return (Brush)GetValue(BarColorProperty); }
            set { SetValue(BarColorProperty, value); }
        }

        private static object CoerceValue(DependencyObject d, object value)
        {
            return Math.Max(0.0, Math.Min(100.0, (double)value));
        }

        protected override void OnRender(DrawingContext drawingContext)
        {
            double thickness = Math.Max(1.0, Math.Min(ActualWidth, ActualHeight) / 10);
            double radius = Math.Min(ActualWidth, ActualHeight) / 2 - thickness / 2;
            if (radius <= 0)
                return;
            Point center = new Point(ActualWidth / 2, ActualHeight / 2);
            drawingContext.DrawEllipse(null, new Pen(Brushes.LightGray, thickness), center, radius, radius);
            if (Value >= 100)
            {
                drawingContext.DrawEllipse(null, new Pen(BarColor, thickness), center, radius, radius);
            }
            else if (Value > 0)
            {
                double angle = Value / 100 * 2 * Math.PI;
                Point start = new Point(center.X, center.Y - radius);
                Point end = new Point(center.X + radius * Math.Sin(angle), center.Y - radius * Math.Cos(angle));
                StreamGeometry ring = new StreamGeometry();
                using (StreamGeometryContext context = ring.Open())
                {
                    context.BeginFigure(start, false, false);
                    context.ArcTo(end, new Size(radius, radius), 0, Value > 50, SweepDirection.Clockwise, true, false);
                }
                drawingContext.DrawGeometry(null, new Pen(BarColor, thickness), ring);
            }
        }
    }
}
