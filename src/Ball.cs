using UnityEngine;
using System.Collections;

/// <summary>
/// Ball whose speed ramps up each physics step and whose bounce angle depends on where it hits a
/// racket.
/// </summary>
public class Ball : MonoBehaviour
{
	#region unity_fields
	private Rigidbody rb;
	[SerializeField]
	private float speed = 30;  // Vitesse globale de la balle
	[SerializeField]
	private float MaxSpeed = 60;
	[SerializeField]
	public float m_SpeedIncrementation = 0.01f; // Speed incrementation at each physics step
	private float m_CurrentSpeed;
	private float m_SpeedMultiplier = 1;
	#endregion
	
	#region private_fields
	TrailRenderer[] m_TrailRenderers;
	WaitForEndOfFrame m_Wait = new WaitForEndOfFrame();
	#endregion
	
	#region properties
	/// <summary>
	/// Setting the multiplier also scales the current velocity at once, capped at a factor of 2;
	/// the stored value itself is not capped.
	/// </summary>
	public float speedMultiplier
	{
		set
		{
			m_SpeedMultiplier = value;
			// We don't want a too big multiplier to avoid bugs
			rb.velocity *= m_SpeedMultiplier > 2 ? 2 : m_SpeedMultiplier;
		}
		get
		{
			return m_SpeedMultiplier;
		}
	}
	#endregion

	#region unity_API
	void Start()
	{
		// On recupere le rigidbody pour lui pousser un coup de pied
		m_CurrentSpeed = speed;
		rb = GetComponent<Rigidbody>();
		// Random.Range with int bounds excludes the upper bound, so this picks 0 or 1 and serves
		// left or right with equal odds.
		rb.velocity =Random.Range(0,2)==0? Vector3.right * speed : Vector3.left * speed;
		m_TrailRenderers = GetComponentsInChildren<TrailRenderer>();
	}
	/// <summary>
	/// Speed grows by m_SpeedIncrementation per fixed step; with 30 to 60 and 0.01 that takes 3000
	/// steps to reach the cap.
	/// </summary>
	void FixedUpdate()
	{
		if (m_CurrentSpeed < MaxSpeed)
		{
			m_CurrentSpeed += m_SpeedIncrementation;
		}
	}
	#endregion

	#region private_methods
	/// <summary>
	/// Waits a frame so the trail is cleared after the teleport, otherwise a streak from the old
	/// position to the centre would remain.
	/// </summary>
	IEnumerator ResetTrail()
	{
		yield return m_Wait;
		for (int i = 0; i < m_TrailRenderers.Length; ++i)
		{
			m_TrailRenderers[i].Clear();
		}
	}
	#endregion

	#region public_methods
	public void Restart(bool goRight = true)
	{
		// On replace la balle
		transform.position = new Vector3( 0f, 0f, 0f);
		StartCoroutine(ResetTrail());
		m_CurrentSpeed = speed;
		// On remet les vitesses à la normale
		if (goRight)
		{
			rb.velocity = Vector3.right * m_CurrentSpeed;
		}
		else
		{
			rb.velocity = Vector3.left * m_CurrentSpeed;
		}
	}

	/// <summary>
	/// Vertical offset of the ball from the racket centre in racket heights, about -0.5 at the
	/// bottom edge to 0.5 at the top.
	/// </summary>
	float hitFactor(Transform racket, float racketHeight)
	{
		return (transform.position.y - racket.position.y) / racketHeight;   // Coeff qui varie entre -0.5 et 0.5
	}
	#endregion
	
	#region callbacks
	void OnCollisionEnter(Collision col)
	{
		// Si la balle touche la raquette gauche
		if (col.gameObject.name == "RacketLeft")
		{
			// Only reflects when the ball is on the inner side of the racket, so grazing its back
			// or edge from behind is ignored.
			if (col.transform.position.x < transform.position.x)
			{
				float y = hitFactor(col.transform, col.collider.bounds.size.y); // Coefficient qui varie entre -0.5 et 0.5
				// On construit un vecteur coefficienté et on y applique la bonne vitesse
				Vector3 dir = new Vector3(1, y, 0).normalized * m_CurrentSpeed * (m_SpeedMultiplier  > 2 ? 2 : m_SpeedMultiplier);
				// Near the centre (|y| under 0.25) the incoming vertical speed is kept instead of
				// the angled one; this value is not rescaled by the speed.
				if (Mathf.Abs(y) < 0.25f)
				{
					dir.y = rb.velocity.y;
				}
				rb.velocity = dir;
				// Notifies the opposite racket's Player, found by name, so both objects must keep
				// these exact names.
				GameObject.Find("RacketRight").GetComponent<Player>().BallCollision();
				AudioManager.PlayBallTouchSound();
			}
		}
		// Si la balle touche la raquette droite
		if (col.gameObject.name == "RacketRight")
		{
			if (col.transform.position.x > transform.position.x)
			{
				float y = hitFactor(col.transform, col.collider.bounds.size.y); // Coefficient qui varie entre -0.5 et 0.5
				// On construit un vecteur coefficienté et on y applique la bonne vitesse
				Vector3 dir = new Vector3(-1, y, 0).normalized * m_CurrentSpeed * (m_SpeedMultiplier  > 2 ? 2 : m_SpeedMultiplier);
				if (Mathf.Abs(y) < 0.25f)
				{
					dir.y = rb.velocity.y;
				}
				rb.velocity = dir;
				GameObject.Find("RacketLeft").GetComponent<Player>().BallCollision();
				AudioManager.PlayBallTouchSound();
			}
		}
	}
	#endregion
}
