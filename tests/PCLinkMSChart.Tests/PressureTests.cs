/*
 * Checks the two blood-pressure chart controls from start to finish. Each test sets titles, target
 * bands and readings, runs ExeQuery and then showChart. It then reads the result back from the
 * control's chart through the Readings helpers: point values per series, the Y zoom of each area,
 * strip lines and PNG output. The date-range control is also queried twice on one instance, and
 * the second query redraws the same chart. A separate instance with no readings shows the zoom the
 * chart falls back to.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms.DataVisualization.Charting;
using PCLinkMSChart;
using Xunit;
using static PCLinkMSChart.Tests.Readings;

namespace PCLinkMSChart.Tests
{
    public class PressureTests
    {
        [Fact]
        public void PressureLinearTrend_PlacesReadingsInTheirSlotsAndFillsTheGaps()
        {
            PressureLinearTrend pressure = new PressureLinearTrend(Lang);
            pressure.setAxisTitle("Date", "mmHg", "bpm");
            pressure.setLegends("Sys", "Dia", "Pulse");
            pressure.setTargetRange(90, 140, 60, 90, 60, 100, "Sys target", "Dia target", "Pulse target");
            // One slot per date, so the five dates 3/2 to 3/6 give five points in each series.
            pressure.BPMaxRecordCountByDate = 1;
            pressure.BPDataList = new List<BPDataStruct>
            {
                Pressure("3/2/2020", "AM 08:00", 120, 80, 70),
                Pressure("3/5/2020", "AM 08:00", 132, 86, 61),
            };

            Assert.True(pressure.ExeQuery(new DateTime(2020, 3, 2), new DateTime(2020, 3, 6), MPUnitEnum.mmHg, "mmHg", "bpm", true));
            pressure.showChart();
            Chart chart = ChartOf(pressure);
            // The three-day gap between 120 and 132 is filled in steps of (132 - 120) / 3 = 4. 3/6
            // has no reading and stays NaN.
            Assert.Equal(new[] { 120.0, 124, 128, 132, double.NaN }, Ys(chart, "Slot1"));
            Assert.Equal(new[] { 80.0, 82, 84, 86, double.NaN }, Ys(chart, "Slot2"));
            // Pulse falls by (61 - 70) / 3 = -3 per day. Only the first four points are compared.
            Assert.Equal(new[] { 70.0, 67, 64, 61 }, Ys(chart, "Slot3").Take(4));
            Assert.Equal("3/5/2020", chart.Series["Slot3"].Points[3].AxisLabel);
            // Readings and target bands, rounded outward to ranks of 20.
            Assert.Equal(new[] { 40.0, 160 }, Zoom(chart, "Pressure"));
            // Pulse readings 61..70 and the band 60..100 round outward to 40..120.
            Assert.Equal(new[] { 40.0, 120 }, Zoom(chart, "HR"));
            // The pressure area holds two bands, matching the two pressure ranges set above.
            Assert.Equal(2, chart.ChartAreas["Pressure"].AxisY.StripLines.Count);
            AssertPng(pressure.getImage());

            // A second query on the same control, spanning 1.4 days: the end-date reading gets a
            // slot, one from before the start is left out, and the chart draws again.
            pressure.BPDataList.Add(Pressure("3/7/2020", "AM 08:00", 140, 90, 80));
            Assert.True(pressure.ExeQuery(new DateTime(2020, 3, 5, 20, 0, 0), new DateTime(2020, 3, 7, 6, 0, 0), MPUnitEnum.mmHg, "mmHg", "bpm", true));
            pressure.showChart();
            // The 3/5 reading at 08:00 comes before the 20:00 start, yet it takes the first slot,
            // so slots are chosen by date alone. 3/6 is filled with 136.
            Assert.Equal(new[] { 132.0, 136, 140 }, Ys(chart, "Slot1"));
            // Running the query again does not add a second legend.
            Assert.Single(chart.Legends);
            AssertPng(pressure.getImage());

            // A fresh instance with no readings and no target range set.
            PressureLinearTrend empty = new PressureLinearTrend(Lang);
            empty.BPDataList = new List<BPDataStruct>();
            Assert.True(empty.ExeQuery(new DateTime(2020, 3, 2), new DateTime(2020, 3, 6), MPUnitEnum.mmHg, "mmHg", "bpm", false));
            empty.showChart();
            // With nothing to fit, the zoom falls back to 60..150 for pressure and 50..100 for
            // pulse.
            Assert.Equal(new[] { 60.0, 150 }, Zoom(ChartOf(empty), "Pressure"));
            Assert.Equal(new[] { 50.0, 100 }, Zoom(ChartOf(empty), "HR"));
        }

        [Fact]
        public void PressureLinearTrendByWeek_PlacesReadingsAtWeekdayAndHour()
        {
            PressureLinearTrendByWeek week = new PressureLinearTrendByWeek(Lang);
            week.setSlotName(new[] { "Sys", "Dia", "Pulse" });
            week.setPara1TargetRange_Sys(140, 90, "Sys target");
            week.setPara1TargetRange_Dia(90, 60, "Dia target");
            week.setPara1TargetRange_HR(100, 60, "Pulse target");
            week.setAxisTitle("Weekday", "mmHg", "bpm");
            week.setShowAverage = "Avg";
            week.Para1DataList = new List<BPDataStruct>
            {
                Pressure("3/4/2020", "AM 08:05", 120, 80, 70),
                Pressure("3/4/2020", "PM 20:10", 131, 85, 75),
            };

            Assert.True(week.ExeQuery(MPUnitEnum.mmHg, "mmHg", true, true, "bpm", true, true));
            week.showChart();
            Chart chart = ChartOf(week);
            // X counts hours from Monday 00:00. Wednesday is day 2, so 08:05 gives 2 * 24 + 8 = 56
            // and 20:10 gives 68. The two extra points at 0 and 168 (7 * 24) span the whole week.
            Assert.Equal(new[] { 56.0, 68, 0, 168 }, Xs(chart, "SysPoint"));
            Assert.Equal(new[] { 120.0, 131, 0, 0 }, Ys(chart, "SysPoint"));
            Assert.Equal(new[] { 80.0, 85, 0, 0 }, Ys(chart, "DiaPoint"));
            Assert.Equal(new[] { 70.0, 75, 0, 0 }, Ys(chart, "HRPoint"));
            // The day's average sits at the start of Wednesday, X 48, with Y (120 + 131) / 2 =
            // 125.5.
            Assert.Equal(new[] { 48.0 }, Xs(chart, "SysAvgPoint"));
            Assert.Equal(new[] { 125.5 }, Ys(chart, "SysAvgPoint"));
            Assert.Equal(new[] { 82.5 }, Ys(chart, "DiaAvgPoint"));
            Assert.Equal(new[] { 72.5 }, Ys(chart, "HRAvgPoint"));
            // Pulse series are drawn on their own HR area.
            Assert.Equal("HR", chart.Series["HRPoint"].ChartArea);
            // Both pressure bands (60..90 and 90..140) and the pulse band stay in view.
            Assert.Equal(new[] { 40.0, 160 }, Zoom(chart, "Pressure"));
            Assert.Equal(new[] { 40.0, 120 }, Zoom(chart, "HR"));
            AssertPng(week.getImage());

            // Each target flag shows only its own bands.
            foreach (bool bp in new[] { true, false })
            {
                // The third argument switches the pressure bands and the sixth the pulse band. The
                // loop runs each one on with the other off.
                Assert.True(week.ExeQuery(MPUnitEnum.mmHg, "mmHg", bp, true, "bpm", !bp, true));
                week.showChart();
                Assert.Equal(bp ? 2 : 0, ChartOf(week).ChartAreas["Pressure"].AxisY.StripLines.Count);
                Assert.Equal(bp ? 0 : 1, ChartOf(week).ChartAreas["HR"].AxisY.StripLines.Count);
            }
        }
    }
}
