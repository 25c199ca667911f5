/*
 * Drives the board's two-channel scope capture over a raw USB connection. Each hardware setter
 * stores its value and sends the matching vendor control request at once, while CollectionMode,
 * ChannelCount, PointsPerChannel and Averaging are kept only locally. Start and Stop switch
 * acquisition and set the running flag, which GetData checks before every capture. GetData
 * requests one block per averaging run and sums the raw samples, then converts the means to volts
 * through AnalogStreamChannel, which holds each channel's range and AC offset. Setting TimeRange
 * derives the divisor, point count and read timeout together, and status changes are reported
 * through StreamStatusChanged.
 */
using System;
using System.Collections;
using System.Linq;
using System.Runtime.InteropServices;
using PlugIn;
using NationalInstruments.VisaNS;

namespace IOBoard_Device_Blackfin
{
    /// <summary>
    /// The two-channel scope stream, on the same requests as the RED2 board's: 0x20 start (1) /
    /// stop (0), 0x23 trigger (index 0 channel, 1 mode, 2 slope, 3 level, 4 source), 0x24 the
    /// sampling divisor (Fs = 1 MHz / divisor). A bulk write of (u32 word count, u32 offset) asks
    /// for one capture: a 32-bit flag word (bit 0 triggered), then 16-bit samples of channel 1
    /// and 2 in turn, 0..MaxADCresult over 0..MaxADCvoltage around the midpoint.
    /// </summary>
    class AnalogStream : IOBoardAnalogStream
    {
        public event delegate_SampleRateChanged SampleRateChanged;
        public event delegate_StreamStatusChanged StreamStatusChanged;
        public event delegate_OverrangeChanged OverrangeChanged;

        /// <summary>
        /// Base clock of the sampling divisor in Hz: a divisor of 10 gives 100 kHz, a 10 µs sample
        /// period.
        /// </summary>
        internal const double SampleClock = 1000000.0;

        internal Device USBDevice;
        private UsbRaw device;
        private uint triggerChannel = 0;
        private double triggerLevel = 0;
        private StreamTriggerMode trigger;
        private StreamTriggerSlope slope;
        private StreamTriggerSource source;
        private StreamCollectMode collectionMode;
        private AnalogStreamTimeRange timeRange;
        private uint pointsPerChannel = 1;
        private uint channelCount = 1;
        private AnalogStreamChannel[] channels;
        private uint avgRuns = 1;
        private bool running = false;
        private StreamStatus status = StreamStatus.NoData;
        /// <summary>
        /// Last divisor sent to the board; the period, the bandwidth and the point count chosen by
        /// TimeRange all derive from it.
        /// </summary>
        private uint samplingDiv = 1;
        /// <summary>
        /// Read timeout in ms for each capture in GetData; it is at least 200 and TimeRange raises
        /// it for long ranges.
        /// </summary>
        private int readDataTimeout = 200;

        /// <summary>
        /// Both channels get this stream as their parent and read the ADC parameters through its
        /// USBDevice.
        /// </summary>
        public AnalogStream(Device USBDevice, UsbRaw device)
        {
            this.USBDevice = USBDevice;
            this.device = device;
            // GetData always fills both channels, whatever ChannelCount says.
            channels = new AnalogStreamChannel[] { new AnalogStreamChannel(this, device, 0), new AnalogStreamChannel(this, device, 1) };
        }

        /// <summary>
        /// StreamStatusChanged is raised on every call, even when the status is unchanged, so
        /// listeners get one event per capture from GetData.
        /// </summary>
        private void setStatus(StreamStatus value)
        {
            status = value;
            if (StreamStatusChanged != null) StreamStatusChanged(status);
        }

        public uint SamplingDiv
        {
            get { return samplingDiv; }
            set
            {
                // Clamped to 1..65535, so 0 becomes 1 and 100000 becomes 65535.
                samplingDiv = Math.Max(1, Math.Min(value, 65535));
                // The connection keeps this 500 ms timeout for later requests until something else
                // sets it.
                device.Timeout = 500;
                device.ControlOut(0x43, 0x24, (short)samplingDiv, 0);
                if (SampleRateChanged != null) SampleRateChanged();
            }
        }

        public StreamTriggerMode TriggerMode
        {
            get { return trigger; }
            set
            {
                trigger = value;
                // Normal 0, Auto 1, anything else 2 (no trigger).
                device.ControlOut(0x43, 0x23, (short)(trigger == StreamTriggerMode.Normal ? 0 : trigger == StreamTriggerMode.Auto ? 1 : 2), 1);
            }
        }

        public StreamTriggerSlope TriggerSlope
        {
            get { return slope; }
            set
            {
                slope = value;
                // Rising sends 1; every other slope sends 0.
                device.ControlOut(0x43, 0x23, (short)(slope == StreamTriggerSlope.Rising ? 1 : 0), 2);
            }
        }

