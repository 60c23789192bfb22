/*
 * Fills the level's bar 0 only during short windows. A fast hit from a Hitter-tagged object
 * reopens the window, shakes the bar and plays a sound.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class LoadingBar_0_HitToLoad : LoadingBar
{
    [Header("Custom Properties")]
    public float totalTime;
    float repairTimer;

    public AudioSource contactSound;

    public override void OnStart()
    {
        // The int overload of Random.Range excludes 2, so the first window is always 1 s.
        repairTimer = Time.time + Random.Range(1, 2);
    }

    public override void OnUpdate()
    {
        if(repairTimer > Time.time)
        {
            // Each frame adds deltaTime / totalTime, so totalTime is the number of seconds of open
            // windows needed to go from 0 to 1.
            SetLoadingValue(GetLoadingValue() + 1 / totalTime * Time.deltaTime);
            GameManager.Instance.levelManager.UpdateBarValue(0, GetLoadingValue());
        }
    }

    public void OnCollisionEnter(Collision other)
    {
        if(other.gameObject.CompareTag(TAG.Hitter))
        {
            if(other.gameObject.GetComponent<Rigidbody>().velocity.magnitude > 2)
            {
                repairTimer = Time.time + Random.Range(0.5f, 1f);

                StartCoroutine("ShakeBar");
                contactSound.Play();
            }
        }
    }

    IEnumerator ShakeBar()
    {
        for(int i = 0; i < 3; i++)
        {
            transform.localEulerAngles = new Vector3(0, 0, Random.Range(-5, 5));
            yield return 0;
        }

        transform.localEulerAngles = new Vector3(0, 0, 0);
    }

}
