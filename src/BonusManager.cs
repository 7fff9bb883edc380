/*
 * About half the time, spawns a random bonus pickup at a given position and sends it moving.
 * Prefabs are looked up by the integer value of BonusList.
 */
using System.Collections.Generic;
using UnityEngine;

public class BonusManager : MonoBehaviour
{
	#region singleton

	private static BonusManager s_Instance;
	
	#endregion

	#region enums
	/// <summary>
	/// The order must match m_BonusPrefabs, because each value's integer is its list index; size is
	/// the count of bonuses, not a bonus.
	/// </summary>
	private enum BonusList
	{
		SpeedRacket, 
		SpeedBall,
		RacketReduce,
		RacketGrow,
		DisableBrick,
		RestoreBrick,
		size,
	}
	#endregion
	
	#region serialize fields
	
	[SerializeField]
	private List<Bonus> m_BonusPrefabs;
	
	#endregion

	#region properties
	public static bool IsBonus()
	{
		// Integer Range(0, 2) returns 0 or 1, so this is true about half the time.
		return UnityEngine.Random.Range(0, 2) != 0;
	}
	#endregion
	
	#region public_methods
	public static void InvokeBonus(Vector3 position)
	{
		if (!IsBonus()) return;
		BonusList bonus = (BonusList) UnityEngine.Random.Range(0, (int) BonusList.size);
		Transform bonusTransform = GameObject.Instantiate(s_Instance.m_BonusPrefabs[(int) bonus]).GetComponent<Transform>();
		bonusTransform.position = position;
		// Sends the pickup toward the centre: at x = 5 the x velocity is -10. Integer Range(-10,
		// 10) gives a y velocity from -10 to 9.
		bonusTransform.GetComponent<Rigidbody>().velocity
			= new Vector3((position.x > 0 ? -10 : 10), UnityEngine.Random.Range(-10, 10));
	}

	#endregion
	#region unity API
	void Start ()
	{
		if (s_Instance != null)
		{
			Destroy(this);
		}
		else
		{
			s_Instance = this;
		}
		if (m_BonusPrefabs.Count != (int)BonusList.size)
		{
			Debug.LogError("Warning : bonuses prefabs doesn't match with the number of bonuses, some error can occure.");
		}
	}
	#endregion
}
