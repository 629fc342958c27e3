using UnityEngine;

public class Star : MonoBehaviour
{

//
// Members
//

public string label;
public int id;
public string type = PickUpTypes.STAR;
public AudioClip pickup;
public AudioClip spinSound;
float spinTime = 0.0f;
float degSpun = 0.0f;
public float spinStep = 20.0f;

//
// MonoBehaviour methods
//
void Awake(){
// Every 0.02 s the star turns spinStep; at 20 that is a full turn of about 19 steps, about 0.38 s.
InvokeRepeating("Spin", 0.0f, 0.02f);
}
void Spin(){
	if(degSpun <= 360){
		transform.Rotate(Vector3.up, spinStep);
		degSpun += spinStep;
	} else {
		if(Settings.GetAudio() > 0 && spinSound){
			audio.PlayOneShot(spinSound);
		}
		degSpun = 0.0f;
		transform.rotation = Quaternion.identity;
		CancelInvoke("Spin");
		// Waits a random 1 to 3 seconds before the next turn.
		InvokeRepeating("Spin", Random.value * 2.0f + 1.0f, 0.02f);
	}
}
void OnTriggerEnter( Collider other )
{
	
	// detect if the pickup volume is hit by the player...
	
		if (other.CompareTag("Player"))
		{
			if(Settings.GetAudio() > 0)
				AudioSource.PlayClipAtPoint(pickup, transform.position);
			
		       // The count is saved in PlayerPrefs under the type key, so it outlives scene loads;
		       // GUIHud reads the "STAR" key.
		       PlayerPrefs.SetInt(type, PlayerPrefs.GetInt(type) + 1); // count the collected star
		   
		       Destroy(this.gameObject); // remove the star from the game
		}
	}
}
