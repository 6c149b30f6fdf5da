/*
 * Shows one object from an array at a time, advancing to the next on each left-button press and
 * wrapping around.
 */
using UnityEngine;

public class ShowNextGameObject : MonoBehaviour
{
    public GameObject[] gameObjects;

    private int currentGameObjectIndex = 0;

    private void Start()
    {
        // Index 0 is left as set in the scene, so it is the first object shown.
        for (int i = 1; i < gameObjects.Length; i++)
        {
            gameObjects[i].SetActive(false);
        }
    }

    private void Update()
    {
        if (Input.GetMouseButtonDown(0))
        {
            gameObjects[currentGameObjectIndex].SetActive(false);
            currentGameObjectIndex = (currentGameObjectIndex + 1) % gameObjects.Length;
            gameObjects[currentGameObjectIndex].SetActive(true);
        }
    }
}
