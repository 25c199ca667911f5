/*
 * Starts the main window as the program does, against simulated boards, and checks its behaviour.
 * Plug-in loading, the device list and its refresh, the device menu and refusal between features
 * are covered, along with reset and settings kept across closes and restarts. MainWindow names the
 * boards through IOBOARD_SIM and sends the update check to an unreachable proxy. It runs a timer
 * that records and answers message boxes, then shows the form and pumps messages. Its helpers
 * reach frmMain's private fields and handlers by reflection. Each test closes its form in a
 * finally block, which also disposes that window's timer.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Reflection;
using System.Windows.Forms;
using ActiproSoftware.UIStudio.Dock;
using Newtonsoft.Json;
using PlugIn;
using Xceed.SmartUI;
using Xunit;

namespace IOBoard.Tests
{
	/// <summary>
	/// The main window as the program starts it (Load: plug-ins from bin/, the simulated boards of
	/// IOBOARD_SIM), with the message boxes it raises recorded and answered No (a calibration
	/// prompt) or closed.
	/// </summary>
	internal static class MainWindow
	{
		/// <summary>
		/// Static, so entries pile up across windows and tests; a test that inspects it clears it
		/// first.
		/// </summary>
		public static List<string> Boxes = new List<string>();

		public static frmMain Start(string sim)
		{
			// Set before the form is built, since the boards are counted when it loads.
			Environment.SetEnvironmentVariable("IOBOARD_SIM", sim);
			// The update check at start finds no server.
			WebRequest.DefaultWebProxy = new WebProxy("http://127.0.0.1:9");
			// Answers the message boxes while this window is open.
			Timer answerer = new Timer();
			answerer.Interval = 100;
			answerer.Tick += delegate
			{
				// A snapshot is taken because boxes close as their DialogResult is set, which
				// changes the open forms.
				foreach (Form box in Application.OpenForms.Cast<Form>().ToArray())
				{
					// Mono's message box form keeps its text in msgbox_text.
					FieldInfo text = box.GetType().GetField("msgbox_text", BindingFlags.NonPublic | BindingFlags.Instance);
					// Forms without that field, such as the main window, are not message boxes and
					// are skipped.
					if (text == null) continue;
					Boxes.Add(box.Text + ": " + text.GetValue(box));
					// No declines a calibration prompt, and setting a result closes any other box.
					box.DialogResult = DialogResult.No;
				}
			};
			answerer.Start();
			frmMain form = new frmMain(null);
			// Tied to the form so that a later window does not leave an earlier answerer running.
			form.FormClosed += delegate { answerer.Dispose(); };
			form.Show();
			// Lets Load and the first layout run before the test touches the window.
			Pump();
			return form;
		}

		public static void Pump()
		{
			// About 200 ms of message processing in 10 ms steps.
			for (int i = 0; i < 20; i++)
			{
				Application.DoEvents();
				System.Threading.Thread.Sleep(10);
			}
		}

		public static T Field<T>(object o, string name)
		{
			return (T)typeof(frmMain).GetField(name, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(o);
		}

		public static object Call(frmMain form, string name, params object[] args)
		{
			// The first method matching name, argument count and argument types wins; a null
			// argument never matches, since IsInstanceOfType is false for null.
			MethodInfo m = typeof(frmMain).GetMethods(BindingFlags.NonPublic | BindingFlags.Public | BindingFlags.Instance)
				.First(x => x.Name == name && x.GetParameters().Length == args.Length
					&& x.GetParameters().Select((p, i) => p.ParameterType.IsInstanceOfType(args[i])).All(b => b));
			return m.Invoke(form, args);
		}

		public static SmartItem[] Groups(frmMain form)
		{
			return Field<Xceed.SmartUI.Controls.OutlookShortcutBar.SmartOutlookShortcutBar>(form, "devicesBar").Items.Cast<SmartItem>().ToArray();
		}

		public static DockManager Dock(frmMain form)
		{
			return Field<DockManager>(form, "dockManager1");
		}

		/// <summary>
		/// Opens the feature with this key on the board of this serial, as its shortcut does.
		/// </summary>
		public static FeatureControl Open(frmMain form, string serial, string key)
		{
			// Each group's Tag holds its board's DeviceInformation; each shortcut's Tag holds one
			// whose FeatureIndex indexes form.features.
			SmartItem group = Groups(form).First(g => ((DeviceInformation)g.Tag).SerialNumber == serial);
			SmartItem shortcut = group.Items.Cast<SmartItem>().First(s =>
				((IFeaturePlugin)form.features[((DeviceInformation)s.Tag).FeatureIndex]).Key == key);
			// openFeatureWindows returns null when the feature is refused, which the refusal test
			// relies on.
			return (FeatureControl)Call(form, "openFeatureWindows", shortcut.Tag);
		}
	}

	public class ProgramTests
	{
		/// <summary>
		/// Four simulated boards; the WEXP one is reached through the RED2 board rather than listed
		/// as its own USB product.
		/// </summary>
		const string AllBoards = "ARM:ARM-0001,RED2:RED2-0001,BLACKFIN:BF-0001,WEXP:WEXP-0001";

		[Fact]
		public void StartFindsThePlugInsOfBinAndListsEveryBoard()
		{
			// a driver file that does not load is left out
			string broken = Path.Combine(Application.StartupPath, "IOBoard_Device_Broken.dll");
			// A file matching the device plug-in pattern that cannot load as an assembly; it is
			// deleted in finally.
			File.WriteAllText(broken, "not an assembly");
			frmMain form = null;
			try
			{
				form = MainWindow.Start(AllBoards);
				string[] drivers = Directory.GetFiles(form.startupPath, "IOBoard_Device_*.dll");
				// One fewer driver loaded than driver files found: the broken one.
				Assert.Equal(drivers.Length - 1, form.ipi.Length);
				Assert.Equal(Directory.GetFiles(form.startupPath, "IOBoard_Feature_*.dll").Length, form.features.Count);

				string[] groups = MainWindow.Groups(form).Select(g => g.Text).ToArray();
				foreach (string serial in new[] { "ARM-0001", "RED2-0001", "BF-0001" })
					Assert.Contains(groups, t => t.EndsWith("\n(" + serial + ")"));
				// The WEXP board, paired through the RED2 board's radio, is listed under its port id.
				Assert.Contains(groups, t => t.StartsWith("WEXPDeviceBlack\n("));
				foreach (SmartItem group in MainWindow.Groups(form))
				{
					DeviceInformation board = (DeviceInformation)group.Tag;
					Assert.Equal(board.USBDriver.ProductName + "\n(" + board.SerialNumber + ")", group.Text);
					// One shortcut per feature for the board, none when its firmware is too old.
					IDevice device = form.OpenDevice(board);
					// The expected shortcut count: none below the driver's minimum firmware,
					// otherwise every icon-bar feature that lists the product name or accepts the
					// device.
					int supported = device.FirmwareVersion < board.USBDriver.MinimumFirmwareVersion ? 0 :
						form.features.Cast<IFeaturePlugin>().Count(f => f.ShowInIconBar && ((f.SupportedDevices != null
							&& f.SupportedDevices.Contains(board.USBDriver.ProductName)) || f.SupportsDevice(device)));
					Assert.Equal(supported, group.Items.Count);
				}
			}
			finally
			{
				File.Delete(broken);
				if (form != null) form.Close();
			}
		}

		[Fact]
		public void RefreshDeviceListFollowsTheBoardsAndClosesTheWindowsOfARemovedOne()
		{
			frmMain form = MainWindow.Start("ARM:ARM-0001");
			try
			{
				Environment.SetEnvironmentVariable("IOBOARD_SIM", "ARM:ARM-0001,RED2:RED2-0001");
				// RefreshDevices reads IOBOARD_SIM again, so the new board appears in the order
				// given.
				form.RefreshDevices();
				Assert.Equal(new[] { "ARM-0001", "RED2-0001" }, MainWindow.Groups(form).Select(g => ((DeviceInformation)g.Tag).SerialNumber));

				// The ARM board goes away: its group and its windows with it.
				MainWindow.Open(form, "ARM-0001", "funcgen");
				Assert.Equal(1, MainWindow.Dock(form).ToolWindows.Count);
				Environment.SetEnvironmentVariable("IOBOARD_SIM", "RED2:RED2-0001");
				form.RefreshDevices();
				Assert.Equal(new[] { "RED2-0001" }, MainWindow.Groups(form).Select(g => ((DeviceInformation)g.Tag).SerialNumber));
				// Removing the board also closed the function generator window opened on it.
				Assert.Equal(0, MainWindow.Dock(form).ToolWindows.Count);

				Environment.SetEnvironmentVariable("IOBOARD_SIM", "");
				form.RefreshDevices();
				Label label = MainWindow.Field<Label>(form, "label_noDevices");
				Assert.StartsWith("No devices found", label.Text);
			}
			finally
			{
				form.Close();
			}
		}

		[Fact]
		public void DeviceMenuOffersWhatTheDriverSupports()
		{
			frmMain form = MainWindow.Start(AllBoards);
			try
			{
				foreach (SmartItem group in MainWindow.Groups(form))
				{
					// Clicking a group builds the device menu for that board.
					MainWindow.Call(form, "devicesBar_ItemClick", group);
					IDevicePlugin driver = ((DeviceInformation)group.Tag).USBDriver;
					bool firmwareOk = !(form.OpenDevice((DeviceInformation)group.Tag).FirmwareVersion < driver.MinimumFirmwareVersion);
					string[] items = MainWindow.Field<SmartItem>(form, "mainMenuItem_device").Items.Cast<SmartItem>().Select(i => i.Text).ToArray();
					// Reset, calibration and identify also need firmware at or above the driver's
					// minimum; Upgrade Firmware needs only driver support.
					Assert.Equal(driver.SupportsFeature("ResetDevice") && firmwareOk, items.Contains("Reset Device"));
					Assert.Equal(driver.SupportsFeature("AnalogCalibration") && firmwareOk, items.Contains("Analog Calibration"));
					Assert.Equal(driver.SupportsFeature("Identify") && firmwareOk, items.Contains("Identify Device"));
					Assert.Equal(driver.SupportsFeature("UpgradeFirmware"), items.Contains("Upgrade Firmware"));
					Assert.Contains("Device Info", items);
				}
			}
			finally
			{
				form.Close();
			}
		}

		[Fact]
		public void NoSimultaneousRefusesTheOtherFeatureInBothDirections()
		{
			frmMain form = MainWindow.Start("RED2:RED2-0001");
			try
			{
				// Analog I/O and the oscilloscope name each other: whichever opens second is refused.
				MainWindow.Boxes.Clear();
				Assert.NotNull(MainWindow.Open(form, "RED2-0001", "analogio"));
				Assert.Null(MainWindow.Open(form, "RED2-0001", "oscilloscope"));
				// The refusal box names the board by its serial.
				Assert.Contains(MainWindow.Boxes, b => b.Contains("cannot be opened") && b.Contains("(RED2-0001)"));
				// Closing the analog I/O window frees the board for the oscilloscope.
				MainWindow.Dock(form).ToolWindows[0].Close();
				Assert.NotNull(MainWindow.Open(form, "RED2-0001", "oscilloscope"));
				Assert.Null(MainWindow.Open(form, "RED2-0001", "analogio"));
				// Only the oscilloscope window stays open after the second refusal.
				Assert.Equal(1, MainWindow.Dock(form).ToolWindows.Count);
			}
			finally
			{
				form.Close();
			}
		}

		static object ScopeField(Control scope, string name)
		{
			return scope.GetType().GetField(name, BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance).GetValue(scope);
		}

		static void StartStop(Control scope)
		{
			// Calls the private click handler with its button as sender; each call toggles the
			// scope between running and stopped.
			scope.GetType().GetMethod("button_startStop_Click", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(scope, new[] { ScopeField(scope, "button_startStop"), EventArgs.Empty });
		}

		[Fact]
		public void ResetDeviceClosesTheBoardsWindowsAndTheBoardOpensAgain()
		{
			frmMain form = MainWindow.Start("RED2:RED2-0001");
			try
			{
				// The board is reset while its scope runs.
				StartStop(MainWindow.Open(form, "RED2-0001", "oscilloscope").Control);
				Application.DoEvents();
				SmartItem group = MainWindow.Groups(form)[0];
				MainWindow.Call(form, "devicesBar_ItemClick", group);
				SmartItem reset = MainWindow.Field<SmartItem>(form, "mainMenuItem_device").Items.Cast<SmartItem>().First(i => i.Text == "Reset Device");
				// The reset handler is called directly with a click on the menu's Reset Device
				// item.
				MainWindow.Call(form, "menuItem_resetDevice_Click", reset, new SmartItemClickEventArgs(reset));
				Assert.Equal(0, MainWindow.Dock(form).ToolWindows.Count);

				// The scope opened again from the board's shortcut streams and draws.
				Control scope = MainWindow.Open(form, "RED2-0001", "oscilloscope").Control;
				NationalInstruments.UI.WaveformPlot trace = (NationalInstruments.UI.WaveformPlot)ScopeField(scope, "ch1Plot");
				StartStop(scope);
				// The stream runs on the board as reopened after the reset.
				Assert.True(((IOBoardDevice)form.OpenDevice((DeviceInformation)group.Tag)).AnalogStream.Running);
				// Waits up to five seconds for the first trace, pumping messages so that the
				// scope's updates run.
				for (DateTime end = DateTime.Now.AddSeconds(5); DateTime.Now < end && trace.GetYData().Length == 0; )
					Application.DoEvents();
				Assert.NotEmpty(trace.GetYData());
				// Stops the stream before the window closes.
				StartStop(scope);
			}
			finally
			{
				form.Close();
			}
		}

		[Fact]
		public void FeatureSettingsAreKeptWhenAWindowClosesAndAcrossARestart()
		{
			frmMain form = MainWindow.Start("ARM:ARM-0001");
			// The file the window writes feature defaults to when it closes.
			string defaults = Path.Combine(form.userDataPath, "featureDefaults.dat");
			try
			{
				FeatureControl generator = MainWindow.Open(form, "ARM-0001", "funcgen");
				JavaScriptObject settings = Settings(generator);
				// The waveform is changed as a user would, by editing the saved settings and
				// reading them back into the control.
				First(settings)["Waveform"] = "Square";
				generator.readSettingsJSON(new SettingsFile(settings));
				// Closing the window keeps its settings, so the window opened next reports Square.
				MainWindow.Dock(form).ToolWindows[0].Close();
				Assert.Equal("Square", First(Settings(MainWindow.Open(form, "ARM-0001", "funcgen")))["Waveform"]);
			}
			finally
			{
				form.Close();
			}
			// The file exists only after the form has closed, so it is checked outside the first
			// try.
			Assert.Contains("\"Waveform\": \"Square\"", File.ReadAllText(defaults));

			// A second start reads the defaults file back into a newly opened generator.
			form = MainWindow.Start("ARM:ARM-0001");
			try
			{
				Assert.Equal("Square", First(Settings(MainWindow.Open(form, "ARM-0001", "funcgen")))["Waveform"]);
			}
			finally
			{
				form.Close();
				// Deleted so that later runs start from the default settings.
				File.Delete(defaults);
			}
		}

		internal static JavaScriptObject Settings(FeatureControl feature)
		{
			JavaScriptObject settings = new JavaScriptObject();
			// saveSettingsJSON fills the object wrapped by the SettingsFile.
			feature.saveSettingsJSON(new SettingsFile(settings));
			return settings;
		}

		// The settings of the first function generator.
		internal static JavaScriptObject First(JavaScriptObject settings)
		{
			// Settings keep one entry per generator in the FunctionGenerators array.
			return (JavaScriptObject)((JavaScriptArray)settings["FunctionGenerators"])[0];
		}
	}
}
