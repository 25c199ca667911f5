/*
 * Runs a spectrum analyzer view for one or two channels. A background thread reads sample blocks
 * from the device's analog stream, turns them into amplitude spectra in the chosen units, and
 * hands each frame to the UI thread for plotting and peak markers. The frequency window can be
 * entered as start/stop or as center/span. Each pair is checked against zero and half the sample
 * rate, copied into the other pair with its handlers detached, and pushed to the x axis, which
 * switches between Hz and kHz. A range change also resizes the stream's record length, and the bin
 * width df set by the collection thread is shared with the marker code. The start button toggles
 * the stream and the thread, using its own colour as the run state, and a registered window
 * message disposes the host when the device is removed.
 */
using System;
using System.Drawing;
using System.Text;
using System.Windows.Forms;

using Xceed.SmartUI.Controls.MenuBar;

using PlugIn;

namespace IOBoard_Feature_SpectrumAnalyzer
{
    public partial class SpectrumAnalyzer : UserControl, FeatureControl
    {
        #region Overriding the WndProc to appropraitely handle closing this window after the device was removed
        /// <summary>
        /// Override the WndProc to look for a specific windows message
        /// </summary>
        /// <param name="m">Message</param>
        /// <remarks>
        /// http://msdn.microsoft.com/library/default.asp?url=/library/en-us/cpref/html/frlrfsystemwindowsformsformclassdefaultwndprotopic.asp
        /// http://msdn.microsoft.com/library/default.asp?url=/library/en-us/winui/winui/messagesandmessagequeues/aboutmessagesandmessagequeues/aboutmessagequeues.asp
        /// </remarks>
        protected override void WndProc(ref System.Windows.Forms.Message m)
        {
            // The registered message ID is the same for every process that registers this string,
            // so the device layer can signal removal without sharing constants with this control;
            // without user32 (Mono on Linux) no such message exists.
            uint deviceRemoved = Environment.OSVersion.Platform == PlatformID.Win32NT ? RegisterWindowMessage("IOBOARD_DEVICE_REMOVED") : 0;
            //  Listen for operating system messages.
            if (deviceRemoved != 0 && m.Msg == deviceRemoved)
            {
                // The control sits two levels inside the window that hosts it, so disposing that
                // grandparent closes the whole feature window once the device is gone. The message
                // is not passed on to the base handler.
                this.Parent.Parent.Dispose();
            }
            else
            {
                base.WndProc(ref m);
            }
        }
        #endregion

        /// <summary>
        /// Update the cursors when the plot is rescaled
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void waveformGraph_YAxisRangeChanged(object sender, NationalInstruments.UI.YAxisEventArgs e)
        {
            // In autoscale mode (index 0) the min/max boxes mirror the range the graph chose, so
            // switching to manual mode starts from what is on screen, held within the boxes' limits.
            if (comboBox_verticalMode.SelectedIndex == 0)
            {
                // The range the graph chose is clamped into each box's limits before the cast back
                // to decimal. Example: if the graph picks −150..20 but the min box only allows
                // down to −120, the box shows −120.
                numericUpDown_verticalMin.Value = (decimal)Math.Max((double)numericUpDown_verticalMin.Minimum, Math.Min((double)numericUpDown_verticalMin.Maximum, yAxis.Range.Minimum));
                numericUpDown_verticalMax.Value = (decimal)Math.Max((double)numericUpDown_verticalMax.Minimum, Math.Min((double)numericUpDown_verticalMax.Maximum, yAxis.Range.Maximum));
            }
            // Any cursor left outside the new y range is pulled to the nearest edge so it stays on
            // the plot.
            for (int i = 0; i<waveformGraph.Cursors.Count;i++)
            {
                if (waveformGraph.Cursors[i].YPosition > yAxis.Range.Maximum)
                {
                    waveformGraph.Cursors[i].YPosition = yAxis.Range.Maximum;
                }
                if (waveformGraph.Cursors[i].YPosition < yAxis.Range.Minimum)
                {
                    waveformGraph.Cursors[i].YPosition = yAxis.Range.Minimum;
                }
            }
        }
        /// <summary>
        /// Update the cursors when the x axis range is changed.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void waveformGraph_XAxisRangeChanged(object sender, NationalInstruments.UI.XAxisEventArgs e)
        {
            // Horizontal counterpart of the y clamping: any cursor beyond the new x limits is
            // moved onto the nearest limit.
            for (int i = 0; i < waveformGraph.Cursors.Count; i++)
            {
                if (waveformGraph.Cursors[i].XPosition > xAxis.Range.Maximum)
                {
                    waveformGraph.Cursors[i].XPosition = xAxis.Range.Maximum;
                }
                if (waveformGraph.Cursors[i].XPosition < xAxis.Range.Minimum)
                {
                    waveformGraph.Cursors[i].XPosition = xAxis.Range.Minimum;
                }
            }
        }

