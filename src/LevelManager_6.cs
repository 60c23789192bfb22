/*
 * Lets the player rotate an object by dragging. The level completes once the object's forward axis
 * points along world forward to within a dot product of 0.9999, which is about 0.8 degrees.
 */
using UnityEngine;

public class LevelManager_6 : LevelManager
{
	public GameObject rotateObject;

	public override void StartLevel()
	{
		barValues = new float[1];

	}

	public override void OnUpdate()
	{
		if(Vector3.Dot(rotateObject.transform.forward, Vector3.forward) >= 0.9999)
        {
			CompleteLevel();
        }
	}

	public override void OnMouseDownPosition(Vector3 screenPosition, Vector3 worldPosition)
	{
	}

	public override void OnMousePosition(Vector3 screenPosition, Vector3 worldPosition)
	{

	}

	public override void OnMouseUpPosition(Vector3 screenPosition, Vector3 worldPosition)
	{

	}

	public override void ClickedObjectDown(GameObject gameObject, Vector3 worldPosition)
	{
		
	}

	public override void ClickedObjectUp(GameObject gameObject, Vector3 worldPosition)
	{
		
	}

	public override void OnMouseUpPositionLast(Vector3 mpos, Vector3 lmpos)
	{
	}

	public override void OnMousePositionLast(Vector3 mpos, Vector3 lmpos)
	{
		// Vertical pointer movement turns the object around x and horizontal movement turns it
		// around y. Moving 5 right and 2 up between frames adds (2,5,0) degrees.
		rotateObject.transform.localEulerAngles += new Vector3(mpos.y - lmpos.y, mpos.x - lmpos.x,0);


    }

	public override void OnMouseDownPositionLast(Vector3 mpos, Vector3 lmpos)
	{

	}

}
