/*
 * Base class for bosses. It records the starting health and triggers "LowLife" each time a hit
 * leaves health below 20% of that value. Die triggers the death animation and stage completion,
 * and only AfterAnimationDie runs the base destruction.
 */
using UnityEngine;

public class BossContorl : EnamyContorl
{
	protected int MaxLifePoint;

	protected void Start()
	{
		MaxLifePoint = HelthPoints;
		base.Start();
	}

	private void Update()
	{
	}

	protected override void BultHitMe(classBult theBult)
	{
		base.BultHitMe(theBult);
		Debug.LogError("I AM HERE " + HelthPoints + "/" + MaxLifePoint + " = " + (int)((float)HelthPoints / MaxLifePoint));
		// For example, 19 of 100 gives 0.19, which is below 0.2.
		if ((float)HelthPoints / MaxLifePoint < 0.2f)
		{
			GetComponent<Animator>().SetTrigger("LowLife");
		}
	}

	public override void Die()
	{
		Hitable = false;
		Object.FindObjectOfType<MainChara>().StageCompletedTrigger();
		GetComponent<Animator>().SetTrigger("Die");
	}

	public void AfterAnimationDie()
	{
		base.Die();
	}
}
