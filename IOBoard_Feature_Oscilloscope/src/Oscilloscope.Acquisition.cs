/*
 * Runs the scope's acquisition and display for the IO board plug-in control. The start/stop button
 * starts the analog stream and a background thread, and that thread loops reading frames with
 * GetData. Each frame goes to the UI thread for plotting, channel 2 reconstruction, math traces
 * and measurements, and the worker waits for that frame to finish before reading again. ScopeRun,
 * SingleTrigger, SupressRedraw, refreshTrigger, dt and Channels are shared between the button
 * handlers, the worker thread and the UI-thread frame delegate. The stop path clears ScopeRun,
 * then joins the thread for up to five seconds and stops the stream.
 */
using System;
using System.Windows.Forms;
using System.Data;
using System.Drawing;
using System.Diagnostics;
using PlugIn;

using NationalInstruments;
using NationalInstruments.UI;
using NationalInstruments.UI.WindowsForms;
using NationalInstruments.Analysis.Monitoring;
using NationalInstruments.Analysis.SpectralMeasurements;


using System.Threading;


namespace IOBoard_Feature_Oscilloscope
{
	public partial class Oscilloscope : UserControl, global::PlugIn.FeatureControl
	{
		/// <summary>
		/// When the registered device-removed message arrives, the control disposes the control two
		/// parents above it, so it must sit at least two levels deep in its container; every other
		/// message takes the normal path.
		/// </summary>
		protected override void WndProc(ref Message m) 
		{ //Device Removed - Close
			// The message id comes from the system for this name, so every process registering the
			// same name receives the same id; without user32 (Mono on Linux) no such message exists
			uint msg = Environment.OSVersion.Platform == PlatformID.Win32NT ? RegisterWindowMessage("IOBOARD_DEVICE_REMOVED") : 0;
			// A result of 0 means no message was registered, so nothing can match and every
			// message falls through to the base handler.
			if(msg != 0 && m.Msg == msg)
			{
				//IO Board Device Removed Detected - Close
				this.Parent.Parent.Dispose();

			}
			else
			{
				base.WndProc(ref m);    //invoke the base class method to process all other messages
			}
		} 
		/// <summary>
		/// Lays out the graphs in the panel's client area. With zoom on, the main graph takes the
		/// top half and the zoom graph the bottom; for example, a client height of 600 and a graph
		/// Top of 8 give a main graph height of 284 with zoom and 584 without.
		/// </summary>
		private void panel_main_SizeChanged(object sender, EventArgs e)
		{
			// The graph keeps its left margin on both sides, e.g. client width 800 and Left 10
			// give width 780.
			waveformGraph.Width = panel_main.ClientSize.Width - (waveformGraph.Left * 2);
			if(checkTool_zoom.Checked)
			{
				// The arrow icons sit 24 pixels above the main graph's bottom edge, which is half
				// the panel height in zoom mode.
				waveformGraph.Height = (panel_main.ClientSize.Height/2) - (waveformGraph.Top * 2);
				pictureBox_ch1Dn.Top = (panel_main.ClientSize.Height / 2) - 24;
				pictureBox_ch2Dn.Top = (panel_main.ClientSize.Height / 2) - 24;
				pictureBox_mathDn.Top = (panel_main.ClientSize.Height / 2) - 24;
				label_ch1pos.Top = (panel_main.ClientSize.Height / 2) - label_ch1pos.Height;
				// The channel 2 and offset labels are placed using the channel 1 label's height.
				label_ch2pos.Top = (panel_main.ClientSize.Height / 2) - label_ch1pos.Height;
				label_horizontalOffset.Top = (panel_main.ClientSize.Height / 2) - label_ch1pos.Height;
				label_horizontalOffset.Left = panel_main.ClientSize.Width - label_horizontalOffset.Width;
		

				label_zoomCh1VDiv.Top = panel_main.ClientSize.Height - label_zoomCh1VDiv.Height;
				label_zoomCh2VDiv.Top = panel_main.ClientSize.Height - label_zoomCh2VDiv.Height;
				label_zoomTDiv.Top = panel_main.ClientSize.Height - label_zoomTDiv.Height;
				label_zoomTDiv.Left = panel_main.ClientSize.Width - label_zoomTDiv.Width - 20;
			}
			else
			{
				waveformGraph.Height = panel_main.ClientSize.Height - (waveformGraph.Top * 2);
				pictureBox_ch1Dn.Top = panel_main.ClientSize.Height - 24;
				pictureBox_ch2Dn.Top = panel_main.ClientSize.Height - 24;
				pictureBox_mathDn.Top = panel_main.ClientSize.Height - 24;
				label_ch1pos.Top = panel_main.ClientSize.Height - label_ch1pos.Height;
				label_ch2pos.Top = panel_main.ClientSize.Height - label_ch1pos.Height;
				label_horizontalOffset.Top = panel_main.ClientSize.Height - label_ch1pos.Height;
				label_horizontalOffset.Left = panel_main.ClientSize.Width - label_horizontalOffset.Width;
			}
			
			// The zoom graph is positioned whether or not zoom is on, so it already has its size
			// when zoom is switched on.
			waveformGraph_zoom.Top = panel_main.ClientSize.Height/2;
			waveformGraph_zoom.Left = waveformGraph.Left + (panel_zoomPan.Width/2);
			waveformGraph_zoom.Width = waveformGraph.Width;
			waveformGraph_zoom.Height = panel_main.Height - waveformGraph_zoom.Top - waveformGraph.Top;
			
			// The XY scatter graph copies the main graph's bounds so the XY modes draw in the same
			// area.
			scatterGraph.Width = waveformGraph.Width;
			scatterGraph.Height = waveformGraph.Height;
			scatterGraph.Top = waveformGraph.Top;
			scatterGraph.Left = waveformGraph.Left;

			// Centres the pan panel vertically against the zoom graph.
			this.panel_zoomPan.Top = waveformGraph_zoom.Top + 
									 (waveformGraph_zoom.Height/2) - 
									 (panel_zoomPan.Height/2);
		}

