/*
 * Drives an oscilloscope over a native library: most settings are bits in a single one-byte
 * configuration register, which each setter reads, changes and writes back so the other bits are
 * kept. Setting ChannelCount or CollectionMode recomputes PointsPerChannel, which recomputes
 * BufferSize, which sends the block count to the device, so these settings must be in place before
 * Start. Start writes the mode bit and endpoint timeout, then starts capture. GetData then
 * receives one raw block per averaging run, decodes the 12-bit samples, sums them, converts them
 * to calibrated volts, and raises status and overrange events along the way.
 */
using System;
using PlugIn;
using System.Collections;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using System.Drawing;
using NationalInstruments.Analysis.SpectralMeasurements;

using System.IO;

namespace IOBoard_Device_ARM
{
	/// <summary>
	/// Register bits used here: bits 1 and 2 trigger mode, bit 4 two-channel, bit 5 falling slope,
	/// bit 6 buffered mode, bit 7 a non-internal trigger source.
	/// </summary>
	public class AnalogStream : IOBoardAnalogStream
	{
		#region ADALM2000 Dependencies

		/// <summary>
		/// Cast to Device for highSpeed and calibratedOffset, and queried for MaxADCresult and
		/// MaxADCvoltage when samples are scaled.
		/// </summary>
		IOBoardDevice USBDevice;


		/*Device's handle*/
		IntPtr device;
		#endregion

		/// <summary>
		/// These cached values are what the getters return; the register is never read back to fill
		/// them.
		/// </summary>
		StreamTriggerMode		trigger;
		StreamTriggerSlope		slope;
		StreamTriggerSource		source;
		StreamCollectMode		collectionMode;
		AnalogStreamTimeRange	timeRange;

		/// <summary>
		/// SampleRateChanged fires whenever channel count, mode or time range change, since
		/// SampleRatePeriod depends on the first two.
		/// </summary>
		public event delegate_SampleRateChanged SampleRateChanged;
		public event delegate_StreamStatusChanged StreamStatusChanged;
		public event delegate_OverrangeChanged OverrangeChanged;


        #region dll imports
		//Sets the configuration register value of the Scope.
		[DllImport("IOBoard_ARM.dll")]
		static extern bool setScopeSettings(IntPtr device, byte settings);

		//Gets the configuration register value of the Scope.
		[DllImport("IOBoard_ARM.dll")]
		static extern byte getScopeSettings(IntPtr device);

		//starts the Scope.
		[DllImport("IOBoard_ARM.dll")]
		static extern bool startScope(IntPtr device, int numCh, int ch1, int ch2);

		//stop the Scope.
		[DllImport("IOBoard_ARM.dll")]
		static extern bool stopScope(IntPtr device);

		//sets up the triggering system.
		[DllImport("IOBoard_ARM.dll")]
		static extern bool setupTrigger(IntPtr device, byte enable, int level);

		//Receive data from the device.
		[DllImport("IOBoard_ARM.dll")]
		static extern bool ReceiveBuffer(IntPtr device, int endpoint, ref IntPtr buffer, ref int len);

		//sets up the sample rate.
		[DllImport("IOBoard_ARM.dll")]
		static extern bool SetSampleRate(IntPtr device, int rate);

		//sets up the Scope's Buffer size.
		[DllImport("IOBoard_ARM.dll", EntryPoint = "setScopeBufferSize")]
		static extern bool SetScopeBufferSize(IntPtr device, ushort num_of_kbytes);

		//sets the timeout limit on the specified endpoint
		[DllImport("IOBoard_ARM.dll")]
		static extern bool setEPTimeout(IntPtr device, uint EP, uint timeout);
        #endregion

		//Trigger attributes
		uint triggerChannel = 0;
		/// <summary>
		/// Holds the level in the caller's units after the clamp round trip in the TriggerLevel
		/// setter, so it can differ from the value that was set.
		/// </summary>
		double triggerLevel = 0;
		/// <summary>
		/// Raw level sent to setupTrigger: 0 to 4095 inside the 0 to 2.5 V window, or 0xffff when
		/// the request lies above it.
		/// </summary>
		int internal_triggerLevel = 0;

		//Stream attributes
		uint pointsPerChannel = 1;
		/// <summary>
		/// Only 1 and 2 are handled by the register write, GetData and SampleRatePeriod.
		/// </summary>
		uint channelCount = 1;
		uint bufferSize = 1;
		IOBoardAnalogStreamChannel[] channels = null;
		/// <summary>
		/// Number of blocks GetData sums and then divides by. With 0 no block is read and every
		/// non-ground point becomes 0/0, which is NaN.
		/// </summary>
		uint avgRuns = 1;

