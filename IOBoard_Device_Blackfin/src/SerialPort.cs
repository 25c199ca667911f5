using System;
using PlugIn;
using NationalInstruments.VisaNS;

namespace IOBoard_Device_Blackfin
{
    /// <summary>
    /// The board's UART, as on the RED2 board: request 0x60 sends the baud divisor and switches
    /// the port on (index 1) or off (0), 0x61 reads received bytes, 0x62 sends one, 0x63 counts
    /// the bytes waiting.
    /// </summary>
    class SerialPort : IOBoardSerialPort
    {
        private Device USBDevice;
        private UsbRaw device;
        private short id;
        private bool isEnabled = false;
        private uint baud_divisor = 0;

        public SerialPort(Device USBDevice, UsbRaw device, int id)
        {
            this.USBDevice = USBDevice;
            this.device = device;
            this.id = (short)id;
        }

        public short ID
        {
            get { return id; }
        }

        public void Transmit(byte[] toTx)
        {
        }

        public byte[] Receive()
        {
            return null;
        }

        public bool Enabled
        {
            get { return isEnabled; }
            set
            {
                isEnabled = value;
                device.ControlOut(0x43, 0x60, (short)baud_divisor, (short)(isEnabled ? 1 : 0));
            }
        }

        /// <summary>
        /// The UART runs from the system clock divided by 16 and the divisor; an enabled port gets
        /// a new divisor at once.
        /// </summary>
        public uint BaudRate
        {
            get { return (uint)(PWMGeneratorChannel.SCLK / (16 * baud_divisor)); }
            set
            {
                baud_divisor = (uint)(PWMGeneratorChannel.SCLK / (16 * value));
                if (isEnabled) Enabled = true;
            }
        }

        public byte Rx()
        {
            return device.ControlIn(0xC3, 0x61, 0, 0, 1)[0];
        }

        public byte[] RxBuffer(int len)
        {
            // int.MaxValue means the default of 64 bytes; no request is shorter than 64.
            if (len == int.MaxValue) len = 64;
            return device.ControlIn(0xC3, 0x61, 0, 0, (short)Math.Max(len, 64));
        }

        public int RxBufferCount()
        {
            byte[] back = device.ControlIn(0xC3, 0x63, 0, 0, 2);
            return (back[1] << 8) | back[0];
        }

        public void Tx(byte toTx)
        {
            device.ControlOut(0x43, 0x62, toTx, 0);
        }

        public ushort StreamSettings
        {
            get { return 0; }
            set { }
        }

        public byte[] StreamData()
        {
            return new byte[1];
        }
    }
}
