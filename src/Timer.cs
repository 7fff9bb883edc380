/*
 * Counts down whole seconds from maxTime since the level loaded and calls GM.End once when the
 * count reaches zero.
 */
using UnityEngine;
using UnityEngine.UI;

[RequireComponent(typeof(Text))]
public class Timer : MonoBehaviour
{
    [SerializeField] public GameManager GM;
    private Text m_text;
    public int maxTime = 10;
    public int m_time;
    private bool isEnd;

    void Start()
    {
        m_time = maxTime;
        m_text = GetComponent<Text>();
        m_text.text = string.Empty + m_time;
    }

    void FixedUpdate()
    {
        if(m_time > 0) {
            // The cast truncates to whole seconds: with maxTime 10 and 3.7 s elapsed, this shows
            // 7.
            m_time = maxTime - (int)Time.timeSinceLevelLoad;
        }
        m_text.text = string.Empty + m_time;

        if (m_time == 0 && !isEnd)
        {
            m_time = maxTime;
            // isEnd stops GM.End from being called again on later steps.
            isEnd = true;
            GM.End();
        }
    }
}
