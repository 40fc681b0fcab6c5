/*
 * Acts as a goal trigger whose behaviour depends on its own object name: a "finishAll" zone
 * accepts any of the five animals, while each "finishX" zone accepts only its matching animal and
 * treats the other four as a loss. An accepted animal is destroyed at once. A short delayed call
 * then spawns a flame, decrements the matching static counter on gameController and re-arms the
 * zone. The countmode flag is shared between the trigger and those delayed methods, so each zone
 * counts one animal per delay window.
 */
using UnityEngine;

public class finish : MonoBehaviour {
	public GameObject flame;
	/// <summary>
	/// Only the delayed finish methods set this back to true. While it is false, accepted animals
	/// are still destroyed but are not counted.
	/// </summary>
	private bool countmode = true;
	public GameObject losePopup;
	public GameObject finishParticle;
	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	void OnTriggerEnter(Collider infocoll){

		if(gameObject.name == "finishAll"){

			if(infocoll.gameObject.name=="Bird"||infocoll.gameObject.name=="Cat"||infocoll.gameObject.name=="Bunny"||infocoll.gameObject.name=="Dog"||infocoll.gameObject.name=="Frog"){
				if(countmode){
					// The string must match one of the method names below. Because of the 0.01 s
					// delay, the counter drops on a later frame than the Destroy call.
					Invoke("finishAll", .01f);
					countmode = false;
				}
				Destroy(infocoll.gameObject);	
			}
		}
		else if(gameObject.name == "finishBird"){

			if(infocoll.gameObject.name=="Bird"){
				if(countmode){					
					Invoke("finishBird", .01f);
					countmode = false;
				}
				Destroy(infocoll.gameObject);
			}
			else if(infocoll.gameObject.name=="Bunny"||infocoll.gameObject.name=="Cat"||infocoll.gameObject.name=="Dog"||infocoll.gameObject.name=="Frog"){
				// winningMode works as a latch here. The first wrong animal plays the lose popup
				// and sets it, so later wrong animals show nothing more, and neither does a wrong
				// animal arriving after a win has begun.
				if(!gameController.winningMode){
					losePopup.animation.Play();
					gameController.winningMode = true;
				}
    		}		
		}
		 else if(gameObject.name == "finishCat"){

			if(infocoll.gameObject.name=="Cat"){
				if(countmode){
					Invoke("finishCat", .01f);
					countmode = false;
				}
				Destroy(infocoll.gameObject);
			}
			else if(infocoll.gameObject.name=="Bunny"||infocoll.gameObject.name=="Bird"||infocoll.gameObject.name=="Dog"||infocoll.gameObject.name=="Frog"){
				if(!gameController.winningMode){
					losePopup.animation.Play();
					gameController.winningMode = true;
				}
    		}		
		}
				 else if(gameObject.name == "finishBunny"){

			if(infocoll.gameObject.name=="Bunny"){
				if(countmode){
					Invoke("finishBunny", .01f);
					countmode = false;
				}
				Destroy(infocoll.gameObject);
			}
			else if(infocoll.gameObject.name=="Cat"||infocoll.gameObject.name=="Bird"||infocoll.gameObject.name=="Dog"||infocoll.gameObject.name=="Frog"){
				if(!gameController.winningMode){
					losePopup.animation.Play();
					gameController.winningMode = true;
				}
    		}		
		}
				 else if(gameObject.name == "finishDog"){

			if(infocoll.gameObject.name=="Dog"){
				if(countmode){
					Invoke("finishDog", .01f);
					countmode = false;
				}
				Destroy(infocoll.gameObject);
			}
			else if(infocoll.gameObject.name=="Cat"||infocoll.gameObject.name=="Bird"||infocoll.gameObject.name=="Bunny"||infocoll.gameObject.name=="Frog"){
				if(!gameController.winningMode){
					losePopup.animation.Play();
					gameController.winningMode = true;
				}
    		}		
		}
				 else if(gameObject.name == "finishFrog"){

			if(infocoll.gameObject.name=="Frog"){
				if(countmode){
					Invoke("finishFrog", .01f);
					countmode = false;
				}
				Destroy(infocoll.gameObject);
			}
			else if(infocoll.gameObject.name=="Cat"||infocoll.gameObject.name=="Bird"||infocoll.gameObject.name=="Bunny"||infocoll.gameObject.name=="Dog"){
				if(!gameController.winningMode){
					losePopup.animation.Play();
					gameController.winningMode = true;
				}
    		}		
		}
	}

	void finishAll(){
		// The flame appears 3 units further along world z than the zone, using the zone's own
		// rotation.
		Instantiate(flame, new Vector3(transform.position.x,transform.position.y,transform.position.z+3),transform.rotation);
		// The counter can go below zero and still satisfy the win check in gameController.Update,
		// which accepts any value above -100.
		gameController.winningCount--;
		countmode = true;
	}
	void finishBird(){
		Instantiate(flame, new Vector3(transform.position.x,transform.position.y,transform.position.z+3),transform.rotation);
		gameController.birdCount--;
		countmode = true;
	}
	void finishCat(){
		Instantiate(flame, new Vector3(transform.position.x,transform.position.y,transform.position.z+3),transform.rotation);
		gameController.catCount--;
		countmode = true;
	}
	void finishBunny(){
		Instantiate(flame, new Vector3(transform.position.x,transform.position.y,transform.position.z+3),transform.rotation);
		gameController.bunnyCount--;
		countmode = true;
	}
	void finishDog(){
		Instantiate(flame, new Vector3(transform.position.x,transform.position.y,transform.position.z+3),transform.rotation);
		gameController.dogCount--;
		countmode = true;
	}
	void finishFrog(){
		Instantiate(flame, new Vector3(transform.position.x,transform.position.y,transform.position.z+3),transform.rotation);
		gameController.frogCount--;
		countmode = true;
	}
}
