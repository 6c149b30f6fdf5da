/*
 * Lets the player drag a 2D physics object with the left mouse button while the static move flag
 * is true. Other scripts clear that flag when a level ends and set it again when they load a
 * scene.
 */
using UnityEngine;

public class DragAndDrop : MonoBehaviour
{
    public static bool move = true; // Флаг, указывающий, нужно ли перемещать объект

    private float deltaX;
    private float deltaY;

    private bool ColTouched;

    private Rigidbody2D rb;

    private void Awake()
    {
        rb = GetComponent<Rigidbody2D>();
        rb.isKinematic = true;
    }

    private void Update()
    {
        if (Input.GetMouseButtonDown(0))
        {
            Vector3 pos = Camera.main.ScreenToWorldPoint(Input.mousePosition);

            // OverlapPoint reports a single collider at the point, so a press grabs this object
            // only when its collider is the one returned.
            if (GetComponent<Collider2D>() == Physics2D.OverlapPoint(pos))
            {
                ColTouched = true;
                rb.isKinematic = false;
                // The offset between the click and the pivot stops the object from jumping so that
                // its pivot sits under the cursor.
                deltaX = pos.x - transform.position.x;
                deltaY = pos.y - transform.position.y;
            }
        }

        if (Input.GetMouseButton(0) && ColTouched && move)
        {
            Vector3 mousePos = Camera.main.ScreenToWorldPoint(Input.mousePosition);
            rb.MovePosition(new Vector2(mousePos.x - deltaX, mousePos.y - deltaY));
        }

        if (Input.GetMouseButtonUp(0))
        {
            // Any release clears the grab, even one that started elsewhere.
            ColTouched = false;
            rb.isKinematic = true;
        }
    }
}
