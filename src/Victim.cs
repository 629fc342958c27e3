/*
 * Makes a rigidbody float. From Start, ApplyBuoyancy runs every frequency seconds and pushes up at
 * an offset point while that point is less than floatHeight above waterLevel. SortByX supplies a
 * comparer that orders victims by x position.
 */
using UnityEngine;
using System.Collections;

public class Victim : MonoBehaviour {
	#region IComparer Definition
	private class SortByXASC : IComparer {
		int IComparer.Compare(object a, object b) {
			Victim v1 = (Victim)a;
			Victim v2 = (Victim)b;
			
			if(v1.transform.position.x > v2.transform.position.x) {
				return 1;
			}
			else if(v1.transform.position.x < v2.transform.position.x) {
				return -1;
			}
			return 0;
		}
	}
	#endregion
	public float waterLevel;
	public float floatHeight;
	public Vector3 buoyancyCentreOffset;
	public float bounceDamp;
	public bool locked = false;
	public float frequency = .06f;
	
	// Make it Sortable
	public static IComparer SortByX() {
		return new SortByXASC();
	}
	
	void Start () {
		InvokeRepeating("ApplyBuoyancy", frequency, frequency);
		// This overrides any inspector value. It takes effect in time because the first buoyancy
		// call comes only after frequency seconds.
		waterLevel = 8.7f;
	}
	
	void ApplyBuoyancy () {
		Vector3 actionPoint = transform.position + transform.TransformDirection(buoyancyCentreOffset);
		
		// With floatHeight 2, a point at 8.7 gives a factor of 1 and a lift equal to gravity,
		// while a point at 10.7 gives 0 and no force. Upward velocity times bounceDamp is taken
		// off the factor to damp bobbing.
		float forceFactor = 1.0f - ((actionPoint.y - waterLevel) / floatHeight);
		
		if (forceFactor > 0.0f) {
			Vector3 uplift = -Physics.gravity * (forceFactor - rigidbody.velocity.y * bounceDamp);
			rigidbody.AddForceAtPosition(uplift, actionPoint);
		}
	}
}
