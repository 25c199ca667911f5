/*
 * A fixed-size dialog that, when loaded, asks the native IOBoard_ARM library about the board
 * behind USBDevice and puts each answer in a read-only text box next to its caption. The rows are
 * built in a loop over captions, 24 pixels apart, so the tab order alternates label and box, and
 * the OK button and the client height move down with each caption. OK is both the accept and the
 * cancel button, so Enter and Escape both close the dialog with DialogResult.OK. If the native
 * call reports failure, only the first box gets a message and the others stay empty.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using System.Text;

namespace IOBoard_Device_ARM
{
	/// <summary>
	/// Shows what the board reports about itself: USB ids and names, serial number, model,
	/// firmware version, USB speed and the firmware's build time and date.
	/// Device.ShowDeviceInfo sets USBDevice before showing the dialog.
	/// </summary>
	public class frmDeviceInfo : System.Windows.Forms.Form
	{
		/// <summary>
		/// Native device handle passed to ExtendedDeviceInfo in the load handler; it must be set
		/// before the form is shown, because the query runs only once, on Load.
		/// </summary>
		public IntPtr USBDevice = new IntPtr(0);
		private global::PlugIn.IDevicePlugin ioBoardPlugin;
		private System.Windows.Forms.Label[] labels;
		private System.Windows.Forms.TextBox[] values;
		private System.Windows.Forms.Button button_ok;

		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;

		/// <summary>
		/// The index of each caption is the index of the text box the load handler writes, so
		/// reordering captions means reordering those assignments as well.
		/// </summary>
		private static readonly string[] captions = new string[] {"Vendor ID:", "Product ID:", "Manufacturer:", "Product:", "Serial Number:",
			"Model:", "Firmware Version:", "USB Speed:", "Build Time:", "Build Date:"};

		[System.Runtime.InteropServices.DllImport("IOBoard_ARM.dll", CharSet = System.Runtime.InteropServices.CharSet.Ansi)]
		private static extern bool ExtendedDeviceInfo(IntPtr device, ref int vID, ref int pID, ref StringBuilder mfgName, ref StringBuilder productName, ref StringBuilder serNum, ref StringBuilder modelNum, ref int versionMajor, ref int versionMinor, ref StringBuilder USBspeed, ref StringBuilder buildTime, ref StringBuilder buildDate);

		/// <summary>
		/// With a null plugin the title stays "Device Info" instead of taking the plugin's product
		/// name.
		/// </summary>
		public frmDeviceInfo(global::PlugIn.IDevicePlugin ioBoardPlugin)
		{
			this.ioBoardPlugin = ioBoardPlugin;

			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.labels = new System.Windows.Forms.Label[captions.Length];
			this.values = new System.Windows.Forms.TextBox[captions.Length];
			this.button_ok = new System.Windows.Forms.Button();
			this.SuspendLayout();
			for (int i = 0; i < captions.Length; i++)
			{
				// 
				// label / value row i
				// 
				this.labels[i] = new System.Windows.Forms.Label();
				this.labels[i].Location = new System.Drawing.Point(8, 12 + i * 24);
				this.labels[i].Name = "label" + (i + 1);
				this.labels[i].Size = new System.Drawing.Size(104, 16);
				this.labels[i].TabIndex = 2 * i;
				this.labels[i].Text = captions[i];
				this.labels[i].TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
				this.values[i] = new System.Windows.Forms.TextBox();
				this.values[i].Location = new System.Drawing.Point(112, 10 + i * 24);
				this.values[i].Name = "textBox" + (i + 1);
				this.values[i].ReadOnly = true;
				this.values[i].Size = new System.Drawing.Size(216, 20);
				this.values[i].TabIndex = 2 * i + 1;
				this.Controls.Add(this.labels[i]);
				this.Controls.Add(this.values[i]);
			}
			// 
			// button_ok
			// 
			this.button_ok.DialogResult = System.Windows.Forms.DialogResult.OK;
			this.button_ok.Location = new System.Drawing.Point(128, 12 + captions.Length * 24);
			this.button_ok.Name = "button_ok";
			this.button_ok.Size = new System.Drawing.Size(80, 24);
			this.button_ok.TabIndex = 2 * captions.Length;
			this.button_ok.Text = "OK";
			// 
			// frmDeviceInfo
			// 
			this.AcceptButton = this.button_ok;
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.CancelButton = this.button_ok;
			this.ClientSize = new System.Drawing.Size(336, 48 + captions.Length * 24);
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
		#endregion

		private void frmDeviceInfo_Load(object sender, System.EventArgs e)
		{
			if (ioBoardPlugin != null)
				this.Text = ioBoardPlugin.ProductName + " Device Info";

			int vID = 0, pID = 0;
			int versionMajor = 0;
			int versionMinor = 0;
			StringBuilder mfgName = new StringBuilder();
			StringBuilder productName = new StringBuilder();
			StringBuilder serNum = new StringBuilder();
			StringBuilder modelNum = new StringBuilder();
			StringBuilder speed = new StringBuilder();
			StringBuilder buildTime = new StringBuilder();
			StringBuilder buildDate = new StringBuilder();
			// Every number starts at 0 and every builder starts empty, so anything the library
			// leaves unwritten shows as 0 or blank.
			if (!ExtendedDeviceInfo(USBDevice, ref vID, ref pID, ref mfgName, ref productName, ref serNum, ref modelNum, ref versionMajor, ref versionMinor, ref speed, ref buildTime, ref buildDate))
			{
				values[0].Text = "The device did not answer.";
				return;
			}
			// The ids are padded to four hex digits, so 1240 is shown as "0x04D8".
			values[0].Text = "0x" + vID.ToString("X4");
			values[1].Text = "0x" + pID.ToString("X4");
			values[2].Text = mfgName.ToString();
			values[3].Text = productName.ToString();
			values[4].Text = serNum.ToString();
			values[5].Text = modelNum.ToString();
			// Shown the way the firmware upgrade dialog shows it.
			values[6].Text = versionMajor.ToString("X") + "." + versionMinor.ToString("X2");
			values[7].Text = speed.ToString();
			values[8].Text = buildTime.ToString();
			values[9].Text = buildDate.ToString();
		}
	}
}
