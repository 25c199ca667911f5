// Part of the NationalInstruments.VisaNS stand-in: the base of the simulated USB boards that the
// VISA sessions talk to, the attribute that registers a board kind, and the interface of a board
// reached over a RED2 board's radio.
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Threading;

namespace NationalInstruments.VisaNS.Simulation
{
    /// <summary>
    /// Registers a board class under a kind of the IOBOARD_SIM setting ("RED2", "BLACKFIN", "WEXP").
    /// A class deriving from SimBoard is a USB board: each "KIND:serial" entry becomes the resource
    /// "USB0::0x{VendorId:X4}::0x{ProductId:X4}::serial::RAW". A class implementing ISimRadioDevice
    /// (VendorId 0) is reached only over a RED2 board's radio. Either needs a public constructor
    /// taking the serial string; SimBoardRegistry finds the classes of this assembly by reflection.
    /// </summary>
    [AttributeUsage(AttributeTargets.Class, AllowMultiple = false)]
    public class SimBoardKindAttribute : Attribute
    {
        public readonly string Kind;
        public readonly short VendorId;
        public readonly short ProductId;

        public SimBoardKindAttribute(string kind)
            : this(kind, 0, 0)
        {
        }

        public SimBoardKindAttribute(string kind, short vendorId, short productId)
        {
            Kind = kind;
            VendorId = vendorId;
            ProductId = productId;
        }
    }

    /// <summary>
    /// A board reached over the radio of a RED2 board (the WEXP). The RED2 board hands it the bytes
    /// the host transmits on its serial topic (at most 16 at a time) and polls Receive for the
    /// bytes the board sends back: the next chunk of at most 16 bytes, or null/empty when there is
    /// nothing to send. Name is what a RED2 scan reports (up to 16 characters).
    /// </summary>
    public interface ISimRadioDevice
    {
        string Name { get; }
        void Send(byte[] data);
        byte[] Receive();
    }

    /// <summary>
    /// One simulated USB board. Sessions on its resource call ControlOut/ControlIn (the USB control
    /// pipe, every request of the board's protocol), BulkOut (Write) and BulkIn (reads). A board
    /// answers bulk reads by queueing bytes with QueueBulkIn from its BulkOut/ControlOut handling.
    /// All calls are serialised on the board (Lock); state lives as long as the process, so every
    /// session on the same resource sees the same board.
    /// </summary>
    public abstract class SimBoard
    {
        private readonly string serial;
        private readonly Stopwatch clock = Stopwatch.StartNew();
        private readonly Queue<byte[]> bulkIn = new Queue<byte[]>();
        private int bulkInOffset;
        private long bulkInReadyTicks;
        protected readonly object Lock = new object();

        protected SimBoard(string serial)
        {
            this.serial = serial;
        }

        public string Serial { get { return serial; } }

        public short VendorId { get { return Kind.VendorId; } }
        public short ProductId { get { return Kind.ProductId; } }
        public abstract string ManufacturerName { get; }
        public abstract string ModelName { get; }

        private SimBoardKindAttribute Kind
        {
            get { return (SimBoardKindAttribute)Attribute.GetCustomAttribute(GetType(), typeof(SimBoardKindAttribute)); }
        }

        /// <summary>Seconds since the board was powered (created); sample times are taken on it.</summary>
        public double Now
        {
            get { return clock.Elapsed.TotalSeconds; }
        }

        /// <summary>Control OUT request. Throw Stall() for a request the board does not know.</summary>
        public void ControlOut(byte requestType, byte request, ushort value, ushort index, byte[] data)
        {
            lock (Lock) OnControlOut(requestType, request, value, index, data);
        }

        /// <summary>Control IN request; the reply may be shorter than length (it is cut to length).</summary>
        public byte[] ControlIn(byte requestType, byte request, ushort value, ushort index, ushort length)
        {
            lock (Lock) return OnControlIn(requestType, request, value, index, length);
        }

        public void BulkOut(int pipe, byte[] data)
        {
            lock (Lock) OnBulkOut(pipe, data);
        }

        protected abstract void OnControlOut(byte requestType, byte request, ushort value, ushort index, byte[] data);
        protected abstract byte[] OnControlIn(byte requestType, byte request, ushort value, ushort index, ushort length);

        protected virtual void OnBulkOut(int pipe, byte[] data)
        {
            throw Stall("bulk OUT");
        }

        /// <summary>
        /// Queues bytes for the bulk IN pipe; they can be read no earlier than delaySeconds from now
        /// (the time the board needs to acquire them).
        /// </summary>
        protected void QueueBulkIn(byte[] data, double delaySeconds)
        {
            lock (Lock)
            {
                long ready = clock.ElapsedTicks + (long)(delaySeconds * Stopwatch.Frequency);
                if (bulkIn.Count == 0 || ready > bulkInReadyTicks) bulkInReadyTicks = ready;
                bulkIn.Enqueue(data);
                Monitor.PulseAll(Lock);
            }
        }

        /// <summary>Drops all queued bulk IN data (on reset or when a stream stops).</summary>
        protected void ClearBulkIn()
        {
            lock (Lock)
            {
                bulkIn.Clear();
                bulkInOffset = 0;
            }
        }

        /// <summary>
        /// Reads up to count queued bulk IN bytes, waiting at most timeoutMs for them; null on
        /// timeout or when cancel is set.
        /// </summary>
        public byte[] BulkIn(int count, int timeoutMs, WaitHandle cancel)
        {
            long deadline = clock.ElapsedTicks + (long)((double)timeoutMs / 1000.0 * Stopwatch.Frequency);
            lock (Lock)
            {
                while (bulkIn.Count == 0 || clock.ElapsedTicks < bulkInReadyTicks)
                {
                    if (cancel != null && cancel.WaitOne(0)) return null;
                    long now = clock.ElapsedTicks;
                    if (now >= deadline) return null;
                    long wait = Math.Min(deadline - now, bulkIn.Count == 0 ? deadline - now : bulkInReadyTicks - now);
                    Monitor.Wait(Lock, TimeSpan.FromMilliseconds(Math.Max(1, Math.Min(20, wait * 1000.0 / Stopwatch.Frequency))));
                }
                byte[] head = bulkIn.Peek();
                int n = Math.Min(count, head.Length - bulkInOffset);
                byte[] result = new byte[n];
                Array.Copy(head, bulkInOffset, result, 0, n);
                bulkInOffset += n;
                if (bulkInOffset >= head.Length)
                {
                    bulkIn.Dequeue();
                    bulkInOffset = 0;
                }
                return result;
            }
        }

        /// <summary>The error a host sees when the board stalls a request.</summary>
        protected static VisaException Stall(string what)
        {
            return new VisaException(VisaStatusCode.ErrorIO, "USB request stalled: " + what);
        }

        /// <summary>A USB string descriptor: bLength, type 3, the UTF-16LE text.</summary>
        protected static byte[] StringDescriptor(string text)
        {
            byte[] chars = System.Text.Encoding.Unicode.GetBytes(text);
            byte[] d = new byte[Math.Min(255, chars.Length + 2)];
            d[0] = (byte)d.Length;
            d[1] = 3;
            Array.Copy(chars, 0, d, 2, d.Length - 2);
            return d;
        }
    }
}
