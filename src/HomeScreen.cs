/*
 * Animates the home screen in each time it is enabled: the title drops from above and the five
 * buttons rise from below in a staggered order, one step per physics tick. Start caches the child
 * transforms and sets the Char, Diamond and Best prefs on first run. OnEnable also shows or hides
 * the banner ad and requests a full-screen ad. Escape hands off to BackPromote.
 */
using UnityEngine;

public class HomeScreen : MonoBehaviour {

	Transform GameTit,PlayBt,TutoBt,UnlockBt,RateBt,SettingBt;
	bool isStart;
	int Timer;
	void Start () {
		GameTit = transform.FindChild ("HomeTit").transform;
		PlayBt = transform.FindChild ("Buttons").transform.FindChild ("PlayButton").transform;
		TutoBt = transform.FindChild ("Buttons").transform.FindChild ("Tutorial").transform;
		UnlockBt = transform.FindChild ("Buttons").transform.FindChild ("Unlock").transform;
		RateBt = transform.FindChild ("Buttons").transform.FindChild ("Rate").transform;
		SettingBt = transform.FindChild ("Buttons").transform.FindChild ("Settings").transform;

		if (PlayerPrefs.GetInt ("Char") == 0) {
			PlayerPrefs.SetInt ("Char", 1);
			PlayerPrefs.SetInt ("Diamond", 0);
			PlayerPrefs.SetInt ("Best", 0);
			PlayerPrefs.Save ();
		}

	}

	void OnEnable()
	{
        //admob
        AD_Controller ADController = GameObject.FindObjectOfType<AD_Controller>();
        int wasLaunch = PlayerPrefs.GetInt("waslaunched");
        // The banner appears only when the waslaunched pref is above 3.
        if (wasLaunch > 3)
        {
            ADController.showBanner();
        }
        else
        {
            ADController.hideBanner();
        }
        ADController.showFullAD();

		// OnEnable can run before Start, so Start is called here to cache the transforms before
		// they are repositioned; this also repeats the first-run check.
		Start ();
		GameTit.localPosition = new Vector3 (0, 12, 0);
		PlayBt.localPosition = new Vector3 (0, -11, 0);
		TutoBt.localPosition = new Vector3 (0, -11, 0);
		UnlockBt.localPosition = new Vector3 (0, -11, 0);
		RateBt.localPosition = new Vector3 (0, -11, 0);
		SettingBt.localPosition = new Vector3 (0, -11, 0);
		isStart = true;
	}

    void Update()
    {
        if (Input.GetKeyDown(KeyCode.Escape))
        {
           BackPromote p = GameObject.FindObjectOfType<BackPromote>();
            p.QuitOrPromote();
        }
    }

	void FixedUpdate () {
		if (isStart) {
			Starting ();
		}
	}

	void Starting()
	{
		Timer++;
		// Each element moves 0.8 per tick for 11 ticks and then snaps to its final y. Starts are
		// staggered 3 ticks apart, so Settings finishes at tick 23 and tick 24 ends the animation.
		if (Timer < 12) {
			GameTit.localPosition -= new Vector3 (0, 0.8f, 0);
			PlayBt.localPosition += new Vector3 (0, 0.8f, 0);
			if (Timer == 11) {
				GameTit.localPosition = new Vector3 (0, 7f, 0);
				PlayBt.localPosition = new Vector3 (0, 3.5f, 0);
			}
		}
		if (Timer > 3 && Timer < 15) {
			TutoBt.localPosition += new Vector3 (0, 0.8f, 0);
			if (Timer == 14) {
				TutoBt.localPosition = new Vector3 (0, 1f, 0);
			}
		}
		if (Timer > 6 && Timer < 18) {
			UnlockBt.localPosition += new Vector3 (0, 0.8f, 0);
			if (Timer == 17) {
				UnlockBt.localPosition = new Vector3 (0, -1.5f, 0);
			}
		}

		if (Timer > 9 && Timer < 21) {
			RateBt.localPosition += new Vector3 (0, 0.8f, 0);
			if (Timer == 20) {
				RateBt.localPosition = new Vector3 (0, -4, 0);
			}
		}
		if (Timer > 12 && Timer < 24) {
			SettingBt.localPosition += new Vector3 (0, 0.8f, 0);
			if (Timer == 23) {
				SettingBt.localPosition = new Vector3 (0, -6.5f, 0);
			}
		}
		if (Timer == 24) {
			isStart = false;
			Timer = 0;
		}
	}
}
