using UnityEngine;

public class setcom : MonoBehaviour {
	private GameObject comObject;
	private GameObject comTarget;
	// Use this for initialization
	void Start () {
		// Looked up once at Start, so both objects must exist then.
		comObject = GameObject.FindGameObjectWithTag ("com");
		comTarget = GameObject.FindGameObjectWithTag ("setcomvalue");
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	void OnTriggerEnter(Collider obj)
	{
		if (obj.gameObject.tag == "setcomvalue")
		{
			// Moves the com object onto the setcomvalue object.
			comObject.transform.position = comTarget.transform.position;
			Debug.Log ("player");

		}

	}
}
