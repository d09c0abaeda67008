/*
 * Drives one button of the unlock screen, with behaviour chosen by the GameObject's name. The four
 * character buttons (walter, ninja, zombie, gary) select or buy a character, while noads, 100,
 * 2000, YES and NO start purchases, show a video ad or close a panel. All state lives in
 * PlayerPrefs: the int "Char" holds the selected character 1 to 4, a non-empty string under
 * "ninja", "zombie" or "gary" marks that character as owned, and "Diamond" is the currency
 * balance. OnEnable rebuilds labels and sprites from those keys, and OnMouseDown runs
 * CallFunction, which writes the keys and repaints the affected buttons. The code treats Button
 * indexes 0 to 3 as the walter, ninja, zombie and gary buttons, matching the key it checks for
 * each.
 */
using UnityEngine;

/// <summary>
/// Walter has no ownership key and no price, so it is always selectable; the other three cost 250,
/// 500 and 1000 diamonds.
/// </summary>
public class UnlockButton : MonoBehaviour {

    /// <summary>
    /// Sibling buttons indexed 0 walter, 1 ninja, 2 zombie, 3 gary. Any instance that runs a branch
    /// touching them needs all four entries set, or indexing throws IndexOutOfRangeException;
    /// OnEnable does this on every instance, including the non-character buttons, whenever Char is
    /// 1 to 4.
    /// </summary>
    public GameObject[] Button;
    /// <summary>
    /// Confirm is activated when a character is unaffordable; Hearts must carry a TextMesh, which
    /// is rewritten with the balance after a purchase.
    /// </summary>
    public GameObject Confirm, Hearts;
    /// <summary>
    /// Light marks the active character or a released button; Dark marks selectable characters and
    /// a pressed or failed button.
    /// </summary>
    public Sprite Dark, Light;	
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
        
	   }
    /// <summary>
    /// Restores the on-screen state from PlayerPrefs each time the button is enabled. A missing
    /// "Char" reads as 0, so no branch runs and nothing is marked ACTIVE. Each instance marks only
    /// itself ACTIVE and marks the other owned characters SELECT, so once every character button is
    /// enabled the whole row agrees; unowned buttons keep their price display.
    /// </summary>
    void OnEnable()
    {

        // Walter is selected: Button[0] is walter itself, so only the owned others are reset here.
        if (PlayerPrefs.GetInt("Char") == 1)
        {
            if (this.name == "walter")
            {
                // The object must have a "Text" child with a TextMesh, since FindChild returns
                // null when the child is missing and the chained call would then throw.
                this.transform.FindChild("Text").GetComponent<TextMesh>().text = "ACTIVE";
                this.GetComponent<SpriteRenderer>().sprite = Light;
                
            }
            // GetString returns an empty string for a missing key, so empty means not owned and
            // any stored value means owned.
            if (PlayerPrefs.GetString("ninja") != string.Empty)
            {
                this.Button[1].transform.FindChild("Text").GetComponent<TextMesh>().text = "SELECT";
                this.Button[1].GetComponent<SpriteRenderer>().sprite = Dark;
            }
            if (PlayerPrefs.GetString("zombie") != string.Empty)
            {
                this.Button[2].transform.FindChild("Text").GetComponent<TextMesh>().text = "SELECT";
                this.Button[2].GetComponent<SpriteRenderer>().sprite = Dark;
            }
            if (PlayerPrefs.GetString("gary") != string.Empty)
            {
                this.Button[3].transform.FindChild("Text").GetComponent<TextMesh>().text = "SELECT";
                this.Button[3].GetComponent<SpriteRenderer>().sprite = Dark;
            }
        }
        // Walter is always owned, so Button[0] is reset to SELECT without a check whenever another
        // character is selected.
        if (PlayerPrefs.GetInt("Char") == 2)
        {
            this.Button[0].transform.FindChild("Text").GetComponent<TextMesh>().text = "SELECT";
            this.Button[0].GetComponent<SpriteRenderer>().sprite = Dark;
            if (this.name == "ninja")
            {
                this.transform.FindChild("Text").GetComponent<TextMesh>().text = "ACTIVE";
                this.GetComponent<SpriteRenderer>().sprite = Light;
            }
            if (PlayerPrefs.GetString("zombie") != string.Empty)
            {
                this.Button[2].transform.FindChild("Text").GetComponent<TextMesh>().text = "SELECT";
                this.Button[2].GetComponent<SpriteRenderer>().sprite = Dark;
            }
            if (PlayerPrefs.GetString("gary") != string.Empty)
            {
                this.Button[3].transform.FindChild("Text").GetComponent<TextMesh>().text = "SELECT";
                this.Button[3].GetComponent<SpriteRenderer>().sprite = Dark;
            }
        }
        // Zombie is selected: zombie marks itself ACTIVE, so Button[2] is skipped and only owned
        // ninja and gary are reset.
        if (PlayerPrefs.GetInt("Char") == 3)
        {
            this.Button[0].transform.FindChild("Text").GetComponent<TextMesh>().text = "SELECT";
            this.Button[0].GetComponent<SpriteRenderer>().sprite = Dark;
            if (this.name == "zombie")
            {
                this.transform.FindChild("Text").GetComponent<TextMesh>().text = "ACTIVE";
                this.GetComponent<SpriteRenderer>().sprite = Light;
            }
            if (PlayerPrefs.GetString("ninja") != string.Empty)
            {
                this.Button[1].transform.FindChild("Text").GetComponent<TextMesh>().text = "SELECT";
                this.Button[1].GetComponent<SpriteRenderer>().sprite = Dark;
            }
            if (PlayerPrefs.GetString("gary") != string.Empty)
            {
                this.Button[3].transform.FindChild("Text").GetComponent<TextMesh>().text = "SELECT";
                this.Button[3].GetComponent<SpriteRenderer>().sprite = Dark;
            }
        }
        // Gary is selected: Button[3] is skipped for the same reason.
        if (PlayerPrefs.GetInt("Char") == 4)
        {
            this.Button[0].transform.FindChild("Text").GetComponent<TextMesh>().text = "SELECT";
            this.Button[0].GetComponent<SpriteRenderer>().sprite = Dark;
            if (this.name == "gary")
            {
                this.transform.FindChild("Text").GetComponent<TextMesh>().text = "ACTIVE";
                this.GetComponent<SpriteRenderer>().sprite = Light;
            }
            if (PlayerPrefs.GetString("ninja") != string.Empty)
            {
                this.Button[1].transform.FindChild("Text").GetComponent<TextMesh>().text = "SELECT";
                this.Button[1].GetComponent<SpriteRenderer>().sprite = Dark;
            }
            if (PlayerPrefs.GetString("zombie") != string.Empty)
            {
                this.Button[2].transform.FindChild("Text").GetComponent<TextMesh>().text = "SELECT";
                this.Button[2].GetComponent<SpriteRenderer>().sprite = Dark;
            }
        }
        // Owned characters lose the "diamond" price icon and have their label moved to y = -0.15,
        // the same layout CallFunction applies right after a purchase; this runs whichever
        // character is selected.
        if (this.name == "ninja" && PlayerPrefs.GetString("ninja") != string.Empty)
        {
            this.transform.FindChild("diamond").gameObject.SetActive(false);
            this.transform.FindChild("Text").localPosition = new Vector3(0, -0.15f, 0);
        }
        if (this.name == "zombie" && PlayerPrefs.GetString("zombie") != string.Empty)
        {
            this.transform.FindChild("diamond").gameObject.SetActive(false);
            this.transform.FindChild("Text").localPosition = new Vector3(0, -0.15f, 0);
        }
        if (this.name == "gary" && PlayerPrefs.GetString("gary") != string.Empty)
        {
            this.transform.FindChild("diamond").gameObject.SetActive(false);
            this.transform.FindChild("Text").localPosition = new Vector3(0, -0.15f, 0);
        }
           }



    /// <summary>
    /// The action fires on press, not on release; OnMouseUp only restores the sprite for the
    /// non-character buttons.
    /// </summary>
    void OnMouseDown()
    {
        AudioManager.PlaySound_(0);
        this.CallFunction();
    }
    /// <summary>
    /// Only these four buttons get Light back on release, so they show Dark while held; a character
    /// button keeps whatever sprite CallFunction set, for example Dark after a failed purchase.
    /// </summary>
    void OnMouseUp()
    {
        if (this.name == "100" || this.name == "2000" || this.name == "YES" || this.name == "NO")
            this.GetComponent<SpriteRenderer>().sprite = Light;
    }
    /// <summary>
    /// Dispatches on the object's name. The checked names are all distinct, so at most one block
    /// runs per click. Character branches select an owned character, buy it when the balance covers
    /// the price, or open Confirm; the purchase branches pass the request to Soomla or
    /// AD_Controller.
    /// </summary>
    void CallFunction()
    {

        // CHARACTERS //
        if (this.name == "walter")
        {
            // Walter needs no purchase: it becomes ACTIVE, is stored as Char 1, and every owned
            // character is reset to SELECT.
            this.transform.FindChild("Text").GetComponent<TextMesh>().text = "ACTIVE";
            this.GetComponent<SpriteRenderer>().sprite = Light;
            PlayerPrefs.SetInt("Char", 1);

            if (PlayerPrefs.GetString("ninja") != string.Empty)
            {
                this.Button[1].transform.FindChild("Text").GetComponent<TextMesh>().text = "SELECT";
                this.Button[1].GetComponent<SpriteRenderer>().sprite = Dark;
            }
            if (PlayerPrefs.GetString("zombie") != string.Empty)
            {
                this.Button[2].transform.FindChild("Text").GetComponent<TextMesh>().text = "SELECT";
                this.Button[2].GetComponent<SpriteRenderer>().sprite = Dark;
            }
            if (PlayerPrefs.GetString("gary") != string.Empty)
            {
                this.Button[3].transform.FindChild("Text").GetComponent<TextMesh>().text = "SELECT";
                this.Button[3].GetComponent<SpriteRenderer>().sprite = Dark;
            }

        }
        if (this.name == "ninja")
        {
            // Ninja is not yet owned and costs 250 diamonds. With exactly 250 the purchase goes
            // through and leaves 0; with 249 Confirm opens and nothing is written.
            if (PlayerPrefs.GetString("ninja") == string.Empty)
            {
                if (PlayerPrefs.GetInt("Diamond") < 250)
                {
                    // Confirm opens and this button stays Dark, because OnMouseUp does not restore
                    // character buttons.
                    this.Confirm.SetActive(true);
                    this.GetComponent<SpriteRenderer>().sprite = Dark;
                }
                else
                {

                    // Example: a balance of 300 becomes 50 and Hearts shows 50. Char then becomes
                    // 2 and "ninja" is set to "1", which OnEnable and later clicks read as owned.
                    PlayerPrefs.SetInt("Diamond", PlayerPrefs.GetInt("Diamond") - 250);
                    this.Hearts.GetComponent<TextMesh>().text = PlayerPrefs.GetInt("Diamond").ToString();

                    PlayerPrefs.SetInt("Char", 2);
                    PlayerPrefs.SetString("ninja", "1");

                    // The label is lowered and the price icon hidden, matching the owned layout
                    // that OnEnable applies on later visits.
                    this.transform.FindChild("Text").localPosition = new Vector3(0, -0.15f, 0);
                    this.transform.FindChild("Text").GetComponent<TextMesh>().text = "ACTIVE";
                    this.transform.FindChild("diamond").gameObject.SetActive(false);
                    this.GetComponent<SpriteRenderer>().sprite = Light;
                    // Walter's button is reset unconditionally; zombie and gary are reset only if
                    // bought, so unowned buttons keep showing their price.
                    this.Button[0].transform.FindChild("Text").GetComponent<TextMesh>().text = "SELECT";
                    this.Button[0].GetComponent<SpriteRenderer>().sprite = Dark;
                    if (PlayerPrefs.GetString("zombie") != string.Empty)
                    {
                        this.Button[2].transform.FindChild("Text").GetComponent<TextMesh>().text = "SELECT";
                        this.Button[2].GetComponent<SpriteRenderer>().sprite = Dark;
                    }
                    if (PlayerPrefs.GetString("gary") != string.Empty)
                    {
                        this.Button[3].transform.FindChild("Text").GetComponent<TextMesh>().text = "SELECT";
                        this.Button[3].GetComponent<SpriteRenderer>().sprite = Dark;
                    }
                }
            }
            else
            {
                // Ninja is already owned: selecting it only switches Char to 2 and repaints; no
                // diamonds are charged.
                PlayerPrefs.SetInt("Char", 2);
                this.transform.FindChild("Text").GetComponent<TextMesh>().text = "ACTIVE";
                this.GetComponent<SpriteRenderer>().sprite = Light;
                this.Button[0].transform.FindChild("Text").GetComponent<TextMesh>().text = "SELECT";
                this.Button[0].GetComponent<SpriteRenderer>().sprite = Dark;
                if (PlayerPrefs.GetString("zombie") != string.Empty)
                {
                    this.Button[2].transform.FindChild("Text").GetComponent<TextMesh>().text = "SELECT";
                    this.Button[2].GetComponent<SpriteRenderer>().sprite = Dark;
                }
                if (PlayerPrefs.GetString("gary") != string.Empty)
                {
                    this.Button[3].transform.FindChild("Text").GetComponent<TextMesh>().text = "SELECT";
                    this.Button[3].GetComponent<SpriteRenderer>().sprite = Dark;
                }
            }
        }
        if (this.name == "zombie")
        {
            if (PlayerPrefs.GetString("zombie") == string.Empty)
            {
                // Zombie costs 500 diamonds; the flow mirrors ninja, with Char 3 and the key
                // "zombie".
                if (PlayerPrefs.GetInt("Diamond") < 500)
                {
                    this.Confirm.SetActive(true);
                    this.GetComponent<SpriteRenderer>().sprite = Dark;
                }
                else
                {
                    // Example: 1200 diamonds drop to 700 here.
                    PlayerPrefs.SetInt("Diamond", PlayerPrefs.GetInt("Diamond") - 500);
                    this.Hearts.GetComponent<TextMesh>().text = PlayerPrefs.GetInt("Diamond").ToString();

                    PlayerPrefs.SetInt("Char", 3);
                    PlayerPrefs.SetString("zombie", "1");

                    this.transform.FindChild("Text").localPosition = new Vector3(0, -0.15f, 0);
                    this.transform.FindChild("Text").GetComponent<TextMesh>().text = "ACTIVE";
                    this.transform.FindChild("diamond").gameObject.SetActive(false);
                    this.GetComponent<SpriteRenderer>().sprite = Light;
                    this.Button[0].transform.FindChild("Text").GetComponent<TextMesh>().text = "SELECT";
                    this.Button[0].GetComponent<SpriteRenderer>().sprite = Dark;
                    if (PlayerPrefs.GetString("ninja") != string.Empty)
                    {
                        this.Button[1].transform.FindChild("Text").GetComponent<TextMesh>().text = "SELECT";
                        this.Button[1].GetComponent<SpriteRenderer>().sprite = Dark;
                    }
                    if (PlayerPrefs.GetString("gary") != string.Empty)
                    {
                        this.Button[3].transform.FindChild("Text").GetComponent<TextMesh>().text = "SELECT";
                        this.Button[3].GetComponent<SpriteRenderer>().sprite = Dark;
                    }
                }
            }
            else
            {
                // Zombie is already owned: this is the same repaint as ninja, but the siblings are
                // reset before Char is set to 3. The order has no effect because nothing in
                // between reads Char.
                this.Button[0].transform.FindChild("Text").GetComponent<TextMesh>().text = "SELECT";
                this.Button[0].GetComponent<SpriteRenderer>().sprite = Dark;
                if (PlayerPrefs.GetString("ninja") != string.Empty)
                {
                    this.Button[1].transform.FindChild("Text").GetComponent<TextMesh>().text = "SELECT";
                    this.Button[1].GetComponent<SpriteRenderer>().sprite = Dark;
                }
                if (PlayerPrefs.GetString("gary") != string.Empty)
                {
                    this.Button[3].transform.FindChild("Text").GetComponent<TextMesh>().text = "SELECT";
                    this.Button[3].GetComponent<SpriteRenderer>().sprite = Dark;
                }
                PlayerPrefs.SetInt("Char", 3);
                this.transform.FindChild("Text").GetComponent<TextMesh>().text = "ACTIVE";
                this.GetComponent<SpriteRenderer>().sprite = Light;
            }
        }
        if (this.name == "gary")
        {
            if (PlayerPrefs.GetString("gary") == string.Empty)
            {
                // Gary costs 1000 diamonds and is stored as Char 4 with the key "gary"; a balance
                // of 999 opens Confirm.
                if (PlayerPrefs.GetInt("Diamond") < 1000)
                {
                    this.Confirm.SetActive(true);
                    this.GetComponent<SpriteRenderer>().sprite = Dark;
                }
                else
                {
                    // Example: 1000 diamonds leave exactly 0 after this deduction.
                    PlayerPrefs.SetInt("Diamond", PlayerPrefs.GetInt("Diamond") - 1000);
                    this.Hearts.GetComponent<TextMesh>().text = PlayerPrefs.GetInt("Diamond").ToString();

                    PlayerPrefs.SetInt("Char", 4);
                    PlayerPrefs.SetString("gary", "1");

                    this.transform.FindChild("Text").localPosition = new Vector3(0, -0.15f, 0);
                    this.transform.FindChild("Text").GetComponent<TextMesh>().text = "ACTIVE";
                    this.transform.FindChild("diamond").gameObject.SetActive(false);
                    this.GetComponent<SpriteRenderer>().sprite = Light;
                    this.Button[0].transform.FindChild("Text").GetComponent<TextMesh>().text = "SELECT";
                    this.Button[0].GetComponent<SpriteRenderer>().sprite = Dark;
                    if (PlayerPrefs.GetString("ninja") != string.Empty)
                    {
                        this.Button[1].transform.FindChild("Text").GetComponent<TextMesh>().text = "SELECT";
                        this.Button[1].GetComponent<SpriteRenderer>().sprite = Dark;
                    }
                    if (PlayerPrefs.GetString("zombie") != string.Empty)
                    {
                        this.Button[2].transform.FindChild("Text").GetComponent<TextMesh>().text = "SELECT";
                        this.Button[2].GetComponent<SpriteRenderer>().sprite = Dark;
                    }
                }
            }
            else
            {
                // Gary is already owned: reselecting sets Char 4 with no charge.
                PlayerPrefs.SetInt("Char", 4);
                this.transform.FindChild("Text").GetComponent<TextMesh>().text = "ACTIVE";
                this.GetComponent<SpriteRenderer>().sprite = Light;
                this.Button[0].transform.FindChild("Text").GetComponent<TextMesh>().text = "SELECT";
                this.Button[0].GetComponent<SpriteRenderer>().sprite = Dark;
                if (PlayerPrefs.GetString("ninja") != string.Empty)
                {
                    this.Button[1].transform.FindChild("Text").GetComponent<TextMesh>().text = "SELECT";
                    this.Button[1].GetComponent<SpriteRenderer>().sprite = Dark;
                }
                if (PlayerPrefs.GetString("zombie") != string.Empty)
                {
                    this.Button[2].transform.FindChild("Text").GetComponent<TextMesh>().text = "SELECT";
                    this.Button[2].GetComponent<SpriteRenderer>().sprite = Dark;
                }
            }

        }




        // PURCHASE EVENTS//
        if (this.name == "noads")
        {
            // Starts the Soomla purchase of the no-ads item. This method does not check the
            // outcome, and the button shows Dark until OnMouseUp restores Light.
            Soomla.Store.StoreInventory.BuyItem(MuffinRushAssets.NO_ADS_LTVG.ItemId);
            this.GetComponent<SpriteRenderer>().sprite = Dark;
        }
        if (this.name == "100")
        {
           // FindObjectOfType returns null when no active AD_Controller exists, and the next call
           // would then throw, so the scene needs one.
           AD_Controller adcontroller = GameObject.FindObjectOfType<AD_Controller>();
           adcontroller.showVideoAD();
            this.GetComponent<SpriteRenderer>().sprite = Dark;
        }
        if (this.name == "2000")
        {
            // Buys TENMUFF_PACK, the same item the YES button buys.
            Soomla.Store.StoreInventory.BuyItem(MuffinRushAssets.TENMUFF_PACK.ItemId);
            this.GetComponent<SpriteRenderer>().sprite = Dark;
        }
        if (this.name == "YES")
        {
            Soomla.Store.StoreInventory.BuyItem(MuffinRushAssets.TENMUFF_PACK.ItemId);
            // YES also hides its parent object, closing the panel that holds it once the purchase
            // has started.
            this.transform.parent.gameObject.SetActive(false);
            this.GetComponent<SpriteRenderer>().sprite = Dark;
        }
        if (this.name == "NO")
        {
            // NO closes the same parent panel without buying anything.
            this.transform.parent.gameObject.SetActive(false);
            this.GetComponent<SpriteRenderer>().sprite = Dark;
        }
    }
}
