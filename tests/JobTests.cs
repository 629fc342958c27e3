/*
 * Drives whole scenes through text commands and checks what was drawn, loaded or stored. Each test
 * begins with Play.Fresh or Play.Start, which clear the prefs and reset gravity, fingers and tilt.
 * It then feeds commands such as load, run n frames, click, touch, tilt, drag, enter, leave, hit
 * and part. Results are read back from GUI.elements, Engine.loadedLevel and Engine.objects,
 * PlayerPrefs and Settings. The engine state is static and shared, so the tests depend on the
 * assembly setting in Play that runs them one at a time.
 */
using System.IO;
using UnityEngine;
using Xunit;
using static Play;

// One test a job of DESIGN.md, through the example's scene loader and commands.
public class JobTests {
	/// <summary>
	/// The level selection scene, loaded as scene 5, pages through levels with the arrow buttons
	/// and loads a level with play.
	/// </summary>
	[Fact]
	public void LevelSelectPagesAndLoads() {
		Fresh("load 5", "run 1", "click btn.left", "run 1", "run 1");
		Drew("Label 1. Basic Training 101");
		Drew("Label level.0");
		// Four presses of the right arrow move from the page drawn as "1." to the page drawn as
		// "5.".
		for (int i = 0; i < 4; i++) Do("click btn.right", "run 1");
		Do("run 1");
		Drew("Label 5. Target Practice 101");
		Drew("Texture lock.cover");
		// Level 5 is drawn under a lock, so pressing play leaves scene 5, the selection screen,
		// loaded.
		Do("click btn.play", "run 2");
		Assert.Equal(5, Engine.loadedLevel);
		Do("click btn.left", "run 1", "click btn.play", "run 2");
		// One page back from the locked level, play does load a scene, here 13.
		Assert.Equal(13, Engine.loadedLevel);
		Do("load 5", "click btn.menu", "run 1");
		Assert.Equal(0, Engine.loadedLevel);
	}

	/// <summary>
	/// Tilt moves the rocket sideways, a held touch thrusts and burns fuel, tilt turns it once it
	/// is off the pad, and three fingers pause the game.
	/// </summary>
	[Fact]
	public void FlightThrustsTurnsWalksAndPauses() {
		RocketPlayer p = Start(10);
		Assert.False(p.frozen);
		Do("tilt -0.1", "run 10");
		Assert.True(p.transform.position.x > 1);
		Do("tilt 0", "touch 900 300", "run 20");
		Assert.True(p.transform.position.y > 14);
		// The expected tank of 250 - 25 * 0.4 = 240 is the same number the HUD label shows below.
		Assert.Equal(250 - 25 * 0.4f, RocketPlayer.Fuel, 3);
		Assert.Equal(0.62f, p.levelAtts.StopRace(), 3);
		Drew("Label Fuel: 240");
		Drew("Label Stars: 0/3");
		Drew("Texture fuel.1");
		// Leaving the launch pad comes first, since the roll checked next is only asserted after
		// the part.
		Do("part Player LaunchPad", "tilt -0.2", "run 10");
		Assert.True(p.transform.rotation.z < -0.1f);
		// Three fingers down at once open the pause menu; Resume only works after they are
		// released.
		Do("touch 100 100 200 200 300 300", "run 1");
		Assert.True(p.levelAtts.IsPaused());
		Do("release", "run 1", "click Resume", "run 1");
		Assert.False(p.levelAtts.IsPaused());
	}

	/// <summary>
	/// A star and an award picked up in the same frame each play a sound, count a star and store
	/// the award, and only the award stays gone after a reload.
	/// </summary>
	[Fact]
	public void PickupsCountStarsAndStoreAwardsOnce() {
		Start(10);
		Settings.SetAudio(1);
		Do("enter Player Star1", "enter Player Award", "run 1");
		// With sound on, the two pickups together leave two "One shot audio" objects.
		Assert.Equal(2, Engine.objects.FindAll(o => o.name == "One shot audio").Count);
		Assert.Equal(1, PlayerPrefs.GetInt("STAR"));
		Drew("Label Stars: 1/3");
		Drew("Label You Got Flying High Award");
		Assert.True(Settings.GetAchievement(1));
		Assert.Null(Obj("Star1"));
		// Reloading the level brings the star back and resets the STAR count to 0, while the
		// stored award keeps its pickup out of the scene.
		Do("load 10");
		Assert.Null(Obj("Award"));
		Assert.NotNull(Obj("Star1"));
		Assert.Equal(0, PlayerPrefs.GetInt("STAR"));
	}

