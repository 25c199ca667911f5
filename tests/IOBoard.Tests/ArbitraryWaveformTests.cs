/*
 * Tests the arbitrary waveform feature, started through its plugin with frmMain as host, against a
 * simulated RED2 board. They drive the feature's form by reflection: private fields are read,
 * private click handlers are invoked, and the RED2 driver's private ArbitraryWaveData shows what
 * reached the board. Each test gets its own temporary directory, board and feature instance, and
 * Dispose releases them. The three tests cover sending a waveform and reading it back on an input,
 * importing WAV and CSV files, and restoring channel component lists from JSON settings.
 */
using System;
using System.Collections;
using System.IO;
using System.Reflection;
using System.Windows.Forms;
using Newtonsoft.Json;
using PlugIn;
using Xunit;
using IOBoard_Feature_ArbitraryWaveform;

namespace IOBoard.Tests
{
	/// <summary>
	/// The arbitrary waveform generator (007) started through its PlugIn with frmMain as host, over
	/// the simulated RED2 board.
	/// </summary>
	public class ArbitraryWaveformTests : IDisposable
	{
		readonly IOBoardHost host = new frmMain(null);
		readonly DeviceInformation devInfo;
		readonly IOBoardDevice device;
		/// <summary>
		/// A GUID-named directory keeps runs from sharing files; Dispose deletes it recursively.
		/// </summary>
		readonly string dir = Path.Combine(Path.GetTempPath(), "awtest-" + Guid.NewGuid().ToString("N"));
		ArbitraryWaveform aw;

		public ArbitraryWaveformTests() {
			// Set before the RED2 plugin is constructed, so that its enumeration sees the board
			// with serial T-AW-1.
			Environment.SetEnvironmentVariable("IOBOARD_SIM", "RED2:T-AW-1");
			IDevicePlugin driver = new IOBoard_Device_RED2.PlugIn();
			devInfo = new DeviceInformation { USBDriver = driver, DeviceIndex = 0, SerialNumber = driver.SerialNumber(0) };
			device = (IOBoardDevice)host.OpenDevice(devInfo);
			Directory.CreateDirectory(dir);
		}

		public void Dispose() {
			// The feature is disposed before the device it uses is closed.
			if (aw != null) aw.Dispose();
			device.Close();
			Directory.Delete(dir, true);
		}

		ArbitraryWaveform Open() {
			// Open may be called again within a test; disposing the previous instance leaves only
			// the newest one for Dispose to release.
			if (aw != null) aw.Dispose();
			aw = (ArbitraryWaveform)new IOBoard_Feature_ArbitraryWaveform.PlugIn().startFeature(devInfo, host);
			return aw;
		}

