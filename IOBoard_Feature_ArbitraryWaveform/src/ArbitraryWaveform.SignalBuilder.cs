/*
 * Builds arbitrary output waveforms for each analog output channel from component signals and
 * previews them. Buttons create sine, triangle, sawtooth, square, DC, noise, audio and CSV signals
 * and add them to the builder channel selected in the signal builder tabs; .wav and CSV files are
 * first decoded into per-channel arrays. A change to a channel's signals starts a background
 * thread that regenerates every channel's preview through the synchronized generate_samples and
 * posts the plotting back with BeginInvoke. A plot data change then updates the channel's buffer
 * size and spectrum, and continuation plots pad shorter channels to the longest duration. The
 * arrays builderChannels, plots, plot_exts, fft_plots, signal_generators and channelControls are
 * all indexed by channel number.
 */
using System;
using System.Drawing;
using System.Collections;
using System.Text;
using System.Windows.Forms;

using System.Drawing.Printing;

using PlugIn;

using NationalInstruments.Analysis.SpectralMeasurements;
using NationalInstruments.Analysis.Dsp;
using NationalInstruments.UI;
using NationalInstruments.UI.WindowsForms;

using Xceed.SmartUI;

namespace IOBoard_Feature_ArbitraryWaveform
{
	/// <summary>
	/// User control that plugs into the PlugIn Framework to build and generate arbitrary output waveforms
	/// </summary>
	public partial class ArbitraryWaveform : System.Windows.Forms.UserControl, FeatureControl
	{
		/// <summary>
		/// Lets the user draw on the selected channel's preview while the left button is held and
		/// the drawing flag is set. Each move maps the pointer to a preview sample and writes the
		/// value there, joining it to the previous point with a straight line so fast strokes leave
		/// no gaps. The edited data is replotted, and the channel is greyed out until restored.
		/// </summary>
		private void waveformGraph1_PlotAreaMouseMove(object sender, MouseEventArgs e)
		{
			if (e.Button == MouseButtons.Left && waveformGraph1_Drawing) {
				double x;
				double y;
				// The preview is plotted at the plotting rate, so its samples are that far apart.
				double sampleDeltaT = 1.0 / builderChannels[tabStrip_channels.SelectedIndex].calc_rate_for_plots();
				InverseMap(plots[tabStrip_channels.SelectedIndex], e.X, e.Y, out x, out y);
				// Dividing the time by the sample interval turns it into a sample position; the
				// clamp below puts pointers past either end on the first or last sample.
				x /= sampleDeltaT;
				double[] yData = ((XYPlot) plots[tabStrip_channels.SelectedIndex]).GetYData();
				int thisIndex = Math.Min(Math.Max(0, (int) x), yData.Length-1);

				// A negative previous index means no stroke point is held yet, so only this sample
				// is set; the same index twice also just overwrites it.
				if(waveformGraph1_PrevIndex < 0 || waveformGraph1_PrevIndex == thisIndex) {
					yData[thisIndex] = y;
				} else {
					// Fills from the previous index toward the current one, excluding the current
					// one. For example, index 10 at 1.0 followed by index 14 at 3.0 gives slope
					// 0.5 and writes 1.0, 1.5, 2.0 and 2.5 into samples 10 to 13. Sample 14 gets
					// its value when it starts the next segment. A leftward stroke steps by -1,
					// and the slope's formula still holds.
					double slope = (y - waveformGraph1_PrevY) / (thisIndex - waveformGraph1_PrevIndex);
					int direction;
					if( waveformGraph1_PrevIndex < thisIndex) direction = 1;
					else direction = -1;

					for(int i = waveformGraph1_PrevIndex; i != thisIndex; i += direction)
						yData[i] = waveformGraph1_PrevY + slope * (i - waveformGraph1_PrevIndex);
				}
				// Remembered so the next move event can draw a line from this point.
				waveformGraph1_PrevIndex = thisIndex;
				waveformGraph1_PrevY = y;

				// Disable autoscaling
				plots[tabStrip_channels.SelectedIndex].YAxis.Mode = AxisMode.Fixed;

				// plot, and gray out miniplot
				plots[tabStrip_channels.SelectedIndex].PlotY(yData, 0, sampleDeltaT);

				// Clicking the greyed-out channel runs signalBuilderChannel_GreyedOutClicked,
				// which regenerates the waveform and discards the drawing.
				builderChannels[tabStrip_channels.SelectedIndex].GreyedOutText = "To restore generated waveform, click here. Any changes drawn on this channel will be lost";
				builderChannels[tabStrip_channels.SelectedIndex].GreyedOut = true;

			}
		}
		/// <summary>
		/// Converts a pixel position into axis values by linear interpolation across the plot area.
		/// For example, with an X range of 0 to 0.01 and a plot area from pixel 50 to 450, pixel
		/// 250 is halfway and gives 0.005. Y is measured from the bottom edge because screen Y
		/// grows downward while axis values grow upward.
		/// </summary>
		private void InverseMap(WaveformPlot plot, int x, int y, out double xValue, out double yValue)
		{
			WaveformGraph g = (WaveformGraph) plot.Owner;
			xValue = (plot.XAxis.Range.Maximum - plot.XAxis.Range.Minimum) * ((double) (x - g.PlotAreaBounds.Left) / ((double) (g.PlotAreaBounds.Right - g.PlotAreaBounds.Left)))
				+ plot.XAxis.Range.Minimum;
			yValue = (plot.YAxis.Range.Maximum - plot.YAxis.Range.Minimum) * ((double) (g.PlotAreaBounds.Bottom - y) / (g.PlotAreaBounds.Bottom - g.PlotAreaBounds.Top))
				+ plot.YAxis.Range.Minimum;
		}
		private void waveformGraph1_XAxisRangeChanged(object sender, NationalInstruments.UI.XAxisEventArgs e)
		{
		}
		