	/// <summary>
	/// Replays the recorded commands in level1.txt from the level selection scene and checks the
	/// results scene with a bronze landing.
	/// </summary>
	[Fact]
	public void SampleLandsOnThePadAndShowsTheResults() {
		Fresh("load 5");
		foreach (string line in File.ReadLines("level1.txt")) Do(line);
		Assert.Equal(7, Engine.loadedLevel);
		Drew("Label award.landing.bronze");
		// A best landing of 10 is the score drawn as the bronze landing award.
		Assert.Equal(10, Settings.GetBestStat(1, "landing"));
		Assert.Equal(2, Settings.GetStat(1, "stars"));
	}

	/// <summary>
	/// A lethal hit and an empty tank both end in scene 6, each with its own cause of death.
	/// </summary>
	[Fact]
	public void CrashAndEmptyTankEndTheRun() {
		Start(14);
		Do("hit Player Laser", "run 1");
		Drew("Texture feedback.crashed");
		Assert.NotNull(Obj("Explosion(Clone)"));
		// Scene 14 stays loaded for 48 more frames and changes within the next 2, so the loss
		// scene waits about 50 frames after the crash.
		Do("run 48");
		Assert.Equal(14, Engine.loadedLevel);
		Do("run 2");
		Assert.Equal(6, Engine.loadedLevel);
		Assert.Equal(2, RocketPlayer.causeOfDeath);

		// Runs the empty-tank case with sound on and then off, so both paths must reach scene 6.
		foreach (int sound in new[] { 1, 0 }) {
			Start(10);
			Settings.SetAudio(sound);
			// 501 frames of thrust from a full tank are enough to empty it.
			Do("touch 900 300", "run 501");
			Drew("Texture feedback.no-fuel");
			Do("run 45");
			Assert.Equal(6, Engine.loadedLevel);
			Assert.Equal(1, RocketPlayer.causeOfDeath);
		}
	}

	/// <summary>
	/// Each touch on the left drops one bomb from ten, and landing waits until every target is hit
	/// or the ammo runs out.
	/// </summary>
	[Fact]
	public void AssaultDropsBombsAndWaitsForTheTargets() {
		RocketPlayer p = Start(14);
		Do("touch 100 300", "run 1");
		Assert.Equal(9, p.ammo);
		Do("enter Bomb(Clone) Target1", "run 1");
		Drew("Texture feedback.bad-shot");
		Assert.Equal(1, p.levelAtts.targetsHit);
		Assert.Null(Obj("Target1"));
		// Landing with targets still standing only draws a hint; the part lets the rocket land
		// again later.
		Do("hit Player LandingPad", "run 1", "part Player LandingPad");
		Drew("Label You have more targets to find");
		// Each drop needs a release first, so ten release-touch pairs spend the nine bombs left.
		for (int i = 0; i < 10; i++) Do("release", "run 1", "touch 100 300", "run 1");
		Assert.Equal(0, p.ammo);
		Drew("Texture feedback.no-ammo");
		Do("hit Player LandingPad", "run 1");
		Assert.Equal(6, Engine.loadedLevel);
		Assert.Equal(7, RocketPlayer.causeOfDeath);
	}

