/*
 * Exposes the board's UART through vendor control requests: 0x60 switches it on or off together
 * with the baud divisor, 0x61 reads received bytes, 0x62 sends one byte and 0x63 reads the receive
 * count.
 */
using System;
using NationalInstruments.VisaNS;
using PlugIn;

namespace IOBoard_Device_RED2
{
    class RED2UART : IOBoardSerialPort, ISerialPort
    {
        RED2UsbRaw device;

        public RED2UART(RED2UsbRaw device)
        {
            this.device = device;
        }

        public short ID
        {
            get { return 0x00;  }
        }

        public void Transmit(byte[] toTx)
        {
        }
        public byte[] Receive()
        {
            return null;
        }

        private bool isEnabled = false;
        uint baud_divisor = 0;
        uint baudrate = 0;

        public bool Enabled
        {
            set
            {
                isEnabled = value;
                // On and off both send the current divisor, with index 1 for on and 0 for off; the
                // divisor is 0 if BaudRate was never set.
                if (isEnabled) device.ControlOut(67, 0x60, (short)baud_divisor, (short)1); // ON
                else device.ControlOut(67, 0x60, (short)baud_divisor, (short)0); // OFF
            }
            get
            {
                return isEnabled;
            }
        }

        public uint BaudRate
        {
            set
            {
                // The inverse of the getter; an enabled port is sent the new divisor at once.
                baud_divisor = (uint)(132708000 / (16 * value));
                if (isEnabled) Enabled = true;
            }
            get
            {
                // calculate baudrate from UART settings, 132708000
                if (baud_divisor == 0) return baudrate;
                // Integer math rounds the rate: 115200 gives divisor 71, which reads back as
                // 116820.
                return 132708000 / (16 * baud_divisor);
            }
        }

        public byte Rx() // read single byte
        {
            byte[] back = device.ControlIn(195, 0x61, 0, 0, 1);
            return back[0];  
        }

        public byte[] RxBuffer(int len) // read multiple bytes
        {
            // int.MaxValue becomes 64; the length sent is at least 64 and is cast to short.
            if (len == int.MaxValue) len = 64;
            return device.ControlIn(195, 0x61, 0, 0, (short)Math.Max(len, 64));
        }

        public int RxBufferCount()
        {
            byte[] back = device.ControlIn(195, 0x63, 0, 0, 2);
            // The count arrives as two little-endian bytes.
            return (back[1] << 8) | back[0];
        }

        public void Tx(byte toTx) // write single byte
        {
            device.ControlOut(67, 0x62, (short)toTx, 0);
        }

        public ushort StreamSettings
        {
            set
            {

            }
            get
            {
                return 0;
            }
        }

        public byte[] StreamData()
        {
            byte[] buf = new byte[1];

            return buf;
        }
    }
}
