/*
 * Loading indicator: it is shown when ApplicationEvents.OnLoadingStart fires and hidden on
 * OnLoadingEnd and at Start. It subscribes in Awake and unsubscribes in OnDestroy, so it still
 * gets the start event while inactive.
 */
using UnityEngine;

public class WheelLoader : MonoBehaviour
{
    private void Awake()
    {
        ApplicationEvents.OnLoadingStart += ShowLoadingWheel;
        ApplicationEvents.OnLoadingEnd += HideLoadingWheel;
    }

    private void Start()
    {
        HideLoadingWheel();
    }

    private void OnDestroy()
    {
        ApplicationEvents.OnLoadingStart -= ShowLoadingWheel;
        ApplicationEvents.OnLoadingEnd -= HideLoadingWheel;
    }

    private void ShowLoadingWheel()
    {
        gameObject.SetActive(true);
    }

    private void HideLoadingWheel()
    {
        gameObject.SetActive(false);
    }
}
