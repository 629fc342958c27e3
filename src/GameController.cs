/*
 * Draws the touch-screen HUD on every GUI pass: a right-hand panel with the fuel gauge and the
 * right button, and, while showShoot is set, a left-hand panel with the shoot button and an ammo
 * gauge. Each button texture switches to its pressed version while buttonA or buttonB is true. The
 * gauge values come from the static RocketPlayer.Fuel and from the LevelAttributes2D that Awake
 * looks up, so that object must be in the scene before OnGUI runs.
 */
using UnityEngine;

public class GameController : MonoBehaviour {

	// Touch buttons on screen
	public bool buttonA = false;
	public bool buttonB = false;
	// button press textures
	public Texture[] btns;
	public Texture[] btnsDown;
	// hud texture
	public Texture[] hud;
	// Indicator pictures
	public Texture[] fuelGagePics;
	public Texture[] ammoGagePics;
	// Player atts class
	public LevelAttributes2D levelAtts = null;
	
	// Button sizes
	public int btnHeight = 360;
	public int btnWidth = 256;
	
	// Should we show the shoot
	public bool showShoot = false;
	
	void Awake() {
		levelAtts = FindObjectOfType(typeof(LevelAttributes2D)) as LevelAttributes2D;
	}
	
	void OnGUI() {
		// Panels are 300 pixels square on high-res devices and 150 otherwise; gauge images scale
		// the same way below.
		int height = (Settings.IsHighRes()) ? 300 : 150;
		int width = (Settings.IsHighRes()) ? 300 : 150;
		
		GUI.DrawTexture(new Rect(Screen.width - (width-2), Screen.height - (height-2), width, height), hud[1]);
		
		// Decide what ammo and fuel image to show
		float percent = RocketPlayer.Fuel / levelAtts.startingFuel;
		int fuelImg = 0;
		if(percent > 0) {
			// Fuel maps to one of nine images, with 0 for full and 8 for empty: startingFuel 250
			// and Fuel 100 give 0.4, floor(3.2) is 3, and image 5 is shown.
			fuelImg = 8 - (int)(Mathf.Floor(percent * 8));
		}
		else {
			// Empty or negative fuel shows the last image, so fuelGagePics needs nine entries.
			fuelImg = 8;
		}

		int imgSize = (Settings.IsHighRes()) ? 120 : 60;
		GUI.DrawTexture(
			new Rect(Screen.width - (width * 0.85f), Screen.height - (imgSize * 0.8f), imgSize, imgSize), 
			fuelGagePics[fuelImg]);
		
		if(showShoot) {
			GUI.DrawTexture(new Rect(-2, Screen.height - (height-2), width, height), hud[0]);
			if(!buttonA)
				GUI.DrawTexture(new Rect(0, Screen.height -(height),width, height), btns[0]);
			else 
				GUI.DrawTexture(new Rect(0, Screen.height -(height),width, height), btnsDown[0]);
			// The ammo count is used directly as the image index, so ammoGagePics needs an entry
			// for every count from 0 up to the starting ammo.
			GUI.DrawTexture(new Rect(width * 0.45f, Screen.height - (imgSize * 0.8f), imgSize, imgSize), ammoGagePics[levelAtts.player.ammo]);
		}
		
		if(!buttonB)
			GUI.DrawTexture(new Rect( Screen.width - width, Screen.height -(height),width, height), btns[1]);		
		else
			GUI.DrawTexture(new Rect( Screen.width - width, Screen.height -(height),width, height), btnsDown[1]);
	}
	
	void OnDrawGizmos() {
		Gizmos.DrawIcon(transform.position, "controller.png");
	}
}