		/// <summary>
		/// The device's output channel converts the chosen rate string into the number stored on
		/// the builder channel.
		/// </summary>
		private void channelControls_SampleRateChanged(int index, string NewSampleRate)
		{
			builderChannels[index].SampleRate = USBDevice.AnalogOut.Channels[index].SampleRateStringToDouble(NewSampleRate);
		}
		/// <summary>
		/// Finds which main plot raised the event by reference comparison; a plot not in plots
		/// finds no match and is ignored. For a match it shows the sample count as the channel's
		/// buffer size and recomputes the spectrum.
		/// </summary>
		private void waveformGraph1_PlotDataChanged(object sender, NationalInstruments.UI.XYPlotDataChangedEventArgs e)
		{
			int index = -1;
			for(int i = 0; i < plots.Length; i++) {
				if(e.Plot == plots[i]) {
					index = i;
				}
			}
			if(index < 0 ) return;

			channelControls[index].CurrentBufferSize = ((XYPlot) plots[index]).GetYData().Length;

			replot_fft(index);
		}
		/// <summary>
		/// Draws a continuation after a channel's preview so every channel appears to run as long
		/// as the longest one. It starts at the time of the last sample and uses the preview
		/// spacing. One-shot holds the last value, continuous looping repeats the waveform from its
		/// first sample, and any other loop type leaves the points after the first at zero.
		/// </summary>
		private void replot_continuation(int index)
		{
			double[] yData = ((XYPlot) plots[index]).GetYData();

			if(yData.Length <= 0) return;

			// dT is the sample interval of the plotting rate.
			double plotRate = builderChannels[index].calc_rate_for_plots();
			double dT = 1.0 / plotRate;
			
			// Find max duration
			double maxDuration = (yData.Length - 1) * dT;
			for(int i = 0; i < plots.Length; i++) {
				if(i != index) {
					double d = builderChannels[i].NumberOfSamplesAtRate(plotRate) * dT;
					if(d > maxDuration) maxDuration = d;
				}
			}

			// Extra points needed to reach the longest duration, rounded up. For example, with dT
			// 0.001 s, 101 own samples (0.1 s) and another channel lasting 0.2 s, this gives 100.
			// When this channel is the longest, its old continuation is cleared instead.
			int continuationPoints = (int) Math.Ceiling((maxDuration - ((yData.Length - 1) * dT)) / dT);
			if(continuationPoints <= 0) {
				plot_exts[index].ClearData();
				return;
			}
			double[] continuation = new double[continuationPoints];
			// The first point repeats the last preview sample, so the continuation joins the
			// preview without a gap.
			continuation[0] = yData[yData.Length - 1];
			if(channelControls[index].Loop == ChannelControls_Control.LoopType.OneShot) {
				for(int i = 1; i < continuation.Length; i++) {
					continuation[i] = yData[yData.Length - 1];
				}
			} else if(channelControls[index].Loop == ChannelControls_Control.LoopType.LoopContinuous) {
				for(int i = 1; i < continuation.Length; i++) {
					// Index i-1 makes point 1 equal to sample 0, so the waveform restarts right
					// after the repeated last sample and wraps every yData.Length points.
					continuation[i] = yData[(i - 1) % yData.Length];
				}
			}
			plot_exts[index].PlotY(continuation, (yData.Length - 1) * dT, dT);
		}
		/// <summary>
		/// Computes the amplitude spectrum of five repeats of channel i at its real output rate and
		/// plots it on the frequency-domain graph. More samples give a finer frequency step. Fewer
		/// than two samples, as from an empty channel's single 0, leave the FFT plot unchanged.
		/// </summary>
		private void replot_fft(int i)
		{
			double[] time = generate_samples(i, builderChannels[i].SampleRate, 5);
			if(time.Length < 2) return;

			waveformGraph_frequencyDomain.Cursor = Cursors.WaitCursor;
				
			double coherentGain = 0;
			double NENBW = 0;
			double[] doubleData;
			double[] spectrum = new double[time.Length];
			double[] FFTPower = new double[time.Length];

			double sampleDeltaT = 1.0 / builderChannels[i].SampleRate;

			// With the axis in kHz, the interval is given in milliseconds, so the frequency step
			// comes out in kHz; for example, 1e-5 s becomes 0.01.
			if(waveformPlot_fft1.XAxis.Caption.Equals("kHz")) sampleDeltaT *= 1000.0;

			double FFTdF = 1.0;
			StringBuilder ampUnitString = new StringBuilder("V");

			ScaledWindow FFTWindow = ScaledWindow.CreateHanningWindow();
			SpectrumType spectrumType = SpectrumType.Amplitude;
			ScalingMode scalingMode = ScalingMode.Linear;
			DisplayUnits displayUnitsForAxis = DisplayUnits.VoltsPeak;
			
			// The window's coherent gain and equivalent noise bandwidth are reported here and used
			// by the unit conversion below.
			FFTWindow.Apply(time, out coherentGain, out NENBW);
			// A failure is ignored, and the conversion then runs on whatever spectrum and FFTdF
			// hold. They start as a zero array of the sample length and 1.0.
			try {
				Measurements.AmplitudePhaseSpectrum(time, true, sampleDeltaT, out spectrum, out FFTPower, out FFTdF);
			} catch(System.Exception) {
			}
			doubleData = Measurements.SpectrumUnitConversion(
				spectrum,
				spectrumType,
				scalingMode, 
				displayUnitsForAxis,
				FFTdF, 
				coherentGain,
				NENBW, ampUnitString);

			// Plotted from 0 Hz with one point per frequency step.
			fft_plots[i].PlotY(doubleData, 0.0, FFTdF);
			waveformGraph_frequencyDomain.Cursor = Cursors.Default;
		}
		private void channelControls_Control_LoopTypeChanged(int index, ChannelControls_Control.LoopType NewLoopType)
		{
			// Only the continuation depends on the loop type, so the preview itself is not
			// regenerated.
			replot_continuation(index);
		}
		/// <summary>
		/// Unless skip_signal_regeneration is set, rebuilds the previews on a background thread so
		/// generation does not block the interface; a background thread does not keep the process
		/// alive on exit. The channel's label then reports samples lost to the device buffer size
		/// and to the DMA block size.
		/// </summary>
		private void signalBuilderChannel_SignalsChanged(int Index)
		{
			if(skip_signal_regeneration) return;
			System.Threading.Thread thread = new System.Threading.Thread(new System.Threading.ParameterizedThreadStart(SignalBuilderThread));
			thread.IsBackground = true;
			// The index is passed on, but SignalBuilderThread rebuilds every channel.
			thread.Start(Index);

			// Handle and visually indicate if signals are being truncated from the buffer
			int numSamples = builderChannels[Index].NumberOfSamples;
			int blockSize = USBDevice.AnalogOut.Channels[Index].DMABlockSize;
			// Positive when the channel needs more samples than the device buffer holds.
			int bufferClipCount = numSamples - USBDevice.AnalogOut.Channels[Index].BufferSize;
			int blockClipCount = 0;
			// Samples past the last whole DMA block count as cut, and a waveform no longer than
			// one block loses none. For example, 3000 samples with a 1024 block and a 4096 buffer
			// give no buffer clipping and 3000 - 2048 = 952 block-clipped samples.
			if(numSamples > blockSize) blockClipCount = numSamples % blockSize;
			StringBuilder truncationText = new StringBuilder();
			if(bufferClipCount > 0) truncationText.Append(bufferClipCount + " samples truncated due to buffer limits.");
			if(bufferClipCount > 0 && blockClipCount > 0) truncationText.Append("\n");
            if(blockClipCount > 0) truncationText.Append(blockClipCount + " samples truncated due to block size limits.");
			if(bufferClipCount > 0 || blockClipCount > 0) truncationText.Append("\nConsider reducing Sample Rate setting.");
			// An empty string clears the label when nothing is truncated.
			channelControls[Index].label_truncation.Text = truncationText.ToString();
		}
		/// <summary>
		/// Runs on the thread started by signalBuilderChannel_SignalsChanged and rebuilds every
		/// channel's preview, not only the passed one. Samples are generated here, but every plot
		/// update is posted to the UI thread with BeginInvoke, because controls may only be touched
		/// from the thread that created them.
		/// </summary>
		private void SignalBuilderThread(object passed_index)
		{
			// The window may be closed while this thread still runs; its handle is gone then
			// and BeginInvoke throws, and there is nothing left to draw.
			try {
			for(int i = 0; i < builderChannels.Length; i++) {
				// Protection against race condition
				if(builderChannels[i] == null) continue;
				if(builderChannels[i].NumberOfSamples > 0) {

					// Generate the samples
					double rate = builderChannels[i].calc_rate_for_plots();
					double[] samples = generate_samples(i, rate, 1);

					// Draw the initial portion of the plot
					BeginInvoke( new delegate_PlotY(plots[i].PlotY), new object[] {samples, 0, 1.0 / rate} );

					// Draw the "Continuation" area of the plot
					BeginInvoke( new delegate_replot_continuation(replot_continuation), new object[] {i});
				} else {
					// Clear all plots
					BeginInvoke( new delegate_ClearData(plots[i].ClearData));
					// An empty channel has all three of its plots cleared, and a single 0.0 is
					// then appended to the main plot, leaving a flat trace.
					BeginInvoke( new delegate_ClearData(plot_exts[i].ClearData));
					BeginInvoke( new delegate_ClearData(fft_plots[i].ClearData));
					BeginInvoke( new delegate_PlotYAppend(plots[i].PlotYAppend), new object[] {0.0});
				}
			}
			} catch(InvalidOperationException) {
			}
		}
		/// <summary>
		/// Builds the signal generator from the channel's current signal list and generates
		/// numCycles repeats, capped at the device buffer size. Every sample is snapped to the
		/// nearest voltage the output channel can produce. An empty channel yields a single 0.
		/// The regeneration threads and the UI thread share the generators, so one call runs at a time.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
		private double[] generate_samples(int index, double sampleRate, int numCycles)
		{
			// Requery the signal generator to get new buffer:
			double[] samples;
			if(builderChannels[index].NumberOfSamples > 0) {
				// Reloads the generator with the channel's current signals and resets it before
				// its rate and length are set.
				signal_generators[index].Signals.Clear();
				signal_generators[index].Signals.AddRange(builderChannels[index].Signals);
				signal_generators[index].Reset();

				signal_generators[index].SamplingRate = sampleRate;
				// The length is numCycles times the channel's samples at this rate, capped at the
				// buffer. For example, 1000 samples per cycle and five cycles request 5000, and a
				// 4096 buffer cuts this to 4096.
				signal_generators[index].NumberOfSamples = (long) Math.Min(numCycles * builderChannels[index].NumberOfSamplesAtRate(sampleRate), 
					USBDevice.AnalogOut.Channels[index].BufferSize);
				samples = signal_generators[index].Generate();
			} else {
				samples = new double[] {0};
			}

			// Snapping every sample makes the previews and the spectrum show only levels the
			// output channel can produce.
			for(int i = 0; i < samples.Length; i++) {
				samples[i] = USBDevice.AnalogOut.Channels[index].FindNearestVoltage(samples[i]);
			}
			return samples;
		}

