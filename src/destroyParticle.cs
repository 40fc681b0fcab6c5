using UnityEngine;

public class destroyParticle : MonoBehaviour {

	public AudioClip[] dynamicMeshSound;
	// Use this for initialization
	void Start () {
		if(gameController.sound == 0)
		{
			// Integer Random.Range excludes its max, so every clip index can be picked.
			audio.PlayOneShot(dynamicMeshSound[Random.Range(0, dynamicMeshSound.Length)]);
		}
	}
	
	// Update is called once per frame
	void Update () {
		
	}
}
