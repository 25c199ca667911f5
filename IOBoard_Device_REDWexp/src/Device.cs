/*
 * Presents one board, reached through an ICommunication link, as the host's device, accelerometer,
 * range finder and digital IO resources. Enable and disable calls send a two-byte command to the
 * control resource: a command value first, then the ID of the resource to switch. Reads call
 * bReceive on the target resource and parse its payload. Digital IO keeps the board's direction
 * and state registers in two shadow bytes, one bit per channel with channel 0 as the lowest bit.
 * The single-channel calls fill a shadow on first use, change it locally, and transmit it only
 * when it differs.
 */
using System.Threading; // Sleep
using PlugIn; // IIOLine
using System.Windows.Forms;

namespace IOBoard_Device_REDWexp
{
    /// <summary>
    /// Each instance owns one link, created by the plugin for one port, and every call blocks on
    /// that link until it sends or receives.
    /// </summary>
    class Device : IDevice, IAccelerometerResource, IDigitalIOResource, IRangeFinderResource, IResource
    {
        private ICommunication com;
        /// <summary>
        /// Passed to the device info dialog.
        /// </summary>
        private PlugIn plugin;
        #region IDigitalIOResource Members

        /// <summary>
        /// Last direction byte read from or written to the board; bit i holds channel i.
        /// </summary>
        private byte digitalDirectionsShadow;
        private byte digitalStatesShadow;
        private bool dirShadowValid = false; // We haven't read the directions of the pins before, so we cannot use our cached version.
        /// <summary>
        /// Same role for digitalStatesShadow; getDigitalStates sets it, setDigitalStates does not.
        /// </summary>
        private bool stateShadowValid = false;
        public class AnalogData : IAnalogData
        {
            public AnalogData()
            {
            }

            #region IAnalogData Members
            uint _data;

            /// <summary>
            /// Fixed, since there is no setter.
            /// </summary>
            Resolution _resolution = Resolution.bit10;
            public Resolution Resolution
            {
                get { return _resolution; }
            }

            public uint Data
            {
                get
                {
                    return _data;
                }
                set
                {
                    _data = value;
                }
            }
            #endregion
        }

        #endregion

        public Device(ICommunication com, PlugIn plugin)
        {
            this.com = com;
            this.plugin = plugin;
        }

        #region ICore Members

        public void Close()
        {
            // Empty method!
        }

        public void ResetDevice()
        {
            // Empty method!
        }

        public void ShowDeviceInfo()
        {
            new frmDeviceInfo(this, plugin).ShowDialog();
        }

        public bool IdentifyDevice()
        {
            return false;
        }

        /// <summary>
        /// The link's 16-bit ID doubles as the serial number, as decimal text.
        /// </summary>
        public string SerialNumber()
        {
            return this.com.ID.ToString();
        }

        public void AttachedDeviceInfo(ref int vID, ref int pID, ref string mfgName, ref string productName, ref string serNum)
        {
            // Only serNum is filled; the other ref arguments keep what the caller passed.
            serNum = this.com.ID.ToString();
        }

        public bool IsCalibrated()
        {
            return true;
        }

        public bool ShowCalibration(IOBoardHost ioHost)
        {
            return false;
        }

        public tri_version FirmwareVersion
        {
            get { return new tri_version(); }
        }

        public char HardwareRevision
        {
            get { return 'C'; }
        }

        public void ShowFirmwareUpgrade()
        {
        }

        // Controls
        public int deviceParameter_int(string paramDesc)
        {
            // Only "DigitalIOLines" is known, giving the eight channels the shadow bytes hold; any
            // other name yields 0.
            switch (paramDesc)
            {
                case "DigitalIOLines":
                    return 8;
            }
            return 0;
        }

        public double deviceParameter_double(string paramDesc)
        {
            return 0;
        }
        #endregion


        #region IAccelerometerResource Members

        public void enableAccelerometer()
        {
            // Payload byte 0 is the command and byte 1 the resource to switch; the GPIO constants
            // supply the values, 1 for enable here and 2 for disable.
            byte[] packet = new byte[2];
            packet[0] = Constants.GPIO_GET_DIGITAL_DIRECTIONS;
            packet[1] = Constants.RESOURCE_ACCEL;
            this.com.bTransmit(Constants.RESOURCE_CONTROL, packet);
        }

