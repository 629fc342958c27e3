using UnityEngine;
// used to collect stars and achievements
public class Achievement : MonoBehaviour {
	public int id;

	public string type = PickUpTypes.STAR;//can be STAR or ACH - affects the route and how it's stored.
	public AudioClip pickup;
	protected static LevelAttributes2D levelAtts;

	private void Awake() {
		// Items already stored as collected are removed at load, so each id can be picked up only
		// once.
		if (Settings.GetAchievement(id) == true) {
			Destroy (gameObject);
		}
		if (!levelAtts) {
			levelAtts = FindObjectOfType(typeof(LevelAttributes2D)) as LevelAttributes2D;
		}
	}


	void OnTriggerEnter(Collider other) {
		
		if (other.CompareTag("Player")) {
			if (Settings.GetAudio() > 0) {
				AudioSource.PlayClipAtPoint(pickup, transform.position);
			}

			if (type == PickUpTypes.ACHIEVEMENT) {
				Debug.Log ("ACHIEMEMENT FOUND");
				Settings.StoreAchievement(id);
				levelAtts.SetFeedback("You Got " + Settings.achData[id].label);
			} else {
				// Pickups that are not ACH add one to the PlayerPrefs count under their type key.
				// An unset key reads as 0.
				PlayerPrefs.SetInt (type, PlayerPrefs.GetInt (type) + 1);
			}

			Destroy(gameObject);
		}
	}

	

}
