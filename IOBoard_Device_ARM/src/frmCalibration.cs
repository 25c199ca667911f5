/*
 * Works on the native board handle in USBDevice: on load the three calibration values are read
 * through IOBoard_ARM.dll into the boxes, Calibrate replaces them with values measured on the
 * board, and Save writes the boxes back and closes with OK. A failed read leaves the boxes as
 * initialized and shows a message; a failed write keeps the dialog open.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;

namespace IOBoard_Device_ARM
{
	/// <summary>
	/// Reads and writes the board's analog calibration: the ADC offset (code read on AGND), the ADC
	/// gain (codes from AGND to the 1.25 V AREF) and the offset correction that the driver
	/// subtracts from every reading (Device.calibratedOffset). "Calibrate" measures AGND and AREF
	/// on the board; "Save" writes the values into the board.
	/// Device.ShowCalibration sets USBDevice before showing the dialog.
	/// </summary>
	public class frmCalibration : System.Windows.Forms.Form
	{
		/// <summary>
		/// Must be set before the form loads, since Load already calls into the DLL with it.
		/// </summary>
		public IntPtr USBDevice = new IntPtr(0);
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.Label label3;
		private System.Windows.Forms.Label label_status;
		private System.Windows.Forms.NumericUpDown numericUpDown_offset;
		private System.Windows.Forms.NumericUpDown numericUpDown_gain;
		private System.Windows.Forms.NumericUpDown numericUpDown_offsetCal;
		private System.Windows.Forms.Button button_calibrate;
		private System.Windows.Forms.Button button_save;
		private System.Windows.Forms.Button button_cancel;

		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;

		// ADC input numbers of the board's ground and 1.25 V reference
		const int AGND = 17;
		const int AREF = 18;
		const double AREF_VOLTS = 1.25;

		[System.Runtime.InteropServices.DllImport("IOBoard_ARM.dll")]
		private static extern bool GetCalibrationData(IntPtr device, ref int ADC_Offset, ref int ADC_Gain, ref UInt16 ADC_Offset_Cal);

		[System.Runtime.InteropServices.DllImport("IOBoard_ARM.dll")]
		private static extern bool SetCalibrationData(IntPtr device, int ADC_Offset, int ADC_Gain, UInt16 ADC_Offset_Cal);

		[System.Runtime.InteropServices.DllImport("IOBoard_ARM.dll")]
		private static extern double GetAnalogValue(IntPtr device, int posChNum, int negChNum);

		public frmCalibration()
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
			this.label1 = new System.Windows.Forms.Label();
			this.label2 = new System.Windows.Forms.Label();
			this.label3 = new System.Windows.Forms.Label();
			this.label_status = new System.Windows.Forms.Label();
			this.numericUpDown_offset = new System.Windows.Forms.NumericUpDown();
			this.numericUpDown_gain = new System.Windows.Forms.NumericUpDown();
			this.numericUpDown_offsetCal = new System.Windows.Forms.NumericUpDown();
			this.button_calibrate = new System.Windows.Forms.Button();
			this.button_save = new System.Windows.Forms.Button();
			this.button_cancel = new System.Windows.Forms.Button();
			((System.ComponentModel.ISupportInitialize)(this.numericUpDown_offset)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.numericUpDown_gain)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.numericUpDown_offsetCal)).BeginInit();
			this.SuspendLayout();
			// 
			// label1
			// 
			this.label1.Location = new System.Drawing.Point(8, 12);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(136, 16);
			this.label1.TabIndex = 0;
			this.label1.Text = "ADC Offset (codes):";
			// 
			// numericUpDown_offset
			// 
			this.numericUpDown_offset.Location = new System.Drawing.Point(152, 10);
			this.numericUpDown_offset.Maximum = new decimal(new int[] {65535, 0, 0, 0});
			this.numericUpDown_offset.Minimum = new decimal(new int[] {65535, 0, 0, -2147483648});
			this.numericUpDown_offset.Name = "numericUpDown_offset";
			this.numericUpDown_offset.Size = new System.Drawing.Size(96, 20);
			this.numericUpDown_offset.TabIndex = 1;
			// 
			// label2
			// 
			this.label2.Location = new System.Drawing.Point(8, 40);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(136, 16);
			this.label2.TabIndex = 2;
			this.label2.Text = "ADC Gain (codes):";
			// 
			// numericUpDown_gain
			// 
			this.numericUpDown_gain.Location = new System.Drawing.Point(152, 38);
			this.numericUpDown_gain.Maximum = new decimal(new int[] {65535, 0, 0, 0});
			this.numericUpDown_gain.Minimum = new decimal(new int[] {65535, 0, 0, -2147483648});
			this.numericUpDown_gain.Name = "numericUpDown_gain";
			this.numericUpDown_gain.Size = new System.Drawing.Size(96, 20);
			this.numericUpDown_gain.TabIndex = 3;
			// 
			// label3
			// 
			this.label3.Location = new System.Drawing.Point(8, 68);
			this.label3.Name = "label3";
			this.label3.Size = new System.Drawing.Size(136, 16);
			this.label3.TabIndex = 4;
			this.label3.Text = "Offset Correction (codes):";
			// 
			// numericUpDown_offsetCal
			// 
			this.numericUpDown_offsetCal.Location = new System.Drawing.Point(152, 66);
			this.numericUpDown_offsetCal.Maximum = new decimal(new int[] {65535, 0, 0, 0});
			this.numericUpDown_offsetCal.Name = "numericUpDown_offsetCal";
			this.numericUpDown_offsetCal.Size = new System.Drawing.Size(96, 20);
			this.numericUpDown_offsetCal.TabIndex = 5;
			// 
			// label_status
			// 
			this.label_status.Location = new System.Drawing.Point(8, 96);
			this.label_status.Name = "label_status";
			this.label_status.Size = new System.Drawing.Size(336, 32);
			this.label_status.TabIndex = 6;
			// 
			// button_calibrate
			// 
			this.button_calibrate.Location = new System.Drawing.Point(8, 136);
			this.button_calibrate.Name = "button_calibrate";
			this.button_calibrate.Size = new System.Drawing.Size(104, 24);
			this.button_calibrate.TabIndex = 7;
			this.button_calibrate.Text = "Calibrate";
			this.button_calibrate.Click += new System.EventHandler(this.button_calibrate_Click);
			// 
			// button_save
			// 
			this.button_save.Location = new System.Drawing.Point(152, 136);
			this.button_save.Name = "button_save";
			this.button_save.Size = new System.Drawing.Size(88, 24);
			this.button_save.TabIndex = 8;
			this.button_save.Text = "Save";
			this.button_save.Click += new System.EventHandler(this.button_save_Click);
			// 
			// button_cancel
			// 
			this.button_cancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.button_cancel.Location = new System.Drawing.Point(256, 136);
			this.button_cancel.Name = "button_cancel";
			this.button_cancel.Size = new System.Drawing.Size(88, 24);
			this.button_cancel.TabIndex = 9;
			this.button_cancel.Text = "Cancel";
			// 
			// frmCalibration
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.CancelButton = this.button_cancel;
			this.ClientSize = new System.Drawing.Size(352, 168);
			this.Controls.Add(this.button_cancel);
			this.Controls.Add(this.button_save);
			this.Controls.Add(this.button_calibrate);
			this.Controls.Add(this.label_status);
			this.Controls.Add(this.numericUpDown_offsetCal);
			this.Controls.Add(this.label3);
			this.Controls.Add(this.numericUpDown_gain);
			this.Controls.Add(this.label2);
			this.Controls.Add(this.numericUpDown_offset);
			this.Controls.Add(this.label1);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "frmCalibration";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "Analog Calibration";
			this.Load += new System.EventHandler(this.frmCalibration_Load);
			((System.ComponentModel.ISupportInitialize)(this.numericUpDown_offset)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.numericUpDown_gain)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.numericUpDown_offsetCal)).EndInit();
			this.ResumeLayout(false);

		}
		#endregion

		private void frmCalibration_Load(object sender, System.EventArgs e)
		{
			int ADC_Offset = 0;
			int ADC_Gain = 0;
			UInt16 ADC_Offset_Cal = 0;
			if (!GetCalibrationData(USBDevice, ref ADC_Offset, ref ADC_Gain, ref ADC_Offset_Cal))
			{
				label_status.Text = "Could not read the calibration from the device.";
				return;
			}
			// The offset and gain boxes take -65535..65535, the correction box 0..65535.
			numericUpDown_offset.Value = ADC_Offset;
			numericUpDown_gain.Value = ADC_Gain;
			numericUpDown_offsetCal.Value = ADC_Offset_Cal;
			// 0xFFFF in any field is what an uncalibrated board holds (see Device.IsCalibrated).
			if ((ADC_Offset == UInt16.MaxValue) || (ADC_Gain == UInt16.MaxValue) || (ADC_Offset_Cal == UInt16.MaxValue))
				label_status.Text = "This device is not calibrated. Press Calibrate, then Save.";
			else
				label_status.Text = "Values stored in the device.";
		}

		/// <summary>
		/// Measures the board's ground and reference inputs (uncorrected readings) and fills in
		/// the values from them; nothing is written until Save.
		/// </summary>
		private void button_calibrate_Click(object sender, System.EventArgs e)
		{
			// average a few readings of each, converted to ADC codes (2.5 V / 4096 per code)
			double gnd = 0, aref = 0;
			// Sixteen readings of each input are summed, alternating ground and reference.
			for (int i = 0; i < 16; i++)
			{
				gnd += GetAnalogValue(USBDevice, AGND, -1);
				aref += GetAnalogValue(USBDevice, AREF, -1);
			}
			// Each sum is averaged over the 16 readings and divided by the volts per code; for
			// example, an AREF average of 1.25 V gives 1.25 / 0.0006103515625 = 2048 codes.
			int offsetCode = (int)Math.Round(gnd / 16 / 0.0006103515625);
			int refCode = (int)Math.Round(aref / 16 / 0.0006103515625);
			numericUpDown_offset.Value = offsetCode;
			// Gain is the code span from ground to the reference; for example, AGND at 10 and AREF
			// at 2048 give 2038.
			numericUpDown_gain.Value = refCode - offsetCode;
			// The correction box cannot go below 0, so a negative ground code becomes a correction
			// of 0.
			numericUpDown_offsetCal.Value = Math.Max(0, offsetCode);
			label_status.Text = "Measured: AGND " + (gnd / 16).ToString("0.0000") + " V, AREF " + (aref / 16).ToString("0.0000") + " V (nominal " + AREF_VOLTS.ToString("0.00") + " V). Press Save to store.";
		}

		private void button_save_Click(object sender, System.EventArgs e)
		{
			// The decimal box values are cast to the DLL's types; the correction box's 0..65535
			// range fits UInt16.
			if (!SetCalibrationData(USBDevice, (int)numericUpDown_offset.Value, (int)numericUpDown_gain.Value, (UInt16)numericUpDown_offsetCal.Value))
			{
				// After a failed write the values stay in the boxes, so Save can be pressed again.
				MessageBox.Show("Could not write the calibration to the device.", "Error", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
				return;
			}
			// The caller gets OK only after a successful write; Cancel or closing the window gives
			// Cancel.
			this.DialogResult = System.Windows.Forms.DialogResult.OK;
			Close();
		}
	}
}
