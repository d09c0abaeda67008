/*
 * Animates the unlock screen in and out and sends the Escape key back to the previous screen.
 * OnEnable parks the title, the diamond counter, seven buttons and their seven labels off-screen,
 * and FixedUpdate then runs Starting, which slides them into place on a staggered schedule of
 * fixed steps. Escape sets isBack; once the slide-in has finished, Backing reverses the motion
 * over the same 26 ticks, then hides this screen and activates Home or Lose. The shared Timer
 * counts ticks for whichever animation is running.
 */
using UnityEngine;

public class UnlockScreen : MonoBehaviour {

    /// <summary>
    /// Looked up by child name in Start; the seven buttons sit under the "Buttons" child.
    /// </summary>
    private Transform Tit, Walter, Ninja, Zombie, Gary, Ads, D100, D2000, Hearts;

    /// <summary>
    /// Seven labels: Text[k] slides with the k-th button in the order walter, ninja, zombie, gary,
    /// noads, 100, 2000, so Text[4] belongs to noads. The array needs at least seven entries.
    /// </summary>
    public Transform[] Text;
    public GameObject Home, Lose, Back;
    internal bool isStart, isBack;
    /// <summary>
    /// Timer counts FixedUpdate ticks for the active animation; Check picks the screen shown after
    /// closing, 0 for Home and any other value for Lose.
    /// </summary>
    internal int Timer, Check;

	// Use this for initialization
	void Start () {

        this.Tit = this.transform.FindChild("Tit").transform;
        this.Hearts = this.transform.FindChild("Hearts");
        this.Walter = this.transform.FindChild("Buttons").transform.FindChild("walter").transform;
        this.Ninja = this.transform.FindChild("Buttons").transform.FindChild("ninja").transform;
        this.Zombie = this.transform.FindChild("Buttons").transform.FindChild("zombie").transform;
        this.Gary = this.transform.FindChild("Buttons").transform.FindChild("gary").transform;
        this.Ads = this.transform.FindChild("Buttons").transform.FindChild("noads").transform;
        this.D100 = this.transform.FindChild("Buttons").transform.FindChild("100").transform;
        this.D2000 = this.transform.FindChild("Buttons").transform.FindChild("2000").transform;
        // A stored NO_ADS of 1 hides the noads button and its label; any other value, including a
        // missing key read as 0, leaves them visible.
        int value = PlayerPrefs.GetInt("NO_ADS");
        if (value == 1)
        {
            SetNoAds();
        }
	}

    /// <summary>
    /// Each activation hides the banner, shows Back, refreshes the diamond count and parks every
    /// element before arming the slide-in. An AD_Controller must be present, because
    /// FindObjectOfType returns null otherwise and hideBanner would throw.
    /// </summary>
    void OnEnable()
    {
        AD_Controller adcontroller = GameObject.FindObjectOfType<AD_Controller>();
        adcontroller.hideBanner();
        Back.SetActive(true);
        // Unity calls OnEnable before Start on the first activation, so Start is called here to
        // fill the Transform fields before they are used; on later activations it only repeats the
        // lookups.
        Start();
        this.Hearts.GetComponent<TextMesh>().text = PlayerPrefs.GetInt("Diamond").ToString();
        // Start positions: the title and counter sit 12 units up, the buttons 10 units right in
        // rows 4 to -8 spaced by 2, and the labels 6 units left. Starting moves everything by
        // fixed steps from exactly these values.
        this.Tit.localPosition = new Vector3(0, 12f, 0);
        this.Hearts.localPosition = new Vector3(0, 12, 0);
        this.Walter.localPosition = new Vector3(10f, 4, 0);
        this.Ninja.localPosition = new Vector3(10f, 2, 0);
        this.Zombie.localPosition = new Vector3(10f, 0, 0);
        this.Gary.localPosition = new Vector3(10f, -2, 0);
        this.Ads.localPosition = new Vector3(10f, -4, 0);
        this.D100.localPosition = new Vector3(10f, -6, 0);
        this.D2000.localPosition = new Vector3(10f, -8, 0);
        for (int i = 0; i < 7; i++)
            this.Text[i].localPosition = new Vector3(-6, 0, 0);

        this.isStart = true;
    }

