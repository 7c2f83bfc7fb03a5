/*
 * Draws a multi-day trend of one measured parameter as three line series, one per slot (PSlot 0, 1
 * and 2), with an optional shaded target band. Callers first set the slot and high/low names, the
 * reading list, the per-day reading limit, the titles and the target range, then call ExeQuery.
 * ExeQuery gets the Y step from ChartPublicFunction.decideRank and, if that succeeds, rebuilds the
 * chart (chartInit), lays out one block of slots per day (decideX), and places and interpolates
 * the readings (decideY). showChart then picks the Y view from the target and data ranges, plots
 * every slot and draws the band, and getImage renders the chart as PNG bytes. The slot arrays,
 * labels, counts and ranges are fields shared by these calls, so showChart must follow a
 * successful ExeQuery.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using System.IO;
using System.Windows.Forms.DataVisualization.Charting;
using System.Globalization;
using System.Threading;

namespace PCLinkMSChart
{
    public partial class LinearTrend : UserControl
    {
        /// <summary>
        /// Replaced by the constructor argument; decideX passes it to PublicFunction.transOSDate to
        /// format the day labels.
        /// </summary>
        private string APP_Language = "en-US"; // Ver 13.02
        private ChartPublicFunction _myPFunction;
        /// <summary>
        /// One array per slot (PSlot 0, 1, 2), each axisYCount long and laid out day by day: day d
        /// owns indexes EachDateRecCount*d up to EachDateRecCount*(d+1)-1.
        /// </summary>
        private MPDataStruct[] YValues_Gen; // y values for 3 Slot 
        private MPDataStruct[] YValues_AC; // y values for 3 Slot 
        private MPDataStruct[] YValues_PC; // y values for 3 Slot 
        /// <summary>
        /// One label per day from _StartDate, days+1 entries; decideY finds a reading's day by
        /// matching its mDate against these strings.
        /// </summary>
        private string[] XValues;       // x values
        private AvgStruct[] myAvg;
        /// <summary>
        /// Per-day count of readings already placed for the slot, giving the next free offset
        /// inside that day's block.
        /// </summary>
        private int[] XCount_Gen;        // count of x0,1...
        private int[] XCount_AC;        // count of x0,1...
        private int[] XCount_PC;        // count of x0,1...
        /// <summary>
        /// First and last indexes holding a real reading, one entry per slot index; showSeries uses
        /// them to decide which line segments are drawn.
        /// </summary>
        private FirstLastStruct[] _FirstLastList;
        /// <summary>
        /// Highest and lowest PValue over the whole reading list, including readings that decideY
        /// does not place.
        /// </summary>
        private float Y1Max;            // y max
        private float Y1Min;            // y min
        /// <summary>
        /// Label spacing chosen in decideX from the length of the date range; showChart turns it
        /// into an X interval.
        /// </summary>
        private MPTrendAxisXEnum AxisXInterval;
        private System.Drawing.Font labelFont = new Font("Arial", 8);
        private Series SlotPara1_All;
        private Series SlotPara2_All;
        private Series SlotPara3_All;
        private LTParaEnum _Para1;
        private MPUnitEnum _Para1Unit;
        private short _Para1Accuracy;
        private short _Para2Accuracy;
        private float _Para1_Taraget_U;
        private float _Para1_Taraget_L;
        private bool _bShowTargetRange = true;
        private string _XaxisTitle;
        private string _Y1axisTitle;
        private string _Y2axisTitle;
        private string _Y3axisTitle;
        private string _Para1ShowUnit;
        private string _strPara1;
        private string _strTargetRangePara1;
        private string[] _SlotName;
        private string[] _HiLoName;
        private int _bSlotisAll;// 0: Sys, 1: Dia, 2: HR, 99: All 
        private Color _colorP1All;
        private Color _colorP2All;
        private Color _colorP3All;
        private Color _colorTarget;
        private DateTime _StartDate;
        private DateTime _EndDate;
        private List<MPDataStruct> _Para1DataList;
        /// <summary>
        /// Set through Para1MaxRecordCountByDate; decideX copies it into EachDateRecCount.
        /// </summary>
        private int _Para1MaxRecNum;
        /// <summary>
        /// Slots reserved for each day in every slot array; at least 1.
        /// </summary>
        private int EachDateRecCount;
        /// <summary>
        /// Total slots per array, EachDateRecCount times the padded day count.
        /// </summary>
        private int axisYCount;
        /// <summary>
        /// Days covered by the slot arrays, including the padding that decideX adds.
        /// </summary>
        private int days;
        /// <summary>
        /// Y-axis step filled by decideRank; used as the axis interval and for rounding the zoom
        /// bounds in showChart.
        /// </summary>
        private float _Para1YRank;

        /// <summary>
        /// The language is stored before the designer code and init run, and is read later when
        /// decideX builds the labels.
        /// </summary>
        public LinearTrend(string APP_Lang)
        {
            this.APP_Language = APP_Lang; // Ver 1.3.0.0ver, Multi-Languare
            InitializeComponent();
            init();
        }

        /// <summary>
        /// Sets both the formatting culture and the UI culture of the calling thread; a name that
        /// .NET does not know throws CultureNotFoundException.
        /// </summary>
        private void setLang(string findLng)
        {
            CultureInfo cul = new CultureInfo(findLng, true);
            System.Threading.Thread.CurrentThread.CurrentUICulture = new CultureInfo(findLng);
            System.Threading.Thread.CurrentThread.CurrentCulture = cul;
        }

        public short Para1Accuracy { get { return _Para1Accuracy; } set { _Para1Accuracy = value; } }
        public short Para2Accuracy { get { return _Para2Accuracy; } set { _Para2Accuracy = value; } }
        public List<MPDataStruct> Para1DataList { get { return _Para1DataList; } set { _Para1DataList = value; } }
        /// <summary>
        /// Write-only. It gives the most readings any one date may hold in one slot; decideX treats
        /// 0 as 1.
        /// </summary>
        public int Para1MaxRecordCountByDate
        {
            set { this._Para1MaxRecNum = value; }
        }
        public string setShowP1Para
        {
            set { _strPara1 = value; }
        }

        public void setPara1TargetRange(float mTargetUpper, float mTargetLow, string mTargetRange)
        {
            // Equal bounds are accepted and give a target band of zero height.
            if (mTargetLow > mTargetUpper)
            {
                throw new Exception("Upper value is greater than low value");
            }
            _Para1_Taraget_L = mTargetLow;
            _Para1_Taraget_U = mTargetUpper;
            _strTargetRangePara1 = mTargetRange;
        }

        /// <summary>
        /// The Y2 and Y3 titles are only stored; chartInit adds the X and Y1 titles.
        /// </summary>
        public void setAxisTitle(string xTitle, string y1Title, string y2Title, string y3Title)
        {
            _Y2axisTitle = y2Title;
            _Y3axisTitle = y3Title;
            setAxisTitle(xTitle, y1Title);
        }
        public void setAxisTitle(string xTitle, string y1Title)
        {
            _XaxisTitle = xTitle;
            _Y1axisTitle = y1Title;
        }
        
        /// <summary>
        /// 查詢趨勢圖所有需求參數
        /// </summary>
        /// <param name="mPara1"></param>
        /// <param name="mStartDate"></param>
        /// <param name="mEndDate"></param>
        /// <param name="mPara1Unit"></param>
        /// <param name="mPara1ShowUnit"></param>
        /// <param name="mShowTargetRange"></param>
        /// <returns></returns>
        public bool ExeQuery(LTParaEnum mPara1,
            DateTime mStartDate, DateTime mEndDate,
            MPUnitEnum mPara1Unit, string mPara1ShowUnit, bool mShowTargetRange)
        {
            bool bResult = false;
            _Para1YRank = 0;
            try
            {
                _StartDate = mStartDate;
                _EndDate = mEndDate;
                _Para1 = mPara1;
                _Para1Unit = mPara1Unit;
                _Para1ShowUnit = mPara1ShowUnit;
                _bShowTargetRange = mShowTargetRange;

                // decideRank fills _Para1YRank by reference. When it returns false, the chart and
                // slot arrays are left as they were and false is returned.
                if (_myPFunction.decideRank(_Para1, _Para1Unit, ref _Para1YRank))
                {
                    // Must follow decideRank, because chartInit uses _Para1YRank as the Y
                    // interval; setSeries inside it also needs _SlotName to hold three names.
                    chartInit();  //b.圖表初始化

                    // decideX sizes and clears the arrays that decideY fills, so the two must run
                    // in this order; decideY also needs Para1DataList to be set.
                    decideX();  //b1.計算X軸資料
                    decideY();  //b2.計算y軸資料
                    bResult = true;
                }
                else
                {
                    bResult = false;
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
            return bResult;
        }

        public void showChart()
        {
            //c.建立控制項
            double dP1max = 0;
            double dP1min = 0;
            // The bounds are rounded outward to whole steps with half a step of margin. Example
            // with step 20 and a target range of 90 to 140: (140+10)/20=7.5 rounds up to 8, giving
            // 160, and (90-10)/20=4 rounds down to 4, giving 80.
            if ((this._Para1DataList != null) && (this._Para1DataList.Count > 0))
            {                
                dP1max = Math.Ceiling(Convert.ToSingle(( this._Para1_Taraget_U + _Para1YRank / 2) / _Para1YRank)) * _Para1YRank;
                dP1min = Math.Floor(  Convert.ToSingle(( this._Para1_Taraget_L - _Para1YRank / 2 ) / _Para1YRank)) * _Para1YRank;
                
                // The data range is rounded the same way and combined with the target-based
                // bounds; with step 20 and a data maximum of 170, (170+10)/20=9 gives 180.
                dP1max = DataDefine.returnMax(dP1max, (Math.Ceiling(Convert.ToSingle((Y1Max + (_Para1YRank / 2)) / _Para1YRank)) * _Para1YRank));
                dP1min = DataDefine.returnMin(dP1min, (Math.Floor(Convert.ToSingle((Y1Min - (_Para1YRank / 2)) / _Para1YRank)) * _Para1YRank));
                // The lower bound is never allowed below zero.
                if (dP1min < 0)
                    dP1min = 0;
            }
            else
            {
                // With no readings the view bounds come from DataDefine for this parameter and
                // unit; failure to get them aborts drawing with an exception.
                if (!DataDefine.decideNoDataMinMax(_Para1, _Para1Unit, ref dP1max, ref dP1min))
                {
                    throw new Exception("Fail to decide Para1 no data min & max");
                }
            }

            // Clearing is required because showSeries reads back Points[i] as the point it has
            // just added, which only holds when each series starts empty.
            foreach (Series series in Chart1.Series)
                series.Points.Clear();

            showSeries(YValues_Gen, 0);
            showSeries(YValues_AC, 1);
            showSeries(YValues_PC, 2);

            // The line series stay out of the legend. The empty Sys, Dia and HR point series stand
            // in for them, chosen by _bSlotisAll: 0, 1 or 2 shows one entry, 99 shows all three,
            // and any other value shows none.
            Chart1.Series["Para1_All"].IsVisibleInLegend = false;
            Chart1.Series["Para2_All"].IsVisibleInLegend = false;
            Chart1.Series["Para3_All"].IsVisibleInLegend = false;
            this.Chart1.Series["Sys"].IsVisibleInLegend = false;
            this.Chart1.Series["Dia"].IsVisibleInLegend = false;
            this.Chart1.Series["HR"].IsVisibleInLegend = false;
            if (this._bSlotisAll == 0)
                this.Chart1.Series["Sys"].IsVisibleInLegend = true;
            else if (this._bSlotisAll == 1)
                this.Chart1.Series["Dia"].IsVisibleInLegend = true;
            else if (this._bSlotisAll == 2)
                this.Chart1.Series["HR"].IsVisibleInLegend = true;
            else if (this._bSlotisAll == 99)
            {
                this.Chart1.Series["Sys"].IsVisibleInLegend = true;
                this.Chart1.Series["Dia"].IsVisibleInLegend = true;
                this.Chart1.Series["HR"].IsVisibleInLegend = true;
            }


            // The zoom fixes the visible Y range to the rounded bounds, while the axis minimum and
            // maximum stay automatic.
            Chart1.ChartAreas[0].AxisY.ScaleView.Zoom(dP1min, dP1max);

            Chart1.ChartAreas[0].AxisX.LabelStyle.Angle = -30; // Ver 1.3.0.0ver bugfix
            Chart1.ChartAreas[0].AxisX.IntervalOffset = 1; //課把字隔開        

            // Each day has EachDateRecCount points, so the interval steps over whole days.
            // Example: 4 slots per day with the week setting gives one label every 28 points.
            switch (AxisXInterval)
            {
                case MPTrendAxisXEnum.day1:
                    Chart1.ChartAreas[0].AxisX.Interval = EachDateRecCount;
                    break;
                case MPTrendAxisXEnum.day2:
                    Chart1.ChartAreas[0].AxisX.Interval = EachDateRecCount * 2;
                    break;
                case MPTrendAxisXEnum.week:
                    Chart1.ChartAreas[0].AxisX.Interval = EachDateRecCount * 7;
                    break;
                case MPTrendAxisXEnum.month:
                    Chart1.ChartAreas[0].AxisX.Interval = EachDateRecCount * 30;
                    break;
            }

            // The band is added after the axis view is set; it is drawn only when ExeQuery was
            // given mShowTargetRange true.
            if (_bShowTargetRange)
            {
                ShowTargetRange();
            }

            //d.顯示圖形
            Chart1.Invalidate();
        }

        /// <summary>
        /// Adds exactly one point per slot, empty ones included, so point index i always matches
        /// array index i and the X positions stay evenly spaced per day.
        /// </summary>
        private void showSeries(MPDataStruct[] YValues, int index)
        {
            int ii;
            string strTooltip;
            DataPoint myDP = new DataPoint();
            for (int i = 0; i < axisYCount; i++)
            {
                // Integer division maps a slot to its day label. Example: with 3 slots per day,
                // slot 7 belongs to day 2, the third label.
                ii = i / EachDateRecCount;
                // The tooltip is built for every slot but is attached only to slots holding a real
                // reading; interpolated slots get none.
                strTooltip = this._strPara1 + ": " + YValues[i].PValue.ToString() + " (" + _Para1ShowUnit + ")";
                // The second line depends on iSStatus: 0 shows the secondary value and unit, 1 and
                // 2 show _HiLoName[0] and [1], and 3, the default set in decideX, adds nothing.
                if (!float.IsNaN(YValues[i].PValue))
                {
                    if (YValues[i].iSStatus == 0) { strTooltip += Environment.NewLine + YValues[i].sShowSName + ": " + YValues[i].SValue.ToString() + "(" + YValues[i].sShowSUnit + ")"; }
                    else if (YValues[i].iSStatus == 1) { strTooltip += Environment.NewLine + YValues[i].sShowSName + ": " + _HiLoName[0]; }
                    else if (YValues[i].iSStatus == 2) { strTooltip += Environment.NewLine + YValues[i].sShowSName + ": " + _HiLoName[1]; }
                }
                strTooltip += Environment.NewLine + YValues[i].mDate;
                strTooltip += " " + YValues[i].mTime;
                
                if (index == 0)
                {
                    Chart1.Series["Para1_All"].Points.AddXY(XValues[ii], YValues[i].PValue);
                    if (YValues[i].hasValue)
                    {
                        Chart1.Series["Para1_All"].Points[Chart1.Series["Para1_All"].Points.Count - 1].ToolTip = strTooltip;
                    }
                    // Because the series was cleared in showChart, Points[i] is the point added
                    // just above.
                    myDP = Chart1.Series["Para1_All"].Points[i];
                }
                else if (index == 1)
                {
                    Chart1.Series["Para2_All"].Points.AddXY(XValues[ii], YValues[i].PValue);
                    if (YValues[i].hasValue)
                    {
                        Chart1.Series["Para2_All"].Points[Chart1.Series["Para2_All"].Points.Count - 1].ToolTip = strTooltip;
                    }
                    myDP = Chart1.Series["Para2_All"].Points[i];
                }
                else if (index == 2)
                {
                    Chart1.Series["Para3_All"].Points.AddXY(XValues[ii], YValues[i].PValue);
                    if (YValues[i].hasValue)
                    {
                        Chart1.Series["Para3_All"].Points[Chart1.Series["Para3_All"].Points.Count - 1].ToolTip = strTooltip;
                    }
                    myDP = Chart1.Series["Para3_All"].Points[i];
                }

                // Points after the first real reading up to the last one get a width of 2 and all
                // others 0, so the line runs only between real readings and not into the empty
                // slots at either end.
                if ((i > this._FirstLastList[index].firstIdx) && (i <= this._FirstLastList[index].lastIdx))
                    myDP.BorderWidth = 2;
                else
                    myDP.BorderWidth = 0;
                // Only real readings get a marker; interpolated slots plot on the line without
                // one.
                if (YValues[i].hasValue == true)
                    myDP.MarkerSize = 10;
                else
                    myDP.MarkerSize = 0;
            }

            // Sets the legend text for the line series even though showChart keeps these series
            // out of the legend.
            if (index == 0)
                Chart1.Series["Para1_All"].LegendText = this._SlotName[index];
            else if (index == 1)
                Chart1.Series["Para2_All"].LegendText = this._SlotName[index];
            else if (index == 2)
                Chart1.Series["Para3_All"].LegendText = this._SlotName[index];
        }

        /// <summary>
        /// Draws one horizontal band from the lower to the upper target on the Y axis, with a
        /// tooltip giving the range and unit.
        /// </summary>
        private void ShowTargetRange()
        {
            StripLine uSL = new StripLine();
            // With no Interval set, the strip line is drawn once, starting at the lower target and
            // as tall as the range.
            uSL.IntervalOffset = _Para1_Taraget_L;
            uSL.StripWidth = _Para1_Taraget_U - _Para1_Taraget_L;
            uSL.BackColor = DataDefine.COLOR_Target;
            uSL.ToolTip = _strTargetRangePara1 + " :" + _Para1_Taraget_L.ToString() + "~" + _Para1_Taraget_U.ToString() + " " + _Para1ShowUnit;

            
            // Existing strips are cleared so that repeated showChart calls do not stack bands.
            Chart1.ChartAreas[0].AxisY.StripLines.Clear();
            Chart1.ChartAreas[0].AxisY.StripLines.Add(uSL);
        }

        /// <summary>
        /// Called once from the constructor. It creates the helper that decideRank is called on and
        /// resets the parameter and the tooltip label.
        /// </summary>
        private void init()
        {
            _myPFunction = new ChartPublicFunction();
            _Para1 = LTParaEnum.Non;
            _colorP1All = DataDefine.COLOR_P1ALL;
            _colorP2All = DataDefine.COLOR_P2ALL;
            _colorP3All = DataDefine.COLOR_P3ALL;
            _colorTarget = DataDefine.COLOR_Target;
            _strPara1 = string.Empty;
        }

        /// <summary>
        /// Rebuilds titles, the chart area and all series on every query, so nothing from an
        /// earlier query remains apart from what showChart clears itself.
        /// </summary>
        private void chartInit()
        {
            Chart1.BackColor = DataDefine.COLOR_BACK;
            // Tells the chart to suppress exceptions while drawing.
            Chart1.SuppressExceptions = true;
            Chart1.Titles.Clear();
            Title titleX = Chart1.Titles.Add(_XaxisTitle);
            titleX.TextOrientation = TextOrientation.Horizontal; // Ver 13.02
            titleX.Font = new Font("Arial", 9, FontStyle.Bold);
            titleX.ForeColor = System.Drawing.Color.Navy;
            Title titleY1 = Chart1.Titles.Add(_Y1axisTitle);
            titleY1.TextOrientation = TextOrientation.Rotated90;  // Ver 13.02
            titleY1.Font = new Font("Arial", 9, FontStyle.Bold);
            titleY1.ForeColor = System.Drawing.Color.Navy;

            // Title positions are percentages of the chart: the X title sits at the lower right,
            // and the rotated Y1 title sits at the left edge around mid-height.
            float pos = 1;
            titleX.Position = new ElementPosition(80, 90, 20, 5); 
            titleY1.Position = new ElementPosition(pos, 30, 5, 30);

            // The area is removed and added again, which also drops any strip lines and zoom from
            // a previous query.
            Chart1.ChartAreas.Clear();
            //add chart
            Chart1.ChartAreas.Add("Default");
            Chart1.ChartAreas[0].BackColor = DataDefine.COLOR_BACK;
            Chart1.ChartAreas[0].Position.X = 3;
            Chart1.ChartAreas[0].Position.Y = 2;
            Chart1.ChartAreas[0].Position.Width = 90;
            Chart1.ChartAreas[0].Position.Height = 92;

            //add axis
            Chart1.ChartAreas[0].AxisY.Minimum = double.NaN;
            Chart1.ChartAreas[0].AxisY.Maximum = double.NaN;
            Chart1.ChartAreas[0].AxisY.ScaleView.Zoomable = true;
            Chart1.ChartAreas[0].AxisY.IsLogarithmic = false;
            Chart1.ChartAreas[0].AxisY.ScrollBar.Enabled = false;
            Chart1.ChartAreas[0].AxisY.LineColor = System.Drawing.Color.Navy;
            Chart1.ChartAreas[0].AxisY.LabelStyle.Font = labelFont;
            // Grid lines and labels fall on multiples of the step from decideRank, which matches
            // the rounding of the zoom bounds in showChart.
            Chart1.ChartAreas[0].AxisY.Interval = _Para1YRank;
            Chart1.ChartAreas[0].AxisY.MajorGrid.LineDashStyle = System.Windows.Forms.DataVisualization.Charting.ChartDashStyle.Dash;
            Chart1.ChartAreas[0].AxisY.MajorGrid.LineColor = System.Drawing.Color.Navy;
            Chart1.ChartAreas[0].AxisY.LabelStyle.ForeColor = System.Drawing.Color.Navy; // Ver 13.02

            //add axis X
            Chart1.ChartAreas[0].AxisX.LabelStyle.Font = labelFont;
            Chart1.ChartAreas[0].AxisX.LabelStyle.ForeColor = System.Drawing.Color.Navy; // Ver 13.02
            Chart1.ChartAreas[0].AxisX.MajorGrid.LineDashStyle = System.Windows.Forms.DataVisualization.Charting.ChartDashStyle.Dash;
            Chart1.ChartAreas[0].AxisX.LineColor = System.Drawing.Color.Navy;
            Chart1.ChartAreas[0].AxisX.MajorGrid.LineColor = System.Drawing.Color.Navy;
            Chart1.ChartAreas[0].AxisX.ScrollBar.Enabled = false; //不要顯示左下角scrollbar
            Chart1.ChartAreas[0].AxisX.IsStartedFromZero = false; // Ver 13.02

            Chart1.ChartAreas[0].BorderDashStyle = System.Windows.Forms.DataVisualization.Charting.ChartDashStyle.Solid;

            // The series names set up here are the keys that showSeries and showChart look up.
            setSeries();

            // Hides the two custom legend entries from the designer, so the legend lists only
            // series entries.
            Chart1.Legends["Lines"].CustomItems[0].Enabled = false;
            Chart1.Legends["Lines"].CustomItems[1].Enabled = false;
        }

        /// <summary>
        /// Sizes and clears the per-slot arrays for the date range and builds the day labels.
        /// Because it reallocates everything, a repeated query never sees old readings.
        /// </summary>
        private void decideX()
        {
            EachDateRecCount = this._Para1MaxRecNum; // Note** EachdateRecCount can be used directly 

            // Counts calendar days, so the times of day cannot add or drop a day.
            TimeSpan Diff_dt = new TimeSpan(_EndDate.Date.Ticks - _StartDate.Date.Ticks);
            days = Convert.ToInt32(Diff_dt.TotalDays);
            // decide xaxis interval 1/2
            if (days <= 14)
            {
                // The padding depends on the range. Example: a 19-day difference falls in the
                // second band, so labels step two days and days becomes 21.
                AxisXInterval = MPTrendAxisXEnum.day1;
                days++;
            }
            else if (days <= 30)
            {
                AxisXInterval = MPTrendAxisXEnum.day2;
                days += 2;
            }
            else if (days <= 90)
            {
                AxisXInterval = MPTrendAxisXEnum.week;
                days += 7;
            }
            else
            {
                AxisXInterval = MPTrendAxisXEnum.month;
                days += 30;
            }

            //decide xaxis interval 1/2
            if (EachDateRecCount == 0)
                EachDateRecCount = 1;

            //decide xaxis count
            axisYCount = EachDateRecCount * days;

            // Example: 3 readings per day over 21 padded days gives 63 slots in each of the three
            // arrays.
            YValues_Gen = new MPDataStruct[axisYCount]; // y values for 3 Slots
            YValues_AC = new MPDataStruct[axisYCount]; // y values for 3 Slots
            YValues_PC = new MPDataStruct[axisYCount]; // y values for 3 Slots
            // One more label than there are day blocks; the last label has no slots, which is why
            // decideY skips dates that match it.
            XValues = new string[days + 1];  // x values
            XCount_Gen = new int[days + 1]; // count of x0,1...
            XCount_AC = new int[days + 1]; // count of x0,1...
            XCount_PC = new int[days + 1]; // count of x0,1...
            // Indexes 0 to 2 are filled by Link_point2point, one per slot.
            _FirstLastList = new FirstLastStruct[13];
            // One entry per started week: 21 days gives 3 and 22 gives 4.
            myAvg = new AvgStruct[Convert.ToInt32(Math.Ceiling(Convert.ToSingle(days) / 7))];
            //decide y values array count
            DateTime myDate;
            // Every slot starts empty with NaN values. The values stay NaN unless a reading is
            // placed or Link_point2point fills the slot, and iSStatus 3 keeps the tooltip's second
            // line off.
            for (int i = 0; i < axisYCount; i++)
            {
                YValues_Gen[i].hasValue = false;
                YValues_Gen[i].PValue = Single.NaN; // Average para1
                YValues_Gen[i].SValue = Single.NaN; // Average Para2
                YValues_Gen[i].mDate = "";
                YValues_Gen[i].mTime = "";
                YValues_Gen[i].sShowPName = YValues_Gen[i].sShowPUnit = YValues_Gen[i].sShowSName = YValues_Gen[i].sShowSUnit = string.Empty;
                YValues_Gen[i].PSlot = -1;
                YValues_Gen[i].iSStatus = 3;

                YValues_AC[i].hasValue = false;
                YValues_AC[i].PValue = Single.NaN; // Average para1
                YValues_AC[i].SValue = Single.NaN; // Average Para2
                YValues_AC[i].mDate = "";
                YValues_AC[i].mTime = "";
                YValues_AC[i].sShowPName = YValues_AC[i].sShowPUnit = YValues_AC[i].sShowSName = YValues_AC[i].sShowSUnit = string.Empty;
                YValues_AC[i].PSlot = -1;
                YValues_AC[i].iSStatus = 3;

                YValues_PC[i].hasValue = false;
                YValues_PC[i].PValue = Single.NaN; // Average para1
                YValues_PC[i].SValue = Single.NaN; // Average Para2
                YValues_PC[i].mDate = "";
                YValues_PC[i].mTime = "";
                YValues_PC[i].sShowPName = YValues_PC[i].sShowPUnit = YValues_PC[i].sShowSName = YValues_PC[i].sShowSUnit = string.Empty;
                YValues_PC[i].PSlot = -1;
                YValues_PC[i].iSStatus = 3;
            }

            //decide y values array count
            for (int i = 0; i <= days; i++)
            {
                // Labels are built as year/month/day and then passed through transOSDate, so
                // readings must carry mDate in the same converted form to be matched in decideY.
                myDate = _StartDate.AddDays(i);
                XValues[i] = PublicFunction.transOSDate((myDate.Year.ToString("0000") + "/" + myDate.Month.ToString("00") + "/" + myDate.Day.ToString("00")), APP_Language);
                XCount_Gen[i] = 0;
                XCount_AC[i] = 0;
                XCount_PC[i] = 0;
            }

            // 計算週平均
            for (int i = 0; i < myAvg.Length; i++)
            {
                // Each entry starts at zero and is labelled with the first date of its seven-day
                // block.
                myAvg[i].Avg = 0;
                myAvg[i].count = 0;
                myDate = this._StartDate.AddDays(7 * i);
                myAvg[i].mDate = PublicFunction.transOSDate((myDate.Year.ToString("0000") + "/" + myDate.Month.ToString("00") + "/" + myDate.Day.ToString("00")), APP_Language);
            }
        }

        private void decideY()
        {
            // Sentinel starting values; with an empty list they remain 0 and 999, but showChart
            // then takes its no-data branch and ignores them.
            Y1Max = 0;
            Y1Min = 999;

            int idx;
            MPDataStruct myDataStruct = new MPDataStruct();

            //reset count to zeeo
            for (int w = 0; w <= days; w++)
            {
                XCount_Gen[w] = 0;
                XCount_AC[w] = 0;
                XCount_PC[w] = 0;
            }

            // Readings are placed in list order, so inside a day's block they keep the order in
            // which the list holds them.
            for (int i = 0; i < this._Para1DataList.Count; i++)
            {
                // hasValue is not copied from the list; it is set to true only when the reading is
                // placed.
                myDataStruct.mDate = this._Para1DataList[i].mDate;
                myDataStruct.mTime = this._Para1DataList[i].mTime;
                myDataStruct.PSlot = this._Para1DataList[i].PSlot;
                myDataStruct.PValue = this._Para1DataList[i].PValue;
                myDataStruct.SValue = this._Para1DataList[i].SValue;
                myDataStruct.sShowPName = this._Para1DataList[i].sShowPName;
                myDataStruct.sShowPUnit = this._Para1DataList[i].sShowPUnit;
                myDataStruct.sShowSName = this._Para1DataList[i].sShowSName;
                myDataStruct.sShowSUnit = this._Para1DataList[i].sShowSUnit;                
                myDataStruct.iSStatus = this._Para1DataList[i].iSStatus;
                
                // Every reading widens the range, whether or not it is placed below.
                if (myDataStruct.PValue > Y1Max)
                {
                    Y1Max = myDataStruct.PValue;
                }
                if (myDataStruct.PValue < Y1Min)
                {
                    Y1Min = myDataStruct.PValue;
                }

                //decide count
                for (idx = 0; idx < XValues.Length; idx++)
                {
                    // Exact string comparison, so a date whose format differs from the label is
                    // treated as not found.
                    if (myDataStruct.mDate == XValues[idx])
                    {
                        break;
                    }
                }
                // A date not found leaves idx at XValues.Length, and the last label has no slots,
                // so such readings are not placed. Neither are readings with a PSlot other than
                // 0, 1 or 2, but both have already moved Y1Max and Y1Min.
                if (idx >= days)
                {
                    continue;
                }
                // The target slot is the day's block start plus the readings already placed there.
                // Example: with 3 slots per day, the second reading on day 2 goes to 3*2+1=7. A
                // day is expected to hold no more readings than EachDateRecCount.
                if (myDataStruct.PSlot == 0)
                {
                    YValues_Gen[EachDateRecCount * idx + XCount_Gen[idx]].hasValue = true;
                    YValues_Gen[EachDateRecCount * idx + XCount_Gen[idx]].mDate = myDataStruct.mDate;
                    YValues_Gen[EachDateRecCount * idx + XCount_Gen[idx]].mTime = myDataStruct.mTime;
                    YValues_Gen[EachDateRecCount * idx + XCount_Gen[idx]].PValue = myDataStruct.PValue;
                    YValues_Gen[EachDateRecCount * idx + XCount_Gen[idx]].SValue = myDataStruct.SValue;
                    YValues_Gen[EachDateRecCount * idx + XCount_Gen[idx]].PSlot = myDataStruct.PSlot;
                    YValues_Gen[EachDateRecCount * idx + XCount_Gen[idx]].sShowPName = myDataStruct.sShowPName;
                    YValues_Gen[EachDateRecCount * idx + XCount_Gen[idx]].sShowPUnit = myDataStruct.sShowPUnit;
                    YValues_Gen[EachDateRecCount * idx + XCount_Gen[idx]].sShowSName = myDataStruct.sShowSName;
                    YValues_Gen[EachDateRecCount * idx + XCount_Gen[idx]].sShowSUnit = myDataStruct.sShowSUnit;
                    YValues_Gen[EachDateRecCount * idx + XCount_Gen[idx]].iSStatus = myDataStruct.iSStatus;
                    XCount_Gen[idx]++;
                }
                else if (myDataStruct.PSlot == 1)
                {
                    YValues_AC[EachDateRecCount * idx + XCount_AC[idx]].hasValue = true;
                    YValues_AC[EachDateRecCount * idx + XCount_AC[idx]].mDate = myDataStruct.mDate;
                    YValues_AC[EachDateRecCount * idx + XCount_AC[idx]].mTime = myDataStruct.mTime;
                    YValues_AC[EachDateRecCount * idx + XCount_AC[idx]].PValue = myDataStruct.PValue;
                    YValues_AC[EachDateRecCount * idx + XCount_AC[idx]].SValue = myDataStruct.SValue;
                    YValues_AC[EachDateRecCount * idx + XCount_AC[idx]].PSlot = myDataStruct.PSlot;
                    YValues_AC[EachDateRecCount * idx + XCount_AC[idx]].sShowPName = myDataStruct.sShowPName;
                    YValues_AC[EachDateRecCount * idx + XCount_AC[idx]].sShowPUnit = myDataStruct.sShowPUnit;
                    YValues_AC[EachDateRecCount * idx + XCount_AC[idx]].sShowSName = myDataStruct.sShowSName;
                    YValues_AC[EachDateRecCount * idx + XCount_AC[idx]].sShowSUnit = myDataStruct.sShowSUnit;
                    YValues_AC[EachDateRecCount * idx + XCount_AC[idx]].iSStatus = myDataStruct.iSStatus;
                    XCount_AC[idx]++;
                }
                else if (myDataStruct.PSlot == 2)
                {
                    YValues_PC[EachDateRecCount * idx + XCount_PC[idx]].hasValue = true;
                    YValues_PC[EachDateRecCount * idx + XCount_PC[idx]].mDate = myDataStruct.mDate;
                    YValues_PC[EachDateRecCount * idx + XCount_PC[idx]].mTime = myDataStruct.mTime;
                    YValues_PC[EachDateRecCount * idx + XCount_PC[idx]].PValue = myDataStruct.PValue;
                    YValues_PC[EachDateRecCount * idx + XCount_PC[idx]].SValue = myDataStruct.SValue;
                    YValues_PC[EachDateRecCount * idx + XCount_PC[idx]].PSlot = myDataStruct.PSlot;
                    YValues_PC[EachDateRecCount * idx + XCount_PC[idx]].sShowPName = myDataStruct.sShowPName;
                    YValues_PC[EachDateRecCount * idx + XCount_PC[idx]].sShowPUnit = myDataStruct.sShowPUnit;
                    YValues_PC[EachDateRecCount * idx + XCount_PC[idx]].sShowSName = myDataStruct.sShowSName;
                    YValues_PC[EachDateRecCount * idx + XCount_PC[idx]].sShowSUnit = myDataStruct.sShowSUnit;
                    YValues_PC[EachDateRecCount * idx + XCount_PC[idx]].iSStatus = myDataStruct.iSStatus;
                    XCount_PC[idx]++;
                }

            }
            // Each slot array is interpolated on its own, and its first and last reading indexes
            // are stored under the slot number.
            Link_point2point(ref YValues_Gen, 0);            
            Link_point2point(ref YValues_AC, 1);           
            Link_point2point(ref YValues_PC, 2);

        }

        /// <summary>
        /// Fills the slots between two consecutive real readings by straight-line interpolation,
        /// leaving hasValue false on the filled slots. Slots before the first reading and after the
        /// last keep NaN.
        /// </summary>
        private void Link_point2point(ref MPDataStruct[] YValues, int index)
        {
            bool bNextFind = false;
            // The loop stops one short of the end because the last slot has nothing after it to
            // link to.
            for (int i = 0; i < YValues.Length - 1; i++)
            {
                if (YValues[i].hasValue)
                {
                    bNextFind = false;
                    int j = i + 1;
                    for (; j < YValues.Length; j++)
                    {
                        if (YValues[j].hasValue)
                        {
                            bNextFind = true;
                            break;
                        }
                    }
                    if (bNextFind)
                    {
                        // Even step per slot between the readings. Example: 120 at slot 2 and 126
                        // at slot 5 give a step of 2, so slots 3 and 4 become 122 and 124.
                        float fUnitSpeed = (YValues[j].PValue - YValues[i].PValue) / (j - i);
                        for (int k = i + 1; k < j; k++)
                        {
                            YValues[k].PValue = YValues[k - 1].PValue + fUnitSpeed;
                        }
                    }
                    // Jumps to the next real reading; when none is found, j equals the length and
                    // the outer loop ends.
                    i = j - 1;
                }
            }

            // When an array holds no reading, these loops leave its entry unchanged.
            for (int i = 0; i < axisYCount; i++)
            {
                if (YValues[i].hasValue)
                {
                    this._FirstLastList[index].firstIdx = i;
                    break;
                }
            }
            for (int i = axisYCount - 1; i >= 0; i--)
            {
                if (YValues[i].hasValue)
                {
                    this._FirstLastList[index].lastIdx = i;
                    break;
                }
            }
        }

        /// <summary>
        /// Creates the three line series that carry the data and three point series that serve only
        /// as legend entries, all sharing the primary Y axis.
        /// </summary>
        private void setSeries()
        {
            Chart1.Series.Clear();
            SlotPara1_All = new Series("Para1_All");
            Chart1.Series.Add(SlotPara1_All);
            SlotPara2_All = new Series("Para2_All");
            Chart1.Series.Add(SlotPara2_All);
            SlotPara3_All = new Series("Para3_All");
            Chart1.Series.Add(SlotPara3_All);

            for (int i = 0; i < Chart1.Series.Count; i++)
            {
                switch (Chart1.Series[i].Name)
                {
                    case "Para1_All":
                        Chart1.Series[i].YAxisType = AxisType.Primary; // y1 axis
                        Chart1.Series[i].MarkerColor = DataDefine.COLOR_P1ALL;
                        Chart1.Series[i].Color = DataDefine.COLOR_P1ALL;
                        Chart1.Series[i].MarkerStyle = DataDefine.MarkerStyle_1;
                        break;
                    case "Para2_All":
                        Chart1.Series[i].YAxisType = AxisType.Primary;    // y1 axis
                        Chart1.Series[i].MarkerColor = DataDefine.COLOR_P2ALL;
                        Chart1.Series[i].Color = DataDefine.COLOR_P2ALL;
                        Chart1.Series[i].MarkerStyle = DataDefine.MarkerStyle_2;
                        break;
                    case "Para3_All":
                        Chart1.Series[i].YAxisType = AxisType.Primary;    // y1 axis
                        Chart1.Series[i].MarkerColor = DataDefine.COLOR_P3ALL;
                        Chart1.Series[i].Color = DataDefine.COLOR_P3ALL;
                        Chart1.Series[i].MarkerStyle = DataDefine.MarkerStyle_3;
                        break;
                }
                // All three line series share the same type, line width and marker size;
                // showSeries overrides width and marker size point by point.
                Chart1.Series[i].ChartType = SeriesChartType.Line;
                Chart1.Series[i].BorderWidth = 1;
                Chart1.Series[i].MarkerSize = 10;
            }

            //set other series Properties
            Chart1.Series.Add("Sys");
            Chart1.Series.Add("Dia");
            Chart1.Series.Add("HR");
            // These point series receive no points; they supply legend entries whose marker and
            // colour match the line of the same slot.
            Chart1.Series["Sys"].ChartType = SeriesChartType.Point;
            Chart1.Series["Sys"].MarkerStyle = DataDefine.MarkerStyle_1;
            Chart1.Series["Sys"].MarkerSize = 10;
            Chart1.Series["Sys"].MarkerColor = DataDefine.COLOR_P1ALL;
            // _SlotName must hold at least three names before ExeQuery, because chartInit reaches
            // this code.
            Chart1.Series["Sys"].LegendText = this._SlotName[0];
            Chart1.Series["Dia"].ChartType = SeriesChartType.Point;
            Chart1.Series["Dia"].MarkerStyle = DataDefine.MarkerStyle_2;
            Chart1.Series["Dia"].MarkerSize = 10;
            Chart1.Series["Dia"].MarkerColor = DataDefine.COLOR_P2ALL;
            Chart1.Series["Dia"].LegendText = this._SlotName[1];
            Chart1.Series["HR"].ChartType = SeriesChartType.Point;
            Chart1.Series["HR"].MarkerStyle = DataDefine.MarkerStyle_3;
            Chart1.Series["HR"].MarkerSize = 10;
            Chart1.Series["HR"].MarkerColor = DataDefine.COLOR_P3ALL;
            Chart1.Series["HR"].LegendText = this._SlotName[2];
        }

        /// <summary>
        /// Renders the chart as it currently stands into memory and returns the PNG bytes, so it
        /// belongs after showChart.
        /// </summary>
        public byte[] getImage()
        {
            MemoryStream ms = new MemoryStream();
            Chart1.SaveImage(ms, ChartImageFormat.Png);
            return ms.ToArray();
        }
        /// <summary>
        /// Index 0 labels iSStatus 1 and index 1 labels iSStatus 2 in the point tooltips.
        /// </summary>
        public void setHiLoName(string[] HiLoName)
        {
            this._HiLoName = HiLoName;
        }
        /// <summary>
        /// Indexes 0 to 2 name the three slots in the legend entries.
        /// </summary>
        public void setSlotName(string[] SlotName)
        {
            this._SlotName = SlotName;
        }
        /// <summary>
        /// Read only by showChart, so it may be changed before any showChart call without a new
        /// query.
        /// </summary>
        public void setSlotisAll(int bSlotisAll)
        {
            // 0: Sys, 1: Dia, 2: HR, 99: All        
            this._bSlotisAll = bSlotisAll;
        }
    }
}
