/*
 * Completes when bar value 0 reaches 1. Clicking an object named "Loading" grabs it and shows the
 * dragging cursor, and pointer movement then pulls it by Rigidbody velocity. Clicking anything
 * with a WaterSplash component forwards the click to that splash.
 */
using UnityEngine;

public class LevelManager_5 : LevelManager
{
	GameObject holdingObject;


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


	public override void OnMouseDownPosition(Vector3 screenPosition, Vector3 worldPosition)
	{
	}

	public override void OnMousePosition(Vector3 screenPosition, Vector3 worldPosition)
	{


		if (holdingObject != null && holdingObject.GetComponent<Rigidbody>() != null)
		{
			holdingObject.GetComponent<Rigidbody>().velocity = (worldPosition - holdingObject.transform.position) * 3;
		}
	}

	public override void OnMouseUpPosition(Vector3 screenPosition, Vector3 worldPosition)
	{

	}

	public override void ClickedObjectDown(GameObject gameObject, Vector3 worldPosition)
	{
		// The name must match exactly. The WaterSplash check below still runs for the same object.
		if(gameObject.name  == "Loading")
        {
			holdingObject = gameObject;
			UIManager.Instance.SetDragging();
		}
		if(gameObject.GetComponent<WaterSplash>() != null)
		{
			gameObject.GetComponent<WaterSplash>().OnClicked();
		}
	}

	public override void ClickedObjectUp(GameObject gameObject, Vector3 worldPosition)
	{
		// The cursor sprite is not reset here. UIManager restores it when the mouse button is
		// released.
		holdingObject = null;

	}


}
