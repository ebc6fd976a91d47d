/*
 * Scene singleton, found lazily with FindObjectOfType, that holds three sprites and a shared
 * integer power-light animation state.
 */
using UnityEngine;

public class ObjectLightNoPowerSynchro : MonoBehaviour
{
    private static ObjectLightNoPowerSynchro s_Instance = null;

    public Sprite transparent;
    public Sprite energy1;
    public Sprite energy0;

    public static ObjectLightNoPowerSynchro Instance
    {
        get
        {
            if (s_Instance == null)
            {
                s_Instance = FindObjectOfType<ObjectLightNoPowerSynchro>();
            }
            return s_Instance;
        }
    }
    /// <summary>
    /// Starts at -1 until SetPowerAnimLightState assigns a state.
    /// </summary>
    public int powerLightAnimState = -1;


    public void SetPowerAnimLightState(int state)
    {
        powerLightAnimState = state;
    }

   
}
