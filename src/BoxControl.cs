using UnityEngine;

public class BoxControl : MonoBehaviour
{
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        // Turns one degree about Y each frame while W is held, so speed follows frame rate.
        if(Input.GetKey(KeyCode.W))
        {
            transform.Rotate(new Vector3(0, 1, 0));
        }
    }

    private void OnCollisionEnter(Collision other)
    {
        print("Hit!!" + other.gameObject.name);
    }
}
