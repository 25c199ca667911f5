/*
 * Builds a spectrum analyzer panel for one IO board. The constructor opens the device through the
 * host, subscribes to its analog stream's overrange, status and sample-rate events, and sets the
 * stream to untriggered streaming with averaging 1. It also sets the default window function,
 * units, frequency span and panel layout. A background collector thread running DataCollect is
 * created but not started here. Panels are docked or closed through setToolWindowStates, which
 * also updates the Windows menu marks. readSettingsJSON later replaces these defaults from a
 * settings file, one group at a time in a fixed order.
 */
using System;
using System.Windows.Forms;
using PlugIn;
using System.Runtime.InteropServices;
using System.Threading;
using Xceed.SmartUI.Controls.MenuBar;
using NationalInstruments.Analysis.Dsp;
using NationalInstruments.UI.WindowsForms;
using ActiproSoftware.UIStudio.Dock;

namespace IOBoard_Feature_SpectrumAnalyzer
{
	public partial class SpectrumAnalyzer : UserControl, FeatureControl
	{
		/// <summary>
		/// Win32 call that returns a message identifier for the given string, the same value for
		/// every caller passing that string, or zero on failure; SetLastError lets
		/// Marshal.GetLastWin32Error report the cause.
		/// </summary>
		[DllImport("user32.dll", SetLastError = true, CharSet = CharSet.Auto)]
		static extern uint RegisterWindowMessage(string lpString);

		/// <summary>
		/// Device handle from host.OpenDevice, cast to IOBoardDevice in the constructor; a
		/// different returned type makes that cast throw InvalidCastException. Its AnalogStream
		/// receives every stream setting and raises the events handled here.
		/// </summary>
		private IOBoardDevice USBDevice;
		/// <summary>
		/// Board description passed to the constructor. Its USBDriver.SupportsFeature answers
		/// decide which switches and menus appear and whether the saved data mode is applied. Its
		/// SerialNumber backs the SerialNumber property.
		/// </summary>
		private DeviceInformation device;
        /// <summary>
        /// Plugin that created this control, returned by the plugin property; its Help.url becomes
        /// the help namespace.
        /// </summary>
        private IFeaturePlugin host_plugin;

        private bool showTimeDomain = false;
        /// <summary>
        /// Created in the constructor as a background thread named for the collector and running
        /// DataCollect. Being a background thread, it does not keep the process alive on exit.
        /// </summary>
        private Thread DataCollectThread;
        private ScaledWindow window;
        private double df = 0;
		/// <summary>
		/// Host that opened the device, kept for the life of the control.
		/// </summary>
		private IOBoardHost host;
        private double sigmaThreshold = 0;

