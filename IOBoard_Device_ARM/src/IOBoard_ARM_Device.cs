/*
 * Wraps one board handle opened through the native IOBoard_ARM library and exposes it as a plug-in
 * device. Most hardware actions pass the stored handle to an imported native function, and the
 * class adds output clamping, channel-name lookup and calibration on top. The constructor builds
 * two function generators, an analog stream and one serial port around the same handle, reads the
 * USB speed, then drives all four analog outputs to 0 V, so the handle must be valid before
 * construction. Identity strings are fetched once and cached. The calibration offset is cached
 * until the calibration dialog is shown. Close releases the handle and zeroes it, so any later
 * call passes a zero handle to the native library.
 */
using System;
using System.Text;
using System.Runtime.InteropServices;


namespace IOBoard_Device_ARM
{
	public class Device : global::PlugIn.IOBoardDevice
	{
		// Here, define all the variables and methods defined in the IDevice interface.
		IntPtr device = new IntPtr();
		/// <summary>
		/// Set after the first identity lookup, whether it succeeded or not, so
		/// DeviceInfoFromHandle runs at most once per Device and a failed lookup leaves the three
		/// strings null.
		/// </summary>
		bool hasLoadedInfo = false;
		string mfgName, productName, serNum;
		global::PlugIn.IDevicePlugin ioBoardPlugin;


		// function generators
		FunctionGenerator[] FuncGens = null;
		/// <summary>
		/// Only ever initialised to null in this class, so the PWMGenerator property returns null.
		/// </summary>
		PWMGenerator PWMGen = null;
		AnalogStream analogStream = null;
		SerialPort[] SerialPrts = null;

		/// <summary>
		/// Becomes true only when the native USB speed text equals "480 Mbps" exactly; it is set
		/// once, in the constructor.
		/// </summary>
		internal bool highSpeed = false;


		/// <summary>
		/// Output strings from these imports come back through StringBuilder arguments passed by
		/// ref; loadInfo and IsCalibrated treat the bool results as success flags.
		/// </summary>
		[DllImport("IOBoard_ARM.dll", CharSet = CharSet.Ansi, ExactSpelling = false)]
		private static extern bool DeviceInfoFromHandle(IntPtr device, ref int vID, ref int pID,
									ref StringBuilder mfgName, ref StringBuilder productName, ref StringBuilder serNum);

		[DllImport("IOBoard_ARM.dll", CharSet = CharSet.Ansi, ExactSpelling = false)]
		private static extern void CloseDevice(IntPtr device);
		
		[DllImport("IOBoard_ARM.dll", CharSet = CharSet.Ansi, ExactSpelling = false)]
		private static extern bool RestartDevice(IntPtr device);

		[DllImport("IOBoard_ARM.dll", CharSet = CharSet.Ansi, ExactSpelling = false)]
		private static extern bool GetCalibrationData(IntPtr device, ref int ADC_Offset, ref int ADC_Gain, ref UInt16 ADC_Offset_Cal);

		[DllImport("IOBoard_ARM.dll", CharSet = CharSet.Ansi, ExactSpelling = false)]
		private static extern bool BlinkLED(IntPtr device);

		[DllImport("IOBoard_ARM.dll", CharSet = CharSet.Ansi, ExactSpelling = false)]
		private static extern bool ExtendedDeviceInfo(IntPtr device, ref int vID, ref int pID,
									ref StringBuilder mfgName, ref StringBuilder productName, ref StringBuilder serNum,
									ref StringBuilder modelNum, ref int versionMajor, ref int versionMinor,
									ref StringBuilder USBspeed, ref StringBuilder buildTime, ref StringBuilder buildDate);

		[DllImport("IOBoard_ARM.dll", CharSet = CharSet.Ansi, ExactSpelling = false)]
		private static extern bool GetDigitalDirections(IntPtr device, ref IntPtr directions, ref int len);