		/// <summary>
		/// A hand-drawn channel's samples at the channel rate: the drawing was made on the preview,
		/// plotted at calc_rate_for_plots(), so it is read back by linear interpolation over the
		/// length generate_samples would give.
		/// </summary>
		private double[] drawn_samples(int index)
		{
			double[] drawn = plots[index].GetYData();
			// Preview points per output sample. For example, a 10 kHz plotting rate and a 40 kHz
			// sample rate give 0.25, so sample 5 sits at 1.25 and takes drawn[1] plus a quarter of
			// the rise to drawn[2].
			double step = builderChannels[index].calc_rate_for_plots() / builderChannels[index].SampleRate;
			double[] samples = new double[Math.Min(builderChannels[index].NumberOfSamples, USBDevice.AnalogOut.Channels[index].BufferSize)];
			for(int k = 0; k < samples.Length; k++) {
				double pos = k * step;
				// Positions past the end of the drawing are clamped to its last point, which is
				// then held.
				int j = Math.Min((int) pos, drawn.Length - 1);
				samples[k] = j + 1 < drawn.Length ? drawn[j] + (drawn[j + 1] - drawn[j]) * (pos - j) : drawn[j];
			}
			return samples;
		}

		private void tabStrip_stdwaves_SelectionChanged(object sender, ActiproSoftware.UIStudio.TabStrip.TabStripPageEventArgs e)
		{
		}

