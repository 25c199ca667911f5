// Part of the NationalInstruments.VisaNS stand-in: a simulated Blackfin ("Blue") IOBoard on USB
// (vendor 0x181C, product 0x2000), answering the protocol the Blackfin driver speaks.
// Outputs loop back to inputs: function generator 1 drives analog input A1 (channel 1 of the
// stream), generator 2 drives A2; digital lines read back what was written; PWM outputs show on
// digital stream lines 14 and 15. Samples are computed from this state when the host asks.
using System;
using System.Collections.Generic;

namespace NationalInstruments.VisaNS.Simulation
{
    [SimBoardKind("BLACKFIN", 0x181C, 0x2000)]
    public class BlackfinBoard : SimBoard
    {
        // Requests of the driver's own code
        public const byte REQ_CONTROL = 0x00;      // IN value 3: firmware version [minor, major]; 4: power status (bit 0 external); 5: hardware revision; OUT 0x5A5A/0x7FFF: reset
        public const byte REQ_GET_DESCRIPTOR = 0x06;
        public const byte REQ_FLASH = 0x0F;        // see SimFlash
        public const byte REQ_ADC = 0x10;          // IN value ch % 4, index ch / 4: u16 count, 10 bit over 0..3 V (3069 / 2^20 V a count)
        public const byte REQ_DIO = 0x40;          // index 0 read directions, 1 write directions (bit i = line i, 1 = output), 2 read levels, 3 write levels (1 = high)
        public const byte REQ_PWM = 0x42;          // see SimPwm
        // Requests the driver's added classes use (as on the RED2 board where it has them)
        public const byte REQ_STREAM = 0x20;       // analog stream start (1) / stop (0)
        public const byte REQ_INPUT = 0x21;        // input select 1 SE, 2 DIF, 3 FG1, 4 FG2 (index = channel)
        public const byte REQ_GAIN = 0x22;         // value range code 0 (+-10 V), 1 (+-5 V), 2 (+-1 V), index = channel
        public const byte REQ_TRIGGER = 0x23;      // index 0 channel, 1 mode (0 normal, 1 auto, 2 none), 2 slope (1 rising), 3 level (raw), 4 source (0 external, 1 internal)
        public const byte REQ_SAMPLING_DIV = 0x24; // Fs = 1 MHz / value
        public const byte REQ_DIGITAL_STREAM = 0x41;
        public const byte REQ_IDENTIFY = 0x43;
        public const byte REQ_UART_ENABLE = 0x60;  // value = baud divisor, index 1 on / 0 off
        public const byte REQ_UART_RX = 0x61;
        public const byte REQ_UART_TX = 0x62;
        public const byte REQ_UART_COUNT = 0x63;
        // Requests chosen for the classes no file names a request for
        public const byte REQ_FUNCGEN = 0x30;      // OUT value generator, index 0 waveform (0 sine, 1 triangle, 2 square), 1 frequency (mHz), 2 phase (millidegrees), 3 pk-pk (uV), 4 offset (uV); data i32 LE
        public const byte REQ_MULTIMETER = 0x38;   // OUT index 0 range (value 0..10), 1 auto range (value 1/0); IN: [u16 sense count (as REQ_ADC), range]

        public const double SCLK = 132708000.0;    // PWM timers and UART
        public const double SampleClock = 1e6;
        public const double DigitalDt = 1e-7;
        public const double AdcVoltsPerCount = 3069.0 / 1048576.0;
        public const double OhmSupply = 3.0;
        private static readonly double[] RangeGain = { 10 / 1.5, 5 / 1.5, 1 / 1.5 };

        private byte[] firmwareVersion = { 0x05, 0x02 };
        private char hardwareRevision = 'B';
        private SimFlash flash = new SimFlash();
        private SimPwm pwm = new SimPwm(SCLK);

        // Function generators: waveform, frequency, phase, pk-pk and offset
        private int[] wave = new int[2];
        private double[] freq = new double[2], phase = new double[2], pkpk = new double[2], offset = new double[2];

        // Analog stream
        private bool streamRunning;
        private int[] input = { 1, 1 }, gainCode = new int[2];
        private int trigChannel, trigMode = 2, trigSlope = 1, trigSource = 1;
        private int trigLevel;
        private int samplingDiv = 1;

        // Digital
        private bool digitalStreamRunning;
        private ushort dioDirections, dioLevels;

        // Multimeter
        private int ohmRange;
        private bool ohmAuto;

        // UART (TX wired back to RX)
        private bool uartEnabled;
        private Queue<byte> uartRx = new Queue<byte>();