        public StreamTriggerSource TriggerSource
        {
            get { return source; }
            set
            {
                source = value;
                // External sends 0; every other source sends 1.
                device.ControlOut(0x43, 0x23, (short)(source == StreamTriggerSource.External ? 0 : 1), 4);
            }
        }

        public uint TriggerChannel
        {
            get { return triggerChannel; }
            set
            {
                triggerChannel = value;
                // Besides being sent as index 0, this value picks the channel whose range and AC
                // offset TriggerLevel converts with.
                device.ControlOut(0x43, 0x23, (short)triggerChannel, 0);
            }
        }

        public StreamCollectMode CollectionMode
        {
            get { return collectionMode; }
            set { collectionMode = value; }
        }

        /// <summary>
        /// Sent as the raw sample value of the trigger channel; ignored with an external source.
        /// </summary>
        public double TriggerLevel
        {
            get { return triggerLevel; }
            set
            {
                // With an external source the new level is dropped and not even stored.
                if (source == StreamTriggerSource.External) return;
                triggerLevel = value;
                AnalogStreamChannel ch = channels[(int)triggerChannel];
                // Under AC coupling the samples shown have the channel's mean removed, so that
                // mean is added back to get the level the ADC actually sees: a 0.2 V level on a
                // channel whose mean was 1.5 V goes out as the raw value of 1.7 V.
                double level = triggerLevel + (ch.Coupling == StreamChannelCoupling.AC ? ch.ACoffset : 0);
                device.ControlOut(0x43, 0x23, (short)ch.Raw(level), 3);
            }
        }

        public uint PointsPerChannel
        {
            get { return pointsPerChannel; }
            // Capped at 65536 points; it is tied to SamplingDiv only when TimeRange sets both.
            set { pointsPerChannel = Math.Min(value, 65536); }
        }

        public uint ChannelCount
        {
            get { return channelCount; }
            set { channelCount = value; }
        }

        public IOBoardAnalogStreamChannel[] Channels
        {
            get { return channels; }
        }

        public uint Averaging
        {
            get { return avgRuns; }
            set { avgRuns = value; }
        }

        /// <summary>
        /// Seconds per sample: a divisor of 977 gives 977 µs.
        /// </summary>
        public double SampleRatePeriod
        {
            get { return samplingDiv / SampleClock; }
        }

        public double DataRatePeriod
        {
            get { return SampleRatePeriod; }
        }

        /// <summary>
        /// A tenth of the sample rate: a divisor of 10 gives 100 kHz / 10 = 10 kHz.
        /// </summary>
        public double EffectiveBandwidth
        {
            get { return SampleClock / samplingDiv / 10.0; }
        }

        public bool Running
        {
            get { return running; }
        }

        public StreamStatus Status
        {
            get { return status; }
        }

        private void run(short on)
        {
            // Start and Stop share this 1 s timeout, which stays in effect for later requests
            // until it is changed.
            device.Timeout = 1000;
            device.ControlOut(0x43, 0x20, on, 0);
        }

        public void Start()
        {
            try
            {
                run(1);
            }
            catch (Exception e)
            {
                // A failed start leaves the stream marked as not running with its status
                // untouched, and rethrows the error wrapped.
                running = false;
                throw new ExternalException("Could not start", e);
            }
            running = true;
            setStatus(StreamStatus.Working);
        }

        public void Stop()
        {
            // Stopping an idle stream sends nothing and raises no status event.
            if (!running) return;
            // Cleared first, so a GetData in progress gives up.
            running = false;
            try
            {
                run(0);
            }
            catch (Exception e)
            {
                // If the request fails, running stays false but the status is not set to Stopped.
                throw new ExternalException("Could not stop", e);
            }
            setStatus(StreamStatus.Stopped);
        }

