/*
 * Event handlers that turn clicks, menu choices and switch changes into changes on the waveform
 * graph, its cursors, markers and labels, and the analog stream's settings. Cursor moves feed the
 * shared string helpers, which scale a voltage, time or frequency to a readable prefix. The stop
 * frequency is held at or below the Nyquist frequency taken from the stream's data rate period,
 * both when the data mode changes and when the stream reports a new sample rate. Stream events are
 * moved onto the UI thread before they touch controls. Several menus work as radio groups: click
 * handlers uncheck the siblings and CheckedChanged handlers apply the choice.
 */
using System;
using System.Windows.Forms;
using PlugIn;

using Xceed.SmartUI;

using NationalInstruments;
using NationalInstruments.UI;
using NationalInstruments.UI.WindowsForms;
using NationalInstruments.Analysis.Dsp;
using NationalInstruments.Analysis.Monitoring;
using Xceed.SmartUI.Controls.MenuBar;
//This node holds all the code for the handling of button clicks.
namespace IOBoard_Feature_SpectrumAnalyzer
{
	public partial class SpectrumAnalyzer : System.Windows.Forms.UserControl, FeatureControl
	{
		#region Cursor Controls
		/// <summary>
		/// Shows or hides the user cursors that have no vertical crosshair, which are the
		/// horizontal-line cursors. Every cursor's Tag is compared with Equals, so each cursor on
		/// the graph is expected to carry a Tag.
		/// </summary>
		internal void checkBox_horizontalCursors_CheckedChanged(System.Object sender, System.EventArgs e)
		{
			if (checkBox_horizontalCursors.Checked) {
				for (int i = 0; i < waveformGraph.Cursors.Count; i++) {
					if (waveformGraph.Cursors[i].Tag.Equals("usercursor") && waveformGraph.Cursors[i].VerticalCrosshairMode == CursorCrosshairMode.None) {
						waveformGraph.Cursors[i].Visible = true;
					}
				}
			} else {
				for (int i = 0; i < waveformGraph.Cursors.Count; i++) {
					if (waveformGraph.Cursors[i].Tag.Equals("usercursor") && waveformGraph.Cursors[i].VerticalCrosshairMode == CursorCrosshairMode.None) {
						waveformGraph.Cursors[i].Visible = false;
					}
				}
			}
		}
		
		/// <summary>
		/// The mirror of the horizontal handler: it acts on user cursors with no horizontal
		/// crosshair, the vertical-line cursors.
		/// </summary>
		internal void checkBox_verticalCursors_CheckedChanged(System.Object sender, System.EventArgs e)
		{
			if (checkBox_verticalCursors.Checked) {
				for (int i = 0; i < waveformGraph.Cursors.Count; i++) {
					if (waveformGraph.Cursors[i].Tag.Equals("usercursor") && waveformGraph.Cursors[i].HorizontalCrosshairMode == CursorCrosshairMode.None) {
						waveformGraph.Cursors[i].Visible = true;
					}
				}
			} else {
				for (int i = 0; i < waveformGraph.Cursors.Count; i++) {
					if (waveformGraph.Cursors[i].Tag.Equals("usercursor") && waveformGraph.Cursors[i].HorizontalCrosshairMode == CursorCrosshairMode.None) {
						waveformGraph.Cursors[i].Visible = false;
					}
				}
			}
		}
		#endregion //Cursor Controls
		
		#region TimeDomainHold Button event
		/// <summary>
		/// showTimeDomain stays true only while the button is held down, and the caption shows the
		/// hold state.
		/// </summary>
		internal void button_timeDomainView_MouseDown(System.Object sender, MouseEventArgs e)
		{
			showTimeDomain = true;
            button_timeDomainView.Text = "[HOLD]";
		}
		
		/// <summary>
		/// Releasing the button ends the hold and restores the caption.
		/// </summary>
		internal void button_timeDomainView_MouseUp(System.Object sender, MouseEventArgs e)
		{
			showTimeDomain = false;
            button_timeDomainView.Text = "Time Domain View";
		}
		
		/// <summary>
		/// Leaving the button also ends the hold, so dragging the pointer off the button and
		/// releasing it elsewhere cannot leave showTimeDomain stuck true.
		/// </summary>
		internal void button_timeDomainView_MouseLeave(System.Object sender, EventArgs e)
		{
			showTimeDomain = false;
            button_timeDomainView.Text = "Time Domain View";
		}
		#endregion //TimeDomainHold Button
		
