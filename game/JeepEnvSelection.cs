/*
 * Drives an environment choice panel: each environment button saves its choice in the integer
 * PlayerPrefs key "Jungle" and opens the level selection panel, while closing the panel brings the
 * vehicle selection view back.
 */
using UnityEngine;
using DG.Tweening;
using UnityEngine.SceneManagement;

public class JeepEnvSelection : MonoBehaviour {

	public GameObject GreenEnv;
	public GameObject SnowEnv;
	public GameObject AutoSelection;
	public GameObject SelectionScene;
	public GameObject RotationObj;
	public GameObject LoadingSpine;
	public GameObject LevelSelection;
	public GameObject VehicleSelection3D;
	// Use this for initialization
	void Start () {
		LevelSelection.gameObject.SetActive (false);
		SelectionScene.SetActive (false);
		RotationObj.gameObject.SetActive (false);
		VehicleSelection3D.gameObject.SetActive (false);
	}

	public void GreenEnvSelectButtonOnClick(){
		// The saved number is the only record of the choice: 0 here, and 1 and 2 in the two
		// handlers below.
		PlayerPrefs.SetInt ("Jungle", 0);
		LevelSelection.gameObject.SetActive (true);
	}

	public void SnowEnvSelectButtonOnClick(){
		PlayerPrefs.SetInt ("Jungle", 1);
		LevelSelection.gameObject.SetActive (true);
	}

	public void MountainSelection(){
		PlayerPrefs.SetInt ("Jungle", 2);
		LevelSelection.gameObject.SetActive (true);
	}
	public void CloseDialogue(){
		gameObject.SetActive (false);
		this.AutoSelection.gameObject.SetActive (true);
		RotationObj.gameObject.SetActive (true);
		VehicleSelection3D.gameObject.SetActive (true);
	}
}
