using UnityEngine;

public class CameraFollow : MonoBehaviour {
	
	public float distance = 90.0f;
	public float springiness = 4.0f;
	public float flybySpringiness = 100f;
	private Transform target;
	private float tempSpring;
	private LevelAttributes2D levelAttributes;
	private Rect levelBounds;
	public bool targetLock;
	
	private RigidbodyInterpolation savedInterpolationSetting;
	public int selected;
	public Transform[] targets;
	public RocketPlayer player;
	public LandingPad landingPad;
	public bool freeMode;
	
	public void Awake() {
		// Rect is a struct, so bounds are copied once here. Later changes to the level bounds are
		// not seen.
		levelAttributes = LevelAttributes2D.GetInstance();
		levelBounds = levelAttributes.bounds;
		
		if (!player) {
			player = FindObjectOfType(typeof(RocketPlayer)) as RocketPlayer;
			// targets needs at least one slot. Slot 0 is overwritten with the player.
			targets[0] = player.transform;
		}
		
		if (!landingPad) {
			landingPad = FindObjectOfType(typeof(LandingPad)) as LandingPad;
		}
		
		SetTarget(player.transform);

		camera.fieldOfView = Settings.GAMEPLAY_FOV;
	}
	
	/// <summary>
	/// Only one interpolation setting is saved, so the old target's setting must be restored before
	/// the new target's is recorded.
	/// </summary>
	public void SetTarget (Transform newTarget, bool snap) {
		Rigidbody body;
		if (target) {
			//find the target's rigidbody component, if it has one
			body = target.GetComponent(typeof(Rigidbody)) as Rigidbody;
			
			if (body) {
				//if the target has a rigidbody, set its interpolation setting back to its initial setting
				body.interpolation = savedInterpolationSetting;
			}
		}
		
		//make the passed in target the current target
		target = newTarget;
		
		if (target) {
			//find the new target's rigidbody component, if it has one
			body = target.GetComponent(typeof(Rigidbody)) as Rigidbody;
			
			if (body) {
				//if the target has a rigidbody, save its interpolation setting and then 
				//set it to interpolate so the camera will move smoothly
				savedInterpolationSetting = body.interpolation;
				body.interpolation = RigidbodyInterpolation.Interpolate;
			}
		}
		
		// Snap jumps straight to the goal instead of easing towards it.
		if (snap) {
			//set the camera position to the new goal position immediately
			transform.position = GetGoalPosition();
		}
	}
	
	public void SetTarget (Transform newTarget) {
		SetTarget (newTarget, false);
	}
	
	public Transform GetTarget() {
		return target;
	}
	
	public void LateUpdate() {
		// Following stops in freeMode or while the player is dead.
		if (!freeMode && !Settings.IsDead) {
			//set the camera position to the goal position, lerping so that there's a "springy" type of movement
			Vector3 goalPosition = GetGoalPosition ();
			// At 60 fps with springiness 4, each frame covers about 0.067 of the remaining gap.
			// Lerp clamps t at 1, so long frames jump straight to the goal.
			transform.position = Vector3.Lerp (transform.position, goalPosition, Time.deltaTime * springiness);
		}
	}
	
	public Vector3 GetGoalPosition() {
		//if we don't have a valid target to follow, simply return the current camera position
		if (!target) {
			return transform.position;
		}
		
		float heightOffset = 0;
		// With 6 the camera sits 90 * 6 = 540 units back. An attributes value of 1 gives 90.
		float distanceModifier = 6; //use default distance if they don't have the attributes script 
		//find the target's camera attributes, if any
		CameraFollowAttributes attributes = target.GetComponent (typeof(CameraFollowAttributes)) as CameraFollowAttributes;
		if (attributes) {
			//set the height offset and distance offset
			heightOffset = attributes.heightOffset;
			distanceModifier = attributes.distanceModifier;
		}
	

		//the initial goal position is behind the target
		Vector3 goalPosition = target.position + new Vector3 (0, heightOffset, -distance *distanceModifier);
		Vector3 goalOffset = Vector3.zero;
		
		//save our current position
		Vector3 currentPosition = transform.position;
		
		//temporarily move ourselves to the goal position so we can check if that goal is valid
		transform.position = goalPosition;
		
		//get the target's position relative to our viewport
		Vector3 relativeTargetPoint = camera.WorldToViewportPoint (target.position);
		//find the position in the top right corner of the viewable area
		Vector3 topRightViewableCorner = camera.ViewportToWorldPoint (new Vector3 (1, 1, relativeTargetPoint.z));
		//how much we need to adjust our position so that the top-right corner is within the bounds
		goalOffset.x = Mathf.Min (levelBounds.xMax - topRightViewableCorner.x, 0);
		goalOffset.y = Mathf.Min (levelBounds.yMax - topRightViewableCorner.y, 0);
		

		goalPosition += goalOffset;
		//temporarily move ourselves to the new goal position so we can check if the bottom left corner would be valid
		transform.position = goalPosition;
		
		//find the position in the bottom left corner of the viewable area
		Vector3 bottomLeftViewableCorner = camera.ViewportToWorldPoint (new Vector3 (0, 0, relativeTargetPoint.z));
		//how much we need to adjust our position so that the bottom-left corner is within the bounds
		goalOffset.x = Mathf.Max (levelBounds.xMin - bottomLeftViewableCorner.x, 0);
		goalOffset.y = Mathf.Max (levelBounds.yMin - bottomLeftViewableCorner.y, 0);
		

		goalPosition += goalOffset;
		
		//restore our position
		transform.position = currentPosition;
		
		//return the goal position
		return goalPosition;
	}
}
