/*
 * Presents one USB board as an IOBoardDevice plug-in, with every hardware access going through the
 * single UsbRaw handle passed to the constructor. The constructor reads a power-status byte and
 * then builds the streams, multimeter, two function generators, one serial port and the PWM
 * generator, all sharing that handle; the resource properties later return those same instances.
 * Digital I/O, analog reads, firmware and revision queries send vendor control transfers directly
 * each time they are called, and the single-channel digital setters read the 16-bit register,
 * change one bit and write it back. Capability queries by name return fixed constants, with a
 * sentinel for unknown names.
 */
using System;
using System.Windows.Forms;
using PlugIn;
using NationalInstruments.VisaNS;

namespace IOBoard_Device_Blackfin
{
    // Name of the class must be Device in order for the Plug-In mechanism to find it.
    class Device : IOBoardDevice
    {
        // handle to the USB device
        private UsbRaw device;
        /// <summary>
        /// Created in the constructor with two entries, indexes 0 and 1, and returned as-is by
        /// FunctionGenerators.
        /// </summary>
        private FunctionGenerator[] FuncGens = null;
        private PWMGenerator PWMGen = null;
        private SerialPort[] UARTSerialPorts = null;
        private AnalogStream analogStream = null;
        private DigitalStream digitalStream = null;
        private Multimeter multimeter = null;
        /// <summary>
        /// Set only by the constructor from the status byte, so it is not refreshed if the power
        /// source changes later.
        /// </summary>
        public bool IsOnExternalPower = false;
        
         
        /// CTOR
        //////////////////////
        public Device(UsbRaw init_device)
        {
            device = init_device;
            // Bit 0 of the one-byte reply marks external power: a reply of 0x03 sets the flag,
            // 0x02 leaves it false.
            byte[] buffer = device.ControlIn(0xc3, 0x0, 4, 0, 1);
            if((buffer[0] & 0x01) == 1)
                IsOnExternalPower = true;

            // Each sub-resource gets both this device and the same USB handle, so all of them talk
            // to the same board.
            analogStream = new AnalogStream(this, device);
            digitalStream = new DigitalStream(this, device);
            multimeter = new Multimeter(this, device);
            FuncGens = new FunctionGenerator[2];
            for(int ifunc=0; ifunc<FuncGens.Length; ifunc++)
            {
                FuncGens[ifunc] = new FunctionGenerator(this, device, ifunc);
            }

            // The board exposes one UART, at index 0.
            UARTSerialPorts = new SerialPort[1];
            UARTSerialPorts[0] = new SerialPort(this, device, 0);
            // The PWMGenerator constructor itself sends a control transfer, so building it already
            // talks to the board.
            PWMGen = new PWMGenerator(device);
            setOutputsToZero();
        }
                
        public void setOutputsToZero()
        {
        }
		
		public void  Close()
		{
		}         
    
        // /////////////
        // IDevice
        // /////////////
        public void AttachedDeviceInfo(ref int vID, ref int pID, ref string mfgName, ref string productName, ref string serNum)
        {
            // These four values are copied from the handle; only the serial number needs a
            // transfer.
            vID = device.ManufacturerID;
            pID = device.ModelCode;
            mfgName = device.ManufacturerName;
            productName = device.ModelName;
            // With request type 0x80, request 6 is the standard USB GET_DESCRIPTOR, and value
            // 0x303 asks for string descriptor index 3, reading up to 26 bytes.
            byte[] buffer = device.ControlIn(0x80, 0x06, 0x303, 0, 26);
            // A string descriptor starts with a length byte and a type byte, then UTF-16LE text,
            // so skipping 2 bytes leaves up to 24 bytes, that is 12 characters.
            serNum = System.Text.Encoding.Unicode.GetString(buffer, 2, buffer.Length - 2);
        }
        public string SerialNumber()
        {
            int vID = 0, pID = 0;
            string serNum = "", str = "";
            // The same variable receives both manufacturer and product name; only serNum is
            // returned.
            AttachedDeviceInfo(ref vID, ref pID, ref str, ref str, ref serNum);
            return serNum;
        }
        
