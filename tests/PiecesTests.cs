/*
 * Checks the scripts of single level pieces on scene 5, which opens holding only a camera. Each
 * piece is built with the components its script needs, and frames are stepped so that physics
 * brings bodies into contact. Body makes a solid moving along x, Zone a trigger, and Animal a
 * picpocScript with its meshes, particles and eye clips. Results are read from gameController's
 * statics, clones found by name, and played clips and sounds.
 */
using System.Linq;
using UnityEngine;
using Xunit;

// The pieces of a level, driven through the stand-in's physics.
public class PiecesTests : EngineTest {
	public PiecesTests() {
		Open("5", () => MainCamera());
	}
	/// <summary>
	/// A tappable body with a collider from Button and a rigidbody moving at vx along x; the
	/// scripts under test react to its name.
	/// </summary>
	static GameObject Body(string name, float x = 0, float y = 0, float vx = 0) {
		GameObject go = Button(name, x, y);
		go.AddComponent<Rigidbody>().velocity = new Vector3(vx, 0, 0);
		return go;
	}
	/// <summary>
	/// A trigger, so bodies enter it instead of bouncing off.
	/// </summary>
	static GameObject Zone(string name, float x = 0) {
		GameObject go = Button(name, x, 0);
		go.collider.isTrigger = true;
		return go;
	}

	[Fact]
	public void FinishZonesCountTheirAnimalAndLoseOnAnother() {
		finish bird = Add<finish>(Zone("finishBird"));
		bird.flame = Prefab("flame");
		bird.losePopup = Thing("losePopup");
		Add<finish>(Zone("finishAll", 10)).flame = bird.flame;
		// A bird reaching finishBird is expected to vanish at once, while birdCount drops only
		// 0.02 s later; two more birds are expected to bring it down only to 1.
		gameController.birdCount = 3;
		gameController.winningCount = 1;
		GameObject first = Body("Bird");
		Engine.Step();
		Assert.True(Gone(first));
		Assert.Equal(3, gameController.birdCount);
		Engine.Run(0.02f);
		Assert.Equal(2, gameController.birdCount);
		Assert.Equal(3, Clone("flame").transform.position.z);
		Body("Bird");
		Body("Bird");
		Engine.Run(0.05f);
		Assert.Equal(1, gameController.birdCount);
		// A frog at finishAll is expected to lower winningCount to 0 without setting winningMode.
		Body("Frog", 10);
		Engine.Run(0.05f);
		Assert.Equal(0, gameController.winningCount);
		Assert.False(gameController.winningMode);
		// A cat in the bird zone is expected to stay, play the lose popup and set winningMode.
		GameObject cat = Body("Cat");
		Engine.Step();
		Assert.False(Gone(cat));
		Assert.True(bird.losePopup.animation.isPlaying);
		Assert.True(gameController.winningMode);
	}

	picpocScript Animal(string name, float x, float vx = 0) {
		picpocScript animal = Add<picpocScript>(Body(name, x, 0, vx));
		// Hits above magnituda 5 are expected to cost health; the three damage meshes and score
		// particles match health bands.
		animal.magnituda = 5;
		animal.collisionParticle = Prefab("hitParticle");
		animal.collisionSound = new AudioClip("hit");
		animal.damageMesh = new[] { Thing("mesh0"), Thing("mesh1"), Thing("mesh2") };
		animal.scoreParticle = new[] { Prefab("score0"), Prefab("score1"), Prefab("score2") };
		animal.eye = Thing("eye");
		animal.eyeAnims = new[] { "blink", "look" };
		return animal;
	}

