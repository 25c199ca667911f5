/*
 * Wraps one RED2 board reached over a raw USB link and exposes it to the plug-in host as a single
 * device object. The constructor builds the analog stream, digital stream, analog out, audio out,
 * PWM, UART and two function-generator objects around the same RED2UsbRaw handle, then configures
 * the analog stream and drives the outputs to zero. Most other members are thin vendor control
 * transfers: ControlIn reads a fixed number of bytes and ControlOut sends two 16-bit arguments.
 * Single-shot analog reads borrow the analog stream through a short-lived background thread. Close
 * disposes the USB handle, so it has to be the last call on a Device.
 */
using System;
using PlugIn;
using System.Text;
using NationalInstruments.VisaNS;
using Microsoft.Win32;

namespace IOBoard_Device_RED2
{
    #region Device

    internal class Device : IOBoardDevice, IDevice, IDigitalIOResource, IWirelessResource, IResource
    {
        /// <summary>
        /// Shared by every sub-object built in the constructor; once Close disposes it, none of
        /// them can reach the board.
        /// </summary>
        internal RED2UsbRaw device;                     //USB information device
        /// <summary>
        /// Created as a named mutex, so every holder of the same name gets the same lock rather
        /// than a private one.
        /// </summary>
        internal System.Threading.Mutex transfer_mutex; //USB lock mutex

        /// <summary>
        /// Replaced whenever it has already been started, because a Thread object can be started
        /// only once.
        /// </summary>
        private System.Threading.Thread getDataThread;
        /// <summary>
        /// Written by the collector thread and polled by getAnalogValue, with one sample array per
        /// scope channel; null means no data has arrived yet.
        /// </summary>
        private double[][] getDataResults;

        private PWMGenerator PWMGen = null;

        // Serial
        private IOBoardSerialPort[] pSerialPorts = null;

        // Analog IO
        private AnalogStream analogStream = null;
        /// <summary>
        /// Set once in the constructor from CCLK and PLL_DIV; changing PLL_DIV later does not
        /// recompute it.
        /// </summary>
        internal double SCLK;             //Digital clock freq.
        private frmCalibration frmCalib;
        private double CCLK=390000000;   //CLKIN freq.

        internal Int16 PLL_DIV=4;

        // Digital IO
        private DigitalStream digitalStream = null;

        // Analog Out
        private AnalogOut analogout = null;

        // Audio Out
        private AudioOut audioout = null;

        /// <summary>
        /// Index 0 and 1 are the two generator channels, and each generator is constructed with its
        /// own index.
        /// </summary>
        private FunctionGenerator[] funcgens = null;

        /// <summary>
        /// Two slots, one per generator channel; both inner arrays start null until something
        /// assigns them.
        /// </summary>
        internal double[][] ArbitraryWaveData = new double[2][];
        
        public Device( RED2UsbRaw init_device )
        {
            // With the defaults this is 390,000,000 / 4 = 97,500,000 Hz.
            SCLK = CCLK / PLL_DIV; //Operational digital clock (4 for USB PLL and CCDL <= 90Mhz) set_PLL() must be changed if this changes
            device = init_device;

            // Each sub-object gets this Device and the shared USB handle, and all of them are
            // built before the mutex and the data thread exist.
            analogStream = new AnalogStream(this, device);
            digitalStream = new DigitalStream(this, device);
            analogout = new AnalogOut(this, device);
            audioout = new AudioOut(this, device);
            PWMGen = new PWMGenerator(this, device);

            // Serial
            pSerialPorts = new IOBoardSerialPort[1];
            pSerialPorts[0] = new RED2UART(device);

            funcgens = new FunctionGenerator[2];
            funcgens[0] = new FunctionGenerator(this, 0);
            funcgens[1] = new FunctionGenerator(this, 1);

            // false means the constructor does not take ownership of the lock when it creates or
            // opens it.
            transfer_mutex = new System.Threading.Mutex(false, "RED2IOBoard__USB");

            // The collector thread has to exist before getAnalogValue first checks its state.
            getDataThreadSetup();

            // Needs the stream object built above; on firmware below version value 277 it leaves
            // the stream unconfigured.
            initAnalogStream();

            setOutputsToZero();
        }

