/*
 * Bomb that explodes and disappears on touching anything not tagged Player, Achievement, Star,
 * BombTarget or Bomb.
 */
using UnityEngine;

public class BasicBomb : MonoBehaviour {
	public GameObject explosion;
	public string type = "bomb";
	
	void OnTriggerEnter(Collider other) {
		Debug.Log (other.tag);
		if (!other.CompareTag("Player") && !other.CompareTag("Achievement") && !other.CompareTag("Star")  && !other.CompareTag("BombTarget") && !other.CompareTag("Bomb")) {
			Instantiate(explosion, transform.position, Quaternion.identity);
			Destroy(gameObject);
		}
		else if( other.CompareTag("BombTarget")) {
			// No explosion here; the BombTarget spawns its own.
			OnDeath();
		}
	}
	
	void OnDeath() {
		Destroy(gameObject);
	}
	
}