		/// <summary>
		/// Undoes a drawing. The channel stops being greyed out, the selected tab's Y axis returns
		/// to loose autoscaling after drawing fixed it, and the waveform is regenerated from the
		/// signal list, overwriting the drawn data.
		/// </summary>
		private void signalBuilderChannel_GreyedOutClicked(int index)
		{
			builderChannels[index].GreyedOut = false;
			// Restore Autoscale
			plots[tabStrip_channels.SelectedIndex].YAxis.Mode = AxisMode.AutoScaleLoose;

			// Restore generated waveform
			signalBuilderChannel_SignalsChanged(index);
		}

		private void button_addSine_Click(object sender, System.EventArgs e)
		{
			// The amplitude box value is halved before it becomes the signal amplitude, so 2.0
			// becomes 1.0; the triangle, sawtooth and square buttons do the same. The signal goes
			// to the channel selected in the signal builder's tab strip.
			SineSignal_WithOffset ss = new SineSignal_WithOffset(frequencyTextBox_sine.Value, voltageTextBox_amplitudeSine.Value / 2.0, phaseTextBox_sine.Value, voltageTextBox_offsetSine.Value);
			builderChannels[tabStrip_SignalBuilderChannels.SelectedIndex].AddSignal(ss);
		}

		private void button_addTriangle_Click(object sender, System.EventArgs e)
		{
			TriangleSignal_WithOffset ts = new TriangleSignal_WithOffset(frequencyTextBox_triangle.Value, voltageTextBox_amplitudeTriangle.Value / 2.0, phaseTextBox_triangle.Value, voltageTextBox_offsetTriangle.Value);
			builderChannels[tabStrip_SignalBuilderChannels.SelectedIndex].AddSignal(ts);
		}

		private void button2_Click(object sender, System.EventArgs e)
		{
			SawtoothSignal_WithOffset ss = new SawtoothSignal_WithOffset(frequencyTextBox_sawtooth.Value, voltageTextBox_amplitudeSawtooth.Value / 2.0, phaseTextBox_sawtooth.Value, voltageTextBox_offsetSawtooth.Value);
			builderChannels[tabStrip_SignalBuilderChannels.SelectedIndex].AddSignal(ss);
		}

