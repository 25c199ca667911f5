// Part of the NationalInstruments.VisaNS stand-in: a simulated RED2 IOBoard on USB
// (vendor 0x181C, product 0x2100), answering the protocol the RED2 driver speaks.
// Outputs loop back to inputs: analog output/generator 1 feeds analog channel 1 (and the AWG1
// input), output 2 feeds channel 2 (and AWG2); digital lines read back what was written; PWM
// outputs show on digital stream lines 14 and 15. Samples are computed from this state at the
// board's sample rate when the host asks for them.
using System;
using System.Collections.Generic;

namespace NationalInstruments.VisaNS.Simulation
{
    [SimBoardKind("RED2", 0x181C, 0x2100)]
    public class Red2Board : SimBoard
    {
        // Requests of the driver's own code
        public const byte REQ_CONTROL = 0x00;      // IN value 3: firmware version; IN value 5: hardware revision; OUT 0x5A5A/0x7FFF: reset
        public const byte REQ_GET_DESCRIPTOR = 0x06;
        public const byte REQ_FLASH = 0x0F;        // index 0 unlock/begin erase, 1 erase 64 KB block, 2 program 256-byte page, 3 read page (address = value << 3)
        public const byte REQ_STREAM = 0x20;       // analog stream start (1) / stop (0)
        public const byte REQ_INPUT = 0x21;        // input select 1 SE, 2 DIF, 3 AWG1, 4 AWG2 (index = channel)
        public const byte REQ_GAIN = 0x22;         // index low nibble = channel, high nibble 0 gain (0..4), 1 + attenuation, 2 - attenuation (0..2)
        public const byte REQ_TRIGGER = 0x23;      // index 0 channel, 1 mode (0 falling, 1 rising, 2 none), 2 slope, 3 level (raw), 4 source (0 external, 1 internal)
        public const byte REQ_SAMPLING_DIV = 0x24; // Fs = SCLK / (2 (div + 1)) / 16
        public const byte REQ_DECIMATION = 0x28;   // data period = Ts * ((dec + 1) / 2)
        public const byte REQ_DIO = 0x40;          // index 0 read directions, 1 write directions, 2 read levels, 3 write levels (bit 15-c = line c, 1 = output / high)
        public const byte REQ_DIGITAL_STREAM = 0x41;
        public const byte REQ_PWM = 0x42;          // (0,0) init; (3,1) start all; (3,2) stop all; (ch,3,u32) period ticks; (ch,4,u32) width ticks; (ch,5)/(ch,6) offset mode on/off
        public const byte REQ_IDENTIFY = 0x43;
        public const byte REQ_AO_RUN = 0x50;       // analog outputs start (1) / stop (0), both channels
        public const byte REQ_UART_ENABLE = 0x60;  // value = baud divisor, index 1 on / 0 off
        public const byte REQ_UART_RX = 0x61;
        public const byte REQ_UART_TX = 0x62;
        public const byte REQ_UART_COUNT = 0x63;
        public const byte REQ_RADIO_ENABLE = 0x80; // OUT index 1/0; IN index 2: [enabled]
        public const byte REQ_RADIO_CHANNEL = 0x81; // OUT scan for an open channel; IN index 1: [found]
        public const byte REQ_RADIO_DEVICES = 0x82; // OUT value threshold 0..31 index 0 scan; value id index 3 pair / 4 remove; IN index 1: [found], index 2: name (16 x char, 0)
        public const byte REQ_RADIO_SERIAL = 0x83; // OUT value id index 0: transmit <= 16 bytes; IN value id index 1: received bytes as (byte, 0) pairs
        // Requests chosen for the driver classes that had none (AnalogOutChannel, AudioOut)
        public const byte REQ_AO_DATA = 0x51;      // OUT value ch, index block (256 samples), data u16 LE DAC codes (14 bit, 0 = -4 V, 16383 = +4 V)
        public const byte REQ_AO_CONFIG = 0x52;    // OUT index (param << 4) | ch: param 0 value = length (commits the written blocks), 1 looping (1/0), 2 rate divisor (rate = 1 MHz / value)
        public const byte REQ_AUDIO = 0x70;        // OUT index 0 amplifier (1/0), 1 left source, 2 right source, 3 left volume (0..255), 4 right volume; IN index 0: [amp, left source, right source, left volume, right volume, headphones]

