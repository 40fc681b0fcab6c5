/*
 * Unity components for a physics game: background followers, bombs that blast and remove nearby
 * bodies, bouncers, a loss trigger, award textures, level-select locks, and timed splash and
 * cutscene transitions. Several of them read or write shared static flags on gameController and
 * mainMenu, such as winningMode, score, soundyes and wasmusic. The PlayerPrefs alias points every
 * saved-value call at the PreviewLabs class instead of Unity's own. Scene changes and particle
 * spawns are scheduled with Invoke or coroutine waits, so the delays set here or in the Inspector
 * decide their order.
 */
using UnityEngine;
using System.Collections;
using PlayerPrefs = PreviewLabs.PlayerPrefs;
/// <summary>
/// Keeps this object tied to the trans target, with a reduced vertical movement.
/// </summary>
public class BGtest : MonoBehaviour
{
	public Transform trans;
	public float move;
	public bool horizonMove = true;

	void Start () {

	}

	void Update () {


			if (horizonMove){
			// Copies the target's x and divides its y by move, so with move = 2 a target at y = 10
			// puts this object at y = 5. z is kept, so draw depth never changes, and move must be
			// non-zero.
			transform.position = new Vector3(trans.transform.position.x, trans.transform.position.y / move, transform.position.z);
			} else if ( horizonMove == false) {
				// With horizontal follow off, x is also scaled down: a target at x = 5 places this
				// object at x = 2.
				transform.position = new Vector3(trans.transform.position.x / 2.5f, trans.transform.position.y / move, transform.position.z);
				
			}
		


	}
}

public class BGtest1 : MonoBehaviour {

	void Start () {

	}

	
	void Update () {
		if (Input.GetKey(KeyCode.UpArrow)){
			// Moves 0.1 units every frame the key is held, so the speed depends on frame rate.
			transform.position += Vector3.up / 10;
		}
		if (Input.GetKey(KeyCode.DownArrow)) {
			transform.position += -Vector3.up / 10;
		}
		
	}
}

/// <summary>
/// A bomb that goes off when tapped, clicked or hit hard enough, pushes rigidbodies and removes
/// some named ones nearby.
/// </summary>
public class BombScript : MonoBehaviour {
	public float radius = 5.0f;
	public float deleteRadius = 5.0f;
	public float power = 7.0f;
	public Transform particleDestroy;
	public Transform bombParticle;
	/// <summary>
	/// Relative impact speed that a collision must exceed to set the bomb off.
	/// </summary>
	public int magnitude;
	void Start () {
	
	}
	

	void Update () {
		// Reacts to a touch only when the finger lifts, so one tap fires at most once.
		foreach (Touch touch in Input.touches){
			if (touch.phase == TouchPhase.Ended){
		
		Ray ray = Camera.main.ScreenPointToRay(touch.position);
		RaycastHit hit;
		if (Physics.Raycast(ray,out hit)){
				// Every bomb runs this loop, so the tap is matched by object name and handled only
				// by the bomb that was actually hit.
				if (hit.transform.gameObject.name == "bomb" && !gameController.winningMode && hit.transform == transform){
				OnMouseUp();
				}
		}
	}
	}
	}
	void OnCollisionEnter(Collision collision){
		// Hits against the object named Bouncer never set the bomb off, whatever their speed.
		if (collision.relativeVelocity.magnitude > magnitude && collision.transform.gameObject.name != "Bouncer"){
			OnMouseUp();
		}
	}
	

