/*
 * Four ad error codes, valued 0 to 3 in declaration order.
 */
using Batch.Internal;

namespace Batch
{
    public enum AdsError
    {
        NETWORK_ERROR,
        NO_AD_AVAILABLE,
        UNKNOWN_PLACEMENT,
        UNEXPECTED_ERROR
    }
}
