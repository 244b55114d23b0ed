/*
 * A laser bullet pinned each frame to the player's theHugeGun position. KillMe destroys it, and
 * equipping sets the fire cooldown limit to 15.
 */
using UnityEngine;

public class LiasrBult : classBult
{
	private void Start()
	{
		base.Start();
	}

	private void Update()
	{
		base.transform.position = GunnerRef.GetComponent<MainChara>().theHugeGun.transform.position;
	}

	private void LateUpdate()
	{
	}

	public void KillMe()
	{
		Object.Destroy(base.gameObject);
	}

	public override void WeopenEquipRequirment()
	{
		GunnerRef.GetComponent<MainChara>().FireCoolDownLimt = 15;
	}
}
