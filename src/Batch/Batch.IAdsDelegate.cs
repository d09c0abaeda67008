/*
 * Callback signatures that take a placement string; two are marked Obsolete, so any use of them
 * produces build warnings.
 */
using System;

namespace Batch
{
    public delegate void InterstitialReadyHandler(string placement);
    
    [Obsolete("Use InterstitialReadyHandler")]
    public delegate void AdAvailableForPlacementHandler(string placement);

    public delegate void FailedToLoadInterstitialHandler(string placement);

    [Obsolete("Use FailedToLoadInterstitialForPlacementHandler")]
    public delegate void FailedToLoadAdForPlacementHandler(string placement);
}
