using System;
using System.Reflection;
using System.Windows.Forms;
using ActiproSoftware.UIStudio.Dock;
using NationalInstruments.Analysis.Dsp;
using NationalInstruments.UI;
using Newtonsoft.Json;
using PlugIn;
using Xceed.SmartUI;
using Xceed.SmartUI.Controls.MenuBar;
using Xunit;
using IOBoard_Feature_SpectrumAnalyzer;

namespace IOBoard.Tests
{
	/// <summary>
	/// The spectrum analyzer (012) started through its PlugIn with frmMain as host, over a simulated
	/// ARM board whose function generator 1 is looped to the FUNC1 input.
	/// </summary>
	public class SpectrumAnalyzerTests : ArmFeatureTest
	{
		public SpectrumAnalyzerTests() : base("T-SPEC-1") { }

		SpectrumAnalyzer Open() {
			return Start<SpectrumAnalyzer>(new IOBoard_Feature_SpectrumAnalyzer.PlugIn());
		}

		/// <summary>A menu item clicked as a user does (a check item toggles, then Click).</summary>
		static void Click(SpectrumAnalyzer analyzer, string item) {
			typeof(SmartItem).GetMethod("PerformUserClick", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(Get<SmartItem>(analyzer, item), null);
		}

		static void StartStop(SpectrumAnalyzer analyzer) {
			Call(analyzer, "button_start_Click", Get<Button>(analyzer, "button_start"));
		}

		/// <summary>High Speed mode, 0-5 kHz, runs until channel 1 shows a frame, then stops.</summary>
		static WaveformPlot Measure(SpectrumAnalyzer analyzer) {
			Click(analyzer, "checkMenuItem_highspeed");
			Get<NumericUpDown>(analyzer, "numericUpDown_stopFreq").Value = 5;
			Get<CheckBox>(analyzer, "checkBox_enableMarker1").Checked = true;
			WaveformPlot trace = Get<WaveformPlot>(analyzer, "ch1Plot");
			StartStop(analyzer);
			Pump(10000, () => trace.GetYData().Length > 0 && Get<XYCursor>(analyzer, "markerThreshold1").YPosition > 0);
			StartStop(analyzer);
			return trace;
		}

		[Fact]
		public void GeneratorSquare_MaxPeakIsItsFundamental_NextPeaksAreItsOddHarmonics() {
			device.FunctionGenerators[0].Waveform = FunctionGeneratorWaveform.Square;
			SpectrumAnalyzer analyzer = Open();
			Measure(analyzer);
			XYCursor marker = Get<XYCursor>(analyzer, "marker1");
			Call(analyzer, "button_maxPeak1_Click", null);
			Assert.Equal("Hz", Get<XAxis>(analyzer, "xAxis").Caption);
			Assert.InRange(marker.XPosition, 995, 1005);
			// a 1 V pk-pk square's fundamental has 4/π × 0.5 V peak
			Assert.InRange(marker.YPosition, 0.62, 0.65);
			Call(analyzer, "button_rightPeak1_Click", Get<Button>(analyzer, "button_rightPeak1"));
			Assert.InRange(marker.XPosition, 2990, 3010);
			Call(analyzer, "button_rightPeak1_Click", Get<Button>(analyzer, "button_rightPeak1"));
			Assert.InRange(marker.XPosition, 4990, 5010);
			Call(analyzer, "button_leftPeak1_Click", Get<Button>(analyzer, "button_leftPeak1"));
			Assert.InRange(marker.XPosition, 2990, 3010);
		}

		[Fact]
		public void ChannelTwoSwitchedOn_TheToneStillPeaksAtItsFrequency_InTheSpanRecord() {
			SpectrumAnalyzer analyzer = Open();
			NationalInstruments.UI.WindowsForms.Switch ch2 = Get<NationalInstruments.UI.WindowsForms.Switch>(analyzer, "switch_enableCh2");
			ch2.Value = false;
			WaveformPlot trace = Measure(analyzer);
			ch2.Value = true;
			// a frame of the stopped run still queued is drawn before the trace is cleared
			Application.DoEvents();
			trace.ClearData();
			StartStop(analyzer);
			Pump(10000, () => trace.GetYData().Length > 0);
			StartStop(analyzer);
			Call(analyzer, "button_maxPeak1_Click", null);
			Assert.InRange(Get<XYCursor>(analyzer, "marker1").XPosition, 995, 1005);
			// 0-5 kHz takes an 80 ms record (the bins 1/80 ms apart) at two channels' sample period too
			double[] f = trace.GetXData();
			Assert.Equal(0.080, 1 / (f[1] - f[0]), 3);
		}

		/// <summary>
		/// A RED2 board's analyzer is stopped while its collector thread may be inside a transfer,
		/// again and again: every Stop ends the stream, and a new Start draws a spectrum.
		/// </summary>
		[Fact]
		public void Red2Analyzer_StopsWhereverTheCollectorIs_AndStartsAgain() {
			IOBoardDevice red2;
			SpectrumAnalyzer analyzer = StartOnRed2<SpectrumAnalyzer>(new IOBoard_Feature_SpectrumAnalyzer.PlugIn(), "T-SPEC-2", out red2);
			try {
				WaveformPlot trace = Get<WaveformPlot>(analyzer, "ch1Plot");
				for (int run = 0; run < 20; run++) {
					StartStop(analyzer);
					Pump(20 + 13 * run, () => false);
					StartStop(analyzer);
					Assert.False(red2.AnalogStream.Running);
					// a user's next click: Mono can hang reading the state of a thread
					// whose abort is still running
					Pump(100, () => false);
				}
				Application.DoEvents();
				trace.ClearData();
				StartStop(analyzer);
				Pump(5000, () => trace.GetYData().Length > 0);
				StartStop(analyzer);
				Assert.NotEmpty(trace.GetYData());
			}
			finally {
				red2.Close();
			}
		}

		[Fact]
		public void WindowingMenu_SevenTermBlackmanHarris_IsTheWindowApplied() {
			SpectrumAnalyzer analyzer = Open();
			Click(analyzer, "checkMenuItem_7termblackmanharris");
			double enbw, cg, expected;
			Get<ScaledWindow>(analyzer, "window").Apply(new double[64], out enbw, out cg);
			ScaledWindow.CreateBlackmanHarris7TermWindow().Apply(new double[64], out expected, out cg);
			Assert.Equal(expected, enbw, 9);
			Assert.True(Get<CheckMenuItem>(analyzer, "checkMenuItem_7termblackmanharris").Checked);
		}

		[Fact]
		public void Settings_SavedAndRead_RestoreThePanelsTheDataModeAndTheSpan() {
			SpectrumAnalyzer analyzer = Open();
			Click(analyzer, "checkMenuItem_highspeed");
			Get<NumericUpDown>(analyzer, "numericUpDown_stopFreq").Value = 5;
			// Windows menu: Controls opened, Cursors closed (Markers stays open, Frequency Span closed)
			foreach (CheckMenuItem item in Get<Xceed.SmartUI.Controls.ToolBar.MenuTool>(analyzer, "menuTool_windows").Items)
				if (item.Text == "Controls" || item.Text == "Cursors")
					typeof(SmartItem).GetMethod("PerformUserClick", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(item, null);
			JavaScriptObject json = new JavaScriptObject();
			analyzer.saveSettingsJSON(new SettingsFile(json));
			analyzer.Dispose();
			device.AnalogStream.CollectionMode = StreamCollectMode.Stream;

			analyzer = Open();
			analyzer.readSettingsJSON(new SettingsFile(json));
			Assert.Equal(ToolWindowState.Docked, Get<ToolWindow>(analyzer, "toolWindow_controls").State);
			Assert.Equal(ToolWindowState.Closed, Get<ToolWindow>(analyzer, "toolWindow_cursors").State);
			Assert.Equal(ToolWindowState.Docked, Get<ToolWindow>(analyzer, "toolWindow_markers").State);
			Assert.Equal(ToolWindowState.Closed, Get<ToolWindow>(analyzer, "toolWindow_freqspan").State);
			foreach (CheckMenuItem item in Get<Xceed.SmartUI.Controls.ToolBar.MenuTool>(analyzer, "menuTool_windows").Items)
				Assert.Equal(item.Text == "Controls" || item.Text == "Markers", item.Checked);
			Assert.Equal(StreamCollectMode.Buffered, device.AnalogStream.CollectionMode);
			Assert.True(Get<CheckMenuItem>(analyzer, "checkMenuItem_highspeed").Checked);
			Assert.Equal(5m, Get<NumericUpDown>(analyzer, "numericUpDown_stopFreq").Value);
			Assert.Equal(5000, Get<XAxis>(analyzer, "xAxis").Range.Maximum, 6);
		}
	}
}
