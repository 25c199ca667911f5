using System;
using System.Collections;
using System.Drawing;
using System.Windows.Forms;

namespace IOBoard
{
	/// <summary>
	/// The update server's answer when an update is available: its Message, and the other
	/// "Key|Value" lines it sent (such as the new Version and Notes). When it names a URL, the
	/// Download button hands that address to the desktop's opener.
	/// </summary>
	public class Updates : Form
	{
		private Label label_message;
		private TextBox textBox_details;
		private Button button_download;
		private Button button_close;
		private string url;

		public Updates(frmMain owner, Hashtable reply)
		{
			this.Owner = owner;
			this.Text = "Updates";
			this.ClientSize = new Size(440, 260);
			this.StartPosition = FormStartPosition.CenterParent;
			this.FormBorderStyle = FormBorderStyle.FixedDialog;
			this.MinimizeBox = false;
			this.MaximizeBox = false;
			this.ShowInTaskbar = false;

			label_message = new Label();
			label_message.Location = new Point(12, 12);
			label_message.Size = new Size(416, 40);
			label_message.Text = reply.ContainsKey("Message") ? reply["Message"].ToString() : "An update is available.";

			// Every other line of the reply, in key order.
			ArrayList keys = new ArrayList(reply.Keys);
			keys.Sort();
			string details = "";
			foreach (string key in keys)
			{
				if (key == "Available" || key == "Message") continue;
				details += key + ": " + reply[key].ToString().TrimEnd('\0') + Environment.NewLine;
			}

			textBox_details = new TextBox();
			textBox_details.Location = new Point(12, 56);
			textBox_details.Size = new Size(416, 160);
			textBox_details.Multiline = true;
			textBox_details.ReadOnly = true;
			textBox_details.ScrollBars = ScrollBars.Vertical;
			textBox_details.Text = details;

			if (reply.ContainsKey("URL"))
				url = reply["URL"].ToString().TrimEnd('\0');

			button_download = new Button();
			button_download.Text = "Download";
			button_download.Location = new Point(272, 226);
			button_download.Enabled = url != null;
			button_download.Click += new EventHandler(button_download_Click);

			button_close = new Button();
			button_close.Text = "Close";
			button_close.Location = new Point(353, 226);
			button_close.DialogResult = DialogResult.Cancel;

			this.Controls.Add(label_message);
			this.Controls.Add(textBox_details);
			this.Controls.Add(button_download);
			this.Controls.Add(button_close);
			this.CancelButton = button_close;
		}

		private void button_download_Click(object sender, EventArgs e)
		{
			// Off Windows the address goes to the desktop's opener, xdg-open.
			if (Environment.OSVersion.Platform == PlatformID.Unix)
				System.Diagnostics.Process.Start("xdg-open", url);
			else
				System.Diagnostics.Process.Start(url);
			this.DialogResult = DialogResult.OK;
		}
	}
}
