using UnityEngine;

//simple way of identifying objects that can kill the player.
public class LethalObject : MonoBehaviour {
	private RocketPlayer player;
	public float yVelMax = -10; 
	
	private void Awake () {
		
		if (!player) {
			player = FindObjectOfType (typeof(RocketPlayer)) as RocketPlayer;	
		}
	}


	private void OnCollisionEnter (Collision collision) {
		
		if (collision.gameObject.transform == player.transform) {
			
			// yVelMax is negative, so only falling faster than 10 units/s counts, e.g. -12. Slower
			// contacts are ignored.
			if (player.rigidbody.velocity.y < yVelMax) {
				//it's lethal to hit this object at this velocity.
				Debug.Log("HIT LETHAL OBJECT");
			}
		}
	}
}
