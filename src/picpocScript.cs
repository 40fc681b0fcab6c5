/*
 * Drives one throwable character: hard physics hits cost it health, which swaps its visible damage
 * mesh, while idle eye and mouth animations replay on random timers. When it enters a matching
 * finish trigger outside winning mode, it adds a health-banded score to gameController.score,
 * spawns a matching score particle near the finish, and destroys itself. OnTriggerEnter stores the
 * finish object in collidedObj before calling a finish method, which reads it to place the
 * particle. Update and the Invoke callbacks share eyebool and mouthbool, so only one timer of each
 * kind waits at a time.
 */
using UnityEngine;

public class picpocScript : MonoBehaviour
{
		public GameObject collisionParticle;
		/// <summary>
		/// Relative collision speed that must be exceeded before a hit plays a sound or can cost
		/// health.
		/// </summary>
		public int magnituda;
		public GameObject eye;
		public string[] eyeAnims;
		public GameObject mouth;
		public AudioClip mouthSound;
		public AudioClip collisionSound;
		/// <summary>
		/// Three damage stages by index: 0 for healthy, 1 for health 4 to 7, 2 for health below 4;
		/// Update only toggles their renderers, so stage 0 keeps its scene state until health first
		/// drops to 7 or less.
		/// </summary>
		public GameObject[] damageMesh;
		public Transform healthParticle;
		/// <summary>
		/// eyebool and mouthbool are true when no EyePlay or MouthPlay call is pending; Update
		/// clears each when scheduling and the callback sets it back.
		/// </summary>
		private bool eyebool = true;
		private bool mouthbool = true;
		/// <summary>
		/// Each counted hit removes 3, so from 10 it goes 7, 4, 1, -2 and is never clamped; the
		/// bands are above 7, 4 to 7, and below 4.
		/// </summary>
		public int health = 10;
		/// <summary>
		/// Chooses whether score particles spawn 2 units above or 3 units below the finish object.
		/// </summary>
		public bool upside;
		/// <summary>
		/// Indexed by band: 0 for the 10000 band, 1 for 5000, 2 for 3000.
		/// </summary>
		public GameObject[] scoreParticle;
		/// <summary>
		/// Guards the finish checks so one trigger entry scores at most once before the object is
		/// gone.
		/// </summary>
		private bool scoremode = true;
		/// <summary>
		/// Finish trigger last entered; the finish methods place their particle from it, so it must
		/// be set before they run.
		/// </summary>
		private GameObject collidedObj;
		
	/// <summary>
	/// Only hits faster than magnituda count, and of those only hits with objects not named Bouncer
	/// or col cost health.
	/// </summary>
	void OnCollisionEnter (Collision coll)
	{
				if (coll.relativeVelocity.magnitude > magnituda) {
						audio.PlayOneShot (collisionSound);
						// Bouncer and col hits still play the sound above but leave health and
						// particles alone.
						if (coll.transform.gameObject.name != "Bouncer" && coll.transform.gameObject.name != "col") {
				
								// Example: health 10 goes to 7, then 4, then 1, so the damage mesh
								// changes after the first and third counted hits.
								health -= 3;
								if (collisionParticle != null) {
										// Spawns at the first contact point moved 1 unit back
										// along z, with this object's rotation.
										Instantiate (collisionParticle, new Vector3 (coll.contacts [0].point.x, coll.contacts [0].point.y, coll.contacts [0].point.z - 1), transform.rotation);
								}
						}
				}
		}

	/// <summary>
	/// Each finish name is checked in turn; finishAll accepts any character, the others only the
	/// character whose object name matches, such as finishCat with Cat.
	/// </summary>
	void OnTriggerEnter (Collider collis)
	{
				// No finishing or scoring happens while gameController.winningMode is set.
				if (!gameController.winningMode) {

						if (collis.gameObject.name == "finishAll" && scoremode) {		
					
								collidedObj = collis.gameObject;
								finishAll ();		
								// The finish method ends by setting scoremode true, so this false
								// is what blocks the later checks in this call and any further
								// trigger before Destroy, which Unity defers to the end of the
								// frame.
								scoremode = false;
								Destroy (gameObject);
						}
						if (collis.gameObject.name == "finishBird" && gameObject.name == "Bird" && scoremode) {		
					
								collidedObj = collis.gameObject;
								finishBird ();		
								scoremode = false;
								Destroy (gameObject);
						}
						if (collis.gameObject.name == "finishCat" && gameObject.name == "Cat" && scoremode) {		
					
								collidedObj = collis.gameObject;
								finishCat ();		
								scoremode = false;
								Destroy (gameObject);
						}
						if (collis.gameObject.name == "finishBunny" && gameObject.name == "Bunny" && scoremode) {		
					
								collidedObj = collis.gameObject;
								finishBunny ();		
								scoremode = false;
								Destroy (gameObject);
						}
						if (collis.gameObject.name == "finishDog" && gameObject.name == "Dog" && scoremode) {		
					
								collidedObj = collis.gameObject;
								finishDog ();		
								scoremode = false;
								Destroy (gameObject);
						}
						if (collis.gameObject.name == "finishFrog" && gameObject.name == "Frog" && scoremode) {		
					
								collidedObj = collis.gameObject;
								finishFrog ();		
								scoremode = false;
								Destroy (gameObject);
						}
				}
		}

