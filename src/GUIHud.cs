/*
 * Each GUI pass, using the first skin, draws fuel truncated to whole units at left and stored star
 * count over the level total at right.
 */
using UnityEngine;

public class GUIHud : MonoBehaviour {
	
	
	public Texture bgTexture;
	public GUISkin[] skins;
	
	public int hudHeight = 90;
	
	void OnGUI(){
		GUI.skin = skins[0];
		
		GUI.Label(new Rect (20, 20, 200, hudHeight), "Fuel: " + (int)RocketPlayer.Fuel);
		GUI.Label(new Rect (Screen.width - 210, 20, 200, hudHeight), "Stars: " + PlayerPrefs.GetInt(PickUpTypes.STAR) + "/" + LevelAttributes2D.totalStars);
		
		
	}
	
	void OnDrawGizmos() {
   		Gizmos.DrawIcon(transform.position, "utility.tif" );
	}
}
