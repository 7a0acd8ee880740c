using UnityEngine;

public partial class nos : MonoBehaviour {

	Quaternion rotationcar;

	// Use this for initialization
	void Start () {
		// Captures the starting rotation once.
		rotationcar = transform.rotation;
	}
	
	// Update is called once per frame
	void Update () {
		// Clamps only the quaternion's y component.
		rotationcar.y = Mathf.Clamp(rotationcar.y, -35f, 180f);
	}
}
