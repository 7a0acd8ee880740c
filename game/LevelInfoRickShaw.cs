using System;
using UnityEngine;

/// <summary>
/// One level's data, as the Inspector fills TruckGamePlay.Levels: where the rickshaw starts, the
/// objective texts, which goals the level has, the checkpoint time and the cargo asset group.
/// </summary>
[Serializable]
public class LevelInfoRickShaw
{
    public GameObject RickShawPosition;
    public string LevelHelpText;
    public string ObjectiveText;
    public bool isObjectCollection;
    public bool isPhotoCaptured;
    public bool isCheckpoint;
    // The checkpoint timer's seconds.
    public float LTime;
    public int selectedAssetsIndex;
}