	 /// <summary>
	 /// Besides the tap and collision paths, Unity also calls this on a mouse release over the
	 /// collider. The particle spawns one unit lower on z, so it is drawn in front of the bomb.
	 /// </summary>
	 public void OnMouseUp () {
		Instantiate(bombParticle, new Vector3(transform.position.x,transform.position.y,transform.position.z - 1), transform.rotation);
		Vector3 explosionPos = transform.position;
		// Two separate spheres: bodies inside radius are pushed, and only bodies inside
		// deleteRadius can be removed.
		Collider[] colliders = Physics.OverlapSphere(explosionPos, radius);
		Collider[] colliders2 = Physics.OverlapSphere(explosionPos, deleteRadius);
		foreach (Collider hit in colliders){
			if  (hit.rigidbody){
				// The upwards modifier of 3.0 lifts pushed bodies, and the force fades to zero at
				// the edge of radius.
				hit.rigidbody.AddExplosionForce(power, explosionPos,radius,3.0f);
			}
		}
		foreach (Collider hit in colliders2){
						// Removes an object only if it has a rigidbody and is named delete,
						// nondelete, qafas or staticdelete. Other bombs are not on this list, so
						// they are only pushed.
						if ( (hit.transform.rigidbody && hit.transform.gameObject.name == "delete") || (hit.transform.rigidbody && hit.transform.gameObject.name == "nondelete") || (hit.transform.rigidbody && hit.transform.gameObject.name == "qafas") || (hit.transform.rigidbody && hit.transform.gameObject.name == "staticdelete")){
					
				
				// Destroy takes effect at the end of the frame, so the next line can still read
				// this transform's position.
				Destroy(hit.transform.gameObject);
				Instantiate(particleDestroy, hit.transform.position,hit.transform.rotation);
			}
				
		}

		// The bomb always removes itself after one detonation.
		Destroy(this.gameObject);
			
	}
	
}

public class BouncerScript : MonoBehaviour {
	
	
	
	void Start () {
	
	}
	

	void Update () {
	
	}
	/// <summary>
	/// Every collider not tagged Static plays the bounce animation, but the sound plays only when
	/// the impact speed is above 5.
	/// </summary>
	void OnCollisionEnter(Collision coll){
		if (coll.transform.gameObject.tag != "Static") {
				animation.Play ();
				if (coll.relativeVelocity.magnitude > 5){
					audio.Play();
				}
		}
}
}

/// <summary>
/// Runs a one-off ending sequence once the static completed flag is raised: hearts, a finish
/// effect, then a return to the Intro scene.
/// </summary>
public class FinalCutsceneScript : MonoBehaviour {

	bool sequenceStarted;
	public Transform heartParticle;
	public Transform finishParticle;
	public Transform bgTheme;
	
	public Transform[] particleTransforms;
	public float heartTime;
	public float finishParticleTime;
	public MoveScreen disable1;
	void Start () {
		}
		#region GLOOBLE
	/// <summary>
	/// Static, so it keeps its value across scene loads until LoadIndex resets it.
	/// </summary>
	static public bool completed = false;
	#endregion

	void Update () {

		// sequenceStarted makes this block run once, even though the static flag stays true until
		// LoadIndex clears it.
		if (completed && !sequenceStarted){
			Invoke("CreateHeartParticle",heartTime);
			Invoke("CreateFinishParticle",finishParticleTime);
			// The Intro scene loads 21 seconds after the flag is seen, so both particle delays
			// must be shorter than that to show.
			Invoke("LoadIndex",21f);
	        // Stops the MoveScreen component and removes the background theme object as soon as
	        // the sequence starts.
	        disable1.enabled = false;
	        Destroy(bgTheme.gameObject);
			sequenceStarted = true;
		}
	}
	
	void CreateHeartParticle(){
		// particleTransforms needs at least five entries: indices 0 to 3 are used here and index 4
		// for the finish effect.
		Instantiate(heartParticle,particleTransforms[0].transform.position,particleTransforms[0].transform.rotation);
		Instantiate(heartParticle,particleTransforms[1].transform.position,particleTransforms[1].transform.rotation);
		Instantiate(heartParticle,particleTransforms[2].transform.position,particleTransforms[2].transform.rotation);
		Instantiate(heartParticle,particleTransforms[3].transform.position,particleTransforms[3].transform.rotation);
		
		
		
			
		}
		void CreateFinishParticle(){
			
		Instantiate(finishParticle, particleTransforms[4].transform.position,particleTransforms[4].transform.rotation);
		}
		void LoadIndex(){
			// Cleared before the load because, as a static, it would otherwise start the sequence
			// again the next time this scene runs.
			completed = false;
			Application.LoadLevel("Intro");
		}
	
}

