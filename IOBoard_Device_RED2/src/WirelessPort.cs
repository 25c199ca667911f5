/*
 * Wraps one serial channel carried over the device's wireless link as an ISerialPort, sending and
 * reading data through vendor control transfers. Each instance takes the next id from a static
 * counter shared by all ports, registers that id with the firmware when constructed, and passes it
 * as the value of every later transmit and receive transfer.
 */
using System;

using PlugIn;

namespace IOBoard_Device_RED2
{
    class WirelessPort : ISerialPort
    {
        RED2UsbRaw device;
        Boolean enabled_;
        static short nextId = 1;
        short id_;
        public WirelessPort(RED2UsbRaw device)
        {
            this.device = device;
            enabled_ = true;
            id_ = nextId++;
            device.ControlOut(67, FirmwareCodes.TOPIC_DEVICES, id_, 3); //this is set to send serially
        }

        public Boolean Enabled { get { return enabled_; } set { enabled_ = value; } }
        public void Transmit(byte[] toTx)
        {            
            if (toTx.Length > 16)
                throw new OverflowException("Can not transmit string greater then 16 bytes!");
            device.ControlOut(67, FirmwareCodes.TOPIC_SERIAL_COM, id_, (short)0, toTx);
        }

        public byte[] Receive()
        { 
            byte[] temp = device.ControlIn(192, FirmwareCodes.TOPIC_SERIAL_COM, id_, (short)1, 32);

            //now we want strip out the zeros
            byte[] final = new byte[temp.Length / 2];
            // Only even offsets of the reply are kept, so the 32 bytes requested become at most 16
            // bytes returned.
            for (int i = 0; i < final.Length; i++)
                final[i] = temp[2*i];
            return final;
        }
        public short ID { get { return id_; } }
    }
}
