/*
 * Describes the Digital I/O feature to a plug-in host. It supplies fixed names, a key, a feature
 * string, a list of supported device names, a floating window placement and visibility flags. It
 * also loads three icons from embedded PNG resources. startFeature creates the DigitalIO control
 * from the device and host it is given. Help builds the help-file location from a local-machine
 * registry value and targets the digitalio topic page.
 */
using System.Drawing;
using System.Reflection;
using System.IO;
using System.Windows.Forms;
using Microsoft.Win32;

namespace IOBoard_Feature_DigitalIO
{
    public class PlugIn : global::PlugIn.IFeaturePlugin
    {
        /// <summary>
        /// Holds whatever the host assigns through DeviceInfo; startFeature uses its own parameter
        /// instead of this field.
        /// </summary>
        private global::PlugIn.DeviceInformation devInfo;

        public System.Windows.Forms.UserControl AboutControl()
        {
            return new global::PlugIn.ctlAbout();
        }

        public string Name
        {
            get
            {
                return "Digital I/O Feature";
            }
        }

        public bool ShowLoadingSplash
        {
            get { return true; }
        }

        public string FeatureString
        {
            get
            {
                return "DigitalIO";
            }
        }

        public string Label
        {
            get
            {
                return "Digital I/O";
            }
        }

        public string Title
        {
            get
            {
                return "Digital I/O";
            }
        }

        public string Key
        {
            get
            {
                return "digitalio";
            }
        }

        public string[] NoSimultaneous
        {
            get
            {
                // Returns null rather than an empty array, so any reader of this property must
                // handle null.
                return null;
            }
        }

        public string[] SupportedDevices
        {
            get
            {
                // A new array is built on each read, so a caller that changes it doesn't affect
                // later reads.
                return new string[] { "Red IOBoard", "Blue IOBoard", "RED2 IOBoard", "Simulated IOBoard", "WEXPDeviceBlack" };
            }
        }

        public global::PlugIn.WindowInformation WindowInformation
        {
            get
            {
                // A new placement object is created on each read, always requesting a floating
                // window.
                return new global::PlugIn.WindowInformation(global::PlugIn.DockPosition.Floating);
            }
        }

        public bool ShowInIconBar
        {
            get
            {
                return true;
            }
        }

        public bool ShowInDeviceMenu
        {
            get
            {
                return false;
            }
        }

        public global::PlugIn.DeviceInformation DeviceInfo
        {
            get
            {
                return devInfo;
            }
            set
            {
                devInfo = value;
            }
        }

        public System.Drawing.Image Icon
        {
            get
            {
                // Each read builds a new Bitmap from the embedded resource, named by the default
                // namespace plus the file name. If the name matches no resource, the stream is
                // null and constructing the Bitmap fails.
                Assembly _assembly = Assembly.GetExecutingAssembly();
                Stream imageStream = _assembly.GetManifestResourceStream("IOBoard_Feature_DigitalIO.digital_io.png");
                Bitmap _TempImage = new Bitmap(imageStream);
                return _TempImage;
            }
        }

        public System.Drawing.Image MouseOverIcon
        {
            get
            {
                Assembly _assembly = Assembly.GetExecutingAssembly();
                // Same loading pattern, for the mouse-over image.
                Stream imageStream = _assembly.GetManifestResourceStream("IOBoard_Feature_DigitalIO.digital_io_ro.png");
                Bitmap _TempImage = new Bitmap(imageStream);
                return _TempImage;
            }
        }

        public System.Drawing.Image MouseDownIcon
        {
            get
            {
                Assembly _assembly = Assembly.GetExecutingAssembly();
                // Same loading pattern, for the pressed image.
                Stream imageStream = _assembly.GetManifestResourceStream("IOBoard_Feature_DigitalIO.digital_io_press.png");
                Bitmap _TempImage = new Bitmap(imageStream);
                return _TempImage;
            }
        }

        public global::PlugIn.FeatureControl startFeature(global::PlugIn.DeviceInformation devInfo, global::PlugIn.IOBoardHost host)
        {
            // Each call creates a separate control bound to the given device and host, and passes
            // this plug-in along.
            DigitalIO control = new DigitalIO(this, devInfo, host);
            return control;
        }

        public global::PlugIn.helpInfo Help
        {
            get
            {
                global::PlugIn.helpInfo helpInfo = new global::PlugIn.helpInfo();

                // Reads the install path from the local machine registry; if the key is absent
                // (no installer has run) url stays null.
                RegistryKey regKey = Registry.LocalMachine.OpenSubKey("Software\\Selladex\\Mobile Studio Desktop");
                if (regKey != null)
                    helpInfo.url = Path.Combine(regKey.GetValue("Path", "").ToString(), "mobile_studio_desktop.chm");
                // Topic navigation opens the page named in parameter inside the help file.
                helpInfo.navigator = HelpNavigator.Topic;
                helpInfo.parameter = "digitalio.htm";

                return(helpInfo);
            }
        }

        public bool SupportsDevice(global::PlugIn.IDevice device)
        {
            // Answers false for every device, whatever is passed in.
            return false;
        }
    }
}
