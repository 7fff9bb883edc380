using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;
using Object = UnityEngine.Object;

// The engine's clock and scene and the scripts' singletons are shared: one test at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>One test for each job of the game (../shared/JOBS.md), on the scenes that example/ builds.</summary>
public class JobTests
{
	static JobTests() { Scenes.Register(); }

	static void Load(int scene, GameInfo.Player2 opponent = GameInfo.Player2.Human)
	{
		GameInfo.player2Config = opponent;
		Time.timeScale = 1;
		SceneManager.LoadScene(scene);
		Engine.Run(1);
	}

	static Transform Find(string name) { return GameObject.Find(name).transform; }
	static Rigidbody Ball { get { return GameObject.Find("Ball").GetComponent<Rigidbody>(); } }

	/// <summary>Puts the ball somewhere with a velocity and runs frames.</summary>
	static void Throw(float x, float y, float vx, float vy = 0, int frames = 3)
	{
		Ball.transform.position = new Vector3(x, y);
		Ball.velocity = new Vector3(vx, vy);
		Engine.Run(frames);
	}

	static T Get<T>(object target, string field)
	{
		for (Type t = target.GetType(); ; t = t.BaseType)
		{
			FieldInfo f = t.GetField(field, BindingFlags.Instance | BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly);
			if (f != null) return (T)f.GetValue(target);
		}
	}

	static int Pot { get { return Get<int>(Object.FindObjectOfType<GameManager>(), "m_CurrentPoints"); } }
	static Color Emission(GameObject o) { return o.GetComponent<Renderer>().material.GetColor("_EmissionColor"); }

	static string Output(Action action)
	{
		TextWriter console = Console.Out;
		StringWriter output = new StringWriter();
		Console.SetOut(output);
		try { action(); }
		finally { Console.SetOut(console); }
		return output.ToString();
	}

	[Fact]
	public void MenuChoosesTheOpponentAndTheMap()
	{
		Load(0);
		foreach ((string button, string handler) in new[] { ("IsGood", "Mid_AIHandler"), ("Ishuman", "Player2Handler"),
			("IsRetard", "Easy_AIHandler"), ("IsAGod", "Hard_AIHandler") })
		{
			SceneManager.LoadScene(0);
			Engine.Run(1);
			typeof(ButtonMethod).GetMethod(button).Invoke(Object.FindObjectOfType<ButtonMethod>(), null);
			GameObject.Find("Map 1").GetComponent<MapSelector>().OnPointerClick(null);
			Engine.Run(1);
			Assert.Equal(1, SceneManager.GetActiveScene().buildIndex);
			Player right = Find("RacketRight").GetComponent<Player>();
			Assert.Equal(handler, Get<Delegate>(right, "m_InputHandler").Method.Name);
			Assert.Single(Object.FindObjectsOfType<GameInfo>());
		}
		Engine.Run(10, KeyCode.UpArrow);
		Assert.Equal(0, Find("RacketRight").position.y);
	}

	[Fact]
	public void KeysMoveTheRackets()
	{
		Load(1);
		Ball.velocity = new Vector3();
		Transform left = Find("RacketLeft"), right = Find("RacketRight");
		Engine.Run(10, KeyCode.Z);
		Engine.Run(5, KeyCode.S);
		Engine.Run(10, KeyCode.Q);
		Assert.Equal(-10, left.position.x, 3);
		Assert.Equal(1, left.position.y, 3);
		Engine.Run(100, KeyCode.D);
		Assert.InRange(left.position.x, -5f, -4.8f);
		Engine.Run(10, KeyCode.UpArrow);
		Engine.Run(5, KeyCode.DownArrow);
		Engine.Run(10, KeyCode.RightArrow);
		Assert.Equal(10, right.position.x, 3);
		Assert.Equal(1, right.position.y, 3);
		Engine.Run(100, KeyCode.LeftArrow);
		Assert.InRange(right.position.x, 4.8f, 5f);
	}

	[Fact]
	public void ComputerFollowsAndReturnsTheBallAfterItsPause()
	{
		Load(1, GameInfo.Player2.AINormal);
		Transform right = Find("RacketRight");
		Throw(-7, 0.5f, -30, 0, 5);
		Assert.True(Ball.velocity.x > 0);
		Assert.Equal(new Vector3(8, 0), right.position);
		for (int i = 0; i < 60 && Ball.velocity.x > 0; i++) Engine.Run(1);
		Assert.True(Ball.velocity.x < 0);
		Assert.InRange(right.position.y, 0.2f, 1);
		Assert.True(right.position.x > 8);
		Assert.InRange(Ball.transform.position.x, right.position.x - 2, right.position.x);
	}

