/*
 * Builds the About list from the device plug-ins (null entries skipped) and then the feature
 * plug-ins, asking each for its AboutControl as it is listed. The list and aboutControls are
 * filled in step, so a list index is also the index of that entry's control; choosing an entry
 * moves that control into the right-hand panel.
 */
using System;
using System.Collections;
using System.Drawing;
using System.Windows.Forms;

namespace IOBoard
{
	/// <summary>
	/// Help > About: the program's version and every loaded device and feature plug-in; selecting
	/// a plug-in shows its AboutControl.
	/// </summary>
	public class frmAbout : Form
	{
		private Label label_version;
		private ListBox listBox_plugins;
		private Panel panel_about;
		private Button button_ok;

		// AboutControl of each list entry, in list order.
		private ArrayList aboutControls = new ArrayList();

		public frmAbout(PlugIn.IDevicePlugin[] ipi, ArrayList features)
		{
			this.Text = "About " + Application.ProductName;
			this.ClientSize = new Size(560, 340);
			this.StartPosition = FormStartPosition.CenterParent;
			this.FormBorderStyle = FormBorderStyle.FixedDialog;
			this.MinimizeBox = false;
			this.MaximizeBox = false;
			this.ShowInTaskbar = false;

			label_version = new Label();
			label_version.Location = new Point(12, 12);
			label_version.Size = new Size(536, 20);
			label_version.Font = new Font("Verdana", 9f, FontStyle.Bold);
			label_version.Text = Application.ProductName + " Version " + Application.ProductVersion;

			listBox_plugins = new ListBox();
			listBox_plugins.Location = new Point(12, 40);
			listBox_plugins.Size = new Size(200, 250);
			listBox_plugins.SelectedIndexChanged += new EventHandler(listBox_plugins_SelectedIndexChanged);

			panel_about = new Panel();
			panel_about.Location = new Point(220, 40);
			panel_about.Size = new Size(328, 250);
			panel_about.BorderStyle = BorderStyle.FixedSingle;

			button_ok = new Button();
			button_ok.Text = "OK";
			button_ok.Location = new Point(473, 302);
			button_ok.DialogResult = DialogResult.OK;

			this.Controls.Add(label_version);
			this.Controls.Add(listBox_plugins);
			this.Controls.Add(panel_about);
			this.Controls.Add(button_ok);
			// Enter and Esc both press OK, so the dialog always closes with DialogResult.OK.
			this.AcceptButton = button_ok;
			this.CancelButton = button_ok;

			// ipi may be null, and then only features are listed; features must not be null, since
			// the foreach over it would throw.
			if (ipi != null)
			{
				foreach (PlugIn.IDevicePlugin device in ipi)
				{
					if (device == null) continue;
					listBox_plugins.Items.Add("Device: " + device.Name);
					aboutControls.Add(device.AboutControl());
				}
			}
			foreach (PlugIn.IFeaturePlugin feature in features)
			{
				listBox_plugins.Items.Add("Feature: " + feature.Name);
				aboutControls.Add(feature.AboutControl());
			}
			// Setting SelectedIndex raises SelectedIndexChanged, so the first entry's control
			// shows on opening; with nothing listed the panel stays empty.
			if (listBox_plugins.Items.Count > 0)
				listBox_plugins.SelectedIndex = 0;
		}

		private void listBox_plugins_SelectedIndexChanged(object sender, EventArgs e)
		{
			// Clear takes the previous control off the panel without disposing it, so the same
			// control shows again when its entry is reselected.
			panel_about.Controls.Clear();
			// A plug-in whose AboutControl is null, or not a Control, leaves the panel blank.
			Control about = aboutControls[listBox_plugins.SelectedIndex] as Control;
			if (about != null)
			{
				about.Location = new Point(0, 0);
				panel_about.Controls.Add(about);
			}
		}
	}
}
