/*
 * Counts down from a time limit each frame and shows minutes and seconds as text. When time runs
 * out, it shows the win text and buttons, stops dragging through DragAndDrop.move and sets the
 * audio source's volume.
 */
using UnityEngine;
using UnityEngine.UI;

public class GameTimer : MonoBehaviour
{
    public float timeLimitInSeconds = 60f;
    public Text timerText;
    public float timeRemaining;
    public GameObject winText;
    public GameObject buttones;
    public AudioSource audioSource;
    public float volume;

    private void Start()
    {
        timeRemaining = timeLimitInSeconds;
        winText.gameObject.SetActive(false);
        buttones.gameObject.SetActive(false);
    }

    public void Update()
    {
        if (timeRemaining > 0)
        {
            // Time.deltaTime can take the value slightly below zero; the next frame then goes to
            // StopGame, which overwrites the text with 00:00.
            timeRemaining -= Time.deltaTime;
            UpdateTimerText();
        }
        else
        {
            // Runs on every frame after time is up, so its effects are applied again on each
            // frame, not just once.
            StopGame();
        }
    }

    private void UpdateTimerText()
    {
        // Example: 75.4 seconds gives 1 minute and 15 seconds, shown as 01:15.
        int minutes = Mathf.FloorToInt(timeRemaining / 60);
        int seconds = Mathf.FloorToInt(timeRemaining % 60);
        timerText.text = string.Format("{0:00}:{1:00}", minutes, seconds);
    }

    public void StopGame()
    {
        Time.timeScale = 1;
        winText.gameObject.SetActive(true);
        buttones.gameObject.SetActive(true);
        DragAndDrop.move = false;
        audioSource.volume = volume;
        timerText.text = "00:00";
    }
}
