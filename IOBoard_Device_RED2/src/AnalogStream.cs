/*
 * Drives the board's two-channel analog acquisition over USB. Property setters send each setting
 * to the device as a vendor control request as soon as it is assigned, and GetData pulls one
 * capture per averaging run as bulk reads. SamplingDiv, the decimation chosen by TimeRange and the
 * SamplingFreq setter together fix SampleRatePeriod and DataRatePeriod, which TimeRange then uses
 * to size PointsPerChannel. Start must come before GetData, which returns null while not running,
 * and Stop clears running so a read in progress leaves at its next check. Raw 16-bit ADC counts
 * become volts through each channel's offset and gain, and TriggerLevel applies that conversion in
 * reverse.
 */
using System;
using System.Collections;
using System.Runtime.InteropServices;
using System.Threading;
using PlugIn;
using NationalInstruments.VisaNS;
using NationalInstruments.Analysis.SpectralMeasurements;

namespace IOBoard_Device_RED2
{
    internal class AnalogStream : IOBoardAnalogStream
    {
        #region Events

        public event delegate_SampleRateChanged SampleRateChanged;
        public event delegate_StreamStatusChanged StreamStatusChanged;
        public event delegate_OverrangeChanged OverrangeChanged;

        #endregion Events

        #region Locals

        /// <summary>
        /// Owner device object; supplies SCLK, the ADC scaling parameters and the mutex that
        /// serialises bulk transfers.
        /// </summary>
        internal Device USBDevice;
        /// <summary>
        /// Raw USB handle through which every control request and bulk read of this class goes.
        /// </summary>
        RED2UsbRaw device;
        uint triggerChannel = 0;
        private double triggerLevel = 0;
        StreamTriggerMode trigger;
        StreamTriggerSlope slope;
        StreamTriggerSource source;
        StreamCollectMode collectionMode;
        /// <summary>
        /// Trigger level in ADC counts, as last sent to the device by TriggerLevel.
        /// </summary>
        short internal_triggerLevel = 0;
        AnalogStreamTimeRange timeRange;
        uint pointsPerChannel = 1;
        uint channelCount = 1;
        IOBoardAnalogStreamChannel[] channels = null;
        uint avgRuns = 1;
        internal bool running = false;
        StreamStatus status = StreamStatus.NoData;
        byte[] fromUSB;
        bool throwOutData = false;
        uint samplingDiv = 1;
        double samplingFreq = 1;
        /// <summary>
        /// When true, the SamplingDiv setter skips its USB request and only recomputes the derived
        /// frequency fields.
        /// </summary>
        bool skip_sampling_div_usb = false;
        double dataRatePeriod = 0;
        double sampleRatePeriod = 0;
        double effectiveBandwidth = 0;
        double FilteringGainCorrection = 1.0;
        /// <summary>
        /// Decimation factor chosen by TimeRange; each output point spans (decimation + 1) / 2
        /// sample periods, in integer arithmetic.
        /// </summary>
        short decimation = 1;
        /// <summary>
        /// Per-read timeout in milliseconds used by GetData, derived from the time range.
        /// </summary>
        int readDataTimeout = 200;
        double startTimeOffset;
        #endregion Locals

        #region Initialization

        public AnalogStream(IOBoardDevice USBDev, RED2UsbRaw device)
        {
            this.USBDevice = (Device)USBDev;
            this.device = device;

            // The flag keeps the constructor from issuing a control request while it sets the
            // initial divisor, so only the derived frequency fields are filled.
            skip_sampling_div_usb = true;
            SamplingDiv = 1;
            skip_sampling_div_usb = false;

            // GetData reads channels 0 and 1 directly, and TriggerSource limits the trigger
            // channel to this array's length.
            channels = new IOBoardAnalogStreamChannel[2];
            channels[0] = new AnalogStreamChannel(this,device, 0);
            channels[1] = new AnalogStreamChannel(this,device, 1);
        }

        #endregion Initialization

        #region Properties

        double SamplingFreq
        {
            set
            {
                samplingFreq = value;
                sampleRatePeriod = 1.0 / samplingFreq;
                // Integer division: decimation 1 gives factor 1 and decimation 101 gives 51, so
                // with decimation 101 each data point lasts 51 sample periods.
                dataRatePeriod = sampleRatePeriod * ((decimation + 1) / 2);
                effectiveBandwidth = samplingFreq / 10.0;
                // Raised on every frequency change once a handler is attached, including changes
                // made through SamplingDiv and TimeRange.
                if (SampleRateChanged != null) SampleRateChanged();
            }
            get
            {
                return samplingFreq;
            }
        }

