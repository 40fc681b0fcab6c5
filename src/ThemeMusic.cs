using UnityEngine;

public class ThemeMusic : MonoBehaviour {

	// Use this for initialization
	void Start () {
		DontDestroyOnLoad(gameObject);
		// A sound value of 0 plays the theme. Other values clear wasmusic.
		if(PreviewLabs.PlayerPrefs.GetInt("sound") == 0)
		{
			audio.Play();
		}
		else
		{
			mainMenu.wasmusic = false;
		}
	}
	
	// Update is called once per frame
	void Update () {
		
	}
}
