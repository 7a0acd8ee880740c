// Stand-in for the car-physics asset's vehicle controller and camera (RCC_CarControllerV3, RCC_Camera):
// no physics, only the members that the game's scripts read and the messages they send, kept as state.
using UnityEngine;

public class RCC_CarControllerV3 : MonoBehaviour
{
    public float speed;
    public bool gearToggled;
    public bool racePressed;

    void ToggleGear() => gearToggled = !gearToggled;

    void RaceDidPressed() => racePressed = true;

    void RaceDidUnPressed() => racePressed = false;
}

public class RCC_Camera : MonoBehaviour
{
    public Transform target;

    void SelectedCamera(Transform car) => target = car;
}
