/*
 * Restarts the current level through the level manager when an object named Loading enters this
 * trigger.
 */
using UnityEngine;

public class Falling : MonoBehaviour
{
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        
    }

    private void OnTriggerEnter(Collider other)
    {
        if(other.gameObject.name == "Loading")
        {
            GameManager.Instance.levelManager.GameOver();
        }
    }
}
