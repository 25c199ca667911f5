using System;
using System.Runtime.InteropServices;
using PlugIn;
using NationalInstruments.VisaNS;

namespace IOBoard_Device_Blackfin
{
    /// <summary>
    /// The timed capture of the 16 digital lines: request 0x41 starts (1) and stops (0) it; a
    /// bulk write of the sample count (a multiple of 256, u32 LE) asks for one capture, read back
    /// as two bytes a sample (lines 0-7, lines 8-15).
    /// </summary>
    class DigitalStream : IOBoardDigitalStream
    {
        private Device USBDevice;
        private UsbRaw device;
        private int NumSamples = 256;
        private DigitalStreamTimeRange timeRange;

        public DigitalStream(Device USBDevice, UsbRaw device)
        {
            this.USBDevice = USBDevice;
            this.device = device;
        }

        /// <summary>
        /// Sample period in seconds (10 MHz).
        /// </summary>
        public double dt { get { return 1e-7; } }

        public DigitalStreamTimeRange TimeRange
        {
            get { return timeRange; }
            set { timeRange = value; NumSamples = (int)((value.Maximum - value.Minimum) / dt); }
        }

        private void run(short on, string failure)
        {
            try
            {
                device.Timeout = 1000;
                device.ControlOut(0x43, 0x41, on, 0);
            }
            catch (Exception e)
            {
                throw new ExternalException(failure, e);
            }
        }

        public void Start()
        {
            run(1, "Could not start");
        }

        public void Stop()
        {
            run(0, "Could not stop");
        }

        public byte[,] GetData()
        {
            int samples = (NumSamples / 256 + 1) * 256;
            device.Write(BitConverter.GetBytes(samples));
            device.Timeout = 5000;
            byte[] raw_data = device.ReadByteArray(samples * 2);
            // A short read leaves the remaining samples 0.
            byte[,] data = new byte[2, samples];
            for (int i = 0; i < raw_data.Length / 2; i++)
            {
                data[0, i] = raw_data[2 * i];
                data[1, i] = raw_data[2 * i + 1];
            }
            return data;
        }
    }
}
