/*
 * Pickup that reactivates one random inactive brick in the collecting player's own group. It has
 * no timed effect, so it destroys itself at once.
 */
using System.Collections.Generic;
using UnityEngine;

public class RestoreBrick : Bonus
{
	private void BonusActivation()
	{
		Transform bricks = _player.transform;
		HashSet<GameObject> disabled = new HashSet<GameObject>();
		int size = bricks.childCount;
		for (int i = 0; i < size; ++i)
		{
			Brick b = bricks.GetChild(i).GetComponent<Brick>();
			if (b != null && !b.gameObject.activeInHierarchy)
			{
				disabled.Add(b.gameObject);
			}
		}
		if (disabled.Count <= 0)
		{
			return;
		}
		// Takes the x-th element in the set's iteration order: with three inactive bricks and x =
		// 1, the loop skips the first and activates the second.
		int x = Random.Range(0, disabled.Count);
		foreach (GameObject o in disabled)
		{
			if (x-- <= 0)
			{
				o.SetActive(true);
				break;
			}
		}

	}
	public override void Activate(Raquette r)
	{
		if (GameManager.GetPlayerId(r) == 0)
		{
			_player = GameManager.LeftBricks.gameObject;
		}
		else
		{
			_player = GameManager.RightBricks.gameObject;
		}
		BonusActivation();
		GetComponent<Renderer>().enabled = false;
		GetComponent<Collider>().enabled = false;
		transform.GetChild(0).GetComponent<Renderer>().enabled = false;
		Destroy(gameObject);
	}
}
