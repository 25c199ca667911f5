/*
 * Tests the RED2 board driver against simulated boards named in the IOBOARD_SIM environment
 * variable, which the constructor sets before any test enumerates boards. Each test opens board 0
 * through the shared plugin and keeps it in the device field, so Dispose can close it afterwards.
 * The tests cover enumeration and USB identity, analog outputs read back, generator-driven and
 * triggered analog capture, the Audio device menu through a host form, and digital lines with PWM
 * seen on the digital stream.
 */
using System;
using System.Globalization;
using System.Linq;
using System.Threading;
using PlugIn;
using Xunit;

namespace IOBoard.Tests
{
	// The RED2 driver (004) over the simulated RED2 board of the VisaNS stand-in.
	public class Red2DriverTests : IDisposable
	{
		IOBoard_Device_RED2.PlugIn plugin = new IOBoard_Device_RED2.PlugIn();
		/// <summary>
		/// Set by Open, or by the host form in the menu test; Dispose closes it only if a test got
		/// that far.
		/// </summary>
		IOBoardDevice device;

		public Red2DriverTests()
		{
			// xUnit builds a new instance per test, so every test starts from this list; the RED2
			// driver counts only the RED2 entry, which is why the enumeration test expects 1.
			Environment.SetEnvironmentVariable("IOBOARD_SIM", "ARM:ARM-T1,RED2:RED2-T1");
		}

		public void Dispose()
		{
			if (device != null) device.Close();
		}

		IOBoardDevice Open()
		{
			device = (IOBoardDevice)plugin.Open(0);
			return device;
		}

		/// <summary>
		/// Starts the stream and polls GetData at most 20 times until it returns data; if none
		/// arrives, null is returned and the caller's data[0] throws.
		/// </summary>
		static double[][] Capture(IOBoardAnalogStream stream)
		{
			double t = 0;
			double[][] data = null;
			stream.Start();
			for (int i = 0; i < 20 && data == null; i++)
				data = stream.GetData(ref t);
			return data;
		}

		[Fact]
		public void BoardIsEnumeratedWithItsSerialAndMissingBoardsCountZero()
		{
			Assert.Equal(1, plugin.AttachedDevicesCount);
			Assert.Equal("RED2-T1", plugin.SerialNumber(0));
			int vid = 0, pid = 0;
			string mfg = null, product = null, serial = null;
			plugin.AttachedDeviceInfo(0, ref vid, ref pid, ref mfg, ref product, ref serial);
			Assert.Equal(0x181C, vid);
			Assert.Equal(0x2100, pid);
			Assert.Equal("RED2-T1", serial);
			Assert.True(Open().FirmwareVersion >= plugin.MinimumFirmwareVersion);

			// No RED2 entry: the resource search fails and the driver counts no board.
			Environment.SetEnvironmentVariable("IOBOARD_SIM", "ARM:ARM-T1");
			Assert.Equal(0, plugin.AttachedDevicesCount);
		}

		[Fact]
		public void AnalogOutputsAreReadBackThroughTheInputs()
		{
			IOBoardDevice dev = Open();
			dev.setAnalogValue(0, 1.25);
			dev.setAnalogValue(1, -2.5);
			double volts = 0;
			Assert.True(dev.getAnalogOutputValue(0, ref volts));
			Assert.InRange(volts, 1.24, 1.26);
			// Output 1 drove -2.5 V, and the single-ended A2 input must read it within 0.03 V.
			Assert.InRange(dev.getAnalogValue("A2 SE", ""), -2.53, -2.47);
		}

		/// <summary>
		/// Also with a culture whose decimal separator is a comma: the stored calibration reads
		/// the same.
		/// </summary>
		[Theory]
		[InlineData("")]
		[InlineData("de-DE")]
		public void StreamSamplesFollowTheGeneratorFrequency(string culture)
		{
			CultureInfo before = Thread.CurrentThread.CurrentCulture;
			// An empty name gives the invariant culture; de-DE uses a comma as its decimal
			// separator.
			Thread.CurrentThread.CurrentCulture = new CultureInfo(culture);
			try
			{
				IOBoardDevice dev = Open();
				dev.FunctionGenerators[0].Frequency = 2000;
				double[][] data = Capture(dev.AnalogStream);
				int rising = 0;
				for (int i = 1; i < data[0].Length; i++)
					if (data[0][i - 1] < 0 && data[0][i] >= 0) rising++;
				// Expected rising zero crossings are frequency × samples × sample period; for
				// example, 1000 samples at 10 µs hold 20 periods of 2000 Hz. The ±1 allows for a
				// capture that starts mid-period.
				double periods = 2000 * data[0].Length * dev.AnalogStream.DataRatePeriod;
				Assert.InRange(rising, periods - 1, periods + 1);
				Assert.InRange(data[0].Max(), 0.48, 0.52);
			}
			finally
			{
				Thread.CurrentThread.CurrentCulture = before;
			}
		}

