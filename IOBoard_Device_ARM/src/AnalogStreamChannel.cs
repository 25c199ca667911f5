/*
 * Models one analog input channel of a board reached through a native library. It keeps the
 * selected input name, maps it to a numeric ADC id, and for ADC1 and ADC2 turns a requested
 * display range into a hardware gain step via setScopeGain. Each gain step also sets GainFactor,
 * GainOffset and the limits reported by InputVoltageRange. Changes to coupling or input channel
 * feed back into the parent AnalogStream's trigger level, and a channel change restarts a running
 * stream. previous_Vrange caches the last span so a running stream is not reprogrammed for an
 * unchanged range.
 */
using System;
using System.Linq;
using System.Runtime.InteropServices;
using PlugIn;

namespace IOBoard_Device_ARM
{
    /// <summary>
    /// Class representing an analog input channel.
    /// </summary>
    public class AnalogStreamChannel : IOBoardAnalogStreamChannel
    {
        /// <summary>
        /// The constructor casts the given stream to AnalogStream, so any other IOBoardAnalogStream
        /// implementation throws InvalidCastException there.
        /// </summary>
        private AnalogStream parent;

        /// <summary>
        /// Native gain call; every call site here ignores its bool result.
        /// </summary>
        [DllImport("IOBoard_ARM.dll", EntryPoint = "setScopeGain")]
        private static extern bool SetScopeGain(System.IntPtr device, byte chNum, byte gain);

        private bool ac_coupling = false;
        StreamChannelCoupling coupling = StreamChannelCoupling.DC;

        AnalogStreamRange range;

        string inputChannel = "ADC1";

        /// <summary>
        /// Subtracted from the parent trigger level on every Coupling assignment, including one
        /// that keeps the same coupling.
        /// </summary>
        internal double ACoffset = 0.0;

        /// <summary>
        /// Both values are set together by DisplayVerticalRange, one pair per gain step.
        /// </summary>
        internal double GainFactor = 1.0;
        internal double GainOffset = 0.0;

        private IntPtr device;

        /// <summary>
        /// Infinite bounds mean no known limit; only a range applied to ADC1 or ADC2 makes them
        /// finite.
        /// </summary>
        private InputVoltage inputVoltageRange;

        #region Constructors

        /// <summary>
        /// Create a new analog stream channel for the given device.
        /// </summary>
        /// <param name="device"></param>
        public AnalogStreamChannel(IOBoardAnalogStream parent, IntPtr device)
        {
            this.parent = (AnalogStream)parent;
            this.device = device;
        
            inputVoltageRange.Positive = Double.PositiveInfinity;
            inputVoltageRange.Negative = Double.NegativeInfinity;
        }

        #endregion

        #region Properties

        /// <summary>
        /// Coupling.
        /// </summary>
        public StreamChannelCoupling Coupling
        {
            get
            {
                return coupling;
            }
            set
            {
                coupling = value;

                // Runs before the AC check, so it happens for DC as well as AC.
                parent.TriggerLevel -= ACoffset;

                if (coupling == StreamChannelCoupling.AC)
                    ac_coupling = true;
                else
                    ac_coupling = false;
            }

        }

        /// <summary>
        /// NaN never equals any span, so the next range assignment always programs the gain.
        /// </summary>
        private double previous_Vrange = double.NaN;

        /// <summary>
        /// Input Channel - used to assign a particular ADC to this channel
        /// </summary>
        public string InputChannel
        {
            get
            {
                return inputChannel;
            }
            set
            {
                inputChannel = value;
                // While the stream runs and the span is unchanged, this first assignment skips the
                // hardware, so the cache is cleared afterwards.
                DisplayVerticalRange = range;

                // A stopped stream is left stopped.
                if (parent.Running) { parent.Start(); } // only restart if it is running

                // Clearing the cache forces the following assignment to send the gain for the new
                // channel number even while running.
                previous_Vrange = double.NaN;
                DisplayVerticalRange = range;
                // Assigning the trigger level to itself makes the parent's setter run again after
                // the gain values have changed.
                parent.TriggerLevel = parent.TriggerLevel;

            }
        }

