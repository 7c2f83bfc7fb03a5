/*
 * Checks the rules the controls keep before drawing. A target range whose first (upper) bound is
 * below its second throws. A query with a unit the parameter has no rank for returns false and
 * leaves the chart as the previous query built it. A query without readings zooms to a fixed range
 * per parameter and unit.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Windows.Forms.DataVisualization.Charting;
using PCLinkMSChart;
using Xunit;
using static PCLinkMSChart.Tests.Readings;

namespace PCLinkMSChart.Tests
{
    public class RuleTests
    {
        [Fact]
        public void TargetRange_WithTheLowBoundAboveTheUpperThrows()
        {
            // xUnit's Throws matches the exact type, so these setters throw System.Exception
            // itself. The first argument is the upper bound, as in the other tests' (140, 70).
            Assert.Throws<Exception>(() => new LinearTrend(Lang).setPara1TargetRange(70, 140, "Target"));
            Assert.Throws<Exception>(() => new LinearTrendByTime(Lang).setPara1TargetRange(70, 140, "Target"));
            Assert.Throws<Exception>(() => new LinearTrendByWeek(Lang).setPara1TargetRange(70, 140, "Target"));
            PressureLinearTrendByWeek week = new PressureLinearTrendByWeek(Lang);
            Assert.Throws<Exception>(() => week.setPara1TargetRange_Sys(90, 140, "Sys"));
            Assert.Throws<Exception>(() => week.setPara1TargetRange_Dia(60, 90, "Dia"));
            Assert.Throws<Exception>(() => week.setPara1TargetRange_HR(60, 100, "HR"));
            // Equal bounds are a zero-width band.
            new LinearTrend(Lang).setPara1TargetRange(100, 100, "Target");
        }

        [Fact]
        public void ExeQuery_WithoutARankForTheUnit_ReturnsFalseAndLeavesTheChart()
        {
            List<MPDataStruct> meter = new List<MPDataStruct> { Meter("3/4/2020", "AM 08:05", 0, 120) };
            List<BPDataStruct> bp = new List<BPDataStruct> { Pressure("3/4/2020", "AM 08:05", 120, 80, 70) };
            DateTime start = new DateTime(2020, 3, 2), end = new DateTime(2020, 3, 6);

            LinearTrend trend = new LinearTrend(Lang) { Para1DataList = meter };
            trend.setSlotName(SlotNames);
            // Glucose takes mg/dL but has no rank for mmHg.
            AssertUntouched(trend, () => trend.ExeQuery(LTParaEnum.Glucose, start, end, MPUnitEnum.mgdl, "mg/dL", false),
                () => trend.ExeQuery(LTParaEnum.Glucose, start, end, MPUnitEnum.mmHg, "mmHg", false));

            LinearTrendByTime day = new LinearTrendByTime(Lang) { Para1DataList = meter };
            day.setSlotName(SlotNames);
            // The unit stays the same and only the parameter changes: Ketone has no rank for
            // mg/dL.
            AssertUntouched(day, () => day.ExeQuery(LTParaEnum.Glucose, MPUnitEnum.mgdl, "mg/dL", false, false),
                () => day.ExeQuery(LTParaEnum.Ketone, MPUnitEnum.mgdl, "mg/dL", false, false));

            LinearTrendByWeek week = new LinearTrendByWeek(Lang) { Para1DataList = meter };
            week.setSlotName(SlotNames);
            // HCT works in percent but not in mmol/L.
            AssertUntouched(week, () => week.ExeQuery(LTParaEnum.HCT, MPUnitEnum.Percent, "%", false, false),
                () => week.ExeQuery(LTParaEnum.HCT, MPUnitEnum.mmol, "mmol/L", false, false));

            PressureLinearTrend pressure = new PressureLinearTrend(Lang) { BPDataList = bp };
            // Pressure works in kPa but not in mg/dL.
            AssertUntouched(pressure, () => pressure.ExeQuery(start, end, MPUnitEnum.Kpa, "kPa", "bpm", false),
                () => pressure.ExeQuery(start, end, MPUnitEnum.mgdl, "mg/dL", "bpm", false));

            PressureLinearTrendByWeek pressureWeek = new PressureLinearTrendByWeek(Lang) { Para1DataList = bp };
            pressureWeek.setSlotName(new[] { "Sys", "Dia", "Pulse" });
            AssertUntouched(pressureWeek, () => pressureWeek.ExeQuery(MPUnitEnum.Kpa, "kPa", false, false, "bpm", false, false),
                () => pressureWeek.ExeQuery(MPUnitEnum.mgdl, "mg/dL", false, false, "bpm", false, false));
        }

        /// <summary>
        /// Runs the good query and keeps references to the first area and series and the point
        /// count. It then requires the bad query to return false with the same objects still in
        /// place (Assert.Same compares references) and no points added or removed. showChart is
        /// never called.
        /// </summary>
        private static void AssertUntouched(Control control, Func<bool> goodQuery, Func<bool> badQuery)
        {
            Assert.True(goodQuery());
            Chart chart = ChartOf(control);
            ChartArea area = chart.ChartAreas[0];
            Series series = chart.Series[0];
            int points = series.Points.Count;

            Assert.False(badQuery());
            Assert.Same(area, chart.ChartAreas[0]);
            Assert.Same(series, chart.Series[0]);
            Assert.Equal(points, series.Points.Count);
        }

        [Fact]
        public void NoReadings_ShowTheFixedRangeOfTheParameter()
        {
            LinearTrend trend = new LinearTrend(Lang) { Para1DataList = new List<MPDataStruct>() };
            trend.setSlotName(SlotNames);
            Assert.True(trend.ExeQuery(LTParaEnum.HCT, new DateTime(2020, 3, 2), new DateTime(2020, 3, 6), MPUnitEnum.Percent, "%", false));
            trend.showChart();
            // With no readings, HCT in percent zooms to 40..60.
            Assert.Equal(new[] { 40.0, 60 }, Zoom(ChartOf(trend), "Default"));

            PressureLinearTrendByWeek week = new PressureLinearTrendByWeek(Lang) { Para1DataList = new List<BPDataStruct>() };
            week.setSlotName(new[] { "Sys", "Dia", "Pulse" });
            Assert.True(week.ExeQuery(MPUnitEnum.Kpa, "kPa", false, false, "bpm", false, false));
            week.showChart();
            // Pressure in kPa zooms to 8..20, while pulse keeps 50..100 as it does in mmHg.
            Assert.Equal(new[] { 8.0, 20 }, Zoom(ChartOf(week), "Pressure"));
            Assert.Equal(new[] { 50.0, 100 }, Zoom(ChartOf(week), "HR"));
        }
    }
}
