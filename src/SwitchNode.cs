/*
 * Destroys its own game object when OnDeath is called on it.
 */
using UnityEngine;

public class SwitchNode : MonoBehaviour {
	
	
	public void OnDeath(){
	  Destroy(this.gameObject);
	}
	
}
