/*
 * Six failure codes, 0 to 5, passed to redeem and restore failure handlers.
 */
namespace Batch
{
    public enum FailReason
    {
        NETWORK_ERROR,
        INVALID_API_KEY,
        DEACTIVATED_API_KEY,
        INVALID_CODE,
        UNEXPECTED_ERROR,
        MISMATCH_CONDITIONS
    }
}
