/*
 * Lets another component or event destroy this object through killMe.
 */
using UnityEngine;

public class kill : MonoBehaviour
{
	private void Start()
	{
	}

	private void Update()
	{
	}

	public void killMe()
	{
		Object.Destroy(base.gameObject);
	}
}
