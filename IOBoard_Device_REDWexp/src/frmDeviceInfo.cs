namespace IOBoard_Device_REDWexp
{
    /// <summary>
    /// Dialog listing what the driver knows of the board: its product, the id it is listed under,
    /// its hardware revision and the directions and states of its digital lines, read over the
    /// radio as the dialog opens.
    /// </summary>
    class frmDeviceInfo : global::PlugIn.frmDeviceInfoList
    {
        public frmDeviceInfo(Device device, PlugIn plugin)
        {
            // Lines 1 to 8 in order: in/out, 1 for high.
            string directions = "", states = "";
            bool[] d = device.getDigitalDirections(), s = device.getDigitalStates();
            for (int i = 0; i < d.Length; i++)
            {
                directions += d[i] ? "in " : "out ";
                states += s[i] ? "1" : "0";
            }
            string[][] rows = {
                new string[] { "Product", plugin.Name },
                new string[] { "Listed As", plugin.ProductName },
                new string[] { "Serial Number", device.SerialNumber() },
                new string[] { "Hardware Revision", device.HardwareRevision.ToString() },
                new string[] { "Directions 1-8", directions },
                new string[] { "Levels 1-8", states } };
            AddRows(rows);
        }
    }
}
