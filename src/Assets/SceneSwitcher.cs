/*
 * Loads a random scene from the list and turns dragging back on.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class SceneSwitcher : MonoBehaviour
{
    public string[] scenes;

    public void SwitchScene()
    {
        // The integer overload of Random.Range excludes its maximum, so every index it returns is
        // valid.
        int randomIndex = Random.Range(0, scenes.Length);

        SceneManager.LoadScene(scenes[randomIndex]);

        DragAndDrop.move = true;
    }
}
