/*
 * Scatters 100 to 199 copies of random templates as children at random local positions. Each frame
 * it jitters sideways every copy whose name lacks "conco".
 */
using UnityEngine;

public class BackgroundManager : MonoBehaviour {

    public GameObject[] OBs;
    public GameObject[] OBSamp;

	// Use this for initialization
	void Start () {

        OBs = new GameObject[Random.Range (100, 200)];
        for (int i = 0; i < OBs.Length; i++) {
            // Integer Random.Range excludes its upper bound, so indices 0 to 3 are drawn and
            // OBSamp needs at least four entries.
            OBs [i] = Instantiate (OBSamp [Random.Range (0, 4)]);
            OBs [i].gameObject.SetActive (true);
            OBs [i].transform.parent = this.transform;
            // Integer ranges give whole-unit x from -6 to 5 and y from 7 to 1499.
            OBs [i].transform.localPosition = new Vector3 (Random.Range (-6, 6), Random.Range (7, 1500), 0);
        }

	}
	
	// Update is called once per frame
	void Update () {
        for (int i = 0; i < OBs.Length; i++) {
            if (!OBs [i].name.Contains ("conco")) {
                OBs [i].transform.localPosition += new Vector3 (Random.Range (-0.005f, 0.005f), 0, 0);
            }
        }
	}
}
