/*
 * Draws the settings screen with Unity's immediate-mode GUI on every OnGUI pass: an audio on/off
 * pair, three sensitivity levels, a reset-progress button and a home button. doReset acts as a
 * small state machine that OnGUI reads and the two window callbacks, ConfirmPopUp and
 * ResetCompletePopUp, change. Audio and sensitivity are read from Settings anew on each pass, so a
 * button press shows as selected on the following pass.
 */
using UnityEngine;

public class SettingsScr : BaseScreen {
	/// <summary>
	/// 0 shows the settings layout, 1 the reset confirmation window, 2 the reset-done window; any
	/// other value also falls through to the settings layout.
	/// </summary>
	int doReset = 0;
	
	bool slow =false;
	bool fast =false;
	float sensitivityVal;
	bool audioON =true;
	
	public Texture[] btnTextures;
	bool norm =true;
	void OnGUI() 
	{
		GUI.skin = GetSkin(0);  
		DrawBackground();
		 	
		// Only one view is drawn per pass, and each window covers the whole screen.
		if (doReset == 1)
		{
			GUI.Window(1, new Rect(0,0,Screen.width, Screen.height), ConfirmPopUp, string.Empty);
			
		}
		else if (doReset == 2)
		{
			GUI.Window(1, new Rect(0,0,Screen.width, Screen.height), ResetCompletePopUp, string.Empty);
			
		}
		else
		{
			int curAudio = Settings.GetAudio();
			float imgAdjust = .75f;
			GUI.skin.label.alignment = TextAnchor.MiddleCenter;
			GUILayout.BeginVertical(GUILayout.Width(Screen.width), GUILayout.Height(Screen.height));
				GUILayout.Label(ma.headings[10],GUILayout.Height(btnHeight), GUILayout.Width(btnWidth), GUILayout.ExpandWidth(true));
				GUILayout.Label(ma.headings[12],GUILayout.Height(btnHeight), GUILayout.ExpandWidth(true));
				GUILayout.BeginHorizontal();
				GUILayout.FlexibleSpace();
					// The active choice is drawn as a plain label with its selected texture (5 for
					// on, 6 for off) and the other as a button, so only the inactive option can be
					// clicked.
					if (curAudio == 1)
					{
						GUILayout.Label(btnTextures[5], GUILayout.Height(btnHeight * imgAdjust) ,GUILayout.Width(Screen.width/4));
						print("LB: "+GUI.skin.label.margin);
					}
					else
					{
						if (GUILayout.Button(btnTextures[0], GUILayout.Height(btnHeight * imgAdjust) ,GUILayout.Width(Screen.width/4)))
						{
							Settings.SetAudio(1);
						}
						print("BTN: "+GUI.skin.button.margin);
					}
					if (curAudio == 0)
					{
						GUILayout.Label(btnTextures[6], GUILayout.Height(btnHeight * imgAdjust) ,GUILayout.ExpandWidth(false));
					}
					else
					{
						if (GUILayout.Button(btnTextures[1], GUILayout.Height(btnHeight * imgAdjust) ,GUILayout.ExpandWidth(false)))
						{
							Settings.SetAudio(0);
						}
					}
				GUILayout.FlexibleSpace();
				GUILayout.EndHorizontal();
				GUILayout.Label(ma.headings[11],GUILayout.Height(btnHeight), GUILayout.ExpandWidth(true));
				GUILayout.BeginHorizontal();
				GUILayout.FlexibleSpace();
				// A stored value of 0 is written back as 2, but curSense stays 0 for this pass, so
				// all three buttons appear once and the next pass shows level 2 as selected.
				int curSense = Settings.GetSensitivity();
				if (curSense == 0)
				{
					Settings.SetSensitivity(2);
				}
				// Each level pairs a selected label texture with a button texture: level 1 uses
				// 9/4, level 2 uses 8/3, level 3 uses 7/2.
				if (curSense == 1)
				{
					GUILayout.Label(btnTextures[9], GUILayout.Height(btnHeight * imgAdjust) ,GUILayout.ExpandWidth(false));
				}
				else
				{
					if (GUILayout.Button(btnTextures[4], GUILayout.Height(btnHeight * imgAdjust),GUILayout.ExpandWidth(false)))
					{
						Settings.SetSensitivity(1);
					}
				}
				if (curSense == 2)
				{
					GUILayout.Label(btnTextures[8], GUILayout.Height(btnHeight * imgAdjust) ,GUILayout.ExpandWidth(false));
				}
				else
				{
					if (GUILayout.Button(btnTextures[3], GUILayout.Height(btnHeight * imgAdjust),GUILayout.ExpandWidth(false)))
					{
						Settings.SetSensitivity(2);
					}
				}
				if (curSense == 3)
				{
					GUILayout.Label(btnTextures[7], GUILayout.Height(btnHeight * imgAdjust) ,GUILayout.ExpandWidth(false));
				}
				else
				{
					if (GUILayout.Button(btnTextures[2], GUILayout.Height(btnHeight * imgAdjust),GUILayout.ExpandWidth(false)))
					{
						Settings.SetSensitivity(3);
					}
				}
				GUILayout.FlexibleSpace();
				GUILayout.EndHorizontal();
				
				GUILayout.FlexibleSpace();
				// This only opens the confirmation; nothing is cleared until the player confirms
				// in ConfirmPopUp.
				if (GUILayout.Button(ma.btnTextures[3],GUILayout.Height(btnHeight),GUILayout.ExpandWidth(true)))
				{
					PlaySound(1);
					doReset = 1;
				}
				GUILayout.FlexibleSpace();
				GUILayout.BeginHorizontal(GUILayout.ExpandWidth(true));
				GUI.skin = GetSkin(0);
				if (GUILayout.Button(ma.btnTextures[(int)MainAssets.ButtonTextures.home_btn],GUILayout.Width(btnWidth),GUILayout.Height(btnHeight), GUILayout.ExpandWidth(true)))
				{
					LoadSceneWithSound(Scenes.MAIN_MENU,ma.soundEffects[(int)MainAssets.SoundEffects.back_btn]);
					
				}
				GUILayout.EndHorizontal();
			GUILayout.EndVertical();
		}
	} 
	
