/*
 * Acts as the plug-in entry point that counts, describes and opens boards through the native
 * IOBoard_ARM library, passing the single product id in USB_PID to each lookup. The host can count
 * attached boards and read their identity strings by index without opening them. Open turns the
 * native handle into a Device, which then holds it. The class also answers fixed questions: a
 * feature list, a minimum firmware version of 1.53.0 and a daughterboard array.
 */
using System;
using System.Text;
using System.Runtime.InteropServices;

namespace IOBoard_Device_ARM
{
	public class PlugIn : global::PlugIn.IDevicePlugin
	{
		public PlugIn()
		{
			// Name starts as "Red IOBoards" but can be set; ProductName stays the fixed "Red
			// IOBoard".
			m_strName = "Red IOBoards";
		}
		
		string m_strName;
		public string Name
		{
			get { return m_strName; }
			set { m_strName = value; }
		}

		/// <summary>
		/// Each native lookup made by this class passes USB_PID as the product id argument.
		/// </summary>
		[DllImport("IOBoard_ARM.dll", CharSet = CharSet.Ansi, ExactSpelling = false)]
		private static extern IntPtr openDevice(UInt16 PID, int index);

		[DllImport("IOBoard_ARM.dll", CharSet = CharSet.Ansi, ExactSpelling = false)]
		private static extern IntPtr openDeviceWithEvents(UInt16 PID, int index, IntPtr hWnd);

		[DllImport("IOBoard_ARM.dll", CharSet = CharSet.Ansi, ExactSpelling = false)]
		private static extern int attachedDevicesCount(UInt16 PID);


		[DllImport("IOBoard_ARM.dll", CharSet = CharSet.Ansi, ExactSpelling = false)]
		private static extern bool deviceInfo(UInt16 PID, int index, ref int vID, ref int pID,
																					ref StringBuilder mfgName, ref StringBuilder productName, ref StringBuilder serNum);


		[DllImport("IOBoard_ARM.dll", CharSet = CharSet.Ansi, ExactSpelling = false)]
		private static extern IntPtr notifyDeviceConnects(IntPtr hWnd);

		[DllImport("IOBoard_ARM.dll", CharSet = CharSet.Ansi, ExactSpelling = false)]
		private static extern void closeDevice(IntPtr device);


		#region IDevicePlugin Members

		public object AboutControl()
		{
			return new global::PlugIn.ctlAbout();
		}

		public object AdvancedControl(global::PlugIn.DeviceInformation devInfo, global::PlugIn.IOBoardHost host)
		{
			return null;
		}

		public global::PlugIn.IDevice Open(int index)
		{
			// The handle from openDevice goes straight to Device, whose constructor immediately
			// uses it to query the board and zero its analog outputs.
			return new Device(openDevice(USB_PID, index), this);  // pass in the handle to the USB16Bit device.
		}


		public bool ShowLoadingSplash
		{
			get { return true; }
		}


		public string ProductName
		{
			get { return "Red IOBoard"; }
		}

		public int AttachedDevicesCount
		{
			get 
			{ 
				// Asked of the native library on every read and never cached here.
				return attachedDevicesCount(USB_PID);
			}

		}

		public void AttachedDeviceInfo(int index, ref int vID, ref int pID, ref string mfgName, ref string productName, ref string serNum)
		{
			// get the device info for the index device.
			StringBuilder rmfgName = new StringBuilder(); ;
			StringBuilder rproductName = new StringBuilder(); ;
			StringBuilder rserNum = new StringBuilder(); ;
			// On failure the ref strings keep the values the caller passed in, while vID and pID
			// hold whatever deviceInfo wrote.
			if (deviceInfo(USB_PID, index, ref vID, ref pID, ref rmfgName, ref rproductName, ref rserNum))
			{
				mfgName = rmfgName.ToString();
				productName = rproductName.ToString();
				serNum = rserNum.ToString();
			}
			else
			{
			}
		}

