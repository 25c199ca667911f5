using System;
using System.ComponentModel;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using Newtonsoft.Json;
using PlugIn;
using Xunit;

namespace IOBoard.Tests
{
	// Analog I/O (006) and Digital I/O (008) started through their plug-ins with the program's
	// frmMain as host, on the simulated boards. A panel is shown (its timers poll the board) only
	// where a test waits; settings are read before, as the host reads them when a window opens.
	public class AnalogDigitalIOTests : IDisposable
	{
		frmMain host = new frmMain(null);
		Form form = new Form();

		public AnalogDigitalIOTests()
		{
			Environment.SetEnvironmentVariable("IOBOARD_SIM", "ARM:ARM-AD1,RED2:RED2-AD1");
		}

		public void Dispose()
		{
			form.Dispose();
			host.Dispose();
		}

		static IDevicePlugin Driver(string board)
		{
			if (board == "ARM") return new IOBoard_Device_ARM.PlugIn();
			return new IOBoard_Device_RED2.PlugIn();
		}

		FeatureControl Start(IFeaturePlugin feature, string board)
		{
			DeviceInformation info = new DeviceInformation();
			info.USBDriver = Driver(board);
			// Counting takes up the boards of IOBOARD_SIM, as frmMain counts before it asks for one.
			Assert.Equal(1, info.USBDriver.AttachedDevicesCount);
			info.SerialNumber = info.USBDriver.SerialNumber(0);
			FeatureControl ctrl = feature.startFeature(info, host);
			ctrl.Control.Dock = DockStyle.Fill;
			form.Controls.Add(ctrl.Control);
			return ctrl;
		}

		IOBoardDevice Device(FeatureControl ctrl, frmMain main = null)
		{
			DeviceInformation info = new DeviceInformation();
			info.SerialNumber = ctrl.SerialNumber;
			return (IOBoardDevice)(main ?? host).OpenDevice(info);
		}

		static T Find<T>(Control root, string name, int index = 0) where T : Control
		{
			return (T)root.Controls.Find(name, true)[index];
		}

		void Pump(int ms)
		{
			form.Show();
			DateTime end = DateTime.Now.AddMilliseconds(ms);
			while (DateTime.Now < end) { Application.DoEvents(); Thread.Sleep(10); }
		}

		// Runs a protected On<Event> of a control, as a user action would.
		static void Raise(Control c, string method, EventArgs e)
		{
			c.GetType().GetMethod(method, BindingFlags.NonPublic | BindingFlags.Instance, null, new Type[] { e.GetType() }, null)
				.Invoke(c, new object[] { e });
		}

		static double Volts(string text)
		{
			return text.EndsWith("mV") ? double.Parse(text.Replace("mV", "")) / 1000 : double.Parse(text.Replace("V", ""));
		}

		[Theory]
		[InlineData("ARM")]
		[InlineData("RED2")]
		public void OutputsSetByNumberAndSliderAreReadOnTheLoopedInput(string board)
		{
			FeatureControl ctrl = Start(new IOBoard_Feature_AnalogIO.PlugIn(), board);
			IOBoardDevice dev = Device(ctrl);
			NumericUpDown box = Find<NumericUpDown>(ctrl.Control, "numericUpDown_DACvalue");
			TrackBar bar = Find<TrackBar>(ctrl.Control, "trackBar_DACvalue");

			box.Value = 1.5m;
			Pump(1200);
			Assert.InRange(Volts(Find<Label>(ctrl.Control, "label_voltage").Text), 1.48, 1.52);

			bar.Value = bar.Minimum;
			Raise(bar, "OnScroll", EventArgs.Empty);
			double volts = 0;
			dev.getAnalogOutputValue(0, ref volts);
			Assert.Equal(dev.deviceParameter_double("AnalogOutputMinRealistic"), volts, 2);
			Assert.Equal((decimal)volts, box.Value, 2);
		}

