/*
 * Checks that the main menu's commands open their scenes through the loading panel, and that an
 * open settings panel keeps the menu keys from loading anything.
 */
using UnityEngine.UI;
using Xunit;

public class MainMenuTests : Play
{
    [Theory]
    [InlineData("1 ScondrayFire", "Story")]
    [InlineData("1 GunControl", "Upgrade")]
    [InlineData("send Canvas cmdArcadeModeStart", "Level1")]
    public void MenuLoadsItsScenesThroughTheLoadingPanel(string command, string scene)
    {
        Start("MainMun");
        Run(command);
        var slider = Find<Slider>("sldLoading");
        // Two frames in, the scene is still the menu and the loading slider is between 0.3 and
        // 0.9; two more and the new scene is active.
        Run("2");
        Assert.Equal("MainMun", Scene);
        Assert.InRange(slider.value, 0.3f, 0.9f);
        Run("2");
        Assert.Equal(scene, Scene);
    }

    [Fact]
    public void OpenSettingsPanelTakesTheMenuKeys()
    {
        Start("MainMun");
        Assert.Null(Find("pnlSystemSetting"));
        Press("PauseGame");
        Assert.NotNull(Find("pnlSystemSetting"));
        // With the settings panel open, the keys that load Story and Upgrade do nothing.
        Press("ScondrayFire");
        Press("GunControl");
        Run("5");
        Assert.Equal("MainMun", Scene);
        Assert.Null(Find("pnlLoading"));
    }
}
