/*
 * Drives the touch-controlled player. Device tilt sets a turn angle, a right-half touch fires the
 * thruster and a left-half touch drops a bomb or ring, while fuel burns down and sound, particles
 * and animations follow. Awake finds the level attributes, spawn point, model and animation, then
 * Reset tunes drag and acceleration, and Spawn places the player frozen until it touches the
 * launch pad. In the air, thrust and drag go through the two MovementSettings; on the ground, tilt
 * walks the player sideways. Running out of fuel or hitting a laser leads through a timed death to
 * loading the lose scene, with the cause kept in static causeOfDeath.
 */
using UnityEngine;
using System;
using System.Collections;

[System.Serializable]
public class MovementSettings {
	public float positiveAcceleration;
	public float negativeAcceleration;

	public float maxSpeed;
	public float dragWhileAcceleratingNormally;
	public float dragWhileCoasting;
	public float dragWhileBeyondMaxSpeed;

	/// <summary>
	/// Coasting drag applies only when acceleration is exactly zero; otherwise speed against
	/// maxSpeed picks normal or beyond-max drag. With Reset's positional values, thrust at speed 8
	/// gives 0.01, at speed 10 gives 15, and no thrust gives 0.2.
	/// </summary>
	public float ComputeDrag(float acceleration, Vector3 velocity) {
		float drag = acceleration == 0.0f ? dragWhileCoasting : 
			( ( velocity.magnitude <= maxSpeed ) ? dragWhileAcceleratingNormally : dragWhileBeyondMaxSpeed );
	
		return drag;
	}
}

[System.Serializable]
public class SpecialEffects {
	public ParticleEmitter[] bodyParticleEmitter;
	
}



/// <summary>
/// Static Fuel, Achievements and causeOfDeath outlive a scene load, so the HUD and the level loaded
/// on death can read them.
/// </summary>
public class RocketPlayer : MonoBehaviour {

	public GameObject explosionPrefab;

	public static float Fuel = 0;
	public static float Achievements = 0f;
	public Transform spawnPoint;
	public GameObject bombPrefab;
	public GameObject ringPrefab;

	public float weight = 2.0f;

	public int ammo = 0;

	/// <summary>
	/// Reset replaces this with (0,1,0) before any thrust is applied.
	/// </summary>
	Vector3 forwardDirection = new Vector3(0.0f, 0.75f, 0.0f);

	public AudioClip takeOffSound;
	/// <summary>
	/// Makes the take-off clip play once per spawn; Spawn clears it.
	/// </summary>
	private bool hasTakenOff;

	public AudioClip thrusterSound;
	public AudioClip noFuelDieSound;
	
	public float maxVolume = 1.0f;
	public float amountToTurn = 0.9f;

	MovementSettings positionalMovement = new MovementSettings();
	MovementSettings rotationalMovement = new MovementSettings();

	public bool frozen = false;
	
	/// <summary>
	/// Makes DieFromHeight start the die clip only once; Spawn clears it.
	/// </summary>
	bool playedDieSound = false;

	/// <summary>
	/// Fractions of the die clip's length: past killFollowAt Settings.IsDead is set, past respawnAt
	/// OnDeath loads the lose scene.
	/// </summary>
	private float killFollowAt = 0.2f;
	private float respawnAt = 0.4f;
	public float deadZone = 0.07f;
	
	private float thrust = 0.0f;

	public LevelAttributes2D levelAtts;

	public static int causeOfDeath = CausesOfDeath.NONE;
	
	public float turnMultiplier = 5.0f;
	private float rotZ = 0.0f;
	public float maxTurnAngle = 220.0f;

	private bool debugON = true;

	public SpecialEffects specialEffects = new SpecialEffects();

	/// <summary>
	/// Half-width in degrees of the tilt band in which the model's yaw blends between facing one
	/// way and the other.
	/// </summary>
	public float charRotationZone = 5.0f;
	
	public bool allowFollow = true;

	private bool onGround = false;
	
	float frate = 12.0f;
	