        private uint SamplingDivMax
        {
            get {
                // Upper clamp for the divisor: SCLK divided by 2,000,000, minus one, rounded down.
                return (uint)Math.Floor((USBDevice.SCLK / 2000000.0) - 1.0); 
            }
        }
        private uint SamplingDivMin { 
            get{ 
                return 1; 
            } 
        }
        public uint SamplingDiv 
        {
            set {
                // Clamped to the range SamplingDivMin to SamplingDivMax before it is stored or
                // sent, so 0 becomes 1.
                samplingDiv = Math.Max(SamplingDivMin, Math.Min(value,SamplingDivMax));

                if (skip_sampling_div_usb == false)
                {
                    device.Timeout = 500;
                    // Request 0x24 carries the clamped divisor in the value field, cast to short.
                    device.ControlOut(67, 0x24, (short)samplingDiv, 0);
                }

                // Frequency is SCLK / (2 * (div + 1)) / 16, so div 1 gives SCLK / 64; going
                // through SamplingFreq also refreshes both periods and the bandwidth.
                SamplingFreq = (USBDevice.SCLK / (2 * (samplingDiv + 1))) / 16.0;
           } 
           get {
                return samplingDiv;
            } 
        }

        public StreamTriggerMode TriggerMode
        {
            set
            {
                trigger = value;

                // Mode goes to the same request 0x23 as the other trigger settings, selected by
                // index 1. Normal sends 0, Auto 1, anything else 2.
                if (trigger == StreamTriggerMode.Normal)
                {
                    device.Timeout = 500;
                    device.ControlOut(67, 0x23, 0, 1);
                }
                else if (trigger == StreamTriggerMode.Auto)
                {
                    device.Timeout = 500;
                    device.ControlOut(67, 0x23, 1, 1);                    
                }
                else
                {
                    device.Timeout = 500;
                    device.ControlOut(67, 0x23, 2, 1);
                }
            }
            get
            {
                return trigger;
            }
        }

        public StreamTriggerSlope TriggerSlope
        {
            set
            {
                slope = value;

                // Slope goes to request 0x23 with index 2: value 1 for Rising, 0 for any other
                // slope.
                if (slope == StreamTriggerSlope.Rising)
                {
                    device.ControlOut(67, 0x23, 1, 2);
                }
                else
                {
                    device.ControlOut(67, 0x23, 0, 2);
                }
            }
            get
            {
                return slope;
            }
        }

        public StreamTriggerSource TriggerSource
        {
            get { return source; }
            set
            {
                source = value;
                // External is sent as index 4 with value 0 and any other source as value 1; a
                // stored trigger channel above the last channel is reset to 0 locally, without a
                // request.
                if (source.Equals(StreamTriggerSource.External)) 
                {
                     if (triggerChannel > channels.Length - 1) triggerChannel = 0;
                    device.ControlOut(67, 0x23, 0, 4);
                }
                else
                {
                    device.ControlOut(67, 0x23, 1, 4);
                }
            }
        }

        public uint TriggerChannel
        {
            set
            {
                triggerChannel = value;
                // Index 0 of request 0x23 selects the trigger channel; the value is sent without a
                // range check.
                device.ControlOut(67, 0x23, (short)triggerChannel, 0);
            }
            get
            {
                return triggerChannel;
            }
        }

        public StreamCollectMode CollectionMode
        {
            set
            {
                collectionMode = value;
            }
            get
            {
                return collectionMode;
            }
        }

        public double TriggerLevel
        {
            set
            {
                // While the source is External the level is neither stored nor sent.
                if (TriggerSource == StreamTriggerSource.External) return; // ignore
                triggerLevel = value;

                // coupling
                double value_corrected = triggerLevel;

                // Reverse of GetData's sample conversion: add back the AC pedestal GetData
                // subtracted, undo the gain, add the offset correction and 2.5, then scale volts
                // to ADC counts.
                if (channels[(int)triggerChannel].Coupling == StreamChannelCoupling.AC) value_corrected += ((AnalogStreamChannel)(channels[(int)triggerChannel])).ACoffset;
 
                value_corrected /= ((AnalogStreamChannel)(channels[(int)triggerChannel])).GainFactor;
                value_corrected += ((AnalogStreamChannel)(channels[(int)triggerChannel])).OffsetCorrection;

                value_corrected += 2.5;
                // The cast truncates the fraction; a corrected voltage of half MaxADCvoltage gives
                // half of MaxADCresult.
                internal_triggerLevel = (short)((value_corrected / USBDevice.deviceParameter_double("MaxADCvoltage")) * USBDevice.deviceParameter_double("MaxADCresult"));
                
                // The level request runs with a 100 ms timeout, and the previous timeout is put
                // back afterwards.
                int timeout = device.Timeout;
                device.Timeout = 100;
                device.ControlOut(67, 0x23, internal_triggerLevel, 3);
                device.Timeout = timeout;
            }
            get
            {
                return triggerLevel;
            }
        }

