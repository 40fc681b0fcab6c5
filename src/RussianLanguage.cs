using UnityEngine;

public class RussianLanguage : MonoBehaviour {

	public GameObject[] text;
	public GameObject[] russian;
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
		// Language 2 shows the russian objects and hides the text ones, and any other value does
		// the reverse. If russian is empty, nothing is toggled.
		foreach(GameObject temp in text)
		{
			foreach(GameObject temp2 in russian)
			{
				if(PreviewLabs.PlayerPrefs.GetInt("language") == 2)
				{
					temp.renderer.enabled = false;
					temp2.renderer.enabled = true;
				}
				else
				{
					temp.renderer.enabled = true;
					temp2.renderer.enabled = false;
				}
			}
		}
	}
}
