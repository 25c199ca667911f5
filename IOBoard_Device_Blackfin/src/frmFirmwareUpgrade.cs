/*
 * A modal dialog that flashes new firmware onto a USB-attached board and then checks it. On load
 * it picks a firmware file, either a fixed file name in a folder taken from the registry or one
 * chosen by the user, and shows the version the board reports. The Upgrade click parses the file
 * as Intel HEX records into a 1 MB image, then erases six blocks, writes the image in 256-byte
 * bursts and reads each burst back to compare, all through vendor control transfers on USBDevice.
 * The canClose flag blocks closing while that sequence runs.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using System.IO;
using NationalInstruments.VisaNS;
using PlugIn;
using Microsoft.Win32;

namespace IOBoard_Device_Blackfin
{
	/// <summary>
	/// Summary description for frmFirmwareUpgrade.
	/// </summary>
	public class frmFirmwareUpgrade : System.Windows.Forms.Form
	{
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.OpenFileDialog openFileDialog1;
		private System.Windows.Forms.Button button_upgrade;
		private System.Windows.Forms.GroupBox groupBox1;
		private System.Windows.Forms.Label label3;
		private System.Windows.Forms.ProgressBar progressBar1;
		private System.Windows.Forms.Label label4;
		private System.Windows.Forms.ProgressBar progressBar2;
		private System.Windows.Forms.ProgressBar progressBar3;
		private System.Windows.Forms.Label label5;
		private System.Windows.Forms.PictureBox checkMark1;
		private System.Windows.Forms.PictureBox checkMark2;
		private System.Windows.Forms.PictureBox checkMark3;
		private System.Windows.Forms.PictureBox arrowBox3;
		private System.Windows.Forms.PictureBox arrowBox2;
		private System.Windows.Forms.PictureBox arrowBox1;
		private System.Windows.Forms.Label label6;
		private System.Windows.Forms.TextBox textBox_current;
		private System.Windows.Forms.TextBox textBox_path;

		/// <summary>
		/// The caller must assign this before the form loads, since Load reads the version through
		/// it at once.
		/// </summary>
		public UsbRaw USBDevice;
		/// <summary>
		/// The cast throws InvalidCastException if the device passed in is not a Device.
		/// </summary>
		private Device device;
		/// <summary>
		/// Cleared for the whole upgrade; every exit path from the click handler sets it back to
		/// true before calling Close, or the close would be cancelled.
		/// </summary>
		private bool canClose = true;
		
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;

		public frmFirmwareUpgrade(IOBoardDevice dev)
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();

			device = (Device)dev;
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if (components != null) 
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
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmFirmwareUpgrade));
			this.label1 = new System.Windows.Forms.Label();
			this.label2 = new System.Windows.Forms.Label();
			this.openFileDialog1 = new System.Windows.Forms.OpenFileDialog();
			this.button_upgrade = new System.Windows.Forms.Button();
			this.groupBox1 = new System.Windows.Forms.GroupBox();
			this.label5 = new System.Windows.Forms.Label();
			this.progressBar3 = new System.Windows.Forms.ProgressBar();
			this.progressBar2 = new System.Windows.Forms.ProgressBar();
			this.label4 = new System.Windows.Forms.Label();
			this.progressBar1 = new System.Windows.Forms.ProgressBar();
			this.label3 = new System.Windows.Forms.Label();
			this.checkMark3 = new System.Windows.Forms.PictureBox();
			this.checkMark2 = new System.Windows.Forms.PictureBox();
			this.checkMark1 = new System.Windows.Forms.PictureBox();
			this.arrowBox1 = new System.Windows.Forms.PictureBox();
			this.arrowBox2 = new System.Windows.Forms.PictureBox();
			this.arrowBox3 = new System.Windows.Forms.PictureBox();
			this.label6 = new System.Windows.Forms.Label();
			this.textBox_current = new System.Windows.Forms.TextBox();
			this.textBox_path = new System.Windows.Forms.TextBox();
			this.groupBox1.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.checkMark3)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.checkMark2)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.checkMark1)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.arrowBox1)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.arrowBox2)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.arrowBox3)).BeginInit();
			this.SuspendLayout();
			// 
			// label1
			// 
			this.label1.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.label1.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.label1.ForeColor = System.Drawing.Color.Red;
			this.label1.Location = new System.Drawing.Point(0, 0);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(456, 31);
			this.label1.TabIndex = 0;
			this.label1.Text = "WARNING: Do not disconnect the device during Flash programming!";
			this.label1.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// label2
			// 
			this.label2.Location = new System.Drawing.Point(8, 64);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(80, 16);
			this.label2.TabIndex = 1;
			this.label2.Text = "Upgrade To:";
			this.label2.TextAlign = System.Drawing.ContentAlignment.BottomLeft;
			// 
			// openFileDialog1
			// 
			this.openFileDialog1.DefaultExt = "*.ldr";
			this.openFileDialog1.Filter = "Firmware Files|*.ldr|All Files|*.*";
			this.openFileDialog1.ReadOnlyChecked = true;
			this.openFileDialog1.Title = "Select Firmware File";
			this.openFileDialog1.FileOk += new System.ComponentModel.CancelEventHandler(this.openFileDialog1_FileOk);
			// 
			// button_upgrade
			// 
			this.button_upgrade.BackColor = System.Drawing.Color.Red;
			this.button_upgrade.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.button_upgrade.ForeColor = System.Drawing.Color.Yellow;
			this.button_upgrade.Location = new System.Drawing.Point(104, 96);
			this.button_upgrade.Name = "button_upgrade";
			this.button_upgrade.Size = new System.Drawing.Size(240, 24);
			this.button_upgrade.TabIndex = 4;
			this.button_upgrade.Text = "Upgrade Flash";
			this.button_upgrade.UseVisualStyleBackColor = false;
			this.button_upgrade.Click += new System.EventHandler(this.button_upgrade_Click);
			// 
			// groupBox1
			// 
			this.groupBox1.Controls.Add(this.label5);
			this.groupBox1.Controls.Add(this.progressBar3);
			this.groupBox1.Controls.Add(this.progressBar2);
			this.groupBox1.Controls.Add(this.label4);
			this.groupBox1.Controls.Add(this.progressBar1);
			this.groupBox1.Controls.Add(this.label3);
			this.groupBox1.Controls.Add(this.checkMark3);
			this.groupBox1.Controls.Add(this.checkMark2);
			this.groupBox1.Controls.Add(this.checkMark1);
			this.groupBox1.Controls.Add(this.arrowBox1);
			this.groupBox1.Controls.Add(this.arrowBox2);
			this.groupBox1.Controls.Add(this.arrowBox3);
			this.groupBox1.Location = new System.Drawing.Point(104, 136);
			this.groupBox1.Name = "groupBox1";
			this.groupBox1.Size = new System.Drawing.Size(240, 104);
			this.groupBox1.TabIndex = 5;
			this.groupBox1.TabStop = false;
			this.groupBox1.Text = "Status";
			// 
			// label5
			// 
			this.label5.Location = new System.Drawing.Point(40, 72);
			this.label5.Name = "label5";
			this.label5.Size = new System.Drawing.Size(112, 16);
			this.label5.TabIndex = 8;
			this.label5.Text = "Verify Programming:";
			this.label5.TextAlign = System.Drawing.ContentAlignment.BottomLeft;
			// 
			// progressBar3
			// 
			this.progressBar3.Location = new System.Drawing.Point(152, 72);
			this.progressBar3.Maximum = 125;
			this.progressBar3.Name = "progressBar3";
			this.progressBar3.Size = new System.Drawing.Size(80, 16);
			this.progressBar3.Style = System.Windows.Forms.ProgressBarStyle.Continuous;
			this.progressBar3.TabIndex = 7;
			// 
			// progressBar2
			// 
			this.progressBar2.Location = new System.Drawing.Point(152, 48);
			this.progressBar2.Maximum = 125;
			this.progressBar2.Name = "progressBar2";
			this.progressBar2.Size = new System.Drawing.Size(80, 16);
			this.progressBar2.Style = System.Windows.Forms.ProgressBarStyle.Continuous;
			this.progressBar2.TabIndex = 6;
			// 
			// label4
			// 
			this.label4.Location = new System.Drawing.Point(40, 48);
			this.label4.Name = "label4";
			this.label4.Size = new System.Drawing.Size(88, 16);
			this.label4.TabIndex = 5;
			this.label4.Text = "Program Flash:";
			this.label4.TextAlign = System.Drawing.ContentAlignment.BottomLeft;
			// 
			// progressBar1
			// 
			this.progressBar1.Location = new System.Drawing.Point(152, 24);
			this.progressBar1.Maximum = 8;
			this.progressBar1.Name = "progressBar1";
			this.progressBar1.Size = new System.Drawing.Size(80, 16);
			this.progressBar1.Style = System.Windows.Forms.ProgressBarStyle.Continuous;
			this.progressBar1.TabIndex = 4;
			// 
			// label3
			// 
			this.label3.Location = new System.Drawing.Point(40, 24);
			this.label3.Name = "label3";
			this.label3.Size = new System.Drawing.Size(64, 16);
			this.label3.TabIndex = 3;
			this.label3.Text = "Erase Chip:";
			this.label3.TextAlign = System.Drawing.ContentAlignment.BottomLeft;
			// 
			// checkMark3
			// 
			this.checkMark3.Image = ((System.Drawing.Image)(resources.GetObject("checkMark3.Image")));
			this.checkMark3.Location = new System.Drawing.Point(16, 72);
			this.checkMark3.Name = "checkMark3";
			this.checkMark3.Size = new System.Drawing.Size(24, 16);
			this.checkMark3.TabIndex = 2;
			this.checkMark3.TabStop = false;
			this.checkMark3.Visible = false;
			// 
			// checkMark2
			// 
			this.checkMark2.Image = ((System.Drawing.Image)(resources.GetObject("checkMark2.Image")));
			this.checkMark2.Location = new System.Drawing.Point(16, 48);
			this.checkMark2.Name = "checkMark2";
			this.checkMark2.Size = new System.Drawing.Size(24, 16);
			this.checkMark2.TabIndex = 1;
			this.checkMark2.TabStop = false;
			this.checkMark2.Visible = false;
			// 
			// checkMark1
			// 
			this.checkMark1.Image = ((System.Drawing.Image)(resources.GetObject("checkMark1.Image")));
			this.checkMark1.Location = new System.Drawing.Point(16, 24);
			this.checkMark1.Name = "checkMark1";
			this.checkMark1.Size = new System.Drawing.Size(24, 16);
			this.checkMark1.TabIndex = 0;
			this.checkMark1.TabStop = false;
			this.checkMark1.Visible = false;
			// 
			// arrowBox1
			// 
			this.arrowBox1.Image = ((System.Drawing.Image)(resources.GetObject("arrowBox1.Image")));
			this.arrowBox1.Location = new System.Drawing.Point(16, 24);
			this.arrowBox1.Name = "arrowBox1";
			this.arrowBox1.Size = new System.Drawing.Size(16, 16);
			this.arrowBox1.TabIndex = 9;
			this.arrowBox1.TabStop = false;
			this.arrowBox1.Visible = false;
			// 
			// arrowBox2
			// 
			this.arrowBox2.Image = ((System.Drawing.Image)(resources.GetObject("arrowBox2.Image")));
			this.arrowBox2.Location = new System.Drawing.Point(16, 48);
			this.arrowBox2.Name = "arrowBox2";
			this.arrowBox2.Size = new System.Drawing.Size(16, 16);
			this.arrowBox2.TabIndex = 10;
			this.arrowBox2.TabStop = false;
			this.arrowBox2.Visible = false;
			// 
			// arrowBox3
			// 
			this.arrowBox3.Image = ((System.Drawing.Image)(resources.GetObject("arrowBox3.Image")));
			this.arrowBox3.Location = new System.Drawing.Point(16, 72);
			this.arrowBox3.Name = "arrowBox3";
			this.arrowBox3.Size = new System.Drawing.Size(16, 16);
			this.arrowBox3.TabIndex = 11;
			this.arrowBox3.TabStop = false;
			this.arrowBox3.Visible = false;
			// 
			// label6
			// 
			this.label6.Location = new System.Drawing.Point(8, 40);
			this.label6.Name = "label6";
			this.label6.Size = new System.Drawing.Size(88, 16);
			this.label6.TabIndex = 7;
			this.label6.Text = "Current Version:";
			// 
			// textBox_current
			// 
			this.textBox_current.Location = new System.Drawing.Point(88, 40);
			this.textBox_current.Name = "textBox_current";
			this.textBox_current.ReadOnly = true;
			this.textBox_current.Size = new System.Drawing.Size(328, 20);
			this.textBox_current.TabIndex = 9;
			// 
			// textBox_path
			// 
			this.textBox_path.Location = new System.Drawing.Point(88, 63);
			this.textBox_path.Name = "textBox_path";
			this.textBox_path.ReadOnly = true;
			this.textBox_path.Size = new System.Drawing.Size(328, 20);
			this.textBox_path.TabIndex = 10;
			// 
			// frmFirmwareUpgrade
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.ClientSize = new System.Drawing.Size(458, 247);
			this.Controls.Add(this.textBox_path);
			this.Controls.Add(this.textBox_current);
			this.Controls.Add(this.label6);
			this.Controls.Add(this.groupBox1);
			this.Controls.Add(this.button_upgrade);
			this.Controls.Add(this.label2);
			this.Controls.Add(this.label1);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "frmFirmwareUpgrade";
			this.Text = "Firmware Upgrade";
			this.Closed += new System.EventHandler(this.frmFirmwareUpgrade_Closed);
			this.Closing += new System.ComponentModel.CancelEventHandler(this.frmFirmwareUpgrade_Closing);
			this.Load += new System.EventHandler(this.frmFirmwareUpgrade_Load);
			this.groupBox1.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.checkMark3)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.checkMark2)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.checkMark1)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.arrowBox1)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.arrowBox2)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.arrowBox3)).EndInit();
			this.ResumeLayout(false);
			this.PerformLayout();

		}
		#endregion

		private void frmFirmwareUpgrade_Load(object sender, System.EventArgs e)
		{
			string path = "";
			// If the key is missing, path stays empty and the folder becomes a relative "Firmware"
			// directory.
			RegistryKey rk = Registry.LocalMachine.OpenSubKey("Software\\Selladex\\Mobile Studio Desktop");
			if(rk != null)
			{
				path = rk.GetValue("Path").ToString();
			}

			string pathFW = Path.Combine(path, "Firmware");

			try
			{
				if(File.Exists(Path.Combine(pathFW, "Blue IOBoard.ldr")) == false)
				{
					openFileDialog1.InitialDirectory = pathFW;
					if(openFileDialog1.ShowDialog() == DialogResult.OK)
					{
						textBox_path.Text = openFileDialog1.FileName;
						// Moving the caret to the end keeps the tail of a long path in view.
						textBox_path.SelectionStart = textBox_path.Text.Length - 1;
					}
					else
						this.Close();
				}
				else
				{
					textBox_path.Text = Path.Combine(pathFW, "Blue IOBoard.ldr");
					textBox_path.SelectionStart = textBox_path.Text.Length - 1;
				}
			}
			catch(Exception)
			{
				this.Close();
			}

			byte[] ver_ret = new byte[2];
			// The two returned bytes are minor then major, so {0x05, 0x01} shows as "Firmware
			// 1.05".
			ver_ret = USBDevice.ControlIn(0xC0, 0, 3, 0, 2);
			byte major = ver_ret[1];
			byte minor = ver_ret[0];
			textBox_current.Text = "Firmware " + major.ToString("X") + "." + minor.ToString("X2");
		}

		private void frmFirmwareUpgrade_Closing(object sender, System.ComponentModel.CancelEventArgs e)
		{
			// Cancels any close request, including the user's, while an upgrade is under way.
			e.Cancel = !canClose;
		}

		private void frmFirmwareUpgrade_Closed(object sender, System.EventArgs e)
		{
			
		}

		private void button_upgrade_Click(object sender, System.EventArgs e)
		{
			canClose = false;
			button_upgrade.Enabled = false;

			// Filled with 0xFF so addresses the file never sets hold 0xFF, the byte the verify
			// step then expects to read back for them.
			byte[] data = new byte[0x100000];
			for(int n=0; n<data.Length; n++)
				data[n] = 0xFF;

			// Holds the highest address written, not a byte count.
			long length = 0;

			try
			{
				using(StreamReader sr = new StreamReader(textBox_path.Text))
				{

					uint highAddr = 0;
					bool beforeEofRecord = true;
					// Lines after the end-of-file record (type 01) are never read.
					while(sr.Peek() >= 0 && beforeEofRecord == true)
					{
						string line = sr.ReadLine();
						// Fields are read at fixed offsets after the leading colon: length at 1,
						// address at 3, type at 7, data from 9. The trailing checksum is not read.
						uint regLength = AsciiHexToUInt(line.Substring(1, 2));
						uint regAddress = AsciiHexToUInt(line.Substring(3, 4));
						uint regTag = AsciiHexToUInt(line.Substring(7, 2));
						byte[] regData = new byte[regLength];
						for(int n=0; n<regLength; n++)
							regData[n] = (byte)AsciiHexToUInt(line.Substring(9 + n*2, 2));

						switch(regTag)
						{
							case 0x00:
								// The final address is the upper part set by an 02 or 04 record
								// added to the 16-bit record address; after an 04 record with
								// data 00 0A, address 0x1234 maps to 0xA1234.
								uint firstAddr = highAddr + regAddress;
								for(int n=0; n<regData.Length; n++)
								{
									data[firstAddr+n] = regData[n];
									if(firstAddr+n > length)
										length = firstAddr + n;
								}
								break;
							case 0x01:
								beforeEofRecord = false;
								break;
							case 0x02:
								uint addr0_16 = 0;
								for(int n=0; n<regData.Length; n++)
									addr0_16 = (addr0_16<<8) | regData[n];
								// Type 02 shifts its 16-bit value left by 4 into bits 4 to 19 and
								// keeps bits 20 and up; data 12 34 gives 0x12340.
								highAddr = (highAddr&0xFFF00000) | (addr0_16<<4);
								break;
							case 0x03:
								// segment start
								break;
							case 0x04:
								uint addr16_ = 0;
								for(int n=0; n<regData.Length; n++)
									addr16_ = (addr16_<<8) | regData[n];
								// Type 04 puts its value in bits 16 and up and keeps bits 4 to 15
								// from any earlier 02 record; data 00 0A gives 0xA0000.
								highAddr = (highAddr&0x0000FFF0) | (addr16_<<16);
								break;
							case 0x05:
								// linear start
								break;
						}
					}

					sr.Close();
				}
			}
			catch(Exception err)
			{
				MessageBox.Show("Error reading firmware file!\n\n" + err.Message, "Error", MessageBoxButtons.OK, MessageBoxIcon.Warning);
				canClose = true;
				this.Close();
				return;
			}

			arrowBox1.Visible = true;
			// Everything runs on the UI thread, so Refresh is needed to repaint before the
			// blocking USB calls start.
			arrowBox1.Refresh();

			// Six passes each erase one 64 KB block. The value field carries the byte offset
			// divided by 8, so i = 1 sends 0x2000.
			for(int i=0; i<6; i++)
			{
				USBDevice.Timeout = 7000;
				try
				{
					USBDevice.ControlOut(0x40, 0x0F, 0, 0);
					// Perform the Erase of the Flash
					USBDevice.ControlOut(0x40, 0x0F, (short)((65536*i)>>3), 0x0001);
					progressBar1.Value = i+1;
				}
				catch(Exception err)
				{
					MessageBox.Show("Error erasing Flash!\n\n" + err.Message, "Error", MessageBoxButtons.OK, MessageBoxIcon.Warning);
					canClose = true;
					this.Close();
					return;
				}
			}
			// Forces the bar full, since its Maximum is 8 and the loop reaches only 6.
			progressBar1.Value = progressBar1.Maximum;
			checkMark1.Visible = true;
			checkMark1.Refresh();

			arrowBox2.Visible = true;
			arrowBox2.Refresh();

			// The bar is sized to whole bursts; with length 0x1234 that is (0x12 + 1) * 0x100 =
			// 0x1300, and the last burst at 0x1200 takes Value to exactly 0x1300.
			progressBar2.Maximum = (int)((length / 0x100 + 1) * 0x100);
			// Bursts start at multiples of 0x100 up to and including the one that holds address
			// length, so the final burst also writes the 0xFF fill after the last data byte.
			for(int n=0; n<=length; n+=0x100)
			{
				byte[] burstData = new byte[0x100];
				for(int i=0; i<burstData.Length; i++)
					burstData[i] = data[n+i];
				try
				{
					// A zero-value request is sent before each command here, as in the erase loop.
					USBDevice.ControlOut(0x40, 0x0F, 0, 0);
					USBDevice.ControlOut(0x40, 0x0F, (short)(n>>3), 0x0002, burstData);
				}
				catch(Exception err)
				{
					MessageBox.Show("Error programming Flash!\n\n" + err.Message, "Error", MessageBoxButtons.OK, MessageBoxIcon.Warning);
					canClose = true;
					this.Close();
					return;
				}
				progressBar2.Value = n+0x100;
			}
			progressBar2.Value = progressBar2.Maximum;
			checkMark2.Visible = true;
			checkMark2.Refresh();

			arrowBox3.Visible = true;
			arrowBox3.Refresh();

			progressBar3.Maximum = (int)((length / 0x100 + 1) * 0x100);
			try
			{
				for(int n=0; n<=length; n+=0x100)
				{
					// Reads back 0x100 bytes at the same offset divided by 8, so each read lines
					// up with the burst written there.
					byte[] readBurstData = USBDevice.ControlIn(0xC0, 0x0F, (short)(n>>3), 0x0003, 0x0100);
					for(int i=0; i<readBurstData.Length; i++)
					{
						if(data[n+i] != readBurstData[i])
						{
							// Stops at the first differing byte and shows its address in decimal.
							MessageBox.Show("Flash verification failed at address " + (n+i).ToString() + "\n\nFlash: " + readBurstData[i] + "  File: " + data[n+i], "Error", MessageBoxButtons.OK, MessageBoxIcon.Warning);
							canClose = true;
							this.Close();
							return;
						}
					}
					progressBar3.Value = n+0x100;
				}
			}
			catch(Exception err)
			{
				MessageBox.Show("Error verifying Flash!\n\n" + err.Message, "Error", MessageBoxButtons.OK, MessageBoxIcon.Warning);
				canClose = true;
				this.Close();
				return;
			}
			progressBar3.Value = progressBar3.Maximum;
			checkMark3.Visible = true;
			checkMark3.Refresh();

			System.Windows.Forms.MessageBox.Show("Flash Programming Successful! To apply the update, please disconnect the USB and all power from the device, wait 5 seconds, and reconnect.", "Success", MessageBoxButtons.OK, MessageBoxIcon.Information);
			canClose = true;
			this.Close();
		}


		/// <summary>
		/// Reads only the digits 0-9 and A-F, in either case; any other character adds a zero
		/// nibble, so "1g" reads as 0x10.
		/// </summary>
		private uint AsciiHexToUInt(string str)
		{
			uint ret = 0;
			str = str.ToUpper();
			for(int n=0; n<str.Length; n++)
			{
				// The shift comes before each digit is added, so "1A" gives 0x1A. With more than 8
				// digits the high digits are shifted out.
				ret <<= 4;
				if(str.Substring(n, 1).Equals("1")) {ret |= 0x1;}
				if(str.Substring(n, 1).Equals("2")) {ret |= 0x2;}
				if(str.Substring(n, 1).Equals("3")) {ret |= 0x3;}
				if(str.Substring(n, 1).Equals("4")) {ret |= 0x4;}
				if(str.Substring(n, 1).Equals("5")) {ret |= 0x5;}
				if(str.Substring(n, 1).Equals("6")) {ret |= 0x6;}
				if(str.Substring(n, 1).Equals("7")) {ret |= 0x7;}
				if(str.Substring(n, 1).Equals("8")) {ret |= 0x8;}
				if(str.Substring(n, 1).Equals("9")) {ret |= 0x9;}
				if(str.Substring(n, 1).Equals("A")) {ret |= 0xA;}
				if(str.Substring(n, 1).Equals("B")) {ret |= 0xB;}
				if(str.Substring(n, 1).Equals("C")) {ret |= 0xC;}
				if(str.Substring(n, 1).Equals("D")) {ret |= 0xD;}
				if(str.Substring(n, 1).Equals("E")) {ret |= 0xE;}
				if(str.Substring(n, 1).Equals("F")) {ret |= 0xF;}
			}
			return ret;
		}

		private void openFileDialog1_FileOk(object sender, System.ComponentModel.CancelEventArgs e)
		{
			
		}
	}
}
