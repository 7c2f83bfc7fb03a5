// Stand-in for Microsoft's chart control (System.Windows.Forms.DataVisualization.Charting): series and
// their data points. See the README.
using System.Collections.ObjectModel;
using System.Drawing;

namespace System.Windows.Forms.DataVisualization.Charting
{
    /// <summary>
    /// The look of a series or of one point. What a point does not set it takes from its series.
    /// </summary>
    public class DataPointCustomProperties : ChartNamedElement
    {
        internal DataPointCustomProperties Parent;
        private int? borderWidth, markerSize;
        private Color? color, markerColor;
        private MarkerStyle? markerStyle;
        private bool? isVisibleInLegend;
        private string legendText, toolTip;

        public int BorderWidth
        {
            internal get { return borderWidth ?? (Parent != null ? Parent.BorderWidth : 1); }
            set { borderWidth = value; }
        }

        public Color Color
        {
            internal get { return color ?? (Parent != null ? Parent.Color : Color.Empty); }
            set { color = value; }
        }

        public bool IsVisibleInLegend
        {
            internal get { return isVisibleInLegend ?? (Parent == null || Parent.IsVisibleInLegend); }
            set { isVisibleInLegend = value; }
        }

        public string LegendText
        {
            internal get { return legendText ?? (Parent != null ? Parent.LegendText : ""); }
            set { legendText = value; }
        }

        public Color MarkerColor
        {
            internal get { return markerColor ?? (Parent != null ? Parent.MarkerColor : Color.Empty); }
            set { markerColor = value; }
        }

        public int MarkerSize
        {
            internal get { return markerSize ?? (Parent != null ? Parent.MarkerSize : 0); }
            set { markerSize = value; }
        }

        public MarkerStyle MarkerStyle
        {
            internal get { return markerStyle ?? (Parent != null ? Parent.MarkerStyle : MarkerStyle.Circle); }
            set { markerStyle = value; }
        }

        public string ToolTip
        {
            internal get { return toolTip ?? (Parent != null ? Parent.ToolTip : ""); }
            set { toolTip = value; }
        }
    }

    public class DataPoint : DataPointCustomProperties
    {
        internal double XValue;
        internal double YValue;
        /// <summary>The string X value the point was added with, or null.</summary>
        internal string AxisLabel;
    }

    public class DataPointCollection : Collection<DataPoint>
    {
        private readonly Series series;

        internal DataPointCollection(Series series)
        {
            this.series = series;
        }

        /// <summary>
        /// Appends a point and returns its index. A string X places the point at its position in
        /// the series (1, 2, 3, ...) and labels it; a number is the X value.
        /// </summary>
        public int AddXY(object xValue, object yValue)
        {
            DataPoint point = new DataPoint { Parent = series, YValue = Convert.ToDouble(yValue) };
            if (xValue is string label)
            {
                point.AxisLabel = label;
                point.XValue = Count + 1;
            }
            else
            {
                point.XValue = Convert.ToDouble(xValue);
            }
            Add(point);
            return Count - 1;
        }
    }

    public class Series : DataPointCustomProperties
    {
        public Series(string name)
        {
            Name = name;
            Points = new DataPointCollection(this);
        }

        public DataPointCollection Points { get; }
        /// <summary>Name of the area; empty: the chart's first area.</summary>
        public string ChartArea { internal get; set; } = "";
        public SeriesChartType ChartType { internal get; set; }
        /// <summary>Name of the legend; empty: the chart's first legend.</summary>
        public string Legend { internal get; set; } = "";
        public AxisType YAxisType { internal get; set; }
    }

    public class SeriesCollection : NamedElementCollection<Series>
    {
        public Series Add(string name)
        {
            Series series = new Series(name);
            Add(series);
            return series;
        }
    }
}
