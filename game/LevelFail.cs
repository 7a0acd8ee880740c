/*
 * Sends GameOver to the assigned fail handler object when a Player-tagged collider enters this
 * trigger.
 */
using UnityEngine;

public class LevelFail : MonoBehaviour {
	public GameObject LevelsFail;

	public void OnTriggerEnter(Collider Other){
		if (Other.gameObject.CompareTag("Player")) {						
				LevelsFail.SendMessage ("GameOver");
			} 
		}
	}
