/*
 * Turret that aims its Cannon child at the player and fires projectiles from FireFrom. Awake
 * starts two repeating calls: Move re-aims every 0.07 s and Shoot fires when the target is in
 * range. In switch mode both act only while switchObject still exists.
 */
using UnityEngine;

public class BoatCannon : MonoBehaviour {
	public GameObject projectile;
	public Transform target;
	private Transform firefrom;
	private Transform cannon;
	public Vector3 accuracyModifier = new Vector3(2f, 2f, 0f);
	public int bulletSpeed = 20;
	public float repeatRate = 4f;
	public bool randomise = true;
	public float delay = 5f;
	public float range = 20f;
	public float minReapeat = 2f;
	public Transform switchObject;
	public bool switchMode = false;

	private void Awake()
	{
		if (!target) {
			RocketPlayer player = FindObjectOfType(typeof(RocketPlayer)) as RocketPlayer;
			target = player.transform; 
		}
		if (!cannon) {
			cannon = transform.Find("Cannon");
		}
		if (!firefrom) {
			firefrom = cannon.transform.Find ("FireFrom");
		}	
		
		if (randomise) {
			// With the default 4 and Random.value 0.3 this gives 1.2, clamped up to 2, so the rate
			// lies between 2 and 4 seconds.
			repeatRate = Random.value * repeatRate;
			if (repeatRate < minReapeat) {
				repeatRate = minReapeat;
			}
		}
		if (randomise) {
			delay *= Random.value;
		}
		InvokeRepeating ("Shoot", delay, repeatRate);	
		InvokeRepeating("Move",0,0.07f);
	}

	bool IsInRange (Transform t) {
		if ( t) {
			return Vector3.Distance(firefrom.position,target.position) < range;	
		}
		return false;
	}

	
	void Shoot ()
	{
		if (IsInRange( target)) {
			if (!switchMode || (switchMode && switchObject)) {
				GameObject clone = Instantiate(projectile, firefrom.position, firefrom.rotation) as GameObject;
				//if the target has a rigidbody, aim ahead of it using its velocity.
				Vector3 direction = target.rigidbody ?  (this.transform.position -target.position -target.rigidbody.velocity) : (this.transform.position -target.position);
				Vector3 accuracy =  direction.normalized * Vector3.Distance(this.transform.position, target.position);
				// Speed equals the distance to the target: a target 10 units away is fired at with
				// 10 units per second.
				clone.rigidbody.velocity =  -accuracy;
			}
		}
	}



	Vector3 GetRandomModifier() {
		return (Random.value < 0.5) ? -accuracyModifier: accuracyModifier;
	}

	void Move() {
		if (target) {
			if (!switchMode || (switchMode && switchObject )) {
				cannon.transform.LookAt(target.transform.position);
				cannon.Rotate (Vector3.up, 90);
			}
		}
		else {
			cannon.Rotate (Vector3.up, -23);
			CancelInvoke("Move");
	
		}
	}




}
