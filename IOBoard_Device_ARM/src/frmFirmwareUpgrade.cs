/*
 * Runs a firmware upgrade of a USB board from a small window. On load it asks the device for its
 * model, version and bus speed, scans a firmware folder for Intel HEX files, and offers the newest
 * image for the same model or a file browser. The upgrade button parses the chosen HEX file into a
 * 63488-byte image pre-filled with 0xFF and switches the device into firmware mode. It then
 * erases, programs and verifies flash over raw endpoint transfers, with a progress bar, arrow and
 * check mark for each stage. State passes between handlers through fields: speed from Load sets
 * the block size, autoPath and filePath hold the chosen file, and canClose blocks closing the
 * window while programming runs.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using System.Text;
using System.IO;

namespace IOBoard_Device_ARM
{
	public class frmFirmwareUpgrade : System.Windows.Forms.Form
	{
		/// <summary>
		/// Nothing in this form assigns the handle, yet Load already queries the device through it,
		/// so the owner must set it before the form is shown.
		/// </summary>
		public IntPtr USBDevice = new IntPtr(0);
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
		private System.Windows.Forms.ComboBox comboBox1;
		private System.Windows.Forms.Label label6;
		private System.Windows.Forms.TextBox textBox_current;

		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;

		[System.Runtime.InteropServices.DllImport("IOBoard_ARM.dll")]
		public static extern void CloseDevice(IntPtr device);

		[System.Runtime.InteropServices.DllImport("IOBoard_ARM.dll")]
		public static extern bool startFirmwareMode(IntPtr device);

		/// <summary>
		/// Endpoint 2 carries commands and data to the device and endpoint 1 carries its replies;
		/// len goes in as the buffer size and comes back as the byte count moved.
		/// </summary>
		[System.Runtime.InteropServices.DllImport("IOBoard_ARM.dll")]
		public static extern bool RawTransfer(IntPtr device, int EP, Byte[] buf, ref int len);

		[System.Runtime.InteropServices.DllImport("IOBoard_ARM.dll")]
		public static extern bool ExtendedDeviceInfo(IntPtr device, ref int vID, ref int pID, ref StringBuilder mfgName, ref StringBuilder productName, ref StringBuilder serNum, ref StringBuilder modelNum, ref int versionMajor, ref int versionMinor, ref StringBuilder USBspeed, ref StringBuilder buildTime, ref StringBuilder buildDate);

		/// <summary>
		/// Set only by comboBox1_SelectedIndexChanged; the upgrade refuses to start while it is
		/// empty.
		/// </summary>
		private string filePath;
		/// <summary>
		/// Path of the newest matching image found by checkFirmwareFilesUpdates, or empty when no
		/// such image was found.
		/// </summary>
		private string autoPath;
		/// <summary>
		/// While false, the Closing handler cancels any attempt to close the window, so the user
		/// cannot close it mid-flash.
		/// </summary>
		private bool canClose = true;
		/// <summary>
		/// Filled with the bus speed text at Load; the text "12 Mbps" makes the upgrade send
		/// 64-byte blocks instead of 512-byte blocks.
		/// </summary>
		private StringBuilder speed = new StringBuilder();

		public frmFirmwareUpgrade()
		{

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
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(frmFirmwareUpgrade));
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
			this.comboBox1 = new System.Windows.Forms.ComboBox();
			this.label6 = new System.Windows.Forms.Label();
			this.textBox_current = new System.Windows.Forms.TextBox();
			this.groupBox1.SuspendLayout();
			this.SuspendLayout();
			// 
			// label1
			// 
			this.label1.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.label1.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.0F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.label1.ForeColor = System.Drawing.Color.Red;
			this.label1.Location = new System.Drawing.Point(8, 8);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(432, 24);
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
			this.openFileDialog1.DefaultExt = "*.hex";
			this.openFileDialog1.Filter = "Firmware Files|*.hex|All Files|*.*";
			this.openFileDialog1.ReadOnlyChecked = true;
			this.openFileDialog1.Title = "Select Firmware File";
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
			this.progressBar3.Maximum = 124;
			this.progressBar3.Name = "progressBar3";
			this.progressBar3.Size = new System.Drawing.Size(80, 16);
			this.progressBar3.TabIndex = 7;
			// 
			// progressBar2
			// 
			this.progressBar2.Location = new System.Drawing.Point(152, 48);
			this.progressBar2.Maximum = 124;
			this.progressBar2.Name = "progressBar2";
			this.progressBar2.Size = new System.Drawing.Size(80, 16);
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
			this.progressBar1.Maximum = 125;
			this.progressBar1.Name = "progressBar1";
			this.progressBar1.Size = new System.Drawing.Size(80, 16);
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
			// comboBox1
			// 
			this.comboBox1.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.comboBox1.Location = new System.Drawing.Point(88, 64);
			this.comboBox1.Name = "comboBox1";
			this.comboBox1.Size = new System.Drawing.Size(328, 21);
			this.comboBox1.TabIndex = 6;
			this.comboBox1.SelectedIndexChanged += new System.EventHandler(this.comboBox1_SelectedIndexChanged);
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
			this.textBox_current.Text = "";
			// 
			// frmFirmwareUpgrade
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.ClientSize = new System.Drawing.Size(450, 247);
			this.Controls.Add(this.textBox_current);
			this.Controls.Add(this.label6);
			this.Controls.Add(this.comboBox1);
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
			this.Closing += new System.ComponentModel.CancelEventHandler(this.frmFirmwareUpgrade_Closing);
			this.Load += new System.EventHandler(this.frmFirmwareUpgrade_Load);
			this.Closed += new System.EventHandler(this.frmFirmwareUpgrade_Closed);
			this.groupBox1.ResumeLayout(false);
			this.ResumeLayout(false);

		}
		#endregion

		/// <summary>
		/// The order matters: the scan must fill the combo box before index 0 is selected, and that
		/// selection raises SelectedIndexChanged, which copies autoPath into filePath.
		/// </summary>
		private void frmFirmwareUpgrade_Load(object sender, System.EventArgs e)
		{
			checkFirmwareFilesUpdates();
			comboBox1.SelectedIndex = 0;
			int vID = 0;
			StringBuilder sB = new StringBuilder();
			StringBuilder devModel = new StringBuilder();
			int versionMajor = 0;
			int versionMinor = 0;
			// Only the model, the two version numbers and speed are used afterwards, so vID and sB
			// simply absorb the other outputs.
			ExtendedDeviceInfo(USBDevice, ref vID, ref vID, ref sB, ref sB, ref sB, ref devModel, ref versionMajor, ref versionMinor, ref speed, ref sB, ref sB);
			// Example: major 1 and minor 5 display as "(Version 1.05)", because the minor is
			// padded to two hex digits.
			textBox_current.Text = devModel.ToString() + " (Version " + versionMajor.ToString("X") + "." + versionMinor.ToString("X2") + ")";
		}

		private void button1_Click(object sender, System.EventArgs e)
		{
		}

		private void frmFirmwareUpgrade_Closing(object sender, System.ComponentModel.CancelEventArgs e)
		{
			e.Cancel = !canClose;
		}

		private void frmFirmwareUpgrade_Closed(object sender, System.EventArgs e)
		{
		}
		
		/// <summary>
		/// Writes/Reads raw data to the given output endpoint number.  (OUT=Write, IN=Read)
		/// </summary>
		/// <param name="EP">The target endpoint number.</param>
		/// <param name="len">The length of the buffer supplied.  On function return this param is set to the number of bytes transfered.</param>
		/// <param name="data">The buffer of bytes to be sent to the endpoint, or the buffer that should be filled from the endpoint.</param>
		/// <returns>True if successful, false if not.</returns>
		private bool RawEndpoint(int EP, ref int len, Byte[] data)
		{
			return RawTransfer(USBDevice, EP, data, ref len);
		}

		private void button_upgrade_Click(object sender, System.EventArgs e)
		{
			// Perform firmware upgrade
			int progSize = 512;
			// Example: with 512-byte blocks, 62976/512 gives 123 blocks and a Maximum of 124; with
			// 64-byte blocks it gives 984 blocks and a Maximum of 985.
			if(speed.ToString().Equals("12 Mbps"))
				progSize = 64;
			progressBar2.Maximum = 62976/progSize + 1;
			progressBar3.Maximum = progressBar2.Maximum;
			// Another attempt in the same dialog (after a refused file) starts from empty bars.
			progressBar1.Value = 0;
			progressBar2.Value = 0;
			progressBar3.Value = 0;

			if(filePath.Equals(string.Empty))
			{
				MessageBox.Show("Please select a valid Firmware File", "Notice");
				return;
			}

			// The work below runs on the UI thread; each failure path restores the button and
			// canClose before it returns.
			canClose = false;
			button_upgrade.Enabled = false;
			// Bytes that no data record covers stay 0xFF. Only the first 62976 bytes are sent, so
			// the last 512 bytes of the buffer never reach the device.
			Byte[] memFull = new Byte[63488];
			for(int i=0;i<memFull.Length;i++)
				memFull[i] = 0xFF;

			// Open firmware file, fill memFull with corresponding hex code
			try
			{
				using(StreamReader sr = new StreamReader(filePath))
				{
					uint extendedAddr = 0;
					bool notEnd = true;
					// Reading stops at the end of the stream or at a type 1 record, whichever
					// comes first.
					while(sr.Peek() >= 0 && notEnd)
					{
						string line = sr.ReadLine();
						// Each record has a one-character prefix, then two hex digits of length,
						// four of address, two of type, and then the data bytes; the checksum that
						// follows is not read.
						uint lenLine = AsciiHexToUInt( line.Substring(1, 2) );
						uint pureAddr = AsciiHexToUInt( line.Substring(3, 4) );
						uint lineType = AsciiHexToUInt( line.Substring(7, 2) );
						Byte[] dataLine = new Byte[lenLine];
						for(uint i=0;i<lenLine;i++)
							dataLine[i] = (Byte)AsciiHexToUInt( line.Substring((int)(9 + i*2), 2) );
						switch(lineType)
						{
							case 0: // Data line
								uint baseAddr = extendedAddr + pureAddr;
								// Example: a type 4 record with payload 0x0008 sets extendedAddr
								// to 0x80000, so a data record at address 0x0100 lands at index
								// 0x80100 - 0x80000 = 256.
								uint linInd = (uint)(baseAddr - (512 * 1024)); // 512k
								for(int i=0;i<dataLine.Length;i++)
									memFull[linInd+i] = dataLine[i];
								break;
							case 1: // Last line in file
								notEnd = false;
								break;
							case 2: // Extended address
								uint sb = 0;
								for(int i=0;i<dataLine.Length;i++)
									sb = ((sb<<8) | dataLine[i]);
								// Type 2 gives a segment base, which is the payload shifted left
								// by 4; for example, payload 0x1000 gives 0x10000, which data
								// records add to their address.
								extendedAddr = (uint)((extendedAddr & 0xFFF00000) | (sb << 4));
								break;
							case 3: // Start address
								break;
							case 4: // Extended linear address
								uint lin = 0;
								for(int i=0;i<dataLine.Length;i++)
									lin = ((lin<<8) | dataLine[i]);
								// The linear base takes the upper 16 bits, and the segment bits
								// kept by the 0x0000FFF0 mask are combined with it.
								extendedAddr = (uint)((extendedAddr & 0x0000FFF0) | (lin << 16));
								break;
							case 5: // Linear address
								break;
						}
					}
					sr.Close();
				}
			}
			catch(Exception ex)
			{
				// Any read or parse error ends the attempt here, before any command is sent to the
				// device.
				MessageBox.Show("Error reading firmware file!\n\n" + ex.Message, "Error", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
				button_upgrade.Enabled = true;
				canClose = true;
				return;
			}
			
			
			// Start Firmware mode
			startFirmwareMode(USBDevice);
			// Waits half a second after switching modes before sending the first flash command.
			System.Threading.Thread.Sleep(500);

			// Now erase Flash
			Byte[] flashCmd = new Byte[1];
			// Each stage starts with a one-byte command on endpoint 2 and expects a one-byte reply
			// on endpoint 1; here 0x1F is required after 0xF1.
			flashCmd[0] = 0xF1;
			int len = 1;
			RawEndpoint(2, ref len, flashCmd);
			// Sized to one block, but every read below asks for a single byte and only dataBack[0]
			// is checked.
			Byte[] dataBack = new Byte[progSize];
			len = 1;
			RawEndpoint(1, ref len, dataBack);
			if(dataBack[0] != 0x1F)
			{
				MessageBox.Show("Flash mode did not respond (" + dataBack[0].ToString("X") + ")\n\nClose Mobile Studio Desktop, unplug the board, plug the board back in, restart Mobile Studio Desktop, and try again", "Error", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
				button_upgrade.Enabled = true;
				canClose = true;
				return;
			}
			arrowBox1.Visible = true;
			// Refresh repaints at once, because this handler does not return to the message loop
			// until the whole upgrade ends.
			arrowBox1.Refresh();

			flashCmd[0] = 0xE0;
			len = 1;
			RawEndpoint(2, ref len, flashCmd);
			// Seeding 0x11 makes the loop read at least once; the device keeps answering 0x11
			// while it is still busy.
			dataBack[0] = 0x11;
			while(dataBack[0] == 0x11)
			{
				len = 1;
				RawEndpoint(1, ref len, dataBack);
				// The bar stops at its Maximum of 125 if the erase takes longer.
				if(len != 0 && progressBar1.Value < progressBar1.Maximum)
					progressBar1.Value += 1;
			}

			// Only 0x0E means the erase finished; 0xEE gets its own message, and any other byte
			// gets the generic one.
			if(dataBack[0] != 0x0E)
			{
				if(dataBack[0] == 0xEE)
				{
					MessageBox.Show("Device reported failure during Flash Erase", "Error");
					button_upgrade.Enabled = true;
					canClose = true;
				}
				else
				{
					MessageBox.Show("Could not erase Flash", "Error");
					button_upgrade.Enabled = true;
					canClose = true;
				}
				return;
			}
			checkMark1.Visible = true;
			checkMark1.Refresh();
			arrowBox2.Visible = true;
			arrowBox2.Refresh();

			flashCmd[0] = 0xF0;
			len = 1;
			RawEndpoint(2, ref len, flashCmd);
			// Each block is written in one transfer, then replies are polled until a non-empty one
			// arrives; a 0x11 reply advances the bar by one block.
			for(int Ind=0;Ind<62976;Ind += progSize)
			{
				Byte[] progSection = new Byte[progSize];
				for(int i=0;i<progSize;i++)
					progSection[i] = memFull[Ind + i];
				len = progSize;
				RawEndpoint(2, ref len, progSection);
				len = 0;
				while(len == 0)
				{
					len = 1;
					RawEndpoint(1, ref len, dataBack);
				}
				if(dataBack[0] == 0x11)
					progressBar2.Value += 1;				
			}
			// Drains the busy replies left after the last block; the first non-empty reply that is
			// not 0x11 decides the result, and 0x0F means programming succeeded.
			do
			{
				len = 1;
				RawEndpoint(1, ref len, dataBack);
			} while ((len == 0) || (dataBack[0] == 0x11));

			if(dataBack[0] != 0x0F)
			{
				MessageBox.Show("Error programming!", "Error");
				button_upgrade.Enabled = true;
				canClose = true;
				return;
			}
			checkMark2.Visible = true;
			checkMark2.Refresh();
			arrowBox3.Visible = true;
			arrowBox3.Refresh();

			flashCmd[0] = 0xF5;
			len = 1;
			RawEndpoint(2, ref len, flashCmd);
			// Verify resends the same blocks after the 0xF5 command. The device does the
			// comparing, and its final reply 0x5F means the flash matches.
			for(uint Ind=0;Ind<(uint)62976;Ind += (uint)progSize)
			{
				Byte[] progSection = new Byte[progSize];
				for(uint i=0;i<progSize;i++)
					progSection[i] = memFull[Ind + i];
				len = progSize;
				RawEndpoint(2, ref len, progSection);
				len = 0;
				while(len == 0)
				{
					len = 1;
					RawEndpoint(1, ref len, dataBack);
				}
				if(dataBack[0] == 0x11)
					progressBar3.Value += 1;				
			}
			do
			{
				len = 1;
				RawEndpoint(1, ref len, dataBack);
			} while ((len == 0) || (dataBack[0] == 0x11));

			// As with programming, empty and 0x11 replies are skipped; any final byte other than
			// 0x5F aborts.
			if(dataBack[0] != 0x5F)
			{
				MessageBox.Show("Error verifying!", "Error");
				button_upgrade.Enabled = true;
				canClose = true;
				return;
			}
			checkMark3.Visible = true;
			checkMark3.Refresh();

			flashCmd[0] = 0x99; // Make sure no more writes, go back into HW mode
			len = 1;
			RawEndpoint(2, ref len, flashCmd);
			MessageBox.Show("Flash Programming Successful!\n\nBefore using the device, disconnect it from USB and re-connect it.", "Success", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
			// canClose must be true before Close, or the Closing handler would cancel this close.
			canClose = true;
			Close();
		}

		/// <summary>
		/// Only 0-9 and A-F count, in either case. Any other character adds a zero
		/// digit without error.
		/// </summary>
		private uint AsciiHexToUInt(string str)
		{
			// Example: "1f" becomes "1F"; the first digit gives 1, which shifts to 0x10, and F
			// makes it 0x1F.
			uint ret = 0;
			str = str.ToUpper();
			for(int i=0;i<str.Length;i++)
			{
				ret = ret<<4;
				if(str.Substring(i, 1).Equals("1"))
					ret |= 1;
				if(str.Substring(i, 1).Equals("2"))
					ret |= 2;
				if(str.Substring(i, 1).Equals("3"))
					ret |= 3;
				if(str.Substring(i, 1).Equals("4"))
					ret |= 4;
				if(str.Substring(i, 1).Equals("5"))
					ret |= 5;
				if(str.Substring(i, 1).Equals("6"))
					ret |= 6;
				if(str.Substring(i, 1).Equals("7"))
					ret |= 7;
				if(str.Substring(i, 1).Equals("8"))
					ret |= 8;
				if(str.Substring(i, 1).Equals("9"))
					ret |= 9;
				if(str.Substring(i, 1).Equals("A"))
					ret |= 0xA;
				if(str.Substring(i, 1).Equals("B"))
					ret |= 0xB;
				if(str.Substring(i, 1).Equals("C"))
					ret |= 0xC;
				if(str.Substring(i, 1).Equals("D"))
					ret |= 0xD;
				if(str.Substring(i, 1).Equals("E"))
					ret |= 0xE;
				if(str.Substring(i, 1).Equals("F"))
					ret |= 0xF;
			}
			return ret;
		}


		/// <summary>
		/// Parses each HEX file the same way as the upgrade and reads the model name and version
		/// from fixed offsets in the image. It keeps the newest image whose model matches the
		/// device and fills the combo box with that entry, or a notice, followed by
		/// "&lt;Browse...&gt;".
		/// </summary>
		public void checkFirmwareFilesUpdates()
		{
			// Get current firmware information
			int vID = 0;
			StringBuilder sB = new StringBuilder();
			StringBuilder devModel = new StringBuilder();
			int versionMajor = 0;
			int versionMinor = 0;
			// Only the model and the two version numbers are used here; sB and vID absorb the
			// other outputs.
			ExtendedDeviceInfo(USBDevice, ref vID, ref vID, ref sB, ref sB, ref sB, ref devModel, ref versionMajor, ref versionMinor, ref sB, ref sB, ref sB);

			// get path to firmware files
			string mobileLocation="";
			// If the key or the Path value is missing, the search falls back to the Firmware
			// folder under the current directory. A key that exists without a Path value throws
			// here.
			Microsoft.Win32.RegistryKey regKey = Microsoft.Win32.Registry.LocalMachine.OpenSubKey("Software\\Selladex\\Mobile Studio Desktop");
			if (regKey!=null)
				mobileLocation = regKey.GetValue("Path").ToString();
			// This local holds the firmware folder and hides the filePath field inside this
			// method.
			string filePath = Path.Combine(mobileLocation, "Firmware");

			string[] allFiles;
			try
			{
				// If the folder cannot be listed, only "<Browse...>" is added and autoPath is left
				// as it was.
				allFiles = System.IO.Directory.GetFiles(filePath, "*.hex");
			}
			catch(Exception)
			{
				comboBox1.Items.Add("<Browse...>");
				return;
			}
			PlugIn.FirmwareFile[] fwFileList = new PlugIn.FirmwareFile[allFiles.Length];
			for(int i=0;i<allFiles.Length;i++)
			{
				fwFileList[i].Path = allFiles[i];
				Byte[] memFull = new Byte[63488];
				for(int j=0;j<memFull.Length;j++)
					memFull[j] = 0xFF;

				// Open firmware file, fill memFull with corresponding hex code
				try
				{
					using(StreamReader sr = new StreamReader(allFiles[i]))
					{
						uint extendedAddr = 0;
						bool notEnd = true;
						while(sr.Peek() >= 0 && notEnd)
						{
							string line = sr.ReadLine();
							uint lenLine = AsciiHexToUInt( line.Substring(1, 2) );
							uint pureAddr = AsciiHexToUInt( line.Substring(3, 4) );
							uint lineType = AsciiHexToUInt( line.Substring(7, 2) );
							Byte[] dataLine = new Byte[lenLine];
							for(uint j=0;j<lenLine;j++)
								dataLine[j] = (Byte)AsciiHexToUInt( line.Substring((int)(9 + j*2), 2) );
							switch(lineType)
							{
								case 0: // Data line
									uint baseAddr = extendedAddr + pureAddr;
									uint linInd = (uint)(baseAddr - (512 * 1024)); // 512k
									for(int j=0;j<dataLine.Length;j++)
										memFull[linInd+j] = dataLine[j];
									break;
								case 1: // Last line in file
									notEnd = false;
									break;
								case 2: // Extended address
									uint sb = 0;
									for(int j=0;j<dataLine.Length;j++)
										sb = ((sb<<8) | dataLine[j]);
									extendedAddr = (uint)((extendedAddr & 0xFFF00000) | (sb << 4));
									break;
								case 3: // Start address
									break;
								case 4: // Extended linear address
									uint lin = 0;
									for(int j=0;j<dataLine.Length;j++)
										lin = ((lin<<8) | dataLine[j]);
									extendedAddr = (uint)((extendedAddr & 0x0000FFF0) | (lin << 16));
									break;
								case 5: // Linear address
									break;
							}
						}
						sr.Close();
					}
				}
				catch(Exception)
				{
				}

				// Grab model name and version
				char[] asciiModel = System.Text.Encoding.ASCII.GetChars(memFull, 62944, 15);
				fwFileList[i].Model = new String(asciiModel);
				fwFileList[i].VersionMajor = memFull[62921];
				fwFileList[i].VersionMinor = memFull[62920];
			}
			// Reduce this file list to the models that match this device
			int nMatches = 0;
			// The first pass counts the matches to size the array, and the second pass copies them
			// in.
			foreach(PlugIn.FirmwareFile file in fwFileList)
				if( file.Model.Equals(devModel.ToString()) ) nMatches++;
			PlugIn.FirmwareFile[] matches = new PlugIn.FirmwareFile[nMatches];
			int matchInd = 0;
			int newestInd = -1;
			int newest = -1;
			int newestMinor = -1;
			foreach(PlugIn.FirmwareFile file in fwFileList)
				if( file.Model.Equals(devModel.ToString()) ) 
				{
					matches[matchInd] = file;
					// Compares by major and then by minor; of two files with equal versions, the
					// first one listed is kept.
					if( (file.VersionMajor > newest) || ((file.VersionMajor == newest) && (file.VersionMinor > newestMinor)) )
					{
						newestInd = matchInd;
						newest = (int)file.VersionMajor;
						newestMinor = (int)file.VersionMinor;
					}
					matchInd++;
				}

			comboBox1.Items.Clear();
			// The entry is offered when the device version is at most the newest file version.
			// Example: device 1.05 with file 1.05 is offered, but with file 1.04 the major
			// versions are equal and 5 > 4, so the notice is shown.
			if( (newestInd != -1) && ((versionMajor <= matches[newestInd].VersionMajor) && (versionMajor != matches[newestInd].VersionMajor || versionMinor <= matches[newestInd].VersionMinor)) )
			{
				comboBox1.Items.Add(matches[newestInd].Model + " (Version " + matches[newestInd].VersionMajor.ToString("X") + "." + matches[newestInd].VersionMinor.ToString("X2") + ")");
				autoPath = matches[newestInd].Path;
			}
			else
			{
				comboBox1.Items.Add("No newer firmware found");
				autoPath = "";
			}
			comboBox1.Items.Add("<Browse...>");
		}

		/// <summary>
		/// Index 0 takes the scanned path and the last index opens the file dialog. When the scan
		/// left only "&lt;Browse...&gt;", both branches run for the same selection.
		/// </summary>
		private void comboBox1_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			if(comboBox1.SelectedIndex == 0)
				filePath = autoPath;
			if(comboBox1.SelectedIndex == comboBox1.Items.Count-1)
			{
				try
				{
					openFileDialog1.ShowDialog();
					// Takes whatever FileName holds after the dialog closes, whether or not the
					// user confirmed a file.
					filePath = openFileDialog1.FileName;
				}
				catch(Exception)
				{
					filePath = "";
				}
			}
		}
	}
}
