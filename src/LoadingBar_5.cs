/*
 * While sucking is set, each OnUpdate adds deltaTime / totalTime to the bar's value and reports
 * the result to the level manager as bar 0.
 */
using UnityEngine;

public class LoadingBar_5 : LoadingBar
{
    [Header("Custom Properties")]
    public float totalTime;
    public bool sucking;

    public ParticleSystem waterLeak;

    public override void OnUpdate()
    {
        if(sucking)
        {
            SetLoadingValue(GetLoadingValue() + 1 / totalTime * Time.deltaTime);
            GameManager.Instance.levelManager.UpdateBarValue(0, GetLoadingValue());
        }
    }
}
