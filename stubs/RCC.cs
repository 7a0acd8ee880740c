// Stand-in for the car-physics asset's vehicle controller and camera (RCC_CarControllerV3, RCC_Camera):
// no physics, only the members that the game's scripts read.
using UnityEngine;

public class RCC_CarControllerV3 : MonoBehaviour
{
    public float speed;
}

public class RCC_Camera : MonoBehaviour { }
