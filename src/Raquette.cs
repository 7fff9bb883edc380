using UnityEngine;

/// <summary>
/// Racket moved along the world's axes; pickups add to its speed and size and hand themselves to it.
/// </summary>
public class Raquette : MonoBehaviour
{
	#region fields
	[SerializeField]
	private float m_Speed = 10;
	// Added by the pickups and taken back when they end; the size is a percentage of the height.
	public float cumul_speed;
	public float cumul_size;

	protected Transform m_Transform;
	private float m_Height;
	#endregion

	#region unity_API
	void Awake()
	{
		m_Height = transform.localScale.y;
	}

	void OnTriggerEnter(Collider other)
	{
		Bonus bonus = other.GetComponent<Bonus>();
		if (bonus != null)
		{
			bonus.Activate(this);
		}
	}
	#endregion

	#region public_methods
	public void Up()
	{
		Move(Vector3.up);
	}
	public void Down()
	{
		Move(Vector3.down);
	}
	public void Forward()
	{
		Move(Vector3.right);
	}
	public void Back()
	{
		Move(Vector3.left);
	}

	public void UpdateSize()
	{
		Vector3 scale = transform.localScale;
		scale.y = m_Height * (1 + cumul_size / 100);
		transform.localScale = scale;
	}
	#endregion

	#region private_methods
	void Move(Vector3 direction)
	{
		m_Transform.position += direction * ((m_Speed + cumul_speed) * Time.deltaTime);
	}
	#endregion
}
