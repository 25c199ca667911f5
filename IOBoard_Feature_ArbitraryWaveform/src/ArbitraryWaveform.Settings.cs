/*
 * Builds and runs a per-channel waveform editor for an analog-output USB board, and saves and
 * restores its state. The constructor opens the device, sets voltage limits from the device's
 * parameters, and fills parallel arrays of plots, generators, channel controls and signal
 * builders, one slot per analog output channel. Settings are kept in two formats: JSON-style
 * sections through readSettingsJSON and saveSettingsJSON, and host key=value lines through
 * readSettings and saveSettings. Both readers empty each channel's builder, rebuild its components
 * from '|'-delimited strings while skip_signal_regeneration is raised, then call
 * signalBuilderChannel_SignalsChanged once per channel. The Send button writes samples to every
 * channel through sendData and only then starts all channels together.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

using ActiproSoftware.UIStudio.Dock;
using ActiproSoftware.UIStudio.TabStrip;
using NationalInstruments.Analysis.Dsp;
using NationalInstruments.Analysis.SignalGeneration;
using NationalInstruments.UI;
using Xceed.SmartUI.Controls.MenuBar;

using PlugIn;

namespace IOBoard_Feature_ArbitraryWaveform
{
    public partial class ArbitraryWaveform : UserControl, FeatureControl
    {
        // Required designer variable.

        Color[] plotColors = new Color[] { Color.DodgerBlue };
        /// <summary>
        /// One noise generator created with the control and kept for its lifetime.
        /// </summary>
        NoiseGenerator noise_gen = new NoiseGenerator();

        /// <summary>
        /// True only while readSettingsJSON or readSettings is rebuilding channel components; both
        /// set it back to false before refreshing the channels.
        /// </summary>
        bool skip_signal_regeneration = false;

        /// <summary>
        /// Creates an instance of the ArbitraryWaveform control, triggered by clicking the
        /// 'Feature's button on the host application. This control opens the respective 
        /// USB device, as well as instantiating a unique WaveformPlot for each channel of analog
        /// output available.
        /// </summary>
        /// <param name="feature">The plugin that owns this control.</param>
        /// <param name="devInfo">The device information of the current device being used.</param>
        /// <param name="ioHost">The host application.</param>
        public ArbitraryWaveform(IFeaturePlugin feature, DeviceInformation devInfo, IOBoardHost ioHost)
        {
            InitializeComponent();
            // The regeneration thread reports through BeginInvoke, which needs the handle; the
            // first thread starts within this constructor (sample rate selection).
            CreateHandle();
            // The device information is kept so SerialNumber and the host settings lookups in
            // readSettings can use it later.
            device = devInfo;
            host = ioHost;
            helpProvider1.HelpNamespace = feature.Help.url;
            host_plugin = feature;
            // Every later member depends on this opened device: channel counts, sample rates,
            // buffer sizes and the output calls in sendData all come from USBDevice.
            USBDevice = (IOBoardDevice)host.OpenDevice(device);

            double maxValue = USBDevice.deviceParameter_double("AnalogOutputMaxRealistic");
            double minValue = USBDevice.deviceParameter_double("AnalogOutputMinRealistic");
            // Amplitude limit is twice the smaller distance of the two output limits from zero;
            // for example, limits of -5 and 10 give min(5, 10) * 2 = 10, and -10 and 10 give 20.
            // Noise and audio amplitudes below are capped at maxValue instead.
            double amplitudeMax = 2 * Math.Min(Math.Abs(minValue), maxValue);
            voltageTextBox_offsetSine.Min = minValue;
            voltageTextBox_offsetSine.Max = maxValue;
            voltageTextBox_amplitudeSine.Min = 0;
            voltageTextBox_amplitudeSine.Max = amplitudeMax;
            voltageTextBox_offsetTriangle.Min = minValue;
            voltageTextBox_offsetTriangle.Max = maxValue;
            voltageTextBox_amplitudeTriangle.Min = 0;
            voltageTextBox_amplitudeTriangle.Max = amplitudeMax;
            voltageTextBox_offsetSquare.Min = minValue;
            voltageTextBox_offsetSquare.Max = maxValue;
            voltageTextBox_amplitudeSquare.Min = 0;
            voltageTextBox_amplitudeSquare.Max = amplitudeMax;
            voltageTextBox_offsetSawtooth.Min = minValue;
            voltageTextBox_offsetSawtooth.Max = maxValue;
            voltageTextBox_amplitudeSawtooth.Min = 0;
            voltageTextBox_amplitudeSawtooth.Max = amplitudeMax;
            voltageTextBox_DClevel.Min = minValue;
            voltageTextBox_DClevel.Max = maxValue;
            voltageTextBox_amplitudeNoise.Min = 0;
            voltageTextBox_amplitudeNoise.Max = maxValue;
            voltageTextBox_amplitudeAudio_L.Min = 0;
            voltageTextBox_amplitudeAudio_L.Max = maxValue;
            voltageTextBox_amplitudeAudio_R.Min = 0;
            voltageTextBox_amplitudeAudio_R.Max = maxValue;

            // All five arrays have one slot per analog output channel and are indexed the same way
            // everywhere in the class, so index i always means the same channel across plots,
            // generators, controls and builders.
            plots = new WaveformPlot[USBDevice.AnalogOut.Channels.Length];
            plot_exts = new WaveformPlot[USBDevice.AnalogOut.Channels.Length];
            fft_plots = new WaveformPlot[USBDevice.AnalogOut.Channels.Length];
            signal_generators = new SignalGenerator[USBDevice.AnalogOut.Channels.Length];

            builderChannels = new SignalBuilderChannel[USBDevice.AnalogOut.Channels.Length];

            // Store the first channel's plots, generator and signal builder
            plots[0] = waveformPlot_ch1;
            // Channel 0 reuses the plots, builder and controls that already exist on the form;
            // only channels 1 and up are created in the loop below.
            plot_exts[0] = waveformPlot_ch1ext;
            fft_plots[0] = waveformPlot_fft1;
            signal_generators[0] = new SignalGenerator();
            builderChannels[0] = signalBuilderChannel1;

            channelControls = new ChannelControls_Control[USBDevice.AnalogOut.Channels.Length];
            channelControls[0] = channelControls_Control1;

            // The sample rate list is copied from the device channel, so the selection set next
            // must be one of those strings.
            foreach (String sampleRate in USBDevice.AnalogOut.Channels[0].AvailableSampleRates)
            {
                channelControls[0].SampleRateItems.Add(sampleRate);
            }
            channelControls[0].SelectedSampleRate = USBDevice.AnalogOut.Channels[0].SampleRateString;
            channelControls[0].MaximumBufferSize = USBDevice.AnalogOut.Channels[0].BufferSize;

            // Add plots and controls for the second channel thru the number of channels available from the USB device
            for (int i = 1; i < plots.Length; ++i)
            {
                // Time-domain plots share xAxis_time and yAxis1, and FFT plots share the frequency
                // axes, so all channels are drawn on common scales.
                plots[i] = new WaveformPlot(xAxis_time, yAxis1);
                plot_exts[i] = new WaveformPlot(xAxis_time, yAxis1);
                fft_plots[i] = new WaveformPlot(xAxis_freq, yAxis_fft);
                signal_generators[i] = new SignalGenerator();
                waveformGraph_timeDomain.Plots.Add(plots[i]);
                waveformGraph_timeDomain.Plots.Add(plot_exts[i]);
                waveformGraph_frequencyDomain.Plots.Add(fft_plots[i]);

                // The colour index wraps with the modulo; with the single colour in plotColors,
                // channel 2 (i = 1) gets 1 % 1 = 0, so every channel shares the same colour.
                plots[i].LineColor = plotColors[i % plotColors.Length];
                plot_exts[i].LineColor = plots[i].LineColor;
                // The continuation plot keeps its channel's colour and is set apart only by the
                // dashed line.
                plot_exts[i].LineStyle = LineStyle.Dash;
                fft_plots[i].LineColor = plots[i].LineColor;

                // Legend labels are 1-based: array index 1 is shown as "Channel 2".
                legend1.Items.Add(new LegendItem(plots[i], "Channel " + (i + 1).ToString()));
                legend1.Items.Add(new LegendItem(plot_exts[i], "Channel " + (i + 1).ToString() + " (Continuation)"));

                // Create a parallel tab in the tabStrip control and add a ChannelControls_Control
                TabStripPage channelTab = new TabStripPage();
                // Tabs are added in channel order, so a tab's index in tabStrip_channels equals
                // its channel index; waveformGraph1_PlotAreaMouseDown relies on that.
                channelTab.Text = "Channel " + (i + 1).ToString();
                tabStrip_channels.Pages.Add(channelTab);

                // The control is given its 0-based channel index.
                channelControls[i] = new ChannelControls_Control(i);
                channelTab.Controls.Add(channelControls[i]);
                // Width is matched to the tab once, and the anchor then keeps it stretched
                // horizontally when the tab resizes.
                channelControls[i].Width = channelTab.Width;
                channelControls[i].Anchor = (AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right);
                // parallel tab for Signal Builder
                channelTab = new TabStripPage();
                channelTab.Text = "Channel " + (i + 1).ToString();
                // A second tab for the same channel goes into the signal builder strip, so both
                // tab strips list channels in the same order.
                tabStrip_SignalBuilderChannels.Pages.Add(channelTab);

                SignalBuilderChannel sbc_control = new SignalBuilderChannel(i);
                channelTab.Controls.Add(sbc_control);
                // The builder fills its whole tab, unlike the channel controls, which are only
                // anchored.
                sbc_control.Dock = DockStyle.Fill;
                builderChannels[i] = sbc_control;
                // Both builder events are routed to shared handlers, which receive the channel
                // through the builder created with index i.
                builderChannels[i].SignalsChanged += signalBuilderChannel_SignalsChanged;
                builderChannels[i].GreyedOutClicked += signalBuilderChannel_GreyedOutClicked;

                foreach (String sampleRate in USBDevice.AnalogOut.Channels[i].AvailableSampleRates)
                {
                    channelControls[i].SampleRateItems.Add(sampleRate);
                }

                // The sample-rate handler is attached before the initial rate is selected on the
                // next line; the loop-type handler is attached only after the setup is finished.
                channelControls[i].SampleRateChanged += channelControls_SampleRateChanged;
                channelControls[i].SelectedSampleRate = USBDevice.AnalogOut.Channels[i].SampleRateString;
                channelControls[i].MaximumBufferSize = USBDevice.AnalogOut.Channels[i].BufferSize;
                channelControls[i].LoopTypeChanged += channelControls_Control_LoopTypeChanged;
            }

            // Start-up defaults: first noise type, unit item 1 for both range bounds, and a
            // frequency range of 0 to 100 in those units.
            comboBox_noiseType.SelectedIndex = 0;
            comboBox_freqMinUnits.SelectedIndex = 1;
            numericUpDown_freqMin.Value = 0;
            comboBox_freqMaxUnits.SelectedIndex = 1;
            numericUpDown_freqMax.Value = 100;

            // Build the Window menu.
            foreach (ToolWindow tw in dockManager1.ToolWindows)
            {
                // Each menu item keeps its tool window in Tag, and setToolWindowStates uses that
                // Tag to find the item for a window.
                CheckMenuItem item = new CheckMenuItem(tw.Text);
                item.Tag = tw;
                item.Click += menuTool_windowItem_Click;
                // Only tool windows that are active at this point get a menu entry.
                if (tw.Active)
                    menuTool_windows.Items.Add(item);
            }

            string[] toolWindows = new string[] {
                "controls",
                "signalBuilder",
                "stdwaves"
            };

            // Every window starts with false, which setToolWindowStates takes to mean shown and
            // docked left.
            Hashtable toolWindowStates = new Hashtable();
            foreach (string toolWindow in toolWindows)
            {
                toolWindowStates.Add(toolWindow, false);
            }
            setToolWindowStates(toolWindowStates);
        }

        /// <summary>
        /// Takes a table whose true value means hidden and false means docked left. The "controls",
        /// "signalBuilder" and "stdwaves" keys must all be present, because a missing key unboxes
        /// null and throws.
        /// </summary>
        private void setToolWindowStates(Hashtable toolWindowSettings)
        {
            if ((bool)toolWindowSettings["controls"])
                toolWindow_controls.State = ToolWindowState.Hidden;
            else
                toolWindow_controls.State = ToolWindowState.DockedLeft;
            if ((bool)toolWindowSettings["signalBuilder"])
                toolWindow_signalBuilder.State = ToolWindowState.Hidden;
            else
                toolWindow_signalBuilder.State = ToolWindowState.DockedLeft;
            if ((bool)toolWindowSettings["stdwaves"])
                toolWindow_stdwaves.State = ToolWindowState.Hidden;
            else
                toolWindow_stdwaves.State = ToolWindowState.DockedLeft;
            // Puts the Window menu check marks back in step with the windows: an item is checked
            // only when its window is docked left. Windows without a menu item are passed over.
            foreach (ToolWindow toolWindow in dockManager1.ToolWindows)
            {
                foreach (CheckMenuItem item in menuTool_windows.Items)
                {
                    if (item.Tag.Equals(toolWindow))
                    {
                        item.Checked = toolWindow.State == ToolWindowState.DockedLeft;
                        // Each window has at most one item, so the search stops at the first
                        // match.
                        break;
                    }
                }
            }
        }

        /// <summary>
        /// Returns the owning plugin object for this child.
        /// </summary>
        public IFeaturePlugin plugin
        {
            get
            {
                return host_plugin;
            }
        }

        /// <summary>
        /// Retrieves the serial number for this window's original device at the time the window was created.
        /// </summary>
        public String SerialNumber
        {
            get
            {
                // The serial number comes from the device information captured in the constructor,
                // not from a fresh query.
                return device.SerialNumber;
            }
        }

        /// <summary>
        /// Restores the custom settings for this control from a settings file.
        /// </summary>
        /// <param name="settings">The settings file to read this control's settings from.</param>
        public void readSettingsJSON(ISettingsFile settings)
        {
            // These names match the keys saveSettingsJSON writes, where "toolWindow_signalBuilder"
            // becomes "signalBuilder_Window". A stored true means the window was hidden.
            string[] toolWindows = new string[] {
                "controls",
                "signalBuilder",
                "stdwaves"
            };

            Hashtable toolWindowSettings = new Hashtable();
            foreach (string toolWindow in toolWindows)
            {
                bool state = settings.ReadBool(toolWindow + "_Window");
                toolWindowSettings.Add(toolWindow, state);
            }
            setToolWindowStates(toolWindowSettings);

            // Raised before any control or builder is changed and lowered only after every channel
            // has been rebuilt; the refresh loop below then runs once per channel.
            skip_signal_regeneration = true;
            numericUpDown_freqMin.Value = settings.ReadDecimal("MinFrequency");
            // Units are restored by matching the saved text against the combo box, because
            // saveSettingsJSON writes the unit's Text, not its index.
            settings.ReadTextControl("MinFrequencyUnits", comboBox_freqMinUnits);
            numericUpDown_freqMax.Value = settings.ReadDecimal("MaxFrequency");
            settings.ReadTextControl("MaxFrequencyUnits", comboBox_freqMaxUnits);

            // Channel sections are read by position: the first section goes to channel 0, the
            // second to channel 1, and so on, in the order saveSettingsJSON writes them.
            settings.BeginReadArray("Channels");
            int i = 0;
            while (settings.HasMoreArrayItems())
            {
                settings.BeginReadSection();

                channelControls[i].SelectedSampleRate = settings.ReadString("SampleRate");
                // Looping holds a LoopType member name written by Loop.ToString(); any other text
                // makes Enum.Parse throw.
                channelControls[i].Loop = (ChannelControls_Control.LoopType)System.Enum.Parse(typeof(ChannelControls_Control.LoopType), settings.ReadString("Looping"));
                // The builder is emptied first, so the stored list replaces the channel's
                // components rather than adding to them, and an empty stored list leaves the
                // channel with none.
                builderChannels[i].ClearSignals();

                foreach (string signal in settings.ReadStringArray("ChannelComponents"))
                {
                    // A component is a '|'-separated string whose first field names its kind; the
                    // whole string, not just the parts, goes to the component's constructor. Kinds
                    // not listed in the switch are skipped with no error.
                    string[] signal_parts = signal.Split('|');
                    switch (signal_parts[0])
                    {
                        case "Sine":
                            builderChannels[i].AddSignal(new SineSignal_WithOffset(signal));
                            break;

                        case "Square":
                            builderChannels[i].AddSignal(new SquareSignal_WithOffset(signal));
                            break;

                        case "Triangle":
                            builderChannels[i].AddSignal(new TriangleSignal_WithOffset(signal));
                            break;

                        case "Sawtooth":
                            builderChannels[i].AddSignal(new SawtoothSignal_WithOffset(signal));
                            break;

                        case "Gaussian":
                            builderChannels[i].AddSignal(new GaussianNoiseSignal_WithStdDevAndDuration(signal));
                            break;

                        case "Uniform":
                            builderChannels[i].AddSignal(new UniformNoiseSignal_WithAmplitudeAndDuration(signal));
                            break;

                        case "White":
                            builderChannels[i].AddSignal(new WhiteNoiseSignal_WithAmplitudeAndDuration(signal));
                            break;

                        case "Pink":
                            builderChannels[i].AddSignal(new PinkNoiseSignal_WithAmplitudeAndDuration(signal));
                            break;

                        case "DC":
                            builderChannels[i].AddSignal(new DCSignal(signal));
                            break;

                        case "Audio":
                            {
                                // For file-based components the file path is the field after the
                                // last '|'. The samples are loaded again from that file, and the
                                // format values it reports are not used here.
                                string path = signal_parts[signal_parts.Length - 1];
                                ushort numChannels;
                                uint samplesPerSec, bitsPerSample;
                                double[][] wav = load_wav_file(path, out numChannels, out samplesPerSec, out bitsPerSample);
                                // A file that cannot be read any more is left out.
                                if (wav != null)
                                    builderChannels[i].AddSignal(new AudioSignal(wav, signal));
                            }
                            break;

                        case "CSV":
                            {
                                string path = signal_parts[signal_parts.Length - 1];
                                double sampleRateLeft, sampleRateRight;
                                // A file that no longer exists is left out.
                                if (System.IO.File.Exists(path))
                                {
                                    // The sample rates reported by the CSV loader are not used;
                                    // the component is built from the loaded columns and the
                                    // stored string.
                                    double[][] csv = load_csv_file(path, out sampleRateLeft, out sampleRateRight);
                                    builderChannels[i].AddSignal(new CSVSignal(csv, signal));
                                }
                            }
                            break;
                    }
                }
                // The channel index moves on before the section is closed, so each section always
                // maps to the next channel.
                ++i;
                settings.EndReadSection();
            }
            settings.EndReadArray();
            // Lowered before the refresh loop so that each signalBuilderChannel_SignalsChanged
            // call below does its full work.
            skip_signal_regeneration = false;
            // Update waveform displays
            for (i = 0; i < USBDevice.AnalogOut.Channels.Length; ++i)
            {
                signalBuilderChannel_SignalsChanged(i);
            }

            // The remaining sections restore only the standard-wave editor fields. They do not
            // touch channel components, so they run after the channel refresh.
            settings.BeginReadSection("DefaultValues");

            settings.BeginReadSection("Sine");
            frequencyTextBox_sine.Value = settings.ReadDouble("frequency");
            voltageTextBox_amplitudeSine.Value = settings.ReadDouble("amplitude");
            voltageTextBox_offsetSine.Value = settings.ReadDouble("offset");
            phaseTextBox_sine.Value = settings.ReadDouble("phase");
            settings.EndReadSection();

            settings.BeginReadSection("Triangle");
            frequencyTextBox_triangle.Value = settings.ReadDouble("frequency");
            voltageTextBox_amplitudeTriangle.Value = settings.ReadDouble("amplitude");
            voltageTextBox_offsetTriangle.Value = settings.ReadDouble("offset");
            phaseTextBox_triangle.Value = settings.ReadDouble("phase");
            settings.EndReadSection();

            settings.BeginReadSection("Square");
            frequencyTextBox_square.Value = settings.ReadDouble("frequency");
            voltageTextBox_amplitudeSquare.Value = settings.ReadDouble("amplitude");
            voltageTextBox_offsetSquare.Value = settings.ReadDouble("offset");
            phaseTextBox_square.Value = settings.ReadDouble("phase");
            // Duty cycle is stored as a decimal for the numeric control, while the other
            // square-wave values are doubles.
            numericUpDown_squareDutyCycle.Value = settings.ReadDecimal("dutycycle");
            settings.EndReadSection();

            settings.BeginReadSection("Sawtooth");
            frequencyTextBox_sawtooth.Value = settings.ReadDouble("frequency");
            voltageTextBox_amplitudeSawtooth.Value = settings.ReadDouble("amplitude");
            voltageTextBox_offsetSawtooth.Value = settings.ReadDouble("offset");
            phaseTextBox_sawtooth.Value = settings.ReadDouble("phase");
            settings.EndReadSection();

            settings.BeginReadSection("DC");
            voltageTextBox_DClevel.Value = settings.ReadDouble("level");
            numericUpDown_DCpoints.Value = settings.ReadDecimal("minpoints");
            settings.EndReadSection();

            settings.BeginReadSection("Noise");
            settings.ReadTextControl("type", comboBox_noiseType);
            voltageTextBox_amplitudeNoise.Value = settings.ReadDouble("amplitude");
            numericUpDown_gaussianStdDev.Value = settings.ReadDecimal("stddev");
            string seedType = settings.ReadString("seedType");
            // Only "automatic" and "manual" select a radio button; the "unknown" value that
            // saveSettingsJSON writes when neither button is checked leaves both buttons as they
            // are.
            if (seedType.Equals("automatic"))
            {
                radioButton_noise_autoSeed.Checked = true;
            }
            else if (seedType.Equals("manual"))
            {
                radioButton_noise_manualSeed.Checked = true;
            }
            numericUpDown_noiseDuration.Value = settings.ReadDecimal("duration");
            // The seed value is restored whatever the seed type, so a manual seed survives a
            // switch to automatic and back.
            numericUpDown_noise_seed.Value = settings.ReadDecimal("seed");
            settings.EndReadSection();

            settings.BeginReadSection("Audio");
            voltageTextBox_amplitudeAudio_L.Value = settings.ReadDouble("amplitude_left");
            voltageTextBox_amplitudeAudio_R.Value = settings.ReadDouble("amplitude_right");
            settings.EndReadSection();

            settings.BeginReadSection("CSV");
            // nothing to do here
            settings.EndReadSection();

            // Closes the "DefaultValues" section opened before the per-wave sections.
            settings.EndReadSection();
        }

        /// <summary>
        /// Writes the settings for this control to a settings file.
        /// </summary>
        /// <param name="settings">The settings file to write this control's settings to.</param>
        public void saveSettingsJSON(ISettingsFile settings)
        {
            // save the state of the tool windows
            ToolWindow[] windows = new ToolWindow[] { toolWindow_controls, toolWindow_signalBuilder, toolWindow_stdwaves };
            foreach (ToolWindow window in windows)
            {
                // The key is the window's control name without the "toolWindow_" prefix plus
                // "_Window", e.g. "toolWindow_stdwaves" becomes "stdwaves_Window", which matches
                // the names readSettingsJSON looks up.
                string key = window.Name.Substring("toolWindow_".Length) + "_Window";
                // Stores true for a hidden window, the same meaning setToolWindowStates gives the
                // value on reading.
                settings.WriteValue(key, window.State == ToolWindowState.Hidden);
            }

            settings.WriteValue("MinFrequency", numericUpDown_freqMin.Value);
            // Units are saved as display text; readSettingsJSON matches this text against the
            // combo box items.
            settings.WriteValue("MinFrequencyUnits", comboBox_freqMinUnits.Text);
            settings.WriteValue("MaxFrequency", numericUpDown_freqMax.Value);
            settings.WriteValue("MaxFrequencyUnits", comboBox_freqMaxUnits.Text);
            // One unnamed section per device channel, in index order; readSettingsJSON gives
            // sections to channels by this position.
            settings.WriteBeginArray("Channels");
            for (int i = 0; i < USBDevice.AnalogOut.Channels.Length; ++i)
            {
                settings.WriteBeginSection();
                settings.WriteValue("Looping", channelControls[i].Loop.ToString());
                settings.WriteValue("SampleRate", channelControls[i].SelectedSampleRate);
                // Each serialized component is turned into its string form by ToString, giving the
                // '|'-delimited text whose first field the readers switch on.
                ArrayList channelComponents = builderChannels[i].SerializedSignals;
                string[] channelComponentsArr = new string[channelComponents.Count];
                int j = 0;
                foreach (object obj in channelComponents)
                {
                    channelComponentsArr[j++] = obj.ToString();
                }
                settings.WriteStringArray("ChannelComponents", channelComponentsArr);
                settings.WriteEndSection();
            }
            settings.WriteEndArray();

            settings.WriteBeginSection("DefaultValues");

            settings.WriteBeginSection("Sine");
            settings.WriteValue("frequency", frequencyTextBox_sine.Value);
            settings.WriteValue("amplitude", voltageTextBox_amplitudeSine.Value);
            settings.WriteValue("offset", voltageTextBox_offsetSine.Value);
            settings.WriteValue("phase", phaseTextBox_sine.Value);
            settings.WriteEndSection();

            settings.WriteBeginSection("Triangle");
            settings.WriteValue("frequency", frequencyTextBox_triangle.Value);
            settings.WriteValue("amplitude", voltageTextBox_amplitudeTriangle.Value);
            settings.WriteValue("offset", voltageTextBox_offsetTriangle.Value);
            settings.WriteValue("phase", phaseTextBox_triangle.Value);
            settings.WriteEndSection();

            settings.WriteBeginSection("Square");
            settings.WriteValue("frequency", frequencyTextBox_square.Value);
            settings.WriteValue("amplitude", voltageTextBox_amplitudeSquare.Value);
            settings.WriteValue("offset", voltageTextBox_offsetSquare.Value);
            settings.WriteValue("phase", phaseTextBox_square.Value);
            settings.WriteValue("dutycycle", numericUpDown_squareDutyCycle.Value);
            settings.WriteEndSection();

            settings.WriteBeginSection("Sawtooth");
            settings.WriteValue("frequency", frequencyTextBox_sawtooth.Value);
            settings.WriteValue("amplitude", voltageTextBox_amplitudeSawtooth.Value);
            settings.WriteValue("offset", voltageTextBox_offsetSawtooth.Value);
            settings.WriteValue("phase", phaseTextBox_sawtooth.Value);
            settings.WriteEndSection();

            settings.WriteBeginSection("DC");
            settings.WriteValue("level", voltageTextBox_DClevel.Value);
            settings.WriteValue("minpoints", numericUpDown_DCpoints.Value);
            settings.WriteEndSection();

            settings.WriteBeginSection("Noise");
            settings.WriteValue("type", comboBox_noiseType.Text);
            settings.WriteValue("amplitude", voltageTextBox_amplitudeNoise.Value);
            settings.WriteValue("stddev", numericUpDown_gaussianStdDev.Value);
            // The three branches cover every radio state, so "seedType" is always written.
            if (radioButton_noise_autoSeed.Checked)
            {
                settings.WriteValue("seedType", "automatic");
            }
            else if (radioButton_noise_manualSeed.Checked)
            {
                settings.WriteValue("seedType", "manual");
            }
            else
            {
                settings.WriteValue("seedType", "unknown");
            }
            settings.WriteValue("duration", numericUpDown_noiseDuration.Value);
            settings.WriteValue("seed", numericUpDown_noise_seed.Value);
            settings.WriteEndSection();

            settings.WriteBeginSection("Audio");
            // The current audio and CSV file paths are saved with the editor defaults, apart from
            // the paths stored inside each channel's components.
            settings.WriteValue("file", textBox_audioPath.Text);
            settings.WriteValue("amplitude_left", voltageTextBox_amplitudeAudio_L.Value);
            settings.WriteValue("amplitude_right", voltageTextBox_amplitudeAudio_R.Value);
            settings.WriteEndSection();

            settings.WriteBeginSection("CSV");
            settings.WriteValue("file", textBox_csvPath.Text);
            settings.WriteEndSection();

            settings.WriteEndSection();
        }

        /// <summary>
        /// Restores the custom settings for this control from a settings string.
        /// </summary>
        public void readSettings()
        {
            // Unlike readSettingsJSON, this reader restores only the channel settings, not the
            // tool windows or the editor defaults.
            skip_signal_regeneration = true;
            // Every key of a channel, its components' too, is built from the channel's number.
            for (int i = 0; i < USBDevice.AnalogOut.Channels.Length; ++i)
            {
                // The host looks up keys by 1-based channel number, e.g. "SampleRate1" for channel
                // 0. A null result leaves the current selection as it is.
                string[] result = host.SettingsFileSettings(device, "ArbitraryWaveform", "SampleRate" + (i + 1).ToString());
                if (result != null)
                {
                    channelControls[i].SelectedSampleRate = result[0];
                }

                result = host.SettingsFileSettings(device, "ArbitraryWaveform", "Looping" + (i + 1).ToString());
                if (result != null)
                {
                    // Looping must be a LoopType member name, as written by saveSettings; other
                    // text makes Enum.Parse throw.
                    channelControls[i].Loop = (ChannelControls_Control.LoopType)System.Enum.Parse(typeof(ChannelControls_Control.LoopType), result[0]);
                }

                // The builder is emptied even when no component key is stored, so a channel with
                // no "ChN Component" entries ends up empty.
                builderChannels[i].ClearSignals();

                // One key such as "Ch1Component" can return many values, one per component, in the
                // order saveSettings wrote them.
                result = host.SettingsFileSettings(device, "ArbitraryWaveform", "Ch" + (i + 1).ToString() + "Component");
                if (result != null)
                {
                    foreach (string signal in result)
                    {
                        string[] signal_parts = signal.Split('|');
                        switch (signal_parts[0])
                        {
                            case "Sine":
                                builderChannels[i].AddSignal(new SineSignal_WithOffset(signal));
                                break;

                            case "Square":
                                builderChannels[i].AddSignal(new SquareSignal_WithOffset(signal));
                                break;

                            case "Triangle":
                                builderChannels[i].AddSignal(new TriangleSignal_WithOffset(signal));
                                break;

                            case "Sawtooth":
                                builderChannels[i].AddSignal(new SawtoothSignal_WithOffset(signal));
                                break;

                            case "Gaussian":
                                builderChannels[i].AddSignal(new GaussianNoiseSignal_WithStdDevAndDuration(signal));
                                break;

                            case "Uniform":
                                builderChannels[i].AddSignal(new UniformNoiseSignal_WithAmplitudeAndDuration(signal));
                                break;

                            case "White":
                                builderChannels[i].AddSignal(new WhiteNoiseSignal_WithAmplitudeAndDuration(signal));
                                break;

                            case "Pink":
                                builderChannels[i].AddSignal(new PinkNoiseSignal_WithAmplitudeAndDuration(signal));
                                break;

                            case "DC":
                                builderChannels[i].AddSignal(new DCSignal(signal));
                                break;

                            case "Audio":
                                {
                                    // As in readSettingsJSON, the file path is the last '|' field,
                                    // and the audio or CSV data is reloaded from it.
                                    string path = signal_parts[signal_parts.Length - 1];
                                    ushort numChannels;
                                    uint samplesPerSec, bitsPerSample;
                                    double[][] wav = load_wav_file(path, out numChannels, out samplesPerSec, out bitsPerSample);                                    
                                    // A file that cannot be read any more is left out.
                                    if (wav != null)
                                        builderChannels[i].AddSignal(new AudioSignal(wav, signal));
                                }
                                break;

                            case "CSV":
                                {
                                    string path = signal_parts[signal_parts.Length - 1];
                                    double sampleRateLeft, sampleRateRight;
                                    // A file that no longer exists is left out.
                                    if (System.IO.File.Exists(path))
                                    {
                                        double[][] csv = load_csv_file(path, out sampleRateLeft, out sampleRateRight);
                                        builderChannels[i].AddSignal(new CSVSignal(csv, signal));
                                    }
                                }
                                break;
                        }
                    }
                }
            }
            // Lowered only after all channels are rebuilt, so each channel is refreshed once by
            // the loop below.
            skip_signal_regeneration = false;
            // Update waveform displays
            for (int i = 0; i < USBDevice.AnalogOut.Channels.Length; ++i)
            {
                signalBuilderChannel_SignalsChanged(i);
            }
        }

        /// <summary>
        /// Serializes the settings for this control and returns an equivalent serialized string.
        /// </summary>
        /// <returns>A serialized form of the settings for this control.</returns>
        public string saveSettings()
        {
            // Builds lines such as "SampleRate1=<rate>" and "Looping1=<LoopType name>", then one
            // "Ch1Component=<serialized>" line per component, repeating the same key for each,
            // which readSettings collects back into an array.
            string saveString = "";
            for (int i = 0; i < USBDevice.AnalogOut.Channels.Length; ++i)
            {
                saveString += "SampleRate" + (i + 1).ToString() + "=" + channelControls[i].SelectedSampleRate + "\r\n";
                saveString += "Looping" + (i + 1).ToString() + "=" + channelControls[i].Loop.ToString() + "\r\n";
                ArrayList builderComponents = builderChannels[i].SerializedSignals;
                foreach (object signal in builderComponents)
                {
                    // Appending the signal object uses its string form, the same '|'-delimited
                    // text saveSettingsJSON stores.
                    saveString += "Ch" + (i + 1).ToString() + "Component=" + signal + "\n";
                }
            }
            return saveString;
        }

        /// <summary>
        /// Returns a reference to this control for the PlugIn API.
        /// </summary>
        public Control Control
        {
            get
            {
                return this;
            }
        }

        /// <summary>
        /// Called when the Send button is clicked in the UI, starting the signal generation process using the User's
        /// parameters.
        /// </summary>
        private void button_send_Click(object sender, EventArgs e)
        {
            // Use a Cursors.WaitCursor while the method executes
            this.Cursor = Cursors.WaitCursor;

            // Reset the progress bar
            progressBar_send.Value = 0;
            // The maximum is one more than the channel count, so the bar stops one step short of
            // full before being reset; for 2 channels the maximum is 3 and the bar reaches 2.
            progressBar_send.Maximum = USBDevice.AnalogOut.Channels.Length + 1;

            // Send data to the devices for each channel available
            for (int i = 0; i < USBDevice.AnalogOut.Channels.Length; ++i)
            {
                // Each channel's data and looping mode are prepared before any channel starts.
                sendData(i);
                progressBar_send.Value += 1;
            }

            // All channels start together only after every channel has been written, which keeps
            // their outputs aligned in time.
            USBDevice.AnalogOut.StartAllChannelsSynchronously();

            //Return to the default cursor
            this.Cursor = Cursors.Default;

            // Reset the progress bar once finished
            progressBar_send.Value = 0;
        }

        /// <summary>
        /// A helper method to send the generated samples for analog output to a specified channel and check the boundary conditions
        /// for preparing the data properly.
        /// </summary>
        /// <param name="i">The 0-indexed channel number to write the data to.</param>
        private void sendData(int i)
        {
            // Every loop type other than OneShot makes the device channel repeat its buffer.
            USBDevice.AnalogOut.Channels[i].Looping = !(channelControls[i].Loop == ChannelControls_Control.LoopType.OneShot);
            // A greyed-out builder means the channel is sent from its drawn preview through
            // drawn_samples; otherwise fresh samples are generated at the builder's sample rate.
            double[] samples;
            // use preview signal when it is greyed out
            if (builderChannels[i].GreyedOut)
                samples = drawn_samples(i);
            else
                samples = generate_samples(i, builderChannels[i].SampleRate, 1);
            // A channel with no samples is left alone: nothing is written and its sample rate
            // string is not updated.
            if (samples.Length == 0)
                return;

            // Zero the last sample when not in looping mode
            if (!USBDevice.AnalogOut.Channels[i].Looping)
            {
                // In one-shot mode the final value the channel writes is 0.0, whatever the
                // waveform ended on.
                samples[samples.Length - 1] = 0.0;
            }

            // Write the processed waveform(s) to the device for output
            USBDevice.AnalogOut.Channels[i].WriteData(samples);

            // Update the current sample rate string.
            USBDevice.AnalogOut.Channels[i].SampleRateString = channelControls[i].SelectedSampleRate;
        }

        /// <summary>
        /// Drawing applies to the channel of the selected tab, whose index equals the channel index
        /// because tabs were added in channel order. A channel with no samples gets a message and
        /// drawing does not start.
        /// </summary>
        private void waveformGraph1_PlotAreaMouseDown(object sender, MouseEventArgs e)
        {
            if (builderChannels[tabStrip_channels.SelectedIndex].NumberOfSamples == 0)
            {
                MessageBox.Show("Please add at least one waveform component to this channel before attempting to modify signal.");
            }
            else
            {
                // perform a local initialization
                waveformGraph1_PrevIndex = -1;
                // A previous index of -1 marks that no point has been drawn yet in this drag, so
                // the first point has nothing to join to.
                waveformGraph1_PrevY = 0;
                waveformGraph1_Drawing = true;
            }
        }
        /// <summary>
        /// True from a mouse-down that starts drawing until the next mouse-up, marking a drag in
        /// progress on the time-domain graph.
        /// </summary>
        bool waveformGraph1_Drawing = false;

        private void waveformGraph1_PlotAreaMouseUp(object sender, MouseEventArgs e)
        {
            // Ends the drag. The previous index and Y value are reset only at the next mouse-down.
            waveformGraph1_Drawing = false;
        }
    }
}
