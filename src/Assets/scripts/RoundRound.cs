/*
 * Slides along its own right axis at CircalRadious units per second, backwards when ClockWise is
 * false. It does not rotate the transform.
 */
using UnityEngine;

public class RoundRound : StrightMove
{
	public bool ClockWise = true;

	public float CircalRadious;

	private void Start()
	{
	}

	private void Update()
	{
		if (ClockWise)
		{
			base.transform.position += base.transform.right * CircalRadious * Time.deltaTime;
		}
		else
		{
			base.transform.position -= base.transform.right * CircalRadious * Time.deltaTime;
		}
	}
}
