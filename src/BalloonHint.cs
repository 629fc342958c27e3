/*
 * Floats a hint balloon upward while its Hint child rotates to point at the current objective.
 * Awake chooses the objective from the level type: bomb targets on assault levels, victims on
 * rescue levels, otherwise the landing pad. PointAtTarget runs on a repeating timer and, when the
 * current target is destroyed, steps to the next one in the list, then to the landing pad.
 */
using UnityEngine;
using System.Collections;

public class BalloonHint : MonoBehaviour {
	public Transform hint;
	public Transform target;
	private LevelAttributes2D levelAtts;

	public float floatSpeed = 0.5f;
	public float interval = 0.02f;
	private int maxHeight = 20;
	public bool trackTargets;
	public bool trackBuoys;
	private int targetID;
	private ArrayList targets = new ArrayList ();
	
	public  void Awake() {
		
		if (!hint) {
			hint = transform.Find ("Hint");
		}
		if (!levelAtts) {
			levelAtts = FindObjectOfType(typeof(LevelAttributes2D)) as LevelAttributes2D;
			// Top edge of the level bounds, truncated to int; reaching it calls OnDeath.
			maxHeight = (int)(levelAtts.bounds.y + levelAtts.bounds.height );
		}
		
		if ( !target) {
			if (levelAtts.levelType == LevelTypes.ASSAULT) {
				trackTargets = true;
			}
			else if (levelAtts.levelType == LevelTypes.RESCUE) {
				trackBuoys = true;
			}
			else {
				LandingPad pad = FindObjectOfType(typeof(LandingPad)) as LandingPad;
				target = pad.transform;
			}
		}
		
		if (trackTargets) {
			//get all targets into an array list.
			BombTarget[] bombTargetList = FindObjectsOfType(typeof(BombTarget)) as BombTarget[];
			
			targets = new ArrayList (bombTargetList);
			// Ascending x means the balloon leads to targets from left to right.
			targets.Sort (BombTarget.SortByX ());
			BombTarget selectedTarget = (BombTarget)targets [targetID];
			target = selectedTarget.transform;		
		}
		else if (trackBuoys) {
			Victim[] victimList = FindObjectsOfType(typeof(Victim)) as Victim[];	
			targets = new ArrayList (victimList);
			targets.Sort (Victim.SortByX ());
			Victim selectedTarget = (Victim)targets [targetID];
			target = selectedTarget.transform;		
		}
		
		
		InvokeRepeating("PointAtTarget",0,interval);
	}

	public void PointAtTarget() {
		
		// A destroyed target tests as null; if the next list entry is also gone, target stays null
		// and the following tick advances again.
		if ( !target) {
			if (trackTargets) {
				targetID++;
				if ( targetID < targets.Count) {
					BombTarget selectedTarget =  (BombTarget)targets[targetID];
					if (selectedTarget) {
						target = selectedTarget.transform;
					}
				}
				else {
					LandingPad pad = FindObjectOfType(typeof(LandingPad)) as LandingPad;
					target = pad.transform;	
				}
				
			}
			else if (trackBuoys) {
				targetID++;
				if ( targetID < targets.Count) {
					Victim selectedTarget = (Victim)targets [targetID];
					if (selectedTarget) {
						target = selectedTarget.transform;
					}
				}
				else {
					LandingPad pad = FindObjectOfType(typeof(LandingPad)) as LandingPad;
					target = pad.transform;	
				}
				
			}
			else{
				Destroy(gameObject);
			}	

			
		}
		else if (transform.position.y < maxHeight ) {
			// Rises floatSpeed * interval per tick: 0.5 * 0.02 = 0.01 units every 0.02 s, so 0.5
			// units per second.
			transform.position += Vector3.up * (floatSpeed * interval ) ;
			
			Vector3 targetDir = target.position - transform.position; //direction to the target
			float angle = Vector3.Angle(targetDir, Vector3.up); //angle between the target direction and our current heading
			
			if (targetDir.x > 0){ //if targetDir.x is on the positive side the target is to our right, so flip the angle
				// Vector3.Angle is unsigned; a target directly to the right gives 90, negated to
				// -90 so the arrow turns clockwise toward it.
				angle *= -1;
			}
			
			hint.rotation = Quaternion.Euler(0, 0, angle); //set our rotation to the angle we calculated
		}
		else {
			OnDeath();
		}
	}

	public void OnCollisionEnter(Collision item) {
		OnDeath();
	}

	void OnDeath() {
		Debug.Log("Balloon dead");
		transform.position = new Vector3 (transform.position.x, 1f, transform.position.z );
	}
}