	bool fire = false;
	
	
	bool emitting = true;
	Component[] childEmitters;
	/// <summary>
	/// VelocityShield keeps itself on the player while the player falls faster than this.
	/// </summary>
	public int deathXVel = 32;
	public int deathYVel = 14;
	/// <summary>
	/// Set by KillFromImpact; Update starts DieFromContact every frame while it is true, and Spawn
	/// clears it.
	/// </summary>
	private bool deathFromImpact = false;
	
	public  float walkSpeed = 8.0f;
	public  int direction = 1;
	
	private GameObject playerModel;
	Animation playerAnim;
	void Start(){
		// Spawn has already frozen the player in Awake; the player stays frozen until a LaunchPad
		// collision.
		frozen = true;
		}
	void Awake()
		{	
			// The field is static, so without this it would still hold the previous life's cause
			// after the lose scene reloads this one.
			causeOfDeath = CausesOfDeath.NONE;
		
			//Default look for the attacher to a LevelAttributes2D in the scene
					if(!levelAtts) 
						{
							// The found object is told about this player and supplies the fuel
							// only when none is assigned in the inspector; Spawn sets the fuel
							// again anyway.
							levelAtts = FindObjectOfType(typeof(LevelAttributes2D)) as LevelAttributes2D;
							levelAtts.player = this;
							
							Fuel = levelAtts.startingFuel;
						}
			
					//Protection for the spawnpoint returning null
					if(!spawnPoint)
						{
						GameObject start = GameObject.FindGameObjectWithTag("Respawn");
						// Needs an object tagged Respawn; Spawn moves the player to it.
						spawnPoint = start.transform;
						} 
			
					//If no animation exists, search for it. Required, no fallback code
					if (!animation){
						// playerAnim is assigned only in this branch, from the first Animation
						// among the children. Flapping loops at speed 6, every other state plays
						// at 4, and Bob starts at once.
						Animation[] anims = this.GetComponentsInChildren<Animation>();
						playerAnim = anims[0];
						foreach (AnimationState state in playerAnim) {
						    if(state.name == "Flapping"){
							    state.speed = 6.0f;
							    state.wrapMode = WrapMode.Loop;
							} else {
								state.speed = 4.0f;			
							}
						} 
						playerAnim.Play("Bob");
					}
					
			
			
			// Found by tag across the whole scene; it is turned separately from the rigidbody by
			// RotateInnerCharacter, Update and Spawn.
			playerModel = GameObject.FindWithTag("PlayerModel");
			
			childEmitters = this.GetComponentsInChildren(typeof(ParticleEmitter));
			// levelAtts, spawnPoint, playerModel and childEmitters must be set before Reset and
			// Spawn use them.
			Reset();
			Spawn();

		}
		
		public void KillFromImpact(){
			deathFromImpact = true;
		}


