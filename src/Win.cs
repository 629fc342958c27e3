/*
 * Runs the end-of-level results screen. Awake reads the finished level's stats from Settings,
 * stores an achievement for a top result, gathers newly earned achievements, and promotes the
 * stored license when every level of the current tier has a recorded time. OnGUI then works as a
 * priority chain: pending achievement announcements first, then the home confirmation, game
 * completion, loading a chosen level, the license promotion, the missing-license warning, and
 * finally the score summary with home, replay and next buttons. Flags set in Awake or by buttons
 * (totalNewAch, confirm, finishedGame, levelSelected, levelUp, showNoLicenseWarning) decide which
 * view the next pass draws.
 */
using UnityEngine;
using System.Collections;

public class Win : BaseScreen {
	// CONTROLS THE INFORMATION ON THE WIN SCREEN
	int score;
	LevelData ld;
	bool soundPlaying =false;
	bool levelUp = false;
	bool showNoLicenseWarning = false;
	bool finishedGame =false;
	
	/// <summary>
	/// Index of the last unannounced entry in newAchs, with -1 meaning none; Awake raises it once
	/// per achievement found and each dismissal lowers it.
	/// </summary>
	int totalNewAch = -1;
	float starPercent;
	float raceTime;
	float landing;
	float sidePadding = 30;
	ArrayList newAchs = new ArrayList();
	
	/// <summary>
	/// License tier after any promotion in Awake; it picks the ShowNewLicense message and gates the
	/// next-level button.
	/// </summary>
	int lType = LicenceTypes.NOVICE;
	int prevType = LicenceTypes.NOVICE;
	
	void Awake(){
		InitScreen();
		score = Settings.GetStat(LevelStatTypes.SCORE);
		ld = Settings.GetCurrentLevelData();
		PlayerPrefs.SetInt("LastLevelPlayed",Settings.GetCurrentIndex());
		
		starPercent = Settings.GetFloatStat(LevelStatTypes.STAR_PERCENT);
		raceTime = Settings.GetFloatStat(LevelStatTypes.TIME);
		landing = Settings.GetStat(LevelStatTypes.LANDING);
		
		
		// Gold star collection, a time within the gold time and a perfect landing together store
		// achievement 8; OnGUI repeats the same test to choose the special award.
		if (starPercent == Settings.GOLD_STAR_COLLECTION && raceTime <= ld.goldTime && landing == Settings.PERFECT_LANDING_SCORE){
			Settings.StoreAchievement(8);
		}
		
		newAchs = new ArrayList();
		// Achievement keys are 1-based ("ACH_1NEW" and up), and achData is indexed with the same
		// i, as entry 0 is a placeholder.
		for (int i = 1; i< Settings.achData.Length; i++){
			string key = "ACH_"+i+"NEW";
			if (PlayerPrefs.HasKey(key)){
				// Inserting at the just-raised count appends, so newAchs keeps ascending key
				// order; with ACH_2NEW and ACH_5NEW present, totalNewAch ends at 1 and entry 5 is
				// announced first.
				totalNewAch++;
				newAchs.Insert(totalNewAch ,Settings.achData[i]);
			}
		}
		
		// GetInt yields 0 for a missing key; any value matching none of the three tiers is
		// rewritten as NOVICE by the default branch.
		lType = PlayerPrefs.GetInt("LicenseType");
		prevType = lType;
		switch(lType){
			case LicenceTypes.NOVICE:
				// Promotion needs a recorded time on every level from 1 to 4 here, or 5 to 12 for
				// the next tier, and at most one tier is gained per visit.
				if (CheckLicenseComplete (1,4) ) 
				{
					// YOU GOT YOUR CADET LICENSE!
					PlayerPrefs.SetInt("LicenseType", LicenceTypes.APPRENTICE); 
					lType = LicenceTypes.APPRENTICE;
					levelUp = true;
				}
				
				break;
			case LicenceTypes.APPRENTICE:
				if (CheckLicenseComplete (5,12))
				{
					// YOU GOT YOUR PRO LICENSE
					PlayerPrefs.SetInt("LicenseType", LicenceTypes.PRO); 
					lType = LicenceTypes.PRO;
					levelUp = true;
				}
				break;
			case LicenceTypes.PRO:
				PlayerPrefs.SetInt("LicenseType", LicenceTypes.PRO);
				print("License Type: "+lType);
				// Completion covers levels 13 to the last index and fires once, since the
				// GAME_COMPLETED key blocks any later visit.
				if (CheckLicenseComplete (13, Settings.levelData.Length-1) && !PlayerPrefs.HasKey("GAME_COMPLETED"))
				{
					// GAME IS COMPLETE!
					finishedGame=true;
					PlayerPrefs.SetInt("GAME_COMPLETED",1);
				}
				break;
			default :
				PlayerPrefs.SetInt("LicenseType", LicenceTypes.NOVICE);
				lType = LicenceTypes.NOVICE;
				break;
		}
	}
	
