namespace IOBoard_Device_RED2
{
    /// <summary>
    /// Request codes for the wireless communication topics
    /// </summary>
    internal class FirmwareCodes
    {
        /// <summary>
        /// Used to enable or disable a low level communication topic
        /// </summary>
        public const short TOPIC_ENABLE = 0x80;
        /// <summary>
        /// Used to select the channel of a communication topic
        /// </summary>
        public const short TOPIC_CHANNEL = 0x81;
        /// <summary>
        /// Used to set up a device of the wireless link
        /// </summary>
        public const short TOPIC_DEVICES = 0x82;
        /// <summary>
        /// Serial wireless communication topic
        /// </summary>
        public const short TOPIC_SERIAL_COM = 0x83;
        /// <summary>
        /// Analog out samples: value = channel, index = transfer number (AO_BLOCK_SAMPLES each), data = 16-bit DAC codes
        /// </summary>
        public const short AO_DATA = 0x51;
        /// <summary>
        /// Analog out settings: index = (setting &lt;&lt; 4) | channel; setting 0 = length (commits the written blocks),
        /// 1 = looping, 2 = sample rate divisor of the 1 MHz DAC clock
        /// </summary>
        public const short AO_CONFIG = 0x52;
        /// <summary>
        /// Audio amplifier: index 0 enable, 1 left source, 2 right source, 3 left volume, 4 right volume;
        /// read: amplifier, sources, volumes, headphones
        /// </summary>
        public const short AUDIO = 0x70;
        public const int AO_BLOCK_SAMPLES = 256;
    }
}
