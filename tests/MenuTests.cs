/*
 * Checks mainMenu on an Intro scene that the constructor builds: which season buttons, arrows and
 * markers it keeps for the saved level, the settings it saves and shows, the scenes its taps load,
 * and how the music scripts carry over between scenes. The constructor registers Intro once with a
 * build action that lays out every named button and wires the other objects into mainMenu by field
 * name. Menu reopens the scene, so a test can change prefs and load it again.
 */
using System.Linq;
using UnityEngine;
using Xunit;
using PlayerPrefs = PreviewLabs.PlayerPrefs;

// The main menu and the music that the scenes hand on.
public class MenuTests : EngineTest {
	mainMenu menu;
	/// <summary>
	/// Laid out ten to a row, 1.5 units apart, starting at (-7, -4); index 12 lands at (-4, -2.5).
	/// </summary>
	static readonly string[] Names = { "spring", "spring1", "summer", "summer1", "fall", "fall1", "winter", "winter1", "credits", "more", "sound", "quit", "no", "yes", "SMO", "fb", "tw", "st", "ra", "vd", "loon", "looff", "laen", "lauz", "laru", "01", "02" };

	public MenuTests() {
		Scenes("Cutscene", "Cutscene2", "SpringLevels", "SummerLevels", "Credits");
		Engine.AddScene("Intro", () => {
			MainCamera();
			for (int i = 0; i < Names.Length; i++) {
				Button(Names[i], -7 + i % 10 * 1.5f, -4 + i / 10 * 1.5f);
			}
			menu = Add<mainMenu>(Thing("menu"));
			menu.arrows = new[] { Thing("arrow0"), Thing("arrow1"), Thing("arrow2"), Thing("arrow3") };
			menu.uchuchchu = new[] { Thing("uch0"), Thing("uch1"), Thing("uch2"), Thing("uch3") };
			foreach (string name in new[] { "popup1", "popup1mini", "popup2mini", "popupLoading", "SMOarrow", "panel1", "panel2", "buttons", "sound_disable", "cloudFade", "secondvideolocker", "planet", "planetmain" }) {
				// Fields are looked up by name, so a renamed mainMenu field gives null from
				// GetField and this line throws.
				typeof(mainMenu).GetField(name).SetValue(menu, GameObject.Find(name) ?? Thing(name));
			}
			menu.SMO = GameObject.Find("SMO");
			menu.lod_on = GameObject.Find("loon");
			menu.lod_off = GameObject.Find("looff");
			menu.lan_en = GameObject.Find("laen");
			menu.lan_uz = GameObject.Find("lauz");
			menu.lan_ru = GameObject.Find("laru");
			menu.menuFinishParticle = Prefab("menuFinishParticle");
			menu.springFinishParticle = Prefab("springFinishParticle");
			menu.musicprefab = Prefab("ThemeMusic");
			Add<ThemeMusic>(menu.musicprefab);
			menu.planet1 = new Material("planet1");
			menu.planet2 = new Material("planet2");
			menu.planet3 = new Material("planet3");
		});
	}
	/// <summary>
	/// The first frame runs Awake and Start; the second gives the menu one more frame before any
	/// check.
	/// </summary>
	void Menu() {
		Engine.Open("Intro");
		Engine.Step();
		Engine.Step();
	}
	/// <summary>
	/// Counted as shown only when the button is both drawn and tappable.
	/// </summary>
	static bool Shown(GameObject button) {
		return button.renderer.enabled && button.collider.enabled;
	}

	[Fact]
	public void MenuOpensTheSeasonsOfTheSavedProgress() {
		// Level 30 is expected to keep only spring and summer: the fall and winter buttons, three
		// arrows and uch2 and uch3 are destroyed, planet2 is used, and language 2 selects ru.
		Prefs(("level", 30), ("language", 2), ("lod", 1));
		Menu();
		foreach (string gone in new[] { "fall", "fall1", "winter", "winter1", "arrow0", "arrow2", "arrow3", "uch2", "uch3" }) {
			Assert.Null(GameObject.Find(gone));
		}
		Assert.NotNull(GameObject.Find("summer"));
		Assert.NotNull(GameObject.Find("arrow1"));
		Assert.NotNull(Clone("springFinishParticle"));
		// Renaming the first particle shows that no second one was spawned.
		Clone("springFinishParticle").name = "first";
		Assert.Null(Clone("springFinishParticle"));
		Assert.Equal("planet2", menu.planetmain.renderer.sharedMaterial.name);
		Assert.True(Shown(menu.lan_ru) && Shown(menu.lod_off));
		Assert.Equal("ru", mainMenu.language);
		Assert.False(Shown(menu.lan_en) || Shown(menu.lan_uz) || Shown(menu.lod_on));
		GameObject music = Clone("ThemeMusic");
		Menu();
		Assert.Same(music, Clone("ThemeMusic"));
		music.name = "first";
		Assert.Null(Clone("ThemeMusic"));
		// A fresh prefs folder acts as a first run: only spring opens, and level is expected to be
		// saved as 1.
		Application.persistentDataPath += "-first-run";
		Menu();
		Assert.NotNull(GameObject.Find("spring"));
		Assert.Null(GameObject.Find("summer"));
		Assert.Null(GameObject.Find("arrow1"));
		Assert.Equal(1, PlayerPrefs.GetInt("level"));
	}

