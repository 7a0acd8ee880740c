/*
 * Turns on this object's Animator when a Player-tagged collider enters its trigger.
 */
using UnityEngine;

public class MyAnimationControl : MonoBehaviour {
	
	public void OnTriggerEnter(Collider other){
		if(other.gameObject.CompareTag("Player")){
			gameObject.GetComponent<Animator>().enabled = true;
		}
	}
}
