using UnityEngine;

public class InstantiateBox : MonoBehaviour {


    public GameObject Box;

    private float next_spawn_time;
	// Use this for initialization
	void Start () {
        next_spawn_time = Time.time + 5;
	}
	
	// Update is called once per frame
	void Update () {

        if (Time.time > next_spawn_time)
        {
            Instantiate(Box);
            // Stepping the schedule, not Time.time, keeps spawns on the 5-second grid.
            next_spawn_time += 5;
        }
    }
}
