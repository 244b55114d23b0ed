/*
 * Loops ground tiles leftward. Start collects every child and the top-right world corner, and
 * FixedUpdate slides the tiles. Update wraps any tile that has fully left the view back past the
 * right edge. LateUpdate keeps this object inside the view.
 */
using UnityEngine;

public class BackGroundMover : MonoBehaviour
{
	public float MoveSpeed = 5f;

	public int ScreenMarginAmount = 20;

	public Transform[] GroundObjects;

	public GameObject[] SkyObjects;

	private float StartPostionOutOfTheScreen;

	private Vector2 screenBoundry;

	private void Start()
	{
		screenBoundry = Camera.main.ScreenToWorldPoint(new Vector3(Screen.width, Screen.height, Camera.main.transform.position.z));
		// This is the respawn x just beyond the right edge: a boundary of 10 and a margin of 20
		// gives 30.
		StartPostionOutOfTheScreen = screenBoundry.x + ScreenMarginAmount;
		// Any GroundObjects set in the inspector are replaced by this object's children.
		GroundObjects = new Transform[base.transform.childCount];
		for (int i = 0; i < GroundObjects.Length; i++)
		{
			GroundObjects[i] = base.transform.GetChild(i);
		}
	}

	private void FixedUpdate()
	{
		for (int i = 0; i < GroundObjects.Length; i++)
		{
			GroundObjects[i].position -= base.transform.right * MoveSpeed * Time.deltaTime;
		}
	}

	private void Update()
	{
		for (int i = 0; i < GroundObjects.Length; i++)
		{
			float groundWidth = GroundObjects[i].GetComponent<Renderer>().bounds.size.x;
			// A tile wraps only after its full width is off screen. With width 8, boundary 10 and
			// margin 20, it wraps once x < -38.
			if (GroundObjects[i].position.x < 0f - groundWidth - screenBoundry.x - ScreenMarginAmount)
			{
				GroundObjects[i].position = new Vector3(StartPostionOutOfTheScreen, GroundObjects[i].position.y, 0f);
			}
		}
	}

	private void LateUpdate()
	{
		Vector3 position = base.transform.position;
		// Negating the top-right corner gives the bottom-left only when the view is centred on the
		// origin.
		position.x = Mathf.Clamp(position.x, screenBoundry.x * -1f, screenBoundry.x);
		position.y = Mathf.Clamp(position.y, screenBoundry.y * -1f, screenBoundry.y);
		base.transform.position = position;
	}
}
