/*
 * A user control that shows one digital pin as a numbered caption, an LED and a label reading
 * "Input" or "Output". Clicking the label flips its text and switches the LED between a pressable
 * switch and a read-only indicator, then raises DirectionChanged with the pin index. The LED's own
 * ValueChanged handler forwards each new value through StateChanged. The direction is kept only in
 * the label text, so the Direction getter reads it back from there.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace IOBoard_Feature_DigitalIO
{
    /// <summary>
    /// Summary description for LED_DIR_Control.
    /// </summary>
    public class LED_DIR_Control : System.Windows.Forms.UserControl
    {
        private NationalInstruments.UI.WindowsForms.Led led1;
        private System.Windows.Forms.Label label_IO1;
        private System.Windows.Forms.Label label1;

        /// <summary>
        /// Zero-based pin number passed out in both events; it stays 0 when the parameterless
        /// constructor is used.
        /// </summary>
        private int index = 0;

        public enum PinDirection
        {
            Output,
            Input
        };

        public delegate void delegate_DirectionChanged(int index, PinDirection newDirection);
        public event delegate_DirectionChanged DirectionChanged;

        public delegate void delegate_StateChanged(int index, bool newState);
        public event delegate_StateChanged StateChanged;

        private System.ComponentModel.IContainer components = null;

        public LED_DIR_Control()
        {
            // This call is required by the Windows.Forms Designer.
            InitializeComponent();

            // Clears the "1:" caption set by the designer, so whoever creates the control this way
            // must set Label.
            label1.Text = "";
        }

        public LED_DIR_Control(int index)
        {
            // This call is required by the Windows.Forms Designer.
            InitializeComponent();
            this.index = index;

            // The caption is one-based: index 0 shows "1:", and index 7 shows "8:".
            label1.Text = (index+1).ToString() + ":";
        }

        public string Label
        {
            get { return label1.Text; }
            set { label1.Text = value; }
        }

        public PinDirection Direction
        {
            get
            {
                // Any label text other than exactly "Output" reads back as Input.
                if (label_IO1.Text=="Output")
                    return PinDirection.Output;
                else
                    return PinDirection.Input;
            }
            set
            {
            	// Setting the direction in code raises no DirectionChanged event, unlike a click.
            	// A value outside the two enum members leaves both the label and the LED
            	// unchanged.
            	if (value == PinDirection.Input)
                {
                    label_IO1.Text = "Input";
                    led1.InteractionMode = NationalInstruments.UI.BooleanInteractionMode.Indicator;
                }
                else if (value==PinDirection.Output)
                {
                    label_IO1.Text = "Output";
                    // Output lets the user press the LED to toggle it; Input makes it
                    // display-only.
                    led1.InteractionMode = NationalInstruments.UI.BooleanInteractionMode.SwitchWhenPressed;
                }
            }
        }

        public bool State
        {
            get
            {
                return led1.Value;
            }
            set
            {
            	led1.Value = value;
            }
        }

        /// <summary>
        /// Does the same as the Direction setter but also notifies listeners. The null checks skip
        /// raising the event when nothing has subscribed.
        /// </summary>
        private void label_IO1_Click(object sender, System.EventArgs e)
        {
            if (label_IO1.Text == "Input")
            {
                label_IO1.Text = "Output";
                led1.InteractionMode = NationalInstruments.UI.BooleanInteractionMode.SwitchWhenPressed;
                if (DirectionChanged != null) DirectionChanged(index, PinDirection.Output);
            }
            else if (label_IO1.Text == "Output")
            {
                label_IO1.Text = "Input";
                led1.InteractionMode = NationalInstruments.UI.BooleanInteractionMode.Indicator;
                if (DirectionChanged != null) DirectionChanged(index, PinDirection.Input);
            }
        }

        private void led1_ValueChanged(object sender, System.EventArgs e)
        {
            // Pairs the LED's current value with this control's pin index, so one handler can
            // serve many controls.
            if (StateChanged != null) StateChanged(index, led1.Value);
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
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
            this.led1 = new NationalInstruments.UI.WindowsForms.Led();
            this.label_IO1 = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            ((System.ComponentModel.ISupportInitialize)(this.led1)).BeginInit();
            this.SuspendLayout();
            // 
            // led1
            // 
            this.led1.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.led1.InteractionMode = NationalInstruments.UI.BooleanInteractionMode.SwitchWhenPressed;
            this.led1.LedStyle = NationalInstruments.UI.LedStyle.Square3D;
            this.led1.Location = new System.Drawing.Point(0, 19);
            this.led1.Name = "led1";
            this.led1.OffColor = System.Drawing.Color.Red;
            this.led1.Size = new System.Drawing.Size(47, 40);
            this.led1.TabIndex = 101;
            this.led1.Tag = "0";
            this.led1.ValueChanged += new System.EventHandler(this.led1_ValueChanged);
            // 
            // label_IO1
            // 
            this.label_IO1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.label_IO1.BackColor = System.Drawing.Color.White;
            this.label_IO1.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.label_IO1.Location = new System.Drawing.Point(3, 62);
            this.label_IO1.Name = "label_IO1";
            this.label_IO1.Size = new System.Drawing.Size(41, 24);
            this.label_IO1.TabIndex = 103;
            this.label_IO1.Tag = "0";
            this.label_IO1.Text = "Output";
            this.label_IO1.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.label_IO1.Click += new System.EventHandler(this.label_IO1_Click);
            // 
            // label1
            // 
            this.label1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.label1.Location = new System.Drawing.Point(3, 0);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(41, 16);
            this.label1.TabIndex = 102;
            this.label1.Text = "1:";
            this.label1.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            // 
            // LED_DIR_Control
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.label_IO1);
            this.Controls.Add(this.led1);
            this.Controls.Add(this.label1);
            this.MinimumSize = new System.Drawing.Size(47, 93);
            this.Name = "LED_DIR_Control";
            this.Size = new System.Drawing.Size(47, 93);
            ((System.ComponentModel.ISupportInitialize)(this.led1)).EndInit();
            this.ResumeLayout(false);

        }
        #endregion
    }
}
