/*
 * Renders the scope's plot to an image with a strip of text settings below it, and handles the
 * display controls. Trace colours are changed from a colour dialog, and the volts/div and time/div
 * values are stepped by editing combo box text. The handlers also track the cursor readouts, shift
 * the shared X axis by a tenth of its span, set the zoom window's interaction mode and pass the
 * sampling divider to USBDevice.AnalogStream. Most handlers read or write control fields and the
 * device stream directly, so they have to run on the UI thread. DigitalDirectionChanged is public
 * and warns when a digital line used as the external trigger is switched to output.
 */
using System;
using System.IO;
using System.Windows.Forms;
using System.Threading;
using System.Drawing;
using NationalInstruments.UI;
using NationalInstruments.UI.WindowsForms;
using Xceed.SmartUI.Controls;
using Xceed.Editors;
using Xceed.SmartUI;
using PlugIn;

namespace IOBoard_Feature_Oscilloscope
{
    public partial class Oscilloscope : UserControl, FeatureControl
    {
        /// <summary>
        /// Static, so one Mutex instance is shared by every Oscilloscope control in the process
        /// rather than one per control.
        /// </summary>
        private static Mutex mutex_blink = new Mutex();
        /// <summary>
        /// Groups the controls of one measurement readout: two combo boxes to choose the source and
        /// the kind of measurement, and two labels for the value and its units.
        /// </summary>
        private struct measurementPanel
        {
            public ComboBox source;
            public ComboBox type;
            public Label number;
            public Label units;
        }

        /// <summary>
        /// Holds four computed values for one channel, all as doubles.
        /// </summary>
        private struct channelMeasurements
        {
            public double period;
            public double pkpk;
            public double mean;
            public double rms;
        }




        //==========================================================================
        /************PRIVATE HELPER FUNCTIONS******************/
        //==========================================================================


