/*
 * Builds the oscilloscope control, opens the IO board device and sets every control to defaults
 * that depend on which features the driver reports, then restores a saved session from a settings
 * file. The constructor opens the device, subscribes to its analog stream and graph axis events,
 * and fills the input, trigger and time-per-division lists from driver data. It then invokes the
 * same selection handlers a user would trigger, so each default is applied and not only shown. It
 * creates the data collection thread without starting it. readSettingsJSON writes each saved value
 * into its control and runs that control's handler in a set order, and setToolWindowStates keeps
 * the tool windows and their menu check marks in step.
 */
using System;
using System.Collections;
using System.Diagnostics;
using System.Drawing;
using System.Threading;
using System.Windows.Forms;
using ActiproSoftware.UIStudio.Dock;
using NationalInstruments;
using NationalInstruments.UI;
using PlugIn;
using Switch = NationalInstruments.UI.WindowsForms.Switch;
using TriggerMode = PlugIn.StreamTriggerMode;
using TriggerSource = PlugIn.StreamTriggerSource;

namespace IOBoard_Feature_Oscilloscope
{
    public partial class Oscilloscope : UserControl, FeatureControl
    {
        #region Private fields
        /// <summary>
        /// Three slots, one per channel array entry. They stay zero until measurements are filled
        /// in.
        /// </summary>
        private channelMeasurements[] Channels = new channelMeasurements[3];
        /// <summary>
        /// Three rows, one per Ch1, Ch2 and Math; the constructor allocates each row with
        /// channelMeasurementsNumToStore entries.
        /// </summary>
        private channelMeasurements[][] channelMeasurementsStored = new channelMeasurements[3][];
        private int channelMeasurementsNumStored = 0;
        private double previousTriggerLevel = 0;
        private double dt = 0;
        /// <summary>
        /// Number of grid divisions the Y range is split into; the constructor divides the axis
        /// span by it to get the major division interval.
        /// </summary>
        private int verticalDivisions = 8;
        private int horizontalDivisions = 10;
        private bool SingleTrigger = false;
        private bool ch1EnabledBeforeXY = true;
        private bool ch2EnabledBeforeXY = true;
        private bool mathEnabledBeforeXY = false;
        private bool refreshTrigger = false;
        /// <summary>
        /// Non-boolean counter rather than a flag, so its value is more than on or off.
        /// </summary>
        private int SupressRedraw = 0;

        #region Internal fields
        public bool ScopeRun = false;
        #endregion
        #endregion

