/*
 * Checks the day and week profile controls, which fold readings from any date onto one day or one
 * week. The day chart places each reading by quarter hour and the week chart by hour from Monday.
 * With averages on, each hour or day gets an average point, and a line sampled at every X step
 * joins them. The last test traces the rounding and the line between averages for glucose and
 * blood pressure.
 */
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms.DataVisualization.Charting;
using PCLinkMSChart;
using Xunit;
using static PCLinkMSChart.Tests.Readings;

namespace PCLinkMSChart.Tests
{
    public class StandardDayWeekTests
    {
        /// <summary>
        /// Builds a day control with names, titles and the target 70..140, upper bound first.
        /// </summary>
        private static LinearTrendByTime NewDay(List<MPDataStruct> readings)
        {
            LinearTrendByTime day = new LinearTrendByTime(Lang);
            day.setSlotName(SlotNames);
            day.setHiLoName(HiLoNames);
            day.setSlotisAll(99);
            day.setAxisTitle("Hour", "mg/dL");
            day.setShowP1Para = "Glucose";
            day.setShowAverage = "Avg";
            day.setPara1TargetRange(140, 70, "Target");
            day.Para1DataList = readings;
            return day;
        }

        /// <summary>
        /// The week counterpart of NewDay, with the same settings.
        /// </summary>
        private static LinearTrendByWeek NewWeek(List<MPDataStruct> readings)
        {
            LinearTrendByWeek week = new LinearTrendByWeek(Lang);
            week.setSlotName(SlotNames);
            week.setHiLoName(HiLoNames);
            week.setSlotisAll(99);
            week.setAxisTitle("Weekday", "mg/dL");
            week.setShowP1Para = "Glucose";
            week.setShowAverage = "Avg";
            week.setPara1TargetRange(140, 70, "Target");
            week.Para1DataList = readings;
            return week;
        }

        [Fact]
        public void LinearTrendByTime_PlacesReadingsAtTheirQuarterHour()
        {
            LinearTrendByTime day = NewDay(new List<MPDataStruct>
            {
                Meter("3/4/2020", "PM 14:37", 0, 120),
                Meter("3/4/2020", "PM 14:05", 0, 131),
            });

            Assert.True(day.ExeQuery(LTParaEnum.Glucose, MPUnitEnum.mgdl, "mg/dL", true, true));
            day.showChart();
            Chart chart = ChartOf(day);
            // The readings, then the two hidden end points.
            Assert.Equal(new[] { 58.0, 56, 0, 96 }, Xs(chart, "P1Point"));
            Assert.Equal(new[] { 120.0, 131, 0, 0 }, Ys(chart, "P1Point"));
            // Both readings fall in hour 14, so one average sits at its start, X 56, with Y (120 +
            // 131) / 2 = 125.5.
            Assert.Equal(new[] { 56.0 }, Xs(chart, "P1AvgPoint"));
            Assert.Equal(new[] { 125.5 }, Ys(chart, "P1AvgPoint"));
            Assert.Equal(Enumerable.Range(0, 24).Select(h => h.ToString("00")), Labels(chart, "Default"));
            AssertPng(day.getImage());

            // Noon to noon moves X back by 12 hours: 14:37 becomes (14 - 12) * 4 + 2 = 10 and the
            // average becomes 8. The labels run 12..23, then 00..11.
            day.TimeStyle = MPTimeTrendEnum.NoonToNoon;
            Assert.True(day.ExeQuery(LTParaEnum.Glucose, MPUnitEnum.mgdl, "mg/dL", true, true));
            day.showChart();
            chart = ChartOf(day);
            Assert.Equal(10, chart.Series["P1Point"].Points[0].XValue);
            Assert.Equal(new[] { 8.0 }, Xs(chart, "P1AvgPoint"));
            Assert.Equal(Enumerable.Range(12, 24).Select(h => (h % 24).ToString("00")), Labels(chart, "Default"));
        }

        [Fact]
        public void LinearTrendByWeek_PlacesReadingsAtWeekdayAndHour()
        {
            // 4 March 2020 is a Wednesday.
            LinearTrendByWeek week = NewWeek(new List<MPDataStruct>
            {
                Meter("3/4/2020", "AM 08:05", 0, 120),
                Meter("3/4/2020", "PM 20:10", 0, 131),
            });
            List<string> days = new List<string> { "Mo", "Tu", "We", "Th", "Fr", "Sa", "Su" };
            week.setWeekList = days;

            Assert.True(week.ExeQuery(LTParaEnum.Glucose, MPUnitEnum.mgdl, "mg/dL", true, true));
            week.showChart();
            Chart chart = ChartOf(week);
            // In the week chart X counts whole hours from Monday 00:00, not quarter hours:
            // Wednesday 08:05 gives 2 * 24 + 8 = 56.
            Assert.Equal(new[] { 56.0, 68, 0, 168 }, Xs(chart, "P1Point"));
            Assert.Equal(new[] { 120.0, 131, 0, 0 }, Ys(chart, "P1Point"));
            Assert.Equal(new[] { 48.0 }, Xs(chart, "P1AvgPoint"));
            Assert.Equal(new[] { 125.5 }, Ys(chart, "P1AvgPoint"));
            // The labels are the strings from setWeekList, Monday first.
            Assert.Equal(days, Labels(chart, "Default"));
            AssertPng(week.getImage());
        }

