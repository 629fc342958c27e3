using UnityEngine;

/// <summary>
/// The pictures, skins and sounds the menu screens share, set in the scene.
/// </summary>
public class MainAssets : MonoBehaviour {
	// Indices into btnTextures; home shares the menu button at 0.
	public enum ButtonTextures { home_btn = 0, playBtn = 2, left_btn_s = 6, right_btn_s = 7 }
	// Indices into soundEffects.
	public enum SoundEffects { back_btn = 0 }

	public Texture background;
	public GUISkin[] skins;
	public Texture[] headings;
	public Texture[] btnTextures;
	public Texture[] awards;
	public Texture[] levelPics;
	public AudioClip[] soundEffects;
}
