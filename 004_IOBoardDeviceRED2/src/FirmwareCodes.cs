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
    }
}
