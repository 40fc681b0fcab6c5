using System.Linq;
using UnityEngine;
using Xunit;

// Jobs 11 to 13, 18 to 20 and 26: the pieces of a level, driven through the stand-in's physics.
public class PiecesTests : EngineTest {
	public PiecesTests() {
		Open("5", () => MainCamera());
	}
	static GameObject Body(string name, float x = 0, float y = 0, float vx = 0) {
		GameObject go = Button(name, x, y);
		go.AddComponent<Rigidbody>().velocity = new Vector3(vx, 0, 0);
		return go;
	}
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
		Body("Frog", 10);
		Engine.Run(0.05f);
		Assert.Equal(0, gameController.winningCount);
		Assert.False(gameController.winningMode);
		GameObject cat = Body("Cat");
		Engine.Step();
		Assert.False(Gone(cat));
		Assert.True(bird.losePopup.animation.isPlaying);
		Assert.True(gameController.winningMode);
	}

	picpocScript Animal(string name, float x, float vx = 0) {
		picpocScript animal = Add<picpocScript>(Body(name, x, 0, vx));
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
		picpocScript bird = Animal("Bird", -1.2f, 10);
		Button("wall");
		Engine.Run(0.1f);
		Assert.Equal(7, bird.health);
		Assert.Equal(-1, Clone("hitParticle").transform.position.z);
		Assert.Equal("hit", bird.audio.oneShots.Single().name);
		Assert.True(bird.damageMesh[1].renderer.enabled && !bird.damageMesh[0].renderer.enabled);
		Button("Bouncer", 20);
		bird.transform.position = new Vector3(18.8f, 0, 0);
		Engine.Run(0.1f);
		Assert.Equal(7, bird.health);
		Assert.Equal(2, bird.audio.oneShots.Count);
		bird.health = 3;
		Engine.Step();
		Assert.True(bird.damageMesh[2].renderer.enabled && !bird.damageMesh[1].renderer.enabled);
	}

	[Fact]
	public void AnimalsScoreByHealthBandAtTheirFinish() {
		Zone("finishBird", 1);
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
		Engine.Run(5);
		Assert.Empty(bird.eye.animation.played);
		Engine.Run(120);
		Assert.Contains("blink", bird.eye.animation.played);
		Assert.Contains("look", bird.eye.animation.played);
		Assert.Contains("mouth", bird.mouth.animation.played);
		Assert.Contains(bird.mouthSound, bird.audio.oneShots);
	}
}
