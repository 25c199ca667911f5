using System;
using PlugIn;
using NationalInstruments.VisaNS;

namespace IOBoard_Device_Blackfin
{
    /// <summary>
    /// One PWM output, timed in ticks of the system clock (request 0x42, value = channel): index 3
    /// sends the period, 4 the width, 5 / 6 switch offset mode on / off. In offset mode the output
    /// is a square wave of the period, shifted by Offset, and the board counts half periods.
    /// Values read back as the whole ticks actually sent.
    /// </summary>
    class PWMGeneratorChannel : IOBoardPWMGeneratorChannel
    {
        internal const double SCLK = 132708000.0;
        private const double maxTicks = 4294967295.0;

        private UsbRaw device;
        private short index;
        private double period = 0, dutycycle = 0, offset = 0;
        private bool offsetmode = false;

        public PWMGeneratorChannel(UsbRaw device, int index)
        {
            this.device = device;
            this.index = (short)index;
        }

        public double LogicHighVoltage
        {
            get { return 3.3; }
        }

        public double LogicLowVoltage
        {
            get { return 0; }
        }

        public double SampleTime
        {
            get { return 1 / SCLK; }
        }

        private uint ticks(double seconds)
        {
            return (uint)Math.Min(seconds / SampleTime, maxTicks);
        }

        private void send(short what, uint value)
        {
            device.ControlOut(0x43, 0x42, index, what, BitConverter.GetBytes(value));
        }

        public double Period
        {
            get { return period; }
            set
            {
                uint n = Math.Max(ticks(value) / (offsetmode ? 2u : 1u), 2);
                period = n * SampleTime * (offsetmode ? 2 : 1);
                send(3, n);
                // The width follows the new period.
                if (offsetmode) Offset = offset;
                else DutyCycle = dutycycle;
            }
        }

        public double DutyCycle
        {
            get { return dutycycle; }
            set
            {
                if (offsetmode)
                {
                    offsetmode = false;
                    device.ControlOut(0x43, 0x42, index, 6);
                    offset = 0;
                    Period = period;
                }
                uint n = Math.Max(ticks(Math.Min(Math.Max(0, value), 1) * period), 1);
                dutycycle = n * SampleTime / period;
                send(4, n);
            }
        }

        public double Offset
        {
            get { return offset; }
            set
            {
                if (!offsetmode)
                {
                    offsetmode = true;
                    device.ControlOut(0x43, 0x42, index, 5);
                    dutycycle = 0.5;
                    Period = period;
                }
                // The offset stays below half the period.
                uint n = Math.Min(Math.Max(ticks(value), 1), ticks(period / 2) - 1);
                offset = n * SampleTime;
                send(4, n);
            }
        }
    }
}
