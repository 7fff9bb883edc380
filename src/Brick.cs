/*
 * Handles a brick's collisions by its type: plain bricks explode on the first hit, rebound bricks
 * on the second, and indestructible ones never. Exploding plays a sound, may spawn a bonus, plays
 * particles, adds to the GameManager's pending points and deactivates the brick. Emission colours
 * come from ColorManager by team.
 */
using UnityEngine;

public class Brick : MonoBehaviour
{
	#region enums
	private enum _BrickType
	{
		BRICK,
		INDESTRUCTIBLE,
        REBOUND
	}
	#endregion
	#region Fields

	public int id;
	public int team;
	
	[SerializeField]
	private _BrickType type;

	[SerializeField]
	private ParticleSystem m_ExplosionFX;

	private Transform m_Transform;
	private int NbRebound;

	#endregion
	#region unityAPI

	void Start ()
	{
		SetBrickColor();
		if (m_ExplosionFX != null)
		{
			// Moves the particle system to the brick's parent so it can keep playing after the
			// brick's GameObject is deactivated.
			m_ExplosionFX.transform.parent = transform.parent;
		}
		m_Transform = transform;
	}

	public void Reset()
	{
		SetBrickColor();
		// Clearing the count means a restored rebound brick again needs two hits.
		NbRebound = 0;
	}

	#endregion

	#region private_methods

	void SetBrickColor()
	{
		Color bc;
		if (type != _BrickType.INDESTRUCTIBLE)
		{
			switch (team)
			{
				case 0: bc = ColorManager.instance.Team1;
					break;
				case 1:  bc = ColorManager.instance.Team2;
					break;
				// Any team other than 0 and 1 is shown in black.
				default: bc = Color.black;
					break; 
			}
		}
		else
		{
			bc = ColorManager.instance.Indestructible;
		}
		GetComponent<Renderer>().material.SetColor("_EmissionColor", bc);
		if (transform.childCount > 0)
		{
			transform.GetChild(0).GetComponent<Renderer>().material.SetColor("_EmissionColor", bc);
		}
	}

	void Explode()
	{
		AudioManager.PlayBrickExplosionSound();
		BonusManager.InvokeBonus(m_Transform.position);
		m_ExplosionFX.Play();
		GameManager.BrickExplode(team);

        this.gameObject.SetActive(false);
	}
	#endregion

	void OnCollisionEnter(Collision collision)
	{
		if (type == _BrickType.INDESTRUCTIBLE)
		{
			return;
		}
		if (type == _BrickType.BRICK)
		{
			Explode();
		}
		else
		{
            NbRebound++;
            Color c = new Color();
            if (team == 0)
            {
                c = ColorManager.instance.ReboundTeam1;
            }
            else
            {
                c = ColorManager.instance.ReboundTeam2;
            }
            GetComponent<Renderer>().material.SetColor("_EmissionColor", c);
			// NbRebound is raised before this check, so the second collision explodes the brick.
			if (NbRebound >= 2)
            {
				Explode();
			}
            
		}
	}
}
