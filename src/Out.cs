/*
 * Out-of-bounds zone: when the ball hits it, the ball is relaunched, the point is scored, and
 * every brick in this side's group is reactivated and reset.
 */
using UnityEngine;

public class Out : MonoBehaviour
{
	private Transform bricks;
	private Score score;
	
	public int id;

	// Use this for initialization
	void Start ()
	{
		if (id == 0)
		{
			bricks = GameManager.LeftBricks;
		} else if (id == 1)
		{
			bricks = GameManager.RightBricks;
		}
	}

	void RestoreBricks()
	{
		int size = bricks.childCount;
		for (int i = 0; i < size; ++i)
		{
			Brick b = bricks.GetChild(i).GetComponent<Brick>();
			if (b != null)
			{
				b.gameObject.SetActive(true);
				b.Reset();
			}
		}
	}
	
	// Triggered when the ball leaves the game board
	void OnCollisionEnter(Collision c)
	{
		Ball ball = c.gameObject.GetComponent<Ball>();
		if (ball != null)
		{
			// Zone id 0 relaunches the ball to the left; any other id relaunches it to the right.
			ball.Restart(id != 0);
			GameManager.Score(id);
			RestoreBricks();
		}
	}
}
