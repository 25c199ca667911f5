/*
 * Entry point the host uses to find RED2 boards, open them and query what they support. The
 * enumeration methods each ask the VISA resource manager afresh for raw USB resources matching one
 * pattern. A device index is therefore just a position in that list and stays meaningful only
 * while the set of attached boards does not change between calls. Open wraps the chosen resource
 * in a Device. DeviceMenuItems builds an Audio menu whose click and poll delegates each get the
 * Device from the host again by its DeviceInformation and act on its AudioOut.
 */
using System;
using System.Windows.Forms;
using System.Drawing.Design;
using NationalInstruments.VisaNS;

namespace IOBoard_Device_RED2
{
    public class PlugIn : global::PlugIn.IDevicePlugin
    {
        #region Variables

        /// <summary>
        /// Starts as the fixed display name set in the constructor; the public setter can replace
        /// it.
        /// </summary>
        private string        m_strName;		// Plug-In name - displayed in interface

        #endregion

        public PlugIn()
        {
            m_strName = "RED2 IOBoards";
        }

        #region Properties

        /// <summary>
        /// Get and set the Plug-In name.
        /// </summary>
        public string Name
        {
            get { return m_strName; }
            set { m_strName = value; }
        }

        public bool ShowLoadingSplash
        {
            get { return true; }
        }

        #endregion  //Properties

        #region USB IDevicePlugin Interface Implementation

        /// <summary>
        /// Returns a new about control on every call.
        /// </summary>
        public object AboutControl()
        {
            return (object)new global::PlugIn.ctlAbout();
        }

        /// <summary>
        /// Returns a new advanced-settings control per call, built on the given device information
        /// and host.
        /// </summary>
        public object AdvancedControl(global::PlugIn.DeviceInformation devInfo, global::PlugIn.IOBoardHost host)
        {
            return (object)new ctlAdvanced(devInfo, host);
        }

        /// <summary>
        /// The pattern matches raw USB resources of one vendor ID whose remaining text starts with
        /// 0x21. The index is a position in the FindResources result, and an index past its end
        /// throws IndexOutOfRangeException.
        /// </summary>
        public global::PlugIn.IDevice Open(int index)
        {
            // Find all the RED2UsbRaw devices, open the one that matches the index, and return it
            ResourceManager resman = ResourceManager.GetLocalManager();
            string[] resources = resman.FindResources("USB0::0x181C::0x21?*::RAW");
            RED2UsbRaw device = new RED2UsbRaw(resources[index]);
            // The USB handle passes to the Device, which disposes it in Close.
            return new Device(device);
        }

        public string ProductName
        {
            get { return "RED2 IOBoard"; }
        }

        /// <summary>
        /// Returns -1 when the VISA library cannot be loaded, so the host can tell that apart from
        /// no boards; any other failure leaves the count at 0.
        /// </summary>
        public int AttachedDevicesCount
        {
            get
            {
                int count=0;
                try
                {
                    ResourceManager resman = ResourceManager.GetLocalManager();
                    string[] resources = resman.FindResources("USB0::0x181C::0x21?*::RAW");
                    count = resources.Length;
                }
                catch (DllNotFoundException)
                {
                    // FindResources() may throw DllNotFoundException if the user doesn't have the visa64.dll installed.
                    return -1;
                }
                catch
                {}
                return count;
            }
        }

        /// <summary>
        /// Same identity read as Device.AttachedDeviceInfo, but on a fresh USB handle for the given
        /// index. Every exception is swallowed, leaving the ref arguments as far as they had been
        /// filled; they stay unchanged when the index is out of range.
        /// </summary>
        public void AttachedDeviceInfo( int index, ref int vID, ref int pID, ref string mfgName, ref string productName, ref string serNum )
        {
            try
            {
                ResourceManager resman = ResourceManager.GetLocalManager();
                string[] resources = resman.FindResources("USB0::0x181C::0x21?*::RAW");
                RED2UsbRaw device = new RED2UsbRaw(resources[index]);
                vID = device.ManufacturerID;
                pID = device.ModelCode;
                mfgName = device.ManufacturerName;
                productName = device.ModelName;
                //Read the serial number from the USB String Descriptor
                byte[] serialNumData = device.ControlIn(0x80, 0x06, 0x0303, 0x00, 0x1A);
                serNum = System.Text.Encoding.Unicode.GetString(serialNumData, 2, serialNumData.Length - 2);
            }
            catch(Exception ) {}
        }

