/*
 * Central scene state: static properties expose the players, the ball and both brick groups. A
 * pending point value starts at the ball value; each exploded brick raises it, and Score gives it
 * to one team's display and resets it. Pausing and ending the game both work by setting
 * Time.timeScale.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class GameManager : MonoBehaviour
{
	#region singleton
	private static GameManager s_Singleton;
	
	#endregion
	
	#region serialized
	[SerializeField]
	public UIManager UI;

	[SerializeField]
	public GameObject GameCanvas;
	[SerializeField]
	public GameObject EndCanvas;

	[SerializeField]
	private Score m_ScoreDisplayTeam1;
	[SerializeField]
	private Score m_ScoreDisplayTeam2;
	
	[SerializeField]
	private Raquette m_Player1;
	[SerializeField]
	private Raquette m_Player2;

	[SerializeField]
	private Ball m_Ball;

	private int m_CurrentPoints;

	[SerializeField]
	private Transform m_LeftTeamBricks;
	[SerializeField]
	private Transform m_RightTeamBricks;

	[SerializeField]
	private int m_BrickExplosionPoints = 1;
	[SerializeField]
	private int m_BallPoints = 10;
	#endregion
	
	#region properties

	public static Transform LeftBricks
	{
		get
		{
			return s_Singleton.m_LeftTeamBricks;
		}
	}
	public static Transform RightBricks
	{
		get
		{
			return s_Singleton.m_RightTeamBricks;
		}
	}
	public static Raquette Player1
	{
		get
		{
			return s_Singleton.m_Player1;
		}
	}
	public static Raquette Player2
	{
		get { return s_Singleton.m_Player2; }
	}

	public static Ball Ball
	{
		get { return s_Singleton.m_Ball; }
	}

	#endregion


	#region unityAPI

	/// <summary>
	/// Awake runs before any Start, so the singleton is ready when Out.Start reads LeftBricks or
	/// RightBricks.
	/// </summary>
	void Awake ()
	{
		if (m_Player1 == null || m_Player2 == null)
		{
			Debug.LogError("Players not assigned to the GameManger, please fix it");
		}
		if (s_Singleton == null)
		{
			s_Singleton = this;
		}
		else
		{
			Destroy(this);
		}

		m_CurrentPoints = m_BallPoints;
	}
	
	#endregion
	
	#region public static methods

	public static void BrickExplode(int teamID)
	{
		// teamID is unused: both sides raise one shared value. With the defaults, three explosions
		// give 10 + 3 = 13.
		s_Singleton.m_CurrentPoints += s_Singleton.m_BrickExplosionPoints;
	}

	public static void Score(int teamID)
	{
		// teamID is the id of the Out zone the ball hit: 0 credits the team 2 display, and any
		// other id credits team 1.
		if (teamID != 0)
		{
			s_Singleton.m_ScoreDisplayTeam1.AddPoints(s_Singleton.m_CurrentPoints);
		}
		else
		{
			s_Singleton.m_ScoreDisplayTeam2.AddPoints(s_Singleton.m_CurrentPoints);
		}
		s_Singleton.m_CurrentPoints = s_Singleton.m_BallPoints;
	}

	public static int GetPlayerId(Raquette r)
	{
		if (r.Equals(s_Singleton.m_Player1))
		{
			return 0;
		}
		if (r.Equals(s_Singleton.m_Player2))
		{
			return 1;
		}
		// Any racket that is neither player gets 2.
		return 2;
	}

	#endregion

    public void TogglePauseMenu()
    {
        Debug.Log("j appuis sur echap");
	    if (UI.Panel.activeSelf)
        {
            UI.Panel.SetActive(false);
            Time.timeScale = 1;
        }
        else
        {
            UI.Panel.SetActive(true);
            Time.timeScale = 0;
        }
    }

	public void End()
	{
		GameCanvas.SetActive(false);
		EndCanvas.SetActive(true);
		Time.timeScale = 0;
	}
}