	/// <summary>
	/// Returns true only when every level from l1 to l2 inclusive has a time above 0, stopping at
	/// the first gap; an empty range (l1 &gt; l2) returns false.
	/// </summary>
	bool CheckLicenseComplete(int l1, int l2){
		bool ret = false;
		for (int i = l1; i <= l2; i++){
			float sTime=Settings.GetFloatStat(i,LevelStatTypes.TIME);
			if (sTime >0)
			{
				ret = true;
			}
			else
			{
				ret = false;
				break;
			}
		}
		return ret;
	}
    
	void OnGUI() 
    {
		GUIStyle g = new GUIStyle ();
		GUIStyle paddingStyle = new GUIStyle();
		
		paddingStyle.padding = new RectOffset(0,0,0,0);
		// Pads each side by paddingPercent of the matching screen size; for example 0.05 on an
		// 800-pixel-wide screen gives 40 pixels left and right.
		g.padding = new RectOffset((int)(Screen.width * paddingPercent), (int)(Screen.width * paddingPercent), (int)(Screen.height * paddingPercent), (int)(Screen.height * paddingPercent));
        
		GUI.skin = GetSkin(0);	
		DrawBackground();
		
		if (totalNewAch >=0){
			// soundPlaying keeps the announcement sound from restarting on every pass until the
			// current announcement is dismissed.
			if (! soundPlaying){
				PlaySound(2);
				soundPlaying =true;
			}
			GUILayout.BeginVertical(g, GUILayout.Width(Screen.width), GUILayout.Height(Screen.height));
			GUILayout.Label(ma.headings[3],GUILayout.Width(headingDim.width),GUILayout.Height(headingDim.height), GUILayout.ExpandWidth(true));
			AchievementData temp = newAchs[totalNewAch] as AchievementData;
			
			// Either the achievement label or the next button dismisses it; when the label is
			// clicked, || skips the second call, so the next button is not laid out on that pass.
			if (GUILayout.Button(temp.label,  GUILayout.ExpandHeight(true))
				|| GUILayout.Button(ma.btnTextures[9], GUILayout.Width(btnWidth),GUILayout.Height(btnHeight), GUILayout.ExpandWidth(true), GUILayout.ExpandHeight(true)))	
			{
				totalNewAch--;
				StopSound();
				soundPlaying =false;
				PlaySound(1);	
			}
			GUILayout.EndVertical();
		}
		else{
			if (confirm == 1)
			{
                GUI.Window(1, new Rect(0,0,Screen.width, Screen.height), ConfirmPopUp, string.Empty);
            }
			else
			
			if (finishedGame)
			{
				GUI.Window(1, new Rect(0,0,Screen.width, Screen.height), GameFinishedScreen, string.Empty);
			}
			else if (levelSelected >0)
			{
				// Replay and next both set levelSelected, so either button ends up here on the
				// following pass.
				Settings.ClearNewAchievements(false);
				StartCoroutine("ShowLoadingScreen");
			}
			else
			if (levelUp)
			{
                GUI.Window(1, new Rect(0,0,Screen.width, Screen.height), ShowNewLicense, string.Empty);
            }
			else if (showNoLicenseWarning)
			{
				GUI.Window(1, new Rect (0,0,Screen.width, Screen.height), ShowNoLicense, string.Empty);
			}
			else
			{
				GUILayout.BeginVertical(g, GUILayout.Width(Screen.width), GUILayout.Height(Screen.height));
				GUILayout.Label(ma.headings[1], GUILayout.Width(headingDim.width), GUILayout.Height(headingDim.height), GUILayout.ExpandWidth(true), GUILayout.ExpandHeight(true));
					GUILayout.Label(ld.name);
					GUILayout.FlexibleSpace();
					
					
					int imgSize = 128;
					// Award images are 128 pixels wide, or 256 on high-resolution screens.
					if (Settings.IsHighRes()) imgSize = 256;
					int rImg = 0; 
					GUILayout.BeginHorizontal(paddingStyle,GUILayout.Height(starDim.height));
					GUILayout.FlexibleSpace();
					GUI.skin.label.alignment = TextAnchor.UpperCenter;
					
					if (starPercent == Settings.GOLD_STAR_COLLECTION && raceTime <= ld.goldTime && landing == Settings.PERFECT_LANDING_SCORE){
						// Best Score, shows special
						GUILayout.BeginVertical();
						// A top result replaces the three separate awards with the single award 9,
						// drawn 1.3 times wider, plus the time.
						GUILayout.Label(ma.awards[9],GUILayout.Width(imgSize*1.3f));
						GUILayout.Label(LevelAttributes2D.TimeToString(raceTime));
						GUILayout.EndVertical();
					}
					else{
						
						// Awards are laid out in bronze, silver and gold triples per skill: stars
						// use 0/3/6, time 1/4/7 and landing 2/5/8. Stars give gold only on an
						// exact match with the gold value.
						if (starPercent == Settings.GOLD_STAR_COLLECTION)
						{
							rImg = 6;
						}
						else if (starPercent > Settings.SILVER_STAR_COLLECTION){
							rImg = 3;
						}
						else{
							rImg = 0;
						}
						
						// The cast truncates, so 0.999 shows as 99%.
						int perc = (int)(starPercent * 100);
						GUILayout.BeginVertical();
						GUILayout.Label(ma.awards[rImg],GUILayout.Width(imgSize));
						GUILayout.Label(perc+"%");
						GUILayout.EndVertical();
						
						if (raceTime <= ld.goldTime)
						{
							rImg = 7;
						}
						else if (raceTime <= ld.silverTime){
							rImg = 4;
						}
						else{
							rImg = 1;
						}
						GUILayout.FlexibleSpace();
						GUILayout.BeginVertical();
						GUILayout.Label(ma.awards[rImg],GUILayout.Width(imgSize));
						GUILayout.Label(LevelAttributes2D.TimeToString(raceTime));
						GUILayout.EndVertical();
						GUILayout.FlexibleSpace();
						
						string tempStr = string.Empty;
						// Landing is matched against exact scores, so anything other than the
						// perfect or medium value shows "Safe".
						if (landing == Settings.PERFECT_LANDING_SCORE)
						{
							rImg = 8;
							tempStr="Perfect";
						}
						else if (landing == Settings.MEDIUM_LANDING_SCORE){
							rImg = 5;
							tempStr = "Smooth";
						}
						else{
							rImg = 2;
							tempStr = "Safe";
						}
						
						GUILayout.BeginVertical();
						GUILayout.Label(ma.awards[rImg],GUILayout.Width(imgSize));
						GUILayout.Label(tempStr);
						GUILayout.EndVertical();
						
					}	
					GUILayout.FlexibleSpace();
					GUILayout.EndHorizontal();
					
					
					
					GUILayout.FlexibleSpace();	
					GUILayout.BeginHorizontal(GUILayout.ExpandWidth(true), GUILayout.Height(btnHeight));
					if (GUILayout.Button(ma.btnTextures[(int)MainAssets.ButtonTextures.home_btn],GUILayout.Width(btnWidth),GUILayout.Height(btnHeight), GUILayout.ExpandWidth(true), GUILayout.ExpandHeight(true)))	
					{
						// Home only raises confirm, so the next pass shows the confirmation window
						// instead of leaving at once.
						confirm = 1;
					}
					
					if (GUILayout.Button(ma.btnTextures[1],GUILayout.Width(btnWidth),GUILayout.Height(btnHeight),GUILayout.ExpandWidth(true), GUILayout.ExpandHeight(true)))	
					{
						// Replay selects the current level again, which sends the next pass into
						// the loading branch.
						levelSelected = Settings.GetLevel();
						PlaySound(1);
					}
					// The next button is hidden on the last level index.
					if (Settings.GetCurrentIndex () != Settings.levelData.Length-1)
					{
						if (GUILayout.Button(ma.btnTextures[9], GUILayout.Width(btnWidth),GUILayout.Height(btnHeight), GUILayout.ExpandWidth(true), GUILayout.ExpandHeight(true)))	
						{
                            // The level is advanced before the license check; if the next level
                            // needs a higher tier than lType, the step is undone, levelSelected is
                            // cleared so nothing loads, and the warning is shown instead.
                            Settings.CurrentLevel++;
							levelSelected = Settings.GetLevel();
							LevelData nextLevel = Settings.levelData[levelSelected];
							PlaySound(1);
							if (nextLevel.licenceType > lType)
							{
								// Wanting an advanced level than is allowed.
								Settings.CurrentLevel--;
								levelSelected=0;
								showNoLicenseWarning = true;
							}
						}	
					}
					GUILayout.EndHorizontal();
				GUILayout.EndVertical();
			}
		}
	}
	
