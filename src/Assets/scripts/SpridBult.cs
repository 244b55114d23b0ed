using UnityEngine;

public class SpridBult : classBult
{
	private void Start()
	{
		base.Start();
		_ = base.transform.rotation.eulerAngles;
	}

	private void Update()
	{
	}

	public override void WeopenEquipRequirment()
	{
		GunnerRef.GetComponent<MainChara>().FireCoolDownLimt = 3;
	}
}
