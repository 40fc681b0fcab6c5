/*
 * At start it sets this renderer's shared material from the stored language: 0 uses materialEN, 1
 * uses materialUZ, and 2 uses materialRU. Any other value leaves the material as set in the scene.
 */
using UnityEngine;

public class comingsoon : MonoBehaviour {

	public Material materialUZ;
	public Material materialEN;
	public Material materialRU;
	// Use this for initialization
	void Start () {
		if(PreviewLabs.PlayerPrefs.GetInt("language") == 0)
		{
			gameObject.renderer.sharedMaterial =materialEN;
		}
		else if(PreviewLabs.PlayerPrefs.GetInt("language") == 1)
		{
			gameObject.renderer.sharedMaterial =materialUZ;
		}
		else if(PreviewLabs.PlayerPrefs.GetInt("language") == 2)
		{
			gameObject.renderer.sharedMaterial =materialRU;
		}
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