		//States
		internal bool running = false;

		/// <summary>
		/// Updated by Start, Stop, TimeRange and each GetData run, and reported through
		/// StreamStatusChanged.
		/// </summary>
		StreamStatus status = StreamStatus.Working;

		//If Channel count or stream mode are changed, mark true to throw out next set of data.
		bool throwOutData = false;
		/// <summary>
		/// Set by the first out-of-window sample in a GetData call, and cleared at the start of the
		/// next call.
		/// </summary>
		bool overrange = false;

		//EP timeout constant for 16k point burst streaming.
		ushort EP1_HIGHSPEED_STREAMTIMEOUT = 5000;

		#region Constructor
        /// <summary>
        /// Both channel objects always exist, even when only one channel is active. Setting
        /// PointsPerChannel gives 512 points in Stream mode or 1 otherwise, and in both cases
        /// BufferSize rounds to 512, which differs from the initial 1 and sends one block to the
        /// device.
        /// </summary>
        public AnalogStream(IOBoardDevice USBDevice, IntPtr device)
		{
			this.device = device;
			this.USBDevice = USBDevice;
			//Create channel 1,2
			this.channels = new IOBoardAnalogStreamChannel[2];
			this.channels[0] = new AnalogStreamChannel(this, this.device);
			this.channels[1] = new AnalogStreamChannel(this, this.device);

			this.PointsPerChannel = 1;
		}

        #endregion

		#region Collection settings
		/// <summary>
		/// Fixed at 1: the setter discards its value.
		/// </summary>
		public uint SamplingDiv
		{
            get { return 1; }
            set { }
		}
		
		//set triggermode
		public StreamTriggerMode TriggerMode
		{
			get{
					return trigger;
			}

			set{
					trigger = value;
					// Read before the branch so that only the mode bits change when the register
					// is written back.
					byte settings = getScopeSettings(this.device);
					if (trigger == StreamTriggerMode.Auto)
					{
                        // Mode lives in bits 1 and 2: Auto clears both, Single sets both, and any
                        // other mode sets bit 1 and clears bit 2. Each setter reads the register
                        // first so the other bits are kept.
                        settings &= 0xF9;               //1111 1001
                        setScopeSettings(this.device, settings);
					}
					else if (trigger == StreamTriggerMode.Single)
					{
                        settings |= 0x06;               //0000 0110
                        setScopeSettings(this.device, settings);
					}
					else
					{
                        settings &= 0xFB;               //1111 1011
                        settings |= 0x02;               //0000 0010
                        setScopeSettings(this.device, settings);
					}
			}
		}

		//trigger slope
		public StreamTriggerSlope TriggerSlope
		{
			get{return slope;}
			set
			{
				//set slope
				slope = value;
				// Rising clears bit 5, and any other slope sets it.
				byte settings = getScopeSettings(this.device);
				if (slope == StreamTriggerSlope.Rising)
				{
					settings &= 0xDF;               //1101 1111
					setScopeSettings(this.device, settings);
				}
				else
				{
					settings |= 0x20;               //0010 0000
					setScopeSettings(this.device, settings);
				}
			}
		}

		//trigger source: acquisition, analog, external, digital, ...
		public StreamTriggerSource TriggerSource
		{
			get { return source; }
			set
			{					
					source = value;
					byte settings = getScopeSettings(this.device);
					// Only Internal clears bit 7; every other source sets it.
					if (source.Equals(StreamTriggerSource.Internal))
					{
                        setScopeSettings(this.device, (byte)(settings & 0x7F));
					}
					else
					{
                        setScopeSettings(this.device, (byte)(settings | 0x80));
					}
			}
		}

		//trigger channel
		public uint TriggerChannel
		{
			get { return triggerChannel; }
			set
			{
				triggerChannel = value;
                // Reuses the raw level computed for the previous trigger channel. Setting
                // TriggerLevel again recomputes it with this channel's gain and offset.
                setupTrigger(this.device, (byte)triggerChannel, this.internal_triggerLevel);
			}
		}