        /// <summary>
        /// Constructor called during initialization. Sets up the user interface.
        /// </summary>
        /// <param name="feature">The plugin that provides this feature.</param>
        /// <param name="device">Information about the device that will receive the commands.</param>
        /// <param name="ioHost">Allows use to send messages back to the IO Board application</param>
        public Oscilloscope(global::PlugIn.IFeaturePlugin feature, global::PlugIn.DeviceInformation device, global::PlugIn.IOBoardHost ioHost)
        {
            // Designer controls must exist before anything below touches combo boxes, graphs or
            // tool windows.
            InitializeComponent();

            // store the device information and initialize the driver
            this.device = device;
            // Kept in a field so the rest of the class can send messages back to the host
            // application.
            host = ioHost;

            // Turns off the Windows Forms check that throws when a control is used from a thread
            // other than the one that created it; the scope thread built below runs
            // scopeThreadTask away from the UI thread.
            CheckForIllegalCrossThreadCalls = false;
            helpProvider1.HelpNamespace = feature.Help.url;
            host_plugin = feature;
            // The host returns a general device object, and it is cast to IOBoardDevice so that
            // AnalogStream and the device parameters can be reached.
            USBDevice = (IOBoardDevice)host.OpenDevice(device);
            USBDevice.AnalogStream.SampleRateChanged += new delegate_SampleRateChanged(AnalogStream_SampleRateChanged);
            USBDevice.AnalogStream.StreamStatusChanged += new delegate_StreamStatusChanged(AnalogStream_StreamStatusChanged);
            USBDevice.AnalogStream.OverrangeChanged += new delegate_OverrangeChanged(AnalogStream_OverrangeChanged);
            // The stream is put into buffered collection before any trigger or range settings are
            // sent to it.
            USBDevice.AnalogStream.CollectionMode = StreamCollectMode.Buffered;

            // disables plot autoscale
            waveformGraph.XAxisRangeChanged += new XAxisEventHandler(waveformGraph_XAxisRangeChanged);
            waveformGraph.YAxisRangeChanged += new YAxisEventHandler(waveformGraph_YAxisRangeChanged);
            waveformGraph.AfterMoveCursor += new AfterMoveXYCursorEventHandler(waveformGraph_AfterMoveCursor);
            scatterGraph.XAxisRangeChanged += new XAxisEventHandler(scatterGraph_XAxisRangeChanged);
            scatterGraph.YAxisRangeChanged += new YAxisEventHandler(scatterGraph_YAxisRangeChanged);

            /* Sets values to the drop down lists */
            if (device.USBDriver.SupportsFeature("ScopeTriggerExternalSelectPin"))
            {
                // Replaces the designer items with one "Digital n" entry per digital IO line,
                // numbered from 1; with 4 lines the list reads Digital 1 to Digital 4.
                comboBox_triggerExternal.Items.Clear();
                for (int i = 1; i <= USBDevice.deviceParameter_int("DigitalIOLines"); i++)
                {
                    comboBox_triggerExternal.Items.Add("Digital " + i);
                }
                comboBox_triggerExternal.SelectedIndex = 0;
            }
            comboBox_triggerMode.SelectedIndex = 0;
            // Trigger mode can be changed only when the driver reports triggering support;
            // otherwise the box keeps index 0 and stays disabled.
            comboBox_triggerMode.Enabled = device.USBDriver.SupportsFeature("ScopeTriggering");
            if (device.USBDriver.SupportsFeature("ScopeCh1SelectInput"))
            {
                // Ch1 offers the first row of the driver's channel labels, and the first label
                // becomes the default.
                for (int i = 0; i < USBDevice.channelLabels[0].Length; i++)
                {
                    comboBox_inputCh1.Items.Add(USBDevice.channelLabels[0][i]);
                }
                comboBox_inputCh1.SelectedIndex = 0;
                // Runs the same handler that a user's commit would run, with null sender and args,
                // so the starting input is applied right away.
                comboBox_inputCh1_SelectionChangeCommitted(null, null);
            }
            else
            {
                comboBox_inputCh1.Enabled = false;
            }
            if (device.USBDriver.SupportsFeature("ScopeCh2SelectInput"))
            {
                comboBox_inputCh2.Items.Clear();
                for (int i = 0; i < USBDevice.channelLabels[1].Length; i++)
                {
                    // The condition reduces to "IndependentChannels is supported, or this label
                    // differs from Ch1's text". Without independent channels, a label equal to
                    // Ch1's current input is left out of Ch2's list. For example, with labels A,
                    // B, C and Ch1 on A, Ch2 offers B and C.
                    if (!(!device.USBDriver.SupportsFeature("IndependentChannels") &&
                        (device.USBDriver.SupportsFeature("IndependentChannels") || USBDevice.channelLabels[1][i].Equals(comboBox_inputCh1.Text))))
                        comboBox_inputCh2.Items.Add(USBDevice.channelLabels[1][i]);
                }
                // Depends on the filter above leaving at least one item.
                comboBox_inputCh2.SelectedIndex = 0;
                comboBox_inputCh2_SelectionChangeCommitted(null, null);
            }
            else
            {
                comboBox_inputCh2.Enabled = false;
            }
            // Coupling, math operation and trigger slope all start at their first item, and each
            // handler is run so that choice takes effect.
            comboBox_couplingCh1.SelectedIndex = 0;
            comboBox_couplingCh1_SelectionChangeCommitted(null, null);
            comboBox_couplingCh2.SelectedIndex = 0;
            comboBox_couplingCh2_SelectionChangeCommitted(null, null);
            comboBox_operationMath.SelectedIndex = 0;
            comboBox_operationMath_SelectionChangeCommitted(null, null);
            comboBox_triggerSlope.SelectedIndex = 0;
            comboBox_triggerSlope_SelectionChangeCommitted(null, null);
            // Ch2 and External are added as trigger sources only when the driver supports them,
            // after the items placed by the designer.
            if (device.USBDriver.SupportsFeature("ScopeTriggerCh2"))
            {
                comboBox_triggerSource.Items.Add("Ch2");
            }
            if (device.USBDriver.SupportsFeature("ScopeTriggerExternal"))
            {
                comboBox_triggerSource.Items.Add("External");
            }
            // An index of -1 means nothing is selected yet; the first source is then chosen and
            // the stream is set to an internal trigger.
            if (comboBox_triggerSource.SelectedIndex == -1)
            {
                comboBox_triggerSource.SelectedIndex = 0;
                USBDevice.AnalogStream.TriggerSource = TriggerSource.Internal;
            }
            //  Sets the volts per division box to volts per division of the default range, so that when the file
            // is saved, we can set the box with the value from the file.
            if (comboBox_voltsDivCh1.Text == "")
                comboBox_voltsDivCh1.SelectedIndex = 2;
            // One handler serves all three volts-per-division boxes, and it tells them apart by
            // the box passed as sender.
            comboBox_voltsDiv_SelectionChangeCommitted(comboBox_voltsDivCh1, null);
            if (comboBox_voltsDivCh2.Text == "")
                comboBox_voltsDivCh2.SelectedIndex = 2;
            comboBox_voltsDiv_SelectionChangeCommitted(comboBox_voltsDivCh2, null);
            if (comboBox_voltsDivMath.Text == "")
                comboBox_voltsDivMath.SelectedIndex = 2;
            comboBox_voltsDiv_SelectionChangeCommitted(comboBox_voltsDivMath, null);
            // Splits the Y range into verticalDivisions equal steps starting at the minimum; a
            // range of -4 to 4 gives an interval of 1 with the grid based at -4.
            yAxis_grid.MajorDivisions.Interval = (yAxis_grid.Range.Maximum - yAxis_grid.Range.Minimum) / verticalDivisions;
            yAxis_grid.MajorDivisions.Base = yAxis_grid.Range.Minimum;

            // create thread for scope data collection
            ThreadStart threadDelegate = new ThreadStart(scopeThreadTask);
            // Only created here, not started. Being a background thread, it does not keep the
            // process alive on exit.
            ScopeThread = new Thread(threadDelegate);
            ScopeThread.Priority = ThreadPriority.AboveNormal;
            ScopeThread.IsBackground = true;
            ScopeThread.Name = "Scope Data Collector";
            // When the driver suggests time-per-division values, they replace the designer list
            // entirely.
            if (USBDevice.AnalogStream.suggestedTimeDiv != null)
            {
                comboBox_timeDiv.Items.Clear();
                foreach (string value in USBDevice.AnalogStream.suggestedTimeDiv)
                {
                    comboBox_timeDiv.Items.Add(value);
                }
            }
            if (comboBox_timeDiv.Text == "")
                comboBox_timeDiv.SelectedIndex = comboBox_timeDiv.Items.Count - 9;
            comboBox_horizontalMode.SelectedIndex = 0;
            refreshZeroIndicators(yAxisCh1);
            if (device.USBDriver.SupportsFeature("ScopeTriggering"))
            {
                // Index 2 is paired with TriggerMode.Auto on the stream, so the box and the device
                // agree.
                comboBox_triggerMode.SelectedIndex = 2;
                USBDevice.AnalogStream.TriggerMode = TriggerMode.Auto;
                // Moving the cursor to 0.1 and then back to 0.0 leaves it at zero after a real
                // change in position, and that zero is the level sent to the stream below.
                triggerCursor.YPosition = 0.1;
                triggerCursor.YPosition = 0.0;
                comboBox_triggerMode_SelectionChangeCommitted(null, null);
            }
            // Sent whether or not triggering is supported, so the stream's level always matches
            // the cursor.
            USBDevice.AnalogStream.TriggerLevel = triggerCursor.YPosition;
            if (device.USBDriver.SupportsFeature("ADCSampleRateSwitching"))
            {
            }
            // The Ch1 on/off switch and its label are shown only when the driver allows Ch1 to be
            // turned off.
            if (device.USBDriver.SupportsFeature("ScopeCh1Disable"))
            {
                label_enableCh1.Visible = true;
                switch_enableCh1.Visible = true;
            }
            // The fixed value 1 picks the first case, so the trace width starts at 1 and that menu
            // item is checked.
            switch (1)
            {
                case 1:
                    checkMenuItem_traceWidth1.Checked = true;
                    setTraceWidth(1);
                    break;
                case 2:
                    checkMenuItem_traceWidth2.Checked = true;
                    setTraceWidth(2);
                    break;
                case 4:
                    checkMenuItem_traceWidth4.Checked = true;
                    setTraceWidth(4);
                    break;
                case 8:
                    checkMenuItem_traceWidth8.Checked = true;
                    setTraceWidth(8);
                    break;
            }
            // Comparing two different fixed strings always takes the else branch, so Ch2 starts in
            // Interpolated mode.
            if ("Interpolated".Equals("Raw"))
            {
                checkMenuItem_ch2ModeRaw.Checked = true;
                checkMenuItem_ch2ModeInterpolated.Checked = false;
            }
            else
            {
                checkMenuItem_ch2ModeRaw.Checked = false;
                checkMenuItem_ch2ModeInterpolated.Checked = true;
            }
            // Math is available when Ch2 is interpolated or the device samples both channels at
            // once; otherwise it is forced off and locked.
            if (checkMenuItem_ch2ModeInterpolated.Checked || device.USBDriver.SupportsFeature("ScopeSimultaneousSampling"))
            {
                switch_enableMath.Enabled = true;
            }
            else
            {
                switch_enableMath.Value = false;
                switch_enableMath.Enabled = false;
            }
            // The fixed comparison is false, so the vectors handler runs with the Vectors menu
            // item as its sender.
            if ("Vectors".Equals("Points"))
            {
                checkMenuItem_drawVectorsPoints_Click(checkMenuItem_drawPoints, null);
            }
            else
            {
                checkMenuItem_drawVectorsPoints_Click(checkMenuItem_drawVectors, null);
            }
            // Four measurement slots, each tying a value label and a units label to its source and
            // type boxes; p moves up by one for each slot.
            measurement_panels = new measurementPanel[4];
            int p = 0;
            measurement_panels[p++] = new measurementPanel()
            {
                number = label24,
                units = label23,
                source = comboBox_measSource1,
                type = comboBox_measType1
            };
            measurement_panels[p++] = new measurementPanel()
            {
                number = label22,
                units = label21,
                source = comboBox_measSource2,
                type = comboBox_measType2
            };
            measurement_panels[p++] = new measurementPanel()
            {
                number = label20,
                units = label19,
                source = comboBox_measSource3,
                type = comboBox_measType3
            };
            measurement_panels[p++] = new measurementPanel()
            {
                number = label18,
                units = label2,
                source = comboBox_measSource4,
                type = comboBox_measType4
            };
            // Every slot starts on source index 0, and the slots take types 0, 1, 2 and 4, so the
            // four show different measurements.
            comboBox_measSource1.SelectedIndex = 0;
            comboBox_measType1.SelectedIndex = 0;
            comboBox_measSource2.SelectedIndex = 0;
            comboBox_measType2.SelectedIndex = 1;
            comboBox_measSource3.SelectedIndex = 0;
            comboBox_measType3.SelectedIndex = 2;
            comboBox_measSource4.SelectedIndex = 0;
            comboBox_measType4.SelectedIndex = 4;
            // Each channel row gets its own array, so stored measurements for one channel never
            // share storage with another's.
            for (int n = 0; n < channelMeasurementsStored.Length; ++n)
            {
                channelMeasurementsStored[n] = new channelMeasurements[channelMeasurementsNumToStore];
            }
            // Applies the volts-per-division chosen above to each Y axis.
            updateYAxis(yAxisCh1);
            updateYAxis(yAxisCh2);
            updateYAxis(yAxisMath);
            // Each tool window gets a check menu item whose Tag holds the window;
            // setToolWindowStates later matches menu items back to windows through this Tag. Only
            // active windows get a menu entry.
            foreach (ToolWindow toolWindowItem in dockManager1.ToolWindows)
            {
                Xceed.SmartUI.Controls.MenuBar.CheckMenuItem newMenu = new Xceed.SmartUI.Controls.MenuBar.CheckMenuItem(toolWindowItem.Text);
                newMenu.Tag = toolWindowItem;
                newMenu.Click += new Xceed.SmartUI.SmartItemClickEventHandler(menuTool_windowItem_Click);
                if (toolWindowItem.Active == true)
                    menuTool_windows.Items.Add(newMenu);
            }
            // By default the cursors and measurements windows are hidden and the other five float.
            string[] windows = { "channel1", "channel2", "mathChannel", "horizontal", "trigger", "cursors", "measurements" };
            Hashtable displayOptions = new Hashtable();
            foreach (string window in windows)
            {
                bool hide;
                if (window.Equals("cursors") || window.Equals("measurements"))
                    hide = true;
                else
                    hide = false;
                displayOptions.Add(window, hide);
            }
            setToolWindowStates(displayOptions);

            /* Colorize the plots by default (using the colors set in the designer) */
            changeColor_ch1(ch1Plot.LineColor);
            changeColor_ch2(ch2Plot.LineColor);
            changeColor_math(mathPlot.LineColor);
        }

