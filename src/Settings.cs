/*
 * Central static store for tuning constants, the level and award tables, and everything saved
 * through PlayerPrefs. CurrentLevel holds the scene index of the level in play, and
 * GetCurrentIndex turns it into a 1-based level number. That number indexes levelData and keys the
 * per-level stats. StoreLevelStats writes a level's results through the StoreStat overloads, which
 * keep the latest value and a best value under separate keys. The Get*Stat methods read these back
 * and return 0 when nothing is stored. Award, audio and sensitivity flags also live in
 * PlayerPrefs, and ResetGame wipes them all.
 */
using UnityEngine;

public class Settings {
	
	// Constants for results of the player landing
	public const string PERFECT_LANDING = "Perfect Landing";
	public const string MEDIUM_LANDING = "Good Work";
	public const string BAD_LANDING = "You Made It";
	
	public const int PERFECT_LANDING_SCORE = 50;
	public const int MEDIUM_LANDING_SCORE = 20;
	public const int BAD_LANDING_SCORE = 10;
	
	public const float PERFECT_LANDING_ZONE = .2f;
	public const float BAD_LANDING_ZONE = .6f;
	
	public const float GAMEPLAY_FOV = 54f;
	public const float FLYING_TOO_LOW_Y = 5f;
	
	public const string PERFECT_SHOT = "Bulls Eye";
	public const string AVERAGE_SHOT = "Good Shot";
	public const string BAD_SHOT = "YOU GOT IT";
	public const string MISSED_SHOT = "YOU MISSED";
	
	public const int PERFECT_SHOT_SCORE = 20;
	public const int AVERAGE_SHOT_SCORE = 10;
	public const int BAD_SHOT_SCORE = 5;
	
	public const int PERFECT_SHOT_IMG = 2;
	public const int AVERAGE_SHOT_IMG = 1;
	public const int BAD_SHOT_IMG = 0;
	
	public const int PERFECT_LANDING_IMG = 5;
	public const int MEDIUM_LANDING_IMG = 4;
	public const int BAD_LANDING_IMG = 3;
	#region Badge Collect Stuff
	// Stuff about badges
	public const float GOLD_STAR_COLLECTION = 1;
	public const float SILVER_STAR_COLLECTION = .8f;
	#endregion
	#region UFO specific
	public const int STARTING_FUEL = 250;
	#endregion
	#region Gravity
	public const float DEFAULT_GRAVITY = -9.81f;
	#endregion
	#region Current Level
	public static bool IsDead = false;
	/// <summary>
	/// Starts at 8, the settings scene; GetCurrentIndex raises any value below 10 to 10 the first
	/// time it runs.
	/// </summary>
	public static int CurrentLevel = Scenes.LEVEL_START_INDEX - 2;
	#endregion
	// iTouch Gen
	private static iPhoneGeneration phoneGen = iPhoneGeneration.Unknown;
	
	// The data about the levels
	public static LevelData[] levelData = new LevelData[]
	{
		new LevelData(),
		new LevelData(1, "Basic Training 101", LevelTypes.BASIC, LicenceTypes.NOVICE, 0, 0, 8, 8),
		new LevelData(2, "Up and Down", LevelTypes.BASIC, LicenceTypes.NOVICE, 0, 0, 7, 12),
		new LevelData(3, "Big Drop", LevelTypes.BASIC, LicenceTypes.NOVICE, 0, 0, 8.8f, 10.92f),
		new LevelData(4, "Air Race 1", LevelTypes.RACE, LicenceTypes.NOVICE, 0, 0, 21.1f, 26.1f),
		new LevelData(5, "Target Practice 101", LevelTypes.ASSAULT, LicenceTypes.APPRENTICE, 10,1,20.1f,24f),
		new LevelData(6, "Pythagoras", LevelTypes.ASSAULT, LicenceTypes.APPRENTICE, 10,1,14.9f,18.1f),
		new LevelData(7, "Double Trouble", LevelTypes.ASSAULT, LicenceTypes.APPRENTICE, 10,1,27f,30f),
		new LevelData(8, "Air Race 2", LevelTypes.RACE, LicenceTypes.APPRENTICE, 0, 1, 36.2f, 50f),
		new LevelData(9, "Rescues 101", LevelTypes.RESCUE, LicenceTypes.APPRENTICE, 10,2,14.2f, 22.9f),
		new LevelData(10, "Back To Me", LevelTypes.RESCUE, LicenceTypes.APPRENTICE, 10, 2, 27, 40),
		new LevelData(11, "Baywatch", LevelTypes.RESCUE, LicenceTypes.APPRENTICE, 10,2, 34f, 41f),
		new LevelData(12, "Air Race 3", LevelTypes.RACE, LicenceTypes.APPRENTICE, 0, 2, 13f, 52f),
		new LevelData(13, "City Lights", LevelTypes.ASSAULT, LicenceTypes.PRO, 10,4,14.0f,29f),
		new LevelData(14, "Dark Alley", LevelTypes.ASSAULT, LicenceTypes.PRO, 10,4,28.0f,41.0f),
		new LevelData(15, "Night Crawler", LevelTypes.ASSAULT, LicenceTypes.PRO, 10,4,40,60),
		new LevelData(16, "Air Race 4", LevelTypes.RACE, LicenceTypes.PRO, 0, 4, 35, 40),
		new LevelData(17, "Gauntlet", LevelTypes.RESCUE, LicenceTypes.PRO, 6,3,23, 28),
		new LevelData(18, "Landing Camper", LevelTypes.RESCUE, LicenceTypes.PRO, 8,3, 26, 30),
		new LevelData(19, "Tragic Landing", LevelTypes.RESCUE, LicenceTypes.PRO, 8,3, 23, 29),
		new LevelData(20, "Air Race 5", LevelTypes.RACE, LicenceTypes.PRO, 0, 3, 50, 120),
		new LevelData(21, "Moonraker", LevelTypes.MOON, LicenceTypes.PRO, 0, 5)
		
	};
		/// <summary>
		/// Latest keys look like LSAT_3_time. Best keys look like LSAT__BEST_3_time, with a doubled
		/// underscore because "_BEST_" follows the prefix's own underscore.
		/// </summary>
		private static string STATS_PREFIX = "LSAT_";
	
