/*
 * Drives a USB board's two PWM outputs and two analog-output channels by sending control requests
 * through a shared RED2UsbRaw handle. PWMGenerator and AnalogOut each build two channel objects in
 * their constructors and pass every channel the same Device and RED2UsbRaw. Each channel therefore
 * reaches the same endpoint and reads its tick length from Device.SCLK. A PWM channel turns
 * seconds into whole clock ticks, sends them as four bytes, and stores the rounded value back so
 * its getters report what was sent. Each PWM channel is in either duty-cycle mode or offset mode,
 * and setting one property can re-send the others.
 */
using System;

namespace IOBoard_Device_RED2
{
    internal class PWMGenerator : global::PlugIn.IOBoardPWMGenerator
    {
        private Device USBDevice;
        private RED2UsbRaw device;

        private PWMGeneratorChannel[] pwmgcs = new PWMGeneratorChannel[2];

        public PWMGenerator(Device USBDev, RED2UsbRaw device)
        {
            this.USBDevice = USBDev;
            this.device = device;

            this.pwmgcs[0] = new PWMGeneratorChannel(this.USBDevice, this.device, 0);
            this.pwmgcs[1] = new PWMGeneratorChannel(this.USBDevice, this.device, 1);

            // This request is sent once, after both channels exist, with value 0 and index 0. The
            // channels' own requests reuse the same first two arguments, plus their channel number
            // and a command code.
            this.device.ControlOut(0x43, 0x42, 0, 0);
        }

        public global::PlugIn.IOBoardPWMGeneratorChannel[] Channels
        {
            get { return this.pwmgcs; }
        }

        public void StartAllPWMChannelsSynchronously()
        {
            // Start and stop send the same request with value 3 and differ only in the last
            // argument, 1 versus 2.
            this.device.ControlOut(0x43, 0x42, 3, 1);
        }

        public void StopAllPWMChannelsSynchronously()
        {
            this.device.ControlOut(0x43, 0x42, 3, 2);
        }
    }

    internal class PWMGeneratorChannel : global::PlugIn.IOBoardPWMGeneratorChannel
    {
        private Device USBDevice;
        private RED2UsbRaw device;
        private short index;

        /// <summary>
        /// These hold the values after rounding to ticks. period holds the full period even in
        /// offset mode, where the hardware is given half of it.
        /// </summary>
        private double period = 0, dutycycle = 0;
        private bool offsetmode = false;
        private double offset = 0;

        public PWMGeneratorChannel(Device USBDevice, RED2UsbRaw device, short index)
        {
            this.USBDevice = USBDevice;
            this.device = device;
            this.index = index;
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
            // This is one clock tick in seconds; every tick count below is a time divided by it.
            get { return 1 / this.USBDevice.SCLK; }
        }

        public double Period
        {
            get { return this.period; }
            set
            {
                // Infinity is replaced by a large finite value, so the tick count below is capped
                // at 2^32-1 rather than computed from an infinite double.
                if (double.IsInfinity(value)) value = Math.Pow(2, 32) - 1;

                // Determine width
                uint num_ticks = (uint)Math.Min(value / this.SampleTime, Math.Pow(2, 32) - 1);
                // In offset mode the hardware gets half the period. For example, 1 ms at 1 µs per
                // tick sends 500 ticks, and the period is stored back as 2 × 500 µs = 1 ms.
                if (this.offsetmode) num_ticks /= 2;
                // At least 2 ticks are sent, so a zero or very small period still gives a nonzero
                // count.
                num_ticks = Math.Max(num_ticks, 2);
                num_ticks = (uint)Math.Min(num_ticks, Math.Pow(2, 32) - 1);
                this.period = num_ticks * this.SampleTime;
                if (this.offsetmode) this.period *= 2;

                // Send packet
                byte[] buf = new byte[4];
                // The count is packed low byte first; send_width uses the same layout.
                buf[0] = (byte)(num_ticks);
                buf[1] = (byte)(num_ticks >> 8);
                buf[2] = (byte)(num_ticks >> 16);
                buf[3] = (byte)(num_ticks >> 24);
                // Widths are in ticks and depend on the period, so after sending it the current
                // duty cycle or offset is passed back through its setter to recompute them.
                this.device.ControlOut(0x43, 0x42, this.index, 3, buf);

                // Update widths
                if (!this.offsetmode) 
                    this.DutyCycle = this.DutyCycle;
                else
                    this.Offset = this.Offset;
            }
        }