        #region Range Setting Functions
        /// <summary>
        /// Update Control Based on user changes to start and stop frequencies
        /// </summary>
        private void updateFromOutside()
        {
            // Values are read in Hz. A unit index of 0 multiplies by 1 and an index of 1 by 1000,
            // so 5 with index 1 is 5000 Hz. Every early return leaves the failing box red and does
            // not touch the center/span boxes or the axis.
            double startFreq = 0;
            double stopFreq = 0;
            double centerFreq = 0;
            double spanFreq = 0;
            try
            {
                startFreq = (double)numericUpDown_startFreq.Value * Math.Pow(1000, comboBox_startFreqUnits.SelectedIndex);
                // The negated form also rejects NaN, which a plain startFreq < 0 test would let
                // through.
                if (!(startFreq >= 0))
                {
                    numericUpDown_startFreq.BackColor = Color.Red;
                    return;
                }
            }
            catch (Exception)
            {
                numericUpDown_startFreq.BackColor = Color.Red;
                return;
            }
            try
            {
                stopFreq = (double)numericUpDown_stopFreq.Value * Math.Pow(1000, comboBox_stopFreqUnits.SelectedIndex);
                // The record length is resized from the new pair before the limit check below
                // runs.
                frequencyRangeChanged(startFreq, stopFreq);
                // Stop must exceed start and must not pass half the sample rate. With a 1e-5 s
                // sample period the limit is 1 / 1e-5 / 2 = 50000 Hz.
                if (!(startFreq >= 0 && startFreq < stopFreq && stopFreq <= (1d / USBDevice.AnalogStream.DataRatePeriod / 2d)))
                {
                    numericUpDown_stopFreq.BackColor = Color.Red;
                    return;
                }
            }
            catch (Exception)
            {
                numericUpDown_stopFreq.BackColor = Color.Red;
                return;
            }
            try
            {
                // Example: start 1000 Hz and stop 5000 Hz give a center of 3000 Hz and a span of
                // 4000 Hz.
                centerFreq = (stopFreq - startFreq) / 2 + startFreq;
                spanFreq = stopFreq - startFreq;
            }
            catch (Exception)
            {
                numericUpDown_startFreq.BackColor = Color.Red;
                numericUpDown_stopFreq.BackColor = Color.Red;
                return;
            }
            numericUpDown_startFreq.BackColor = Color.White;
            numericUpDown_stopFreq.BackColor = Color.White;

            numericUpDown_spanFreq.BackColor = Color.White;
            numericUpDown_centerFreq.BackColor = Color.White;

            // The handlers are detached while center and span are written. Otherwise each write
            // would run updateFromInside, which would in turn rewrite start and stop.
            comboBox_centerFreqUnits.SelectedIndexChanged -= new EventHandler(this.comboBox_FreqUnits_SelectedIndexChanged);
            numericUpDown_centerFreq.ValueChanged -= new EventHandler(this.numericUpDown_Freq_ValueChanged);
            // Values of 1000 Hz or more are shown in kHz, so the 3000 Hz center above appears as 3
            // with the kHz unit selected.
            if (centerFreq >= 1000)
            {
                comboBox_centerFreqUnits.SelectedIndex = 1;
                numericUpDown_centerFreq.Value = (decimal)(centerFreq / 1000);
            }
            else
            {
                comboBox_centerFreqUnits.SelectedIndex = 0;
                numericUpDown_centerFreq.Value = (decimal)centerFreq;
            }
            comboBox_centerFreqUnits.SelectedIndexChanged += new EventHandler(this.comboBox_FreqUnits_SelectedIndexChanged);
            numericUpDown_centerFreq.ValueChanged += new EventHandler(this.numericUpDown_Freq_ValueChanged);

            comboBox_spanFreqUnits.SelectedIndexChanged -= new EventHandler(this.comboBox_FreqUnits_SelectedIndexChanged);
            numericUpDown_spanFreq.ValueChanged -= new EventHandler(this.numericUpDown_Freq_ValueChanged);
            if (spanFreq >= 1000)
            {
                comboBox_spanFreqUnits.SelectedIndex = 1;
                numericUpDown_spanFreq.Value = (decimal)(spanFreq / 1000);
            }
            else
            {
                comboBox_spanFreqUnits.SelectedIndex = 0;
                numericUpDown_spanFreq.Value = (decimal)spanFreq;
            }
            comboBox_spanFreqUnits.SelectedIndexChanged += new EventHandler(this.comboBox_FreqUnits_SelectedIndexChanged);
            numericUpDown_spanFreq.ValueChanged += new EventHandler(this.numericUpDown_Freq_ValueChanged);
            pushXrange();
        }

