/*
 * Represents one segment of a bar. When an object tagged Destroyer hits it, the segment spawns a
 * copy at its position and sets its bar value to 0. It also hides its "Content" child, moves to
 * layer 8 and plays the broken sound. OnRepaired undoes this: it sets the value to 1, shows the
 * content, returns to layer 0 and plays the repair sound.
 */
using UnityEngine;

public class SmallBar : MonoBehaviour
{
    public int id;
    public GameObject smallBarPrefab;
    float hp;

    public AudioSource repairSound;
    public AudioSource onBrokenSound;

	void Start()
    {
		
	}

    void Update()
    {
        
    }

    public void OnRepaired()
    {
        transform.Find("Content").gameObject.SetActive(true);

        // id indexes the level manager's bar values, so it must lie inside that array.
        GameManager.Instance.levelManager.UpdateBarValue(id,1);

        gameObject.layer = 0;

        repairSound.Play();
    }

    void OnCollisionEnter(Collision other)
    {
        if(other.gameObject.CompareTag(TAG.Destroyer))
        {
            GameObject newSmallBar =  GameObject.Instantiate(smallBarPrefab, transform.position, Quaternion.identity);

            // The spawned copy and the destroyer stop colliding with this segment, so neither can
            // break it again.
            Physics.IgnoreCollision(newSmallBar.GetComponent<Collider>(), transform.GetComponent<Collider>());
            Physics.IgnoreCollision(other.gameObject.GetComponent<Collider>(), transform.GetComponent<Collider>());

            GameManager.Instance.levelManager.UpdateBarValue(id, 0);

            transform.Find("Content").gameObject.SetActive(false);

            gameObject.layer = 8;

            onBrokenSound.Play();
        }
    }
}
