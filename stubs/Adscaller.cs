// Stand-in for the ad service: shows no ad, only logs that the game asked for one.
using UnityEngine;

public class Adscaller
{
    public static readonly Adscaller instance = new Adscaller();

    public void on_fail_sucess_commercial_AD() => Debug.Log("Ad asked for");
}