        /// <summary>
        /// Update Control Based on user changes to center and span frequencies
        /// </summary>
        private void updateFromInside()
        {
            // Mirror of updateFromOutside. Center and span are read in Hz with the same unit
            // indexing, turned into start and stop, and checked against zero and half the sample
            // rate.
            double centerFreq = 0;
            double spanFreq = 0;

            double startFreq = 0;
            double stopFreq = 0;

            try
            {
                centerFreq = (double)numericUpDown_centerFreq.Value * Math.Pow(1000, comboBox_centerFreqUnits.SelectedIndex);
                if (!(centerFreq >= 0))
                {
                    numericUpDown_centerFreq.BackColor = Color.Red;
                    return;
                }
            }
            catch (Exception)
            {
                numericUpDown_centerFreq.BackColor = Color.Red;
                return;
            }
            try
            {
                spanFreq = (double)numericUpDown_spanFreq.Value * Math.Pow(1000, comboBox_spanFreqUnits.SelectedIndex);
                if (!(spanFreq >= 0))
                {
                    numericUpDown_spanFreq.BackColor = Color.Red;
                    return;
                }
            }
            catch (Exception)
            {
                numericUpDown_spanFreq.BackColor = Color.Red;
                return;
            }
            try
            {
                // Example: center 3000 Hz and span 4000 Hz give 1000..5000 Hz. Center 1000 Hz with
                // the same span gives a start of −1000 Hz, which fails the check and marks both
                // boxes red.
                startFreq = centerFreq - spanFreq / 2;
                stopFreq = centerFreq + spanFreq / 2;
                frequencyRangeChanged(startFreq, stopFreq);
                if (!(startFreq >= 0 && startFreq < stopFreq && stopFreq <= (1d / USBDevice.AnalogStream.DataRatePeriod / 2d)))
                {
                    numericUpDown_centerFreq.BackColor = Color.Red;
                    numericUpDown_spanFreq.BackColor = Color.Red;
                    return;
                }
            }
            catch (Exception)
            {
                numericUpDown_centerFreq.BackColor = Color.Red;
                numericUpDown_spanFreq.BackColor = Color.Red;
                return;
            }

            numericUpDown_centerFreq.BackColor = Color.White;
            numericUpDown_spanFreq.BackColor = Color.White;

            numericUpDown_startFreq.BackColor = Color.White;
            numericUpDown_stopFreq.BackColor = Color.White;

            // As in updateFromOutside, the handlers are off while start and stop are written, so
            // the writes do not bounce back into updateFromOutside.
            comboBox_stopFreqUnits.SelectedIndexChanged -= new EventHandler(this.comboBox_FreqUnits_SelectedIndexChanged);
            numericUpDown_stopFreq.ValueChanged -= new EventHandler(this.numericUpDown_Freq_ValueChanged);
            if (stopFreq >= 1000)
            {
                comboBox_stopFreqUnits.SelectedIndex = 1;
                numericUpDown_stopFreq.Value = (decimal)(stopFreq / 1000);
            }
            else
            {
                comboBox_stopFreqUnits.SelectedIndex = 0;
                numericUpDown_stopFreq.Value = (decimal)stopFreq;
            }
            comboBox_stopFreqUnits.SelectedIndexChanged += new EventHandler(this.comboBox_FreqUnits_SelectedIndexChanged);
            numericUpDown_stopFreq.ValueChanged += new EventHandler(this.numericUpDown_Freq_ValueChanged);


            comboBox_startFreqUnits.SelectedIndexChanged -= new EventHandler(this.comboBox_FreqUnits_SelectedIndexChanged);
            numericUpDown_startFreq.ValueChanged -= new EventHandler(this.numericUpDown_Freq_ValueChanged);
            if (startFreq >= 1000)
            {
                comboBox_startFreqUnits.SelectedIndex = 1;
                numericUpDown_startFreq.Value = (decimal)(startFreq / 1000);
            }
            else
            {
                comboBox_startFreqUnits.SelectedIndex = 0;
                numericUpDown_startFreq.Value = (decimal)startFreq;
            }
            comboBox_startFreqUnits.SelectedIndexChanged += new EventHandler(this.comboBox_FreqUnits_SelectedIndexChanged);
            numericUpDown_startFreq.ValueChanged += new EventHandler(this.numericUpDown_Freq_ValueChanged);
            pushXrange();
        }