		[Theory]
		[InlineData(StreamTriggerSlope.Rising)]
		[InlineData(StreamTriggerSlope.Falling)]
		public void TriggeredCaptureStartsAtTheLevelOnTheSlope(StreamTriggerSlope slope)
		{
			IOBoardDevice dev = Open();
			dev.FunctionGenerators[0].Frequency = 1000;
			IOBoardAnalogStream stream = dev.AnalogStream;
			stream.TriggerChannel = 0;
			stream.TriggerLevel = 0.2;
			stream.TriggerSlope = slope;
			stream.TriggerMode = StreamTriggerMode.Normal;
			double[][] data = Capture(stream);
			Assert.Equal(StreamStatus.Triggered, stream.Status);
			// The first sample must lie within 0.03 of the 0.2 trigger level; sample 20 must be
			// above it on a rising slope and below it on a falling one.
			Assert.InRange(data[0][0], 0.17, 0.23);
			Assert.Equal(slope == StreamTriggerSlope.Rising, data[0][20] > data[0][0]);
		}

		[Fact]
		public void AudioMenuClickChangesTheBoardAndItsCheck()
		{
			using (IOBoard.frmMain host = new IOBoard.frmMain(null))
			{
				DeviceInformation devInfo = new DeviceInformation();
				devInfo.USBDriver = plugin;
				devInfo.SerialNumber = plugin.SerialNumber(0);
				device = (IOBoardDevice)host.OpenDevice(devInfo);
				DeviceMenu_StandardItem audio = (DeviceMenu_StandardItem)plugin.DeviceMenuItems(device).Single(i => i.Label == "Audio");
				DeviceMenu_StandardItem leftVolume = (DeviceMenu_StandardItem)audio.SubItems.Single(i => i.Label == "Left Volume");
				DeviceMenu_CheckedItem low = (DeviceMenu_CheckedItem)leftVolume.SubItems.Single(i => i.Label == "Low");
				// Clicking Low with checked true must set the left volume, and its poll handler
				// must then report it checked.
				low.MenuClickHandler(devInfo, host, true, low.Label);
				Assert.Equal(VolumeSetting.Low, device.AudioOut.VolumeLeft);
				Assert.True(low.MenuPollHandler(devInfo, host));

				DeviceMenu_CheckedItem amplifier = (DeviceMenu_CheckedItem)audio.SubItems.Single(i => i.Label == "Amplifier Enabled");
				// Toggling from whatever state polls now keeps the test independent of the board's
				// default.
				bool enabled = amplifier.MenuPollHandler(devInfo, host);
				amplifier.MenuClickHandler(devInfo, host, !enabled, amplifier.Label);
				Assert.Equal(!enabled, device.AudioOut.Enabled);
				Assert.Equal(!enabled, amplifier.MenuPollHandler(devInfo, host));
			}
		}

		[Fact]
		public void DigitalOutputsReadBackAndPwmShowsOnTheDigitalStream()
		{
			IOBoardDevice dev = Open();
			bool[] inputs = new bool[16];
			inputs[3] = true;
			dev.setDigitalDirections(inputs);
			bool[] levels = new bool[16];
			levels[0] = levels[3] = true;
			dev.setDigitalStates(levels);
			bool[] read = dev.getDigitalStates();
			Assert.True(read[0]);
			Assert.False(read[3]);

			IOBoardPWMGeneratorChannel pwm = dev.PWMGenerator.Channels[0];
			// A 1 µs period at 25% duty; the fraction of stream samples with bit 0x40 of row 1 set
			// must land between 0.2 and 0.3.
			pwm.Period = 1e-6;
			pwm.DutyCycle = 0.25;
			dev.PWMGenerator.StartAllPWMChannelsSynchronously();
			dev.DigitalStream.Start();
			byte[,] samples = dev.DigitalStream.GetData();
			dev.DigitalStream.Stop();
			int high = 0, count = samples.GetLength(1);
			for (int i = 0; i < count; i++)
			{
				Assert.Equal(1, samples[0, i] & 1);
				if ((samples[1, i] & 0x40) != 0) high++;
			}
			Assert.InRange((double)high / count, 0.2, 0.3);
		}
	}
}
