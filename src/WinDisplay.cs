/*
 * Shows which player won by comparing the two Score components' point totals once in Start; the
 * text is not updated afterwards.
 */
using UnityEngine;
using UnityEngine.UI;

public class WinDisplay : MonoBehaviour {
    public Score Score_P1;
    public Score Score_P2;
    private Text DisplayScore;
	// Use this for initialization
	void Start () {
        DisplayScore = GetComponent<Text>();

        // Compares m_Score, the raw point count, not the multiplied value shown on screen.
        if (Score_P1.m_Score > Score_P2.m_Score)
        {
            DisplayScore.text = "Player 1 Win";
        }
        else if (Score_P1.m_Score < Score_P2.m_Score)
        {
            DisplayScore.text = "Player 2 Win";
        }
        else
        {
            DisplayScore.text = "EQUALITY";
        }
    }
	
	// Update is called once per frame
	void Update () {
		
	}
}
