using UnityEngine;

public class cameraposition : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	/// <summary>
	/// Reacts only to colliders tagged setcomvalue.
	/// </summary>
	void OnTriggerEnter(Collider obj)
	{
		if (obj.gameObject.tag == "setcomvalue")
		{
			RCC_Camera camera = FindObjectOfType<RCC_Camera> ();
		}
	}

}
