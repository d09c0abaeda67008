/*
 * When pressed, tells whichever of the tutorial, settings, unlock or lose screens is active to go
 * back, then hides itself. On enable it resets its sprite and places itself at height 9, 1.2 units
 * right of the camera-derived x.
 */
using UnityEngine;

public class BackButton : MonoBehaviour {

	public GameObject Home;
	public Sprite Sp1,Sp2;
	private Vector3 Point;

	private void OnEnable()
	{
		GetComponent<SpriteRenderer> ().sprite = Sp2;
		Point = Camera.main.ScreenToWorldPoint (Camera.main.transform.localPosition);
		transform.position = new Vector2 (Point.x + 1.2f, 9);
	}
	private void Update () {
	
	}

	private void OnMouseDown()
	{
		GetComponent<SpriteRenderer> ().sprite = Sp1;
		// Each check is independent, so one press reaches every one of these screens that is
		// active at the time.
		if (GameObject.Find ("TutoScreen")) {
			FindObjectOfType<TutoScreen> ().Backing ();
		}
		if (GameObject.Find ("SettingScreen")) {
			GameObject.Find ("SettingScreen").GetComponent<SettingScreen>().isBack = true;
		}
		if (GameObject.Find ("UnlockScreen")) {
			GameObject.Find ("UnlockScreen").GetComponent<UnlockScreen>().isBack = true;
		}
		if (GameObject.Find ("LoseScreen")) {
			GameObject.Find ("LoseScreen").GetComponent<LoseScreen>().Backing();
		}
		gameObject.SetActive (false);
	}
}