        /// <summary>
        /// Loads a two-sample buffer of zeros into each analog output (new double[2] holds 0.0,
        /// 0.0), then starts and stops all channels together. PWM outputs are stopped only on
        /// firmware version value 258 or later, that is Major 1, Minor 2 and up.
        /// </summary>
        public void setOutputsToZero()
        {
            foreach (IOBoardAnalogOutChannel channel in this.analogout.Channels)
            {
                channel.WriteData(new double[2]);
            }

            analogout.StartAllChannelsSynchronously();
            analogout.StopAllChannelsSynchronously();

            global::PlugIn.tri_version ver = FirmwareVersion;
            // Packs the version as Major*256 + Minor; for example 1.2 gives 258 and 1.32 gives
            // 288.
            int fwver = ((int)ver.Major) * 256 + ((int)ver.Minor);
            if (fwver >= 258)
                PWMGen.StopAllPWMChannelsSynchronously();
        }

        /// <summary>
        /// Releases the mutex handle and disposes the USB device; no method here reopens the
        /// device, so this Device cannot be used again.
        /// </summary>
        public void Close()
        {
            this.transfer_mutex.Close();
            this.device.Dispose();
        }

        #region Manufacturing
        /// <summary>
        /// Identity comes from the USB handle's properties. The serial number comes from a standard
        /// USB GET_DESCRIPTOR request (request type 0x80, request 6) for string descriptor 3,
        /// limited to 0x1A = 26 bytes.
        /// </summary>
        public void AttachedDeviceInfo(ref int vID, ref int pID, ref string mfgName, ref string productName, ref string serNum)
        {
            vID = this.device.ManufacturerID;
            pID = this.device.ModelCode;
            mfgName = this.device.ManufacturerName;
            productName = this.device.ModelName;
            //Read the serial number from the USB String Descriptor
            byte[] serialNumData = this.device.ControlIn(0x80, 0x06, 0x0303, 0x00, 0x1A);
            // Skips the two descriptor header bytes (length and type) and decodes the rest as
            // UTF-16LE, so 26 bytes give at most 12 characters.
            serNum = System.Text.Encoding.Unicode.GetString(serialNumData, 2, serialNumData.Length - 2);
        }

        public string SerialNumber()
        {
            int vID = 0, pID = 0;
            string serNum = "";
            string mfgName = "";
            // Only serNum is kept, so mfgName serves as a scratch slot for both the manufacturer
            // and the product name.
            this.AttachedDeviceInfo(ref vID, ref pID, ref mfgName, ref mfgName, ref serNum);
            return serNum;
        }

        /// <summary>
        /// Reads two bytes with a vendor request: byte 1 becomes Major, byte 0 becomes Minor, and
        /// Revision is always 0. Every read of the property is a fresh USB transfer.
        /// </summary>
        public global::PlugIn.tri_version FirmwareVersion
        {
            get
            {
                //Firmware version is 2-byte value:  0final.major.minor == (Major<<8)|Minor
                global::PlugIn.tri_version ver = new global::PlugIn.tri_version(); //FIRMWARE VERSION IS 2 BYTE UINT 0.MAJOR.MINOR (4th Bit allocated for Final Version)
                byte[] read = new byte[2];
                read = this.device.ControlIn(0xC0, 0, 3, 0, 2);
                byte major = read[1];
                byte minor = read[0];
                ver.Major = major;
                ver.Minor = minor;
                ver.Revision = 0;
                return ver;
            }
        }

        /// <summary>
        /// Reads one byte and decodes it as ASCII; an ASCII '0' or a zero byte is reported as
        /// revision 'C'.
        /// </summary>
        public char HardwareRevision
        {
            get
            {
                byte[] rev = this.device.ControlIn(0xC3, 0, 5, 0, 1);
                string ascii_rev = System.Text.Encoding.ASCII.GetString(rev);
                if( ascii_rev.Equals("0") || ascii_rev.Equals("\0") )
                    ascii_rev = "C";
                return ascii_rev.ToCharArray()[0];
            }
        }