	[Fact]
	public void AnimalsLoseHealthOnHardHitsButNotOnBouncers() {
		// The bird starts 1.2 units left of the wall at speed 10 and is expected to lose 3 health,
		// show mesh1 and spawn the hit particle at z = -1.
		picpocScript bird = Animal("Bird", -1.2f, 10);
		Button("wall");
		Engine.Run(0.1f);
		Assert.Equal(7, bird.health);
		Assert.Equal(-1, Clone("hitParticle").transform.position.z);
		Assert.Equal("hit", bird.audio.oneShots.Single().name);
		Assert.True(bird.damageMesh[1].renderer.enabled && !bird.damageMesh[0].renderer.enabled);
		Button("Bouncer", 20);
		// The same approach to the bouncer is expected to play the hit sound again but cost no
		// health.
		bird.transform.position = new Vector3(18.8f, 0, 0);
		Engine.Run(0.1f);
		Assert.Equal(7, bird.health);
		Assert.Equal(2, bird.audio.oneShots.Count);
		// The meshes follow health on the next frame: health 3 shows mesh2.
		bird.health = 3;
		Engine.Step();
		Assert.True(bird.damageMesh[2].renderer.enabled && !bird.damageMesh[1].renderer.enabled);
	}

	[Fact]
	public void AnimalsScoreByHealthBandAtTheirFinish() {
		Zone("finishBird", 1);
		// Each bird scores in its first frame inside finishBird; health 10, 4 and 1 together are
		// expected to make 18000 and spawn score0, score1 and score2.
		foreach (int health in new[] { 10, 4, 1 }) {
			Animal("Bird", 1).health = health;
			Engine.Step();
		}
		Assert.Equal(18000, gameController.score);
		Vector3 at = Clone("score1").transform.position;
		Assert.Equal(new Vector3(0.9f, 2, 1).ToString(), at.ToString());
		Assert.NotNull(Clone("score0"));
		Assert.NotNull(Clone("score2"));
		Clone("score0").name = "first";
		// An upside-down bird at full health is expected to add 10000 and put score0 at y = -3; a
		// cat, or any bird during winningMode, adds nothing.
		Animal("Bird", 1).upside = true;
		Engine.Step();
		Assert.Equal(28000, gameController.score);
		Assert.Equal(-3, Clone("score0").transform.position.y);
		Animal("Cat", 1);
		Engine.Step();
		Assert.Equal(28000, gameController.score);
		gameController.winningMode = true;
		Animal("Bird", 1);
		Engine.Step();
		Assert.Equal(28000, gameController.score);
	}

	[Fact]
	public void AnimalsBlinkWithEveryEyeClipAndMoveTheirMouth() {
		picpocScript bird = Animal("Bird", 0);
		bird.mouth = Thing("mouth");
		bird.mouthSound = new AudioClip("mouth");
		// Nothing in the first five seconds; over the next 120, every eye clip and the mouth clip
		// and sound are expected at least once.
		Engine.Run(5);
		Assert.Empty(bird.eye.animation.played);
		Engine.Run(120);
		Assert.Contains("blink", bird.eye.animation.played);
		Assert.Contains("look", bird.eye.animation.played);
		Assert.Contains("mouth", bird.mouth.animation.played);
		Assert.Contains(bird.mouthSound, bird.audio.oneShots);
	}

	[Fact]
	public void FruitAndBlocksBreakSoundAndScore() {
		GameObject score = Prefab("score");
		Add<TextMesh>(score);
		Add<score_other>(score);
		Add<scores>(score);
		Button("wall");
		fruitScript hard = Add<fruitScript>(Body("fruit", -1.2f, 0, 10));
		hard.magnitude = 5;
		hard.destroyParticle = Prefab("destroyParticle");
		// At 4.5, below magnitude 5, this fruit is expected only to sound once, while the one at
		// 10 breaks and spawns its particle.
		fruitScript soft = Add<fruitScript>(Body("fruit2", 1.2f, 0, -4.5f));
		soft.magnitude = 5;
		Button("wall2", 0, 3);
		dynamicMesh loud = Add<dynamicMesh>(Body("block0", -1.2f, 3, 10));
		loud.magnitude = 5;
		// A sound value of 0 means sound on, so the block's hit is expected to play at volume 1.
		gameController.sound = 0;
		Engine.Run(0.1f);
		Assert.True(loud.audio.isPlaying && loud.audio.volume == 1);
		Assert.True(Gone(hard));
		Assert.NotNull(Clone("destroyParticle"));
		Assert.False(Gone(soft));
		Assert.Equal(1, soft.audio.plays);
		Zone("finishAll", 10);
		GameObject shown = Thing("winningScore");
		Add<winningScore>(shown);
		Add<TextMesh>(shown);
		fruitScript fruit = Add<fruitScript>(Body("fruit3", 10));
		fruit.scoreAdd = 200;
		fruit.score = score;
		dynamicMesh block = Add<dynamicMesh>(Body("block", 10));
		block.scoreAdd = 50;
		block.finishDestroyPart = Prefab("blockParts");
		block.score = score;
		// Fruit 200 plus block 50 is expected to give a score of 250, remove both pieces and show
		// 200 on the popup; winningScore shows 250 one frame later.
		Engine.Step();
		Assert.Equal(250, gameController.score);
		Assert.True(Gone(fruit) && Gone(block));
		Assert.NotNull(Clone("blockParts"));
		Assert.Equal("200", Clone("score").GetComponent<TextMesh>().text);
		Assert.True(Clone("score").animation.isPlaying);
		Engine.Step();
		Assert.Equal("250", shown.GetComponent<TextMesh>().text);
		gameController.winningMode = true;
		Add<fruitScript>(Body("fruit4", 10)).scoreAdd = 200;
		Engine.Step();
		Assert.Equal(250, gameController.score);
	}

