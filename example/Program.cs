using System;
using StandIn;
using UnityEngine;

/// <summary>
/// Plays as the engine would: the menu picks the environment, the level and vehicle selection screens
/// (not part of this code) store the level and the rickshaw, then the GamePlay scene runs until the
/// rickshaw has reached the finish and the complete panel shows.
/// </summary>
public static class Program
{
    static readonly string[] Environments = { "green", "snow", "mountain" };

    public static int Main(string[] args)
    {
        int environment = args.Length == 3 ? Array.IndexOf(Environments, args[0]) : -1;
        if (environment < 0 || !int.TryParse(args[1], out int level) || level < 0 || level >= Scenes.LevelCount
            || !int.TryParse(args[2], out int rickShaw) || rickShaw < 0 || rickShaw > 1)
        {
            Console.Error.WriteLine("usage: dotnet run --project example -- green|snow|mountain LEVEL RICKSHAW");
            Console.Error.WriteLine("  LEVEL 0 to 9; RICKSHAW 0 (passenger) or 1 (cargo)");
            return 2;
        }

        Engine.Reset();
        var menu = Scenes.BuildMenu();
        Engine.Frame(0.02f);
        new Action[] { menu.GreenEnvSelectButtonOnClick, menu.SnowEnvSelectButtonOnClick, menu.MountainSelection }[environment]();
        // Loading the next scene destroys the menu's objects; PlayerPrefs stay.
        UnityEngine.Object.Destroy(menu.transform.parent.gameObject);
        PlayerPrefs.SetInt("SelectedTask", level);
        PlayerPrefs.SetInt("SelectedBus", rickShaw);

        var game = Scenes.BuildGamePlay();
        Engine.Run(3);
        // The cargo is loaded, as the level's loading point would ask.
        game.initRickShawAssets();
        if (!Scenes.DriveToFinish(game))
        {
            Console.WriteLine("The level did not complete.");
            return 1;
        }

        int lit = Scenes.StarsLit(game);
        Console.WriteLine();
        Console.WriteLine($"Level {level} complete in {args[0]} with the {(rickShaw == 0 ? "passenger" : "cargo")} rickshaw");
        Console.WriteLine($"  Star{level} = {PlayerPrefs.GetInt("Star" + level)}, stars lit: {lit} of 3");
        foreach (var key in new[] { "Coins", "Score", "BusTotalCoins", "lockFrom" })
            Console.WriteLine($"  {key} = {PlayerPrefs.GetInt(key)}");
        Console.WriteLine($"  rate-us prompt: {(game.RateUsDlg.activeSelf ? "shown" : "hidden")}");
        return 0;
    }
}
