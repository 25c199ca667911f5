/*
 * Holds the state of an oscilloscope display built as a Windows Forms UserControl that also
 * implements the PlugIn.FeatureControl interface. It keeps references to a device, a plug-in and a
 * host, a worker thread, and the toolbar, docking, graph, cursor, legend and per-channel setting
 * controls the display is made of. Apart from the constant, only four fields have initializers,
 * and each of them is an explicit null; every other reference field starts null and the struct
 * field starts at its default value. The three Windows Forms timers run their handlers on the UI
 * thread, but ScopeThread runs apart from it once started. Any data that thread shares with these
 * controls or fields therefore crosses threads, and controls may only be touched from the thread
 * that created them, through Invoke or BeginInvoke. The Win32 RegisterWindowMessage import at the
 * end gives the class a way to obtain a window-message number tied to a string.
 */
using System.Windows.Forms;
using PlugIn;
using System.Runtime.InteropServices;

using NationalInstruments.UI;
using System.Threading;
using System.Diagnostics;

namespace IOBoard_Feature_Oscilloscope
{
    public partial class Oscilloscope : UserControl, global::PlugIn.FeatureControl
    {
        #region Variables

        /// <summary>
        /// A compile-time constant, so the value 10 is copied into each expression that uses it
        /// when that code is compiled. Changing it takes effect only after every user is rebuilt.
        /// </summary>
        private const int channelMeasurementsNumToStore = 10;
        /// <summary>
        /// The element type is the nested measurementPanel type, named through the outer class. The
        /// array stays null until something allocates it, so indexing it first throws
        /// NullReferenceException. In a freshly allocated array, each slot holds null if
        /// measurementPanel is a class, or its default value if it is a struct.
        /// </summary>
        Oscilloscope.measurementPanel[] measurement_panels = null;


        /// <summary>
        /// The device, the plug-in and the host start as null, the device description (a struct)
        /// empty. They are set when the host hands them over, so any access before that point has
        /// to check for null.
        /// </summary>
        private IOBoardDevice USBDevice = null;
        /// <summary>
        /// As a struct, this field is copied whole on every assignment or pass by value. Editing
        /// such a copy leaves this field unchanged, and since it cannot be null, its unset state is
        /// only distinguishable by its contents.
        /// </summary>
        private DeviceInformation device;
        /// <summary>
        /// Typed as the IFeaturePlugin interface, so only that interface's members can be reached
        /// through it without a cast.
        /// </summary>
        private IFeaturePlugin host_plugin = null;
        private IOBoardHost host = null;
        /// <summary>
        /// A Thread object can be started only once; running the scope loop again after it ends
        /// needs a new Thread assigned here. Until assigned, this field is null, so a call such as
        /// Join or IsAlive on it throws.
        /// </summary>
        private Thread ScopeThread;

        # endregion


        #region *********** INITIALIZATION ***********

        
        private System.Windows.Forms.Button timerButton;
        /// <summary>
        /// A Windows Forms Timer raises Tick through the message loop on the UI thread, so its
        /// handler may change controls directly. Its ticks are delayed while that thread is busy,
        /// and it does not fire at all until Enabled is set or Start is called.
        /// </summary>
        private System.Windows.Forms.Timer timer_buttonHold;
       
