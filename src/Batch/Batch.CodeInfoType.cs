/*
 * Eleven error-info codes, implicitly numbered 0 to 10, so inserting one shifts later values.
 */
namespace Batch
{
    public enum CodeErrorInfoType
    {
        OFFER_PAUSED,
        OFFER_ALREADY_ACQUIRED,
        ALREADY_CONSUMED,
        OFFER_CAPPED,
        OFFER_EXPIRED,
        UNKNOWN_CODE,
        MISSING_CONDITIONS,
        OFFER_UNSUPPORTED,
        OFFER_NOT_STARTED,
        USER_NOT_TARGETED,
        SERVER_ERROR
    }
}