		[DllImport("IOBoard_ARM.dll", CharSet = CharSet.Ansi, ExactSpelling = false)]
		private static extern int GetDigitalDirection(IntPtr device, int chNum);

		[DllImport("IOBoard_ARM.dll", CharSet = CharSet.Ansi, ExactSpelling = false)]
		private static extern bool SetDigitalDirections(IntPtr device, int[] directions, int len);

		[DllImport("IOBoard_ARM.dll", CharSet = CharSet.Ansi, ExactSpelling = false)]
		private static extern bool SetDigitalDirection(IntPtr device, int ch, int val);

		[DllImport("IOBoard_ARM.dll", CharSet = CharSet.Ansi, ExactSpelling = false)]
		private static extern bool GetDigitalStates(IntPtr device, ref IntPtr states, ref int len);

		[DllImport("IOBoard_ARM.dll", CharSet = CharSet.Ansi, ExactSpelling = false)]
		private static extern bool GetDigitalState(IntPtr device, int chNum);

		[DllImport("IOBoard_ARM.dll", CharSet = CharSet.Ansi, ExactSpelling = false)]
		private static extern bool SetDigitalStates(IntPtr device, int[] states, int len);

		[DllImport("IOBoard_ARM.dll", CharSet = CharSet.Ansi, ExactSpelling = false)]
		private static extern bool SetDigitalState(IntPtr device, int ch, int val);

		[DllImport("IOBoard_ARM.dll", CharSet = CharSet.Ansi, ExactSpelling = false)]
		private static extern int analogInputChannelCount();

		[DllImport("IOBoard_ARM.dll", CharSet = CharSet.Ansi, ExactSpelling = false)]
		private static extern int analogOutputChannelCount();

		[DllImport("IOBoard_ARM.dll", EntryPoint = "channelLabel", CharSet = CharSet.Ansi, ExactSpelling = false)]
		private static extern void ChannelLabel(int chNum, ref StringBuilder label);

		[DllImport("IOBoard_ARM.dll", CharSet = CharSet.Ansi, ExactSpelling = false)]
		private static extern double GetAnalogValue(IntPtr device, int posChNum, int negChNum);

		[DllImport("IOBoard_ARM.dll", CharSet = CharSet.Ansi, ExactSpelling = false)]
		private static extern bool SetAnalogValue(IntPtr device, int chNum, double volts);

		[DllImport("IOBoard_ARM.dll", EntryPoint = "setScopeGain", CharSet = CharSet.Ansi, ExactSpelling = false)]
		private static extern bool SetScopeGain(IntPtr device, byte chNum, byte gain);

		[DllImport("IOBoard_ARM.dll", CharSet = CharSet.Ansi, ExactSpelling = false)]
		private static extern bool GetAnalogOutputValue(IntPtr device, int chNum, ref double volts);

		[DllImport("IOBoard_ARM.dll", EntryPoint = "TxCommand", CharSet = CharSet.Ansi, ExactSpelling = false)]
		private static extern bool txCommand(IntPtr device, byte ReqCode, UInt16 Index, UInt16 Value);




		public Device(IntPtr init_device, global::PlugIn.IDevicePlugin ioBoardPlugin)
		{
			device = init_device;
			this.ioBoardPlugin = ioBoardPlugin;

			// Generators are numbered 0 and 1 and share the device handle, matching the
			// FuncGenChannels value of 2 in deviceParameter_int.
			FuncGens = new FunctionGenerator[2];
			for (int i = 0; i < FuncGens.Length; i++)
				FuncGens[i] = new FunctionGenerator(device, i);
                
            analogStream = new AnalogStream(this, device);
			SerialPrts = new SerialPort[1];  // ARM has only one serial port.
            SerialPrts[0] = new SerialPort(device);

            // vID and junk absorb every unwanted output, so the native call may write several
            // fields into the same variable; only usb_speed is read afterwards.
            int vID = 0;
            StringBuilder usb_speed = new StringBuilder();
            StringBuilder junk = new StringBuilder();
            ExtendedDeviceInfo(device, ref vID, ref vID, ref junk, ref junk, ref junk, ref junk, ref vID, ref vID, ref usb_speed, ref junk, ref junk);
            if (usb_speed.ToString().Equals("480 Mbps")) highSpeed = true;

            // Runs last because it goes through setAnalogValue, which needs the handle already
            // stored; it loops over the 4 channels that deviceParameter_int reports for
            // AnalogOutputChannels.
            setOutputsToZero();

		}