		/// <summary>
		/// Worker loop on ScopeThread. It reads a frame, hands it to the UI thread and waits for
		/// the draw to finish. It ends when ScopeRun goes false, or in single-trigger mode after
		/// the first frame that was drawn.
		/// </summary>
		private void scopeThreadTask()
		{
			// GetData updates this by reference, and it becomes the x origin of every trace in the
			// frame.
			double timestamp = 0;

			try
			{
				// Set whenever a frame is empty or dropped, so a single-trigger run keeps going
				// until a frame is actually drawn.
				bool forceUpdate = false;
				do
				{
					// The switches are read on this thread once per frame, and the delegate uses
					// these copies, so one frame is drawn with one channel selection.
					bool ch1enabled = switch_enableCh1.Value;
					bool ch2enabled = switch_enableCh2.Value;
				
					double[][] data = null;
					forceUpdate = false;
					try
					{
						data = USBDevice.AnalogStream.GetData(ref timestamp);
					}
					catch(ThreadAbortException)
					{
						return;
					}
					catch(Exception ex)
					{
						// A read error while the stream is running shows an orange Syncing status.
						// After the stream has stopped, the error is ignored. Either way data
						// stays null and the loop sleeps and retries.
						if(USBDevice.AnalogStream.Running)
						{
							BeginInvoke((MethodInvoker)delegate {
							label_triggerStatus.BackColor = System.Drawing.Color.Orange;
							label_triggerStatus.Text = "Syncing";
							label_triggerStatus.Refresh();
							});
							data = null;
						}

					}


				  // Data read while the stream reports an overflow is dropped, and the loop keeps
				  // running even in single-trigger mode. The frame is drawn on the UI thread, and the
				  // next read waits for it unless the scope is stopped (the UI thread then waits in Join)
				  if((data != null) && (USBDevice.AnalogStream.Status != StreamStatus.OutOfDeviceMemory))
				  {
					// The frame is queued with BeginInvoke and waited on below, so frames never
					// pile up faster than the UI can draw them.
					IAsyncResult frame = BeginInvoke((MethodInvoker)delegate {
					led_redrawing.Value = true;
					led_redrawing.Refresh();
					if(ch1enabled)
					{
						// Horizontal mode index 0 is the time-based view; indices 1 and 2 are the
						// two XY orientations. While SupressRedraw is above zero, plotting is
						// skipped but measurements still run.
						if((comboBox_horizontalMode.SelectedIndex == 0) && (SupressRedraw == 0))
						{
							ch1Plot.PlotY(data[0], timestamp, dt);

							if(checkTool_zoom.Checked) waveformPlot_zoom_ch1.PlotY(data[0], timestamp, dt);
						}

                        // Measurements use the raw channel 1 buffer whether or not it was plotted.
                        doChannelMeasurements(data[0], 0);
					}
					if(ch2enabled)
					{
						//Only line interleave the raw data if we are in digital scope
						//mode and the device does not support simultaneous sampling

						if(device.USBDriver.SupportsFeature("ScopeSimultaneousSampling"))
						{
							// With simultaneous sampling, channel 2 shares channel 1's timestamps
							// directly.
							if((comboBox_horizontalMode.SelectedIndex == 0) && (SupressRedraw == 0))
							{
								ch2Plot.PlotY(data[1], timestamp, dt);
								if(checkTool_zoom.Checked) waveformPlot_zoom_ch2.PlotY(data[1], timestamp, dt);
							}
							else if(SupressRedraw == 0)
							{
								if(comboBox_horizontalMode.SelectedIndex == 1)
									scatterPlot1.PlotXY(data[0], data[1]);
								else
									scatterPlot1.PlotXY(data[1], data[0]);
							}
						}
						else
						{
							// Without simultaneous sampling, raw mode plots channel 2 as read,
							// shifted by half a sample; otherwise the averaged reconstruction
							// below is used.
							if(checkMenuItem_ch2ModeRaw.Checked)
							{
								//Plot raw data
								if(comboBox_horizontalMode.SelectedIndex == 0)
								{
									//Raw data, offset it by half a sample so the beginning of channel
									//2 comes out at the right time
									ch2Plot.PlotY(data[1], timestamp + (dt/2), dt);
									if(checkTool_zoom.Checked) waveformPlot_zoom_ch2.PlotY(data[1], timestamp + (dt/2), dt);
								}
								else
								{
									if(comboBox_horizontalMode.SelectedIndex == 1)
										scatterPlot1.PlotXY(data[0], data[1]);
									else
										scatterPlot1.PlotXY(data[1], data[0]);
								}
							}
							else
							{
								//Otherwise, Mimic the FX2 by taking two alternating channel 2 
								//values and taking the average
									double[] c2 = new double[data[0].Length];
									// Estimate the first channel 2 sample from the slope of the
									// first two raw values, half a sample before the first raw
									// value, e.g. raw 1.0 then 1.2 with dt 0.001 gives m 200 and
									// b 0.9; needs at least two samples
									double m = (data[1][1] - data[1][0]) / dt;
									double b = data[1][0] - (m * dt / 2);
									c2[0]= b;
									// Each later point averages the raw values on either side of
									// it, e.g. raw 1.0, 1.2, 1.6 gives 0.9, 1.1, 1.4. The result
									// array has channel 1's length, so channel 2 must be no longer
									// than channel 1.
									for(int i = 1; i < data[1].Length; i++)
									{
										c2[i] = (data[1][i-1] + data[1][i])/2;
									}
									// Replacing the channel 2 buffer means the math trace and
									// measurements use the averaged values too.
									data[1] = c2;

								if(comboBox_horizontalMode.SelectedIndex == 0)
								{
									ch2Plot.PlotY(data[1], timestamp, dt);
									if(checkTool_zoom.Checked) waveformPlot_zoom_ch2.PlotY(data[1], timestamp, dt);
								}
								else
								{
									if(comboBox_horizontalMode.SelectedIndex == 1)
										scatterPlot1.PlotXY(data[0], data[1]);
									else
										scatterPlot1.PlotXY(data[1], data[0]);
								}
							}
						}
						// chIndex 1 stores the results in the channel 2 slot of Channels.
						doChannelMeasurements(data[1], 1);
					}
					if(switch_enableMath.Value && data.Length > 1)
					{
						// Math uses the shorter of the two channels so either may be the shorter
						// buffer; it needs a frame that holds channel 2
						double[] math = new double[Math.Min(data[0].Length, data[1].Length)];
						// Operation indices: 0 sum, 1 ch1 minus ch2, 2 ch2 minus ch1, 3 product, 4
						// ch1 over ch2, 5 ch2 over ch1. Any other index leaves the trace all
						// zeros.
						if(comboBox_operationMath.SelectedIndex == 0)
						{
							for(int i = 0; i < math.Length; i++)
								math[i] = data[0][i] + data[1][i];
						}
						else if(comboBox_operationMath.SelectedIndex == 1)
						{
							for(int i = 0; i < math.Length; i++)
								math[i] = data[0][i] - data[1][i];
						}
						else if(comboBox_operationMath.SelectedIndex == 2)
						{
							for(int i = 0; i < math.Length; i++)
								math[i] = data[1][i] - data[0][i];
						}
						else if(comboBox_operationMath.SelectedIndex == 3)
						{
							for(int i = 0; i < math.Length; i++)
								math[i] = data[0][i] * data[1][i];
						}
						else if(comboBox_operationMath.SelectedIndex == 4)
						{
							for(int i = 0; i < math.Length; i++)
							{
                                // A zero divisor gives an infinity with the dividend's sign, and
                                // 0/0 gives 0 instead of NaN.
                                if (data[1][i] != 0.0)
                                    math[i] = data[0][i] / data[1][i];
                                else
                                {
                                    if (data[0][i] > 0.0)
                                        math[i] = double.PositiveInfinity;
                                    else if (data[0][i] < 0)
                                        math[i] = double.NegativeInfinity;
                                    else
                                        math[i] = 0.0;
                                }
							}
						}
						else if(comboBox_operationMath.SelectedIndex == 5)
						{
							for(int i = 0; i < math.Length; i++)
							{
                                // Same zero handling as above, with the channel roles swapped.
                                if (data[0][i] != 0.0)
                                    math[i] = data[1][i] / data[0][i];
                                else
                                {
                                    if (data[1][i] > 0.0)
                                        math[i] = double.PositiveInfinity;
                                    else if (data[1][i] < 0)
                                        math[i] = double.NegativeInfinity;
                                    else
                                        math[i] = 0.0;
                                }

							}
						}

						//Because of the issues with the chip Raw Data Mode
						//we need to suppress plotting
						if(!device.USBDriver.SupportsFeature("ScopeSimultaneousSampling") &&
							checkMenuItem_ch2ModeRaw.Checked)
						{
							//Do Nothing
						}
						else
						{
							// The math trace is plotted only in the time-based view, but its
							// measurements are computed in every mode.
							if(comboBox_horizontalMode.SelectedIndex == 0)
							{
								// The math trace starts at the frame timestamp, like the two channels
								mathPlot.PlotY(math, timestamp, dt);
								if(checkTool_zoom.Checked) waveformPlot_zoom_math.PlotY(math, timestamp, dt);
							}
						}
						doChannelMeasurements(math, 2);
					}
					// The redraw LED covers only the time spent on the UI thread for this frame.
					led_redrawing.Value = false;
					if(SupressRedraw > 0)
					{
						// Each drawn frame uses up one suppressed redraw, so a count of N skips
						// plotting for the next N frames.
						SupressRedraw--;
					}
					if(refreshTrigger)
					{
						// A pending trigger level from the cursor is applied between frames, on
						// the UI thread.
						USBDevice.AnalogStream.TriggerLevel = triggerCursor.YPosition;
						refreshTrigger = false;
					}
					});
					// Waits in 100 ms slices so that clearing ScopeRun releases this thread even
					// if the UI thread is blocked in Join and cannot run the frame.
					while(ScopeRun && !frame.AsyncWaitHandle.WaitOne(100)) { }
				  }
				  else
				  {
					// An empty or dropped frame forces another pass even in single-trigger mode.
					forceUpdate = true;
					//Avoid hogging the USB for useless data, its already close to maximum capacity
					Thread.Sleep(5);

				  }
				} while((forceUpdate || !SingleTrigger) && ScopeRun);

				//Double check that the thread is processing running before stopping
				//since it might be killed externally
				if(ScopeRun)
				{
					// This runs only when the loop ended by itself, i.e. after a single-trigger
					// capture. In that case the worker resets the UI and stops the stream here.
					// When the button stops the scope, its handler does this work instead.
					SingleTrigger = false;
					BeginInvoke((MethodInvoker)delegate {
					label_triggerStatus.BackColor = System.Drawing.Color.FromKnownColor(System.Drawing.KnownColor.Control);
					label_triggerStatus.Text = "";
					});
				
					USBDevice.AnalogStream.Stop();
					BeginInvoke((MethodInvoker)delegate {
					button_startStop.Text = "Start";
					button_startStop.BackColor = System.Drawing.Color.Lime;
					button_startStop.Refresh();
					});
					// Cleared last, after the stream stop and the UI reset have been queued.
					ScopeRun = false;
				}


			}
			catch(ThreadAbortException)
			{
				// An aborted thread skips all UI reset and stream stop.
				Debug.WriteLine("Abort Called");
			}
		}


