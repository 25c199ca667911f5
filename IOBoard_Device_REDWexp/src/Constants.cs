/*
 * Byte codes for the board protocol: resource IDs that address packets, and command bytes that
 * begin a payload sent to a resource.
 */
namespace IOBoard_Device_REDWexp
{
    class Constants
    {
        public const byte RESOURCE_CONTROL = 1;
        public const byte RESOURCE_GPIO = 17; // = 0x11
        public const byte RESOURCE_ACCEL = 16; // = 0x10
        public const byte RESOURCE_RANGE = 19; // = 0x13

        public const byte GPIO_GET_DIGITAL_DIRECTIONS = 1;
        public const byte GPIO_GET_DIGITAL_STATES = 2;
        public const byte GPIO_SET_DIGITAL_DIRECTIONS = 3;
        public const byte GPIO_SET_DIGITAL_STATES = 4;
    }
}
