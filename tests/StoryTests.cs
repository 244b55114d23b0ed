/*
 * Drives the Story scene through its lines. For each line but the last, a PuseForUserInput message
 * and then a MainFire must start typing the line, and a second MainFire must finish it. After
 * that, the text box's Animator must have StartFading set, while the last line leads into Level1.
 * A second test checks that Cancel changes the scene only after the pause message.
 */
using UnityEngine;
using Xunit;

public class StoryTests : Play
{
    [Fact]
    public void EachPauseWaitsForFireThenTypesTheNextLineAndTheLastLoadsLevel1()
    {
        Start("Story");
        var lines = Find<Story_UI_Contorl>("Story").StoryText;
        Find<AnimationText>("StoryTellerTextBox").PeriodLong = 2;
        // lines[..^1] takes every line except the last, which is checked apart because it ends in
        // a scene change instead of a fade.
        foreach (var line in lines[..^1])
        {
            Run("send Story PuseForUserInput");
            Run("1 MainFire");
            Run("8");
            var shown = Text("StoryTellerTextBox");
            Assert.InRange(shown.Length, 2, 3);
            Assert.StartsWith(shown, line);
            Run("100 MainFire");
            Assert.Equal(line, Text("StoryTellerTextBox"));
            Run("200");
            Assert.True(Find<Animator>("StoryTellerTextBox").GetBool("StartFading"));
        }
        Run("send Story PuseForUserInput");
        Run("1 MainFire");
        Assert.StartsWith(Text("StoryTellerTextBox"), lines[^1]);
        Run("3");
        Assert.Equal("Level1", Scene);
    }

    [Fact]
    public void CancelOnlySkipsWhileWaiting()
    {
        Start("Story");
        Run("5 Cancel");
        Assert.Equal("Story", Scene);
        Run("send Story PuseForUserInput");
        Run("4 Cancel");
        Assert.Equal("Level1", Scene);
    }
}