	/// <summary>
	/// A ring must stay on a victim for about 50 frames in a row to save it; leaving earlier starts
	/// the wait again.
	/// </summary>
	[Fact]
	public void RescueSavesVictimsWithLifePreservers() {
		RocketPlayer p = Start(18);
		// Ten frames inside, then out, then 50 more frames: the victim stays, as the time inside
		// was cut short.
		Do("touch 100 300", "run 1", "enter Ring(Clone) Victim1", "run 10", "leave Ring(Clone) Victim1", "run 50");
		Assert.NotNull(Obj("Victim1"));
		Assert.Equal(0, p.levelAtts.targetsHit);
		// After 49 frames in contact Victim1 is still there and after 51 it is gone, together with
		// the ring.
		Do("enter Ring(Clone) Victim1", "run 49");
		Assert.NotNull(Obj("Victim1"));
		Do("run 2");
		Assert.Null(Obj("Victim1"));
		Assert.Null(Obj("Ring(Clone)"));
		Assert.Equal(1, p.levelAtts.targetsHit);
		// Landing before every victim is saved keeps scene 18 loaded, and Victim2 keeps floating
		// between heights 7.5 and 9.5.
		Do("hit Player LandingPad", "run 200");
		Drew("Label You must save every buoy.");
		Assert.Equal(18, Engine.loadedLevel);
		Assert.InRange(Obj("Victim2").transform.position.y, 7.5f, 9.5f);
	}

	/// <summary>
	/// Entering the same gate twice counts it once, and landing finishes the race only when all
	/// three gates are passed.
	/// </summary>
	[Fact]
	public void RaceCountsEachGateOnceAndWaitsForAll() {
		Start(13);
		Do("enter Player Gate1", "enter Player Gate1", "hit Player LandingPad", "run 1");
		Drew("Label You have more targets to find.");
		Assert.False(RaceGate.RaceCompleted(2));
		Do("enter Player Gate2", "enter Player Gate3", "run 52");
		Assert.Equal(7, Engine.loadedLevel);
	}

	/// <summary>
	/// A perfect run fills the results screen with award cards that page with next, open on a
	/// click, and lead to menu, retry and a confirmation dialog.
	/// </summary>
	[Fact]
	public void ResultsShowAwardsCardsAndNavigation() {
		RocketPlayer p = Start(10);
		Do("enter Player Star1", "enter Player Star2", "enter Player Star3", "enter Player Award");
		// Puts the rocket above the landing pad, at the x that RuleTests scores as a perfect
		// landing.
		p.transform.position = new Vector3(16, 12, 0);
		Do("hit Player LandingPad", "run 101");
		Assert.Equal(7, Engine.loadedLevel);
		Do("run 1");
		Drew("Label heading.new-award");
		Drew("Button Perfect Run Award");
		Do("click btn.next", "run 2");
		Drew("Button Perfect Landing Award");
		Do("click Perfect Landing Award", "run 2");
		Drew("Button Flying High Award");
		Do("click btn.next", "run 2");
		Drew("Label award.special");
		Do("click btn.menu", "run 2");
		Drew("Label Leave for the main menu?");
		Do("click btn.no", "run 2");
		Drew("Label heading.results");
		Do("click btn.retry", "run 2");
		Assert.Equal(10, Engine.loadedLevel);
		// Choosing yes in the leave dialog returns to scene 0, where choosing no above kept the
		// results heading.
		Do("load 7", "run 1", "click btn.menu", "run 1", "click btn.yes", "run 1");
		Assert.Equal(0, Engine.loadedLevel);
		// A time of 40 stored under level 12 with CurrentLevel set to 21 is drawn as the silver
		// time award.
		Fresh();
		Settings.StoreStat(12, "time", 40f);
		Settings.CurrentLevel = 21;
		Do("load 7", "run 1");
		Drew("Label award.time.silver");
	}

	/// <summary>
	/// The settings scene, loaded as scene 8, stores sound and sensitivity, and reset clears the
	/// prefs only after two yes answers.
	/// </summary>
	[Fact]
	public void SettingsSwitchSoundSensitivityAndReset() {
		Fresh("load 8", "run 1", "click btn.sound-on", "run 1", "click btn.sensitivity-3", "run 1", "run 1");
		Assert.Equal(1, Settings.GetAudio());
		Assert.Equal(3, Settings.GetSensitivity());
		Drew("Label btn.sound-on.chosen");
		Drew("Label btn.sensitivity-3.chosen");
		Do("click btn.reset", "run 1", "click btn.no", "run 1");
		Assert.Equal(1, Settings.GetAudio());
		Do("click btn.reset", "run 1", "click btn.yes", "run 1");
		// The first yes already removes AUDIO_ON; the second yes leads to the reset-done heading.
		Assert.False(PlayerPrefs.HasKey("AUDIO_ON"));
		Do("click btn.yes", "run 1");
		Drew("Label heading.reset-done");
		Do("run 1", "click btn.menu", "run 1");
		Assert.Equal(0, Engine.loadedLevel);
	}

