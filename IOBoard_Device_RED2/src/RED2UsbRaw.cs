using System;
using NationalInstruments.VisaNS;

namespace IOBoard_Device_RED2
{
    class RED2UsbRaw : UsbRaw
    {
        /// <summary>
        /// A named system mutex, so transfers are serialised across every process that opens it,
        /// not just across threads in this one.
        /// </summary>
        private System.Threading.Mutex transfer_mutex = new System.Threading.Mutex(false, "RED2IOBoard__USB");

        public RED2UsbRaw(string resourceName)
            : base(resourceName)
        { }

        public RED2UsbRaw(string resourceName, AccessModes accessMode, int openTimeout, bool checkResourceType)
            : base(resourceName, accessMode, openTimeout, checkResourceType)
        { }

        public new void Dispose()
        {
            // Closes the mutex before disposing the session, so no transfer may be in progress at
            // this point.
            transfer_mutex.Close(); // Close released Mutex
            base.Dispose();
        }

        /// <summary>
        /// Writes control information data packet over USB Direct Control Endpoint.
        /// </summary>
        /// <param name="requestType">Request type byte </param>
        /// <param name="request">Request byte</param>
        /// <param name="data">Data packet to write</param>
        /// <param name="index">Index packet value – can be device/vendor -defined</param>
        public new void ControlOut(Int16 requestType, Int16 request, Int16 data, Int16 index)
        {
            // If the base transfer throws, the mutex is still released before the exception
            // leaves this method.
            transfer_mutex.WaitOne();
            try
            {
                base.ControlOut(requestType, request, data, index);
            }
            finally
            {
                transfer_mutex.ReleaseMutex();
            }
        }

        public new void ControlOut(Int16 requestType, Int16 request, Int16 data, Int16 index, byte[] buffer)
        {
            transfer_mutex.WaitOne();
            try
            {
                base.ControlOut(requestType, request, data, index, buffer);
            }
            finally
            {
                transfer_mutex.ReleaseMutex();
            }
        }

        public new byte[] ControlIn(Int16 requestType, Int16 request, Int16 data, Int16 index, Int16 length)
        {
            transfer_mutex.WaitOne();
            // The empty array is replaced by the base call's result; it is returned only if that
            // call returns it.
            byte[] ret = new byte[0];
            try
            {
                ret = base.ControlIn(requestType, request, data, index, length);
            }
            finally
            {
                transfer_mutex.ReleaseMutex();
            }
            return ret;
        }
    }
}
