/*
 * Ground target destroyed by a bomb entering its trigger, which scores the hit by horizontal
 * distance from the target's centre. Each hit adds to the level's targetsHit and shows feedback.
 * SortByX gives a comparer that orders targets by ascending x.
 */
using UnityEngine;
using System.Collections;

public class BombTarget : MonoBehaviour {
	public GameObject explosionPrefab;
	private BoxCollider hitZone;	
	protected static LevelAttributes2D levelAtts;

	/// <summary>
	/// Static: one perfect-hit streak shared by all targets.
	/// </summary>
	private static int bullseyesInARow;
	public static float targetBullsEyeAcc= 0.2f;
	public static float mediumScoreAcc = 0.6f;
	
	public static IComparer SortByX()  {
		return new SortByXASC();
	}
	

	
	class SortByXASC : IComparer  {
		int IComparer.Compare( object a, object b )
		{
			BombTarget t1 = (BombTarget)a;
			BombTarget t2 = (BombTarget)b;
			if (t1.transform.position.x > t2.transform.position.x)
				return 1;
			if (t1.transform.position.x < t2.transform.position.x)
				return -1;
			else
				return 0;
		}
	}
	
	
	private void Awake() {
		if (!levelAtts) {
			levelAtts = FindObjectOfType(typeof(LevelAttributes2D)) as LevelAttributes2D;
		}	
		hitZone = GetComponent (typeof(BoxCollider)) as BoxCollider;
		hitZone.center = new Vector3 (0, 1.17f, 0);
	}
	void OnTriggerEnter(Collider other) {
		
		if (other.CompareTag("Bomb")) {
			float xAcc = transform.position.x - other.transform.position.x;
			GetAccuracy (xAcc );
			levelAtts.targetsHit ++;
			OnDeath();
		}
	}
	
	void OnDeath() {
		Instantiate(explosionPrefab, transform.position, Quaternion.identity);
		Destroy(gameObject);
	}
	private int GetAccuracy (float pt) {
		int val =0;
		// With default thresholds an offset of -0.45 becomes 0.45, which is at least 0.2 and under
		// 0.6, so it scores average and resets the streak.
		pt = Mathf.Abs (pt);
		if ( pt < targetBullsEyeAcc) {
			levelAtts.SetFeedback(Settings.PERFECT_SHOT_IMG);
			val = Settings.PERFECT_SHOT_SCORE;
			Settings.StoreAchievement(7);
			bullseyesInARow++;
			// The third consecutive perfect hit, on any targets, stores achievement 4.
			if ( bullseyesInARow >= 3) {
				Settings.StoreAchievement(4);	
			}
		} 
		else if (pt >= targetBullsEyeAcc && pt < mediumScoreAcc) {
			levelAtts.SetFeedback(Settings.AVERAGE_SHOT_IMG);
			val = Settings.AVERAGE_SHOT_SCORE;
			bullseyesInARow = 0;
		}
		else {
			levelAtts.SetFeedback(Settings.BAD_SHOT_IMG);
			val = Settings.BAD_SHOT_SCORE;
			bullseyesInARow = 0;
		}
		return val;
	}
}
