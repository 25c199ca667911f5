/*
 * Checks the Blackfin driver's enumeration, digital lines, analog inputs and triggered capture
 * against a simulated board described by IOBOARD_SIM. Each test sets the variable in the
 * constructor, and Open resets the board, so tests do not depend on what another left behind.
 */
using System;
using System.Linq;
using NationalInstruments.VisaNS;
using PlugIn;
using Xunit;

namespace IOBoard.Tests
{
	// The Blackfin driver (003) over the simulated Blackfin board of the VisaNS stand-in.
	public class BlackfinDriverTests
	{
		/// <summary>
		/// Field initializers run before the constructor body, so this plugin exists before
		/// IOBOARD_SIM is set; the first test expects its count to follow a later change of the
		/// variable.
		/// </summary>
		IOBoard_Device_Blackfin.PlugIn plugin = new IOBoard_Device_Blackfin.PlugIn();

		public BlackfinDriverTests()
		{
			Environment.SetEnvironmentVariable("IOBOARD_SIM", "RED2:RED2-T1,BLACKFIN:BF-T1");
		}

		/// <summary>
		/// Resets the board through a first handle and returns a second one, so each test starts
		/// from the reset state, in which every line is an input.
		/// </summary>
		IOBoardDevice Open()
		{
			IOBoardDevice dev = (IOBoardDevice)plugin.Open(0);
			dev.ResetDevice();
			return (IOBoardDevice)plugin.Open(0);
		}

		[Fact]
		public void BoardIsEnumeratedWithItsSerialAndMissingBoardsCountZero()
		{
			Assert.Equal(1, plugin.AttachedDevicesCount);
			Assert.Equal("BF-T1", plugin.SerialNumber(0));
			int vid = 0, pid = 0;
			string mfg = null, product = null, serial = null;
			plugin.AttachedDeviceInfo(0, ref vid, ref pid, ref mfg, ref product, ref serial);
			Assert.Equal(new object[] { 0x181C, 0x2000, "BF-T1" }, new object[] { vid, pid, serial });
			IOBoardDevice dev = Open();
			Assert.True(dev.FirmwareVersion >= plugin.MinimumFirmwareVersion);
			Assert.Equal("BF-T1", dev.SerialNumber());

			// Without its BLACKFIN entry the count drops to zero, though a RED2 board is still
			// listed.
			Environment.SetEnvironmentVariable("IOBOARD_SIM", "RED2:RED2-T1");
			Assert.Equal(0, plugin.AttachedDevicesCount);
		}

		[Fact]
		public void DirectionsReadBackInTheirOwnPolarityAndOnlyOutputsDriveTheirLines()
		{
			IOBoardDevice dev = Open();
			Assert.All(dev.getDigitalDirections(), input => Assert.True(input));   // inputs after reset
			bool[] inputs = Enumerable.Repeat(true, 16).ToArray();
			inputs[0] = inputs[5] = false;
			dev.setDigitalDirections(inputs);
			dev.setDigitalDirection(9, false);
			dev.setDigitalDirection(5, true);
			Assert.Equal(new[] { 0, 9 }, Enumerable.Range(0, 16).Where(i => !dev.getDigitalDirection(i)));
			// The board holds the directions with bit i set for output line i.
			byte[] word = new UsbRaw("USB0::0x181C::0x2000::BF-T1::RAW").ControlIn(0xC3, 0x40, 0, 0, 2);
			// Outputs 0 and 9 give 0x0001 | 0x0200 = 0x0201, with the low byte in word[0].
			Assert.Equal(0x0201, word[0] | (word[1] << 8));

			dev.setDigitalStates(Enumerable.Repeat(true, 16).ToArray());
			dev.setDigitalState(9, false);
			Assert.Equal(new[] { 0 }, Enumerable.Range(0, 16).Where(dev.getDigitalState));
		}

		[Fact]
		public void AnalogInputReadsTheGeneratorLoopedBack()
		{
			IOBoardDevice dev = Open();
			IOBoardFunctionGenerator gen = dev.FunctionGenerators[1];
			// Zero pk-pk with a 1.2 V offset turns generator index 1 into a steady level on analog
			// input 1.
			gen.PkPk = 0;
			gen.Offset = 1.2;
			Assert.InRange(dev.getAnalogValue(1, -1), 1.19, 1.21);
			Assert.InRange(dev.getAnalogValue(0, -1), 0, 0.51);
		}

		[Fact]
		public void StreamCaptureFollowsTheGeneratorAndTheTrigger()
		{
			IOBoardDevice dev = Open();
			dev.FunctionGenerators[0].Frequency = 2000;
			IOBoardAnalogStream stream = dev.AnalogStream;
			stream.Channels[0].InputChannel = "A1 SE";
			stream.Channels[0].DisplayVerticalRange = new AnalogStreamRange { Minimum = -1, Maximum = 1 };
			stream.TimeRange = new AnalogStreamTimeRange { Minimum = 0, Maximum = 0.005 };
			stream.TriggerChannel = 0;
			stream.TriggerSlope = StreamTriggerSlope.Rising;
			stream.TriggerMode = StreamTriggerMode.Normal;
			stream.TriggerLevel = 0.2;
			stream.Start();
			double t = 0;
			double[][] data = stream.GetData(ref t);
			Assert.Equal(StreamStatus.Triggered, stream.Status);
			stream.Stop();

			// The capture begins at the trigger: the first sample sits near 0.2 V, the samples
			// after it rise, and the peak is near 0.5 V.
			Assert.InRange(data[0][0], 0.19, 0.23);
			Assert.True(data[0][5] > data[0][0]);
			Assert.InRange(data[0].Max(), 0.49, 0.51);
			int rising = 0;
			for (int i = 1; i < data[0].Length; i++)
				if (data[0][i - 1] < 0 && data[0][i] >= 0) rising++;
			Assert.InRange(rising, 9, 10);   // 2 kHz over 5 ms
		}
	}
}
