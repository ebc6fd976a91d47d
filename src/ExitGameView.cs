/*
 * Shows this panel when the shared view-change event asks for ExitGameView and hides it for any
 * other view, flagging the pause menu as active only while the object is enabled. Opening the
 * panel also deselects any entity and pauses a running game.
 */
using UnityEngine;
public class ExitGameView : MonoBehaviour
{
    private static ExitGameView s_Instance;

    public static ExitGameView Instance
    {
        get
        {
            if (s_Instance == null)
            {
                s_Instance = FindObjectOfType<ExitGameView>();
            }
            return s_Instance;
        }
    }

    private void Awake()
    {
        // Subscribing in Awake and unsubscribing in OnDestroy keeps the handler alive while the
        // object is inactive, so the event can re-enable it.
        ApplicationEvents.OnChangeView += ChangeVisibility;
    }

    private void Start()
    {
        gameObject.GetComponent<RectTransform>().anchoredPosition = Vector2.zero;
    }

    private void OnEnable()
    {
        GameManager.IsPauseMenuActive = true;
    }

    private void OnDisable()
    {
        GameManager.IsPauseMenuActive = false;
    }

    private void OnDestroy()
    {
        ApplicationEvents.OnChangeView -= ChangeVisibility;
    }

    public void Continue()
    {
        ApplicationEvents.OnChangeView(ViewList.ViewType.None);
    }

    public void OnShopButtonTapped()
    {
        ApplicationEvents.OnChangeView(ViewList.ViewType.ShopView);
    }

    private void ChangeVisibility(ViewList.ViewType view)
    {
        // A switch to no view while game speed is zero calls PauseGame.
        if ((view == ViewList.ViewType.None) && (GameManager.GameSpeed == 0f))
        {
            GameUiView.Instance.PauseGame();
        }
        if (view == ViewList.ViewType.ExitGameView)
        {
            gameObject.SetActive(true);
            GameplayEntity.ForceDeselectEntity();
            // Pauses only at normal speed or faster, so a zero-speed game is not paused twice.
            if (GameManager.GameSpeed >= TimeSettings.NormalGameSpeed)
            {
                GameUiView.Instance.PauseGame();
            }
        }
        else
        {
            gameObject.SetActive(false);
        }
    }
}