		//collection mode
		public StreamCollectMode CollectionMode
		{
			get{
					return collectionMode;
			}
			set
			{
				// Acts only on a change. collectionMode is assigned before PointsPerChannel is
				// set, so that setter already sees the new mode. Stream clears bit 6 and uses a 50
				// or 200 endpoint timeout; Buffered sets it and uses EP1_HIGHSPEED_STREAMTIMEOUT
				// or 500.
				if (value != collectionMode)
				{
					this.collectionMode = value;
					byte settings = getScopeSettings(this.device);
					if (collectionMode == StreamCollectMode.Stream)
					{
                        setScopeSettings(this.device, (byte)(settings & 0xBF));
						// In Stream mode the PointsPerChannel setter ignores its value and uses
						// 512 / channelCount in any case.
						this.PointsPerChannel = 512 / this.channelCount;
						if(((Device)this.USBDevice).highSpeed)
						setEPTimeout(this.device, 1, 50);
						else
						setEPTimeout(this.device, 1, 200);

					}
					else if (collectionMode == StreamCollectMode.Buffered)
					{
                        setScopeSettings(this.device, (byte)(settings | 0x40));
						if (((Device)this.USBDevice).highSpeed)
						setEPTimeout(this.device, 1, EP1_HIGHSPEED_STREAMTIMEOUT);
						else
						setEPTimeout(this.device, 1, 500);

					}
						
					if(this.SampleRateChanged != null) this.SampleRateChanged();
				}
			}
		}

		//trigger level
		public double TriggerLevel
		{
			get{return triggerLevel;}
			set
			{

				// With an External source the level is ignored: neither the stored level nor the
				// device changes.
				if (this.source == StreamTriggerSource.External )
				{
					return;
				}

                // Converts the caller's level to the 0 to 2.5 V ADC window. With an ADC input, DC
                // coupling and GainFactor 4, a level of 2.0 gives 2.0/4 + 1.25 = 1.75, and
                // 1.75/2.5*4095 = 2866. FUNC inputs only add 1.25, and other inputs are used as
                // given. AC coupling first adds the ACoffset that GetData last measured.
                double newlevel = value;
                if (this.channels[(int)this.triggerChannel].Coupling == StreamChannelCoupling.AC)
                {
                    newlevel = newlevel + ((AnalogStreamChannel)this.channels[(int)this.triggerChannel]).ACoffset;
                }

                // triggerChannel indexes the two-element channel array, so it must be 0 or 1.
                if (this.channels[triggerChannel].InputChannel.Equals("ADC1") || this.channels[triggerChannel].InputChannel.Equals("ADC2"))
                {
                    newlevel = newlevel / ((AnalogStreamChannel)this.channels[triggerChannel]).GainFactor;
                    newlevel = newlevel + 1.25;
                }
                else if (this.channels[triggerChannel].InputChannel.Equals("FUNC1") || this.channels[triggerChannel].InputChannel.Equals("FUNC2"))
                {
                    newlevel = newlevel +1.25;
                }

                // Clamps to the window. With GainFactor 4, a level of 10 gives 10/4 + 1.25 = 3.75,
                // which sends 0xffff and stores 2.5.
                if (newlevel > 2.5)
                {
                    this.internal_triggerLevel = 0xffff;
                    newlevel = 2.5;
                }
                else if (newlevel < 0)
                {
                    this.internal_triggerLevel = 0;
                    newlevel = 0;
                }
                else
                {
                    this.internal_triggerLevel = (int)(newlevel / 2.5 * 4095);
                }
                setupTrigger(this.device, (byte)this.triggerChannel, this.internal_triggerLevel);

				// Undoes the conversion so the getter reports the level actually applied. In the
				// clamped example above, (2.5 - 1.25) * 4 = 5.0, not 10.
				triggerLevel = newlevel;

                if (this.channels[triggerChannel].InputChannel.Equals("ADC1") || this.channels[triggerChannel].InputChannel.Equals("ADC2"))
                {
                    triggerLevel = triggerLevel - 1.25;
                    triggerLevel = triggerLevel * ((AnalogStreamChannel)this.channels[triggerChannel]).GainFactor;
                }
                else if (this.channels[triggerChannel].InputChannel.Equals("FUNC1") || this.channels[triggerChannel].InputChannel.Equals("FUNC2"))
                {
                    triggerLevel = triggerLevel -1.25;
                }
                if (this.channels[(int)this.triggerChannel].Coupling == StreamChannelCoupling.AC)
                {
                    triggerLevel = triggerLevel - ((AnalogStreamChannel)this.channels[(int)this.triggerChannel]).ACoffset;
                }
			}
		}