		#region Keeping Start/Stop/Center freq controls from covering each other
		/// <summary>
		/// Pins the Stop panel to the right edge and centres the Center panel, each with a lower
		/// bound on its left edge.
		/// </summary>
		private void toolWindow_freqspan_SizeChanged(System.Object sender, System.EventArgs e)
		{
			// Right-aligns with a 10 pixel margin. With a client width of 600 and a Stop panel 140
			// wide, Left = 600 - 140 - 10 = 450. With a width of 400 it would be 250, so the clamp
			// below lifts it to 304.
			panelStop.Left = toolWindow_freqspan.ClientSize.Width - panelStop.Width - 10;
			if (panelStop.Left < 304) panelStop.Left = 304;
			// Centres using half of panelStop's width. At a width of 600 this gives 300 - 70 =
			// 230; at 400 it gives 130, which the clamp raises to 152.
			panelCenter.Left = (int)((toolWindow_freqspan.ClientSize.Width / 2.0) - (panelStop.Width / 2.0));
			if (panelCenter.Left < 152) panelCenter.Left = 152;
		}
		#endregion //Keeping controls from covering each other
		
		#region String Conversions
		/// <summary>
		/// Joins the number and unit from voltageToString2 with a space. The same pattern is used
		/// by timeToString and freqToString.
		/// </summary>
		private static string voltageToString(double voltage, string units)
		{
			string[] s = voltageToString2(voltage, units); 
            return s[0] + " " + s[1];
		}
		
		private static string timeToString(double time)
		{
			string[] s = timeToString2(time); 
            return s[0] + " " + s[1];
		}
		
		private static string freqToString(double freq, string units)
		{
			string[] s = freqToString2(freq, units); 
            return s[0] + " " + s[1];
		}
		
		/// <summary>
		/// Returns a two-element array, number text first and unit second, so callers can place or
		/// join the parts.
		/// </summary>
		private static string[] voltageToString2(double voltage, string units)
{
    string[] s = new string[2];

    // Magnitudes below 1 V are shown in millivolts. For example, 0.25 with "V" gives "250.00 mV"
    // and -0.5 gives "-500.00 mV"; decibels keep their unit.
    if ( Math.Abs(voltage) < 1 && units == "V" ) // if < 1 V, show it in mV
    {
    	s[0] = (voltage * 1000).ToString("F2");
        s[1] = "m" + units;
    }
    else
    {
    	s[0] = voltage.ToString("F2");
        s[1] = units;
    }
    return s;
}

/// <summary>
/// Chooses the unit from the magnitude, so negative times get the same prefix as positive ones, and
/// formats to two decimals.
/// </summary>
private static string[] timeToString2(double time)
{
    double abs = Math.Abs(time);
    string[] s = new string[2];

	// The comparisons are strict. Exactly 1 s falls to the ms branch as "1000.00 ms", and 0.0025 s
	// gives "2.50 ms".
	if (abs > 1)
    {
    	s[0] = time.ToString("F2");
        s[1] = "s";
    }
    else if (abs > 1e-3)
    {
    	s[0] = (time * 1e3).ToString("F2");
        s[1] = "ms";
    }
    else if (abs > 1e-6)
    {
    	s[0] = (time * 1e6).ToString("F2");
        s[1] = "μs";
    }
    else if (abs > 1e-9)
    {
    	s[0] = (time * 1e9).ToString("F2");
        s[1] = "ns";
    }
    else
    {
    	// Everything at or below 1 ns lands here, so a zero time shows as "0.00 ps".
    	s[0] = (time * 1e12).ToString("F2");
        s[1] = "ps";
    }
    return s;
}

/// <summary>
/// Adds a metric prefix to the caller's unit, whatever that unit is. For example, 1500 with "Hz"
/// gives "1.50 kHz".
/// </summary>
private static string[] freqToString2(double freq, string units)
{
    double abs = Math.Abs(freq);
    string[] s = new string[2];

    // The lower bounds are inclusive. Exactly 1000 gives "1.00 k" plus the unit, and 999.999 stays
    // unscaled.
    if (abs < 1e3)
    {
    	s[0] = freq.ToString("F2");
        s[1] = units;
    }
    else if (abs < 1e6)
    {
    	s[0] = (freq/1e3).ToString("F2");
        s[1] = "k" + units;
    }
    else if (abs < 1e9)
    {
    	s[0] = (freq /1e6).ToString("F2");
        s[1] = "M" + units;
    }
    else
    {
    	s[0] = (freq /1e9).ToString("F2");
        s[1] = "G" + units;
    }
    return s;
}
#endregion // String Conversions
		
