using System;
using System.Collections.Generic;
using System.Threading;
using System.Windows.Forms;
using System.IO.Ports;
using Microsoft.Win32;
using System.Drawing.Drawing2D;
using System.Collections;
using PlugIn;
namespace IOBoard_Device_REDWexp
{
    /// <summary>
    /// Frames outgoing data per resource and sorts incoming packets into one queue per resource, so
    /// a read for one resource never takes another's data.
    /// </summary>
    class SerialComPort : ICommunication
    {
        private ISerialPort com;
        Dictionary<byte, Queue<byte[]>> waitingPackets = new Dictionary<byte, Queue<byte[]>>();

        public SerialComPort(ISerialPort com)
        {
            this.com = com;
        }

        #region ICommunication Members

        public void bTransmit(byte resourceID, byte[] data)
        {
            Thread.Sleep(1);
            // Frame layout is [device ID, resource ID, payload length, payload...]; a 2-byte
            // payload makes a 5-byte packet. Payloads over 255 bytes would wrap the length byte.
            byte[] packet = new byte[data.Length + 3]; // +3 for id, id2, size
            // The device ID is cast to a byte, so only its low 8 bits go on the wire.
            packet[0] = (byte)this.ID;
            packet[1] = resourceID;
            packet[2] = (byte)data.Length;
            for (int i = 0; i < data.Length; i++)
            {
                packet[i + 3] = data[i];
            }
            com.Transmit(packet);
        }

        /// <summary>
        /// Receives the next packet made up of bytes sent from the specified resource.
        /// </summary>
        /// <param name="resourceID">The source of the data to be returned.</param>
        /// <returns>The contents of the received packet.</returns>
        public byte[] bReceive(byte resourceID)
        {
            // Make sure there is somewhere to put the packets we get.
            if (!waitingPackets.ContainsKey(resourceID))
            {
                waitingPackets[resourceID] = new Queue<byte[]>();
            }

            // Each try sleeps 2 ms after one receive, and the loop gives up after about 250 tries,
            // so a silent resource costs roughly half a second or more.
            int timeout = 0;
            while (waitingPackets[resourceID].Count == 0)
            {
                // Packets for other resources that arrive here are queued for their own later
                // reads, not dropped.
                this.rawReceive();
                // Block until a packet from the specified resource arrives.
                Thread.Sleep(2);
                if (timeout++ > 250)
                {
                    // An empty array, never null, signals a timeout; callers test the length.
                    return new byte[0];
                }
            }

            return waitingPackets[resourceID].Dequeue();
        }

        /// <summary>
        /// Gets the ID of the device the underlying serial port is connected to.
        /// </summary>
        public short ID
        {
            get { return this.com.ID; }
        }

        #endregion

        /// <summary>
        /// Reads one raw packet and files its payload under the resource ID in byte 1; byte 0 is
        /// not checked against this port's ID.
        /// </summary>
        private void rawReceive()
        {
            // Receive the next packet.
            byte[] packet = this.com.Receive();

            // Special case: packet too small to parse.
            // Indicates a failed transmission and effectively tells us to block until we get the next packet.
            if (packet == null || packet.Length < 3)
                return;

            // The declared payload size must fit within the bytes actually received.
            if (packet[2] > packet.Length - 3)
                return;

            // Parse the packet.
            byte resourceID = packet[1];
            // Ensure that we have a queue to put the data in.
            if (!waitingPackets.ContainsKey(resourceID))
            {
                waitingPackets[resourceID] = new Queue<byte[]>();
            }

            // Remove the header and trailer.
            byte[] dataPacket = new byte[packet[2]];
            // Bytes after the declared length are discarded.
            Array.Copy(packet, 3, dataPacket, 0, dataPacket.Length);

            // Enqueue the packet.
            waitingPackets[resourceID].Enqueue(dataPacket);
        }
    }
}
