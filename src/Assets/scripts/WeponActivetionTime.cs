/*
 * Runs one bonus-weapon clock made of 8 image parts. StartWeopenEffect activates a BunsWeapon,
 * counts one activation and shows every part. For a shield, FixedUpdate hides parts as the
 * player's shield drops from 30 hit points. For other weapons it counts periods, hides parts by
 * the fraction elapsed and, at StanderActivationPeriod, deactivates the weapon, decrements the
 * ClockID item count and refreshes the UI.
 */
using UnityEngine;
using UnityEngine.UI;

public class WeponActivetionTime : MonoBehaviour
{
	public Transform ClockParts;

	private int PartsCounts = 8;

	public GameObject PlayerHandler;

	public int ClockID;

	private BunsWeapon CurrentBunsWeopnObject;

	private int PeriodCounter;

	private int NumberOfActivationPeriodCollected;

	private int oneSecond;

	private void Start()
	{
	}

	private void Update()
	{
	}

	public void StartWeopenEffect(BunsWeapon inBunsWeopnObject)
	{
		CurrentBunsWeopnObject = inBunsWeopnObject;
		// FixedUpdate does nothing while this count is 0 or less.
		NumberOfActivationPeriodCollected++;
		CurrentBunsWeopnObject.ActiveWepon();
		for (int i = 0; i < PartsCounts; i++)
		{
			ClockParts.GetChild(i).GetComponent<Image>().color = new Color(1f, 1f, 1f, 1f);
		}
	}

	private void FixedUpdate()
	{
		if (NumberOfActivationPeriodCollected <= 0)
		{
			return;
		}
		if (CurrentBunsWeopnObject.Type == BunsWeapon.SHIELD_ON)
		{
			float shieldHitPoints = PlayerHandler.GetComponent<MainChara>().ShildHitPoints;
			float shieldLeft = shieldHitPoints / 30f;
			// For example, 15 of 30 hit points gives 4 parts shown, so the first 4 are hidden.
			int partsShown = (int)Mathf.Floor(PartsCounts * shieldLeft);
			for (int i = 0; i < PartsCounts - partsShown; i++)
			{
				ClockParts.GetChild(i).GetComponent<Image>().color = new Color(1f, 1f, 1f, 0f);
			}
		}
		else
		{
			// The counter runs from 0 to 50 before resetting, so one period is 51 fixed steps.
			if (oneSecond < 50)
			{
				oneSecond++;
				return;
			}
			oneSecond = 0;
			PeriodCounter++;
			if (PeriodCounter == CurrentBunsWeopnObject.StanderActivationPeriod)
			{
				NumberOfActivationPeriodCollected--;
				CurrentBunsWeopnObject.deActiveWeopn();
				MainChara thePlayer = PlayerHandler.GetComponent<MainChara>();
				switch (ClockID)
				{
				case 0:
					thePlayer.Item0Count--;
					break;
				case 1:
					thePlayer.Item1Count--;
					break;
				case 2:
					thePlayer.Item2Count--;
					break;
				}
				thePlayer.UpdateUI();
				PeriodCounter = 0;
				// Only at completion is the last part hidden; the fraction below never reaches 1.
				ClockParts.GetChild(PartsCounts - 1).GetComponent<Image>().color = new Color(1f, 1f, 1f, 0f);
			}
			else
			{
				// With a period of 4 and a counter of 2, the fraction is 0.5, so the first 4 parts
				// are hidden.
				float periodPassed = (float)PeriodCounter / CurrentBunsWeopnObject.StanderActivationPeriod;
				int partsHidden = (int)Mathf.Floor(PartsCounts * periodPassed);
				for (int j = 0; j < partsHidden; j++)
				{
					ClockParts.GetChild(j).GetComponent<Image>().color = new Color(1f, 1f, 1f, 0f);
				}
			}
		}
	}
}
