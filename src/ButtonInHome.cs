/*
 * A home-menu button. On press it swaps its sprite and plays sound 0; the Rate button instead
 * opens an external page without sliding. For the other buttons, a per-frame slide pushes the
 * title up and the five buttons down in a staggered order. The slide then restores the layout,
 * hides the home screen and opens the screen chosen by this button's name.
 */
using UnityEngine;

public class ButtonInHome : MonoBehaviour {

	public Transform[] Button;
	public GameObject PlayingScreen,TutoScreen,UnlockScreen,SettingScreen;
	public Sprite Sp1,Sp2;
	bool isClick;
	int Timer;
	void Start () {
		
	}

	void Update () {
		if (isClick) {
			MovingButton ();
		}
	}

	void OnMouseDown()
	{
        if (this.name == "Rate")
        {
            Application.OpenURL("market://details?id=com.zalretec.highdive");
        }
        else
        {
            isClick = true;
        }
        if (PlayerPrefs.GetString ("Sound") == "1") {
			AudioManager.PlaySound_ (0);
		}
		GetComponent<SpriteRenderer> ().sprite = Sp1;
	}

	void OnMouseUp()
	{
		GetComponent<SpriteRenderer> ().sprite = Sp2;
	}

	void MovingButton()
	{
		Timer++;
		GameObject.Find ("HomeTit").transform.position += new Vector3 (0, 0.5f, 0);
		// Button[4] moves from frame 1 and each lower index starts three frames later, so
		// Button[0] starts at frame 13; everything resets at frame 35.
		if (Timer > 0) {
			Button [4].position -= new Vector3 (0, 0.8f, 0);
		}
		if (Timer > 3) {
			Button [3].position -= new Vector3 (0, 0.8f, 0);
		}
		if (Timer > 6) {
			Button [2].position -= new Vector3 (0, 0.8f, 0);
		}
		if (Timer > 9) {
			Button [1].position -= new Vector3 (0, 0.8f, 0);
		}
		if (Timer > 12) {
			Button [0].position -= new Vector3 (0, 0.8f, 0);
		}
		if (Timer == 35) {
			Timer = 0;
			isClick = false;
			GameObject.Find ("HomeTit").transform.position = new Vector3 (0, 7.42f, 0);
			for (int i = 0; i < 5; i++) {
				// Restores the buttons at y 3.5, 1, -1.5, -4 and -6.5.
				Button [i].position = new Vector3 (0, 3.5f - i * 2.5f, 0);
			}
			CallFunction ();
		}
	}

	void CallFunction()
	{
		// Hides the grandparent, the object holding this button's parent.
		transform.parent.transform.parent.gameObject.SetActive (false);
		if (this.name == "PlayButton") {
			// If FirstPlay was never set, Play opens the tutorial screen instead of the game.
			if (PlayerPrefs.GetString ("FirstPlay") == string.Empty) {
				TutoScreen.SetActive (true);
			} else {
				PlayingScreen.SetActive (true);
			}
		}
		if (this.name == "Tutorial") {
			TutoScreen.SetActive (true);
		}
		if (this.name == "Unlock") {
			UnlockScreen.SetActive (true);
			UnlockScreen.GetComponent<UnlockScreen> ().Check = 0;
		}
		if (this.name == "Settings") {
			SettingScreen.SetActive (true);
		}
	}
}