		//buffer size
		uint BufferSize
		{
			get{return this.bufferSize;}
			set
			{
                // Zero is rejected. Other values round up to a multiple of 512: 700 leaves a
                // remainder of 188, so 324 is added, giving 1024, which is 2 blocks.
                if (value < 1)
                    throw new ArgumentOutOfRangeException("BufferSize", value, "Buffer Size too low");
				
				//Get rid of remainder on division of 512
                uint new_buffersize = value;
                uint remainder = value % 512;
                if (remainder != 0)
                    new_buffersize += (512 - remainder);
                // The device is written only when the rounded size changes.
                if (new_buffersize != bufferSize)
                {
                    SetScopeBufferSize(this.device, (ushort)(new_buffersize / 512));
                    bufferSize = new_buffersize;
                }
			}
		
		}

		//points per channel
		public uint PointsPerChannel
		{
			get{return this.pointsPerChannel;}
			set
			{
				// Stream mode forces 512 points with one channel or 256 with two; Buffered mode
				// takes the value as given. Either way BufferSize becomes points times channels,
				// rounded up to 512.
				if (this.collectionMode == StreamCollectMode.Stream)
				{
					this.pointsPerChannel = 512 / this.channelCount;
				}
                else
				{
					this.pointsPerChannel = value;
				}

				this.BufferSize = this.pointsPerChannel * this.channelCount;
			}
		}

		//active channels used
		public uint ChannelCount
		{
			get{return this.channelCount;}
			set
			{
				this.channelCount = value;
                // The two start values differ, so the loop reads at least once. It repeats until
                // two back-to-back reads of the register agree.
                byte settings = 0xFF;
                byte settingsCheck = 0;
                while (settings != settingsCheck) { settings = getScopeSettings(this.device); settingsCheck = getScopeSettings(this.device); };
                // A count other than 1 or 2 is stored but leaves the register unchanged.
                if ( this.channelCount == 1)
                {   
                    setScopeSettings(this.device, (byte)(settings & 0xEF));    // one channel ON
                    setScopeSettings(this.device, (byte)(settings & 0xEF));    // one channel ON
                }
                else if (this.channelCount == 2)
                {
                    setScopeSettings(this.device, (byte)(settings | 0x10));     // two channel ON
                    setScopeSettings(this.device, (byte)(settings | 0x10));     // two channel ON
                }

				if (this.collectionMode == StreamCollectMode.Stream) //If in roll mode, reevaluate points per channel.
				{
					this.PointsPerChannel = 512 / this.channelCount;
				}
				else
				{
                    // Assigning the current value to itself in Buffered mode recomputes BufferSize
                    // for the new channel count.
                    this.PointsPerChannel = this.PointsPerChannel;
				}

				if (this.running) //If running, need to throw out the next bunch of data in case of an error.
				{
					this.throwOutData = true;
				}

				if(this.SampleRateChanged != null) this.SampleRateChanged();
			}
		}

		//channel objects.
		public IOBoardAnalogStreamChannel[] Channels
		{
			get{return this.channels;}
		}



		#endregion

		#region Property getters

		//# of averaging runs for streaming
		public uint Averaging
		{
			get{return this.avgRuns;}
			set{this.avgRuns = value;}
		}

		//sampling rate
		public double SampleRatePeriod
		{
			get
			{
				// Stays 0 when the channel count or mode matches none of the branches.
				double sampleperiod = 0;
				if (this.channelCount == 1)
				{
					if (this.collectionMode == StreamCollectMode.Stream)
					{
						sampleperiod = 1.065 / (1000000); //936 ksa/s
					}
					else if (this.collectionMode == StreamCollectMode.Buffered)
					{
						sampleperiod = 8.791 / (1000000); //113.7 ksa/s
					}
				}
				else if (this.channelCount == 2)
				{
					if (this.collectionMode == StreamCollectMode.Stream)
					{
						sampleperiod = 9.97 / (1000000); //100.1 ksa/s
					}
					else if (this.collectionMode == StreamCollectMode.Buffered)
					{
						sampleperiod = 15.235 / (1000000); //65.6 ksa/s
					}
				}
				return sampleperiod;
			}
		}

		public double DataRatePeriod
		{
			// Used by TimeRange to turn a time span into a point count.
			get{return this.SampleRatePeriod;}
		}

		//Bandwidth of device by rolling mean calculation.
		public double EffectiveBandwidth
		{
			get
			{
				// One tenth of the sample rate: a single channel in Stream mode gives 1/1.065 µs ≈
				// 939 kHz, so about 93.9 kHz. A zero period gives infinity.
				return (1/SampleRatePeriod)/10;
			}
		}

		//is the stream object running?
		public bool Running
		{
			get{return running;}
		}