        // Returns an image combining the <plot> and a strip containing oscilloscope settings below that plots image
        private Image draw_labelled_plot(XYGraph plot, Color backColor, Rectangle rct, Graphics grph, Font font)
        {
            // change the plot background to the most commonly seen color (for efficiency and better contrast)
            Color currentColor = plot.PlotAreaColor;
            // The plot's own area colour is saved first and restored right after the export, so
            // the on-screen graph keeps its colour.
            plot.PlotAreaColor = backColor;

            // generate an image from the plot
            MemoryStream memStream = new MemoryStream();
            // The export must happen while the temporary background colour is set, because the
            // colour is put back on the very next line.
            plot.ToStream(memStream, ImageType.Bmp);
            plot.PlotAreaColor = currentColor;

            // The plot is read back from the start of the stream it was just written to; the
            // stream must stay open while the image is in use.
            memStream.Position = 0;
            // The bitmap decoded here has the plot's native pixel size, which can differ from rct.
            System.Drawing.Image imgPlot = System.Drawing.Image.FromStream(memStream);


            // rct.Width is equal to the width of the plot, so what factor is rect multiplied by to get an image of size imgPlot.Width?:
            double factor = (double)rct.Width / (double)imgPlot.Width;

            // find dimensions of the resulting image if it is scaled by factor:
            int imgWidth = (int)(imgPlot.Width * factor);
            // Example: rct.Width 500, plot image 1000×600 gives a factor of 0.5, so the plot is
            // drawn 500×300. The text rows then sit at 10, 25, 35 and 45 pixels below y = rct.Top
            // + 300.
            int imgHeight = (int)(imgPlot.Height * factor);


            // reserve area at th bottom of the image for oscilloscope settings
            int imgExtra = 100; // shouldn't need more than 100 pixels (should be 3 rows plus room between)


            // create a new image that is large enough to hold the old image and settings
            Bitmap imgBmp = new Bitmap(imgPlot.Width, imgPlot.Height + imgExtra);


            // draw onto the new image:
            Brush brsh, brsh2, brsh3;
            // if we weren't passed a graphics object, draw on imgBmp:
            if (grph == null)
                grph = Graphics.FromImage(imgBmp);

            // draw the plot onto the image:
            grph.DrawImage(imgPlot, rct.Left, rct.Top, imgWidth, imgHeight);

            // draw a solid white background (we don't want the screen showing through from below)
            grph.FillRectangle(Brushes.White, rct.Left, rct.Top + imgHeight, imgWidth, imgExtra);

            // draw things under the <plot>:
            // Top row:
            grph.DrawString("Horizontal:", font, Brushes.Black, rct.Left, 10 + rct.Top + imgHeight);
            // The time/div text is copied from the combo box as it stands, so it shows in whatever
            // units the box holds.
            grph.DrawString(comboBox_timeDiv.Text + "/Div", font, Brushes.Black, rct.Left + 70, 10 + rct.Top + imgHeight);
            grph.DrawString("Trigger:", font, Brushes.Red, rct.Left + 200, 10 + rct.Top + imgHeight);
            // SelectedIndex 0 means untriggered. Any index above 0 with an "External" source
            // prints "External". Every other case, including index -1, falls through to the
            // trigger cursor's level.
            if (comboBox_triggerMode.SelectedIndex == 0)
            {
                grph.DrawString("Untriggered", font, Brushes.Red, rct.Left + 250, 10 + rct.Top + imgHeight);
            }
            else if (comboBox_triggerMode.SelectedIndex > 0 && comboBox_triggerSource.Text.Equals("External"))
            {
                grph.DrawString("External", font, Brushes.Red, rct.Left + 250, 10 + rct.Top + imgHeight);
            }
            else
            {
                // The trigger level is the trigger cursor's Y position with three decimals, e.g.
                // 1.5 prints as "1.500V".
                grph.DrawString(triggerCursor.YPosition.ToString("#0.000") + "V", font, Brushes.Red, rct.Left + 250, 10 + rct.Top + imgHeight);
            }

            // Channel rows:

            if (switch_enableCh1.Value)
            {
                // Channel text is drawn in the trace's own line colour so it matches the plot.
                brsh = new SolidBrush(ch1Plot.LineColor);
                // The title depends on the horizontal mode. In "Y-T" it is the channel number, and
                // in "X-Y" channel 1 is X. Any other mode text is treated as Y-Z, where channel 1
                // is Y.
                if (comboBox_horizontalMode.Text.Equals("Y-T"))
                    grph.DrawString("Channel 1:", font, brsh, rct.Left, 25 + rct.Top + imgHeight);
                else if (comboBox_horizontalMode.Text.Equals("X-Y"))
                    grph.DrawString("Channel X:", font, brsh, rct.Left, 25 + rct.Top + imgHeight);
                else//Y-Z mode
                    grph.DrawString("Channel Y:", font, brsh, rct.Left, 25 + rct.Top + imgHeight);
                grph.DrawString("Vertical: " + comboBox_voltsDivCh1.Text + "/Div ", font, brsh, rct.Left + 70, 25 + rct.Top + imgHeight);
                grph.DrawString("Coupling: " + comboBox_couplingCh1.Text, font, brsh, rct.Left + 70, 35 + rct.Top + imgHeight);
                // The input row is drawn only when an item is actually selected.
                if (comboBox_inputCh1.SelectedItem != null)
                    grph.DrawString("Input: " + comboBox_inputCh1.Text, font, brsh, rct.Left + 70, 45 + rct.Top + imgHeight);
            }
            // Channel 2 columns start 200 pixels right of channel 1. Its X/Y titles are the
            // reverse of channel 1's in each mode.
            if (switch_enableCh2.Value)
            {
                brsh2 = new SolidBrush(ch2Plot.LineColor);
                if (comboBox_horizontalMode.Text.Equals("Y-T"))
                    grph.DrawString("Channel 2:", font, brsh2, rct.Left + 200, 25 + rct.Top + imgHeight);
                else if (comboBox_horizontalMode.Text.Equals("X-Y"))
                    grph.DrawString("Channel Y:", font, brsh2, rct.Left + 200, 25 + rct.Top + imgHeight);
                else//Y-Z mode
                    grph.DrawString("Channel X:", font, brsh2, rct.Left + 200, 25 + rct.Top + imgHeight);
                grph.DrawString("Vertical: " + comboBox_voltsDivCh2.Text + "/Div ", font, brsh2, rct.Left + 270, 25 + rct.Top + imgHeight);
                grph.DrawString("Coupling: " + comboBox_couplingCh2.Text, font, brsh2, rct.Left + 270, 35 + rct.Top + imgHeight);
                if (comboBox_inputCh2.SelectedItem != null)
                    grph.DrawString("Input: " + comboBox_inputCh2.Text, font, brsh2, rct.Left + 270, 45 + rct.Top + imgHeight);
            }
            // The math channel goes in a third column at x + 400, with an operation row instead of
            // coupling and input rows.
            if (switch_enableMath.Value)
            {
                brsh3 = new SolidBrush(mathPlot.LineColor);
                grph.DrawString("Channel Math:", font, brsh3, rct.Left + 400, 25 + rct.Top + imgHeight);
                grph.DrawString("Vertical: " + comboBox_voltsDivMath.Text + "/Div ", font, brsh3, rct.Left + 490, 25 + rct.Top + imgHeight);
                grph.DrawString("Operation: " + comboBox_operationMath.Text, font, brsh3, rct.Left + 490, 35 + rct.Top + imgHeight);
            }

            // When grph was passed in, all drawing went to that surface, and imgBmp is returned
            // without anything drawn on it.
            return imgBmp;
        }



