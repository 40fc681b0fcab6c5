/*
 * Handles a breakable collectible: a hard enough impact smashes it, a moderate one plays its
 * sound, and entering any finish zone before the level ends adds its points.
 */
using UnityEngine;

public class fruitScript : MonoBehaviour {
	public int magnitude;
	public GameObject destroyParticle;
	public int scoreAdd;
	public GameObject score;
	void OnCollisionEnter(Collision collision){
		if (collision.relativeVelocity.magnitude > magnitude && collision.transform.gameObject.name != "Bouncer"){
			Instantiate(destroyParticle, transform.position, transform.rotation);
			Destroy(gameObject);
		}
	// A relative speed exactly equal to magnitude neither breaks the object nor plays the sound.
	// Sound also needs a speed above 4 and a sound setting of 0.
	if(collision.relativeVelocity.magnitude < magnitude){
			if(collision.relativeVelocity.magnitude>4 && gameController.sound == 0){
				audio.Play();
			}
		}

	}


	void OnTriggerEnter(Collider collis){
		if(collis.gameObject.name == "finishAll"||collis.gameObject.name == "finishBird"||collis.gameObject.name == "finishCat"||collis.gameObject.name == "finishBunny"||collis.gameObject.name == "finishDog"||collis.gameObject.name == "finishFrog"){
			if(!gameController.winningMode){
			gameController.score += scoreAdd;
			gameController.currentAddedScore = scoreAdd;
			Instantiate(score,collis.transform.position,Quaternion.identity);
			Destroy(gameObject);
		
		
		
			}
		}
	}
}
