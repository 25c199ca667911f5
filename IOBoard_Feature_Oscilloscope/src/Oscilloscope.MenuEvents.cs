/*
 * Handles the oscilloscope's menu commands and stream events. It exports captured traces to a
 * comma-separated text file, sets point markers, trace width, averaging and channel 2 sampling
 * mode, refreshes the averaged measurement panels on a timer, and shows stream status in labels
 * and an LED. The export reads the horizontal mode combo box to choose between the waveform plots
 * and the XY scatter plot. Its time column uses dt, which the sample-rate handler keeps current.
 * Stream callbacks re-post themselves to the UI thread with BeginInvoke before touching controls.
 * The measurement timer shares the channelMeasurementsStored buffers and their counter across
 * ticks.
 */
using System;
using System.IO;
using System.Globalization;
using System.Text;
using System.Windows.Forms;
using System.Drawing;
using PlugIn;
using NationalInstruments.UI;
using NationalInstruments.UI.WindowsForms;
using Xceed.SmartUI;
using ActiproSoftware.UIStudio.Dock;

namespace IOBoard_Feature_Oscilloscope {
	public partial class Oscilloscope : UserControl, global::PlugIn.FeatureControl {

		#region Member Variables

			//-----------------------------
			//******* Measurements *******


			//
			//-----------------------------

		#endregion

		#region SmartMenu Click Events