        // Saving traces
        private void menuItem_color_ch1trace_Click(object sender, SmartItemClickEventArgs e)
        {
            // The dialog is preset to the current colour and its result is not checked. If the
            // user cancels, the dialog keeps that colour, so the same colour is applied again.
            colorDialog1.Color = ch1Plot.LineColor;
            colorDialog1.ShowDialog();
            changeColor_ch1(colorDialog1.Color);
        }
        /// <summary>
        /// Applies one colour to everything tied to channel 1: the trace, zoom trace, saved traces,
        /// Y-axis division 0, settings combo boxes, cursors and labels.
        /// </summary>
        private void changeColor_ch1(Color newColor)
        {
            ch1Plot.LineColor = newColor;
            ch1Plot.PointColor = newColor;
            waveformPlot_zoom_ch1.LineColor = newColor;
            // Saved traces use alpha 128, so they show half transparent and stand apart from the
            // live trace.
            ch1Plot_saved1.LineColor = Color.FromArgb(128, newColor);
            ch1Plot_saved2.LineColor = Color.FromArgb(128, newColor);
            // CustomDivisions index 0 belongs to channel 1, index 1 to channel 2 and index 2 to
            // math. The three changeColor methods depend on that order.
            yAxis_grid.CustomDivisions[0].LabelBackColor = newColor;
            yAxis_grid.CustomDivisions[0].TickColor = newColor;
            comboBox_couplingCh1.BackColor = newColor;
            comboBox_inputCh1.BackColor = newColor;
            comboBox_voltsDivCh1.BackColor = newColor;
            userCursorCh1_1.Color = newColor;
            userCursorCh1_2.Color = newColor;
            userCursorZoom_ch1_1.Color = newColor;
            userCursorZoom_ch1_2.Color = newColor;
            label26.BackColor = newColor;
            label28.BackColor = newColor;
            label32.BackColor = newColor;
            label_ch1title.BackColor = newColor;
            label_ch1cursor1.BackColor = newColor;
            label_ch1cursor2.BackColor = newColor;
            label_ch1cursorDelta.BackColor = newColor;
        }

        private void menuItem_color_ch2trace_Click(object sender, SmartItemClickEventArgs e)
        {
            colorDialog1.Color = ch2Plot.LineColor;
            colorDialog1.ShowDialog();
            changeColor_ch2(colorDialog1.Color);
        }
        /// <summary>
        /// Same as changeColor_ch1 for channel 2, using division index 1 and the channel 2
        /// controls.
        /// </summary>
        private void changeColor_ch2(Color newColor)
        {
            ch2Plot.LineColor = newColor;
            ch2Plot.PointColor = newColor;
            waveformPlot_zoom_ch2.LineColor = newColor;
            ch2Plot_saved1.LineColor = Color.FromArgb(128, newColor);
            ch2Plot_saved2.LineColor = Color.FromArgb(128, newColor);
            yAxis_grid.CustomDivisions[1].LabelBackColor = newColor;
            yAxis_grid.CustomDivisions[1].TickColor = newColor;
            comboBox_couplingCh2.BackColor = newColor;
            comboBox_inputCh2.BackColor = newColor;
            comboBox_voltsDivCh2.BackColor = newColor;
            userCursorCh2_1.Color = newColor;
            userCursorCh2_2.Color = newColor;
            userCursorZoom_ch2_1.Color = newColor;
            userCursorZoom_ch2_2.Color = newColor;
            label29.BackColor = newColor;
            label30.BackColor = newColor;
            label33.BackColor = newColor;
            label_ch2title.BackColor = newColor;
            label_ch2cursor1.BackColor = newColor;
            label_ch2cursor2.BackColor = newColor;
            label_ch2cursorDelta.BackColor = newColor;
        }

