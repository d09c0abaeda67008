/*
 * Shows end-of-run results when enabled. It updates ad state, reports scores and achievements
 * through Unity's Social API, and fills the distance, best and heart text from PlayerPrefs and
 * MainGame. It then tells the MainGame instance to clear birds and diamonds. Backing runs on
 * Escape or from the back button; it returns to the home screen and re-enables Wave.
 */
using UnityEngine;

public class LoseScreen : MonoBehaviour {

	public GameObject HomeScreen,Wave,High,DiamondCollect,Back,Best;
	public MainGame Script;
	void Update () {
		if (Input.GetKeyDown (KeyCode.Escape)) {
			Backing ();
		}
	}
	void OnEnable()
	{
       //admob
        AD_Controller ADController = GameObject.FindObjectOfType<AD_Controller>();
        if (ADController != null)
        {
           
            ADController.showBanner();

            // For counts 1 to 4 a full-screen ad is shown; on the fifth enable the count resets to
            // 0 and an ad is loaded instead.
            int counts = PlayerPrefs.GetInt("counts");
            counts++;
            if (counts >= 5)
            {
                counts = 0;
                ADController.loadFullAD();
            }
            else
            {
                ADController.showFullAD();
            }

            PlayerPrefs.SetInt("counts", counts);
            PlayerPrefs.Save();

        }
        SubmitLeaderBoard();
        Back.SetActive(true);
        Wave.SetActive (false);
		High.GetComponent<TextMesh> ().text = PlayerPrefs.GetInt ("High") + "M";
		Best.GetComponent<TextMesh> ().text = "Best: " + PlayerPrefs.GetInt ("Best") + "M";
        // Singular wording for 0 or 1, so 1 gives "+1 heart" and 3 gives "+3 hearts".
        if (MainGame.DiamondColect < 2)
        {
            DiamondCollect.GetComponent<TextMesh>().text = "+" + MainGame.DiamondColect + " heart";
        }
        else
        {
            DiamondCollect.GetComponent<TextMesh>().text = "+" + MainGame.DiamondColect + " hearts";
        }

        //Achievements
        if (PlayerPrefs.GetInt("High")>= 100 && PlayerPrefs.GetInt("High")<500)
        {
            SubmitAchiv1();
        }
        if (PlayerPrefs.GetInt("High") >= 500 && PlayerPrefs.GetInt("High") < 1000)
        {
            SubmitAchiv2();
        }
        if (PlayerPrefs.GetInt("High") >= 1000 && PlayerPrefs.GetInt("High") < 1500)
        {
            SubmitAchiv3();
        }
        if (PlayerPrefs.GetInt("High") >= 1500)
        {
            SubmitAchiv4();
        }
       
	    Script.High=16;
		Script.DestroyBird ();
		Script.DestroyDiamond ();
	}

	public void Backing()
	{
		Back.SetActive (false);
		HomeScreen.SetActive (true);
		gameObject.SetActive (false);
		Wave.SetActive (true);
	}
    public void SubmitLeaderBoard()
    {
        // The callbacks ignore the result, so a failed report is dropped silently.
        Social.ReportScore(PlayerPrefs.GetInt("Best"), "LEADERBOARD_BEST_ID", (bool success) =>
        {
        });
        Social.ReportScore(PlayerPrefs.GetInt("MostDistance"), "LEADERBOARD_MOST_DISTANCE_ID", (bool success) =>
        {
        });
        Social.ReportScore(PlayerPrefs.GetInt("MostDiamond"), "LEADERBOARD_MOST_DIAMOND_ID", (bool success) =>
        {
        });
        Social.ReportScore(PlayerPrefs.GetInt("MostDive"), "LEADERBOARD_MOST_DIVE_ID", (bool success) =>
        {
        });
        Social.ReportScore(PlayerPrefs.GetInt("MostKilled"), "LEADERBOARD_MOST_KILLED_ID", (bool success) =>
        {
        });
    }
    public void SubmitAchiv1()
    {
        Social.ReportProgress("ACHIEVEMENT_1_ID", 100.0, (bool success) =>
        {
        });
    }
    public void SubmitAchiv2()
    {
        Social.ReportProgress("ACHIEVEMENT_2_ID", 100.0, (bool success) =>
        {
        });
    }
    public void SubmitAchiv3()
    {
        Social.ReportProgress("ACHIEVEMENT_3_ID", 100.0, (bool success) =>
        {
        });
    }
    public void SubmitAchiv4()
    {
        Social.ReportProgress("ACHIEVEMENT_4_ID", 100.0, (bool success) =>
        {
        });
    }
}
