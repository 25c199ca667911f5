// Stand-in for NationalInstruments.VisaNS (NI VISA .NET API): sessions on raw USB resources.
// Every transfer is handed to the simulated board the resource name stands for
// (see Simulation/SimBoard.cs and Simulation/SimBoardRegistry.cs).
using System;
using System.Threading;
using NationalInstruments.VisaNS.Simulation;

namespace NationalInstruments.VisaNS
{
    /// <summary>
    /// Each session looks its resource name up in SimBoardRegistry when built, and throws
    /// resource-not-found if no attached board matches. After that, every read, write and control
    /// transfer becomes a locked call on that shared board. BeginRead runs the blocking bulk read
    /// on a pool thread, and Terminate can cancel it by setting the operation's Cancel event.
    /// Dispose only drops the board reference, so later calls on the session throw an
    /// invalid-object error.
    /// </summary>
    public enum AccessModes
    {
        NoLock = 0,
        ExclusiveLock = 1,
        SharedLock = 2,
        LoadConfig = 4
    }

    public class Session : IDisposable
    {
        private string resourceName;
        private int timeout = 2000;
        internal SimBoard board;

        public Session(string resourceName)
        {
            this.resourceName = resourceName;
            board = SimBoardRegistry.Open(resourceName);
            if (board == null)
                throw new VisaException(VisaStatusCode.ErrorResourceNotFound, "Resource not found: " + resourceName);
        }

        public string ResourceName
        {
            get { return resourceName; }
        }

        /// <summary>Timeout of each I/O operation in milliseconds.</summary>
        public int Timeout
        {
            get { return timeout; }
            set { timeout = value; }
        }

        internal SimBoard Board
        {
            get
            {
                if (board == null)
                    throw new VisaException(VisaStatusCode.ErrorInvalidObject, "The session is closed");
                return board;
            }
        }

        public void Dispose()
        {
            board = null;
        }
    }

    public class MessageBasedSession : Session
    {
        private short bulkOutPipe = 2;
        private ReadOperation pending;

        public MessageBasedSession(string resourceName)
            : base(resourceName)
        {
        }

        /// <summary>Endpoint of the bulk OUT transfers (Write).</summary>
        public short BulkOutPipe
        {
            get { return bulkOutPipe; }
            set { bulkOutPipe = value; }
        }

        /// <summary>Bulk OUT transfer.</summary>
        public void Write(byte[] buffer)
        {
            Board.BulkOut(bulkOutPipe, buffer);
        }

        /// <summary>Bulk IN transfer of at most count bytes; throws a timeout error when nothing arrives in time.</summary>
        public byte[] ReadByteArray(int count)
        {
            byte[] data = Board.BulkIn(count, Timeout, null);
            if (data == null)
                throw new VisaException(VisaStatusCode.ErrorTimeout, "Timeout expired before operation completed");
            return data;
        }

        /// <summary>
        /// Asynchronous bulk IN transfer of at most count bytes. The callback runs once, on a pool
        /// thread, when data arrived, the timeout passed or Terminate cancelled the read.
        /// </summary>
        public IAsyncResult BeginRead(int count, AsyncCallback callback, object state)
        {
            SimBoard target = Board;
            ReadOperation op = new ReadOperation(state);
            int timeout = Timeout;
            pending = op;
            ThreadPool.QueueUserWorkItem(delegate
            {
                try
                {
                    op.Data = target.BulkIn(count, timeout, op.Cancel);
                    if (op.Cancel.WaitOne(0))
                        op.Error = new VisaException(VisaStatusCode.ErrorAbort, "User abort occurred during transfer");
                    else if (op.Data == null)
                        op.Error = new VisaException(VisaStatusCode.ErrorTimeout, "Timeout expired before operation completed");
                }
                catch (VisaException e)
                {
                    op.Error = e;
                }
                op.Complete();
                if (callback != null) callback(op);
            });
            return op;
        }

        public byte[] EndReadByteArray(IAsyncResult result)
        {
            ReadOperation op = (ReadOperation)result;
            op.AsyncWaitHandle.WaitOne();
            if (pending == op) pending = null;
            if (op.Error != null)
                throw op.Error;
            return op.Data;
        }

        /// <summary>Cancels the asynchronous read in progress, if any.</summary>
        public void Terminate()
        {
            ReadOperation op = pending;
            if (op != null)
                op.Cancel.Set();
        }

        private class ReadOperation : IAsyncResult
        {
            private object state;
            private ManualResetEvent done = new ManualResetEvent(false);
            internal ManualResetEvent Cancel = new ManualResetEvent(false);
            internal byte[] Data;
            internal VisaException Error;

            internal ReadOperation(object state)
            {
                this.state = state;
            }

            internal void Complete()
            {
                done.Set();
            }

            public object AsyncState { get { return state; } }
            public WaitHandle AsyncWaitHandle { get { return done; } }
            public bool CompletedSynchronously { get { return false; } }
            public bool IsCompleted { get { return done.WaitOne(0); } }
        }
    }

    public class UsbSession : MessageBasedSession
    {
        public UsbSession(string resourceName)
            : base(resourceName)
        {
        }

        public short ManufacturerID
        {
            get { return Board.VendorId; }
        }

        public short ModelCode
        {
            get { return Board.ProductId; }
        }

        public string ManufacturerName
        {
            get { return Board.ManufacturerName; }
        }

        public string ModelName
        {
            get { return Board.ModelName; }
        }
    }

    public class UsbRaw : UsbSession
    {
        public UsbRaw(string resourceName)
            : base(resourceName)
        {
        }

        /// <summary>
        /// Unlike the VISA class, which opens with the given access mode and open timeout and can
        /// check the resource type, this constructor ignores all three arguments and opens exactly
        /// like the one-argument form.
        /// </summary>
        public UsbRaw(string resourceName, AccessModes accessMode, int openTimeout, bool checkResourceType)
            : base(resourceName)
        {
        }

        /// <summary>Control transfer without data stage (or with the data of the overload below).</summary>
        public void ControlOut(short requestType, short request, short value, short index)
        {
            ControlOut(requestType, request, value, index, new byte[0]);
        }

        public void ControlOut(short requestType, short request, short value, short index, byte[] data)
        {
            Board.ControlOut((byte)requestType, (byte)request, (ushort)value, (ushort)index, data ?? new byte[0]);
        }

        /// <summary>Control IN transfer; returns the bytes the board sent back (at most length).</summary>
        public byte[] ControlIn(short requestType, short request, short value, short index, short length)
        {
            byte[] data = Board.ControlIn((byte)requestType, (byte)request, (ushort)value, (ushort)index, (ushort)length);
            if (data.Length > (ushort)length)
                Array.Resize(ref data, (ushort)length);
            return data;
        }
    }
}
