/*
 * An electric weapon that follows the player's passive-fire object when it is that object, or the
 * secondary weapon part otherwise. Public methods toggle the player's Hitable flag and destroy the
 * weapon. Equipping it sets the fire cooldown limit to 50.
 */
using UnityEngine;

public class ElectroBult : classBult
{
	private void Start()
	{
		base.Start();
	}

	private void Update()
	{
		if (GunnerRef.GetComponent<MainChara>().PassiveFire == this)
		{
			base.transform.position = GunnerRef.GetComponent<MainChara>().PassiveFire.transform.position;
		}
		else
		{
			base.transform.position = GunnerRef.GetComponent<MainChara>().SecondryWeopnPart.transform.position;
		}
	}

	public void ReturnHitable()
	{
		GunnerRef.GetComponent<MainChara>().Hitable = true;
	}

	public void HitableFalse()
	{
		GunnerRef.GetComponent<MainChara>().Hitable = false;
	}

	public void KillMe()
	{
		Object.Destroy(base.gameObject);
	}

	public override void WeopenEquipRequirment()
	{
		GunnerRef.GetComponent<MainChara>().FireCoolDownLimt = 50;
	}
}