		#region Label Updates
		/// <summary>
		/// Only the labels for the cursor that moved are refreshed. Y values use the vertical unit
		/// label, so "V" readings below 1 V show as mV and "dB" readings are left unscaled. X
		/// values take the x axis caption as their unit.
		/// </summary>
		private void waveformGraph_AfterMoveCursor(System.Object sender, NationalInstruments.UI.AfterMoveXYCursorEventArgs e)
		{
			// The delta is recomputed from both cursors on every move, so it stays correct
			// whichever cursor the user drags.
			if (e.Cursor.Equals(horizontalCursor1)) {
				label_Hcursor1.Text = "Cursor 1: " + voltageToString(horizontalCursor1.YPosition, label_verticalMaxUnit.Text);
				label_Hdelta.Text = "Delta: " + voltageToString(Math.Abs(horizontalCursor1.YPosition - horizontalCursor2.YPosition), label_verticalMaxUnit.Text);
			} else if (e.Cursor.Equals(horizontalCursor2)) {
				label_Hcursor2.Text = "Cursor 2: " + voltageToString(horizontalCursor2.YPosition, label_verticalMaxUnit.Text);
				label_Hdelta.Text = "Delta: " + voltageToString(Math.Abs(horizontalCursor1.YPosition - horizontalCursor2.YPosition), label_verticalMaxUnit.Text);
			} else if (e.Cursor.Equals(verticalCursor1)) {
				label_Vcursor1.Text = "Cursor 1: " + freqToString(verticalCursor1.XPosition, xAxis.Caption);
				label_Vdelta.Text = "Delta: " + freqToString(Math.Abs(verticalCursor1.XPosition - verticalCursor2.XPosition), xAxis.Caption);
			} else if (e.Cursor.Equals(verticalCursor2)) {
				label_Vcursor2.Text = "Cursor 2: " + freqToString(verticalCursor2.XPosition, xAxis.Caption);
				label_Vdelta.Text = "Delta: " + freqToString(Math.Abs(verticalCursor1.XPosition - verticalCursor2.XPosition), xAxis.Caption);
			} else if (e.Cursor.Equals(marker1) && checkBox_enableMarker1.Checked) {
				label_marker1X.Text = "X: " + freqToString(marker1.XPosition, xAxis.Caption);
				label_marker1Y.Text = "Y: " + voltageToString(marker1.YPosition, label_verticalMaxUnit.Text);
                if (checkBox_enableMarker2.Checked) {
                    label_markerDeltaX.Text = "X: " + freqToString(Math.Abs(marker1.XPosition - marker2.XPosition), xAxis.Caption);
                    label_markerDeltaY.Text = "Y: " + voltageToString(Math.Abs(marker1.YPosition - marker2.YPosition), label_verticalMaxUnit.Text);
                }
			} else if (e.Cursor.Equals(marker2) && checkBox_enableMarker2.Checked) {
				label_marker2X.Text = "X: " + freqToString(marker2.XPosition, xAxis.Caption);
				label_marker2Y.Text = "Y: " + voltageToString(marker2.YPosition, label_verticalMaxUnit.Text);
                if (checkBox_enableMarker1.Checked) {
                    label_markerDeltaX.Text = "X: " + freqToString(Math.Abs(marker1.XPosition - marker2.XPosition), xAxis.Caption);
                    label_markerDeltaY.Text = "Y: " + voltageToString(Math.Abs(marker1.YPosition - marker2.YPosition), label_verticalMaxUnit.Text);
                }
			}
		}
		#endregion // Label Updates
		
		#region Checkbox Event Handlers
		/// <summary>
		/// Resets the stop frequency to the Nyquist frequency, rounded down to a whole number in
		/// the chosen unit.
		/// </summary>
		private void checkMenuItem_dataModeItem_CheckedChanged(System.Object sender, System.EventArgs e)
		{
			// The rate is the inverse of the period, and Nyquist is half of it. A period of 1e-5 s
			// gives 100000 per second and a Nyquist of 50000, so the control becomes 50 in kHz.
			double nyquist = (1 / USBDevice.AnalogStream.DataRatePeriod) / 2;
			if (nyquist >= 1000) {
				comboBox_stopFreqUnits.SelectedIndex = 1;  // kHz
				// Flooring keeps the shown value at or below Nyquist. A Nyquist of 22050 becomes
				// 22 kHz.
				numericUpDown_stopFreq.Value = (decimal)(System.Math.Floor(nyquist / 1000));
			} else {
				comboBox_stopFreqUnits.SelectedIndex = 0;  // Hz
				numericUpDown_stopFreq.Value = (decimal)(System.Math.Floor(nyquist));
			}
		}

		/// <summary>
		/// Selects stream collection and keeps this item and the buffered item mutually exclusive.
		/// </summary>
		private void checkMenuItem_stream_Click(object sender, SmartItemClickEventArgs e)
		{
			USBDevice.AnalogStream.CollectionMode = global::PlugIn.StreamCollectMode.Stream;
			checkMenuItem_stream.Checked = true;
			checkMenuItem_highspeed.Checked = false;
		}

		private void checkMenuItem_highspeed_Click(object sender, SmartItemClickEventArgs e)
		{
			USBDevice.AnalogStream.CollectionMode = global::PlugIn.StreamCollectMode.Buffered;
			checkMenuItem_stream.Checked = false;
			checkMenuItem_highspeed.Checked = true;
		}

