using System;

namespace IOBoard_Feature_Oscilloscope
{
    partial class Oscilloscope
    {
        internal void comboBox_horizontalMode_SelectedIndexChanged(object sender, System.EventArgs e) {
            System.Windows.Forms.ComboBox cBox = (System.Windows.Forms.ComboBox)sender;
            scatterGraph.ClearData();
            ch1Plot.ClearData();
            ch2Plot.ClearData();
            mathPlot.ClearData();
            waveformPlot_zoom_ch1.ClearData();
            waveformPlot_zoom_ch2.ClearData();
            switch(cBox.SelectedIndex) {
                case 0:  // YT
                    waveformGraph.Visible = true;
                    scatterGraph.Visible = false;
                    refreshZeroIndicators(yAxisCh1);
                    refreshZeroIndicators(yAxisCh2);
                    refreshZeroIndicators(yAxisMath);
                    switch_enableCh1.Value = ch1EnabledBeforeXY;
                    switch_enableCh1_StateChanged(null, null);
                    switch_enableCh2.Value = ch2EnabledBeforeXY;
                    switch_enableCh2_StateChanged(null, null);
                    switch_enableMath.Value = mathEnabledBeforeXY;
                    switch_enableMath_StateChanged(null,null);
                    toolWindow_channel1.TitleBarText = "Channel 1";
                    toolWindow_channel2.TitleBarText = "Channel 2";
                    checkTool_zoom.Enabled = true;
                    panel_cursors_YT.Visible = true;
                    panel_cursors_XY.Visible = false;
                    legend_mode_YT.Visible = true;
                    legend_mode_XY_YX.Visible = false;
                    switch_enableCh1.Enabled = true;
                    switch_enableCh2.Enabled = true;
                    if( checkMenuItem_ch2ModeInterpolated.Checked || device.USBDriver.SupportsFeature("ScopeSimultaneousSampling"))
                        switch_enableMath.Enabled = true;
                    else {
                        switch_enableMath.Value = false;
                        switch_enableMath.Enabled = false;
                    }
                    break;
                case 1:  // XY
      
                case 2:  // YX
                    ch1EnabledBeforeXY = switch_enableCh1.Value;
                    ch2EnabledBeforeXY = switch_enableCh2.Value;
                    mathEnabledBeforeXY = switch_enableMath.Value;
                    waveformGraph.Visible = false;
                    scatterGraph.Visible = true;
                    pictureBox_ch1Up.Visible = false; //display offset ability doesn't make sense here
                    pictureBox_ch1Dn.Visible = false;
                    pictureBox_ch2Up.Visible = false; 
                    pictureBox_ch2Dn.Visible = false;
                    pictureBox_mathUp.Visible = false;
                    pictureBox_mathDn.Visible = false;
                    toolWindow_channel1.TitleBarText = "Channel X";
                    toolWindow_channel2.TitleBarText = "Channel Y";
                    switch_enableCh1.Value = true;
                    switch_enableCh2.Value = true;
                    switch_enableMath.Value = false;
                    panel_cursors_XY.Visible = true;
                    panel_cursors_YT.Visible = false;
                    legend_mode_YT.Visible = false;
                    legend_mode_XY_YX.Visible = true;
                    checkTool_zoom.Enabled = false;
                    checkTool_zoom.Checked = false;
                    switch_enableCh1.Enabled = false;
                    switch_enableCh2.Enabled = false;
                    switch_enableMath.Enabled = false;
                    break;
            }
        }

        private void waveformGraph_BeforeMoveCursor(object sender, NationalInstruments.UI.BeforeMoveXYCursorEventArgs e) {
            if(e.Cursor.Equals(triggerCursor)) {
                previousTriggerLevel = triggerCursor.YPosition;
            }
        }