		private void tool_saveData_Click(object sender, SmartItemClickEventArgs e) {
			double[] data_ch1;
			double[] data_ch2;
			// Starts empty so the length checks, Math.Max and the per-row math guard still work in
			// XY modes, which never read a math trace.
			double[] data_math = new double[0];

			// Index 0 reads Y data from the three waveform plots; any other index reads the XY
			// scatter plot instead.
			if (comboBox_horizontalMode.SelectedIndex == 0) {
				data_ch1 = ch1Plot.GetYData();
				data_ch2 = ch2Plot.GetYData();
				data_math = mathPlot.GetYData();

				if (data_ch1.Length == 0 && data_ch2.Length == 0 && data_math.Length == 0) {
					MessageBox.Show("No data has been collected", "Save Data", MessageBoxButtons.OK, MessageBoxIcon.Warning);
					return;
				}
			}
			else {
				// Index 1 maps scatter X to channel 1 and Y to channel 2; other indexes swap them,
				// so column order follows the axis assignment.
				if (comboBox_horizontalMode.SelectedIndex == 1) {
					data_ch1 = scatterPlot1.GetXData();
					data_ch2 = scatterPlot1.GetYData();
				}
				else {
					data_ch2 = scatterPlot1.GetXData();
					data_ch1 = scatterPlot1.GetYData();
				}

				if (data_ch1.Length == 0 && data_ch2.Length == 0) {
					MessageBox.Show("No data has been collected", "Save Data", MessageBoxButtons.OK, MessageBoxIcon.Warning);
					return;
				}
			}

			// The dialog gets the longest series, e.g. channel 1 with 1000 points, channel 2 with
			// 1000 and math with 0 gives 1000.
			frmFileSaveOptions frm = new frmFileSaveOptions(Math.Max(Math.Max(data_ch1.Length, data_ch2.Length), data_math.Length));
			frm.ShowDialog(this);
			if (frm.Result == DialogResult.OK) {

				this.Cursor = Cursors.WaitCursor;

				// if the file exists already, delete it
				if (File.Exists(frm.FileName)) {
					File.Delete(frm.FileName);
				}

				using (FileStream fs = File.Create(frm.FileName)) {
					byte[] buffer;

					// The header is built only from enabled channels, in the same order the data
					// rows write their fields below; both must change together.
					if (switch_enableCh1.Value) {
						if (comboBox_inputCh1.SelectedItem != null) {
							buffer = Encoding.ASCII.GetBytes("Time:,Ch1 (" + comboBox_inputCh1.SelectedItem.ToString() + "):");
						}
						else {
							buffer = Encoding.ASCII.GetBytes("Time:,Ch1:");
						}
						fs.Write(buffer, 0, buffer.Length);
					}
					if (switch_enableCh2.Value) {
						// Without simultaneous sampling in raw mode, channel 2 gets its own time
						// column, because its samples are written with a shifted timestamp.
						if (!device.USBDriver.SupportsFeature("ScopeSimultaneousSampling") && checkMenuItem_ch2ModeRaw.Checked) {
							if (comboBox_inputCh2.SelectedItem != null) {
								buffer = Encoding.ASCII.GetBytes(",Time 2:,Ch2 (" + comboBox_inputCh2.SelectedItem.ToString() + "):");
							} else {
								buffer = Encoding.ASCII.GetBytes(",Time 2:,Ch2:");
							}
						}
						else {
							if (comboBox_inputCh2.SelectedItem != null) {
								buffer = Encoding.ASCII.GetBytes(",Ch2 (" + comboBox_inputCh2.SelectedItem.ToString() + "):");
							}
							else {
								buffer = Encoding.ASCII.GetBytes(",Ch2:");
							}
						}
						
						fs.Write(buffer, 0, buffer.Length);
					}

					if (switch_enableMath.Value) {
						buffer = Encoding.ASCII.GetBytes(",Math:");
						// Writes exactly six bytes, the length of ",Math:".
						fs.Write(buffer, 0, 6);
					}

					fs.Write(Encoding.ASCII.GetBytes("\n"), 0, 1);

					// A rate of 1 writes every sample; the dialog rate otherwise steps the index.
					int decimateRate = 1;
					if (frm.Decimate)
						decimateRate = frm.DecimateRate;


					// Rows are driven by channel 1's length, so an enabled channel 2 array must be
					// at least as long. With 10 samples and a rate of 4, rows i = 0, 4 and 8 are
					// written.
					for (int i = 0; i < data_ch1.Length; i += decimateRate) {
						
						if (switch_enableCh1.Value) {
							// Invariant culture keeps '.' as the decimal mark so commas only
							// separate fields; "#0.000" rounds 1.23456 to "1.235". Time is sample
							// index times dt.
							buffer = Encoding.ASCII.GetBytes(((dt * i).ToString(CultureInfo.InvariantCulture) + "," + data_ch1[i].ToString("#0.000", CultureInfo.InvariantCulture)));
							fs.Write(buffer, 0, buffer.Length);
						}
						if (switch_enableCh2.Value) {
							if (!device.USBDriver.SupportsFeature("ScopeSimultaneousSampling") && checkMenuItem_ch2ModeRaw.Checked) {
								// Channel 2 is stamped half a sample later: with dt = 1e-6 and i =
								// 10, channel 1 is at 1e-5 and channel 2 at 1.05e-5.
								double t = (dt * i) + (dt / 2);
								buffer = Encoding.ASCII.GetBytes(("," + t.ToString(CultureInfo.InvariantCulture) + "," + data_ch2[i].ToString("#0.000", CultureInfo.InvariantCulture)));
								fs.Write(buffer, 0, buffer.Length);
							}
							else {
								buffer = Encoding.ASCII.GetBytes(("," + data_ch2[i].ToString("#0.000", CultureInfo.InvariantCulture)));
								fs.Write(buffer, 0, buffer.Length);
							}
						}
						// Rows past the end of the math array simply omit the math field.
						if (switch_enableMath.Value && i < data_math.Length) {
							buffer = Encoding.ASCII.GetBytes(("," + data_math[i].ToString("#0.000", CultureInfo.InvariantCulture)));
							fs.Write(buffer, 0, buffer.Length);
						}

						fs.Write(Encoding.ASCII.GetBytes("\n"), 0, 1);
					}
				}

				this.Cursor = Cursors.Default;
			}
		}
		/// <summary>
		/// Switches between Plus markers and no markers on the live, zoom and scatter plots; the
		/// saved reference plots keep their style.
		/// </summary>
		private void checkMenuItem_displayPointMarkers_CheckedChanged(object sender, EventArgs e) {
			if (checkMenuItem_displayPointMarkers.Checked) {
				ch1Plot.PointStyle = PointStyle.Plus;
				ch2Plot.PointStyle = PointStyle.Plus;
				mathPlot.PointStyle = PointStyle.Plus;
				waveformPlot_zoom_ch1.PointStyle = PointStyle.Plus;
				waveformPlot_zoom_ch2.PointStyle = PointStyle.Plus;
				waveformPlot_zoom_math.PointStyle = PointStyle.Plus;

				scatterPlot1.PointStyle = PointStyle.Plus;
			}
			else {
				ch1Plot.PointStyle = PointStyle.None;
				ch2Plot.PointStyle = PointStyle.None;
				mathPlot.PointStyle = PointStyle.None;
				waveformPlot_zoom_ch1.PointStyle = PointStyle.None;
				waveformPlot_zoom_ch2.PointStyle = PointStyle.None;
				waveformPlot_zoom_math.PointStyle = PointStyle.None;

				scatterPlot1.PointStyle = PointStyle.None;
			}
		}
		/// <summary>
		/// Menu text "Off" sets averaging to 1 and hides the indicator; any other text is parsed as
		/// a 16-bit unsigned number and widened, so non-numeric text throws.
		/// </summary>
		private void checkMenuItem_averaging_Click(object sender, SmartItemClickEventArgs e) {
			string text = ((Xceed.SmartUI.Controls.MenuBar.CheckMenuItem)sender).Text;

			if (text.Equals("Off")) {
				USBDevice.AnalogStream.Averaging = 1;
				label_averaging_on.Visible = false;
			}
			else {
				USBDevice.AnalogStream.Averaging = (uint) Convert.ToUInt16(text);
				label_averaging_on.Visible = true;
			}

			// Clears every item in the averaging popup and rechecks the sender, so exactly one
			// item stays checked.
			foreach (Xceed.SmartUI.Controls.MenuBar.CheckMenuItem item in popupMenuItem_averaging.Items) {
				item.Checked = false;
			}
			((Xceed.SmartUI.Controls.MenuBar.CheckMenuItem)sender).Checked = true;
		}
		/// <summary>
		/// Each trace width handler checks only its own item and applies the width through
		/// setTraceWidth.
		/// </summary>
		private void checkMenuItem_traceWidth1_Click(object sender, SmartItemClickEventArgs e) {
			checkMenuItem_traceWidth1.Checked = true;
			checkMenuItem_traceWidth2.Checked = false;
			checkMenuItem_traceWidth4.Checked = false;
			checkMenuItem_traceWidth8.Checked = false;
			setTraceWidth(1);
		}
		private void checkMenuItem_traceWidth2_Click(object sender, SmartItemClickEventArgs e) {
			checkMenuItem_traceWidth1.Checked = false;
			checkMenuItem_traceWidth2.Checked = true;
			checkMenuItem_traceWidth4.Checked = false;
			checkMenuItem_traceWidth8.Checked = false;
			setTraceWidth(2);
		}
		private void checkMenuItem_traceWidth4_Click(object sender, SmartItemClickEventArgs e) {
			checkMenuItem_traceWidth1.Checked = false;
			checkMenuItem_traceWidth2.Checked = false;
			checkMenuItem_traceWidth4.Checked = true;
			checkMenuItem_traceWidth8.Checked = false;
			setTraceWidth(4);
		}
		private void checkMenuItem_traceWidth8_Click(object sender, SmartItemClickEventArgs e) {
			checkMenuItem_traceWidth1.Checked = false;
			checkMenuItem_traceWidth2.Checked = false;
			checkMenuItem_traceWidth4.Checked = false;
			checkMenuItem_traceWidth8.Checked = true;
			setTraceWidth(8);
		}
		/// <summary>
		/// Applies one width to the live, saved, math, scatter and zoom plots, so all traces change
		/// together.
		/// </summary>
		private void setTraceWidth(int width) {
			ch1Plot.LineWidth = width;
			ch1Plot_saved1.LineWidth = width;
			ch1Plot_saved2.LineWidth = width;
			ch2Plot.LineWidth = width;
			ch2Plot_saved1.LineWidth = width;
			ch2Plot_saved2.LineWidth = width;
			mathPlot.LineWidth = width;

			scatterPlot1.LineWidth = width;

			waveformPlot_zoom_ch1.LineWidth = width;
			waveformPlot_zoom_ch2.LineWidth = width;
			waveformPlot_zoom_math.LineWidth = width;
		}