        private Xceed.SmartUI.Controls.ToolBar.SmartToolBar smartToolBar1;
        private DockManager dockManager1;
        private ToolWindow toolWindow_freqspan;
        private ToolWindow toolWindow_controls;
        internal Button button_timeDomainView;
        internal Button button_start;
        internal ComboBox comboBox_inputCh1;
        private Label label5;
        private GroupBox groupBox1;
        internal Label label_verticalMaxUnit;
        internal Label label_verticalMinUnit;
        private Label label8;
        private Label label7;
        internal ComboBox comboBox_verticalMode;
        private Label label6;
        private Panel panelCenter;
        internal ComboBox comboBox_centerFreqUnits;
        internal ComboBox comboBox_spanFreqUnits;
        private Label label13;
        private Label label14;
        private Panel panelStop;
        internal ComboBox comboBox_stopFreqUnits;
        private Label label15;
        private Label label16;
        internal ComboBox comboBox_startFreqUnits;
        private WaveformGraph waveformGraph;
        private NationalInstruments.UI.XYCursor horizontalCursor1;
        private NationalInstruments.UI.WaveformPlot ch1Plot;
        private NationalInstruments.UI.XAxis xAxis;
        private NationalInstruments.UI.YAxis yAxis;
        private NationalInstruments.UI.XYCursor horizontalCursor2;
        private NationalInstruments.UI.XYCursor verticalCursor1;
        private NationalInstruments.UI.XYCursor verticalCursor2;
        private ToolWindowContainer toolWindowContainer1;
        private ToolWindow toolWindow_cursors;
        internal CheckBox checkBox_verticalCursors;
        internal CheckBox checkBox_horizontalCursors;
        private Label label_Hdelta;
        private Label label_Hcursor2;
        private Label label_Hcursor1;
        private Label label_Vcursor1;
        private Label label_Vcursor2;
        private Label label_Vdelta;
        private Xceed.SmartUI.Controls.ToolBar.Tool tool_options;
        private Xceed.SmartUI.Controls.ToolBar.MenuTool menuTool_options;
        /// <summary>
        /// Data Mode submenu holding the Stream and High Speed choices. The constructor removes it
        /// from the options menu on boards without ScopeCollectionModeSwitchable. readSettingsJSON
        /// still lists it in its menu loop and sets check marks on its items there.
        /// </summary>
        private PopupMenuItem popupMenuItem_dataMode;
        private CheckMenuItem checkMenuItem_stream;
        private CheckMenuItem checkMenuItem_highspeed;
        private PopupMenuItem popupMenuItem1;
        private PopupMenuItem popupMenuItem_averaging;
        private Xceed.SmartUI.Controls.MenuBar.MenuItem menuItem_avg1;
        private Xceed.SmartUI.Controls.MenuBar.MenuItem menuItem_avg2;
        private Xceed.SmartUI.Controls.MenuBar.MenuItem menuItem_avg4;
        private Xceed.SmartUI.Controls.MenuBar.MenuItem menuItem_avg8;
        private Xceed.SmartUI.Controls.MenuBar.MenuItem menuItem_avg16;
        private Xceed.SmartUI.Controls.MenuBar.MenuItem menuItem_avg32;
        private Xceed.SmartUI.Controls.MenuBar.MenuItem menuItem_avg64;
        /// <summary>
        /// Averaging choices. readSettingsJSON matches each item's Tag.ToString() against the saved
        /// text, so their Tags need distinct string forms.
        /// </summary>
        private CheckMenuItem checkMenuItem_avgOff;
        private CheckMenuItem checkMenuItem_avg2;
        private CheckMenuItem checkMenuItem_avg4;
        private CheckMenuItem checkMenuItem_avg8;
        private CheckMenuItem checkMenuItem_avg16;
        private CheckMenuItem checkMenuItem_avg32;
        private CheckMenuItem checkMenuItem_avg64;
        private PopupMenuItem popupMenuItem_verticalUnits;
        private CheckMenuItem checkMenuItem_dbm;
        private CheckMenuItem checkMenuItem_dbvrms;
        private CheckMenuItem checkMenuItem_dbvpk;
        private CheckMenuItem checkMenuItem_vrms;
        private CheckMenuItem checkMenuItem_vpk;
        private PopupMenuItem popupMenuItem_windowing;
        private CheckMenuItem checkMenuItem_rectangular;
        private CheckMenuItem checkMenuItem_hanning;
        private CheckMenuItem checkMenuItem_hamming;
        private CheckMenuItem checkMenuItem_blackmanharris;
        private CheckMenuItem checkMenuItem_exactblackman;
        private CheckMenuItem checkMenuItem_blackman;
        private CheckMenuItem checkMenuItem_flattop;
        private CheckMenuItem checkMenuItem_4termblackmanharris;
        private CheckMenuItem checkMenuItem_7termblackmanharris;
        private CheckMenuItem checkMenuItem_lowsidelobe;
        private Label label_status;
        private ToolWindow toolWindow_markers;
        private Label label17;
        private Label label18;
        private NationalInstruments.UI.XYCursor marker1;
        private NationalInstruments.UI.XYCursor marker2;
        private NationalInstruments.UI.WaveformPlot ch1Plot_saved1;
        private NationalInstruments.UI.WaveformPlot ch2Plot_saved1;
        private Xceed.SmartUI.Controls.ToolBar.MenuTool menuTool_overlay;
        private PopupMenuItem popupMenuItem_displayOverlay;
        private PopupMenuItem popupMenuItem_saveOverlay;
        /// <summary>
        /// Overlay and threshold display toggles are restored in readSettingsJSON by reading a bool
        /// stored under each item's Text.
        /// </summary>
        private CheckMenuItem checkMenuItem_displayOverlay1;
        private CheckMenuItem checkMenuItem_displayOverlay2;
        private Xceed.SmartUI.Controls.MenuBar.MenuItem menuItem_saveOverlay1;
        private Xceed.SmartUI.Controls.MenuBar.MenuItem menuItem_saveOverlay2;
        private NationalInstruments.UI.XYCursor markerThreshold1;
        private PopupMenuItem popupMenuItem_peakThreshold;
        private CheckMenuItem checkMenuItem_peakThreshold_sigma;
        private CheckMenuItem checkMenuItem_peakThreshold_2sigma;
        private CheckMenuItem checkMenuItem_peakThreshold_3sigma;
        private CheckMenuItem checkMenuItem_peakThreshold_4sigma;
        private CheckMenuItem checkMenuItem_peakThreshold_5sigma;
        private SeparatorMenuItem separatorMenuItem2;
        private CheckMenuItem checkMenuItem_peakThreshold_display;
        private Xceed.SmartUI.Controls.MenuBar.MenuItem menuItem1;
        private CheckMenuItem checkMenuItem_peakThreshold_mean;
        private Label label_marker2Y;
        private Label label_marker2X;
        private Label label1;
        private Label label_markerDeltaY;
        private Label label_markerDeltaX;
        private Label label_marker1Y;
        private Label label_marker1X;
        private ToolWindowContainer toolWindowContainer3;
        private ToolWindowContainer toolWindowContainer2;
        private ToolWindowContainer toolWindowContainer4;
        private DockContainerContainer dockContainerContainer1;
        private CheckBox checkBox_enableMarker1;
        private CheckBox checkBox_enableMarker2;
        private Button button_maxPeak2;
        private Button button_leftPeak2;
        private Button button_rightPeak2;
        private Button button_maxPeak1;
        private Button button_leftPeak1;
        private Button button_rightPeak1;
        private Xceed.SmartUI.Controls.ToolBar.MenuTool menuTool_view;
        private CheckMenuItem checkMenuItem1;
        private CheckMenuItem checkMenuItem2;
        /// <summary>
        /// Filled in the constructor with one CheckMenuItem per active tool window, each tagged
        /// with its ToolWindow. setToolWindowStates finds items by that Tag; readSettingsJSON finds
        /// them by Text.
        /// </summary>
        private Xceed.SmartUI.Controls.ToolBar.MenuTool menuTool_windows;
        internal ComboBox comboBox_inputCh2;
        private Label label3;
        private NationalInstruments.UI.WaveformPlot ch2Plot;
        private Label label_enableCh2;
        internal Switch switch_enableCh1;
        private Label label_enableCh1;
        /// <summary>
        /// At construction its Value fixes the stream's channel count: off gives 1 channel, on
        /// gives 2.
        /// </summary>
        internal Switch switch_enableCh2;
        private NationalInstruments.UI.WaveformPlot ch1Plot_saved2;
        private NationalInstruments.UI.WaveformPlot ch2Plot_saved2;
        private Label label34;
        private Led led_overrange;
        private NumericUpDown numericUpDown_startFreq;
        private NumericUpDown numericUpDown_spanFreq;
        private NumericUpDown numericUpDown_centerFreq;
        private NumericUpDown numericUpDown_stopFreq;
        private NumericUpDown numericUpDown_verticalMax;
        private NumericUpDown numericUpDown_verticalMin;
        private Label label_updateTime;
        private NationalInstruments.UI.XYCursor markerThreshold2;
        private HelpProvider helpProvider1;
        private Label label_averaging_on;
        private System.ComponentModel.IContainer components;