        /// <summary>
        /// ShowDialog returns DialogResult.OK only when the user confirms a name; FileName holds
        /// the chosen path only in that case.
        /// </summary>
        private System.Windows.Forms.SaveFileDialog saveFileDialog_SaveData;   
        private Xceed.SmartUI.Controls.ToolBar.SmartToolBar smartToolBar1;
        private Xceed.SmartUI.Controls.ToolBar.MixedTool mixedTool1;
        private Xceed.SmartUI.Controls.ToolBar.Tool tool_screenshot;
        private Xceed.SmartUI.Controls.ToolBar.Tool tool_saveData;
        private Xceed.SmartUI.Controls.ToolBar.MenuTool menuTool1;
        private Xceed.SmartUI.Controls.MenuBar.CheckMenuItem checkMenuItem_displayPointMarkers;
		private Xceed.SmartUI.Controls.ToolBar.MixedTool mixedTool2;
        /// <summary>
        /// The averaging choices form an Off entry followed by a power-of-two series: 2, 4, 8, 16,
        /// 32, 64 and 128. Each choice is a CheckMenuItem, so its checked state marks the active
        /// setting.
        /// </summary>
        private Xceed.SmartUI.Controls.MenuBar.PopupMenuItem popupMenuItem_averaging;
        private Xceed.SmartUI.Controls.MenuBar.CheckMenuItem checkMenuItem_averagingOff;
        private Xceed.SmartUI.Controls.MenuBar.MenuItem menuItem_averaging4;
        private Xceed.SmartUI.Controls.MenuBar.CheckMenuItem checkMenuItem_averaging2;
        private Xceed.SmartUI.Controls.MenuBar.CheckMenuItem checkMenuItem_averaging4;
        private Xceed.SmartUI.Controls.MenuBar.CheckMenuItem checkMenuItem_averaging8;
        private Xceed.SmartUI.Controls.MenuBar.CheckMenuItem checkMenuItem_averaging16;
        private Xceed.SmartUI.Controls.MenuBar.CheckMenuItem checkMenuItem_averaging32;
        private Xceed.SmartUI.Controls.MenuBar.CheckMenuItem checkMenuItem_averaging64;
        private Xceed.SmartUI.Controls.MenuBar.CheckMenuItem checkMenuItem_averaging128;

