/*
 * Presents a dialog that reflashes the board's firmware from an Intel HEX file. Loading the form
 * picks the file, either from a fixed firmware folder or through a file dialog, and shows the
 * current firmware version read through USBDevice, a public field the form only reads. The upgrade
 * button parses the file into a 1 MB image prefilled with 0xFF and patches the hardware revision
 * into it. It then erases, programs and reads back the flash in that order through vendor control
 * requests, advancing one progress bar and check mark per stage. The canClose flag blocks closing
 * while an upgrade runs, and every exit path of the upgrade sets it back to true before closing.
 */
using System;
using System.Text;

using NationalInstruments;
using NationalInstruments.VisaNS;
using NationalInstruments.Analysis.SignalGeneration;

using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using System.IO;

using PlugIn;

namespace IOBoard_Device_RED2
{
  public class frmFirmwareUpgrade : System.Windows.Forms.Form
  {
    /// <summary>
    /// USBDevice carries the version, erase, program and read-back transfers; device supplies only
    /// the hardware revision and the final reset.
    /// </summary>
    public UsbRaw USBDevice;
    private Device device;
    /// <summary>
    /// Read by the Closing handler; it is false only between the start of button_upgrade_Click and
    /// one of that method's exit paths.
    /// </summary>
    private bool canClose = true;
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
    private System.ComponentModel.Container components = null;

    public frmFirmwareUpgrade(IOBoardDevice dev)
    {
      InitializeComponent();
      // dev is cast to Device, so any other IOBoardDevice implementation throws
      // InvalidCastException here.
      device = (Device)dev;
    }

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
      this.label1.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, ((System.Drawing.FontStyle)((System.Drawing.FontStyle.Bold))), System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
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
      this.button_upgrade.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, ((System.Drawing.FontStyle)((System.Drawing.FontStyle.Bold))), System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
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
      this.progressBar1.Maximum = 16;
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

    /// <summary>
    /// Chooses the firmware file before the form is shown. A RED2IOBoard.ldr in the firmware folder
    /// is used directly; otherwise the user picks a file, and cancelling the dialog closes the
    /// form.
    /// </summary>
    private void frmFirmwareUpgrade_Load(object sender, System.EventArgs e)
    {
      string strPath = "";
      // With the key absent, strPath stays empty and the firmware folder becomes the relative path
      // "Firmware".
      Microsoft.Win32.RegistryKey resKey = Microsoft.Win32.Registry.LocalMachine.OpenSubKey(@"Software\Selladex\Mobile Studio Desktop");
      if (resKey != null)
        strPath = resKey.GetValue("Path").ToString();
      string firmPath = Path.Combine(strPath, "Firmware");

      try
      {
        if (!File.Exists(Path.Combine(firmPath, "RED2IOBoard.ldr")))
        {
          openFileDialog1.InitialDirectory = firmPath;
          if (openFileDialog1.ShowDialog() == DialogResult.OK)
          {
            textBox_path.Text = openFileDialog1.FileName;
            // Placing the caret at the end scrolls a long read-only path so that its file name
            // stays in view.
            textBox_path.SelectionStart = textBox_path.Text.Length - 1;
          }
          else
            Close();
        }
        else
        {
          textBox_path.Text = Path.Combine(firmPath, "RED2IOBoard.ldr");
          textBox_path.SelectionStart = textBox_path.Text.Length - 1;
        }
      }
      catch (Exception)
      {
        Close();
      }

      byte[] version = new byte[2];
      // Request 0 with value 3 returns two bytes with the minor number first, e.g. bytes {0x05,
      // 0x02} are shown as "Firmware 2.05".
      version = USBDevice.ControlIn(192, 0, 3, 0, 2);
      byte major = version[1];
      byte minor = version[0];
      textBox_current.Text = "Firmware " + major.ToString("X") + "." + minor.ToString("X2");
    }

