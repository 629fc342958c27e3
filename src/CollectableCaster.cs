/*
 * Spawns an inactive copy of the item prefab at the player's position every interval seconds while
 * the player's vertical velocity is nonzero; the first spawn waits one second.
 */
using UnityEngine;

public class CollectableCaster : MonoBehaviour {

	public GameObject item;
	public RocketPlayer player;

	public float interval = .5f; 
	private float countdown = 1.0f; 
	
	
	void Awake(){
		if (!player) 
				{
					player = FindObjectOfType(typeof(RocketPlayer)) as RocketPlayer;
				}
	}
	
	// Update is called once per frame
	public void Update () {
	
	 countdown -= Time.deltaTime; 
	 if (countdown < 0){
	    // The countdown resets only after a spawn.
	    if(player.rigidbody.velocity.y != 0){
	    	GameObject particle = Instantiate (item, player.transform.position, Quaternion.identity) as GameObject; 
			particle.active = false;
			countdown = interval; 
		  }
		}
	}
	
	void OnDrawGizmos() {
   		Gizmos.DrawIcon(transform.position, "utility.tif" );
	}
}
