using UnityEngine;

/// <summary>
/// Only logs that it started.
/// </summary>
public class AnimationTester: MonoBehaviour {

	
	void Awake(){
		Debug.Log("ANIMATION BEGINS");
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
