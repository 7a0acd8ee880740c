using UnityEngine;

public class Fan : MonoBehaviour {

    public GameObject TruckGamePlay;
	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {

        // Turns 18 degrees per second about the local Y axis (90 times 0.2).
        transform.Rotate(new Vector3(0, 90, 0) * 0.2f * Time.deltaTime);

    }

    void OnTriggerEnter(Collider Other)
    {
        if (Other.gameObject.CompareTag("Player"))
        {
            TruckGamePlay.SendMessage("GameOver");
        }
    }
}
