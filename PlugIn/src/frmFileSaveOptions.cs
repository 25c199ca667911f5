/*
 * Collects a file name and an optional decimation before trace data is saved, and hands them back
 * through FileName, Decimate, DecimateRate and Result after the dialog closes. Save is enabled
 * only while the name has text other than spaces. Browse fills the name box, which runs the same
 * check. The checkbox and the rate box both go to decimation_Changed, which enables the rate box
 * and recounts the rows shown in the label. Result stays Cancel unless Save is clicked.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace PlugIn
{
	/// <summary>
	/// Save-data dialog the features show before writing their traces to a CSV file: the file
	/// name and an optional decimation (every DecimateRate-th point is written).
	/// </summary>
	public class frmFileSaveOptions : System.Windows.Forms.Form
	{
		/// <summary>
		/// Set once here; it is both the rate's upper bound and the total shown in the label.
		/// </summary>
		private int maxPoints;
		/// <summary>
		/// Starts as Cancel, so closing the window by any path other than Save reports Cancel.
		/// </summary>
		private DialogResult result = DialogResult.Cancel;

		private TextBox textBox_fileName;
		private Button button_browse;
		private CheckBox checkBox_decimate;
		private NumericUpDown numericUpDown_decimateRate;
		private Label label_points;
		private Button button_save;
		private Button button_cancel;

		/// <summary>
		/// maxPoints is the length of the longest trace, which bounds the decimation rate.
		/// </summary>
		public frmFileSaveOptions(int maxPoints)
		{
			this.maxPoints = maxPoints;

			Label label_file = new Label();
			label_file.Text = "File:";
			label_file.AutoSize = true;
			label_file.Location = new Point(10, 15);

			textBox_fileName = new TextBox();
			textBox_fileName.Location = new Point(50, 12);
			textBox_fileName.Size = new Size(250, 20);
			textBox_fileName.TextChanged += new EventHandler(textBox_fileName_TextChanged);

			button_browse = new Button();
			button_browse.Text = "Browse...";
			button_browse.Location = new Point(310, 10);
			button_browse.Size = new Size(75, 23);
			button_browse.Click += new EventHandler(button_browse_Click);

			checkBox_decimate = new CheckBox();
			checkBox_decimate.Text = "Decimate: keep every";
			checkBox_decimate.AutoSize = true;
			checkBox_decimate.Location = new Point(10, 48);
			checkBox_decimate.CheckedChanged += new EventHandler(decimation_Changed);

			numericUpDown_decimateRate = new NumericUpDown();
			numericUpDown_decimateRate.Location = new Point(170, 46);
			numericUpDown_decimateRate.Size = new Size(70, 20);
			numericUpDown_decimateRate.Minimum = 1;
			// Clamping to at least 1 keeps the range valid when a trace is empty.
			numericUpDown_decimateRate.Maximum = Math.Max(1, maxPoints);
			// The default rate is 2, but with a one-point trace it is capped to 1.
			numericUpDown_decimateRate.Value = Math.Min(2, numericUpDown_decimateRate.Maximum);
			numericUpDown_decimateRate.Enabled = false;
			numericUpDown_decimateRate.ValueChanged += new EventHandler(decimation_Changed);

			Label label_nth = new Label();
			label_nth.Text = "th point";
			label_nth.AutoSize = true;
			label_nth.Location = new Point(245, 48);

			label_points = new Label();
			label_points.AutoSize = true;
			label_points.Location = new Point(10, 80);

			button_save = new Button();
			button_save.Text = "Save";
			button_save.Location = new Point(229, 110);
			button_save.Size = new Size(75, 23);
			// Save starts disabled because the name box starts empty.
			button_save.Enabled = false;
			button_save.Click += new EventHandler(button_save_Click);

			button_cancel = new Button();
			button_cancel.Text = "Cancel";
			button_cancel.Location = new Point(310, 110);
			button_cancel.Size = new Size(75, 23);
			button_cancel.Click += new EventHandler(button_cancel_Click);

			this.Controls.AddRange(new Control[] { label_file, textBox_fileName, button_browse, checkBox_decimate,
				numericUpDown_decimateRate, label_nth, label_points, button_save, button_cancel });
			// Escape goes through button_cancel_Click, which sets Result to Cancel.
			this.AcceptButton = button_save;
			this.CancelButton = button_cancel;
			this.ClientSize = new Size(395, 145);
			this.FormBorderStyle = FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.ShowInTaskbar = false;
			this.StartPosition = FormStartPosition.CenterParent;
			this.Text = "Save Data";
			// This runs once with null arguments to fill the label and set the rate box's enabled
			// state. The handler ignores its arguments.
			decimation_Changed(null, null);
		}

		/// <summary>
		/// OK once the user pressed Save with a file name; Cancel otherwise.
		/// </summary>
		public DialogResult Result
		{
			get { return result; }
		}

		public string FileName
		{
			get { return textBox_fileName.Text; }
		}

		public bool Decimate
		{
			get { return checkBox_decimate.Checked; }
		}

		public int DecimateRate
		{
			get { return (int)numericUpDown_decimateRate.Value; }
		}

		private void button_browse_Click(object sender, EventArgs e)
		{
			SaveFileDialog dialog = new SaveFileDialog();
			dialog.Filter = "CSV files (*.csv)|*.csv|Text files (*.txt)|*.txt|All files (*.*)|*.*";
			dialog.DefaultExt = "csv";
			// Starting from the current name, a chosen file replaces the text, which raises
			// TextChanged and re-checks Save.
			dialog.FileName = textBox_fileName.Text;
			if (dialog.ShowDialog(this) == DialogResult.OK)
				textBox_fileName.Text = dialog.FileName;
		}

		private void textBox_fileName_TextChanged(object sender, EventArgs e)
		{
			// A name made only of spaces keeps Save disabled.
			button_save.Enabled = textBox_fileName.Text.Trim().Length > 0;
		}

		/// <summary>
		/// Shows how many rows will be written: every point, or one in DecimateRate counted from
		/// the first, e.g. 1000 points at rate 3 give 334 rows.
		/// </summary>
		private void decimation_Changed(object sender, EventArgs e)
		{
			numericUpDown_decimateRate.Enabled = checkBox_decimate.Checked;
			int rows = maxPoints;
			// This divides and rounds up because the first point is always kept: 10 points at rate
			// 4 give (10 + 3) / 4 = 3 rows, at points 0, 4 and 8.
			if (checkBox_decimate.Checked)
				rows = (maxPoints + DecimateRate - 1) / DecimateRate;
			label_points.Text = rows + " of " + maxPoints + " points will be saved";
		}

		private void button_save_Click(object sender, EventArgs e)
		{
			// Callers read this field after the dialog closes, separately from the form's own
			// DialogResult.
			result = DialogResult.OK;
			this.DialogResult = DialogResult.OK;
			this.Close();
		}

		private void button_cancel_Click(object sender, EventArgs e)
		{
			result = DialogResult.Cancel;
			this.DialogResult = DialogResult.Cancel;
			this.Close();
		}
	}
}