	/// <summary>
	/// The about scene, loaded as scene 4, scrolls with a dragged finger, keeps gliding after
	/// release, and opens links that are written to the error log.
	/// </summary>
	[Fact]
	public void AboutScrollsGlidesAndOpensLinks() {
		Fresh("load 4", "run 1", "touch 480 300", "run 1", "drag 30", "run 1");
		Drew("ScrollView (0, 30)");
		Do("release", "run 1", "run 5");
		// Parses the y offset after the 15 characters of "ScrollView (0, ": "ScrollView (0, 30)"
		// gives "30)", trimmed to 30. This depends on x being printed as plain 0.
		float View() {
			string view = GUI.elements.Find(e => e.StartsWith("ScrollView"));
			return float.Parse(view.Substring(15).TrimEnd(')'));
		}
		// After release the view has moved well past the 30 it was dragged, and it is still rising
		// 15 frames later.
		Assert.True(View() > 100);
		Do("run 10");
		float gliding = View();
		Do("run 5");
		Assert.True(View() > gliding);
		Do("click logo.film", "run 1", "click logo.facebook", "run 1");
		Assert.Contains("film-site", Log.ToString());
		Assert.Contains("facebook", Log.ToString());
		Do("click btn.menu", "run 1");
		Assert.Equal(0, Engine.loadedLevel);
	}

	/// <summary>
	/// In level 14 the camera follows, the hint arrow points, guns fire, clouds spawn, the balloon
	/// rises, the shield follows the player after a lethal hit, and in level 18 the buoy floats.
	/// </summary>
	[Fact]
	public void LevelHelpersFollowPointShootAndFloat() {
		RocketPlayer p = Start(14);
		float balloonY = Obj("Balloon").transform.position.y;
		Do("run 400");
		Vector3 cam = Obj("Camera").transform.position;
		// After 400 frames the camera stays at z = -90 and has moved up and right with the rocket.
		Assert.Equal(-90, cam.z, 1);
		Assert.True(cam.x > 1 && cam.y > 40);
		Assert.True(Obj("Balloon").transform.position.y > balloonY + 3);
		Assert.True(Obj("Hint").transform.rotation.z < -0.1f);
		Assert.NotNull(Obj("Bullet(Clone)"));
		Assert.Equal(2, Engine.objects.FindAll(o => o.name == "Cloud(Clone)").Count);
		// The shield waits far away at x = 3000 until the lethal hit below moves it onto the
		// player.
		Assert.Equal(3000, Obj("Shield").transform.position.x);
		p.rigidbody.velocity = new Vector3(0, -20, 0);
		Do("part Player LaunchPad", "run 1", "hit Player Rocks", "hit Player SwitchNode");
		GameObject bullet = Obj("Bullet(Clone)");
		Do("hit Bullet(Clone) Ground");
		Assert.Equal(p.transform.position, Obj("Shield").transform.position);
		Assert.Contains("HIT LETHAL OBJECT", Log.ToString());
		Do("touch 100 300", "run 1", "enter Bomb(Clone) Ground", "run 1");
		Assert.Null(Obj("SwitchNode"));
		// Uses == because a destroyed object compares as null through the Object operator while
		// the reference held here is still set, which Assert.Null would see.
		Assert.True(bullet == null);
		Assert.Null(Obj("Bomb(Clone)"));
		Do("load 18", "run 100");
		// After 100 frames in level 18 the buoy rests near height 8.7.
		Assert.Equal(8.7f, Obj("Buoy").transform.position.y, 1);
	}
}
