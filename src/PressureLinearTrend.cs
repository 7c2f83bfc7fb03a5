/*
 * Plots blood pressure and pulse readings for a date range in two vertically aligned chart areas:
 * one for the upper and lower pressure values and one for pulse. The caller sets rank sizes, slots
 * per date, the reading list, titles, legends and target range, then calls ExeQuery. ExeQuery
 * picks the grid spacing, rebuilds areas and series, lays out a block of slots for each date and
 * files each reading into a slot. showChart then fills the gaps between readings in equal steps,
 * rounds the Y limits to whole ranks, shades the target bands, adds the points and sets the label
 * spacing. The tooltip handler reads the same slot array.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms.DataVisualization.Charting;
using System.Drawing;
using System.Windows.Forms;
using System.IO;

namespace PCLinkMSChart
{
    //=========================================================
    //--操作方法
    //    initial
    //    setAxisTitle
    //    setLegends
    //    setTargetRange
    //    ExeQuery
    //       decideX
    //       decideY
    //    showChart
    //=========================================================
    public partial class PressureLinearTrend : UserControl
    {
        private DateTime _StartDate;
        private DateTime _EndDate;
        /// <summary>
        /// Label spacing chosen by decideX from the length of the date range; showChart turns it
        /// into an X interval measured in slots.
        /// </summary>
        private MPTrendAxisXEnum AxisXInterval;
        private MPUnitEnum _BPUnit;
        private System.Collections.Generic.List<BPDataStruct> _BPDataList;
        /// <summary>
        /// Raw slot array built by decideY: _EachDateRecCount slots per date, in date order, with
        /// only the filed readings marked hasValue.
        /// </summary>
        private BPDataStruct[] YValues;
        /// <summary>
        /// Copy of YValues that decideYPro fills between readings; this is what gets plotted and
        /// what the tooltip handler indexes by point position.
        /// </summary>
        private BPDataStruct[] YValuesShow;
        /// <summary>
        /// Date labels, one per date counted from _StartDate; decideY matches each reading's date
        /// string against these to find its date index.
        /// </summary>
        private string[] XValues;
        /// <summary>
        /// Per-date count of readings already filed, used as the offset within that date's block of
        /// slots.
        /// </summary>
        private int[] XCount;
        /// <summary>
        /// Slot indexes of the first and last actual readings, set by decideYPro; only the line
        /// segments between them are drawn at full width.
        /// </summary>
        private FirstLastStruct myFirstLast;
        /// <summary>
        /// Slots reserved per date; a reading goes to slot _EachDateRecCount * dateIndex + readings
        /// already filed for that date, so no date may hold more readings than this.
        /// </summary>
        private int _EachDateRecCount;
        /// <summary>
        /// Total slot count, _EachDateRecCount times the padded day count; every per-slot loop and
        /// each Slot series uses it.
        /// </summary>
        private int axisYCount;
        private int days;
        /// <summary>
        /// Y grid spacing for the pressure area, copied by decideRank from the mmHg or kPa rank
        /// property.
        /// </summary>
        private float _BPRank;
        private float _HRRank;
        private float _BPMax;
        private float _BPMin;
        private float _HRMax;
        private float _HRMin;
        /// <summary>
        /// Visible Y limits computed in showChart, rounded to whole ranks and clamped at zero.
        /// </summary>
        private float _YBPMax;
        private float _YBPMin;
        private float _YHRMax;
        private float _YHRMin;
        /// <summary>
        /// Target band bounds; all zero until setTargetRange is called.
        /// </summary>
        private float _TRSysU;
        private float _TRSysL;
        private float _TRDiaU;
        private float _TRDiaL;
        private float _TRHRU;
        private float _TRHRL;
        /// <summary>
        /// Number of grid ranks between the rounded Y limits, computed in showChart.
        /// </summary>
        private short _HRRankNum;
        private short _BPRankNum;
        private Color[] myColor;
        private string _XaxisTitle;
        private string _Y1axisTitle;
        private string _Y2axisTitle;
        private string _BPShowUnit;
        private string _HRShowUnit;
        private string _LegendsSys;
        private string _LegendsDia;
        private string _LegendsHr;
        private string _LegendsNR;
        private string _str_Sys_TargetRange;
        private string _str_Dia_TargetRange;
        private string _str_HR_TargetRange;
        private bool _NoData;
        private bool _bShowTargetRange;

        /// <summary>
        /// Passed to PublicFunction.transOSDate when the date labels are built; reading dates must
        /// match the labels it produces.
        /// </summary>
        private string APP_Language = "en-US";
        //========================
        //定義 Y 軸顯示之Font
        //========================
        private System.Drawing.Font labelFont= new Font("Arial", 8);
        //========================
        //刻度區塊預設值
        //========================
        private float _BP_Rank_mmhg = 20;
        /// <summary>
        /// Default pressure spacing for kPa, next to the 20 used for mmHg.
        /// </summary>
        private float _BP_Rank_Kpa = 1;
        private float _Hr_Rank = 20;
        //========================
        //建構
        //========================
        public PressureLinearTrend(String APP_Lang)
        {
            // Stored before InitializeComponent so the language is already in place when any chart
            // work starts.
            APP_Language = APP_Lang;

            InitializeComponent();

            // Fills the series colour table and zeroes the target bounds.
            init();
        }
        //========================
        //初始
        //========================
        private void init()
        {
            // Indexed by the digit in a series name: Slot1 gets COLOR_P1ALL, Slot2 COLOR_P2ALL and
            // Slot3 COLOR_P3ALL; entry 0 holds the target colour.
            this.myColor = new Color[4];
            this.myColor[0] = DataDefine.COLOR_Target;
            this.myColor[1] = DataDefine.COLOR_P1ALL;
            this.myColor[2] = DataDefine.COLOR_P2ALL;
            this.myColor[3] = DataDefine.COLOR_P3ALL;

            _TRSysL = 0;
            _TRSysU = 0;
            _TRDiaL = 0;
            _TRDiaU = 0;
            _TRHRL = 0;
            _TRHRU = 0;
        }
        //========================
        //取得Chart影像
        //========================
        public byte[] getImage()
        {
            // Saves whatever Chart1 shows at the moment, so call this after showChart to get the
            // finished plot.
            MemoryStream ms = new MemoryStream();
            this.Chart1.SaveImage(ms, System.Windows.Forms.DataVisualization.Charting.ChartImageFormat.Png);
            return ms.ToArray();
        }
        //========================
        //設定PR, HR刻度區塊
        //========================
        public float BP_Rank_mmHg
        {
            get
            {
                return _BP_Rank_mmhg;
            }
            set
            {
                _BP_Rank_mmhg = value;
            }
        }
        public float BP_Rank_kpa
        {
            get
            {
                return _BP_Rank_Kpa;
            }
            set
            {
                _BP_Rank_Kpa = value;
            }
        }
        public float HR_Rank
        {
            get
            {
                return _Hr_Rank;
            }
            set
            {
                _Hr_Rank = value;
            }
        }
        /// <summary>
        /// Write-only. decideX reads it on the next ExeQuery and replaces 0 with 1.
        /// </summary>
        public int BPMaxRecordCountByDate
        {
            set
            {
                _EachDateRecCount = value;
            }
        }
        /// <summary>
        /// 趨勢圖資料清單
        /// </summary>
        public System.Collections.Generic.List<BPDataStruct> BPDataList
        {
            get
            {
                return _BPDataList;
            }
            // Must be set, even to an empty list, before ExeQuery, because decideY reads Count
            // directly.
            set
            {
                _BPDataList = value;
            }
        }
        //========================
        //設定軸標題
        //========================
        public void setAxisTitle(string xTitle, string y1Title, string y2Title)
        {
            // chartInit reads these, so titles must be set before ExeQuery to appear.
            _XaxisTitle = xTitle;
            _Y1axisTitle = y1Title;
            _Y2axisTitle = y2Title;
        }
        //========================
        //設定Y軸線之圖例
        //========================
        public void setLegends(string mSys, string mDia, string mHr)
        {
            // setSeries copies these into the legend series during ExeQuery, and showChart applies
            // them again, so set them before ExeQuery.
            _LegendsSys = mSys;
            _LegendsDia = mDia;
            _LegendsHr = mHr;
        }
        //========================
        //設定目標範圍
        //========================
        public void setTargetRange(float sysLow, float sysUpper, float DiaLow, float DiaUpper, float HRLow, float HRUpper,string str_Sys_TargetRange,string str_Dia_TargetRange,string str_HR_TargetRange)
        {
            // The bounds are only stored here. When ExeQuery is called with mShowTargetRange true,
            // decideY widens the axis range to include them and ShowTargetRange draws them.
            _TRSysL = sysLow;
            _TRSysU = sysUpper;
            _TRDiaL = DiaLow;
            _TRDiaU = DiaUpper;
            _TRHRL = HRLow;
            _TRHRU = HRUpper;

            // Caption prefixes for the strip tooltips built in ShowTargetRange.
            _str_Sys_TargetRange = str_Sys_TargetRange;
            _str_Dia_TargetRange = str_Dia_TargetRange;
            _str_HR_TargetRange = str_HR_TargetRange;
        }
        //========================
        //執行查詢
        //========================
        public bool ExeQuery(DateTime mStartDate, DateTime mEndDate,
            MPUnitEnum mUnit, string mBPShowUnit, string mHRShowUnit,
            bool mShowTargetRange)
        {
            bool bReturn = false;

            // Cleared so that a unit decideRank does not handle leaves no spacing behind from an
            // earlier query.
            _BPRank = 0;
            _HRRank = 0;

            try
            {
                _StartDate = mStartDate;
                _EndDate = mEndDate;
                _BPUnit = mUnit;
                _BPShowUnit = mBPShowUnit;
                _HRShowUnit = mHRShowUnit;
                _bShowTargetRange = mShowTargetRange;

                // Only mmHg and kPa pass. For any other unit, the areas, slots and filed readings
                // from an earlier query are left as they were.
                if (decideRank())
                {
                    // Order matters: chartInit uses the ranks from decideRank as axis intervals,
                    // decideX sizes the slot arrays, and decideY then files readings into them.
                    chartInit();
                    decideX();
                    decideY();
                    bReturn = true;
                }

                return bReturn;
            }
            catch (Exception err)
            {
                throw err;
            }
        }
        //========================
        //執行繪圖
        //========================
        public void showChart()
        {
            // Needs the Pressure and HR areas created by chartInit, so ExeQuery must have run
            // first.
            if (_bShowTargetRange)
            {
                ShowTargetRange();
            }

            // Must come before the plot loop, which reads YValuesShow and the first and last
            // reading indexes.
            decideYPro();

            // With no readings the limits are fixed: 60–150 for mmHg or 8–20 for kPa, and 50–100
            // for pulse. Any target range that decideY merged in is ignored.
            if (_NoData)
            {
                switch (_BPUnit)
                {
                    case MPUnitEnum.mmHg:
                        _YBPMax = 150;
                        _YBPMin = 60;
                        break;
                    case MPUnitEnum.Kpa:
                        _YBPMax = 20;
                        _YBPMin = 8;
                        break;
                }

                _YHRMax = 100;
                _YHRMin = 50;
            }
            else
            {
                // Adds half a rank of margin and rounds outward to whole ranks. Example with rank
                // 20: a highest pressure of 147 gives (147+10)/20 = 7.85, ceiling 8, so 160. A
                // lowest pressure of 72 gives (72-10)/20 = 3.1, floor 3, so 60. A rank of 0 would
                // make these divisions non-finite.
                _YBPMax = Convert.ToSingle(Math.Ceiling(Convert.ToSingle((_BPMax + _BPRank / 2) / _BPRank)) * _BPRank);
                _YBPMin = Convert.ToSingle(Math.Floor(Convert.ToSingle((_BPMin - _BPRank / 2) / _BPRank)) * _BPRank);
                _YHRMax = Convert.ToSingle(Math.Ceiling(Convert.ToSingle((_HRMax + _HRRank / 2) / _HRRank)) * _HRRank);
                _YHRMin = Convert.ToSingle(Math.Floor(Convert.ToSingle((_HRMin - _HRRank / 2) / _HRRank)) * _HRRank);
            }

            // A low reading can push the floored minimum below zero, so both minimums are clamped
            // to 0.
            if (this._YBPMin < 0)
            {
                this._YBPMin = 0;
            }

            if (this._YHRMin < 0)
            {
                this._YHRMin = 0;
            }

            // make the grid
            _BPRankNum = Convert.ToInt16((_YBPMax - _YBPMin) / _BPRank);
            // Example for the pressure count: (160-60)/20 gives 5 ranks. Pulse works the same way:
            // a maximum of 88 and a minimum of 61 with rank 20 give limits 100 and 40, so 3 ranks.
            _HRRankNum = Convert.ToInt16((_YHRMax - _YHRMin) / _HRRank);

            // Clears old points so that calling showChart again does not double them.
            foreach (System.Windows.Forms.DataVisualization.Charting.Series aSeries in Chart1.Series)
            {
                aSeries.Points.Clear();
            }

            //=== Legends Setting ================================
            Chart1.Legends.Clear();
            Chart1.Legends.Add(new Legend("Legends1"));
            // The legend box is placed by hand in chart percentages, as a strip along the bottom
            // starting at X 20, just below the HR area, which ends at Y 92.
            Chart1.Legends["Legends1"].Docking = Docking.Bottom;
            Chart1.Legends["Legends1"].Font = new Font("Arial", 8, FontStyle.Bold);
            Chart1.Legends["Legends1"].Alignment = StringAlignment.Center;
            Chart1.Legends["Legends1"].BackColor = Color.Transparent;
            Chart1.Legends["Legends1"].ForeColor = Color.Navy;
            Chart1.Legends["Legends1"].IsTextAutoFit = false;
            Chart1.Legends["Legends1"].LegendStyle = LegendStyle.Row;

            Chart1.Series["Sys"].Legend = Chart1.Series["Dia"].Legend = Chart1.Series["HR"].Legend = "Legends1";

            Chart1.Legends["Legends1"].Position.Auto = false;
            Chart1.Legends["Legends1"].Position.Height = 5;
            Chart1.Legends["Legends1"].Position.Width = 70;
            Chart1.Legends["Legends1"].Position.X = 20;
            Chart1.Legends["Legends1"].Position.Y = 92;

            // setSeries keeps the Slot series out of legends; the visible entries come from the
            // Sys, Dia and HR point series.
            Chart1.Series[0].LegendText = _LegendsSys;
            Chart1.Series[1].LegendText = _LegendsDia;
            Chart1.Series[2].LegendText = _LegendsHr;

            //=== Plot Settting =============================
            for (int i = 0; i < axisYCount; i++)
            {
                // Integer division maps a slot to its date label. With 3 slots per date, slot 7
                // maps to label 2, the third date; every slot of a date carries the same label
                // text.
                int chartXsValueNum = i / _EachDateRecCount;
                // X values are strings, so the chart places points by order, and point i of each
                // Slot series lines up with YValuesShow[i].
                Chart1.Series["Slot1"].Points.AddXY(XValues[chartXsValueNum], YValuesShow[i].SysValue);
                Chart1.Series["Slot2"].Points.AddXY(XValues[chartXsValueNum], YValuesShow[i].DiaValue);
                Chart1.Series["Slot3"].Points.AddXY(XValues[chartXsValueNum], YValuesShow[i].HRValue);

                DataPoint point1 = Chart1.Series["Slot1"].Points[i];
                DataPoint point2 = Chart1.Series["Slot2"].Points[i];
                DataPoint point3 = Chart1.Series["Slot3"].Points[i];

                // A point's border width sets the line segment leading into it. Only segments from
                // just after the first reading up to the last reading show, so padding slots
                // before and after stay invisible.
                if (i > myFirstLast.firstIdx && i <= myFirstLast.lastIdx)
                {
                    point1.BorderWidth = 2;
                    point2.BorderWidth = 2;
                    point3.BorderWidth = 2;
                }
                else
                {
                    point1.BorderWidth = 0;
                    point2.BorderWidth = 0;
                    point3.BorderWidth = 0;
                }

                // Interpolated slots keep hasValue false, so only actual readings get a marker.
                if (YValuesShow[i].hasValue)
                {
                    point1.MarkerSize = 10;
                    point2.MarkerSize = 10;
                    point3.MarkerSize = 10;

                }
                else
                {
                    point1.MarkerSize = 0;
                    point2.MarkerSize = 0;
                    point3.MarkerSize = 0;
                }
            }

            // Position Setting ============================
            Chart1.ChartAreas["Pressure"].AxisY.ScaleView.Zoom(_YBPMin, _YBPMax);
            // Shows the Y range computed above in each area.
            Chart1.ChartAreas["HR"].AxisY.ScaleView.Zoom(_YHRMin, _YHRMax);
            // Only the HR area shows X labels, slanted so the date strings fit; chartInit hides
            // the Pressure area's labels.
            Chart1.ChartAreas["HR"].AxisX.LabelStyle.Angle = -30;

            // Points start at position 1, so this offset puts the first label and grid line on the
            // first slot.
            Chart1.ChartAreas["Pressure"].AxisX.IntervalOffset = 1;
            Chart1.ChartAreas["HR"].AxisX.IntervalOffset = 1;

            // The interval in slots is slots per date times days per step. Example: 3 slots per
            // date with day2 gives 6, so a label appears every second date.
            switch (this.AxisXInterval)
            {
                case MPTrendAxisXEnum.day1:
                    Chart1.ChartAreas["Pressure"].AxisX.Interval = _EachDateRecCount;
                    Chart1.ChartAreas["HR"].AxisX.Interval = _EachDateRecCount;
                    break;
                case MPTrendAxisXEnum.day2:
                    Chart1.ChartAreas["Pressure"].AxisX.Interval =_EachDateRecCount*2;
                    Chart1.ChartAreas["HR"].AxisX.Interval = _EachDateRecCount*2;
                    break;
                case MPTrendAxisXEnum.week:
                    Chart1.ChartAreas["Pressure"].AxisX.Interval = _EachDateRecCount * 7;
                    Chart1.ChartAreas["HR"].AxisX.Interval = _EachDateRecCount * 7;
                    break;
                case MPTrendAxisXEnum.month:
                    Chart1.ChartAreas["Pressure"].AxisX.Interval = _EachDateRecCount * 30;
                    Chart1.ChartAreas["HR"].AxisX.Interval = _EachDateRecCount * 30;
                    break;
            }
            // Redraws the chart with the new points and settings.
            this.Chart1.Invalidate();
        }
        //========================
        //趨勢圖初始
        //========================
        private void chartInit()
        {
            // Replaces all areas, including the designer's ChartArea1. Each query therefore starts
            // from a fresh layout and drops any strip lines from earlier.
            this.Chart1.ChartAreas.Clear();
            this.Chart1.ChartAreas.Add("Pressure");
            this.Chart1.ChartAreas.Add("HR");

            // Aligns the HR plot under the Pressure plot so both use the same horizontal position
            // for each slot.
            this.Chart1.ChartAreas["HR"].AlignmentOrientation = AreaAlignmentOrientations.Vertical;
            this.Chart1.ChartAreas["HR"].AlignmentStyle = AreaAlignmentStyles.All;
            this.Chart1.ChartAreas["HR"].AlignWithChartArea = "Pressure";

            // Titles are rebuilt on each query: the X title sits at the lower right, and the two Y
            // titles stack on the left beside their areas.
            this.Chart1.Titles.Clear();

            //設置標題 X
            System.Windows.Forms.DataVisualization.Charting.Title title1 = this.Chart1.Titles.Add(_XaxisTitle);//横坐标标识
            title1.TextOrientation = TextOrientation.Horizontal; // 橫書
            title1.Font = new Font("Arial", 10, FontStyle.Bold);
            title1.ForeColor = Color.Navy;

            //設置標題 Y1
            System.Windows.Forms.DataVisualization.Charting.Title title2 = this.Chart1.Titles.Add(_Y1axisTitle);
            title2.TextOrientation = TextOrientation.Rotated90; // 直書
            title2.Font = new Font("Arial", 9, FontStyle.Bold);
            title2.ForeColor = Color.Navy;
           
            //設置標題 Y2
            System.Windows.Forms.DataVisualization.Charting.Title title3 = this.Chart1.Titles.Add(_Y2axisTitle);
            title3.TextOrientation = TextOrientation.Rotated90; // 直書
            title3.Font = new Font("Arial", 9, FontStyle.Bold);
            title3.ForeColor = Color.Navy;

            // Positions are percentages of the chart. The X title starts at 80,93; Y1 sits beside
            // the Pressure area from Y 10 to 50, and Y2 beside HR from Y 50 to 90.
            title1.Position = new ElementPosition(80, 93, 20, 5);

            title2.Position = new ElementPosition(1, 10, 5, 40); 
            title3.Position = new ElementPosition(1, 50, 5, 40); 

            foreach (System.Windows.Forms.DataVisualization.Charting.ChartArea Area in this.Chart1.ChartAreas)
            {
                //====== 設定背景顏色 ============
                Area.BackColor = DataDefine.COLOR_BACK;

                // Y Axis
                //====== 設定自動刻度 ============
                Area.AxisY.Minimum = double.NaN;
                // NaN leaves the limits on automatic; showChart later sets the visible range
                // through ScaleView.Zoom.
                Area.AxisY.Maximum = double.NaN;
                Area.AxisY.ScaleView.Zoomable = true;//準許縱軸縮放
                //====== 設定刻度為線性刻度 ======
                Area.AxisY.IsLogarithmic = false;//为true，则为对数刻度；为false，则为线性刻度 
                //====== 設定下拉顯示 ============
                Area.AxisY.ScrollBar.Enabled = false;
                //====== 設定Y軸顯示 =======
                Area.AxisY.LineColor = Color.Navy;
                Area.AxisY.LabelStyle.Font = labelFont;//=== 标尺刻度字体大小 
                Area.AxisY.LabelStyle.ForeColor = Color.Navy; //=== Y軸标尺刻度颜色

                // Part 2: 設定分隔線型態
                Area.AxisY.MajorGrid.LineDashStyle = ChartDashStyle.Dash;
                Area.AxisY.MajorGrid.LineColor = Color.Navy;
                Area.AxisY.MajorTickMark.LineColor = Color.Navy;

                // X Axis
                Area.AxisX.LabelStyle.ForeColor = Color.Navy; //=== X軸标尺刻度颜色
                // Part 1: 設定分隔線顯示
                Area.AxisX.MajorGrid.LineDashStyle = ChartDashStyle.Dash;
                Area.AxisX.LineColor = Color.Navy;
                Area.AxisX.MajorGrid.LineColor = Color.Navy;
                Area.AxisX.ScrollBar.Enabled = false;
                Area.AxisX.MajorTickMark.LineColor = Color.Navy;
                Area.AxisX.LabelStyle.ForeColor = Color.Navy;
            }

            //====== PressUre Axis Y ============
            this.Chart1.ChartAreas["Pressure"].AxisY.Interval = _BPRank;//標記單位

            //=== Axis X Setting ==================
            //====== Axis X Visible
            this.Chart1.ChartAreas["Pressure"].AxisX.LabelStyle.Enabled = false;//設定橫標尺刻度不顯示
            // The Pressure area hides its X labels and ticks because the HR area directly below
            // shows the shared dates.
            this.Chart1.ChartAreas["Pressure"].AxisX.MajorTickMark.TickMarkStyle = TickMarkStyle.None; //設定橫軸之 tickmark 不顯示

            //===  PR Position setting =======
            this.Chart1.ChartAreas["Pressure"].Position.X = 3;
            // Pressure fills Y 2 to 57 and HR fills Y 57 to 92, both starting at X 3 with width
            // 90. This leaves the bottom strip for the legend and the X title.
            this.Chart1.ChartAreas["Pressure"].Position.Y = 2;
            this.Chart1.ChartAreas["Pressure"].Position.Width = 90;
            this.Chart1.ChartAreas["Pressure"].Position.Height = 55;
            this.Chart1.ChartAreas["Pressure"].BorderDashStyle = System.Windows.Forms.DataVisualization.Charting.ChartDashStyle.Solid;

            //====== HR Axis Y ============
            this.Chart1.ChartAreas["HR"].AxisY.Interval = _HRRank;//標記單位

            //=== Axis X Setting ==================
            //====== Axis X Visible
            this.Chart1.ChartAreas["HR"].AxisX.LabelStyle.Font = labelFont;
            // labelFont is a single Font object shared by the labels of both areas.
            this.Chart1.ChartAreas["HR"].AxisX.LabelStyle.Enabled = true;
            this.Chart1.ChartAreas["HR"].AxisX.MajorTickMark.TickMarkStyle = TickMarkStyle.OutsideArea;

            //===  HR Position setting =======
            this.Chart1.ChartAreas["HR"].Position.X = 3;
            this.Chart1.ChartAreas["HR"].Position.Y = 57;
            this.Chart1.ChartAreas["HR"].Position.Width = 90;
            this.Chart1.ChartAreas["HR"].Position.Height = 35;
            this.Chart1.ChartAreas["HR"].BorderDashStyle = System.Windows.Forms.DataVisualization.Charting.ChartDashStyle.Solid;

            //===  MS Chart Series Setting =====
            setSeries();
        }
        //========================
        //設定X軸之值
        //========================
        private void decideX()
        {
            TimeSpan span = new TimeSpan(_EndDate.Date.Ticks - _StartDate.Date.Ticks);

            // Counts calendar days, so the times of day cannot add or drop a day.
            days = Convert.ToInt32(span.TotalDays);

            // The range length picks the label step and adds one extra step of padding. Example:
            // Jan 1 to Jan 10 is 9 days, so day1 is chosen and days becomes 10.
            if (days <= 14)
            {
                this.AxisXInterval = MPTrendAxisXEnum.day1;
                days += 1;
            }
            else if (days <= 30)
            {
                this.AxisXInterval = MPTrendAxisXEnum.day2;
                days += 2;
            }
            else if (days <= 90)
            {
                this.AxisXInterval = MPTrendAxisXEnum.week;
                days += 7;
            }
            else
            {
                this.AxisXInterval = MPTrendAxisXEnum.month;
                days += 30;
            }

            // Zero slots per date would leave no slots at all, so the count falls back to 1.
            if (this._EachDateRecCount == 0)
            {
                this._EachDateRecCount = 1;
            }

            // With 3 slots per date and 10 days this gives 30 slots and 11 labels, one more label
            // than there are slot days.
            this.axisYCount = this._EachDateRecCount * days;
            YValues = new BPDataStruct[this.axisYCount];
            YValuesShow = new BPDataStruct[this.axisYCount];
            XValues = new string[days + 1];
            XCount = new int[days + 1];

            // Stays true until decideY files a reading.
            _NoData = true;

            // Empty slots start with NaN pressure values and a pulse of 0; hasValue false marks
            // them as gaps.
            for (int i = 0; i < axisYCount; i++)
            {
                YValues[i].hasValue = false;
                YValues[i].SysValue = float.NaN;
                YValues[i].DiaValue = float.NaN;
                YValues[i].HRValue = 0;
                YValues[i].mDate = string.Empty;
                YValues[i].mTime = string.Empty;
            }

            // Label i is the date i days after _StartDate, passed to transOSDate as a yyyy/MM/dd
            // string.
            for (int i = 0; i <= days;i++)
            {
                DateTime dt = _StartDate.AddDays(i);
                XValues[i] = PublicFunction.transOSDate(dt.Year.ToString("0000") + "/" 
                    + dt.Month.ToString("00") + "/" + dt.Day.ToString("00"),this.APP_Language);
                XCount[i] = 0;
            }
        }
        //========================
        //設定Y值
        //========================
        private void decideY()
        {
            // Sentinels that any real reading replaces. With an empty list they stay 0 and 999,
            // and showChart uses fixed limits instead.
            _BPMax = 0;
            _BPMin = 999;
            _HRMax = 0;
            _HRMin = 999;

            int index = 0;
            BPDataStruct aBPDataStruct=new BPDataStruct();

            // An empty list leaves every slot as a gap and _NoData true.
            if (_BPDataList.Count>0)
            {
                for (int i = 0; i <= days;i++)
                {
                    this.XCount[i] = 0;
                }

                for (int i = 0; i < _BPDataList.Count;i++)
                {
                    aBPDataStruct.mDate = _BPDataList[i].mDate;
                    aBPDataStruct.mTime =_BPDataList[i].mTime;
                    aBPDataStruct.SysValue =_BPDataList[i].SysValue;
                    aBPDataStruct.DiaValue =BPDataList[i].DiaValue;
                    aBPDataStruct.HRValue = BPDataList[i].HRValue;

                    // The pressure range covers both upper and lower values, because both are
                    // drawn in the same area.
                    if (aBPDataStruct.SysValue>_BPMax)
                    {
                        _BPMax = aBPDataStruct.SysValue;
                    }

                    if (aBPDataStruct.DiaValue>_BPMax)
                    {
                        _BPMax = aBPDataStruct.DiaValue;
                    }

                    if (aBPDataStruct.SysValue < _BPMin)
                    {
                        _BPMin = aBPDataStruct.SysValue;
                    }

                    if (aBPDataStruct.DiaValue < _BPMin)
                    {
                        _BPMin = aBPDataStruct.DiaValue;
                    }

                    if (aBPDataStruct.HRValue > _HRMax)
                    {
                        _HRMax = aBPDataStruct.HRValue;
                    }

                    if (aBPDataStruct.HRValue < _HRMin)
                    {
                        _HRMin = aBPDataStruct.HRValue;
                    }

                    _NoData = false;

                    // Linear search for the label equal to the reading's date, so the reading's
                    // mDate must be in exactly the format of those labels.
                    for (index = 0; index < XValues.Length; index++)
                    {
                        if (aBPDataStruct.mDate == XValues[index])
                        {
                            break;
                        }
                    }

                    // A date not found leaves index at XValues.Length, and the last label has no
                    // slots, so such readings are not filed.
                    if (index >= days)
                    {
                        continue;
                    }

                    // Slot = slots per date times date index, plus readings already filed for that
                    // date. Example: with 3 per date, the second reading on date 2 lands in slot
                    // 7. Readings keep their list order within a date.
                    this.YValues[this._EachDateRecCount*index+this.XCount[index]].hasValue = true;
                    this.YValues[this._EachDateRecCount * index + this.XCount[index]].mDate = aBPDataStruct.mDate;
                    this.YValues[this._EachDateRecCount * index + this.XCount[index]].mTime = aBPDataStruct.mTime;
                    this.YValues[this._EachDateRecCount * index + this.XCount[index]].SysValue = aBPDataStruct.SysValue;
                    this.YValues[this._EachDateRecCount * index + this.XCount[index]].DiaValue = aBPDataStruct.DiaValue;
                    this.YValues[this._EachDateRecCount * index + this.XCount[index]].HRValue = aBPDataStruct.HRValue;

                    this.XCount[index] += 1;
                }
            }

            // Widens the axis range so the whole target band stays in view.
            if (_bShowTargetRange)
            {
                if (_TRSysU > _BPMax)
                {
                    _BPMax = _TRSysU;
                }

                if (_TRDiaU > _BPMax)
                {
                    _BPMax = _TRDiaU;
                }

                if (_TRHRU > _HRMax)
                {
                    _HRMax = _TRHRU;
                }

                if (_TRSysL < _BPMin)
                {
                    _BPMin = _TRSysL;
                }

                if (_TRDiaL < _BPMin)
                {
                    _BPMin = _TRDiaL;
                }

                if (_TRHRL < _HRMin)
                {
                    _HRMin = _TRHRL;
                }
            }
        }

        //========================
        //補齊連續性之值
        //========================
        private void decideYPro()
        {
            // Rebuilt from YValues on every showChart call, so interpolation never builds on an
            // earlier pass.
            for (int i = 0; i < axisYCount; i++)
            {
                this.YValuesShow[i].hasValue = false;
                this.YValuesShow[i].SysValue = float.NaN;
                this.YValuesShow[i].DiaValue = float.NaN;
                this.YValuesShow[i].HRValue = 0;
                this.YValuesShow[i].mDate = string.Empty;
                this.YValuesShow[i].mTime = string.Empty;
            }

            for (int i = 0; i < axisYCount; i++)
            {
                this.YValuesShow[i].hasValue = YValues[i].hasValue;
                this.YValuesShow[i].SysValue = YValues[i].SysValue;
                this.YValuesShow[i].DiaValue = YValues[i].DiaValue;
                this.YValuesShow[i].HRValue = YValues[i].HRValue;
                this.YValuesShow[i].mDate = YValues[i].mDate;
                this.YValuesShow[i].mTime = YValues[i].mTime;
            }

            float SysAddValue, DiaAddValue, HRAddValue;
            int index=0;
            bool lastFind = false;

            // Default 0 when no reading exists.
            this.myFirstLast.firstIdx = 0;
            this.myFirstLast.lastIdx = 0;

            // For each reading, finds the next one and fills the slots between them in equal
            // steps; the filled slots keep hasValue false.
            for (int i = 0; i < axisYCount-1 ;i++)
            {
                if (this.YValuesShow[i].hasValue)
                {
                    lastFind = false;

                    for (index=i+1;index<axisYCount;index++)
                    {
                        if (this.YValuesShow[index].hasValue)
                        {
                            lastFind = true;
                            break;
                        }
                    }

                    if (lastFind)
                    {
                        // Example: Sys 120 at slot 2 and 129 at slot 5 gives a step of 3, so slots
                        // 3 and 4 become 123 and 126. Pulse gaps start at 0 but are overwritten
                        // here as well.
                        SysAddValue = (this.YValuesShow[index].SysValue - this.YValuesShow[i].SysValue) / (index - i);
                        DiaAddValue = (this.YValuesShow[index].DiaValue - this.YValuesShow[i].DiaValue) / (index - i);
                        HRAddValue = (this.YValuesShow[index].HRValue - this.YValuesShow[i].HRValue) / (index - i);

                        for (int j = i + 1; j < index; j++)
                        {
                            this.YValuesShow[j].SysValue = YValuesShow[j - 1].SysValue + SysAddValue;
                            this.YValuesShow[j].DiaValue = YValuesShow[j - 1].DiaValue + DiaAddValue;
                            this.YValuesShow[j].HRValue = YValuesShow[j - 1].HRValue + HRAddValue;
                        }
                    }

                    // Jumps to the next reading, since the loop increment lands on index. When no
                    // later reading was found, index equals axisYCount and the loop ends.
                    i = index-1;
                }
            }

            // The first and last actual readings bound the drawn line segments in showChart.
            for (int i = 0; i < axisYCount; i++)
            {
                if (this.YValuesShow[i].hasValue)
                {
                    this.myFirstLast.firstIdx = i;
                    break;
                }
            }

            for (int i = axisYCount-1; i >= 0; i--)
            {
                if (this.YValuesShow[i].hasValue)
                {
                    this.myFirstLast.lastIdx = i;
                    break;
                }
            }
        }
        //========================
        //決定Y軸刻度間距
        //========================
        private bool decideRank()
        {
            // Returns false, which skips chart setup, for any unit other than mmHg or kPa; the
            // pulse spacing is taken in every case.
            bool decideRank_Result = false;
            try
            {
                switch (_BPUnit)
                {
                    case MPUnitEnum.mmHg:
                        _BPRank = BP_Rank_mmHg;
                        decideRank_Result = true;
                        break;
                    case MPUnitEnum.Kpa:
                        _BPRank = BP_Rank_kpa;
                        decideRank_Result = true;
                        break;
                }
                _HRRank = HR_Rank;
            }
            catch (Exception)
            {
            }
            return decideRank_Result;
        }

        private void setSeries()
        {
            // Series Setting
            Chart1.Series.Clear();

            // Slot1 and Slot2 carry upper and lower pressure in the Pressure area, and Slot3
            // carries pulse in HR. showChart and the tooltip handler depend on these names and
            // this order.
            for (int i = 1; i <= 3; i++)
            {
                Chart1.Series.Add("Slot" + i.ToString());
            }

            Chart1.Series[0].ChartArea = "Pressure";
            Chart1.Series[1].ChartArea = "Pressure";
            Chart1.Series[2].ChartArea = "HR";

            foreach (System.Windows.Forms.DataVisualization.Charting.Series aSeries in Chart1.Series)
            {
                aSeries.ChartType = SeriesChartType.Line;
                aSeries.BorderWidth = 2;
                aSeries.IsVisibleInLegend = false;
                aSeries.MarkerSize = 10;

                if (aSeries.Name == "Slot1")
                {
                    aSeries.MarkerStyle = DataDefine.MarkerStyle_1;
                }
                else if (aSeries.Name == "Slot2")
                {
                    aSeries.MarkerStyle = DataDefine.MarkerStyle_2;
                }
                else
                {
                    aSeries.MarkerStyle = DataDefine.MarkerStyle_3;
                }
                
                // The digit at position 4 of "SlotN" picks the colour, so the markers and the line
                // share it.
                aSeries.MarkerColor =myColor[Convert.ToInt16(aSeries.Name.Substring(4, 1))];
                aSeries.Color = myColor[Convert.ToInt16(aSeries.Name.Substring(4, 1))];
            }


            // Series Setting For Legend Display
            Chart1.Series.Add("Sys");
            // These three point series hold no points; they exist only to show marker and colour
            // entries in the legend.
            Chart1.Series.Add("Dia");
            Chart1.Series.Add("HR");
            //==========================
            Chart1.Series["Sys"].ChartType = SeriesChartType.Point;
            Chart1.Series["Sys"].MarkerStyle = DataDefine.MarkerStyle_1;
            Chart1.Series["Sys"].MarkerSize = 10;
            Chart1.Series["Sys"].MarkerColor = DataDefine.COLOR_P1ALL;
            Chart1.Series["Sys"].LegendText = _LegendsSys;
            //==========================
            Chart1.Series["Dia"].ChartType = SeriesChartType.Point;
            Chart1.Series["Dia"].MarkerStyle = DataDefine.MarkerStyle_2;
            Chart1.Series["Dia"].MarkerSize = 10;
            Chart1.Series["Dia"].MarkerColor = DataDefine.COLOR_P2ALL;
            Chart1.Series["Dia"].LegendText = _LegendsDia;
            //==========================
            Chart1.Series["HR"].ChartType = SeriesChartType.Point;
            Chart1.Series["HR"].MarkerStyle = DataDefine.MarkerStyle_3;
            Chart1.Series["HR"].MarkerSize = 10;
            Chart1.Series["HR"].MarkerColor = DataDefine.COLOR_P3ALL;
            Chart1.Series["HR"].LegendText = _LegendsHr;   
        }

        //========================
        //顯示目標區
        //========================
        private void ShowTargetRange()
        {
            // Each strip shades one band on the Y axis, from the lower bound upward by the band
            // width. With no interval set, the chart draws it once.
            StripLine stripLineSys = new StripLine();
            StripLine stripLineDia = new StripLine();
            StripLine stripLineHR = new StripLine();

            // Hover text for each band: caption, lower and upper bounds, then the unit.
            stripLineSys.ToolTip = _str_Sys_TargetRange + " :" + _TRSysL.ToString() + "~" + _TRSysU.ToString() + " " + _BPShowUnit;
            stripLineDia.ToolTip = _str_Dia_TargetRange + " :" + _TRDiaL.ToString() + "~" + _TRDiaU.ToString() + " " + _BPShowUnit;
            stripLineHR.ToolTip = _str_HR_TargetRange + " :" + _TRHRL.ToString() + "~" + _TRHRU.ToString() + " " + _HRShowUnit;

            stripLineSys.IntervalOffset = _TRSysL;
            stripLineSys.StripWidth = _TRSysU - _TRSysL;
            stripLineSys.BackColor = DataDefine.COLOR_Target;

            // The lower pressure band uses COLOR_Target1 so it stays distinct from the upper band
            // in the same area.
            stripLineDia.IntervalOffset = _TRDiaL;
            stripLineDia.StripWidth = _TRDiaU - _TRDiaL;
            stripLineDia.BackColor = DataDefine.COLOR_Target1;

            stripLineHR.IntervalOffset = _TRHRL;
            stripLineHR.StripWidth = _TRHRU - _TRHRL;
            stripLineHR.BackColor = DataDefine.COLOR_Target;

            // Clearing first keeps repeated showChart calls from stacking bands.
            this.Chart1.ChartAreas["Pressure"].AxisY.StripLines.Clear();
            this.Chart1.ChartAreas["Pressure"].AxisY.StripLines.Add(stripLineSys);
            this.Chart1.ChartAreas["Pressure"].AxisY.StripLines.Add(stripLineDia);

            this.Chart1.ChartAreas["HR"].AxisY.StripLines.Clear();
            this.Chart1.ChartAreas["HR"].AxisY.StripLines.Add(stripLineHR);
        }
        //========================
        //圖示提示
        //========================
        private void Chart1_GetToolTipText(object sender, ToolTipEventArgs e)
        {
            // Operation on ChartArea
            HitTestResult testResult=Chart1.HitTest(e.X, e.Y);

            string unitShow="";
            string titleText="";

            //======相關訊息 =========================
            string myMessage="";
            Int16 mySeriesIndex;
            BPDataStruct aBPDataStruct;
            //======Y軸數值 =========
            float axisYValue=float.NaN;

            // Only data points get a tooltip; other chart elements leave the text unchanged.
            if (testResult.ChartElementType == ChartElementType.DataPoint)
            {
                //查詢點資訊
                DataPoint aDataPoint = (System.Windows.Forms.DataVisualization.Charting.DataPoint)testResult.Object;

                //取得SeriesIndex
                mySeriesIndex = Convert.ToInt16(testResult.Series.Name.Substring(4, testResult.Series.Name.Length - 4));
                // PointIndex equals the slot index, because each Slot series has one point per
                // slot in slot order.
                aBPDataStruct=YValuesShow[testResult.PointIndex];

                // Interpolated and empty slots have hasValue false, so hovering them shows
                // nothing.
                if (aBPDataStruct.hasValue)
                {
                    // The series number taken from the name picks which value, unit and caption to
                    // show.
                    switch (mySeriesIndex)
                    {
                        case 1:
                            axisYValue = aBPDataStruct.SysValue;
                            unitShow = _BPShowUnit;
                            titleText = _LegendsSys;
                            break;
                        case 2:
                            axisYValue = aBPDataStruct.DiaValue;
                            unitShow = _BPShowUnit;
                            titleText = _LegendsDia;
                            break;
                        case 3:
                            axisYValue = aBPDataStruct.HRValue;
                            unitShow = _HRShowUnit;
                            titleText = _LegendsHr;
                            break;
                    }


                    // Three tooltip lines: caption with value and unit, then the date, then the
                    // time.
                    myMessage = titleText + " :" + axisYValue.ToString() + " (" + unitShow + ")\n" + aBPDataStruct.mDate + "\n" + aBPDataStruct.mTime;
                    e.Text = myMessage;
                }

            }
        }
    }
}