        /// <summary>
        /// Input Channel Number - converts from the human readable string to the specific ADC ID number.
        /// </summary>
        public uint InputChannelNumber
        {
            get
            {
                // Matching is exact and case-sensitive, e.g. "ADC3" gives 2 but "adc3" throws; the
                // InputChannel setter stores any string without checking it.
                if (inputChannel.Equals("ADC1"))
                    return 0;
                else if (inputChannel.Equals("ADC2"))
                    return 1;
                else if (inputChannel.Equals("ADC3"))
                    return 2;
                else if (inputChannel.Equals("ADC4"))
                    return 3;
                else if (inputChannel.Equals("ADC5"))
                    return 4;
                else if (inputChannel.Equals("ADC6"))
                    return 5;
                else if (inputChannel.Equals("ADC7"))
                    return 6;
                else if (inputChannel.Equals("ADC8"))
                    return 7;
                else if (inputChannel.Equals("DB1"))
                    return 8;
                else if (inputChannel.Equals("DB2"))
                    return 9;
                else if (inputChannel.Equals("FUNC1"))
                    return 10;
                else if (inputChannel.Equals("FUNC2"))
                    return 11;
                else if (inputChannel.Equals("DAC1"))
                    return 12;
                else if (inputChannel.Equals("DAC2"))
                    return 13;
                else if (inputChannel.Equals("DAC3"))
                    return 14;
                else if (inputChannel.Equals("DAC4"))
                    return 15;
                else if (inputChannel.Equals("Temp"))
                    return 16;
                else if (inputChannel.Equals("AGND"))
                    return 17;
                else if (inputChannel.Equals("AREF"))
                    return 18;
                else if (inputChannel.Equals("AVDD/2"))
                    return 19;
                else
                    throw new ArgumentException("Invalid channel name: " + inputChannel);
            }
        }

        /// <summary>
        /// Input Resistance of the ADC
        /// </summary>
        public double InputResistance
        {
            get
            {
                // Fixed at 1 MΩ whatever input is selected.
                return 1E6;
            }
        }

        /// <summary>
        /// The amount of voltage that a device tray division represents.
        /// </summary>
        public AnalogStreamRange DisplayVerticalRange
        {
            get
            {
                return range;
            }
            set
            {
                range = value;
                // Only these two inputs get a programmable gain; every other name gets unbounded
                // limits below.
                if (inputChannel.Equals("ADC1") || inputChannel.Equals("ADC2"))
                {
                    double v;

                    // Each bound is rounded to two decimals before taking the span, e.g. -2.5 to
                    // 2.5 gives 5.0, which selects the 0xC0 step with ±3.5 V limits.
                    v = System.Math.Round(System.Math.Abs(System.Math.Round(range.Maximum, 2) - System.Math.Round(range.Minimum, 2)), 2);
                    // A stopped stream is reprogrammed on every assignment; a running one only
                    // when the span differs from the cached one.
                    if (!(parent.Running && this.previous_Vrange == v))
                    {

                        this.previous_Vrange = v;

                        // The first threshold the span reaches wins, checked from the widest step:
                        // 12 or more gives ±10 V, 6 or more ±7 V, 3 or more ±3.5 V, anything
                        // smaller ±2 V.
                        if (v >= 12.0)
                        {
                            SetScopeGain(device, (byte)InputChannelNumber, 0x00);
                            GainFactor = 8.156547;
                            GainOffset = 0.997;

                            // adjust displayed limits
                            this.inputVoltageRange.Positive = 10.0;
                            this.inputVoltageRange.Negative = -10.0;
                        }
                        else if (v >= 6.0)
                        {
                            SetScopeGain(device, (byte)InputChannelNumber, 0x50);
                            GainFactor = 6.67689;
                            GainOffset = 0.82;

                            this.inputVoltageRange.Positive = 7.0;
                            this.inputVoltageRange.Negative = -7.0;
                        }
                        else if (v >= 3.0)
                        {
                            SetScopeGain(device, (byte)InputChannelNumber, 0xC0);
                            GainFactor = 3.306;
                            GainOffset = 0.425;

                            this.inputVoltageRange.Positive = 3.5;
                            this.inputVoltageRange.Negative = -3.5;
                        }
                        else
                        { // v < 3
                            SetScopeGain(device, (byte)InputChannelNumber, 0xE3);
                            GainFactor = 1.686;
                            GainOffset = 0.225;

                            this.inputVoltageRange.Positive = 2.0;
                            this.inputVoltageRange.Negative = -2.0;
                        }

                        // Re-applies the trigger level so the parent's setter runs again with the
                        // new gain values.
                        parent.TriggerLevel = parent.TriggerLevel;
                    }
                    
                }
                else
                {
                    // previous_Vrange is not touched here, so it keeps the span from the last
                    // ADC1/ADC2 range.
                    this.inputVoltageRange.Positive = Double.PositiveInfinity;
                    this.inputVoltageRange.Negative = Double.NegativeInfinity;
                }
            }
        }

        /// <summary>
        /// Input Voltage Range is the amount of input the channel currently allows
        /// </summary>
        public InputVoltage InputVoltageRange
        {
            get
            {
                // InputVoltage is a struct, so callers receive a copy and cannot change the stored
                // limits through it.
                return this.inputVoltageRange;
            }
        }

        #endregion
    }
}