		private void button_addNoise_Click(object sender, System.EventArgs e)
		{
			// The duration box is in milliseconds, so 250 becomes 0.25 s.
			double duration = 1e-3 * (double) numericUpDown_noiseDuration.Value;
			// With manual seeding chosen, each noise type is built with the seed box value;
			// otherwise the constructor without a seed is used. Gaussian noise takes a standard
			// deviation and the others an amplitude. A type matching no case adds nothing.
			switch(comboBox_noiseType.SelectedItem.ToString()) {
				case "Gaussian":
				if(radioButton_noise_manualSeed.Checked)
				{
					GaussianNoiseSignal_WithStdDevAndDuration gn = new GaussianNoiseSignal_WithStdDevAndDuration((double) numericUpDown_gaussianStdDev.Value, duration, (int) numericUpDown_noise_seed.Value);
					builderChannels[tabStrip_SignalBuilderChannels.SelectedIndex].AddSignal(gn);
				} else {
					GaussianNoiseSignal_WithStdDevAndDuration gn = new GaussianNoiseSignal_WithStdDevAndDuration((double) numericUpDown_gaussianStdDev.Value, duration);
					builderChannels[tabStrip_SignalBuilderChannels.SelectedIndex].AddSignal(gn);
				}
					break;
				case "Uniform":
					if(radioButton_noise_manualSeed.Checked) 
					{
						UniformNoiseSignal_WithAmplitudeAndDuration un = new UniformNoiseSignal_WithAmplitudeAndDuration(voltageTextBox_amplitudeNoise.Value, duration, (int) numericUpDown_noise_seed.Value);
						builderChannels[tabStrip_SignalBuilderChannels.SelectedIndex].AddSignal(un);
					} else
					{
						UniformNoiseSignal_WithAmplitudeAndDuration un = new UniformNoiseSignal_WithAmplitudeAndDuration(voltageTextBox_amplitudeNoise.Value, duration);
						builderChannels[tabStrip_SignalBuilderChannels.SelectedIndex].AddSignal(un);
					}
					break;
				case "White":
					if(radioButton_noise_manualSeed.Checked) 
					{
						WhiteNoiseSignal_WithAmplitudeAndDuration wn = new WhiteNoiseSignal_WithAmplitudeAndDuration(voltageTextBox_amplitudeNoise.Value, duration, (int) numericUpDown_noise_seed.Value);
						builderChannels[tabStrip_SignalBuilderChannels.SelectedIndex].AddSignal(wn);
					} else
					{
						WhiteNoiseSignal_WithAmplitudeAndDuration wn = new WhiteNoiseSignal_WithAmplitudeAndDuration(voltageTextBox_amplitudeNoise.Value, duration);
						builderChannels[tabStrip_SignalBuilderChannels.SelectedIndex].AddSignal(wn);
					}
					break;
				case "Pink":
					if(radioButton_noise_manualSeed.Checked) 
					{
						PinkNoiseSignal_WithAmplitudeAndDuration pn = new PinkNoiseSignal_WithAmplitudeAndDuration(voltageTextBox_amplitudeNoise.Value, duration, (int) numericUpDown_noise_seed.Value);
						builderChannels[tabStrip_SignalBuilderChannels.SelectedIndex].AddSignal(pn);
					} else
					{
						PinkNoiseSignal_WithAmplitudeAndDuration pn = new PinkNoiseSignal_WithAmplitudeAndDuration(voltageTextBox_amplitudeNoise.Value, duration);
						builderChannels[tabStrip_SignalBuilderChannels.SelectedIndex].AddSignal(pn);
					}
					break;
			}
		}

		private void comboBox_noiseType_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			// Gaussian noise shows its standard deviation panel and disables the amplitude box it
			// does not use. Every other choice, including unknown ones, hides the panel and
			// enables the amplitude box.
			switch(comboBox_noiseType.SelectedItem.ToString()) {
				case "Gaussian":
					panel_gaussianNoise.Visible = true;
					voltageTextBox_amplitudeNoise.Enabled = false;
					break;
				case "Uniform":
					panel_gaussianNoise.Visible = false;
					voltageTextBox_amplitudeNoise.Enabled = true;
					break;
				case "White":
					panel_gaussianNoise.Visible = false;
					voltageTextBox_amplitudeNoise.Enabled = true;
					break;
				case "Pink":
					panel_gaussianNoise.Visible = false;
					voltageTextBox_amplitudeNoise.Enabled = true;
					break;
				default:
					panel_gaussianNoise.Visible = false;
					voltageTextBox_amplitudeNoise.Enabled = true;
					break;
			}
		}

		private void radioButton_noise_manualSeed_CheckedChanged(object sender, System.EventArgs e)
		{
			if(radioButton_noise_manualSeed.Checked) {
				numericUpDown_noise_seed.Enabled = true;
			} else {
				numericUpDown_noise_seed.Enabled = false;
			}
		}

		private void numericUpDown_squareDutyCycle_SizeChanged(object sender, System.EventArgs e)
		{
			// Keeps the percent label 6 pixels to the right of the duty-cycle box whenever the box
			// resizes.
			label_squareDutyCyclePercent.Left = numericUpDown_squareDutyCycle.Left + numericUpDown_squareDutyCycle.Width + 6;
		}

		private void button_addSquare_Click(object sender, System.EventArgs e)
		{
			SquareSignal_WithOffset sqs = new SquareSignal_WithOffset(frequencyTextBox_square.Value, voltageTextBox_amplitudeSquare.Value / 2.0, phaseTextBox_square.Value, (double) numericUpDown_squareDutyCycle.Value, voltageTextBox_offsetSquare.Value);
			builderChannels[tabStrip_SignalBuilderChannels.SelectedIndex].AddSignal(sqs);
		}

		private void button_addDC_Click(object sender, System.EventArgs e)
		{
			// The DC level is held for the given number of points.
			DCSignal dc = new DCSignal(voltageTextBox_DClevel.Value, (long) numericUpDown_DCpoints.Value);
			builderChannels[tabStrip_SignalBuilderChannels.SelectedIndex].AddSignal(dc);
		}

