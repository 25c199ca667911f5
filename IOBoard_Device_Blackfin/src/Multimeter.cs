using System;
using PlugIn;
using NationalInstruments.VisaNS;

namespace IOBoard_Device_Blackfin
{
    /// <summary>
    /// The ohmmeter: the board drives 3.0 V through one of eleven internal resistors (range 0:
    /// 100 kOhm down to range 10: 10 Ohm, a factor 10^0.4 apart) in series with the external one
    /// and measures the voltage across the internal one. Request 0x38: OUT index 0 selects the
    /// range (value), index 1 switches auto range (value 1/0); IN gives the sense count (as
    /// getAnalogValue) and the range in use.
    /// </summary>
    class Multimeter : IOBoardMultimeter
    {
        private const double supply = 3.0;

        private Device USBDevice;
        private UsbRaw device;
        private bool autoRange = false;
        private int range = 0;

        public Multimeter(Device USBDevice, UsbRaw device)
        {
            this.USBDevice = USBDevice;
            this.device = device;
        }

        public bool AutoOhmMeterRange
        {
            get { return autoRange; }
            set
            {
                autoRange = value;
                device.ControlOut(0x43, 0x38, (short)(value ? 1 : 0), 1);
            }
        }

        public int OhmMeterRange
        {
            get { return range; }
            set
            {
                range = Math.Max(0, Math.Min(10, value));
                device.ControlOut(0x43, 0x38, (short)range, 0);
            }
        }

        /// <summary>
        /// Sense voltage and the internal resistor of the range the board used.
        /// </summary>
        private double measure(out double internalOhms)
        {
            byte[] reply = device.ControlIn(0xC3, 0x38, 0, 0, 3);
            internalOhms = 100000.0 / Math.Pow(10, 0.4 * reply[2]);
            return 0.0029268264770507812 * ((reply[1] << 8) | reply[0]);
        }

        public double Current
        {
            get
            {
                double internalOhms;
                return measure(out internalOhms) / internalOhms;
            }
        }

        public double Resistance
        {
            get
            {
                double internalOhms;
                double sense = measure(out internalOhms);
                return (supply - sense) * internalOhms / sense;
            }
        }
    }
}