        private void waveformGraph_AfterMoveCursor(object sender, NationalInstruments.UI.AfterMoveXYCursorEventArgs e) {
            string time = timeToString(e.Cursor.XPosition);
            string voltage = voltageToString(e.Cursor.YPosition);
            double deltaTime, deltaVoltage;
            string timeDiff, freqDiff, voltageDiff;

            if(e.Cursor.Equals(triggerCursor) && triggerCursor.YPosition != USBDevice.AnalogStream.TriggerLevel) {
                try {
                    USBDevice.AnalogStream.TriggerLevel = triggerCursor.YPosition;
                }
                catch(ArgumentOutOfRangeException) {
                    triggerCursor.YPosition = USBDevice.AnalogStream.TriggerLevel;
                }
                label_triggerVoltage.Text = "Trigger Voltage: "+ voltageToString(triggerCursor.YPosition);
                triggerCursor.LineStyle = NationalInstruments.UI.LineStyle.Dash;
                triggerCursor.LabelVisible = true;
                timer_triggerLine.Enabled = false;
                timer_triggerLine.Enabled = true;
            }
            else if(e.Cursor.Equals(userCursorCh1_1) || e.Cursor.Equals(userCursorCh1_2) || e.Cursor.Equals(userCursorCh2_1) || e.Cursor.Equals(userCursorCh2_2)) {
                if(waveformGraph.Focused) {
                    if(e.Cursor.Equals(userCursorCh1_1)) {
                        userCursorZoom_ch1_1.XPosition = userCursorCh1_1.XPosition;
                        userCursorZoom_ch1_1.YPosition = userCursorCh1_1.YPosition;
                    }
                    else if(e.Cursor.Equals(userCursorCh1_2)) {
                        userCursorZoom_ch1_2.XPosition = userCursorCh1_2.XPosition;
                        userCursorZoom_ch1_2.YPosition = userCursorCh1_2.YPosition;
                    }
                    else if(e.Cursor.Equals(userCursorCh2_1)) {
                        userCursorZoom_ch2_1.XPosition = userCursorCh2_1.XPosition;
                        userCursorZoom_ch2_1.YPosition = userCursorCh2_1.YPosition;
                    }
                    else if(e.Cursor.Equals(userCursorCh2_2)) {
                        userCursorZoom_ch2_2.XPosition = userCursorCh2_2.XPosition;
                        userCursorZoom_ch2_2.YPosition = userCursorCh2_2.YPosition;
                    }
                }
                
                if(e.Cursor.Equals(userCursorCh1_1))
                    label_ch1cursor1.Text = time + "\n"+ voltage;
                else if(e.Cursor.Equals(userCursorCh1_2))
                    label_ch1cursor2.Text = time + "\n" + voltage;
                else if(e.Cursor.Equals(userCursorCh2_1))
                    label_ch2cursor1.Text = time + "\n" + voltage;
                else if(e.Cursor.Equals(userCursorCh2_2))
                    label_ch2cursor2.Text = time + "\n" + voltage;

                if(e.Cursor.Equals(userCursorCh1_1) || e.Cursor.Equals(userCursorCh1_2)) {
                    deltaTime = Math.Abs(userCursorCh1_1.XPosition - userCursorCh1_2.XPosition);
                    deltaVoltage = Math.Abs(userCursorCh1_1.YPosition - userCursorCh1_2.YPosition);
                }
                else {
                    deltaTime = Math.Abs(userCursorCh2_1.XPosition - userCursorCh2_2.XPosition);
                    deltaVoltage = Math.Abs(userCursorCh2_1.YPosition - userCursorCh2_2.YPosition);
                }
                timeDiff = timeToString(deltaTime);
                freqDiff = freqToString(1 / deltaTime, "Hz");
                voltageDiff = voltageToString(deltaVoltage);

                if(e.Cursor.Equals(userCursorCh1_1) || e.Cursor.Equals(userCursorCh1_2))
                    label_ch1cursorDelta.Text = timeDiff + "\n(" + freqDiff + ")\n" + voltageDiff;
                else
                    label_ch2cursorDelta.Text = timeDiff + "\n(" + freqDiff + ")\n" + voltageDiff;
            }
        }

        private static string voltageToString(double voltage) {
            string[] volts = voltageToString2(voltage);
            return volts[0] + " " + volts[1];
        }
        private static string timeToString(double time) {
            string[] times = timeToString2(time);
            return times[0] + " " + times[1];
        }
        private static string freqToString(double freq, string units) {
            string[] freqs = freqToString2(freq, units);
            return freqs[0] + " " + freqs[1];
        }
        private static string[] voltageToString2(double voltage) {
            string[] volts = new string[2];

            if(Math.Abs(voltage) < 1) {
                volts[0] = (voltage * 1000).ToString("F2");
                volts[1] = "mV";
            }
            else {
                volts[0] = (voltage).ToString("F2");
                volts[1] = "V";
            }

            return volts;
        }
        private static string[] timeToString2(double time) {
            double absTime = Math.Abs(time);
            string[] times = new string[2];

            if(absTime > 1) {
                times[0] = (time).ToString("F2");
                times[1] = "s";
            }
            else if(absTime > .001) {
                times[0] = (time * 1000).ToString("F2");
                times[1] = "ms";
            }
            else if(absTime > .000001) {
                times[0] = (time * 1000000).ToString("F2");
                times[1] = "μs";
            }
            else if(absTime > .000000001) {
                times[0] = (time * 1000000000).ToString("F2");
                times[1] = "ns";
            }
            else {
                times[0] = (time * 1000000000000).ToString("F2");
                times[1] = "ps";
            }
            return times;
        }
        private static string[] freqToString2(double freq, string units) {
            double absFreq = Math.Abs(freq);
            string[] freqs = new string[2];

            if(absFreq < 1000) {
                freqs[0] = freq.ToString("F2");
                freqs[1] = units;
            }
            else if(absFreq < 1000000) {
                freqs[0] = (freq / 1000).ToString("F2");
                freqs[1] = "k"+units;
            }
            else if(absFreq < 1000000000) {
                freqs[0] = (freq / 1000000).ToString("F2");
                freqs[1] = "M"+units;
            }
            else {
                freqs[0] = (freq / 1000000000).ToString("F2");
                freqs[1] = "G"+units;
            }
            return freqs;
        }

