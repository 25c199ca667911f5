using System;
using System.Windows.Forms;
using System.Drawing;

/// \cond
namespace PlugIn
{
	/// \brief Version identifier.
	///
	/// Semantic Versioning (http://semver.org/)
	/// Given a version number MAJOR.MINOR.PATCH, increment the:
	///
	/// MAJOR version when you make incompatible API changes.
	/// MINOR version when you add functionality in a backwards-compatible manner.
	/// PATCH version when you make backwards-compatible bug fixes.
	public struct tri_version {
		/// <summary>
		/// No range is enforced, so negative fields are accepted and compare as ordinary ints.
		/// </summary>
		public int Major;
		public int Minor;
		public int Revision;

		/// <summary>
		/// Lexicographic order: Major decides first, then Minor, then Revision. Example: 1.9.9 &lt;
		/// 2.0.0 because Major 1 &lt; 2, and the lower fields are never looked at.
		/// </summary>
		public static bool operator<(tri_version v1, tri_version v2) {
			if (v1.Major < v2.Major) // V1 Major is smaller, is less than.
				return true;
			if (v1.Major > v2.Major) // V1 Major is greater, is not less than.
				return false;
			if (v1.Minor < v2.Minor) // V1 Minor is smaller, is less than.
				return true;
			if (v1.Minor > v2.Minor) // V1 Minor is greater, is not less than.
				return false;
			if (v1.Revision < v2.Revision) // V1 Revision is smaller, is less than.
				return true;
			// Equal versions return false here, so the operator is strict. 1.2.3 < 1.2.3 is false.
			return false;
		}

		/// <summary>
		/// Defined as "neither less nor equal". Equals is the default struct field-by-field
		/// comparison, so 1.2.4 &gt; 1.2.3 is true and 1.2.3 &gt; 1.2.3 is false.
		/// </summary>
		public static bool operator>(tri_version v1, tri_version v2) {
			return !(v1 < v2) && !(v1.Equals(v2));
		}

		/// <summary>
		/// Not less than: 1.2.3 &gt;= 1.2.3 is true.
		/// </summary>
		public static bool operator>=(tri_version v1, tri_version v2) {
			return !(v1 < v2);
		}

		/// <summary>
		/// Not greater than: 1.2.3 &lt;= 1.2.3 is true.
		/// </summary>
		public static bool operator<=(tri_version v1, tri_version v2) {
			return !(v1 > v2);
		}
	}

	public class WindowInformation
	{
		private DockPosition dockPosition;
		private Point floatingLocation;
		private Size floatingSize;
		private bool hide;
		
		
		/// <summary>
		/// Floating location and size start at their default values (zero) until set, and the
		/// window starts visible.
		/// </summary>
		public WindowInformation(DockPosition dockPosition) {
			this.dockPosition = dockPosition;
			hide = false;
		}

		/// <summary>
		/// Define the default dock position of the window.
		/// </summary>
		public DockPosition DockPosition {
			set { this.dockPosition = value; }
			get { return this.dockPosition; }
		}
		
		
		/// <summary>
		/// The last location of any floating window.
		/// </summary>
		public Point FloatingLocation {
			get { return this.floatingLocation; }
			set { this.floatingLocation = value; }
		}
		
		
		/// <summary>
		/// The last size of any floating window.
		/// </summary>
		public Size FloatingSize {
			get { return this.floatingSize; }
			set { floatingSize = value; }
		}
		
		
		/// <summary>
		/// If set to true, After loading, this window is still present but hidden.
		/// </summary>
		public bool Hide {
			get { return hide; }
			set { hide = value; }
		}
	}
	
	
	public class DeviceMenuItem
	{
		public string Label;
	}
	
	public class DeviceMenu_StandardItem : DeviceMenuItem
	{
		/// <summary>
		/// A standard item carries either sub-items or a click handler; both fields may be left
		/// null.
		/// </summary>
		public DeviceMenuItem[] SubItems;
		/// <summary>
		/// Receives the DeviceInformation of the device the menu belongs to.
		/// </summary>
		public delegate void HandleMenuItemClick(DeviceInformation devInfo);
		public HandleMenuItemClick MenuClickHandler;
	}
	
