using System;
using System.Drawing;
using System.Windows.Forms;
using NationalInstruments.VisaNS;

namespace IOBoard_Device_RED2
{
    /// <summary>
    /// Dialog listing what the board reports about itself: USB identity, serial number, firmware
    /// and hardware revisions and whether an analog calibration is stored.
    /// </summary>
    internal class frmDeviceInfo : System.Windows.Forms.Form
    {
        public RED2UsbRaw USBDevice;
        private Device device;
        private System.Windows.Forms.ListView listView_info;
        private System.Windows.Forms.ColumnHeader columnHeader_property;
        private System.Windows.Forms.ColumnHeader columnHeader_value;
        private System.Windows.Forms.Button button_ok;

        public frmDeviceInfo(Device dev)
        {
            InitializeComponent();
            device = dev;
        }

        private void InitializeComponent()
        {
            this.listView_info = new System.Windows.Forms.ListView();
            this.columnHeader_property = new System.Windows.Forms.ColumnHeader();
            this.columnHeader_value = new System.Windows.Forms.ColumnHeader();
            this.button_ok = new System.Windows.Forms.Button();
            this.SuspendLayout();
            //
            // listView_info
            //
            this.listView_info.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.columnHeader_property,
            this.columnHeader_value});
            this.listView_info.FullRowSelect = true;
            this.listView_info.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.Nonclickable;
            this.listView_info.Location = new System.Drawing.Point(8, 8);
            this.listView_info.Name = "listView_info";
            this.listView_info.Size = new System.Drawing.Size(376, 184);
            this.listView_info.TabIndex = 0;
            this.listView_info.View = System.Windows.Forms.View.Details;
            //
            // columnHeader_property
            //
            this.columnHeader_property.Text = "Property";
            this.columnHeader_property.Width = 130;
            //
            // columnHeader_value
            //
            this.columnHeader_value.Text = "Value";
            this.columnHeader_value.Width = 240;
            //
            // button_ok
            //
            this.button_ok.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.button_ok.Location = new System.Drawing.Point(309, 200);
            this.button_ok.Name = "button_ok";
            this.button_ok.Size = new System.Drawing.Size(75, 23);
            this.button_ok.TabIndex = 1;
            this.button_ok.Text = "OK";
            //
            // frmDeviceInfo
            //
            this.AcceptButton = this.button_ok;
            this.ClientSize = new System.Drawing.Size(392, 231);
            this.Controls.Add(this.listView_info);
            this.Controls.Add(this.button_ok);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmDeviceInfo";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Device Info";
            this.Load += new System.EventHandler(this.frmDeviceInfo_Load);
            this.ResumeLayout(false);
        }

        private void frmDeviceInfo_Load(object sender, System.EventArgs e)
        {
            global::PlugIn.tri_version ver = device.FirmwareVersion;
            addRow("Product", USBDevice.ModelName);
            addRow("Manufacturer", USBDevice.ManufacturerName);
            addRow("Vendor ID", "0x" + USBDevice.ManufacturerID.ToString("X4"));
            addRow("Product ID", "0x" + USBDevice.ModelCode.ToString("X4"));
            addRow("Serial Number", device.SerialNumber());
            addRow("Firmware", ver.Major.ToString("X") + "." + ver.Minor.ToString("X2"));
            addRow("Hardware Revision", device.HardwareRevision.ToString());
            addRow("Analog Calibration", device.IsCalibrated() ? "Stored" : "Defaults");
            addRow("USB Resource", USBDevice.ResourceName);
        }

        private void addRow(string property, string value)
        {
            listView_info.Items.Add(new ListViewItem(new string[] { property, value }));
        }
    }
}
