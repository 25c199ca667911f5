/*
 * Host-facing plugin that turns ports handed out by the host's port manager into Device objects.
 * The manager must be set through DevicePortManager before any device can be found. The count,
 * Open and AttachedDeviceInfo calls then drain its ports into a growing cache, so an index, once
 * given, keeps pointing at the same device.
 */
using System;
using System.Collections.Generic;
using PlugIn;

// This is the scope of the plugin calls.
namespace IOBoard_Device_REDWexp
{
    // The class which defines the plugin.
    public class PlugIn : global::PlugIn.IWirelessPlugin, IDevicePlugin
    {
        private string m_strName = "Red Wireless Boards";
        IDevicePortManager manager;

        /// <summary>
        /// Only grows; nothing removes entries.
        /// </summary>
        List<IDevice> deviceCache = new List<IDevice>();
        
        public PlugIn()
        {
			try {
				// Clears this product's per-user registry subkey each time the plugin is
				// constructed; a failure, such as a missing key, throws and is ignored.
				Microsoft.Win32.Registry.CurrentUser.DeleteSubKey("Software\\Selladex\\Mobile Studio Desktop\\Devices\\" + ProductName);
			}
			catch (Exception) {
				// Nothing to do if the subkey's not there.
			}
        }

        public string Name
        {
            get { return "Wireless Expansion REVC"; }
        }

        public string ProductName
        {
            get { return "WEXPDeviceBlack"; }
        }
        
        public bool ShowLoadingSplash
        {
            get { return true; }
        }

        public int AttachedDevicesCount
        {
            get 
            {
                // Reading the count also adopts any new ports.
                LoadNewDevices();
                return deviceCache.Count;
            }
        }

        public global::PlugIn.tri_version MinimumFirmwareVersion
        {
            get { return new global::PlugIn.tri_version(); }
        }

        public global::PlugIn.helpInfo Help
        {
            get { return new global::PlugIn.helpInfo(); }

        }

        public global::PlugIn.DeviceMenuItem[] DeviceMenuItems(IDevice device)
        {
            return null;
        }


        public object AboutControl()
        {
            return new ctlAbout();
        }

        public object AdvancedControl(DeviceInformation devInfo, IOBoardHost host)
        {
            return null;
        }

        public IDevice Open(int index)
        {
            LoadNewDevices();
            return deviceCache[index];
        }

        public string SerialNumber(int index)
        {
            // Unlike Open, this loads no new ports, so index must already be in the cache.
            return deviceCache[index].SerialNumber();
        }

        public bool SupportsFeature(string featureDesc)
        {
            // Case-sensitive exact match; only "RangeFinder" is reported as supported.
            if ( String.Compare( featureDesc, "RangeFinder" ) == 0 )
                return true;

            return false;
        }
        public void AttachedDeviceInfo(int index, ref int vID, ref int pID, ref string mfgName, ref string productName, ref string serNum)
        {
            Open(index).AttachedDeviceInfo(ref vID, ref pID, ref mfgName, ref productName, ref serNum);
        }

        private void LoadNewDevices()
        {
            // With no manager set, nothing is loaded and the cache stays as it is.
            if (manager != null)
            {
                // Index 0 is always taken, so the loop runs until the manager has no ports left.
                while (manager.numPorts() > 0)
                {
                    // Each port becomes a SerialComPort link wrapped in a Device that keeps a
                    // reference back to this plugin.
                    ICommunication com = new IOBoard_Device_REDWexp.SerialComPort(manager.takePort(0));
                    deviceCache.Add(new Device(com, this));
                }
            }
        }

        public IDevicePortManager DevicePortManager
        {
            set { manager = value; }
        }
    }
}