        /// <summary>
        /// Returns the one-element array {2} for every index, and the catch branch builds the same
        /// array.
        /// </summary>
        public int[] attachedDaughterboards(int index)
        {
            int [] dta;
            try
            {
                //The version 2 board has no daughterboards 
                dta = new int[1];
                dta[0] = 2;
                return dta;
            }
            catch (NotImplementedException)  
            {
                dta = new int[1];
                dta[0] = 2;
                return dta;
            }
        }

        /// <summary>
        /// Decodes the serial number like AttachedDeviceInfo but without exception handling, so a
        /// bad index or a failed transfer reaches the caller.
        /// </summary>
        public string SerialNumber(int index)
        {
            ResourceManager resman = ResourceManager.GetLocalManager();
            string[] resources = resman.FindResources("USB0::0x181C::0x21?*::RAW");
            RED2UsbRaw device = new RED2UsbRaw(resources[index]);
            //Read the serial number from the USB String Descriptor
            byte[] serialNumData = device.ControlIn(0x80, 0x06, 0x0303, 0x00, 0x1A);
            return System.Text.Encoding.Unicode.GetString(serialNumData, 2, serialNumData.Length - 2);
        }

        /// <summary>
        /// Compares case-sensitively against a fixed list. PWMperiod, PWMoutputpin and
        /// IndependentChannels are listed but answer false, and any unlisted name, null included,
        /// also returns false.
        /// </summary>
        public bool SupportsFeature( string featureDesc )
        {
            //Events:
            if( string.Compare(featureDesc,"Events")==0 )
                return true;
            //ResetDevice
            if( string.Compare(featureDesc,"ResetDevice")==0 )
                return true;
            //Firmware Upgrade
            if( string.Compare(featureDesc,"UpgradeFirmware")==0 )
                return true;             
            // Calibration
            if( string.Compare(featureDesc,"AnalogCalibration")==0 )
                return true;
            // Identify
            if( string.Compare(featureDesc,"Identify")==0 )
                return true;
            // Analog Output
            if( string.Compare(featureDesc,"AnalogOut")==0 )
                return true;
            // PWM period
            if (string.Compare(featureDesc, "PWMperiod") == 0)
                return false;
            // PWM 2nd pin
            if (string.Compare(featureDesc, "PWMoutputpin") == 0)
                return false;
            // Select scope inputs
            if (string.Compare(featureDesc, "ScopeCh1SelectInput") == 0)
                return true;
            if (string.Compare(featureDesc, "ScopeCh2SelectInput") == 0)
                return true;
            // Scope Triggering
            if (string.Compare(featureDesc, "ScopeTriggering") == 0)
                return true;
            if (string.Compare(featureDesc, "ScopeTriggerCh2") == 0)
                return true;
            if (string.Compare(featureDesc, "ScopeTriggerExternal") == 0)
                return true;
            if (string.Compare(featureDesc, "ScopeTriggerExternalSelectPin") == 0)
                return true;           
            if (string.Compare(featureDesc, "ScopeSoftwareACcoupling") == 0)
                return true;
            if (string.Compare(featureDesc, "ScopeSimultaneousSampling") == 0)
                return true;
            if (string.Compare(featureDesc, "ScopeCh1Disable") == 0)
                return true;
            if (string.Compare(featureDesc, "IndependentChannels") == 0)
                return false;   //Obsolete
            if (string.Compare(featureDesc, "ADCSampleRateSwitching") == 0)
                return true;
            //else
            return false;
        }
        public void registerForEvents( IntPtr hWnd )
        {
        }

        public void unregisterForEvents()
        {
        }

