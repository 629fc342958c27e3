/*
 * Shows a level-selection screen that pages through Settings.levelData one level at a time with
 * left and right arrow buttons. Awake picks the opening page from the last level played and reads
 * the stored licence type, seeding it on first run. OnGUI redraws the page on every GUI pass and
 * dims levels whose licence exceeds the player's. Pressing play stores the level in levelSelected,
 * and later passes then set Settings.CurrentLevel and start the ShowLoadingScreen coroutine
 * instead of drawing the page.
 */
using UnityEngine;

public class SelectLevel : BaseScreen {
	public Texture lockedImg;
	public Texture lockedCover;
	public Texture[] licenseBgs;

	private int lType;
	private bool levelLocked;
	public int cols = 4;
	public int currentView = 1;
	
	void Awake()
	{
		InitScreen();
		// A missing key reads as 0 and opens page 1, so index 0 of levelData is not shown. With
		// ten entries, a last level of 3 opens page 4, and a last level of 9 is clamped to page 9.
		var lastLevel = PlayerPrefs.GetInt("LastLevelPlayed");
		if( lastLevel < 1)
			currentView = 1;
		else if(lastLevel + 1 >= Settings.levelData.Length)
			currentView = Settings.levelData.Length - 1;
		else
			currentView = lastLevel + 1;
			
		// Writing NOVICE on first run means later reads find the key.
		if(PlayerPrefs.HasKey("LicenseType"))
			lType = PlayerPrefs.GetInt("LicenseType");
		else
		{
			lType = LicenceTypes.NOVICE;
			PlayerPrefs.SetInt("LicenseType", lType);
		}
	}
	
	
	void OnGUI()
	{
		GUI.skin = GetSkin(0);
		if (levelSelected > 0)
		{
			DrawBackground();
			// levelSelected counts levels from 1, so level 1 maps to Scenes.LEVEL_START_INDEX
			// itself.
			Settings.CurrentLevel = Scenes.LEVEL_START_INDEX + levelSelected - 1;
			StartCoroutine("ShowLoadingScreen");
		}
		else
		{
			var cL = Settings.levelData[currentView]; 
			levelLocked = cL.licenceType > lType;
			// The backgrounds are indexed from 0 while licenceType starts at 1, so licence 1 uses
			// licenseBgs[0].
			GUI.DrawTexture(new Rect(0, 0, Screen.width, Screen.height), licenseBgs[cL.licenceType -1]);
			
			var levelTitleStl = new GUIStyle();
			var containerStl = new GUIStyle();
			containerStl.padding = new RectOffset(0, 0, 0, 0);
			
			// Padding scales with the screen size, so it keeps the same proportions on any
			// resolution.
			levelTitleStl.padding = new RectOffset((int)(Screen.width*paddingPercent), (int)(Screen.width*paddingPercent), 
				(int)(Screen.height*paddingPercent), (int)(Screen.height*paddingPercent));
			levelTitleStl.margin = new RectOffset(0,0,0,0);
			
			GUILayout.BeginArea(new Rect(0f,0f,Screen.width, Screen.height));
			GUILayout.Space(btnHeight*1.2f);
			GUILayout.BeginVertical(containerStl, GUILayout.ExpandWidth(true), GUILayout.ExpandHeight(true));
			GUILayout.Label(currentView+ ". "+ cL.name, GUILayout.ExpandHeight(false));
			GUILayout.BeginHorizontal(containerStl, GUILayout.Height(picDim.height));
			
			if(GUILayout.Button(ma.btnTextures[(int)MainAssets.ButtonTextures.left_btn_s], GUILayout.Width(btnWidth),
				GUILayout.Height(btnHeight), GUILayout.ExpandHeight(true), GUILayout.ExpandWidth(true)))
			{
				// The clamp keeps paging at 1 or above. CurrentLevel is written only when a press
				// hits this lower bound.
				currentView--;
				if(currentView < 1)
				{
					currentView = 1;
					PlayerPrefs.SetInt("CurrentLevel", currentView);
				}
				PlaySound(1);
			}
			
			GUILayout.Label(ma.levelPics[cL.pic], GUILayout.Width(levPicDim.width), GUILayout.Height(levPicDim.height));
			
			if(GUILayout.Button(ma.btnTextures[(int)MainAssets.ButtonTextures.right_btn_s], GUILayout.Width(btnWidth),
				GUILayout.Height(btnHeight), GUILayout.ExpandHeight(true), GUILayout.ExpandWidth(true)))
			{
				currentView++;
				// The upper limit is Scenes.LEVEL_COUNT rather than taken from levelData.Length.
				if(currentView >= Scenes.LEVEL_COUNT)
				{
					currentView = Scenes.LEVEL_COUNT;
					PlayerPrefs.SetInt("CurrentLevel", currentView);
				}
				PlaySound(1);
			}
			GUILayout.EndHorizontal();
			
			
			// The cover is drawn after the arrow row, so it hides the picture. The home and play
			// buttons are drawn later and stay on top.
			if(levelLocked)
			{
				int size = Settings.IsHighRes() ? 512 : 256;
				GUI.DrawTexture(new Rect(0, 0, Screen.width, Screen.height), lockedCover);
				GUI.DrawTexture(new Rect(Screen.width*0.5f - (size*0.5f) , Screen.height*0.5f - (size*0.5f) ,size, size), lockedImg);
			}
			
			
			GUI.skin = GetSkin(0);
			GUILayout.FlexibleSpace();
			GUILayout.BeginHorizontal(GUILayout.ExpandWidth(true));
			GUI.skin = GetSkin(0);
			GUI.skin.label.alignment = TextAnchor.LowerLeft;
			if(GUILayout.Button(ma.btnTextures[(int)MainAssets.ButtonTextures.home_btn], GUILayout.Width(btnWidth), 
				GUILayout.Height(btnHeight), GUILayout.ExpandHeight(true)))
			{
				LoadSceneWithSound(Scenes.MAIN_MENU, ma.soundEffects[(int)MainAssets.SoundEffects.back_btn]);
			}
			// A best time of 0 is treated as never completed, and those levels show no awards.
			var time = Settings.GetBestFloatStat(currentView, LevelStatTypes.TIME);
			var starPercent = Settings.GetBestFloatStat(currentView, LevelStatTypes.STAR_PERCENT);
			var landing = Settings.GetBestStat(currentView, LevelStatTypes.LANDING);
			var imgDim = Settings.IsHighRes() ? 80 : 40;
			var tId = 0;
			
			GUI.skin = GetSkin(0);
			GUI.skin.label.alignment = TextAnchor.MiddleCenter;
			// Only when star collection, time and landing all reach gold does this single combined
			// award (index 9) replace the three separate ones.
			if(starPercent == Settings.GOLD_STAR_COLLECTION && time <= cL.goldTime && landing == Settings.PERFECT_LANDING_SCORE)
			{
				GUILayout.BeginHorizontal(containerStl, GUILayout.Height( starDim.height));	
				GUILayout.FlexibleSpace();
				GUILayout.BeginVertical();
				GUILayout.Label(ma.awards[9], GUILayout.Width(imgDim), GUILayout.Height(imgDim), GUILayout.ExpandWidth(true));
				GUILayout.Label(LevelAttributes2D.TimeToString(time));
				GUILayout.EndVertical();
				GUILayout.FlexibleSpace();
				GUILayout.EndHorizontal();
			}
			else if(time != 0.0f)
			{
				GUILayout.BeginHorizontal(containerStl, GUILayout.Height( starDim.height));	
				GUILayout.FlexibleSpace();
				// Star tiers pick award 6, 3 or 0. The percent label truncates, so 0.759 shows as
				// 75%.
				if(starPercent == Settings.GOLD_STAR_COLLECTION)
					tId = 6; 
				else if(starPercent > Settings.SILVER_STAR_COLLECTION)
					tId = 3;
				else 
					tId = 0;
				var percent = (int)(starPercent * 100);
				
				GUILayout.BeginVertical();
				GUILayout.Label(ma.awards[tId], GUILayout.Width(imgDim), GUILayout.Height(imgDim), GUILayout.ExpandWidth(true));
				GUILayout.Label(percent.ToString()+"%");
				GUILayout.EndVertical();
				// Time tiers work like the star tiers: at or under goldTime gives 7, at or under
				// silverTime gives 4, anything slower gives 1.
				if(time <= cL.goldTime)
					tId = 7;
				else if(time <= cL.silverTime)
					tId = 4;
				else 
					tId = 1;
				
				GUILayout.FlexibleSpace();
				GUILayout.BeginVertical();
				GUILayout.Label(ma.awards[tId], GUILayout.Width(imgDim), GUILayout.Height(imgDim), GUILayout.ExpandWidth(true));
				GUILayout.Label(LevelAttributes2D.TimeToString(time));
				GUILayout.EndVertical();
				GUILayout.FlexibleSpace();
				
				var landingStr = string.Empty;
				// Any landing score other than the perfect or medium constants falls through to
				// the "Safe" award.
				if(landing == Settings.PERFECT_LANDING_SCORE)
				{
					tId = 8;
					landingStr = "Perfect";
				}
				else if(landing == Settings.MEDIUM_LANDING_SCORE)
				{
					tId = 5;
					landingStr = "Smooth";
				}
				else
				{
					tId = 2;
					landingStr = "Safe";
				}
				
				GUILayout.BeginVertical();
				GUILayout.Label(ma.awards[tId], GUILayout.Width(imgDim), GUILayout.Height(imgDim), GUILayout.ExpandWidth(true));
				GUILayout.Label(landingStr);
				GUILayout.EndVertical();
				GUILayout.FlexibleSpace();
				GUILayout.EndHorizontal();
			}
			else
			{
				GUILayout.FlexibleSpace();
			}
			
			GUI.skin.label.alignment = TextAnchor.LowerRight;
			// The button is drawn and tested before the lock check, so on a locked level it still
			// shows but a click does nothing.
			if(GUILayout.Button(ma.btnTextures[(int)MainAssets.ButtonTextures.playBtn], GUILayout.Width(btnWidth), 
				GUILayout.Height(btnHeight), GUILayout.ExpandHeight(true))  
					&& !levelLocked)
			{
				levelSelected = currentView;
				PlaySound(0);
			}
			GUI.skin.label.alignment = TextAnchor.MiddleCenter;
			// These End calls close the Begin calls in reverse order; a mismatch breaks GUILayout.
			GUILayout.EndHorizontal();
			GUILayout.EndVertical();
			GUILayout.EndArea();
		}
	}
}