/// <summary>
/// Celebration scene for finishing a season: shows the title in the saved language, spawns four
/// effects in turn, then returns to Intro.
/// </summary>
public class FirstSeasonCompleteScript : MonoBehaviour {
	public GameObject transform1;
	public GameObject transform2;
	public GameObject transform3;
	public GameObject transform4;
	public GameObject particle;
	public GameObject particle1;
	public GameObject particle2;
	public GameObject summer;
	public GameObject yoz;
	public GameObject leto;
	public float lastParticle = 7f;
	void Start () {
		// Removes the persistent background music, if any, and records that sound is now off.
		if (GameObject.Find("BMusic(Clone)")){
			Destroy(GameObject.Find("BMusic(Clone)"));
			gameController.soundyes = false;
		}
		PlayerPrefs.SetInt("cloudout", 1);
		// Language 0, 1 and 2 each enable one of the three title renderers. Any other value leaves
		// them as the scene set them.
		if (PlayerPrefs.GetInt("language") == 0){
			yoz.renderer.enabled = false;
			summer.renderer.enabled = true;
			leto.renderer.enabled = false;
		} else if (PlayerPrefs.GetInt("language") == 1){
			yoz.renderer.enabled = true;
			summer.renderer.enabled = false;
			leto.renderer.enabled = false;
		}
		else if (PlayerPrefs.GetInt("language") == 2){
			yoz.renderer.enabled = false;
			summer.renderer.enabled = false;
			leto.renderer.enabled = true;
		}
			
		// Timeline: effects at 1, 1.5 and 2 seconds, the fourth at lastParticle (7 by default),
		// and the scene change at 9.5. If lastParticle is 9.5 or more, the fourth effect never
		// appears.
		Invoke("CreateFirst", 1f);
		Invoke("CreateSecond", 1.5f);
		Invoke("CreateThree",2f);
		Invoke("CreateFourth",lastParticle);
		Invoke("LoadMain", 9.5f);
		
	}
	

	void Update () {
	
	}
	
	void CreateFirst(){
		Instantiate(particle,transform1.transform.position,transform1.transform.rotation);
		
	}
	void CreateSecond(){
		Instantiate(particle,transform2.transform.position,transform2.transform.rotation);
		
	}
	void CreateThree(){
		Instantiate (particle1,transform3.transform.position,transform3.transform.rotation);
	}
	void CreateFourth(){
		Instantiate (particle2,transform4.transform.position,transform4.transform.rotation);
	}
	void LoadMain(){
		Application.LoadLevel("Intro");
	}
	
}

public class GameAwardScript : MonoBehaviour {
	public Texture goldTex;
	public Texture stillTex;
	public Texture bronzeTex;
	public int goldScore;
	public int stillScore;
	
	void Start () {
	
	}
	

	/// <summary>
	/// Picks the texture from the live score every frame. With goldScore 100 and stillScore 50, a
	/// score of 70 gets stillTex and 40 gets bronzeTex.
	/// </summary>
	void Update () {
		if (gameController.score >= goldScore){
			renderer.material.mainTexture = goldTex;
		}
		
		else if (gameController.score < goldScore && gameController.score >= stillScore){
			renderer.material.mainTexture = stillTex;
		}
		else if (gameController.score < stillScore){
			renderer.material.mainTexture = bronzeTex;
		}
	}
}

public class GameMusic : MonoBehaviour {
	void Start () {
			// Keeps this object and its playing track alive across scene loads. Other scripts find
			// it as BMusic(Clone) to stop it.
			DontDestroyOnLoad(gameObject);
			audio.Play();
	}
	
	
	void Update () {
	}
}

public class IntroSplash : MonoBehaviour {
	public Texture2D splash;
	public Texture2D splash2;
	bool toSplash;
	
#region SplashScene
	/// <summary>
	/// Start runs as a coroutine: the first splash shows for 3 seconds and the second for 3 more,
	/// so Intro loads after 6 seconds.
	/// </summary>
	IEnumerator Start () {
		yield return new WaitForSeconds (3.0f);
		toSplash = true;
		yield return new WaitForSeconds (3.0f);
		Application.LoadLevel("Intro");
	}
	#endregion
	
	void Update () {
	
	}
	void OnGUI(){
		if (!toSplash){
		GUI.DrawTexture ( new Rect(0,0,Screen.width, Screen.height), splash, ScaleMode.ScaleToFit, false );
	}
	else if (toSplash){
	GUI.DrawTexture(new Rect(0,0,Screen.width,Screen.height),splash2, ScaleMode.ScaleToFit,false);
	}
	}
}

