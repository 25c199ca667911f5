/*
 * Builds one control panel per function-generator channel of a board and keeps each channel's
 * frequency, phase, waveform, DC offset, peak-to-peak voltage and output sample rate in step with
 * the device. The constructor binds the designer controls as channel 0 and clones them into a
 * stacked panel for each further channel. It stores every control in parallel arrays indexed by
 * channel and puts the channel number in each control's Tag for the shared handlers. Handlers call
 * update methods that check a value, color its box red or white and write to the board. Timers
 * drive frequency sweeps and the fine slider.
 */
#region

using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using System.Runtime.InteropServices;

using PlugIn;

#endregion

namespace IOBoard_Feature_FunctionGenerator
{
    ///<summary>
    /// Contains all the function generation and user interface for an I/O Board
    ///</summary>
    public class FunctionGenerator : UserControl, FeatureControl
    {
        /// <summary>
        /// The opened board; its FunctionGenerators array sets the channel count, and every
        /// per-channel array below is sized from it.
        /// </summary>
        private IOBoardDevice USBDevice;
        /// <summary>
        /// Host used to open the device and, in readSettings, to fetch stored settings for it.
        /// </summary>
        private IOBoardHost host;
        /// <summary>
        /// Identifies the board to the host; SerialNumber reads from this rather than from the
        /// opened device.
        /// </summary>
        private DeviceInformation device;
        private IFeaturePlugin host_plugin;

        /// <summary>
        /// Pending slider frequency per channel, in Hz, written by the trackbar scroll handler and
        /// copied into the frequency box by updateFreqFromSlider.
        /// </summary>
        decimal[] newFreqs;
        /// <summary>
        /// One timer per channel with a 1 ms interval; it runs only while the fine-adjust slider is
        /// held, so the frequency box follows the slider during a drag.
        /// </summary>
        Timer[] newFreqTimers;
        /// <summary>
        /// Device limits read once in the constructor: offset must stay between the realistic
        /// minimum and maximum, peak-to-peak between zero and their difference, and frequency above
        /// zero and at most maximum_frequency, in volts and Hz.
        /// </summary>
        private double maximum_voltage_realistic;
        private double minimum_voltage_realistic;
        private double voltage_range_realistic;
        private double maximum_frequency;

        #region Panel Variables
        /// <summary>
        /// Parallel per-channel control arrays: element i of each belongs to channel i, element 0
        /// holds the designer-made controls and the rest are clones built in the constructor.
        /// </summary>
        private Panel[] panels;
        private NumericUpDown[] freqBoxes;
        private ComboBox[] freqUnitsCombos;
        private NumericUpDown[] phaseBoxes;
        private ComboBox[] waveformCombos;
        private CheckBox[] sweepEnableChecks;
        private NumericUpDown[] offsetBoxes;
        private NumericUpDown[] pkpkBoxes;
        private NumericUpDown[] sweepIterations;
        private NumericUpDown[] sweepFromBoxes;
        private ComboBox[] sweepFromUnits;
        private NumericUpDown[] sweepToBoxes;
        private ComboBox[] sweepToUnits;
        private NumericUpDown[] sweepInBoxes;
        private NumericUpDown[] sweepIntervalBoxes;
        /// <summary>
        /// Sweep timers, one per channel; each tick moves that channel's frequency one step through
        /// its sweep range.
        /// </summary>
        private Timer[] sweepTimers;
        private NumericUpDown[] fineMinimum;
        private NumericUpDown[] fineMaximum;
        private ComboBox[] fineMinimumUnits;
        private ComboBox[] fineMaximumUnits;
        private TrackBar[] fineTrackBar;
        private ComboBox[] sampleRates;
        private CheckBox[] sampleRatesLinked;
        #endregion

        #region Winform Component Variables
        private System.Windows.Forms.Panel panel_funcgen;
        private System.Windows.Forms.ComboBox comboBox_waveform;
        private System.Windows.Forms.Label label_waveform;
        private System.Windows.Forms.NumericUpDown numericUpDown_phase;
        private System.Windows.Forms.Label label_phase;
        private System.Windows.Forms.Button button_sweep;
        private System.Windows.Forms.ComboBox comboBox_freqUnits;
        private System.Windows.Forms.Label label_frequency;
        private System.Windows.Forms.Label label_ch;
        private System.Windows.Forms.Label label_gain;
        private System.Windows.Forms.Label label_offset;
        private System.Windows.Forms.Label label_offsetUnits;
        private System.Windows.Forms.Label label_gainUnits;
        private System.Windows.Forms.NumericUpDown numericUpDown_freq;
        private System.Windows.Forms.GroupBox groupBox_sweep;
        private System.Windows.Forms.NumericUpDown numericUpDown_interval;
        private System.Windows.Forms.Label label_interval;
        private System.Windows.Forms.NumericUpDown numericUpDown_in;
        private System.Windows.Forms.NumericUpDown numericUpDown_sweepTo;
        private System.Windows.Forms.NumericUpDown numericUpDown_sweepFrom;
        private System.Windows.Forms.CheckBox checkBox_sweepEnabled;
        private System.Windows.Forms.Label label_seconds;
        private System.Windows.Forms.Label label_in;
        private System.Windows.Forms.ComboBox comboBox_sweepToUnits;
        private System.Windows.Forms.Label label_to;
        private System.Windows.Forms.ComboBox comboBox_sweepFromUnits;
        private System.Windows.Forms.Label label_from;
        private System.Windows.Forms.GroupBox groupBox_fineAdj;
        private System.Windows.Forms.Label label_fineMinimum;
        private System.Windows.Forms.Label label_fineMaximum;
        private System.Windows.Forms.NumericUpDown numericUpDown_fineMinimum;
        private System.Windows.Forms.NumericUpDown numericUpDown_fineMaximum;
        private System.Windows.Forms.TrackBar trackBar_fineAdj;
        private System.Windows.Forms.ComboBox comboBox_fineMinUnits;
        private System.Windows.Forms.ComboBox comboBox_fineMaxUnits;
        private System.Windows.Forms.NumericUpDown numericUpDown_iterations;
        private System.Windows.Forms.Label label_iterations;
        private HelpProvider helpProvider1;
        private GroupBox groupBox_sampleRate;
        private ComboBox comboBox_sampleRates;
        private NumericUpDown numericUpDown_offset;
        private NumericUpDown numericUpDown_pkpk;
        private CheckBox checkBox_sampleRatesLinked;
        private Label label_truncation;
        #endregion

        /// <summary>
        /// Win32 call that maps a message name to a system-wide message number, used by WndProc to
        /// recognise device removal.
        /// </summary>
        [System.Runtime.InteropServices.DllImport("user32.dll", CharSet = System.Runtime.InteropServices.CharSet.Auto, SetLastError = true)]
        private static extern uint RegisterWindowMessage(string lpString);

        /// <summary>
        /// True until the constructor ends; updateFuncGen and the update methods return at once
        /// while it is set, so filling the controls does not write frequency, phase, offset or
        /// peak-to-peak to the board.
        /// </summary>
        private bool loading = true;