		/// <summary>
		/// InitializeComponent must run first, because every later step reads or sets controls and
		/// their initial values, for example switch_enableCh2 when the channel count is set. The
		/// collector thread is only prepared; nothing here calls Start.
		/// </summary>
		public SpectrumAnalyzer(IFeaturePlugin feature,DeviceInformation dev,IOBoardHost ioHost)
		{
			InitializeComponent();
            // Static setting that turns off WinForms cross-thread checks for all controls in the
            // process, not only this one. Control access from other threads then raises no
            // InvalidOperationException.
            Control.CheckForIllegalCrossThreadCalls = false;
			device = dev;

            helpProvider1.HelpNamespace = feature.Help.url;
            host_plugin = feature;

			host = ioHost;
            // Opening the device happens before any stream access below, which all goes through
            // USBDevice.
            USBDevice = (IOBoardDevice)host.OpenDevice(device);

            // Handlers are attached before the stream is configured, so change events raised by
            // the settings below reach this control.
            USBDevice.AnalogStream.OverrangeChanged += AnalogStream_OverrangeChanged;
            USBDevice.AnalogStream.StreamStatusChanged += AnalogStream_StreamStatusChanged;
            USBDevice.AnalogStream.SampleRateChanged += AnalogStream_SampleRateChanged;

			USBDevice.AnalogStream.TriggerMode = StreamTriggerMode.Off;
			USBDevice.AnalogStream.CollectionMode = StreamCollectMode.Stream;
			// Convert.ToUInt16 turns the switch's bool into 0 or 1, so false gives 1 + 0 = 1
			// channel and true gives 2.
			USBDevice.AnalogStream.ChannelCount = (uint)(1 + Convert.ToUInt16(switch_enableCh2.Value));
			USBDevice.AnalogStream.Averaging = 1;

            // A single range instance, from -2 to 2, is assigned to every channel in the stream.
            AnalogStreamRange range = new AnalogStreamRange();
            range.Minimum = -2;
            range.Maximum = 2;
			foreach(IOBoardAnalogStreamChannel channel in USBDevice.AnalogStream.Channels)
				channel.DisplayVerticalRange = range;

			// Only boards reporting ScopeCh1Disable get the channel 1 switch and its label made
			// visible here.
			if(device.USBDriver.SupportsFeature("ScopeCh1Disable"))
            {
                label_enableCh1.Visible = true;
                switch_enableCh1.Visible = true;
            }

			// Boards that cannot switch collection mode lose the Data Mode submenu and stay in the
			// Stream mode set above.
			if(!device.USBDriver.SupportsFeature("ScopeCollectionModeSwitchable"))
				menuTool_options.Items.Remove(popupMenuItem_dataMode);

			// Menu defaults are Hanning window, averaging off, Stream data mode, 2-sigma peak
			// threshold and Vpk units. They set Checked directly and do not call the click
			// handlers.
			checkMenuItem_hanning.Checked = true;
			checkMenuItem_avgOff.Checked = true;
			checkMenuItem_highspeed.Checked = false;
			checkMenuItem_stream.Checked = true;
			checkMenuItem_peakThreshold_2sigma.Checked = true;
			checkMenuItem_vpk.Checked = true;

			// Start defaults to 0 and stop to 100, each in the unit at index 1 of its combo box;
			// the unit is chosen before the number.
			comboBox_startFreqUnits.SelectedIndex = 1;
            numericUpDown_startFreq.Value = 0;
			comboBox_stopFreqUnits.SelectedIndex = 1;
            numericUpDown_stopFreq.Value = 100;

			// Channel setup runs for index 0, then index 1, one call per input combo box.
			comboBox_inputChannel_setup(0);
            comboBox_inputChannel_setup(1);

			comboBox_verticalMode.SelectedIndex = 0;

			ThreadStart thrdStart = new ThreadStart(DataCollect);
			DataCollectThread = new Thread(thrdStart);
			DataCollectThread.Priority = ThreadPriority.Normal;
			DataCollectThread.IsBackground = true;
			DataCollectThread.Name = "Spectrum Analyzer Data Collector";

            // Every tool window gets a CheckMenuItem tagged with the ToolWindow object itself and
            // wired to the shared click handler. Only windows whose Active is true are added to
            // the menu; the rest are created and dropped.
            foreach(ToolWindow wt in dockManager1.ToolWindows)
            {
                CheckMenuItem item = new CheckMenuItem(wt.Text);
                item.Tag = wt;
                item.Click += new Xceed.SmartUI.SmartItemClickEventHandler(menuTool_windowItem_Click);
                if (wt.Active)
                    menuTool_windows.Items.Add(item);
            }

            // Default layout: cursors and markers docked, controls and frequency span closed.
            // These four keys must be exactly the ones setToolWindowStates reads.
            string[] toolWindowNames = { "controls", "cursors", "freqspan", "markers" };
            System.Collections.Hashtable toolWindowSettings = new System.Collections.Hashtable();
            foreach (string name in toolWindowNames)
            {
                bool toolwindow_open;
                if ((name.Equals("cursors")) || (name.Equals("markers")))
                    toolwindow_open = true;
                else
                    toolwindow_open = false;
                toolWindowSettings.Add(name, toolwindow_open);
            }
            setToolWindowStates(toolWindowSettings);
        }

