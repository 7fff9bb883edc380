/*
 * Pickup that raises the collecting racket's cumul_size for a fixed time, then takes off the same
 * amount and destroys itself.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class GrowingRacket : Bonus
{
	[SerializeField]
	private float m_BonusDuration = 3;
	[SerializeField]
	private float m_SizeGain = 20;
	private WaitForSeconds m_Wait;
	
	void Start()
	{
		m_Wait = new WaitForSeconds(m_BonusDuration);
	}
	
	IEnumerator BonusTime()
	{
		Player p = _player.GetComponent<Player>();
		// Adding to a running total, not setting a size, lets overlapping bonuses stack and each
		// undo only its own share.
		p.cumul_size += m_SizeGain;
		p.UpdateSize();
		yield return m_Wait;
		p.cumul_size -= m_SizeGain;
		p.UpdateSize();
		Destroy(gameObject);
	}

	public override void Activate(Raquette r)
	{
		_player = r.gameObject;
		StartCoroutine(BonusTime());
		GetComponent<Renderer>().enabled = false;
		GetComponent<Collider>().enabled = false;
		transform.GetChild(0).GetComponent<Renderer>().enabled = false;
	}
}
