using System;
using PlugIn;
using NationalInstruments.VisaNS;

namespace IOBoard_Device_Blackfin
{
    /// <summary>
    /// One of the board's two function generators. Each setting goes out at once as request 0x30
    /// (value = generator, index = setting, 4 data bytes LE): 0 waveform (0 sine, 1 triangle,
    /// 2 square), 1 frequency in mHz, 2 phase in millidegrees, 3 pk-pk in uV, 4 offset in uV. The
    /// settings read back as stored here.
    /// </summary>
    class FunctionGenerator : IOBoardFunctionGenerator
    {
        private Device USBDevice;
        private UsbRaw device;
        private short genNum;

        private double frequency = 1000;
        private double phase = 0;
        private double offset = 0;
        private double pkpk = 1.0;
        private FunctionGeneratorWaveform type = FunctionGeneratorWaveform.Sine;

        public FunctionGenerator(Device USBDevice, UsbRaw device, int genNum)
        {
            this.USBDevice = USBDevice;
            this.device = device;
            this.genNum = (short)genNum;
            // The board starts from these settings too, whatever a previous session left.
            Waveform = type;
            Frequency = frequency;
            Phase = phase;
            PkPk = pkpk;
            Offset = offset;
        }

        private void send(short setting, long value)
        {
            device.ControlOut(0x43, 0x30, genNum, setting, BitConverter.GetBytes((int)value));
        }

        public FunctionGeneratorWaveform Waveform
        {
            get { return type; }
            set { type = value; send(0, (int)value); }
        }

        public double Frequency
        {
            get { return frequency; }
            set { frequency = value; send(1, (long)Math.Round(value * 1000)); }
        }

        /// <summary>
        /// Phase in degrees
        /// </summary>
        public double Phase
        {
            get { return phase; }
            set { phase = value; send(2, (long)Math.Round(value * 1000)); }
        }

        public double PkPk
        {
            get { return pkpk; }
            set { pkpk = value; send(3, (long)Math.Round(value * 1e6)); }
        }

        public double Offset
        {
            get { return offset; }
            set { offset = value; send(4, (long)Math.Round(value * 1e6)); }
        }

        public double FrequencyResolution
        {
            get { return 0.001; }
        }
    }
}
