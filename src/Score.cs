/*
 * Holds a player's point count and shows it on a Text as points times 1000, counting the shown
 * number up over about half a second on each AddPoints.
 */
using System.Collections;
using UnityEngine;
using UnityEngine.UI;

[RequireComponent(typeof(Text))]
public class Score : MonoBehaviour
{
	private Text text;
	private const float __ANIMATION_DURATION = 0.5f;
	private const int __SCORE_MULTIPLIER = 1000;
	private WaitForEndOfFrame m_Wait = new WaitForEndOfFrame();
	
	//Player score
	public int m_Score {get; private set;}

	void Start() {
		text = GetComponent<Text>();
	}

	private IEnumerator ScoreAnimation(int nbPoints)
	{
		var time = 0f;
		var multiplier = 2000f;
		while(time <= __ANIMATION_DURATION)
		{
			time += Time.deltaTime;
			// The shown value climbs by 2000 per point per second, about 1000 per point over 0.5
			// s; with m_Score 2 and one point it rises from 2000 toward 3000.
			text.text = ((int) (m_Score * __SCORE_MULTIPLIER + time * multiplier * nbPoints)).ToString();
			yield return m_Wait;
		}

		// m_Score changes only after the animation, so an AddPoints call made during it starts
		// from the old total.
		m_Score += nbPoints;
		text.text = (m_Score * __SCORE_MULTIPLIER).ToString();
	}

	public void AddPoints(int nbPoints) {
		StartCoroutine(ScoreAnimation(nbPoints));
	}
}
