// The host's part of the scene files: builds each scene's objects, with the values the engine's
// editor would have set, and placeholder art named by its role.
using System;
using UnityEngine;

namespace Example {
	public static class SceneBuilder {
		/// <summary>
		/// Engine.LoadNow calls the loader with each scene index, so this must run before the first
		/// LoadLevel, as Main does.
		/// </summary>
		public static void Register() { Engine.sceneLoader = Build; }

		static void Build(int scene) {
			// Level scenes are the LEVEL_COUNT indices starting at LEVEL_START_INDEX; the level
			// number is the scene index less Scenes.Offset(), and any index not listed here builds
			// nothing.
			if (scene >= Scenes.LEVEL_START_INDEX && scene < Scenes.LEVEL_START_INDEX + Scenes.LEVEL_COUNT) {
				Settings.CurrentLevel = scene;
				Level(scene - Scenes.Offset());
			} else if (scene == Scenes.ABOUT) {
				// Each menu screen's component goes on the same object as MainAssets, so
				// BaseScreen finds the assets and their AudioSource together.
				About about = Menu("about").gameObject.AddComponent<About>();
				about.logos = Pics("logo.", "game-by.1", "game-by.2", "game-by.3", "film", "facebook");
				about.arrowUp = Pic("arrow.up");
				about.arrowDown = Pic("arrow.down");
			} else if (scene == Scenes.SELECT_LEVEL) {
				SelectLevel select = Menu("level select").gameObject.AddComponent<SelectLevel>();
				select.lockedImg = Pic("lock");
				select.lockedCover = Pic("lock.cover");
				select.licenseBgs = Pics("licence.", "novice", "cadet", "pro");
			} else if (scene == Scenes.WIN) {
				Menu("results").gameObject.AddComponent<Win>();
			} else if (scene == Scenes.SETTINGS_SCR) {
				SettingsScr settings = Menu("settings").gameObject.AddComponent<SettingsScr>();
				settings.btnTextures = Pics("btn.", "sound-on", "sound-off", "sensitivity-3", "sensitivity-2", "sensitivity-1",
					"sound-on.chosen", "sound-off.chosen", "sensitivity-3.chosen", "sensitivity-2.chosen", "sensitivity-1.chosen");
			} else {
				Console.WriteLine("scene " + scene + ": holds none of this project's classes");
			}
		}

		// The menu scenes' shared assets, and the screen's object
		static MainAssets Menu(string what) {
			Console.WriteLine("scene " + Engine.loadedLevel + ": " + what);
			GameObject go = new GameObject("MainAssets");
			// BaseScreen plays its sounds through the MainAssets object's audio, so that object
			// carries an AudioSource.
			go.AddComponent<AudioSource>();
			MainAssets ma = go.AddComponent<MainAssets>();
			ma.background = Pic("background");
			ma.skins = new[] { new GUISkin(), new GUISkin(), new GUISkin() };
			// Screens pick headings by array index, so entries named by a bare number only hold
			// their slot; reset sits at index 6 and about at 8.
			ma.headings = Pics("heading.", "0", "results", "2", "new-award", "4", "5", "reset", "reset-done", "about", "9",
				"settings", "sensitivity", "sound", "13", "14", "new-licence", "no-licence", "game-complete");
			// ConfirmPopUp uses index 5 (yes) to leave and 4 (no) to stay, and
			// MainAssets.ButtonTextures names 0, 2, 6 and 7.
			ma.btnTextures = Pics("btn.", "menu", "retry", "play", "reset", "no", "yes", "left", "right", "8", "next", "10", "ok");
			ma.awards = Pics("award.", "stars.bronze", "time.bronze", "landing.bronze", "stars.silver", "time.silver",
				"landing.silver", "stars.gold", "time.gold", "landing.gold", "special");
			ma.levelPics = Pics("level.", "0", "1", "2", "3", "4", "5");
			// Index 0 is the back sound named by SoundEffects.back_btn and index 1 the click that
			// ConfirmPopUp plays on staying.
			ma.soundEffects = new[] { Sound("sound.back"), Sound("sound.click"), Sound("sound.award") };
			return ma;
		}

