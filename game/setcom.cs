using UnityEngine;

public class setcom : MonoBehaviour {
	private GameObject Playercar;
	private GameObject playercom;
	// Use this for initialization
	void Start () {
		// Looked up once at Start, so both objects must exist then.
		Playercar = GameObject.FindGameObjectWithTag ("com");
		playercom = GameObject.FindGameObjectWithTag ("setcomvalue");
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	void OnTriggerEnter(Collider obj)
	{
		if (obj.gameObject.tag == "setcomvalue")
		{
			// Moves the com object onto the setcomvalue object.
			Playercar.transform.position = playercom.transform.position;
			Debug.Log ("player");

		}

	}
}
