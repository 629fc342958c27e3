/*
 * Each frame, places this object on the player while the player falls faster than its deathYVel,
 * and otherwise parks it at (3000, 0, 90).
 */
using UnityEngine;


public class VelocityShield : MonoBehaviour {

	private RocketPlayer player;
	
	public void Awake(){
		if(!player) 
				{
					player = FindObjectOfType(typeof(RocketPlayer)) as RocketPlayer;
				}
	}
	
	// Update is called once per frame
	public void Update () {
		
		float yVel = player.rigidbody.velocity.y;
		if(yVel < -player.deathYVel){
			transform.position = player.transform.position;
		} else {
			transform.position = new Vector3(3000, 0, 90);
		}
	}
}
