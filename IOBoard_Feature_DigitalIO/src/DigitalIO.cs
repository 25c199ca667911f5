/*
 * Shows one LED/direction widget per digital line of a board opened through the host and, when the
 * board has a PWM generator with channels, one PWM widget per channel. The constructor opens the
 * device and builds the widgets. refreshDigitalDirections and refreshDigitalStates then copy the
 * hardware's values into the widgets. User edits flow the other way: the widget event handlers
 * write to the IO resource, and direction changes are also reported to the host. A timer re-reads
 * pin levels while the control is visible. Settings are restored either from a JSON "pins" and
 * "PWM" array pair or from per-pin host settings.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

using PlugIn;

using NationalInstruments.UI.WindowsForms;

using System.Runtime.InteropServices;

namespace IOBoard_Feature_DigitalIO
{
    public partial class DigitalIO : UserControl, FeatureControl
    {
        /// <summary>
        /// Element i stands for hardware line i. Element 0 is the designer's LED_DIR_Control1 and
        /// the rest are made in createPorts. The array stays null until the device is opened, so
        /// every method using it relies on construction having finished.
        /// </summary>
        private LED_DIR_Control[] pins;
        /// <summary>
        /// Holds the same object as digitalIOResource when that object is an IOBoardDevice, and
        /// null otherwise. All PWM access goes through it.
        /// </summary>
        private IOBoardDevice USBDevice;
        /// <summary>
        /// Holds the opened device cast in DigitalIO_Load; the explicit cast throws if the device
        /// does not implement IDigitalIOResource. In every call here, true passed for a direction
        /// means input.
        /// </summary>
        private IDigitalIOResource digitalIOResource;
        private IDevice device;
        private DeviceInformation deviceInfo;
        private IFeaturePlugin host_plugin;
        private IOBoardHost host;

        public DigitalIO(IFeaturePlugin feature, DeviceInformation devInfo,IOBoardHost ioHost)
        {
            InitializeComponent();
            deviceInfo = devInfo;
            host_plugin = feature;
            host = ioHost;
            helpProvider1.HelpNamespace = feature.Help.url;
            // The device is opened and the pins built here rather than on Load: the host reads
            // the settings as soon as the window is made, before any Load.
            this.Load -= new System.EventHandler(this.DigitalIO_Load);
            DigitalIO_Load(this, EventArgs.Empty);
        }

        [DllImport("user32.dll", SetLastError = true, CharSet = CharSet.Auto)]
        private static extern UInt32 RegisterWindowMessage(string lpString);

        public IFeaturePlugin plugin
        {
            get { return host_plugin; }
        }

        public string SerialNumber
        {
            get { return deviceInfo.SerialNumber; }
        }

        public void readSettingsJSON(ISettingsFile settings)
        {
            if (settings.BeginReadArray("pins"))
            {
                for (int i = 0; settings.HasMoreArrayItems(); i++)
                {
                    settings.BeginReadSection();

                    // Any value other than "in", including a missing one, makes the pin an output.
                    // Only this output branch reports to the host.
                    if (settings.ReadString("direction") == "in")
                    {
                        digitalIOResource.setDigitalDirection(i, true);
                    }
                    else
                    {
                        digitalIOResource.setDigitalDirection(i, false);
                        host.DigitalDirectionChanged(i, false);
                    }

                    // State is read from the pin's own section and written after the direction is
                    // set, so a level is applied with the direction just restored.
                    digitalIOResource.setDigitalState(i, settings.ReadBool("stateHigh"));

                    settings.EndReadSection();
                }

                // After the whole array is applied, the widgets are re-synced from the hardware
                // once, so they show what the board accepted.
                refreshDigitalDirections();
                refreshDigitalStates();

                settings.EndReadArray();
            }

            // The PWM array is skipped entirely on boards without a PWM generator, even if the
            // file contains one; an entered array is always left again.
            if (settings.BeginReadArray("PWM"))
            {
                // The loop starts at 1 because Controls[0] is groupBox_pwmMaster. With 2 channels
                // and 3 items in the file, i=1 and i=2 read into Controls[1] and Controls[2], and
                // the third item is left unread before EndReadArray.
                if (USBDevice != null && USBDevice.PWMGenerator != null)
                for (int i = 1; settings.HasMoreArrayItems() && i <=USBDevice.PWMGenerator.Channels.Length; i++) 
                {
                    PWMChannel_Control control = (PWMChannel_Control)flowLayoutPanel_pwm.Controls[i];
                    settings.BeginReadSection();
                    control.readSettingsJSON(settings);
                    settings.EndReadSection();
                }

                settings.EndReadArray();
            }
        }

        /// <summary>
        /// Pins are written in index order, and PWM widgets in Controls order with the master group
        /// box skipped. readSettingsJSON reads both back by the same positions. The PWM array is
        /// written even when it is empty.
        /// </summary>
        public void saveSettingsJSON(ISettingsFile json)
        {
            json.WriteBeginArray("pins");

            for (int i = 0; i < pins.Length; i++)
            {
                json.WriteBeginSection();

                if (pins[i].Direction == LED_DIR_Control.PinDirection.Output)
                {
                    json.WriteValue("direction", "out");
                }
                else
                {
                    json.WriteValue("direction", "in");
                }

                json.WriteValue("stateHigh", pins[i].State);

                json.WriteEndSection();
            }

            json.WriteEndArray();

            json.WriteBeginArray("PWM");
            foreach (Control controlAdd in flowLayoutPanel_pwm.Controls)
            {
                if (controlAdd is PWMChannel_Control)
                {
                    json.WriteBeginSection();
                    PWMChannel_Control c = (PWMChannel_Control)controlAdd;
                    c.saveSettingsJSON(json);

                    json.WriteEndSection();
                }
            }

            json.WriteEndArray();
        }

        public void readSettings()
        {
            for (int i = 0; i < pins.Length; i++)
            {
                // Keys are 1-based, so pin 0 uses "Direction1" and "State1". Values other than
                // "Output"/"Input" or "1"/"0" leave the widget unchanged.
                String[] direction = host.SettingsFileSettings(deviceInfo, "DigitalIO", "Direction" + (i+1));
                String[] state = host.SettingsFileSettings(deviceInfo, "DigitalIO", "State" + (i + 1));
                if (direction != null && direction.Length > 0)
                {
                    if (direction[0] == "Output")
                    {
                        pins[i].Direction = LED_DIR_Control.PinDirection.Output;
                    }
                    else if (direction[0] == "Input")
                    {
                        pins[i].Direction = LED_DIR_Control.PinDirection.Input;
                    }
                }
                if (state != null && state.Length > 0)
                {
                    if (state[0].Equals("1"))
                    {
                        pins[i].State = true;
                    }
                    else if (state[0].Equals("0"))
                    {
                        pins[i].State = false;
                    }
                }
            }

            // These refreshes set each widget from the hardware readback, so what is finally shown
            // is the board's values.
            refreshDigitalDirections();
            refreshDigitalStates();
        }

        public String saveSettings()
        {
            return "";
        }

        public Control Control
        {
            get { return this; }
        }

        private void DigitalIO_Load(object sender, EventArgs e)
        {
            // The order matters: createPorts needs digitalIOResource and USBDevice already set,
            // and the refreshes need pins.
            device = host.OpenDevice(deviceInfo);
            digitalIOResource = (IDigitalIOResource)device;
            if (digitalIOResource is IOBoardDevice)
                USBDevice = (IOBoardDevice)digitalIOResource;
            else
                USBDevice = null;
            createPorts();

            refreshDigitalDirections();
            refreshDigitalStates();
        }

        private void createPorts()
        {
            // Digital IO is enabled before the line count is read.
            digitalIOResource.enableDigitalIO();
            
            int digital_lines = device.deviceParameter_int("DigitalIOLines");
            // The count must be at least one, because slot 0 is filled with the designer's widget
            // below.
            pins = new LED_DIR_Control[digital_lines];

            pins[0] = this.LED_DIR_Control1;
            for (int i = 1; i < digital_lines; i++)
            {
                // Each new widget gets its line index, which comes back as the index argument of
                // the two handlers.
                pins[i] = new LED_DIR_Control(i);
                pins[i].DirectionChanged += new LED_DIR_Control.delegate_DirectionChanged(LED_DIR_DirectionChanged);
                pins[i].StateChanged += new LED_DIR_Control.delegate_StateChanged(LED_DIR_StateChanged);

                flowLayoutPanel1.Controls.Add(pins[i]);
            }

            // Channel 0 is bound to the designer's pwmChannel_Control1, and later channels get new
            // widgets appended in order. Voltages and sample time are copied before the channel
            // itself is assigned.
            if (USBDevice != null && USBDevice.PWMGenerator != null && USBDevice.PWMGenerator.Channels.Length > 0)
            {
                groupBox_pwmMaster.Visible = true;

                int pwmChannels = USBDevice.PWMGenerator.Channels.Length;
                pwmChannel_Control1.Visible = true;
                pwmChannel_Control1.LogicHighVoltage = USBDevice.PWMGenerator.Channels[0].LogicHighVoltage;
                pwmChannel_Control1.LogicLowVoltage = USBDevice.PWMGenerator.Channels[0].LogicLowVoltage;
                pwmChannel_Control1.SampleTime = USBDevice.PWMGenerator.Channels[0].SampleTime;
                pwmChannel_Control1.PWMChannel = USBDevice.PWMGenerator.Channels[0];

                for (int i = 1; i < pwmChannels; i++)
                {
                    PWMChannel_Control p = new PWMChannel_Control(i);

                    p.LogicHighVoltage = USBDevice.PWMGenerator.Channels[i].LogicHighVoltage;
                    p.LogicLowVoltage = USBDevice.PWMGenerator.Channels[i].LogicLowVoltage;
                    p.SampleTime = USBDevice.PWMGenerator.Channels[i].SampleTime;

                    p.PWMChannel = USBDevice.PWMGenerator.Channels[i];

                    flowLayoutPanel_pwm.Controls.Add(p);
                }
            }
            else
                // Without a channel the hidden control is left out: under Mono a closing form
                // validates hidden boxes too, and its boxes have no channel to apply to.
                flowLayoutPanel_pwm.Controls.Remove(pwmChannel_Control1);
        }

        private void DigitalIO_SizeChanged(object sender, System.EventArgs e)
        {
        }

        private void refreshDigitalDirections()
        {
            bool[] directions = digitalIOResource.getDigitalDirections();
            // The loop is bounded by the shorter array, so a readback longer than DigitalIOLines
            // cannot index past pins. Any widgets beyond the readback keep their previous
            // direction.
            for (int i = 0; i < Math.Min(directions.Length, pins.Length); i++)
            {
                if (directions[i])
                {
                    pins[i].Direction = LED_DIR_Control.PinDirection.Input;
                }
                else
                {
                    pins[i].Direction = LED_DIR_Control.PinDirection.Output;
                }
            }
        }

        private void refreshDigitalStates()
        {
            // Any exception from the read is swallowed and the widgets keep their last levels. The
            // timer simply tries again on its next tick.
            try
            {
                bool[] states = digitalIOResource.getDigitalStates();
                for (int i = 0; i < Math.Min(states.Length, pins.Length); i++)
                {
                    pins[i].State = states[i];
                }
            }
            catch { }
        }

        /// <summary>
        /// The designer sets no Interval, so the Windows Forms default of 100 ms applies.
        /// </summary>
        private void timer_update_Tick(object sender, System.EventArgs e)
        {
            if (this.Visible)
            {
                refreshDigitalStates();
            }
        }

        private void DigitalIO_VisibleChanged(object sender, EventArgs e)
        {
            // Polling runs only while the control is shown; Dispose also switches the timer off.
            timer_update.Enabled = this.Visible;
        }
        

        private void LED_DIR_DirectionChanged(int index, LED_DIR_Control.PinDirection newDirection)
        {
            if (newDirection == LED_DIR_Control.PinDirection.Input)
            {
                // After writing the direction, all directions are re-read so the widgets show what
                // the hardware accepted. The host is then told, with true meaning input.
                digitalIOResource.setDigitalDirection(index, true);
            }
            else if (newDirection == LED_DIR_Control.PinDirection.Output)
            {
                digitalIOResource.setDigitalDirection(index, false);
            }
            refreshDigitalDirections();
            host.DigitalDirectionChanged(index, newDirection == LED_DIR_Control.PinDirection.Input);
        }

        private void LED_DIR_StateChanged(int index, bool newState)
        {
            // Only output pins are written. A change on an input pin does not reach the hardware,
            // and the next timer refresh puts back the hardware level.
            if (pins[index].Direction == LED_DIR_Control.PinDirection.Output)
                digitalIOResource.setDigitalState(index, newState);
        }

        private void groupBox1_SizeChanged(object sender, System.EventArgs e)
        {  
        }    

        private void tableLayoutPanel1_SizeChanged(object sender, System.EventArgs e)
        {
            // The pin panel's width follows the table minus an 18 px margin, with height 0 meaning
            // no limit, so pins wrap into rows. For example, a table 407 wide gives a maximum
            // width of 389.
            flowLayoutPanel1.MaximumSize = new Size(tableLayoutPanel1.Width - 18, 0);
        }

        #region pwm_control_master

        /// <summary>
        /// USBDevice is not checked here. These buttons sit in groupBox_pwmMaster, which is made
        /// visible only when a generator with channels exists. led1 shows the last button pressed
        /// and is not read back from the device.
        /// </summary>
        private void button_startPWM_Click(object sender, EventArgs e)
        {
            USBDevice.PWMGenerator.StartAllPWMChannelsSynchronously();
            led1.Value = true;
        }

        private void button_stopPWM_Click(object sender, EventArgs e)
        {
            USBDevice.PWMGenerator.StopAllPWMChannelsSynchronously();
            led1.Value = false;
        }

        #endregion pwm_control_master

        #region public_methods
        /// <summary>
        /// Lets code outside this control re-sync the direction widgets from the hardware.
        /// </summary>
        public void RefreshDigitalDirections()
        {
            refreshDigitalDirections();
        }
        #endregion public_methods
    }
}
