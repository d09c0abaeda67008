using UnityEngine;

public class BackPromoteButton : MonoBehaviour {

	public BackPromote backpromote;
	
	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		
	}

	/// <summary>
	/// The GameObject's name selects the action; "download" and "ticon" both open the game link.
	/// </summary>
	void OnMouseDown()
	{
		if (name=="download")
		{
			Application.OpenURL(backpromote.gamelink );
		}
		if (name=="ticon")
		{			
			Application.OpenURL(backpromote.gamelink );
		}
		
		if (name=="exit")
		{
			Application.Quit();
		}
	}
}