		/// <summary>
		/// Re-enables the math switch only when channel 2 is on; the math value itself is left as
		/// it was.
		/// </summary>
		private void checkMenuItem_ch2ModeInterpolated_Click(object sender, SmartItemClickEventArgs e) {
			checkMenuItem_ch2ModeRaw.Checked = false;
			checkMenuItem_ch2ModeInterpolated.Checked = true;

			if (switch_enableCh2.Value) {
				switch_enableMath.Enabled = true;
			}
		}

		private void checkMenuItem_ch2ModeRaw_Click(object sender, SmartItemClickEventArgs e) {
			checkMenuItem_ch2ModeRaw.Checked = true;
			checkMenuItem_ch2ModeInterpolated.Checked = false;

			// On devices without simultaneous sampling, raw channel 2 mode turns the math trace
			// off and disables its switch. Interpolated mode can enable it again.
			if (!device.USBDriver.SupportsFeature("ScopeSimultaneousSampling")) {
				switch_enableMath.Value = false;
				switch_enableMath.Enabled = false;
			}
		}
		#endregion

		/// <summary>
		/// Stops itself when the measurements window is hidden. Otherwise it stores a snapshot of
		/// the three channel entries at the current slot and returns until
		/// channelMeasurementsNumToStore snapshots exist. With a count of 5, the panels update
		/// every fifth tick with the mean of the last five snapshots.
		/// </summary>
		private void timer_measurements_Tick(object sender, EventArgs e) {
			if (toolWindow_measurements.Visible == false) {
				timer_measurements.Enabled = false;
				return;
			}

			for (int i = 0; i < 3; i++) {
				channelMeasurementsStored[i][channelMeasurementsNumStored] = Channels[i];
			}
			channelMeasurementsNumStored++;
			if (channelMeasurementsNumStored < channelMeasurementsNumToStore)
				return;
			// Resetting the counter before averaging makes the next tick overwrite slot 0, so the
			// buffers hold one full batch.
			channelMeasurementsNumStored = 0;

			// average the stored channel measurements
			Oscilloscope.channelMeasurements[] Channels_Averaged = new Oscilloscope.channelMeasurements[3];
			for (int ch = 0; ch < 3; ch++) {
				for (int n = 0; n < channelMeasurementsNumToStore; n++) {
					Channels_Averaged[ch].mean += channelMeasurementsStored[ch][n].mean;
					Channels_Averaged[ch].period += channelMeasurementsStored[ch][n].period;
					Channels_Averaged[ch].pkpk += channelMeasurementsStored[ch][n].pkpk;
					Channels_Averaged[ch].rms += channelMeasurementsStored[ch][n].rms;
				}

				Channels_Averaged[ch].mean /= channelMeasurementsNumToStore;
				Channels_Averaged[ch].period /= channelMeasurementsNumToStore;
				Channels_Averaged[ch].pkpk /= channelMeasurementsNumToStore;
				Channels_Averaged[ch].rms /= channelMeasurementsNumToStore;
			}

			string[] ss;
			// Each panel's type index selects the quantity and its source index selects the
			// averaged channel. Formatters return a number string and a units string.
			foreach (Oscilloscope.measurementPanel mp in measurement_panels) {
				try {
					switch (mp.type.SelectedIndex) {
						case 0: // Frequency
							// Frequency is the reciprocal of the averaged period. A zero period
							// gives infinity in double arithmetic rather than an exception.
							ss = freqToString2(1/Channels_Averaged[mp.source.SelectedIndex].period, "Hz");
							mp.number.Text = ss[0];
							mp.units.Text = ss[1];
							break;
						case 1: // Period
							ss = timeToString2(Channels_Averaged[mp.source.SelectedIndex].period);
							mp.number.Text = ss[0];
							mp.units.Text = ss[1];
							break;
						case 2: // Peak-Peak Voltage
							ss = voltageToString2(Channels_Averaged[mp.source.SelectedIndex].pkpk);
							mp.number.Text = ss[0];
							mp.units.Text = ss[1];
							break;
						case 3: // RMS Voltage
							ss = voltageToString2(Channels_Averaged[mp.source.SelectedIndex].rms);
							mp.number.Text = ss[0];
							// RMS reuses the voltage formatter and appends "rms" to its unit.
							mp.units.Text = ss[1] + "rms";
							break;
						case 4: // DC Voltage
							ss = voltageToString2(Channels_Averaged[mp.source.SelectedIndex].mean);
							mp.number.Text = ss[0];
							mp.units.Text = ss[1];
							break;
					}
				}
				catch (Exception) {
					continue;
				}
			}
		}

