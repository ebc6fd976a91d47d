/*
 * Loads the story event list from a Resources asset at Settings/StorySettings and sorts it by each
 * event's Time in OnEnable, so readers of StoryEventList get events in ascending time order.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

[CreateAssetMenu(menuName = "Settings/Story Settings", fileName = "StorySettings")]
public class StorySettings : ScriptableObject
{
    public static StorySettings Instance
    {
        get
        {
            if (s_Instance == null)
            {
                s_Instance = Resources.Load<StorySettings>("Settings/StorySettings");

            }
            return s_Instance;
        }
    }
    private static StorySettings s_Instance;

    private void OnEnable()
    {
        // List.Sort is not stable, so events with equal Time may swap places.
        m_StoryEventList.Sort
        (
            delegate (StoryEvent p1, StoryEvent p2)
            {
                return p1.Time.CompareTo(p2.Time);
            }
        );
    }
    public static List<StoryEvent> StoryEventList { get { return Instance.m_StoryEventList; } }

    [SerializeField]
    private List<StoryEvent> m_StoryEventList;
}
