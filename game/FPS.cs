/*
 * Averages the frame rate over each updateInterval and shows it, with the current quality level,
 * in the attached GUIText. Start turns the script off when no GUIText is present.
 */
using System;
using UnityEngine;

[Serializable]
public class FPS : MonoBehaviour
{
    public float updateInterval;
    private float accum;
    private int frames;
    private float timeleft;

    public FPS()
    {
        updateInterval = 0.5f;
    }

    public virtual void Start()
    {
        if (!GetComponent<GUIText>())
        {
            print("FramesPerSecond needs a GUIText component!");
            enabled = false;
        }
        else
            timeleft = updateInterval;
    }

    public virtual void Update()
    {
        timeleft -= Time.deltaTime;
        // Adds this frame's scaled frame rate: at timeScale 1 and a deltaTime of 0.02 s it adds
        // 50.
        accum += Time.timeScale / Time.deltaTime;
        ++frames;

        if (!(timeleft > 0))
        {
            GetComponent<GUIText>().text = "Q" + QualitySettings.GetQualityLevel() + "FPS = " + (accum / frames).ToString("f2");
            timeleft = updateInterval;
            accum = 0;
            frames = 0;
        }
    }
}
