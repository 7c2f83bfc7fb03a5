using System.Collections.Generic;

namespace PCLinkMSChart
{
    /// <summary>
    /// 量測項目 (meter parameter)
    /// </summary>
    public enum LTParaEnum
    {
        Non,
        Glucose,
        Ketone,
        CHOL,
        UA,
        LAC,
        Hb,
        HCT,
        Irt,
        BP,
        BP_HR
    }

    /// <summary>
    /// 量測單位 (unit of a parameter)
    /// </summary>
    public enum MPUnitEnum
    {
        mgdl,
        mmol,
        uM,
        gdl,
        Percent,
        C,
        F,
        mmHg,
        Kpa
    }

    /// <summary>
    /// X軸標籤間距 (date label step of a trend chart)
    /// </summary>
    public enum MPTrendAxisXEnum
    {
        day1,
        day2,
        week,
        month
    }

    /// <summary>
    /// 標準日起點 (where a standard day starts)
    /// </summary>
    public enum MPTimeTrendEnum
    {
        MidnightToMidnight,
        NoonToNoon
    }

    /// <summary>
    /// 一筆量測資料 (one reading of a meter parameter)
    /// </summary>
    public struct MPDataStruct
    {
        public bool hasValue;
        public float PValue;
        public float SValue;
        public string mDate;
        public string mTime;
        public string sShowPName;
        public string sShowPUnit;
        public string sShowSName;
        public string sShowSUnit;
        public short PSlot;
        public int iSStatus;
    }

    /// <summary>
    /// 一筆血壓資料 (one blood pressure reading)
    /// </summary>
    public struct BPDataStruct
    {
        public bool hasValue;
        public float SysValue;
        public float DiaValue;
        public float HRValue;
        public string mDate;
        public string mTime;
    }

    /// <summary>
    /// 平均值 (an average over a period starting at mDate)
    /// </summary>
    public struct AvgStruct
    {
        public float Avg;
        public int count;
        public string mDate;
    }

    /// <summary>
    /// 區段平均 (sum or average of one slot and its reading count)
    /// </summary>
    public struct SDAvgStruct
    {
        public float Avg;
        public int recCount;
    }

    /// <summary>
    /// 第一筆與最後一筆的索引 (first and last index holding a reading)
    /// </summary>
    public struct FirstLastStruct
    {
        public int firstIdx;
        public int lastIdx;
    }

    /// <summary>
    /// 標準日的一天資料 (the readings of one date in a standard day)
    /// </summary>
    public struct MPStandDayStruct
    {
        public string mDate;
        public List<MPStandDayTimeStruct> timeLink;
    }

    /// <summary>
    /// 標準日的一筆資料 (one reading placed in a standard day)
    /// </summary>
    public struct MPStandDayTimeStruct
    {
        public float P1Value;
        public float P2Value;
        public string sShowPName;
        public string sShowPUnit;
        public string sShowSName;
        public string sShowSUnit;
        public string mTime;
        public int iSStatus;
        public short section0;
        public short section12;
    }

    /// <summary>
    /// 標準週的一天資料 (the readings of one date in a standard week)
    /// </summary>
    public struct MPStandardWeekStruct
    {
        public string mDate;
        public List<MPStandWeekTimeStruct> timeLink;
    }

    /// <summary>
    /// 標準週的一筆資料 (one reading placed in a standard week)
    /// </summary>
    public struct MPStandWeekTimeStruct
    {
        public float P1Value;
        public float P2Value;
        public string sShowPName;
        public string sShowPUnit;
        public string sShowSName;
        public string sShowSUnit;
        public string mTime;
        public int iSStatus;
        public short section0;
    }

    /// <summary>
    /// 血壓標準週的一天資料 (the blood pressure readings of one date in a standard week)
    /// </summary>
    public struct BPStandardWeekStruct
    {
        public string mDate;
        public List<BPStandWeekTimeStruct> timeLink;
    }

    /// <summary>
    /// 血壓標準週的一筆資料 (one blood pressure reading placed in a standard week)
    /// </summary>
    public struct BPStandWeekTimeStruct
    {
        public float SysValue;
        public float DiaValue;
        public short HRValue;
        public string mTime;
        public short section0;
    }
}
