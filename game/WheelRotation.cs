/*
 * Spins this object about its local x axis while the first car controller found at startup reports
 * a speed of one or more.
 */
using UnityEngine;
public class WheelRotation : MonoBehaviour {
    public RCC_CarControllerV3 Speed;
    void Start() 
    {
        Speed=FindObjectOfType<RCC_CarControllerV3>();
        
    }
    void Update()
    {
        if(Speed.speed==0) {
            transform.Rotate(new Vector3(0,0,0)*0*Time.deltaTime);
        }
        else if(Speed.speed>=1) {
            // Turns 720 degrees per second, so 12 degrees in a 60 fps frame.
            transform.Rotate(new Vector3(360,0,0)*2*Time.deltaTime);
        }
    }
}
