/*
 * Drives the gameplay scene through the game's public handlers and the engine clock, then checks
 * scene objects, PlayerPrefs keys, Time.timeScale and the console log. Each test seeds PlayerPrefs
 * through Play before the scene is built, so the level index, rick-shaw index and any extra keys
 * are in place for set-up. The clock is then advanced with Engine.Frame or Engine.Run before the
 * assertions. Ads counts ad requests in the Log that HostTest redirects Console into, so the count
 * is per test.
 */
using System;
using System.Linq;
using StandIn;
using UnityEngine;
using Xunit;

/// <summary>The gameplay scene as the example builds it and TruckGamePlay joins it.</summary>
public class GamePlayTests : HostTest
{
    /// <summary>
    /// Extra keys are written after SelectedTask and SelectedBus, so a pair naming either key would
    /// override the positional arguments.
    /// </summary>
    static TruckGamePlay Play(int level, int rickShaw, params (string key, int value)[] prefs)
    {
        PlayerPrefs.SetInt("SelectedTask", level);
        PlayerPrefs.SetInt("SelectedBus", rickShaw);
        foreach (var (key, value) in prefs)
            PlayerPrefs.SetInt(key, value);
        return Scenes.BuildGamePlay();
    }

    /// <summary>
    /// Counts occurrences of the phrase in everything logged so far. Text holding it n times splits
    /// into n + 1 pieces, so two requests give three pieces and a count of 2.
    /// </summary>
    int Ads => Log.ToString().Split("Ad asked for").Length - 1;

    /// <summary>
    /// An object that tests false, because it is null or destroyed, counts as not shown; the
    /// short-circuit keeps activeSelf from being read on it.
    /// </summary>
    static bool[] Shown(params GameObject[] objects) => objects.Select(o => o && o.activeSelf).ToArray();

    [Fact]
    public void LevelStartSetsUpTheSelectedLevelAndRickShaw()
    {
        var game = Play(2, 1, ("Jungle", 1));
        // Both arrays are copied before the first frame, so entries removed during set-up still
        // appear below, as false.
        var levels = game.TLevels.ToArray();
        var rickShaws = game.RickShaws.ToArray();
        Engine.Frame(0.02f);

        Assert.Same(game.SunSet, RenderSettings.skybox);
        // Only the selected level may survive set-up. With four levels, for example, the expected
        // sequence would be false, false, true, false.
        Assert.Equal(Enumerable.Range(0, Scenes.LevelCount).Select(i => i == 2), levels.Select(l => (bool)l));
        Assert.Equal(new[] { false, true }, rickShaws.Select(r => (bool)r));
        Assert.Same(rickShaws[1], game.SelectedRickShaw);
        Assert.Equal(game.Levels[2].RickShawPosition.transform.position, game.SelectedRickShaw.transform.position);
        Assert.Equal(game.Levels[2].LevelHelpText, game.ObjectiveText.text);
        Assert.Equal(game.Levels[2].ObjectiveText, game.MainObjectiveText.text);
        // For level 2, only the checkpoint target is expected among the three target kinds.
        Assert.Equal(new[] { false, false, true }, Shown(game.ObjectTarget, game.PhotoTarget, game.CheckPointTarget));
        Assert.DoesNotContain(true, Shown(game.TimesUpController, game.OutOfFuelController, game.GameOverController,
            game.GameCompleteController, game.PausedController));

        // The help panel is still hidden at 9.5 s and shown by 10.1 s, so it appears between those
        // two times.
        Engine.Run(9.5f);
        Assert.False(game.help.activeSelf);
        Engine.Run(0.6f);
        Assert.True(game.help.activeSelf);
        // Switching the camera hides the help and stores a non-zero firsttimeHelp, which
        // HelpStaysHiddenOnceStored depends on.
        game.CameraSwitch();
        Assert.False(game.help.activeSelf);
        Assert.NotEqual(0, PlayerPrefs.GetInt("firsttimeHelp"));
    }

    [Fact]
    public void HelpStaysHiddenOnceStored()
    {
        // With firsttimeHelp already stored, the help stays hidden past the point near 10 s where
        // it otherwise appears.
        var game = Play(0, 0, ("firsttimeHelp", 11));
        Engine.Run(11);
        Assert.False(game.help.activeSelf);
    }