        public BlackfinBoard(string serial)
            : base(serial)
        {
            ExternalResistance = 1000;
            PowerOn();
        }

        public override string ManufacturerName { get { return "Selladex"; } }
        public override string ModelName { get { return "Blue IOBoard"; } }

        /// <summary>Whether the board runs from its external supply (reported in the power status).</summary>
        public bool ExternalPower { get; set; }
        /// <summary>The resistor across the multimeter terminals, in ohms.</summary>
        public double ExternalResistance { get; set; }
        public int IdentifyCount { get; private set; }
        public int ResetCount { get; private set; }

        private void PowerOn()
        {
            streamRunning = digitalStreamRunning = uartEnabled = false;
            dioDirections = 0;   // all lines inputs
            dioLevels = 0;
            pwm.Running = false;
            for (int g = 0; g < 2; g++)
            {
                wave[g] = 0;
                freq[g] = 1000;
                phase[g] = offset[g] = 0;
                pkpk[g] = 1.0;
            }
            uartRx.Clear();
            flash.Lock();
            ClearBulkIn();
        }

        protected override void OnControlOut(byte requestType, byte request, ushort value, ushort index, byte[] data)
        {
            switch (request)
            {
                case REQ_CONTROL:
                    if (value != 0x5A5A || index != 0x7FFF) break;
                    ResetCount++;
                    PowerOn();
                    return;
                case REQ_FLASH:
                    if (flash.Out(value, index, data)) return;
                    break;
                case REQ_PWM:
                    if (pwm.Out(value, index, data)) return;
                    break;
                case REQ_DIO:
                    if (index == 1) dioDirections = value;
                    else if (index == 3) dioLevels = value;
                    else break;
                    return;
                case REQ_STREAM:
                    streamRunning = value == 1;
                    if (!streamRunning) ClearBulkIn();
                    return;
                case REQ_INPUT:
                    if (value < 1 || value > 4 || index > 1) break;
                    input[index] = value;
                    return;
                case REQ_GAIN:
                    if (value > 2 || index > 1) break;
                    gainCode[index] = value;
                    return;
                case REQ_TRIGGER:
                    switch (index)
                    {
                        case 0: trigChannel = value & 1; return;
                        case 1: trigMode = value; return;
                        case 2: trigSlope = value; return;
                        case 3: trigLevel = value; return;
                        case 4: trigSource = value; return;
                    }
                    break;
                case REQ_SAMPLING_DIV:
                    samplingDiv = Math.Max(1, (int)value);
                    return;
                case REQ_DIGITAL_STREAM:
                    digitalStreamRunning = value == 1;
                    return;
                case REQ_IDENTIFY:
                    IdentifyCount++;
                    return;
                case REQ_FUNCGEN:
                    if (value > 1 || index > 4 || data.Length < 4) break;
                    int v = BitConverter.ToInt32(data, 0);
                    switch (index)
                    {
                        case 0: wave[value] = v; break;
                        case 1: freq[value] = (uint)v / 1000.0; break;
                        case 2: phase[value] = v / 1000.0; break;
                        case 3: pkpk[value] = v / 1e6; break;
                        case 4: offset[value] = v / 1e6; break;
                    }
                    return;
                case REQ_MULTIMETER:
                    if (index == 0 && value <= 10) ohmRange = value;
                    else if (index == 1) ohmAuto = value != 0;
                    else break;
                    return;
                case REQ_UART_ENABLE:
                    uartEnabled = index == 1;
                    return;
                case REQ_UART_TX:
                    if (uartEnabled) uartRx.Enqueue((byte)value);
                    return;
            }
            throw Stall("request 0x" + request.ToString("X2"));
        }