		/// <summary>
		/// One handler serves every averaging item. The averaging count comes from the clicked
		/// item's Tag.
		/// </summary>
		private void checkMenuItem_avg_Click(object sender, SmartItemClickEventArgs e)
		{
			// The Tag text must parse as a 16-bit unsigned number, or Convert throws before
			// anything changes. The value is then widened to the stream's 32-bit Averaging.
			string s = ((SmartItem)(CheckMenuItem)sender).Tag.ToString();
			USBDevice.AnalogStream.Averaging = System.Convert.ToUInt32(System.Convert.ToUInt16(s));
			// A count of "1" means no averaging, so the indicator is hidden. The comparison is on
			// the text, so a Tag such as "01" would still show it.
			if (s.Equals("1")) {
				label_averaging_on.Visible = false;
			} else {
				label_averaging_on.Visible = true;
			}
			// Every entry in the averaging popup is cast to CheckMenuItem, so that popup may hold
			// nothing else. Clearing all the entries and then checking the sender leaves exactly
			// one checked.
			foreach (CheckMenuItem checkMenu in popupMenuItem_averaging.Items) checkMenu.Checked = false;
			((CheckMenuItem)sender).Checked = true;
		}

		/// <summary>
		/// Radio behaviour for the vertical units menu. The CheckedChanged handler below does the
		/// actual unit switch.
		/// </summary>
		private void checkMenuItem_verticalUnits_Click(object sender, SmartItemClickEventArgs e)
		{
			foreach (CheckMenuItem checkMenu in popupMenuItem_verticalUnits.Items) {
				if (checkMenu.Equals(sender)) {
					checkMenu.Checked = true;
				} else {
					checkMenu.Checked = false;
				}
			}
		}
		
		/// <summary>
		/// Fires for items that are being unchecked too. Only the newly checked item applies its
		/// unit.
		/// </summary>
		private void checkMenuItem_verticalUnits_CheckedChanged(System.Object sender, System.EventArgs e)
		{
			CheckMenuItem checkMenuItem = ((CheckMenuItem)sender);
			if (checkMenuItem.Checked) {
				string newUnit = checkMenuItem.Text;
				yAxis.Caption = newUnit;
				
				// Item texts must be at least two characters long, or Substring throws. Any text
				// starting with "dB" switches the labels to dB, and all other texts are treated as
				// volts.
				if (newUnit.Substring(0,2).Equals("dB")) {
					label_verticalMaxUnit.Text = "dB";
					label_verticalMinUnit.Text = "dB";
				} else {
					label_verticalMaxUnit.Text = "V";
					label_verticalMinUnit.Text = "V";
				}
				
				// Builds an engineering format with two significant digits and the unit quoted as
				// a literal, for example S2'dB' after choosing a dB unit.
				FormatString fs = new FormatString(FormatStringMode.Engineering, ("S2'" + label_verticalMaxUnit.Text + "'"));
				
				for (int i = 0; i < waveformGraph.Cursors.Count; i++) {
					// Only user cursors are touched. A cursor whose Y label format is "_" keeps
					// that format.
					if (waveformGraph.Cursors[i].Tag.Equals("usercursor") && !waveformGraph.Cursors[i].LabelYFormat.Format.Equals("_"))
						waveformGraph.Cursors[i].LabelYFormat = fs;
				}
			}
		}
		
		/// <summary>
		/// Maps the checked item's text to a scaled window. Texts must match exactly, so "Blackman"
		/// does not catch the Blackman-Harris items. An unknown text leaves window as it was.
		/// </summary>
		private void checkMenuItem_windowing_CheckedChanged(System.Object sender, System.EventArgs e)
		{
			CheckMenuItem checkMenuItem = ((CheckMenuItem)sender);
			if (checkMenuItem.Checked) {
				if (((SmartItem)checkMenuItem).Text.Equals("Rectangular"))
				{
					window = ScaledWindow.CreateRectangularWindow();
				}
				else if (((SmartItem)checkMenuItem).Text.Equals("Hanning"))
				{
					window = ScaledWindow.CreateHanningWindow();
				}
				else if (((SmartItem)checkMenuItem).Text.Equals("Hamming"))
				{
					window = ScaledWindow.CreateHammingWindow();
				}
				else if (((SmartItem)checkMenuItem).Text.Equals("Blackman-Harris"))
				{
					window = ScaledWindow.CreateBlackmanHarrisWindow();
				}
				else if (((SmartItem)checkMenuItem).Text.Equals("Exact Blackman"))
				{
					window = ScaledWindow.CreateExactBlackmanWindow();
				}
				else if (((SmartItem)checkMenuItem).Text.Equals("Blackman"))
				{
					window = ScaledWindow.CreateBlackmanWindow();
				}
				else if (((SmartItem)checkMenuItem).Text.Equals("Flat Top"))
				{
					window = ScaledWindow.CreateFlatTopWindow();
				}
				else if (((SmartItem)checkMenuItem).Text.Equals("4-term Blackman-Harris"))
				{
					window = ScaledWindow.CreateBlackmanHarris4TermWindow();
				}
				else if (((SmartItem)checkMenuItem).Text.Equals("7-term Blackman-Harris"))
				{
					window = ScaledWindow.CreateBlackmanHarris7TermWindow();
				}
				else if (((SmartItem)checkMenuItem).Text.Equals("LowSidelobe"))
				{
					window = ScaledWindow.CreateLowSideLobeWindow();
				}
			}
		}
		
