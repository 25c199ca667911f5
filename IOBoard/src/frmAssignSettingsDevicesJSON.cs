/*
 * Shows one row per entry of files, each with a drop-down of "(none)" plus every attached board,
 * and preselects for each entry the first board of its product not already given to an earlier
 * entry. OK first checks that no board is chosen twice; only then is each entry with a board added
 * to samedev, keyed by that board, and the dialog closes with OK. Cancel or closing the window
 * adds nothing.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

using Newtonsoft.Json;

namespace IOBoard
{
	/// <summary>
	/// Opening a settings file with more than one hardware entry: the user picks the attached
	/// board each entry is loaded on (or none). OK adds board -> entry to the caller's
	/// dictionary; Cancel leaves it empty and nothing is opened.
	/// </summary>
	public class frmAssignSettingsDevicesJSON : Form
	{
		private JavaScriptArray files;
		private PlugIn.DeviceInformation[] openedDevices;
		private Dictionary<PlugIn.DeviceInformation, JavaScriptObject> samedev;
		/// <summary>
		/// One drop-down per entry of files, at the same index; item k &gt; 0 of a drop-down stands
		/// for openedDevices[k - 1].
		/// </summary>
		private ComboBox[] deviceBoxes;
		private Button button_ok;
		private Button button_cancel;

		public frmAssignSettingsDevicesJSON(JavaScriptArray files, PlugIn.DeviceInformation[] openedDevices,
			ref Dictionary<PlugIn.DeviceInformation, JavaScriptObject> samedev, frmMain host)
		{
			this.files = files;
			this.openedDevices = openedDevices;
			// The dictionary instance is the caller's, so the assignments made on OK reach it.
			this.samedev = samedev;

			this.Text = "Assign Settings to Devices";
			this.StartPosition = FormStartPosition.CenterParent;
			this.FormBorderStyle = FormBorderStyle.FixedDialog;
			this.MinimizeBox = false;
			this.MaximizeBox = false;
			this.ShowInTaskbar = false;

			Label label_info = new Label();
			label_info.Location = new Point(12, 12);
			label_info.Size = new Size(436, 30);
			label_info.Text = "The settings file holds settings for more than one device. Choose the device each one is loaded on:";
			this.Controls.Add(label_info);

			// Marks boards already preselected: for example, two entries of product X with boards
			// X#1 and X#2 attached start on items 1 and 2 rather than both on item 1.
			bool[] taken = new bool[openedDevices.Length];
			deviceBoxes = new ComboBox[files.Count];
			int y = 48;
			for (int i = 0; i < files.Count; i++)
			{
				// Every item of files must be a JavaScriptObject, or this cast throws; a missing
				// Name or ProductName stays null and shows as empty text in the label.
				JavaScriptObject entry = (JavaScriptObject)files[i];
				object name, productName;
				entry.TryGetValue("Name", out name);
				entry.TryGetValue("ProductName", out productName);

				Label label_entry = new Label();
				label_entry.Location = new Point(12, y + 3);
				label_entry.Size = new Size(200, 20);
				label_entry.Text = name + " (" + productName + ")";
				this.Controls.Add(label_entry);

				deviceBoxes[i] = new ComboBox();
				deviceBoxes[i].DropDownStyle = ComboBoxStyle.DropDownList;
				deviceBoxes[i].Location = new Point(218, y);
				deviceBoxes[i].Size = new Size(230, 20);
				deviceBoxes[i].Items.Add("(none)");
				int preselect = 0;
				for (int d = 0; d < openedDevices.Length; d++)
				{
					deviceBoxes[i].Items.Add(openedDevices[d].USBDriver.ProductName + " (" + openedDevices[d].SerialNumber + ")");
					// Each entry starts on the first free board of its product.
					if (preselect == 0 && !taken[d] && productName != null &&
						openedDevices[d].USBDriver.ProductName == productName.ToString())
					{
						preselect = d + 1;
						taken[d] = true;
					}
				}
				// An entry whose product matches no free board starts on "(none)".
				deviceBoxes[i].SelectedIndex = preselect;
				this.Controls.Add(deviceBoxes[i]);
				y += 28;
			}

			button_ok = new Button();
			button_ok.Text = "OK";
			button_ok.Location = new Point(292, y + 8);
			// OK has no DialogResult of its own, so the form stays open until button_ok_Click sets
			// one after its check.
			button_ok.Click += new EventHandler(button_ok_Click);

			button_cancel = new Button();
			button_cancel.Text = "Cancel";
			button_cancel.Location = new Point(373, y + 8);
			button_cancel.DialogResult = DialogResult.Cancel;

			this.Controls.Add(button_ok);
			this.Controls.Add(button_cancel);
			this.AcceptButton = button_ok;
			this.CancelButton = button_cancel;
			this.ClientSize = new Size(460, y + 42);
		}

		private void button_ok_Click(object sender, EventArgs e)
		{
			// A board can take the settings of one entry only.
			for (int i = 0; i < deviceBoxes.Length; i++)
			{
				// Compares each row with every earlier row; rows left on "(none)" (index 0) may
				// repeat.
				for (int j = 0; j < i; j++)
				{
					if (deviceBoxes[i].SelectedIndex > 0 && deviceBoxes[i].SelectedIndex == deviceBoxes[j].SelectedIndex)
					{
						MessageBox.Show("Each device can be chosen for one entry only.", "Assign Settings",
							MessageBoxButtons.OK, MessageBoxIcon.Warning);
						return;
					}
				}
			}

			for (int i = 0; i < deviceBoxes.Length; i++)
			{
				if (deviceBoxes[i].SelectedIndex > 0)
					samedev.Add(openedDevices[deviceBoxes[i].SelectedIndex - 1], (JavaScriptObject)files[i]);
			}
			this.DialogResult = DialogResult.OK;
		}
	}
}