        protected override byte[] OnControlIn(byte requestType, byte request, ushort value, ushort index, ushort length)
        {
            switch (request)
            {
                case REQ_GET_DESCRIPTOR:
                    if (value == 0x0303) return StringDescriptor(Serial);
                    if (value == 0x0302) return StringDescriptor(ModelName);
                    if (value == 0x0301) return StringDescriptor(ManufacturerName);
                    break;
                case REQ_CONTROL:
                    if (value == 3) return (byte[])firmwareVersion.Clone();
                    if (value == 4) return new byte[] { (byte)(ExternalPower ? 1 : 0) };
                    if (value == 5) return new byte[] { (byte)hardwareRevision };
                    break;
                case REQ_FLASH:
                    if (index == 3) return flash.Read(value, length);
                    break;
                case REQ_ADC:
                    int ch = index * 4 + value;
                    if (value > 3 || ch > 9) break;
                    return Word(AdcCount(ch < 4 ? Generator(ch % 2, Now) : 0));
                case REQ_DIO:
                    // Output lines read back what was written; input lines are pulled low.
                    if (index == 0) return Word(dioDirections);
                    if (index == 2) return Word(dioLevels & dioDirections);
                    break;
                case REQ_MULTIMETER:
                    return Ohmmeter();
                case REQ_UART_RX:
                    List<byte> rx = new List<byte>();
                    while (rx.Count < length && uartRx.Count > 0) rx.Add(uartRx.Dequeue());
                    if (length == 1 && rx.Count == 0) rx.Add(0);
                    return rx.ToArray();
                case REQ_UART_COUNT:
                    return Word(uartRx.Count);
            }
            throw Stall("request 0x" + request.ToString("X2"));
        }

        /// <summary>
        /// 8 bytes (u32 word count, u32 offset) ask for an analog capture, 4 bytes (u32 sample count)
        /// for a digital one. Nothing is sent while the stream in question is stopped.
        /// </summary>
        protected override void OnBulkOut(int pipe, byte[] data)
        {
            if (data.Length == 8 && streamRunning)
                AnalogCapture((int)BitConverter.ToUInt32(data, 0));
            else if (data.Length == 4 && digitalStreamRunning)
                DigitalCapture((int)BitConverter.ToUInt32(data, 0));
            else if (data.Length != 8 && data.Length != 4)
                throw Stall("bulk request");
        }

        private static byte[] Word(int w)
        {
            return new byte[] { (byte)w, (byte)(w >> 8) };
        }

        /// <summary>Output of function generator g (0/1) at board time t.</summary>
        private double Generator(int g, double t)
        {
            double cycle = freq[g] * t + phase[g] / 360.0;
            cycle -= Math.Floor(cycle);
            double shape;
            if (wave[g] == 2) shape = cycle < 0.5 ? 1 : -1;
            else if (wave[g] == 1) shape = cycle < 0.25 ? 4 * cycle : cycle < 0.75 ? 2 - 4 * cycle : 4 * cycle - 4;
            else shape = Math.Sin(2 * Math.PI * cycle);
            return offset[g] + pkpk[g] / 2 * shape;
        }

        private static int AdcCount(double volts)
        {
            return (int)Math.Max(0, Math.Min(1023, Math.Round(volts / AdcVoltsPerCount)));
        }

        #region Analog stream

        /// <summary>Raw 16-bit stream sample of channel ch: the range maps +-full scale onto 0..3 V.</summary>
        private int Raw(int ch, double t)
        {
            double volts = Generator(input[ch] >= 3 ? input[ch] - 3 : ch, t);
            double raw = (volts / RangeGain[gainCode[ch]] + 1.5) / 3.0 * 65535.0;
            return (int)Math.Max(0, Math.Min(65535, Math.Round(raw)));
        }

        private void AnalogCapture(int words)
        {
            double dp = samplingDiv / SampleClock;
            byte[] buf = SimCapture.Analog(Raw, words, Now, dp, trigSource == 1 && (trigMode == 0 || trigMode == 1), trigChannel, trigSlope == 1, trigLevel);
            QueueBulkIn(buf, Math.Min((buf.Length - 4) / 4 * dp, 0.1));
        }

        #endregion

        private void DigitalCapture(int samples)
        {
            QueueBulkIn(SimCapture.Digital(dioLevels & dioDirections, pwm, samples, Now, DigitalDt), Math.Min(samples * DigitalDt, 0.1));
        }

        /// <summary>
        /// The ohmmeter drives OhmSupply through an internal resistor (range 0: 100 kOhm down to
        /// range 10: 10 Ohm) and the external one; it reports the count across the internal one.
        /// In auto range it takes the range whose resistor is nearest the external one.
        /// </summary>
        private byte[] Ohmmeter()
        {
            int range = ohmRange;
            if (ohmAuto)
                range = (int)Math.Max(0, Math.Min(10, Math.Round(2.5 * Math.Log10(100000.0 / ExternalResistance))));
            double internalOhms = OhmResistor(range);
            int count = AdcCount(OhmSupply * internalOhms / (internalOhms + ExternalResistance));
            return new byte[] { (byte)count, (byte)(count >> 8), (byte)range };
        }

        public static double OhmResistor(int range)
        {
            return 100000.0 / Math.Pow(10, 0.4 * range);
        }
    }
}