		/// <summary>
		/// The timer runs exactly while the measurements window is visible, which matches the
		/// timer's own check on each tick.
		/// </summary>
		private void toolWindow_measurements_VisibleChanged(object sender, EventArgs e) {
			try {
				timer_measurements.Enabled = toolWindow_measurements.Visible;
			}
			catch (Exception) {
				return;
			}
		}

		private void AnalogStream_OverrangeChanged(bool over) {
			// The stream raises its events on its own threads; controls are set on the UI thread.
			if (InvokeRequired) { BeginInvoke(new delegate_OverrangeChanged(AnalogStream_OverrangeChanged), over); return; }
			led_overrange.Value = over;
			led_overrange.Refresh();
		}

		private void AnalogStream_SampleRateChanged() {
			if (InvokeRequired) { BeginInvoke(new delegate_SampleRateChanged(AnalogStream_SampleRateChanged)); return; }
			// dt is the data-rate period used for the export's time column. The sample-rate label
			// is computed separately from the sample-rate period.
			dt = USBDevice.AnalogStream.DataRatePeriod;

			label_sampleRate.Text = string.Format("Sample Rate:\n{0}", freqToString(1/USBDevice.AnalogStream.SampleRatePeriod, "SPS"));
			label_effectiveBandwidth.Text = string.Format("Effective Bandwidth:\n{0}", freqToString(USBDevice.AnalogStream.EffectiveBandwidth, "Hz"));
		}

