using UnityEngine;

//used on item that the camera is trying to follow, allows us to customise how the camera tracks them.
public class CameraFollowAttributes : MonoBehaviour {
	public float heightOffset;
	/// <summary>
	/// Multiplies CameraFollow.distance, so 1.0 with distance 90 puts the camera 90 units back.
	/// </summary>
	public float distanceModifier = 1.0f; //how far away it will stand from the target, 6.0 is used when no attributes are present
	public float velocityLookAhead = 0.15f;
	public Vector2 maxLookAhead = new Vector2 (3f, 3f);
}
