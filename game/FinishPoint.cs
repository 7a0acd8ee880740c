/*
 * Detects the player entering the finish trigger, then runs a timed sequence that freezes the car,
 * shows the finish camera and reports completion to the gameplay object; Update re-finds the
 * player each frame so the coroutine acts on the current car.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class FinishPoint : MonoBehaviour {


    public GameObject GamePlay, finishcamera;
    public GameObject PlayerCar;


    void Update()
    {
        PlayerCar = GameObject.FindGameObjectWithTag("Player");
    }
    public void OnTriggerEnter(Collider Other)
    {
        if (Other.gameObject.CompareTag("Player"))
        {
            StartCoroutine(level_complete());
        }


    }
    IEnumerator level_complete()
    {
        PlayerCar.GetComponent<Rigidbody>().isKinematic = true;
        finishcamera.SetActive(true);
        // Total delay before the completion message is 0.1 + 2 + 13 = 15.1 seconds.
        yield return new WaitForSeconds(0.1f);
        PlayerCar.GetComponent<Rigidbody>().isKinematic = false;
        yield return new WaitForSeconds(2f);
        PlayerCar.GetComponent<Rigidbody>().isKinematic = true;
        yield return new WaitForSeconds(13f);
        GamePlay.SendMessage("JeepGameCompleted");
    }
}
