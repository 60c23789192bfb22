using UnityEngine;

public class Content4 : MonoBehaviour
{
    public GameObject L;
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        
    }

    public void OnClick()
    {
        // L must carry a LoadingBar_4; the click is forwarded to it unchanged.
        L.GetComponent<LoadingBar_4>().OnClick();
    }
}