        private void menuItem_color_mathch_Click(object sender, SmartItemClickEventArgs e)
        {
            colorDialog1.Color = mathPlot.LineColor;
            colorDialog1.ShowDialog();
            changeColor_math(colorDialog1.Color);
        }
        /// <summary>
        /// The math colour is also applied to scatterPlot1, so the scatter graph trace follows the
        /// math colour. The math channel has no saved traces or cursors to recolour.
        /// </summary>
        private void changeColor_math(Color newColor)
        {
            mathPlot.LineColor = newColor;
            mathPlot.PointColor = newColor;
            waveformPlot_zoom_math.LineColor = newColor;
            yAxis_grid.CustomDivisions[2].LabelBackColor = newColor;
            yAxis_grid.CustomDivisions[2].TickColor = newColor;
            comboBox_operationMath.BackColor = newColor;
            comboBox_voltsDivMath.BackColor = newColor;
            scatterPlot1.LineColor = newColor;
            scatterPlot1.PointColor = newColor;
        }

        // This is the function for all the vertical scroll arrows 
        private void winVerticalScrollBar_VoltsDiv_Scroll(object sender, ScrollEventArgs e)
        {
            ComboBox cb = null;
            // The sender picks which volts/div combo box to edit.
            if (sender == winVerticalScrollBar_ch1VoltsDiv)
            {
                cb = comboBox_voltsDivCh1;
            }
            else if (sender == winVerticalScrollBar_ch2VoltsDiv)
            {
                cb = comboBox_voltsDivCh2;
            }
            else if (sender == winVerticalScrollBar_chMathVoltsDiv)
            {
                cb = comboBox_voltsDivMath;
            }

            char[] delimiterChars = { ' ' };
            string[] words = new string[2];
            // Expects text of the form number, space, unit. "5 mV" splits into "5" and "mV", and
            // the first letter of the unit, "m", is kept as the prefix.
            words = cb.Text.Split(delimiterChars, 2);
            double vPerDiv = System.Convert.ToDouble((words[0].ToString()), System.Globalization.CultureInfo.InvariantCulture);
            string unitPrefix = words[1].Substring(0, 1);

            // The direction is inverted: SmallDecrement adds 1 and SmallIncrement subtracts 1.
            // Other scroll types leave the number as it is.
            if (e.Type == ScrollEventType.SmallDecrement)
                vPerDiv += 1;

            else if (e.Type == ScrollEventType.SmallIncrement)
                vPerDiv -= 1;

            // The value never drops below 1. From "1 mV" a step down gives 0, which is reset to 1
            // with the unit prefix unchanged.
            if (vPerDiv <= 0)
                vPerDiv = 1;

            String updatedText = "";
            // A plain "V" unit has no prefix, so the text is rebuilt as "2 V". Otherwise the
            // prefix goes back in front of "V", e.g. "6 mV".
            if (unitPrefix != "V")
                updatedText = vPerDiv.ToString(System.Globalization.CultureInfo.InvariantCulture) + " " + unitPrefix + "V";
            else
                updatedText = vPerDiv.ToString(System.Globalization.CultureInfo.InvariantCulture) + " V";
            // Only the text is written here; any change to the scope scale goes through the combo
            // box's own text handling.
            cb.Text = updatedText;
        }

