/*
 * Lists each calibration entry of the selected stream channel in a grid and checks edited cells as
 * numbers. It writes only changed entries back, storing generator entries on both channels and
 * range entries on the chosen one. After any store or reset it re-reads the values into the grid.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using PlugIn;

namespace IOBoard_Device_RED2
{
    /// <summary>
    /// Shows the analog calibration of the board (gain and offsets per input range of a channel,
    /// gain and offset per generator input), stores edited values and resets them to the defaults.
    /// Generator entries are shared by both channels, range entries belong to the chosen channel.
    /// </summary>
    internal class frmCalibration : System.Windows.Forms.Form
    {
        private IOBoardHost host;
        private Device device;
        /// <summary>
        /// These names set the row order and are the keys passed to getGainsAndOffsets and
        /// setGainAndOffsetsTuple.
        /// </summary>
        private static readonly string[] tupleNames = { "AWG1", "AWG2", "range1", "range2", "range3", "range4", "range5", "range6", "range7" };

        private System.Windows.Forms.Label label_channel;
        private System.Windows.Forms.ComboBox comboBox_channel;
        private System.Windows.Forms.DataGridView dataGridView_calibration;
        private System.Windows.Forms.DataGridViewTextBoxColumn column_name;
        private System.Windows.Forms.DataGridViewTextBoxColumn column_gain;
        private System.Windows.Forms.DataGridViewTextBoxColumn column_offset;
        private System.Windows.Forms.DataGridViewTextBoxColumn column_offsetDIF;
        private System.Windows.Forms.Button button_apply;
        private System.Windows.Forms.Button button_reset;
        private System.Windows.Forms.Button button_close;

        public frmCalibration(IOBoardHost host, Device dev)
        {
            InitializeComponent();
            this.host = host;
            device = dev;
            // Setting the index raises SelectedIndexChanged, which fills the grid the first time.
            // It therefore has to come after InitializeComponent and after device is assigned.
            comboBox_channel.SelectedIndex = 0;
        }

        private void InitializeComponent()
        {
            this.label_channel = new System.Windows.Forms.Label();
            this.comboBox_channel = new System.Windows.Forms.ComboBox();
            this.dataGridView_calibration = new System.Windows.Forms.DataGridView();
            this.column_name = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.column_gain = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.column_offset = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.column_offsetDIF = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.button_apply = new System.Windows.Forms.Button();
            this.button_reset = new System.Windows.Forms.Button();
            this.button_close = new System.Windows.Forms.Button();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridView_calibration)).BeginInit();
            this.SuspendLayout();
            //
            // label_channel
            //
            this.label_channel.Location = new System.Drawing.Point(8, 11);
            this.label_channel.Name = "label_channel";
            this.label_channel.Size = new System.Drawing.Size(56, 16);
            this.label_channel.TabIndex = 0;
            this.label_channel.Text = "Channel:";
            //
            // comboBox_channel
            //
            this.comboBox_channel.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBox_channel.Items.AddRange(new object[] {
            "Channel 1",
            "Channel 2"});
            this.comboBox_channel.Location = new System.Drawing.Point(64, 8);
            this.comboBox_channel.Name = "comboBox_channel";
            this.comboBox_channel.Size = new System.Drawing.Size(121, 21);
            this.comboBox_channel.TabIndex = 1;
            this.comboBox_channel.SelectedIndexChanged += new System.EventHandler(this.comboBox_channel_SelectedIndexChanged);
            //
            // dataGridView_calibration
            //
            this.dataGridView_calibration.AllowUserToAddRows = false;
            this.dataGridView_calibration.AllowUserToDeleteRows = false;
            this.dataGridView_calibration.AllowUserToResizeRows = false;
            this.dataGridView_calibration.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.column_name,
            this.column_gain,
            this.column_offset,
            this.column_offsetDIF});
            this.dataGridView_calibration.Location = new System.Drawing.Point(8, 40);
            this.dataGridView_calibration.Name = "dataGridView_calibration";
            this.dataGridView_calibration.RowHeadersVisible = false;
            this.dataGridView_calibration.Size = new System.Drawing.Size(376, 240);
            this.dataGridView_calibration.TabIndex = 2;
            //
            // column_name
            //
            this.column_name.HeaderText = "Input";
            this.column_name.Name = "column_name";
            this.column_name.ReadOnly = true;
            this.column_name.Width = 70;
            //
            // column_gain
            //
            this.column_gain.HeaderText = "Gain";
            this.column_gain.Name = "column_gain";
            this.column_gain.Width = 100;
            //
            // column_offset
            //
            this.column_offset.HeaderText = "Offset (SE)";
            this.column_offset.Name = "column_offset";
            this.column_offset.Width = 100;
            //
            // column_offsetDIF
            //
            this.column_offsetDIF.HeaderText = "Offset (DIF)";
            this.column_offsetDIF.Name = "column_offsetDIF";
            this.column_offsetDIF.Width = 100;
            //
            // button_apply
            //
            this.button_apply.Location = new System.Drawing.Point(147, 288);
            this.button_apply.Name = "button_apply";
            this.button_apply.Size = new System.Drawing.Size(75, 23);
            this.button_apply.TabIndex = 3;
            this.button_apply.Text = "Apply";
            this.button_apply.Click += new System.EventHandler(this.button_apply_Click);
            //
            // button_reset
            //
            this.button_reset.Location = new System.Drawing.Point(228, 288);
            this.button_reset.Name = "button_reset";
            this.button_reset.Size = new System.Drawing.Size(75, 23);
            this.button_reset.TabIndex = 4;
            this.button_reset.Text = "Defaults";
            this.button_reset.Click += new System.EventHandler(this.button_reset_Click);
            //
            // button_close
            //
            this.button_close.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.button_close.Location = new System.Drawing.Point(309, 288);
            this.button_close.Name = "button_close";
            this.button_close.Size = new System.Drawing.Size(75, 23);
            this.button_close.TabIndex = 5;
            this.button_close.Text = "Close";
            this.button_close.Click += new System.EventHandler(this.button_close_Click);
            //
            // frmCalibration
            //
            this.CancelButton = this.button_close;
            this.ClientSize = new System.Drawing.Size(392, 319);
            this.Controls.Add(this.label_channel);
            this.Controls.Add(this.comboBox_channel);
            this.Controls.Add(this.dataGridView_calibration);
            this.Controls.Add(this.button_apply);
            this.Controls.Add(this.button_reset);
            this.Controls.Add(this.button_close);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmCalibration";
            this.Text = "Analog Calibration";
            ((System.ComponentModel.ISupportInitialize)(this.dataGridView_calibration)).EndInit();
            this.ResumeLayout(false);
        }

        private AnalogStreamChannel channel(int index)
        {
            // Indices 0 and 1 follow the order of the combo box items.
            return (AnalogStreamChannel)device.AnalogStream.Channels[index];
        }

        /// <summary>
        /// Fills the table from the selected channel's gains and offsets.
        /// </summary>
        private void showValues()
        {
            // The grid is cleared first, so switching channels replaces the rows instead of
            // appending.
            dataGridView_calibration.Rows.Clear();
            AnalogStreamChannel ch = channel(comboBox_channel.SelectedIndex);
            foreach (string name in tupleNames)
            {
                string[] tuple = ch.getGainsAndOffsets(name);
                // The third value, when present, goes to the DIF column; otherwise the cell is
                // empty.
                dataGridView_calibration.Rows.Add(name, tuple[0], tuple[1], tuple.Length > 2 ? tuple[2] : "");
                // Entries with only gain and offset get a read-only DIF cell, so it cannot be
                // edited.
                if (tuple.Length < 3) dataGridView_calibration.Rows[dataGridView_calibration.Rows.Count - 1].Cells[3].ReadOnly = true;
            }
        }

        private void comboBox_channel_SelectedIndexChanged(object sender, EventArgs e)
        {
            showValues();
        }

        private void button_apply_Click(object sender, EventArgs e)
        {
            // Commits the cell being edited, so its text is included in the values read below.
            dataGridView_calibration.EndEdit();
            AnalogStreamChannel ch = channel(comboBox_channel.SelectedIndex);
            try
            {
                foreach (DataGridViewRow row in dataGridView_calibration.Rows)
                {
                    string name = (string)row.Cells[0].Value;
                    // The stored tuple's length decides how many cells are read, so a blank DIF
                    // cell on a two-value row is never parsed.
                    string[] old = ch.getGainsAndOffsets(name);
                    string[] tuple = new string[old.Length];
                    for (int i = 0; i < tuple.Length; i++)
                    {
                        // An empty cell becomes "", which fails the number check.
                        string text = Convert.ToString(row.Cells[i + 1].Value).Trim();
                        // The parse only validates the text; the trimmed text itself is what gets
                        // stored.
                        Convert.ToDouble(text); // must be a number
                        tuple[i] = text;
                    }
                    // The comparison is on text, so "1.0" against "1" counts as a change and is
                    // stored.
                    if (String.Join(";", tuple) == String.Join(";", old)) continue;
                    // Generator entries are shared, so both channels take them.
                    if (name.StartsWith("AWG"))
                    {
                        channel(0).setGainAndOffsetsTuple(name, tuple);
                        channel(1).setGainAndOffsetsTuple(name, tuple);
                    }
                    else
                        ch.setGainAndOffsetsTuple(name, tuple);
                }
            }
            catch (FormatException)
            {
                // Rows before the bad one are already stored, and the rest are skipped.
                MessageBox.Show("Gains and offsets must be numbers.", "Analog Calibration", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
            }
            // Re-reads the values so the grid shows what the channels hold.
            showValues();
        }

        private void button_reset_Click(object sender, EventArgs e)
        {
            if (MessageBox.Show("Reset the calibration of both channels to the defaults?", "Analog Calibration",
                MessageBoxButtons.YesNo, MessageBoxIcon.Question) != DialogResult.Yes)
                return;
            // Resets both channels, as the prompt says, whichever channel is shown.
            channel(0).resetGainsAndOffsets();
            channel(1).resetGainsAndOffsets();
            showValues();
        }

        private void button_close_Click(object sender, EventArgs e)
        {
            // Closes the dialog; edits that were not applied are lost.
            Close();
        }
    }
}
