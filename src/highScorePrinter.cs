using UnityEngine;

public class highScorePrinter : MonoBehaviour {

	// Use this for initialization
	void Start () {
		// Shows the stored best for this level, or 0 when none has been saved.
		GetComponent<TextMesh>().text = ""+PreviewLabs.PlayerPrefs.GetInt("level"+Application.loadedLevelName+"score");
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