        /// <summary>
        /// Expects a bool under each of the keys controls, cursors, freqspan and markers. A missing
        /// key unboxes null and throws NullReferenceException, leaving the later panels unchanged.
        /// True docks a panel and false closes it; no other state is used.
        /// </summary>
        private void setToolWindowStates(System.Collections.Hashtable toolWindowSettings)
        {
            if ((bool)toolWindowSettings["controls"])
                toolWindow_controls.State = ToolWindowState.Docked;
            else
                toolWindow_controls.State = ToolWindowState.Closed;

            if ((bool)toolWindowSettings["cursors"])
                toolWindow_cursors.State = ToolWindowState.Docked;
            else
                toolWindow_cursors.State = ToolWindowState.Closed;

            if ((bool)toolWindowSettings["freqspan"])
                toolWindow_freqspan.State = ToolWindowState.Docked;
            else
                toolWindow_freqspan.State = ToolWindowState.Closed;

            if ((bool)toolWindowSettings["markers"])
                toolWindow_markers.State = ToolWindowState.Docked;
            else
                toolWindow_markers.State = ToolWindowState.Closed;

            // Syncs the windows menu check marks after the panel states change. An item is checked
            // when its panel is open.
            foreach (ToolWindow tw in dockManager1.ToolWindows)
            {
                // The foreach cast throws InvalidCastException if the Windows menu holds any item
                // that is not a CheckMenuItem.
                foreach (CheckMenuItem menuItem in menuTool_windows.Items)
                {
                    if (menuItem.Tag.Equals(tw))
                    {
                        menuItem.Checked = tw.State != ToolWindowState.Closed;
                        break;
                    }
                }
            }
        }

