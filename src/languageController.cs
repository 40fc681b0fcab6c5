/*
 * Keeps a TextMesh label in the language stored in preferences. The setting is checked every
 * frame, so a change shows without reloading.
 */
using UnityEngine;

public class languageController : MonoBehaviour {
	public string english;
	public string uzbek;
	public string russian;
	public Vector3 sizeUZB;
	public Vector3 sizeENG;
	public Vector3 sizeRUS;
	public Font simpleFont;
	public Material simpleFontMaterial;
	public Font ruFont;
	public Material ruFontMaterial;
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
		if(PreviewLabs.PlayerPrefs.GetInt("language")==0){
			GetComponent<TextMesh>().font = simpleFont;
			gameObject.renderer.material = simpleFontMaterial;
			GetComponent<TextMesh>().text = english;
			transform.localScale = sizeENG;
		}
		else if(PreviewLabs.PlayerPrefs.GetInt("language")==1){
			GetComponent<TextMesh>().font = simpleFont;
			gameObject.renderer.material = simpleFontMaterial;
			GetComponent<TextMesh>().text = uzbek;
			transform.localScale = sizeUZB;
		}
		else if(PreviewLabs.PlayerPrefs.GetInt("language")==2){
			// Language 2 uses its own font and material, while 0 and 1 share one. Any other stored
			// value leaves the label as it was.
			GetComponent<TextMesh>().font = ruFont;
			gameObject.renderer.material = ruFontMaterial;
			GetComponent<TextMesh>().text = russian;
			transform.localScale = sizeRUS;
		}
		
	
	}
}