		private void checkMenuItem_windowing_Click(object sender, SmartItemClickEventArgs e)
		{
			foreach (CheckMenuItem checkMenu in popupMenuItem_windowing.Items) {
				if (checkMenu.Equals(sender)) {
					checkMenu.Checked = true;
				} else {
					checkMenu.Checked = false;
				}
			}
		}
		#endregion //Checkbox Event Handlers
		
		#region USBDevice Event Handlers
		/// <summary>
		/// led_overrange mirrors the overrange flag, and Refresh repaints it at once.
		/// </summary>
		private void AnalogStream_OverrangeChanged(bool over)
		{
			// The stream raises its events on its own threads; controls are set on the UI thread.
			if (InvokeRequired) { BeginInvoke(new delegate_OverrangeChanged(AnalogStream_OverrangeChanged), over); return; }
			led_overrange.Value = over;
			led_overrange.Refresh();
		}
		
		private void AnalogStream_SampleRateChanged()
		{
			if (InvokeRequired) { BeginInvoke(new delegate_SampleRateChanged(AnalogStream_SampleRateChanged)); return; }
			// Nyquist is computed in Hz, the same way as in the data mode handler.
			double nyquist = (1 / USBDevice.AnalogStream.DataRatePeriod) / 2;
			// Converts the control's value to Hz, with index 0 as Hz and index 1 as kHz, so 80 kHz
			// becomes 80 * 1000^1 = 80000.
			double stopFreqValue = (double)numericUpDown_stopFreq.Value * Math.Pow(1000, comboBox_stopFreqUnits.SelectedIndex);
			
			// Only a stop frequency above the new Nyquist is changed. A lower setting is kept, so
			// a rising sample rate never raises it. For example, 80000 against a Nyquist of 50000
			// is reset to 50 kHz.
			if (stopFreqValue <= nyquist) {
				return;
			} else if (nyquist >= 1000) {
				comboBox_stopFreqUnits.SelectedIndex = 1;   // kHz
				numericUpDown_stopFreq.Value = (decimal)(System.Math.Floor(nyquist / 1000));
			} else {
				comboBox_stopFreqUnits.SelectedIndex = 0;  // Hz
				numericUpDown_stopFreq.Value = (decimal)(System.Math.Floor(nyquist));
			}
		}
		
		/// <summary>
		/// Triggered clears the status, Working shows a green "Running", and any other status shows
		/// its enum name on the default background.
		/// </summary>
		private void AnalogStream_StreamStatusChanged(StreamStatus e)
		{
			if (InvokeRequired) { BeginInvoke(new delegate_StreamStatusChanged(AnalogStream_StreamStatusChanged), e); return; }
			if (e.Equals(StreamStatus.Triggered)) {
				label_status.Text = "";
				label_status.BackColor = System.Drawing.Color.FromName("Control");
			} else if (e.Equals(StreamStatus.Working)) {
				label_status.Text = "Running";
				label_status.BackColor = System.Drawing.Color.Lime;
			} else {
				label_status.Text = e.ToString();
				label_status.BackColor = System.Drawing.Color.FromName("Control");
			}
		}
		#endregion // USBDevice Event Handlers
		
		#region Marker setup & control
		/// <summary>
		/// Enabling turns on the marker's labels and peak buttons, and the delta readout follows
		/// only if marker 2 is also on. Disabling hides the marker and clears its readings.
		/// Enabling does not make the marker visible.
		/// </summary>
		private void checkBox_enableMarker1_CheckedChanged(System.Object sender, System.EventArgs e)
		{
			if (checkBox_enableMarker1.Checked) {
                label17.Enabled = true;
                label_marker1X.Enabled = true;
                label_marker1Y.Enabled = true;
                button_maxPeak1.Enabled = true;
                button_leftPeak1.Enabled = true;
                button_rightPeak1.Enabled = true;
                setDeltaEnabledState(checkBox_enableMarker2.Checked);
			} else {
				marker1.Visible = false;
                label17.Enabled = false;
                label_marker1X.Enabled = false;
                label_marker1Y.Enabled = false;
                button_maxPeak1.Enabled = false;
                button_leftPeak1.Enabled = false;
                button_rightPeak1.Enabled = false;
                setDeltaEnabledState(false);
                label_marker1X.Text = "X:";
                label_marker1Y.Text = "Y:";
			}
        }
		
		private void checkBox_enableMarker2_CheckedChanged(System.Object sender, System.EventArgs e)
		{
			if (checkBox_enableMarker2.Checked) {
                label18.Enabled = true;
                label_marker2X.Enabled = true;
                label_marker2Y.Enabled = true;
                button_maxPeak2.Enabled = true;
                button_leftPeak2.Enabled = true;
                button_rightPeak2.Enabled = true;
                setDeltaEnabledState(checkBox_enableMarker1.Checked);
			} else {
				marker2.Visible = false;
                label18.Enabled = false;
                label_marker2X.Enabled = false;
                label_marker2Y.Enabled = false;
                button_maxPeak2.Enabled = false;
                button_leftPeak2.Enabled = false;
                button_rightPeak2.Enabled = false;
                setDeltaEnabledState(false);
                label_marker2X.Text = "X:";
                label_marker2Y.Text = "Y:";
			}
		}

