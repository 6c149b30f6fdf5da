/*
 * Reloads whichever scene is active, restarting the current level, and turns dragging back on.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class defeatlvl : MonoBehaviour
{
    public void Level4()
    {
        SceneManager.LoadScene(SceneManager.GetActiveScene().name);
        DragAndDrop.move = true;
    }
}
