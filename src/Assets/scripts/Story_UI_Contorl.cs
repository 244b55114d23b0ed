/*
 * Shows a story one line at a time. Whenever PuseForUserInput is called, it waits for a fire
 * button. It then resumes the PlayableDirector and puts the next StoryText entry into the box,
 * with the typewriter effect restarted. Cancel, or reaching the end of the text, loads Level1.
 */
using UnityEngine;
using TMPro;

public class Story_UI_Contorl : MonoBehaviour
{
    //アニメーションおわるたびに入力を受け付けて表示してゆく
    public string[] StoryText;
    public TMP_Text StoryTellerTextBox;
    public pnlLoadingController pnlLoading;

    bool WaitingForUserInput;

    public int DialogID;




    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {

        if (WaitingForUserInput)
        {
            // The flag is cleared before the next line is shown, so a held button moves the story
            // forward only once for each pause.
            if (Input.GetButton("MainFire") || Input.GetButton("ScondrayFire"))
            {
                WaitingForUserInput = false;
                GetComponent<UnityEngine.Playables.PlayableDirector>().Play();

                DisplayNextText();
            }
            if (Input.GetButton("Cancel"))
            {
                SkipStory();
            }
        }
    }

    private void FixedUpdate()
    {
        
    }

    public void PuseForUserInput() {
        WaitingForUserInput = true;
    }

    public void SkipStory()
    {
        pnlLoading.LoadingNewScene("Level1");

    }

    public void DisplayNextText()
    {
        // DialogID points to the next line. With 3 lines, showing the third sets DialogID to 3,
        // which equals Length, so Level1 loads.
        StoryTellerTextBox.text = StoryText[DialogID];
        StoryTellerTextBox.GetComponent<AnimationText>().Start();
        DialogID++;
        
        if(DialogID == StoryText.Length)
        {
            SkipStory();
        }
    }
}