        /// <summary>
        /// Enables or disables the delta readout and clears its text when disabled, so no stale
        /// delta stays after a marker is turned off.
        /// </summary>
        private void setDeltaEnabledState(bool newState)
        {
            label1.Enabled = newState;
            label_markerDeltaX.Enabled = newState;
            label_markerDeltaY.Enabled = newState;
            if (!newState) {
                label_markerDeltaX.Text = "X:";
                label_markerDeltaY.Text = "Y:";
            }
        }
		#endregion //Marker Setup
		
		#region Channel Enable
		/// <summary>
		/// Channel 1's trace, input and overlays follow its switch, which is shown only where the
		/// driver can disable channel 1.
		/// </summary>
		internal void switch_enableCh1_StateChanged(object sender, ActionEventArgs e)
		{
			bool val = switch_enableCh1.Value;
			comboBox_inputCh1.Enabled = val;
			ch1Plot.Visible = val;
			ch1Plot_saved1.Visible = val && checkMenuItem_displayOverlay1.Checked;
			ch1Plot_saved2.Visible = val && checkMenuItem_displayOverlay2.Checked;
		}

		/// <summary>
		/// Channel 2's trace, input and overlays follow its switch, and the stream carries one
		/// channel while it is off. The sample period follows the channel count, so the time range
		/// is applied again to size the record at the new period, and the label shows its length.
		/// </summary>
		internal void switch_enableCh2_StateChanged(object sender, ActionEventArgs e)
		{
			bool val = switch_enableCh2.Value;
			comboBox_inputCh2.Enabled = val;
			ch2Plot.Visible = val;
			ch2Plot_saved1.Visible = val && checkMenuItem_displayOverlay1.Checked;
			ch2Plot_saved2.Visible = val && checkMenuItem_displayOverlay2.Checked;
			USBDevice.AnalogStream.ChannelCount = (uint)(val ? 2 : 1);
			USBDevice.AnalogStream.TimeRange = USBDevice.AnalogStream.TimeRange;
			label_updateTime.Text = "time to update: " + timeToString(USBDevice.AnalogStream.TimeRange.Maximum - USBDevice.AnalogStream.TimeRange.Minimum);
		}
		#endregion //Channel Enable
		
		#region Overlay Controls
		/// <summary>
		/// An overlay is shown only when both its menu item and its channel switch are on, the same
		/// rule the channel switches apply.
		/// </summary>
		private void checkMenuItem_displayOverlay1_CheckedChanged(System.Object sender, System.EventArgs e)
		{
			if (switch_enableCh1.Value) {
				ch1Plot_saved1.Visible = checkMenuItem_displayOverlay1.Checked;
			}
			if (switch_enableCh2.Value) {
				ch2Plot_saved1.Visible = checkMenuItem_displayOverlay1.Checked;
			}
		}
		
		private void checkMenuItem_displayOverlay2_CheckedChanged(System.Object sender, System.EventArgs e)
		{
			if (switch_enableCh1.Value) {
				ch1Plot_saved2.Visible = checkMenuItem_displayOverlay2.Checked;
			}
			if (switch_enableCh2.Value) {
				ch2Plot_saved2.Visible = checkMenuItem_displayOverlay2.Checked;
			}
		}
		
		/// <summary>
		/// Copies both channels' current spectra into the first overlay, whether or not each
		/// channel is enabled. The x values start at 0 and step by df, the same spacing the marker
		/// code uses to turn bins into x positions.
		/// </summary>
		private void menuItem_saveOverlay1_Click(object sender, SmartItemClickEventArgs e)
		{
			ch1Plot_saved1.PlotY(ch1Plot.GetYData(), 0, df);
			ch2Plot_saved1.PlotY(ch2Plot.GetYData(), 0, df);
		}
		
		private void menuItem_saveOverlay2_Click(object sender, SmartItemClickEventArgs e)
		{
			ch1Plot_saved2.PlotY(ch1Plot.GetYData(), 0, df);
			ch2Plot_saved2.PlotY(ch2Plot.GetYData(), 0, df);
		}
		#endregion //Overlay Controls
		
		#region MarkerThresholdControls
		private void checkMenuItem_peakThreshold_display_CheckedChanged(System.Object sender, System.EventArgs e)
		{
			if (!checkMenuItem_peakThreshold_display.Checked) {
				markerThreshold1.Visible = false;
				markerThreshold2.Visible = false;
			} else {
				markerThreshold1.Visible = true;
				markerThreshold2.Visible = true;
			}
		}
		