	/// <summary>
	/// Slot 0 is a placeholder, so each award's id equals its index.
	/// </summary>
	public static AchievementData[] achData = new AchievementData[] {
		new AchievementData(),
		new AchievementData(1, "Flying High Award", "Awarded pushing the rocket belt to the highest reaches."),
		new AchievementData(2, "Wrong Way Award", "Awarded for exploration in the wrong direction."),
		new AchievementData(3, "Perfect Landing Award", "Awarded for your first perfect landing."),
		new AchievementData(4, "Marksmanship Award", "Awarded for 3 consecutive bulls eyes on assault missions."),
		new AchievementData(5, "Follow Through Award", "Awarded for exploring beyond the landing pad."),
		new AchievementData(6, "Rocket Fish Award", "Awarded for aquatic exploration."),
		new AchievementData(7, "Bull's Eye Award", "Awarded for your first bull's eye on assault missions."),
		new AchievementData(8, "Perfect Run Award", "Awarded for achieving gold for all 3 discipline in one run.")
	};
	
	
	/***********************************************************
	  *                  Prefs Stuff
	  *******************************************************/
	// Get the level
	public static int GetLevel () {
		// Uses the same arithmetic as GetCurrentIndex but without the clamp, so it returns -1
		// while CurrentLevel is still at its starting 8.
		return CurrentLevel - Scenes.LEVEL_START_INDEX +1;
	}

	// store level stats from the end of the level
	public static void StoreLevelStats(int id, int stars, int targets, int saves, int landing, float time, int score, float starPercent) {	
		// Stars, targets, saves, landing and score go to the int overload; time and starPercent go
		// to the float one and can only be read back with the float getters.
		StoreStat(id, LevelStatTypes.STARS, stars);
		StoreStat(id, LevelStatTypes.TARGETS, targets);
		StoreStat(id, LevelStatTypes.SAVES, saves);
		StoreStat(id, LevelStatTypes.LANDING, landing);
		StoreStat(id, LevelStatTypes.SCORE, score);
		StoreStat(id, LevelStatTypes.TIME, time);
		StoreStat(id, LevelStatTypes.STAR_PERCENT, starPercent);
	}
	
	// get the stat for the level
	public static int GetStat(int id, string tp) {
		// PlayerPrefs.GetInt returns 0 for a missing key, so a level with no stored stat reads as
		// 0.
		return PlayerPrefs.GetInt(STATS_PREFIX + id +"_"+ tp);
	}
	
	public static int GetStat(string tp) {
		// The overloads without an id use the current level, and going through GetCurrentIndex may
		// raise CurrentLevel.
		return GetStat(GetCurrentIndex(), tp);
	}
	
	public static float GetFloatStat(string tp) {
		return GetFloatStat(GetCurrentIndex(), tp);
	}
	
	public static float GetFloatStat(int id, string tp) {
		return PlayerPrefs.GetFloat(STATS_PREFIX + id +"_"+ tp);
	}
	
	// get the best stat for the level
	public static int GetBestStat(int id, string tp) {
		return PlayerPrefs.GetInt(STATS_PREFIX + "_BEST_" + id +"_"+ tp);
	}
	
	public static int GetBestStat(string tp) {
		return GetBestStat(GetCurrentIndex(),tp);
	}
	
	public static float GetBestFloatStat(int id, string tp) {
		return PlayerPrefs.GetFloat(STATS_PREFIX + "_BEST_" + id +"_"+ tp);
	}
	
	public static float GetBestFloatStat(string tp) {
		return GetBestFloatStat(GetCurrentIndex(),tp);
	}
	
