/*
 * Declares the state of a Windows Forms user control that plugs into a host through the
 * PlugIn.FeatureControl interface, plus the Dispose override that releases its designer component
 * container. The fields fall into three groups. The first is designer controls: ActiproSoftware
 * docking windows and tab strips, National Instruments waveform graphs and plots, Xceed toolbar
 * tools, and standard WinForms inputs. The second is references to the host and the I/O board
 * device. The third is per-channel arrays of plots, FFT plots, signal generators and control
 * panels. Because the class is partial, every other part of ArbitraryWaveform shares these fields,
 * so renaming or retyping one changes what all parts compile against.
 */
using System.ComponentModel;
using System.Windows.Forms;

using System.IO.Ports;

using PlugIn;

using NationalInstruments;
using NationalInstruments.Analysis;
using NationalInstruments.Analysis.SignalGeneration;
using NationalInstruments.UI;
using NationalInstruments.UI.WindowsForms;

using Xceed.SmartUI;
using Xceed.SmartUI.Controls.ToolBar;

using System.Media;

namespace IOBoard_Feature_ArbitraryWaveform
{
  public partial class ArbitraryWaveform : System.Windows.Forms.UserControl, global::PlugIn.FeatureControl
  {


    #region Variables
    //Designer Controls
    private ActiproSoftware.UIStudio.Dock.DockManager dockManager1;
    /// <summary>
    /// A field declaration only reserves a reference. Each of these designer fields stays null
    /// until it is assigned, so any code that reads them must run after the controls are created.
    /// </summary>
    private ActiproSoftware.UIStudio.Dock.ToolWindow toolWindow_stdwaves;
    private ActiproSoftware.UIStudio.Dock.ToolWindowContainer toolWindowContainer1;
    private ActiproSoftware.UIStudio.TabStrip.TabStrip tabStrip_stdwaves;
    private ActiproSoftware.UIStudio.TabStrip.TabStripPage tabStripPage_sine;
    private ActiproSoftware.UIStudio.TabStrip.TabStripPage tabStripPage_triangle;
    private ActiproSoftware.UIStudio.TabStrip.TabStripPage tabStripPage_square;
    private ActiproSoftware.UIStudio.TabStrip.TabStripPage tabStripPage_sawtooth;
    private System.Windows.Forms.Panel panel_main;
    /// <summary>
    /// Two WaveformGraph fields exist: this one for the time domain and
    /// waveformGraph_frequencyDomain for the frequency domain. Each has its own XAxis and YAxis
    /// fields. The WaveformPlot fields are the NI objects that draw data inside a graph.
    /// </summary>
    private NationalInstruments.UI.WindowsForms.WaveformGraph waveformGraph_timeDomain;
    private NationalInstruments.UI.WaveformPlot waveformPlot_ch1;
    private NationalInstruments.UI.XAxis xAxis_time;
    private NationalInstruments.UI.YAxis yAxis1;
    private ActiproSoftware.UIStudio.Dock.ToolWindowContainer toolWindowContainer2;
    private ActiproSoftware.UIStudio.Dock.ToolWindow toolWindow_controls;
    private System.Windows.Forms.Button button_send;
    private System.Windows.Forms.Panel panel_sendbutton;
    private System.Windows.Forms.Panel panel1;
    /// <summary>
    /// This is a second WaveformPlot named for channel 1. It is a separate object from
    /// waveformPlot_ch1, so data given to one does not appear on the other.
    /// </summary>
    private NationalInstruments.UI.WaveformPlot waveformPlot_ch1ext;
    private NationalInstruments.UI.WindowsForms.Legend legend1;
    private NationalInstruments.UI.LegendItem legendItem1;
    private NationalInstruments.UI.LegendItem legendItem2;
    private System.Windows.Forms.ProgressBar progressBar_send;
    private ActiproSoftware.UIStudio.TabStrip.TabStrip tabStrip_channels;
    private ActiproSoftware.UIStudio.TabStrip.TabStripPage tabStripPage_channel1;
    /// <summary>
    /// Typed as ChannelControls_Control, the same type as the elements of the channelControls array
    /// declared further down.
    /// </summary>
    private ChannelControls_Control channelControls_Control1;
    private ActiproSoftware.UIStudio.Dock.ToolWindow toolWindow_signalBuilder;
    private ActiproSoftware.UIStudio.TabStrip.TabStrip tabStrip_SignalBuilderChannels;
    private ActiproSoftware.UIStudio.TabStrip.TabStripPage tabStripPage5;
    private System.Windows.Forms.SplitContainer splitContainer_graphs;
    private NationalInstruments.UI.WindowsForms.WaveformGraph waveformGraph_frequencyDomain;
    private NationalInstruments.UI.WaveformPlot waveformPlot_fft1;
    private NationalInstruments.UI.XAxis xAxis_freq;
    private NationalInstruments.UI.YAxis yAxis_fft;
    /// <summary>
    /// Typed as SignalBuilderChannel, the same type as the elements of the builderChannels array.
    /// </summary>
    private SignalBuilderChannel signalBuilderChannel1;
    private ActiproSoftware.UIStudio.Dock.DockContainerContainer dockContainerContainer1;
    private ActiproSoftware.UIStudio.Dock.ToolWindowContainer toolWindowContainer3;
    private ActiproSoftware.UIStudio.TabStrip.TabStripPage tabStripPage_noise;
    private ActiproSoftware.UIStudio.TabStrip.TabStripPage tabStripPage_import;
    /// <summary>
    /// Frequency, amplitude, offset and phase inputs use the custom types
    /// MobileStudioComponents.FrequencyTextBox, VoltageTextBox and PhaseTextBox rather than plain
    /// TextBox. The field names group them by waveform: sine, triangle, square and sawtooth.
    /// </summary>
    private MobileStudioComponents.FrequencyTextBox frequencyTextBox_sine;
    private System.Windows.Forms.Label label1;
    private System.Windows.Forms.Label label2;
    private System.Windows.Forms.Label label4;
    private System.Windows.Forms.Label label3;
    private System.Windows.Forms.Button button_addSine;
    private VoltageTextBox voltageTextBox_offsetSine;
    private VoltageTextBox voltageTextBox_amplitudeSine;
    private PhaseTextBox phaseTextBox_sine;
    private Xceed.SmartUI.Controls.ToolBar.SmartToolBar smartToolBar2;
    private Xceed.SmartUI.Controls.ToolBar.SmartToolBar smartToolBar1;
    private PhaseTextBox phaseTextBox_triangle;
    private VoltageTextBox voltageTextBox_offsetTriangle;
    private VoltageTextBox voltageTextBox_amplitudeTriangle;
    private System.Windows.Forms.Button button_addTriangle;
    private System.Windows.Forms.Label label5;
    private System.Windows.Forms.Label label9;
    private System.Windows.Forms.Label label10;
    private System.Windows.Forms.Label label11;
    private MobileStudioComponents.FrequencyTextBox frequencyTextBox_triangle;
    private PhaseTextBox phaseTextBox_sawtooth;
    private VoltageTextBox voltageTextBox_offsetSawtooth;
    private VoltageTextBox voltageTextBox_amplitudeSawtooth;
    private System.Windows.Forms.Button button2;
    private System.Windows.Forms.Label label12;
    private System.Windows.Forms.Label label13;
    private System.Windows.Forms.Label label14;
    private System.Windows.Forms.Label label15;
    private MobileStudioComponents.FrequencyTextBox frequencyTextBox_sawtooth;
    private System.Windows.Forms.Button button_addSquare;
    private System.Windows.Forms.Button button_addNoise;
    private System.Windows.Forms.Label label16;
    private System.Windows.Forms.ComboBox comboBox_noiseType;
    private System.Windows.Forms.Panel panel_gaussianNoise;
    private System.Windows.Forms.Label label17;
    private System.Windows.Forms.NumericUpDown numericUpDown_gaussianStdDev;
    private System.Windows.Forms.Label label18;
    private VoltageTextBox voltageTextBox_amplitudeNoise;
    private System.Windows.Forms.NumericUpDown numericUpDown_noise_seed;
    private System.Windows.Forms.RadioButton radioButton_noise_manualSeed;
    private System.Windows.Forms.RadioButton radioButton_noise_autoSeed;
    private System.Windows.Forms.TableLayoutPanel tableLayoutPanel_noise;
    private System.Windows.Forms.Panel panel2;
    private System.Windows.Forms.Panel panel3;
    private System.Windows.Forms.Panel panel4;
    private PhaseTextBox phaseTextBox_square;
    private VoltageTextBox voltageTextBox_offsetSquare;
    private VoltageTextBox voltageTextBox_amplitudeSquare;
    private System.Windows.Forms.Label label23;
    private System.Windows.Forms.Label label24;
    private System.Windows.Forms.Label label25;
    private System.Windows.Forms.Label label26;
    private MobileStudioComponents.FrequencyTextBox frequencyTextBox_square;
    private System.Windows.Forms.Label label19;
    private System.Windows.Forms.Label label20;
    private MobileStudioComponents.FrequencyTextBox frequencyTextBox1;
    private System.Windows.Forms.Label label21;
    private PhaseTextBox phaseTextBox1;
    private System.Windows.Forms.Button button1;
    private System.Windows.Forms.Label label22;
    /// <summary>
    /// A NumericUpDown holds a decimal Value clamped between its Minimum and Maximum. Reading it
    /// therefore gives a decimal that must be converted before use in double arithmetic.
    /// </summary>
    private System.Windows.Forms.NumericUpDown numericUpDown_squareDutyCycle;
    private System.Windows.Forms.Label label27;
    private System.Windows.Forms.Label label_squareDutyCyclePercent;
    private ActiproSoftware.UIStudio.TabStrip.TabStripPage tabStripPage_dc;
    private ActiproSoftware.UIStudio.TabStrip.TabStripPage tabStripPage_audio;
    private System.Windows.Forms.Button button_addDC;
    private System.Windows.Forms.Button button_audioAddLeft;
    private VoltageTextBox voltageTextBox_DClevel;
    private System.Windows.Forms.Label label28;
    private System.Windows.Forms.Label label29;
    private System.Windows.Forms.NumericUpDown numericUpDown_DCpoints;
    private System.Windows.Forms.TextBox textBox_audioPath;
    private System.Windows.Forms.Label label30;
    private System.Windows.Forms.Button button_audioBrowse;
    private System.Windows.Forms.Button button_audioAddRight;
    private System.Windows.Forms.TextBox textBox_audioChannels;
    private System.Windows.Forms.Label label31;
    private System.Windows.Forms.Label label7;
    private System.Windows.Forms.Label label6;
    private System.Windows.Forms.TextBox textBox_bitsPerSample;
    private System.Windows.Forms.TextBox textBox_audioSampleRate;
    private System.Windows.Forms.TextBox textBox_audioLeftSampleCount;
    private System.Windows.Forms.Label label8;
    private System.Windows.Forms.Label label32;
    private System.Windows.Forms.TextBox textBox_audioRightSampleCount;
    private System.Windows.Forms.Label label_audioResample;
    private System.Windows.Forms.ComboBox comboBox_audioResample;
    private VoltageTextBox voltageTextBox_amplitudeAudio_L;
    private System.Windows.Forms.Label label34;
    private System.Windows.Forms.Button button_csvAddLeft;
    private System.Windows.Forms.Button button_csvAddRight;
    private System.Windows.Forms.TextBox textBox_csvChannels;
    private System.Windows.Forms.Label label35;
    private System.Windows.Forms.Button button_csvBrowse;
    private System.Windows.Forms.TextBox textBox_csvPath;
    private System.Windows.Forms.Label label36;
    private System.Windows.Forms.Label label37;
    private System.Windows.Forms.TextBox textBox_csvRightSampleCount;
    private System.Windows.Forms.TextBox textBox_csvLeftSampleCount;
    private System.Windows.Forms.Label label38;
    private System.Windows.Forms.Label label39;
    private System.Windows.Forms.TextBox textBox_csvLeftSampleRate;
    private VoltageTextBox voltageTextBox_amplitudeAudio_R;
    private System.Windows.Forms.Label label40;
    /// <summary>
    /// Like the other NumericUpDown fields, the noise duration is a decimal bounded by the
    /// control's own limits, not a free-typed string.
    /// </summary>
    private System.Windows.Forms.NumericUpDown numericUpDown_noiseDuration;
    private System.Windows.Forms.Label label33;
    private System.Windows.Forms.Label label41;
    private System.Windows.Forms.Label label42;
    private System.Windows.Forms.TextBox textBox_csvRightSampleRate;
    private System.Windows.Forms.Label label43;
    private System.Windows.Forms.Label label45;
    private System.Windows.Forms.Label label44;
    private Xceed.SmartUI.Controls.ToolBar.Tool tool_screenshot;
    private Xceed.SmartUI.Controls.ToolBar.Tool tool_print;
    private Xceed.SmartUI.Controls.ToolBar.Tool tool_saveData;
    /// <summary>
    /// PrintDialog and PrintDocument are the standard pair. The dialog picks printer settings, and
    /// the document raises its PrintPage event for each page once Print is called.
    /// </summary>
    private System.Windows.Forms.PrintDialog printDialog1;
    private System.Drawing.Printing.PrintDocument printDocument1;
    /// <summary>
    /// Each frequency limit has two controls: a NumericUpDown for the number and a ComboBox named
    /// for its units.
    /// </summary>
    private System.Windows.Forms.NumericUpDown numericUpDown_freqMax;
    private System.Windows.Forms.NumericUpDown numericUpDown_freqMin;
    private System.Windows.Forms.ComboBox comboBox_freqMaxUnits;
    private System.Windows.Forms.ComboBox comboBox_freqMinUnits;
    private Xceed.SmartUI.Controls.ToolBar.MenuTool menuTool_windows;
    private System.Windows.Forms.HelpProvider helpProvider1;

