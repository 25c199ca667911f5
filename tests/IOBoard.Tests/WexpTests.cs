/*
 * Starts the real main form over simulated RED2 and WEXP boards and finds the wireless boards'
 * groups by their driver's product name. The range finder, accelerometer and digital lines are
 * then driven over the radio and checked against the simulated WexpBoard. F reads private fields
 * by reflection, and Wait keeps pumping messages so background collectors can update the UI. Every
 * test closes the form in finally.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using NationalInstruments.UI.WindowsForms;
using NationalInstruments.VisaNS.Simulation;
using PlugIn;
using Xceed.SmartUI;
using Xunit;

namespace IOBoard.Tests
{
	// The wireless expansion board (005) paired through the simulated RED2 board's radio, with the
	// real frmMain as host, and the Range Finder (011) and Digital I/O (008) on it.
	public class WexpTests
	{
		/// <summary>
		/// Entries are TYPE:serial separated by commas; the first test appends a second WEXP board.
		/// </summary>
		const string Boards = "RED2:RED2-0001,WEXP:WEXP-0001";

		static SmartItem[] Wexp(frmMain form)
		{
			// The cast assumes every group's Tag holds a DeviceInformation.
			return MainWindow.Groups(form).Where(g => ((DeviceInformation)g.Tag).USBDriver.ProductName == "WEXPDeviceBlack").ToArray();
		}

		static T F<T>(object o, string name)
		{
			// GetField returns null for an unknown name, so a wrong name fails here with
			// NullReferenceException.
			return (T)o.GetType().GetField(name, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(o);
		}

		static void Wait(int ms)
		{
			// Spins and pumps without sleeping until the time is up.
			for (DateTime end = DateTime.Now.AddMilliseconds(ms); DateTime.Now < end; ) MainWindow.Pump();
		}

		[Fact]
		public void BoardsTheRadioFindsAreListedUnderTheirPortIdsAndEveryWaitingPortIsTaken()
		{
			frmMain form = MainWindow.Start(Boards + ",WEXP:WEXP-0002");
			try
			{
				SmartItem[] boards = Wexp(form);
				Assert.Equal(2, boards.Length);
				foreach (SmartItem b in boards)
				{
					short id;
					// A wireless board's serial must parse as a short port id.
					Assert.True(short.TryParse(((DeviceInformation)b.Tag).SerialNumber, out id));
					// Items are sorted, so their order in the group does not matter.
					Assert.Equal(new[] { "Digital I/O", "RangeFinder" }, b.Items.Cast<SmartItem>().Select(s => s.Text).OrderBy(s => s));
				}

				// LoadNewDevices takes all ports waiting at the manager at once.
				IWirelessResource radio = (IWirelessResource)form.OpenDevice((DeviceInformation)MainWindow.Groups(form)[0].Tag);
				for (int i = 0; i < 3; i++) form.addPort(radio.CreateWirelessDevice());
				IOBoard_Device_REDWexp.PlugIn wexp = new IOBoard_Device_REDWexp.PlugIn();
				wexp.DevicePortManager = form;
				// Reading the count pulls all three queued ports, which leaves the form's queue
				// empty.
				Assert.Equal(3, wexp.AttachedDevicesCount);
				Assert.Equal(0, form.numPorts());
			}
			finally
			{
				form.Close();
			}
		}

		[Fact]
		public void RangeAccelerationAndDigitalLinesGoOverTheRadio()
		{
			frmMain form = MainWindow.Start(Boards);
			try
			{
				DeviceInformation info = (DeviceInformation)Wexp(form)[0].Tag;
				IDevice device = form.OpenDevice(info);
				WexpBoard board = SimBoardRegistry.RadioDevices().OfType<WexpBoard>().Single();

				IRangeFinderResource range = (IRangeFinderResource)device;
				range.enableRangeFinder();
				List<double> metres = new List<double>();
				for (int i = 0; i < 30; i++)
				{
					byte[] r = range.ReadRangeData();
					// Two bytes form a big-endian count scaled by 0.75/5800; for example,
					// 0x1A,0x2C is 6700, or about 0.866 m.
					metres.Add(((r[0] << 8) + r[1]) * 0.75 / 5800);
				}
				range.disableRangeFinder();
				Assert.All(metres, m => Assert.InRange(m, 0.59, 1.41));
				// Readings must spread by more than 5 mm, so a reply stuck at one value fails.
				Assert.True(metres.Max() - metres.Min() > 0.005);

				IAccelerometerResource accel = (IAccelerometerResource)device;
				accel.enableAccelerometer();
				IAnalogData[] xyz = accel.ReadAnalogChannels();
				accel.disableAccelerometer();
				// X may vary within 495–529, while Y and Z must read exactly 512 and 768.
				Assert.InRange((int)xyz[0].Data, 495, 529);
				Assert.Equal(512u, xyz[1].Data);
				Assert.Equal(768u, xyz[2].Data);

				// Digital I/O: the feature shows 8 lines; directions (true = input) and levels reach the board.
				FeatureControl dio = MainWindow.Open(form, info.SerialNumber, "digitalio");
				Assert.Equal(8, F<Array>(dio, "pins").Length);
				IDigitalIOResource lines = (IDigitalIOResource)device;
				lines.setDigitalDirections(new[] { false, false, false, false, false, false, false, true });
				lines.setDigitalStates(new[] { false, false, true, false, false, false, false, true });
				lines.setDigitalState(0, true);
				Assert.Equal(0x80, board.Directions);
				Assert.Equal(0x85, board.Levels);
				// An input reads low whatever was written to it.
				Assert.Equal(new[] { true, false, true, false, false, false, false, false }, lines.getDigitalStates());
				Assert.Equal(new[] { false, false, false, false, false, false, false, true }, lines.getDigitalDirections());
			}
			finally
			{
				form.Close();
			}
		}

		[Fact]
		public void RangeFinderPlotsLiveSavesItsHistoryAndResetsWithoutVelocity()
		{
			frmMain form = MainWindow.Start(Boards);
			// A fresh temp file, deleted in finally whether or not the test passes.
			string file = Path.GetTempFileName();
			try
			{
				string serial = ((DeviceInformation)Wexp(form)[0].Tag).SerialNumber;
				// A window closed before Start ends its collector that never ran.
				MainWindow.Open(form, serial, "RangeFinder");
				MainWindow.Dock(form).ToolWindows[0].Close();

				FeatureControl finder = MainWindow.Open(form, serial, "RangeFinder");
				Assert.Equal(serial, finder.SerialNumber);
				Button start = F<Button>(finder, "button_startStop");
				// The first click starts collection; after 1.5 s the graph must hold 10–40 points,
				// each between 0.59 and 1.41 m.
				start.PerformClick();
				Wait(1500);
				ScatterGraph distance = F<ScatterGraph>(finder, "distanceGraph"), velocity = F<ScatterGraph>(finder, "velocityGraph");
				double[] plotted = distance.Plots[0].GetYData();
				Assert.InRange(plotted.Length, 10, 40);
				Assert.All(plotted, m => Assert.InRange(m, 0.59, 1.41));
				Assert.EndsWith(" m", F<TextBox>(finder, "textBoxRange").Text);

				SaveFileDialog dialog = new SaveFileDialog();
				dialog.FileName = file;
				// The private handler is invoked with the dialog as sender; the test then reads
				// the file at the dialog's FileName.
				finder.GetType().GetMethod("SaveHistory", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(finder, new object[] { dialog, EventArgs.Empty });
				string[] rows = File.ReadAllLines(file);
				Assert.Equal("range,time", rows[0]);
				// A header row followed by at least as many data rows as there are plotted points.
				Assert.True(rows.Length > plotted.Length);

				// Reset before 8 s: the graphs clear and no velocity of the cut run is drawn.
				start.PerformClick();
				// The pause lets the stop reach the UI before the button text and both graph
				// histories are checked.
				Wait(500);
				Assert.Equal("Start", start.Text);
				Assert.Equal(0, distance.Plots[0].HistoryCount);
				Assert.Equal(0, velocity.Plots[0].HistoryCount);
			}
			finally
			{
				form.Close();
				File.Delete(file);
			}
		}
	}
}
