/*
 * These tests drive the scenes around the levels through a simulated engine: the splash, the
 * cutscene, the level and locked selectors, level progress, language switching, credits and the
 * season end. Each test builds a scene with Open and a setup callback that adds components and
 * fills their public fields. It then advances simulated time with Engine.Run or Engine.Step, in
 * chunks that land just before and just after an expected change. Leftover music objects marked
 * DontDestroyOnLoad let the tests check that a scene destroys music from earlier scenes.
 */
using System.Linq;
using UnityEngine;
using Xunit;
using PlayerPrefs = PreviewLabs.PlayerPrefs;

// The scenes round the levels.
public class ScenesTests : EngineTest {
	public ScenesTests() {
		// These three scene names are the destinations that the tests check through
		// Application.loadedLevelName after a transition.
		Scenes("Intro", "SpringLevels", "5");
	}
	/// <summary>
	/// Imitates theme music surviving from an earlier scene, so a test can assert that the next
	/// scene removes it.
	/// </summary>
	static GameObject ThemeMusicLeft() {
		GameObject music = Thing("ThemeMusic(Clone)");
		Object.DontDestroyOnLoad(music);
		return music;
	}

	[Fact]
	public void SplashShowsTwoPicturesThenLoadsIntro() {
		IntroSplash splash = null;
		Open("Splash", () => {
			splash = Add<IntroSplash>(new GameObject("splash"));
			splash.splash = new Texture2D("first");
			splash.splash2 = new Texture2D("second");
		});
		// The chunks straddle the expected switch times: 2.9 s still shows the first picture and
		// 3.1 s shows the second. At 5.9 s the splash is still loaded, and at 6.1 s Intro is
		// loaded.
		Engine.Run(2.9f);
		Assert.Equal("first", GUI.drawn.Single().texture.name);
		Engine.Run(0.2f);
		Assert.Equal("second", GUI.drawn.Single().texture.name);
		Engine.Run(2.8f);
		Assert.Equal("Splash", Application.loadedLevelName);
		Engine.Run(0.2f);
		Assert.Equal("Intro", Application.loadedLevelName);
	}

	[Fact]
	public void CutsceneShowsItsLanguageAndMovesOn() {
		// Language 1 is expected to show only the uz mesh.
		Prefs(("language", 1));
		// The cutscene runs twice, first as the initial showing and then as a replay through
		// mainMenu.themevideo. The replay returns to Intro, and the first showing goes on to
		// SpringLevels.
		foreach (bool replay in new[] { false, true }) {
			GameObject music = ThemeMusicLeft();
			mainMenu.themevideo = replay;
			cutscene scene = null;
			Open("Cutscene2", () => {
				scene = Add<cutscene>(new GameObject("cutscene"));
				scene.uzbMesh = Thing("uz");
				scene.engMesh = Thing("en");
				scene.rusMesh = Thing("ru");
				// time1 of 2 matches the Engine.Run(2) below, after which the next scene must be
				// loaded.
				scene.time1 = 2;
			});
			Assert.True(scene.uzbMesh.renderer.enabled);
			Assert.False(scene.engMesh.renderer.enabled || scene.rusMesh.renderer.enabled);
			Assert.Equal(1, PlayerPrefs.GetInt("secondvideo"));
			Assert.True(Gone(music));
			Engine.Run(2);
			Assert.Equal(replay ? "Intro" : "SpringLevels", Application.loadedLevelName);
		}
		// Pressing Escape one frame after opening skips the cutscene straight to Intro.
		Engine.Open("Cutscene2");
		Engine.Step();
		Press(KeyCode.Escape);
		Assert.Equal("Intro", Application.loadedLevelName);
	}

	/// <summary>
	/// The fields are set by name through reflection so one helper serves both levelSelector and
	/// LockedScene. Each T must declare public fields popupLoading, fade and musicprefab, or
	/// GetField returns null and SetValue throws. The Step after Open runs one frame, so the
	/// selector's start-up work, such as spawning ThemeMusic, happens before the test taps.
	/// </summary>
	static T Selector<T>(string scene) where T : MonoBehaviour, new() {
		T selector = null;
		Open(scene, () => {
			MainCamera();
			Button("5", 1);
			Button("lock", -1);
			Button("get", 3);
			selector = Add<T>(Thing("selector"));
			GameObject music = Prefab("ThemeMusic");
			Add<ThemeMusic>(music);
			foreach (var (field, value) in new[] { ("popupLoading", Thing("popupLoading")), ("fade", Thing("fade")), ("musicprefab", music) }) {
				typeof(T).GetField(field).SetValue(selector, value);
			}
		});
		Engine.Step();
		return selector;
	}