        public double DutyCycle
        {
            get { return this.dutycycle; }
            set
            {
                // When leaving offset mode, the flag is cleared before Period is reassigned. The
                // Period setter then calls back into this setter in duty-cycle mode and does not
                // loop, and it re-sends the period at full length instead of halved.
                if (this.offsetmode)
                {
                    this.offsetmode = false;
                    this.device.ControlOut(0x43, 0x42, this.index, 6);
                    this.offset = 0;
                    this.Period = this.Period;
                }
                this.dutycycle = Math.Min(Math.Max(0, value), 1);
                // For example, a 1000-tick period and 0.3333 give 333 ticks, stored back as 0.333.
                // A duty cycle of 0 becomes 1 tick, so at least one tick is always sent.
                uint num_ticks = (uint)(this.dutycycle * this.period / this.SampleTime);
                num_ticks = Math.Max(num_ticks, 1);
                this.dutycycle = num_ticks * this.SampleTime / this.period;
                this.send_width(num_ticks);
            }
        }

        public double Offset
        {
            get { return this.offset; }
            set
            {
                // When entering offset mode, the flag is set first so the nested Period call,
                // which reassigns Offset, runs in offset mode and does not recurse again. The duty
                // cycle is fixed at one half.
                if (!this.offsetmode)
                {
                    this.offsetmode = true;
                    this.device.ControlOut(0x43, 0x42, this.index, 5);
                    this.dutycycle = 0.5;
                    this.Period = this.Period;
                }
                if (double.IsInfinity(value)) value = Math.Pow(2, 32) - 1;
                uint num_ticks = (uint)Math.Min(value / this.SampleTime, Math.Pow(2, 32) - 1);
                num_ticks = Math.Max(num_ticks, 1);
                // The offset is kept between 1 tick and one tick less than half the period. With a
                // 1 ms period at 1 µs per tick, it can be at most 499 ticks.
                num_ticks = Math.Min(num_ticks, (uint)(this.period / 2 / this.SampleTime) - 1);
                this.offset = num_ticks * this.SampleTime;
                this.send_width(num_ticks);
            }
        }

        /// <summary>
        /// Sends a width in ticks for this channel with command 4. It serves both the duty-cycle
        /// high time and the offset.
        /// </summary>
        private void send_width(uint width)
        {
            byte[] buf = new byte[4];
            buf[0] = (byte)(width);
            buf[1] = (byte)(width >> 8);
            buf[2] = (byte)(width >> 16);
            buf[3] = (byte)(width >> 24);
            this.device.ControlOut(0x43, 0x42, this.index, 4, buf);
        }
    }

    internal class AnalogOut : global::PlugIn.IOBoardAnalogOut
    {
        private RED2UsbRaw device;
        private Device USBDevice;

        private AnalogOutChannel[] aocs = new AnalogOutChannel[2];

        public AnalogOut(Device USBDevice, RED2UsbRaw device)
        {
            this.USBDevice = USBDevice;
            this.device = device;

            this.aocs[0] = new AnalogOutChannel(this.USBDevice, this.device, 0);
            this.aocs[1] = new AnalogOutChannel(this.USBDevice, this.device, 1);
        }

        public global::PlugIn.IOBoardAnalogOutChannel[] Channels
        {
            get { return this.aocs; }
        }

        public void StartAllChannelsSynchronously()
        {
            // Start and stop of the analog outputs differ only in the value, 1 versus 0.
            this.device.ControlOut(0x40, 0x50, 1, 0);
        }

        public void StopAllChannelsSynchronously()
        {
            this.device.ControlOut(0x40, 0x50, 0, 0);
        }
    }
}
