/*
 * Makes its own GameObject the EventSystem selection for gamepad navigation. This happens when it
 * is enabled while gamepad input is active, if that option is set, and again whenever the gamepad
 * becomes active, unless that option is cleared. The gamepad event is subscribed only while the
 * component is enabled.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

public class GamepadFirstSelection : MonoBehaviour
{
    public bool m_AutoselectOnEnabled;
    public bool m_AutoselectOnGamepadRegainControll = true;

    /// <summary>
    /// This is null when the GameObject has no Button component.
    /// </summary>
    private Button m_OptionalButton;

    private void Awake()
    {
        m_OptionalButton = GetComponent<Button>();
    }

    private void OnEnable()
    {
        GamepadCursorController.OnGamepadActivated += SelectOnGamepadRegain;

        if (m_AutoselectOnEnabled && GamepadCursorController.GamepadInput)
        {
            EventSystem.current.SetSelectedGameObject(gameObject);
            // Select() also puts the button itself in its selected state, in addition to the
            // EventSystem selection above.
            if(m_OptionalButton != null)
            {
                m_OptionalButton.Select();
            }
        }
    }

    private void OnDisable()
    {
        GamepadCursorController.OnGamepadActivated -= SelectOnGamepadRegain;
    }

    private void SelectOnGamepadRegain()
    {
        // This option is on by default, so the selection is taken on regain unless it is turned
        // off.
        if (!m_AutoselectOnGamepadRegainControll)
            return;

        if (EventSystem.current.currentSelectedGameObject != null)
        {
            Debug.Log("GamepadFirstSelection will change selection but there is already selected GameObject");
        }
        else
        {
            Debug.Log("Nothing is selected. GamepadFirstSelection is safe to set itself as selected GameObject");
        }

        // Selects this object whether or not something else was already selected; the two log
        // lines above only report which case applied.
        EventSystem.current.SetSelectedGameObject(gameObject);
    }
}