		/// <summary>
		/// Beyond +charRotationZone the model faces one way with the tilt as roll; beyond
		/// -charRotationZone it is turned 180 and the roll mirrored; inside the band the yaw is
		/// interpolated.
		/// </summary>
		public void RotateInnerCharacter(float turn){
			Quaternion newRot;
			float tempTurn = turn + charRotationZone;
			float innerZ = 0.0f;

			if(turn > charRotationZone){
				newRot = Quaternion.Euler(0.0f, 0.0f, turn);
			} else if(turn < -charRotationZone){
				newRot = Quaternion.Euler(0.0f, 180.0f, -turn);
			} else {
				// With zone 5, turn 0 gives tempTurn 5, newTurn 0.5 and yaw -90; turn 5 gives yaw
				// 0; turn -5 gives yaw -180.
				float newTurn = tempTurn / ( charRotationZone * 2);
				innerZ = 180 * newTurn - 180;
				newRot = Quaternion.Euler(0.0f, innerZ, turn);
			}
		
		
			// Eases at half turnMultiplier, so the model trails the body, which turns at the full
			// rate.
			playerModel.transform.rotation = Quaternion.Slerp(playerModel.transform.rotation, newRot, Time.deltaTime * turnMultiplier / 2.0f);
		}
		void Update () {
			
			// Runs every frame while the flag is set; DieFromContact's IsDead check lets only the
			// first run explode and move the player, and each run ends in OnDeath.
			if(deathFromImpact){
				StartCoroutine("DieFromContact");
			}
			
			if(!frozen && !levelAtts.IsPaused()){	
						//Determine player choice
						float turn = 0.0f;
						
						// The device's y tilt becomes degrees: with maxTurnAngle 220, a reading of
						// 0.5 gives turn 110.
						float acceleration = Input.acceleration.y;
						float acc = 0.0f;


						turn = acceleration * maxTurnAngle;
						
						// Exactly three fingers pause; with any other count, each touch is handled
						// by the half of the screen it is on.
						if(Input.touches.Length == 3){
							levelAtts.PauseGame();
						} else {
							if(Input.touchCount > 0){
						
				        	      	foreach(Touch touch in Input.touches) 
					              	    {
					                    
						                  	// The left half shoots, only on a touch's first frame
						                  	// and only in assault or rescue levels; the right half
						                  	// thrusts while it is held and lifts the player off
						                  	// the ground.
						                  	if(touch.position.x < Screen.width*0.5f)
						                    	{
						                    	//Shoot
						                    	if(touch.phase == TouchPhase.Began) 
						                    		{
															if(levelAtts.levelType == LevelTypes.ASSAULT || levelAtts.levelType == LevelTypes.RESCUE){
																Shoot();
																levelAtts.controller.buttonB = true;
															}
						                    		}
						                    }
						                  
						                  	else if(touch.position.x >= Screen.width*0.5f)
						                    	{
						                        	acc = 1.0f;
						                        	levelAtts.controller.buttonB = true;
						                        	StopWalking();
						                        }
					                	}
					                } else {
    	                				// With no touches acc stays 0 and both controller buttons
    	                				// are cleared.
    	                				levelAtts.controller.buttonA = false;
        	            				levelAtts.controller.buttonB = false;
            		    			}
            		    			

				               
	                    
		                    // In the air the body rolls toward the tilt angle, and both drags are
		                    // recomputed each frame from thrust and turn.
		                    if(!onGround){
									RotateInnerCharacter(turn);
				
					                Quaternion newRot = Quaternion.Euler (0.0f, 0.0f, turn);
	                				transform.rotation = Quaternion.Slerp(transform.rotation, newRot, Time.deltaTime * turnMultiplier );
				        	        rigidbody.drag = positionalMovement.ComputeDrag(acc, rigidbody.velocity);
									// Because turn is passed as the acceleration, rotational drag
									// takes its coasting value of 15 only when the tilt is exactly
									// zero.
									rigidbody.angularDrag = rotationalMovement.ComputeDrag(turn, rigidbody.angularVelocity);
					                // With Reset's values thrust becomes 50, and no thrust stays
					                // 0.
					                acc *= (acc > 0.0f) ? positionalMovement.positiveAcceleration : positionalMovement.negativeAcceleration;
							} else if(Mathf.Abs(turn) >= 7.0f){

									// On the ground a tilt of at least 7 degrees walks the player
									// along x at walkSpeed: negative tilt moves toward +x,
									// positive toward -x, and the model turns toward the walk.
									playerAnim.Play("Walking");
									
									if(turn < charRotationZone){
										transform.position += new Vector3(walkSpeed * Time.deltaTime,0.0f,0.0f);	
										playerModel.transform.rotation = Quaternion.Slerp(playerModel.transform.rotation, Quaternion.Euler(0.0f, 180.0f, 10.0f), Time.deltaTime * turnMultiplier / 2.0f);
									} else if (turn > charRotationZone) {
										transform.position += new Vector3(-walkSpeed * Time.deltaTime,0.0f,0.0f);	
										playerModel.transform.rotation = Quaternion.Slerp(playerModel.transform.rotation, Quaternion.Euler(0.0f, 0.0f, 10.0f), Time.deltaTime * turnMultiplier / 2.0f);
									} else {
										float tempTurn = turn + charRotationZone;
										float newTurn = tempTurn / ( charRotationZone * 2);
										float innerZ = 180 * newTurn - 180;
										playerModel.transform.rotation = Quaternion.Slerp(playerModel.transform.rotation, Quaternion.Euler(0.0f, innerZ, 12.0f), Time.deltaTime * turnMultiplier / 2.0f);
									}			
									
								} else {
									playerAnim.Stop("Walking");
								}
		                
		                
		                
		                	// Once Fuel is no longer above 0, DieFromHeight runs every frame until
		                	// it loads the lose scene.
		                	if(Fuel > 0.0f){
								
							    if(acc > 0.0f) {
							        audio.volume = maxVolume;
							        if(!hasTakenOff && !audio.isPlaying && Settings.GetAudio() > 0){
							        	audio.PlayOneShot(takeOffSound); 
							        	hasTakenOff = true;
							        } else if(!audio.isPlaying && Settings.GetAudio() > 0)
							        	{
							        	audio.PlayOneShot(thrusterSound);
							        	// Pitch drops as fuel burns: full fuel gives 1.4, half
							        	// gives 0.9, empty gives 0.4.
							        	audio.pitch = 0.4f + Fuel / levelAtts.startingFuel;
							        	}
							        	
							        // This can take Fuel below zero; the next frame's check hands
							        // over to DieFromHeight, which sets it to 0.
							        Fuel -= levelAtts.fuelRate * Time.deltaTime;
							        	ToggleEmitters(true);
							        	
							        	playerAnim.Stop("idle");
											playerAnim.Blend("HalfBob", 1.0f);
							    } else {
							        // Fades the sound out at maxVolume per second while not
							        // thrusting.
							        audio.volume -= maxVolume * Time.deltaTime;
							        	ToggleEmitters(false);
											
							        	if(!onGround){
							        		playerAnim.Play("idle");
										}
							       }  
							       
									// VelocityChange ignores mass: with acc 50 and
									// forwardDirection (0,1,0), each second of thrust adds 50
									// units/s along the player's local up, before drag.
									rigidbody.AddRelativeForce (forwardDirection * acc * Time.deltaTime, ForceMode.VelocityChange); 
						 
							   } else {
												
								   DieFromHeight();  
											   
								}
				  
			       }
			       } else {
			           // While frozen or paused, the body is held upright and the model eases to
			           // yaw -90.
			           rigidbody.rotation = Quaternion.identity;
			           playerModel.transform.rotation = Quaternion.Slerp(playerModel.transform.rotation, Quaternion.Euler(0.0f, -90.0f, 0.0f), Time.deltaTime * turnMultiplier / 2.0f);
			       }
		      
		  
		   
		   // Read by OnCollisionEnter as the velocity from the last Update.
		   prevVelocity = rigidbody.velocity;
		   // Below this height feedback 6 is shown; nothing here ends the life.
		   if(transform.position.y <= Settings.FLYING_TOO_LOW_Y){
				levelAtts.SetFeedback(6);
		   }
		   
		}
		