        public tri_version FirmwareVersion
        {
            get
            {
                tri_version FWVers = new tri_version();
                byte[] version = new byte[2];
                // The two-byte reply replaces the array allocated above.
                version = device.ControlIn(0xc0, 0, 3, 0, 2);				
                // Byte 1 is major and byte 0 is minor, so a reply of {0x05, 0x02} gives version
                // 2.5; Revision is always 0.
                FWVers.Major = version[1];
                FWVers.Minor = version[0];
                FWVers.Revision = 0;
                return FWVers;
            }
        }
        public char HardwareRevision
        {
            get
            {
                // The revision comes back as one ASCII byte.
                byte[] revision = device.ControlIn(0xc3, 0, 5, 0, 1);				
                string revstr = System.Text.ASCIIEncoding.ASCII.GetString(revision);
                // Any byte below 'A', such as 0x00 or '0', is reported as 'D'; otherwise the
                // letter itself is returned, so 'E' gives 'E'.
                if (revstr.ToCharArray()[0] < 'A')
                    return 'D';
                else
                    return revstr.ToCharArray()[0];
            }            
        }

        public void ResetDevice()
        {
            try
            {
                // Any exception from this transfer is swallowed, so the caller gets no sign that
                // the reset failed.
                device.ControlOut(64, 0, 0x5A5A, 0x7FFF);
            }
            catch (Exception)
            { }
        }

        public void ShowDeviceInfo()
        {
            // Modal dialog that receives both this device and the raw handle.
            frmDeviceInfo f = new frmDeviceInfo(this);
            f.USBDevice = device;
            f.ShowDialog();
        }
        
        public bool IdentifyDevice()
        {
            // Blinks the LED, the same request as on the RED2 board.
            device.ControlOut(0x43, 0x43, 0, 0);
            // Returns true whenever the transfer does not throw; exceptions from ControlOut
            // propagate.
            return true;
        }

        public int deviceParameter_int(string paramDesc)
        {
            // Names must match exactly. Unknown names return Int16.MinValue (-32768) as a
            // sentinel. "AnalogOutputMax" here is a count (16383), while the double version
            // returns volts (3.0).
            if (paramDesc.CompareTo("DigitalIOLines") == 0)
                return 16;
            else if (paramDesc.CompareTo("AnalogOutputChannels") == 0)
                return 2;
            else if (paramDesc.CompareTo("AnalogOutputMax") == 0)
                return 16383;
            else if (paramDesc.CompareTo("PWMchannels") == 0)
                return 2;
            else if (paramDesc.CompareTo("PWMmaxPeriod") == 0)
                return 65535;
            else if (paramDesc.CompareTo("FuncGenChannels") == 0)
                return 2;
            else if (paramDesc.CompareTo("MaxAnalogStreamBuffer") == 0)
                return 1024;
            else if (paramDesc.CompareTo("OneChannelScopeBuffer") == 0)
                return 1024;
            else if (paramDesc.CompareTo("TwoChannelScopeBuffer") == 0)
                return 512;
            else
                return Int16.MinValue;
        }
        
        public double deviceParameter_double(string paramDesc)
        {
            // Unknown names return Double.MinValue as a sentinel.
            if (paramDesc.CompareTo("AnalogOutputMax") == 0)
                return 3.0;
            else if (paramDesc.CompareTo("AnalogOutputMin") == 0)
                return 0.0;
            else if (paramDesc.CompareTo("AnalogOutputMaxRealistic") == 0)
                return 3.0;
            else if (paramDesc.CompareTo("AnalogOutputMinRealistic") == 0)
                return 0.0;
            else if (paramDesc.CompareTo("FuncGenFreqMax") == 0)
                return 2000000.0;
            else if (paramDesc.CompareTo("MaxSampleRate") == 0)
                return 1000000.0;
            else if (paramDesc.CompareTo("MaxADCresult") == 0)
                return 65535.0;
            else if (paramDesc.CompareTo("MaxADCvoltage") == 0)
                return 3.0;
            else
                return System.Double.MinValue;
        }
        
