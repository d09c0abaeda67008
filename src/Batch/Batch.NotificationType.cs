/*
 * Bit flags: None is 0, four single bits (1 to 8) combinable with |.
 */
namespace Batch
{
    public enum AndroidNotificationType
    {
        None = 0,
        Sound = 1 << 0,
        Vibrate = 1 << 1,
        Lights = 1 << 2,
        Alert = 1 << 3
    }
}
