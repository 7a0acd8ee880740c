/*
 * Keeps this marker on the line from the player toward the map point, Distance units out and 15
 * units higher, and swaps to the map point's own sprite once the player is within Distance of it.
 */
using UnityEngine;

public class MidPoint : MonoBehaviour {
	public GameObject Player;
	public GameObject MapPoint;
	public SpriteRenderer Image;
	public SpriteRenderer MapPointImage;
	public float Distance = 250.0f;
	// Use this for initialization
	void Start () {
		Image = gameObject.GetComponent<SpriteRenderer> ();
		MapPointImage = MapPoint.GetComponent<SpriteRenderer> ();
	}

	public Vector3 LerpByDistance(Vector3 A, Vector3 B, float x)
	{
		// Steps x units from A toward B: A at the origin, B at (0,0,1000) and x of 250 give
		// (0,0,250).
		Vector3 P = x * Vector3.Normalize(B - A) + A;
		return P;
	}

	// Update is called once per frame
	void Update () {
		if (Player == null) {
			Player = GameObject.FindGameObjectWithTag ("Player");

	}
		if (MapPoint && Player) {
						transform.position = LerpByDistance (Player.transform.position, MapPoint.transform.position, Distance);
						transform.position = new Vector3 (transform.position.x, transform.position.y + 15.0f, transform.position.z);

						float Dist = Vector3.Distance (Player.transform.position, MapPoint.transform.position);
						if (Dist < Distance) {
								Image.enabled = false;
								MapPointImage.enabled = true;

						} else {
								Image.enabled = true;
								MapPointImage.enabled = false;
						}
				}
	}
}
