/*
 * An enemy that carries a bomb. Sensor children call DropBoomSignleResived: "BoomSensor" detaches
 * the bomb, starts its explosion and speeds the carrier by 3, while "FrontHit" fires. The bomb's
 * Die calls CreateNewBoom, which spawns a replacement under this object, removes the speed boost
 * and re-points theBoomCarriorRef. Gear contacts damage the player, and other collisions go to the
 * base enemy handler.
 */
using UnityEngine;

public class BoomCarrior : EnamyContorl
{
	public CapsuleCollider2D BoomSenser;

	public CapsuleCollider2D AttackSenser;

	public GameObject theBoomCarriorRef;

	public GameObject theGear;

	private Vector2 boomOrginalLocion;

	public GameObject NewBoomPrefab;

	public GameObject[] ObjectsToDie;

	private void Start()
	{
		base.Start();
		// Recorded once at Start. Each new bomb is spawned here, then its local position is reset.
		boomOrginalLocion = theBoomCarriorRef.transform.position;
	}

	private void Update()
	{
	}

	public void DropBoomSignleResived(GameObject theSender)
	{
		if (theSender.name == "BoomSensor")
		{
			GetComponentInParent<Animator>().SetTrigger("DropBoom");
			// Unparenting lets the bomb stay behind while the carrier moves on.
			theBoomCarriorRef.transform.SetParent(null);
			theBoomCarriorRef.transform.GetChild(0).GetComponent<Animator>().SetTrigger("BOOM");
			GetComponentInParent<StrightMove>().travalSpeed += 3f;
		}
		else if (theSender.name == "FrontHit")
		{
			GetComponentInParent<Animator>().SetTrigger("Fire");
		}
	}

	public void CreateNewBoom()
	{
		GameObject newBoom = Object.Instantiate(NewBoomPrefab, boomOrginalLocion, Quaternion.identity, base.transform);
		newBoom.transform.localPosition = new Vector3(0f, -0.4f, 0f);
		newBoom.transform.GetChild(0).GetComponent<theBoomScript>().MotherShip = this;
		// Undoes the +3 added at the drop, so drops and respawns must come in pairs.
		GetComponentInParent<StrightMove>().travalSpeed -= 3f;
		theBoomCarriorRef = newBoom;
	}

	private void OnCollisionEnter2D(Collision2D collision)
	{
		// The Gear collider deals a flat 1 damage to the player and skips the base handler.
		if (collision.otherCollider.name == "Gear")
		{
			if (collision.gameObject.tag == "Chara")
			{
				collision.gameObject.GetComponentInParent<MainChara>().TakeHit(1);
			}
		}
		else
		{
			base.OnCollisionEnter2D(collision);
		}
	}

	public override void Die()
	{
		base.Die();
	}

	private void OnDestroy()
	{
		for (int i = 0; i < ObjectsToDie.Length; i++)
		{
			Object.Destroy(ObjectsToDie[i]);
		}
	}
}
