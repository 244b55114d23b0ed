/*
 * Gear boss behaviour driven by fixed steps. Every 100 steps it fires small gear type 2. Every
 * IntervalLong + 1 steps it earns random points scaled by remaining health and spends them on the
 * costliest affordable action: huge gear (10), charge (5), or guard plus one gear (2). Lower
 * health shortens the interval and slows the animator. Other methods set charge damage, fire the
 * main bullet and play sounds.
 */
using System.Collections.Generic;
using UnityEngine;

public class GearBossController : BossContorl
{
	public GameObject MainFireBult;

	public GameObject[] SecondryGearAttack;

	public AudioClip AssampleSound;

	public AudioClip ArmedHit;

	private List<int> ActionPerformed = new List<int>();

	private Animator TheBoss;

	private int ActionTime;

	private int IntervalLong = 300;

	private int GearFirePeriod;

	public int PointsToSpend;

	private const int FIRE_NORMAL_GEAR = 1;

	private const int FIRE_HUGE_GEAR = 10;

	private const int GARD_ON = 2;

	private const int CHARGE_ATTACK = 5;

	private void Start()
	{
		base.Start();
		TheBoss = GetComponent<Animator>();
	}

	private void FixedUpdate()
	{
		// This timer is independent of ActionTime. SecondryGearAttack needs at least 3 entries for
		// index 2.
		GearFirePeriod++;
		if (GearFirePeriod == 100)
		{
			GearFirePeriod = 0;
			FireSmallGears(2);
		}
		if (ActionTime < IntervalLong)
		{
			ActionTime++;
			return;
		}
		ActionTime = 0;
		if (HelthPoints > 90)
		{
			// The integer Random.Range excludes its maximum, so this always adds 2. The
			// lower-health branches add 3–4, 4–6 and 6–8.
			PointsToSpend += Random.Range(2, 3);
		}
		else if (HelthPoints > 70)
		{
			PointsToSpend += Random.Range(3, 5);
		}
		else if (HelthPoints > 50)
		{
			PointsToSpend += Random.Range(4, 7);
			// The shorter interval and slower animator persist even if health rises again.
			IntervalLong = 250;
		}
		else
		{
			PointsToSpend += Random.Range(6, 9);
			GetComponent<Animator>().speed = 0.8f;
			IntervalLong = 180;
		}
		// With 7 points the boss charges (cost 5) and keeps 2 for the next interval.
		if (PointsToSpend >= FIRE_HUGE_GEAR)
		{
			PointsToSpend -= FIRE_HUGE_GEAR;
			FireHugeGear();
		}
		else if (PointsToSpend >= CHARGE_ATTACK)
		{
			PointsToSpend -= CHARGE_ATTACK;
			CharageAttack();
		}
		else if (PointsToSpend >= GARD_ON)
		{
			FireSmallGears();
			GardON();
			PointsToSpend -= GARD_ON;
		}
		else if (PointsToSpend > FIRE_NORMAL_GEAR)
		{
			FireSmallGears();
			FireSmallGears();
			FireSmallGears();
			PointsToSpend--;
		}
	}

	private void FireSmallGears(int GearID = -1)
	{
		if (GearID == -1)
		{
			GearID = Random.Range(0, SecondryGearAttack.Length);
		}
		// Small gears spawn at the fourth child's position.
		Vector3 position = base.transform.GetChild(3).position;
		Object.Instantiate(SecondryGearAttack[GearID], position, Quaternion.identity);
	}

	private void FireHugeGear()
	{
		GetComponent<Animator>().SetTrigger("Fire");
	}

	private void GardON()
	{
		GetComponent<Animator>().SetTrigger("Gard");
	}

	private void CharageAttack()
	{
		GetComponent<Animator>().SetTrigger("Charage");
	}

	private void MainFire()
	{
		Object.Instantiate(MainFireBult, base.transform.position, base.transform.rotation);
	}

	private void PlayAssambleSound()
	{
		MyMouth.clip = AssampleSound;
		MyMouth.Play();
	}

	private void CharageUP()
	{
		// The charge deals 4 until ChargeDown resets it to 1.
		HittingDamage = 4;
	}

	private void ChargeDown()
	{
		HittingDamage = 1;
	}

	private void OnCollisionEnter2D(Collision2D collision)
	{
		// A hit on the "Armed" collider only plays a sound and skips base damage handling.
		if (collision.otherCollider.name == "Armed")
		{
			MyMouth.clip = ArmedHit;
			MyMouth.Play();
		}
		else
		{
			base.OnCollisionEnter2D(collision);
		}
	}
}