        // more scroll arrows
        private void winVerticalScrollBar_timeDiv_Scroll(object sender, ScrollEventArgs e)
        {
            // Same scheme as the volts/div handler, applied to comboBox_timeDiv with "s" as the
            // base unit.
            char[] delimiterChars = { ' ' };
            string[] words = new string[2];
            words = comboBox_timeDiv.Text.Split(delimiterChars, 2);
            double tPerDiv = System.Convert.ToDouble((words[0].ToString()), System.Globalization.CultureInfo.InvariantCulture);
            string unitPrefix = words[1].Substring(0, 1);

            // Example: "10 ms" with SmallIncrement becomes "9 ms", and with SmallDecrement becomes
            // "11 ms".
            if (e.Type == ScrollEventType.SmallDecrement)
                tPerDiv += 1;

            else if (e.Type == ScrollEventType.SmallIncrement)
                tPerDiv -= 1;

            // The minimum is again 1 in the current prefix, so "1 us" can't step down to a smaller
            // prefix.
            if (tPerDiv <= 0)
                tPerDiv = 1;

            String updatedText = "";
            if (unitPrefix != "s")
                updatedText = tPerDiv.ToString(System.Globalization.CultureInfo.InvariantCulture) + " " + unitPrefix + "s";
            else
                updatedText = tPerDiv.ToString(System.Globalization.CultureInfo.InvariantCulture) + " s";
            comboBox_timeDiv.Text = updatedText;
        }
        //===============================================
        //Functions having to do with cursors:
        //===============================================
        private void scatterGraph_AfterMoveCursor(object sender, AfterMoveXYCursorEventArgs e)
        {
            // X and Y are both formatted with voltageToString, since in X-Y mode both axes carry
            // channel values.
            string x1 = voltageToString(e.Cursor.XPosition);
            string y1 = voltageToString(e.Cursor.YPosition);

            // Only the moved cursor's own label is updated. The delta below is recomputed on every
            // move from both cursors.
            if (e.Cursor.Equals(userCursorXY_1))
            {
                label_cursorXY_1.Text = "X: " + x1 + "\nY: " + y1;
            }
            else if (e.Cursor.Equals(userCursorXY_2))
            {
                label_cursorXY_2.Text = "X: " + x1 + "\nY: " + y1;
            }

            // Absolute differences, so the delta doesn't depend on which cursor is on which side.
            double deltaX = Math.Abs(userCursorXY_1.XPosition - userCursorXY_2.XPosition);
            double deltaY = Math.Abs(userCursorXY_1.YPosition - userCursorXY_2.YPosition);

            string dx2 = voltageToString(deltaX);
            string dy2 = voltageToString(deltaY);
            label_cursorXY_delta.Text = "X: " + dx2 + "\nY: " + dy2;
        }


        // horizontal slide decrement - basically emulates the function winVerticalScrollBar above.
        private void button_horizontalLeft_fast_Click(object sender, EventArgs e)
        {
            // Shifts the axis up by a tenth of its span without changing the span. A range of
            // 0..10 gives xDiff 1 and becomes 1..11.
            double xDiff = Math.Abs(xAxis_plots.Range.Maximum - xAxis_plots.Range.Minimum) / 10;
            Range newRange = new Range(xAxis_plots.Range.Minimum + xDiff, xAxis_plots.Range.Maximum + xDiff);
            xAxis_plots.Range = newRange;
        }

        // horizontal slide increment - basically emulates the function winVerticalScrollBar above. 
        private void button_horizontalRight_fast_Click(object sender, EventArgs e)
        {
            double xDiff = Math.Abs(xAxis_plots.Range.Maximum - xAxis_plots.Range.Minimum) / 10;
            // Moves the range down by a tenth of its span, so 0..10 becomes -1..9.
            Range newRange = new Range(xAxis_plots.Range.Minimum - xDiff, xAxis_plots.Range.Maximum - xDiff);
            xAxis_plots.Range = newRange;
        }
        // horizontal slide right button is held down
        private void button_horizontalRight_fast_MouseDown(object sender, MouseEventArgs e)
        {
            // Records which button is held and starts timer_buttonHold at 300 ms. The matching
            // MouseUp handler clears both, so nothing runs after release.
            timerButton = (Button)sender;
            timer_buttonHold.Interval = 300; //if the mouse is held down over the button for at least 300 ms...
            timer_buttonHold.Enabled = true; //begin incrementing the scope

        }
        // horizontal slide right button is released
        private void button_horizontalRight_fast_MouseUp(object sender, MouseEventArgs e)
        {
            // Clearing timerButton together with disabling the timer ends the hold started in
            // MouseDown.
            timerButton = null;
            timer_buttonHold.Enabled = false;
        }
        // horizontal slide left button is held down
        private void button_horizontalLeft_fast_MouseDown(object sender, MouseEventArgs e)
        {
            // Same hold setup as the right button; the sender cast assumes this handler is wired
            // only to a Button.
            timerButton = (Button)sender;
            timer_buttonHold.Interval = 300; //if the mouse is held down over the button for at least 300 ms...
            timer_buttonHold.Enabled = true; //begin decrementing the scope
        }
        // horizontal slide left button is released
        private void button_horizontalLeft_fast_MouseUp(object sender, MouseEventArgs e)
        {
            timerButton = null;
            timer_buttonHold.Enabled = false;
        }

        //======================================================================================
        // Mouse-Drag Zoom/Pan/Point/Save for the Zoom-Window
        //======================================================================================



        // Zoom Tool