        public const double SCLK = 97.5e6;
        public const double DigitalDt = 8.6206896551724141e-08;
        public const double DacClock = 1e6;
        public const int AoBlockSamples = 256;

        // Front end of the ADC per range (0 = widest): gain and offsets that the driver inverts.
        private static readonly double[] RangeGain = { 42.5, 7.716, 1.369, 0.312, 0.1604, 0.0235, 0.003 };
        private static readonly double[] RangeOffsetSE = { 0.002, 0.019, 0.022, -0.013, -0.022, -0.186, 0 };
        private static readonly double[] RangeOffsetDIF = { 0.002, 0.018, 0.020, -0.0228, -0.047, -0.356, 0 };
        private const double AwgGain = -1.568;
        private const double AwgOffset = 0.002;

        private byte[] firmwareVersion = { 0x32, 0x01 };
        private char hardwareRevision = 'C';
        private SimFlash flash = new SimFlash();

        // Analog stream
        private bool streamRunning;
        private int[] input = { 1, 1 };
        private int[] gainCode = new int[2], posAtt = new int[2], negAtt = new int[2];
        private int trigChannel, trigMode = 2, trigSlope = 1, trigSource = 1;
        private short trigLevel;
        private int samplingDiv = 1, decimation = 1;

        // Digital
        private bool digitalStreamRunning;
        private ushort dioDirections, dioLevels;

        // PWM
        private SimPwm pwm = new SimPwm(SCLK);

        // Analog outputs
        private ushort[][] aoBuffer = new ushort[2][];
        private ushort[][] aoPending = new ushort[2][];
        private bool[] aoLooping = { true, true };
        private int[] aoDivisor = { 1, 1 };
        private bool aoRunning;
        private double aoStart;
        private double[] aoHeld = new double[2];

        // Audio
        private bool ampEnabled;
        private byte[] audioSource = { 0, 1 };
        private byte[] audioVolume = { 255, 255 };

        // UART (TX wired back to RX)
        private bool uartEnabled;
        private ushort uartDivisor;
        private Queue<byte> uartRx = new Queue<byte>();

        // Radio
        private bool radioEnabled, openChannelFound;
        private ISimRadioDevice discovered;
        private Dictionary<ushort, ISimRadioDevice> radioPorts = new Dictionary<ushort, ISimRadioDevice>();

        public Red2Board(string serial)
            : base(serial)
        {
            PowerOn();
        }

        public override string ManufacturerName { get { return "Selladex"; } }
        public override string ModelName { get { return "RED2 IOBoard"; } }

        /// <summary>Number of identify (LED blink) requests seen.</summary>
        public int IdentifyCount { get; private set; }
        /// <summary>Number of resets seen.</summary>
        public int ResetCount { get; private set; }
        /// <summary>The headphone jack: the board reports whether something is plugged in.</summary>
        public bool HeadphonesConnected { get; set; }
        public bool AmplifierEnabled { get { lock (Lock) return ampEnabled; } }
        public byte[] AudioSources { get { lock (Lock) return (byte[])audioSource.Clone(); } }
        public byte[] AudioVolumes { get { lock (Lock) return (byte[])audioVolume.Clone(); } }
        public int[] GainCodes { get { lock (Lock) return (int[])gainCode.Clone(); } }
        public int[] PositiveAttenuations { get { lock (Lock) return (int[])posAtt.Clone(); } }
        public int[] NegativeAttenuations { get { lock (Lock) return (int[])negAtt.Clone(); } }

        private void PowerOn()
        {
            streamRunning = false;
            digitalStreamRunning = false;
            dioDirections = 0;
            dioLevels = 0;
            pwm.Running = false;
            aoRunning = false;
            aoBuffer[0] = new ushort[] { VoltsToCode(0) };
            aoBuffer[1] = new ushort[] { VoltsToCode(0) };
            aoHeld[0] = aoHeld[1] = 0;
            ampEnabled = false;
            uartEnabled = false;
            uartRx.Clear();
            radioEnabled = false;
            openChannelFound = false;
            discovered = null;
            foreach (ISimRadioDevice d in radioPorts.Values)
                SimBoardRegistry.SetPaired(d, false);
            radioPorts.Clear();
            flash.Lock();
            ClearBulkIn();
        }

