/*
 * Moves a bullet along its own x axis at travalSpeed units per second, backwards when moveToRight
 * is false.
 */
using UnityEngine;

public class BultMove : MonoBehaviour
{
	public float travalSpeed;

	public bool moveToRight = true;

	private void Start()
	{
	}

	private void Update()
	{
		if (moveToRight)
		{
			base.transform.Translate(Vector3.right * travalSpeed * Time.deltaTime);
		}
		else
		{
			base.transform.Translate(-Vector3.right * travalSpeed * Time.deltaTime);
		}
	}
}
