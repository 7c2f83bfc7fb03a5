// Stand-in for Microsoft's chart control (System.Windows.Forms.DataVisualization.Charting): a plain
// renderer that keeps the chart's state and draws it with System.Drawing. See the README.
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Imaging;
using System.IO;

namespace System.Windows.Forms.DataVisualization.Charting
{
    public class Chart : Control, ISupportInitialize
    {
        private static readonly Font DefaultLabelFont = new Font(FontFamily.GenericSansSerif, 8f);
        private readonly ToolTip toolTip = new ToolTip();
        private string shownToolTip = "";

        public Chart()
        {
            BackColor = Color.White;
            SetStyle(ControlStyles.UserPaint | ControlStyles.AllPaintingInWmPaint
                | ControlStyles.OptimizedDoubleBuffer | ControlStyles.ResizeRedraw, true);
        }

        public ChartAreaCollection ChartAreas { get; } = new ChartAreaCollection();
        public LegendCollection Legends { get; } = new LegendCollection();
        public SeriesCollection Series { get; } = new SeriesCollection();
        public TitleCollection Titles { get; } = new TitleCollection();
        public BorderSkin BorderSkin { get; } = new BorderSkin();
        /// <summary>
        /// Outside this assembly these four can only be set, not read, unlike the real control,
        /// whose properties have public getters. BorderlineDashStyle is ignored, so the border is
        /// always solid. SuppressExceptions and BorderSkin are never read by the drawing here.
        /// </summary>
        public Color BorderlineColor { internal get; set; }
        public ChartDashStyle BorderlineDashStyle { internal get; set; }
        public int BorderlineWidth { internal get; set; }
        public bool SuppressExceptions { internal get; set; }

        /// <summary>Raised when the mouse moves over the chart; a handler may set the tooltip text.</summary>
        public event EventHandler<ToolTipEventArgs> GetToolTipText;

        void ISupportInitialize.BeginInit()
        {
        }

        void ISupportInitialize.EndInit()
        {
        }

        /// <summary>Writes the chart, drawn at its Size, to the stream as a PNG.</summary>
        public void SaveImage(Stream imageStream, ChartImageFormat format)
        {
            using (Bitmap bitmap = new Bitmap(Math.Max(1, Width), Math.Max(1, Height)))
            {
                using (Graphics g = Graphics.FromImage(bitmap))
                    Draw(g);
                // The format argument is ignored and a PNG is always written, while the real
                // control encodes the image in the format it is given.
                bitmap.Save(imageStream, ImageFormat.Png);
            }
        }

        /// <summary>The data point drawn within a few pixels of (x, y), or Nothing.</summary>
        public HitTestResult HitTest(int x, int y)
        {
            // Only data points are found here and every other spot gives Nothing, whereas the real
            // control also reports elements such as axes, titles, legends and the plotting area.
            HitTestResult result = new HitTestResult { ChartElementType = ChartElementType.Nothing };
            double best = double.MaxValue;
            foreach (ChartArea area in ChartAreas)
            {
                AreaLayout layout = new AreaLayout(this, area);
                foreach (Series series in layout.Series)
                {
                    for (int i = 0; i < series.Points.Count; i++)
                    {
                        PointF p;
                        if (!layout.TryGetPixel(series.Points[i], out p))
                            continue;
                        double distance = Math.Sqrt((p.X - x) * (p.X - x) + (p.Y - y) * (p.Y - y));
                        if (distance <= Math.Max(4, series.Points[i].MarkerSize / 2 + 2) && distance < best)
                        {
                            best = distance;
                            result = new HitTestResult
                            {
                                ChartElementType = ChartElementType.DataPoint,
                                Series = series,
                                PointIndex = i,
                                Object = series.Points[i]
                            };
                        }
                    }
                }
            }
            return result;
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            Draw(e.Graphics);
        }

