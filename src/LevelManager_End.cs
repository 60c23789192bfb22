/*
 * On its first update, starts a single coroutine that hides the title and waits a second. It then
 * fades the "to be continued" text from opaque to clear over one second and waits another second.
 * Finally it shows the title and fades it in over one second. Clicked objects can still be grabbed
 * and pulled toward the pointer.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class LevelManager_End : LevelManager
{
	GameObject holdingObject;

	public TextMesh tobeContinued;
	public TextMesh title;

	bool startedCoroutine;

	public override void StartLevel()
    {
        
	}


	public override void OnUpdate()
	{
		

		// OnUpdate runs every frame, so the flag keeps the end sequence from starting again.
		if (!startedCoroutine)
        {
			startedCoroutine = true;
			StartCoroutine("EndGameCoroutine");
		}
	}


	public override void OnMouseDownPosition(Vector3 screenPosition, Vector3 worldPosition)
	{
	}

	public override void OnMousePosition(Vector3 screenPosition, Vector3 worldPosition)
	{


		if (holdingObject != null)
		{
			holdingObject.GetComponent<Rigidbody>().velocity = (worldPosition - holdingObject.transform.position) * 3;
		}
	}

	public override void OnMouseUpPosition(Vector3 screenPosition, Vector3 worldPosition)
	{

	}

	public override void ClickedObjectDown(GameObject gameObject, Vector3 worldPosition)
	{


		holdingObject = gameObject;
		UIManager.Instance.SetDragging();
	}

	public override void ClickedObjectUp(GameObject gameObject, Vector3 worldPosition)
    {

		
		holdingObject = null;

	}

	IEnumerator EndGameCoroutine()
    {
		print("ok");
		title.gameObject.SetActive(false);

        yield return new WaitForSeconds(1.0f);

		float timeInterval = 1;
		float timer = Time.time + timeInterval;
		while (Time.time < timer)
		{
			// 1 - remaining/interval rises from 0 to 1. Halfway through, SmoothStep(1,0,0.5) gives
			// alpha 0.5. The colour is forced to white.
			tobeContinued.color = new Color(1, 1, 1, Mathf.SmoothStep(1, 0, 1 - ((timer - Time.time) / timeInterval)) );

			// Yielding 0 waits one frame, so alpha is recomputed each frame until the timer ends.
			yield return 0;
		}



        yield return new WaitForSeconds(1.0f);

        title.gameObject.SetActive(true);

        timer = Time.time + timeInterval;
        while (Time.time < timer)
        {
            // This is the mirror of the first fade, with alpha easing from 0 up to 1 over the
            // interval.
            title.color = new Color(1, 1, 1, Mathf.SmoothStep(0, 1, 1 - ((timer - Time.time) / timeInterval)));

            yield return 0;
        }

    }

}
