/*
 * Keeps the second player's mode in a static field; the first instance keeps its object across
 * scene loads.
 */
using UnityEngine;

public class GameInfo : MonoBehaviour
{
	
	private static GameInfo s_GameInfo = null;

	public enum Player2
	{
		Human,
		AIEz,
		AINormal,
		AIBitch
	}
	
	public static Player2 player2Config;
	
	void Start () 
	{
		if(s_GameInfo == null)
		{
			s_GameInfo = this;
			DontDestroyOnLoad(gameObject);
		}
		else
		{
			Destroy(this);
		}
	}
}