	[Fact]
	public void HighScorePrinterShowsTheStoredBest() {
		// The scene opened in the constructor is 5, so the printer is expected to read
		// level5score.
		Prefs(("level5score", 4200));
		GameObject printer = Thing("best");
		Add<TextMesh>(printer);
		Add<highScorePrinter>(printer);
		Engine.Step();
		Assert.Equal("4200", printer.GetComponent<TextMesh>().text);
	}

	[Fact]
	public void BombsPushAndClearNamedBodiesOnATapOrAHardHit() {
		BombScript bomb = Add<BombScript>(Button("bomb"));
		bomb.deleteRadius = 3;
		bomb.magnitude = 5;
		bomb.bombParticle = Prefab("bombParticle").transform;
		bomb.particleDestroy = Prefab("particleDestroy").transform;
		// Only bodies named delete or qafas within deleteRadius 3 are expected to go (near and
		// cage, at distance 2); far, at 4, and rock are only pushed away, and staticdelete stays.
		GameObject near = Body("delete", 2);
		GameObject cage = Body("qafas", -2);
		GameObject rock = Body("rock", 0, 2);
		GameObject far = Body("delete", 4);
		GameObject wall = Button("staticdelete", 0, -2);
		BombScript hit = Add<BombScript>(Button("bomb", 30));
		hit.magnitude = 5;
		hit.bombParticle = bomb.bombParticle;
		// One frame lets both bombs start before the taps; in winningMode the tap is expected to
		// be ignored.
		Engine.Step();
		gameController.winningMode = true;
		Tap(bomb.gameObject);
		Assert.False(Gone(bomb));
		gameController.winningMode = false;
		Tap(bomb.gameObject);
		Assert.True(Gone(bomb) && Gone(near) && Gone(cage));
		Assert.False(Gone(rock) || Gone(far) || Gone(wall));
		Assert.Equal(-1, Clone("bombParticle").transform.position.z);
		Clone("bombParticle").name = "first";
		Assert.Null(Clone("bombParticle"));
		Assert.NotNull(Clone("particleDestroy"));
		Assert.True(rock.rigidbody.velocity.y > 0 && far.rigidbody.velocity.x > 0);
		// The ball starts 1.2 units from the second bomb at speed 10, so this hit is expected to
		// set it off.
		Body("ball", 28.8f, 0, 10);
		Engine.Run(0.1f);
		Assert.True(Gone(hit));
	}

	[Fact]
	public void HazardsPushBounceAndLose() {
		Add<Wind>(Zone("wind")).force = new Vector3(0, 6, 0);
		GameObject leaf = Body("leaf");
		Engine.Run(0.05f);
		Assert.Equal(0.2f, leaf.rigidbody.velocity.y, 3);
		Add<BouncerScript>(Button("bouncer", 10));
		Body("ball", 8.8f, 0, 10);
		// Of the two bodies reaching the bouncer, the fast ball and a slow one tagged Static, only
		// one reaction is expected: one clip and one sound.
		GameObject slow = Body("slow", 11.2f, 0, -3);
		slow.tag = "Static";
		Engine.Run(0.1f);
		GameObject bouncer = GameObject.Find("bouncer");
		Assert.Single(bouncer.animation.played);
		Assert.Equal(1, bouncer.audio.plays);
		LoseBox box = Add<LoseBox>(Zone("lose", 20));
		box.popupLose = Thing("popupLose");
		Add<loosePopup>(box.popupLose).audioClip = new AudioClip("lose");
		// A dog in the lose box is expected to set winningMode and play the lose clip through
		// loosePopup.
		Body("Dog", 20);
		Engine.Run(0.1f);
		Assert.True(gameController.winningMode);
		Assert.Equal("lose", box.popupLose.audio.oneShots.Single().name);
	}

