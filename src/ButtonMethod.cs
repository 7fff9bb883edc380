/*
 * Handlers for UI buttons: quitting, loading scenes, opening external pages, and setting the
 * second player's mode in GameInfo's static field.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class ButtonMethod : MonoBehaviour
{

	public void DoExitGame()
	{
		Application.Quit();
	}
    public void DoReturnMenu()
    {
        // Build index 0 is the first scene in the build list.
        SceneManager.LoadScene(0);
        // Pause and end screens set timeScale to 0, and loading a scene does not reset it, so it
        // is put back to 1 here.
        Time.timeScale = 1;
    }
    public void DoRestart()
    {
        SceneManager.LoadScene(SceneManager.GetActiveScene().buildIndex);
        Time.timeScale = 1;
    }
    public void DoLinkSteam()
    {
        Application.OpenURL("https://store.steampowered.com/search/?developer=ExampleStudio");
    }
    public void DoLinkPolice()
    {
        Application.OpenURL("http://www.fontspace.com/example-font-author");
    }
    public void DoLinkMusic()
    {
        Application.OpenURL("http://freemusicarchive.org/music/Example_Artist/Example_Album/Example_Track");
    }

    public void Ishuman()
    {
	    GameInfo.player2Config = GameInfo.Player2.Human;
    }

    public void IsRetard()
    {
	    GameInfo.player2Config = GameInfo.Player2.AIEz;
    }
    public void IsGood()
    {
	    GameInfo.player2Config = GameInfo.Player2.AINormal;
    }
    public void IsAGod()
    {
	    GameInfo.player2Config = GameInfo.Player2.AIBitch;
    }
}
