/*
 * Plays the brick-explosion and ball-touch clips as one-shots through the AudioSource on the same
 * object. The static wrappers forward to the instance stored when Start first ran, so callers
 * elsewhere need no reference.
 */
using UnityEngine;

public class AudioManager : MonoBehaviour
{
	#region fields
	[SerializeField]
	private AudioClip m_BrickExplosion;
	[SerializeField]
	private AudioClip m_BallTouch;
	private AudioSource m_Source;
	private static AudioManager s_Singleton;
	#endregion

	#region unity_api
	// Use this for initialization
	void Start ()
	{
		if (s_Singleton == null)
		{
			s_Singleton = this;
		}
		else
		{
			Destroy(this);
		}
		m_Source = GetComponent<AudioSource>();
	}
	#endregion

	private void __PlayBrickExplosionSound()
	{
		m_Source.PlayOneShot(m_BrickExplosion);
	}
	public static void PlayBrickExplosionSound()
	{
		// Throws if no AudioManager has run Start yet, because s_Singleton is still null.
		s_Singleton.__PlayBrickExplosionSound();
	}
	private void __PlayBallTouchSound ()
	{
		m_Source.PlayOneShot(m_BallTouch);
	}
	public static void PlayBallTouchSound()
	{
		s_Singleton.__PlayBallTouchSound();
	}

}