    //Device Variables

    private global::PlugIn.IOBoardDevice USBDevice; //This is the USB Device. You must declare this as your device type!

    private global::PlugIn.DeviceInformation device; //You are provided this device information by the host software.

    private IFeaturePlugin host_plugin;  //Tell the computer this is the host plugin.
    private IOBoardHost host; //Tell the computer this is the host.


    //NI Plots and Graph Variables
    NationalInstruments.UI.WaveformPlot[] plots; //Create array of plots
    /// <summary>
    /// This is a second WaveformPlot array, kept apart from plots. Like every array below, it is
    /// null until assigned, and its length is fixed once it is created.
    /// </summary>
    NationalInstruments.UI.WaveformPlot[] plot_exts; //Create array of plots

    /// <summary>
    /// An array of frequency-domain plots using the same WaveformPlot type as plots. It starts
    /// null.
    /// </summary>
    NationalInstruments.UI.WaveformPlot[] fft_plots;

    /// <summary>
    /// An array of National Instruments SignalGenerator objects, one slot per generator. It is null
    /// until assigned, so indexing it before then throws.
    /// </summary>
    NationalInstruments.Analysis.SignalGeneration.SignalGenerator[] signal_generators;
    //Some Waveform Interface Controls
    ChannelControls_Control[] channelControls;

