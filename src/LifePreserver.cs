using UnityEngine;

public class LifePreserver : MonoBehaviour {

      public bool landed = false;
      public LevelAttributes2D levelAtts;

	  private Color preColor;
	  private MeshRenderer[] meshRenderers;
	  private Collider collisionObj;
	  private Victim victim;
	  
	  public GameObject explosion;
	  
	  void Awake(){
	  	if(!levelAtts) 
				{
					levelAtts = FindObjectOfType(typeof(LevelAttributes2D)) as LevelAttributes2D;
				}
	  }
	
	void OnTriggerEnter (Collider other) {
	//trigger the preserver enter in sequence for victim processing
	print("Hit " + other.gameObject.name);
		// landed makes each preserver claim a single victim.
		if (!landed && other.gameObject.CompareTag("Victim")) {
		
			//Finds the victim script on the collider and determines if it was 
			//locked.  If it was not locked it sets it to action mode
		collisionObj = other;
		victim = collisionObj.gameObject.GetComponent(typeof(Victim)) as Victim;
	
 			// A locked victim is held by another preserver and is ignored.
 			if(!victim.locked){
				landed = true;
				victim.locked = true;
				print("Locked: " + victim.locked);
				meshRenderers = GetComponentsInChildren<MeshRenderer>();
				// Only the first renderer's first material turns green.
				preColor = meshRenderers[0].materials[0].color;
				meshRenderers[0].materials[0].color = Color.green;
				Invoke("WaitTime", 1.0f);	
			} 
		}
	}
	
	/// <summary>
	/// Leaving before WaitTime runs frees the victim so another preserver may claim it.
	/// </summary>
	void OnTriggerExit(Collider other)
		{
		//When the victim has left, the preserver needs to unlock it and reset its 
		//self to a base action state
		if (landed && other.gameObject.CompareTag("Victim") && victim) 
			{	
				victim.locked = false;
				meshRenderers = GetComponentsInChildren<MeshRenderer>();
				meshRenderers[0].materials[0].color = preColor;
				CancelInvoke("WaitTime");
				
				landed = false;
			}
		}
	
	//this is called to destroy things
	void WaitTime(){
		//Deletes the victim, then itself.
	if(collisionObj.gameObject)	
		Destroy(collisionObj.gameObject);
			
	Destroy(this.gameObject);
			
	// Destroy is deferred to frame end, so these lines still run this call.
	levelAtts.targetsHit++;		
	Instantiate(explosion, collisionObj.transform.position, Quaternion.identity);

	CancelInvoke("WaitTime");
	}
	
	void OnDeath(){
		Destroy(this.gameObject);
	}

}
