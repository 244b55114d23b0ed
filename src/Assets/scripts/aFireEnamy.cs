/*
 * An enemy gun. While FireOnRate is set, every FireRate fixed steps it spawns FireBult at each
 * FireGun transform, gives the bullet BultSpeed and puts it on layer 3.
 */
using UnityEngine;

public class aFireEnamy : MonoBehaviour
{
	public int FireRate = 10;

	/// <summary>
	/// Starting at 5 makes the first volley come sooner: with a rate of 10, it fires after 5 steps.
	/// </summary>
	private int FirePeriod = 5;

	public int BultSpeed = 5;

	public bool FireOnRate = true;

	public classBult FireBult;

	public GameObject[] FireGun;

	private void Start()
	{
	}

	private void Update()
	{
	}

	private void FixedUpdate()
	{
		if (FireOnRate)
		{
			FirePeriod++;
			if (FirePeriod >= FireRate)
			{
				FireGuns();
				FirePeriod = 0;
			}
		}
	}

	private void FireGuns()
	{
		for (int i = 0; i < FireGun.Length; i++)
		{
			classBult aBult = Object.Instantiate(FireBult, FireGun[i].transform.position, FireGun[i].transform.rotation);
			// The FireBult prefab must carry a BultMove component.
			aBult.GetComponent<BultMove>().travalSpeed = BultSpeed;
			aBult.gameObject.layer = 3;
		}
	}
}
