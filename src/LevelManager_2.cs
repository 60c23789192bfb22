/*
 * Runs a level with a row of barAmount small bars that appear one by one while meteorites fall
 * from above. Each SmallBar knows its index, and clicking one calls its OnRepaired. Bar values
 * live in barValues and are set to 1 when a bar appears. The level completes on the first frame in
 * which no bar value equals 0, and the live meteorites then lose their Rigidbody.
 */
using System.Collections.Generic;
using UnityEngine;

public class LevelManager_2 : LevelManager
{
    GameObject holdingObject;
    Vector3 holdingPosition;

    public GameObject barPrefab;
    public int barAmount = 30;
    public float barGrowthInterval = 0.5f;

    public List<GameObject> bars = new List<GameObject>();
    public List<GameObject> met = new List<GameObject>();
    public GameObject meteoritePrefab;

    float spawnTimer;
    float barGrowTimer;

    public override void StartLevel()
    {
        barValues = new float[barAmount];
    }

    public override void OnUpdate()
    {
        bool isMinimumTo0 = false;
        bool isMaxTo1 = false;
        for (int i = 0; i < barAmount; i++)
        {
            // Slots for bars not yet spawned still hold the default 0, so completion needs every
            // bar spawned first. With 30 bars and a 0.5 s interval, the last bar appears about
            // 14.5 s after the first.
            if(GameManager.Instance.levelManager.GetBarValue(i) == 0)
            {
                isMinimumTo0 = true;
            }
            if (GameManager.Instance.levelManager.GetBarValue(i) == 1)
            {
                isMaxTo1 = true;
            }
        }

        if (isMinimumTo0 == false)
        {
            for(int i = 0; i < met.Count; i++)
            {
                if(met[i] != null)
                {
                    Destroy(met[i].GetComponent<Rigidbody>());
                }
            }
            CompleteLevel();
        }

        UpdateSpawn();
        UpdateBarGrowth();
    }

    void UpdateSpawn()
    {
        if(Time.time > spawnTimer)
        {
            spawnTimer = Time.time + Random.Range(0.5f, 2f);
            SpawnMeteorite();
        }
    }

    void SpawnMeteorite()
    {
        // Random.Range with int arguments excludes the maximum, so x is one of -3 to 2.
        Vector3 targetPosition = new Vector3(Random.Range(-3, 3), 20, -30);
        GameObject newObject = Instantiate(meteoritePrefab, targetPosition, Quaternion.identity);

        newObject.transform.parent = transform;
        // met keeps its entries after the five-second Destroy, which is why loops over it check
        // for null.
        met.Add(newObject);
        Destroy(newObject, 5);
    }

    void UpdateBarGrowth()
    {
        if(bars.Count < barAmount)
        {
            if(Time.time > barGrowTimer)
            {
                barGrowTimer = Time.time + barGrowthInterval;
                SpawnBar();
            }
        }
    }

    void SpawnBar()
    {
        float gap = 0.3f;
        // Bars fill from right to left, centred on x = 0. With 30 bars and a gap of 0.3, the first
        // sits at 4.35 and the thirtieth at -4.35.
        Vector3 targetPosition = new Vector3((gap * (barAmount - 1) / 2) - (gap * bars.Count), 0, -30);
        GameObject newObject = Instantiate(barPrefab, targetPosition, Quaternion.identity);

        newObject.transform.parent = transform;
        bars.Add(newObject);
        newObject.GetComponent<SmallBar>().id = bars.Count - 1;
        UpdateBarValue(bars.Count - 1, 1);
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
        if(gameObject.GetComponent<SmallBar>() != null)
        {
            gameObject.GetComponent<SmallBar>().OnRepaired();
        }
    }

    public override void ClickedObjectUp(GameObject gameObject, Vector3 worldPosition)
    {
    }
}