        /// <summary>
        /// Stores mean and RMS for channel index 0, 1 or 2 (math). Peaks and period are computed
        /// only while the measurements window is visible, so otherwise the older period and pk-pk
        /// values stay as they were.
        /// </summary>
        private void doChannelMeasurements(double[] channelData, int chIndex)
        {
            double channelRms, channelMean;

            Measurements.ACDCEstimator(channelData, out channelRms, out channelMean);

            Channels[chIndex].mean = channelMean;
            Channels[chIndex].rms = channelRms;

            if (toolWindow_measurements.Visible)
            {
                double[] maxVals, maxLoc, maxLocIndex;
                double[] minVals, minLoc, minLocIndex;

                // The detector threshold is the signal mean with width 11, so peaks are found
                // above the mean and valleys below it.
                PeakDetector detectMaxPeaks = new PeakDetector(channelMean, 11, PeakPolarity.Peaks);
                PeakDetector detectMinPeaks = new PeakDetector(channelMean, 11, PeakPolarity.Valleys);

                detectMaxPeaks.Detect(channelData, true, out maxVals, out maxLoc, out maxLocIndex);
                detectMinPeaks.Detect(channelData, true, out minVals, out minLoc, out minLocIndex);

                try
                {
                    // The gap between the first peak and the first valley is taken as half a
                    // period. For example, a peak at index 10 and a valley at index 35 with dt
                    // 0.001 give 25 × 2 × 0.001 = 0.05 s.
                    Channels[chIndex].period = Math.Abs(maxLoc[0] - minLoc[0]) * 2 * dt;
                }
                catch (IndexOutOfRangeException)
                {
                    // An empty peak or valley result makes the [0] index throw, and infinity is
                    // stored in its place.
                    Channels[chIndex].period = double.PositiveInfinity;
                }
                try
                {
                    Channels[chIndex].pkpk = Math.Abs(maxVals[0] - minVals[0]);
                }
                catch (IndexOutOfRangeException)
                {
                    Channels[chIndex].pkpk = double.PositiveInfinity;
                }
            }
        }

