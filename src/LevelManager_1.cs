/*
 * Runs a level where enemies spawn on a ring around the level centre while the player drags and
 * clicks objects. Clicking a LoadingBar_1_HitToLoad repairs it, and clicking an EatingMonster
 * kills it. Bar 0 decides the outcome. At 1 or above the level completes. At 0 or below, surviving
 * enemies lose their EatingMonster component and the level restarts.
 */
using System.Collections.Generic;
using UnityEngine;

public class LevelManager_1 : LevelManager
{
    GameObject holdingObject;
    /// <summary>
    /// The offset from the pointer to the object when it was grabbed, so dragging keeps the grab
    /// point under the pointer.
    /// </summary>
    Vector3 holdingPosition;

    public GameObject enemyPrefab;
    public List<GameObject> enemyList = new List<GameObject>();
    float spawnTimer;

    public GameObject bar;

    public override void StartLevel()
    {
        barValues = new float[1];
    }

    public override void OnUpdate()
    {
        UpdateSpawnTimer();

        if (GetBarValue(0) >= 1)
        {
            CompleteLevel();
        }

        print(GetBarValue(0));

        if(GetBarValue(0) <= 0)
        {
            for(int i = 0; i < enemyList.Count; i++)
            {
                if(enemyList[i] != null)
                {
                    Destroy(enemyList[i].GetComponent<EatingMonster>());
                }
            }
            GameOver();
        }
    }

    private void UpdateSpawnTimer()
    {
        if(Time.time > spawnTimer)
        {
            // spawnTimer starts at 0, so the first OnUpdate spawns at once. Later spawns follow
            // every 0.5 to 1.5 s.
            spawnTimer = Time.time + Random.Range(0.5f, 1.5f);
            SpawnEnemy();
        }
    }

    private void SpawnEnemy()
    {
        GameObject newObject = Instantiate(enemyPrefab, Vector3.zero, Quaternion.identity);

        Vector2 randomDirection = Random.insideUnitCircle.normalized;
        float spawnRange = 8f;

        // A random unit direction times 8 puts the enemy on a circle of radius 8 around (0, 0,
        // -30), where GameManager places levels. Parenting it to the level removes it along with
        // the level.
        Vector3 targetPosition = new Vector3(0, 0, -30) + new Vector3(randomDirection.x, randomDirection.y, 0) * spawnRange;
        newObject.transform.position = targetPosition;
        newObject.transform.parent = transform;

        enemyList.Add(newObject);
    }

    public override void OnMouseDownPosition(Vector3 screenPosition, Vector3 worldPosition)
    {
        print("MouseDown position " + worldPosition);
    }

    public override void OnMousePosition(Vector3 screenPosition, Vector3 worldPosition)
    {
        if(holdingObject != null)
        {
            holdingObject.transform.position = worldPosition + holdingPosition;
        }
    }

    public override void OnMouseUpPosition(Vector3 screenPosition, Vector3 worldPosition)
    {
        print("Mosue Up Position " + worldPosition);
    }

    public override void ClickedObjectDown(GameObject gameObject, Vector3 worldPosition)
    {
        print("Clicked " + gameObject.name);

        holdingPosition = gameObject.transform.position - worldPosition;
        holdingObject = gameObject;

        if(holdingObject.GetComponent<LoadingBar_1_HitToLoad>() != null)
        {
            holdingObject.GetComponent<LoadingBar_1_HitToLoad>().OnRepair();
        }

        if(gameObject.GetComponent<EatingMonster>() != null)
        {
            gameObject.GetComponent<EatingMonster>().KillMonster();
        }
    }

    public override void ClickedObjectUp(GameObject gameObject, Vector3 worldPosition)
    {
        holdingObject = null;
    }
}