	/// <summary>
	/// Confirming wipes every PlayerPrefs key, which includes anything else the game keeps there,
	/// and moves to the reset-done state; the texture 4 button cancels back to state 0 without
	/// touching stored data.
	/// </summary>
	void ConfirmPopUp(int id){
		GUILayout.BeginVertical();
			GUILayout.FlexibleSpace();
			GUILayout.Label(ma.headings[6],GUILayout.Height(btnWidth),GUILayout.ExpandWidth(true));
			if (GUILayout.Button(ma.btnTextures[5],GUILayout.Width(btnWidth),GUILayout.Height(btnHeight), GUILayout.ExpandWidth(true), GUILayout.ExpandHeight(false)))
			{
				// RESET EVERYTHING!
				PlayerPrefs.DeleteAll();
				doReset = 2;
				PlaySound(1);
			}
			if (GUILayout.Button(ma.btnTextures[4],GUILayout.Width(btnWidth),GUILayout.Height(btnHeight), GUILayout.ExpandWidth(true), GUILayout.ExpandHeight(false)))
			{
				doReset=0;
				PlaySound(1);
			}
			GUILayout.FlexibleSpace();
		GUILayout.EndVertical();
	}
	
	/// <summary>
	/// Returning to state 0 brings back the settings view, which reads its values again on the next
	/// pass since the preceding DeleteAll removed the stored ones.
	/// </summary>
	void ResetCompletePopUp(int id){
		GUILayout.BeginVertical();
			GUILayout.FlexibleSpace();
			GUILayout.Label(ma.headings[7],GUILayout.Width(btnWidth),GUILayout.ExpandWidth(true), GUILayout.Height(btnHeight*2));
			if (GUILayout.Button(ma.btnTextures[5],GUILayout.Width(btnWidth),GUILayout.Height(btnHeight), GUILayout.ExpandWidth(true)))
			{
				doReset=0;
				PlaySound(1);
			}
			GUILayout.FlexibleSpace();
		GUILayout.EndVertical();
	}
}