	public class DeviceMenu_CheckedItem : DeviceMenuItem
	{
		public delegate void HandleCheckedItemClick(DeviceInformation devInfo, IOBoardHost host, bool Value, string text);
		/// <summary>
		/// The poll returns the checked state, so a caller can refresh the item's check from the
		/// device instead of trusting the cached Value.
		/// </summary>
		public delegate bool HandleCheckedItemPoll(DeviceInformation devInfo, IOBoardHost host);
		public HandleCheckedItemClick MenuClickHandler;
		public HandleCheckedItemPoll MenuPollHandler;
		/// <summary>
		/// Last known checked state. It is passed as the Value argument of the click delegate.
		/// </summary>
		public bool Value;
	}
	
	public interface DaughterboardPlugin
	{
		System.Windows.Forms.UserControl AboutControl();
		string Name { get; }
		int ID { get; }
		bool ShowLoadingSplash { get; }
		string ProductName { get; }
		
		IFeaturePlugin[] features {get; }
	}
	
	/// <summary>
	/// Identifies one device instance: the driver plugin plus the index it uses in Open and
	/// SerialNumber(int).
	/// </summary>
	public struct DeviceInformation
	{
		public IDevicePlugin USBDriver;
		/// <summary>
		/// Index into the driver's attached devices, valid from 0 up to AttachedDevicesCount - 1.
		/// </summary>
		public int DeviceIndex;
		public string SerialNumber;
		public int FeatureIndex;
		public int DaughterboardIndex;
		/// <summary>
		/// The numeric values are explicit, so they stay stable if they are stored as integers.
		/// </summary>
		public DeviceType DeviceType;
	}
	public enum DeviceType
	{
		Mainboard = 0,
		Daughterboard = 1,
		WEXP = 2
	}
	
	public enum DockPosition
	{
		Top,
		Right,
		Left,
		Bottom,
		None,
		Floating
	}
	/// <summary>
	/// If a feature has multiple instances, each instance will get one of these items.  
	/// This pairs their settings to the instance of the feature, and provides methods
	/// for saving and retreiving from the XML.
	/// </summary>
	public interface FeatureControl
	{
		string SerialNumber { get; }
		/// <summary>
		/// Two settings paths exist: a string-based pair (readSettings/saveSettings) and a JSON
		/// pair through ISettingsFile.
		/// </summary>
		void readSettings();
		void readSettingsJSON(ISettingsFile settings);
		void saveSettingsJSON(ISettingsFile json);
		
		string saveSettings();
		IFeaturePlugin plugin { get; }
		Control Control { get; }
	}
	
	public struct AnalogStreamRange
	{
		public double Minimum;
		public double Maximum;
	}
	public struct AnalogStreamTimeRange
	{
		public double Minimum;
		public double Maximum;
	}
	/// <summary>
	/// Bit width of IAnalogData.Data; with bit12 the values run from 0 to 4095.
	/// </summary>
	public enum Resolution {
		bit8,
		bit10,
		bit12,
		bit14,
		bit16
	}
	public enum StreamCollectMode {
		Buffered,
		Stream
	}
	public enum StreamStatus {
		NoData,
		FreeRunning,
		Triggered,
		AutoFreeRunning,
		NormalWaiting,
		AutoWaiting,
		Working,
		Stopped,
		OutOfLocalMemory,
		OutOfDeviceMemory,
		Error
	}
	
	public enum FunctionGeneratorWaveform
	{
		Sine = 0,
		Triangle,
		Square
	}
	public delegate void delegate_SampleRateChanged();
	public delegate void delegate_ImpedenceDataAvailable(double magnitude, double phase);
	public delegate void delegate_ImpedenceDataAvailableRaw(double frequency, double real, double imaginary);
	public delegate void delegate_ImpedanceDone();
	public delegate void delegate_StreamStatusChanged(StreamStatus e);
	public delegate void delegate_OverrangeChanged(bool over);
	

	public struct DigitalStreamTimeRange
	{
		public double Minimum;
		public double Maximum;
	}

	
	/// <summary>
	/// Base of every resource interface a device offers.
	/// </summary>
	public interface IResource
	{
	}


