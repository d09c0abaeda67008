/*
 * Runs the Yes and No buttons of a continue prompt. On enable, it shows the banner and prints the
 * saved Diamond balance and a cost of 20 × MainGame.DieCount. It also moves H right to suit the
 * width of that number. A press plays a sound, then acts by the object's name. Yes spends the cost
 * and resumes play with the camera 4.4 below MainGame.Top. No opens the lose screen and resets
 * DieCount to 0.
 */
using UnityEngine;
using UnityEngine.UI;

public class ReplayButton : MonoBehaviour {

	public GameObject LoseScreen;
	public GameObject PlayingScreen;
	public GameObject Hearts;
	public GameObject Character;
	public GameObject H;
	public GameObject Back;
	GameObject Text;
	public Sprite Sp1,Sp2;

	void Start () {
	
	}
	void OnEnable(){
		AD_Controller AD = FindObjectOfType<AD_Controller>();
		
		AD.showBanner();
	
		Text = GameObject.Find("Text");

		H = GameObject.Find("H");
		// The x offset follows the cost's digit count. For example, DieCount 3 costs 60, which has
		// two digits, giving 1.19. DieCount 50 costs 1000, which passes the first two tests and
		// gets 1.85.
		if(20*Character.GetComponent<MainGame>().DieCount < 100){
			H.transform.localPosition = new Vector3(1.19f,1,0);
		}else if(20*Character.GetComponent<MainGame>().DieCount >= 100 && 20*Character.GetComponent<MainGame>().DieCount < 1000){
			H.transform.localPosition = new Vector3(1.53f,1,0);
		}
		else if(20*Character.GetComponent<MainGame>().DieCount < 10000){
			H.transform.localPosition = new Vector3(1.85f,1,0);}
		else{
					H.transform.localPosition = new Vector3(2.21f,1,0);

		}
		Hearts.GetComponent<TextMesh>().text = PlayerPrefs.GetInt("Diamond").ToString();
		Text.GetComponent<TextMesh>().text = "would you like to\ncontinue from this height\nfor "+(20*Character.GetComponent<MainGame>().DieCount) + "       ?";
	}
	// Update is called once per frame
	void Update () {

	}
	void OnMouseDown(){
		AudioManager.PlaySound_(0);
		CallFunction();
	}
	void OnMouseUp(){
		this.GetComponent<SpriteRenderer>().sprite = Sp2;
	}
	void CallFunction(){
				if(this.name == "Yes"){
				PlayerPrefs.SetInt("Diamond", PlayerPrefs.GetInt("Diamond") - 20*Character.GetComponent<MainGame>().DieCount);
				Hearts.GetComponent<TextMesh>().text = PlayerPrefs.GetInt("Diamond").ToString();
				PlayingScreen.SetActive(true);
				transform.parent.gameObject.SetActive(false);
				Camera.main.transform.position = new Vector3(0,MainGame.Top - 4.4f,-10);
				AudioManager.PlayMusic_(0);
		}
		if(this.name == "No"){
			LoseScreen.SetActive(true);
			transform.parent.gameObject.SetActive(false);
			Character.GetComponent<MainGame>().DieCount = 0;
		}
				this.GetComponent<SpriteRenderer>().sprite = Sp1;
		}
	
}
