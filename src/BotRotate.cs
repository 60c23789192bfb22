using UnityEngine;

public class BotRotate : MonoBehaviour
{
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        // One degree per frame; at 60 fps that is 60 degrees a second.
        gameObject.transform.Rotate(new Vector3(0, 1, 0));
    }
}