    private void frmFirmwareUpgrade_Closing(object sender, System.ComponentModel.CancelEventArgs e)
    {
      // Cancels any close request while canClose is false, so the window stays open through the
      // erase, program and verify stages.
      e.Cancel = !canClose;
    }

    private void frmFirmwareUpgrade_Closed(object sender, System.EventArgs e)
    {

    }

    /// <summary>
    /// Runs every stage on the UI thread. The Refresh calls repaint each arrow and check mark at
    /// once, because no messages are pumped until this handler returns.
    /// </summary>
    private void button_upgrade_Click(object sender, System.EventArgs e)
    {
      canClose = false;
      button_upgrade.Enabled = false;

      // Setup a 1 megabyte array that will hold the hex file
      byte[] outputbytes = new byte[1024 * 1024];
      // Addresses that no record writes keep 0xFF, and these bytes are still programmed and
      // compared during verification.
      for (int i = 0; i < outputbytes.Length; i++)
      {
        outputbytes[i] = 0xFF;
      }

      // Holds the highest image address written so far, which sets the range the program and
      // verify loops cover.
      long outputbytes_used = 0;

      // Read the Firmware file
      try
      {
        using (StreamReader fileHandle = new StreamReader(textBox_path.Text))
        {
          uint outputAddress = 0;
          bool bReadingData = true;

          // Reading stops at the end of the stream or at the first end-of-file record; any lines
          // after that record are ignored.
          while ((fileHandle.Peek() >= 0) && (bReadingData == true))
          {
            string inputLine = fileHandle.ReadLine();
            // A line is ':' followed by the byte count at offsets 1-2, the 16-bit address at 3-6,
            // the record type at 7-8 and the data from offset 9, two hex digits per byte; e.g.
            // ":10200000..." gives 16 bytes at address 0x2000 with type 0.
            uint byteCount = AsciiHexToUInt(inputLine.Substring(1, 2));
            uint address = AsciiHexToUInt(inputLine.Substring(3, 4));
            uint recordType = AsciiHexToUInt(inputLine.Substring(7, 2));

            // Read individual Bytes from hex file
            byte[] inputbytes = new byte[byteCount];
            for (int i = 0; i < byteCount; i++)
            {
              inputbytes[i] = (byte)AsciiHexToUInt(inputLine.Substring(9 + i * 2, 2));
            }

            switch (recordType)
            {
              case 0:     //Data Record - 0 
                // The base from the last extended address record is added to this record's
                // address, e.g. base 0x00010000 with address 0x2000 gives 0x00012000.
                uint fileAddress = outputAddress + address;
                uint startOfData = fileAddress;
                for (int i = 0; i < inputbytes.Length; i++)
                {
                  outputbytes[fileAddress + i] = inputbytes[i];
                  if (fileAddress + i > outputbytes_used) outputbytes_used = startOfData + i;
                }
                break;

              case 1:     //End of File Record - 1
                bReadingData = false;
                break;

              case 2:     //Extended Segment Address Record - 2
                uint segment = 0x00000000;
                for (int i = 0; i < inputbytes.Length; i++)
                {
                  segment = (segment << 8) | inputbytes[i];
                }
                // The record data is a 16-bit paragraph number shifted left 4, e.g. 0x1200 gives a
                // base of 0x12000; only bits 20-31 of the previous base are kept.
                outputAddress = (outputAddress & 0xFFF00000) | (segment << 4);
                break;

              case 3:     //Start Segment Address Record - 3 - Ignored
                break;

              case 4:     //Extended Linear Address Record - 4
                uint linear = 0x00000000;
                for (int i = 0; i < inputbytes.Length; i++)
                {
                  linear = (linear << 8) | inputbytes[i];
                }
                // The record data becomes the upper 16 bits, e.g. 0x0001 gives 0x00010000, while
                // bits 4-15 of the previous base are kept.
                outputAddress = (outputAddress & 0x0000FFF0) | (linear << 16);
                break;

              case 5:     //Start Linear Address Record - 5 - Ignored
                break;
            }
          }

          fileHandle.Close();
        }
      }
      catch (Exception ex)
      {
        // Parse failures land here, including lines too short for their fields and addresses
        // beyond the 1 MB image, and they end the upgrade before the flash is touched.
        MessageBox.Show("Error reading firmware file!\n\n" + ex.Message, "Error", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
        canClose = true;
        Close();
        return;
      }


      // Clear the Flash Chip
      char[] ht = new char[1];
      ht[0] = device.HardwareRevision;
      // HardwareRevision is a char, and its ASCII byte is what gets patched into the image, e.g.
      // 'B' becomes 0x42.
      byte hardwareRev = System.Text.Encoding.ASCII.GetBytes(ht)[0];
      // Request 15 carries the flash operations. Its index selects erase (1), program (2) or read
      // back (3), and its value holds the address divided by 8; this first call uses index 0.
      USBDevice.ControlOut(64, 15, 0, 0);
      arrowBox1.Visible = true;
      arrowBox1.Refresh();
      for (int i = 0; i < 16; i++)
      {
        USBDevice.Timeout = 7000;
        try
        {
          // Each step passes the block offset divided by 8, e.g. i = 2 gives 131072 >> 3 = 16384;
          // the loop covers the 16 blocks of 64 KB of the 1 MB image, one bar step each.
          USBDevice.ControlOut(64, 15, (short)(65536 * i >> 3), 1);
          progressBar1.Value = i + 1;
        }
        catch (Exception ex)
        {
          MessageBox.Show("Error erasing Flash!\n\n" + ex.Message, "Error", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
          canClose = true;
          Close();
          return;
        }
      } // Erase chip cycle for-loop

      progressBar1.Value = progressBar1.Maximum;
      checkMark1.Visible = true;
      checkMark1.Refresh();


      // Ensure that hardware rev is programmed by looking for 31 consecutive '0' characters and writing it after them.
      int count0s = 0;
      // The revision byte is written just after the first run of 31 '0' (0x30) bytes, e.g. a run
      // ending at offset 99 writes offset 100. Only the used range is scanned, and without such a
      // run the image is left unchanged.
      for (int i = 0; i < outputbytes_used; i++)
      {
        if (outputbytes[i] == 0x30)
        {
          count0s++;
          if (count0s == 31)
          {
            outputbytes[i + 1] = hardwareRev;
            break;
          }
        }
        else
        {
          count0s = 0;
        }
      }

      // Program the chip
      arrowBox2.Visible = true;
      arrowBox2.Refresh();
      // Rounds up to whole 256-byte pages past the used range, e.g. outputbytes_used 1000 gives (3
      // + 1) * 256 = 1024, which is also the Value set after the last page at 768.
      progressBar2.Maximum = (int)((outputbytes_used / 256 + 1) * 256);
      // Pages start at address 0 and run through the page holding outputbytes_used, so the bytes
      // before the first record are written as 0xFF too.
      for (int address = 0; address <= outputbytes_used; address += 256)
      {
        byte[] buffer = new byte[256];
        for (int i = 0; i < buffer.Length; i++)
        {
          buffer[i] = outputbytes[address + i];
        }

        try
        {
          USBDevice.Timeout = 10000;
          // The page address is sent shifted right by 3, e.g. address 2048 goes out as value 256.
          USBDevice.ControlOut(64, 15, (short)(address >> 3), 2, buffer);
        }
        catch (Exception ex)
        {
          MessageBox.Show("Error programming Flash!\n\n" + ex.Message, "Error", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
          canClose = true;
          Close();
          return;
        }

        progressBar2.Value = address + 256;
      } // Program chip for-loop

      progressBar2.Value = progressBar2.Maximum;
      checkMark2.Visible = true;
      checkMark2.Refresh();

      // Verify the programming
      arrowBox3.Visible = true;
      arrowBox3.Refresh();
      progressBar3.Maximum = (int)((outputbytes_used / 256 + 1) * 256);

      try
      {
        for (int address = 0; address <= outputbytes_used; address += 256)
        {
          byte[] inputbuffer;
          // Each page is read back with index 3 and compared byte by byte with the image; an empty
          // reply or the first mismatching byte stops the upgrade and reports its address.
          inputbuffer = USBDevice.ControlIn(192, 15, (short)(address >> 3), 3, 256);

          if (inputbuffer.Length == 0)
          {
            MessageBox.Show("Flash reading failed at address " + address.ToString(), "Error", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
            canClose = true;
            Close();
            return;
          }

          for (int i = 0; i < inputbuffer.Length; i++)
          {
            if (outputbytes[address + i] != inputbuffer[i])
            {
              MessageBox.Show("Flash verification failed at address 0x" + (address + i).ToString("X") +
                "\n\nFlash: " + inputbuffer[i] + "  File: " + outputbytes[address + i], "Error", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
              canClose = true;
              Close();
              return;
            }
          }
          progressBar3.Value = address + 256;
        } // Verification loop
      }
      catch (Exception ex)
      {
        MessageBox.Show("Error verifying Flash!\n\n" + ex.Message, "Error", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
        canClose = true;
        this.Close();
        return;
      }

      progressBar3.Value = progressBar3.Maximum;
      checkMark3.Visible = true;
      checkMark3.Refresh();

      // The board is reset only after all three stages have passed, and only then is the form
      // allowed to close.
      device.ResetDevice();
      MessageBox.Show("Flash Programming Successful! Board is ready to use.", "Success", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
      canClose = true;
      Close();
    }

    /// <summary>
    /// Parses hex digits in either case; any other character counts as 0, e.g. "1F" and "1f"
    /// give 31 and "1g" gives 16.
    /// </summary>
    private UInt32 AsciiHexToUInt(string str)
    {
      UInt32 val = 0;
      str = str.ToUpper();

      for (int i = 0; i < str.Length; i++)
      {
        // Each character shifts the value left by one hex digit before its nibble is ORed in, e.g.
        // "2A0" goes 0x2, 0x2A, 0x2A0. For strings longer than 8 digits, only the last 8 remain in
        // the 32-bit result.
        val <<= 4;
        if (str.Substring(i, 1).Equals("1"))
        {
          val |= 0x00000001;
        }
        if (str.Substring(i, 1).Equals("2"))
        {
          val |= 0x00000002;
        }
        if (str.Substring(i, 1).Equals("3"))
        {
          val |= 0x00000003;
        }
        if (str.Substring(i, 1).Equals("4"))
        {
          val |= 0x00000004;
        }
        if (str.Substring(i, 1).Equals("5"))
        {
          val |= 0x00000005;
        }
        if (str.Substring(i, 1).Equals("6"))
        {
          val |= 0x00000006;
        }
        if (str.Substring(i, 1).Equals("7"))
        {
          val |= 0x00000007;
        }
        if (str.Substring(i, 1).Equals("8"))
        {
          val |= 0x00000008;
        }
        if (str.Substring(i, 1).Equals("9"))
        {
          val |= 0x00000009;
        }
        if (str.Substring(i, 1).Equals("A"))
        {
          val |= 0x0000000A;
        }
        if (str.Substring(i, 1).Equals("B"))
        {
          val |= 0x0000000B;
        }
        if (str.Substring(i, 1).Equals("C"))
        {
          val |= 0x0000000C;
        }
        if (str.Substring(i, 1).Equals("D"))
        {
          val |= 0x0000000D;
        }
        if (str.Substring(i, 1).Equals("E"))
        {
          val |= 0x0000000E;
        }
        if (str.Substring(i, 1).Equals("F"))
        {
          val |= 0x0000000F;
        }
      }

      return val;
    }

    private void openFileDialog1_FileOk(object sender, System.ComponentModel.CancelEventArgs e)
    {

    }
  }
}