		/// <summary>
		/// Loads a .wav file, shows its format and prepares one audio signal per channel, stored in
		/// the add buttons' Tag fields. One channel enables only the left button, and two or more
		/// enable both. An invalid file yields null data and zero channels, so neither button is
		/// enabled and data is never indexed.
		/// </summary>
		private void button_audioBrowse_Click(object sender, System.EventArgs e)
		{
			OpenFileDialog dialog = new OpenFileDialog();
			dialog.CheckFileExists = true;
			dialog.CheckPathExists = true;
			dialog.DefaultExt = ".wav";
			dialog.DereferenceLinks = true;
			dialog.Filter = "Wave Files|*.wav|All Files|*.*";
			dialog.Title = "Select Wave File";
			dialog.ValidateNames = true;
			if(dialog.ShowDialog(this) == DialogResult.OK) {
				ushort numChannels;
				uint samplesPerSec, bitsPerSample;
				double[][] data = load_wav_file(dialog.FileName, out numChannels, 
					out samplesPerSec, out bitsPerSample);

				// Update the user information
				textBox_audioPath.Text = dialog.FileName;
				// Moving the caret to the end keeps the file name of a long path in view.
				textBox_audioPath.SelectionStart = textBox_audioPath.Text.Length;

				textBox_audioChannels.Text = numChannels.ToString();
				textBox_audioSampleRate.Text = samplesPerSec.ToString();
				textBox_bitsPerSample.Text = bitsPerSample.ToString();

				// Repaints the boxes at once, before the signals are built.
				textBox_audioChannels.Refresh();
				textBox_audioSampleRate.Refresh();
				textBox_bitsPerSample.Refresh();

				// Prepare the signals
				string[] pathArray = dialog.FileName.Split( new Char [] {'\\', '/'} );
				string leafName = pathArray[pathArray.Length - 1];

				button_audioAddLeft.Enabled = false;
				button_audioAddRight.Enabled = false;
				textBox_audioLeftSampleCount.Text = "";
				textBox_audioRightSampleCount.Text = "";
				// Reset to 2.0, then replaced by each loaded signal's own amplitude.
				voltageTextBox_amplitudeAudio_L.Value = 2.0;
				voltageTextBox_amplitudeAudio_R.Value = 2.0;

				if(numChannels >= 1) {
					button_audioAddLeft.Enabled = true;
					textBox_audioLeftSampleCount.Text = data[0].Length.ToString();
					AudioSignal leftSignal = new AudioSignal(data[0], (double) samplesPerSec);
					leftSignal.ChannelName = AudioSignal.eChannelName.Left;
					leftSignal.OriginalFileName = dialog.FileName;
					button_audioAddLeft.Tag = leftSignal;
					voltageTextBox_amplitudeAudio_L.Value = leftSignal.Amplitude;

					if(numChannels >= 2) {
						button_audioAddRight.Enabled = true;
						textBox_audioRightSampleCount.Text = data[1].Length.ToString();
						AudioSignal rightSignal = new AudioSignal(data[1], (double) samplesPerSec);
						rightSignal.ChannelName = AudioSignal.eChannelName.Right;
						rightSignal.OriginalFileName = dialog.FileName;
						button_audioAddRight.Tag = rightSignal;
						voltageTextBox_amplitudeAudio_R.Value = rightSignal.Amplitude;
					}
				}
			}
			
		}
		/// <summary>
		/// Reads a .wav file into one array per channel, with samples scaled to about -1 to 1 and
		/// the length limited by output channel 0's buffer size. For an unparseable or invalid file
		/// it shows a message and returns null with every out value zero.
		/// </summary>
		private double[][] load_wav_file(string path, out ushort numChannels, out uint samplesPerSec, out uint bitsPerSample)
		{
			Cursor = Cursors.WaitCursor;
			WaveReader wave = new WaveReader();
			try
			{
				// A parse failure is only reported; the header check below decides whether any
				// data is used.
				wave.ParseFile(path, false, USBDevice.AnalogOut.Channels[0].BufferSize);
			}
			catch
			{
				MessageBox.Show("Couldn't parse .wav file.");
			}

			if(wave.sGroupID != "RIFF" || wave.sRiffType != "WAVE" || wave.DataChunks.Length == 0) {
				MessageBox.Show("The selected file was not a valid .wav file.");
				numChannels = 0;
				samplesPerSec = 0;
				bitsPerSample = 0;
				Cursor = Cursors.Default;
				return null;
			}
			if(wave.fileTruncated) MessageBox.Show("File was only partially imported due to buffer size limitations.");

			
			double scale;
			// 8-bit samples use 128 as the scale once centred. Wider samples use 2^(bits-1), for
			// example 32768 for 16-bit.
			if(wave.FormatChunk.dwBitsPerSample == 8) scale = 128;
			else scale = Math.Pow(2, wave.FormatChunk.dwBitsPerSample - 1); // 2^n-1 (since signed)

			uint index;
			// Each array is sized for all chunks together, and the shared index carries over from
			// one data chunk to the next.
			double[][] doubles = new double[wave.FormatChunk.wChannels][];
			for(int i = 0; i < doubles.Length; i++) {
				doubles[i] = new double[wave.samplesPerChannelAllChunks];
			}

			index = 0;

			foreach(WaveReaderChunk_Data chunk in wave.DataChunks) {

				byte[] data = chunk.data;
				uint numSamples = chunk.dwChunkSize / wave.FormatChunk.wChannels / (wave.FormatChunk.dwBitsPerSample / 8);
				uint subIndex = 0;
				// Data is interleaved frame by frame, channel 0 first, and each sample is
				// little-endian, with byte j shifted left by 8j bits. The index bound stops
				// decoding once every channel array is full.
				for(uint i = 0; i < (ulong) data.Length && index < wave.samplesPerChannelAllChunks;) {
					int val = 0;
					for(int j = 0; j < wave.FormatChunk.dwBitsPerSample / 8; j++) {
						val |= data[i++] << j*8;
					}

					// 8-bit samples are special. for some reason they're unsigned
					if(wave.FormatChunk.dwBitsPerSample == 8) val -= 128;

					// convert val to float, sign-extended from the sample's bit depth
					int shift = 32 - (int) wave.FormatChunk.dwBitsPerSample;
					// For example, 16-bit bytes 0x00, 0x80 give 0x8000, which the shifts turn into
					// -32768, and dividing by 32768 gives -1.0. An 8-bit byte of 0 is centred to
					// -128 and also gives -1.0.
					doubles[subIndex++][index] = ((val << shift) >> shift) / scale;
					// After the frame's last channel, decoding moves to channel 0 of the next
					// sample index.
					if(subIndex >= wave.FormatChunk.wChannels) {
						subIndex = 0;
						index++;
					}
				} // end for each byte
			} // end for each data chunk

			Cursor = Cursors.Default;
			numChannels = wave.FormatChunk.wChannels;
			samplesPerSec = wave.FormatChunk.dwSamplesPerSec;
			bitsPerSample = wave.FormatChunk.dwBitsPerSample;
			return doubles;
		}

