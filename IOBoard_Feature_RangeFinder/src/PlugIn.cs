/*
 * Describes the range finder feature to the host: fixed names and keys, splash and icon-bar
 * choices, three button images taken from embedded resources, and which devices it can drive. The
 * host checks a device with SupportsDevice, then calls startFeature with that device's information
 * to get the RangeFinder control, which opens the device itself.
 */
using System;
using System.IO;
using System.Reflection;
using System.Drawing;
using System.Windows.Forms;
using PlugIn;

namespace IOBoard_Feature_RangeFinder
{
    public class PlugIn : IFeaturePlugin
    {
        public UserControl AboutControl()
        {
            return new ctlAbout();
        }

        public string Name
        {
            get { return "Range Finder Feature"; }
        }

        public bool ShowLoadingSplash
        {
            get { return true; }
        }

        public String FeatureString
        {
            get { return "RangeFinder"; }
        }

        public String Label
        {
            get { return "RangeFinder"; }
        }

        public string Title
        {
            get { return "RangeFinder"; }
        }

        public string Key
        {
            get { return "RangeFinder"; }
        }

        public string[] NoSimultaneous
        {
            // Empty list: no other feature key is named as unable to run alongside this one.
            get { return new String[] { }; }
        }

        public string[] SupportedDevices
        {
            get
            {
                return new string[] { "WEXPDeviceBlack" };
            }
        }

        /// <summary>
        /// Accepts any device object that implements IRangeFinderResource, the interface
        /// RangeFinder casts the opened device to; the SupportedDevices list is not consulted here.
        /// </summary>
        public Boolean SupportsDevice(IDevice device)
        {
            if (device is IRangeFinderResource)
            {
                return true;
            }
            return false;
        }

        public WindowInformation WindowInformation
        {
            get
            {
                return new WindowInformation(DockPosition.None);
            }
        }


        public bool ShowInIconBar
        {
            get { return true; }
        }

        public bool ShowInDeviceMenu
        {
            get { return false; }
        }

        public global::System.Drawing.Image Icon
        {
            get
            {
                // Each get builds a new Bitmap from the embedded image, so every caller gets its
                // own object; the name must match the assembly's manifest resource name exactly,
                // because an unknown name yields a null stream and the Bitmap constructor then
                // fails.
                System.Reflection.Assembly myAssembly = System.Reflection.Assembly.GetExecutingAssembly();
                Stream myStream = myAssembly.GetManifestResourceStream("IOBoard_Feature_RangeFinder.device_update.png");
                Bitmap myBitmap = new global::System.Drawing.Bitmap(myStream);
                return (myBitmap);
            }
        }


        public global::System.Drawing.Image MouseOverIcon
        {
            get
            {
                System.Reflection.Assembly myAssembly = System.Reflection.Assembly.GetExecutingAssembly();
                // Same loading as Icon, with the rollover image.
                Stream myStream = myAssembly.GetManifestResourceStream("IOBoard_Feature_RangeFinder.device_update_ro.png");
                Bitmap myBitmap = new global::System.Drawing.Bitmap(myStream);
                return (myBitmap);
            }
        }


        public global::System.Drawing.Image MouseDownIcon
        {
            get
            {
                System.Reflection.Assembly myAssembly = System.Reflection.Assembly.GetExecutingAssembly();
                // Same loading as Icon, with the pressed image.
                Stream myStream = myAssembly.GetManifestResourceStream("IOBoard_Feature_RangeFinder.device_update_press.png");
                Bitmap myBitmap = new global::System.Drawing.Bitmap(myStream);
                return (myBitmap);
            }
        }

        public helpInfo Help
        {
            get
            {
                return new helpInfo();
            }
        }


        public FeatureControl startFeature(DeviceInformation devInfo, IOBoardHost host)
        {
            // Each call makes a new control for the given device; that control's constructor opens
            // the device through host, so one plug-in instance can serve several devices.
            return new RangeFinder(this, devInfo, host);
        }
    }
}
