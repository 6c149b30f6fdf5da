/*
 * Cycles through an array of objects once per second, turning off the current one and turning on
 * the next, and wrapping back to the first after the last.
 */
using UnityEngine;
using System.Collections;

public class ObjectTransition : MonoBehaviour
{
    public GameObject[] objects;

    private int currentIndex;

    private void Start()
    {
        StartCoroutine(TransitionObjects());
    }

    private IEnumerator TransitionObjects()
    {
        while (true)
        {
            yield return new WaitForSeconds(1f);

            int previousIndex = currentIndex;
            // Starting at index 0, with three objects the sequence runs 1, 2, 0.
            currentIndex = (currentIndex + 1) % objects.Length;
            objects[previousIndex].SetActive(false);
            objects[currentIndex].SetActive(true);
        }
    }
}
