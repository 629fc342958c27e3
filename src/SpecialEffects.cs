using UnityEngine;

/// <summary>
/// Effect objects for thrust and turning, plus a collision sound volume.
/// </summary>
public class SpecialEffects {
	
	public GameObject positiveThrustEffect;
	public GameObject negativeThrustEffect;
	
	public GameObject positiveTurnEffect;
	public GameObject negativeTurnEffect;
	
	public float collisionVolume = 0.01f;
	
	public SpecialEffects() {
		
	}
}