        /// <summary>
        /// One block a channel in volts, averaged over Averaging captures; null when not running or
        /// when the board sent nothing in time.
        /// </summary>
        public double[][] GetData(ref double startOffsetTime)
        {
            // Both arrays start at zero and hold the raw sums of all runs until the conversion
            // after the loop.
            int count = (int)pointsPerChannel;
            double[][] data = new double[][] { new double[count], new double[count] };
            // Two words a point plus the flag word, rounded up to a full buffer of 256 words.
            int toRead = (count * 2 + 2 + 255) / 256 * 256;
            // Each run is a separate capture request; the sums are divided by Averaging only at
            // conversion time.
            for (int runs = 0; runs < avgRuns; runs++)
            {
                // Because this is checked before each capture, a Stop between runs makes the call
                // return null and drops the runs already summed.
                if (!running) return null;
                byte[] raw = new byte[toRead * 2];
                int got = 0;
                try
                {
                    // Sent as a u64, the word count fills the first four bytes and the offset word
                    // stays 0. For 1024 points toRead is (2048 + 2 + 255) / 256 * 256 = 2560
                    // words, which goes out as bytes 00 0A 00 00 followed by four zero bytes.
                    device.Write(BitConverter.GetBytes((ulong)toRead));
                    device.Timeout = readDataTimeout;
                    // A read may return fewer bytes than requested, so reading repeats until all
                    // toRead * 2 bytes have arrived.
                    while (got < raw.Length)
                    {
                        byte[] part = device.ReadByteArray(raw.Length - got);
                        Array.Copy(part, 0, raw, got, part.Length);
                        got += part.Length;
                    }
                }
                catch (VisaException)
                {
                    // Only a VISA error, such as a read timeout, becomes NoData and null; other
                    // exceptions reach the caller.
                    setStatus(StreamStatus.NoData);
                    return null;
                }
                // Samples start after the 4-byte flag word and alternate between channel 1 and
                // channel 2, so point i of channel c sits at byte 4 + 4i + 2c; the padding words
                // at the end are ignored.
                for (int i = 0; i < count; i++)
                    for (int c = 0; c < 2; c++)
                        data[c][i] += BitConverter.ToUInt16(raw, 4 + 4 * i + 2 * c);

                // Only bit 0 of the flag word is read, and the resulting status follows the last
                // capture.
                bool triggered = (raw[0] & 0x01) == 0x01;
                // In any mode other than Normal or Auto, every capture counts as triggered.
                if (trigger == StreamTriggerMode.Normal)
                    setStatus(triggered ? StreamStatus.Triggered : StreamStatus.NormalWaiting);
                else if (trigger == StreamTriggerMode.Auto)
                    setStatus(triggered ? StreamStatus.Triggered : StreamStatus.AutoFreeRunning);
                else
                    setStatus(StreamStatus.Triggered);
            }

            for (int c = 0; c < 2; c++)
            {
                AnalogStreamChannel ch = channels[c];
                // A grounded channel returns zeros whatever was captured.
                if (ch.Coupling == StreamChannelCoupling.Ground)
                {
                    data[c] = new double[count];
                    continue;
                }
                // The mean raw value of each point is converted with the channel's current range.
                for (int i = 0; i < count; i++)
                    data[c][i] = ch.Volts(data[c][i] / avgRuns);
                // AC coupling is done here: the mean is taken off and kept for the trigger level.
                if (ch.Coupling == StreamChannelCoupling.AC && count > 0)
                {
                    // The offset is the mean of this block alone and is replaced on every call;
                    // TriggerLevel adds it when the level is sent again.
                    ch.ACoffset = data[c].Average();
                    for (int i = 0; i < count; i++)
                        data[c][i] -= ch.ACoffset;
                }
            }
            return data;
        }

        /// <summary>
        /// The divisor is chosen for about 1024 points over the range.
        /// </summary>
        public AnalogStreamTimeRange TimeRange
        {
            get { return timeRange; }
            set
            {
                timeRange = value;
                // For a 1 s range the timeout becomes max(200, 2000) = 2000 ms, the divisor
                // ceil(1e6 / 1024) = 977, the period 977 µs, and the point count ceil(1 /
                // 0.000977) = 1024.
                double ds_range = timeRange.Maximum - timeRange.Minimum;
                readDataTimeout = (int)Math.Max(200, ds_range * 2000.0);
                CollectionMode = StreamCollectMode.Buffered;
                // The divisor has to be set before PointsPerChannel, because the point count
                // divides by the period derived from it.
                SamplingDiv = (uint)Math.Max(1, Math.Ceiling(ds_range * SampleClock / 1024));
                PointsPerChannel = (uint)Math.Ceiling(Math.Abs(ds_range) / DataRatePeriod);
            }
        }

        public string[] suggestedTimeDiv
        {
            get
            {
                return new string[] { "500.0 ms", "200.0 ms", "100.0 ms", "50.0 ms", "20.0 ms", "10.0 ms", "5.00 ms",
                    "2.00 ms", "1.00 ms", "500 μs", "200 μs", "100 μs", "50.0 μs", "20.0 μs", "10.0 μs" };
            }
        }

        /// <summary>
        /// The channel name is not used: every channel offers the same ±10 V, ±5 V and ±1 V pairs,
        /// widest first.
        /// </summary>
        public ArrayList VoltageRanges(string channel)
        {
            ArrayList vrs = new ArrayList();
            foreach (double fullScale in AnalogStreamChannel.FullScale)
                vrs.Add(new double[] { -fullScale, fullScale });
            return vrs;
        }

        public bool SupportsPretriggering
        {
            get { return false; }
        }
    }
}
