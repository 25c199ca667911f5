/*
 * When the dialog loads, it builds label and value rows from the plugin's Device and its VISA
 * session and passes them to the base list form. The public USBDevice field is not set by the
 * constructor, so the caller must assign it before the form loads.
 */
using System;
using PlugIn;
using NationalInstruments.VisaNS;

namespace IOBoard_Device_Blackfin
{
    /// <summary>
    /// Dialog listing what the board reports about itself: USB identity, serial number, firmware
    /// and hardware revisions and its power source.
    /// </summary>
    class frmDeviceInfo : frmDeviceInfoList
    {
        public UsbRaw USBDevice;
        private Device device;

        public frmDeviceInfo(IOBoardDevice dev)
        {
            // The cast throws InvalidCastException if dev is not this plugin's Device.
            device = (Device)dev;
            Load += new EventHandler(frmDeviceInfo_Load);
        }

        private void frmDeviceInfo_Load(object sender, EventArgs e)
        {
            // The firmware version is read once, so major and minor come from the same read.
            tri_version ver = device.FirmwareVersion;
            // Firmware shows major in hex and minor as two hex digits; for example, Major 2 and
            // Minor 5 give "2.05".
            string[][] rows = {
                new string[] { "Product", USBDevice.ModelName },
                new string[] { "Manufacturer", USBDevice.ManufacturerName },
                new string[] { "Vendor ID", "0x" + USBDevice.ManufacturerID.ToString("X4") },
                new string[] { "Product ID", "0x" + USBDevice.ModelCode.ToString("X4") },
                new string[] { "Serial Number", device.SerialNumber() },
                new string[] { "Firmware", ver.Major.ToString("X") + "." + ver.Minor.ToString("X2") },
                new string[] { "Hardware Revision", device.HardwareRevision.ToString() },
                new string[] { "Power", device.IsOnExternalPower ? "External supply" : "USB" },
                new string[] { "USB Resource", USBDevice.ResourceName } };
            AddRows(rows);
        }
    }
}
