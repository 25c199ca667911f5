/*
 * Shows a live range reading from the device, plots distance against time, then derives a smoothed
 * velocity curve from the recorded run. A background thread reads two-byte samples through the
 * device proxy, keeps at most one every 0.05 s in the time and range history lists, and hands text
 * and plot updates to the UI thread with BeginInvoke. The Start/Reset button controls collection
 * by toggling the shared volatile plotEnabled flag; the thread is started once, on the first
 * Start, and afterwards only watches that flag. After 8 s of a run the thread computes velocity
 * once, which Smooth can average further, while Save writes the range and time history as CSV.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Security;
using System.Security.Cryptography;
using System.Xml.Serialization;
using System.Windows.Forms;
using PlugIn;
using NationalInstruments.UI;
using NationalInstruments.UI.WindowsForms;
using System.Threading;

namespace IOBoard_Feature_RangeFinder
{
    public class RangeFinder : UserControl, FeatureControl
    {
        /// <summary>
        /// The proxy for accessing the IOBoard
        /// </summary>
        private IRangeFinderResource proxy;

        /// <summary>
        /// The provider for this IOBoard
        /// </summary>
        private DeviceInformation devInfo;

        /// <summary>
        /// The host object supplied when the device was opened
        /// </summary>
        private IOBoardHost host;

        /// <summary>
        /// The feature plug-in that opened this device
        /// </summary>
        private IFeaturePlugin hostPlugin = null;

        /// <summary>
        /// Lets setTextBox re-post itself onto the UI thread when called from the collector thread.
        /// </summary>
        private delegate void SetTextBoxDelegate(String parameter);

        //initialize the thread to communicate with the breadboard
        private Thread rangeFinderThread = null;

        /// <summary>
        /// Tick count at which the current run began; each sample's time is the seconds elapsed
        /// since it, so every run starts again from zero.
        /// </summary>
        long startTime;

        /// <summary>
        /// Written by the button handler on the UI thread and read in loops on the collector
        /// thread; volatile makes each read see the latest value instead of one held from an
        /// earlier pass.
        /// </summary>
        private volatile bool plotEnabled;

        /// <summary>
        /// These two lists run in parallel, so timeHistory[i] pairs with rangeHistory[i]. Both stay
        /// empty until the collector thread first runs.
        /// </summary>
        private List<double> timeHistory = new List<double>();
        private List<double> rangeHistory = new List<double>();

        /// <summary>
        /// The velocity curve of the last run, its times and the smoothing passes applied to it.
        /// The collector thread hands them over on the UI thread; Smooth applies one more pass.
        /// </summary>
        private double[] velTimes = new double[0], velHistory = new double[0];
        private int smoothPasses;

        public RangeFinder(IFeaturePlugin featurePlugin, DeviceInformation devInfo, IOBoardHost host)
        {
            InitializeComponent();
            this.hostPlugin = featurePlugin;
            //We are passed the devInfo because a single featurePlugin may be used to
            //open multiple devices
            this.devInfo = devInfo;
            this.host = host;

            //open the proxy to the IOBoard
            //this ensures exclusive access to the device
            this.proxy = (IRangeFinderResource)host.OpenDevice(devInfo);
            // Only builds the thread; the first Start click starts it, because a Thread object can
            // be started just once.
            LoadRangeFinderThread();       
        }


        public String SerialNumber
        {
            get { return devInfo.SerialNumber; }
        }

        /// <summary>
        /// Nothing is persisted: the four settings methods do nothing or return an empty string.
        /// </summary>
        public void readSettings() { }

        public String saveSettings()
        {
            return "";
        }

        public void readSettingsJSON(ISettingsFile settings)
        { 

        }


        public void saveSettingsJSON(ISettingsFile json)
        {
          
        }


        public IFeaturePlugin plugin
        {
            get { return hostPlugin; }
        }


        public System.Windows.Forms.Control Control
        {
            get { return this; }
        }


        private void LoadRangeFinderThread()
        {
            ThreadStart ts = new ThreadStart(RangeFinderThreadTask);
            rangeFinderThread = new Thread(ts);
            rangeFinderThread.Priority = ThreadPriority.Normal;
            // Background, so it does not keep the process alive on exit; its loop never returns on
            // its own.
            rangeFinderThread.IsBackground = true;
            rangeFinderThread.Name = "Range Finder Data Collector";
        }

        private void setTextBox(String parameter)
        {
            // Called from the collector thread, so it re-posts itself with BeginInvoke, which does
            // not wait for the UI thread; the unit is appended only when it runs on the UI thread.
            if (this.textBoxRange.InvokeRequired)
            {
                SetTextBoxDelegate d = new SetTextBoxDelegate(setTextBox);
                this.BeginInvoke(d, new object[] { parameter });
            }
            else
                this.textBoxRange.Text = parameter + " m";
        }

        private void RangeFinderThreadTask()
        {
            byte[] rangeData = new byte[2];
            int range_ADC = 0;
            double range_m = 0;

            double time = 0;
            double prevTime = 0;

            double[] plotTime = new double[1];
            double[] plotVal = new double[1];

            // Fresh lists replace the field initialisers when the thread starts; SaveHistory and
            // the velocity step read whichever lists the fields hold.
            timeHistory = new List<double>();
            rangeHistory = new List<double>();
            //initialize start times
            while (true)
            {
                // While collection is off this outer loop keeps resetting the clock, reading and
                // discarding a sample and emptying the history, so a restart after Reset begins
                // with empty lists and time zero.
                startTime = System.DateTime.Now.Ticks;
                prevTime = 0;

                //flush serial port
                rangeData = proxy.ReadRangeData();

                //clear range finder plots
                timeHistory.Clear();
                rangeHistory.Clear();
                bool printedHistory = false;
                while (plotEnabled)
                {
                    // A loop of one: the i-- with continue repeats the read, without recording it,
                    // until at least 0.05 s has passed since the last kept sample, which allows at
                    // most 20 kept samples per second.
                    for (int i = 0; i < 1; i++)
                    {
                        rangeData = proxy.ReadRangeData();
                        
                        // Big-endian 16-bit value from the two bytes; e.g. bytes 30 and 0 give
                        // 7680, and 7680 * 0.75 / 5800 is about 0.99 m.
                        range_ADC = (rangeData[0] << 8) + rangeData[1];
                        //convert to metres
                        range_m = (range_ADC * 0.75 / 5800);
                        //figure out time
                        time = (System.TimeSpan.FromTicks(System.DateTime.Now.Ticks - startTime)).TotalSeconds;
                        if (time - prevTime < .05)
                        {
                            i--;
                            continue;
                        }
                        prevTime = time;
                        plotTime[i] = time;
                        timeHistory.Add(time);
                        plotVal[i] = range_m;
                        rangeHistory.Add(range_m);
                        setTextBox(range_m.ToString("F2"));
                    }
                   
                    // Appends only within the first 8 s of a run; the clones give the queued call
                    // its own arrays, since plotTime and plotVal are overwritten on the next pass,
                    // possibly before the UI thread runs it, and the plotEnabled check inside
                    // drops points queued before a Reset.
                    if (plotEnabled && time <= 8)
                    {
                        double[] t = (double[])plotTime.Clone(), r = (double[])plotVal.Clone();
                        this.BeginInvoke(new MethodInvoker(delegate { if (plotEnabled) this.distanceGraph.PlotXYAppend(t, r); }));
                    }
                    else if(plotEnabled && printedHistory == false)
                    {
                        // Runs once per run, after 8 s, since printedHistory is declared afresh
                        // for each run; after it, samples still go to the text box and history
                        // lists, but nothing more is plotted until a restart.
                        printedHistory = true;
                        double[] velHistory = new double[timeHistory.Count];
                        // Central difference for interior points; e.g. ranges 1.00, 1.05, 1.12 m
                        // at 0.10, 0.15, 0.20 s give (1.12 - 1.00) / 0.10 = 1.2 m/s for the middle
                        // one. The first point uses a forward difference and the last copies its
                        // neighbour.
                        for(int x = 1; x < rangeHistory.Count - 1; x++)
                        {
                            velHistory[x] = (rangeHistory[x + 1] - rangeHistory[x - 1]) / (timeHistory[x + 1] - timeHistory[x - 1]);
                        }
                        velHistory[0] = (rangeHistory[1] - rangeHistory[0]) / (timeHistory[1] - timeHistory[0]);
                        velHistory[timeHistory.Count - 1] = velHistory[timeHistory.Count - 2];

                        // Six in-place three-point averaging passes, the same step the Smooth
                        // button repeats, which is why plotVelocity is told 6.
                        for(int x = 0; x < 6; x++)
                        {
                            for (int i = 1; i < timeHistory.Count - 1; i++)
                            {
                                velHistory[i] = (velHistory[i - 1] +  velHistory[i] + velHistory[i + 1]) / 3;
                            }
                        }
                        

                        // The local velocity array and this copy of the times go to the UI thread,
                        // where plotVelocity stores them in the fields that Smooth works on.
                        double[] times = timeHistory.ToArray();
                        this.BeginInvoke(new MethodInvoker(delegate { if (plotEnabled) plotVelocity(times, velHistory, 6); }));
                    }
                }
            }
        }

        private void button_startStop_Click(object sender, EventArgs e)
        {
            // The button's BackColor is its state: Lime only before the first start, WhiteSmoke
            // while collecting, Aquamarine after a Reset. The brief Orange, SkyBlue or Aqua with
            // the button disabled, plus Refresh, shows the change before the handler finishes.
            var button = (Button)sender;
            //start data collection
            if (button.BackColor == Color.Lime)
            {
                button.BackColor = Color.Orange;
                button.Enabled = false;
                button.Refresh();

                plotEnabled = true;

                // Enables the device before the thread starts reading; this branch runs only once,
                // since the button never returns to Lime.
                proxy.enableRangeFinder();

                //start data collection
                this.rangeFinderThread.Start();


                //change start button to stop button
                button.Text = "Reset";
                button.BackColor = Color.WhiteSmoke;
                button.Enabled = true;
                button.Refresh();
            }
            //reset data collection
            else if (button.BackColor == Color.WhiteSmoke)
            {
                button.BackColor = Color.SkyBlue;
                button.Enabled = false;
                button.Refresh();
                // Stops appending and sends the collector back to its idle loop, which empties the
                // history; the thread itself keeps running.
                plotEnabled = false;
                distanceGraph.ClearData();
                velocityGraph.ClearData();

                button.Text = "Start";
                button.BackColor = Color.Aquamarine;
                button.Enabled = true;
                button.Refresh();
            }
            //restart data collection
            else
            {
                button.BackColor = Color.Aqua;
                button.Enabled = false;
                button.Refresh();
                // No new thread is needed: setting the flag lets the running collector leave its
                // idle loop and begin a new run from time zero.
                plotEnabled = true;
                button.Text = "Reset";
                button.BackColor = Color.WhiteSmoke;
                button.Enabled = true;
                button.Refresh();

            }


        }

        private void distanceGraph_AfterMoveCursor(object sender, AfterMoveXYCursorEventArgs e)
        {
            string cursorXPos_string;
            string cursorYPos_string;


            double cursorXPos_double;
            double cursorYPos_double;


            // Shows the distance cursor's position to two decimals, as seconds and metres.
            cursorXPos_double = e.Cursor.XPosition;
            cursorXPos_string = cursorXPos_double.ToString("F2");


            cursorYPos_double = e.Cursor.YPosition;
            cursorYPos_string = cursorYPos_double.ToString("F2");


            label_cursorXY_1.Text = "X: " + cursorXPos_string + " s\nY: " + cursorYPos_string + " m";
        }

        private void velocityGraph_AfterMoveCursor(object sender, AfterMoveXYCursorEventArgs e)
        {
            string cursorXPos_string;
            string cursorYPos_string;


            double cursorXPos_double;
            double cursorYPos_double;


            // Same as the distance cursor, with the value in m/s.
            cursorXPos_double = e.Cursor.XPosition;
            cursorXPos_string = cursorXPos_double.ToString("F2");


            cursorYPos_double = e.Cursor.YPosition;
            cursorYPos_string = cursorYPos_double.ToString("F2");


            label_cursorXY_2.Text = "X: " + cursorXPos_string + " s\nY: " + cursorYPos_string + " m/s";
        } 

        /// <summary>
        /// Keeps the velocity curve with its passes, shows the passes and the points beside the
        /// Smooth button and draws the curve in place of the one shown.
        /// </summary>
        private void plotVelocity(double[] times, double[] velocity, int passes)
        {
            velTimes = times;
            velHistory = velocity;
            smoothPasses = passes;
            label2.Text = passes.ToString();
            label3.Text = times.Length.ToString();
            this.scatterPlot2.PlotXY(times, velocity);
        }

        /// <summary>
        /// One more in-place pass of the collector's three-point moving average over the last
        /// run's velocity curve; the two end points stay as they are.
        /// </summary>
        private void button1_Click(object sender, EventArgs e)
        {

            for (int i = 1; i < velHistory.Length - 1; i++)
            {
                // In place, so each average already uses the smoothed left neighbour: 0, 3, 0, 0
                // becomes 0, 1, 0.33, 0 after one pass. Before any curve exists the arrays are
                // empty, so the loop does nothing but the pass count still rises.
                velHistory[i] = (velHistory[i - 1] + velHistory[i] + velHistory[i + 1]) / 3;
            }


            plotVelocity(velTimes, velHistory, smoothPasses + 1);
        }


        private void button_save_Click(object sender, EventArgs e)
        {
            SaveFileDialog dialog = new SaveFileDialog();
            dialog.Filter = "CSV files (*.csv)|*.csv|All files (*.*)|*.*";
            // The file is written in the FileOk handler, which runs only when the user confirms a
            // name; cancelling writes nothing.
            dialog.FileOk += new CancelEventHandler(SaveHistory);
            dialog.ShowDialog();
        }

        private void SaveHistory(object sender, EventArgs e)
        {
            var dialog = (SaveFileDialog)sender;
            var fs = new StreamWriter(dialog.FileName);

            // ToArray copies each list as it stands while the collector thread may still be
            // adding, and the loop stops at the shorter copy. Invariant culture keeps the decimal
            // point a dot so the comma separator stays unambiguous; each row is range then time,
            // matching the header.
            var ranges = rangeHistory.ToArray();
            var times = timeHistory.ToArray();
            fs.WriteLine("range,time");
            for (int i = 0; i < ranges.Length && i < times.Length; i++)
            {
                fs.WriteLine(ranges[i].ToString(System.Globalization.CultureInfo.InvariantCulture) + "," + times[i].ToString(System.Globalization.CultureInfo.InvariantCulture));
            }
            fs.Close();
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            // Ends the collector thread together with the control, since its loop would otherwise
            // keep reading the device.
            rangeFinderThread.Abort();
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.button_startStop = new System.Windows.Forms.Button();
            this.textBoxRange = new System.Windows.Forms.TextBox();
            this.labelRange = new System.Windows.Forms.Label();
            this.distanceGraph = new NationalInstruments.UI.WindowsForms.ScatterGraph();
            this.xyCursor1 = new NationalInstruments.UI.XYCursor();
            this.scatterPlot1 = new NationalInstruments.UI.ScatterPlot();
            this.xAxis1 = new NationalInstruments.UI.XAxis();
            this.yAxis1 = new NationalInstruments.UI.YAxis();
            this.velocityGraph = new NationalInstruments.UI.WindowsForms.ScatterGraph();
            this.xyCursor2 = new NationalInstruments.UI.XYCursor();
            this.scatterPlot2 = new NationalInstruments.UI.ScatterPlot();
            this.xAxis2 = new NationalInstruments.UI.XAxis();
            this.yAxis2 = new NationalInstruments.UI.YAxis();
            this.panel_cursors_XY = new System.Windows.Forms.Panel();
            this.label_cursorXY_title = new System.Windows.Forms.Label();
            this.label_cursorXY_1 = new System.Windows.Forms.Label();
            this.label_cursorXY_2 = new System.Windows.Forms.Label();
            this.label39 = new System.Windows.Forms.Label();
            this.label40 = new System.Windows.Forms.Label();
            this.button_save = new System.Windows.Forms.Button();
            this.button_smooth = new System.Windows.Forms.Button();
            this.label_smooth_title = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.label4 = new System.Windows.Forms.Label();
            this.label5 = new System.Windows.Forms.Label();
            ((System.ComponentModel.ISupportInitialize)(this.distanceGraph)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.xyCursor1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.velocityGraph)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.xyCursor2)).BeginInit();
            this.panel_cursors_XY.SuspendLayout();
            this.SuspendLayout();
            // 
            // button_startStop
            // 
            this.button_startStop.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.button_startStop.BackColor = System.Drawing.Color.Lime;
            this.button_startStop.Location = new System.Drawing.Point(25, 63);
            this.button_startStop.MaximumSize = new System.Drawing.Size(147, 45);
            this.button_startStop.Name = "button_startStop";
            this.button_startStop.Size = new System.Drawing.Size(147, 45);
            this.button_startStop.TabIndex = 17;
            this.button_startStop.Text = "Start";
            this.button_startStop.UseVisualStyleBackColor = false;
            this.button_startStop.Click += new System.EventHandler(this.button_startStop_Click);
            // 
            // textBoxRange
            // 
            this.textBoxRange.BackColor = System.Drawing.SystemColors.Control;
            this.textBoxRange.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.textBoxRange.CausesValidation = false;
            this.textBoxRange.Cursor = System.Windows.Forms.Cursors.Default;
            this.textBoxRange.Enabled = false;
            this.textBoxRange.Location = new System.Drawing.Point(60, 44);
            this.textBoxRange.Name = "textBoxRange";
            this.textBoxRange.ReadOnly = true;
            this.textBoxRange.Size = new System.Drawing.Size(51, 13);
            this.textBoxRange.TabIndex = 18;
            this.textBoxRange.TabStop = false;
            this.textBoxRange.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // labelRange
            // 
            this.labelRange.AutoSize = true;
            this.labelRange.Location = new System.Drawing.Point(22, 47);
            this.labelRange.Name = "labelRange";
            this.labelRange.Size = new System.Drawing.Size(42, 13);
            this.labelRange.TabIndex = 19;
            this.labelRange.Text = "Range:";
            // 
            // distanceGraph
            // 
            this.distanceGraph.Cursors.AddRange(new NationalInstruments.UI.XYCursor[] {
            this.xyCursor1});
            this.distanceGraph.InteractionMode = ((NationalInstruments.UI.GraphInteractionModes)((NationalInstruments.UI.GraphInteractionModes.DragCursor | NationalInstruments.UI.GraphInteractionModes.DragAnnotationCaption)));
            this.distanceGraph.Location = new System.Drawing.Point(25, 111);
            this.distanceGraph.Name = "distanceGraph";
            this.distanceGraph.Plots.AddRange(new NationalInstruments.UI.ScatterPlot[] {
            this.scatterPlot1});
            this.distanceGraph.Size = new System.Drawing.Size(690, 292);
            this.distanceGraph.TabIndex = 20;
            this.distanceGraph.XAxes.AddRange(new NationalInstruments.UI.XAxis[] {
            this.xAxis1});
            this.distanceGraph.YAxes.AddRange(new NationalInstruments.UI.YAxis[] {
            this.yAxis1});
            // 
            // xyCursor1
            // 
            this.xyCursor1.LineStyle = NationalInstruments.UI.LineStyle.Dot;
            this.xyCursor1.Plot = this.scatterPlot1;
            this.xyCursor1.PointStyle = NationalInstruments.UI.PointStyle.Cross;
            this.xyCursor1.AfterMove += new NationalInstruments.UI.AfterMoveXYCursorEventHandler(this.distanceGraph_AfterMoveCursor);
            // 
            // scatterPlot1
            // 
            this.scatterPlot1.LineColor = System.Drawing.Color.Orange;
            this.scatterPlot1.ToolTipsEnabled = true;
            this.scatterPlot1.XAxis = this.xAxis1;
            this.scatterPlot1.YAxis = this.yAxis1;
            // 
            // xAxis1
            // 
            this.xAxis1.AutoMinorDivisionFrequency = 3;
            this.xAxis1.Caption = "Time (s)";
            this.xAxis1.MajorDivisions.GridVisible = true;
            this.xAxis1.MinorDivisions.GridVisible = true;
            this.xAxis1.Mode = NationalInstruments.UI.AxisMode.Fixed;
            this.xAxis1.Range = new NationalInstruments.UI.Range(0D, 6D);
            // 
            // yAxis1
            // 
            this.yAxis1.AutoMinorDivisionFrequency = 3;
            this.yAxis1.Caption = "Position (m)";
            this.yAxis1.MajorDivisions.GridVisible = true;
            this.yAxis1.MajorDivisions.Interval = 0.2D;
            this.yAxis1.MinorDivisions.GridVisible = true;
            this.yAxis1.Mode = NationalInstruments.UI.AxisMode.Fixed;
            this.yAxis1.Range = new NationalInstruments.UI.Range(0D, 2D);
            // 
            // velocityGraph
            // 
            this.velocityGraph.Cursors.AddRange(new NationalInstruments.UI.XYCursor[] {
            this.xyCursor2});
            this.velocityGraph.InteractionMode = ((NationalInstruments.UI.GraphInteractionModes)((NationalInstruments.UI.GraphInteractionModes.DragCursor | NationalInstruments.UI.GraphInteractionModes.DragAnnotationCaption)));
            this.velocityGraph.Location = new System.Drawing.Point(25, 407);
            this.velocityGraph.Name = "velocityGraph";
            this.velocityGraph.Plots.AddRange(new NationalInstruments.UI.ScatterPlot[] {
            this.scatterPlot2});
            this.velocityGraph.Size = new System.Drawing.Size(690, 292);
            this.velocityGraph.TabIndex = 21;
            this.velocityGraph.XAxes.AddRange(new NationalInstruments.UI.XAxis[] {
            this.xAxis2});
            this.velocityGraph.YAxes.AddRange(new NationalInstruments.UI.YAxis[] {
            this.yAxis2});
            // 
            // xyCursor2
            // 
            this.xyCursor2.Plot = this.scatterPlot2;
            this.xyCursor2.SnapMode = NationalInstruments.UI.CursorSnapMode.ToPlot;
            this.xyCursor2.AfterMove += new NationalInstruments.UI.AfterMoveXYCursorEventHandler(this.velocityGraph_AfterMoveCursor);
            // 
            // scatterPlot2
            // 
            this.scatterPlot2.LineColor = System.Drawing.Color.Orange;
            this.scatterPlot2.XAxis = this.xAxis2;
            this.scatterPlot2.YAxis = this.yAxis2;
            // 
            // xAxis2
            // 
            this.xAxis2.AutoMinorDivisionFrequency = 3;
            this.xAxis2.Caption = "Time (s)";
            this.xAxis2.MajorDivisions.GridVisible = true;
            this.xAxis2.MinorDivisions.GridVisible = true;
            this.xAxis2.Mode = NationalInstruments.UI.AxisMode.Fixed;
            this.xAxis2.Range = new NationalInstruments.UI.Range(0D, 6D);
            // 
            // yAxis2
            // 
            this.yAxis2.AutoMinorDivisionFrequency = 4;
            this.yAxis2.Caption = "Velocity (m/s)";
            this.yAxis2.MajorDivisions.GridVisible = true;
            this.yAxis2.MinorDivisions.GridVisible = true;
            this.yAxis2.Mode = NationalInstruments.UI.AxisMode.Fixed;
            this.yAxis2.Range = new NationalInstruments.UI.Range(-1D, 1D);
            // 
            // panel_cursors_XY
            // 
            this.panel_cursors_XY.Controls.Add(this.label_cursorXY_title);
            this.panel_cursors_XY.Controls.Add(this.label_cursorXY_1);
            this.panel_cursors_XY.Controls.Add(this.label_cursorXY_2);
            this.panel_cursors_XY.Controls.Add(this.label39);
            this.panel_cursors_XY.Controls.Add(this.label40);
            this.panel_cursors_XY.Location = new System.Drawing.Point(545, 9);
            this.panel_cursors_XY.Name = "panel_cursors_XY";
            this.panel_cursors_XY.Size = new System.Drawing.Size(140, 96);
            this.panel_cursors_XY.TabIndex = 25;
            // 
            // label_cursorXY_title
            // 
            this.label_cursorXY_title.BackColor = System.Drawing.Color.Yellow;
            this.label_cursorXY_title.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, ((System.Drawing.FontStyle)((System.Drawing.FontStyle.Bold | System.Drawing.FontStyle.Underline))), System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label_cursorXY_title.Location = new System.Drawing.Point(8, 7);
            this.label_cursorXY_title.Name = "label_cursorXY_title";
            this.label_cursorXY_title.Size = new System.Drawing.Size(132, 20);
            this.label_cursorXY_title.TabIndex = 37;
            this.label_cursorXY_title.Text = "Cursor Data";
            // 
            // label_cursorXY_1
            // 
            this.label_cursorXY_1.BackColor = System.Drawing.Color.Yellow;
            this.label_cursorXY_1.Location = new System.Drawing.Point(64, 27);
            this.label_cursorXY_1.Name = "label_cursorXY_1";
            this.label_cursorXY_1.Size = new System.Drawing.Size(76, 32);
            this.label_cursorXY_1.TabIndex = 38;
            // 
            // label_cursorXY_2
            // 
            this.label_cursorXY_2.BackColor = System.Drawing.Color.Yellow;
            this.label_cursorXY_2.Location = new System.Drawing.Point(64, 56);
            this.label_cursorXY_2.Name = "label_cursorXY_2";
            this.label_cursorXY_2.Size = new System.Drawing.Size(76, 32);
            this.label_cursorXY_2.TabIndex = 37;
            // 
            // label39
            // 
            this.label39.BackColor = System.Drawing.Color.Yellow;
            this.label39.Location = new System.Drawing.Point(8, 27);
            this.label39.Name = "label39";
            this.label39.Size = new System.Drawing.Size(56, 32);
            this.label39.TabIndex = 36;
            this.label39.Text = "Distance:";
            // 
            // label40
            // 
            this.label40.BackColor = System.Drawing.Color.Yellow;
            this.label40.Location = new System.Drawing.Point(8, 56);
            this.label40.Name = "label40";
            this.label40.Size = new System.Drawing.Size(56, 32);
            this.label40.TabIndex = 35;
            this.label40.Text = "Velocity:";
            // 
            // button_save
            // 
            this.button_save.Location = new System.Drawing.Point(193, 74);
            this.button_save.Name = "button_save";
            this.button_save.Size = new System.Drawing.Size(75, 23);
            this.button_save.TabIndex = 26;
            this.button_save.Text = "Save";
            this.button_save.UseVisualStyleBackColor = true;
            this.button_save.Click += new System.EventHandler(this.button_save_Click);
            // 
            // button_smooth
            // 
            this.button_smooth.Location = new System.Drawing.Point(358, 77);
            this.button_smooth.Name = "button_smooth";
            this.button_smooth.Size = new System.Drawing.Size(75, 23);
            this.button_smooth.TabIndex = 27;
            this.button_smooth.Text = "Smooth";
            this.button_smooth.UseVisualStyleBackColor = true;
            this.button_smooth.Click += new System.EventHandler(this.button1_Click);
            // 
            // label_smooth_title
            // 
            this.label_smooth_title.BackColor = System.Drawing.Color.Yellow;
            this.label_smooth_title.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, ((System.Drawing.FontStyle)((System.Drawing.FontStyle.Bold | System.Drawing.FontStyle.Underline))), System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label_smooth_title.Location = new System.Drawing.Point(355, 16);
            this.label_smooth_title.Name = "label_smooth_title";
            this.label_smooth_title.Size = new System.Drawing.Size(154, 20);
            this.label_smooth_title.TabIndex = 41;
            this.label_smooth_title.Text = "Curve Smoothing";
            // 
            // label2
            // 
            this.label2.BackColor = System.Drawing.Color.Yellow;
            this.label2.Location = new System.Drawing.Point(436, 36);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(73, 32);
            this.label2.TabIndex = 43;
            // 
            // label3
            // 
            this.label3.BackColor = System.Drawing.Color.Yellow;
            this.label3.Location = new System.Drawing.Point(433, 68);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(76, 32);
            this.label3.TabIndex = 42;
            // 
            // label4
            // 
            this.label4.BackColor = System.Drawing.Color.Yellow;
            this.label4.Location = new System.Drawing.Point(355, 36);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(88, 21);
            this.label4.TabIndex = 40;
            this.label4.Text = "No. of Iterations:";
            // 
            // label5
            // 
            this.label5.BackColor = System.Drawing.Color.Yellow;
            this.label5.Location = new System.Drawing.Point(355, 57);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(88, 22);
            this.label5.TabIndex = 39;
            this.label5.Text = "No. of Points:";
            // 
            // RangeFinder
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Inherit;
            this.AutoScroll = true;
            this.Controls.Add(this.label_smooth_title);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.label4);
            this.Controls.Add(this.label5);
            this.Controls.Add(this.button_smooth);
            this.Controls.Add(this.button_save);
            this.Controls.Add(this.panel_cursors_XY);
            this.Controls.Add(this.velocityGraph);
            this.Controls.Add(this.distanceGraph);
            this.Controls.Add(this.labelRange);
            this.Controls.Add(this.textBoxRange);
            this.Controls.Add(this.button_startStop);
            this.Name = "RangeFinder";
            this.Size = new System.Drawing.Size(740, 711);
            ((System.ComponentModel.ISupportInitialize)(this.distanceGraph)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.xyCursor1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.velocityGraph)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.xyCursor2)).EndInit();
            this.panel_cursors_XY.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private IContainer components;
        internal System.Windows.Forms.Button button_startStop;
        private System.Windows.Forms.TextBox textBoxRange;
        private System.Windows.Forms.Label labelRange;
        private ScatterGraph distanceGraph;
        private ScatterPlot scatterPlot1;
        private XAxis xAxis1;
        private YAxis yAxis1;
        private ScatterGraph velocityGraph;
        private ScatterPlot scatterPlot2;
        private XAxis xAxis2;
        private YAxis yAxis2;
        private XYCursor xyCursor1;
        private Panel panel_cursors_XY;
        private Label label_cursorXY_title;
        private Label label_cursorXY_1;
        private Label label_cursorXY_2;
        private Label label39;
        private Label label40;
        private XYCursor xyCursor2;
        private Button button_save;
        private Button button_smooth;
        private Label label_smooth_title;
        /// <summary>
        /// label2 shows the smoothing pass count and label3 the number of velocity points, both set
        /// by plotVelocity.
        /// </summary>
        private Label label2;
        private Label label3;
        private Label label4;
        private Label label5;
    }
}
