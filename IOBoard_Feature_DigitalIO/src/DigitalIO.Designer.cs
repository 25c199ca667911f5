namespace IOBoard_Feature_DigitalIO
{
    partial class DigitalIO
    {
        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                timer_update.Enabled = false;
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.timer_update = new System.Windows.Forms.Timer(this.components);
            this.helpProvider1 = new System.Windows.Forms.HelpProvider();
            this.flowLayoutPanel1 = new System.Windows.Forms.FlowLayoutPanel();
            this.LED_DIR_Control1 = new IOBoard_Feature_DigitalIO.LED_DIR_Control();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
            this.panel1 = new System.Windows.Forms.Panel();
            this.flowLayoutPanel_pwm = new System.Windows.Forms.FlowLayoutPanel();
            this.groupBox_pwmMaster = new System.Windows.Forms.GroupBox();
            this.label1 = new System.Windows.Forms.Label();
            this.led1 = new NationalInstruments.UI.WindowsForms.Led();
            this.button_stopPWM = new System.Windows.Forms.Button();
            this.button_startPWM = new System.Windows.Forms.Button();
            this.pwmChannel_Control1 = new IOBoard_Feature_DigitalIO.PWMChannel_Control();
            this.flowLayoutPanel1.SuspendLayout();
            this.groupBox1.SuspendLayout();
            this.tableLayoutPanel1.SuspendLayout();
            this.panel1.SuspendLayout();
            this.flowLayoutPanel_pwm.SuspendLayout();
            this.groupBox_pwmMaster.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.led1)).BeginInit();
            this.SuspendLayout();
            // 
            // timer_update
            // 
            this.timer_update.Tick += new System.EventHandler(this.timer_update_Tick);
            // 
            // flowLayoutPanel1
            // 
            this.flowLayoutPanel1.AutoSize = true;
            this.flowLayoutPanel1.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.flowLayoutPanel1.BackColor = System.Drawing.SystemColors.Control;
            this.flowLayoutPanel1.Controls.Add(this.LED_DIR_Control1);
            this.flowLayoutPanel1.Cursor = System.Windows.Forms.Cursors.Default;
            this.flowLayoutPanel1.Location = new System.Drawing.Point(6, 19);
            this.flowLayoutPanel1.Name = "flowLayoutPanel1";
            this.flowLayoutPanel1.Size = new System.Drawing.Size(53, 99);
            this.flowLayoutPanel1.TabIndex = 0;
            // 
            // LED_DIR_Control1
            // 
            this.LED_DIR_Control1.Direction = IOBoard_Feature_DigitalIO.LED_DIR_Control.PinDirection.Output;
            this.LED_DIR_Control1.Label = "1:";
            this.LED_DIR_Control1.Location = new System.Drawing.Point(3, 3);
            this.LED_DIR_Control1.MinimumSize = new System.Drawing.Size(47, 93);
            this.LED_DIR_Control1.Name = "LED_DIR_Control1";
            this.LED_DIR_Control1.State = false;
            this.LED_DIR_Control1.TabIndex = 102;
            this.LED_DIR_Control1.StateChanged += new IOBoard_Feature_DigitalIO.LED_DIR_Control.delegate_StateChanged(this.LED_DIR_StateChanged);
            this.LED_DIR_Control1.DirectionChanged += new IOBoard_Feature_DigitalIO.LED_DIR_Control.delegate_DirectionChanged(this.LED_DIR_DirectionChanged);
            // 
            // groupBox1
            // 
            this.groupBox1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.groupBox1.AutoSize = true;
            this.groupBox1.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.groupBox1.Controls.Add(this.flowLayoutPanel1);
            this.groupBox1.Location = new System.Drawing.Point(3, 3);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(65, 137);
            this.groupBox1.TabIndex = 1;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "Pin Control";
            this.groupBox1.SizeChanged += new System.EventHandler(this.groupBox1_SizeChanged);
            // 
            // tableLayoutPanel1
            // 
            this.tableLayoutPanel1.AutoScroll = true;
            this.tableLayoutPanel1.ColumnCount = 2;
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel1.Controls.Add(this.groupBox1, 0, 0);
            this.tableLayoutPanel1.Controls.Add(this.panel1, 0, 1);
            this.tableLayoutPanel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanel1.Location = new System.Drawing.Point(0, 0);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            this.tableLayoutPanel1.RowCount = 2;
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.tableLayoutPanel1.Size = new System.Drawing.Size(407, 552);
            this.tableLayoutPanel1.TabIndex = 2;
            this.tableLayoutPanel1.SizeChanged += new System.EventHandler(this.tableLayoutPanel1_SizeChanged);
            // 
            // panel1
            // 
            this.panel1.BackColor = System.Drawing.SystemColors.Control;
            this.tableLayoutPanel1.SetColumnSpan(this.panel1, 2);
            this.panel1.Controls.Add(this.flowLayoutPanel_pwm);
            this.panel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel1.Location = new System.Drawing.Point(3, 146);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(401, 403);
            this.panel1.TabIndex = 2;
            // 
            // flowLayoutPanel_pwm
            // 
            this.flowLayoutPanel_pwm.AutoScroll = true;
            this.flowLayoutPanel_pwm.Controls.Add(this.groupBox_pwmMaster);
            this.flowLayoutPanel_pwm.Controls.Add(this.pwmChannel_Control1);
            this.flowLayoutPanel_pwm.Dock = System.Windows.Forms.DockStyle.Fill;
            this.flowLayoutPanel_pwm.Location = new System.Drawing.Point(0, 0);
            this.flowLayoutPanel_pwm.Name = "flowLayoutPanel_pwm";
            this.flowLayoutPanel_pwm.Size = new System.Drawing.Size(401, 403);
            this.flowLayoutPanel_pwm.TabIndex = 1;
            // 
            // groupBox_pwmMaster
            // 
            this.groupBox_pwmMaster.Controls.Add(this.label1);
            this.groupBox_pwmMaster.Controls.Add(this.led1);
            this.groupBox_pwmMaster.Controls.Add(this.button_stopPWM);
            this.groupBox_pwmMaster.Controls.Add(this.button_startPWM);
            this.groupBox_pwmMaster.Location = new System.Drawing.Point(3, 3);
            this.groupBox_pwmMaster.Name = "groupBox_pwmMaster";
            this.groupBox_pwmMaster.Size = new System.Drawing.Size(125, 315);
            this.groupBox_pwmMaster.TabIndex = 0;
            this.groupBox_pwmMaster.TabStop = false;
            this.groupBox_pwmMaster.Text = "PWM Master Control";
            this.groupBox_pwmMaster.Visible = false;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(33, 129);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(47, 13);
            this.label1.TabIndex = 3;
            this.label1.Text = "Running";
            // 
            // led1
            // 
            this.led1.Caption = "Running";
            this.led1.CaptionVisible = false;
            this.led1.LedStyle = NationalInstruments.UI.LedStyle.Round3D;
            this.led1.Location = new System.Drawing.Point(6, 120);
            this.led1.Name = "led1";
            this.led1.Size = new System.Drawing.Size(32, 32);
            this.led1.TabIndex = 2;
            // 
            // button_stopPWM
            // 
            this.button_stopPWM.Location = new System.Drawing.Point(6, 66);
            this.button_stopPWM.Name = "button_stopPWM";
            this.button_stopPWM.Size = new System.Drawing.Size(113, 48);
            this.button_stopPWM.TabIndex = 1;
            this.button_stopPWM.Text = "Stop All Channels Synchronously";
            this.button_stopPWM.UseVisualStyleBackColor = true;
            this.button_stopPWM.Click += new System.EventHandler(this.button_stopPWM_Click);
            // 
            // button_startPWM
            // 
            this.button_startPWM.Location = new System.Drawing.Point(6, 19);
            this.button_startPWM.Name = "button_startPWM";
            this.button_startPWM.Size = new System.Drawing.Size(113, 41);
            this.button_startPWM.TabIndex = 0;
            this.button_startPWM.Text = "Start All Channels Synchronously";
            this.button_startPWM.UseVisualStyleBackColor = true;
            this.button_startPWM.Click += new System.EventHandler(this.button_startPWM_Click);
            // 
            // pwmChannel_Control1
            // 
            this.pwmChannel_Control1.Location = new System.Drawing.Point(134, 3);
            this.pwmChannel_Control1.LogicHighVoltage = 3.3D;
            this.pwmChannel_Control1.LogicLowVoltage = 0D;
            this.pwmChannel_Control1.Name = "pwmChannel_Control1";
            this.pwmChannel_Control1.SampleTime = 1D;
            this.pwmChannel_Control1.TabIndex = 1;
            this.pwmChannel_Control1.Visible = false;
            // 
            // DigitalIO
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.tableLayoutPanel1);
            this.helpProvider1.SetHelpKeyword(this, "digitalio.htm");
            this.helpProvider1.SetHelpNavigator(this, System.Windows.Forms.HelpNavigator.Topic);
            this.Name = "DigitalIO";
            this.helpProvider1.SetShowHelp(this, true);
            this.Size = new System.Drawing.Size(407, 552);
            this.Load += new System.EventHandler(this.DigitalIO_Load);
            this.VisibleChanged += new System.EventHandler(this.DigitalIO_VisibleChanged);
            this.SizeChanged += new System.EventHandler(this.DigitalIO_SizeChanged);
            this.flowLayoutPanel1.ResumeLayout(false);
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.tableLayoutPanel1.ResumeLayout(false);
            this.tableLayoutPanel1.PerformLayout();
            this.panel1.ResumeLayout(false);
            this.flowLayoutPanel_pwm.ResumeLayout(false);
            this.groupBox_pwmMaster.ResumeLayout(false);
            this.groupBox_pwmMaster.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.led1)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.Timer timer_update;
        private System.Windows.Forms.HelpProvider helpProvider1;
        private IOBoard_Feature_DigitalIO.LED_DIR_Control LED_DIR_Control1;
        private System.Windows.Forms.FlowLayoutPanel flowLayoutPanel1;
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel1;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.FlowLayoutPanel flowLayoutPanel_pwm;
        private System.Windows.Forms.GroupBox groupBox_pwmMaster;
        private IOBoard_Feature_DigitalIO.PWMChannel_Control pwmChannel_Control1;
        private System.Windows.Forms.Button button_startPWM;
        private System.Windows.Forms.Button button_stopPWM;
        private NationalInstruments.UI.WindowsForms.Led led1;
        private System.Windows.Forms.Label label1;
    }
}
