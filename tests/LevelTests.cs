using UnityEngine;
using Xunit;
using PlayerPrefs = PreviewLabs.PlayerPrefs;

// Jobs 9, 10, 14 to 17: a level scene, with MoveScreen and gameController as a level joins them.
public class LevelTests : EngineTest {
	MoveScreen move;

	void Level(string name) {
		Open(name, () => {
			MainCamera();
			GameObject screen = Thing("MoveScreen");
			move = Add<MoveScreen>(screen);
			move.targetItem = Thing("target");
			move.sound_disable = Thing("sound_disable");
			move.award = Thing("award");
			move.popupLoading = Thing("popupLoading");
			move.popupWinner = Thing("popupWinner");
			move.popupHigh = Thing("popupHigh");
			move.pausePopup = Thing("pausePopup");
			move.ratePopup = Thing("ratePopup");
			move.tutorial = Thing("tutorialPopup");
			move.finalCamera = Thing("finalCamera").transform;
			move.finalCutscene = Thing("finalCutscene").transform;
			move.lastMusic = Thing("lastMusic");
			move.CameraXlimit = move.CameraYlimit = 100;
			move.CameraMinusXlimit = move.CameraMinusYlimit = -100;
			Button("next", 2, 2);
		});
	}

	[Fact]
	public void NextSavesTheGainAndUnlocksTheNextLevel() {
		Scenes("8");
		Prefs(("level7score", 120));
		Level("7");
		MoveScreen.awardLock = true;
		gameController.score = 150;
		Tap(GameObject.Find("next"));
		Assert.Equal(30, PlayerPrefs.GetInt("allscore"));
		Engine.Run(1);
		Assert.Equal(150, PlayerPrefs.GetInt("level7score"));
		Assert.Equal(8, PlayerPrefs.GetInt("level"));
		Assert.Equal("8", Application.loadedLevelName);
		Assert.Equal(1, AdBuddizBinding.adsShown);
	}
}
