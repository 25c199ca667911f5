// Part of the NationalInstruments.VisaNS stand-in: a simulated wireless expansion board (WEXP),
// reached only over a RED2 board's radio. It speaks the packet protocol of the REDWexp driver:
// frames [device id, resource, payload length, payload...]; control (resource 1) [1 enable /
// 2 disable, target resource]; GPIO (0x11) [1] directions, [2] states (answered with [mask]),
// [3, mask] set directions, [4, mask] set states (bit i = line i, 1 = input); accelerometer (0x10,
// 3 x u16 big-endian, 10 bit) and range finder (0x13, u16 big-endian ADC, metres = adc * 0.75 / 5800)
// frames are pushed unasked while enabled. The board sits in front of a target that moves slowly
// to and fro; distance and acceleration are computed from that motion at the time of each frame.
using System;
using System.Collections.Generic;
using System.Diagnostics;

namespace NationalInstruments.VisaNS.Simulation
{
    [SimBoardKind("WEXP")]
    public class WexpBoard : ISimRadioDevice
    {
        public const byte RESOURCE_CONTROL = 0x01;
        public const byte RESOURCE_ACCEL = 0x10;
        public const byte RESOURCE_GPIO = 0x11;
        public const byte RESOURCE_RANGE = 0x13;

        public const double FramePeriod = 0.02;   // pushed frames: 50 per second and sensor
        public const double MeanDistance = 1.0;   // metres
        public const double Swing = 0.4;          // metres either side
        public const double MotionPeriod = 5.0;   // seconds per to-and-fro
        public const double CountsPerG = 256.0;   // accelerometer: 10 bit, +-2 g, 512 = 0 g

        private readonly string serial;
        private readonly Stopwatch clock = Stopwatch.StartNew();
        private readonly object sync = new object();
        private readonly Queue<byte[]> replies = new Queue<byte[]>();
        private byte deviceId;
        private byte directions = 0xFF, levels;
        private bool accelEnabled, rangeEnabled;
        private double nextAccel, nextRange;

        public WexpBoard(string serial)
        {
            this.serial = serial;
        }

        public string Name { get { return serial; } }

        /// <summary>GPIO directions (bit i = line i, 1 = input) and written levels, as the board holds them.</summary>
        public byte Directions { get { lock (sync) return directions; } }
        public byte Levels { get { lock (sync) return levels; } }
        public bool RangeFinderEnabled { get { lock (sync) return rangeEnabled; } }

        /// <summary>Distance to the target (m) at board time t (s).</summary>
        public static double Distance(double t)
        {
            return MeanDistance + Swing * Math.Sin(2 * Math.PI * t / MotionPeriod);
        }

        /// <summary>Acceleration of the board along the range axis (m/s^2) at time t: the target's motion, seen from the board.</summary>
        public static double Acceleration(double t)
        {
            double w = 2 * Math.PI / MotionPeriod;
            return -Swing * w * w * Math.Sin(w * t);
        }

        /// <summary>Bytes the host transmitted over the radio: one or more frames.</summary>
        public void Send(byte[] data)
        {
            lock (sync)
            {
                for (int at = 0; at + 3 <= data.Length && at + 3 + data[at + 2] <= data.Length; at += 3 + data[at + 2])
                {
                    deviceId = data[at];
                    byte[] payload = new byte[data[at + 2]];
                    Array.Copy(data, at + 3, payload, 0, payload.Length);
                    Handle(data[at + 1], payload);
                }
            }
        }

        private void Handle(byte resource, byte[] p)
        {
            if (p.Length == 0) return;
            if (resource == RESOURCE_CONTROL && p.Length >= 2)
            {
                bool on = p[0] == 1;
                if (p[0] != 1 && p[0] != 2) return;
                double now = clock.Elapsed.TotalSeconds;
                if (p[1] == RESOURCE_ACCEL) { accelEnabled = on; nextAccel = now; }
                else if (p[1] == RESOURCE_RANGE) { rangeEnabled = on; nextRange = now; }
                // GPIO needs no enabling on this board: its lines always answer.
            }
            else if (resource == RESOURCE_GPIO)
            {
                switch (p[0])
                {
                    case 1: replies.Enqueue(Frame(RESOURCE_GPIO, directions)); break;
                    // Lines set as output read back their level; inputs read low (nothing drives them).
                    case 2: replies.Enqueue(Frame(RESOURCE_GPIO, (byte)(levels & ~directions))); break;
                    case 3: if (p.Length > 1) directions = p[1]; break;
                    case 4: if (p.Length > 1) levels = p[1]; break;
                }
            }
        }

        /// <summary>
        /// The next frame the board sends: a pending GPIO answer, else a sensor frame that is due
        /// (one period after the last of its kind; none are stored while nobody listens), else null.
        /// </summary>
        public byte[] Receive()
        {
            lock (sync)
            {
                if (replies.Count > 0) return replies.Dequeue();
                double now = clock.Elapsed.TotalSeconds;
                bool accelDue = accelEnabled && now >= nextAccel, rangeDue = rangeEnabled && now >= nextRange;
                if (rangeDue && (!accelDue || nextRange <= nextAccel))
                {
                    nextRange = now + FramePeriod;
                    int adc = (int)Math.Round(Distance(now) * 5800 / 0.75);
                    return Frame(RESOURCE_RANGE, (byte)(adc >> 8), (byte)adc);
                }
                if (accelDue)
                {
                    nextAccel = now + FramePeriod;
                    // x along the range axis, y across, z up (gravity: 1 g).
                    int x = Counts(Acceleration(now) / 9.80665), y = Counts(0), z = Counts(1);
                    return Frame(RESOURCE_ACCEL, (byte)(x >> 8), (byte)x, (byte)(y >> 8), (byte)y, (byte)(z >> 8), (byte)z);
                }
                return null;
            }
        }

        private static int Counts(double g)
        {
            return Math.Max(0, Math.Min(1023, (int)Math.Round(512 + g * CountsPerG)));
        }

        private byte[] Frame(byte resource, params byte[] payload)
        {
            byte[] f = new byte[3 + payload.Length];
            f[0] = deviceId;
            f[1] = resource;
            f[2] = (byte)payload.Length;
            Array.Copy(payload, 0, f, 3, payload.Length);
            return f;
        }
    }
}