	[Fact]
	public void BallIsServedAndAngledByTheRacket()
	{
		Load(1);
		Assert.Equal(30, Mathf.Abs(Ball.velocity.x));
		Assert.Equal(0.6f, Mathf.Abs(Ball.transform.position.x), 3);
		Assert.Equal(0, Ball.transform.position.y);
		string sounds = Output(() => Throw(-6.5f, 2.5f, -30));
		Assert.Equal("sound BallTouch", sounds.Trim());
		Assert.Equal(2.5f / 6, Ball.velocity.y / Ball.velocity.x, 2);
		Throw(-6.5f, 0.5f, -30, 7);
		Assert.True(Ball.velocity.x > 0);
		Assert.Equal(7, Ball.velocity.y);
		// The speed grows each step up to its cap, and the next hit takes it.
		GameManager.Ball.m_SpeedIncrementation = 10;
		Ball.velocity = new Vector3();
		Engine.Run(5);
		Throw(6.5f, 0, 30);
		Assert.Equal(-60, Ball.velocity.x, 0);
	}

	[Fact]
	public void BricksBreakAfterTheirHits()
	{
		Load(1);
		GameObject plain = GameManager.LeftBricks.GetChild(0).gameObject, rebound = GameManager.LeftBricks.GetChild(1).gameObject;
		GameObject hard = GameManager.LeftBricks.GetChild(3).gameObject, right = GameManager.RightBricks.GetChild(0).gameObject;
		ColorManager colors = ColorManager.instance;
		Assert.Equal(colors.Team1, Emission(plain));
		Assert.Equal(colors.Team2, Emission(right));
		Assert.Equal(colors.Indestructible, Emission(hard));
		string sounds = Output(() => Throw(-26, -16, -30));
		Assert.False(plain.activeSelf);
		Assert.Contains("sound BrickExplosion", sounds);
		Assert.True(Object.FindObjectsOfType<ParticleSystem>().Single(p => p.isPlaying).transform.position.y == -16);
		Assert.Equal(11, Pot);
		Throw(-26, -12, -30);
		Assert.True(rebound.activeSelf);
		Assert.Equal(colors.ReboundTeam1, Emission(rebound));
		Throw(-26, -12, -30);
		Assert.False(rebound.activeSelf);
		Throw(-26, -4, -30);
		Assert.True(hard.activeSelf);
		Assert.Equal(12, Pot);
		GameObject reboundBrick = GameObject.Find("RightBricks 5");
		Throw(26, 4, 30);
		Assert.Equal("ReboundMat", reboundBrick.GetComponent<Renderer>().material.name);
		Throw(26, 4, 30);
		Assert.True(reboundBrick == null);
		Assert.Equal(13, Pot);
	}

	[Fact]
	public void GoalGivesThePotToTheOtherTeamAndRestoresTheBricks()
	{
		Load(1);
		Transform bricks = GameManager.LeftBricks;
		Throw(-26, -16, -30);
		Throw(-26, -12, -30);
		Throw(-29.6f, -16, -30, 0, 1);
		Assert.Equal(new Vector3(), Ball.transform.position);
		Assert.True(Ball.velocity.x < 0);
		Assert.Equal(10, Pot);
		Assert.True(bricks.GetChild(0).gameObject.activeSelf);
		Assert.Equal(ColorManager.instance.Team1, Emission(bricks.GetChild(1).gameObject));
		Engine.Run(5);
		Text team2 = GameObject.Find("Score 2").GetComponent<Text>();
		Assert.InRange(int.Parse(team2.text), 1, 10999);
		Engine.Run(30);
		Assert.Equal("11000", team2.text);
		Assert.Equal("0", GameObject.Find("Score 1").GetComponent<Text>().text);
		Throw(29.6f, 16, 30, 0, 1);
		Assert.True(Ball.velocity.x > 0);
		Engine.Run(30);
		Assert.Equal("10000", GameObject.Find("Score 1").GetComponent<Text>().text);
	}