	public interface IAccelerometerResource : IResource
	{
		void enableAccelerometer();
		void disableAccelerometer();
		IAnalogData[] ReadAnalogChannels();
		IAnalogData ReadAnalogChannel(int i);
	}
	
	
	/// <summary>
	/// Raw analog data.  Has a resolution, and will only return ints up to that resolution.
	/// </summary>
	public interface IAnalogData
	{
		Resolution Resolution { get; }
		/// <summary>
		/// Unsigned, so raw samples are never negative; any sign has to come from later scaling.
		/// </summary>
		uint Data {get; set;}
	}
	
	
	public interface IDevice
	{
		void Close();
		void ResetDevice();
		void ShowDeviceInfo();
		bool IdentifyDevice();
		string SerialNumber();
		void AttachedDeviceInfo(ref int vID, ref int pID, ref string mfgName, ref string productName, ref string serNum);
		bool IsCalibrated();
		bool ShowCalibration(IOBoardHost ioHost);
		tri_version FirmwareVersion { get; }
		char HardwareRevision { get; }
		void ShowFirmwareUpgrade();
		int deviceParameter_int(string paramDesc);
		double deviceParameter_double(string paramDesc);

	}
	
	public interface IDevicePlugin
	{
		
		string Name { get; }
		object AboutControl();
		object AdvancedControl(DeviceInformation devInfo, IOBoardHost host);
		/// <summary>
		/// The index follows the same numbering as SerialNumber(int) and AttachedDeviceInfo; it can
		/// change when devices are plugged in or removed.
		/// </summary>
		IDevice Open(int index);
		string ProductName { get; }
		bool ShowLoadingSplash { get; }
		int AttachedDevicesCount { get; }
		string SerialNumber(int index);
		/// <summary>
		/// Compared with IDevice.FirmwareVersion through the tri_version operators.
		/// </summary>
		tri_version MinimumFirmwareVersion { get; }
		void AttachedDeviceInfo(int index, ref int vID, ref int pID, ref string mfgName, ref string productName, ref string serNum);
		bool SupportsFeature(string featureDesc);
		helpInfo Help { get; }
		DeviceMenuItem[] DeviceMenuItems(IDevice device);
	}

	
	public interface IDevicePortManager
	{
		void addPort(ISerialPort port);
		int numPorts();
		/// <summary>
		/// "take" suggests the port leaves the manager; numPorts should be read again after each
		/// call.
		/// </summary>
		ISerialPort takePort(int index);
		void RefreshDevices();
	}
	
	
	public interface IDigitalIOResource : IResource
	{
		void enableDigitalIO();
		bool[] getDigitalDirections();
		bool getDigitalDirection(int channel);
		bool setDigitalDirections(bool[] states);
		bool setDigitalDirection(int channel, bool state);
		bool[] getDigitalStates();
		bool getDigitalState(int channel);
		bool setDigitalStates(bool[] states);
		bool setDigitalState(int channel, bool state);
	}
	
	
	public interface IFeaturePlugin
	{
		System.Windows.Forms.UserControl AboutControl();
		
		
		string Name { get; }
		bool ShowLoadingSplash { get; }
		string FeatureString { get; }
		string Label { get; }
		string Title { get; }
		string Key { get; }
		/// <summary>
		/// Feature strings or keys that cannot run at the same time as this feature.
		/// </summary>
		string[] NoSimultaneous { get; }
		string[] SupportedDevices { get; }
		WindowInformation WindowInformation { get; }
		bool ShowInIconBar { get; }
		bool ShowInDeviceMenu { get; }
		Image Icon { get; }
		Image MouseOverIcon { get; }
		Image MouseDownIcon { get; }
		helpInfo Help {get; }
		bool SupportsDevice(IDevice device);
		/// <summary>
		/// Returns one FeatureControl per started instance, which pairs its settings to that
		/// instance.
		/// </summary>
		FeatureControl startFeature(DeviceInformation devInfo, IOBoardHost host);
	}
	
	
	/// <summary>
	/// Multiple IAccelerometers in same body.
	/// </summary>
	public interface IMultiDeviceResource : IResource
	{
		IAccelerometerResource[] ContainedDevices {get;}
	}
	
	
	public interface IOBoardAnalogOut
	{
		IOBoardAnalogOutChannel[] Channels { get; }
		void StartAllChannelsSynchronously();
		void StopAllChannelsSynchronously();
	}

	public interface IOBoardAnalogOutChannel
	{
		string[] AvailableSampleRates { get; }
		
		string SampleRateString { get; set; }
		
		double SampleRate { get; set; }
		
		double SampleRateStringToDouble(string newSampleRateString);
		
		int DMABlockSize { get; }
		
		int BufferSize { get; }
		
		bool Looping {get; set;}
		
		void WriteData(double[] data);
		
		double MaximumVoltage { get; }
		double MinimumVoltage { get; }
		
