/*
 * Drives an enemy that walks toward a point offset from the level's bar and flips its sprite to
 * face the way it moves. While the level runs, it turns its collider off for 0.1 seconds every
 * half second. Turning it back on lets OnTriggerEnter fire again while it still overlaps the bar,
 * which then reports more damage. KillMonster turns it into a falling physics body and removes it
 * after three seconds.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class EatingMonster : MonoBehaviour
{
    public Vector3 targetPosition = new Vector3(0, 0, -30);
    public float walkingSpeed;
    public float attackTimer;
    public AudioSource dieSound;

    void Start()
    {
        // This replaces the inspector default (0,0,-30) with zero, so the monster heads straight
        // for the bar's own position.
        targetPosition = new Vector3(0,0,0);
    }

    void Update()
    {
        if(GameManager.startedLevel)
        {
			UpdateMovement();

			if (Time.time > attackTimer)
			{
				// The timer is pushed half a second ahead, so the collider toggle runs at most
				// twice per second.
				attackTimer = Time.time + 0.5f;
				StartCoroutine("Attack");
			}
		}
        
    }


    IEnumerator Attack()
    {
        // Turning the collider off and back on makes Unity raise a new trigger-enter against
        // anything it still overlaps.
        GetComponent<Collider>().enabled = false;

        yield return new WaitForSeconds(0.1f);

        GetComponent<Collider>().enabled = true;

    }

    public void KillMonster()
    {

        dieSound.Play();

        GetComponent<Rigidbody>().AddForce(Random.insideUnitCircle * 20);
        GetComponent<Rigidbody>().drag = 0;
        GetComponent<Rigidbody>().useGravity = true;

        Destroy(this.gameObject, 3);
        // Only this component goes at once, so Update stops steering it while gravity and the
        // random push move the body for its last three seconds.
        Destroy(this);
    }

    void UpdateMovement()
    {
        // The level manager is cast to LevelManager_1 to read its bar, so this monster needs that
        // manager type to be active.
        Vector3 targetPos = targetPosition + ((LevelManager_1)GameManager.Instance.levelManager).bar.transform.position;

        GetComponent<Rigidbody>().velocity = (targetPos - transform.position).normalized * walkingSpeed;

        // Mathf.Sign returns 1 for zero, so a monster with no horizontal speed faces +x with scale
        // 10.
        if (Mathf.Sign(GetComponent<Rigidbody>().velocity.x) > 0)
        {
            transform.localScale = new Vector3(10, transform.localScale.y, transform.localScale.z);
        }
        else
        {
            transform.localScale = new Vector3(-10, transform.localScale.y, transform.localScale.z);
        }
    }

    public void OnTriggerEnter(Collider other)
    {
        if(other.gameObject.name == "LoadingBar")
        {
            other.gameObject.GetComponent<LoadingBar_1_HitToLoad>().OnDamaged();
        }
    }

}
