/*
 * Bounces the object up and down inside the camera view while inAvoiding is set, moving 0.5 units
 * per physics step and turning 10 units short of each edge. It assumes the view is centred on y =
 * 0.
 */
using UnityEngine;

public class Avoider : aBehaviour
{
	public Collider2D MySenseor;

	public bool inAvoiding;

	private Vector2 screenBoundry;

	/// <summary>
	/// This is true while climbing back up. Each branch below flips it once the matching edge limit
	/// is reached.
	/// </summary>
	private bool ReachBottom;

	private void Start()
	{
		screenBoundry = Camera.main.ScreenToWorldPoint(new Vector3(Screen.width, Screen.height, Camera.main.transform.position.z));
	}

	private void Update()
	{
	}

	private void FixedUpdate()
	{
		if (!inAvoiding)
		{
			return;
		}
		if (base.transform.position.y > 0f - screenBoundry.y + 10f && !ReachBottom)
		{
			base.transform.position = new Vector3(base.transform.position.x, base.transform.position.y - 0.5f, base.transform.position.z);
		}
		else
		{
			ReachBottom = true;
		}
		if (base.transform.position.y < screenBoundry.y - 10f && ReachBottom)
		{
			base.transform.position = new Vector3(base.transform.position.x, base.transform.position.y + 0.5f, base.transform.position.z);
		}
		else
		{
			ReachBottom = false;
		}
	}
}