		double FindNearestVoltage(double voltage);

	}

	
	//=========================================================================
	#region AnalogStream
	public interface IOBoardAnalogStream
	{
		StreamTriggerMode TriggerMode { get; set; }
		StreamTriggerSlope TriggerSlope { get; set; }
		StreamTriggerSource TriggerSource { get; set; }
		/// <summary>
		/// Selects which channel the trigger watches when TriggerSource is Internal.
		/// </summary>
		uint TriggerChannel { get; set; }
		
		StreamCollectMode CollectionMode { get; set; }
		double TriggerLevel { get; set; }
		
		/// <summary>
		/// PointsPerChannel multiplied by ChannelCount gives the size of a full capture.
		/// </summary>
		uint PointsPerChannel { get; set; }
		uint ChannelCount { get; set; }
		
		IOBoardAnalogStreamChannel[] Channels { get; }
		uint Averaging { get; set; }
		double DataRatePeriod { get; }
		double SampleRatePeriod { get; }
		uint SamplingDiv { get; set; }
		double EffectiveBandwidth { get; }
		bool Running { get; }
		StreamStatus Status { get; }
		
		void Start();
		void Stop();
		
		/// <summary>
		/// Jagged array, indexed by channel first and then by sample. startOffset is passed by ref
		/// so the callee can report the time of the first sample.
		/// </summary>
		double[][] GetData(ref double startOffset);
		AnalogStreamTimeRange TimeRange { get; set; }
		/// <summary>
		/// These events can come from whatever thread the implementation uses, so Windows Forms
		/// handlers should marshal to the UI thread before touching controls.
		/// </summary>
		event delegate_SampleRateChanged SampleRateChanged;
		event delegate_StreamStatusChanged StreamStatusChanged;
		event delegate_OverrangeChanged OverrangeChanged;
		string[] suggestedTimeDiv { get; }
		/// <summary>
		/// Untyped ArrayList; the caller has to cast its elements.
		/// </summary>
		System.Collections.ArrayList VoltageRanges(string channel);
		bool SupportsPretriggering { get; }
		
	}
	
	
	
	public interface IOBoardAnalogStreamChannel
	{
		StreamChannelCoupling Coupling { get; set; }
		string InputChannel { get; set; }
		uint InputChannelNumber { get; }
		AnalogStreamRange DisplayVerticalRange { get; set; }
		InputVoltage InputVoltageRange { get; }
		double InputResistance { get; }
	}

	public enum StreamChannelCoupling
	{
		DC,
		AC,
		Ground,
		DC_1MOhm_10X
	}
	

	public enum StreamTriggerMode
	{
		Off,
		Normal,
		Auto,
		Single
	}
	public enum StreamTriggerSlope
	{
		Rising,
		Falling
	}
	public enum StreamTriggerSource
	{
		Internal,
		External
	}
	#endregion
	
	public interface IOBoardAudioOut
	{
		bool Enabled { get; set; }
		VolumeSetting VolumeLeft { get; set; }
		VolumeSetting VolumeRight { get; set; }
		/// <summary>
		/// Numeric volume levels alongside the VolumeSetting enum. NotSet = 0 lets a default value
		/// be told apart from Mute.
		/// </summary>
		byte VolumeLeftNum { get; set; }
		byte VolumeRightNum { get; set; }
		string SourceLeft { get; set; }
		string SourceRight { get; set; }
		string[] SourceListLeft { get; }
		string[] SourceListRight { get; }
		bool HeadphonesConnected { get; }
	}
	public enum VolumeSetting
	{
		NotSet = 0,
		Mute,
		Low,
		Med,
		Full
	}

	public interface IOBoardDevice : IDevice, IDigitalIOResource, IResource
	{
		void setOutputsToZero();
		string[][] channelLabels {get; }
		double getAnalogValue(int posChNum, int negChNum);
		double getAnalogValue(string posCh, string negCh);
		double setAnalogInputGain(string posCh, string negCh, double gain);
		bool setAnalogValue(int chNum, double volts);
		/// <summary>
		/// Returns success, and the voltage comes back through the ref argument.
		/// </summary>
		bool getAnalogOutputValue(int chNum, ref double volts);
		void initAnalogStream();
		IOBoardPWMGenerator PWMGenerator { get; }
		IOBoardFunctionGenerator[] FunctionGenerators { get; }
		IOBoardAnalogStream AnalogStream { get; }
		IOBoardAnalogOut AnalogOut { get; }
		IOBoardAudioOut AudioOut { get; }
		IOBoardDigitalStream DigitalStream { get; }
		IOBoardSerialPort[] SerialPorts { get; }
		IOBoardMultimeter Multimeter { get; }
		IOBoardImpedanceMeter ImpedanceMeter { get; }


	}
	
