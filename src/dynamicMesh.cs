/*
 * A physics piece that plays its impact sound on hard collisions. When it enters a trigger named
 * finishAll or one of the per-animal finish names, it adds scoreAdd to the game score, spawns
 * effect and score objects, and destroys itself.
 */
using UnityEngine;

public class dynamicMesh : MonoBehaviour {

	public int scoreAdd;
	public int magnitude;
	public GameObject finishDestroyPart;
	public GameObject score;
	// Use this for initialization
	void Start () {
		// Starts silent, so any clip set to play on awake is muted until a qualifying hit.
		audio.volume=0;
	}
	
	void OnCollisionEnter(Collision collision){
	 	// magnitude is an int threshold on relative speed. For example, with 3, a hit at 3.5 plays
	 	// the sound and a hit at 3 does not. With sound muted (gameController.sound not 0) nothing
	 	// plays.
	 	if(collision.relativeVelocity.magnitude > magnitude){
	 		if(gameController.sound==0)
	 			{
	 				audio.volume=1;
	 				audio.Play();
				}
		}
	}
	void OnTriggerEnter(Collider collis)
	{
		if(collis.gameObject.name == "finishAll" || collis.gameObject.name == "finishBird" ||  collis.gameObject.name == "finishCat" || collis.gameObject.name == "finishBunny" ||  collis.gameObject.name == "finishDog" ||  collis.gameObject.name == "finishFrog" )
		{
			gameController.currentAddedScore=scoreAdd;
			gameController.score += scoreAdd;
			// The score popup is spawned only when finishDestroyPart is set, but the score is
			// added and the piece destroyed either way.
			if(finishDestroyPart !=null)
			{
				Instantiate(finishDestroyPart, collis.transform.position, Quaternion.identity);
				Instantiate(score, collis.transform.position, Quaternion.identity);
			}
			Destroy(gameObject);
		}
	}
	void Update () {
	
	}
}
