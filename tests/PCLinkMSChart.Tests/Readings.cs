/*
 * Shared helpers for the chart tests. They build readings with dates and times in the form the
 * controls take. They read back what a control drew by taking its chart and pulling point values,
 * Y zoom and axis labels from named series and areas.
 */
using System.Linq;
using System.Windows.Forms;
using System.Windows.Forms.DataVisualization.Charting;
using PCLinkMSChart;
using Xunit;

namespace PCLinkMSChart.Tests
{
    /// <summary>Readings in the caller's formats, and what the tests read off a control's chart.</summary>
    internal static class Readings
    {
        internal const string Lang = "en-US";
        /// <summary>
        /// Slot 0 readings land in the first slot's series (Para1_All) and slot 1 readings in the
        /// second (Para2_All), as TrendTests checks.
        /// </summary>
        internal static readonly string[] SlotNames = { "General", "Before meal", "After meal" };
        internal static readonly string[] HiLoNames = { "Hi", "Lo" };

        internal static MPDataStruct Meter(string date, string time, short slot, float value)
        {
            return new MPDataStruct
            {
                hasValue = true, PValue = value, SValue = float.NaN, mDate = date, mTime = time, PSlot = slot, iSStatus = 3,
                sShowPName = "", sShowPUnit = "", sShowSName = "", sShowSUnit = ""
            };
        }

        internal static BPDataStruct Pressure(string date, string time, float sys, float dia, float hr)
        {
            return new BPDataStruct { hasValue = true, SysValue = sys, DiaValue = dia, HRValue = hr, mDate = date, mTime = time };
        }

        internal static Chart ChartOf(Control control)
        {
            // Assumes the chart is the control's first child; the cast throws otherwise.
            return (Chart)control.Controls[0];
        }

        internal static double[] Xs(Chart chart, string series)
        {
            return chart.Series[series].Points.Select(p => p.XValue).ToArray();
        }

        internal static double[] Ys(Chart chart, string series)
        {
            return chart.Series[series].Points.Select(p => p.YValue).ToArray();
        }

        /// <summary>
        /// The visible Y range of the area, as { minimum, maximum }.
        /// </summary>
        internal static double[] Zoom(Chart chart, string area)
        {
            AxisScaleView view = chart.ChartAreas[area].AxisY.ScaleView;
            return new[] { view.ViewMinimum, view.ViewMaximum };
        }

        internal static string[] Labels(Chart chart, string area)
        {
            return chart.ChartAreas[area].AxisX.CustomLabels.Labels.Select(l => l.Text).ToArray();
        }

        internal static void AssertPng(byte[] image)
        {
            // The eight-byte signature that begins every PNG file.
            Assert.Equal(new byte[] { 0x89, 0x50, 0x4E, 0x47, 0x0D, 0x0A, 0x1A, 0x0A }, image.Take(8).ToArray());
        }
    }
}
