/*
 * Draws one day of readings as a scatter chart over 96 quarter-hour positions, with one point
 * series per slot (Gen, AC, PC), optional per-hour average lines and a shaded target band. A
 * caller sets the slot names, axis titles, target range and data list, calls ExeQuery to rebuild
 * the series, axes and points, and then calls showChart to add the target band and fit the Y view.
 * ExeQuery runs chartInit, decideData, the three addPoint calls, addAvgLine, showChartInfo and
 * changeAxisXLabel in that order. decideData fills the per-slot day lists, the hour-sum arrays and
 * the Y extremes that the later steps and showChart read. A TimeStyle of NoonToNoon switches every
 * step to indexes shifted by twelve hours.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Windows.Forms.DataVisualization.Charting;
using System.Drawing;
using System.IO;

namespace PCLinkMSChart
{
    public partial class LinearTrendByTime : UserControl
    {
        private string APP_Language = "en-US";
        /// <summary>
        /// Shared by the X and Y axis labels; chartInit assigns this one instance to both axes.
        /// </summary>
        private Font labelFont = new Font("Arial", 8);
        private ChartPublicFunction _myPFunction;

        private string radioCheckPic;
        private string radioUnCheckPic;

        private Color _colorP1;
        private Color _colorP2;
        private Color _colorP3;
        private Color _colorP1Avg;
        private Color _colorP2Avg;
        private Color _colorP3Avg;

        private LTParaEnum _Para1;          //機能項目1
        private MPUnitEnum _Para1Unit;      //單位1(Gen，AC，PC)
        private float _Para1YRank;          //資料級距1
        private string _Para1ShowUnit;      //Para1顯示單位字串

        private string _XaxisTitle = "";       //X軸標題
        private string _Y1axisTitle = "";      //Y1軸標題

        private string[] _SlotName;
        private string[] _HiLoName;

        private bool _bShowTargetRange = false;
        private bool _bShowAvg = false;        

        /// <summary>
        /// True lays the day out from 00 to 23; false lays it out from 12 through 23 and then 00 to
        /// 11. It picks section0 or section12, the plain or the 12 average arrays, and the label
        /// set.
        /// </summary>
        private Boolean _IsNowMidnight;
        /// <summary>
        /// Largest and smallest P1Value that decideData sees over all slots. chartInit resets them
        /// to 0 and 999, so a day whose values all exceed 999 leaves the minimum at 999, and one
        /// whose values are all negative leaves the maximum at 0.
        /// </summary>
        private float _P1YMax;
        private float _P1YMin;

        /// <summary>
        /// Target band bounds stay 0 until setPara1TargetRange is called. showChart folds them into
        /// the Y range even when the band itself is not drawn.
        /// </summary>
        private float _Para1_Taraget_U = 0;
        private float _Para1_Taraget_L = 0;

        private string _strPara1;
        private string _strPara2;
        private string _strAvg;
        private string _strTargetRangePara1;

        /// <summary>
        /// Per-slot hour buckets of 96 entries, 24 hours times 4 quarter sections, of which only
        /// every fourth index (hour * 4) is filled. While filling, Avg holds the running sum, not
        /// the mean. The 12 arrays hold the same sums with the hour shifted by twelve for the
        /// noon-to-noon layout. The Draw arrays receive the divided and interpolated values that
        /// addAvgLine plots.
        /// </summary>
        SDAvgStruct[] AvgData_Gen = new SDAvgStruct[96];
        SDAvgStruct[] AvgData12_Gen = new SDAvgStruct[96];
        SDAvgStruct[] AvgDataDraw_Gen = new SDAvgStruct[96];

        SDAvgStruct[] AvgData_AC = new SDAvgStruct[96];
        SDAvgStruct[] AvgData12_AC = new SDAvgStruct[96];
        SDAvgStruct[] AvgDataDraw_AC = new SDAvgStruct[96];

        SDAvgStruct[] AvgData_PC = new SDAvgStruct[96];
        SDAvgStruct[] AvgData12_PC = new SDAvgStruct[96];
        SDAvgStruct[] AvgDataDraw_PC = new SDAvgStruct[96];

        /// <summary>
        /// Built by decideSectionArray as the start minutes 0, 15, 30 and 45.
        /// </summary>
        int[] sectionArray;         //四等分1小時的陣列

        /// <summary>
        /// Only showChartInfo reads this, so points of all three slots are plotted whatever its
        /// value.
        /// </summary>
        int  _bSlotisAll;           //1:AC 2:PC 0:Gen 99:Total
        /// <summary>
        /// Records as supplied. decideData splits them into the three per-slot day lists below,
        /// each a list of days holding that day's readings in input order.
        /// </summary>
        private List<MPDataStruct> _Para1DataList;
        private List<MPStandDayStruct> _MPDataList_Gen;
        private List<MPStandDayStruct> _MPDataList_AC;
        private List<MPStandDayStruct> _MPDataList_PC;

        /// <summary>
        /// InitializeComponent builds Chart1 from the designer layout, and init then sets the
        /// default midnight layout, the helper object and the series colours.
        /// </summary>
        public LinearTrendByTime(string APP_Lang)
        {
            APP_Language = APP_Lang;
            InitializeComponent();
            init();
        }

        private void init()
        {
            _myPFunction = new ChartPublicFunction();
            _Para1 = LTParaEnum.Non;
            _IsNowMidnight = true;

            radioCheckPic = Application.StartupPath + "\\image\\radio_checked.png";
            radioUnCheckPic = Application.StartupPath + "\\image\\radio_unchecked.png";

            _colorP1 = DataDefine.COLOR_P1ALL;
            _colorP2 = DataDefine.COLOR_P2ALL;
            _colorP3 = DataDefine.COLOR_P3ALL;
            _colorP1Avg = DataDefine.COLOR_P1Avg;
            _colorP2Avg = DataDefine.COLOR_P2Avg;
            _colorP3Avg = DataDefine.COLOR_P3Avg;
        }


        #region Public 引數和方法===

        /// <summary>
        /// Write-only; a value other than the two handled leaves the current layout unchanged. The
        /// change shows only after the next ExeQuery, because section choice, averages and labels
        /// are applied there.
        /// </summary>
        public MPTimeTrendEnum TimeStyle
        {
            set
            {
                switch (value)
                {
                    case MPTimeTrendEnum.MidnightToMidnight:
                        _IsNowMidnight = true;
                        break;
                    case MPTimeTrendEnum.NoonToNoon:
                        _IsNowMidnight = false;
                        break;
                }
            }
        }


        /// <summary>
        /// 圖上色塊上下限應該要抓到算法順數應該要跟圖上色塊一致
        /// </summary>
        /// <param name="mTargetUpper">目標區間上限</param>
        /// <param name="mTargetLow">目標區間下限</param>
        /// <param name="mTargetRange"></param>
        public void setPara1TargetRange(Single mTargetUpper, Single mTargetLow,String mTargetRange)
        {
            // Equal bounds are accepted and give a zero-height band. The bounds are only stored
            // here and take effect in the next showChart.
            if (mTargetLow > mTargetUpper)
            {
                throw new Exception("Upper value is greater than low value");
            }
            else
            {
                _Para1_Taraget_L = mTargetLow;
                _Para1_Taraget_U = mTargetUpper;
                _strTargetRangePara1 = mTargetRange;
            }
        }


        /// <summary>
        /// 這個陣列請給LinearDataAccess的Query呼叫後的汳回值
        /// </summary>
        public List<MPDataStruct> Para1DataList
        {
            // The list is kept as given, and the chart reflects changes to it only after ExeQuery
            // runs again.
            set { _Para1DataList = value; }
            get { return _Para1DataList; }
        }

        /// <summary>
        /// 要顯示在Lagend的名稱
        /// </summary>
        public string setShowP1Para
        {
            set { _strPara1 = value; }
        }

        /// <summary>
        /// 要顯示在Lagend的名稱
        /// </summary>
        public string setShowAverage
        {
            set { _strAvg = value; }
        }

        /// <summary>
        /// 要顯示在Lagend的名稱
        /// </summary>
        public string setShowP2Para
        {
            set { _strPara2 = value; }
        }

        /// <summary>
        /// Only chartInit reads these titles, so new titles appear on the next ExeQuery.
        /// </summary>
        public void setAxisTitle(string xTitle, string y1Title)
        {
            _XaxisTitle = xTitle;
            _Y1axisTitle = y1Title;
        }
       
        
    
        /// <summary>
        /// 目標所屬狀態陣列
        /// </summary>
        /// <param name="HiLoName">0:hi 1:low</param>
        public void setHiLoName(string[] HiLoName)
        {
            // addPoint reads index 0 for a secondary status of 1 and index 1 for status 2, so with
            // such records the array needs two entries.
            _HiLoName = HiLoName;
        }

        /// <summary>
        /// slot名稱陣列
        /// </summary>
        /// <param name="SlotName">0:Generation,1:AC,2:PC</param>
        public void setSlotName(string[] SlotName)
        {
            // addPoint reads indexes 0 to 2 for the legend text of all three slots on every
            // ExeQuery, so the array needs at least three entries.
            _SlotName = SlotName;
        }



        /// <summary>
        /// 資料選擇
        /// </summary>
        /// <param name="bSlotisAll">1:AC 2:PC 0:Gen 99:Total</param>
        public void setSlotisAll(int bSlotisAll)
        {
            // Only changes which legend entries show; it is applied by the next ExeQuery.
            _bSlotisAll = bSlotisAll;
        }

        /// <summary>
        /// 執行查詢
        /// </summary>
        /// <param name="mPara1">選擇要顯示的資料</param>
        /// <param name="mPara1Unit">選擇數值單位AC,PC,Gen</param>
        /// <param name="mPara1ShowUnit">Para1顯示單位字串</param>        
        /// <param name="mShowTargetRange">是否要顯示目標值,需要則先去設定setPara1TargetRange</param>
        /// <param name="mShowAvg">是否要顯示Average的曲線圖</param>
        /// <returns>ture or false </returns>
        public bool ExeQuery(LTParaEnum mPara1, MPUnitEnum mPara1Unit, string mPara1ShowUnit, bool mShowTargetRange, bool mShowAvg)
        {
            bool result = false;
            // The rank is reset before decideRank receives it by ref. When decideRank returns
            // false, the method returns false without touching the chart.
            _Para1YRank = 0;
            try
            {
                _Para1 = mPara1;
                _Para1Unit = mPara1Unit;
                _Para1ShowUnit = mPara1ShowUnit;
                _bShowTargetRange = mShowTargetRange;
                _bShowAvg = mShowAvg;

                // The order matters. chartInit reads _Para1YRank for the Y interval and recreates
                // the series that addPoint and addAvgLine fill. decideData must run before the
                // point and average steps, since it builds the day lists, the hour sums and the Y
                // extremes. The Y view and target band are set later by showChart, not here.
                if (_myPFunction.decideRank(_Para1, _Para1Unit, ref _Para1YRank))
                {
                    chartInit();                    
                    decideData();
                    // Indexes 0, 1 and 2 map to the Gen, AC and PC series and day lists.
                    addPoint(0);
                    addPoint(1);
                    addPoint(2);
                    addAvgLine();
                    showChartInfo(_bSlotisAll);
                    changeAxisXLabel();
                    result = true;
                }
                else
                {
                    result = false;
                }

                return result;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// 控制圖例是否要顯示
        /// </summary>
        /// <param name="_bSlotisAll"></param>
        private void showChartInfo(int _bSlotisAll)
        {
            // Every Point and AvgLine legend entry is hidden first and then shown for the chosen
            // slot; a value other than 0, 1, 2 or 99 leaves all of them hidden. The parameter
            // hides the field of the same name. AvgPoint entries are kept out of the legend by
            // addAvgLine.
            Chart1.Series["P1Point"].IsVisibleInLegend = Chart1.Series["P1AvgLine"].IsVisibleInLegend = Chart1.Series["P2Point"].IsVisibleInLegend = Chart1.Series["P2AvgLine"].IsVisibleInLegend = Chart1.Series["P3Point"].IsVisibleInLegend = Chart1.Series["P3AvgLine"].IsVisibleInLegend = false;
            if (_bSlotisAll == 0)
                Chart1.Series["P1Point"].IsVisibleInLegend = Chart1.Series["P1AvgLine"].IsVisibleInLegend = true;
            if (_bSlotisAll == 1)
                Chart1.Series["P2Point"].IsVisibleInLegend = Chart1.Series["P2AvgLine"].IsVisibleInLegend = true;
            if (_bSlotisAll == 2)
                Chart1.Series["P3Point"].IsVisibleInLegend = Chart1.Series["P3AvgLine"].IsVisibleInLegend = true;
            if (_bSlotisAll == 99)
                Chart1.Series["P1Point"].IsVisibleInLegend = Chart1.Series["P1AvgLine"].IsVisibleInLegend = Chart1.Series["P2Point"].IsVisibleInLegend = Chart1.Series["P2AvgLine"].IsVisibleInLegend = Chart1.Series["P3Point"].IsVisibleInLegend = Chart1.Series["P3AvgLine"].IsVisibleInLegend = true;
        }

        public void showChart()
        {            
            // Both bounds come from the target band and from the data extremes, each pushed half a
            // rank outward and snapped to a multiple of the rank. Example with rank 10, target 70
            // to 140 and data 82 to 163: upper (140 + 5) / 10 = 14.5 rounds up to 150 and (163 +
            // 5) / 10 = 16.8 to 170. Lower (70 - 5) / 10 = 6.5 rounds down to 60 and (82 - 5) / 10
            // = 7.7 to 70. returnMax and returnMin then combine each pair.
            Double para1_Y_Max = 0;
            Double para1_Y_Min = 0;                        

            // The band is added only when ExeQuery was told to show it. chartInit replaces the
            // chart area, so any band from an earlier call is gone either way.
            if (_bShowTargetRange)
            {
                ShowTargetRange();
            }

            if (_Para1DataList != null && _Para1DataList.Count > 0)
            {
                para1_Y_Max = Math.Ceiling(Convert.ToSingle((_Para1_Taraget_U + _Para1YRank / 2) / _Para1YRank)) * _Para1YRank;
                para1_Y_Min = Math.Floor(Convert.ToSingle((_Para1_Taraget_L  - _Para1YRank / 2) / _Para1YRank)) * _Para1YRank;

                para1_Y_Max = DataDefine.returnMax(para1_Y_Max, Math.Ceiling(Convert.ToSingle((_P1YMax + _Para1YRank / 2) / _Para1YRank)) * _Para1YRank);
                para1_Y_Min = DataDefine.returnMin(para1_Y_Min, Math.Floor(Convert.ToSingle((_P1YMin - _Para1YRank / 2) / _Para1YRank)) * _Para1YRank);
                // A negative lower bound is clamped to 0, so values below zero fall outside the
                // view.
                if (para1_Y_Min < 0)
                    para1_Y_Min = 0;
            }
            else
            {
                // With no records, the range comes from DataDefine.decideNoDataMinMax for the
                // current parameter and unit, and a false result throws.
                if (!DataDefine.decideNoDataMinMax(_Para1, _Para1Unit, ref para1_Y_Max, ref para1_Y_Min))
                {
                    throw new Exception("Fail to decide Para1 no data min & max");
                }
            }

            // Zoom sets the visible Y window and leaves the axis Minimum and Maximum, which
            // chartInit set to NaN, on automatic.
            Chart1.ChartAreas[0].AxisY.ScaleView.Zoom(para1_Y_Min, para1_Y_Max);

            Chart1.Invalidate();
        }

        #endregion

        #region 私有方法==
        /// <summary>
        /// 呈現Target的色塊
        /// </summary>
        private void ShowTargetRange()
        {
            // No Interval is set on the strip, so it is drawn once, starting at the lower bound
            // with a height of upper minus lower. The tooltip shows the range name, both bounds
            // and the display unit.
            StripLine stripLine_Para1 = new StripLine();
            stripLine_Para1.IntervalOffset = _Para1_Taraget_L;
            stripLine_Para1.StripWidth = _Para1_Taraget_U - _Para1_Taraget_L;
            stripLine_Para1.BackColor = DataDefine.COLOR_Target;
            stripLine_Para1.ToolTip = _strTargetRangePara1 + " :" + _Para1_Taraget_L.ToString() + "~" + _Para1_Taraget_U.ToString() + " " + _Para1ShowUnit;
            
            // Clearing first keeps repeated showChart calls from stacking bands.
            Chart1.ChartAreas[0].AxisY.StripLines.Clear();
            Chart1.ChartAreas[0].AxisY.StripLines.Add(stripLine_Para1);

        }

        private void changeAxisXLabel()
        {
            // Each hour label spans from two positions before to two positions after the hour's
            // first section index, which centres it there. For i = 3 the label covers 10 to 14 and
            // reads 03.
            double _data_width = 2;
            double _data_half = 2;

            Chart1.ChartAreas[0].AxisX.CustomLabels.Clear();

            if (_IsNowMidnight)
            {
                for (int i = 0; i <= 23; i++)
                {
                    Chart1.ChartAreas[0].AxisX.CustomLabels.Add((i * 4) - _data_width, (i * 4) + _data_half, i.ToString("00"));
                }
            }
            else
            {
                // In the noon-to-noon layout, position 0 reads 12 and position 48 reads 00,
                // matching the twelve-hour shift in section12 and in the 12 average arrays.
                for (int i = 0; i < 12; i++)
                {
                    Chart1.ChartAreas[0].AxisX.CustomLabels.Add((i * 4) - _data_width, (i * 4) + _data_half, (i + 12).ToString("00"));
                }
                for (int i = 12; i < 24; i++)
                {
                    Chart1.ChartAreas[0].AxisX.CustomLabels.Add((i * 4) - _data_width, (i * 4) + _data_half, (i - 12).ToString("00"));
                }
            }
        }      

        /// <summary>
        /// Chart圖統一初始化
        /// </summary>
        private void chartInit()
        {
            // Reset on each query so extremes of an earlier data set do not carry into showChart.
            _P1YMax = 0;
            _P1YMin = 999;
            Chart1.BackColor = DataDefine.COLOR_BACK;
            // Non-critical exceptions raised while rendering are suppressed.
            Chart1.SuppressExceptions = true;

            // Titles are rebuilt on each query, the X title first and the Y title second.
            Chart1.Titles.Clear();

            Title ax1 = Chart1.Titles.Add(_XaxisTitle);
            ax1.TextOrientation = TextOrientation.Horizontal;
            ax1.Font = new Font("Arial", 9f, FontStyle.Bold);
            ax1.ForeColor = Color.Navy;

            Title ay1 = Chart1.Titles.Add(_Y1axisTitle);
            ay1.TextOrientation = TextOrientation.Rotated90;
            ay1.Font = new Font("Arial", 9f, FontStyle.Bold);
            ay1.ForeColor = Color.Navy;
            
            // Positions are in percent of the chart: the X title sits at the lower right, and the
            // rotated Y title sits at the left edge.
            ax1.Position = new ElementPosition(80, 92, 20, 5);
            ay1.Position = new ElementPosition(1, 30, 5, 30);
                        

            // Replacing the area discards the designer's area settings (3D view, interlacing,
            // strip lines) and any target band, so everything the area needs is set again below.
            Chart1.ChartAreas.Clear();
            Chart1.ChartAreas.Add("Default");

            Chart1.ChartAreas[0].BackColor = DataDefine.COLOR_BACK;
            Chart1.ChartAreas[0].Position.X = 3;
            Chart1.ChartAreas[0].Position.Y = 2;
            Chart1.ChartAreas[0].Position.Width = 90;
            Chart1.ChartAreas[0].Position.Height = 89;
            // NaN leaves the Y limits automatic; showChart narrows the view with a zoom instead.
            Chart1.ChartAreas[0].AxisY.Minimum = Double.NaN;
            Chart1.ChartAreas[0].AxisY.Maximum = Double.NaN; 
            Chart1.ChartAreas[0].AxisY.ScaleView.Zoomable = true;
            Chart1.ChartAreas[0].AxisY.IsLogarithmic = false;
            Chart1.ChartAreas[0].AxisY.ScrollBar.Enabled = false;
            Chart1.ChartAreas[0].AxisY.LineColor = Color.Navy;
            Chart1.ChartAreas[0].AxisY.LabelStyle.Font = labelFont;            
            // Y grid lines and labels step by the rank obtained from decideRank.
            Chart1.ChartAreas[0].AxisY.Interval = _Para1YRank;
            Chart1.ChartAreas[0].AxisY.MajorGrid.LineDashStyle = ChartDashStyle.Dash;
            Chart1.ChartAreas[0].AxisY.MajorGrid.LineColor = Color.Navy;
            Chart1.ChartAreas[0].AxisY.LabelStyle.ForeColor = Color.Navy;


            Chart1.ChartAreas[0].AxisX.LabelStyle.Font = labelFont;
            Chart1.ChartAreas[0].AxisX.LabelStyle.ForeColor = Color.Navy;
            Chart1.ChartAreas[0].AxisX.MajorGrid.LineDashStyle = ChartDashStyle.Dash;
            Chart1.ChartAreas[0].AxisX.LineColor = Color.Navy;
            Chart1.ChartAreas[0].AxisX.MajorGrid.LineColor = Color.Navy;
            Chart1.ChartAreas[0].AxisX.ScrollBar.Enabled = false;
            Chart1.ChartAreas[0].AxisX.IsStartedFromZero = false;            
            // X runs from -4 to 96 in steps of 4, one step per hour over the 96 quarter sections.
            // The range leaves room for the hour-0 label, which starts at -2.
            Chart1.ChartAreas[0].AxisX.Minimum = -4;
            Chart1.ChartAreas[0].AxisX.Maximum = 96;

            Chart1.ChartAreas[0].BorderDashStyle = ChartDashStyle.Solid;
            

            Chart1.ChartAreas[0].AxisX.IsLogarithmic = false;            
            Chart1.ChartAreas[0].AxisX.Interval = 4;       

            // Series are recreated last, after the new area exists, and use the default area.
            setSeries();
        }

        private void decideData()
        {
            MPStandDayStruct sdnewItem;
            MPStandDayTimeStruct sdtimenewItem = new MPStandDayTimeStruct();
            
            string sddateString;
            string sdlastAcDate_PC = "0000.00.00";
            string sdlastAcDate_AC = "0000.00.00";
            string sdlastAcDate_Gen = "0000.00.00";

            // The day lists are new on each query. decideSectionArray must run before
            // decideOneHourSection is used below, and initAvgDataArrary zeroes the sums so
            // averages do not carry over from an earlier query.
            _MPDataList_Gen = new List<MPStandDayStruct>();
            _MPDataList_AC = new List<MPStandDayStruct>();
            _MPDataList_PC = new List<MPStandDayStruct>();

            decideSectionArray();
            initAvgDataArrary();

            if (_Para1DataList != null)
            {
                // A null list leaves all day lists empty and all sums at zero.
                for (int i = 0; i < _Para1DataList.Count; i++)
                {
                    sdtimenewItem.P1Value = _Para1DataList[i].PValue;
                    sdtimenewItem.P2Value = _Para1DataList[i].SValue;
                    sdtimenewItem.sShowPName = _Para1DataList[i].sShowPName;
                    sdtimenewItem.sShowPUnit = _Para1DataList[i].sShowPUnit;
                    sdtimenewItem.sShowSName = _Para1DataList[i].sShowSName;
                    sdtimenewItem.sShowSUnit = _Para1DataList[i].sShowSUnit;
                    sdtimenewItem.iSStatus = _Para1DataList[i].iSStatus;
                    sdtimenewItem.mTime = _Para1DataList[i].mTime;
                    //------
                    Int16 mHour = Convert.ToInt16(PublicFunction.transOSTime_Hour(_Para1DataList[i].mTime));
                    // mHour must be 0 to 23, since it indexes the 96-entry arrays at hour * 4.
                    // Averages are bucketed per hour, at the first section of that hour, rather
                    // than per quarter.
                    addToAvgArray(mHour, sdtimenewItem.P1Value, _Para1DataList[i].PSlot);
                    // section0 is hour * 4 plus the quarter taken from the minute, and section12
                    // repeats this with the hour moved twelve away. Example for a reading at hour
                    // 13, minute 40: minute 40 is quarter 2, so section0 = 13 * 4 + 2 = 54, and
                    // with the hour moved to 1, section12 = 6.
                    sdtimenewItem.section0 = Convert.ToInt16(mHour * 4 + decideOneHourSection(PublicFunction.transOSTime(sdtimenewItem.mTime)));
                    if (mHour < 12)
                        mHour += 12;
                    else
                        mHour -= 12;
                    sdtimenewItem.section12 = Convert.ToInt16(mHour * 4 + decideOneHourSection(PublicFunction.transOSTime(sdtimenewItem.mTime)));

                    // The extremes cover every record, whatever its slot.
                    if (sdtimenewItem.P1Value > _P1YMax)
                        _P1YMax = sdtimenewItem.P1Value;
                    if (sdtimenewItem.P1Value < _P1YMin)
                        _P1YMin = sdtimenewItem.P1Value;
                    
                    //------

                    if (_Para1DataList[i].PSlot == 0)
                    {
                        // A new day entry starts whenever the date differs from the previous
                        // record of the same slot, so records must arrive grouped by date within
                        // each slot. A date that reappears later gets a second entry.
                        sddateString = _Para1DataList[i].mDate;
                        if (sddateString != sdlastAcDate_Gen)
                        {
                            sdnewItem = new MPStandDayStruct();
                            sdnewItem.mDate = sddateString;
                            sdnewItem.timeLink = new List<MPStandDayTimeStruct>();
                            _MPDataList_Gen.Add(sdnewItem);
                            sdlastAcDate_Gen = sddateString;
                        }

                        _MPDataList_Gen[_MPDataList_Gen.Count - 1].timeLink.Add(sdtimenewItem);
                    }
                    else if (_Para1DataList[i].PSlot == 1)
                    {
                        sddateString = _Para1DataList[i].mDate;
                        if (sddateString != sdlastAcDate_AC)
                        {
                            sdnewItem = new MPStandDayStruct();
                            sdnewItem.mDate = sddateString;
                            sdnewItem.timeLink = new List<MPStandDayTimeStruct>();
                            _MPDataList_AC.Add(sdnewItem);
                            sdlastAcDate_AC = sddateString;
                        }

                        _MPDataList_AC[_MPDataList_AC.Count - 1].timeLink.Add(sdtimenewItem);
                    }
                    else if (_Para1DataList[i].PSlot == 2)
                    {
                        // A slot value other than 0, 1 or 2 is placed in no day list, yet it has
                        // already been counted in the PC hour sums and in the extremes.
                        sddateString = _Para1DataList[i].mDate;
                        if (sddateString != sdlastAcDate_PC)
                        {
                            sdnewItem = new MPStandDayStruct();
                            sdnewItem.mDate = sddateString;
                            sdnewItem.timeLink = new List<MPStandDayTimeStruct>();
                            _MPDataList_PC.Add(sdnewItem);
                            sdlastAcDate_PC = sddateString;
                        }

                        _MPDataList_PC[_MPDataList_PC.Count - 1].timeLink.Add(sdtimenewItem);
                    }
                }
            }
        }

        /// <summary>
        /// 放入圖層
        /// </summary>
        /// <param name="index">0:Gen(Total),1:AC,2:PC</param>
        private void addPoint(int index)
        {
            int p;
            short x;
            float pvalue;            
            string pstring;

            Series lineSeries = null;
            Series avgSeries = null;
            List<MPStandDayStruct> timedata = null;

            // index picks the series pair and the day list; any value other than 0 or 1 falls
            // through to PC.
            if (index == 0)
            {
                lineSeries = Chart1.Series["P1Point"];
                avgSeries = Chart1.Series["P1AvgLine"];
                timedata = _MPDataList_Gen;
            }
            else if (index == 1)
            {
                lineSeries = Chart1.Series["P2Point"];
                avgSeries = Chart1.Series["P2AvgLine"];
                timedata = _MPDataList_AC;
            }
            else
            {
                lineSeries = Chart1.Series["P3Point"];
                avgSeries = Chart1.Series["P3AvgLine"];
                timedata = _MPDataList_PC;
            }

            // The average line's legend text is set here, while its points come from addAvgLine.
            lineSeries.LegendText = _SlotName[index];
            avgSeries.LegendText = _SlotName[index]+" "+_strAvg;
            

            lineSeries.Points.Clear();
            p = 0;
            for (int i = 0; i < timedata.Count; i++)
            {
                for (int j = 0; j < timedata[i].timeLink.Count; j++)
                {

                    // The X position is the section index for the active layout, 0 to 95.
                    if (_IsNowMidnight)
                        x = timedata[i].timeLink[j].section0;
                    else
                        x = timedata[i].timeLink[j].section12;

                    pvalue = timedata[i].timeLink[j].P1Value;
                    // The tooltip starts with the primary value and unit. A secondary value that
                    // is not NaN adds a second line, shown as a number for status 0 and as the hi
                    // or lo name for status 1 or 2; other statuses add no line. The date and time
                    // close the tooltip.
                    pstring = _strPara1 + ": " + pvalue.ToString() + " (" + _Para1ShowUnit + ") ";

                    if (!float.IsNaN(timedata[i].timeLink[j].P2Value))
                    {
                        if (timedata[i].timeLink[j].iSStatus == 0)
                            pstring = pstring + Environment.NewLine + timedata[i].timeLink[j].sShowSName + ": " + timedata[i].timeLink[j].P2Value.ToString() + "(" + timedata[i].timeLink[j].sShowSUnit + ")";
                        else if (timedata[i].timeLink[j].iSStatus == 1)
                            pstring = pstring + Environment.NewLine + timedata[i].timeLink[j].sShowSName + ": " + _HiLoName[0];
                        else if (timedata[i].timeLink[j].iSStatus == 2)
                            pstring = pstring + Environment.NewLine + timedata[i].timeLink[j].sShowSName + ": " + _HiLoName[1];
                    }

                    pstring = pstring + Environment.NewLine + timedata[i].mDate + " " + timedata[i].timeLink[j].mTime;
                                           

                    lineSeries.Points.AddXY(x, pvalue);     
                    lineSeries.Points[lineSeries.Points.Count-1].ToolTip = pstring;                    
                    // p counts the real points, so after the loop p and p + 1 index the two points
                    // added next.
                    p++;
                }
            }
            // Two extra points at (0, 0) and (96, 0) end the series, and MarkerSize 0 hides them.
            lineSeries.Points.AddXY(0, 0);
            lineSeries.Points.AddXY(96, 0);
            lineSeries.Points[p].MarkerSize = 0;
            lineSeries.Points[p + 1].MarkerSize = 0;
        }

        private void addAvgLine()
        {
            int x;
            float avg;
            FirstLastStruct flidx;
            string pvalue;

            // All six average series are emptied here, so with averages off they stay blank. The
            // AvgPoint series never appear in the legend; the AvgLine entries are governed by
            // showChartInfo.
            Chart1.Series["P1AvgPoint"].Points.Clear();
            Chart1.Series["P1AvgLine"].Points.Clear();            

            Chart1.Series["P2AvgPoint"].Points.Clear();
            Chart1.Series["P2AvgLine"].Points.Clear();            

            Chart1.Series["P3AvgPoint"].Points.Clear();
            Chart1.Series["P3AvgLine"].Points.Clear();
            
            Chart1.Series["P1AvgPoint"].IsVisibleInLegend = false;
            Chart1.Series["P2AvgPoint"].IsVisibleInLegend = false;
            Chart1.Series["P3AvgPoint"].IsVisibleInLegend = false;

            if (_bShowAvg)
            {
                for (int i = 0; i < 3; i++)
                {
                    // The midnight layout reads the plain sums and the noon layout reads the
                    // shifted ones; both write into the same Draw array for the slot.
                    if (_IsNowMidnight)
                    {
                        if (i == 0)
                            flidx = calcuteAvg(AvgData_Gen, ref AvgDataDraw_Gen,i);
                        else if (i == 1)
                            flidx = calcuteAvg(AvgData_AC, ref AvgDataDraw_AC,i);
                        else
                            flidx = calcuteAvg(AvgData_PC, ref AvgDataDraw_PC,i);
                    }
                    else
                    {
                        if (i == 0)
                            flidx = calcuteAvg(AvgData12_Gen, ref AvgDataDraw_Gen,i);
                        else if (i == 1)
                            flidx = calcuteAvg(AvgData12_AC, ref AvgDataDraw_AC,i);
                        else
                            flidx = calcuteAvg(AvgData12_PC, ref AvgDataDraw_PC,i);
                    }
                    // firstIdx below 0 means the slot had no records, so nothing is drawn for it.
                    if (flidx.firstIdx >= 0)
                    {
                        // The line covers every index from the first to the last filled bucket,
                        // including the interpolated ones. A marker with a tooltip is placed only
                        // where the bucket has records, which is at every fourth index.
                        for (int p = flidx.firstIdx; p <= flidx.lastIdx; p++)
                        {
                            x = p;

                            if (i == 0)
                                avg = AvgDataDraw_Gen[p].Avg;
                            else if (i == 1)
                                avg = AvgDataDraw_AC[p].Avg;
                            else
                                avg = AvgDataDraw_PC[p].Avg;

                            pvalue = _strPara1 + " " + _strAvg + Environment.NewLine + avg.ToString() + " (" + _Para1ShowUnit + ")";

                            if (i == 0)
                            {
                                if(AvgDataDraw_Gen[p].recCount > 0)
                                {
                                    Chart1.Series["P1AvgPoint"].Points.AddXY(x, avg);
                                    Chart1.Series["P1AvgPoint"].Points[Chart1.Series["P1AvgPoint"].Points.Count - 1].ToolTip = pvalue;                        
                                }                
                                Chart1.Series["P1AvgLine"].Points.AddXY(x, avg);                                
                            }
                            else if (i == 1)
                            {
                                if (AvgDataDraw_AC[p].recCount > 0)
                                {
                                    Chart1.Series["P2AvgPoint"].Points.AddXY(x, avg);
                                    Chart1.Series["P2AvgPoint"].Points[Chart1.Series["P2AvgPoint"].Points.Count - 1].ToolTip = pvalue;                        
                                }                                        
                                Chart1.Series["P2AvgLine"].Points.AddXY(x, avg);                                
                            }
                            else if (i == 2)
                            {
                                if (AvgDataDraw_PC[p].recCount > 0)
                                {
                                    Chart1.Series["P3AvgPoint"].Points.AddXY(x, avg);
                                    Chart1.Series["P3AvgPoint"].Points[Chart1.Series["P3AvgPoint"].Points.Count - 1].ToolTip = pvalue;                        
                                }                                
                                Chart1.Series["P3AvgLine"].Points.AddXY(x, avg);                                
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Returns the first and last filled bucket, both -1 when none is filled. It leaves in
        /// AvgDataDraw the rounded mean of each filled bucket, with straight-line values in the
        /// gaps between them; indexes before the first and after the last stay 0.
        /// </summary>
        private FirstLastStruct calcuteAvg(SDAvgStruct[] avgArray, ref SDAvgStruct[] AvgDataDraw, int iGen_AC_PC)
        {
            FirstLastStruct retv;
            float incre = 0;
            bool bnot;
            Int16 p;

            // This clears the field Draw array chosen by iGen_AC_PC, which in every call here is
            // the same array passed as AvgDataDraw.
            initAvgDataDrawArray(iGen_AC_PC); //先清陣列

            //---先複製值給繪圖用的陣列群
            for (int i = 0; i < avgArray.Length; i++)
            {
                AvgDataDraw[i].recCount = avgArray[i].recCount;
                AvgDataDraw[i].Avg = avgArray[i].Avg;
            }

            //---找出數值開始到結尾的間
            retv.firstIdx = -1;
            retv.lastIdx = -1;
            for (int i = 0; i < AvgDataDraw.Length; i++)
            {
                if (AvgDataDraw[i].recCount > 0)
                {
                    // The sum is divided by the count and rounded by ProRound to one decimal
                    // place. Example: a sum of 250 over 2 records gives 125.
                    AvgDataDraw[i].Avg = ChartPublicFunction.ProRound(AvgDataDraw[i].Avg / AvgDataDraw[i].recCount, 1);
                    if (retv.firstIdx == -1)
                        retv.firstIdx = Convert.ToInt16(i);
                    retv.lastIdx = Convert.ToInt16(i);
                }
            }

            //----計算幾個沒資料的
            if (retv.firstIdx >= 0)
            {
                // Each filled bucket i is joined to the next filled bucket p by equal steps.
                // Example: 125 at index 4 and 141 at index 12 give a step of (141 - 125) / 8 = 2,
                // so indexes 5 to 11 become 127, 129 and so on up to 139. When no later bucket is
                // filled, the loop stops.
                for (Int16 i = Convert.ToInt16(retv.firstIdx); i < AvgDataDraw.Length; i++)
                {
                    bnot = false;
                    if (AvgDataDraw[i].recCount > 0)
                    {
                        for (p = Convert.ToInt16(i + 1); p < AvgDataDraw.Length; p++)
                        {
                            if (AvgDataDraw[p].recCount > 0)
                            {
                                bnot = true;
                                break;
                            }
                        }
                        if (bnot == false)
                            break;
                        incre = (AvgDataDraw[p].Avg - AvgDataDraw[i].Avg) / (p - i);
                        for (Int16 q = Convert.ToInt16(i + 1); q < p; q++)
                        {
                            AvgDataDraw[q].Avg = AvgDataDraw[q - 1].Avg + incre;
                        }
                        // Setting i to p - 1 lets the loop's increment land on p, so p becomes the
                        // next start.
                        i = Convert.ToInt16(p - 1);
                    }
                }
            }
            return retv;
        }

        /// <summary>
        /// Zeroes the Draw array of one slot; any value other than 0 or 1 means PC. The loop
        /// lengths come from the sum arrays, which have the same 96 entries.
        /// </summary>
        private void initAvgDataDrawArray(int iGen_AC_PC)
        {
            if (iGen_AC_PC == 0)
            {
                for (int i = 0; i < AvgData_Gen.Length; i++)
                {
                    AvgDataDraw_Gen[i].Avg = 0;
                    AvgDataDraw_Gen[i].recCount = 0;
                }
            }
            else if (iGen_AC_PC == 1)
            {
                for (int i = 0; i < AvgData_AC.Length; i++)
                {
                    AvgDataDraw_AC[i].Avg = 0;
                    AvgDataDraw_AC[i].recCount = 0;
                }
            }
            else
            {
                for (int i = 0; i < AvgData_PC.Length; i++)
                {
                    AvgDataDraw_PC[i].Avg = 0;
                    AvgDataDraw_PC[i].recCount = 0;
                }
            }
        }
        #endregion

        #region 計算平均

        /// <summary>
        /// Returns the quarter of the hour (0 to 3) that the minute of p falls in, using the start
        /// minutes in sectionArray; a minute past the last boundary falls through to the last
        /// index. Example: minute 50 matches none of [0,15), [15,30) or [30,45) and returns 3.
        /// Convert.ToDateTime parses with the current culture and throws on text it cannot read.
        /// </summary>
        private Int16 decideOneHourSection(string p)
        {
            Int16 maxidx = Convert.ToInt16(sectionArray.Length - 1);
            Int16 i;
            int mins;
            DateTime date1 = Convert.ToDateTime(p);
            mins = date1.Minute;
            for (i = 0; i < sectionArray.Length - 1; i++)
            {
                if (mins >= sectionArray[i] && mins < sectionArray[i + 1])
                    return i;
            }
            return maxidx;
        }

        /// <summary>
        /// Adds p to the running sum and count of the hour bucket at hour * 4, once for the
        /// midnight layout and once, with the hour moved by twelve, for the noon layout. Hour 13
        /// lands at 52 and at 4. A slot other than 0 or 1 is summed as PC.
        /// </summary>
        private void addToAvgArray(Int16 mHour, float p, Int16 Gen_AC_PC)
        {
            int newIndex = mHour * 4;
            if (Gen_AC_PC == 0)
            {
                AvgData_Gen[newIndex].Avg += p;
                AvgData_Gen[newIndex].recCount += 1;
            }
            else if (Gen_AC_PC == 1)
            {
                AvgData_AC[newIndex].Avg += p;
                AvgData_AC[newIndex].recCount += 1;
            }
            else
            {
                AvgData_PC[newIndex].Avg += p;
                AvgData_PC[newIndex].recCount += 1;
            }

            //-----
            if (mHour >= 12)
                newIndex = (mHour - 12) * 4;
            else
                newIndex = (mHour + 12) * 4;

            if (Gen_AC_PC == 0)
            {
                AvgData12_Gen[newIndex].Avg += p;
                AvgData12_Gen[newIndex].recCount += 1;
            }
            else if (Gen_AC_PC == 1)
            {
                AvgData12_AC[newIndex].Avg += p;
                AvgData12_AC[newIndex].recCount += 1;
            }
            else
            {
                AvgData12_PC[newIndex].Avg += p;
                AvgData12_PC[newIndex].recCount += 1;
            }

        }
        private void decideSectionArray()
        {
            int SECTIONPERHOUR = 4;
            // 60 / 4 rounded up gives 15, so the start minutes are 0, 15, 30 and 45. A count that
            // does not divide 60 would leave a shorter last section.
            int secs = Convert.ToInt32(Math.Ceiling(Convert.ToSingle(60) / Convert.ToSingle(SECTIONPERHOUR)));
            this.sectionArray = new int[SECTIONPERHOUR];
            for (int i = 0; i < SECTIONPERHOUR; i++)
            {
                this.sectionArray[i] = i * secs;
            }
        }

        /// <summary>
        /// Zeroes the sums and counts of all six source arrays; the Draw arrays are cleared
        /// separately, per slot, in calcuteAvg.
        /// </summary>
        private void initAvgDataArrary()
        {
            for (int i = 0; i < AvgData_Gen.Length; i++)
            {
                AvgData_Gen[i].Avg = 0;
                AvgData_Gen[i].recCount = 0;
                AvgData12_Gen[i].Avg = 0;
                AvgData12_Gen[i].recCount = 0;
            }

            for (int i = 0; i < AvgData_AC.Length; i++)
            {
                AvgData_AC[i].Avg = 0;
                AvgData_AC[i].recCount = 0;
                AvgData12_AC[i].Avg = 0;
                AvgData12_AC[i].recCount = 0;
            }

            for (int i = 0; i < AvgData_PC.Length; i++)
            {
                AvgData_PC[i].Avg = 0;
                AvgData_PC[i].recCount = 0;
                AvgData12_PC[i].Avg = 0;
                AvgData12_PC[i].recCount = 0;
            }
        }



        #endregion
        
        #region 未改造用
        /// <summary>
        /// Recreates the nine series by name, and addPoint, addAvgLine and showChartInfo look them
        /// up by those names, so a name changed here must change there too. Raw and average points
        /// are point charts with size-10 markers in the slot colours from init, and each average
        /// line is a one-pixel line in the average colour.
        /// </summary>
        private void setSeries()
        {
            Chart1.Series.Clear();
            Chart1.Series.Add("P1Point");
            Chart1.Series.Add("P2Point");
            Chart1.Series.Add("P3Point");
            
            Chart1.Series.Add("P1AvgPoint");
            Chart1.Series.Add("P1AvgLine");
            Chart1.Series.Add("P2AvgPoint");
            Chart1.Series.Add("P2AvgLine");
            Chart1.Series.Add("P3AvgPoint");
            Chart1.Series.Add("P3AvgLine");            


            Chart1.Series["P1Point"].YAxisType = AxisType.Primary;
            Chart1.Series["P1Point"].ChartType = SeriesChartType.Point;
            Chart1.Series["P1Point"].MarkerStyle = DataDefine.MarkerStyle_1;
            Chart1.Series["P1Point"].MarkerSize = 10;
            Chart1.Series["P1Point"].MarkerColor = _colorP1;

            Chart1.Series["P1AvgPoint"].ChartType = SeriesChartType.Point;
            Chart1.Series["P1AvgPoint"].MarkerStyle = DataDefine.MarkerStyle_AVG;
            Chart1.Series["P1AvgPoint"].MarkerSize = 10;
            Chart1.Series["P1AvgPoint"].MarkerColor = _colorP1Avg;                      

            Chart1.Series["P1AvgLine"].Color = _colorP1Avg;
            Chart1.Series["P1AvgLine"].ChartType = SeriesChartType.Line;
            Chart1.Series["P1AvgLine"].MarkerSize = 0;
            Chart1.Series["P1AvgLine"].BorderWidth = 1;
                     

            Chart1.Series["P2Point"].YAxisType = AxisType.Primary;
            Chart1.Series["P2Point"].ChartType = SeriesChartType.Point;
            Chart1.Series["P2Point"].MarkerStyle = DataDefine.MarkerStyle_2;
            Chart1.Series["P2Point"].MarkerSize = 10;
            Chart1.Series["P2Point"].MarkerColor = _colorP2;

            Chart1.Series["P2AvgPoint"].ChartType = SeriesChartType.Point;
            Chart1.Series["P2AvgPoint"].MarkerStyle = DataDefine.MarkerStyle_AVG;
            Chart1.Series["P2AvgPoint"].MarkerSize = 10;
            Chart1.Series["P2AvgPoint"].MarkerColor = _colorP2Avg;            

            Chart1.Series["P2AvgLine"].Color = _colorP2Avg;
            Chart1.Series["P2AvgLine"].ChartType = SeriesChartType.Line;
            Chart1.Series["P2AvgLine"].MarkerSize = 0;
            Chart1.Series["P2AvgLine"].BorderWidth = 1;
                       

            Chart1.Series["P3Point"].YAxisType = AxisType.Primary;
            Chart1.Series["P3Point"].ChartType = SeriesChartType.Point;
            Chart1.Series["P3Point"].MarkerStyle = DataDefine.MarkerStyle_3;
            Chart1.Series["P3Point"].MarkerSize = 10;
            Chart1.Series["P3Point"].MarkerColor = _colorP3;

            Chart1.Series["P3AvgPoint"].ChartType = SeriesChartType.Point;
            Chart1.Series["P3AvgPoint"].MarkerStyle = DataDefine.MarkerStyle_AVG;
            Chart1.Series["P3AvgPoint"].MarkerSize = 10;
            Chart1.Series["P3AvgPoint"].MarkerColor = _colorP3Avg;            

            Chart1.Series["P3AvgLine"].Color = _colorP3Avg;
            Chart1.Series["P3AvgLine"].ChartType = SeriesChartType.Line;
            Chart1.Series["P3AvgLine"].MarkerSize = 0;
            Chart1.Series["P3AvgLine"].BorderWidth = 1;
                    
        }


        /// <summary>
        /// Renders the chart as it stands into PNG bytes, so the image reflects the last ExeQuery
        /// and showChart.
        /// </summary>
        public byte[] getImage()
        {
            Chart1.Size = new Size(Chart1.Width, Chart1.Height);
            MemoryStream ms = new MemoryStream();
            Chart1.SaveImage(ms, ChartImageFormat.Png);
            return ms.ToArray();
        }

        #endregion

    }
}