		public string SerialNumber(int index)
		{
			// sdummy absorbs both unwanted strings; if deviceInfo fails, the initial value of
			// serNum is returned unchanged.
			int vID = 0, pID = 0;
			string serNum = "";
			string sdummy = "";

			AttachedDeviceInfo(index, ref vID, ref pID, ref sdummy, ref sdummy, ref serNum);
			return serNum;
		}


		/// <summary>
		/// Culture-sensitive, case-sensitive comparison against a fixed list. Any name not listed
		/// returns false, and three names are also listed explicitly as false.
		/// </summary>
		public bool SupportsFeature(string featureDesc)
		{

			if (string.Compare(featureDesc, "Events") == 0)
				return true;

			if (string.Compare(featureDesc, "ResetDevice") == 0)
				return true;

			if (string.Compare(featureDesc, "UpgradeFirmware") == 0)
				return true;

			if (string.Compare(featureDesc, "AnalogCalibration") == 0)
				return true;

			if (string.Compare(featureDesc, "Identify") == 0)
				return true;

			if (string.Compare(featureDesc, "AnalogOut") == 0)
				return true;

			if (string.Compare(featureDesc, "PWMperiod") == 0)
				return true;

			if (string.Compare(featureDesc, "PWMoutputpin") == 0)
				return true;

			if (string.Compare(featureDesc, "ScopeCh1SelectInput") == 0)
				return true;

			if (string.Compare(featureDesc, "ScopeCh2SelectInput") == 0)
				return true;

			if (string.Compare(featureDesc, "ScopeTriggering") == 0)
				return true;

			if (string.Compare(featureDesc, "ScopeTriggerCh2") == 0)
				return true;

			if (string.Compare(featureDesc, "ScopeTriggerExternal") == 0)
				return true;

			if (string.Compare(featureDesc, "ScopeTriggerExternalSelectPin") == 0)
				return true;

			if (string.Compare(featureDesc, "ScopeSoftwareACcoupling") == 0)
				return true;

			if (string.Compare(featureDesc, "ScopeSimultaneousSampling") == 0)
				return false;

			if (string.Compare(featureDesc, "ScopeCh1Disable") == 0)
				return false;

			if (string.Compare(featureDesc, "IndependentChannels") == 0)
				return false;

			if (string.Compare(featureDesc, "ScopeCollectionModeSwitchable") == 0)
				return true;
            
            return false;
		}

		/// <summary>
		/// Same upper-case hex parser as in Device; "FF" gives 255, and characters that are not hex
		/// digits add zero nibbles.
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


		// describe firmware file type
		internal struct FirmwareFile
		{
			/// <summary>
			/// Path, model and major/minor version of a firmware image; the struct is internal, so
			/// only this assembly can use it.
			/// </summary>
			public string Path;
			public string Model;
			public UInt32 VersionMajor;
			public UInt32 VersionMinor;
		}


		/// <summary>
		/// Ignores index and returns a new {1, 0} array for any board.
		/// </summary>
		public int[] attachedDaughterboards(int index)
		{
			int[] boardDetectArray = new int[2];

			boardDetectArray[0]=1;
			return boardDetectArray;
		}

		public global::PlugIn.tri_version MinimumFirmwareVersion
		{
			// Builds a new 1.53.0 value on each read; Device.FirmwareVersion also reports Revision
			// 0.
			get { return new global::PlugIn.tri_version() { Major = 1, Minor = 53, Revision = 0 }; }
		}

		public global::PlugIn.helpInfo Help
		{
			get { return new global::PlugIn.helpInfo(); }
		}

		public global::PlugIn.DeviceMenuItem[] DeviceMenuItems(global::PlugIn.IDevice device)
		{
			return null;
		}


		#endregion

		/// <summary>
		/// The one product id passed to openDevice, attachedDevicesCount and deviceInfo when
		/// counting, describing and opening boards.
		/// </summary>
		const UInt16 USB_PID = 4096;
        
	}
	
}
