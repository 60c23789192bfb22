/*
 * Defines tag names and the base class that every level script derives from. Each frame the base
 * Update turns pointer samples from PlayerManager into press, hold and release callbacks with
 * world positions. It then runs OnUpdate only while GameManager.startedLevel is set. Subclasses
 * override these hooks and report the outcome through CompleteLevel or GameOver. Bar progress is
 * shared through barValues, which loading bars write by index.
 */
using UnityEngine;

public class TAG
{
    public static string Hitter = "Hitter";
    public static string Destroyer = "Destroyer";
}
public class LevelManager : MonoBehaviour
{
    public float[] barValues;

    public TextMesh loadingText;

    private void Start()
    {
        StartLevel();
    }

    private void Update()
    {
        // Each sample pairs a current position mpos with the previous one, lmpos. Which side
        // equals PlayerManager.epos picks the case. If only mpos equals it, the sample is a
        // release reported at lmpos. If neither does, it is a hold. If only lmpos does, it is a
        // press.
        PlayerManager.Eachmpos((mpos, lmpos, i) => {
            if (mpos == PlayerManager.epos && lmpos != PlayerManager.epos)
            {
                // A depth of 10 places the world point 10 units in front of currentCamera.
                Vector3 worldPoint = GameManager.currentCamera.ScreenToWorldPoint(new Vector3(lmpos.x, lmpos.y, 10));
                OnMouseUpPosition(lmpos, worldPoint);

                OnMouseUpPositionLast(mpos, lmpos);
            }
            if (mpos != PlayerManager.epos && lmpos != PlayerManager.epos)
            {
                Vector3 worldPoint = GameManager.currentCamera.ScreenToWorldPoint(new Vector3(mpos.x, mpos.y, 10));
                OnMousePosition(mpos, worldPoint);

                OnMousePositionLast(mpos, lmpos);
            }
            if (mpos != PlayerManager.epos && lmpos == PlayerManager.epos)
            {
                Vector3 worldPoint = GameManager.currentCamera.ScreenToWorldPoint(new Vector3(mpos.x, mpos.y, 10));
                OnMouseDownPosition(mpos, worldPoint);

                OnMouseDownPositionLast(mpos, lmpos);
            }
        });

        if (GameManager.startedLevel)
        {
            OnUpdate();
        }
    }

    public virtual void StartLevel()
    {
    }
    public virtual void OnUpdate()
    {
    }

    public virtual void OnMouseDownPosition(Vector3 screenPosition, Vector3 worldPosition)
    {
    }
    public virtual void OnMousePosition(Vector3 screenPosition, Vector3 worldPosition)
    {
    }
    public virtual void OnMouseUpPosition(Vector3 screenPosition, Vector3 worldPosition)
    {
    }

    public virtual void OnMouseUpPositionLast(Vector3 mpos, Vector3 lmpos)
    {
    }
    public virtual void OnMousePositionLast(Vector3 mpos, Vector3 lmpos)
    {
    }
    public virtual void OnMouseDownPositionLast(Vector3 mpos, Vector3 lmpos)
    {
    }

    public virtual void ClickedObjectDown(GameObject gameObject, Vector3 worldPosition)
    {

    }

    public virtual void ClickedObjectUp(GameObject gameObject, Vector3 worldPosition)
    {

    }

    public void CompleteLevel()
    {
        if(loadingText != null)
        {
            loadingText.text = "Complete";
        }
        GameManager.Instance.EndLevel();
    }

    public void GameOver()
    {
        GameManager.Instance.RestartLevel();
    }

    /// <summary>
    /// Throws if index is outside barValues, so StartLevel must size the array before any bar
    /// reports.
    /// </summary>
    public virtual void UpdateBarValue(int index, float value)
    {
        barValues[index] = value;
    }

    public float GetBarValue(int index)
    {
        return barValues[index];
    }
}
