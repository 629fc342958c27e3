/*
 * Groups the game's shared constants into small holder classes: scene build indices, pickup and
 * stat key names, causes of death, race directions, and ammo, level and licence types.
 */
using UnityEngine;

#region Scene Constants
// index to scenes in the built configuration
public class Scenes {
	
	public const int END_LEVEL = 1;
	public const int MAIN_MENU = 0;
	/// <summary>
	/// With LEVEL_START_INDEX at 10, these give ACHIEVEMENTS 2, INSTRUCTIONS 3, ABOUT 4, LOSE 6,
	/// WIN 7, SETTINGS_SCR 8 and GAME_INTRO 9; a const may refer to one declared further down.
	/// </summary>
	public const int INSTRUCTIONS = LEVEL_START_INDEX - 7;
	public const int ABOUT = LEVEL_START_INDEX - 6;
	public const int ACHIEVEMENTS = LEVEL_START_INDEX - 8;
	public const int SELECT_LEVEL = 5;
	public const int LOSE = LEVEL_START_INDEX - 4;
	public const int WIN = LEVEL_START_INDEX - 3;
	public const int SETTINGS_SCR = LEVEL_START_INDEX - 2;
	public const int GAME_INTRO = Scenes.LEVEL_START_INDEX - 1;
	// Change in here
	public const int LEVEL_START_INDEX = 10;
	public const int LEVEL_COUNT = 21;
	
	// helper to get int. Will change with more screens added in the future
	public static int Offset() {
		// Returns 9, so a scene index minus Offset gives the level number: scene 10 gives level 1.
		return LEVEL_START_INDEX - 1;
	}
}
#endregion

#region Counter Constants
// Pickup types for counting on end game
public class PickUpTypes {
	
	public const string STAR = "STAR";
	public const string ACHIEVEMENT = "ACH";
}
#endregion
#region CausesOfDeath
// type we died from
public class CausesOfDeath {
	public const int NONE = 0;
	public const int OUT_OF_FUEL = 1;
	public const int CRASHED = 2;
	public const int LANDED_TOO_FAST = 3;
	public const int LANDED_TOO_ACUTE = 4;
	public const int FLYING_TOO_LOW = 5;
	public const int DROWNED = 6;
	public const int MISSION_FAILED = 7;
}
#endregion
#region Direction
// Bit pushers
public class RaceDirection {
	/// <summary>
	/// Each direction is the negative of its opposite, so negating a value reverses it.
	/// </summary>
	public const int RIGHT = 1;
	public const int LEFT = -1;
	public const int UP = 2;
	public const int DOWN = -2;
}
#endregion
#region Attach Types
public class AmmoTypes {
	public const int BOMBS = 1;
	public const int RINGS = 2;
}
#endregion
#region Level Type
public class LevelTypes {
	
	public const int NONE = -1;
	public const int BASIC = 1;
	public const int ASSAULT = 2;
	public const int RESCUE = 3;
	public const int RACE = 4;
	public const int MOON = 5;
}
#endregion
#region Licence Types
public class LicenceTypes {
	
	/// <summary>
	/// -1 matches the type and licence values of the placeholder LevelData.
	/// </summary>
	public const int NONE = -1;
	public const int NOVICE = 1;
	public const int APPRENTICE = 2;
	public const int PRO = 3;
	
	public const string NONE_STR = "No Licence";
	public const string NOVICE_STR = "Novice";
	public const string APPRENTICE_STR = "Cadet";
	public const string PRO_STR = "Pro";
}
#endregion
#region Level Stats
public class LevelStatTypes {
	/// <summary>
	/// These strings become the suffix of per-level PlayerPrefs keys in Settings; LEVELS_COMPLETE
	/// is used as a whole key on its own.
	/// </summary>
	public const string STARS = "stars";
	public const string TIME = "time";
	public const string SCORE = "score";
	public const string TARGETS = "targets";
	public const string SAVES = "saves";
	public const string LANDING = "landing";
	public const string LEVELS_COMPLETE = "levels_complete";
	public const string STAR_PERCENT = "star_percent";
	
	public const int LOWEST_SCORE = 1;
	public const int AVERAGE_SCORE = 2;
	public const int PERFECT_SCORE = 3;
}
#endregion
