// Stand-in for Microsoft's chart control (System.Windows.Forms.DataVisualization.Charting): the chart's
// elements, which keep what the chart controls set for the drawing in Chart.cs. See the README.
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Drawing;

namespace System.Windows.Forms.DataVisualization.Charting
{
    public class ChartNamedElement
    {
        public string Name { get; set; } = "";
    }

    /// <summary>A collection whose elements are also found by name.</summary>
    public class NamedElementCollection<T> : Collection<T> where T : ChartNamedElement
    {
        public T this[string name]
        {
            get
            {
                T item = Find(name);
                if (item == null)
                    throw new ArgumentException("No chart element is named '" + name + "'.");
                return item;
            }
        }

        protected override void InsertItem(int index, T item)
        {
            if (Find(item.Name) != null)
                throw new ArgumentException("A chart element is already named '" + item.Name + "'.");
            base.InsertItem(index, item);
        }

        internal T Find(string name)
        {
            foreach (T item in this)
                if (item.Name == name)
                    return item;
            return null;
        }
    }

    public class ChartAreaCollection : NamedElementCollection<ChartArea>
    {
        public ChartArea Add(string name)
        {
            ChartArea area = new ChartArea { Name = name };
            Add(area);
            return area;
        }
    }

    public class LegendCollection : NamedElementCollection<Legend>
    {
    }

    public class TitleCollection : Collection<Title>
    {
        public Title Add(string text)
        {
            Title title = new Title(text);
            Add(title);
            return title;
        }
    }

    /// <summary>A position in percent of the chart; Auto lets the drawing place the element.</summary>
    public class ElementPosition
    {
        private float x, y, width, height;

        public ElementPosition()
        {
            Auto = true;
        }

        public ElementPosition(float x, float y, float width, float height)
        {
            this.x = x;
            this.y = y;
            this.width = width;
            this.height = height;
        }

        /// <summary>
        /// Getters across these classes are internal, so code outside this assembly can set these
        /// members but not read them back, unlike the real classes.
        /// </summary>
        public bool Auto { internal get; set; }
        public float X { internal get { return x; } set { x = value; Auto = false; } }
        public float Y { internal get { return y; } set { y = value; Auto = false; } }
        public float Width { internal get { return width; } set { width = value; Auto = false; } }
        public float Height { internal get { return height; } set { height = value; Auto = false; } }
    }

    public class ChartArea : ChartNamedElement
    {
        /// <summary>
        /// Area3DStyle, AlignWithChartArea and the alignment, gradient, border and shadow settings
        /// are kept but never drawn here, so areas stay flat and unaligned, unlike in the real
        /// control.
        /// </summary>
        public ChartArea3DStyle Area3DStyle { get; } = new ChartArea3DStyle();
        public Axis AxisX { get; } = new Axis();
        public Axis AxisX2 { get; } = new Axis();
        public Axis AxisY { get; } = new Axis();
        public Axis AxisY2 { get; } = new Axis();
        public ElementPosition Position { get; } = new ElementPosition();
        public string AlignWithChartArea { internal get; set; }
        public AreaAlignmentOrientations AlignmentOrientation { internal get; set; }
        public AreaAlignmentStyles AlignmentStyle { internal get; set; }
        public Color BackColor { internal get; set; } = Color.Empty;
        public GradientStyle BackGradientStyle { internal get; set; }
        public Color BackSecondaryColor { internal get; set; }
        public Color BorderColor { internal get; set; }
        public ChartDashStyle BorderDashStyle { internal get; set; }
        public Color ShadowColor { internal get; set; }
    }

    public class ChartArea3DStyle
    {
        public bool Enable3D { internal get; set; }
        public int Inclination { internal get; set; }
        public bool IsClustered { internal get; set; }
        public int Rotation { internal get; set; }
        public int WallWidth { internal get; set; }
    }

    public class Axis
    {
        public CustomLabelsCollection CustomLabels { get; } = new CustomLabelsCollection();
        public LabelStyle LabelStyle { get; } = new LabelStyle();
        public Grid MajorGrid { get; } = new Grid();
        public TickMark MajorTickMark { get; } = new TickMark();
        public AxisScaleView ScaleView { get; } = new AxisScaleView();
        public AxisScrollBar ScrollBar { get; } = new AxisScrollBar();
        public Collection<StripLine> StripLines { get; } = new Collection<StripLine>();
        /// <summary>Step of the grid lines and labels; 0 lets the drawing choose.</summary>
        public double Interval { internal get; set; }
        public double IntervalOffset { internal get; set; }
        /// <summary>
        /// IsInterlaced, IsLogarithmic and IsStartedFromZero are stored but never used by the
        /// drawing, so the axis is always linear and its range comes only from Minimum, Maximum,
        /// the scale view or the data.
        /// </summary>
        public bool IsInterlaced { internal get; set; }
        public bool IsLogarithmic { internal get; set; }
        public bool IsStartedFromZero { internal get; set; }
        public Color LineColor { internal get; set; } = Color.Black;
        /// <summary>NaN: taken from the points.</summary>
        public double Maximum { internal get; set; } = double.NaN;
        public double Minimum { internal get; set; } = double.NaN;
    }