        /// <summary>
		/// init all outputs to zero volts.
		/// </summary>
		public void setOutputsToZero()
		{
			// analog outputs
			for (int i=0; i < deviceParameter_int("AnalogOutputChannels"); i++)
				setAnalogValue(i, 0.0);
		}

		/// <summary>
		/// Any exception from CloseDevice is swallowed, so the handle is reset to zero even when
		/// the native close throws.
		/// </summary>
		public void Close()
		{
			try
			{
				CloseDevice(device);
			}
			catch (Exception)
			{
			}

			device = new IntPtr();  // set it to a NULL int pointer
		}

		/// <summary>
		/// Fills vID, pID and the three strings lazily. The strings are copied only when
		/// DeviceInfoFromHandle returns true, while vID and pID keep whatever the call left in
		/// them.
		/// </summary>
		private void loadInfo()
		{
			if (hasLoadedInfo == true)
				return;

			StringBuilder rmfgName = new StringBuilder(); ;
			StringBuilder rproductName = new StringBuilder(); ;
			StringBuilder rserNum = new StringBuilder(); ;
			if (DeviceInfoFromHandle(device, ref vID, ref pID, ref rmfgName, ref rproductName, ref rserNum))
			{

				mfgName = rmfgName.ToString();
				productName = rproductName.ToString();
				serNum = rserNum.ToString();
			}
			hasLoadedInfo = true;
		}

		int vID = 0;
		int pID = 0;
		public void AttachedDeviceInfo(ref int rvID, ref int rpID, ref string rmfgName, ref string rproductName, ref string rserNum)
		{
			// Reads from the cache, so repeated calls reach the native library only once; the
			// strings may be null if that first lookup failed.
			loadInfo();
			rvID = vID;
			rpID = pID;
			rmfgName = mfgName;
			rproductName = productName;
			rserNum = serNum;
		}

		public string SerialNumber()
		{
			loadInfo();
			return serNum;
		}

		public global::PlugIn.tri_version FirmwareVersion
		{
			// Queries the device on every read rather than caching. The result is not checked, so
			// the version is whatever the call left in the two ints, starting from 0, and Revision
			// is fixed at 0.
			get {
				int vID = 0;
				StringBuilder str = new StringBuilder("");
				int versionMajor = 0;
				int versionMinor = 0;

				ExtendedDeviceInfo(device, ref vID, ref vID, ref str, ref str, ref str, ref str, ref versionMajor, ref versionMinor, ref str, ref str, ref str);
				return new global::PlugIn.tri_version() { Major = versionMajor, Minor = versionMinor, Revision = 0 };
			}
		}

		public char HardwareRevision
		{
			// Returns the fixed letter 'D' without asking the device.
			get { return 'D'; }
		}

		public void ResetDevice()
		{
			RestartDevice(device);
		}

		public void ShowDeviceInfo()
		{
			frmDeviceInfo frm = new frmDeviceInfo(ioBoardPlugin);
			frm.USBDevice = device;
			frm.ShowDialog();
		}

		public bool IdentifyDevice()
		{
			return BlinkLED(device);
		}


