/*
 * Base mover that shifts the object by qDirection·travalSpeed per second, subtracting while
 * LeftMove is true. Subclasses use these fields for their own motion.
 */
using UnityEngine;

public class aBehaviour : MonoBehaviour
{
	public Vector3 qDirection;

	public float travalSpeed;

	public bool LeftMove = true;

	private void Start()
	{
	}

	private void Update()
	{
		if (LeftMove)
		{
			base.transform.position -= qDirection * travalSpeed * Time.deltaTime;
		}
		else
		{
			base.transform.position += qDirection * travalSpeed * Time.deltaTime;
		}
	}
}
