/*
 * Slides the settings panel in and out over 14 frames. On enable, it shows the banner and Back,
 * finds the title, three buttons and their labels, parks them off screen, and sets isStart. Update
 * then steps Starting each frame. Escape sets isBack, and Backing plays the same motion in
 * reverse. When Backing ends, it hides Back and this panel and turns Home on.
 */
using UnityEngine;
using UnityEngine.SocialPlatforms;
using UnityEngine.UI;

public class SettingScreen : MonoBehaviour {
	bool isStart;
	internal bool isBack;
	/// <summary>
	/// Frame count shared by both animations; each one resets it to 0 at 14.
	/// </summary>
	int Timer;
	Transform SettingTit;
	Transform MusicBt,SoundBt,GameBt;
	Transform GameTxt,MusicTxt,SoundTxt;
	public GameObject Home;
	public GameObject Back;

	void Start () {
		SettingTit = transform.FindChild("SettingTitle").transform;
		MusicBt  = transform.FindChild("Buttons").transform.FindChild("MusicButton").transform;
		SoundBt  = transform.FindChild("Buttons").transform.FindChild("SoundFxButton").transform;
		GameBt  = transform.FindChild("Buttons").transform.FindChild("GameCenterButton").transform;
		
		GameTxt  = transform.FindChild("Text").transform.FindChild("GameCenter").transform;
		MusicTxt  = transform.FindChild("Text").transform.FindChild("Music").transform;
		SoundTxt  = transform.FindChild("Text").transform.FindChild("Sound").transform;
	}
	
	// Update is called once per frame
	void Update () {
		if(isStart){
			Starting();
		}
		// Escape sets the out animation, which waits for the in animation to end, as both advance
		// the same Timer.
		if(Input.GetKeyDown(KeyCode.Escape)){
			isBack = true;
		}
		if(isBack && !isStart){
			Backing();
		}
	}
	void OnEnable(){
		AD_Controller AD = FindObjectOfType<AD_Controller>();

		AD.showBanner();
		Back.SetActive(true);
		// Start is called here so the child references exist before they are placed, since
		// OnEnable runs before Start on first activation.
		Start();
		SettingTit.localPosition = new Vector3 (0,12,0);
		MusicBt.localPosition = new Vector3(9,3.5f,0);
		MusicTxt.localPosition = new Vector3(-10,2.5f,0);
		SoundBt.localPosition = new Vector3(9,0.5f,0);
		SoundTxt.localPosition = new Vector3(-10,-0.5f,0);
		GameBt.localPosition = new Vector3(9,-2.5f,0);
		GameTxt.localPosition = new Vector3(-10,-3.48f,0);
		isStart = true;
	}
	void Starting(){
		Timer++;
		// Rows are staggered 3 frames apart: the title and music row move on frames 1–7, sound on
		// 4–10, and game center on 7–13.
		if(Timer <8){
			SettingTit.localPosition -= new Vector3(0,0.8f,0);
			MusicBt.localPosition -= new Vector3(1,0,0);
			MusicTxt.localPosition += new Vector3(1,0,0);	
			if(Timer == 7){
				// Seven steps take the title from 12 to 6.4 and the music button from 9 to 2.
				// Frame 7 then sets the final resting spots, 7 and 2.5.
				SettingTit.localPosition = new Vector3 (0,7,0);
				MusicBt.localPosition = new Vector3(2.5f,3.5f,0);
				MusicTxt.localPosition = new Vector3(-5,2.5f,0);
			}
		}	
		if(Timer > 3 & Timer <11){
			SoundBt.localPosition -= new Vector3(1,0,0);
			SoundTxt.localPosition += new Vector3(1,0,0);
			
			if(Timer == 10){
				SoundBt.localPosition = new Vector3(2.5f,0.5f,0);
				SoundTxt.localPosition = new Vector3(-5,-0.5f,0);
			}
		}
		if(Timer > 6 & Timer <14){
			GameBt.localPosition -= new Vector3(1,0,0);
			GameTxt.localPosition += new Vector3(1,0,0);
			if(Timer == 13){
				GameBt.localPosition = new Vector3(2.5f,-2.5f,0);
				GameTxt.localPosition = new Vector3(-5,-3.5f,0);
			}
		}
		if(Timer == 14){Timer = 0;isStart = false;}
	}	
	void Backing(){
		Timer++;
		if(Timer <8){
			SettingTit.localPosition += new Vector3(0,0.8f,0);
			MusicBt.localPosition += new Vector3(1,0,0);
			MusicTxt.localPosition -= new Vector3(1,0,0);	
			if(Timer == 7){
				SettingTit.localPosition = new Vector3 (0,12,0);
				MusicBt.localPosition = new Vector3(9,3.5f,0);
				MusicTxt.localPosition = new Vector3(-10,2.5f,0);
			}
		}	
		if(Timer > 3 & Timer <11){
			SoundBt.localPosition += new Vector3(1,0,0);
			SoundTxt.localPosition -= new Vector3(1,0,0);
			
			if(Timer == 10){
				SoundBt.localPosition = new Vector3(9,0.5f,0);
				SoundTxt.localPosition = new Vector3(-10,-0.5f,0);
			}
		}
		if(Timer > 6 & Timer <14){
			GameBt.localPosition += new Vector3(1,0,0);
			GameTxt.localPosition -= new Vector3(1,0,0);
			if(Timer == 13){
				GameBt.localPosition = new Vector3(9,-2.5f,0);
				GameTxt.localPosition = new Vector3(-10,-3.48f,0);
			}
		}
		// Turning this object off ends its Update calls. The next OnEnable restarts the slide-in
		// from the parked positions.
		if(Timer == 14){
			Timer = 0;
			isBack =false;
			Back.SetActive(false);
			Home.SetActive(true);
			this.gameObject.SetActive(false);
		}	
	}
}
