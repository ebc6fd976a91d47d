/*
 * Splash-screen step: it hides the cursor, starts the menu music, and plays the Splash animation
 * after initialDeley seconds. LoadMainMenu waits the same delay, shows the cursor again and hands
 * over to SceneLoader, which loads "MainMenuMobile" in place of "MainMenu".
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class Loader : MonoBehaviour
{
    /// <summary>
    /// The delay is in seconds, limited in the Inspector to 0–2.
    /// </summary>
    [Range(0, 2)]
    [SerializeField]
    private float initialDeley;

    private Animator anim;

    void Awake()
    {
        anim = GetComponent<Animator>();
        Cursor.visible = false;
    }

    void Start()
    {
        StartCoroutine(nameof(PlayAnimRoutine));
        AudioManager.Instance.PlayMusic(AudioManager.Instance.music_menu);
    }

    IEnumerator PlayAnimRoutine()
    {
        yield return new WaitForSeconds(initialDeley);
        anim.Play("Splash");
    }

    public void PlaySound()
    {
        AudioManager.Instance.PlayOnce(AudioManager.Instance.ui_SplashGlitch);
    }

    public void LoadMainMenu()
    {
         StartCoroutine("LoadMainMenuRoutine");
    }

    IEnumerator LoadMainMenuRoutine()
    {
        yield return new WaitForSeconds(initialDeley);
        Cursor.visible = true;
        SceneLoader.Instance.LoadSceneWithFader("MainMenu");
    }
}
