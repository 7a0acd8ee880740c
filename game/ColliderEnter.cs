/*
 * Switches which car and tyre pair is shown when a collider enters this object's trigger. Count
 * picks the step: the first entry swaps car one for car two.
 */
using UnityEngine;

public class ColliderEnter : MonoBehaviour
{
    public GameObject Car1;
    public GameObject Car1Tyres;
    public GameObject Car2;
    public GameObject Car2Tyres;
    public GameObject Car3;
    public GameObject Car3Tyres;
    int Count;
    // Start is called before the first frame update
    void Start()
    {
    }

    // Update is called once per frame
    void Update()
    {
        
    }
    /// <summary>
    /// Any collider starts the swap, because there is no tag check.
    /// </summary>
    private void OnTriggerEnter(Collider Other)
    {
        // Count starts at 0 as an int field default, so the first trigger takes case 0.
        switch (Count)
        {
            case 0:
                Car1.gameObject.SetActive(false);
                Car1Tyres.gameObject.SetActive(false);
                Car2.gameObject.SetActive(true);
                Car2Tyres.gameObject.SetActive(true);
                // Raising Count after the swap sends the next trigger to case 1.
                Count++;
                Debug.Log("Countervalue"+Count);
               
                break;
            case 1:
                Debug.Log("CAse2"+Count);
                Car2.gameObject.SetActive(false);
                Car2Tyres.gameObject.SetActive(false);
                Car3.gameObject.SetActive(true);
                Car3Tyres.gameObject.SetActive(true);
                break;
            default:
                Debug.Log("nothing");
                break;
        }
    }
}
