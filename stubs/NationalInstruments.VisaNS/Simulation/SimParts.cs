// Part of the NationalInstruments.VisaNS stand-in: pieces that several simulated boards share,
// the NOR flash behind the firmware upgrade (request 0x0F), the two PWM timers (request 0x42) and
// the replies to the analog and digital stream captures.
using System;

namespace NationalInstruments.VisaNS.Simulation
{
    /// <summary>
    /// 1 MiB of NOR flash (erased = 0xFF). Addresses come as value &lt;&lt; 3. OUT index 0 unlocks,
    /// 1 erases the 64 KiB block, 2 programs the data (bits can only be cleared); Read gives a page.
    /// </summary>
    public class SimFlash
    {
        private readonly byte[] memory = new byte[1024 * 1024];
        private bool unlocked;

        public SimFlash()
        {
            for (int i = 0; i < memory.Length; i++) memory[i] = 0xFF;
        }

        public void Lock()
        {
            unlocked = false;
        }

        /// <summary>False for an unknown request or an erase/program while locked (the board stalls).</summary>
        public bool Out(ushort value, ushort index, byte[] data)
        {
            int address = value << 3;
            if (index == 0)
                unlocked = true;
            else if (index == 1 && unlocked)
                for (int i = 0, block = address & ~0xFFFF; i < 0x10000; i++) memory[block + i] = 0xFF;
            else if (index == 2 && unlocked)
                for (int i = 0; i < data.Length && address + i < memory.Length; i++) memory[address + i] &= data[i];
            else
                return false;
            return true;
        }

        public byte[] Read(ushort value, int length)
        {
            int address = value << 3;
            byte[] page = new byte[Math.Min(length, 256)];
            Array.Copy(memory, address, page, 0, Math.Min(page.Length, memory.Length - address));
            return page;
        }
    }

    /// <summary>
    /// Two PWM timers counting a clock: (0,0) init, (3,1) start both, (3,2) stop both, (ch,3,u32)
    /// period ticks, (ch,4,u32) width ticks, (ch,5)/(ch,6) offset mode on/off (a square wave of
    /// twice the period, shifted by the width).
    /// </summary>
    public class SimPwm
    {
        private readonly double clock;
        private uint[] period = { 2, 2 }, width = { 1, 1 };
        private bool[] offsetMode = new bool[2];

        public bool Running;

        public SimPwm(double clock)
        {
            this.clock = clock;
        }

        /// <summary>False for a request the timers do not know (the board stalls).</summary>
        public bool Out(ushort value, ushort index, byte[] data)
        {
            if (index == 0 || (value == 3 && (index == 1 || index == 2)))
            {
                Running = index == 1;
                return true;
            }
            if (value > 1) return false;
            switch (index)
            {
                case 3: period[value] = Math.Max(2, BitConverter.ToUInt32(data, 0)); return true;
                case 4: width[value] = BitConverter.ToUInt32(data, 0); return true;
                case 5: offsetMode[value] = true; return true;
                case 6: offsetMode[value] = false; return true;
            }
            return false;
        }

        /// <summary>Level of output ch at board time t (low while stopped).</summary>
        public bool Output(int ch, double t)
        {
            if (!Running) return false;
            double ticks = t * clock;
            double p = period[ch];
            if (offsetMode[ch])
                return ((ticks - width[ch]) % (2 * p) + 2 * p) % (2 * p) < p;
            return ticks % p < width[ch];
        }
    }

    public static class SimCapture
    {
        /// <summary>
        /// The reply to an analog capture of words 16-bit words: a u32 flag word, then points of
        /// channel 0 and 1 (raw(channel, t), u16 LE) every dp seconds from t0. With trigger set the
        /// capture starts at the first crossing of level on trigChannel in the direction asked
        /// (looked for up to 200000 samples ahead) and flag bit 0 tells it was found; without a
        /// crossing it runs free.
        /// </summary>
        public static byte[] Analog(Func<int, double, int> raw, int words, double t0, double dp,
            bool trigger, int trigChannel, bool rising, int level)
        {
            int pairs = Math.Max(0, (words - 2) / 2);
            byte[] buf = new byte[4 + pairs * 4];
            if (trigger)
            {
                int prev = raw(trigChannel, t0);
                for (int k = 1; k < 200000; k++)
                {
                    int cur = raw(trigChannel, t0 + k * dp);
                    if (rising ? prev < level && cur >= level : prev > level && cur <= level)
                    {
                        t0 += k * dp;
                        buf[0] = 1;
                        break;
                    }
                    prev = cur;
                }
            }
            for (int k = 0; k < pairs; k++)
                for (int c = 0; c < 2; c++)
                {
                    int w = raw(c, t0 + k * dp);
                    buf[4 + 4 * k + 2 * c] = (byte)w;
                    buf[5 + 4 * k + 2 * c] = (byte)(w >> 8);
                }
            return buf;
        }

        /// <summary>
        /// The reply to a digital capture: two bytes a sample (bit i of byte 0 = line i, of byte 1 =
        /// line 8 + i), the static lines with PWM outputs 1 and 2 on lines 14 and 15 while running.
        /// </summary>
        public static byte[] Digital(int lines, SimPwm pwm, int samples, double t0, double dt)
        {
            byte[] buf = new byte[samples * 2];
            for (int k = 0; k < samples; k++)
            {
                int l = lines;
                if (pwm.Running)
                {
                    double t = t0 + k * dt;
                    l = (l & 0x3FFF) | (pwm.Output(0, t) ? 1 << 14 : 0) | (pwm.Output(1, t) ? 1 << 15 : 0);
                }
                buf[2 * k] = (byte)l;
                buf[2 * k + 1] = (byte)(l >> 8);
            }
            return buf;
        }
    }
}
