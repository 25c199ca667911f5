using System;
using System.Drawing;
using System.Windows.Forms;

namespace IOBoard_Device_REDWexp
{
    /// <summary>
    /// Dialog listing what the driver knows of the board: its product, the id it is listed under,
    /// its hardware revision and the directions and states of its digital lines, read over the
    /// radio as the dialog opens.
    /// </summary>
    class frmDeviceInfo : Form
    {
        public frmDeviceInfo(Device device, PlugIn plugin)
        {
            ListView listView_info = new ListView();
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

            // Lines 1 to 8 in order: in/out, 1 for high.
            string directions = "", states = "";
            bool[] d = device.getDigitalDirections(), s = device.getDigitalStates();
            for (int i = 0; i < d.Length; i++)
            {
                directions += d[i] ? "in " : "out ";
                states += s[i] ? "1" : "0";
            }
            string[][] rows = {
                new string[] { "Product", plugin.Name },
                new string[] { "Listed As", plugin.ProductName },
                new string[] { "Serial Number", device.SerialNumber() },
                new string[] { "Hardware Revision", device.HardwareRevision.ToString() },
                new string[] { "Directions 1-8", directions },
                new string[] { "Levels 1-8", states } };
            foreach (string[] row in rows)
                listView_info.Items.Add(new ListViewItem(row));
        }
    }
}
