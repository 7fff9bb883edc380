/*
 * Pickup that raises the ball's speed multiplier for a fixed time, then lowers it by the same
 * amount and destroys itself.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class SpeedBall : Bonus
{
	[SerializeField]
	private float m_BonusDuration = 3;
	[SerializeField]
	private float m_BonusSpeedMultiplier = 20;
	private WaitForSeconds m_Wait;
	
	void Start()
	{
		m_Wait = new WaitForSeconds(m_BonusDuration);
	}
	
	IEnumerator BonusTime()
	{
		Ball b = GameManager.Ball;
		// The default of 20 becomes 0.2. The setter also scales the current velocity by the new
		// multiplier, capped at 2.
		b.speedMultiplier += m_BonusSpeedMultiplier / 100;
		yield return m_Wait;
		b.speedMultiplier -= m_BonusSpeedMultiplier / 100;
		Destroy(gameObject);
	}

	public override void Activate(Raquette r)
	{
		StartCoroutine(BonusTime());
		GetComponent<Renderer>().enabled = false;
		GetComponent<Collider>().enabled = false;
		transform.GetChild(0).GetComponent<Renderer>().enabled = false;
	}
}
