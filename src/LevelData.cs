/*
 * Describes one level: its id and name, its level and licence type constants, its starting ammo,
 * its picture index, and its gold and silver times. The parameterless constructor builds a
 * placeholder with id, type and licence set to -1.
 */
using UnityEngine;

public class LevelData {
	
	// class vars
	public string name;
	public int id;
	public int type;
	public int licenceType;
	public int completed;
	public int ammo;
	public int pic;
	public float goldTime;
	public float silverTime;
	public float fuel;
	
	/// <summary>
	/// This form leaves both times at 0; neither constructor sets completed or fuel.
	/// </summary>
	public LevelData(int id, string name, int type, int licenceType, int ammo, int p) {
		this.id = id;
		this.name = name;
		this.type = type;
		this.licenceType = licenceType;
		this.ammo = ammo;
		this.pic = p;
	}

	public LevelData(int id, string name, int type, int licenceType, int ammo, int p, float gTime, float sTime) {
		this.id = id;
		this.name = name;
		this.type = type;
		this.licenceType = licenceType;
		this.ammo = ammo;
		this.pic = p;
		this.goldTime = gTime;
		this.silverTime = sTime;
	}
	public LevelData() {
		this.name = null;
		this.id = -1;
		this.type = -1;
		this.licenceType = -1;
	} // end
	
	// declare static vars
	public static int COMPLETED = 1;
	/// <summary>
	/// Not assigned, so it holds 0, the default for a static int.
	/// </summary>
	public static int INCOMPLETED;
}
