/*
 * Drives the tutorial dialog. Submit, or cmdNextTip, shows StepsText[StepID] and advances the
 * step. After the last step StepID becomes -1, and the next press closes the canvas and enables
 * spawning. Cancel, or cmdSkip, shows a farewell and jumps straight to -1.
 */
using TMPro;
using UnityEngine;

public class GameHelp : MonoBehaviour
{
	public int StepID;

	public TMP_Text MsgText;

	public string[] StepsText;

	public Canvas HelpCanvas;

	public TMP_Text NextButton;

	public TMP_Text SkipButton;

	public LevelContorl TheLevelContorl;

	private void Start()
	{
	}

	private void Update()
	{
		if (Input.GetButtonDown("Submit"))
		{
			cmdNextTip();
		}
		if (Input.GetButtonDown("Cancel"))
		{
			cmdSkip();
		}
	}

	public void cmdNextTip()
	{
		if (StepID == 0)
		{
			NextButton.text = "Done, Next?";
			SkipButton.text = "I had enough, Thank you.";
		}
		else if (StepID == -1)
		{
			CloseTheHelpObject();
			return;
		}
		WriteMessage();
		// With 5 steps, texts 0 to 4 are shown and then StepID becomes -1.
		if (StepID < StepsText.Length - 1)
		{
			StepID++;
		}
		else
		{
			StepID = -1;
		}
		// After step 8's text is shown, StepID is 9, so the weapon selector is placed.
		if (StepID == 9)
		{
			TheLevelContorl.PlaceWeoponSelector(1);
		}
	}

	public void cmdSkip()
	{
		WriteMessage("No Problem, Good Luck my boy.");
		NextButton.text = "OK";
		SkipButton.text = "";
		SkipButton.gameObject.SetActive(value: false);
		StepID = -1;
	}

	private void WriteMessage(string MsgToShow = "")
	{
		if (MsgToShow == "")
		{
			MsgText.text = StepsText[StepID];
		}
		else
		{
			MsgText.text = MsgToShow;
		}
		// Restarts the text animation so the new message plays from the beginning.
		MsgText.GetComponent<AnimationText>().Start();
	}

	private void CloseTheHelpObject()
	{
		TheLevelContorl.SpownOn = true;
		HelpCanvas.gameObject.SetActive(value: false);
	}
}