		private void AnalogStream_StreamStatusChanged(StreamStatus e) {
			if (InvokeRequired) { BeginInvoke(new delegate_StreamStatusChanged(AnalogStream_StreamStatusChanged), e); return; }
			// Status changes are ignored while the stream is not running, and FreeRunning leaves
			// the label unchanged. Stopped is therefore shown only if it arrives while Running is
			// still true.
			if (USBDevice.AnalogStream.Running == false) {
				// do nothing
			}
			else if (e.Equals(StreamStatus.FreeRunning)) {
				// do nothing
			}
			else if (e.Equals(StreamStatus.OutOfLocalMemory)) {
				// Red marks out of memory, orange marks working, lime marks the waiting and
				// triggered states, and the default color clears the label.
				label_triggerStatus.BackColor = Color.Red;
				label_triggerStatus.Text = "Out of Memory";
				label_triggerStatus.Refresh();
			}
			else if (e.Equals(StreamStatus.NormalWaiting)) {
				label_triggerStatus.BackColor = Color.Lime;
				label_triggerStatus.Text = "Untriggered";
				label_triggerStatus.Refresh();
			}
			else if (e.Equals(StreamStatus.Triggered)) {
				label_triggerStatus.BackColor = Color.Lime;
				label_triggerStatus.Text = "Triggered";
				label_triggerStatus.Refresh();
			}
			else if (e.Equals(StreamStatus.AutoFreeRunning) || e.Equals(StreamStatus.AutoWaiting)) {
				label_triggerStatus.BackColor = Color.Lime;
				label_triggerStatus.Text = "Auto";
				label_triggerStatus.Refresh();
			}
			else if (e.Equals(StreamStatus.NoData)) {
				label_triggerStatus.BackColor = Color.Lime;
				label_triggerStatus.Text = "No Trigger";
				label_triggerStatus.Refresh();
			}
			else if (e.Equals(StreamStatus.Working)) {
				label_triggerStatus.BackColor = Color.Orange;
				label_triggerStatus.Text = "Working";
				label_triggerStatus.Refresh();
			}
			else if (e.Equals(StreamStatus.Stopped)) {
				label_triggerStatus.BackColor = Control.DefaultBackColor;
				label_triggerStatus.Text = "";
				label_triggerStatus.Refresh();
			}
		}

