/*
 * Sends the board's ADC input settings to the device as soon as the user commits a choice in a
 * combo box. The constructor opens the device through the host and keeps it as a Device, whose
 * device handle every handler uses. Each handler sends the selected item's index as the value of
 * one control request and picks the setting through the last argument.
 */
using System;
using System.Windows.Forms;
using PlugIn;

namespace IOBoard_Device_RED2
{
    public partial class ctlAdvanced : UserControl
    {
        private DeviceInformation devInfo;
        private Device USBDevice;

        public ctlAdvanced(DeviceInformation DevInfo, IOBoardHost host)
        {
            InitializeComponent();
            this.devInfo = DevInfo;
            
            // The host's returned object must be this assembly's Device, or the cast throws.
            IOBoardDevice dev = (IOBoardDevice)host.OpenDevice(this.devInfo);
            this.USBDevice = (Device)dev;
        }

        // RED2 Input Side Controls
        private void comboBox_adc1posAttenuation_SelectionChangeCommitted(object sender, EventArgs e)
        {
            ComboBox cb = (ComboBox)sender;
            // In the last argument, the high digit picks the setting (0x1_ positive attenuation,
            // 0x2_ negative attenuation, 0x0_ gain) and the low digit picks the channel, 0 for
            // channel 1 and 1 for channel 2. The value is the item's list position, so reordering
            // the combo items changes what is sent.
            this.USBDevice.device.ControlOut(0x43, 0x22, (short)cb.SelectedIndex, 0x10);
        }

        private void comboBox_adc1negAttenuation_SelectionChangeCommitted(object sender, EventArgs e)
        {
            ComboBox cb = (ComboBox)sender;
            this.USBDevice.device.ControlOut(0x43, 0x22, (short)cb.SelectedIndex, 0x20);
        }

        private void comboBox_adc1Gain_SelectionChangeCommitted(object sender, EventArgs e)
        {
            ComboBox cb = (ComboBox)sender;
            // For gain, the index runs from 0 to 4 across the five gain items.
            this.USBDevice.device.ControlOut(0x43, 0x22, (short)cb.SelectedIndex, 0x00);
        }

        private void comboBox_adc2posAttenuation_SelectionChangeCommitted(object sender, EventArgs e)
        {
            ComboBox cb = (ComboBox)sender;
            this.USBDevice.device.ControlOut(0x43, 0x22, (short)cb.SelectedIndex, 0x11);
        }

        private void comboBox_adc2negAttenuation_SelectionChangeCommitted(object sender, EventArgs e)
        {
            ComboBox cb = (ComboBox)sender;
            this.USBDevice.device.ControlOut(0x43, 0x22, (short)cb.SelectedIndex, 0x21);
        }

        private void comboBox_adc2gain_SelectionChangeCommitted(object sender, EventArgs e)
        {
            ComboBox cb = (ComboBox)sender;
            this.USBDevice.device.ControlOut(0x43, 0x22, (short)cb.SelectedIndex, 0x01);
        }

        // RED2 Output Side Controls
        private void comboBox_outputVoltageRange_SelectionChangeCommitted(object sender, EventArgs e)
        {
        }

        private void comboBox_pgaGain_SelectionChangeCommitted(object sender, EventArgs e)
        {
        }
    }
}
