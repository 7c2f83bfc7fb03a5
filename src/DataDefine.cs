/*
 * Holds the shared look of the charts and a few helpers: a colour per slot for readings and for
 * averages, translucent target-band colours, marker shapes, a two-value max and min, and a fixed Y
 * range per parameter and unit for charts with no readings. LinearTrendByWeek uses the colours and
 * markers when it builds its series, and it calls returnMax, returnMin and decideNoDataMinMax when
 * showChart sets the Y view.
 */
using System.Drawing;
using System.Windows.Forms.DataVisualization.Charting;

namespace PCLinkMSChart
{
    /// <summary>
    /// 圖表共用定義: colours, marker styles and the fixed Y ranges of the charts
    /// </summary>
    public static class DataDefine
    {
        /// <summary>
        /// One marker colour per slot: P1 for the general slot, and P2 and P3 for the other two
        /// slots in LinearTrendByWeek.
        /// </summary>
        public static readonly Color COLOR_P1ALL = Color.FromArgb(255, 128, 0);
        public static readonly Color COLOR_P2ALL = Color.Blue;
        public static readonly Color COLOR_P3ALL = Color.FromArgb(0, 160, 0);
        /// <summary>
        /// Darker companions of the slot colours, used for the average markers and average lines of
        /// the same slots.
        /// </summary>
        public static readonly Color COLOR_P1Avg = Color.FromArgb(192, 64, 0);
        public static readonly Color COLOR_P2Avg = Color.FromArgb(0, 0, 139);
        public static readonly Color COLOR_P3Avg = Color.FromArgb(0, 100, 0);
        // Translucent, so that the readings show through the target bands.
        public static readonly Color COLOR_Target = Color.FromArgb(64, 0, 192, 0);
        public static readonly Color COLOR_Target1 = Color.FromArgb(64, 0, 128, 255);
        /// <summary>
        /// Background for both the whole chart and its plotting area.
        /// </summary>
        public static readonly Color COLOR_BACK = Color.White;

        /// <summary>
        /// Marker shapes follow the same slot order; the averages of every slot share the cross and
        /// differ only by colour.
        /// </summary>
        public static readonly MarkerStyle MarkerStyle_1 = MarkerStyle.Circle;
        public static readonly MarkerStyle MarkerStyle_2 = MarkerStyle.Diamond;
        public static readonly MarkerStyle MarkerStyle_3 = MarkerStyle.Triangle;
        public static readonly MarkerStyle MarkerStyle_AVG = MarkerStyle.Cross;

        /// <summary>
        /// On a tie, or when either value is NaN, both returnMax and returnMin return b, because
        /// each comparison is then false.
        /// </summary>
        public static double returnMax(double a, double b)
        {
            return a > b ? a : b;
        }

        public static double returnMin(double a, double b)
        {
            return a < b ? a : b;
        }

        /// <summary>
        /// 沒有資料時的Y軸範圍. Returns false, leaving both values as they were, for a parameter and
        /// unit without a fixed range. BP_HR comes with the blood pressure unit.
        /// </summary>
        public static bool decideNoDataMinMax(LTParaEnum mPara, MPUnitEnum mUnit, ref double maxValue, ref double minValue)
        {
            // Minimums are not always zero: Hb, HCT, Irt, BP and BP_HR start above 0. For example,
            // temperature in Fahrenheit gives 86 to 104.
            double max, min;
            switch (mPara)
            {
                case LTParaEnum.Glucose:
                    if (mUnit == MPUnitEnum.mgdl) { max = 200; min = 0; }
                    else if (mUnit == MPUnitEnum.mmol) { max = 11; min = 0; }
                    else return false;
                    break;
                case LTParaEnum.Ketone:
                    // Parameters that accept a single unit return false for any other, so Ketone
                    // in mg/dL leaves the caller's values untouched.
                    if (mUnit != MPUnitEnum.mmol) return false;
                    max = 5; min = 0;
                    break;
                case LTParaEnum.CHOL:
                    if (mUnit == MPUnitEnum.mgdl) { max = 250; min = 0; }
                    else if (mUnit == MPUnitEnum.mmol) { max = 5; min = 0; }
                    else return false;
                    break;
                case LTParaEnum.UA:
                    if (mUnit == MPUnitEnum.mgdl) { max = 10; min = 0; }
                    else if (mUnit == MPUnitEnum.uM) { max = 590; min = 0; }
                    else return false;
                    break;
                case LTParaEnum.LAC:
                    if (mUnit != MPUnitEnum.mmol) return false;
                    max = 10; min = 0;
                    break;
                case LTParaEnum.Hb:
                    if (mUnit != MPUnitEnum.gdl) return false;
                    max = 20; min = 5;
                    break;
                case LTParaEnum.HCT:
                    if (mUnit != MPUnitEnum.Percent) return false;
                    max = 60; min = 40;
                    break;
                case LTParaEnum.Irt:
                    if (mUnit == MPUnitEnum.C) { max = 40; min = 30; }
                    else if (mUnit == MPUnitEnum.F) { max = 104; min = 86; }
                    else return false;
                    break;
                case LTParaEnum.BP:
                    if (mUnit == MPUnitEnum.mmHg) { max = 150; min = 60; }
                    else if (mUnit == MPUnitEnum.Kpa) { max = 20; min = 8; }
                    else return false;
                    break;
                case LTParaEnum.BP_HR:
                    // Pulse does not depend on the pressure unit: both mmHg and Kpa give 100 and
                    // 50.
                    if (mUnit != MPUnitEnum.mmHg && mUnit != MPUnitEnum.Kpa) return false;
                    max = 100; min = 50;
                    break;
                // Non, and any value outside the listed parameters, end here.
                default:
                    return false;
            }
            // The outputs are written only after a match, so a false return leaves both ref
            // arguments as they were passed; LinearTrendByWeek.showChart throws in that case.
            maxValue = max;
            minValue = min;
            return true;
        }
    }
}