		//stream status
		public StreamStatus Status
		{
			get{return this.status;}
		}

		//the collection's start and end times.
		public AnalogStreamTimeRange TimeRange
		{
			get{return timeRange;}
			set{
                timeRange = value;

                // Rounds up to whole sample periods. A 10 ms span in Buffered mode with one
                // channel gives 10e-3/8.791e-6 = 1137.5, so 1138 points and a 1536-word buffer.
                uint pts = (uint)Math.Ceiling(Math.Abs(timeRange.Maximum-timeRange.Minimum)/this.DataRatePeriod);

                this.PointsPerChannel = pts;

                // Maximum changes only when the mode overrode the count. In Stream mode with one
                // channel, 512 points set Maximum to Minimum + 512 * 1.065 µs ≈ 0.545 ms.
                if(this.PointsPerChannel != pts)timeRange.Maximum = timeRange.Minimum + this.PointsPerChannel*this.DataRatePeriod;

                // Reports NoData because data captured under the old range no longer applies.
                status = StreamStatus.NoData;
                if(StreamStatusChanged != null)StreamStatusChanged(status);
                if(this.SampleRateChanged != null) this.SampleRateChanged();
			}
		}

		#endregion

		#region Main device handling methods

		//start the stream
		public void Start()
		{
            // Writes the mode bit and endpoint timeout again on every start, whereas
            // CollectionMode writes them only on a change; the timeout follows the link speed
            // as it does there.
            byte settings = getScopeSettings(this.device);
            if (this.collectionMode == StreamCollectMode.Stream)
            {
                settings &= 0xBF;               //1011 1111
                setScopeSettings(this.device, settings);
                setEPTimeout(this.device, 1, ((Device)this.USBDevice).highSpeed ? 50u : 200u);
            }
            else if (this.collectionMode == StreamCollectMode.Buffered)
            {
                settings |= 0x40;               //0100 0000
                setScopeSettings(this.device, settings);
                setEPTimeout(this.device, 1, ((Device)this.USBDevice).highSpeed ? EP1_HIGHSPEED_STREAMTIMEOUT : 500u);

            }

            // The rate argument is always 1, because each mode and channel count has a single
            // fixed period in SampleRatePeriod.
            SetSampleRate(this.device, 1);

            // Both channels' input numbers are passed even when only one channel is active.
            startScope(this.device, (int)this.channelCount, (int)this.channels[0].InputChannelNumber, (int)this.channels[1].InputChannelNumber);

			// Set after startScope; ChannelCount uses this flag to mark the next block for
			// discarding.
			this.running = true;

		}

		//stop the stream
		public void Stop()
		{
			// Cleared before stopScope, so a ChannelCount change made after this no longer marks
			// data for discarding.
			this.running = false;

			stopScope(this.device);

			this.status = StreamStatus.Stopped;
			if (StreamStatusChanged != null) StreamStatusChanged(this.status);

		}

        
        //Get the stream data in 2D array size PointsPerChannel*2
        //Rows -->individual points
        //Columns --> each channel

        public double[,] GetData_2D()
        {

            // The first index of output is the channel and the second is the point, because it
            // copies the jagged rows directly. GetData can return null, and then reading jagged[0]
            // fails and is wrapped as "Return Array creation failed".
            double[][] jagged;
            double[,] output;

            int j = 0;
            int k = 0;
            double startOffset = 0;

            try
            {
                jagged = this.GetData(ref startOffset);
            }
            catch (Exception e)
            {
                throw new Exception("Jagged GetData failed", e);
            }
            try
            {
            output = new double[jagged.Length, jagged[0].Length];
            }
            catch (Exception e)
            {
                throw new Exception("Return Array creation failed", e);
            }

            
            try
            {
                for (j = 0; j < jagged.Length; j++)
                {
                    for (k = 0; k < jagged[j].Length; k++)
                    {
                        output[j, k] = jagged[j][k];
                    }
                }
            }
            catch (Exception e)
            {
                throw new Exception("Array population failed at " + j + ", " + k, e);
            }

            return output;
        }