        public void disableAccelerometer()
        {
            byte[] packet = new byte[2];
            // Same packet with command value 2.
            packet[0] = Constants.GPIO_GET_DIGITAL_STATES;
            packet[1] = Constants.RESOURCE_ACCEL;
            this.com.bTransmit(Constants.RESOURCE_CONTROL, packet);
        }

        #endregion

        #region IAnalogInputResource Members

        public IAnalogData ReadAnalogChannel(int i)
        {
            // Reads all three channels and picks one, so each call costs a full receive; i must be
            // 0 to 2 or indexing throws.
            return ReadAnalogChannels()[i];
        }

        public IAnalogData[] ReadAnalogChannels()
        {
            // Receive it.
            byte[] analogData = this.com.bReceive(Constants.RESOURCE_ACCEL);

            // Parse it.
            IAnalogData[] data = new AnalogData[3] { new AnalogData(), new AnalogData(), new AnalogData() };

            // Any reply other than exactly six bytes, an empty one included, leaves all three
            // samples at 0.
            if (analogData == null || analogData.Length != 6)
                return data;

            int j = 0;
            foreach (AnalogData d in data)
            {
                // Big-endian pair: analogData[j] is read before ++j advances, so bytes 0x01,0x02
                // give 0x0102 = 258, and the j++ below moves j to the next pair's high byte.
                d.Data = (uint)((analogData[j] << 8) + (uint)analogData[++j]);
                j++;
            }

            return data;
        }

        #endregion

        #region IRangeFinderResource Members

        public void enableRangeFinder()
        {
            byte[] pack = new byte[2];
            pack[0] = Constants.GPIO_GET_DIGITAL_DIRECTIONS;
            pack[1] = Constants.RESOURCE_RANGE;
            this.com.bTransmit( Constants.RESOURCE_CONTROL, pack );
        }

        public void disableRangeFinder()
        {
            byte[] pack = new byte[2];
            pack[0] = Constants.GPIO_GET_DIGITAL_STATES;
            pack[1] = Constants.RESOURCE_RANGE;
            this.com.bTransmit(Constants.RESOURCE_CONTROL, pack);
        }

        public byte[] ReadRangeData()
        {
            byte[] data = this.com.bReceive(Constants.RESOURCE_RANGE);
            // A reply shorter than two bytes, such as an empty one, is replaced by two zero bytes,
            // so callers can always index 0 and 1.
            if ( data.Length < 2 )
            {
                data = new byte[2];
                return data;
            }
            return data;
        }

        #endregion

        #region IDigitalIOResource Members

        public void enableDigitalIO()
        {
            byte[] packet = new byte[2];
            // Same command value as enableAccelerometer, now naming the GPIO resource.
            packet[0] = Constants.GPIO_GET_DIGITAL_DIRECTIONS;
            packet[1] = Constants.RESOURCE_GPIO;
            this.com.bTransmit(Constants.RESOURCE_CONTROL, packet);
        }

        public bool[] getDigitalDirections()
        {
            // Request the reset of the packet.
            byte[] packet = new byte[1];
            // A one-byte request; the first byte of the reply is the direction register.
            packet[0] = Constants.GPIO_GET_DIGITAL_DIRECTIONS;
            this.com.bTransmit(Constants.RESOURCE_GPIO, packet);
            // Wait for and receive the byte.
            packet = this.com.bReceive(Constants.RESOURCE_GPIO);

            // Parse the reset of the packet.
            if (packet.Length > 0)
            {
                // On an empty reply the previous shadow (0 before any read) is decoded instead,
                // and it is still marked valid below.
                digitalDirectionsShadow = packet[0];
            }

            // Pray nobody changes my memory representation like this.
            bool[] directions = new bool[8];
            for (byte i = 0; i < 8; i++)
            {
                // Bit i gives channel i: a byte of 0x05 yields true for channels 0 and 2.
                directions[i] = ((digitalDirectionsShadow & (1 << i)) != 0);
            }

            dirShadowValid = true;
            return directions;
        }

        public bool getDigitalDirection(int channel)
        {
            // Pray nobody changes my memory representation like this.
            if (!dirShadowValid)
            {
                // Called only to fill the shadow; after that, reads come from the cache with no
                // traffic.
                this.getDigitalDirections();
            }

            // channel is a bit index from 0 to 7.
            return ((digitalDirectionsShadow & (1 << channel)) != 0);
        }

