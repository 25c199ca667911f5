/*
 * Gives each signal one method that writes its settings as a single string.
 */
namespace IOBoard_Feature_ArbitraryWaveform
{
    interface ISerializeable
    {
        string Serialize();
    }
}