		[Fact]
		public void AnalogSettingsRoundTripRestoresInputAndOutputs()
		{
			FeatureControl ctrl = Start(new IOBoard_Feature_AnalogIO.PlugIn(), "RED2");
			IOBoardDevice dev = Device(ctrl);
			ComboBox channel = Find<ComboBox>(ctrl.Control, "comboBox_inputChannel");
			channel.SelectedIndex = 2;
			Find<ComboBox>(ctrl.Control, "comboBox_avgCount").SelectedIndex = 3;
			NumericUpDown box2 = (NumericUpDown)Find<Control>(ctrl.Control, "groupBox_analogOut").Controls[1].Controls.OfType<NumericUpDown>().First();
			box2.Value = -2.0m;
			box2.Enabled = false;
			JavaScriptObject saved = new JavaScriptObject();
			ctrl.saveSettingsJSON(new IOBoard.SettingsFile(saved));

			form.Dispose();
			form = new Form();
			dev.setAnalogValue(1, 0);
			ctrl = Start(new IOBoard_Feature_AnalogIO.PlugIn(), "RED2");
			ctrl.readSettingsJSON(new IOBoard.SettingsFile(saved));

			Assert.Equal("AWG1", Find<ComboBox>(ctrl.Control, "comboBox_inputChannel").Text);
			Assert.Equal("8", Find<ComboBox>(ctrl.Control, "comboBox_avgCount").Text);
			double volts = 0;
			dev.getAnalogOutputValue(1, ref volts);
			Assert.Equal(-2.0, volts, 2);
			// A disabled output keeps both its box and its slider disabled.
			Control panel2 = Find<Control>(ctrl.Control, "groupBox_analogOut").Controls[1];
			Assert.False(panel2.Controls.OfType<NumericUpDown>().First().Enabled);
			Assert.False(panel2.Controls.OfType<TrackBar>().First().Enabled);
		}

		static Control Pin(FeatureControl ctrl, int line)
		{
			return Find<Control>(ctrl.Control, "flowLayoutPanel1").Controls[line];
		}

		[Theory]
		[InlineData("ARM")]
		[InlineData("RED2")]
		public void LineSetAsOutputAndHighReadsBackHigh(string board)
		{
			FeatureControl ctrl = Start(new IOBoard_Feature_DigitalIO.PlugIn(), board);
			LineReadsBack(ctrl, Device(ctrl));
		}

		// A WEXP board (reached through the RED2 board's radio) is no IOBoardDevice and has 8 lines.
		[Fact]
		public void LineOfAWexpBoardSetAsOutputAndHighReadsBackHigh()
		{
			frmMain main = MainWindow.Start("RED2:RED2-AD3,WEXP:WEXP-AD3");
			try
			{
				DeviceInformation wexp = MainWindow.Groups(main).Select(g => (DeviceInformation)g.Tag).First(d => d.USBDriver.ProductName == "WEXPDeviceBlack");
				LineReadsBack(MainWindow.Open(main, wexp.SerialNumber, "digitalio"), (IDigitalIOResource)main.OpenDevice(wexp));
			}
			finally
			{
				main.Close();
			}
		}

		// Opened beside another docked window (the WEXP board's Range Finder), the Digital I/O
		// window is laid out without an error reaching the program's handler.
		[Fact]
		public void DigitalIOOpensBesideAnotherDockedWindow()
		{
			Exception error = null;
			ThreadExceptionEventHandler handler = delegate(object s, ThreadExceptionEventArgs e) { error = e.Exception; };
			Application.ThreadException += handler;
			frmMain main = MainWindow.Start("RED2:RED2-AD4,WEXP:WEXP-AD4");
			try
			{
				string wexp = MainWindow.Groups(main).Select(g => (DeviceInformation)g.Tag).First(d => d.USBDriver.ProductName == "WEXPDeviceBlack").SerialNumber;
				Assert.NotNull(MainWindow.Open(main, wexp, "RangeFinder"));
				Assert.NotNull(MainWindow.Open(main, wexp, "digitalio"));
				MainWindow.Pump();
				Assert.Null(error);
			}
			finally
			{
				Application.ThreadException -= handler;
				main.Close();
			}
		}

