/*
 * Spins a pickup every frame, and when the player touches it, makes the tagged nos button
 * clickable, hides nosfpx and sets the tagged nosred image half full.
 */
using UnityEngine;
using UnityEngine.UI;

public partial class pickupnos : MonoBehaviour {

	public GameObject nosfpx;
	public Image nosbutton;
	public Vector3 rotationDirection;

	void OnTriggerEnter(Collider obj)
	{
		if (obj.gameObject.tag == "Player")
		{
			GameObject nosButtonObject = GameObject.FindGameObjectWithTag("nosbutton");
			Button button = nosButtonObject.GetComponent<Button>();
			button.interactable = true;
			nosfpx.SetActive(false);

			GameObject nosRedObject = GameObject.FindGameObjectWithTag("nosred");
			Image nosRedImage = nosRedObject.GetComponent<Image>();
			nosRedImage.fillAmount = 0.5f;


		}
	}

	// Update is called once per frame
	void Update () {
		// Scaling by deltaTime keeps the spin the same at any frame rate, so rotationDirection is
		// in degrees per second.
		transform.Rotate (rotationDirection * Time.deltaTime);
	}
}
