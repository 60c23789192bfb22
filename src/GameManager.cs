/*
 * Keeps one manager across the scene that loads level prefabs, switches between two cameras and
 * runs the timed transitions between levels. Levels call EndLevel or RestartLevel, and each starts
 * a coroutine. The coroutine clears the static startedLevel flag, removes the current LevelManager
 * component, hides the screen behind a fading UI cover, loads a level and fades back. LevelManager
 * and LoadingBar skip their per-frame logic while startedLevel is false.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class GameManager : MonoBehaviour
{
    public static GameManager Instance;

    public enum CameraType
    {
        WorkCamera, ScreenCamera
    }
    public static Camera currentCamera;
    public static bool startedLevel = false;

    [Header("Reference")]
    public Camera[] cameras;
    /// <summary>
    /// Starts at 0, so the cameras array must follow the CameraType order.
    /// </summary>
    int cameraIndex;

    public GameObject[] levelPrefab;
    public GameObject computerGroup;
    public GameObject wallGroup;
    [Header("Setting")]
    public int level;

    public Vector3 cameraZoomInPosition;
    public Vector3 cameraZoomOutPosition;

    [HideInInspector]
    public GameObject currentLevel;
    [HideInInspector]
    public LevelManager levelManager;

    /// <summary>
    /// Instance is set before the level loads. SetCamera here switches from index 0 to
    /// ScreenCamera, which is where currentCamera is first set.
    /// </summary>
    void Start()
    {
        Instance = this;
        SetCamera(CameraType.ScreenCamera);

        InitializeManager();
        LoadLevel(level);

        startedLevel = true;
        Cursor.visible = false;
    }

    void InitializeManager()
    {
        DontDestroyOnLoad(gameObject);
    }

    /// <summary>
    /// Stopping by name and then starting again restarts any running transition from its beginning.
    /// The coroutine clears startedLevel before its first yield, so repeated calls from a level's
    /// OnUpdate stop the next frame.
    /// </summary>
    public void EndLevel()
    {
        StopCoroutine("EndLevelTransition");
        StartCoroutine("EndLevelTransition");
    }

    public void RestartLevel()
    {
        StopCoroutine("RestartLevelTransition");
        StartCoroutine("RestartLevelTransition");
    }

    /// <summary>
    /// Every level is placed at (0, 0, -30), the centre that LevelManager_1 and LevelManager_2
    /// spawn around.
    /// </summary>
    void LoadLevel(int level)
    {
        if(currentLevel != null)
        {
            Destroy(currentLevel);
        }

        currentLevel = Instantiate(levelPrefab[level], new Vector3(0, 0, -30), Quaternion.identity);
        levelManager = currentLevel.GetComponent<LevelManager>();
    }

    /// <summary>
    /// On the last index nothing is loaded, and currentLevel stays as it was.
    /// </summary>
    void NextLevel()
    {
        if(levelPrefab.Length > level + 1)
        {
            level++;
            LoadLevel(level);
        }
    }

    /// <summary>
    /// Removes only the component, so the level stays visible while its input callbacks and
    /// OnUpdate stop.
    /// </summary>
    void DisableCurrentLevel()
    {
        if(levelManager != null)
        {
            Destroy(levelManager);
        }
    }

    /// <summary>
    /// currentCamera changes only when the camera actually switches.
    /// </summary>
    void SetCamera(CameraType newCamera)
    {
        if(cameraIndex != (int)newCamera)
        {
            cameras[cameraIndex].gameObject.SetActive(false);
            cameraIndex = (int)newCamera;
            cameras[cameraIndex].gameObject.SetActive(true);

            currentCamera = cameras[cameraIndex];
        }
    }

    IEnumerator RestartLevelTransition()
    {
        startedLevel = false;
        yield return new WaitForSeconds(0.5f);

        DisableCurrentLevel();

        // The progress 1 - (timer - Time.time) / startInterval goes from 0 to 1. At 0.4 s in it is
        // 0.5, so SmoothStep adds alpha 0.5 to transitColor.
        float startInterval = 0.8f;
        float timer = Time.time + startInterval;
        while (timer > Time.time)
        {
            UIManager.Instance.transitCover.color = UIManager.Instance.transitColor + new Color(0, 0, 0, Mathf.SmoothStep(0, 1, 1 - (timer - Time.time) / startInterval));
            yield return 0;
        }

        LoadLevel(level);

        timer = Time.time + startInterval;
        while (timer > Time.time)
        {
            UIManager.Instance.transitCover.color = UIManager.Instance.transitColor + new Color(0, 0, 0, Mathf.SmoothStep(1, 0, 1 - (timer - Time.time) / startInterval));
            yield return 0;
        }

        startedLevel = true;
    }

    /// <summary>
    /// The level's own checks stop because startedLevel is cleared and its LevelManager is removed
    /// before anything else happens.
    /// </summary>
    IEnumerator EndLevelTransition()
    {
        startedLevel = false;
        DisableCurrentLevel();

        Vector3 originalPosition = currentCamera.transform.position;
        float intensity = 0.1f;
        // Jitters the camera by up to 0.1 units on x and y for five frames, then restores the
        // saved position.
        for (int i = 0; i < 5; i++)
        {
            currentCamera.transform.position = originalPosition + new Vector3(Random.Range(-intensity, intensity), Random.Range(-intensity, intensity), 0);
            yield return 0;
        }
        currentCamera.transform.position = originalPosition;

        yield return new WaitForSeconds(1f);

        float startInterval = 0.8f;
        float timer = Time.time + startInterval;
        while (timer > Time.time)
        {
            UIManager.Instance.transitCover.color = UIManager.Instance.transitColor + new Color(0, 0, 0, Mathf.SmoothStep(0, 1, 1 - (timer - Time.time) / startInterval));
            yield return 0;
        }

        //machine zoom out
        computerGroup.transform.position = Vector3.zero;

        //camera zoom in
        SetCamera(CameraType.WorkCamera);
        wallGroup.SetActive(false);
        Camera.main.transform.position = cameraZoomInPosition;

        timer = Time.time + startInterval;
        while (timer > Time.time)
        {
            UIManager.Instance.transitCover.color = UIManager.Instance.transitColor + new Color(0, 0, 0, Mathf.SmoothStep(1, 0, 1 - (timer - Time.time) / startInterval));
            // SmoothStep(1, 0, p) falls from 1 to 0. Camera.main therefore jumps to
            // cameraZoomOutPosition under the opaque cover and ends at cameraZoomInPosition.
            Camera.main.transform.position = Vector3.Lerp(cameraZoomInPosition, cameraZoomOutPosition, Mathf.SmoothStep(1, 0, 1 - (timer - Time.time) / startInterval));
            yield return 0;
        }

        yield return new WaitForSeconds(2f);

        //machine zoom out
        bool switchedLevel = false;
        float computerOffset = -20;
        float movingInterval = 1f;
        timer = Time.time + movingInterval;
        while (timer > Time.time)
        {
            //machine start
            if(switchedLevel == false)
            {
                // NextLevel runs once, on the first frame past the halfway point of the 1 s move,
                // while computerGroup is partway to x = -20.
                if(1 - (timer - Time.time) / movingInterval > 0.5)
                {
                    switchedLevel = true;
                    NextLevel();
                }
            }

            computerGroup.transform.position = Vector3.Lerp(Vector3.zero, new Vector3(computerOffset, 0, 0), Mathf.SmoothStep(0, 1, 1 - (timer - Time.time) / movingInterval));

            yield return 0;
        }

        yield return new WaitForSeconds(1f);

        //camera zoom out
        timer = Time.time + startInterval;
        while (timer > Time.time)
        {
            UIManager.Instance.transitCover.color = UIManager.Instance.transitColor + new Color(0, 0, 0, Mathf.SmoothStep(0, 1, 1 - (timer - Time.time) / startInterval));
            // This is the reverse path: Camera.main goes from cameraZoomInPosition back to
            // cameraZoomOutPosition as the cover closes.
            Camera.main.transform.position = Vector3.Lerp(cameraZoomOutPosition, cameraZoomInPosition, Mathf.SmoothStep(1, 0, 1 - (timer - Time.time) / startInterval));
            yield return 0;
        }

        wallGroup.SetActive(true);
        SetCamera(CameraType.ScreenCamera);
        //camera zoom out
        timer = Time.time + startInterval;
        while (timer > Time.time)
        {
            UIManager.Instance.transitCover.color = UIManager.Instance.transitColor + new Color(0, 0, 0, Mathf.SmoothStep(1, 0, 1 - (timer - Time.time) / startInterval));
            yield return 0;
        }

        startedLevel = true;

        yield return 0;
    }
}
