/*
 * Pickup that lowers the cumul_size of the opponent of the racket that collected it for a fixed
 * time, then restores it and destroys itself.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class ReduceRacket : Bonus
{
	[SerializeField]
	private float m_BonusDuration = 3;
	[SerializeField]
	private float m_SizeLost = 20;
	private WaitForSeconds m_Wait;
	
	void Start()
	{
		m_Wait = new WaitForSeconds(m_BonusDuration);
	}
	
	IEnumerator BonusTime()
	{
		Player p = _player.GetComponent<Player>();
		// Subtracting from the shared total lets this combine with GrowingRacket's additions.
		p.cumul_size -= m_SizeLost;
		p.UpdateSize();
		yield return m_Wait;
		p.cumul_size += m_SizeLost;
		p.UpdateSize();
		Destroy(gameObject);
	}

	public override void Activate(Raquette r)
	{
		// Player id 0 targets Player2, while ids 1 and 2 (an unknown racket) both target Player1.
		if (GameManager.GetPlayerId(r) == 0)
		{
			_player = GameManager.Player2.gameObject;
		}
		else
		{
			_player = GameManager.Player1.gameObject;
		}

		StartCoroutine(BonusTime());
		GetComponent<Renderer>().enabled = false;
		GetComponent<Collider>().enabled = false;
		transform.GetChild(0).GetComponent<Renderer>().enabled = false;
	}

}
