using System;
using System.IO;
using System.Drawing;
using System.Reflection;
using System.Windows.Forms;
using PlugIn;
using Microsoft.Win32;

namespace IOBoard_Feature_Oscilloscope
{
    /// <summary>
    /// Plug-in entry the host queries for names, icons, help, docking and supported boards, and
    /// which builds the oscilloscope panel for a device.
    /// </summary>
    public class PlugIn : IFeaturePlugin
    {
        private DeviceInformation devInfo;

        public UserControl AboutControl()
        {
            return new ctlAbout();
        }

        public string Name
        {
            get { return "Oscilloscope Feature"; }
        }

        public bool ShowLoadingSplash
        {
            get { return true; }
        }

        public string FeatureString
        {
            get { return "Oscilloscope"; }
        }

        public string Label
        {
            get { return "Oscilloscope"; }
        }

        public string Title
        {
            get { return "Oscilloscope"; }
        }

        /// <summary>
        /// The key other features name in their NoSimultaneous lists (006 lists "oscilloscope").
        /// </summary>
        public string Key
        {
            get { return "oscilloscope"; }
        }

        /// <summary>
        /// Features that use the same analog stream cannot run beside the oscilloscope.
        /// </summary>
        public string[] NoSimultaneous
        {
            get { return new string[] { "analogio", "specanalyzer" }; }
        }

        /// <summary>
        /// Boards whose driver offers an analog stream.
        /// </summary>
        public string[] SupportedDevices
        {
            get { return new string[] { "Red IOBoard", "Blue IOBoard", "RED2 IOBoard", "Simulated IOBoard" }; }
        }

        public WindowInformation WindowInformation
        {
            get { return new WindowInformation(DockPosition.Top); }
        }

        public bool ShowInIconBar
        {
            get { return true; }
        }

        public bool ShowInDeviceMenu
        {
            get { return false; }
        }

        public DeviceInformation DeviceInfo
        {
            get { return devInfo; }
            set { devInfo = value; }
        }

        /// <summary>
        /// Each read builds a new Bitmap from the embedded resource, so the caller owns the image.
        /// </summary>
        public Image Icon
        {
            get
            {
                Assembly thisExe = Assembly.GetExecutingAssembly();
                Stream file = thisExe.GetManifestResourceStream("IOBoard_Feature_Oscilloscope.oscilloscope.png");
                return new Bitmap(file);
            }
        }

        public Image MouseOverIcon
        {
            get
            {
                Assembly thisExe = Assembly.GetExecutingAssembly();
                Stream file = thisExe.GetManifestResourceStream("IOBoard_Feature_Oscilloscope.oscilloscope_ro.png");
                return new Bitmap(file);
            }
        }

        public Image MouseDownIcon
        {
            get
            {
                Assembly thisExe = Assembly.GetExecutingAssembly();
                Stream file = thisExe.GetManifestResourceStream("IOBoard_Feature_Oscilloscope.oscilloscope_press.png");
                return new Bitmap(file);
            }
        }

        /// <summary>
        /// A new panel is created per start, bound to the given device and host.
        /// </summary>
        public FeatureControl startFeature(DeviceInformation devInfo, IOBoardHost host)
        {
            return new Oscilloscope(this, devInfo, host);
        }

        /// <summary>
        /// The help file sits in the install folder named by the installer's registry value; where
        /// no installer wrote it, url stays null and no help file is named.
        /// </summary>
        public helpInfo Help
        {
            get
            {
                helpInfo info = new helpInfo();
                RegistryKey key = Registry.LocalMachine.OpenSubKey("Software\\Selladex\\Mobile Studio Desktop");
                if (key != null && key.GetValue("Path") != null)
                    info.url = Path.Combine(key.GetValue("Path").ToString(), "mobile_studio_desktop.chm");
                info.navigator = HelpNavigator.Topic;
                info.parameter = "oscilloscope.htm";
                return info;
            }
        }

        public bool SupportsDevice(IDevice device)
        {
            // Support is declared through the SupportedDevices names.
            return false;
        }
    }
}