		/// <summary>
		/// Adds a clone of the prepared signal, so each addition is a separate object. The
		/// amplitude comes from the box beside the clicked button, which is found by the button's
		/// name.
		/// </summary>
		private void button_audioAdd_Click(object sender, System.EventArgs e)
		{
			AudioSignal addSignal = (AudioSignal) ((AudioSignal) ((Button) sender).Tag).Clone();
			switch( ((Button) sender).Name) {
				case "button_audioAddLeft":
					addSignal.Amplitude = voltageTextBox_amplitudeAudio_L.Value;
					break;

				case "button_audioAddRight":
					addSignal.Amplitude = voltageTextBox_amplitudeAudio_R.Value;
					break;
			}
			builderChannels[tabStrip_SignalBuilderChannels.SelectedIndex].AddSignal(addSignal);
		}

		/// <summary>
		/// Loads a CSV file and prepares a signal for each of up to two data columns, kept in the
		/// add buttons' Tag fields. The channel count shown excludes the time columns, and the
		/// right rate is shown only with two or more columns.
		/// </summary>
		private void button_csvBrowse_Click(object sender, System.EventArgs e)
		{
			OpenFileDialog dialog = new OpenFileDialog();
			dialog.CheckFileExists = true;
			dialog.CheckPathExists = true;
			dialog.DefaultExt = ".csv";
			dialog.DereferenceLinks = true;
			dialog.Filter = "CSV Files|*.csv|All Files|*.*";
			dialog.Title = "Select CSV File";
			dialog.ValidateNames = true;
			if(dialog.ShowDialog(this) == DialogResult.OK) {
				double sampling_rate_LT, sampling_rate_RT;
				double[][] data = load_csv_file(dialog.FileName, out sampling_rate_LT, out sampling_rate_RT);

				// Update the user information
				textBox_csvPath.Text = dialog.FileName;
				textBox_csvPath.SelectionStart = textBox_csvPath.Text.Length;

				textBox_csvChannels.Text = data.Length.ToString();
				textBox_csvLeftSampleRate.Text = sampling_rate_LT.ToString();
				if(data.Length >= 2) textBox_csvRightSampleRate.Text = sampling_rate_RT.ToString();
				else textBox_csvRightSampleRate.Text = "";
				textBox_csvChannels.Refresh();
				textBox_csvLeftSampleRate.Refresh();
				textBox_csvRightSampleRate.Refresh();

				// Prepare the signals
				string[] pathArray = dialog.FileName.Split( new Char [] {'\\', '/'} );
				string leafName = pathArray[pathArray.Length - 1];

				button_csvAddLeft.Enabled = false;
				button_csvAddRight.Enabled = false;
				textBox_csvLeftSampleCount.Text = "";
				textBox_csvRightSampleCount.Text = "";

				if(data.Length >= 1) {
					button_csvAddLeft.Enabled = true;
					textBox_csvLeftSampleCount.Text = data[0].Length.ToString();
					CSVSignal leftSignal = new CSVSignal(data[0], sampling_rate_LT);
					leftSignal.ChannelName = CSVSignal.eChannelName.Left;
					leftSignal.OriginalFileName = dialog.FileName;
					button_csvAddLeft.Tag = leftSignal;

					if(data.Length >= 2) {
						button_csvAddRight.Enabled = true;
						textBox_csvRightSampleCount.Text = data[1].Length.ToString();
						CSVSignal rightSignal = new CSVSignal(data[1], sampling_rate_RT);
						rightSignal.ChannelName = CSVSignal.eChannelName.Right;
						rightSignal.OriginalFileName = dialog.FileName;
						button_csvAddRight.Tag = rightSignal;
					}
				}
			}
		}
		/// <summary>
		/// Reads a header line and then data lines into one array per column. Column 0 is the left
		/// time base and a column headed "Time 2:" the right one. Their sample rates come from the
		/// times, and both time columns are then removed, leaving only data columns. The right rate
		/// is 0 when fewer than two remain.
		/// </summary>
		private double[][] load_csv_file(string path, out double sampling_rate_LT, out double sampling_rate_RT)
		{
			Cursor = Cursors.WaitCursor;
			ArrayList csvVariables = new ArrayList();
			int index_time_1 = 0;
			int index_time_2 = -1;
			using(CSVReader csvReader = new CSVReader(path)) {
				// Parse out the header line into csvVariablesArrayList
				string[] variableArray = csvReader.GetCSVLine();
				if(variableArray != null) {	
					for(int j = 0; j < variableArray.Length; j++) {
						csvVariables.Add(new ArrayList());
						if(variableArray[j] == "Time 2:") index_time_2 = j; 
					}
				}

				// Now parse out the file, line-by-line
				int numLines = 0;
				int bufferSize = USBDevice.AnalogOut.Channels[0].BufferSize;
				// The count is checked before a line is read, so at most bufferSize data lines are
				// kept and the first line past the limit is left for the check below.
				while( numLines++ < bufferSize && (variableArray = csvReader.GetCSVLine()) != null) {
					for(int j = 0; j < variableArray.Length; j ++) {
						// Empty cells are skipped, so a column can be shorter than the others. The
						// invariant culture makes a dot the decimal separator.
						if(variableArray[j] != "") 
							((ArrayList) csvVariables[j]).Add(System.Double.Parse(variableArray[j], System.Globalization.CultureInfo.InvariantCulture));
					}
				}
				// One more line past the limit means data was left out.
				if(csvReader.GetCSVLine() != null) MessageBox.Show("File was only partially imported due to buffer size limitations.");
			} // end stream
			ArrayList un_adapted_csvVariables = (ArrayList) csvVariables[index_time_1];
			// The rate is the number of intervals over the elapsed time; for example, 1000 times
			// from 0 to 0.999 s give 999 / 0.999 = 1000 samples per second.
			sampling_rate_LT = (un_adapted_csvVariables.Count - 1) / ((double) un_adapted_csvVariables[un_adapted_csvVariables.Count-1] - (double) un_adapted_csvVariables[0]);
			// Delete the time arrays in the list
			if(index_time_2 > -1) {
				ArrayList vars = (ArrayList) csvVariables[index_time_2];
				sampling_rate_RT = (vars.Count - 1) / ((double) vars[vars.Count-1] - (double) vars[0]);
				// Removed before column 0, so that removing column 0 cannot shift the position
				// index_time_2 points to.
				csvVariables.RemoveAt(index_time_2);
			} else {
				// Without a second time column, both channels use the first time base.
				sampling_rate_RT = sampling_rate_LT; 
			}
			csvVariables.RemoveAt(index_time_1);

			// Convert from ArrayList to double[]
			int i;
			for(i = 0; i < csvVariables.Count; i++) {
				csvVariables[i] = (double[]) ((ArrayList) csvVariables[i]).ToArray(typeof(double));
			}
			double[][] doubleData = (double[][]) csvVariables.ToArray(typeof(double[]));

			// Handle the case of only one channel
			if(csvVariables.Count < 2) sampling_rate_RT = 0;
			
			Cursor = Cursors.Default;
			return doubleData;
		}