	void Start ()
	{

		
	}

	void Update ()
	{
				// Checked every frame: 4 to 7 shows damageMesh 1, below 4 shows damageMesh 2, and
				// above 7 nothing is toggled.
				if (health <= 7 && health >= 4) {
						damageMesh [0].renderer.enabled = false;
						damageMesh [1].renderer.enabled = true;
						damageMesh [2].renderer.enabled = false;
						
				} else if (health < 4) {
						damageMesh [0].renderer.enabled = false;
						damageMesh [1].renderer.enabled = false;
						damageMesh [2].renderer.enabled = true;	
						
				}
			
						if (eyebool) {
								// A whole-second delay from 6 to 14 seconds, since the int overload
								// of Random.Range excludes its upper bound.
								Invoke ("EyePlay", Random.Range (6, 15));
								// Keeps a single EyePlay pending; EyePlay sets the flag back so
								// the next frame schedules another.
								eyebool = false;
						}
		
						if (eyebool) {
								Invoke ("EyePlay", Random.Range (6, 15));
								eyebool = false;
						}
						if (mouthbool) {
								// Mouth delay is a whole number of seconds from 6 to 19.
								Invoke ("MouthPlay", Random.Range (6, 20));
								mouthbool = false;
						} else {
								return;
						}
		
		
		}

	/// <summary>
	/// Playing a clip and then re-arming eyebool makes the eye animate again at random intervals.
	/// </summary>
	void EyePlay ()
	{
		
		// Integer Random.Range excludes its max, so every clip of eyeAnims can be picked.
		eye.animation.Play (eyeAnims [Random.Range (0, eyeAnims.Length)]);
		eyebool = true;
	}

	/// <summary>
	/// The mouth animation is skipped when mouth is unassigned, and the sound plays only when
	/// gameController.sound is 0.
	/// </summary>
	void MouthPlay ()
	{
		if (mouth != null) {
				mouth.animation.Play ("mouth");
		}
		if (gameController.sound == 0) {
				audio.PlayOneShot (mouthSound);
		}
		// Lets the next Update schedule another MouthPlay.
		mouthbool = true;
	}
	
