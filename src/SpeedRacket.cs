/*
 * Pickup that raises the collecting racket's cumul_speed for a fixed time, then removes the bonus
 * and destroys itself.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class SpeedRacket : Bonus
{
	[SerializeField]
	private float m_BonusDuration = 3;

	[SerializeField]
	private float m_BonusSpeed = 20;
	private WaitForSeconds m_Wait;
	
	void Start()
	{
		m_Wait = new WaitForSeconds(m_BonusDuration);
	}
	
	IEnumerator BonusTime()
	{
		Player p = _player.GetComponent<Player>();
		// Adding to a shared total lets overlapping pickups stack, and each one removes only its
		// own share.
		p.cumul_speed += m_BonusSpeed;
		yield return m_Wait;
		p.cumul_speed -= m_BonusSpeed;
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