		/// <summary>
		/// Fixed capability table matched by culture-sensitive, case-sensitive CompareTo. Any
		/// unknown name returns short.MinValue (-32768), so a negative result means the name was
		/// not found. AnalogOutputMax is 4095 here, while deviceParameter_double returns 2.5 for
		/// the same key.
		/// </summary>
		public int deviceParameter_int(string paramDesc)
		{

			if (paramDesc.CompareTo("DigitalIOLines") == 0)
				return 16;

			if (paramDesc.CompareTo("AnalogOutputChannels") == 0)
				return 4;

			if (paramDesc.CompareTo("AnalogOutputMax") == 0)
				return 4095;

			if (paramDesc.CompareTo("PWMchannels") == 0)
				return 2;

			if (paramDesc.CompareTo("PWMmaxPeriod") == 0)
				return 65535;

			if (paramDesc.CompareTo("FuncGenChannels") == 0)
				return 2;

			if (paramDesc.CompareTo("MaxAnalogStreamBuffer") == 0)
				return 1024;

			if (paramDesc.CompareTo("OneChannelScopeBuffer") == 0)
				return 1024;

			if (paramDesc.CompareTo("TwoChannelScopeBuffer") == 0)
				return 512;
            
            return short.MinValue;
		}

		/// <summary>
		/// Unknown names return double.MinValue. setAnalogValue reads AnalogOutputMin and
		/// AnalogOutputMax from here, so changing those two values changes its clamp range.
		/// </summary>
		public double deviceParameter_double(string paramDesc)
		{

			if (paramDesc.CompareTo("AnalogOutputMax") == 0)
				return 2.5;
			if (paramDesc.CompareTo("AnalogOutputMin") == 0)
				return 0.0;

			if (paramDesc.CompareTo("AnalogOutputMaxRealistic") == 0)
				return 2.5;
			if (paramDesc.CompareTo("AnalogOutputMinRealistic") == 0)
				return 0.0;

			if (paramDesc.CompareTo("FuncGenFreqMax") == 0)
				return 10000.0;

			if (paramDesc.CompareTo("MaxSampleRate") == 0)
				return 1000000;

			if (paramDesc.CompareTo("MaxADCresult") == 0)
				return 4095.0;

			if (paramDesc.CompareTo("MaxADCvoltage") == 0)
				return 2.5;

			return double.MinValue;
		}

		/// <summary>
		/// Returns false when the native read fails or when any of the three values equals 65535
		/// (UInt16.MaxValue). ADC_Offset and ADC_Gain are ints but are compared against the same
		/// 65535.
		/// </summary>
		public bool IsCalibrated()
		{
			int ADC_Offset = 0;
			int	ADC_Gain = 0;
			UInt16 ADC_Offset_Cal = 0;
			if (GetCalibrationData(device, ref ADC_Offset, ref ADC_Gain, ref ADC_Offset_Cal))
			{

				if ((ADC_Offset == UInt16.MaxValue) || (ADC_Gain == UInt16.MaxValue) || (ADC_Offset_Cal == UInt16.MaxValue))
				{
					return false; // dumb unit doesn't have calibration
				}

				return true;
			}
			return false;
		}

		/// <summary>
		/// Returns true after the modal dialog closes, whatever happened inside it; ioHost is not
		/// used.
		/// </summary>
		public bool ShowCalibration(global::PlugIn.IOBoardHost ioHost)
		{
			frmCalibration frm = new frmCalibration();
			frm.USBDevice = device;
			frm.ShowDialog();

			// since the calibration may change, let's reload it for the next read
			haveLocalCalibration = false;

			return true;	// force the Device list app to reload
		}

