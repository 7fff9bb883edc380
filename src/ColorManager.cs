/*
 * Holds the HDR emission colours used by bricks, reached through a static instance set in Awake;
 * later copies remove their component.
 */
using UnityEngine;

public class ColorManager : MonoBehaviour
{
	private static ColorManager s_Singleton;
	
	[ColorUsage(true, true)]
	public Color Team1;
	[ColorUsage(true, true)]
	public Color Team2;
    [ColorUsage(true, true)]
    public Color ReboundTeam1;
    [ColorUsage(true, true)]
    public Color ReboundTeam2;
    [ColorUsage(true, true)]
    public Color Indestructible;

    /// <summary>
    /// Null until an instance has run Awake.
    /// </summary>
    public static ColorManager instance
	{
		get
		{
			return s_Singleton;
		}
	}

	public void Awake()
	{
		if (s_Singleton == null)
		{
			s_Singleton = this;
		}
		else
		{
			Destroy(this);
		}
	}
}