		/// <summary>
		/// Hides the trigger level line and its label; this handler does not stop the timer itself.
		/// </summary>
		private void timer_triggerLine_Tick(object sender, EventArgs e) {
			triggerCursor.LineStyle = LineStyle.None;
			triggerCursor.LabelVisible = false;
		}

		#region Mouse hover events for status bar text
		/// <summary>
		/// Each hover handler puts a short help text in the host's status bar, and the matching
		/// leave handler clears it.
		/// </summary>
		private void button_zeroCh1_MouseHover(object sender, System.EventArgs e) {
			host.StatusBarText = "Centers the Channel 1 zero on the horizontal axis";
		}

		private void button_zeroCh1_MouseLeave(object sender, System.EventArgs e) {
			host.StatusBarText = "";
		}

		private void button_zeroCh2_MouseHover(object sender, System.EventArgs e) {
			host.StatusBarText = "Centers the Channel 2 zero on the horizontal axis";
		}

		private void button_zeroCh2_MouseLeave(object sender, System.EventArgs e) {
			host.StatusBarText = "";
		}

		private void button_zeroMath_MouseHover(object sender, System.EventArgs e) {
			host.StatusBarText = "Centers the Math Channel zero on the horizontal axis";
		}

		private void button_zeroMath_MouseLeave(object sender, System.EventArgs e) {
			host.StatusBarText = "";
		}

		private void button_zeroTrigger_MouseHover(object sender, System.EventArgs e) {
			host.StatusBarText = "Centers the trigger level on the horizontal axis";
		}

		private void button_zeroTrigger_MouseLeave(object sender, System.EventArgs e) {
			host.StatusBarText = "";
		}

		private void button_zeroHoriz_MouseHover(object sender, System.EventArgs e) {
			host.StatusBarText = "Sets the time zero at the left edge";
		}

		private void button_zeroHoriz_MouseLeave(object sender, System.EventArgs e) {
			host.StatusBarText = "";
		}
		#endregion

