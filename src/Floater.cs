/*
 * Pushes the body up each physics step at an offset point, with a force that grows the further
 * that point sinks below waterLevel plus floatHeight.
 */
using UnityEngine;

public class Floater : MonoBehaviour {
	public float waterLevel;
	public float floatHeight;
	public Vector3 buoyancyCentreOffset;
	
	public float bounceDamp;
	
    void FixedUpdate() {
        // return if not past waterlevel
		Vector3 actionPoint = transform.position + transform.TransformDirection(buoyancyCentreOffset);
		// Example: floatHeight 2, point 0.5 below water gives 1.25; point 2 above gives 0, no
		// force.
		float forcefactor = 1f - ((actionPoint.y - waterLevel) / floatHeight);
	
		if(forcefactor > 0){
			Vector3 uplift = -Physics.gravity * (forcefactor - rigidbody.velocity.y * bounceDamp);
			rigidbody.AddForceAtPosition(uplift, actionPoint);
		}
	}
}
