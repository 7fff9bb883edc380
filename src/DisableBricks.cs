using System.Collections;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Hides the opponent's active bricks for m_BonusDuration seconds, then shows only those it hid.
/// </summary>
public class DisableBricks : Bonus
{
	[SerializeField]
	private float m_BonusDuration = 3;
	private WaitForSeconds m_Wait;

	void Start()
	{
		m_Wait = new WaitForSeconds(m_BonusDuration);
	}
	IEnumerator BonusTime()
	{
		Transform bricks = _player.transform;
		HashSet<GameObject> disabled = new HashSet<GameObject>();
		int size = bricks.childCount;
		for (int i = 0; i < size; ++i)
		{
			Brick b = bricks.GetChild(i).GetComponent<Brick>();
			if (b != null && b.gameObject.activeInHierarchy)
			{
				b.gameObject.SetActive(false);
				// Only bricks this bonus hid are remembered, so bricks already destroyed stay
				// gone.
				disabled.Add(b.gameObject);
			}
		}
		yield return m_Wait;
		foreach (GameObject o in disabled)
		{
			o.SetActive(true);
		}
		Destroy(gameObject);
	}
	public override void Activate(Raquette r)
	{
		if (GameManager.GetPlayerId(r) == 0)
		{
			_player = GameManager.RightBricks.gameObject;
		}
		else
		{
			_player = GameManager.LeftBricks.gameObject;
		}
		StartCoroutine(BonusTime());
		// The pickup is hidden instead of destroyed because the coroutine runs on this object and
		// would stop with it; it is destroyed when the coroutine ends.
		GetComponent<Renderer>().enabled = false;
		GetComponent<Collider>().enabled = false;
		transform.GetChild(0).GetComponent<Renderer>().enabled = false;
	}
}