		// implement the calibrated offset, using the cached calibrated offset (if present)
		// and the device otherwise
		double localCalOffset = 0.0;
		/// <summary>
		/// Cache flag for localCalOffset; ShowCalibration clears it so that the next
		/// calibratedOffset read fetches from the device again.
		/// </summary>
		bool haveLocalCalibration = false;
		public double calibratedOffset
		{
			get
			{
				if (!haveLocalCalibration)
				{
					// get the calibrated offset from the device
					int ADC_Offset = 0;
					int ADC_Gain = 0;
					UInt16 ADC_Offset_Cal = 0;
					// The success result is ignored, so the offset comes from whatever
					// ADC_Offset_Cal holds afterwards, 0 if the call left it untouched. The factor
					// 0.0006103515625 equals 2.5 / 4096, so a value of 100 gives 0.06103515625 V.
					GetCalibrationData(device, ref ADC_Offset, ref ADC_Gain, ref ADC_Offset_Cal);

					// convert from an ADC code to volts
					localCalOffset = (ADC_Offset_Cal * 0.0006103515625);

					// remember that we've already gotten this value from the device
					haveLocalCalibration = true;
				}

				return localCalOffset;
			}
		}


		public bool TxCommand(byte ReqCode, UInt16 Index, UInt16 Value)
		{
			// Forwards the request code, index and value to the device as given and returns the
			// native result.
			return txCommand(device, ReqCode, Index, Value);
		}

		#region DigitalIO (unused)
		// digital I/O

		public void enableDigitalIO()
		{
		}

		/// <summary>
		/// Allocates room for 16 Int32 values in COM task memory and lets the native call fill it
		/// through the pointer. It then copies back len entries, since the call may change len.
		/// Entries past len stay 0 and read as false, and any value above 0 becomes true.
		/// </summary>
		public bool[] getDigitalDirections()		// returns true for an output line and false for an input line.
		{
			bool[] direction = new bool[16];
			int[] directions = new int[16];
			int len = 16;
			int iSize = Marshal.SizeOf(typeof(Int32)) * directions.Length;
			IntPtr dir_ptr = Marshal.AllocCoTaskMem(iSize);
			GetDigitalDirections(device, ref dir_ptr, ref len);
			Marshal.Copy(dir_ptr, directions, 0, len);
			Marshal.FreeCoTaskMem(dir_ptr);
			
			for (int i = 0; i < 16; i++)
				direction[i]= (directions[i] > 0);

			return direction;
		}

		public bool getDigitalDirection(int channel)
		{
			return (GetDigitalDirection(device, channel) > 0);
		}

		/// <summary>
		/// states needs at least 16 entries, or indexing throws IndexOutOfRangeException. Each
		/// entry becomes 1 or 0, and all 16 are sent in one call.
		/// </summary>
		public bool setDigitalDirections(bool[] states)
		{
			int[] directions = new int[16];
			for (int i = 0; i < 16; i++)
				if (states[i])
					directions[i] = 1;
				else
					directions[i] = 0;

			return SetDigitalDirections(device, directions, 16);

		}

		public bool setDigitalDirection(int channel, bool state)
		{
			if (state)
				return SetDigitalDirection(device, channel, 1);
			return SetDigitalDirection(device, channel, 0);
		}

		/// <summary>
		/// Uses the same buffer pattern as getDigitalDirections: 16 Int32 slots, len entries copied
		/// back, and any positive value counts as high.
		/// </summary>
		public bool[] getDigitalStates()
		{
			bool[] state = new bool[16];
			int[] states = new int[16];
			int len = 16;
			int iSize = Marshal.SizeOf(typeof(Int32)) * states.Length;
			IntPtr states_ptr = Marshal.AllocCoTaskMem(iSize);
			GetDigitalStates(device, ref states_ptr, ref len);
			Marshal.Copy(states_ptr, states, 0, len);
			Marshal.FreeCoTaskMem(states_ptr);

			for (int i = 0; i < 16; i++)
				state[i] = (states[i] > 0);

			return state;
			
		}

		public bool getDigitalState(int channel)
		{
			return GetDigitalState(device, channel);
		}