		static void Level(int n) {
			LevelData data = Settings.levelData[n];
			Console.WriteLine("scene " + Engine.loadedLevel + ": level " + n + ", " + data.name);
			// Engine.Prefab takes these out of the scene's object list, so the load's Awake
			// broadcast and each frame's messages skip them.
			GameObject explosion = Prefab("Explosion"), firework = Prefab("Firework"), cloud = Prefab("Cloud"), collectable = Prefab("Collectable");
			// Body adds a Rigidbody and a 1 by 1 box; Clone copies tags, so every copy of the bomb
			// keeps the tag Bomb.
			GameObject bomb = Body(Prefab("Bomb", "Bomb"), 1, 1);
			bomb.AddComponent<BasicBomb>().explosion = explosion;
			GameObject ring = Body(Prefab("Ring"), 1, 1);
			ring.AddComponent<LifePreserver>().explosion = explosion;
			ring.AddComponent<MeshRenderer>();
			GameObject bullet = Body(Prefab("Bullet"), 1, 1);
			bullet.AddComponent<BasicBullet>().killOnImpact = true;

			GameObject level = Make("Level", 0, 0);
			LevelAttributes2D atts = level.AddComponent<LevelAttributes2D>();
			// Bounds span x from -60 to 180 and y from 0 to 100, the same x range as the Ground
			// built below.
			atts.bounds = new Rect(-60, 0, 240, 100);
			atts.nextScene = n + 1;
			// Indexed by the Settings.*_IMG numbers, so the bare numbers hold slots 7 and 8 and
			// crashed stays at index 9.
			atts.feedbackPics = Pics("feedback.", "bad-shot", "good-shot", "bulls-eye", "safe-landing", "good-landing",
				"perfect-landing", "too-low", "7", "8", "crashed", "no-fuel", "no-ammo");
			GameController controller = level.AddComponent<GameController>();
			controller.btns = Pics("btn.", "shoot", "thrust");
			controller.btnsDown = Pics("btn.", "shoot.down", "thrust.down");
			controller.hud = Pics("hud.", "shoot", "thrust");
			// Nine fuel pictures numbered 0 to 8 and eleven ammo pictures numbered 0 to 10.
			controller.fuelGagePics = Pics("fuel.", "0", "1", "2", "3", "4", "5", "6", "7", "8");
			controller.ammoGagePics = Pics("ammo.", "0", "1", "2", "3", "4", "5", "6", "7", "8", "9", "10");
			controller.showShoot = data.type == LevelTypes.ASSAULT || data.type == LevelTypes.RESCUE;
			level.AddComponent<TwoButtonController>();
			level.AddComponent<GUIHud>().skins = new[] { new GUISkin() };

			GameObject cam = Make("Camera", 0, 12);
			cam.AddComponent<Camera>();
			cam.AddComponent<CameraFollow>().targets = new Transform[1];

			// The player is 1 wide and 3 high at y 12, so its box runs from 10.5 to 13.5 and
			// starts on the launch pad's top at 10.5.
			GameObject player = Body(Make("Player", 0, 12, "Player"), 1, 3);
			RocketPlayer rocket = player.AddComponent<RocketPlayer>();
			rocket.explosionPrefab = explosion;
			rocket.bombPrefab = bomb;
			rocket.ringPrefab = ring;
			rocket.takeOffSound = Sound("sound.take-off");
			rocket.thrusterSound = Sound("sound.thruster");
			rocket.noFuelDieSound = Sound("sound.no-fuel", 2);
			player.AddComponent<AudioSource>();
			player.AddComponent<CameraFollowAttributes>();
			GameObject model = Make("Model", 0, 12, "PlayerModel");
			model.transform.parent = player.transform;
			Animation anim = model.AddComponent<Animation>();
			foreach (string state in new[] { "Flapping", "Bob", "HalfBob", "idle", "Walking" }) anim.AddClip(state);
			GameObject jet = Make("Jet", 0, 11, "Untagged");
			jet.transform.parent = model.transform;
			jet.AddComponent<ParticleEmitter>();

			Make("SpawnPoint", 0, 12, "Respawn").AddComponent<SpawnPoint>();
			Solid(Make("LaunchPad", 0, 10, "LaunchPad"), 4, 1);
			// Centred at x 60 and 240 wide, the ground runs from -60 to 180, matching the level
			// bounds.
			Solid(Make("Ground", 60, 0), 240, 1);
			Solid(Make("LandingPad", 16, 10), 4, 1).AddComponent<LandingPad>().fireworkPrefab = firework;
			// A 4 by 4 trigger centred at (16, 14) covers y 12 to 16, above the landing pad at x
			// 16.
			Solid(Make("PadTrigger", 16, 14), 4, 4).AddComponent<VelocityChecker>();
			int stars = 0;
			foreach (int x in new[] { 5, 10, 20 }) {
				// The pre-increment names the stars Star1, Star2 and Star3, at x 5, 10 and 20.
				GameObject star = Solid(Make("Star" + ++stars, x, 17, "Star"), 1, 1);
				star.AddComponent<AudioSource>();
				Star s = star.AddComponent<Star>();
				s.pickup = Sound("sound.star");
				s.spinSound = Sound("sound.spin");
			}
			GameObject award = Solid(Make("Award", 15, 30, "Achievement"), 1, 1);
			award.AddComponent<AudioSource>();
			Achievement ach = award.AddComponent<Achievement>();
			ach.id = 1;
			ach.type = PickUpTypes.ACHIEVEMENT;
			ach.pickup = Sound("sound.award");
			GameObject balloon = Make("Balloon", 5, 12);
			balloon.AddComponent<BalloonHint>();
			Make("Hint", 5, 13).transform.parent = balloon.transform;
			Make("Clouds", 0, 0).AddComponent<CloudGenerator>().objects = new[] { cloud };
			Make("Shield", 3000, 0).AddComponent<VelocityShield>();
			Make("Caster", 0, 0).AddComponent<CollectableCaster>().item = collectable;
			Solid(Make("Rocks", 50, 2), 4, 4).AddComponent<LethalObject>();
			Make("AnimationTester", 0, 0).AddComponent<AnimationTester>();

			if (data.type == LevelTypes.ASSAULT) {
				foreach (int x in new[] { 12, 20, 40 })
					Solid(Make("Target" + ++atts.targetsToHit, x, 1, "BombTarget"), 2, 2).AddComponent<BombTarget>().explosionPrefab = explosion;
				GameObject boat = Make("Boat", 15, 6);
				boat.AddComponent<BoatCannon>().projectile = bullet;
				GameObject cannon = Make("Cannon", 15, 7);
				cannon.transform.parent = boat.transform;
				Make("FireFrom", 15, 8).transform.parent = cannon.transform;
				Solid(Make("Laser", 45, 20, "Laser"), 1, 10).AddComponent<Laser>();
				Solid(Make("SwitchNode", 50, 20, "SwitchNode"), 1, 1).AddComponent<SwitchNode>();
			} else if (data.type == LevelTypes.RESCUE) {
				foreach (int x in new[] { 12, 22 }) {
					// Victims and the buoy start at y 8.7, the buoy's waterLevel; each victim adds
					// one to targetsToHit, which ends at 2.
					Victim victim = Body(Make("Victim" + ++atts.targetsToHit, x, 8.7f, "Victim"), 1, 1).AddComponent<Victim>();
					victim.floatHeight = 0.5f;
					victim.bounceDamp = 0.5f;
				}
				Floater floater = Body(Make("Buoy", 40, 8.7f), 1, 1).AddComponent<Floater>();
				floater.waterLevel = 8.7f;
				floater.floatHeight = 2;
				floater.bounceDamp = 0.05f;
			} else if (data.type == LevelTypes.RACE) {
				foreach (int x in new[] { 8, 16, 24 })
					Solid(Make("Gate" + ++atts.targetsToHit, x, 20 + x % 16, "RaceGate"), 1, 6).AddComponent<RaceGate>();
			}
		}

		static GameObject Make(string name, float x, float y, string tag = "Untagged") {
			GameObject go = new GameObject(name) { tag = tag };
			go.transform.position = new Vector3(x, y, 0);
			return go;
		}
		static GameObject Solid(GameObject go, float width, float height) {
			// The box takes the given width and height and a fixed depth of 4 along z.
			go.AddComponent<BoxCollider>().size = new Vector3(width, height, 4);
			return go;
		}
		static GameObject Body(GameObject go, float width, float height) {
			go.AddComponent<Rigidbody>();
			return Solid(go, width, height);
		}
		static GameObject Prefab(string name, string tag = "Untagged") {
			return Engine.Prefab(Make(name, 0, 0, tag));
		}
		static Texture Pic(string name) { return new Texture { name = name }; }
		static Texture[] Pics(string prefix, params string[] names) { return Array.ConvertAll(names, n => Pic(prefix + n)); }
		/// <summary>
		/// Clips last one second unless a length is given; the stub's AudioSource stops a clip
		/// after that many seconds of frames, so the 2-second no-fuel sound plays for 100 frames.
		/// </summary>
		static AudioClip Sound(string name, float length = 1) { return new AudioClip { name = name, length = length }; }
	}
}
