/*
 * Fills the shared Device Info list with what the board reports, read when the form loads: the USB
 * product, maker, vendor and product ids and resource name come from USBDevice, and the serial
 * number, firmware, hardware revision and calibration state come from the Device. The constructor
 * does not set USBDevice, so the creator must assign it before the form is shown.
 */
using NationalInstruments.VisaNS;

namespace IOBoard_Device_RED2
{
    /// <summary>
    /// Dialog listing what the board reports about itself: USB identity, serial number, firmware
    /// and hardware revisions and whether an analog calibration is stored.
    /// </summary>
    internal class frmDeviceInfo : global::PlugIn.frmDeviceInfoList
    {
        public RED2UsbRaw USBDevice;
        private Device device;

        public frmDeviceInfo(Device dev)
        {
            device = dev;
            // Building the rows on Load, not in the constructor, lets USBDevice be assigned after
            // construction.
            this.Load += new System.EventHandler(this.frmDeviceInfo_Load);
        }

        private void frmDeviceInfo_Load(object sender, System.EventArgs e)
        {
            // The firmware shows the major part in hex and the minor part as two hex digits, so
            // Major 1 with Minor 0x0A reads "1.0A".
            global::PlugIn.tri_version ver = device.FirmwareVersion;
            string[][] rows = {
                new string[] { "Product", USBDevice.ModelName },
                new string[] { "Manufacturer", USBDevice.ManufacturerName },
                new string[] { "Vendor ID", "0x" + USBDevice.ManufacturerID.ToString("X4") },
                new string[] { "Product ID", "0x" + USBDevice.ModelCode.ToString("X4") },
                new string[] { "Serial Number", device.SerialNumber() },
                new string[] { "Firmware", ver.Major.ToString("X") + "." + ver.Minor.ToString("X2") },
                new string[] { "Hardware Revision", device.HardwareRevision.ToString() },
                new string[] { "Analog Calibration", device.IsCalibrated() ? "Stored" : "Defaults" },
                new string[] { "USB Resource", USBDevice.ResourceName } };
            AddRows(rows);
        }
    }
}
