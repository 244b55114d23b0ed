/*
 * Scrolls the first NumberOfGroundObjects children of this object left each frame. Once a child
 * passes x = -ScreenExit_X_Location, it is moved back to the position that GroundImage's last
 * child had at Start.
 */
using UnityEngine;

public class BackGroundContorl : MonoBehaviour
{
	public int NumberOfGroundObjects = 3;

	public float MoveSpeed = 5f;

	public int ScreenExit_X_Location = 100;

	public GameObject aCloud;

	public GameObject GroundImage;

	private GameObject[] Clouds;

	private Vector3 startPos;

	private void Start()
	{
		// This is a cached copy, so later moves of that child do not change the respawn point.
		startPos = GroundImage.transform.GetChild(NumberOfGroundObjects - 1).position;
	}

	private void Update()
	{
		for (int i = 0; i < NumberOfGroundObjects; i++)
		{
			base.transform.GetChild(i).position -= base.transform.right * MoveSpeed * Time.deltaTime;
			if (base.transform.GetChild(i).position.x < -ScreenExit_X_Location)
			{
				base.transform.GetChild(i).position = startPos;
			}
		}
	}
}
