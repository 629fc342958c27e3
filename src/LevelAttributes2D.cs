using UnityEngine;

/// <summary>
/// The level's own state: its bounds, fuel, type and targets, the run's clock, the feedback shown
/// to the player and the pause.
/// </summary>
public class LevelAttributes2D : MonoBehaviour {
	private static LevelAttributes2D instance;
	// Stars of this level, counted when it loads
	public static int totalStars = 0;
	
	public RocketPlayer player;
	public GameController controller;
	public Rect bounds;
	public float startingFuel = Settings.STARTING_FUEL;
	public float fuelRate = 25.0f;
	public int nextScene;
	public int levelType;
	public int startAmmo;
	public int targetsToHit;
	public int targetsHit = 0;
	
	// Feedback pictures, numbered as Settings.*_IMG
	public Texture[] feedbackPics;
	public float feedbackTime = 2.0f;
	private Texture feedbackPic;
	private string feedbackText;
	private float feedbackUntil = 0.0f;
	
	private float raceStart = 0.0f;
	private bool paused = false;
	
	void Awake() {
		instance = this;
		LevelData ld = Settings.GetCurrentLevelData();
		levelType = ld.type;
		startAmmo = ld.ammo;
		if (!controller) {
			controller = FindObjectOfType(typeof(GameController)) as GameController;
		}
		totalStars = FindObjectsOfType(typeof(Star)).Length;
		// the run's star count starts again with each load
		PlayerPrefs.SetInt(PickUpTypes.STAR, 0);
	}
	
	public static LevelAttributes2D GetInstance() {
		return instance;
	}
	
	// The player left the launch pad
	public void StartRace() {
		raceStart = Time.time;
	}
	
	// Seconds since StartRace
	public float StopRace() {
		return Time.time - raceStart;
	}
	
	public static string TimeToString(float time) {
		int minutes = (int)(time / 60);
		return minutes + ":" + (time - minutes * 60).ToString("00.00");
	}
	
	public void SetFeedback(int img) {
		feedbackPic = feedbackPics[img];
		feedbackText = null;
		feedbackUntil = Time.time + feedbackTime;
	}
	
	public void SetFeedback(string text) {
		feedbackPic = null;
		feedbackText = text;
		feedbackUntil = Time.time + feedbackTime;
	}
	
	public void PauseGame() {
		paused = true;
	}
	
	public bool IsPaused() {
		return paused;
	}
	
	void OnGUI() {
		if (Time.time < feedbackUntil) {
			Rect area = new Rect(Screen.width * 0.25f, Screen.height * 0.25f, Screen.width * 0.5f, Screen.height * 0.25f);
			if (feedbackPic) {
				GUI.DrawTexture(area, feedbackPic);
			} else {
				GUI.Label(area, feedbackText);
			}
		}
		if (paused && GUI.Button(new Rect(Screen.width * 0.5f - 100, Screen.height * 0.5f - 50, 200, 100), "Resume")) {
			paused = false;
		}
	}
}
