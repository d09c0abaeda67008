// Stand-in for the Google Mobile Ads plug-in, written for this project (it is not Google's code).
// There is no ad network: every ad loads without fail and shows nothing but its line of output.
// Its events arrive on a later frame, as a network's would, never inside the call that caused them.
using System;
using System.Collections.Generic;
using GoogleMobileAds.Common;
using UnityEngine;

namespace GoogleMobileAds.Common
{
    /// <summary>Runs the ads' events in Update, at the earliest on the frame after they were raised.</summary>
    public class MobileAdsEventExecutor : MonoBehaviour
    {
        static MobileAdsEventExecutor instance;
        List<Action> raised = new List<Action>(), due = new List<Action>();

        public static void ExecuteInUpdate(Action action)
        {
            if (!instance) instance = new GameObject("MobileAdsMainThreadExecuter").AddComponent<MobileAdsEventExecutor>();
            instance.raised.Add(action);
        }

        void Update()
        {
            List<Action> run = due;
            due = raised;
            raised = new List<Action>();
            foreach (Action action in run) action();
        }
    }
}

namespace GoogleMobileAds.Api
{
    public class AdSize
    {
        public static readonly AdSize SmartBanner = new AdSize();
    }

    public class AdRequest
    {
        public class Builder
        {
            public AdRequest Build() => new AdRequest();
        }
    }

    public class BannerView
    {
        bool shown;

        public BannerView(string adUnitId, AdSize adSize, AdPosition position) { }

        public void LoadAd(AdRequest request) { }

        public void Show()
        {
            if (!shown) Console.WriteLine("[ads] banner shown");
            shown = true;
        }

        public void Hide()
        {
            if (shown) Console.WriteLine("[ads] banner hidden");
            shown = false;
        }
    }

    public class InterstitialAd
    {
        readonly string adUnitId;
        bool loaded;
        public event EventHandler<EventArgs> AdLoaded, AdClosed;

        public InterstitialAd(string adUnitId)
        {
            this.adUnitId = adUnitId;
        }

        public void LoadAd(AdRequest request) => MobileAdsEventExecutor.ExecuteInUpdate(() =>
        {
            loaded = true;
            AdLoaded?.Invoke(this, EventArgs.Empty);
        });

        public bool IsLoaded() => loaded;

        /// <summary>Releases the ad: it no longer shows nor raises its events.</summary>
        public void Destroy()
        {
            loaded = false;
            AdLoaded = AdClosed = null;
        }

        /// <summary>Shows a loaded ad once; the player closes it on a later frame.</summary>
        public void Show()
        {
            if (!loaded) return;
            loaded = false;
            Console.WriteLine("[ads] full-screen ad shown: " + adUnitId);
            MobileAdsEventExecutor.ExecuteInUpdate(() => AdClosed?.Invoke(this, EventArgs.Empty));
        }
    }
}