		/// <summary>
		/// Shows an up or down arrow when zero lies off the axis's range. Otherwise it places the
		/// zero marker at zero, measured in grid divisions from the bottom. Custom divisions 0, 1
		/// and 2 belong to channel 1, channel 2 and math.
		/// </summary>
		private void refreshZeroIndicators(YAxis yAxis)
		{
			if(yAxis.Equals(yAxisCh1) && switch_enableCh1.Value)
			{
					// A range that ends at or below zero means zero is above the visible area, so
					// the up arrow shows.
					if(yAxisCh1.Range.Maximum <= 0)
					{
						pictureBox_ch1Dn.Visible = false;
						pictureBox_ch1Up.Visible = true;
						pictureBox_ch1Up.BringToFront();
						if(yAxis_grid.CustomDivisions.Count > 0)
						{
                            yAxis_grid.CustomDivisions[0].LabelVisible = false;
                            yAxis_grid.CustomDivisions[0].TickVisible = false;
						}
					}
					else if(yAxisCh1.Range.Minimum >= 0)
					{
						pictureBox_ch1Dn.Visible = true;
						pictureBox_ch1Dn.BringToFront();
						pictureBox_ch1Up.Visible = false;
						if(yAxis_grid.CustomDivisions.Count > 0)
						{
                            yAxis_grid.CustomDivisions[0].LabelVisible = false;
                            yAxis_grid.CustomDivisions[0].TickVisible = false;
						}
					}
					else //Ranges include 0
					{
						pictureBox_ch1Dn.Visible = false;
						pictureBox_ch1Up.Visible = false;
						if(yAxis_grid.CustomDivisions.Count > 0)
						{
                            yAxis_grid.CustomDivisions[0].LabelVisible = true;
                            yAxis_grid.CustomDivisions[0].TickVisible = true;
						}

						// The grid has 10 divisions. For a range of -2 to 6, the marker is at 2/8
						// × 10 = 2.5 divisions from the bottom.
						double val = Math.Abs(yAxisCh1.Range.Minimum)/(yAxisCh1.Range.Maximum - yAxisCh1.Range.Minimum) * 10;
						if(yAxis_grid.CustomDivisions.Count != 0)  yAxis_grid.CustomDivisions[0].Value = val;
					}
			}
			else if (yAxis.Equals(yAxisCh2) && switch_enableCh2.Value)
			{
				if(yAxisCh2.Range.Maximum <= 0)
				{
					pictureBox_ch2Dn.Visible = false;
					pictureBox_ch2Up.Visible = true;
					pictureBox_ch2Up.BringToFront();
					if(yAxis_grid.CustomDivisions.Count > 0)
					{
                        yAxis_grid.CustomDivisions[1].LabelVisible = false;
                        yAxis_grid.CustomDivisions[1].TickVisible = false;
                    }
				}
				else if(yAxisCh2.Range.Minimum >= 0)
				{
					pictureBox_ch2Dn.Visible = true;
					pictureBox_ch2Up.Visible = false;
					pictureBox_ch2Dn.BringToFront();
					if(yAxis_grid.CustomDivisions.Count > 0)
					{
                        yAxis_grid.CustomDivisions[1].LabelVisible = false;
                        yAxis_grid.CustomDivisions[1].TickVisible = false;
                    }
				}
				else //Ranges include 0
				{
					pictureBox_ch2Dn.Visible = false;
					pictureBox_ch2Up.Visible = false;
					if(yAxis_grid.CustomDivisions.Count > 0)
					{					
                        yAxis_grid.CustomDivisions[1].LabelVisible = true;
                        yAxis_grid.CustomDivisions[1].TickVisible = true;
                    }

					// Same placement rule as channel 1, using division 1.
					double val = Math.Abs(yAxisCh2.Range.Minimum)/(yAxisCh2.Range.Maximum - yAxisCh2.Range.Minimum) * 10;
					yAxis_grid.CustomDivisions[1].Value = val;
				}
			}
			else if (yAxis.Equals(yAxisMath) && switch_enableMath.Value)
			{
				if(yAxisMath.Range.Maximum <= 0)
				{
					pictureBox_mathDn.Visible = false;
					pictureBox_mathUp.Visible = true;
					pictureBox_mathUp.BringToFront();
					if(yAxis_grid.CustomDivisions.Count > 0)
					{
                        yAxis_grid.CustomDivisions[2].LabelVisible = false;
                        yAxis_grid.CustomDivisions[2].TickVisible = false;
                    }
				}
				else if(yAxisMath.Range.Minimum >= 0)
				{
					pictureBox_mathDn.Visible = true;
					pictureBox_mathUp.Visible = false;
					pictureBox_mathDn.BringToFront();
					if(yAxis_grid.CustomDivisions.Count > 0)
					{
                        yAxis_grid.CustomDivisions[2].LabelVisible = false;
                        yAxis_grid.CustomDivisions[2].TickVisible = false;
                    }
				}
				else //Ranges include 0
				{
					pictureBox_mathDn.Visible = false;
					pictureBox_mathUp.Visible = false;
					if(yAxis_grid.CustomDivisions.Count > 0)
					{					
                        yAxis_grid.CustomDivisions[2].LabelVisible = true;
                        yAxis_grid.CustomDivisions[2].TickVisible = true;
                    }

					// Same placement rule for the math axis, using division 2.
					double val = Math.Abs(yAxisMath.Range.Minimum)/(yAxisMath.Range.Maximum - yAxisMath.Range.Minimum) * 10;
					yAxis_grid.CustomDivisions[2].Value = val;
				}
			}
		}
        /// <summary>
        /// Parses text of the form number, space, unit, using the invariant culture. A
        /// one-character unit returns the number unscaled, and a longer unit is scaled by its first
        /// character. For example, "500 mV" gives 0.5 and "2 ks" gives 2000.
        /// </summary>
        private double interpretUnits(string input)
        {
            try
            {
                // Splits at the first space only. Text with no space leaves no second piece, so
                // that index throws and the error is reported as a parse failure.
                string[] pieces = input.Split(new char[] { ' ' }, 2);
                double number = Convert.ToDouble(pieces[0], System.Globalization.CultureInfo.InvariantCulture);

                if (pieces[1].Length == 1)
                    return number;

                string unit = pieces[1].Substring(0, 1);

                if (unit.Equals("m"))
                {
                    return number / 1000;
                }
                else if (unit.Equals("μ") || unit.Equals("u"))
                {
                    return number / 1000000;
                }
                else if (unit.Equals("n"))
                {
                    return number / 1000000000;
                }
                else if (unit.Equals("p"))
                {
                    return number / 1000000000000;
                }
                else if (unit.Equals("k"))
                {
                    return number * 1000;
                }
                else if (unit.Equals("M"))
                {
                    return number * 1000000;
                }
                else if (unit.Equals("G"))
                {
                    return number * 1000000000;
                }
                else
                    throw new ApplicationException("Invalid units specified");
            }
            catch (Exception ex)
            {
                // Every failure, including an unknown prefix, comes out as "Could not parse value"
                // with the cause as its inner exception.
                throw new ApplicationException("Could not parse value", ex);
            }
        }

