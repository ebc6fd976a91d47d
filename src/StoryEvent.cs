/*
 * Describes one scripted story beat: its type and the in-game day and hour when it occurs. Time
 * converts that moment to minutes from the start of day 0.
 */
using System;
using UnityEngine;

[Serializable]
public class StoryEvent
{
    public enum Type
    {
        MonolithRise1,
        MonolithRise2,
        MonolithRise3,
        MonolithRise4,
        MonolithScannerLight,
        AiTalk1,
        AiTalk2,
        AiTalk3,
        AiTalk4,
        AiTalk5,
        AiTalk6,
        RichardTalk1,
        RichardTalk2,
        RichardTalk3,
        RichardTalk4,
        RichardTalk5,
        RichardTalk6,
        RichardTalk7,
        RichardTalk8,
        RichardTalk9,
        MarkEnter,
        RichardEnter,
        StoryGlitch,
        Tutorial1,
        Tutorial2,
        Tutorial3,
        Tutorial4,
        Tutorial5,
        Tutorial6,
        AnnaEnter,   
        DesmondEnter,
        JacobEnter,
        JohnEnter,
        JuliettEnter,
        KateEnter       
    }
    
    /// <summary>
    /// Day 0 is the first day, so OccurDay 1 means the second day.
    /// </summary>
    [Tooltip("Starts from day 0")]
    public int OccurDay;
    [Range(0, 23)]
    public int OccurHour;
    public StoryEvent.Type EventType;

    /// <summary>
    /// Serialized only so the inspector can show it; it updates only when Time is read.
    /// </summary>
    [SerializeField, Tooltip("Read Only")]
    private float m_time;

    public float Time
    {
        get
        {
            // 1440 minutes per day plus 60 per hour: day 2, hour 5 gives 2*1440 + 300 = 3180.
            m_time = OccurDay * 24f * 60f + OccurHour * 60f;
            return m_time;
        }
    }


}
