/*
 * Tutorial popup for a given TutorialManager step that flags the pause menu as active while it is
 * enabled. It hides the paging buttons and index for single-page steps.
 */
using MagneticScrollView;
using UnityEngine;

public class TutorialPopup : MonoBehaviour {

    /// <summary>
    /// OnEnable reads this, so ShowPopup sets it before activating the object.
    /// </summary>
    private TutorialManager.Step currentStep;

    public MagneticScrollRect magneticScroll;
    [SerializeField]
    private GameObject buttonLeft;
    [SerializeField]
    private GameObject buttonRight;
    [SerializeField]
    private GameObject indexTable;


    private void Start() {
        gameObject.GetComponent<RectTransform>().anchoredPosition = Vector2.zero;
        HidePopup();
    }

    /// <summary>
    /// Activation runs OnEnable, which raises the pause flag; OnDisable clears it, including the
    /// hide done in Start.
    /// </summary>
    private void OnEnable() {
        GameManager.IsPauseMenuActive = true;

        // The listed steps hide both arrows and the index table; every other step shows them. If
        // the popup is already active, OnEnable does not run again, so these stay as set for the
        // earlier step.
        switch (currentStep) {
            case TutorialManager.Step.BadCondition:
            case TutorialManager.Step.PowerplantBroken:
            case TutorialManager.Step.ObjectBroken:
            case TutorialManager.Step.Upgrade:
            case TutorialManager.Step.ColdInside:
                buttonLeft.SetActive(false);
                buttonRight.SetActive(false);
                indexTable.SetActive(false);
                break;
            default:
                buttonLeft.SetActive(true);
                buttonRight.SetActive(true);
                indexTable.SetActive(true);
                break;
        }
    }

    private void OnDisable() {
        GameManager.IsPauseMenuActive = false;
    }

    public void ShowPopup(TutorialManager.Step step) {   
        currentStep = step;
        gameObject.SetActive(true);
    }

    public void OnTutorialCloseClicked() {
        AudioManager.Instance.PlayOnce(AudioManager.Instance.ui_Click);
        // The scroll viewport is deactivated along with the popup.
        magneticScroll.viewport.gameObject.SetActive(false);
        HidePopup();
        if (GameManager.GameSpeed == 0) {
            GameUiView.Instance.PauseGame();
        }
    }

    public void HidePopup() {
        gameObject.SetActive(false);
    }
}