        protected override void OnControlOut(byte requestType, byte request, ushort value, ushort index, byte[] data)
        {
            int ch = index & 0x0F;
            switch (request)
            {
                case REQ_CONTROL:
                    if (value != 0x5A5A || index != 0x7FFF) throw Stall("control");
                    ResetCount++;
                    PowerOn();
                    return;
                case REQ_FLASH:
                    if (!flash.Out(value, index, data)) throw Stall("flash");
                    return;
                case REQ_STREAM:
                    streamRunning = value == 1;
                    if (!streamRunning) ClearBulkIn();
                    return;
                case REQ_INPUT:
                    if (value < 1 || value > 4 || ch > 1) throw Stall("input select");
                    input[ch] = value;
                    return;
                case REQ_GAIN:
                    if (ch > 1) throw Stall("gain");
                    switch (index >> 4)
                    {
                        case 0: gainCode[ch] = Math.Min((int)value, 4); break;
                        case 1: posAtt[ch] = Math.Min((int)value, 2); break;
                        case 2: negAtt[ch] = Math.Min((int)value, 2); break;
                        default: throw Stall("gain");
                    }
                    return;
                case REQ_TRIGGER:
                    switch (index)
                    {
                        case 0: trigChannel = value & 1; break;
                        case 1: trigMode = value; break;
                        case 2: trigSlope = value; break;
                        case 3: trigLevel = (short)value; break;
                        case 4: trigSource = value; break;
                        default: throw Stall("trigger");
                    }
                    return;
                case REQ_SAMPLING_DIV:
                    samplingDiv = Math.Max(1, (int)value);
                    return;
                case REQ_DECIMATION:
                    decimation = Math.Max(1, (int)value);
                    return;
                case REQ_DIO:
                    if (index == 1) dioDirections = value;
                    else if (index == 3) dioLevels = value;
                    else throw Stall("digital IO");
                    return;
                case REQ_DIGITAL_STREAM:
                    digitalStreamRunning = value == 1;
                    return;
                case REQ_PWM:
                    if (!pwm.Out(value, index, data)) throw Stall("PWM");
                    return;
                case REQ_IDENTIFY:
                    IdentifyCount++;
                    return;
                case REQ_AO_RUN:
                    if (value == 1)
                    {
                        aoRunning = true;
                        aoStart = Now;
                    }
                    else
                    {
                        double t = Now;
                        aoHeld[0] = Output(0, t);
                        aoHeld[1] = Output(1, t);
                        aoRunning = false;
                    }
                    return;
                case REQ_AO_DATA:
                    AoData(value, index, data);
                    return;
                case REQ_AO_CONFIG:
                    AoConfig(value, index);
                    return;
                case REQ_AUDIO:
                    switch (index)
                    {
                        case 0: ampEnabled = value != 0; break;
                        case 1:
                        case 2:
                            if (value > 1) throw Stall("audio source");
                            audioSource[index - 1] = (byte)value;
                            break;
                        case 3: audioVolume[0] = (byte)value; break;
                        case 4: audioVolume[1] = (byte)value; break;
                        default: throw Stall("audio");
                    }
                    return;
                case REQ_UART_ENABLE:
                    uartDivisor = value;
                    uartEnabled = index == 1;
                    return;
                case REQ_UART_TX:
                    if (uartEnabled) uartRx.Enqueue((byte)value);
                    return;
                case REQ_RADIO_ENABLE:
                    radioEnabled = index == 1;
                    // Switching the radio on (or off) starts a new network: earlier pairings end.
                    foreach (ISimRadioDevice d in radioPorts.Values)
                        SimBoardRegistry.SetPaired(d, false);
                    radioPorts.Clear();
                    return;
                case REQ_RADIO_CHANNEL:
                    openChannelFound = radioEnabled;
                    return;
                case REQ_RADIO_DEVICES:
                    RadioDevices(value, index);
                    return;
                case REQ_RADIO_SERIAL:
                    ISimRadioDevice port;
                    if (data.Length > 16) throw Stall("radio transmit");
                    if (radioPorts.TryGetValue(value, out port)) port.Send(data);
                    return;
            }
            throw Stall("request 0x" + request.ToString("X2"));
        }

