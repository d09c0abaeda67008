/*
 * Shows AdMob banner, interstitial and video ads, starts the Batch, Play Games and Soomla
 * services, and turns in-app purchases, Batch offers and a remote campaign file into rewards. The
 * PlayerPrefs key "NO_ADS" is the shared switch: once it is 1, no new banner or interstitial is
 * requested or shown. The is_fullad and is_videoad flags are set by the load callbacks and cleared
 * when an ad is shown, so each loaded ad is shown at most once. Awake requests ads before Start
 * registers the services and starts the campaign coroutine.
 */
using UnityEngine;
using System.Security.Cryptography;
using System.Collections;
using System.Collections.Generic;

using System;

using Batch;

using GoogleMobileAds;
using GoogleMobileAds.Api;

using UnityEngine.UI;
using Soomla;
using Soomla.Store;
using MiniJSON;

using GooglePlayGames;

public class AD_Controller : MonoBehaviour {

	private BannerView bannerView;
	private InterstitialAd interstitial;
	private InterstitialAd video;

	private bool is_banner = false;
	/// <summary>
	/// True when an interstitial is loaded and not yet shown, or when flg_promotead makes the
	/// promote panel stand in for it.
	/// </summary>
	public bool is_fullad = false;


	public BatchPlugin BatchPlugin;
	public InputField textinput;
	public Text text1;
	public GameObject removeads;

	public GameObject promote;
	public bool flg_promotead = false;

	public UnlockScreen unlockscreen;

	void Awake()
	{
		// GetInt returns 0 for a missing key, so a fresh install requests the banner.
		int noads = PlayerPrefs.GetInt("NO_ADS");
		if (noads == 0) {
			bannerView = new BannerView ("YOUR_ADMOB_BANNER_UNIT_ID", AdSize.SmartBanner, AdPosition.Bottom);
			AdRequest request = new AdRequest.Builder().Build();
			bannerView.LoadAd(request);
		}
		
		int launched = PlayerPrefs.GetInt ("waslaunched");

		// Skips the interstitial on first launch: the counter reads 0 and is stored as 1, and from
		// the second launch on it is above 0.
		if (launched > 0) {
			loadFullAD();
		}
		PlayerPrefs.SetInt ("waslaunched",launched+1);
		PlayerPrefs.Save ();

		
		loadVideoAD ();
	}

	void Start () {
		GooglePlayGames.PlayGamesPlatform.Activate ();
       
		BatchPlugin.Unlock.RedeemAutomaticOffer += BatchRedeemAutomaticOffer;
		Config config = new Config ();
		config.AndroidAPIKey = "YOUR_BATCH_API_KEY";
		BatchPlugin.StartPlugin (config);

		Social.localUser.Authenticate ((bool success) => {
		});

		SoomlaStore.Initialize (new MuffinRushAssets());
		StoreEvents.OnMarketPurchase += onMarketPurchase;
       
        StartCoroutine (CampainCheck());

	}

	void Update()
	{
		// remove text
		if (Input.GetMouseButtonDown(0)) {
			if (text1.enabled) text1.enabled = false;
		}
	}

	public void showBanner()
	{
		is_banner = true;
		int noads = PlayerPrefs.GetInt("NO_ADS");
		if (noads==1) return;
		if (bannerView != null) bannerView.Show ();
	}
	public void hideBanner()
	{
		is_banner = false;
		if (bannerView != null) bannerView.Hide ();
	}

	public void loadFullAD()
	{
		// With promotion on, no AdMob request is made; the flag lets showFullAD open the promote
		// panel instead.
		if (flg_promotead) {
			is_fullad = true;
			return;
		}

		// Keeps a loaded but unshown interstitial from being replaced by a new request.
		if (is_fullad) return;

		int noads = PlayerPrefs.GetInt("NO_ADS");
		if (noads==1) return;

		interstitial = new InterstitialAd ("YOUR_ADMOB_INTERSTITIAL_UNIT_ID");
		AdRequest request = new AdRequest.Builder().Build();
		interstitial.AdLoaded += onFullAdMobLoaded;
		interstitial.LoadAd(request);


	}

	/// <summary>
	/// Video loading ignores NO_ADS, because the video earns the player a reward rather than
	/// serving as a plain ad.
	/// </summary>
	public void loadVideoAD()
	{
		video = new InterstitialAd ("YOUR_ADMOB_VIDEO_UNIT_ID");
		AdRequest request = new AdRequest.Builder().Build();

		video.AdLoaded += onVideoAdMobLoaded;
		video.AdClosed += onVideoAdMobClosed;

		video.LoadAd(request);
	}

	private bool is_videoad = false;

