/*
 * Turns on the Hardle object's Animator when a collider tagged Player enters this trigger.
 */
using UnityEngine;

public class CollidersTouch : MonoBehaviour
{
    public GameObject Hardle;
    public void OnTriggerEnter(Collider Other)
    {
        if(Other.gameObject.CompareTag("Player"))
        {
            Hardle.gameObject.GetComponent<Animator>().enabled = true;
        }
    }
}