        protected override byte[] OnControlIn(byte requestType, byte request, ushort value, ushort index, ushort length)
        {
            switch (request)
            {
                case REQ_GET_DESCRIPTOR:
                    if ((value >> 8) != 3) throw Stall("descriptor");
                    switch (value & 0xFF)
                    {
                        case 0: return new byte[] { 4, 3, 0x09, 0x04 };
                        case 1: return StringDescriptor(ManufacturerName);
                        case 2: return StringDescriptor(ModelName);
                        case 3: return StringDescriptor(Serial);
                    }
                    throw Stall("descriptor");
                case REQ_CONTROL:
                    if (value == 3) return (byte[])firmwareVersion.Clone();
                    if (value == 5) return new byte[] { (byte)hardwareRevision };
                    throw Stall("control");
                case REQ_FLASH:
                    if (index != 3) throw Stall("flash");
                    return flash.Read(value, length);
                case REQ_DIO:
                    if (index == 0) return new byte[] { (byte)dioDirections, (byte)(dioDirections >> 8) };
                    if (index == 2)
                    {
                        // Output lines read back what was written; input lines are pulled low.
                        ushort levels = (ushort)(dioLevels & dioDirections);
                        return new byte[] { (byte)levels, (byte)(levels >> 8) };
                    }
                    throw Stall("digital IO");
                case REQ_AUDIO:
                    return new byte[] { (byte)(ampEnabled ? 1 : 0), audioSource[0], audioSource[1], audioVolume[0], audioVolume[1], (byte)(HeadphonesConnected ? 1 : 0) };
                case REQ_UART_RX:
                    if (length == 1) return new byte[] { uartRx.Count > 0 ? uartRx.Dequeue() : (byte)0 };
                    List<byte> rx = new List<byte>();
                    while (rx.Count < length && uartRx.Count > 0) rx.Add(uartRx.Dequeue());
                    return rx.ToArray();
                case REQ_UART_COUNT:
                    return new byte[] { (byte)uartRx.Count, (byte)(uartRx.Count >> 8) };
                case REQ_RADIO_ENABLE:
                    return new byte[] { (byte)(radioEnabled ? 1 : 0) };
                case REQ_RADIO_CHANNEL:
                    return new byte[] { (byte)(openChannelFound ? 1 : 0) };
                case REQ_RADIO_DEVICES:
                    if (index == 1) return new byte[] { (byte)(discovered != null ? 1 : 0) };
                    if (index == 2)
                    {
                        byte[] name = new byte[32];
                        string n = discovered != null ? discovered.Name : "";
                        for (int i = 0; i < 16; i++)
                            name[2 * i] = (byte)(i < n.Length ? n[i] : ' ');
                        return name;
                    }
                    throw Stall("radio devices");
                case REQ_RADIO_SERIAL:
                    ISimRadioDevice port;
                    byte[] got = null;
                    if (radioPorts.TryGetValue(value, out port)) got = port.Receive();
                    if (got == null) return new byte[0];
                    byte[] pairs = new byte[Math.Min(got.Length, 16) * 2];
                    for (int i = 0; i < pairs.Length / 2; i++) pairs[2 * i] = got[i];
                    return pairs;
            }
            throw Stall("request 0x" + request.ToString("X2"));
        }

        /// <summary>
        /// 8 bytes (u32 word count, u32 offset) ask for an analog capture, 4 bytes (u32 sample count)
        /// for a digital one. Nothing is sent while the stream in question is stopped.
        /// </summary>
        protected override void OnBulkOut(int pipe, byte[] data)
        {
            if (data.Length == 8)
            {
                if (streamRunning) AnalogCapture((int)BitConverter.ToUInt32(data, 0));
            }
            else if (data.Length == 4)
            {
                if (digitalStreamRunning) DigitalCapture((int)BitConverter.ToUInt32(data, 0));
            }
            else
                throw Stall("bulk request");
        }

        #region Analog

        public static ushort VoltsToCode(double volts)
        {
            return (ushort)Math.Max(0, Math.Min(16383, Math.Round((volts + 4.0) / 8.0 * 16383.0)));
        }

        public static double CodeToVolts(ushort code)
        {
            return code / 16383.0 * 8.0 - 4.0;
        }

        /// <summary>Voltage of analog output ch (0/1) at board time t.</summary>
        private double Output(int ch, double t)
        {
            if (!aoRunning) return aoHeld[ch];
            ushort[] b = aoBuffer[ch];
            long k = (long)Math.Floor((t - aoStart) * DacClock / aoDivisor[ch]);
            if (k < 0) k = 0;
            k = aoLooping[ch] ? k % b.Length : Math.Min(k, b.Length - 1);
            return CodeToVolts(b[k]);
        }

