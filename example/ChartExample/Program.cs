/*
 * Builds five chart controls from generated glucose and blood pressure readings, then either
 * writes each chart as a PNG into a folder or shows the charts as tabs in one window. Each builder
 * follows the same order: names, titles and target ranges first, then the readings, then ExeQuery,
 * then showChart, so every control is fully drawn before Main receives it. The glucose builders
 * share one generator and the pressure builders another, and each chart gets a fresh list. Main
 * pairs each control with its getImage delegate, so the save path and the window path walk the
 * same list.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Globalization;
using System.IO;
using System.Windows.Forms;
using PCLinkMSChart;

namespace ChartExample
{
    /// <summary>
    /// Sets up the five chart controls as a host program would, with a week of made-up readings.
    /// With no argument it shows them in one window; with --save DIR it writes DIR/&lt;control&gt;.png.
    /// </summary>
    internal static class Program
    {
        /// <summary>
        /// Culture name passed to every chart constructor and, through DateText, to the date
        /// conversion.
        /// </summary>
        private const string Lang = "en-US";
        private static readonly DateTime Start = new DateTime(2020, 3, 2); // a Monday
        /// <summary>
        /// Hour of the first reading in each slot, indexed by slot 0, 1 and 2; the glucose
        /// generator adds two hours for the second general reading, so slot 0 uses 7 and 9.
        /// </summary>
        private static readonly int[] Hours = { 7, 12, 19 };
        /// <summary>
        /// Legend names, one per slot index; LinearTrendByWeek.addPoint reads entries 0 to 2, so
        /// this must hold at least three.
        /// </summary>
        private static readonly string[] SlotNames = { "General", "Before meal", "After meal" };

        /// <summary>
        /// Windows Forms needs its UI thread in a single-threaded apartment.
        /// </summary>
        [STAThread]
        private static int Main(string[] args)
        {
            // All five charts are built and queried before the arguments are checked, so a usage
            // error still builds them all.
            List<KeyValuePair<Control, Func<byte[]>>> charts = new List<KeyValuePair<Control, Func<byte[]>>>();
            LinearTrend trend = Trend();
            charts.Add(new KeyValuePair<Control, Func<byte[]>>(trend, trend.getImage));
            LinearTrendByTime day = ByTime();
            charts.Add(new KeyValuePair<Control, Func<byte[]>>(day, day.getImage));
            LinearTrendByWeek week = ByWeek();
            charts.Add(new KeyValuePair<Control, Func<byte[]>>(week, week.getImage));
            PressureLinearTrend pressure = Pressure();
            charts.Add(new KeyValuePair<Control, Func<byte[]>>(pressure, pressure.getImage));
            PressureLinearTrendByWeek pressureWeek = PressureByWeek();
            charts.Add(new KeyValuePair<Control, Func<byte[]>>(pressureWeek, pressureWeek.getImage));

            // Only the exact pair "--save DIR" takes this path; the charts are rendered through
            // getImage and no window is shown.
            if (args.Length == 2 && args[0] == "--save")
            {
                // CreateDirectory does nothing when the folder already exists, and it also creates
                // any missing parent folders.
                Directory.CreateDirectory(args[1]);
                // File names come from each control's Name, and WriteAllBytes replaces an existing
                // file, so two controls with the same Name would end up in one file.
                foreach (KeyValuePair<Control, Func<byte[]>> chart in charts)
                    File.WriteAllBytes(Path.Combine(args[1], chart.Key.Name + ".png"), chart.Value());
                return 0;
            }
            // Any other argument list, such as a lone "--save", prints the usage line and exits
            // with code 2.
            if (args.Length > 0)
            {
                Console.Error.WriteLine("usage: ChartExample.exe [--save DIR]");
                return 2;
            }

            // One tab per chart, titled with the control's Name, in the order of the list above.
            TabControl tabs = new TabControl { Dock = DockStyle.Fill };
            foreach (KeyValuePair<Control, Func<byte[]>> chart in charts)
            {
                TabPage page = new TabPage(chart.Key.Name);
                page.Controls.Add(chart.Key);
                tabs.TabPages.Add(page);
            }
            Form form = new Form { Text = "PCLinkMSChart example", ClientSize = new Size(710, 440) };
            form.Controls.Add(tabs);
            // Blocks until the window is closed, after which Main returns 0.
            Application.Run(form);
            return 0;
        }

        /// <summary>
        /// The date is written as yyyy/MM/dd with the invariant culture, so its digits and
        /// separators do not depend on the machine, and is then passed with Lang to
        /// PublicFunction.transOSDate. LinearTrendByWeek later parses mDate with Convert.ToDateTime
        /// under the current culture, so the result must be a form that culture can read.
        /// </summary>
        private static string DateText(DateTime day)
        {
            return PublicFunction.transOSDate(day.ToString("yyyy/MM/dd", CultureInfo.InvariantCulture), Lang);
        }

        /// <summary>
        /// Only the hour and minute matter; the fixed date just carries them into a DateTime so
        /// they can be formatted with the pattern from PublicFunction.getOSTimeFormat. The hour
        /// must be 0 to 23, or the DateTime constructor throws.
        /// </summary>
        private static string TimeText(int hour, int minute)
        {
            return new DateTime(2020, 1, 1, hour, minute, 0).ToString(PublicFunction.getOSTimeFormat(), CultureInfo.InstalledUICulture);
        }

        /// <summary>Glucose in mg/dL: three slots a day for a week, two general readings on odd days.</summary>
        private static List<MPDataStruct> GlucoseReadings()
        {
            List<MPDataStruct> list = new List<MPDataStruct>();
            // Day 0 is Start and day 6 the Sunday after it. Each day gets one reading in each of
            // slots 0, 1 and 2, plus a second slot-0 reading on odd days, which makes 24 readings
            // in all.
            for (int d = 0; d < 7; d++)
            {
                for (short slot = 0; slot < 3; slot++)
                {
                    for (int n = 0; n < (slot == 0 && d % 2 == 1 ? 2 : 1); n++)
                    {
                        MPDataStruct reading = new MPDataStruct();
                        reading.hasValue = true;
                        // The value cycles through eight steps of 9 and rises by 20 per slot,
                        // giving 95 to 198. For day 1, slot 0, second reading: (5 + 0 + 7) % 8 =
                        // 4, so 95 + 36 = 131.
                        reading.PValue = 95 + 9 * ((d * 5 + slot * 3 + n * 7) % 8) + 20 * slot;
                        // NaN means there is no secondary value, so LinearTrendByWeek leaves the
                        // secondary line out of the tooltip and never reads iSStatus or the S
                        // names.
                        reading.SValue = float.NaN;
                        reading.mDate = DateText(Start.AddDays(d));
                        // The minute is (10 × day) % 60, so days 0 to 6 give 0, 10, … 50, 0; the
                        // second general reading comes two hours after the first, at 9.
                        reading.mTime = TimeText(Hours[slot] + 2 * n, 10 * d % 60);
                        reading.sShowPName = "Glucose";
                        reading.sShowPUnit = "mg/dL";
                        reading.sShowSName = reading.sShowSUnit = "";
                        // PSlot chooses the bucket in LinearTrendByWeek.decideData: 0 goes to the
                        // first series, 1 to the second, and every other value to the third.
                        reading.PSlot = slot;
                        reading.iSStatus = 3;
                        list.Add(reading);
                    }
                }
            }
            return list;
        }

        private static List<BPDataStruct> PressureReadings()
        {
            List<BPDataStruct> list = new List<BPDataStruct>();
            for (int d = 0; d < 7; d++)
            {
                // Two readings a day for seven days, at 8:15 and 20:15, fourteen in all.
                for (int n = 0; n < 2; n++)
                {
                    BPDataStruct reading = new BPDataStruct();
                    reading.hasValue = true;
                    // Systolic runs 118 to 142 in steps of 4, diastolic 72 to 84 in steps of 3,
                    // and pulse 64 to 79 in steps of 5. For day 2, reading 1: systolic (6 + 5) % 7
                    // = 4 gives 134, diastolic (4 + 1) % 5 = 0 gives 72, and pulse (2 + 3) % 4 = 1
                    // gives 69.
                    reading.SysValue = 118 + 4 * ((d * 3 + n * 5) % 7);
                    reading.DiaValue = 72 + 3 * ((d * 2 + n) % 5);
                    reading.HRValue = 64 + 5 * ((d + n * 3) % 4);
                    reading.mDate = DateText(Start.AddDays(d));
                    reading.mTime = TimeText(n == 0 ? 8 : 20, 15);
                    list.Add(reading);
                }
            }
            return list;
        }

        private static LinearTrend Trend()
        {
            LinearTrend chart = new LinearTrend(Lang);
            chart.setSlotName(SlotNames);
            chart.setHiLoName(new[] { "Hi", "Lo" });
            // In LinearTrendByWeek, 99 is the value that lists all three slots in the legend.
            chart.setSlotisAll(99);
            chart.setAxisTitle("Date", "mg/dL");
            chart.setShowP1Para = "Glucose";
            // Two is the most readings that GlucoseReadings gives any one date in one slot, namely
            // the general readings on odd days.
            chart.Para1MaxRecordCountByDate = 2;
            chart.Para1DataList = GlucoseReadings();
            chart.setPara1TargetRange(140, 70, "Target");
            // The query covers Start through Start plus six days, the same seven days the
            // generator fills.
            chart.ExeQuery(LTParaEnum.Glucose, Start, Start.AddDays(6), MPUnitEnum.mgdl, "mg/dL", true);
            chart.showChart();
            return chart;
        }

        private static LinearTrendByTime ByTime()
        {
            LinearTrendByTime chart = new LinearTrendByTime(Lang);
            chart.TimeStyle = MPTimeTrendEnum.MidnightToMidnight;
            chart.setSlotName(SlotNames);
            chart.setHiLoName(new[] { "Hi", "Lo" });
            chart.setSlotisAll(99);
            chart.setAxisTitle("Hour", "mg/dL");
            chart.setShowP1Para = "Glucose";
            chart.setShowAverage = "Avg";
            chart.Para1DataList = GlucoseReadings();
            chart.setPara1TargetRange(140, 70, "Target");
            chart.ExeQuery(LTParaEnum.Glucose, MPUnitEnum.mgdl, "mg/dL", true, true);
            chart.showChart();
            return chart;
        }

        private static LinearTrendByWeek ByWeek()
        {
            // Slot and Hi/Lo names must be set before ExeQuery, because addPoint reads them there.
            LinearTrendByWeek chart = new LinearTrendByWeek(Lang);
            chart.setSlotName(SlotNames);
            chart.setHiLoName(new[] { "Hi", "Lo" });
            chart.setSlotisAll(99);
            chart.setAxisTitle("Weekday", "mg/dL");
            chart.setShowP1Para = "Glucose";
            chart.setShowAverage = "Avg";
            // Replaces the default long names. It must start at Monday, because decideDay maps
            // Monday to index 0.
            chart.setWeekList = new List<string> { "Mon", "Tue", "Wed", "Thu", "Fri", "Sat", "Sun" };
            chart.Para1DataList = GlucoseReadings();
            // Upper bound first, then lower; setPara1TargetRange throws when the lower bound is
            // greater than the upper one.
            chart.setPara1TargetRange(140, 70, "Target");
            // For glucose in mg/dL, decideRank gives a Y step of 50; the two trues turn on the
            // target band and the average lines.
            chart.ExeQuery(LTParaEnum.Glucose, MPUnitEnum.mgdl, "mg/dL", true, true);
            // showChart must come after ExeQuery, because it reads the step and the reading
            // extremes that ExeQuery computed.
            chart.showChart();
            return chart;
        }

        private static PressureLinearTrend Pressure()
        {
            PressureLinearTrend chart = new PressureLinearTrend(Lang);
            chart.setAxisTitle("Date", "mmHg", "bpm");
            chart.setLegends("Systolic", "Diastolic", "Pulse");
            chart.setTargetRange(90, 140, 60, 90, 60, 100, "Systolic target", "Diastolic target", "Pulse target");
            chart.BPMaxRecordCountByDate = 2;
            chart.BPDataList = PressureReadings();
            chart.ExeQuery(Start, Start.AddDays(6), MPUnitEnum.mmHg, "mmHg", "bpm", true);
            chart.showChart();
            return chart;
        }

        private static PressureLinearTrendByWeek PressureByWeek()
        {
            PressureLinearTrendByWeek chart = new PressureLinearTrendByWeek(Lang);
            chart.setSlotName(new[] { "Systolic", "Diastolic", "Pulse" });
            // Each of the three values gets its own range, upper bound first, as with
            // setPara1TargetRange on the glucose charts.
            chart.setPara1TargetRange_Sys(140, 90, "Systolic target");
            chart.setPara1TargetRange_Dia(90, 60, "Diastolic target");
            chart.setPara1TargetRange_HR(100, 60, "Pulse target");
            chart.setAxisTitle("Weekday", "mmHg", "bpm");
            chart.setShowAverage = "Avg";
            chart.Para1DataList = PressureReadings();
            chart.ExeQuery(MPUnitEnum.mmHg, "mmHg", true, true, "bpm", true, true);
            chart.showChart();
            return chart;
        }
    }
}
