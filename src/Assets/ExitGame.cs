/*
 * Ends the running application; Application.Quit has no effect inside the editor.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class ExitGame : MonoBehaviour
{
    public void Quit()
    {
        Application.Quit();
    }
}
