/*
 * Completes when bar value 0 reaches 1. After three connections it tells the bar's
 * LoadingBar_3_HitToLoad that it is completed. A clicked object is grabbed with its collider off.
 * While held, each pointer update pulls it by Rigidbody velocity. Release turns its collider back
 * on.
 */
using UnityEngine;

public class LevelManager_3 : LevelManager
{
	GameObject holdingObject;
	Vector3 holdingPosition;

	float spawnTimer;
	public GameObject bar;
	public int connectedPointer;

	public override void StartLevel()
	{
		barValues = new float[1];

	}

	public override void OnUpdate()
	{
		if (GetBarValue(0) >= 1)
		{
			CompleteLevel();
		}
	}

	public void OnCombined()
	{

	}

	public override void OnMouseDownPosition(Vector3 screenPosition, Vector3 worldPosition)
	{
		

	}

	public override void OnMousePosition(Vector3 screenPosition, Vector3 worldPosition)
	{

		

		if (holdingObject != null && holdingObject.GetComponent<Rigidbody>() != null)
		{
			// Velocity is three times the offset to the pointer, so an object 2 units away moves
			// at 6 units per second and slows as it closes in.
			holdingObject.GetComponent<Rigidbody>().velocity = (worldPosition - holdingObject.transform.position) *3;
		}
	}

	public override void OnMouseUpPosition(Vector3 screenPosition, Vector3 worldPosition)
	{
		
	}

	public override void ClickedObjectDown(GameObject gameObject, Vector3 worldPosition)
	{
		holdingObject = gameObject;
		// The collider stays off until ClickedObjectUp turns it back on.
		holdingObject.GetComponent<Collider>().enabled = false;
		
	}

	public override void ClickedObjectUp(GameObject hitgameObject, Vector3 worldPosition)
	{
		if (holdingObject != null)
		{
			holdingObject.GetComponent<Collider>().enabled = true;
			holdingObject = null;
		}
		
	}

	public void OnConnected()
	{
		connectedPointer++;
		// The check is >= 3, so every connection after the third calls OnCompleted again.
		if (connectedPointer >= 3)
		{
			bar.GetComponent<LoadingBar_3_HitToLoad>().OnCompleted();
		}
    }

}
