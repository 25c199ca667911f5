/*
 * Converts volts to 14-bit DAC codes against the minimum and maximum the board reports, and sends
 * the samples in blocks. Rate, looping and sample count go through AO_CONFIG, where wIndex carries
 * a setting selector from bit 4 up and the channel in the low bits: 2 is the divisor, 1 is looping
 * and 0 is the count.
 */
using System;
using PlugIn;

namespace IOBoard_Device_RED2
{
    /// <summary>
    /// One channel of the 14-bit DAC (+/-4 V). Samples go to the board in transfers of
    /// FirmwareCodes.AO_BLOCK_SAMPLES and play at a divisor of the 1 MHz DAC clock, once or looping.
    /// </summary>
    internal class AnalogOutChannel : global::PlugIn.IOBoardAnalogOutChannel
    {
        private Device USBDevice;
        private RED2UsbRaw device;
        private int index;

        private const double DACClock = 1e6;
        /// <summary>
        /// 2^14 - 1, the largest 14-bit code.
        /// </summary>
        private const int DACMaxCode = 16383;
        private static readonly string[] sampleRates = { "1000 kS/s", "500 kS/s", "200 kS/s", "100 kS/s", "50 kS/s", "20 kS/s", "10 kS/s", "5 kS/s", "2 kS/s", "1 kS/s" };

        private double sampleRate = DACClock;
        private bool looping = true;

        public AnalogOutChannel(Device USBDevice, RED2UsbRaw device, int index)
        {
            this.USBDevice = USBDevice;
            this.device = device;
            this.index = index;
        }

        public string[] AvailableSampleRates
        {
            get { return sampleRates; }
        }

        public string SampleRateString
        {
            // Shows the achieved rate, which may not be in the list; for example, 333333.33 S/s
            // gives "333.333… kS/s".
            get { return (sampleRate / 1000.0).ToString() + " kS/s"; }
            set { SampleRate = SampleRateStringToDouble(value); }
        }

        public double SampleRate
        {
            get { return sampleRate; }
            set
            {
                // The divisor is round(1e6 / value), clamped to 1..1000. A request of 300000 gives
                // 3, and rates below 1 kS/s or a request of 0 give 1000.
                short divisor = (short)Math.Max(1, Math.Min(1000, Math.Round(DACClock / value)));
                device.ControlOut(0x43, FirmwareCodes.AO_CONFIG, divisor, (short)((2 << 4) | index));
                // Stores the achieved rate, not the requested one; 300000 becomes 333333.33.
                sampleRate = DACClock / divisor;
            }
        }

        public double SampleRateStringToDouble(string newSampleRateString)
        {
            // Expects "number unit". A unit starting with neither k nor M counts as plain S/s. A
            // string with no space after the number throws at split[1].
            string[] split = newSampleRateString.Trim().Split(' ');
            double value = Convert.ToDouble(split[0]);
            if (split[1].StartsWith("k")) return value * 1e3;
            if (split[1].StartsWith("M")) return value * 1e6;
            return value;
        }

        /// <summary>
        /// The board plays its whole buffer as one block.
        /// </summary>
        public int DMABlockSize
        {
            get { return BufferSize; }
        }

        public int BufferSize
        {
            get { return 16384; }
        }

        public bool Looping
        {
            get { return looping; }
            set
            {
                looping = value;
                device.ControlOut(0x43, FirmwareCodes.AO_CONFIG, (short)(looping ? 1 : 0), (short)((1 << 4) | index));
            }
        }

        /// <summary>
        /// Sends the samples (volts, at most BufferSize) to the board, where they replace the channel's buffer.
        /// </summary>
        public void WriteData(double[] data)
        {
            int count = Math.Min(data.Length, BufferSize);
            // Keeps the caller's whole array, including any samples beyond BufferSize.
            USBDevice.ArbitraryWaveData[index] = data;
            int blockSize = FirmwareCodes.AO_BLOCK_SAMPLES;
            // The last block carries the remainder, so a count that is not a multiple of the block
            // size still goes out in full. Empty data sends no blocks.
            for (int block = 0; block * blockSize < count; block++)
            {
                int n = Math.Min(blockSize, count - block * blockSize);
                byte[] buf = new byte[n * 2];
                for (int i = 0; i < n; i++)
                {
                    ushort code = VoltsToCode(data[block * blockSize + i]);
                    // Each code goes out little-endian: low byte first, then high byte.
                    buf[2 * i] = (byte)code;
                    buf[2 * i + 1] = (byte)(code >> 8);
                }
                // wValue is the channel and wIndex is the block number, so the board can place
                // each block.
                device.ControlOut(0x43, FirmwareCodes.AO_DATA, (short)index, (short)block, buf);
            }
            // The sample count is sent last with selector 0, after every block has been written.
            device.ControlOut(0x43, FirmwareCodes.AO_CONFIG, (short)count, (short)index);
        }

        public double MaximumVoltage
        {
            get { return USBDevice.deviceParameter_double("AnalogOutputMax"); }
        }

        public double MinimumVoltage
        {
            get { return USBDevice.deviceParameter_double("AnalogOutputMin"); }
        }

        public double FindNearestVoltage(double voltage)
        {
            // Quantizes through VoltsToCode, so the result is clamped to the range and is the
            // level the DAC actually produces.
            return MinimumVoltage + VoltsToCode(voltage) * (MaximumVoltage - MinimumVoltage) / DACMaxCode;
        }

        private ushort VoltsToCode(double volts)
        {
            // Maps linearly from minimum to maximum. With -4 and 4 V, 0 V gives 8191.5, which
            // Math.Round (to even) makes 8192.
            double code = Math.Round((volts - MinimumVoltage) / (MaximumVoltage - MinimumVoltage) * DACMaxCode);
            return (ushort)Math.Max(0, Math.Min(DACMaxCode, code));
        }
    }
}
