/*
 * Gives the object an OnDeath that destroys it when called.
 */
using UnityEngine;

public class Laser : MonoBehaviour {

	public void OnDeath () {
		Destroy (gameObject);
	}
}
