/*
 * Counts each completed left click as a move and shows it against a maximum as two-digit numbers.
 * When the maximum is reached, it ends the level: it shows the win text and buttons, stops
 * dragging, sets the audio volume and disables the timer object.
 */
using UnityEngine;
using UnityEngine.UI;

public class MouseMoveCounter : MonoBehaviour
{
    public int maxMoves = 10;

    private int moveCount;
    public Text moveCountText;
    private bool isMouseDown;

    public GameObject winText;
    public GameObject buttones;
    public GameObject gameTimer;

    public AudioSource audioSource;
    public float volume;

    private void Start()
    {
        winText.gameObject.SetActive(false);
        buttones.gameObject.SetActive(false);
        moveCountText.text = string.Format("{0:00}/{1:00}", moveCount, maxMoves);
    }

    private void Update()
    {
        if (Input.GetMouseButtonDown(0))
        {
            // Requiring a recorded press means a release with no matching press seen by this
            // object isn't counted.
            isMouseDown = true;
        }

        if (isMouseDown && Input.GetMouseButtonUp(0))
        {
            isMouseDown = false;
            moveCount++;
            moveCountText.text = string.Format("{0:00}/{1:00}", moveCount, maxMoves);

            // Example: with maxMoves 10, the tenth release shows 10/10 and then replaces it with
            // dashes. Later releases keep counting and repeat these steps.
            if (moveCount >= maxMoves)
            {
                winText.gameObject.SetActive(true);
                DragAndDrop.move = false;
                buttones.gameObject.SetActive(true);
                moveCountText.text = "-----";
                audioSource.volume = volume;
                gameTimer.gameObject.SetActive(false);
            }
        }
    }
}
