using System;
using NationalInstruments.VisaNS;

namespace IOBoard_Device_Blackfin
{
    /// <summary>
    /// The Blackfin ("Blue") IOBoards, found as raw USB resources through VISA.
    /// </summary>
    public class PlugIn : global::PlugIn.IDevicePlugin
    {
        // Raw USB resources of vendor 0x181C whose product ID starts with 0x20.
        private const string resourcePattern = "USB0::0x181C::0x20?*::RAW";

        private string m_strName = "Blue IOBoards";

        public string Name
        {
            get { return m_strName; }
            set { m_strName = value; }
        }

        public bool ShowLoadingSplash
        {
            get { return true; }
        }

        public object AboutControl()
        {
            return new global::PlugIn.ctlAbout();
        }

        public object AdvancedControl(global::PlugIn.DeviceInformation devInfo, global::PlugIn.IOBoardHost host)
        {
            return null;
        }

        /// <summary>
        /// An index at or beyond the count throws.
        /// </summary>
        private static UsbRaw session(int index)
        {
            return new UsbRaw(ResourceManager.GetLocalManager().FindResources(resourcePattern)[index]);
        }

        public global::PlugIn.IDevice Open(int index)
        {
            return new Device(session(index));
        }

        public string ProductName
        {
            get { return "Blue IOBoard"; }
        }

        public int AttachedDevicesCount
        {
            get
            {
                // -1 only when the VISA library is missing; no matching resource counts zero.
                try
                {
                    return ResourceManager.GetLocalManager().FindResources(resourcePattern).Length;
                }
                catch (DllNotFoundException)
                {
                    return -1;
                }
                catch
                {
                    return 0;
                }
            }
        }

        public void AttachedDeviceInfo(int index, ref int vID, ref int pID, ref string mfgName, ref string productName, ref string serNum)
        {
            // A failure, a bad index included, leaves the ref arguments as the caller passed them.
            try
            {
                UsbRaw device = session(index);
                vID = device.ManufacturerID;
                pID = device.ModelCode;
                mfgName = device.ManufacturerName;
                productName = device.ModelName;
                serNum = SerialNumber(device);
            }
            catch (Exception) { }
        }

        public string SerialNumber(int index)
        {
            return SerialNumber(session(index));
        }

        /// <summary>
        /// The USB string descriptor #3: a length and a type byte, then UTF-16 text.
        /// </summary>
        private static string SerialNumber(UsbRaw device)
        {
            byte[] serialNumData = device.ControlIn(0x80, 0x06, 0x0303, 0x00, 0x1A);
            return System.Text.Encoding.Unicode.GetString(serialNumData, 2, serialNumData.Length - 2);
        }

        /// <summary>
        /// The features Device implements; matching is exact and case-sensitive.
        /// </summary>
        public bool SupportsFeature(string featureDesc)
        {
            switch (featureDesc)
            {
                case "ResetDevice":
                case "UpgradeFirmware":
                case "Identify":
                case "ScopeCh1SelectInput":
                case "ScopeCh2SelectInput":
                case "ScopeTriggering":
                case "ScopeTriggerCh2":
                case "ScopeSoftwareACcoupling":
                case "ScopeSimultaneousSampling":
                case "ScopeCh1Disable":
                    return true;
            }
            return false;
        }

        public void registerForEvents(IntPtr hWnd)
        {
        }

        public void unregisterForEvents()
        {
        }

        public global::PlugIn.tri_version MinimumFirmwareVersion
        {
            get { return new global::PlugIn.tri_version() { Major = 2, Minor = 0, Revision = 0 }; }
        }

        public global::PlugIn.helpInfo Help
        {
            get { return new global::PlugIn.helpInfo(); }
        }

        public global::PlugIn.DeviceMenuItem[] DeviceMenuItems(global::PlugIn.IDevice device)
        {
            return null;
        }
    }
}
