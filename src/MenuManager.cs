/*
 * Main-menu controller. Start resets every view to None and starts the menu music. Each frame it
 * toggles the exit popup on Escape and moves two star layers left at their own speeds. Its public
 * methods are called by menu and option buttons: game entries prepare a save through SaveManager
 * and then fade-load a scene, and option entries step a setting in AppConfig.
 */
using UnityEngine;

public class MenuManager : MonoBehaviour
{
    [SerializeField]
    [Header("Paralax settings")]
    private GameObject[] starsForeground;
    [SerializeField]
    private GameObject[] starsBackground;
    [SerializeField]
    private float foregroundSpeed;
    [SerializeField]
    private float backgroundSpeed;

    [SerializeField]
    public ScrollViewDrag rightScrollMenu;

    public bool show;
    [SerializeField]
    public GameObject openButton;
    [SerializeField]
    public GameObject openButtonMask;
    [SerializeField]
    public GameObject exitGamePopup;

    private static MenuManager s_Instance;
    public static MenuManager Instance
    {
        get
        {
            if (s_Instance == null)
            {
                s_Instance = FindObjectOfType<MenuManager>();
            }
            return s_Instance;
        }

    }
    
    void Start()
    {
        // Raising None tells every view listener to hide, so the menu opens with no panel shown.
        ApplicationEvents.OnChangeView.Invoke(ViewList.ViewType.None);
        // AudioManager keeps playing the track if it is already the current one, so music carried
        // over from the splash screen is not restarted.
        AudioManager.Instance.PlayMusic(AudioManager.Instance.music_menu);
    }
    
    void Update()
    {
        if (Input.GetKeyUp(KeyCode.Escape))
        {
            if (!exitGamePopup.activeSelf)
            {
                exitGamePopup.SetActive(true);
            }else
            {
                exitGamePopup.SetActive(false);
            }
        }

        // paralax scripting
        for (int i = 0; i < starsForeground.Length; i++)
        {
            // Movement is in units per second, so the speed does not depend on frame rate. The
            // stars are only moved and are never repositioned.
            starsForeground[i].transform.position += Vector3.left * Time.deltaTime * foregroundSpeed;
        }

        for (int j = 0; j < starsBackground.Length; j++)
        {
            starsBackground[j].transform.position += Vector3.left * Time.deltaTime * backgroundSpeed;
        }

    }

    public void StartNewGame(Difficulty.Level difficulty)
    {
        SaveManager.Instance.CreateNewGame(false, difficulty);
        // A new game goes to "Intro", while continuing goes straight to "GameScene".
        SceneLoader.Instance.LoadSceneWithFader("Intro");
    }

    public void ContinueGame()
    {
        SaveManager.Instance.LoadGame(false);
        SceneLoader.Instance.LoadSceneWithFader("GameScene");
    }

    public void ContinueSurvival()
    {
        SaveManager.Instance.LoadGame(true);
        SceneLoader.Instance.LoadSceneWithFader("GameScene");
    }

    public void PlaySurvival()
    {
        Difficulty.Level diff = Difficulty.Level.Medium;
        SaveManager.Instance.CreateNewGame(true, diff);
        SceneLoader.Instance.LoadSceneWithFader("Intro");
    }

    public void ExitGame()
    {
        Application.Quit();
    }

    /// <summary>
    /// The language index wraps around. With 3 languages, left from 0 gives 2 and right from 2
    /// gives 0.
    /// </summary>
    public void SetLanguage(bool left, OptionsButton optionButton)
    {
        int current = AppConfig.Instance.GetCurrentLanguageIndex();

        if (left)
        {
            current--;            
            if (current < 0)
            {
                current = AppConfig.Instance.languagesDict.Length - 1;
            }
        }
        else
        {
            current++;
            if (current >= AppConfig.Instance.languagesDict.Length)
            {
                current = 0;
            }
        }
        AppConfig.Instance.SetLanguage(AppConfig.Instance.languagesDict[current]);
    }

    /// <summary>
    /// The volume runs from 0 to volumeLevels.Length inclusive, one more step than there are bars,
    /// and it wraps. With 5 bars, right from 5 gives 0 (all bars off) and left from 0 gives 5 (all
    /// bars on).
    /// </summary>
    public void SetVolume(bool left, GameObject[] volumeLevels)
    {
        int current = AppConfig.Instance.GetVolume();

        if (left)
        {
            current--;
            if (current < 0)
            {
                current = volumeLevels.Length;
            }
        }
        else
        {
            current++;
            if (current > volumeLevels.Length)
            {
                current = 0;
            }
        }

        // Bars 0 to current-1 are turned on and the rest are turned off.
        for (int i = 0; i < current; i++)
        {
            volumeLevels[i].SetActive(true);
        }
        for (int i = current; i < volumeLevels.Length; i++)
        {
            volumeLevels[i].SetActive(false);
        }

        AppConfig.Instance.SetVolume(current);
    }

    public void SetStartVolume(GameObject[] volumeLevels)
    {
        // The stored volume must not be greater than volumeLevels.Length, because the first loop
        // indexes bars up to current-1.
        int current = AppConfig.Instance.GetVolume();

        for (int i = 0; i < current; i++)
        {
            volumeLevels[i].SetActive(true);
        }
        for (int i = current; i < volumeLevels.Length; i++)
        {
            volumeLevels[i].SetActive(false);
        }

        AppConfig.Instance.SetVolume(current);
    }

    public void SetNotifications( OptionsButton optionButton)
    {
        // The current value is read from the static AppConfig property and its opposite is written
        // through the instance.
        bool notifOn = AppConfig.Notifications;
        AppConfig.Instance.SetNotifications(!notifOn);
        optionButton.RefreshValueText();
    }

    public void SetFullscreen(OptionsButton optionButton)
    {
        bool fullSc = AppConfig.Fullscreen;
        AppConfig.Instance.SetFullscreen(!fullSc);
        optionButton.RefreshValueText();
    }

    public void SetResolution(bool left, OptionsButton optionButton)
    {
        int current = AppConfig.Instance.GetCurrentResolutionIndex();

        // Unlike language and volume, resolution stops at both ends of the list. With 4 entries,
        // right from 3 stays at 3 and left from 0 stays at 0.
        if (left)
        {
            current--;
            if(current < 0)
            {
                current = 0; 
            }
        }
        else
        {
            current++;
            if(current >= AppConfig.Instance.ResolutionList.Count)
            {
                current = AppConfig.Instance.ResolutionList.Count - 1;
            }
        }

        AppConfig.Instance.SetResolution(current);
        optionButton.RefreshValueText();
    }
}