	// Get the current index
	public static int GetCurrentIndex() {
		// The clamp keeps the result at 1 or more, so levelData's placeholder at 0 is never
		// returned.
		if(CurrentLevel < Scenes.LEVEL_START_INDEX) {
			CurrentLevel = Scenes.LEVEL_START_INDEX;
		}
		// Scene 12, for example, gives level 3.
		return CurrentLevel - Scenes.LEVEL_START_INDEX +1;
	}
	
	// Store the stats for each level
	public static void StoreStat(int id, string tp, int val) {
		// An int best only ever rises; a missing best reads 0, so only a positive value replaces
		// it.
		if(GetBestStat(id, tp) < val) {
			PlayerPrefs.SetInt(STATS_PREFIX + "_BEST_" + id + "_" + tp, val);
		}
		if(tp == LevelStatTypes.SCORE) {
			// Checks the level's previous score before the new one is written; the completed
			// count rises only when no score was there yet, so each level counts once.
			if(GetStat(id, LevelStatTypes.SCORE) == 0) {
				PlayerPrefs.SetInt(LevelStatTypes.LEVELS_COMPLETE, PlayerPrefs.GetInt(LevelStatTypes.LEVELS_COMPLETE) + 1);
			}
		}
		// The latest value is always overwritten, even when it is worse than the best.
		PlayerPrefs.SetInt(STATS_PREFIX + id + "_" + tp, val);
	}
	
	// store the stats for each level
	public static void StoreStat(int id, string tp, float val) {
		float old = GetBestFloatStat(id, tp);
		// For time lower is better: the best is the lowest time stored, and a missing best time
		// reads 0, so the first time is taken. Every other float stat keeps the highest value.
		if(tp == LevelStatTypes.TIME ? (old == 0 || old > val) : old < val) {
			PlayerPrefs.SetFloat(STATS_PREFIX + "_BEST_" + id + "_" + tp, val);
		}
		PlayerPrefs.SetFloat(STATS_PREFIX + id + "_" + tp, val);
	}
	
	/*******************************************
	 * GET THE CURRENT LEVEL DATA
	 * *****************************************/
	public static LevelData GetCurrentLevelData() {
		// levelData[0] is a placeholder, so index n holds the level with id n.
		return levelData[GetCurrentIndex()];
	}
	/***********************************************
	 * STORES ACHIEVEMENTS
	 * *********************************************/
	// Stores the latest achievement
	public static void StoreAchievement(int type) {
		// Awards are keyed ACH_<type>, and a companion ACH_<type>NEW flags them as not yet seen.
		string key = "ACH_" + type;
		
		// Only the first award of a type sets the new flag; later calls change nothing.
		if(!PlayerPrefs.HasKey(key)) {
			Debug.Log("Storing Achiement " + type);
			PlayerPrefs.SetInt(key, 1);
			PlayerPrefs.SetInt(key + "NEW", 1);
		}
	}
	
	// Returns whether achievement is achieved
	public static bool GetAchievement(int id) {
		string key = "ACH_" + id;
		// Only the key's presence counts, not its stored value.
		return PlayerPrefs.HasKey(key);
	}
	
	// Clears all of the new achievements
	public static void ClearNewAchievements(bool clearAll) {
		// Loop runs over the award ids 1..achData.Length - 1, as achData holds a placeholder at 0.
		for(int i = 1; i < achData.Length; i++) {
			string key = "ACH_" + i + "NEW";
			if(PlayerPrefs.HasKey(key)) {
				PlayerPrefs.DeleteKey(key);
				
				// With clearAll set, the award itself is removed as well, but only for awards that
				// still carry the new flag; awards already seen are kept.
				if(clearAll) PlayerPrefs.DeleteKey("ACH_" + i);
			}
		}
	}

	public static void ResetGame() {
		// This erases every PlayerPrefs key, including the audio and sensitivity settings, not
		// only game progress.
		PlayerPrefs.DeleteAll();
	}
	
	public static void SetAudio(int val) {
		PlayerPrefs.SetInt("AUDIO_ON", val);
	}
	
	public static void SetSensitivity(int val) {
		PlayerPrefs.SetInt("Sensitivity", val);
	}
	
	public static int GetSensitivity() {
		return PlayerPrefs.GetInt("Sensitivity");
	}
	public static int GetAudio() {
		// Reads 0 when the setting has never been stored.
		return PlayerPrefs.GetInt("AUDIO_ON");
	}
	
	public static bool IsHighRes() {
		if(phoneGen == iPhoneGeneration.Unknown) {
			// If the platform still reports Unknown, the query is repeated on every call.
			phoneGen = iPhoneSettings.generation;
		}
		
		// Any device not on this list counts as high-res, including Unknown and any device outside
		// the list.
		return (
			(phoneGen != iPhoneGeneration.iPhone3G) &&
			(phoneGen != iPhoneGeneration.iPhone3GS) &&
			(phoneGen != iPhoneGeneration.iPodTouch1Gen) &&
			(phoneGen != iPhoneGeneration.iPodTouch2Gen) &&
			(phoneGen != iPhoneGeneration.iPodTouch3Gen)
			);
	}
}
