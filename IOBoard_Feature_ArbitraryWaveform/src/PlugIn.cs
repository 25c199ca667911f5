/*
 * Describes the arbitrary waveform feature to a plug-in host. It supplies fixed names and keys, a
 * list of supported device names, button icons loaded from embedded resources, and a help location
 * read from the registry. The host launches the feature through startFeature, which builds an
 * ArbitraryWaveform from this plug-in, the device information and the host.
 */
using System;
using System.IO;
using System.Drawing;
using System.Reflection;
using System.Windows.Forms;
using PlugIn;
using Microsoft.Win32;

namespace IOBoard_Feature_ArbitraryWaveform
{
	public class PlugIn : IFeaturePlugin
	{
		public PlugIn()
		{
		}

		public UserControl AboutControl()
		{
			return new ctlAbout();
		}

		public string Name { get { return "Arbitrary Waveform Feature"; } }

		public bool ShowLoadingSplash { get { return true; } }

		public string FeatureString { get { return "ArbitraryWaveform"; } }

		public string Label { get { return "Arbitrary Waveform"; } }
		public string Title { get { return "Arbitrary Waveform Generator"; } }

		public string Key { get { return "arbitrarywaveform"; } }

		public string[] NoSimultaneous { get { return new string[] { "funcgen" }; } }

		public string[] SupportedDevices { get { return new string[] { "RED2 IOBoard", "Simulated IOBoard" }; } }

		public WindowInformation WindowInformation { get { return new WindowInformation(DockPosition.Top); } }

		public bool ShowInIconBar { get { return true; } }
		public bool ShowInDeviceMenu { get { return false; } }

		private DeviceInformation devInfo;

		/// <summary>
		/// startFeature uses its own devInfo argument, not this stored value.
		/// </summary>
		public DeviceInformation DeviceInfo { get { return this.devInfo; } set { this.devInfo = value; } }

		/// <summary>
		/// Each read opens the embedded resource and builds a new Bitmap, so callers get a fresh
		/// image every time. A Bitmap needs its source stream to stay open for its lifetime. If the
		/// resource name does not match, the stream is null and the Bitmap constructor throws.
		/// </summary>
		public Image Icon { get { var a = Assembly.GetExecutingAssembly (); var s = a.GetManifestResourceStream ("IOBoard_Feature_ArbitraryWaveform.arbitrary_waveform.png"); var i = new Bitmap (s); return i; } }
		public Image MouseOverIcon { get { var a = Assembly.GetExecutingAssembly (); var s = a.GetManifestResourceStream ("IOBoard_Feature_ArbitraryWaveform.arbitrary_waveform_ro.png"); var i = new Bitmap (s); return i; } }
		public Image MouseDownIcon { get { var a = Assembly.GetExecutingAssembly (); var s = a.GetManifestResourceStream ("IOBoard_Feature_ArbitraryWaveform.arbitrary_waveform_press.png"); var i = new Bitmap (s); return i; } }

		/// <summary>
		/// Creates a new feature instance on every call.
		/// </summary>
		public FeatureControl startFeature(DeviceInformation devInfo, IOBoardHost host)
		{
			return new ArbitraryWaveform(this, devInfo, host);
		}

		public helpInfo Help
		{
			get
			{
				helpInfo info = new helpInfo();
				RegistryKey key = Registry.LocalMachine.OpenSubKey("Software\\Selladex\\Mobile Studio Desktop");
				// Opens the key under HKLM on every read; if the key is absent (no installer has
				// run), url stays null. The key is not closed.
				if (key != null && key.GetValue("Path") != null)
					info.url = Path.Combine(key.GetValue("Path").ToString(), "mobile_studio_desktop.chm");
				// Opens the named topic page inside the .chm file.
				info.navigator = HelpNavigator.Topic;
				info.parameter = "arbitrarywaveform.htm";
				return info;
			}
		}

		/// <summary>
		/// Returns false for any device passed in.
		/// </summary>
		public Boolean SupportsDevice(IDevice device)
		{
			return false;
		}
	}
}
