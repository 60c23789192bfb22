/*
 * Switches a LoadingBar_5 on contact with an object named "LoadingPlugTrigger". Entering it sets
 * sucking and stops the water leak, and leaving it clears sucking and restarts the leak.
 */
using UnityEngine;

public class LoadingPlug : MonoBehaviour
{
    public LoadingBar_5 loadingBar;

	void Start()
    {
	}

	void Update()
    {
	}

    public void OnTriggerEnter(Collider other)
    {
        if(other.gameObject.name == "LoadingPlugTrigger")
        {
            loadingBar.sucking = true;
            loadingBar.waterLeak.Stop();
        }
    }

    public void OnTriggerExit(Collider other)
    {
        if (other.gameObject.name == "LoadingPlugTrigger")
        {
            loadingBar.sucking = false;
            loadingBar.waterLeak.Play();
        }
    }
}