		/// <summary>
		/// The button's colour is its state. Lime means stopped and red means running; orange with
		/// the button disabled marks a start or stop in progress, so clicks cannot overlap. The
		/// sender must be a Button.
		/// </summary>
		internal void button_startStop_Click(object sender, EventArgs e)
		{
			Button button_startStop = (Button)sender;
			if(button_startStop.BackColor == System.Drawing.Color.Lime)
			{
				button_startStop.BackColor = System.Drawing.Color.Orange;
				button_startStop.Enabled = false;
				button_startStop.Refresh();

				//Disable the sample/div UpDown

				switch_samplingDiv.Enabled = false;


				// Trigger mode index 3 is single trigger, which ends the worker loop after one
				// drawn frame.
				if(comboBox_triggerMode.SelectedIndex == 3) SingleTrigger = true;

                USBDevice.AnalogStream.TriggerLevel = triggerCursor.YPosition;
				// ScopeRun is set before the thread starts, so its first loop check passes, and
				// the stream is started before the first GetData.
				ScopeRun = true;
			
				USBDevice.AnalogStream.Start();
				// Reapplies the current time/div selection after the stream starts.
				comboBox_timeDiv_SelectedIndexChanged(null, null);
				// A Thread cannot be started twice, so only a never-started thread is reused and
				// any other case creates a new one.
				if((ScopeThread.ThreadState & System.Threading.ThreadState.Unstarted) > 0)
				{
					//Not started yet
					ScopeThread.Start();
				}
				else
				{
					//Fresh Start
					ThreadStart threadStart = new ThreadStart(scopeThreadTask);
					ScopeThread = new Thread(threadStart);
					ScopeThread.Priority = ThreadPriority.Normal;
					// A background thread does not keep the process alive.
					ScopeThread.IsBackground = true;
					ScopeThread.Name = "Scope Data Collector";
					ScopeThread.Start();
				}

	
				button_startStop.Text = "Stop";
				button_startStop.BackColor = System.Drawing.Color.Red;
				button_startStop.Enabled = true;
				button_startStop.Refresh();
			}
			else
			{
				button_startStop.BackColor = System.Drawing.Color.Orange;
				button_startStop.Enabled = false;
				button_startStop.Refresh();
				// Clearing ScopeRun lets the worker's frame wait and loop exit, so Join can
				// return.
				ScopeRun = false;
				// If the join times out, only the stream is stopped, and the button stays orange
				// and disabled.
				if(ScopeThread.Join(5000))
				{
					USBDevice.AnalogStream.Stop();
					button_startStop.Text = "Start";
					button_startStop.BackColor = System.Drawing.Color.Lime;
					button_startStop.Enabled = true;
					button_startStop.Refresh();
					led_redrawing.Value = false;
					label_triggerStatus.BackColor = System.Drawing.Color.FromKnownColor(System.Drawing.KnownColor.Control);
					label_triggerStatus.Text = "";
					label_triggerStatus.Refresh();
				}
				else
				{
					USBDevice.AnalogStream.Stop();
				}
				// The sampling control is re-enabled whether or not the join succeeded.
				switch_samplingDiv.Enabled = true;
			}

		}



