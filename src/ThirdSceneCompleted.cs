using UnityEngine;
using System.Collections;

public class ThirdSceneCompleted : MonoBehaviour {

	public GameObject bomb;
	public GameObject boom;
	// Use this for initialization
	IEnumerator Start () {
		// After 2.1 seconds, boom replaces the bomb at its position and rotation.
		yield return new WaitForSeconds(2.1f);
		Instantiate(boom, bomb.transform.position, bomb.transform.rotation);
		Destroy(bomb);
	}
	
	// Update is called once per frame
	void Update () {
		
	}
}