		/// <summary>
		/// Returns the plugin given to the constructor.
		/// </summary>
		public IFeaturePlugin plugin
		{
			get
			{
				return host_plugin;
			}
		}

		/// <summary>
		/// Read from the DeviceInformation on each call, so it always matches the opened board.
		/// </summary>
		public string SerialNumber
		{
			get
			{
				return device.SerialNumber;
			}
		}

        /// <summary>
        /// Restores the view in a fixed order. Panels come first, then the data mode, whose handler
        /// resets the stop frequency, then the four frequency fields that replace that value.
        /// Markers, vertical controls, cursors and the menus follow. Only the menu reads catch
        /// KeyNotFoundException. Any other read that throws ends the restore at that point, and
        /// everything already applied stays applied.
        /// </summary>
        public void readSettingsJSON(ISettingsFile settings)
        {
            string[] toolWindowNames = {"controls","cursors","freqspan","markers"};
            System.Collections.Hashtable toolWindowSettings = new System.Collections.Hashtable();
            foreach(string name in toolWindowNames)
            {
                // Each key is the panel name plus _Window, so the cursors panel uses
                // cursors_Window.
                bool open = settings.ReadBool(name + "_Window");
                toolWindowSettings.Add(name, open);
            }
            setToolWindowStates(toolWindowSettings);

            // The data mode is applied first and through its click handler, so the stream takes it;
            // choosing it sets the stop frequency to its Nyquist limit, which the saved
            // frequencies below then replace. Boards without the Data Mode menu keep their mode.
            if (device.USBDriver.SupportsFeature("ScopeCollectionModeSwitchable") && settings.BeginReadSection("menu"))
            {
                try
                {
                    if (settings.ReadString(popupMenuItem_dataMode.Text) == checkMenuItem_highspeed.Text)
                        checkMenuItem_highspeed_Click(checkMenuItem_highspeed, null);
                    else
                        checkMenuItem_stream_Click(checkMenuItem_stream, null);
                }
                catch (System.Collections.Generic.KeyNotFoundException) { }
                // The catch absorbs a missing Data Mode key, so the section is still closed before
                // the frequency reads.
                settings.EndReadSection();
            }

            // The value is stored as an invariant-culture string and converted with
            // Convert.ToDecimal. A value outside the control's Minimum and Maximum throws
            // ArgumentOutOfRangeException.
            numericUpDown_startFreq.Value = Convert.ToDecimal(settings.ReadString("StartFrequency"), System.Globalization.CultureInfo.InvariantCulture);
            // Each unit is restored after its number, and by the combo box's text rather than its
            // index.
            settings.ReadTextControl("StartFrequencyUnits", comboBox_startFreqUnits);

            numericUpDown_stopFreq.Value = Convert.ToDecimal(settings.ReadString("StopFrequency"), System.Globalization.CultureInfo.InvariantCulture);
            settings.ReadTextControl("StopFrequencyUnits", comboBox_stopFreqUnits);

            numericUpDown_centerFreq.Value = Convert.ToDecimal(settings.ReadString("CenterFrequency"), System.Globalization.CultureInfo.InvariantCulture);
            settings.ReadTextControl("CenterFrequencyUnits", comboBox_centerFreqUnits);

            numericUpDown_spanFreq.Value = Convert.ToDecimal(settings.ReadString("SpanFrequency"), System.Globalization.CultureInfo.InvariantCulture);
            settings.ReadTextControl("SpanFrequencyUnits", comboBox_spanFreqUnits);

            // Both coordinates of a marker are restored before its enable checkbox.
            if (settings.BeginReadSection("markers"))
            {
                marker1.XPosition = settings.ReadDouble("Marker1_X");
                marker1.YPosition = settings.ReadDouble("Marker1_Y");
                settings.ReadCheckBox("EnableMarker1", checkBox_enableMarker1);
                
                marker2.XPosition = settings.ReadDouble("Marker2_X");
                marker2.YPosition = settings.ReadDouble("Marker2_Y");
                settings.ReadCheckBox("EnableMarker2", checkBox_enableMarker2);

                settings.EndReadSection();
            }

            if (settings.BeginReadSection("controls"))
            {
                settings.ReadTextControl("Mode", comboBox_verticalMode);
                numericUpDown_verticalMin.Value = Convert.ToDecimal(settings.ReadString("Min"), System.Globalization.CultureInfo.InvariantCulture);
                numericUpDown_verticalMax.Value = Convert.ToDecimal(settings.ReadString("Max"), System.Globalization.CultureInfo.InvariantCulture);

                settings.ReadTextControl("Ch1Input", comboBox_inputCh1);
                // Setting a combo box from code does not raise SelectionChangeCommitted. The
                // handler is therefore called directly, with a null sender and null args, to apply
                // the restored input.
                comboBox_inputCh1_SelectionChangeCommitted(null, null);
                settings.ReadTextControl("Ch2Input", comboBox_inputCh2);
                comboBox_inputCh2_SelectionChangeCommitted(null, null);

				// The channel switches take their saved bools only after both inputs are applied.
				switch_enableCh1.Value = settings.ReadBool("Ch1Enable");
                switch_enableCh2.Value = settings.ReadBool("Ch2Enable");
                
                // Runs once, after Mode, Min and Max have all been restored, so it sees the final
                // pair.
                updateManualYRange();
                settings.EndReadSection();
            }

            // Horizontal and vertical cursor pairs get both coordinates restored before their
            // enable checkboxes.
            if (settings.BeginReadSection("cursors"))
            {
                horizontalCursor1.XPosition = settings.ReadDouble("Horizontal_1X");
                horizontalCursor1.YPosition = settings.ReadDouble("Horizontal_1Y");
                horizontalCursor2.XPosition = settings.ReadDouble("Horizontal_2X");
                horizontalCursor2.YPosition = settings.ReadDouble("Horizontal_2Y");
                checkBox_horizontalCursors.Checked = settings.ReadBool("EnableHorizontal");
                verticalCursor1.XPosition = settings.ReadDouble("Vertical_1X");
                verticalCursor1.YPosition = settings.ReadDouble("Vertical_1Y");
                verticalCursor2.XPosition = settings.ReadDouble("Vertical_2X");
                verticalCursor2.YPosition = settings.ReadDouble("Vertical_2Y");
                checkBox_verticalCursors.Checked = settings.ReadBool("EnableVertical");
                settings.EndReadSection();
            }

            // The menu section is opened a second time. Data Mode is in this list again, but here
            // it only gets check marks; its handler already ran in the first pass.
            if(settings.BeginReadSection("menu"))
            {
                PopupMenuItem[] menus = {popupMenuItem_dataMode,
                                            popupMenuItem_averaging,
                                            popupMenuItem_verticalUnits,
                                            popupMenuItem_windowing,
                                            popupMenuItem_peakThreshold};
                foreach (PopupMenuItem menu in menus)
                {
                    // A KeyNotFoundException from any read in this block skips just this menu,
                    // which keeps its current marks, and the loop moves on.
                    try
                    {
                        string val = settings.ReadString(menu.Text);
                        foreach (Xceed.SmartUI.SmartItem item in menu.Items)
                        {
                            if (item is CheckMenuItem)
                            {
                                CheckMenuItem cmi = (CheckMenuItem)item;
                                // Averaging is applied through checkMenuItem_avg_Click for the
                                // item whose Tag text equals the saved value, as a user click
                                // would be. For example, a saved "8" runs the handler only for the
                                // item tagged 8.
                                if (menu == popupMenuItem_averaging)
                                {
                                    if (item.Tag.ToString() == val)
                                        checkMenuItem_avg_Click(cmi, null);
                                }
                                else
                                {
                                    // Checks the item whose Text equals the saved string and
                                    // unchecks the rest. A saved value that matches no item leaves
                                    // the whole group unchecked.
                                    cmi.Checked = item.Text == val;
                                }
                            }
                        }
                    }
                    catch(System.Collections.Generic.KeyNotFoundException) { }
                }

                // Each on/off item is restored from a bool stored under its own Text.
                foreach (CheckMenuItem cmi in new CheckMenuItem[] { checkMenuItem_peakThreshold_display, checkMenuItem_displayOverlay1, checkMenuItem_displayOverlay2 })
                    cmi.Checked = settings.ReadBool(cmi.Text);

                // Only Checked changes here. Because this runs after setToolWindowStates has set
                // the marks from the panel states, the saved marks are the ones that remain.
                foreach (CheckMenuItem cmi in menuTool_windows.Items)
                    cmi.Checked = settings.ReadBool(cmi.Text);
                
                settings.EndReadSection();
            }

        }
    }
}
