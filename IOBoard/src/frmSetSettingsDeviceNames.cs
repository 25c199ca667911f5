using System;
using System.Drawing;
using System.Windows.Forms;

namespace IOBoard
{
	/// <summary>
	/// Before a settings file with several devices is saved, the user names each device's entry
	/// (the name is what the assignment dialog shows when the file is opened). OK writes the
	/// names into the array the caller passed; Cancel keeps the names it had.
	/// </summary>
	public class frmSetSettingsDeviceNames : Form
	{
		private NameDevices[] set;
		private TextBox[] nameBoxes;
		private Button button_ok;
		private Button button_cancel;

		public frmSetSettingsDeviceNames(ref NameDevices[] set, frmMain host)
		{
			// The array itself is shared with the caller, so its entries are renamed in place.
			this.set = set;

			this.Text = "Name Devices";
			this.StartPosition = FormStartPosition.CenterParent;
			this.FormBorderStyle = FormBorderStyle.FixedDialog;
			this.MinimizeBox = false;
			this.MaximizeBox = false;
			this.ShowInTaskbar = false;

			Label label_info = new Label();
			label_info.Location = new Point(12, 12);
			label_info.Size = new Size(396, 30);
			label_info.Text = "Settings are saved for more than one device. Enter a name for each device's settings:";
			this.Controls.Add(label_info);

			nameBoxes = new TextBox[set.Length];
			int y = 48;
			for (int i = 0; i < set.Length; i++)
			{
				Label label_device = new Label();
				label_device.Location = new Point(12, y + 3);
				label_device.Size = new Size(200, 20);
				label_device.Text = set[i].ProductName + " (" + set[i].SerialNumber + ")";
				this.Controls.Add(label_device);

				nameBoxes[i] = new TextBox();
				nameBoxes[i].Location = new Point(218, y);
				nameBoxes[i].Size = new Size(190, 20);
				nameBoxes[i].Text = set[i].name;
				this.Controls.Add(nameBoxes[i]);
				y += 28;
			}

			button_ok = new Button();
			button_ok.Text = "OK";
			button_ok.Location = new Point(252, y + 8);
			button_ok.DialogResult = DialogResult.OK;
			button_ok.Click += new EventHandler(button_ok_Click);

			button_cancel = new Button();
			button_cancel.Text = "Cancel";
			button_cancel.Location = new Point(333, y + 8);
			button_cancel.DialogResult = DialogResult.Cancel;

			this.Controls.Add(button_ok);
			this.Controls.Add(button_cancel);
			this.AcceptButton = button_ok;
			this.CancelButton = button_cancel;
			this.ClientSize = new Size(420, y + 42);
		}

		private void button_ok_Click(object sender, EventArgs e)
		{
			for (int i = 0; i < set.Length; i++)
			{
				set[i].name = nameBoxes[i].Text;
			}
		}
	}
}