public class LanguageDestroyer : MonoBehaviour {
	public GameObject uz;
	public GameObject en;
	public GameObject ru;
	/// <summary>
	/// Keeps the object for the saved language and destroys the other two: 0 keeps en, 1 keeps uz
	/// and 2 keeps ru. The null checks skip objects that were never assigned.
	/// </summary>
	void Start () {
		if (PlayerPrefs.GetInt("language") == 0){
		if (uz){
		Destroy(uz);
		}
		if (ru){
		Destroy(ru);
	}
		}
		
		else if (PlayerPrefs.GetInt("language") == 1){
		if (en){
		Destroy(en);
		}
		if (ru){
		Destroy(ru);
		}
		}
		
		else if (PlayerPrefs.GetInt("language") == 2){
		if (uz){
		Destroy(uz);
		}
		if (en){
		Destroy(en);
		
	}
		}
	}
	
	
	void Update () {
	
	}
}

/// <summary>
/// Removes the lock object of every level up to the saved progress, for four seasons of 20 levels
/// each.
/// </summary>
public class LevelLock : MonoBehaviour {
	public GameObject[] objects;
	public GameObject[] summerObjects;
	public GameObject[] fallObjects;
	public GameObject[] winterObjects;
	

	int levels;
	
	// Use this for initialization
	void Start () {
		// A saved value of 25 removes objects 0 to 19 and summerObjects 0 to 4. Each array needs
		// 20 entries once progress reaches its range.
		levels = PlayerPrefs.GetInt("level");
		if (levels >= 1){
		Destroy (objects[0]);	
		}
		if (levels >= 2 ){
	
		Destroy (objects[1]);
		}
		if (levels >= 3){
			
		Destroy (objects[2]);
		}
		if (levels >= 4){
		
		Destroy (objects[3]);
		}
		if (levels >= 5){
		
		Destroy (objects[4]);
		}
		if (levels >= 6){
		
		Destroy (objects[5]);
		}
		if (levels >= 7){
		Destroy (objects[6]);
		
		}
		if (levels >= 8){
		Destroy (objects[7]);
		
		}
		if (levels >= 9){
		
		Destroy (objects[8]);
		}
		if (levels >= 10){
		Destroy (objects[9]);
		}
		if (levels >= 11){
		Destroy (objects[10]);
		}
		if (levels >= 12){
			Destroy(objects[11]);
		}
		if (levels >= 13){
		
			Destroy(objects[12]);
		}
		if (levels >= 14){
			Destroy(objects[13]);
		}
		if (levels >= 15){
			Destroy(objects[14]);
		}
		if (levels >= 16){
		
			Destroy(objects[15]);
		}
		if (levels >= 17){
			Destroy(objects[16]);
		}
		if (levels >= 18){
		
			Destroy(objects[17]);
		}
		
		if (levels >= 19){
			Destroy(objects[18]);
		}
		if (levels >= 20){
			Destroy(objects[19]);
			
			
			//Summer
			
		}
		if (levels >= 21){
			
		Destroy (summerObjects[0]);
		}
		if (levels >= 22){
	
		Destroy (summerObjects[1]);
		}
		if (levels >= 23){
			
		Destroy (summerObjects[2]);
		}
		if (levels >= 24){
		
		Destroy (summerObjects[3]);
		}
		if (levels >= 25){
		
		Destroy (summerObjects[4]);
		}
		if (levels >= 26){
		
		Destroy (summerObjects[5]);
		}
		if (levels >= 27){
		Destroy (summerObjects[6]);
		
		}
		if (levels >= 28){
		Destroy (summerObjects[7]);
		
		}
		if (levels >= 29){
		
		Destroy (summerObjects[8]);
		}
		if (levels >= 30){
		Destroy (summerObjects[9]);
		}
		if (levels >= 31){
		Destroy (summerObjects[10]);
		}
		if (levels >= 32){
			Destroy(summerObjects[11]);
		}
		if (levels >= 33){
		
			Destroy(summerObjects[12]);
		}
		if (levels >= 34){
			Destroy(summerObjects[13]);
		}
		if (levels >= 35){
			Destroy(summerObjects[14]);
		}
		if (levels >= 36){
		
			Destroy(summerObjects[15]);
		}
		if (levels >= 37){
			Destroy(summerObjects[16]);
		}
		if (levels >= 38){
		
			Destroy(summerObjects[17]);
		}
		
		if (levels >= 39){
			Destroy(summerObjects[18]);
		}
		if (levels >= 40){
			Destroy(summerObjects[19]);
			
			//Fall
		}
		if (levels >= 41){
			
		Destroy (fallObjects[0]);
		}
		if (levels >= 42){
	
		Destroy (fallObjects[1]);
		}
		if (levels >= 43){
			
		Destroy (fallObjects[2]);
		}
		if (levels >= 44){
		
		Destroy (fallObjects[3]);
		}
		if (levels >= 45){
		
		Destroy (fallObjects[4]);
		}
		if (levels >= 46){
		
		Destroy (fallObjects[5]);
		}
		if (levels >= 47){
		Destroy (fallObjects[6]);
		
		}
		if (levels >= 48){
		Destroy (fallObjects[7]);
		
		}
		if (levels >= 49){
		
		Destroy (fallObjects[8]);
		}
		if (levels >= 50){
		Destroy (fallObjects[9]);
		}
		if (levels >= 51){
		Destroy (fallObjects[10]);
		}
		if (levels >= 52){
			Destroy(fallObjects[11]);
		}
		if (levels >= 53){
		
			Destroy(fallObjects[12]);
		}
		if (levels >= 54){
			Destroy(fallObjects[13]);
		}
		if (levels >= 55){
			Destroy(fallObjects[14]);
		}
		if (levels >= 56){
		
			Destroy(fallObjects[15]);
		}
		if (levels >= 57){
			Destroy(fallObjects[16]);
		}
		if (levels >= 58){
		
			Destroy(fallObjects[17]);
		}
		
		if (levels >= 59){
			Destroy(fallObjects[18]);
		}
		if (levels >= 60){
			Destroy(fallObjects[19]);
			
			//Winter
			
		}
		if (levels >= 61){
			
		Destroy (winterObjects[0]);
		}
		if (levels >= 62){
	
		Destroy (winterObjects[1]);
		}
		if (levels >= 63){
			
		Destroy (winterObjects[2]);
		}
		if (levels >= 64){
		
		Destroy (winterObjects[3]);
		}
		if (levels >= 65){
		
		Destroy (winterObjects[4]);
		}
		if (levels >= 66){
		
		Destroy (winterObjects[5]);
		}
		if (levels >= 67){
		Destroy (winterObjects[6]);
		
		}
		if (levels >= 68){
		Destroy (winterObjects[7]);
		
		}
		if (levels >= 69){
		
		Destroy (winterObjects[8]);
		}
		if (levels >= 70){
		Destroy (winterObjects[9]);
		}
		if (levels >= 71){
		Destroy (winterObjects[10]);
		}
		if (levels >= 72){
			Destroy(winterObjects[11]);
		}
		if (levels >= 73){
		
			Destroy(winterObjects[12]);
		}
		if (levels >= 74){
			Destroy(winterObjects[13]);
		}
		if (levels >= 75){
			Destroy(winterObjects[14]);
		}
		if (levels >= 76){
		
			Destroy(winterObjects[15]);
		}
		if (levels >= 77){
			Destroy(winterObjects[16]);
		}
		if (levels >= 78){
		
			Destroy(winterObjects[17]);
		}
		
		if (levels >= 79){
			Destroy(winterObjects[18]);
		}
		if (levels >= 80){
			Destroy(winterObjects[19]);
			
			
		}
		}
}

