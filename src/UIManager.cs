/*
 * Keeps a world-space cursor sprite under the mouse each frame. It shows the clicked sprite on
 * press and the original on release. Level managers switch it to the dragging sprite through
 * SetDragging. Instance is assigned in Start.
 */
using UnityEngine;
using UnityEngine.UI;

public class UIManager : MonoBehaviour
{
    public static UIManager Instance;

    public Image transitCover;
    public Color transitColor;

    public GameObject cursor;
    public Sprite cursorOriginal;
    public Sprite cursorClicked;
    public Sprite cursorDragging;

	void Start()
    {
        Instance = this;
	}


    private void Update()
    {
        // A depth of 10 matches the depth PlayerManager uses for click positions.
        Vector3 wpos = GameManager.currentCamera.ScreenToWorldPoint(new Vector3(Input.mousePosition.x, Input.mousePosition.y, 10));

        cursor.transform.position = wpos;

        if(Input.GetMouseButtonDown(0))
        {
            cursor.GetComponent<SpriteRenderer>().sprite = cursorClicked;
        }
        if (Input.GetMouseButtonUp(0))
        {
            cursor.GetComponent<SpriteRenderer>().sprite = cursorOriginal;
        }
    }

    /// <summary>
    /// The dragging sprite lasts until the next mouse release, when Update restores the original.
    /// </summary>
    public void SetDragging()
    {
        cursor.GetComponent<SpriteRenderer>().sprite = cursorDragging;

    }
}