		// The Digital I/O window of an ARM board (no PWM channel) closes by its floating frame's close
		// button, and the program goes on; docked, it closes with the program.
		[Fact]
		public void DigitalIOOfAnArmBoardClosesByItsFrameAndWithTheProgram()
		{
			Exception error = null;
			ThreadExceptionEventHandler handler = delegate(object s, ThreadExceptionEventArgs e) { error = e.Exception; };
			Application.ThreadException += handler;
			frmMain main = MainWindow.Start("ARM:ARM-AD5");
			try
			{
				FeatureControl dio = MainWindow.Open(main, "ARM-AD5", "digitalio");
				ActiproSoftware.UIStudio.Dock.ToolWindow w = MainWindow.Dock(main).ToolWindows.Cast<ActiproSoftware.UIStudio.Dock.ToolWindow>().First(t => t.Tag == dio);
				w.State = ActiproSoftware.UIStudio.Dock.ToolWindowState.Floating;
				MainWindow.Pump();
				// Mono's Form.Close sends the WM_CLOSE that the frame's close button sends.
				w.FindForm().Close();
				MainWindow.Pump();
				Assert.Null(error);
				Assert.Equal(ActiproSoftware.UIStudio.Dock.ToolWindowState.Closed, w.State);
				Assert.True(main.Visible);
				// Docked, it goes with the main window (File > Exit), which under Mono validates it.
				dio = MainWindow.Open(main, "ARM-AD5", "digitalio");
				MainWindow.Dock(main).ToolWindows.Cast<ActiproSoftware.UIStudio.Dock.ToolWindow>().First(t => t.Tag == dio).State = ActiproSoftware.UIStudio.Dock.ToolWindowState.Docked;
				MainWindow.Pump();
				main.Close();
				Assert.False(main.Visible);
			}
			finally
			{
				Application.ThreadException -= handler;
				main.Close();
			}
		}

		void LineReadsBack(FeatureControl ctrl, IDigitalIOResource dev)
		{
			Assert.Equal(((IDevice)dev).deviceParameter_int("DigitalIOLines"), Find<Control>(ctrl.Control, "flowLayoutPanel1").Controls.Count);
			dev.setDigitalDirection(2, true);
			((IOBoard_Feature_DigitalIO.DigitalIO)ctrl).RefreshDigitalDirections();
			Label dir = Find<Label>(Pin(ctrl, 2), "label_IO1");
			Control led = Find<Control>(Pin(ctrl, 2), "led1");
			Assert.Equal("Input", dir.Text);

			Raise(dir, "OnClick", EventArgs.Empty);
			Raise(led, "OnMouseDown", new MouseEventArgs(MouseButtons.Left, 1, 5, 5, 0));
			Raise(led, "OnMouseUp", new MouseEventArgs(MouseButtons.Left, 1, 5, 5, 0));
			Assert.False(dev.getDigitalDirection(2));
			Assert.True(dev.getDigitalState(2));
			Pump(300);
			Assert.True(((NationalInstruments.UI.WindowsForms.Led)led).Value);

			// The board's level shows at the next poll.
			dev.setDigitalState(2, false);
			Pump(300);
			Assert.False(((NationalInstruments.UI.WindowsForms.Led)led).Value);
		}