        /// <summary>
        /// Same uppercase-only hex parsing as the helper in Device: each character shifts in four
        /// bits, and anything other than '1' to '9' or 'A' to 'F' adds zero, so "0A" gives 10 and
        /// "a" gives 0.
        /// </summary>
        private UInt32 AsciiHexToUInt( string str )
        {
            UInt32 result = 0;

            for (int i = 0; i < str.Length; i++)
            {
                result = result << 4;

                if (str.Substring(i, 1).Equals("1"))
                {
                    result = result | 0x01;
                }
                if (str.Substring(i, 1).Equals("2"))
                {
                    result = result | 0x02;
                }
                if (str.Substring(i, 1).Equals("3"))
                {
                    result = result | 0x03;
                }
                if (str.Substring(i, 1).Equals("4"))
                {
                    result = result | 0x04;
                }
                if (str.Substring(i, 1).Equals("5"))
                {
                    result = result | 0x05;
                }
                if (str.Substring(i, 1).Equals("6"))
                {
                    result = result | 0x06;
                }
                if (str.Substring(i, 1).Equals("7"))
                {
                    result = result | 0x07;
                }
                if (str.Substring(i, 1).Equals("8"))
                {
                    result = result | 0x08;
                }
                if (str.Substring(i, 1).Equals("9"))
                {
                    result = result | 0x09;
                }
                if (str.Substring(i, 1).Equals("A"))
                {
                    result = result | 0x0A;
                }
                if (str.Substring(i, 1).Equals("B"))
                {
                    result = result | 0x0B;
                }
                if (str.Substring(i, 1).Equals("C"))
                {
                    result = result | 0x0C;
                }
                if (str.Substring(i, 1).Equals("D"))
                {
                    result = result | 0x0D;
                }
                if (str.Substring(i, 1).Equals("E"))
                {
                    result = result | 0x0E;
                }
                if (str.Substring(i, 1).Equals("F"))
                {
                    result = result | 0x0F;
                }
            }

            return result;
        }

        /// <summary>
        /// Reported as 1.32 with Revision 0; in Device's Major*256 + Minor form that is 288, above
        /// both its 258 and 277 checks.
        /// </summary>
        public global::PlugIn.tri_version MinimumFirmwareVersion
        {
            get
            {
                return new global::PlugIn.tri_version()
                {
                    Major = 1,
                    Minor = 32,
                    Revision = 0
                };
            }
        }

        /// <summary>
        /// A plain value type whose fields are all strings or uints, so a copy shares no mutable
        /// state with the original.
        /// </summary>
        internal struct FirmwareFile
        {
            public string Path;
            public string Model;
            public uint VersionMajor;
            public uint VersionMinor;
        }

        /// <summary>
        /// Returns a default-constructed helpInfo on every call.
        /// </summary>
        public global::PlugIn.helpInfo Help
        {
            get
            {
                return new global::PlugIn.helpInfo();
            }
        }