		//get the stream data
		public double[][] GetData(ref double startOffsetTime)
		{
            // Reads the counts once, so every averaging run and the conversion loop use the same
            // sizes.
            uint numOfChannels = this.channelCount;
			uint numOfPointsPerChannel = this.PointsPerChannel;


			// With a channel count other than 1 or 2 the rows stay null.
			double[][] array=new double[numOfChannels][];
			startOffsetTime = 0;

			if (numOfChannels == 1)
			{
				array[0] = new double[numOfPointsPerChannel];
			}	
			else if(numOfChannels == 2)
			{
				array[0] = new double[numOfPointsPerChannel];
				array[1] = new double[numOfPointsPerChannel];
			}
			
			//Overrange interpretation
			if (this.overrange)
			{
				this.overrange = false;
				if(this.OverrangeChanged != null) this.OverrangeChanged(false);
			}

            //Get number of points: numOfChannels x numOfPointsPerChannel
            uint n = numOfPointsPerChannel * numOfChannels;

            #region AFE Calibration

            // Rounds the word count up to the buffer's 512 granularity and allocates twice as many
            // ints. Two channels of 700 points give 1400 words, rounded to 1536, so 3072 ints.
            uint n1 = n % 512;
            if (n1 != 0) n += (512 - n1);
            uint n512 = 2 * n;
            

            //get the unsigned 16-bit data values.
            int[] data16;

            int rxCount;

            for (int ii = 0; ii < this.avgRuns; ii++)
            {
                // rxCount goes in as the requested count and comes back holding the received count.
                // Below 5, the first word is a status code instead of samples.
                rxCount = (int)n;
                data16 = new Int32[n512];


                IntPtr ptrToRxBytes;
                int size;

                try
                {
                    // Size in bytes of the unmanaged buffer that the library fills.
                    size = data16.Length * Marshal.SizeOf(typeof(Int32));
                    ptrToRxBytes = Marshal.AllocCoTaskMem(size);
                }
                catch (OutOfMemoryException e)
                {
                    throw new Exception("Out of memory", e);
                }

                //default receives from pipe 1. The Buffer receive count is different for streaming.
                bool sc = ReceiveBuffer(this.device, 1, ref ptrToRxBytes, ref rxCount);

                //check if data was received
                if (!sc)
                {
                    Marshal.FreeCoTaskMem(ptrToRxBytes);
                    // The buffer is freed before throwing, and ExternalException carries error
                    // code 1.
                    throw new ExternalException("No data was received from the device", 1);
                }

                 //read Rx Buffer
                 try
                 {
                     // Copies the whole allocation whatever rxCount reports. Freeing inside the
                     // loop keeps each run's buffer from outliving it.
                     Marshal.Copy(ptrToRxBytes, data16, 0, data16.Length);
				     Marshal.FreeCoTaskMem(ptrToRxBytes);
				 }//Free each time .. or we run out of memory
                 catch (Exception e)
                 {
                     throw new Exception("Did Rx", e);
                 }

                // Only happens when the requested word count was 0.
                if (data16.Length == 0)
                {
                    return null;
                }
                //A short reply carries a status code instead of data.
                if (rxCount < 5)
                {
                    // 0xf1f1 maps to NormalWaiting, and 0xf1f2 and 0xf000 both map to NoData.
                    // Any other short reply falls through and is decoded as samples.
                    if (data16[0] == 0xf1f1)
                    {
                        // Returning here also drops whatever earlier averaging runs in this call
                        // had summed.
                        this.status = StreamStatus.NormalWaiting;
                        if (this.StreamStatusChanged != null)
                            this.StreamStatusChanged(this.status);
                        return null;
                    }
                    else if (data16[0] == 0xf1f2)
                    {
                        this.status = StreamStatus.NoData;
                        if (this.StreamStatusChanged != null)
                            this.StreamStatusChanged(this.status);
                        return null;
                    }
                    else if (data16[0] == 0xf000)
                    {
                        this.status = StreamStatus.NoData;
                        if (this.StreamStatusChanged != null)
                            this.StreamStatusChanged(this.status);
                        return null;
                    }
                }
                // Reset before decoding so the checks after the loop can tell whether any word had
                // bit 15 set.
                this.status = StreamStatus.Working;
                int j = 0, k = 0;
                int chval;
                while( k < numOfPointsPerChannel)
                {
                    // The low 12 bits hold a sample, bit 12 set marks a word to skip, and bit 15
                    // marks the block as AutoWaiting. In two-channel mode the words alternate
                    // between channel 0 and channel 1, and only the channel 0 word's tag is
                    // tested.
                    chval = data16[j] >> 12;

                    if ((data16[j] & 0x8000) == 0x8000)
                    {
                        this.status = StreamStatus.AutoWaiting;
                    }

                    if ((chval & 0x01) == 0)
                    {
                        if (this.channels[0].Coupling != StreamChannelCoupling.Ground)
                        {
                            // Adds up over averaging runs. A ground-coupled channel is not added
                            // to and stays 0, but j still moves past its word.
                            array[0][k] += (data16[j] & 0x0fff);
                            // The range test uses the 12-bit value: anything not strictly
                            // between 48 and 4032 counts.
                            // OverrangeChanged(true) fires only on the first hit. The flag is
                            // cleared and reported false at the start of the next GetData call.
                            if(!((data16[j] & 0x0fff) > 48 && (data16[j] & 0x0fff) < 4032)) 
                            {
                                if (!this.overrange)
                                {
                                    this.overrange = true;
                                    if (this.OverrangeChanged != null)
                                        this.OverrangeChanged(true);
                                }
                            }
                        }
                        j++;
                        if (numOfChannels == 2)
                        {
                            if (this.channels[1].Coupling != StreamChannelCoupling.Ground)
                            {
                                array[1][k] += (data16[j] & 0x0fff);
                                if (!((data16[j] & 0x0fff) > 48 && (data16[j] & 0x0fff) < 4032)) 
                                {
                                    if (!this.overrange)
                                    {
                                        this.overrange = true;
                                        if (this.OverrangeChanged != null)
                                            this.OverrangeChanged(true);
                                    }
                                }
                            }
                            j++;
                        }
                    }
                    else
                    {
                        // A skipped word still advances k, so that point gets nothing from this
                        // run.
                        j++;
                    }
                    k++;
                }

                // A block marked AutoWaiting keeps that status. Otherwise the status
                // shows which trigger mode produced the block.
                if (this.status == StreamStatus.Working && this.trigger == StreamTriggerMode.Auto)
                {
                    this.status = StreamStatus.AutoFreeRunning;
                }
                else if(this.status == StreamStatus.Working)
                {
                    this.status = StreamStatus.Triggered;
                }
                // Fires once per averaging run, so listeners can see several statuses during one
                // GetData call.
                if (this.StreamStatusChanged != null)
                    this.StreamStatusChanged(this.status);

                }

				// Divides each sum by the run count, so runs reading 2000 and 2010 give 2005. It
				// then scales by MaxADCvoltage / MaxADCresult, applies the 1.035 gain and 0.072
				// offset, and subtracts the device's calibratedOffset. FUNC inputs are then
				// re-centred around 1.25 V with fixed constants. ADC inputs are re-centred and
				// scaled by the channel's GainFactor and GainOffset, the same mapping TriggerLevel
				// uses. Other inputs stay in the 0 to 2.5 V window.
				for (int jj1 = 0 ; jj1 < numOfPointsPerChannel ; jj1++)
				{
					if(this.channels[0].Coupling != StreamChannelCoupling.Ground)
					{
						array[0][jj1] /= this.avgRuns;


						array[0][jj1] = array[0][jj1]/this.USBDevice.deviceParameter_double("MaxADCresult")*this.USBDevice.deviceParameter_double("MaxADCvoltage");
						array[0][jj1] = array[0][jj1]* 1.035;        //Calibration:   4096 -->  4.24,  47 --> 0.10 
						array[0][jj1] = array[0][jj1] + 0.072;  
                        array[0][jj1] = array[0][jj1] - ((Device)this.USBDevice).calibratedOffset; 

                        //overall calibration with FUNC2 and FUNC1 reference
                        #region AFE Calibration
                        if (channels[0].InputChannel.Equals("FUNC1") || channels[0].InputChannel.Equals("FUNC2"))
                        {
                            array[0][jj1] = array[0][jj1] - 1.25;
                            array[0][jj1] = array[0][jj1] * 0.91019;
                            array[0][jj1] = array[0][jj1] - 0.155;
                        }
                        else if (channels[0].InputChannel.Equals("ADC1") || channels[0].InputChannel.Equals("ADC2"))
                        {
                            array[0][jj1] = array[0][jj1] - 1.25;
                            array[0][jj1] = array[0][jj1] * ((AnalogStreamChannel)this.channels[0]).GainFactor;
                            array[0][jj1] = array[0][jj1] - ((AnalogStreamChannel)this.channels[0]).GainOffset;
                        }
                        #endregion Measurement calibration
					}
					// The extra length checks keep a one-channel call from touching the second
					// row.
					if(numOfChannels == 2 && array.Length > 1 && array[1].Length > 0 && this.channels[1].Coupling != StreamChannelCoupling.Ground)
					{
						array[1][jj1] /= this.avgRuns;

						array[1][jj1] = array[1][jj1]/this.USBDevice.deviceParameter_double("MaxADCresult")*this.USBDevice.deviceParameter_double("MaxADCvoltage");
						array[1][jj1] = (array[1][jj1]* 1.035);        //Calibration:   4096 -->  4.24,  47 --> 0.10             
						array[1][jj1] = array[1][jj1] + 0.072;
                        array[1][jj1] = array[1][jj1] - ((Device)this.USBDevice).calibratedOffset; 

                        #region AFE Calibration
                        if (channels[1].InputChannel.Equals("FUNC1") || channels[1].InputChannel.Equals("FUNC2"))
                        {
                            array[1][jj1] = array[1][jj1] - 1.25;
                            array[1][jj1] = array[1][jj1] * 0.91019;
                            array[1][jj1] = array[1][jj1] - 0.155;
                        }
                        else if (channels[1].InputChannel.Equals("ADC1") || channels[1].InputChannel.Equals("ADC2"))
                        {
                            array[1][jj1] = array[1][jj1] - 1.25;
                            array[1][jj1] = array[1][jj1]*((AnalogStreamChannel)this.channels[1]).GainFactor;
                            array[1][jj1] = array[1][jj1] - ((AnalogStreamChannel)this.channels[1]).GainOffset;
                        }
                        
                        #endregion Measurement calibration
					}
				}
            #endregion

            // Subtracts the estimator's second output from every point and stores it as ACoffset,
            // which the TriggerLevel setter adds back when converting a level on this channel.
            if (this.channels[0].Coupling == StreamChannelCoupling.AC)
			{
				double mean = 0; 
				double rms = 0; 
				NationalInstruments.Analysis.SpectralMeasurements.Measurements.ACDCEstimator(array[0], out mean, out rms);
                ((AnalogStreamChannel)this.channels[0]).ACoffset = rms;
				for (int jj1 = 0 ; jj1 < numOfPointsPerChannel ; jj1++)
				{
					array[0][jj1] = array[0][jj1] - rms; //shift number DC to zero
				}		
			}
			if (numOfChannels == 2 && this.channels[1].Coupling == StreamChannelCoupling.AC)
			{
				double mean = 0; 
				double rms = 0; 
                NationalInstruments.Analysis.SpectralMeasurements.Measurements.ACDCEstimator(array[1], out mean, out rms);
                ((AnalogStreamChannel)this.channels[1]).ACoffset = rms;
				for(int jj1 = 0 ; jj1 < numOfPointsPerChannel ; jj1++)
				{
					array[1][jj1] = array[1][jj1] - rms;
				}
			}


			// A discarded block has still been fully read from the device, so the next call starts
			// on fresh data.
			if (this.throwOutData == false) return array;
			else
			{
				this.throwOutData = false;
				return null;
			}
		}