	[Fact]
	public void DestroyerSwapsBlocksAndNextClearsWinningMode() {
		Add<destroyer>(Thing("destroyer")).dynamicMesh1 = Prefab("dynamicMesh1");
		GameObject block = Button("delete", 1);
		GameObject particle = Prefab("breakParticle");
		Add<destroyParticle>(particle).dynamicMeshSound = new[] { new AudioClip("crack") };
		Engine.Step();
		// Tapping a delete block is expected to swap it for a dynamicMesh1 clone at the same x;
		// next then clears winningMode.
		Tap(block);
		Assert.True(Gone(block));
		Assert.Equal(1, Clone("dynamicMesh1").transform.position.x);
		gameController.winningMode = true;
		Tap(Button("next", -1));
		Assert.False(gameController.winningMode);
		// A spawned break particle is expected to play the only clip in its list.
		Object.Instantiate(particle, Vector3.zero, Quaternion.identity);
		Engine.Step();
		Assert.Equal("crack", Clone("breakParticle").audio.oneShots.Single().name);
	}

	[Fact]
	public void AwardLooksFollowTheScore() {
		GameAwardScript award = Add<GameAwardScript>(Thing("award"));
		award.goldScore = 10000;
		award.stillScore = 5000;
		award.goldTex = new Texture("gold");
		award.stillTex = new Texture("still");
		award.bronzeTex = new Texture("bronze");
		// Scores above goldScore get gold and those above stillScore get still; everything else,
		// 100 here, gets bronze.
		foreach (var (score, look) in new[] { (12000, "gold"), (6000, "still"), (100, "bronze") }) {
			gameController.score = score;
			Engine.Step();
			Assert.Equal(look, award.renderer.material.mainTexture.name);
		}
	}

	[Fact]
	public void BackgroundsFollowAndFitTheScreen() {
		GameObject target = Thing("target", 10, 4);
		BGtest bg = Add<BGtest>(Thing("bg"));
		bg.trans = target.transform;
		bg.move = 2;
		BGtest bgSlow = Add<BGtest>(Thing("bgSlow"));
		bgSlow.trans = target.transform;
		bgSlow.move = 2;
		bgSlow.horizonMove = false;
		Add<BGtest1>(Thing("mover"));
		Add<PushkaScript>(Thing("pushka"));
		Input.mousePosition = new Vector3(30, 0, 0);
		Input.Hold(KeyCode.UpArrow);
		Engine.Step();
		// With the target at (10, 4), bg is expected at (10, 2, 0); with horizonMove off, bgSlow's
		// x is expected to be 4.
		Assert.Equal("(10, 2, 0)", bg.transform.position.ToString());
		Assert.Equal("(4, 2, 0)", bgSlow.transform.position.ToString());
		Assert.Equal(0.1f, GameObject.Find("mover").transform.position.y, 4);
		Quaternion q = GameObject.Find("pushka").transform.rotation;
		Assert.Equal((0f, 0f, 30f, 90f), (q.x, q.y, q.z, q.w));
		foreach (int width in new[] { 1024, 800 }) {
			Screen.width = width;
			objectCoorinator fit = Add<objectCoorinator>(Thing("fit"));
			// With needScreen 800, the object is expected to move to coordinata on a 1024-wide
			// screen but to stay at 0 on an 800-wide one.
			fit.needScreen = 800;
			fit.coordinata = new Vector3(5, 5, 0);
			Engine.Step();
			Assert.Equal(width == 1024 ? 5 : 0, fit.transform.position.x);
		}
	}
}
