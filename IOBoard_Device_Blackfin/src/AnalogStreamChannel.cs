/*
 * Holds the settings of one scope input and converts between raw ADC counts and input volts for
 * its parent AnalogStream. Input selection and range changes go to the board at once as control
 * requests indexed by the channel number, while coupling is only kept here, because AnalogStream
 * applies it to the data. Range and coupling changes re-apply the parent's trigger level, since
 * its raw value depends on both. The ADC scale is read from the parent's device parameters on
 * every conversion.
 */
using System;
using PlugIn;
using NationalInstruments.VisaNS;

namespace IOBoard_Device_Blackfin
{
    /// <summary>
    /// One input of the scope stream. Request 0x21 selects what it samples (1 SE, 2 DIF, 3 FG1,
    /// 4 FG2), 0x22 its range (0: +-10 V, 1: +-5 V, 2: +-1 V), each with index = channel. A range
    /// maps its full scale onto the ADC's 0..MaxADCvoltage.
    /// </summary>
    class AnalogStreamChannel : IOBoardAnalogStreamChannel
    {
        /// <summary>
        /// Full-scale volts for each range code, widest first; DisplayVerticalRange relies on this
        /// order.
        /// </summary>
        internal static readonly double[] FullScale = { 10.0, 5.0, 1.0 };

        private AnalogStream parent;
        private UsbRaw device;
        private short ch_index;
        private StreamChannelCoupling coupling = StreamChannelCoupling.DC;
        private string inputChannel = "";
        private AnalogStreamRange range;
        private InputVoltage inputVoltageRange;
        private int rangeCode = 0;
        /// <summary>
        /// Mean in volts of the last AC-coupled block; AnalogStream.GetData sets it and the trigger
        /// level adds it.
        /// </summary>
        internal double ACoffset = 0.0;

        public AnalogStreamChannel(AnalogStream parent, UsbRaw device, int index)
        {
            this.parent = parent;
            this.device = device;
            ch_index = (short)index;
            // Starts on range code 0, matching rangeCode, without sending anything to the board.
            inputVoltageRange.Positive = FullScale[0];
            inputVoltageRange.Negative = -FullScale[0];
        }

        private double adcVolts
        {
            get { return parent.USBDevice.deviceParameter_double("MaxADCvoltage"); }
        }

        private double adcMax
        {
            get { return parent.USBDevice.deviceParameter_double("MaxADCresult"); }
        }

        /// <summary>Input volts of a (mean) raw sample.</summary>
        internal double Volts(double raw)
        {
            // Counts become ADC volts, the midpoint is subtracted, and the result is scaled so
            // that half the ADC span equals the full scale. On the ±5 V range, three quarters of
            // MaxADCresult gives 2.5 V and half of it gives 0 V.
            return (raw / adcMax * adcVolts - adcVolts / 2) * FullScale[rangeCode] / (adcVolts / 2);
        }

        /// <summary>The raw sample of an input voltage.</summary>
        internal int Raw(double volts)
        {
            // The inverse of Volts, rounded to the nearest count, so 0 V gives half of
            // MaxADCresult.
            return (int)Math.Round((volts / FullScale[rangeCode] * (adcVolts / 2) + adcVolts / 2) / adcVolts * adcMax);
        }

        public StreamChannelCoupling Coupling
        {
            get { return coupling; }
            set
            {
                coupling = value;
                // Only AC coupling keeps an offset; leaving AC drops it so the trigger level is no
                // longer shifted.
                if (coupling != StreamChannelCoupling.AC) ACoffset = 0;
                // Assigning the parent's level to itself sends it again, converted with the new
                // offset.
                parent.TriggerLevel = parent.TriggerLevel;
            }
        }

        public string InputChannel
        {
            get { return inputChannel; }
            set
            {
                inputChannel = value;
                device.ControlOut(0x43, 0x21, (short)InputChannelNumber, ch_index);
            }
        }

        public uint InputChannelNumber
        {
            get
            {
                // FG1 and FG2 select the generator outputs; any other name ending in DIF is
                // differential, and the rest, the empty string included, are single-ended.
                if (inputChannel == "FG1") return 3;
                if (inputChannel == "FG2") return 4;
                return inputChannel.EndsWith("DIF") ? 2u : 1u;
            }
        }

        /// <summary>
        /// Takes the smallest range that holds the displayed span.
        /// </summary>
        public AnalogStreamRange DisplayVerticalRange
        {
            get { return range; }
            set
            {
                range = value;
                double half = Math.Max(Math.Abs(range.Maximum), Math.Abs(range.Minimum));
                rangeCode = 0;
                // Moves to a narrower range while that range still covers the larger end of the
                // span. For -3..2 the half is 3, so it stops at ±5 V (code 1); -0.5..0.5 reaches
                // ±1 V, and anything above 10 stays on ±10 V.
                while (rangeCode + 1 < FullScale.Length && FullScale[rangeCode + 1] >= half)
                    rangeCode++;
                device.ControlOut(0x43, 0x22, (short)rangeCode, ch_index);
                inputVoltageRange.Positive = FullScale[rangeCode];
                inputVoltageRange.Negative = -FullScale[rangeCode];
                // The trigger level is sent again because its raw value depends on the range.
                parent.TriggerLevel = parent.TriggerLevel;
            }
        }

        public InputVoltage InputVoltageRange
        {
            get { return inputVoltageRange; }
        }

        public double InputResistance
        {
            get { return 1000000.0; }
        }
    }
}