		/// <summary>
		/// Same conversion as setDigitalDirections: needs at least 16 entries and sends 1 or 0 for
		/// each line in a single call.
		/// </summary>
		public bool setDigitalStates(bool[] states)
		{
			int[] iStates = new int[16];
			for (int i = 0; i < 16; i++)
				{
					if (states[i])
						iStates[i] = 1;
					else
						iStates[i] = 0;
				}
			return SetDigitalStates(device, iStates, 16);
		}

		public bool setDigitalState(int channel, bool state)
		{
			if (state)
				return SetDigitalState(device, channel, 1);
			return SetDigitalState(device, channel, 0);
		}

		#endregion

		#region Analog IO
		// analog I/O
		// can display any number of lines.
		public string[][] channelLabels
		{
			// Reads label text for native channel indices 0 to 12 and stores the same string in
			// both rows, so the two label arrays are identical. A new StringBuilder per channel
			// keeps one label from carrying into the next.
			get
			{
				string[][] label = new string[2][];  // full scale channel labels, simple channel labels
				label[0] = new string[13];	// only display the 13 lines that matter for now.
				label[1] = new string[13];	// arrays must be initialized for each dimension
				StringBuilder strBuild;
				for (int i = 0; i < 13; i++)
				{
					strBuild = new StringBuilder();
					ChannelLabel(i, ref strBuild);
					label[0][i] = strBuild.ToString();
					label[1][i] = strBuild.ToString();
				}
				return label;
			}
		}

		/// <summary>
		/// Input channel range: Device 1
		///      ADC1..ADC8, DB1, DB2, CH1, CH2, DAC1..DAC4, TEMP, AGND, VREF, AVDD/2
		///      posCh accepts all of at least the ADCs
		///      negCh accepts () and 
		///			AGND, VREF, AVDD/2, TEMP
		/// </summary>
		/// <param name="posChNum"></param>
		/// <param name="negChNum"></param>
		/// <returns></returns>
		public double getAnalogValue(int posChNum, int negChNum)
		{
			// Subtracts the cached calibration offset from the native reading. The first call
			// after construction or after ShowCalibration also triggers the native calibration
			// read. Example: raw 1.0 V with a 0.061 V offset returns 0.939 V.
			double rawValue = GetAnalogValue(device, posChNum, negChNum);
			return rawValue - calibratedOffset;
		}

		/// <summary>
		/// Input channel range: Device 2
		///      ADC1..ADC8, DB1, DB2, CH1, CH2, DAC1..DAC4, TEMP, AGND, VREF, AVDD/2
		///      posCh accepts all of at least the ADCs
		///      negCh accepts () and 
		///			AGND, VREF, AVDD/2, TEMP
		/// </summary>
		public double getAnalogValue(string posCh, string negCh)
		{
			// negCh is not consulted, and -1 is always sent as the negative channel. A posCh name
			// that InputChannelNumber does not know is sent as channel -1.
			int negChNum = -1;

			double value = getAnalogValue(InputChannelNumber(posCh), negChNum);

			// FUNC1 and FUNC2 are shifted down by a further 1.25 V after the offset is removed, so
			// a corrected reading of 1.25 V returns 0.0.
			if ((posCh.Equals("FUNC1")) || (posCh.Equals("FUNC2")))
			{
				value = value - 1.25;
			}

			return value;


		}
        

