/*
 * Holds one award's id, its label (passed in as type), its description and a found flag.
 */
using UnityEngine;

public class AchievementData {
	
	public int id;
	public bool found;
	public string info;
	public string label = string.Empty;
	
	public AchievementData(int id, string type, string info) {
		this.id = id;
		this.label = type;
		this.info = info;
	}
	
	public AchievementData() {
		
	}
}
