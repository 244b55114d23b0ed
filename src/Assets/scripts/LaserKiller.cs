/*
 * An enemy whose "Liazer" collider deals 2 damage to the player. Other collisions go to the base
 * handler, and it dies with a BoomCloudSize of 15.
 */
using UnityEngine;

public class LaserKiller : EnamyContorl
{
	private void Start()
	{
	}

	private void Update()
	{
	}

	private void OnCollisionEnter2D(Collision2D collision)
	{
		if (collision.otherCollider.name == "Liazer")
		{
			if (collision.gameObject.tag == "Chara")
			{
				collision.gameObject.GetComponentInParent<MainChara>().TakeHit(2);
			}
		}
		else
		{
			base.OnCollisionEnter2D(collision);
		}
	}

	public override void Die()
	{
		BoomCloudSize = 15;
		base.Die();
	}
}