	[Fact]
	public void LevelSelectLoadsTheTappedLevel() {
		// A leftover BMusic object and soundyes set to true must both be cleared when the selector
		// opens.
		GameObject left = Thing("BMusic(Clone)");
		Object.DontDestroyOnLoad(left);
		gameController.soundyes = true;
		levelSelector selector = Selector<levelSelector>("SpringLevels");
		Assert.True(Gone(left));
		Assert.False(gameController.soundyes);
		Assert.NotNull(Clone("ThemeMusic"));
		// Tapping the locked button must not start the loading popup, even after a second has
		// passed.
		Tap("lock");
		Engine.Run(1);
		Assert.False(selector.popupLoading.animation.isPlaying);
		Tap("5");
		Assert.True(selector.popupLoading.animation.isPlaying);
		// The volume drops below 1 right after the tap, and the level loads one second later.
		Assert.InRange(AudioListener.volume, 0, 0.99f);
		Engine.Run(1);
		Assert.Equal("5", Application.loadedLevelName);
		Assert.Null(Clone("ThemeMusic"));
		// The selector is reopened only to test that Escape returns to Intro.
		Selector<levelSelector>("SpringLevels");
		Press(KeyCode.Escape);
		Engine.Run(1);
		Assert.Equal("Intro", Application.loadedLevelName);
	}

	[Fact]
	public void LockedSceneOpensTheStore() {
		Selector<LockedScene>("Locked");
		Assert.NotNull(Clone("ThemeMusic"));
		Tap("get");
		// The store page opens only after a delay: no URL right after the tap, exactly one after a
		// second.
		Assert.Empty(Application.openedURLs);
		Engine.Run(1);
		Assert.Equal("market://details?id=com.example.game", Application.openedURLs.Single());
		Assert.Null(Clone("ThemeMusic"));
		Press(KeyCode.Escape);
		Engine.Run(1);
		Assert.Equal("Intro", Application.loadedLevelName);
	}

	/// <summary>
	/// Names run from name0 to name(count-1); a count of 3 gives spring0, spring1 and spring2.
	/// </summary>
	static GameObject[] Things(string name, int count) {
		return Enumerable.Range(0, count).Select(i => Thing(name + i)).ToArray();
	}

	[Fact]
	public void LevelSelectShowsLocksAwardsAndProgress() {
		// With level 23 and 20 spring objects, every spring lock and the first 3 summer locks are
		// expected gone, giving progress 3/20. Award 5 has no score and is hidden. A score of 10,
		// below silver at 500, shows bronze, and 900, equal to gold, shows gold.
		Prefs(("level", 23), ("level6score", 10), ("level7score", 900));
		LevelLock locks = null;
		Open("Select", () => {
			locks = Add<LevelLock>(Thing("locks"));
			locks.objects = Things("spring", 20);
			locks.summerObjects = Things("summer", 20);
			foreach (int level in new[] { 5, 6, 7 }) {
				LevelSelectorAward award = Add<LevelSelectorAward>(Thing("award" + level));
				award.levelIndex = level;
				award.silverScore = 500;
				award.goldScore = 900;
				award.bronzeTex = new Texture("bronze");
				award.goldTex = new Texture("gold");
			}
			Add<TextMesh>(Thing("progress"));
			Add<uchuchchuLevels>(GameObject.Find("progress")).ayiruv = 20;
		});
		Assert.All(locks.objects, o => Assert.True(Gone(o)));
		Assert.Equal(3, locks.summerObjects.Count(o => Gone(o)));
		Assert.False(Gone(locks.summerObjects[3]));
		Assert.False(GameObject.Find("award5").renderer.enabled);
		Assert.Equal("bronze", GameObject.Find("award6").renderer.material.mainTexture.name);
		Assert.Equal("gold", GameObject.Find("award7").renderer.material.mainTexture.name);
		Assert.Equal("3/20", GameObject.Find("progress").GetComponent<TextMesh>().text);
		// Level 45 would give 25 past the spring levels, but progress is expected to stop at
		// 20/20.
		Prefs(("level", 45));
		Open("Select2", () => {
			Add<TextMesh>(Thing("progress"));
			Add<uchuchchuLevels>(GameObject.Find("progress")).ayiruv = 20;
		});
		Assert.Equal("20/20", GameObject.Find("progress").GetComponent<TextMesh>().text);
	}

