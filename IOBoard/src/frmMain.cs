/*
 * Main window of a host for USB I/O boards. At load it shows a fading splash screen and loads
 * device, feature and daughterboard plug-in assemblies from the startup folder. It then fills the
 * devices bar: each attached board that opens becomes a group, keyed by serial number, with
 * shortcuts for the features that support it. A shortcut or Device-menu click opens that feature's
 * control in a docked tool window keyed "<feature key>-<serial>". Board handles are cached in
 * openedDevices, so OpenDevice hands out one shared handle per board until DisconnectDevice closes
 * it. Per-feature defaults persist as JSON in featureDefaults.dat, settings files save and restore
 * the open windows per board, a second process forwards its argument over a copy-data channel, and
 * a background thread queries an update server.
 */
using System;
using System.Drawing;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.Windows.Forms;
using System.IO;
using System.Reflection;
using System.Threading;
using System.Runtime.InteropServices;

using vbAccelerator.Components.Win32;

using Newtonsoft.Json;

using Xceed.SmartUI;
using Xceed.SmartUI.Controls.OutlookShortcutBar;
using Xceed.SmartUI.Controls.MenuBar;
using Xceed.SmartUI.Controls.StatusBar;
using System.Net;

using PlugIn;

namespace IOBoard
{
	public partial class frmMain : System.Windows.Forms.Form, PlugIn.IOBoardHost, PlugIn.IDevicePortManager
	{
		/// <summary>
		/// Message id that WndProc watches; every arrival, whether a board was plugged in or pulled
		/// out, runs RefreshDevices.
		/// </summary>
		private const int WM_DEVICECHANGE = 0x0219;

		private int prevCertRevocationRegSetting = 0;

		/// <summary>
		/// Starts fully opaque; timer_hideSplash_Tick takes 20 off per tick and redraws the splash
		/// at the new value until it drops to 20 or below.
		/// </summary>
		private byte	SplashOpacity = 255;
		/// <summary>
		/// The splash bitmap with the version and status text drawn onto it, kept so each fade tick
		/// can redraw the same image at a lower opacity.
		/// </summary>
		private Bitmap	splashImage   = null;
		private MyPerPixelAlphaForm SplashForm;

		[DllImport("user32.dll", CharSet=System.Runtime.InteropServices.CharSet.Auto, SetLastError=true, ExactSpelling=false)] 
		private static extern uint RegisterWindowMessage(string lpString); 

		// Portable forms of the user32 calls (Mono has no user32): the window of the handle is
		// activated, restored or asked whether it is minimized.
		static bool SetForegroundWindow(IntPtr hWnd)
		{
			// Resolves the handle to a control of this process and activates its form; callers
			// only pass this.Handle, so FromHandle finds the main window.
			Control.FromHandle(hWnd).FindForm().Activate();
			return true;
		}
		static bool ShowWindowAsync(IntPtr hWnd, int nCmdShow)
		{
			// Only the Restore style has an effect, setting the form back to Normal; any other
			// style returns true and changes nothing.
			if (nCmdShow == (int)WindowShowStyle.Restore)
				Control.FromHandle(hWnd).FindForm().WindowState = FormWindowState.Normal;
			return true;
		}
		
		static bool IsIconic(IntPtr hWnd)
		{
			// True when the window behind the handle is minimized, which copyData_DataReceived
			// uses to decide whether to restore before activating.
			return Control.FromHandle(hWnd).FindForm().WindowState == FormWindowState.Minimized;
		}

		protected IntPtr[] EventsPtr = new IntPtr[64];

		//------------------------------------------------------
		// Plugins
		//------------------------------------------------------

		public IDevicePlugin[]		ipi;
		/// <summary>
		/// Every loaded feature plug-in, whether from its own assembly or from a daughterboard. A
		/// DeviceInformation's FeatureIndex is a position in this list, so entries are only
		/// appended and their order must not change once boards are listed.
		/// </summary>
		public System.Collections.ArrayList
									features = new System.Collections.ArrayList();

		/// <summary>
		/// Daughterboard plug-ins loaded by FindDaughterboardPlugins, with entries for assemblies
		/// that failed to load already removed.
		/// </summary>
		public DaughterboardPlugin[] daughterboards;

		/// <summary>
		/// Folder one level above UserAppDataPath, ending in a separator; featureDefaults.dat is
		/// read from and written to it.
		/// </summary>
		public string				userDataPath;
		public string				startupPath;

		/// <summary>
		/// True until Load has finished loading plug-ins; while it is true, RefreshDevices skips
		/// the calibration prompt for new boards.
		/// </summary>
		private bool				splashIsShowing = true;
		/// <summary>
		/// Path of the open settings file, or null when none is open; the File menu enables Close
		/// Settings File only when it is non-null.
		/// </summary>
		private string				settingsFilePath = "";
		/// <summary>
		/// Per-hardware settings that SettingsFileSettings and SettingsFileTitle read; null makes
		/// SettingsFileSettings return null for every device.
		/// </summary>
		private HardwareFileSettings[] fileSettings;
		/// <summary>
		/// Only the first RefreshDevices of a run marks the remembered device entries in the
		/// registry as unseen.
		/// </summary>
		private bool isFirstDeviceRefresh = true;
		/// <summary>
		/// Set for the length of a RefreshDevices call so a call arriving during it (a
		/// device-change message or a click) returns at once.
		/// </summary>
		private bool isRefreshing=false;

		/// <summary>
		/// Receiving end of the two copy-data channels, hooked to this window's handle in
		/// frmMain_Load.
		/// </summary>
		private vbAccelerator.Components.Win32.CopyData copyData=null;
		/// <summary>
		/// The devices-bar group whose Device menu is showing; menuItem_device_Click rebuilds the
		/// menu from it after a driver item runs.
		/// </summary>
		private Xceed.SmartUI.SmartItem lastDeviceBarItem=null;

		/// <summary>
		/// Maps a feature's Key to the JSON settings its last window left behind. It is read from
		/// featureDefaults.dat, updated when a window closes, written back when the form closes,
		/// and applied to each newly opened window of that feature.
		/// </summary>
		private JavaScriptObject featureSettings = new JavaScriptObject();

