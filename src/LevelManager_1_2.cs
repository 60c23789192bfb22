/*
 * Moves a bar down as the level's single bar value goes from 0 to 1, and spawns monsters at random
 * intervals and random x positions. The level completes once the value is exactly 1. StartLevel
 * must run first, because it sets both bar heights and the value array.
 */
using UnityEngine;

public class LevelManager_1_2 : LevelManager
{
	GameObject holdingObject;
	Vector3 holdingPosition;



	public GameObject bar;
    public float beginPosY;
    public float endPosY;

    public float beginSpawnTime;
    public float endSpawnTime;

    public GameObject monsterPrefab;

    float spawnTimer;

	public override void StartLevel()
	{
        // Both heights come from the bar's starting y. A bar starting at y=0 sits at 40 when the
        // value is 0 and at 12 when it is 1.
        beginPosY = bar.transform.position.y + 40;
        endPosY = bar.transform.position.y + 12;

        barValues = new float[1];

    }


	public override void OnUpdate()
	{
        UpdateObject();

        Spawning();


        UpdateBarValuesByComputing();
	}

    void UpdateObject()
	{
        // Lerp clamps the value to 0..1. A value of 0.5 places the bar at y+26 between the two
        // heights.
        bar.transform.position = new Vector3(bar.transform.position.x, Mathf.Lerp(beginPosY, endPosY, barValues[0]), bar.transform.position.z);
     
        // This is an exact float comparison, so completion needs the value set to exactly 1. The
        // bar is then snapped to endPosY.
        if(barValues[0] == 1)
        {
            bar.transform.position = new Vector3(bar.transform.position.x, endPosY, bar.transform.position.z);

            CompleteLevel();
        }
    }

    void UpdateBarValuesByComputing()
	{
    }


    void Spawning()
	{
        if (Time.time > spawnTimer)
        {
            // The next spawn time is Time.time plus a random float between the two spawn times.
            // spawnTimer starts at 0, so the first monster appears on the first update.
            spawnTimer = Time.time + Random.Range(beginSpawnTime, endSpawnTime);
            GameObject spawned = GameObject.Instantiate(monsterPrefab);
            // x is a random integer taken from the span between 600 and -600. y and z keep the
            // prefab's values.
            spawned.transform.position = new Vector3(Random.Range(600,-600), spawned.transform.position.y, spawned.transform.position.z);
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
		holdingObject = null;
		
	}
}
