using UnityEngine;

public class gameplayadshandling : MonoBehaviour {

	// Use this for initialization
	void Start () {
    }

    /// <summary>
    /// Private, so other objects can reach it only by name, as with SendMessage.
    /// </summary>
    void showads()
    {
        Adscaller.instance.on_fail_sucess_commercial_AD();
    }
}
