/*
 * Bit flags: None is 0, the rest are single bits combinable with |.
 */
namespace Batch
{
    public enum IOSNotificationType {
        None = 0,
        Badge = 1 << 0,
        Sound = 1 << 1,
        Alert = 1 << 2
    }
}
