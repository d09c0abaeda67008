/*
 * Chooses its role by object name: toggle music, toggle sound effects, or open the platform
 * leaderboard. Both settings live in PlayerPrefs as the strings "1" and "0". On enable, the stored
 * state is shown as ON or OFF text plus a sprite, Sp1 for on and Sp2 for off. On press, ButtonFunc
 * flips the value, updates the same text and sprite, and starts or stops music as needed.
 */
using UnityEngine;
using UnityEngine.SocialPlatforms; 

public class SettingButton : MonoBehaviour {
	public Sprite Sp1,Sp2;

	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	void OnEnable () {


		if(this.name == "MusicButton"){
			// Any stored value other than "1", including a key never set, shows as off.
			if(PlayerPrefs.GetString("Music")=="1"){
				transform.FindChild("Text").GetComponent<TextMesh>().text = "ON";
				this.GetComponent<SpriteRenderer>().sprite = Sp1;
			}else{
				transform.FindChild("Text").GetComponent<TextMesh>().text = "OFF";
				this.GetComponent<SpriteRenderer>().sprite = Sp2;
			}
		}
		if(this.name == "SoundFxButton"){
			if(PlayerPrefs.GetString("Sound")=="1"){
				transform.FindChild("Text").GetComponent<TextMesh>().text = "ON";
				this.GetComponent<SpriteRenderer>().sprite = Sp1;
			}else{
				transform.FindChild("Text").GetComponent<TextMesh>().text = "OFF";
				this.GetComponent<SpriteRenderer>().sprite = Sp2;				
			}
		}
	}
	void OnMouseDown(){
		ButtonFunc();
		// The click sound is checked after ButtonFunc has run. So switching sound effects on plays
		// the click, and switching them off does not.
		if(PlayerPrefs.GetString("Sound")=="1"){
		AudioManager.PlaySound_(0);
		}
	}
	void OnMouseUp(){
	}
	void ButtonFunc(){
		
		if(this.name == "MusicButton"){
			if(PlayerPrefs.GetString("Music")=="1"){
				transform.FindChild("Text").GetComponent<TextMesh>().text = "OFF";
				PlayerPrefs.SetString("Music" , "0");
				AudioManager.StopMusic_();
				this.GetComponent<SpriteRenderer>().sprite = Sp2;
			}else{
				transform.FindChild("Text").GetComponent<TextMesh>().text = "ON";
				PlayerPrefs.SetString("Music" , "1");
				AudioManager.PlayMusic_(0);	
				this.GetComponent<SpriteRenderer>().sprite = Sp1;
			}
		}
		if(this.name == "SoundFxButton"){
			if(PlayerPrefs.GetString("Sound")=="1"){
				PlayerPrefs.SetString("Sound" , "0");
				transform.FindChild("Text").GetComponent<TextMesh>().text = "OFF";
				this.GetComponent<SpriteRenderer>().sprite = Sp2;
			}else{
				PlayerPrefs.SetString("Sound" , "1");
				transform.FindChild("Text").GetComponent<TextMesh>().text = "ON";
				this.GetComponent<SpriteRenderer>().sprite = Sp1;
			}
			
		}
		if(this.name == "GameCenterButton"){
			// The leaderboard opens only when authentication reports success; on failure nothing
			// happens.
			Social.localUser.Authenticate((bool success) => {
				if(success){
					Social.ShowLeaderboardUI();
				}
			});
		}
	}
}
