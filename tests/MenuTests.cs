/*
 * Builds the menu scene and checks the environment buttons. The three buttons write 1, 2 and 0 to
 * the Jungle key, and the first is also checked to open level selection. CloseDialogue hides the
 * menu and shows the auto and 3D vehicle selection objects again.
 */
using StandIn;
using UnityEngine;
using Xunit;

/// <summary>The environment selection menu.</summary>
public class MenuTests : HostTest
{
    [Fact]
    public void EnvironmentButtonsStoreJungleAndShowLevelSelection()
    {
        var menu = Scenes.BuildMenu();
        Engine.Frame(0.02f);
        Assert.False(menu.LevelSelection.activeSelf || menu.SelectionScene.activeSelf);
        Assert.False(menu.RotationObj.activeSelf || menu.VehicleSelection3D.activeSelf);

        menu.SnowEnvSelectButtonOnClick();
        Assert.Equal(1, PlayerPrefs.GetInt("Jungle"));
        Assert.True(menu.LevelSelection.activeSelf);
        menu.MountainSelection();
        Assert.Equal(2, PlayerPrefs.GetInt("Jungle"));
        menu.GreenEnvSelectButtonOnClick();
        // The -1 default shows that 0 was written, not merely absent.
        Assert.Equal(0, PlayerPrefs.GetInt("Jungle", -1));

        menu.AutoSelection.SetActive(false);
        menu.CloseDialogue();
        Assert.False(menu.gameObject.activeSelf);
        Assert.True(menu.AutoSelection.activeSelf && menu.RotationObj.activeSelf && menu.VehicleSelection3D.activeSelf);
    }
}
