using System;
using IOBoard_Feature_SpectrumAnalyzer;
using System.Windows.Forms;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Collections.Generic;
using NationalInstruments.UI;
using NationalInstruments.UI.WindowsForms;
using NationalInstruments.Analysis;
using NationalInstruments.Analysis.Dsp;
using NationalInstruments.Analysis.Monitoring;
using PlugIn;

namespace IOBoard_Feature_SpectrumAnalyzer
{
	public partial class SpectrumAnalyzer : System.Windows.Forms.UserControl, FeatureControl
	{
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			ActiproSoftware.UIStudio.Dock.VisualStudio2005DockRenderer visualStudio2005DockRenderer1 = new ActiproSoftware.UIStudio.Dock.VisualStudio2005DockRenderer();
			ActiproSoftware.Drawing.MultiColorLinearGradient multiColorLinearGradient1 = new ActiproSoftware.Drawing.MultiColorLinearGradient();
			ActiproSoftware.Drawing.MultiColorLinearGradient multiColorLinearGradient2 = new ActiproSoftware.Drawing.MultiColorLinearGradient();
			ActiproSoftware.UIStudio.TabStrip.VisualStudio2005DocumentWindowTabStripRenderer visualStudio2005DocumentWindowTabStripRenderer1 = new ActiproSoftware.UIStudio.TabStrip.VisualStudio2005DocumentWindowTabStripRenderer();
			ActiproSoftware.Drawing.MultiColorLinearGradient multiColorLinearGradient3 = new ActiproSoftware.Drawing.MultiColorLinearGradient();
			ActiproSoftware.Drawing.MultiColorLinearGradient multiColorLinearGradient4 = new ActiproSoftware.Drawing.MultiColorLinearGradient();
			ActiproSoftware.UIStudio.TabStrip.VisualStudio2005ToolWindowTabStripRenderer visualStudio2005ToolWindowTabStripRenderer1 = new ActiproSoftware.UIStudio.TabStrip.VisualStudio2005ToolWindowTabStripRenderer();
			ActiproSoftware.Drawing.MultiColorLinearGradient multiColorLinearGradient5 = new ActiproSoftware.Drawing.MultiColorLinearGradient();
			ActiproSoftware.Drawing.MultiColorLinearGradient multiColorLinearGradient6 = new ActiproSoftware.Drawing.MultiColorLinearGradient();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(SpectrumAnalyzer));
			this.smartToolBar1 = new Xceed.SmartUI.Controls.ToolBar.SmartToolBar(this.components);
			this.menuTool_options = new Xceed.SmartUI.Controls.ToolBar.MenuTool("Options");
			this.popupMenuItem_dataMode = new Xceed.SmartUI.Controls.MenuBar.PopupMenuItem("Data Mode");
			this.checkMenuItem_stream = new Xceed.SmartUI.Controls.MenuBar.CheckMenuItem("Stream");
			this.checkMenuItem_highspeed = new Xceed.SmartUI.Controls.MenuBar.CheckMenuItem("High Speed");
			this.popupMenuItem_averaging = new Xceed.SmartUI.Controls.MenuBar.PopupMenuItem("Averaging");
			this.checkMenuItem_avgOff = new Xceed.SmartUI.Controls.MenuBar.CheckMenuItem("1");
			this.checkMenuItem_avg2 = new Xceed.SmartUI.Controls.MenuBar.CheckMenuItem("2");
			this.checkMenuItem_avg4 = new Xceed.SmartUI.Controls.MenuBar.CheckMenuItem("4");
			this.checkMenuItem_avg8 = new Xceed.SmartUI.Controls.MenuBar.CheckMenuItem("8");
			this.checkMenuItem_avg16 = new Xceed.SmartUI.Controls.MenuBar.CheckMenuItem("16");
			this.checkMenuItem_avg32 = new Xceed.SmartUI.Controls.MenuBar.CheckMenuItem("32");
			this.checkMenuItem_avg64 = new Xceed.SmartUI.Controls.MenuBar.CheckMenuItem("64");
			this.popupMenuItem_verticalUnits = new Xceed.SmartUI.Controls.MenuBar.PopupMenuItem("Vertical Units");
			this.checkMenuItem_dbm = new Xceed.SmartUI.Controls.MenuBar.CheckMenuItem("dBm");
			this.checkMenuItem_dbvrms = new Xceed.SmartUI.Controls.MenuBar.CheckMenuItem("dBVrms");
			this.checkMenuItem_dbvpk = new Xceed.SmartUI.Controls.MenuBar.CheckMenuItem("dBVpk");
			this.checkMenuItem_vrms = new Xceed.SmartUI.Controls.MenuBar.CheckMenuItem("Vrms");
			this.checkMenuItem_vpk = new Xceed.SmartUI.Controls.MenuBar.CheckMenuItem("Vpk");
			this.popupMenuItem_windowing = new Xceed.SmartUI.Controls.MenuBar.PopupMenuItem("Windowing");
			this.checkMenuItem_rectangular = new Xceed.SmartUI.Controls.MenuBar.CheckMenuItem("Rectangular");
			this.checkMenuItem_hanning = new Xceed.SmartUI.Controls.MenuBar.CheckMenuItem("Hanning");
			this.checkMenuItem_hamming = new Xceed.SmartUI.Controls.MenuBar.CheckMenuItem("Hamming");
			this.checkMenuItem_blackmanharris = new Xceed.SmartUI.Controls.MenuBar.CheckMenuItem("Blackman-Harris");
			this.checkMenuItem_exactblackman = new Xceed.SmartUI.Controls.MenuBar.CheckMenuItem("Exact Blackman");
			this.checkMenuItem_blackman = new Xceed.SmartUI.Controls.MenuBar.CheckMenuItem("Blackman");
			this.checkMenuItem_flattop = new Xceed.SmartUI.Controls.MenuBar.CheckMenuItem("Flat Top");
			this.checkMenuItem_4termblackmanharris = new Xceed.SmartUI.Controls.MenuBar.CheckMenuItem("4-term Blackman-Harris");
			this.checkMenuItem_7termblackmanharris = new Xceed.SmartUI.Controls.MenuBar.CheckMenuItem("7-term Blackman-Harris");
			this.checkMenuItem_lowsidelobe = new Xceed.SmartUI.Controls.MenuBar.CheckMenuItem("LowSidelobe");
			this.popupMenuItem_peakThreshold = new Xceed.SmartUI.Controls.MenuBar.PopupMenuItem("Peak Threshold");
			this.checkMenuItem_peakThreshold_mean = new Xceed.SmartUI.Controls.MenuBar.CheckMenuItem("μ");
			this.checkMenuItem_peakThreshold_sigma = new Xceed.SmartUI.Controls.MenuBar.CheckMenuItem("μ + σ");
			this.checkMenuItem_peakThreshold_2sigma = new Xceed.SmartUI.Controls.MenuBar.CheckMenuItem("μ + 2σ");
			this.checkMenuItem_peakThreshold_3sigma = new Xceed.SmartUI.Controls.MenuBar.CheckMenuItem("μ + 3σ");
			this.checkMenuItem_peakThreshold_4sigma = new Xceed.SmartUI.Controls.MenuBar.CheckMenuItem("μ + 4σ");
			this.checkMenuItem_peakThreshold_5sigma = new Xceed.SmartUI.Controls.MenuBar.CheckMenuItem("μ + 5σ");
			this.separatorMenuItem2 = new Xceed.SmartUI.Controls.MenuBar.SeparatorMenuItem();
			this.checkMenuItem_peakThreshold_display = new Xceed.SmartUI.Controls.MenuBar.CheckMenuItem("Display Threshold");
			this.menuTool_overlay = new Xceed.SmartUI.Controls.ToolBar.MenuTool("Overlay");
			this.popupMenuItem_displayOverlay = new Xceed.SmartUI.Controls.MenuBar.PopupMenuItem("Display Overlay...");
			this.checkMenuItem_displayOverlay1 = new Xceed.SmartUI.Controls.MenuBar.CheckMenuItem("Overlay 1");
			this.checkMenuItem_displayOverlay2 = new Xceed.SmartUI.Controls.MenuBar.CheckMenuItem("Overlay 2");
			this.popupMenuItem_saveOverlay = new Xceed.SmartUI.Controls.MenuBar.PopupMenuItem("Save Overlay...");
			this.menuItem_saveOverlay1 = new Xceed.SmartUI.Controls.MenuBar.MenuItem("Overlay 1");
			this.menuItem_saveOverlay2 = new Xceed.SmartUI.Controls.MenuBar.MenuItem("Overlay 2");
			this.menuTool_windows = new Xceed.SmartUI.Controls.ToolBar.MenuTool("Windows");
			this.dockManager1 = new ActiproSoftware.UIStudio.Dock.DockManager();
			this.toolWindow_freqspan = new ActiproSoftware.UIStudio.Dock.ToolWindow();
			this.label_updateTime = new System.Windows.Forms.Label();
			this.numericUpDown_startFreq = new System.Windows.Forms.NumericUpDown();
			this.panelCenter = new System.Windows.Forms.Panel();
			this.numericUpDown_spanFreq = new System.Windows.Forms.NumericUpDown();
			this.numericUpDown_centerFreq = new System.Windows.Forms.NumericUpDown();
			this.comboBox_centerFreqUnits = new System.Windows.Forms.ComboBox();
			this.comboBox_spanFreqUnits = new System.Windows.Forms.ComboBox();
			this.label13 = new System.Windows.Forms.Label();
			this.label14 = new System.Windows.Forms.Label();
			this.panelStop = new System.Windows.Forms.Panel();
			this.numericUpDown_stopFreq = new System.Windows.Forms.NumericUpDown();
			this.comboBox_stopFreqUnits = new System.Windows.Forms.ComboBox();
			this.label15 = new System.Windows.Forms.Label();
			this.label16 = new System.Windows.Forms.Label();
			this.comboBox_startFreqUnits = new System.Windows.Forms.ComboBox();
			this.toolWindow_controls = new ActiproSoftware.UIStudio.Dock.ToolWindow();
			this.label_averaging_on = new System.Windows.Forms.Label();
			this.label34 = new System.Windows.Forms.Label();
			this.led_overrange = new NationalInstruments.UI.WindowsForms.Led();
			this.label_enableCh1 = new System.Windows.Forms.Label();
			this.label_enableCh2 = new System.Windows.Forms.Label();
			this.comboBox_inputCh2 = new System.Windows.Forms.ComboBox();
			this.switch_enableCh1 = new NationalInstruments.UI.WindowsForms.Switch();
			this.switch_enableCh2 = new NationalInstruments.UI.WindowsForms.Switch();
			this.label3 = new System.Windows.Forms.Label();
			this.label_status = new System.Windows.Forms.Label();
			this.button_timeDomainView = new System.Windows.Forms.Button();
			this.button_start = new System.Windows.Forms.Button();
			this.comboBox_inputCh1 = new System.Windows.Forms.ComboBox();
			this.label5 = new System.Windows.Forms.Label();
			this.groupBox1 = new System.Windows.Forms.GroupBox();
			this.numericUpDown_verticalMax = new System.Windows.Forms.NumericUpDown();
			this.numericUpDown_verticalMin = new System.Windows.Forms.NumericUpDown();
			this.label_verticalMaxUnit = new System.Windows.Forms.Label();
			this.label_verticalMinUnit = new System.Windows.Forms.Label();
			this.label8 = new System.Windows.Forms.Label();
			this.label7 = new System.Windows.Forms.Label();
			this.comboBox_verticalMode = new System.Windows.Forms.ComboBox();
			this.label6 = new System.Windows.Forms.Label();
			this.waveformGraph = new NationalInstruments.UI.WindowsForms.WaveformGraph();
			this.horizontalCursor2 = new NationalInstruments.UI.XYCursor();
			this.ch1Plot = new NationalInstruments.UI.WaveformPlot();
			this.xAxis = new NationalInstruments.UI.XAxis();
			this.yAxis = new NationalInstruments.UI.YAxis();
			this.horizontalCursor1 = new NationalInstruments.UI.XYCursor();
			this.verticalCursor2 = new NationalInstruments.UI.XYCursor();
			this.verticalCursor1 = new NationalInstruments.UI.XYCursor();
			this.marker2 = new NationalInstruments.UI.XYCursor();
			this.marker1 = new NationalInstruments.UI.XYCursor();
			this.markerThreshold2 = new NationalInstruments.UI.XYCursor();
			this.markerThreshold1 = new NationalInstruments.UI.XYCursor();
			this.ch2Plot = new NationalInstruments.UI.WaveformPlot();
			this.ch1Plot_saved1 = new NationalInstruments.UI.WaveformPlot();
			this.ch2Plot_saved1 = new NationalInstruments.UI.WaveformPlot();
			this.ch1Plot_saved2 = new NationalInstruments.UI.WaveformPlot();
			this.ch2Plot_saved2 = new NationalInstruments.UI.WaveformPlot();
			this.toolWindowContainer1 = new ActiproSoftware.UIStudio.Dock.ToolWindowContainer();
			this.toolWindow_markers = new ActiproSoftware.UIStudio.Dock.ToolWindow();
			this.checkBox_enableMarker2 = new System.Windows.Forms.CheckBox();
			this.button_maxPeak2 = new System.Windows.Forms.Button();
			this.button_leftPeak2 = new System.Windows.Forms.Button();
			this.button_rightPeak2 = new System.Windows.Forms.Button();
			this.button_maxPeak1 = new System.Windows.Forms.Button();
			this.button_leftPeak1 = new System.Windows.Forms.Button();
			this.button_rightPeak1 = new System.Windows.Forms.Button();
			this.label_marker1Y = new System.Windows.Forms.Label();
			this.label_marker1X = new System.Windows.Forms.Label();
			this.label_markerDeltaY = new System.Windows.Forms.Label();
			this.label_markerDeltaX = new System.Windows.Forms.Label();
			this.label_marker2Y = new System.Windows.Forms.Label();
			this.label_marker2X = new System.Windows.Forms.Label();
			this.checkBox_enableMarker1 = new System.Windows.Forms.CheckBox();
			this.label17 = new System.Windows.Forms.Label();
			this.label18 = new System.Windows.Forms.Label();
			this.label1 = new System.Windows.Forms.Label();
			this.tool_options = new Xceed.SmartUI.Controls.ToolBar.Tool("Options");
			this.popupMenuItem1 = new Xceed.SmartUI.Controls.MenuBar.PopupMenuItem("popupMenuItem1");
			this.menuItem_avg1 = new Xceed.SmartUI.Controls.MenuBar.MenuItem("1");
			this.menuItem_avg2 = new Xceed.SmartUI.Controls.MenuBar.MenuItem("2");
			this.menuItem_avg4 = new Xceed.SmartUI.Controls.MenuBar.MenuItem("4");
			this.menuItem_avg8 = new Xceed.SmartUI.Controls.MenuBar.MenuItem("8");
			this.menuItem_avg16 = new Xceed.SmartUI.Controls.MenuBar.MenuItem("16");
			this.menuItem_avg32 = new Xceed.SmartUI.Controls.MenuBar.MenuItem("32");
			this.menuItem_avg64 = new Xceed.SmartUI.Controls.MenuBar.MenuItem("64");
			this.menuItem1 = new Xceed.SmartUI.Controls.MenuBar.MenuItem("menuItem1");
			this.toolWindowContainer3 = new ActiproSoftware.UIStudio.Dock.ToolWindowContainer();
			this.toolWindowContainer2 = new ActiproSoftware.UIStudio.Dock.ToolWindowContainer();
			this.toolWindowContainer4 = new ActiproSoftware.UIStudio.Dock.ToolWindowContainer();
			this.toolWindow_cursors = new ActiproSoftware.UIStudio.Dock.ToolWindow();
			this.label_Vcursor1 = new System.Windows.Forms.Label();
			this.label_Vcursor2 = new System.Windows.Forms.Label();
			this.label_Vdelta = new System.Windows.Forms.Label();
			this.label_Hcursor1 = new System.Windows.Forms.Label();
			this.label_Hcursor2 = new System.Windows.Forms.Label();
			this.checkBox_verticalCursors = new System.Windows.Forms.CheckBox();
			this.checkBox_horizontalCursors = new System.Windows.Forms.CheckBox();
			this.label_Hdelta = new System.Windows.Forms.Label();
			this.dockContainerContainer1 = new ActiproSoftware.UIStudio.Dock.DockContainerContainer();
			this.menuTool_view = new Xceed.SmartUI.Controls.ToolBar.MenuTool("View");
			this.checkMenuItem1 = new Xceed.SmartUI.Controls.MenuBar.CheckMenuItem("checkMenuItem1");
			this.checkMenuItem2 = new Xceed.SmartUI.Controls.MenuBar.CheckMenuItem("checkMenuItem2");
			this.helpProvider1 = new System.Windows.Forms.HelpProvider();
			((System.ComponentModel.ISupportInitialize)(this.smartToolBar1)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.dockManager1)).BeginInit();
			this.toolWindow_freqspan.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.numericUpDown_startFreq)).BeginInit();
			this.panelCenter.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.numericUpDown_spanFreq)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.numericUpDown_centerFreq)).BeginInit();
			this.panelStop.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.numericUpDown_stopFreq)).BeginInit();
			this.toolWindow_controls.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.led_overrange)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.switch_enableCh1)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.switch_enableCh2)).BeginInit();
			this.groupBox1.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.numericUpDown_verticalMax)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.numericUpDown_verticalMin)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.waveformGraph)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.horizontalCursor2)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.horizontalCursor1)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.verticalCursor2)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.verticalCursor1)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.marker2)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.marker1)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.markerThreshold2)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.markerThreshold1)).BeginInit();
			this.toolWindowContainer1.SuspendLayout();
			this.toolWindow_markers.SuspendLayout();
			this.toolWindowContainer3.SuspendLayout();
			this.toolWindowContainer2.SuspendLayout();
			this.toolWindowContainer4.SuspendLayout();
			this.toolWindow_cursors.SuspendLayout();
			this.dockContainerContainer1.SuspendLayout();
			this.SuspendLayout();
			// 
			// smartToolBar1
			// 
			this.smartToolBar1.Cursor = System.Windows.Forms.Cursors.Default;
			this.smartToolBar1.Items.AddRange(new Xceed.SmartUI.SmartItem[] {
            this.menuTool_options,
            this.menuTool_overlay,
            this.menuTool_windows});
			this.smartToolBar1.Location = new System.Drawing.Point(0, 0);
			this.smartToolBar1.Name = "smartToolBar1";
			this.smartToolBar1.Size = new System.Drawing.Size(720, 23);
			this.smartToolBar1.TabIndex = 36;
			this.smartToolBar1.Text = "smartToolBar1";
			// 
			// menuTool_options
			// 
			this.menuTool_options.Items.AddRange(new Xceed.SmartUI.SmartItem[] {
            this.popupMenuItem_dataMode,
            this.popupMenuItem_averaging,
            this.popupMenuItem_verticalUnits,
            this.popupMenuItem_windowing,
            this.popupMenuItem_peakThreshold});
			this.menuTool_options.Name = "menuTool_options";
			this.menuTool_options.Text = "Options";
			// 
			// popupMenuItem_dataMode
			// 
			this.popupMenuItem_dataMode.Items.AddRange(new Xceed.SmartUI.SmartItem[] {
            this.checkMenuItem_stream,
            this.checkMenuItem_highspeed});
			this.popupMenuItem_dataMode.Name = "popupMenuItem_dataMode";
			this.popupMenuItem_dataMode.Text = "Data Mode";
			// 
			// checkMenuItem_stream
			// 
			this.checkMenuItem_stream.Name = "checkMenuItem_stream";
			this.checkMenuItem_stream.Text = "Stream";
			this.checkMenuItem_stream.CheckedChanged += new System.EventHandler(this.checkMenuItem_dataModeItem_CheckedChanged);
			this.checkMenuItem_stream.Click += new Xceed.SmartUI.SmartItemClickEventHandler(this.checkMenuItem_stream_Click);
			// 
			// checkMenuItem_highspeed
			// 
			this.checkMenuItem_highspeed.Name = "checkMenuItem_highspeed";
			this.checkMenuItem_highspeed.Text = "High Speed";
			this.checkMenuItem_highspeed.CheckedChanged += new System.EventHandler(this.checkMenuItem_dataModeItem_CheckedChanged);
			this.checkMenuItem_highspeed.Click += new Xceed.SmartUI.SmartItemClickEventHandler(this.checkMenuItem_highspeed_Click);
			// 
			// popupMenuItem_averaging
			// 
			this.popupMenuItem_averaging.Items.AddRange(new Xceed.SmartUI.SmartItem[] {
            this.checkMenuItem_avgOff,
            this.checkMenuItem_avg2,
            this.checkMenuItem_avg4,
            this.checkMenuItem_avg8,
            this.checkMenuItem_avg16,
            this.checkMenuItem_avg32,
            this.checkMenuItem_avg64});
			this.popupMenuItem_averaging.Name = "popupMenuItem_averaging";
			this.popupMenuItem_averaging.Text = "Averaging";
			// 
			// checkMenuItem_avgOff
			// 
			this.checkMenuItem_avgOff.Name = "checkMenuItem_avgOff";
			this.checkMenuItem_avgOff.Tag = "1";
			this.checkMenuItem_avgOff.Text = "Off";
			this.checkMenuItem_avgOff.Click += new Xceed.SmartUI.SmartItemClickEventHandler(this.checkMenuItem_avg_Click);
			// 
			// checkMenuItem_avg2
			// 
			this.checkMenuItem_avg2.Name = "checkMenuItem_avg2";
			this.checkMenuItem_avg2.Tag = "2";
			this.checkMenuItem_avg2.Text = "2";
			this.checkMenuItem_avg2.Click += new Xceed.SmartUI.SmartItemClickEventHandler(this.checkMenuItem_avg_Click);
			// 
			// checkMenuItem_avg4
			// 
			this.checkMenuItem_avg4.Name = "checkMenuItem_avg4";
			this.checkMenuItem_avg4.Tag = "4";
			this.checkMenuItem_avg4.Text = "4";
			this.checkMenuItem_avg4.Click += new Xceed.SmartUI.SmartItemClickEventHandler(this.checkMenuItem_avg_Click);
			// 
			// checkMenuItem_avg8
			// 
			this.checkMenuItem_avg8.Name = "checkMenuItem_avg8";
			this.checkMenuItem_avg8.Tag = "8";
			this.checkMenuItem_avg8.Text = "8";
			this.checkMenuItem_avg8.Click += new Xceed.SmartUI.SmartItemClickEventHandler(this.checkMenuItem_avg_Click);
			// 
			// checkMenuItem_avg16
			// 
			this.checkMenuItem_avg16.Name = "checkMenuItem_avg16";
			this.checkMenuItem_avg16.Tag = "16";
			this.checkMenuItem_avg16.Text = "16";
			this.checkMenuItem_avg16.Click += new Xceed.SmartUI.SmartItemClickEventHandler(this.checkMenuItem_avg_Click);
			// 
			// checkMenuItem_avg32
			// 
			this.checkMenuItem_avg32.Name = "checkMenuItem_avg32";
			this.checkMenuItem_avg32.Tag = "32";
			this.checkMenuItem_avg32.Text = "32";
			this.checkMenuItem_avg32.Click += new Xceed.SmartUI.SmartItemClickEventHandler(this.checkMenuItem_avg_Click);
			// 
			// checkMenuItem_avg64
			// 
			this.checkMenuItem_avg64.Name = "checkMenuItem_avg64";
			this.checkMenuItem_avg64.Tag = "64";
			this.checkMenuItem_avg64.Text = "64";
			this.checkMenuItem_avg64.Click += new Xceed.SmartUI.SmartItemClickEventHandler(this.checkMenuItem_avg_Click);
			// 
			// popupMenuItem_verticalUnits
			// 
			this.popupMenuItem_verticalUnits.Items.AddRange(new Xceed.SmartUI.SmartItem[] {
            this.checkMenuItem_dbm,
            this.checkMenuItem_dbvrms,
            this.checkMenuItem_dbvpk,
            this.checkMenuItem_vrms,
            this.checkMenuItem_vpk});
			this.popupMenuItem_verticalUnits.Name = "popupMenuItem_verticalUnits";
			this.popupMenuItem_verticalUnits.Text = "Vertical Units";
			// 
			// checkMenuItem_dbm
			// 
			this.checkMenuItem_dbm.Name = "checkMenuItem_dbm";
			this.checkMenuItem_dbm.Text = "dBm";
			this.checkMenuItem_dbm.CheckedChanged += new System.EventHandler(this.checkMenuItem_verticalUnits_CheckedChanged);
			this.checkMenuItem_dbm.Click += new Xceed.SmartUI.SmartItemClickEventHandler(this.checkMenuItem_verticalUnits_Click);
			// 
			// checkMenuItem_dbvrms
			// 
			this.checkMenuItem_dbvrms.Name = "checkMenuItem_dbvrms";
			this.checkMenuItem_dbvrms.Text = "dBVrms";
			this.checkMenuItem_dbvrms.CheckedChanged += new System.EventHandler(this.checkMenuItem_verticalUnits_CheckedChanged);
			this.checkMenuItem_dbvrms.Click += new Xceed.SmartUI.SmartItemClickEventHandler(this.checkMenuItem_verticalUnits_Click);
			// 
			// checkMenuItem_dbvpk
			// 
			this.checkMenuItem_dbvpk.Name = "checkMenuItem_dbvpk";
			this.checkMenuItem_dbvpk.Text = "dBVpk";
			this.checkMenuItem_dbvpk.CheckedChanged += new System.EventHandler(this.checkMenuItem_verticalUnits_CheckedChanged);
			this.checkMenuItem_dbvpk.Click += new Xceed.SmartUI.SmartItemClickEventHandler(this.checkMenuItem_verticalUnits_Click);
			// 
			// checkMenuItem_vrms
			// 
			this.checkMenuItem_vrms.Name = "checkMenuItem_vrms";
			this.checkMenuItem_vrms.Text = "Vrms";
			this.checkMenuItem_vrms.CheckedChanged += new System.EventHandler(this.checkMenuItem_verticalUnits_CheckedChanged);
			this.checkMenuItem_vrms.Click += new Xceed.SmartUI.SmartItemClickEventHandler(this.checkMenuItem_verticalUnits_Click);
			// 
			// checkMenuItem_vpk
			// 
			this.checkMenuItem_vpk.Name = "checkMenuItem_vpk";
			this.checkMenuItem_vpk.Text = "Vpk";
			this.checkMenuItem_vpk.CheckedChanged += new System.EventHandler(this.checkMenuItem_verticalUnits_CheckedChanged);
			this.checkMenuItem_vpk.Click += new Xceed.SmartUI.SmartItemClickEventHandler(this.checkMenuItem_verticalUnits_Click);
			// 
			// popupMenuItem_windowing
			// 
			this.popupMenuItem_windowing.Items.AddRange(new Xceed.SmartUI.SmartItem[] {
            this.checkMenuItem_rectangular,
            this.checkMenuItem_hanning,
            this.checkMenuItem_hamming,
            this.checkMenuItem_blackmanharris,
            this.checkMenuItem_exactblackman,
            this.checkMenuItem_blackman,
            this.checkMenuItem_flattop,
            this.checkMenuItem_4termblackmanharris,
            this.checkMenuItem_7termblackmanharris,
            this.checkMenuItem_lowsidelobe});
			this.popupMenuItem_windowing.Name = "popupMenuItem_windowing";
			this.popupMenuItem_windowing.Text = "Windowing";
			// 
			// checkMenuItem_rectangular
			// 
			this.checkMenuItem_rectangular.Name = "checkMenuItem_rectangular";
			this.checkMenuItem_rectangular.Text = "Rectangular";
			this.checkMenuItem_rectangular.CheckedChanged += new System.EventHandler(this.checkMenuItem_windowing_CheckedChanged);
			this.checkMenuItem_rectangular.Click += new Xceed.SmartUI.SmartItemClickEventHandler(this.checkMenuItem_windowing_Click);
			// 
			// checkMenuItem_hanning
			// 
			this.checkMenuItem_hanning.Name = "checkMenuItem_hanning";
			this.checkMenuItem_hanning.Text = "Hanning";
			this.checkMenuItem_hanning.CheckedChanged += new System.EventHandler(this.checkMenuItem_windowing_CheckedChanged);
			this.checkMenuItem_hanning.Click += new Xceed.SmartUI.SmartItemClickEventHandler(this.checkMenuItem_windowing_Click);
			// 
			// checkMenuItem_hamming
			// 
			this.checkMenuItem_hamming.Name = "checkMenuItem_hamming";
			this.checkMenuItem_hamming.Text = "Hamming";
			this.checkMenuItem_hamming.CheckedChanged += new System.EventHandler(this.checkMenuItem_windowing_CheckedChanged);
			this.checkMenuItem_hamming.Click += new Xceed.SmartUI.SmartItemClickEventHandler(this.checkMenuItem_windowing_Click);
			// 
			// checkMenuItem_blackmanharris
			// 
			this.checkMenuItem_blackmanharris.Name = "checkMenuItem_blackmanharris";
			this.checkMenuItem_blackmanharris.Text = "Blackman-Harris";
			this.checkMenuItem_blackmanharris.CheckedChanged += new System.EventHandler(this.checkMenuItem_windowing_CheckedChanged);
			this.checkMenuItem_blackmanharris.Click += new Xceed.SmartUI.SmartItemClickEventHandler(this.checkMenuItem_windowing_Click);
			// 
			// checkMenuItem_exactblackman
			// 
			this.checkMenuItem_exactblackman.Name = "checkMenuItem_exactblackman";
			this.checkMenuItem_exactblackman.Text = "Exact Blackman";
			this.checkMenuItem_exactblackman.CheckedChanged += new System.EventHandler(this.checkMenuItem_windowing_CheckedChanged);
			this.checkMenuItem_exactblackman.Click += new Xceed.SmartUI.SmartItemClickEventHandler(this.checkMenuItem_windowing_Click);
			// 
			// checkMenuItem_blackman
			// 
			this.checkMenuItem_blackman.Name = "checkMenuItem_blackman";
			this.checkMenuItem_blackman.Text = "Blackman";
			this.checkMenuItem_blackman.CheckedChanged += new System.EventHandler(this.checkMenuItem_windowing_CheckedChanged);
			this.checkMenuItem_blackman.Click += new Xceed.SmartUI.SmartItemClickEventHandler(this.checkMenuItem_windowing_Click);
			// 
			// checkMenuItem_flattop
			// 
			this.checkMenuItem_flattop.Name = "checkMenuItem_flattop";
			this.checkMenuItem_flattop.Text = "Flat Top";
			this.checkMenuItem_flattop.CheckedChanged += new System.EventHandler(this.checkMenuItem_windowing_CheckedChanged);
			this.checkMenuItem_flattop.Click += new Xceed.SmartUI.SmartItemClickEventHandler(this.checkMenuItem_windowing_Click);
			// 
			// checkMenuItem_4termblackmanharris
			// 
			this.checkMenuItem_4termblackmanharris.Name = "checkMenuItem_4termblackmanharris";
			this.checkMenuItem_4termblackmanharris.Text = "4-term Blackman-Harris";
			this.checkMenuItem_4termblackmanharris.CheckedChanged += new System.EventHandler(this.checkMenuItem_windowing_CheckedChanged);
			this.checkMenuItem_4termblackmanharris.Click += new Xceed.SmartUI.SmartItemClickEventHandler(this.checkMenuItem_windowing_Click);
			// 
			// checkMenuItem_7termblackmanharris
			// 
			this.checkMenuItem_7termblackmanharris.Name = "checkMenuItem_7termblackmanharris";
			this.checkMenuItem_7termblackmanharris.Text = "7-term Blackman-Harris";
			this.checkMenuItem_7termblackmanharris.CheckedChanged += new System.EventHandler(this.checkMenuItem_windowing_CheckedChanged);
			this.checkMenuItem_7termblackmanharris.Click += new Xceed.SmartUI.SmartItemClickEventHandler(this.checkMenuItem_windowing_Click);
			// 
			// checkMenuItem_lowsidelobe
			// 
			this.checkMenuItem_lowsidelobe.Name = "checkMenuItem_lowsidelobe";
			this.checkMenuItem_lowsidelobe.Text = "LowSidelobe";
			this.checkMenuItem_lowsidelobe.CheckedChanged += new System.EventHandler(this.checkMenuItem_windowing_CheckedChanged);
			this.checkMenuItem_lowsidelobe.Click += new Xceed.SmartUI.SmartItemClickEventHandler(this.checkMenuItem_windowing_Click);
			// 
			// popupMenuItem_peakThreshold
			// 
			this.popupMenuItem_peakThreshold.Items.AddRange(new Xceed.SmartUI.SmartItem[] {
            this.checkMenuItem_peakThreshold_mean,
            this.checkMenuItem_peakThreshold_sigma,
            this.checkMenuItem_peakThreshold_2sigma,
            this.checkMenuItem_peakThreshold_3sigma,
            this.checkMenuItem_peakThreshold_4sigma,
            this.checkMenuItem_peakThreshold_5sigma,
            this.separatorMenuItem2,
            this.checkMenuItem_peakThreshold_display});
			this.popupMenuItem_peakThreshold.Name = "popupMenuItem_peakThreshold";
			this.popupMenuItem_peakThreshold.Text = "Peak Threshold";
			// 
			// checkMenuItem_peakThreshold_mean
			// 
			this.checkMenuItem_peakThreshold_mean.Name = "checkMenuItem_peakThreshold_mean";
			this.checkMenuItem_peakThreshold_mean.Text = "μ";
			this.checkMenuItem_peakThreshold_mean.Checked = true;
			this.checkMenuItem_peakThreshold_mean.CheckedChanged += new System.EventHandler(this.checkMenuItem_peakThreshold_mean_CheckedChanged);
			// 
			// checkMenuItem_peakThreshold_sigma
			// 
			this.checkMenuItem_peakThreshold_sigma.Name = "checkMenuItem_peakThreshold_sigma";
			this.checkMenuItem_peakThreshold_sigma.Text = "μ + σ";
			this.checkMenuItem_peakThreshold_sigma.CheckedChanged += new System.EventHandler(this.checkMenuItem_peakThreshold_sigma_CheckedChanged);
			// 
			// checkMenuItem_peakThreshold_2sigma
			// 
			this.checkMenuItem_peakThreshold_2sigma.Name = "checkMenuItem_peakThreshold_2sigma";
			this.checkMenuItem_peakThreshold_2sigma.Text = "μ + 2σ";
			this.checkMenuItem_peakThreshold_2sigma.CheckedChanged += new System.EventHandler(this.checkMenuItem_peakThreshold_2sigma_CheckedChanged);
			// 
			// checkMenuItem_peakThreshold_3sigma
			// 
			this.checkMenuItem_peakThreshold_3sigma.Name = "checkMenuItem_peakThreshold_3sigma";
			this.checkMenuItem_peakThreshold_3sigma.Text = "μ + 3σ";
			this.checkMenuItem_peakThreshold_3sigma.CheckedChanged += new System.EventHandler(this.checkMenuItem_peakThreshold_3sigma_CheckedChanged);
			// 
			// checkMenuItem_peakThreshold_4sigma
			// 
			this.checkMenuItem_peakThreshold_4sigma.Name = "checkMenuItem_peakThreshold_4sigma";
			this.checkMenuItem_peakThreshold_4sigma.Text = "μ + 4σ";
			this.checkMenuItem_peakThreshold_4sigma.CheckedChanged += new System.EventHandler(this.checkMenuItem_peakThreshold_4sigma_CheckedChanged);
			// 
			// checkMenuItem_peakThreshold_5sigma
			// 
			this.checkMenuItem_peakThreshold_5sigma.Name = "checkMenuItem_peakThreshold_5sigma";
			this.checkMenuItem_peakThreshold_5sigma.Text = "μ + 5σ";
			this.checkMenuItem_peakThreshold_5sigma.CheckedChanged += new System.EventHandler(this.checkMenuItem_peakThreshold_5sigma_CheckedChanged);
			// 
			// separatorMenuItem2
			// 
			this.separatorMenuItem2.Name = "separatorMenuItem2";
			// 
			// checkMenuItem_peakThreshold_display
			// 
			this.checkMenuItem_peakThreshold_display.Name = "checkMenuItem_peakThreshold_display";
			this.checkMenuItem_peakThreshold_display.Text = "Display Threshold";
			this.checkMenuItem_peakThreshold_display.CheckedChanged += new System.EventHandler(this.checkMenuItem_peakThreshold_display_CheckedChanged);
			// 
			// menuTool_overlay
			// 
			this.menuTool_overlay.Items.AddRange(new Xceed.SmartUI.SmartItem[] {
            this.popupMenuItem_displayOverlay,
            this.popupMenuItem_saveOverlay});
			this.menuTool_overlay.Name = "menuTool_overlay";
			this.menuTool_overlay.Text = "Overlay";
			// 
			// popupMenuItem_displayOverlay
			// 
			this.popupMenuItem_displayOverlay.Items.AddRange(new Xceed.SmartUI.SmartItem[] {
            this.checkMenuItem_displayOverlay1,
            this.checkMenuItem_displayOverlay2});
			this.popupMenuItem_displayOverlay.Name = "popupMenuItem_displayOverlay";
			this.popupMenuItem_displayOverlay.Text = "Display Overlay...";
			// 
			// checkMenuItem_displayOverlay1
			// 
			this.checkMenuItem_displayOverlay1.Name = "checkMenuItem_displayOverlay1";
			this.checkMenuItem_displayOverlay1.Text = "Overlay 1";
			this.checkMenuItem_displayOverlay1.CheckedChanged += new System.EventHandler(this.checkMenuItem_displayOverlay1_CheckedChanged);
			// 
			// checkMenuItem_displayOverlay2
			// 
			this.checkMenuItem_displayOverlay2.Name = "checkMenuItem_displayOverlay2";
			this.checkMenuItem_displayOverlay2.Text = "Overlay 2";
			this.checkMenuItem_displayOverlay2.CheckedChanged += new System.EventHandler(this.checkMenuItem_displayOverlay2_CheckedChanged);
			// 
			// popupMenuItem_saveOverlay
			// 
			this.popupMenuItem_saveOverlay.Items.AddRange(new Xceed.SmartUI.SmartItem[] {
            this.menuItem_saveOverlay1,
            this.menuItem_saveOverlay2});
			this.popupMenuItem_saveOverlay.Name = "popupMenuItem_saveOverlay";
			this.popupMenuItem_saveOverlay.Text = "Save Overlay...";
			// 
			// menuItem_saveOverlay1
			// 
			this.menuItem_saveOverlay1.Name = "menuItem_saveOverlay1";
			this.menuItem_saveOverlay1.Text = "Overlay 1";
			this.menuItem_saveOverlay1.Click += new Xceed.SmartUI.SmartItemClickEventHandler(this.menuItem_saveOverlay1_Click);
			// 
			// menuItem_saveOverlay2
			// 
			this.menuItem_saveOverlay2.Name = "menuItem_saveOverlay2";
			this.menuItem_saveOverlay2.Text = "Overlay 2";
			this.menuItem_saveOverlay2.Click += new Xceed.SmartUI.SmartItemClickEventHandler(this.menuItem_saveOverlay2_Click);
			// 
			// menuTool_windows
			// 
			this.menuTool_windows.Name = "menuTool_windows";
			this.menuTool_windows.Text = "Windows";
			this.menuTool_windows.OpeningDropDown += new System.EventHandler(this.menuTool_windows_OpeningDropDown);
			// 
			// dockManager1
			// 
			this.dockManager1.AutoHideHideSteps = 1;
			this.dockManager1.AutoHideShowSteps = 1;
			multiColorLinearGradient1.Angle = 90F;
			multiColorLinearGradient1.EndColor = System.Drawing.Color.FromArgb(((int)(((byte)(181)))), ((int)(((byte)(189)))), ((int)(((byte)(210)))));
			multiColorLinearGradient1.IntermediateColors = new ActiproSoftware.Drawing.LinearGradientColorPosition[] {
        new ActiproSoftware.Drawing.LinearGradientColorPosition(System.Drawing.Color.FromArgb(181, 189, 210), 0.5F)};
			multiColorLinearGradient1.StartColor = System.Drawing.Color.FromArgb(181, 189, 210);
			((ActiproSoftware.UIStudio.Dock.VisualStudio2002DockRenderer)(visualStudio2005DockRenderer1)).DockContainerTitleBarButtonHotBackgroundFill = multiColorLinearGradient1;
			multiColorLinearGradient2.Angle = 90F;
			multiColorLinearGradient2.EndColor = System.Drawing.Color.FromArgb(((int)(((byte)(144)))), ((int)(((byte)(156)))), ((int)(((byte)(187)))));
			multiColorLinearGradient2.IntermediateColors = new ActiproSoftware.Drawing.LinearGradientColorPosition[] {
        new ActiproSoftware.Drawing.LinearGradientColorPosition(System.Drawing.Color.FromArgb(144, 156, 187), 0.5F)};
			multiColorLinearGradient2.StartColor = System.Drawing.Color.FromArgb(144, 156, 187);
			((ActiproSoftware.UIStudio.Dock.VisualStudio2002DockRenderer)(visualStudio2005DockRenderer1)).DockContainerTitleBarButtonHotPressedBackgroundFill = multiColorLinearGradient2;
			this.dockManager1.DockRenderer = visualStudio2005DockRenderer1;
			this.dockManager1.HostContainerControl = this;
			this.dockManager1.NextWindowNavigationEnabled = true;
			multiColorLinearGradient3.Angle = 90F;
			multiColorLinearGradient3.EndColor = System.Drawing.Color.FromArgb(((int)(((byte)(181)))), ((int)(((byte)(189)))), ((int)(((byte)(210)))));
			multiColorLinearGradient3.IntermediateColors = new ActiproSoftware.Drawing.LinearGradientColorPosition[] {
        new ActiproSoftware.Drawing.LinearGradientColorPosition(System.Drawing.Color.FromArgb(181, 189, 210), 0.5F)};
			multiColorLinearGradient3.StartColor = System.Drawing.Color.FromArgb(181, 189, 210);
			((ActiproSoftware.UIStudio.TabStrip.VisualStudio2005ToolWindowTabStripRenderer)(visualStudio2005DocumentWindowTabStripRenderer1)).TabStripButtonHotBackgroundFill = multiColorLinearGradient3;
			multiColorLinearGradient4.Angle = 90F;
			multiColorLinearGradient4.EndColor = System.Drawing.Color.FromArgb(((int)(((byte)(144)))), ((int)(((byte)(156)))), ((int)(((byte)(187)))));
			multiColorLinearGradient4.IntermediateColors = new ActiproSoftware.Drawing.LinearGradientColorPosition[] {
        new ActiproSoftware.Drawing.LinearGradientColorPosition(System.Drawing.Color.FromArgb(144, 156, 187), 0.5F)};
			multiColorLinearGradient4.StartColor = System.Drawing.Color.FromArgb(144, 156, 187);
			((ActiproSoftware.UIStudio.TabStrip.VisualStudio2005ToolWindowTabStripRenderer)(visualStudio2005DocumentWindowTabStripRenderer1)).TabStripButtonHotPressedBackgroundFill = multiColorLinearGradient4;
			this.dockManager1.TabbedMdiContainerTabStripRenderer = visualStudio2005DocumentWindowTabStripRenderer1;
			this.dockManager1.TabbedMdiMaximumTabExtent = 150;
			multiColorLinearGradient5.Angle = 90F;
			multiColorLinearGradient5.EndColor = System.Drawing.Color.FromArgb(((int)(((byte)(181)))), ((int)(((byte)(189)))), ((int)(((byte)(210)))));
			multiColorLinearGradient5.IntermediateColors = new ActiproSoftware.Drawing.LinearGradientColorPosition[] {
        new ActiproSoftware.Drawing.LinearGradientColorPosition(System.Drawing.Color.FromArgb(181, 189, 210), 0.5F)};
			multiColorLinearGradient5.StartColor = System.Drawing.Color.FromArgb(181, 189, 210);
			visualStudio2005ToolWindowTabStripRenderer1.TabStripButtonHotBackgroundFill = multiColorLinearGradient5;
			multiColorLinearGradient6.Angle = 90F;
			multiColorLinearGradient6.EndColor = System.Drawing.Color.FromArgb(((int)(((byte)(144)))), ((int)(((byte)(156)))), ((int)(((byte)(187)))));
			multiColorLinearGradient6.IntermediateColors = new ActiproSoftware.Drawing.LinearGradientColorPosition[] {
        new ActiproSoftware.Drawing.LinearGradientColorPosition(System.Drawing.Color.FromArgb(144, 156, 187), 0.5F)};
			multiColorLinearGradient6.StartColor = System.Drawing.Color.FromArgb(144, 156, 187);
			visualStudio2005ToolWindowTabStripRenderer1.TabStripButtonHotPressedBackgroundFill = multiColorLinearGradient6;
			this.dockManager1.ToolWindowContainerTabStripRenderer = visualStudio2005ToolWindowTabStripRenderer1;
			this.dockManager1.ToolWindowsCanBecomeDocuments = false;
			this.dockManager1.ToolWindowsCanClose = false;
			this.dockManager1.ToolWindowsCanDrag = false;
			this.dockManager1.ToolWindowsCanFloat = false;
			this.dockManager1.ToolWindowsHaveOptions = false;
			// 
			// toolWindow_freqspan
			// 
			this.toolWindow_freqspan.Border = new ActiproSoftware.Drawing.SimpleBorder(ActiproSoftware.Drawing.SimpleBorderStyle.Solid1, System.Drawing.SystemColors.ControlDark);
			this.toolWindow_freqspan.Controls.Add(this.label_updateTime);
			this.toolWindow_freqspan.Controls.Add(this.numericUpDown_startFreq);
			this.toolWindow_freqspan.Controls.Add(this.panelCenter);
			this.toolWindow_freqspan.Controls.Add(this.panelStop);
			this.toolWindow_freqspan.Controls.Add(this.label16);
			this.toolWindow_freqspan.Controls.Add(this.comboBox_startFreqUnits);
			this.toolWindow_freqspan.Dock = System.Windows.Forms.DockStyle.Fill;
			this.toolWindow_freqspan.DockManager = this.dockManager1;
			this.toolWindow_freqspan.Location = new System.Drawing.Point(0, 22);
			this.toolWindow_freqspan.Name = "toolWindow_freqspan";
			this.toolWindow_freqspan.Size = new System.Drawing.Size(388, 99);
			this.toolWindow_freqspan.TabIndex = 0;
			this.toolWindow_freqspan.Text = "Frequency Span";
			this.toolWindow_freqspan.SizeChanged += new System.EventHandler(this.toolWindow_freqspan_SizeChanged);
			// 
			// label_updateTime
			// 
			this.label_updateTime.AutoSize = true;
			this.label_updateTime.Location = new System.Drawing.Point(4, 64);
			this.label_updateTime.Name = "label_updateTime";
			this.label_updateTime.Size = new System.Drawing.Size(77, 13);
			this.label_updateTime.TabIndex = 49;
			this.label_updateTime.Text = "time to update:";
			// 
			// numericUpDown_startFreq
			// 
			this.numericUpDown_startFreq.DecimalPlaces = 2;
			this.numericUpDown_startFreq.Location = new System.Drawing.Point(4, 25);
			this.numericUpDown_startFreq.Maximum = new decimal(new int[] {
            1000000,
            0,
            0,
            0});
			this.numericUpDown_startFreq.Name = "numericUpDown_startFreq";
			this.numericUpDown_startFreq.Size = new System.Drawing.Size(80, 20);
			this.numericUpDown_startFreq.TabIndex = 76;
			this.numericUpDown_startFreq.ValueChanged += new System.EventHandler(this.numericUpDown_Freq_ValueChanged);
			// 
			// panelCenter
			// 
			this.panelCenter.Controls.Add(this.numericUpDown_spanFreq);
			this.panelCenter.Controls.Add(this.numericUpDown_centerFreq);
			this.panelCenter.Controls.Add(this.comboBox_centerFreqUnits);
			this.panelCenter.Controls.Add(this.comboBox_spanFreqUnits);
			this.panelCenter.Controls.Add(this.label13);
			this.panelCenter.Controls.Add(this.label14);
			this.panelCenter.Location = new System.Drawing.Point(165, 8);
			this.panelCenter.Name = "panelCenter";
			this.panelCenter.Size = new System.Drawing.Size(152, 80);
			this.panelCenter.TabIndex = 75;
			// 
			// numericUpDown_spanFreq
			// 
			this.numericUpDown_spanFreq.DecimalPlaces = 2;
			this.numericUpDown_spanFreq.Location = new System.Drawing.Point(2, 57);
			this.numericUpDown_spanFreq.Maximum = new decimal(new int[] {
            1000000,
            0,
            0,
            0});
			this.numericUpDown_spanFreq.Name = "numericUpDown_spanFreq";
			this.numericUpDown_spanFreq.Size = new System.Drawing.Size(80, 20);
			this.numericUpDown_spanFreq.TabIndex = 72;
			this.numericUpDown_spanFreq.ValueChanged += new System.EventHandler(this.numericUpDown_Freq_ValueChanged);
			// 
			// numericUpDown_centerFreq
			// 
			this.numericUpDown_centerFreq.DecimalPlaces = 2;
			this.numericUpDown_centerFreq.Location = new System.Drawing.Point(2, 17);
			this.numericUpDown_centerFreq.Maximum = new decimal(new int[] {
            1000000,
            0,
            0,
            0});
			this.numericUpDown_centerFreq.Name = "numericUpDown_centerFreq";
			this.numericUpDown_centerFreq.Size = new System.Drawing.Size(80, 20);
			this.numericUpDown_centerFreq.TabIndex = 71;
			this.numericUpDown_centerFreq.ValueChanged += new System.EventHandler(this.numericUpDown_Freq_ValueChanged);
			// 
			// comboBox_centerFreqUnits
			// 
			this.comboBox_centerFreqUnits.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.comboBox_centerFreqUnits.Items.AddRange(new object[] {
            "Hz",
            "kHz"});
			this.comboBox_centerFreqUnits.Location = new System.Drawing.Point(88, 16);
			this.comboBox_centerFreqUnits.Name = "comboBox_centerFreqUnits";
			this.comboBox_centerFreqUnits.Size = new System.Drawing.Size(56, 21);
			this.comboBox_centerFreqUnits.TabIndex = 67;
			this.comboBox_centerFreqUnits.SelectedIndexChanged += new System.EventHandler(this.comboBox_FreqUnits_SelectedIndexChanged);
			// 
			// comboBox_spanFreqUnits
			// 
			this.comboBox_spanFreqUnits.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.comboBox_spanFreqUnits.Items.AddRange(new object[] {
            "Hz",
            "kHz"});
			this.comboBox_spanFreqUnits.Location = new System.Drawing.Point(88, 56);
			this.comboBox_spanFreqUnits.Name = "comboBox_spanFreqUnits";
			this.comboBox_spanFreqUnits.Size = new System.Drawing.Size(56, 21);
			this.comboBox_spanFreqUnits.TabIndex = 70;
			this.comboBox_spanFreqUnits.SelectedIndexChanged += new System.EventHandler(this.comboBox_FreqUnits_SelectedIndexChanged);
			// 
			// label13
			// 
			this.label13.Location = new System.Drawing.Point(0, 40);
			this.label13.Name = "label13";
			this.label13.Size = new System.Drawing.Size(152, 16);
			this.label13.TabIndex = 68;
			this.label13.Text = "Span:";
			this.label13.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
			// 
			// label14
			// 
			this.label14.Location = new System.Drawing.Point(0, 0);
			this.label14.Name = "label14";
			this.label14.Size = new System.Drawing.Size(152, 16);
			this.label14.TabIndex = 65;
			this.label14.Text = "Center:";
			this.label14.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
			// 
			// panelStop
			// 
			this.panelStop.Controls.Add(this.numericUpDown_stopFreq);
			this.panelStop.Controls.Add(this.comboBox_stopFreqUnits);
			this.panelStop.Controls.Add(this.label15);
			this.panelStop.Location = new System.Drawing.Point(336, 8);
			this.panelStop.Name = "panelStop";
			this.panelStop.Size = new System.Drawing.Size(152, 40);
			this.panelStop.TabIndex = 74;
			// 
			// numericUpDown_stopFreq
			// 
			this.numericUpDown_stopFreq.DecimalPlaces = 2;
			this.numericUpDown_stopFreq.Location = new System.Drawing.Point(4, 17);
			this.numericUpDown_stopFreq.Maximum = new decimal(new int[] {
            1000000,
            0,
            0,
            0});
			this.numericUpDown_stopFreq.Name = "numericUpDown_stopFreq";
			this.numericUpDown_stopFreq.Size = new System.Drawing.Size(80, 20);
			this.numericUpDown_stopFreq.TabIndex = 62;
			this.numericUpDown_stopFreq.ValueChanged += new System.EventHandler(this.numericUpDown_Freq_ValueChanged);
			// 
			// comboBox_stopFreqUnits
			// 
			this.comboBox_stopFreqUnits.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.comboBox_stopFreqUnits.Items.AddRange(new object[] {
            "Hz",
            "kHz"});
			this.comboBox_stopFreqUnits.Location = new System.Drawing.Point(90, 16);
			this.comboBox_stopFreqUnits.Name = "comboBox_stopFreqUnits";
			this.comboBox_stopFreqUnits.Size = new System.Drawing.Size(56, 21);
			this.comboBox_stopFreqUnits.TabIndex = 61;
			this.comboBox_stopFreqUnits.SelectedIndexChanged += new System.EventHandler(this.comboBox_FreqUnits_SelectedIndexChanged);
			// 
			// label15
			// 
			this.label15.Location = new System.Drawing.Point(8, 0);
			this.label15.Name = "label15";
			this.label15.Size = new System.Drawing.Size(136, 16);
			this.label15.TabIndex = 59;
			this.label15.Text = "Stop:";
			this.label15.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
			// 
			// label16
			// 
			this.label16.Location = new System.Drawing.Point(8, 8);
			this.label16.Name = "label16";
			this.label16.Size = new System.Drawing.Size(136, 16);
			this.label16.TabIndex = 71;
			this.label16.Text = "Start:";
			this.label16.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
			// 
			// comboBox_startFreqUnits
			// 
			this.comboBox_startFreqUnits.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.comboBox_startFreqUnits.Items.AddRange(new object[] {
            "Hz",
            "kHz"});
			this.comboBox_startFreqUnits.Location = new System.Drawing.Point(90, 24);
			this.comboBox_startFreqUnits.Name = "comboBox_startFreqUnits";
			this.comboBox_startFreqUnits.Size = new System.Drawing.Size(56, 21);
			this.comboBox_startFreqUnits.TabIndex = 73;
			this.comboBox_startFreqUnits.SelectedIndexChanged += new System.EventHandler(this.comboBox_FreqUnits_SelectedIndexChanged);
			// 
			// toolWindow_controls
			// 
			this.toolWindow_controls.AutoScroll = true;
			this.toolWindow_controls.Border = new ActiproSoftware.Drawing.SimpleBorder(ActiproSoftware.Drawing.SimpleBorderStyle.Solid1, System.Drawing.SystemColors.ControlDark);
			this.toolWindow_controls.Controls.Add(this.label_averaging_on);
			this.toolWindow_controls.Controls.Add(this.label34);
			this.toolWindow_controls.Controls.Add(this.led_overrange);
			this.toolWindow_controls.Controls.Add(this.label_enableCh1);
			this.toolWindow_controls.Controls.Add(this.label_enableCh2);
			this.toolWindow_controls.Controls.Add(this.comboBox_inputCh2);
			this.toolWindow_controls.Controls.Add(this.switch_enableCh1);
			this.toolWindow_controls.Controls.Add(this.switch_enableCh2);
			this.toolWindow_controls.Controls.Add(this.label3);
			this.toolWindow_controls.Controls.Add(this.label_status);
			this.toolWindow_controls.Controls.Add(this.button_timeDomainView);
			this.toolWindow_controls.Controls.Add(this.button_start);
			this.toolWindow_controls.Controls.Add(this.comboBox_inputCh1);
			this.toolWindow_controls.Controls.Add(this.label5);
			this.toolWindow_controls.Controls.Add(this.groupBox1);
			this.toolWindow_controls.Dock = System.Windows.Forms.DockStyle.Fill;
			this.toolWindow_controls.DockManager = this.dockManager1;
			this.toolWindow_controls.Location = new System.Drawing.Point(0, 18);
			this.toolWindow_controls.Name = "toolWindow_controls";
			this.toolWindow_controls.Size = new System.Drawing.Size(180, 423);
			this.toolWindow_controls.TabIndex = 0;
			this.toolWindow_controls.Text = "Controls";
			// 
			// label34
			// 
			this.label34.AutoSize = true;
			this.label34.Location = new System.Drawing.Point(73, 341);
			this.label34.Name = "label34";
			this.label34.Size = new System.Drawing.Size(57, 13);
			this.label34.TabIndex = 93;
			this.label34.Text = "Overrange";
			// 
			// led_overrange
			// 
			this.led_overrange.LedStyle = NationalInstruments.UI.LedStyle.Round3D;
			this.led_overrange.Location = new System.Drawing.Point(41, 332);
			this.led_overrange.Name = "led_overrange";
			this.led_overrange.OffColor = System.Drawing.Color.Maroon;
			this.led_overrange.OnColor = System.Drawing.Color.Red;
			this.led_overrange.Size = new System.Drawing.Size(32, 32);
			this.led_overrange.TabIndex = 92;
			// 
			// label_enableCh1
			// 
			this.label_enableCh1.AutoSize = true;
			this.label_enableCh1.Location = new System.Drawing.Point(8, 178);
			this.label_enableCh1.Name = "label_enableCh1";
			this.label_enableCh1.Size = new System.Drawing.Size(94, 13);
			this.label_enableCh1.TabIndex = 52;
			this.label_enableCh1.Text = "Enable Channel 1:";
			this.label_enableCh1.Visible = false;
			// 
			// label_enableCh2
			// 
			this.label_enableCh2.AutoSize = true;
			this.label_enableCh2.Location = new System.Drawing.Point(8, 203);
			this.label_enableCh2.Name = "label_enableCh2";
			this.label_enableCh2.Size = new System.Drawing.Size(94, 13);
			this.label_enableCh2.TabIndex = 50;
			this.label_enableCh2.Text = "Enable Channel 2:";
			// 
			// comboBox_inputCh2
			// 
			this.comboBox_inputCh2.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.comboBox_inputCh2.Location = new System.Drawing.Point(70, 144);
			this.comboBox_inputCh2.Name = "comboBox_inputCh2";
			this.comboBox_inputCh2.Size = new System.Drawing.Size(104, 21);
			this.comboBox_inputCh2.TabIndex = 87;
			this.comboBox_inputCh2.SelectionChangeCommitted += new System.EventHandler(this.comboBox_inputCh2_SelectionChangeCommitted);
			// 
			// switch_enableCh1
			// 
			this.switch_enableCh1.BackColor = System.Drawing.SystemColors.Control;
			this.switch_enableCh1.Location = new System.Drawing.Point(107, 174);
			this.switch_enableCh1.Name = "switch_enableCh1";
			this.switch_enableCh1.Size = new System.Drawing.Size(48, 24);
			this.switch_enableCh1.SwitchStyle = NationalInstruments.UI.SwitchStyle.HorizontalSlide;
			this.switch_enableCh1.TabIndex = 51;
			this.switch_enableCh1.Value = true;
			this.switch_enableCh1.Visible = false;
			this.switch_enableCh1.StateChanged += new NationalInstruments.UI.ActionEventHandler(this.switch_enableCh1_StateChanged);
			// 
			// switch_enableCh2
			// 
			this.switch_enableCh2.BackColor = System.Drawing.SystemColors.Control;
			this.switch_enableCh2.Location = new System.Drawing.Point(107, 199);
			this.switch_enableCh2.Name = "switch_enableCh2";
			this.switch_enableCh2.Size = new System.Drawing.Size(48, 24);
			this.switch_enableCh2.SwitchStyle = NationalInstruments.UI.SwitchStyle.HorizontalSlide;
			this.switch_enableCh2.TabIndex = 49;
			this.switch_enableCh2.Value = true;
			this.switch_enableCh2.StateChanged += new NationalInstruments.UI.ActionEventHandler(this.switch_enableCh2_StateChanged);
			// 
			// label3
			// 
			this.label3.AutoSize = true;
			this.label3.Location = new System.Drawing.Point(8, 147);
			this.label3.Name = "label3";
			this.label3.Size = new System.Drawing.Size(56, 13);
			this.label3.TabIndex = 91;
			this.label3.Text = "Ch2 Input:";
			// 
			// label_status
			// 
			this.label_status.BackColor = System.Drawing.SystemColors.Control;
			this.label_status.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.label_status.Location = new System.Drawing.Point(16, 310);
			this.label_status.Name = "label_status";
			this.label_status.Size = new System.Drawing.Size(136, 16);
			this.label_status.TabIndex = 90;
			this.label_status.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// button_timeDomainView
			// 
			this.button_timeDomainView.Location = new System.Drawing.Point(16, 274);
			this.button_timeDomainView.Name = "button_timeDomainView";
			this.button_timeDomainView.Size = new System.Drawing.Size(136, 24);
			this.button_timeDomainView.TabIndex = 89;
			this.button_timeDomainView.Text = "Time Domain View";
			this.button_timeDomainView.Visible = false;
			this.button_timeDomainView.MouseLeave += new System.EventHandler(this.button_timeDomainView_MouseLeave);
			this.button_timeDomainView.MouseDown += new System.Windows.Forms.MouseEventHandler(this.button_timeDomainView_MouseDown);
			this.button_timeDomainView.MouseUp += new System.Windows.Forms.MouseEventHandler(this.button_timeDomainView_MouseUp);
			// 
			// button_start
			// 
			this.button_start.BackColor = System.Drawing.Color.Lime;
			this.button_start.ImageAlign = System.Drawing.ContentAlignment.MiddleRight;
			this.button_start.Location = new System.Drawing.Point(16, 231);
			this.button_start.Name = "button_start";
			this.button_start.Size = new System.Drawing.Size(136, 32);
			this.button_start.TabIndex = 88;
			this.button_start.Text = "Start Spectrum Analyzer";
			this.button_start.UseVisualStyleBackColor = false;
			this.button_start.Click += new System.EventHandler(this.button_start_Click);
			// 
			// comboBox_inputCh1
			// 
			this.comboBox_inputCh1.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.comboBox_inputCh1.Location = new System.Drawing.Point(70, 117);
			this.comboBox_inputCh1.Name = "comboBox_inputCh1";
			this.comboBox_inputCh1.Size = new System.Drawing.Size(104, 21);
			this.comboBox_inputCh1.TabIndex = 86;
			this.comboBox_inputCh1.SelectionChangeCommitted += new System.EventHandler(this.comboBox_inputCh1_SelectionChangeCommitted);
			// 
			// label5
			// 
			this.label5.AutoSize = true;
			this.label5.Location = new System.Drawing.Point(8, 120);
			this.label5.Name = "label5";
			this.label5.Size = new System.Drawing.Size(56, 13);
			this.label5.TabIndex = 85;
			this.label5.Text = "Ch1 Input:";
			// 
			// groupBox1
			// 
			this.groupBox1.Controls.Add(this.numericUpDown_verticalMax);
			this.groupBox1.Controls.Add(this.numericUpDown_verticalMin);
			this.groupBox1.Controls.Add(this.label_verticalMaxUnit);
			this.groupBox1.Controls.Add(this.label_verticalMinUnit);
			this.groupBox1.Controls.Add(this.label8);
			this.groupBox1.Controls.Add(this.label7);
			this.groupBox1.Controls.Add(this.comboBox_verticalMode);
			this.groupBox1.Controls.Add(this.label6);
			this.groupBox1.Location = new System.Drawing.Point(8, 8);
			this.groupBox1.Name = "groupBox1";
			this.groupBox1.Size = new System.Drawing.Size(152, 96);
			this.groupBox1.TabIndex = 83;
			this.groupBox1.TabStop = false;
			this.groupBox1.Text = "Vertical Scale";
			// 
			// numericUpDown_verticalMax
			// 
			this.numericUpDown_verticalMax.DecimalPlaces = 2;
			this.numericUpDown_verticalMax.Location = new System.Drawing.Point(40, 72);
			this.numericUpDown_verticalMax.Maximum = new decimal(new int[] {
            1000,
            0,
            0,
            0});
			this.numericUpDown_verticalMax.Minimum = new decimal(new int[] {
            1000,
            0,
            0,
            -2147483648});
			this.numericUpDown_verticalMax.Name = "numericUpDown_verticalMax";
			this.numericUpDown_verticalMax.Size = new System.Drawing.Size(80, 20);
			this.numericUpDown_verticalMax.TabIndex = 10;
			this.numericUpDown_verticalMax.ValueChanged += new System.EventHandler(this.numericUpDown_verticalMax_ValueChanged);
			// 
			// numericUpDown_verticalMin
			// 
			this.numericUpDown_verticalMin.DecimalPlaces = 2;
			this.numericUpDown_verticalMin.Location = new System.Drawing.Point(40, 48);
			this.numericUpDown_verticalMin.Maximum = new decimal(new int[] {
            1000,
            0,
            0,
            0});
			this.numericUpDown_verticalMin.Minimum = new decimal(new int[] {
            1000,
            0,
            0,
            -2147483648});
			this.numericUpDown_verticalMin.Name = "numericUpDown_verticalMin";
			this.numericUpDown_verticalMin.Size = new System.Drawing.Size(80, 20);
			this.numericUpDown_verticalMin.TabIndex = 9;
			this.numericUpDown_verticalMin.ValueChanged += new System.EventHandler(this.numericUpDown_verticalMin_ValueChanged);
			// 
			// label_verticalMaxUnit
			// 
			this.label_verticalMaxUnit.Location = new System.Drawing.Point(120, 72);
			this.label_verticalMaxUnit.Name = "label_verticalMaxUnit";
			this.label_verticalMaxUnit.Size = new System.Drawing.Size(24, 16);
			this.label_verticalMaxUnit.TabIndex = 8;
			this.label_verticalMaxUnit.Text = "dB";
			this.label_verticalMaxUnit.TextAlign = System.Drawing.ContentAlignment.BottomLeft;
			// 
			// label_verticalMinUnit
			// 
			this.label_verticalMinUnit.Location = new System.Drawing.Point(120, 48);
			this.label_verticalMinUnit.Name = "label_verticalMinUnit";
			this.label_verticalMinUnit.Size = new System.Drawing.Size(24, 16);
			this.label_verticalMinUnit.TabIndex = 7;
			this.label_verticalMinUnit.Text = "dB";
			this.label_verticalMinUnit.TextAlign = System.Drawing.ContentAlignment.BottomLeft;
			// 
			// label8
			// 
			this.label8.Location = new System.Drawing.Point(8, 72);
			this.label8.Name = "label8";
			this.label8.Size = new System.Drawing.Size(32, 16);
			this.label8.TabIndex = 5;
			this.label8.Text = "Max:";
			this.label8.TextAlign = System.Drawing.ContentAlignment.BottomLeft;
			// 
			// label7
			// 
			this.label7.Location = new System.Drawing.Point(8, 48);
			this.label7.Name = "label7";
			this.label7.Size = new System.Drawing.Size(32, 16);
			this.label7.TabIndex = 2;
			this.label7.Text = "Min:";
			this.label7.TextAlign = System.Drawing.ContentAlignment.BottomLeft;
			// 
			// comboBox_verticalMode
			// 
			this.comboBox_verticalMode.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.comboBox_verticalMode.Items.AddRange(new object[] {
            "Automatic",
            "Manual"});
			this.comboBox_verticalMode.Location = new System.Drawing.Point(48, 16);
			this.comboBox_verticalMode.Name = "comboBox_verticalMode";
			this.comboBox_verticalMode.Size = new System.Drawing.Size(96, 21);
			this.comboBox_verticalMode.TabIndex = 1;
			this.comboBox_verticalMode.SelectedIndexChanged += new System.EventHandler(this.comboBox_verticalMode_SelectedIndexChanged);
			// 
			// label6
			// 
			this.label6.Location = new System.Drawing.Point(8, 16);
			this.label6.Name = "label6";
			this.label6.Size = new System.Drawing.Size(40, 16);
			this.label6.TabIndex = 0;
			this.label6.Text = "Mode:";
			// 
			// waveformGraph
			// 
			this.waveformGraph.Border = NationalInstruments.UI.Border.None;
			this.waveformGraph.Cursors.AddRange(new NationalInstruments.UI.XYCursor[] {
            this.horizontalCursor2,
            this.horizontalCursor1,
            this.verticalCursor2,
            this.verticalCursor1,
            this.marker2,
            this.marker1,
            this.markerThreshold2,
            this.markerThreshold1});
			this.waveformGraph.Dock = System.Windows.Forms.DockStyle.Fill;
			this.waveformGraph.InteractionMode = ((NationalInstruments.UI.GraphInteractionModes)((NationalInstruments.UI.GraphInteractionModes.DragCursor 
            | NationalInstruments.UI.GraphInteractionModes.DragAnnotationCaption)));
			this.waveformGraph.Location = new System.Drawing.Point(0, 23);
			this.waveformGraph.Name = "waveformGraph";
			this.waveformGraph.Plots.AddRange(new NationalInstruments.UI.WaveformPlot[] {
            this.ch1Plot,
            this.ch2Plot,
            this.ch1Plot_saved1,
            this.ch2Plot_saved1,
            this.ch1Plot_saved2,
            this.ch2Plot_saved2});
			this.waveformGraph.Size = new System.Drawing.Size(388, 552);
			this.waveformGraph.TabIndex = 42;
			this.waveformGraph.XAxes.AddRange(new NationalInstruments.UI.XAxis[] {
            this.xAxis});
			this.waveformGraph.YAxes.AddRange(new NationalInstruments.UI.YAxis[] {
            this.yAxis});
			this.waveformGraph.XAxisRangeChanged += new NationalInstruments.UI.XAxisEventHandler(this.waveformGraph_XAxisRangeChanged);
			this.waveformGraph.AfterMoveCursor += new NationalInstruments.UI.AfterMoveXYCursorEventHandler(this.waveformGraph_AfterMoveCursor);
			this.waveformGraph.YAxisRangeChanged += new NationalInstruments.UI.YAxisEventHandler(this.waveformGraph_YAxisRangeChanged);
			// 
			// horizontalCursor2
			// 
			this.horizontalCursor2.Color = System.Drawing.Color.Khaki;
			this.horizontalCursor2.HorizontalCrosshairLength = 0F;
			this.horizontalCursor2.LabelVisible = true;
			this.horizontalCursor2.LabelXFormat = new NationalInstruments.UI.FormatString(NationalInstruments.UI.FormatStringMode.Numeric, "_");
			this.horizontalCursor2.LabelYFormat = new NationalInstruments.UI.FormatString(NationalInstruments.UI.FormatStringMode.Engineering, "S2\'dB\'");
			this.horizontalCursor2.LineStyle = NationalInstruments.UI.LineStyle.Dot;
			this.horizontalCursor2.Plot = this.ch1Plot;
			this.horizontalCursor2.PointSize = new System.Drawing.Size(0, 7);
			this.horizontalCursor2.PointStyle = NationalInstruments.UI.PointStyle.None;
			this.horizontalCursor2.SnapMode = NationalInstruments.UI.CursorSnapMode.NearestPoint;
			this.horizontalCursor2.Tag = "usercursor";
			this.horizontalCursor2.VerticalCrosshairMode = NationalInstruments.UI.CursorCrosshairMode.None;
			this.horizontalCursor2.Visible = false;
			this.horizontalCursor2.XPosition = 0D;
			this.horizontalCursor2.YPosition = 0D;
			// 
			// ch1Plot
			// 
			this.ch1Plot.PointColor = System.Drawing.Color.Lime;
			this.ch1Plot.XAxis = this.xAxis;
			this.ch1Plot.YAxis = this.yAxis;
			// 
			// xAxis
			// 
			this.xAxis.AutoMinorDivisionFrequency = 4;
			this.xAxis.Caption = "kHz";
			this.xAxis.MinorDivisions.TickVisible = true;
			this.xAxis.Mode = NationalInstruments.UI.AxisMode.Fixed;
			// 
			// yAxis
			// 
			this.yAxis.Range = new NationalInstruments.UI.Range(-100D, 0D);
			// 
			// horizontalCursor1
			// 
			this.horizontalCursor1.Color = System.Drawing.Color.Khaki;
			this.horizontalCursor1.HorizontalCrosshairLength = 0F;
			this.horizontalCursor1.LabelVisible = true;
			this.horizontalCursor1.LabelXFormat = new NationalInstruments.UI.FormatString(NationalInstruments.UI.FormatStringMode.Numeric, "_");
			this.horizontalCursor1.LabelYFormat = new NationalInstruments.UI.FormatString(NationalInstruments.UI.FormatStringMode.Engineering, "S2\'dB\'");
			this.horizontalCursor1.LineStyle = NationalInstruments.UI.LineStyle.Dash;
			this.horizontalCursor1.Plot = this.ch1Plot;
			this.horizontalCursor1.PointSize = new System.Drawing.Size(0, 7);
			this.horizontalCursor1.PointStyle = NationalInstruments.UI.PointStyle.None;
			this.horizontalCursor1.SnapMode = NationalInstruments.UI.CursorSnapMode.NearestPoint;
			this.horizontalCursor1.Tag = "usercursor";
			this.horizontalCursor1.VerticalCrosshairMode = NationalInstruments.UI.CursorCrosshairMode.None;
			this.horizontalCursor1.Visible = false;
			this.horizontalCursor1.XPosition = 0D;
			this.horizontalCursor1.YPosition = 0D;
			// 
			// verticalCursor2
			// 
			this.verticalCursor2.Color = System.Drawing.Color.Khaki;
			this.verticalCursor2.HorizontalCrosshairMode = NationalInstruments.UI.CursorCrosshairMode.None;
			this.verticalCursor2.LabelVisible = true;
			this.verticalCursor2.LabelXFormat = new NationalInstruments.UI.FormatString(NationalInstruments.UI.FormatStringMode.Engineering, "S2\'kHz\'");
			this.verticalCursor2.LabelYFormat = new NationalInstruments.UI.FormatString(NationalInstruments.UI.FormatStringMode.Numeric, "_");
			this.verticalCursor2.LineStyle = NationalInstruments.UI.LineStyle.Dot;
			this.verticalCursor2.Plot = this.ch1Plot;
			this.verticalCursor2.PointSize = new System.Drawing.Size(0, 0);
			this.verticalCursor2.PointStyle = NationalInstruments.UI.PointStyle.None;
			this.verticalCursor2.SnapMode = NationalInstruments.UI.CursorSnapMode.NearestPoint;
			this.verticalCursor2.Tag = "usercursor";
			this.verticalCursor2.Visible = false;
			this.verticalCursor2.XPosition = 0D;
			this.verticalCursor2.YPosition = 0D;
			// 
			// verticalCursor1
			// 
			this.verticalCursor1.Color = System.Drawing.Color.Khaki;
			this.verticalCursor1.HorizontalCrosshairMode = NationalInstruments.UI.CursorCrosshairMode.None;
			this.verticalCursor1.LabelVisible = true;
			this.verticalCursor1.LabelXFormat = new NationalInstruments.UI.FormatString(NationalInstruments.UI.FormatStringMode.Engineering, "S2\'kHz\'");
			this.verticalCursor1.LabelYFormat = new NationalInstruments.UI.FormatString(NationalInstruments.UI.FormatStringMode.Numeric, "_");
			this.verticalCursor1.LineStyle = NationalInstruments.UI.LineStyle.Dash;
			this.verticalCursor1.Plot = this.ch1Plot;
			this.verticalCursor1.PointSize = new System.Drawing.Size(0, 0);
			this.verticalCursor1.PointStyle = NationalInstruments.UI.PointStyle.None;
			this.verticalCursor1.SnapMode = NationalInstruments.UI.CursorSnapMode.NearestPoint;
			this.verticalCursor1.Tag = "usercursor";
			this.verticalCursor1.Visible = false;
			this.verticalCursor1.XPosition = 0D;
			this.verticalCursor1.YPosition = 0D;
			// 
			// marker2
			// 
			this.marker2.Color = System.Drawing.Color.Yellow;
			this.marker2.HorizontalCrosshairLength = 4F;
			this.marker2.HorizontalCrosshairMode = NationalInstruments.UI.CursorCrosshairMode.Custom;
			this.marker2.Plot = this.ch1Plot;
			this.marker2.PointStyle = NationalInstruments.UI.PointStyle.EmptySquare;
			this.marker2.SnapMode = NationalInstruments.UI.CursorSnapMode.Floating;
			this.marker2.Tag = "usermarker";
			this.marker2.VerticalCrosshairLength = 4F;
			this.marker2.VerticalCrosshairMode = NationalInstruments.UI.CursorCrosshairMode.Custom;
			this.marker2.Visible = false;
			// 
			// marker1
			// 
			this.marker1.Color = System.Drawing.Color.Yellow;
			this.marker1.HorizontalCrosshairLength = 4F;
			this.marker1.HorizontalCrosshairMode = NationalInstruments.UI.CursorCrosshairMode.Custom;
			this.marker1.Plot = this.ch1Plot;
			this.marker1.SnapMode = NationalInstruments.UI.CursorSnapMode.Floating;
			this.marker1.Tag = "usermarker";
			this.marker1.VerticalCrosshairLength = 4F;
			this.marker1.VerticalCrosshairMode = NationalInstruments.UI.CursorCrosshairMode.Custom;
			this.marker1.Visible = false;
			// 
			// markerThreshold2
			// 
			this.markerThreshold2.Color = System.Drawing.Color.DodgerBlue;
			this.markerThreshold2.LineStyle = NationalInstruments.UI.LineStyle.DashDot;
			this.markerThreshold2.Plot = this.ch1Plot;
			this.markerThreshold2.PointStyle = NationalInstruments.UI.PointStyle.None;
			this.markerThreshold2.SnapMode = NationalInstruments.UI.CursorSnapMode.Floating;
			this.markerThreshold2.Tag = "markerThreshold2";
			this.markerThreshold2.VerticalCrosshairLength = 0F;
			this.markerThreshold2.VerticalCrosshairMode = NationalInstruments.UI.CursorCrosshairMode.None;
			this.markerThreshold2.Visible = false;
			// 
			// markerThreshold1
			// 
			this.markerThreshold1.Color = System.Drawing.Color.Lime;
			this.markerThreshold1.LineStyle = NationalInstruments.UI.LineStyle.DashDot;
			this.markerThreshold1.Plot = this.ch1Plot;
			this.markerThreshold1.PointStyle = NationalInstruments.UI.PointStyle.None;
			this.markerThreshold1.SnapMode = NationalInstruments.UI.CursorSnapMode.Floating;
			this.markerThreshold1.Tag = "markerThreshold1";
			this.markerThreshold1.VerticalCrosshairLength = 0F;
			this.markerThreshold1.VerticalCrosshairMode = NationalInstruments.UI.CursorCrosshairMode.None;
			this.markerThreshold1.Visible = false;
			// 
			// ch2Plot
			// 
			this.ch2Plot.LineColor = System.Drawing.Color.DodgerBlue;
			this.ch2Plot.PointColor = System.Drawing.Color.DodgerBlue;
			this.ch2Plot.XAxis = this.xAxis;
			this.ch2Plot.YAxis = this.yAxis;
			// 
			// ch1Plot_saved1
			// 
			this.ch1Plot_saved1.LineColor = System.Drawing.Color.PaleGreen;
			this.ch1Plot_saved1.LineStyle = NationalInstruments.UI.LineStyle.Dash;
			this.ch1Plot_saved1.PointColor = System.Drawing.Color.PaleGreen;
			this.ch1Plot_saved1.Visible = false;
			this.ch1Plot_saved1.XAxis = this.xAxis;
			this.ch1Plot_saved1.YAxis = this.yAxis;
			// 
			// ch2Plot_saved1
			// 
			this.ch2Plot_saved1.LineColor = System.Drawing.Color.LightSkyBlue;
			this.ch2Plot_saved1.LineStyle = NationalInstruments.UI.LineStyle.Dash;
			this.ch2Plot_saved1.PointColor = System.Drawing.Color.LightSkyBlue;
			this.ch2Plot_saved1.Visible = false;
			this.ch2Plot_saved1.XAxis = this.xAxis;
			this.ch2Plot_saved1.YAxis = this.yAxis;
			// 
			// ch1Plot_saved2
			// 
			this.ch1Plot_saved2.LineColor = System.Drawing.Color.PaleGreen;
			this.ch1Plot_saved2.LineStyle = NationalInstruments.UI.LineStyle.Dash;
			this.ch1Plot_saved2.PointColor = System.Drawing.Color.PaleGreen;
			this.ch1Plot_saved2.Visible = false;
			this.ch1Plot_saved2.XAxis = this.xAxis;
			this.ch1Plot_saved2.YAxis = this.yAxis;
			// 
			// ch2Plot_saved2
			// 
			this.ch2Plot_saved2.LineColor = System.Drawing.Color.LightSkyBlue;
			this.ch2Plot_saved2.LineStyle = NationalInstruments.UI.LineStyle.Dash;
			this.ch2Plot_saved2.PointColor = System.Drawing.Color.LightSkyBlue;
			this.ch2Plot_saved2.Visible = false;
			this.ch2Plot_saved2.XAxis = this.xAxis;
			this.ch2Plot_saved2.YAxis = this.yAxis;
			// 
			// toolWindowContainer1
			// 
			this.toolWindowContainer1.Controls.Add(this.toolWindow_freqspan);
			this.toolWindowContainer1.Dock = System.Windows.Forms.DockStyle.Bottom;
			this.toolWindowContainer1.DockManager = this.dockManager1;
			this.toolWindowContainer1.Location = new System.Drawing.Point(0, 575);
			this.toolWindowContainer1.Name = "toolWindowContainer1";
			this.toolWindowContainer1.Size = new System.Drawing.Size(388, 121);
			this.toolWindowContainer1.TabIndex = 43;
			// 
			// toolWindow_markers
			// 
			this.toolWindow_markers.Border = new ActiproSoftware.Drawing.SimpleBorder(ActiproSoftware.Drawing.SimpleBorderStyle.Solid1, System.Drawing.SystemColors.ControlDark);
			this.toolWindow_markers.Controls.Add(this.checkBox_enableMarker2);
			this.toolWindow_markers.Controls.Add(this.button_maxPeak2);
			this.toolWindow_markers.Controls.Add(this.button_leftPeak2);
			this.toolWindow_markers.Controls.Add(this.button_rightPeak2);
			this.toolWindow_markers.Controls.Add(this.button_maxPeak1);
			this.toolWindow_markers.Controls.Add(this.button_leftPeak1);
			this.toolWindow_markers.Controls.Add(this.button_rightPeak1);
			this.toolWindow_markers.Controls.Add(this.label_marker1Y);
			this.toolWindow_markers.Controls.Add(this.label_marker1X);
			this.toolWindow_markers.Controls.Add(this.label_markerDeltaY);
			this.toolWindow_markers.Controls.Add(this.label_markerDeltaX);
			this.toolWindow_markers.Controls.Add(this.label_marker2Y);
			this.toolWindow_markers.Controls.Add(this.label_marker2X);
			this.toolWindow_markers.Controls.Add(this.checkBox_enableMarker1);
			this.toolWindow_markers.Controls.Add(this.label17);
			this.toolWindow_markers.Controls.Add(this.label18);
			this.toolWindow_markers.Controls.Add(this.label1);
			this.toolWindow_markers.Dock = System.Windows.Forms.DockStyle.Fill;
			this.toolWindow_markers.DockManager = this.dockManager1;
			this.toolWindow_markers.Location = new System.Drawing.Point(4, 18);
			this.toolWindow_markers.Name = "toolWindow_markers";
			this.toolWindow_markers.Size = new System.Drawing.Size(144, 655);
			this.toolWindow_markers.TabIndex = 0;
			this.toolWindow_markers.Text = "Markers";
			// 
			// checkBox_enableMarker2
			// 
			this.checkBox_enableMarker2.Location = new System.Drawing.Point(8, 160);
			this.checkBox_enableMarker2.Name = "checkBox_enableMarker2";
			this.checkBox_enableMarker2.Size = new System.Drawing.Size(112, 16);
			this.checkBox_enableMarker2.TabIndex = 83;
			this.checkBox_enableMarker2.Text = "Enable Marker 2";
			this.checkBox_enableMarker2.CheckedChanged += new System.EventHandler(this.checkBox_enableMarker2_CheckedChanged);
			// 
			// button_maxPeak2
			// 
			this.button_maxPeak2.Enabled = false;
			this.button_maxPeak2.Image = ((System.Drawing.Image)(resources.GetObject("button_maxPeak2.Image")));
			this.button_maxPeak2.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.button_maxPeak2.Location = new System.Drawing.Point(24, 232);
			this.button_maxPeak2.Name = "button_maxPeak2";
			this.button_maxPeak2.Size = new System.Drawing.Size(112, 32);
			this.button_maxPeak2.TabIndex = 82;
			this.button_maxPeak2.Text = "Max  Peak";
			this.button_maxPeak2.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			this.button_maxPeak2.Click += new System.EventHandler(this.button_maxPeak2_Click);
			// 
			// button_leftPeak2
			// 
			this.button_leftPeak2.Enabled = false;
			this.button_leftPeak2.Image = ((System.Drawing.Image)(resources.GetObject("button_leftPeak2.Image")));
			this.button_leftPeak2.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.button_leftPeak2.Location = new System.Drawing.Point(24, 264);
			this.button_leftPeak2.Name = "button_leftPeak2";
			this.button_leftPeak2.Size = new System.Drawing.Size(56, 32);
			this.button_leftPeak2.TabIndex = 81;
			this.button_leftPeak2.Text = "Next  Peak";
			this.button_leftPeak2.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			this.button_leftPeak2.Click += new System.EventHandler(this.button_leftPeak2_Click);
			// 
			// button_rightPeak2
			// 
			this.button_rightPeak2.Enabled = false;
			this.button_rightPeak2.Image = ((System.Drawing.Image)(resources.GetObject("button_rightPeak2.Image")));
			this.button_rightPeak2.ImageAlign = System.Drawing.ContentAlignment.MiddleRight;
			this.button_rightPeak2.Location = new System.Drawing.Point(80, 264);
			this.button_rightPeak2.Name = "button_rightPeak2";
			this.button_rightPeak2.Size = new System.Drawing.Size(56, 32);
			this.button_rightPeak2.TabIndex = 80;
			this.button_rightPeak2.Text = "Next  Peak";
			this.button_rightPeak2.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.button_rightPeak2.Click += new System.EventHandler(this.button_rightPeak2_Click);
			// 
			// button_maxPeak1
			// 
			this.button_maxPeak1.Enabled = false;
			this.button_maxPeak1.Image = ((System.Drawing.Image)(resources.GetObject("button_maxPeak1.Image")));
			this.button_maxPeak1.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.button_maxPeak1.Location = new System.Drawing.Point(24, 80);
			this.button_maxPeak1.Name = "button_maxPeak1";
			this.button_maxPeak1.Size = new System.Drawing.Size(112, 32);
			this.button_maxPeak1.TabIndex = 79;
			this.button_maxPeak1.Text = "Max  Peak";
			this.button_maxPeak1.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			this.button_maxPeak1.Click += new System.EventHandler(this.button_maxPeak1_Click);
			// 
			// button_leftPeak1
			// 
			this.button_leftPeak1.Enabled = false;
			this.button_leftPeak1.Image = ((System.Drawing.Image)(resources.GetObject("button_leftPeak1.Image")));
			this.button_leftPeak1.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.button_leftPeak1.Location = new System.Drawing.Point(24, 112);
			this.button_leftPeak1.Name = "button_leftPeak1";
			this.button_leftPeak1.Size = new System.Drawing.Size(56, 32);
			this.button_leftPeak1.TabIndex = 75;
			this.button_leftPeak1.Text = "Next  Peak";
			this.button_leftPeak1.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			this.button_leftPeak1.Click += new System.EventHandler(this.button_leftPeak1_Click);
			// 
			// button_rightPeak1
			// 
			this.button_rightPeak1.Enabled = false;
			this.button_rightPeak1.Image = ((System.Drawing.Image)(resources.GetObject("button_rightPeak1.Image")));
			this.button_rightPeak1.ImageAlign = System.Drawing.ContentAlignment.MiddleRight;
			this.button_rightPeak1.Location = new System.Drawing.Point(80, 112);
			this.button_rightPeak1.Name = "button_rightPeak1";
			this.button_rightPeak1.Size = new System.Drawing.Size(56, 32);
			this.button_rightPeak1.TabIndex = 74;
			this.button_rightPeak1.Text = "Next  Peak";
			this.button_rightPeak1.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.button_rightPeak1.Click += new System.EventHandler(this.button_rightPeak1_Click);
			// 
			// label_marker1Y
			// 
			this.label_marker1Y.AutoSize = true;
			this.label_marker1Y.Enabled = false;
			this.label_marker1Y.Location = new System.Drawing.Point(24, 64);
			this.label_marker1Y.Name = "label_marker1Y";
			this.label_marker1Y.Size = new System.Drawing.Size(17, 13);
			this.label_marker1Y.TabIndex = 73;
			this.label_marker1Y.Text = "Y:";
			// 
			// label_marker1X
			// 
			this.label_marker1X.AutoSize = true;
			this.label_marker1X.Enabled = false;
			this.label_marker1X.Location = new System.Drawing.Point(24, 48);
			this.label_marker1X.Name = "label_marker1X";
			this.label_marker1X.Size = new System.Drawing.Size(17, 13);
			this.label_marker1X.TabIndex = 72;
			this.label_marker1X.Text = "X:";
			// 
			// label_markerDeltaY
			// 
			this.label_markerDeltaY.AutoSize = true;
			this.label_markerDeltaY.Enabled = false;
			this.label_markerDeltaY.Location = new System.Drawing.Point(24, 344);
			this.label_markerDeltaY.Name = "label_markerDeltaY";
			this.label_markerDeltaY.Size = new System.Drawing.Size(17, 13);
			this.label_markerDeltaY.TabIndex = 71;
			this.label_markerDeltaY.Text = "Y:";
			// 
			// label_markerDeltaX
			// 
			this.label_markerDeltaX.AutoSize = true;
			this.label_markerDeltaX.Enabled = false;
			this.label_markerDeltaX.Location = new System.Drawing.Point(24, 328);
			this.label_markerDeltaX.Name = "label_markerDeltaX";
			this.label_markerDeltaX.Size = new System.Drawing.Size(17, 13);
			this.label_markerDeltaX.TabIndex = 70;
			this.label_markerDeltaX.Text = "X:";
			// 
			// label_marker2Y
			// 
			this.label_marker2Y.AutoSize = true;
			this.label_marker2Y.Enabled = false;
			this.label_marker2Y.Location = new System.Drawing.Point(24, 216);
			this.label_marker2Y.Name = "label_marker2Y";
			this.label_marker2Y.Size = new System.Drawing.Size(17, 13);
			this.label_marker2Y.TabIndex = 69;
			this.label_marker2Y.Text = "Y:";
			// 
			// label_marker2X
			// 
			this.label_marker2X.AutoSize = true;
			this.label_marker2X.Enabled = false;
			this.label_marker2X.Location = new System.Drawing.Point(24, 200);
			this.label_marker2X.Name = "label_marker2X";
			this.label_marker2X.Size = new System.Drawing.Size(17, 13);
			this.label_marker2X.TabIndex = 68;
			this.label_marker2X.Text = "X:";
			// 
			// checkBox_enableMarker1
			// 
			this.checkBox_enableMarker1.Location = new System.Drawing.Point(8, 8);
			this.checkBox_enableMarker1.Name = "checkBox_enableMarker1";
			this.checkBox_enableMarker1.Size = new System.Drawing.Size(112, 16);
			this.checkBox_enableMarker1.TabIndex = 67;
			this.checkBox_enableMarker1.Text = "Enable Marker 1";
			this.checkBox_enableMarker1.CheckedChanged += new System.EventHandler(this.checkBox_enableMarker1_CheckedChanged);
			// 
			// label17
			// 
			this.label17.Enabled = false;
			this.label17.Location = new System.Drawing.Point(8, 32);
			this.label17.Name = "label17";
			this.label17.Size = new System.Drawing.Size(56, 16);
			this.label17.TabIndex = 62;
			this.label17.Text = "Marker 1:";
			// 
			// label18
			// 
			this.label18.Enabled = false;
			this.label18.Location = new System.Drawing.Point(8, 184);
			this.label18.Name = "label18";
			this.label18.Size = new System.Drawing.Size(56, 16);
			this.label18.TabIndex = 61;
			this.label18.Text = "Marker 2:";
			// 
			// label1
			// 
			this.label1.Enabled = false;
			this.label1.Location = new System.Drawing.Point(8, 312);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(40, 16);
			this.label1.TabIndex = 49;
			this.label1.Text = "Delta:";
			// 
			// tool_options
			// 
			this.tool_options.Name = "tool_options";
			this.tool_options.Text = "Options";
			// 
			// popupMenuItem1
			// 
			this.popupMenuItem1.Name = "popupMenuItem1";
			this.popupMenuItem1.Text = "popupMenuItem1";
			// 
			// menuItem_avg1
			// 
			this.menuItem_avg1.Name = "menuItem_avg1";
			this.menuItem_avg1.Text = "1";
			// 
			// menuItem_avg2
			// 
			this.menuItem_avg2.Name = "menuItem_avg2";
			this.menuItem_avg2.Text = "2";
			// 
			// menuItem_avg4
			// 
			this.menuItem_avg4.Name = "menuItem_avg4";
			this.menuItem_avg4.Text = "4";
			// 
			// menuItem_avg8
			// 
			this.menuItem_avg8.Name = "menuItem_avg8";
			this.menuItem_avg8.Text = "8";
			// 
			// menuItem_avg16
			// 
			this.menuItem_avg16.Name = "menuItem_avg16";
			this.menuItem_avg16.Text = "16";
			// 
			// menuItem_avg32
			// 
			this.menuItem_avg32.Name = "menuItem_avg32";
			this.menuItem_avg32.Text = "32";
			// 
			// menuItem_avg64
			// 
			this.menuItem_avg64.Name = "menuItem_avg64";
			this.menuItem_avg64.Text = "64";
			// 
			// menuItem1
			// 
			this.menuItem1.Name = "menuItem1";
			this.menuItem1.Text = "menuItem1";
			// 
			// toolWindowContainer3
			// 
			this.toolWindowContainer3.Controls.Add(this.toolWindow_markers);
			this.toolWindowContainer3.Dock = System.Windows.Forms.DockStyle.Right;
			this.toolWindowContainer3.DockManager = this.dockManager1;
			this.toolWindowContainer3.Location = new System.Drawing.Point(388, 23);
			this.toolWindowContainer3.Name = "toolWindowContainer3";
			this.toolWindowContainer3.Size = new System.Drawing.Size(148, 673);
			this.toolWindowContainer3.TabIndex = 47;
			// 
			// toolWindowContainer2
			// 
			this.toolWindowContainer2.Controls.Add(this.toolWindow_controls);
			this.toolWindowContainer2.DockManager = this.dockManager1;
			this.toolWindowContainer2.Location = new System.Drawing.Point(4, 0);
			this.toolWindowContainer2.Name = "toolWindowContainer2";
			this.toolWindowContainer2.Size = new System.Drawing.Size(180, 441);
			this.toolWindowContainer2.TabIndex = 48;
			// 
			// toolWindowContainer4
			// 
			this.toolWindowContainer4.Controls.Add(this.toolWindow_cursors);
			this.toolWindowContainer4.DockManager = this.dockManager1;
			this.toolWindowContainer4.Location = new System.Drawing.Point(4, 445);
			this.toolWindowContainer4.Name = "toolWindowContainer4";
			this.toolWindowContainer4.Size = new System.Drawing.Size(180, 228);
			this.toolWindowContainer4.TabIndex = 49;
			// 
			// toolWindow_cursors
			// 
			this.toolWindow_cursors.AutoScroll = true;
			this.toolWindow_cursors.Border = new ActiproSoftware.Drawing.SimpleBorder(ActiproSoftware.Drawing.SimpleBorderStyle.Solid1, System.Drawing.SystemColors.ControlDark);
			this.toolWindow_cursors.Controls.Add(this.label_Vcursor1);
			this.toolWindow_cursors.Controls.Add(this.label_Vcursor2);
			this.toolWindow_cursors.Controls.Add(this.label_Vdelta);
			this.toolWindow_cursors.Controls.Add(this.label_Hcursor1);
			this.toolWindow_cursors.Controls.Add(this.label_Hcursor2);
			this.toolWindow_cursors.Controls.Add(this.checkBox_verticalCursors);
			this.toolWindow_cursors.Controls.Add(this.checkBox_horizontalCursors);
			this.toolWindow_cursors.Controls.Add(this.label_Hdelta);
			this.toolWindow_cursors.Dock = System.Windows.Forms.DockStyle.Fill;
			this.toolWindow_cursors.DockManager = this.dockManager1;
			this.toolWindow_cursors.Location = new System.Drawing.Point(0, 18);
			this.toolWindow_cursors.Name = "toolWindow_cursors";
			this.toolWindow_cursors.Size = new System.Drawing.Size(180, 210);
			this.toolWindow_cursors.TabIndex = 0;
			this.toolWindow_cursors.Text = "Cursors";
			// 
			// label_Vcursor1
			// 
			this.label_Vcursor1.Location = new System.Drawing.Point(24, 28);
			this.label_Vcursor1.Name = "label_Vcursor1";
			this.label_Vcursor1.Size = new System.Drawing.Size(128, 16);
			this.label_Vcursor1.TabIndex = 52;
			this.label_Vcursor1.Text = "Cursor 1:";
			// 
			// label_Vcursor2
			// 
			this.label_Vcursor2.Location = new System.Drawing.Point(24, 44);
			this.label_Vcursor2.Name = "label_Vcursor2";
			this.label_Vcursor2.Size = new System.Drawing.Size(128, 16);
			this.label_Vcursor2.TabIndex = 51;
			this.label_Vcursor2.Text = "Cursor 2:";
			// 
			// label_Vdelta
			// 
			this.label_Vdelta.Location = new System.Drawing.Point(24, 60);
			this.label_Vdelta.Name = "label_Vdelta";
			this.label_Vdelta.Size = new System.Drawing.Size(128, 16);
			this.label_Vdelta.TabIndex = 50;
			this.label_Vdelta.Text = "Delta:";
			// 
			// label_Hcursor1
			// 
			this.label_Hcursor1.Location = new System.Drawing.Point(24, 108);
			this.label_Hcursor1.Name = "label_Hcursor1";
			this.label_Hcursor1.Size = new System.Drawing.Size(128, 16);
			this.label_Hcursor1.TabIndex = 49;
			this.label_Hcursor1.Text = "Cursor 1:";
			// 
			// label_Hcursor2
			// 
			this.label_Hcursor2.Location = new System.Drawing.Point(24, 124);
			this.label_Hcursor2.Name = "label_Hcursor2";
			this.label_Hcursor2.Size = new System.Drawing.Size(128, 16);
			this.label_Hcursor2.TabIndex = 48;
			this.label_Hcursor2.Text = "Cursor 2:";
			// 
			// checkBox_verticalCursors
			// 
			this.checkBox_verticalCursors.Location = new System.Drawing.Point(8, 8);
			this.checkBox_verticalCursors.Name = "checkBox_verticalCursors";
			this.checkBox_verticalCursors.Size = new System.Drawing.Size(120, 16);
			this.checkBox_verticalCursors.TabIndex = 11;
			this.checkBox_verticalCursors.Text = "Frequency Cursors";
			this.checkBox_verticalCursors.CheckedChanged += new System.EventHandler(this.checkBox_verticalCursors_CheckedChanged);
			// 
			// checkBox_horizontalCursors
			// 
			this.checkBox_horizontalCursors.Location = new System.Drawing.Point(8, 88);
			this.checkBox_horizontalCursors.Name = "checkBox_horizontalCursors";
			this.checkBox_horizontalCursors.Size = new System.Drawing.Size(120, 16);
			this.checkBox_horizontalCursors.TabIndex = 10;
			this.checkBox_horizontalCursors.Text = "Amplitude Cursors";
			this.checkBox_horizontalCursors.CheckedChanged += new System.EventHandler(this.checkBox_horizontalCursors_CheckedChanged);
			// 
			// label_Hdelta
			// 
			this.label_Hdelta.Location = new System.Drawing.Point(24, 140);
			this.label_Hdelta.Name = "label_Hdelta";
			this.label_Hdelta.Size = new System.Drawing.Size(128, 16);
			this.label_Hdelta.TabIndex = 47;
			this.label_Hdelta.Text = "Delta:";
			// 
			// dockContainerContainer1
			// 
			this.dockContainerContainer1.Controls.Add(this.toolWindowContainer2);
			this.dockContainerContainer1.Controls.Add(this.toolWindowContainer4);
			this.dockContainerContainer1.Dock = System.Windows.Forms.DockStyle.Right;
			this.dockContainerContainer1.DockManager = this.dockManager1;
			this.dockContainerContainer1.Location = new System.Drawing.Point(536, 23);
			this.dockContainerContainer1.Name = "dockContainerContainer1";
			this.dockContainerContainer1.Orientation = System.Windows.Forms.Orientation.Vertical;
			this.dockContainerContainer1.SelectedToolWindow = null;
			this.dockContainerContainer1.Size = new System.Drawing.Size(184, 673);
			this.dockContainerContainer1.TabIndex = 48;
			// 
			// menuTool_view
			// 
			this.menuTool_view.Name = "menuTool_view";
			this.menuTool_view.Text = "View";
			// 
			// checkMenuItem1
			// 
			this.checkMenuItem1.Name = "checkMenuItem1";
			this.checkMenuItem1.Text = "checkMenuItem1";
			// 
			// checkMenuItem2
			// 
			this.checkMenuItem2.Name = "checkMenuItem2";
			this.checkMenuItem2.Text = "checkMenuItem2";
			// 
			// label_averaging_on
			// 
			this.label_averaging_on.Location = new System.Drawing.Point(13, 367);
			this.label_averaging_on.Name = "label_averaging_on";
			this.label_averaging_on.Size = new System.Drawing.Size(128, 65);
			this.label_averaging_on.TabIndex = 94;
			this.label_averaging_on.Text = "Averaging is on, which may cause a noticeable reduction in refresh rate.";
			this.label_averaging_on.Visible = false;
			// 
			// SpectrumAnalyzer
			// 
			this.Controls.Add(this.waveformGraph);
			this.Controls.Add(this.toolWindowContainer1);
			this.Controls.Add(this.toolWindowContainer3);
			this.Controls.Add(this.dockContainerContainer1);
			this.Controls.Add(this.smartToolBar1);
			this.helpProvider1.SetHelpKeyword(this, "spectrumanalyzer.htm");
			this.helpProvider1.SetHelpNavigator(this, System.Windows.Forms.HelpNavigator.Topic);
			this.Name = "SpectrumAnalyzer";
			this.helpProvider1.SetShowHelp(this, true);
			this.Size = new System.Drawing.Size(720, 696);
			((System.ComponentModel.ISupportInitialize)(this.smartToolBar1)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.dockManager1)).EndInit();
			this.toolWindow_freqspan.ResumeLayout(false);
			this.toolWindow_freqspan.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.numericUpDown_startFreq)).EndInit();
			this.panelCenter.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.numericUpDown_spanFreq)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.numericUpDown_centerFreq)).EndInit();
			this.panelStop.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.numericUpDown_stopFreq)).EndInit();
			this.toolWindow_controls.ResumeLayout(false);
			this.toolWindow_controls.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.led_overrange)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.switch_enableCh1)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.switch_enableCh2)).EndInit();
			this.groupBox1.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.numericUpDown_verticalMax)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.numericUpDown_verticalMin)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.waveformGraph)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.horizontalCursor2)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.horizontalCursor1)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.verticalCursor2)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.verticalCursor1)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.marker2)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.marker1)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.markerThreshold2)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.markerThreshold1)).EndInit();
			this.toolWindowContainer1.ResumeLayout(false);
			this.toolWindow_markers.ResumeLayout(false);
			this.toolWindow_markers.PerformLayout();
			this.toolWindowContainer3.ResumeLayout(false);
			this.toolWindowContainer2.ResumeLayout(false);
			this.toolWindowContainer4.ResumeLayout(false);
			this.toolWindow_cursors.ResumeLayout(false);
			this.dockContainerContainer1.ResumeLayout(false);
			this.ResumeLayout(false);

		}
	}
}