        protected override void OnMouseMove(MouseEventArgs e)
        {
            base.OnMouseMove(e);
            ToolTipEventArgs args = new ToolTipEventArgs(e.X, e.Y);
            GetToolTipText?.Invoke(this, args);
            string text = args.Text;
            if (string.IsNullOrEmpty(text))
            {
                HitTestResult hit = HitTest(e.X, e.Y);
                if (hit.ChartElementType == ChartElementType.DataPoint)
                    text = ((DataPoint)hit.Object).ToolTip;
            }
            if (string.IsNullOrEmpty(text))
                text = StripLineToolTip(e.X, e.Y);
            if (text != shownToolTip)
            {
                shownToolTip = text;
                if (text.Length == 0)
                    toolTip.Hide(this);
                else
                    toolTip.Show(text, this, e.X + 12, e.Y + 18);
            }
        }

        protected override void OnMouseLeave(EventArgs e)
        {
            base.OnMouseLeave(e);
            shownToolTip = "";
            toolTip.Hide(this);
        }

        private string StripLineToolTip(int x, int y)
        {
            foreach (ChartArea area in ChartAreas)
            {
                AreaLayout layout = new AreaLayout(this, area);
                if (!layout.Plot.Contains(x, y))
                    continue;
                double value = layout.YValueAt(y);
                foreach (StripLine strip in area.AxisY.StripLines)
                    if (!string.IsNullOrEmpty(strip.ToolTip) && value >= strip.IntervalOffset && value <= strip.IntervalOffset + strip.StripWidth)
                        return strip.ToolTip;
            }
            return "";
        }

        internal ChartArea AreaOf(Series series)
        {
            if (string.IsNullOrEmpty(series.ChartArea))
                return ChartAreas.Count > 0 ? ChartAreas[0] : null;
            return ChartAreas.Find(series.ChartArea);
        }

        /// <summary>The one drawing routine, for the screen and for SaveImage.</summary>
        private void Draw(Graphics g)
        {
            g.SmoothingMode = SmoothingMode.AntiAlias;
            g.Clear(BackColor);
            foreach (ChartArea area in ChartAreas)
                DrawArea(g, new AreaLayout(this, area));
            foreach (Title title in Titles)
                DrawTitle(g, title);
            for (int i = 0; i < Legends.Count; i++)
                DrawLegend(g, Legends[i], i == 0);
            if (BorderlineWidth > 0 && !BorderlineColor.IsEmpty)
                using (Pen pen = new Pen(BorderlineColor, BorderlineWidth))
                    g.DrawRectangle(pen, BorderlineWidth / 2f, BorderlineWidth / 2f, Width - BorderlineWidth, Height - BorderlineWidth);
        }