        public uint PointsPerChannel
        {
            set { 
                // Capped at 524288 points; TimeRange compares against this cap to see whether its
                // range was shortened.
                pointsPerChannel = Math.Min(value, 524288);
            }
            get { return pointsPerChannel; }
        }

        public uint ChannelCount
        {
            set
            {
                channelCount = value;
            }
            get { return channelCount; }
        }

        public IOBoardAnalogStreamChannel[] Channels
        {
            get { return channels; }
        }

        public uint Averaging
        {
            set {
                // Number of captures GetData sums and then divides by; each run is a complete
                // transfer.
                avgRuns = value;
            }
            get { return avgRuns; }
        }

        public double DataRatePeriod
        {
            get { return dataRatePeriod; }
        }

        public double SampleRatePeriod
        {
            get { return sampleRatePeriod; }
        }

        public double EffectiveBandwidth
        {
            get { return effectiveBandwidth; }
        }

        public bool Running
        {
            get { return running; }
        }

        public StreamStatus Status
        {
            get { return status; }
        }

        #endregion Properties

        #region Methods

        public void Start()
        {            
            try
            {
                // Request 0x20 with value 1 starts acquisition; any failure leaves running false
                // and surfaces as ExternalException.
                device.Timeout = 1000;
                device.ControlOut(67, 0x20, 1, 0);
                status = StreamStatus.Working;
                if (StreamStatusChanged != null) StreamStatusChanged(status);
                // running is set only after the request succeeded and the status event was raised.
                running = true;
            }
            catch
            {
                running = false;
                throw new ExternalException("Could not start");
            }
        }

        public void Stop()
        {
            if (running == false) return;
            // Cleared before the stop request, so GetData's checks of running return null even if
            // the request then fails.
            running = false;
            try
            {
                device.Timeout = 1000;
                device.ControlOut(67, 0x20, 0, 0);
                status = StreamStatus.Stopped;
                if (StreamStatusChanged != null) StreamStatusChanged(status);
            }
            catch
            {
                throw new ExternalException("Could not stop");
            }
        }

