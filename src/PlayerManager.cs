/*
 * Handles pointer input and keeps running across scene loads. Each frame it saves the current
 * pointer slots as last frame's, refills them from the mouse and touches, and then compares the
 * two. A slot that becomes filled is a press, and one that becomes empty is a release. Each
 * transition looks up the object under the pointer and passes it to the current level manager,
 * unless it is tagged "Wall". The static slot arrays are shared, and Eachmpos gives other code
 * access to them.
 */
using UnityEngine;

public class PlayerManager : MonoBehaviour
{
    public static PlayerManager Instance;

    /// <summary>
    /// There are 20 slots. Slot 0 holds the mouse and is overwritten by the first touch.
    /// </summary>
    public static Vector2[] mpos = new Vector2[20];
    public static Vector2[] lmpos = new Vector2[20];
    /// <summary>
    /// (-10,-10) is the marker for an empty slot, meaning no pointer this frame.
    /// </summary>
    public static Vector2 epos = new Vector2(-10,-10);


	void Start()
    {
        // Instance is assigned in Start, so it is null for any code that reads it earlier.
        Instance = this;
        InitializeManager();
    }

    void InitializeManager()
    {
        DontDestroyOnLoad(this.gameObject);
    }

    void Update()
    {
        GetMousePosition();


        CheckClicking();
    }

    void CheckClicking()
    {
        Eachmpos((mpos, lmpos, i) =>
        {

            // A press means the slot holds a position now but was empty last frame.
            if (mpos != epos && lmpos == epos)
            {
                GameObject hitgameObject = Utility.GetObjectByMousePosition(mpos);
                // ScreenToWorldPoint uses z=10 as the distance in front of the camera.
                Vector3 worldPosition = GameManager.currentCamera.ScreenToWorldPoint(new Vector3(mpos.x, mpos.y, 10));
                if (hitgameObject != null && hitgameObject.tag != "Wall")
                {
                    ClickedObjectDown(hitgameObject, worldPosition);
                }
            }

            // A release means the slot was filled last frame and is empty now, so last frame's
            // position is used for the lookup.
            if (mpos == epos && lmpos != epos)
            {
                GameObject hitgameObject = Utility.GetObjectByMousePosition(lmpos);
                Vector3 worldPosition = GameManager.currentCamera.ScreenToWorldPoint(new Vector3(lmpos.x, lmpos.y, 10));
                if (hitgameObject != null && hitgameObject.tag != "Wall")
                {
                    ClickedObjectUp(hitgameObject, worldPosition);
                }
            }
        });
    }


    void ClickedObjectDown(GameObject gameObject,Vector3 worldPosition)
    {
        if(GameManager.Instance.levelManager != null)
        {
            GameManager.Instance.levelManager.ClickedObjectDown(gameObject, worldPosition);
        }
    }

    void ClickedObjectUp(GameObject gameObject, Vector3 worldPosition)
    {
        if (GameManager.Instance.levelManager != null)
        {
            GameManager.Instance.levelManager.ClickedObjectUp(gameObject, worldPosition);
        }
    }

    
    public static void Eachmpos(System.Action<Vector2, Vector2, int> action)
    {
        for (int i = 0; i < mpos.Length; i++)
        {
            action(mpos[i], lmpos[i], i);
        }
    }

    void GetMousePosition()
    {
        for (int i = 0; i < mpos.Length; i++)
        {
            // Slots are copied before they are cleared, so lmpos keeps last frame's positions.
            lmpos[i] = mpos[i];
        }

        for (int i = 0; i < mpos.Length; i++)
        {
            mpos[i] = epos;
        }

        if (Input.GetMouseButton(0))
        {
            mpos[0] = Input.mousePosition;
        }

        for (int i = 0; i < Input.touchCount; i++)
        {
            if (i >= mpos.Length)
            {
                break;
            }
            // Touch i overwrites slot i, and touches beyond 20 are ignored by the break above.
            mpos[i] = Input.GetTouch(i).position;
        }
    }
}