	/// <summary>
	/// An IOBoard can have many digital input channels, each can be 0 or 1
	/// </summary>
	
	public interface IOBoardDigitalStream
	{
		void Start();
		void Stop();
		double dt { get; }
		DigitalStreamTimeRange TimeRange { get; set; }
		/// <summary>
		/// Two-dimensional byte array, one cell per line and sample; dt gives the time step between
		/// samples.
		/// </summary>
		byte[,] GetData();
	}
	
	public interface IOBoardFunctionGenerator
	{
		double Frequency {get; set;}
		double Phase {get; set;}
		FunctionGeneratorWaveform Waveform {get; set;}
		double Offset { get; set; }
		double PkPk { get; set; }
		double FrequencyResolution { get; }
	}

	
	public interface IOBoardHost
	{
		string StatusBarText { get; set; }
		/// <summary>
		/// Returns the stored lines of one section from the settings file for the given device.
		/// </summary>
		string[] SettingsFileSettings(DeviceInformation device, string sectionName, string section);
		string SettingsFileTitle(DeviceInformation device);
		bool HasFocus { get; }
		void RefreshDevices();
		IDevice OpenDevice(DeviceInformation device);
		void UpdateSamplingRates();
		void RefreshOutputs();
		void RefreshDigitalDirections();
		void DigitalDirectionChanged(int lineIndex, bool newDirection);
	}
	public interface IOBoardImpedanceMeter
	{
		string[] AvailableImpedanceRanges {get; }
		string[] AvailableSettlingTimes { get; }
		string[] AvailableFrequencyRanges { get; }
		string[] AvailableFrequencyResolutions { get; }
		string Range { get; set; }
		/// <summary>
		/// Ints, while the frequency bounds are doubles.
		/// </summary>
		int ImpedanceRangeMinimum { get; }
		int ImpedanceRangeMaximum { get; }
		double FrequencyRangeMinimum { get; }
		double FrequencyRangeMaximum { get; }
		string FrequencyRange { get; set; }
		string FrequencyResolution { get; set; }
		double StartFrequency { get; set; }
		double EndFrequency { get; set; }
		double PlotIncrement { get; }

		/// <summary>
		/// DataAvailable gives magnitude and phase; DataAvailableRaw gives frequency, real and
		/// imaginary parts. MeasurementDone marks the end of a sweep.
		/// </summary>
		event delegate_ImpedenceDataAvailable DataAvailable;
		event delegate_ImpedenceDataAvailableRaw DataAvailableRaw;
		void StartMeasurement();
		void AbortMeasurements();
		bool MeasurementsRunning { get; }
		event delegate_ImpedanceDone MeasurementDone;
		void ShowCalibration();
		uint Averages { get; set; }
		string SettlingTime { get; set; }
	}
	public interface IOBoardMultimeter
	{
		/// <summary>
		/// if true used the autorange resistor, overrides OhmMeterRange
		/// </summary>
		bool AutoOhmMeterRange { get; set; }
		
		/// <summary>
		/// A integer value between 0..10 which specifies the internal resistor to use when measuring current resistance.
		/// 0 is a large internal resistor for larger resistances ( >50k )
		/// 10 is a minimal resistance resistor for smaller resistances ( <50 ohm )
		/// </summary>
		int OhmMeterRange { get; set; }

		/// <summary>
		/// The current through the the current internal and external resistor.  There should be a small Vdrop across the current resistor.
		/// </summary>
		double Current { get; }
		/// <summary>
		/// Together with Current, this presumably follows from Ohm's law, though the division is
		/// not shown.
		/// </summary>
		double Resistance { get; }
	}

	
	public interface IOBoardPluginHost
	{
		bool Register(IDevicePlugin ipi);
	}
	
	
	public interface IOBoardPWMGenerator
	{
		IOBoardPWMGeneratorChannel[] Channels { get; }
		void StartAllPWMChannelsSynchronously();
		void StopAllPWMChannelsSynchronously();
	}
	
	public interface IOBoardPWMGeneratorChannel
	{
		double LogicHighVoltage { get; }
		double LogicLowVoltage { get; }
		double SampleTime { get; }
		/// <summary>
		/// DutyCycle is given relative to Period, and SampleTime bounds how finely Period can be
		/// set.
		/// </summary>
		double Period { get; set; }
		double DutyCycle { get; set; }
		double Offset { get; set ; }
	}
	
