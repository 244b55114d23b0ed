/*
 * Moves horizontally by qDirection.x while its vertical speed follows waveHight·sin(x /
 * wavePeriod), so the path undulates with position. LateUpdate keeps y inside the view.
 */
using UnityEngine;

public class WaveMove : aBehaviour
{
	public float waveHight = 5f;

	public float wavePeriod = 6f;

	private Vector2 screenBoundry;

	private void Start()
	{
		screenBoundry = Camera.main.ScreenToWorldPoint(new Vector3(Screen.width, Screen.height, Camera.main.transform.position.z));
	}

	private void Update()
	{
		// At x = 0 there is no vertical drift. At x ≈ 9.42 with period 6, sin gives 1, so the
		// vertical factor is 5.
		Vector3 waveDirection = new Vector3(qDirection.x, waveHight * Mathf.Sin(base.transform.position.x / wavePeriod), 0f);
		if (LeftMove)
		{
			base.transform.position -= waveDirection * travalSpeed * Time.deltaTime;
		}
		else
		{
			base.transform.position += waveDirection * travalSpeed * Time.deltaTime;
		}
	}

	private void LateUpdate()
	{
		Vector3 position = base.transform.position;
		// Assumes the view is centred on y = 0.
		position.y = Mathf.Clamp(position.y, screenBoundry.y * -1f, screenBoundry.y);
		base.transform.position = position;
	}
}
