/*
 * At start it fills two materials with textures for the stored language, a normal one and an
 * "Over" one. Each frame it raycasts from new touches and opens an external profile page when a
 * credit object is tapped. Language 0 is en, 1 is uz and 2 is ru; other values leave both textures
 * unchanged.
 */
using UnityEngine;

public class creditslanguage : MonoBehaviour {

	/// <summary>
	/// Assigning mainTexture changes the material itself, so every renderer that uses mater or
	/// materOver shows the chosen language.
	/// </summary>
	public Material mater;
	public Texture uz;
	public Texture en;
	public Texture ru;
	public Material materOver;
	public Texture uzOver;
	public Texture enOver;
	public Texture ruOver;
	// Use this for initialization
	void Start () {
		if(PreviewLabs.PlayerPrefs.GetInt("language") == 0)
		{
			mater.mainTexture = en;
			materOver.mainTexture = enOver;
		}
		else if(PreviewLabs.PlayerPrefs.GetInt("language") == 1)
		{
			materOver.mainTexture = uzOver;
			mater.mainTexture = uz;
		}
		else if(PreviewLabs.PlayerPrefs.GetInt("language") == 2)
		{
			materOver.mainTexture = ruOver;
			mater.mainTexture = ru;
		}
	}


	// Update is called once per frame
	void Update () {
		TapSelect();
	}
	
	void TapSelect()
	{
		// Input.touches holds every active finger, so several new touches in one frame can each
		// open a page.
		foreach(Touch touch in Input.touches)
		{
			// Only a touch's first frame (Began) is acted on, so a held finger opens a page once
			// rather than every frame.
			if(touch.phase == TouchPhase.Began && touch.phase != TouchPhase.Moved)
			{
				Ray ray = Camera.main.ScreenPointToRay(touch.position);
				RaycastHit hit;
				// The ray takes the nearest collider from the main camera. Objects behind it
				// cannot be tapped, and a miss does nothing.
				if(Physics.Raycast(ray, out hit))
				{
					// Matching is by exact GameObject name, so renaming a credit object in the
					// scene silently stops its link. The names are checked one after another, but
					// at most one can match.
					if(hit.transform.gameObject.name == "credit01")
					{
						Application.OpenURL("http://www.twitter.com/credit01_user");
					}
					if(hit.transform.gameObject.name == "credit02")
					{
						Application.OpenURL("http://www.twitter.com/credit02_user");
					}
					if(hit.transform.gameObject.name == "credit03")
					{
						Application.OpenURL("http://www.twitter.com/credit03_user");
					}
					if(hit.transform.gameObject.name == "credit04")
					{
						Application.OpenURL("http://www.twitter.com/credit04_user");
					}
					if(hit.transform.gameObject.name == "credit05")
					{
						Application.OpenURL("http://www.twitter.com/credit05_user");
					}
					if(hit.transform.gameObject.name == "credit06")
					{
						Application.OpenURL("http://www.facebook.com/credit06_user");
					}
					if(hit.transform.gameObject.name == "credit07")
					{
						Application.OpenURL("http://www.twitter.com/credit07_user");
					}
					if(hit.transform.gameObject.name == "credit08")
					{
						Application.OpenURL("http://www.twitter.com/credit08_user");
					}
					if(hit.transform.gameObject.name == "credit09")
					{
						Application.OpenURL("http://www.twitter.com/credit09_user");
					}
					if(hit.transform.gameObject.name == "credit10")
					{
						Application.OpenURL("http://www.twitter.com/credit10_user");
					}
					if(hit.transform.gameObject.name == "credit11")
					{
						Application.OpenURL("http://www.twitter.com/credit11_user");
					}
					if(hit.transform.gameObject.name == "credit12")
					{
						Application.OpenURL("http://www.facebook.com/credit12_user");
					}
					if(hit.transform.gameObject.name == "credit13")
					{
						Application.OpenURL("http://www.facebook.com/credit13_user");
					}
				}
			}			
		}
	}
}