		/// <summary>
		/// Turns channel 1's controls, plot, cursors, zoom trace and overlays on or off together
		/// with the enable switch.
		/// </summary>
		internal void switch_enableCh1_StateChanged(object sender, ActionEventArgs e)
		{
			bool val = switch_enableCh1.Value;
			comboBox_voltsDivCh1.Enabled = val;
			comboBox_couplingCh1.Enabled = val;
			// The input selector is enabled only when the device reports the ScopeCh1SelectInput
			// feature.
			comboBox_inputCh1.Enabled = (device.USBDriver.SupportsFeature("ScopeCh1SelectInput") & val);
			yAxis_grid.CustomDivisions[0].TickVisible = val;
			yAxis_grid.CustomDivisions[0].LabelVisible = val;
			if(!val)
			{
				ch1Plot.Visible = false;
				pictureBox_ch1Dn.Visible = false;
				pictureBox_ch1Up.Visible = false;
				label_ch1pos.Visible = false;
				userCursorCh1_1.Visible = false;
				userCursorCh1_2.Visible = false;
				userCursorZoom_ch1_1.Visible = false;
				userCursorZoom_ch1_2.Visible = false;
				label_zoomCh1VDiv.Visible = false;

				ch1Plot_saved1.Visible = false;
				ch1Plot_saved2.Visible = false;
				waveformPlot_zoom_ch1.Visible = false;
				plotCh1_zoom_saved1.Visible = false;
				plotCh1_zoom_saved2.Visible = false;
				winVerticalScrollBar_ch1VoltsDiv.Enabled = false;
			}
			else
			{
				// Zero markers are refreshed before the plot is shown, while the switch already
				// reads enabled, because refreshZeroIndicators checks that switch.
				refreshZeroIndicators(yAxisCh1);
				ch1Plot.Visible = true;
				label_ch1pos.Visible = true;
				// Cursors and saved overlays come back only if their own options are still
				// checked.
				if(checkBox_enableCursors.Checked)
				{
					userCursorCh1_1.Visible = true;
					userCursorCh1_2.Visible = true;
					userCursorZoom_ch1_1.Visible = true;
					userCursorZoom_ch1_2.Visible = true;
				}
				// Replays the current volts/div selection to restore channel 1's vertical scale.
				comboBox_voltsDiv_SelectionChangeCommitted(comboBox_voltsDivCh1, null);

				waveformPlot_zoom_ch1.Visible = true;
				if(checkTool_zoom.Checked)
				{
					label_zoomCh1VDiv.Visible = true;
				}

				if(checkMenuItem_displayOverlay1.Checked)
				{
					ch1Plot_saved1.Visible = true;
					plotCh1_zoom_saved1.Visible = true;
				}

				if(checkMenuItem_displayOverlay2.Checked)
				{
					ch1Plot_saved2.Visible = true;
					plotCh1_zoom_saved2.Visible = true;
				}


				winVerticalScrollBar_ch1VoltsDiv.Enabled = true;
			}
			// The timebase is reapplied only once the time/div box has text.
			if(comboBox_timeDiv.Text != "") comboBox_timeDiv_SelectedIndexChanged(null, null);
			button_ch1Up.Enabled = val;
			button_ch1Dn.Enabled = val;
			button_zeroCh1.Enabled = val;
		}
	}
}
