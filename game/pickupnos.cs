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
			// Both tagged objects must exist when the player touches the pickup.
			GameObject Getnosbuttonbtn = GameObject.FindGameObjectWithTag("nosbutton");
			Button btnnosbuttonbtn = Getnosbuttonbtn.GetComponent<Button>();
			btnnosbuttonbtn.interactable = true;
			nosfpx.SetActive(false);

			GameObject Getnosredbtn = GameObject.FindGameObjectWithTag("nosred");
			Image btnnosredbtn = Getnosredbtn.GetComponent<Image>();
			// Fills the red bar to half.
			btnnosredbtn.fillAmount = 0.5f;


		}
	}

	// Update is called once per frame
	void Update () {
		// Spins by rotationDirection per second, independent of frame rate.
		transform.Rotate (rotationDirection * Time.deltaTime);
	}
}