	[Fact]
	public void LanguageChangesTextsObjectsAndMaterials() {
		// Language 2 is expected to pick the Russian text, the cyrillic font and material, the
		// sizeRUS scale of 2, and only the ru object of the destroyer.
		Prefs(("language", 2));
		languageController label = null;
		creditslanguage credits = null;
		Open("Credits", () => {
			MainCamera();
			GameObject text = Thing("label");
			Add<TextMesh>(text);
			label = Add<languageController>(text);
			label.english = "Play";
			label.russian = "Igrat";
			label.sizeENG = new Vector3(1, 1, 1);
			label.sizeRUS = new Vector3(2, 2, 2);
			label.simpleFont = new Font("simple");
			label.ruFont = new Font("cyrillic");
			label.simpleFontMaterial = new Material("simple");
			label.ruFontMaterial = new Material("cyrillic");
			RussianLanguage russian = Add<RussianLanguage>(Thing("russian"));
			russian.text = new[] { Thing("textEn") };
			russian.russian = new[] { Thing("textRu") };
			LanguageDestroyer destroyer = Add<LanguageDestroyer>(Thing("destroyer"));
			destroyer.uz = Thing("uz");
			destroyer.en = Thing("en");
			destroyer.ru = Thing("ru");
			comingsoon soon = Add<comingsoon>(Thing("soon"));
			soon.materialRU = new Material("soonRU");
			credits = Add<creditslanguage>(Thing("credits"));
			credits.mater = new Material("credits");
			credits.materOver = new Material("creditsOver");
			credits.ru = new Texture("ru");
			credits.ruOver = new Texture("ruOver");
		});
		TextMesh mesh = label.GetComponent<TextMesh>();
		Assert.Equal(("Igrat", "cyrillic", "cyrillic", 2f), (mesh.text, mesh.font.name, label.renderer.material.name, label.transform.localScale.x));
		Assert.True(GameObject.Find("textRu").renderer.enabled && !GameObject.Find("textEn").renderer.enabled);
		Assert.True(GameObject.Find("en") == null && GameObject.Find("uz") == null && GameObject.Find("ru") != null);
		Assert.Equal("soonRU", GameObject.Find("soon").renderer.sharedMaterial.name);
		Assert.Equal(("ru", "ruOver"), (credits.mater.mainTexture.name, credits.materOver.mainTexture.name));
		// After one frame with language 0, the label and the RussianLanguage objects show English
		// again, so these components re-read the preference after start-up.
		Prefs(("language", 0));
		Engine.Step();
		Assert.Equal(("Play", "simple", 1f), (mesh.text, mesh.font.name, label.transform.localScale.x));
		Assert.True(GameObject.Find("textEn").renderer.enabled);
	}

	[Fact]
	public void CreditTapsOpenTheirPages() {
		Open("Credits", () => {
			MainCamera();
			creditslanguage credits = Add<creditslanguage>(Thing("credits"));
			// Both credit materials share one Material only to satisfy creditslanguage.
			credits.mater = credits.materOver = new Material();
			Button("credit03", -1);
			Button("credit06", 1);
		});
		Tap("credit03");
		Tap("credit06");
		// One page opens per tap, in tap order.
		Assert.Equal(new[] { "http://www.twitter.com/credit03_user", "http://www.facebook.com/credit06_user" }, Application.openedURLs);
	}

	[Fact]
	public void SeasonEndScenesPlayTheirParticlesAndReturn() {
		// Language 2 is expected to show only leto among the three season titles.
		Prefs(("language", 2));
		GameObject music = Thing("BMusic(Clone)");
		Object.DontDestroyOnLoad(music);
		FirstSeasonCompleteScript end = null;
		Open("FirstSeasonCompleted", () => {
			end = Add<FirstSeasonCompleteScript>(Thing("end"));
			string[] names = { "transform1", "transform2", "transform3", "transform4", "summer", "yoz", "leto" };
			for (int i = 0; i < names.Length; i++) {
				// Each named field gets a fresh object created with an index from 1 to 7.
				typeof(FirstSeasonCompleteScript).GetField(names[i]).SetValue(end, Thing(names[i], i + 1));
			}
			end.particle = Prefab("particle");
			end.particle1 = Prefab("particle1");
			end.particle2 = Prefab("particle2");
			end.lastParticle = 7;
			ThirdSceneCompleted third = Add<ThirdSceneCompleted>(Thing("third"));
			third.bomb = Thing("bomb");
			third.boom = Prefab("boom");
		});
		Assert.True(Gone(music));
		Assert.Equal(1, PlayerPrefs.GetInt("cloudout"));
		Assert.True(end.leto.renderer.enabled && !end.yoz.renderer.enabled && !end.summer.renderer.enabled);
		Engine.Run(1);
		// At 1 s the first particle sits at x 1, and by 1.5 s a second one sits at x 2.
		Assert.Equal(1, Clone("particle").transform.position.x);
		Engine.Run(0.5f);
		// Renaming one clone hides it from Clone, so the following lookup returns the other
		// particle.
		Clone("particle").name = "first";
		Assert.Equal(2, Clone("particle").transform.position.x);
		Engine.Run(0.5f);
		Assert.NotNull(Clone("particle1"));
		Assert.Null(Clone("boom"));
		// The boom appears between 2.0 and 2.2 s, and the bomb is gone by then.
		Engine.Run(0.2f);
		Assert.NotNull(Clone("boom"));
		Assert.Null(GameObject.Find("bomb"));
		Engine.Run(4.9f);
		Assert.NotNull(Clone("particle2"));
		// At 9.4 s the season scene is still loaded; by 9.6 s it has moved on to Intro.
		Engine.Run(2.3f);
		Assert.Equal("FirstSeasonCompleted", Application.loadedLevelName);
		Engine.Run(0.2f);
		Assert.Equal("Intro", Application.loadedLevelName);
	}
}
