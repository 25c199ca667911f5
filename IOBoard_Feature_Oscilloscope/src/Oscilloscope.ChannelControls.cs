/*
 * Event handlers for the oscilloscope's channel, math, trigger, position and scale controls. They
 * turn widget state into settings on USBDevice.AnalogStream (channel count, coupling, input
 * channel, trigger mode, source, channel and slope, time window) and into axis ranges and the
 * visibility of plots, cursors, overlays and buttons. Several handlers call each other directly
 * with null arguments. Enabling channel 2 reruns the volts/div and time/div handlers, the trigger
 * mode handler runs the trigger source handler, and that can run the external trigger handler.
 * Most trigger-related handlers finish by setting the shared refreshTrigger flag, and the
 * button-hold pair share timerButton and timer_buttonHold.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using NationalInstruments;
using NationalInstruments.UI;
using NationalInstruments.UI.WindowsForms;
using PlugIn;


namespace IOBoard_Feature_Oscilloscope
{
    /// <summary>
    /// Description of Oscilloscope.
    /// </summary>
    public partial class Oscilloscope : System.Windows.Forms.UserControl, global::PlugIn.FeatureControl
    {
        /// <summary>
        /// Reads the Ch2 switch and applies that one boolean to every Ch2 control, plot, cursor and
        /// overlay. It also tells the stream whether to acquire one or two channels, then reapplies
        /// the time/div setting so the stream's time range is written again.
        /// </summary>
        internal void switch_enableCh2_StateChanged(object sender, ActionEventArgs e)
        {
            bool ch2OnOff = ((NationalInstruments.UI.WindowsForms.Boolean)switch_enableCh2).Value;
            
            this.comboBox_voltsDivCh2.Enabled = ch2OnOff;
            this.comboBox_couplingCh2.Enabled = ch2OnOff;
            // The input selector is only usable when the driver reports the ScopeCh2SelectInput
            // feature and the channel is on, so a device without that feature keeps it disabled.
            this.comboBox_inputCh2.Enabled = (device.USBDriver.SupportsFeature("ScopeCh2SelectInput")) && ch2OnOff;

            // Turn on ch2 divisions
            yAxis_grid.CustomDivisions[1].TickVisible = ch2OnOff;
            // Custom division index 1 holds the Ch2 scale labels on the shared grid axis; index 2
            // holds the Math labels.
            yAxis_grid.CustomDivisions[1].LabelVisible = ch2OnOff;

            if (!ch2OnOff)
            {
                ch2Plot.Visible = false;
                this.pictureBox_ch2Dn.Visible = false;
                this.pictureBox_ch2Up.Visible = false;
                // Dropping the count to 1 leaves only the first channel in the acquisition.
                this.USBDevice.AnalogStream.ChannelCount = 1;
                
                // The next section lists what needs to be changed for ch2 being disabled overall
                if (!device.USBDriver.SupportsFeature("ScopeCh1Disable")) {
                    // disable math channel if ch2 is disabled
                    ((NationalInstruments.UI.WindowsForms.Boolean)switch_enableMath).Value = false;
                    // This only happens on drivers without ScopeCh1Disable; on drivers that have
                    // it, the math switch keeps its state and stays usable.
                    switch_enableMath.Enabled = false;
                } 
                label_ch2pos.Visible = false;
                
                // Turn off horizontal cursors
                this.userCursorCh2_1.Visible = false;
                this.userCursorCh2_2.Visible = false; 
                this.userCursorZoom_ch2_1.Visible = false;
                this.userCursorZoom_ch2_2.Visible = false;
                // Turn off zoom stuff
                this.label_zoomCh2VDiv.Visible = false;
                // Turn off saved plots
                this.ch2Plot_saved1.Visible = false;
                this.ch2Plot_saved2.Visible = false;
                this.waveformPlot_zoom_ch2.Visible = false;
                this.plotCh2_zoom_saved1.Visible = false;
                this.plotCh2_zoom_saved2.Visible = false;
                
                // Disable scrollbar etc
                this.winVerticalScrollBar_ch2VoltsDiv.Enabled = false;
            }
            else
            {
                // The zero indicators are refreshed against the Ch2 axis before the plot is shown
                // again.
                refreshZeroIndicators(yAxisCh2);
                ch2Plot.Visible = true;
                this.USBDevice.AnalogStream.ChannelCount = 2;
                
                // The next section lists what needs to be changed for ch2 being enabled overall
                if (!device.USBDriver.SupportsFeature("ScopeCh1Disable")) {
                    // re-enable math channel if ch2 is enabled
                     switch_enableMath.Enabled = true;
                } 
                label_ch2pos.Visible = true;
                
                // Cursors come back only if cursors are enabled, so turning Ch2 on does not show
                // cursors the user had switched off.
                if (checkBox_enableCursors.Checked)
                {
                    this.userCursorCh2_1.Visible = true;
                    this.userCursorCh2_2.Visible = true;
                    this.userCursorZoom_ch2_1.Visible = true;
                    this.userCursorZoom_ch2_2.Visible = true;
                }
                
                // Reruns the volts/div handler with the Ch2 combo as sender, because that handler
                // finds its axis from the sender. The Ch2 axis span is rebuilt from whatever text
                // the combo holds.
                comboBox_voltsDiv_SelectionChangeCommitted(comboBox_voltsDivCh2, null);
                
                this.waveformPlot_zoom_ch2.Visible = true;
                // Zoom label and saved overlays are restored only when their tool or menu item is
                // checked, mirroring what the disabled branch hid unconditionally.
                if (checkTool_zoom.Checked)
                {
                    this.label_zoomCh2VDiv.Visible = true;
                }
                if (checkMenuItem_displayOverlay1.Checked)
                {
                    this.ch2Plot_saved1.Visible = true;
                    this.plotCh2_zoom_saved1.Visible = true;
                }
                if (checkMenuItem_displayOverlay2.Checked)
                {
                    this.ch2Plot_saved2.Visible = true;
                    this.plotCh2_zoom_saved2.Visible = true;
                }
                // Enable scrollbar etc
                this.winVerticalScrollBar_ch2VoltsDiv.Enabled = true;
            }
            
            // Skipped when the time/div box is empty, so no unit parse is attempted on blank text.
            if (comboBox_timeDiv.Text != "") comboBox_timeDiv_SelectedIndexChanged(null, null);
            
            this.button_ch2Up.Enabled = ch2OnOff;
            this.button_ch2Dn.Enabled = ch2OnOff;
            this.button_zeroCh2.Enabled = ch2OnOff;
        }

        /// <summary>
        /// Applies the Math switch to its combos, grid labels, buttons, plot and scrollbar. This is
        /// the same pattern as the Ch2 switch, but it does not change the stream's channel count.
        /// </summary>
        internal void switch_enableMath_StateChanged(object sender, ActionEventArgs e)
        {
            bool MathOnOff = ((NationalInstruments.UI.WindowsForms.Boolean)switch_enableMath).Value;
            
            this.comboBox_voltsDivMath.Enabled = MathOnOff;
            this.comboBox_operationMath.Enabled = MathOnOff;

            // Turn on math divisions
            yAxis_grid.CustomDivisions[2].TickVisible = MathOnOff;
            yAxis_grid.CustomDivisions[2].LabelVisible = MathOnOff;
            
            this.button_chMathUp.Enabled = MathOnOff;
            this.button_chMathDn.Enabled = MathOnOff;
            this.button_zeroMath.Enabled = MathOnOff;

            if (!MathOnOff)
            {
                pictureBox_mathDn.Visible = false;
                pictureBox_mathUp.Visible = false;

                mathPlot.Visible = false;
                
                winVerticalScrollBar_chMathVoltsDiv.Enabled = false;
            }
            else
            {
                refreshZeroIndicators(yAxisMath);
                mathPlot.Visible = true;
                winVerticalScrollBar_chMathVoltsDiv.Enabled = true;
            }
        }

        /// <summary>
        /// Index 1 falls through to the Normal branch. Single is sent to the stream as Auto mode,
        /// and only the SingleTrigger flag tells it apart from Auto; for example, index 3 gives
        /// TriggerMode Auto with SingleTrigger true.
        /// </summary>
        private void comboBox_triggerMode_SelectionChangeCommitted(object sender, System.EventArgs e)
        {
            // Index 0 is "no trigger", 2 is Auto, 3 is Single, and any other index is Normal.
            if (comboBox_triggerMode.SelectedIndex == 0)
            {
                // No trigger
                triggerCursor.Visible = false;
                triggerCursor.LabelVisible = false;

                comboBox_triggerSource.Enabled = false;
                comboBox_triggerSlope.Enabled = false;
                comboBox_triggerExternal.Enabled = false;

                this.button_triggerTo50percent.Enabled = false;
                this.button_triggerUp.Enabled = false;
                this.button_triggerDn.Enabled = false;
                this.button_zeroTrigger.Enabled = false;

                label_triggerVoltage.Text = "Trigger Voltage: -.---V";
                this.USBDevice.AnalogStream.TriggerMode = StreamTriggerMode.Off;
                this.SingleTrigger = false;
            }
            else
            {
                // Auto or Normal triggering
                comboBox_triggerSource.Enabled = true;
                comboBox_triggerSlope.Enabled = true;
                // External selector availability starts from the stream's current source; the
                // trigger source handler called next may enable or disable it again.
                comboBox_triggerExternal.Enabled = USBDevice.AnalogStream.TriggerSource == StreamTriggerSource.External;
                
                // Reapplies the chosen source so the cursor plot, trigger source and trigger
                // channel match the new mode. Its branches require SelectedIndex != 0, which holds
                // in this branch.
                comboBox_triggerSource_SelectedIndexChanged(null, null);
                if (comboBox_triggerMode.SelectedIndex ==2)
                {
                    // Auto
                    this.USBDevice.AnalogStream.TriggerMode = StreamTriggerMode.Auto;
                    this.SingleTrigger = false;
                }
                else if (comboBox_triggerMode.SelectedIndex == 3)
                {
                    // Single
                    this.USBDevice.AnalogStream.TriggerMode = StreamTriggerMode.Auto;
                    this.SingleTrigger = true;
                }
                else
                {
                    // Normal
                    this.USBDevice.AnalogStream.TriggerMode = StreamTriggerMode.Normal;
                    this.SingleTrigger = false;
                }
            }

            // Set on every path, including when triggering is turned off.
            this.refreshTrigger = true;
        }

        /// <summary>
        /// Attaches the trigger cursor to the selected channel's plot and points the stream at that
        /// channel: internal channel 0 for Ch1, 1 for Ch2. For External it hides the cursor and
        /// switches the source. When the mode is "no trigger", no branch runs and only
        /// refreshTrigger is set.
        /// </summary>
        internal void comboBox_triggerSource_SelectedIndexChanged(object sender, EventArgs e)
        {

            if ((comboBox_triggerSource.SelectedItem.ToString().Equals("Ch1")) && (comboBox_triggerMode.SelectedIndex != 0))
            {

                triggerCursor.Plot = ch1Plot;
                triggerCursor.Visible = true;
                triggerCursor.LabelVisible = true;
                // An out-of-range cursor is moved to the midpoint of the axis. For example, a
                // range of -2 to 6 gives (6 - -2) / 2 + -2 = 2. The voltage label is only
                // rewritten when the existing position was already inside the range.
                if ((triggerCursor.YPosition > yAxisCh1.Range.Maximum) || (triggerCursor.YPosition < yAxisCh1.Range.Minimum))
                {
                    // Just use the middle as default
                    triggerCursor.YPosition = (yAxisCh1.Range.Maximum - yAxisCh1.Range.Minimum) / 2 + yAxisCh1.Range.Minimum;
                }
                else
                {
                    // Formats with three decimals, so 1.23456 shows as "Trigger Voltage: 1.235V".
                    label_triggerVoltage.Text = "Trigger Voltage: " + triggerCursor.YPosition.ToString("#0.000") + "V";
                }

                this.button_triggerUp.Enabled = true;
                this.button_triggerDn.Enabled = true;
                this.button_zeroTrigger.Enabled = true;
                this.button_triggerTo50percent.Enabled = true;

                this.USBDevice.AnalogStream.TriggerSource = StreamTriggerSource.Internal;
                this.USBDevice.AnalogStream.TriggerChannel = 0;
                this.comboBox_triggerExternal.Enabled = false;
            }
            else if ((comboBox_triggerSource.SelectedItem.ToString().Equals("Ch2")) & (comboBox_triggerMode.SelectedIndex != 0))
            {
                triggerCursor.Plot = ch2Plot;
                triggerCursor.Visible = true;
                triggerCursor.LabelVisible = true;
                // Same midpoint rule as Ch1, using the Ch2 axis range.
                if ((triggerCursor.YPosition > yAxisCh2.Range.Maximum) || (triggerCursor.YPosition < yAxisCh2.Range.Minimum))
                {
                    // Just use the middle as default
                    triggerCursor.YPosition = (yAxisCh2.Range.Maximum - yAxisCh2.Range.Minimum) / 2 + yAxisCh2.Range.Minimum;
                }
                else
                {
                    label_triggerVoltage.Text = "Trigger Voltage: " + triggerCursor.YPosition.ToString("#0.000") + "V";
                }
                this.button_triggerUp.Enabled = true;
                this.button_triggerDn.Enabled = true;
                this.button_zeroTrigger.Enabled = true;
                this.button_triggerTo50percent.Enabled = true;

                this.USBDevice.AnalogStream.TriggerSource = StreamTriggerSource.Internal;
                this.USBDevice.AnalogStream.TriggerChannel = 1;
                this.comboBox_triggerExternal.Enabled = false;
            }
            // External Trigger Selected
            else if ((comboBox_triggerSource.SelectedItem.ToString().Equals("External")) & (comboBox_triggerMode.SelectedIndex != 0))
            {
                // Don't have a trigger voltage if external,
                // but if all channels are disabled, still need to initialize Plot var
                triggerCursor.Plot = ch1Plot;

                triggerCursor.Visible = false;
                triggerCursor.LabelVisible = false;
                label_triggerVoltage.Text = "Trigger Voltage: -.---V";

                this.button_triggerUp.Enabled = false;
                this.button_triggerDn.Enabled = false;
                this.button_zeroTrigger.Enabled = false;
                this.button_triggerTo50percent.Enabled = false;

                // The external pin selector is enabled only when the driver reports
                // ScopeTriggerExternalSelectPin.
                if (device.USBDriver.SupportsFeature("ScopeTriggerExternalSelectPin"))
                {
                    this.comboBox_triggerExternal.Enabled = true;
                }
                this.USBDevice.AnalogStream.TriggerSource = StreamTriggerSource.External;
                comboBox_triggerExternal_SelectedIndexChanged(null, null); // Make sure host knows which external trigger
            }

            this.refreshTrigger = true;
        }

        /// <summary>
        /// Moves the Ch1 trace up by shifting the axis window down. The step is the span divided by
        /// channelMeasurementsNumToStore * verticalDivisions, and the span itself is kept. The
        /// shift is refused if the new minimum would fall below the channel's negative input
        /// voltage limit.
        /// </summary>
        internal void button_ch1Up_Click(object sender, EventArgs e)
        {
            double increment = (yAxisCh1.Range.Maximum - yAxisCh1.Range.Minimum) / (channelMeasurementsNumToStore * verticalDivisions);
            Range newYAxisRange = new Range(yAxisCh1.Range.Minimum - increment, yAxisCh1.Range.Maximum - increment);
            if(newYAxisRange.Minimum < USBDevice.AnalogStream.Channels[0].InputVoltageRange.Negative)
            {
            	// Do nothing !!!
            }else{
            	yAxisCh1.Range = newYAxisRange;
            }

        }

        /// <summary>
        /// Moves the Ch1 trace down by shifting the window up by the same step. It is refused if
        /// the new maximum would exceed the channel's positive input voltage limit.
        /// </summary>
        internal void button_ch1Dn_Click(object sender, EventArgs e)
        {
            double decrement = (yAxisCh1.Range.Maximum - yAxisCh1.Range.Minimum) / (channelMeasurementsNumToStore * verticalDivisions);
            Range newYAxisRange = new Range(yAxisCh1.Range.Minimum + decrement, yAxisCh1.Range.Maximum + decrement);
            if(newYAxisRange.Maximum > USBDevice.AnalogStream.Channels[0].InputVoltageRange.Positive)
            {
            	// Do nothing !!!
            }else{
            	yAxisCh1.Range = newYAxisRange;
            }
        }

        /// <summary>
        /// Same step as for Ch1, but the Ch2 range is applied without any comparison against the
        /// input voltage range.
        /// </summary>
        internal void button_ch2Up_Click(object sender, EventArgs e)
        {
            double increment = (yAxisCh2.Range.Maximum - yAxisCh2.Range.Minimum) / (channelMeasurementsNumToStore * verticalDivisions);
            Range newYAxisRangeCh2 = new Range(yAxisCh2.Range.Minimum - increment, yAxisCh2.Range.Maximum - increment);
            	yAxisCh2.Range = newYAxisRangeCh2;
        }

        internal void button_ch2Dn_Click(object sender, EventArgs e)
        {
            double decrement = (yAxisCh2.Range.Maximum - yAxisCh2.Range.Minimum) / (channelMeasurementsNumToStore * verticalDivisions);
            Range newYAxisRangeCh2 = new Range(yAxisCh2.Range.Minimum + decrement, yAxisCh2.Range.Maximum + decrement);
            	yAxisCh2.Range = newYAxisRangeCh2;
        }

        /// <summary>
        /// Math up shift uses the same span-proportional step and no limit check.
        /// </summary>
        internal void button_chMathUp_Click(object sender, EventArgs e)
        {
            double increment = (yAxisMath.Range.Maximum - yAxisMath.Range.Minimum) / (channelMeasurementsNumToStore * verticalDivisions);
            Range newYAxisRangeMath = new Range(yAxisMath.Range.Minimum - increment, yAxisMath.Range.Maximum - increment);

            	yAxisMath.Range = newYAxisRangeMath;
        }

        internal void button_chMathDn_Click(object sender, EventArgs e)
        {
            double decrement = (yAxisMath.Range.Maximum - yAxisMath.Range.Minimum) / (channelMeasurementsNumToStore * verticalDivisions);
            Range newYAxisRangeMath = new Range(yAxisMath.Range.Minimum + decrement, yAxisMath.Range.Maximum + decrement);
            	yAxisMath.Range = newYAxisRangeMath;
        }

        /// <summary>
        /// Keeps the current span and centers it on zero. For example, -1 to 7 (span 8) becomes -4
        /// to 4.
        /// </summary>
        internal void button_zeroCh1_Click(object sender, EventArgs e)
        {
        	// Fix to be symmetrical!!
            double range = (yAxisCh1.Range.Maximum - yAxisCh1.Range.Minimum) / 2;
            Range newYAxisRange = new Range(0 - range, 0 + range);
            yAxisCh1.Range = newYAxisRange;
        }

        internal void button_zeroCh2_Click(object sender, EventArgs e)
        {
        	// Fix to be symmetrical!!
            double range = (yAxisCh2.Range.Maximum - yAxisCh2.Range.Minimum) / 2;
            Range newYAxisRange = new Range(0 - range, 0 + range);
            yAxisCh2.Range = newYAxisRange;
        }

        internal void button_zeroMath_Click(object sender, EventArgs e)
        {
        	// Fix to be symmetrical!!
            double range = (yAxisMath.Range.Maximum - yAxisMath.Range.Minimum) / 2;
            Range newYAxisRange = new Range(0 - range, 0 + range);
            yAxisMath.Range = newYAxisRange;
        }

        /// <summary>
        /// Places the trigger cursor at the midpoint of whichever plot's axis it is attached to.
        /// For an External source this is the Ch1 plot, because the source handler still assigns
        /// it.
        /// </summary>
        internal void button_zeroTrigger_Click(object sender, EventArgs e)
        {
            // Put the trigger in the center of the current
             YAxis yAxis = triggerCursor.Plot.YAxis;
            double range = (yAxis.Range.Maximum - yAxis.Range.Minimum) / 2;
            
            triggerCursor.YPosition = yAxis.Range.Minimum + range;

        }
        /// <summary>
        /// Keeps the horizontal width but starts it at zero; for example, -5 to 5 becomes 0 to 10.
        /// </summary>
        internal void button_zeroHoriz_Click(object sender, EventArgs e)
        {
            double range;
            range = xAxis_plots.Range.Maximum - xAxis_plots.Range.Minimum;
            Range newHAxisRange = new Range(0, range); 
            xAxis_plots.Range = newHAxisRange;
        }

        /// <summary>
        /// Each press moves the trigger level by 1/50 of the attached axis span, so a 10 V span
        /// moves it 0.2 V. No clamping to the axis is applied.
        /// </summary>
        internal void button_triggerUp_Click(object sender, EventArgs e)
        {

            double increment = (triggerCursor.Plot.YAxis.Range.Maximum - triggerCursor.Plot.YAxis.Range.Minimum) / 50;
            
            triggerCursor.YPosition += increment;
        }

        internal void button_triggerDn_Click(object sender, EventArgs e)
        {
            double increment = (triggerCursor.Plot.YAxis.Range.Maximum - triggerCursor.Plot.YAxis.Range.Minimum) / 50;
            
            triggerCursor.YPosition -= increment;
        }

        /// <summary>
        /// Press-and-hold support: records the pressed button in timerButton and starts
        /// timer_buttonHold with a 300 ms interval.
        /// </summary>
        internal void button_UpDn_MouseDown(object sender, MouseEventArgs e)
        {
            this.timerButton = (Button)sender;
            this.timer_buttonHold.Interval = 300;
            this.timer_buttonHold.Enabled = true;
        }

        /// <summary>
        /// Clears the recorded button and stops the timer, so no further ticks are raised for this
        /// press.
        /// </summary>
        internal void button_UpDn_MouseUp(object sender, MouseEventArgs e)
        {
            this.timerButton = null;
            this.timer_buttonHold.Enabled = false;
        }
        /// <summary>
        /// Shared volts/div handler for Ch1, Ch2 and Math; the sender selects the axis. The new
        /// span is volts/div times verticalDivisions, anchored so zero keeps its relative place or
        /// the edge nearest zero stays put. If the sender is none of the three combos, yAxisChXY
        /// stays null, the range access throws, and the catch colours the combo red.
        /// </summary>
        private void comboBox_voltsDiv_SelectionChangeCommitted(object sender, System.EventArgs e)
        {
            YAxis yAxisChXY = null;
            ComboBox comboBoxChXY = (ComboBox)sender; // So I will not have to make different calls for Ch1 and Ch2, will just use the calls on the commbo edited
            // On success the combo takes the background colour of its neighbouring coupling or
            // operation combo, which clears any red left by an earlier error.
            Color couplingComboBoxBackColor = System.Drawing.Color.White;
            if (comboBoxChXY.Equals(comboBox_voltsDivCh1))
            {
                yAxisChXY = yAxisCh1;
                couplingComboBoxBackColor = comboBox_couplingCh1.BackColor;
            }
            else if (comboBoxChXY.Equals(comboBox_voltsDivCh2))
            {
                yAxisChXY = yAxisCh2;
                couplingComboBoxBackColor = comboBox_couplingCh2.BackColor;
            }
            else if (comboBoxChXY.Equals(comboBox_voltsDivMath))
            {
                yAxisChXY = yAxisMath;
                couplingComboBoxBackColor = comboBox_operationMath.BackColor;
            }
            
            double value1 = 0.0;
            try
            {
                // A text that interpretUnits cannot parse marks the combo red and leaves the axis
                // unchanged.
                value1 = interpretUnits(comboBoxChXY.Text);
                comboBoxChXY.BackColor = couplingComboBoxBackColor; // Use original background color if all is well
            }
            catch (Exception)
            {
                comboBoxChXY.BackColor = System.Drawing.Color.Red;
                return;
            }
            try
            {
                // Full axis span; verticalDivisions divisions of value1 each.
                double value2 = value1 * verticalDivisions;

                Range newYAxisRange = null;
                // When zero lies inside the range, the fraction of the span below zero is kept.
                // For example, -1 to 3 has fraction -0.25, so a new span of 8 gives -2 to 6, with
                // zero still a quarter of the way up.
                if ((yAxisChXY.Range.Maximum > 0) && (yAxisChXY.Range.Minimum < 0))
                {
                    //Center the line on what our current 0 value is
                    double newMinFraction = yAxisChXY.Range.Minimum / (yAxisChXY.Range.Maximum - yAxisChXY.Range.Minimum);
                    double newMin = newMinFraction * value2;
                    newYAxisRange = new Range(newMin, newMin + value2);
                }
                else if (yAxisChXY.Range.Maximum <= 0)
                {
                    //Else if our line is less than or equal to 0 for the high
                    //keep that point right where it is moving down
                    newYAxisRange = new Range(yAxisChXY.Range.Maximum - value2, yAxisChXY.Range.Maximum);
                }
                else if (yAxisChXY.Range.Minimum >= 0)
                {
                    //Else if our line is greater than or equal to 0 for the low
                    //keep that point right where it is moving up
                    newYAxisRange = new Range(yAxisChXY.Range.Minimum, yAxisChXY.Range.Minimum + value2);
                }
                yAxisChXY.Range = newYAxisRange;
            }
            catch (Exception)
            {
                comboBoxChXY.BackColor = System.Drawing.Color.Red;
            }
        }

        /// <summary>
        /// Converts the time/div text into a horizontal window of horizontalDivisions * value
        /// seconds, applies it to the plot axis, and copies it into the stream's TimeRange. A parse
        /// failure marks the box red and returns before any change.
        /// </summary>
        internal void comboBox_timeDiv_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            double value = 1.0;
            try
            {
                value = interpretUnits(comboBox_timeDiv.Text);
                comboBox_timeDiv.BackColor = System.Drawing.Color.White;
            }
            catch (Exception)
            {
                comboBox_timeDiv.BackColor = System.Drawing.Color.Red;
                return;
            }
            try
            {
                // Midpoint of the current window; Math.Abs keeps the half-width positive even for
                // a reversed range.
                double queryAxis = xAxis_plots.Range.Minimum + Math.Abs(xAxis_plots.Range.Maximum - xAxis_plots.Range.Minimum) / 2;
                double queryValue = value * horizontalDivisions / 2;
                Range newXAxisRange;
                if (!this.USBDevice.AnalogStream.SupportsPretriggering)
                {
                    // Without pretriggering support the window always starts at 0 and spans the
                    // full width.
                    newXAxisRange = new Range(0, 2 * queryValue);
                }
                else if ((xAxis_plots.Range.Maximum == 10) && (xAxis_plots.Range.Minimum == 0))
                {
                    newXAxisRange = new Range(0 - queryValue, 0 + queryValue);
                }
                else
                {
                    newXAxisRange = new Range(queryAxis - queryValue, queryAxis + queryValue);
                }
                xAxis_plots.Range = newXAxisRange;

                // The stream's time range is read back from the axis after assignment, so
                // acquisition and display use the same limits.
                global::PlugIn.AnalogStreamTimeRange timeRange = new global::PlugIn.AnalogStreamTimeRange();
                timeRange.Maximum = xAxis_plots.Range.Maximum;
                timeRange.Minimum = xAxis_plots.Range.Minimum;
                USBDevice.AnalogStream.TimeRange = timeRange;
            }
            catch (Exception)
            {
                comboBox_timeDiv.BackColor = System.Drawing.Color.Red;

            }
        }

        /// <summary>
        /// Maps the selected text "DC", "AC" or "GND" to the stream coupling; any other item leaves
        /// the coupling unchanged. The trigger label is then rewritten from the cursor's current
        /// position.
        /// </summary>
        private void comboBox_couplingCh1_SelectionChangeCommitted(object sender, System.EventArgs e)
        {
            if (comboBox_couplingCh1.SelectedItem.Equals("DC"))
                USBDevice.AnalogStream.Channels[0].Coupling = StreamChannelCoupling.DC;
            else if (comboBox_couplingCh1.SelectedItem.Equals("AC"))
                USBDevice.AnalogStream.Channels[0].Coupling = StreamChannelCoupling.AC;
            else if (comboBox_couplingCh1.SelectedItem.Equals("GND"))
                USBDevice.AnalogStream.Channels[0].Coupling = StreamChannelCoupling.Ground;

            this.refreshTrigger = true;
            label_triggerVoltage.Text = "Trigger Voltage: " + triggerCursor.YPosition.ToString("#0.000") + "V";

        }

        private void comboBox_couplingCh2_SelectionChangeCommitted(object sender, System.EventArgs e)
        {
            if (comboBox_couplingCh2.SelectedItem.Equals("DC"))
                USBDevice.AnalogStream.Channels[1].Coupling = StreamChannelCoupling.DC;
            else if (comboBox_couplingCh2.SelectedItem.Equals("AC"))
                USBDevice.AnalogStream.Channels[1].Coupling = StreamChannelCoupling.AC;
            else if (comboBox_couplingCh2.SelectedItem.Equals("GND"))
                USBDevice.AnalogStream.Channels[1].Coupling = StreamChannelCoupling.Ground;

            this.refreshTrigger = true;
            label_triggerVoltage.Text = "Trigger Voltage: " + triggerCursor.YPosition.ToString("#0.000") + "V";
        }

        /// <summary>
        /// Sends the Ch1 input name to the stream and updates its resistance readout. On drivers
        /// without IndependentChannels but with a Ch2 input selector, the Ch2 list is rebuilt
        /// without Ch1's input so both channels cannot name the same input.
        /// </summary>
        private void comboBox_inputCh1_SelectionChangeCommitted(object sender, System.EventArgs e)
        {
            USBDevice.AnalogStream.Channels[0].InputChannel = comboBox_inputCh1.Text;
            this.updateInputResistance(0);
            
            this.refreshTrigger = true;
            
            // Protect from mismatching if Dual Channel not supported and Ch1 input is changed
            if (!device.USBDriver.SupportsFeature("IndependentChannels"))
            {
                if (this.device.USBDriver.SupportsFeature("ScopeCh2SelectInput"))
                {
                    // Update Input for Source for Dual Input 
                    String previousCh2Input = comboBox_inputCh2.Text;
                    
                    // The list is rebuilt from channelLabels[1], skipping the entry equal to Ch1's
                    // current text.
                    comboBox_inputCh2.Items.Clear();
                    for (int i = 0; i < USBDevice.channelLabels[1].Length; i++)
                    {
                        if (!USBDevice.channelLabels[1][i].Equals(comboBox_inputCh1.Text)) comboBox_inputCh2.Items.Add(USBDevice.channelLabels[1][i]);
                    }
                    // Defaults to the first remaining entry, then restores the previous Ch2 choice
                    // unless Ch1 has just taken it.
                    comboBox_inputCh2.SelectedIndex = 0;
                    
                    if (!previousCh2Input.Equals(comboBox_inputCh1.Text)) comboBox_inputCh2.Text = previousCh2Input;
                    // Pushes the possibly changed Ch2 input to the stream and refreshes its
                    // resistance readout.
                    comboBox_inputCh2_SelectionChangeCommitted(null, null);
                }
            }
        }

        private void comboBox_inputCh2_SelectionChangeCommitted(object sender, System.EventArgs e)
        {
            USBDevice.AnalogStream.Channels[1].InputChannel = comboBox_inputCh2.Text;
            this.updateInputResistance(1);
            
            this.refreshTrigger = true;
        }
        
        
        /// <summary>
        /// Shows the channel's input resistance from the stream. A negative value blanks the label
        /// and hides the LED. Below 1 MΩ the value is shown in ohms with the LED lit; otherwise it
        /// is shown in MΩ with the LED visible but off. For example, 470000 shows "470000Ω" with
        /// the LED on, and 10000000 shows "10MΩ" with the LED off.
        /// </summary>
        private void updateInputResistance(int chIndexZeroBased)
        {
            Label label_input_res;
            Led led_input_res_low;
            
            if (chIndexZeroBased == 0)
            {
                label_input_res = label_input_res_Ch1;
                led_input_res_low = led_input_res_low_Ch1;
            }
            else
            {
                label_input_res = label_input_res_Ch2;
                led_input_res_low = led_input_res_low_Ch2;
            }
            
            double inputRes = USBDevice.AnalogStream.Channels[chIndexZeroBased].InputResistance;
            
            if (inputRes < 0)
            {
                label_input_res.Text = "";
                led_input_res_low.Visible = false;
                ((NationalInstruments.UI.WindowsForms.Boolean)led_input_res_low).Value = false;
            }
            else if (inputRes < 1000000.0)
            {
                label_input_res.Text = "input resistance:\n" + inputRes + "Ω";
                led_input_res_low.Visible = true;
                ((NationalInstruments.UI.WindowsForms.Boolean)led_input_res_low).Value = true;
            }
            else
            {
                label_input_res.Text = "input resistance:\n" + (inputRes / 1000000.0) + "MΩ";
                led_input_res_low.Visible = true;
                ((NationalInstruments.UI.WindowsForms.Boolean)led_input_res_low).Value = false;
            }
            
        }

        /// <summary>
        /// Acts only while the external selector is enabled. The selected index becomes the
        /// stream's trigger channel, and the host is asked to refresh digital directions.
        /// </summary>
        internal void comboBox_triggerExternal_SelectedIndexChanged(object sender, EventArgs e)
        {
        	
            if (this.comboBox_triggerExternal.Enabled)
            {
                USBDevice.AnalogStream.TriggerChannel = (uint)comboBox_triggerExternal.SelectedIndex;
                this.refreshTrigger = true;
                this.host.RefreshDigitalDirections();
            }
        }

        /// <summary>
        /// Index 0 selects a rising slope and every other index a falling one.
        /// </summary>
        private void comboBox_triggerSlope_SelectionChangeCommitted(object sender, System.EventArgs e)
        {
            if (comboBox_triggerSlope.SelectedIndex == 0)
            {
                this.USBDevice.AnalogStream.TriggerSlope = global::PlugIn.StreamTriggerSlope.Rising;
            }
            else
            {
                this.USBDevice.AnalogStream.TriggerSlope = global::PlugIn.StreamTriggerSlope.Falling;
            }
            this.refreshTrigger = true;
        }

        /// <summary>
        /// For a Ch1 or Ch2 source, puts the trigger level at that channel's stored mean when the
        /// first coupling entry is selected, and at 0.0 for any other coupling. For an External
        /// source nothing changes.
        /// </summary>
        internal void button_triggerTo50percent_Click(object sender, EventArgs e)
        {
            if (comboBox_triggerSource.Text.Equals("Ch1"))
            {
                if (this.comboBox_couplingCh1.SelectedIndex == 0)
                	triggerCursor.YPosition = Channels[0].mean;
                else
                	triggerCursor.YPosition = 0.0;
            }
            else if (comboBox_triggerSource.Text.Equals("Ch2"))
            {
                if (this.comboBox_couplingCh2.SelectedIndex == 0)
                	triggerCursor.YPosition = Channels[1].mean;
                else 
                	triggerCursor.YPosition = 0.0;
            }
        }
    }
}
