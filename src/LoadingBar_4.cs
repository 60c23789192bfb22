/*
 * Forms a toggle grid. Clicking a bar flips it and up to four linked neighbours between 0 and 1,
 * and each writes its value into the level's slot LoadingBarID. The drawn width eases toward the
 * value in FixedUpdate instead of jumping, because EvaluateScale is left empty.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class LoadingBar_4 : LoadingBar
{
    [Header("Custom Properties")]
    public GameObject upReference;
    public GameObject downReference;
    public GameObject leftReference;
    public GameObject rightReference;

    public int LoadingBarID;

    bool isComplete = false;

    public AudioSource contactSound;

    public float targetLoadingValue;

    public override void OnStart()
    {
    }

    public override void OnUpdate()
    {

    }

    public void FixedUpdate()
    {
        // Inside FixedUpdate, deltaTime is the fixed step. At 0.02 s each step closes 10 percent
        // of the gap, so a flip from 0 shows 0.1, then 0.19, then 0.271.
        targetLoadingValue = Mathf.Lerp(targetLoadingValue, loadingValue, Time.deltaTime * 5);
        gameObject.transform.localScale = new Vector3(Mathf.Lerp(0, loadingBarSize.x, targetLoadingValue), loadingBarSize.y, loadingBarSize.z);
    }

    public void OnCollisionEnter(Collision other)
    {
        
    }

    public void OnClick()
    {
        OnSwap();
        if(upReference != null)
        {
            upReference.GetComponent<LoadingBar_4>().OnSwap();
        }
        if (downReference != null)
        {
            downReference.GetComponent<LoadingBar_4>().OnSwap();
        }
        if (leftReference != null)
        {
            leftReference.GetComponent<LoadingBar_4>().OnSwap();
        }
        if (rightReference != null)
        {
            rightReference.GetComponent<LoadingBar_4>().OnSwap();
        }
    }

    public void OnSwap()
    {
        // Values flip exactly between 0 and 1 when they start at either one, so the equality test
        // below is exact.
        SetLoadingValue(1 - GetLoadingValue());

        if(GetLoadingValue() == 1)
        {
            StartCoroutine("ShakeBar");
        }

        GameManager.Instance.levelManager.UpdateBarValue(LoadingBarID, GetLoadingValue());
    }

    IEnumerator ShakeBar()
    {
        for (int i = 0; i < 3; i++)
        {
            transform.localEulerAngles = new Vector3(0, 0, Random.Range(-5, 5));
            yield return 0;
        }

        transform.localEulerAngles = new Vector3(0, 0, 0);
    }

    public override void EvaluateScale(float loadingValue)
    {
    }
}