    [Fact]
    public void FreeModePlacesTheRickShawAtAFreePositionWithoutPassengers()
    {
        var game = Play(0, 0, ("FreeMode", 1));
        // Read before the frame, so its removal in free mode can be seen afterwards.
        var cargo = game.RickShaws[1];
        Engine.Frame(0.02f);

        Assert.False(cargo);
        Assert.Contains(game.SelectedRickShaw.transform.position, game.FreePositions.Select(p => p.transform.position));
        // These are the rick-shaw's first four children; in free mode only the fourth is expected
        // to be active.
        var parts = Enumerable.Range(0, 4).Select(i => game.SelectedRickShaw.transform.GetChild(i).gameObject).ToArray();
        Assert.Equal(new[] { false, false, false, true }, Shown(parts));
    }

    [Fact]
    public void CheckpointTimerRunsOutToTimesUp()
    {
        var game = Play(2, 0);
        // The limit is shortened to 5 s before any frame runs, so the checkpoint timer picks up
        // the new value.
        game.Levels[2].LTime = 5;
        var timer = game.CheckPointTarget.transform.GetChild(0).GetComponent<CheckPointTimer>();
        // The timer reads 0 at 1.9 s and between 4.8 and 5 at 2.1 s, so it starts counting from
        // LTime near the two-second mark.
        Engine.Run(1.9f);
        Assert.Equal(0, timer.TimeLeft);
        Engine.Run(0.2f);
        Assert.InRange(timer.TimeLeft, 4.8f, 5);
        // A 5 s countdown started near 2 s must expire between 6.8 s (still running) and 7.1 s
        // (times-up shown).
        Engine.Run(4.7f);
        Assert.False(game.TimesUpController.activeSelf);
        Engine.Run(0.3f);
        Assert.True(game.TimesUpController.activeSelf);
        Assert.Equal(0.000001f, Time.timeScale);
    }

    [Fact]
    public void LevelCompletesAboutFifteenSecondsAfterTheFinish()
    {
        var game = Play(0, 0);
        Engine.Run(1);
        float entered = Time.time;
        // DriveToFinish advances the clock itself. The elapsed time therefore covers both the
        // drive and the wait for completion, which together must fall between 16 and 16.3 s.
        Assert.True(Scenes.DriveToFinish(game));

        Assert.InRange(Time.time - entered, 16, 16.3f);
        Assert.True(GameObject.Find("FinishCamera").activeSelf);
        Assert.True(game.SelectedRickShaw.GetComponent<Rigidbody>().isKinematic);
        Assert.Equal(3, PlayerPrefs.GetInt("Star0"));
        // From empty prefs, a completed level 0 is expected to award 100 each to total coins,
        // score and coins, and to set lockFrom to 1.
        Assert.Equal(new[] { 100, 100, 100, 1 }, new[] { "BusTotalCoins", "Score", "Coins", "lockFrom" }.Select(k => PlayerPrefs.GetInt(k)));
        Assert.True(game.RateUsDlg.activeSelf);
        Assert.Equal(1, Ads);
        Assert.Equal(3, Scenes.StarsLit(game));
        // Completion leaves the clock at 0.01, unlike the failure screens, which leave it at
        // 0.000001.
        Assert.Equal(0.01f, Time.timeScale);
    }

    /// <summary>
    /// Each lost target is one ResetTarget before completion. Losing none gives 3 stars, losing 2
    /// gives 2 and losing 3 gives 1; the coin reward is 100 in every case.
    /// </summary>
    [Theory]
    [InlineData(0, 3)]
    [InlineData(2, 2)]
    [InlineData(3, 1)]
    public void CargoStarsFollowTheTargetsKept(int lost, int stars)
    {
        var game = Play(1, 1);
        Engine.Frame(0.02f);
        // Called directly so the cargo targets exist before ResetTarget counts them down.
        game.initRickShawAssets();
        for (int i = 0; i < lost; i++)
            game.ResetTarget();
        game.JeepGameCompleted();
        // Waits 1.1 s so the completion has written its prefs and lit its stars before the checks.
        Engine.Run(1.1f);

        Assert.Equal(stars, PlayerPrefs.GetInt("Star1"));
        Assert.Equal(100, PlayerPrefs.GetInt("BusTotalCoins"));
        Assert.Equal(stars, Scenes.StarsLit(game));
    }