        public double[][] GetData(ref double startOffsetTime)
        {
            uint count = pointsPerChannel;
            uint overrangeMask = 0;

            // Two arrays of count entries each; count is read once at entry, so a later
            // PointsPerChannel change does not resize a read in progress.
            double[][] dataArray = new double[2][];

            int raw_offset = 0;

            try
            {
                dataArray[0] = new double[count];
                dataArray[1] = new double[count];
            }
            catch (System.OutOfMemoryException)
            {
                status = StreamStatus.Error;
                if (StreamStatusChanged != null) StreamStatusChanged(status);
            }

            if (running == false) return null;

            device.Timeout = 1;

            /*
             * To read, the OS sends GET requests to USB and the FPGA answers with FIFO xmled as BULK.
             */

            uint toRead = (count * 2) + 2;
	        // toRead counts 16-bit words: two per point plus two for the 4-byte header, rounded up
	        // to a multiple of 256. Example: count 1000 gives 2002, remainder 210, so 2048 words
	        // and toGet 4096 bytes.
	        uint toReadModBuff = toRead % 256;
	        if (toReadModBuff != 0) toRead += (256 - toReadModBuff);	//round it up to a full buffer

	        uint toGet = toRead * 2;
            // Every run writes into the same arrays from index 0, so samples accumulate as sums;
            // division by avgRuns comes after all runs.
            for (int runs = 0; runs < avgRuns; runs++)
            {
                byte[] needToRead = new byte[8];

                // Request sent on bulk pipe 2: the word count and then raw_offset, each as 4
                // little-endian bytes; raw_offset stays 0 here.
                needToRead[0] = (byte)(toRead);
                needToRead[1] = (byte)(toRead >> 8);
                needToRead[2] = (byte)(toRead >> 16);
                needToRead[3] = (byte)(toRead >> 24);

                needToRead[4] = (byte)(raw_offset);
                needToRead[5] = (byte)(raw_offset >> 8);
                needToRead[6] = (byte)(raw_offset >> 16);
                needToRead[7] = (byte)(raw_offset >> 24);

                // Checked before each run, so a Stop between runs ends the read with null.
                if (running == false) return null;

                // The finally after the reads releases this mutex on every exit, a thread abort
                // included: a thread that ended owning it would leave every next WaitOne failing.
                USBDevice.transfer_mutex.WaitOne();
                try
                {
                    try
                    {
                        device.BulkOutPipe = 2;
                        device.Write(needToRead);
                    }
                    catch (Exception)
                    {
                        status = StreamStatus.Error;
                        if (StreamStatusChanged != null) StreamStatusChanged(status);

                        // A failed request reports Error and returns before any read.
                        return null;
                    }

                    // got is the point index within this run and also marks the first chunk, whose
                    // leading 4 bytes carry the status mask.
                    int got = 0;
                    // Reads 512-byte chunks until at least toGet bytes have arrived; received
                    // counts bytes, not points.
                    for (int received = 0; received < toGet; )
                    {
                        try
                        {
                            device.Timeout = readDataTimeout;
                            IAsyncResult ar_ = device.BeginRead(512, null, null);
                            // Blocks on the read's handle, where a Stop's abort still reaches this
                            // thread; an interrupt from the completion raced that abort, which Mono
                            // does not survive. EndReadByteArray then yields the data or the VISA error.
                            ar_.AsyncWaitHandle.WaitOne();
                            fromUSB = device.EndReadByteArray(ar_);
                            received += fromUSB.Length;
                        }
                        catch (VisaException e)
                        {

                            // The first two codes set status NoData and return null, the second
                            // pair returns null with status unchanged, and any other VISA error is
                            // rethrown as a plain Exception.
                            if ((int)e.ErrorCode == unchecked((int)0XBFFF0015) ||
                                (int)e.ErrorCode == unchecked((int)0XBFFF0030))
                            {
                                status = StreamStatus.NoData;
                                if (StreamStatusChanged != null) StreamStatusChanged(status);

                                return null; // timeout!
                            }
                            if ((int)e.ErrorCode == unchecked((int)0XBFFF00A6) ||
                                (int)e.ErrorCode == unchecked((int)0XBFFF003E))
                            {
                                return null;
                            }

                            throw new Exception("VISA-USB Error: " + e.Message);
                        }
                        catch (ThreadAbortException ex)
                        {
                            // the read was aborted: cancel the pending operation (the finally releases the USB mutex)
                            try {
                                device.Terminate(); // hack for forcing cancel operation on some conditions
                            }
                            catch (Exception)
                            {
                            }

                            // Rethrown after Terminate so the abort still ends the thread.
                            throw ex;
                        }
                        catch (Exception e)
                        {
                            throw new Exception("Failed to read data from USB", e);
                        }

                        // An empty chunk would never advance received, so it is turned into an
                        // exception instead.
                        if (fromUSB.Length == 0)
                        {
                            throw new Exception("Zero length buffer received");
                        }
                        // NoData is provisional; the status chain after the run replaces it for
                        // Off, Normal and Auto.
                        status = StreamStatus.NoData;
                        int position = 0;
                        if (got == 0)
                        {
                            // Little-endian 32-bit mask from the first 4 bytes; bit 0 later serves
                            // as the trigger flag.
                            overrangeMask = ((uint)fromUSB[0]) + (((uint)fromUSB[1]) << 8) + (((uint)fromUSB[2]) << 16) + (((uint)fromUSB[3]) << 24);
                            position = 4;
                        }
                        else
                        {
                            position = 0;
                        }

                        // Each point is 4 bytes, channel 0 then channel 1, each a little-endian
                        // 16-bit value; the bound keeps two bytes available. With full 512-byte
                        // chunks the first holds 127 points after the header and later ones 128.
                        for (; position < fromUSB.Length - 1; )
                        {
                            // Points beyond count come from the padding to 256 words and are
                            // dropped.
                            if (got >= count) break; // buffer overrun 

                            UInt16 rd;

                            // A grounded channel keeps its zeros, but its bytes are still skipped
                            // so the other channel stays aligned.
                            if (channels[0].Coupling != StreamChannelCoupling.Ground)
                            {
                                rd = (UInt16)(fromUSB[position] | (fromUSB[position + 1] << 8));
                                dataArray[0][got] += Convert.ToDouble(rd);
                            }

                            position += 2;
                            if (position >= fromUSB.Length - 1) break;
                            if (channels[1].Coupling != StreamChannelCoupling.Ground)
                            {
                                rd = (UInt16)(fromUSB[position] | (fromUSB[position + 1] << 8));
                                dataArray[1][got] += Convert.ToDouble(rd);
                            }
                            position += 2;
                            // got advances only after both channels of a point are handled.
                            got++;
                        }
                    }
                }
                finally
                {
                    USBDevice.transfer_mutex.ReleaseMutex();
                }

                // last buffer status
                if (trigger == StreamTriggerMode.Off)  // NORMAL with no trigger
                {
                    status = StreamStatus.Triggered;
                }
                else if (trigger == StreamTriggerMode.Normal && (overrangeMask & 0x01) == 0x01) // alert triggered
                {
                    status = StreamStatus.Triggered;
                }
                else if (trigger == StreamTriggerMode.Normal && (overrangeMask & 0x01) == 0x00)
                {
                    status = StreamStatus.NormalWaiting;
                }
                else if (trigger == StreamTriggerMode.Auto && (overrangeMask & 0x01) != 0x01) // alert armed
                {
                    status = StreamStatus.AutoFreeRunning;
                }
                else if (trigger == StreamTriggerMode.Auto && (overrangeMask & 0x01) != 0x00) // triggered
                {
                    status = StreamStatus.Triggered;
                }

                // Status is decided for each run from bit 0 of that run's mask: Off is always
                // Triggered, Normal is Triggered or NormalWaiting, Auto is Triggered or
                // AutoFreeRunning. The event fires once per run.
                if (StreamStatusChanged != null) StreamStatusChanged(status);
            } // average

            int i = 0;
            // For each sample: sum / avgRuns, counts to volts through MaxADCresult and
            // MaxADCvoltage, minus 2.5 and the offset correction, times GainFactor. Example:
            // avgRuns 4 and a sum of 4000 give a mean of 1000 counts before scaling.
            for (i = 0; i < count; i++)
            {
                if (channels[0].Coupling != StreamChannelCoupling.Ground)
                {
                    dataArray[0][i] /= (int)avgRuns;
                    dataArray[0][i] = (dataArray[0][i] / USBDevice.deviceParameter_double("MaxADCresult")) * USBDevice.deviceParameter_double("MaxADCvoltage");
                    dataArray[0][i] -= 2.5; 
                    dataArray[0][i] -= ((AnalogStreamChannel)(channels[0])).OffsetCorrection;
                    dataArray[0][i] *= ((AnalogStreamChannel)(channels[0])).GainFactor;
                }

                if (channels[1].Coupling != StreamChannelCoupling.Ground)
                {
                    dataArray[1][i] /= (int)avgRuns;
                    dataArray[1][i] = (dataArray[1][i] / USBDevice.deviceParameter_double("MaxADCresult")) * USBDevice.deviceParameter_double("MaxADCvoltage");
                    dataArray[1][i] -= 2.5; 
                    dataArray[1][i] -= ((AnalogStreamChannel)(channels[1])).OffsetCorrection;
                    dataArray[1][i] *= ((AnalogStreamChannel)(channels[1])).GainFactor;
                }
            }

            if (channels[0].Coupling == StreamChannelCoupling.AC) // recalculate the pedestal value
            {
                double average = 0;
                double dc_offset;

                // The second estimate becomes the channel's ACoffset, which TriggerLevel uses, and
                // is subtracted from every sample, so AC output is centred on zero.
                Measurements.ACDCEstimator(dataArray[0], out average, out dc_offset);
                ((AnalogStreamChannel)(channels[0])).ACoffset = dc_offset;

                for (int j = 0; j < count; j++)
                {
                    dataArray[0][j] -= dc_offset;
                }
            }

            if (channels[1].Coupling == StreamChannelCoupling.AC) // recalculate the pedestal value
            {
                double average = 0;
                double dc_offset;

                Measurements.ACDCEstimator(dataArray[1], out average, out dc_offset);
                ((AnalogStreamChannel)(channels[1])).ACoffset = dc_offset;

                for (int j = 0; j < count; j++)
                {
                    dataArray[1][j] -= dc_offset;
                }
            }

            if (throwOutData == true)
            {
                throwOutData = false;
                return null;
            }

            return dataArray;
        }

