/*
 * A sensor that reports player contact (layer 6, tag "Chara") to MotherShip's BoomCarrior. It
 * passes itself so its name selects the reaction.
 */
using UnityEngine;

public class PlayerEnterDetect : MonoBehaviour
{
	public GameObject MotherShip;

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
			MotherShip.GetComponent<BoomCarrior>().DropBoomSignleResived(base.gameObject);
		}
	}
}
