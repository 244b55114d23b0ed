/*
 * Checks the system settings panel from the main menu: volume sliders, difficulty, controller
 * type, and the Ok, close and reset paths. Mixer reads an exposed parameter from the panel's audio
 * mixer, so each slider is checked both on its text and on the sound. The panel is opened with
 * PauseGame before each check.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class SettingsTests : Play
{
    static float Mixer(string exposed)
    {
        Find<UI_Contorler>("Canvas").pnlSystemSetting.GetComponent<SystmSettingContorl>().TheAudioMixter.GetFloat(exposed, out var v);
        return v;
    }

    [Fact]
    public void SlidersShowPercentAndSetTheMixer()
    {
        Start("MainMun");
        Press("PauseGame");
        // A slider at -40 shows 50.0% and one at -80 shows 0.0%, and each sets its mixer value to
        // the same number.
        Find<Slider>("sldMaster").value = -40;
        Find<Slider>("sldSFX").value = -80;
        Assert.Equal("50.0%", Text("txtMasterValue"));
        Assert.Equal("0.0%", Text("txtSFXValue"));
        Assert.Equal(-40, Mixer("MasterValume"));
        Assert.Equal(-80, Mixer("SFXValume"));
    }

    [Fact]
    public void DifficultyAndControllerTypeStopAtTheirEnds()
    {
        Start("MainMun");
        Press("PauseGame");
        foreach (var level in new[] { "hard", "extrem", "extrem" })
        {
            // PassaiveON raises the difficulty and ScondrayFire lowers it, both stopping at the
            // end without wrapping.
            Press("PassaiveON");
            Assert.Equal(level, Text("lblDiffecality"));
        }
        foreach (var level in new[] { "hard", "normal", "easy", "easy" })
        {
            Press("ScondrayFire");
            Assert.Equal(level, Text("lblDiffecality"));
        }
        foreach (var (command, type, shown, hidden) in new[] {
            ("cmdControllerTypeSelectUp", "Joystick", "pnlJoisticControl", "pnlKeyboardControl"),
            ("cmdControllerTypeSelectUp", "Joystick", "pnlJoisticControl", "pnlKeyboardControl"),
            ("cmdControllerTypeSelectDown", "Keyboard", "pnlKeyboardControl", "pnlJoisticControl"),
            ("cmdControllerTypeSelectDown", "Keyboard", "pnlKeyboardControl", "pnlJoisticControl") })
        {
            // The controller type shows one control panel and hides the other, and it too stops at
            // its ends.
            Run("send pnlSystemSetting " + command);
            Assert.Equal(type, Text("lblControllerType"));
            Assert.NotNull(Find(shown));
            Assert.Null(Find(hidden));
        }
    }

    [Fact]
    public void OkSavesCancelRestoresResetClears()
    {
        Start("MainMun");
        Press("PauseGame");
        Find<Slider>("sldMusic").value = -40;
        // Submit saves: one raise from the default stores HardnessLevel 2, with the music volume
        // at -40.
        Press("PassaiveON");
        Press("Submit");
        Assert.Null(Find("pnlSystemSetting"));
        Assert.Equal(2, PlayerPrefs.GetInt("HardnessLevel"));
        Assert.Equal(-40, PlayerPrefs.GetFloat("AudioMusicVol"));

        Press("PauseGame");
        var music = Find<Slider>("sldMusic");
        music.value = -80;
        // Closing with PauseGame drops the unsaved -80 and puts slider and mixer back to the saved
        // -40.
        Press("PauseGame");
        Assert.Null(Find("pnlSystemSetting"));
        Assert.Equal(-40, music.value);
        Assert.Equal(-40, Mixer("MusicValume"));

        Press("PauseGame");
        // Cancel resets music to 0 and difficulty to normal without saving, so a new menu shows
        // hard and 50.0% again.
        Press("Cancel");
        Assert.Equal(0, music.value);
        Assert.Equal("normal", Text("lblDiffecality"));

        Start("MainMun");
        Press("PauseGame");
        Assert.Equal("hard", Text("lblDiffecality"));
        Assert.Equal("50.0%", Text("txtMusicValue"));
    }
}
