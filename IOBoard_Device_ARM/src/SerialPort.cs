using System;
using System.Linq;
using System.Runtime.InteropServices;
using PlugIn;

namespace IOBoard_Device_ARM
{
    /// <summary>
    /// Class representing a serial port.
    /// </summary>
    public class SerialPort : IOBoardSerialPort, ISerialPort
    {
        [DllImport("IOBoard_ARM.dll")]
        private static extern bool SetupSerialPort(IntPtr device, byte enable);

        [DllImport("IOBoard_ARM.dll")]
        private static extern bool SerialBaud(IntPtr device, UInt16 divisor, UInt16 fraction);

        [DllImport("IOBoard_ARM.dll")]
        private static extern bool SerialTx(IntPtr device, byte data);
        [DllImport("IOBoard_ARM.dll")]
        private static extern byte SerialRx(IntPtr device);
        [DllImport("IOBoard_ARM.dll")]
        private static extern bool SerialTxNetwork(IntPtr device, byte opcode, byte sindex, byte svalue);
        [DllImport("IOBoard_ARM.dll")]
        private static extern bool SerialChangeAddress(IntPtr device, byte address);
        [DllImport("IOBoard_ARM.dll")]
        private static extern UInt16 SerialPacketRX(IntPtr device, ref byte opcode);
        [DllImport("IOBoard_ARM.dll")]
        private static extern bool SerialStream(IntPtr device, UInt16 settings);
        [DllImport("IOBoard_ARM.dll")]
        private static extern bool SerialRxBuffer(IntPtr device, int endpoint, ref IntPtr buffer, ref int len);

        /// <summary>
        /// Create a new SerialPort.
        /// </summary>
        public SerialPort(IntPtr device)
        {
            this.device = device;

            // Programs a fixed divisor pair at startup. BaudRate reports the field's initial value
            // until the property is assigned.
            SerialBaud(this.device, 2, 35320);
        }

        private IntPtr device;

        private bool enabled = false;
        private UInt32 baud = 0x7FE6F;
        private bool networkMode = false;

        private byte networkAddress = 0x00;
        private UInt16 streamsettings = 0;

        /// <summary>
        /// Unique identification number for this serial port (> 0)
        /// </summary>
        public short ID
        {
            get
            {
                return 0;
            }
        }

        /// <summary>
        /// Transmit
        /// </summary>
        /// <param name="toTx"></param>
        public void Transmit(byte[] toTx)
        {
        }

        /// <summary>
        /// Receive
        /// </summary>
        /// <returns></returns>
        public byte[] Receive()
        {
           return null;
        }

        /// <summary>
        /// Enable or disable the Serial Port.  If NetworkMode is enabled, the values MUST be true.
        /// </summary>
        public bool Enabled
        {
            get
            {
                return enabled;
            }
            set
            {
                // Bit 0 tracks Enabled and bit 1 tracks NetworkMode. Each call rewrites both bits,
                // so this setter and the NetworkMode setter must send the same combined value.
                if (value == true && NetworkMode == true)
                {
                    SetupSerialPort(this.device, 0x03);
                }
                else if (value == true && NetworkMode == false)
                {
                    SetupSerialPort(this.device, 0x1);
                }
                else if (value == false && NetworkMode == true)
                {
                    SetupSerialPort(this.device, 0x02);
                }
                else if (value == false && NetworkMode == false)
                {
                    SetupSerialPort(this.device, 0x00);
                }

                // The field is updated even if the native call fails, because its result is
                // ignored.
                enabled = value;
            }
        }

        /// <summary>
        /// Enable or disable network mode.  If true, both RX and TX must be enabled.
        /// </summary>
        public bool NetworkMode
        {
            get
            {
                return networkMode;
            }
            set
            {
                // Uses the stored enabled field so the enable bit is preserved when network mode
                // changes.
                if (value == true && enabled == true)
                {
                    SetupSerialPort(this.device, 0x3);
                }
                else if (value == true && enabled == false)
                {
                    SetupSerialPort(this.device, 0x02);
                }
                else if (value == false && enabled == true)
                {
                    SetupSerialPort(this.device, 0x01);
                }
                else if (value == false && enabled == false)
                {
                    SetupSerialPort(this.device, 0x00);

                }

                networkMode = value;
            }
        }