		/// <summary>
		/// Sets the gain (for two channel devices)
		/// 
		/// one channel scope has no ranging capability, it returns 1.0 always.
		/// 
		/// Returns the actual scope range setting.
		/// </summary>
		/// <param name="posCh"></param>
		/// <param name="negCh"></param>
		/// <param name="Vrange"></param>
		/// <returns>-1 on failure, else the full scale range that most closely matches Vrange. Actual scope range</returns>
		public double setAnalogInputGain(string posCh, string negCh, double Vrange)
		{
			// Only the exact names ADC1 and ADC2 change the gain; any other name returns 1.0
			// without touching the device. The first threshold met picks the byte and range.
			// Example: Vrange 5 fails 12 and 6 and meets 3, so 0xC0 is sent and 3.55 is returned.
			// Anything below 3, including negative values, takes the last branch.
			double result = 1.0;
			if ((posCh == "ADC1") || (posCh == "ADC2"))
			{
				// set the gain on the appropriate channel of the scope.
				if (Vrange >= 12)
				{
					SetScopeGain(device, (byte)InputChannelNumber(posCh), 0x00);
					result = 8.69;
				}
				else if (Vrange >= 6)
				{
					SetScopeGain(device, (byte)InputChannelNumber(posCh), 0x50);
					result = 7.09;
				}
				else if (Vrange >= 3)
				{
					SetScopeGain(device, (byte)InputChannelNumber(posCh), 0xC0);
					result = 3.55;
				}
				else
				{
					SetScopeGain(device, (byte)InputChannelNumber(posCh), 0xE3);
					result = 1.99;
				}
			}
			
			return result;

		}
        
		
		/// <summary>
		/// Maps names to native input indices 0 to 19 by exact, case-sensitive match, and returns
		/// -1 for any other name. ADC1 and ADC2 give 0 and 1, which setAnalogInputGain sends as the
		/// scope channel byte.
		/// </summary>
		private int InputChannelNumber(string inputChannel)
		{
			if (inputChannel.Equals("ADC1"))
				return 0;
			if (inputChannel.Equals("ADC2"))
				return 1;
			if (inputChannel.Equals("ADC3"))
				return 2;
			if (inputChannel.Equals("ADC4"))
				return 3;
			if (inputChannel.Equals("ADC5"))
				return 4;
			if (inputChannel.Equals("ADC6"))
				return 5;
			if (inputChannel.Equals("ADC7"))
				return 6;
			if (inputChannel.Equals("ADC8"))
				return 7;
			if (inputChannel.Equals("DB1"))
				return 8;
			if (inputChannel.Equals("DB2"))
				return 9;
			if (inputChannel.Equals("FUNC1"))
				return 10;
			if (inputChannel.Equals("FUNC2"))
				return 11;
			if (inputChannel.Equals("DAC1"))
				return 12;
			if (inputChannel.Equals("DAC2"))
				return 13;
			if (inputChannel.Equals("DAC3"))
				return 14;
			if (inputChannel.Equals("DAC4"))
				return 15;
			if (inputChannel.Equals("Temp"))
				return 16;
			if (inputChannel.Equals("AGND"))
				return 17;
			if (inputChannel.Equals("AREF"))
				return 18;
			if (inputChannel.Equals("AVDD/2"))
				return 19;

			return -1;
		}

		/// <summary>
		/// Clamps to the range from deviceParameter_double before sending, so -1.0 becomes 0.0 and
		/// 3.3 becomes 2.5; chNum is forwarded as given.
		/// </summary>
		public bool setAnalogValue(int chNum, double volts)
		{
			double maxDAC = deviceParameter_double("AnalogOutputMax");
			double minDAC = deviceParameter_double("AnalogOutputMin");

			// limit output voltage
			if (volts < minDAC)
				volts = minDAC;
			if (volts > maxDAC)
				volts = maxDAC;

			return SetAnalogValue(device, chNum, volts);
		}

		/// <summary>
		/// The native call writes the current output setting into volts, and its success flag is
		/// returned.
		/// </summary>
		public bool getAnalogOutputValue(int chNum, ref double volts)
		{
			return GetAnalogOutputValue(device, chNum, ref volts);
		}

		public void initAnalogStream()
		{
		}
		
		#endregion

		/// <summary>
		/// Returns the PWMGen field, which this class leaves null; the PWMGenerator class below is
		/// not created by Device.
		/// </summary>
		public global::PlugIn.IOBoardPWMGenerator PWMGenerator
		{
			get { return PWMGen; }
		}

