/*
 * Checks the date-range trend control. Readings are grouped into a fixed number of slots per date,
 * and gaps between readings of one slot are filled by straight lines. The Y zoom rounds the
 * readings and the target outward, and the X label interval grows with the length of the range.
 * The glucose and blood-pressure date controls are checked together against the same range
 * lengths.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms.DataVisualization.Charting;
using PCLinkMSChart;
using Xunit;
using static PCLinkMSChart.Tests.Readings;

namespace PCLinkMSChart.Tests
{
    public class TrendTests
    {
        /// <summary>
        /// perDate sets how many points each date gets in every slot series.
        /// </summary>
        private static LinearTrend NewTrend(int perDate, List<MPDataStruct> readings)
        {
            LinearTrend trend = new LinearTrend(Lang);
            trend.setSlotName(SlotNames);
            trend.setHiLoName(HiLoNames);
            trend.setSlotisAll(99);
            trend.setAxisTitle("Date", "mg/dL");
            trend.setShowP1Para = "Glucose";
            trend.Para1MaxRecordCountByDate = perDate;
            trend.Para1DataList = readings;
            trend.setPara1TargetRange(160, 110, "Target");
            return trend;
        }

        [Fact]
        public void LinearTrend_PlacesReadingsInTheirSlotsAndFillsTheGaps()
        {
            LinearTrend trend = NewTrend(1, new List<MPDataStruct>
            {
                Meter("3/2/2020", "AM 08:00", 0, 120),
                Meter("3/3/2020", "AM 11:00", 1, 230),
                Meter("3/5/2020", "AM 08:00", 0, 132),
            });

            Assert.True(trend.ExeQuery(LTParaEnum.Glucose, new DateTime(2020, 3, 2), new DateTime(2020, 3, 6), MPUnitEnum.mgdl, "mg/dL", true));
            trend.showChart();

            Chart chart = ChartOf(trend);
            // Four days give daily labels and five one-reading slots; 124 and 128 fill the gap.
            Assert.Equal(new[] { 1.0, 2, 3, 4, 5 }, Xs(chart, "Para1_All"));
            Assert.Equal(new[] { 120.0, 124, 128, 132, double.NaN }, Ys(chart, "Para1_All"));
            // The single slot-1 reading has nothing to join, so only 3/3 holds a value.
            Assert.Equal(new[] { double.NaN, 230, double.NaN, double.NaN, double.NaN }, Ys(chart, "Para2_All"));
            DataPointCollection general = chart.Series["Para1_All"].Points;
            Assert.Equal("3/5/2020", general[3].AxisLabel);
            // Real readings get markers of size 10, and filled or empty points get none. The line
            // width is 2 from the first filled point through the last reading, and 0 at both ends.
            Assert.Equal(new[] { 10, 0, 0, 10, 0 }, Array.ConvertAll(new[] { 0, 1, 2, 3, 4 }, i => general[i].MarkerSize));
            Assert.Equal(new[] { 0, 2, 2, 2, 0 }, Array.ConvertAll(new[] { 0, 1, 2, 3, 4 }, i => general[i].BorderWidth));
            // The tooltip is the name, value and unit, then the date and time as given.
            Assert.Equal("Glucose: 120 (mg/dL)" + Environment.NewLine + "3/2/2020 AM 08:00", general[0].ToolTip);
            // Target 110..160 and readings 120..230 in ranks of 50.
            Assert.Equal(new[] { 50.0, 300 }, Zoom(chart, "Default"));
            StripLine band = Assert.Single(chart.ChartAreas[0].AxisY.StripLines);
            // The band starts at the lower bound, 110, and is 160 - 110 = 50 wide.
            Assert.Equal(110, band.IntervalOffset);
            Assert.Equal(50, band.StripWidth);
            AssertPng(trend.getImage());

            // The times of day make the span 1.4 days; a reading on the end date still gets a
            // slot, and one from before the start is left out.
            LinearTrend late = NewTrend(1, new List<MPDataStruct> { Meter("3/1/2020", "AM 08:00", 0, 90), Meter("3/4/2020", "AM 08:00", 0, 140) });
            // A start of 3/2 20:00 and an end of 3/4 06:00 give slots for 3/2, 3/3 and 3/4. The
            // 3/4 reading at 08:00 comes after the end time yet still fills the last slot.
            Assert.True(late.ExeQuery(LTParaEnum.Glucose, new DateTime(2020, 3, 2, 20, 0, 0), new DateTime(2020, 3, 4, 6, 0, 0), MPUnitEnum.mgdl, "mg/dL", false));
            late.showChart();
            Assert.Equal(new[] { double.NaN, double.NaN, 140 }, Ys(ChartOf(late), "Para1_All"));
        }

        /// <summary>
        /// With three points per date the point count is 3 * paddedDays: for example, 14 days give
        /// 15 dates and 45 points. The interval between X labels grows from 3 to 6, 21 and 90 as
        /// the range lengthens.
        /// </summary>
        [Theory]
        [InlineData(14, 15, 3)]
        [InlineData(30, 32, 6)]
        [InlineData(90, 97, 21)]
        [InlineData(91, 121, 90)]
        public void XLabelInterval_FollowsTheLengthOfTheRange(int days, int paddedDays, double interval)
        {
            DateTime start = new DateTime(2020, 1, 1);
            List<MPDataStruct> meter = new List<MPDataStruct> { Meter("1/1/2020", "AM 08:00", 0, 100) };
            LinearTrend trend = NewTrend(3, meter);
            Assert.True(trend.ExeQuery(LTParaEnum.Glucose, start, start.AddDays(days), MPUnitEnum.mgdl, "mg/dL", false));
            trend.showChart();
            Assert.Equal(3 * paddedDays, ChartOf(trend).Series["Para1_All"].Points.Count);
            Assert.Equal(interval, ChartOf(trend).ChartAreas[0].AxisX.Interval);

            PressureLinearTrend pressure = new PressureLinearTrend(Lang);
            pressure.BPMaxRecordCountByDate = 3;
            pressure.BPDataList = new List<BPDataStruct> { Pressure("1/1/2020", "AM 08:00", 120, 80, 70) };
            Assert.True(pressure.ExeQuery(start, start.AddDays(days), MPUnitEnum.mmHg, "mmHg", "bpm", false));
            pressure.showChart();
            Assert.Equal(3 * paddedDays, ChartOf(pressure).Series["Slot1"].Points.Count);
            // The pressure control, read on its HR area, follows the same counts and intervals.
            Assert.Equal(interval, ChartOf(pressure).ChartAreas["HR"].AxisX.Interval);
        }
    }
}
