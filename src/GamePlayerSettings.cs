/*
 * Exposes player tuning values (speeds, times, capacity, spawn positions and layer indices) as
 * static read-only properties over one ScriptableObject asset edited in the inspector. Every
 * property goes through Instance, which loads the asset from Resources on first use and caches it
 * statically. Values never change at runtime through these getters, so callers read whatever the
 * asset holds.
 */
using UnityEngine;

[CreateAssetMenu(menuName = "Settings/Game Player Settings", fileName = "GamePlayerSettings")]
public class GamePlayerSettings : ScriptableObject
{
    /// <summary>
    /// Cached asset, shared by all static getters; stays null until the first property read.
    /// </summary>
    private static GamePlayerSettings s_Instance;

    [SerializeField]
    private float m_PlayerMoveSpeed;
    [SerializeField]
    private int m_MaxResourcesCapacity;
    /// <summary>
    /// The slider limits this to 0..1 in the inspector only; code that sets the asset otherwise is
    /// not checked.
    /// </summary>
    [SerializeField, Range(0,1)]
    private float m_MinLevelToShowSkill;
    /// <summary>
    /// One attribute on a multi-name declaration applies to each name, so all ten floats here are
    /// serialized and editable.
    /// </summary>
    [SerializeField]
    private float 
    m_EatOneUnitTime, 
    m_PlayerQueueSpace, 
    m_LearnTime, 
    m_DeathSpeed,
    m_HealSpeed,
    m_WorkWoodSpeed, 
    m_WorkFoodSpeed,
    m_WorkElectroSpeed,
    m_WorkBatterySpeed,
    m_DumpResourcesSpeed;
    /// <summary>
    /// Same shared attribute; these four rates are serialized together.
    /// </summary>
    [SerializeField]
    private float
    m_GetHungrySpeed,
    m_GetTiredSpeed,
    m_GetColdSpeed,
    m_GetSymmetrySpeed;
    [SerializeField]
    private float
    m_BasePlayerPosY;
    /// <summary>
    /// Array length is whatever the asset holds, and it may be empty, so callers indexing it must
    /// check the length.
    /// </summary>
    [SerializeField]
    private float[]
    m_SpawnPointPosX;
    [SerializeField]
    private float
    m_MarkSpawnPointPosX,
    m_RichardSpawnPointPosX;
    /// <summary>
    /// Stored as plain ints, so each value is a layer index as typed in the inspector and not a
    /// bitmask.
    /// </summary>
    [SerializeField]
    private int
    m_CapsuleLayer,
    m_WalkingLayer,
    m_WorkingLayer,
    m_PowerplantLayer;

    public static GamePlayerSettings Instance
    {
        get
        {
            // A failed load leaves the field null and the next read tries again.
            if (s_Instance == null)
            {
                s_Instance = Resources.Load<GamePlayerSettings>("Settings/GamePlayerSettings");
            }
            return s_Instance;
        }
    }

    public static float PlayerMoveSpeed
    {
        get { return Instance.m_PlayerMoveSpeed; }
    }

    public static int MaxResourcesCapacity
    {
        get { return Instance.m_MaxResourcesCapacity; }
    }

    public static float MinLevelToShowSkill
    {
        get { return Instance.m_MinLevelToShowSkill; }
    }

    public static float EatOneUnitTime
    {
        get { return Instance.m_EatOneUnitTime; }
    }

    public static float PlayerQueueSpace
    {
        get { return Instance.m_PlayerQueueSpace; }
    }

    public static float DeathSpeed
    {
        get { return Instance.m_DeathSpeed; }
    }

    public static float HealSpeed
    {
        get { return Instance.m_HealSpeed; }
    }

    public static float LearnTime
    {
        get { return Instance.m_LearnTime; }
    }

    public static float WorkWoodSpeed
    {
        get { return Instance.m_WorkWoodSpeed; }
    }

    public static float WorkFoodSpeed
    {
        get { return Instance.m_WorkFoodSpeed; }
    }

    public static float WorkElectroSpeed
    {
        get { return Instance.m_WorkElectroSpeed; }
    }
    
    public static float WorkBatterySpeed
    {
        get { return Instance.m_WorkBatterySpeed; }
    }

    public static float DumpResourcesSpeed
    {
        get { return Instance.m_DumpResourcesSpeed; }
    }

    public static float GetTiredSpeed
    {
        get { return Instance.m_GetTiredSpeed; }
    }

    public static float GetHungrySpeed
    {
        get { return Instance.m_GetHungrySpeed; }
    }

    public static float GetColdSpeed
    {
        get { return Instance.m_GetColdSpeed; }
    }

    public static float GetSymmetrySpeed
    {
        get { return Instance.m_GetSymmetrySpeed; }
    }

    public static float BasePlayerPosY
    {
        get { return Instance.m_BasePlayerPosY; }
    }

    /// <summary>
    /// Returns the asset's own array, so changes a caller makes to its elements alter the shared
    /// settings for every later reader.
    /// </summary>
    public static float[] SpawnPointPosX
    {
        get { return Instance.m_SpawnPointPosX; }
    }

    public static float MarkSpawnPointPosX
    {
        get { return Instance.m_MarkSpawnPointPosX; }
    }

    public static float RichardSpawnPointPosX
    {
        get { return Instance.m_RichardSpawnPointPosX; }
    }

    public static int CapsuleLayer
    {
        get { return Instance.m_CapsuleLayer; }
    }

    public static int WalkingLayer
    {
        get { return Instance.m_WalkingLayer; }
    }

    public static int WorkingLayer
    {
        get { return Instance.m_WorkingLayer; }
    }

    public static int PowerplantLayer
    {
        get { return Instance.m_PowerplantLayer; }
    }
}