        /// <summary>
        /// Push x axis range to axis
        /// </summary>
        private void pushXrange()
        {
            // The range is read in Hz from the start/stop boxes whichever pair the user edited,
            // because both update paths write start and stop before calling here.
            double startFreq = (double)numericUpDown_startFreq.Value * Math.Pow(1000, comboBox_startFreqUnits.SelectedIndex);
            double stopFreq = (double)numericUpDown_stopFreq.Value * Math.Pow(1000, comboBox_stopFreqUnits.SelectedIndex);

            // A span under a nanohertz, including zero or a negative span, leaves the axis as it
            // is.
            if (stopFreq - startFreq < 0.000000001)
                return;

            // The current caption tells which unit the existing cursor positions are in. MHz is
            // recognised here, although this method only sets Hz or kHz.
            double oldFactor;
            switch (xAxis.Caption)
            {
                case "MHz":
                    oldFactor = 1e+006;
                    break;
                case "kHz":
                    oldFactor = 1000;
                    break;
                default:
                    oldFactor = 1;
                    break;
            }
            double factor;
            NationalInstruments.UI.Range range;
            // The axis switches to kHz once the stop frequency reaches 100 kHz and stays in Hz
            // below that. For example, 1000..5000 Hz is shown as it is, while 50000..150000 Hz
            // becomes 50..150 kHz.
            if (stopFreq >= 100e3)
            {
                xAxis.Caption = "kHz";
                range = new NationalInstruments.UI.Range(startFreq / 1e3, stopFreq / 1e3);
                factor = 1e3;
            }
            else
            {
                xAxis.Caption = "Hz";
                range = new NationalInstruments.UI.Range(startFreq, stopFreq);
                factor = 1;
            }
            double[] cursorLocation = new double[waveformGraph.Cursors.Count];

            // The new limits are expressed in the old unit so cursors can be clamped before the
            // range changes. Example, from Hz to kHz with a 50..150 kHz range: lower is 50000 and
            // upper is 150000, and a cursor at 200000 is clamped to 150000 and later placed at
            // 150000 × 1 / 1000 = 150 kHz.
            double lower = (range.Minimum * factor / oldFactor);
            double upper = (range.Maximum * factor / oldFactor);
            for (int i = 0; i < waveformGraph.Cursors.Count; i++)
            {
                cursorLocation[i] = Math.Min(Math.Max(lower, waveformGraph.Cursors[i].XPosition), upper);
            }
            xAxis.Range = range;
            // Engineering notation with the axis unit appended. It is applied only to cursors
            // tagged as user cursors that have no horizontal crosshair.
            NationalInstruments.UI.FormatString labelFormat = new NationalInstruments.UI.FormatString(NationalInstruments.UI.FormatStringMode.Engineering, "S2'" + xAxis.Caption + "'");
            for (int i = 0; i < waveformGraph.Cursors.Count; i++)
            {
                if (waveformGraph.Cursors[i].Tag.Equals("usercursor") && waveformGraph.Cursors[i].HorizontalCrosshairMode == NationalInstruments.UI.CursorCrosshairMode.None)
                {
                    waveformGraph.Cursors[i].LabelXFormat = labelFormat;
                }
                waveformGraph.Cursors[i].XPosition = cursorLocation[i] * oldFactor / factor;
            }

        }
        #endregion
        /// <summary>
        /// Calculate the record length needed to support the displayed frequency range and set the analog stream time range appropriately.
        /// </summary>
        /// <param name="freqMin">Minimum frequency</param>
        /// <param name="freqMax">Maximum frequency</param>
        private void frequencyRangeChanged(double freqMin, double freqMax)
        {
            // The record starts at time 0. Its length is a whole number of periods of the center
            // frequency, with fewer periods used as the frequency falls.
            AnalogStreamTimeRange timeRange = new AnalogStreamTimeRange();
            timeRange.Minimum = 0;
            // choose a minimum record length that will support the center frequency 
            // but is not greater that 200 full periods, or about 3000 points (for most cards)
            double T0 = 1d / Math.Max(1, 0.5 * (freqMin + freqMax));
            // The center is held at 1 Hz or more. Examples: 1000..3000 Hz gives T0 = 0.0005 s and
            // a 0.1 s record; a 30 Hz center gives T0 ≈ 0.033 s and 20 periods ≈ 0.67 s; a 0.2 Hz
            // center is raised to 1 Hz, giving 5 s.
            if (T0 < 0.005)
                timeRange.Maximum = 200 * T0;
            else if (T0 < 0.025)
                timeRange.Maximum = 40 * T0;
            else if (T0 < 0.05)
                timeRange.Maximum = 20 * T0;
            else
                timeRange.Maximum = 5 * T0;

            // It would affect the efficiency of the application if the stream time range was changed on every plot iteration (even if it wasn't)
            // check to see if the settings make sense to be changed
            AnalogStreamTimeRange currentRange = USBDevice.AnalogStream.TimeRange;
            // If both ends are within 1e-12 s of the stream's current range, the stream is not
            // reconfigured.
            if (Math.Abs(timeRange.Minimum - currentRange.Minimum) < 1e-12 && Math.Abs(timeRange.Maximum - currentRange.Maximum) < 1e-12)
                return;

            USBDevice.AnalogStream.TimeRange = timeRange;

            // The length shown is read back from the stream after the assignment, not taken from
            // the local value.
            double length = USBDevice.AnalogStream.TimeRange.Maximum - USBDevice.AnalogStream.TimeRange.Minimum;
            label_updateTime.Text = "time to update: " + timeToString(length);
        }

