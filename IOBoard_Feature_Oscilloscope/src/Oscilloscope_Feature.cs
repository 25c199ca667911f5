/*
 * Builds the oscilloscope control's layout: a main waveform graph, a zoom graph and an XY scatter
 * graph, surrounded by docked channel, trigger, horizontal, cursor and measurement panels, with
 * each control's events wired to this class's handlers.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using System.Threading;
using System.Collections.Generic;

using NationalInstruments;
using NationalInstruments.UI;
using NationalInstruments.UI.WindowsForms;
using NationalInstruments.Analysis;
using NationalInstruments.Analysis.Dsp;
using NationalInstruments.Analysis.Monitoring;
using NationalInstruments.Analysis.SpectralMeasurements;

using PlugIn;

namespace IOBoard_Feature_Oscilloscope
{
	public partial class Oscilloscope : System.Windows.Forms.UserControl, FeatureControl
	{
		#region ' Component Designer generated code '

		/// <summary>
		/// Layout is suspended and each ISupportInitialize component begins initialization before
		/// any property is set, then all are ended and resumed afterwards, so that settings apply
		/// in one pass.
		/// </summary>
		private void InitializeComponent()
		{
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Oscilloscope));
            ActiproSoftware.UIStudio.Dock.VisualStudio2005DockRenderer visualStudio2005DockRenderer1 = new ActiproSoftware.UIStudio.Dock.VisualStudio2005DockRenderer();
            ActiproSoftware.Drawing.MultiColorLinearGradient mColLinearGradient1 = new ActiproSoftware.Drawing.MultiColorLinearGradient();
            ActiproSoftware.Drawing.MultiColorLinearGradient multiColorLinearGradient1 = new ActiproSoftware.Drawing.MultiColorLinearGradient();
            ActiproSoftware.UIStudio.TabStrip.VisualStudio2005DocumentWindowTabStripRenderer visualStudio2005DocumentWindowTabStripRenderer1 = new ActiproSoftware.UIStudio.TabStrip.VisualStudio2005DocumentWindowTabStripRenderer();
            ActiproSoftware.Drawing.MultiColorLinearGradient mColLinearGradient2 = new ActiproSoftware.Drawing.MultiColorLinearGradient();
            ActiproSoftware.Drawing.MultiColorLinearGradient multiColorLinearGradient2 = new ActiproSoftware.Drawing.MultiColorLinearGradient();
            ActiproSoftware.UIStudio.TabStrip.VisualStudio2005ToolWindowTabStripRenderer visualStudio2005ToolWindowTabStripRenderer1 = new ActiproSoftware.UIStudio.TabStrip.VisualStudio2005ToolWindowTabStripRenderer();
            ActiproSoftware.Drawing.MultiColorLinearGradient mColLinearGradient3 = new ActiproSoftware.Drawing.MultiColorLinearGradient();
            ActiproSoftware.Drawing.MultiColorLinearGradient multiColorLinearGradient3 = new ActiproSoftware.Drawing.MultiColorLinearGradient();
            NationalInstruments.UI.AxisCustomDivision axisCustomDivision1 = new NationalInstruments.UI.AxisCustomDivision();
            NationalInstruments.UI.AxisCustomDivision axisCustomDivision2 = new NationalInstruments.UI.AxisCustomDivision();
            NationalInstruments.UI.AxisCustomDivision axisCustomDivision3 = new NationalInstruments.UI.AxisCustomDivision();
            NationalInstruments.UI.AxisCustomDivision axisCustomDivision4 = new NationalInstruments.UI.AxisCustomDivision();
            NationalInstruments.UI.AxisCustomDivision axisCustomDivision5 = new NationalInstruments.UI.AxisCustomDivision();
            NationalInstruments.UI.AxisCustomDivision axisCustomDivision6 = new NationalInstruments.UI.AxisCustomDivision();
            NationalInstruments.UI.AxisCustomDivision axisCustomDivision7 = new NationalInstruments.UI.AxisCustomDivision();
            NationalInstruments.UI.AxisCustomDivision axisCustomDivision8 = new NationalInstruments.UI.AxisCustomDivision();
            NationalInstruments.UI.AxisCustomDivision axisCustomDivision9 = new NationalInstruments.UI.AxisCustomDivision();
            NationalInstruments.UI.AxisCustomDivision axisCustomDivision10 = new NationalInstruments.UI.AxisCustomDivision();
            NationalInstruments.UI.AxisCustomDivision axisCustomDivision11 = new NationalInstruments.UI.AxisCustomDivision();
            NationalInstruments.UI.AxisCustomDivision axisCustomDivision12 = new NationalInstruments.UI.AxisCustomDivision();
            this.timer_buttonHold = new System.Windows.Forms.Timer(this.components);
            this.saveFileDialog_SaveData = new System.Windows.Forms.SaveFileDialog();
            this.smartToolBar1 = new Xceed.SmartUI.Controls.ToolBar.SmartToolBar(this.components);
            this.tool_screenshot = new Xceed.SmartUI.Controls.ToolBar.Tool();
            this.tool_print = new Xceed.SmartUI.Controls.ToolBar.Tool();
            this.tool_saveData = new Xceed.SmartUI.Controls.ToolBar.Tool();
            this.checkTool_zoom = new Xceed.SmartUI.Controls.ToolBar.CheckTool();
            this.menuTool1 = new Xceed.SmartUI.Controls.ToolBar.MenuTool("Display Options");
            this.checkMenuItem_displayPointMarkers = new Xceed.SmartUI.Controls.MenuBar.CheckMenuItem("Display Point Markers");
            this.popupMenuItem_averaging = new Xceed.SmartUI.Controls.MenuBar.PopupMenuItem("Averaging...");
            this.checkMenuItem_averagingOff = new Xceed.SmartUI.Controls.MenuBar.CheckMenuItem("Off");
            this.checkMenuItem_averaging2 = new Xceed.SmartUI.Controls.MenuBar.CheckMenuItem("2");
            this.checkMenuItem_averaging4 = new Xceed.SmartUI.Controls.MenuBar.CheckMenuItem("4");
            this.checkMenuItem_averaging8 = new Xceed.SmartUI.Controls.MenuBar.CheckMenuItem("8");
            this.checkMenuItem_averaging16 = new Xceed.SmartUI.Controls.MenuBar.CheckMenuItem("16");
            this.checkMenuItem_averaging32 = new Xceed.SmartUI.Controls.MenuBar.CheckMenuItem("32");
            this.checkMenuItem_averaging64 = new Xceed.SmartUI.Controls.MenuBar.CheckMenuItem("64");
            this.checkMenuItem_averaging128 = new Xceed.SmartUI.Controls.MenuBar.CheckMenuItem("128");
            this.popupMenuItem_traceWidth = new Xceed.SmartUI.Controls.MenuBar.PopupMenuItem("Trace Width...");
            this.checkMenuItem_traceWidth1 = new Xceed.SmartUI.Controls.MenuBar.CheckMenuItem("1");
            this.checkMenuItem_traceWidth2 = new Xceed.SmartUI.Controls.MenuBar.CheckMenuItem("2");
            this.checkMenuItem_traceWidth4 = new Xceed.SmartUI.Controls.MenuBar.CheckMenuItem("4");
            this.checkMenuItem_traceWidth8 = new Xceed.SmartUI.Controls.MenuBar.CheckMenuItem("8");
            this.popupMenuItem_ch2Mode = new Xceed.SmartUI.Controls.MenuBar.PopupMenuItem("Channel 2 Mode...");
            this.checkMenuItem_ch2ModeInterpolated = new Xceed.SmartUI.Controls.MenuBar.CheckMenuItem("Interpolated");
            this.checkMenuItem_ch2ModeRaw = new Xceed.SmartUI.Controls.MenuBar.CheckMenuItem("Raw");
            this.popupMenuItem_drawMode = new Xceed.SmartUI.Controls.MenuBar.PopupMenuItem("Trace Draw Mode");
            this.checkMenuItem_drawVectors = new Xceed.SmartUI.Controls.MenuBar.CheckMenuItem("Vectors");
            this.checkMenuItem_drawPoints = new Xceed.SmartUI.Controls.MenuBar.CheckMenuItem("Points");
            this.popupMenuItem_dispoptionscolor = new Xceed.SmartUI.Controls.MenuBar.PopupMenuItem("Colors");
            this.menuItem_color_ch1trace = new Xceed.SmartUI.Controls.MenuBar.MenuItem("Channel 1 Trace Color...");
            this.menuItem_color_ch2trace = new Xceed.SmartUI.Controls.MenuBar.MenuItem("Channel 2 Trace Color...");
            this.menuItem_color_mathch = new Xceed.SmartUI.Controls.MenuBar.MenuItem("Math Channel Trace Color...");
            this.menuTool_overlay = new Xceed.SmartUI.Controls.ToolBar.MenuTool("Overlay");
            this.popupMenuItem_displayOverlay = new Xceed.SmartUI.Controls.MenuBar.PopupMenuItem("Display Overlay...");
            this.checkMenuItem_displayOverlay1 = new Xceed.SmartUI.Controls.MenuBar.CheckMenuItem("Overlay 1");
            this.checkMenuItem_displayOverlay2 = new Xceed.SmartUI.Controls.MenuBar.CheckMenuItem("Overlay 2");
            this.popupMenuItem_saveOverlay = new Xceed.SmartUI.Controls.MenuBar.PopupMenuItem("Save Overlay...");
            this.menuItem_saveOverlay1 = new Xceed.SmartUI.Controls.MenuBar.MenuItem("Overlay 1");
            this.menuItem_saveOverlay2 = new Xceed.SmartUI.Controls.MenuBar.MenuItem("Overlay 2");
            this.menuTool_windows = new Xceed.SmartUI.Controls.ToolBar.MenuTool("Windows");
            this.tool_clearScreen = new Xceed.SmartUI.Controls.ToolBar.Tool();
            this.mixedTool1 = new Xceed.SmartUI.Controls.ToolBar.MixedTool("mixedTool1");
            this.mixedTool2 = new Xceed.SmartUI.Controls.ToolBar.MixedTool("mixedTool2");
            this.menuItem_averaging4 = new Xceed.SmartUI.Controls.MenuBar.MenuItem("4");
            this.menuItem1 = new Xceed.SmartUI.Controls.MenuBar.MenuItem("menuItem1");
            this.menuItem_traceWidth1 = new Xceed.SmartUI.Controls.MenuBar.MenuItem("1");
            this.menuItem_traceWidth2 = new Xceed.SmartUI.Controls.MenuBar.MenuItem("2");
            this.menuItem_traceWidth4 = new Xceed.SmartUI.Controls.MenuBar.MenuItem("4");
            this.menuItem_traceWidth8 = new Xceed.SmartUI.Controls.MenuBar.MenuItem("8");
            this.menuItem2 = new Xceed.SmartUI.Controls.MenuBar.MenuItem("Interpolated");
            this.dockManager1 = new ActiproSoftware.UIStudio.Dock.DockManager();
            this.toolWindow_channel1 = new ActiproSoftware.UIStudio.Dock.ToolWindow();
            this.led_input_res_low_Ch1 = new NationalInstruments.UI.WindowsForms.Led();
            this.switch_enableCh1 = new NationalInstruments.UI.WindowsForms.Switch();
            this.label_enableCh1 = new System.Windows.Forms.Label();
            this.winVerticalScrollBar_ch1VoltsDiv = new Xceed.Editors.WinVerticalScrollBar();
            this.button_zeroCh1 = new System.Windows.Forms.Button();
            this.button_ch1Dn = new System.Windows.Forms.Button();
            this.button_ch1Up = new System.Windows.Forms.Button();
            this.comboBox_inputCh1 = new System.Windows.Forms.ComboBox();
            this.label5 = new System.Windows.Forms.Label();
            this.comboBox_couplingCh1 = new System.Windows.Forms.ComboBox();
            this.label4 = new System.Windows.Forms.Label();
            this.comboBox_voltsDivCh1 = new System.Windows.Forms.ComboBox();
            this.label_input_res_Ch1 = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.toolWindow_channel2 = new ActiproSoftware.UIStudio.Dock.ToolWindow();
            this.led_input_res_low_Ch2 = new NationalInstruments.UI.WindowsForms.Led();
            this.winVerticalScrollBar_ch2VoltsDiv = new Xceed.Editors.WinVerticalScrollBar();
            this.button_zeroCh2 = new System.Windows.Forms.Button();
            this.button_ch2Dn = new System.Windows.Forms.Button();
            this.button_ch2Up = new System.Windows.Forms.Button();
            this.comboBox_inputCh2 = new System.Windows.Forms.ComboBox();
            this.label6 = new System.Windows.Forms.Label();
            this.comboBox_couplingCh2 = new System.Windows.Forms.ComboBox();
            this.label7 = new System.Windows.Forms.Label();
            this.comboBox_voltsDivCh2 = new System.Windows.Forms.ComboBox();
            this.label_input_res_Ch2 = new System.Windows.Forms.Label();
            this.label8 = new System.Windows.Forms.Label();
            this.switch_enableCh2 = new NationalInstruments.UI.WindowsForms.Switch();
            this.label_enableCh2 = new System.Windows.Forms.Label();
            this.toolWindowContainer2 = new ActiproSoftware.UIStudio.Dock.ToolWindowContainer();
            this.dockContainerContainer1 = new ActiproSoftware.UIStudio.Dock.DockContainerContainer();
            this.toolWindowContainer7 = new ActiproSoftware.UIStudio.Dock.ToolWindowContainer();
            this.toolWindowContainer3 = new ActiproSoftware.UIStudio.Dock.ToolWindowContainer();
            this.toolWindow_mathChannel = new ActiproSoftware.UIStudio.Dock.ToolWindow();
            this.winVerticalScrollBar_chMathVoltsDiv = new Xceed.Editors.WinVerticalScrollBar();
            this.button_zeroMath = new System.Windows.Forms.Button();
            this.button_chMathDn = new System.Windows.Forms.Button();
            this.button_chMathUp = new System.Windows.Forms.Button();
            this.comboBox_operationMath = new System.Windows.Forms.ComboBox();
            this.label10 = new System.Windows.Forms.Label();
            this.comboBox_voltsDivMath = new System.Windows.Forms.ComboBox();
            this.label9 = new System.Windows.Forms.Label();
            this.switch_enableMath = new NationalInstruments.UI.WindowsForms.Switch();
            this.label_enableMath = new System.Windows.Forms.Label();
            this.panel_main = new System.Windows.Forms.Panel();
            this.panel_zoomPan = new System.Windows.Forms.Panel();
            this.button_pan = new System.Windows.Forms.Button();
            this.button_zoom = new System.Windows.Forms.Button();
            this.button_pointer_zoom_out = new System.Windows.Forms.Button();
            this.button_pointer = new System.Windows.Forms.Button();
            this.label_horizontalOffset = new System.Windows.Forms.Label();
            this.label_zoomTDiv = new System.Windows.Forms.Label();
            this.label_zoomCh2VDiv = new System.Windows.Forms.Label();
            this.label_zoomCh1VDiv = new System.Windows.Forms.Label();
            this.label_ch2pos = new System.Windows.Forms.Label();
            this.label_ch1pos = new System.Windows.Forms.Label();
            this.waveformGraph_zoom = new NationalInstruments.UI.WindowsForms.WaveformGraph();
            this.contextMenu_zoomGraph = new System.Windows.Forms.ContextMenu();
            this.menuItemResetZoom = new System.Windows.Forms.MenuItem();
            this.userCursorZoom_ch1_1 = new NationalInstruments.UI.XYCursor();
            this.waveformPlot_zoom_ch1 = new NationalInstruments.UI.WaveformPlot();
            this.xAxis_zoom_primary = new NationalInstruments.UI.XAxis();
            this.yAxis_zoom_ch1 = new NationalInstruments.UI.YAxis();
            this.userCursorZoom_ch1_2 = new NationalInstruments.UI.XYCursor();
            this.userCursorZoom_ch2_1 = new NationalInstruments.UI.XYCursor();
            this.waveformPlot_zoom_ch2 = new NationalInstruments.UI.WaveformPlot();
            this.yAxis_zoom_ch2 = new NationalInstruments.UI.YAxis();
            this.userCursorZoom_ch2_2 = new NationalInstruments.UI.XYCursor();
            this.plotCh2_zoom_saved2 = new NationalInstruments.UI.WaveformPlot();
            this.plotCh1_zoom_saved2 = new NationalInstruments.UI.WaveformPlot();
            this.plotCh2_zoom_saved1 = new NationalInstruments.UI.WaveformPlot();
            this.plotCh1_zoom_saved1 = new NationalInstruments.UI.WaveformPlot();
            this.waveformPlot_zoom_math = new NationalInstruments.UI.WaveformPlot();
            this.yAxis_zoom_math = new NationalInstruments.UI.YAxis();
            this.yAxis_zoom_grid = new NationalInstruments.UI.YAxis();
            this.scatterGraph = new NationalInstruments.UI.WindowsForms.ScatterGraph();
            this.userCursorXY_1 = new NationalInstruments.UI.XYCursor();
            this.scatterPlot1 = new NationalInstruments.UI.ScatterPlot();
            this.mathPlot = new NationalInstruments.UI.WaveformPlot();
            this.xAxis_plots = new NationalInstruments.UI.XAxis();
            this.yAxisMath = new NationalInstruments.UI.YAxis();
            this.xAxisXY = new NationalInstruments.UI.XAxis();
            this.yAxisXY = new NationalInstruments.UI.YAxis();
            this.userCursorXY_2 = new NationalInstruments.UI.XYCursor();
            this.xAxisXY_grid = new NationalInstruments.UI.XAxis();
            this.yAxisXY_grid = new NationalInstruments.UI.YAxis();
            this.waveformGraph = new NationalInstruments.UI.WindowsForms.WaveformGraph();
            this.xyRangeAnnotation_zoom = new NationalInstruments.UI.XYRangeAnnotation();
            this.yAxis_grid = new NationalInstruments.UI.YAxis();
            this.triggerCursor = new NationalInstruments.UI.XYCursor();
            this.ch1Plot = new NationalInstruments.UI.WaveformPlot();
            this.yAxisCh1 = new NationalInstruments.UI.YAxis();
            this.userCursorCh1_1 = new NationalInstruments.UI.XYCursor();
            this.userCursorCh1_2 = new NationalInstruments.UI.XYCursor();
            this.userCursorCh2_1 = new NationalInstruments.UI.XYCursor();
            this.ch2Plot = new NationalInstruments.UI.WaveformPlot();
            this.yAxisCh2 = new NationalInstruments.UI.YAxis();
            this.userCursorCh2_2 = new NationalInstruments.UI.XYCursor();
            this.ch1Plot_saved1 = new NationalInstruments.UI.WaveformPlot();
            this.ch2Plot_saved1 = new NationalInstruments.UI.WaveformPlot();
            this.ch1Plot_saved2 = new NationalInstruments.UI.WaveformPlot();
            this.ch2Plot_saved2 = new NationalInstruments.UI.WaveformPlot();
            this.yAxis_center = new NationalInstruments.UI.YAxis();
            this.pictureBox_mathDn = new System.Windows.Forms.PictureBox();
            this.pictureBox_ch2Dn = new System.Windows.Forms.PictureBox();
            this.pictureBox_ch1Dn = new System.Windows.Forms.PictureBox();
            this.pictureBox_mathUp = new System.Windows.Forms.PictureBox();
            this.pictureBox_ch2Up = new System.Windows.Forms.PictureBox();
            this.pictureBox_ch1Up = new System.Windows.Forms.PictureBox();
            this.toolWindow_trigger = new ActiproSoftware.UIStudio.Dock.ToolWindow();
            this.label_averaging_on = new System.Windows.Forms.Label();
            this.label34 = new System.Windows.Forms.Label();
            this.led_overrange = new NationalInstruments.UI.WindowsForms.Led();
            this.label31 = new System.Windows.Forms.Label();
            this.led_redrawing = new NationalInstruments.UI.WindowsForms.Led();
            this.label_triggerVoltage = new System.Windows.Forms.Label();
            this.button_zeroTrigger = new System.Windows.Forms.Button();
            this.button_triggerDn = new System.Windows.Forms.Button();
            this.button_triggerUp = new System.Windows.Forms.Button();
            this.label_triggerStatus = new System.Windows.Forms.Label();
            this.label16 = new System.Windows.Forms.Label();
            this.comboBox_triggerExternal = new System.Windows.Forms.ComboBox();
            this.label15 = new System.Windows.Forms.Label();
            this.comboBox_triggerSlope = new System.Windows.Forms.ComboBox();
            this.label14 = new System.Windows.Forms.Label();
            this.comboBox_triggerMode = new System.Windows.Forms.ComboBox();
            this.label13 = new System.Windows.Forms.Label();
            this.comboBox_triggerSource = new System.Windows.Forms.ComboBox();
            this.label12 = new System.Windows.Forms.Label();
            this.button_triggerTo50percent = new System.Windows.Forms.Button();
            this.toolWindowContainer4 = new ActiproSoftware.UIStudio.Dock.ToolWindowContainer();
            this.toolWindow_horizontal = new ActiproSoftware.UIStudio.Dock.ToolWindow();
            this.switch_samplingDiv = new NationalInstruments.UI.WindowsForms.Switch();
            this.button_horizontalLeft_fast = new System.Windows.Forms.Button();
            this.button_horizontalRight_fast = new System.Windows.Forms.Button();
            this.panel9 = new System.Windows.Forms.Panel();
            this.button_startStop = new System.Windows.Forms.Button();
            this.label_effectiveBandwidth = new System.Windows.Forms.Label();
            this.button_zeroHoriz = new System.Windows.Forms.Button();
            this.winVerticalScrollBar_timeDiv = new Xceed.Editors.WinVerticalScrollBar();
            this.button_horizontalRight = new System.Windows.Forms.Button();
            this.comboBox_horizontalMode = new System.Windows.Forms.ComboBox();
            this.label17 = new System.Windows.Forms.Label();
            this.comboBox_timeDiv = new System.Windows.Forms.ComboBox();
            this.label11 = new System.Windows.Forms.Label();
            this.button_horizontalLeft = new System.Windows.Forms.Button();
            this.label_sampleRate = new System.Windows.Forms.Label();
            this.toolWindowContainer5 = new ActiproSoftware.UIStudio.Dock.ToolWindowContainer();
            this.dockContainerContainer2 = new ActiproSoftware.UIStudio.Dock.DockContainerContainer();
            this.toolWindow_cursors = new ActiproSoftware.UIStudio.Dock.ToolWindow();
            this.legend_mode_XY_YX = new NationalInstruments.UI.WindowsForms.Legend();
            this.legendItem_XY_1 = new NationalInstruments.UI.LegendItem();
            this.legendItem_XY_2 = new NationalInstruments.UI.LegendItem();
            this.legend_mode_YT = new NationalInstruments.UI.WindowsForms.Legend();
            this.legendItem_ch1_1 = new NationalInstruments.UI.LegendItem();
            this.legendItem_ch1_2 = new NationalInstruments.UI.LegendItem();
            this.legendItem_ch2_1 = new NationalInstruments.UI.LegendItem();
            this.legendItem_ch2_2 = new NationalInstruments.UI.LegendItem();
            this.legendItem_trigger_level = new NationalInstruments.UI.LegendItem();
            this.panel_cursors_XY = new System.Windows.Forms.Panel();
            this.label_cursorXY_delta = new System.Windows.Forms.Label();
            this.label_cursorXY_title = new System.Windows.Forms.Label();
            this.label36 = new System.Windows.Forms.Label();
            this.label_cursorXY_1 = new System.Windows.Forms.Label();
            this.label_cursorXY_2 = new System.Windows.Forms.Label();
            this.label39 = new System.Windows.Forms.Label();
            this.label40 = new System.Windows.Forms.Label();
            this.panel_cursors_YT = new System.Windows.Forms.Panel();
            this.label_ch2title = new System.Windows.Forms.Label();
            this.label_ch1title = new System.Windows.Forms.Label();
            this.label_ch2cursorDelta = new System.Windows.Forms.Label();
            this.label33 = new System.Windows.Forms.Label();
            this.label_ch1cursorDelta = new System.Windows.Forms.Label();
            this.label32 = new System.Windows.Forms.Label();
            this.label_ch2cursor2 = new System.Windows.Forms.Label();
            this.label_ch2cursor1 = new System.Windows.Forms.Label();
            this.label_ch1cursor1 = new System.Windows.Forms.Label();
            this.label_ch1cursor2 = new System.Windows.Forms.Label();
            this.label30 = new System.Windows.Forms.Label();
            this.label29 = new System.Windows.Forms.Label();
            this.label26 = new System.Windows.Forms.Label();
            this.label28 = new System.Windows.Forms.Label();
            this.checkBox_enableCursors = new System.Windows.Forms.CheckBox();
            this.toolWindow_measurements = new ActiproSoftware.UIStudio.Dock.ToolWindow();
            this.panel7 = new System.Windows.Forms.Panel();
            this.panel8 = new System.Windows.Forms.Panel();
            this.label2 = new System.Windows.Forms.Label();
            this.label18 = new System.Windows.Forms.Label();
            this.comboBox_measType4 = new System.Windows.Forms.ComboBox();
            this.comboBox_measSource4 = new System.Windows.Forms.ComboBox();
            this.panel5 = new System.Windows.Forms.Panel();
            this.panel6 = new System.Windows.Forms.Panel();
            this.label19 = new System.Windows.Forms.Label();
            this.label20 = new System.Windows.Forms.Label();
            this.comboBox_measType3 = new System.Windows.Forms.ComboBox();
            this.comboBox_measSource3 = new System.Windows.Forms.ComboBox();
            this.panel3 = new System.Windows.Forms.Panel();
            this.panel4 = new System.Windows.Forms.Panel();
            this.label21 = new System.Windows.Forms.Label();
            this.label22 = new System.Windows.Forms.Label();
            this.comboBox_measType2 = new System.Windows.Forms.ComboBox();
            this.comboBox_measSource2 = new System.Windows.Forms.ComboBox();
            this.panel1 = new System.Windows.Forms.Panel();
            this.panel2 = new System.Windows.Forms.Panel();
            this.label23 = new System.Windows.Forms.Label();
            this.label24 = new System.Windows.Forms.Label();
            this.comboBox_measType1 = new System.Windows.Forms.ComboBox();
            this.comboBox_measSource1 = new System.Windows.Forms.ComboBox();
            this.timer_measurements = new System.Windows.Forms.Timer(this.components);
            this.timer_triggerLine = new System.Windows.Forms.Timer(this.components);
            this.toolWindowContainer8 = new ActiproSoftware.UIStudio.Dock.ToolWindowContainer();
            this.menuItem_displayOverlay1 = new Xceed.SmartUI.Controls.MenuBar.MenuItem("Overlay 1");
            this.menuItem5 = new Xceed.SmartUI.Controls.MenuBar.MenuItem("Overlay 2");
            this.toolWindowContainer1 = new ActiproSoftware.UIStudio.Dock.ToolWindowContainer();
            this.printDocument1 = new System.Drawing.Printing.PrintDocument();
            this.printDialog1 = new System.Windows.Forms.PrintDialog();
            this.menuItem4 = new Xceed.SmartUI.Controls.MenuBar.MenuItem("menuItem4");
            this.colorDialog1 = new System.Windows.Forms.ColorDialog();
            this.toolTip_detailedInformation = new System.Windows.Forms.ToolTip(this.components);
            this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
            this.helpProvider1 = new System.Windows.Forms.HelpProvider();
            ((System.ComponentModel.ISupportInitialize)(this.smartToolBar1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dockManager1)).BeginInit();
            this.toolWindow_channel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.led_input_res_low_Ch1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.switch_enableCh1)).BeginInit();
            this.toolWindow_channel2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.led_input_res_low_Ch2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.switch_enableCh2)).BeginInit();
            this.toolWindowContainer2.SuspendLayout();
            this.dockContainerContainer1.SuspendLayout();
            this.toolWindowContainer7.SuspendLayout();
            this.toolWindowContainer3.SuspendLayout();
            this.toolWindow_mathChannel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.switch_enableMath)).BeginInit();
            this.panel_main.SuspendLayout();
            this.panel_zoomPan.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.waveformGraph_zoom)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.userCursorZoom_ch1_1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.userCursorZoom_ch1_2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.userCursorZoom_ch2_1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.userCursorZoom_ch2_2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.scatterGraph)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.userCursorXY_1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.userCursorXY_2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.waveformGraph)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.triggerCursor)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.userCursorCh1_1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.userCursorCh1_2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.userCursorCh2_1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.userCursorCh2_2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox_mathDn)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox_ch2Dn)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox_ch1Dn)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox_mathUp)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox_ch2Up)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox_ch1Up)).BeginInit();
            this.toolWindow_trigger.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.led_overrange)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.led_redrawing)).BeginInit();
            this.toolWindowContainer4.SuspendLayout();
            this.toolWindow_horizontal.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.switch_samplingDiv)).BeginInit();
            this.panel9.SuspendLayout();
            this.toolWindowContainer5.SuspendLayout();
            this.dockContainerContainer2.SuspendLayout();
            this.toolWindow_cursors.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.legend_mode_XY_YX)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.legend_mode_YT)).BeginInit();
            this.panel_cursors_XY.SuspendLayout();
            this.panel_cursors_YT.SuspendLayout();
            this.toolWindow_measurements.SuspendLayout();
            this.panel7.SuspendLayout();
            this.panel8.SuspendLayout();
            this.panel5.SuspendLayout();
            this.panel6.SuspendLayout();
            this.panel3.SuspendLayout();
            this.panel4.SuspendLayout();
            this.panel1.SuspendLayout();
            this.panel2.SuspendLayout();
            this.toolWindowContainer8.SuspendLayout();
            this.toolWindowContainer1.SuspendLayout();
            this.SuspendLayout();
            // 
            // timer_buttonHold
            // 
            this.timer_buttonHold.Tick += new System.EventHandler(this.timer_buttonHold_Tick);
            // 
            // saveFileDialog_SaveData
            // 
            this.saveFileDialog_SaveData.DefaultExt = "*.csv";
            this.saveFileDialog_SaveData.Filter = "Comma-separated Values|*.csv|All Files|*.*";
            this.saveFileDialog_SaveData.Title = "Save Data";
            // 
            // smartToolBar1
            // 
            this.smartToolBar1.Items.AddRange(new Xceed.SmartUI.SmartItem[] {
            this.tool_screenshot,
            this.tool_print,
            this.tool_saveData,
            this.checkTool_zoom,
            this.menuTool1,
            this.menuTool_overlay,
            this.menuTool_windows,
            this.tool_clearScreen});
            this.smartToolBar1.Location = new System.Drawing.Point(0, 0);
            this.smartToolBar1.Name = "smartToolBar1";
            this.smartToolBar1.Size = new System.Drawing.Size(952, 26);
            this.smartToolBar1.TabIndex = 5;
            this.smartToolBar1.Text = "smartToolBar1";
            // 
            // tool_screenshot
            // 
            this.tool_screenshot.Image = ((System.Drawing.Image)(resources.GetObject("tool_screenshot.Image")));
            this.tool_screenshot.Name = "tool_screenshot";
            this.tool_screenshot.ToolTipText = "Save Screenshot";
            this.tool_screenshot.Click += new Xceed.SmartUI.SmartItemClickEventHandler(this.tool_screenshot_Click);
            // 
            // tool_print
            // 
            this.tool_print.Image = ((System.Drawing.Image)(resources.GetObject("tool_print.Image")));
            this.tool_print.Name = "tool_print";
            this.tool_print.ToolTipText = "Print";
            this.tool_print.Click += new Xceed.SmartUI.SmartItemClickEventHandler(this.tool_print_Click);
            // 
            // tool_saveData
            // 
            this.tool_saveData.Image = ((System.Drawing.Image)(resources.GetObject("tool_saveData.Image")));
            this.tool_saveData.Name = "tool_saveData";
            this.tool_saveData.ToolTipText = "Save Data";
            this.tool_saveData.Click += new Xceed.SmartUI.SmartItemClickEventHandler(this.tool_saveData_Click);
            // 
            // checkTool_zoom
            // 
            this.checkTool_zoom.Image = ((System.Drawing.Image)(resources.GetObject("checkTool_zoom.Image")));
            this.checkTool_zoom.Name = "checkTool_zoom";
            this.checkTool_zoom.ToolTipText = "Zoom";
            this.checkTool_zoom.CheckedChanged += new System.EventHandler(this.checkTool_zoom_CheckedChanged);
            this.checkTool_zoom.Click += new Xceed.SmartUI.SmartItemClickEventHandler(this.checkTool_zoom_Click);
            // 
            // menuTool1
            // 
            this.menuTool1.Items.AddRange(new Xceed.SmartUI.SmartItem[] {
            this.checkMenuItem_displayPointMarkers,
            this.popupMenuItem_averaging,
            this.popupMenuItem_traceWidth,
            this.popupMenuItem_ch2Mode,
            this.popupMenuItem_drawMode,
            this.popupMenuItem_dispoptionscolor});
            this.menuTool1.Name = "menuTool1";
            this.menuTool1.Text = "Display Options";
            this.menuTool1.OpeningDropDown += new System.EventHandler(this.menuTool1_OpeningDropDown);
            // 
            // checkMenuItem_displayPointMarkers
            // 
            this.checkMenuItem_displayPointMarkers.Name = "checkMenuItem_displayPointMarkers";
            this.checkMenuItem_displayPointMarkers.Text = "Display Point Markers";
            this.checkMenuItem_displayPointMarkers.CheckedChanged += new System.EventHandler(this.checkMenuItem_displayPointMarkers_CheckedChanged);
            // 
            // popupMenuItem_averaging
            // 
            this.popupMenuItem_averaging.Items.AddRange(new Xceed.SmartUI.SmartItem[] {
            this.checkMenuItem_averagingOff,
            this.checkMenuItem_averaging2,
            this.checkMenuItem_averaging4,
            this.checkMenuItem_averaging8,
            this.checkMenuItem_averaging16,
            this.checkMenuItem_averaging32,
            this.checkMenuItem_averaging64,
            this.checkMenuItem_averaging128});
            this.popupMenuItem_averaging.Name = "popupMenuItem_averaging";
            this.popupMenuItem_averaging.Text = "Averaging...";
            // 
            // checkMenuItem_averagingOff
            // 
            this.checkMenuItem_averagingOff.Checked = true;
            this.checkMenuItem_averagingOff.Name = "checkMenuItem_averagingOff";
            this.checkMenuItem_averagingOff.Text = "Off";
            this.checkMenuItem_averagingOff.Click += new Xceed.SmartUI.SmartItemClickEventHandler(this.checkMenuItem_averaging_Click);
            // 
            // checkMenuItem_averaging2
            // 
            this.checkMenuItem_averaging2.Name = "checkMenuItem_averaging2";
            this.checkMenuItem_averaging2.Text = "2";
            this.checkMenuItem_averaging2.Click += new Xceed.SmartUI.SmartItemClickEventHandler(this.checkMenuItem_averaging_Click);
            // 
            // checkMenuItem_averaging4
            // 
            this.checkMenuItem_averaging4.Name = "checkMenuItem_averaging4";
            this.checkMenuItem_averaging4.Text = "4";
            this.checkMenuItem_averaging4.Click += new Xceed.SmartUI.SmartItemClickEventHandler(this.checkMenuItem_averaging_Click);
            // 
            // checkMenuItem_averaging8
            // 
            this.checkMenuItem_averaging8.Name = "checkMenuItem_averaging8";
            this.checkMenuItem_averaging8.Text = "8";
            this.checkMenuItem_averaging8.Click += new Xceed.SmartUI.SmartItemClickEventHandler(this.checkMenuItem_averaging_Click);
            // 
            // checkMenuItem_averaging16
            // 
            this.checkMenuItem_averaging16.Name = "checkMenuItem_averaging16";
            this.checkMenuItem_averaging16.Text = "16";
            this.checkMenuItem_averaging16.Click += new Xceed.SmartUI.SmartItemClickEventHandler(this.checkMenuItem_averaging_Click);
            // 
            // checkMenuItem_averaging32
            // 
            this.checkMenuItem_averaging32.Name = "checkMenuItem_averaging32";
            this.checkMenuItem_averaging32.Text = "32";
            this.checkMenuItem_averaging32.Click += new Xceed.SmartUI.SmartItemClickEventHandler(this.checkMenuItem_averaging_Click);
            // 
            // checkMenuItem_averaging64
            // 
            this.checkMenuItem_averaging64.Name = "checkMenuItem_averaging64";
            this.checkMenuItem_averaging64.Text = "64";
            this.checkMenuItem_averaging64.Click += new Xceed.SmartUI.SmartItemClickEventHandler(this.checkMenuItem_averaging_Click);
            // 
            // checkMenuItem_averaging128
            // 
            this.checkMenuItem_averaging128.Name = "checkMenuItem_averaging128";
            this.checkMenuItem_averaging128.Text = "128";
            this.checkMenuItem_averaging128.Click += new Xceed.SmartUI.SmartItemClickEventHandler(this.checkMenuItem_averaging_Click);
            // 
            // popupMenuItem_traceWidth
            // 
            this.popupMenuItem_traceWidth.Items.AddRange(new Xceed.SmartUI.SmartItem[] {
            this.checkMenuItem_traceWidth1,
            this.checkMenuItem_traceWidth2,
            this.checkMenuItem_traceWidth4,
            this.checkMenuItem_traceWidth8});
            this.popupMenuItem_traceWidth.Name = "popupMenuItem_traceWidth";
            this.popupMenuItem_traceWidth.Text = "Trace Width...";
            // 
            // checkMenuItem_traceWidth1
            // 
            this.checkMenuItem_traceWidth1.Name = "checkMenuItem_traceWidth1";
            this.checkMenuItem_traceWidth1.Text = "1";
            this.checkMenuItem_traceWidth1.Click += new Xceed.SmartUI.SmartItemClickEventHandler(this.checkMenuItem_traceWidth1_Click);
            // 
            // checkMenuItem_traceWidth2
            // 
            this.checkMenuItem_traceWidth2.Name = "checkMenuItem_traceWidth2";
            this.checkMenuItem_traceWidth2.Text = "2";
            this.checkMenuItem_traceWidth2.Click += new Xceed.SmartUI.SmartItemClickEventHandler(this.checkMenuItem_traceWidth2_Click);
            // 
            // checkMenuItem_traceWidth4
            // 
            this.checkMenuItem_traceWidth4.Name = "checkMenuItem_traceWidth4";
            this.checkMenuItem_traceWidth4.Text = "4";
            this.checkMenuItem_traceWidth4.Click += new Xceed.SmartUI.SmartItemClickEventHandler(this.checkMenuItem_traceWidth4_Click);
            // 
            // checkMenuItem_traceWidth8
            // 
            this.checkMenuItem_traceWidth8.Name = "checkMenuItem_traceWidth8";
            this.checkMenuItem_traceWidth8.Text = "8";
            this.checkMenuItem_traceWidth8.Click += new Xceed.SmartUI.SmartItemClickEventHandler(this.checkMenuItem_traceWidth8_Click);
            // 
            // popupMenuItem_ch2Mode
            // 
            this.popupMenuItem_ch2Mode.Items.AddRange(new Xceed.SmartUI.SmartItem[] {
            this.checkMenuItem_ch2ModeInterpolated,
            this.checkMenuItem_ch2ModeRaw});
            this.popupMenuItem_ch2Mode.Name = "popupMenuItem_ch2Mode";
            this.popupMenuItem_ch2Mode.Text = "Channel 2 Mode...";
            // 
            // checkMenuItem_ch2ModeInterpolated
            // 
            this.checkMenuItem_ch2ModeInterpolated.Name = "checkMenuItem_ch2ModeInterpolated";
            this.checkMenuItem_ch2ModeInterpolated.Text = "Interpolated";
            this.checkMenuItem_ch2ModeInterpolated.ToolTipText = "Interpolated mode enables the Math channel";
            this.checkMenuItem_ch2ModeInterpolated.Click += new Xceed.SmartUI.SmartItemClickEventHandler(this.checkMenuItem_ch2ModeInterpolated_Click);
            // 
            // checkMenuItem_ch2ModeRaw
            // 
            this.checkMenuItem_ch2ModeRaw.Name = "checkMenuItem_ch2ModeRaw";
            this.checkMenuItem_ch2ModeRaw.Text = "Raw";
            this.checkMenuItem_ch2ModeRaw.ToolTipText = "Raw mode shows the actual points collected, but does not allow the Math channel on" +
                " hardware that has non-simultaneous sampling";
            this.checkMenuItem_ch2ModeRaw.Click += new Xceed.SmartUI.SmartItemClickEventHandler(this.checkMenuItem_ch2ModeRaw_Click);
            // 
            // popupMenuItem_drawMode
            // 
            this.popupMenuItem_drawMode.Items.AddRange(new Xceed.SmartUI.SmartItem[] {
            this.checkMenuItem_drawVectors,
            this.checkMenuItem_drawPoints});
            this.popupMenuItem_drawMode.Name = "popupMenuItem_drawMode";
            this.popupMenuItem_drawMode.Text = "Trace Draw Mode";
            this.popupMenuItem_drawMode.OpeningDropDown += new System.EventHandler(this.popupMenuItem_drawMode_OpeningDropDown);
            // 
            // checkMenuItem_drawVectors
            // 
            this.checkMenuItem_drawVectors.Name = "checkMenuItem_drawVectors";
            this.checkMenuItem_drawVectors.Text = "Vectors";
            this.checkMenuItem_drawVectors.Click += new Xceed.SmartUI.SmartItemClickEventHandler(this.checkMenuItem_drawVectorsPoints_Click);
            // 
            // checkMenuItem_drawPoints
            // 
            this.checkMenuItem_drawPoints.Name = "checkMenuItem_drawPoints";
            this.checkMenuItem_drawPoints.Text = "Points";
            this.checkMenuItem_drawPoints.Click += new Xceed.SmartUI.SmartItemClickEventHandler(this.checkMenuItem_drawVectorsPoints_Click);
            // 
            // popupMenuItem_dispoptionscolor
            // 
            this.popupMenuItem_dispoptionscolor.Items.AddRange(new Xceed.SmartUI.SmartItem[] {
            this.menuItem_color_ch1trace,
            this.menuItem_color_ch2trace,
            this.menuItem_color_mathch});
            this.popupMenuItem_dispoptionscolor.Name = "popupMenuItem_dispoptionscolor";
            this.popupMenuItem_dispoptionscolor.Text = "Colors";
            // 
            // menuItem_color_ch1trace
            // 
            this.menuItem_color_ch1trace.Name = "menuItem_color_ch1trace";
            this.menuItem_color_ch1trace.Text = "Channel 1 Trace Color...";
            this.menuItem_color_ch1trace.Click += new Xceed.SmartUI.SmartItemClickEventHandler(this.menuItem_color_ch1trace_Click);
            // 
            // menuItem_color_ch2trace
            // 
            this.menuItem_color_ch2trace.Name = "menuItem_color_ch2trace";
            this.menuItem_color_ch2trace.Text = "Channel 2 Trace Color...";
            this.menuItem_color_ch2trace.Click += new Xceed.SmartUI.SmartItemClickEventHandler(this.menuItem_color_ch2trace_Click);
            // 
            // menuItem_color_mathch
            // 
            this.menuItem_color_mathch.Name = "menuItem_color_mathch";
            this.menuItem_color_mathch.Text = "Math Channel Trace Color...";
            this.menuItem_color_mathch.Click += new Xceed.SmartUI.SmartItemClickEventHandler(this.menuItem_color_mathch_Click);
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
            // tool_clearScreen
            // 
            this.tool_clearScreen.Image = ((System.Drawing.Image)(resources.GetObject("tool_clearScreen.Image")));
            this.tool_clearScreen.Name = "tool_clearScreen";
            this.tool_clearScreen.ToolTipText = "Erase Screen";
            this.tool_clearScreen.Click += new Xceed.SmartUI.SmartItemClickEventHandler(this.tool_clearScreen_Click);
            // 
            // mixedTool1
            // 
            this.mixedTool1.Name = "mixedTool1";
            this.mixedTool1.Text = "mixedTool1";
            // 
            // mixedTool2
            // 
            this.mixedTool2.Name = "mixedTool2";
            this.mixedTool2.Text = "mixedTool2";
            // 
            // menuItem_averaging4
            // 
            this.menuItem_averaging4.Name = "menuItem_averaging4";
            this.menuItem_averaging4.Text = "4";
            // 
            // menuItem1
            // 
            this.menuItem1.Name = "menuItem1";
            this.menuItem1.Text = "menuItem1";
            // 
            // menuItem_traceWidth1
            // 
            this.menuItem_traceWidth1.Name = "menuItem_traceWidth1";
            this.menuItem_traceWidth1.Text = "1";
            // 
            // menuItem_traceWidth2
            // 
            this.menuItem_traceWidth2.Name = "menuItem_traceWidth2";
            this.menuItem_traceWidth2.Text = "2";
            // 
            // menuItem_traceWidth4
            // 
            this.menuItem_traceWidth4.Name = "menuItem_traceWidth4";
            this.menuItem_traceWidth4.Text = "4";
            // 
            // menuItem_traceWidth8
            // 
            this.menuItem_traceWidth8.Name = "menuItem_traceWidth8";
            this.menuItem_traceWidth8.Text = "8";
            // 
            // menuItem2
            // 
            this.menuItem2.Name = "menuItem2";
            this.menuItem2.Text = "Interpolated";
            // 
            // dockManager1
            // 
            this.dockManager1.AutoHideHideSteps = 1;
            this.dockManager1.AutoHideShowSteps = 1;
            mColLinearGradient1.Angle = 90F;
            mColLinearGradient1.EndColor = System.Drawing.Color.FromArgb(((byte)(181)), ((byte)(189)), ((byte)(210)));
            mColLinearGradient1.IntermediateColors = new ActiproSoftware.Drawing.LinearGradientColorPosition[] {
        new ActiproSoftware.Drawing.LinearGradientColorPosition(System.Drawing.Color.FromArgb(((byte)(181)), ((byte)(189)), ((byte)(210))), 0.5F)};
            mColLinearGradient1.StartColor = System.Drawing.Color.FromArgb(((byte)(181)), ((byte)(189)), ((byte)(210)));
            visualStudio2005DockRenderer1.DockContainerTitleBarButtonHotBackgroundFill = mColLinearGradient1;
            multiColorLinearGradient1.Angle = 90F;
            multiColorLinearGradient1.EndColor = System.Drawing.Color.FromArgb(((byte)(144)), ((byte)(156)), ((byte)(187)));
            multiColorLinearGradient1.IntermediateColors = new ActiproSoftware.Drawing.LinearGradientColorPosition[] {
        new ActiproSoftware.Drawing.LinearGradientColorPosition(System.Drawing.Color.FromArgb(((byte)(144)), ((byte)(156)), ((byte)(187))), 0.5F)};
            multiColorLinearGradient1.StartColor = System.Drawing.Color.FromArgb(((byte)(144)), ((byte)(156)), ((byte)(187)));
            visualStudio2005DockRenderer1.DockContainerTitleBarButtonHotPressedBackgroundFill = multiColorLinearGradient1;
            visualStudio2005DockRenderer1.DockObjectSplitterBackgroundFill = new ActiproSoftware.Drawing.SolidColorBackgroundFill(System.Drawing.SystemColors.Control);
            this.dockManager1.DockRenderer = visualStudio2005DockRenderer1;
            this.dockManager1.HostContainerControl = this;
            this.dockManager1.NextWindowNavigationEnabled = true;
            mColLinearGradient2.Angle = 90F;
            mColLinearGradient2.EndColor = System.Drawing.Color.FromArgb(((byte)(181)), ((byte)(189)), ((byte)(210)));
            mColLinearGradient2.IntermediateColors = new ActiproSoftware.Drawing.LinearGradientColorPosition[] {
        new ActiproSoftware.Drawing.LinearGradientColorPosition(System.Drawing.Color.FromArgb(((byte)(181)), ((byte)(189)), ((byte)(210))), 0.5F)};
            mColLinearGradient2.StartColor = System.Drawing.Color.FromArgb(((byte)(181)), ((byte)(189)), ((byte)(210)));
            visualStudio2005DocumentWindowTabStripRenderer1.TabStripButtonHotBackgroundFill = mColLinearGradient2;
            multiColorLinearGradient2.Angle = 90F;
            multiColorLinearGradient2.EndColor = System.Drawing.Color.FromArgb(((byte)(144)), ((byte)(156)), ((byte)(187)));
            multiColorLinearGradient2.IntermediateColors = new ActiproSoftware.Drawing.LinearGradientColorPosition[] {
        new ActiproSoftware.Drawing.LinearGradientColorPosition(System.Drawing.Color.FromArgb(((byte)(144)), ((byte)(156)), ((byte)(187))), 0.5F)};
            multiColorLinearGradient2.StartColor = System.Drawing.Color.FromArgb(((byte)(144)), ((byte)(156)), ((byte)(187)));
            visualStudio2005DocumentWindowTabStripRenderer1.TabStripButtonHotPressedBackgroundFill = multiColorLinearGradient2;
            this.dockManager1.TabbedMdiContainerTabStripRenderer = visualStudio2005DocumentWindowTabStripRenderer1;
            this.dockManager1.TabbedMdiMaximumTabExtent = 150;
            mColLinearGradient3.Angle = 90F;
            mColLinearGradient3.EndColor = System.Drawing.Color.FromArgb(((byte)(181)), ((byte)(189)), ((byte)(210)));
            mColLinearGradient3.IntermediateColors = new ActiproSoftware.Drawing.LinearGradientColorPosition[] {
        new ActiproSoftware.Drawing.LinearGradientColorPosition(System.Drawing.Color.FromArgb(((byte)(181)), ((byte)(189)), ((byte)(210))), 0.5F)};
            mColLinearGradient3.StartColor = System.Drawing.Color.FromArgb(((byte)(181)), ((byte)(189)), ((byte)(210)));
            visualStudio2005ToolWindowTabStripRenderer1.TabStripButtonHotBackgroundFill = mColLinearGradient3;
            multiColorLinearGradient3.Angle = 90F;
            multiColorLinearGradient3.EndColor = System.Drawing.Color.FromArgb(((byte)(144)), ((byte)(156)), ((byte)(187)));
            multiColorLinearGradient3.IntermediateColors = new ActiproSoftware.Drawing.LinearGradientColorPosition[] {
        new ActiproSoftware.Drawing.LinearGradientColorPosition(System.Drawing.Color.FromArgb(((byte)(144)), ((byte)(156)), ((byte)(187))), 0.5F)};
            multiColorLinearGradient3.StartColor = System.Drawing.Color.FromArgb(((byte)(144)), ((byte)(156)), ((byte)(187)));
            visualStudio2005ToolWindowTabStripRenderer1.TabStripButtonHotPressedBackgroundFill = multiColorLinearGradient3;
            this.dockManager1.ToolWindowContainerTabStripRenderer = visualStudio2005ToolWindowTabStripRenderer1;
            this.dockManager1.ToolWindowsCanBecomeDocuments = false;
            this.dockManager1.ToolWindowsCanClose = false;
            this.dockManager1.ToolWindowsCanDrag = false;
            this.dockManager1.ToolWindowsCanFloat = false;
            this.dockManager1.ToolWindowsHaveOptions = false;
            // 
            // toolWindow_channel1
            // 
            this.toolWindow_channel1.Border = new ActiproSoftware.Drawing.SimpleBorder(ActiproSoftware.Drawing.SimpleBorderStyle.Etched, System.Drawing.SystemColors.ControlDark);
            this.toolWindow_channel1.Controls.Add(this.led_input_res_low_Ch1);
            this.toolWindow_channel1.Controls.Add(this.switch_enableCh1);
            this.toolWindow_channel1.Controls.Add(this.label_enableCh1);
            this.toolWindow_channel1.Controls.Add(this.winVerticalScrollBar_ch1VoltsDiv);
            this.toolWindow_channel1.Controls.Add(this.button_zeroCh1);
            this.toolWindow_channel1.Controls.Add(this.button_ch1Dn);
            this.toolWindow_channel1.Controls.Add(this.button_ch1Up);
            this.toolWindow_channel1.Controls.Add(this.comboBox_inputCh1);
            this.toolWindow_channel1.Controls.Add(this.label5);
            this.toolWindow_channel1.Controls.Add(this.comboBox_couplingCh1);
            this.toolWindow_channel1.Controls.Add(this.label4);
            this.toolWindow_channel1.Controls.Add(this.comboBox_voltsDivCh1);
            this.toolWindow_channel1.Controls.Add(this.label_input_res_Ch1);
            this.toolWindow_channel1.Controls.Add(this.label3);
            this.toolWindow_channel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.toolWindow_channel1.DockManager = this.dockManager1;
            this.toolWindow_channel1.Key = "ch1controls";
            this.toolWindow_channel1.Location = new System.Drawing.Point(0, 18);
            this.toolWindow_channel1.Name = "toolWindow_channel1";
            this.toolWindow_channel1.Size = new System.Drawing.Size(216, 117);
            this.toolWindow_channel1.TabIndex = 0;
            this.toolWindow_channel1.Text = "Channel 1";
            this.toolWindow_channel1.TitleBarText = "Channel 1";
            // 
            // led_input_res_low_Ch1
            // 
            this.led_input_res_low_Ch1.LedStyle = NationalInstruments.UI.LedStyle.Round3D;
            this.led_input_res_low_Ch1.Location = new System.Drawing.Point(190, 45);
            this.led_input_res_low_Ch1.Name = "led_input_res_low_Ch1";
            this.led_input_res_low_Ch1.OffColor = System.Drawing.Color.Maroon;
            this.led_input_res_low_Ch1.OnColor = System.Drawing.Color.Red;
            this.led_input_res_low_Ch1.Size = new System.Drawing.Size(32, 32);
            this.led_input_res_low_Ch1.TabIndex = 30;
            // 
            // switch_enableCh1
            // 
            this.switch_enableCh1.BackColor = System.Drawing.SystemColors.Control;
            this.switch_enableCh1.Location = new System.Drawing.Point(88, 80);
            this.switch_enableCh1.Name = "switch_enableCh1";
            this.switch_enableCh1.Size = new System.Drawing.Size(48, 24);
            this.switch_enableCh1.SwitchStyle = NationalInstruments.UI.SwitchStyle.HorizontalSlide;
            this.switch_enableCh1.TabIndex = 28;
            this.switch_enableCh1.Value = true;
            this.switch_enableCh1.Visible = false;
            this.switch_enableCh1.StateChanged += new NationalInstruments.UI.ActionEventHandler(this.switch_enableCh1_StateChanged);
            // 
            // label_enableCh1
            // 
            this.label_enableCh1.Location = new System.Drawing.Point(8, 88);
            this.label_enableCh1.Name = "label_enableCh1";
            this.label_enableCh1.Size = new System.Drawing.Size(88, 16);
            this.label_enableCh1.TabIndex = 29;
            this.label_enableCh1.Text = "Enable Channel:";
            this.label_enableCh1.Visible = false;
            // 
            // winVerticalScrollBar_ch1VoltsDiv
            // 
            this.winVerticalScrollBar_ch1VoltsDiv.AccessibleDescription = "";
            this.winVerticalScrollBar_ch1VoltsDiv.AccessibleName = "Vertical";
            this.winVerticalScrollBar_ch1VoltsDiv.CanSelect = false;
            this.winVerticalScrollBar_ch1VoltsDiv.LargeChange = 1;
            this.winVerticalScrollBar_ch1VoltsDiv.Location = new System.Drawing.Point(128, 5);
            this.winVerticalScrollBar_ch1VoltsDiv.Maximum = 999999;
            this.winVerticalScrollBar_ch1VoltsDiv.Minimum = -999999;
            this.winVerticalScrollBar_ch1VoltsDiv.Name = "winVerticalScrollBar_ch1VoltsDiv";
            this.winVerticalScrollBar_ch1VoltsDiv.Size = new System.Drawing.Size(20, 27);
            this.winVerticalScrollBar_ch1VoltsDiv.TabIndex = 12;
            this.winVerticalScrollBar_ch1VoltsDiv.Text = "Fine Adjust";
            this.winVerticalScrollBar_ch1VoltsDiv.UIStyle = Xceed.UI.UIStyle.Office2003;
            this.winVerticalScrollBar_ch1VoltsDiv.Scroll += new System.Windows.Forms.ScrollEventHandler(this.winVerticalScrollBar_VoltsDiv_Scroll);
            // 
            // button_zeroCh1
            // 
            this.button_zeroCh1.Image = ((System.Drawing.Image)(resources.GetObject("button_zeroCh1.Image")));
            this.button_zeroCh1.ImageAlign = System.Drawing.ContentAlignment.TopCenter;
            this.button_zeroCh1.Location = new System.Drawing.Point(152, 80);
            this.button_zeroCh1.Name = "button_zeroCh1";
            this.button_zeroCh1.Size = new System.Drawing.Size(32, 24);
            this.button_zeroCh1.TabIndex = 26;
            this.button_zeroCh1.MouseLeave += new System.EventHandler(this.button_zeroCh1_MouseLeave);
            this.button_zeroCh1.Click += new System.EventHandler(this.button_zeroCh1_Click);
            this.button_zeroCh1.MouseHover += new System.EventHandler(this.button_zeroCh1_MouseHover);
            // 
            // button_ch1Dn
            // 
            this.button_ch1Dn.Image = ((System.Drawing.Image)(resources.GetObject("button_ch1Dn.Image")));
            this.button_ch1Dn.Location = new System.Drawing.Point(152, 40);
            this.button_ch1Dn.Name = "button_ch1Dn";
            this.button_ch1Dn.Size = new System.Drawing.Size(32, 32);
            this.button_ch1Dn.TabIndex = 25;
            this.button_ch1Dn.Click += new System.EventHandler(this.button_ch1Dn_Click);
            this.button_ch1Dn.MouseDown += new System.Windows.Forms.MouseEventHandler(this.button_UpDn_MouseDown);
            this.button_ch1Dn.MouseUp += new System.Windows.Forms.MouseEventHandler(this.button_UpDn_MouseUp);
            // 
            // button_ch1Up
            // 
            this.button_ch1Up.Image = ((System.Drawing.Image)(resources.GetObject("button_ch1Up.Image")));
            this.button_ch1Up.Location = new System.Drawing.Point(152, 8);
            this.button_ch1Up.Name = "button_ch1Up";
            this.button_ch1Up.Size = new System.Drawing.Size(32, 32);
            this.button_ch1Up.TabIndex = 24;
            this.button_ch1Up.Click += new System.EventHandler(this.button_ch1Up_Click);
            this.button_ch1Up.MouseDown += new System.Windows.Forms.MouseEventHandler(this.button_UpDn_MouseDown);
            this.button_ch1Up.MouseUp += new System.Windows.Forms.MouseEventHandler(this.button_UpDn_MouseUp);
            // 
            // comboBox_inputCh1
            // 
            this.comboBox_inputCh1.BackColor = System.Drawing.Color.Lime;
            this.comboBox_inputCh1.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBox_inputCh1.Location = new System.Drawing.Point(64, 56);
            this.comboBox_inputCh1.Name = "comboBox_inputCh1";
            this.comboBox_inputCh1.Size = new System.Drawing.Size(64, 21);
            this.comboBox_inputCh1.TabIndex = 23;
            this.comboBox_inputCh1.SelectionChangeCommitted += new System.EventHandler(this.comboBox_inputCh1_SelectionChangeCommitted);
            // 
            // label5
            // 
            this.label5.Location = new System.Drawing.Point(16, 56);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(48, 16);
            this.label5.TabIndex = 22;
            this.label5.Text = "Input:";
            this.label5.TextAlign = System.Drawing.ContentAlignment.BottomRight;
            // 
            // comboBox_couplingCh1
            // 
            this.comboBox_couplingCh1.BackColor = System.Drawing.Color.Lime;
            this.comboBox_couplingCh1.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBox_couplingCh1.Items.AddRange(new object[] {
            "DC",
            "AC",
            "GND"});
            this.comboBox_couplingCh1.Location = new System.Drawing.Point(64, 32);
            this.comboBox_couplingCh1.Name = "comboBox_couplingCh1";
            this.comboBox_couplingCh1.Size = new System.Drawing.Size(64, 21);
            this.comboBox_couplingCh1.TabIndex = 21;
            this.comboBox_couplingCh1.SelectionChangeCommitted += new System.EventHandler(this.comboBox_couplingCh1_SelectionChangeCommitted);
            // 
            // label4
            // 
            this.label4.Location = new System.Drawing.Point(8, 32);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(56, 16);
            this.label4.TabIndex = 20;
            this.label4.Text = "Coupling:";
            this.label4.TextAlign = System.Drawing.ContentAlignment.BottomRight;
            // 
            // comboBox_voltsDivCh1
            // 
            this.comboBox_voltsDivCh1.BackColor = System.Drawing.Color.Lime;
            this.comboBox_voltsDivCh1.Items.AddRange(new object[] {
            "20 V",
            "10 V",
            "5 V",
            "2 V",
            "1 V",
            "500 mV",
            "200 mV",
            "100 mV",
            "50 mV",
            "20 mV",
            "10 mV",
            "5 mV",
            "2 mV",
            "1 mV"});
            this.comboBox_voltsDivCh1.Location = new System.Drawing.Point(64, 8);
            this.comboBox_voltsDivCh1.Name = "comboBox_voltsDivCh1";
            this.comboBox_voltsDivCh1.Size = new System.Drawing.Size(64, 21);
            this.comboBox_voltsDivCh1.TabIndex = 19;
            this.comboBox_voltsDivCh1.SelectionChangeCommitted += new System.EventHandler(this.comboBox_voltsDiv_SelectionChangeCommitted);
            this.comboBox_voltsDivCh1.TextChanged += new System.EventHandler(this.comboBox_voltsDiv_SelectionChangeCommitted);
            // 
            // label_input_res_Ch1
            // 
            this.label_input_res_Ch1.Location = new System.Drawing.Point(190, 10);
            this.label_input_res_Ch1.Name = "label_input_res_Ch1";
            this.label_input_res_Ch1.Size = new System.Drawing.Size(92, 30);
            this.label_input_res_Ch1.TabIndex = 18;
            this.label_input_res_Ch1.Text = "input resistance:";
            // 
            // label3
            // 
            this.label3.Location = new System.Drawing.Point(8, 8);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(56, 16);
            this.label3.TabIndex = 18;
            this.label3.Text = "Volts/Div:";
            this.label3.TextAlign = System.Drawing.ContentAlignment.BottomRight;
            // 
            // toolWindow_channel2
            // 
            this.toolWindow_channel2.Border = new ActiproSoftware.Drawing.SimpleBorder(ActiproSoftware.Drawing.SimpleBorderStyle.Etched, System.Drawing.SystemColors.ControlDark);
            this.toolWindow_channel2.Controls.Add(this.led_input_res_low_Ch2);
            this.toolWindow_channel2.Controls.Add(this.winVerticalScrollBar_ch2VoltsDiv);
            this.toolWindow_channel2.Controls.Add(this.button_zeroCh2);
            this.toolWindow_channel2.Controls.Add(this.button_ch2Dn);
            this.toolWindow_channel2.Controls.Add(this.button_ch2Up);
            this.toolWindow_channel2.Controls.Add(this.comboBox_inputCh2);
            this.toolWindow_channel2.Controls.Add(this.label6);
            this.toolWindow_channel2.Controls.Add(this.comboBox_couplingCh2);
            this.toolWindow_channel2.Controls.Add(this.label7);
            this.toolWindow_channel2.Controls.Add(this.comboBox_voltsDivCh2);
            this.toolWindow_channel2.Controls.Add(this.label_input_res_Ch2);
            this.toolWindow_channel2.Controls.Add(this.label8);
            this.toolWindow_channel2.Controls.Add(this.switch_enableCh2);
            this.toolWindow_channel2.Controls.Add(this.label_enableCh2);
            this.toolWindow_channel2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.toolWindow_channel2.DockManager = this.dockManager1;
            this.toolWindow_channel2.Key = "ch2controls";
            this.toolWindow_channel2.Location = new System.Drawing.Point(0, 18);
            this.toolWindow_channel2.Name = "toolWindow_channel2";
            this.toolWindow_channel2.Size = new System.Drawing.Size(216, 117);
            this.toolWindow_channel2.TabIndex = 0;
            this.toolWindow_channel2.Text = "Channel 2";
            this.toolWindow_channel2.TitleBarText = "Channel 2";
            // 
            // led_input_res_low_Ch2
            // 
            this.led_input_res_low_Ch2.LedStyle = NationalInstruments.UI.LedStyle.Round3D;
            this.led_input_res_low_Ch2.Location = new System.Drawing.Point(190, 45);
            this.led_input_res_low_Ch2.Name = "led_input_res_low_Ch2";
            this.led_input_res_low_Ch2.OffColor = System.Drawing.Color.Maroon;
            this.led_input_res_low_Ch2.OnColor = System.Drawing.Color.Red;
            this.led_input_res_low_Ch2.Size = new System.Drawing.Size(32, 32);
            this.led_input_res_low_Ch2.TabIndex = 38;
            // 
            // winVerticalScrollBar_ch2VoltsDiv
            // 
            this.winVerticalScrollBar_ch2VoltsDiv.AccessibleDescription = "";
            this.winVerticalScrollBar_ch2VoltsDiv.AccessibleName = "Vertical";
            this.winVerticalScrollBar_ch2VoltsDiv.CanSelect = false;
            this.winVerticalScrollBar_ch2VoltsDiv.Enabled = false;
            this.winVerticalScrollBar_ch2VoltsDiv.LargeChange = 1;
            this.winVerticalScrollBar_ch2VoltsDiv.Location = new System.Drawing.Point(128, 5);
            this.winVerticalScrollBar_ch2VoltsDiv.Maximum = 999999;
            this.winVerticalScrollBar_ch2VoltsDiv.Minimum = -999999;
            this.winVerticalScrollBar_ch2VoltsDiv.Name = "winVerticalScrollBar_ch2VoltsDiv";
            this.winVerticalScrollBar_ch2VoltsDiv.Size = new System.Drawing.Size(20, 27);
            this.winVerticalScrollBar_ch2VoltsDiv.TabIndex = 37;
            this.winVerticalScrollBar_ch2VoltsDiv.Text = "Fine Adjust";
            this.winVerticalScrollBar_ch2VoltsDiv.UIStyle = Xceed.UI.UIStyle.Office2003;
            this.winVerticalScrollBar_ch2VoltsDiv.Scroll += new System.Windows.Forms.ScrollEventHandler(this.winVerticalScrollBar_VoltsDiv_Scroll);
            // 
            // button_zeroCh2
            // 
            this.button_zeroCh2.Enabled = false;
            this.button_zeroCh2.Image = ((System.Drawing.Image)(resources.GetObject("button_zeroCh2.Image")));
            this.button_zeroCh2.ImageAlign = System.Drawing.ContentAlignment.TopCenter;
            this.button_zeroCh2.Location = new System.Drawing.Point(152, 80);
            this.button_zeroCh2.Name = "button_zeroCh2";
            this.button_zeroCh2.Size = new System.Drawing.Size(32, 24);
            this.button_zeroCh2.TabIndex = 36;
            this.button_zeroCh2.MouseLeave += new System.EventHandler(this.button_zeroCh2_MouseLeave);
            this.button_zeroCh2.Click += new System.EventHandler(this.button_zeroCh2_Click);
            this.button_zeroCh2.MouseHover += new System.EventHandler(this.button_zeroCh2_MouseHover);
            // 
            // button_ch2Dn
            // 
            this.button_ch2Dn.Enabled = false;
            this.button_ch2Dn.Image = ((System.Drawing.Image)(resources.GetObject("button_ch2Dn.Image")));
            this.button_ch2Dn.Location = new System.Drawing.Point(152, 40);
            this.button_ch2Dn.Name = "button_ch2Dn";
            this.button_ch2Dn.Size = new System.Drawing.Size(32, 32);
            this.button_ch2Dn.TabIndex = 35;
            this.button_ch2Dn.Click += new System.EventHandler(this.button_ch2Dn_Click);
            this.button_ch2Dn.MouseDown += new System.Windows.Forms.MouseEventHandler(this.button_UpDn_MouseDown);
            this.button_ch2Dn.MouseUp += new System.Windows.Forms.MouseEventHandler(this.button_UpDn_MouseUp);
            // 
            // button_ch2Up
            // 
            this.button_ch2Up.Enabled = false;
            this.button_ch2Up.Image = ((System.Drawing.Image)(resources.GetObject("button_ch2Up.Image")));
            this.button_ch2Up.Location = new System.Drawing.Point(152, 8);
            this.button_ch2Up.Name = "button_ch2Up";
            this.button_ch2Up.Size = new System.Drawing.Size(32, 32);
            this.button_ch2Up.TabIndex = 34;
            this.button_ch2Up.Click += new System.EventHandler(this.button_ch2Up_Click);
            this.button_ch2Up.MouseDown += new System.Windows.Forms.MouseEventHandler(this.button_UpDn_MouseDown);
            this.button_ch2Up.MouseUp += new System.Windows.Forms.MouseEventHandler(this.button_UpDn_MouseUp);
            // 
            // comboBox_inputCh2
            // 
            this.comboBox_inputCh2.BackColor = System.Drawing.Color.DodgerBlue;
            this.comboBox_inputCh2.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBox_inputCh2.Enabled = false;
            this.comboBox_inputCh2.Location = new System.Drawing.Point(64, 56);
            this.comboBox_inputCh2.Name = "comboBox_inputCh2";
            this.comboBox_inputCh2.Size = new System.Drawing.Size(64, 21);
            this.comboBox_inputCh2.TabIndex = 33;
            this.comboBox_inputCh2.SelectionChangeCommitted += new System.EventHandler(this.comboBox_inputCh2_SelectionChangeCommitted);
            // 
            // label6
            // 
            this.label6.Location = new System.Drawing.Point(16, 56);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(48, 16);
            this.label6.TabIndex = 32;
            this.label6.Text = "Input:";
            this.label6.TextAlign = System.Drawing.ContentAlignment.BottomRight;
            // 
            // comboBox_couplingCh2
            // 
            this.comboBox_couplingCh2.BackColor = System.Drawing.Color.DodgerBlue;
            this.comboBox_couplingCh2.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBox_couplingCh2.Enabled = false;
            this.comboBox_couplingCh2.Items.AddRange(new object[] {
            "DC",
            "AC",
            "GND"});
            this.comboBox_couplingCh2.Location = new System.Drawing.Point(64, 32);
            this.comboBox_couplingCh2.Name = "comboBox_couplingCh2";
            this.comboBox_couplingCh2.Size = new System.Drawing.Size(64, 21);
            this.comboBox_couplingCh2.TabIndex = 31;
            this.comboBox_couplingCh2.SelectionChangeCommitted += new System.EventHandler(this.comboBox_couplingCh2_SelectionChangeCommitted);
            // 
            // label7
            // 
            this.label7.Location = new System.Drawing.Point(8, 32);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(56, 16);
            this.label7.TabIndex = 30;
            this.label7.Text = "Coupling:";
            this.label7.TextAlign = System.Drawing.ContentAlignment.BottomRight;
            // 
            // comboBox_voltsDivCh2
            // 
            this.comboBox_voltsDivCh2.BackColor = System.Drawing.Color.DodgerBlue;
            this.comboBox_voltsDivCh2.Enabled = false;
            this.comboBox_voltsDivCh2.Items.AddRange(new object[] {
            "20 V",
            "10 V",
            "5 V",
            "2 V",
            "1 V",
            "500 mV",
            "200 mV",
            "100 mV",
            "50 mV",
            "20 mV",
            "10 mV",
            "5 mV",
            "2 mV",
            "1 mV"});
            this.comboBox_voltsDivCh2.Location = new System.Drawing.Point(64, 8);
            this.comboBox_voltsDivCh2.Name = "comboBox_voltsDivCh2";
            this.comboBox_voltsDivCh2.Size = new System.Drawing.Size(64, 21);
            this.comboBox_voltsDivCh2.TabIndex = 29;
            this.comboBox_voltsDivCh2.SelectionChangeCommitted += new System.EventHandler(this.comboBox_voltsDiv_SelectionChangeCommitted);
            this.comboBox_voltsDivCh2.TextChanged += new System.EventHandler(this.comboBox_voltsDiv_SelectionChangeCommitted);
            // 
            // label_input_res_Ch2
            // 
            this.label_input_res_Ch2.Location = new System.Drawing.Point(190, 10);
            this.label_input_res_Ch2.Name = "label_input_res_Ch2";
            this.label_input_res_Ch2.Size = new System.Drawing.Size(92, 30);
            this.label_input_res_Ch2.TabIndex = 28;
            this.label_input_res_Ch2.Text = "input resistance:";
            // 
            // label8
            // 
            this.label8.Location = new System.Drawing.Point(8, 8);
            this.label8.Name = "label8";
            this.label8.Size = new System.Drawing.Size(56, 16);
            this.label8.TabIndex = 28;
            this.label8.Text = "Volts/Div:";
            this.label8.TextAlign = System.Drawing.ContentAlignment.BottomRight;
            // 
            // switch_enableCh2
            // 
            this.switch_enableCh2.BackColor = System.Drawing.SystemColors.Control;
            this.switch_enableCh2.Location = new System.Drawing.Point(88, 80);
            this.switch_enableCh2.Name = "switch_enableCh2";
            this.switch_enableCh2.Size = new System.Drawing.Size(48, 24);
            this.switch_enableCh2.SwitchStyle = NationalInstruments.UI.SwitchStyle.HorizontalSlide;
            this.switch_enableCh2.TabIndex = 26;
            this.switch_enableCh2.Value = true;
            this.switch_enableCh2.StateChanged += new NationalInstruments.UI.ActionEventHandler(this.switch_enableCh2_StateChanged);
            // 
            // label_enableCh2
            // 
            this.label_enableCh2.Location = new System.Drawing.Point(8, 88);
            this.label_enableCh2.Name = "label_enableCh2";
            this.label_enableCh2.Size = new System.Drawing.Size(88, 16);
            this.label_enableCh2.TabIndex = 27;
            this.label_enableCh2.Text = "Enable Channel:";
            // 
            // toolWindowContainer2
            // 
            this.toolWindowContainer2.Controls.Add(this.toolWindow_channel2);
            this.toolWindowContainer2.DockManager = this.dockManager1;
            this.toolWindowContainer2.Location = new System.Drawing.Point(220, 4);
            this.toolWindowContainer2.Name = "toolWindowContainer2";
            this.toolWindowContainer2.Size = new System.Drawing.Size(216, 135);
            this.toolWindowContainer2.TabIndex = 9;
            // 
            // dockContainerContainer1
            // 
            this.dockContainerContainer1.Controls.Add(this.toolWindowContainer7);
            this.dockContainerContainer1.Controls.Add(this.toolWindowContainer2);
            this.dockContainerContainer1.Controls.Add(this.toolWindowContainer3);
            this.dockContainerContainer1.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.dockContainerContainer1.DockManager = this.dockManager1;
            this.dockContainerContainer1.Location = new System.Drawing.Point(0, 589);
            this.dockContainerContainer1.Name = "dockContainerContainer1";
            this.dockContainerContainer1.SelectedToolWindow = null;
            this.dockContainerContainer1.Size = new System.Drawing.Size(648, 139);
            this.dockContainerContainer1.TabIndex = 7;
            // 
            // toolWindowContainer7
            // 
            this.toolWindowContainer7.Controls.Add(this.toolWindow_channel1);
            this.toolWindowContainer7.DockManager = this.dockManager1;
            this.toolWindowContainer7.Location = new System.Drawing.Point(0, 4);
            this.toolWindowContainer7.Name = "toolWindowContainer7";
            this.toolWindowContainer7.Size = new System.Drawing.Size(216, 135);
            this.toolWindowContainer7.TabIndex = 8;
            // 
            // toolWindowContainer3
            // 
            this.toolWindowContainer3.Controls.Add(this.toolWindow_mathChannel);
            this.toolWindowContainer3.DockManager = this.dockManager1;
            this.toolWindowContainer3.Location = new System.Drawing.Point(440, 4);
            this.toolWindowContainer3.Name = "toolWindowContainer3";
            this.toolWindowContainer3.Size = new System.Drawing.Size(208, 135);
            this.toolWindowContainer3.TabIndex = 10;
            // 
            // toolWindow_mathChannel
            // 
            this.toolWindow_mathChannel.Border = new ActiproSoftware.Drawing.SimpleBorder(ActiproSoftware.Drawing.SimpleBorderStyle.Etched, System.Drawing.SystemColors.ControlDark);
            this.toolWindow_mathChannel.Controls.Add(this.winVerticalScrollBar_chMathVoltsDiv);
            this.toolWindow_mathChannel.Controls.Add(this.button_zeroMath);
            this.toolWindow_mathChannel.Controls.Add(this.button_chMathDn);
            this.toolWindow_mathChannel.Controls.Add(this.button_chMathUp);
            this.toolWindow_mathChannel.Controls.Add(this.comboBox_operationMath);
            this.toolWindow_mathChannel.Controls.Add(this.label10);
            this.toolWindow_mathChannel.Controls.Add(this.comboBox_voltsDivMath);
            this.toolWindow_mathChannel.Controls.Add(this.label9);
            this.toolWindow_mathChannel.Controls.Add(this.switch_enableMath);
            this.toolWindow_mathChannel.Controls.Add(this.label_enableMath);
            this.toolWindow_mathChannel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.toolWindow_mathChannel.DockManager = this.dockManager1;
            this.toolWindow_mathChannel.Key = "mathcontrols";
            this.toolWindow_mathChannel.Location = new System.Drawing.Point(0, 18);
            this.toolWindow_mathChannel.Name = "toolWindow_mathChannel";
            this.toolWindow_mathChannel.Size = new System.Drawing.Size(208, 117);
            this.toolWindow_mathChannel.TabIndex = 0;
            this.toolWindow_mathChannel.Text = "Math Channel";
            this.toolWindow_mathChannel.TitleBarText = "Math Channel";
            // 
            // winVerticalScrollBar_chMathVoltsDiv
            // 
            this.winVerticalScrollBar_chMathVoltsDiv.AccessibleDescription = "";
            this.winVerticalScrollBar_chMathVoltsDiv.AccessibleName = "Vertical";
            this.winVerticalScrollBar_chMathVoltsDiv.CanSelect = false;
            this.winVerticalScrollBar_chMathVoltsDiv.Enabled = false;
            this.winVerticalScrollBar_chMathVoltsDiv.LargeChange = 1;
            this.winVerticalScrollBar_chMathVoltsDiv.Location = new System.Drawing.Point(128, 5);
            this.winVerticalScrollBar_chMathVoltsDiv.Maximum = 999999;
            this.winVerticalScrollBar_chMathVoltsDiv.Minimum = -999999;
            this.winVerticalScrollBar_chMathVoltsDiv.Name = "winVerticalScrollBar_chMathVoltsDiv";
            this.winVerticalScrollBar_chMathVoltsDiv.Size = new System.Drawing.Size(20, 27);
            this.winVerticalScrollBar_chMathVoltsDiv.TabIndex = 33;
            this.winVerticalScrollBar_chMathVoltsDiv.Text = "Fine Adjust";
            this.winVerticalScrollBar_chMathVoltsDiv.UIStyle = Xceed.UI.UIStyle.Office2003;
            this.winVerticalScrollBar_chMathVoltsDiv.Scroll += new System.Windows.Forms.ScrollEventHandler(this.winVerticalScrollBar_VoltsDiv_Scroll);
            // 
            // button_zeroMath
            // 
            this.button_zeroMath.Enabled = false;
            this.button_zeroMath.Image = ((System.Drawing.Image)(resources.GetObject("button_zeroMath.Image")));
            this.button_zeroMath.ImageAlign = System.Drawing.ContentAlignment.TopCenter;
            this.button_zeroMath.Location = new System.Drawing.Point(152, 80);
            this.button_zeroMath.Name = "button_zeroMath";
            this.button_zeroMath.Size = new System.Drawing.Size(32, 24);
            this.button_zeroMath.TabIndex = 32;
            this.button_zeroMath.MouseLeave += new System.EventHandler(this.button_zeroMath_MouseLeave);
            this.button_zeroMath.Click += new System.EventHandler(this.button_zeroMath_Click);
            this.button_zeroMath.MouseHover += new System.EventHandler(this.button_zeroMath_MouseHover);
            // 
            // button_chMathDn
            // 
            this.button_chMathDn.Enabled = false;
            this.button_chMathDn.Image = ((System.Drawing.Image)(resources.GetObject("button_chMathDn.Image")));
            this.button_chMathDn.Location = new System.Drawing.Point(152, 40);
            this.button_chMathDn.Name = "button_chMathDn";
            this.button_chMathDn.Size = new System.Drawing.Size(32, 32);
            this.button_chMathDn.TabIndex = 31;
            this.button_chMathDn.Click += new System.EventHandler(this.button_chMathDn_Click);
            this.button_chMathDn.MouseDown += new System.Windows.Forms.MouseEventHandler(this.button_UpDn_MouseDown);
            this.button_chMathDn.MouseUp += new System.Windows.Forms.MouseEventHandler(this.button_UpDn_MouseUp);
            // 
            // button_chMathUp
            // 
            this.button_chMathUp.Enabled = false;
            this.button_chMathUp.Image = ((System.Drawing.Image)(resources.GetObject("button_chMathUp.Image")));
            this.button_chMathUp.Location = new System.Drawing.Point(152, 8);
            this.button_chMathUp.Name = "button_chMathUp";
            this.button_chMathUp.Size = new System.Drawing.Size(32, 32);
            this.button_chMathUp.TabIndex = 30;
            this.button_chMathUp.Click += new System.EventHandler(this.button_chMathUp_Click);
            this.button_chMathUp.MouseDown += new System.Windows.Forms.MouseEventHandler(this.button_UpDn_MouseDown);
            this.button_chMathUp.MouseUp += new System.Windows.Forms.MouseEventHandler(this.button_UpDn_MouseUp);
            // 
            // comboBox_operationMath
            // 
            this.comboBox_operationMath.BackColor = System.Drawing.Color.Yellow;
            this.comboBox_operationMath.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBox_operationMath.Enabled = false;
            this.comboBox_operationMath.Items.AddRange(new object[] {
            "Ch1+Ch2",
            "Ch1-Ch2",
            "Ch2-Ch1",
            "Ch1*Ch2",
            "Ch1/Ch2",
            "Ch2/Ch1"});
            this.comboBox_operationMath.Location = new System.Drawing.Point(8, 48);
            this.comboBox_operationMath.Name = "comboBox_operationMath";
            this.comboBox_operationMath.Size = new System.Drawing.Size(120, 21);
            this.comboBox_operationMath.TabIndex = 29;
            this.comboBox_operationMath.SelectionChangeCommitted += new System.EventHandler(this.comboBox_operationMath_SelectionChangeCommitted);
            // 
            // label10
            // 
            this.label10.Location = new System.Drawing.Point(8, 32);
            this.label10.Name = "label10";
            this.label10.Size = new System.Drawing.Size(64, 16);
            this.label10.TabIndex = 28;
            this.label10.Text = "Operation:";
            this.label10.TextAlign = System.Drawing.ContentAlignment.BottomLeft;
            // 
            // comboBox_voltsDivMath
            // 
            this.comboBox_voltsDivMath.BackColor = System.Drawing.Color.Yellow;
            this.comboBox_voltsDivMath.Enabled = false;
            this.comboBox_voltsDivMath.Items.AddRange(new object[] {
            "20 V",
            "10 V",
            "5 V",
            "2 V",
            "1 V",
            "500 mV",
            "200 mV",
            "100 mV",
            "50 mV",
            "20 mV",
            "10 mV",
            "5 mV",
            "2 mV",
            "1 mV"});
            this.comboBox_voltsDivMath.Location = new System.Drawing.Point(64, 8);
            this.comboBox_voltsDivMath.Name = "comboBox_voltsDivMath";
            this.comboBox_voltsDivMath.Size = new System.Drawing.Size(64, 21);
            this.comboBox_voltsDivMath.TabIndex = 27;
            this.comboBox_voltsDivMath.SelectionChangeCommitted += new System.EventHandler(this.comboBox_voltsDiv_SelectionChangeCommitted);
            this.comboBox_voltsDivMath.TextChanged += new System.EventHandler(this.comboBox_voltsDiv_SelectionChangeCommitted);
            // 
            // label9
            // 
            this.label9.Location = new System.Drawing.Point(8, 8);
            this.label9.Name = "label9";
            this.label9.Size = new System.Drawing.Size(56, 16);
            this.label9.TabIndex = 26;
            this.label9.Text = "Volts/Div:";
            this.label9.TextAlign = System.Drawing.ContentAlignment.BottomRight;
            // 
            // switch_enableMath
            // 
            this.switch_enableMath.BackColor = System.Drawing.SystemColors.Control;
            this.switch_enableMath.Enabled = false;
            this.switch_enableMath.Location = new System.Drawing.Point(88, 80);
            this.switch_enableMath.Name = "switch_enableMath";
            this.switch_enableMath.Size = new System.Drawing.Size(48, 24);
            this.switch_enableMath.SwitchStyle = NationalInstruments.UI.SwitchStyle.HorizontalSlide;
            this.switch_enableMath.TabIndex = 24;
            this.switch_enableMath.StateChanged += new NationalInstruments.UI.ActionEventHandler(this.switch_enableMath_StateChanged);
            // 
            // label_enableMath
            // 
            this.label_enableMath.Location = new System.Drawing.Point(8, 88);
            this.label_enableMath.Name = "label_enableMath";
            this.label_enableMath.Size = new System.Drawing.Size(88, 16);
            this.label_enableMath.TabIndex = 25;
            this.label_enableMath.Text = "Enable Channel:";
            // 
            // panel_main
            // 
            this.panel_main.Controls.Add(this.panel_zoomPan);
            this.panel_main.Controls.Add(this.label_horizontalOffset);
            this.panel_main.Controls.Add(this.label_zoomTDiv);
            this.panel_main.Controls.Add(this.label_zoomCh2VDiv);
            this.panel_main.Controls.Add(this.label_zoomCh1VDiv);
            this.panel_main.Controls.Add(this.label_ch2pos);
            this.panel_main.Controls.Add(this.label_ch1pos);
            this.panel_main.Controls.Add(this.waveformGraph_zoom);
            this.panel_main.Controls.Add(this.scatterGraph);
            this.panel_main.Controls.Add(this.waveformGraph);
            this.panel_main.Controls.Add(this.pictureBox_mathDn);
            this.panel_main.Controls.Add(this.pictureBox_ch2Dn);
            this.panel_main.Controls.Add(this.pictureBox_ch1Dn);
            this.panel_main.Controls.Add(this.pictureBox_mathUp);
            this.panel_main.Controls.Add(this.pictureBox_ch2Up);
            this.panel_main.Controls.Add(this.pictureBox_ch1Up);
            this.panel_main.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel_main.Location = new System.Drawing.Point(0, 26);
            this.panel_main.Name = "panel_main";
            this.panel_main.Size = new System.Drawing.Size(494, 563);
            this.panel_main.TabIndex = 8;
            this.panel_main.Resize += new System.EventHandler(this.panel_main_SizeChanged);
            // 
            // panel_zoomPan
            // 
            this.panel_zoomPan.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.panel_zoomPan.Controls.Add(this.button_pan);
            this.panel_zoomPan.Controls.Add(this.button_zoom);
            this.panel_zoomPan.Controls.Add(this.button_pointer_zoom_out);
            this.panel_zoomPan.Controls.Add(this.button_pointer);
            this.panel_zoomPan.Location = new System.Drawing.Point(2, 363);
            this.panel_zoomPan.Name = "panel_zoomPan";
            this.panel_zoomPan.Size = new System.Drawing.Size(27, 100);
            this.panel_zoomPan.TabIndex = 31;
            this.panel_zoomPan.Visible = false;
            // 
            // button_pan
            // 
            this.button_pan.Image = global::IOBoard_Feature_Oscilloscope.Properties.Resources.BreakpointHS;
            this.button_pan.Location = new System.Drawing.Point(0, 72);
            this.button_pan.Name = "button_pan";
            this.button_pan.Size = new System.Drawing.Size(25, 25);
            this.button_pan.TabIndex = 31;
            this.toolTip1.SetToolTip(this.button_pan, "Pan");
            this.button_pan.UseVisualStyleBackColor = true;
            this.button_pan.Click += new System.EventHandler(this.button_pan_Click);
            // 
            // button_zoom
            // 
            this.button_zoom.BackColor = System.Drawing.SystemColors.Control;
            this.button_zoom.Image = global::IOBoard_Feature_Oscilloscope.Properties.Resources.ZoomHS;
            this.button_zoom.Location = new System.Drawing.Point(0, 48);
            this.button_zoom.Name = "button_zoom";
            this.button_zoom.Size = new System.Drawing.Size(25, 25);
            this.button_zoom.TabIndex = 30;
            this.toolTip1.SetToolTip(this.button_zoom, "Drag to Zoom");
            this.button_zoom.UseVisualStyleBackColor = false;
            this.button_zoom.Click += new System.EventHandler(this.button_zoom_Click);
            // 
            // button_pointer_zoom_out
            // 
            this.button_pointer_zoom_out.BackColor = System.Drawing.SystemColors.Control;
            this.button_pointer_zoom_out.Image = global::IOBoard_Feature_Oscilloscope.Properties.Resources.PointerZoomOutHS;
            this.button_pointer_zoom_out.Location = new System.Drawing.Point(0, 24);
            this.button_pointer_zoom_out.Name = "button_pointer_zoom_out";
            this.button_pointer_zoom_out.Size = new System.Drawing.Size(25, 25);
            this.button_pointer_zoom_out.TabIndex = 32;
            this.toolTip1.SetToolTip(this.button_pointer_zoom_out, "Click to Zoom Out");
            this.button_pointer_zoom_out.UseVisualStyleBackColor = false;
            this.button_pointer_zoom_out.Click += new System.EventHandler(this.button_pointer_zoom_out_Click);
            // 
            // button_pointer
            // 
            this.button_pointer.BackColor = System.Drawing.SystemColors.Control;
            this.button_pointer.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.button_pointer.Image = global::IOBoard_Feature_Oscilloscope.Properties.Resources.PointerHS;
            this.button_pointer.Location = new System.Drawing.Point(0, 0);
            this.button_pointer.Name = "button_pointer";
            this.button_pointer.Size = new System.Drawing.Size(25, 25);
            this.button_pointer.TabIndex = 32;
            this.toolTip1.SetToolTip(this.button_pointer, "Click to Zoom");
            this.button_pointer.UseVisualStyleBackColor = false;
            this.button_pointer.Click += new System.EventHandler(this.button_pointer_Click);
            // 
            // label_horizontalOffset
            // 
            this.label_horizontalOffset.AutoSize = true;
            this.label_horizontalOffset.Location = new System.Drawing.Point(416, 280);
            this.label_horizontalOffset.Name = "label_horizontalOffset";
            this.label_horizontalOffset.Size = new System.Drawing.Size(113, 13);
            this.label_horizontalOffset.TabIndex = 29;
            this.label_horizontalOffset.Text = "Horizontal Pos: 0.000s";
            this.label_horizontalOffset.SizeChanged += new System.EventHandler(this.label_horizontalOffset_SizeChanged);
            // 
            // label_zoomTDiv
            // 
            this.label_zoomTDiv.AutoSize = true;
            this.label_zoomTDiv.Location = new System.Drawing.Point(376, 536);
            this.label_zoomTDiv.Name = "label_zoomTDiv";
            this.label_zoomTDiv.Size = new System.Drawing.Size(91, 13);
            this.label_zoomTDiv.TabIndex = 28;
            this.label_zoomTDiv.Text = "Time/Div: -#.###";
            this.label_zoomTDiv.Visible = false;
            // 
            // label_zoomCh2VDiv
            // 
            this.label_zoomCh2VDiv.Location = new System.Drawing.Point(200, 536);
            this.label_zoomCh2VDiv.Name = "label_zoomCh2VDiv";
            this.label_zoomCh2VDiv.Size = new System.Drawing.Size(168, 16);
            this.label_zoomCh2VDiv.TabIndex = 27;
            this.label_zoomCh2VDiv.Text = "Channel 2: -#.### V/div";
            this.label_zoomCh2VDiv.Visible = false;
            // 
            // label_zoomCh1VDiv
            // 
            this.label_zoomCh1VDiv.Location = new System.Drawing.Point(32, 536);
            this.label_zoomCh1VDiv.Name = "label_zoomCh1VDiv";
            this.label_zoomCh1VDiv.Size = new System.Drawing.Size(168, 16);
            this.label_zoomCh1VDiv.TabIndex = 26;
            this.label_zoomCh1VDiv.Text = "Channel 1: -#.### V/div";
            this.label_zoomCh1VDiv.Visible = false;
            // 
            // label_ch2pos
            // 
            this.label_ch2pos.BackColor = System.Drawing.SystemColors.Control;
            this.label_ch2pos.ForeColor = System.Drawing.Color.Black;
            this.label_ch2pos.Location = new System.Drawing.Point(224, 280);
            this.label_ch2pos.Name = "label_ch2pos";
            this.label_ch2pos.Size = new System.Drawing.Size(184, 16);
            this.label_ch2pos.TabIndex = 24;
            this.label_ch2pos.Text = "Channel 2: -#.##V (-#.## div)";
            this.label_ch2pos.Visible = false;
            // 
            // label_ch1pos
            // 
            this.label_ch1pos.BackColor = System.Drawing.SystemColors.Control;
            this.label_ch1pos.ForeColor = System.Drawing.Color.Black;
            this.label_ch1pos.Location = new System.Drawing.Point(56, 280);
            this.label_ch1pos.Name = "label_ch1pos";
            this.label_ch1pos.Size = new System.Drawing.Size(168, 16);
            this.label_ch1pos.TabIndex = 23;
            this.label_ch1pos.Text = "Channel 1: -#.##V (-#.## div)";
            // 
            // waveformGraph_zoom
            // 
            this.waveformGraph_zoom.Border = NationalInstruments.UI.Border.None;
            this.waveformGraph_zoom.ContextMenu = this.contextMenu_zoomGraph;
            this.waveformGraph_zoom.Cursors.AddRange(new NationalInstruments.UI.XYCursor[] {
            this.userCursorZoom_ch1_1,
            this.userCursorZoom_ch1_2,
            this.userCursorZoom_ch2_1,
            this.userCursorZoom_ch2_2});
            this.waveformGraph_zoom.InteractionMode = default(NationalInstruments.UI.GraphInteractionModes);
            this.waveformGraph_zoom.InteractionModeDefault = NationalInstruments.UI.GraphDefaultInteractionMode.PanX;
            this.waveformGraph_zoom.Location = new System.Drawing.Point(59, 348);
            this.waveformGraph_zoom.Name = "waveformGraph_zoom";
            this.waveformGraph_zoom.Plots.AddRange(new NationalInstruments.UI.WaveformPlot[] {
            this.plotCh2_zoom_saved2,
            this.plotCh1_zoom_saved2,
            this.plotCh2_zoom_saved1,
            this.plotCh1_zoom_saved1,
            this.waveformPlot_zoom_ch1,
            this.waveformPlot_zoom_ch2,
            this.waveformPlot_zoom_math});
            this.waveformGraph_zoom.Size = new System.Drawing.Size(248, 104);
            this.waveformGraph_zoom.TabIndex = 25;
            this.waveformGraph_zoom.Visible = false;
            this.waveformGraph_zoom.XAxes.AddRange(new NationalInstruments.UI.XAxis[] {
            this.xAxis_zoom_primary});
            this.waveformGraph_zoom.YAxes.AddRange(new NationalInstruments.UI.YAxis[] {
            this.yAxis_zoom_ch1,
            this.yAxis_zoom_ch2,
            this.yAxis_zoom_math,
            this.yAxis_zoom_grid});
            this.waveformGraph_zoom.XAxisRangeChanged += new NationalInstruments.UI.XAxisEventHandler(this.waveformGraph_zoom_XAxisRangeChanged);
            this.waveformGraph_zoom.Leave += new System.EventHandler(this.waveformGraph_zoom_Leave);
            this.waveformGraph_zoom.AfterMoveCursor += new NationalInstruments.UI.AfterMoveXYCursorEventHandler(this.waveformGraph_zoom_AfterMoveCursor);
            this.waveformGraph_zoom.Enter += new System.EventHandler(this.waveformGraph_zoom_Enter);
            this.waveformGraph_zoom.PlotAreaMouseMove += new System.Windows.Forms.MouseEventHandler(this.waveformGraph_zoom_PlotAreaMouseMove);
            this.waveformGraph_zoom.YAxisRangeChanged += new NationalInstruments.UI.YAxisEventHandler(this.waveformGraph_zoom_YAxisRangeChanged);
            this.waveformGraph_zoom.Zoom += new NationalInstruments.UI.ActionEventHandler(this.waveformGraph_zoom_Zoom);
            // 
            // contextMenu_zoomGraph
            // 
            this.contextMenu_zoomGraph.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
            this.menuItemResetZoom});
            // 
            // menuItemResetZoom
            // 
            this.menuItemResetZoom.Index = 0;
            this.menuItemResetZoom.Text = "Reset Zoom";
            this.menuItemResetZoom.Click += new System.EventHandler(this.menuItemResetZoom_Click);
            // 
            // userCursorZoom_ch1_1
            // 
            this.userCursorZoom_ch1_1.Color = System.Drawing.Color.Lime;
            this.userCursorZoom_ch1_1.LabelVisible = true;
            this.userCursorZoom_ch1_1.LabelXFormat = new NationalInstruments.UI.FormatString(NationalInstruments.UI.FormatStringMode.Engineering, "S2's'");
            this.userCursorZoom_ch1_1.LabelYFormat = new NationalInstruments.UI.FormatString(NationalInstruments.UI.FormatStringMode.Engineering, "S2\'V\'");
            this.userCursorZoom_ch1_1.LineStyle = NationalInstruments.UI.LineStyle.Dash;
            this.userCursorZoom_ch1_1.Plot = this.waveformPlot_zoom_ch1;
            this.userCursorZoom_ch1_1.PointSize = new System.Drawing.Size(9, 9);
            this.userCursorZoom_ch1_1.SnapMode = NationalInstruments.UI.CursorSnapMode.NearestPoint;
            this.userCursorZoom_ch1_1.Visible = false;
            // 
            // waveformPlot_zoom_ch1
            // 
            this.waveformPlot_zoom_ch1.CanScaleXAxis = false;
            this.waveformPlot_zoom_ch1.CanScaleYAxis = false;
            this.waveformPlot_zoom_ch1.ToolTipsEnabled = true;
            this.waveformPlot_zoom_ch1.XAxis = this.xAxis_zoom_primary;
            this.waveformPlot_zoom_ch1.YAxis = this.yAxis_zoom_ch1;
            // 
            // xAxis_zoom_primary
            // 
            this.xAxis_zoom_primary.AutoSpacing = false;
            axisCustomDivision1.GridColor = System.Drawing.Color.Olive;
            axisCustomDivision1.GridVisible = true;
            axisCustomDivision1.LabelVisible = false;
            axisCustomDivision1.LineWidth = 3F;
            axisCustomDivision1.TickColor = System.Drawing.Color.Black;
            axisCustomDivision1.TickLength = 8F;
            axisCustomDivision1.Value = 5;
            this.xAxis_zoom_primary.CustomDivisions.AddRange(new NationalInstruments.UI.AxisCustomDivision[] {
            axisCustomDivision1});
            this.xAxis_zoom_primary.MajorDivisions.GridVisible = true;
            this.xAxis_zoom_primary.MajorDivisions.Interval = 1;
            this.xAxis_zoom_primary.MajorDivisions.LabelVisible = false;
            this.xAxis_zoom_primary.Mode = NationalInstruments.UI.AxisMode.Fixed;
            this.xAxis_zoom_primary.Position = NationalInstruments.UI.XAxisPosition.Bottom;
            // 
            // yAxis_zoom_ch1
            // 
            this.yAxis_zoom_ch1.AutoSpacing = false;
            this.yAxis_zoom_ch1.MajorDivisions.LabelVisible = false;
            this.yAxis_zoom_ch1.MajorDivisions.TickColor = System.Drawing.Color.Lime;
            this.yAxis_zoom_ch1.MajorDivisions.TickVisible = false;
            this.yAxis_zoom_ch1.Mode = NationalInstruments.UI.AxisMode.Fixed;
            // 
            // userCursorZoom_ch1_2
            // 
            this.userCursorZoom_ch1_2.Color = System.Drawing.Color.Lime;
            this.userCursorZoom_ch1_2.LabelVisible = true;
            this.userCursorZoom_ch1_2.LabelXFormat = new NationalInstruments.UI.FormatString(NationalInstruments.UI.FormatStringMode.Engineering, "S2's'");
            this.userCursorZoom_ch1_2.LabelYFormat = new NationalInstruments.UI.FormatString(NationalInstruments.UI.FormatStringMode.Engineering, "S2\'V\'");
            this.userCursorZoom_ch1_2.LineStyle = NationalInstruments.UI.LineStyle.Dot;
            this.userCursorZoom_ch1_2.Plot = this.waveformPlot_zoom_ch1;
            this.userCursorZoom_ch1_2.PointSize = new System.Drawing.Size(9, 9);
            this.userCursorZoom_ch1_2.PointStyle = NationalInstruments.UI.PointStyle.EmptySquare;
            this.userCursorZoom_ch1_2.SnapMode = NationalInstruments.UI.CursorSnapMode.NearestPoint;
            this.userCursorZoom_ch1_2.Visible = false;
            // 
            // userCursorZoom_ch2_1
            // 
            this.userCursorZoom_ch2_1.Color = System.Drawing.Color.DodgerBlue;
            this.userCursorZoom_ch2_1.LabelVisible = true;
            this.userCursorZoom_ch2_1.LabelXFormat = new NationalInstruments.UI.FormatString(NationalInstruments.UI.FormatStringMode.Engineering, "S2's'");
            this.userCursorZoom_ch2_1.LabelYFormat = new NationalInstruments.UI.FormatString(NationalInstruments.UI.FormatStringMode.Engineering, "S2\'V\'");
            this.userCursorZoom_ch2_1.LineStyle = NationalInstruments.UI.LineStyle.Dash;
            this.userCursorZoom_ch2_1.Plot = this.waveformPlot_zoom_ch2;
            this.userCursorZoom_ch2_1.PointSize = new System.Drawing.Size(9, 9);
            this.userCursorZoom_ch2_1.SnapMode = NationalInstruments.UI.CursorSnapMode.NearestPoint;
            this.userCursorZoom_ch2_1.Visible = false;
            // 
            // waveformPlot_zoom_ch2
            // 
            this.waveformPlot_zoom_ch2.LineColor = System.Drawing.Color.DodgerBlue;
            this.waveformPlot_zoom_ch2.XAxis = this.xAxis_zoom_primary;
            this.waveformPlot_zoom_ch2.YAxis = this.yAxis_zoom_ch2;
            // 
            // yAxis_zoom_ch2
            // 
            this.yAxis_zoom_ch2.AutoSpacing = false;
            this.yAxis_zoom_ch2.MajorDivisions.LabelVisible = false;
            this.yAxis_zoom_ch2.MajorDivisions.TickVisible = false;
            this.yAxis_zoom_ch2.Mode = NationalInstruments.UI.AxisMode.Fixed;
            // 
            // userCursorZoom_ch2_2
            // 
            this.userCursorZoom_ch2_2.Color = System.Drawing.Color.DodgerBlue;
            this.userCursorZoom_ch2_2.LabelVisible = true;
            this.userCursorZoom_ch2_2.LabelXFormat = new NationalInstruments.UI.FormatString(NationalInstruments.UI.FormatStringMode.Engineering, "S2's'");
            this.userCursorZoom_ch2_2.LabelYFormat = new NationalInstruments.UI.FormatString(NationalInstruments.UI.FormatStringMode.Engineering, "S2\'V\'");
            this.userCursorZoom_ch2_2.LineStyle = NationalInstruments.UI.LineStyle.Dot;
            this.userCursorZoom_ch2_2.Plot = this.waveformPlot_zoom_ch2;
            this.userCursorZoom_ch2_2.PointSize = new System.Drawing.Size(9, 9);
            this.userCursorZoom_ch2_2.PointStyle = NationalInstruments.UI.PointStyle.EmptySquare;
            this.userCursorZoom_ch2_2.SnapMode = NationalInstruments.UI.CursorSnapMode.NearestPoint;
            this.userCursorZoom_ch2_2.Visible = false;
            // 
            // plotCh2_zoom_saved2
            // 
            this.plotCh2_zoom_saved2.LineColor = System.Drawing.Color.LightSkyBlue;
            this.plotCh2_zoom_saved2.LineStyle = NationalInstruments.UI.LineStyle.Dot;
            this.plotCh2_zoom_saved2.Visible = false;
            this.plotCh2_zoom_saved2.XAxis = this.xAxis_zoom_primary;
            this.plotCh2_zoom_saved2.YAxis = this.yAxis_zoom_ch2;
            // 
            // plotCh1_zoom_saved2
            // 
            this.plotCh1_zoom_saved2.LineColor = System.Drawing.Color.PaleGreen;
            this.plotCh1_zoom_saved2.LineStyle = NationalInstruments.UI.LineStyle.Dot;
            this.plotCh1_zoom_saved2.Visible = false;
            this.plotCh1_zoom_saved2.XAxis = this.xAxis_zoom_primary;
            this.plotCh1_zoom_saved2.YAxis = this.yAxis_zoom_ch1;
            // 
            // plotCh2_zoom_saved1
            // 
            this.plotCh2_zoom_saved1.LineColor = System.Drawing.Color.LightSkyBlue;
            this.plotCh2_zoom_saved1.LineStyle = NationalInstruments.UI.LineStyle.Dash;
            this.plotCh2_zoom_saved1.Visible = false;
            this.plotCh2_zoom_saved1.XAxis = this.xAxis_zoom_primary;
            this.plotCh2_zoom_saved1.YAxis = this.yAxis_zoom_ch2;
            // 
            // plotCh1_zoom_saved1
            // 
            this.plotCh1_zoom_saved1.LineColor = System.Drawing.Color.PaleGreen;
            this.plotCh1_zoom_saved1.LineStyle = NationalInstruments.UI.LineStyle.Dash;
            this.plotCh1_zoom_saved1.Visible = false;
            this.plotCh1_zoom_saved1.XAxis = this.xAxis_zoom_primary;
            this.plotCh1_zoom_saved1.YAxis = this.yAxis_zoom_ch1;
            // 
            // waveformPlot_zoom_math
            // 
            this.waveformPlot_zoom_math.LineColor = System.Drawing.Color.Yellow;
            this.waveformPlot_zoom_math.XAxis = this.xAxis_zoom_primary;
            this.waveformPlot_zoom_math.YAxis = this.yAxis_zoom_math;
            // 
            // yAxis_zoom_math
            // 
            this.yAxis_zoom_math.AutoSpacing = false;
            this.yAxis_zoom_math.MajorDivisions.Interval = 1;
            this.yAxis_zoom_math.MajorDivisions.LabelVisible = false;
            this.yAxis_zoom_math.MajorDivisions.TickVisible = false;
            this.yAxis_zoom_math.Mode = NationalInstruments.UI.AxisMode.Fixed;
            // 
            // yAxis_zoom_grid
            // 
            this.yAxis_zoom_grid.AutoSpacing = false;
            axisCustomDivision2.GridColor = System.Drawing.Color.Olive;
            axisCustomDivision2.GridVisible = true;
            axisCustomDivision2.LabelVisible = false;
            axisCustomDivision2.LineWidth = 3F;
            axisCustomDivision2.TickVisible = false;
            this.yAxis_zoom_grid.CustomDivisions.AddRange(new NationalInstruments.UI.AxisCustomDivision[] {
            axisCustomDivision2});
            this.yAxis_zoom_grid.MajorDivisions.GridVisible = true;
            this.yAxis_zoom_grid.MajorDivisions.Interval = 1;
            this.yAxis_zoom_grid.MajorDivisions.LabelVisible = false;
            this.yAxis_zoom_grid.MajorDivisions.TickVisible = false;
            this.yAxis_zoom_grid.Mode = NationalInstruments.UI.AxisMode.Fixed;
            // 
            // scatterGraph
            // 
            this.scatterGraph.Border = NationalInstruments.UI.Border.None;
            this.scatterGraph.Cursors.AddRange(new NationalInstruments.UI.XYCursor[] {
            this.userCursorXY_1,
            this.userCursorXY_2});
            this.scatterGraph.InteractionMode = ((NationalInstruments.UI.GraphInteractionModes)((NationalInstruments.UI.GraphInteractionModes.DragCursor | NationalInstruments.UI.GraphInteractionModes.DragAnnotationCaption)));
            this.scatterGraph.Location = new System.Drawing.Point(24, 16);
            this.scatterGraph.Name = "scatterGraph";
            this.scatterGraph.PlotAreaBorder = NationalInstruments.UI.Border.Sunken;
            this.scatterGraph.Plots.AddRange(new NationalInstruments.UI.ScatterPlot[] {
            this.scatterPlot1});
            this.scatterGraph.Size = new System.Drawing.Size(336, 144);
            this.scatterGraph.TabIndex = 21;
            this.scatterGraph.Visible = false;
            this.scatterGraph.XAxes.AddRange(new NationalInstruments.UI.XAxis[] {
            this.xAxisXY_grid,
            this.xAxisXY});
            this.scatterGraph.YAxes.AddRange(new NationalInstruments.UI.YAxis[] {
            this.yAxisXY_grid,
            this.yAxisXY});
            this.scatterGraph.AfterMoveCursor += new NationalInstruments.UI.AfterMoveXYCursorEventHandler(this.scatterGraph_AfterMoveCursor);
            // 
            // userCursorXY_1
            // 
            this.userCursorXY_1.Color = System.Drawing.Color.Yellow;
            this.userCursorXY_1.LabelVisible = true;
            this.userCursorXY_1.LabelXFormat = new NationalInstruments.UI.FormatString(NationalInstruments.UI.FormatStringMode.Engineering, "S2\'V\'");
            this.userCursorXY_1.LabelYFormat = new NationalInstruments.UI.FormatString(NationalInstruments.UI.FormatStringMode.Engineering, "S2\'V\'");
            this.userCursorXY_1.LineStyle = NationalInstruments.UI.LineStyle.Dash;
            this.userCursorXY_1.Plot = this.scatterPlot1;
            this.userCursorXY_1.PointSize = new System.Drawing.Size(9, 9);
            this.userCursorXY_1.SnapMode = NationalInstruments.UI.CursorSnapMode.NearestPoint;
            this.userCursorXY_1.Tag = "UserCursorXY_1";
            this.userCursorXY_1.Visible = false;
            this.userCursorXY_1.XPosition = 0;
            this.userCursorXY_1.YPosition = 0;
            // 
            // scatterPlot1
            // 
            this.scatterPlot1.LineColor = this.mathPlot.LineColor;
            this.scatterPlot1.PointColor = this.mathPlot.PointColor;
            this.scatterPlot1.XAxis = this.xAxisXY;
            this.scatterPlot1.YAxis = this.yAxisXY;
            // 
            // mathPlot
            // 
            this.mathPlot.CanScaleXAxis = false;
            this.mathPlot.CanScaleYAxis = false;
            this.mathPlot.LineColor = System.Drawing.Color.Yellow;
            this.mathPlot.XAxis = this.xAxis_plots;
            this.mathPlot.YAxis = this.yAxisMath;
            // 
            // xAxis_plots
            // 
            this.xAxis_plots.AutoSpacing = false;
            axisCustomDivision3.GridColor = System.Drawing.Color.Olive;
            axisCustomDivision3.GridVisible = true;
            axisCustomDivision3.LineWidth = 3F;
            axisCustomDivision3.TickColor = System.Drawing.Color.Black;
            axisCustomDivision3.TickLength = 7F;
            axisCustomDivision3.Value = 5;
            axisCustomDivision4.LineWidth = 5F;
            axisCustomDivision4.TickLength = 9F;
            this.xAxis_plots.CustomDivisions.AddRange(new NationalInstruments.UI.AxisCustomDivision[] {
            axisCustomDivision3,
            axisCustomDivision4});
            this.xAxis_plots.MajorDivisions.GridVisible = true;
            this.xAxis_plots.MajorDivisions.Interval = 1;
            this.xAxis_plots.MajorDivisions.LabelVisible = false;
            this.xAxis_plots.MajorDivisions.TickLength = 7F;
            this.xAxis_plots.Mode = NationalInstruments.UI.AxisMode.Fixed;
            this.xAxis_plots.Position = NationalInstruments.UI.XAxisPosition.Bottom;
            // 
            // yAxisMath
            // 
            this.yAxisMath.MajorDivisions.TickVisible = false;
            this.yAxisMath.Mode = NationalInstruments.UI.AxisMode.Fixed;
            this.yAxisMath.Range = new NationalInstruments.UI.Range(-1D, 1D);
            this.yAxisMath.Visible = false;
            // 
            // xAxisXY
            // 
            this.xAxisXY.AutoSpacing = false;
            this.xAxisXY.MajorDivisions.Interval = 1;
            this.xAxisXY.MajorDivisions.LabelVisible = false;
            this.xAxisXY.MajorDivisions.TickVisible = false;
            this.xAxisXY.Mode = NationalInstruments.UI.AxisMode.Fixed;
            this.xAxisXY.Position = NationalInstruments.UI.XAxisPosition.Bottom;
            this.xAxisXY.Visible = false;
            // 
            // yAxisXY
            // 
            this.yAxisXY.MajorDivisions.LabelVisible = false;
            this.yAxisXY.MajorDivisions.TickVisible = false;
            this.yAxisXY.Mode = NationalInstruments.UI.AxisMode.Fixed;
            // 
            // userCursorXY_2
            // 
            this.userCursorXY_2.Color = System.Drawing.Color.Yellow;
            this.userCursorXY_2.LabelVisible = true;
            this.userCursorXY_2.LabelXFormat = new NationalInstruments.UI.FormatString(NationalInstruments.UI.FormatStringMode.Engineering, "S2\'V\'");
            this.userCursorXY_2.LabelYFormat = new NationalInstruments.UI.FormatString(NationalInstruments.UI.FormatStringMode.Engineering, "S2\'V\'");
            this.userCursorXY_2.LineStyle = NationalInstruments.UI.LineStyle.Dot;
            this.userCursorXY_2.Plot = this.scatterPlot1;
            this.userCursorXY_2.PointSize = new System.Drawing.Size(9, 9);
            this.userCursorXY_2.PointStyle = NationalInstruments.UI.PointStyle.EmptySquare;
            this.userCursorXY_2.SnapMode = NationalInstruments.UI.CursorSnapMode.NearestPoint;
            this.userCursorXY_2.Tag = "UserCursorXY_2";
            this.userCursorXY_2.Visible = false;
            this.userCursorXY_2.XPosition = 0;
            this.userCursorXY_2.YPosition = 0;
            // 
            // xAxisXY_grid
            // 
            this.xAxisXY_grid.AutoSpacing = false;
            axisCustomDivision5.GridColor = System.Drawing.Color.Olive;
            axisCustomDivision5.GridVisible = true;
            axisCustomDivision5.LabelVisible = false;
            axisCustomDivision5.LineWidth = 3F;
            axisCustomDivision5.TickColor = System.Drawing.Color.Black;
            axisCustomDivision5.TickLength = 8F;
            axisCustomDivision5.Value = 5;
            this.xAxisXY_grid.CustomDivisions.AddRange(new NationalInstruments.UI.AxisCustomDivision[] {
            axisCustomDivision5});
            this.xAxisXY_grid.MajorDivisions.GridVisible = true;
            this.xAxisXY_grid.MajorDivisions.Interval = 1;
            this.xAxisXY_grid.MajorDivisions.LabelVisible = false;
            this.xAxisXY_grid.MajorDivisions.TickLength = 7F;
            this.xAxisXY_grid.Mode = NationalInstruments.UI.AxisMode.Fixed;
            this.xAxisXY_grid.Position = NationalInstruments.UI.XAxisPosition.Bottom;
            // 
            // yAxisXY_grid
            // 
            this.yAxisXY_grid.AutoSpacing = false;
            axisCustomDivision6.GridColor = System.Drawing.Color.Olive;
            axisCustomDivision6.GridVisible = true;
            axisCustomDivision6.LineWidth = 3F;
            axisCustomDivision6.TickColor = System.Drawing.Color.Black;
            axisCustomDivision6.TickVisible = false;
            axisCustomDivision6.Value = 4;
            axisCustomDivision7.LabelForeColor = System.Drawing.SystemColors.Control;
            axisCustomDivision7.LineWidth = 3F;
            axisCustomDivision7.Text = "_____";
            axisCustomDivision7.TickVisible = false;
            axisCustomDivision7.Value = 5;
            this.yAxisXY_grid.CustomDivisions.AddRange(new NationalInstruments.UI.AxisCustomDivision[] {
            axisCustomDivision6,
            axisCustomDivision7});
            this.yAxisXY_grid.MajorDivisions.GridVisible = true;
            this.yAxisXY_grid.MajorDivisions.Interval = 1;
            this.yAxisXY_grid.MajorDivisions.LabelVisible = false;
            this.yAxisXY_grid.MajorDivisions.TickVisible = false;
            this.yAxisXY_grid.Mode = NationalInstruments.UI.AxisMode.Fixed;
            this.yAxisXY_grid.Range = new NationalInstruments.UI.Range(0D, 8D);
            // 
            // waveformGraph
            // 
            this.waveformGraph.Annotations.AddRange(new NationalInstruments.UI.XYAnnotation[] {
            this.xyRangeAnnotation_zoom});
            this.waveformGraph.Border = NationalInstruments.UI.Border.None;
            this.waveformGraph.Cursor = System.Windows.Forms.Cursors.Default;
            this.waveformGraph.Cursors.AddRange(new NationalInstruments.UI.XYCursor[] {
            this.triggerCursor,
            this.userCursorCh1_1,
            this.userCursorCh1_2,
            this.userCursorCh2_1,
            this.userCursorCh2_2});
            this.waveformGraph.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.waveformGraph.InteractionMode = ((NationalInstruments.UI.GraphInteractionModes)((NationalInstruments.UI.GraphInteractionModes.DragCursor | NationalInstruments.UI.GraphInteractionModes.DragAnnotationCaption)));
            this.waveformGraph.Location = new System.Drawing.Point(16, 16);
            this.waveformGraph.Name = "waveformGraph";
            this.waveformGraph.PlotAreaBorder = NationalInstruments.UI.Border.Sunken;
            this.waveformGraph.Plots.AddRange(new NationalInstruments.UI.WaveformPlot[] {
            this.ch1Plot,
            this.ch2Plot,
            this.mathPlot,
            this.ch1Plot_saved1,
            this.ch2Plot_saved1,
            this.ch1Plot_saved2,
            this.ch2Plot_saved2});
            this.waveformGraph.Size = new System.Drawing.Size(208, 264);
            this.waveformGraph.TabIndex = 14;
            this.waveformGraph.XAxes.AddRange(new NationalInstruments.UI.XAxis[] {
            this.xAxis_plots});
            this.waveformGraph.YAxes.AddRange(new NationalInstruments.UI.YAxis[] {
            this.yAxis_grid,
            this.yAxisCh1,
            this.yAxisCh2,
            this.yAxisMath,
            this.yAxis_center});
            this.waveformGraph.ZoomAnimation = false;
            this.waveformGraph.PlotAreaMouseMove += new System.Windows.Forms.MouseEventHandler(this.waveformGraph_PlotAreaMouseMove);
            this.waveformGraph.BeforeMoveCursor += new NationalInstruments.UI.BeforeMoveXYCursorEventHandler(this.waveformGraph_BeforeMoveCursor);
            // 
            // xyRangeAnnotation_zoom
            // 
            this.xyRangeAnnotation_zoom.ArrowVisible = false;
            this.xyRangeAnnotation_zoom.CaptionAlignment = new NationalInstruments.UI.AnnotationCaptionAlignment(NationalInstruments.UI.BoundsAlignment.None, 0F, -45F);
            this.xyRangeAnnotation_zoom.CaptionFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.xyRangeAnnotation_zoom.InteractionMode = NationalInstruments.UI.AnnotationInteractionMode.None;
            this.xyRangeAnnotation_zoom.RangeFillStyle = NationalInstruments.UI.FillStyle.None;
            this.xyRangeAnnotation_zoom.RangeLineStyle = NationalInstruments.UI.LineStyle.Dash;
            this.xyRangeAnnotation_zoom.RangeLineWidth = 2F;
            this.xyRangeAnnotation_zoom.RangeZOrder = NationalInstruments.UI.AnnotationZOrder.BehindPlots;
            this.xyRangeAnnotation_zoom.Visible = false;
            this.xyRangeAnnotation_zoom.XAxis = this.xAxis_plots;
            this.xyRangeAnnotation_zoom.XRange = NationalInstruments.UI.Range.All;
            this.xyRangeAnnotation_zoom.YAxis = this.yAxis_grid;
            this.xyRangeAnnotation_zoom.YRange = NationalInstruments.UI.Range.All;
            // 
            // yAxis_grid
            // 
            this.yAxis_grid.AutoSpacing = false;
            axisCustomDivision8.LabelBackColor = System.Drawing.Color.Lime;
            axisCustomDivision8.Text = "Ch1";
            axisCustomDivision8.TickColor = System.Drawing.Color.Lime;
            axisCustomDivision8.Value = 1.666666666;
            axisCustomDivision9.LabelBackColor = System.Drawing.Color.DodgerBlue;
            axisCustomDivision9.LabelVisible = false;
            axisCustomDivision9.Text = "Ch2 ";
            axisCustomDivision9.TickColor = System.Drawing.Color.DodgerBlue;
            axisCustomDivision9.TickVisible = false;
            axisCustomDivision10.LabelBackColor = System.Drawing.Color.Yellow;
            axisCustomDivision10.LabelVisible = false;
            axisCustomDivision10.Text = "Math";
            axisCustomDivision10.TickColor = System.Drawing.Color.Yellow;
            axisCustomDivision10.TickVisible = false;
            axisCustomDivision10.Value = -4.2;
            axisCustomDivision11.GridColor = System.Drawing.Color.Olive;
            axisCustomDivision11.LabelForeColor = System.Drawing.SystemColors.Control;
            axisCustomDivision11.LineWidth = 3F;
            axisCustomDivision11.Text = "____";
            axisCustomDivision11.TickColor = System.Drawing.SystemColors.Control;
            axisCustomDivision11.Value = 5;
            this.yAxis_grid.CustomDivisions.AddRange(new NationalInstruments.UI.AxisCustomDivision[] {
            axisCustomDivision8,
            axisCustomDivision9,
            axisCustomDivision10,
            axisCustomDivision11});
            this.yAxis_grid.MajorDivisions.GridVisible = true;
            this.yAxis_grid.MajorDivisions.Interval = 1;
            this.yAxis_grid.MajorDivisions.LabelVisible = false;
            this.yAxis_grid.MajorDivisions.TickVisible = false;
            // 
            // triggerCursor
            // 
            this.triggerCursor.Color = System.Drawing.Color.Red;
            this.triggerCursor.LabelXFormat = new NationalInstruments.UI.FormatString(NationalInstruments.UI.FormatStringMode.Numeric, "_");
            this.triggerCursor.LabelYFormat = new NationalInstruments.UI.FormatString(NationalInstruments.UI.FormatStringMode.Engineering, "S2\'V\'");
            this.triggerCursor.LineStyle = NationalInstruments.UI.LineStyle.Dash;
            this.triggerCursor.Plot = this.ch1Plot;
            this.triggerCursor.PointSize = new System.Drawing.Size(20, 0);
            this.triggerCursor.PointStyle = NationalInstruments.UI.PointStyle.Plus;
            this.triggerCursor.SnapMode = NationalInstruments.UI.CursorSnapMode.NearestPoint;
            this.triggerCursor.VerticalCrosshairMode = NationalInstruments.UI.CursorCrosshairMode.None;
            this.triggerCursor.Visible = false;
            this.triggerCursor.XPosition = 0;
            this.triggerCursor.YPosition = 0;
            // 
            // ch1Plot
            // 
            this.ch1Plot.CanScaleXAxis = false;
            this.ch1Plot.CanScaleYAxis = false;
            this.ch1Plot.XAxis = this.xAxis_plots;
            this.ch1Plot.YAxis = this.yAxisCh1;
            // 
            // yAxisCh1
            // 
            this.yAxisCh1.AutoSpacing = false;
            this.yAxisCh1.MajorDivisions.GridColor = System.Drawing.Color.Aqua;
            this.yAxisCh1.MajorDivisions.TickVisible = false;
            this.yAxisCh1.Mode = NationalInstruments.UI.AxisMode.Fixed;
            this.yAxisCh1.Range = new NationalInstruments.UI.Range(-1D, 1D);
            this.yAxisCh1.Visible = false;
            // 
            // userCursorCh1_1
            // 
            this.userCursorCh1_1.Color = System.Drawing.Color.Lime;
            this.userCursorCh1_1.LabelVisible = true;
            this.userCursorCh1_1.LabelXFormat = new NationalInstruments.UI.FormatString(NationalInstruments.UI.FormatStringMode.Engineering, "S2's'");
            this.userCursorCh1_1.LabelYFormat = new NationalInstruments.UI.FormatString(NationalInstruments.UI.FormatStringMode.Engineering, "S2\'V\'");
            this.userCursorCh1_1.LineStyle = NationalInstruments.UI.LineStyle.Dash;
            this.userCursorCh1_1.Plot = this.ch1Plot;
            this.userCursorCh1_1.PointSize = new System.Drawing.Size(9, 9);
            this.userCursorCh1_1.SnapMode = NationalInstruments.UI.CursorSnapMode.NearestPoint;
            this.userCursorCh1_1.Tag = "UserCursorCh1_1";
            this.userCursorCh1_1.Visible = false;
            this.userCursorCh1_1.XPosition = 0;
            this.userCursorCh1_1.YPosition = 0;
            // 
            // userCursorCh1_2
            // 
            this.userCursorCh1_2.Color = System.Drawing.Color.Lime;
            this.userCursorCh1_2.LabelVisible = true;
            this.userCursorCh1_2.LabelXFormat = new NationalInstruments.UI.FormatString(NationalInstruments.UI.FormatStringMode.Engineering, "S2's'");
            this.userCursorCh1_2.LabelYFormat = new NationalInstruments.UI.FormatString(NationalInstruments.UI.FormatStringMode.Engineering, "S2\'V\'");
            this.userCursorCh1_2.LineStyle = NationalInstruments.UI.LineStyle.Dot;
            this.userCursorCh1_2.Plot = this.ch1Plot;
            this.userCursorCh1_2.PointSize = new System.Drawing.Size(9, 9);
            this.userCursorCh1_2.PointStyle = NationalInstruments.UI.PointStyle.EmptySquare;
            this.userCursorCh1_2.SnapMode = NationalInstruments.UI.CursorSnapMode.NearestPoint;
            this.userCursorCh1_2.Tag = "UserCursorCh1_2";
            this.userCursorCh1_2.Visible = false;
            this.userCursorCh1_2.XPosition = 0;
            this.userCursorCh1_2.YPosition = 0;
            // 
            // userCursorCh2_1
            // 
            this.userCursorCh2_1.Color = System.Drawing.Color.DodgerBlue;
            this.userCursorCh2_1.LabelVisible = true;
            this.userCursorCh2_1.LabelXFormat = new NationalInstruments.UI.FormatString(NationalInstruments.UI.FormatStringMode.Engineering, "S2's'");
            this.userCursorCh2_1.LabelYFormat = new NationalInstruments.UI.FormatString(NationalInstruments.UI.FormatStringMode.Engineering, "S2\'V\'");
            this.userCursorCh2_1.LineStyle = NationalInstruments.UI.LineStyle.Dash;
            this.userCursorCh2_1.Plot = this.ch2Plot;
            this.userCursorCh2_1.PointSize = new System.Drawing.Size(9, 9);
            this.userCursorCh2_1.SnapMode = NationalInstruments.UI.CursorSnapMode.NearestPoint;
            this.userCursorCh2_1.Tag = "UserCursorCh2_1";
            this.userCursorCh2_1.Visible = false;
            this.userCursorCh2_1.XPosition = 0;
            this.userCursorCh2_1.YPosition = 0;
            // 
            // ch2Plot
            // 
            this.ch2Plot.CanScaleXAxis = false;
            this.ch2Plot.CanScaleYAxis = false;
            this.ch2Plot.LineColor = System.Drawing.Color.DodgerBlue;
            this.ch2Plot.XAxis = this.xAxis_plots;
            this.ch2Plot.YAxis = this.yAxisCh2;
            // 
            // yAxisCh2
            // 
            this.yAxisCh2.MajorDivisions.TickVisible = false;
            this.yAxisCh2.Mode = NationalInstruments.UI.AxisMode.Fixed;
            this.yAxisCh2.Range = new NationalInstruments.UI.Range(-1D, 1D);
            this.yAxisCh2.Visible = false;
            // 
            // userCursorCh2_2
            // 
            this.userCursorCh2_2.Color = System.Drawing.Color.DodgerBlue;
            this.userCursorCh2_2.LabelVisible = true;
            this.userCursorCh2_2.LabelXFormat = new NationalInstruments.UI.FormatString(NationalInstruments.UI.FormatStringMode.Engineering, "S2's'");
            this.userCursorCh2_2.LabelYFormat = new NationalInstruments.UI.FormatString(NationalInstruments.UI.FormatStringMode.Engineering, "S2\'V\'");
            this.userCursorCh2_2.LineStyle = NationalInstruments.UI.LineStyle.Dot;
            this.userCursorCh2_2.Plot = this.ch2Plot;
            this.userCursorCh2_2.PointSize = new System.Drawing.Size(9, 9);
            this.userCursorCh2_2.PointStyle = NationalInstruments.UI.PointStyle.EmptySquare;
            this.userCursorCh2_2.SnapMode = NationalInstruments.UI.CursorSnapMode.NearestPoint;
            this.userCursorCh2_2.Tag = "UserCursorCh2_2";
            this.userCursorCh2_2.Visible = false;
            this.userCursorCh2_2.XPosition = 0;
            this.userCursorCh2_2.YPosition = 0;
            // 
            // ch1Plot_saved1
            // 
            this.ch1Plot_saved1.CanScaleXAxis = false;
            this.ch1Plot_saved1.CanScaleYAxis = false;
            this.ch1Plot_saved1.LineColor = System.Drawing.Color.PaleGreen;
            this.ch1Plot_saved1.LineStyle = NationalInstruments.UI.LineStyle.Dash;
            this.ch1Plot_saved1.Visible = false;
            this.ch1Plot_saved1.XAxis = this.xAxis_plots;
            this.ch1Plot_saved1.YAxis = this.yAxisCh1;
            // 
            // ch2Plot_saved1
            // 
            this.ch2Plot_saved1.LineColor = System.Drawing.Color.LightSkyBlue;
            this.ch2Plot_saved1.LineStyle = NationalInstruments.UI.LineStyle.Dash;
            this.ch2Plot_saved1.Visible = false;
            this.ch2Plot_saved1.XAxis = this.xAxis_plots;
            this.ch2Plot_saved1.YAxis = this.yAxisCh2;
            // 
            // ch1Plot_saved2
            // 
            this.ch1Plot_saved2.CanScaleXAxis = false;
            this.ch1Plot_saved2.CanScaleYAxis = false;
            this.ch1Plot_saved2.LineColor = System.Drawing.Color.PaleGreen;
            this.ch1Plot_saved2.LineStyle = NationalInstruments.UI.LineStyle.Dot;
            this.ch1Plot_saved2.Visible = false;
            this.ch1Plot_saved2.XAxis = this.xAxis_plots;
            this.ch1Plot_saved2.YAxis = this.yAxisCh1;
            // 
            // ch2Plot_saved2
            // 
            this.ch2Plot_saved2.LineColor = System.Drawing.Color.LightSkyBlue;
            this.ch2Plot_saved2.LineStyle = NationalInstruments.UI.LineStyle.Dot;
            this.ch2Plot_saved2.Visible = false;
            this.ch2Plot_saved2.XAxis = this.xAxis_plots;
            this.ch2Plot_saved2.YAxis = this.yAxisCh2;
            // 
            // yAxis_center
            // 
            axisCustomDivision12.GridColor = System.Drawing.Color.Olive;
            axisCustomDivision12.GridVisible = true;
            axisCustomDivision12.LineWidth = 3F;
            axisCustomDivision12.TickVisible = false;
            axisCustomDivision12.Value = 5;
            this.yAxis_center.CustomDivisions.AddRange(new NationalInstruments.UI.AxisCustomDivision[] {
            axisCustomDivision12});
            this.yAxis_center.MajorDivisions.GridColor = System.Drawing.Color.SteelBlue;
            this.yAxis_center.MajorDivisions.LabelVisible = false;
            this.yAxis_center.MajorDivisions.TickVisible = false;
            this.yAxis_center.Mode = NationalInstruments.UI.AxisMode.Fixed;
            // 
            // pictureBox_mathDn
            // 
            this.pictureBox_mathDn.Image = ((System.Drawing.Image)(resources.GetObject("pictureBox_mathDn.Image")));
            this.pictureBox_mathDn.Location = new System.Drawing.Point(8, 272);
            this.pictureBox_mathDn.Name = "pictureBox_mathDn";
            this.pictureBox_mathDn.Size = new System.Drawing.Size(16, 16);
            this.pictureBox_mathDn.TabIndex = 20;
            this.pictureBox_mathDn.TabStop = false;
            this.pictureBox_mathDn.Visible = false;
            // 
            // pictureBox_ch2Dn
            // 
            this.pictureBox_ch2Dn.Image = ((System.Drawing.Image)(resources.GetObject("pictureBox_ch2Dn.Image")));
            this.pictureBox_ch2Dn.Location = new System.Drawing.Point(24, 272);
            this.pictureBox_ch2Dn.Name = "pictureBox_ch2Dn";
            this.pictureBox_ch2Dn.Size = new System.Drawing.Size(16, 16);
            this.pictureBox_ch2Dn.TabIndex = 19;
            this.pictureBox_ch2Dn.TabStop = false;
            this.pictureBox_ch2Dn.Visible = false;
            // 
            // pictureBox_ch1Dn
            // 
            this.pictureBox_ch1Dn.Image = ((System.Drawing.Image)(resources.GetObject("pictureBox_ch1Dn.Image")));
            this.pictureBox_ch1Dn.Location = new System.Drawing.Point(40, 272);
            this.pictureBox_ch1Dn.Name = "pictureBox_ch1Dn";
            this.pictureBox_ch1Dn.Size = new System.Drawing.Size(16, 16);
            this.pictureBox_ch1Dn.TabIndex = 18;
            this.pictureBox_ch1Dn.TabStop = false;
            this.pictureBox_ch1Dn.Visible = false;
            // 
            // pictureBox_mathUp
            // 
            this.pictureBox_mathUp.Image = ((System.Drawing.Image)(resources.GetObject("pictureBox_mathUp.Image")));
            this.pictureBox_mathUp.Location = new System.Drawing.Point(8, 8);
            this.pictureBox_mathUp.Name = "pictureBox_mathUp";
            this.pictureBox_mathUp.Size = new System.Drawing.Size(16, 16);
            this.pictureBox_mathUp.TabIndex = 17;
            this.pictureBox_mathUp.TabStop = false;
            this.pictureBox_mathUp.Visible = false;
            // 
            // pictureBox_ch2Up
            // 
            this.pictureBox_ch2Up.BackColor = System.Drawing.Color.Transparent;
            this.pictureBox_ch2Up.Image = ((System.Drawing.Image)(resources.GetObject("pictureBox_ch2Up.Image")));
            this.pictureBox_ch2Up.Location = new System.Drawing.Point(24, 8);
            this.pictureBox_ch2Up.Name = "pictureBox_ch2Up";
            this.pictureBox_ch2Up.Size = new System.Drawing.Size(16, 16);
            this.pictureBox_ch2Up.TabIndex = 16;
            this.pictureBox_ch2Up.TabStop = false;
            this.pictureBox_ch2Up.Visible = false;
            // 
            // pictureBox_ch1Up
            // 
            this.pictureBox_ch1Up.Image = ((System.Drawing.Image)(resources.GetObject("pictureBox_ch1Up.Image")));
            this.pictureBox_ch1Up.Location = new System.Drawing.Point(40, 8);
            this.pictureBox_ch1Up.Name = "pictureBox_ch1Up";
            this.pictureBox_ch1Up.Size = new System.Drawing.Size(16, 16);
            this.pictureBox_ch1Up.TabIndex = 15;
            this.pictureBox_ch1Up.TabStop = false;
            this.pictureBox_ch1Up.Visible = false;
            // 
            // toolWindow_trigger
            // 
            this.toolWindow_trigger.AutoScroll = true;
            this.toolWindow_trigger.Border = new ActiproSoftware.Drawing.SimpleBorder(ActiproSoftware.Drawing.SimpleBorderStyle.Etched, System.Drawing.SystemColors.ControlDark);
            this.toolWindow_trigger.Controls.Add(this.label34);
            this.toolWindow_trigger.Controls.Add(this.led_overrange);
            this.toolWindow_trigger.Controls.Add(this.label31);
            this.toolWindow_trigger.Controls.Add(this.led_redrawing);
            this.toolWindow_trigger.Controls.Add(this.label_triggerVoltage);
            this.toolWindow_trigger.Controls.Add(this.button_zeroTrigger);
            this.toolWindow_trigger.Controls.Add(this.button_triggerDn);
            this.toolWindow_trigger.Controls.Add(this.button_triggerUp);
            this.toolWindow_trigger.Controls.Add(this.label_triggerStatus);
            this.toolWindow_trigger.Controls.Add(this.label16);
            this.toolWindow_trigger.Controls.Add(this.comboBox_triggerExternal);
            this.toolWindow_trigger.Controls.Add(this.label15);
            this.toolWindow_trigger.Controls.Add(this.comboBox_triggerSlope);
            this.toolWindow_trigger.Controls.Add(this.label14);
            this.toolWindow_trigger.Controls.Add(this.comboBox_triggerMode);
            this.toolWindow_trigger.Controls.Add(this.label13);
            this.toolWindow_trigger.Controls.Add(this.comboBox_triggerSource);
            this.toolWindow_trigger.Controls.Add(this.label12);
            this.toolWindow_trigger.Controls.Add(this.button_triggerTo50percent);
            this.toolWindow_trigger.Dock = System.Windows.Forms.DockStyle.Fill;
            this.toolWindow_trigger.DockManager = this.dockManager1;
            this.toolWindow_trigger.Key = "trigger";
            this.toolWindow_trigger.Location = new System.Drawing.Point(0, 18);
            this.toolWindow_trigger.Name = "toolWindow_trigger";
            this.toolWindow_trigger.Size = new System.Drawing.Size(158, 376);
            this.toolWindow_trigger.TabIndex = 0;
            this.toolWindow_trigger.Text = "Trigger";
            this.toolWindow_trigger.TitleBarText = "Trigger";
            // 
            // label_averaging_on
            // 
            this.label_averaging_on.Location = new System.Drawing.Point(16, 177);
            this.label_averaging_on.Name = "label_averaging_on";
            this.label_averaging_on.Size = new System.Drawing.Size(128, 52);
            this.label_averaging_on.TabIndex = 12;
            this.label_averaging_on.Text = "Averaging is on, which may cause a noticeable reduction in refresh rate.";
            this.label_averaging_on.Visible = false;
            // 
            // label34
            // 
            this.label34.AutoSize = true;
            this.label34.Location = new System.Drawing.Point(40, 267);
            this.label34.Name = "label34";
            this.label34.Size = new System.Drawing.Size(57, 13);
            this.label34.TabIndex = 12;
            this.label34.Text = "Overrange";
            // 
            // led_overrange
            // 
            this.led_overrange.LedStyle = NationalInstruments.UI.LedStyle.Round3D;
            this.led_overrange.Location = new System.Drawing.Point(8, 258);
            this.led_overrange.Name = "led_overrange";
            this.led_overrange.OffColor = System.Drawing.Color.Maroon;
            this.led_overrange.OnColor = System.Drawing.Color.Red;
            this.led_overrange.Size = new System.Drawing.Size(32, 32);
            this.led_overrange.TabIndex = 12;
            // 
            // label31
            // 
            this.label31.Location = new System.Drawing.Point(40, 239);
            this.label31.Name = "label31";
            this.label31.Size = new System.Drawing.Size(64, 16);
            this.label31.TabIndex = 47;
            this.label31.Text = "Redrawing";
            // 
            // led_redrawing
            // 
            this.led_redrawing.BackColor = System.Drawing.SystemColors.Control;
            this.led_redrawing.Caption = "Redrawing";
            this.led_redrawing.CaptionVisible = false;
            this.led_redrawing.LedStyle = NationalInstruments.UI.LedStyle.Round3D;
            this.led_redrawing.Location = new System.Drawing.Point(8, 231);
            this.led_redrawing.Name = "led_redrawing";
            this.led_redrawing.Size = new System.Drawing.Size(32, 32);
            this.led_redrawing.TabIndex = 46;
            // 
            // label_triggerVoltage
            // 
            this.label_triggerVoltage.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.label_triggerVoltage.Location = new System.Drawing.Point(8, 156);
            this.label_triggerVoltage.Name = "label_triggerVoltage";
            this.label_triggerVoltage.Size = new System.Drawing.Size(88, 36);
            this.label_triggerVoltage.TabIndex = 44;
            this.label_triggerVoltage.Text = "Trigger Level: -.---V";
            // 
            // button_zeroTrigger
            // 
            this.button_zeroTrigger.Image = ((System.Drawing.Image)(resources.GetObject("button_zeroTrigger.Image")));
            this.button_zeroTrigger.ImageAlign = System.Drawing.ContentAlignment.TopCenter;
            this.button_zeroTrigger.Location = new System.Drawing.Point(104, 200);
            this.button_zeroTrigger.Name = "button_zeroTrigger";
            this.button_zeroTrigger.Size = new System.Drawing.Size(32, 24);
            this.button_zeroTrigger.TabIndex = 43;
            this.button_zeroTrigger.MouseLeave += new System.EventHandler(this.button_zeroTrigger_MouseLeave);
            this.button_zeroTrigger.Click += new System.EventHandler(this.button_zeroTrigger_Click);
            this.button_zeroTrigger.MouseHover += new System.EventHandler(this.button_zeroTrigger_MouseHover);
            // 
            // button_triggerDn
            // 
            this.button_triggerDn.Image = ((System.Drawing.Image)(resources.GetObject("button_triggerDn.Image")));
            this.button_triggerDn.Location = new System.Drawing.Point(104, 160);
            this.button_triggerDn.Name = "button_triggerDn";
            this.button_triggerDn.Size = new System.Drawing.Size(32, 32);
            this.button_triggerDn.TabIndex = 42;
            this.button_triggerDn.Click += new System.EventHandler(this.button_triggerDn_Click);
            this.button_triggerDn.MouseDown += new System.Windows.Forms.MouseEventHandler(this.button_UpDn_MouseDown);
            this.button_triggerDn.MouseUp += new System.Windows.Forms.MouseEventHandler(this.button_UpDn_MouseUp);
            // 
            // button_triggerUp
            // 
            this.button_triggerUp.Image = ((System.Drawing.Image)(resources.GetObject("button_triggerUp.Image")));
            this.button_triggerUp.Location = new System.Drawing.Point(104, 128);
            this.button_triggerUp.Name = "button_triggerUp";
            this.button_triggerUp.Size = new System.Drawing.Size(32, 32);
            this.button_triggerUp.TabIndex = 41;
            this.button_triggerUp.Click += new System.EventHandler(this.button_triggerUp_Click);
            this.button_triggerUp.MouseDown += new System.Windows.Forms.MouseEventHandler(this.button_UpDn_MouseDown);
            this.button_triggerUp.MouseUp += new System.Windows.Forms.MouseEventHandler(this.button_UpDn_MouseUp);
            // 
            // label_triggerStatus
            // 
            this.label_triggerStatus.BackColor = System.Drawing.Color.LightGray;
            this.label_triggerStatus.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.label_triggerStatus.Location = new System.Drawing.Point(8, 208);
            this.label_triggerStatus.Name = "label_triggerStatus";
            this.label_triggerStatus.Size = new System.Drawing.Size(88, 16);
            this.label_triggerStatus.TabIndex = 40;
            this.label_triggerStatus.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // label16
            // 
            this.label16.Location = new System.Drawing.Point(8, 194);
            this.label16.Name = "label16";
            this.label16.Size = new System.Drawing.Size(88, 16);
            this.label16.TabIndex = 39;
            this.label16.Text = "Status:";
            this.label16.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            // 
            // comboBox_triggerExternal
            // 
            this.comboBox_triggerExternal.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBox_triggerExternal.Enabled = false;
            this.comboBox_triggerExternal.Location = new System.Drawing.Point(56, 66);
            this.comboBox_triggerExternal.Name = "comboBox_triggerExternal";
            this.comboBox_triggerExternal.Size = new System.Drawing.Size(80, 21);
            this.comboBox_triggerExternal.TabIndex = 38;
            this.comboBox_triggerExternal.SelectedIndexChanged += new System.EventHandler(this.comboBox_triggerExternal_SelectedIndexChanged);
            // 
            // label15
            // 
            this.label15.Location = new System.Drawing.Point(4, 67);
            this.label15.Name = "label15";
            this.label15.Size = new System.Drawing.Size(50, 16);
            this.label15.TabIndex = 37;
            this.label15.Text = "External:";
            this.label15.TextAlign = System.Drawing.ContentAlignment.BottomRight;
            // 
            // comboBox_triggerSlope
            // 
            this.comboBox_triggerSlope.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBox_triggerSlope.Items.AddRange(new object[] {
            "Rising",
            "Falling"});
            this.comboBox_triggerSlope.Location = new System.Drawing.Point(56, 95);
            this.comboBox_triggerSlope.Name = "comboBox_triggerSlope";
            this.comboBox_triggerSlope.Size = new System.Drawing.Size(80, 21);
            this.comboBox_triggerSlope.TabIndex = 36;
            this.comboBox_triggerSlope.SelectionChangeCommitted += new System.EventHandler(this.comboBox_triggerSlope_SelectionChangeCommitted);
            // 
            // label14
            // 
            this.label14.Location = new System.Drawing.Point(14, 96);
            this.label14.Name = "label14";
            this.label14.Size = new System.Drawing.Size(40, 16);
            this.label14.TabIndex = 35;
            this.label14.Text = "Slope:";
            this.label14.TextAlign = System.Drawing.ContentAlignment.BottomRight;
            // 
            // comboBox_triggerMode
            // 
            this.comboBox_triggerMode.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBox_triggerMode.Items.AddRange(new object[] {
            "Off",
            "Normal",
            "Auto",
            "Single"});
            this.comboBox_triggerMode.Location = new System.Drawing.Point(56, 8);
            this.comboBox_triggerMode.Name = "comboBox_triggerMode";
            this.comboBox_triggerMode.Size = new System.Drawing.Size(80, 21);
            this.comboBox_triggerMode.TabIndex = 34;
            this.comboBox_triggerMode.SelectionChangeCommitted += new System.EventHandler(this.comboBox_triggerMode_SelectionChangeCommitted);
            // 
            // label13
            // 
            this.label13.Location = new System.Drawing.Point(14, 9);
            this.label13.Name = "label13";
            this.label13.Size = new System.Drawing.Size(40, 16);
            this.label13.TabIndex = 33;
            this.label13.Text = "Mode:";
            this.label13.TextAlign = System.Drawing.ContentAlignment.BottomRight;
            // 
            // comboBox_triggerSource
            // 
            this.comboBox_triggerSource.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBox_triggerSource.Items.AddRange(new object[] {
            "Ch1"});
            this.comboBox_triggerSource.Location = new System.Drawing.Point(56, 37);
            this.comboBox_triggerSource.Name = "comboBox_triggerSource";
            this.comboBox_triggerSource.Size = new System.Drawing.Size(80, 21);
            this.comboBox_triggerSource.TabIndex = 32;
            this.comboBox_triggerSource.SelectedIndexChanged += new System.EventHandler(this.comboBox_triggerSource_SelectedIndexChanged);
            // 
            // label12
            // 
            this.label12.Location = new System.Drawing.Point(6, 38);
            this.label12.Name = "label12";
            this.label12.Size = new System.Drawing.Size(48, 16);
            this.label12.TabIndex = 31;
            this.label12.Text = "Source:";
            this.label12.TextAlign = System.Drawing.ContentAlignment.BottomRight;
            // 
            // button_triggerTo50percent
            // 
            this.button_triggerTo50percent.Location = new System.Drawing.Point(8, 128);
            this.button_triggerTo50percent.Name = "button_triggerTo50percent";
            this.button_triggerTo50percent.Size = new System.Drawing.Size(88, 24);
            this.button_triggerTo50percent.TabIndex = 30;
            this.button_triggerTo50percent.Text = "Set to 50%";
            this.button_triggerTo50percent.Click += new System.EventHandler(this.button_triggerTo50percent_Click);
            // 
            // toolWindowContainer4
            // 
            this.toolWindowContainer4.Controls.Add(this.toolWindow_trigger);
            this.toolWindowContainer4.DockManager = this.dockManager1;
            this.toolWindowContainer4.Location = new System.Drawing.Point(4, 0);
            this.toolWindowContainer4.Name = "toolWindowContainer4";
            this.toolWindowContainer4.Size = new System.Drawing.Size(158, 394);
            this.toolWindowContainer4.TabIndex = 9;
            // 
            // toolWindow_horizontal
            // 
            this.toolWindow_horizontal.AutoScroll = true;
            this.toolWindow_horizontal.Border = new ActiproSoftware.Drawing.SimpleBorder(ActiproSoftware.Drawing.SimpleBorderStyle.Etched, System.Drawing.SystemColors.ControlDark);
            this.toolWindow_horizontal.Controls.Add(this.label_averaging_on);
            this.toolWindow_horizontal.Controls.Add(this.switch_samplingDiv);
            this.toolWindow_horizontal.Controls.Add(this.button_horizontalLeft_fast);
            this.toolWindow_horizontal.Controls.Add(this.button_horizontalRight_fast);
            this.toolWindow_horizontal.Controls.Add(this.panel9);
            this.toolWindow_horizontal.Controls.Add(this.label_effectiveBandwidth);
            this.toolWindow_horizontal.Controls.Add(this.button_zeroHoriz);
            this.toolWindow_horizontal.Controls.Add(this.winVerticalScrollBar_timeDiv);
            this.toolWindow_horizontal.Controls.Add(this.button_horizontalRight);
            this.toolWindow_horizontal.Controls.Add(this.comboBox_horizontalMode);
            this.toolWindow_horizontal.Controls.Add(this.label17);
            this.toolWindow_horizontal.Controls.Add(this.comboBox_timeDiv);
            this.toolWindow_horizontal.Controls.Add(this.label11);
            this.toolWindow_horizontal.Controls.Add(this.button_horizontalLeft);
            this.toolWindow_horizontal.Controls.Add(this.label_sampleRate);
            this.toolWindow_horizontal.Dock = System.Windows.Forms.DockStyle.Fill;
            this.toolWindow_horizontal.DockManager = this.dockManager1;
            this.toolWindow_horizontal.Key = "horizontal";
            this.toolWindow_horizontal.Location = new System.Drawing.Point(0, 18);
            this.toolWindow_horizontal.Name = "toolWindow_horizontal";
            this.toolWindow_horizontal.Size = new System.Drawing.Size(158, 286);
            this.toolWindow_horizontal.TabIndex = 0;
            this.toolWindow_horizontal.Text = "Horizontal";
            this.toolWindow_horizontal.TitleBarText = "Horizontal";
            // 
            // switch_samplingDiv
            // 
            this.switch_samplingDiv.BackColor = System.Drawing.SystemColors.Control;
            this.switch_samplingDiv.Location = new System.Drawing.Point(56, 153);
            this.switch_samplingDiv.Name = "switch_samplingDiv";
            this.switch_samplingDiv.Size = new System.Drawing.Size(48, 24);
            this.switch_samplingDiv.SwitchStyle = NationalInstruments.UI.SwitchStyle.HorizontalSlide;
            this.switch_samplingDiv.TabIndex = 29;
            this.switch_samplingDiv.Value = true;
            this.switch_samplingDiv.Visible = false;
            this.switch_samplingDiv.StateChanged += new NationalInstruments.UI.ActionEventHandler(this.switch_samplingDiv_StateChanged);
            // 
            // button_horizontalLeft_fast
            // 
            this.button_horizontalLeft_fast.Image = ((System.Drawing.Image)(resources.GetObject("button_horizontalLeft_fast.Image")));
            this.button_horizontalLeft_fast.Location = new System.Drawing.Point(6, 58);
            this.button_horizontalLeft_fast.Name = "button_horizontalLeft_fast";
            this.button_horizontalLeft_fast.Size = new System.Drawing.Size(20, 32);
            this.button_horizontalLeft_fast.TabIndex = 12;
            this.button_horizontalLeft_fast.UseVisualStyleBackColor = true;
            this.button_horizontalLeft_fast.Click += new System.EventHandler(this.button_horizontalLeft_fast_Click);
            this.button_horizontalLeft_fast.MouseDown += new System.Windows.Forms.MouseEventHandler(this.button_horizontalLeft_fast_MouseDown);
            this.button_horizontalLeft_fast.MouseUp += new System.Windows.Forms.MouseEventHandler(this.button_horizontalLeft_fast_MouseUp);
            // 
            // button_horizontalRight_fast
            // 
            this.button_horizontalRight_fast.Image = ((System.Drawing.Image)(resources.GetObject("button_horizontalRight_fast.Image")));
            this.button_horizontalRight_fast.Location = new System.Drawing.Point(90, 58);
            this.button_horizontalRight_fast.Name = "button_horizontalRight_fast";
            this.button_horizontalRight_fast.Size = new System.Drawing.Size(20, 32);
            this.button_horizontalRight_fast.TabIndex = 12;
            this.button_horizontalRight_fast.UseVisualStyleBackColor = true;
            this.button_horizontalRight_fast.Click += new System.EventHandler(this.button_horizontalRight_fast_Click);
            this.button_horizontalRight_fast.MouseDown += new System.Windows.Forms.MouseEventHandler(this.button_horizontalRight_fast_MouseDown);
            this.button_horizontalRight_fast.MouseUp += new System.Windows.Forms.MouseEventHandler(this.button_horizontalRight_fast_MouseUp);
            // 
            // panel9
            // 
            this.panel9.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.panel9.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.panel9.Controls.Add(this.button_startStop);
            this.panel9.Location = new System.Drawing.Point(4, 234);
            this.panel9.Name = "panel9";
            this.panel9.Size = new System.Drawing.Size(154, 49);
            this.panel9.TabIndex = 12;
            // 
            // button_startStop
            // 
            this.button_startStop.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.button_startStop.BackColor = System.Drawing.Color.Lime;
            this.button_startStop.Location = new System.Drawing.Point(3, 3);
            this.button_startStop.Name = "button_startStop";
            this.button_startStop.Size = new System.Drawing.Size(144, 41);
            this.button_startStop.TabIndex = 16;
            this.button_startStop.Text = "Start";
            this.button_startStop.UseVisualStyleBackColor = false;
            this.button_startStop.Click += new System.EventHandler(this.button_startStop_Click);
            // 
            // label_effectiveBandwidth
            // 
            this.label_effectiveBandwidth.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.label_effectiveBandwidth.Location = new System.Drawing.Point(11, 124);
            this.label_effectiveBandwidth.Name = "label_effectiveBandwidth";
            this.label_effectiveBandwidth.Size = new System.Drawing.Size(137, 32);
            this.label_effectiveBandwidth.TabIndex = 12;
            this.label_effectiveBandwidth.Text = "Effective Bandwidth:\r\n-.--- Hz";
            this.label_effectiveBandwidth.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.toolTip_detailedInformation.SetToolTip(this.label_effectiveBandwidth, resources.GetString("label_effectiveBandwidth.ToolTip"));
            // 
            // button_zeroHoriz
            // 
            this.button_zeroHoriz.Image = ((System.Drawing.Image)(resources.GetObject("button_zeroHoriz.Image")));
            this.button_zeroHoriz.ImageAlign = System.Drawing.ContentAlignment.TopCenter;
            this.button_zeroHoriz.Location = new System.Drawing.Point(115, 62);
            this.button_zeroHoriz.Name = "button_zeroHoriz";
            this.button_zeroHoriz.Size = new System.Drawing.Size(32, 24);
            this.button_zeroHoriz.TabIndex = 43;
            this.button_zeroHoriz.MouseLeave += new System.EventHandler(this.button_zeroHoriz_MouseLeave);
            this.button_zeroHoriz.Click += new System.EventHandler(this.button_zeroHoriz_Click);
            this.button_zeroHoriz.MouseHover += new System.EventHandler(this.button_zeroHoriz_MouseHover);
            // 
            // winVerticalScrollBar_timeDiv
            // 
            this.winVerticalScrollBar_timeDiv.AccessibleDescription = "";
            this.winVerticalScrollBar_timeDiv.AccessibleName = "Vertical";
            this.winVerticalScrollBar_timeDiv.CanSelect = false;
            this.winVerticalScrollBar_timeDiv.LargeChange = 1;
            this.winVerticalScrollBar_timeDiv.Location = new System.Drawing.Point(132, 5);
            this.winVerticalScrollBar_timeDiv.Maximum = 999999;
            this.winVerticalScrollBar_timeDiv.Minimum = -999999;
            this.winVerticalScrollBar_timeDiv.Name = "winVerticalScrollBar_timeDiv";
            this.winVerticalScrollBar_timeDiv.Size = new System.Drawing.Size(20, 27);
            this.winVerticalScrollBar_timeDiv.TabIndex = 19;
            this.winVerticalScrollBar_timeDiv.Text = "Fine Adjust";
            this.winVerticalScrollBar_timeDiv.UIStyle = Xceed.UI.UIStyle.Office2003;
            this.winVerticalScrollBar_timeDiv.Scroll += new System.Windows.Forms.ScrollEventHandler(this.winVerticalScrollBar_timeDiv_Scroll);
            // 
            // button_horizontalRight
            // 
            this.button_horizontalRight.Image = ((System.Drawing.Image)(resources.GetObject("button_horizontalRight.Image")));
            this.button_horizontalRight.Location = new System.Drawing.Point(58, 58);
            this.button_horizontalRight.Name = "button_horizontalRight";
            this.button_horizontalRight.Size = new System.Drawing.Size(32, 32);
            this.button_horizontalRight.TabIndex = 18;
            this.button_horizontalRight.Click += new System.EventHandler(this.button_horizontalRight_Click);
            this.button_horizontalRight.MouseDown += new System.Windows.Forms.MouseEventHandler(this.button_UpDn_MouseDown);
            this.button_horizontalRight.MouseUp += new System.Windows.Forms.MouseEventHandler(this.button_UpDn_MouseUp);
            // 
            // comboBox_horizontalMode
            // 
            this.comboBox_horizontalMode.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBox_horizontalMode.Items.AddRange(new object[] {
            "Y-T",
            "X-Y",
            "Y-X"});
            this.comboBox_horizontalMode.Location = new System.Drawing.Point(60, 32);
            this.comboBox_horizontalMode.Name = "comboBox_horizontalMode";
            this.comboBox_horizontalMode.Size = new System.Drawing.Size(48, 21);
            this.comboBox_horizontalMode.TabIndex = 15;
            this.comboBox_horizontalMode.SelectedIndexChanged += new System.EventHandler(this.comboBox_horizontalMode_SelectedIndexChanged);
            // 
            // label17
            // 
            this.label17.Location = new System.Drawing.Point(12, 32);
            this.label17.Name = "label17";
            this.label17.Size = new System.Drawing.Size(40, 16);
            this.label17.TabIndex = 14;
            this.label17.Text = "Mode:";
            this.label17.TextAlign = System.Drawing.ContentAlignment.BottomRight;
            // 
            // comboBox_timeDiv
            // 
            this.comboBox_timeDiv.Items.AddRange(new object[] {
            "200.0 ms",
            "100.0 ms",
            "50.0 ms",
            "20.0 ms",
            "10.0 ms",
            "5.00 ms",
            "2.00 ms",
            "1.00 ms",
            "500 μs",
            "200 μs",
            "100 μs",
            "50.0 μs",
            "20.0 μs",
            "10.0 μs",
            "5.00 μs",
            "2.00 μs",
            "1.00 μs"});
            this.comboBox_timeDiv.Location = new System.Drawing.Point(60, 8);
            this.comboBox_timeDiv.Name = "comboBox_timeDiv";
            this.comboBox_timeDiv.Size = new System.Drawing.Size(72, 21);
            this.comboBox_timeDiv.TabIndex = 13;
            this.comboBox_timeDiv.TextChanged += new System.EventHandler(this.comboBox_timeDiv_SelectedIndexChanged);
            // 
            // label11
            // 
            this.label11.Location = new System.Drawing.Point(4, 8);
            this.label11.Name = "label11";
            this.label11.Size = new System.Drawing.Size(56, 16);
            this.label11.TabIndex = 12;
            this.label11.Text = "Time/Div:";
            this.label11.TextAlign = System.Drawing.ContentAlignment.BottomLeft;
            // 
            // button_horizontalLeft
            // 
            this.button_horizontalLeft.Image = ((System.Drawing.Image)(resources.GetObject("button_horizontalLeft.Image")));
            this.button_horizontalLeft.Location = new System.Drawing.Point(26, 58);
            this.button_horizontalLeft.Name = "button_horizontalLeft";
            this.button_horizontalLeft.Size = new System.Drawing.Size(32, 32);
            this.button_horizontalLeft.TabIndex = 12;
            this.button_horizontalLeft.Click += new System.EventHandler(this.button_horizontalLeft_Click);
            this.button_horizontalLeft.MouseDown += new System.Windows.Forms.MouseEventHandler(this.button_UpDn_MouseDown);
            this.button_horizontalLeft.MouseUp += new System.Windows.Forms.MouseEventHandler(this.button_UpDn_MouseUp);
            // 
            // label_sampleRate
            // 
            this.label_sampleRate.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.label_sampleRate.Location = new System.Drawing.Point(11, 93);
            this.label_sampleRate.Name = "label_sampleRate";
            this.label_sampleRate.Size = new System.Drawing.Size(137, 32);
            this.label_sampleRate.TabIndex = 17;
            this.label_sampleRate.Text = "Sample Rate: \r\n-.--- SPS";
            this.label_sampleRate.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.toolTip_detailedInformation.SetToolTip(this.label_sampleRate, resources.GetString("label_sampleRate.ToolTip"));
            // 
            // toolWindowContainer5
            // 
            this.toolWindowContainer5.Controls.Add(this.toolWindow_horizontal);
            this.toolWindowContainer5.DockManager = this.dockManager1;
            this.toolWindowContainer5.Location = new System.Drawing.Point(4, 398);
            this.toolWindowContainer5.Name = "toolWindowContainer5";
            this.toolWindowContainer5.Size = new System.Drawing.Size(158, 304);
            this.toolWindowContainer5.TabIndex = 10;
            // 
            // dockContainerContainer2
            // 
            this.dockContainerContainer2.Controls.Add(this.toolWindowContainer4);
            this.dockContainerContainer2.Controls.Add(this.toolWindowContainer5);
            this.dockContainerContainer2.Dock = System.Windows.Forms.DockStyle.Right;
            this.dockContainerContainer2.DockManager = this.dockManager1;
            this.dockContainerContainer2.Location = new System.Drawing.Point(648, 26);
            this.dockContainerContainer2.Name = "dockContainerContainer2";
            this.dockContainerContainer2.Orientation = System.Windows.Forms.Orientation.Vertical;
            this.dockContainerContainer2.SelectedToolWindow = null;
            this.dockContainerContainer2.Size = new System.Drawing.Size(162, 702);
            this.dockContainerContainer2.TabIndex = 9;
            // 
            // toolWindow_cursors
            // 
            this.toolWindow_cursors.Border = new ActiproSoftware.Drawing.SimpleBorder(ActiproSoftware.Drawing.SimpleBorderStyle.Etched, System.Drawing.SystemColors.ControlDark);
            this.toolWindow_cursors.Controls.Add(this.legend_mode_XY_YX);
            this.toolWindow_cursors.Controls.Add(this.legend_mode_YT);
            this.toolWindow_cursors.Controls.Add(this.panel_cursors_XY);
            this.toolWindow_cursors.Controls.Add(this.panel_cursors_YT);
            this.toolWindow_cursors.Controls.Add(this.checkBox_enableCursors);
            this.toolWindow_cursors.Dock = System.Windows.Forms.DockStyle.Fill;
            this.toolWindow_cursors.DockManager = this.dockManager1;
            this.toolWindow_cursors.Key = "cursors";
            this.toolWindow_cursors.Location = new System.Drawing.Point(4, 18);
            this.toolWindow_cursors.Name = "toolWindow_cursors";
            this.toolWindow_cursors.Size = new System.Drawing.Size(150, 545);
            this.toolWindow_cursors.TabIndex = 0;
            this.toolWindow_cursors.Text = "Cursors";
            this.toolWindow_cursors.TitleBarText = "Cursors";
            this.toolWindow_cursors.Click += new System.EventHandler(this.toolWindow_cursors_Click);
            // 
            // legend_mode_XY_YX
            // 
            this.legend_mode_XY_YX.Items.AddRange(new NationalInstruments.UI.LegendItem[] {
            this.legendItem_XY_1,
            this.legendItem_XY_2});
            this.legend_mode_XY_YX.Location = new System.Drawing.Point(6, 322);
            this.legend_mode_XY_YX.Name = "legend_mode_XY_YX";
            this.legend_mode_XY_YX.Size = new System.Drawing.Size(140, 100);
            this.legend_mode_XY_YX.TabIndex = 12;
            this.legendItem_XY_1.Source = this.userCursorXY_1;
            this.legendItem_XY_1.Text = "Cursor 1";
            this.legendItem_XY_2.Source = this.userCursorXY_2;
            this.legendItem_XY_2.Text = "Cursor 2";
            // 
            // legend_mode_YT
            // 
            this.legend_mode_YT.Items.AddRange(new NationalInstruments.UI.LegendItem[] {
            this.legendItem_ch1_1,
            this.legendItem_ch1_2,
            this.legendItem_ch2_1,
            this.legendItem_ch2_2,
            this.legendItem_trigger_level});
            this.legend_mode_YT.Location = new System.Drawing.Point(6, 322);
            this.legend_mode_YT.Name = "legend_mode_YT";
            this.legend_mode_YT.Size = new System.Drawing.Size(140, 140);
            this.legend_mode_YT.TabIndex = 14;
            this.legendItem_ch1_1.Source = this.userCursorCh1_1;
            this.legendItem_ch1_1.Text = "Ch1, Cursor 1";
            this.legendItem_ch1_2.Source = this.userCursorCh1_2;
            this.legendItem_ch1_2.Text = "Ch1, Cursor 2";
            this.legendItem_ch2_1.Source = this.userCursorCh2_1;
            this.legendItem_ch2_1.Text = "Ch2, Cursor 1";
            this.legendItem_ch2_2.Source = this.userCursorCh2_2;
            this.legendItem_ch2_2.Text = "Ch2, Cursor 2";
            this.legendItem_trigger_level.Source = this.triggerCursor;
            this.legendItem_trigger_level.Text = "Trigger Level";
            // 
            // panel_cursors_XY
            // 
            this.panel_cursors_XY.Controls.Add(this.label_cursorXY_delta);
            this.panel_cursors_XY.Controls.Add(this.label_cursorXY_title);
            this.panel_cursors_XY.Controls.Add(this.label36);
            this.panel_cursors_XY.Controls.Add(this.label_cursorXY_1);
            this.panel_cursors_XY.Controls.Add(this.label_cursorXY_2);
            this.panel_cursors_XY.Controls.Add(this.label39);
            this.panel_cursors_XY.Controls.Add(this.label40);
            this.panel_cursors_XY.Location = new System.Drawing.Point(6, 28);
            this.panel_cursors_XY.Name = "panel_cursors_XY";
            this.panel_cursors_XY.Size = new System.Drawing.Size(140, 166);
            this.panel_cursors_XY.TabIndex = 13;
            // 
            // label_cursorXY_delta
            // 
            this.label_cursorXY_delta.BackColor = System.Drawing.Color.Yellow;
            this.label_cursorXY_delta.Location = new System.Drawing.Point(60, 91);
            this.label_cursorXY_delta.Name = "label_cursorXY_delta";
            this.label_cursorXY_delta.Size = new System.Drawing.Size(76, 40);
            this.label_cursorXY_delta.TabIndex = 40;
            // 
            // label_cursorXY_title
            // 
            this.label_cursorXY_title.BackColor = System.Drawing.Color.Yellow;
            this.label_cursorXY_title.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, ((System.Drawing.FontStyle)((System.Drawing.FontStyle.Bold | System.Drawing.FontStyle.Underline))), System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label_cursorXY_title.Location = new System.Drawing.Point(4, 7);
            this.label_cursorXY_title.Name = "label_cursorXY_title";
            this.label_cursorXY_title.Size = new System.Drawing.Size(132, 20);
            this.label_cursorXY_title.TabIndex = 37;
            this.label_cursorXY_title.Text = "XY";
            // 
            // label36
            // 
            this.label36.BackColor = System.Drawing.Color.Yellow;
            this.label36.Location = new System.Drawing.Point(4, 91);
            this.label36.Name = "label36";
            this.label36.Size = new System.Drawing.Size(56, 40);
            this.label36.TabIndex = 39;
            this.label36.Text = "Delta:";
            // 
            // label_cursorXY_1
            // 
            this.label_cursorXY_1.BackColor = System.Drawing.Color.Yellow;
            this.label_cursorXY_1.Location = new System.Drawing.Point(60, 27);
            this.label_cursorXY_1.Name = "label_cursorXY_1";
            this.label_cursorXY_1.Size = new System.Drawing.Size(76, 32);
            this.label_cursorXY_1.TabIndex = 38;
            // 
            // label_cursorXY_2
            // 
            this.label_cursorXY_2.BackColor = System.Drawing.Color.Yellow;
            this.label_cursorXY_2.Location = new System.Drawing.Point(60, 59);
            this.label_cursorXY_2.Name = "label_cursorXY_2";
            this.label_cursorXY_2.Size = new System.Drawing.Size(76, 32);
            this.label_cursorXY_2.TabIndex = 37;
            // 
            // label39
            // 
            this.label39.BackColor = System.Drawing.Color.Yellow;
            this.label39.Location = new System.Drawing.Point(4, 27);
            this.label39.Name = "label39";
            this.label39.Size = new System.Drawing.Size(56, 32);
            this.label39.TabIndex = 36;
            this.label39.Text = "Cursor 1:";
            // 
            // label40
            // 
            this.label40.BackColor = System.Drawing.Color.Yellow;
            this.label40.Location = new System.Drawing.Point(4, 59);
            this.label40.Name = "label40";
            this.label40.Size = new System.Drawing.Size(56, 32);
            this.label40.TabIndex = 35;
            this.label40.Text = "Cursor 2:";
            // 
            // panel_cursors_YT
            // 
            this.panel_cursors_YT.Controls.Add(this.label_ch2title);
            this.panel_cursors_YT.Controls.Add(this.label_ch1title);
            this.panel_cursors_YT.Controls.Add(this.label_ch2cursorDelta);
            this.panel_cursors_YT.Controls.Add(this.label33);
            this.panel_cursors_YT.Controls.Add(this.label_ch1cursorDelta);
            this.panel_cursors_YT.Controls.Add(this.label32);
            this.panel_cursors_YT.Controls.Add(this.label_ch2cursor2);
            this.panel_cursors_YT.Controls.Add(this.label_ch2cursor1);
            this.panel_cursors_YT.Controls.Add(this.label_ch1cursor1);
            this.panel_cursors_YT.Controls.Add(this.label_ch1cursor2);
            this.panel_cursors_YT.Controls.Add(this.label30);
            this.panel_cursors_YT.Controls.Add(this.label29);
            this.panel_cursors_YT.Controls.Add(this.label26);
            this.panel_cursors_YT.Controls.Add(this.label28);
            this.panel_cursors_YT.Location = new System.Drawing.Point(6, 28);
            this.panel_cursors_YT.Name = "panel_cursors_YT";
            this.panel_cursors_YT.Size = new System.Drawing.Size(140, 287);
            this.panel_cursors_YT.TabIndex = 12;
            // 
            // label_ch2title
            // 
            this.label_ch2title.BackColor = System.Drawing.Color.DodgerBlue;
            this.label_ch2title.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, ((System.Drawing.FontStyle)((System.Drawing.FontStyle.Bold | System.Drawing.FontStyle.Underline))), System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label_ch2title.Location = new System.Drawing.Point(4, 148);
            this.label_ch2title.Name = "label_ch2title";
            this.label_ch2title.Size = new System.Drawing.Size(132, 20);
            this.label_ch2title.TabIndex = 37;
            this.label_ch2title.Text = "Ch2";
            // 
            // label_ch1title
            // 
            this.label_ch1title.BackColor = System.Drawing.Color.Lime;
            this.label_ch1title.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, ((System.Drawing.FontStyle)((System.Drawing.FontStyle.Bold | System.Drawing.FontStyle.Underline))), System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label_ch1title.Location = new System.Drawing.Point(4, 7);
            this.label_ch1title.Name = "label_ch1title";
            this.label_ch1title.Size = new System.Drawing.Size(132, 20);
            this.label_ch1title.TabIndex = 37;
            this.label_ch1title.Text = "Ch1";
            // 
            // label_ch2cursorDelta
            // 
            this.label_ch2cursorDelta.BackColor = System.Drawing.Color.DodgerBlue;
            this.label_ch2cursorDelta.Location = new System.Drawing.Point(60, 232);
            this.label_ch2cursorDelta.Name = "label_ch2cursorDelta";
            this.label_ch2cursorDelta.Size = new System.Drawing.Size(76, 40);
            this.label_ch2cursorDelta.TabIndex = 36;
            // 
            // label33
            // 
            this.label33.BackColor = System.Drawing.Color.DodgerBlue;
            this.label33.Location = new System.Drawing.Point(4, 232);
            this.label33.Name = "label33";
            this.label33.Size = new System.Drawing.Size(56, 40);
            this.label33.TabIndex = 35;
            this.label33.Text = "Delta:";
            // 
            // label_ch1cursorDelta
            // 
            this.label_ch1cursorDelta.BackColor = System.Drawing.Color.Lime;
            this.label_ch1cursorDelta.Location = new System.Drawing.Point(60, 91);
            this.label_ch1cursorDelta.Name = "label_ch1cursorDelta";
            this.label_ch1cursorDelta.Size = new System.Drawing.Size(76, 40);
            this.label_ch1cursorDelta.TabIndex = 34;
            // 
            // label32
            // 
            this.label32.BackColor = System.Drawing.Color.Lime;
            this.label32.Location = new System.Drawing.Point(4, 91);
            this.label32.Name = "label32";
            this.label32.Size = new System.Drawing.Size(56, 40);
            this.label32.TabIndex = 33;
            this.label32.Text = "Delta:";
            // 
            // label_ch2cursor2
            // 
            this.label_ch2cursor2.BackColor = System.Drawing.Color.DodgerBlue;
            this.label_ch2cursor2.Location = new System.Drawing.Point(60, 200);
            this.label_ch2cursor2.Name = "label_ch2cursor2";
            this.label_ch2cursor2.Size = new System.Drawing.Size(76, 32);
            this.label_ch2cursor2.TabIndex = 32;
            // 
            // label_ch2cursor1
            // 
            this.label_ch2cursor1.BackColor = System.Drawing.Color.DodgerBlue;
            this.label_ch2cursor1.Location = new System.Drawing.Point(60, 168);
            this.label_ch2cursor1.Name = "label_ch2cursor1";
            this.label_ch2cursor1.Size = new System.Drawing.Size(76, 32);
            this.label_ch2cursor1.TabIndex = 31;
            // 
            // label_ch1cursor1
            // 
            this.label_ch1cursor1.BackColor = System.Drawing.Color.Lime;
            this.label_ch1cursor1.Location = new System.Drawing.Point(60, 27);
            this.label_ch1cursor1.Name = "label_ch1cursor1";
            this.label_ch1cursor1.Size = new System.Drawing.Size(76, 32);
            this.label_ch1cursor1.TabIndex = 30;
            // 
            // label_ch1cursor2
            // 
            this.label_ch1cursor2.BackColor = System.Drawing.Color.Lime;
            this.label_ch1cursor2.Location = new System.Drawing.Point(60, 59);
            this.label_ch1cursor2.Name = "label_ch1cursor2";
            this.label_ch1cursor2.Size = new System.Drawing.Size(76, 32);
            this.label_ch1cursor2.TabIndex = 29;
            // 
            // label30
            // 
            this.label30.BackColor = System.Drawing.Color.DodgerBlue;
            this.label30.Location = new System.Drawing.Point(4, 200);
            this.label30.Name = "label30";
            this.label30.Size = new System.Drawing.Size(56, 32);
            this.label30.TabIndex = 28;
            this.label30.Text = "Cursor 2:";
            // 
            // label29
            // 
            this.label29.BackColor = System.Drawing.Color.DodgerBlue;
            this.label29.Location = new System.Drawing.Point(4, 168);
            this.label29.Name = "label29";
            this.label29.Size = new System.Drawing.Size(56, 32);
            this.label29.TabIndex = 27;
            this.label29.Text = "Cursor 1:";
            // 
            // label26
            // 
            this.label26.BackColor = System.Drawing.Color.Lime;
            this.label26.Location = new System.Drawing.Point(4, 27);
            this.label26.Name = "label26";
            this.label26.Size = new System.Drawing.Size(56, 32);
            this.label26.TabIndex = 26;
            this.label26.Text = "Cursor 1:";
            // 
            // label28
            // 
            this.label28.BackColor = System.Drawing.Color.Lime;
            this.label28.Location = new System.Drawing.Point(4, 59);
            this.label28.Name = "label28";
            this.label28.Size = new System.Drawing.Size(56, 32);
            this.label28.TabIndex = 25;
            this.label28.Text = "Cursor 2:";
            // 
            // checkBox_enableCursors
            // 
            this.checkBox_enableCursors.Location = new System.Drawing.Point(8, 8);
            this.checkBox_enableCursors.Name = "checkBox_enableCursors";
            this.checkBox_enableCursors.Size = new System.Drawing.Size(80, 16);
            this.checkBox_enableCursors.TabIndex = 12;
            this.checkBox_enableCursors.Text = "Enable";
            this.checkBox_enableCursors.CheckedChanged += new System.EventHandler(this.checkBox_enableCursors_CheckedChanged);
            // 
            // toolWindow_measurements
            // 
            this.toolWindow_measurements.Border = new ActiproSoftware.Drawing.SimpleBorder(ActiproSoftware.Drawing.SimpleBorderStyle.Etched, System.Drawing.SystemColors.ControlDark);
            this.toolWindow_measurements.Controls.Add(this.panel7);
            this.toolWindow_measurements.Controls.Add(this.panel5);
            this.toolWindow_measurements.Controls.Add(this.panel3);
            this.toolWindow_measurements.Controls.Add(this.panel1);
            this.toolWindow_measurements.Dock = System.Windows.Forms.DockStyle.Fill;
            this.toolWindow_measurements.DockManager = this.dockManager1;
            this.toolWindow_measurements.Key = "measurement";
            this.toolWindow_measurements.Location = new System.Drawing.Point(4, 18);
            this.toolWindow_measurements.Name = "toolWindow_measurements";
            this.toolWindow_measurements.Size = new System.Drawing.Size(138, 684);
            this.toolWindow_measurements.TabIndex = 0;
            this.toolWindow_measurements.Text = "Measurements";
            this.toolWindow_measurements.TitleBarText = "Measurements";
            this.toolWindow_measurements.VisibleChanged += new System.EventHandler(this.toolWindow_measurements_VisibleChanged);
            // 
            // panel7
            // 
            this.panel7.Controls.Add(this.panel8);
            this.panel7.Controls.Add(this.comboBox_measType4);
            this.panel7.Controls.Add(this.comboBox_measSource4);
            this.panel7.Location = new System.Drawing.Point(8, 368);
            this.panel7.Name = "panel7";
            this.panel7.Size = new System.Drawing.Size(112, 120);
            this.panel7.TabIndex = 10;
            // 
            // panel8
            // 
            this.panel8.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.panel8.Controls.Add(this.label2);
            this.panel8.Controls.Add(this.label18);
            this.panel8.Location = new System.Drawing.Point(8, 56);
            this.panel8.Name = "panel8";
            this.panel8.Size = new System.Drawing.Size(96, 56);
            this.panel8.TabIndex = 5;
            // 
            // label2
            // 
            this.label2.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label2.Location = new System.Drawing.Point(0, 40);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(96, 16);
            this.label2.TabIndex = 1;
            this.label2.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            // 
            // label18
            // 
            this.label18.Font = new System.Drawing.Font("Microsoft Sans Serif", 14.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label18.Location = new System.Drawing.Point(0, 0);
            this.label18.Name = "label18";
            this.label18.Size = new System.Drawing.Size(96, 32);
            this.label18.TabIndex = 0;
            this.label18.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // comboBox_measType4
            // 
            this.comboBox_measType4.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBox_measType4.Items.AddRange(new object[] {
            "Frequency",
            "Period",
            "Peak-Peak",
            "RMS",
            "Mean"});
            this.comboBox_measType4.Location = new System.Drawing.Point(8, 32);
            this.comboBox_measType4.Name = "comboBox_measType4";
            this.comboBox_measType4.Size = new System.Drawing.Size(96, 21);
            this.comboBox_measType4.TabIndex = 4;
            // 
            // comboBox_measSource4
            // 
            this.comboBox_measSource4.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBox_measSource4.Items.AddRange(new object[] {
            "Ch 1",
            "Ch 2",
            "Math"});
            this.comboBox_measSource4.Location = new System.Drawing.Point(8, 8);
            this.comboBox_measSource4.Name = "comboBox_measSource4";
            this.comboBox_measSource4.Size = new System.Drawing.Size(96, 21);
            this.comboBox_measSource4.TabIndex = 3;
            // 
            // panel5
            // 
            this.panel5.Controls.Add(this.panel6);
            this.panel5.Controls.Add(this.comboBox_measType3);
            this.panel5.Controls.Add(this.comboBox_measSource3);
            this.panel5.Location = new System.Drawing.Point(8, 248);
            this.panel5.Name = "panel5";
            this.panel5.Size = new System.Drawing.Size(112, 120);
            this.panel5.TabIndex = 9;
            // 
            // panel6
            // 
            this.panel6.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.panel6.Controls.Add(this.label19);
            this.panel6.Controls.Add(this.label20);
            this.panel6.Location = new System.Drawing.Point(8, 56);
            this.panel6.Name = "panel6";
            this.panel6.Size = new System.Drawing.Size(96, 56);
            this.panel6.TabIndex = 5;
            // 
            // label19
            // 
            this.label19.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label19.Location = new System.Drawing.Point(0, 40);
            this.label19.Name = "label19";
            this.label19.Size = new System.Drawing.Size(96, 16);
            this.label19.TabIndex = 1;
            this.label19.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            // 
            // label20
            // 
            this.label20.Font = new System.Drawing.Font("Microsoft Sans Serif", 14.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label20.Location = new System.Drawing.Point(0, 0);
            this.label20.Name = "label20";
            this.label20.Size = new System.Drawing.Size(96, 32);
            this.label20.TabIndex = 0;
            this.label20.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // comboBox_measType3
            // 
            this.comboBox_measType3.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBox_measType3.Items.AddRange(new object[] {
            "Frequency",
            "Period",
            "Peak-Peak",
            "RMS",
            "Mean"});
            this.comboBox_measType3.Location = new System.Drawing.Point(8, 32);
            this.comboBox_measType3.Name = "comboBox_measType3";
            this.comboBox_measType3.Size = new System.Drawing.Size(96, 21);
            this.comboBox_measType3.TabIndex = 4;
            // 
            // comboBox_measSource3
            // 
            this.comboBox_measSource3.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBox_measSource3.Items.AddRange(new object[] {
            "Ch 1",
            "Ch 2",
            "Math"});
            this.comboBox_measSource3.Location = new System.Drawing.Point(8, 8);
            this.comboBox_measSource3.Name = "comboBox_measSource3";
            this.comboBox_measSource3.Size = new System.Drawing.Size(96, 21);
            this.comboBox_measSource3.TabIndex = 3;
            // 
            // panel3
            // 
            this.panel3.Controls.Add(this.panel4);
            this.panel3.Controls.Add(this.comboBox_measType2);
            this.panel3.Controls.Add(this.comboBox_measSource2);
            this.panel3.Location = new System.Drawing.Point(8, 128);
            this.panel3.Name = "panel3";
            this.panel3.Size = new System.Drawing.Size(112, 120);
            this.panel3.TabIndex = 8;
            // 
            // panel4
            // 
            this.panel4.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.panel4.Controls.Add(this.label21);
            this.panel4.Controls.Add(this.label22);
            this.panel4.Location = new System.Drawing.Point(8, 56);
            this.panel4.Name = "panel4";
            this.panel4.Size = new System.Drawing.Size(96, 56);
            this.panel4.TabIndex = 5;
            // 
            // label21
            // 
            this.label21.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label21.Location = new System.Drawing.Point(0, 40);
            this.label21.Name = "label21";
            this.label21.Size = new System.Drawing.Size(96, 16);
            this.label21.TabIndex = 1;
            this.label21.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            // 
            // label22
            // 
            this.label22.Font = new System.Drawing.Font("Microsoft Sans Serif", 14.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label22.Location = new System.Drawing.Point(0, 0);
            this.label22.Name = "label22";
            this.label22.Size = new System.Drawing.Size(96, 32);
            this.label22.TabIndex = 0;
            this.label22.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // comboBox_measType2
            // 
            this.comboBox_measType2.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBox_measType2.Items.AddRange(new object[] {
            "Frequency",
            "Period",
            "Peak-Peak",
            "RMS",
            "Mean"});
            this.comboBox_measType2.Location = new System.Drawing.Point(8, 32);
            this.comboBox_measType2.Name = "comboBox_measType2";
            this.comboBox_measType2.Size = new System.Drawing.Size(96, 21);
            this.comboBox_measType2.TabIndex = 4;
            // 
            // comboBox_measSource2
            // 
            this.comboBox_measSource2.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBox_measSource2.Items.AddRange(new object[] {
            "Ch 1",
            "Ch 2",
            "Math"});
            this.comboBox_measSource2.Location = new System.Drawing.Point(8, 8);
            this.comboBox_measSource2.Name = "comboBox_measSource2";
            this.comboBox_measSource2.Size = new System.Drawing.Size(96, 21);
            this.comboBox_measSource2.TabIndex = 3;
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.panel2);
            this.panel1.Controls.Add(this.comboBox_measType1);
            this.panel1.Controls.Add(this.comboBox_measSource1);
            this.panel1.Location = new System.Drawing.Point(8, 8);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(112, 120);
            this.panel1.TabIndex = 7;
            // 
            // panel2
            // 
            this.panel2.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.panel2.Controls.Add(this.label23);
            this.panel2.Controls.Add(this.label24);
            this.panel2.Location = new System.Drawing.Point(8, 56);
            this.panel2.Name = "panel2";
            this.panel2.Size = new System.Drawing.Size(96, 56);
            this.panel2.TabIndex = 5;
            // 
            // label23
            // 
            this.label23.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label23.Location = new System.Drawing.Point(0, 40);
            this.label23.Name = "label23";
            this.label23.Size = new System.Drawing.Size(96, 16);
            this.label23.TabIndex = 1;
            this.label23.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            // 
            // label24
            // 
            this.label24.Font = new System.Drawing.Font("Microsoft Sans Serif", 14.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label24.Location = new System.Drawing.Point(0, 0);
            this.label24.Name = "label24";
            this.label24.Size = new System.Drawing.Size(96, 32);
            this.label24.TabIndex = 0;
            this.label24.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // comboBox_measType1
            // 
            this.comboBox_measType1.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBox_measType1.Items.AddRange(new object[] {
            "Frequency",
            "Period",
            "Peak-Peak",
            "RMS",
            "Mean"});
            this.comboBox_measType1.Location = new System.Drawing.Point(8, 32);
            this.comboBox_measType1.Name = "comboBox_measType1";
            this.comboBox_measType1.Size = new System.Drawing.Size(96, 21);
            this.comboBox_measType1.TabIndex = 4;
            // 
            // comboBox_measSource1
            // 
            this.comboBox_measSource1.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBox_measSource1.Items.AddRange(new object[] {
            "Ch 1",
            "Ch 2",
            "Math"});
            this.comboBox_measSource1.Location = new System.Drawing.Point(8, 8);
            this.comboBox_measSource1.Name = "comboBox_measSource1";
            this.comboBox_measSource1.Size = new System.Drawing.Size(96, 21);
            this.comboBox_measSource1.TabIndex = 3;
            // 
            // timer_measurements
            // 
            this.timer_measurements.Interval = 200;
            this.timer_measurements.Tick += new System.EventHandler(this.timer_measurements_Tick);
            // 
            // timer_triggerLine
            // 
            this.timer_triggerLine.Interval = 4000;
            this.timer_triggerLine.Tick += new System.EventHandler(this.timer_triggerLine_Tick);
            // 
            // toolWindowContainer8
            // 
            this.toolWindowContainer8.Controls.Add(this.toolWindow_measurements);
            this.toolWindowContainer8.Dock = System.Windows.Forms.DockStyle.Right;
            this.toolWindowContainer8.DockManager = this.dockManager1;
            this.toolWindowContainer8.Location = new System.Drawing.Point(810, 26);
            this.toolWindowContainer8.Name = "toolWindowContainer8";
            this.toolWindowContainer8.Size = new System.Drawing.Size(142, 702);
            this.toolWindowContainer8.TabIndex = 10;
            // 
            // menuItem_displayOverlay1
            // 
            this.menuItem_displayOverlay1.Name = "menuItem_displayOverlay1";
            this.menuItem_displayOverlay1.Text = "Overlay 1";
            // 
            // menuItem5
            // 
            this.menuItem5.Name = "menuItem5";
            this.menuItem5.Text = "Overlay 2";
            // 
            // toolWindowContainer1
            // 
            this.toolWindowContainer1.Controls.Add(this.toolWindow_cursors);
            this.toolWindowContainer1.Dock = System.Windows.Forms.DockStyle.Right;
            this.toolWindowContainer1.DockManager = this.dockManager1;
            this.toolWindowContainer1.Location = new System.Drawing.Point(494, 26);
            this.toolWindowContainer1.Name = "toolWindowContainer1";
            this.toolWindowContainer1.Size = new System.Drawing.Size(154, 563);
            this.toolWindowContainer1.TabIndex = 11;
            // 
            // printDocument1
            // 
            this.printDocument1.DocumentName = "Mobile Studio Desktop - Oscilloscope";
            this.printDocument1.PrintPage += new System.Drawing.Printing.PrintPageEventHandler(this.printDocument1_PrintPage);
            // 
            // printDialog1
            // 
            this.printDialog1.UseEXDialog = true;
            // 
            // menuItem4
            // 
            this.menuItem4.Name = "menuItem4";
            this.menuItem4.Text = "menuItem4";
            // 
            // toolTip_detailedInformation
            // 
            this.toolTip_detailedInformation.AutoPopDelay = 30000;
            this.toolTip_detailedInformation.InitialDelay = 500;
            this.toolTip_detailedInformation.ReshowDelay = 100;
            this.toolTip_detailedInformation.ToolTipIcon = System.Windows.Forms.ToolTipIcon.Info;
            this.toolTip_detailedInformation.ToolTipTitle = "Detailed Information";
            // 
            // Oscilloscope
            // 
            this.Controls.Add(this.panel_main);
            this.Controls.Add(this.toolWindowContainer1);
            this.Controls.Add(this.dockContainerContainer1);
            this.Controls.Add(this.dockContainerContainer2);
            this.Controls.Add(this.toolWindowContainer8);
            this.Controls.Add(this.smartToolBar1);
            this.helpProvider1.SetHelpKeyword(this, "oscilloscope.htm");
            this.helpProvider1.SetHelpNavigator(this, System.Windows.Forms.HelpNavigator.Topic);
            this.Name = "Oscilloscope";
            this.helpProvider1.SetShowHelp(this, true);
            this.Size = new System.Drawing.Size(952, 728);
            ((System.ComponentModel.ISupportInitialize)(this.smartToolBar1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dockManager1)).EndInit();
            this.toolWindow_channel1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.led_input_res_low_Ch1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.switch_enableCh1)).EndInit();
            this.toolWindow_channel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.led_input_res_low_Ch2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.switch_enableCh2)).EndInit();
            this.toolWindowContainer2.ResumeLayout(false);
            this.dockContainerContainer1.ResumeLayout(false);
            this.toolWindowContainer7.ResumeLayout(false);
            this.toolWindowContainer3.ResumeLayout(false);
            this.toolWindow_mathChannel.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.switch_enableMath)).EndInit();
            this.panel_main.ResumeLayout(false);
            this.panel_main.PerformLayout();
            this.panel_zoomPan.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.waveformGraph_zoom)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.userCursorZoom_ch1_1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.userCursorZoom_ch1_2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.userCursorZoom_ch2_1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.userCursorZoom_ch2_2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.scatterGraph)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.userCursorXY_1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.userCursorXY_2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.waveformGraph)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.triggerCursor)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.userCursorCh1_1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.userCursorCh1_2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.userCursorCh2_1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.userCursorCh2_2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox_mathDn)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox_ch2Dn)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox_ch1Dn)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox_mathUp)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox_ch2Up)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox_ch1Up)).EndInit();
            this.toolWindow_trigger.ResumeLayout(false);
            this.toolWindow_trigger.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.led_overrange)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.led_redrawing)).EndInit();
            this.toolWindowContainer4.ResumeLayout(false);
            this.toolWindow_horizontal.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.switch_samplingDiv)).EndInit();
            this.panel9.ResumeLayout(false);
            this.toolWindowContainer5.ResumeLayout(false);
            this.dockContainerContainer2.ResumeLayout(false);
            this.toolWindow_cursors.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.legend_mode_XY_YX)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.legend_mode_YT)).EndInit();
            this.panel_cursors_XY.ResumeLayout(false);
            this.panel_cursors_YT.ResumeLayout(false);
            this.toolWindow_measurements.ResumeLayout(false);
            this.panel7.ResumeLayout(false);
            this.panel8.ResumeLayout(false);
            this.panel5.ResumeLayout(false);
            this.panel6.ResumeLayout(false);
            this.panel3.ResumeLayout(false);
            this.panel4.ResumeLayout(false);
            this.panel1.ResumeLayout(false);
            this.panel2.ResumeLayout(false);
            this.toolWindowContainer8.ResumeLayout(false);
            this.toolWindowContainer1.ResumeLayout(false);
            this.ResumeLayout(false);

		}
		#endregion
    }
}
