/*
 * Drives one paddle from either the keyboard or a simple AI that steers toward a target transform.
 * Start stores one handler method in m_InputHandler, and Update calls it every frame. For Player2,
 * the human/AI choice and the AI level come from GameInfo.player2Config; Player1 keeps its
 * inspector values. AI handlers act only while CanMove is true. BallCollision clears it, and the
 * Thinking coroutine sets it again after a random delay taken from m_thinking.
 */
using System.Collections;
using UnityEngine;

#pragma warning disable

[RequireComponent(typeof(FieldOfView))]
public class Player : Raquette
{
    [SerializeField] private PlayerID m_PlayerID;
    [SerializeField] private IA_niveau m_IA_niveau;

    private ControllerHandler m_InputHandler;

    /// <summary>
    /// Start overwrites this for Player2; for Player1 the inspector value picks keyboard or AI
    /// control.
    /// </summary>
    [SerializeField] private bool isAI;
    /// <summary>
    /// If this is left empty on an AI paddle, Start fills it with the first Ball found in the
    /// scene.
    /// </summary>
    [SerializeField] private Transform m_Target;

    /// <summary>
    /// Starts false, so an AI paddle stays still until BallCollision has run and its first delay
    /// has elapsed.
    /// </summary>
    private bool CanMove;

    /// <summary>
    /// Pool of delays that Thinking picks from after each ball hit; Start swaps in a different set
    /// for each AI level.
    /// </summary>
    private WaitForSeconds[] m_thinking;

    private delegate void ControllerHandler();

    private enum PlayerID
    {
        Player1,
        Player2,
    }

    private enum IA_niveau
    {
        Simple,
        Mid,
        Hardcore,
    }

    private void Player1Handler()
    {
        if (Input.GetKey(KeyCode.Z)) Up();

        if (Input.GetKey(KeyCode.S)) Down();

        // Forward is allowed only while x is below -5.
        if (Input.GetKey(KeyCode.D))
            if (transform.position.x < -5) Forward();

        if (Input.GetKey(KeyCode.Q)) Back();
    }

    private void Player2Handler()
    {
        if (Input.GetKey(KeyCode.UpArrow)) Up();

        if (Input.GetKey(KeyCode.DownArrow)) Down();

        if (Input.GetKey(KeyCode.RightArrow)) Forward();

        // Back is allowed only while x is above 5.
        if (Input.GetKey(KeyCode.LeftArrow))
            if (transform.position.x > 5) Back();
    }

    private void Hard_AIHandler()
    {
        if (CanMove)
        {
            // When the target has a lower x, the paddle closes in within 20 units and otherwise
            // backs off while its x is above 10. Example: paddle (8,0), target (0,5) gives a
            // distance of about 9.4, so Forward; and 5 > 0 + 3, so Up.
            if (m_Target.position.x < m_Transform.position.x)
            {
                if (Vector3.Distance(m_Target.position, m_Transform.position) < 20) Forward();
                else if (m_Transform.position.x > 10) Back();

                // The 3-unit margin means no vertical move is made while the target is within 3
                // units above or below.
                if (m_Target.position.y > m_Transform.position.y + 3) Up();
                else if (m_Target.position.y < m_Transform.position.y - 3) Down();
            }

            // When the target has a higher x, the paddle follows it vertically within 10 units.
            // Beyond 10 with the target above, it moves Down; every other case, including a
            // distance of exactly 10, ends in Up. If both x values are equal, neither branch runs.
            if (m_Target.position.x > m_Transform.position.x)
            {
                if (Vector3.Distance(m_Target.position, m_Transform.position) < 10)
                    if (m_Target.position.y > m_Transform.position.y)
                    {
                        Up();
                        return;
                    }

                if (Vector3.Distance(m_Target.position, m_Transform.position) < 10)
                    if (m_Target.position.y < m_Transform.position.y)
                    {
                        Down();
                        return;
                    }

                if (Vector3.Distance(m_Target.position, m_Transform.position) > 10)
                    if (m_Target.position.y > m_Transform.position.y)
                    {
                        Down();
                        return;
                    }

                Up();
            }
        }
    }

    /// <summary>
    /// Same rules as Hard_AIHandler, except that vertical following has no dead zone, so the paddle
    /// always moves Up or Down.
    /// </summary>
    private void Mid_AIHandler()
    {
        if (CanMove)
        {
            if (m_Target.position.x < m_Transform.position.x)
            {
                if (Vector3.Distance(m_Target.position, m_Transform.position) < 20) Forward();
                else if (m_Transform.position.x > 10) Back();

                if (m_Target.position.y > m_Transform.position.y) Up();
                else Down();
            }

            if (m_Target.position.x > m_Transform.position.x)
            {
                if (Vector3.Distance(m_Target.position, m_Transform.position) < 10)
                    if (m_Target.position.y > m_Transform.position.y)
                    {
                        Up();
                        return;
                    }

                if (Vector3.Distance(m_Target.position, m_Transform.position) < 10)
                    if (m_Target.position.y < m_Transform.position.y)
                    {
                        Down();
                        return;
                    }

                if (Vector3.Distance(m_Target.position, m_Transform.position) > 10)
                    if (m_Target.position.y > m_Transform.position.y)
                    {
                        Down();
                        return;
                    }

                Up();
            }
        }
    }

