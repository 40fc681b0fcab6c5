using UnityEngine;

public class PushkaScript : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
		// Rotation is rebuilt every frame from the horizontal mouse position.
		this.transform.rotation= new Quaternion(0, 0, Input.mousePosition.x, 90);
	}
}
