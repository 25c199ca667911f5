using System;
using System.IO;
using System.Drawing;
using System.Reflection;
using System.Windows.Forms;
using PlugIn;
using Microsoft.Win32;

namespace IOBoard_Feature_SpectrumAnalyzer
{
    /// <summary>
    /// Plug-in entry the host queries for names, icons, help, docking and supported boards, and
    /// which builds the spectrum analyzer panel for a device.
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
            get { return "Spectrum Analyzer Feature"; }
        }

        public bool ShowLoadingSplash
        {
            get { return true; }
        }

        public string FeatureString
        {
            get { return "SpectrumAnalyzer"; }
        }

        public string Label
        {
            get { return "Spectrum Analyzer"; }
        }

        public string Title
        {
            get { return "Spectrum Analyzer"; }
        }

        /// <summary>
        /// The key other features name in their NoSimultaneous lists (006 and 010 list "specanalyzer").
        /// </summary>
        public string Key
        {
            get { return "specanalyzer"; }
        }

        /// <summary>
        /// Features that use the same analog stream cannot run beside the spectrum analyzer.
        /// </summary>
        public string[] NoSimultaneous
        {
            get { return new string[] { "oscilloscope", "analogio" }; }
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
                Stream file = thisExe.GetManifestResourceStream("IOBoard_Feature_SpectrumAnalyzer.spectrum_analyzer.png");
                return new Bitmap(file);
            }
        }

        public Image MouseOverIcon
        {
            get
            {
                Assembly thisExe = Assembly.GetExecutingAssembly();
                Stream file = thisExe.GetManifestResourceStream("IOBoard_Feature_SpectrumAnalyzer.spectrum_analyzer_ro.png");
                return new Bitmap(file);
            }
        }

        public Image MouseDownIcon
        {
            get
            {
                Assembly thisExe = Assembly.GetExecutingAssembly();
                Stream file = thisExe.GetManifestResourceStream("IOBoard_Feature_SpectrumAnalyzer.spectrum_analyzer_press.png");
                return new Bitmap(file);
            }
        }

        /// <summary>
        /// A new panel is created per start, bound to the given device and host.
        /// </summary>
        public FeatureControl startFeature(DeviceInformation devInfo, IOBoardHost host)
        {
            return new SpectrumAnalyzer(this, devInfo, host);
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
                info.parameter = "spectrumanalyzer.htm";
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