        private void DrawArea(Graphics g, AreaLayout layout)
        {
            ChartArea area = layout.Area;
            RectangleF plot = layout.Plot;
            if (!area.BackColor.IsEmpty)
                using (Brush brush = new SolidBrush(area.BackColor))
                    g.FillRectangle(brush, plot);

            g.SetClip(plot);
            foreach (StripLine strip in area.AxisY.StripLines)
            {
                float top = layout.PixelY(strip.IntervalOffset + strip.StripWidth);
                float bottom = layout.PixelY(strip.IntervalOffset);
                using (Brush brush = new SolidBrush(strip.BackColor))
                    g.FillRectangle(brush, plot.Left, top, plot.Width, bottom - top);
            }
            g.ResetClip();

            Font yFont = area.AxisY.LabelStyle.Font ?? DefaultLabelFont;
            using (Pen grid = GridPen(area.AxisY.MajorGrid))
            using (Brush text = new SolidBrush(area.AxisY.LabelStyle.ForeColor))
            using (StringFormat right = new StringFormat { Alignment = StringAlignment.Far, LineAlignment = StringAlignment.Center })
            {
                foreach (double y in Steps(area.AxisY, layout.YMin, layout.YMax))
                {
                    float py = layout.PixelY(y);
                    g.DrawLine(grid, plot.Left, py, plot.Right, py);
                    if (area.AxisY.LabelStyle.Enabled)
                        g.DrawString(FormatValue(y, area.AxisY.LabelStyle.Format), yFont, text, plot.Left - 3, py, right);
                }
            }

            Font xFont = area.AxisX.LabelStyle.Font ?? DefaultLabelFont;
            using (Pen grid = GridPen(area.AxisX.MajorGrid))
            using (Brush text = new SolidBrush(area.AxisX.LabelStyle.ForeColor))
            using (StringFormat center = new StringFormat { Alignment = StringAlignment.Center })
            {
                List<(double From, double To, string Text)> custom = area.AxisX.CustomLabels.Labels;
                bool pointLabels = area.AxisX.LabelStyle.Enabled && custom.Count == 0;
                foreach (double x in Steps(area.AxisX, layout.XMin, layout.XMax))
                {
                    float px = layout.PixelX(x);
                    g.DrawLine(grid, px, plot.Top, px, plot.Bottom);
                    string label = pointLabels ? layout.LabelAt(x) : null;
                    if (label != null)
                        g.DrawString(label, xFont, text, px, plot.Bottom + 3, center);
                }
                if (area.AxisX.LabelStyle.Enabled)
                    foreach ((double From, double To, string Text) label in custom)
                    {
                        double middle = (label.From + label.To) / 2;
                        if (middle >= layout.XMin && middle <= layout.XMax)
                            g.DrawString(label.Text, xFont, text, layout.PixelX(middle), plot.Bottom + 3, center);
                    }
            }

            using (Pen axisX = new Pen(area.AxisX.LineColor))
            using (Pen axisY = new Pen(area.AxisY.LineColor))
            {
                g.DrawLine(axisX, plot.Left, plot.Bottom, plot.Right, plot.Bottom);
                g.DrawLine(axisY, plot.Left, plot.Top, plot.Left, plot.Bottom);
            }

            g.SetClip(plot);
            foreach (Series series in layout.Series)
            {
                // Only Line series are joined by lines; every other chart type shows just its
                // markers, unlike the real control, which draws each type in its own form, such as
                // columns, areas or pies.
                if (series.ChartType != SeriesChartType.Line)
                    continue;
                for (int i = 1; i < series.Points.Count; i++)
                {
                    DataPoint point = series.Points[i];
                    DataPoint previous = series.Points[i - 1];
                    if (point.BorderWidth <= 0 || double.IsNaN(point.YValue) || double.IsNaN(previous.YValue))
                        continue;
                    using (Pen pen = new Pen(LineColor(point), point.BorderWidth))
                        g.DrawLine(pen, layout.PixelX(previous.XValue), layout.PixelY(previous.YValue),
                            layout.PixelX(point.XValue), layout.PixelY(point.YValue));
                }
            }
            g.ResetClip();

            foreach (Series series in layout.Series)
                foreach (DataPoint point in series.Points)
                {
                    PointF p;
                    if (point.MarkerSize > 0 && layout.TryGetPixel(point, out p))
                        DrawMarker(g, point.MarkerStyle, MarkerColor(point), p, point.MarkerSize);
                }
        }

        private void DrawTitle(Graphics g, Title title)
        {
            // An auto-positioned title is laid over the top 25 pixels without the areas making
            // room for it, unlike the real control, which shrinks the areas around docked titles.
            RectangleF rect = title.Position.Auto ? new RectangleF(0, 0, Width, 25) : Percent(title.Position);
            using (Brush brush = new SolidBrush(title.ForeColor))
            using (StringFormat center = new StringFormat(StringFormatFlags.NoWrap | StringFormatFlags.NoClip)
                { Alignment = StringAlignment.Center, LineAlignment = StringAlignment.Center })
            {
                Font font = title.Font ?? DefaultLabelFont;
                if (title.TextOrientation == TextOrientation.Rotated90)
                {
                    GraphicsState state = g.Save();
                    g.TranslateTransform(rect.X + rect.Width / 2, rect.Y + rect.Height / 2);
                    g.RotateTransform(90);
                    g.DrawString(title.Text, font, brush, new RectangleF(-rect.Height / 2, -rect.Width / 2, rect.Height, rect.Width), center);
                    g.Restore(state);
                }
                else
                {
                    g.DrawString(title.Text, font, brush, rect, center);
                }
            }
        }

