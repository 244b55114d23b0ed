/*
 * Pans the camera sideways with the arrow keys at speed units per second. It stops at clampLeft
 * and clampRight and logs the starting x while Space is held.
 */
using UnityEngine;

public class CamerController : MonoBehaviour
{
	public float speed;

	public float clampLeft;

	public float clampRight;

	private float cameraX;

	private void Start()
	{
		// The start x is only used by the debug log.
		cameraX = base.transform.position.x;
	}

	private void Update()
	{
		if (Input.GetKey(KeyCode.RightArrow) && base.transform.position.x < clampRight)
		{
			base.transform.Translate(new Vector3(speed * Time.deltaTime, 0f, 0f));
		}
		if (Input.GetKey(KeyCode.LeftArrow) && base.transform.position.x > clampLeft)
		{
			base.transform.Translate(new Vector3((0f - speed) * Time.deltaTime, 0f, 0f));
		}
		if (Input.GetKey(KeyCode.Space))
		{
			Debug.Log(cameraX);
		}
	}
}