        private void checkTool_zoom_Click(object sender, SmartItemClickEventArgs e)
        {
        }

        /// <summary>
        /// GENERIC:
        /// Changes zoom and interaction mode to zoom
        /// </summary>
        /// /// <param name="sender">Object that called the event</param>
        /// /// <param name="e">Argument of the event</param>
        private void button_zoom_Click(object sender, EventArgs e)
        {
            // The active tool's button is drawn flat and the other three are set to Standard, so
            // exactly one of the four looks pressed.
            button_zoom.FlatStyle = FlatStyle.Flat;
            button_pointer.FlatStyle = FlatStyle.Standard;
            button_pointer_zoom_out.FlatStyle = FlatStyle.Standard;
            button_pan.FlatStyle = FlatStyle.Standard;

            waveformGraph_zoom.InteractionModeDefault = GraphDefaultInteractionMode.ZoomInXAndYAroundPoint;
            // A factor of 2 doubles the zoom on each click around the point.
            waveformGraph_zoom.ZoomFactor = 2;
        }

        /// <summary>
        /// GENERIC:
        /// Changes zoom and interaction mode to pan
        /// </summary>
        /// /// <param name="sender">Object that called the event</param>
        /// /// <param name="e">Argument of the event</param>
        private void button_pan_Click(object sender, EventArgs e)
        {
            button_pan.FlatStyle = FlatStyle.Flat;
            button_zoom.FlatStyle = FlatStyle.Standard;
            button_pointer.FlatStyle = FlatStyle.Standard;
            button_pointer_zoom_out.FlatStyle = FlatStyle.Standard;

            // Pan leaves ZoomFactor as it was, since panning does not use it.
            waveformGraph_zoom.InteractionModeDefault = GraphDefaultInteractionMode.PanAlongXAndY;
        }
        /// <summary>
        /// GENERIC:
        /// Changes zoom and interaction mode to point (no movement)
        /// </summary>
        /// /// <param name="sender">Object that called the event</param>
        /// /// <param name="e">Argument of the event</param>
        private void button_pointer_Click(object sender, EventArgs e)
        {
            button_pointer.FlatStyle = FlatStyle.Flat;
            button_pointer_zoom_out.FlatStyle = FlatStyle.Standard;
            button_pan.FlatStyle = FlatStyle.Standard;
            button_zoom.FlatStyle = FlatStyle.Standard;


            // Pointer and zoom-out both use PointSelection and differ only in ZoomFactor: 2 here,
            // 0.5 for zoom-out.
            waveformGraph_zoom.InteractionModeDefault = GraphDefaultInteractionMode.PointSelection;
            waveformGraph_zoom.ZoomFactor = 2;
        }

        private void button_pointer_zoom_out_Click(object sender, EventArgs e)
        {
            button_pointer_zoom_out.FlatStyle = FlatStyle.Flat;
            button_pointer.FlatStyle = FlatStyle.Standard;
            button_pan.FlatStyle = FlatStyle.Standard;
            button_zoom.FlatStyle = FlatStyle.Standard;


            waveformGraph_zoom.InteractionModeDefault = GraphDefaultInteractionMode.PointSelection;
            // A factor of 0.5 halves the zoom, i.e. zooms out by two.
            waveformGraph_zoom.ZoomFactor = 0.5f;
        }

        //================================================
        // When the user clicks the small/large switch...
        //================================================
        private void switch_samplingDiv_StateChanged(object sender, ActionEventArgs e)
        {
            uint sd;
            // Switch on sets a divider of 1 and switch off sets 2. The value goes straight to the
            // device stream with no other checks.
            if (switch_samplingDiv.Value)
                sd = 1;
            else
                sd = 2;

            USBDevice.AnalogStream.SamplingDiv = sd;
        }

        #region Event Handlers
        public void DigitalDirectionChanged(int lineIndex, bool changedToOutput)
        {
            // Warns only when all four conditions hold: triggering is on, the source is external,
            // the trigger channel is this line, and the line became an output. The setting itself
            // is not changed.
            if (USBDevice.AnalogStream.TriggerMode != StreamTriggerMode.Off &&
                USBDevice.AnalogStream.TriggerSource == StreamTriggerSource.External &&
                USBDevice.AnalogStream.TriggerChannel == lineIndex &&
                changedToOutput)
                MessageBox.Show("Warning: Changing trigger channel to output will cause applied voltage to be ignored.");
        }
        #endregion
    }
}
