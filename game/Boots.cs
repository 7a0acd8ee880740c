using UnityEngine;
public class Boots : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	public void onpointer()
	{
		GameObject camera = GameObject.FindGameObjectWithTag ("MainCamera");
		Camera othercamera = camera.GetComponent<Camera> ();
		// Sets the main camera's vertical field of view to 130 degrees.
		othercamera.fieldOfView = 130f;

	}
	public void downpointer()
	{
	}


}