	void ShowNewLicense(int id)
	{
		string msg=string.Empty;
		
		// Only the two promoted tiers have a message; any other lType leaves msg empty.
		switch(lType)
		{
			case LicenceTypes.APPRENTICE :
				msg = "Well-done Pilot.\nYou're no longer a Novice - You're a Cadet. \nKeep practicing to get your Pro License.\nWatch out for the canons. The military is trying to kill all Rocket Belt Pilots! Good luck.";
				break;
			case LicenceTypes.PRO :
				msg="Congratulations! You're a Pro Rocket Belt Pilot.\n Make sure you get bronze in all skills to keep flying through each mission.\n Remember the military are trying to stop us - keep practicing your skills and get gold badges!";
				break;
		}
		
		GUI.skin = GetSkin(0);
		GUILayout.BeginVertical(GUILayout.Width(Screen.width), GUILayout.Height(Screen.height));  
			GUILayout.Label(ma.headings[15],GUILayout.Width(headingDim.width),GUILayout.Height(headingDim.height), GUILayout.ExpandWidth(true));
			  
			GUI.skin = GetSkin(2);
			GUILayout.Label(msg);
			GUI.skin = GetSkin(0);
			if (GUILayout.Button(ma.btnTextures[9], GUILayout.Width(btnWidth),GUILayout.Height(btnHeight), GUILayout.ExpandWidth(true)))	
			{
				// Clearing levelUp lets the next pass fall through to the score summary.
				levelUp = false;
				StopSound();
				soundPlaying =false;
				PlaySound(1);	
			}	
		GUILayout.EndVertical();
	}
	
