/*
 * Lazily found singleton that blinks all monitor objects through a coroutine or keeps them lit.
 * Every BlinkMonitors call first stops any blink already running.
 */
using System.Collections;
using UnityEngine;

/// <summary>
/// The red alarm monitors: they blink during a quake and stay lit otherwise.
/// </summary>
public class RedMonitors : MonoBehaviour
{
    private static RedMonitors s_Instance;
    public static RedMonitors Instance
    {
        get
        {
            if (s_Instance == null)
            {
                s_Instance = FindObjectOfType<RedMonitors>();
            }
            return s_Instance;
        }
    }

    [SerializeField]
    private GameObject[] monitors;
    [SerializeField]
    private float blinkInterval = 0.5f;

    public void BlinkMonitors(bool blink)
    {
        // The stop and start use the same string name, because StopCoroutine by name only stops
        // coroutines started by that name.
        StopCoroutine("BlinkRoutine");
        if (blink && gameObject.activeInHierarchy)
        {
            StartCoroutine("BlinkRoutine");
        }
        else
        {
            SetMonitorsOn(true);
        }
    }

    private IEnumerator BlinkRoutine()
    {
        // The first pass flips this to false, so a blink starts with the monitors off for one
        // interval.
        bool on = true;
        while (true)
        {
            on = !on;
            SetMonitorsOn(on);
            yield return new WaitForSeconds(blinkInterval);
        }
    }

    private void SetMonitorsOn(bool on)
    {
        for (int i = 0; i < monitors.Length; i++)
        {
            monitors[i].SetActive(on);
        }
    }
}