        public AnalogStreamTimeRange TimeRange
        {
            set
            {
                 timeRange = value;
                 double ds_range = timeRange.Maximum - timeRange.Minimum;
        
                 // The read timeout follows the range in milliseconds, with a 200 ms floor: 0.05 s
                 // gives 200 and 1.5 s gives 1500.
                 if (ds_range < 0.2) readDataTimeout = 200; // 200 ms
                 else readDataTimeout = (int)(ds_range * 1000.0);

                // STATIC SAMPLING RATE 
                CollectionMode = StreamCollectMode.Buffered;
                startTimeOffset = timeRange.Minimum;

                // time base can be converted to sample rate and points per channel accordingly
                // do the calculation here and change the relevant values (SamplingFreq, SampleRatePeriod, samplingdiv, PointsPerChannel)
                device.Timeout = 500;

                FilteringGainCorrection = 1.0;

                decimation = 1;
                // Longer ranges get more decimation: 5 s and up gives 501, 2 s gives 201, 1 s
                // gives 101, 0.5 s gives 51, and shorter ranges give 1.
                if (ds_range >= 5.0)
                {
                    decimation = 501;
                }
                else if (ds_range >= 2.0)
                {
                    decimation = 201;
                }
                else if (ds_range >= 1.0)
                {
                    decimation = 101;
                }
                else if (ds_range >= 0.5)
                {
                    decimation = 51;
                }

                device.ControlOut(67, 0x28, (short)(decimation), 0);  // set decimation
                // Period from the current frequency. The SamplingDiv assignment below recomputes
                // it through the SamplingFreq setter, which then sees the new decimation, so
                // decimation must be set first.
                dataRatePeriod = 1.0 / SamplingFreq;			// change the external time base according to the sample rate
                dataRatePeriod *= ((decimation + 1) / 2);

                // Divisor is the range times 1000, floored, before clamping: 0.01 s gives 10, and
                // anything under 1 ms gives 1.
                double new_sampling_div = 1000.0 * ds_range;
                if (new_sampling_div >= 1.0) SamplingDiv = (uint)(Math.Floor(new_sampling_div));
                else SamplingDiv = 1;

                // Enough points to cover the range at the new DataRatePeriod, rounded up.
                uint count = (uint)Math.Ceiling((Math.Abs(ds_range) / DataRatePeriod));
                PointsPerChannel = count;

                // When the 524288 cap cut the count, Maximum is pulled in to what that many points
                // span.
                if (PointsPerChannel != count) timeRange.Maximum = timeRange.Minimum + PointsPerChannel * DataRatePeriod;

                if (SampleRateChanged != null) SampleRateChanged();
            }
            get
            {
                return timeRange;
            }
        }

