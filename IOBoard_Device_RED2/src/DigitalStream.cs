using PlugIn;
using System;

namespace IOBoard_Device_RED2
{
    /// <summary>
    /// Class creates and manages the timed digital input signal.
    /// </summary>
    class DigitalStream : IOBoardDigitalStream
    {
        RED2UsbRaw device;
        IOBoardDevice USBDevice;
        int NumSamples = 256;
        DigitalStreamTimeRange timeRange;

        public DigitalStream(IOBoardDevice USBDevice, RED2UsbRaw device)
        {
            this.device = device;
            this.USBDevice = USBDevice;
        }

        /// <summary>
        /// Sample period in seconds; its inverse is 11.6 MHz.
        /// </summary>
        public double dt { get { return 8.6206896551724141e-08; } }

        public DigitalStreamTimeRange TimeRange
        {
            get { return timeRange; }
            // Converts a time span into samples, e.g. 1 ms / dt gives 11600 samples.
            set { timeRange = value; NumSamples = (int)((value.Maximum - value.Minimum) * (1.0 / dt)); }
        }

        public void Start()
        {
            try
            {
                device.ControlOut(67, 65, 1, 0);
            }
            catch (Exception e)
            {
                throw new System.Runtime.InteropServices.ExternalException("Could not start", e);
            }
        }

        public void Stop()
        {
            try
            {
                device.Timeout = 1000;
                device.ControlOut(67, 65, 0, 0);
            }
            catch (Exception e)
            {
                throw new System.Runtime.InteropServices.ExternalException("Could not stop", e);
            }
        }

        public byte[,] GetData()
        {
            // samples must be multiple of 256
            int samples = (NumSamples / 256 + 1) * 256;

            // request data!
            byte[] bReqData = new byte[4];

            // The sample count is sent little-endian, lowest byte first.
            bReqData[0] = (byte)(samples);
            bReqData[1] = (byte)(samples >> 8);
            bReqData[2] = (byte)(samples >> 16);
            bReqData[3] = (byte)(samples >> 24);
            device.Write(bReqData);

            // increase the timeout, because we want to wait a while for the data to show up
            device.Timeout = 5000;

            // create an array to hold the data we will read
            byte[,] data = new byte[2, samples];

            // read a byte array
            byte[] raw_data = device.ReadByteArray(samples * 2);

            int b = 0;
            int i = 0;

            // Each sample is two interleaved bytes, into rows 0 and 1; a short read leaves the
            // remaining samples 0.
            while (i < raw_data.Length/2)
            {
                data[0, i] = raw_data[b++];
                data[1, i] = raw_data[b++];

                i++;
            }

            return data;
        }
    }
}