        private double InputVolts(int ch, double t)
        {
            if (input[ch] == 3) return Output(0, t);
            if (input[ch] == 4) return Output(1, t);
            return Output(ch, t);
        }

        private int Raw(int ch, double t)
        {
            double gain, offset;
            if (input[ch] >= 3)
            {
                gain = AwgGain;
                offset = AwgOffset;
            }
            else
            {
                int r = posAtt[ch] == 2 ? 0 : posAtt[ch] == 1 ? 1 : 2 + gainCode[ch];
                gain = RangeGain[r];
                offset = input[ch] == 2 ? RangeOffsetDIF[r] : RangeOffsetSE[r];
            }
            double raw = (InputVolts(ch, t) / gain + offset + 2.5) / 2.5 * 4095.0;
            return (int)Math.Max(0, Math.Min(16383, Math.Round(raw)));
        }

        private void AnalogCapture(int words)
        {
            double ts = 1.0 / (SCLK / (2 * (samplingDiv + 1)) / 16.0);
            double dp = ts * ((decimation + 1) / 2);
            // The slope is that of the input voltage; the AWG inputs reach the ADC inverted.
            bool rising = (trigSlope == 1) != (input[trigChannel] >= 3);
            byte[] buf = SimCapture.Analog(Raw, words, Now, dp, trigSource == 1 && (trigMode == 0 || trigMode == 1), trigChannel, rising, trigLevel);
            QueueBulkIn(buf, Math.Min((buf.Length - 4) / 4 * dp, 0.1));
        }

        private void AoData(ushort ch, ushort block, byte[] data)
        {
            if (ch > 1) throw Stall("analog out data");
            int offset = block * AoBlockSamples;
            int n = data.Length / 2;
            ushort[] p = aoPending[ch] ?? new ushort[0];
            if (p.Length < offset + n) Array.Resize(ref p, offset + n);
            for (int i = 0; i < n; i++) p[offset + i] = (ushort)(data[2 * i] | (data[2 * i + 1] << 8));
            aoPending[ch] = p;
        }

        private void AoConfig(ushort value, ushort index)
        {
            int ch = index & 0x0F;
            if (ch > 1) throw Stall("analog out config");
            switch (index >> 4)
            {
                case 0:
                    ushort[] p = aoPending[ch] ?? new ushort[0];
                    if (value == 0 || value > p.Length) throw Stall("analog out length");
                    Array.Resize(ref p, value);
                    aoBuffer[ch] = p;
                    aoPending[ch] = null;
                    return;
                case 1: aoLooping[ch] = value != 0; return;
                case 2: aoDivisor[ch] = Math.Max(1, (int)value); return;
            }
            throw Stall("analog out config");
        }

        #endregion

        #region Digital

        private void DigitalCapture(int samples)
        {
            // The driver reads line c from bit 15 - c of the level word.
            ushort levels = (ushort)(dioLevels & dioDirections);
            int lines = 0;
            for (int c = 0; c < 16; c++)
                if (((levels >> (15 - c)) & 1) == 1) lines |= 1 << c;
            QueueBulkIn(SimCapture.Digital(lines, pwm, samples, Now, DigitalDt), Math.Min(samples * DigitalDt, 0.1));
        }

        #endregion

        private void RadioDevices(ushort value, ushort index)
        {
            switch (index)
            {
                case 0:
                    // Scan: the first radio board not paired yet answers.
                    ISimRadioDevice[] free = SimBoardRegistry.UnpairedRadioDevices();
                    discovered = radioEnabled && free.Length > 0 ? free[0] : null;
                    return;
                case 3:
                    // Pair the discovered board (or the next free one) with serial device id value.
                    ISimRadioDevice d = discovered;
                    if (d == null)
                    {
                        ISimRadioDevice[] f = SimBoardRegistry.UnpairedRadioDevices();
                        if (f.Length > 0) d = f[0];
                    }
                    discovered = null;
                    if (d != null)
                    {
                        radioPorts[value] = d;
                        SimBoardRegistry.SetPaired(d, true);
                    }
                    return;
                case 4:
                    ISimRadioDevice old;
                    if (radioPorts.TryGetValue(value, out old))
                    {
                        radioPorts.Remove(value);
                        SimBoardRegistry.SetPaired(old, false);
                    }
                    return;
            }
            throw Stall("radio devices");
        }
    }
}