        public string[] suggestedTimeDiv
        {
            get
            {
                // Eighteen labels in 1-2-5 steps from 500 ms down to 1 µs, built anew on each
                // call.
                string[] tdStr = new string[18];
                tdStr[0] = "500.0 ms";
                tdStr[1] = "200.0 ms";
                tdStr[2] = "100.0 ms";
                tdStr[3] = "50.0 ms";
                tdStr[4] = "20.0 ms";
                tdStr[5] = "10.0 ms";
                tdStr[6] = "5.00 ms";
                tdStr[7] = "2.00 ms";
                tdStr[8] = "1.00 ms";
                tdStr[9] = "500 μs";
                tdStr[10] = "200 μs";
                tdStr[11] = "100 μs";
                tdStr[12] = "50.0 μs";
                tdStr[13] = "20.0 μs";
                tdStr[14] = "10.0 μs";
                tdStr[15] = "5.00 μs";
                tdStr[16] = "2.00 μs";
                tdStr[17] = "1.00 μs";

                return tdStr;
            }
        }
		
		 /// <summary>
		 /// The channel argument is not read; every call returns the same three symmetric ranges in
		 /// volts.
		 /// </summary>
		 public ArrayList VoltageRanges(string channel)
        {

            ArrayList vrs = new ArrayList();
            vrs.Add(new double[] { -10.0, 10.0 });
            vrs.Add(new double[] { -5.0, 5.0 });
            vrs.Add(new double[] { -1.0, 1.0 });

            return vrs;
        }
        #endregion Methods

        #region Device Specific

        public bool SupportsPretriggering
        {
            get
            {
                return false;
            }
        }

        #endregion Device Specific
    }
}
