/*
 * A bomb that damages the player by 50 minus twice the contact distance, with a floor of 0. Die
 * requests a replacement from MotherShip before destroying itself. PlayBoomSound plays through
 * LevelContorl's extra SFX source.
 */
using UnityEngine;

public class theBoomScript : MonoBehaviour
{
	public AudioClip BoomSound;

	public BoomCarrior MotherShip;

	private void Start()
	{
	}

	private void Update()
	{
	}

	private void OnCollisionEnter2D(Collision2D col)
	{
		if (col.gameObject.layer == 6 && col.gameObject.tag == "Chara")
		{
			// A contact 10 units away gives a distance of 20 and 30 damage; at 25 units or more
			// the damage is 0.
			float distance = Vector2.Distance(col.contacts[0].point, base.transform.position) * 2f;
			Debug.LogError("Destance = " + ((int)distance).ToString());
			if ((int)distance > 50)
			{
				distance = 50f;
			}
			col.gameObject.GetComponentInParent<MainChara>().TakeHit(50 - (int)distance);
		}
	}

	public void Die()
	{
		// MotherShip must be set, as CreateNewBoom does when it spawns a bomb.
		MotherShip.CreateNewBoom();
		Object.Destroy(base.gameObject);
	}

	public void PlayBoomSound()
	{
		LevelContorl levelContorl = Object.FindObjectOfType<LevelContorl>();
		levelContorl.SFX_ExtraMouth.clip = BoomSound;
		levelContorl.SFX_ExtraMouth.Play();
	}
}