	/// <summary>
	/// Dismissing the warning loads the level select screen rather than returning to the results.
	/// </summary>
	void ShowNoLicense(int id){
		GUI.skin = GetSkin(0);
		GUILayout.BeginHorizontal();
			GUILayout.FlexibleSpace();
			GUILayout.BeginVertical(GUILayout.Width(Screen.width), GUILayout.Height(Screen.height*.9f));  
				GUILayout.Label(ma.headings[16],GUILayout.Width(headingDim.width),GUILayout.Height(headingDim.height), GUILayout.ExpandWidth(true));
				 
				GUI.skin = GetSkin(2);
				GUILayout.Label("Close but not close enough.",GUILayout.ExpandHeight(true));
				GUILayout.Label("You don't have the correct license for the next level. Go back and complete all other levels.",GUILayout.ExpandHeight(true));
				GUILayout.Label("Keep practicing and you'll get there.",GUILayout.ExpandHeight(true));
				GUI.skin = GetSkin(0);
				if (GUILayout.Button(ma.btnTextures[11],GUILayout.Width(btnWidth),GUILayout.Height(btnHeight), GUILayout.ExpandWidth(true)))	
				{
					levelUp = false;
					StopSound();
					soundPlaying =false;
					PlaySound(1);
					showNoLicenseWarning = false;
					// Clearing showNoLicenseWarning is followed at once by a scene load, so the
					// results screen is left rather than redrawn.
					Application.LoadLevel(Scenes.SELECT_LEVEL);	
				}	
			GUILayout.EndVertical();
			GUILayout.FlexibleSpace();
		GUILayout.EndHorizontal();
	}
	
	/// <summary>
	/// Shown on every pass while finishedGame is true, which is only reset by leaving the scene.
	/// Its button clears the new-achievement flags and loads the level select screen.
	/// </summary>
	void GameFinishedScreen(int id){
		GUI.skin = GetSkin(0);
		DrawBackground();
		GUILayout.BeginHorizontal();
			GUILayout.FlexibleSpace();
			GUILayout.BeginVertical(GUILayout.Width(Screen.width), GUILayout.Height(Screen.height*.9f));  
				GUILayout.Label(ma.headings[17],GUILayout.Width(headingDim.width),GUILayout.Height(headingDim.height), GUILayout.ExpandWidth(true));
				 
				GUI.skin = GetSkin(2);
				GUILayout.Label("Congratulations! You have completed all training levels and missions.",GUILayout.ExpandHeight(true));
				GUILayout.Label("You are one of the few Professional Rocket Belt Pilots in the world.",GUILayout.ExpandHeight(true));
				GUILayout.Label("The military can't stop the power of the Rocket Belt!",GUILayout.ExpandHeight(true));
				GUILayout.Label("But can you get gold in all levels to be Number One?",GUILayout.ExpandHeight(true));
				GUI.skin = GetSkin(0);
				if (GUILayout.Button(ma.btnTextures[11],GUILayout.Width(btnWidth),GUILayout.Height(btnHeight), GUILayout.ExpandWidth(true)))	
				{
					levelUp = false;
					StopSound();
					soundPlaying =false;
					PlaySound(1);
					showNoLicenseWarning = false;
					Settings.ClearNewAchievements(false);
					Application.LoadLevel(Scenes.SELECT_LEVEL);	
				}	
			GUILayout.EndVertical();
			GUILayout.FlexibleSpace();
		GUILayout.EndHorizontal();
	}
}
