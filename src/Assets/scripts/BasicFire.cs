/*
 * A basic bullet type that sets its gunner's fire cooldown limit to 5 when equipped.
 */
using UnityEngine;

public class BasicFire : classBult
{
	private void Start()
	{
		base.Start();
	}

	private void Update()
	{
	}

	public override void WeopenEquipRequirment()
	{
		GunnerRef.GetComponent<MainChara>().FireCoolDownLimt = 5;
	}
}
