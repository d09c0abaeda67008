// Stand-in for the parts of the Batch SDK that src/Batch lacks, written for this project (it is
// not Batch's code). There is no Batch server and no native plug-in behind the Bridge: the plug-in
// never redeems an offer by itself; only a test's own call to OnRedeemAutomaticOffer delivers one.
using System.Collections.Generic;
using Batch.Internal;
using UnityEngine;

namespace Batch.Internal
{
    /// <summary>Where the modules' calls would reach the native plug-in; here it only keeps the config.</summary>
    internal class Bridge
    {
        internal Config config;

        internal void Start(Config config) => this.config = config;
    }
}

namespace Batch
{
    public class BatchPlugin : MonoBehaviour
    {
        readonly Bridge bridge = new Bridge();
        UnlockModule unlock;

        public UnlockModule Unlock => unlock ??= new UnlockModule(bridge);

        public void StartPlugin(Config config) => bridge.Start(config);
    }

    public class UnlockModule : ModuleBase
    {
        public event RedeemAutomaticOfferHandler RedeemAutomaticOffer;

        internal UnlockModule(Bridge bridge) : base(bridge) { }

        /// <summary>The plug-in's callback for an offer redeemed automatically.</summary>
        public void OnRedeemAutomaticOffer(Offer offer) => RedeemAutomaticOffer?.Invoke(offer);
    }

    public class Offer
    {
        public Dictionary<string, string> AdditionalParameters = new Dictionary<string, string>();
        public List<Feature> Features = new List<Feature>();
    }

    public class Feature
    {
        public string Reference;
    }

    public class CodeErrorInfo { }

    public class Interstitial
    {
        public Interstitial(string placement) { }
    }
}