		/// <summary>
		/// The six threshold items form a radio group, with the mean setting sigmaThreshold to 0
		/// and the others to 1 through 5. Unchecking the siblings fires their handlers, which do
		/// nothing because they are now unchecked.
		/// </summary>
		private void checkMenuItem_peakThreshold_mean_CheckedChanged(System.Object sender, System.EventArgs e)
		{
			if (checkMenuItem_peakThreshold_mean.Checked) {
				sigmaThreshold = 0;
				checkMenuItem_peakThreshold_sigma.Checked = false;
				checkMenuItem_peakThreshold_2sigma.Checked = false;
				checkMenuItem_peakThreshold_3sigma.Checked = false;
				checkMenuItem_peakThreshold_4sigma.Checked = false;
				checkMenuItem_peakThreshold_5sigma.Checked = false;
			}
		}
		
		private void checkMenuItem_peakThreshold_sigma_CheckedChanged(System.Object sender, System.EventArgs e)
		{
			if (checkMenuItem_peakThreshold_sigma.Checked) {
				sigmaThreshold = 1;
				checkMenuItem_peakThreshold_mean.Checked = false;
				checkMenuItem_peakThreshold_2sigma.Checked = false;
				checkMenuItem_peakThreshold_3sigma.Checked = false;
				checkMenuItem_peakThreshold_4sigma.Checked = false;
				checkMenuItem_peakThreshold_5sigma.Checked = false;
			}
		}
		
		private void checkMenuItem_peakThreshold_2sigma_CheckedChanged(System.Object sender, System.EventArgs e)
		{
			if (checkMenuItem_peakThreshold_2sigma.Checked) {
				sigmaThreshold = 2;
				checkMenuItem_peakThreshold_sigma.Checked = false;
				checkMenuItem_peakThreshold_mean.Checked = false;
				checkMenuItem_peakThreshold_3sigma.Checked = false;
				checkMenuItem_peakThreshold_4sigma.Checked = false;
				checkMenuItem_peakThreshold_5sigma.Checked = false;
			}
		}
		
		private void checkMenuItem_peakThreshold_3sigma_CheckedChanged(System.Object sender, System.EventArgs e)
		{
			if (checkMenuItem_peakThreshold_3sigma.Checked) {
				sigmaThreshold = 3;
				checkMenuItem_peakThreshold_sigma.Checked = false;
				checkMenuItem_peakThreshold_2sigma.Checked = false;
				checkMenuItem_peakThreshold_mean.Checked = false;
				checkMenuItem_peakThreshold_4sigma.Checked = false;
				checkMenuItem_peakThreshold_5sigma.Checked = false;
			}
		}
		
		private void checkMenuItem_peakThreshold_4sigma_CheckedChanged(System.Object sender, System.EventArgs e)
		{
			if (checkMenuItem_peakThreshold_4sigma.Checked) {
				sigmaThreshold = 4;
				checkMenuItem_peakThreshold_sigma.Checked = false;
				checkMenuItem_peakThreshold_2sigma.Checked = false;
				checkMenuItem_peakThreshold_3sigma.Checked = false;
				checkMenuItem_peakThreshold_mean.Checked = false;
				checkMenuItem_peakThreshold_5sigma.Checked = false;
			}
		}
		
		private void checkMenuItem_peakThreshold_5sigma_CheckedChanged(System.Object sender, System.EventArgs e)
		{
			if (checkMenuItem_peakThreshold_5sigma.Checked) {
				sigmaThreshold = 5;
				checkMenuItem_peakThreshold_sigma.Checked = false;
				checkMenuItem_peakThreshold_2sigma.Checked = false;
				checkMenuItem_peakThreshold_3sigma.Checked = false;
				checkMenuItem_peakThreshold_4sigma.Checked = false;
				checkMenuItem_peakThreshold_mean.Checked = false;
			}
		}
		#endregion //MarkerThresholdControls
		
		#region Marker Peak Find Behaviors
		/// <summary>
		/// Both ends of the range are inclusive, so a peak exactly on the axis limit counts as
		/// visible.
		/// </summary>
		private bool inRange(double val, Range range)
        {
            if (val >= range.Minimum && val <= range.Maximum)
                return true;
            else
                return false;
        }

        private void button_maxPeak1_Click(object sender, System.EventArgs e)
		{
			markerToMaxPeak(ch1Plot.GetYData(), marker1, markerThreshold1);
		}
		
		private void button_maxPeak2_Click(object sender, System.EventArgs e)
		{
			markerToMaxPeak(ch2Plot.GetYData(), marker2, markerThreshold2);
		}
		
		/// <summary>
		/// Moves the marker to the highest peak above the threshold line whose x position lies in
		/// the visible x range. Any exception leaves the marker where it was.
		/// </summary>
		private void markerToMaxPeak(double[] yData, XYCursor marker, XYCursor markerThreshold)
		{
			try {
				// The threshold is the Y position of the channel's threshold cursor, so dragging
				// that cursor changes which peaks are found.
				double threshold = markerThreshold.YPosition;
				PeakDetector pd = new PeakDetector(threshold, 3, PeakPolarity.Peaks);
				
				double[] amplitude;
				double[] location;
				double[] size;
				
				pd.Detect(yData, true, out amplitude, out location, out size);
				// Sorts by amplitude ascending and reorders location in the same steps, so
				// amplitude[i] and location[i] stay paired. size is not reordered.
				System.Array.Sort(amplitude, location);
				
				// Walks from the largest amplitude down and takes the first peak on screen. With
				// df at 100, a peak at location 12.4 is placed at x 1240.
				for (int i = (location.Length - 1); i >= 0; i--) {
					if (inRange(location[i] * df, xAxis.Range)) {
						marker.YPosition = amplitude[i];
						marker.XPosition = location[i] * df;
						break;
					}
				}
			} catch (Exception) {}
		}

