/*
 * A fader kept across scenes. LoadSceneWithFader blocks input, raises the CanvasGroup alpha to 1,
 * records the scene it leaves, resets Time.timeScale and loads the new scene in Single mode. Its
 * sceneLoaded handler then lowers the alpha to 0 and lets input through again. The two fades share
 * the alpha field, so only one should run at a time.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.SceneManagement;

public class SceneLoader : MonoBehaviour
{
    /// <summary>
    /// This is static, so it keeps the last scene left through the fader across scene loads. It
    /// starts as "MainMenu".
    /// </summary>
    public static string previousSceneName = "MainMenu";
    public string testPreviousSceneName;
     

    /// <summary>
    /// This is true while a fade-in is running. Any further load request is dropped, although it
    /// still blocks input.
    /// </summary>
    bool routineRunning;
    private static SceneLoader s_Instance;
    public static SceneLoader Instance
    {
        get
        {
            if (s_Instance == null)
            {
                s_Instance = FindObjectOfType<SceneLoader>();
            }
            return s_Instance;
        }
    }

    private CanvasGroup m_canvasGroup;
    private RectTransform m_Rect;



    [SerializeField]
    private GameObject childPanel;
    [SerializeField]
    private float fadeSpeed = 1.2f;

    private CanvasGroup FaderCanvasGroup
    {
        get
        {
            if (m_canvasGroup == null)
            {
                m_canvasGroup = GetComponent<CanvasGroup>();
            }
            return m_canvasGroup;
        }
    }
    private RectTransform Rect
    {
        get
        {
            if (m_Rect == null)
            {
                m_Rect = childPanel.GetComponent<RectTransform>();
            }
            return m_Rect;
        }
    }

    float fadeInStartTime;
    float fadeInEndTime;

    /// <summary>
    /// It starts at 1, meaning fully covered, so a fade-in requested before any fade-out has run
    /// loads the scene at once.
    /// </summary>
    private float alpha = 1f;
       

    private void Awake()
    {
        SceneManager.sceneLoaded += OnLoadScene;       
    }

    private void OnDestroy()
    {
        SceneManager.sceneLoaded -= OnLoadScene;
    }


    void Start()
    {
        Rect.anchoredPosition = Vector2.zero;
        DontDestroyOnLoad(gameObject);
    }

    void OnLoadScene(Scene s, LoadSceneMode mode)
    {
        // This runs for every scene load through SceneManager, not only for loads started here.
        StartCoroutine(FadeOut());
        FaderCanvasGroup.blocksRaycasts = false;
        FaderCanvasGroup.interactable = false;
    }
    
    public void LoadSceneWithFader(string sceneName)
    {
        // Requests for "MainMenu" load "MainMenuMobile" instead.
        if (sceneName == "MainMenu")
        {
            sceneName = "MainMenuMobile";
        }
        FaderCanvasGroup.blocksRaycasts = true;
        FaderCanvasGroup.interactable = true;

        if (!routineRunning)
        {
            // A fade-out still running would undo the fade-in step for step.
            StopAllCoroutines();
            routineRunning = true;
            StartCoroutine(FadeIn(sceneName));
        }
    }

    IEnumerator FadeIn(string sceneName)
    {
        fadeInStartTime = Time.realtimeSinceStartup;
        while (alpha < 1f)
        {
            // Unscaled time lets the fade run while the game is paused. With fadeSpeed 1.2, going
            // from 0 to 1 takes about 1 / 1.2 ≈ 0.83 s.
            alpha += 1f * fadeSpeed * Time.unscaledDeltaTime;
            alpha = Mathf.Clamp01(alpha);
            FaderCanvasGroup.alpha = alpha;
            yield return new WaitForEndOfFrame();
        }     
        fadeInEndTime = Time.realtimeSinceStartup;
        Debug.Log("fade time = " + (fadeInEndTime - fadeInStartTime));


        // The name is read before LoadScene, while the old scene is still the active one.
        previousSceneName = SceneManager.GetActiveScene().name;

        testPreviousSceneName = previousSceneName;
        // Time scale is set back to 1 so the new scene does not start paused.
        Time.timeScale = 1f;

        SceneManager.LoadScene(sceneName, LoadSceneMode.Single);

        // The flag is cleared as soon as the load is requested. The scene finishes loading later,
        // and sceneLoaded then starts FadeOut.
        routineRunning = false;
    }

    IEnumerator FadeOut()
    {
        while (alpha > 0f)
        {
            alpha += -1f * fadeSpeed * Time.unscaledDeltaTime;
            alpha = Mathf.Clamp01(alpha);
            FaderCanvasGroup.alpha = alpha;
            yield return new WaitForEndOfFrame();
        }
    }
}
