/*
 * Removes the bullet on any collision only when killOnImpact is set.
 */
using UnityEngine;

public class BasicBullet : MonoBehaviour {
	public bool killOnImpact;

	void OnCollisionEnter (Collision collision) {
		if (killOnImpact == true) {
			OnDeath();
		}
	}
	
	public void OnDeath() {
		Destroy (gameObject);
	}
}
