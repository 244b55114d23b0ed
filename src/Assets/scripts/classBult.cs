/*
 * Base class for bullets. LateUpdate destroys a bullet once it is more than 5 units past any view
 * edge. FixedUpdate schedules destruction after lifeTime seconds. reduceLifeBy lowers HP and
 * destroys the bullet at zero or below.
 */
using UnityEngine;

public class classBult : MonoBehaviour
{
	public GameObject GunnerRef;

	public int DamageDoing = 1;

	public int HP = 1;

	public int WeaponeEquipedToType;

	public float lifeTime = 2f;

	private Vector2 screenBoundry;

	protected void Start()
	{
		// Caches the top-right world corner; the edge test treats the view as centred on the
		// origin.
		screenBoundry = Camera.main.ScreenToWorldPoint(new Vector3(Screen.width, Screen.height, Camera.main.transform.position.z));
	}

	private void Update()
	{
	}

	private void FixedUpdate()
	{
		if (lifeTime > 0f)
		{
			Object.Destroy(base.gameObject, lifeTime);
		}
	}

	public int reduceLifeBy(int reduceAmount)
	{
		HP -= reduceAmount;
		if (HP <= 0)
		{
			Object.Destroy(base.gameObject);
		}
		// Returns the remaining HP, which may be negative.
		return HP;
	}

	private void LateUpdate()
	{
		if (Mathf.Abs(base.transform.position.y) > screenBoundry.y + 5f || Mathf.Abs(base.transform.position.x) > screenBoundry.x + 5f)
		{
			Object.Destroy(base.gameObject);
		}
	}

	/// <summary>
	/// Subclasses set the gunner's fire cooldown limit here.
	/// </summary>
	public virtual void WeopenEquipRequirment()
	{
	}
}