    /// <summary>
    /// Same as Mid_AIHandler, except that it backs off only when x is above 20 rather than 10.
    /// </summary>
    private void Easy_AIHandler()
    {
        if (CanMove)
        {
            if (m_Target.position.x < m_Transform.position.x)
            {
                if (Vector3.Distance(m_Target.position, m_Transform.position) < 20) Forward();
                else if (m_Transform.position.x > 20) Back();

                if (m_Target.position.y > m_Transform.position.y) Up();
                else Down();
            }

            if (m_Target.position.x > m_Transform.position.x)
            {
                if (Vector3.Distance(m_Target.position, m_Transform.position) < 10)
                    if (m_Target.position.y > m_Transform.position.y)
                    {
                        Up();
                        return;
                    }

                if (Vector3.Distance(m_Target.position, m_Transform.position) < 10)
                    if (m_Target.position.y < m_Transform.position.y)
                    {
                        Down();
                        return;
                    }

                if (Vector3.Distance(m_Target.position, m_Transform.position) > 10)
                    if (m_Target.position.y > m_Transform.position.y)
                    {
                        Down();
                        return;
                    }

                Up();
            }
        }
    }

    private void Start()
    {
        // Only Player2 reads the menu configuration. Human also falls to the default case, but
        // isAI is then false, so the level goes unused.
        if (m_PlayerID == PlayerID.Player2)
        {
            isAI = GameInfo.player2Config != GameInfo.Player2.Human;
            switch (GameInfo.player2Config)
            {
                case GameInfo.Player2.AIEz:
                    m_IA_niveau = IA_niveau.Simple;
                    break;
                case GameInfo.Player2.AINormal:
                    m_IA_niveau = IA_niveau.Mid;
                    break;
                case GameInfo.Player2.AIBitch:
                    m_IA_niveau = IA_niveau.Hardcore;
                    break;
                default:
                    m_IA_niveau = IA_niveau.Simple;
                    break;
            }
        }

        // Each AI level replaces this set below; keyboard handlers never read CanMove.
        m_thinking = new[]
        {
            new WaitForSeconds(0.1f), new WaitForSeconds(0.2f), new WaitForSeconds(0.3f), new WaitForSeconds(0.4f),
            new WaitForSeconds(0.5f)
        };
        // Cached before any handler runs, since the handlers read m_Transform.
        m_Transform = transform;
        if (isAI)
        {
            if (m_Target == null) m_Target = FindObjectOfType<Ball>().transform;
            switch (m_IA_niveau)
            {
                case IA_niveau.Simple:
                    m_InputHandler = Easy_AIHandler;
                    m_thinking = new[]
                    {
                        new WaitForSeconds(0.3f), new WaitForSeconds(0.4f),
                        new WaitForSeconds(0.5f)
                    };
                    break;
                case IA_niveau.Mid:
                    m_InputHandler = Mid_AIHandler;
                    m_thinking = new[]
                    {
                        new WaitForSeconds(0.2f), new WaitForSeconds(0.3f),
                        new WaitForSeconds(0.4f)
                    };
                    break;
                case IA_niveau.Hardcore:
                    m_InputHandler = Hard_AIHandler;
                    m_thinking = new[]
                    {
                        new WaitForSeconds(0.1f), new WaitForSeconds(0.2f),
                        new WaitForSeconds(0.3f)
                    };
                    break;
            }
        }
        else
        {
            switch (m_PlayerID)
            {
                case PlayerID.Player1:
                    m_InputHandler = Player1Handler;
                    break;
                case PlayerID.Player2:
                    m_InputHandler = Player2Handler;
                    break;
            }
        }
    }

    private void Update()
    {
        // Runs the handler chosen in Start once per frame.
        m_InputHandler();
    }

    /// <summary>
    /// Freezes the AI until a random delay passes. Each call starts its own coroutine, so when
    /// calls overlap, the first delay to finish re-enables movement.
    /// </summary>
    public void BallCollision()
    {
        CanMove = false;
        StartCoroutine(Thinking());
    }

    private IEnumerator Thinking()
    {
        // Random.Range with ints excludes the upper bound, so the index runs from 0 to Length - 1;
        // for Mid that gives 0.2, 0.3 or 0.4 seconds.
        yield return m_thinking[Random.Range(0, m_thinking.Length)];
        CanMove = true;
    }
}
