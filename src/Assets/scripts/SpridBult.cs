/*
 * A bullet type that sets its gunner's fire cooldown limit to 3 when equipped.
 */
using UnityEngine;

public class SpridBult : classBult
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
		GunnerRef.GetComponent<MainChara>().FireCoolDownLimt = 3;
	}
}