    /// <summary>
    /// Every case starts with lockFrom 3 and Score 500. Completing level 3 raises lockFrom to 4 and
    /// prompts for a rating only if RateUs is 0. Completing level 1 leaves lockFrom alone. Score
    /// ends at 600 each time.
    /// </summary>
    [Theory]
    [InlineData(3, 0, 4, true)]
    [InlineData(1, 0, 3, false)]
    [InlineData(3, 1, 4, false)]
    public void OnlyANewLevelUnlocksAndAsksForARating(int level, int ratedBefore, int lockFrom, bool prompt)
    {
        var game = Play(level, 0, ("lockFrom", 3), ("RateUs", ratedBefore), ("Score", 500));
        Engine.Frame(0.02f);
        game.JeepGameCompleted();
        Engine.Run(1.1f);

        Assert.Equal(lockFrom, PlayerPrefs.GetInt("lockFrom"));
        Assert.Equal(prompt, game.RateUsDlg.activeSelf);
        Assert.Equal(600, PlayerPrefs.GetInt("Score"));
    }

    [Fact]
    public void HazardsAndTheLastLostTargetEndTheGame()
    {
        var game = Play(0, 1);
        Engine.Frame(0.02f);
        game.initRickShawAssets();
        // LevelFail and Fan are each pointed back at the gameplay object. Touches by untagged
        // colliders must not end the game.
        var fail = new GameObject("LevelFail").AddComponent<LevelFail>();
        fail.LevelsFail = game.gameObject;
        var fan = new GameObject("Fan").AddComponent<Fan>();
        fan.TruckGamePlay = game.gameObject;
        Touch(fail, "Untagged");
        Touch(fan, "Untagged");
        Assert.False(game.GameOverController.activeSelf);

        // Each of the three endings starts from a reset state, with the screen hidden and time
        // scale restored. The ad count must rise by one per ending.
        var ends = new Action[] { () => Touch(fail, "Player"), () => Touch(fan, "Player"), () => game.ResetTarget() };
        for (int i = 0; i < ends.Length; i++)
        {
            game.GameOverController.SetActive(false);
            Time.timeScale = 1;
            // The last target is lost only after the other TargetsPerGroup - 1. With four targets,
            // three resets happen here and the fourth, inside ends[2], ends the game.
            if (i == 2)
                for (int target = 1; target < Scenes.TargetsPerGroup; target++)
                    game.ResetTarget();
            Assert.False(game.GameOverController.activeSelf);
            ends[i]();
            Assert.True(game.GameOverController.activeSelf);
            Assert.Equal(0.000001f, Time.timeScale);
            Assert.Equal(i + 1, Ads);
        }

        // Called directly, out-of-fuel and times-up each raise their own screen.
        game.OutOfFuel();
        Assert.True(game.OutOfFuelController.activeSelf);
        game.TimesUp();
        Assert.True(game.TimesUpController.activeSelf);
    }

    [Fact]
    public void PauseMenuPausesResumesAndLoadsScenes()
    {
        var game = Play(4, 0);
        Engine.Frame(0.02f);
        // Pausing plays the button sound, shows the pause screen, sets time scale to 0.0001 and
        // asks for one ad; resuming restores scale 1.
        game.PausedClick();
        Assert.True(game.GameSounds.ButtonAudioSource.isPlaying);
        Assert.True(game.PausedController.activeSelf);
        Assert.Equal(0.0001f, Time.timeScale);
        Assert.Equal(1, Ads);
        game.ResumedClick();
        Assert.False(game.PausedController.activeSelf);
        Assert.Equal(1, Time.timeScale);

        // Restart shows loading and reloads GamePlay; Next raises SelectedTask from 4 to 5; Home
        // loads MainMenu. The ad count ends at 2, so exactly one of these three asks for an ad.
        game.RestartClick();
        Assert.True(game.loading.activeSelf);
        Assert.Equal("GamePlay", Application.loadedLevelName);
        game.NextClick();
        Assert.Equal(5, PlayerPrefs.GetInt("SelectedTask"));
        game.HomeClick();
        Assert.Equal("MainMenu", Application.loadedLevelName);
        Assert.Equal(2, Ads);
    }

