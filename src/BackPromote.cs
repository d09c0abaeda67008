/*
 * Downloads a JSON list of games to promote and takes the first entry that is available, differs
 * from currentid and has a non-empty Android link. It fills the two texts from that entry and
 * starts a second download for the icon. The panel stays hidden until ShowPromote runs, either
 * from AD_Controller or from QuitOrPromote.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

using MiniJSON;

using UnityEngine.UI;

public class BackPromote : MonoBehaviour {

	string dataurl = "http://promo.example/promote/data2.txt";

	public string gamelink = string.Empty;
	string imageurl = string.Empty;
	string gameid = string.Empty;
	string title = string.Empty;
	string des = string.Empty;

	/// <summary>
	/// Id of the running game, so the list never promotes the game itself.
	/// </summary>
	public string currentid;

	public GameObject panel;

	public GameObject icon;
	public Text text1;
	public Text text2;

	// Use this for initialization
	IEnumerator Start () {
		
		WWW www = new WWW(dataurl);
		yield return www;
		
		// parse
		var gList = Deserialize(www.text);
		
		foreach(var g in gList) {
			var entry = (Dictionary<string, object>)g;
			var link = (Dictionary<string, object>) entry["link"];
			var image = (Dictionary<string, object>) entry["image"];
			gameid = (string) entry["id"];
			string available = (string) entry["available"];
			
			// skip current game
			if(gameid == currentid) continue;
			
			// deactive
			if(available != "yes") continue;
			
			title = (string) entry["title"];
			des = (string) entry["des"];
			gamelink = (string) link["android"];
			imageurl = (string) image["android"];
			
			// An entry whose Android link is empty is passed over, and the next one is tried.
			if(gamelink == string.Empty) continue;
			
			text1.text = title;
			text2.text = des;
			
			StartCoroutine(Show());
			
			break;
			
			
			
			
		}
	}

	IEnumerator Show() {
		
		WWW www = new WWW(imageurl);
		yield return www;
		if (www.error == null) {
			// Size is read before the sprite is replaced, so the new image can be scaled to fill
			// the same space.
			float iconx = icon.GetComponent<SpriteRenderer>().bounds.size.x;
			float icony = icon.GetComponent<SpriteRenderer>().bounds.size.y;
			float imagesx = www.texture.width;
			float imagesy = www.texture.height;

			icon.GetComponent<SpriteRenderer>().sprite = Sprite.Create(www.texture,new Rect(0,0,imagesx,imagesy), new Vector2(0.5f,0.5f));
			// The scale assumes the default 100 pixels per unit: with an icon 1.28 units wide and
			// a 256-pixel image, the scale is 1.28*100/256 = 0.5, and 2.56 units times 0.5 gives
			// 1.28.
			icon.transform.localScale = new Vector3 (iconx*100/imagesx, icony*100/imagesy, 1);
			
			
			
			
		}
	}
	
	List<object> Deserialize(string response) {
		
		var dict = Json.Deserialize(response) as Dictionary<string, object>;
		// parse field 
		object o;
		List<object> gList = new List<object>(); 
		if (dict != null && dict.TryGetValue("data", out o)) {
			gList = (List<object>) o;
		} 
		return gList;
	}

	// Update is called once per frame
	void Update () {
		

	}

	/// <summary>
	/// The first back press shows the panel if a link was found, and the second press quits.
	/// </summary>
	public void QuitOrPromote() {
		
		// cross promote end->promote
		if(panel.activeSelf)// already panel
		{
			Application.Quit();
			
		}
		else if (gamelink!=string.Empty)
		{	// first show panel		
			ShowPromote();
		}
		else Application.Quit();
		
		// end cross promote
	}

	public void ShowPromote() {
		panel.SetActive(true);
		
		text1.enabled = true;
		text2.enabled = true;
	}
}