    /// <summary>
    /// An array of SignalBuilderChannel instances, matching the type of the single
    /// signalBuilderChannel1 designer field. It also starts null.
    /// </summary>
    SignalBuilderChannel[] builderChannels;

    /// <summary>
    /// The previous index for waveformGraph1 starts at 0. As an instance field it keeps its value
    /// between event calls, unlike a local.
    /// </summary>
    int waveformGraph1_PrevIndex = 0;
    /// <summary>
    /// The matching previous Y value also starts at 0 and persists for the life of the control.
    /// </summary>
    double waveformGraph1_PrevY = 0;


    #endregion

    #region Public Functions

    /// <summary>
    /// This is the designer container for non-visual components that need disposal. It can be null
    /// when no such component was added, which is why Dispose checks it before use.
    /// </summary>
    private System.ComponentModel.IContainer components;

    /// <summary>
    /// Clean up any resources being used.
    /// </summary>
    protected override void Dispose(bool disposing)
    {
      // disposing is true only for an explicit Dispose call, not when the finalizer runs. Managed
      // objects such as components are released only in that case, because during finalization
      // they may already have been collected.
      if (disposing && (components != null))
      {
        // Disposing the container disposes every component that was added to it.
        components.Dispose();
      }
      // This call always runs, even when components is null or disposing is false, so the base
      // UserControl still releases its handle and child controls.
      base.Dispose(disposing);
    }


    #endregion
  }
}