        private void waveformGraph_XAxisRangeChanged(object sender, NationalInstruments.UI.XAxisEventArgs e) {
            if(e.XAxis.Equals(xAxis_plots)) {
                xAxis_plots.MajorDivisions.Interval = Math.Abs(xAxis_plots.Range.Maximum - xAxis_plots.Range.Minimum) / horizontalDivisions;
                xAxis_plots.MajorDivisions.Base = xAxis_plots.Range.Minimum;

                xAxis_plots.CustomDivisions[0].Value = xAxis_plots.Range.Minimum + (xAxis_plots.Range.Maximum - xAxis_plots.Range.Minimum) / 2;
                xAxis_zoom_primary.CustomDivisions[0].Value = xAxis_plots.CustomDivisions[0].Value;
                triggerCursor.XPosition = xAxis_plots.Range.Minimum;

                global::PlugIn.AnalogStreamTimeRange range = new global::PlugIn.AnalogStreamTimeRange();
                range.Maximum = xAxis_plots.Range.Maximum;
                range.Minimum = xAxis_plots.Range.Minimum;
                USBDevice.AnalogStream.TimeRange = range;
                if(userCursorCh1_1.XPosition > range.Maximum)
                    userCursorCh1_1.XPosition = range.Maximum;
                if(userCursorCh1_1.XPosition < range.Minimum)
                    userCursorCh1_1.XPosition = range.Minimum;
                if(userCursorCh1_2.XPosition > range.Maximum)
                    userCursorCh1_2.XPosition = range.Maximum;
                if(userCursorCh1_2.XPosition < range.Minimum)
                    userCursorCh1_2.XPosition = range.Minimum;
                if(userCursorCh2_1.XPosition > range.Maximum)
                    userCursorCh2_1.XPosition = range.Maximum;
                if(userCursorCh2_1.XPosition < range.Minimum)
                    userCursorCh2_1.XPosition = range.Minimum;
                if(userCursorCh2_2.XPosition > range.Maximum)
                    userCursorCh2_2.XPosition = range.Maximum;
                if(userCursorCh2_2.XPosition < range.Minimum)
                    userCursorCh2_2.XPosition = range.Minimum;
                userCursorZoom_ch1_1.XPosition = userCursorCh1_1.XPosition;
                userCursorZoom_ch1_2.XPosition = userCursorCh1_2.XPosition;
                userCursorZoom_ch2_1.XPosition = userCursorCh2_1.XPosition;
                userCursorZoom_ch2_2.XPosition = userCursorCh2_2.XPosition;

                waveformGraph_zoom.ResetZoomPan();
                xAxis_zoom_primary.Range = xAxis_plots.Range;
                yAxis_zoom_grid.Range = yAxis_grid.Range;

                double offset = 0;
                if(USBDevice.AnalogStream.SupportsPretriggering) {
                    offset = Math.Abs(xAxis_plots.Range.Maximum + xAxis_plots.Range.Minimum) / 2;
                    if(Math.Abs(xAxis_plots.Range.Maximum) > Math.Abs(xAxis_plots.Range.Minimum))
                        offset *= -1;
                }
                else {
                    offset = xAxis_plots.Range.Minimum * -1;
                }

                label_horizontalOffset.Text = "Horizontal Pos: " + timeToString(offset);
            }
        }

        private void waveformGraph_YAxisRangeChanged(object sender, NationalInstruments.UI.YAxisEventArgs e) {
            updateYAxis(e.YAxis);
        }