   /// <summary>
   /// Adds a health-banded score and spawns that band's particle at collidedObj, offset 0.1 left
   /// and 1 forward on z; the bands cover all health of 10 or less without overlap, and health
   /// above 10 matches none and adds nothing.
   /// </summary>
   void finishAll ()
	{
		

		
		// Example: an undamaged character at health 10 adds 10000, after two counted hits (health
		// 4) it adds 5000, and after three (health 1) it adds 3000.
		if (health <= 10 && health > 7) {
				gameController.score += 10000;
				
			
						if (!upside) {
								// With the finish at (5, 0, 0) this spawns at (4.9, 2, 1); the
								// upside branch gives (4.9, -3, 1).
								Instantiate (scoreParticle [0], new Vector3 (collidedObj.transform.position.x - .1f, collidedObj.transform.position.y + 2, collidedObj.transform.position.z + 1), Quaternion.identity);
				
						} else {
								Instantiate (scoreParticle [0], new Vector3 (collidedObj.transform.position.x - .1f, collidedObj.transform.position.y - 3, collidedObj.transform.position.z + 1), Quaternion.identity);
				
						}
		
				}
				if (health <= 7 && health >= 4) {
						gameController.score += 5000;
			
			
						if (!upside) {
								Instantiate (scoreParticle [1], new Vector3 (collidedObj.transform.position.x - .1f, collidedObj.transform.position.y + 2, collidedObj.transform.position.z + 1), Quaternion.identity);
				
						} else {
						
								Instantiate (scoreParticle [1], new Vector3 (collidedObj.transform.position.x - .1f, collidedObj.transform.position.y - 3, collidedObj.transform.position.z + 1), Quaternion.identity);		
										
						}
				}
				if (health < 4) {
						gameController.score += 3000;
			
			
						if (!upside) {
								Instantiate (scoreParticle [2], new Vector3 (collidedObj.transform.position.x - .1f, collidedObj.transform.position.y + 2, collidedObj.transform.position.z + 1), Quaternion.identity);
				
						} else {
								Instantiate (scoreParticle [2], new Vector3 (collidedObj.transform.position.x - .1f, collidedObj.transform.position.y - 3, collidedObj.transform.position.z + 1), Quaternion.identity);
				
						}
				}	

				// Left true here, but OnTriggerEnter sets it false right after this returns.
				scoremode = true;
		}
  /// <summary>
  /// Same as finishAll; reached only when an object named Bird enters finishBird.
  /// </summary>
  void finishBird ()
	{
		
		
		
		
		if (health <= 10 && health > 7) {
				gameController.score += 10000;
				
			
						if (!upside) {
								Instantiate (scoreParticle [0], new Vector3 (collidedObj.transform.position.x - .1f, collidedObj.transform.position.y + 2, collidedObj.transform.position.z + 1), Quaternion.identity);
				
						} else {
								Instantiate (scoreParticle [0], new Vector3 (collidedObj.transform.position.x - .1f, collidedObj.transform.position.y - 3, collidedObj.transform.position.z + 1), Quaternion.identity);
				
						}
		
				}
				if (health <= 7 && health >= 4) {
						gameController.score += 5000;
			
			
						if (!upside) {
								Instantiate (scoreParticle [1], new Vector3 (collidedObj.transform.position.x - .1f, collidedObj.transform.position.y + 2, collidedObj.transform.position.z + 1), Quaternion.identity);
				
						} else {
						
								Instantiate (scoreParticle [1], new Vector3 (collidedObj.transform.position.x - .1f, collidedObj.transform.position.y - 3, collidedObj.transform.position.z + 1), Quaternion.identity);		
										
						}
				}
				if (health < 4) {
						gameController.score += 3000;
			
			
						if (!upside) {
								Instantiate (scoreParticle [2], new Vector3 (collidedObj.transform.position.x - .1f, collidedObj.transform.position.y + 2, collidedObj.transform.position.z + 1), Quaternion.identity);
				
						} else {
								Instantiate (scoreParticle [2], new Vector3 (collidedObj.transform.position.x - .1f, collidedObj.transform.position.y - 3, collidedObj.transform.position.z + 1), Quaternion.identity);
				
						}
				}	

				scoremode = true; }
  /// <summary>
  /// Same as finishAll; reached only when an object named Cat enters finishCat.
  /// </summary>
  void finishCat ()
	{
		
		
		
		
		if (health <= 10 && health > 7) {
				gameController.score += 10000;
				
			
						if (!upside) {
								Instantiate (scoreParticle [0], new Vector3 (collidedObj.transform.position.x - .1f, collidedObj.transform.position.y + 2, collidedObj.transform.position.z + 1), Quaternion.identity);
				
						} else {
								Instantiate (scoreParticle [0], new Vector3 (collidedObj.transform.position.x - .1f, collidedObj.transform.position.y - 3, collidedObj.transform.position.z + 1), Quaternion.identity);
				
						}
		
				}
				if (health <= 7 && health >= 4) {
						gameController.score += 5000;
			
			
						if (!upside) {
								Instantiate (scoreParticle [1], new Vector3 (collidedObj.transform.position.x - .1f, collidedObj.transform.position.y + 2, collidedObj.transform.position.z + 1), Quaternion.identity);
				
						} else {
						
								Instantiate (scoreParticle [1], new Vector3 (collidedObj.transform.position.x - .1f, collidedObj.transform.position.y - 3, collidedObj.transform.position.z + 1), Quaternion.identity);		
										
						}
				}
				if (health < 4) {
						gameController.score += 3000;
			
			
						if (!upside) {
								Instantiate (scoreParticle [2], new Vector3 (collidedObj.transform.position.x - .1f, collidedObj.transform.position.y + 2, collidedObj.transform.position.z + 1), Quaternion.identity);
				
						} else {
								Instantiate (scoreParticle [2], new Vector3 (collidedObj.transform.position.x - .1f, collidedObj.transform.position.y - 3, collidedObj.transform.position.z + 1), Quaternion.identity);
				
						}
				}	

				scoremode = true; }
  /// <summary>
  /// Same as finishAll; reached only when an object named Bunny enters finishBunny.
  /// </summary>
  void finishBunny ()
	{
		
		
		
		
		if (health <= 10 && health > 7) {
				gameController.score += 10000;
				
			
						if (!upside) {
								Instantiate (scoreParticle [0], new Vector3 (collidedObj.transform.position.x - .1f, collidedObj.transform.position.y + 2, collidedObj.transform.position.z + 1), Quaternion.identity);
				
						} else {
								Instantiate (scoreParticle [0], new Vector3 (collidedObj.transform.position.x - .1f, collidedObj.transform.position.y - 3, collidedObj.transform.position.z + 1), Quaternion.identity);
				
						}
		
				}
				if (health <= 7 && health >= 4) {
						gameController.score += 5000;
			
			
						if (!upside) {
								Instantiate (scoreParticle [1], new Vector3 (collidedObj.transform.position.x - .1f, collidedObj.transform.position.y + 2, collidedObj.transform.position.z + 1), Quaternion.identity);
				
						} else {
						
								Instantiate (scoreParticle [1], new Vector3 (collidedObj.transform.position.x - .1f, collidedObj.transform.position.y - 3, collidedObj.transform.position.z + 1), Quaternion.identity);		
										
						}
				}
				if (health < 4) {
						gameController.score += 3000;
			
			
						if (!upside) {
								Instantiate (scoreParticle [2], new Vector3 (collidedObj.transform.position.x - .1f, collidedObj.transform.position.y + 2, collidedObj.transform.position.z + 1), Quaternion.identity);
				
						} else {
								Instantiate (scoreParticle [2], new Vector3 (collidedObj.transform.position.x - .1f, collidedObj.transform.position.y - 3, collidedObj.transform.position.z + 1), Quaternion.identity);
				
						}
				}	

				scoremode = true; }
  /// <summary>
  /// Same as finishAll; reached only when an object named Dog enters finishDog.
  /// </summary>
  void finishDog ()
	{
		
		
		
		
		if (health <= 10 && health > 7) {
				gameController.score += 10000;
				
			
						if (!upside) {
								Instantiate (scoreParticle [0], new Vector3 (collidedObj.transform.position.x - .1f, collidedObj.transform.position.y + 2, collidedObj.transform.position.z + 1), Quaternion.identity);
				
						} else {
								Instantiate (scoreParticle [0], new Vector3 (collidedObj.transform.position.x - .1f, collidedObj.transform.position.y - 3, collidedObj.transform.position.z + 1), Quaternion.identity);
				
						}
		
				}
				if (health <= 7 && health >= 4) {
						gameController.score += 5000;
			
			
						if (!upside) {
								Instantiate (scoreParticle [1], new Vector3 (collidedObj.transform.position.x - .1f, collidedObj.transform.position.y + 2, collidedObj.transform.position.z + 1), Quaternion.identity);
				
						} else {
						
								Instantiate (scoreParticle [1], new Vector3 (collidedObj.transform.position.x - .1f, collidedObj.transform.position.y - 3, collidedObj.transform.position.z + 1), Quaternion.identity);		
										
						}
				}
				if (health < 4) {
						gameController.score += 3000;
			
			
						if (!upside) {
								Instantiate (scoreParticle [2], new Vector3 (collidedObj.transform.position.x - .1f, collidedObj.transform.position.y + 2, collidedObj.transform.position.z + 1), Quaternion.identity);
				
						} else {
								Instantiate (scoreParticle [2], new Vector3 (collidedObj.transform.position.x - .1f, collidedObj.transform.position.y - 3, collidedObj.transform.position.z + 1), Quaternion.identity);
				
						}
				}	

				scoremode = true; }
  /// <summary>
  /// Same as finishAll; reached only when an object named Frog enters finishFrog.
  /// </summary>
  void finishFrog ()
	{
		
		
		
		
		if (health <= 10 && health > 7) {
				gameController.score += 10000;
				
			
						if (!upside) {
								Instantiate (scoreParticle [0], new Vector3 (collidedObj.transform.position.x - .1f, collidedObj.transform.position.y + 2, collidedObj.transform.position.z + 1), Quaternion.identity);
				
						} else {
								Instantiate (scoreParticle [0], new Vector3 (collidedObj.transform.position.x - .1f, collidedObj.transform.position.y - 3, collidedObj.transform.position.z + 1), Quaternion.identity);
				
						}
		
				}
				if (health <= 7 && health >= 4) {
						gameController.score += 5000;
			
			
						if (!upside) {
								Instantiate (scoreParticle [1], new Vector3 (collidedObj.transform.position.x - .1f, collidedObj.transform.position.y + 2, collidedObj.transform.position.z + 1), Quaternion.identity);
				
						} else {
						
								Instantiate (scoreParticle [1], new Vector3 (collidedObj.transform.position.x - .1f, collidedObj.transform.position.y - 3, collidedObj.transform.position.z + 1), Quaternion.identity);		
										
						}
				}
				if (health < 4) {
						gameController.score += 3000;
			
			
						if (!upside) {
								Instantiate (scoreParticle [2], new Vector3 (collidedObj.transform.position.x - .1f, collidedObj.transform.position.y + 2, collidedObj.transform.position.z + 1), Quaternion.identity);
				
						} else {
								Instantiate (scoreParticle [2], new Vector3 (collidedObj.transform.position.x - .1f, collidedObj.transform.position.y - 3, collidedObj.transform.position.z + 1), Quaternion.identity);
				
						}
				}	

				scoremode = true; }
}