		private void button_csvAdd_Click(object sender, System.EventArgs e)
		{
			// The prepared signal object itself is added, not a copy.
			builderChannels[tabStrip_SignalBuilderChannels.SelectedIndex].AddSignal((CSVSignal) ((Button) sender).Tag);
		}

		/// <summary>
		/// Print raises PrintPage, which draws the page content.
		/// </summary>
		private void tool_print_Click(object sender, SmartItemClickEventArgs e)
		{
			// Mono's dialog also answers OK on a machine with no printer, where Print would throw.
			if(printDialog1.ShowDialog() != DialogResult.OK || !printDialog1.PrinterSettings.IsValid) return;

			printDocument1.PrinterSettings = printDialog1.PrinterSettings;
			printDocument1.DocumentName = "Mobile Studio Desktop - Arbitrary Waveform";

			printDocument1.Print();
		}

		/// <summary>
		/// Passes both graphs, the page's Graphics and its margin bounds to draw_labelled_plot,
		/// then writes the title at the page's top-left corner.
		/// </summary>
		private void printDocument1_PrintPage(object sender, System.Drawing.Printing.PrintPageEventArgs e)
		{
			// Draw plots
			XYGraph graph1 = waveformGraph_timeDomain;
			XYGraph graph2 = waveformGraph_frequencyDomain;
			Color bgColor = Color.White;
			Rectangle bounds = e.MarginBounds;
			Graphics graphics = e.Graphics;
			Font font = new Font("Verdana", 7, FontStyle.Regular);
			Image plot = draw_labelled_plot(graph1, graph2, bgColor, bounds, graphics, font);

			e.Graphics.DrawString("Mobile Studio Desktop - Arbitrary Waveform",
					new Font("Verdana", 7, FontStyle.Regular),
					Brushes.Maroon,
					e.PageBounds.Left,
					e.PageBounds.Top);
		}

		/// <summary>
		/// Saves both graphs as one image in the format chosen in the options dialog, with the
		/// frequency graph's height added below the time graph's. No Graphics is passed, and the
		/// image returned by draw_labelled_plot is what gets saved.
		/// </summary>
		private void tool_screenshot_Click(object sender, SmartItemClickEventArgs e)
		{
			frmScreenshotOptions options = new frmScreenshotOptions();
			if(options.ShowDialog() != DialogResult.OK) return;
			
			string path = options.Filename;

			XYGraph graph1 = waveformGraph_timeDomain;
			XYGraph graph2 = waveformGraph_frequencyDomain;
			Color bgColor = options.BackgroundColor;
			Rectangle bounds = new Rectangle(0, 0, graph1.Width, graph1.Height + graph2.Height);
			Graphics graphics = null;
			Font font = new Font("Verdana", 8, FontStyle.Regular);
			Image img = draw_labelled_plot(graph1, graph2, bgColor, bounds, graphics, font);

			// Filter indexes 1 to 4 select PNG, BMP, JPEG and GIF; any other value saves nothing.
			if(options.FilterIndex == 1) {
				img.Save(path, System.Drawing.Imaging.ImageFormat.Png);
			} else 	if(options.FilterIndex == 2) {
				img.Save(path, System.Drawing.Imaging.ImageFormat.Bmp);
			} else if(options.FilterIndex == 3) {
				img.Save(path, System.Drawing.Imaging.ImageFormat.Jpeg);
			} else if(options.FilterIndex == 4){
				img.Save(path, System.Drawing.Imaging.ImageFormat.Gif);
			}
            
			// Off Windows the image goes to the desktop's opener, xdg-open.
			if(options.OpenAfterSaving)
				if(Environment.OSVersion.Platform == PlatformID.Unix) System.Diagnostics.Process.Start("xdg-open", path);
				else System.Diagnostics.Process.Start(path);
		}
	}
}