        /// <summary>
        /// The Audio menu built from the DeviceMenu_* handlers below: amplifier on/off, a source and
        /// a volume popup per side, and the headphone jack. Checks are polled from the board.
        /// </summary>
        public global::PlugIn.DeviceMenuItem[] DeviceMenuItems(global::PlugIn.IDevice device)
        {
            // The cast needs a Device from this plug-in, and any other IDevice throws
            // InvalidCastException. The left and right source names are read once, when the menu
            // is built.
            global::PlugIn.IOBoardAudioOut audio = ((Device)device).AudioOut;
            global::PlugIn.DeviceMenuItem[] sourcesLeft = new global::PlugIn.DeviceMenuItem[audio.SourceListLeft.Length];
            global::PlugIn.DeviceMenuItem[] sourcesRight = new global::PlugIn.DeviceMenuItem[audio.SourceListRight.Length];
            for (int i = 0; i < sourcesLeft.Length; i++)
            {
                // Declared inside the loop so each poll lambda captures its own source name;
                // capturing the loop counter instead would leave every item looking at the final
                // index.
                string source = audio.SourceListLeft[i];
                // The click handler sets the source from its text argument, while this poll checks
                // the item when the board's current left source equals the captured name.
                sourcesLeft[i] = menuItem(source, DeviceMenu_AudioSourceLeft, (d, h) => audioOf(d, h).SourceLeft == source);
            }
            for (int i = 0; i < sourcesRight.Length; i++)
            {
                string source = audio.SourceListRight[i];
                sourcesRight[i] = menuItem(source, DeviceMenu_AudioSourceRight, (d, h) => audioOf(d, h).SourceRight == source);
            }

            // Builds one top-level Audio popup. Each poll lambda reopens the device through the
            // host and reads the live setting, so check marks reflect the board at poll time. The
            // headphones item has a poll but no click handler.
            return new global::PlugIn.DeviceMenuItem[] {
                menuPopup("Audio",
                    menuItem("Amplifier Enabled", DeviceMenu_AudioAmpEnabled, (d, h) => audioOf(d, h).Enabled),
                    menuPopup("Left Source", sourcesLeft),
                    menuPopup("Right Source", sourcesRight),
                    menuPopup("Left Volume",
                        menuItem("Full", DeviceMenu_AudioLeftVolFull, (d, h) => audioOf(d, h).VolumeLeft == global::PlugIn.VolumeSetting.Full),
                        menuItem("Medium", DeviceMenu_AudioLeftVolMed, (d, h) => audioOf(d, h).VolumeLeft == global::PlugIn.VolumeSetting.Med),
                        menuItem("Low", DeviceMenu_AudioLeftVolLow, (d, h) => audioOf(d, h).VolumeLeft == global::PlugIn.VolumeSetting.Low),
                        menuItem("Mute", DeviceMenu_AudioLeftVolMute, (d, h) => audioOf(d, h).VolumeLeft == global::PlugIn.VolumeSetting.Mute)),
                    menuPopup("Right Volume",
                        menuItem("Full", DeviceMenu_AudioRightVolFull, (d, h) => audioOf(d, h).VolumeRight == global::PlugIn.VolumeSetting.Full),
                        menuItem("Medium", DeviceMenu_AudioRightVolMed, (d, h) => audioOf(d, h).VolumeRight == global::PlugIn.VolumeSetting.Med),
                        menuItem("Low", DeviceMenu_AudioRightVolLow, (d, h) => audioOf(d, h).VolumeRight == global::PlugIn.VolumeSetting.Low),
                        menuItem("Mute", DeviceMenu_AudioRightVolMute, (d, h) => audioOf(d, h).VolumeRight == global::PlugIn.VolumeSetting.Mute)),
                    menuItem("Headphones Connected", null, DeviceMenu_HeadphonesConnected))
            };
        }

        /// <summary>
        /// Shared by the poll lambdas: asks the host for the device described by devInfo and casts
        /// it to Device, throwing InvalidCastException for any other device type.
        /// </summary>
        private static global::PlugIn.IOBoardAudioOut audioOf(global::PlugIn.DeviceInformation devInfo, global::PlugIn.IOBoardHost host)
        {
            return ((Device)host.OpenDevice(devInfo)).AudioOut;
        }

        /// <summary>
        /// Builds a checkable leaf item; click may be null, as it is for the headphones item.
        /// </summary>
        private static global::PlugIn.DeviceMenu_CheckedItem menuItem(string label,
            global::PlugIn.DeviceMenu_CheckedItem.HandleCheckedItemClick click, global::PlugIn.DeviceMenu_CheckedItem.HandleCheckedItemPoll poll)
        {
            global::PlugIn.DeviceMenu_CheckedItem item = new global::PlugIn.DeviceMenu_CheckedItem();
            item.Label = label;
            item.MenuClickHandler = click;
            item.MenuPollHandler = poll;
            return item;
        }

        /// <summary>
        /// params lets the menu tree be written as nested calls, and the array becomes the popup's
        /// children in the given order.
        /// </summary>
        private static global::PlugIn.DeviceMenu_StandardItem menuPopup(string label, params global::PlugIn.DeviceMenuItem[] subItems)
        {
            global::PlugIn.DeviceMenu_StandardItem item = new global::PlugIn.DeviceMenu_StandardItem();
            item.Label = label;
            item.SubItems = subItems;
            return item;
        }

        /// <summary>
        /// Unlike the other handlers, it acts on both checking and unchecking and passes the new
        /// checked state straight to the amplifier.
        /// </summary>
        public void DeviceMenu_AudioAmpEnabled(global::PlugIn.DeviceInformation devInfo, global::PlugIn.IOBoardHost host,
            bool enabled, string text)
        {
            Device device = (Device)host.OpenDevice(devInfo);
            device.AudioOut.Enabled = enabled;
        }

        /// <summary>
        /// Acts only when the item becomes checked, so unchecking the current source does nothing;
        /// the new source is the text argument.
        /// </summary>
        public void DeviceMenu_AudioSourceLeft(global::PlugIn.DeviceInformation devInfo, global::PlugIn.IOBoardHost host,
            bool enabled, string text)
        {
            if (!enabled)
                return;

            Device device = (Device)host.OpenDevice(devInfo);
            device.AudioOut.SourceLeft = text;
        }

