using PlugIn;
using System.Windows.Forms;
using System.Drawing;
using Microsoft.Win32;

namespace IOBoard_Feature_AnalogIO
{
    public class PlugIn : IFeaturePlugin
    {
        #region IFeaturePlugin Members

        public UserControl AboutControl()
        {
            return new ctlAbout();
        }
        /// <summary>
        /// Get the name of the plugin
        /// </summary>
        public string Name
        {
            get { return "Analog I/O Feature"; }
        }

        /// <summary>
        /// Show a splash screen when plugin it is loaded
        /// </summary>
        public bool ShowLoadingSplash
        {
            get { return true; }
        }

        /// <summary>
        /// Get the feature string for the plugin
        /// </summary>
        public string FeatureString
        {
            get { return "AnalogIO"; }
        }

        /// <summary>
        /// What name should this plugin have in the GUI
        /// </summary>
        public string Label
        {
            get { return "Analog I/O"; }
        }

        /// <summary>
        /// Get the window title when this plugin is running
        /// </summary>
        public string Title
        {
            get { return "Analog I/O"; }
        }

        /// <summary>
        /// Get the unique key for the plugin
        /// </summary>
        public string Key
        {
            // Also used as the help topic file name base in Help, so keep the two in step.
            get { return "analogio"; }
        }

        /// <summary>
        /// Get the features that can't run at the same time the AnalogIO feature
        /// </summary>
        public string[] NoSimultaneous
        {
            // Keys of other features; the host is expected to match these against their Key
            // values, so they must stay lowercase like "analogio".
            get { return new string[] { "oscilloscope", "specanalyzer" }; }
        }

        /// <summary>
        /// Get the devices that this plugin supports
        /// </summary>
        public string[] SupportedDevices
        {
            // Device names are compared as whole strings, so spelling and case must match what the
            // device reports.
            get { return new string[] { "Red IOBoard", "Simulated IOBoard", "RED2 IOBoard"}; }
        }

        /// <summary>
        /// Provide information about how this window should show up in the GUI
        /// </summary>
        public WindowInformation WindowInformation
        {
            get
            {
                // Docked as a document tab rather than a side panel.
                WindowInformation windowInfo = new WindowInformation(DockPosition.Top);
                return windowInfo;
            }
        }

        /// <summary>
        /// Should this plugin show in the Icon Bar
        /// </summary>
        public bool ShowInIconBar
        {
            get { return true; }
        }

        /// <summary>
        /// Should a feature show up in the feature menu 
        /// (only applies to loaded features not plugins)
        /// </summary>
        public bool ShowInDeviceMenu
        {
            get { return false; }
        }

        /// <summary>
        /// Set by the host; null until assigned.
        /// </summary>
        DeviceInformation devInfo;
        public DeviceInformation DeviceInfo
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

        /// <summary>
        /// Icon image
        /// </summary>
        public Image Icon
        {
            get
            {
                System.Reflection.Assembly thisExe;
                thisExe = System.Reflection.Assembly.GetExecutingAssembly();

                // The resource name is the default namespace plus the file name, so renaming
                // either the namespace or the image breaks the lookup and passes null to Bitmap.
                System.IO.Stream file =
                    thisExe.GetManifestResourceStream("IOBoard_Feature_AnalogIO.analog_io.png");

                // The Bitmap keeps reading from this stream, so the stream is not disposed here;
                // each call returns a new image that the caller owns.
                Bitmap image = new Bitmap(file);
                return image;
            }
        }


        /// <summary>
        /// Image to show when the mouse is over the plugin button
        /// </summary>
        public Image MouseOverIcon
        {
            get
            {
                System.Reflection.Assembly thisExe;
                thisExe = System.Reflection.Assembly.GetExecutingAssembly();

                // Same resource pattern as Icon, using the rollover image.
                System.IO.Stream file = thisExe.GetManifestResourceStream("IOBoard_Feature_AnalogIO.analog_io_ro.png");
                Bitmap image = new Bitmap(file);
                return image;
            }
        }

        /// <summary>
        /// Image to show when the mouse is pressed on the plugin button
        /// </summary>
        public Image MouseDownIcon
        {
            get
            {
                System.Reflection.Assembly thisExe;
                thisExe = System.Reflection.Assembly.GetExecutingAssembly();

                // Same resource pattern as Icon, using the pressed image.
                System.IO.Stream file =
                    thisExe.GetManifestResourceStream("IOBoard_Feature_AnalogIO.analog_io_press.png");

                Bitmap image = new Bitmap(file);
                return image;
            }
        }

        /// <summary>
        /// What will launch when the feature is double-clicked
        /// </summary>
        public FeatureControl startFeature(DeviceInformation devInfo, IOBoardHost host)
        {
            // A new control is created on every launch, tied to the device and host passed in.
            return new AnalogIO(this, devInfo, host);
        }

        #endregion

        #region IPlugin Members

        /// <summary>
        /// Used to define help interface for the plugin
        /// </summary>
        public helpInfo Help
        {
            get
            {
                helpInfo info = new helpInfo();
                // The registry value named Path gives the install folder; the help file name is
                // appended to it. If the key is absent (no installer has run), url stays null.
                RegistryKey key = Registry.LocalMachine.OpenSubKey(@"Software\Selladex\Mobile Studio Desktop");
                if (key != null)
                    info.url = System.IO.Path.Combine(key.GetValue("Path", "").ToString(), "mobile_studio_desktop.chm");
                info.navigator = System.Windows.Forms.HelpNavigator.Topic;
                info.parameter = "analogio.htm";
                return info;
            }
        }

        #endregion

        public bool SupportsDevice(IDevice device)
        {
            // Always returns false; device support is declared through SupportedDevices instead.
            return false;
        }
    }
}