public class LevelSelectorAward : MonoBehaviour {
	public int levelIndex;
	public int silverScore;
	public int goldScore;
	public Texture bronzeTex;
	public Texture silverTex;
	public Texture goldTex;
	void Start () {
		// Reads the score saved for this level, e.g. key level3score when levelIndex is 3. A score
		// of zero, including one never saved, hides the award.
		if (PlayerPrefs.GetInt("level" + levelIndex + "score") == 0){
			gameObject.renderer.enabled = false;
		
		}
		else if (PlayerPrefs.GetInt("level" + levelIndex + "score") > 0 && PlayerPrefs.GetInt("level" + levelIndex + "score") < silverScore){
		gameObject.renderer.material.mainTexture = bronzeTex;
	
		}
		else if (PlayerPrefs.GetInt ("level" + levelIndex + "score") >= silverScore && PlayerPrefs.GetInt ("level" + levelIndex + "score") < goldScore ){
			gameObject.renderer.material.mainTexture = silverTex;
		}
		
		else if (PlayerPrefs.GetInt ("level" + levelIndex + "score") >= goldScore ){
		gameObject.renderer.material.mainTexture = goldTex;
		}
	}
	
	void Update () {
	
	}
	}

/// <summary>
/// Locked-content scene: starts theme music if needed, and on a tap of the get object fades the
/// sound and opens an external page. Escape returns to Intro.
/// </summary>
public class LockedScene : MonoBehaviour {
	public GameObject popupLoading;
	public string[] levels;
	public GameObject fade;
	bool volumingdown;
	bool volumingup;
	public GameObject musicprefab;
	private GameObject music;
	void Start () {
		GameObject bMusic = GameObject.Find ("BMusic(Clone)");
		if (bMusic != null){
			Destroy(bMusic);
			gameController.soundyes = false;
		}
		// A saved sound value of 0 starts the theme music. wasmusic stops a second copy from being
		// spawned while one already exists.
		if (!mainMenu.wasmusic && PlayerPrefs.GetInt("sound") == 0){
		Instantiate(musicprefab,transform.position,transform.rotation);
		mainMenu.wasmusic = true;
		}
		// The fade object is removed in SpringLevels only when the saved theme is non-zero and
		// mainMenu.fadecontroller is false.
		if (Application.loadedLevelName == "SpringLevels" && PlayerPrefs.GetInt ("theme") != 0 && !mainMenu.fadecontroller){
			Destroy(fade);
		} 
		Screen.sleepTimeout = SleepTimeout.NeverSleep;
		
	
		}
	