        public void DeviceMenu_AudioSourceRight(global::PlugIn.DeviceInformation devInfo, global::PlugIn.IOBoardHost host,
            bool enabled, string text)
        {
            if (!enabled)
                return;

            Device device = (Device)host.OpenDevice(devInfo);
            device.AudioOut.SourceRight = text;
        }

        /// <summary>
        /// The volume handlers share one pattern: ignore unchecking, get the device from the host,
        /// and set one fixed level on one side.
        /// </summary>
        public void DeviceMenu_AudioLeftVolFull(global::PlugIn.DeviceInformation devInfo, global::PlugIn.IOBoardHost host,
            bool enabled, string text)
        {
            if (!enabled)
                return;

            Device device = (Device)host.OpenDevice(devInfo);
            device.AudioOut.VolumeLeft = global::PlugIn.VolumeSetting.Full;
        }

        public void DeviceMenu_AudioLeftVolMed(global::PlugIn.DeviceInformation devInfo, global::PlugIn.IOBoardHost host,
            bool enabled, string text)
        {
            if (!enabled)
                return;

            Device device = (Device)host.OpenDevice(devInfo);
            device.AudioOut.VolumeLeft = global::PlugIn.VolumeSetting.Med;
        }

        public void DeviceMenu_AudioLeftVolLow(global::PlugIn.DeviceInformation devInfo, global::PlugIn.IOBoardHost host,
            bool enabled, string text)
        {
            if (!enabled)
                return;

            Device device = (Device)host.OpenDevice(devInfo);
            device.AudioOut.VolumeLeft = global::PlugIn.VolumeSetting.Low;
        }

        public void DeviceMenu_AudioLeftVolMute(global::PlugIn.DeviceInformation devInfo, global::PlugIn.IOBoardHost host,
            bool enabled, string text)
        {
            if (!enabled)
                return;

            Device device = (Device)host.OpenDevice(devInfo);
            device.AudioOut.VolumeLeft = global::PlugIn.VolumeSetting.Mute;
        }

        /// <summary>
        /// Right-side counterparts of the left volume handlers, each setting VolumeRight instead.
        /// </summary>
        public void DeviceMenu_AudioRightVolFull(global::PlugIn.DeviceInformation devInfo, global::PlugIn.IOBoardHost host,
            bool enabled, string text)
        {
            if (!enabled)
                return;

            Device device = (Device)host.OpenDevice(devInfo);
            device.AudioOut.VolumeRight = global::PlugIn.VolumeSetting.Full;
        }

        public void DeviceMenu_AudioRightVolMed(global::PlugIn.DeviceInformation devInfo, global::PlugIn.IOBoardHost host,
            bool enabled, string text)
        {
            if (!enabled)
                return;

            Device device = (Device)host.OpenDevice(devInfo);
            device.AudioOut.VolumeRight = global::PlugIn.VolumeSetting.Med;
        }

        public void DeviceMenu_AudioRightVolLow(global::PlugIn.DeviceInformation devInfo, global::PlugIn.IOBoardHost host,
            bool enabled, string text)
        {
            if (!enabled)
                return;

            Device device = (Device)host.OpenDevice(devInfo);
            device.AudioOut.VolumeRight = global::PlugIn.VolumeSetting.Low;
        }

        public void DeviceMenu_AudioRightVolMute(global::PlugIn.DeviceInformation devInfo, global::PlugIn.IOBoardHost host,
            bool enabled, string text)
        {
            if (!enabled)
                return;

            Device device = (Device)host.OpenDevice(devInfo);
            device.AudioOut.VolumeRight = global::PlugIn.VolumeSetting.Mute;
        }

        /// <summary>
        /// Poll-only handler that reports the audio output's headphone detection to its menu item.
        /// </summary>
        public bool DeviceMenu_HeadphonesConnected(global::PlugIn.DeviceInformation devInfo, global::PlugIn.IOBoardHost host)
        {
            Device device = (Device)host.OpenDevice(devInfo);
            return device.AudioOut.HeadphonesConnected;
        }

        #endregion  //IDevicePlugin Interface
    }
}