    public class AxisScaleView
    {
        internal double ViewMinimum = double.NaN;
        internal double ViewMaximum = double.NaN;

        public bool Zoomable { internal get; set; }

        /// <summary>Shows the axis from viewStart to viewEnd.</summary>
        public void Zoom(double viewStart, double viewEnd)
        {
            ViewMinimum = viewStart;
            ViewMaximum = viewEnd;
        }
    }

    public class AxisScrollBar
    {
        public bool Enabled { internal get; set; }
    }

    public class CustomLabelsCollection
    {
        internal readonly List<(double From, double To, string Text)> Labels = new List<(double, double, string)>();

        public void Add(double fromPosition, double toPosition, string text)
        {
            Labels.Add((fromPosition, toPosition, text));
        }

        public void Clear()
        {
            Labels.Clear();
        }
    }

    public class LabelStyle
    {
        public int Angle { internal get; set; }
        public bool Enabled { internal get; set; } = true;
        public Font Font { internal get; set; }
        public Color ForeColor { internal get; set; } = Color.Black;
        public string Format { internal get; set; } = "";
        public double Interval { internal get; set; }
        public double IntervalOffset { internal get; set; }
        public DateTimeIntervalType IntervalOffsetType { internal get; set; }
        public DateTimeIntervalType IntervalType { internal get; set; }
    }

    public class Grid
    {
        public double Interval { internal get; set; }
        public double IntervalOffset { internal get; set; }
        public DateTimeIntervalType IntervalOffsetType { internal get; set; }
        public DateTimeIntervalType IntervalType { internal get; set; }
        public Color LineColor { internal get; set; } = Color.Black;
        public ChartDashStyle LineDashStyle { internal get; set; }
    }

    public class TickMark : Grid
    {
        public TickMarkStyle TickMarkStyle { internal get; set; }
    }

    public class StripLine
    {
        /// <summary>The band runs from IntervalOffset to IntervalOffset + StripWidth.</summary>
        public Color BackColor { internal get; set; }
        public double IntervalOffset { internal get; set; }
        public double StripWidth { internal get; set; }
        public string ToolTip { internal get; set; } = "";
    }

    public class BorderSkin
    {
        public Color BackImageTransparentColor { internal get; set; }
        public Color BackSecondaryColor { internal get; set; }
        public Color PageColor { internal get; set; }
        public BorderSkinStyle SkinStyle { internal get; set; }
    }

    public class Title : ChartNamedElement
    {
        internal readonly string Text;

        /// <summary>
        /// The constructor is internal and Text cannot change after it, unlike the real Title,
        /// which has public constructors and a settable Text; here titles are made through
        /// TitleCollection.Add.
        /// </summary>
        internal Title(string text)
        {
            Text = text ?? "";
        }

        public ElementPosition Position { get; set; } = new ElementPosition();
        public Font Font { internal get; set; }
        public Color ForeColor { internal get; set; } = Color.Black;
        public TextOrientation TextOrientation { internal get; set; }
    }

    public class Legend : ChartNamedElement
    {
        public Legend()
        {
        }

        public Legend(string name)
        {
            Name = name;
        }

        /// <summary>
        /// CustomItems are never drawn here; the legend shows only series entries.
        /// </summary>
        public Collection<LegendItem> CustomItems { get; } = new Collection<LegendItem>();
        public ElementPosition Position { get; } = new ElementPosition();
        public StringAlignment Alignment { internal get; set; }
        public Color BackColor { internal get; set; }
        public Docking Docking { internal get; set; }
        public Font Font { internal get; set; }
        public Color ForeColor { internal get; set; } = Color.Black;
        public bool IsTextAutoFit { internal get; set; }
        public LegendStyle LegendStyle { internal get; set; }
    }

    public class LegendItem : ChartNamedElement
    {
        public Collection<LegendCell> Cells { get; } = new Collection<LegendCell>();
        public int BorderWidth { internal get; set; }
        public Color Color { internal get; set; }
        public bool Enabled { internal get; set; } = true;
        public LegendImageStyle ImageStyle { internal get; set; }
        public int MarkerBorderWidth { internal get; set; }
        public int MarkerSize { internal get; set; }
    }

    public class LegendCell : ChartNamedElement
    {
        public LegendCellType CellType { internal get; set; }
    }

    /// <summary>
    /// Unlike the real event args, these carry no HitTestResult, only the mouse position and Text.
    /// </summary>
    public class ToolTipEventArgs : EventArgs
    {
        internal ToolTipEventArgs(int x, int y)
        {
            X = x;
            Y = y;
        }

        public int X { get; }
        public int Y { get; }
        /// <summary>A handler's text is shown instead of the tooltip of what lies under the mouse.</summary>
        public string Text { internal get; set; } = "";
    }

    public class HitTestResult
    {
        public ChartElementType ChartElementType { get; internal set; }
        public object Object { get; internal set; }
        public int PointIndex { get; internal set; } = -1;
        public Series Series { get; internal set; }
    }
}
