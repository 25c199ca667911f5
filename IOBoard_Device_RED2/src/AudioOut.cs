/*
 * Each getter issues a fresh 6-byte control read and picks one byte. Each setter writes the new
 * value as wValue, with the byte's position in that state as wIndex: 0 for the amplifier, 1 and 2
 * for the sources, 3 and 4 for the volumes. Volume levels map onto byte bands.
 */
using System;
using PlugIn;

namespace IOBoard_Device_RED2
{
    /// <summary>
    /// The audio amplifier: on/off, a source and a volume per side, and the headphone jack.
    /// Every getter reads the board, so menus show the board's state.
    /// </summary>
    internal class AudioOut : global::PlugIn.IOBoardAudioOut
    {
        private Device USBDevice;
        private RED2UsbRaw device;

        private static readonly string[] sources = { "AWG1", "AWG2" };

        public AudioOut(Device USBDevice, RED2UsbRaw device)
        {
            this.USBDevice = USBDevice;
            this.device = device;
        }

        /// <summary>
        /// [amplifier, left source, right source, left volume, right volume, headphones]
        /// </summary>
        private byte[] State
        {
            // This is one USB request per access, so reading two fields costs two transfers.
            get { return device.ControlIn(0xC3, FirmwareCodes.AUDIO, 0, 0, 6); }
        }

        public bool Enabled
        {
            get { return State[0] == 1; }
            // wIndex 0 selects the amplifier switch.
            set { device.ControlOut(0x43, FirmwareCodes.AUDIO, (short)(value ? 1 : 0), 0); }
        }

        public VolumeSetting VolumeLeft
        {
            // VolumeLeft and VolumeRight use the same per-side byte setting as the Num properties.
            get { return ToSetting(VolumeLeftNum); }
            set { VolumeLeftNum = ToNum(value); }
        }

        public VolumeSetting VolumeRight
        {
            get { return ToSetting(VolumeRightNum); }
            set { VolumeRightNum = ToNum(value); }
        }

        public byte VolumeLeftNum
        {
            get { return State[3]; }
            set { device.ControlOut(0x43, FirmwareCodes.AUDIO, value, 3); }
        }

        public byte VolumeRightNum
        {
            get { return State[4]; }
            set { device.ControlOut(0x43, FirmwareCodes.AUDIO, value, 4); }
        }

        public string SourceLeft
        {
            // The modulo keeps any byte inside the list; for example, 3 gives "AWG2".
            get { return sources[State[1] % sources.Length]; }
            // The name must match a list entry exactly, case included, to send its index.
            set { device.ControlOut(0x43, FirmwareCodes.AUDIO, (short)Array.IndexOf(sources, value), 1); }
        }

        public string SourceRight
        {
            get { return sources[State[2] % sources.Length]; }
            set { device.ControlOut(0x43, FirmwareCodes.AUDIO, (short)Array.IndexOf(sources, value), 2); }
        }

        public string[] SourceListLeft
        {
            get { return sources; }
        }

        public string[] SourceListRight
        {
            get { return sources; }
        }

        public bool HeadphonesConnected
        {
            get { return State[5] == 1; }
        }

        /// <summary>
        /// The bands are 0 for mute, 1 to 85 for low, 86 to 170 for medium, and 171 to 255 for
        /// full.
        /// </summary>
        private static VolumeSetting ToSetting(byte num)
        {
            if (num == 0) return VolumeSetting.Mute;
            if (num <= 85) return VolumeSetting.Low;
            if (num <= 170) return VolumeSetting.Med;
            return VolumeSetting.Full;
        }

        /// <summary>
        /// Returns the top of each band, so a setting read back maps to itself; Low becomes 85,
        /// which reads as Low.
        /// </summary>
        private static byte ToNum(VolumeSetting setting)
        {
            switch (setting)
            {
                case VolumeSetting.Mute: return 0;
                case VolumeSetting.Low: return 85;
                case VolumeSetting.Med: return 170;
                // Full and any other enum value give 255.
                default: return 255;
            }
        }
    }
}
