/*
 * Plots a week of blood-pressure and heart-rate readings in a WinForms chart whose X axis runs
 * from 0 to 168, one unit per hour starting Monday 0:00, with Sys and Dia in an upper "Pressure"
 * area and HR in a lower "HR" area aligned to it. Callers first set slot names, target ranges,
 * axis titles, the average label and Para1DataList, then call ExeQuery. ExeQuery rebuilds areas
 * and series, places each reading in a weekday/hour slot and adds it to per-weekday sums, plots
 * points and either raw or averaged lines, and writes weekday labels. showChart must follow
 * ExeQuery; it zooms both Y axes, draws the target bands and binds each series to its area, after
 * which getImage returns PNG bytes. The average arrays and the Y extremes are shared state that is
 * reset on every ExeQuery.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Data;
using System.Windows.Forms;
using System.IO;
using System.Drawing.Drawing2D;
using System.ComponentModel;
using System.Linq;
using System.Linq.Expressions;

namespace PCLinkMSChart
{
    /// <summary>
    /// Owns a single Chart whose areas and series ExeQuery rebuilds from scratch each time, so one
    /// instance can be queried and exported repeatedly.
    /// </summary>
    public class PressureLinearTrendByWeek : System.Windows.Forms.UserControl
    {
        #region Variables define

        private System.ComponentModel.IContainer components;
        /// <summary>
        /// The only chart; the "Default" area set up by InitializeComponent is discarded by
        /// chartInit on the first ExeQuery and replaced by "Pressure" and "HR".
        /// </summary>
        System.Windows.Forms.DataVisualization.Charting.Chart Chart1;

        /// <summary>
        /// Display names read by fixed index: 0 for Sys, 1 for Dia, 2 for HR. addPoint and
        /// calcuteAvg index it directly, so it must hold at least three entries before ExeQuery, or
        /// indexing throws (NullReferenceException if it was never set).
        /// </summary>
        private string[] _SlotName;
        /// <summary>
        /// Stores the caller's array reference itself, so later changes to that array show up in
        /// tooltips and legends built afterwards.
        /// </summary>
        public void setSlotName(string[] SlotName)
        {
            _SlotName = SlotName;
        }
        private string[] _HiLoName;
        public void setHiLoName(string[] HiLoName)
        {
            _HiLoName = HiLoName;
        }
        /// <summary>
        /// Created in init; ExeQuery uses it to fill both Y ranks through decideRank.
        /// </summary>
        private ChartPublicFunction _myPFunction;

        private string APP_Language = "en-US";
        /// <summary>
        /// Shared by the Y-axis labels of both areas and by the HR area's X-axis labels in
        /// chartInit.
        /// </summary>
        private Font labelFont = new System.Drawing.Font("Arial", 8.0f);

        /// <summary>
        /// Point and raw-line colors for each parameter; the Avg colors below go to the matching
        /// average points and lines.
        /// </summary>
        private Color _color_Sys;
        private Color _color_Dia;
        private Color _color_HR;
        private Color _color_SysAvg;
        private Color _color_DiaAvg;
        private Color _color_HRAvg;


        /// <summary>
        /// Unit passed to ExeQuery; it selects the ranks from decideRank and the fallback Y bounds
        /// in showChart when there is no data.
        /// </summary>
        private MPUnitEnum _Para1Unit;

        private string _XaxisTitle;
        private string _BPYaxisTitle;
        private string _HRYaxisTitle;

        /// <summary>
        /// Text placed after the slot name in every average-point tooltip; it is read only in
        /// calcuteAvg, so set it before ExeQuery.
        /// </summary>
        private string _strAvg;
        /// <summary>
        /// Label prefixes for the three target-band tooltips, each stored by the matching
        /// setPara1TargetRange_* call.
        /// </summary>
        private string str_Sys_TargetRange,str_Dia_TargetRange,str_HR_TargetRange;

        /// <summary>
        /// Copied from ExeQuery. Either target flag makes showChart call ShowTargetRange, which
        /// fills the bands of the flagged areas. The two Avg flags decide, per parameter, between raw
        /// connecting lines and interpolated average lines.
        /// </summary>
        private bool _bBPShowTargetRange;
        private bool _bBPShowAvg;
        private bool _bHRShowTargetRange;
        private bool _bHRShowAvg;

        /// <summary>
        /// Band bounds in display units. They stay 0 until the setters run, and showChart uses them
        /// both for the strips and to widen the Y zoom.
        /// </summary>
        private float _Sys_Taraget_U;
        private float _Sys_Taraget_L;
        private float _Dia_Taraget_U;
        private float _Dia_Taraget_L;
        private float _HR_Taraget_U;
        private float _HR_Taraget_L;

        /// <summary>
        /// The Y max and min fields hold the extremes of the actual readings; chartInit resets them
        /// to 0 and 999 and decideData updates them. The rank fields are the Y grid intervals from
        /// decideRank and also the rounding step for the zoom limits in showChart.
        /// </summary>
        private float _BPYMax, _BPYMin, _HRYMax, _HRYMin, _BPRank, _HRRank;
        private string _BPShowUnit, _HRShowUnit;

        /// <summary>
        /// Raw readings from the caller. Each item supplies SysValue, DiaValue, HRValue, mDate and
        /// mTime.
        /// </summary>
        private List<BPDataStruct> _Para1DataList;
        /// <summary>
        /// Readings grouped into runs of equal consecutive mDate strings; decideData rebuilds it on
        /// each query and addPoint walks it.
        /// </summary>
        private List<BPStandardWeekStruct> _BPDataList; //儲存BP資料的List變數
        /// <summary>
        /// Seven labels, index 0 for Monday; changeAxisXLabel draws entry n under the X range that
        /// starts at n*24.
        /// </summary>
        private List<string> _strWeekList;//星期幾String List

        /// <summary>
        /// One slot per hour of the week (7*24 = 168). decideData adds only into slot day*24, so
        /// each weekday gets a single sum and count at its first hour.
        /// </summary>
        private SDAvgStruct[] AvgData_Sys = new SDAvgStruct[7 * 24];//星期幾的平均資料
        /// <summary>
        /// Holds the rounded mean at populated slots and, after calcuteAvg, linearly interpolated
        /// values in the gaps between them; interpolated slots keep recCount 0 so they are not
        /// taken as anchors.
        /// </summary>
        private SDAvgStruct[] AvgDataDraw_Sys = new SDAvgStruct[7 * 24];//畫線用的平均資料，第一個有資料的點開始畫線，到最後一個有資料的點。
        private SDAvgStruct[] AvgData_Dia = new SDAvgStruct[7 * 24];//星期幾的平均資料
        private SDAvgStruct[] AvgDataDraw_Dia = new SDAvgStruct[7 * 24];//畫線用的平均資料，第一個有資料的點開始畫線，到最後一個有資料的點。
        private SDAvgStruct[] AvgData_HR = new SDAvgStruct[7 * 24];//星期幾的平均資料
        private SDAvgStruct[] AvgDataDraw_HR = new SDAvgStruct[7 * 24];//畫線用的平均資料，第一個有資料的點開始畫線，到最後一個有資料的點。

        #endregion
        /// <summary>
        /// One plotted reading's X slot and its three values. addPoint keeps these so it can sort
        /// readings by X before drawing connecting lines, because readings arrive in date-group
        /// order, not in weekday-hour order.
        /// </summary>
        internal class Point_data
        {
            internal int iIndex { get; set; }
            internal float Value_Sys { get; set; }
            internal float Value_Dia { get; set; }
            internal float Value_HR { get; set; }
        }
        #region Function part

        /// <summary>
        /// 釋放使用完的資源
        /// </summary>
        /// <param name="disposing"></param>
        protected override void Dispose(bool disposing)
        {
            // Releases designer components when present; base.Dispose then lets the UserControl
            // dispose Chart1 along with its other child controls.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// 初始化各物件元件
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
            chartArea1.AxisX.LabelStyle.IntervalOffset = 0;
            chartArea1.AxisX.LabelStyle.IntervalOffsetType = System.Windows.Forms.DataVisualization.Charting.DateTimeIntervalType.Auto;
            chartArea1.AxisX.LabelStyle.IntervalType = System.Windows.Forms.DataVisualization.Charting.DateTimeIntervalType.Auto;
            chartArea1.AxisX.LineColor = System.Drawing.Color.FromArgb(((int)(((byte)(64)))), ((int)(((byte)(64)))), ((int)(((byte)(64)))), ((int)(((byte)(64)))));
            chartArea1.AxisX.MajorGrid.Interval = 0;
            chartArea1.AxisX.MajorGrid.IntervalOffset = 0;
            chartArea1.AxisX.MajorGrid.IntervalOffsetType = System.Windows.Forms.DataVisualization.Charting.DateTimeIntervalType.Auto;
            chartArea1.AxisX.MajorGrid.IntervalType = System.Windows.Forms.DataVisualization.Charting.DateTimeIntervalType.Auto;
            chartArea1.AxisX.MajorGrid.LineColor = System.Drawing.Color.FromArgb(((int)(((byte)(64)))), ((int)(((byte)(64)))), ((int)(((byte)(64)))), ((int)(((byte)(64)))));
            chartArea1.AxisX.MajorTickMark.Interval = 0;
            chartArea1.AxisX.MajorTickMark.IntervalOffset = 0;
            chartArea1.AxisX.MajorTickMark.IntervalOffsetType = System.Windows.Forms.DataVisualization.Charting.DateTimeIntervalType.Auto;
            chartArea1.AxisX.MajorTickMark.IntervalType = System.Windows.Forms.DataVisualization.Charting.DateTimeIntervalType.Auto;
            chartArea1.AxisX2.LabelStyle.Interval = 0;
            chartArea1.AxisX2.LabelStyle.IntervalOffset = 0;
            chartArea1.AxisX2.LabelStyle.IntervalOffsetType = System.Windows.Forms.DataVisualization.Charting.DateTimeIntervalType.Auto;
            chartArea1.AxisX2.LabelStyle.IntervalType = System.Windows.Forms.DataVisualization.Charting.DateTimeIntervalType.Auto;
            chartArea1.AxisX2.MajorGrid.Interval = 0;
            chartArea1.AxisX2.MajorGrid.IntervalOffset = 0;
            chartArea1.AxisX2.MajorGrid.IntervalOffsetType = System.Windows.Forms.DataVisualization.Charting.DateTimeIntervalType.Auto;
            chartArea1.AxisX2.MajorGrid.IntervalType = System.Windows.Forms.DataVisualization.Charting.DateTimeIntervalType.Auto;
            chartArea1.AxisX2.MajorTickMark.Interval = 0;
            chartArea1.AxisX2.MajorTickMark.IntervalOffset = 0;
            chartArea1.AxisX2.MajorTickMark.IntervalOffsetType = System.Windows.Forms.DataVisualization.Charting.DateTimeIntervalType.Auto;
            chartArea1.AxisX2.MajorTickMark.IntervalType = System.Windows.Forms.DataVisualization.Charting.DateTimeIntervalType.Auto;
            chartArea1.AxisY.IsStartedFromZero = false;
            chartArea1.AxisY.LabelStyle.Font = new System.Drawing.Font("Trebuchet MS", 8.25F, System.Drawing.FontStyle.Bold);
            chartArea1.AxisY.LabelStyle.Format = "0";
            chartArea1.AxisY.LabelStyle.Interval = 0;
            chartArea1.AxisY.LabelStyle.IntervalOffset = 0;
            chartArea1.AxisY.LabelStyle.IntervalOffsetType = System.Windows.Forms.DataVisualization.Charting.DateTimeIntervalType.Auto;
            chartArea1.AxisY.LabelStyle.IntervalType = System.Windows.Forms.DataVisualization.Charting.DateTimeIntervalType.Auto;
            chartArea1.AxisY.LineColor = System.Drawing.Color.FromArgb(((int)(((byte)(64)))), ((int)(((byte)(64)))), ((int)(((byte)(64)))), ((int)(((byte)(64)))));
            chartArea1.AxisY.MajorGrid.Interval = 0;
            chartArea1.AxisY.MajorGrid.IntervalOffset = 0;
            chartArea1.AxisY.MajorGrid.IntervalOffsetType = System.Windows.Forms.DataVisualization.Charting.DateTimeIntervalType.Auto;
            chartArea1.AxisY.MajorGrid.IntervalType = System.Windows.Forms.DataVisualization.Charting.DateTimeIntervalType.Auto;
            chartArea1.AxisY.MajorGrid.LineColor = System.Drawing.Color.FromArgb(((int)(((byte)(64)))), ((int)(((byte)(64)))), ((int)(((byte)(64)))), ((int)(((byte)(64)))));
            chartArea1.AxisY.MajorTickMark.Interval = 0;
            chartArea1.AxisY.MajorTickMark.IntervalOffset = 0;
            chartArea1.AxisY.MajorTickMark.IntervalOffsetType = System.Windows.Forms.DataVisualization.Charting.DateTimeIntervalType.Auto;
            chartArea1.AxisY.MajorTickMark.IntervalType = System.Windows.Forms.DataVisualization.Charting.DateTimeIntervalType.Auto;
            chartArea1.AxisY2.LabelStyle.Interval = 0;
            chartArea1.AxisY2.LabelStyle.IntervalOffset = 0;
            chartArea1.AxisY2.LabelStyle.IntervalOffsetType = System.Windows.Forms.DataVisualization.Charting.DateTimeIntervalType.Auto;
            chartArea1.AxisY2.LabelStyle.IntervalType = System.Windows.Forms.DataVisualization.Charting.DateTimeIntervalType.Auto;
            chartArea1.AxisY2.MajorGrid.Interval = 0;
            chartArea1.AxisY2.MajorGrid.IntervalOffset = 0;
            chartArea1.AxisY2.MajorGrid.IntervalOffsetType = System.Windows.Forms.DataVisualization.Charting.DateTimeIntervalType.Auto;
            chartArea1.AxisY2.MajorGrid.IntervalType = System.Windows.Forms.DataVisualization.Charting.DateTimeIntervalType.Auto;
            chartArea1.AxisY2.MajorTickMark.Interval = 0;
            chartArea1.AxisY2.MajorTickMark.IntervalOffset = 0;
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
            this.Chart1.TabIndex = 6;

            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;

            this.Controls.Add(this.Chart1);

            this.Name = "PressureLinearTrendByWeek";
            this.Size = new System.Drawing.Size(690, 404);
            ((System.ComponentModel.ISupportInitialize)(this.Chart1)).EndInit();
            this.ResumeLayout(false);
        }

        /// <summary>
        /// 取得畫出的照片(byte[]格式)
        /// </summary>
        /// <returns></returns>
        public byte[] getImage()
        {
            // Renders whatever Chart1 holds at this moment, so call it after ExeQuery and
            // showChart to capture the zoom, target bands and area bindings. This statement
            // reassigns the chart its own current width and height.
            Chart1.Size = new System.Drawing.Size(Chart1.Width, Chart1.Height);
            MemoryStream ms = new MemoryStream();
            // SaveImage writes a PNG at the chart's current size into the memory stream; ToArray
            // copies those bytes out as the return value.
            Chart1.SaveImage(ms, System.Windows.Forms.DataVisualization.Charting.ChartImageFormat.Png);
            return ms.ToArray();
        }

        /// <summary>
        /// 建構子(語系)
        /// </summary>
        /// <param name="APP_Lang">指定語系</param>
        public PressureLinearTrendByWeek(string APP_Lang)
        {
            // The language is stored before InitializeComponent. init then builds the English,
            // Monday-first weekday list and the colors, so a setWeekList call only takes effect
            // when made after construction.
            APP_Language = APP_Lang;
            InitializeComponent();
            init();
        }

        /// <summary>
        /// 初始化
        /// </summary>
        private void init()
        {
            // ChartPublicFunction supplies decideRank, which ExeQuery uses.
            _myPFunction = new ChartPublicFunction();

            _strWeekList = new List<string>();

            // This order must match decideDay, which maps Monday to 0 and Sunday to 6, and
            // changeAxisXLabel, which puts entry n at X = n*24.
            _strWeekList.Add("Monday");
            _strWeekList.Add("Tuesday");
            _strWeekList.Add("Wednesday");
            _strWeekList.Add("Thursday");
            _strWeekList.Add("Friday");
            _strWeekList.Add("Saturday");
            _strWeekList.Add("Sunday");

            // Colors come from DataDefine: P1/P2/P3 for Sys/Dia/HR readings and their lines, and
            // the Avg variants for the average series.
            _color_Sys = DataDefine.COLOR_P1ALL;

            _color_Dia = DataDefine.COLOR_P2ALL;

            _color_HR = DataDefine.COLOR_P3ALL;

            _color_SysAvg = DataDefine.COLOR_P1Avg;

            _color_DiaAvg = DataDefine.COLOR_P2Avg;

            _color_HRAvg = DataDefine.COLOR_P3Avg;

        }
        /// <summary>
        /// Write-only property; the value appears in average-point tooltips built during ExeQuery.
        /// </summary>
        public string setShowAverage
        {
            set
            {
                _strAvg = value;
            }
        }
        /// <summary>
        /// Replaces the weekday labels. changeAxisXLabel reads indices 0 to 6, so a list with fewer
        /// than seven entries throws ArgumentOutOfRangeException during ExeQuery.
        /// </summary>
        public List<string> setWeekList
        {
            set
            {
                _strWeekList = value;
                return;
            }
        }

        /// <summary>
        /// Null or empty is accepted. decideData then adds nothing, no average line is drawn, and
        /// showChart takes its Y ranges from DataDefine.decideNoDataMinMax.
        /// </summary>
        public List<BPDataStruct> Para1DataList
        {
            set { _Para1DataList = value; }
            get { return _Para1DataList; }
        }

        /// <summary>
        /// Equal bounds are accepted and give a zero-width band; only a low value above the upper
        /// one throws. mTargetRange becomes the tooltip label of the Sys band.
        /// </summary>
        public void setPara1TargetRange_Sys(float mTargetUpper, float mTargetLow, string mTargetRange)
        {
            if (mTargetLow > mTargetUpper)
            {
                throw new Exception("Upper value is greater than low value");
            }
            _Sys_Taraget_L = mTargetLow;
            _Sys_Taraget_U = mTargetUpper;
            str_Sys_TargetRange = mTargetRange;
        }
        /// <summary>
        /// Same contract as the Sys setter, for the Dia band, which is drawn in the Pressure area
        /// with DataDefine.COLOR_Target1.
        /// </summary>
        public void setPara1TargetRange_Dia(float mTargetUpper, float mTargetLow, string mTargetRange)
        {
            if (mTargetLow > mTargetUpper)
            {
                throw new Exception("Upper value is greater than low value");
            }
            _Dia_Taraget_L = mTargetLow;
            _Dia_Taraget_U = mTargetUpper;
            str_Dia_TargetRange = mTargetRange;
        }
        /// <summary>
        /// Same contract, for the HR band in the HR area; these bounds also widen the HR Y zoom in
        /// showChart.
        /// </summary>
        public void setPara1TargetRange_HR(float mTargetUpper, float mTargetLow, string mTargetRange)
        {
            if (mTargetLow > mTargetUpper)
            {
                throw new Exception("Upper value is greater than low value");
            }
            _HR_Taraget_L = mTargetLow;
            _HR_Taraget_U = mTargetUpper;
            str_HR_TargetRange = mTargetRange;
        }

        /// <summary>
        /// The titles are read only by chartInit, so set them before ExeQuery. The BP title goes
        /// beside the upper area and the HR title beside the lower one.
        /// </summary>
        public void setAxisTitle(string xTitle, string BP_Title, string HR_Title)
        {
            _XaxisTitle = xTitle;
            _BPYaxisTitle = BP_Title;
            _HRYaxisTitle = HR_Title;
        }

        /// <summary>
        /// 執行查詢。
        /// </summary>
        /// <param name="mBPUnit"></param>
        /// <param name="mBPShowUnit"></param>
        /// <param name="mBPShowTargetRange"></param>
        /// <param name="mBPShowAvg"></param>
        /// <param name="mHRShowUnit"></param>
        /// <param name="mHRShowTargetRange"></param>
        /// <param name="mHRShowAvg"></param>
        /// <returns></returns>
        public bool ExeQuery(MPUnitEnum mBPUnit, string mBPShowUnit, bool mBPShowTargetRange, bool mBPShowAvg, string mHRShowUnit, bool mHRShowTargetRange, bool mHRShowAvg)
        {
            // Returns false only when decideRank fails for BP or BP_HR; in that case nothing on
            // the chart is rebuilt.
            bool rtn;
            try
            {
                _Para1Unit = mBPUnit;
                // Both ranks are zeroed so decideRank can fill them by ref. chartInit then uses
                // them as the Y-axis intervals.
                _BPRank = _HRRank = 0;
                _BPShowUnit = mBPShowUnit;

                _bBPShowTargetRange = mBPShowTargetRange;
                _bBPShowAvg = mBPShowAvg;

                _HRShowUnit = mHRShowUnit;

                _bHRShowTargetRange = mHRShowTargetRange;

                _bHRShowAvg = mHRShowAvg;

                // The call order below matters. chartInit recreates the areas, the series and the
                // Y extremes that decideData fills. addPoint and addAvgLine read what decideData
                // built. changeAxisXLabel needs the HR area that chartInit created.
                if (_myPFunction.decideRank(LTParaEnum.BP, _Para1Unit, ref _BPRank) && _myPFunction.decideRank(LTParaEnum.BP_HR, _Para1Unit, ref _HRRank))
                {
                    chartInit();        //圖檔初始化的地方
                    decideData();       //讀取資料
                    addPoint();         //把資料作整理並描上點
                    addAvgLine();       //產生該項參數的Average線
                    showChartInfo();    //顯示圖例的地方
                    changeAxisXLabel(); //將X軸改成星期名稱
                    rtn = true;

                }
                else
                {
                    rtn = false;
                }

            }
            catch (Exception err)
            {
                throw err;
            }
            return rtn;
        }

        /// <summary>
        /// 更改圖表資訊。
        /// </summary>
        private void showChartInfo()
        {
            //顯示Sys, Dia, HR 點的圖例
            Chart1.Series["SysPoint"].IsVisibleInLegend
                = Chart1.Series["DiaPoint"].IsVisibleInLegend
                = Chart1.Series["HRPoint"].IsVisibleInLegend
                = true;
        }

        /// <summary>
        /// 顯示圖表。
        /// </summary>
        public void showChart()
        {
            // Must run after ExeQuery, because it addresses the "Pressure" and "HR" areas and the
            // twelve named series, and those exist only once chartInit has run.
            double mOverYMax, mOverYMin, mOverHRYMax, mOverHRYMin;

            mOverYMax = mOverYMin = mOverHRYMax = mOverHRYMin = 0;

            // ShowTargetRange replaces the strip lines of both areas and shows the bands whose
            // flag is set.
            if (_bBPShowTargetRange || _bHRShowTargetRange)
            {
                ShowTargetRange();
            }

            if (_Para1DataList != null && _Para1DataList.Count > 0)
            {
                // Each limit is rounded outward to a multiple of the rank after adding half a rank
                // of margin. Example with _BPRank 20 and a Sys target of 90~140: max =
                // ceil((140+10)/20)*20 = ceil(7.5)*20 = 160, min = floor((90-10)/20)*20 = 80.
                mOverYMax = Math.Ceiling((float)(_Sys_Taraget_U + _BPRank / 2) / _BPRank) * _BPRank;
                mOverYMin = Math.Floor((float)(_Sys_Taraget_L - _BPRank / 2) / _BPRank) * _BPRank;

                // The Dia band's rounded limits are combined with the Sys ones through
                // DataDefine.returnMax and returnMin before the actual readings are compared.
                mOverYMax = DataDefine.returnMax(mOverYMax, Math.Ceiling((float)(_Dia_Taraget_U + _BPRank / 2) / _BPRank) * _BPRank);
                mOverYMin = DataDefine.returnMin(mOverYMin, Math.Floor((float)(_Dia_Taraget_L - _BPRank / 2) / _BPRank) * _BPRank);

                //再比較實際值
                mOverYMax = DataDefine.returnMax(mOverYMax, Math.Ceiling((float)((_BPYMax + _BPRank / 2) / _BPRank)) * _BPRank);
                mOverYMin = DataDefine.returnMin(mOverYMin, Math.Floor((float)((_BPYMin - _BPRank / 2) / _BPRank)) * _BPRank);

                // A target or reading near 0 can push the floor below zero; for example, unset
                // targets of 0 with rank 20 give floor((0-10)/20)*20 = -20, which is clamped to 0
                // here.
                if (mOverYMin < 0)
                {
                    mOverYMin = 0;
                }

                // Same rounding for the HR band and HR readings using _HRRank. _HRRank is a float,
                // so _HRRank / 2 is not an integer division.
                mOverHRYMax = Math.Ceiling((float)(_HR_Taraget_U + (_HRRank / 2)) / _HRRank) * _HRRank;
                mOverHRYMin = Math.Floor((float)(_HR_Taraget_L - (_HRRank / 2)) / _HRRank) * _HRRank;

                mOverHRYMax = DataDefine.returnMax(mOverHRYMax, Math.Ceiling((float)((_HRYMax + _HRRank / 2) / _HRRank)) * _HRRank);
                mOverHRYMin = DataDefine.returnMin(mOverHRYMin, Math.Floor((float)((_HRYMin - _HRRank / 2) / _HRRank)) * _HRRank);

                if (mOverHRYMin < 0)
                {
                    mOverHRYMin = 0;
                }
            }
            else
            {
                // With no readings, the limits come from DataDefine.decideNoDataMinMax for BP and
                // BP_HR. A false result from either throws before any zoom is applied.
                if (!DataDefine.decideNoDataMinMax(LTParaEnum.BP, _Para1Unit, ref mOverYMax, ref mOverYMin)
                    || !DataDefine.decideNoDataMinMax(LTParaEnum.BP_HR, _Para1Unit, ref mOverHRYMax, ref mOverHRYMin))
                {
                    throw new Exception("Fail to decide Para1 no data min & max");
                }

            }
            //Pressure, HR個別設定Y軸顯示範圍
            Chart1.ChartAreas["Pressure"].AxisY.ScaleView.Zoom(mOverYMin, mOverYMax);
            // Zoom restricts each Y view to the computed range. chartInit left Minimum and Maximum
            // at NaN, so the underlying axis scale stays automatic.
            Chart1.ChartAreas["HR"].AxisY.ScaleView.Zoom(mOverHRYMin, mOverHRYMax);

            // Raw, point and average series for Sys and Dia share the Pressure area and its Y
            // axis; the four HR series go to the HR area, which has its own scale.
            Chart1.Series["SysPoint"].ChartArea = "Pressure";
            Chart1.Series["SysLine"].ChartArea = "Pressure";
            Chart1.Series["SysAvgLine"].ChartArea = "Pressure";
            Chart1.Series["SysAvgPoint"].ChartArea = "Pressure";

            Chart1.Series["DiaPoint"].ChartArea = "Pressure";
            Chart1.Series["DiaLine"].ChartArea = "Pressure";
            Chart1.Series["DiaAvgLine"].ChartArea = "Pressure";
            Chart1.Series["DiaAvgPoint"].ChartArea = "Pressure";

            Chart1.Series["HRPoint"].ChartArea = "HR";
            Chart1.Series["HRLine"].ChartArea = "HR";
            Chart1.Series["HRAvgLine"].ChartArea = "HR";
            Chart1.Series["HRAvgPoint"].ChartArea = "HR";

            // Invalidate schedules a repaint so the new zoom, strips and bindings appear on
            // screen.
            Chart1.Invalidate();
        }
        /// <summary>
        /// Builds one strip per band. IntervalOffset puts the lower edge at the low target and
        /// StripWidth spans up to the upper one, so 90~140 gives offset 90 and width 50. Interval
        /// stays at its default, so each strip is drawn once.
        /// </summary>
        private void ShowTargetRange()
        {
            System.Windows.Forms.DataVisualization.Charting.StripLine stripline_Sys = new System.Windows.Forms.DataVisualization.Charting.StripLine();

            System.Windows.Forms.DataVisualization.Charting.StripLine stripline_Dia = new System.Windows.Forms.DataVisualization.Charting.StripLine();

            System.Windows.Forms.DataVisualization.Charting.StripLine stripline_HR = new System.Windows.Forms.DataVisualization.Charting.StripLine();

            //增加ToolTip文字
            stripline_Sys.ToolTip = str_Sys_TargetRange + " :" + _Sys_Taraget_L.ToString() + "~" + _Sys_Taraget_U.ToString() + " " + _BPShowUnit;

            // All three tooltips have the form label :low~upper followed by a unit. Sys and Dia
            // use the BP unit; HR uses the HR unit.
            stripline_Dia.ToolTip = str_Dia_TargetRange + " :" + _Dia_Taraget_L.ToString() + "~" + _Dia_Taraget_U.ToString() + " " + _BPShowUnit;

            stripline_HR.ToolTip = str_HR_TargetRange + " :" + _HR_Taraget_L.ToString() + "~" + _HR_Taraget_U.ToString() + " " + _HRShowUnit;

            stripline_Sys.IntervalOffset = _Sys_Taraget_L;
            stripline_Sys.StripWidth = _Sys_Taraget_U - _Sys_Taraget_L;
            stripline_Sys.BackColor = DataDefine.COLOR_Target;

            stripline_Dia.IntervalOffset = _Dia_Taraget_L;
            stripline_Dia.StripWidth = _Dia_Taraget_U - _Dia_Taraget_L;
            stripline_Dia.BackColor = DataDefine.COLOR_Target1;

            stripline_HR.IntervalOffset = _HR_Taraget_L;
            stripline_HR.StripWidth = _HR_Taraget_U - _HR_Taraget_L;
            stripline_HR.BackColor = DataDefine.COLOR_Target;

            // Clearing before adding keeps repeated showChart calls from stacking duplicate bands
            // on the same axis.
            Chart1.ChartAreas["Pressure"].AxisY.StripLines.Clear();

            if (_bBPShowTargetRange)
            {
                Chart1.ChartAreas["Pressure"].AxisY.StripLines.Add(stripline_Sys);
                Chart1.ChartAreas["Pressure"].AxisY.StripLines.Add(stripline_Dia);
            }

            Chart1.ChartAreas["HR"].AxisY.StripLines.Clear();
            if (_bHRShowTargetRange)
            {
                Chart1.ChartAreas["HR"].AxisY.StripLines.Add(stripline_HR);
            }

        }
        #endregion
        #region Others

        /// <summary>
        /// Rebuilds the whole layout for each query: data extremes, titles, both areas and all
        /// twelve series. Nothing drawn by a previous query survives it.
        /// </summary>
        private void chartInit()
        {

            //----------------------------------------------------
            //圖表的初始化
            //----------------------------------------------------
            _BPYMax = _HRYMax = 0;
            // Starting the maximums at 0 and the minimums at 999 lets the first reading replace
            // both in decideData.
            _BPYMin = _HRYMin = 999;
            //圖表內的背景設定
            Chart1.BackColor = DataDefine.COLOR_BACK;
            // Non-critical chart exceptions are suppressed instead of thrown while rendering.
            Chart1.SuppressExceptions = true;

            //圖表的Title設定
            Chart1.Titles.Clear();
            // Titles are cleared first so repeated queries do not duplicate them. ElementPosition
            // values below are percentages of the chart: x, y, width, height.
            System.Windows.Forms.DataVisualization.Charting.Title x_axisTitle = Chart1.Titles.Add(_XaxisTitle);
            x_axisTitle.TextOrientation = System.Windows.Forms.DataVisualization.Charting.TextOrientation.Horizontal;
            x_axisTitle.Font = new Font("Arial", 9f, FontStyle.Bold);
            x_axisTitle.ForeColor = Color.Navy;

            System.Windows.Forms.DataVisualization.Charting.Title y_axisPressureTitle = Chart1.Titles.Add(_BPYaxisTitle);
            y_axisPressureTitle.TextOrientation = System.Windows.Forms.DataVisualization.Charting.TextOrientation.Rotated90;
            y_axisPressureTitle.Font = new Font("Arial", 9f, FontStyle.Bold);
            y_axisPressureTitle.ForeColor = Color.Navy;

            // The X title sits at the lower right, and the BP title in the left margin from 10% to
            // 50% of the height.
            x_axisTitle.Position = new System.Windows.Forms.DataVisualization.Charting.ElementPosition(80, 92, 20, 5);

            y_axisPressureTitle.Position = new System.Windows.Forms.DataVisualization.Charting.ElementPosition(1, 10, 5, 40);




            // Clean up existing chart area and create the new one
            Chart1.ChartAreas.Clear();
            // Clearing the areas drops the designer's "Default" area; all later code addresses
            // these two names.
            Chart1.ChartAreas.Add("Pressure");
            Chart1.ChartAreas.Add("HR");
            //重點區(單位:百分比)
            Chart1.ChartAreas["HR"].AlignmentOrientation = System.Windows.Forms.DataVisualization.Charting.AreaAlignmentOrientations.Vertical;
            Chart1.ChartAreas["HR"].AlignmentStyle = System.Windows.Forms.DataVisualization.Charting.AreaAlignmentStyles.All;
            Chart1.ChartAreas["HR"].AlignWithChartArea = "Pressure";


            System.Windows.Forms.DataVisualization.Charting.Title y_axisHRTitle = Chart1.Titles.Add(_HRYaxisTitle);
            y_axisHRTitle.TextOrientation = System.Windows.Forms.DataVisualization.Charting.TextOrientation.Rotated90;
            y_axisHRTitle.Font = new Font("Arial", 9f, FontStyle.Bold);
            y_axisHRTitle.ForeColor = Color.Navy;

            // The HR title starts at 50% of the height, directly below the BP title, alongside the
            // lower area.
            y_axisHRTitle.Position = new System.Windows.Forms.DataVisualization.Charting.ElementPosition(1, 50, 5, 40);

            //通過迴圈來設定两个圖表的大多細節
            foreach (System.Windows.Forms.DataVisualization.Charting.ChartArea area in Chart1.ChartAreas)
            {
                area.BackColor = DataDefine.COLOR_BACK;  //改變背景顏色


                // NaN leaves the Y range automatic; showChart narrows what is visible with
                // ScaleView.Zoom instead.
                area.AxisY.Minimum = double.NaN;    //Y軸的最小值(不設定)
                area.AxisY.Maximum = double.NaN;    //Y軸的最大值(不設定)
                area.AxisY.ScaleView.Zoomable = true;
                area.AxisY.IsLogarithmic = false;   //Y軸不是對數座標
                area.AxisY.ScrollBar.Enabled = false; ;  //Y軸不要ScrollBar
                area.AxisY.LineColor = Color.Navy;  //Y軸的線呈現Navy
                area.AxisY.LabelStyle.Font = labelFont; //Y軸labelFont內容為Arial，大小為8
                area.AxisY.LabelStyle.ForeColor = Color.Navy;//Y軸labelFont內容呈現顏色為Navy
                area.AxisY.MajorGrid.LineDashStyle = System.Windows.Forms.DataVisualization.Charting.ChartDashStyle.Dash; //Y軸的Grid呈現虛線
                area.AxisY.MajorGrid.LineColor = Color.Navy;   //Y軸的Grid呈現Navy
                area.AxisY.MajorTickMark.LineColor = Color.Navy;   //Y軸的刻度呈現Navy


                area.AxisX.LabelStyle.ForeColor = Color.Navy;//主要X軸字跡的顏色
                area.AxisX.MajorGrid.LineDashStyle = System.Windows.Forms.DataVisualization.Charting.ChartDashStyle.Dash; //主要X軸虛線
                area.AxisX.LineColor = Color.Navy; //主要X軸的線呈現Navy
                area.AxisX.MajorGrid.LineColor = Color.Navy; //主要X軸的Grid是Navy
                area.AxisX.ScrollBar.Enabled = false; ; //X軸不要ScrollBar
                area.AxisX.MajorTickMark.LineColor = Color.Navy;  //主要X軸的刻度是Navy

                // X spans 168 hour slots with a grid step of 24, giving one band per weekday;
                // Minimum 0 is set per area further down.
                area.AxisX.Maximum = 168;
                area.AxisX.Interval = 24;

                area.AxisX.IsStartedFromZero = true; //X軸從零開始
            }



            //最大最小值由TargetRange去設定
            Chart1.ChartAreas["Pressure"].AxisY.Interval = _BPRank; //間距以 單位出
            // The Pressure area hides its X labels and ticks because the HR area directly below
            // carries the weekday labels.
            Chart1.ChartAreas["Pressure"].AxisX.LabelStyle.Enabled = false;
            Chart1.ChartAreas["Pressure"].AxisX.MajorTickMark.TickMarkStyle = System.Windows.Forms.DataVisualization.Charting.TickMarkStyle.None;
            // Pressure covers 2% to 55% of the height and HR covers 55% to 90%, so the two stack
            // without a gap, both 90% wide from X 3%.
            Chart1.ChartAreas["Pressure"].Position.X = 3;
            Chart1.ChartAreas["Pressure"].Position.Y = 2;
            Chart1.ChartAreas["Pressure"].Position.Width = 90;
            Chart1.ChartAreas["Pressure"].Position.Height = 53;
            Chart1.ChartAreas["Pressure"].BorderDashStyle = System.Windows.Forms.DataVisualization.Charting.ChartDashStyle.Solid;


            Chart1.ChartAreas["Pressure"].AxisX.Minimum = 0;


            // The HR Y grid step is the same rank that showChart rounds its HR zoom limits to.
            Chart1.ChartAreas["HR"].AxisY.Interval = _HRRank;      //間距以 單位出
            Chart1.ChartAreas["HR"].AxisX.LabelStyle.Font = labelFont;
            Chart1.ChartAreas["HR"].AxisX.LabelStyle.Enabled = true;
            Chart1.ChartAreas["HR"].AxisX.MajorTickMark.TickMarkStyle = System.Windows.Forms.DataVisualization.Charting.TickMarkStyle.OutsideArea;
            Chart1.ChartAreas["HR"].Position.X = 3;
            Chart1.ChartAreas["HR"].Position.Y = 55;
            Chart1.ChartAreas["HR"].Position.Width = 90;
            Chart1.ChartAreas["HR"].Position.Height = 35;
            Chart1.ChartAreas["HR"].BorderDashStyle = System.Windows.Forms.DataVisualization.Charting.ChartDashStyle.Solid;

            Chart1.ChartAreas["HR"].AxisX.Minimum = 0;

            #region 加入Series，使畫的圖可以依Series來分群

            // Clearing the series also drops the previous query's points. The twelve names added
            // here are looked up by string everywhere else, so renaming one means changing every
            // indexer that uses it.
            Chart1.Series.Clear();
            Chart1.Series.Add("SysPoint");
            Chart1.Series.Add("SysLine");
            Chart1.Series.Add("DiaPoint");
            Chart1.Series.Add("DiaLine");
            Chart1.Series.Add("HRPoint");
            Chart1.Series.Add("HRLine");
            Chart1.Series.Add("SysAvgPoint");
            Chart1.Series.Add("SysAvgLine");
            Chart1.Series.Add("DiaAvgPoint");
            Chart1.Series.Add("DiaAvgLine");
            Chart1.Series.Add("HRAvgPoint");
            Chart1.Series.Add("HRAvgLine");
            #endregion

            //----------------------------------------------------
            //Series群的初始設定
            //----------------------------------------------------
            Chart1.Series["SysPoint"].YAxisType = System.Windows.Forms.DataVisualization.Charting.AxisType.Primary;//Sys->Y軸座標設定為主要的Y軸
            // Point series carry the readings with markers. Line series use MarkerSize 0 and only
            // connect points. Each Avg pair holds per-weekday averages and the interpolated line
            // between them.
            Chart1.Series["SysPoint"].ChartType = System.Windows.Forms.DataVisualization.Charting.SeriesChartType.Point;//Sys->chart類型設定為Point
            Chart1.Series["SysPoint"].MarkerStyle = DataDefine.MarkerStyle_1;
            Chart1.Series["SysPoint"].MarkerSize = 10;//Sys->標記大小為10
            Chart1.Series["SysPoint"].MarkerColor = _color_Sys;

            Chart1.Series["SysLine"].Color = _color_Sys; //Sys->line的顏色
            Chart1.Series["SysLine"].ChartType = System.Windows.Forms.DataVisualization.Charting.SeriesChartType.Line;//Sys->chart類型設定為Line(一連串點構成)
            Chart1.Series["SysLine"].MarkerSize = 0;//Sys->標記大小為0
            Chart1.Series["SysLine"].BorderWidth = 2;//Sys->chart內線的寬度為2圖點


            Chart1.Series["SysAvgPoint"].ChartType = System.Windows.Forms.DataVisualization.Charting.SeriesChartType.Point;//Sys Avg.->chart類型設定為Point
            Chart1.Series["SysAvgPoint"].MarkerStyle = DataDefine.MarkerStyle_AVG;
            Chart1.Series["SysAvgPoint"].MarkerSize = 10;//Sys Avg.->標記大小為10
            Chart1.Series["SysAvgPoint"].MarkerColor = _color_SysAvg; //Sys Avg.->點的顏色  

            Chart1.Series["SysAvgLine"].Color = _color_SysAvg; //Sys Avg.->line的顏色
            Chart1.Series["SysAvgLine"].ChartType = System.Windows.Forms.DataVisualization.Charting.SeriesChartType.Line;//Sys Avg.->chart類型設定為Line(一連串點構成)
            Chart1.Series["SysAvgLine"].MarkerSize = 0;//Sys Avg.->標記大小為0
            Chart1.Series["SysAvgLine"].BorderWidth = 1;//Sys Avg.->chart內線的寬度為1圖點


            Chart1.Series["DiaPoint"].YAxisType = System.Windows.Forms.DataVisualization.Charting.AxisType.Primary;//Dia->Y軸座標設定為主要的Y軸
            Chart1.Series["DiaPoint"].ChartType = System.Windows.Forms.DataVisualization.Charting.SeriesChartType.Point;//Dia->chart類型設定為Point
            Chart1.Series["DiaPoint"].MarkerStyle = DataDefine.MarkerStyle_2;
            Chart1.Series["DiaPoint"].MarkerSize = 10;//Dia->標記大小為10
            Chart1.Series["DiaPoint"].MarkerColor = _color_Dia;

            Chart1.Series["DiaLine"].Color = _color_Dia; //Dia->line的顏色
            Chart1.Series["DiaLine"].ChartType = System.Windows.Forms.DataVisualization.Charting.SeriesChartType.Line;//Dia->chart類型設定為Line(一連串點構成)
            Chart1.Series["DiaLine"].MarkerSize = 0;//Dia->標記大小為0
            Chart1.Series["DiaLine"].BorderWidth = 1;//Dia->chart內線的寬度為1圖點


            Chart1.Series["DiaAvgPoint"].ChartType = System.Windows.Forms.DataVisualization.Charting.SeriesChartType.Point;//Dia Avg.->chart類型設定為Point
            Chart1.Series["DiaAvgPoint"].MarkerStyle = DataDefine.MarkerStyle_AVG;
            Chart1.Series["DiaAvgPoint"].MarkerSize = 10;//Dia Avg.->標記大小為10
            Chart1.Series["DiaAvgPoint"].MarkerColor = _color_DiaAvg; //Dia Avg.->點的顏色  

            Chart1.Series["DiaAvgLine"].Color = _color_DiaAvg; //Dia Avg.->line的顏色
            Chart1.Series["DiaAvgLine"].ChartType = System.Windows.Forms.DataVisualization.Charting.SeriesChartType.Line;//Dia Avg.->chart類型設定為Line(一連串點構成)
            Chart1.Series["DiaAvgLine"].MarkerSize = 0;//Dia Avg.->標記大小為0
            Chart1.Series["DiaAvgLine"].BorderWidth = 1;//Dia Avg.->chart內線的寬度為1圖點


            Chart1.Series["HRPoint"].YAxisType = System.Windows.Forms.DataVisualization.Charting.AxisType.Primary;//HR->Y軸座標設定為主要的Y軸
            Chart1.Series["HRPoint"].ChartType = System.Windows.Forms.DataVisualization.Charting.SeriesChartType.Point;//HR->chart類型設定為Point
            Chart1.Series["HRPoint"].MarkerStyle = DataDefine.MarkerStyle_3;
            Chart1.Series["HRPoint"].MarkerSize = 10;//HR->標記大小為10
            Chart1.Series["HRPoint"].MarkerColor = _color_HR;

            Chart1.Series["HRLine"].Color = _color_HR; //HR->line的顏色
            Chart1.Series["HRLine"].ChartType = System.Windows.Forms.DataVisualization.Charting.SeriesChartType.Line;//HR->chart類型設定為Line(一連串點構成)
            Chart1.Series["HRLine"].MarkerSize = 0;//HR->標記大小為0
            Chart1.Series["HRLine"].BorderWidth = 1; //HR->chart內線的寬度為1圖點


            Chart1.Series["HRAvgPoint"].ChartType = System.Windows.Forms.DataVisualization.Charting.SeriesChartType.Point;//HR Avg.->chart類型設定為Point
            Chart1.Series["HRAvgPoint"].MarkerStyle = DataDefine.MarkerStyle_AVG;
            Chart1.Series["HRAvgPoint"].MarkerSize = 10;//HR Avg.->標記大小為10
            Chart1.Series["HRAvgPoint"].MarkerColor = _color_HRAvg; //HR Avg.->點的顏色  

            Chart1.Series["HRAvgLine"].Color = _color_HRAvg; //HR Avg.->line的顏色
            Chart1.Series["HRAvgLine"].ChartType = System.Windows.Forms.DataVisualization.Charting.SeriesChartType.Line;//HR Avg.->chart類型設定為Line(一連串點構成)
            Chart1.Series["HRAvgLine"].MarkerSize = 0;//HR Avg.->標記大小為0
            Chart1.Series["HRAvgLine"].BorderWidth = 1; //HR Avg.->chart內線的寬度為1圖點



        }

        /// <summary>
        /// 整理該項參數資料
        /// </summary>
        private void decideData()
        {

            // Turns each reading into a slot record with X = weekday*24 + hour, groups the records
            // by date, adds to the per-weekday sums used for averages, and tracks the actual
            // extremes.
            BPStandardWeekStruct mBPStandardWeekInfo;
            // One variable is filled and added per reading. Every field it carries is written on
            // each pass, so nothing stale from the previous reading is stored.
            BPStandWeekTimeStruct mBPStandWeekTimeInfo = default(BPStandWeekTimeStruct);
            _BPDataList = new List<BPStandardWeekStruct>();

            // This sentinel makes the first reading open a group unless its mDate is exactly this
            // string.
            string mNowDate = "0000.00.00";

            string mStringInfo;
            int i, j;

            // Zeroes all six average arrays so sums from an earlier query do not carry over.
            initAvgDataArray();

            if (_Para1DataList != null)
            {
                for (int rec = 0; rec < _Para1DataList.Count; rec++)
                {

                    mBPStandWeekTimeInfo.SysValue = _Para1DataList[rec].SysValue;
                    mBPStandWeekTimeInfo.DiaValue = _Para1DataList[rec].DiaValue;
                    // Converts HR to a 16-bit integer; Convert.ToInt16 throws OverflowException
                    // for values outside that range.
                    mBPStandWeekTimeInfo.HRValue = Convert.ToInt16(_Para1DataList[rec].HRValue);
                    mBPStandWeekTimeInfo.mTime = _Para1DataList[rec].mTime;

                    // i is the hour offset within the day, taken from mTime by
                    // PublicFunction.transOSTime_Hour. j is the weekday index from 0 (Monday) to
                    // 6.
                    i = PublicFunction.transOSTime_Hour(_Para1DataList[rec].mTime);

                    mStringInfo = _Para1DataList[rec].mDate;
                    j = decideDay(mStringInfo);

                    // A group opens whenever the date string changes from the previous reading.
                    // Unsorted input just yields several groups for one date, which addPoint walks
                    // the same way.
                    if (mNowDate != mStringInfo)
                    {
                        mBPStandardWeekInfo = new BPStandardWeekStruct();
                        mBPStandardWeekInfo.mDate = mStringInfo;
                        mBPStandardWeekInfo.timeLink = new List<BPStandWeekTimeStruct>();
                        _BPDataList.Add(mBPStandardWeekInfo);
                        mNowDate = mStringInfo;


                    }

                    // Example: a Wednesday reading (j 2) at hour 8 gets section0 56. The sums
                    // below all go into slot j*24, here 48, so every hour of that weekday is
                    // pooled into one average.
                    mBPStandWeekTimeInfo.section0 = Convert.ToInt16(j * 24 + i);
                    AvgData_Sys[(j * 24)].Avg += _Para1DataList[rec].SysValue;
                    AvgData_Sys[(j * 24)].recCount += 1;

                    AvgData_Dia[(j * 24)].Avg += _Para1DataList[rec].DiaValue;
                    AvgData_Dia[(j * 24)].recCount += 1;

                    AvgData_HR[(j * 24)].Avg += _Para1DataList[rec].HRValue;
                    AvgData_HR[(j * 24)].recCount += 1;
                    //找出實際最大值和最小值來顯示
                    if (mBPStandWeekTimeInfo.SysValue > _BPYMax)
                    {
                        _BPYMax = mBPStandWeekTimeInfo.SysValue;
                    }

                    if (mBPStandWeekTimeInfo.SysValue < _BPYMin)
                    {
                        _BPYMin = mBPStandWeekTimeInfo.SysValue;
                    }

                    // Sys and Dia share one pair of extremes because they share the Pressure Y
                    // axis.
                    if (mBPStandWeekTimeInfo.DiaValue > _BPYMax)
                    {
                        _BPYMax = mBPStandWeekTimeInfo.DiaValue;
                    }

                    if (mBPStandWeekTimeInfo.DiaValue < _BPYMin)
                    {
                        _BPYMin = mBPStandWeekTimeInfo.DiaValue;
                    }

                    if (mBPStandWeekTimeInfo.HRValue > _HRYMax)
                    {
                        _HRYMax = mBPStandWeekTimeInfo.HRValue;
                    }

                    if (mBPStandWeekTimeInfo.HRValue < _HRYMin)
                    {
                        _HRYMin = mBPStandWeekTimeInfo.HRValue;
                    }

                    // The record is appended to the newest group, which is the one for the current
                    // run of equal dates.
                    _BPDataList[_BPDataList.Count - 1].timeLink.Add(mBPStandWeekTimeInfo);

                }
            }
        }

        /// <summary>
        /// 把資料作整理並描上點
        /// </summary>
        private void addPoint()
        {
            // Plots every reading as three points at its section0 slot with tooltips, then
            // optionally draws connecting lines, then appends two invisible anchor points to each
            // point series.
            int chkSection;
            float chkValue;
            float chkValueDia;
            float chkValueHR;

            string ToolTip_context = "";

            System.Windows.Forms.DataVisualization.Charting.Series SysPoints = null;
            System.Windows.Forms.DataVisualization.Charting.Series DiaPoints = null;
            System.Windows.Forms.DataVisualization.Charting.Series HRPoints = null;
            List<BPStandardWeekStruct> mTempBPDataList = null;

            SysPoints = Chart1.Series["SysPoint"];
            DiaPoints = Chart1.Series["DiaPoint"];
            HRPoints = Chart1.Series["HRPoint"];
            mTempBPDataList = _BPDataList;
            // Legend texts come from _SlotName; showChartInfo later makes these three point series
            // visible in the legend.
            SysPoints.LegendText = _SlotName[0];
            DiaPoints.LegendText = _SlotName[1];
            HRPoints.LegendText = _SlotName[2];

            List<Point_data> point_data = new List<Point_data>();

            SysPoints.Points.Clear();
            DiaPoints.Points.Clear();
            HRPoints.Points.Clear();

            // Counts the real points so the anchors appended after the loop land at indices
            // add_pointCnt and add_pointCnt + 1.
            int add_pointCnt = 0;

            for (int rec = 0; rec < mTempBPDataList.Count; rec++)
            {
                for (int rec1 = 0; rec1 < mTempBPDataList[rec].timeLink.Count; rec1++)
                {
                    chkSection = mTempBPDataList[rec].timeLink[rec1].section0;

                    chkValue = mTempBPDataList[rec].timeLink[rec1].SysValue;

                    // Each tooltip reads name: value (unit) on its first line, then the group date
                    // and the reading's mTime on the second.
                    ToolTip_context = _SlotName[0] + ": " + chkValue.ToString() + " (" + _BPShowUnit + ") ";
                    ToolTip_context += Environment.NewLine + mTempBPDataList[rec].mDate + " " + mTempBPDataList[rec].timeLink[rec1].mTime;
                    SysPoints.Points.AddXY(chkSection, chkValue);
                    SysPoints.Points[SysPoints.Points.Count - 1].ToolTip = ToolTip_context;


                    chkValueDia = mTempBPDataList[rec].timeLink[rec1].DiaValue;
                    ToolTip_context = _SlotName[1] + ": " + chkValueDia.ToString() + " (" + _BPShowUnit + ") ";
                    ToolTip_context += Environment.NewLine + mTempBPDataList[rec].mDate + " " + mTempBPDataList[rec].timeLink[rec1].mTime;
                    DiaPoints.Points.AddXY(chkSection, chkValueDia);
                    DiaPoints.Points[DiaPoints.Points.Count - 1].ToolTip = ToolTip_context;


                    chkValueHR = mTempBPDataList[rec].timeLink[rec1].HRValue;
                    ToolTip_context = _SlotName[2] + ": " + chkValueHR.ToString() + " (" + _HRShowUnit + ") ";
                    ToolTip_context += Environment.NewLine + mTempBPDataList[rec].mDate + " " + mTempBPDataList[rec].timeLink[rec1].mTime;
                    HRPoints.Points.AddXY(chkSection, chkValueHR);
                    HRPoints.Points[HRPoints.Points.Count - 1].ToolTip = ToolTip_context;

                    //加入point_data的Value值。
                    point_data.Add(new Point_data
                    {
                        iIndex = chkSection,
                        Value_Sys = chkValue,
                        Value_Dia = chkValueDia,
                        Value_HR = chkValueHR,
                    });

                    add_pointCnt++;
                }
            }
            // Raw connecting lines are drawn only when averages are off for that parameter, so a
            // raw line and an average line never appear together. Sorting by slot makes the line
            // run left to right; OrderBy is stable, so readings in the same slot are joined in
            // input order.
            if (_bBPShowAvg == false)
            {
                point_data = point_data.OrderBy(x => x.iIndex).ToList();
                foreach (Point_data ptr in point_data)
                {
                    //描SysLine
                    Chart1.Series["SysLine"].Points.AddXY(ptr.iIndex, ptr.Value_Sys);
                    //描DiaLine
                    Chart1.Series["DiaLine"].Points.AddXY(ptr.iIndex, ptr.Value_Dia);
                }
            }
            if (_bHRShowAvg == false)
            {
                // Sorting again gives the same order whether or not the BP branch has already run.
                point_data = point_data.OrderBy(x => x.iIndex).ToList();

                foreach (Point_data ptr in point_data)
                {
                    //描HRLine
                    Chart1.Series["HRLine"].Points.AddXY(ptr.iIndex, ptr.Value_HR);
                }
            }

            //加入X軸頭尾的隱藏點
            SysPoints.Points.AddXY(0, 0);
            // Points at X 0 and 168 with zero-size markers stretch each point series over the full
            // week. They sit at y 0, which lies outside the zoomed view whenever showChart's
            // minimum is above 0.
            SysPoints.Points.AddXY(168, 0);
            // Each series held exactly add_pointCnt points before the anchors, so these indices
            // address the two anchors.
            SysPoints.Points[add_pointCnt].MarkerSize = 0;
            SysPoints.Points[add_pointCnt + 1].MarkerSize = 0;

            DiaPoints.Points.AddXY(0, 0);
            DiaPoints.Points.AddXY(168, 0);
            DiaPoints.Points[add_pointCnt].MarkerSize = 0;
            DiaPoints.Points[add_pointCnt + 1].MarkerSize = 0;

            HRPoints.Points.AddXY(0, 0);
            HRPoints.Points.AddXY(168, 0);
            HRPoints.Points[add_pointCnt].MarkerSize = 0;
            HRPoints.Points[add_pointCnt + 1].MarkerSize = 0;

        }

        /// <summary>
        /// 產生該項參數的Average線
        /// </summary>
        private void addAvgLine()
        {

            // The six average series are emptied before refilling. calcuteAvg adds the AvgPoint
            // markers; this method adds the AvgLine points.
            Chart1.Series["SysAvgPoint"].Points.Clear();
            Chart1.Series["SysAvgLine"].Points.Clear();

            Chart1.Series["DiaAvgPoint"].Points.Clear();
            Chart1.Series["DiaAvgLine"].Points.Clear();

            Chart1.Series["HRAvgPoint"].Points.Clear();
            Chart1.Series["HRAvgLine"].Points.Clear();

            //Line與AvgPoint不顯示在圖例，AvgLine依設定顯示
            Chart1.Series["SysLine"].IsVisibleInLegend
                = Chart1.Series["DiaLine"].IsVisibleInLegend
                = Chart1.Series["HRLine"].IsVisibleInLegend
                = Chart1.Series["SysAvgPoint"].IsVisibleInLegend
                = Chart1.Series["DiaAvgPoint"].IsVisibleInLegend
                = Chart1.Series["HRAvgPoint"].IsVisibleInLegend
               = false;

            Chart1.Series["SysAvgLine"].IsVisibleInLegend
                = Chart1.Series["DiaAvgLine"].IsVisibleInLegend
                = _bBPShowAvg;
            Chart1.Series["HRAvgLine"].IsVisibleInLegend
                = _bHRShowAvg;

            float chkValue;
            FirstLastStruct firstLast;
            int rec, rec1;
            int rec2;

            // Pass 0 handles Sys and pass 1 handles Dia; the same index goes to calcuteAvg to
            // choose the series and tooltip label there.
            if (_bBPShowAvg == true)
            {
                for (rec = 0; rec < 2; rec++)
                {
                    //計算Sys, Dia的Avg值
                    if (rec == 0)
                    {
                        firstLast = calcuteAvg(AvgData_Sys, ref AvgDataDraw_Sys, rec);
                    }
                    else
                    {
                        firstLast = calcuteAvg(AvgData_Dia, ref AvgDataDraw_Dia, rec);
                    }

                    // firstIdx -1 means no slot had readings, so no line is drawn.
                    if (firstLast.firstIdx >= 0)
                    {
                        // The line covers every slot from the first to the last populated one
                        // using interpolated values, so it never extends beyond the data. A single
                        // populated weekday yields a one-point line.
                        for (rec1 = firstLast.firstIdx; rec1 <= firstLast.lastIdx; rec1++)
                        {
                            if (rec == 0)
                            {
                                chkValue = AvgDataDraw_Sys[rec1].Avg;
                                Chart1.Series["SysAvgLine"].Points.AddXY(rec1, chkValue);
                            }
                            else if (rec == 1)
                            {
                                chkValue = AvgDataDraw_Dia[rec1].Avg;
                                Chart1.Series["DiaAvgLine"].Points.AddXY(rec1, chkValue);
                            }
                        }

                    }

                }
            }
            // HR follows the same path with selector 2 and its own pair of arrays.
            if (_bHRShowAvg == true)
            {
                firstLast = calcuteAvg(AvgData_HR, ref AvgDataDraw_HR, 2);

                if (firstLast.firstIdx >= 0)
                {
                    for (rec2 = firstLast.firstIdx; rec2 <= firstLast.lastIdx; rec2++)
                    {
                        chkValue = AvgDataDraw_HR[rec2].Avg;
                        Chart1.Series["HRAvgLine"].Points.AddXY(rec2, chkValue);
                    }
                }

            }
        }

        /// <summary>
        /// 計算平均值
        /// </summary>
        /// <param name="AvgData"></param>
        /// <param name="AvgDataDraw"></param>
        /// <param name="iSysDiaHR"></param>
        /// <returns></returns>
        private FirstLastStruct calcuteAvg(SDAvgStruct[] AvgData, ref SDAvgStruct[] AvgDataDraw, Int32 iSysDiaHR) //0->Sys, 1->Dia, 2->HR

        {
            // Works in two passes. The first writes the rounded mean at every populated slot, adds
            // an AvgPoint with a tooltip, and records the first and last populated slots. The
            // second fills the gaps between consecutive populated slots of AvgDataDraw by linear
            // interpolation.
            bool doAgain;
            FirstLastStruct ret;
            float chkValue;
            string mStrInfo;
            int rec, rec1;

            float intervalValue = 0;

            ret.firstIdx = ret.lastIdx = -1;

            //取得區間中間的值
            for (rec = 0; rec < AvgData.Length; rec++)
            {
                if (AvgData[rec].recCount > 0)
                {
                    // The mean is sum / count passed through ChartPublicFunction.ProRound with 1;
                    // recCount cannot be 0 here because of the check above.
                    chkValue = ChartPublicFunction.ProRound(AvgData[rec].Avg / AvgData[rec].recCount, 1);

                    AvgDataDraw[rec].Avg = chkValue;
                    // Copying recCount marks this slot as an anchor for the second pass.
                    AvgDataDraw[rec].recCount = AvgData[rec].recCount;

                    if (iSysDiaHR == 0)
                    {
                        mStrInfo = _SlotName[0] + " " + _strAvg + System.Environment.NewLine + chkValue.ToString() + " (" + _BPShowUnit + ")";
                        Chart1.Series["SysAvgPoint"].Points.AddXY(rec, chkValue);
                        Chart1.Series["SysAvgPoint"].Points[Chart1.Series["SysAvgPoint"].Points.Count - 1].ToolTip = mStrInfo; //資訊顯示
                    }
                    else if (iSysDiaHR == 1)
                    {
                        mStrInfo = _SlotName[1] + " " + _strAvg + System.Environment.NewLine + chkValue.ToString() + " (" + _BPShowUnit + ")";
                        Chart1.Series["DiaAvgPoint"].Points.AddXY(rec, chkValue);
                        Chart1.Series["DiaAvgPoint"].Points[Chart1.Series["DiaAvgPoint"].Points.Count - 1].ToolTip = mStrInfo; //資訊顯示

                    }
                    else
                    {
                        mStrInfo = _SlotName[2] + " " + _strAvg + System.Environment.NewLine + chkValue.ToString() + " (" + _HRShowUnit + ")";
                        Chart1.Series["HRAvgPoint"].Points.AddXY(rec, chkValue);
                        Chart1.Series["HRAvgPoint"].Points[Chart1.Series["HRAvgPoint"].Points.Count - 1].ToolTip = mStrInfo; //資訊顯示

                    }


                    // firstIdx is set once, at the lowest populated slot; lastIdx ends at the
                    // highest.
                    if (ret.firstIdx == -1)
                    {
                        ret.firstIdx = rec;
                    }
                    ret.lastIdx = rec;
                }
            }
            if (ret.firstIdx >= 0)
            {
                // The loop visits anchors from the first populated slot onward. At the last anchor
                // no later populated slot exists, doAgain stays false, and the loop stops.
                for (rec = ret.firstIdx; rec < AvgDataDraw.Length; rec++)
                {
                    doAgain = false;
                    if (AvgDataDraw[rec].recCount > 0)
                    {
                        for (rec1 = rec + 1; rec1 < AvgDataDraw.Length; rec1++)
                        {
                            if (AvgDataDraw[rec1].recCount > 0)
                            {
                                doAgain = true;
                                break;
                            }
                        }
                        if (doAgain == false)
                        {
                            break;
                        }
                        // The step is the difference between the two anchor averages divided by
                        // the slot distance. Example: Monday slot 0 at 130 and Wednesday slot 48
                        // at 118 give (118-130)/48 = -0.25, so slot 1 becomes 129.75 and slot 47
                        // becomes 118.25.
                        intervalValue = (AvgDataDraw[rec1].Avg - AvgDataDraw[rec].Avg) /
                            (rec1 - rec);

                        for (int rec2 = rec + 1; rec2 < rec1; rec2++)
                        {
                            // Each gap slot builds on the one before it, so the float steps
                            // accumulate rather than being computed from the anchor directly.
                            AvgDataDraw[rec2].Avg = AvgDataDraw[rec2 - 1].Avg + intervalValue;
                        }
                        // Setting rec to rec1 - 1 lets the loop increment land on the next anchor
                        // and skip the slots just filled.
                        rec = rec1 - 1;
                    }
                }
            }

            return ret;

        }

        /// <summary>
        /// 初始化各個AvgData的值
        /// </summary>
        private void initAvgDataArray()
        {
            // All arrays are 168 long. The draw arrays are reset along with the sums because
            // calcuteAvg writes interpolated values into them that a later query would otherwise
            // see.
            for (int rec = 0; rec < AvgData_Sys.Length; rec++)
            {
                AvgData_Sys[rec].Avg = 0;
                AvgData_Sys[rec].recCount = 0;
                AvgDataDraw_Sys[rec].Avg = 0;
                AvgDataDraw_Sys[rec].recCount = 0;
            }
            for (int rec = 0; rec < AvgData_Dia.Length; rec++)
            {
                AvgData_Dia[rec].Avg = 0;
                AvgData_Dia[rec].recCount = 0;
                AvgDataDraw_Dia[rec].Avg = 0;
                AvgDataDraw_Dia[rec].recCount = 0;
            }
            for (int rec = 0; rec < AvgData_HR.Length; rec++)
            {
                AvgData_HR[rec].Avg = 0;
                AvgData_HR[rec].recCount = 0;
                AvgDataDraw_HR[rec].Avg = 0;
                AvgDataDraw_HR[rec].recCount = 0;
            }
        }

        /// <summary>
        /// 將X軸的內容替換成星期名稱(依照_strWeekList)
        /// </summary>
        private void changeAxisXLabel()
        {

            // Each weekday label spans X from day*24 to day*24+20, for example 24..44 for the
            // second entry, which places the text inside the first part of that day's band. Only
            // the HR area shows X labels.
            double mXV_Xoffset = 0;
            double mXV_Xoffset1 = 20;
            int rec;

            Chart1.ChartAreas["HR"].AxisX.CustomLabels.Clear();

            for (rec = 0; rec < 7; rec++)
            {
                // Needs seven entries in _strWeekList, with index 0 for Monday.
                Chart1.ChartAreas["HR"].AxisX.CustomLabels.Add(rec * 24 - mXV_Xoffset, rec * 24 + mXV_Xoffset1, _strWeekList[rec]);
            }
        }

        /// <summary>
        /// 判斷推算是星期幾
        /// </summary>
        /// <param name="sNowDate"></param>
        /// <returns></returns>
        private Int16 decideDay(string sNowDate)
        {
            // Maps DayOfWeek to a Monday-first index from 0 to 6 to match the X layout.
            // Convert.ToDateTime parses with the current culture and throws FormatException for a
            // string it cannot read.
            Int16 decideDay = 0;
            DateTime tmNowDate = Convert.ToDateTime(sNowDate);
            switch (tmNowDate.DayOfWeek)
            {
                case DayOfWeek.Monday: decideDay = 0; break;
                case DayOfWeek.Tuesday: decideDay = 1; break;
                case DayOfWeek.Wednesday: decideDay = 2; break;
                case DayOfWeek.Thursday: decideDay = 3; break;
                case DayOfWeek.Friday: decideDay = 4; break;
                case DayOfWeek.Saturday: decideDay = 5; break;
                case DayOfWeek.Sunday: decideDay = 6; break;

            }
            return decideDay;
        }
        /// <summary>
        /// 當沒有資料是 自行給定 Max Min 跟 Rank
        /// </summary>
        /// <param name="mPara"></param>
        /// <param name="mUnit"></param>
        /// <param name="maxValue"></param>
        /// <param name="minValue"></param>
        /// <returns></returns>
        private bool decideNoDataMinMax(LTParaEnum mPara, MPUnitEnum mUnit, ref double maxValue, ref double minValue)
        {

            // Returns fixed axis bounds chosen by parameter and unit. rtn stays false for any
            // pairing not listed, which includes every BP parameter, and an exception raised
            // inside is swallowed with the same false result.
            bool rtn = false;
            try
            {



                switch (mPara)
                {
                    // Every branch writes both ref values in the same place where it sets rtn to
                    // true, so on a false result the caller's values are left unchanged.
                    case LTParaEnum.Glucose:
                        switch (mUnit)
                        {
                            case MPUnitEnum.mgdl:
                                maxValue = 200.0;
                                minValue = 0;
                                rtn = true;
                                break;
                            case MPUnitEnum.mmol:
                                maxValue = 11.0;
                                minValue = 0;
                                rtn = true;
                                break;

                        }
                        break;
                    case LTParaEnum.Ketone:
                        if (mUnit == MPUnitEnum.mmol)
                        {
                            maxValue = 5.00;
                            minValue = 0;
                            rtn = true;
                        }
                        break;
                    case LTParaEnum.CHOL:
                        switch (mUnit)
                        {
                            case MPUnitEnum.mgdl:
                                maxValue = 250.0;
                                minValue = 0;
                                rtn = true;
                                break;
                            case MPUnitEnum.mmol:
                                maxValue = 5.0;
                                minValue = 0;
                                rtn = true;
                                break;

                        }
                        break;
                    case LTParaEnum.UA:
                        switch (mUnit)
                        {
                            case MPUnitEnum.mgdl:
                                maxValue = 10.00;
                                minValue = 0;
                                rtn = true;
                                break;
                            case MPUnitEnum.uM:
                                maxValue = 590;
                                minValue = 0;
                                rtn = true;
                                break;
                        }
                        break;

                    case LTParaEnum.LAC:
                        if (mUnit == MPUnitEnum.mmol)
                        {
                            maxValue = 10.00;
                            minValue = 0;
                            rtn = true;
                        }

                        break;

                    case LTParaEnum.Hb:
                        if (mUnit == MPUnitEnum.gdl)
                        {
                            maxValue = 20;
                            minValue = 5;

                            rtn = true;
                        }
                        break;
                    case LTParaEnum.HCT:
                        if (mUnit == MPUnitEnum.Percent)
                        {
                            maxValue = 40;
                            minValue = 60;
                            rtn = true;
                        }
                        break;
                    case LTParaEnum.Irt:
                        switch (mUnit)
                        {
                            case MPUnitEnum.C:
                                maxValue = 40;
                                minValue = 30;
                                rtn = true;
                                break;
                            case MPUnitEnum.F:
                                maxValue = 104;
                                minValue = 86;
                                rtn = true;
                                break;
                        }
                        break;
                }
            }
            catch (Exception )
            {
            }

            return rtn;
        }

        #endregion
    }
}
