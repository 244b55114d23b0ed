/*
 * Moves toward target by at most 0.1 units per frame, not scaled by time. The target defaults to
 * the scene's MainChara.
 */
using UnityEngine;

public class FallowObject : aBehaviour
{
	public Transform target;

	public bool LookAtTarget;

	private void Start()
	{
		if (target == null)
		{
			target = Object.FindObjectOfType<MainChara>().transform;
		}
	}

	private void Update()
	{
		base.transform.position = Vector3.MoveTowards(base.transform.position, target.position, 0.1f);
		if (LookAtTarget)
		{
			// Uses the vector from target to self, so the first child's x axis points away from
			// the target.
			Vector3 fromTarget = -target.position + base.transform.position;
			float angle = Mathf.Atan2(fromTarget.y, fromTarget.x) * Mathf.Rad2Deg;
			base.transform.GetChild(0).rotation = Quaternion.AngleAxis(angle, Vector3.forward);
		}
	}
}