    // Update is called once per frame
    void Update () {
        if (Input.GetKeyDown(KeyCode.Escape))
        {
            this.isBack = true;
        }
	}
    /// <summary>
    /// The animation advances one step per physics tick, so its pace follows the fixed timestep
    /// rather than the frame rate.
    /// </summary>
    void FixedUpdate()
    {
        if (this.isStart == true)
            this.Starting();
        if (this.isBack == true && this.isStart == false)
            this.Backing();
    }
    /// <summary>
    /// Each element moves for 7 ticks, and each group starts 3 ticks after the previous one (ticks
    /// 1-7, 4-10, up to 19-25), then snaps to its final spot on its last tick. Example: walter goes
    /// from x 10 to 3 after seven steps of 1 and snaps to 2.5, its label goes from -6 to 1 and
    /// snaps to 0, and the title drops from 12 to 6.4 and snaps to 7.
    /// </summary>
    void Starting()
    {
        this.Timer++;
        if (this.Timer < 8)
        {
            this.Tit.localPosition -= new Vector3(0, 0.8f, 0);
            this.Walter.localPosition -= new Vector3(1, 0, 0);
            this.Text[0].localPosition += new Vector3(1, 0, 0);

            if (this.Timer == 7)
            {
                this.Tit.localPosition = new Vector3(0, 7f, 0);
                this.Walter.localPosition = new Vector3(2.5f, 4, 0);
                this.Text[0].localPosition = new Vector3(0, 0, 0);
            }
        }
        if (this.Timer > 3 && this.Timer < 11)
        {
            this.Ninja.localPosition -= new Vector3(1, 0, 0);
            this.Text[1].localPosition += new Vector3(1, 0, 0);
            this.Hearts.localPosition -= new Vector3(0, 0.8f, 0);
            if (this.Timer == 10)
            {
                this.Ninja.localPosition = new Vector3(2.5f, 2, 0);
                this.Text[1].localPosition = new Vector3(0, 0, 0);
                // The counter, which has dropped from 12 to 6.4, is snapped to (-0.8, 5.22).
                this.Hearts.localPosition = new Vector3(-0.8f, 5.22f, 0);
            }
        }
        if (this.Timer > 6 && this.Timer < 14)
        {
            this.Zombie.localPosition -= new Vector3(1, 0, 0);
            this.Text[2].localPosition += new Vector3(1, 0, 0);
            if (this.Timer == 13)
            {
                this.Zombie.localPosition = new Vector3(2.5f, 0, 0);
                this.Text[2].localPosition = new Vector3(0, 0, 0);
            }
        }
        if (this.Timer > 9 && this.Timer < 17)
        {
            this.Gary.localPosition -= new Vector3(1, 0, 0);
            this.Text[3].localPosition += new Vector3(1, 0, 0);
            if (this.Timer == 16)
            {
                this.Gary.localPosition = new Vector3(2.5f, -2, 0);
                this.Text[3].localPosition = new Vector3(0, 0, 0);
            }
        }
        if (this.Timer > 12 && this.Timer < 20)
        {
            this.Ads.localPosition -= new Vector3(1, 0, 0);
            this.Text[4].localPosition += new Vector3(1, 0, 0);
            if (this.Timer == 19)
            {
                this.Ads.localPosition = new Vector3(2.5f, -4, 0);
                this.Text[4].localPosition = new Vector3(0, 0, 0);
            }
        }
        if (this.Timer > 15 && this.Timer < 23)
        {
            this.D100.localPosition -= new Vector3(1, 0, 0);
            this.Text[5].localPosition += new Vector3(1, 0, 0);
            if (this.Timer == 22)
            {
                this.D100.localPosition = new Vector3(2.5f, -6, 0);
                this.Text[5].localPosition = new Vector3(0, 0, 0);
            }
        }
        if (this.Timer > 18 && this.Timer < 26)
        {
            this.D2000.localPosition -= new Vector3(1, 0, 0);
            this.Text[6].localPosition += new Vector3(1, 0, 0);
            if (this.Timer == 25)
            {
                this.D2000.localPosition = new Vector3(2.5f, -8, 0);
                this.Text[6].localPosition = new Vector3(0, 0, 0);
            }
        }
        // Timer is shared with Backing, so it must be back to 0 before an Escape slide starts. An
        // Escape pressed during the slide-in waits for it to end.
        if (this.Timer == 26)
        {
            this.isStart = false;
            this.Timer = 0;
        }

    }
    /// <summary>
    /// Reverses each step of Starting on the same schedule but without snapping, so elements end
    /// near, not at, their start positions: walter goes from 2.5 to 9.5 and its label from 0 to -7,
    /// both still off-screen. OnEnable resets them anyway before the next slide-in.
    /// </summary>
    void Backing()
    {
        this.Timer++;
        if (this.Timer < 8)
        {
            this.Tit.localPosition += new Vector3(0, 0.8f, 0);
            this.Walter.localPosition += new Vector3(1, 0, 0);
            this.Text[0].localPosition -= new Vector3(1, 0, 0);
        }
        if (this.Timer > 3 && this.Timer < 11)
        {
            this.Ninja.localPosition += new Vector3(1, 0, 0);
            this.Text[1].localPosition -= new Vector3(1, 0, 0);
            this.Hearts.localPosition += new Vector3(0, 0.8f, 0);
        }
        if (this.Timer > 6 && this.Timer < 14)
        {
            this.Zombie.localPosition += new Vector3(1, 0, 0);
            this.Text[2].localPosition -= new Vector3(1, 0, 0);
        }
        if (this.Timer > 9 && this.Timer < 17)
        {
            this.Gary.localPosition += new Vector3(1, 0, 0);
            this.Text[3].localPosition -= new Vector3(1, 0, 0);
        }
        if (this.Timer > 12 && this.Timer < 20)
        {
            this.Ads.localPosition += new Vector3(1, 0, 0);
            this.Text[4].localPosition -= new Vector3(1, 0, 0);
        }
        if (this.Timer > 15 && this.Timer < 23)
        {
            this.D100.localPosition += new Vector3(1, 0, 0);
            this.Text[5].localPosition -= new Vector3(1, 0, 0);
        }
        if (this.Timer > 18 && this.Timer < 26)
        {
            this.D2000.localPosition += new Vector3(1, 0, 0);
            this.Text[6].localPosition -= new Vector3(1, 0, 0);
        }
        if (this.Timer == 26)
        {
            // The flag and Timer are cleared before the screen deactivates, so the next OnEnable
            // starts again from Timer 0.
            this.isBack = false;
            this.Timer = 0;
            this.Back.SetActive(false);
            if (this.Check == 0)
                this.Home.SetActive(true);
            else this.Lose.SetActive(true);
            
            // Deactivating this object stops FixedUpdate calls until the screen is enabled again.
            this.gameObject.SetActive(false);

        }
    }
    /// <summary>
    /// Hides the noads button together with Text[4]; the hidden objects are still moved during the
    /// slides, with no visible effect.
    /// </summary>
    public void SetNoAds()
    {
        this.Text[4].gameObject.SetActive(false);
        this.Ads.gameObject.SetActive(false);
    }
    /// <summary>
    /// Rereads the balance into the counter, as OnEnable does, without re-running the slide-in.
    /// </summary>
    public void UpdateHearts()
    {
        this.Hearts.GetComponent<TextMesh>().text = PlayerPrefs.GetInt("Diamond").ToString();
    }
}
