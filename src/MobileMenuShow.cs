/*
 * Main-menu appearance. ShowMenu plays the intro animation until the static menuVisible flag is
 * set. After that, it shows an ad banner after 0.7 s instead. In both cases it shows or hides the
 * button and options panels according to its argument. Because the flag is static, it lasts across
 * scene loads.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class MobileMenuShow : MonoBehaviour
{
    [SerializeField]
    private GameObject menuButtonsPanel;
    [SerializeField]
    private GameObject gameLogo;
    [SerializeField]
    private GameObject optionsPanel;
    [SerializeField]
    private Animator canvasAnim;
    [SerializeField]
    private Animator nightAnim;

    /// <summary>
    /// ShowMenu never changes this from false to true. Only SetMenuVisible does.
    /// </summary>
    public static bool menuVisible = false;

    void Start()
    {
        
        ShowMenu(true);
    }

    public void ShowMenu(bool show)
    {
        if (!menuVisible)
        {
            canvasAnim.Play("mainMenuIntro");
        }else
        {
            StartCoroutine(nameof(DisplayBannerRoutine));
            menuVisible = true;
        }        
        
        menuButtonsPanel.SetActive(show);
        optionsPanel.SetActive(show);
    }

    IEnumerator DisplayBannerRoutine()
    {
        // The banner is shown 0.7 s after the menu is shown.
        yield return new WaitForSeconds(.7f);
        AdsManager.Instance.DisplayBanner();
    }

    public void CallDisplayBanner()
    {
        AdsManager.Instance.DisplayBanner();
    }

    public void PlayNightAnim()
    {
        nightAnim.Play("nightAnim");
    }

    public void SetMenuVisible()
    {
        menuVisible = true;
    }
}
