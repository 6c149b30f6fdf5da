/*
 * Shows or hides a content object on each button click and tracks the collapsed state itself.
 * Calling Initialize before Start sets the starting state; otherwise Start hides the content.
 */
using UnityEngine;
using UnityEngine.UI;

public class CollapsibleButton : MonoBehaviour
{
    public Button button;
    public GameObject content;
    public Image arrowImage;

    private bool isCollapsed = true;
    private Color arrowColor;
    private bool isInitialized;

    private void Start()
    {
        arrowColor = arrowImage.color;
        button.onClick.AddListener(ToggleCollapsible);

        // Without an earlier Initialize call, the content starts hidden, which matches isCollapsed
        // defaulting to true.
        if (!isInitialized)
        {
            content.SetActive(false);
        }
    }

    public void Initialize(bool initialState)
    {
        isInitialized = true;
        // True means collapsed, so the content's active flag is the inverse.
        isCollapsed = initialState;
        content.SetActive(!initialState);
    }

    public void ToggleCollapsible()
    {
        isCollapsed = !isCollapsed;
        content.SetActive(!isCollapsed);
    }
}