        /// <summary>A row of marker and text for each series shown in this legend.</summary>
        private void DrawLegend(Graphics g, Legend legend, bool isFirst)
        {
            List<Series> entries = new List<Series>();
            foreach (Series series in Series)
                if (series.IsVisibleInLegend && (string.IsNullOrEmpty(series.Legend) ? isFirst : series.Legend == legend.Name))
                    entries.Add(series);
            if (entries.Count == 0)
                return;

            // Legend Docking and Alignment are ignored: an auto-positioned legend is a strip along
            // the bottom, while in the real control a legend docks on the right by default.
            RectangleF rect = legend.Position.Auto ? new RectangleF(0, Height - 22, Width, 20) : Percent(legend.Position);
            Font font = legend.Font ?? DefaultLabelFont;
            float width = 0;
            foreach (Series series in entries)
                width += 26 + g.MeasureString(LegendText(series), font).Width + 10;
            float x = rect.X + Math.Max(0, (rect.Width - width) / 2);
            float y = rect.Y + rect.Height / 2;
            using (Brush brush = new SolidBrush(legend.ForeColor))
            using (StringFormat middle = new StringFormat { LineAlignment = StringAlignment.Center })
            {
                foreach (Series series in entries)
                {
                    if (series.ChartType == SeriesChartType.Line)
                        using (Pen pen = new Pen(LineColor(series), Math.Max(1, series.BorderWidth)))
                            g.DrawLine(pen, x, y, x + 20, y);
                    if (series.MarkerSize > 0)
                        DrawMarker(g, series.MarkerStyle, MarkerColor(series), new PointF(x + 10, y), Math.Min(series.MarkerSize, 10));
                    x += 26;
                    string text = LegendText(series);
                    g.DrawString(text, font, brush, x, y, middle);
                    x += g.MeasureString(text, font).Width + 10;
                }
            }
        }

        private static string LegendText(Series series)
        {
            return string.IsNullOrEmpty(series.LegendText) ? series.Name : series.LegendText;
        }

        private static Color LineColor(DataPointCustomProperties item)
        {
            if (!item.Color.IsEmpty)
                return item.Color;
            return item.MarkerColor.IsEmpty ? Color.Black : item.MarkerColor;
        }

        private static Color MarkerColor(DataPointCustomProperties item)
        {
            return item.MarkerColor.IsEmpty ? LineColor(item) : item.MarkerColor;
        }

        private static void DrawMarker(Graphics g, MarkerStyle style, Color color, PointF c, int size)
        {
            float r = size / 2f;
            using (Brush brush = new SolidBrush(color))
            {
                switch (style)
                {
                    case MarkerStyle.Circle:
                        g.FillEllipse(brush, c.X - r, c.Y - r, size, size);
                        break;
                    case MarkerStyle.Diamond:
                        g.FillPolygon(brush, new[] { new PointF(c.X, c.Y - r), new PointF(c.X + r, c.Y), new PointF(c.X, c.Y + r), new PointF(c.X - r, c.Y) });
                        break;
                    case MarkerStyle.Triangle:
                        g.FillPolygon(brush, new[] { new PointF(c.X, c.Y - r), new PointF(c.X + r, c.Y + r), new PointF(c.X - r, c.Y + r) });
                        break;
                    default:
                        using (Pen pen = new Pen(color, Math.Max(2, size / 4f)))
                        {
                            g.DrawLine(pen, c.X - r, c.Y, c.X + r, c.Y);
                            g.DrawLine(pen, c.X, c.Y - r, c.X, c.Y + r);
                        }
                        break;
                }
            }
        }

        private static Pen GridPen(Grid grid)
        {
            Pen pen = new Pen(grid.LineColor);
            if (grid.LineDashStyle == ChartDashStyle.Dash)
                pen.DashStyle = DashStyle.Dash;
            return pen;
        }

        private static string FormatValue(double value, string format)
        {
            return Math.Round(value, 6).ToString(string.IsNullOrEmpty(format) ? "G" : format);
        }

        /// <summary>Positions offset + k * interval that lie within [min, max].</summary>
        private static IEnumerable<double> Steps(Axis axis, double min, double max)
        {
            // Only Axis.Interval is read here; the intervals set on LabelStyle and MajorGrid are
            // ignored. With no interval set, the range is cut into five equal steps rather than
            // the rounded steps the real control picks.
            double interval = axis.Interval > 0 && !double.IsInfinity(axis.Interval) ? axis.Interval : (max - min) / 5;
            if (!(interval > 0))
                yield break;
            double k = Math.Ceiling((min - axis.IntervalOffset) / interval - 1e-9);
            for (int n = 0; n < 1000; n++, k++)
            {
                double value = axis.IntervalOffset + k * interval;
                if (value > max + interval * 1e-9)
                    yield break;
                yield return value;
            }
        }

