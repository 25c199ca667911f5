/*
 * Drives the function generator feature from its controls to the board's output. The constructor
 * names the simulated boards before any driver counts them. Start opens one board through the host
 * window, keeps it in the device field and starts the feature on it. Tests then set the feature's
 * WinForms controls by name and check the board's generator properties. They also sample generator
 * 1 back through the analog stream with Measure, which must run after Start because it reads the
 * device that Start opened. Dispose closes the last opened board, then the host.
 */
using System;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using IOBoard_Feature_FunctionGenerator;
using Newtonsoft.Json;
using PlugIn;
using Xunit;

namespace IOBoard.Tests
{
	/// <summary>
	/// The Function Generator feature (009) started through its PlugIn with frmMain as host, on
	/// the simulated ARM and RED2 boards; what reaches a board is measured on its input through
	/// the loopback.
	/// </summary>
	public class FunctionGeneratorTests : IDisposable
	{
		readonly IOBoard.frmMain host = new IOBoard.frmMain(null);
		/// <summary>
		/// The board opened by the latest Start; Measure, the assertions and Dispose all use it.
		/// </summary>
		IOBoardDevice device;

		public FunctionGeneratorTests()
		{
			// Each driver type is given exactly one serial here, so the count check in Start holds
			// for both ARM and RED2.
			Environment.SetEnvironmentVariable("IOBOARD_SIM", "ARM:FG-ARM-1,RED2:FG-RED2-1");
		}

		public void Dispose()
		{
			if (device != null) device.Close();
			host.Dispose();
		}

		FunctionGenerator Start(string board)
		{
			// Any board name other than "ARM" gets the RED2 driver.
			IDevicePlugin driver = board == "ARM" ? (IDevicePlugin)new IOBoard_Device_ARM.PlugIn() : new IOBoard_Device_RED2.PlugIn();
			DeviceInformation devInfo = new DeviceInformation();
			devInfo.USBDriver = driver;
			// Counting takes up the boards of IOBOARD_SIM, as frmMain counts before it asks for one.
			Assert.Equal(1, driver.AttachedDevicesCount);
			devInfo.SerialNumber = driver.SerialNumber(0);
			devInfo.DeviceType = DeviceType.Mainboard;
			// The board is opened through the host first, so the feature started next with the
			// same devInfo works on this open device.
			device = (IOBoardDevice)host.OpenDevice(devInfo);
			return (FunctionGenerator)new IOBoard_Feature_FunctionGenerator.PlugIn().startFeature(devInfo, host);
		}

		static T Find<T>(Control fg, string name) where T : Control
		{
			// The search is recursive over nested child controls and takes the first match; no
			// match throws from the empty array index.
			return (T)fg.Controls.Find(name, true)[0];
		}

		static void SetFrequency(FunctionGenerator fg, decimal value, int unitIndex)
		{
			// The unit goes in before the value so the value is read in that unit; index 1 is kHz,
			// so 2.5 with index 1 means 2500 Hz.
			Find<ComboBox>(fg, "comboBox_freqUnits").SelectedIndex = unitIndex;
			Find<NumericUpDown>(fg, "numericUpDown_freq").Value = value;
		}

		// Generator 1 as its input sees it: frequency from the rising crossings of the mean, and
		// rms / half the pk-pk (sine 0.71, triangle 0.58, square 1).
		double[] Measure(string board)
		{
			IOBoardAnalogStream stream = device.AnalogStream;
			// Only the ARM board needs its first input channel routed to the generator; RED2 is
			// measured on its default channel.
			if (board == "ARM") stream.Channels[0].InputChannel = "FUNC1";
			// A 10 ms window holds about 25 periods at 2.5 kHz, enough crossings for the frequency
			// estimate.
			stream.TimeRange = new AnalogStreamTimeRange { Minimum = 0, Maximum = 0.01 };
			stream.Start();
			double t = 0;
			double[][] data = null;
			// GetData yields null until a block is ready, so it is polled up to 20 times.
			for (int i = 0; i < 20 && data == null; i++) data = stream.GetData(ref t);
			stream.Stop();
			double[] x = data[0];
			double mean = x.Average();
			// Indices where one sample is below the mean and the next is at or above it, one per
			// period.
			int[] up = Enumerable.Range(1, x.Length - 1).Where(i => x[i - 1] < mean && x[i] >= mean).ToArray();
			// Periods counted between the first and last crossing, divided by the time they span:
			// 26 crossings at samples 10 and 10010 with a 1 µs sample period give 25 / 0.01 s =
			// 2500 Hz.
			double freq = (up.Length - 1) / ((up[up.Length - 1] - up[0]) * stream.DataRatePeriod);
			double rms = Math.Sqrt(x.Select(v => (v - mean) * (v - mean)).Average());
			return new double[] { freq, rms / ((x.Max() - x.Min()) / 2) };
		}

