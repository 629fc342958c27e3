using UnityEngine;
using System.Collections;

//the finish pad: checks how the player landed and moves on to the next level
public class LandingPad : MonoBehaviour {
	private RocketPlayer player;
	public VelocityChecker velocityChecker;
	public int landingAccuracy;
	public GameObject fireworkPrefab;
	
	
	public AudioClip[] soundEffects;
	private float maxLandingAngle = 0.4f; //the max angle to prevent player from dying.
	private bool successfulLanding;
	public float deathVelocity = -11f;
	private float waitAtEnd = 1.0f;
	
	private void Awake () {
		
		if (!player) {
			player = FindObjectOfType (typeof(RocketPlayer)) as RocketPlayer;	
			
		}
		if (!velocityChecker) {
			velocityChecker = FindObjectOfType(typeof(VelocityChecker)) as VelocityChecker;
		}
		
	}

	/// <summary>
	/// Runs every physics step while touching. The goal checks repeat each step, and
	/// successfulLanding stops a second scoring.
	/// </summary>
	private void OnCollisionStay(Collision collision) {
		
		//we can't land unless we have no more targets to hit
		
		if ( player.levelAtts.levelType == LevelTypes.ASSAULT && player.levelAtts.targetsToHit != player.levelAtts.targetsHit) {
			if (player.ammo <1) {
				//If we have 0 bombs left and more targets to hit, the player has missed the targets and dies.
				RocketPlayer.causeOfDeath = CausesOfDeath.MISSION_FAILED;
				player.OnDeath();
			}
			else {
				player.levelAtts.SetFeedback("You have more targets to find");	
			}
			
		}
		//Is it a race level and have we cleared all the rings
		else if ( player.levelAtts.levelType == LevelTypes.RACE && RaceGate.RaceCompleted(player.levelAtts.targetsToHit) == false) {
			player.levelAtts.SetFeedback("You have more targets to find.");	
		}

		else if ( player.levelAtts.levelType == LevelTypes.RESCUE && player.levelAtts.targetsToHit != player.levelAtts.targetsHit) {
			player.levelAtts.SetFeedback("You must save every buoy.");	
		}

		//we've found the player and no successful landing has occurred
		else if (collision.gameObject == player.gameObject && !successfulLanding ) {
			
			//we must have reached the finish correctly, but let's check how well we landed
			Vector3 impactVelocity = velocityChecker.GetImpactVelocity ();
			bool landingAngle = ValidLanding (player.transform);
			// A falling y velocity must stay above -11. For example, -12 kills and -10 passes.
			// Speed is checked before angle, so cause 3 wins when both fail.
			bool impactSpeed = impactVelocity.y > deathVelocity;
			if (impactSpeed == false) {
				
				RocketPlayer.causeOfDeath = CausesOfDeath.LANDED_TOO_FAST;
				player.KillFromImpact();
			} else if (landingAngle == false) {
				
				RocketPlayer.causeOfDeath = CausesOfDeath.LANDED_TOO_ACUTE;
				player.KillFromImpact();
			} else if (impactSpeed == true && landingAngle == true) {
				//if we are landing with the correct amount of velocity,
				//and the landing angle is ok, then we're done!
				//make a note of our successful landing so the play can't keep on landing for extra points.
				successfulLanding = true;
				//first, find where the player hit the landing surface
				ContactPoint contact = collision.contacts [0];
				//find the difference between the player_s x position and the central line of the flag
				float distancefromCenter = (transform.position.x - contact.point.x);
				//We get the players celebration. 
				
				landingAccuracy = GetAccuracy(distancefromCenter);
				//We find out how many achievemnt stars we collected.
				int starsCollected = PlayerPrefs.GetInt(PickUpTypes.STAR);
				
				//Time passes untill here, so we leturn how much time has passed since the player hit the switch that started timing.
				float tickDown = player.levelAtts.StopRace();
				
				//Prepare an up to date % of stars, without this the player can only get 100% the second time they play the level.				
				float percent = (float)starsCollected / LevelAttributes2D.totalStars;
				
				//Store the results of the game.
				Settings.StoreLevelStats(Settings.CurrentLevel-Scenes.LEVEL_START_INDEX+1, starsCollected, player.levelAtts.targetsHit, player.levelAtts.targetsHit, landingAccuracy, tickDown, GetScore(starsCollected,landingAccuracy), percent);
				
				player.LandedAtFinish();	
				
				if (landingAccuracy == 3) {
					Fireworks (); 	
					waitAtEnd = 2.0f;
				}
				
				//count down untill we move on
				
				StartCoroutine("levelFinished");
			}
		}
	}
	
	private int GetScore (int stars, int landing) {
		int val;
		//If they've got 50 points... well this is just awesome!
		if (stars == LevelAttributes2D.totalStars && landing == Settings.PERFECT_LANDING_SCORE) {
			val = LevelStatTypes.PERFECT_SCORE; 	
			Fireworks (); 
		}
		//50 points comes from perfect landing. 
		else if (stars == LevelAttributes2D.totalStars && landing >= Settings.MEDIUM_LANDING_SCORE) {
			val = LevelStatTypes.AVERAGE_SCORE; 	
		}
		else {
			val = LevelStatTypes.LOWEST_SCORE;
		}
		return val;
	}
	
	/// <summary>
	/// rotation.z is a quaternion component, not degrees. For a pure z tilt, 0.4 = sin(θ/2), about
	/// 47 degrees either way.
	/// </summary>
	private bool ValidLanding(Transform t) {
		//the angle is between (-0.4,0.4), exclusive
		return (t.rotation.z > -maxLandingAngle && t.rotation.z < maxLandingAngle);
	}
	
	//create some random firework animations
	void Fireworks () {
		// x is random in [-3, 3], 2 units above the player.
		Vector3 offset = new Vector3 (6 *Random.value -3, 2, 0);
		GameObject clone = (GameObject)Instantiate(fireworkPrefab, player.transform.position + offset ,Quaternion.identity);       
		clone.transform.localScale= new Vector3(0.2f, 0.2f, 0.2f);
	}
	
	private int GetAccuracy (float pt) {
		
		int val = 0;
		
		if (pt < 0) {
			pt *= -1;
		}
		//if we landed on the exact line, this counts as a bulls eye!
		if (pt < Settings.PERFECT_LANDING_ZONE) {
			val = Settings.PERFECT_LANDING_SCORE;
			player.levelAtts.SetFeedback(Settings.PERFECT_LANDING_IMG);
			Settings.StoreAchievement(3);
		} 
		else if (pt >= Settings.PERFECT_LANDING_ZONE && pt < Settings.BAD_LANDING_ZONE) {
			val = Settings.MEDIUM_LANDING_SCORE;
			player.levelAtts.SetFeedback(Settings.MEDIUM_LANDING_IMG);
		}
		else {
			val = Settings.BAD_LANDING_SCORE;
			player.levelAtts.SetFeedback(Settings.BAD_LANDING_IMG);
		}
		return val ;
	}
	
	//hanfle the count down until we go through to the next level
	IEnumerator levelFinished () {
		
		yield return new WaitForSeconds(waitAtEnd);
		
		// A 50-point landing adds a firework and a second wait.
		if (landingAccuracy == Settings.PERFECT_LANDING_SCORE) {
			Fireworks();
			yield return new WaitForSeconds(waitAtEnd);
		}
		//set the next level in prefs.
		PlayerPrefs.SetInt("NextLevel",player.levelAtts.nextScene + Scenes.Offset()); 
		System.GC.Collect ();
		Application.LoadLevel(Scenes.WIN);	
	}
	
}