        /// <summary>
        /// Set the baud rate for the serial port
        /// </summary>
        public UInt32 BaudRate
        {
            get
            {
                return baud;
            }
            set
            {
                // Fcpu / (16*OSR*value)
                UInt16 divisor;
                // Both divisions are integer divisions. For 9600: 1305625 / 153600 = 8, and
                // 41780000 / 4096 = 10200 is stored as the baud. Any value of 81602 or more gives
                // divisor 0, and 0 itself, so both cause a DivideByZeroException.
                divisor = (UInt16)(1305625 / (16 * value));
                // The stored baud is recomputed from the truncated divisor, not copied from the
                // requested value.
                baud = (UInt32)(41780000 / (512 * divisor));

                SerialBaud(device, 0, divisor);
            }
        }

        /// <summary>
        /// Rx
        /// </summary>
        /// <returns></returns>
        public byte Rx()
        {
            return SerialRx(device);

        }


        /// <summary>
        /// RxBuffer - reads a single byte from the serial port
        /// </summary>
        /// <param name="len"></param>
        /// <returns></returns>
        public byte[] RxBuffer(int len)
        {
            byte[] r = new byte[1] { SerialRx(device) };

            return r;
        }

        /// <summary>
        /// RxBufferCount - returns the number of points we believe are waiting for us
        /// </summary>
        public int RxBufferCount()
        {
            return 1;
        }


        /// <summary>
        /// Tx - Transmit a byte to the serial port
        /// </summary>
        /// <param name="toTx"></param>
        public void Tx(byte toTx)
        {
            SerialTx(device, toTx);

        }

        /// <summary>
        /// Tx in Network Mode - Transmit a command over a Serial Port network to a specific device
        /// </summary>
        /// <param name="opcode"></param>
        /// <param name="sIndex"></param>
        /// <param name="sValue"></param>
        public bool TxNetwork(byte opcode, byte sIndex, byte sValue)
        {
            return SerialTxNetwork(this.device, opcode, sIndex, sValue);
        }


        /// <summary>
        /// Rx in Network Mode
        /// </summary>
        /// <returns></returns>
        public UInt16 RxNetwork(ref byte opcode)
        {
            return SerialPacketRX(device, ref opcode);
        }


        /// <summary>
        /// Set the network address for this unit to address as well as everyone connected to this unit.
        /// </summary>
        public byte NetworkAddress
        {
            get
            {
                return networkAddress;
            }
            set
            {
                // The cached address changes only when the device reports success. On failure the
                // old value is kept.
                if (SerialChangeAddress(device, value))
                {
                    networkAddress =value;
                }

            }
        }

        /// <summary>
        /// Settings for the serial stream.
        /// </summary>
        public UInt16 StreamSettings
        {
            get
            {
                return streamsettings;
            }
            set
            {
                // The field is stored before the device call, and the call's result is not
                // checked.
                streamsettings = value;
                SerialStream(device, streamsettings);
            }
        }

        /// <summary>
        /// Read data from the stream endpoint.
        /// </summary>
        /// <returns></returns>
        public byte[] StreamData()
        {
            // len goes in as the buffer capacity (1024), and the native call replaces it with the
            // number of bytes actually received.
            int len = 1024;
            byte[] buffer = new byte[len];


            IntPtr unmanagedPointer;
            byte[] arr;

            int size;

            // One byte per element, so the native block is 1024 bytes.
            size = buffer.Length * Marshal.SizeOf(typeof(byte));
            unmanagedPointer = Marshal.AllocCoTaskMem(size);

            bool result;

            result = SerialRxBuffer(device, 1, ref unmanagedPointer, ref len);

            // A len of zero or less frees the block and throws ExternalException with error code 1
            // instead of returning an empty array.
            if (len > 0)
            {
                Marshal.Copy(unmanagedPointer, buffer, 0, len);


                // The native block is freed on both paths before leaving, because the data has
                // already been copied into managed memory.
                Marshal.FreeCoTaskMem(unmanagedPointer);

                // The result is trimmed to exactly len bytes rather than returning the 1024-byte
                // buffer.
                arr = new byte[len];

                for (int i = 0; i < len; i++)
                {
                    arr[i] = buffer[i];
                }
            }
            else
            {
                Marshal.FreeCoTaskMem(unmanagedPointer);
                throw new ExternalException("No data was received from the device", 1);
            }

            return arr;
        }
    }
}
