using System;
using System.Drawing;
using System.Windows.Forms;
using PlugIn;
using NationalInstruments.VisaNS;

namespace IOBoard_Device_Blackfin
{
    /// <summary>
    /// Dialog listing what the board reports about itself: USB identity, serial number, firmware
    /// and hardware revisions and its power source.
    /// </summary>
    class frmDeviceInfo : Form
    {
        public UsbRaw USBDevice;
        private Device device;
        private ListView listView_info = new ListView();

        public frmDeviceInfo(IOBoardDevice dev)
        {
            device = (Device)dev;
            listView_info.View = View.Details;
            listView_info.FullRowSelect = true;
            listView_info.HeaderStyle = ColumnHeaderStyle.Nonclickable;
            listView_info.Columns.Add("Property", 130);
            listView_info.Columns.Add("Value", 240);
            listView_info.SetBounds(8, 8, 376, 184);
            Button button_ok = new Button();
            button_ok.Text = "OK";
            button_ok.DialogResult = DialogResult.OK;
            button_ok.SetBounds(309, 200, 75, 23);
            Controls.Add(listView_info);
            Controls.Add(button_ok);
            AcceptButton = button_ok;
            ClientSize = new Size(392, 231);
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = MinimizeBox = false;
            StartPosition = FormStartPosition.CenterParent;
            Text = "Device Info";
            Load += new EventHandler(frmDeviceInfo_Load);
        }

        private void frmDeviceInfo_Load(object sender, EventArgs e)
        {
            tri_version ver = device.FirmwareVersion;
            string[][] rows = {
                new string[] { "Product", USBDevice.ModelName },
                new string[] { "Manufacturer", USBDevice.ManufacturerName },
                new string[] { "Vendor ID", "0x" + USBDevice.ManufacturerID.ToString("X4") },
                new string[] { "Product ID", "0x" + USBDevice.ModelCode.ToString("X4") },
                new string[] { "Serial Number", device.SerialNumber() },
                new string[] { "Firmware", ver.Major.ToString("X") + "." + ver.Minor.ToString("X2") },
                new string[] { "Hardware Revision", device.HardwareRevision.ToString() },
                new string[] { "Power", device.IsOnExternalPower ? "External supply" : "USB" },
                new string[] { "USB Resource", USBDevice.ResourceName } };
            foreach (string[] row in rows)
                listView_info.Items.Add(new ListViewItem(row));
        }
    }
}