        //Device Commands:
        public void ResetDevice()
        {
            // Stops the analog stream first, then sends the reset request. Failures in either step
            // are swallowed so that Close always runs.
            try
            {
                if (this.AnalogStream.Running)
                    this.AnalogStream.Stop();
            }
            catch (Exception) { }
            try
            {
                this.device.ControlOut(0x40, 0, 23130, 32767); //23130 (0x5A5A), 32767 (0x7FFF)
            }
            catch (Exception) { }

            // Runs even when the reset request failed, so the Device is finished either way.
            Close();
        }

        /// <summary>
        /// Modal, so the call blocks until the dialog closes.
        /// </summary>
        public void ShowDeviceInfo()
        {
            frmDeviceInfo dInfo = new frmDeviceInfo(this);
            dInfo.USBDevice = device;

            dInfo.ShowDialog();
        }

        /// <summary>
        /// Always reports true, because transfer failures are not turned into false.
        /// </summary>
        public bool IdentifyDevice()
        {
            this.device.ControlOut(0x43, 0x43, 0x00, 0x00);
            return true;   
        }

        /// <summary>
        /// Exact, case-sensitive lookup of fixed board limits. An unknown name returns
        /// short.MinValue (-32768) as a not-found value, and a null name throws on CompareTo.
        /// </summary>
        public int deviceParameter_int( String paramDesc ) 
        {
            if (paramDesc.CompareTo("DigitalIOLines") == 0)
                return 16;
            if (paramDesc.CompareTo("AnalogOutputChannels") == 0)
                return 2;
            // 16383 is 2^14 - 1, the largest analog-output code.
            if (paramDesc.CompareTo("AnalogOutputMax") == 0)
                return 16383;
            if (paramDesc.CompareTo("PWMchannels") == 0)
                return 2;
            if (paramDesc.CompareTo("PWMmaxPeriod") == 0)
                return 65535;
            if (paramDesc.CompareTo("FuncGenChannels") == 0)
                return 0; //Obsolete
            if (paramDesc.CompareTo("MaxAnalogStreamBuffer") == 0)
                return 1024;
            if (paramDesc.CompareTo("OneChannelScopeBuffer") == 0) //Obsolete
                return 1024;
            if (paramDesc.CompareTo("TwoChannelScopeBuffer") == 0) //Obsolete
                return 512;
            return short.MinValue;
        }

        /// <summary>
        /// Same lookup style for real-valued limits, with double.MinValue for unknown names.
        /// Outputs span ±4 V, and ±3.5 V is given as the realistic range.
        /// </summary>
        public double deviceParameter_double( String paramDesc )
        {
            if (paramDesc.CompareTo("AnalogOutputMax") == 0)
                return 4.0;
            if (paramDesc.CompareTo("AnalogOutputMin") == 0)
                return -4.0;
            if (paramDesc.CompareTo("AnalogOutputMaxRealistic") == 0)
                return 3.5;
            if (paramDesc.CompareTo("AnalogOutputMinRealistic") == 0)
                return -3.5;
            if (paramDesc.CompareTo("FuncGenFreqMax") == 0) //Obsolete
                return 150e3;
            if (paramDesc.CompareTo("MaxSampleRate") == 0)
                return 1e6;
            if (paramDesc.CompareTo("MaxADCresult") == 0)
                return 4095;
            if (paramDesc.CompareTo("MaxADCvoltage") == 0)
                return 2.5;
            return double.MinValue;
        }

