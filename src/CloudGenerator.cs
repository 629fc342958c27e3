/*
 * Scatters `max` randomly chosen prefab copies around the level on Awake, finding a
 * LevelAttributes2D in the scene when none is assigned, and marks each copy static.
 */
using UnityEngine;

public class CloudGenerator : MonoBehaviour {
	
	public int max = 2;
	public GameObject[] objects;
	public LevelAttributes2D levelAtts;
	// Use this for initialization
	void Awake () {
		if (! levelAtts)
		{
			levelAtts = FindObjectOfType(typeof(LevelAttributes2D)) as LevelAttributes2D;
		}
		
		if (objects.Length >0)
		{
			for (int i = 0; i < max; i++)
			{
				int ran = Random.Range(0, objects.Length);
				GameObject t = Instantiate(objects[ran]) as GameObject;
				t.transform.position = new Vector3(
					(Random.value*levelAtts.bounds.width*4)-20, 
					(Random.value*levelAtts.bounds.height)+30,
					(Random.value*100)+70// DEPTH
					);
				// r lies in [1, 2], so each copy keeps its proportions but grows up to double
				// size; Random.value 0.5 gives 1.5 on every axis.
				float r = Random.value+1;
				t.transform.localScale = new Vector3(t.transform.localScale.x *r,t.transform.localScale.y*r,t.transform.localScale.z*r );
				t.isStatic = true;
			}
		}
	}
}