		/// <summary>
		/// Leaving the ground lets physics rotate the body again, and StartWalking freezes it
		/// again.
		/// </summary>
		public void StopWalking(){
			if(onGround)
    			{
					onGround = false;
					rigidbody.freezeRotation = false;
					playerAnim.Stop("Walking");
    			}
		}
		public void StartWalking(){
			
			if(!onGround)
    			{
					onGround = true;
					rigidbody.freezeRotation = true;
					playerAnim.Play("Walking");
    			}
		}
		
		
		/// <summary>
		/// Called every frame once fuel is gone. It zeroes fuel, sets gravity, and uses the die
		/// clip's play position as a timer for the death steps.
		/// </summary>
		public void DieFromHeight(){
			Fuel = 0.0f;
			levelAtts.SetFeedback(10);
		  if(!playedDieSound) {
		  		ToggleEmitters(false);
			    audio.Stop();
			    audio.pitch = 1.0f;
			    audio.clip = noFuelDieSound;
			    // With sound off the clip still plays, silently, as it times the steps below.
			    if(Settings.GetAudio() == 0) audio.volume = 0.0f;
			    audio.Play();
			    playedDieSound = true;
		  }
		  
		  // Example: with a 5-second clip, at 1.5 s the ratio is 0.3 and Settings.IsDead is set;
		  // once it passes 0.4, after 2 s, OnDeath loads the lose scene.
		  float ratioComplete = GetAudioDurationAsPercent(audio, noFuelDieSound);
		  // Overwrites the global Physics.gravity, which every rigidbody shares.
		  Physics.gravity = new Vector3 (0.0f, -20.0f, 0.0f);
		  causeOfDeath = CausesOfDeath.OUT_OF_FUEL;
		  if(ratioComplete > killFollowAt && ratioComplete < respawnAt){
		  Settings.IsDead = true;
		  }
		  
		  if(ratioComplete > respawnAt){
		  	OnDeath();
		  }  
		}
		
