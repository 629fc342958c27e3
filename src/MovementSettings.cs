using UnityEngine;

public class MovementSettings {
	
	// The max movement speed
	public float maxSpeed;
	// How fast do we ccelerate?
	public float positiveAcceleration;
	// and deccelerate?
	public float negativeAcceleration;
	// how fast the player slows while coasting
	public float dragWhileCoasting;
	// when he is beyond his max  speed
	public float dragWhileBeyondMaxSpeed;
	// the normal state of drag while accelerating
	public float dragWhileAcceleratingNormally;
	
	public MovementSettings() {
		
	}
	
	// compute drag on player
	public float ComputeDrag (float input, Vector3 velocity)
	{
		// Attempt to add drag when speed is beyond top speed
		if (Mathf.Abs(input) > .01f)
		{
			// While thrusting, going over maxSpeed switches to the beyond-max drag instead of
			// normal drag.
			if (velocity.magnitude > maxSpeed)
			{
				return dragWhileBeyondMaxSpeed;
			}
			return dragWhileAcceleratingNormally;
		}
		// Input within 0.01 of zero counts as coasting.
		return dragWhileCoasting;
	}

}