        /// <summary>
        /// Initializes a new instance of the <see cref="FunctionGenerator"/> class.
        /// </summary>
        /// <param name="feature">The object which loaded this form</param>
        /// <param name="devInfo">The Info object used to instance the USB device</param>
        /// <param name="ioHost">The object that this form will use to communicate with the device</param>
        public FunctionGenerator(IFeaturePlugin feature, DeviceInformation devInfo, IOBoardHost ioHost)
        {
            // The designer controls must exist before anything below binds them as channel 0 or
            // copies their layout.
            InitializeComponent();

            device = devInfo;
            host = ioHost;
            // The help file location comes from the plugin; the cloned group boxes' help handlers
            // open topics in it.
            helpProvider1.HelpNamespace = feature.Help.url;
            host_plugin = feature;

            // The host's open result is cast to IOBoardDevice; every later call on the board goes
            // through this object.
            USBDevice = (IOBoardDevice)host.OpenDevice(devInfo);
            if (USBDevice.AnalogOut != null)
            {
                // The rate list comes from analog-output channel 0 only and fills the designer
                // combo; the cloned combos copy this list rather than asking their own channels.
                foreach (String item in USBDevice.AnalogOut.Channels[0].AvailableSampleRates)
                {
                    comboBox_sampleRates.Items.Add(item);
                }
            }

            //Set up frequency slider timers for each channel
            newFreqs = new decimal[USBDevice.FunctionGenerators.Length];
            newFreqTimers = new Timer[USBDevice.FunctionGenerators.Length];
            // Every timer's Tick goes to the same handler, which finds the channel by looking the
            // timer up in newFreqTimers.
            for (int i = 0; i < USBDevice.FunctionGenerators.Length; i++)
            {
                newFreqTimers[i] = new Timer();
                newFreqTimers[i].Tick += new EventHandler(updateFreqFromSlider);
                newFreqTimers[i].Interval = 1;
            }

            //Create local variables for commonly used device parameters
            maximum_voltage_realistic = USBDevice.deviceParameter_double("AnalogOutputMaxRealistic");
            minimum_voltage_realistic = USBDevice.deviceParameter_double("AnalogOutputMinRealistic");
            // Example: a maximum of 5 V and a minimum of -5 V give a 10 V range, the ceiling
            // updatePkPk enforces for peak-to-peak.
            voltage_range_realistic = maximum_voltage_realistic - minimum_voltage_realistic;
            maximum_frequency = USBDevice.deviceParameter_double("FuncGenFreqMax");

            //Dynamically create items for each channel
            int size = USBDevice.FunctionGenerators.Length;
            panels = new Panel[size];
            freqBoxes = new NumericUpDown[size];
            freqUnitsCombos = new ComboBox[size];
            phaseBoxes = new NumericUpDown[size];
            waveformCombos = new ComboBox[size];
            sweepEnableChecks = new CheckBox[size];
            offsetBoxes = new NumericUpDown[size];
            pkpkBoxes = new NumericUpDown[size];
            sweepIterations = new NumericUpDown[size];
            sweepFromBoxes = new NumericUpDown[size];
            sweepFromUnits = new ComboBox[size];
            sweepToBoxes = new NumericUpDown[size];
            sweepToUnits = new ComboBox[size];
            sweepInBoxes = new NumericUpDown[size];
            sweepIntervalBoxes = new NumericUpDown[size];
            sweepTimers = new Timer[size];
            fineMinimum = new NumericUpDown[size];
            fineMaximum = new NumericUpDown[size];
            fineMinimumUnits = new ComboBox[size];
            fineMaximumUnits = new ComboBox[size];
            fineTrackBar = new TrackBar[size];
            sampleRates = new ComboBox[size];
            sampleRatesLinked = new CheckBox[size];


            //Create elements for the first panel
            panels[0] = panel_funcgen;
            // Channel 0 reuses the designer controls directly; their Tag is the string "0", which
            // Convert.ToInt16 and Convert.ToUInt16 turn into channel 0.
            freqBoxes[0] = numericUpDown_freq;
            freqUnitsCombos[0] = comboBox_freqUnits;
            phaseBoxes[0] = numericUpDown_phase;
            waveformCombos[0] = comboBox_waveform;
            sweepEnableChecks[0] = checkBox_sweepEnabled;
            offsetBoxes[0] = numericUpDown_offset;
            pkpkBoxes[0] = numericUpDown_pkpk;
            sweepFromBoxes[0] = numericUpDown_sweepFrom;
            sweepFromUnits[0] = comboBox_sweepFromUnits;
            sweepToBoxes[0] = numericUpDown_sweepTo;
            sweepToUnits[0] = comboBox_sweepToUnits;
            sweepInBoxes[0] = numericUpDown_in;
            sweepIntervalBoxes[0] = numericUpDown_interval;
            sweepIterations[0] = numericUpDown_iterations;
            fineMinimum[0] = numericUpDown_fineMinimum;
            fineMaximum[0] = numericUpDown_fineMaximum;
            fineMinimumUnits[0] = comboBox_fineMinUnits;
            fineMaximumUnits[0] = comboBox_fineMaxUnits;
            fineTrackBar[0] = trackBar_fineAdj;
            sampleRates[0] = comboBox_sampleRates;
            sampleRatesLinked[0] = checkBox_sampleRatesLinked;
            // Sweep timers are created without an interval; checkBox_sweepEnabled_CheckedChanged
            // sets it from the interval box before enabling the timer.
            Timer sweepTimer = new Timer();
            sweepTimer.Tick += new EventHandler(sweep_Tick);
            sweepTimers[0] = sweepTimer;
            // Because loading is still true, this returns without touching the board.
            updateFuncGen(0);
            // Index 0 in each unit combo is Hz; the frequency-unit handler fires here, but
            // updateFreq returns because loading is set.
            comboBox_freqUnits.SelectedIndex = 0;
            comboBox_sweepFromUnits.SelectedIndex = 0;
            comboBox_sweepToUnits.SelectedIndex = 0;
            // A waveform index the list does not contain marks the box red instead of failing.
            try
            {
                // The waveform handler has no loading check, so selecting the device's current
                // waveform here writes it straight back to channel 0 during construction.
                comboBox_waveform.SelectedIndex = (int)USBDevice.FunctionGenerators[0].Waveform;
            }
            catch (Exception)
            {
                comboBox_waveform.BackColor = Color.Red;
            }
            comboBox_fineMinUnits.SelectedIndex = 0;
            comboBox_fineMaxUnits.SelectedIndex = 0;
            // The sample-rate handler does not check loading either, so this selection already
            // writes the first listed rate to channel 0 and refreshes its truncation label.
            if (comboBox_sampleRates.Items.Count > 0) comboBox_sampleRates.SelectedIndex = 0;

            //Duplicate the original layout for each additional channel
            for (int index = 1; index < USBDevice.FunctionGenerators.Length; index++)
            {
                #region Create Panel
                Panel panel = new Panel();
                this.Controls.Add(panel);
                panel.Width = panel_funcgen.Width;
                panel.Height = panel_funcgen.Height;
                panel.Left = panel_funcgen.Left;
                // Panels stack by the collapsed designer height: with panel_funcgen at top 8 and
                // height 40, channel index 2 lands at 88. button_sweep_Click moves later panels
                // when one expands.
                panel.Top = panel_funcgen.Top + index * panel_funcgen.Height; ;
                panel.BorderStyle = panel_funcgen.BorderStyle;
                panels[index] = panel;
                #endregion

                #region Create and populate Sweep GroupBox
                GroupBox groupboxSweep = new GroupBox();
                groupboxSweep.Top = groupBox_sweep.Top;
                groupboxSweep.Left = groupBox_sweep.Left;
                groupboxSweep.Width = groupBox_sweep.Width;
                groupboxSweep.Height = groupBox_sweep.Height;
                groupboxSweep.Text = groupBox_sweep.Text;
                // Cloned group boxes get their own help handlers; the designer group boxes get
                // their help topic from helpProvider1 instead.
                groupboxSweep.HelpRequested += new HelpEventHandler(groupBoxSweep_HelpRequested);
                panel.Controls.Add(groupboxSweep);
                #endregion
                //Create and populate Fine Adjustment GroupBox
                GroupBox groupboxFineAdj = new GroupBox();
                groupboxFineAdj.Top = groupBox_fineAdj.Top;
                groupboxFineAdj.Left = groupBox_fineAdj.Left;
                groupboxFineAdj.Width = groupBox_fineAdj.Width;
                groupboxFineAdj.Height = groupBox_fineAdj.Height;
                groupboxFineAdj.Text = groupBox_fineAdj.Text;
                groupboxFineAdj.HelpRequested += new HelpEventHandler(groupBoxFineAdj_HelpRequested);
                panel.Controls.Add(groupboxFineAdj);
                // create and populate SampleRates Group
                GroupBox groupBoxSampleRate = new GroupBox();
                groupBoxSampleRate.Top = groupBox_sampleRate.Top;
                groupBoxSampleRate.Left = groupBox_sampleRate.Left;
                groupBoxSampleRate.Width = groupBox_sampleRate.Width;
                groupBoxSampleRate.Height = groupBox_sampleRate.Height;
                groupBoxSampleRate.Text = groupBox_sampleRate.Text;
                groupBoxSampleRate.HelpRequested += new HelpEventHandler(groupBoxSampleRate_HelpRequested);
                panel.Controls.Add(groupBoxSampleRate);
                //Create and populate Channel Label
                Label lblch = new Label();
                // The label is 1-based, so array index 1 shows as Ch 2.
                lblch.Text = "Ch " + (index + 1) + ":";
                lblch.Top = label_ch.Top;
                lblch.Left = label_ch.Left;
                lblch.Height = label_ch.Height;
                lblch.Width = label_ch.Width;
                lblch.Font = label_ch.Font;
                panel.Controls.Add(lblch);
                //Create and populate Frequency Label
                Label lbl_frequency = new Label();
                lbl_frequency.Text = label_frequency.Text;
                lbl_frequency.Top = label_frequency.Top;
                lbl_frequency.Left = label_frequency.Left;
                lbl_frequency.Height = label_frequency.Height;
                lbl_frequency.Width = label_frequency.Width;
                lbl_frequency.Font = label_frequency.Font;
                lbl_frequency.TextAlign = label_frequency.TextAlign;
                panel.Controls.Add(lbl_frequency);
                //Create and populate the Advanced Button
                Button btn_sweep = new Button();
                btn_sweep.Text = button_sweep.Text;
                btn_sweep.Top = button_sweep.Top;
                btn_sweep.Left = button_sweep.Left;
                btn_sweep.Height = button_sweep.Height;
                btn_sweep.Width = button_sweep.Width;
                // Tag carries the channel so the shared click handler can resize this panel and
                // shift only the panels below it.
                btn_sweep.Click += new EventHandler(button_sweep_Click);
                btn_sweep.Tag = index;
                btn_sweep.Enabled = button_sweep.Enabled;
                btn_sweep.Tag = index;
                panel.Controls.Add(btn_sweep);
                //Create and populate the Waveform Label
                Label lbl_waveform = new Label();
                lbl_waveform.Text = label_waveform.Text;
                lbl_waveform.Top = label_waveform.Top;
                lbl_waveform.Left = label_waveform.Left;
                lbl_waveform.Height = label_waveform.Height;
                lbl_waveform.Width = label_waveform.Width;
                lbl_waveform.Font = label_waveform.Font;
                lbl_waveform.TextAlign = label_waveform.TextAlign;
                panel.Controls.Add(lbl_waveform);
                lbl_waveform.BringToFront();
                //Create and populate the "To" Label
                Label lbl_to = new Label();
                lbl_to.Text = label_to.Text;
                lbl_to.Top = label_to.Top;
                lbl_to.Left = label_to.Left;
                lbl_to.Height = label_to.Height;
                lbl_to.Width = label_to.Width;
                lbl_to.Font = label_to.Font;
                lbl_to.TextAlign = label_to.TextAlign;
                groupboxSweep.Controls.Add(lbl_to);
                //Create and populate the "In" Label
                Label lbl_in = new Label();
                lbl_in.Text = label_in.Text;
                lbl_in.Top = label_in.Top;
                lbl_in.Left = label_in.Left;
                lbl_in.Height = label_in.Height;
                lbl_in.Width = label_in.Width;
                lbl_in.Font = label_in.Font;
                lbl_in.TextAlign = label_in.TextAlign;
                groupboxSweep.Controls.Add(lbl_in);
                //Create and populate the "Iterations" Label
                Label lbl_itter = new Label();
                lbl_itter.Text = label_iterations.Text;
                lbl_itter.Top = label_iterations.Top;
                lbl_itter.Left = label_iterations.Left;
                lbl_itter.Height = label_iterations.Height;
                lbl_itter.Width = label_iterations.Width;
                lbl_itter.Font = label_iterations.Font;
                lbl_itter.TextAlign = label_iterations.TextAlign;
                groupboxSweep.Controls.Add(lbl_itter);

                //Create and populate the Iterations Number box
                NumericUpDown iterations = new NumericUpDown();
                iterations.Top = numericUpDown_iterations.Top;
                iterations.Left = numericUpDown_iterations.Left;
                iterations.Height = numericUpDown_iterations.Height;
                iterations.Width = numericUpDown_iterations.Width;
                iterations.Font = numericUpDown_iterations.Font;
                iterations.TextAlign = numericUpDown_iterations.TextAlign;
                iterations.Tag = index;
                iterations.DecimalPlaces = numericUpDown_iterations.DecimalPlaces;
                iterations.Maximum = numericUpDown_iterations.Maximum;
                iterations.Minimum = numericUpDown_iterations.Minimum;
                iterations.Value = numericUpDown_iterations.Value;
                iterations.ThousandsSeparator = numericUpDown_iterations.ThousandsSeparator;
                iterations.Increment = numericUpDown_iterations.Increment;
                groupboxSweep.Controls.Add(iterations);
                sweepIterations[index] = iterations;

                //Create and populate the Interval Number box
                NumericUpDown interval = new NumericUpDown();
                interval.Top = numericUpDown_interval.Top;
                interval.Left = numericUpDown_interval.Left;
                interval.Height = numericUpDown_interval.Height;
                interval.Width = numericUpDown_interval.Width;
                interval.Font = numericUpDown_interval.Font;
                interval.TextAlign = numericUpDown_interval.TextAlign;
                interval.Tag = index;
                interval.DecimalPlaces = numericUpDown_interval.DecimalPlaces;
                interval.Maximum = numericUpDown_interval.Maximum;
                interval.Minimum = numericUpDown_interval.Minimum;
                interval.Value = numericUpDown_interval.Value;
                interval.ThousandsSeparator = numericUpDown_interval.ThousandsSeparator;
                interval.Increment = numericUpDown_interval.Increment;
                groupboxSweep.Controls.Add(interval);
                sweepIntervalBoxes[index] = interval;
                //Create and populate the Interval label
                Label lbl_interval = new Label();
                lbl_interval.Text = label_interval.Text;
                lbl_interval.Top = label_interval.Top;
                lbl_interval.Left = label_interval.Left;
                lbl_interval.Height = label_interval.Height;
                lbl_interval.Width = label_interval.Width;
                lbl_interval.Font = label_interval.Font;
                lbl_interval.TextAlign = label_interval.TextAlign;
                groupboxSweep.Controls.Add(lbl_interval);
                //Create and populate the Seconds Label
                Label lbl_seconds = new Label();
                lbl_seconds.Text = label_seconds.Text;
                lbl_seconds.Top = label_seconds.Top;
                lbl_seconds.Left = label_seconds.Left;
                lbl_seconds.Height = label_seconds.Height;
                lbl_seconds.Width = label_seconds.Width;
                lbl_seconds.Font = label_seconds.Font;
                lbl_seconds.TextAlign = label_seconds.TextAlign;
                groupboxSweep.Controls.Add(lbl_seconds);
                //Create and populate the Frequency textbox
                NumericUpDown freq = new NumericUpDown();
                // cloneNumericUpDown copies layout and limits but not Value, Tag or handlers, so
                // each clone sets those itself.
                cloneNumericUpDown(freq, numericUpDown_freq);
                freq.Tag = index;
                freq.ValueChanged += new EventHandler(numericUpDown_freq_ValueChanged);
                panel.Controls.Add(freq);
                freqBoxes[index] = freq;
                //Create and populate the Phase textbox
                NumericUpDown phase = new NumericUpDown();
                cloneNumericUpDown(phase, numericUpDown_phase);
                phase.Tag = index;
                phase.ValueChanged += new EventHandler(numericUpDown_phase_ValueChanged);
                panel.Controls.Add(phase);
                phaseBoxes[index] = phase;
                //Create and populate the Phase label
                Label lbl_phase = new Label();
                lbl_phase.Text = label_phase.Text;
                lbl_phase.Top = label_phase.Top;
                lbl_phase.Left = label_phase.Left;
                lbl_phase.Height = label_phase.Height;
                lbl_phase.Width = label_phase.Width;
                lbl_phase.Font = label_phase.Font;
                lbl_phase.TextAlign = label_phase.TextAlign;
                panel.Controls.Add(lbl_phase);
                //Create and populate the Sweep From number box
                NumericUpDown sweepfrom = new NumericUpDown();
                cloneNumericUpDown(sweepfrom, numericUpDown_sweepFrom);
                sweepfrom.Tag = index;
                sweepfrom.ValueChanged += new EventHandler(sweep_ValueChanged);
                groupboxSweep.Controls.Add(sweepfrom);
                sweepFromBoxes[index] = sweepfrom;
                //Create and populate the Sweep To number box
                NumericUpDown sweepto = new NumericUpDown();
                cloneNumericUpDown(sweepto, numericUpDown_sweepTo);
                sweepto.Tag = index;
                sweepto.ValueChanged += new EventHandler(sweep_ValueChanged);
                groupboxSweep.Controls.Add(sweepto);
                sweepToBoxes[index] = sweepto;
                //Create and populate the Sweep In number box
                NumericUpDown sweepin = new NumericUpDown();
                cloneNumericUpDown(sweepin, numericUpDown_in);
                sweepin.Tag = index;
                // The sweep time value is copied by hand because the clone helper leaves Value at
                // its default.
                sweepin.Value = numericUpDown_in.Value;
                groupboxSweep.Controls.Add(sweepin);
                sweepInBoxes[index] = sweepin;
                //Create and populate the Sweep Timer
                sweepTimer = new Timer();
                sweepTimer.Tick += new EventHandler(sweep_Tick);
                sweepTimers[index] = sweepTimer;
                //Create and populate the Frequency Units combo box
                ComboBox freqUnits = new ComboBox();
                for (int i2 = 0; i2 < comboBox_freqUnits.Items.Count; i2++)
                {
                    freqUnits.Items.Add(comboBox_freqUnits.Items[i2]);
                }
                freqUnits.Top = comboBox_freqUnits.Top;
                freqUnits.Left = comboBox_freqUnits.Left;
                freqUnits.Height = comboBox_freqUnits.Height;
                freqUnits.Width = comboBox_freqUnits.Width;
                freqUnits.Tag = index;
                // The selection is copied before the handler is attached, so this assignment does
                // not call updateFreq.
                freqUnits.SelectedIndex = comboBox_freqUnits.SelectedIndex;
                freqUnits.DropDownStyle = comboBox_freqUnits.DropDownStyle;
                freqUnits.SelectedIndexChanged += new EventHandler(comboBox_freqUnits_SelectedIndexChanged);
                panel.Controls.Add(freqUnits);
                freqUnitsCombos[index] = freqUnits;
                //Create and populate the Sweep From Units combo box
                ComboBox sweepfromUnits = new ComboBox();
                for (int i2 = 0; i2 < comboBox_sweepFromUnits.Items.Count; i2++)
                {
                    sweepfromUnits.Items.Add(comboBox_sweepFromUnits.Items[i2]);
                }
                sweepfromUnits.Top = comboBox_sweepFromUnits.Top;
                sweepfromUnits.Left = comboBox_sweepFromUnits.Left;
                sweepfromUnits.Height = comboBox_sweepFromUnits.Height;
                sweepfromUnits.Width = comboBox_sweepFromUnits.Width;
                sweepfromUnits.Tag = index;
                sweepfromUnits.SelectedIndex = comboBox_sweepFromUnits.SelectedIndex;
                sweepfromUnits.DropDownStyle = comboBox_sweepFromUnits.DropDownStyle;
                sweepfromUnits.SelectedValueChanged += new EventHandler(sweep_ValueChanged);
                groupboxSweep.Controls.Add(sweepfromUnits);
                sweepFromUnits[index] = sweepfromUnits;
                //Create and populate the Sweep To Units combo box
                ComboBox sweeptoUnits = new ComboBox();
                for (int i2 = 0; i2 < comboBox_sweepToUnits.Items.Count; i2++)
                {
                    sweeptoUnits.Items.Add(comboBox_sweepToUnits.Items[i2]);
                }
                sweeptoUnits.Top = comboBox_sweepToUnits.Top;
                sweeptoUnits.Left = comboBox_sweepToUnits.Left;
                sweeptoUnits.Height = comboBox_sweepToUnits.Height;
                sweeptoUnits.Width = comboBox_sweepToUnits.Width;
                sweeptoUnits.Tag = index;
                sweeptoUnits.SelectedIndex = comboBox_sweepToUnits.SelectedIndex;
                sweeptoUnits.DropDownStyle = comboBox_sweepToUnits.DropDownStyle;
                sweeptoUnits.SelectedValueChanged += new EventHandler(sweep_ValueChanged);
                groupboxSweep.Controls.Add(sweeptoUnits);
                sweepToUnits[index] = sweeptoUnits;
                //Create and populate the Waveform combo box
                ComboBox waveform = new ComboBox();
                for (int i2 = 0; i2 < comboBox_waveform.Items.Count; i2++)
                {
                    waveform.Items.Add(comboBox_waveform.Items[i2]);
                }
                waveform.Top = comboBox_waveform.Top;
                waveform.Left = comboBox_waveform.Left;
                waveform.Height = comboBox_waveform.Height;
                waveform.Width = comboBox_waveform.Width;
                waveform.Tag = index;
                // As with the units combo, the index is copied before the waveform handler is
                // wired, so no waveform is written here.
                waveform.SelectedIndex = comboBox_waveform.SelectedIndex;
                waveform.DropDownStyle = comboBox_waveform.DropDownStyle;
                waveform.SelectedIndexChanged += new EventHandler(comboBox_waveform_SelectedIndexChanged);
                panel.Controls.Add(waveform);
                waveformCombos[index] = waveform;
                waveform.BringToFront();
                //Create and populate the Enable Sweep checkbox
                CheckBox sweepEnable = new CheckBox();
                sweepEnable.Text = checkBox_sweepEnabled.Text;
                sweepEnable.Top = checkBox_sweepEnabled.Top;
                sweepEnable.Left = checkBox_sweepEnabled.Left;
                sweepEnable.Height = checkBox_sweepEnabled.Height;
                sweepEnable.Width = checkBox_sweepEnabled.Width;
                sweepEnable.Font = checkBox_sweepEnabled.Font;
                sweepEnable.TextAlign = checkBox_sweepEnabled.TextAlign;
                sweepEnable.Tag = index;
                sweepEnable.CheckedChanged += new EventHandler(checkBox_sweepEnabled_CheckedChanged);
                groupboxSweep.Controls.Add(sweepEnable);
                sweepEnableChecks[index] = sweepEnable;
                //Create and populate the Offset label
                Label lbl_offset = new Label();
                lbl_offset.Text = label_offset.Text;
                lbl_offset.Top = label_offset.Top;
                lbl_offset.Left = label_offset.Left;
                lbl_offset.Height = label_offset.Height;
                lbl_offset.Width = label_offset.Width;
                lbl_offset.Font = label_offset.Font;
                lbl_offset.TextAlign = label_offset.TextAlign;
                panel.Controls.Add(lbl_offset);
                //Create and populate the Offset number box
                NumericUpDown offset = new NumericUpDown();
                cloneNumericUpDown(offset, numericUpDown_offset);
                offset.Tag = index;
                offset.ValueChanged += new EventHandler(numericUpDown_offset_ValueChanged);
                panel.Controls.Add(offset);
                offsetBoxes[index] = offset;
                //Create and populate the Offset Units label
                Label lbl_offsetUnits = new Label();
                lbl_offsetUnits.Text = label_offsetUnits.Text;
                lbl_offsetUnits.Top = label_offsetUnits.Top;
                lbl_offsetUnits.Left = label_offsetUnits.Left;
                lbl_offsetUnits.Height = label_offsetUnits.Height;
                lbl_offsetUnits.Width = label_offsetUnits.Width;
                lbl_offsetUnits.Font = label_offsetUnits.Font;
                lbl_offsetUnits.TextAlign = label_offsetUnits.TextAlign;
                panel.Controls.Add(lbl_offsetUnits);
                //Create and populate the Gain Label
                Label lbl_gain = new Label();
                lbl_gain.Text = label_gain.Text;
                lbl_gain.Top = label_gain.Top;
                lbl_gain.Left = label_gain.Left;
                lbl_gain.Height = label_gain.Height;
                lbl_gain.Width = label_gain.Width;
                lbl_gain.Font = label_gain.Font;
                lbl_gain.TextAlign = label_gain.TextAlign;
                panel.Controls.Add(lbl_gain);
                //Create and populate the Gain number box
                NumericUpDown pkpk = new NumericUpDown();
                cloneNumericUpDown(pkpk, numericUpDown_pkpk);
                // Sets the box value from the device's current peak-to-peak value. Setting Text
                // alone left Value at 0 under Mono (after the cloned limits the box takes the next
                // text for its own formatting and never parses it), so restoring the same text
                // sent 0 V to the board and showed the box red.
                pkpk.Value = (decimal)USBDevice.FunctionGenerators[index].PkPk;
                pkpk.Tag = index;
                pkpk.ValueChanged += new EventHandler(numericUpDown_pkpk_ValueChanged);
                panel.Controls.Add(pkpk);
                pkpkBoxes[index] = pkpk;
                //Create and populate the Gain Units label
                Label lbl_gainUnits = new Label();
                lbl_gainUnits.Text = label_gainUnits.Text;
                lbl_gainUnits.Top = label_gainUnits.Top;
                lbl_gainUnits.Left = label_gainUnits.Left;
                lbl_gainUnits.Height = label_gainUnits.Height;
                lbl_gainUnits.Width = label_gainUnits.Width;
                lbl_gainUnits.Font = label_gainUnits.Font;
                lbl_gainUnits.TextAlign = label_gainUnits.TextAlign;
                panel.Controls.Add(lbl_gainUnits);
                // Create and populate the Truncation label
                Label lbl_truncation = new Label();
                lbl_truncation.Text = label_truncation.Text;
                lbl_truncation.Top = label_truncation.Top;
                lbl_truncation.Left = label_truncation.Left;
                lbl_truncation.Height = label_truncation.Height;
                lbl_truncation.Width = label_truncation.Width;
                lbl_truncation.Font = label_truncation.Font;
                lbl_truncation.TextAlign = label_truncation.TextAlign;
                lbl_truncation.ForeColor = label_truncation.ForeColor;
                // Copying Name is needed: updateTruncationLabel finds the label in each panel by
                // the key label_truncation.
                lbl_truncation.Name = label_truncation.Name;
                panel.Controls.Add(lbl_truncation);
                //Create and populate the Sweep From label
                Label lblfrom = new Label();
                lblfrom.Text = label_from.Text;
                lblfrom.Top = label_from.Top;
                lblfrom.Left = label_from.Left;
                lblfrom.Height = label_from.Height;
                lblfrom.Width = label_from.Width;
                lblfrom.Font = label_from.Font;
                lblfrom.TextAlign = label_from.TextAlign;
                groupboxSweep.Controls.Add(lblfrom);
                //Create and populate the Fine Minimum Label 
                Label lblfinemin = new Label();
                lblfinemin.Text = label_fineMinimum.Text;
                lblfinemin.Top = label_fineMinimum.Top;
                lblfinemin.Left = label_fineMinimum.Left;
                lblfinemin.Height = label_fineMinimum.Height;
                lblfinemin.Width = label_fineMinimum.Width;
                lblfinemin.Font = label_fineMinimum.Font;
                lblfinemin.TextAlign = label_fineMinimum.TextAlign;
                groupboxFineAdj.Controls.Add(lblfinemin);
                //Create and populate the Fine Maximum Label
                Label lblfinemax = new Label();
                lblfinemax.Text = label_fineMaximum.Text;
                lblfinemax.Top = label_fineMaximum.Top;
                lblfinemax.Left = label_fineMaximum.Left;
                lblfinemax.Height = label_fineMaximum.Height;
                lblfinemax.Width = label_fineMaximum.Width;
                lblfinemax.Font = label_fineMaximum.Font;
                lblfinemax.TextAlign = label_fineMaximum.TextAlign;
                groupboxFineAdj.Controls.Add(lblfinemax);
                //Create and populate the Fine Minimum numeric box
                NumericUpDown finemin = new NumericUpDown();
                finemin.Top = numericUpDown_fineMinimum.Top;
                finemin.Left = numericUpDown_fineMinimum.Left;
                finemin.Height = numericUpDown_fineMinimum.Height;
                finemin.Width = numericUpDown_fineMinimum.Width;
                finemin.Font = numericUpDown_fineMinimum.Font;
                finemin.TextAlign = numericUpDown_fineMinimum.TextAlign;
                finemin.Tag = index;
                finemin.DecimalPlaces = numericUpDown_fineMinimum.DecimalPlaces;
                finemin.Maximum = numericUpDown_fineMinimum.Maximum;
                finemin.ThousandsSeparator = numericUpDown_fineMinimum.ThousandsSeparator;
                finemin.Increment = numericUpDown_fineMinimum.Increment;
                // Both fine boxes and both fine unit combos feed fine_ValueChanged, which keeps
                // the range wide enough and resizes this channel's trackbar.
                finemin.ValueChanged += new EventHandler(fine_ValueChanged);
                groupboxFineAdj.Controls.Add(finemin);
                fineMinimum[index] = finemin;
                //Create and populate the Fine Maximum numeric box
                NumericUpDown finemax = new NumericUpDown();
                finemax.Top = numericUpDown_fineMaximum.Top;
                finemax.Left = numericUpDown_fineMaximum.Left;
                finemax.Height = numericUpDown_fineMaximum.Height;
                finemax.Width = numericUpDown_fineMaximum.Width;
                finemax.Font = numericUpDown_fineMaximum.Font;
                finemax.TextAlign = numericUpDown_fineMaximum.TextAlign;
                finemax.Tag = index;
                finemax.DecimalPlaces = numericUpDown_fineMaximum.DecimalPlaces;
                finemax.Maximum = numericUpDown_fineMaximum.Maximum;
                finemax.ThousandsSeparator = numericUpDown_fineMaximum.ThousandsSeparator;
                finemax.Increment = numericUpDown_fineMaximum.Increment;
                finemax.ValueChanged += new EventHandler(fine_ValueChanged);
                groupboxFineAdj.Controls.Add(finemax);
                fineMaximum[index] = finemax;
                //Create and populate the fineMinimumUnits combo box
                ComboBox finemin_units = new ComboBox();
                for (int i2 = 0; i2 < comboBox_fineMinUnits.Items.Count; i2++)
                {
                    finemin_units.Items.Add(comboBox_fineMinUnits.Items[i2]);
                }
                finemin_units.Top = comboBox_fineMinUnits.Top;
                finemin_units.Left = comboBox_fineMinUnits.Left;
                finemin_units.Height = comboBox_fineMinUnits.Height;
                finemin_units.Width = comboBox_fineMinUnits.Width;
                finemin_units.Tag = index;
                finemin_units.SelectedIndex = comboBox_fineMinUnits.SelectedIndex;
                finemin_units.DropDownStyle = comboBox_fineMinUnits.DropDownStyle;
                finemin_units.SelectedValueChanged += new EventHandler(fine_ValueChanged);
                groupboxFineAdj.Controls.Add(finemin_units);
                fineMinimumUnits[index] = finemin_units;
                //Create and populate the fineMaximumUnits combo box
                ComboBox finemax_units = new ComboBox();
                for (int i2 = 0; i2 < comboBox_fineMaxUnits.Items.Count; i2++)
                {
                    finemax_units.Items.Add(comboBox_fineMaxUnits.Items[i2]);
                }
                finemax_units.Top = comboBox_fineMaxUnits.Top;
                finemax_units.Left = comboBox_fineMaxUnits.Left;
                finemax_units.Height = comboBox_fineMaxUnits.Height;
                finemax_units.Width = comboBox_fineMaxUnits.Width;
                finemax_units.Tag = index;
                finemax_units.SelectedIndex = comboBox_fineMaxUnits.SelectedIndex;
                finemax_units.DropDownStyle = comboBox_fineMaxUnits.DropDownStyle;
                finemax_units.SelectedValueChanged += new EventHandler(fine_ValueChanged);
                groupboxFineAdj.Controls.Add(finemax_units);
                fineMaximumUnits[index] = finemax_units;
                //Create and populate the trackbar
                TrackBar trackbar = new TrackBar();
                trackbar.Location = trackBar_fineAdj.Location;
                trackbar.Size = trackBar_fineAdj.Size;
                trackbar.Minimum = trackBar_fineAdj.Minimum;
                trackbar.Maximum = trackBar_fineAdj.Maximum;
                trackbar.TickStyle = trackBar_fineAdj.TickStyle;
                trackbar.TickFrequency = trackBar_fineAdj.TickFrequency;
                trackbar.Tag = index;
                // Scroll only records the pending frequency; MouseDown starts this channel's
                // slider timer and MouseUp stops it and applies the last value.
                trackbar.Scroll += new EventHandler(trackBar_fineAdj_Scroll);
                trackbar.MouseDown += new MouseEventHandler(trackBar_findAdj_MouseDown);
                trackbar.MouseUp += new MouseEventHandler(trackBar_findAdj_MouseUp);
                groupboxFineAdj.Controls.Add(trackbar);
                fineTrackBar[index] = trackbar;
                //Create and populate the Sample Rate ComboBox
                ComboBox comboBox_sampleRates0 = new ComboBox();
                for (int i2 = 0; i2 < comboBox_sampleRates.Items.Count; i2++)
                {
                    comboBox_sampleRates0.Items.Add(comboBox_sampleRates.Items[i2]);
                }
                comboBox_sampleRates0.Top = comboBox_sampleRates.Top;
                comboBox_sampleRates0.Left = comboBox_sampleRates.Left;
                comboBox_sampleRates0.Height = comboBox_sampleRates.Height;
                comboBox_sampleRates0.Width = comboBox_sampleRates.Width;
                comboBox_sampleRates0.Tag = index;
                comboBox_sampleRates0.DropDownStyle = comboBox_sampleRates.DropDownStyle;
                // Clones use SelectedValueChanged while the designer combo uses
                // SelectedIndexChanged; both reach the same handler.
                comboBox_sampleRates0.SelectedValueChanged += new EventHandler(comboBox_sampleRates_SelectedIndexChanged);
                groupBoxSampleRate.Controls.Add(comboBox_sampleRates0);
                sampleRates[index] = comboBox_sampleRates0;
                // Selected only after the combo is stored in sampleRates and the truncation label
                // is in the panel, since the handler this fires reads both and writes the rate to
                // this channel.
                comboBox_sampleRates0.SelectedIndex = comboBox_sampleRates.SelectedIndex;

                // Create and populate the linked Sample Rates CheckBox
                CheckBox checkbox_sampleRatesLinked = new CheckBox();
                checkbox_sampleRatesLinked.Top = checkBox_sampleRatesLinked.Top;
                checkbox_sampleRatesLinked.Left = checkBox_sampleRatesLinked.Left;
                checkbox_sampleRatesLinked.Height = checkBox_sampleRatesLinked.Height;
                checkbox_sampleRatesLinked.Width = checkBox_sampleRatesLinked.Width;
                checkbox_sampleRatesLinked.Tag = index;
                checkbox_sampleRatesLinked.Text = checkBox_sampleRatesLinked.Text;
                // Checking any channel's link box sets every other one to match through this
                // shared handler.
                checkbox_sampleRatesLinked.CheckedChanged += new EventHandler(checkBox_sampleRatesLinked_CheckedChanged);
                groupBoxSampleRate.Controls.Add(checkbox_sampleRatesLinked);
                sampleRatesLinked[index] = checkbox_sampleRatesLinked;

                //Redraw Updated Parameters
                updateFuncGen(index);
                // Frequencies above 999 Hz are shown in kHz rounded to three decimals: 1500 Hz
                // shows as 1.5 kHz, while 999.5 Hz stays 999.5 Hz.
                if (USBDevice.FunctionGenerators[index].Frequency > 999)
                {
                    freq.Value = Convert.ToDecimal(Math.Round(USBDevice.FunctionGenerators[index].Frequency / 1000, 3));
                    freqUnits.SelectedIndex = 1; //assuming freq.value will only be >999 if its kHz
                }
                else
                {
                    freq.Value = Convert.ToDecimal(Math.Round(USBDevice.FunctionGenerators[index].Frequency, 3));
                    freqUnits.SelectedIndex = 0; //assuming freq.value will only be <1000 if its Hz
                }
                // Phase is shown rounded to whole degrees even though the box allows one decimal.
                phase.Value = (decimal)Math.Round(USBDevice.FunctionGenerators[index].Phase, 0);
                try
                {
                    // An index outside the three listed waveforms throws, and the box is marked
                    // red instead.
                    waveform.SelectedIndex = (int)USBDevice.FunctionGenerators[index].Waveform;
                }
                catch (Exception)
                {
                    waveform.BackColor = Color.Red;
                }
            }
            // Channel 0's boxes are filled last, using the same Hz or kHz choice as the clones.
            if (USBDevice.FunctionGenerators[0].Frequency > 999)
            {
                numericUpDown_freq.Value = Convert.ToDecimal(Math.Round(USBDevice.FunctionGenerators[0].Frequency / 1000, 3));
                comboBox_freqUnits.SelectedIndex = 1; //assuming freq.value will only be >999 if its kHz
            }
            else
            {
                numericUpDown_freq.Value = Convert.ToDecimal(Math.Round(USBDevice.FunctionGenerators[0].Frequency, 3));
                comboBox_freqUnits.SelectedIndex = 0; //assuming freq.value will only be <1000 if its Hz
            }
            numericUpDown_phase.Value = (decimal)Math.Round(USBDevice.FunctionGenerators[0].Phase, 0);
            numericUpDown_pkpk.Text = USBDevice.FunctionGenerators[0].PkPk.ToString("0.000");
            try
            {
                comboBox_waveform.SelectedIndex = (int)USBDevice.FunctionGenerators[0].Waveform;
            }
            catch (Exception)
            {
                comboBox_waveform.BackColor = Color.Red;
            }
            // From here on, control changes write straight to the board.
            loading = false;
        }

