using UnityEngine;

/// <summary>
/// The checkpoint countdown, the first child of TruckGamePlay.CheckPointTarget. TruckGamePlay sends it
/// the level's LTime through "StartTimer"; when the seconds run out it sends "TimesUp" to GamePlay once.
/// </summary>
public class CheckPointTimer : MonoBehaviour
{
    public GameObject GamePlay;
    public float TimeLeft;
    private bool running;

    public void StartTimer(float seconds)
    {
        TimeLeft = seconds;
        running = true;
    }

    void Update()
    {
        if (!running)
            return;
        // Counts scaled time, so a slowed game slows the countdown too.
        TimeLeft -= Time.deltaTime;
        if (TimeLeft <= 0)
        {
            running = false;
            GamePlay.SendMessage("TimesUp");
        }
    }
}