	void Update () {
		TapSelect();
		if (Input.GetKeyDown(KeyCode.Escape)){
			popupLoading.animation.Play ();
			Invoke("LoadIntro", 1f);
		}
		if (volumingdown){
			// Changes by 0.03 per frame, so a full fade from 1 to 0 takes about 34 frames.
			AudioListener.volume -= 0.03f;
		}
		if (volumingup){
			AudioListener.volume += 0.03f;
		}
		// Clamps the volume to 0 to 1 and stops whichever ramp has reached its end.
		if (AudioListener.volume <= 0.0f){
			AudioListener.volume = 0.0f;
			volumingdown = false;
		} else if (AudioListener.volume >= 1.0f){
			AudioListener.volume = 1.0f;
			volumingup = false;
		}
	}
	void TapSelect(){
		foreach (Touch touch in Input.touches){
			if (touch.phase == TouchPhase.Began){
		Ray ray = Camera.main.ScreenPointToRay(touch.position);
		RaycastHit hit;
		if (Physics.Raycast(ray,out hit)){
			// Only a touch that begins on the object named get reacts. The one-second delay lets
			// the popup animation and the fade-out run first.
			if (hit.transform.gameObject.name == "get"){
				popupLoading.animation.Play ();
				volumingdown = true;
				mainMenu.thememusicplaying = false;
				Invoke("LoadLevel1", 1.0f);
			}
		}
			}
	}
}

/// <summary>
/// Despite its name, this loads no scene: it removes the theme music, clears wasmusic so music can
/// start again later, and opens an external URL.
/// </summary>
void LoadLevel1(){
		music = GameObject.Find("ThemeMusic(Clone)");
		mainMenu.wasmusic = false;
		if (music != null){
		Destroy(music);
		}
		Application.OpenURL("market://details?id=com.example.game");
	}
	void LoadIntro(){
		Application.LoadLevel("Intro");
	}
}

public class LoseBox : MonoBehaviour {

	public GameObject popupLose;
	
	// Use this for initialization
	void Start () {
	}
	
	// Update is called once per frame
	void Update () {
	}
	/// <summary>
	/// winningMode also serves as a round-over flag, so only the first listed animal to enter plays
	/// the lose popup and ends the round.
	/// </summary>
	void OnTriggerEnter (Collider other){
	if (!gameController.winningMode){
	if (other.gameObject.name == "Bird" || other.gameObject.name == "Cat" || other.gameObject.name == "Bunny" || other.gameObject.name == "Dog" || other.gameObject.name == "Frog"){
	popupLose.animation.Play ();
	gameController.winningMode = true;
	}
	}
}
	/// <summary>
	/// Editor-only gizmo: a translucent red box of size 3 by 5 by 2 at this position. The trigger's
	/// real size comes from its collider.
	/// </summary>
	void OnDrawGizmos (){
		Gizmos.color = new Color (1,0,0, 0.3f);
		Gizmos.DrawCube(transform.position, new Vector3(3.0f,5.0f,2.0f));
	}

}