        private Xceed.SmartUI.Controls.MenuBar.MenuItem menuItem1;
        /// <summary>
        /// Trace widths follow the series 1, 2, 4 and 8, each with a CheckMenuItem whose check
        /// marks the current width.
        /// </summary>
        private Xceed.SmartUI.Controls.MenuBar.PopupMenuItem popupMenuItem_traceWidth;
        private Xceed.SmartUI.Controls.MenuBar.MenuItem menuItem_traceWidth1;
        private Xceed.SmartUI.Controls.MenuBar.MenuItem menuItem_traceWidth2;
        private Xceed.SmartUI.Controls.MenuBar.MenuItem menuItem_traceWidth4;
        private Xceed.SmartUI.Controls.MenuBar.MenuItem menuItem_traceWidth8;
        private Xceed.SmartUI.Controls.MenuBar.CheckMenuItem checkMenuItem_traceWidth1;
        private Xceed.SmartUI.Controls.MenuBar.CheckMenuItem checkMenuItem_traceWidth2;
        private Xceed.SmartUI.Controls.MenuBar.CheckMenuItem checkMenuItem_traceWidth4;
        private Xceed.SmartUI.Controls.MenuBar.CheckMenuItem checkMenuItem_traceWidth8;
        /// <summary>
        /// Channel 2 has two display choices, Interpolated and Raw, each held as a separate
        /// CheckMenuItem.
        /// </summary>
        private Xceed.SmartUI.Controls.MenuBar.PopupMenuItem popupMenuItem_ch2Mode;
        private Xceed.SmartUI.Controls.MenuBar.MenuItem menuItem2;
        private Xceed.SmartUI.Controls.MenuBar.CheckMenuItem checkMenuItem_ch2ModeInterpolated;
        private Xceed.SmartUI.Controls.MenuBar.CheckMenuItem checkMenuItem_ch2ModeRaw;
        private ActiproSoftware.UIStudio.Dock.DockManager dockManager1;
        private ActiproSoftware.UIStudio.Dock.ToolWindow toolWindow_channel1;
        private ActiproSoftware.UIStudio.Dock.ToolWindow toolWindow_channel2;
        private ActiproSoftware.UIStudio.Dock.ToolWindowContainer toolWindowContainer2;
        private ActiproSoftware.UIStudio.Dock.DockContainerContainer dockContainerContainer1;
        private System.Windows.Forms.Panel panel_main;
        /// <summary>
        /// A ScatterGraph plots explicit X/Y pairs, so it is the graph these fields pair with the
        /// XY axes and the XY cursors.
        /// </summary>
        private NationalInstruments.UI.WindowsForms.ScatterGraph scatterGraph;
        /// <summary>
        /// A WaveformGraph plots Y values against an evenly spaced X axis (a start value plus a
        /// fixed increment per sample). Its plots for channel 1, channel 2 and the math channel
        /// each have their own Y axis, declared alongside them.
        /// </summary>
        private NationalInstruments.UI.WindowsForms.WaveformGraph waveformGraph;
        private System.Windows.Forms.PictureBox pictureBox_mathDn;
        private System.Windows.Forms.PictureBox pictureBox_ch2Dn;
        private System.Windows.Forms.PictureBox pictureBox_ch1Dn;
        private System.Windows.Forms.PictureBox pictureBox_mathUp;
        private System.Windows.Forms.PictureBox pictureBox_ch2Up;
        private System.Windows.Forms.PictureBox pictureBox_ch1Up;
        private NationalInstruments.UI.ScatterPlot scatterPlot1;
        /// <summary>
        /// An XYCursor is a crosshair placed on a plot, exposing its own X and Y positions. Moving
        /// it changes those values without changing the plot data.
        /// </summary>
        private NationalInstruments.UI.XYCursor triggerCursor;
        /// <summary>
        /// The three channel plots are public, unlike most controls here, so code outside this
        /// assembly can reach and change them. Renaming or retyping any of them breaks those
        /// callers.
        /// </summary>
        public NationalInstruments.UI.WaveformPlot ch1Plot;
        private NationalInstruments.UI.YAxis yAxisCh1;
        public NationalInstruments.UI.WaveformPlot ch2Plot;
        private NationalInstruments.UI.YAxis yAxisCh2;
        public NationalInstruments.UI.WaveformPlot mathPlot;
        private NationalInstruments.UI.YAxis yAxisMath;
        private NationalInstruments.UI.YAxis yAxis_grid;
        private ActiproSoftware.UIStudio.Dock.ToolWindow toolWindow_mathChannel;
        private ActiproSoftware.UIStudio.Dock.ToolWindow toolWindow_trigger;
        private ActiproSoftware.UIStudio.Dock.ToolWindowContainer toolWindowContainer4;
        private ActiproSoftware.UIStudio.Dock.ToolWindow toolWindow_horizontal;
        private ActiproSoftware.UIStudio.Dock.ToolWindowContainer toolWindowContainer5;
        private ActiproSoftware.UIStudio.Dock.DockContainerContainer dockContainerContainer2;
        private ActiproSoftware.UIStudio.Dock.ToolWindow toolWindow_measurements;
        /// <summary>
        /// The channel setting controls are internal, so any type in the same assembly can read or
        /// set them directly. A change of name or type here has to be matched everywhere they are
        /// used.
        /// </summary>
        internal System.Windows.Forms.Button button_zeroCh1;
        internal System.Windows.Forms.Button button_ch1Dn;
        internal System.Windows.Forms.Button button_ch1Up;
        internal System.Windows.Forms.ComboBox comboBox_inputCh1;
        private System.Windows.Forms.Label label5;
        internal System.Windows.Forms.ComboBox comboBox_couplingCh1;
        private System.Windows.Forms.Label label4;
        internal System.Windows.Forms.ComboBox comboBox_voltsDivCh1;
        private System.Windows.Forms.Label label3;
        internal System.Windows.Forms.Button button_zeroCh2;
        internal System.Windows.Forms.Button button_ch2Dn;
        internal System.Windows.Forms.Button button_ch2Up;
        internal System.Windows.Forms.ComboBox comboBox_inputCh2;
        private System.Windows.Forms.Label label6;
        internal System.Windows.Forms.ComboBox comboBox_couplingCh2;
        private System.Windows.Forms.Label label7;
        internal System.Windows.Forms.ComboBox comboBox_voltsDivCh2;
        private System.Windows.Forms.Label label8;
        /// <summary>
        /// The Switch control exposes its on/off state as a bool Value; each channel and the math
        /// channel has one.
        /// </summary>
        internal NationalInstruments.UI.WindowsForms.Switch switch_enableCh1;
        internal NationalInstruments.UI.WindowsForms.Switch switch_enableCh2;
        private System.Windows.Forms.Label label_enableCh1;
        private System.Windows.Forms.Label label_enableCh2;
        internal System.Windows.Forms.Button button_zeroMath;
        internal System.Windows.Forms.Button button_chMathDn;
        internal System.Windows.Forms.Button button_chMathUp;
        internal System.Windows.Forms.ComboBox comboBox_operationMath;
        private System.Windows.Forms.Label label10;
        internal System.Windows.Forms.ComboBox comboBox_voltsDivMath;
        private System.Windows.Forms.Label label9;
        internal NationalInstruments.UI.WindowsForms.Switch switch_enableMath;
        internal System.Windows.Forms.Label label_enableMath;
        internal System.Windows.Forms.Label label_triggerVoltage;
        internal System.Windows.Forms.Button button_zeroTrigger;
        internal System.Windows.Forms.Button button_triggerDn;
        internal System.Windows.Forms.Button button_triggerUp;
        internal System.Windows.Forms.Label label_triggerStatus;
        private System.Windows.Forms.Label label16;
        internal System.Windows.Forms.ComboBox comboBox_triggerExternal;
        private System.Windows.Forms.Label label15;
        internal System.Windows.Forms.ComboBox comboBox_triggerSlope;
        private System.Windows.Forms.Label label14;
        internal System.Windows.Forms.ComboBox comboBox_triggerMode;
        private System.Windows.Forms.Label label13;
        internal System.Windows.Forms.ComboBox comboBox_triggerSource;
        private System.Windows.Forms.Label label12;
        internal System.Windows.Forms.Button button_triggerTo50percent;
        internal System.Windows.Forms.Label label_sampleRate;
        /// <summary>
        /// Internal like the other channel and trigger controls, so any type in the assembly can
        /// trigger the start/stop button's handlers through it.
        /// </summary>
        internal System.Windows.Forms.Button button_startStop;
        internal System.Windows.Forms.ComboBox comboBox_horizontalMode;
        private System.Windows.Forms.Label label17;
        internal System.Windows.Forms.ComboBox comboBox_timeDiv;
        private System.Windows.Forms.Label label11;
        private System.Windows.Forms.Panel panel7;
        private System.Windows.Forms.Panel panel8;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label label18;
        private System.Windows.Forms.ComboBox comboBox_measType4;
        private System.Windows.Forms.ComboBox comboBox_measSource4;
        private System.Windows.Forms.Panel panel5;
        private System.Windows.Forms.Panel panel6;
        private System.Windows.Forms.Label label19;
        private System.Windows.Forms.Label label20;
        private System.Windows.Forms.ComboBox comboBox_measType3;
        private System.Windows.Forms.ComboBox comboBox_measSource3;
        private System.Windows.Forms.Panel panel3;
        private System.Windows.Forms.Panel panel4;
        private System.Windows.Forms.Label label21;
        private System.Windows.Forms.Label label22;
        private System.Windows.Forms.ComboBox comboBox_measType2;
        private System.Windows.Forms.ComboBox comboBox_measSource2;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.Panel panel2;
        private System.Windows.Forms.Label label23;
        private System.Windows.Forms.Label label24;
        private System.Windows.Forms.ComboBox comboBox_measType1;
        private System.Windows.Forms.ComboBox comboBox_measSource1;
        /// <summary>
        /// Like the button-hold timer, the measurement and trigger-line timers tick on the UI
        /// thread. Their handlers therefore run one at a time with every other UI event, never
        /// concurrently with them.
        /// </summary>
        private System.Windows.Forms.Timer timer_measurements;
        private System.Windows.Forms.Timer timer_triggerLine;
        private ActiproSoftware.UIStudio.Dock.ToolWindowContainer toolWindowContainer3;
        private System.Windows.Forms.Label label_ch1pos;
        private System.Windows.Forms.Label label_ch2pos;
        private NationalInstruments.UI.YAxis yAxis_center;
        private ActiproSoftware.UIStudio.Dock.ToolWindowContainer toolWindowContainer7;
        private ActiproSoftware.UIStudio.Dock.ToolWindow toolWindow_cursors;
        private System.Windows.Forms.CheckBox checkBox_enableCursors;
        private ActiproSoftware.UIStudio.Dock.ToolWindowContainer toolWindowContainer8;
        /// <summary>
        /// Two user cursors per channel, channel 1 and channel 2, give a pair of positions whose
        /// difference can be read off. The zoom graph declares a matching set of four.
        /// </summary>
        private NationalInstruments.UI.XYCursor userCursorCh1_1;
        private NationalInstruments.UI.XYCursor userCursorCh1_2;
        private NationalInstruments.UI.XYCursor userCursorCh2_1;
        private NationalInstruments.UI.XYCursor userCursorCh2_2;
        private NationalInstruments.UI.XAxis xAxisXY;
        private NationalInstruments.UI.YAxis yAxisXY;
        private NationalInstruments.UI.YAxis yAxisXY_grid;
        private NationalInstruments.UI.XAxis xAxisXY_grid;
        /// <summary>
        /// A second WaveformGraph with its own X axis, three Y axes and three plots, one for each
        /// of the main graph's channels.
        /// </summary>
        private NationalInstruments.UI.WindowsForms.WaveformGraph waveformGraph_zoom;
        private Xceed.SmartUI.Controls.ToolBar.CheckTool checkTool_zoom;
        /// <summary>
        /// An XYRangeAnnotation marks a rectangle given by an X range and a Y range on its graph.
        /// Here it belongs with the zoom fields.
        /// </summary>
        private NationalInstruments.UI.XYRangeAnnotation xyRangeAnnotation_zoom;
        private NationalInstruments.UI.XAxis xAxis_zoom_primary;
        private NationalInstruments.UI.YAxis yAxis_zoom_ch1;
        private NationalInstruments.UI.WaveformPlot waveformPlot_zoom_ch1;
        private NationalInstruments.UI.YAxis yAxis_zoom_ch2;
        private NationalInstruments.UI.YAxis yAxis_zoom_math;
        private NationalInstruments.UI.YAxis yAxis_zoom_grid;
        private System.Windows.Forms.ContextMenu contextMenu_zoomGraph;
        private System.Windows.Forms.MenuItem menuItemResetZoom;
        private NationalInstruments.UI.WaveformPlot waveformPlot_zoom_ch2;
        private NationalInstruments.UI.WaveformPlot waveformPlot_zoom_math;
        private NationalInstruments.UI.XYCursor userCursorZoom_ch1_1;
        private NationalInstruments.UI.XYCursor userCursorZoom_ch1_2;
        private NationalInstruments.UI.XYCursor userCursorZoom_ch2_1;
        private NationalInstruments.UI.XYCursor userCursorZoom_ch2_2;
        private System.Windows.Forms.Label label_zoomCh1VDiv;
        private System.Windows.Forms.Label label_zoomCh2VDiv;
        private System.Windows.Forms.Label label_zoomTDiv;
        /// <summary>
        /// Two saved overlay plots per channel, numbered 1 and 2, sit beside the live plots. The
        /// zoom graph has its own four copies of them.
        /// </summary>
        private NationalInstruments.UI.WaveformPlot ch1Plot_saved1;
        private NationalInstruments.UI.WaveformPlot ch1Plot_saved2;
        private Xceed.SmartUI.Controls.ToolBar.MenuTool menuTool_overlay;
        private Xceed.SmartUI.Controls.MenuBar.PopupMenuItem popupMenuItem_displayOverlay;
        private Xceed.SmartUI.Controls.MenuBar.MenuItem menuItem_displayOverlay1;
        private Xceed.SmartUI.Controls.MenuBar.MenuItem menuItem5;
        private Xceed.SmartUI.Controls.MenuBar.CheckMenuItem checkMenuItem_displayOverlay1;
        private Xceed.SmartUI.Controls.MenuBar.CheckMenuItem checkMenuItem_displayOverlay2;
        private Xceed.SmartUI.Controls.MenuBar.PopupMenuItem popupMenuItem_saveOverlay;
        private Xceed.SmartUI.Controls.MenuBar.MenuItem menuItem_saveOverlay1;
        private Xceed.SmartUI.Controls.MenuBar.MenuItem menuItem_saveOverlay2;
        private NationalInstruments.UI.WaveformPlot ch2Plot_saved1;
        private NationalInstruments.UI.WaveformPlot ch2Plot_saved2;
        private NationalInstruments.UI.WaveformPlot plotCh1_zoom_saved1;
        private NationalInstruments.UI.WaveformPlot plotCh1_zoom_saved2;
        private NationalInstruments.UI.WaveformPlot plotCh2_zoom_saved1;
        private NationalInstruments.UI.WaveformPlot plotCh2_zoom_saved2;
        private Xceed.SmartUI.Controls.ToolBar.MenuTool menuTool_windows;
        private System.Windows.Forms.Button button_horizontalLeft;
        private System.Windows.Forms.Button button_horizontalRight;
        private System.Windows.Forms.Label label_horizontalOffset;
        private NationalInstruments.UI.XAxis xAxis_plots;
        private Xceed.SmartUI.Controls.MenuBar.PopupMenuItem popupMenuItem_drawMode;
        private Xceed.SmartUI.Controls.MenuBar.CheckMenuItem checkMenuItem_drawVectors;
        private Xceed.SmartUI.Controls.MenuBar.CheckMenuItem checkMenuItem_drawPoints;
        private Xceed.SmartUI.Controls.ToolBar.Tool tool_clearScreen;
        private ActiproSoftware.UIStudio.Dock.ToolWindowContainer toolWindowContainer1;
        private System.Windows.Forms.Label label31;
        /// <summary>
        /// The NI Led control shows a bool Value as lit or unlit.
        /// </summary>
        private NationalInstruments.UI.WindowsForms.Led led_redrawing;
        private System.Windows.Forms.Panel panel9;
        private Xceed.SmartUI.Controls.ToolBar.Tool tool_print;
        /// <summary>
        /// PrintDocument raises PrintPage once per page. Printing continues only while the handler
        /// sets HasMorePages to true, so leaving it false ends the job after one page.
        /// </summary>
        private System.Drawing.Printing.PrintDocument printDocument1;
        private System.Windows.Forms.PrintDialog printDialog1;
        private Xceed.SmartUI.Controls.MenuBar.PopupMenuItem popupMenuItem_dispoptionscolor;
        private Xceed.SmartUI.Controls.MenuBar.MenuItem menuItem_color_ch1trace;
        private Xceed.SmartUI.Controls.MenuBar.MenuItem menuItem_color_ch2trace;
        private Xceed.SmartUI.Controls.MenuBar.MenuItem menuItem_color_mathch;
        private Xceed.SmartUI.Controls.MenuBar.MenuItem menuItem4;
        /// <summary>
        /// After ShowDialog returns DialogResult.OK, the Color property holds the chosen color; on
        /// Cancel, that property is left as it was.
        /// </summary>
        private System.Windows.Forms.ColorDialog colorDialog1;
        private System.Windows.Forms.Label label34;
        private NationalInstruments.UI.WindowsForms.Led led_overrange;
        private Xceed.Editors.WinVerticalScrollBar winVerticalScrollBar_ch1VoltsDiv;
        private Xceed.Editors.WinVerticalScrollBar winVerticalScrollBar_ch2VoltsDiv;
        private Xceed.Editors.WinVerticalScrollBar winVerticalScrollBar_chMathVoltsDiv;
        private System.Windows.Forms.Panel panel_cursors_YT;
        private System.Windows.Forms.Label label_ch2cursorDelta;
        private System.Windows.Forms.Label label33;
        private System.Windows.Forms.Label label_ch1cursorDelta;
        private System.Windows.Forms.Label label32;
        private System.Windows.Forms.Label label_ch2cursor2;
        private System.Windows.Forms.Label label_ch2cursor1;
        private System.Windows.Forms.Label label_ch1cursor1;
        private System.Windows.Forms.Label label_ch1cursor2;
        private System.Windows.Forms.Label label30;
        private System.Windows.Forms.Label label29;
        private System.Windows.Forms.Label label26;
        private System.Windows.Forms.Label label28;
        private System.Windows.Forms.Panel panel_cursors_XY;
        private Xceed.Editors.WinVerticalScrollBar winVerticalScrollBar_timeDiv;
        private NationalInstruments.UI.XYCursor userCursorXY_1;
        private NationalInstruments.UI.XYCursor userCursorXY_2;
        private System.Windows.Forms.Label label_cursorXY_delta;
        private System.Windows.Forms.Label label36;
        private System.Windows.Forms.Label label_cursorXY_1;
        private System.Windows.Forms.Label label_cursorXY_2;
        private System.Windows.Forms.Label label39;
        private System.Windows.Forms.Label label40;
        private System.Windows.Forms.Label label_effectiveBandwidth;
        /// <summary>
        /// Each ToolTip instance keeps its own text for each control. A control's text set on one
        /// of the two tooltip components does not show through the other.
        /// </summary>
        private System.Windows.Forms.ToolTip toolTip_detailedInformation;
        /// <summary>
        /// Components added to this container are disposed together when IContainer.Dispose is
        /// called on it. This covers non-visual items such as timers that have no parent control to
        /// dispose them.
        /// </summary>
        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.Button button_horizontalRight_fast;
        private System.Windows.Forms.Button button_horizontalLeft_fast;
        private System.Windows.Forms.Button button_zoom;
        private System.Windows.Forms.Panel panel_zoomPan;
        private System.Windows.Forms.Button button_pan;
        private System.Windows.Forms.ToolTip toolTip1;
        private System.Windows.Forms.Button button_pointer;
        internal NationalInstruments.UI.WindowsForms.Switch switch_samplingDiv;
        private System.Windows.Forms.Label label_ch1title;
        private System.Windows.Forms.Label label_cursorXY_title;
        private System.Windows.Forms.Label label_ch2title;
        private NationalInstruments.UI.WindowsForms.Legend legend_mode_YT;
        private NationalInstruments.UI.LegendItem legendItem_ch1_1;
        private NationalInstruments.UI.LegendItem legendItem_ch1_2;
        private NationalInstruments.UI.LegendItem legendItem_ch2_1;
        private NationalInstruments.UI.LegendItem legendItem_ch2_2;
        private NationalInstruments.UI.LegendItem legendItem_trigger_level;
        private NationalInstruments.UI.WindowsForms.Legend legend_mode_XY_YX;
        private NationalInstruments.UI.LegendItem legendItem_XY_1;
        private NationalInstruments.UI.LegendItem legendItem_XY_2;
        internal System.Windows.Forms.Button button_zeroHoriz;
        private System.Windows.Forms.Label label_input_res_Ch1;
        private System.Windows.Forms.Label label_input_res_Ch2;
        private NationalInstruments.UI.WindowsForms.Led led_input_res_low_Ch1;
        private NationalInstruments.UI.WindowsForms.Led led_input_res_low_Ch2;
        /// <summary>
        /// HelpProvider attaches help text, a help file or a help keyword to individual controls,
        /// shown when the user presses F1 on a control it knows.
        /// </summary>
        private System.Windows.Forms.HelpProvider helpProvider1;
        private System.Windows.Forms.Button button_pointer_zoom_out;
        private System.Windows.Forms.Label label_averaging_on;

        #endregion

        /// <summary>
        /// Win32 RegisterWindowMessage returns the same message number for the same string in every
        /// process, in the range 0xC000 to 0xFFFF, and 0 on failure. SetLastError lets
        /// Marshal.GetLastWin32Error report the reason for a failure. CharSet.Auto selects the
        /// Unicode entry point on current Windows.
        /// </summary>
        [DllImport("user32.dll", EntryPoint = "RegisterWindowMessage", CharSet = CharSet.Auto, SetLastError = true)]
        private static extern uint RegisterWindowMessage(string lpString);
    }
}
