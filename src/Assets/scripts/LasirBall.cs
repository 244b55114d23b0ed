/*
 * A boss with no behaviour of its own; Start runs only the BossContorl setup.
 */
using UnityEngine;

public class LasirBall : BossContorl
{
	private void Start()
	{
		base.Start();
	}

	private void Update()
	{
	}
}