        /// <summary>
        /// Hides or displays ToolWindows
        /// </summary>
        private void setToolWindowStates(Hashtable toolWindowSettings)
        {
            // Each of the seven keys must be present and hold a boolean, because a missing key
            // gives null and unboxing it throws. True hides the window and false makes it float.
            if ((Boolean) toolWindowSettings["channel1"])
                toolWindow_channel1.State = ToolWindowState.Hidden;
            else
                toolWindow_channel1.State = ToolWindowState.Floating;
            if ((Boolean)toolWindowSettings["channel2"])
                toolWindow_channel2.State = ToolWindowState.Hidden;
            else
                toolWindow_channel2.State = ToolWindowState.Floating;
            if ((Boolean)toolWindowSettings["mathChannel"])
                toolWindow_mathChannel.State = ToolWindowState.Hidden;
            else
                toolWindow_mathChannel.State = ToolWindowState.Floating;
            if ((Boolean)toolWindowSettings["horizontal"])
                toolWindow_horizontal.State = ToolWindowState.Hidden;
            else
                toolWindow_horizontal.State = ToolWindowState.Floating;
            if ((Boolean)toolWindowSettings["trigger"])
                toolWindow_trigger.State = ToolWindowState.Hidden;
            else
                toolWindow_trigger.State = ToolWindowState.Floating;
            if ((Boolean)toolWindowSettings["cursors"])
                toolWindow_cursors.State = ToolWindowState.Hidden;
            else
                toolWindow_cursors.State = ToolWindowState.Floating;
            if ((Boolean)toolWindowSettings["measurements"])
                toolWindow_measurements.State = ToolWindowState.Hidden;
            else
                toolWindow_measurements.State = ToolWindowState.Floating;

            // Syncs the menu after the states change: a menu item is checked exactly when its
            // window is floating. A window with no tagged menu item is skipped.
            foreach (ToolWindow toolWindow in dockManager1.ToolWindows)
            {
                foreach (Xceed.SmartUI.Controls.MenuBar.CheckMenuItem menuTool in menuTool_windows.Items)
                {
                    if (menuTool.Tag.Equals(toolWindow))
                    {
                        menuTool.Checked = toolWindow.State == ToolWindowState.Floating ? true : false;
                        break;
                    }
                }
            }
        }
        /// <summary>
        /// Returns the plugin given to the constructor.
        /// </summary>
        public global::PlugIn.IFeaturePlugin plugin
        {
            get { return host_plugin; }
        }

