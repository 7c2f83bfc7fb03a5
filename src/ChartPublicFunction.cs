using System;

namespace PCLinkMSChart
{
    /// <summary>
    /// 圖表共用副程式: the Y grid step of a parameter and the rounding of averages
    /// </summary>
    public class ChartPublicFunction
    {
        /// <summary>
        /// 決定Y軸刻度間距. Returns false, leaving rank as it was, for a parameter and unit
        /// without a step. BP_HR comes with the blood pressure unit.
        /// </summary>
        public bool decideRank(LTParaEnum mPara, MPUnitEnum mUnit, ref float rank)
        {
            float step;
            switch (mPara)
            {
                case LTParaEnum.Glucose:
                    if (mUnit == MPUnitEnum.mgdl) step = 50;
                    else if (mUnit == MPUnitEnum.mmol) step = 2;
                    else return false;
                    break;
                case LTParaEnum.Ketone:
                    if (mUnit != MPUnitEnum.mmol) return false;
                    step = 1;
                    break;
                case LTParaEnum.CHOL:
                    if (mUnit == MPUnitEnum.mgdl) step = 50;
                    else if (mUnit == MPUnitEnum.mmol) step = 1;
                    else return false;
                    break;
                case LTParaEnum.UA:
                    if (mUnit == MPUnitEnum.mgdl) step = 2;
                    else if (mUnit == MPUnitEnum.uM) step = 100;
                    else return false;
                    break;
                case LTParaEnum.LAC:
                    if (mUnit != MPUnitEnum.mmol) return false;
                    step = 2;
                    break;
                case LTParaEnum.Hb:
                    if (mUnit != MPUnitEnum.gdl) return false;
                    step = 5;
                    break;
                case LTParaEnum.HCT:
                    if (mUnit != MPUnitEnum.Percent) return false;
                    step = 10;
                    break;
                case LTParaEnum.Irt:
                    if (mUnit == MPUnitEnum.C) step = 2;
                    else if (mUnit == MPUnitEnum.F) step = 4;
                    else return false;
                    break;
                case LTParaEnum.BP:
                    if (mUnit == MPUnitEnum.mmHg) step = 20;
                    else if (mUnit == MPUnitEnum.Kpa) step = 1;
                    else return false;
                    break;
                case LTParaEnum.BP_HR:
                    if (mUnit != MPUnitEnum.mmHg && mUnit != MPUnitEnum.Kpa) return false;
                    step = 20;
                    break;
                default:
                    return false;
            }
            rank = step;
            return true;
        }

        /// <summary>
        /// 四捨五入: rounds to the given decimals with halves away from zero, on the value as it
        /// is written (2.25 gives 2.3, 121.666 gives 121.7).
        /// </summary>
        public static float ProRound(float value, int digits)
        {
            if (float.IsNaN(value) || float.IsInfinity(value))
                return value;
            return (float)Math.Round((decimal)value, digits, MidpointRounding.AwayFromZero);
        }
    }
}
