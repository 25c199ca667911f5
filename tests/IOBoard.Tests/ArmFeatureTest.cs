using System;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using PlugIn;

namespace IOBoard.Tests
{
	/// <summary>
	/// What the feature tests share: frmMain as host over a simulated ARM board whose function
	/// generator 1 (1 kHz sine, 1 V pk-pk) is looped to the FUNC1 input, a form to show a panel in,
	/// and reflection access to the panel's controls and handlers.
	/// </summary>
	public abstract class ArmFeatureTest : IDisposable
	{
		protected readonly Form form = new Form();
		protected readonly IOBoardHost host = new frmMain(null);
		protected readonly DeviceInformation devInfo;
		protected readonly IOBoardDevice device;

		protected ArmFeatureTest(string serial) {
			Environment.SetEnvironmentVariable("IOBOARD_SIM", "ARM:" + serial);
			IDevicePlugin driver = new IOBoard_Device_ARM.PlugIn();
			// Counting takes up the boards of IOBOARD_SIM, as frmMain counts before it asks for one.
			Xunit.Assert.Equal(1, driver.AttachedDevicesCount);
			devInfo = new DeviceInformation { USBDriver = driver, DeviceIndex = 0, SerialNumber = driver.SerialNumber(0) };
			device = (IOBoardDevice)host.OpenDevice(devInfo);
			IOBoardFunctionGenerator generator = device.FunctionGenerators[0];
			// The board keeps its generator between tests: the offset goes first, since the
			// pk-pk setter re-sends the kept offset, which may not fit the new amplitude.
			generator.Offset = 0;
			generator.Waveform = FunctionGeneratorWaveform.Sine;
			generator.Frequency = 1000;
			generator.PkPk = 1.0;
		}

		public void Dispose() {
			form.Dispose();
			device.Close();
		}

		/// <summary>Shows the panel alone in the form.</summary>
		protected T Show<T>(T panel) where T : Control {
			form.Controls.Clear();
			form.Controls.Add(panel);
			form.Show();
			return panel;
		}

		/// <summary>
		/// Starts the feature through its PlugIn with frmMain as host, shows it alone and takes
		/// channel 1's input from FUNC1, where the generator is looped.
		/// </summary>
		protected T Start<T>(IFeaturePlugin plugin) where T : Control {
			T panel = Show((T)plugin.startFeature(devInfo, host));
			Select(panel, "comboBox_inputCh1", "FUNC1", "comboBox_inputCh1_SelectionChangeCommitted");
			return panel;
		}

		/// <summary>
		/// Attaches a simulated RED2 board of this serial, opens it through frmMain and starts the
		/// feature on it, shown alone in the form.
		/// </summary>
		protected T StartOnRed2<T>(IFeaturePlugin plugin, string serial, out IOBoardDevice red2) where T : Control {
			Environment.SetEnvironmentVariable("IOBOARD_SIM", "RED2:" + serial);
			IDevicePlugin driver = new IOBoard_Device_RED2.PlugIn();
			Xunit.Assert.Equal(1, driver.AttachedDevicesCount);
			DeviceInformation info = new DeviceInformation { USBDriver = driver, SerialNumber = driver.SerialNumber(0), DeviceType = DeviceType.Mainboard };
			red2 = (IOBoardDevice)host.OpenDevice(info);
			return Show((T)plugin.startFeature(info, host));
		}

		protected static T Get<T>(object panel, string field) {
			return (T)panel.GetType().GetField(field, BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance).GetValue(panel);
		}

		protected static void Call(object panel, string handler, object sender) {
			panel.GetType().GetMethod(handler, BindingFlags.NonPublic | BindingFlags.Instance).Invoke(panel, new object[] { sender, EventArgs.Empty });
		}

		/// <summary>Picks an item as the user does: the selection, then its committed handler.</summary>
		protected static void Select(object panel, string combo, object item, string handler) {
			ComboBox box = Get<ComboBox>(panel, combo);
			box.SelectedItem = item;
			Call(panel, handler, box);
		}

		protected static void Pump(int ms, Func<bool> done) {
			DateTime end = DateTime.Now.AddMilliseconds(ms);
			while (DateTime.Now < end && !done()) {
				Application.DoEvents();
				Thread.Sleep(10);
			}
		}
	}
}
