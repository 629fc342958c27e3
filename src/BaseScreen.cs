using UnityEngine;
using System.Collections;

/// <summary>
/// Base of the menu screens: the shared assets, sizes, sounds, loading and the confirmation popup.
/// </summary>
public class BaseScreen : MonoBehaviour {
	public MainAssets ma;
	public static float btnWidth;
	public float btnHeight;
	public float paddingPercent;
	public Rect headingDim;
	public Rect starDim;
	public Rect picDim;
	public Rect levPicDim;
	
	// Level to load, 0 while none is chosen
	public int levelSelected = 0;
	// 1 while the confirmation popup is open
	public int confirm = 0;
	
	void Awake() {
		InitScreen();
	}
	
	// Finds the scene's assets and sizes everything, twice as large on high-res devices
	public void InitScreen() {
		ma = FindObjectOfType(typeof(MainAssets)) as MainAssets;
		float scale = Settings.IsHighRes() ? 2 : 1;
		btnWidth = 128 * scale;
		btnHeight = 64 * scale;
		paddingPercent = 0.05f;
		headingDim = new Rect(0, 0, 256 * scale, 64 * scale);
		starDim = new Rect(0, 0, 64 * scale, 64 * scale);
		picDim = new Rect(0, 0, 240 * scale, 160 * scale);
		levPicDim = new Rect(0, 0, 240 * scale, 160 * scale);
	}
	
	public GUISkin GetSkin(int id) {
		return ma.skins[id];
	}
	
	public void DrawBackground() {
		GUI.DrawTexture(new Rect(0, 0, Screen.width, Screen.height), ma.background);
	}
	
	public void PlaySound(int id) {
		PlaySound(ma.soundEffects[id]);
	}
	
	// Silent while the sound is off, as every other sound of the game is
	void PlaySound(AudioClip sound) {
		if (Settings.GetAudio() > 0) {
			ma.audio.PlayOneShot(sound);
		}
	}
	
	public void StopSound() {
		ma.audio.Stop();
	}
	
	public void LoadSceneWithSound(int scene, AudioClip sound) {
		PlaySound(sound);
		Application.LoadLevel(scene);
	}
	
	IEnumerator ShowLoadingScreen() {
		Application.LoadLevel(Scenes.Offset() + levelSelected);
		yield return null;
	}
	
	// Asks before going back to the main menu
	protected void ConfirmPopUp(int id) {
		GUI.skin = GetSkin(0);
		GUILayout.BeginVertical();
			GUILayout.FlexibleSpace();
			GUILayout.Label("Leave for the main menu?");
			if (GUILayout.Button(ma.btnTextures[5], GUILayout.Width(btnWidth), GUILayout.Height(btnHeight), GUILayout.ExpandWidth(true))) {
				confirm = 0;
				LoadSceneWithSound(Scenes.MAIN_MENU, ma.soundEffects[(int)MainAssets.SoundEffects.back_btn]);
			}
			if (GUILayout.Button(ma.btnTextures[4], GUILayout.Width(btnWidth), GUILayout.Height(btnHeight), GUILayout.ExpandWidth(true))) {
				confirm = 0;
				PlaySound(1);
			}
			GUILayout.FlexibleSpace();
		GUILayout.EndVertical();
	}
}
