/*
 * Draws the readings of one parameter on a Chart, folding every reading onto a 168-hour axis by
 * weekday and hour, so the same weekday from different weeks lands in the same column. The caller
 * sets the slot and Hi/Lo names, the titles, the target range and Para1DataList, then calls
 * ExeQuery. ExeQuery picks the Y step, rebuilds the chart area and nine named series, sorts
 * readings into three slot lists, plots them, and draws per-slot daily averages joined by
 * interpolated lines. showChart must follow, since it draws the target band and sets the Y view
 * from the step and extremes that ExeQuery leaves in fields. getImage renders whatever was last
 * drawn as PNG bytes.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms.DataVisualization.Charting;
using PCLinkMSChart;

namespace PCLinkMSChart
{
    /// <summary>
    /// Configured through set methods and setter-only properties; nothing is drawn until ExeQuery
    /// and then showChart run.
    /// </summary>
    public class LinearTrendByWeek : global::System.Windows.Forms.UserControl
    {
        /// <summary> 
        /// 設計工具所需的變數。
        /// </summary>
        private global::System.ComponentModel.IContainer components;

        /// <summary> 
        /// 清除任何使用中的資源。
        /// </summary>
        /// <param name="disposing">如果應該處置 Managed 資源則為 true，否則為 false。</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }


        /// <summary>
        /// Renders Chart1 into an in-memory PNG and returns its bytes; the image reflects the last
        /// ExeQuery and showChart, and the control need not be on screen.
        /// </summary>
        public byte[] getImage()
        {
            Chart1.Size = new System.Drawing.Size(Chart1.Width, Chart1.Height);
            System.IO.MemoryStream mMS = new System.IO.MemoryStream();
            Chart1.SaveImage(mMS, System.Windows.Forms.DataVisualization.Charting.ChartImageFormat.Png);
            return mMS.ToArray();
        }

        /// <summary>
        /// Entries 0 and 1 are read only in addPoint, for readings that have a secondary value with
        /// status 1 or 2.
        /// </summary>
        public void setHiLoName(string[] HiLoName)
        {
            _HiLoName = HiLoName;
        }

        /// <summary>
        /// Needs at least three entries, one per slot, before ExeQuery, since addPoint builds the
        /// legend text from indexes 0 to 2.
        /// </summary>
        public void setSlotName(string[] SlotName)
        {
            _SlotName = SlotName;
        }

        /// <summary>
        /// Read by showChartInfo: 0, 1 or 2 lists one slot in the legend, 99 lists all three, and
        /// any other value lists none; the points are drawn either way.
        /// </summary>
        public void setSlotisAll(int bSlotisAll)
        {
            _bSlotisAll = bSlotisAll;
        }

        #region 組件設計工具產生的程式碼

        /// <summary> 
        /// 此為設計工具支援所需的方法 - 請勿使用程式碼編輯器
        /// 修改這個方法的內容。
        /// </summary>
        private void InitializeComponent()
        {
            System.Windows.Forms.DataVisualization.Charting.ChartArea chartArea1 = new System.Windows.Forms.DataVisualization.Charting.ChartArea();
            System.Windows.Forms.DataVisualization.Charting.Legend legend1 = new System.Windows.Forms.DataVisualization.Charting.Legend();
            this.Chart1 = new System.Windows.Forms.DataVisualization.Charting.Chart();
            ((System.ComponentModel.ISupportInitialize)(this.Chart1)).BeginInit();
            this.SuspendLayout();
            // 
            // Chart1
            // 
            this.Chart1.BorderlineColor = System.Drawing.Color.FromArgb(((int)(((byte)(26)))), ((int)(((byte)(59)))), ((int)(((byte)(105)))));
            this.Chart1.BorderlineDashStyle = System.Windows.Forms.DataVisualization.Charting.ChartDashStyle.Solid;
            this.Chart1.BorderlineWidth = 2;
            this.Chart1.BorderSkin.BackImageTransparentColor = System.Drawing.Color.Transparent;
            this.Chart1.BorderSkin.BackSecondaryColor = System.Drawing.Color.FromArgb(((int)(((byte)(239)))), ((int)(((byte)(238)))), ((int)(((byte)(238)))));
            this.Chart1.BorderSkin.PageColor = System.Drawing.Color.FromArgb(((int)(((byte)(239)))), ((int)(((byte)(238)))), ((int)(((byte)(238)))));
            this.Chart1.BorderSkin.SkinStyle = System.Windows.Forms.DataVisualization.Charting.BorderSkinStyle.Emboss;
            chartArea1.Area3DStyle.Enable3D = true;
            chartArea1.Area3DStyle.Inclination = 15;
            chartArea1.Area3DStyle.IsClustered = true;
            chartArea1.Area3DStyle.Rotation = 10;
            chartArea1.Area3DStyle.WallWidth = 0;
            chartArea1.AxisX.IsInterlaced = true;
            chartArea1.AxisX.LabelStyle.Font = new System.Drawing.Font("Trebuchet MS", 8.25F, System.Drawing.FontStyle.Bold);
            chartArea1.AxisX.LabelStyle.IntervalOffset = 0D;
            chartArea1.AxisX.LabelStyle.IntervalOffsetType = System.Windows.Forms.DataVisualization.Charting.DateTimeIntervalType.Auto;
            chartArea1.AxisX.LabelStyle.IntervalType = System.Windows.Forms.DataVisualization.Charting.DateTimeIntervalType.Auto;
            chartArea1.AxisX.LineColor = System.Drawing.Color.FromArgb(((int)(((byte)(64)))), ((int)(((byte)(64)))), ((int)(((byte)(64)))), ((int)(((byte)(64)))));
            chartArea1.AxisX.MajorGrid.Interval = 0D;
            chartArea1.AxisX.MajorGrid.IntervalOffset = 0D;
            chartArea1.AxisX.MajorGrid.IntervalOffsetType = System.Windows.Forms.DataVisualization.Charting.DateTimeIntervalType.Auto;
            chartArea1.AxisX.MajorGrid.IntervalType = System.Windows.Forms.DataVisualization.Charting.DateTimeIntervalType.Auto;
            chartArea1.AxisX.MajorGrid.LineColor = System.Drawing.Color.FromArgb(((int)(((byte)(64)))), ((int)(((byte)(64)))), ((int)(((byte)(64)))), ((int)(((byte)(64)))));
            chartArea1.AxisX.MajorTickMark.Interval = 0D;
            chartArea1.AxisX.MajorTickMark.IntervalOffset = 0D;
            chartArea1.AxisX.MajorTickMark.IntervalOffsetType = System.Windows.Forms.DataVisualization.Charting.DateTimeIntervalType.Auto;
            chartArea1.AxisX.MajorTickMark.IntervalType = System.Windows.Forms.DataVisualization.Charting.DateTimeIntervalType.Auto;
            chartArea1.AxisX2.LabelStyle.Interval = 0D;
            chartArea1.AxisX2.LabelStyle.IntervalOffset = 0D;
            chartArea1.AxisX2.LabelStyle.IntervalOffsetType = System.Windows.Forms.DataVisualization.Charting.DateTimeIntervalType.Auto;
            chartArea1.AxisX2.LabelStyle.IntervalType = System.Windows.Forms.DataVisualization.Charting.DateTimeIntervalType.Auto;
            chartArea1.AxisX2.MajorGrid.Interval = 0D;
            chartArea1.AxisX2.MajorGrid.IntervalOffset = 0D;
            chartArea1.AxisX2.MajorGrid.IntervalOffsetType = System.Windows.Forms.DataVisualization.Charting.DateTimeIntervalType.Auto;
            chartArea1.AxisX2.MajorGrid.IntervalType = System.Windows.Forms.DataVisualization.Charting.DateTimeIntervalType.Auto;
            chartArea1.AxisX2.MajorTickMark.Interval = 0D;
            chartArea1.AxisX2.MajorTickMark.IntervalOffset = 0D;
            chartArea1.AxisX2.MajorTickMark.IntervalOffsetType = System.Windows.Forms.DataVisualization.Charting.DateTimeIntervalType.Auto;
            chartArea1.AxisX2.MajorTickMark.IntervalType = System.Windows.Forms.DataVisualization.Charting.DateTimeIntervalType.Auto;
            chartArea1.AxisY.IsStartedFromZero = false;
            chartArea1.AxisY.LabelStyle.Font = new System.Drawing.Font("Trebuchet MS", 8.25F, System.Drawing.FontStyle.Bold);
            chartArea1.AxisY.LabelStyle.Format = "0";
            chartArea1.AxisY.LabelStyle.Interval = 0D;
            chartArea1.AxisY.LabelStyle.IntervalOffset = 0D;
            chartArea1.AxisY.LabelStyle.IntervalOffsetType = System.Windows.Forms.DataVisualization.Charting.DateTimeIntervalType.Auto;
            chartArea1.AxisY.LabelStyle.IntervalType = System.Windows.Forms.DataVisualization.Charting.DateTimeIntervalType.Auto;
            chartArea1.AxisY.LineColor = System.Drawing.Color.FromArgb(((int)(((byte)(64)))), ((int)(((byte)(64)))), ((int)(((byte)(64)))), ((int)(((byte)(64)))));
            chartArea1.AxisY.MajorGrid.Interval = 0D;
            chartArea1.AxisY.MajorGrid.IntervalOffset = 0D;
            chartArea1.AxisY.MajorGrid.IntervalOffsetType = System.Windows.Forms.DataVisualization.Charting.DateTimeIntervalType.Auto;
            chartArea1.AxisY.MajorGrid.IntervalType = System.Windows.Forms.DataVisualization.Charting.DateTimeIntervalType.Auto;
            chartArea1.AxisY.MajorGrid.LineColor = System.Drawing.Color.FromArgb(((int)(((byte)(64)))), ((int)(((byte)(64)))), ((int)(((byte)(64)))), ((int)(((byte)(64)))));
            chartArea1.AxisY.MajorTickMark.Interval = 0D;
            chartArea1.AxisY.MajorTickMark.IntervalOffset = 0D;
            chartArea1.AxisY.MajorTickMark.IntervalOffsetType = System.Windows.Forms.DataVisualization.Charting.DateTimeIntervalType.Auto;
            chartArea1.AxisY.MajorTickMark.IntervalType = System.Windows.Forms.DataVisualization.Charting.DateTimeIntervalType.Auto;
            chartArea1.AxisY2.LabelStyle.Interval = 0D;
            chartArea1.AxisY2.LabelStyle.IntervalOffset = 0D;
            chartArea1.AxisY2.LabelStyle.IntervalOffsetType = System.Windows.Forms.DataVisualization.Charting.DateTimeIntervalType.Auto;
            chartArea1.AxisY2.LabelStyle.IntervalType = System.Windows.Forms.DataVisualization.Charting.DateTimeIntervalType.Auto;
            chartArea1.AxisY2.MajorGrid.Interval = 0D;
            chartArea1.AxisY2.MajorGrid.IntervalOffset = 0D;
            chartArea1.AxisY2.MajorGrid.IntervalOffsetType = System.Windows.Forms.DataVisualization.Charting.DateTimeIntervalType.Auto;
            chartArea1.AxisY2.MajorGrid.IntervalType = System.Windows.Forms.DataVisualization.Charting.DateTimeIntervalType.Auto;
            chartArea1.AxisY2.MajorTickMark.Interval = 0D;
            chartArea1.AxisY2.MajorTickMark.IntervalOffset = 0D;
            chartArea1.AxisY2.MajorTickMark.IntervalOffsetType = System.Windows.Forms.DataVisualization.Charting.DateTimeIntervalType.Auto;
            chartArea1.AxisY2.MajorTickMark.IntervalType = System.Windows.Forms.DataVisualization.Charting.DateTimeIntervalType.Auto;
            chartArea1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(64)))), ((int)(((byte)(165)))), ((int)(((byte)(191)))), ((int)(((byte)(228)))));
            chartArea1.BackGradientStyle = System.Windows.Forms.DataVisualization.Charting.GradientStyle.TopBottom;
            chartArea1.BackSecondaryColor = System.Drawing.Color.White;
            chartArea1.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(64)))), ((int)(((byte)(64)))), ((int)(((byte)(64)))), ((int)(((byte)(64)))));
            chartArea1.BorderDashStyle = System.Windows.Forms.DataVisualization.Charting.ChartDashStyle.Solid;
            chartArea1.Name = "Default";
            chartArea1.ShadowColor = System.Drawing.Color.Transparent;
            this.Chart1.ChartAreas.Add(chartArea1);
            legend1.Alignment = System.Drawing.StringAlignment.Center;
            legend1.BackColor = System.Drawing.Color.Transparent;
            legend1.Docking = System.Windows.Forms.DataVisualization.Charting.Docking.Bottom;
            legend1.Font = new System.Drawing.Font("Arial", 8F, System.Drawing.FontStyle.Bold);
            legend1.ForeColor = System.Drawing.Color.Navy;
            legend1.IsTextAutoFit = false;
            legend1.LegendStyle = System.Windows.Forms.DataVisualization.Charting.LegendStyle.Row;
            legend1.Name = "Lines";
            this.Chart1.Legends.Add(legend1);
            this.Chart1.Location = new System.Drawing.Point(0, 0);
            this.Chart1.Name = "Chart1";
            this.Chart1.Size = new System.Drawing.Size(690, 404);
            this.Chart1.TabIndex = 5;
            // 
            // LinearTrendByWeek
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.Controls.Add(this.Chart1);
            this.Name = "LinearTrendByWeek";
            this.Size = new System.Drawing.Size(690, 404);
            ((System.ComponentModel.ISupportInitialize)(this.Chart1)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private string APP_Language = "en-US";
        private System.Windows.Forms.DataVisualization.Charting.Chart Chart1;

        private string[] _SlotName;
        private string[] _HiLoName;

        ChartPublicFunction _myPFunction;

        /// <summary>
        /// Shared by the X and Y axis labels that chartInit sets up.
        /// </summary>
        private global::System.Drawing.Font labelFont = new global::System.Drawing.Font("Arial", 8.0f);
        private global::System.Drawing.Color _colorP1, _colorP2, _colorP3;
        private global::System.Drawing.Color _colorP1Avg, _colorP2Avg, _colorP3Avg;

        //normal
        private LTParaEnum _Para1;
        private MPUnitEnum _Para1Unit;

        /// <summary>
        /// Flags taken from ExeQuery; showChart reads the target flag and addAvgLine reads the
        /// average flag.
        /// </summary>
        private bool _bShowTargetRange, _bShowAvg;
        private string _strPara1, _strTargetRangePara1;
        private string _XaxisTitle, _Y1axisTitle, _Para1ShowUnit;
        private string _strAvg;
        /// <summary>
        /// Bounds from setPara1TargetRange; they define the target strip and also widen the Y view
        /// to include the band.
        /// </summary>
        private float _Para1_Taraget_L, _Para1_Taraget_U;
        /// <summary>
        /// Highest and lowest reading across all slots. chartInit resets them to 0 and 999, and
        /// decideData then raises or lowers them.
        /// </summary>
        private float _P1YMax, _P1YMin;
        /// <summary>
        /// Y grid step from ChartPublicFunction.decideRank; every ExeQuery first resets it to 0.
        /// </summary>
        private float _Para1YRank;

        /// <summary>
        /// One bucket per hour of the week, 7 × 24 = 168. AvgData holds a slot's running sum and
        /// reading count, and only the first bucket of each day (0, 24, … 144) is ever filled.
        /// </summary>
        private SDAvgStruct[] AvgData_Gen = new SDAvgStruct[168];
        /// <summary>
        /// The Draw arrays hold the rounded averages and, between filled buckets, the interpolated
        /// values that the average line passes through.
        /// </summary>
        private SDAvgStruct[] AvgDataDraw_Gen = new SDAvgStruct[168];

        private SDAvgStruct[] AvgData_AC = new SDAvgStruct[168];
        private SDAvgStruct[] AvgDataDraw_AC = new SDAvgStruct[168];

        private SDAvgStruct[] AvgData_PC = new SDAvgStruct[168];
        private SDAvgStruct[] AvgDataDraw_PC = new SDAvgStruct[168];

        private List<MPDataStruct> _Para1DataList;
        /// <summary>
        /// Per-slot lists of dates, each date holding its readings together with their hour-of-week
        /// positions.
        /// </summary>
        private List<MPStandardWeekStruct> _MPDataList_Gen;
        private List<MPStandardWeekStruct> _MPDataList_AC;
        private List<MPStandardWeekStruct> _MPDataList_PC;

        /// <summary>
        /// Labels for the seven day columns; index 0 is Monday, matching decideDay.
        /// </summary>
        private List<string> _strWeekList;
        private int _bSlotisAll;
        #region "初始化物件"

        public LinearTrendByWeek(string APP_Lang)
        {
            APP_Language = APP_Lang;
            // Chart1 must exist before init and ExeQuery use it, so the designer setup comes
            // first.
            InitializeComponent();

            init();
        }

        private void init()
        {
            _Para1 = LTParaEnum.Non;

            _myPFunction = new ChartPublicFunction();
            // Default long weekday names, used unless setWeekList replaces them.
            _strWeekList = new List<string>();
            _strWeekList.Add("Monday");
            _strWeekList.Add("Tuesday");
            _strWeekList.Add("Wednesday");
            _strWeekList.Add("Thursday");
            _strWeekList.Add("Friday");
            _strWeekList.Add("Saturday");
            _strWeekList.Add("Sunday");

            _colorP1 = DataDefine.COLOR_P1ALL;
            _colorP2 = DataDefine.COLOR_P2ALL;
            _colorP3 = DataDefine.COLOR_P3ALL;
            _colorP1Avg = DataDefine.COLOR_P1Avg;
            _colorP2Avg = DataDefine.COLOR_P2Avg;
            _colorP3Avg = DataDefine.COLOR_P3Avg;

        }

        #endregion

        #region "Property"

        /// <summary>
        /// setShowP1Para and setShowY1Para both set the parameter name that opens each point and
        /// average tooltip.
        /// </summary>
        public string setShowP1Para
        {
            set
            {
                _strPara1 = value;
            }
        }

        public string setShowAverage
        {
            set
            {
                _strAvg = value;
            }
        }

        /// <summary>
        /// Must hold at least seven names, because changeAxisXLabel reads indexes 0 to 6.
        /// </summary>
        public List<string> setWeekList
        {
            set
            {
                _strWeekList = value;
            }
        }

        public List<MPDataStruct> Para1DataList
        {
            set
            {
                _Para1DataList = value;
            }
            get
            {
                return _Para1DataList;
            }
        }


        #endregion

        #region "方法 methods"
        public string setShowY1Para
        {
            set
            {
                _strPara1 = value;
            }
        }

        /// <summary>
        /// Bounds are given upper first. Equal bounds pass the check and give a zero-width band.
        /// </summary>
        public void setPara1TargetRange(float mTargetUpper, float mTargetLow, string mTargetRange)
        {
            if (mTargetLow > mTargetUpper)
            {
                throw new Exception("Upper value is greater than low value");
            }

            _Para1_Taraget_L = mTargetLow;
            _Para1_Taraget_U = mTargetUpper;
            _strTargetRangePara1 = mTargetRange;
        }

        /// <summary>
        /// chartInit places these as free chart titles at fixed percentage positions, not as axis
        /// titles.
        /// </summary>
        public void setAxisTitle(string xTitle, string y1Title)
        {
            _XaxisTitle = xTitle;
            _Y1axisTitle = y1Title;
        }


        /// <summary>
        /// Returns false and leaves the chart untouched when decideRank has no step for the
        /// parameter and unit. The order matters: chartInit rebuilds the series and resets the
        /// extremes; decideData fills the slot lists and sums; addPoint and addAvgLine read them;
        /// showChartInfo and changeAxisXLabel need the rebuilt series and area.
        /// </summary>
        public bool ExeQuery(LTParaEnum mPara1, MPUnitEnum mPara1Unit, string mPara1ShowUnit, bool mShowTargetRange, bool mShowAvg)
        {
            bool mRes = false;
            _Para1YRank = 0;
            try
            {

                _Para1 = mPara1;
                _Para1Unit = mPara1Unit;
                _Para1ShowUnit = mPara1ShowUnit;
                _bShowTargetRange = mShowTargetRange;
                _bShowAvg = mShowAvg;

                // For example, glucose in mg/dL gives a step of 50, which chartInit then uses as
                // the Y interval.
                if (_myPFunction.decideRank(_Para1, _Para1Unit, ref _Para1YRank))
                {
                    chartInit();
                    decideData();

                    addPoint(0);
                    addPoint(1);
                    addPoint(2);
                    addAvgLine();

                    showChartInfo(_bSlotisAll);
                    changeAxisXLabel();
                    mRes = true;
                }
                else
                {
                    mRes = false;
                }
                return mRes;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// All six legend entries are hidden first, so only the chosen slot's point and
        /// average-line entries come back.
        /// </summary>
        private void showChartInfo(int _bSlotisAll)
        {
            Chart1.Series["P1Point"].IsVisibleInLegend = Chart1.Series["P1AvgLine"].IsVisibleInLegend = Chart1.Series["P2Point"].IsVisibleInLegend = Chart1.Series["P2AvgLine"].IsVisibleInLegend = Chart1.Series["P3Point"].IsVisibleInLegend = Chart1.Series["P3AvgLine"].IsVisibleInLegend = false;
            switch (_bSlotisAll)
            {
                case 0:
                    Chart1.Series["P1Point"].IsVisibleInLegend = Chart1.Series["P1AvgLine"].IsVisibleInLegend = true;
                    break;
                case 1:
                    Chart1.Series["P2Point"].IsVisibleInLegend = Chart1.Series["P2AvgLine"].IsVisibleInLegend = true;
                    break;
                case 2:
                    Chart1.Series["P3Point"].IsVisibleInLegend = Chart1.Series["P3AvgLine"].IsVisibleInLegend = true;
                    break;
                case 99:
                    Chart1.Series["P1Point"].IsVisibleInLegend = Chart1.Series["P1AvgLine"].IsVisibleInLegend = Chart1.Series["P2Point"].IsVisibleInLegend = Chart1.Series["P2AvgLine"].IsVisibleInLegend = Chart1.Series["P3Point"].IsVisibleInLegend = Chart1.Series["P3AvgLine"].IsVisibleInLegend = true;
                    break;
                default:
                    break;
            }
        }

        public void showChart()
        {

            double mMaxY = 0, mMinY = 0;

            //畫出T/R
            if (_bShowTargetRange)
            {
                // The band is drawn before the Y view is set; the view below always includes it.
                ShowTargetRange();
            }



            // With step 50 and a target of 70 to 140: upper = ceil((140 + 25) / 50) × 50 = 200,
            // and lower = floor((70 − 25) / 50) × 50 = 0. A highest reading of 178 widens the top
            // to ceil(203 / 50) × 50 = 250, while a lowest reading of 95 gives 50, so the bottom
            // stays 0. Each bound is at least half a step past its value and sits on a multiple of
            // the step.
            if (_Para1DataList != null && _Para1DataList.Count > 0)
            {
                mMaxY = Math.Ceiling((double)(Convert.ToSingle(_Para1_Taraget_U + (_Para1YRank / 2)) / _Para1YRank)) * _Para1YRank;
                mMinY = Math.Floor((double)(Convert.ToSingle(_Para1_Taraget_L - (_Para1YRank / 2)) / _Para1YRank)) * _Para1YRank;

                mMaxY = DataDefine.returnMax(mMaxY, Math.Ceiling((double)(Convert.ToSingle(_P1YMax + (_Para1YRank / 2)) / _Para1YRank)) * _Para1YRank);
                mMinY = DataDefine.returnMin(mMinY, Math.Floor((double)(Convert.ToSingle(_P1YMin - (_Para1YRank / 2)) / _Para1YRank)) * _Para1YRank);

                // Negative floors are clamped: a target low of 10 with step 50 gives floor(−15 /
                // 50) × 50 = −50, which is shown as 0.
                if (mMinY < 0)
                {
                    mMinY = 0;
                }
            }
            else
            {
                // With no readings, the fixed range from DataDefine is used, and a parameter and
                // unit without one throws.
                if (!DataDefine.decideNoDataMinMax(_Para1, _Para1Unit, ref mMaxY, ref mMinY))
                {
                    throw new Exception("Fail to decide Para1 no data min & max");
                }
            }

            // chartInit leaves the axis Minimum and Maximum automatic (NaN), so this zoom view
            // alone fixes the visible Y range.
            Chart1.ChartAreas["Default"].AxisY.ScaleView.Zoom(mMinY, mMaxY);

            Chart1.Invalidate();
        }

        private void ShowTargetRange()
        {
            StripLine StripRag = new StripLine();

            // The strip starts at the lower bound and is as tall as the range: 70 to 140 gives an
            // offset of 70 and a width of 70.
            StripRag.IntervalOffset = _Para1_Taraget_L;
            StripRag.StripWidth = (_Para1_Taraget_U - _Para1_Taraget_L);
            StripRag.BackColor = DataDefine.COLOR_Target;
            StripRag.ToolTip = _strTargetRangePara1 + " :" + _Para1_Taraget_L.ToString() + "~" + _Para1_Taraget_U.ToString() + " " + _Para1ShowUnit;

            // Clearing first keeps repeated showChart calls from stacking bands.
            Chart1.ChartAreas["Default"].AxisY.StripLines.Clear();
            Chart1.ChartAreas["Default"].AxisY.StripLines.Add(StripRag);
        }

        private void chartInit()
        {
            // Start values that the first reading replaces in decideData's comparisons; without
            // readings they stay unused, because showChart then takes the fixed range.
            _P1YMax = 0; _P1YMin = 999;
            Chart1.BackColor = DataDefine.COLOR_BACK;
            Chart1.SuppressExceptions = true;

            Chart1.Titles.Clear();
            Title xTtitle = Chart1.Titles.Add(_XaxisTitle);
            Title Yaxis1 = Chart1.Titles.Add(_Y1axisTitle);

            xTtitle.TextOrientation = TextOrientation.Horizontal;
            xTtitle.Font = new System.Drawing.Font("Arial", 9, FontStyle.Bold);
            xTtitle.ForeColor = System.Drawing.Color.Navy;

            Yaxis1.TextOrientation = TextOrientation.Rotated90;
            Yaxis1.Font = new System.Drawing.Font("Arial", 9, FontStyle.Bold);
            Yaxis1.ForeColor = System.Drawing.Color.Navy;

            // Positions are percentages of the chart: the X title sits near the bottom right, and
            // the rotated Y title sits at the left edge.
            xTtitle.Position.X = 80;
            xTtitle.Position.Y = 92;
            xTtitle.Position.Height = 5;
            xTtitle.Position.Width = 20;

            Yaxis1.Position.X = 1;
            Yaxis1.Position.Y = 30;
            Yaxis1.Position.Height = 30;
            Yaxis1.Position.Width = 5;

            // Replaces the designer's area of the same name, so its 3D and gradient settings do
            // not reach the drawn chart; the designer's legend and border are kept.
            Chart1.ChartAreas.Clear();
            Chart1.ChartAreas.Add("Default");

            Chart1.ChartAreas["Default"].BackColor = DataDefine.COLOR_BACK;
            Chart1.ChartAreas["Default"].Position.X = 3;
            Chart1.ChartAreas["Default"].Position.Y = 2;
            Chart1.ChartAreas["Default"].Position.Width = 90;
            Chart1.ChartAreas["Default"].Position.Height = 89;

            // NaN leaves the Y limits automatic; showChart fixes what is visible through the zoom
            // view.
            Chart1.ChartAreas["Default"].AxisY.Minimum = Double.NaN;
            Chart1.ChartAreas["Default"].AxisY.Maximum = Double.NaN;

            Chart1.ChartAreas["Default"].AxisY.ScaleView.Zoomable = true;
            Chart1.ChartAreas["Default"].AxisY.IsLogarithmic = false;
            Chart1.ChartAreas["Default"].AxisY.ScrollBar.Enabled = false;
            Chart1.ChartAreas["Default"].AxisY.LineColor = Color.Navy;
            Chart1.ChartAreas["Default"].AxisY.LabelStyle.Font = labelFont;
            // One Y label and gridline per step, which is why decideRank must run before
            // chartInit.
            Chart1.ChartAreas["Default"].AxisY.Interval = _Para1YRank;
            Chart1.ChartAreas["Default"].AxisY.MajorGrid.LineDashStyle = ChartDashStyle.Dash; ;
            Chart1.ChartAreas["Default"].AxisY.MajorGrid.LineColor = Color.Navy;
            Chart1.ChartAreas["Default"].AxisY.LabelStyle.ForeColor = Color.Navy;


            Chart1.ChartAreas["Default"].AxisX.LabelStyle.Font = labelFont;
            Chart1.ChartAreas["Default"].AxisX.LabelStyle.ForeColor = Color.Navy;
            Chart1.ChartAreas["Default"].AxisX.MajorGrid.LineDashStyle = ChartDashStyle.Dash; ;
            Chart1.ChartAreas["Default"].AxisX.MajorGrid.LineColor = Color.Navy;
            Chart1.ChartAreas["Default"].AxisX.LineColor = Color.Navy;
            Chart1.ChartAreas["Default"].AxisX.ScrollBar.Enabled = false;
            Chart1.ChartAreas["Default"].AxisX.IsStartedFromZero = true;


            // X spans the hours of a week, 0 to 168, with a gridline every 24 hours at each day
            // boundary.
            Chart1.ChartAreas["Default"].AxisX.Minimum = 0;
            Chart1.ChartAreas["Default"].AxisX.Maximum = 7 * 24;
            Chart1.ChartAreas["Default"].AxisX.ScaleView.Zoomable = true;
            Chart1.ChartAreas["Default"].AxisX.IsLogarithmic = false;
            Chart1.ChartAreas["Default"].AxisX.Interval = 24;

            // Clearing and re-adding gives exactly the nine series names that addPoint,
            // addAvgLine, calcuteAvg and showChartInfo look up.
            Chart1.Series.Clear();
            #region "歸類NewData"
            Chart1.Series.Add("P1Point");
            Chart1.Series.Add("P2Point");
            Chart1.Series.Add("P3Point");
            Chart1.Series.Add("P1AvgPoint");
            Chart1.Series.Add("P1AvgLine");
            Chart1.Series.Add("P2AvgPoint");
            Chart1.Series.Add("P2AvgLine");
            Chart1.Series.Add("P3AvgPoint");
            Chart1.Series.Add("P3AvgLine");


            //point
            Chart1.Series["P1Point"].YAxisType = AxisType.Primary;
            // Slot 0 readings use circles in the first slot colour; slots 1 and 2 below differ
            // only in shape and colour.
            Chart1.Series["P1Point"].ChartType = SeriesChartType.Point;
            Chart1.Series["P1Point"].MarkerStyle = DataDefine.MarkerStyle_1;
            Chart1.Series["P1Point"].MarkerSize = 10;
            Chart1.Series["P1Point"].MarkerColor = _colorP1;

            //point
            Chart1.Series["P1AvgPoint"].ChartType = SeriesChartType.Point;
            // Average markers are crosses placed at each day's start; the line series below joins
            // them.
            Chart1.Series["P1AvgPoint"].MarkerStyle = DataDefine.MarkerStyle_AVG;
            Chart1.Series["P1AvgPoint"].MarkerSize = 10;
            Chart1.Series["P1AvgPoint"].MarkerColor = _colorP1Avg;

            //AVG
            Chart1.Series["P1AvgLine"].Color = _colorP1Avg;
            // A thin line without markers, drawn through the averages and the interpolated values.
            Chart1.Series["P1AvgLine"].ChartType = SeriesChartType.Line;
            Chart1.Series["P1AvgLine"].MarkerSize = 0;
            Chart1.Series["P1AvgLine"].BorderWidth = 1;


            //point
            Chart1.Series["P2Point"].YAxisType = AxisType.Primary;
            Chart1.Series["P2Point"].ChartType = SeriesChartType.Point;
            Chart1.Series["P2Point"].MarkerStyle = DataDefine.MarkerStyle_2;
            Chart1.Series["P2Point"].MarkerSize = 10;
            Chart1.Series["P2Point"].MarkerColor = _colorP2;

            //point
            Chart1.Series["P2AvgPoint"].ChartType = SeriesChartType.Point;
            Chart1.Series["P2AvgPoint"].MarkerStyle = DataDefine.MarkerStyle_AVG;
            Chart1.Series["P2AvgPoint"].MarkerSize = 10;
            Chart1.Series["P2AvgPoint"].MarkerColor = _colorP2Avg;

            //AVG
            Chart1.Series["P2AvgLine"].Color = _colorP2Avg;
            Chart1.Series["P2AvgLine"].ChartType = SeriesChartType.Line;
            Chart1.Series["P2AvgLine"].MarkerSize = 0;
            Chart1.Series["P2AvgLine"].BorderWidth = 1;

            //point
            Chart1.Series["P3Point"].YAxisType = AxisType.Primary;
            Chart1.Series["P3Point"].ChartType = SeriesChartType.Point;
            Chart1.Series["P3Point"].MarkerStyle = DataDefine.MarkerStyle_3;
            Chart1.Series["P3Point"].MarkerSize = 10;
            Chart1.Series["P3Point"].MarkerColor = _colorP3;

            //point
            Chart1.Series["P3AvgPoint"].ChartType = SeriesChartType.Point;
            Chart1.Series["P3AvgPoint"].MarkerStyle = DataDefine.MarkerStyle_AVG;
            Chart1.Series["P3AvgPoint"].MarkerSize = 10;
            Chart1.Series["P3AvgPoint"].MarkerColor = _colorP3Avg;

            //AVG
            Chart1.Series["P3AvgLine"].Color = _colorP3Avg;
            Chart1.Series["P3AvgLine"].ChartType = SeriesChartType.Line;
            Chart1.Series["P3AvgLine"].MarkerSize = 0;
            Chart1.Series["P3AvgLine"].BorderWidth = 1;
            #endregion
        }


        private void decideData()
        {
            // Start value of the previous-date trackers, so the first reading in each slot opens a
            // day entry unless its date string equals this placeholder.
            const string DefaultDate = "0000.00.00";
            string mDate_Gen = DefaultDate, mPreviousDate_Gen = DefaultDate, mDate_AC = DefaultDate, mPreviousDate_AC = DefaultDate, mDate_PC = DefaultDate, mPreviousDate_PC = DefaultDate;


            MPStandardWeekStruct mOneDayData;
            // One struct is reused for every reading; List.Add stores a copy, so later changes do
            // not alter records already added.
            MPStandWeekTimeStruct mOneRecord = new MPStandWeekTimeStruct();

            _MPDataList_Gen = new List<MPStandardWeekStruct>();
            _MPDataList_AC = new List<MPStandardWeekStruct>();
            _MPDataList_PC = new List<MPStandardWeekStruct>();
            // Zeroing the sums here keeps a second ExeQuery from adding onto the first one's
            // totals.
            initAvgDataArray();

            // A null list leaves all three slot lists empty and the extremes at their start
            // values.
            if (_Para1DataList != null)
            {
                short mHourIdx, mDayIdx;

                for (int i = 0; i < _Para1DataList.Count; i++)
                {
                    mOneRecord.P1Value = _Para1DataList[i].PValue;
                    mOneRecord.P2Value = _Para1DataList[i].SValue;
                    
                    mOneRecord.sShowPName = _Para1DataList[i].sShowPName;
                    mOneRecord.sShowPUnit = _Para1DataList[i].sShowPUnit;
                    mOneRecord.sShowSName = _Para1DataList[i].sShowSName;
                    mOneRecord.sShowSUnit = _Para1DataList[i].sShowSUnit;
                    mOneRecord.iSStatus = _Para1DataList[i].iSStatus;
                    mOneRecord.mTime = _Para1DataList[i].mTime;
                    // The hour plus 24 times the weekday gives the X position: a Tuesday reading
                    // at 9:10 lands at 1 × 24 + 9 = 33.
                    mHourIdx = (short)(PublicFunction.transOSTime_Hour(_Para1DataList[i].mTime));

                    if (_Para1DataList[i].PSlot == 0)
                    {
                        mDate_Gen = _Para1DataList[i].mDate;

                        mDayIdx = decideDay(mDate_Gen);
                        // A day entry opens whenever the date differs from the previous reading in
                        // the same slot. A date that comes back after another date gets a second
                        // entry, but plotting is unaffected because the X position comes from
                        // section0.
                        if (mDate_Gen != mPreviousDate_Gen)
                        {
                            //換日了 要加一筆新的標準周記錄
                            mOneDayData = new MPStandardWeekStruct();
                            mOneDayData.mDate = mDate_Gen;
                            mOneDayData.timeLink = new List<MPStandWeekTimeStruct>();
                            _MPDataList_Gen.Add(mOneDayData);

                            //重記前次紀錄的日期
                            mPreviousDate_Gen = mDate_Gen;
                        }

                        mOneRecord.section0 = (short)(mDayIdx * 24 + mHourIdx);

                        // Sums and counts go only to the day's first bucket, so each slot gets one
                        // average per weekday, drawn at the day's left edge; readings of the same
                        // weekday from different weeks share that bucket.
                        AvgData_Gen[mDayIdx * 24].Avg += _Para1DataList[i].PValue;
                        AvgData_Gen[mDayIdx * 24].recCount++;

                        if (mOneRecord.P1Value > _P1YMax)
                        {
                            _P1YMax = mOneRecord.P1Value;
                        }

                        if (mOneRecord.P1Value < _P1YMin)
                        {
                            _P1YMin = mOneRecord.P1Value;
                        }

                        // The last entry is the one for this reading's date, since a new date has
                        // just been appended when needed.
                        _MPDataList_Gen[_MPDataList_Gen.Count - 1].timeLink.Add(mOneRecord);
                    }
                    else if (_Para1DataList[i].PSlot == 1)
                    {
                        // Slot 1 repeats the general-slot steps, filling the second list and its
                        // sums.
                        mDate_AC = _Para1DataList[i].mDate;

                        mDayIdx = decideDay(mDate_AC);
                        if (mDate_AC != mPreviousDate_AC)
                        {
                            //換日了 要加一筆新的標準周記錄
                            mOneDayData = new MPStandardWeekStruct();
                            mOneDayData.mDate = mDate_AC;
                            mOneDayData.timeLink = new List<MPStandWeekTimeStruct>();
                            _MPDataList_AC.Add(mOneDayData);

                            //重記前次紀錄的日期
                            mPreviousDate_AC = mDate_AC;
                        }

                        mOneRecord.section0 = (short)(mDayIdx * 24 + mHourIdx);

                        AvgData_AC[mDayIdx * 24].Avg += _Para1DataList[i].PValue;
                        AvgData_AC[mDayIdx * 24].recCount++;

                        if (mOneRecord.P1Value > _P1YMax)
                        {
                            _P1YMax = mOneRecord.P1Value;
                        }

                        if (mOneRecord.P1Value < _P1YMin)
                        {
                            _P1YMin = mOneRecord.P1Value;
                        }

                        _MPDataList_AC[_MPDataList_AC.Count - 1].timeLink.Add(mOneRecord);
                    }
                    else
                    {
                        // Any PSlot other than 0 and 1 lands in the third list.
                        mDate_PC = _Para1DataList[i].mDate;

                        mDayIdx = decideDay(mDate_PC);
                        if (mDate_PC != mPreviousDate_PC)
                        {
                            //換日了 要加一筆新的標準周記錄
                            mOneDayData = new MPStandardWeekStruct();
                            mOneDayData.mDate = mDate_PC;
                            mOneDayData.timeLink = new List<MPStandWeekTimeStruct>();
                            _MPDataList_PC.Add(mOneDayData);

                            //重記前次紀錄的日期
                            mPreviousDate_PC = mDate_PC;
                        }

                        mOneRecord.section0 = (short)(mDayIdx * 24 + mHourIdx);

                        AvgData_PC[mDayIdx * 24].Avg += _Para1DataList[i].PValue;
                        AvgData_PC[mDayIdx * 24].recCount++;

                        if (mOneRecord.P1Value > _P1YMax)
                        {
                            _P1YMax = mOneRecord.P1Value;
                        }

                        if (mOneRecord.P1Value < _P1YMin)
                        {
                            _P1YMin = mOneRecord.P1Value;
                        }

                        _MPDataList_PC[_MPDataList_PC.Count - 1].timeLink.Add(mOneRecord);
                    }
                }
            }

        }

        private void addPoint(int index)
        {
            int idx;
            float mP1Value;
            string tip;

            System.Collections.Generic.List<MPStandardWeekStruct> mData = null;

            Series mPoint = null;
            Series mAvgLine = null;

            // Index 0, 1 or 2 chooses the slot's point series, its average-line series and its
            // data list together.
            if (index == 0)
            {
                mPoint = Chart1.Series["P1Point"];
                mAvgLine = Chart1.Series["P1AvgLine"];
                mData = _MPDataList_Gen;

            }
            else if (index == 1)
            {
                mPoint = Chart1.Series["P2Point"];
                mAvgLine = Chart1.Series["P2AvgLine"];
                mData = _MPDataList_AC;
            }
            else
            {
                mPoint = Chart1.Series["P3Point"];
                mAvgLine = Chart1.Series["P3AvgLine"];
                mData = _MPDataList_PC;
            }

            mPoint.LegendText = _SlotName[index];
            // The average-line legend adds the setShowAverage text, for example "General Avg".
            mAvgLine.LegendText = _SlotName[index] + " " + _strAvg;

            // Only the point series is cleared here; addAvgLine clears the average series.
            mPoint.Points.Clear();
            int totalPointCount = 0;
            for (int i = 0; i < mData.Count; i++)
            {
                for (int j = 0; j < mData[i].timeLink.Count; j++)
                {
                    idx = mData[i].timeLink[j].section0;
                    mP1Value = mData[i].timeLink[j].P1Value;
                    
                    // The tooltip opens with the name, value and unit, for example "Glucose: 131
                    // (mg/dL)".
                    tip = _strPara1 + ": " + mP1Value.ToString() + " (" + _Para1ShowUnit + ")";
                    // A secondary line appears only when P2Value is a number: status 0 shows its
                    // value, 1 and 2 show the Hi or Lo name, and any other status adds nothing.
                    if (float.IsNaN(mData[i].timeLink[j].P2Value) == false)
                    {
                        if (mData[i].timeLink[j].iSStatus == 0)
                        {
                            tip = tip + Environment.NewLine +
                                        mData[i].timeLink[j].sShowSName +
                                        ": " +
                                        mData[i].timeLink[j].P2Value.ToString()  + "("+
                                       mData[i].timeLink[j].sShowSUnit+")";
                        }
                        else if (mData[i].timeLink[j].iSStatus == 1)
                        {
                            tip = tip + Environment.NewLine +
                   mData[i].timeLink[j].sShowSName +
                   ": " + _HiLoName[0];

                        }
                        else if (mData[i].timeLink[j].iSStatus == 2)
                        {
                            tip = tip + Environment.NewLine +
                    mData[i].timeLink[j].sShowSName +
                    ": " + _HiLoName[1];
                        }

                    }

                    // The last tooltip line is the reading's date and time as given in the input.
                    tip = tip + Environment.NewLine + mData[i].mDate + " " + mData[i].timeLink[j].mTime;

                    mPoint.Points.AddXY(idx, mP1Value);
                    mPoint.Points[mPoint.Points.Count - 1].ToolTip = tip;
                    totalPointCount++;
                }
            }
            // Two points at X 0 and 168 with Y 0 follow all the readings, so they sit at indexes
            // totalPointCount and totalPointCount + 1; a marker size of 0 keeps them invisible.
            mPoint.Points.AddXY(0, 0);
            mPoint.Points.AddXY(7*24, 0);

            mPoint.Points[totalPointCount].MarkerSize = 0;
            mPoint.Points[totalPointCount + 1].MarkerSize = 0;
        }


        private void addAvgLine()
        {

            Chart1.Series["P1AvgPoint"].Points.Clear();
            Chart1.Series["P1AvgLine"].Points.Clear();

            Chart1.Series["P2AvgPoint"].Points.Clear();
            Chart1.Series["P2AvgLine"].Points.Clear();

            Chart1.Series["P3AvgPoint"].Points.Clear();
            Chart1.Series["P3AvgLine"].Points.Clear();

            // The average marker series stay out of the legend; the line entries stand for the
            // averages.
            Chart1.Series["P1AvgPoint"].IsVisibleInLegend = Chart1.Series["P2AvgPoint"].IsVisibleInLegend = Chart1.Series["P3AvgPoint"].IsVisibleInLegend = false;

            float mY;
            // When averages are off, calcuteAvg never runs, so neither the average markers nor the
            // lines appear.
            if (_bShowAvg)
            {
                FirstLastStruct scope;

                for (int k = 0; k < 3; k++)
                {
                    if (k == 0)
                    {
                        scope = calcuteAvg(AvgData_Gen, ref AvgDataDraw_Gen, k);
                    }
                    else if (k == 1)
                    {
                        scope = calcuteAvg(AvgData_AC, ref AvgDataDraw_AC, k);
                    }
                    else
                    {
                        scope = calcuteAvg(AvgData_PC, ref AvgDataDraw_PC, k);
                    }


                    // A firstIdx of −1 means the slot had no readings, so it gets no line.
                    if (scope.firstIdx >= 0)
                    {
                        // Every bucket from the first filled one to the last gets a point:
                        // averages at 0 and 48 give 49 points, the ones between them interpolated.
                        for (int j = scope.firstIdx; j <= scope.lastIdx; j++)
                        {
                            if (k == 0)
                            {
                                mY = AvgDataDraw_Gen[j].Avg;
                                Chart1.Series["P1AvgLine"].Points.AddXY(j, mY);

                            }
                            else if (k == 1)
                            {
                                mY = AvgDataDraw_AC[j].Avg;
                                Chart1.Series["P2AvgLine"].Points.AddXY(j, mY);
                            }
                            else
                            {
                                mY = AvgDataDraw_PC[j].Avg;
                                Chart1.Series["P3AvgLine"].Points.AddXY(j, mY);
                            }

                        }

                    }
                }

            }
        }

        private FirstLastStruct calcuteAvg(SDAvgStruct[] AvgData, ref SDAvgStruct[] AvgDataDraw, int iGen_AC_PC)
        {
            bool isAnother;
            FirstLastStruct scope = new FirstLastStruct();
            scope.firstIdx = -1;
            scope.lastIdx = -1;

            //calculate average
            float mAvg;
            string tip;
            int i, j;
            float tmp = 0;
            for (int k = 0; k < AvgData.Length; k++)
            {
                if (AvgData[k].recCount > 0)
                {
                    // The average is rounded to one decimal with halves away from zero: a sum of
                    // 365 over 3 readings is 121.666…, which becomes 121.7.
                    mAvg = ChartPublicFunction.ProRound(AvgData[k].Avg / AvgData[k].recCount, 1);
                    AvgDataDraw[k].Avg = mAvg;
                    AvgDataDraw[k].recCount = AvgData[k].recCount;
                    tip = _strPara1 + " " + _strAvg + Environment.NewLine + mAvg.ToString()  +" (" + _Para1ShowUnit+")";
                    if (iGen_AC_PC == 0)
                    {
                        Chart1.Series["P1AvgPoint"].Points.AddXY(k, mAvg);
                        Chart1.Series["P1AvgPoint"].Points[Chart1.Series["P1AvgPoint"].Points.Count - 1].ToolTip = tip;
                    }
                    else if (iGen_AC_PC == 1)
                    {
                        Chart1.Series["P2AvgPoint"].Points.AddXY(k, mAvg);
                        Chart1.Series["P2AvgPoint"].Points[Chart1.Series["P2AvgPoint"].Points.Count - 1].ToolTip = tip;
                    }
                    else
                    {
                        Chart1.Series["P3AvgPoint"].Points.AddXY(k, mAvg);
                        Chart1.Series["P3AvgPoint"].Points[Chart1.Series["P3AvgPoint"].Points.Count - 1].ToolTip = tip;
                    }

                    // Records the first and last filled bucket, which bound both the interpolation
                    // and the average line.
                    if (scope.firstIdx == -1)
                    {
                        scope.firstIdx = k;
                    }
                    scope.lastIdx = k;
                }

            }

            //補插沒資料的平均
            if (scope.firstIdx >= 0)
            {
                // Each filled bucket is joined by linear steps to the next filled one; the scan
                // ends at the last filled bucket, since none follows it.
                for (i = scope.firstIdx; i < AvgDataDraw.Length; i++)
                {
                    isAnother = false;
                    if (AvgDataDraw[i].recCount > 0)
                    {
                        for (j = i + 1; j < AvgDataDraw.Length; j++)
                        {
                            if (AvgDataDraw[j].recCount > 0)
                            {
                                isAnother = true;
                                break;
                            }
                        }
                        if (isAnother == false)
                        {
                            break;
                        }


                        // Buckets 0 and 24 at 100 and 124 give a step of 1, so buckets 1 to 23
                        // become 101 to 123. These values stay unrounded and keep a recCount of 0,
                        // so the scan treats them as gaps.
                        tmp = (AvgDataDraw[j].Avg - AvgDataDraw[i].Avg) / (j - i) ;
                        for (int k = i + 1; k < j; k++)
                        {

                            AvgDataDraw[k].Avg = AvgDataDraw[k - 1].Avg + tmp ;
                        }

                        i = j - 1;  //外層FOR執行時才會有i+1的動作
                    }
                }
            }
            return scope;
        }

        private void initAvgDataArray()
        {
            // All six arrays are reset, so each ExeQuery starts from empty sums, counts and draw
            // values.
            for (int i = 0; i < AvgData_Gen.Length; i++)
            {
                AvgData_Gen[i].Avg = 0;
                AvgData_Gen[i].recCount = 0;
                AvgDataDraw_Gen[i].Avg = 0;
                AvgDataDraw_Gen[i].recCount = 0;
            }

            for (int i = 0; i < AvgData_AC.Length; i++)
            {
                AvgData_AC[i].Avg = 0;
                AvgData_AC[i].recCount = 0;
                AvgDataDraw_AC[i].Avg = 0;
                AvgDataDraw_AC[i].recCount = 0;
            }

            for (int i = 0; i < AvgData_PC.Length; i++)
            {
                AvgData_PC[i].Avg = 0;
                AvgData_PC[i].recCount = 0;
                AvgDataDraw_PC[i].Avg = 0;
                AvgDataDraw_PC[i].recCount = 0;
            }

        }

        private void changeAxisXLabel()
        {
            double up = 0, down = 20;
            Chart1.ChartAreas["Default"].AxisX.CustomLabels.Clear();

            for (int i = 0; i < 7; i++)
            {
                // Each label covers hours i × 24 to i × 24 + 20, so Tuesday's label spans 24 to
                // 44, under most of its day column.
                Chart1.ChartAreas["Default"].AxisX.CustomLabels.Add((i * 24) - up, (i * 24) + down, _strWeekList[i]);
            }
        }

        private short decideDay(string sNowDate)
        {
            short mDayIdx = 0;
            DateTime mDate;
            // Convert.ToDateTime parses with the current culture, so mDate must be in a form that
            // culture reads.
            mDate = Convert.ToDateTime(sNowDate);

            // Monday maps to 0 and Sunday to 6, unlike DayOfWeek, where Sunday is 0; the day
            // columns and weekday names therefore start at Monday.
            switch (mDate.DayOfWeek)
            {
                case DayOfWeek.Monday:
                    mDayIdx = 0;
                    break;
                case DayOfWeek.Tuesday:
                    mDayIdx = 1;
                    break;
                case DayOfWeek.Wednesday:
                    mDayIdx = 2;
                    break;
                case DayOfWeek.Thursday:
                    mDayIdx = 3;
                    break;
                case DayOfWeek.Friday:
                    mDayIdx = 4;
                    break;
                case DayOfWeek.Saturday:
                    mDayIdx = 5;
                    break;
                case DayOfWeek.Sunday:
                    mDayIdx = 6;
                    break;
            }
            return mDayIdx;
        }

        private bool decideNoDataMinMax(LTParaEnum mPara, MPUnitEnum mUnit, ref double maxValue, ref double minValue)
        {
            bool mRes = false;
            try
            {
                switch (mPara)
                {

                    #region "q GLUCOSE"
                    case LTParaEnum.Glucose:
                        switch (mUnit)
                        {
                            case MPUnitEnum.mgdl:
                                maxValue = 200;
                                minValue = 0;
                                mRes = true;
                                break;
                            case MPUnitEnum.mmol:
                                maxValue = 11;
                                minValue = 0;
                                mRes = true;
                                break;
                            default:
                                break;
                        }
                        break;
                    #endregion

                    #region "q KETONE"
                    case LTParaEnum.Ketone:
                        if (mUnit == MPUnitEnum.mmol)
                        {
                            maxValue = 5;
                            minValue = 0;
                            mRes = true;
                        }
                        break;
                    #endregion

                    #region "q CHOL"
                    case LTParaEnum.CHOL:
                        switch (mUnit)
                        {
                            case MPUnitEnum.mgdl:
                                maxValue = 250;
                                minValue = 0;
                                mRes = true;
                                break;
                            case MPUnitEnum.mmol:
                                maxValue = 5;
                                minValue = 0;
                                mRes = true;
                                break;
                            default:
                                break;
                        }
                        break;
                    #endregion

                    #region "q UA"
                    case LTParaEnum.UA:
                        switch (mUnit)
                        {
                            case MPUnitEnum.mgdl:
                                maxValue = 10;
                                minValue = 0;
                                mRes = true;
                                break;
                            case MPUnitEnum.uM:
                                maxValue = 590;
                                minValue = 0;
                                mRes = true;
                                break;
                            default:
                                break;
                        }
                        break;
                    #endregion

                    #region "q LAC"
                    case LTParaEnum.LAC:
                        if (mUnit == MPUnitEnum.mmol)
                        {
                            maxValue = 10;
                            minValue = 0;
                            mRes = true;
                        }
                        break;
                    #endregion

                    #region "q Hb"
                    case LTParaEnum.Hb:
                        if (mUnit == MPUnitEnum.gdl)
                        {
                            maxValue = 20;
                            minValue = 5;
                            mRes = true;
                        }
                        break;
                    #endregion

                    #region "q HCT"
                    case LTParaEnum.HCT:
                        if (mUnit == MPUnitEnum.Percent)
                        {
                            maxValue = 40;
                            minValue = 60;
                            mRes = true;
                        }
                        break;
                    #endregion

                    #region "q Irt"
                    case LTParaEnum.Irt:
                        switch (mUnit)
                        {
                            case MPUnitEnum.C:
                                maxValue = 40;
                                minValue = 30;
                                mRes = true;
                                break;
                            case MPUnitEnum.F:
                                maxValue = 104;
                                minValue = 86;
                                mRes = true;
                                break;
                            default:
                                break;
                        }
                        break;
                    #endregion

                    default:
                        break;
                }
            }
            catch (Exception ex)
            {

            }

            return mRes;
        }


        #endregion
    }
}
