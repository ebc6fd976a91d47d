/*
 * Exit-confirmation popup that MenuManager toggles with Escape. It is centred on its anchor in
 * Awake and hidden in Start. Yes quits the application and No hides it again.
 */
using UnityEngine;

public class ExitGamePopup : MonoBehaviour
{
    private RectTransform m_Rect;
    private RectTransform Rect
    {
        get
        {
            if (m_Rect == null)
            {
                m_Rect = GetComponent<RectTransform>();
            }
            return m_Rect;
        }
    }


    private void Awake()
    {
        Rect.anchoredPosition = Vector2.zero;
    }

    void Start()
    {
        gameObject.SetActive(false);
    }

    public void OnButtonYes()
    {
        Application.Quit();
    }

    public void OnButtonNo()
    {
        gameObject.SetActive(false);
    }
}
