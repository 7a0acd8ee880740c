using System.Linq;
using System.Reflection;
using StandIn;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Builds in code the scenes that the Unity editor would hold, with empty GameObjects standing in for
/// art. The example and the tests build the same scenes.
/// </summary>
public static class Scenes
{
    public const int LevelCount = 10, AssetGroups = 3, TargetsPerGroup = 4;

    /// <summary>The MainMenu scene: the environment dialogue and the views it shows and hides.</summary>
    public static JeepEnvSelection BuildMenu()
    {
        var scene = new GameObject("MainMenu");
        var menu = Child(scene, "EnvSelection").AddComponent<JeepEnvSelection>();
        Fill(menu, scene);
        return menu;
    }

    /// <summary>
    /// The GamePlay scene: TruckGamePlay with its levels, rickshaws, panels and sounds, the ads handler,
    /// the rickshaw camera and a FinishPoint.
    /// </summary>
    public static TruckGamePlay BuildGamePlay()
    {
        var scene = new GameObject("GamePlay");
        var game = Child(scene, "TruckGamePlay").AddComponent<TruckGamePlay>();
        game.Forest = new Material("Forest");
        game.SunSet = new Material("SunSet");
        game.Mountain = new Material("Mountain");
        game.cameraSelection = Child(scene, "RickShawCamera");
        game.cameraSelection.AddComponent<RCC_Camera>();
        Fill(game, scene, nameof(TruckGamePlay.SelectedRickShaw), nameof(TruckGamePlay.AutoPassenger));
        game.ObjectiveText = Child(scene, "ObjectiveText").AddComponent<Text>();
        game.MainObjectiveText = Child(scene, "MainObjectiveText").AddComponent<Text>();
        game.TargetText = Child(scene, "TargetText").AddComponent<Text>();
        game.EarnedCoinText = Child(scene, "EarnedCoinText").AddComponent<Text>();
        game.GameSounds = Child(scene, "Sounds").AddComponent<SoundController>();
        game.GameSounds.photoAudioSource = Child(game.GameSounds.gameObject, "Photo").AddComponent<AudioSource>();
        game.GameSounds.ButtonAudioSource = Child(game.GameSounds.gameObject, "Button").AddComponent<AudioSource>();
        for (int i = 0; i < 3; i++)
            Child(game.gameCompleteStars, "Star" + i);
        Child(game.CheckPointTarget, "CheckPointTimer").AddComponent<CheckPointTimer>().GamePlay = game.gameObject;
        // The rate-us dialogue is hidden in the scene until a new unlock shows it.
        game.RateUsDlg.SetActive(false);

        game.TLevels = new GameObject[LevelCount];
        game.Levels = new LevelInfoRickShaw[LevelCount];
        game.FreePositions = new GameObject[LevelCount];
        for (int i = 0; i < LevelCount; i++)
        {
            game.TLevels[i] = Child(scene, "Level" + i);
            game.Levels[i] = new LevelInfoRickShaw
            {
                RickShawPosition = Child(game.TLevels[i], "RickShawPosition"),
                LevelHelpText = "Level " + (i + 1) + ": drive to the finish.",
                ObjectiveText = "Reach the finish point of level " + (i + 1) + ".",
                isObjectCollection = i % 3 == 0,
                isPhotoCaptured = i % 3 == 1,
                isCheckpoint = i % 3 == 2,
                LTime = 60 + 10 * i,
                selectedAssetsIndex = i % AssetGroups,
            };
            game.Levels[i].RickShawPosition.transform.position = new Vector3(100 * i, 0, 0);
            game.FreePositions[i] = Child(scene, "FreePosition" + i);
            game.FreePositions[i].transform.position = new Vector3(0, 0, 100 * i + 50);
        }

        game.assetsIcon = Enumerable.Range(0, AssetGroups).Select(i => Child(scene, "AssetsIcon" + i)).ToArray();
        game.RickShaws = new[] { RickShaw(scene, "PassengerRickShaw", 12), RickShaw(scene, "CargoRickShaw", 11) };

        Child(scene, "AdsHandlerFromJSToC").AddComponent<gameplayadshandling>();
        var finish = Child(scene, "FinishPoint").AddComponent<FinishPoint>();
        finish.transform.position = new Vector3(0, 0, 2000);
        finish.GamePlay = game.gameObject;
        finish.finishcamera = Child(scene, "FinishCamera");
        finish.finishcamera.SetActive(false);
        return game;
    }

    /// <summary>
    /// Drives the selected rickshaw into the FinishPoint and runs frames until the complete panel shows;
    /// false when it does not show within a minute of game time.
    /// </summary>
    public static bool DriveToFinish(TruckGamePlay game)
    {
        var finish = GameObject.Find("FinishPoint");
        game.SelectedRickShaw.transform.position = finish.transform.position;
        finish.SendMessage("OnTriggerEnter", game.SelectedRickShaw.GetComponent<Collider>());
        for (int i = 0; i < 600 && !game.GameCompleteController.activeSelf; i++)
            Engine.Run(0.1f);
        return game.GameCompleteController.activeSelf;
    }

    /// <summary>How many of the complete panel's three stars are lit.</summary>
    public static int StarsLit(TruckGamePlay game) =>
        Enumerable.Range(0, 3).Count(i => game.gameCompleteStars.transform.GetChild(i).gameObject.activeSelf);

    /// <summary>
    /// A rickshaw tagged Player with its body, controller and thirteen parts: part 0 holds the cargo
    /// asset groups and the part at lightsPart holds the siren, its fourth child the light.
    /// </summary>
    static GameObject RickShaw(GameObject scene, string name, int lightsPart)
    {
        var rickShaw = Child(scene, name);
        rickShaw.tag = "Player";
        rickShaw.AddComponent<Rigidbody>();
        rickShaw.AddComponent<Collider>();
        rickShaw.AddComponent<RCC_CarControllerV3>();
        for (int part = 0; part < 13; part++)
            Child(rickShaw, "Part" + part);
        for (int group = 0; group < AssetGroups; group++)
        {
            var assets = Child(rickShaw.transform.GetChild(0).gameObject, "Assets" + group);
            for (int target = 0; target < TargetsPerGroup; target++)
                Child(assets, "Target" + target);
        }
        for (int light = 0; light < 4; light++)
            Child(rickShaw.transform.GetChild(lightsPart).gameObject, "Siren" + light);
        return rickShaw;
    }

    static GameObject Child(GameObject parent, string name)
    {
        var child = new GameObject(name);
        child.transform.parent = parent.transform;
        return child;
    }

    /// <summary>Gives each empty GameObject field an empty object of that name, as art in the scene.</summary>
    static void Fill(MonoBehaviour behaviour, GameObject scene, params string[] except)
    {
        foreach (var field in behaviour.GetType().GetFields(BindingFlags.Public | BindingFlags.Instance | BindingFlags.DeclaredOnly))
            if (field.FieldType == typeof(GameObject) && field.GetValue(behaviour) == null && !except.Contains(field.Name))
                field.SetValue(behaviour, Child(scene, field.Name));
    }
}