        /// <summary>
        /// Clone all the properties of a NumericUpDown
        /// </summary>
        /// <param name="target">The destination NumericUpDown</param>
        /// <param name="source">The source NumericUpDown</param>
        private void cloneNumericUpDown(NumericUpDown target, NumericUpDown source)
        {
            // Value, Tag and event handlers are left to the caller; only layout, font, alignment
            // and numeric limits are copied.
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

        #region public feature controls
        /// <summary>
        /// Gets the plugin object.
        /// </summary>
        /// <value>The plugin object.</value>
        public IFeaturePlugin plugin
        {
            get 
            { 
                return host_plugin; 
            }
        }

        /// <summary>
        /// Gets the serial number of the U12 I/O Board associated with this form.
        /// </summary>
        /// <value>Serial Number</value>
        public string SerialNumber
        {
            get
            {
                // Comes from the DeviceInformation given at construction, not from the opened
                // device.
                return device.SerialNumber;
            }
        }

        /// <summary>
        /// Loads the device settings from a settings object
        /// </summary>
        /// <param name="settings"></param>
        public void readSettingsJSON( ISettingsFile settings )
        {
            // Reads one section per array item into channel i. Items past the board's channels
            // are ignored.
            settings.BeginReadArray("FunctionGenerators");
            int i = 0;
            while (settings.HasMoreArrayItems() && i < USBDevice.FunctionGenerators.Length)
	        {
                settings.BeginReadSection();
                // The frequency value is set before its units, so its ValueChanged handler runs
                // updateFreq with the old units first; the explicit updateFreq after both are read
                // sends the combined value.
                freqBoxes[i].Value = settings.ReadDecimal("Frequency");
                settings.ReadTextControl("Units",freqUnitsCombos[i]);
                updateFreq(i);
                phaseBoxes[i].Value = settings.ReadDecimal("Phase");
                updatePhase(i);
                // No update call follows the waveform read; the board only gets it if the read
                // changes the combo's selection and so fires its handler.
                settings.ReadTextControl("Waveform",waveformCombos[i]);
                settings.ReadTextControl("Offset",offsetBoxes[i]);
                updateOffset(i);
                settings.ReadTextControl("PkPk",pkpkBoxes[i]);
                updatePkPk(i);
                settings.ReadTextControl("SampleRate",sampleRates[i]);
                sampleRatesLinked[i].Checked = settings.ReadBool("SampleRatesLinked");
                // Fine limits are read before the slider position because each fine change
                // recomputes the trackbar Maximum that the position must fit within.
                fineMinimum[i].Value = settings.ReadDecimal("FineMinimum");
                settings.ReadTextControl("FineMinimumUnits",fineMinimumUnits[i]);
                fineMaximum[i].Value = settings.ReadDecimal("FineMaximum");
                settings.ReadTextControl("FineMaximumUnits",fineMaximumUnits[i]);
                fineTrackBar[i].Value = settings.ReadInt("FinePosition");
                settings.BeginReadSection("sweep");
                sweepIterations[i].Value = settings.ReadDecimal("iterations");
                sweepFromBoxes[i].Value = settings.ReadDecimal("from");
                settings.ReadTextControl("fromUnits",sweepFromUnits[i]);
                sweepToBoxes[i].Value = settings.ReadDecimal("to");
                settings.ReadTextControl("toUnits",sweepToUnits[i]);
                sweepInBoxes[i].Value = settings.ReadDecimal("time");
                sweepIntervalBoxes[i].Value = settings.ReadDecimal("interval");
                // Enabled is read last so the sweep range, time and interval are already in place
                // when its handler checks the range and starts the timer.
                sweepEnableChecks[i].Checked = settings.ReadBool("enabled");
                settings.EndReadSection(); // end reading sweep
                settings.EndReadSection(); // end reading a function generator
                i++;
            }
            settings.EndReadArray();
        }

        /// <summary>
        /// Saves the device settings to a settings object
        /// </summary>
        /// <param name="settings"></param>
        public void saveSettingsJSON( ISettingsFile settings )
        {
            // Writes one section per channel with the keys readSettingsJSON reads; number boxes
            // are saved by Value, while offset, peak-to-peak and all combos are saved by their
            // Text.
            settings.WriteBeginArray("FunctionGenerators");
            for (int i = 0; i < USBDevice.FunctionGenerators.Length; i++)
            {
                settings.WriteBeginSection();
                settings.WriteValue("Frequency", freqBoxes[i].Value);
                settings.WriteValue("Units", freqUnitsCombos[i].Text);
                
                settings.WriteValue("Phase", phaseBoxes[i].Value);
                
                settings.WriteValue("Waveform", waveformCombos[i].Text);
                
                settings.WriteValue("Offset", offsetBoxes[i].Text);
                
                settings.WriteValue("PkPk", pkpkBoxes[i].Text);
                
                settings.WriteValue("SampleRate", sampleRates[i].Text);
                settings.WriteValue("SampleRatesLinked", sampleRatesLinked[i].Checked);
                settings.WriteValue("FineMinimum", fineMinimum[i].Value);
                settings.WriteValue("FineMinimumUnits", fineMinimumUnits[i].Text);
                settings.WriteValue("FineMaximum", fineMaximum[i].Value);
                settings.WriteValue("FineMaximumUnits", fineMaximumUnits[i].Text);
                settings.WriteValue("FinePosition", fineTrackBar[i].Value);
                settings.WriteBeginSection("sweep");
                settings.WriteValue("enabled", sweepEnableChecks[i].Checked);
                settings.WriteValue("iterations", sweepIterations[i].Value);
                settings.WriteValue("from", sweepFromBoxes[i].Value);
                settings.WriteValue("fromUnits", sweepFromUnits[i].Text);
                settings.WriteValue("to", sweepToBoxes[i].Value);
                settings.WriteValue("toUnits", sweepToUnits[i].Text);
                settings.WriteValue("time", sweepInBoxes[i].Value);
                settings.WriteValue("interval", sweepIntervalBoxes[i].Value);
                settings.WriteEndSection(); // end writing sweep
                settings.WriteEndSection(); // end writing a function generator
            }
            settings.WriteEndArray();
        }

        /// <summary>
        /// Read the settings data from the host program and set the feature controls. 
        /// </summary>
        public void readSettings()
        {
            // Parallel tables: c[i] holds one control per channel and s[i] is its base key, so the
            // key Frequency2 fills freqBoxes[1].
            Control[][] c = { freqBoxes, freqUnitsCombos, phaseBoxes, waveformCombos, offsetBoxes, pkpkBoxes, sampleRates };
            String[] s = { "Frequency", "Units", "Phase", "Waveform", "Offset", "PkPk", "SampleRate" };

            for (int i = 0; i < c.Length; i++)
            {
                Control[] controlArr = c[i];
                String settingName = s[i];

                for (int j = 0; j < controlArr.Length; j++)
                {
                    // Keys are 1-based: channel index j uses suffix j + 1. Only the first returned
                    // string is used, and a null or empty result leaves the control's text
                    // unchanged.
                    String[] tempstr = host.SettingsFileSettings(device, "FunctionGenerator", settingName + (j + 1).ToString());
                    if (tempstr != null && tempstr.Length > 0)
                    {
                        controlArr[j].Text = tempstr[0];
                    }

                    // A matching .Enabled key turns the control on or off for true or false in any
                    // letter case; other text leaves it as it is, and a missing key enables it.
                    tempstr = host.SettingsFileSettings(device, "FunctionGenerator", settingName + (j + 1).ToString() + ".Enabled");
                    if (tempstr != null && tempstr.Length > 0)
                    {
                        if (tempstr[0].ToLower().Equals("true"))
                        {
                            controlArr[j].Enabled = true;
                        }
                        else if (tempstr[0].ToLower().Equals("false"))
                        {
                            controlArr[j].Enabled = false;
                        }
                    }
                    else
                    {
                        controlArr[j].Enabled = true;
                    }
                }
            }

            // Each channel is then pushed to the board explicitly; the waveform goes through its
            // change handler with the combo as sender, so the Tag gives the channel.
            for (int i = 0; i < USBDevice.FunctionGenerators.Length; i++)
            {
                updateFreq(i);
                updatePhase(i);
                comboBox_waveform_SelectedIndexChanged(waveformCombos[i], null);
                updateOffset(i);
                updatePkPk(i);
            }
        }

        /// <summary>
        /// Save the current settings out to the host program. This function returns a 
        /// string which describes the settings which it wants to save. These values are set by  
        /// setSettings if this form is opened in a future session.  
        /// </summary>
        /// <returns> A string to be saved by the host </returns>
        public String saveSettings()
        {
            // Builds lines such as Frequency1=2.5 and Units1=kHz, each ending in CR LF, one block
            // per channel, with the same keys readSettings looks up.
            string settings = "";
            for (int i = 0; i < USBDevice.FunctionGenerators.Length; i++)
            {
                settings += "Frequency" + (i + 1).ToString() + "=" + freqBoxes[i].Value.ToString() + "\r\n";
                settings += "Units" + (i + 1).ToString() + "=" + freqUnitsCombos[i].Text + "\r\n";
                settings += "Phase" + (i + 1).ToString() + "=" + phaseBoxes[i].Value.ToString() + "\r\n";
                settings += "Waveform" + (i + 1).ToString() + "=" + waveformCombos[i].Text + "\r\n";
                settings += "Offset" + (i + 1).ToString() + "=" + offsetBoxes[i].Text + "\r\n";
                settings += "PkPk" + (i + 1).ToString() + "=" + pkpkBoxes[i].Text + "\r\n";
                settings += "SampleRate" + (i + 1).ToString() + "=" + sampleRates[i].Text + "\r\n";
            }
            return settings;
        }

        /// <summary>
        /// Gets the Control object for this user interface.
        /// </summary>
        /// <value>The Control object.</value>
        public Control Control
        {
            get {
                // The control the host places on screen is this user control itself.
                return this;
            }
        }

        #endregion

        #region Internal Functions
        /// <summary>
        /// Do any clean up when this object is being disposed by its parent.
        /// </summary>
        /// <param name="disposing"></param>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                // Clearing each sweep check runs its handler, which stops that channel's sweep
                // timer.
                foreach (CheckBox check in sweepEnableChecks) if (check.Checked) check.Checked = false;
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// This method is required by the Windows Forms Designer.
        /// Do not modify
        /// </summary>
        private void InitializeComponent()
        {
            panel_funcgen = new Panel();
            numericUpDown_pkpk = new NumericUpDown();
            label_truncation = new Label();
            numericUpDown_offset = new NumericUpDown();
            groupBox_fineAdj = new GroupBox();
            trackBar_fineAdj = new TrackBar();
            label_fineMaximum = new Label();
            comboBox_fineMaxUnits = new ComboBox();
            numericUpDown_fineMaximum = new NumericUpDown();
            numericUpDown_fineMinimum = new NumericUpDown();
            comboBox_fineMinUnits = new ComboBox();
            label_fineMinimum = new Label();
            groupBox_sweep = new GroupBox();
            label_iterations = new Label();
            numericUpDown_iterations = new NumericUpDown();
            numericUpDown_interval = new NumericUpDown();
            label_interval = new Label();
            numericUpDown_in = new NumericUpDown();
            numericUpDown_sweepTo = new NumericUpDown();
            numericUpDown_sweepFrom = new NumericUpDown();
            checkBox_sweepEnabled = new CheckBox();
            label_seconds = new Label();
            label_in = new Label();
            comboBox_sweepToUnits = new ComboBox();
            label_to = new Label();
            comboBox_sweepFromUnits = new ComboBox();
            label_from = new Label();
            groupBox_sampleRate = new GroupBox();
            checkBox_sampleRatesLinked = new CheckBox();
            comboBox_sampleRates = new ComboBox();
            numericUpDown_freq = new NumericUpDown();
            label_gainUnits = new Label();
            label_gain = new Label();
            label_offsetUnits = new Label();
            label_offset = new Label();
            comboBox_waveform = new ComboBox();
            label_waveform = new Label();
            numericUpDown_phase = new NumericUpDown();
            label_phase = new Label();
            button_sweep = new Button();
            comboBox_freqUnits = new ComboBox();
            label_frequency = new Label();
            label_ch = new Label();
            helpProvider1 = new HelpProvider();
            panel_funcgen.SuspendLayout();
            ((ISupportInitialize)(numericUpDown_pkpk)).BeginInit();
            ((ISupportInitialize)(numericUpDown_offset)).BeginInit();
            groupBox_fineAdj.SuspendLayout();
            ((ISupportInitialize)(trackBar_fineAdj)).BeginInit();
            ((ISupportInitialize)(numericUpDown_fineMaximum)).BeginInit();
            ((ISupportInitialize)(numericUpDown_fineMinimum)).BeginInit();
            groupBox_sweep.SuspendLayout();
            ((ISupportInitialize)(numericUpDown_iterations)).BeginInit();
            ((ISupportInitialize)(numericUpDown_interval)).BeginInit();
            ((ISupportInitialize)(numericUpDown_in)).BeginInit();
            ((ISupportInitialize)(numericUpDown_sweepTo)).BeginInit();
            ((ISupportInitialize)(numericUpDown_sweepFrom)).BeginInit();
            groupBox_sampleRate.SuspendLayout();
            ((ISupportInitialize)(numericUpDown_freq)).BeginInit();
            ((ISupportInitialize)(numericUpDown_phase)).BeginInit();
            SuspendLayout();
            // 
            // panel_funcgen
            // 
            panel_funcgen.Controls.Add(numericUpDown_pkpk);
            panel_funcgen.Controls.Add(label_truncation);
            panel_funcgen.Controls.Add(numericUpDown_offset);
            panel_funcgen.Controls.Add(groupBox_fineAdj);
            panel_funcgen.Controls.Add(groupBox_sweep);
            panel_funcgen.Controls.Add(groupBox_sampleRate);
            panel_funcgen.Controls.Add(numericUpDown_freq);
            panel_funcgen.Controls.Add(label_gainUnits);
            panel_funcgen.Controls.Add(label_gain);
            panel_funcgen.Controls.Add(label_offsetUnits);
            panel_funcgen.Controls.Add(label_offset);
            panel_funcgen.Controls.Add(comboBox_waveform);
            panel_funcgen.Controls.Add(label_waveform);
            panel_funcgen.Controls.Add(numericUpDown_phase);
            panel_funcgen.Controls.Add(label_phase);
            panel_funcgen.Controls.Add(button_sweep);
            panel_funcgen.Controls.Add(comboBox_freqUnits);
            panel_funcgen.Controls.Add(label_frequency);
            panel_funcgen.Controls.Add(label_ch);
            helpProvider1.SetHelpKeyword(panel_funcgen, "functiongenerator.htm");
            helpProvider1.SetHelpNavigator(panel_funcgen, HelpNavigator.Topic);
            panel_funcgen.Location = new System.Drawing.Point(8, 8);
            panel_funcgen.Name = "panel_funcgen";
            helpProvider1.SetShowHelp(panel_funcgen, true);
            panel_funcgen.Size = new System.Drawing.Size(920, 40);
            panel_funcgen.TabIndex = 1;
            // 
            // numericUpDown_pkpk
            // 
            numericUpDown_pkpk.DecimalPlaces = 2;
            numericUpDown_pkpk.Location = new System.Drawing.Point(632, 16);
            numericUpDown_pkpk.Maximum = new decimal(new int[] {
            10,
            0,
            0,
            0});
            numericUpDown_pkpk.Name = "numericUpDown_pkpk";
            numericUpDown_pkpk.Size = new System.Drawing.Size(48, 20);
            numericUpDown_pkpk.TabIndex = 3;
            numericUpDown_pkpk.Tag = "0";
            numericUpDown_pkpk.TextAlign = HorizontalAlignment.Right;
            numericUpDown_pkpk.ValueChanged += new EventHandler(numericUpDown_pkpk_ValueChanged);
            // 
            // label_truncation
            // 
            label_truncation.Anchor = ((AnchorStyles)(((AnchorStyles.Top | AnchorStyles.Left)
            | AnchorStyles.Right)));
            label_truncation.ForeColor = Color.Red;
            label_truncation.Location = new System.Drawing.Point(694, 16);
            label_truncation.Name = "label_truncation";
            label_truncation.Size = new System.Drawing.Size(96, 16);
            label_truncation.TabIndex = 36;
            label_truncation.TextAlign = ContentAlignment.BottomCenter;
            // 
            // numericUpDown_offset
            // 
            numericUpDown_offset.DecimalPlaces = 2;
            numericUpDown_offset.Increment = new decimal(new int[] {
            1,
            0,
            0,
            65536});
            numericUpDown_offset.Location = new System.Drawing.Point(522, 16);
            numericUpDown_offset.Maximum = new decimal(new int[] {
            10,
            0,
            0,
            0});
            numericUpDown_offset.Minimum = new decimal(new int[] {
            10,
            0,
            0,
            -2147483648});
            numericUpDown_offset.Name = "numericUpDown_offset";
            numericUpDown_offset.Size = new System.Drawing.Size(48, 20);
            numericUpDown_offset.TabIndex = 2;
            numericUpDown_offset.Tag = "0";
            numericUpDown_offset.TextAlign = HorizontalAlignment.Right;
            numericUpDown_offset.ValueChanged += new EventHandler(numericUpDown_offset_ValueChanged);
            // 
            // groupBox_fineAdj
            // 
            groupBox_fineAdj.Controls.Add(trackBar_fineAdj);
            groupBox_fineAdj.Controls.Add(label_fineMaximum);
            groupBox_fineAdj.Controls.Add(comboBox_fineMaxUnits);
            groupBox_fineAdj.Controls.Add(numericUpDown_fineMaximum);
            groupBox_fineAdj.Controls.Add(numericUpDown_fineMinimum);
            groupBox_fineAdj.Controls.Add(comboBox_fineMinUnits);
            groupBox_fineAdj.Controls.Add(label_fineMinimum);
            helpProvider1.SetHelpKeyword(groupBox_fineAdj, "funcgenadvancedoptions.htm");
            helpProvider1.SetHelpNavigator(groupBox_fineAdj, HelpNavigator.Topic);
            groupBox_fineAdj.Location = new System.Drawing.Point(0, 47);
            groupBox_fineAdj.Name = "groupBox_fineAdj";
            helpProvider1.SetShowHelp(groupBox_fineAdj, true);
            groupBox_fineAdj.Size = new System.Drawing.Size(712, 64);
            groupBox_fineAdj.TabIndex = 35;
            groupBox_fineAdj.TabStop = false;
            groupBox_fineAdj.Text = "Fine Adjustment";
            // 
            // trackBar_fineAdj
            // 
            trackBar_fineAdj.Location = new System.Drawing.Point(208, 12);
            trackBar_fineAdj.Name = "trackBar_fineAdj";
            trackBar_fineAdj.Size = new System.Drawing.Size(296, 45);
            trackBar_fineAdj.TabIndex = 47;
            trackBar_fineAdj.Tag = "0";
            trackBar_fineAdj.TickStyle = TickStyle.Both;
            trackBar_fineAdj.Scroll += new EventHandler(trackBar_fineAdj_Scroll);
            trackBar_fineAdj.MouseDown += new MouseEventHandler(trackBar_findAdj_MouseDown);
            trackBar_fineAdj.MouseUp += new MouseEventHandler(trackBar_findAdj_MouseUp);
            // 
            // label_fineMaximum
            // 
            label_fineMaximum.Location = new System.Drawing.Point(504, 24);
            label_fineMaximum.Name = "label_fineMaximum";
            label_fineMaximum.Size = new System.Drawing.Size(56, 16);
            label_fineMaximum.TabIndex = 46;
            label_fineMaximum.Text = "Maximum:";
            label_fineMaximum.TextAlign = ContentAlignment.BottomRight;
            // 
            // comboBox_fineMaxUnits
            // 
            comboBox_fineMaxUnits.DropDownStyle = ComboBoxStyle.DropDownList;
            comboBox_fineMaxUnits.Items.AddRange(new object[] {
            "Hz",
            "kHz"});
            comboBox_fineMaxUnits.Location = new System.Drawing.Point(640, 24);
            comboBox_fineMaxUnits.Name = "comboBox_fineMaxUnits";
            comboBox_fineMaxUnits.Size = new System.Drawing.Size(56, 21);
            comboBox_fineMaxUnits.TabIndex = 44;
            comboBox_fineMaxUnits.Tag = "0";
            comboBox_fineMaxUnits.SelectedValueChanged += new EventHandler(fine_ValueChanged);
            // 
            // numericUpDown_fineMaximum
            // 
            numericUpDown_fineMaximum.DecimalPlaces = 4;
            numericUpDown_fineMaximum.Increment = new decimal(new int[] {
            1,
            0,
            0,
            65536});
            numericUpDown_fineMaximum.Location = new System.Drawing.Point(560, 24);
            numericUpDown_fineMaximum.Maximum = new decimal(new int[] {
            1000000,
            0,
            0,
            0});
            numericUpDown_fineMaximum.Name = "numericUpDown_fineMaximum";
            numericUpDown_fineMaximum.Size = new System.Drawing.Size(80, 20);
            numericUpDown_fineMaximum.TabIndex = 45;
            numericUpDown_fineMaximum.Tag = "0";
            numericUpDown_fineMaximum.TextAlign = HorizontalAlignment.Right;
            numericUpDown_fineMaximum.ThousandsSeparator = true;
            numericUpDown_fineMaximum.ValueChanged += new EventHandler(fine_ValueChanged);
            // 
            // numericUpDown_fineMinimum
            // 
            numericUpDown_fineMinimum.DecimalPlaces = 4;
            numericUpDown_fineMinimum.Increment = new decimal(new int[] {
            1,
            0,
            0,
            65536});
            numericUpDown_fineMinimum.Location = new System.Drawing.Point(64, 24);
            numericUpDown_fineMinimum.Maximum = new decimal(new int[] {
            1000000,
            0,
            0,
            0});
            numericUpDown_fineMinimum.Name = "numericUpDown_fineMinimum";
            numericUpDown_fineMinimum.Size = new System.Drawing.Size(80, 20);
            numericUpDown_fineMinimum.TabIndex = 43;
            numericUpDown_fineMinimum.Tag = "0";
            numericUpDown_fineMinimum.TextAlign = HorizontalAlignment.Right;
            numericUpDown_fineMinimum.ThousandsSeparator = true;
            numericUpDown_fineMinimum.ValueChanged += new EventHandler(fine_ValueChanged);
            // 
            // comboBox_fineMinUnits
            // 
            comboBox_fineMinUnits.DropDownStyle = ComboBoxStyle.DropDownList;
            comboBox_fineMinUnits.Items.AddRange(new object[] {
            "Hz",
            "kHz"});
            comboBox_fineMinUnits.Location = new System.Drawing.Point(144, 24);
            comboBox_fineMinUnits.Name = "comboBox_fineMinUnits";
            comboBox_fineMinUnits.Size = new System.Drawing.Size(56, 21);
            comboBox_fineMinUnits.TabIndex = 42;
            comboBox_fineMinUnits.Tag = "0";
            comboBox_fineMinUnits.SelectedValueChanged += new EventHandler(fine_ValueChanged);
            // 
            // label_fineMinimum
            // 
            label_fineMinimum.Location = new System.Drawing.Point(8, 24);
            label_fineMinimum.Name = "label_fineMinimum";
            label_fineMinimum.Size = new System.Drawing.Size(56, 16);
            label_fineMinimum.TabIndex = 0;
            label_fineMinimum.Text = "Minimum:";
            label_fineMinimum.TextAlign = ContentAlignment.BottomRight;
            // 
            // groupBox_sweep
            // 
            groupBox_sweep.Controls.Add(label_iterations);
            groupBox_sweep.Controls.Add(numericUpDown_iterations);
            groupBox_sweep.Controls.Add(numericUpDown_interval);
            groupBox_sweep.Controls.Add(label_interval);
            groupBox_sweep.Controls.Add(numericUpDown_in);
            groupBox_sweep.Controls.Add(numericUpDown_sweepTo);
            groupBox_sweep.Controls.Add(numericUpDown_sweepFrom);
            groupBox_sweep.Controls.Add(checkBox_sweepEnabled);
            groupBox_sweep.Controls.Add(label_seconds);
            groupBox_sweep.Controls.Add(label_in);
            groupBox_sweep.Controls.Add(comboBox_sweepToUnits);
            groupBox_sweep.Controls.Add(label_to);
            groupBox_sweep.Controls.Add(comboBox_sweepFromUnits);
            groupBox_sweep.Controls.Add(label_from);
            helpProvider1.SetHelpKeyword(groupBox_sweep, "funcgenadvancedoptions.htm");
            helpProvider1.SetHelpNavigator(groupBox_sweep, HelpNavigator.Topic);
            groupBox_sweep.Location = new System.Drawing.Point(0, 118);
            groupBox_sweep.Name = "groupBox_sweep";
            helpProvider1.SetShowHelp(groupBox_sweep, true);
            groupBox_sweep.Size = new System.Drawing.Size(712, 56);
            groupBox_sweep.TabIndex = 34;
            groupBox_sweep.TabStop = false;
            groupBox_sweep.Text = "Sweep";
            // 
            // label_iterations
            // 
            label_iterations.Location = new System.Drawing.Point(16, 32);
            label_iterations.Name = "label_iterations";
            label_iterations.Size = new System.Drawing.Size(56, 16);
            label_iterations.TabIndex = 48;
            label_iterations.Text = "Iterations:";
            label_iterations.TextAlign = ContentAlignment.BottomRight;
            // 
            // numericUpDown_iterations
            // 
            numericUpDown_iterations.Location = new System.Drawing.Point(72, 32);
            numericUpDown_iterations.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            numericUpDown_iterations.Name = "numericUpDown_iterations";
            numericUpDown_iterations.Size = new System.Drawing.Size(40, 20);
            numericUpDown_iterations.TabIndex = 47;
            numericUpDown_iterations.Tag = "0";
            numericUpDown_iterations.Value = new decimal(new int[] {
            1,
            0,
            0,
            0});
            // 
            // numericUpDown_interval
            // 
            numericUpDown_interval.Location = new System.Drawing.Point(632, 24);
            numericUpDown_interval.Maximum = new decimal(new int[] {
            1000,
            0,
            0,
            0});
            numericUpDown_interval.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            numericUpDown_interval.Name = "numericUpDown_interval";
            numericUpDown_interval.Size = new System.Drawing.Size(48, 20);
            numericUpDown_interval.TabIndex = 45;
            numericUpDown_interval.Tag = "0";
            numericUpDown_interval.TextAlign = HorizontalAlignment.Right;
            numericUpDown_interval.Value = new decimal(new int[] {
            100,
            0,
            0,
            0});
            // 
            // label_interval
            // 
            label_interval.Location = new System.Drawing.Point(592, 24);
            label_interval.Name = "label_interval";
            label_interval.Size = new System.Drawing.Size(112, 16);
            label_interval.TabIndex = 44;
            label_interval.Text = "Interval:                 ms";
            label_interval.TextAlign = ContentAlignment.BottomLeft;
            // 
            // numericUpDown_in
            // 
            numericUpDown_in.DecimalPlaces = 2;
            numericUpDown_in.Location = new System.Drawing.Point(520, 24);
            numericUpDown_in.Maximum = new decimal(new int[] {
            900,
            0,
            0,
            0});
            numericUpDown_in.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            numericUpDown_in.Name = "numericUpDown_in";
            numericUpDown_in.Size = new System.Drawing.Size(56, 20);
            numericUpDown_in.TabIndex = 43;
            numericUpDown_in.Tag = "0";
            numericUpDown_in.TextAlign = HorizontalAlignment.Right;
            numericUpDown_in.Value = new decimal(new int[] {
            1,
            0,
            0,
            0});
            // 
            // numericUpDown_sweepTo
            // 
            numericUpDown_sweepTo.DecimalPlaces = 4;
            numericUpDown_sweepTo.Increment = new decimal(new int[] {
            1,
            0,
            0,
            65536});
            numericUpDown_sweepTo.Location = new System.Drawing.Point(304, 24);
            numericUpDown_sweepTo.Maximum = new decimal(new int[] {
            1000,
            0,
            0,
            0});
            numericUpDown_sweepTo.Name = "numericUpDown_sweepTo";
            numericUpDown_sweepTo.Size = new System.Drawing.Size(80, 20);
            numericUpDown_sweepTo.TabIndex = 42;
            numericUpDown_sweepTo.Tag = "0";
            numericUpDown_sweepTo.TextAlign = HorizontalAlignment.Right;
            numericUpDown_sweepTo.ThousandsSeparator = true;
            numericUpDown_sweepTo.ValueChanged += new EventHandler(sweep_ValueChanged);
            // 
            // numericUpDown_sweepFrom
            // 
            numericUpDown_sweepFrom.DecimalPlaces = 4;
            numericUpDown_sweepFrom.Increment = new decimal(new int[] {
            1,
            0,
            0,
            65536});
            numericUpDown_sweepFrom.Location = new System.Drawing.Point(144, 24);
            numericUpDown_sweepFrom.Maximum = new decimal(new int[] {
            1000,
            0,
            0,
            0});
            numericUpDown_sweepFrom.Name = "numericUpDown_sweepFrom";
            numericUpDown_sweepFrom.Size = new System.Drawing.Size(80, 20);
            numericUpDown_sweepFrom.TabIndex = 41;
            numericUpDown_sweepFrom.Tag = "0";
            numericUpDown_sweepFrom.TextAlign = HorizontalAlignment.Right;
            numericUpDown_sweepFrom.ThousandsSeparator = true;
            numericUpDown_sweepFrom.ValueChanged += new EventHandler(sweep_ValueChanged);
            // 
            // checkBox_sweepEnabled
            // 
            checkBox_sweepEnabled.Location = new System.Drawing.Point(16, 16);
            checkBox_sweepEnabled.Name = "checkBox_sweepEnabled";
            checkBox_sweepEnabled.Size = new System.Drawing.Size(96, 16);
            checkBox_sweepEnabled.TabIndex = 40;
            checkBox_sweepEnabled.Tag = "0";
            checkBox_sweepEnabled.Text = "Enable Sweep";
            checkBox_sweepEnabled.TextAlign = ContentAlignment.BottomLeft;
            checkBox_sweepEnabled.CheckedChanged += new EventHandler(checkBox_sweepEnabled_CheckedChanged);
            // 
            // label_seconds
            // 
            label_seconds.Location = new System.Drawing.Point(576, 24);
            label_seconds.Name = "label_seconds";
            label_seconds.Size = new System.Drawing.Size(24, 16);
            label_seconds.TabIndex = 39;
            label_seconds.Text = "S";
            label_seconds.TextAlign = ContentAlignment.BottomLeft;
            // 
            // label_in
            // 
            label_in.Location = new System.Drawing.Point(448, 24);
            label_in.Name = "label_in";
            label_in.Size = new System.Drawing.Size(72, 16);
            label_in.TabIndex = 38;
            label_in.Text = "Sweep Time:";
            label_in.TextAlign = ContentAlignment.BottomRight;
            // 
            // comboBox_sweepToUnits
            // 
            comboBox_sweepToUnits.DropDownStyle = ComboBoxStyle.DropDownList;
            comboBox_sweepToUnits.Items.AddRange(new object[] {
            "Hz",
            "kHz"});
            comboBox_sweepToUnits.Location = new System.Drawing.Point(384, 24);
            comboBox_sweepToUnits.Name = "comboBox_sweepToUnits";
            comboBox_sweepToUnits.Size = new System.Drawing.Size(60, 21);
            comboBox_sweepToUnits.TabIndex = 37;
            comboBox_sweepToUnits.Tag = "0";
            comboBox_sweepToUnits.SelectedIndexChanged += new EventHandler(sweep_ValueChanged);
            // 
            // label_to
            // 
            label_to.Location = new System.Drawing.Point(280, 24);
            label_to.Name = "label_to";
            label_to.Size = new System.Drawing.Size(24, 16);
            label_to.TabIndex = 36;
            label_to.Text = "To:";
            label_to.TextAlign = ContentAlignment.BottomRight;
            // 
            // comboBox_sweepFromUnits
            // 
            comboBox_sweepFromUnits.DropDownStyle = ComboBoxStyle.DropDownList;
            comboBox_sweepFromUnits.Items.AddRange(new object[] {
            "Hz",
            "kHz"});
            comboBox_sweepFromUnits.Location = new System.Drawing.Point(224, 24);
            comboBox_sweepFromUnits.Name = "comboBox_sweepFromUnits";
            comboBox_sweepFromUnits.Size = new System.Drawing.Size(56, 21);
            comboBox_sweepFromUnits.TabIndex = 35;
            comboBox_sweepFromUnits.Tag = "0";
            comboBox_sweepFromUnits.SelectedIndexChanged += new EventHandler(sweep_ValueChanged);
            // 
            // label_from
            // 
            label_from.Location = new System.Drawing.Point(104, 24);
            label_from.Name = "label_from";
            label_from.Size = new System.Drawing.Size(40, 16);
            label_from.TabIndex = 34;
            label_from.Text = "From:";
            label_from.TextAlign = ContentAlignment.BottomRight;
            // 
            // groupBox_sampleRate
            // 
            groupBox_sampleRate.Controls.Add(checkBox_sampleRatesLinked);
            groupBox_sampleRate.Controls.Add(comboBox_sampleRates);
            helpProvider1.SetHelpKeyword(groupBox_sampleRate, "funcgenadvancedoptions.htm");
            helpProvider1.SetHelpNavigator(groupBox_sampleRate, HelpNavigator.Topic);
            groupBox_sampleRate.Location = new System.Drawing.Point(714, 47);
            groupBox_sampleRate.Name = "groupBox_sampleRate";
            helpProvider1.SetShowHelp(groupBox_sampleRate, true);
            groupBox_sampleRate.Size = new System.Drawing.Size(162, 88);
            groupBox_sampleRate.TabIndex = 35;
            groupBox_sampleRate.TabStop = false;
            groupBox_sampleRate.Text = "Sample Rate";
            // 
            // checkBox_sampleRatesLinked
            // 
            checkBox_sampleRatesLinked.AutoSize = true;
            checkBox_sampleRatesLinked.Location = new System.Drawing.Point(6, 50);
            checkBox_sampleRatesLinked.Name = "checkBox_sampleRatesLinked";
            checkBox_sampleRatesLinked.Size = new System.Drawing.Size(115, 17);
            checkBox_sampleRatesLinked.TabIndex = 1;
            checkBox_sampleRatesLinked.Text = "Link Sample Rates";
            checkBox_sampleRatesLinked.UseVisualStyleBackColor = true;
            checkBox_sampleRatesLinked.CheckedChanged += new EventHandler(checkBox_sampleRatesLinked_CheckedChanged);
            // 
            // comboBox_sampleRates
            // 
            comboBox_sampleRates.Anchor = ((AnchorStyles)(((AnchorStyles.Top | AnchorStyles.Left) 
            | AnchorStyles.Right)));
            comboBox_sampleRates.DropDownStyle = ComboBoxStyle.DropDownList;
            comboBox_sampleRates.FormattingEnabled = true;
            comboBox_sampleRates.Location = new System.Drawing.Point(6, 19);
            comboBox_sampleRates.Name = "comboBox_sampleRates";
            comboBox_sampleRates.Size = new System.Drawing.Size(150, 21);
            comboBox_sampleRates.TabIndex = 0;
            comboBox_sampleRates.SelectedIndexChanged += new EventHandler(comboBox_sampleRates_SelectedIndexChanged);
            // 
            // numericUpDown_freq
            // 
            numericUpDown_freq.DecimalPlaces = 4;
            numericUpDown_freq.Increment = new decimal(new int[] {
            1,
            0,
            0,
            65536});
            numericUpDown_freq.Location = new System.Drawing.Point(70, 16);
            numericUpDown_freq.Maximum = new decimal(new int[] {
            1000000,
            0,
            0,
            0});
            numericUpDown_freq.Name = "numericUpDown_freq";
            numericUpDown_freq.Size = new System.Drawing.Size(80, 20);
            numericUpDown_freq.TabIndex = 28;
            numericUpDown_freq.Tag = "0";
            numericUpDown_freq.TextAlign = HorizontalAlignment.Right;
            numericUpDown_freq.ThousandsSeparator = true;
            numericUpDown_freq.ValueChanged += new EventHandler(numericUpDown_freq_ValueChanged);
            // 
            // label_gainUnits
            // 
            label_gainUnits.Location = new System.Drawing.Point(682, 16);
            label_gainUnits.Name = "label_gainUnits";
            label_gainUnits.Size = new System.Drawing.Size(16, 16);
            label_gainUnits.TabIndex = 27;
            label_gainUnits.Text = "V";
            label_gainUnits.TextAlign = ContentAlignment.BottomLeft;
            // 
            // label_gain
            // 
            label_gain.Location = new System.Drawing.Point(592, 16);
            label_gain.Name = "label_gain";
            label_gain.Size = new System.Drawing.Size(40, 16);
            label_gain.TabIndex = 22;
            label_gain.Text = "Pk-Pk:";
            label_gain.TextAlign = ContentAlignment.BottomLeft;
            // 
            // label_offsetUnits
            // 
            label_offsetUnits.Location = new System.Drawing.Point(572, 16);
            label_offsetUnits.Name = "label_offsetUnits";
            label_offsetUnits.Size = new System.Drawing.Size(16, 16);
            label_offsetUnits.TabIndex = 25;
            label_offsetUnits.Text = "V";
            label_offsetUnits.TextAlign = ContentAlignment.BottomLeft;
            // 
            // label_offset
            // 
            label_offset.Location = new System.Drawing.Point(464, 16);
            label_offset.Name = "label_offset";
            label_offset.Size = new System.Drawing.Size(58, 16);
            label_offset.TabIndex = 20;
            label_offset.Text = "DC Offset:";
            label_offset.TextAlign = ContentAlignment.BottomLeft;
            // 
            // comboBox_waveform
            // 
            comboBox_waveform.DropDownStyle = ComboBoxStyle.DropDownList;
            comboBox_waveform.Items.AddRange(new object[] {
            "Sine",
            "Triangle",
            "Square"});
            comboBox_waveform.Location = new System.Drawing.Point(384, 16);
            comboBox_waveform.Name = "comboBox_waveform";
            comboBox_waveform.Size = new System.Drawing.Size(72, 21);
            comboBox_waveform.TabIndex = 17;
            comboBox_waveform.Tag = "0";
            comboBox_waveform.SelectedIndexChanged += new EventHandler(comboBox_waveform_SelectedIndexChanged);
            // 
            // label_waveform
            // 
            label_waveform.Location = new System.Drawing.Point(325, 16);
            label_waveform.Name = "label_waveform";
            label_waveform.Size = new System.Drawing.Size(64, 16);
            label_waveform.TabIndex = 16;
            label_waveform.Text = "Waveform:";
            label_waveform.TextAlign = ContentAlignment.BottomLeft;
            // 
            // numericUpDown_phase
            // 
            numericUpDown_phase.DecimalPlaces = 1;
            numericUpDown_phase.Location = new System.Drawing.Point(255, 16);
            numericUpDown_phase.Maximum = new decimal(new int[] {
            180,
            0,
            0,
            0});
            numericUpDown_phase.Minimum = new decimal(new int[] {
            180,
            0,
            0,
            -2147483648});
            numericUpDown_phase.Name = "numericUpDown_phase";
            numericUpDown_phase.Size = new System.Drawing.Size(56, 20);
            numericUpDown_phase.TabIndex = 15;
            numericUpDown_phase.Tag = "0";
            numericUpDown_phase.TextAlign = HorizontalAlignment.Right;
            numericUpDown_phase.ValueChanged += new EventHandler(numericUpDown_phase_ValueChanged);
            // 
            // label_phase
            // 
            label_phase.Location = new System.Drawing.Point(216, 16);
            label_phase.Name = "label_phase";
            label_phase.Size = new System.Drawing.Size(112, 16);
            label_phase.TabIndex = 14;
            label_phase.Text = "Phase:                    °";
            label_phase.TextAlign = ContentAlignment.BottomLeft;
            // 
            // button_sweep
            // 
            button_sweep.Location = new System.Drawing.Point(796, 14);
            button_sweep.Name = "button_sweep";
            button_sweep.Size = new System.Drawing.Size(80, 24);
            button_sweep.TabIndex = 4;
            button_sweep.Tag = "0";
            button_sweep.Text = "Advanced >>";
            button_sweep.Click += new EventHandler(button_sweep_Click);
            // 
            // comboBox_freqUnits
            // 
            comboBox_freqUnits.DropDownStyle = ComboBoxStyle.DropDownList;
            comboBox_freqUnits.Items.AddRange(new object[] {
            "Hz",
            "kHz"});
            comboBox_freqUnits.Location = new System.Drawing.Point(152, 16);
            comboBox_freqUnits.Name = "comboBox_freqUnits";
            comboBox_freqUnits.Size = new System.Drawing.Size(56, 21);
            comboBox_freqUnits.TabIndex = 3;
            comboBox_freqUnits.Tag = "0";
            comboBox_freqUnits.SelectedIndexChanged += new EventHandler(comboBox_freqUnits_SelectedIndexChanged);
            // 
            // label_frequency
            // 
            label_frequency.Location = new System.Drawing.Point(8, 16);
            label_frequency.Name = "label_frequency";
            label_frequency.Size = new System.Drawing.Size(62, 16);
            label_frequency.TabIndex = 1;
            label_frequency.Text = "Frequency:";
            label_frequency.TextAlign = ContentAlignment.BottomLeft;
            // 
            // label_ch
            // 
            label_ch.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            label_ch.Location = new System.Drawing.Point(0, 0);
            label_ch.Name = "label_ch";
            label_ch.Size = new System.Drawing.Size(48, 16);
            label_ch.TabIndex = 0;
            label_ch.Text = "Ch 1:";
            // 
            // FunctionGenerator
            // 
            Controls.Add(panel_funcgen);
            helpProvider1.SetHelpKeyword(this, "functiongenerator.htm");
            helpProvider1.SetHelpNavigator(this, HelpNavigator.Topic);
            Name = "FunctionGenerator";
            helpProvider1.SetShowHelp(this, true);
            Size = new System.Drawing.Size(848, 200);
            panel_funcgen.ResumeLayout(false);
            ((ISupportInitialize)(numericUpDown_pkpk)).EndInit();
            ((ISupportInitialize)(numericUpDown_offset)).EndInit();
            groupBox_fineAdj.ResumeLayout(false);
            groupBox_fineAdj.PerformLayout();
            ((ISupportInitialize)(trackBar_fineAdj)).EndInit();
            ((ISupportInitialize)(numericUpDown_fineMaximum)).EndInit();
            ((ISupportInitialize)(numericUpDown_fineMinimum)).EndInit();
            groupBox_sweep.ResumeLayout(false);
            ((ISupportInitialize)(numericUpDown_iterations)).EndInit();
            ((ISupportInitialize)(numericUpDown_interval)).EndInit();
            ((ISupportInitialize)(numericUpDown_in)).EndInit();
            ((ISupportInitialize)(numericUpDown_sweepTo)).EndInit();
            ((ISupportInitialize)(numericUpDown_sweepFrom)).EndInit();
            groupBox_sampleRate.ResumeLayout(false);
            groupBox_sampleRate.PerformLayout();
            ((ISupportInitialize)(numericUpDown_freq)).EndInit();
            ((ISupportInitialize)(numericUpDown_phase)).EndInit();
            ResumeLayout(false);
        }

        /// <summary>
        /// Override the WindowProc method to detect when the device has been disconnected
        /// so we can destroy this object. 
        /// </summary>
        /// <param name="m"></param>
        protected override void WndProc(ref System.Windows.Forms.Message m)
        {
            // The message number is registered by name, so it matches the number any other process
            // registers under the same string. The removal message is swallowed here, and all
            // other messages go to the base handler.
            // user32 exists only on Windows; elsewhere nothing registers or sends this message.
            uint msg = Environment.OSVersion.Platform == PlatformID.Win32NT ? RegisterWindowMessage("IOBOARD_DEVICE_REMOVED") : 0;
            if (msg != 0 && m.Msg == msg) // special message indicating device has been removed
            {
                try
                {
                    // Any exception, such as a missing parent or grandparent, is swallowed so
                    // handling the removal message never throws out of WndProc.
                    this.Parent.Parent.Dispose(); // docking manager is 2 levels up
                }
                catch (Exception)
                {
                }
            }
            else
            {
                base.WndProc(ref m);
            }
        }

        /// <summary>
        /// Updates the USB device with the values contained in the function generation window
        /// </summary>
        private void updateFuncGen(int index)
        {
        	// Order: frequency first, which may also change the sample rate, then phase, offset
        	// and peak-to-peak. Each call also bails out on its own while loading.
        	if(loading) return;
            updateFreq(index);
            updatePhase(index);
            updateOffset(index);
            updatePkPk(index);
        }

        /// <summary>
        /// Update the truncation label on the channel panel, if the panel has one.
        /// </summary>
        /// <param name="index"></param>
        private void updateTruncationLabel(int index)
        {
            // Clones copy the designer label's Name, so every channel panel holds a label under
            // this key; a panel without one is skipped.
            int truncationLabelIndex = panels[index].Controls.IndexOfKey("label_truncation");
            if (truncationLabelIndex < 0) return;
            Label lbl = (Label)panels[index].Controls[truncationLabelIndex];

            // Boards without analog outputs have no sample rate to compare against, so the label
            // is cleared.
            if (USBDevice.AnalogOut == null)
            {
                lbl.Text = "";
                return;
            }
            // samplesPerWave is cut toward zero. Example: a sample rate of 1,000,000 at 1000 Hz
            // gives 1000 samples; with BufferSize 800 that is 200 samples over, so the label reads
            // truncated.
            int samplesPerWave = (int)(USBDevice.AnalogOut.Channels[index].SampleRate / USBDevice.FunctionGenerators[index].Frequency);
            int bufferSize = USBDevice.AnalogOut.Channels[index].DMABlockSize;
            int samplesTruncated = samplesPerWave - USBDevice.AnalogOut.Channels[index].BufferSize;
            int samplesRemainder = 0;
            // bufferSize holds DMABlockSize here. A wave longer than one block must fill whole
            // blocks: 1000 samples with a 256-sample block leaves 232, which also marks
            // truncation, while a wave of at most one block never counts a remainder.
            if (samplesPerWave > bufferSize) samplesRemainder = samplesPerWave % bufferSize;

            if (samplesTruncated > 0 || samplesRemainder > 0) lbl.Text = "truncated";
            else lbl.Text = "";
        }

        /// <summary>
        /// For updating the frequency
        /// </summary>
        private void updateFreq(int index)
        {
            if (loading) return;
            else
            {
                try
                {
                    // The box value times 1000 to the power of the unit index gives Hz: 2.5 with
                    // kHz (index 1) is 2500 Hz.
                    double freq = Convert.ToDouble(freqBoxes[index].Value);
                    freq *= Math.Pow(1000, freqUnitsCombos[index].SelectedIndex); // set up multiplication factor, based on the units
                    // Out-of-range values are thrown into the catch below, which paints both box
                    // and unit combo red and leaves the board's frequency as it was.
                    if (freq <= 0) throw new Exception();
                    if (freq > maximum_frequency) throw new Exception();
                    freqBoxes[index].BackColor = System.Drawing.Color.White;
                    freqUnitsCombos[index].BackColor = System.Drawing.Color.White;

                    USBDevice.FunctionGenerators[index].Frequency = freq;

                    USBDevice.FunctionGenerators[index].Frequency = freq;
                    // The sample rate is chosen from the frequency now on the board, then the
                    // truncation label is recomputed against that rate; any exception from these
                    // calls also lands in the catch and marks the boxes red.
                    setBestSampleRateForFreq(index);
                    updateTruncationLabel(index);
                }
                catch (Exception)
                {
                    freqBoxes[index].BackColor = System.Drawing.Color.Red;
                    freqUnitsCombos[index].BackColor = System.Drawing.Color.Red;
                }
            }
        }

        /// <summary>
        /// Chooses a sample rate near 500 samples per cycle and selects it in the channel's combo,
        /// whose handler writes it to the board. The list is walked from its last entry toward the
        /// first, stopping at the first rate in that walk that reaches the target; if none does,
        /// the first entry ends up chosen. Example: at 1000 Hz the target is 500,000.
        /// </summary>
        private void setBestSampleRateForFreq(int index)
        {
            if (USBDevice.AnalogOut == null) return;
            // set the sample rate to be 500x the waveform output frequency
            double targetSampleRate = 500 * USBDevice.FunctionGenerators[index].Frequency;

            // Rates come from this channel's own analog-output channel, and each string is parsed
            // with interpretUnits, which throws on text it cannot read.
            string[] availableRates = USBDevice.AnalogOut.Channels[index].AvailableSampleRates;
            string best = availableRates[availableRates.Length - 1];
            for (int i = availableRates.Length - 1; i >= 0; i--)
            {
                best = availableRates[i];
                if (interpretUnits(best) >= targetSampleRate)
                {
                    break;
                }
            }

            sampleRates[index].SelectedItem = best;
        }

        /// <summary>
        /// This function takes a string representing a number plus
        /// units e.g. "100 kHz" and converts to a double float.
        /// </summary>
        /// <param name="input">The input sting to be converted</param>
        /// <returns></returns>
        private double interpretUnits(string input)
        {
            try
            {
                // Splits at the first space only: the left part must parse as a number and the
                // right part is the unit text. Unit text of exactly three characters returns the
                // number unscaled; otherwise its first character picks a factor, k for 1000 or M
                // for 1,000,000, and anything else is refused.
                char[] delim = { ' ' };
                String[] split = new String[2];
                split = input.Split(delim, 2);
                double value = Convert.ToDouble(split[0]);
                // A string without a space leaves split with one element, so split[1] throws and
                // is reported as Could not parse value.
                if (split[1].Length == 3) return value; // There are no extra units
                string prefix = split[1].Substring(0, 1);
                if (prefix.Equals("k"))
                {
                    return value * 1000;
                }
                else if (prefix.Equals("M"))
                {
                    return value * 1000000;
                }
                else
                {
                    throw new ApplicationException("Invalid units specified");
                }
            }
            catch (Exception e)
            {
                // Every failure, including the Invalid units exception thrown above, reaches the
                // caller as an ApplicationException with the original as its inner exception.
                throw new ApplicationException("Could not parse value", e);
            }
        }

        /// <summary>
        /// Tick handler for the slider timers, also called directly on mouse-up. It finds the
        /// channel by matching the sender against newFreqTimers, then writes the pending Hz value
        /// into that channel's frequency box in its current unit: 1500 Hz becomes 1.5 when kHz is
        /// selected. The box's ValueChanged then runs updateFreq, which checks the range and writes
        /// the board.
        /// </summary>
        private void updateFreqFromSlider(object sender, EventArgs e)
        {
            int index = -1;
            Timer timer = (Timer)sender;
            for (int i = 0; i < newFreqTimers.Length; i++)
            {
                if (newFreqTimers[i].Equals(timer))
                {
                    index = i;
                    break;
                }
            }
            // A sender that is not one of this control's slider timers does nothing.
            if (index == -1) return; // couldn't find the right timer
            decimal newFreq = newFreqs[index];
            switch (freqUnitsCombos[index].SelectedIndex)
            {
                case 0:
                    freqBoxes[index].Value = newFreq;
                    break;
                case 1:
                    freqBoxes[index].Value = newFreq / 1000;
                    break;
            }
        }

        /// <summary>
        /// For updating the phase
        /// </summary>
        private void updatePhase(int index)
        {
            if (loading) return;
            else
            {
                try
                {
                    // The clamp bounds the value sent to the board: 200 would go out as 180, while
                    // the box keeps what it shows.
                    double phase = Convert.ToDouble(phaseBoxes[index].Value);

                    // Constrain the phase from -180 to 180
                    phase = Math.Min(Math.Max(-180, phase), 180);

                    phaseBoxes[index].BackColor = System.Drawing.Color.White;
                    USBDevice.FunctionGenerators[index].Phase = phase;

                    // Setting phase, again...
                    USBDevice.FunctionGenerators[index].Phase = phase;
                }
                catch (Exception)
                {
                    phaseBoxes[index].BackColor = System.Drawing.Color.Red;
                }
            }
        }

        /// <summary>
        /// For updating the offset in volts
        /// </summary>
        private void updateOffset(int index)
        {
        	if(loading) return;
            else
            {
                try
                {
                    double offset = Convert.ToDouble(offsetBoxes[index].Value);
                    // An offset outside the realistic limits is thrown to the catch and shown red;
                    // nothing is written to the board.
                    if (offset < minimum_voltage_realistic) throw new Exception();
                    if (offset > maximum_voltage_realistic) throw new Exception();
                    offsetBoxes[index].BackColor = System.Drawing.Color.White;
                    USBDevice.FunctionGenerators[index].Offset = offset;
                }
                catch (Exception)
                {
                    offsetBoxes[index].BackColor = System.Drawing.Color.Red;
                }
            }
        }

        /// <summary>
        /// For updating the gain in Vpp
        /// </summary>
        private void updatePkPk(int index)
        {
        	if(loading) return;
            else
            {
                try
                {
                    double pkpk = Convert.ToDouble(pkpkBoxes[index].Value);
                    // Zero is accepted; negative values, or values above the realistic range such
                    // as above 10 V on a -5 to 5 V board, are shown red and not sent.
                    if (pkpk < 0) throw new Exception();
                    if (pkpk > voltage_range_realistic) throw new Exception();
                    pkpkBoxes[index].BackColor = System.Drawing.Color.White;
                    USBDevice.FunctionGenerators[index].PkPk = pkpk;
                }
                catch (Exception)
                {
                    pkpkBoxes[index].BackColor = System.Drawing.Color.Red;
                }
            }
        }

        /// <summary>
        /// Toggles a channel between collapsed and expanded by its button caption; the 142-pixel
        /// height change is applied to this panel and the same shift to every panel below it, so
        /// panels do not overlap.
        /// </summary>
        private void button_sweep_Click(object sender, EventArgs e)
        {
            Button button = (Button)sender;
            Panel panelIn = (Panel)button.Parent;
            int index = Convert.ToInt16(button.Tag);
            if (String.Compare(button.Text, "Advanced >>")==0)
            {
                panelIn.Height += 142;
                button.Text = "Advanced <<";
                for (int i = index + 1; i < panels.Length; i++)
                {
                    panels[i].Top += 142;
                }
                #region fine adjustments default limits
                // On expand, fine limits are seeded around the current frequency. The lower limit
                // floors the box value; if that is 0 and the units are above Hz, it moves down a
                // unit: 0.5 kHz floors to 0 and becomes 500 Hz.
                uint lowLimit = (uint)Math.Floor((double)freqBoxes[index].Value);
                if (lowLimit <= 0 && freqUnitsCombos[index].SelectedIndex != 0)
                {
                    lowLimit = (uint)Math.Floor((double)freqBoxes[index].Value * 1000);
                    fineMinimum[index].Value = lowLimit;
                    fineMinimumUnits[index].SelectedIndex = freqUnitsCombos[index].SelectedIndex - 1;
                }
                else
                {
                    fineMinimum[index].Value = lowLimit;
                    fineMinimumUnits[index].SelectedIndex = freqUnitsCombos[index].SelectedIndex;
                }

                // The upper limit rounds up; at 1000 or more in a unit below the last it moves up
                // a unit: 1500.2 Hz rounds to 1501 and becomes 2 kHz. Each assignment fires
                // fine_ValueChanged, which can widen the maximum and resizes the slider.
                uint highLimit = (uint)Math.Ceiling((double)freqBoxes[index].Value);
                if (highLimit >= 1000 && freqUnitsCombos[index].SelectedIndex != (freqUnitsCombos[index].Items.Count - 1))
                {
                    highLimit = (uint)Math.Ceiling((double)freqBoxes[index].Value / 1000);
                    fineMaximum[index].Value = highLimit;
                    fineMaximumUnits[index].SelectedIndex = freqUnitsCombos[index].SelectedIndex + 1;
                }
                else
                {
                    fineMaximum[index].Value = highLimit;
                    fineMaximumUnits[index].SelectedIndex = freqUnitsCombos[index].SelectedIndex;
                }
                #endregion
           }
            else
            {
                panelIn.Height -= 142;
                button.Text = "Advanced >>";
                for (int i = index + 1; i < panels.Length; i++)
                {
                    panels[i].Top -= 142;
                }
            }
        }           
        private void numericUpDown_phase_ValueChanged(object sender, EventArgs e)
        {
            // All phase boxes share this handler; the sender's Tag is the channel number.
            updatePhase(Convert.ToInt16(((NumericUpDown)sender).Tag));
        }

        /// <summary>
        /// unit selection changed for Frequency
        /// </summary>
        private void comboBox_freqUnits_SelectedIndexChanged(object sender, EventArgs e)
        {
            updateFreq(Convert.ToInt16(((ComboBox)sender).Tag));
        }

        /// <summary>
        /// Selection changed for Waveform
        /// </summary>
        private void comboBox_waveform_SelectedIndexChanged(object sender, EventArgs e)
        {
            int index = Convert.ToInt16(((ComboBox)sender).Tag);
            USBDevice.FunctionGenerators[index].Waveform = (FunctionGeneratorWaveform)((ComboBox)sender).SelectedIndex;
            comboBox_waveform.BackColor = System.Drawing.Color.White;
            // After writing the selected index to the board as a waveform, the value is read back.
            // On a mismatch it is written once more, and if the board still reports another
            // waveform the combo is moved to what the board holds, which fires this handler again.
            int selected = (int)USBDevice.FunctionGenerators[index].Waveform;
            if (selected != ((ComboBox)sender).SelectedIndex)
            {
                USBDevice.FunctionGenerators[index].Waveform = (FunctionGeneratorWaveform)((ComboBox)sender).SelectedIndex;
                selected = (int)USBDevice.FunctionGenerators[index].Waveform;
                if (selected != ((ComboBox)sender).SelectedIndex)
                {
                    ((ComboBox)sender).SelectedIndex = selected;
                }
            }
        }

        /// <summary>
        /// changed offset value
        /// </summary>
        private void numericUpDown_offset_ValueChanged(object sender, EventArgs e)
        {
            updateOffset(Convert.ToInt16(((NumericUpDown)sender).Tag));
        }

        /// <summary>
        /// changed peak-to-peak value
        /// </summary>
        private void numericUpDown_pkpk_ValueChanged(object sender, EventArgs e)
        {
            updatePkPk(Convert.ToInt16(((NumericUpDown)sender).Tag));
        }

        /// <summary>
        /// changed value of frequency
        /// </summary>
        private void numericUpDown_freq_ValueChanged(object sender, EventArgs e)
        {
            // Frequency box changes, whether typed or set by the sweep timer or the slider timer,
            // all lead to updateFreq for that channel.
            updateFreq(Convert.ToInt16(((NumericUpDown)sender).Tag));
        }

        /// <summary>
        /// changed Enabled/Disabled for sweeping
        /// </summary>
        private void checkBox_sweepEnabled_CheckedChanged(object sender, EventArgs e)
        {
            CheckBox source = (CheckBox)sender;
            int index = Convert.ToInt16(source.Tag);
            if (source.Checked)
            {
                // Start and end are compared in Hz using each unit combo: 500 Hz to 2 kHz compares
                // 500 with 2000.
                decimal from = sweepFromBoxes[index].Value * (decimal)Math.Pow(1000, sweepFromUnits[index].SelectedIndex);
                decimal to = sweepToBoxes[index].Value * (decimal)Math.Pow(1000, sweepToUnits[index].SelectedIndex);
                if (to <= from)
                {
                    MessageBox.Show("End frequency must be greater than start frequency", "Error", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    // Clearing the box reruns this handler, which takes the else branch and keeps
                    // the timer disabled.
                    source.Checked = false;
                    return;
                }
                // The interval is in milliseconds. The frequency box jumps to the start value and
                // unit, and its handlers send that to the board before the first tick.
                sweepTimers[index].Interval = (int)sweepIntervalBoxes[index].Value;
                freqBoxes[index].Value = sweepFromBoxes[index].Value;
                freqUnitsCombos[index].SelectedIndex = sweepFromUnits[index].SelectedIndex;
                sweepTimers[index].Enabled = true;
            }
            else
            {
                sweepTimers[index].Enabled = false;
            }
        }

        /// <summary>
        /// Sweep the frequency if the timer has elapsed
        /// </summary>
        private void sweep_Tick(object sender, EventArgs e)
        {
            int index = -1;
            Timer timer = (Timer)sender;
            for (int i = 0; i < sweepTimers.Length; i++)
            {
                if (sweepTimers[i].Equals(timer))
                {
                    index = i;
                    break;
                }
            }
            if (index == -1) return;
            // All three frequencies are converted to Hz before the step is worked out.
            decimal from = sweepFromBoxes[index].Value * (decimal)Math.Pow(1000, sweepFromUnits[index].SelectedIndex);
            decimal to = sweepToBoxes[index].Value * (decimal)Math.Pow(1000, sweepToUnits[index].SelectedIndex);
            decimal currFreq = freqBoxes[index].Value * (decimal)Math.Pow(1000, freqUnitsCombos[index].SelectedIndex);
            // Step = span / (sweep seconds × 1000 / interval ms). Example: 100 Hz to 1 kHz in 1 s
            // at 100 ms per tick gives 10 ticks, so 900 / 10 = 90 Hz per tick.
            decimal nextFreq = currFreq + (to - from) / ((sweepInBoxes[index].Value * 1000) / sweepIntervalBoxes[index].Value);
            // Inside the range the box takes the new value in its current unit and its handler
            // updates the board; a step that leaves the range ends one pass.
            if (nextFreq >= from && nextFreq <= to)
            {
                switch (freqUnitsCombos[index].SelectedIndex)
                {
                    case 0:
                        freqBoxes[index].Value = nextFreq;
                        break;
                    case 1:
                        freqBoxes[index].Value = nextFreq / 1000;
                        break;
                }
            }
            else
            {
                // On the last pass the sweep check is cleared, which stops the timer through its
                // handler, and the timer is disabled here as well. Otherwise the iteration count
                // drops by one and the frequency restarts at the start value, so the box shows the
                // passes left.
                if (sweepIterations[index].Value == 1)
                {
                    sweepEnableChecks[index].Checked = false;
                    timer.Enabled = false;
                }
                else
                {
                    sweepIterations[index].Value--;
                    sweepTimers[index].Interval = (int)sweepIntervalBoxes[index].Value;
                    freqBoxes[index].Value = sweepFromBoxes[index].Value;
                    freqUnitsCombos[index].SelectedIndex = sweepFromUnits[index].SelectedIndex;
                }
            }
        }

        /// <summary>
        /// changed any of the values for sweep functionality
        /// </summary>
        private void sweep_ValueChanged(object sender, EventArgs e)
        {
            int index = -1;
            // Designer wiring can fire this before the constructor has built the arrays, so a null
            // array means there is nothing to check yet.
            if (sweepFromBoxes == null) return;
            // The type test only tells number boxes from combo boxes; either way the channel comes
            // from Tag, so the To box and To units combo are handled too.
            if (object.ReferenceEquals(sender.GetType(), numericUpDown_sweepFrom.GetType()))
            {
                index = Convert.ToUInt16(((NumericUpDown)sender).Tag);
            }
            else if (object.ReferenceEquals(sender.GetType(), comboBox_sweepFromUnits.GetType()))
            {
                index = Convert.ToUInt16(((ComboBox)sender).Tag);
            }
            decimal from = sweepFromBoxes[index].Value * (decimal)Math.Pow(1000, sweepFromUnits[index].SelectedIndex);
            decimal to = sweepToBoxes[index].Value * (decimal)Math.Pow(1000, sweepToUnits[index].SelectedIndex);
            // Keeps the end at least 1% above the start: a start of 500 Hz with an end of 400 Hz
            // sets the end to 505 Hz, and a start of 2 kHz gives 2020, shown as 2.02 kHz.
            if (to < 1.01m * from)
            {
                to = 1.01m * from;
                // The end controls' handlers are detached while they are rewritten, so those
                // writes do not rerun this check.
                sweepToBoxes[index].ValueChanged -= new EventHandler(sweep_ValueChanged);
                sweepToUnits[index].SelectedValueChanged -= new EventHandler(sweep_ValueChanged);
                if (to < 1000)
                {
                    sweepToBoxes[index].Value = to;
                    sweepToUnits[index].SelectedIndex = 0;
                }
                else
                {
                    sweepToBoxes[index].Value = to / 1000;
                    sweepToUnits[index].SelectedIndex = 1;
                }
                sweepToBoxes[index].ValueChanged += new EventHandler(sweep_ValueChanged);
                sweepToUnits[index].SelectedValueChanged += new EventHandler(sweep_ValueChanged);
            }
        }

        /// <summary>
        /// changed the value of fine adjustment
        /// </summary>
        private void fine_ValueChanged(object sender, EventArgs e)
        {
            int index = -1;
            // Null until the constructor builds the arrays, which happens after the designer
            // wiring can already fire events.
            if (fineMinimum == null) return;
            if (object.ReferenceEquals(sender.GetType(), numericUpDown_fineMinimum.GetType()))
            {
                index = Convert.ToUInt16(((NumericUpDown)sender).Tag);
            }
            else if (object.ReferenceEquals(sender.GetType(), comboBox_fineMinUnits.GetType()))
            {
                index = Convert.ToUInt16(((ComboBox)sender).Tag);
            }
            decimal fineMin = fineMinimum[index].Value * (decimal)Math.Pow(1000, fineMinimumUnits[index].SelectedIndex);
            decimal fineMax = fineMaximum[index].Value * (decimal)Math.Pow(1000, fineMaximumUnits[index].SelectedIndex);
            // The maximum is kept at least two resolution steps above the minimum. Example: with a
            // 0.5 Hz resolution and both limits at 100 Hz, the maximum becomes 101 Hz.
            if (fineMax - fineMin < (decimal)(2 * USBDevice.FunctionGenerators[index].FrequencyResolution))
            {
                fineMax = fineMin + (decimal)(2 * USBDevice.FunctionGenerators[index].FrequencyResolution);
                // As in sweep_ValueChanged, the maximum controls' handlers are removed while they
                // are rewritten and added back afterwards.
                fineMaximum[index].ValueChanged -= new EventHandler(fine_ValueChanged);
                fineMaximumUnits[index].SelectedValueChanged -= new EventHandler(fine_ValueChanged);
                if (fineMax < 1000)
                {
                    fineMaximum[index].Value = fineMax;
                    fineMaximumUnits[index].SelectedIndex = 0;
                }
                else
                {
                    fineMaximum[index].Value = fineMax / 1000;
                    fineMaximumUnits[index].SelectedIndex = 1;
                }
                fineMaximum[index].ValueChanged += new EventHandler(fine_ValueChanged);
                fineMaximumUnits[index].SelectedValueChanged += new EventHandler(fine_ValueChanged);
            }
            double sliderMax = (double)(fineMax - fineMin);
            // The slider has one step per resolution unit: 100 Hz to 200 Hz at 0.5 Hz resolution
            // gives a Maximum of 200.
            fineTrackBar[index].Maximum = (int)Math.Ceiling(sliderMax / USBDevice.FunctionGenerators[index].FrequencyResolution);
        }

        /// <summary>
        /// Scrolling on the FrequencyAdjustment trackbar
        /// just change the value and the later timer / mouse up
        /// will update the frequency box
        /// </summary>
        private void trackBar_fineAdj_Scroll(object sender, EventArgs e)
        {
            // Pending Hz = fine minimum in Hz plus position × resolution: a minimum of 100 Hz,
            // position 40 and resolution 0.5 give 120 Hz. The value is only stored; the box
            // changes on the slider timer's tick or on mouse-up.
            int index = Convert.ToUInt16(((TrackBar)sender).Tag);
            decimal newFreq = fineMinimum[index].Value * (decimal)Math.Pow(1000, fineMinimumUnits[index].SelectedIndex);
            newFreq += (decimal)USBDevice.FunctionGenerators[index].FrequencyResolution * (decimal)((TrackBar)sender).Value;
            newFreqs[index] = newFreq;
        }

        /// <summary>
        /// This function starts a timer whenver a user
        /// grabs onto the frequency adjustment slider
        /// </summary>
        private void trackBar_findAdj_MouseDown(object sender, EventArgs e)
        {
            int index = Convert.ToUInt16(((TrackBar)sender).Tag);
            // Running the scroll calculation once makes the pending value match the current
            // position even if no scroll follows, before the timer starts copying it into the box.
            trackBar_fineAdj_Scroll(sender, null); // run once to set text boxes
            newFreqTimers[index].Start();
        }

        /// <summary>
        /// This returns the function when the user has
        /// released the newfreq adjustment slider, the
        /// timer is stopped and the currFreq is set
        /// to reflect this
        /// </summary>
        private void trackBar_findAdj_MouseUp(object sender, EventArgs e)
        {
            int index = Convert.ToUInt16(((TrackBar)sender).Tag);
            // Stopping the timer first and then applying the pending value once makes the released
            // position the final frequency.
            newFreqTimers[index].Stop();
            updateFreqFromSlider(newFreqTimers[index], null);
        }

        /// <summary>
        /// Changing the sample rate
        /// for system performance results
        /// </summary>
        private void comboBox_sampleRates_SelectedIndexChanged(object sender, EventArgs e)
        {
            int index = Convert.ToUInt16(((ComboBox)sender).Tag);
            // Writes the chosen rate text to this channel's analog output, so the combo must have
            // a selection when this runs.
            USBDevice.AnalogOut.Channels[index].SampleRateString = sampleRates[index].SelectedItem.ToString();
            // Reassigning PkPk to its own value makes whatever the device does on that assignment
            // run again under the new rate; the truncation label is then recomputed.
            USBDevice.FunctionGenerators[index].PkPk = USBDevice.FunctionGenerators[index].PkPk;
            updateTruncationLabel(index);

            // Linking is read from channel 0's box only; the link handler keeps all link boxes
            // equal, so this stands for every channel.
            if (sampleRatesLinked[0].Checked == true)
            {
                // Only a change the user made on a focused box, or picked from its open list (under
                // Mono the box is not focused then), is copied to every channel. A change made by
                // code instead lifts all channels to the highest selected rate.
                if (sampleRates[index].Focused == true || sampleRates[index].DroppedDown == true)
                {
                    foreach (ComboBox combo in sampleRates)
                    {
                        // Each assignment that changes another box reruns this handler for that
                        // channel; those boxes are not focused, so they take the highest-rate
                        // path.
                        combo.SelectedItem = ((ComboBox)sender).SelectedItem;
                    }
                }
                else
                {
                    setAllRatesToHighestRate();
                }
            }
        }

        private void checkBox_sampleRatesLinked_CheckedChanged(object sender, EventArgs e)
        {
            // Mirrors the sender's state to every other link box; each mirrored change reruns this
            // handler, but by then the states already match. Turning linking on raises all
            // channels to the highest rate currently selected.
            foreach (CheckBox check in sampleRatesLinked)
            {
                if (check == sender) continue;
                check.Checked = ((CheckBox)sender).Checked;
            }
            if (((CheckBox)sender).Checked) setAllRatesToHighestRate();
        }

        /// <summary>
        /// Set all selections of the sample rate combobox to the highest
        /// sample rate value.
        /// </summary>
        private void setAllRatesToHighestRate()
        {
            // Parses each selected rate with interpretUnits and keeps the index of the highest,
            // then selects that same index in every box, so the lists are taken to be in the same
            // order. If no box has a selection, the index stays -1 and every box is left without
            // one.
            double highest = -1;
            int selected = -1;
            foreach (ComboBox combo in sampleRates)
            {
                // A board without analog outputs (ARM) lists no rates, so its boxes hold no selection.
                if (combo.SelectedItem == null) continue;
                double curr = interpretUnits(combo.SelectedItem.ToString());
                if (curr > highest)
                {
                    highest = curr;
                    selected = combo.SelectedIndex;
                }
            }
            foreach (ComboBox combo in sampleRates)
            {
                combo.SelectedIndex = selected;
            }
        }

        private void groupBoxSweep_HelpRequested(object sender, HelpEventArgs hlpevent)
        {
            // The help handlers for the cloned group boxes all open the same topic in the plugin's
            // help file; setting Handled stops the event from going further.
            Help.ShowHelp(this, helpProvider1.HelpNamespace, HelpNavigator.Topic, "funcgenadvancedoptions.htm");
            hlpevent.Handled = true;
        }

        private void groupBoxFineAdj_HelpRequested(object sender, HelpEventArgs hlpevent)
        {
            Help.ShowHelp(this, helpProvider1.HelpNamespace, HelpNavigator.Topic, "funcgenadvancedoptions.htm");
            hlpevent.Handled = true;
        }

        private void groupBoxSampleRate_HelpRequested(object sender, HelpEventArgs hlpevent)
        {
            Help.ShowHelp(this, helpProvider1.HelpNamespace, HelpNavigator.Topic, "funcgenadvancedoptions.htm");
            hlpevent.Handled = true;
        }

        #endregion

        #region Public functions
        /// <summary>
        /// Updates the sampling rates controls in this class.
        /// </summary>
        public void UpdateSamplingRates()
        {
            // Rebuilds every channel's rate list from its own analog-output channel and selects
            // the first entry, whose handler writes it to the board. It then runs updateFreq,
            // which picks the best rate for the current frequency again. Without analog outputs
            // nothing changes.
            if (USBDevice.AnalogOut != null)
            {
                for (int i = 0; i < sampleRates.Length; i++)
                {
                    sampleRates[i].Items.Clear();
                    foreach (String item in USBDevice.AnalogOut.Channels[i].AvailableSampleRates)
                    {
                        sampleRates[i].Items.Add(item);
                    }
                    sampleRates[i].SelectedIndex = 0;
                    updateFreq(i);
                }
            }
        }

        public void RefreshOutputs()
        {
            // Assigns each channel's peak-to-peak value back to itself, so whatever the device
            // does on that assignment runs again with unchanged settings.
            for(int i=0;i<USBDevice.FunctionGenerators.Length;i++) USBDevice.FunctionGenerators[i].PkPk = USBDevice.FunctionGenerators[i].PkPk;
        }
        #endregion
    }
}