		public global::PlugIn.IOBoardFunctionGenerator[] FunctionGenerators
		{
			get { return FuncGens; }
		}

		public global::PlugIn.IOBoardAnalogStream AnalogStream
		{
			get {	return analogStream;	}
		}

		/// <summary>
		/// DigitalStream, Multimeter, AnalogOut, AudioOut and ImpedanceMeter all return null from
		/// this device.
		/// </summary>
		public global::PlugIn.IOBoardDigitalStream DigitalStream
		{
			get { return null; }
		}

		public global::PlugIn.IOBoardSerialPort[] SerialPorts
		{
			get {	return SerialPrts;	}
		}

		public global::PlugIn.IOBoardMultimeter Multimeter
		{
			get { return null; }
		}

		public global::PlugIn.IOBoardAnalogOut AnalogOut
		{
			get { return null; }
		}

		public global::PlugIn.IOBoardAudioOut AudioOut
		{
			get { return null; }
		}

		public global::PlugIn.IOBoardImpedanceMeter ImpedanceMeter
		{
			get { return null; }
		}

		public void ShowFirmwareUpgrade()
		{
			frmFirmwareUpgrade frm = new frmFirmwareUpgrade();
			frm.USBDevice = device;
			frm.ShowDialog();
		}
        
		/// <summary>
		/// Parses upper-case hex text: each character shifts the result left 4 bits and ORs in its
		/// digit, so "1A" gives 0x1A = 26. Any other character, including "0" and lower-case
		/// letters, adds a zero nibble. More than 8 characters push the leading digits out of the
		/// 32-bit value.
		/// </summary>
		private uint AsciiHexToUInt(string str)
		{
			uint result = 0;
			for (int i = 0; i < str.Length; i++)
			{
				result <<= 4;
				if (str.Substring(i, 1).Equals("1"))
				{
					result |= 0x01;
				}
				if (str.Substring(i, 1).Equals("2"))
				{
					result |= 0x02;
				}
				if (str.Substring(i, 1).Equals("3"))
				{
					result |= 0x03;
				}
				if (str.Substring(i, 1).Equals("4"))
				{
					result |= 0x04;
				}
				if (str.Substring(i, 1).Equals("5"))
				{
					result |= 0x05;
				}
				if (str.Substring(i, 1).Equals("6"))
				{
					result |= 0x06;
				}
				if (str.Substring(i, 1).Equals("7"))
				{
					result |= 0x07;
				}
				if (str.Substring(i, 1).Equals("8"))
				{
					result |= 0x08;
				}
				if (str.Substring(i, 1).Equals("9"))
				{
					result |= 0x09;
				}
				if (str.Substring(i, 1).Equals("A"))
				{
					result |= 0x0A;
				}
				if (str.Substring(i, 1).Equals("B"))
				{
					result |= 0x0B;
				}
				if (str.Substring(i, 1).Equals("C"))
				{
					result |= 0x0C;
				}
				if (str.Substring(i, 1).Equals("D"))
				{
					result |= 0x0D;
				}
				if (str.Substring(i, 1).Equals("E"))
				{
					result |= 0x0E;
				}
				if (str.Substring(i, 1).Equals("F"))
				{
					result |= 0x0F;
				}
			}
			return result;
		}

	}

#region PWMGenerator class

	/// <summary>
	/// Channels returns a new empty array on each read, and both synchronous start and stop methods
	/// have empty bodies.
	/// </summary>
	public class PWMGenerator : global::PlugIn.IOBoardPWMGenerator
	{
		#region IOBoardPWMGenerator Members

		public global::PlugIn.IOBoardPWMGeneratorChannel[] Channels
		{
			get
			{
				return new global::PlugIn.IOBoardPWMGeneratorChannel[0];
			}
		}

		public void StartAllPWMChannelsSynchronously() {}

		public void StopAllPWMChannelsSynchronously() {}

		#endregion
	}

#endregion
}