	public void showVideoAD()
	{		
		if (!is_videoad) return;

		if (video.IsLoaded()) {
			video.Show();
			is_videoad = false;

			// The 100 Diamond reward is added as soon as Show is called, not when the video
			// closes.
			PlayerPrefs.SetInt("Diamond",PlayerPrefs.GetInt("Diamond")+100);
			PlayerPrefs.Save();
			unlockscreen.UpdateHearts();
			
		}
	}
	
	void onVideoAdMobClosed(object sender, EventArgs e)
	{
		// Each closed video is destroyed and a new one requested, so the next showVideoAD call has
		// an ad to show.
		video.Destroy();
		loadVideoAD();
	}

	void onVideoAdMobLoaded(object sender, EventArgs e)
	{		
		is_videoad = true;

	}

	void onFullAdMobLoaded(object sender, EventArgs e)
	{
		is_fullad = true;
		
	}
	
	public void showFullAD()
	{
		if (!is_fullad) return;

		// The promote check comes before the NO_ADS check, so the promote panel can still open
		// after ads are removed.
		if (flg_promotead) {
			promote.SetActive(true);
			promote.GetComponent<BackPromote>().ShowPromote();
			return;
		}

		int noads = PlayerPrefs.GetInt("NO_ADS");
		if (noads==1) return;

		if (interstitial.IsLoaded()) {
			interstitial.Show();
			is_fullad = false;
		
		}
	}

	private void BatchRedeemAutomaticOffer(Offer offer)
	{
        Dictionary<string, string> aparameters = offer.AdditionalParameters;
        // The indexer throws KeyNotFoundException if the offer has no "reward_message" parameter.
        string msgreward = aparameters ["reward_message"];

        foreach (Feature feature in offer.Features)
		{
			// The referencing string of the feature
			string reference = feature.Reference;
            if (reference == "NO_ADS") { 
				PlayerPrefs.SetInt("NO_ADS",1);
				PlayerPrefs.Save();

                text1.enabled = true;
                text1.text = msgreward;
                if (bannerView!=null) bannerView.Hide();
				
			
			}

		}

	}

	/// <summary>
	/// Fetches the campaign list; a matching available entry with "new" set to "no" removes ads on
	/// every check, but with "new" set to "yes" only while "old" is 0. "old" becomes 1 after any
	/// successful fetch, even when no entry matches.
	/// </summary>
	IEnumerator CampainCheck() {
						
		WWW www = new WWW (campainurl);
		yield return www;

		int old = PlayerPrefs.GetInt ("old");

		if (www.error == null) {
		
			// parse
			List<object> gList = Deserialize(www.text);
			
			foreach(object g in gList)
			{
				Dictionary<string, object> entry = (Dictionary<string, object>)g;
				string gameid = (string) entry["id"];
				string available = (string) entry["available"];
				string _new = (string) entry["new"];
				
				string msg = (string) entry["message"];
				// parse
				if(gameid == "com.zalretec.miaohighdive")
				{
					// available
					if(available == "yes")	
					{
						if ((_new == "yes" && old==0) || _new=="no") {//first time only
							PlayerPrefs.SetInt("NO_ADS",1);
							PlayerPrefs.Save();
							hideBanner();

							text1.enabled = true;
							text1.text = msg;
						}
					}
					break;
				}
				
				
				
				
			}

			
			PlayerPrefs.SetInt ("old", 1);
			PlayerPrefs.Save ();
		}
	}
	

	string campainurl = "http://promo.example/promote/campain.txt";


	List<object> Deserialize(string response) {
						
		var dict = Json.Deserialize(response) as Dictionary<string, object>;
		// parse field 
		object o;
		List<object> gList = new List<object>(); 
		// Returns an empty list when the text is not a JSON object or has no "data" key.
		if (dict != null && dict.TryGetValue("data", out o)) {
			gList = (List<object>) o;
		} 
		return gList;
	}


	// SOOMLA
	public void onMarketPurchase(PurchasableVirtualItem pvi, string payload, Dictionary<string,string> extra){
				
		// Matches purchases by item id; the no-ads good sets the same flag that Batch offers and
		// the campaign set.
		if ((pvi.ItemId).Equals (MuffinRushAssets.NO_ADS_LTVG.ItemId)) {
			PlayerPrefs.SetInt("NO_ADS",1);
			PlayerPrefs.Save();
			
			hideBanner();

			unlockscreen.SetNoAds();
		}


		if ((pvi.ItemId).Equals (MuffinRushAssets.TENMUFF_PACK.ItemId)) {

			
			// The currency pack adds 2000 to the "Diamond" pref, not the 10 muffins declared in
			// its definition.
			PlayerPrefs.SetInt("Diamond",PlayerPrefs.GetInt("Diamond")+2000);
			PlayerPrefs.Save();
			unlockscreen.UpdateHearts();
			
			
			
			
		}
		
	}


}
