/*
 * When a 2D collider enters this trigger, it shows the win text and buttons, stops dragging, sets
 * the audio volume and disables the timer object.
 */
using UnityEngine;

public class WinZone : MonoBehaviour
{
    public GameObject winText;
    public GameObject gameTimer;
    public GameObject buttones;

    public AudioSource audioSource;
    public float volume;

    private void Start()
    {
        winText.gameObject.SetActive(false);
        buttones.gameObject.SetActive(false);
    }

    /// <summary>
    /// The col argument isn't checked, so any entering collider ends the level.
    /// </summary>
    void OnTriggerEnter2D(Collider2D col)
    {
        winText.gameObject.SetActive(true);
        DragAndDrop.move = false;

        audioSource.volume = volume;

        gameTimer.gameObject.SetActive(false);
        buttones.gameObject.SetActive(true);
    }
}
