using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Copies the in-game score text into this label when the end screen appears.
/// </summary>
public class FinalScore : MonoBehaviour
{
    public Text Score;
    Text Display;

	// Use this for initialization
	void Start ()
    {
        Display = GetComponent<Text>();

        Display.text = Score.text;
    }
	
	// Update is called once per frame
	void Update ()
    {

    }
}