        /// <summary>
        /// Both calibration members return true without contacting the board.
        /// </summary>
        public bool IsCalibrated() { return true;}

        public bool ShowCalibration(IOBoardHost ioHost) 
        { return true; }
	
        // /////////////
        // IDigitalIOResource
        // /////////////
        public bool[] getDigitalDirections()
        {
            bool[] states_out = new bool[16];
            byte[] buffer = new byte[2];
            // Request 0x40 with index 0 reads the 16-bit direction register, low byte first.
            buffer = device.ControlIn(0xc3, 0x40, 0x00, 0x00, 2);
            uint mydata = (((uint)buffer[1]) << 8) | (uint)(buffer[0]);

            for (int i = 15; i >= 0; i--)
            {
                // A cleared bit reads as true: a register of 0x8001 makes channels 0 and 15 false
                // and the other fourteen true.
                states_out[i] = ((mydata >> i) & 0x1) == 0;                
            }
            return states_out;
        }
        public void enableDigitalIO()
        {
        }
        public bool getDigitalDirection(int channel)
        {
            // Reads all 16 directions for a single channel; a channel outside 0–15 throws
            // IndexOutOfRangeException.
            bool[] states = getDigitalDirections();
            return states[channel];
            
        }
        public bool setDigitalDirections(bool[] states)
        {
            // Inverse of getDigitalDirections: each false entry sets its bit, so all true except
            // channel 3 gives 0x0008. The array needs at least 16 entries, and any extra entries
            // are ignored.
            ushort val = 0;
            for (int i = 0; i < 16; i++)
            {
                if (states[i] == false)
                    val |= (ushort)(1 << i);
            }
            // Directions are written with index 1 but read with index 0. The cast to short keeps
            // the bit pattern even when bit 15 is set.
            device.ControlOut(0x43, 64, (short)val, 0x1);
            return true;
        }
        public bool setDigitalDirection(int channel, bool state)
        {
            byte[] buffer = new byte[2];
            // Request I/O control register
            buffer = device.ControlIn(0xc3, 0x40, (short)0x00, (short)0x00, 2);
            // Reading first preserves the other 15 channels, since the write replaces the whole
            // register.
            ushort val = (ushort)((buffer[1] << 8) | buffer[0]);

            // Same polarity as the bulk setter: setting channel 5 to false ORs in 0x0020, and
            // setting it to true clears that bit.
            if (state == false)
                val |= (ushort)(1 << channel);
            else
                val &= (ushort)(~(1 << channel));

            device.ControlOut(0x43, 0x40, (short)val, 0x01);

            return true;
        }
        public bool[] getDigitalStates()
        {
            bool[] states_out = new bool[16];
            byte[] buffer = new byte[2];
            // get current values of outputs
            buffer = device.ControlIn(0xc3, 0x40, 0x00, 0x02, 2);
            uint mydata = (((uint)buffer[1]) << 8) | (uint)(buffer[0]);

            for (int i = 15; i >= 0; i--)
            {
                states_out[i] = (((mydata >> i) & 0x1) == 1);
            }
            return states_out;
        }
        public bool getDigitalState(int channel)
        {
            bool[] states = getDigitalStates();
            return states[channel];
        }
        public bool setDigitalStates(bool[] states)
        {
            // A true entry sets its bit, so only channels 0 and 2 true gives 0x0005.
            ushort val = 0;
            for (int i = 0; i < 16; i++)
            {
                if (states[i] == true)
                    val |= (ushort)(1 << i);
            }
            // States are written with index 3, the write counterpart of the index-2 read.
            device.ControlOut(0x43, 0x40, (short)val, 0x003);
            return true;
        }
        public bool setDigitalState(int channel, bool state)
        {
            // Read back the outs 
            byte [] buffer = new byte[2];
            // Reads the current outputs so that only the one channel changes in the index-3 write.
            buffer = device.ControlIn(0xc3, 0x40, (short)0x00, (short)0x02, 2);
            ushort val = (ushort)((buffer[1] << 8) | buffer[0]);
            if (state == true)
                val |= (ushort)(1 << channel);
            else
                val &= (ushort)(~(1 << channel));
            device.ControlOut(0x43, 0x40, (short)val, 0x3);

            return true;
        }