		#region userCursors
		/// <summary>
		/// Shows cursors only for enabled channels. A cursor still at (0,0) is treated as unplaced
		/// and gets a default position as a fraction of its axis span. The span is measured from
		/// zero, not from the axis minimum: with X 0 to 10 and Y -5 to 5, cursor 1 lands at (2.5,
		/// 2.5) and cursor 2 at (7.5, -2.5).
		/// </summary>
		private void checkBox_enableCursors_CheckedChanged(object sender, EventArgs e) {
			if (checkBox_enableCursors.Checked) {
				if (switch_enableCh1.Value) {
					userCursorCh1_1.Visible = true;
					userCursorCh1_2.Visible = true;
					userCursorZoom_ch1_1.Visible = true;
					userCursorZoom_ch1_2.Visible = true;
					userCursorXY_1.Visible = true;
					userCursorXY_2.Visible = true;

					if (userCursorCh1_1.XPosition == 0 && userCursorCh1_1.YPosition == 0) {
						userCursorCh1_1.XPosition = (userCursorCh1_1.Plot.XAxis.Range.Maximum - userCursorCh1_1.Plot.XAxis.Range.Minimum) * .25;
						userCursorCh1_1.YPosition = (userCursorCh1_1.Plot.YAxis.Range.Maximum - userCursorCh1_1.Plot.YAxis.Range.Minimum) * .25;
					}
					if (userCursorCh1_2.XPosition == 0 && userCursorCh1_2.YPosition == 0) {
						userCursorCh1_2.XPosition = (userCursorCh1_2.Plot.XAxis.Range.Maximum - userCursorCh1_2.Plot.XAxis.Range.Minimum) * .75;
						userCursorCh1_2.YPosition = (userCursorCh1_2.Plot.YAxis.Range.Maximum - userCursorCh1_2.Plot.YAxis.Range.Minimum) * -.25;
					}
					if (userCursorXY_1.XPosition == 0 && userCursorXY_1.YPosition == 0) {
						userCursorXY_1.XPosition = (userCursorXY_1.Plot.XAxis.Range.Maximum - userCursorXY_1.Plot.XAxis.Range.Minimum) * .25;
						userCursorXY_1.YPosition = (userCursorXY_1.Plot.YAxis.Range.Maximum - userCursorXY_1.Plot.YAxis.Range.Minimum) * .25;
					}
					if (userCursorXY_2.XPosition == 0 && userCursorXY_2.YPosition == 0) {
						// The second XY cursor is placed at negative quarter spans on both axes,
						// the opposite corner from the first.
						userCursorXY_2.XPosition = (userCursorXY_2.Plot.XAxis.Range.Maximum - userCursorXY_2.Plot.XAxis.Range.Minimum) * -.25;
						userCursorXY_2.YPosition = (userCursorXY_2.Plot.YAxis.Range.Maximum - userCursorXY_2.Plot.YAxis.Range.Minimum) * -.25;
					}
				}
				if (switch_enableCh2.Value) {
					userCursorCh2_1.Visible = true;
					userCursorCh2_2.Visible = true;
					userCursorZoom_ch2_1.Visible = true;
					userCursorZoom_ch2_2.Visible = true;

					if (userCursorCh2_1.XPosition == 0 && userCursorCh2_1.YPosition == 0) {
						// Channel 2 defaults use thirds of the span, distinct from channel 1's
						// quarters.
						userCursorCh2_1.XPosition = (userCursorCh2_1.Plot.XAxis.Range.Maximum - userCursorCh2_1.Plot.XAxis.Range.Minimum) * .3333333333333333;
						userCursorCh2_1.YPosition = (userCursorCh2_1.Plot.YAxis.Range.Maximum - userCursorCh2_1.Plot.YAxis.Range.Minimum) * .3333333333333333;
					}
					if (userCursorCh2_2.XPosition == 0 && userCursorCh2_2.YPosition == 0) {
						userCursorCh2_2.XPosition = (userCursorCh2_2.Plot.XAxis.Range.Maximum - userCursorCh2_2.Plot.XAxis.Range.Minimum) * .6666666666666666;
						userCursorCh2_2.YPosition = (userCursorCh2_2.Plot.YAxis.Range.Maximum - userCursorCh2_2.Plot.YAxis.Range.Minimum) * -.3333333333333333;
					}
				}
			}
			else {
				// Turning cursors off hides the main and XY cursors, but the zoom cursors are set
				// visible in both branches.
				userCursorCh1_1.Visible = false;
				userCursorCh1_2.Visible = false;
				userCursorCh2_1.Visible = false;
				userCursorCh2_2.Visible = false;
				userCursorXY_1.Visible = false;
				userCursorXY_2.Visible = false;
				userCursorZoom_ch1_1.Visible = true;	// always on
				userCursorZoom_ch1_2.Visible = true;	// always on
				userCursorZoom_ch2_1.Visible = true;	// always on
				userCursorZoom_ch2_2.Visible = true;	// always on
			}
		}
		#endregion

	}
}