		T Get<T>(string field) {
			// A misspelled field name makes GetField return null, so the test fails with a
			// NullReferenceException.
			return (T)typeof(ArbitraryWaveform).GetField(field, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(aw);
		}

		object Call(string method, params object[] args) {
			// Exceptions thrown by the invoked method arrive wrapped in a
			// TargetInvocationException.
			return typeof(ArbitraryWaveform).GetMethod(method, BindingFlags.NonPublic | BindingFlags.Instance).Invoke(aw, args);
		}

		void Click(string handler) {
			// Handlers get a null sender, so they must not depend on which control raised the
			// event.
			Call(handler, null, EventArgs.Empty);
		}

		/// <summary>The samples the RED2 driver last handed to the board for an output channel.</summary>
		double[] Written(int channel) {
			object data = device.GetType().GetField("ArbitraryWaveData", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(device);
			return ((double[][])data)[channel];
		}

		[Fact]
		public void SineAndDc_SentLoopingAndOneShot_ReachTheOutputAsTheirSum() {
			Open();
			// An amplitude of 2 shows up in the expected samples as a peak of 1 around the DC
			// level.
			Get<MobileStudioComponents.FrequencyTextBox>("frequencyTextBox_sine").Value = 1000;
			Get<VoltageTextBox>("voltageTextBox_amplitudeSine").Value = 2;
			Click("button_addSine_Click");
			Get<VoltageTextBox>("voltageTextBox_DClevel").Value = 0.5;
			Click("button_addDC_Click");
			Get<ChannelControls_Control[]>("channelControls")[0].SelectedSampleRate = "100 kS/s";

			Click("button_send_Click");
			IOBoardAnalogOutChannel ch = device.AnalogOut.Channels[0];
			double[] sent = Written(0);
			// At 100 kS/s, one period of the 1 kHz sine is 100000 / 1000 = 100 samples.
			Assert.Equal(100, sent.Length);
			for (int k = 0; k < sent.Length; k++)
				Assert.Equal(ch.FindNearestVoltage(Math.Sin(2 * Math.PI * k / 100) + 0.5), sent[k], 9);
			Assert.True(ch.Looping);
			Assert.Equal(100000, ch.SampleRate);
			// looped back to analog input 1: the sine's swing around the DC level
			double t = 0;
			double[][] input = null;
			device.AnalogStream.Start();
			// Up to 20 polls, because GetData can return null before a block is ready.
			for (int n = 0; n < 20 && input == null; n++)
				input = device.AnalogStream.GetData(ref t);
			device.AnalogStream.Stop();
			// A mean near 0.5 is the DC level, and a maximum near 1.5 is 0.5 plus the 1 V peak.
			Assert.InRange(System.Linq.Enumerable.Average(input[0]), 0.4, 0.6);
			Assert.InRange(System.Linq.Enumerable.Max(input[0]), 1.4, 1.6);

			Get<ChannelControls_Control[]>("channelControls")[0].Loop = ChannelControls_Control.LoopType.OneShot;
			Click("button_send_Click");
			Assert.False(ch.Looping);
			// In one-shot mode the last written sample is 0.
			Assert.Equal(0.0, Written(0)[99]);

			// The host's rate refresh lists the rates again, picks the first and sends once more.
			aw.UpdateSamplingRates();
			// The first listed rate is 1 MS/s, so one period becomes 1000000 / 1000 = 1000
			// samples.
			Assert.Equal(1000000, ch.SampleRate);
			Assert.Equal(1000, Written(0).Length);
		}

		/// <summary>
		/// Builds a 44-byte PCM header: format tag 1, a RIFF size of 36 plus the data length, and a
		/// byte rate and block align derived from channels and bits.
		/// </summary>
		static void WriteWav(string path, int channels, int bits, int rate, byte[] data) {
			using (BinaryWriter w = new BinaryWriter(File.Create(path))) {
				w.Write(System.Text.Encoding.ASCII.GetBytes("RIFF")); w.Write(36 + data.Length);
				w.Write(System.Text.Encoding.ASCII.GetBytes("WAVEfmt ")); w.Write(16);
				w.Write((short)1); w.Write((short)channels); w.Write(rate);
				w.Write(rate * channels * bits / 8); w.Write((short)(channels * bits / 8)); w.Write((short)bits);
				w.Write(System.Text.Encoding.ASCII.GetBytes("data")); w.Write(data.Length); w.Write(data);
			}
		}

		[Fact]
		public void WavAndCsvFiles_AreImportedScaledAndAtTheirRates() {
			Open();
			// The extra slots receive the method's out parameters after Invoke; args[2] holds the
			// sample rate.
			object[] args = { Path.Combine(dir, "u8.wav"), null, null, null };
			WriteWav((string)args[0], 1, 8, 8000, new byte[] { 0, 128, 255, 64 });
			double[][] wav = (double[][])Call("load_wav_file", args);
			// 8-bit samples are unsigned: (b − 128) / 128 gives 0 → −1, 128 → 0, 255 → 127/128 and
			// 64 → −0.5.
			Assert.Equal(new double[] { -1, 0, 127 / 128.0, -0.5 }, wav[0]);
			Assert.Equal((uint)8000, args[2]);

			// 24-bit stereo: left -0.5, +0.25; right +0.5, -1
			args[0] = Path.Combine(dir, "s24.wav");
			// Little-endian 24-bit frames interleave left and right and are divided by 2^23:
			// 0xC00000 → −0.5, 0x400000 → 0.5, 0x200000 → 0.25, 0x800000 → −1.
			WriteWav((string)args[0], 2, 24, 44100, new byte[] { 0, 0, 0xC0, 0, 0, 0x40, 0, 0, 0x20, 0, 0, 0x80 });
			wav = (double[][])Call("load_wav_file", args);
			Assert.Equal(new double[] { -0.5, 0.25 }, wav[0]);
			Assert.Equal(new double[] { 0.5, -1 }, wav[1]);

			// a file cut short in its header is refused and not held open
			args[0] = Path.Combine(dir, "short.wav");
			File.WriteAllText((string)args[0], "RIFF");
			// Drive closes any modal box the refused load shows, while the call returns null.
			ArmDriverTests.Drive(() => Assert.Null(Call("load_wav_file", args)), f => f.Close());
			File.WriteAllText((string)args[0], "");

			string csv = Path.Combine(dir, "two.csv");
			// Each time column gives its channel's rate: a step of 0.001 s gives 1000 and a step
			// of 0.0005 s gives 2000.
			File.WriteAllText(csv, "Time:,Ch1:,Time 2:,Ch2:\n0,1.5,0,-1\n0.001,2.5,0.0005,-2\n0.002,3.5,0.001,-3\n");
			args = new object[] { csv, null, null };
			double[][] cols = (double[][])Call("load_csv_file", args);
			Assert.Equal(new double[] { 1.5, 2.5, 3.5 }, cols[0]);
			Assert.Equal(new double[] { -1, -2, -3 }, cols[1]);
			Assert.Equal(1000, (double)args[1], 6);
			Assert.Equal(2000, (double)args[2], 6);
		}

		[Fact]
		public void ComponentLists_SavedAndRead_ComeBackOnTheirChannels() {
			Open();
			string csv = Path.Combine(dir, "ramp.csv");
			File.WriteAllText(csv, "Time:,Ch1:\n0,0\n0.001,1\n0.002,2\n0.003,1\n");
			SignalBuilderChannel[] builders = Get<SignalBuilderChannel[]>("builderChannels");
			Click("button_addSine_Click");
			Get<ComboBox>("comboBox_noiseType").SelectedItem = "Pink";
			Get<RadioButton>("radioButton_noise_manualSeed").Checked = true;
			Get<NumericUpDown>("numericUpDown_noise_seed").Value = 42;
			Click("button_addNoise_Click");
			// Selecting the second tab routes the next Add to the second channel's builder.
			Get<ActiproSoftware.UIStudio.TabStrip.TabStrip>("tabStrip_SignalBuilderChannels").SelectedIndex = 1;
			Click("button_addSquare_Click");
			// As Browse then Add Left: the file's first column as a CSV component named by its path
			object[] args = { csv, null, null };
			double[][] cols = (double[][])Call("load_csv_file", args);
			Type csvSignal = typeof(ArbitraryWaveform).Assembly.GetType("IOBoard_Feature_ArbitraryWaveform.CSVSignal");
			// The CSV component is built from the first column's samples and that column's rate.
			object component = Activator.CreateInstance(csvSignal, cols[0], (double)args[1]);
			csvSignal.GetProperty("OriginalFileName").SetValue(component, csv);
			builders[1].AddSignal((NationalInstruments.Analysis.SignalGeneration.ISignal)component);
			ArrayList ch1 = builders[0].SerializedSignals, ch2 = builders[1].SerializedSignals;
			Assert.Equal(2, ch1.Count);
			Assert.StartsWith("Pink|", (string)ch1[1]);
			// The second channel holds the square wave, then the CSV component serialised with its
			// rate, side and path.
			Assert.Equal("CSV|1000|Left|" + csv, (string)ch2[1]);

			JavaScriptObject json = new JavaScriptObject();
			aw.saveSettingsJSON(new SettingsFile(json));
			// A fresh instance starts empty, so matching lists after reading can only come from
			// the saved JSON.
			Open();
			aw.readSettingsJSON(new SettingsFile(json));
			builders = Get<SignalBuilderChannel[]>("builderChannels");
			Assert.Equal(ch1, builders[0].SerializedSignals);
			Assert.Equal(ch2, builders[1].SerializedSignals);
		}
	}
}
