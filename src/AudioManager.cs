/*
 * Keeps the game's sound sources in one object and plays or stops them, either at once or by
 * stepping the volume up or down in a coroutine. Instance finds the object once and caches it.
 * Awake makes a duplicate remove itself, and Start keeps the surviving object across scene loads.
 * PlayLoop returns its fade-in coroutine, and the caller must pass that back to StopLoop.
 * Fade-outs are kept in fadeOutRoutines by source, so PlayLoop and PlayMusic can cancel a pending
 * one that would otherwise stop the sound they just started. PlayMusic and StopMusic work on a
 * single current music track.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class AudioManager : MonoBehaviour
{
    public AudioSource music_menu;

    [Space]
    [Header("Common sounds")]
    public AudioSource ui_Click;
    public AudioSource ui_MouseHover;
    public AudioSource ui_SplashGlitch;

    [Space]
    [Header("Game UI sounds")]
    public AudioSource ui_FastForward;
    public AudioSource ui_ZoomIn;
    public AudioSource ui_ZoomOut;
    public AudioSource ui_buttonWrong;

    [Space]
    [Header("Game sounds")]
    public AudioSource game_day;
    public AudioSource game_night;
    public AudioSource game_wind;
    public AudioSource game_earthquake;
    public AudioSource game_repairDone;
    public AudioSource game_upgradeDone;
    public AudioSource game_popupOn;
    public AudioSource game_popupOff;
    public AudioSource game_woodDelivery;
    public AudioSource game_electroDelivery;
    public AudioSource game_electroPickup;
    public AudioSource game_woodChop;
    public AudioSource[] game_woodCrack;
    public AudioSource[] game_storyGlitch;
    public AudioSource[] game_activeGlitch;
    public AudioSource[] game_playerGlitch;
    public AudioSource game_damage;
    public AudioSource game_powerplantShieldUp;
    public AudioSource game_powerplantShieldDown;
    public AudioSource game_powerplant;
    public AudioSource game_furnace;
    public AudioSource game_fridge;
    public AudioSource game_monolith1;
    public AudioSource game_monolith2;
    public AudioSource game_monolith3;
    public AudioSource game_monolithquake;
    public AudioSource game_notificationON;
    public AudioSource game_notificationOFF;
    public AudioSource game_death;
    public AudioSource game_deadBody;
    public AudioSource game_survivalGong;

    [Header("Hoshin")]
    public AudioSource[] game_hoshin;


    /// <summary>
    /// The last source given to PlayMusic. It stays set after StopMusic fades it out.
    /// </summary>
    private AudioSource currentMusicTrack;
    /// <summary>
    /// Holds fade-out coroutines by source. An entry is replaced by the next StopLoop or StopMusic
    /// on that source and removed only by StopFadeOut.
    /// </summary>
    private Dictionary<AudioSource, Coroutine> fadeOutRoutines = new Dictionary<AudioSource, Coroutine>();
    private static AudioManager s_Instance;
    public static AudioManager Instance
    {
        get
        {
            // Unity's overloaded null check is also true for a destroyed object, so a stale cached
            // instance is looked up again.
            if (s_Instance == null)
            {
                s_Instance = FindObjectOfType<AudioManager>();
            }
            return s_Instance;
        }
    }

    private void Awake()
    {
        // When another instance already exists, for example one kept from an earlier scene, this
        // new object removes itself.
        if (FindObjectsOfType<AudioManager>().Length > 1)
        {
            Destroy(gameObject);
        }
    }

    private void Start()
    {
        DontDestroyOnLoad(gameObject);
    }

    public void SetPositionAndPlay(AudioSource source, Vector3 pos)
    {
        // The position is local, so it is taken relative to the source's parent transform.
        source.gameObject.transform.localPosition = pos;
        PlayOnce(source);
    }

    public void PlayOnce(AudioSource source)
    {
        // A request for a sound that is still playing is ignored rather than restarting it.
        if (!source.isPlaying)
        {          
            source.loop = false;
            // The volume is reset because a finished DecreaseVolume leaves the source at 0.
            source.volume = 1;
            source.Play();
        }
        
    }

    public void StopPlay(AudioSource source)
    {
        if (source.isPlaying)
        {
            source.Stop();
        }
    }

    public void PlaySimpleLoop(AudioSource source)
    {
        if (!source.isPlaying)
        {
            source.loop = true;
            source.volume = 1;
            source.Play();         
        }       
    }

    public void StopSimpleLoop(AudioSource source)
    {
        if (source.isPlaying)
        {
            source.Stop();
        }
    }

    public Coroutine PlayLoop(AudioSource source)
    {
        // This cancels a fade-out still running on the source, which would otherwise stop it again
        // after Play.
        StopFadeOut(source);
        source.loop = true;
        // The sound starts silent and IncreaseVolume raises it to 1.
        source.volume = 0;
        source.Play();
        return StartCoroutine(IncreaseVolume(source));
    }

    public void StopLoop(AudioSource source, Coroutine routine)
    {
        if (routine != null)
        {
            // The fade-in is stopped first so it cannot keep raising the volume while the fade-out
            // lowers it.
            StopCoroutine(routine);
        }
        // The fade-out is recorded so a later PlayLoop or PlayMusic on this source can cancel it.
        fadeOutRoutines[source] = StartCoroutine(DecreaseVolume(source));
    }

    /// <summary>
    /// Cancels a fade-out still running on the source, so it cannot stop the source once played
    /// again; true if there was one.
    /// </summary>
    private bool StopFadeOut(AudioSource source)
    {
        Coroutine routine;
        if (!fadeOutRoutines.TryGetValue(source, out routine))
        {
            return false;
        }
        fadeOutRoutines.Remove(source);
        StopCoroutine(routine);
        return true;
    }


    public void PlayMusic(AudioSource source)
    {
        // Asking for the track that is already playing does nothing, so returning to the menu does
        // not restart its music; one that is fading out is played again.
        if(!StopFadeOut(source) && currentMusicTrack != null && currentMusicTrack.isPlaying && currentMusicTrack == source)
        {
            return;
        }

        // The previous track is cut off at once with no fade. When the same track is fading out,
        // it is stopped here and played again from the start.
        if (currentMusicTrack != null && currentMusicTrack.isPlaying)
        {
            currentMusicTrack.Stop();
        }

        currentMusicTrack = source;
        currentMusicTrack.loop = true;
        source.Play();
        // The volume is not set to 0 first, so the fade starts from the current volume. A track
        // caught at 0.4 while fading out climbs from 0.4, and one already at 1 needs no steps.
        StartCoroutine(IncreaseVolume(source));        
    }

    public void StopMusic() 
    {
        if (currentMusicTrack != null && currentMusicTrack.isPlaying)
        {
            fadeOutRoutines[currentMusicTrack] = StartCoroutine(DecreaseVolume(currentMusicTrack));
        }
    }
         

    IEnumerator IncreaseVolume(AudioSource source)
    {
        // Each step waits at least one frame, so going from 0 to 1 takes about 20 steps and at
        // least 20 frames, not 20 × 0.005 s.
        float waitTime = 0.005f;
        float volumeStep = 0.05f;

        float startTime = Time.time;

        while (source.volume < 1)
        {
            source.volume += volumeStep;
            yield return new WaitForSeconds(waitTime);
        }
        Debug.Log("duration inc: " + (Time.time - startTime));
    }

    IEnumerator DecreaseVolume(AudioSource source)
    {
        float waitTime = 0.01f;
        float volumeStep = 0.05f;

        float startTime = Time.time;

        while (source.volume > 0)
        {
            source.volume -= volumeStep;
            yield return new WaitForSeconds(waitTime);
        }
        // The source is stopped once it is silent, so a looping source really ends. Its volume
        // stays at 0.
        source.Stop();
    }


}