        private void updateYAxis(NationalInstruments.UI.YAxis axis) {
            if(axis.Equals(yAxis_grid)) {
                yAxis_grid.MajorDivisions.Interval = (yAxis_grid.Range.Maximum - yAxis_grid.Range.Minimum) / verticalDivisions;
                yAxis_grid.MajorDivisions.Base = yAxis_grid.Range.Minimum;
                yAxis_grid.CustomDivisions[3].Value = (yAxis_grid.Range.Maximum + yAxis_grid.Range.Minimum) / 2;
                yAxis_zoom_grid.MajorDivisions.Interval = yAxis_grid.MajorDivisions.Interval;
                yAxis_zoom_grid.MajorDivisions.Base = yAxis_grid.MajorDivisions.Base;
                yAxis_zoom_grid.CustomDivisions[0].Value = yAxis_grid.CustomDivisions[3].Value;
            }
            else {
                refreshZeroIndicators(axis);
                global::PlugIn.AnalogStreamRange range = new global::PlugIn.AnalogStreamRange();

                if(axis.Equals(yAxisCh1)) {
                    range.Maximum = yAxisCh1.Range.Maximum;
                    range.Minimum = yAxisCh1.Range.Minimum;
                    USBDevice.AnalogStream.Channels[0].DisplayVerticalRange = range;
                    updateInputResistance(0);
                    double pos = 0 - (range.Maximum - (range.Maximum - range.Minimum) / 2);
                    double divDisplay = pos / ((range.Maximum - range.Minimum) / verticalDivisions);
                    label_ch1pos.Text = "Channel 1: " + voltageToString(pos) + " (" + divDisplay.ToString("F1") + " div)";
                    if(userCursorCh1_1.YPosition > range.Maximum)
                        userCursorCh1_1.YPosition = range.Maximum;
                    if(userCursorCh1_1.YPosition < range.Minimum)
                        userCursorCh1_1.YPosition = range.Minimum;
                    if(userCursorCh1_2.YPosition > range.Maximum)
                        userCursorCh1_2.YPosition = range.Maximum;
                    if(userCursorCh1_2.YPosition < range.Minimum)
                        userCursorCh1_2.YPosition = range.Minimum;
                    userCursorZoom_ch1_1.YPosition = userCursorCh1_1.YPosition;
                    userCursorZoom_ch1_2.YPosition = userCursorCh1_2.YPosition;

                    NationalInstruments.UI.Range bounds = new NationalInstruments.UI.Range(yAxisCh1.Range.Minimum * ((double)horizontalDivisions / (double)verticalDivisions), yAxisCh1.Range.Maximum * ((double)horizontalDivisions / (double)verticalDivisions));
                    xAxisXY.Range = bounds;

                    double yAxisCh1ChannelYAxisRatio = Math.Abs(yAxisCh1.Range.Maximum - yAxisCh1.Range.Minimum) / Math.Abs(yAxis_grid.Range.Maximum - yAxis_grid.Range.Minimum);
                    double yAxis_zoomMin = yAxisCh1.Range.Minimum + yAxis_zoom_grid.Range.Minimum * yAxisCh1ChannelYAxisRatio;
                    double yAxis_zoomMax = yAxisCh1.Range.Minimum + yAxis_zoom_grid.Range.Maximum * yAxisCh1ChannelYAxisRatio;
                    yAxis_zoom_ch1.Range = new NationalInstruments.UI.Range(yAxis_zoomMin, yAxis_zoomMax);
                }
                else if(axis.Equals(yAxisCh2)) {
                    range.Maximum = yAxisCh2.Range.Maximum;
                    range.Minimum = yAxisCh2.Range.Minimum;
                    USBDevice.AnalogStream.Channels[1].DisplayVerticalRange = range;
                    updateInputResistance(1);
                    double pos = 0 - (range.Maximum - (range.Maximum - range.Minimum) / 2);
                    double divDisplay = pos / ((range.Maximum - range.Minimum) / verticalDivisions);
                    label_ch2pos.Text = "Channel 2: " + voltageToString(pos) + " (" + divDisplay.ToString("F1") + " div)";
                    if(userCursorCh2_1.YPosition > range.Maximum)
                        userCursorCh2_1.YPosition = range.Maximum;
                    if(userCursorCh2_1.YPosition < range.Minimum)
                        userCursorCh2_1.YPosition = range.Minimum;
                    if(userCursorCh2_2.YPosition > range.Maximum)
                        userCursorCh2_2.YPosition = range.Maximum;
                    if(userCursorCh2_2.YPosition < range.Minimum)
                        userCursorCh2_2.YPosition = range.Minimum;
                    userCursorZoom_ch2_1.YPosition = userCursorCh2_1.YPosition;
                    userCursorZoom_ch2_2.YPosition = userCursorCh2_2.YPosition;

                    yAxisXY.Range = yAxisCh2.Range;

                    double yAxisCh2ChannelYAxisRatio = Math.Abs(yAxisCh2.Range.Maximum - yAxisCh2.Range.Minimum) / Math.Abs(yAxis_grid.Range.Maximum - yAxis_grid.Range.Minimum);
                    double yAxis_zoomMin = yAxisCh2.Range.Minimum + yAxis_zoom_grid.Range.Minimum * yAxisCh2ChannelYAxisRatio;
                    double yAxis_zoomMax = yAxisCh2.Range.Minimum + yAxis_zoom_grid.Range.Maximum * yAxisCh2ChannelYAxisRatio;
                    yAxis_zoom_ch2.Range = new NationalInstruments.UI.Range(yAxis_zoomMin, yAxis_zoomMax);
                }
                else if(axis.Equals(yAxisMath)) {
                    double yAxisMathChannelYAxisRatio = Math.Abs(yAxisMath.Range.Maximum - yAxisMath.Range.Minimum) / Math.Abs(yAxis_grid.Range.Maximum - yAxis_grid.Range.Minimum);
                    double yAxis_zoomMin = yAxisMath.Range.Minimum + yAxis_zoom_grid.Range.Minimum * yAxisMathChannelYAxisRatio;
                    double yAxis_zoomMax = yAxisMath.Range.Minimum + yAxis_zoom_grid.Range.Maximum * yAxisMathChannelYAxisRatio;
                    yAxis_zoom_math.Range = new NationalInstruments.UI.Range(yAxis_zoomMin, yAxis_zoomMax);
                }
            }
        }

