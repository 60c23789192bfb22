/*
 * Returns the GameObject whose collider is hit by the current camera's ray through a screen point,
 * or null if nothing is hit.
 */
using UnityEngine;

public class Utility
{
    public static GameObject GetObjectByMousePosition(Vector2 screenPosition)
    {
        RaycastHit hit;
        if (Physics.Raycast(GameManager.currentCamera.ScreenPointToRay(screenPosition), out hit))
        {
            return hit.collider.gameObject;
        }
        return null;
    }
}
