using System.Drawing;
using System.Reflection;
using System.IO;
using System.Windows.Forms;
using Microsoft.Win32;

namespace IOBoard_Feature_FunctionGenerator
{
    /// <summary>
    /// Plug-in entry the host queries for names, icons, help, docking and supported boards, and
    /// which builds the function generator panel for a device.
    /// </summary>
    public class PlugIn : global::PlugIn.IFeaturePlugin
    {
        private global::PlugIn.DeviceInformation devInfo;

        public System.Windows.Forms.UserControl AboutControl()
        {
            return new global::PlugIn.ctlAbout();
        }

        public string Name
        {
            get { return "Function Generator Feature"; }
        }

        public bool ShowLoadingSplash
        {
            get { return true; }
        }

        public string FeatureString
        {
            get { return "FunctionGenerator"; }
        }

        public string Label
        {
            get { return "Function Generator"; }
        }

        public string Title
        {
            get { return "Function Generator"; }
        }

        /// <summary>
        /// The Arbitrary Waveform feature names this key in its NoSimultaneous list.
        /// </summary>
        public string Key
        {
            get { return "funcgen"; }
        }

        /// <summary>
        /// Both features drive the same outputs, so they may not run together.
        /// </summary>
        public string[] NoSimultaneous
        {
            get { return new string[] { "arbitrarywaveform" }; }
        }

        /// <summary>
        /// Product names of the drivers whose devices have function generators.
        /// </summary>
        public string[] SupportedDevices
        {
            get { return new string[] { "Red IOBoard", "Blue IOBoard", "RED2 IOBoard", "Simulated IOBoard" }; }
        }

        public global::PlugIn.WindowInformation WindowInformation
        {
            get { return new global::PlugIn.WindowInformation(global::PlugIn.DockPosition.Top); }
        }

        public bool ShowInIconBar
        {
            get { return true; }
        }

        public bool ShowInDeviceMenu
        {
            get { return false; }
        }

        public global::PlugIn.DeviceInformation DeviceInfo
        {
            get { return devInfo; }
            set { devInfo = value; }
        }

        /// <summary>
        /// Each read builds a new Bitmap from the embedded resource; the caller owns it.
        /// </summary>
        public System.Drawing.Image Icon
        {
            get
            {
                Assembly _assembly = Assembly.GetExecutingAssembly();
                Stream imageStream = _assembly.GetManifestResourceStream("IOBoard_Feature_FunctionGenerator.function_generator.png");
                Bitmap _TempImage = new Bitmap(imageStream);
                return _TempImage;
            }
        }

        public System.Drawing.Image MouseOverIcon
        {
            get
            {
                Assembly _assembly = Assembly.GetExecutingAssembly();
                Stream imageStream = _assembly.GetManifestResourceStream("IOBoard_Feature_FunctionGenerator.function_generator_ro.png");
                Bitmap _TempImage = new Bitmap(imageStream);
                return _TempImage;
            }
        }

        public System.Drawing.Image MouseDownIcon
        {
            get
            {
                Assembly _assembly = Assembly.GetExecutingAssembly();
                Stream imageStream = _assembly.GetManifestResourceStream("IOBoard_Feature_FunctionGenerator.function_generator_press.png");
                Bitmap _TempImage = new Bitmap(imageStream);
                return _TempImage;
            }
        }

        public global::PlugIn.FeatureControl startFeature(global::PlugIn.DeviceInformation devInfo, global::PlugIn.IOBoardHost host)
        {
            // A new panel is created per start, bound to the given device and host.
            return new FunctionGenerator(this, devInfo, host);
        }

        /// <summary>
        /// Read by the FunctionGenerator constructor. Where the install key is absent (no
        /// installer has run), url stays null and the host offers no help entry for the feature.
        /// </summary>
        public global::PlugIn.helpInfo Help
        {
            get
            {
                global::PlugIn.helpInfo helpInfo = new global::PlugIn.helpInfo();
                RegistryKey regKey = Registry.LocalMachine.OpenSubKey("Software\\Selladex\\Mobile Studio Desktop");
                if (regKey != null)
                {
                    helpInfo.url = Path.Combine(regKey.GetValue("Path", "").ToString(), "mobile_studio_desktop.chm");
                }
                helpInfo.navigator = HelpNavigator.Topic;
                helpInfo.parameter = "functiongenerator.htm";
                return (helpInfo);
            }
        }

        public bool SupportsDevice(global::PlugIn.IDevice device)
        {
            // Always false, so matching relies on SupportedDevices names.
            return false;
        }
    }
}