        private void scatterGraph_XAxisRangeChanged(object sender, NationalInstruments.UI.XAxisEventArgs e) {
            if(userCursorXY_1.XPosition > xAxisXY.Range.Maximum)
                userCursorXY_1.XPosition = xAxisXY.Range.Maximum;
            if(userCursorXY_1.XPosition < xAxisXY.Range.Minimum)
                userCursorXY_1.XPosition = xAxisXY.Range.Minimum;
            if(userCursorXY_2.XPosition > xAxisXY.Range.Maximum)
                userCursorXY_2.XPosition = xAxisXY.Range.Maximum;
            if(userCursorXY_2.XPosition < xAxisXY.Range.Minimum)
                userCursorXY_2.XPosition = xAxisXY.Range.Minimum;
        }

        private void scatterGraph_YAxisRangeChanged(object sender, NationalInstruments.UI.YAxisEventArgs e) {
            if(userCursorXY_1.YPosition > yAxisXY.Range.Maximum)
                userCursorXY_1.YPosition = yAxisXY.Range.Maximum;
            if(userCursorXY_1.YPosition < yAxisXY.Range.Minimum)
                userCursorXY_1.YPosition = yAxisXY.Range.Minimum;
            if(userCursorXY_2.YPosition > yAxisXY.Range.Maximum)
                userCursorXY_2.YPosition = yAxisXY.Range.Maximum;
            if(userCursorXY_2.YPosition < yAxisXY.Range.Minimum)
                userCursorXY_2.YPosition = yAxisXY.Range.Minimum;
        }

        private void timer_buttonHold_Tick(object sender, EventArgs e) {
            if(timerButton.Equals(button_ch1Up))
                button_ch1Up_Click(null, null);
            if(timerButton.Equals(button_ch1Dn))
                button_ch1Dn_Click(null, null);
            if(timerButton.Equals(button_ch2Up))
                button_ch2Up_Click(null, null);
            if(timerButton.Equals(button_ch2Dn))
                button_ch2Dn_Click(null, null);
            if(timerButton.Equals(button_chMathUp))
                button_chMathUp_Click(null, null);
            if(timerButton.Equals(button_chMathDn))
                button_chMathDn_Click(null, null);
            if(timerButton.Equals(button_triggerUp))
                button_triggerUp_Click(null, null);
            if(timerButton.Equals(button_triggerDn))
                button_triggerDn_Click(null, null);
            if(timerButton.Equals(button_horizontalLeft))
                button_horizontalLeft_Click(null, null);
            if(timerButton.Equals(button_horizontalRight))
                button_horizontalRight_Click(null, null);
            if(timerButton.Equals(button_horizontalLeft_fast))
                button_horizontalLeft_fast_Click(null, null);
            if(timerButton.Equals(button_horizontalRight_fast))
                button_horizontalRight_fast_Click(null, null);

            timer_buttonHold.Interval = 100;
        }
    }
}
