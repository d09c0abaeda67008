/*
 * Runs a tutorial paced by Counter. Each press of this button, and later each tap on the correct
 * screen half, raises Counter and sets TextMoving. FixedUpdate then slides the current Tut page
 * out and the next one in. Moving walks Walter toward the screen sides, and BGing scrolls the BG
 * sprites upward. Once Counter passes 11, a final press drops Walter and this button, switches to
 * the playing screen, and sets FirstPlay.
 */
using UnityEngine;
using UnityEngine.UI;

public class TutoScreen : MonoBehaviour {
	public GameObject[] Tut;
	public GameObject[] BG;
	public GameObject Walter;
	public GameObject PlayingScreen;
	public GameObject HomeScreen;
	public GameObject Wave;
	public GameObject BGs;
	public GameObject Back;


	public int Counter;
	
	public bool TextMoving;
	public bool isButtonClick;
	public bool MoveRight,MoveLeft;

	public bool Setting;

	Vector3 Point;

	public Sprite Sp1,Sp2;

	// Use this for initialization
	void Start () {
	 Point = Camera.main.ScreenToWorldPoint(Camera.main.transform.localPosition);

	}
	void OnEnable(){
		AD_Controller AD = FindObjectOfType<AD_Controller>();

		AD.hideBanner();
		Back.SetActive(true);

		this.transform.localPosition = new Vector3(0,-5,0);
		Walter.transform.localPosition = new Vector3(0,5,0);
		Tut[0].transform.localPosition = new Vector3(0,2,0);
		Tut[1].transform.localPosition = new Vector3(-12.19f,2,0);
		Tut[2].transform.localPosition = new Vector3(-12.81f,0.25f,0);
		Tut[3].transform.localPosition = new Vector3(-12.6f,0.25f,0);
		Tut[4].transform.localPosition = new Vector3(-11.69f,0.25f,0);
		Tut[5].transform.localPosition = new Vector3(-13.46f,0.25f,0);
		TextMoving = false;
		isButtonClick = false;
		MoveRight = false;
		MoveLeft = false;
		Counter = 0;
		Wave.SetActive(false);
		BGs.SetActive(false);
	}
	// Update is called once per frame
	void Update () {
	if(Input.GetKeyDown(KeyCode.Escape)){
			Backing();
		}
		if(Input.GetMouseButtonDown(0))
		{
			// Screen taps count only from Counter 2 on, and only while no slide is running. A
			// right tap advances an even Counter and a left tap an odd one, so taps must alternate
			// sides. A tap exactly at the middle passes both tests and advances twice.
			if(Counter >=2 & TextMoving == false)
			{
				if(Input.mousePosition.x >= Screen.width/2f)
				{
					if(Counter % 2 == 0)
					{
						TextMoving = true;
						Counter++;
						MoveRight = true;
					}
					MoveLeft = false;
				}		
				if(Input.mousePosition.x <= Screen.width/2f)
				{
					if(Counter % 2 != 0)
					{	
						Counter++;
						MoveLeft = true;
						TextMoving = true;
					}
					MoveRight = false;
				}	
				
			}
		}
	}
	/// <summary>
	/// Leaves the tutorial for home, turning back on what OnEnable turned off.
	/// </summary>
	public void Backing(){
		this.transform.parent.gameObject.SetActive(false) ; this.HomeScreen.SetActive(true);
		Back.SetActive(false); Wave.SetActive(true); BGs.SetActive(true);
	}
	void OnMouseDown(){
		Counter++;
		TextMoving = true;
		isButtonClick = true;
		this.GetComponent<SpriteRenderer>().sprite = Sp1;
	}
	void OnMouseUp(){
		this.GetComponent<SpriteRenderer>().sprite = Sp2;
	}
	void FixedUpdate(){
		if(TextMoving)
			Tuto();
		Moving();
		BGing();
	}
	void Moving(){
		// Walter moves 0.35 per step and is clamped 1.3 inside Point.x on either side.
		if(MoveLeft & Counter > 3){
			Walter.transform.localPosition -= new Vector3(0.35f,0,0);
			if(Walter.transform.localPosition.x <= Point.x+1.3f)
			{
				MoveLeft = false;
				Walter.transform.localPosition = new Vector3(Point.x+1.3f, 5,0);
			}
		}
		if(MoveRight & Counter >2){
			Walter.transform.localPosition += new Vector3(0.35f,0,0);
			if(Walter.transform.localPosition.x >= -Point.x-1.3f)
			{
				Walter.transform.localPosition = new Vector3(-Point.x-1.3f, 5,0);
				MoveRight = false;
			}
		}
	}
	/// <summary>
	/// For each Counter value, the outgoing page and the incoming page both shift right by 1 per
	/// step until the incoming one reaches x 0. For example, Tut[1] starts at -12.19 and needs 13
	/// steps.
	/// </summary>
	void Tuto(){
		if(Counter == 1)
		{
			Tut[0].transform.localPosition += new Vector3(1,0,0);
			Tut[1].transform.localPosition += new Vector3(1,0,0);
			if(Tut[1].transform.localPosition.x >= 0)
			{
				Tut[1].transform.localPosition = new Vector3(0,2,0);
				TextMoving = false;
				isButtonClick = false;
			}
		}
		if(Counter == 2)
		{
			Tut[1].transform.localPosition += new Vector3(1,0,0);
			Tut[2].transform.localPosition += new Vector3(1,0,0);
			this.transform.localPosition -= new Vector3(0,0.5f,0);
			if(Tut[2].transform.localPosition.x >= 0)
			{
				Tut[2].transform.localPosition = new Vector3(0,0.25f,0);
				TextMoving = false;
				isButtonClick = false;
			}
		}
		if(Counter == 3 && MoveRight)
		{
			Tut[2].transform.localPosition += new Vector3(1,0,0);
			Tut[3].transform.localPosition += new Vector3(1,0,0);
			this.transform.localPosition -= new Vector3(0,0.5f,0);
			if(Tut[3].transform.localPosition.x >= 0)
			{
				Tut[3].transform.localPosition = new Vector3(0,0.25f,0);
				TextMoving = false;
			}
		}
		if(Counter == 4 && MoveLeft)
		{ 
			Tut[3].transform.localPosition += new Vector3(1,0,0);
			Tut[4].transform.localPosition += new Vector3(1,0,0);
			if(Tut[4].transform.localPosition.x >= 0)
			{
				Tut[4].transform.localPosition = new Vector3(0,0.25f,0);
				TextMoving = false;
			}
		}
		// Counter 5 to 10 slides nothing. Clearing TextMoving here keeps taps advancing Counter.
		if(Counter >= 5 && Counter < 11)
		{
			TextMoving = false;
		}
		if(Counter == 11)
		{
			this.transform.FindChild("Text").GetComponent<TextMesh>().text = "PLAY";
			this.transform.localPosition += new Vector3(0,1,0);
			Tut[4].transform.localPosition += new Vector3(1,0,0);
			Tut[5].transform.localPosition += new Vector3(1,0,0);
			if(Tut[5].transform.localPosition.x >= 0)
			{
				Tut[5].transform.localPosition = new Vector3(0,0.25f,0);
				TextMoving = false;
			}
			if(this.transform.localPosition.y >= -5)
			{
				this.transform.localPosition = new Vector3(0,-5,0);
			}
		}
		if(Counter >11 &&isButtonClick)
		{
			this.transform.localPosition -= new Vector3(0,0.5f,0);
			Tut[5].transform.localPosition += new Vector3(1,0,0);
			Walter.transform.localPosition -= new Vector3(0,1,0);
			if(Walter.transform.localPosition.y <= -12)
			{
				this.transform.parent.gameObject.SetActive(false);
				PlayingScreen.SetActive(true);
				Wave.SetActive(true);
				BGs.SetActive(true);
				// FirstPlay is written only while the key is still empty.
				if(PlayerPrefs.GetString("FirstPlay") == string.Empty){
					PlayerPrefs.SetString("FirstPlay" , "1");
				}
			}
		}
	}
	void BGing(){
		for(int i=0;i<BG.Length;i++){
			// A BG at or past ±12 gets a new random spot every step until its y lands between -12
			// and -11. From there it rises 0.35 per step until it reaches 12 again.
			if(BG[i].transform.localPosition.y<=-12 || BG[i].transform.localPosition.y >=12){
				BG[i].transform.localPosition = new Vector3(Random.Range(-5f,5f),Random.Range(-50f,-11f),0);
			}
			if(BG[i].transform.localPosition.y>= -12){
				BG[i].transform.localPosition += new Vector3(0,0.35f,0);
			}
		}
	}
}