        [Fact]
        public void Averages_AreRoundedHalfAwayFromZeroAndFilledInBetween()
        {
            // Two readings averaging 2.25 at 08:xx, one of 3.3 at 10:xx.
            LinearTrendByTime day = NewDay(new List<MPDataStruct>
            {
                Meter("3/4/2020", "AM 08:05", 0, 2.0f),
                Meter("3/4/2020", "AM 08:40", 0, 2.5f),
                Meter("3/4/2020", "AM 10:20", 0, 3.3f),
            });
            // The chart is read straight after ExeQuery, without showChart.
            Assert.True(day.ExeQuery(LTParaEnum.Glucose, MPUnitEnum.mmol, "mmol/L", false, true));
            Chart chart = ChartOf(day);
            // 2.25 rounds half away from zero to 2.3; rounding half to even would give 2.2.
            Assert.Equal(new[] { 2.3, 3.3 }, Ys(chart, "P1AvgPoint"), new Tolerance());
            // The average line has one point per quarter hour, from 08:00 (32) to 10:00 (40).
            Assert.Equal(Enumerable.Range(32, 9).Select(x => (double)x), Xs(chart, "P1AvgLine"));
            // Midway, at X 36, the line gives (2.3 + 3.3) / 2 = 2.8, so it joins the rounded
            // averages; from 2.25 it would be 2.775.
            Assert.Equal(2.8, chart.Series["P1AvgLine"].Points[4].YValue, 4);

            // Monday twice, averaging 2.25, and Wednesday once.
            LinearTrendByWeek week = NewWeek(new List<MPDataStruct>
            {
                Meter("3/2/2020", "AM 08:05", 1, 2.0f),
                Meter("3/2/2020", "PM 19:00", 1, 2.5f),
                Meter("3/4/2020", "AM 10:20", 1, 3.3f),
            });
            // Slot 1 readings fill the P2 series. Monday's two readings average 2.25 and round to
            // 2.3.
            Assert.True(week.ExeQuery(LTParaEnum.Glucose, MPUnitEnum.mmol, "mmol/L", false, true));
            chart = ChartOf(week);
            Assert.Equal(new[] { 2.3, 3.3 }, Ys(chart, "P2AvgPoint"), new Tolerance());
            // One point per hour from Monday 00:00 to Wednesday 00:00 gives 48 + 1 = 49, and point
            // 24 is the midpoint.
            Assert.Equal(49, chart.Series["P2AvgLine"].Points.Count);
            Assert.Equal(2.8, chart.Series["P2AvgLine"].Points[24].YValue, 4);

            PressureLinearTrendByWeek pressure = new PressureLinearTrendByWeek(Lang);
            pressure.setSlotName(new[] { "Sys", "Dia", "Pulse" });
            pressure.Para1DataList = new List<BPDataStruct>
            {
                Pressure("3/2/2020", "AM 08:05", 120, 2.0f, 60),
                Pressure("3/2/2020", "PM 19:00", 121, 2.5f, 61),
                Pressure("3/4/2020", "AM 10:20", 130, 3.3f, 70),
            };
            Assert.True(pressure.ExeQuery(MPUnitEnum.mmHg, "mmHg", false, true, "bpm", false, true));
            chart = ChartOf(pressure);
            // Systolic 120.5 already has one decimal and stays. The pulse midpoint is (60.5 + 70)
            // / 2 = 65.25.
            Assert.Equal(new[] { 120.5, 130 }, Ys(chart, "SysAvgPoint"));
            Assert.Equal(new[] { 2.3, 3.3 }, Ys(chart, "DiaAvgPoint"), new Tolerance());
            Assert.Equal(new[] { 60.5, 70 }, Ys(chart, "HRAvgPoint"));
            Assert.Equal(2.8, chart.Series["DiaAvgLine"].Points[24].YValue, 4);
            Assert.Equal(65.25, chart.Series["HRAvgLine"].Points[24].YValue, 4);
            // With averages on, the readings are not joined by raw lines.
            Assert.Empty(chart.Series["SysLine"].Points);
        }

        /// <summary>Compares chart values, which are floats widened to double.</summary>
        private class Tolerance : IEqualityComparer<double>
        {
            /// <summary>
            /// Floats widened to double, such as 2.3f, miss 2.3 by less than 1e-6, so values within
            /// 1e-4 count as equal.
            /// </summary>
            public bool Equals(double x, double y) => System.Math.Abs(x - y) < 1e-4;

            /// <summary>
            /// A constant hash keeps near-equal values from being told apart by hash, so only
            /// Equals decides.
            /// </summary>
            public int GetHashCode(double value) => 0;
        }
    }
}
