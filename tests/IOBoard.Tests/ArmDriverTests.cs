using System;
using System.IO;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using PlugIn;
using Xunit;

namespace IOBoard.Tests
{
	/// <summary>
	/// The ARM driver (002) through its PlugIn over the boards that the native stand-in
	/// (libIOBoard_ARM.so) simulates from IOBOARD_SIM. Serials of their own keep these boards
	/// apart from those other tests attach.
	/// </summary>
	public class ArmDriverTests
	{
		readonly IOBoard_Device_ARM.PlugIn plugin;

		public ArmDriverTests() {
			Environment.SetEnvironmentVariable("IOBOARD_SIM", "RED2:T-RED2-1,ARM:T-ARM-1,BLACKFIN:T-BF-1,ARM:T-ARM-2");
			plugin = new IOBoard_Device_ARM.PlugIn();
		}

		IOBoardDevice Open(int index) {
			Assert.Equal(2, plugin.AttachedDevicesCount);
			return (IOBoardDevice)plugin.Open(index);
		}

		[Fact]
		public void Enumeration_ListsTheArmBoardsWithTheirIdentity() {
			Assert.Equal("Red IOBoard", plugin.ProductName);
			Assert.Equal(2, plugin.AttachedDevicesCount);
			Assert.Equal(new[] { "T-ARM-1", "T-ARM-2" }, new[] { plugin.SerialNumber(0), plugin.SerialNumber(1) });
			IOBoardDevice device = Open(1);
			int vid = 0, pid = 0;
			string mfg = "", product = "", serial = "";
			device.AttachedDeviceInfo(ref vid, ref pid, ref mfg, ref product, ref serial);
			Assert.Equal(4096, pid);
			Assert.Equal("T-ARM-2", serial);
			Assert.False(device.FirmwareVersion < plugin.MinimumFirmwareVersion);
			Assert.True(device.IsCalibrated());
			device.Close();
		}

		[Fact]
		public void AnalogOutput_ReadsBackOnItsInput() {
			IOBoardDevice device = Open(0);
			Assert.True(device.setAnalogValue(0, 1.2));
			double set = 0;
			Assert.True(device.getAnalogOutputValue(0, ref set));
			Assert.Equal(1.2, set, 3);
			// the feature's way: the reading times the factor of the selected range
			double gain = device.setAnalogInputGain("ADC1", "", 1.5);
			Assert.Equal(1.2, device.getAnalogValue("ADC1", "") * gain, 2);
			device.Close();
		}

		static double[] Record(IOBoardAnalogStream stream) {
			double start = 0;
			double[][] data = null;
			for (int i = 0; i < 3 && data == null; i++)
				data = stream.GetData(ref start);
			Assert.NotNull(data);
			return data.Length == 1 ? data[0] : data[1];
		}

		[Fact]
		public void FunctionGenerator_FrequencyIsSeenInTheStream() {
			IOBoardDevice device = Open(0);
			IOBoardFunctionGenerator fg = device.FunctionGenerators[0];
			fg.Waveform = FunctionGeneratorWaveform.Sine;
			fg.Frequency = 1500;
			IOBoardAnalogStream stream = device.AnalogStream;
			stream.ChannelCount = 1;
			stream.CollectionMode = StreamCollectMode.Buffered;
			stream.Channels[0].InputChannel = "FUNC1";
			stream.PointsPerChannel = 1024;
			stream.Start();
			double[] x = Record(stream);
			stream.Stop();
			double mid = (x.Max() + x.Min()) / 2;
			int rising = Enumerable.Range(1, x.Length - 1).Count(i => x[i - 1] < mid && x[i] >= mid);
			Assert.InRange(rising / (x.Length * stream.SampleRatePeriod), 1300, 1700);
			Assert.InRange(x.Max() - x.Min(), 0.8, 1.2);	// about the generator's 1 Vpp
			device.Close();
		}