	[Fact]
	public void PickupsActForThreeSecondsAndBonusManagerDropsThem()
	{
		Load(1);
		Ball.transform.position = new Vector3(0, 10);
		Ball.velocity = new Vector3(10, 0);
		Transform left = Find("RacketLeft"), right = Find("RacketRight");
		GameObject leftGone = GameManager.LeftBricks.GetChild(0).gameObject, rightGone = GameManager.RightBricks.GetChild(0).gameObject;
		leftGone.SetActive(false);
		rightGone.SetActive(false);
		foreach (Bonus prefab in Get<List<Bonus>>(Object.FindObjectOfType<BonusManager>(), "m_BonusPrefabs"))
			Object.Instantiate(prefab).transform.position = left.position;
		Engine.Run(1);
		Assert.Equal(12, Ball.velocity.x, 3);
		Ball.velocity = new Vector3();
		Assert.Equal(1.2f, GameManager.Ball.speedMultiplier, 3);
		Engine.Run(10, KeyCode.Z);
		Assert.Equal(6, left.position.y, 3);
		Assert.Equal(7.2f, left.localScale.y, 3);
		Assert.Equal(4.8f, right.localScale.y, 3);
		Assert.DoesNotContain(GameManager.RightBricks.GetComponentsInChildren<Brick>(), b => b.gameObject.activeSelf);
		Assert.True(leftGone.activeSelf);
		Engine.Run(135);
		Assert.Equal(4.8f, right.localScale.y, 3);
		Engine.Run(10);
		Engine.Run(10, KeyCode.S);
		Assert.Equal(6 - 2, left.position.y, 3);
		Assert.Equal(1, GameManager.Ball.speedMultiplier, 3);
		Assert.Equal(6, left.localScale.y, 3);
		Assert.Equal(6, right.localScale.y, 3);
		Assert.Single(GameManager.RightBricks.GetComponentsInChildren<Brick>(), b => !b.gameObject.activeSelf);
		Assert.False(rightGone.activeSelf);

		int before = Object.FindObjectsOfType<Bonus>().Length;
		for (int i = 0; i < 20; i++) BonusManager.InvokeBonus(new Vector3(28, 4));
		Bonus[] dropped = Object.FindObjectsOfType<Bonus>().Skip(before).ToArray();
		Assert.InRange(dropped.Length, 1, 19);
		Assert.All(dropped, b => Assert.Equal(-10, b.GetComponent<Rigidbody>().velocity.x));
		Assert.All(dropped, b => Assert.Equal(new Vector3(28, 4), b.transform.position));
	}

	[Fact]
	public void CountdownEndsTheGameOnce()
	{
		foreach ((int team, string winner) in new[] { (1, "Player 1 Win"), (2, "Player 2 Win"), (0, "EQUALITY") })
		{
			Load(1);
			Ball.velocity = new Vector3();
			if (team > 0) GameObject.Find("Score " + team).GetComponent<Score>().AddPoints(3);
			Timer timer = Object.FindObjectOfType<Timer>();
			timer.maxTime = timer.m_time = 1;
			Engine.Run(60);
			GameManager gm = Object.FindObjectOfType<GameManager>();
			Assert.False(gm.GameCanvas.activeSelf);
			Assert.Equal(0, Time.timeScale);
			Engine.Run(1);
			Assert.Equal(winner, GameObject.Find("Winner").GetComponent<Text>().text);
			Assert.Equal(team == 1 ? "3000" : "0", GameObject.Find("Final 1").GetComponent<Text>().text);
			Assert.Equal(team == 2 ? "3000" : "0", GameObject.Find("Final 2").GetComponent<Text>().text);
		}
		Time.timeScale = 1;
		Object.FindObjectOfType<GameManager>().GameCanvas.SetActive(true);
		Engine.Run(60);
		Assert.True(Object.FindObjectOfType<GameManager>().GameCanvas.activeSelf);
	}

	[Fact]
	public void EscapePausesAndResumes()
	{
		Load(1);
		GameObject panel = Object.FindObjectOfType<UIManager>().Panel;
		Engine.Run(1, KeyCode.Escape);
		Vector3 ball = Ball.transform.position;
		Engine.Run(10);
		Assert.True(panel.activeSelf);
		Assert.Equal(0, Time.timeScale);
		Assert.Equal(ball, Ball.transform.position);
		Engine.Run(1, KeyCode.Escape);
		Engine.Run(1);
		Assert.False(panel.activeSelf);
		Assert.Equal(1, Time.timeScale);
		Assert.NotEqual(ball, Ball.transform.position);
	}

	[Fact]
	public void ScreenButtonsRestartReturnExitAndLink()
	{
		Load(1);
		GameManager old = Object.FindObjectOfType<GameManager>();
		Time.timeScale = 0;
		Object.FindObjectOfType<ButtonMethod>().DoRestart();
		Engine.Run(1);
		Assert.True(old == null);
		Assert.Equal(1, Time.timeScale);
		Assert.Equal(Object.FindObjectOfType<Ball>(), GameManager.Ball);
		Throw(-26, -16, -30);
		Assert.False(GameManager.LeftBricks.GetChild(0).gameObject.activeSelf);
		Assert.Equal(11, Pot);

		Time.timeScale = 0;
		Object.FindObjectOfType<ButtonMethod>().DoReturnMenu();
		Assert.Equal(0, SceneManager.GetActiveScene().buildIndex);
		Assert.Equal(1, Time.timeScale);
		Assert.NotNull(GameObject.Find("Map 1"));
		ButtonMethod menu = Object.FindObjectOfType<ButtonMethod>();
		string links = Output(() => { menu.DoLinkSteam(); menu.DoLinkPolice(); menu.DoLinkMusic(); });
		Assert.Equal(3, links.Split('\n').Count(l => l.StartsWith("open http")));
		menu.DoExitGame();
		Assert.True(Application.quitting);
		Application.quitting = false;
	}
}
