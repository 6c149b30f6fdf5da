/*
 * Each public method replaces the current scene with one named scene, which suits binding it to a
 * menu button's click event.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class MainMenu : MonoBehaviour
{
    public void PlayGame()
    {
        // Each name must match a scene added to the build settings, or the load fails.
        SceneManager.LoadScene("story");
    }

    public void Options()
    {
        SceneManager.LoadScene("options");
    }

    public void AboutUs()
    {
        SceneManager.LoadScene("aboutus");
    }

    public void GameModes()
    {
        SceneManager.LoadScene("modes");
    }

    public void StudentLevel()
    {
        SceneManager.LoadScene("modesstudent");
    }

    public void RushLevel()
    {
        SceneManager.LoadScene("moderush");
    }

    public void BattleLevel()
    {
        SceneManager.LoadScene("modebattle");
    }

    public void GambitLevel()
    {
        SceneManager.LoadScene("modegambit");
    }

    public void Main()
    {
        SceneManager.LoadScene("mainMenu");
    }
}