		private void Shoot(){
			// Needs ammo: the projectile appears 1.5 units below the player with no rotation, and
			// with none left feedback 11 is shown.
			if(ammo > 0){
				Vector3 shootingPt = new Vector3(0.0f, -1.5f, 0.0f);
			
				if(levelAtts.levelType == LevelTypes.ASSAULT){
					Instantiate(bombPrefab, transform.position + shootingPt, Quaternion.identity); 
				} else if(levelAtts.levelType == LevelTypes.RESCUE){
					Instantiate(ringPrefab, transform.position + shootingPt, Quaternion.identity); 
				}	
			
			
	        	ammo--;
	            fire = false; 
	        
	        } else {
	        	levelAtts.SetFeedback(11);	
	        }
		}
		
	/// <summary>
	/// Fixed tuning: positional drag almost vanishes below speed 9 and jumps to 15 above it, while
	/// rotational drag is high only with zero tilt.
	/// </summary>
	void Reset(){
		ToggleEmitters(false);
		
      	positionalMovement.maxSpeed = 9.0f;
        // Drag when coasting
			positionalMovement.dragWhileCoasting = 0.2f;
		// Drag when moving more than maxspeed
        	positionalMovement.dragWhileBeyondMaxSpeed = 15.0f;
		// Drag when under max speed
	        positionalMovement.dragWhileAcceleratingNormally = 0.01f;
	    // Acceleration while up/down
	        positionalMovement.positiveAcceleration = 50.0f;
	    // Acceleration while down/down
	        positionalMovement.negativeAcceleration = 0.0f;
      
      
        rotationalMovement.maxSpeed = 2.0f;
        // Drag when coasting
			rotationalMovement.dragWhileCoasting = 15.0f;
		// Drag when moving more than maxspeed
        	rotationalMovement.dragWhileBeyondMaxSpeed = 3.0f;
		// Drag when under max speed
	        rotationalMovement.dragWhileAcceleratingNormally = 0.1f;
	    // Acceleration while up/down
	        rotationalMovement.positiveAcceleration = 50.0f;
	    // Acceleration while down/down
	        rotationalMovement.negativeAcceleration = 50.0f;

      	forwardDirection  = new Vector3(0.0f, 1.0f, 0.0f);
	}
	
	/// <summary>
	/// Starts a fresh life: fuel and ammo come from the level, the per-life flags are cleared,
	/// audio stops, and the body is placed at the spawn point with zero velocity, still frozen.
	/// </summary>
	void Spawn(){
	 frozen = true;

	 Quaternion targetRotation = Quaternion.Euler(0.0f, 90.0f, 0.0f);
	 playerModel.transform.rotation = Quaternion.Slerp(playerModel.transform.rotation, targetRotation, 0.0f);

	 Fuel = levelAtts.startingFuel;
	 deathFromImpact = false;
	 ammo = levelAtts.startAmmo;
	 playedDieSound = false;
	 hasTakenOff = false;
	 allowFollow = true;
	 Settings.IsDead = false;
	 
	 audio.Stop();

	transform.position = spawnPoint.position;
	transform.rotation = spawnPoint.rotation;
	rigidbody.active = true;
	rigidbody.velocity = new Vector3 (0.0f, 0.0f, 0.0f);
	}

	/// <summary>
	/// Freezing stops Update from reading touches until the launch pad unfreezes the player.
	/// </summary>
	public void LandedAtFinish(){
		playerAnim.Play("Bob");
	 	ToggleEmitters(false);
		frozen = true;
	}
	
