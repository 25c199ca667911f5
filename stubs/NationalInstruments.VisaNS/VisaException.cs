// Stand-in for NationalInstruments.VisaNS (NI VISA .NET API): VisaException and its status codes.
using System;

namespace NationalInstruments.VisaNS
{
    /// <summary>
    /// VISA completion and error codes used by the sessions (values of the VISA specification).
    /// </summary>
    public enum VisaStatusCode : int
    {
        Success = 0,
        ErrorInvalidObject = unchecked((int)0xBFFF000E),
        ErrorResourceNotFound = unchecked((int)0xBFFF0011),
        ErrorTimeout = unchecked((int)0xBFFF0015),
        ErrorAbort = unchecked((int)0xBFFF0030),
        ErrorIO = unchecked((int)0xBFFF003E),
        ErrorInvalidExpression = unchecked((int)0xBFFF0010),
        ErrorConnectionLost = unchecked((int)0xBFFF00A6)
    }

    public class VisaException : Exception
    {
        private VisaStatusCode errorCode;

        public VisaException(VisaStatusCode errorCode, string message)
            : base(message + " (0x" + ((int)errorCode).ToString("X8") + ")")
        {
            this.errorCode = errorCode;
        }

        public VisaStatusCode ErrorCode
        {
            get { return errorCode; }
        }
    }
}
