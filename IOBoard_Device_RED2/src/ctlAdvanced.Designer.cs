namespace IOBoard_Device_RED2
{
    partial class ctlAdvanced
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.comboBox_adc1Gain = new System.Windows.Forms.ComboBox();
            this.label3 = new System.Windows.Forms.Label();
            this.comboBox_adc1negAttenuation = new System.Windows.Forms.ComboBox();
            this.label2 = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.comboBox_adc1posAttenuation = new System.Windows.Forms.ComboBox();
            this.groupBox3 = new System.Windows.Forms.GroupBox();
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this.comboBox_adc2gain = new System.Windows.Forms.ComboBox();
            this.label5 = new System.Windows.Forms.Label();
            this.comboBox_adc2negAttenuation = new System.Windows.Forms.ComboBox();
            this.label6 = new System.Windows.Forms.Label();
            this.label7 = new System.Windows.Forms.Label();
            this.comboBox_adc2posAttenuation = new System.Windows.Forms.ComboBox();
            this.groupBox4 = new System.Windows.Forms.GroupBox();
            this.numericUpDown_settlingTime = new System.Windows.Forms.NumericUpDown();
            this.comboBox_settingTimeMultiplier = new System.Windows.Forms.ComboBox();
            this.label9 = new System.Windows.Forms.Label();
            this.comboBox_pgaGain = new System.Windows.Forms.ComboBox();
            this.label8 = new System.Windows.Forms.Label();
            this.comboBox_outputVoltageRange = new System.Windows.Forms.ComboBox();
            this.label4 = new System.Windows.Forms.Label();
            this.label10 = new System.Windows.Forms.Label();
            this.comboBox1 = new System.Windows.Forms.ComboBox();
            this.groupBox1.SuspendLayout();
            this.groupBox3.SuspendLayout();
            this.groupBox2.SuspendLayout();
            this.groupBox4.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDown_settlingTime)).BeginInit();
            this.SuspendLayout();
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.comboBox_adc1Gain);
            this.groupBox1.Controls.Add(this.label3);
            this.groupBox1.Controls.Add(this.comboBox_adc1negAttenuation);
            this.groupBox1.Controls.Add(this.label2);
            this.groupBox1.Controls.Add(this.label1);
            this.groupBox1.Controls.Add(this.comboBox_adc1posAttenuation);
            this.groupBox1.Location = new System.Drawing.Point(6, 19);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(283, 97);
            this.groupBox1.TabIndex = 0;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "Channel 1";
            // 
            // comboBox_adc1Gain
            // 
            this.comboBox_adc1Gain.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBox_adc1Gain.FormattingEnabled = true;
            this.comboBox_adc1Gain.Items.AddRange(new object[] {
            "~1x",
            "~5x",
            "~10x",
            "~100x",
            "~1000x"});
            this.comboBox_adc1Gain.Location = new System.Drawing.Point(44, 68);
            this.comboBox_adc1Gain.Name = "comboBox_adc1Gain";
            this.comboBox_adc1Gain.Size = new System.Drawing.Size(230, 21);
            this.comboBox_adc1Gain.TabIndex = 5;
            this.comboBox_adc1Gain.SelectionChangeCommitted += new System.EventHandler(this.comboBox_adc1Gain_SelectionChangeCommitted);
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(6, 71);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(32, 13);
            this.label3.TabIndex = 4;
            this.label3.Text = "Gain:";
            // 
            // comboBox_adc1negAttenuation
            // 
            this.comboBox_adc1negAttenuation.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBox_adc1negAttenuation.FormattingEnabled = true;
            this.comboBox_adc1negAttenuation.Items.AddRange(new object[] {
            "No Attenuation",
            "~ 1/6",
            "~ 1/51"});
            this.comboBox_adc1negAttenuation.Location = new System.Drawing.Point(143, 41);
            this.comboBox_adc1negAttenuation.Name = "comboBox_adc1negAttenuation";
            this.comboBox_adc1negAttenuation.Size = new System.Drawing.Size(131, 21);
            this.comboBox_adc1negAttenuation.TabIndex = 3;
            this.comboBox_adc1negAttenuation.SelectionChangeCommitted += new System.EventHandler(this.comboBox_adc1negAttenuation_SelectionChangeCommitted);
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(140, 25);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(134, 13);
            this.label2.TabIndex = 2;
            this.label2.Text = "Negative Side Attenuation:";
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(6, 25);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(128, 13);
            this.label1.TabIndex = 1;
            this.label1.Text = "Positive Side Attenuation:";
            // 
            // comboBox_adc1posAttenuation
            // 
            this.comboBox_adc1posAttenuation.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBox_adc1posAttenuation.FormattingEnabled = true;
            this.comboBox_adc1posAttenuation.Items.AddRange(new object[] {
            "No Attenuation",
            "~ 1/6",
            "~ 1/51"});
            this.comboBox_adc1posAttenuation.Location = new System.Drawing.Point(6, 41);
            this.comboBox_adc1posAttenuation.Name = "comboBox_adc1posAttenuation";
            this.comboBox_adc1posAttenuation.Size = new System.Drawing.Size(128, 21);
            this.comboBox_adc1posAttenuation.TabIndex = 0;
            this.comboBox_adc1posAttenuation.SelectionChangeCommitted += new System.EventHandler(this.comboBox_adc1posAttenuation_SelectionChangeCommitted);
            // 
            // groupBox3
            // 
            this.groupBox3.Controls.Add(this.groupBox2);
            this.groupBox3.Controls.Add(this.groupBox1);
            this.groupBox3.Location = new System.Drawing.Point(3, 3);
            this.groupBox3.Name = "groupBox3";
            this.groupBox3.Size = new System.Drawing.Size(585, 124);
            this.groupBox3.TabIndex = 2;
            this.groupBox3.TabStop = false;
            this.groupBox3.Text = "ADC (Input)";
            // 
            // groupBox2
            // 
            this.groupBox2.Controls.Add(this.comboBox_adc2gain);
            this.groupBox2.Controls.Add(this.label5);
            this.groupBox2.Controls.Add(this.comboBox_adc2negAttenuation);
            this.groupBox2.Controls.Add(this.label6);
            this.groupBox2.Controls.Add(this.label7);
            this.groupBox2.Controls.Add(this.comboBox_adc2posAttenuation);
            this.groupBox2.Location = new System.Drawing.Point(295, 19);
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.Size = new System.Drawing.Size(283, 97);
            this.groupBox2.TabIndex = 4;
            this.groupBox2.TabStop = false;
            this.groupBox2.Text = "Channel 2";
            // 
            // comboBox_adc2gain
            // 
            this.comboBox_adc2gain.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBox_adc2gain.FormattingEnabled = true;
            this.comboBox_adc2gain.Items.AddRange(new object[] {
            "~1x",
            "~5x",
            "~10x",
            "~100x",
            "~1000x"});
            this.comboBox_adc2gain.Location = new System.Drawing.Point(44, 68);
            this.comboBox_adc2gain.Name = "comboBox_adc2gain";
            this.comboBox_adc2gain.Size = new System.Drawing.Size(230, 21);
            this.comboBox_adc2gain.TabIndex = 5;
            this.comboBox_adc2gain.SelectionChangeCommitted += new System.EventHandler(this.comboBox_adc2gain_SelectionChangeCommitted);
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Location = new System.Drawing.Point(6, 71);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(32, 13);
            this.label5.TabIndex = 4;
            this.label5.Text = "Gain:";
            // 
            // comboBox_adc2negAttenuation
            // 
            this.comboBox_adc2negAttenuation.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBox_adc2negAttenuation.FormattingEnabled = true;
            this.comboBox_adc2negAttenuation.Items.AddRange(new object[] {
            "No Attenuation",
            "~ 1/6",
            "~ 1/51"});
            this.comboBox_adc2negAttenuation.Location = new System.Drawing.Point(143, 41);
            this.comboBox_adc2negAttenuation.Name = "comboBox_adc2negAttenuation";
            this.comboBox_adc2negAttenuation.Size = new System.Drawing.Size(131, 21);
            this.comboBox_adc2negAttenuation.TabIndex = 3;
            this.comboBox_adc2negAttenuation.SelectionChangeCommitted += new System.EventHandler(this.comboBox_adc2negAttenuation_SelectionChangeCommitted);
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.Location = new System.Drawing.Point(140, 25);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(134, 13);
            this.label6.TabIndex = 2;
            this.label6.Text = "Negative Side Attenuation:";
            // 
            // label7
            // 
            this.label7.AutoSize = true;
            this.label7.Location = new System.Drawing.Point(6, 25);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(128, 13);
            this.label7.TabIndex = 1;
            this.label7.Text = "Positive Side Attenuation:";
            // 
            // comboBox_adc2posAttenuation
            // 
            this.comboBox_adc2posAttenuation.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBox_adc2posAttenuation.FormattingEnabled = true;
            this.comboBox_adc2posAttenuation.Items.AddRange(new object[] {
            "No Attenuation",
            "~ 1/6",
            "~ 1/51"});
            this.comboBox_adc2posAttenuation.Location = new System.Drawing.Point(6, 41);
            this.comboBox_adc2posAttenuation.Name = "comboBox_adc2posAttenuation";
            this.comboBox_adc2posAttenuation.Size = new System.Drawing.Size(128, 21);
            this.comboBox_adc2posAttenuation.TabIndex = 0;
            this.comboBox_adc2posAttenuation.SelectionChangeCommitted += new System.EventHandler(this.comboBox_adc2posAttenuation_SelectionChangeCommitted);
            // 
            // groupBox4
            // 
            this.groupBox4.Controls.Add(this.comboBox1);
            this.groupBox4.Controls.Add(this.label10);
            this.groupBox4.Controls.Add(this.numericUpDown_settlingTime);
            this.groupBox4.Controls.Add(this.comboBox_settingTimeMultiplier);
            this.groupBox4.Controls.Add(this.label9);
            this.groupBox4.Controls.Add(this.comboBox_pgaGain);
            this.groupBox4.Controls.Add(this.label8);
            this.groupBox4.Controls.Add(this.comboBox_outputVoltageRange);
            this.groupBox4.Controls.Add(this.label4);
            this.groupBox4.Location = new System.Drawing.Point(3, 133);
            this.groupBox4.Name = "groupBox4";
            this.groupBox4.Size = new System.Drawing.Size(585, 78);
            this.groupBox4.TabIndex = 3;
            this.groupBox4.TabStop = false;
            this.groupBox4.Text = "Impedance Meter";
            // 
            // numericUpDown_settlingTime
            // 
            this.numericUpDown_settlingTime.Enabled = false;
            this.numericUpDown_settlingTime.Location = new System.Drawing.Point(247, 47);
            this.numericUpDown_settlingTime.Name = "numericUpDown_settlingTime";
            this.numericUpDown_settlingTime.Size = new System.Drawing.Size(108, 20);
            this.numericUpDown_settlingTime.TabIndex = 6;
            this.numericUpDown_settlingTime.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // comboBox_settingTimeMultiplier
            // 
            this.comboBox_settingTimeMultiplier.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBox_settingTimeMultiplier.Enabled = false;
            this.comboBox_settingTimeMultiplier.FormattingEnabled = true;
            this.comboBox_settingTimeMultiplier.Items.AddRange(new object[] {
            "x2",
            "x4"});
            this.comboBox_settingTimeMultiplier.Location = new System.Drawing.Point(361, 46);
            this.comboBox_settingTimeMultiplier.Name = "comboBox_settingTimeMultiplier";
            this.comboBox_settingTimeMultiplier.Size = new System.Drawing.Size(55, 21);
            this.comboBox_settingTimeMultiplier.TabIndex = 5;
            // 
            // label9
            // 
            this.label9.AutoSize = true;
            this.label9.Location = new System.Drawing.Point(170, 49);
            this.label9.Name = "label9";
            this.label9.Size = new System.Drawing.Size(71, 13);
            this.label9.TabIndex = 4;
            this.label9.Text = "Settling Time:";
            // 
            // comboBox_pgaGain
            // 
            this.comboBox_pgaGain.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBox_pgaGain.FormattingEnabled = true;
            this.comboBox_pgaGain.Items.AddRange(new object[] {
            "x5",
            "x1"});
            this.comboBox_pgaGain.Location = new System.Drawing.Point(349, 19);
            this.comboBox_pgaGain.Name = "comboBox_pgaGain";
            this.comboBox_pgaGain.Size = new System.Drawing.Size(50, 21);
            this.comboBox_pgaGain.TabIndex = 3;
            this.comboBox_pgaGain.SelectionChangeCommitted += new System.EventHandler(this.comboBox_pgaGain_SelectionChangeCommitted);
            // 
            // label8
            // 
            this.label8.AutoSize = true;
            this.label8.Location = new System.Drawing.Point(286, 22);
            this.label8.Name = "label8";
            this.label8.Size = new System.Drawing.Size(57, 13);
            this.label8.TabIndex = 2;
            this.label8.Text = "PGA Gain:";
            // 
            // comboBox_outputVoltageRange
            // 
            this.comboBox_outputVoltageRange.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBox_outputVoltageRange.FormattingEnabled = true;
            this.comboBox_outputVoltageRange.Items.AddRange(new object[] {
            "Range 1 (2.0 V p-p typ)",
            "Range 2 (200 mV p-p typ)",
            "Range 3 (400 mv p-p typ)",
            "Range 4 (1.0 V p-p typ)"});
            this.comboBox_outputVoltageRange.Location = new System.Drawing.Point(128, 19);
            this.comboBox_outputVoltageRange.Name = "comboBox_outputVoltageRange";
            this.comboBox_outputVoltageRange.Size = new System.Drawing.Size(152, 21);
            this.comboBox_outputVoltageRange.TabIndex = 1;
            this.comboBox_outputVoltageRange.SelectionChangeCommitted += new System.EventHandler(this.comboBox_outputVoltageRange_SelectionChangeCommitted);
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(6, 22);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(116, 13);
            this.label4.TabIndex = 0;
            this.label4.Text = "Output Voltage Range:";
            // 
            // label10
            // 
            this.label10.AutoSize = true;
            this.label10.Location = new System.Drawing.Point(9, 49);
            this.label10.Name = "label10";
            this.label10.Size = new System.Drawing.Size(27, 13);
            this.label10.TabIndex = 7;
            this.label10.Text = "Rfb:";
            // 
            // comboBox1
            // 
            this.comboBox1.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBox1.FormattingEnabled = true;
            this.comboBox1.Items.AddRange(new object[] {
            "Short",
            "49.9 ohms",
            "453 ohms",
            "953 ohms",
            "10.0k ohms",
            "100.0k ohms",
            "1M ohms",
            "10M ohms"});
            this.comboBox1.Location = new System.Drawing.Point(42, 46);
            this.comboBox1.Name = "comboBox1";
            this.comboBox1.Size = new System.Drawing.Size(121, 21);
            this.comboBox1.TabIndex = 8;
            // 
            // ctlAdvanced
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.SystemColors.Control;
            this.Controls.Add(this.groupBox4);
            this.Controls.Add(this.groupBox3);
            this.MaximumSize = new System.Drawing.Size(596, 220);
            this.MinimumSize = new System.Drawing.Size(596, 220);
            this.Name = "ctlAdvanced";
            this.Size = new System.Drawing.Size(596, 220);
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.groupBox3.ResumeLayout(false);
            this.groupBox2.ResumeLayout(false);
            this.groupBox2.PerformLayout();
            this.groupBox4.ResumeLayout(false);
            this.groupBox4.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDown_settlingTime)).EndInit();
            this.ResumeLayout(false);
        }

        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.ComboBox comboBox_adc1posAttenuation;
        private System.Windows.Forms.ComboBox comboBox_adc1negAttenuation;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.ComboBox comboBox_adc1Gain;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.GroupBox groupBox3;
        private System.Windows.Forms.GroupBox groupBox2;
        private System.Windows.Forms.ComboBox comboBox_adc2gain;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.ComboBox comboBox_adc2negAttenuation;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.Label label7;
        private System.Windows.Forms.ComboBox comboBox_adc2posAttenuation;
        private System.Windows.Forms.GroupBox groupBox4;
        private System.Windows.Forms.ComboBox comboBox_outputVoltageRange;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.ComboBox comboBox_pgaGain;
        private System.Windows.Forms.Label label8;
        private System.Windows.Forms.NumericUpDown numericUpDown_settlingTime;
        private System.Windows.Forms.ComboBox comboBox_settingTimeMultiplier;
        private System.Windows.Forms.Label label9;
        private System.Windows.Forms.ComboBox comboBox1;
        private System.Windows.Forms.Label label10;
    }
}
