/*
 * Plays a typewriter effect on a TextMeshPro field. Start takes the field's current text, clears
 * the field and resets the counters. FixedUpdate then adds one character at a time until the text
 * is complete. After a fixed wait it fires the Animator trigger "StartFading". Start is public, so
 * code that replaces the text can call it to run the effect again from the beginning.
 */
using UnityEngine;
using TMPro;

public class AnimationText : MonoBehaviour
{
    /// <summary>
    /// The number of fixed steps that pass before each character is added. With the value 1, the
    /// counter goes from 0 to 1 on one call and resets and writes on the next, so a character
    /// appears every second FixedUpdate. With 0, a character appears on every step.
    /// </summary>
    public int PeriodLong = 1;
    /// <summary>
    /// This holds the full text taken in Start. It stays null when no text control is assigned, and
    /// that stops FixedUpdate from writing anything.
    /// </summary>
    private string theTextToBePlayed;
    /// <summary>
    /// Both phases use this counter: the delay between characters and the wait before the fade. It
    /// is reset to 0 when the writing phase ends.
    /// </summary>
    private int PeriodCount;
    private int CurrentLetterToWrite;
     private bool TextAnimation = true;
    private bool StartFadeOut;
    //一行を描き終わってからフェードアウトが始まるまでの時間
    private const int BEFORE_FADEOUT_TIME = 200;


    public TMP_Text theTextControl;

    // Start is called before the first frame update
    public void Start()
    {
        if (theTextControl != null)
        {
            // The text is taken before the field is cleared, so the visible text grows from empty
            // back to the authored string.
            theTextToBePlayed = theTextControl.text;
            theTextControl.text = "";
        }
        PeriodCount = 0;
        CurrentLetterToWrite = 0;
        TextAnimation = true;
        StartFadeOut = false;
    }

    // Update is called once per frame
    void Update()
    {

    }



    private void FixedUpdate()
    {
        if (TextAnimation)
        {
            if (PeriodCount < PeriodLong)
            {
                PeriodCount++;
            }
            else
            {
                PeriodCount = 0;
                if (theTextToBePlayed != null)
                {
                    string nextLetter = theTextToBePlayed.Substring(CurrentLetterToWrite, 1);
                    // A space is joined to the character after it, so it doesn't cost a delay of
                    // its own. For "a b", the first write adds "a" and the second adds " b", which
                    // takes two writes instead of three.
                    if (nextLetter == " " && CurrentLetterToWrite + 1 < theTextToBePlayed.Length)
                    {
                        nextLetter = theTextToBePlayed.Substring(CurrentLetterToWrite, 2);
                        CurrentLetterToWrite++;
                    }
                    theTextControl.text = theTextControl.text + nextLetter;
                    CurrentLetterToWrite++;

                    // When the index reaches the end, the writing phase stops and the wait before
                    // the fade begins, with the counter starting again from zero.
                    if (CurrentLetterToWrite >= theTextToBePlayed.Length)
                    {
                        PeriodCount = 0;
                        TextAnimation = false;
                        StartFadeOut = true;
                    }
                }
            }
        }
        else if (StartFadeOut)
        {
            // This waits BEFORE_FADEOUT_TIME (200) fixed steps after the last character before the
            // fade animation is triggered. The trigger is sent once, because StartFadeOut is
            // cleared right away.
            if(PeriodCount < BEFORE_FADEOUT_TIME)
            {
                PeriodCount++;
            }
            else
            {
                GetComponent<Animator>().SetTrigger("StartFading");
                StartFadeOut = false;
                PeriodCount = 1;
            }
        }

    }
}
