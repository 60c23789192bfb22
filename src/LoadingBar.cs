/*
 * Base for loading bars. It keeps a progress value, pauses per-frame updates while no level is
 * running, and draws progress by stretching the object's x scale.
 */
using UnityEngine;

public class LoadingBar : MonoBehaviour
{
    public float loadingValue;
    public Vector3 loadingBarSize;

    private void Start()
    {
        OnStart();
    }

    private void Update()
    {
        if(GameManager.startedLevel)
        {
            OnUpdate();
        }
    }

    public virtual void OnStart()
    {

    }

    public virtual void OnUpdate()
    {

    }

    public virtual void EvaluateScale(float loadingValue)
    {
        // Lerp clamps the value to the range 0 to 1. For example, a size x of 4 and a value of
        // 0.25 give a scale of 1.
        gameObject.transform.localScale = new Vector3(Mathf.Lerp(0, loadingBarSize.x, loadingValue), loadingBarSize.y, loadingBarSize.z);
    }

    public float GetLoadingValue()
    {
        return loadingValue;
    }

    public void SetLoadingValue(float value)
    {
        loadingValue = value;
        EvaluateScale(loadingValue);
    }
}
