namespace IOBoard_Feature_ArbitraryWaveform {
    /// <summary>
    /// Provides a means of specifying arbitrary waveforms in the form of analog output values.  The horizontal axis of the display specifies time and the vertical axis of the display specifies amplitude.
    /// </summary>
    public partial class ArbitraryWaveform : System.Windows.Forms.UserControl, global::PlugIn.FeatureControl {
        private void InitializeComponent() {
            this.components = new System.ComponentModel.Container();
            ActiproSoftware.UIStudio.Dock.VisualStudio2005DockRenderer visualStudio2005DockRenderer1 = new ActiproSoftware.UIStudio.Dock.VisualStudio2005DockRenderer();
            ActiproSoftware.Drawing.MultiColorLinearGradient multiColorLinearGradient1 = new ActiproSoftware.Drawing.MultiColorLinearGradient();
            ActiproSoftware.Drawing.MultiColorLinearGradient multiColorLinearGradient2 = new ActiproSoftware.Drawing.MultiColorLinearGradient();
            ActiproSoftware.UIStudio.TabStrip.VisualStudio2005DocumentWindowTabStripRenderer visualStudio2005DocumentWindowTabStripRenderer1 = new ActiproSoftware.UIStudio.TabStrip.VisualStudio2005DocumentWindowTabStripRenderer();
            ActiproSoftware.Drawing.MultiColorLinearGradient multiColorLinearGradient3 = new ActiproSoftware.Drawing.MultiColorLinearGradient();
            ActiproSoftware.Drawing.MultiColorLinearGradient multiColorLinearGradient4 = new ActiproSoftware.Drawing.MultiColorLinearGradient();
            ActiproSoftware.UIStudio.TabStrip.VisualStudio2005ToolWindowTabStripRenderer visualStudio2005ToolWindowTabStripRenderer1 = new ActiproSoftware.UIStudio.TabStrip.VisualStudio2005ToolWindowTabStripRenderer();
            ActiproSoftware.Drawing.MultiColorLinearGradient multiColorLinearGradient5 = new ActiproSoftware.Drawing.MultiColorLinearGradient();
            ActiproSoftware.Drawing.MultiColorLinearGradient multiColorLinearGradient6 = new ActiproSoftware.Drawing.MultiColorLinearGradient();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ArbitraryWaveform));
            this.dockManager1 = new ActiproSoftware.UIStudio.Dock.DockManager();
            this.toolWindow_stdwaves = new ActiproSoftware.UIStudio.Dock.ToolWindow();
            this.tabStrip_stdwaves = new ActiproSoftware.UIStudio.TabStrip.TabStrip();
            this.tabStripPage_sine = new ActiproSoftware.UIStudio.TabStrip.TabStripPage();
            this.phaseTextBox_sine = new IOBoard_Feature_ArbitraryWaveform.PhaseTextBox();
            this.voltageTextBox_offsetSine = new IOBoard_Feature_ArbitraryWaveform.VoltageTextBox();
            this.voltageTextBox_amplitudeSine = new IOBoard_Feature_ArbitraryWaveform.VoltageTextBox();
            this.button_addSine = new System.Windows.Forms.Button();
            this.label4 = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.frequencyTextBox_sine = new MobileStudioComponents.FrequencyTextBox();
            this.tabStripPage_triangle = new ActiproSoftware.UIStudio.TabStrip.TabStripPage();
            this.phaseTextBox_triangle = new IOBoard_Feature_ArbitraryWaveform.PhaseTextBox();
            this.voltageTextBox_offsetTriangle = new IOBoard_Feature_ArbitraryWaveform.VoltageTextBox();
            this.voltageTextBox_amplitudeTriangle = new IOBoard_Feature_ArbitraryWaveform.VoltageTextBox();
            this.button_addTriangle = new System.Windows.Forms.Button();
            this.label5 = new System.Windows.Forms.Label();
            this.label9 = new System.Windows.Forms.Label();
            this.label10 = new System.Windows.Forms.Label();
            this.label11 = new System.Windows.Forms.Label();
            this.frequencyTextBox_triangle = new MobileStudioComponents.FrequencyTextBox();
            this.tabStripPage_square = new ActiproSoftware.UIStudio.TabStrip.TabStripPage();
            this.label_squareDutyCyclePercent = new System.Windows.Forms.Label();
            this.numericUpDown_squareDutyCycle = new System.Windows.Forms.NumericUpDown();
            this.label27 = new System.Windows.Forms.Label();
            this.phaseTextBox_square = new IOBoard_Feature_ArbitraryWaveform.PhaseTextBox();
            this.voltageTextBox_offsetSquare = new IOBoard_Feature_ArbitraryWaveform.VoltageTextBox();
            this.voltageTextBox_amplitudeSquare = new IOBoard_Feature_ArbitraryWaveform.VoltageTextBox();
            this.label23 = new System.Windows.Forms.Label();
            this.label24 = new System.Windows.Forms.Label();
            this.label25 = new System.Windows.Forms.Label();
            this.label26 = new System.Windows.Forms.Label();
            this.frequencyTextBox_square = new MobileStudioComponents.FrequencyTextBox();
            this.button_addSquare = new System.Windows.Forms.Button();
            this.tabStripPage_sawtooth = new ActiproSoftware.UIStudio.TabStrip.TabStripPage();
            this.phaseTextBox_sawtooth = new IOBoard_Feature_ArbitraryWaveform.PhaseTextBox();
            this.voltageTextBox_offsetSawtooth = new IOBoard_Feature_ArbitraryWaveform.VoltageTextBox();
            this.voltageTextBox_amplitudeSawtooth = new IOBoard_Feature_ArbitraryWaveform.VoltageTextBox();
            this.button2 = new System.Windows.Forms.Button();
            this.label12 = new System.Windows.Forms.Label();
            this.label13 = new System.Windows.Forms.Label();
            this.label14 = new System.Windows.Forms.Label();
            this.label15 = new System.Windows.Forms.Label();
            this.frequencyTextBox_sawtooth = new MobileStudioComponents.FrequencyTextBox();
            this.tabStripPage_dc = new ActiproSoftware.UIStudio.TabStrip.TabStripPage();
            this.label29 = new System.Windows.Forms.Label();
            this.numericUpDown_DCpoints = new System.Windows.Forms.NumericUpDown();
            this.label28 = new System.Windows.Forms.Label();
            this.voltageTextBox_DClevel = new IOBoard_Feature_ArbitraryWaveform.VoltageTextBox();
            this.button_addDC = new System.Windows.Forms.Button();
            this.tabStripPage_noise = new ActiproSoftware.UIStudio.TabStrip.TabStripPage();
            this.tableLayoutPanel_noise = new System.Windows.Forms.TableLayoutPanel();
            this.panel_gaussianNoise = new System.Windows.Forms.Panel();
            this.numericUpDown_gaussianStdDev = new System.Windows.Forms.NumericUpDown();
            this.label17 = new System.Windows.Forms.Label();
            this.panel2 = new System.Windows.Forms.Panel();
            this.label41 = new System.Windows.Forms.Label();
            this.numericUpDown_noiseDuration = new System.Windows.Forms.NumericUpDown();
            this.numericUpDown_noise_seed = new System.Windows.Forms.NumericUpDown();
            this.label33 = new System.Windows.Forms.Label();
            this.radioButton_noise_manualSeed = new System.Windows.Forms.RadioButton();
            this.radioButton_noise_autoSeed = new System.Windows.Forms.RadioButton();
            this.panel3 = new System.Windows.Forms.Panel();
            this.comboBox_noiseType = new System.Windows.Forms.ComboBox();
            this.label16 = new System.Windows.Forms.Label();
            this.panel4 = new System.Windows.Forms.Panel();
            this.voltageTextBox_amplitudeNoise = new IOBoard_Feature_ArbitraryWaveform.VoltageTextBox();
            this.label18 = new System.Windows.Forms.Label();
            this.button_addNoise = new System.Windows.Forms.Button();
            this.tabStripPage_audio = new ActiproSoftware.UIStudio.TabStrip.TabStripPage();
            this.label43 = new System.Windows.Forms.Label();
            this.voltageTextBox_amplitudeAudio_R = new IOBoard_Feature_ArbitraryWaveform.VoltageTextBox();
            this.label40 = new System.Windows.Forms.Label();
            this.voltageTextBox_amplitudeAudio_L = new IOBoard_Feature_ArbitraryWaveform.VoltageTextBox();
            this.label34 = new System.Windows.Forms.Label();
            this.label32 = new System.Windows.Forms.Label();
            this.button_audioAddLeft = new System.Windows.Forms.Button();
            this.textBox_audioRightSampleCount = new System.Windows.Forms.TextBox();
            this.textBox_audioLeftSampleCount = new System.Windows.Forms.TextBox();
            this.button_audioAddRight = new System.Windows.Forms.Button();
            this.label8 = new System.Windows.Forms.Label();
            this.label7 = new System.Windows.Forms.Label();
            this.label6 = new System.Windows.Forms.Label();
            this.textBox_bitsPerSample = new System.Windows.Forms.TextBox();
            this.textBox_audioSampleRate = new System.Windows.Forms.TextBox();
            this.textBox_audioChannels = new System.Windows.Forms.TextBox();
            this.label31 = new System.Windows.Forms.Label();
            this.button_audioBrowse = new System.Windows.Forms.Button();
            this.textBox_audioPath = new System.Windows.Forms.TextBox();
            this.label30 = new System.Windows.Forms.Label();
            this.tabStripPage_import = new ActiproSoftware.UIStudio.TabStrip.TabStripPage();
            this.label45 = new System.Windows.Forms.Label();
            this.label44 = new System.Windows.Forms.Label();
            this.label42 = new System.Windows.Forms.Label();
            this.textBox_csvRightSampleRate = new System.Windows.Forms.TextBox();
            this.label39 = new System.Windows.Forms.Label();
            this.textBox_csvLeftSampleRate = new System.Windows.Forms.TextBox();
            this.label37 = new System.Windows.Forms.Label();
            this.textBox_csvRightSampleCount = new System.Windows.Forms.TextBox();
            this.textBox_csvLeftSampleCount = new System.Windows.Forms.TextBox();
            this.label38 = new System.Windows.Forms.Label();
            this.button_csvAddLeft = new System.Windows.Forms.Button();
            this.button_csvAddRight = new System.Windows.Forms.Button();
            this.textBox_csvChannels = new System.Windows.Forms.TextBox();
            this.label35 = new System.Windows.Forms.Label();
            this.button_csvBrowse = new System.Windows.Forms.Button();
            this.textBox_csvPath = new System.Windows.Forms.TextBox();
            this.label36 = new System.Windows.Forms.Label();
            this.comboBox_audioResample = new System.Windows.Forms.ComboBox();
            this.label_audioResample = new System.Windows.Forms.Label();
            this.toolWindowContainer1 = new ActiproSoftware.UIStudio.Dock.ToolWindowContainer();
            this.panel_main = new System.Windows.Forms.Panel();
            this.splitContainer_graphs = new System.Windows.Forms.SplitContainer();
            this.waveformGraph_timeDomain = new NationalInstruments.UI.WindowsForms.WaveformGraph();
            this.waveformPlot_ch1 = new NationalInstruments.UI.WaveformPlot();
            this.xAxis_time = new NationalInstruments.UI.XAxis();
            this.yAxis1 = new NationalInstruments.UI.YAxis();
            this.waveformPlot_ch1ext = new NationalInstruments.UI.WaveformPlot();
            this.smartToolBar2 = new Xceed.SmartUI.Controls.ToolBar.SmartToolBar(this.components);
            this.tool_screenshot = new Xceed.SmartUI.Controls.ToolBar.Tool();
            this.tool_print = new Xceed.SmartUI.Controls.ToolBar.Tool();
            this.tool_saveData = new Xceed.SmartUI.Controls.ToolBar.Tool();
            this.menuTool_windows = new Xceed.SmartUI.Controls.ToolBar.MenuTool("Windows");
            this.comboBox_freqMaxUnits = new System.Windows.Forms.ComboBox();
            this.comboBox_freqMinUnits = new System.Windows.Forms.ComboBox();
            this.numericUpDown_freqMax = new System.Windows.Forms.NumericUpDown();
            this.numericUpDown_freqMin = new System.Windows.Forms.NumericUpDown();
            this.waveformGraph_frequencyDomain = new NationalInstruments.UI.WindowsForms.WaveformGraph();
            this.waveformPlot_fft1 = new NationalInstruments.UI.WaveformPlot();
            this.xAxis_freq = new NationalInstruments.UI.XAxis();
            this.yAxis_fft = new NationalInstruments.UI.YAxis();
            this.smartToolBar1 = new Xceed.SmartUI.Controls.ToolBar.SmartToolBar(this.components);
            this.toolWindowContainer2 = new ActiproSoftware.UIStudio.Dock.ToolWindowContainer();
            this.toolWindow_controls = new ActiproSoftware.UIStudio.Dock.ToolWindow();
            this.panel1 = new System.Windows.Forms.Panel();
            this.tabStrip_channels = new ActiproSoftware.UIStudio.TabStrip.TabStrip();
            this.tabStripPage_channel1 = new ActiproSoftware.UIStudio.TabStrip.TabStripPage();
            this.channelControls_Control1 = new ChannelControls_Control();
            this.legend1 = new NationalInstruments.UI.WindowsForms.Legend();
            this.legendItem1 = new NationalInstruments.UI.LegendItem();
            this.legendItem2 = new NationalInstruments.UI.LegendItem();
            this.panel_sendbutton = new System.Windows.Forms.Panel();
            this.progressBar_send = new System.Windows.Forms.ProgressBar();
            this.button_send = new System.Windows.Forms.Button();
            this.toolWindow_signalBuilder = new ActiproSoftware.UIStudio.Dock.ToolWindow();
            this.tabStrip_SignalBuilderChannels = new ActiproSoftware.UIStudio.TabStrip.TabStrip();
            this.tabStripPage5 = new ActiproSoftware.UIStudio.TabStrip.TabStripPage();
            this.signalBuilderChannel1 = new IOBoard_Feature_ArbitraryWaveform.SignalBuilderChannel();
            this.toolWindowContainer3 = new ActiproSoftware.UIStudio.Dock.ToolWindowContainer();
            this.dockContainerContainer1 = new ActiproSoftware.UIStudio.Dock.DockContainerContainer();
            this.label19 = new System.Windows.Forms.Label();
            this.label20 = new System.Windows.Forms.Label();
            this.frequencyTextBox1 = new MobileStudioComponents.FrequencyTextBox();
            this.label21 = new System.Windows.Forms.Label();
            this.phaseTextBox1 = new IOBoard_Feature_ArbitraryWaveform.PhaseTextBox();
            this.button1 = new System.Windows.Forms.Button();
            this.label22 = new System.Windows.Forms.Label();
            this.printDialog1 = new System.Windows.Forms.PrintDialog();
            this.printDocument1 = new System.Drawing.Printing.PrintDocument();
            this.helpProvider1 = new System.Windows.Forms.HelpProvider();
            ((System.ComponentModel.ISupportInitialize)(this.dockManager1)).BeginInit();
            this.toolWindow_stdwaves.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.tabStrip_stdwaves)).BeginInit();
            this.tabStrip_stdwaves.SuspendLayout();
            this.tabStripPage_sine.SuspendLayout();
            this.tabStripPage_triangle.SuspendLayout();
            this.tabStripPage_square.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDown_squareDutyCycle)).BeginInit();
            this.tabStripPage_sawtooth.SuspendLayout();
            this.tabStripPage_dc.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDown_DCpoints)).BeginInit();
            this.tabStripPage_noise.SuspendLayout();
            this.tableLayoutPanel_noise.SuspendLayout();
            this.panel_gaussianNoise.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDown_gaussianStdDev)).BeginInit();
            this.panel2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDown_noiseDuration)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDown_noise_seed)).BeginInit();
            this.panel3.SuspendLayout();
            this.panel4.SuspendLayout();
            this.tabStripPage_audio.SuspendLayout();
            this.tabStripPage_import.SuspendLayout();
            this.toolWindowContainer1.SuspendLayout();
            this.panel_main.SuspendLayout();
            this.splitContainer_graphs.Panel1.SuspendLayout();
            this.splitContainer_graphs.Panel2.SuspendLayout();
            this.splitContainer_graphs.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.waveformGraph_timeDomain)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.smartToolBar2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDown_freqMax)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDown_freqMin)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.waveformGraph_frequencyDomain)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.smartToolBar1)).BeginInit();
            this.toolWindowContainer2.SuspendLayout();
            this.toolWindow_controls.SuspendLayout();
            this.panel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.tabStrip_channels)).BeginInit();
            this.tabStrip_channels.SuspendLayout();
            this.tabStripPage_channel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.legend1)).BeginInit();
            this.panel_sendbutton.SuspendLayout();
            this.toolWindow_signalBuilder.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.tabStrip_SignalBuilderChannels)).BeginInit();
            this.tabStrip_SignalBuilderChannels.SuspendLayout();
            this.tabStripPage5.SuspendLayout();
            this.toolWindowContainer3.SuspendLayout();
            this.dockContainerContainer1.SuspendLayout();
            this.SuspendLayout();
            // 
            // dockManager1
            // 
            this.dockManager1.AutoHideHideSteps = 1;
            this.dockManager1.AutoHideShowSteps = 1;
            multiColorLinearGradient1.Angle = 90F;
            multiColorLinearGradient1.EndColor = System.Drawing.Color.FromArgb(255, 203, 136);
            multiColorLinearGradient1.IntermediateColors = new ActiproSoftware.Drawing.LinearGradientColorPosition[] {
        new ActiproSoftware.Drawing.LinearGradientColorPosition(System.Drawing.Color.FromArgb(255, 225, 172), 0.5F)};
            multiColorLinearGradient1.StartColor = System.Drawing.Color.FromArgb(255, 255, 222);
            visualStudio2005DockRenderer1.DockContainerTitleBarButtonHotBackgroundFill = multiColorLinearGradient1;
            multiColorLinearGradient2.Angle = 90F;
            multiColorLinearGradient2.EndColor = System.Drawing.Color.FromArgb(255, 223, 154);
            multiColorLinearGradient2.IntermediateColors = new ActiproSoftware.Drawing.LinearGradientColorPosition[] {
        new ActiproSoftware.Drawing.LinearGradientColorPosition(System.Drawing.Color.FromArgb(255, 177, 109), 0.5F)};
            multiColorLinearGradient2.StartColor = System.Drawing.Color.FromArgb(254, 128, 62);
            visualStudio2005DockRenderer1.DockContainerTitleBarButtonHotPressedBackgroundFill = multiColorLinearGradient2;
            this.dockManager1.DockRenderer = visualStudio2005DockRenderer1;
            this.dockManager1.HostContainerControl = this;
            this.dockManager1.NextWindowNavigationEnabled = true;
            multiColorLinearGradient3.Angle = 90F;
            multiColorLinearGradient3.EndColor = System.Drawing.Color.FromArgb(255, 203, 136);
            multiColorLinearGradient3.IntermediateColors = new ActiproSoftware.Drawing.LinearGradientColorPosition[] {
        new ActiproSoftware.Drawing.LinearGradientColorPosition(System.Drawing.Color.FromArgb(255, 225, 172), 0.5F)};
            multiColorLinearGradient3.StartColor = System.Drawing.Color.FromArgb(255, 255, 222);
            visualStudio2005DocumentWindowTabStripRenderer1.TabStripButtonHotBackgroundFill = multiColorLinearGradient3;
            multiColorLinearGradient4.Angle = 90F;
            multiColorLinearGradient4.EndColor = System.Drawing.Color.FromArgb(255, 223, 154);
            multiColorLinearGradient4.IntermediateColors = new ActiproSoftware.Drawing.LinearGradientColorPosition[] {
        new ActiproSoftware.Drawing.LinearGradientColorPosition(System.Drawing.Color.FromArgb(255, 177, 109), 0.5F)};
            multiColorLinearGradient4.StartColor = System.Drawing.Color.FromArgb(254, 128, 62);
            visualStudio2005DocumentWindowTabStripRenderer1.TabStripButtonHotPressedBackgroundFill = multiColorLinearGradient4;
            this.dockManager1.TabbedMdiContainerTabStripRenderer = visualStudio2005DocumentWindowTabStripRenderer1;
            this.dockManager1.TabbedMdiMaximumTabExtent = 150;
            multiColorLinearGradient5.Angle = 90F;
            multiColorLinearGradient5.EndColor = System.Drawing.Color.FromArgb(255, 203, 136);
            multiColorLinearGradient5.IntermediateColors = new ActiproSoftware.Drawing.LinearGradientColorPosition[] {
        new ActiproSoftware.Drawing.LinearGradientColorPosition(System.Drawing.Color.FromArgb(255, 225, 172), 0.5F)};
            multiColorLinearGradient5.StartColor = System.Drawing.Color.FromArgb(255, 255, 222);
            visualStudio2005ToolWindowTabStripRenderer1.TabStripButtonHotBackgroundFill = multiColorLinearGradient5;
            multiColorLinearGradient6.Angle = 90F;
            multiColorLinearGradient6.EndColor = System.Drawing.Color.FromArgb(255, 223, 154);
            multiColorLinearGradient6.IntermediateColors = new ActiproSoftware.Drawing.LinearGradientColorPosition[] {
        new ActiproSoftware.Drawing.LinearGradientColorPosition(System.Drawing.Color.FromArgb(255, 177, 109), 0.5F)};
            multiColorLinearGradient6.StartColor = System.Drawing.Color.FromArgb(254, 128, 62);
            visualStudio2005ToolWindowTabStripRenderer1.TabStripButtonHotPressedBackgroundFill = multiColorLinearGradient6;
            this.dockManager1.ToolWindowContainerTabStripRenderer = visualStudio2005ToolWindowTabStripRenderer1;
            this.dockManager1.ToolWindowsCanBecomeDocuments = false;
            this.dockManager1.ToolWindowsCanClose = false;
            this.dockManager1.ToolWindowsCanDrag = false;
            this.dockManager1.ToolWindowsCanFloat = false;
            this.dockManager1.ToolWindowsHaveOptions = false;
            // 
            // toolWindow_stdwaves
            // 
            this.toolWindow_stdwaves.Border = new ActiproSoftware.Drawing.SimpleBorder(ActiproSoftware.Drawing.SimpleBorderStyle.Solid, System.Drawing.SystemColors.ControlDark);
            this.toolWindow_stdwaves.Controls.Add(this.tabStrip_stdwaves);
            this.toolWindow_stdwaves.Dock = System.Windows.Forms.DockStyle.Fill;
            this.toolWindow_stdwaves.DockManager = this.dockManager1;
            this.toolWindow_stdwaves.Location = new System.Drawing.Point(0, 21);
            this.toolWindow_stdwaves.Name = "toolWindow_stdwaves";
            this.toolWindow_stdwaves.Size = new System.Drawing.Size(471, 192);
            this.toolWindow_stdwaves.TabIndex = 0;
            this.toolWindow_stdwaves.Text = "Waveform Components";
            // 
            // tabStrip_stdwaves
            // 
            this.tabStrip_stdwaves.AutoSetFocusOnClick = true;
            this.tabStrip_stdwaves.Controls.Add(this.tabStripPage_sine);
            this.tabStrip_stdwaves.Controls.Add(this.tabStripPage_triangle);
            this.tabStrip_stdwaves.Controls.Add(this.tabStripPage_square);
            this.tabStrip_stdwaves.Controls.Add(this.tabStripPage_sawtooth);
            this.tabStrip_stdwaves.Controls.Add(this.tabStripPage_dc);
            this.tabStrip_stdwaves.Controls.Add(this.tabStripPage_noise);
            this.tabStrip_stdwaves.Controls.Add(this.tabStripPage_audio);
            this.tabStrip_stdwaves.Controls.Add(this.tabStripPage_import);
            this.tabStrip_stdwaves.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tabStrip_stdwaves.Location = new System.Drawing.Point(1, 1);
            this.tabStrip_stdwaves.Name = "tabStrip_stdwaves";
            this.tabStrip_stdwaves.Size = new System.Drawing.Size(469, 190);
            this.tabStrip_stdwaves.TabIndex = 4;
            this.tabStrip_stdwaves.Text = "tabStrip1";
            this.tabStrip_stdwaves.SelectionChanged += new ActiproSoftware.UIStudio.TabStrip.TabStripPageEventHandler(this.tabStrip_stdwaves_SelectionChanged);
            // 
            // tabStripPage_sine
            // 
            this.tabStripPage_sine.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.tabStripPage_sine.Controls.Add(this.phaseTextBox_sine);
            this.tabStripPage_sine.Controls.Add(this.voltageTextBox_offsetSine);
            this.tabStripPage_sine.Controls.Add(this.voltageTextBox_amplitudeSine);
            this.tabStripPage_sine.Controls.Add(this.button_addSine);
            this.tabStripPage_sine.Controls.Add(this.label4);
            this.tabStripPage_sine.Controls.Add(this.label3);
            this.tabStripPage_sine.Controls.Add(this.label2);
            this.tabStripPage_sine.Controls.Add(this.label1);
            this.tabStripPage_sine.Controls.Add(this.frequencyTextBox_sine);
            this.tabStripPage_sine.Key = "TabStripPage";
            this.tabStripPage_sine.Location = new System.Drawing.Point(0, 21);
            this.tabStripPage_sine.Name = "tabStripPage_sine";
            this.tabStripPage_sine.Size = new System.Drawing.Size(469, 169);
            this.tabStripPage_sine.TabIndex = 0;
            this.tabStripPage_sine.Text = "Sine";
            // 
            // phaseTextBox_sine
            // 
            this.phaseTextBox_sine.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right));
            this.phaseTextBox_sine.BackColor = System.Drawing.Color.Transparent;
            this.phaseTextBox_sine.Location = new System.Drawing.Point(69, 102);
            this.phaseTextBox_sine.MaximumSize = new System.Drawing.Size(243, 27);
            this.phaseTextBox_sine.Name = "phaseTextBox_sine";
            this.phaseTextBox_sine.Size = new System.Drawing.Size(241, 27);
            this.phaseTextBox_sine.TabIndex = 9;
            this.phaseTextBox_sine.Value = 0;
            // 
            // voltageTextBox_offsetSine
            // 
            this.voltageTextBox_offsetSine.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right));
            this.voltageTextBox_offsetSine.BackColor = System.Drawing.Color.Transparent;
            this.voltageTextBox_offsetSine.Location = new System.Drawing.Point(69, 69);
            this.voltageTextBox_offsetSine.MaximumSize = new System.Drawing.Size(243, 27);
            this.voltageTextBox_offsetSine.Name = "voltageTextBox_offsetSine";
            this.voltageTextBox_offsetSine.Size = new System.Drawing.Size(241, 27);
            this.voltageTextBox_offsetSine.TabIndex = 8;
            this.voltageTextBox_offsetSine.Value = 0;
            // 
            // voltageTextBox_amplitudeSine
            // 
            this.voltageTextBox_amplitudeSine.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right));
            this.voltageTextBox_amplitudeSine.BackColor = System.Drawing.Color.Transparent;
            this.voltageTextBox_amplitudeSine.Location = new System.Drawing.Point(69, 36);
            this.voltageTextBox_amplitudeSine.MaximumSize = new System.Drawing.Size(243, 27);
            this.voltageTextBox_amplitudeSine.Name = "voltageTextBox_amplitudeSine";
            this.voltageTextBox_amplitudeSine.Size = new System.Drawing.Size(241, 27);
            this.voltageTextBox_amplitudeSine.TabIndex = 7;
            this.voltageTextBox_amplitudeSine.Value = 2;
            // 
            // button_addSine
            // 
            this.button_addSine.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.button_addSine.Location = new System.Drawing.Point(391, 3);
            this.button_addSine.Name = "button_addSine";
            this.button_addSine.Size = new System.Drawing.Size(75, 163);
            this.button_addSine.TabIndex = 6;
            this.button_addSine.Text = "Add\r\n>>";
            this.button_addSine.UseVisualStyleBackColor = true;
            this.button_addSine.Click += new System.EventHandler(this.button_addSine_Click);
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.BackColor = System.Drawing.Color.Transparent;
            this.label4.Location = new System.Drawing.Point(3, 110);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(40, 13);
            this.label4.TabIndex = 5;
            this.label4.Text = "Phase:";
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.BackColor = System.Drawing.Color.Transparent;
            this.label3.Location = new System.Drawing.Point(3, 77);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(38, 13);
            this.label3.TabIndex = 4;
            this.label3.Text = "Offset:";
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.BackColor = System.Drawing.Color.Transparent;
            this.label2.Location = new System.Drawing.Point(3, 44);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(39, 13);
            this.label2.TabIndex = 3;
            this.label2.Text = "Pk-Pk:";
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.BackColor = System.Drawing.Color.Transparent;
            this.label1.Location = new System.Drawing.Point(3, 11);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(60, 13);
            this.label1.TabIndex = 1;
            this.label1.Text = "Frequency:";
            // 
            // frequencyTextBox_sine
            // 
            this.frequencyTextBox_sine.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right));
            this.frequencyTextBox_sine.BackColor = System.Drawing.Color.Transparent;
            this.frequencyTextBox_sine.Location = new System.Drawing.Point(69, 3);
            this.frequencyTextBox_sine.MaximumSize = new System.Drawing.Size(243, 27);
            this.frequencyTextBox_sine.Name = "frequencyTextBox_sine";
            this.frequencyTextBox_sine.Size = new System.Drawing.Size(241, 27);
            this.frequencyTextBox_sine.TabIndex = 0;
            this.frequencyTextBox_sine.Value = 1000;
            // 
            // tabStripPage_triangle
            // 
            this.tabStripPage_triangle.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.tabStripPage_triangle.Controls.Add(this.phaseTextBox_triangle);
            this.tabStripPage_triangle.Controls.Add(this.voltageTextBox_offsetTriangle);
            this.tabStripPage_triangle.Controls.Add(this.voltageTextBox_amplitudeTriangle);
            this.tabStripPage_triangle.Controls.Add(this.button_addTriangle);
            this.tabStripPage_triangle.Controls.Add(this.label5);
            this.tabStripPage_triangle.Controls.Add(this.label9);
            this.tabStripPage_triangle.Controls.Add(this.label10);
            this.tabStripPage_triangle.Controls.Add(this.label11);
            this.tabStripPage_triangle.Controls.Add(this.frequencyTextBox_triangle);
            this.tabStripPage_triangle.Key = "TabStripPage";
            this.tabStripPage_triangle.Location = new System.Drawing.Point(0, 21);
            this.tabStripPage_triangle.Name = "tabStripPage_triangle";
            this.tabStripPage_triangle.Size = new System.Drawing.Size(469, 169);
            this.tabStripPage_triangle.TabIndex = 1;
            this.tabStripPage_triangle.Text = "Triangle";
            // 
            // phaseTextBox_triangle
            // 
            this.phaseTextBox_triangle.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right));
            this.phaseTextBox_triangle.BackColor = System.Drawing.Color.Transparent;
            this.phaseTextBox_triangle.Location = new System.Drawing.Point(69, 102);
            this.phaseTextBox_triangle.MaximumSize = new System.Drawing.Size(243, 27);
            this.phaseTextBox_triangle.Name = "phaseTextBox_triangle";
            this.phaseTextBox_triangle.Size = new System.Drawing.Size(241, 27);
            this.phaseTextBox_triangle.TabIndex = 18;
            this.phaseTextBox_triangle.Value = 0;
            // 
            // voltageTextBox_offsetTriangle
            // 
            this.voltageTextBox_offsetTriangle.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right));
            this.voltageTextBox_offsetTriangle.BackColor = System.Drawing.Color.Transparent;
            this.voltageTextBox_offsetTriangle.Location = new System.Drawing.Point(69, 69);
            this.voltageTextBox_offsetTriangle.MaximumSize = new System.Drawing.Size(243, 27);
            this.voltageTextBox_offsetTriangle.Name = "voltageTextBox_offsetTriangle";
            this.voltageTextBox_offsetTriangle.Size = new System.Drawing.Size(241, 27);
            this.voltageTextBox_offsetTriangle.TabIndex = 17;
            this.voltageTextBox_offsetTriangle.Value = 0;
            // 
            // voltageTextBox_amplitudeTriangle
            // 
            this.voltageTextBox_amplitudeTriangle.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right));
            this.voltageTextBox_amplitudeTriangle.BackColor = System.Drawing.Color.Transparent;
            this.voltageTextBox_amplitudeTriangle.Location = new System.Drawing.Point(69, 36);
            this.voltageTextBox_amplitudeTriangle.MaximumSize = new System.Drawing.Size(243, 27);
            this.voltageTextBox_amplitudeTriangle.Name = "voltageTextBox_amplitudeTriangle";
            this.voltageTextBox_amplitudeTriangle.Size = new System.Drawing.Size(241, 27);
            this.voltageTextBox_amplitudeTriangle.TabIndex = 16;
            this.voltageTextBox_amplitudeTriangle.Value = 2;
            // 
            // button_addTriangle
            // 
            this.button_addTriangle.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.button_addTriangle.Location = new System.Drawing.Point(391, 3);
            this.button_addTriangle.Name = "button_addTriangle";
            this.button_addTriangle.Size = new System.Drawing.Size(75, 163);
            this.button_addTriangle.TabIndex = 15;
            this.button_addTriangle.Text = "Add\r\n>>";
            this.button_addTriangle.UseVisualStyleBackColor = true;
            this.button_addTriangle.Click += new System.EventHandler(this.button_addTriangle_Click);
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.BackColor = System.Drawing.Color.Transparent;
            this.label5.Location = new System.Drawing.Point(3, 110);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(40, 13);
            this.label5.TabIndex = 14;
            this.label5.Text = "Phase:";
            // 
            // label9
            // 
            this.label9.AutoSize = true;
            this.label9.BackColor = System.Drawing.Color.Transparent;
            this.label9.Location = new System.Drawing.Point(3, 77);
            this.label9.Name = "label9";
            this.label9.Size = new System.Drawing.Size(38, 13);
            this.label9.TabIndex = 13;
            this.label9.Text = "Offset:";
            // 
            // label10
            // 
            this.label10.AutoSize = true;
            this.label10.BackColor = System.Drawing.Color.Transparent;
            this.label10.Location = new System.Drawing.Point(3, 44);
            this.label10.Name = "label10";
            this.label10.Size = new System.Drawing.Size(39, 13);
            this.label10.TabIndex = 12;
            this.label10.Text = "Pk-Pk:";
            // 
            // label11
            // 
            this.label11.AutoSize = true;
            this.label11.BackColor = System.Drawing.Color.Transparent;
            this.label11.Location = new System.Drawing.Point(3, 11);
            this.label11.Name = "label11";
            this.label11.Size = new System.Drawing.Size(60, 13);
            this.label11.TabIndex = 11;
            this.label11.Text = "Frequency:";
            // 
            // frequencyTextBox_triangle
            // 
            this.frequencyTextBox_triangle.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right));
            this.frequencyTextBox_triangle.BackColor = System.Drawing.Color.Transparent;
            this.frequencyTextBox_triangle.Location = new System.Drawing.Point(69, 3);
            this.frequencyTextBox_triangle.MaximumSize = new System.Drawing.Size(243, 27);
            this.frequencyTextBox_triangle.Name = "frequencyTextBox_triangle";
            this.frequencyTextBox_triangle.Size = new System.Drawing.Size(241, 27);
            this.frequencyTextBox_triangle.TabIndex = 10;
            this.frequencyTextBox_triangle.Value = 1000;
            // 
            // tabStripPage_square
            // 
            this.tabStripPage_square.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.tabStripPage_square.Controls.Add(this.label_squareDutyCyclePercent);
            this.tabStripPage_square.Controls.Add(this.numericUpDown_squareDutyCycle);
            this.tabStripPage_square.Controls.Add(this.label27);
            this.tabStripPage_square.Controls.Add(this.phaseTextBox_square);
            this.tabStripPage_square.Controls.Add(this.voltageTextBox_offsetSquare);
            this.tabStripPage_square.Controls.Add(this.voltageTextBox_amplitudeSquare);
            this.tabStripPage_square.Controls.Add(this.label23);
            this.tabStripPage_square.Controls.Add(this.label24);
            this.tabStripPage_square.Controls.Add(this.label25);
            this.tabStripPage_square.Controls.Add(this.label26);
            this.tabStripPage_square.Controls.Add(this.frequencyTextBox_square);
            this.tabStripPage_square.Controls.Add(this.button_addSquare);
            this.tabStripPage_square.Key = "TabStripPage";
            this.tabStripPage_square.Location = new System.Drawing.Point(0, 21);
            this.tabStripPage_square.Name = "tabStripPage_square";
            this.tabStripPage_square.Size = new System.Drawing.Size(469, 169);
            this.tabStripPage_square.TabIndex = 2;
            this.tabStripPage_square.Text = "Square";
            // 
            // label_squareDutyCyclePercent
            // 
            this.label_squareDutyCyclePercent.AutoSize = true;
            this.label_squareDutyCyclePercent.BackColor = System.Drawing.Color.Transparent;
            this.label_squareDutyCyclePercent.Location = new System.Drawing.Point(257, 141);
            this.label_squareDutyCyclePercent.Name = "label_squareDutyCyclePercent";
            this.label_squareDutyCyclePercent.Size = new System.Drawing.Size(15, 13);
            this.label_squareDutyCyclePercent.TabIndex = 27;
            this.label_squareDutyCyclePercent.Text = "%";
            // 
            // numericUpDown_squareDutyCycle
            // 
            this.numericUpDown_squareDutyCycle.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right));
            this.numericUpDown_squareDutyCycle.DecimalPlaces = 3;
            this.numericUpDown_squareDutyCycle.Location = new System.Drawing.Point(72, 139);
            this.numericUpDown_squareDutyCycle.MaximumSize = new System.Drawing.Size(179, 0);
            this.numericUpDown_squareDutyCycle.Name = "numericUpDown_squareDutyCycle";
            this.numericUpDown_squareDutyCycle.Size = new System.Drawing.Size(177, 20);
            this.numericUpDown_squareDutyCycle.TabIndex = 26;
            this.numericUpDown_squareDutyCycle.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.numericUpDown_squareDutyCycle.Value = new decimal(new int[] {
            50,
            0,
            0,
            0});
            this.numericUpDown_squareDutyCycle.SizeChanged += new System.EventHandler(this.numericUpDown_squareDutyCycle_SizeChanged);
            // 
            // label27
            // 
            this.label27.AutoSize = true;
            this.label27.BackColor = System.Drawing.Color.Transparent;
            this.label27.Location = new System.Drawing.Point(3, 143);
            this.label27.Name = "label27";
            this.label27.Size = new System.Drawing.Size(61, 13);
            this.label27.TabIndex = 25;
            this.label27.Text = "Duty Cycle:";
            // 
            // phaseTextBox_square
            // 
            this.phaseTextBox_square.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right));
            this.phaseTextBox_square.BackColor = System.Drawing.Color.Transparent;
            this.phaseTextBox_square.Location = new System.Drawing.Point(69, 102);
            this.phaseTextBox_square.MaximumSize = new System.Drawing.Size(243, 27);
            this.phaseTextBox_square.Name = "phaseTextBox_square";
            this.phaseTextBox_square.Size = new System.Drawing.Size(241, 27);
            this.phaseTextBox_square.TabIndex = 24;
            this.phaseTextBox_square.Value = 0;
            // 
            // voltageTextBox_offsetSquare
            // 
            this.voltageTextBox_offsetSquare.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right));
            this.voltageTextBox_offsetSquare.BackColor = System.Drawing.Color.Transparent;
            this.voltageTextBox_offsetSquare.Location = new System.Drawing.Point(69, 69);
            this.voltageTextBox_offsetSquare.MaximumSize = new System.Drawing.Size(243, 27);
            this.voltageTextBox_offsetSquare.Name = "voltageTextBox_offsetSquare";
            this.voltageTextBox_offsetSquare.Size = new System.Drawing.Size(241, 27);
            this.voltageTextBox_offsetSquare.TabIndex = 23;
            this.voltageTextBox_offsetSquare.Value = 0;
            // 
            // voltageTextBox_amplitudeSquare
            // 
            this.voltageTextBox_amplitudeSquare.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right));
            this.voltageTextBox_amplitudeSquare.BackColor = System.Drawing.Color.Transparent;
            this.voltageTextBox_amplitudeSquare.Location = new System.Drawing.Point(69, 36);
            this.voltageTextBox_amplitudeSquare.MaximumSize = new System.Drawing.Size(243, 27);
            this.voltageTextBox_amplitudeSquare.Name = "voltageTextBox_amplitudeSquare";
            this.voltageTextBox_amplitudeSquare.Size = new System.Drawing.Size(241, 27);
            this.voltageTextBox_amplitudeSquare.TabIndex = 22;
            this.voltageTextBox_amplitudeSquare.Value = 2;
            // 
            // label23
            // 
            this.label23.AutoSize = true;
            this.label23.BackColor = System.Drawing.Color.Transparent;
            this.label23.Location = new System.Drawing.Point(3, 110);
            this.label23.Name = "label23";
            this.label23.Size = new System.Drawing.Size(40, 13);
            this.label23.TabIndex = 21;
            this.label23.Text = "Phase:";
            // 
            // label24
            // 
            this.label24.AutoSize = true;
            this.label24.BackColor = System.Drawing.Color.Transparent;
            this.label24.Location = new System.Drawing.Point(3, 77);
            this.label24.Name = "label24";
            this.label24.Size = new System.Drawing.Size(38, 13);
            this.label24.TabIndex = 20;
            this.label24.Text = "Offset:";
            // 
            // label25
            // 
            this.label25.AutoSize = true;
            this.label25.BackColor = System.Drawing.Color.Transparent;
            this.label25.Location = new System.Drawing.Point(3, 44);
            this.label25.Name = "label25";
            this.label25.Size = new System.Drawing.Size(39, 13);
            this.label25.TabIndex = 19;
            this.label25.Text = "Pk-Pk:";
            // 
            // label26
            // 
            this.label26.AutoSize = true;
            this.label26.BackColor = System.Drawing.Color.Transparent;
            this.label26.Location = new System.Drawing.Point(3, 11);
            this.label26.Name = "label26";
            this.label26.Size = new System.Drawing.Size(60, 13);
            this.label26.TabIndex = 18;
            this.label26.Text = "Frequency:";
            // 
            // frequencyTextBox_square
            // 
            this.frequencyTextBox_square.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right));
            this.frequencyTextBox_square.BackColor = System.Drawing.Color.Transparent;
            this.frequencyTextBox_square.Location = new System.Drawing.Point(69, 3);
            this.frequencyTextBox_square.MaximumSize = new System.Drawing.Size(243, 27);
            this.frequencyTextBox_square.Name = "frequencyTextBox_square";
            this.frequencyTextBox_square.Size = new System.Drawing.Size(241, 27);
            this.frequencyTextBox_square.TabIndex = 17;
            this.frequencyTextBox_square.Value = 1000;
            // 
            // button_addSquare
            // 
            this.button_addSquare.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.button_addSquare.Location = new System.Drawing.Point(391, 3);
            this.button_addSquare.Name = "button_addSquare";
            this.button_addSquare.Size = new System.Drawing.Size(75, 163);
            this.button_addSquare.TabIndex = 16;
            this.button_addSquare.Text = "Add\r\n>>";
            this.button_addSquare.UseVisualStyleBackColor = true;
            this.button_addSquare.Click += new System.EventHandler(this.button_addSquare_Click);
            // 
            // tabStripPage_sawtooth
            // 
            this.tabStripPage_sawtooth.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.tabStripPage_sawtooth.Controls.Add(this.phaseTextBox_sawtooth);
            this.tabStripPage_sawtooth.Controls.Add(this.voltageTextBox_offsetSawtooth);
            this.tabStripPage_sawtooth.Controls.Add(this.voltageTextBox_amplitudeSawtooth);
            this.tabStripPage_sawtooth.Controls.Add(this.button2);
            this.tabStripPage_sawtooth.Controls.Add(this.label12);
            this.tabStripPage_sawtooth.Controls.Add(this.label13);
            this.tabStripPage_sawtooth.Controls.Add(this.label14);
            this.tabStripPage_sawtooth.Controls.Add(this.label15);
            this.tabStripPage_sawtooth.Controls.Add(this.frequencyTextBox_sawtooth);
            this.tabStripPage_sawtooth.Key = "TabStripPage";
            this.tabStripPage_sawtooth.Location = new System.Drawing.Point(0, 21);
            this.tabStripPage_sawtooth.Name = "tabStripPage_sawtooth";
            this.tabStripPage_sawtooth.Size = new System.Drawing.Size(469, 169);
            this.tabStripPage_sawtooth.TabIndex = 3;
            this.tabStripPage_sawtooth.Text = "Sawtooth";
            // 
            // phaseTextBox_sawtooth
            // 
            this.phaseTextBox_sawtooth.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right));
            this.phaseTextBox_sawtooth.BackColor = System.Drawing.Color.Transparent;
            this.phaseTextBox_sawtooth.Location = new System.Drawing.Point(69, 102);
            this.phaseTextBox_sawtooth.MaximumSize = new System.Drawing.Size(243, 27);
            this.phaseTextBox_sawtooth.Name = "phaseTextBox_sawtooth";
            this.phaseTextBox_sawtooth.Size = new System.Drawing.Size(241, 27);
            this.phaseTextBox_sawtooth.TabIndex = 18;
            this.phaseTextBox_sawtooth.Value = 0;
            // 
            // voltageTextBox_offsetSawtooth
            // 
            this.voltageTextBox_offsetSawtooth.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right));
            this.voltageTextBox_offsetSawtooth.BackColor = System.Drawing.Color.Transparent;
            this.voltageTextBox_offsetSawtooth.Location = new System.Drawing.Point(69, 69);
            this.voltageTextBox_offsetSawtooth.MaximumSize = new System.Drawing.Size(243, 27);
            this.voltageTextBox_offsetSawtooth.Name = "voltageTextBox_offsetSawtooth";
            this.voltageTextBox_offsetSawtooth.Size = new System.Drawing.Size(241, 27);
            this.voltageTextBox_offsetSawtooth.TabIndex = 17;
            this.voltageTextBox_offsetSawtooth.Value = 0;
            // 
            // voltageTextBox_amplitudeSawtooth
            // 
            this.voltageTextBox_amplitudeSawtooth.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right));
            this.voltageTextBox_amplitudeSawtooth.BackColor = System.Drawing.Color.Transparent;
            this.voltageTextBox_amplitudeSawtooth.Location = new System.Drawing.Point(69, 36);
            this.voltageTextBox_amplitudeSawtooth.MaximumSize = new System.Drawing.Size(243, 27);
            this.voltageTextBox_amplitudeSawtooth.Name = "voltageTextBox_amplitudeSawtooth";
            this.voltageTextBox_amplitudeSawtooth.Size = new System.Drawing.Size(241, 27);
            this.voltageTextBox_amplitudeSawtooth.TabIndex = 16;
            this.voltageTextBox_amplitudeSawtooth.Value = 2;
            // 
            // button2
            // 
            this.button2.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.button2.Location = new System.Drawing.Point(391, 3);
            this.button2.Name = "button2";
            this.button2.Size = new System.Drawing.Size(75, 163);
            this.button2.TabIndex = 15;
            this.button2.Text = "Add\r\n>>";
            this.button2.UseVisualStyleBackColor = true;
            this.button2.Click += new System.EventHandler(this.button2_Click);
            // 
            // label12
            // 
            this.label12.AutoSize = true;
            this.label12.BackColor = System.Drawing.Color.Transparent;
            this.label12.Location = new System.Drawing.Point(3, 110);
            this.label12.Name = "label12";
            this.label12.Size = new System.Drawing.Size(40, 13);
            this.label12.TabIndex = 14;
            this.label12.Text = "Phase:";
            // 
            // label13
            // 
            this.label13.AutoSize = true;
            this.label13.BackColor = System.Drawing.Color.Transparent;
            this.label13.Location = new System.Drawing.Point(3, 77);
            this.label13.Name = "label13";
            this.label13.Size = new System.Drawing.Size(38, 13);
            this.label13.TabIndex = 13;
            this.label13.Text = "Offset:";
            // 
            // label14
            // 
            this.label14.AutoSize = true;
            this.label14.BackColor = System.Drawing.Color.Transparent;
            this.label14.Location = new System.Drawing.Point(3, 43);
            this.label14.Name = "label14";
            this.label14.Size = new System.Drawing.Size(39, 13);
            this.label14.TabIndex = 12;
            this.label14.Text = "Pk-Pk:";
            // 
            // label15
            // 
            this.label15.AutoSize = true;
            this.label15.BackColor = System.Drawing.Color.Transparent;
            this.label15.Location = new System.Drawing.Point(3, 11);
            this.label15.Name = "label15";
            this.label15.Size = new System.Drawing.Size(60, 13);
            this.label15.TabIndex = 11;
            this.label15.Text = "Frequency:";
            // 
            // frequencyTextBox_sawtooth
            // 
            this.frequencyTextBox_sawtooth.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right));
            this.frequencyTextBox_sawtooth.BackColor = System.Drawing.Color.Transparent;
            this.frequencyTextBox_sawtooth.Location = new System.Drawing.Point(69, 3);
            this.frequencyTextBox_sawtooth.MaximumSize = new System.Drawing.Size(243, 27);
            this.frequencyTextBox_sawtooth.Name = "frequencyTextBox_sawtooth";
            this.frequencyTextBox_sawtooth.Size = new System.Drawing.Size(241, 27);
            this.frequencyTextBox_sawtooth.TabIndex = 10;
            this.frequencyTextBox_sawtooth.Value = 1000;
            // 
            // tabStripPage_dc
            // 
            this.tabStripPage_dc.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.tabStripPage_dc.Controls.Add(this.label29);
            this.tabStripPage_dc.Controls.Add(this.numericUpDown_DCpoints);
            this.tabStripPage_dc.Controls.Add(this.label28);
            this.tabStripPage_dc.Controls.Add(this.voltageTextBox_DClevel);
            this.tabStripPage_dc.Controls.Add(this.button_addDC);
            this.tabStripPage_dc.Key = "TabStripPage";
            this.tabStripPage_dc.Location = new System.Drawing.Point(0, 21);
            this.tabStripPage_dc.Name = "tabStripPage_dc";
            this.tabStripPage_dc.Size = new System.Drawing.Size(469, 169);
            this.tabStripPage_dc.TabIndex = 7;
            this.tabStripPage_dc.Text = "DC";
            // 
            // label29
            // 
            this.label29.AutoSize = true;
            this.label29.BackColor = System.Drawing.Color.Transparent;
            this.label29.Location = new System.Drawing.Point(3, 38);
            this.label29.Name = "label29";
            this.label29.Size = new System.Drawing.Size(135, 13);
            this.label29.TabIndex = 11;
            this.label29.Text = "Minimum Number of Points:";
            // 
            // numericUpDown_DCpoints
            // 
            this.numericUpDown_DCpoints.Location = new System.Drawing.Point(153, 36);
            this.numericUpDown_DCpoints.Maximum = new decimal(new int[] {
            10000000,
            0,
            0,
            0});
            this.numericUpDown_DCpoints.Minimum = new decimal(new int[] {
            2,
            0,
            0,
            0});
            this.numericUpDown_DCpoints.Name = "numericUpDown_DCpoints";
            this.numericUpDown_DCpoints.Size = new System.Drawing.Size(85, 20);
            this.numericUpDown_DCpoints.TabIndex = 10;
            this.numericUpDown_DCpoints.Value = new decimal(new int[] {
            2,
            0,
            0,
            0});
            // 
            // label28
            // 
            this.label28.AutoSize = true;
            this.label28.BackColor = System.Drawing.Color.Transparent;
            this.label28.Location = new System.Drawing.Point(3, 10);
            this.label28.Name = "label28";
            this.label28.Size = new System.Drawing.Size(36, 13);
            this.label28.TabIndex = 9;
            this.label28.Text = "Level:";
            // 
            // voltageTextBox_DClevel
            // 
            this.voltageTextBox_DClevel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right));
            this.voltageTextBox_DClevel.BackColor = System.Drawing.Color.Transparent;
            this.voltageTextBox_DClevel.Location = new System.Drawing.Point(69, 3);
            this.voltageTextBox_DClevel.MaximumSize = new System.Drawing.Size(243, 27);
            this.voltageTextBox_DClevel.Name = "voltageTextBox_DClevel";
            this.voltageTextBox_DClevel.Size = new System.Drawing.Size(241, 27);
            this.voltageTextBox_DClevel.TabIndex = 8;
            this.voltageTextBox_DClevel.Value = 1;
            // 
            // button_addDC
            // 
            this.button_addDC.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.button_addDC.Location = new System.Drawing.Point(391, 3);
            this.button_addDC.Name = "button_addDC";
            this.button_addDC.Size = new System.Drawing.Size(75, 163);
            this.button_addDC.TabIndex = 7;
            this.button_addDC.Text = "Add\r\n>>";
            this.button_addDC.UseVisualStyleBackColor = true;
            this.button_addDC.Click += new System.EventHandler(this.button_addDC_Click);
            // 
            // tabStripPage_noise
            // 
            this.tabStripPage_noise.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.tabStripPage_noise.Controls.Add(this.tableLayoutPanel_noise);
            this.tabStripPage_noise.Controls.Add(this.button_addNoise);
            this.tabStripPage_noise.Key = "TabStripPage";
            this.tabStripPage_noise.Location = new System.Drawing.Point(0, 21);
            this.tabStripPage_noise.Name = "tabStripPage_noise";
            this.tabStripPage_noise.Size = new System.Drawing.Size(469, 169);
            this.tabStripPage_noise.TabIndex = 5;
            this.tabStripPage_noise.Text = "Noise";
            // 
            // tableLayoutPanel_noise
            // 
            this.tableLayoutPanel_noise.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.tableLayoutPanel_noise.BackColor = System.Drawing.Color.Transparent;
            this.tableLayoutPanel_noise.ColumnCount = 1;
            this.tableLayoutPanel_noise.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel_noise.Controls.Add(this.panel_gaussianNoise, 0, 2);
            this.tableLayoutPanel_noise.Controls.Add(this.panel2, 0, 3);
            this.tableLayoutPanel_noise.Controls.Add(this.panel3, 0, 0);
            this.tableLayoutPanel_noise.Controls.Add(this.panel4, 0, 1);
            this.tableLayoutPanel_noise.Location = new System.Drawing.Point(3, 3);
            this.tableLayoutPanel_noise.Name = "tableLayoutPanel_noise";
            this.tableLayoutPanel_noise.RowCount = 5;
            this.tableLayoutPanel_noise.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 32F));
            this.tableLayoutPanel_noise.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 39F));
            this.tableLayoutPanel_noise.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel_noise.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 56F));
            this.tableLayoutPanel_noise.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel_noise.Size = new System.Drawing.Size(382, 163);
            this.tableLayoutPanel_noise.TabIndex = 25;
            // 
            // panel_gaussianNoise
            // 
            this.panel_gaussianNoise.BackColor = System.Drawing.Color.Transparent;
            this.panel_gaussianNoise.Controls.Add(this.numericUpDown_gaussianStdDev);
            this.panel_gaussianNoise.Controls.Add(this.label17);
            this.panel_gaussianNoise.Location = new System.Drawing.Point(3, 74);
            this.panel_gaussianNoise.Name = "panel_gaussianNoise";
            this.panel_gaussianNoise.Size = new System.Drawing.Size(194, 28);
            this.panel_gaussianNoise.TabIndex = 20;
            // 
            // numericUpDown_gaussianStdDev
            // 
            this.numericUpDown_gaussianStdDev.DecimalPlaces = 3;
            this.numericUpDown_gaussianStdDev.Location = new System.Drawing.Point(104, 3);
            this.numericUpDown_gaussianStdDev.Name = "numericUpDown_gaussianStdDev";
            this.numericUpDown_gaussianStdDev.Size = new System.Drawing.Size(84, 20);
            this.numericUpDown_gaussianStdDev.TabIndex = 1;
            this.numericUpDown_gaussianStdDev.Value = new decimal(new int[] {
            1,
            0,
            0,
            0});
            // 
            // label17
            // 
            this.label17.AutoSize = true;
            this.label17.Location = new System.Drawing.Point(3, 5);
            this.label17.Name = "label17";
            this.label17.Size = new System.Drawing.Size(101, 13);
            this.label17.TabIndex = 0;
            this.label17.Text = "Standard Deviation:";
            // 
            // panel2
            // 
            this.panel2.Controls.Add(this.label41);
            this.panel2.Controls.Add(this.numericUpDown_noiseDuration);
            this.panel2.Controls.Add(this.numericUpDown_noise_seed);
            this.panel2.Controls.Add(this.label33);
            this.panel2.Controls.Add(this.radioButton_noise_manualSeed);
            this.panel2.Controls.Add(this.radioButton_noise_autoSeed);
            this.panel2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel2.Location = new System.Drawing.Point(3, 108);
            this.panel2.Name = "panel2";
            this.panel2.Size = new System.Drawing.Size(376, 50);
            this.panel2.TabIndex = 25;
            // 
            // label41
            // 
            this.label41.AutoSize = true;
            this.label41.Location = new System.Drawing.Point(355, 5);
            this.label41.Name = "label41";
            this.label41.Size = new System.Drawing.Size(20, 13);
            this.label41.TabIndex = 25;
            this.label41.Text = "ms";
            // 
            // numericUpDown_noiseDuration
            // 
            this.numericUpDown_noiseDuration.DecimalPlaces = 3;
            this.numericUpDown_noiseDuration.Location = new System.Drawing.Point(265, 3);
            this.numericUpDown_noiseDuration.Maximum = new decimal(new int[] {
            10000,
            0,
            0,
            0});
            this.numericUpDown_noiseDuration.Name = "numericUpDown_noiseDuration";
            this.numericUpDown_noiseDuration.Size = new System.Drawing.Size(84, 20);
            this.numericUpDown_noiseDuration.TabIndex = 21;
            this.numericUpDown_noiseDuration.Value = new decimal(new int[] {
            10,
            0,
            0,
            196608});
            // 
            // numericUpDown_noise_seed
            // 
            this.numericUpDown_noise_seed.Enabled = false;
            this.numericUpDown_noise_seed.Location = new System.Drawing.Point(100, 26);
            this.numericUpDown_noise_seed.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.numericUpDown_noise_seed.Name = "numericUpDown_noise_seed";
            this.numericUpDown_noise_seed.Size = new System.Drawing.Size(66, 20);
            this.numericUpDown_noise_seed.TabIndex = 24;
            this.numericUpDown_noise_seed.ThousandsSeparator = true;
            this.numericUpDown_noise_seed.Value = new decimal(new int[] {
            1,
            0,
            0,
            0});
            // 
            // label33
            // 
            this.label33.AutoSize = true;
            this.label33.Location = new System.Drawing.Point(165, 5);
            this.label33.Name = "label33";
            this.label33.Size = new System.Drawing.Size(94, 13);
            this.label33.TabIndex = 20;
            this.label33.Text = "Minimum Duration:";
            // 
            // radioButton_noise_manualSeed
            // 
            this.radioButton_noise_manualSeed.AutoSize = true;
            this.radioButton_noise_manualSeed.BackColor = System.Drawing.Color.Transparent;
            this.radioButton_noise_manualSeed.Location = new System.Drawing.Point(3, 26);
            this.radioButton_noise_manualSeed.Name = "radioButton_noise_manualSeed";
            this.radioButton_noise_manualSeed.Size = new System.Drawing.Size(91, 17);
            this.radioButton_noise_manualSeed.TabIndex = 23;
            this.radioButton_noise_manualSeed.Text = "Manual Seed:";
            this.radioButton_noise_manualSeed.UseVisualStyleBackColor = false;
            this.radioButton_noise_manualSeed.CheckedChanged += new System.EventHandler(this.radioButton_noise_manualSeed_CheckedChanged);
            // 
            // radioButton_noise_autoSeed
            // 
            this.radioButton_noise_autoSeed.AutoSize = true;
            this.radioButton_noise_autoSeed.BackColor = System.Drawing.Color.Transparent;
            this.radioButton_noise_autoSeed.Checked = true;
            this.radioButton_noise_autoSeed.Location = new System.Drawing.Point(3, 3);
            this.radioButton_noise_autoSeed.Name = "radioButton_noise_autoSeed";
            this.radioButton_noise_autoSeed.Size = new System.Drawing.Size(100, 17);
            this.radioButton_noise_autoSeed.TabIndex = 22;
            this.radioButton_noise_autoSeed.TabStop = true;
            this.radioButton_noise_autoSeed.Text = "Automatic Seed";
            this.radioButton_noise_autoSeed.UseVisualStyleBackColor = false;
            // 
            // panel3
            // 
            this.panel3.Controls.Add(this.comboBox_noiseType);
            this.panel3.Controls.Add(this.label16);
            this.panel3.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel3.Location = new System.Drawing.Point(3, 3);
            this.panel3.Name = "panel3";
            this.panel3.Size = new System.Drawing.Size(376, 26);
            this.panel3.TabIndex = 26;
            // 
            // comboBox_noiseType
            // 
            this.comboBox_noiseType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBox_noiseType.FormattingEnabled = true;
            this.comboBox_noiseType.Items.AddRange(new object[] {
            "Gaussian",
            "Uniform",
            "White",
            "Pink"});
            this.comboBox_noiseType.Location = new System.Drawing.Point(73, 3);
            this.comboBox_noiseType.Name = "comboBox_noiseType";
            this.comboBox_noiseType.Size = new System.Drawing.Size(121, 21);
            this.comboBox_noiseType.TabIndex = 18;
            this.comboBox_noiseType.SelectedIndexChanged += new System.EventHandler(this.comboBox_noiseType_SelectedIndexChanged);
            // 
            // label16
            // 
            this.label16.AutoSize = true;
            this.label16.BackColor = System.Drawing.Color.Transparent;
            this.label16.Location = new System.Drawing.Point(3, 6);
            this.label16.Name = "label16";
            this.label16.Size = new System.Drawing.Size(64, 13);
            this.label16.TabIndex = 19;
            this.label16.Text = "Noise Type:";
            // 
            // panel4
            // 
            this.panel4.Controls.Add(this.voltageTextBox_amplitudeNoise);
            this.panel4.Controls.Add(this.label18);
            this.panel4.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel4.Location = new System.Drawing.Point(3, 35);
            this.panel4.Name = "panel4";
            this.panel4.Size = new System.Drawing.Size(376, 33);
            this.panel4.TabIndex = 27;
            // 
            // voltageTextBox_amplitudeNoise
            // 
            this.voltageTextBox_amplitudeNoise.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right));
            this.voltageTextBox_amplitudeNoise.BackColor = System.Drawing.Color.Transparent;
            this.voltageTextBox_amplitudeNoise.Location = new System.Drawing.Point(65, 3);
            this.voltageTextBox_amplitudeNoise.MaximumSize = new System.Drawing.Size(235, 24);
            this.voltageTextBox_amplitudeNoise.Name = "voltageTextBox_amplitudeNoise";
            this.voltageTextBox_amplitudeNoise.Size = new System.Drawing.Size(233, 24);
            this.voltageTextBox_amplitudeNoise.TabIndex = 2;
            this.voltageTextBox_amplitudeNoise.Value = 1;
            // 
            // label18
            // 
            this.label18.AutoSize = true;
            this.label18.Location = new System.Drawing.Point(3, 11);
            this.label18.Name = "label18";
            this.label18.Size = new System.Drawing.Size(56, 13);
            this.label18.TabIndex = 1;
            this.label18.Text = "Amplitude:";
            // 
            // button_addNoise
            // 
            this.button_addNoise.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.button_addNoise.Location = new System.Drawing.Point(391, 3);
            this.button_addNoise.Name = "button_addNoise";
            this.button_addNoise.Size = new System.Drawing.Size(75, 163);
            this.button_addNoise.TabIndex = 17;
            this.button_addNoise.Text = "Add\r\n>>";
            this.button_addNoise.UseVisualStyleBackColor = true;
            this.button_addNoise.Click += new System.EventHandler(this.button_addNoise_Click);
            // 
            // tabStripPage_audio
            // 
            this.tabStripPage_audio.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.tabStripPage_audio.Controls.Add(this.label43);
            this.tabStripPage_audio.Controls.Add(this.voltageTextBox_amplitudeAudio_R);
            this.tabStripPage_audio.Controls.Add(this.label40);
            this.tabStripPage_audio.Controls.Add(this.voltageTextBox_amplitudeAudio_L);
            this.tabStripPage_audio.Controls.Add(this.label34);
            this.tabStripPage_audio.Controls.Add(this.label32);
            this.tabStripPage_audio.Controls.Add(this.button_audioAddLeft);
            this.tabStripPage_audio.Controls.Add(this.textBox_audioRightSampleCount);
            this.tabStripPage_audio.Controls.Add(this.textBox_audioLeftSampleCount);
            this.tabStripPage_audio.Controls.Add(this.button_audioAddRight);
            this.tabStripPage_audio.Controls.Add(this.label8);
            this.tabStripPage_audio.Controls.Add(this.label7);
            this.tabStripPage_audio.Controls.Add(this.label6);
            this.tabStripPage_audio.Controls.Add(this.textBox_bitsPerSample);
            this.tabStripPage_audio.Controls.Add(this.textBox_audioSampleRate);
            this.tabStripPage_audio.Controls.Add(this.textBox_audioChannels);
            this.tabStripPage_audio.Controls.Add(this.label31);
            this.tabStripPage_audio.Controls.Add(this.button_audioBrowse);
            this.tabStripPage_audio.Controls.Add(this.textBox_audioPath);
            this.tabStripPage_audio.Controls.Add(this.label30);
            this.tabStripPage_audio.Key = "TabStripPage";
            this.tabStripPage_audio.Location = new System.Drawing.Point(0, 21);
            this.tabStripPage_audio.Name = "tabStripPage_audio";
            this.tabStripPage_audio.Size = new System.Drawing.Size(469, 169);
            this.tabStripPage_audio.TabIndex = 8;
            this.tabStripPage_audio.Text = "Audio";
            // 
            // label43
            // 
            this.label43.AutoSize = true;
            this.label43.BackColor = System.Drawing.Color.Transparent;
            this.label43.Location = new System.Drawing.Point(176, 59);
            this.label43.Name = "label43";
            this.label43.Size = new System.Drawing.Size(20, 13);
            this.label43.TabIndex = 26;
            this.label43.Text = "Hz";
            // 
            // voltageTextBox_amplitudeAudio_R
            // 
            this.voltageTextBox_amplitudeAudio_R.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.voltageTextBox_amplitudeAudio_R.BackColor = System.Drawing.Color.Transparent;
            this.voltageTextBox_amplitudeAudio_R.Location = new System.Drawing.Point(267, 52);
            this.voltageTextBox_amplitudeAudio_R.MaximumSize = new System.Drawing.Size(243, 27);
            this.voltageTextBox_amplitudeAudio_R.Name = "voltageTextBox_amplitudeAudio_R";
            this.voltageTextBox_amplitudeAudio_R.Size = new System.Drawing.Size(200, 27);
            this.voltageTextBox_amplitudeAudio_R.TabIndex = 25;
            this.voltageTextBox_amplitudeAudio_R.Value = 2;
            // 
            // label40
            // 
            this.label40.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.label40.AutoSize = true;
            this.label40.BackColor = System.Drawing.Color.Transparent;
            this.label40.Location = new System.Drawing.Point(190, 59);
            this.label40.Name = "label40";
            this.label40.Size = new System.Drawing.Size(71, 13);
            this.label40.TabIndex = 24;
            this.label40.Text = "|Amplitude R|:";
            // 
            // voltageTextBox_amplitudeAudio_L
            // 
            this.voltageTextBox_amplitudeAudio_L.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.voltageTextBox_amplitudeAudio_L.BackColor = System.Drawing.Color.Transparent;
            this.voltageTextBox_amplitudeAudio_L.Location = new System.Drawing.Point(267, 27);
            this.voltageTextBox_amplitudeAudio_L.MaximumSize = new System.Drawing.Size(243, 27);
            this.voltageTextBox_amplitudeAudio_L.Name = "voltageTextBox_amplitudeAudio_L";
            this.voltageTextBox_amplitudeAudio_L.Size = new System.Drawing.Size(200, 27);
            this.voltageTextBox_amplitudeAudio_L.TabIndex = 23;
            this.voltageTextBox_amplitudeAudio_L.Value = 2;
            // 
            // label34
            // 
            this.label34.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.label34.AutoSize = true;
            this.label34.BackColor = System.Drawing.Color.Transparent;
            this.label34.Location = new System.Drawing.Point(192, 34);
            this.label34.Name = "label34";
            this.label34.Size = new System.Drawing.Size(69, 13);
            this.label34.TabIndex = 22;
            this.label34.Text = "|Amplitude L|:";
            // 
            // label32
            // 
            this.label32.AutoSize = true;
            this.label32.BackColor = System.Drawing.Color.Transparent;
            this.label32.Location = new System.Drawing.Point(3, 134);
            this.label32.Name = "label32";
            this.label32.Size = new System.Drawing.Size(104, 13);
            this.label32.TabIndex = 13;
            this.label32.Text = "Right Sample Count:";
            // 
            // button_audioAddLeft
            // 
            this.button_audioAddLeft.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.button_audioAddLeft.BackColor = System.Drawing.SystemColors.Control;
            this.button_audioAddLeft.Enabled = false;
            this.button_audioAddLeft.Location = new System.Drawing.Point(356, 81);
            this.button_audioAddLeft.Name = "button_audioAddLeft";
            this.button_audioAddLeft.Size = new System.Drawing.Size(110, 34);
            this.button_audioAddLeft.TabIndex = 7;
            this.button_audioAddLeft.Text = "Add Left Channel\r\n>>";
            this.button_audioAddLeft.UseVisualStyleBackColor = false;
            this.button_audioAddLeft.Click += new System.EventHandler(this.button_audioAdd_Click);
            // 
            // textBox_audioRightSampleCount
            // 
            this.textBox_audioRightSampleCount.Location = new System.Drawing.Point(112, 131);
            this.textBox_audioRightSampleCount.Name = "textBox_audioRightSampleCount";
            this.textBox_audioRightSampleCount.ReadOnly = true;
            this.textBox_audioRightSampleCount.Size = new System.Drawing.Size(58, 20);
            this.textBox_audioRightSampleCount.TabIndex = 12;
            // 
            // textBox_audioLeftSampleCount
            // 
            this.textBox_audioLeftSampleCount.Location = new System.Drawing.Point(112, 106);
            this.textBox_audioLeftSampleCount.Name = "textBox_audioLeftSampleCount";
            this.textBox_audioLeftSampleCount.ReadOnly = true;
            this.textBox_audioLeftSampleCount.Size = new System.Drawing.Size(58, 20);
            this.textBox_audioLeftSampleCount.TabIndex = 9;
            // 
            // button_audioAddRight
            // 
            this.button_audioAddRight.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.button_audioAddRight.BackColor = System.Drawing.SystemColors.Control;
            this.button_audioAddRight.Enabled = false;
            this.button_audioAddRight.Location = new System.Drawing.Point(356, 117);
            this.button_audioAddRight.Name = "button_audioAddRight";
            this.button_audioAddRight.Size = new System.Drawing.Size(110, 34);
            this.button_audioAddRight.TabIndex = 11;
            this.button_audioAddRight.Text = "Add Right Channel\r\n>>";
            this.button_audioAddRight.UseVisualStyleBackColor = false;
            this.button_audioAddRight.Click += new System.EventHandler(this.button_audioAdd_Click);
            // 
            // label8
            // 
            this.label8.AutoSize = true;
            this.label8.BackColor = System.Drawing.Color.Transparent;
            this.label8.Location = new System.Drawing.Point(3, 109);
            this.label8.Name = "label8";
            this.label8.Size = new System.Drawing.Size(97, 13);
            this.label8.TabIndex = 8;
            this.label8.Text = "Left Sample Count:";
            // 
            // label7
            // 
            this.label7.AutoSize = true;
            this.label7.BackColor = System.Drawing.Color.Transparent;
            this.label7.Location = new System.Drawing.Point(3, 84);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(83, 13);
            this.label7.TabIndex = 17;
            this.label7.Text = "Bits per Sample:";
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.BackColor = System.Drawing.Color.Transparent;
            this.label6.Location = new System.Drawing.Point(3, 59);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(71, 13);
            this.label6.TabIndex = 16;
            this.label6.Text = "Sample Rate:";
            // 
            // textBox_bitsPerSample
            // 
            this.textBox_bitsPerSample.Location = new System.Drawing.Point(112, 81);
            this.textBox_bitsPerSample.Name = "textBox_bitsPerSample";
            this.textBox_bitsPerSample.ReadOnly = true;
            this.textBox_bitsPerSample.Size = new System.Drawing.Size(58, 20);
            this.textBox_bitsPerSample.TabIndex = 15;
            // 
            // textBox_audioSampleRate
            // 
            this.textBox_audioSampleRate.Location = new System.Drawing.Point(112, 56);
            this.textBox_audioSampleRate.Name = "textBox_audioSampleRate";
            this.textBox_audioSampleRate.ReadOnly = true;
            this.textBox_audioSampleRate.Size = new System.Drawing.Size(58, 20);
            this.textBox_audioSampleRate.TabIndex = 14;
            // 
            // textBox_audioChannels
            // 
            this.textBox_audioChannels.Location = new System.Drawing.Point(112, 31);
            this.textBox_audioChannels.Name = "textBox_audioChannels";
            this.textBox_audioChannels.ReadOnly = true;
            this.textBox_audioChannels.Size = new System.Drawing.Size(58, 20);
            this.textBox_audioChannels.TabIndex = 13;
            // 
            // label31
            // 
            this.label31.AutoSize = true;
            this.label31.BackColor = System.Drawing.Color.Transparent;
            this.label31.Location = new System.Drawing.Point(3, 34);
            this.label31.Name = "label31";
            this.label31.Size = new System.Drawing.Size(54, 13);
            this.label31.TabIndex = 12;
            this.label31.Text = "Channels:";
            // 
            // button_audioBrowse
            // 
            this.button_audioBrowse.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.button_audioBrowse.Location = new System.Drawing.Point(437, 3);
            this.button_audioBrowse.Name = "button_audioBrowse";
            this.button_audioBrowse.Size = new System.Drawing.Size(29, 20);
            this.button_audioBrowse.TabIndex = 10;
            this.button_audioBrowse.Text = "...";
            this.button_audioBrowse.UseVisualStyleBackColor = true;
            this.button_audioBrowse.Click += new System.EventHandler(this.button_audioBrowse_Click);
            // 
            // textBox_audioPath
            // 
            this.textBox_audioPath.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.textBox_audioPath.Location = new System.Drawing.Point(109, 3);
            this.textBox_audioPath.Name = "textBox_audioPath";
            this.textBox_audioPath.ReadOnly = true;
            this.textBox_audioPath.Size = new System.Drawing.Size(322, 20);
            this.textBox_audioPath.TabIndex = 9;
            // 
            // label30
            // 
            this.label30.AutoSize = true;
            this.label30.BackColor = System.Drawing.Color.Transparent;
            this.label30.Location = new System.Drawing.Point(3, 6);
            this.label30.Name = "label30";
            this.label30.Size = new System.Drawing.Size(100, 13);
            this.label30.TabIndex = 8;
            this.label30.Text = "Audio File to Import:";
            // 
            // tabStripPage_import
            // 
            this.tabStripPage_import.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.tabStripPage_import.Controls.Add(this.label45);
            this.tabStripPage_import.Controls.Add(this.label44);
            this.tabStripPage_import.Controls.Add(this.label42);
            this.tabStripPage_import.Controls.Add(this.textBox_csvRightSampleRate);
            this.tabStripPage_import.Controls.Add(this.label39);
            this.tabStripPage_import.Controls.Add(this.textBox_csvLeftSampleRate);
            this.tabStripPage_import.Controls.Add(this.label37);
            this.tabStripPage_import.Controls.Add(this.textBox_csvRightSampleCount);
            this.tabStripPage_import.Controls.Add(this.textBox_csvLeftSampleCount);
            this.tabStripPage_import.Controls.Add(this.label38);
            this.tabStripPage_import.Controls.Add(this.button_csvAddLeft);
            this.tabStripPage_import.Controls.Add(this.button_csvAddRight);
            this.tabStripPage_import.Controls.Add(this.textBox_csvChannels);
            this.tabStripPage_import.Controls.Add(this.label35);
            this.tabStripPage_import.Controls.Add(this.button_csvBrowse);
            this.tabStripPage_import.Controls.Add(this.textBox_csvPath);
            this.tabStripPage_import.Controls.Add(this.label36);
            this.tabStripPage_import.Key = "TabStripPage";
            this.tabStripPage_import.Location = new System.Drawing.Point(0, 21);
            this.tabStripPage_import.Name = "tabStripPage_import";
            this.tabStripPage_import.Size = new System.Drawing.Size(469, 169);
            this.tabStripPage_import.TabIndex = 6;
            this.tabStripPage_import.Text = "CSV";
            // 
            // label45
            // 
            this.label45.AutoSize = true;
            this.label45.BackColor = System.Drawing.Color.Transparent;
            this.label45.Location = new System.Drawing.Point(176, 59);
            this.label45.Name = "label45";
            this.label45.Size = new System.Drawing.Size(20, 13);
            this.label45.TabIndex = 34;
            this.label45.Text = "Hz";
            // 
            // label44
            // 
            this.label44.AutoSize = true;
            this.label44.BackColor = System.Drawing.Color.Transparent;
            this.label44.Location = new System.Drawing.Point(176, 84);
            this.label44.Name = "label44";
            this.label44.Size = new System.Drawing.Size(20, 13);
            this.label44.TabIndex = 33;
            this.label44.Text = "Hz";
            // 
            // label42
            // 
            this.label42.AutoSize = true;
            this.label42.BackColor = System.Drawing.Color.Transparent;
            this.label42.Location = new System.Drawing.Point(3, 84);
            this.label42.Name = "label42";
            this.label42.Size = new System.Drawing.Size(99, 13);
            this.label42.TabIndex = 32;
            this.label42.Text = "Right Sample Rate:";
            // 
            // textBox_csvRightSampleRate
            // 
            this.textBox_csvRightSampleRate.Location = new System.Drawing.Point(112, 81);
            this.textBox_csvRightSampleRate.Name = "textBox_csvRightSampleRate";
            this.textBox_csvRightSampleRate.ReadOnly = true;
            this.textBox_csvRightSampleRate.Size = new System.Drawing.Size(58, 20);
            this.textBox_csvRightSampleRate.TabIndex = 31;
            // 
            // label39
            // 
            this.label39.AutoSize = true;
            this.label39.BackColor = System.Drawing.Color.Transparent;
            this.label39.Location = new System.Drawing.Point(3, 59);
            this.label39.Name = "label39";
            this.label39.Size = new System.Drawing.Size(92, 13);
            this.label39.TabIndex = 30;
            this.label39.Text = "Left Sample Rate:";
            // 
            // textBox_csvLeftSampleRate
            // 
            this.textBox_csvLeftSampleRate.Location = new System.Drawing.Point(112, 56);
            this.textBox_csvLeftSampleRate.Name = "textBox_csvLeftSampleRate";
            this.textBox_csvLeftSampleRate.ReadOnly = true;
            this.textBox_csvLeftSampleRate.Size = new System.Drawing.Size(58, 20);
            this.textBox_csvLeftSampleRate.TabIndex = 29;
            // 
            // label37
            // 
            this.label37.AutoSize = true;
            this.label37.BackColor = System.Drawing.Color.Transparent;
            this.label37.Location = new System.Drawing.Point(3, 134);
            this.label37.Name = "label37";
            this.label37.Size = new System.Drawing.Size(104, 13);
            this.label37.TabIndex = 28;
            this.label37.Text = "Right Sample Count:";
            // 
            // textBox_csvRightSampleCount
            // 
            this.textBox_csvRightSampleCount.Location = new System.Drawing.Point(112, 131);
            this.textBox_csvRightSampleCount.Name = "textBox_csvRightSampleCount";
            this.textBox_csvRightSampleCount.ReadOnly = true;
            this.textBox_csvRightSampleCount.Size = new System.Drawing.Size(58, 20);
            this.textBox_csvRightSampleCount.TabIndex = 27;
            // 
            // textBox_csvLeftSampleCount
            // 
            this.textBox_csvLeftSampleCount.Location = new System.Drawing.Point(112, 106);
            this.textBox_csvLeftSampleCount.Name = "textBox_csvLeftSampleCount";
            this.textBox_csvLeftSampleCount.ReadOnly = true;
            this.textBox_csvLeftSampleCount.Size = new System.Drawing.Size(58, 20);
            this.textBox_csvLeftSampleCount.TabIndex = 26;
            // 
            // label38
            // 
            this.label38.AutoSize = true;
            this.label38.BackColor = System.Drawing.Color.Transparent;
            this.label38.Location = new System.Drawing.Point(3, 109);
            this.label38.Name = "label38";
            this.label38.Size = new System.Drawing.Size(97, 13);
            this.label38.TabIndex = 25;
            this.label38.Text = "Left Sample Count:";
            // 
            // button_csvAddLeft
            // 
            this.button_csvAddLeft.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.button_csvAddLeft.BackColor = System.Drawing.SystemColors.Control;
            this.button_csvAddLeft.Enabled = false;
            this.button_csvAddLeft.Location = new System.Drawing.Point(356, 81);
            this.button_csvAddLeft.Name = "button_csvAddLeft";
            this.button_csvAddLeft.Size = new System.Drawing.Size(110, 34);
            this.button_csvAddLeft.TabIndex = 18;
            this.button_csvAddLeft.Text = "Add Left Channel\r\n>>";
            this.button_csvAddLeft.UseVisualStyleBackColor = false;
            this.button_csvAddLeft.Click += new System.EventHandler(this.button_csvAdd_Click);
            // 
            // button_csvAddRight
            // 
            this.button_csvAddRight.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.button_csvAddRight.BackColor = System.Drawing.SystemColors.Control;
            this.button_csvAddRight.Enabled = false;
            this.button_csvAddRight.Location = new System.Drawing.Point(356, 117);
            this.button_csvAddRight.Name = "button_csvAddRight";
            this.button_csvAddRight.Size = new System.Drawing.Size(110, 34);
            this.button_csvAddRight.TabIndex = 22;
            this.button_csvAddRight.Text = "Add Right Channel\r\n>>";
            this.button_csvAddRight.UseVisualStyleBackColor = false;
            this.button_csvAddRight.Click += new System.EventHandler(this.button_csvAdd_Click);
            // 
            // textBox_csvChannels
            // 
            this.textBox_csvChannels.Location = new System.Drawing.Point(112, 31);
            this.textBox_csvChannels.Name = "textBox_csvChannels";
            this.textBox_csvChannels.ReadOnly = true;
            this.textBox_csvChannels.Size = new System.Drawing.Size(58, 20);
            this.textBox_csvChannels.TabIndex = 24;
            // 
            // label35
            // 
            this.label35.AutoSize = true;
            this.label35.BackColor = System.Drawing.Color.Transparent;
            this.label35.Location = new System.Drawing.Point(3, 34);
            this.label35.Name = "label35";
            this.label35.Size = new System.Drawing.Size(54, 13);
            this.label35.TabIndex = 23;
            this.label35.Text = "Channels:";
            // 
            // button_csvBrowse
            // 
            this.button_csvBrowse.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.button_csvBrowse.Location = new System.Drawing.Point(437, 3);
            this.button_csvBrowse.Name = "button_csvBrowse";
            this.button_csvBrowse.Size = new System.Drawing.Size(29, 20);
            this.button_csvBrowse.TabIndex = 21;
            this.button_csvBrowse.Text = "...";
            this.button_csvBrowse.UseVisualStyleBackColor = true;
            this.button_csvBrowse.Click += new System.EventHandler(this.button_csvBrowse_Click);
            // 
            // textBox_csvPath
            // 
            this.textBox_csvPath.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.textBox_csvPath.Location = new System.Drawing.Point(109, 3);
            this.textBox_csvPath.Name = "textBox_csvPath";
            this.textBox_csvPath.ReadOnly = true;
            this.textBox_csvPath.Size = new System.Drawing.Size(322, 20);
            this.textBox_csvPath.TabIndex = 20;
            // 
            // label36
            // 
            this.label36.AutoSize = true;
            this.label36.BackColor = System.Drawing.Color.Transparent;
            this.label36.Location = new System.Drawing.Point(3, 6);
            this.label36.Name = "label36";
            this.label36.Size = new System.Drawing.Size(94, 13);
            this.label36.TabIndex = 19;
            this.label36.Text = "CSV File to Import:";
            // 
            // comboBox_audioResample
            // 
            this.comboBox_audioResample.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBox_audioResample.FormattingEnabled = true;
            this.comboBox_audioResample.Items.AddRange(new object[] {
            "Auto",
            "Off"});
            this.comboBox_audioResample.Location = new System.Drawing.Point(246, 83);
            this.comboBox_audioResample.Name = "comboBox_audioResample";
            this.comboBox_audioResample.Size = new System.Drawing.Size(76, 21);
            this.comboBox_audioResample.TabIndex = 21;
            // 
            // label_audioResample
            // 
            this.label_audioResample.AutoSize = true;
            this.label_audioResample.BackColor = System.Drawing.Color.Transparent;
            this.label_audioResample.Location = new System.Drawing.Point(173, 86);
            this.label_audioResample.Name = "label_audioResample";
            this.label_audioResample.Size = new System.Drawing.Size(65, 13);
            this.label_audioResample.TabIndex = 20;
            this.label_audioResample.Text = "Resampling:";
            // 
            // toolWindowContainer1
            // 
            this.toolWindowContainer1.Controls.Add(this.toolWindow_stdwaves);
            this.toolWindowContainer1.DockManager = this.dockManager1;
            this.toolWindowContainer1.Location = new System.Drawing.Point(0, 4);
            this.toolWindowContainer1.Name = "toolWindowContainer1";
            this.toolWindowContainer1.Size = new System.Drawing.Size(471, 213);
            this.toolWindowContainer1.TabIndex = 2;
            // 
            // panel_main
            // 
            this.panel_main.Controls.Add(this.splitContainer_graphs);
            this.panel_main.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel_main.Location = new System.Drawing.Point(0, 0);
            this.panel_main.Name = "panel_main";
            this.panel_main.Size = new System.Drawing.Size(698, 561);
            this.panel_main.TabIndex = 4;
            // 
            // splitContainer_graphs
            // 
            this.splitContainer_graphs.Dock = System.Windows.Forms.DockStyle.Fill;
            this.splitContainer_graphs.Location = new System.Drawing.Point(0, 0);
            this.splitContainer_graphs.Name = "splitContainer_graphs";
            this.splitContainer_graphs.Orientation = System.Windows.Forms.Orientation.Horizontal;
            // 
            // splitContainer_graphs.Panel1
            // 
            this.splitContainer_graphs.Panel1.Controls.Add(this.waveformGraph_timeDomain);
            this.splitContainer_graphs.Panel1.Controls.Add(this.smartToolBar2);
            // 
            // splitContainer_graphs.Panel2
            // 
            this.splitContainer_graphs.Panel2.Controls.Add(this.comboBox_freqMaxUnits);
            this.splitContainer_graphs.Panel2.Controls.Add(this.comboBox_freqMinUnits);
            this.splitContainer_graphs.Panel2.Controls.Add(this.numericUpDown_freqMax);
            this.splitContainer_graphs.Panel2.Controls.Add(this.numericUpDown_freqMin);
            this.splitContainer_graphs.Panel2.Controls.Add(this.waveformGraph_frequencyDomain);
            this.splitContainer_graphs.Panel2.Controls.Add(this.smartToolBar1);
            this.splitContainer_graphs.Size = new System.Drawing.Size(698, 561);
            this.splitContainer_graphs.SplitterDistance = 298;
            this.splitContainer_graphs.TabIndex = 1;
            // 
            // waveformGraph_timeDomain
            // 
            this.waveformGraph_timeDomain.Caption = "Time Domain";
            this.waveformGraph_timeDomain.CaptionBackColor = System.Drawing.SystemColors.Control;
            this.waveformGraph_timeDomain.CaptionFont = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.waveformGraph_timeDomain.CaptionForeColor = System.Drawing.SystemColors.ControlText;
            this.waveformGraph_timeDomain.Cursor = System.Windows.Forms.Cursors.Cross;
            this.waveformGraph_timeDomain.Dock = System.Windows.Forms.DockStyle.Fill;
            this.waveformGraph_timeDomain.ImmediateUpdates = true;
            this.waveformGraph_timeDomain.Location = new System.Drawing.Point(0, 26);
            this.waveformGraph_timeDomain.Name = "waveformGraph_timeDomain";
            this.waveformGraph_timeDomain.Plots.AddRange(new NationalInstruments.UI.WaveformPlot[] {
            this.waveformPlot_ch1,
            this.waveformPlot_ch1ext});
            this.waveformGraph_timeDomain.Size = new System.Drawing.Size(698, 272);
            this.waveformGraph_timeDomain.TabIndex = 0;
            this.waveformGraph_timeDomain.XAxes.AddRange(new NationalInstruments.UI.XAxis[] {
            this.xAxis_time});
            this.waveformGraph_timeDomain.YAxes.AddRange(new NationalInstruments.UI.YAxis[] {
            this.yAxis1});
            this.waveformGraph_timeDomain.XAxisRangeChanged += new NationalInstruments.UI.XAxisEventHandler(this.waveformGraph1_XAxisRangeChanged);
            this.waveformGraph_timeDomain.PlotAreaMouseUp += new System.Windows.Forms.MouseEventHandler(this.waveformGraph1_PlotAreaMouseUp);
            this.waveformGraph_timeDomain.PlotAreaMouseDown += new System.Windows.Forms.MouseEventHandler(this.waveformGraph1_PlotAreaMouseDown);
            this.waveformGraph_timeDomain.PlotAreaMouseMove += new System.Windows.Forms.MouseEventHandler(this.waveformGraph1_PlotAreaMouseMove);
            this.waveformGraph_timeDomain.PlotDataChanged += new NationalInstruments.UI.XYPlotDataChangedEventHandler(this.waveformGraph1_PlotDataChanged);
            // 
            // waveformPlot_ch1
            // 
            this.waveformPlot_ch1.HistoryCapacity = 5000;
            this.waveformPlot_ch1.XAxis = this.xAxis_time;
            this.waveformPlot_ch1.YAxis = this.yAxis1;
            // 
            // xAxis_time
            // 
            this.xAxis_time.Caption = "Time (s)";
            this.xAxis_time.Mode = NationalInstruments.UI.AxisMode.AutoScaleExact;
            this.xAxis_time.Range = new NationalInstruments.UI.Range(0D, 1E-09D);
            // 
            // yAxis1
            // 
            this.yAxis1.Caption = "Amplitude (Volts)";
            this.yAxis1.Range = new NationalInstruments.UI.Range(-1D, 1D);
            // 
            // waveformPlot_ch1ext
            // 
            this.waveformPlot_ch1ext.LineStyle = NationalInstruments.UI.LineStyle.Dash;
            this.waveformPlot_ch1ext.XAxis = this.xAxis_time;
            this.waveformPlot_ch1ext.YAxis = this.yAxis1;
            // 
            // smartToolBar2
            // 
            this.smartToolBar2.Items.AddRange(new Xceed.SmartUI.SmartItem[] {
            this.tool_screenshot,
            this.tool_print,
            this.tool_saveData,
            this.menuTool_windows});
            this.smartToolBar2.Location = new System.Drawing.Point(0, 0);
            this.smartToolBar2.Name = "smartToolBar2";
            this.smartToolBar2.Size = new System.Drawing.Size(698, 26);
            this.smartToolBar2.TabIndex = 1;
            this.smartToolBar2.Text = "smartToolBar2";
            // 
            // tool_screenshot
            // 
            this.tool_screenshot.Image = ((System.Drawing.Image)(resources.GetObject("tool_screenshot.Image")));
            this.tool_screenshot.Name = "tool_screenshot";
            this.tool_screenshot.ToolTipText = "Save Screenshot";
            this.tool_screenshot.Click += new Xceed.SmartUI.SmartItemClickEventHandler(this.tool_screenshot_Click);
            // 
            // tool_print
            // 
            this.tool_print.Image = ((System.Drawing.Image)(resources.GetObject("tool_print.Image")));
            this.tool_print.Name = "tool_print";
            this.tool_print.ToolTipText = "Print";
            this.tool_print.Click += new Xceed.SmartUI.SmartItemClickEventHandler(this.tool_print_Click);
            // 
            // tool_saveData
            // 
            this.tool_saveData.Image = ((System.Drawing.Image)(resources.GetObject("tool_saveData.Image")));
            this.tool_saveData.Name = "tool_saveData";
            this.tool_saveData.ToolTipText = "Save Data";
            this.tool_saveData.Click += new Xceed.SmartUI.SmartItemClickEventHandler(this.tool_saveData_Click);
            // 
            // menuTool_windows
            // 
            this.menuTool_windows.Name = "menuTool_windows";
            this.menuTool_windows.Text = "Windows";
            this.menuTool_windows.OpeningDropDown += new System.EventHandler(this.menuTool_windows_OpeningDropDown);
            // 
            // comboBox_freqMaxUnits
            // 
            this.comboBox_freqMaxUnits.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.comboBox_freqMaxUnits.FormattingEnabled = true;
            this.comboBox_freqMaxUnits.Items.AddRange(new object[] {
            "Hz",
            "kHz"});
            this.comboBox_freqMaxUnits.Location = new System.Drawing.Point(635, 235);
            this.comboBox_freqMaxUnits.Name = "comboBox_freqMaxUnits";
            this.comboBox_freqMaxUnits.Size = new System.Drawing.Size(50, 21);
            this.comboBox_freqMaxUnits.TabIndex = 5;
            this.comboBox_freqMaxUnits.SelectedIndexChanged += new System.EventHandler(this.comboBox_freq_SelectedIndexChanged);
            // 
            // comboBox_freqMinUnits
            // 
            this.comboBox_freqMinUnits.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.comboBox_freqMinUnits.FormattingEnabled = true;
            this.comboBox_freqMinUnits.Items.AddRange(new object[] {
            "Hz",
            "kHz"});
            this.comboBox_freqMinUnits.Location = new System.Drawing.Point(133, 235);
            this.comboBox_freqMinUnits.Name = "comboBox_freqMinUnits";
            this.comboBox_freqMinUnits.Size = new System.Drawing.Size(50, 21);
            this.comboBox_freqMinUnits.TabIndex = 4;
            this.comboBox_freqMinUnits.SelectedIndexChanged += new System.EventHandler(this.comboBox_freq_SelectedIndexChanged);
            // 
            // numericUpDown_freqMax
            // 
            this.numericUpDown_freqMax.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.numericUpDown_freqMax.Location = new System.Drawing.Point(549, 236);
            this.numericUpDown_freqMax.Maximum = new decimal(new int[] {
            1000000,
            0,
            0,
            0});
            this.numericUpDown_freqMax.Name = "numericUpDown_freqMax";
            this.numericUpDown_freqMax.Size = new System.Drawing.Size(80, 20);
            this.numericUpDown_freqMax.TabIndex = 3;
            this.numericUpDown_freqMax.ValueChanged += new System.EventHandler(this.numericUpDown_freq_ValueChanged);
            // 
            // numericUpDown_freqMin
            // 
            this.numericUpDown_freqMin.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.numericUpDown_freqMin.Location = new System.Drawing.Point(47, 236);
            this.numericUpDown_freqMin.Maximum = new decimal(new int[] {
            1000000,
            0,
            0,
            0});
            this.numericUpDown_freqMin.Name = "numericUpDown_freqMin";
            this.numericUpDown_freqMin.Size = new System.Drawing.Size(80, 20);
            this.numericUpDown_freqMin.TabIndex = 2;
            this.numericUpDown_freqMin.ValueChanged += new System.EventHandler(this.numericUpDown_freq_ValueChanged);
            // 
            // waveformGraph_frequencyDomain
            // 
            this.waveformGraph_frequencyDomain.Caption = "Frequency Domain   ";
            this.waveformGraph_frequencyDomain.CaptionBackColor = System.Drawing.SystemColors.Control;
            this.waveformGraph_frequencyDomain.CaptionFont = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.waveformGraph_frequencyDomain.CaptionForeColor = System.Drawing.SystemColors.ControlText;
            this.waveformGraph_frequencyDomain.Dock = System.Windows.Forms.DockStyle.Fill;
            this.waveformGraph_frequencyDomain.Location = new System.Drawing.Point(0, 26);
            this.waveformGraph_frequencyDomain.Name = "waveformGraph_frequencyDomain";
            this.waveformGraph_frequencyDomain.Plots.AddRange(new NationalInstruments.UI.WaveformPlot[] {
            this.waveformPlot_fft1});
            this.waveformGraph_frequencyDomain.Size = new System.Drawing.Size(698, 233);
            this.waveformGraph_frequencyDomain.TabIndex = 0;
            this.waveformGraph_frequencyDomain.XAxes.AddRange(new NationalInstruments.UI.XAxis[] {
            this.xAxis_freq});
            this.waveformGraph_frequencyDomain.YAxes.AddRange(new NationalInstruments.UI.YAxis[] {
            this.yAxis_fft});
            // 
            // waveformPlot_fft1
            // 
            this.waveformPlot_fft1.XAxis = this.xAxis_freq;
            this.waveformPlot_fft1.YAxis = this.yAxis_fft;
            // 
            // xAxis_freq
            // 
            this.xAxis_freq.Caption = "Frequency (Hz)";
            this.xAxis_freq.Mode = NationalInstruments.UI.AxisMode.Fixed;
            // 
            // yAxis_fft
            // 
            this.yAxis_fft.Caption = "Amplitude";
            // 
            // smartToolBar1
            // 
            this.smartToolBar1.Location = new System.Drawing.Point(0, 0);
            this.smartToolBar1.Name = "smartToolBar1";
            this.smartToolBar1.Size = new System.Drawing.Size(698, 26);
            this.smartToolBar1.TabIndex = 1;
            this.smartToolBar1.Text = "smartToolBar1";
            // 
            // toolWindowContainer2
            // 
            this.toolWindowContainer2.Controls.Add(this.toolWindow_controls);
            this.toolWindowContainer2.Dock = System.Windows.Forms.DockStyle.Right;
            this.toolWindowContainer2.DockManager = this.dockManager1;
            this.toolWindowContainer2.Location = new System.Drawing.Point(698, 0);
            this.toolWindowContainer2.Name = "toolWindowContainer2";
            this.toolWindowContainer2.Size = new System.Drawing.Size(250, 561);
            this.toolWindowContainer2.TabIndex = 5;
            // 
            // toolWindow_controls
            // 
            this.toolWindow_controls.Border = new ActiproSoftware.Drawing.SimpleBorder(ActiproSoftware.Drawing.SimpleBorderStyle.Solid, System.Drawing.SystemColors.ControlDark);
            this.toolWindow_controls.Controls.Add(this.panel1);
            this.toolWindow_controls.Controls.Add(this.panel_sendbutton);
            this.toolWindow_controls.Dock = System.Windows.Forms.DockStyle.Fill;
            this.toolWindow_controls.DockManager = this.dockManager1;
            this.toolWindow_controls.Location = new System.Drawing.Point(4, 21);
            this.toolWindow_controls.Name = "toolWindow_controls";
            this.toolWindow_controls.Size = new System.Drawing.Size(246, 540);
            this.toolWindow_controls.TabIndex = 0;
            this.toolWindow_controls.Text = "Controls";
            // 
            // panel1
            // 
            this.panel1.AutoScroll = true;
            this.panel1.Controls.Add(this.tabStrip_channels);
            this.panel1.Controls.Add(this.legend1);
            this.panel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel1.Location = new System.Drawing.Point(1, 1);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(244, 463);
            this.panel1.TabIndex = 6;
            // 
            // tabStrip_channels
            // 
            this.tabStrip_channels.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.tabStrip_channels.AutoSetFocusOnClick = true;
            this.tabStrip_channels.Controls.Add(this.tabStripPage_channel1);
            this.tabStrip_channels.Location = new System.Drawing.Point(3, 3);
            this.tabStrip_channels.Name = "tabStrip_channels";
            this.tabStrip_channels.Size = new System.Drawing.Size(237, 273);
            this.tabStrip_channels.TabIndex = 11;
            this.tabStrip_channels.Text = "tabStrip1";
            // 
            // tabStripPage_channel1
            // 
            this.tabStripPage_channel1.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.tabStripPage_channel1.Controls.Add(this.channelControls_Control1);
            this.tabStripPage_channel1.Key = "TabStripPage";
            this.tabStripPage_channel1.Location = new System.Drawing.Point(0, 21);
            this.tabStripPage_channel1.Name = "tabStripPage_channel1";
            this.tabStripPage_channel1.Size = new System.Drawing.Size(237, 252);
            this.tabStripPage_channel1.TabIndex = 0;
            this.tabStripPage_channel1.Text = "Channel 1";
            // 
            // channelControls_Control1
            // 
            this.channelControls_Control1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right));
            this.channelControls_Control1.BackColor = System.Drawing.Color.Transparent;
            this.channelControls_Control1.CurrentBufferSize = 0;
            this.channelControls_Control1.Index = 0;
            this.channelControls_Control1.Location = new System.Drawing.Point(0, 0);
            this.channelControls_Control1.Loop = ChannelControls_Control.LoopType.LoopContinuous;
            this.channelControls_Control1.MaximumBufferSize = 100;
            this.channelControls_Control1.MinimumSize = new System.Drawing.Size(232, 249);
            this.channelControls_Control1.Name = "channelControls_Control1";
            this.channelControls_Control1.SelectedSampleRate = null;
            this.channelControls_Control1.Size = new System.Drawing.Size(237, 249);
            this.channelControls_Control1.TabIndex = 0;
            this.channelControls_Control1.LoopTypeChanged += new ChannelControls_Control.delegate_LoopTypeChanged(this.channelControls_Control_LoopTypeChanged);
            this.channelControls_Control1.SampleRateChanged += new ChannelControls_Control.delegate_SampleRateChanged(this.channelControls_SampleRateChanged);
            // 
            // legend1
            // 
            this.legend1.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.legend1.Caption = "Legend";
            this.legend1.Items.AddRange(new NationalInstruments.UI.LegendItem[] {
            this.legendItem1,
            this.legendItem2});
            this.legend1.Location = new System.Drawing.Point(3, 279);
            this.legend1.Name = "legend1";
            this.legend1.Size = new System.Drawing.Size(237, 178);
            this.legend1.TabIndex = 10;
            // 
            // legendItem1
            // 
            this.legendItem1.Source = this.waveformPlot_ch1;
            this.legendItem1.Text = "Channel 1";
            // 
            // legendItem2
            // 
            this.legendItem2.Source = this.waveformPlot_ch1ext;
            this.legendItem2.Text = "Channel 1 (Continuation)";
            // 
            // panel_sendbutton
            // 
            this.panel_sendbutton.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.panel_sendbutton.Controls.Add(this.progressBar_send);
            this.panel_sendbutton.Controls.Add(this.button_send);
            this.panel_sendbutton.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panel_sendbutton.Location = new System.Drawing.Point(1, 464);
            this.panel_sendbutton.Name = "panel_sendbutton";
            this.panel_sendbutton.Size = new System.Drawing.Size(244, 75);
            this.panel_sendbutton.TabIndex = 6;
            // 
            // progressBar_send
            // 
            this.progressBar_send.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.progressBar_send.Location = new System.Drawing.Point(3, 52);
            this.progressBar_send.Name = "progressBar_send";
            this.progressBar_send.Size = new System.Drawing.Size(236, 14);
            this.progressBar_send.TabIndex = 7;
            // 
            // button_send
            // 
            this.button_send.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.button_send.BackColor = System.Drawing.Color.Lime;
            this.button_send.Location = new System.Drawing.Point(3, 6);
            this.button_send.Name = "button_send";
            this.button_send.Size = new System.Drawing.Size(236, 40);
            this.button_send.TabIndex = 6;
            this.button_send.Text = "Send to Hardware";
            this.button_send.UseVisualStyleBackColor = false;
            this.button_send.Click += new System.EventHandler(this.button_send_Click);
            // 
            // toolWindow_signalBuilder
            // 
            this.toolWindow_signalBuilder.Border = new ActiproSoftware.Drawing.SimpleBorder(ActiproSoftware.Drawing.SimpleBorderStyle.Solid, System.Drawing.SystemColors.ControlDark);
            this.toolWindow_signalBuilder.Controls.Add(this.tabStrip_SignalBuilderChannels);
            this.toolWindow_signalBuilder.Dock = System.Windows.Forms.DockStyle.Fill;
            this.toolWindow_signalBuilder.DockManager = this.dockManager1;
            this.toolWindow_signalBuilder.Location = new System.Drawing.Point(0, 21);
            this.toolWindow_signalBuilder.Name = "toolWindow_signalBuilder";
            this.toolWindow_signalBuilder.Size = new System.Drawing.Size(473, 192);
            this.toolWindow_signalBuilder.TabIndex = 0;
            this.toolWindow_signalBuilder.Text = "Waveform Builder";
            // 
            // tabStrip_SignalBuilderChannels
            // 
            this.tabStrip_SignalBuilderChannels.AutoSetFocusOnClick = true;
            this.tabStrip_SignalBuilderChannels.Controls.Add(this.tabStripPage5);
            this.tabStrip_SignalBuilderChannels.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tabStrip_SignalBuilderChannels.Location = new System.Drawing.Point(1, 1);
            this.tabStrip_SignalBuilderChannels.Name = "tabStrip_SignalBuilderChannels";
            this.tabStrip_SignalBuilderChannels.Size = new System.Drawing.Size(471, 190);
            this.tabStrip_SignalBuilderChannels.TabIndex = 7;
            this.tabStrip_SignalBuilderChannels.Text = "Channel 1";
            // 
            // tabStripPage5
            // 
            this.tabStripPage5.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.tabStripPage5.Controls.Add(this.signalBuilderChannel1);
            this.tabStripPage5.Key = "TabStripPage";
            this.tabStripPage5.Location = new System.Drawing.Point(0, 21);
            this.tabStripPage5.Name = "tabStripPage5";
            this.tabStripPage5.Size = new System.Drawing.Size(471, 169);
            this.tabStripPage5.TabIndex = 0;
            this.tabStripPage5.Text = "Channel 1";
            // 
            // signalBuilderChannel1
            // 
            this.signalBuilderChannel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.signalBuilderChannel1.GreyedOut = false;
            this.signalBuilderChannel1.GreyedOutText = "";
            this.signalBuilderChannel1.Index = 0;
            this.signalBuilderChannel1.Location = new System.Drawing.Point(0, 0);
            this.signalBuilderChannel1.Name = "signalBuilderChannel1";
            this.signalBuilderChannel1.SampleRate = 0D;
            this.signalBuilderChannel1.Size = new System.Drawing.Size(471, 169);
            this.signalBuilderChannel1.TabIndex = 0;
            this.signalBuilderChannel1.SignalsChanged += new SignalBuilderChannel.delegate_SignalsChanged(this.signalBuilderChannel_SignalsChanged);
            this.signalBuilderChannel1.GreyedOutClicked += new SignalBuilderChannel.delegate_GreyedOutClicked(this.signalBuilderChannel_GreyedOutClicked);
            // 
            // toolWindowContainer3
            // 
            this.toolWindowContainer3.Controls.Add(this.toolWindow_signalBuilder);
            this.toolWindowContainer3.DockManager = this.dockManager1;
            this.toolWindowContainer3.Location = new System.Drawing.Point(475, 4);
            this.toolWindowContainer3.Name = "toolWindowContainer3";
            this.toolWindowContainer3.Size = new System.Drawing.Size(473, 213);
            this.toolWindowContainer3.TabIndex = 3;
            // 
            // dockContainerContainer1
            // 
            this.dockContainerContainer1.Controls.Add(this.toolWindowContainer1);
            this.dockContainerContainer1.Controls.Add(this.toolWindowContainer3);
            this.dockContainerContainer1.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.dockContainerContainer1.DockManager = this.dockManager1;
            this.dockContainerContainer1.Location = new System.Drawing.Point(0, 561);
            this.dockContainerContainer1.Name = "dockContainerContainer1";
            this.dockContainerContainer1.SelectedToolWindow = null;
            this.dockContainerContainer1.Size = new System.Drawing.Size(948, 217);
            this.dockContainerContainer1.TabIndex = 6;
            // 
            // label19
            // 
            this.label19.AutoSize = true;
            this.label19.BackColor = System.Drawing.Color.Transparent;
            this.label19.Location = new System.Drawing.Point(3, 43);
            this.label19.Name = "label19";
            this.label19.Size = new System.Drawing.Size(56, 13);
            this.label19.TabIndex = 3;
            this.label19.Text = "Amplitude:";
            // 
            // label20
            // 
            this.label20.AutoSize = true;
            this.label20.BackColor = System.Drawing.Color.Transparent;
            this.label20.Location = new System.Drawing.Point(3, 11);
            this.label20.Name = "label20";
            this.label20.Size = new System.Drawing.Size(60, 13);
            this.label20.TabIndex = 1;
            this.label20.Text = "Frequency:";
            // 
            // frequencyTextBox1
            // 
            this.frequencyTextBox1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right));
            this.frequencyTextBox1.BackColor = System.Drawing.Color.Transparent;
            this.frequencyTextBox1.Location = new System.Drawing.Point(69, 3);
            this.frequencyTextBox1.MaximumSize = new System.Drawing.Size(243, 27);
            this.frequencyTextBox1.Name = "frequencyTextBox1";
            this.frequencyTextBox1.Size = new System.Drawing.Size(243, 27);
            this.frequencyTextBox1.TabIndex = 0;
            this.frequencyTextBox1.Value = 0;
            // 
            // label21
            // 
            this.label21.AutoSize = true;
            this.label21.BackColor = System.Drawing.Color.Transparent;
            this.label21.Location = new System.Drawing.Point(3, 110);
            this.label21.Name = "label21";
            this.label21.Size = new System.Drawing.Size(40, 13);
            this.label21.TabIndex = 5;
            this.label21.Text = "Phase:";
            // 
            // phaseTextBox1
            // 
            this.phaseTextBox1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right));
            this.phaseTextBox1.BackColor = System.Drawing.Color.Transparent;
            this.phaseTextBox1.Location = new System.Drawing.Point(69, 102);
            this.phaseTextBox1.MaximumSize = new System.Drawing.Size(243, 27);
            this.phaseTextBox1.Name = "phaseTextBox1";
            this.phaseTextBox1.Size = new System.Drawing.Size(243, 27);
            this.phaseTextBox1.TabIndex = 9;
            this.phaseTextBox1.Value = 0;
            // 
            // button1
            // 
            this.button1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.button1.Location = new System.Drawing.Point(318, 3);
            this.button1.Name = "button1";
            this.button1.Size = new System.Drawing.Size(75, 160);
            this.button1.TabIndex = 6;
            this.button1.Text = "Add\r\n>>";
            this.button1.UseVisualStyleBackColor = true;
            // 
            // label22
            // 
            this.label22.AutoSize = true;
            this.label22.BackColor = System.Drawing.Color.Transparent;
            this.label22.Location = new System.Drawing.Point(3, 77);
            this.label22.Name = "label22";
            this.label22.Size = new System.Drawing.Size(38, 13);
            this.label22.TabIndex = 4;
            this.label22.Text = "Offset:";
            // 
            // printDialog1
            // 
            this.printDialog1.UseEXDialog = true;
            // 
            // printDocument1
            // 
            this.printDocument1.DocumentName = "Mobile Studio Desktop - Arbitrary Waveform";
            this.printDocument1.PrintPage += new System.Drawing.Printing.PrintPageEventHandler(this.printDocument1_PrintPage);
            // 
            // ArbitraryWaveform
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.panel_main);
            this.Controls.Add(this.toolWindowContainer2);
            this.Controls.Add(this.dockContainerContainer1);
            this.helpProvider1.SetHelpKeyword(this, "arbitrarywaveform.htm");
            this.helpProvider1.SetHelpNavigator(this, System.Windows.Forms.HelpNavigator.Topic);
            this.Name = "ArbitraryWaveform";
            this.helpProvider1.SetShowHelp(this, true);
            this.Size = new System.Drawing.Size(948, 778);
            ((System.ComponentModel.ISupportInitialize)(this.dockManager1)).EndInit();
            this.toolWindow_stdwaves.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.tabStrip_stdwaves)).EndInit();
            this.tabStrip_stdwaves.ResumeLayout(false);
            this.tabStripPage_sine.ResumeLayout(false);
            this.tabStripPage_sine.PerformLayout();
            this.tabStripPage_triangle.ResumeLayout(false);
            this.tabStripPage_triangle.PerformLayout();
            this.tabStripPage_square.ResumeLayout(false);
            this.tabStripPage_square.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDown_squareDutyCycle)).EndInit();
            this.tabStripPage_sawtooth.ResumeLayout(false);
            this.tabStripPage_sawtooth.PerformLayout();
            this.tabStripPage_dc.ResumeLayout(false);
            this.tabStripPage_dc.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDown_DCpoints)).EndInit();
            this.tabStripPage_noise.ResumeLayout(false);
            this.tableLayoutPanel_noise.ResumeLayout(false);
            this.panel_gaussianNoise.ResumeLayout(false);
            this.panel_gaussianNoise.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDown_gaussianStdDev)).EndInit();
            this.panel2.ResumeLayout(false);
            this.panel2.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDown_noiseDuration)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDown_noise_seed)).EndInit();
            this.panel3.ResumeLayout(false);
            this.panel3.PerformLayout();
            this.panel4.ResumeLayout(false);
            this.panel4.PerformLayout();
            this.tabStripPage_audio.ResumeLayout(false);
            this.tabStripPage_audio.PerformLayout();
            this.tabStripPage_import.ResumeLayout(false);
            this.tabStripPage_import.PerformLayout();
            this.toolWindowContainer1.ResumeLayout(false);
            this.panel_main.ResumeLayout(false);
            this.splitContainer_graphs.Panel1.ResumeLayout(false);
            this.splitContainer_graphs.Panel2.ResumeLayout(false);
            this.splitContainer_graphs.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.waveformGraph_timeDomain)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.smartToolBar2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDown_freqMax)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDown_freqMin)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.waveformGraph_frequencyDomain)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.smartToolBar1)).EndInit();
            this.toolWindowContainer2.ResumeLayout(false);
            this.toolWindow_controls.ResumeLayout(false);
            this.panel1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.tabStrip_channels)).EndInit();
            this.tabStrip_channels.ResumeLayout(false);
            this.tabStripPage_channel1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.legend1)).EndInit();
            this.panel_sendbutton.ResumeLayout(false);
            this.toolWindow_signalBuilder.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.tabStrip_SignalBuilderChannels)).EndInit();
            this.tabStrip_SignalBuilderChannels.ResumeLayout(false);
            this.tabStripPage5.ResumeLayout(false);
            this.toolWindowContainer3.ResumeLayout(false);
            this.dockContainerContainer1.ResumeLayout(false);
            this.ResumeLayout(false);

        }
    }
}