        // /////////////
        // IAnalogInputResource
        // /////////////
        public string[][] channelLabels  // these are the valid labels that can be used with getAnalogValue()
        { 
            // Two groups of four labels, with FG1 and FG2 in both. A new array is built on each
            // get, so callers can change it without effect.
            get {
                    string[][] sret = new string[2][];
                    sret[0] = new string[4];
                    sret[0][0] = "A1 SE";
                    sret[0][1] = "A1 DIF";
                    sret[0][2] = "FG1";
                    sret[0][3] = "FG2";
                    sret[1] = new string[4];
                    sret[1][0] = "A2 SE";
                    sret[1][1] = "A2 DIF";
                    sret[1][2] = "FG1";
                    sret[1][3] = "FG2";
                    return sret;
                }
         }
        public double getAnalogValue(int posChNum, int negChNum)
        {

            ///   Which command to send is a direct function
            ///   of the positive channel number given.
            byte [] num8 = new byte[2];

            // For channels 0–9 the request value is posChNum mod 4 and the index is posChNum / 4,
            // so channel 6 sends value 2 with index 1. negChNum is not used. Any other channel
            // sends nothing, leaving the zeroed array, so the result is 0.0.
            switch (posChNum)
            {
                case 0:
                    num8 = device.ControlIn(0xc3, 0x10, 0x00, 0x0, 2);
                    break;
                case 1:
                    num8 = device.ControlIn(0xc3, 0x10, 0x01, 0x0, 2);
                    break;
                case 2:
                    num8 = device.ControlIn(0xc3, 0x10, 0x02, 0x0, 2);
                    break;
                case 3:
                    num8 = device.ControlIn(0xc3, 0x10, 0x03, 0x0, 2);
                    break;
                case 4:
                    num8 = device.ControlIn(0xc3, 0x10, 0x00, 0x1, 2);
                    break;
                case 5: 
                    num8 = device.ControlIn(0xc3, 0x10, 0x01, 0x1, 2);
                    break;
                case 6: 
                    num8 = device.ControlIn(0xc3, 0x10, 0x02, 0x1, 2);
                    break;
                case 7: 
                    num8 = device.ControlIn(0xc3, 0x10, 0x03, 0x1, 2);
                    break;
                case 8:
                    num8 = device.ControlIn(0xc3, 0x10, 0x00, 0x2, 2);
                    break;
                case 9:
                    num8 = device.ControlIn(0xc3, 0x10, 0x01, 0x2, 2);
                    break;
            }
            // The two reply bytes form a 16-bit count, low byte first.
            ushort  volt1 = (ushort)((((uint)num8[1] << 8) | (uint)num8[0]));
            // The count is scaled linearly: 1024 gives about 2.997.
            return 0.0029268264770507812 * Convert.ToDouble(volt1);
        }
        public double getAnalogValue(String posCh, string negCh)
        {
            // Only the integer-channel overload is supported; this one always throws.
            throw (new NotImplementedException("getAnalogValue(string, string) is not supported on this hardware"));
        }
        /// <summary>
        /// The gain argument is ignored and 1.0 is returned without any transfer.
        /// </summary>
        public double setAnalogInputGain(string posCh, string negCh, double gain)
        {
            return 1.0;
        }
        /// <summary>
        /// Analog output is not supported here: both methods return false, and AnalogOut returns
        /// null.
        /// </summary>
        public bool setAnalogValue(int chNum, double volts)
        {
            return false;
        }
        public bool getAnalogOutputValue(int chNum, ref double volts)
        {
            return false;
        }

        // /////////////
        // IAnalogStreamResource
        // /////////////
        public void initAnalogStream()
        {            
        }