        internal RectangleF Percent(ElementPosition position)
        {
            return new RectangleF(Width * position.X / 100, Height * position.Y / 100, Width * position.Width / 100, Height * position.Height / 100);
        }
    }

    /// <summary>Where an area lies on the chart and the value ranges of its axes.</summary>
    internal sealed class AreaLayout
    {
        internal readonly ChartArea Area;
        internal readonly List<Series> Series = new List<Series>();
        internal readonly RectangleF Plot;
        internal readonly double XMin, XMax, YMin, YMax;

        internal AreaLayout(Chart chart, ChartArea area)
        {
            Area = area;
            foreach (Series series in chart.Series)
                if (chart.AreaOf(series) == area)
                    Series.Add(series);

            RectangleF rect = area.Position.Auto ? new RectangleF(0, 0, chart.Width, chart.Height) : chart.Percent(area.Position);
            Plot = RectangleF.FromLTRB(rect.Left + 45, rect.Top + 8, rect.Right - 8, rect.Bottom - (area.AxisX.LabelStyle.Enabled ? 22 : 4));

            double xLow = double.MaxValue, xHigh = double.MinValue, yLow = double.MaxValue, yHigh = double.MinValue;
            foreach (Series series in Series)
                foreach (DataPoint point in series.Points)
                {
                    xLow = Math.Min(xLow, point.XValue);
                    xHigh = Math.Max(xHigh, point.XValue);
                    if (!double.IsNaN(point.YValue))
                    {
                        yLow = Math.Min(yLow, point.YValue);
                        yHigh = Math.Max(yHigh, point.YValue);
                    }
                }
            Range(area.AxisX.Minimum, area.AxisX.Maximum, xLow, xHigh, out XMin, out XMax);
            AxisScaleView view = area.AxisY.ScaleView;
            if (!double.IsNaN(view.ViewMinimum) && !double.IsNaN(view.ViewMaximum))
                Range(view.ViewMinimum, view.ViewMaximum, yLow, yHigh, out YMin, out YMax);
            else
                Range(area.AxisY.Minimum, area.AxisY.Maximum, yLow, yHigh, out YMin, out YMax);
        }

        /// <summary>The set bounds, else the data's; never an empty range.</summary>
        private static void Range(double setMin, double setMax, double dataMin, double dataMax, out double min, out double max)
        {
            if (dataMin > dataMax)
            {
                dataMin = 0;
                dataMax = 1;
            }
            min = double.IsNaN(setMin) ? dataMin : setMin;
            max = double.IsNaN(setMax) ? dataMax : setMax;
            if (!(max > min))
            {
                min -= 1;
                max = min + 2;
            }
        }

        internal float PixelX(double x)
        {
            return Plot.Left + (float)((x - XMin) / (XMax - XMin) * Plot.Width);
        }

        internal float PixelY(double y)
        {
            return Plot.Bottom - (float)((y - YMin) / (YMax - YMin) * Plot.Height);
        }

        internal double YValueAt(float pixelY)
        {
            return YMin + (Plot.Bottom - pixelY) / Plot.Height * (YMax - YMin);
        }

        /// <summary>Where the point is drawn, false for a point with no value or outside the plot.</summary>
        internal bool TryGetPixel(DataPoint point, out PointF pixel)
        {
            pixel = new PointF(PixelX(point.XValue), PixelY(point.YValue));
            if (double.IsNaN(point.YValue))
                return false;
            RectangleF bounds = Plot;
            bounds.Inflate(0.5f, 0.5f);
            return bounds.Contains(pixel);
        }

        /// <summary>The string label of a point at x, or null when the area's points have none there.</summary>
        internal string LabelAt(double x)
        {
            bool labelled = false;
            foreach (Series series in Series)
                foreach (DataPoint point in series.Points)
                {
                    if (point.AxisLabel == null)
                        continue;
                    labelled = true;
                    if (Math.Abs(point.XValue - x) < 1e-9)
                        return point.AxisLabel;
                }
            return labelled ? null : Math.Round(x, 6).ToString();
        }
    }
}