        /// <summary>
        /// Looks under HKEY_CURRENT_USER for a per-serial-number "Analog Calibration" key and is
        /// true only when the key exists and holds at least one value. Each call reads the serial
        /// number over USB.
        /// </summary>
        public bool IsCalibrated()
        {
            RegistryKey calib = Microsoft.Win32.Registry.CurrentUser.OpenSubKey(@"Software\Selladex\Mobile Studio Desktop\Devices\"+this.SerialNumber()+"\\Analog Calibration");
            return calib != null && calib.ValueCount > 0;
        }

        /// <summary>
        /// Keeps a single calibration window. A new modeless form is made only when none exists or
        /// the last one has been disposed; otherwise the open one is brought to the front.
        /// </summary>
        public bool ShowCalibration(IOBoardHost ioHost)
        {
            if (frmCalib == null || frmCalib.IsDisposed)
            {
                frmCalib = new frmCalibration(ioHost, this);
                frmCalib.Show();
            }
            else
            {
                frmCalib.Activate();
            }
            return true;
        }
        #endregion

        #region Digital IO

        /// <summary>
        /// Gets a list of the digital channel directions
        /// </summary>
        /// <returns>An array of the states 
        /// where true is input</returns>
        public bool[] getDigitalDirections()
        {
            // Channel c is bit 15-c of the 16-bit word read with index 0, so channel 0 is the high
            // bit and a clear bit means input.
            bool[] direcs = new bool[16];
            byte[] read = new byte[2];
            read = this.device.ControlIn(0xC3, 0x40, 0, 0, 2);
            // Byte 1 is the high byte: bytes {0x00, 0x80} give 0x8000, which makes channel 0 an
            // output and channels 1 to 15 inputs.
            UInt32 mask = ((UInt32)read[1])<<8 | read[0];

            for (int i = 0; i < 16; i++)
            {
                direcs[15-i] = ((mask >>  i) & 0x01) == 0;
            }
            
            return direcs;
        }

        /// <summary>
        /// Configures the IO board for digital output 
        /// </summary>
        public void enableDigitalIO()
        {
        }
        /// <summary>
        /// Gets the state of the specified channel 
        /// </summary>
        /// <param name="channel">The channel number</param>
        /// <returns>True for input, False for output</returns>
        public bool getDigitalDirection(int channel)
        {
           // Gets the direction configuration state for the specified digital channel
            return getDigitalDirections()[channel];
        }

        /// <summary>
        /// Sets the direction configuration of all 16 digital IO channels (true is input, false is output)
        /// </summary>
        /// <param name="states">The state of each channel</param>
        /// <returns>True for success, False otherwise</returns>
        public bool setDigitalDirections(bool[] states)
        {
            // Builds the word the way getDigitalDirections reads it: channel 15-i maps to bit i,
            // and a set bit marks an output. The array needs at least 16 entries or indexing
            // throws.
            UInt16 buffer = 0x0;

            //Set the bits according the states.  0=Output and 1=Input
            for (int i = 15; i >= 0; i--)
            {
                if (!states[15-i])
                    buffer |= (UInt16)(((UInt16)0x01) << i);
            }
            // Index 1 selects the direction write, while direction reads use index 0.
            this.device.ControlOut(0x43, 0x40, (short)buffer, (short)1);
            return true;
        }

        /// <summary>
        /// Sets the direction configuration of the specified channel (true is input, false is output)
        /// </summary>
        /// <param name="channel">The channel number</param>
        /// <param name="state"></param>
        /// <returns>True for success, False otherwise</returns>
        public bool setDigitalDirection(int channel, bool state)
        {
            //Read the current state of the 16 channels
            byte[] read = new byte[2];
            // Read-modify-write on the direction word: the other 15 channels keep their current
            // direction and only bit 15-channel changes. false (output) sets the bit and true
            // (input) clears it; valid for channels 0 to 15.
            read = this.device.ControlIn(0xC3, 0x40, 0x00, 0x00, 2);
            UInt16 buffer = (UInt16)(((UInt16)read[1]) << 8 | read[0]);

            //Change the specified channel according to its state.  0=Output and 1=Input
            if (state == false)
                buffer = (UInt16)(buffer | ((UInt16)0x01 << 15 - channel));
            else
                buffer = (UInt16)(buffer & ~((UInt16)0x01 << 15 - channel));

            // Written back with index 1, the same request setDigitalDirections uses.
            this.device.ControlOut(0x43, 0x40, (short)buffer, (short)1);
            return true;
        }

        /// <summary>
        /// Reads the 16 pin levels with index 2. As with directions, channel c is bit 15-c, and a
        /// set bit reads as high (true).
        /// </summary>
        public bool[] getDigitalStates()
        {
            bool[] state = new bool[16];
            byte[] read = new byte[2];
            read = this.device.ControlIn(0xC3, 0x40, 0x00, 0x2, 2);
            UInt32 mask = (UInt32)(read[1]) << 8 | read[0];

            for (int i = 15; i >= 0; i--)
            {
                state[15 - i] = ((mask >> i) & 0x01) == 0x01;
            }
            return state;
        }

        /// <summary>
        /// Gets the state of the specified channel (true is high, false is low)
        /// </summary>
        /// <param name="channel">The channel number</param>
        /// <returns>The state</returns>
        public bool getDigitalState(int channel)
        {
            // Reads all 16 levels over USB and then picks one; a channel outside 0 to 15 throws
            // IndexOutOfRangeException.
            bool[] state = getDigitalStates();
            return state[channel];
        }

        /// <summary>
        /// Sets the output states of all 16 digital IO channels (true is high, false is low)
        /// </summary>
        /// <param name="states">The state of each channel</param>
        /// <returns>True for success, False otherwise</returns>
        public bool setDigitalStates(bool[] states)
        {
            // Channel 15-i goes to bit i, so states[0] alone gives 0x8000; index 3 selects the
            // level write.
            UInt16 buffer = 0x0;

            for (int i = 15; i >= 0; i--)
            {
                if (states[15 - i])
                    buffer |= (UInt16)(((UInt16)0x01) << i);
            }
            
            this.device.ControlOut(0x43, 0x40, (short)buffer, (short)3);
            return true;
        }

        /// <summary>
        /// Sets the output state of the specified digital channel (true is high, false is low)
        /// </summary>
        /// <param name="channel">The channel number</param>
        /// <param name="state"></param>
        /// <returns>True for success, False otherwise</returns>
        public bool setDigitalState(int channel, bool state)
        {
            byte[] read = new byte[2];
            // Reads the levels with index 2 and rewrites them with index 3, so the other channels
            // keep the levels just read.
            read = this.device.ControlIn(0xC3, 0x40, 0x00, 0x2, 2);
            UInt16 buffer = (UInt16)(((UInt16)read[1]) << 8 | read[0]);

            if (state)
                buffer = (UInt16)(buffer | ((UInt16)0x01 << 15 - channel));
            else
                buffer = (UInt16)(buffer & ~((UInt16)0x01 << 15 - channel));

            this.device.ControlOut(0x43, 0x40, (short)buffer, (short)3);
            return true;
        }
        #endregion


        /// <summary>
        /// One row per scope channel, each with four selectable inputs: single-ended, differential
        /// and the two generator outputs. The analog methods pick the scope channel from these
        /// strings: a name starting with "A2" or equal to "AWG2" maps to channel 1, and everything
        /// else maps to channel 0.
        /// </summary>
        public string[][] channelLabels
        {
            get
            {
                string[][] labels = new string[2][];
                labels[0] = new string[4];
                labels[0][0] = "A1 SE";
                labels[0][1] = "A1 DIF";
                labels[0][2] = "AWG1";
                labels[0][3] = "AWG2";
                labels[1] = new string[4];
                labels[1][0] = "A2 SE";
                labels[1][1] = "A2 DIF";
                labels[1][2] = "AWG1";
                labels[1][3] = "AWG2";
                return labels;
            }
        }

        #region Analog IO
            
        //Obsolete
        public double getAnalogValue( int posChNum, int negChNum )
        {   
            return 0;  
        }

        /// <summary>
        /// Takes one averaged reading from the analog stream. If the chosen scope channel is set to
        /// another input, the stream is stopped, switched and restarted. The collector thread then
        /// fetches one buffer, and the mean of that channel's samples is returned: samples 1.0, 1.2
        /// and 1.4 give 1.2, and an empty sample array gives NaN (0/0).
        /// </summary>
        public double getAnalogValue( String posCh, String negCh )
        {
            //returns the analog value of a specific channel from the IOBoard.

            int chIndex;
            if (posCh.StartsWith("A2") || posCh.Equals("AWG2"))
                chIndex = 1;
            else
                chIndex = 0;

            if (analogStream.Channels[chIndex].InputChannel != posCh)
            {
                analogStream.Stop();
                analogStream.Channels[chIndex].InputChannel = posCh;
                analogStream.Start();
            }
            if (!this.analogStream.Running)
                this.analogStream.Start();

            // Any thread that has left the Unstarted state is replaced by a fresh one, since it
            // cannot be started again.
            if ((getDataThread.ThreadState & System.Threading.ThreadState.Unstarted) == 0)
            {
                getDataThreadSetup();
            }

            // Cleared before Start so the wait loop cannot pick up the previous call's data.
            getDataResults = null;
            getDataThread.Start();

            // Join(100) waits at most 100 ms per pass. The loop ends when the result is set, not
            // when the thread ends, and has no overall time limit.
            do
            {
                getDataThread.Join(100);
            } while (getDataResults == null);

            int count = getDataResults[chIndex].Length;
            double results = 0;
            //Average the data points to just return one data point.
            for (int i = 0; i < count; i++)
                results += getDataResults[chIndex][i];

            return results / (double)count;
        }

        /// <summary>
        /// Sets only the display range of the chosen scope channel to ±gain (gain 2 gives -2 to 2)
        /// and always returns 1.
        /// </summary>
        public double setAnalogInputGain( String posCh, String negCh, double gain )
        {
            AnalogStreamRange scale = new AnalogStreamRange();
            scale.Minimum = -gain;
            scale.Maximum = gain;
            int chIndex;
            if (posCh.StartsWith("A2") || posCh.Equals("AWG2"))
                chIndex = 1;
            else
                chIndex = 0;
            this.AnalogStream.Channels[chIndex].DisplayVerticalRange = scale;
            return 1;
        }

        /// <summary>
        /// Holds a DC level by loading the buffer {volts, volts} into one channel between a stop
        /// and a start of all channels, so the other channel is restarted as well.
        /// </summary>
        public bool setAnalogValue( int chNum, double volts )
        {
            this.AnalogOut.StopAllChannelsSynchronously();
            IOBoardAnalogOutChannel ch=this.AnalogOut.Channels[chNum];
            ch.WriteData(new double[] { volts, volts });
            this.AnalogOut.StartAllChannelsSynchronously();
            return true;
        }

        /// <summary>
        /// Reads the output back through the scope: chNum 0 reads "AWG1" on scope channel 0 and
        /// chNum 1 reads "AWG2" on channel 1, which may reconfigure and restart the stream.
        /// </summary>
        public bool getAnalogOutputValue(int chNum, ref double volts)
        {
            volts = this.getAnalogValue( "AWG" + (chNum + 1), "" );
            return true;
        }
        #endregion

        #region analogStream

        /// <summary>
        /// Does nothing below firmware version value 277 (Major 1, Minor 21). Otherwise it sets two
        /// DC-coupled channels in buffered mode over a 0 to 5 ms window, with the trigger off,
        /// inputs AWG1 and AWG2, and a ±4 V display scale that matches AnalogOutputMax.
        /// </summary>
        public void initAnalogStream()
        {
            global::PlugIn.tri_version ver = FirmwareVersion;
            int fwver = ((int)ver.Major) * 256 + ((int)ver.Minor);
            if( fwver < 277 )
                return;
            //Configure the Analog Streamer:
            analogStream.Averaging = 1;
            analogStream.ChannelCount = 2;
            analogStream.CollectionMode = StreamCollectMode.Buffered;
            AnalogStreamTimeRange range = new AnalogStreamTimeRange();
            range.Minimum = 0;
            range.Maximum = 0.005;
            analogStream.TimeRange = range;
            analogStream.TriggerChannel = 1;
            analogStream.TriggerLevel = 0;
            analogStream.TriggerMode = StreamTriggerMode.Off;
            analogStream.TriggerSlope = StreamTriggerSlope.Rising;
            analogStream.TriggerSource = StreamTriggerSource.Internal;
            analogStream.Channels[0].Coupling = StreamChannelCoupling.DC;
            analogStream.Channels[1].Coupling = StreamChannelCoupling.DC;

            analogStream.Channels[0].InputChannel = "AWG1";
            analogStream.Channels[1].InputChannel = "AWG2";
            //Set the Display Scale:
            AnalogStreamRange scale = new AnalogStreamRange();
            scale.Minimum = -4;
            scale.Maximum = 4;
            analogStream.Channels[0].DisplayVerticalRange = scale;
            analogStream.Channels[1].DisplayVerticalRange = scale;
        }

        /// <summary>
        /// Only builds the thread; getAnalogValue starts it. As a background thread it does not
        /// keep the process alive while it waits for data.
        /// </summary>
        private void getDataThreadSetup()
        {
            System.Threading.ThreadStart threadDelegate;
            threadDelegate = new System.Threading.ThreadStart(getDataThreadTask);
            getDataThread = new System.Threading.Thread(threadDelegate);
            getDataThread.Priority = System.Threading.ThreadPriority.Normal;
            getDataThread.IsBackground = true;
            getDataThread.Name = "AnalogIO Data Collector";
        }

        /// <summary>
        /// Calls GetData until it returns non-null, then leaves the arrays in the shared field the
        /// caller is polling; the returned timestamp is discarded.
        /// </summary>
        private void getDataThreadTask()
        {
            double timestamp = 0;
            do
            {
                getDataResults = analogStream.GetData(ref timestamp);
            } while (getDataResults == null);
        }

        #endregion

        #region Accessor properties

        /// <summary>
        /// The 2 Pulse Width Modulation channels (see PWMGenerator)
        /// </summary>
        public global::PlugIn.IOBoardPWMGenerator PWMGenerator
        {
            get { return PWMGen; }
        }

        /// <summary>
        /// The 2 Function Generators on the RED2 (See FunctionGenerator)
        /// </summary>
        public global::PlugIn.IOBoardFunctionGenerator[] FunctionGenerators
        {
            get { return funcgens; }
        }

        /// <summary>
        /// The Mobile Studio data streaming facility for analog channels (see AnalogStream)
        /// </summary>
        public global::PlugIn.IOBoardAnalogStream AnalogStream
        {
            get { return analogStream; }
        }

        /// <summary>
        /// The Mobile Studio data streaming facility for digital channels (see DigitalStream)
        /// </summary>
        public global::PlugIn.IOBoardDigitalStream DigitalStream
        {
            get { return digitalStream; }
        }

        /// <summary>
        /// The built-in UART (see RED2UART)
        /// </summary>
        public IOBoardSerialPort[] SerialPorts
        {
            get { return pSerialPorts; }
        }

        /// <summary>
        /// Not implemented:  Will someday be the built-in multimeter
        /// </summary>
        public global::PlugIn.IOBoardMultimeter Multimeter
        {
            get { return null; }
        }

        public global::PlugIn.IOBoardAnalogOut AnalogOut
        {
            get { return analogout; }
        }

        public global::PlugIn.IOBoardAudioOut AudioOut
        {
            get { return audioout; }
        }

        public global::PlugIn.IOBoardImpedanceMeter ImpedanceMeter
        {
            get { return null; }
        }
        #endregion
        #region Firmware Update

        /// <summary>
        /// Modal, so it blocks until the upgrade dialog closes; the dialog gets both this Device
        /// and the raw USB handle.
        /// </summary>
        public void ShowFirmwareUpgrade()
        {
            frmFirmwareUpgrade frm = new frmFirmwareUpgrade(this);

            frm.USBDevice = device;

            frm.ShowDialog();

        }
        #endregion

        #region Analog Functions

        /// <summary>
        /// Parses hex text by shifting in four bits per character. '1' to '9' and uppercase 'A' to
        /// 'F' OR in their value, while '0', lowercase letters and any other character add a zero
        /// nibble. "1F" gives 0x1F = 31, "1f" gives 0x10 = 16, and past eight characters the
        /// leading digits shift out of the 32-bit result.
        /// </summary>
        private UInt32 AsciiHexToUInt( String str )
        {
            UInt32 result = 0;

            for (int i = 0; i < str.Length; i++)
            {
                result = result << 4;

                if (str.Substring(i, 1).Equals("1"))
                {
                    result = result | 0x01;
                }
                if (str.Substring(i, 1).Equals("2"))
                {
                    result = result | 0x02;
                }
                if (str.Substring(i, 1).Equals("3"))
                {
                    result = result | 0x03;
                }
                if (str.Substring(i, 1).Equals("4"))
                {
                    result = result | 0x04;
                }
                if (str.Substring(i, 1).Equals("5"))
                {
                    result = result | 0x05;
                }
                if (str.Substring(i, 1).Equals("6"))
                {
                    result = result | 0x06;
                }
                if (str.Substring(i, 1).Equals("7"))
                {
                    result = result | 0x07;
                }
                if (str.Substring(i, 1).Equals("8"))
                {
                    result = result | 0x08;
                }
                if (str.Substring(i, 1).Equals("9"))
                {
                    result = result | 0x09;
                }
                if (str.Substring(i, 1).Equals("A"))
                {
                    result = result | 0x0A;
                }
                if (str.Substring(i, 1).Equals("B"))
                {
                    result = result | 0x0B;
                }
                if (str.Substring(i, 1).Equals("C"))
                {
                    result = result | 0x0C;
                }
                if (str.Substring(i, 1).Equals("D"))
                {
                    result = result | 0x0D;
                }
                if (str.Substring(i, 1).Equals("E"))
                {
                    result = result | 0x0E;
                }
                if (str.Substring(i, 1).Equals("F"))
                {
                    result = result | 0x0F;
                }

            }

            return result;
        }

        #endregion

        #region global::PlugIn.IWirelessResource Members

        /// <summary>
        /// Reads one byte of the enable topic with index 2, and only the value 1 counts as enabled;
        /// the setter sends 1 or 0 in the index argument.
        /// </summary>
        public bool Enabled
        {
            get { return ( device.ControlIn( 0xC0, FirmwareCodes.TOPIC_ENABLE, 0, 0x02, 1 ))[0] == 1; }
            set {
                if (value)
                    device.ControlOut(0x43, FirmwareCodes.TOPIC_ENABLE, 0, 1);
                else
                    device.ControlOut(0x43, FirmwareCodes.TOPIC_ENABLE, 0, 0);
            }
        }

        /// <summary>
        /// Starts a channel scan; IsOpenChannelFound polls its outcome with index 1 on the same
        /// topic.
        /// </summary>
        public void ScanForOpenChannel()
        {
            device.ControlOut(0x43, FirmwareCodes.TOPIC_CHANNEL, 0, 0);
        }

        public bool IsOpenChannelFound()
        {
            byte b = (device.ControlIn(0xC0, FirmwareCodes.TOPIC_CHANNEL, 0, 1, 1)[0]);
            return b == 1;
        }

        /// <summary>
        /// Maps 0 to 100 onto 0 to 31 without clamping: 50 gives Math.Round(15.5) = 16 under
        /// round-half-to-even, and 100 gives 31.
        /// </summary>
        public void ScanForDevicesAbove( int signal_threshold )
        {
            // Scale the 0-100 threshold to the device's 0-31 range
            short sendint = (short)Math.Round((31.0) * (signal_threshold / 100.0));
            device.ControlOut(0x43, FirmwareCodes.TOPIC_DEVICES, sendint, 0);
        }

        /// <summary>
        /// Polled after ScanForDevicesAbove; only a byte value of 1 counts as found.
        /// </summary>
        public bool IsDeviceFound()
        {
            byte b = (device.ControlIn(0xC0, FirmwareCodes.TOPIC_DEVICES, 0, 1, 1)[0]);
            return b == 1;
        }

        /// <summary>
        /// Every call makes a new WirelessPort on the shared USB handle, and nothing here keeps the
        /// returned ports.
        /// </summary>
        public global::PlugIn.ISerialPort CreateWirelessDevice()
        {
            // order is important, so we can't use a member variable for the ISerialPort array
            return new WirelessPort( this.device );
        }

        public void RemoveWirelessDevice( global::PlugIn.ISerialPort serialPort )
        {
            // Index 0x04 on TOPIC_DEVICES removes the paired device whose ID is given.
            device.ControlOut(0x43, FirmwareCodes.TOPIC_DEVICES, serialPort.ID, 0x04 );
        }

        /// <summary>
        /// Same as SerialNumber, so every read is a USB descriptor request.
        /// </summary>
        public string UniqueID
        {
            get
            {
                return SerialNumber();
            }
        }

        /// <summary>
        /// Returns "" when no device is found. Otherwise it reads 32 bytes as 16 two-byte
        /// characters and keeps the even-index byte of each, so bytes 0x41 0x00 0x42 0x00 give
        /// "AB". All 16 slots are kept, with no trimming.
        /// </summary>
        public string GetDiscoveredDeviceName()
        {
            if (!IsDeviceFound())
                return "";
            byte[] b = device.ControlIn( 0xC0, FirmwareCodes.TOPIC_DEVICES, 0, 2, 32 );
            char[] str = new char[ b.Length/2 ];
            
            // The name is sent as 2-byte characters; keep the low byte of each
            for( int i=0; i<b.Length; i+=2 )
            {
                str[i/2] = (char)b[i];
            }
            return new string(str);
        }

        #endregion
    }
    #endregion
}