		/// <summary>
		/// settingsPath is the file named on the command line, or null when there is none;
		/// frmMain_Load loads it only when non-null.
		/// </summary>
		public frmMain(string settingsPath)
		{
			InitializeComponent();

			settingsFilePath = settingsPath;
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			// Before the components go, the outputs of every mainboard in the devices bar are set
			// to zero. OpenDevice may open a board that had no handle yet, and any failure is
			// swallowed so disposal still completes for the remaining boards.
			if (disposing)
			{
				for (int i=0; i<devicesBar.Items.Count; i++)
				{
					SmartItem item = devicesBar.Items[i];
					DeviceInformation devInfo = (DeviceInformation)item.Tag;
					if (devInfo.DeviceType == DeviceType.Mainboard)
					{
						try 
						{
							// Only handles that are IOBoardDevice have outputs to zero; other
							// device types are passed over.
							PlugIn.IDevice device = OpenDevice(devInfo);
							if (device is IOBoardDevice)
								((IOBoardDevice)device).setOutputsToZero();
						} 
						catch (System.Exception ex) {}
					}
				}

				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		/// <summary>
		/// The main entry point for the application.
		/// </summary>
		[STAThread]
		static void Main(string[] args)
		{
			// The component libraries get their license keys before any of their controls is
			// created by InitializeComponent.
			Xceed.DockingWindows.Licenser.LicenseKey = "<XCEED_DOCKINGWINDOWS_LICENSE_KEY>";
			Xceed.Editors.Licenser.LicenseKey = "<XCEED_EDITORS_LICENSE_KEY>";
			Xceed.SmartUI.Licenser.LicenseKey = "<XCEED_SMARTUI_LICENSE_KEY>";

			// Sending end of the same two channels that frmMain_Load opens on the running window;
			// the channel names must match on both sides.
			vbAccelerator.Components.Win32.CopyData copyData = null;
			copyData = new vbAccelerator.Components.Win32.CopyData();
			copyData.Channels.Add("MobileStudioDesktop_OpenSettingsFile");
			copyData.Channels.Add("MobileStudioDesktop_GetFocus");

			// check if we're the only process
			Process currentProcess = Process.GetCurrentProcess();
			// The process name names the lock file that IsOnlyInstance uses to find a running
			// instance.
			string processName = currentProcess.ProcessName;
			// Single-instance check (IsOnlyInstance). A second instance forwards its last argument,
			// or a focus request when it has none, to the running window and exits.
			if (!IsOnlyInstance(processName))
			{
				// if so, send our message to the already-running process
				if (args.Length == 0)
				{
					// An empty path with a timestamp on the GetFocus channel; the running instance
					// only restores and activates its window for this message.
					DataClassOpenSettingsFile dataToSend = 
						new DataClassOpenSettingsFile("", DateTime.Now);
					copyData.Channels["MobileStudioDesktop_GetFocus"].Send(dataToSend);
				}
				else 
				{
					// "-r" as the last argument deletes the per-user registry tree of the program;
					// passing false means a missing tree raises no error. In a second process
					// nothing is sent to the running instance in this case.
					if (args[args.Length-1] == "-r")
					{
						Microsoft.Win32.Registry.CurrentUser.DeleteSubKeyTree("Software\\Selladex\\Mobile Studio Desktop", false);
					}
					else
					{
						// The running instance has its own working folder, so the path goes as a full path.
						DataClassOpenSettingsFile dataToSend = 
							new DataClassOpenSettingsFile(Path.GetFullPath(args[args.Length-1]), DateTime.Now);
						copyData.Channels["MobileStudioDesktop_OpenSettingsFile"].Send(dataToSend);
					}
				}
				
				// and exit
				System.Windows.Forms.Application.ExitThread();
			}
			else
			{
				// In the first instance the last argument is a settings file, except "-r", which
				// clears the registry tree and starts with no file. Any exception that escapes the
				// message loop ends in the error dialog instead of an unhandled crash.
				try
				{
					if (args.Length > 0)
					{
						if (args[args.Length-1] == "-r")
						{
							Microsoft.Win32.Registry.CurrentUser.DeleteSubKeyTree("Software\\Selladex\\Mobile Studio Desktop", false);
							System.Windows.Forms.Application.Run(new frmMain(null));
						}
						else
						{
							System.Windows.Forms.Application.Run(new frmMain(args[args.Length-1]));
						}
					}
					else
					{
						System.Windows.Forms.Application.Run(new frmMain(null));
					}
				}
				catch (System.Exception e) 
				{
					// frmError shows the exception modally, and Main returns once it is closed.
					frmError errorForm = new frmError(e);
					errorForm.ShowDialog();
				}
			}
		}

		// Held (locked) by the running instance for as long as it runs.
		private static FileStream instanceLock;

		/// <summary>
		/// Mono reports other Mono processes under the runtime's name, not their assembly's, so
		/// GetProcessesByName never sees a running instance there. The running instance is known
		/// instead by the lock it holds on a file named after the process in the user's data folder.
		/// </summary>
		private static bool IsOnlyInstance(string processName)
		{
			// The lock file is named "<process name>.lock" in the local application-data folder,
			// which is created if missing. FileShare.ReadWrite lets a second process open the same
			// file, so only the byte-range lock tells the two processes apart.
			string folder = Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData);
			Directory.CreateDirectory(folder);
			instanceLock = new FileStream(Path.Combine(folder, processName + ".lock"),
				FileMode.OpenOrCreate, FileAccess.ReadWrite, FileShare.ReadWrite);
			try
			{
				// Locks the first byte; the lock throws IOException while another process holds
				// that range. The stream stays in the static field, so the lock lasts as long as
				// the process.
				instanceLock.Lock(0, 1);
				return true;
			}
			catch (IOException)
			{
				return false;
			}
		}

		/// <summary>
		/// The base window procedure runs first, so normal message handling is unchanged; the
		/// device-change check comes after it.
		/// </summary>
		protected override void WndProc(ref Message m)
		{
			base.WndProc (ref m);

			// Runs on the UI thread; the isRefreshing guard in RefreshDevices drops a message that
			// arrives while a refresh is running.
			if (m.Msg == WM_DEVICECHANGE)
			{
				// WM_DEVICECHANGE
				RefreshDevices();
			}
		}

		private void frmMain_Load(object sender, System.EventArgs e)
		{
			// UserAppDataPath ends in a folder named after the version; GetDirectoryName drops
			// that folder, so featureDefaults.dat is shared by every version.
			userDataPath = System.Windows.Forms.Application.UserAppDataPath;
			userDataPath = Path.GetDirectoryName(userDataPath) + Path.DirectorySeparatorChar;

			startupPath = System.Windows.Forms.Application.StartupPath;

			try
			{
				// Records where the program and its user data live in the per-user registry; a
				// failure to write is ignored and loading goes on.
				Microsoft.Win32.RegistryKey regkey = 
					Microsoft.Win32.Registry.CurrentUser.CreateSubKey("Software\\Selladex\\Mobile Studio Desktop\\Settings");
				regkey.SetValue("AppPath", startupPath);
				regkey.SetValue("UserDataPath", userDataPath);
			}
			catch (System.Exception ex) {}

			// The help file is taken from the program folder, not the working folder, so help
			// works whatever folder the program starts in.
			helpProvider1.HelpNamespace = Path.Combine(startupPath, "mobile_studio_desktop.chm");

			copyData = new vbAccelerator.Components.Win32.CopyData();
			// AssignHandle hooks this window's messages, so data a second instance sends on either
			// channel raises DataReceived here.
			copyData.AssignHandle(this.Handle);
			copyData.Channels.Add("MobileStudioDesktop_OpenSettingsFile");
			copyData.Channels.Add("MobileStudioDesktop_GetFocus");
			copyData.DataReceived += new vbAccelerator.Components.Win32.DataReceivedEventHandler(copyData_DataReceived);

			//----------------------------------------------------
			// Show the splash screen
			//----------------------------------------------------
			SplashForm = new MyPerPixelAlphaForm(this);
			// The splash form is shown before any plug-in is loaded, so its status text can follow
			// each loading step.
			SplashForm.Show();

			Assembly me = Assembly.GetExecutingAssembly();
			Stream imgStream = me.GetManifestResourceStream("IOBoard.splash_screen.png");
			splashImage = new Bitmap(imgStream);

			Graphics g = Graphics.FromImage(splashImage);
			System.Drawing.Font f = new System.Drawing.Font("Verdana", 8, System.Drawing.FontStyle.Regular);
			System.Drawing.Brush b= new SolidBrush(Color.DimGray);
			// The version and a "Starting..." line are drawn onto the bitmap at fixed positions
			// before SetBitmap shows it at full opacity 255.
			g.DrawString("Version " + this.ProductVersion.ToString(),f, b, (float)288, (float)192);
			f = new System.Drawing.Font("Tahoma", 8.25f, System.Drawing.FontStyle.Regular);
			b = new SolidBrush(Color.Black);
			g.DrawString("Starting...",f, b, (float)224, (float)352);

			SplashForm.SetBitmap(splashImage, 255);
			SplashForm.textFrm.label_splashStatus.Visible = true;

			//----------------------------------------------------
			// Locate external components (plugins)
			//----------------------------------------------------

			FindDevicePlugins();
			// The pauses only let each plug-in's name stay readable on the splash: 500 ms per
			// device plug-in and 200 ms per feature or daughterboard flagged ShowLoadingSplash.
			// For example, two such device plug-ins and three such features add 1.6 seconds.
			for (int i = 0; i < (ipi.Length); i++)
			{
				if (ipi[i].ShowLoadingSplash)
				{
					SplashForm.statusText = "Loading " + ipi[i].Name + "...";
					System.Threading.Thread.Sleep(500);
				}
			}

			// Features must be loaded before the first RefreshDevices, because the shortcuts of
			// each board are built from the features list.
			FindIFeaturePlugns();
			for (int i = 0; i < features.Count; i++)
			{
				if (((PlugIn.IFeaturePlugin)features[i]).ShowLoadingSplash)
				{
					SplashForm.statusText = "Loading " + ((PlugIn.IFeaturePlugin)features[i]).Name + "...";
					System.Threading.Thread.Sleep(200);
				}
			}

			try 
			{
				FindDaughterboardPlugins();
				for (int i = 0; i < (daughterboards.Length); i++)
				{
					if (daughterboards[i].ShowLoadingSplash)
					{
						SplashForm.statusText = "Loading " + daughterboards[i].Name + "...";
						System.Threading.Thread.Sleep(200);
					}
				}
			}
			catch (Exception ex)
			{
				// A daughterboard loading failure is wrapped and rethrown out of Load, so it
				// reaches the error dialog in Main.
				throw new Exception("Error loading daughterboards", ex);
			}

			//---------------------------------
			// do initial device refresh
			//---------------------------------

			this.ShowInTaskbar = true;
			// The window is maximized and the splash fade started before the first refresh;
			// splashIsShowing is cleared first, so calibration prompts can appear during that
			// refresh.
			this.WindowState = System.Windows.Forms.FormWindowState.Maximized;
			SplashForm.statusText = "";
			SplashForm.textFrm.label_splashStatus.Visible = false;
			timer_hideSplash.Enabled = true;
			splashIsShowing = false;
			RefreshDevices();

			// do update check
			System.Threading.ThreadStart updatesThreadStart =
				new System.Threading.ThreadStart(updatesThreadTask);
			System.Threading.Thread updatesThread = 
				new System.Threading.Thread(updatesThreadStart);

			// The update check runs at lowest priority as a background thread, so it never holds
			// the process open at exit; it hands its results to the UI thread through BeginInvoke.
			updatesThread.Priority =System.Threading.ThreadPriority.Lowest;
			updatesThread.IsBackground=true;
			updatesThread.Name="Update Checker";
			updatesThread.Start();

			// load default settings for each feature
			loadFeatureStates();

			// load a settings file
			if (settingsFilePath != null)
				loadSettingsFile(settingsFilePath);

			// The window icon is replaced by one from the assembly's embedded resources.
			Icon icon = new Icon(me.GetManifestResourceStream("IOBoard.analog_io.ico"));
			this.Icon = icon;
		}

		/// <summary>
		/// Only drivers that report "AnalogCalibration" are checked. The shared handle from
		/// OpenDevice is asked IsCalibrated, and on "Yes" the device shows its own calibration
		/// dialog owned by this window.
		/// </summary>
		private void check_calibration(DeviceInformation devInfo)
		{
			if (devInfo.USBDriver.SupportsFeature("AnalogCalibration"))
			{
				IDevice device = OpenDevice(devInfo);
				bool calibrated = device.IsCalibrated();
				if (!calibrated)
				{
					DialogResult doit = MessageBox.Show("Device " + devInfo.SerialNumber + " is not calibrated. Calibrate now?", "Calibration Required",
						MessageBoxButtons.YesNo, MessageBoxIcon.Exclamation );
					if (doit == DialogResult.Yes)
					{
						device.ShowCalibration(this); 
					}
				}
			}
		}

		/// <summary>
		/// Called from frmMain_Load before any settings file is opened, because SetupFeatureWindow
		/// applies featureSettings to each window it opens.
		/// </summary>
		private void loadFeatureStates()
		{
			try {
				// A missing or unreadable file, bad JSON or a null result all leave
				// featureSettings as an empty object, so later lookups only miss keys.
				JsonReader reader = new JsonReader( new StreamReader(Path.Combine(userDataPath, "featureDefaults.dat")));
				JsonSerializer serializer = new JsonSerializer();

				featureSettings = (JavaScriptObject)serializer.Deserialize(reader);

				reader.Close();
				if (featureSettings == null)
					featureSettings = new JavaScriptObject();
			}
			catch (Exception ex) {
				featureSettings = new JavaScriptObject();
			}
		}

		/// <summary>
		/// Runs when a second instance sends data. OpenSettingsFile loads the forwarded full path
		/// and then brings this window forward; GetFocus only restores a minimized window and
		/// activates it.
		/// </summary>
		private void copyData_DataReceived(object sender, vbAccelerator.Components.Win32.DataReceivedEventArgs e)
		{
			if (e.ChannelName.Equals("MobileStudioDesktop_OpenSettingsFile"))
			{
				DataClassOpenSettingsFile data = 
					(DataClassOpenSettingsFile)e.Data;
				loadSettingsFile(data.CommandLine);

				// The window is activated before and after the restore, so it ends up active
				// whether or not it was minimized.
				SetForegroundWindow(this.Handle);
				if (IsIconic(this.Handle))
				{
					ShowWindowAsync(this.Handle, (int)WindowShowStyle.Restore);
				}
				SetForegroundWindow(this.Handle);
			}
			else if (e.ChannelName.Equals("MobileStudioDesktop_GetFocus"))
			{
				if (IsIconic(this.Handle))
				{
					ShowWindowAsync(this.Handle, (int)WindowShowStyle.Restore);	
				}
				SetForegroundWindow(this.Handle);
			}
		}

		//=================================================================
		// Save Feature window states before exiting
		//=================================================================

		private void frmMain_Closing(object sender, System.ComponentModel.CancelEventArgs e)
		{
			// The defaults of every open window are written to featureDefaults.dat before any
			// window is closed.
			this.Cursor = System.Windows.Forms.Cursors.WaitCursor;
			saveFeatureStates();

			// Closing a window removes it from ToolWindows, so the loop always closes index 0
			// until none are left; each close also runs dockManager1_WindowClosed.
			while (dockManager1.ToolWindows.Count > 0)
			{
				try 
				{
					PlugIn.FeatureControl feat = 
						(PlugIn.FeatureControl)dockManager1.ToolWindows[0];
				}
				catch (System.Exception se) {}

				((ActiproSoftware.UIStudio.Dock.TabbedMdiWindow)dockManager1.ToolWindows[0]).Close();
			}

			this.Cursor = System.Windows.Forms.Cursors.Default;
		}

		/// <summary>
		/// Each tool window's Tag is its FeatureControl, which fills a fresh JSON object. The
		/// object is stored under the plug-in's Key, so two windows of one feature on different
		/// boards share a key and the later one in the list wins. The whole map then overwrites
		/// featureDefaults.dat, indented.
		/// </summary>
		private void saveFeatureStates() {
			foreach (ActiproSoftware.UIStudio.Dock.ToolWindow tWind in dockManager1.ToolWindows)
			{
				FeatureControl feat = ((FeatureControl)tWind.Tag);

				JavaScriptObject settings = new JavaScriptObject();
				feat.saveSettingsJSON(new SettingsFile(settings));

				featureSettings[feat.plugin.Key] = settings;
			}
			JsonWriter writer = new JsonWriter( new StreamWriter(Path.Combine(userDataPath, "featureDefaults.dat"), false));
			JsonSerializer serializer = new JsonSerializer();

			writer.Formatting = 	Formatting.Indented; 
				
			serializer.Serialize(writer, featureSettings);

			writer.Close();
		}

		public string StatusBarText
		{
			// The text of the spring panel, which stretches across the free width of the status
			// bar.
			get { return springPanel1.Text; }
			set { springPanel1.Text = value; }
		}

		public bool HasFocus 
		{
			// ContainsFocus is true when the form or any control inside it has focus.
			get { return (this.ContainsFocus); }
		}

		//=================================================================
		// Find device plugins
		// Find any plugin DLL's in the current working directory. These
		// should be devices that can be manipulated via this box.
		//=================================================================

		public void FindDevicePlugins()
		{
			// Device assemblies are found by the file pattern IOBoard_Device_*.dll in the startup
			// folder and loaded by file name without extension. For example, IOBoard_Device_X.dll
			// loads assembly "IOBoard_Device_X", and its class "IOBoard_Device_X.PlugIn" is
			// created.
			SplashForm.statusText = "Finding device drivers...";
			string path = System.Windows.Forms.Application.StartupPath;
			string[] files = System.IO.Directory.GetFiles(path, "IOBoard_Device_*.dll");
			// The array is sized to the file count; entries left null by files whose assembly or
			// type fails to load are dropped after the loop.
			this.ipi = new PlugIn.IDevicePlugin[files.Length];

			for (int i = 0; i < files.Length; i++)
			{
				string asmPath = Path.GetFileNameWithoutExtension(files[i]);
				Type pluginType = null;

				try 
				{
					Assembly outterAssembly = null;
					outterAssembly = Assembly.Load(asmPath);
					if (outterAssembly != null)
					{
						pluginType = outterAssembly.GetType(asmPath + ".PlugIn");
					}
				}
				catch (System.Exception ex) {}
				try
				{
					if (pluginType != null)
					{
						ipi[i] = (PlugIn.IDevicePlugin)Activator.CreateInstance(pluginType);

						// Wireless plug-ins get this form as their port manager, so they can take
						// the ports that radio scans in RefreshDevices add.
						if (ipi[i] is IWirelessPlugin)
							((IWirelessPlugin)ipi[i]).DevicePortManager = this;

						// A plug-in with a help url gets an entry under Device Help; its Tag
						// carries the help info that menuItem_deviceHelp_device_Click opens.
						if (ipi[i].Help.url != null)
						{
							Xceed.SmartUI.Controls.MenuBar.MenuItem mi = new Xceed.SmartUI.Controls.MenuBar.MenuItem();
							mi.Text = ipi[i].ProductName;
							mi.Tag = ipi[i].Help;
							mi.Click += new Xceed.SmartUI.SmartItemClickEventHandler(this.menuItem_deviceHelp_device_Click);
							popupMenuItem_deviceHelp.Items.Add(mi);
						}
					}
				} 
				catch (System.Exception ex) {}
			}
			this.ipi = Array.FindAll(this.ipi, plugin => plugin != null);
		}
		
		/// <summary>
		/// Three file patterns are scanned: feature assemblies add one plug-in each, and
		/// daughterboard assemblies add every feature plug-in they list. Features are appended in
		/// scan order, and that order becomes each FeatureIndex. Only features from feature
		/// assemblies get a Feature Help entry.
		/// </summary>
		public void FindIFeaturePlugns()
		{
			SplashForm.statusText = "Finding feature drivers...";
			string path = System.Windows.Forms.Application.StartupPath;
			string[] files = System.IO.Directory.GetFiles(path, "IOBoard_Feature_*.dll");

			for (int i = 0; i < files.Length; i++)
			{
				string asmPath = Path.GetFileNameWithoutExtension(files[i]);
				Type pluginType = null;

				try 
				{
					Assembly outterAssembly = null;
					outterAssembly = Assembly.Load(asmPath);
					if (outterAssembly != null)
					{
						pluginType = outterAssembly.GetType(asmPath + ".PlugIn");
					}
				}
				catch (System.Exception ex) {}
				try
				{
					if (pluginType != null)
					{
						// features.Add returns the new position, which the help menu entry below
						// uses to read the same plug-in back.
						int index = features.Add((PlugIn.IFeaturePlugin)Activator.CreateInstance(pluginType));
						if (((PlugIn.IFeaturePlugin)features[index]).Help.url != null)
						{
							Xceed.SmartUI.Controls.MenuBar.MenuItem mi = new Xceed.SmartUI.Controls.MenuBar.MenuItem();
							mi.Text = ((PlugIn.IFeaturePlugin)features[index]).Title;
							mi.Tag = ((PlugIn.IFeaturePlugin)features[index]).Help;
							mi.Click += new Xceed.SmartUI.SmartItemClickEventHandler(this.menuItem_featureHelp_feature_Click);
							popupMenuItem_helpFeature.Items.Add(mi);
						}
					}
				} 
				catch (System.Exception ex) {}
			}

			files = System.IO.Directory.GetFiles(path, "IOBoard_Daughterboard_*.dll");

			for (int i = 0; i < files.Length; i++)
			{
				string asmPath = Path.GetFileNameWithoutExtension(files[i]);
				Type pluginType = null;

				try 
				{
					Assembly outterAssembly = null;
					outterAssembly = Assembly.Load(asmPath);
					if (outterAssembly != null)
					{
						pluginType = outterAssembly.GetType(asmPath + ".PlugIn");
					}
				}
				catch (System.Exception ex) {}
				try
				{
					if (pluginType != null)
					{
						// This creates its own daughterboard instance just to collect its
						// features; FindDaughterboardPlugins creates the instances kept in
						// daughterboards.
						DaughterboardPlugin dp = (DaughterboardPlugin)Activator.CreateInstance(pluginType);

						if (dp.features != null && dp.features.Length > 0)
						{
							foreach (IFeaturePlugin fp in dp.features)
							{
								features.Add(fp);
							}
						}
					}
				} 
				catch (System.Exception ex) {}
			}

			files = System.IO.Directory.GetFiles(path, "IOBoard_SubDevice_*.dll");

			for (int i = 0; i < files.Length; i++)
			{
				string asmPath = Path.GetFileNameWithoutExtension(files[i]);
				Type pluginType = null;

				try 
				{
					Assembly outterAssembly = null;
					outterAssembly = Assembly.Load(asmPath);
					if (outterAssembly != null)
					{
						pluginType = outterAssembly.GetType(asmPath + ".PlugIn");
					}
				}
				catch (System.Exception ex) {}
			}
		}

		/// <summary>
		/// Loads each IOBoard_Daughterboard_*.dll the same way as device plug-ins. The array is
		/// sized to the file count, and failed slots stay null until they are filtered out at the
		/// end.
		/// </summary>
		public void FindDaughterboardPlugins()
		{
			SplashForm.statusText = "Finding daughterboard drivers...";
			string path = System.Windows.Forms.Application.StartupPath;
			string[] files = System.IO.Directory.GetFiles(path, "IOBoard_Daughterboard_*.dll");
			daughterboards = new DaughterboardPlugin[files.Length];

			for (int i = 0; i < files.Length; i++)
			{
				string asmPath = Path.GetFileNameWithoutExtension(files[i]);
				Type pluginType = null;

				try 
				{
					Assembly outterAssembly = null;
					outterAssembly = Assembly.Load(asmPath);
					if (outterAssembly != null)
					{
						pluginType = outterAssembly.GetType(asmPath + ".PlugIn");
					}
				}
				catch (System.Exception ex) {}
				try
				{
					if (pluginType != null)
					{
						daughterboards[i] = (DaughterboardPlugin)Activator.CreateInstance(pluginType);
					}
				} 
				catch (System.Exception ex) {}
			}
			daughterboards = Array.FindAll(daughterboards, plugin => plugin != null);
		}

		//=================================================================
		// Report on available devices
		//=================================================================

		public void RefreshDevices()
		{
			// prevent multiple refreshes at once (which can happen when
			// the system sends out multiple plug events and also when
			// a refresh is initiated by the user)
			if (isRefreshing) return;
			// From here on the flag blocks reentry until the end of the method, where it is
			// cleared.
			isRefreshing = true;

			progressPanel_loading.Text = "Refreshing Devices...";
			progressPanel_loading.Refresh();
			// The notice label is hidden first; it is shown again at the end only when no boards
			// are left or an unsupported board is expanded.
			label_noDevices.Visible=false;

			//---------------------------------
			// compute total number of devices
			//---------------------------------
			int numDevs = 0, numAttDevs=0;
			bool portsAdded = false;

			// The UI thread blocks for one second before the drivers are counted.
			System.Threading.Thread.Sleep(1000);

			// The first pass only warns about each driver that reports a negative count; numDevs
			// is then reset and rebuilt by the second pass from positive counts only.
			for (int i = 0; i < ipi.Length; i++)
			{
				int numForDriv = ipi[i].AttachedDevicesCount;
				if (numForDriv < 0)
				{
					System.Windows.Forms.MessageBox.Show("There seems to be a problem with the USB library for " + ipi[i].Name + ".");
				} 
				else 
				{
					numDevs += numForDriv;
				}
			}
			numDevs = 0;

			// For example, drivers reporting 2, -1 and 3 boards give numDevs 5, so allDevices gets
			// five slots.
			for (int i = 0; i < ipi.Length; i++)
			{
				int numForDriv = ipi[i].AttachedDevicesCount;
				if (numForDriv <= 0) continue;
				numDevs += numForDriv;
			}

			DeviceInformation[] allDevices = new DeviceInformation[numDevs];

			// mark all preferences as unseen
			if (isFirstDeviceRefresh) {
				// Each remembered device subkey gets Seen set to false (new bool() is false), and
				// only on the first refresh of a run.
				Microsoft.Win32.RegistryKey devskey =Microsoft.Win32.Registry.CurrentUser.CreateSubKey("Software\\Selladex\\Mobile Studio Desktop\\Devices");
				String[] items = devskey.GetSubKeyNames();
				foreach (string itemName in items)
				{
					Microsoft.Win32.RegistryKey key = devskey.OpenSubKey(itemName,true);
					key.SetValue("Seen", new bool());
				}
			}

			//-----------------------
			// discover devices
			//-----------------------

			for (int whichPlugin = 0; whichPlugin < ipi.Length; whichPlugin++)
			{
				// Each driver's boards are asked for by index 0 up to its count minus one.
				// numAttDevs fills allDevices in driver order, and only the serial number is kept
				// from the info at this stage.
				int numForDriv = ipi[whichPlugin].AttachedDevicesCount;
				if (numForDriv < 0) continue;
				for (int i = 0; i < Math.Min(numDevs, numForDriv); i++)
				{
					int vendorID=0, productID=0;
					string mfgName="", productName="", serialNumber="";
					ipi[whichPlugin].AttachedDeviceInfo(i, ref vendorID, ref productID, ref mfgName, ref productName, ref serialNumber);

					DeviceInformation dv = new DeviceInformation();
					dv.USBDriver = ipi[whichPlugin];
					dv.DeviceIndex = i;
					dv.SerialNumber = serialNumber;

					// allDevices.Count is up to numAttDevs
					allDevices[numAttDevs++] = dv;
				}
			}

			//----------------------------------------
			// now reconcile with already open devices
			//----------------------------------------

			progressPanel_loading.Maximum = devicesBar.Items.Count + allDevices.Length + 1;
			progressPanel_loading.Refresh();

			// go along list of currently-connected devices and remove ones that aren't present anymore
			for (int i = 0; i < devicesBar.Items.Count; i++)
			{
				// The try absorbs an increment past Maximum, which the restarts below can cause by
				// walking the groups again.
				try { progressPanel_loading.Value += 1; }
				catch (System.Exception ex) {}
				progressPanel_loading.Refresh();
				SmartItem smItem = devicesBar.Items[i];
				DeviceInformation devInfo = (DeviceInformation)smItem.Tag;
				bool found = false;
				for (int j = 0; j < allDevices.Length; j++)
				{
					// Groups and found boards are matched by serial number alone, across all
					// drivers.
					if (allDevices[j].SerialNumber.Equals(devInfo.SerialNumber)) 
					{
						found = true;
					}
				}

				// doesn't appear in refreshed list
				if (!found)
				{
					//=======================================
					// close any open windows for the device
					//=======================================
					
					closeDeviceWindows(devInfo);

					//=========================================
					// now remove the item from the devices bar
					//=========================================
					
					if (((Xceed.SmartUI.Controls.OutlookShortcutBar.Group)smItem).Expanded == true)
					{
						// need to make a new group the expanded one
						devicesBar.Items.Remove(smItem);
						
						// Removing the expanded group would leave none expanded, so the first
						// remaining group is expanded and the Device menu is rebuilt for it.
						if (devicesBar.Items.Count > 0)
						{
							((Xceed.SmartUI.Controls.OutlookShortcutBar.Group)devicesBar.Items[0]).Expanded = true;
							refreshDeviceMenu((Xceed.SmartUI.Controls.OutlookShortcutBar.Group)devicesBar.Items[0]);
						}
					} 
					else
					{
						devicesBar.Items.Remove(smItem);
					}
					
					// The cached handle is closed and dropped only after the board's windows have
					// closed.
					DisconnectDevice(devInfo);

					// restart search (ugly, but because the devices bar changed)
					i = -1;
				}
			}

			// go through all attached devices and add ones not in the devices bar
			for (int i = 0; i < allDevices.Length; i++) 
			{	
				//----------------------------
				// update progress bar
				//----------------------------
				
				try 
				{
					progressPanel_loading.Value += 1;
					progressPanel_loading.Refresh();
				}
				catch (System.Exception ex) {}

				//---------------------------------
				// check if this is already present
				//---------------------------------
				bool found = false;
				// A found board whose serial number already has a group is skipped, so boards
				// already listed keep their group and their open windows.
				for (int j = 0; j < devicesBar.Items.Count; j++)
				{
					SmartItem smItem = devicesBar.Items[j];
					DeviceInformation devInfo = (DeviceInformation)smItem.Tag;
					
					if (allDevices[i].SerialNumber.Equals(devInfo.SerialNumber)) 
					{
						found = true;
					}
				}

				//---------------------------------
				// add the device in
				//---------------------------------
				if (!found)
				{
					DeviceInformation di = allDevices[i];

					// get some device info
					int vendorID=0, productID=0;
					string mfgName="", productName="", serialNumber="";
					// The info is asked for again because the serial number goes into the group's
					// label below.
					di.USBDriver.AttachedDeviceInfo(di.DeviceIndex, ref vendorID, ref productID, ref mfgName, ref productName, ref serialNumber);
					
					PlugIn.IDevice device;

					// A board that fails to open gets no group; the next refresh tries it again.
					try 
					{
						// Open the device so we can get information
						device = OpenDevice(di);
					} 
					catch 
					{
						// uh-oh, this device seems to be having a problem
						continue;
					}

					// a board with a radio pairs the wireless boards it finds; their ports go to
					// the wireless plug-ins, which list them on the refresh at the end
					if (device is PlugIn.IWirelessResource)
					{
						PlugIn.IWirelessResource radio = (PlugIn.IWirelessResource)device;
						radio.Enabled = true;
						for (radio.ScanForDevicesAbove(0); radio.IsDeviceFound(); radio.ScanForDevicesAbove(0))
						{
							addPort(radio.CreateWirelessDevice());
							portsAdded = true;
						}
					}

					//----------------------------------------------------------------
					// add device to device list (then go through feature plugins)
					//----------------------------------------------------------------
					
					int index = devicesBar.Items.Add(di.USBDriver.ProductName + "\n(" + serialNumber + ")");
					// The label is the product name over the serial number in brackets. Black
					// marks a usable board; red, set below for old firmware, is how the end of
					// this method and devicesBar_ItemClick recognise an unsupported board.
					devicesBar.Items[index].ForeColor = System.Drawing.Color.Black;

					di.DeviceType = DeviceType.Mainboard;
					// The group's Tag is the board's DeviceInformation, which every handler of the
					// group and of the Device menu reads.
					devicesBar.Items[index].Tag = di;

					//----------------------------
					// check for firmware rev
					//----------------------------
					bool supportsSomeFeatures = true;
					// A board below its driver's minimum firmware turns red and gets no feature
					// shortcuts. Open Settings File is enabled or disabled by the last board added
					// in this refresh.
					tri_version firmRev = device.FirmwareVersion;
					if (firmRev < di.USBDriver.MinimumFirmwareVersion) 
					{
						devicesBar.Items[index].ForeColor = System.Drawing.Color.Red;
						supportsSomeFeatures = false;
						this.menuItem_fileOpenSettings.Enabled=false;
					} 
					else 
					{
						this.menuItem_fileOpenSettings.Enabled=true;
					}

					//----------------------------
					// now set text position
					//----------------------------

					((Xceed.SmartUI.Controls.OutlookShortcutBar.Group)devicesBar.Items[index]).TextPosition = TextPosition.Bottom;

					//----------------------------
					// set up the feature list
					//----------------------------

					if (supportsSomeFeatures)
					{
						// A feature counts as supporting the board when the board's product name
						// appears in SupportedDevices or, failing that, when SupportsDevice
						// accepts the shared handle. Only features with ShowInIconBar get a
						// shortcut.
						for (int j = 0; j < features.Count; j++)
						{
							bool supported = false;
							if (((PlugIn.IFeaturePlugin)features[j]).SupportedDevices != null)
							{
								foreach (string supportedDevice in 
									((PlugIn.IFeaturePlugin)features[j]).SupportedDevices)
								{
									if (supportedDevice == di.USBDriver.ProductName)
									{
										supported = true;
										break;
									}
								}
							}

							if (!supported)
							{
								supported = ((PlugIn.IFeaturePlugin)features[j]).SupportsDevice(OpenDevice(di));
							}

							// The driver doesn't say it handles this device type
							if (!supported) continue;
							if (!((PlugIn.IFeaturePlugin)features[j]).ShowInIconBar) continue;
						
							// add shortcut
							Xceed.SmartUI.Controls.OutlookShortcutBar.Shortcut item = new Xceed.SmartUI.Controls.OutlookShortcutBar.Shortcut();
							item.Text = ((PlugIn.IFeaturePlugin)features[j]).Label;
							item.Image = ((PlugIn.IFeaturePlugin)features[j]).Icon;

							int itemIndex = devicesBar.Items[index].Items.Add(item);
							((Xceed.SmartUI.Controls.OutlookShortcutBar.Group)devicesBar.Items[index]).Items[itemIndex].Click += new Xceed.SmartUI.SmartItemClickEventHandler(shortcut_Click);
							((Xceed.SmartUI.Controls.OutlookShortcutBar.Group)devicesBar.Items[index]).Items[itemIndex].MouseEnter += new System.EventHandler(shortcut_MouseEnter);
							((Xceed.SmartUI.Controls.OutlookShortcutBar.Group)devicesBar.Items[index]).Items[itemIndex].MouseLeave += new System.EventHandler(shortcut_MouseLeave);
							((Xceed.SmartUI.Controls.OutlookShortcutBar.Group)devicesBar.Items[index]).Items[itemIndex].MouseDown += new MouseEventHandler(shortcut_MouseDown);
							((Xceed.SmartUI.Controls.OutlookShortcutBar.Group)devicesBar.Items[index]).Items[itemIndex].MouseUp += new MouseEventHandler(shortcut_MouseUp);

							// FeatureIndex is set just before the Tag is assigned, so the click
							// and hover handlers of this shortcut find feature j in features.
							di.FeatureIndex = j;
							((Xceed.SmartUI.Controls.OutlookShortcutBar.Group)devicesBar.Items[index]).Items[itemIndex].Tag = di;
						}

						if (!splashIsShowing)
						{
							// The calibration prompt appears only for boards added after the
							// splash has gone, and only when the firmware is supported.
							check_calibration(di);
						}
					}

					//------------------------------------
					// do some UI things
					//------------------------------------
					if (index == 0) 
					{
						((Xceed.SmartUI.Controls.OutlookShortcutBar.Group)(this.devicesBar.Items[index])).Expanded = true;
						// The first group added to an empty bar is expanded, and the Device menu
						// is built for it.
						refreshDeviceMenu(((Xceed.SmartUI.Controls.OutlookShortcutBar.Group)(this.devicesBar.Items[index])));
					}
				}
			}

			//---------------------------------
			// make sure at least one is expanded
			//---------------------------------
			if (devicesBar.Items.Count==0)
			{
				// With no boards left, the notice sits near the top of the panel and the Device
				// menu is emptied.
				label_noDevices.Top = 20;
				label_noDevices.Text = "No devices found\n\nConnect a device, then click Refresh Device List";
				label_noDevices.Visible=true;
				mainMenuItem_device.Items.Clear();
			}
			else
			{
				// Finds the last group that is both expanded and red, and places the firmware
				// notice below it. For example, with that group at index 2, a first-group Y of 0
				// and a group height of 40, Top = 0 + 3 * 40 + 15 = 135.
				int expandedUnsupported=Int32.MaxValue;
				for (int i=0; i<devicesBar.Items.Count; i++)
				{
					if (((Xceed.SmartUI.Controls.OutlookShortcutBar.Group)(this.devicesBar.Items[i])).Expanded == true &&
						(this.devicesBar.Items[i].ForeColor==Color.Red))
						expandedUnsupported=i;
				}
				if (expandedUnsupported<Int32.MaxValue)
				{
					if (expandedUnsupported==0)
						label_noDevices.Top = devicesBar.Items[0].DisplayRectangle.Height+15;
					else
						label_noDevices.Top = devicesBar.Items[0].DisplayRectangle.Y + ((expandedUnsupported+1)*devicesBar.Items[expandedUnsupported].DisplayRectangle.Height)+15;

					label_noDevices.Text = "This device does not have the required firmware version.\n\nPlease upgrade the device's firmware before " +
						"using it.";
					label_noDevices.Visible=true;
				}
			}

			progressPanel_loading.Text = "                 Done";
			progressPanel_loading.Value = 0;

			// The flag is cleared before the extra refresh, which would otherwise return at once;
			// that second pass lists boards whose ports the radios just added.
			isFirstDeviceRefresh = false;
			isRefreshing = false;
			if (portsAdded) RefreshDevices();
		}

		/// <summary>
		/// Closes the open windows of one board: for a board gone from the list, and before a reset
		/// or a firmware upgrade, after which the host opens the board again.
		/// </summary>
		private void closeDeviceWindows(DeviceInformation devInfo)
		{
			// Closing a window removes it from ToolWindows, so the index steps back to test the
			// window that moved into its place. Each close runs dockManager1_WindowClosed, which
			// keeps the window's settings as the feature's defaults.
			for (int it = 0; it < dockManager1.ToolWindows.Count; it++)
			{
				ActiproSoftware.UIStudio.Dock.ToolWindow tWind = dockManager1.ToolWindows[it];
				// The window's feature control knows its board (a serial may itself hold
				// a '-', so the window key "<feature key>-<serial>" is not cut apart).
				String settingsSerNum = ((PlugIn.FeatureControl)tWind.Tag).SerialNumber;
				if (settingsSerNum == devInfo.SerialNumber) {
					tWind.Close();
					it--;
				}
			}
		}

		/// <summary>
		/// Opens, for each board in the bar, the features listed as "OpenFeature = &lt;key&gt;"
		/// lines in that board's settings-file text, through the same path as a shortcut click.
		/// Nothing happens when the bar is empty or no settings are loaded.
		/// </summary>
		public void openWindowsFromSettingsFile()
		{
			if (devicesBar.Items.Count == 0) return;

			//================================
			// actually do settings load
			//================================

			// go through each attached device
			foreach (Xceed.SmartUI.SmartItem item in devicesBar.Items)
			{
				PlugIn.DeviceInformation devInfo = (PlugIn.DeviceInformation)item.Tag;

				// A null section name reads the first settings section of the board; a null result
				// means the board has no settings.
				string[] expandedFeatures = SettingsFileSettings(devInfo, null, "OpenFeature");

				if (expandedFeatures != null)
				{			
					foreach (string featureName in expandedFeatures)
					{
						foreach (Xceed.SmartUI.Controls.OutlookShortcutBar.Shortcut itm in item.Items)
						{
							PlugIn.DeviceInformation shButtonInfo = (PlugIn.DeviceInformation)((Xceed.SmartUI.SmartItem)itm).Tag;
						
							// The shortcut's FeatureIndex leads to the plug-in whose Key is
							// compared with the listed name.
							if (featureName.Equals(((PlugIn.IFeaturePlugin)features[shButtonInfo.FeatureIndex]).Key))
							{
								openFeatureWindows(shButtonInfo);

							}
						}
					}
				}				
			}
		}

		/// <summary>
		/// Returns the control of the feature window for this board, either one already open or a
		/// new one, and null when nothing opens. Conflicts are checked both ways: this feature's
		/// NoSimultaneous list against open windows, and each open window's list against this
		/// feature.
		/// </summary>
		private PlugIn.FeatureControl openFeatureWindows(DeviceInformation devInfo)
		{
			int index = devInfo.FeatureIndex;

			string activeFeaturesFound = "";
			PlugIn.FeatureControl featCtrl = null;
			
			//----------------------------------------
			// key for wondering if we already have
			// a window open for this feature/device
			//----------------------------------------
			
			string key = ((PlugIn.IFeaturePlugin)features[index]).Key + "-" + devInfo.SerialNumber;

			// check to see if any windows are already partially open
			// (based off key)	
			bool shouldOpen = true;
			// A window with the same key is activated and its control returned, which also lets a
			// settings-file load reach a window that is already open.
			foreach (ActiproSoftware.UIStudio.Dock.ToolWindow tWind in dockManager1.ToolWindows)
			{
				// already open (or this is what we're loading from a settings file)
				if (tWind.Key == key)
				{
					tWind.Activate();
					shouldOpen = false;
					featCtrl = (PlugIn.FeatureControl)tWind.Tag;
					break;
				}

				// check if the feature that's open prevents this feature from opening
				string[] featuresNotAllowed = 
					((PlugIn.IFeaturePlugin)features[index]).NoSimultaneous;
				if (featuresNotAllowed != null)
				{
					for (int i=0; i<featuresNotAllowed.Length; i++)
					{
						string modFeatureName = featuresNotAllowed[i] + "-" + devInfo.SerialNumber;
						// "*" in this feature's list blocks it while any window is open on the
						// same board. For example, with the list {"*"} and a window open for
						// serial S1, the feature cannot open on S1.
						string deviceNumber = ((PlugIn.FeatureControl)tWind.Tag).SerialNumber;
						
						if (tWind.Key.Equals(modFeatureName) ||
							(featuresNotAllowed[i] == "*" && deviceNumber.Equals(devInfo.SerialNumber)))
						{
							// one of these features is open, cannot open current feature
							activeFeaturesFound = activeFeaturesFound + "\n" + tWind.Text;
							shouldOpen = false;
						}
					}
				}

				// check if a feature that the current feature does not allow to be open is open
				// (skipped when the first check already named this window)
				featuresNotAllowed = ((PlugIn.FeatureControl)tWind.Tag).plugin.NoSimultaneous;
				
				// An open window whose own list names this feature, or holds "*", blocks it on the
				// same board.
				if (featuresNotAllowed != null && !activeFeaturesFound.EndsWith("\n" + tWind.Text))
				{
					foreach (string noFeat in featuresNotAllowed)
					{
						string modFeatureName = noFeat + "-" + ((PlugIn.FeatureControl)tWind.Tag).SerialNumber;

						if (modFeatureName == key || 
							(noFeat == "*" && ((PlugIn.FeatureControl)tWind.Tag).SerialNumber == devInfo.SerialNumber))
						{
							// yup, this feature doesn't work while the feature is open
							activeFeaturesFound = activeFeaturesFound + "\n" + tWind.Text;
							shouldOpen = false;
						}
					}
				}
			}

			// Any conflict shows every blocking window's title and opens nothing.
			if (!activeFeaturesFound.Equals(""))
			{
				MessageBox.Show("This feature cannot be opened while the following features are open:\n" + activeFeaturesFound,
					"Notice", MessageBoxButtons.OK, MessageBoxIcon.Warning );
			}
			else 
			{
				if (shouldOpen) 
				{
					// The plug-in builds the feature control for this board; a null control opens
					// no window.
					featCtrl = 
						((PlugIn.IFeaturePlugin)features[index]).startFeature(devInfo, this);
					if (featCtrl != null)
					{
						//-------------------------------------------
						// open the window
						//-------------------------------------------
		
						ActiproSoftware.UIStudio.Dock.ToolWindow tWind = null;
		
						// The window key is "<feature key>-<serial>", the same value the conflict
						// checks compare, and the caption is "Title (serial)".
						tWind = new ActiproSoftware.UIStudio.Dock.ToolWindow(
							dockManager1, key,
							((PlugIn.IFeaturePlugin)features[index]).Title + " (" + devInfo.SerialNumber + ")",
							ActiproSoftware.UIStudio.Dock.ToolWindowDockStyle.Docked,
							featCtrl.Control);
						ActiproSoftware.Drawing.SimpleBorder border =
							new ActiproSoftware.Drawing.SimpleBorder(ActiproSoftware.Drawing.SimpleBorderStyle.FixedSingle, System.Drawing.Color.Gray);
						tWind.Border = border;

						// Every other method that handles tool windows casts this Tag back to
						// FeatureControl.
						tWind.Tag=featCtrl;

		
						SetupFeatureWindow(featCtrl, tWind);
					}
				} 
			} 

			return featCtrl;
		}

		//=========================================
		// Exit Processing
		//=========================================

		private void menuItem_Exit_Click(object sender, Xceed.SmartUI.SmartItemClickEventArgs e)
		{
			// Close runs frmMain_Closing, which saves the feature defaults and closes every tool
			// window.
			Close();
		}

		//=========================================
		// About processing
		//=========================================

		private void menuItem_About_Click(object sender, Xceed.SmartUI.SmartItemClickEventArgs e)
		{
			// The About dialog gets the loaded plug-in lists, shown modally over this window.
			frmAbout f = new frmAbout(ipi, features);
			f.ShowDialog(this);
		}


		//=========================================
		// Send "clicked" event to proper feature
		//=========================================

		private void shortcut_Click(object sender, Xceed.SmartUI.SmartItemClickEventArgs e)
		{
			this.Cursor = System.Windows.Forms.Cursors.WaitCursor;
			Xceed.SmartUI.Controls.OutlookShortcutBar.Shortcut shortcutItm = (Xceed.SmartUI.Controls.OutlookShortcutBar.Shortcut)sender;
			// The shortcut's Tag carries the board and, in FeatureIndex, the feature to open.
			PlugIn.DeviceInformation devInfo = (PlugIn.DeviceInformation)shortcutItm.Tag;

			openFeatureWindows(devInfo);
			this.Cursor = System.Windows.Forms.Cursors.Default;
		}

		private void shortcut_MouseEnter(object sender, System.EventArgs e)
		{
			Xceed.SmartUI.Controls.OutlookShortcutBar.Shortcut shortcutItm = (Xceed.SmartUI.Controls.OutlookShortcutBar.Shortcut)sender;
			PlugIn.DeviceInformation devInfo = (PlugIn.DeviceInformation)shortcutItm.Tag;
			int index = devInfo.FeatureIndex;

			// Hover, press and release swap the shortcut's image between the feature's
			// MouseOverIcon, MouseDownIcon and Icon.
			shortcutItm.Image = ((PlugIn.IFeaturePlugin)features[index]).MouseOverIcon;
		}
		private void shortcut_MouseLeave(object sender, System.EventArgs e)
		{
			Xceed.SmartUI.Controls.OutlookShortcutBar.Shortcut shortcutItm = (Xceed.SmartUI.Controls.OutlookShortcutBar.Shortcut)sender;
			PlugIn.DeviceInformation devInfo = (PlugIn.DeviceInformation)shortcutItm.Tag;
			int index = devInfo.FeatureIndex;

			shortcutItm.Image = ((PlugIn.IFeaturePlugin)features[index]).Icon;
		}
		private void shortcut_MouseDown(object sender, System.Windows.Forms.MouseEventArgs e)
		{
			Xceed.SmartUI.Controls.OutlookShortcutBar.Shortcut shortcutItm = (Xceed.SmartUI.Controls.OutlookShortcutBar.Shortcut)sender;
			PlugIn.DeviceInformation devInfo = (PlugIn.DeviceInformation)shortcutItm.Tag;
			int index = devInfo.FeatureIndex;

			shortcutItm.Image = ((PlugIn.IFeaturePlugin)features[index]).MouseDownIcon;
		}
		private void shortcut_MouseUp(object sender, System.Windows.Forms.MouseEventArgs e)
		{
			Xceed.SmartUI.Controls.OutlookShortcutBar.Shortcut shortcutItm = (Xceed.SmartUI.Controls.OutlookShortcutBar.Shortcut)sender;
			PlugIn.DeviceInformation devInfo = (PlugIn.DeviceInformation)shortcutItm.Tag;
			int index = devInfo.FeatureIndex;

			shortcutItm.Image = ((PlugIn.IFeaturePlugin)features[index]).Icon;
		}

		//=======================================
		// Send "clicked" event to feature
		// (for device menu item)
		//=======================================

		private void menuItem_feature_Click(object sender, Xceed.SmartUI.SmartItemClickEventArgs e)
		{
			// Opens a feature chosen from the Device menu. Unlike openFeatureWindows it only
			// checks this feature's own NoSimultaneous list against exact window keys, gives the
			// window no border and returns nothing.
			this.Cursor = System.Windows.Forms.Cursors.WaitCursor;
			Xceed.SmartUI.Controls.MenuBar.MenuItem shortcutItm = (Xceed.SmartUI.Controls.MenuBar.MenuItem)sender;
			PlugIn.DeviceInformation devInfo = (PlugIn.DeviceInformation)shortcutItm.Tag;
			int index = devInfo.FeatureIndex;

			string activeFeaturesFound="";
			string key = ((PlugIn.IFeaturePlugin)features[index]).Key + "-" + devInfo.SerialNumber;
			
			// check to see if any windows are already partially open
			bool shouldOpen = true;
			foreach (ActiproSoftware.UIStudio.Dock.ToolWindow tWind in dockManager1.ToolWindows)
			{
				// already open
				if (tWind.Key == key)
				{
					tWind.Activate();
					shouldOpen = false;
					break;
				}

				// check if the feature that's open prevents this feature from opening
				string[] featuresNotAllowed = 
					((PlugIn.IFeaturePlugin)features[index]).NoSimultaneous;
				if (featuresNotAllowed != null)
				{
					for (int i=0; i<featuresNotAllowed.Length; i++)
					{
						string modFeatureName = featuresNotAllowed[i] + "-" + devInfo.SerialNumber;
						if (tWind.Key.Equals(modFeatureName))
						{
							// one of these features is open, cannot open current feature
							activeFeaturesFound = activeFeaturesFound + "\n" + tWind.Text;
							shouldOpen = false;
						}
					}
				} 
			}

			if (!activeFeaturesFound.Equals(""))
			{
				MessageBox.Show("This feature cannot be opened while the following features are open:\n" + activeFeaturesFound,
					"Notice", MessageBoxButtons.OK, MessageBoxIcon.Warning );
			}
			else 
			{
				if (shouldOpen) 
				{
					PlugIn.FeatureControl featCtrl = 
						((PlugIn.IFeaturePlugin)features[index]).startFeature(devInfo, this);
					if (featCtrl != null)
					{
						//-------------------------------------------
						// open the window
						//-------------------------------------------
		
						ActiproSoftware.UIStudio.Dock.ToolWindow tWind = null;
		
						tWind = new ActiproSoftware.UIStudio.Dock.ToolWindow(
							dockManager1, key,
							((PlugIn.IFeaturePlugin)features[index]).Title + " (" + devInfo.SerialNumber + ")",
							ActiproSoftware.UIStudio.Dock.ToolWindowDockStyle.Docked,
							featCtrl.Control);
						tWind.Tag=featCtrl;
						
						SetupFeatureWindow(featCtrl, tWind);
					}
				} 
			} 
			this.Cursor = System.Windows.Forms.Cursors.Default;
		}

		/// <summary>
		/// Places a new feature window as its plug-in asks, then applies the feature's saved
		/// defaults. Floating windows go to (480, 0) with a 700 by 120 size.
		/// </summary>
		private void SetupFeatureWindow(FeatureControl featCtrl, ActiproSoftware.UIStudio.Dock.ToolWindow toolWindow) {
			//-------------------------------------------
			// dock the window according to preference
			//-------------------------------------------

			switch (featCtrl.plugin.WindowInformation.DockPosition)
			{
				case DockPosition.Left:
				{
					toolWindow.DockTo(dockManager1, ActiproSoftware.UIStudio.Dock.DockOperationType.DockLeft);
					break;
				}
				case DockPosition.Bottom: 
				{
					toolWindow.DockTo(dockManager1, ActiproSoftware.UIStudio.Dock.DockOperationType.SplitBottom);
					break;
				}
				case DockPosition.Right: 
				{
					toolWindow.DockTo(dockManager1, ActiproSoftware.UIStudio.Dock.DockOperationType.DockRight);
					break;
				}
				case DockPosition.Top:
				{		
					toolWindow.DockTo(dockManager1, ActiproSoftware.UIStudio.Dock.DockOperationType.SplitTop);
					break;
				}
				case DockPosition.Floating: 
				{
					toolWindow.Undock();
					toolWindow.FloatingLocation = new Point(480, 0);
					toolWindow.FloatingSize = new Size(700, 120);
					break;
				}
			}
			
			// A window marked Hide goes to auto-hide and is then activated, so it slides out once.
			if (featCtrl.plugin.WindowInformation.Hide)
			{
				toolWindow.AutoHide();
				toolWindow.Activate();
			} 

			try 
			{
				JavaScriptObject settings = 
					(JavaScriptObject)featureSettings[featCtrl.plugin.Key];
				// A feature with no saved defaults raises KeyNotFoundException from the lookup,
				// which only means the window keeps its own starting settings.
				featCtrl.readSettingsJSON(new SettingsFile(settings));
			}
			catch (System.Collections.Generic.KeyNotFoundException ex) 
			{
				// OK, thats fine
			}
		}

		//======================================
		// Device menu processing
		//======================================

		#region DeviceICON BAR Menu Processing
		//======================================
		// Main device menu stuff
		//======================================

		private void menuItem_resetDevice_Click(object sender, Xceed.SmartUI.SmartItemClickEventArgs e)
		{
			// The Tag of each Device-menu item is the board's DeviceInformation, set by
			// refreshDeviceMenu.
			Xceed.SmartUI.Controls.MenuBar.MenuItem shortcutItm = (Xceed.SmartUI.Controls.MenuBar.MenuItem)sender;
			PlugIn.DeviceInformation devInfo = (PlugIn.DeviceInformation)shortcutItm.Tag;
			PlugIn.IDevice device = OpenDevice(devInfo);

			// The board's windows hold the handle the reset closes, so they close first.
			closeDeviceWindows(devInfo);
			device.ResetDevice();
			// The board re-enumerates after a reset; with no device-change message (Mono) the host
			// drops the handle here, so the next use opens the board again.
			DisconnectDevice(devInfo);
		}

		/// <summary>
		/// Assumes the board's handle is an IOBoardDevice; the menu entry is only added for drivers
		/// that report "AnalogCalibration". The firmware is checked again before the dialog opens.
		/// </summary>
		private void menuItem_analogCalibration_Click(object sender, Xceed.SmartUI.SmartItemClickEventArgs e)
		{
			Xceed.SmartUI.Controls.MenuBar.MenuItem shortcutItm = (Xceed.SmartUI.Controls.MenuBar.MenuItem)sender;
			PlugIn.DeviceInformation devInfo = (PlugIn.DeviceInformation)shortcutItm.Tag;
			PlugIn.IOBoardDevice device = (PlugIn.IOBoardDevice)OpenDevice(devInfo);

			PlugIn.tri_version firmRev = device.FirmwareVersion;
			if (firmRev < devInfo.USBDriver.MinimumFirmwareVersion)
				MessageBox.Show("Please upgrade firmware before attempting calibration.");
			else
				device.ShowCalibration(this); 
		}

		private void menuItem_deviceInfo_Click(object sender, Xceed.SmartUI.SmartItemClickEventArgs e)
		{
			Xceed.SmartUI.Controls.MenuBar.MenuItem shortcutItm = (Xceed.SmartUI.Controls.MenuBar.MenuItem)sender;
			PlugIn.DeviceInformation devInfo = (PlugIn.DeviceInformation)shortcutItm.Tag;
			PlugIn.IDevice device = OpenDevice(devInfo);

			// The shared handle shows its own information dialog.
			device.ShowDeviceInfo();
		}

		private void menuItem_identifyDevice_Click(object sender, Xceed.SmartUI.SmartItemClickEventArgs e)
		{
			Xceed.SmartUI.Controls.MenuBar.MenuItem shortcutItm = (Xceed.SmartUI.Controls.MenuBar.MenuItem)sender;
			PlugIn.DeviceInformation devInfo = (PlugIn.DeviceInformation)shortcutItm.Tag;
			PlugIn.IDevice device = OpenDevice(devInfo);

			// The shared handle identifies the board in its own way.
			device.IdentifyDevice();
		}

		private void menuItem_advanced_Click(object sender, Xceed.SmartUI.SmartItemClickEventArgs e)
		{
			// The Tag is the control the driver's AdvancedControl returned for this board.
			Control advanced = (Control)((Xceed.SmartUI.Controls.MenuBar.MenuItem)sender).Tag;
			using (Form dialog = new Form())
			{
				dialog.Text = "Advanced";
				dialog.ClientSize = advanced.Size;
				advanced.Dock = DockStyle.Fill;
				dialog.Controls.Add(advanced);
				// Mono scales the panel's children to its font but not the panel, so the dialog fits the children.
				foreach (Control child in advanced.Controls)
					dialog.ClientSize = new Size(Math.Max(dialog.ClientSize.Width, child.Right + 3), Math.Max(dialog.ClientSize.Height, child.Bottom + 3));
				// The panel fills the dialog: its designed MaximumSize would cut the scaled children off.
				advanced.MaximumSize = dialog.ClientSize;
				dialog.ShowDialog(this);
				// The panel is taken out before the using block disposes the dialog, since
				// disposing a form also disposes its child controls and the panel would be lost.
				dialog.Controls.Remove(advanced);
			}
		}

		private void menuItem_upgradeFirmware_Click(object sender, Xceed.SmartUI.SmartItemClickEventArgs e)
		{
			Xceed.SmartUI.Controls.MenuBar.MenuItem shortcutItm = (Xceed.SmartUI.Controls.MenuBar.MenuItem)sender;
			PlugIn.DeviceInformation devInfo = (PlugIn.DeviceInformation)shortcutItm.Tag;
			PlugIn.IDevice device = OpenDevice(devInfo);

			// As for Reset Device: an upgrade ends in a reset or a reconnect of the board.
			closeDeviceWindows(devInfo);
			// The device shows its own upgrade dialog; the handle is dropped afterwards, so the
			// board is opened again on its next use.
			device.ShowFirmwareUpgrade();
			DisconnectDevice(devInfo);
		}
		#endregion

		//=============================================
		// Misc GUI stuff
		//=============================================

		private void button_refreshDevices_Click(object sender, System.EventArgs e)
		{	
			// The button gives the same refresh a device-change message does, and is ignored while
			// one is running.
			RefreshDevices();
		}

		private void timer_hideSplash_Tick(object sender, System.EventArgs e)
		{
			// For example, the opacity goes 255, 235, 215 and on down to 35; the twelfth tick
			// reaches 15, which is not above 20, so the timer stops and the splash hides.
			SplashOpacity-=20;
			if (SplashOpacity > 20)
			{
				SplashForm.SetBitmap(splashImage, SplashOpacity);
			}
			else
			{
				timer_hideSplash.Enabled=false;
				SplashForm.Hide();
			}
		}

		private void devicesBar_ItemClick(object sender, Xceed.SmartUI.SmartItemClickEventArgs e)
		{
			// Forwards the clicked group to the overload, which shows the notice for red groups
			// and rebuilds the Device menu.
			devicesBar_ItemClick(e.Item);
		}

		private void devicesBar_ItemClick(SmartItem item)
		{
			this.lastDeviceBarItem = item;

			// A red group shows the firmware notice below it, placed with the same formula
			// RefreshDevices uses.
			if (item.ForeColor == Color.Red)
			{
				int index = 0;
				for (int i=0; i<devicesBar.Items.Count; i++)
				{
					if (devicesBar.Items[i]==item)
						index=i;
				}

				if (index==0)
					label_noDevices.Top = devicesBar.Items[0].DisplayRectangle.Height+15;
				else
					label_noDevices.Top = devicesBar.Items[0].DisplayRectangle.Y + ((index+1)*devicesBar.Items[index].DisplayRectangle.Height)+15;

				label_noDevices.Text = "This device does not have the required firmware version.\n\nPlease upgrade the device's firmware before " +
					"using it.";
				label_noDevices.Visible=true;
			}
			else
			{
				label_noDevices.Visible=false;
			}

			refreshDeviceMenu(item);
		}

		/// <summary>
		/// Rebuilds the Device menu from scratch for one board. Reset, calibration and identify
		/// entries need both driver support and a supported firmware, Upgrade Firmware needs driver
		/// support only, and Device Info is always added.
		/// </summary>
		private void refreshDeviceMenu(Xceed.SmartUI.SmartItem itm)
		{			
			// clear everything
			mainMenuItem_device.Items.Clear();

			this.lastDeviceBarItem = itm;

			PlugIn.DeviceInformation devInfo = (PlugIn.DeviceInformation)itm.Tag;
			PlugIn.IDevice device = OpenDevice(devInfo);

			// hide certain items if version is old (or if device doesn't do it)

			PlugIn.tri_version firmRev = device.FirmwareVersion;

			// Compares the board's firmware version with the minimum its driver requires.
			bool fInRev = (firmRev >= devInfo.USBDriver.MinimumFirmwareVersion);

			if (devInfo.USBDriver.SupportsFeature("ResetDevice") && fInRev)
			{
				int itmIndex = mainMenuItem_device.Items.Add("Reset Device");
				mainMenuItem_device.Items[itmIndex].Tag=devInfo;
				mainMenuItem_device.Items[itmIndex].Click += new Xceed.SmartUI.SmartItemClickEventHandler(this.menuItem_resetDevice_Click);
			}

			if (devInfo.USBDriver.SupportsFeature("AnalogCalibration") && fInRev)
			{
				int itmIndex = mainMenuItem_device.Items.Add("Analog Calibration");
				mainMenuItem_device.Items[itmIndex].Tag=devInfo;
				mainMenuItem_device.Items[itmIndex].Click += new Xceed.SmartUI.SmartItemClickEventHandler(this.menuItem_analogCalibration_Click);
			}

			if (devInfo.USBDriver.SupportsFeature("Identify") && fInRev)
			{
				int itmIndex = mainMenuItem_device.Items.Add("Identify Device");
				mainMenuItem_device.Items[itmIndex].Tag=devInfo;
				mainMenuItem_device.Items[itmIndex].Click += new Xceed.SmartUI.SmartItemClickEventHandler(this.menuItem_identifyDevice_Click);
			}

			if (devInfo.USBDriver.SupportsFeature("UpgradeFirmware"))
			{
				int itmIndex = mainMenuItem_device.Items.Add("Upgrade Firmware");
				mainMenuItem_device.Items[itmIndex].Tag=devInfo;
				mainMenuItem_device.Items[itmIndex].Click += new Xceed.SmartUI.SmartItemClickEventHandler(this.menuItem_upgradeFirmware_Click);
			}

			int devInfoIndex = mainMenuItem_device.Items.Add("Device Info");
			mainMenuItem_device.Items[devInfoIndex].Tag=devInfo;
			mainMenuItem_device.Items[devInfoIndex].Click += new Xceed.SmartUI.SmartItemClickEventHandler(this.menuItem_deviceInfo_Click);

			// The driver's advanced settings panel, if it has one, opens in a dialog.
			object advanced = devInfo.USBDriver.AdvancedControl(devInfo, this);
			if (advanced != null)
			{
				int itmIndex = mainMenuItem_device.Items.Add("Advanced");
				mainMenuItem_device.Items[itmIndex].Tag=advanced;
				mainMenuItem_device.Items[itmIndex].Click += new Xceed.SmartUI.SmartItemClickEventHandler(this.menuItem_advanced_Click);
			}

			// enumerate USB-driver device items to the mix
			PlugIn.DeviceMenuItem[] dvmi = devInfo.USBDriver.DeviceMenuItems(device);
			// Driver-defined entries follow a separator and may nest into submenus.
			if (dvmi != null && dvmi.Length > 0)
			{
				SeparatorMenuItem spe = new SeparatorMenuItem();
				mainMenuItem_device.Items.Add(spe);

				recursiveAddToDeviceMenu(mainMenuItem_device, dvmi, devInfo);
			}

			// add the features that support this device
			bool usbFeaturesAdded=false;
			// Device-menu features need the product name in SupportedDevices and ShowInDeviceMenu;
			// unlike the icon bar there is no SupportsDevice fallback. The separator is added
			// once, before the first such feature.
			for (int i = 0; i < features.Count; i++)
			{
				bool supported = false;
				if (((PlugIn.IFeaturePlugin)features[i]).SupportedDevices != null)
				{
					foreach (string supportedDevice in 
						((PlugIn.IFeaturePlugin)features[i]).SupportedDevices)
					{
						if (supportedDevice == devInfo.USBDriver.ProductName)
						{
							supported = true;
							break;
						}
					}
				}

				if (!supported) continue;
				if (!((PlugIn.IFeaturePlugin)features[i]).ShowInDeviceMenu) continue;
				if (!usbFeaturesAdded)
				{
					SeparatorMenuItem spe = new SeparatorMenuItem();
					mainMenuItem_device.Items.Add(spe);
					usbFeaturesAdded=true;
				}

				int indexRet = mainMenuItem_device.Items.Add(((PlugIn.IFeaturePlugin)features[i]).Label);
				// FeatureIndex is set before the Tag is assigned, so the entry opens feature i
				// through menuItem_feature_Click.
				devInfo.FeatureIndex=i;
				mainMenuItem_device.Items[indexRet].Tag=devInfo;
				mainMenuItem_device.Items[indexRet].Click += new Xceed.SmartUI.SmartItemClickEventHandler(this.menuItem_feature_Click);
			}
		}

		/// <summary>
		/// Turns the driver's menu tree into menu items: checked items become check items, standard
		/// items with sub-items become popups filled recursively, and other standard items become
		/// plain items. Leaf items carry a DeviceMenuCustomItem Tag with the board, the driver item
		/// and this host.
		/// </summary>
		private void recursiveAddToDeviceMenu(Xceed.SmartUI.SmartItem mmi, 
			PlugIn.DeviceMenuItem[] dvmi, PlugIn.DeviceInformation devInfo)
		{
			foreach (PlugIn.DeviceMenuItem itm in dvmi)
			{
				if (itm is PlugIn.DeviceMenu_CheckedItem)
				{
					Xceed.SmartUI.Controls.MenuBar.CheckMenuItem cmItem = 
						new Xceed.SmartUI.Controls.MenuBar.CheckMenuItem(itm.Label);
					mmi.Items.Add(cmItem);
					
					DeviceMenuCustomItem custItm;
					custItm.devInfo = devInfo;
					custItm.devMenuItem = itm;
					custItm.host = this;
					cmItem.Tag = custItm;
					// The first checked state comes from the driver item's Value; later openings
					// of a popup ask the poll handler.
					cmItem.Checked = ((PlugIn.DeviceMenu_CheckedItem)itm).Value;
					cmItem.Click += new Xceed.SmartUI.SmartItemClickEventHandler(this.menuItem_device_Click);
				} 
				else if (itm is PlugIn.DeviceMenu_StandardItem) 
				{
					if (((PlugIn.DeviceMenu_StandardItem)itm).SubItems != null &&
						((PlugIn.DeviceMenu_StandardItem)itm).SubItems.Length > 0)
					{
						// add sub items recursively

						PopupMenuItem pmi = new PopupMenuItem(itm.Label);
						mmi.Items.Add(pmi);
						
						// Checked states inside a popup are refreshed from the driver each time it
						// opens.
						pmi.OpeningDropDown += new System.EventHandler(this.menuItem_device_OpeningDropDown);
						recursiveAddToDeviceMenu(pmi, ((PlugIn.DeviceMenu_StandardItem)itm).SubItems, devInfo);
					} 
					else
					{
						// add this thing, just a standard menu item
						Xceed.SmartUI.Controls.MenuBar.MenuItem mi = new Xceed.SmartUI.Controls.MenuBar.MenuItem(itm.Label);
						mmi.Items.Add(mi);
						DeviceMenuCustomItem custItm;
						custItm.devInfo = devInfo;
						custItm.devMenuItem = itm;
						custItm.host = this;
						mi.Tag = custItm;
						mi.Click += new Xceed.SmartUI.SmartItemClickEventHandler(this.menuItem_device_Click);
					}
				}
			}
		}

		private void menuItem_device_OpeningDropDown(object sender, System.EventArgs e)
		{
			// poll the checked state of each item
			Xceed.SmartUI.Controls.MenuBar.PopupMenuItem pmi = (Xceed.SmartUI.Controls.MenuBar.PopupMenuItem)sender;

			foreach (Xceed.SmartUI.SmartItem itm in pmi.Items)
			{
				// Only checked entries are polled; separators, popups and standard items are skipped.
				if (!(itm is Xceed.SmartUI.Controls.MenuBar.CheckMenuItem)) continue;
				DeviceMenuCustomItem custItm = (DeviceMenuCustomItem)itm.Tag;
				PlugIn.DeviceMenu_CheckedItem.HandleCheckedItemPoll handler = 
				((PlugIn.DeviceMenu_CheckedItem)custItm.devMenuItem).MenuPollHandler;
				if (handler != null)
					((Xceed.SmartUI.Controls.MenuBar.CheckMenuItem)itm).Checked = handler(custItm.devInfo, custItm.host); 
			}
		}

		private void menuItem_device_Click(object sender, Xceed.SmartUI.SmartItemClickEventArgs e)
		{
			// The Tag holds the board, the driver's menu item and this host, set when the menu was
			// built.
			DeviceMenuCustomItem tag = (DeviceMenuCustomItem)(((Xceed.SmartUI.SmartItemEventArgs)e).Item.Tag);

			if (tag.devMenuItem is PlugIn.DeviceMenu_CheckedItem)
			{
				PlugIn.DeviceMenu_CheckedItem.HandleCheckedItemClick handler = 
				((PlugIn.DeviceMenu_CheckedItem)tag.devMenuItem).MenuClickHandler;
				// A checked item's handler receives the item's Checked state and its label; a
				// standard item's handler receives only the board.
				if (handler != null)
					handler(tag.devInfo, tag.host, 
						((Xceed.SmartUI.Controls.MenuBar.CheckMenuItem)((Xceed.SmartUI.SmartItemEventArgs)e).Item).Checked,
						tag.devMenuItem.Label);
			} 
			else if (tag.devMenuItem is PlugIn.DeviceMenu_StandardItem)
			{
				PlugIn.DeviceMenu_StandardItem.HandleMenuItemClick handler =
					((PlugIn.DeviceMenu_StandardItem)tag.devMenuItem).MenuClickHandler;
				if (handler != null) handler(tag.devInfo);
			}

			// regen menu
			refreshDeviceMenu(this.lastDeviceBarItem);
		}

		private void tWind_VisibleChanged(object sender, System.EventArgs e)
		{
			Xceed.DockingWindows.ToolWindow tw = (Xceed.DockingWindows.ToolWindow)sender;
			if (!tw.Visible)
				MessageBox.Show("sdfdsf");
		}
		
		//--------------------------
		// check for updates
		//--------------------------

		private void menuItem_checkForUpdates_Click(object sender, Xceed.SmartUI.SmartItemClickEventArgs e)
		{
			// A synchronous check on the UI thread. A failure shows a warning with the inner
			// exception's message, which checkForUpdates always sets by wrapping every error.
			this.Cursor = System.Windows.Forms.Cursors.WaitCursor;

			Updates updatesForm;
			bool updateNeeded = false;
			Hashtable ht = new Hashtable();

			// doing without thread (want at least one check to be concurrent with user request!
			try
			{
				updateNeeded = checkForUpdates(ref ht);
				updatesForm = new Updates(this, ht);
			} 
			catch (System.Exception ex)
			{ 
				Assembly me = Assembly.GetExecutingAssembly();
				Stream imgStream = me.GetManifestResourceStream("IOBoard.MISC02.ICO");
				Bitmap image = new Bitmap(imgStream);

				panel_updates.Text = "Could not check for Updates";
				panel_updates.Image = image;
				
				this.Cursor = System.Windows.Forms.Cursors.Default;

				MessageBox.Show("Error checking for updates:\n\n" + ex.InnerException.Message, "Error",
					MessageBoxButtons.OK, MessageBoxIcon.Warning );	


				return;
			}

			// When an update is available, the updates dialog opens and then a background check
			// runs again to update the status bar panel.
			if (updateNeeded)
			{
				Assembly me = Assembly.GetExecutingAssembly();
				Stream imgStream = me.GetManifestResourceStream("IOBoard.MISC02.ICO");
				Bitmap image = new Bitmap(imgStream);

				panel_updates.Text = "An Update is Available";
				panel_updates.Image = image;
				panel_updates.Refresh();

				updatesForm.ShowDialog(this);

				this.Cursor = System.Windows.Forms.Cursors.Default;

				System.Threading.ThreadStart updatesThreadStart =
					new System.Threading.ThreadStart(updatesThreadTask);
				System.Threading.Thread updatesThread = 
					new System.Threading.Thread(updatesThreadStart);

				updatesThread.Priority =System.Threading.ThreadPriority.BelowNormal;
				updatesThread.IsBackground=true;
				updatesThread.Name="Update Checker";
				updatesThread.Start();
			}
			else 
			{
				Assembly me = Assembly.GetExecutingAssembly();
				Stream imgStream = me.GetManifestResourceStream("IOBoard.CHECKMRK.ICO");
				Bitmap image = new Bitmap(imgStream);

				panel_updates.Text = "No Updates Available";
				panel_updates.Image = image;
				panel_updates.Refresh();
				
				this.Cursor = System.Windows.Forms.Cursors.Default;

				// With no update, the server's "Message" value is shown.
				MessageBox.Show(ht["Message"].ToString(), "Updates", MessageBoxButtons.OK,
					MessageBoxIcon.Information );	
			}
		}

		/// <summary>
		/// Builds the query from the program version, the Arch value (default x86) and Seed from
		/// the machine registry, and DevelopmentUpdates from the user registry. The reply is
		/// "key|value" lines; every error is wrapped in ApplicationException.
		/// </summary>
		private bool checkForUpdates(ref Hashtable reply) 
		{
			try 
			{
				Uri file;
				Microsoft.Win32.RegistryKey rk_settings = Microsoft.Win32.Registry.LocalMachine.OpenSubKey("Software\\Selladex\\Mobile Studio Desktop\\Settings");
				string arch="x86";
				if (rk_settings!=null) {
					arch = (string)rk_settings.GetValue("Arch", "x86", Microsoft.Win32.RegistryValueOptions.None);
				}
				Microsoft.Win32.RegistryKey rk_registration = Microsoft.Win32.Registry.LocalMachine.OpenSubKey("Software\\Selladex\\Mobile Studio Desktop\\Registration");
				string seedval = "";
				if (rk_registration!=null) {
					seedval = (string)rk_registration.GetValue("Seed", "", Microsoft.Win32.RegistryValueOptions.None);
				}

				Microsoft.Win32.RegistryKey rk_settings_isdev = Microsoft.Win32.Registry.CurrentUser.OpenSubKey("Software\\Selladex\\Mobile Studio Desktop\\Settings");
				int devvers=0;
				if (rk_settings_isdev!=null)
					devvers = (int)rk_settings_isdev.GetValue("DevelopmentUpdates", 0, Microsoft.Win32.RegistryValueOptions.None);

				// A DevelopmentUpdates value of 1 asks the server about development releases; any
				// other value, or none, asks about regular ones.
				if (devvers!=1) 
					file = new Uri("http://updates.example/updatesv2.php?product=MobileStudioDesktop&version=" + this.ProductVersion.ToString() + "&arch=" + arch + "&development=false&seed=" + seedval);
				else
					file = new Uri("http://updates.example/updatesv2.php?product=MobileStudioDesktop&version=" + this.ProductVersion.ToString() + "&arch=" + arch + "&development=true&seed=" + seedval);

				WebRequest request = WebRequest.Create(file);
				HttpWebResponse response = (HttpWebResponse)request.GetResponse();
			
				Stream stream = response.GetResponseStream();
				// The body is read into a buffer of exactly ContentLength bytes until it is full
				// or the stream ends.
				byte[] buffer = new byte[(int)response.ContentLength];
				int len = (int)response.ContentLength;
				int pos = 0;
				int read = stream.Read(buffer, pos, len);
				while (read > 0 && pos + read < len)
				{
					pos += read;
					read = stream.Read(buffer, pos, len - pos);
				}
			
				stream.Close();

				// convert to text
				string thedata = System.Text.Encoding.ASCII.GetString(buffer);

				// Only '\n' splits lines, so a value followed by '\r' keeps it and no longer
				// equals "TRUE".
				char[] lineDiv = {'\n'};
				char[] keyDiv = {'|'};

				// split into lines
				string[] lines = thedata.Split(lineDiv);
			
				foreach (string line in lines)
				{
					string[] vals = line.Split(keyDiv);
					// Lines without '|' are skipped. A repeated key makes Hashtable.Add throw,
					// which ends up as the wrapped error.
					if (vals.Length > 1)
					{
						reply.Add(vals[0], vals[1]);
					}
				}

				// now see if update is needed
				if (reply["Available"].Equals("TRUE")) 
				{
					return true;
				}
				return false;
			}
			catch (Exception e)
			{
				throw new ApplicationException("Could not connect to updates server", e);
			}
		}

		/// <summary>
		/// Runs on the worker thread. The network call happens here, while every status-bar change
		/// goes to the UI thread through BeginInvoke.
		/// </summary>
		private void updatesThreadTask() 
		{
			// BeginInvoke needs the window handle, which exists because the thread is only started
			// from Load and the update click.
			this.BeginInvoke((MethodInvoker)delegate { panel_updates.Text = "Checking for Updates..."; });

			try 
			{
				Hashtable ht = new Hashtable();
				if (checkForUpdates(ref ht)) 
				{
					// yup
					Assembly me = Assembly.GetExecutingAssembly();
					Stream imgStream = me.GetManifestResourceStream("IOBoard.MISC02.ICO");
					// The bitmap is built on the worker and handed to the UI thread inside the
					// delegate.
					Bitmap image = new Bitmap(imgStream);

					this.BeginInvoke((MethodInvoker)delegate {
						panel_updates.Text = "An Update is Available";
						panel_updates.Image = image;
					});
				} 
				else 
				{
					Assembly me = Assembly.GetExecutingAssembly();
					Stream imgStream = me.GetManifestResourceStream("IOBoard.CHECKMRK.ICO");
					Bitmap image = new Bitmap(imgStream);

					this.BeginInvoke((MethodInvoker)delegate {
						panel_updates.Text = "No Updates Available";
						panel_updates.Image = image;
					});
				}
			} 
			catch (System.Exception ex) 
			{
				Assembly me = Assembly.GetExecutingAssembly();
				Stream imgStream = me.GetManifestResourceStream("IOBoard.MISC02.ICO");
				Bitmap image = new Bitmap(imgStream);

				this.BeginInvoke((MethodInvoker)delegate {
					panel_updates.Text = "Could not check for Updates";
					panel_updates.Image = image;
				});
			}
		}

		private void panel_updates_Click(object sender, Xceed.SmartUI.SmartItemClickEventArgs e)
		{
			// A click on the updates panel runs the same check as the menu item; that handler
			// ignores its sender and arguments.
			menuItem_checkForUpdates_Click(null, null);
		}


		#region Commands for features
		//----------------------
		// update sampling rates
		//----------------------

		public void UpdateSamplingRates()
		{
			// Forwards a sampling-rate change to each open window of the two generator feature
			// types. The type test is exact, so other windows, subclasses included, are passed
			// over.
			foreach (ActiproSoftware.UIStudio.Dock.ToolWindow tWind in dockManager1.ToolWindows)
			{
				if (tWind.Tag.GetType() == typeof(IOBoard_Feature_FunctionGenerator.FunctionGenerator))
					((IOBoard_Feature_FunctionGenerator.FunctionGenerator)(tWind.Tag)).UpdateSamplingRates();

				if (tWind.Tag.GetType() == typeof(IOBoard_Feature_ArbitraryWaveform.ArbitraryWaveform))
					((IOBoard_Feature_ArbitraryWaveform.ArbitraryWaveform)(tWind.Tag)).UpdateSamplingRates();
			}
		}
		

		//----------------
		//	   REFRESH 
		// (tell other instances to refresh their outputs)
		//----------------

		public void RefreshOutputs()
		{
			// Asks the open generator and analog windows to refresh their outputs, matched by
			// exact type like UpdateSamplingRates.
			foreach (ActiproSoftware.UIStudio.Dock.ToolWindow tWind in dockManager1.ToolWindows)
			{
				if (tWind.Tag.GetType() == typeof(IOBoard_Feature_FunctionGenerator.FunctionGenerator))
					((IOBoard_Feature_FunctionGenerator.FunctionGenerator)(tWind.Tag)).RefreshOutputs();
				if (tWind.Tag.GetType() == typeof(IOBoard_Feature_ArbitraryWaveform.ArbitraryWaveform))
					((IOBoard_Feature_ArbitraryWaveform.ArbitraryWaveform)(tWind.Tag)).RefreshOutputs();
				if (tWind.Tag.GetType() == typeof(IOBoard_Feature_AnalogIO.AnalogIO))
					((IOBoard_Feature_AnalogIO.AnalogIO)(tWind.Tag)).RefreshOutputs();
	
			}
		}

		/// <summary>
		/// Asks every open digital I/O window to reread its line directions.
		/// </summary>
		public void RefreshDigitalDirections()
		{
			foreach (ActiproSoftware.UIStudio.Dock.ToolWindow tWind in dockManager1.ToolWindows)
			{
				if (tWind.Tag.GetType() == typeof(IOBoard_Feature_DigitalIO.DigitalIO))
					((IOBoard_Feature_DigitalIO.DigitalIO)(tWind.Tag)).RefreshDigitalDirections();
			}
		}

		public void DigitalDirectionChanged(int lineIndex, bool newDirection)
		{
			foreach (ActiproSoftware.UIStudio.Dock.ToolWindow tWind in dockManager1.ToolWindows)
			{
				// Oscilloscope windows get the direction inverted from what the caller passed.
				if (tWind.Tag.GetType() == typeof(IOBoard_Feature_Oscilloscope.Oscilloscope))
					((IOBoard_Feature_Oscilloscope.Oscilloscope)(tWind.Tag)).DigitalDirectionChanged(
						lineIndex, !newDirection);
			}
		}


		#endregion

		//============================================
		// settings file menu commands
		//============================================
		private void saveSettingsFileJSON(string path)
		{
			// Maps each serial number with open windows to its board's product name. A window
			// whose board is no longer in the bar adds no entry.
			Dictionary<string, string> files = new Dictionary<string, string>();
			
			// make a list of files for the settings
			foreach (ActiproSoftware.UIStudio.Dock.ToolWindow tWind in dockManager1.ToolWindows)
			{
				FeatureControl feat = 
					(FeatureControl)tWind.Tag;

				bool inList = false;

				// cycle through every key in the dictionary
				foreach (object sKey in files.Keys)
				{
					// The scan of the keys tests the same thing as ContainsKey: each serial number
					// is added only once.
					if (feat.SerialNumber.Equals(sKey))
					{
						inList=true;
						break;
					}
				}
				
				if (!inList) 
				{
					// go through every device looking for a matching device
					foreach (SmartItem item in devicesBar.Items)
					{
						PlugIn.DeviceInformation devInfo = (PlugIn.DeviceInformation)item.Tag;
						if (devInfo.SerialNumber == feat.SerialNumber) 
						{
							// add it!
							files[feat.SerialNumber] = 
								devInfo.USBDriver.ProductName;
						}
					}
				}
			}
			
			// make a list of unique files
			NameDevices[] set = new NameDevices[files.Count];
			// Entries are named "Hardware 1", "Hardware 2", and so on in dictionary order; with
			// more than one, the user can rename them in a dialog that writes into the same array.
			int j=0;
			foreach (KeyValuePair<string, string> file in files)
			{
				set[j].SerialNumber = file.Key;
				set[j].ProductName = file.Value;
				set[j].name = "Hardware " + (j+1).ToString();
				j++;
			}
			
			// fix names if we have more than one
			if (files.Count > 1)
			{
				frmSetSettingsDeviceNames deviceNamer = 
					new frmSetSettingsDeviceNames(ref set, this);
				deviceNamer.ShowDialog(this);
			}

			// write the settings file
			JsonWriter writer = new JsonWriter( new StreamWriter(path, false));
			JsonSerializer serializer = new JsonSerializer();

			writer.Formatting = Formatting.Indented; 

			// Writes {"HardwareCount": n, "Hardware": [{"Name", "ProductName", "OpenFeatures":
			// {"<feature key>": {settings}}}]}. Serial numbers are not written, so on loading,
			// entries are matched to boards by product name or by the user.
			writer.WriteStartObject();

			// add some information about devices
			writer.WritePropertyName("HardwareCount");
			writer.WriteValue(files.Count);
			
			// individual device settings
			writer.WritePropertyName("Hardware");

			writer.WriteStartArray();

			j = 0;

			foreach (NameDevices set2 in set)
			{
				writer.WriteStartObject();
				writer.WritePropertyName("Name");
				writer.WriteValue(set2.name);
				writer.WritePropertyName("ProductName");
				writer.WriteValue(set2.ProductName);

				writer.WritePropertyName("OpenFeatures");
				writer.WriteStartObject();

				foreach (ActiproSoftware.UIStudio.Dock.ToolWindow tWind in dockManager1.ToolWindows)
				{
					FeatureControl feat = 
						(FeatureControl)tWind.Tag;

					// set[j] is the same entry as set2, so each entry gets the settings of its own
					// board's windows.
					if (set[j].SerialNumber == feat.SerialNumber) 
					{
						if (feat.plugin != null)
						{
							writer.WritePropertyName(feat.plugin.Key);

							JavaScriptObject settings = new JavaScriptObject();
							feat.saveSettingsJSON(new SettingsFile(settings));

							serializer.Serialize(writer, settings);
						}
					}
				}
				writer.WriteEndObject();
				writer.WriteEndObject();

				j++;
			}
			
			writer.WriteEndArray();

			writer.WriteEndObject();

			writer.Close();
		}

		/// <summary>
		/// Reads the JSON written by saveSettingsFileJSON. Several hardware entries go through a
		/// dialog that maps them to attached boards, and Cancel returns false. A single entry goes
		/// to the first board in the bar, with a warning when product names differ. An empty array
		/// or an empty bar throws, and loadSettingsFile reports it.
		/// </summary>
		public bool loadSettingsFileJSON(StreamReader data)
		{
			using (JsonReader reader = new JsonReader(data))
			{
				JsonSerializer serializer = new JsonSerializer();

				JavaScriptObject settings = 
					(JavaScriptObject)serializer.Deserialize(reader);

				// populate device settings
				object hardware;
				settings.TryGetValue("Hardware", out hardware);
				JavaScriptArray files = (JavaScriptArray)hardware;

				Dictionary<PlugIn.DeviceInformation, JavaScriptObject> samedev
					= new Dictionary<PlugIn.DeviceInformation,JavaScriptObject>();

				if (files.Count > 1)
				{
					PlugIn.DeviceInformation[] openedDevices = 
						new PlugIn.DeviceInformation[devicesBar.Items.Count];
					
					for (int i=0; i<devicesBar.Items.Count; i++)
					{
						openedDevices[i] = (PlugIn.DeviceInformation)devicesBar.Items[i].Tag;
					}

					frmAssignSettingsDevicesJSON settingsForm =
						new frmAssignSettingsDevicesJSON(files, openedDevices, ref samedev, this);
					if (settingsForm.ShowDialog(this)==DialogResult.Cancel)
					{
						return false;
					}
				} 
				else
				{
					JavaScriptObject nextSet = (JavaScriptObject)files[0];
					PlugIn.DeviceInformation devInfo =
						(PlugIn.DeviceInformation)devicesBar.Items[0].Tag;

					object prodName = null;
					nextSet.TryGetValue("ProductName", out prodName);
					if (prodName != null && (devInfo.USBDriver.ProductName != prodName.ToString()))
					{
						MessageBox.Show("Warning: non-matching ProductNames found while loading settings file.");
					}

					samedev.Add(devInfo, nextSet);
				}

				// now populate them
				foreach (Xceed.SmartUI.SmartItem item in devicesBar.Items)
				{
					PlugIn.DeviceInformation devInfo = (PlugIn.DeviceInformation)item.Tag;

					// settings is reused here to hold the matched board's hardware entry.
					if (samedev.TryGetValue(devInfo, out settings))
					{
						object featList;
						settings.TryGetValue("OpenFeatures", out featList);
						JavaScriptObject expandedFeatures = (JavaScriptObject)featList;

						// Each listed feature opens through the board's matching shortcut, so only
						// features that have a shortcut on that board are restored.
						foreach (KeyValuePair<string, object> featPair in expandedFeatures)
						{
							string key = featPair.Key;
							JavaScriptObject featSettings = (JavaScriptObject)featPair.Value;

							foreach (Xceed.SmartUI.Controls.OutlookShortcutBar.Shortcut itm in item.Items)
							{
								PlugIn.DeviceInformation shButtonInfo = (PlugIn.DeviceInformation)itm.Tag;
							
								if (key.Equals(((PlugIn.IFeaturePlugin)features[shButtonInfo.FeatureIndex]).Key))
								{
									PlugIn.FeatureControl featCtrl = openFeatureWindows(shButtonInfo);
									// open window and pass in settings
									if (featCtrl != null)
									{
										// The file's settings are applied after SetupFeatureWindow
										// applied the feature's defaults, so the file's values
										// win.
										featCtrl.readSettingsJSON(new SettingsFile(featSettings));
									}
								}
							}
						}
					}				
				}
			}
			return true;
		}
		
		/// <summary>
		/// Opens the settings file at path (the JSON file Save writes): its windows open on the
		/// boards with the settings it holds, and the title shows the file. "" closes the settings
		/// file. A file that cannot be read is reported, and the settings file stays as it was.
		/// </summary>
		public void loadSettingsFile(string path)
		{
			// path must not be null; frmMain_Load checks for null before calling.
			if (path.Equals(""))
			{
				fileSettings = null;
				settingsFilePath = null;
				// The title loses the file name displaySettingsFilePath added after " - ".
				int dash = this.Text.IndexOf(" - ");
				if (dash >= 0)
					this.Text = this.Text.Substring(0, dash);
				return;
			}

			try
			{
				bool loaded;
				using (StreamReader data = new StreamReader(path))
				{
					loaded = loadSettingsFileJSON(data);
				}
				// A cancelled assignment returns false and leaves both the title and
				// settingsFilePath as they were.
				if (loaded)
				{
					settingsFilePath = path;
					displaySettingsFilePath(path);
				}
			}
			catch (System.Exception ex)
			{
				MessageBox.Show("The settings file " + path + " could not be opened:\n\n" + ex.Message, "Open Settings File",
					MessageBoxButtons.OK, MessageBoxIcon.Warning );
			}
		}

		private void displaySettingsFilePath(string path)
		{
			if (path.Length > 50)
			{
				// Long paths keep the tail from the last separator and fill the rest from the start. For
				// example, a 70-character path ending "\settings.iob" (13 characters) shows its
				// first 37 characters, then "...", then the file name.
				int index = path.LastIndexOf(Path.DirectorySeparatorChar);
				// Substring from the last separator keeps the separator with the file name;
				// callers pass full paths from the dialog or the second instance, so a separator
				// is there.
				string filename = path.Substring(index);
				filename = path.Substring(0, 50-filename.Length) + "..." + filename;
				this.Text = "Mobile Studio Desktop - " + filename;
			}
			else
			{
				this.Text = "Mobile Studio Desktop - " + path;
			}
		}

		/// <summary>
		/// Returns the index of the first settings entry that lists a device with this serial
		/// number, or -1 when none does; fileSettings must be non-null.
		/// </summary>
		private int findSettingsForDevice(PlugIn.DeviceInformation device)
		{
			for (int i=0; i<fileSettings.Length; i++)
			{
				foreach (PlugIn.DeviceInformation di in fileSettings[i].devices)
				{
					if (di.SerialNumber==device.SerialNumber)
						return i;
				}
			}
			return -1;
		}

		//-----------------------------
		// get settings from file
		//-----------------------------

		public string[] SettingsFileSettings(PlugIn.DeviceInformation device, string sectionName, string section)
		{
			if (fileSettings==null) return null;
			int n = findSettingsForDevice(device);
			if (n == -1) return null;
			if (sectionName==null)
			{
				try
				{
					string temp=fileSettings[n].settingsFromFile[0,1];
					char[] cDel={'\n'};

					if (section.Equals("") || section==null)
					{
						return temp.Split(cDel);
					}

					string[] tempSplit = temp.Split(cDel);

					// see how many there are
					int numSecs=0;
					// section is used as a regex pattern as is. For example, section "OpenFeature"
					// with the lines "OpenFeature = scope" and "OpenFeature = dio" returns
					// {"scope", "dio"}.
					string currRegExp="^" + section + "\\s*=\\s*((\\w|\\s*\\w|\\.|-)*)";
					foreach (string str in tempSplit)
					{
						System.Text.RegularExpressions.Match m = 
							System.Text.RegularExpressions.Regex.Match(str, currRegExp);
						if (m.Success)
						{
							numSecs++;
						}
					}
					
					// save ones that are found
					if (numSecs>0)
					{
						string[] ret=new string[numSecs];
						numSecs=0;
						foreach (string str in tempSplit)
						{
							System.Text.RegularExpressions.Match m = 
								System.Text.RegularExpressions.Regex.Match(str, currRegExp);
							if (m.Success)
							{
								ret[numSecs++] = m.Groups[1].ToString();
							}
						}

						return ret;
					}
				}
				catch (Exception se) 
				{
					return null;
				}
				return null;
			}

			// settingsFromFile has two columns per row (name, text), so Length / 2 is the number
			// of rows.
			for (int i=0; i<(fileSettings[n].settingsFromFile.Length/2); i++)
			{
				if (fileSettings[n].settingsFromFile[i,0]!=null && 
					fileSettings[n].settingsFromFile[i,0].ToLower().Equals(sectionName.ToLower()))
				{
					try
					{
						string temp=fileSettings[n].settingsFromFile[i,1];
						char[] cDel={'\n'};

						if (section!=null && !section.Equals(""))
						{
							string[] tempSplit = temp.Split(cDel);

							// see how many there are
							int numSecs=0;
							// Named sections also accept '+', '/', '\' and '|' in values, for
							// example "Path = a/b\c" gives "a/b\c".
							string currRegExp="^" + section + "\\s*=\\s*((\\w|\\s*\\w|\\.|-|\\+|\\/|\\\\|\\|)*)";
							foreach (string str in tempSplit)
							{
								System.Text.RegularExpressions.Match m = 
									System.Text.RegularExpressions.Regex.Match(str, currRegExp);
								if (m.Success)
								{
									numSecs++;
								}
							}
					
							// save ones that are found
							if (numSecs>0)
							{
								string[] ret=new string[numSecs];
								numSecs=0;
								foreach (string str in tempSplit)
								{
									System.Text.RegularExpressions.Match m = 
										System.Text.RegularExpressions.Regex.Match(str, currRegExp);
									if (m.Success)
									{
										ret[numSecs++] = m.Groups[1].ToString();
									}
								}

								return ret;
							}
						}
						else
						{
							return temp.Split(cDel);
						}
	
					}
					catch (Exception se) 
					{
						return null;
					}
				}
			}
			
			return null;
		}

		public string SettingsFileTitle(PlugIn.DeviceInformation device)
		{
			// Only valid for a device that has settings: a -1 index from findSettingsForDevice
			// throws.
			return fileSettings[findSettingsForDevice(device)].hardwareText;
		}

		//=========================================
		// Misc stuff
		//=========================================

		private void dockManager1_WindowClosed(object sender, ActiproSoftware.UIStudio.Dock.TabbedMdiWindowEventArgs e)
		{
			// A closing feature window leaves its settings as the defaults for the next window of
			// that feature, and for saving at exit.
			if (e.TabbedMdiWindow is ActiproSoftware.UIStudio.Dock.ToolWindow)
			{
				ActiproSoftware.UIStudio.Dock.ToolWindow tWind = (ActiproSoftware.UIStudio.Dock.ToolWindow)e.TabbedMdiWindow;
				PlugIn.FeatureControl cont = (PlugIn.FeatureControl)tWind.Tag;
				JavaScriptObject settings = new JavaScriptObject();
				cont.saveSettingsJSON(new SettingsFile(settings));

				featureSettings[cont.plugin.Key] = settings;
			}
			// Every closed window is disposed here, tool window or not.
			e.TabbedMdiWindow.Dispose();
		}

		private void menuItem_helpContents_Click(object sender, Xceed.SmartUI.SmartItemClickEventArgs e)
		{
			// Both entries open the help file set in frmMain_Load, at its contents or its index.
			System.Windows.Forms.Help.ShowHelp(this, helpProvider1.HelpNamespace, HelpNavigator.TableOfContents);
		}

		private void menuItem_helpIndex_Click(object sender, Xceed.SmartUI.SmartItemClickEventArgs e)
		{
			System.Windows.Forms.Help.ShowHelp(this, helpProvider1.HelpNamespace, HelpNavigator.Index);
		}

		private void menuItem_deviceHelp_device_Click(object sender, Xceed.SmartUI.SmartItemClickEventArgs e)
		{
			Xceed.SmartUI.Controls.MenuBar.MenuItem mi = (Xceed.SmartUI.Controls.MenuBar.MenuItem)sender;
			// The Tag is the plug-in's help info, set when Find*Plugins built the entry.
			PlugIn.helpInfo hi = (PlugIn.helpInfo)mi.Tag;

			Help.ShowHelp(this, hi.url, hi.navigator, hi.parameter);
		}

		private void menuItem_featureHelp_feature_Click(object sender, Xceed.SmartUI.SmartItemClickEventArgs e)
		{
			Xceed.SmartUI.Controls.MenuBar.MenuItem mi = (Xceed.SmartUI.Controls.MenuBar.MenuItem)sender;
			PlugIn.helpInfo hi = (PlugIn.helpInfo)mi.Tag;

			Help.ShowHelp(this, hi.url, hi.navigator, hi.parameter);
		}

		private void menuItem_helpBugReport_Click(object sender, Xceed.SmartUI.SmartItemClickEventArgs e)
		{
			// Try to open up the defined web browser. Mono does not hand an address to the
			// desktop's opener itself, so off Windows it goes to xdg-open.
			System.Diagnostics.Process proc = Environment.OSVersion.Platform == PlatformID.Unix ?
				System.Diagnostics.Process.Start("xdg-open", "http://project.example") : System.Diagnostics.Process.Start("http://project.example");
		}

		private void menuItem_fileOpenSettings_Click(object sender, Xceed.SmartUI.SmartItemClickEventArgs e)
		{
			// The dialog's filter and default extension are .iob, set in the designer.
			if (this.openSettingsFileDialog.ShowDialog(this) == DialogResult.OK)
			{
				loadSettingsFile(this.openSettingsFileDialog.FileName);
			}
		}

		private void menuItem_fileCloseSettings_Click(object sender, Xceed.SmartUI.SmartItemClickEventArgs e)
		{
			// The empty path clears the settings and strips the file name from the title.
			loadSettingsFile("");
		}

		private void menuItem_ontheweb_Click(object sender, Xceed.SmartUI.SmartItemClickEventArgs e)
		{
			// Same opener choice as the bug-report item.
			System.Diagnostics.Process proc = Environment.OSVersion.Platform == PlatformID.Unix ?
				System.Diagnostics.Process.Start("xdg-open", "http://project.example") : System.Diagnostics.Process.Start("http://project.example");
		}

		private void menuItem_fileSaveSettings_Click(object sender, Xceed.SmartUI.SmartItemClickEventArgs e)
		{
			// With no windows open there is nothing to save, so the dialog never opens.
			if (dockManager1.ToolWindows.Count == 0)
			{
				MessageBox.Show("No features are open. Settings can only be saved when at least one feature is open", "Save Settings",
					MessageBoxButtons.OK, MessageBoxIcon.Warning );

				return;
			} 
			
			if (this.saveSettingsFileDialog.ShowDialog(this) == DialogResult.OK)
			{
				saveSettingsFileJSON(this.saveSettingsFileDialog.FileName);				
			}
		}

		private void mainMenu_File_OpeningDropDown(object sender, System.EventArgs e)
		{
			// Enabling follows the current state each time the File menu opens: Save needs an open
			// window, Close needs an open settings file.
			if (dockManager1.ToolWindows.Count <= 0) 
			{
				menuItem_fileSaveSettings.Enabled=false;
			} 
			else 
			{
				menuItem_fileSaveSettings.Enabled=true;
			}
			if (settingsFilePath == null)
			{
				menuItem_fileCloseSettings.Enabled=false;
			} 
			else 
			{
				menuItem_fileCloseSettings.Enabled=true;
			}
		}

		private void frmMain_FormClosed(object sender, System.Windows.Forms.FormClosedEventArgs e)
		{
		}

		private void menuItem_help_clearsettings_Click(object sender, Xceed.SmartUI.SmartItemClickEventArgs e)
		{
			// File.Delete raises no error when the file is already missing; the in-memory defaults
			// are cleared as well, so nothing is written back from before.
			System.IO.File.Delete(Path.Combine(userDataPath, "featureDefaults.dat"));
			featureSettings = new JavaScriptObject();
		}

		#region IWirelessHost and IDevicePortManager

		/// <summary>
		/// One handle per board, matched by type and serial number. The first call opens the board
		/// at its DeviceIndex through its driver; later calls return the cached handle, so callers
		/// never close it themselves.
		/// </summary>
		public PlugIn.IDevice OpenDevice(PlugIn.DeviceInformation device)
		{
			foreach (openDeviceRef dref in openedDevices)
			{
				if (dref.Device.DeviceType == device.DeviceType && dref.Device.SerialNumber == device.SerialNumber)
				{
					return dref.Reference;
				}
			}
			openDeviceRef dv = new openDeviceRef();
			dv.Device = device;
			dv.Reference = device.USBDriver.Open(device.DeviceIndex);
			openedDevices.Add(dv);
			return dv.Reference;
		}

		public void DisconnectDevice(PlugIn.DeviceInformation device)
		{
			// Closes and drops the cached handle; the break leaves the loop before the enumerator
			// sees the removal. A board with no handle changes nothing.
			foreach (openDeviceRef dref in openedDevices)
			{
				if (dref.Device.DeviceType == device.DeviceType && dref.Device.SerialNumber == device.SerialNumber)
				{
					dref.Reference.Close();
					openedDevices.Remove(dref);
					break;
				}
			}
			
		}

		/// <summary>
		/// Pairs a board's DeviceInformation with its open handle, in the openedDevices cache.
		/// </summary>
		struct openDeviceRef
		{
			public PlugIn.DeviceInformation Device;
			public PlugIn.IDevice Reference;
		}

		private System.Collections.ArrayList openedDevices = new System.Collections.ArrayList();

		/// <summary>
		/// Ports of wireless boards that radios found during RefreshDevices, waiting for a wireless
		/// plug-in to take them.
		/// </summary>
		private System.Collections.ArrayList devicePorts = new System.Collections.ArrayList();

		public void addPort(PlugIn.ISerialPort port)
		{
			devicePorts.Add(port);
		}

		public int numPorts()
		{
			return devicePorts.Count;
		}

		public PlugIn.ISerialPort takePort(int index)
		{
			// index must be below numPorts(). The port is removed as it is returned, so each port
			// goes to one taker only.
			PlugIn.ISerialPort port = (PlugIn.ISerialPort)devicePorts[index];
			devicePorts.RemoveAt(index);
			return port;
		}

		#endregion
		
	}
}
