/*
 * Each frame, pressing Escape toggles the pause menu through the GameManager, which is found in
 * the scene if none was assigned.
 */
using UnityEngine;

public class UIManager : MonoBehaviour {

    [SerializeField] public GameManager GM;
    [SerializeField] public GameObject Panel;

    void Start()
    {
			if (GM == null)
			{
				GM = FindObjectOfType<GameManager>();
			}
    }

    void Update () {
        ScanForKeyStroke();
    }

    void ScanForKeyStroke()
    {
        if (Input.GetKeyDown("escape"))
        {
            GM.TogglePauseMenu();
        }
    }

}