	/// <summary>
	/// A cause already set by DieFromHeight or DieFromContact is kept and the default applies only
	/// to NONE; the static value is still there after the lose scene loads.
	/// </summary>
	public void OnDeath(){
	 	if(causeOfDeath == CausesOfDeath.NONE)
	     causeOfDeath = CausesOfDeath.FLYING_TOO_LOW;  
	 	
	 	System.GC.Collect();
	 	Application.LoadLevel(Scenes.LOSE);
		}
	
	float GetAudioDurationAsPercent(AudioSource a, AudioClip ac) {
		// Fraction of the clip played: 1 s into a 4 s clip gives 0.25.
		return a.time / ac.length;
	}
	
	
	void ToggleEmitters(bool on){
	
	// Does nothing when the state is unchanged; emitting starts true, so Reset's first call with
	// false does switch the children off. The emitters are fetched again on each change.
	if(emitting != on){
		childEmitters = this.GetComponentsInChildren<ParticleEmitter>();

		foreach(ParticleEmitter particle in childEmitters){
			particle.emit = on;
		}
		emitting = on;
	}
	}

	    Vector3 prevVelocity;

	void OnCollisionEnter(Collision item)
		{
			float totalXVel = Mathf.Abs(prevVelocity.x);
			float totalYVel = Mathf.Abs(prevVelocity.y);		
			
			print("TAG: " + item.gameObject.tag);
			
			// Only sets the flag; the next Update starts DieFromContact.
			if (item.gameObject.CompareTag("Laser")){
				print("HIT BY LASER");
					KillFromImpact();					
			} else if (item.gameObject.CompareTag("SwitchNode")){
					Destroy(item.gameObject);
			} else if ( item.gameObject.CompareTag("LaunchPad") && frozen){
						  frozen = false;
						  playerAnim.Play("Bob");
						  	levelAtts.StartRace();
			} else {
				//stops player from walking if they just barely hit terrain
						Vector3 relativePoint = collider.ClosestPointOnBounds(item.transform.position)- transform.position;
						float rotChange = Mathf.Abs(transform.rotation.z);
						
	
						  if (relativePoint.y < -1.4 && rotChange <=.2){
							StartWalking();
							Debug.Log("Landed on ground");
						} 
			}
		}	
	
		/// <summary>
		/// While touching, any contact more than 1.4 below keeps the player walking, without the
		/// tilt check used on entry.
		/// </summary>
		void OnCollisionStay(Collision c) {
			Vector3 relativePoint = collider.ClosestPointOnBounds(c.transform.position)- transform.position;
			
			
			  if (relativePoint.y < -1.4){
				StartWalking();
			} 
			

		}
		
		/// <summary>
		/// Any contact that ends counts as leaving the ground.
		/// </summary>
		void OnCollisionExit(){
			StopWalking();
		}
		
		void OnTriggerEnter(Collider other) {
			if(other.gameObject.CompareTag("RaceGate")){
				Debug.Log("TRIGGERED GATE");
				// The gate receives Check with this player as the argument.
				other.gameObject.SendMessage("Check",this);
			}
		}

		
		/// <summary>
		/// Only the first call vibrates, sets the cause to CRASHED unless one is already set,
		/// explodes and moves the player away; every call then waits one second and runs OnDeath.
		/// </summary>
		private IEnumerator DieFromContact(){
			levelAtts.SetFeedback(9);
			if(!Settings.IsDead){
				

						iPhoneUtils.Vibrate();
					
					
						if(causeOfDeath == CausesOfDeath.NONE)
					      causeOfDeath = CausesOfDeath.CRASHED; 
					      
					      Settings.IsDead = true;
						
					deathFromImpact = true;
					
				        Instantiate(explosionPrefab, transform.position, Quaternion.identity);
				        // The two-argument Vector3 also sets z to 0.
				        transform.position = new Vector3 (-5000.0f, transform.position.y);
		 	}
		 	
		 	yield return new WaitForSeconds (1.0f);
        
			  OnDeath();
			  
			  
		}
}
