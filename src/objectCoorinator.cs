using UnityEngine;
using PreviewLabs;

/// <summary>
/// Moves the object to a fixed position on screens wider than a set width.
/// </summary>
public class objectCoorinator : MonoBehaviour {

	public int needScreen;
	public Vector3 coordinata;

	// Use this for initialization
	void Start () {
		// Only strictly wider screens move; at exactly needScreen the editor position stays.
		if(Screen.width>needScreen){
			transform.position=coordinata;
		}
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
