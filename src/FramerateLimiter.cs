/*
 * Keeps one persistent object that sets Application.targetFrameRate after every scene load, based
 * on the power-saving resolution index. A duplicate destroys itself in Awake; the survivor is kept
 * across scenes and listens to sceneLoaded until it is destroyed.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class FramerateLimiter : MonoBehaviour
{
    public static FramerateLimiter Instance
    {
        get
        {
            if (s_Instance == null)
            {
                s_Instance = FindObjectOfType<FramerateLimiter>();
            }
            return s_Instance;
        }
    }
    private static FramerateLimiter s_Instance;

    private void Awake()
    {
        // When a second copy wakes, both exist, so the newcomer destroys itself and the original
        // stays subscribed.
        if (FindObjectsOfType<FramerateLimiter>().Length > 1)
        {
            Destroy(gameObject);
            return;
        }
        SceneManager.sceneLoaded += OnLevelFinishedLoading;
    }

    private void Start()
    {
        DontDestroyOnLoad(gameObject);
    }

    private void OnDestroy()
    {
        SceneManager.sceneLoaded -= OnLevelFinishedLoading;
    }

    public void RefreshFramerate(int resIndex)
    {
        // Index 0 always gives 60; any other index gives 60 only in "GameScene" and 30 elsewhere,
        // e.g. index 2 in a menu scene yields 30.
        if (resIndex != 0)
        {
            if (SceneManager.GetActiveScene().name == "GameScene")
            {
                Application.targetFrameRate = 60;
            }
            else
            {
                Application.targetFrameRate = 30;
            }
        }
        else
        {
            Application.targetFrameRate = 60;
        }
    }

    private void OnLevelFinishedLoading(Scene scene, LoadSceneMode mode)
    {
        int resIndex = PowerSaving.GetResolutionIndex();
        RefreshFramerate(resIndex);
    }
}
