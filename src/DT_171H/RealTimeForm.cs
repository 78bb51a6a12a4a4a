/*
 * Shows two-channel temperature records in a grid and a ZedGraph chart. The rows come either from
 * arrays pushed in through downData or from a binary meter file read from disk. Each row goes
 * through showDataThread, which replaces out-of-range readings with "OL" and appends the row to
 * dataGridView2 and dataList. It then passes the row to showGraphThread, which relabels the chart
 * for a marker row ("ssd", "hsd", "kew") or plots a point into tempList2/humList2. Opening a file
 * deserializes a row list, then a background thread feeds it row by row while a modal progress
 * dialog runs; cancelling sets a flag the loop polls. Saving writes dataList as a serialized meter
 * file, or the grid contents as CSV.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Threading;
using System.IO;
using System.Windows.Forms;
using System.Runtime.Serialization;
using System.Runtime.Serialization.Formatters.Binary;
using System.Management;

using System.Drawing.Drawing2D;
using System.Drawing;

using ZedGraph;

using ZalvoTo.Protocal;
using DT_171H.Chart;

namespace DT_171H
{
    public class RealTimeForm : Form
    {
        #region variables       

        /// <summary>
        /// Set by showGraphThread from the marker row id: 0 for "ssd", 1 for "hsd", 2 for "kew".
        /// graph2_method1 reads it to pick axis and column labels while isfirstOpen is set.
        /// </summary>
        public int showDataState = 0;
        /// <summary>
        /// Progress dialog for the current file load. It is replaced on every open, and both
        /// OpenData's worker and showUIProcess_open reach it through this field.
        /// </summary>
        downProcessForm downprocess;
        /// <summary>
        /// Write-only command. 0 opens a meter file, and any exception from the load is reported as
        /// a format error. 1 exports the grid if it has at least one row. Other values do nothing.
        /// </summary>
        public int OpenOrSave
        {
            set
            {
                if (value == 0)
                {
                    try
                    {
                        OpenExcelData();
                    }
                    catch (Exception)
                    {

                        MessageBox.Show("Files format error!");
                    }
                }
                else if (value == 1)
                {
                    // An empty grid stops here with a message, before any save dialog is shown.
                    if (this.dataGridView2.RowCount < 1)
                    {
                        MessageBox.Show("Data is not saved!");
                    }
                    else
                    {
                        dataGridViewSaveToCSV(this.dataGridView2);
                    }

                           
                }
            }
        }
        /// <summary>
        /// Set to 1 by OpenExcelData once a file has deserialized; this form never resets it.
        /// </summary>
        public int isFileOpen = 0;
        public bool isRealDataSava = false;
        public bool isFileSave = true;//EXCEL file is legitimately saved
        public bool isDownloadFileSave = false;//Save downloaded data     
        public string autoSaveName = "Sample_Rate";
        public bool isfirstRecode = true;
        public int stateCorF = 0;//state of C or F
        /// <summary>
        /// OpenExcelData sets this to 3 when rows come from a file.
        /// </summary>
        public int workMode = 1; //1--continue else ++
        public int dataID = 0;
      
        /// <summary>
        /// Cleared by the Clear menu item together with the other record buffers.
        /// </summary>
        public List<string[]> listC = new List<string[]>();

        public int realShowStatus = 1;
        public int showStatus = 1;//0--0  1--1
        /// <summary>
        /// While true, the next graph2_method1 call applies header labels chosen from
        /// isDownloadData, showStatus or temp_sort, then clears this flag. OpenExcelData clears it
        /// first, so file loads take their labels from isfirstOpen instead.
        /// </summary>
        public bool isFirstLoadData = true;
        /// <summary>
        /// Chooses the branch in showDataThread. True handles rows as downloaded data under
        /// lockRect1. False handles them as a stream, where marker rows carry their own id.
        /// graph2_method1 sets it to false in its first labelled pass, so later rows take the
        /// stream branch.
        /// </summary>
        public bool isDownloadData = true;

        /// <summary>
        /// While true, every downloaded row is preceded in dataList by a marker row chosen from
        /// temp_sort. Nothing in this form clears it.
        /// </summary>
        public bool isfirstDownload = false;//denote the data first download 

        /// <summary>
        /// Serializes the download branch of showDataThread; the stream branch runs without taking
        /// it.
        /// </summary>
        private object lockRect1 = new object();
        /// <summary>
        /// Ordered record of every row handled, including marker rows. ReUpdateGraphe replays it
        /// onto the chart and the meter-file save writes it out.
        /// </summary>
        public List<string[]> dataList = new List<string[]>();
        public List<string[]> dataList_realtime = new List<string[]>();

        private int recordNum = 0;


        /// <summary>
        /// Points for the record chart: T1 in tempList2 and T2 in humList2. The x value is the row
        /// time as an XDate, and "OL" readings are stored as a fixed low value chosen by temp_sort.
        /// </summary>
        public PointPairList tempList2= new PointPairList();
        public PointPairList humList2 = new PointPairList();      
        public PointPairList temp2List2 = new PointPairList();
        /// <summary>
        /// Series drawn by graph_method2's curves; the Clear menu item empties them.
        /// </summary>
        public PointPairList tempList1 = new PointPairList();
        public PointPairList humList1 = new PointPairList();
        public PointPairList temp2List1 = new PointPairList();
        /// <summary>
        /// Makes the tab handler set userControl_Chart2.isChecked only the first time tab index 1
        /// is selected.
        /// </summary>
        private bool isFirstSelectIndex = true;  
        /// <summary>
        /// Set by OpenExcelData. While true, the stream branch of showDataThread records marker
        /// rows in dataList, and graph2_method1 labels the chart from showDataState and then clears
        /// it.
        /// </summary>
        public bool isfirstOpen = false;//denote to open history file

        /// <summary>
        /// Raised by the progress dialog's cancel event. OpenData checks it before each row and
        /// stops when it is set.
        /// </summary>
        private bool isStopOpen = false;


        /// <summary>
        /// Mirrors the selected tab of tabControl_show; the file loaders set it to 1 before feeding
        /// rows.
        /// </summary>
        public int ItemSortIndex
        {
            get
            {
                return this.tabControl_show.SelectedIndex;
            }
            set
            {
                this.tabControl_show.SelectedIndex = value;
            }
        }
    
        private System.ComponentModel.IContainer components = null;
        #endregion
        #region Constructors

        public RealTimeForm()
        {
            InitializeComponent();
           
         

           
        }
        #endregion


        public string getHexString
        {
            get
            {
                return "";
            }
            set
            {
            }
        }

        /// <summary>
        /// Entry point for one incoming row, handled by showDataThread on the caller's thread. The
        /// layout is: index 0 holds an id ("1" for the first data row, a marker name, or another
        /// number), 1 holds T1, 2 holds T2, and 3 holds the time as "MM/dd/yyyy HH:mm:ss".
        /// </summary>
        public string[] downData
        {
            set
            {           
               showDataThread(value);
            }
        }
        /// <summary>
        /// Empties the record series, removes every curve and graph object from chart 2, and
        /// redraws. Loaders call it before reading a file so that curves from a previous load do
        /// not remain. Any exception is swallowed.
        /// </summary>
        public void resetDownload()
        {
            try
            {
                
                this.tempList2.Clear();
                this.humList2.Clear();
                this.temp2List2.Clear();
       
                userControl_Chart2.zedGraphControl_chart.GraphPane.CurveList.Clear();
                userControl_Chart2.zedGraphControl_chart.GraphPane.GraphObjList.Clear();
                this.userControl_Chart2.zedGraphControl_chart.AxisChange();
                this.userControl_Chart2.zedGraphControl_chart.Refresh();
            }
            catch { }
        }

        /// <summary>
        /// Rebuilds chart 2 from dataList. It clears the series and curves, replays each stored row
        /// through showGraphThread, and rescales once at the end. The grid is left as it is.
        /// </summary>
        public void ReUpdateGraphe()
        {
         
            try
            {
                this.tempList2.Clear();
                this.humList2.Clear();
                this.temp2List2.Clear();

                userControl_Chart2.zedGraphControl_chart.GraphPane.CurveList.Clear();
                userControl_Chart2.zedGraphControl_chart.GraphPane.GraphObjList.Clear();
                this.userControl_Chart2.zedGraphControl_chart.AxisChange();
                this.userControl_Chart2.zedGraphControl_chart.Refresh();
            }
            catch { }


            // Replay goes through showGraphThread only, so rows are neither re-added to dataList
            // nor run through the "OL" substitution again; stored rows already carry "OL".
            for (int i = 0; i < this.dataList.Count; i++)
            {              
                showGraphThread(this.dataList[i]);
                
            }
            this.userControl_Chart2.zedGraphControl_chart.AxisChange();
            this.userControl_Chart2.zedGraphControl_chart.Refresh();
         
        }
   

        /// <summary>
        /// Handles one row. It replaces out-of-range readings with "OL" in place, adds the row to
        /// the grid and dataList, then plots it. Example with temp_sort 1: {"5", "3632", "71.2",
        /// time} becomes {"5", "OL", "71.2", time}. Because the array itself is changed, the
        /// caller's array and the dataList entry both hold "OL".
        /// </summary>
        private void showDataThread(string[] value)
        {
          
            if (isDownloadData)
            {
                lock (lockRect1)
                {
               
                    if (isfirstDownload)
                    {
                        // Any temp_sort other than 0, 1 or 2 adds no marker row.
                        switch (DT852.Properties.Settings.Default.temp_sort)
                        {
                            case 0:
                                dataList.Add(new string[] { "ssd" });
                                break;
                            case 1:
                                dataList.Add(new string[] { "hsd" });
                                break;
                            case 2:
                                dataList.Add(new string[] { "kew" });
                                break;
                        }
                    }
                    // A row with fewer than three elements throws here and the exception is
                    // swallowed. That row is missing from the grid, but the dataList.Add below
                    // still runs.
                    try
                    {
                        //show the data in dataGridView
                        string t1 = value[1];
                        string t2 = value[2];
                        //Processing overrange
                        switch (DT852.Properties.Settings.Default.temp_sort)
                        {
                            case 0:             
                                if ((t1 == "-300.0") || (t1 == "2000"))
                                {
                                    value[1] = "OL";
                                }
                                if ((t2 == "-300.0") || (t2 == "2000"))
                                {
                                    value[2] = "OL";
                                }
                                break;
                            case 1:
                                if ((t1 == "-508.0") || (t1 == "3632"))
                                {
                                    value[1] = "OL";
                                }
                                if ((t2 == "-508.0") || (t2 == "3632"))
                                {
                                    value[2] = "OL";
                                }
                                break;
                            case 2:
                                if ((t1 == "-26.85") || (t1 == "2273.15"))
                                {
                                    value[1] = "OL";
                                }
                                if ((t2 == "-26.85") || (t2 == "2273.15"))
                                {
                                    value[2] = "OL";
                                }
                                break;
                        }
                        // Array elements fill cells in column order: Number, T1, T2, Time.
                        this.dataGridView2.Rows.Add(value);
                    }
                    catch { }



                
                    dataList.Add(value);
                }
            }
            else
            {
                //get the stream data
                string id = value[0];
                // During a file open, marker ids are recorded here as a fresh one-element row, in
                // addition to the unconditional add of the row itself below.
                if (isfirstOpen)
                {
                    if (id == "hsd")
                    {
                        
                        dataList.Add(new string[] { "hsd" });
                    }
                    else if (id == "ssd")
                    {                      
                        dataList.Add(new string[] { "ssd" });
                    }
                    else if (id == "kew")
                    {                      
                        dataList.Add(new string[] { "kew" });
                    }
                }
                try
                {                
                    // Marker rows skip the overrange check and the grid; only data rows get a grid
                    // line.
                    if (id == "ssd" || id == "hsd" || id == "kew")
                    {
                        
                    }
                    else
                    {
                        string t1 = value[1];
                        string t2 = value[2];
                        //Processing overrange
                        switch (DT852.Properties.Settings.Default.temp_sort)
                        {
                            case 0:
                                if ((t1 == "-300.0") || (t1 == "2000"))
                                {
                                    value[1] = "OL";
                                }
                                if ((t2 == "-300.0") || (t2 == "2000"))
                                {
                                    value[2] = "OL";
                                }
                                break;
                            case 1:
                                if ((t1 == "-508.0") || (t1 == "3632"))
                                {
                                    value[1] = "OL";
                                }
                                if ((t2 == "-508.0") || (t2 == "3632"))
                                {
                                    value[2] = "OL";
                                }
                                break;
                            case 2:
                                if ((t1 == "-26.85") || (t1 == "2273.15"))
                                {
                                    value[1] = "OL";
                                }
                                if ((t2 == "-26.85") || (t2 == "2273.15"))
                                {
                                    value[2] = "OL";
                                }
                                break;
                        }
                        this.dataGridView2.Rows.Add(value);
                    }
                }
                catch { }

                dataList.Add(value);
            }
            // Plotting runs for both branches and outside the lock, so the chart can be updated
            // concurrently with another download row being stored.
            showGraphThread(value);
		}

        /// <summary>
        /// Routes a row to the chart. A marker id sets showDataState and relabels through
        /// graph2_method1. Id "1" sets up the pane and adds curves through graph2. Any other id
        /// appends a point through UpdateGraph2.
        /// </summary>
        private void showGraphThread(string[] value)
        {
            string id = value[0];
            if (id == "hsd")
            {
                showDataState = 1;
                graph2_method1(userControl_Chart2);
         	}
            else if (id == "ssd")
            {
                showDataState = 0;
                graph2_method1(userControl_Chart2);
        	}
            else if (id == "kew")
            {
                showDataState = 2;
                graph2_method1(userControl_Chart2);
            }
            else
            {
                // The "OL" test picks between identical calls; the value plotted for "OL" is
                // chosen inside graph2 or UpdateGraph2.
                if (value[0] == "1")
                {
                    if (value[1] == "OL")
                    {
                        graph2(userControl_Chart2, value[1], value[2], value[3]);
                    }
                    else
                    {
                        graph2(userControl_Chart2, value[1], value[2], value[3]);
                    }
                }
                else
                {
                    if (value[1] == "OL")
                    {
                        UpdateGraph2(userControl_Chart2, value[1], value[2], value[3]);
                    }
                    else
                    {
                        UpdateGraph2(userControl_Chart2, value[1], value[2], value[3]);
                    }
                }

            }
        }


        /// <summary>
        /// With cross-thread checks off, worker threads can touch controls directly without
        /// InvalidOperationException; the methods below still marshal with BeginInvoke where
        /// InvokeRequired.
        /// </summary>
        private void RealTimeForm_Load(object sender, EventArgs e)
        {
            CheckForIllegalCrossThreadCalls = false;
            WindowState = FormWindowState.Maximized;
            
            userControl_Chart2.isChecked = true;
           
        }

        /// <summary>
        /// Sets the x-axis title, parses the time and the three readings, then rescales and
        /// redraws. The parsed values stay local. temp and hum are parsed outside any try, so a
        /// non-numeric or "OL" value there throws to the caller; only temp2 maps "OL" to -300.
        /// </summary>
        private void UpdateGraph1(UserControl_Chart userChart, string temp, string hum, string temp2, string datetime, string wb_str, string db_str)
        {
            double date;

            try
            {
                // BeginInvoke queues the change on the UI thread and returns at once, so the title
                // may be set after the rest of this method has run.
                if (userChart.InvokeRequired)
                {
                    userChart.BeginInvoke(new MethodInvoker(delegate
                    {
                        userChart.zedGraphControl_chart.GraphPane.XAxis.Title.Text = "Time";
                    }));
                }
                else
                {
                    userChart.zedGraphControl_chart.GraphPane.XAxis.Title.Text = "Time";
                }
            }
            catch
            {

            }
            
            try
            {
                // "/" in the format is the culture's date separator, so in a culture that uses
                // another separator this parse fails and the fallback below is used. If the
                // fallback also fails, its exception propagates.
                DateTime origin = DateTime.ParseExact(datetime, "MM/dd/yyyy HH:mm:ss", System.Globalization.CultureInfo.CurrentCulture);
                date = new XDate(origin);
            }
            catch
            {
                System.Globalization.DateTimeFormatInfo usDtfi = new System.Globalization.DateTimeFormatInfo();
                usDtfi.ShortDatePattern = "MM/dd/yyyy HH:mm:ss";
                DateTime origintime = Convert.ToDateTime(datetime, usDtfi);
                date = new XDate(origintime);

            }
            double temp1Y = double.Parse(temp);

            double humY = double.Parse(hum);

            double temp2Y;

            if (temp2 == "OL")
            {
                temp2Y = -300;
            }
            else
            {
                temp2Y = double.Parse(temp2);
            }
          

            try
            {
                if (userChart.InvokeRequired)
                {
                    userChart.BeginInvoke(new MethodInvoker(delegate
                    {
                        userChart.zedGraphControl_chart.AxisChange();
                        userChart.zedGraphControl_chart.Refresh();
                    }));
                }
                else
                {
                    userChart.zedGraphControl_chart.AxisChange();
                    userChart.zedGraphControl_chart.Refresh();
                }
            }
            catch
            {

            }
          
        }


        /// <summary>
        /// Appends one point to each record series. The chart is rescaled and redrawn only when
        /// tempList2 holds exactly 100 points, so rows 2 to 99 are added without a redraw and later
        /// points wait for UpdateGraphUI2. Example: the 100th row triggers AxisChange and Refresh,
        /// and the 101st does not.
        /// </summary>
        private void UpdateGraph2(UserControl_Chart userChart, string t1, string t2, string datetime)
        {
            try
            {              
                // The posted delegate is empty; any exception from queuing it is shown in a
                // message box.
                if (userChart.InvokeRequired)
                {
                    userChart.BeginInvoke(new MethodInvoker(delegate
                    {

                    }));
         
                }
                else
                {
                   
                }

            }
            catch(Exception ee){

                  MessageBox.Show(ee.ToString());
            }
            
            double date;
           

            try
            {
                DateTime origin = DateTime.ParseExact(datetime, "MM/dd/yyyy HH:mm:ss", System.Globalization.CultureInfo.CurrentCulture);
                date = new XDate(origin);
            }
            catch
            {
                System.Globalization.DateTimeFormatInfo usDtfi = new System.Globalization.DateTimeFormatInfo();
                usDtfi.ShortDatePattern = "MM/dd/yyyy HH:mm:ss";
                DateTime origintime = Convert.ToDateTime(datetime, usDtfi);
                date = new XDate(origintime);

            }
             // "OL" is stored as -508 for temp_sort 1 and -300 for any other value. These match
             // the low out-of-range strings checked for sorts 1 and 0 in showDataThread.
             if (1 == DT852.Properties.Settings.Default.temp_sort)
            {
                if (t1 == "OL")
                {
                    tempList2.Add(date, -508);
                }
                else
                {
                    tempList2.Add(date, Convert.ToDouble(t1));
                }
                if (t2 == "OL")
                {
                    humList2.Add(date, -508);
                }
                else
                {
                    humList2.Add(date, Convert.ToDouble(t2));
                }

               
            }
            else 
            {
                if (t1 == "OL")
                {

                    tempList2.Add(date, -300);
                }
                else
                {
                    tempList2.Add(date, Convert.ToDouble(t1));
                }
                if (t2 == "OL")
                {
                    humList2.Add(date, -300);
                }
                else
                {
                    humList2.Add(date, Convert.ToDouble(t2));
                }
            }
         
            if (tempList2.Count != 100)
            {
            }
            else
            {
                try
                {
                    if (userChart.InvokeRequired)
                    {
                        userChart.BeginInvoke(new MethodInvoker(delegate
                        {
                            userChart.zedGraphControl_chart.AxisChange();
                            userChart.zedGraphControl_chart.Refresh();
                        }));
                    }
                    else
                    {
                        userChart.zedGraphControl_chart.AxisChange();
                        userChart.zedGraphControl_chart.Refresh();
                    }
                }
                catch
                {

                }
            
            }
        }

        /// <summary>
        /// Public rescale and redraw of chart 2. It does nothing until the control has a window
        /// handle, which BeginInvoke needs. OpenData calls it on cancel, and showUIProcess_open
        /// calls it at the last row.
        /// </summary>
        public void UpdateGraphUI2()
        {
           
            try
            {
                // This unbraced if guards the whole if/else below it.
                if(userControl_Chart2.IsHandleCreated)
                if (userControl_Chart2.InvokeRequired)
                {
                    userControl_Chart2.BeginInvoke(new MethodInvoker(delegate
                    {
                        userControl_Chart2.zedGraphControl_chart.AxisChange();
                        userControl_Chart2.zedGraphControl_chart.Refresh();
                    }));
                }
                else
                {
                    userControl_Chart2.zedGraphControl_chart.AxisChange();
                    userControl_Chart2.zedGraphControl_chart.Refresh();
                }
            }
            catch { }
        }

        private void RealTimeForm_FormClosing(object sender, FormClosingEventArgs e)
        {

          
        }

      
        #region  graph for realtime

        /// <summary>
        /// Sets up the pane, then adds the T1/T2 curves over tempList1/humList1. Each step is
        /// marshaled to the UI thread when needed. The two BeginInvoke calls are queued in order,
        /// so setup runs before the curves are added.
        /// </summary>
        private void graph1(UserControl_Chart userChart, string start_temp, string start_hum, string start_temp2, string time)
        {
            if (userChart.InvokeRequired)
            {
                userChart.BeginInvoke(new MethodInvoker(delegate
                {
                    graph1_method1(userChart);
                }));
            }
            else
            {
                graph1_method1(userChart);
            }

            if (userChart.InvokeRequired)
            {
                userChart.BeginInvoke(new MethodInvoker(delegate
                {
                    graph_method2(userChart);
                }));
            }
            else
            {
                graph_method2(userChart);
            }
        }

        /// <summary>
        /// Adds two new curves on every call: T1 on the left axis and T2 on Y2. Calling it again
        /// stacks more curves over the same lists. Points are drawn as a filled ellipse 0.3 units
        /// across, centred on the origin.
        /// </summary>
        private void graph_method2(UserControl_Chart userChart)
        {
            System.Console.WriteLine("----------graph_method2----------");
            GraphicsPath path = new GraphicsPath();
            path.AddEllipse(-0.15F, -0.15F, 0.3F, 0.3F);

            LineItem myCurve;
     
            myCurve = userChart.zedGraphControl_chart.GraphPane.AddCurve("T1", tempList1, Color.Green, SymbolType.Circle);           
            myCurve.Symbol.Fill = new Fill(Color.Green);           
            myCurve.Color = Color.Green;         
            myCurve.Symbol.Type = SymbolType.UserDefined;           ;//UserDefined  Default           
            myCurve.Symbol.UserSymbol = path;

            myCurve = userChart.zedGraphControl_chart.GraphPane.AddCurve("T2", humList1, Color.Blue, SymbolType.UserDefined);           
            myCurve.Symbol.Fill = new Fill(Color.Blue);          
            myCurve.Color = Color.Blue;  
            myCurve.Symbol.Type = SymbolType.UserDefined;//UserDefined  Default            
            myCurve.Symbol.UserSymbol = path;
  
            // myCurve now refers to the T2 curve, so only T2 is moved to the Y2 axis.
            myCurve.IsY2Axis = true;

            userChart.zedGraphControl_chart.GraphPane.XAxis.MajorGrid.IsVisible = true;           
            userChart.zedGraphControl_chart.GraphPane.Y2Axis.IsVisible = true;           
            userChart.zedGraphControl_chart.GraphPane.Fill.IsScaled = true;           
            userChart.zedGraphControl_chart.GraphPane.Chart.Fill = new Fill(Color.White, Color.White, 45f);

            userChart.zedGraphControl_chart.AxisChange();
            userChart.zedGraphControl_chart.Refresh();        
        }
        /// <summary>
        /// Resets zoom, titles the pane, and labels both Y axes by temp_sort. DateAsOrdinal spaces
        /// points evenly by their order and labels them with their dates, so time gaps between
        /// samples do not widen the plot.
        /// </summary>
        private void graph1_method1(UserControl_Chart userChart)
        {
       
            userChart.zedGraphControl_chart.ZoomOutAll(userChart.zedGraphControl_chart.GraphPane);
            userChart.zedGraphControl_chart.RestoreScale(userChart.zedGraphControl_chart.GraphPane);
            userChart.zedGraphControl_chart.GraphPane.Title.Text = "Datalogger Graph";
            userChart.zedGraphControl_chart.GraphPane.XAxis.Title.Text = "Time (s)";
            switch (DT852.Properties.Settings.Default.temp_sort)
            {
                case 0:
                    userChart.zedGraphControl_chart.GraphPane.YAxis.Title.Text = "Temperature T1(°F)";
                    userChart.zedGraphControl_chart.GraphPane.Y2Axis.Title.Text = "Temperature T2(°F)";
                    break;
                case 1:
                    userChart.zedGraphControl_chart.GraphPane.YAxis.Title.Text = "Temperature T1(°C)";
                    userChart.zedGraphControl_chart.GraphPane.Y2Axis.Title.Text = "Temperature T2(°C)";
                    break;
                case 2:
                    userChart.zedGraphControl_chart.GraphPane.YAxis.Title.Text = "Temperature T1(K)";
                    userChart.zedGraphControl_chart.GraphPane.Y2Axis.Title.Text = "Temperature T2(K)";
                    break;
            }

            userChart.zedGraphControl_chart.GraphPane.XAxis.Type = AxisType.DateAsOrdinal;
            userChart.zedGraphControl_chart.GraphPane.XAxis.Scale.MaxAuto = true;
            userChart.zedGraphControl_chart.GraphPane.XAxis.Scale.MinAuto = true;
            userChart.zedGraphControl_chart.GraphPane.XAxis.MajorGrid.IsVisible = true;
            userChart.zedGraphControl_chart.GraphPane.YAxis.MajorGrid.IsVisible = true;
      
            userChart.zedGraphControl_chart.IsShowVScrollBar = false;
        }


        #endregion

        #region  graph for record
        /// <summary>
        /// Sets up the record chart, appends the first point using the same "OL" rule as
        /// UpdateGraph2, then adds the curves. Called for a row whose id is "1".
        /// </summary>
        private void graph2(UserControl_Chart userChart, string t1, string t2, string time)
        {
            if (userChart.InvokeRequired)
            {
                userChart.BeginInvoke(new MethodInvoker(delegate
                {
                    graph2_method1(userChart);
                }));
            }
            else
            {
                graph2_method1(userChart);
            }

            double date;
            try
            {

                // A null time becomes "" so that it fails here. In the fallback,
                // Convert.ToDateTime(null) yields DateTime.MinValue, so the point still gets an x
                // value.
                DateTime origin = DateTime.ParseExact(time ?? "", "MM/dd/yyyy HH:mm:ss", System.Globalization.CultureInfo.CurrentCulture);
                date = new XDate(origin);
            }
            catch
            {
                System.Globalization.DateTimeFormatInfo usDtfi = new System.Globalization.DateTimeFormatInfo();
                usDtfi.ShortDatePattern = "MM/dd/yyyy HH:mm:ss";
                DateTime origintime = Convert.ToDateTime(time, usDtfi);
                date = new XDate(origintime);

            }

            if (1 == DT852.Properties.Settings.Default.temp_sort)
            {
              
                if (t1 == "OL")
                {

                    tempList2.Add(date, -508);
                }
                else
                {
                    tempList2.Add(date, Convert.ToDouble(t1));
                }
                if (t2 == "OL")
                {
                    humList2.Add(date, -508);
                }
                else
                {
                    humList2.Add(date, Convert.ToDouble(t2));
                }
            }
            else
            {
                if (t1 == "OL")
                {

                    tempList2.Add(date, -300);
                }
                else
                {
                    tempList2.Add(date, Convert.ToDouble(t1));
                }
                if (t2 == "OL")
                {
                    humList2.Add(date, -300);
                }
                else
                {
                    humList2.Add(date, Convert.ToDouble(t2));
                }

            }
       
            // Curves are added after the first point is appended. When all three steps run on the
            // UI thread, they happen in this order.
            if (userChart.InvokeRequired)
            {
                userChart.BeginInvoke(new MethodInvoker(delegate
                {
                    graph2_method2(userChart);
                }));
            }
            else
            {
                graph2_method2(userChart);
            }

        }

        /// <summary>
        /// Adds T1/T2 curves over tempList2 and humList2. Each call adds two more entries to
        /// CurveList; resetDownload removes them.
        /// </summary>
        private void graph2_method2(UserControl_Chart userChart)
        {       
            GraphicsPath path = new GraphicsPath();
            path.AddEllipse(-0.15F, -0.15F, 0.3F, 0.3F);
            //为图表添加曲线            
            LineItem myCurve;                   
            myCurve = userChart.zedGraphControl_chart.GraphPane.AddCurve("T1", tempList2, Color.Green, SymbolType.UserDefined);
            myCurve.Symbol.Fill = new Fill(Color.Green);          
            myCurve.Color = Color.Green;           
            myCurve.Symbol.Type = SymbolType.UserDefined ;//UserDefined  Default            
            myCurve.Symbol.UserSymbol = path;

            myCurve = userChart.zedGraphControl_chart.GraphPane.AddCurve("T2", humList2, Color.Blue, SymbolType.UserDefined);
            myCurve.Symbol.Fill = new Fill(Color.Blue);        
            myCurve.Color = Color.Blue;            
            myCurve.Symbol.Type = SymbolType.UserDefined ;//UserDefined  Default           
            myCurve.Symbol.UserSymbol = path;
            
            userChart.zedGraphControl_chart.GraphPane.XAxis.MajorGrid.IsVisible = true;          
            userChart.zedGraphControl_chart.GraphPane.Y2Axis.IsVisible = true;//Coordinate on the axis           
            myCurve.IsY2Axis = true;           
            userChart.zedGraphControl_chart.GraphPane.Fill.IsScaled = true;          
            userChart.zedGraphControl_chart.GraphPane.Chart.Fill = new Fill(Color.White, Color.White, 45f);
            userChart.zedGraphControl_chart.AxisChange();           
            userChart.zedGraphControl_chart.Refresh();
           
        }
        /// <summary>
        /// Resets zoom and sets labels. The isfirstOpen block applies labels from the file's marker
        /// row through showDataState: 0 gives °C, 1 gives °F, 2 gives K. It then clears the flag,
        /// so later marker rows in the same load leave the labels as they are.
        /// </summary>
        private void graph2_method1(UserControl_Chart userChart)
        {
            userChart.zedGraphControl_chart.ZoomOutAll(userChart.zedGraphControl_chart.GraphPane);
            userChart.zedGraphControl_chart.RestoreScale(userChart.zedGraphControl_chart.GraphPane);
            userChart.zedGraphControl_chart.GraphPane.Title.Text = "Datalogger Graph";
            if (isfirstOpen)
            {
      
                switch (showDataState)
                {

                    case 0:
                        userChart.zedGraphControl_chart.GraphPane.YAxis.Title.Text = "Temperature T1(°C)";
                        userChart.zedGraphControl_chart.GraphPane.Y2Axis.Title.Text = "Temperature T2(°C)";

                        // Columns are looked up by the names set in InitializeComponent. If a
                        // column is renamed, the indexer returns null and this line throws.
                        dataGridView2.Columns["Column2"].HeaderText = "T.1(C)";
                        dataGridView2.Columns["Column3"].HeaderText = "T.2(C)";
                        break;
                    case 1:
                        userChart.zedGraphControl_chart.GraphPane.YAxis.Title.Text = "Temperature T1(°F)";
                        userChart.zedGraphControl_chart.GraphPane.Y2Axis.Title.Text = "Temperature T2(°F)";

                        dataGridView2.Columns["Column2"].HeaderText = "T.1(F)";
                        dataGridView2.Columns["Column3"].HeaderText = "T.2(F)";
                        break;
                    case 2:
                        userChart.zedGraphControl_chart.GraphPane.YAxis.Title.Text = "Temperature T1(K)";
                        userChart.zedGraphControl_chart.GraphPane.Y2Axis.Title.Text = "Temperature T2(K)";

                        dataGridView2.Columns["Column2"].HeaderText = "T.1(K)";
                        dataGridView2.Columns["Column3"].HeaderText = "T.2(K)";
                        break;
                }
                isfirstOpen = false;

            }


            // Runs once per isFirstLoadData. Outside a download, showStatus 0 gives °F and
            // anything else gives °C. During a download, temp_sort picks the unit (0 °C, 1 °F, 2
            // K). Clearing isDownloadData here sends the following showDataThread calls to the
            // stream branch.
            if (isFirstLoadData)
            {
                if (!isDownloadData)
                {
                    if (showStatus == 0)
                    {
                        userChart.zedGraphControl_chart.GraphPane.YAxis.Title.Text = "Temperature T1(°F)";
                        userChart.zedGraphControl_chart.GraphPane.Y2Axis.Title.Text = "Temperature T2(°F)";

                        dataGridView2.Columns["Column2"].HeaderText = "T.1(F)";
                        dataGridView2.Columns["Column3"].HeaderText = "T.2(F)";
                    }
                    else
                    {
                        userChart.zedGraphControl_chart.GraphPane.YAxis.Title.Text = "Temperature T1(°C)";
                        userChart.zedGraphControl_chart.GraphPane.Y2Axis.Title.Text = "Temperature T2(°C)";

                        dataGridView2.Columns["Column2"].HeaderText = "T.1(C)";
                        dataGridView2.Columns["Column3"].HeaderText = "T.2(C)";
                    }
                }
                else
                {
                    switch (DT852.Properties.Settings.Default.temp_sort)
                    {
                        case 0:
                            userChart.zedGraphControl_chart.GraphPane.YAxis.Title.Text = "Temperature T1(°C)";
                            userChart.zedGraphControl_chart.GraphPane.Y2Axis.Title.Text = "Temperature T2(°C)";

                            dataGridView2.Columns["Column2"].HeaderText = "T.1(C)";
                            dataGridView2.Columns["Column3"].HeaderText = "T.2(C)";
                            break;
                        case 1:
                            userChart.zedGraphControl_chart.GraphPane.YAxis.Title.Text = "Temperature T1(°F)";
                            userChart.zedGraphControl_chart.GraphPane.Y2Axis.Title.Text = "Temperature T2(°F)";

                            dataGridView2.Columns["Column2"].HeaderText = "T.1(F)";
                            dataGridView2.Columns["Column3"].HeaderText = "T.2(F)";
                            break;
                        case 2:
                            userChart.zedGraphControl_chart.GraphPane.YAxis.Title.Text = "Temperature T1(K)";
                            userChart.zedGraphControl_chart.GraphPane.Y2Axis.Title.Text = "Temperature T2(K)";

                            dataGridView2.Columns["Column2"].HeaderText = "T.1(K)";
                            dataGridView2.Columns["Column3"].HeaderText = "T.2(K)";
                            break;
                    }
                }
                isDownloadData = false;
                isFirstLoadData = false;
            }

            // The x axis is set up on every call, including calls made for marker rows.
            userChart.zedGraphControl_chart.GraphPane.XAxis.Type = AxisType.DateAsOrdinal;
            userChart.zedGraphControl_chart.GraphPane.XAxis.Scale.MaxAuto = true;
            userChart.zedGraphControl_chart.GraphPane.XAxis.MajorGrid.IsVisible = true;
            userChart.zedGraphControl_chart.GraphPane.YAxis.MajorGrid.IsVisible = true;
        }
        #endregion
        #region DataGeidView for record

        /// <summary>
        /// protected internal so that other code in this assembly can read the record grid and
        /// chart directly.
        /// </summary>
        protected internal System.Windows.Forms.DataGridView dataGridView2;
        private System.Windows.Forms.ContextMenuStrip contextMenuStrip1;
        private System.Windows.Forms.ToolStripMenuItem clearToolStripMenuItem;
        private System.Windows.Forms.TabPage tabPage2;
        private System.Windows.Forms.SplitContainer splitContainer1;
        protected internal UserControl_Chart userControl_Chart2;      
        private System.Windows.Forms.TabControl tabControl_show;
        /// <summary>
        /// The column names Column2 and Column3 are used as string keys in graph2_method1 to
        /// rewrite the header text.
        /// </summary>
        private System.Windows.Forms.DataGridViewTextBoxColumn Column1;
        private System.Windows.Forms.DataGridViewTextBoxColumn Column2;
        private System.Windows.Forms.DataGridViewTextBoxColumn Column3;
        private System.Windows.Forms.DataGridViewTextBoxColumn Column5;
        #endregion

    

        /// <summary>
        /// Only the first selection of tab index 1 sets isChecked; isFirstSelectIndex blocks later
        /// ones.
        /// </summary>
        private void tabControl_show_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (1 == this.tabControl_show.SelectedIndex)
            {
                if (isFirstSelectIndex)
                {
                    userControl_Chart2.isChecked = true;
           
                    isFirstSelectIndex = false;
                }
            }
        }

        private void tabControl_show_TabIndexChanged(object sender, EventArgs e)
        {
            if (this.tabControl_show.SelectedIndex == 1)
            {

            }
        }

        /// <summary>
        /// After a Yes confirmation, empties the realtime series, dataList and listC, and resets
        /// the record counter. The grid rows and tempList2/humList2 are not touched by this
        /// handler.
        /// </summary>
        private void clearToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (DialogResult.Yes == MessageBox.Show("Do you deleted  the recode data?", "delete recode", MessageBoxButtons.YesNo, MessageBoxIcon.Question))
            {
                try
                {
                    this.humList1.Clear();
                    this.tempList1.Clear();

                    this.dataList_realtime.Clear();
                    this.dataList.Clear();
                    this.temp2List1.Clear();
                    this.listC.Clear();
                    this.isfirstRecode = true;
                    this.recordNum = 0;
                }
                catch { }
            }
        }


        #region Open FIle
        /// <summary>
        /// Resolves each type name from the stream together with its assembly name. Only
        /// List&lt;string[]&gt;, string[], string and ClassSerialize are allowed; any other type
        /// that reaches the binder throws SerializationException, and deserialization stops. A
        /// ClassSerialize member of another type would make loading fail unless it is listed here.
        /// </summary>
        private sealed class MeterFileBinder : SerializationBinder
        {
            public override Type BindToType(string assemblyName, string typeName)
            {
                Type type = Type.GetType(typeName + ", " + assemblyName);
                if (type != null && (type == typeof(List<string[]>) || type == typeof(string[]) || type == typeof(string)
                    || type == typeof(DT_171H.data.ClassSerialize)))
                {
                    return type;
                }
                throw new SerializationException("Unexpected type in meter file: " + typeName);
            }
        }

        /// <summary>
        /// Turns off the protocol's real-time mode and asks for a file. After an existence check,
        /// it deserializes the file and resets the grid, chart and flags for a file load. It then
        /// starts a background thread that feeds the rows and blocks in a modal progress dialog
        /// until that dialog is closed.
        /// </summary>
        private void OpenExcelData()
        {

            ZalvoTo.Protocal.dt8896aprotocal.IsReaTimeMode = false;


            OpenFileDialog open = new OpenFileDialog();
            open.Title = "Open Meter Files";
            open.Filter = "Meter Files(*.IMTR) | *.IMTR|ALL Files(*.*) | *.*";
            if (open.ShowDialog() == DialogResult.OK)
            {
                string filePath = open.FileName;
                if (!File.Exists(filePath))
                {
                    System.Windows.Forms.MessageBox.Show(string.Format("File {0} does not Exist", filePath));
                    return;
                }
               
                using (System.IO.FileStream sourceFile = new System.IO.FileStream(filePath, FileMode.Open))
                {
                    
                    BinaryFormatter binFmt = new BinaryFormatter();
                    binFmt.Binder = new MeterFileBinder();
                    // If the root object is not a ClassSerialize, the cast gives null and the next
                    // use of cdata throws. OpenOrSave reports that as a format error.
                    DT_171H.data.ClassSerialize cdata = (binFmt.Deserialize(sourceFile)) as DT_171H.data.ClassSerialize;
                    sourceFile.Close();

                    isFileOpen = 1;
                    List<string[]> mylist = cdata.DataContent;
                  

                    ItemSortIndex = 1;
                    this.dataList.Clear();
                    // isfirstOpen = true together with isFirstLoadData = false makes
                    // graph2_method1 take units from the file's marker row instead of the current
                    // settings.
                    this.isfirstOpen = true;
                    this.isFirstLoadData = false;
                    resetDownload();//clear chart
                    this.dataGridView2.Rows.Clear();
                    isStopOpen = false;
                    workMode = 3;//open file
                    downprocess = new downProcessForm();

                    downprocess.Owner = this;
                    downprocess.Text = "Opening...";
                    // The progress range is the row count; showUIProcess_open closes the dialog
                    // when the index reaches Maximum - 1.
                    downprocess.progressBar1.Maximum = mylist.Count;
                    downprocess.Cancel_Process_Event += new EventHandler(downprocess_Cancel_Process_Event);
                    ThreadStart threadOpen1 = new ThreadStart(delegate{
                        OpenData(mylist);
                         });
                    Thread tt1 = new Thread(threadOpen1);
                    tt1.IsBackground = true;
                    tt1.Start();

                    // ShowDialog keeps the UI thread pumping messages, so the worker's Invoke
                    // calls into the grid and chart still run while this call waits.
                    downprocess.ShowDialog();
                 
                }  
            }
           
        }
        /// <summary>
        /// Loads a meter file from a given path the same way, but without a file dialog. It does
        /// not set isFileOpen, isfirstOpen, isFirstLoadData, workMode or the protocol mode, so the
        /// labels follow whatever flags are already in place. Any exception is shown as a message.
        /// </summary>
        public void StartRunOpenFile(string meterFile)
        {
            try
            {
                using (System.IO.FileStream sourceFile = new System.IO.FileStream(meterFile, FileMode.Open))
                {

                    BinaryFormatter binFmt = new BinaryFormatter();
                    binFmt.Binder = new MeterFileBinder();
                    DT_171H.data.ClassSerialize cdata = (binFmt.Deserialize(sourceFile)) as DT_171H.data.ClassSerialize;
                    sourceFile.Close();

                    List<string[]> mylist = cdata.DataContent;


                    ItemSortIndex = 1;
                    this.dataList.Clear();
                    resetDownload();//clear chart
                    this.dataGridView2.Rows.Clear();
                    isStopOpen = false;
                    downprocess = new downProcessForm();

                    downprocess.Owner = this;
                    downprocess.Text = "Opening...";
                    downprocess.progressBar1.Maximum = mylist.Count;
                    downprocess.Cancel_Process_Event += new EventHandler(downprocess_Cancel_Process_Event);
                    ThreadStart threadOpen1 = new ThreadStart(delegate
                    {
                        OpenData(mylist);
                    });
                    Thread tt1 = new Thread(threadOpen1);
                    tt1.IsBackground = true;
                    tt1.Start();

                    downprocess.ShowDialog();

                }  
            }
            catch(Exception e)
            {
                 System.Windows.Forms.MessageBox.Show(e.Message);
            }
           
        }
        /// <summary>
        /// Runs on the worker thread. Each row is passed to showDataThread through Invoke, which
        /// waits for the UI thread, so rows are handled in file order and i is read before the loop
        /// moves on. Before each row it checks isStopOpen; on cancel it redraws the chart and
        /// returns.
        /// </summary>
        private void OpenData(List<string[]> mylist)
        {
            for (int i = 0; i < mylist.Count; i++)
            {           
                    if (isStopOpen)
                        {
                            UpdateGraphUI2();
                            return;
                        }
                    if (this.dataGridView2.InvokeRequired)
                    {                    
                        this.dataGridView2.Invoke((MethodInvoker)delegate
                        {
                            showDataThread(mylist[i]);
                        });
                    }
                    else
                    {
                        showDataThread(mylist[i]);
                    }

                 
                    // Each index starts its own background thread for the progress update. These
                    // can run out of order, so the bar may jump, and the dialog closes when the
                    // update for the last index arrives.
                    new  Thread(new ParameterizedThreadStart(showUIProcess_open)) { IsBackground = true }.Start(i);

            }                  
        }
        /// <summary>
        /// Moves the progress bar to the given index and, at index Maximum - 1, closes the dialog
        /// and redraws chart 2. Exceptions, such as those from updates that reach the dialog after
        /// it has closed, are swallowed.
        /// </summary>
        private void showUIProcess_open(object inum)
        {
            int iNum = (int)inum;
                try
                {
                    if (downprocess.InvokeRequired)
                {                 
                    downprocess.Invoke((MethodInvoker)delegate
                {
                    downprocess.processValue = iNum;

                    if (iNum == downprocess.progressBar1.Maximum - 1)
                    {
                        downprocess.Close();
                        UpdateGraphUI2();
                    }
                });
            }
            else
            {
                downprocess.processValue = iNum;

                if (iNum == downprocess.progressBar1.Maximum - 1)
                {
                    downprocess.Close();
                    UpdateGraphUI2();
                }


            }
            }
            catch { }

        }


        /// <summary>
        /// Only sets the flag; OpenData sees it before its next row.
        /// </summary>
        void downprocess_Cancel_Process_Event(object sender, EventArgs e)
        {
            isStopOpen = true;
        }
        #endregion
        #region  Save File
        /// <summary>
        /// Exports records in the format picked in the dialog. FilterIndex is 1-based, so 1 means
        /// the meter-file format and 2 means CSV. isDownloadFileSave is set as soon as the user
        /// confirms a path, before anything is written.
        /// </summary>
        private void dataGridViewSaveToCSV(DataGridView dataGridView)
        {

            if (dataGridView.Rows.Count == 0)
            {
                MessageBox.Show("No data available!", "Zalvoto", MessageBoxButtons.OK, MessageBoxIcon.Information);
                return;
            }

            System.Windows.Forms.SaveFileDialog saveDlg = new System.Windows.Forms.SaveFileDialog();
            saveDlg.Filter = "Meter Files(*.IMTR) | *.IMTR|CSV Files (*.CSV)|*.CSV";
            saveDlg.FilterIndex = 0;
            saveDlg.RestoreDirectory = true;
            saveDlg.FileName = null;
            saveDlg.Title = "Save path of the file to be exported";
            if (saveDlg.ShowDialog() == DialogResult.OK)
            {
                this.isDownloadFileSave = true;

                if (saveDlg.FilterIndex == 1)
                {
                    // Both tab branches take dataList. If it is null or empty, nothing is written
                    // and no message is shown.
                    List<string[]> templist = new List<string[]>();//Save as ZalvoTo file
                    if (this.tabControl_show.SelectedIndex == 0)
                    {
                        templist = this.dataList;
                    }
                    else
                    {
                        templist = this.dataList;
                    }
                    if (templist != null && templist.Count > 0)
                    {
                        this.isFileSave = true;
                        // The object from GetSingleton has its content, row count and short date
                        // overwritten on each save before it is serialized.
                        DT_171H.data.ClassSerialize cdata = DT_171H.data.ClassSerialize.GetSingleton();
                        cdata.DataContent = templist;
                        cdata.DataNum = templist.Count;
                        cdata.DataTime = DateTime.Now.ToShortDateString();
                        // FileMode.Create truncates an existing file, so its old contents are
                        // replaced.
                        using (System.IO.FileStream targetFile = new System.IO.FileStream(saveDlg.FileName, FileMode.Create))
                        {
                            BinaryFormatter binFmt = new BinaryFormatter();
                            binFmt.Serialize(targetFile, cdata);
                            targetFile.Close();
                        }
                    }
                }
                else
                {
                    System.IO.Stream myStream;
                    myStream = saveDlg.OpenFile();
                    // Encoding.UTF8 makes the writer emit a byte-order mark before the header
                    // line.
                    System.IO.StreamWriter sw = new StreamWriter(myStream, System.Text.Encoding.UTF8);
                    string str = "";
                    try
                    {
                        //Write columns
                        for (int j = 0; j < dataGridView.ColumnCount; j++)
                        {
                            if (j > 0)
                                str += ",";
                            str += dataGridView.Columns[j].HeaderText;
                        }
                        str.Remove(str.Length - 1);
                        sw.WriteLine(str);
                        str = "";
                        //Write data
                        for (int i = 0; i < dataGridView.Rows.Count; i++)
                        {
                            str = "";
                            for (int j = 0; j < dataGridView.Columns.Count; j++)
                            {
                                if (j > 0)
                                {
                                    str += ",";
                                }
                                if (dataGridView.Rows[i].Cells[j].Value == null)
                                {
                                    str = str + "";
                                }
                                else
                                {
                                    string tempstr = dataGridView.Rows[i].Cells[j].Value.ToString().Trim();
                                    // Commas inside a value become full-width commas, so they do
                                    // not split the CSV field.
                                    str += tempstr.Replace(",", "，");
                                }

                            }
                            str.Remove(str.Length - 1);
                            sw.WriteLine(str);
                        }
                        sw.Close();
                        myStream.Close();
                        this.isFileSave = true;
                        MessageBox.Show("Data has been exported to：" + saveDlg.FileName, "Exporting Completed", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    }
                    catch (Exception e)
                    {
                        // Write errors are shown in a message box; isFileSave is set only when the
                        // CSV finishes.
                        MessageBox.Show(e.Message, "Exporting Error", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    }
                }
            }
        }
        #endregion

        /// <summary>
        /// Disposes the designer component container, which owns the context menu, then the form.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds the layout: one "Download/Open" tab holding a split container with the read-only
        /// record grid on the left and the chart on the right. The grid has a context menu whose
        /// Clear item is bound to the Delete key. It also wires the tab, load and closing handlers.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.contextMenuStrip1 = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.clearToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.tabPage2 = new System.Windows.Forms.TabPage();
            this.splitContainer1 = new System.Windows.Forms.SplitContainer();
            this.dataGridView2 = new System.Windows.Forms.DataGridView();
            this.userControl_Chart2 = new DT_171H.Chart.UserControl_Chart();
            this.tabControl_show = new System.Windows.Forms.TabControl();

            this.Column1 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Column2 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Column3 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Column5 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.contextMenuStrip1.SuspendLayout();
            this.tabPage2.SuspendLayout();
            this.splitContainer1.Panel1.SuspendLayout();
            this.splitContainer1.Panel2.SuspendLayout();
            this.splitContainer1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridView2)).BeginInit();
            this.tabControl_show.SuspendLayout();
            this.SuspendLayout();
            // 
            // contextMenuStrip1
            // 
            this.contextMenuStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.clearToolStripMenuItem});
            this.contextMenuStrip1.Name = "contextMenuStrip1";
            this.contextMenuStrip1.Size = new System.Drawing.Size(169, 26);
            // 
            // clearToolStripMenuItem
            // 
            this.clearToolStripMenuItem.Name = "clearToolStripMenuItem";
            this.clearToolStripMenuItem.ShortcutKeys = System.Windows.Forms.Keys.Delete;
            this.clearToolStripMenuItem.Size = new System.Drawing.Size(168, 22);
            this.clearToolStripMenuItem.Text = "Clear(&D)";
            this.clearToolStripMenuItem.Click += new System.EventHandler(this.clearToolStripMenuItem_Click);
            // 
            // tabPage2
            // 
            this.tabPage2.Controls.Add(this.splitContainer1);
            this.tabPage2.Location = new System.Drawing.Point(4, 22);
            this.tabPage2.Name = "tabPage2";
            this.tabPage2.Padding = new System.Windows.Forms.Padding(3);
            this.tabPage2.Size = new System.Drawing.Size(961, 578);
            this.tabPage2.TabIndex = 1;
            this.tabPage2.Text = "Download/Open";
            this.tabPage2.UseVisualStyleBackColor = true;
            // 
            // splitContainer1
            // 
            this.splitContainer1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.splitContainer1.Location = new System.Drawing.Point(3, 3);
            this.splitContainer1.Name = "splitContainer1";
            // 
            // splitContainer1.Panel1
            // 
            this.splitContainer1.Panel1.Controls.Add(this.dataGridView2);
            // 
            // splitContainer1.Panel2
            // 
            this.splitContainer1.Panel2.Controls.Add(this.userControl_Chart2);
            this.splitContainer1.Size = new System.Drawing.Size(955, 572);
            this.splitContainer1.SplitterDistance = 313;
            this.splitContainer1.TabIndex = 2;
            // 
            // dataGridView2
            // 
            this.dataGridView2.AllowUserToAddRows = false;
            this.dataGridView2.AllowUserToDeleteRows = false;
            this.dataGridView2.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dataGridView2.ContextMenuStrip = this.contextMenuStrip1;
            this.dataGridView2.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.Column1,
            this.Column2,
            this.Column3,
            this.Column5});
            this.dataGridView2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dataGridView2.Location = new System.Drawing.Point(0, 0);
            this.dataGridView2.Name = "dataGridView2";
            this.dataGridView2.ReadOnly = true;
            this.dataGridView2.RowHeadersVisible = false;
            this.dataGridView2.RowTemplate.Height = 23;
            this.dataGridView2.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dataGridView2.Size = new System.Drawing.Size(313, 572);
            this.dataGridView2.TabIndex = 1;
            // 
            // userControl_Chart2
            // 
            this.userControl_Chart2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.userControl_Chart2.isChecked = true;
            this.userControl_Chart2.Location = new System.Drawing.Point(0, 0);
            this.userControl_Chart2.Name = "userControl_Chart2";
            this.userControl_Chart2.Size = new System.Drawing.Size(638, 572);
            this.userControl_Chart2.TabIndex = 2;
            // 
            // tabControl_show
            // 
            this.tabControl_show.Controls.Add(this.tabPage2);
            this.tabControl_show.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tabControl_show.Location = new System.Drawing.Point(0, 0);
            this.tabControl_show.Name = "tabControl_show";
            this.tabControl_show.SelectedIndex = 0;
            this.tabControl_show.Size = new System.Drawing.Size(969, 604);
            this.tabControl_show.TabIndex = 3;
            this.tabControl_show.SelectedIndexChanged += new System.EventHandler(this.tabControl_show_SelectedIndexChanged);
            this.tabControl_show.TabIndexChanged += new System.EventHandler(this.tabControl_show_TabIndexChanged);
            // 
            // Column1
            // 
            this.Column1.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.AllCells;
            this.Column1.HeaderText = "Number";
            this.Column1.Name = "Column1";
            this.Column1.ReadOnly = true;
            this.Column1.Width = 66;

            // 
            // Column2
            //            
            this.Column2.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.AllCells;
            this.Column2.HeaderText = "T1";
            this.Column2.Name = "Column2";
            this.Column2.ReadOnly = true;
            this.Column2.Width = 42;
            // 
            // Column3
            //            
            this.Column3.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.AllCells;
            this.Column3.HeaderText = "T2";
            this.Column3.Name = "Column3";
            this.Column3.ReadOnly = true;
            this.Column3.Width = 42;

            // 
            // Column5
            // 
            this.Column5.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.Column5.HeaderText = "Time";
            this.Column5.Name = "Column5";
            this.Column5.ReadOnly = true;
            // 
            // RealTimeForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(969, 604);
            this.ControlBox = false;
            this.Controls.Add(this.tabControl_show);
            this.Name = "RealTimeForm";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Datalogger";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.RealTimeForm_FormClosing);
            this.Load += new System.EventHandler(this.RealTimeForm_Load);
            this.contextMenuStrip1.ResumeLayout(false);
            this.tabPage2.ResumeLayout(false);
            this.splitContainer1.Panel1.ResumeLayout(false);
            this.splitContainer1.Panel2.ResumeLayout(false);
            this.splitContainer1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dataGridView2)).EndInit();
            this.tabControl_show.ResumeLayout(false);
            this.ResumeLayout(false);

        }




    }
}