		public string[] suggestedTimeDiv
		{
			get
			{
				// A fixed list of 17 entries, from slowest to fastest, built anew on each call.
				string[] suggestions = new string[] {"200.0 ms", "100.0 ms", "50.0 ms", "20.0 ms", "10.0 ms", "5.00 ms", "2.00 ms", "1.00 ms", "500 μs", "200 μs", "100 μs", "50.0 μs", "20.0 μs", "10.0 μs", "5.00 μs", "2.00 μs", "1.00 μs"};
				return suggestions;
			}
		}

		/// <summary>
		/// ADC inputs offer four symmetric ranges, FUNC inputs ±1.25 V, and any other name 0 to 2.5
		/// V, matching the windows the TriggerLevel conversion assumes. A null name throws
		/// NullReferenceException.
		/// </summary>
		public ArrayList VoltageRanges(string channel)
		{
			ArrayList supportedRanges = new ArrayList();
			if (channel.Equals("ADC1") || channel.Equals("ADC2"))
			{
				supportedRanges.Add(new double[2] { -12, 12 });
                supportedRanges.Add(new double[2] { -6, 6 });
                supportedRanges.Add(new double[2] { -3, 3 });
                supportedRanges.Add(new double[2] { -1.5, 1.5 });
			}
			else if (channel.Equals("FUNC1") || channel.Equals("FUNC2"))
			{
                supportedRanges.Add(new double[2] { -1.25, 1.25 });
			}
			else
			{
				supportedRanges.Add(new double[2] { 0, 2.5 });
			}

			return supportedRanges;
		}
		#endregion

		/// <summary>
		/// Always false; TimeRange and GetData deal only with samples after the trigger.
		/// </summary>
		public bool SupportsPretriggering { get { return false; } }
	}
}
