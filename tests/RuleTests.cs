/*
 * Checks the rules the game's jobs rest on: stats that keep the best value, achievements stored
 * once, licences earned by completed levels, landing and bombing scores by distance, the fuel
 * gauge and the drag choice. Most tests use Play.Start for a level, then set position, rotation or
 * velocity directly before sending a contact command. Helpers store level times, land at a given
 * x, fall and roll, or drop a bomb at a chosen offset from a target.
 */
using UnityEngine;
using Xunit;
using static Play;

// The rules the jobs rest on.
public class RuleTests {
	/// <summary>
	/// A slower second run of level 10 changes the last time and landing score but not the best
	/// ones, and does not count the level as completed twice.
	/// </summary>
	[Fact]
	public void LevelStatsKeepTheBestAndCountEachLevelOnce() {
		RocketPlayer p = Start(10);
		p.transform.position = new Vector3(16, 12, 0);
		Do("hit Player LandingPad", "run 101");
		float first = Settings.GetBestFloatStat(1, "time");
		Assert.True(first > 0);
		Assert.Equal(1, PlayerPrefs.GetInt(LevelStatTypes.LEVELS_COMPLETE));
		// Waiting 100 frames on the pad before landing makes the second time larger than the
		// first.
		Do("load 10", "run 1", "hit Player LaunchPad", "run 100", "hit Player LandingPad", "run 60");
		Assert.Equal(7, Engine.loadedLevel);
		Assert.Equal(1, PlayerPrefs.GetInt(LevelStatTypes.LEVELS_COMPLETE));
		Assert.True(Settings.GetFloatStat(1, "time") > first);
		Assert.Equal(first, Settings.GetBestFloatStat(1, "time"));
		// The last landing score is 10 while the best stays 50 from the first, perfect landing.
		Assert.Equal(10, Settings.GetStat(1, "landing"));
		Assert.Equal(50, Settings.GetBestStat(1, "landing"));
		Do("load 5", "click btn.left", "run 1");
		Drew("Label " + LevelAttributes2D.TimeToString(first));
		Drew("Label Perfect");
	}

	/// <summary>
	/// A stored achievement is only marked new the first time; clearing with true drops
	/// achievements still new, clearing with false keeps them.
	/// </summary>
	[Fact]
	public void AchievementsAreStoredOnceAndCleared() {
		Fresh();
		Settings.StoreAchievement(3);
		PlayerPrefs.DeleteKey("ACH_3NEW");
		// The second store of achievement 3 does not bring back the ACH_3NEW flag removed above.
		Settings.StoreAchievement(3);
		Assert.False(PlayerPrefs.HasKey("ACH_3NEW"));
		Settings.StoreAchievement(5);
		Settings.ClearNewAchievements(false);
		Assert.True(Settings.GetAchievement(5));
		Assert.False(PlayerPrefs.HasKey("ACH_5NEW"));
		Settings.StoreAchievement(6);
		// Achievement 5 was already cleared of its new flag, so only 6 is removed here.
		Settings.ClearNewAchievements(true);
		Assert.False(Settings.GetAchievement(6));
		Assert.True(Settings.GetAchievement(5));
	}

	/// <summary>
	/// Stores a time of 5 for each level from from to to, both included, so Times(1, 3) covers
	/// three levels.
	/// </summary>
	static void Times(int from, int to) {
		for (int i = from; i <= to; i++) Settings.StoreStat(i, "time", 5f);
	}

	/// <summary>
	/// The licence grows with completed levels: 1 after levels 1 to 3, 2 after 4, 3 after 12, and
	/// the game is complete after 21. Next refuses a level beyond the licence.
	/// </summary>
	[Fact]
	public void ResultsPromoteLicencesAndCheckTheNextLevel() {
		Fresh();
		Settings.CurrentLevel = 10;
		Do("load 7", "run 1", "click btn.next", "run 2");
		Assert.Equal(11, Engine.loadedLevel);
		Times(1, 3);
		Settings.CurrentLevel = 13;
		Do("load 7", "run 1");
		Assert.Equal(1, PlayerPrefs.GetInt("LicenseType"));
		Do("click btn.next", "run 2");
		// With licence 1, next from level 13 shows the no-licence heading and ok leads to scene 5.
		Drew("Label heading.no-licence");
		Do("click btn.ok", "run 1");
		Assert.Equal(5, Engine.loadedLevel);
		Times(4, 4);
		Settings.CurrentLevel = 13;
		Do("load 7", "run 1");
		Assert.Equal(2, PlayerPrefs.GetInt("LicenseType"));
		Drew("Label heading.new-licence");
		Do("click btn.next", "run 1", "click btn.next", "run 2");
		Assert.Equal(14, Engine.loadedLevel);
		Times(5, 12);
		Do("load 7");
		Assert.Equal(3, PlayerPrefs.GetInt("LicenseType"));
		Times(13, 21);
		Do("load 7", "run 1");
		Assert.True(PlayerPrefs.HasKey("GAME_COMPLETED"));
		Drew("Label heading.game-complete");
	}

