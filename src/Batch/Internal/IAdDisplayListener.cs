/*
 * Internal contract of five parameterless notification methods for ad display events.
 */
namespace Batch.Internal
{
    internal interface IAdDisplayListener
    {
        void FireNoAdDisplayed();

        void FireAdDisplayed();

        void FireAdClosed();

        void FireAdCancelled();

        void FireAdClicked();
    }
}