        #region Data Collection/Annalysis Thread function
        /// <summary>
        /// Third thread for running the spectrum analyzer.
        /// </summary>
        private void DataCollect()
        {
            // Loops until the thread is aborted. Each pass reads one block per channel, computes
            // the amplitude spectrum of channels 0 and 1 only, converts it to the selected units
            // and draws it on the UI thread.
            try
            {
                while (true)
                {
                    double[][] data = null;
                    double[][] spectrum = null;
                    double[][] phaseSpectrum = null;
                    double[][] plotSpectrum;

                    // dx is the sample period. In kHz mode it is scaled to milliseconds so that
                    // the bin width df returned below is in kHz, matching the axis. Example: a
                    // 1e-5 s period over 1000 points gives df = 100 Hz, or 0.1 when dx is 0.01 ms.
                    double dx = USBDevice.AnalogStream.DataRatePeriod;
                    if (xAxis.Caption.Equals("kHz"))
                    {
                        dx *= 1000;
                    }

                    uint channelCount = USBDevice.AnalogStream.ChannelCount;
                    uint pointsPerChannel = USBDevice.AnalogStream.PointsPerChannel;

                    try
                    {
                        double timeStamp = 0;
                        // A null block skips the rest of the pass and the loop reads again.
                        data = USBDevice.AnalogStream.GetData(ref timeStamp);
                        if (data == null)
                            continue;
                    }
                    catch (Exception ex) when (!(ex is System.Threading.ThreadAbortException))
                    {
                        // A stop aborts the thread while it waits in GetData; that is no read error.
                        BeginInvoke((MethodInvoker)delegate { label_status.BackColor = Color.Red;
                        label_status.Text = "Error"; });
                        // A failed read turns the status label red from the UI thread, and the
                        // loop keeps reading.
                        continue;
                    }
                    #region Calculate the spectrum
                    // New arrays are made on each pass. The spectrum calls below replace the inner
                    // arrays through their out parameters.
                    spectrum = new double[channelCount][];
                    phaseSpectrum = new double[channelCount][];
                    plotSpectrum = new double[channelCount][];

                    for (int i = 0; i < channelCount; i++)
                    {
                        spectrum[i] = new double[pointsPerChannel];
                        phaseSpectrum[i] = new double[pointsPerChannel];
                        plotSpectrum[i] = new double[pointsPerChannel];
                    }

                    NationalInstruments.Analysis.SpectralMeasurements.SpectrumType spectrumType = NationalInstruments.Analysis.SpectralMeasurements.SpectrumType.Amplitude;
                    NationalInstruments.Analysis.SpectralMeasurements.ScalingMode scalingMode = NationalInstruments.Analysis.SpectralMeasurements.ScalingMode.Linear;
                    NationalInstruments.Analysis.SpectralMeasurements.DisplayUnits displayUnits = NationalInstruments.Analysis.SpectralMeasurements.DisplayUnits.VoltsRms;

                    // These scaling values stay 0 in the time-domain view, where no window is
                    // applied.
                    double scalingFactor1 = 0;
                    double scalingFactor2 = 0;
                    double scaleCoef1 = 0;
                    double scaleCoef2 = 0;

                    // Windowing runs only for the frequency view. Its scaling factor and
                    // coefficient feed the unit conversion below.
                    if (!showTimeDomain)
                    {
                        window.Apply(data[0], out scalingFactor1, out scaleCoef1);
                        if (channelCount > 1)
                            window.Apply(data[1], out scalingFactor2, out scaleCoef2);
                    }

                    // The spectrum is computed even in time-domain mode. df is written to the
                    // shared field that updatePeakMarker uses to turn cursor positions into bins.
                    NationalInstruments.Analysis.SpectralMeasurements.Measurements.AmplitudePhaseSpectrum(data[0], true, dx, out spectrum[0], out phaseSpectrum[0], out df);
                    if (channelCount > 1)
                        NationalInstruments.Analysis.SpectralMeasurements.Measurements.AmplitudePhaseSpectrum(data[1], true, dx, out spectrum[1], out phaseSpectrum[1], out df);

                    spectrumType = NationalInstruments.Analysis.SpectralMeasurements.SpectrumType.Amplitude;
                    // The first checked item picks the scale and the units. With none checked, the
                    // defaults of linear Vrms remain, and item texts must match these strings
                    // exactly to take effect.
                    foreach (CheckMenuItem item in popupMenuItem_verticalUnits.Items)
                    {
                        if (item.Checked)
                        {
                            if (item.Text.Equals("dBm"))
                            {
                                scalingMode = NationalInstruments.Analysis.SpectralMeasurements.ScalingMode.Dbm;
                                displayUnits = NationalInstruments.Analysis.SpectralMeasurements.DisplayUnits.VoltsRms;
                            }
                            else if (item.Text.Equals("dBVrms"))
                            {
                                scalingMode = NationalInstruments.Analysis.SpectralMeasurements.ScalingMode.DB;
                                displayUnits = NationalInstruments.Analysis.SpectralMeasurements.DisplayUnits.VoltsRms;
                            }
                            else if (item.Text.Equals("dBVpk"))
                            {
                                scalingMode = NationalInstruments.Analysis.SpectralMeasurements.ScalingMode.DB;
                                displayUnits = NationalInstruments.Analysis.SpectralMeasurements.DisplayUnits.VoltsPeak;
                            }
                            else if (item.Text.Equals("Vrms"))
                            {
                                scalingMode = NationalInstruments.Analysis.SpectralMeasurements.ScalingMode.Linear;
                                displayUnits = NationalInstruments.Analysis.SpectralMeasurements.DisplayUnits.VoltsRms;
                            }
                            else if (item.Text.Equals("Vpk"))
                            {
                                scalingMode = NationalInstruments.Analysis.SpectralMeasurements.ScalingMode.Linear;
                                displayUnits = NationalInstruments.Analysis.SpectralMeasurements.DisplayUnits.VoltsPeak;
                            }
                            break;
                        }
                    }

                    StringBuilder yaxisLabel = new StringBuilder("V");
                    // The converter writes the unit text into the label builder. Only channel 0's
                    // result is used for the y-axis caption.
                    plotSpectrum[0] = NationalInstruments.Analysis.SpectralMeasurements.Measurements.SpectrumUnitConversion(spectrum[0], spectrumType, scalingMode, displayUnits, df, scalingFactor1, scaleCoef1, yaxisLabel);
                    yAxis.Caption = yaxisLabel.ToString();
                    if (channelCount > 1)
                        plotSpectrum[1] = NationalInstruments.Analysis.SpectralMeasurements.Measurements.SpectrumUnitConversion(spectrum[1], spectrumType, scalingMode, displayUnits, df, scalingFactor2, scaleCoef2, yaxisLabel);
                    #endregion
                    // hacked in copy for waveform graph
                    double[][] ySpectrum = new double[channelCount][];
                    // The converted spectra are copied element by element into new arrays, which
                    // the plotting delegate and the markers read.
                    ySpectrum[0] = new double[plotSpectrum[0].Length];
                    if (channelCount > 1)
                        ySpectrum[1] = new double[plotSpectrum[1].Length];
                    for (int j = 0; j < plotSpectrum[0].Length; j++)
                    {
                        ySpectrum[0][j] = plotSpectrum[0][j];
                        if (channelCount > 1)
                            ySpectrum[1][j] = plotSpectrum[1][j];
                    }

                    // The frame is drawn on the UI thread; the next read waits for it.
                    Invoke((MethodInvoker)delegate {
                    // In the time-domain view the samples are spaced so the record spans the
                    // current x-axis maximum; for example, 1000 samples on a 0.1 axis give a step
                    // of 0.0001. Otherwise each point is one bin, spaced df apart starting at 0.
                    if (showTimeDomain)
                    {
                        ch1Plot.PlotY(data[0], 0, ((NationalInstruments.UI.XYPlot)ch1Plot).XAxis.Range.Maximum / data[0].Length);
                        if (channelCount > 1)
                            ch2Plot.PlotY(data[1], 0, ((NationalInstruments.UI.XYPlot)ch2Plot).XAxis.Range.Maximum / data[0].Length);
                    }
                    else
                    {
                        ch1Plot.PlotY(ySpectrum[0], 0, df);
                        if (channelCount > 1)
                            ch2Plot.PlotY(ySpectrum[1], 0, df);
                    }
                    yAxis.Invalidate();
                    if (!showTimeDomain)
                    {
                        // Markers follow peaks only in the frequency view, and only when enabled
                        // with their channel switched on. Otherwise they are hidden and their
                        // labels are reset.
                        if (checkBox_enableMarker1.Checked && switch_enableCh1.Value)
                        {
                            updatePeakMarker(ySpectrum[0], marker1, markerThreshold1);
                        }
                        else
                        {
                            marker1.Visible = false;
                            label_marker1X.Text = "X:";
                            label_marker1Y.Text = "Y:";
                        }
                        // Marker 2 also needs a second channel in the stream.
                        if (checkBox_enableMarker2.Checked && switch_enableCh2.Value && channelCount > 1)
                        {
                            updatePeakMarker(ySpectrum[1], marker2, markerThreshold2);
                        }
                        else
                        {
                            marker2.Visible = false;
                            label_marker2X.Text = "X:";
                            label_marker2Y.Text = "Y:";
                        }
                    }
                    });
                }
            }
            catch (System.Exception ex)
            {
                // Aborting the thread from the stop button raises ThreadAbortException. Only other
                // errors are shown to the user, while the control still has its window.
                if (!(ex is System.Threading.ThreadAbortException) && IsHandleCreated)
                {
                    BeginInvoke((MethodInvoker)delegate { MessageBox.Show("Error in Spectrum Data Collection\n\n" + ex.Message); });
                }
            }
        }
        private void updatePeakMarker(double[] plotData, NationalInstruments.UI.XYCursor marker, NationalInstruments.UI.XYCursor markerThreshold)
        {
            // The threshold cursor is moved to mean + sigmaThreshold·σ of the current spectrum,
            // the level a peak must reach to be marked.
            double threshold = calcThreshold(plotData);
            markerThreshold.YPosition = threshold;

            // An empty spectrum gives an index of −1, so reading plotData[0] throws. The empty
            // catch below swallows that and leaves the marker unchanged.
            try
            {
                // snap to nearest point if within 5 points
                int index = Math.Min(Math.Max(0, (int)(marker.XPosition / df)), plotData.Length - 1);
                // The marker's x position is divided by df to get a bin index, clamped into the
                // array, and the search covers up to 5 bins on either side. Example: a marker at
                // 1.23 with df 0.1 gives index 12 and searches bins 7..17; near the ends the
                // window is cut short.
                int start = Math.Max(index - 5, 0);
                int stop = Math.Min(index + 5, plotData.Length - 1);

                double max = plotData[start];
                double maxIndex = start;
                for (int i = start + 1; i <= stop; i++)
                {
                    double temp = plotData[i];
                    if (temp > max)
                    {
                        max = temp;
                        maxIndex = i;
                    }
                }

                // The marker snaps to the highest bin in the window only if that bin reaches the
                // threshold. Otherwise it is hidden but keeps its x position for the next frame.
                if (max >= threshold)
                {
                    marker.XPosition = maxIndex * df;
                    marker.YPosition = max;
                    marker.Visible = true;
                }
                else
                    marker.Visible = false;
            }
            catch (System.Exception)
            {
            }
        }
        private double calcThreshold(double[] plotData)
        {
            // Computes the sample standard deviation in one pass as σ = √((Σd² − N·mean²)/(N −
            // 1)). Example: 1, 2, 3 give mean 2 and Σd² = 14, so σ = √((14 − 12)/2) = 1 and the
            // threshold is 2 + sigmaThreshold.
            double mean = 0;
            double sumOfSquares = 0;
            int N = plotData.Length;
            foreach (double d in plotData)
            {
                mean += d;
                sumOfSquares += d * d;
            }
            mean /= N;
            double sigma = Math.Sqrt((sumOfSquares - N * mean * mean) / (N - 1));
            return mean + sigmaThreshold * sigma;
        }
        #endregion