	[Fact]
	public void MenuTapsLoadTheirScenes() {
		Prefs(("level", 30));
		// With theme 0, spring is expected to lead to Cutscene, and with theme 1 to its levels;
		// only the 01 and 02 buttons are expected to set themevideo. Each load waits one second
		// while Intro stays loaded.
		foreach (var (button, theme, scene) in new[] { ("spring", 0, "Cutscene"), ("spring", 1, "SpringLevels"), ("summer", 1, "SummerLevels"), ("credits", 1, "Credits"), ("01", 1, "Cutscene"), ("02", 1, "Cutscene2") }) {
			Prefs(("theme", theme));
			Menu();
			Tap(button);
			Assert.Equal("Intro", Application.loadedLevelName);
			Engine.Run(1);
			Assert.Equal(scene, Application.loadedLevelName);
			Assert.Equal(button.StartsWith("0"), mainMenu.themevideo);
		}
		Menu();
		// Space is expected to load SpringLevels in the same frame; after Escape, a spring tap
		// must leave Intro loaded.
		Press(KeyCode.Space);
		Assert.Equal("SpringLevels", Application.loadedLevelName);
		Menu();
		Press(KeyCode.Escape);
		Tap("spring");
		Engine.Run(1);
		Assert.Equal("Intro", Application.loadedLevelName);
	}

	/// <summary>
	/// Reads a key as it stands on disk. Moving persistentDataPath away and back makes the stub's
	/// Values getter reload PlayerPrefs.txt, so the second GetInt sees only flushed values; a value
	/// that was set but not flushed reads 0.
	/// </summary>
	static int Saved(string key) {
		string folder = Application.persistentDataPath;
		Application.persistentDataPath = folder + "-elsewhere";
		PlayerPrefs.GetInt(key);
		Application.persistentDataPath = folder;
		return PlayerPrefs.GetInt(key);
	}

	[Fact]
	public void MenuSettingsSaveAndShowTheirState() {
		Prefs(("cloudout", 1));
		Menu();
		Tap("sound");
		Assert.Equal(0, PlayerPrefs.GetInt("cloudout"));
		Assert.Equal(1, PlayerPrefs.GetInt("sound"));
		Assert.False(menu.sound_disable.renderer.enabled);
		// The sound_disable icon is expected to follow the new state only after the 0.6 s fade;
		// two quick taps are expected to leave the volume at 1.
		Engine.Run(0.6f);
		Assert.Equal(0, AudioListener.volume);
		Assert.True(menu.sound_disable.renderer.enabled);
		Tap("sound");
		Assert.Equal(0, PlayerPrefs.GetInt("sound"));
		Assert.True(menu.sound_disable.renderer.enabled);
		Engine.Run(0.6f);
		Assert.Equal(1, AudioListener.volume);
		Assert.False(menu.sound_disable.renderer.enabled);
		Tap("sound");
		Tap("sound");
		Engine.Run(0.6f);
		Assert.Equal(1, AudioListener.volume);
		Tap("loon");
		Assert.Equal(1, Saved("lod"));
		Assert.True(Shown(menu.lod_off) && !Shown(menu.lod_on));
		Tap("looff");
		Assert.Equal(0, Saved("lod"));
		Assert.True(Shown(menu.lod_on));
		// The language buttons cycle en, uz, ru: each tap saves the next language and shows only
		// the next button.
		foreach (var (button, language, shown) in new[] { ("laen", 1, "lauz"), ("lauz", 2, "laru"), ("laru", 0, "laen") }) {
			Tap(button);
			Assert.Equal(language, Saved("language"));
			Assert.Equal(new[] { shown }, new[] { menu.lan_en, menu.lan_uz, menu.lan_ru }.Where(Shown).Select(b => b.name));
		}
		Tap("SMO");
		Tap("st");
		Tap("SMO");
		Assert.Equal(new[] { "SMOin", "SMOout" }, menu.SMO.animation.played);
		Assert.Equal(new[] { "panel_in", "panel_out" }, menu.panel1.animation.played);
		Press(KeyCode.Escape);
		Tap("no");
		Tap("quit");
		Assert.Equal(new[] { "popup1in", "popup1out", "popup1in" }, menu.popup1.animation.played);
		// The quit request is expected between 0.3 and 0.5 s after yes.
		Tap("yes");
		Engine.Run(0.3f);
		Assert.False(Application.quitAsked);
		Engine.Run(0.2f);
		Assert.True(Application.quitAsked);
		Tap("fb");
		Tap("more");
		// The opened URLs are expected in tap order.
		Assert.Equal(new[] { "http://www.facebook.com/examplegame", "http://apps.example/android?language=en&tag=apps" }, Application.openedURLs);
	}

	[Fact]
	public void MusicPlaysAndSurvivesALoadUnlessSoundIsOff() {
		Scenes("other");
		Open("Music", () => {
			Add<ThemeMusic>(Thing("theme"));
			Add<GameMusic>(Thing("game"));
			Add<soundPlayer>(Thing("player"));
		});
		Assert.True(GameObject.Find("player").audio.isPlaying);
		Application.LoadLevel("other");
		Engine.Step();
		Assert.True(GameObject.Find("theme").audio.isPlaying && GameObject.Find("game").audio.isPlaying);
		// A sound pref of 1, which other tests pair with a volume of 0, is expected to keep both
		// players silent and to clear wasmusic.
		Prefs(("sound", 1));
		mainMenu.wasmusic = true;
		Open("Muted", () => {
			Add<ThemeMusic>(Thing("muted"));
			Add<soundPlayer>(Thing("silent"));
		});
		Assert.False(GameObject.Find("muted").audio.isPlaying || GameObject.Find("silent").audio.isPlaying);
		Assert.False(mainMenu.wasmusic);
	}
}
