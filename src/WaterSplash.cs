using UnityEngine;

public class WaterSplash : MonoBehaviour
{
    public LoadingBar_5 owner;
    public float position;
    // Start is called before the first frame update
    void Start()
    {
        
    }

    public void Initialize(LoadingBar_5 owner, float position)
    {
        this.owner = owner;
        this.position = position;
    }

    public void OnClicked()
    {
        // Stopping the system ends emission, and the collider is disabled so the splash cannot be
        // clicked twice. Destruction waits 3 s.
        transform.Find("Particle System").GetComponent<ParticleSystem>().Stop();

        GetComponent<Collider>().enabled = false;

        Destroy(this.gameObject, 3);
    }

    // Update is called once per frame
    void Update()
    {
        
    }
}