		[Fact]
		public void TwoChannelStream_DecodesTheSecondChannelLikeTheFirst() {
			IOBoardDevice device = Open(0);
			device.setAnalogValue(1, 0.8);
			IOBoardAnalogStream stream = device.AnalogStream;
			stream.CollectionMode = StreamCollectMode.Buffered;
			stream.ChannelCount = 2;
			stream.Channels[0].InputChannel = "FUNC1";
			stream.Channels[1].InputChannel = "ADC2";
			stream.Channels[1].DisplayVerticalRange = new AnalogStreamRange { Minimum = -1.5, Maximum = 1.5 };
			// a level the flat input never reaches: the board runs free and flags its words
			stream.TriggerMode = StreamTriggerMode.Auto;
			stream.TriggerChannel = 1;
			bool over = false;
			stream.OverrangeChanged += o => over |= o;
			stream.Start();
			double[] ch2 = Record(stream);
			stream.Stop();
			Assert.InRange(ch2.Average(), 0.7985, 0.8015);
			Assert.False(over);
			device.Close();
		}

		[Fact]
		public void AcCoupledTrigger_ReadsBackTheLevelThatWasSet() {
			IOBoardDevice device = Open(0);
			device.setAnalogValue(0, 1.0);
			IOBoardAnalogStream stream = device.AnalogStream;
			stream.CollectionMode = StreamCollectMode.Buffered;
			stream.ChannelCount = 1;
			stream.Channels[0].InputChannel = "ADC1";
			stream.Channels[0].DisplayVerticalRange = new AnalogStreamRange { Minimum = -1.5, Maximum = 1.5 };
			stream.Channels[0].Coupling = StreamChannelCoupling.AC;
			stream.TriggerChannel = 0;
			stream.Start();
			Record(stream);	// measures the 1 V that AC coupling takes off
			stream.Stop();
			stream.TriggerLevel = 0.1;
			Assert.Equal(0.1, stream.TriggerLevel, 2);
			device.Close();
		}

		// Runs show (a device's dialog, modal) and hands each modal window it opens, message
		// boxes included, to onDialog; returns their titles.
		internal static string[] Drive(Action show, Action<Form> onDialog) {
			var seen = new System.Collections.Generic.List<Form>();
			var timer = new Timer { Interval = 100 };
			DateTime deadline = DateTime.Now.AddSeconds(30);
			timer.Tick += (s, e) => {
				if (DateTime.Now > deadline) {	// a dialog that hangs ends the test instead of the run
					foreach (Form f in Enumerable.Reverse(seen))
						f.Dispose();
					return;
				}
				foreach (Form f in Application.OpenForms.Cast<Form>().Where(f => f.Modal && !seen.Contains(f)).ToArray()) {
					seen.Add(f);
					// outside the tick: Mono's timer does not tick again until its handler returns
					f.BeginInvoke((Action)(() => onDialog(f)));
				}
			};
			timer.Start();
			try {
				show();
			} finally {
				timer.Dispose();
			}
			return seen.Select(f => f.Text).ToArray();
		}

		[Fact]
		public void DeviceInfo_ShowsWhatTheBoardReports() {
			IOBoardDevice device = Open(1);
			string serial = null, version = null, speed = null;
			Drive(device.ShowDeviceInfo, f => {
				serial = f.Controls["textBox5"].Text;
				version = f.Controls["textBox7"].Text;
				speed = f.Controls["textBox8"].Text;
				f.Close();
			});
			Assert.Equal("T-ARM-2", serial);
			Assert.Equal(device.FirmwareVersion.Major.ToString("X") + "." + device.FirmwareVersion.Minor.ToString("X2"), version);
			Assert.Equal("480 Mbps", speed);
			device.Close();
		}

