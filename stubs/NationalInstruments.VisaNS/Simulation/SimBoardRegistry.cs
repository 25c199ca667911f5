// Part of the NationalInstruments.VisaNS stand-in: which simulated boards are attached.
// They come from the setting IOBOARD_SIM, e.g. "ARM:ARM-0001,RED2:RED2-0001,BLACKFIN:BF-0001,WEXP:WEXP-0001",
// read on each look-up (so a test may set it before its first FindResources). Kinds without a
// registered class (ARM, served by another library) are ignored.
using System;
using System.Collections.Generic;
using System.Reflection;

namespace NationalInstruments.VisaNS.Simulation
{
    public static class SimBoardRegistry
    {
        private static readonly object sync = new object();
        // Boards stay alive for the process once created, so their state survives new sessions.
        private static readonly Dictionary<string, object> boards = new Dictionary<string, object>(StringComparer.OrdinalIgnoreCase);
        private static readonly List<ISimRadioDevice> boundRadios = new List<ISimRadioDevice>();
        private static Dictionary<string, Type> kinds;

        /// <summary>Board classes of this assembly by kind (upper case), found by their SimBoardKindAttribute.</summary>
        private static Dictionary<string, Type> Kinds
        {
            get
            {
                if (kinds == null)
                {
                    Dictionary<string, Type> k = new Dictionary<string, Type>(StringComparer.OrdinalIgnoreCase);
                    foreach (Type t in typeof(SimBoard).Assembly.GetTypes())
                    {
                        SimBoardKindAttribute a = (SimBoardKindAttribute)Attribute.GetCustomAttribute(t, typeof(SimBoardKindAttribute));
                        if (a != null && !t.IsAbstract)
                            k[a.Kind] = t;
                    }
                    kinds = k;
                }
                return kinds;
            }
        }

        /// <summary>The IOBOARD_SIM entries in order, as (kind, serial) pairs.</summary>
        public static List<KeyValuePair<string, string>> Entries()
        {
            List<KeyValuePair<string, string>> list = new List<KeyValuePair<string, string>>();
            string setting = Environment.GetEnvironmentVariable("IOBOARD_SIM");
            if (string.IsNullOrEmpty(setting)) return list;
            foreach (string item in setting.Split(','))
            {
                int colon = item.IndexOf(':');
                if (colon <= 0) continue;
                string kind = item.Substring(0, colon).Trim();
                string serial = item.Substring(colon + 1).Trim();
                if (serial.Length > 0)
                    list.Add(new KeyValuePair<string, string>(kind.ToUpperInvariant(), serial));
            }
            return list;
        }

        private static object Get(string kind, string serial)
        {
            Type t;
            if (!Kinds.TryGetValue(kind, out t)) return null;
            string key = kind + ":" + serial;
            lock (sync)
            {
                object board;
                if (!boards.TryGetValue(key, out board))
                {
                    board = Activator.CreateInstance(t, serial);
                    boards[key] = board;
                }
                return board;
            }
        }

        private static string ResourceName(SimBoardKindAttribute a, string serial)
        {
            return "USB0::0x" + a.VendorId.ToString("X4") + "::0x" + a.ProductId.ToString("X4") + "::" + serial + "::RAW";
        }

        /// <summary>The resource names of the attached USB boards.</summary>
        public static string[] ResourceNames()
        {
            List<string> names = new List<string>();
            foreach (KeyValuePair<string, string> e in Entries())
            {
                Type t;
                if (Kinds.TryGetValue(e.Key, out t) && typeof(SimBoard).IsAssignableFrom(t))
                    names.Add(ResourceName((SimBoardKindAttribute)Attribute.GetCustomAttribute(t, typeof(SimBoardKindAttribute)), e.Value));
            }
            return names.ToArray();
        }

        /// <summary>The board a resource name stands for, or null when it is not attached.</summary>
        public static SimBoard Open(string resourceName)
        {
            foreach (KeyValuePair<string, string> e in Entries())
            {
                Type t;
                if (!Kinds.TryGetValue(e.Key, out t) || !typeof(SimBoard).IsAssignableFrom(t)) continue;
                if (string.Equals(ResourceName((SimBoardKindAttribute)Attribute.GetCustomAttribute(t, typeof(SimBoardKindAttribute)), e.Value), resourceName, StringComparison.OrdinalIgnoreCase))
                    return (SimBoard)Get(e.Key, e.Value);
            }
            return null;
        }

        /// <summary>The attached radio boards (IOBOARD_SIM entries whose class implements ISimRadioDevice).</summary>
        public static ISimRadioDevice[] RadioDevices()
        {
            List<ISimRadioDevice> list = new List<ISimRadioDevice>();
            foreach (KeyValuePair<string, string> e in Entries())
            {
                ISimRadioDevice d = Get(e.Key, e.Value) as ISimRadioDevice;
                if (d != null) list.Add(d);
            }
            return list.ToArray();
        }

        /// <summary>Radio boards no RED2 board has paired with yet, in IOBOARD_SIM order.</summary>
        public static ISimRadioDevice[] UnpairedRadioDevices()
        {
            List<ISimRadioDevice> list = new List<ISimRadioDevice>();
            lock (sync)
            {
                foreach (ISimRadioDevice d in RadioDevices())
                    if (!boundRadios.Contains(d)) list.Add(d);
            }
            return list.ToArray();
        }

        /// <summary>Marks a radio board paired (true) or free again (false).</summary>
        public static void SetPaired(ISimRadioDevice device, bool paired)
        {
            lock (sync)
            {
                boundRadios.Remove(device);
                if (paired) boundRadios.Add(device);
            }
        }
    }
}