    [Fact]
    public void NextStopsAtTheLastLevel()
    {
        // Level 9 is expected to be the last: Next leaves SelectedTask at 9 and the loaded scene
        // name at GamePlay.
        var game = Play(9, 0);
        Engine.Frame(0.02f);
        game.NextClick();
        Assert.Equal(9, PlayerPrefs.GetInt("SelectedTask"));
        Assert.Equal("GamePlay", Application.loadedLevelName);
    }

    [Fact]
    public void RateUsStoresTheAnswerAndOpensTheStorePage()
    {
        var game = Play(0, 0);
        Engine.Frame(0.02f);
        game.RateUsDlg.SetActive(true);
        // Rate_Us stores 1, hides the dialog and logs an OpenURL call to the market link built
        // from Application.identifier.
        game.Rate_Us();
        Assert.Equal(1, PlayerPrefs.GetInt("RateUs"));
        Assert.False(game.RateUsDlg.activeSelf);
        Assert.Contains("OpenURL market://details?id=" + Application.identifier, Log.ToString());

        game.RateUsDlg.SetActive(true);
        game.Rate_No();
        // The -1 default makes a missing key fail, so Rate_No must actually write 0.
        Assert.Equal(0, PlayerPrefs.GetInt("RateUs", -1));
        Assert.False(game.RateUsDlg.activeSelf);
    }

    [Fact]
    public void DrivingControlsReachTheRickShawAndItsCamera()
    {
        var game = Play(0, 0);
        Engine.Frame(0.02f);
        // Each call toggles between the Arrow and Steering layouts, so two calls return to arrows.
        game.ControllSwitch();
        Assert.Equal(new[] { false, true }, Shown(game.Arrow, game.Steering));
        game.ControllSwitch();
        Assert.Equal(new[] { true, false }, Shown(game.Arrow, game.Steering));

        var controller = game.SelectedRickShaw.GetComponent<RCC_CarControllerV3>();
        // The controller's handlers are private, so these calls must reach it by message; its
        // flags record each one.
        game.TgleGear();
        game.RacePressed();
        Assert.True(controller.gearToggled && controller.racePressed);
        game.RaceUnPressed();
        Assert.False(controller.racePressed);

        game.InitCameraSel();
        Assert.Same(game.SelectedRickShaw.transform, game.cameraSelection.GetComponent<RCC_Camera>().target);

        // The siren is child 3 of child 12 of the rick-shaw, and each ShowLights call flips it.
        var siren = game.SelectedRickShaw.transform.GetChild(12).GetChild(3).gameObject;
        game.ShowLights();
        Assert.True(siren.activeSelf);
        game.ShowLights();
        Assert.False(siren.activeSelf);

        game.TuKhichMeriPhoto();
        Assert.True(game.GameSounds.photoAudioSource.isPlaying);
    }

    [Fact]
    public void CargoTargetsShowTheLevelsGroupAndCountDown()
    {
        // With rick-shaw 1 at level 1, the second of the three target groups and the second icon
        // are expected. TargetText shows remaining over total, going from 4 / 4 to 3 / 4 after one
        // loss, with no game over.
        var game = Play(1, 1);
        Engine.Frame(0.02f);
        game.initRickShawAssets();
        var groups = game.SelectedRickShaw.transform.GetChild(0);
        Assert.Equal(new[] { false, true, false }, Shown(groups.GetChild(0).gameObject, groups.GetChild(1).gameObject, groups.GetChild(2).gameObject));
        Assert.Equal(new[] { false, true, false }, Shown(game.assetsIcon));
        Assert.Equal("4 / 4", game.TargetText.text);
        game.ResetTarget();
        Assert.Equal("3 / 4", game.TargetText.text);
        Assert.False(game.GameOverController.activeSelf);
    }
}