		private void button_leftPeak1_Click(object sender, System.EventArgs e)
		{
			markerToNextPeakLeft(ch1Plot.GetYData(), marker1, markerThreshold1, (Button) sender);
		}

		private void button_leftPeak2_Click(object sender, System.EventArgs e)
		{
			markerToNextPeakLeft(ch2Plot.GetYData(), marker2, markerThreshold2, (Button) sender);
		}

		private void button_rightPeak1_Click(object sender, System.EventArgs e)
		{
			markerToNextPeakRight(ch1Plot.GetYData(), marker1, markerThreshold1, (Button) sender);
		}

		private void button_rightPeak2_Click(object sender, System.EventArgs e)
		{
			markerToNextPeakRight(ch2Plot.GetYData(), marker2, markerThreshold2, (Button) sender);
		}

		/// <summary>
		/// Moves the marker to the nearest peak above the threshold line on its left, inside the
		/// visible x range. Without one the marker stays where it is.
		/// </summary>
		private void markerToNextPeakLeft(double[] yData, XYCursor marker, XYCursor markerThreshold, Button sender)
		{
			markerToNextPeak(yData, marker, markerThreshold, -1);
		}

		/// <summary>
		/// The same as markerToNextPeakLeft, towards higher frequencies.
		/// </summary>
		private void markerToNextPeakRight(double[] yData, XYCursor marker, XYCursor markerThreshold, Button sender)
		{
			markerToNextPeak(yData, marker, markerThreshold, 1);
		}

		private void markerToNextPeak(double[] yData, XYCursor marker, XYCursor markerThreshold, int direction)
		{
			try {
				// The same detector as markerToMaxPeak: peaks above the threshold line, 3 points wide.
				PeakDetector pd = new PeakDetector(markerThreshold.YPosition, 3, PeakPolarity.Peaks);
				
				double[] amplitude;
				double[] location;
				double[] size;
				
				pd.Detect(yData, true, out amplitude, out location, out size);
				
				// A peak counts as the next one when it lies more than half a bin beyond the marker,
				// so the peak the marker sits on is passed over.
				int next = -1;
				for (int i = 0; i < location.Length; i++) {
					// Multiplying by direction makes the distance positive on the chosen side,
					// whether that is left or right.
					double distance = (location[i] * df - marker.XPosition) * direction;
					// Keeps the closest qualifying peak. Going right from 1000 with df 100, peaks
					// at 1020, 1300 and 1800 give 1300: 1020 is within half of df, and 1800 is
					// farther away.
					if (distance > df / 2 && inRange(location[i] * df, xAxis.Range) && (next < 0 || distance < (location[next] * df - marker.XPosition) * direction)) {
						next = i;
					}
				}
				// If no peak qualifies, the marker is left unchanged.
				if (next >= 0) {
					marker.YPosition = amplitude[next];
					marker.XPosition = location[next] * df;
				}
			} catch (Exception) {}
		}
		#endregion //Marker Peak Find Behaviors
		
		#region Menu "Windows"
		/// <summary>
		/// Each menu entry's Tag holds the ToolWindow it controls. Checking an entry docks that
		/// window and unchecking closes it, the two states setToolWindowStates uses.
		/// </summary>
		private void menuTool_windowItem_Click(object sender, SmartItemClickEventArgs e)
		{
			CheckMenuItem menuItem = (CheckMenuItem)sender;
			ActiproSoftware.UIStudio.Dock.ToolWindow toolW = (ActiproSoftware.UIStudio.Dock.ToolWindow)menuItem.Tag;
			if (menuItem.Checked) {
				toolW.State = ActiproSoftware.UIStudio.Dock.ToolWindowState.Docked;
			} else {
				toolW.State = ActiproSoftware.UIStudio.Dock.ToolWindowState.Closed;
			}
		}
		
		/// <summary>
		/// Syncs the check marks with the windows' states before the menu opens.
		/// </summary>
		private void menuTool_windows_OpeningDropDown(object sender, EventArgs e)
		{
			foreach (CheckMenuItem entry in menuTool_windows.Items) {
				ActiproSoftware.UIStudio.Dock.ToolWindow toolW = (ActiproSoftware.UIStudio.Dock.ToolWindow)entry.Tag;
				// Any state other than Closed counts as open, so floating or docked windows both
				// show a check. Every entry's Tag must be a ToolWindow.
				entry.Checked = toolW.State != ActiproSoftware.UIStudio.Dock.ToolWindowState.Closed;
			}
		}
		#endregion //Menu "Windows"
	}
}
