/*
 * Runs a nine-slot level. Slots 1, 2, 3, 6 and 8 start full and the rest start at their default.
 * Each frame the slots are summed. When the sum equals the slot count, every text mesh shows
 * "Complete" and the level completes. Clicks are routed by tag to the object's LoadingBar_4 or
 * Content4 handler. While an object is held, pointer movement pulls it by velocity.
 */
using UnityEngine;


public class LevelManager_4 : LevelManager
{
    GameObject holdingObject;
    Vector3 holdingPosition;

    public TextMesh[] loadingBars;


    public override void StartLevel()
	{
		barValues = new float[9];

        for (int i = 0; i < barValues.Length; i++)
        {
            // These five slots get 1, so slots 0, 4, 5 and 7 keep the default 0 from the new
            // array.
            if (i == 1 || i == 2 || i == 3 || i == 6 || i == 8)
            {
                UpdateBarValue(i, 1);
            }
        }
    }

	public override void OnUpdate()
    {
        float currentProgress = 0;

        for (int i = 0; i < barValues.Length; i++)
        {
            currentProgress += GetBarValue(i);
        }

        print(currentProgress);

        // This is an exact float comparison against 9. Nine values of 1 meet it, but a sum that is
        // only close does not.
        if (currentProgress == barValues.Length)
        {
            for (int i = 0; i < loadingBars.Length; i++)
            {
                loadingBars[i].text = "Complete";
            }
            CompleteLevel();
        }
    }


	public override void OnMouseDownPosition(Vector3 screenPosition, Vector3 worldPosition)
    {
        print("MouseDown position " + worldPosition);
      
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
        print("Mosue Up Position " + worldPosition);
    }

    public override void ClickedObjectDown(GameObject gameObject, Vector3 worldPosition)
    {
        print("Clicked " + gameObject.name);
        // The two tag checks are independent. An object with neither tag is ignored apart from the
        // debug print.
        if (gameObject.CompareTag("Loading"))
        {
            gameObject.GetComponent<LoadingBar_4>().OnClick();

        }
        if (gameObject.CompareTag("Content"))
        {
            gameObject.GetComponent<Content4>().OnClick();

        }
    }

    public override void ClickedObjectUp(GameObject gameObject, Vector3 worldPosition)
    {
        holdingObject = null;
        
    }

}
