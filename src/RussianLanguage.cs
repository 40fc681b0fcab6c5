/*
 * Every frame it shows either the text objects or the russian objects, based on the stored
 * language setting. A value of 2 hides every text renderer and shows every russian one, and any
 * other value does the reverse. If russian is empty, the inner loop never runs and nothing
 * changes.
 */
using UnityEngine;

public class RussianLanguage : MonoBehaviour {

	public GameObject[] text;
	public GameObject[] russian;
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
		foreach(GameObject textObject in text)
		{
			foreach(GameObject russianObject in russian)
			{
				if(PreviewLabs.PlayerPrefs.GetInt("language") == 2)
				{
					textObject.renderer.enabled = false;
					russianObject.renderer.enabled = true;
				}
				else
				{
					textObject.renderer.enabled = true;
					russianObject.renderer.enabled = false;
				}
			}
		}
	}
}