        public bool setDigitalDirections(bool[] states)
        {
            byte[] packet = new byte[2]; // First byte is about us, second is about them.

            packet[0] = Constants.GPIO_SET_DIGITAL_DIRECTIONS;
            packet[1] = 0;
            // Pray nobody changes my memory representation like this.
            for (byte i = 0; i < 8; i++)
            {
                // states needs at least eight entries; each true entry sets its bit, so
                // true,false,true followed by five false packs to 0x05.
                packet[1] |= (byte)(states[i] ? (1 << i) : 0);
            }

            // The shadow changes before sending and dirShadowValid is left as is, so if it was
            // false a later single-channel call still reads back from the board first.
            digitalDirectionsShadow = packet[1];

            this.com.bTransmit(Constants.RESOURCE_GPIO, packet);

            return true;
        }

        public bool setDigitalDirection(int channel, bool state)
        {
            if (!dirShadowValid)
            {
                getDigitalDirections();
            }

            // Kept for comparison after the edit, so a request that changes nothing sends nothing.
            byte oldState = digitalDirectionsShadow;
            
            // With shadow 0x05, setting channel 1 true gives 0x07 and is sent; setting channel 0
            // true leaves 0x05 and sends nothing.
            if (state == true)
                digitalDirectionsShadow |= (byte)(1 << channel);
            else
                digitalDirectionsShadow &= (byte)(~(1 << channel));
            
            if (oldState != digitalDirectionsShadow)
            {
                byte[] packet = new byte[2];
                packet[0] = Constants.GPIO_SET_DIGITAL_DIRECTIONS;
                packet[1] = digitalDirectionsShadow;
                this.com.bTransmit(Constants.RESOURCE_GPIO, packet);
            }

            return true;
        }

        public bool[] getDigitalStates()
        {
            // Request the reset of the packet.
            byte[] packet = new byte[1];
            packet[0] = Constants.GPIO_GET_DIGITAL_STATES;
            this.com.bTransmit(Constants.RESOURCE_GPIO, packet);
            // Wait for and receive the byte.
            packet = this.com.bReceive( Constants.RESOURCE_GPIO );

            // Parse the reset of the packet.
            if (packet.Length > 0)
            {
                // An empty reply keeps the previous state byte, which is still marked valid below.
                digitalStatesShadow = packet[0];
            }

            bool[] states = new bool[8];
            for (byte i = 0; i < 8; i++)
            {
                states[i] = ((digitalStatesShadow & (1 << i)) != 0);
            }

            stateShadowValid = true;
            return states;
        }

        public bool getDigitalState(int channel)
        {
            // Pray nobody changes my memory representation like this.
            if (!stateShadowValid)
            {
                // Fills the state shadow once; later reads use the cache.
                this.getDigitalStates();
            }

            return ((digitalStatesShadow & (1 << channel)) != 0);
        }

        public bool setDigitalStates(bool[] states)
        {
            byte[] packet = new byte[2];
            packet[0] = Constants.GPIO_SET_DIGITAL_STATES;
            packet[1] = 0;
            
            for (byte i = 0; i < 8; i++)
            {
                // Same packing as setDigitalDirections: entry i sets bit i.
                packet[1] |= (byte)(states[i] ? (1 << i) : 0);
            }

            // stateShadowValid is not set here, so if it was false a single-channel call still
            // reads back from the board first.
            digitalStatesShadow = packet[1];

            this.com.bTransmit(Constants.RESOURCE_GPIO, packet);

            return true;
        }

        public bool setDigitalState(int channel, bool state)
        {
            if (!stateShadowValid)
            {
                getDigitalStates();
            }

            byte oldState = digitalStatesShadow;
            

            if (state == true)
                digitalStatesShadow |= (byte)(1 << channel);
            else
                digitalStatesShadow &= (byte)(~(1 << channel));

            // Only a real change to the state byte goes out.
            if (digitalStatesShadow != oldState)
            {
                byte[] packet = new byte[2];
                packet[0] = Constants.GPIO_SET_DIGITAL_STATES;
                packet[1] = digitalStatesShadow;
                this.com.bTransmit(Constants.RESOURCE_GPIO, packet);
            }

            return true;
        }

        #endregion
    }
}
