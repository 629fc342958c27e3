/*
 * Records the player's velocity on entering this trigger and returns it from GetImpactVelocity; it
 * is zero before the first entry.
 */
using UnityEngine;

public class VelocityChecker : MonoBehaviour {

	private Vector3 impactVelocity;
	
	void OnTriggerEnter(Collider other){
		if(other.CompareTag("Player")){
			impactVelocity = other.rigidbody.velocity;
		}	    
	}
	
	public Vector3 GetImpactVelocity(){
		return impactVelocity;
	}
	
	void OnDrawGizmos() {
   		Gizmos.DrawIcon(new Vector3(transform.position.x, transform.position.y + transform.localScale.y, transform.position.z ), "arrow_down.tif" );
	}
}
