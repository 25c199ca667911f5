namespace IOBoard_Feature_DigitalIO
{
    partial class PWMChannel_Control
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
            this.components = new System.ComponentModel.Container();
            NationalInstruments.UI.AxisCustomDivision axisCustomDivision1 = new NationalInstruments.UI.AxisCustomDivision();
            NationalInstruments.UI.AxisCustomDivision axisCustomDivision2 = new NationalInstruments.UI.AxisCustomDivision();
            NationalInstruments.UI.AxisCustomDivision axisCustomDivision3 = new NationalInstruments.UI.AxisCustomDivision();
            NationalInstruments.UI.AxisCustomDivision axisCustomDivision4 = new NationalInstruments.UI.AxisCustomDivision();
            NationalInstruments.UI.AxisCustomDivision axisCustomDivision5 = new NationalInstruments.UI.AxisCustomDivision();
            NationalInstruments.UI.AxisCustomDivision axisCustomDivision6 = new NationalInstruments.UI.AxisCustomDivision();
            NationalInstruments.UI.AxisCustomDivision axisCustomDivision7 = new NationalInstruments.UI.AxisCustomDivision();
            NationalInstruments.UI.AxisCustomDivision axisCustomDivision8 = new NationalInstruments.UI.AxisCustomDivision();
            NationalInstruments.UI.AxisCustomDivision axisCustomDivision9 = new NationalInstruments.UI.AxisCustomDivision();
            NationalInstruments.UI.AxisCustomDivision axisCustomDivision10 = new NationalInstruments.UI.AxisCustomDivision();
            NationalInstruments.UI.AxisCustomDivision axisCustomDivision11 = new NationalInstruments.UI.AxisCustomDivision();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.radioButton_offset = new System.Windows.Forms.RadioButton();
            this.radioButton_dutycycle = new System.Windows.Forms.RadioButton();
            this.numericUpDown_period = new System.Windows.Forms.NumericUpDown();
            this.numericUpDown_frequency = new System.Windows.Forms.NumericUpDown();
            this.numericUpDown_dutyCycle = new System.Windows.Forms.NumericUpDown();
            this.label_period = new System.Windows.Forms.Label();
            this.label_frequency = new System.Windows.Forms.Label();
            this.label_lowtime = new System.Windows.Forms.Label();
            this.label_dutycycle = new System.Windows.Forms.Label();
            this.label_hightime = new System.Windows.Forms.Label();
            this.label9 = new System.Windows.Forms.Label();
            this.label_OR2 = new System.Windows.Forms.Label();
            this.label_OR1 = new System.Windows.Forms.Label();
            this.comboBox_lowTimeUnits = new System.Windows.Forms.ComboBox();
            this.numericUpDown_lowTime = new System.Windows.Forms.NumericUpDown();
            this.numericUpDown_highTime = new System.Windows.Forms.NumericUpDown();
            this.comboBox_highTimeUnits = new System.Windows.Forms.ComboBox();
            this.label2 = new System.Windows.Forms.Label();
            this.comboBox_frequencyUnits = new System.Windows.Forms.ComboBox();
            this.comboBox_periodUnits = new System.Windows.Forms.ComboBox();
            this.waveformGraph1 = new NationalInstruments.UI.WindowsForms.WaveformGraph();
            this.xyRangeAnnotationHigh = new NationalInstruments.UI.XYRangeAnnotation();
            this.xAxis1 = new NationalInstruments.UI.XAxis();
            this.yAxis1 = new NationalInstruments.UI.YAxis();
            this.xyRangeAnnotationLow = new NationalInstruments.UI.XYRangeAnnotation();
            this.contextMenuStrip_plot = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.showAnnotationsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.waveformPlot_main = new NationalInstruments.UI.WaveformPlot();
            this.waveformPlot_pre = new NationalInstruments.UI.WaveformPlot();
            this.waveformPlot_post = new NationalInstruments.UI.WaveformPlot();
            this.groupBox1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDown_period)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDown_frequency)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDown_dutyCycle)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDown_lowTime)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDown_highTime)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.waveformGraph1)).BeginInit();
            this.contextMenuStrip_plot.SuspendLayout();
            this.SuspendLayout();
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.radioButton_offset);
            this.groupBox1.Controls.Add(this.radioButton_dutycycle);
            this.groupBox1.Controls.Add(this.numericUpDown_period);
            this.groupBox1.Controls.Add(this.numericUpDown_frequency);
            this.groupBox1.Controls.Add(this.numericUpDown_dutyCycle);
            this.groupBox1.Controls.Add(this.label_period);
            this.groupBox1.Controls.Add(this.label_frequency);
            this.groupBox1.Controls.Add(this.label_lowtime);
            this.groupBox1.Controls.Add(this.label_dutycycle);
            this.groupBox1.Controls.Add(this.label_hightime);
            this.groupBox1.Controls.Add(this.label9);
            this.groupBox1.Controls.Add(this.label_OR2);
            this.groupBox1.Controls.Add(this.label_OR1);
            this.groupBox1.Controls.Add(this.comboBox_lowTimeUnits);
            this.groupBox1.Controls.Add(this.numericUpDown_lowTime);
            this.groupBox1.Controls.Add(this.numericUpDown_highTime);
            this.groupBox1.Controls.Add(this.comboBox_highTimeUnits);
            this.groupBox1.Controls.Add(this.label2);
            this.groupBox1.Controls.Add(this.comboBox_frequencyUnits);
            this.groupBox1.Controls.Add(this.comboBox_periodUnits);
            this.groupBox1.Controls.Add(this.waveformGraph1);
            this.groupBox1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.groupBox1.Location = new System.Drawing.Point(0, 0);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(255, 315);
            this.groupBox1.TabIndex = 0;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "PWM Channel 1:";
            // 
            // radioButton_offset
            // 
            this.radioButton_offset.AutoSize = true;
            this.radioButton_offset.Location = new System.Drawing.Point(88, 214);
            this.radioButton_offset.Name = "radioButton_offset";
            this.radioButton_offset.Size = new System.Drawing.Size(51, 17);
            this.radioButton_offset.TabIndex = 21;
            this.radioButton_offset.Text = "offset";
            this.radioButton_offset.UseVisualStyleBackColor = true;
            this.radioButton_offset.CheckedChanged += new System.EventHandler(this.radioButton_offset_CheckedChanged);
            // 
            // radioButton_dutycycle
            // 
            this.radioButton_dutycycle.AutoSize = true;
            this.radioButton_dutycycle.Checked = true;
            this.radioButton_dutycycle.Location = new System.Drawing.Point(9, 214);
            this.radioButton_dutycycle.Name = "radioButton_dutycycle";
            this.radioButton_dutycycle.Size = new System.Drawing.Size(73, 17);
            this.radioButton_dutycycle.TabIndex = 21;
            this.radioButton_dutycycle.TabStop = true;
            this.radioButton_dutycycle.Text = "duty cycle";
            this.radioButton_dutycycle.UseVisualStyleBackColor = true;
            this.radioButton_dutycycle.CheckedChanged += new System.EventHandler(this.radioButton_dutycycle_CheckedChanged);
            // 
            // numericUpDown_period
            // 
            this.numericUpDown_period.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.numericUpDown_period.DecimalPlaces = 3;
            this.numericUpDown_period.Location = new System.Drawing.Point(75, 160);
            this.numericUpDown_period.Maximum = new decimal(new int[] {
            -1530494976,
            232830,
            0,
            0});
            this.numericUpDown_period.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            1048576});
            this.numericUpDown_period.Name = "numericUpDown_period";
            this.numericUpDown_period.Size = new System.Drawing.Size(114, 20);
            this.numericUpDown_period.TabIndex = 2;
            this.numericUpDown_period.TextAlign = System.Environment.OSVersion.Platform == System.PlatformID.Win32NT ? System.Windows.Forms.HorizontalAlignment.Right : System.Windows.Forms.HorizontalAlignment.Left; // Mono's up-down box hides right-aligned text under its buttons
            this.numericUpDown_period.ThousandsSeparator = true;
            this.numericUpDown_period.Value = new decimal(new int[] {
            1,
            0,
            0,
            196608});
            this.numericUpDown_period.ValueChanged += new System.EventHandler(this.numericUpDown_period_ValueChanged);
            this.numericUpDown_period.Validating += new System.ComponentModel.CancelEventHandler(this.numericUpDown_period_Validating);
            // 
            // numericUpDown_frequency
            // 
            this.numericUpDown_frequency.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.numericUpDown_frequency.DecimalPlaces = 3;
            this.numericUpDown_frequency.Location = new System.Drawing.Point(75, 188);
            this.numericUpDown_frequency.Maximum = new decimal(new int[] {
            -1530494976,
            232830,
            0,
            0});
            this.numericUpDown_frequency.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            1048576});
            this.numericUpDown_frequency.Name = "numericUpDown_frequency";
            this.numericUpDown_frequency.Size = new System.Drawing.Size(114, 20);
            this.numericUpDown_frequency.TabIndex = 5;
            this.numericUpDown_frequency.TextAlign = System.Environment.OSVersion.Platform == System.PlatformID.Win32NT ? System.Windows.Forms.HorizontalAlignment.Right : System.Windows.Forms.HorizontalAlignment.Left; // Mono's up-down box hides right-aligned text under its buttons
            this.numericUpDown_frequency.ThousandsSeparator = true;
            this.numericUpDown_frequency.Value = new decimal(new int[] {
            1,
            0,
            0,
            196608});
            this.numericUpDown_frequency.ValueChanged += new System.EventHandler(this.numericUpDown_frequency_ValueChanged);
            this.numericUpDown_frequency.Validating += new System.ComponentModel.CancelEventHandler(this.numericUpDown_frequency_Validating);
            // 
            // numericUpDown_dutyCycle
            // 
            this.numericUpDown_dutyCycle.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.numericUpDown_dutyCycle.DecimalPlaces = 3;
            this.numericUpDown_dutyCycle.Location = new System.Drawing.Point(75, 234);
            this.numericUpDown_dutyCycle.Name = "numericUpDown_dutyCycle";
            this.numericUpDown_dutyCycle.Size = new System.Drawing.Size(114, 20);
            this.numericUpDown_dutyCycle.TabIndex = 11;
            this.numericUpDown_dutyCycle.TextAlign = System.Environment.OSVersion.Platform == System.PlatformID.Win32NT ? System.Windows.Forms.HorizontalAlignment.Right : System.Windows.Forms.HorizontalAlignment.Left; // Mono's up-down box hides right-aligned text under its buttons
            this.numericUpDown_dutyCycle.Value = new decimal(new int[] {
            50,
            0,
            0,
            0});
            this.numericUpDown_dutyCycle.ValueChanged += new System.EventHandler(this.numericUpDown_dutyCycle_ValueChanged);
            this.numericUpDown_dutyCycle.Validating += new System.ComponentModel.CancelEventHandler(this.numericUpDown_dutyCycle_Validating);
            // 
            // label_period
            // 
            this.label_period.AutoSize = true;
            this.label_period.BackColor = System.Drawing.SystemColors.Control;
            this.label_period.Location = new System.Drawing.Point(6, 162);
            this.label_period.Name = "label_period";
            this.label_period.Size = new System.Drawing.Size(40, 13);
            this.label_period.TabIndex = 1;
            this.label_period.Text = "Period:";
            // 
            // label_frequency
            // 
            this.label_frequency.AutoSize = true;
            this.label_frequency.BackColor = System.Drawing.SystemColors.Control;
            this.label_frequency.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label_frequency.Location = new System.Drawing.Point(6, 190);
            this.label_frequency.Name = "label_frequency";
            this.label_frequency.Size = new System.Drawing.Size(70, 13);
            this.label_frequency.TabIndex = 4;
            this.label_frequency.Text = "Frequency:";
            // 
            // label_lowtime
            // 
            this.label_lowtime.AutoSize = true;
            this.label_lowtime.BackColor = System.Drawing.SystemColors.Control;
            this.label_lowtime.Location = new System.Drawing.Point(6, 292);
            this.label_lowtime.Name = "label_lowtime";
            this.label_lowtime.Size = new System.Drawing.Size(56, 13);
            this.label_lowtime.TabIndex = 17;
            this.label_lowtime.Text = "Low Time:";
            // 
            // label_dutycycle
            // 
            this.label_dutycycle.AutoSize = true;
            this.label_dutycycle.BackColor = System.Drawing.SystemColors.Control;
            this.label_dutycycle.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label_dutycycle.Location = new System.Drawing.Point(6, 236);
            this.label_dutycycle.Name = "label_dutycycle";
            this.label_dutycycle.Size = new System.Drawing.Size(72, 13);
            this.label_dutycycle.TabIndex = 15;
            this.label_dutycycle.Text = "Duty Cycle:";
            // 
            // label_hightime
            // 
            this.label_hightime.AutoSize = true;
            this.label_hightime.BackColor = System.Drawing.SystemColors.Control;
            this.label_hightime.Location = new System.Drawing.Point(6, 264);
            this.label_hightime.Name = "label_hightime";
            this.label_hightime.Size = new System.Drawing.Size(58, 13);
            this.label_hightime.TabIndex = 16;
            this.label_hightime.Text = "High Time:";
            // 
            // label9
            // 
            this.label9.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.label9.AutoSize = true;
            this.label9.Location = new System.Drawing.Point(192, 236);
            this.label9.Name = "label9";
            this.label9.Size = new System.Drawing.Size(15, 13);
            this.label9.TabIndex = 20;
            this.label9.Text = "%";
            // 
            // label_OR2
            // 
            this.label_OR2.AutoSize = true;
            this.label_OR2.BackColor = System.Drawing.Color.Transparent;
            this.label_OR2.Location = new System.Drawing.Point(15, 279);
            this.label_OR2.Name = "label_OR2";
            this.label_OR2.Size = new System.Drawing.Size(23, 13);
            this.label_OR2.TabIndex = 19;
            this.label_OR2.Text = "OR";
            // 
            // label_OR1
            // 
            this.label_OR1.AutoSize = true;
            this.label_OR1.BackColor = System.Drawing.Color.Transparent;
            this.label_OR1.Location = new System.Drawing.Point(15, 251);
            this.label_OR1.Name = "label_OR1";
            this.label_OR1.Size = new System.Drawing.Size(23, 13);
            this.label_OR1.TabIndex = 18;
            this.label_OR1.Text = "OR";
            // 
            // comboBox_lowTimeUnits
            // 
            this.comboBox_lowTimeUnits.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.comboBox_lowTimeUnits.FormattingEnabled = true;
            this.comboBox_lowTimeUnits.Items.AddRange(new object[] {
            "s",
            "ms",
            "μs",
            "ns",
            "ps"});
            this.comboBox_lowTimeUnits.Location = new System.Drawing.Point(195, 289);
            this.comboBox_lowTimeUnits.Name = "comboBox_lowTimeUnits";
            this.comboBox_lowTimeUnits.Size = new System.Drawing.Size(54, 21);
            this.comboBox_lowTimeUnits.TabIndex = 14;
            this.comboBox_lowTimeUnits.SelectionChangeCommitted += new System.EventHandler(this.comboBox_lowTimeUnits_SelectionChangeCommitted);
            this.comboBox_lowTimeUnits.SelectedIndexChanged += new System.EventHandler(this.comboBox_lowTimeUnits_SelectedIndexChanged);
            // 
            // numericUpDown_lowTime
            // 
            this.numericUpDown_lowTime.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.numericUpDown_lowTime.DecimalPlaces = 3;
            this.numericUpDown_lowTime.Location = new System.Drawing.Point(75, 290);
            this.numericUpDown_lowTime.Maximum = new decimal(new int[] {
            -1530494976,
            232830,
            0,
            0});
            this.numericUpDown_lowTime.Name = "numericUpDown_lowTime";
            this.numericUpDown_lowTime.Size = new System.Drawing.Size(114, 20);
            this.numericUpDown_lowTime.TabIndex = 13;
            this.numericUpDown_lowTime.TextAlign = System.Environment.OSVersion.Platform == System.PlatformID.Win32NT ? System.Windows.Forms.HorizontalAlignment.Right : System.Windows.Forms.HorizontalAlignment.Left; // Mono's up-down box hides right-aligned text under its buttons
            this.numericUpDown_lowTime.ValueChanged += new System.EventHandler(this.numericUpDown_lowTime_ValueChanged);
            this.numericUpDown_lowTime.Validating += new System.ComponentModel.CancelEventHandler(this.numericUpDown_lowTime_Validating);
            // 
            // numericUpDown_highTime
            // 
            this.numericUpDown_highTime.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.numericUpDown_highTime.DecimalPlaces = 3;
            this.numericUpDown_highTime.Location = new System.Drawing.Point(75, 262);
            this.numericUpDown_highTime.Maximum = new decimal(new int[] {
            -1530494976,
            232830,
            0,
            0});
            this.numericUpDown_highTime.Name = "numericUpDown_highTime";
            this.numericUpDown_highTime.Size = new System.Drawing.Size(114, 20);
            this.numericUpDown_highTime.TabIndex = 12;
            this.numericUpDown_highTime.TextAlign = System.Environment.OSVersion.Platform == System.PlatformID.Win32NT ? System.Windows.Forms.HorizontalAlignment.Right : System.Windows.Forms.HorizontalAlignment.Left; // Mono's up-down box hides right-aligned text under its buttons
            this.numericUpDown_highTime.ValueChanged += new System.EventHandler(this.numericUpDown_highTime_ValueChanged);
            this.numericUpDown_highTime.Validating += new System.ComponentModel.CancelEventHandler(this.numericUpDown_highTime_Validating);
            // 
            // comboBox_highTimeUnits
            // 
            this.comboBox_highTimeUnits.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.comboBox_highTimeUnits.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBox_highTimeUnits.FormattingEnabled = true;
            this.comboBox_highTimeUnits.Items.AddRange(new object[] {
            "s",
            "ms",
            "μs",
            "ns",
            "ps"});
            this.comboBox_highTimeUnits.Location = new System.Drawing.Point(195, 262);
            this.comboBox_highTimeUnits.Name = "comboBox_highTimeUnits";
            this.comboBox_highTimeUnits.Size = new System.Drawing.Size(54, 21);
            this.comboBox_highTimeUnits.TabIndex = 10;
            this.comboBox_highTimeUnits.SelectionChangeCommitted += new System.EventHandler(this.comboBox_highTimeUnits_SelectionChangeCommitted);
            this.comboBox_highTimeUnits.SelectedIndexChanged += new System.EventHandler(this.comboBox_highTimeUnits_SelectedIndexChanged);
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.BackColor = System.Drawing.Color.Transparent;
            this.label2.Location = new System.Drawing.Point(15, 177);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(23, 13);
            this.label2.TabIndex = 8;
            this.label2.Text = "OR";
            // 
            // comboBox_frequencyUnits
            // 
            this.comboBox_frequencyUnits.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.comboBox_frequencyUnits.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBox_frequencyUnits.FormattingEnabled = true;
            this.comboBox_frequencyUnits.Items.AddRange(new object[] {
            "Hz",
            "kHz",
            "MHz"});
            this.comboBox_frequencyUnits.Location = new System.Drawing.Point(195, 187);
            this.comboBox_frequencyUnits.Name = "comboBox_frequencyUnits";
            this.comboBox_frequencyUnits.Size = new System.Drawing.Size(54, 21);
            this.comboBox_frequencyUnits.TabIndex = 7;
            this.comboBox_frequencyUnits.SelectionChangeCommitted += new System.EventHandler(this.comboBox_frequencyUnits_SelectionChangeCommitted);
            this.comboBox_frequencyUnits.SelectedIndexChanged += new System.EventHandler(this.comboBox_frequencyUnits_SelectedIndexChanged);
            // 
            // comboBox_periodUnits
            // 
            this.comboBox_periodUnits.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.comboBox_periodUnits.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBox_periodUnits.FormattingEnabled = true;
            this.comboBox_periodUnits.Items.AddRange(new object[] {
            "s",
            "ms",
            "μs",
            "ns"});
            this.comboBox_periodUnits.Location = new System.Drawing.Point(195, 160);
            this.comboBox_periodUnits.Name = "comboBox_periodUnits";
            this.comboBox_periodUnits.Size = new System.Drawing.Size(54, 21);
            this.comboBox_periodUnits.TabIndex = 6;
            this.comboBox_periodUnits.SelectionChangeCommitted += new System.EventHandler(this.comboBox_periodUnits_SelectionChangeCommitted);
            this.comboBox_periodUnits.SelectedIndexChanged += new System.EventHandler(this.comboBox_periodUnits_SelectedIndexChanged);
            // 
            // waveformGraph1
            // 
            this.waveformGraph1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.waveformGraph1.Annotations.AddRange(new NationalInstruments.UI.XYAnnotation[] {
            this.xyRangeAnnotationHigh,
            this.xyRangeAnnotationLow});
            this.waveformGraph1.Border = NationalInstruments.UI.Border.None;
            this.waveformGraph1.ContextMenuStrip = this.contextMenuStrip_plot;
            this.waveformGraph1.Location = new System.Drawing.Point(6, 19);
            this.waveformGraph1.Name = "waveformGraph1";
            this.waveformGraph1.Plots.AddRange(new NationalInstruments.UI.WaveformPlot[] {
            this.waveformPlot_main,
            this.waveformPlot_pre,
            this.waveformPlot_post});
            this.waveformGraph1.Size = new System.Drawing.Size(243, 135);
            this.waveformGraph1.TabIndex = 0;
            this.waveformGraph1.XAxes.AddRange(new NationalInstruments.UI.XAxis[] {
            this.xAxis1});
            this.waveformGraph1.YAxes.AddRange(new NationalInstruments.UI.YAxis[] {
            this.yAxis1});
            // 
            // xyRangeAnnotationHigh
            // 
            this.xyRangeAnnotationHigh.ArrowHeadAlignment = NationalInstruments.UI.BoundsAlignment.Auto;
            this.xyRangeAnnotationHigh.ArrowHeadStyle = NationalInstruments.UI.ArrowStyle.SolidTriangle;
            this.xyRangeAnnotationHigh.AutoHide = true;
            this.xyRangeAnnotationHigh.Caption = "High Time";
            this.xyRangeAnnotationHigh.CaptionAlignment = new NationalInstruments.UI.AnnotationCaptionAlignment(NationalInstruments.UI.BoundsAlignment.TopLeft, 0F, 0F);
            this.xyRangeAnnotationHigh.RangeFillColor = System.Drawing.Color.IndianRed;
            this.xyRangeAnnotationHigh.RangeLineStyle = NationalInstruments.UI.LineStyle.None;
            this.xyRangeAnnotationHigh.Visible = false;
            this.xyRangeAnnotationHigh.XAxis = this.xAxis1;
            this.xyRangeAnnotationHigh.XRange = new NationalInstruments.UI.Range(0.5, 4.5);
            this.xyRangeAnnotationHigh.YAxis = this.yAxis1;
            this.xyRangeAnnotationHigh.YRange = new NationalInstruments.UI.Range(double.NegativeInfinity, -0.1);
            // 
            // xAxis1
            // 
            this.xAxis1.AutoSpacing = false;
            axisCustomDivision1.Text = "0";
            axisCustomDivision1.TickColor = System.Drawing.Color.Black;
            axisCustomDivision2.Text = "Period";
            axisCustomDivision2.TickColor = System.Drawing.Color.Black;
            axisCustomDivision2.Value = 1D;
            this.xAxis1.CustomDivisions.AddRange(new NationalInstruments.UI.AxisCustomDivision[] {
            axisCustomDivision1,
            axisCustomDivision2});
            this.xAxis1.MajorDivisions.LabelVisible = false;
            this.xAxis1.MajorDivisions.TickVisible = false;
            this.xAxis1.Mode = NationalInstruments.UI.AxisMode.Fixed;
            // 
            // yAxis1
            // 
            this.yAxis1.AutoSpacing = false;
            axisCustomDivision3.Text = "0V";
            axisCustomDivision3.TickColor = System.Drawing.Color.Black;
            axisCustomDivision4.Text = "0.8V";
            axisCustomDivision4.TickColor = System.Drawing.Color.Black;
            axisCustomDivision4.Value = 0.8D;
            axisCustomDivision5.Text = "1.5V";
            axisCustomDivision5.TickColor = System.Drawing.Color.Black;
            axisCustomDivision5.Value = 1.5D;
            axisCustomDivision6.Text = "2.0V";
            axisCustomDivision6.TickColor = System.Drawing.Color.Black;
            axisCustomDivision6.Value = 2D;
            axisCustomDivision7.Text = "2.5V";
            axisCustomDivision7.TickColor = System.Drawing.Color.Black;
            axisCustomDivision7.Value = 2.5D;
            axisCustomDivision8.Text = "3.3V";
            axisCustomDivision8.TickColor = System.Drawing.Color.Black;
            axisCustomDivision8.Value = 3.3D;
            axisCustomDivision9.Text = "3.7V";
            axisCustomDivision9.TickColor = System.Drawing.Color.Black;
            axisCustomDivision9.Value = 3.7D;
            axisCustomDivision10.Text = "5V";
            axisCustomDivision10.TickColor = System.Drawing.Color.Black;
            axisCustomDivision10.Value = 5D;
            axisCustomDivision11.Text = "12V";
            axisCustomDivision11.Value = 12D;
            this.yAxis1.CustomDivisions.AddRange(new NationalInstruments.UI.AxisCustomDivision[] {
            axisCustomDivision3,
            axisCustomDivision4,
            axisCustomDivision5,
            axisCustomDivision6,
            axisCustomDivision7,
            axisCustomDivision8,
            axisCustomDivision9,
            axisCustomDivision10,
            axisCustomDivision11});
            this.yAxis1.InteractionMode = NationalInstruments.UI.ScaleInteractionMode.None;
            this.yAxis1.MajorDivisions.LabelVisible = false;
            this.yAxis1.MajorDivisions.TickVisible = false;
            this.yAxis1.Mode = NationalInstruments.UI.AxisMode.Fixed;
            this.yAxis1.Range = new NationalInstruments.UI.Range(0D, 3.3D);
            // 
            // xyRangeAnnotationLow
            // 
            this.xyRangeAnnotationLow.ArrowHeadStyle = NationalInstruments.UI.ArrowStyle.SolidTriangle;
            this.xyRangeAnnotationLow.Caption = "Low Time";
            this.xyRangeAnnotationLow.CaptionAlignment = new NationalInstruments.UI.AnnotationCaptionAlignment(NationalInstruments.UI.BoundsAlignment.TopRight, 0F, 0F);
            this.xyRangeAnnotationLow.RangeLineStyle = NationalInstruments.UI.LineStyle.None;
            this.xyRangeAnnotationLow.Visible = false;
            this.xyRangeAnnotationLow.XAxis = this.xAxis1;
            this.xyRangeAnnotationLow.XRange = new NationalInstruments.UI.Range(0.5, 4.5);
            this.xyRangeAnnotationLow.YAxis = this.yAxis1;
            this.xyRangeAnnotationLow.YRange = new NationalInstruments.UI.Range(double.NegativeInfinity, -0.1);
            // 
            // contextMenuStrip_plot
            // 
            this.contextMenuStrip_plot.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.showAnnotationsToolStripMenuItem});
            this.contextMenuStrip_plot.Name = "contextMenuStrip_plot";
            this.contextMenuStrip_plot.Size = new System.Drawing.Size(180, 26);
            this.contextMenuStrip_plot.Opening += new System.ComponentModel.CancelEventHandler(this.contextMenuStrip_plot_Opening);
            // 
            // showAnnotationsToolStripMenuItem
            // 
            this.showAnnotationsToolStripMenuItem.Name = "showAnnotationsToolStripMenuItem";
            this.showAnnotationsToolStripMenuItem.Size = new System.Drawing.Size(179, 22);
            this.showAnnotationsToolStripMenuItem.Text = "Show Annotations";
            this.showAnnotationsToolStripMenuItem.CheckedChanged += new System.EventHandler(this.showAnnotationsToolStripMenuItem_CheckedChanged);
            this.showAnnotationsToolStripMenuItem.CheckStateChanged += new System.EventHandler(this.showAnnotationsToolStripMenuItem_CheckStateChanged);
            this.showAnnotationsToolStripMenuItem.Click += new System.EventHandler(this.showAnnotationsToolStripMenuItem_Click);
            // 
            // waveformPlot_main
            // 
            this.waveformPlot_main.XAxis = this.xAxis1;
            this.waveformPlot_main.YAxis = this.yAxis1;
            // 
            // waveformPlot_pre
            // 
            this.waveformPlot_pre.LineStyle = NationalInstruments.UI.LineStyle.Dot;
            this.waveformPlot_pre.XAxis = this.xAxis1;
            this.waveformPlot_pre.YAxis = this.yAxis1;
            // 
            // waveformPlot_post
            // 
            this.waveformPlot_post.LineStyle = NationalInstruments.UI.LineStyle.Dot;
            this.waveformPlot_post.XAxis = this.xAxis1;
            this.waveformPlot_post.YAxis = this.yAxis1;
            // 
            // PWMChannel_Control
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.groupBox1);
            this.Name = "PWMChannel_Control";
            this.Size = new System.Drawing.Size(255, 315);
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDown_period)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDown_frequency)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDown_dutyCycle)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDown_lowTime)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDown_highTime)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.waveformGraph1)).EndInit();
            this.contextMenuStrip_plot.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        private System.Windows.Forms.GroupBox groupBox1;
        private NationalInstruments.UI.WindowsForms.WaveformGraph waveformGraph1;
        private NationalInstruments.UI.WaveformPlot waveformPlot_main;
        private NationalInstruments.UI.XAxis xAxis1;
        private NationalInstruments.UI.YAxis yAxis1;
        private System.Windows.Forms.ComboBox comboBox_frequencyUnits;
        private System.Windows.Forms.ComboBox comboBox_periodUnits;
        private System.Windows.Forms.NumericUpDown numericUpDown_frequency;
        private System.Windows.Forms.Label label_frequency;
        private System.Windows.Forms.NumericUpDown numericUpDown_period;
        private System.Windows.Forms.Label label_period;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.ComboBox comboBox_lowTimeUnits;
        private System.Windows.Forms.NumericUpDown numericUpDown_lowTime;
        private System.Windows.Forms.NumericUpDown numericUpDown_highTime;
        private System.Windows.Forms.NumericUpDown numericUpDown_dutyCycle;
        private System.Windows.Forms.ComboBox comboBox_highTimeUnits;
        private System.Windows.Forms.Label label_dutycycle;
        private System.Windows.Forms.Label label_lowtime;
        private System.Windows.Forms.Label label_hightime;
        private System.Windows.Forms.Label label_OR2;
        private System.Windows.Forms.Label label_OR1;
        private System.Windows.Forms.Label label9;
        private NationalInstruments.UI.WaveformPlot waveformPlot_pre;
        private NationalInstruments.UI.WaveformPlot waveformPlot_post;
        private NationalInstruments.UI.XYRangeAnnotation xyRangeAnnotationHigh;
        private NationalInstruments.UI.XYRangeAnnotation xyRangeAnnotationLow;
        private System.Windows.Forms.ContextMenuStrip contextMenuStrip_plot;
        private System.Windows.Forms.ToolStripMenuItem showAnnotationsToolStripMenuItem;
        private System.Windows.Forms.RadioButton radioButton_offset;
        private System.Windows.Forms.RadioButton radioButton_dutycycle;
    }
}