		[Fact]
		public void Calibration_DialogMeasuresAndWritesTheOffset() {
			IOBoardDevice device = Open(0);
			device.setAnalogValue(2, 1.0);
			Action<decimal?> calibrate = offset => Drive(() => device.ShowCalibration(null), f => {
				if (offset.HasValue)
					((NumericUpDown)f.Controls["numericUpDown_offsetCal"]).Value = offset.Value;
				else
					((Button)f.Controls["button_calibrate"]).PerformClick();
				((Button)f.Controls["button_save"]).PerformClick();
			});
			calibrate(0);
			Assert.NotEqual(1.0, device.getAnalogValue("ADC3", ""), 3);	// the board's own offset shows
			calibrate(null);
			Assert.Equal(1.0, device.getAnalogValue("ADC3", ""), 3);
			Assert.True(device.IsCalibrated());
			device.Close();
		}

		static string HexRecord(int address, int type, byte[] data) {
			byte sum = (byte)(data.Length + (address >> 8) + address + type);
			StringBuilder line = new StringBuilder(":" + data.Length.ToString("X2") + (address & 0xFFFF).ToString("X4") + type.ToString("X2"));
			foreach (byte b in data) {
				line.Append(b.ToString("X2"));
				sum += b;
			}
			return line.Append(((byte)-sum).ToString("X2")).ToString();
		}

		// an image linked at 0x80000 with the model at 62944 and the version at 62920/62921;
		// segmented, it is addressed from segment 0x7FF0 (0x7FF00 + 0x100) in lower-case hex
		static void WriteFirmware(string path, string model, byte major, byte minor, bool segmented = false) {
			int at = segmented ? 0x100 : 0;
			string[] lines = {
				segmented ? HexRecord(0, 2, new byte[] { 0x7F, 0xF0 }) : HexRecord(0, 4, new byte[] { 0x00, 0x08 }),
				HexRecord(at + 0x0000, 0, new byte[] { 0x18, 0xF0, 0x9F, 0xE5, 0x14, 0xF0, 0x9F, 0xE5 }),
				HexRecord(at + 62920, 0, new byte[] { minor, major }),
				HexRecord(at + 62944, 0, Encoding.ASCII.GetBytes(model)),
				HexRecord(0, 1, new byte[0]) };
			File.WriteAllLines(path, segmented ? lines.Select(l => l.ToLower()) : lines);
		}

		/// <summary>
		/// Also from a file that another tool wrote in segment records and lower-case hex.
		/// </summary>
		[Theory]
		[InlineData(false)]
		[InlineData(true)]
		public void FirmwareUpgrade_ProgramsAndVerifiesTheImageForThisModel(bool segmented) {
			IOBoardDevice device = Open(1);
			string dir = Path.Combine(Path.GetTempPath(), "armfw" + Guid.NewGuid().ToString("N"));
			Directory.CreateDirectory(Path.Combine(dir, "Firmware"));
			string cwd = Environment.CurrentDirectory;
			object offered = null;
			try {
				Environment.CurrentDirectory = dir;	// no installation: the dialog lists ./Firmware
				string model = null;
				Drive(device.ShowFirmwareUpgrade, f => {
					model = f.Controls["textBox_current"].Text.Substring(0, 15);	// "<model> (Version 1.53)"
					f.Close();
				});
				// a file for another model, even a newer one, is not offered
				WriteFirmware(Path.Combine(dir, "Firmware", "other.hex"), "OTHER-MODEL-XYZ", 0x02, 0x00);
				WriteFirmware(Path.Combine(dir, "Firmware", "this.hex"), model, 0x01, 0x60, segmented);
				string[] titles = Drive(device.ShowFirmwareUpgrade, f => {
					if (f is IOBoard_Device_ARM.frmFirmwareUpgrade) {
						offered = ((ComboBox)f.Controls["comboBox1"]).Items[0];
						((Button)f.Controls["button_upgrade"]).PerformClick();
					} else
						f.Close();
				});
				Assert.EndsWith("(Version 1.60)", (string)offered);
				Assert.Equal(new[] { "Firmware Upgrade", "Success" }, titles);
				Assert.Equal(1, device.FirmwareVersion.Major);
				Assert.Equal(0x60, device.FirmwareVersion.Minor);
			} finally {
				Environment.CurrentDirectory = cwd;
				Directory.Delete(dir, true);
				device.Close();
			}
		}
	}
}
