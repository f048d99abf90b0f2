// The host's part that Unity's scene files play in the game: each scene's objects with the
// inspector values that the scripts look up. Missing art is a blank placeholder.
using System.Linq;
using UnityEngine;

public static class Scenes {

	/// <summary>
	/// Each tag gets one spawner in Level and names both its balloon prefab and that prefab's
	/// label, "TAG label".
	/// </summary>
	static readonly string[] BalloonTags = { "Balloon1", "Balloon10", "Balloon25", "Balloon50", "Balloon100", "Balloon250",
		"Balloon500", "Balloon1000", "Balloon5000", "BalloonTimer", "BalloonShuriken" };

	/// <summary>
	/// Program installs this as Engine.BuildScene, which runs it inside Engine.Hold after the old
	/// objects are gone, so behaviours added here get Main and Awake only once the whole scene
	/// exists. A name with no case builds nothing.
	/// </summary>
	public static void Build(string name) {
		switch (name) {
		case "Splash":
			GameObject splash = new GameObject("Splash");
			splash.AddComponent<TimerSplashScreen>();
			splash.AddComponent<InitEncryptedPlayerPrefs>();
			break;
		case "MainMenu":
			GameObject music = new GameObject("Music");
			music.AddComponent<AudioSource>();
			music.AddComponent<SoundManager>();
			GameObject ads = new GameObject("Ads");
			// AddComponent returns the plugin, so the config's prefab field points at the plugin
			// on this same object.
			ads.AddComponent<AdsConfig>().AdmobPluginPrefab = ads.AddComponent<AdMobPlugin>();
			ads.AddComponent<TimerAds>();
			break;
		case "LevelTimer":
			// The level's ShurikenLimit: 100 here, 10 in both progressive levels.
			Level(100);
			break;
		case "LevelProgressiveEasy":
		case "LevelProgressiveHard":
			Level(10);
			break;
		case "GameOver":
			MainCamera();
			GameObject stats = new GameObject("Stats");
			stats.AddComponent<AdMobPlugin>();
			// Skin makes new styles on each call, so a colour one scene changes does not carry
			// into another.
			stats.AddComponent<GetPlayingStats>().mySkin = Skin();
			AddTrophies(stats);
			break;
		}
	}

	static void MainCamera() {
		// The tag is what Camera.main looks for.
		new GameObject("Main Camera") { tag = "MainCamera" }.AddComponent<Camera>();
	}

	static void Level(int shurikenLimit) {
		MainCamera();
		// Plain objects holding only an AudioSource, known by name alone.
		foreach (string sound in new[] { "obj_wind_sound", "obj_timer_sound", "obj_explode_sound", "obj_score_sound" })
			new GameObject(sound).AddComponent<AudioSource>();
		new GameObject("NinjaHands1");
		new GameObject("NinjaHands2");
		GameObject hand = new GameObject("ThrowingHand");
		hand.transform.position = new Vector3(0, -1, 1);

		GameObject level = new GameObject("Level");
		LevelConfig config = level.AddComponent<LevelConfig>();
		config.MySkin = Skin();
		config.EnabledShurikenLimitLabel = true;
		level.AddComponent<Timer>();
		ShurikenShoot shoot = level.AddComponent<ShurikenShoot>();
		shoot.prefabShuriken = Shuriken();
		shoot.ShurikenObject = hand;
		shoot.ShurikenLimit = shurikenLimit;
		level.AddComponent<EffectsManager>();
		AddTrophies(level);

		foreach (string tag in BalloonTags) {
			BalloonInit spawner = new GameObject("Spawner " + tag).AddComponent<BalloonInit>();
			spawner.BalloonPrefab = Balloon(tag);
			spawner.repeat_seconds_min = 2;
			spawner.repeat_seconds_max = 6;
			spawner.depth_min = 40;
			spawner.depth_max = 50;
		}
	}

	// A scale of 1 on x marks a balloon already hit, so a new one is bigger.
	static GameObject Balloon(string tag) {
		// Prefabs stay outside the scene, so the BalloonMovement added here gets no Main or Awake;
		// Engine.Created skips prefab objects.
		GameObject balloon = Engine.Prefab(tag);
		balloon.tag = tag;
		balloon.transform.localScale = new Vector3(3, 3, 3);
		// Physics.Step adds no gravity, so only the ConstantForce, zero until set, and added
		// forces move it.
		balloon.AddComponent<Rigidbody>().useGravity = false;
		balloon.AddComponent<ConstantForce>();
		// Physics treats each collider as a sphere; this one has radius 3, against the default 0.5
		// that the shuriken keeps.
		balloon.AddComponent<Collider>().radius = 3;
		balloon.AddComponent<BalloonMovement>();
		GameObject label = Engine.Prefab(tag + " label");
		label.AddComponent<TextMesh>();
		label.transform.parent = balloon.transform;
		return balloon;
	}

	static GameObject Shuriken() {
		GameObject star = Engine.Prefab("Shuriken");
		star.tag = "Shuriken";
		star.AddComponent<Rigidbody>();
		star.AddComponent<Collider>();
		star.AddComponent<Renderer>();
		star.AddComponent<ParticleSystem>();
		GameObject burst = Engine.Prefab("Burst");
		burst.tag = "Particle";
		burst.AddComponent<ParticleSystem>();
		// The burst prefab is handed to the collision script rather than placed in the scene.
		star.AddComponent<ShurikenCollision>().ParticleObject = burst;
		return star;
	}

	static void AddTrophies(GameObject holder) {
		Trophies trophies = holder.AddComponent<Trophies>();
		// A texture here carries only a name, which GUI.DrawTexture reports as the drawn text.
		trophies.LegendPointsTexture = new Texture { name = "points legend" };
		trophies.LegendLevelsTexture = new Texture { name = "levels legend" };
		trophies.prefabSkNewbie = Engine.Prefab("Newbie trophy");
		trophies.prefabSkBronce = Engine.Prefab("Bronze trophy");
		trophies.prefabSkSilver = Engine.Prefab("Silver trophy");
		trophies.prefabSkGold = Engine.Prefab("Gold trophy");
		trophies.prefabSkDiamond = Engine.Prefab("Diamond trophy");
		trophies.prefabSkDivine = Engine.Prefab("Divine trophy");
	}

	// Plain white styles; Timer turns customStyles[1] red, so TimerStyle stands there.
	public static GUISkin Skin() {
		// A style name asked of the skin but missing here makes GetStyle throw, since it uses
		// First.
		string[] names = { "PointsStyle", "TimerStyle", "ShurikenStyle", "MaxScore", "ScoreStyle", "GameOverLabelStyle",
			"NewMaxScoreStyle", "btnLegendStyle" };
		return new GUISkin { customStyles = names.Select(n => new GUIStyle { name = n, fontSize = 30, normal = { textColor = Color.white } }).ToArray() };
	}
}