        /// <summary>
        /// Read from the device information on each call, not cached.
        /// </summary>
        public string SerialNumber
        {
            get { return device.SerialNumber; }
        }

        #region Settings

        /// <summary>
        /// Populates every settable user control from settings, and sets device to use the new settings.
        /// This function should never call methods in settings.cs, they are meant to be used elsewhere.
        /// This function body should be one long list of settings reads and calls to update the device.
        /// </summary>
        /// <param name="settings">The settings file to read.</param>
        public void readSettingsJSON(ISettingsFile settings)
        {
            /* Show or hide Tool Windows */
            string[] windows = { "channel1", "channel2", "mathChannel", "horizontal", "trigger", "cursors", "measurements" };
            // Each window's hidden flag is stored under its name plus "_Window", for example
            // "trigger_Window".
            Hashtable displayOptions = new Hashtable();
            foreach (string window in windows)
            {
                bool hide = settings.ReadBool(window + "_Window");
                displayOptions.Add(window, hide);
            }
            setToolWindowStates(displayOptions);

            /*  settings*/
            settings.ReadTextControl("TimeDiv", comboBox_timeDiv);
            // Time/div and horizontal mode are restored first, and each read is followed by its
            // handler so the device takes the value.
            comboBox_timeDiv_SelectedIndexChanged(comboBox_timeDiv, null);
            settings.ReadTextControl("HorizontalMode", comboBox_horizontalMode);
            comboBox_horizontalMode_SelectedIndexChanged(comboBox_horizontalMode, null);

            // for each channel, read the settings that could be enabled or disabled
            Switch[] channelSwitches = { switch_enableCh1, switch_enableCh2, switch_enableMath };
            foreach (Switch switchControl in channelSwitches)
            {
                // Builds the key from the control name: "switch_enableCh1" drops its first 8
                // characters to give "nableCh1", and the key becomes "EnableCh1".
                string name = "E" + switchControl.Name.Substring("switch_e".Length);
                bool enable = settings.ReadBool(name);
                if (enable) switchControl.Value = true;  // the other settings call OnValueChanged
                else if (switchControl == switch_enableCh1 && !device.USBDriver.SupportsFeature("ScopeCh1Disable")) switchControl.Value = true;
                else switchControl.Value = false;
                // The saved enabled state is read after the value, under the same key plus
                // ".Enabled".
                settings.ReadEnabledControl(name + ".Enabled", switchControl);
            }
            // disable math if channel 2 is not on
            if (!device.USBDriver.SupportsFeature("ScopeCh1Disable") && !switch_enableCh2.Value)
            {
                switch_enableMath.Value = false;
                switch_enableMath.Enabled = false;
            }

            ComboBox[] voltsDivBoxes = { comboBox_voltsDivCh1, comboBox_voltsDivCh2, comboBox_voltsDivMath };
            ComboBox[] couplingBoxes = { comboBox_couplingCh1, comboBox_couplingCh2 };
            ComboBox[] inputBoxes = { comboBox_inputCh1, comboBox_inputCh2 };
            string[] chStrings = { "Ch1", "Ch2", "Math" };
            // The three arrays line up by index with channelSwitches and chStrings, so index 1
            // always means Ch2's switch, its "Ch2" key suffix and its box.
            for (int i = 0; i < 3; ++i)
            {
                Switch chSwitch = channelSwitches[i];
                string ch = chStrings[i];
                ComboBox vdBox = voltsDivBoxes[i];
                settings.ReadTextControl("VoltsDiv" + ch, vdBox);
                // change units on graphs
                // label text box
                // asks the range, select range, update yaxis
                comboBox_voltsDiv_SelectionChangeCommitted(vdBox, null);
                settings.ReadEnabledControl("VoltsDiv" + ch + ".Enabled", vdBox);
                // Has to follow ReadEnabledControl; done earlier, the saved enabled state would
                // turn the box back on for a channel that is off.
                if (!chSwitch.Value)  // disable boxes assoc. w. disabled channels
                {
                    vdBox.Enabled = false;
                }
            }
            // Only Ch1 and Ch2 have coupling and input, so this loop runs twice.
            for (int i = 0; i < 2; ++i)
            {
                Switch chSwitch = channelSwitches[i];
                string ch = chStrings[i];
                ComboBox coupBox = couplingBoxes[i];
                ComboBox inBox = inputBoxes[i];
                // couple and then in b/c of coupling options depend on input
                settings.ReadTextControl("Coupling" + ch, coupBox);
                if (i == 0)
                    comboBox_couplingCh1_SelectionChangeCommitted(coupBox, null);
                else
                    comboBox_couplingCh2_SelectionChangeCommitted(coupBox, null);
                settings.ReadEnabledControl("Coupling" + ch + ".Enabled", coupBox);
                if (!chSwitch.Value)
                {
                    coupBox.Enabled = false;
                }
                settings.ReadTextControl("Input" + ch, inBox);
                // The input handlers are called with null sender whichever box changed, and each
                // one knows its own channel.
                if (i == 0)
                    comboBox_inputCh1_SelectionChangeCommitted(null, null);
                else
                    comboBox_inputCh2_SelectionChangeCommitted(null, null);
                // Coupling is applied a second time, now with the input box as sender, so coupling
                // options that depend on the input just restored are rechecked.
                if (i == 0)
                    comboBox_couplingCh1_SelectionChangeCommitted(inBox, null);
                else
                    comboBox_couplingCh2_SelectionChangeCommitted(inBox, null);
                settings.ReadEnabledControl("Input" + ch + ".Enabled", inBox);
                if (!chSwitch.Value)
                {
                    inBox.Enabled = false;
                }
            }
            // Math operation is restored after the channels, and its box is disabled when math is
            // off, even if the file marked it enabled.
            settings.ReadTextControl("OperationMath", comboBox_operationMath);
            comboBox_operationMath_SelectionChangeCommitted(comboBox_operationMath, null);
            settings.ReadEnabledControl("OperationMath.Enabled", comboBox_operationMath);
            if (!switch_enableMath.Value)
            {
                comboBox_operationMath.Enabled = false;
            }
            // Trigger mode, source, external pin and slope are each read and then applied through
            // their handlers, in that order.
            settings.ReadTextControl("TriggerMode", comboBox_triggerMode);
            comboBox_triggerMode_SelectionChangeCommitted(comboBox_triggerMode, null);
            settings.ReadTextControl("TriggerSource", comboBox_triggerSource);
            comboBox_triggerSource_SelectedIndexChanged(comboBox_triggerSource, null);
            settings.ReadTextControl("TriggerExternal", comboBox_triggerExternal);
            comboBox_triggerExternal_SelectedIndexChanged(comboBox_triggerExternal, null);
            settings.ReadTextControl("TriggerSlope", comboBox_triggerSlope);
            comboBox_triggerSlope_SelectionChangeCommitted(comboBox_triggerSlope, null);
            // Only the cursor is moved here; nothing in this method writes the level to the
            // stream.
            triggerCursor.YPosition = settings.ReadDouble("TriggerLevel");

            /* Zoom & Pan */
            string[] graphs = { "HorizontalOffset", "Ch1Offset", "Ch2Offset", "MathOffset" };
            Axis[] axes = { xAxis_plots, yAxisCh1, yAxisCh2, yAxisMath };
            // The key names and axes line up by index: the X axis uses "HorizontalOffsetMin" and
            // "HorizontalOffsetMax", and Ch1's Y axis uses "Ch1OffsetMin" and "Ch1OffsetMax".
            for (int i = 0; i < axes.Length; i++)
            {
                double min = settings.ReadDouble(graphs[i] + "Min");
                double max = settings.ReadDouble(graphs[i] + "Max");
                Range axisRange = new Range(min, max);
                axes[i].Range = axisRange;
            }

            /* Measurements */
            ComboBox[] measurementBoxes = {
                comboBox_measSource1,
                comboBox_measType1,
                comboBox_measSource2,
                comboBox_measType2,
                comboBox_measSource3,
                comboBox_measType3,
                comboBox_measSource4,
                comboBox_measType4,
            };
            foreach (ComboBox measBox in measurementBoxes)
            {
                // Builds the key from the control name: "comboBox_measSource1" loses its first 10
                // characters, leaving "easSource1", and the key becomes "MeasSource1".
                string name = "M" + measBox.Name.Substring("comboBox_m".Length);
                settings.ReadTextControl(name, measBox);
            }

            /* Cursors */
            checkBox_enableCursors.Checked = settings.ReadBool("EnableCursors");
            // Each cursor's key is its Tag followed by "X" or "Y".
            XYCursor[] cursors = { userCursorCh1_1, userCursorCh1_2, userCursorCh2_1, userCursorCh2_2, userCursorXY_1, userCursorXY_2 };
            foreach (XYCursor cursor in cursors)
            {
                cursor.XPosition = settings.ReadDouble(cursor.Tag + "X");
                cursor.YPosition = settings.ReadDouble(cursor.Tag + "Y");
            }

            // Graph options
            checkMenuItem_displayPointMarkers.Checked = settings.ReadBool("DisplayPointMarkers");
            // Only the values 1 through 128 in powers of two match a menu item; any other saved
            // number leaves averaging as it was.
            switch (settings.ReadInt("Averaging"))
            {
                case 1:
                    checkMenuItem_averaging_Click(checkMenuItem_averagingOff, null);
                    break;
                case 2:
                    checkMenuItem_averaging_Click(checkMenuItem_averaging2, null);
                    break;
                case 4:
                    checkMenuItem_averaging_Click(checkMenuItem_averaging4, null);
                    break;
                case 8:
                    checkMenuItem_averaging_Click(checkMenuItem_averaging8, null);
                    break;
                case 16:
                    checkMenuItem_averaging_Click(checkMenuItem_averaging16, null);
                    break;
                case 32:
                    checkMenuItem_averaging_Click(checkMenuItem_averaging32, null);
                    break;
                case 64:
                    checkMenuItem_averaging_Click(checkMenuItem_averaging64, null);
                    break;
                case 128:
                    checkMenuItem_averaging_Click(checkMenuItem_averaging128, null);
                    break;
            }
            // The width is stored as a float and truncated toward zero, so 2.7 selects width 2;
            // values other than 1, 2, 4 or 8 leave the width unchanged.
            switch ((int)settings.ReadFloat("TraceWidth"))
            {
                case 1:
                    checkMenuItem_traceWidth1_Click(null, null);
                    break;
                case 2:
                    checkMenuItem_traceWidth2_Click(null, null);
                    break;
                case 4:
                    checkMenuItem_traceWidth4_Click(null, null);
                    break;
                case 8:
                    checkMenuItem_traceWidth8_Click(null, null);
                    break;
            }
            string ch2Mode = settings.ReadString("Channel2Mode");
            // A saved mode other than Raw or Interpolated leaves both Ch2 menu checks as they
            // were.
            if (ch2Mode.Equals("Raw"))
            {
                checkMenuItem_ch2ModeRaw.Checked = true;
                checkMenuItem_ch2ModeInterpolated.Checked = false;
            }
            else if (ch2Mode.Equals("Interpolated"))
            {
                checkMenuItem_ch2ModeRaw.Checked = false;
                checkMenuItem_ch2ModeInterpolated.Checked = true;
            }
            // As with the Ch2 mode, an unrecognized draw mode leaves the current drawing style in
            // place.
            string traceDrawMode = settings.ReadString("TraceDrawMode");
            if (traceDrawMode.Equals("Vectors"))
            {
                checkMenuItem_drawVectorsPoints_Click(checkMenuItem_drawVectors, null);
            }
            else if (traceDrawMode.Equals("Points"))
            {
                checkMenuItem_drawVectorsPoints_Click(checkMenuItem_drawPoints, null);
            }
            // Colors are stored as 32-bit packed ARGB integers and rebuilt with Color.FromArgb.
            changeColor_ch1(Color.FromArgb(settings.ReadInt("ColorCh1")));
            changeColor_ch2(Color.FromArgb(settings.ReadInt("ColorCh2")));
            changeColor_math(Color.FromArgb(settings.ReadInt("ColorMath")));
        }
        #endregion
    }
}