	/// <summary>
	/// Starts level 10, sets the rocket 12 high at the given x with the given roll and fall speed,
	/// then enters the pad's trigger and hits the pad.
	/// </summary>
	static LandingPad Land(float x, float fall, float roll) {
		RocketPlayer p = Start(10);
		p.transform.position = new Vector3(x, 12, 0);
		p.transform.rotation = Quaternion.Euler(0, 0, roll);
		p.rigidbody.velocity = new Vector3(0, fall, 0);
		Do("enter Player PadTrigger", "hit Player LandingPad", "run 1");
		return Get<LandingPad>("LandingPad");
	}

	/// <summary>
	/// x 16.1 scores 50, 15.6 scores 20, and 17 scores 10 even at fall -10.9 and roll 40. A fall of
	/// -11.1 gives cause 3 and a roll of 50 cause 4.
	/// </summary>
	[Fact]
	public void LandingPadScoresByDistanceAndKillsHardLandings() {
		Assert.Equal(50, Land(16.1f, 0, 0).landingAccuracy);
		Drew("Texture feedback.perfect-landing");
		Assert.Equal(20, Land(15.6f, 0, 0).landingAccuracy);
		Drew("Texture feedback.good-landing");
		Assert.Equal(10, Land(17f, -10.9f, 40).landingAccuracy);
		Drew("Texture feedback.safe-landing");
		Land(16, -11.1f, 0);
		Assert.Equal(3, RocketPlayer.causeOfDeath);
		Land(16, 0, 50);
		Assert.Equal(4, RocketPlayer.causeOfDeath);
		Do("run 50");
		Assert.Equal(6, Engine.loadedLevel);
	}

	/// <summary>
	/// Drops a new bomb, then puts it 5 above the target with the given sideways offset before it
	/// enters the target.
	/// </summary>
	static void Bomb(string target, float offset) {
		Do("release", "run 1", "touch 100 300", "run 1");
		Obj("Bomb(Clone)").transform.position = Obj(target).transform.position + new Vector3(offset, 5, 0);
		Do("enter Bomb(Clone) " + target, "run 1");
	}

	[Fact]
	public void BombTargetsScoreByDistanceAndCountBullsEyesInARow() {
		Start(14);
		Bomb("Target1", 0.6f);
		Drew("Texture feedback.bad-shot");
		Bomb("Target2", -0.1f);
		Drew("Texture feedback.bulls-eye");
		Assert.True(Settings.GetAchievement(7));
		Bomb("Target3", 0.1f);
		// The second run's two bull's-eyes do not earn achievement 4, yet one more after a restart
		// does, so the streak outlives Start and the cleared prefs.
		Start(14);
		Bomb("Target1", 0.4f);
		Drew("Texture feedback.good-shot");
		Bomb("Target2", 0);
		Bomb("Target3", 0);
		Assert.False(Settings.GetAchievement(4));
		Start(14);
		Bomb("Target1", 0);
		Assert.True(Settings.GetAchievement(4));
	}

	[Fact]
	public void FuelGaugeShowsTheTankInEighths() {
		Start(10);
		// Full fuel draws picture 0 and half draws 4; even 1 unit left already draws 8, the same
		// as an empty tank.
		foreach ((float fuel, int pic) in new[] { (250f, 0), (125f, 4), (1f, 8), (0f, 8) }) {
			RocketPlayer.Fuel = fuel;
			Do("run 1");
			Drew("Texture fuel." + pic);
		}
	}

	[Fact]
	public void DragTellsCoastingFromThrustWithinAndBeyondMaxSpeed() {
		MovementSettings m = new MovementSettings { maxSpeed = 9, dragWhileCoasting = 0.2f,
			dragWhileAcceleratingNormally = 0.01f, dragWhileBeyondMaxSpeed = 15 };
		// With no thrust drag is the coasting value even at speed 20. Thrust at exactly maxSpeed 9
		// gets the normal value, and at 9.1 the beyond-max value.
		Assert.Equal(0.2f, m.ComputeDrag(0, new Vector3(20, 0, 0)));
		Assert.Equal(0.01f, m.ComputeDrag(0.001f, new Vector3(0, 9, 0)));
		Assert.Equal(15f, m.ComputeDrag(1, new Vector3(0, 9.1f, 0)));
	}
}
