/*
 * A per-channel settings panel for a waveform generator. It has a sample-rate drop-down, one-shot
 * or continuous loop radio buttons, and a buffer-size spinner whose share of its maximum is shown
 * on a percentage gauge. The host fills the rate list through SampleRateItems and reads or writes
 * the settings through the properties. User changes come back through SampleRateChanged and
 * LoopTypeChanged, each tagged with this panel's channel index.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;

using NationalInstruments.UI;

namespace IOBoard_Feature_ArbitraryWaveform
{
	public class ChannelControls_Control : System.Windows.Forms.UserControl
	{
		public event delegate_SampleRateChanged SampleRateChanged;
		public event delegate_LoopTypeChanged LoopTypeChanged;

		public enum LoopType{OneShot,LoopContinuous}

		private int index = 0;
		private System.Windows.Forms.GroupBox groupBox_buffer;
		private System.Windows.Forms.NumericUpDown numericUpDown_bufferSize;
		private System.Windows.Forms.RadioButton radioButton_manualBufferSize;
		private System.Windows.Forms.RadioButton radioButton_autoBufferSize;
		private NationalInstruments.UI.WindowsForms.Tank tank_memory;
		private System.Windows.Forms.GroupBox groupBox_loop;
		private System.Windows.Forms.RadioButton radioButton_loop_continuous;
		private System.Windows.Forms.RadioButton radioButton_loop_oneshot;
		private System.Windows.Forms.GroupBox groupBox_sampleRate;
		private System.Windows.Forms.ComboBox comboBox_sampleRates;

		/// <summary> 
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components = null;
		internal System.Windows.Forms.Label label_truncation;

		public ChannelControls_Control()
		{
			index = 0;
			InitializeComponent();
		}			

		/// <summary>
		/// The index is stored before InitializeComponent because the group box captions are built
		/// there from index+1. For example, index 0 gives "Channel 1 Looping".
		/// </summary>
		public ChannelControls_Control(int index)
		{
			this.index = index;
			InitializeComponent();
		}

		private void ChannelControls_Control_Load(object sender, EventArgs e)
		{
		}

		public ComboBox.ObjectCollection SampleRateItems
		{
			get {return comboBox_sampleRates.Items;}
		}

		public string SelectedSampleRate
		{
			get
			{
				if(comboBox_sampleRates.SelectedIndex>-1)
					return comboBox_sampleRates.SelectedItem.ToString();
				else return null;
			}
			set { comboBox_sampleRates.SelectedItem = value; }
		}

		/// <summary>
		/// The setter changes only the index passed with events. The captions keep the value the
		/// panel was constructed with.
		/// </summary>
		public int Index
		{
			get {return index;}
			set {index = value;}
		}	
	
		public int MaximumBufferSize
		{
			get {return (int)numericUpDown_bufferSize.Maximum;}
			set {numericUpDown_bufferSize.Maximum = value;}
		}

		/// <summary>
		/// NumericUpDown rejects a value outside Minimum..Maximum, so set MaximumBufferSize first.
		/// </summary>
		public int CurrentBufferSize
		{
			get {return (int)numericUpDown_bufferSize.Value;}
			set {numericUpDown_bufferSize.Value = value;}
		}

		/// <summary>
		/// The getter treats any state other than one-shot as continuous.
		/// </summary>
		public LoopType Loop
		{
			get
			{
				if(radioButton_loop_oneshot.Checked) return LoopType.OneShot;
				else return LoopType.LoopContinuous;
			}
			set
			{
				radioButton_loop_oneshot.Checked = value.Equals(LoopType.OneShot);
				radioButton_loop_continuous.Checked = value.Equals(LoopType.LoopContinuous);
			}
		}

		private void comboBox_sampleRates_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			// SelectedItem is null when the selection is cleared to -1 (clearing the list), and
			// there is no rate to report then.
			if(SampleRateChanged!=null && comboBox_sampleRates.SelectedItem!=null) SampleRateChanged(index,comboBox_sampleRates.SelectedItem.ToString());
		}

		private void numericUpDown_bufferSize_ValueChanged(object sender, System.EventArgs e)
		{
			// Shows the value as a percentage of the maximum. For example, 750 of 1000 gives 75,
			// where the gauge's green-to-red fill range begins.
			tank_memory.Value = (double)numericUpDown_bufferSize.Value/(double)numericUpDown_bufferSize.Maximum*100.0;
		}

		/// <summary>
		/// Both loop radio buttons share this handler, so one switch can raise LoopTypeChanged more
		/// than once. Each call reports Loop as it stands at that moment.
		/// </summary>
		private void radioButton_loop_CheckedChanged(object sender, System.EventArgs e)
		{
			if(LoopTypeChanged!=null) LoopTypeChanged(index,Loop);
		}

	#region Component Designer generated code
		/// <summary> 
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if( components != null )
					components.Dispose();
			}
			base.Dispose( disposing );
		}
		private void InitializeComponent()
		{
			NationalInstruments.UI.ScaleRangeFill scaleRangeFill1 = new NationalInstruments.UI.ScaleRangeFill();
			NationalInstruments.UI.ScaleRangeFill scaleRangeFill2 = new NationalInstruments.UI.ScaleRangeFill();
			this.groupBox_buffer = new System.Windows.Forms.GroupBox();
			this.tank_memory = new NationalInstruments.UI.WindowsForms.Tank();
			this.numericUpDown_bufferSize = new System.Windows.Forms.NumericUpDown();
			this.radioButton_manualBufferSize = new System.Windows.Forms.RadioButton();
			this.radioButton_autoBufferSize = new System.Windows.Forms.RadioButton();
			this.groupBox_loop = new System.Windows.Forms.GroupBox();
			this.radioButton_loop_continuous = new System.Windows.Forms.RadioButton();
			this.radioButton_loop_oneshot = new System.Windows.Forms.RadioButton();
			this.groupBox_sampleRate = new System.Windows.Forms.GroupBox();
			this.comboBox_sampleRates = new System.Windows.Forms.ComboBox();
			this.label_truncation = new System.Windows.Forms.Label();
			this.groupBox_buffer.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.tank_memory)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.numericUpDown_bufferSize)).BeginInit();
			this.groupBox_loop.SuspendLayout();
			this.groupBox_sampleRate.SuspendLayout();
			this.SuspendLayout();
			// 
			// groupBox_buffer
			// 
			this.groupBox_buffer.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right)));
			this.groupBox_buffer.Controls.Add(this.tank_memory);
			this.groupBox_buffer.Controls.Add(this.numericUpDown_bufferSize);
			this.groupBox_buffer.Controls.Add(this.radioButton_manualBufferSize);
			this.groupBox_buffer.Controls.Add(this.radioButton_autoBufferSize);
			this.groupBox_buffer.Location = new System.Drawing.Point(3, 3);
			this.groupBox_buffer.MinimumSize = new System.Drawing.Size(223, 0);
			this.groupBox_buffer.Name = "groupBox_buffer";
			this.groupBox_buffer.Size = new System.Drawing.Size(226, 113);
			this.groupBox_buffer.TabIndex = 0;
			this.groupBox_buffer.TabStop = false;
			this.groupBox_buffer.Text = "Buffer Memory";
			// 
			// tank_memory
			// 
			this.tank_memory.Caption = "Memory Used";
			this.tank_memory.CaptionPosition = NationalInstruments.UI.CaptionPosition.Bottom;
			this.tank_memory.FillStyle = NationalInstruments.UI.FillStyle.VerticalGradient;
			this.tank_memory.Location = new System.Drawing.Point(126, 19);
			this.tank_memory.MajorDivisions.LabelFormat = new NationalInstruments.UI.FormatString(NationalInstruments.UI.FormatStringMode.Numeric, "0\'%\'");
			this.tank_memory.Name = "tank_memory";
			this.tank_memory.Range = new NationalInstruments.UI.Range(0, 100);
			scaleRangeFill1.Range = new NationalInstruments.UI.Range(0, 75);
			scaleRangeFill2.Range = new NationalInstruments.UI.Range(75, 100);
			scaleRangeFill2.Style = NationalInstruments.UI.ScaleRangeFillStyle.CreateGradientStyle(System.Drawing.Color.Green, System.Drawing.Color.Red, 0.5);
			this.tank_memory.RangeFills.AddRange(new NationalInstruments.UI.ScaleRangeFill[] {
																								 scaleRangeFill1,
																								 scaleRangeFill2});
			this.tank_memory.Size = new System.Drawing.Size(90, 91);
			this.tank_memory.TabIndex = 3;
			this.tank_memory.ToolTipFormat = new NationalInstruments.UI.FormatString(NationalInstruments.UI.FormatStringMode.Numeric, "0\'%\'");
			// 
			// numericUpDown_bufferSize
			// 
			this.numericUpDown_bufferSize.Enabled = false;
			this.numericUpDown_bufferSize.Location = new System.Drawing.Point(25, 65);
			this.numericUpDown_bufferSize.Name = "numericUpDown_bufferSize";
			this.numericUpDown_bufferSize.Size = new System.Drawing.Size(95, 20);
			this.numericUpDown_bufferSize.TabIndex = 2;
			this.numericUpDown_bufferSize.ValueChanged += new System.EventHandler(this.numericUpDown_bufferSize_ValueChanged);
			// 
			// radioButton_manualBufferSize
			// 
			this.radioButton_manualBufferSize.AutoSize = true;
			this.radioButton_manualBufferSize.Location = new System.Drawing.Point(6, 42);
			this.radioButton_manualBufferSize.Name = "radioButton_manualBufferSize";
			this.radioButton_manualBufferSize.Size = new System.Drawing.Size(114, 17);
			this.radioButton_manualBufferSize.TabIndex = 1;
			this.radioButton_manualBufferSize.Text = "Manual Buffer Size";
			this.radioButton_manualBufferSize.UseVisualStyleBackColor = true;
			// 
			// radioButton_autoBufferSize
			// 
			this.radioButton_autoBufferSize.AutoSize = true;
			this.radioButton_autoBufferSize.Checked = true;
			this.radioButton_autoBufferSize.Location = new System.Drawing.Point(6, 19);
			this.radioButton_autoBufferSize.Name = "radioButton_autoBufferSize";
			this.radioButton_autoBufferSize.Size = new System.Drawing.Size(101, 17);
			this.radioButton_autoBufferSize.TabIndex = 0;
			this.radioButton_autoBufferSize.TabStop = true;
			this.radioButton_autoBufferSize.Text = "Auto Buffer Size";
			this.radioButton_autoBufferSize.UseVisualStyleBackColor = true;
			// 
			// groupBox_loop
			// 
			this.groupBox_loop.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right)));
			this.groupBox_loop.Controls.Add(this.radioButton_loop_continuous);
			this.groupBox_loop.Controls.Add(this.radioButton_loop_oneshot);
			this.groupBox_loop.Location = new System.Drawing.Point(3, 122);
			this.groupBox_loop.Name = "groupBox_loop";
			this.groupBox_loop.Size = new System.Drawing.Size(226, 66);
			this.groupBox_loop.TabIndex = 1;
			this.groupBox_loop.TabStop = false;
			this.groupBox_loop.Text = "Channel "+(index+1)+" Looping";
			// 
			// radioButton_loop_continuous
			// 
			this.radioButton_loop_continuous.AutoSize = true;
			this.radioButton_loop_continuous.Checked = true;
			this.radioButton_loop_continuous.Location = new System.Drawing.Point(6, 42);
			this.radioButton_loop_continuous.Name = "radioButton_loop_continuous";
			this.radioButton_loop_continuous.Size = new System.Drawing.Size(112, 17);
			this.radioButton_loop_continuous.TabIndex = 1;
			this.radioButton_loop_continuous.TabStop = true;
			this.radioButton_loop_continuous.Text = "Loop Continuously";
			this.radioButton_loop_continuous.UseVisualStyleBackColor = true;
			this.radioButton_loop_continuous.CheckedChanged += new System.EventHandler(this.radioButton_loop_CheckedChanged);
			// 
			// radioButton_loop_oneshot
			// 
			this.radioButton_loop_oneshot.AutoSize = true;
			this.radioButton_loop_oneshot.Location = new System.Drawing.Point(6, 19);
			this.radioButton_loop_oneshot.Name = "radioButton_loop_oneshot";
			this.radioButton_loop_oneshot.Size = new System.Drawing.Size(70, 17);
			this.radioButton_loop_oneshot.TabIndex = 0;
			this.radioButton_loop_oneshot.Text = "One-Shot";
			this.radioButton_loop_oneshot.UseVisualStyleBackColor = true;
			this.radioButton_loop_oneshot.CheckedChanged += new System.EventHandler(this.radioButton_loop_CheckedChanged);
			// 
			// groupBox_sampleRate
			// 
			this.groupBox_sampleRate.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right)));
			this.groupBox_sampleRate.Controls.Add(this.comboBox_sampleRates);
			this.groupBox_sampleRate.Location = new System.Drawing.Point(3, 194);
			this.groupBox_sampleRate.Name = "groupBox_sampleRate";
			this.groupBox_sampleRate.Size = new System.Drawing.Size(226, 50);
			this.groupBox_sampleRate.TabIndex = 2;
			this.groupBox_sampleRate.TabStop = false;
			this.groupBox_sampleRate.Text = "Channel "+(index+1)+" Sample Rate";
			// 
			// comboBox_sampleRates
			// 
			this.comboBox_sampleRates.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right)));
			this.comboBox_sampleRates.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.comboBox_sampleRates.FormattingEnabled = true;
			this.comboBox_sampleRates.Location = new System.Drawing.Point(6, 19);
			this.comboBox_sampleRates.Name = "comboBox_sampleRates";
			this.comboBox_sampleRates.Size = new System.Drawing.Size(214, 21);
			this.comboBox_sampleRates.TabIndex = 0;
			this.comboBox_sampleRates.SelectedIndexChanged += new System.EventHandler(this.comboBox_sampleRates_SelectedIndexChanged);
			// 
			// label_truncation
			// 
			this.label_truncation.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right)));
			this.label_truncation.ForeColor = System.Drawing.Color.Red;
			this.label_truncation.Location = new System.Drawing.Point(9, 21);
			this.label_truncation.Name = "label_truncation";
			this.label_truncation.Size = new System.Drawing.Size(214, 98);
			this.label_truncation.TabIndex = 18;
			// 
			// ChannelControls_Control
			// 
			this.BackColor = System.Drawing.Color.Transparent;
			this.Controls.Add(this.label_truncation);
			this.Controls.Add(this.groupBox_sampleRate);
			this.Controls.Add(this.groupBox_loop);
			this.MinimumSize = new System.Drawing.Size(232, 249);
			this.Name = "ChannelControls_Control";
			this.Size = new System.Drawing.Size(232, 249);
			this.Load += new System.EventHandler(this.ChannelControls_Control_Load);
			this.groupBox_buffer.ResumeLayout(false);
			this.groupBox_buffer.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.tank_memory)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.numericUpDown_bufferSize)).EndInit();
			this.groupBox_loop.ResumeLayout(false);
			this.groupBox_loop.PerformLayout();
			this.groupBox_sampleRate.ResumeLayout(false);
			this.ResumeLayout(false);

		}
	#endregion
		/// <summary>
		/// The index parameter carries the Index of the panel that raised the event.
		/// </summary>
		public delegate void delegate_SampleRateChanged(int index, string NewSampleRate);
		public delegate void delegate_LoopTypeChanged(int index, LoopType NewLoopType);

	}
}
