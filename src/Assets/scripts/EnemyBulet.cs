/*
 * An enemy bullet that damages the player on contact and then destroys itself.
 */
using UnityEngine;

public class EnemyBulet : classBult
{
	private void Start()
	{
		base.Start();
	}

	private void Update()
	{
	}

	public void OnCollisionEnter2D(Collision2D collision)
	{
		// This only counts a Chara-tagged object on layer 6. reduceLifeBy(HP) brings HP to 0,
		// which destroys the bullet.
		if (collision.gameObject.tag == "Chara" && collision.gameObject.layer == 6)
		{
			collision.gameObject.GetComponentInParent<MainChara>().TakeHit(DamageDoing);
			reduceLifeBy(HP);
		}
	}
}
