/*
 * Drives the oscilloscope panel as a user would, invoking its private click and selection handlers
 * by reflection and reading the results from its labels, plot and the device's stream. The tests
 * cover the measured frequency and pk-pk of the looped generator, normal triggering, saving data
 * under a comma-decimal culture and restoring saved settings into a new panel. Each test gets its
 * own board from the base class, whose Dispose closes it.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using ActiproSoftware.UIStudio.Dock;
using NationalInstruments.UI;
using Newtonsoft.Json;
using PlugIn;
using Xunit;
using IOBoard_Feature_Oscilloscope;

namespace IOBoard.Tests
{
	/// <summary>
	/// The oscilloscope (010) started through its PlugIn with frmMain as host, over a simulated ARM
	/// board whose function generator 1 (1 kHz sine, 1 V pk-pk) is looped to the FUNC1 input.
	/// </summary>
	public class OscilloscopeTests : ArmFeatureTest
	{
		public OscilloscopeTests() : base("T-SCOPE-1") { }

		Oscilloscope Open() {
			return Start<Oscilloscope>(new IOBoard_Feature_Oscilloscope.PlugIn());
		}

		/// <summary>
		/// The button toggles capture, so the tests call this in start/stop pairs.
		/// </summary>
		static void StartStop(Oscilloscope scope) {
			Call(scope, "button_startStop_Click", Get<Button>(scope, "button_startStop"));
		}

		/// <summary>A measurement panel's number scaled by the prefix of its unit label (NaN while blank).</summary>
		static double Reading(Oscilloscope scope, string number, string unit) {
			string prefix = Get<Label>(scope, unit).Text;
			double value;
			if (!double.TryParse(Get<Label>(scope, number).Text, NumberStyles.Float, CultureInfo.CurrentCulture, out value))
				return double.NaN;
			// For example "1.00" under a "kHz" label gives 1000; text that does not parse gives
			// NaN, which fails every comparison in the Pump conditions.
			return prefix.StartsWith("k") ? value * 1e3 : prefix.StartsWith("m") ? value / 1e3 : value;
		}

		[Fact]
		public void CapturedSine_GivesTheGeneratorsFrequencyAndPkPkInTheMeasurements() {
			Oscilloscope scope = Open();
			// Made visible before capture starts, so the measurement labels update while it runs.
			Get<ToolWindow>(scope, "toolWindow_measurements").State = ToolWindowState.Floating;
			StartStop(scope);
			// panel 1 shows Frequency (label24/label23), panel 3 Peak-Peak (label20/label19)
			Func<double> frequency = () => Reading(scope, "label24", "label23");
			Func<double> pkpk = () => Reading(scope, "label20", "label19");
			// Waits up to 10 s for both readings to come inside the same tolerances that the
			// asserts then check.
			Pump(10000, () => Math.Abs(frequency() - 1000) < 10 && Math.Abs(pkpk() - 1.0) < 0.05);
			StartStop(scope);
			Assert.InRange(frequency(), 990, 1010);
			Assert.InRange(pkpk(), 0.95, 1.05);
		}

		/// <summary>
		/// A steady generator measures its frequency on every update of the measurements (each the
		/// average of ten live frames), on the ARM board and on a RED2 board, whose A1 SE input
		/// takes generator 1.
		/// </summary>
		[Theory]
		[InlineData("ARM", 1000)]
		[InlineData("ARM", 5000)]
		[InlineData("RED2", 1000)]
		[InlineData("RED2", 5000)]
		public void SteadyGenerator_MeasuresItsFrequency_OnEveryUpdate(string board, double hz) {
			// The ARM board of the fixture, unless the RED2 case swaps in a newly opened board,
			// which the finally closes.
			IOBoardDevice dev = device;
			Oscilloscope scope;
			if (board == "RED2")
				scope = StartOnRed2<Oscilloscope>(new IOBoard_Feature_Oscilloscope.PlugIn(), "T-SCOPE-2", out dev);
			else
				scope = Open();
			try {
				dev.FunctionGenerators[0].Frequency = hz;
				Select(scope, "comboBox_voltsDivCh1", "200 mV", "comboBox_voltsDiv_SelectionChangeCommitted");
				StartStop(scope);
				// Waits for the first trace before the measurements window is opened.
				Pump(3000, () => Get<WaveformPlot>(scope, "ch1Plot").GetYData().Length > 0);
				// Shown only now, so that every update averages live frames
				Get<ToolWindow>(scope, "toolWindow_measurements").State = ToolWindowState.Floating;
				List<double> readings = new List<double>();
				string shown = Get<Label>(scope, "label24").Text;
				// The condition never returns true, so this samples for the full 4.5 s, adding a
				// reading only when the label's text changes.
				Pump(4500, () => {
					if (Get<Label>(scope, "label24").Text != shown) {
						shown = Get<Label>(scope, "label24").Text;
						readings.Add(Reading(scope, "label24", "label23"));
					}
					return false;
				});
				StartStop(scope);
				Assert.NotEmpty(readings);
				// Every update must lie within 3%: 4850 to 5150 Hz for the 5 kHz cases.
				Assert.All(readings, f => Assert.InRange(f, hz * 0.97, hz * 1.03));
			}
			finally {
				if (dev != device) dev.Close();
			}
		}

		[Fact]
		public void NormalTrigger_AboveTheSignal_Waits_AndFiresInsideIt() {
			Oscilloscope scope = Open();
			Select(scope, "comboBox_triggerMode", "Normal", "comboBox_triggerMode_SelectionChangeCommitted");
			Assert.Equal(StreamTriggerMode.Normal, device.AnalogStream.TriggerMode);
			XYCursor level = Get<XYCursor>(scope, "triggerCursor");
			WaveformPlot trace = Get<WaveformPlot>(scope, "ch1Plot");
			// The 1 V pk-pk sine peaks at 0.5 V around a zero offset, so a 1.0 V level never fires
			// and the trace stays empty after a full 1.5 s.
			level.YPosition = 1.0;
			StartStop(scope);
			Pump(1500, () => false);
			StartStop(scope);
			Assert.Empty(trace.GetYData());
			// 0.2 V lies inside the swing, so a capture follows.
			level.YPosition = 0.2;
			StartStop(scope);
			Pump(3000, () => trace.GetYData().Length > 0);
			StartStop(scope);
			Assert.NotEmpty(trace.GetYData());
		}

		/// <summary>
		/// Save Data writes a row of comma-separated numbers per sample, also with a culture
		/// whose decimal separator is a comma.
		/// </summary>
		[Fact]
		public void SaveData_WritesTheTraceOneSamplePerRow_InEveryCulture() {
			Oscilloscope scope = Open();
			WaveformPlot trace = Get<WaveformPlot>(scope, "ch1Plot");
			StartStop(scope);
			Pump(3000, () => trace.GetYData().Length > 0);
			StartStop(scope);
			double[] samples = trace.GetYData();
			string path = Path.GetTempFileName();
			CultureInfo before = Thread.CurrentThread.CurrentCulture;
			// de-DE writes decimals with a comma, which would collide with the cell separator if
			// the file followed the thread culture.
			Thread.CurrentThread.CurrentCulture = new CultureInfo("de-DE");
			try {
				// The Save Data handler opens its dialog modally, so Drive fills in the path and
				// presses save from within it.
				ArmDriverTests.Drive(() => scope.GetType().GetMethod("tool_saveData_Click", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(scope, new object[] { null, null }), f => {
					Get<TextBox>(f, "textBox_fileName").Text = path;
					Get<Button>(f, "button_save").PerformClick();
				});
				string[] rows = File.ReadAllLines(path);
				// One header row, then a row per sample whose second cell holds the value, parsed
				// invariantly to within 0.0006.
				Assert.Equal(samples.Length + 1, rows.Length);
				for (int i = 0; i < samples.Length; i++) {
					string[] cells = rows[i + 1].Split(',');
					Assert.Equal(rows[0].Split(',').Length, cells.Length);
					Assert.InRange(double.Parse(cells[1], CultureInfo.InvariantCulture), samples[i] - 0.0006, samples[i] + 0.0006);
				}
			}
			finally {
				Thread.CurrentThread.CurrentCulture = before;
				File.Delete(path);
			}
		}

		[Fact]
		public void Settings_SavedAndRead_RestoreTheControlsTheDeviceAndTheWindows() {
			Oscilloscope scope = Open();
			// Set as text only; the restored stream span expected later is 0.01 s, ten times this
			// per-division value.
			Get<ComboBox>(scope, "comboBox_timeDiv").Text = "1.00 ms";
			Select(scope, "comboBox_voltsDivCh1", "200 mV", "comboBox_voltsDiv_SelectionChangeCommitted");
			Select(scope, "comboBox_triggerMode", "Normal", "comboBox_triggerMode_SelectionChangeCommitted");
			Get<ToolWindow>(scope, "toolWindow_channel2").State = ToolWindowState.Hidden;
			Get<ToolWindow>(scope, "toolWindow_measurements").State = ToolWindowState.Floating;
			JavaScriptObject json = new JavaScriptObject();
			scope.saveSettingsJSON(new SettingsFile(json));
			// Resetting the trigger mode after the panel is gone means a Normal mode read back can
			// come only from the saved settings.
			scope.Dispose();
			device.AnalogStream.TriggerMode = StreamTriggerMode.Auto;

			scope = Open();
			scope.readSettingsJSON(new SettingsFile(json));
			Assert.Equal("1.00 ms", Get<ComboBox>(scope, "comboBox_timeDiv").Text);
			Assert.Equal(0.01, device.AnalogStream.TimeRange.Maximum - device.AnalogStream.TimeRange.Minimum, 9);
			// 1.6 is eight times the 200 mV per division chosen above.
			Assert.Equal(1.6, Get<YAxis>(scope, "yAxisCh1").Range.Interval, 9);
			Assert.Equal(StreamTriggerMode.Normal, device.AnalogStream.TriggerMode);
			Assert.Equal("FUNC1", device.AnalogStream.Channels[0].InputChannel);
			Assert.Equal(ToolWindowState.Hidden, Get<ToolWindow>(scope, "toolWindow_channel2").State);
			Assert.Equal(ToolWindowState.Floating, Get<ToolWindow>(scope, "toolWindow_measurements").State);
			// The cursors window, not touched before saving, is expected hidden as well.
			Assert.Equal(ToolWindowState.Hidden, Get<ToolWindow>(scope, "toolWindow_cursors").State);
		}
	}
}
