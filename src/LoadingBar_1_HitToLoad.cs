/*
 * Starts the level's bar 0 at 0.02 and fills it only during repair windows opened by OnRepair.
 * OnDamaged takes 0.02 off, so one hit at the start brings the bar to 0, where LevelManager_1
 * restarts the level.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class LoadingBar_1_HitToLoad : LoadingBar
{
    [Header("Custom Properties")]
    public float totalTime;
    float repairTimer;
    public AudioSource damagedSound;
    public AudioSource repairSound;

    public override void OnStart()
    {
        repairTimer = Time.time + Random.Range(0.2f, 0.3f);
        // Requires barValues to be already sized by the level's StartLevel.
        SetLoadingValue(0.02f);
        GameManager.Instance.levelManager.UpdateBarValue(0, GetLoadingValue());
    }

    public override void OnUpdate()
    {
        if (repairTimer > Time.time)
        {
            SetLoadingValue(GetLoadingValue() + 1 / totalTime * Time.deltaTime);
            GameManager.Instance.levelManager.UpdateBarValue(0, GetLoadingValue());
        }
    }

    public void OnDamaged()
    {
        SetLoadingValue(GetLoadingValue() - 0.02f);
        GameManager.Instance.levelManager.UpdateBarValue(0, GetLoadingValue());
        damagedSound.Play();
    }

    public void OnRepair()
    {
        // Both bounds are 0.1, so each repair opens 0.1 s of filling. With totalTime 5 that adds
        // 0.02, matching one damage.
        repairTimer = Time.time + Random.Range(0.1f, 0.1f);
        StartCoroutine("ShakeBar");
        repairSound.Play();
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
}