        /// <summary>
        /// Fixes the y axis to the manual min and max boxes in either order, so min 10 and max −10
        /// give −10..10. A failing read or range assignment marks the affected box or boxes red and
        /// leaves the axis as it was.
        /// </summary>
        private void updateManualYRange()
        {
            decimal minValue = 0;
            decimal maxValue = 0;
            try
            {
                minValue = numericUpDown_verticalMin.Value;
                numericUpDown_verticalMin.BackColor = Color.White;
            }
            catch (Exception)
            {
                numericUpDown_verticalMin.BackColor = Color.Red;
                return;
            }
            try
            {
                maxValue = numericUpDown_verticalMax.Value;
                numericUpDown_verticalMax.BackColor = Color.White;
            }
            catch (Exception)
            {
                numericUpDown_verticalMax.BackColor = Color.Red;
                return;
            }
            double lower = (double)Math.Min(minValue, maxValue);
            double upper = (double)Math.Max(minValue, maxValue);
            try
            {
                yAxis.Range = new NationalInstruments.UI.Range(lower, upper);
                numericUpDown_verticalMin.BackColor = Color.White;
                numericUpDown_verticalMax.BackColor = Color.White;
            }
            catch (Exception)
            {
                numericUpDown_verticalMin.BackColor = Color.Red;
                numericUpDown_verticalMax.BackColor = Color.Red;
                return;
            }
        }

