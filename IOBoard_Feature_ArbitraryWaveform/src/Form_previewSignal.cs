/*
 * Shows one waveform graph in a borderless, half-transparent form that does not take focus when
 * shown. The constructor registers an application-wide message filter built from the graph and the
 * control it is given, and the graph's data is cleared whenever the form is hidden.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using NationalInstruments.Analysis.Monitoring;
using NationalInstruments.Analysis.SpectralMeasurements;
using NationalInstruments.UI;
using PlugIn;

namespace IOBoard_Feature_ArbitraryWaveform
{
	/// <summary>
	/// Summary description for Preview.
	/// </summary>
	public class Form_previewSignal : Form
	{
		#region Class Variables
		WaveformPlot waveformPlot1;
		NationalInstruments.UI.XAxis xAxis1;
		NationalInstruments.UI.YAxis yAxis1;
		public NationalInstruments.UI.WindowsForms.WaveformGraph waveformGraph1;
		#endregion
		/// <summary>
		/// Clean up any resources being used. (required)
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if(disposing && (components != null))
				components.Dispose();
			base.Dispose(disposing);
		}


		#region Designer generated Initialized Code
		private void InitializeComponent()
		{
			this.waveformGraph1 = new NationalInstruments.UI.WindowsForms.WaveformGraph();
			this.waveformPlot1 = new NationalInstruments.UI.WaveformPlot();
			this.xAxis1 = new NationalInstruments.UI.XAxis();
			this.yAxis1 = new NationalInstruments.UI.YAxis();
			((System.ComponentModel.ISupportInitialize)(this.waveformGraph1)).BeginInit();
			this.SuspendLayout();
			//// 
			//// waveformGraph1
			//// 
			this.waveformGraph1.BackColor = System.Drawing.Color.Transparent;
			this.waveformGraph1.Border = NationalInstruments.UI.Border.Raised;
			this.waveformGraph1.Caption = "Preview";
			this.waveformGraph1.CaptionPosition = NationalInstruments.UI.CaptionPosition.Top;
			this.waveformGraph1.Dock = System.Windows.Forms.DockStyle.Fill;
			this.waveformGraph1.InteractionMode = NationalInstruments.UI.GraphInteractionModes.None;
			this.waveformGraph1.Location = new System.Drawing.Point(0, 0);
			this.waveformGraph1.Name = "waveformGraph1";
			this.waveformGraph1.Plots.AddRange(new NationalInstruments.UI.WaveformPlot[] {
																							 this.waveformPlot1});
			this.waveformGraph1.Size = new System.Drawing.Size(176, 95);
			this.waveformGraph1.TabIndex = 0;
			this.waveformGraph1.XAxes.AddRange(new NationalInstruments.UI.XAxis[] {
																					  this.xAxis1});
			this.waveformGraph1.YAxes.AddRange(new NationalInstruments.UI.YAxis[] {
																					  this.yAxis1});
			//// 
			//// waveformPlot1
			//// 
			this.waveformPlot1.XAxis = this.xAxis1;
			this.waveformPlot1.YAxis = this.yAxis1;
			//// 
			//// Form_previewSignal
			//// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.CausesValidation = false;
			this.ClientSize = new System.Drawing.Size(176, 95);
			this.ControlBox = false;
			this.Controls.Add(this.waveformGraph1);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
			this.Name = "Form_previewSignal";
			this.Opacity = 0.5;
			this.ShowIcon = false;
			this.ShowInTaskbar = false;
			this.Text = "Preview Signal";
			this.VisibleChanged += new System.EventHandler(this.Form_previewSignal_VisibleChanged);
			this.Load += new System.EventHandler(this.Form_previewSignal_Load);
			((System.ComponentModel.ISupportInitialize)(this.waveformGraph1)).EndInit();
			this.ResumeLayout(false);
		}
		#endregion
        private System.ComponentModel.IContainer components = null;
        #region Custom Code
        MyMessageFilter msgFilter;
		public Form_previewSignal(Control PassMouseTo):base()
		{
			InitializeComponent();
			msgFilter=new MyMessageFilter(this.waveformGraph1,PassMouseTo);
			// The filter is added for the whole application as soon as the form is built, not only
			// while it is shown.
			Application.AddMessageFilter(msgFilter);
		}
		private void Form_previewSignal_Load(object sender, System.EventArgs e)
		{
			
		}
		// NOT Focus-Stealing on Display
		// NOT TOP-MOST WINDOW
		protected override bool ShowWithoutActivation
		{
			get
			{
				// Returning true lets the form appear without becoming the active window, so focus
				// stays where it was.
				return true;
			}
		}
		private void Form_previewSignal_VisibleChanged(object sender, System.EventArgs e)
		{
			if(!Visible)
			{				
				// Clearing on hide means the next show starts from an empty plot.
				waveformGraph1.ClearData();
				waveformGraph1.Refresh();
			}
		}
		#endregion
	}
}
