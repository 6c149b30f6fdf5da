/*
 * Gives one public method per level scene. Each method loads its scene by name and then sets
 * DragAndDrop.move to true, so a level entered after a win or loss starts with dragging enabled.
 * The methods differ only in the scene name, which is gamelvl followed by the level number and an
 * optional letter.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class levels : MonoBehaviour
{
    public void Level1()
    {
        SceneManager.LoadScene("gamelvl1");
        // LoadScene finishes loading on the next frame, so this assignment runs before the new
        // scene starts. Because the field is static, its value survives the load.
        DragAndDrop.move = true;
    }

    public void Level2()
    {
        SceneManager.LoadScene("gamelvl2");
        DragAndDrop.move = true;
    }

    public void Level3()
    {
        SceneManager.LoadScene("gamelvl3");
        DragAndDrop.move = true;
    }

    /// <summary>
    /// The lettered variants 3a to 3d each load their own scene, separate from gamelvl3.
    /// </summary>
    public void Level3a()
    {
        SceneManager.LoadScene("gamelvl3a");
        DragAndDrop.move = true;
    }

    public void Level3b()
    {
        SceneManager.LoadScene("gamelvl3b");
        DragAndDrop.move = true;
    }

    public void Level3c()
    {
        SceneManager.LoadScene("gamelvl3c");
        DragAndDrop.move = true;
    }
    public void Level3d()
    {
        SceneManager.LoadScene("gamelvl3d");
        DragAndDrop.move = true;
    }

    /// <summary>
    /// Loads the same scene as Restart.RestartGame4.
    /// </summary>
    public void Level4()
    {
        SceneManager.LoadScene("gamelvl4");
        DragAndDrop.move = true;
    }

    public void Level5()
    {
        SceneManager.LoadScene("gamelvl5");
        DragAndDrop.move = true;
    }

    public void Level6()
    {
        SceneManager.LoadScene("gamelvl6");
        DragAndDrop.move = true;
    }

    public void Level7()
    {
        SceneManager.LoadScene("gamelvl7");
        DragAndDrop.move = true;
    }

    public void Level8()
    {
        SceneManager.LoadScene("gamelvl8");
        DragAndDrop.move = true;
    }

    public void Level9()
    {
        SceneManager.LoadScene("gamelvl9");
        DragAndDrop.move = true;
    }

    /// <summary>
    /// Two-digit numbers are used without padding, so the scene name is gamelvl10.
    /// </summary>
    public void Level10()
    {
        SceneManager.LoadScene("gamelvl10");
        DragAndDrop.move = true;
    }

    public void Level11()
    {
        SceneManager.LoadScene("gamelvl11");
        DragAndDrop.move = true;
    }

    public void Level12()
    {
        SceneManager.LoadScene("gamelvl12");
        DragAndDrop.move = true;
    }

    public void Level13()
    {
        SceneManager.LoadScene("gamelvl13");
        DragAndDrop.move = true;
    }

    public void Level14()
    {
        SceneManager.LoadScene("gamelvl14");
        DragAndDrop.move = true;
    }

    public void Level15()
    {
        SceneManager.LoadScene("gamelvl15");
        DragAndDrop.move = true;
    }

    public void Level16()
    {
        SceneManager.LoadScene("gamelvl16");
        DragAndDrop.move = true;
    }

    /// <summary>
    /// The lettered variants 6a to 6d each load their own scene, separate from gamelvl6.
    /// </summary>
    public void Level6a()
    {
        SceneManager.LoadScene("gamelvl6a");
        DragAndDrop.move = true;
    }

    public void Level6b()
    {
        SceneManager.LoadScene("gamelvl6b");
        DragAndDrop.move = true;
    }

    public void Level6c()
    {
        SceneManager.LoadScene("gamelvl6c");
        DragAndDrop.move = true;
    }

    public void Level6d()
    {
        SceneManager.LoadScene("gamelvl6d");
        DragAndDrop.move = true;
    }

    /// <summary>
    /// The lettered variants 9a to 9d each load their own scene, separate from gamelvl9.
    /// </summary>
    public void Level9a()
    {
        SceneManager.LoadScene("gamelvl9a");
        DragAndDrop.move = true;
    }

    public void Level9b()
    {
        SceneManager.LoadScene("gamelvl9b");
        DragAndDrop.move = true;
    }

    public void Level9c()
    {
        SceneManager.LoadScene("gamelvl9c");
        DragAndDrop.move = true;
    }

    /// <summary>
    /// A new level needs its own method here and a built scene with the matching name, because no
    /// method takes the name as a parameter.
    /// </summary>
    public void Level9d()
    {
        SceneManager.LoadScene("gamelvl9d");
        DragAndDrop.move = true;
    }
}