        #region Control events
        private void numericUpDown_Freq_ValueChanged(object sender, EventArgs e)
        {
            // Shared handler for all four frequency boxes. Start or stop edits go through
            // updateFromOutside, and center or span edits go through updateFromInside.
            NumericUpDown send = (NumericUpDown)sender;
            if (send.Equals(this.numericUpDown_startFreq) || send.Equals(this.numericUpDown_stopFreq))
            {
                updateFromOutside();
            }
            else
            {
                updateFromInside();
            }
        }
        internal void comboBox_FreqUnits_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Unit changes are routed the same way as value changes, because both alter the
            // frequency in Hz.
            ComboBox send = (ComboBox)sender;
            if (send.Equals(this.comboBox_startFreqUnits) || send.Equals(this.comboBox_stopFreqUnits))
            {
                updateFromOutside();
            }
            else
            {
                updateFromInside();
            }
        }
        internal void comboBox_verticalMode_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Index 0 is autoscale with the manual boxes disabled. Any other index fixes the axis
            // and applies the boxes at once.
            if (comboBox_verticalMode.SelectedIndex == 0)
            {
                numericUpDown_verticalMin.Enabled = false;
                label_verticalMinUnit.Enabled = false;
                numericUpDown_verticalMax.Enabled = false;
                label_verticalMaxUnit.Enabled = false;
                yAxis.Mode = NationalInstruments.UI.AxisMode.AutoScaleLoose;
            }
            else
            {
                numericUpDown_verticalMin.Enabled = true;
                label_verticalMinUnit.Enabled = true;
                numericUpDown_verticalMax.Enabled = true;
                label_verticalMaxUnit.Enabled = true;
                yAxis.Mode = NationalInstruments.UI.AxisMode.Fixed;
                updateManualYRange();
            }
        }
        internal void button_start_Click(object sender, EventArgs e)
        {
            Button start_stop = (Button)sender;

            // The button's colour is the run state: lime means stopped, orange marks a change in
            // progress and red means running. Refresh repaints the button before the blocking
            // stream calls.
            if (start_stop.BackColor == Color.Lime)
            {
                start_stop.BackColor = Color.Orange;
                start_stop.Refresh();
                #region open up the data stream
                // The stream is started before the collection thread, so the thread's first
                // GetData call finds a running stream. The stream-mode menu items stay locked
                // while it runs.
                USBDevice.AnalogStream.Start();

                checkMenuItem_stream.Enabled = false;
                checkMenuItem_highspeed.Enabled = false;
                #endregion
                #region spin off the data collection thread
                // A thread object can only be started once, so after a stop a new background
                // thread is built around DataCollect.
                if (((DataCollectThread.ThreadState & System.Threading.ThreadState.Unstarted) > 0))
                {
                    DataCollectThread.Start();
                }
                else
                {
                    System.Threading.ThreadStart threadStart = new System.Threading.ThreadStart(DataCollect);
                    DataCollectThread = new System.Threading.Thread(threadStart);
                    DataCollectThread.Priority = System.Threading.ThreadPriority.Normal;
                    DataCollectThread.IsBackground = true;
                    DataCollectThread.Name = "Spectrum Analyzer Data Collector";
                    DataCollectThread.Start();
                }
                #endregion
                start_stop.Text = "Stop Spectrum Analyzer";
                start_stop.BackColor = Color.Red;
                start_stop.Refresh();
            }
            else
            {
                start_stop.BackColor = Color.Orange;
                start_stop.Refresh();
                #region kill off the data collection thread
                // Abort ends DataCollect with ThreadAbortException, which its handlers do not
                // report. Any exception from Abort itself is dropped so that the stream still gets
                // stopped.
                try { DataCollectThread.Abort(); }
                catch (Exception) { }
                #endregion
                #region close down the data stream
                USBDevice.AnalogStream.Stop();

                checkMenuItem_stream.Enabled = true;
                checkMenuItem_highspeed.Enabled = true;
                #endregion
                start_stop.Text = "Start Spectrum Analyzer";
                start_stop.BackColor = Color.Lime;
                start_stop.Refresh();
            }
        }

        private void comboBox_inputChannel_setup(int channel)
        {
            // Rebuilds the input list for channel index 0 or 1 from the device's labels. For the
            // second channel, the input already used by the first is left out unless the driver
            // reports IndependentChannels support.
            ComboBox[] channelComboBox = { this.comboBox_inputCh1, this.comboBox_inputCh2 };
            ComboBox selectedCh = channelComboBox[channel];
            selectedCh.Items.Clear();
            for (int i = 0; i < USBDevice.channelLabels[channel].Length; i++)
            {
                string s = USBDevice.channelLabels[channel][i];
                if (channel == 0 || device.USBDriver.SupportsFeature("IndependentChannels") || !s.Equals(USBDevice.AnalogStream.Channels[0].InputChannel))
                {
                    selectedCh.Items.Add(s);
                }
            }
            // The first entry is selected and committed through the matching handler, so the
            // stream input follows the list.
            selectedCh.SelectedIndex = 0;
            if (channel == 0)
                comboBox_inputCh1_SelectionChangeCommitted(null, null);
            else
                comboBox_inputCh2_SelectionChangeCommitted(null, null);
        }
        internal void comboBox_inputCh1_SelectionChangeCommitted(object sender, EventArgs e)
        {
            // Channel 0's input is set before channel 1's list is rebuilt, so the exclusion uses
            // the new choice. Setup for channel 1 then commits its own first entry in turn.
            USBDevice.AnalogStream.Channels[0].InputChannel = this.comboBox_inputCh1.Text;
            comboBox_inputChannel_setup(1);
        }
        internal void comboBox_inputCh2_SelectionChangeCommitted(object sender, EventArgs e)
        {
            USBDevice.AnalogStream.Channels[1].InputChannel = this.comboBox_inputCh2.Text;
        }
        private void numericUpDown_verticalMin_ValueChanged(object sender, EventArgs e)
        {
            updateManualYRange();
        }
        private void numericUpDown_verticalMax_ValueChanged(object sender, EventArgs e)
        {
            updateManualYRange();
        }
        #endregion
    }
}