		// ARM boards have no PWM generator: their file still holds the (hidden) PWM array.
		[Theory]
		[InlineData("ARM")]
		[InlineData("RED2")]
		public void DigitalSettingsRoundTripRestoresPinsAndPwm(string board)
		{
			FeatureControl ctrl = Start(new IOBoard_Feature_DigitalIO.PlugIn(), board);
			IOBoardDevice dev = Device(ctrl);
			dev.setDigitalDirection(3, false);
			dev.setDigitalState(3, true);
			dev.setDigitalDirection(4, true);
			((IOBoard_Feature_DigitalIO.DigitalIO)ctrl).RefreshDigitalDirections();
			Pump(300);
			IOBoardPWMGeneratorChannel pwm = dev.PWMGenerator == null ? null : dev.PWMGenerator.Channels[1];
			if (pwm != null)
			{
				NumericUpDown period = Find<NumericUpDown>(ctrl.Control, "numericUpDown_period", 1);
				period.Value = 2.5m;
				Raise(period, "OnValidating", new CancelEventArgs());
				NumericUpDown duty = Find<NumericUpDown>(ctrl.Control, "numericUpDown_dutyCycle", 1);
				duty.Value = 25m;
				Raise(duty, "OnValidating", new CancelEventArgs());
				Assert.Equal(0.0025, pwm.Period, 6);
			}
			JavaScriptObject saved = new JavaScriptObject();
			ctrl.saveSettingsJSON(new IOBoard.SettingsFile(saved));
			Assert.True(saved.ContainsKey("PWM"));

			form.Dispose();
			form = new Form();
			dev.setDigitalDirection(3, true);
			dev.setDigitalDirection(4, false);
			ctrl = Start(new IOBoard_Feature_DigitalIO.PlugIn(), board);
			ctrl.readSettingsJSON(new IOBoard.SettingsFile(saved));

			Assert.False(dev.getDigitalDirection(3));
			Assert.True(dev.getDigitalState(3));
			Assert.True(dev.getDigitalDirection(4));
			if (pwm != null)
			{
				Assert.Equal(0.0025, pwm.Period, 6);
				Assert.Equal(0.25, pwm.DutyCycle, 2);
			}
		}

		// The host's calls reach the open windows: its RefreshDigitalDirections and RefreshOutputs,
		// and a direction change the Digital I/O window announces, seen by an open Oscilloscope
		// whose external trigger is that line.
		[Fact]
		public void HostRefreshesTheWindowsAndHandsDirectionChangesToTheOscilloscope()
		{
			frmMain main = MainWindow.Start("RED2:RED2-AD2");
			try
			{
				FeatureControl dio = MainWindow.Open(main, "RED2-AD2", "digitalio");
				FeatureControl scope = MainWindow.Open(main, "RED2-AD2", "oscilloscope");
				IOBoardDevice dev = Device(dio, main);
				dev.AnalogStream.TriggerMode = StreamTriggerMode.Normal;
				dev.AnalogStream.TriggerSource = StreamTriggerSource.External;
				dev.AnalogStream.TriggerChannel = 1;
				dev.setDigitalDirection(1, true);
				main.RefreshDigitalDirections();
				Label dir = Find<Label>(Pin(dio, 1), "label_IO1");
				Assert.Equal("Input", dir.Text);

				MainWindow.Boxes.Clear();
				Raise(dir, "OnClick", EventArgs.Empty);
				MainWindow.Pump();
				Assert.Contains(MainWindow.Boxes, b => b.Contains("trigger channel to output"));

				MainWindow.Dock(main).ToolWindows.Cast<ActiproSoftware.UIStudio.Dock.ToolWindow>().First(w => w.Tag == scope).Close();
				FeatureControl aio = MainWindow.Open(main, "RED2-AD2", "analogio");
				Find<NumericUpDown>(aio.Control, "numericUpDown_DACvalue").Value = 1.0m;
				dev.setAnalogValue(0, 0.25);
				main.RefreshOutputs();
				double volts = 0;
				dev.getAnalogOutputValue(0, ref volts);
				Assert.Equal(1.0, volts, 2);
			}
			finally
			{
				main.Close();
			}
		}
	}
}
