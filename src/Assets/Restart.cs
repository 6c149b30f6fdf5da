/*
 * Reloads a fixed level scene and turns dragging back on, since the static DragAndDrop.move flag
 * outlives the scene load.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class Restart : MonoBehaviour
{
	public void RestartGame()
	{
		SceneManager.LoadScene("gamelvl1");
        DragAndDrop.move = true;
    }

    public void RestartGame4()
    {
        SceneManager.LoadScene("gamelvl4");
        DragAndDrop.move = true;
    }
}