	/// <summary>
	/// Serial port into device.
	/// </summary>
	public interface IOBoardSerialPort : ISerialPort
	{
		uint BaudRate {get; set;}
		/// <summary>
		/// Reads up to len bytes; RxBufferCount gives how many bytes are waiting.
		/// </summary>
		byte[] RxBuffer(int len);
		int RxBufferCount();
		ushort StreamSettings {get; set;}
		byte[] StreamData();
		void Tx(byte toTx);
		byte Rx();
	}
	
	
	public interface IRangeFinderResource : IResource
	{
		void enableRangeFinder();
		void disableRangeFinder();
		byte[] ReadRangeData();
	}
	
	
	/// <summary>
	/// Devices which present a serial port (wirless & IOBoard) will implement this interface;
	/// </summary>
	public interface ISerialPort
	{
		void Transmit(byte[] toTx);
		byte[] Receive();
		/// <summary>
		/// Short ID used to tell ports apart in IDevicePortManager.
		/// </summary>
		short ID { get; }
		bool Enabled { get; set; }       
	}
	/// <summary>
	/// This isn't a plugin to be implemented, it's settings parse functions to be used.
	/// </summary>
	public interface ISettingsFile
	{
		string ReadString(string propertyName);
		bool ReadBool(string propertyName);
		int ReadInt(string propertyName);
		double ReadDouble(string propertyName);
		float ReadFloat(string propertyName);
		decimal ReadDecimal(string propertyName);
		object ReadObject(string propertyName);
		string[] ReadStringArray(string propertyName);
		bool[] ReadBoolArray(string propertyName);
		
		// Controls
		void ReadTextControl(string propertyName, Control ctrl);
		void ReadEnabledControl(string propertyName, Control ctrl);
		void ReadCheckBox(string propertyName, System.Windows.Forms.CheckBox ctrl);
		
		// Delimiting.
		bool BeginReadSection(string name);
		bool BeginReadSection();
		void EndReadSection();
		bool BeginReadArray(string name);
		void EndReadArray();
		/// <summary>
		/// Drives the loop over array items between BeginReadArray and EndReadArray.
		/// </summary>
		bool HasMoreArrayItems();
		
		// And all the write functions.
		void WriteBeginSection(string name);
		void WriteBeginSection();
		void WriteEndSection();
		void WriteBeginArray(string name);
		void WriteEndArray();
		void WriteValue(string propertyName, object value);
		void WriteValue(object value);
		void WriteStringArray(string propertyName, string[] values);
		void WriteBoolArray(string propertyName, bool[] values);
	}
	
	public interface IWirelessPlugin : IDevicePlugin
	{
		/// <summary>
		/// Set-only: the host injects the port manager, and the plugin cannot hand it back.
		/// </summary>
		IDevicePortManager DevicePortManager { set; }
		
	}
	
	
	public interface IWirelessResource : IResource
	{
		bool Enabled {
			get; set;
		}
		void ScanForOpenChannel();
		bool IsOpenChannelFound();
		/// <summary>
		/// The threshold filters out devices whose signal is weaker than this value.
		/// </summary>
		void ScanForDevicesAbove(int signal_threshold);
		bool IsDeviceFound();
		string GetDiscoveredDeviceName();
		ISerialPort CreateWirelessDevice();
		/// <summary>
		/// Takes the port created by CreateWirelessDevice.
		/// </summary>
		void RemoveWirelessDevice(ISerialPort serialPort);
		string UniqueID { get; }
	}
	
	public struct InputVoltage {
		public double Positive;
		public double Negative;
	}
	
	/// <summary>
	/// A Plugin that has multiple daughterboard plugins, and then offers up a register for the daughterboard
	/// plugins to register their features.
	/// </summary>
	public interface SubIDevicePlugin
	{
		System.Windows.Forms.UserControl AboutControl();
		string Name { get; }
		bool ShowLoadingSplash { get; }
		string ProductName { get; }
		string[] SupportedDevices { get; }
		
		IFeaturePlugin[] features {get; }
	}

	/// <summary>
	/// Good for setting up anchored webpage help.
	/// </summary>
	public struct helpInfo
	{
		public string url;
		/// <summary>
		/// The navigator and parameter go together with url to open an anchored place in the help.
		/// </summary>
		public System.Windows.Forms.HelpNavigator navigator;
		public string parameter;
	}
}
/// \endcond
