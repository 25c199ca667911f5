/*
 * Link to one board: send and receive payloads by resource ID.
 */
namespace IOBoard_Device_REDWexp
{
    public interface ICommunication
    {
        void bTransmit(byte resourceID, byte[] data);
        byte[] bReceive(byte resourceID);
        short ID { get; }
    }
}
