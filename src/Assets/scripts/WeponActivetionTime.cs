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
		if (CurrentBunsWeopnObject.Type == 2)
		{
			float num = PlayerHandler.GetComponent<MainChara>().ShildHitPoints;
			float num2 = num / 30f;
			int num3 = (int)Mathf.Floor((float)PartsCounts * num2);
			for (int i = 0; i < PartsCounts - num3; i++)
			{
				ClockParts.GetChild(i).GetComponent<Image>().color = new Color(1f, 1f, 1f, 0f);
			}
		}
		else
		{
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
				MainChara component = PlayerHandler.GetComponent<MainChara>();
				switch (ClockID)
				{
				case 0:
					component.Item0Count--;
					break;
				case 1:
					component.Item1Count--;
					break;
				case 2:
					component.Item2Count--;
					break;
				}
				component.UpdateUI();
				PeriodCounter = 0;
				ClockParts.GetChild(PartsCounts - 1).GetComponent<Image>().color = new Color(1f, 1f, 1f, 0f);
			}
			else
			{
				float num4 = (float)PeriodCounter / (float)CurrentBunsWeopnObject.StanderActivationPeriod;
				int num5 = (int)Mathf.Floor((float)PartsCounts * num4);
				for (int j = 0; j < num5; j++)
				{
					ClockParts.GetChild(j).GetComponent<Image>().color = new Color(1f, 1f, 1f, 0f);
				}
			}
		}
	}
}
