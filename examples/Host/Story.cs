// The Story scene: Story_UI_Contorl with the timeline's director, the story teller's text box (typed by
// AnimationText) and the loading panel. The timeline's pause signal is `send Story PuseForUserInput`.
using UnityEngine;
using UnityEngine.Playables;

public static partial class Scenes
{
    static void Story()
    {
        MainCamera();
        // Only the camera and this canvas are roots; everything else switches on with the canvas.
        var canvas = New("Canvas");
        var box = Typed("StoryTellerTextBox", canvas, "...");
        var story = Add<Story_UI_Contorl>("Story", canvas);
        story.gameObject.AddComponent<PlayableDirector>();
        story.StoryText = new[] { "The gears came from the sky.", "One biogun was left to stop them.", "Now it is your turn." };
        story.StoryTellerTextBox = box;
        story.pnlLoading = Loading(canvas);
    }
}