		[Theory]
		[InlineData("ARM")]
		[InlineData("RED2")]
		public void FrequencyAndWaveformSetInTheControlReachTheBoardsGenerator(string board)
		{
			FunctionGenerator fg = Start(board);
			SetFrequency(fg, 2.5m, 1);
			// The index comes from the enum, so the combo box items must be in the enum's order.
			Find<ComboBox>(fg, "comboBox_waveform").SelectedIndex = (int)FunctionGeneratorWaveform.Triangle;

			double[] seen = Measure(board);
			Assert.InRange(seen[0], 2400, 2600);
			Assert.InRange(seen[1], 0.55, 0.61);
		}

		[Theory]
		[InlineData(20)]  // kHz, above the ARM board's FuncGenFreqMax of 10 kHz
		[InlineData(0)]   // no period to generate
		public void FrequencyOutOfRangeIsRefusedAndMarkedRed(int kHz)
		{
			FunctionGenerator fg = Start("ARM");
			// A valid 3 kHz is set first so that a refused value can be seen as the board keeping
			// 3000 Hz.
			SetFrequency(fg, 3, 1);
			SetFrequency(fg, kHz, 1);

			Assert.Equal(Color.Red, Find<NumericUpDown>(fg, "numericUpDown_freq").BackColor);
			// The refused entry only colours the control; the board's generator stays at the last
			// accepted frequency.
			Assert.Equal(3000.0, device.FunctionGenerators[0].Frequency);
			Assert.InRange(Measure("ARM")[0], 2900, 3100);
		}

		[Fact]
		public void LinkingSampleRatesLiftsEveryChannelToTheHighestAndNeedsNoRatesOnArm()
		{
			FunctionGenerator fg = Start("ARM");
			// On ARM this only has to complete without a rate list to work with.
			Find<CheckBox>(fg, "checkBox_sampleRatesLinked").Checked = true;  // the ARM board lists no rates
			// Closed here because the next Start overwrites the device field, and Dispose closes
			// only the last board.
			device.Close();

			fg = Start("RED2");
			Find<ComboBox>(fg, "comboBox_sampleRates").SelectedItem = "200 kS/s";
			Assert.Equal("200 kS/s", device.AnalogOut.Channels[0].SampleRateString);
			Find<CheckBox>(fg, "checkBox_sampleRatesLinked").Checked = true;
			// Linking raises channel 0 from the chosen 200 kS/s to the highest rate, and channel 1
			// follows.
			Assert.Equal("1000 kS/s", device.AnalogOut.Channels[0].SampleRateString);
			Assert.Equal("1000 kS/s", device.AnalogOut.Channels[1].SampleRateString);
		}

		[Fact]
		public void SettingsRoundTripRestoreTheControlAndTheBoard()
		{
			FunctionGenerator fg = Start("RED2");
			SetFrequency(fg, 1.5m, 1);
			Find<ComboBox>(fg, "comboBox_waveform").SelectedIndex = (int)FunctionGeneratorWaveform.Square;
			Find<NumericUpDown>(fg, "numericUpDown_pkpk").Value = 2;
			Find<ComboBox>(fg, "comboBox_sampleRates").SelectedItem = "200 kS/s";
			JavaScriptObject saved = new JavaScriptObject();
			// The settings are written into a fresh JSON object that the reopened feature reads
			// back later.
			fg.saveSettingsJSON(new IOBoard.SettingsFile(saved));

			// Frequency and waveform are changed after saving so that the restore has something to
			// undo.
			SetFrequency(fg, 300, 0);
			Find<ComboBox>(fg, "comboBox_waveform").SelectedIndex = (int)FunctionGeneratorWaveform.Sine;
			fg.Dispose();

			// as from a board with more generators: the extra one is left out
			JavaScriptArray generators = (JavaScriptArray)saved["FunctionGenerators"];
			// Duplicating the first entry gives the saved array two generators, one more than the
			// RED2 feature reads back.
			generators.Add(generators[0]);
			FunctionGenerator reopened = Start("RED2");
			reopened.readSettingsJSON(new IOBoard.SettingsFile(saved));
			Assert.Equal(1.5m, Find<NumericUpDown>(reopened, "numericUpDown_freq").Value);
			Assert.Equal("kHz", Find<ComboBox>(reopened, "comboBox_freqUnits").Text);
			Assert.Equal(2.0, device.FunctionGenerators[0].PkPk);
			Assert.Equal("200 kS/s", device.AnalogOut.Channels[0].SampleRateString);
			double[] seen = Measure("RED2");
			Assert.InRange(seen[0], 1400, 1600);
			// A square wave has rms equal to half its pk-pk, so the restored waveform gives a
			// ratio near 1.
			Assert.InRange(seen[1], 0.95, 1.05);
		}
	}
}
