/*
 * Reports Hitter-tagged collisions to the level. Once OnCompleted is called, it fills bar 0 at 1 /
 * totalTime per second with no upper limit.
 */
using UnityEngine;

public class LoadingBar_3_HitToLoad : LoadingBar
{
    [Header("Custom Properties")]
    public float totalTime;
    float repairTimer;
    bool isComplete = false;

    public AudioSource contactSound;

    public override void OnStart()
    {
    }

    public override void OnUpdate()
    {
        if(isComplete)
        {
            SetLoadingValue(GetLoadingValue() + 1 / totalTime * Time.deltaTime);
            GameManager.Instance.levelManager.UpdateBarValue(0, GetLoadingValue());
        }
    }

    public void OnCollisionEnter(Collision other)
    {
        // The cast needs the loaded level to be a LevelManager_3 and throws otherwise.
        if(other.gameObject.CompareTag(TAG.Hitter))
        {
            ((LevelManager_3)GameManager.Instance.levelManager).OnConnected();
            contactSound.Play();
        }
    }

    public void OnCompleted()
    {
        isComplete = true;
    }
}