        // /////////////////
        // IOBoardDevice
        // /////////////////
        public IOBoardPWMGenerator PWMGenerator
        {
            // These getters return the instances built in the constructor, so repeated calls share
            // state.
            get { return PWMGen; }
        }
        public IOBoardFunctionGenerator[] FunctionGenerators
        {
            get { return FuncGens; }
        }
        public IOBoardAnalogStream AnalogStream
        {
            get { return analogStream; }
        }
        public IOBoardDigitalStream DigitalStream
        {
            get { return digitalStream; }
        }
        public IOBoardSerialPort[] SerialPorts
        {
            get { return UARTSerialPorts; }
        }
        public IOBoardMultimeter Multimeter
        {
            get { return multimeter; }
        }
        public IOBoardAnalogOut AnalogOut
        {
            // Resources this board lacks are reported as null, so callers must check before using
            // them.
            get { return null; }
        }
        public IOBoardAudioOut AudioOut
        {
            get { return null; }
        }
        public IOBoardImpedanceMeter ImpedanceMeter
        {
            get { return null; }
        }

        public void ShowFirmwareUpgrade()
        {
            // Modal dialog given this device and the raw handle, as in ShowDeviceInfo.
            frmFirmwareUpgrade f = new frmFirmwareUpgrade(this);
            f.USBDevice = device;
            f.ShowDialog();
        }
        private uint AsciiHexToUInt(string str)
        {
            uint ret = 0;
            for (int i = 0; i < str.Length; i++)
            {
                // Each character shifts in one nibble: "1A" gives 0x1, then 0x10 | 0xA = 26. Only
                // '1'–'9' and uppercase 'A'–'F' add bits, so '0' or any other character adds 0, an
                // empty string gives 0, and more than 8 characters push the leading nibbles out of
                // the uint.
                ret <<= 4;
                if (str.Substring(i, 1).Equals("1"))
                { ret |= 0x01; }
                if (str.Substring(i, 1).Equals("2"))
                { ret |= 0x02; }
                if (str.Substring(i, 1).Equals("3"))
                { ret |= 0x03; }
                if (str.Substring(i, 1).Equals("4"))
                { ret |= 0x04; }
                if (str.Substring(i, 1).Equals("5"))
                { ret |= 0x05; }
                if (str.Substring(i, 1).Equals("6"))
                { ret |= 0x06; }
                if (str.Substring(i, 1).Equals("7"))
                { ret |= 0x07; }
                if (str.Substring(i, 1).Equals("8"))
                { ret |= 0x08; }
                if (str.Substring(i, 1).Equals("9"))
                { ret |= 0x09; }
                if (str.Substring(i, 1).Equals("A"))
                { ret |= 0x0A; }
                if (str.Substring(i, 1).Equals("B"))
                { ret |= 0x0B; }
                if (str.Substring(i, 1).Equals("C"))
                { ret |= 0x0C; }
                if (str.Substring(i, 1).Equals("D"))
                { ret |= 0x0D; }
                if (str.Substring(i, 1).Equals("E"))
                { ret |= 0x0E; }
                if (str.Substring(i, 1).Equals("F"))
                { ret |= 0x0F; }
            }
            return ret;
        }
    }
    class PWMGenerator : IOBoardPWMGenerator
    {
        private UsbRaw device;
        /// <summary>
        /// Fixed at two channels, matching the PWMchannels parameter.
        /// </summary>
        private PWMGeneratorChannel[] pwmgcs = new PWMGeneratorChannel[2];

        public PWMGenerator(UsbRaw device)
        {
            this.device = device;
            pwmgcs[0] = new PWMGeneratorChannel(device, 0);
            pwmgcs[1] = new PWMGeneratorChannel(device, 1);
            // Sent during construction, and so during the Device constructor, before any channel
            // is used.
            device.ControlOut(0x43, 0x0042, 0x0000, 0x0000);
        }

        // Interface IOBoardPWMGenerator
        public IOBoardPWMGeneratorChannel[] Channels
        {
            get { return pwmgcs; }
        }

        public void StartAllPWMChannelsSynchronously()
        {
            // Start and stop send the same value 0x03 and differ only in index, 1 for start and 2
            // for stop.
            device.ControlOut(0x43, 0x42, 0x03, 0x01);
        }

        public void StopAllPWMChannelsSynchronously()
        {
            device.ControlOut(0x43, 0x42, 0x03, 0x02);
        }
    }
}
