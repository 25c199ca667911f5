/*
 * Shows live readings from one analog input of an IO board and drives all of its analog outputs,
 * talking to the device opened through the host. The constructor runs AnalogIO_Load right away.
 * That method opens the device, fills the channel and range lists, builds one DAC row per output
 * channel and then applies saved settings; every other member relies on USBDevice having been
 * opened there. While the panel is visible a 500 ms timer calls updateInput. Each reading is
 * scaled by gainFactor, which the range handler gets from setAnalogInputGain, and is added to
 * avgSum/avgCount until a full averaging block can be plotted. In each DAC row the track bar and
 * up-down box mirror each other through their Tag index, and every change is written to the
 * device. Settings are read and written either as key=value text or through an ISettingsFile.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.Runtime.InteropServices;
using System.Collections;

namespace IOBoard_Feature_AnalogIO
{
	/// <summary>
	/// Non-public members are driven only by the constructor, control events, the timer and window
	/// messages; the public members are the surface other code reaches.
	/// </summary>
	public class AnalogIO : System.Windows.Forms.UserControl , global::PlugIn.FeatureControl
	{
        /// <summary>
        /// Null until AnalogIO_Load opens it; every parameter query, reading and output write goes
        /// through it.
        /// </summary>
        private global::PlugIn.IOBoardDevice USBDevice;
        private global::PlugIn.DeviceInformation device; // device information
        private global::PlugIn.IOBoardHost host;
        private global::PlugIn.IFeaturePlugin host_plugin;
        /// <summary>
        /// Indexed by zero-based output channel. Element 0 is the designer's numericUpDown_DACvalue
        /// and the rest are built in AnalogIO_Load. Each box's Tag holds its index. Stays null when
        /// the device lacks AnalogOut.
        /// </summary>
        private NumericUpDown[] DACvalueBoxes; // holds the different channels 
        /// <summary>
        /// Parallel to DACvalueBoxes: the bar at index i belongs to the box at index i and to
        /// output channel i.
        /// </summary>
        private TrackBar[] DACvalueBars;
        /// <summary>
        /// Label text of the chosen input, passed as-is to getAnalogValue and VoltageRanges.
        /// </summary>
        private string selectedChannel; // analog input channel
		private System.Windows.Forms.GroupBox groupBox_analogIn;
		private System.Windows.Forms.ComboBox comboBox_inputChannel;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.Label label_voltage;
		private System.Windows.Forms.Panel panel1;
		private System.Windows.Forms.GroupBox groupBox_analogOut;
		private System.Windows.Forms.Panel panel_DACchannel;
		private System.Windows.Forms.Label label_chDesc;
		private System.Windows.Forms.Label label_V;
		private System.Windows.Forms.NumericUpDown numericUpDown_DACvalue;
		private System.Windows.Forms.TrackBar trackBar_DACvalue;
		private System.Windows.Forms.Timer timer1;
		public System.Windows.Forms.HelpProvider helpProvider1;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.ComboBox comboBox_avgCount;
		private NationalInstruments.UI.WindowsForms.WaveformGraph waveformGraph1;
		private NationalInstruments.UI.XAxis xAxis1;
		private NationalInstruments.UI.YAxis yAxis1;
		private NationalInstruments.UI.WaveformPlot waveformPlot1;
		private NationalInstruments.UI.XYCursor xyCursor1;
		private System.Windows.Forms.Label label_thousandAvg;
        private Label label3;
        private ComboBox comboBox_range;
        /// <summary>
        /// Running sum and count of scaled readings since the last plotted point. Both are zeroed
        /// after each plotted point and whenever the channel or averaging count is committed, so
        /// one block never mixes settings.
        /// </summary>
        private double avgSum = 0.0;
        private int avgCount = 0;
        /// <summary>
        /// Index of the last committed range, reapplied when a channel change rebuilds the range
        /// list.
        /// </summary>
        private int prevGain = 0;
        /// <summary>
        /// Multiplier from setAnalogInputGain applied to every raw reading; set to 1 for channels
        /// with a single range.
        /// </summary>
        private double gainFactor = 1.0;
		private System.ComponentModel.IContainer components;

        /// <summary>
        /// Used only by WndProc to look up the device-removed message id.
        /// </summary>
        [DllImport("user32.dll", CharSet = CharSet.Auto, SetLastError = true)]
        private static extern uint RegisterWindowMessage(string lpString);

        /// <summary>
        /// After InitializeComponent, AnalogIO_Load is unhooked from Load and called directly. If
        /// Load fired later it would reopen the device and add every channel label a second time.
        /// </summary>
        public AnalogIO(global::PlugIn.IFeaturePlugin feature, global::PlugIn.DeviceInformation devInfo, global::PlugIn.IOBoardHost ioHost)
        {
            //
            // Required for Windows Form Designer support
            //
            InitializeComponent();
            device = devInfo;
            helpProvider1.HelpNamespace = feature.Help.url;
            host_plugin = feature;
            // Selects "1", so each reading is plotted until settings change it. updateInput
            // indexes Items[SelectedIndex], so this must not stay at -1.
            comboBox_avgCount.SelectedIndex = 0;
            host = ioHost;
            // The device is opened and the panel built here rather than on Load: the host reads
            // the settings and sizes the panel as soon as its window is made, before any Load.
            this.Load -= new System.EventHandler(this.AnalogIO_Load);
            AnalogIO_Load(this, EventArgs.Empty);
        }

        /// <summary>
        /// Returns the feature object given to the constructor.
        /// </summary>
        public global::PlugIn.IFeaturePlugin plugin
        {
            get
            {
                return host_plugin; 
            }
        }

        /// <summary>
        /// Comes from the device information, so it is available before the device is opened.
        /// </summary>
        public string SerialNumber
        {
            get
            {
                return device.SerialNumber;
            }
        }

        /// <summary>
        /// Each key returns a string array and only element 0 is used. A missing key (null or
        /// empty) leaves the control as it is. A missing ".Enabled" key enables the control, and
        /// any value other than true or false (any case) leaves Enabled unchanged. The input
        /// channel is restored first so that the range checks below see that channel's ranges.
        /// </summary>
        public void readSettings()
        {
            string[] strings = host.SettingsFileSettings(device,"AnalogIO","Input");
            if ((strings != null)&&(strings.Length > 0))
            {
                comboBox_inputChannel.Text = strings[0];
                // Setting Text from code does not raise SelectionChangeCommitted, so the handler
                // is called by hand to update selectedChannel, the range list and the gain.
                comboBox_inputChannel_SelectionChangeCommitted(null,null);
            }
            // enable/disable Analog In
            strings = host.SettingsFileSettings(device, "AnalogIO", "Input.Enabled");
            if ((strings != null) && (strings.Length > 0))
            {
                if (strings[0].ToLower().Equals("false"))
                {
                    comboBox_inputChannel.Enabled = false;
                }
                else if (strings[0].ToLower().Equals("true"))
                {
                    comboBox_inputChannel.Enabled = true;
                }
            }
            else
                comboBox_inputChannel.Enabled = true;

            strings = host.SettingsFileSettings(device,"AnalogIO","Averaging");
            if ((strings != null)&&(strings.Length > 0))
                comboBox_avgCount.Text = strings[0];
            //enable /disable Averaging
            strings = host.SettingsFileSettings(device, "AnalogIO", "Averaging.Enabled");
            if ((strings != null) && (strings.Length > 0))
            {
                if (strings[0].ToLower().Equals("false"))
                {
                    comboBox_avgCount.Enabled = false;
                }
                else if (strings[0].ToLower().Equals("true"))
                {
                    comboBox_avgCount.Enabled = true;
                }
            }
            else
                comboBox_avgCount.Enabled = true;

            // Range keys are applied only when the restored channel has more than one range;
            // otherwise the range box is disabled and shows its fixed text.
            ArrayList ranges = USBDevice.AnalogStream.VoltageRanges(comboBox_inputChannel.Text);
            if (ranges.Count > 1)
            {
                strings = host.SettingsFileSettings(device, "AnalogIO", "Range");
                if ((strings != null) && (strings.Length > 0))
                {
                    comboBox_range.Text = strings[0];
                    // Applies the restored range's gain and Y-axis limits; setting Text alone
                    // would not.
                    comboBox_range_SelectionChangeCommitted(null, null);
                }
                strings = host.SettingsFileSettings(device, "AnalogIO", "Range.Enabled");
                if ((strings != null) && (strings.Length > 0))
                {
                    if (strings[0].ToLower().Equals("false"))
                    {
                        comboBox_range.Enabled = false;
                    }
                    else if (strings[0].ToLower().Equals("true"))
                    {
                        comboBox_range.Enabled = true;
                    }
                }
                else
                    comboBox_range.Enabled = true;
            }
            // enable/ disable Analog Out
            if (DACvalueBoxes != null)
            {
                // The DAC arrays exist only when analog output is supported, which is also when
                // the group stays visible (Visible itself reads false until the panel is shown).
                for (int index = 0; index < DACvalueBoxes.Length; ++index)
                {
                    // Keys are one-based while the index is zero-based: index 0 reads "DAC1",
                    // index 1 reads "DAC2". The text goes into the box as stored, with no bounding
                    // here.
                    strings = host.SettingsFileSettings(device, "AnalogIO", "DAC" + (index + 1).ToString());
                    if ((strings != null) && (strings.Length > 0))
                        DACvalueBoxes[index].Text = strings[0];
                    strings = host.SettingsFileSettings(device, "AnalogIO", "DAC" + (index + 1).ToString()+".Enabled");
                    if ((strings != null) && (strings.Length > 0))
                    {
                        if (strings[0].ToLower().Equals("false"))
                        {
                            DACvalueBoxes[index].Enabled = false;
                            DACvalueBars[index].Enabled = false;
                        }
                        else if (strings[0].ToLower().Equals("true"))
                        {
                            DACvalueBoxes[index].Enabled = true;
                            DACvalueBars[index].Enabled = true;
                        }
                    }
                    else
                    {
                        DACvalueBoxes[index].Enabled = true;
                        DACvalueBars[index].Enabled = true;
                    }
                }
            }
        }

        // saves the current channel setting into the settings file
        public string saveSettings()
        {
            // Builds CRLF-separated key=value lines, e.g.
            // "Input=…\r\nAveraging=4\r\nRange=…\r\nDAC1=1.50". Enabled flags are not included in
            // this form; only saveSettingsJSON writes them. The DAC loop runs once per
            // AnalogOutputChannels.
            string strings = "Input=" + comboBox_inputChannel.Text +
                    "\r\nAveraging=" + comboBox_avgCount.Text +
                    "\r\nRange=" + comboBox_range.Text;
            for (int i = 0; i < USBDevice.deviceParameter_int("AnalogOutputChannels"); ++i)
            {
                strings += "\r\nDAC" + (i + 1).ToString() + "=" + DACvalueBoxes[i].Text;
            }
            return strings;
        }

        /// <summary>
        /// Same order as readSettings: input first, with its handler, so the range list belongs to
        /// the restored channel before Range is read.
        /// </summary>
        public void readSettingsJSON(global::PlugIn.ISettingsFile settings)
        {
            {
                settings.ReadTextControl("Input", comboBox_inputChannel);                
                // Rebuilds the range list and gain for the restored input, as in readSettings.
                comboBox_inputChannel_SelectionChangeCommitted(null, null);
                settings.ReadEnabledControl("Input.Enabled", comboBox_inputChannel);
                settings.ReadTextControl("Averaging", comboBox_avgCount);
                settings.ReadEnabledControl("Averaging.Enabled", comboBox_avgCount);
                ArrayList ranges = USBDevice.AnalogStream.VoltageRanges(comboBox_inputChannel.Text);
                if (ranges.Count > 1)
                {
                    settings.ReadTextControl("Range", comboBox_range);                    
                    settings.ReadEnabledControl("Range.Enabled", comboBox_range);                    
                    // Runs after Range is set so that the gain and axis follow the restored range
                    // text.
                    comboBox_range_SelectionChangeCommitted(null, null);
                }
                // enable/ disable Analog Out (the DAC arrays exist only with analog output)
                if (DACvalueBoxes != null)
                {
                    string[] strings;
                    bool[] enable;

                    // Settings arrays may be shorter or longer than the channel count. Channels
                    // past the end keep their current value or Enabled state, and extra entries
                    // are ignored.
                    strings = settings.ReadStringArray("DAC");
                    enable = settings.ReadBoolArray("DAC.Enabled");
                    for (int i = 0; i < DACvalueBoxes.Length; ++i)
                    {
                        if (i < strings.Length)
                        {
                            double max = USBDevice.deviceParameter_double("AnalogOutputMaxRealistic");
                            double min = USBDevice.deviceParameter_double("AnalogOutputMinRealistic");
                            double value = Convert.ToDouble(strings[i]);
                            // Clamped to the realistic output limits, e.g. with limits -10..10 a
                            // stored "12.5" becomes 10. Assigning Value raises ValueChanged, so
                            // updateDAC moves the bar and writes the value to the device.
                            value = Math.Min(Math.Max(min, value), max); // bound the value
                            DACvalueBoxes[i].Value = Convert.ToDecimal(value);
                        }
                        if (i < enable.Length)
                        {
                            DACvalueBoxes[i].Enabled = enable[i];
                            DACvalueBars[i].Enabled = enable[i];
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Writes the same keys readSettingsJSON reads. DAC values and flags are written as arrays
        /// sized by AnalogOutputChannels, index i for channel i+1.
        /// </summary>
        public void saveSettingsJSON(global::PlugIn.ISettingsFile settings)
        {
            settings.WriteValue("Input", comboBox_inputChannel.Text);        
            settings.WriteValue("Input.Enabled", comboBox_inputChannel.Enabled);
            settings.WriteValue("Averaging", comboBox_avgCount.Text);
            settings.WriteValue("Averaging.Enabled", comboBox_avgCount.Enabled);
            settings.WriteValue("Range", comboBox_range.Text);
            settings.WriteValue("Range.Enabled", comboBox_range.Enabled);

            // save the DAC values as a string array
            string[] strings = new string[USBDevice.deviceParameter_int("AnalogOutputChannels")];
            for (int i = 0; i < USBDevice.deviceParameter_int("AnalogOutputChannels"); ++i)
            {
                strings[i] = DACvalueBoxes[i].Text;
            }
            settings.WriteStringArray("DAC", strings);

            // Only each box's Enabled is saved; the read methods always set a box and its bar
            // together.
            bool[] enabled = new bool[USBDevice.deviceParameter_int("AnalogOutputChannels")];
            for (int i = 0; i < USBDevice.deviceParameter_int("AnalogOutputChannels"); ++i)
            {
                enabled[i] = DACvalueBoxes[i].Enabled;
            }
            settings.WriteBoolArray("DAC.Enabled", enabled);
        }

        /// <summary>
        /// Stops the timer before components are disposed so that no tick calls updateInput
        /// afterwards.
        /// </summary>
        protected override void Dispose( bool disposing )
		{
            if( disposing )
			{
                timer1.Enabled = false;
                if (components != null)
                {
                    components.Dispose();
                }
			}
			base.Dispose( disposing );
		}

        /// <summary>
        /// The panel itself is the control handed out.
        /// </summary>
        public System.Windows.Forms.Control Control
        {
            get { return this; }
        }

        #region Component Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			this.groupBox_analogIn = new System.Windows.Forms.GroupBox();
			this.comboBox_range = new System.Windows.Forms.ComboBox();
			this.label3 = new System.Windows.Forms.Label();
			this.label_thousandAvg = new System.Windows.Forms.Label();
			this.waveformGraph1 = new NationalInstruments.UI.WindowsForms.WaveformGraph();
			this.xyCursor1 = new NationalInstruments.UI.XYCursor();
			this.waveformPlot1 = new NationalInstruments.UI.WaveformPlot();
			this.xAxis1 = new NationalInstruments.UI.XAxis();
			this.yAxis1 = new NationalInstruments.UI.YAxis();
			this.comboBox_avgCount = new System.Windows.Forms.ComboBox();
			this.label2 = new System.Windows.Forms.Label();
			this.comboBox_inputChannel = new System.Windows.Forms.ComboBox();
			this.label1 = new System.Windows.Forms.Label();
			this.panel1 = new System.Windows.Forms.Panel();
			this.label_voltage = new System.Windows.Forms.Label();
			this.groupBox_analogOut = new System.Windows.Forms.GroupBox();
			this.panel_DACchannel = new System.Windows.Forms.Panel();
			this.label_chDesc = new System.Windows.Forms.Label();
			this.label_V = new System.Windows.Forms.Label();
			this.numericUpDown_DACvalue = new System.Windows.Forms.NumericUpDown();
			this.trackBar_DACvalue = new System.Windows.Forms.TrackBar();
			this.timer1 = new System.Windows.Forms.Timer(this.components);
			this.helpProvider1 = new System.Windows.Forms.HelpProvider();
			this.groupBox_analogIn.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.waveformGraph1)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.xyCursor1)).BeginInit();
			this.panel1.SuspendLayout();
			this.groupBox_analogOut.SuspendLayout();
			this.panel_DACchannel.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.numericUpDown_DACvalue)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.trackBar_DACvalue)).BeginInit();
			this.SuspendLayout();
			// 
			// groupBox_analogIn
			// 
			this.groupBox_analogIn.Controls.Add(this.comboBox_range);
			this.groupBox_analogIn.Controls.Add(this.label3);
			this.groupBox_analogIn.Controls.Add(this.label_thousandAvg);
			this.groupBox_analogIn.Controls.Add(this.waveformGraph1);
			this.groupBox_analogIn.Controls.Add(this.comboBox_avgCount);
			this.groupBox_analogIn.Controls.Add(this.label2);
			this.groupBox_analogIn.Controls.Add(this.comboBox_inputChannel);
			this.groupBox_analogIn.Controls.Add(this.label1);
			this.groupBox_analogIn.Controls.Add(this.panel1);
			this.groupBox_analogIn.Location = new System.Drawing.Point(3, 3);
			this.groupBox_analogIn.Name = "groupBox_analogIn";
			this.groupBox_analogIn.Size = new System.Drawing.Size(248, 232);
			this.groupBox_analogIn.TabIndex = 2;
			this.groupBox_analogIn.TabStop = false;
			this.groupBox_analogIn.Text = "Analog In";
			this.groupBox_analogIn.SizeChanged += new System.EventHandler(this.groupBox_analogIn_SizeChanged);
			// 
			// comboBox_range
			// 
			this.comboBox_range.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.comboBox_range.Enabled = false;
			this.comboBox_range.Items.AddRange(new object[] {
            "+/- 10V",
            "+/- 6V",
            "+/- 3V",
            "+/- 1.5V"});
			this.comboBox_range.Location = new System.Drawing.Point(56, 80);
			this.comboBox_range.Name = "comboBox_range";
			this.comboBox_range.Size = new System.Drawing.Size(112, 21);
			this.comboBox_range.TabIndex = 13;
			this.comboBox_range.SelectionChangeCommitted += new System.EventHandler(this.comboBox_range_SelectionChangeCommitted);
			// 
			// label3
			// 
			this.label3.Location = new System.Drawing.Point(8, 80);
			this.label3.Name = "label3";
			this.label3.Size = new System.Drawing.Size(48, 16);
			this.label3.TabIndex = 12;
			this.label3.Text = "Range:";
			// 
			// label_thousandAvg
			// 
			this.label_thousandAvg.Location = new System.Drawing.Point(8, 208);
			this.label_thousandAvg.Name = "label_thousandAvg";
			this.label_thousandAvg.Size = new System.Drawing.Size(232, 16);
			this.label_thousandAvg.TabIndex = 11;
			this.label_thousandAvg.Text = "Last 0 points average:  0.0000V";
			// 
			// waveformGraph1
			// 
			this.waveformGraph1.Border = NationalInstruments.UI.Border.None;
			this.waveformGraph1.Cursors.AddRange(new NationalInstruments.UI.XYCursor[] {
            this.xyCursor1});
			this.waveformGraph1.InteractionMode = NationalInstruments.UI.GraphInteractionModes.None;
			this.waveformGraph1.Location = new System.Drawing.Point(8, 104);
			this.waveformGraph1.Name = "waveformGraph1";
			this.waveformGraph1.Plots.AddRange(new NationalInstruments.UI.WaveformPlot[] {
            this.waveformPlot1});
			this.waveformGraph1.Size = new System.Drawing.Size(232, 104);
			this.waveformGraph1.TabIndex = 9;
			this.waveformGraph1.XAxes.AddRange(new NationalInstruments.UI.XAxis[] {
            this.xAxis1});
			this.waveformGraph1.YAxes.AddRange(new NationalInstruments.UI.YAxis[] {
            this.yAxis1});
			// 
			// xyCursor1
			// 
			this.xyCursor1.Color = System.Drawing.Color.Yellow;
			this.xyCursor1.HorizontalCrosshairLength = 0F;
			this.xyCursor1.LineStyle = NationalInstruments.UI.LineStyle.Dash;
			this.xyCursor1.Plot = this.waveformPlot1;
			this.xyCursor1.PointSize = new System.Drawing.Size(0, 0);
			this.xyCursor1.PointStyle = NationalInstruments.UI.PointStyle.Plus;
			this.xyCursor1.VerticalCrosshairLength = 0F;
			this.xyCursor1.VerticalCrosshairMode = NationalInstruments.UI.CursorCrosshairMode.None;
			this.xyCursor1.XPosition = 0;
			this.xyCursor1.YPosition = 0;
			// 
			// waveformPlot1
			// 
			this.waveformPlot1.XAxis = this.xAxis1;
			this.waveformPlot1.YAxis = this.yAxis1;
			// 
			// xAxis1
			// 
			this.xAxis1.Mode = NationalInstruments.UI.AxisMode.FixedStatic;
			this.xAxis1.Range = new NationalInstruments.UI.Range(0D, 1000D);
			// 
			// yAxis1
			// 
			this.yAxis1.AutoMinorDivisionFrequency = 100;
			this.yAxis1.MajorDivisions.Interval = 0.01D;
			this.yAxis1.MinorDivisions.Interval = 0.0006D;
			this.yAxis1.Mode = NationalInstruments.UI.AxisMode.Fixed;
			this.yAxis1.Range = new NationalInstruments.UI.Range(0D, 2.5D);
			// 
			// comboBox_avgCount
			// 
			this.comboBox_avgCount.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.comboBox_avgCount.Items.AddRange(new object[] {
            "1",
            "2",
            "4",
            "8",
            "16",
            "32",
            "64",
            "128",
            "256",
            "512"});
			this.comboBox_avgCount.Location = new System.Drawing.Point(192, 56);
			this.comboBox_avgCount.Name = "comboBox_avgCount";
			this.comboBox_avgCount.Size = new System.Drawing.Size(48, 21);
			this.comboBox_avgCount.TabIndex = 8;
			this.comboBox_avgCount.SelectionChangeCommitted += new System.EventHandler(this.comboBox_avgCount_SelectionChangeCommitted);
			// 
			// label2
			// 
			this.label2.Location = new System.Drawing.Point(136, 56);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(64, 24);
			this.label2.TabIndex = 7;
			this.label2.Text = "Averaging:";
			// 
			// comboBox_inputChannel
			// 
			this.comboBox_inputChannel.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.comboBox_inputChannel.Location = new System.Drawing.Point(56, 56);
			this.comboBox_inputChannel.Name = "comboBox_inputChannel";
			this.comboBox_inputChannel.Size = new System.Drawing.Size(80, 21);
			this.comboBox_inputChannel.TabIndex = 6;
			this.comboBox_inputChannel.SelectionChangeCommitted += new System.EventHandler(this.comboBox_inputChannel_SelectionChangeCommitted);
			// 
			// label1
			// 
			this.label1.Location = new System.Drawing.Point(8, 56);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(56, 16);
			this.label1.TabIndex = 5;
			this.label1.Text = "Channel:";
			// 
			// panel1
			// 
			this.panel1.BackColor = System.Drawing.Color.White;
			this.panel1.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
			this.panel1.Controls.Add(this.label_voltage);
			this.panel1.Location = new System.Drawing.Point(8, 16);
			this.panel1.Name = "panel1";
			this.panel1.Size = new System.Drawing.Size(232, 32);
			this.panel1.TabIndex = 4;
			// 
			// label_voltage
			// 
			this.label_voltage.BackColor = System.Drawing.Color.White;
			this.label_voltage.Dock = System.Windows.Forms.DockStyle.Fill;
			// Windows draws the reading clipped to the label; Mono draws no text line taller than the label.
			this.label_voltage.Font = new System.Drawing.Font("Verdana", System.Environment.OSVersion.Platform == System.PlatformID.Win32NT ? 20.25F : 16F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.label_voltage.Location = new System.Drawing.Point(0, 0);
			this.label_voltage.Name = "label_voltage";
			this.label_voltage.Size = new System.Drawing.Size(228, 28);
			this.label_voltage.TabIndex = 4;
			this.label_voltage.Text = "0.00 mV";
			this.label_voltage.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// groupBox_analogOut
			// 
			this.groupBox_analogOut.Controls.Add(this.panel_DACchannel);
			this.groupBox_analogOut.Location = new System.Drawing.Point(257, 3);
			this.groupBox_analogOut.Name = "groupBox_analogOut";
			this.groupBox_analogOut.Size = new System.Drawing.Size(480, 232);
			this.groupBox_analogOut.TabIndex = 4;
			this.groupBox_analogOut.TabStop = false;
			this.groupBox_analogOut.Text = "Analog Out";
			this.groupBox_analogOut.SizeChanged += new System.EventHandler(this.groupBox_analogOut_SizeChanged);
			// 
			// panel_DACchannel
			// 
			this.panel_DACchannel.Controls.Add(this.label_chDesc);
			this.panel_DACchannel.Controls.Add(this.label_V);
			this.panel_DACchannel.Controls.Add(this.numericUpDown_DACvalue);
			this.panel_DACchannel.Controls.Add(this.trackBar_DACvalue);
			this.panel_DACchannel.Location = new System.Drawing.Point(8, 16);
			this.panel_DACchannel.Name = "panel_DACchannel";
			this.panel_DACchannel.Size = new System.Drawing.Size(224, 56);
			this.panel_DACchannel.TabIndex = 2;
			// 
			// label_chDesc
			// 
			this.label_chDesc.Location = new System.Drawing.Point(8, 8);
			this.label_chDesc.Name = "label_chDesc";
			this.label_chDesc.Size = new System.Drawing.Size(40, 16);
			this.label_chDesc.TabIndex = 0;
			this.label_chDesc.Text = "Ch 1:";
			// 
			// label_V
			// 
			this.label_V.Location = new System.Drawing.Point(208, 24);
			this.label_V.Name = "label_V";
			this.label_V.Size = new System.Drawing.Size(16, 24);
			this.label_V.TabIndex = 3;
			this.label_V.Text = "V";
			this.label_V.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// numericUpDown_DACvalue
			// 
			this.numericUpDown_DACvalue.DecimalPlaces = 2;
			this.numericUpDown_DACvalue.Increment = new decimal(new int[] {
            1,
            0,
            0,
            65536});
			this.numericUpDown_DACvalue.Location = new System.Drawing.Point(152, 24);
			this.numericUpDown_DACvalue.Maximum = new decimal(new int[] {
            10,
            0,
            0,
            0});
			this.numericUpDown_DACvalue.Minimum = new decimal(new int[] {
            10,
            0,
            0,
            -2147483648});
			this.numericUpDown_DACvalue.Name = "numericUpDown_DACvalue";
			this.numericUpDown_DACvalue.Size = new System.Drawing.Size(56, 20);
			this.numericUpDown_DACvalue.TabIndex = 2;
			this.numericUpDown_DACvalue.Tag = "0";
			this.numericUpDown_DACvalue.TextAlign = System.Environment.OSVersion.Platform == System.PlatformID.Win32NT ? System.Windows.Forms.HorizontalAlignment.Right : System.Windows.Forms.HorizontalAlignment.Left; // Mono's up-down box hides right-aligned text under its buttons
			this.numericUpDown_DACvalue.ValueChanged += new System.EventHandler(this.numericUpDown_DACvalue_Changed);
			// 
			// trackBar_DACvalue
			// 
			this.trackBar_DACvalue.Location = new System.Drawing.Point(48, 8);
			this.trackBar_DACvalue.Name = "trackBar_DACvalue";
			this.trackBar_DACvalue.Size = new System.Drawing.Size(104, 45);
			this.trackBar_DACvalue.TabIndex = 1;
			this.trackBar_DACvalue.Tag = "0";
			this.trackBar_DACvalue.TickStyle = System.Windows.Forms.TickStyle.Both;
			this.trackBar_DACvalue.Scroll += new System.EventHandler(this.trackBar_DACvalue_Scroll);
			// 
			// timer1
			// 
			this.timer1.Interval = 500;
			this.timer1.Tick += new System.EventHandler(this.timer1_Tick);
			// 
			// helpProvider1
			// 
			this.helpProvider1.HelpNamespace = "";
			// 
			// AnalogIO
			// 
			this.Controls.Add(this.groupBox_analogOut);
			this.Controls.Add(this.groupBox_analogIn);
			this.helpProvider1.SetHelpKeyword(this, "analogio.htm");
			this.helpProvider1.SetHelpNavigator(this, System.Windows.Forms.HelpNavigator.Topic);
			this.Name = "AnalogIO";
			this.helpProvider1.SetShowHelp(this, true);
			this.Size = new System.Drawing.Size(672, 480);
			this.Load += new System.EventHandler(this.AnalogIO_Load);
			this.VisibleChanged += new System.EventHandler(this.AnalogIO_VisibleChanged);
			this.SizeChanged += new System.EventHandler(this.AnalogIO_SizeChanged);
			this.groupBox_analogIn.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.waveformGraph1)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.xyCursor1)).EndInit();
			this.panel1.ResumeLayout(false);
			this.groupBox_analogOut.ResumeLayout(false);
			this.panel_DACchannel.ResumeLayout(false);
			this.panel_DACchannel.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.numericUpDown_DACvalue)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.trackBar_DACvalue)).EndInit();
			this.ResumeLayout(false);

		}
		#endregion

        protected override void WndProc(ref Message m)
        {
            // RegisterWindowMessage returns the same message id for the same string across the
            // whole session, so every process that registers this name agrees on the value; the
            // lookup runs on every message. user32 exists only on Windows; elsewhere nothing
            // registers or sends this message.
            uint IOBOARD_DEVICE_REMOVED = Environment.OSVersion.Platform == PlatformID.Win32NT ? RegisterWindowMessage("IOBOARD_DEVICE_REMOVED") : 0;
            // On the registered message, the control two levels up is disposed, which disposes
            // this panel with its child controls; all other messages take the normal path.
            if (IOBOARD_DEVICE_REMOVED != 0 && m.Msg == IOBOARD_DEVICE_REMOVED)
            {
                // close the feature
                this.Parent.Parent.Dispose();
            }
            else
            {
                base.WndProc(ref m);
            }
        }

        /// <summary>
        /// Steps run in this order: open the device, fill the input list, fill a default range
        /// list, prepare the stream, build the DAC rows if AnalogOut is supported, then apply the
        /// selected channel and saved settings. readSettings comes last so that every control it
        /// fills already exists.
        /// </summary>
        private void AnalogIO_Load(object sender, System.EventArgs e)
		{
            // open the device
            USBDevice = (global::PlugIn.IOBoardDevice)host.OpenDevice(device);
            // load the channel labels
            for (int i=0; i<USBDevice.channelLabels[0].Length; ++i)
            {
                comboBox_inputChannel.Items.Add(USBDevice.channelLabels[0][i]);
            }
            // adding servo channels
            for (int i = 0; i < USBDevice.channelLabels[1].Length; ++i)
            {
                // A label found in both sets is added once; selectedChannel is a label, so one
                // entry is enough.
                if (!comboBox_inputChannel.Items.Contains(USBDevice.channelLabels[1][i]))
                    comboBox_inputChannel.Items.Add(USBDevice.channelLabels[1][i]);
            }
            // Assumes at least one label. Later handlers index Items[SelectedIndex] without a
            // check.
            comboBox_inputChannel.SelectedIndex = 0;
            selectedChannel = comboBox_inputChannel.Items[comboBox_inputChannel.SelectedIndex].ToString();
            // get the different ranges depending on the gain
            ArrayList ranges = USBDevice.AnalogStream.VoltageRanges("");
            // Replaces the designer's fixed range items with the device's ranges.
            comboBox_range.Items.Clear();
            foreach (double[] range in ranges) // gain reads the other way, higer g is lower range
            {
                // The text format is parsed back by comboBox_range_SelectionChangeCommitted, which
                // splits on spaces and takes words 0 and 3. For {-10, 10} the entry is "-10 V to
                // 10 V", and split gives "-10","V","to","10","V", so min=-10 and max=10.
                string entry = range[0] + " V to " + range[1] + " V";
                comboBox_range.Items.Add(entry);
            }
            USBDevice.initAnalogStream(); // prepare the stream and create the array to store all readings

            // check if there is any analog output
            if (!device.USBDriver.SupportsFeature("AnalogOut"))
            {
                groupBox_analogOut.Visible = false;
            }
            else
            {

                // load AnalogOut config
                double factor = (USBDevice.deviceParameter_int("AnalogOutputMax")) / (USBDevice.deviceParameter_double("AnalogOutputMax") - USBDevice.deviceParameter_double("AnalogOutputMin"));
                double max_real = USBDevice.deviceParameter_double("AnalogOutputMaxRealistic");
                double min_real = USBDevice.deviceParameter_double("AnalogOutputMinRealistic");
                trackBar_DACvalue.Maximum = (int)(factor * (max_real - USBDevice.deviceParameter_double("AnalogOutputMin")));
                trackBar_DACvalue.Minimum = (int)(factor * (min_real - USBDevice.deviceParameter_double("AnalogOutputMin")));
                trackBar_DACvalue.TickFrequency = (trackBar_DACvalue.Maximum - trackBar_DACvalue.Minimum) / 10;

                // Makes the panel tall enough to hold the output group plus a 28-pixel margin.
                this.Height = groupBox_analogOut.Top + groupBox_analogOut.Height + 28;

                // create the output channels (start with 1)
                DACvalueBoxes = new NumericUpDown[USBDevice.deviceParameter_int("AnalogOutputChannels")];
                DACvalueBoxes[0] = numericUpDown_DACvalue;
                DACvalueBars = new TrackBar[USBDevice.deviceParameter_int("AnalogOutputChannels")];
                DACvalueBars[0] = trackBar_DACvalue;

                // set the value of the first channel 
                double value = 0;

                // Shows the device's current output, clamped to the realistic limits. The Value
                // assignment below runs updateDAC, which positions the bar and writes the clamped
                // value back.
                USBDevice.getAnalogOutputValue(0, ref value);
                value = Math.Min(Math.Max(min_real, value), max_real); // bound the value
                numericUpDown_DACvalue.Value = Convert.ToDecimal(value);

                // duplicate the first entry on the list
                for (int i = 1; i < USBDevice.deviceParameter_int("AnalogOutputChannels"); ++i)
                {
                    USBDevice.getAnalogOutputValue(i, ref value);
                    value = Math.Min(Math.Max(min_real, value), max_real); // bound the value

                    #region create_panel
                    Panel dacPanel = new Panel();
                    groupBox_analogOut.Controls.Add(dacPanel);

                    dacPanel.Width = this.panel_DACchannel.Width;
                    dacPanel.Height = this.panel_DACchannel.Height;
                    dacPanel.Left = this.panel_DACchannel.Left;
                    // Rows stack one panel height apart: with the designer's 16 top and 56 height,
                    // row 2 sits at 16+2*56=128.
                    dacPanel.Top = this.panel_DACchannel.Top + i * this.panel_DACchannel.Height;
                    dacPanel.BorderStyle = this.panel_DACchannel.BorderStyle;

                    Label chLabel = new Label();
                    chLabel.Text = "Ch " + (i + 1).ToString() + ":";
                    chLabel.Left = label_chDesc.Left;
                    chLabel.Top = label_chDesc.Top;
                    dacPanel.Controls.Add(chLabel);

                    TrackBar tBar = new TrackBar();
                    tBar.Minimum = trackBar_DACvalue.Minimum;
                    tBar.Maximum = trackBar_DACvalue.Maximum;
                    tBar.Width = trackBar_DACvalue.Width;
                    tBar.Height = trackBar_DACvalue.Height;
                    tBar.Top = trackBar_DACvalue.Top;
                    tBar.Left = trackBar_DACvalue.Left;
                    tBar.TickStyle = trackBar_DACvalue.TickStyle;
                    tBar.TickFrequency = trackBar_DACvalue.TickFrequency;
                    // The int Tag here and the designer's string "0" both pass through
                    // Convert.ToInt16 in the handlers.
                    tBar.Tag = i;
                    tBar.Scroll += new System.EventHandler(trackBar_DACvalue_Scroll);
                    dacPanel.Controls.Add(tBar);
                    DACvalueBars[i] = tBar;
                    tBar.BringToFront(); // fixes a graphical bug where part of the text would get cut off for some reason

                    NumericUpDown nUpDown = new NumericUpDown();
                    // The limits and increment are copied before Value is set at the end of this
                    // block, so the assignment is checked against the same Minimum and Maximum as
                    // the first box.
                    cloneNumericUpDown(nUpDown, numericUpDown_DACvalue);
                    nUpDown.Tag = i;
                    // The handler is attached, and the bar stored in DACvalueBars, before Value is
                    // assigned. That assignment therefore runs updateDAC for channel i with a bar
                    // to move.
                    nUpDown.ValueChanged += new System.EventHandler(this.numericUpDown_DACvalue_Changed);

                    dacPanel.Controls.Add(nUpDown);
                    DACvalueBoxes[i] = nUpDown;
                    nUpDown.Value = Convert.ToDecimal(value);

                    Label lV = new Label();
                    lV.Text = "V";
                    lV.Width = label_V.Width;
                    lV.Height = label_V.Height;
                    lV.Top = label_V.Top;
                    lV.Left = label_V.Left;
                    lV.TextAlign = label_V.TextAlign;
                    dacPanel.Controls.Add(lV);
                    #endregion
                }
            }

			// Sets range, gain and axis for the first channel. readSettings may then override them
			// with saved values.
			comboBox_inputChannel_SelectionChangeCommitted(null,null);
            readSettings();
		}

        // generic for a numericUpDown
        private void cloneNumericUpDown(NumericUpDown target, NumericUpDown source)
        {
            target.Left = source.Left;
            target.Top = source.Top;
            target.Width = source.Width;
            target.Height = source.Height;
            target.Font = source.Font;
            target.TextAlign = source.TextAlign;
            target.DecimalPlaces = source.DecimalPlaces;
            target.Minimum = source.Minimum;
            target.Maximum = source.Maximum;
            target.ThousandsSeparator = source.ThousandsSeparator;
            target.Increment = source.Increment;
        }


        // resize groupboxes to fit current window size
        private void AnalogIO_SizeChanged(object sender, System.EventArgs e)
        {
            if (this.ClientSize.Width - 248 < this.ClientSize.Height)
            { // resize horizontally
                groupBox_analogIn.Width = this.ClientSize.Width - 2 * groupBox_analogIn.Left;
                groupBox_analogOut.Left = groupBox_analogIn.Left;
                groupBox_analogOut.Top = groupBox_analogIn.Top + groupBox_analogIn.Height + 8;
                groupBox_analogOut.Width = groupBox_analogIn.Width;
                // One panel height per output plus 30, e.g. 4 channels give 56*4+30=254 with the
                // designer's row height.
                groupBox_analogOut.Height = this.panel_DACchannel.Height * USBDevice.deviceParameter_int("AnalogOutputChannels") + 30;
            }
            else
            { // resize vertically
                groupBox_analogIn.Width = 248;
                groupBox_analogOut.Left = 264;
                groupBox_analogOut.Top = groupBox_analogIn.Top;
                groupBox_analogOut.Width = this.ClientSize.Width - groupBox_analogOut.Left - groupBox_analogIn.Left;
                groupBox_analogOut.Height = this.ClientSize.Height - 2 * groupBox_analogOut.Top;
            }
        }

        private void groupBox_analogIn_SizeChanged(object sender, EventArgs e)
        {
            // Keeps equal left and right margins for the voltage readout inside the input group.
            panel1.Width = this.groupBox_analogIn.ClientSize.Width - panel1.Left * 2;
        }

        /// <summary>
        /// Writes the value shown in each box to its channel again, parsing the box text; the track
        /// bars are not touched.
        /// </summary>
        public void RefreshOutputs()
        {
            for (int i = 0; i < USBDevice.deviceParameter_int("AnalogOutputChannels"); ++i)
            {
                USBDevice.setAnalogValue(i, Convert.ToDouble(this.DACvalueBoxes[i].Text));
            }

        }

        /// <summary>
        /// Converts the bar position back to volts as min + pos/countMax*(max-min). With 4095
        /// counts over -10..10, position 2048 gives -10+2048/4095*20 ≈ 0.0024, shown as "0.002".
        /// The device is written from that rounded text, not from the exact result.
        /// </summary>
        private void trackBar_DACvalue_Scroll(object sender, System.EventArgs e)
        {
            TrackBar tBar = (TrackBar)sender;
            NumericUpDown nUD = this.DACvalueBoxes[Convert.ToInt16(tBar.Tag)];

            double max = USBDevice.deviceParameter_double("AnalogOutputMax");
            double min = USBDevice.deviceParameter_double("AnalogOutputMin");
            nUD.Text = (min + ((((double)tBar.Value)) / ((double)USBDevice.deviceParameter_int("AnalogOutputMax"))) * (max - min)).ToString("#0.000");
            nUD.BackColor = Color.White;
            USBDevice.setAnalogValue(Convert.ToInt16(nUD.Tag), Convert.ToDouble(nUD.Text));
        }

        private void numericUpDown_DACvalue_Changed(object sender, System.EventArgs e)
        {
            // Tag is a string "0" on the designer box and a boxed int on the created ones;
            // Convert.ToInt16 reads both.
            short tag = Convert.ToInt16(((NumericUpDown)sender).Tag);
            updateDAC(tag);
        }

        /// <summary>
        /// Maps volts to a bar position as (value-min)/(max-min)*countMax. With 4095 counts over
        /// -10..10, 1.5 V gives 11.5/20*4095 = 2354.6, truncated to 2354.
        /// </summary>
        private void updateDAC(int index)
        {
            try
            {
                double value = Convert.ToDouble(this.DACvalueBoxes[index].Value);
                double max = USBDevice.deviceParameter_double("AnalogOutputMax");
                double min = USBDevice.deviceParameter_double("AnalogOutputMin");
                int pos = (int)((value - min) / (max - min) * USBDevice.deviceParameter_int("AnalogOutputMax"));
                // A position outside the bar's realistic Minimum..Maximum throws here, before
                // setAnalogValue. The catch turns the box red and the device keeps its previous
                // output; the next successful update turns the box white again.
                this.DACvalueBars[index].Value = pos;
                this.DACvalueBoxes[index].BackColor = Color.White;
                USBDevice.setAnalogValue(index, value);
            }
            catch (Exception)
            {
                this.DACvalueBoxes[index].BackColor = Color.Red;
            }
        }

        /// <summary>
        /// Lays out the row panels in Controls, taking list position as row order. Stacked layout:
        /// narrow groups (&lt;248) stretch each row to the client width, wider ones keep 224.
        /// Side-by-side layout: a group narrower than 255 gets one column and is resized to fit its
        /// rows; a wider one gets a grid.
        /// </summary>
        private void groupBox_analogOut_SizeChanged(object sender, EventArgs e)
        {
            if (this.ClientSize.Width - 248 < this.ClientSize.Height)
            { // single column layout when window is vertical
                // split into channels
                if (groupBox_analogOut.Width < 248)
                { // don't order lengthwise
                    for (int i = 0; i < groupBox_analogOut.Controls.Count; ++i)
                    {
                        groupBox_analogOut.Controls[i].Width = groupBox_analogOut.ClientSize.Width - groupBox_analogOut.Left * 2;
                        groupBox_analogOut.Controls[i].Left = 8;
                        groupBox_analogOut.Controls[i].Top = i * groupBox_analogOut.Controls[i].Height + 16;
                    }
                }
                else // keep panel width but order by column
                {
                    for (int i = 0; i < groupBox_analogOut.Controls.Count; ++i)
                    {
                        groupBox_analogOut.Controls[i].Width = 224;
                        groupBox_analogOut.Controls[i].Left = 8;
                        groupBox_analogOut.Controls[i].Top = i * groupBox_analogOut.Controls[i].Height + 16;
                    }
                }
            }
            else
            { // fixed height layout
                // split into channels
                if (groupBox_analogOut.Width < 255)
                { // order lengthwise
                    for (int i = 0; i < groupBox_analogOut.Controls.Count; ++i)
                    {
                        groupBox_analogOut.Controls[i].Width = groupBox_analogOut.ClientSize.Width - this.panel_DACchannel.Left * 2;
                        groupBox_analogOut.Controls[i].Left = 8;
                        groupBox_analogOut.Controls[i].Top = panel_DACchannel.Top + i * this.panel_DACchannel.Height;
                    }
                    groupBox_analogOut.Height = panel_DACchannel.Height * (groupBox_analogOut.Controls.Count) + panel_DACchannel.Top * 2;
                }
                else
                { // order by rows and columns
                    // perRow is the number of 230-pixel columns that fit, and rowCount rounds up.
                    // For example, client width 700 gives 3 per row; 8 channels give 8/3=2, raised
                    // to 3 rows, and the group becomes 56*3+32=200 high and 224*3+16=688 wide.
                    int perRow = groupBox_analogOut.ClientSize.Width / 230;
                    int rowCount = USBDevice.deviceParameter_int("AnalogOutputChannels") / perRow;
                    if (rowCount * perRow < USBDevice.deviceParameter_int("AnalogOutputChannels"))
                        ++rowCount;
                    for (int j = 0; (j < rowCount); ++j)
                        for (int i = 0; (i < perRow); ++i)
                        {
                            // Skips grid cells past the last panel when the channel count does not
                            // fill the final row.
                            if (j * perRow + i < groupBox_analogOut.Controls.Count)
                            {
                                groupBox_analogOut.Controls[j * perRow + i].Width = 224;
                                groupBox_analogOut.Controls[j * perRow + i].Left = 8 + groupBox_analogOut.Controls[j * perRow + i].Width * i;
                                groupBox_analogOut.Controls[j * perRow + i].Top = 16 + groupBox_analogOut.Controls[j * perRow + i].Height * j;
                            }
                        }
                    groupBox_analogOut.Height = panel_DACchannel.Height * rowCount + panel_DACchannel.Top * 2;
                    groupBox_analogOut.Width = panel_DACchannel.Width * perRow + panel_DACchannel.Left * 2;
                }
            }
        }

        /// <summary>
        /// Runs every 500 ms while the timer is enabled; one tick takes one reading.
        /// </summary>
        private void timer1_Tick(object sender, System.EventArgs e)
        {
            updateInput();
        }

        /// <summary>
        /// Adds one scaled reading per tick and plots the mean once avgCount reaches the chosen
        /// averaging count. For example, with averaging 4 a point appears every 2 s; readings 1.0,
        /// 1.2, 0.9 and 1.1 give 4.2/4 = 1.05, shown as "1.0500V".
        /// </summary>
        private void updateInput()
        {
            // I have made the selected channel to be a channel name 
            // and since the name is the same o both input (voltage) channels it should work
			double volts = USBDevice.getAnalogValue(this.selectedChannel, "");
            volts *= gainFactor;
            avgSum += volts;
            ++avgCount;
			if (avgCount == Convert.ToInt16(comboBox_avgCount.Items[comboBox_avgCount.SelectedIndex].ToString()))
			{
				volts = avgSum/avgCount;
				avgCount = 0;
				avgSum = 0;
				waveformGraph1.PlotYAppend(volts);

				// added the cursor a reference
				double[] ys = waveformPlot1.GetYData();
			    double sum = 0.0;
			    foreach (double y in ys)
			        sum += y;
			    xyCursor1.YPosition = sum /ys.Length;
				label_thousandAvg.Text = "Last " + ys.Length.ToString()+ " points average: " + xyCursor1.YPosition.ToString("F4") + "V";

                // Readings between -1 and 1 V are shown in millivolts: 0.0423 V becomes "42.3mV".
                if ((volts < 1) && (volts > -1))
                {
                    label_voltage.Text = (volts * 1000).ToString("#0.0") + "mV";
                }
                else
                {
                    label_voltage.Text = volts.ToString("#0.0000") + "V";
                }
            }
        }

        private void AnalogIO_VisibleChanged(object sender, System.EventArgs e)
        {
            // Readings are taken only while the panel is visible; hiding it stops the timer until
            // it is shown again.
            timer1.Enabled = this.Visible;
        }

        private void comboBox_avgCount_SelectionChangeCommitted(object sender, System.EventArgs e)
        {
            // Drops the partial block so the next plotted point uses only readings taken with the
            // new count.
            avgSum = 0;
            avgCount = 0;
        }

        /// <summary>
        /// Called both by the user's choice and from code with null arguments, so sender and e are
        /// never used. Clearing the graph at the end leaves only points from the new channel.
        /// </summary>
        private void comboBox_inputChannel_SelectionChangeCommitted(object sender, System.EventArgs e)
        {
            avgSum = 0;
            avgCount = 0;
            selectedChannel = comboBox_inputChannel.Items[comboBox_inputChannel.SelectedIndex].ToString();
            ArrayList ranges = USBDevice.AnalogStream.VoltageRanges(selectedChannel);
            if (ranges.Count > 1)
            {
                comboBox_range.DropDownStyle = ComboBoxStyle.DropDownList;
                comboBox_range.Items.Clear();
                foreach (double[] range in ranges) // gain reads the other way, higher g is lower range
                {
                    string entry = range[0] + " V to " + range[1] + " V";
                    comboBox_range.Items.Add(entry);
                }
                // Reuses the previous range index in the new list, then applies its gain through
                // the range handler.
                comboBox_range.SelectedIndex = prevGain; // assume it was a reset of the gain
                this.comboBox_range_SelectionChangeCommitted(null, null);
                comboBox_range.Enabled = true;
            }
            else
            {
                comboBox_range.Enabled = false;
                // DropDown style lets Text show the single range, which is not one of the list
                // items.
                comboBox_range.DropDownStyle = ComboBoxStyle.DropDown;
                gainFactor = 1;
                double[] range = (double[])ranges[0];
                comboBox_range.Text = range[0] + " V to " + range[1] + " V";
                // With no gain choice, the axis simply spans the channel's only range.
                yAxis1.Range = new NationalInstruments.UI.Range(range[0], range[1]);
            }
            waveformGraph1.ClearData();
        }

        private void comboBox_range_SelectionChangeCommitted(object sender, System.EventArgs e)
        {
            // Parses the text format built in AnalogIO_Load: "-1.5 V to 1.5 V" gives min -1.5 and
            // max 1.5. The device sets the gain for that maximum and returns the factor applied to
            // later readings. The index is stored so that a later channel change can select the
            // same range again.
            prevGain = comboBox_range.SelectedIndex;
            string prange = comboBox_range.Text;
            string[] Srange = prange.Split(' ');
            double min = Convert.ToDouble(Srange[0]);
            double max = Convert.ToDouble(Srange[3]);
            gainFactor = USBDevice.setAnalogInputGain(comboBox_inputChannel.Text, "", max);
            yAxis1.Range = new NationalInstruments.UI.Range(min, max);
        }
	}
}
