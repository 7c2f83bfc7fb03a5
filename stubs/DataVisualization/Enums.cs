// Stand-in for Microsoft's chart control (System.Windows.Forms.DataVisualization.Charting): the enum
// members that the chart controls use. See the README.
namespace System.Windows.Forms.DataVisualization.Charting
{
    /// <summary>
    /// Each enum here holds only the members the charts use, so its zero value can differ from the
    /// library's. default(SeriesChartType) is Line here but Point in the library.
    /// default(TickMarkStyle) is OutsideArea here but None there, and default(ChartDashStyle) is
    /// Solid here but NotSet there.
    /// </summary>
    public enum AreaAlignmentOrientations { Vertical }

    public enum AreaAlignmentStyles { All }

    public enum AxisType { Primary }

    public enum BorderSkinStyle { Emboss }

    public enum ChartDashStyle { Solid, Dash }

    public enum ChartElementType { Nothing, DataPoint }

    public enum ChartImageFormat { Png }

    public enum DateTimeIntervalType { Auto }

    public enum Docking { Bottom }

    public enum GradientStyle { TopBottom }

    public enum LegendCellType { SeriesSymbol }

    public enum LegendImageStyle { Line }

    public enum LegendStyle { Row }

    public enum MarkerStyle { Circle, Diamond, Triangle, Cross }

    public enum SeriesChartType { Line, Point }

    public enum TextOrientation { Horizontal, Rotated90 }

    public enum TickMarkStyle { OutsideArea, None }
}
